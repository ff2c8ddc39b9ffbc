// Stand-in for StringsContainer of the APS.Translation.Core library (not available): the texts of one
// container (control) of a web application in one language, read from the translation database that the
// connection string names, table Strings (Application, Container, Language, Name, Value). No part of this
// suite ships that table. GetValue gives the stored text of a name, null when Load found none.
using System.Collections.Generic;
using System.Data.SqlClient;

namespace APS.Translation.Core
{
    public class StringsContainer
    {
        private readonly string _application, _container, _language, _connectionString;
        private readonly Dictionary<string, string> _texts = new Dictionary<string, string>();

        public StringsContainer(string application, string container, string language, string connectionString)
        {
            _application = application;
            _container = container;
            _language = language;
            _connectionString = connectionString;
        }

        public void Load()
        {
            _texts.Clear();
            using (SqlConnection connection = new SqlConnection(_connectionString))
            using (SqlCommand command = new SqlCommand("SELECT Name, Value FROM Strings WHERE Application = @application AND Container = @container AND Language = @language", connection))
            {
                command.Parameters.AddWithValue("@application", _application);
                command.Parameters.AddWithValue("@container", _container);
                command.Parameters.AddWithValue("@language", _language);
                connection.Open();
                using (SqlDataReader reader = command.ExecuteReader())
                    while (reader.Read())
                        _texts[reader.GetString(0)] = reader.IsDBNull(1) ? null : reader.GetString(1);
            }
        }

        public string GetValue(string name)
        {
            string value;
            _texts.TryGetValue(name, out value);
            return value;
        }
    }
}
