using System.Collections.Generic;
using System.Data.SqlClient;

namespace RALLARIO.Datatabase
{
    public static class DatabaseInfo
    {
        /// <summary>
        /// Opens its own connection. Failures from opening or reading reach the caller, and the
        /// list is sorted by the server's collation.
        /// </summary>
        public static List<string> GetDatabaseNames(string connectionString)
        {
            List<string> names = new List<string>();
            using (SqlConnection cn = new SqlConnection(connectionString))
            using (SqlCommand cmd = new SqlCommand("SELECT name FROM sys.databases ORDER BY name", cn))
            {
                cn.Open();
                using (SqlDataReader reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                        names.Add(reader.GetString(0));
                }
            }
            return names;
        }
    }
}
