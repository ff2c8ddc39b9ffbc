/*
 * Runs SQL against the database named by ConnectionString, and also keeps a named set of Templates
 * that is persisted as XML. ExecuteTemplate turns a Template into a full batch through
 * GetCommandText and hands it to ExecuteCommandText, which fills one DataSet. GetDictionary reads
 * a two-column result into an id-to-text map. Each call opens its own connection inside a using
 * block, so no connection outlives a call and none is shared between calls.
 */
using System;
using System.Collections.Generic;
using System.Text;
using RALLARIO.XmlLoadSave;
using System.Data.SqlClient;
using System.Data;

namespace RALLARIO.SQLReporter
{
    public class Reporter : RALLARIO.XmlLoadSave.XmlLoadSave
    {
        #region Fields

        string _name = string.Empty;
        string _connectionString = string.Empty;
        List<Template> _templates = new List<Template>();

        #endregion

        #region Properties

        [XmlSerializable]
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        [XmlSerializable]
        public string ConnectionString
        {
            get { return _connectionString; }
            set { _connectionString = value; }
        }

        [XmlSerializable]
        public List<Template> Templates
        {
            get { return _templates; }
        }

        #endregion

        #region Constructors

        public Reporter()
        {

        }

        public Reporter(string connectionString) : this()
        {
            _connectionString = connectionString;
        }

        #endregion

        #region Methods

        /// <summary>
        /// The batch that is sent is the template's DECLARE lines, then its SET lines, then its
        /// QueryString.
        /// </summary>
        public List<object> ExecuteTemplate(Template template)
        {
            try
            {
                return ExecuteCommandText(template.GetCommandText());
            }
            catch (Exception exception)
            {
                throw;
            }
        }

        public List<object> ExecuteCommandText(string commandText)
        {
            try
            {
                List<object> output = new List<object>();

                using (SqlConnection sqlConnection = new SqlConnection(_connectionString))
                {
                    SqlCommand sqlCommand = sqlConnection.CreateCommand();
                    // Fill opens the closed connection itself and closes it afterwards, so no Open
                    // call is needed here; each result set of the batch becomes its own table in
                    // the DataSet.
                    SqlDataAdapter sqlDataAdapter = new SqlDataAdapter(commandText, sqlConnection);

                    DataSet dataSet = new DataSet();
                    sqlDataAdapter.Fill(dataSet);
                    // On success the list holds exactly one DataSet.
                    output.Add(dataSet);

                    sqlConnection.Close();
                }

                return output;
            }
            catch (Exception exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Its signature matches VariableSelectId.ItemsDictionaryEventHandler, so it can be
        /// subscribed to a Template's GetItemsDictionary; sender is not read.
        /// </summary>
        public Dictionary<int, string> GetDictionary(object sender, string commandText)
        {
            try
            {
                Dictionary<int, string> dictionary = null;

                using (SqlConnection sqlConnection = new SqlConnection(_connectionString))
                {
                    sqlConnection.Open();

                    SqlCommand sqlCommand = sqlConnection.CreateCommand();
                    sqlCommand.CommandText = commandText;

                    SqlDataReader sqlDataReader = sqlCommand.ExecuteReader();

                    dictionary = new Dictionary<int, string>();

                    while(sqlDataReader.Read())
                    {
                        // GetInt32 and GetString throw unless column 0 is a non-null INT and
                        // column 1 a non-null string, and a repeated id makes Add throw; in each
                        // of these cases the using block still disposes the connection.
                        dictionary.Add(sqlDataReader.GetInt32(0), sqlDataReader.GetString(1));
                    }

                    sqlDataReader.Close();
                    sqlConnection.Close();
                }

                return dictionary;
            }
            catch (Exception exception)
            {
                throw;
            }
        }

        #endregion


    }
}
