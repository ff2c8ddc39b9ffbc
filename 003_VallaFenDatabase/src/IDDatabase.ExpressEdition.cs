/*
 * Asks the connected SQL Server for its edition through SERVERPROPERTY and reports whether that
 * text contains "Express", ignoring case. Errors are logged to _logFile when it is set, then
 * rethrown.
 */
using System;              
using VallaFen.Utils;
using System.Data.SqlClient;
using RALLARIO.LogFile;

namespace VallaFen.Database
{
    public partial class IDDatabase : ITranslatable
    {
        public bool IsExpressEdition()
        {
            if (_logFile != null)
                _logFile.Add(new LogItem(EventLevel.Trace, this, "#0122 - IsExpressEdition()"));

            // Starts as true, so a scalar that is not a string, such as DBNull, still reports an
            // Express edition.
            bool expressEdition = true;
            SqlConnection connection = new SqlConnection(_connectionString);
            SqlCommand command = new SqlCommand();
            command.Connection = connection;
            try
            {
                connection.Open();
                command.CommandText = "SELECT SERVERPROPERTY ('edition') as 'Edition'";
                object result = command.ExecuteScalar();
                if (result is string)
                {
                    // IndexOf returns -1 when the word is absent, so a match at any position, even
                    // 0, gives true.
                    expressEdition = ((string)result).IndexOf("Express", System.StringComparison.OrdinalIgnoreCase) > -1;
                }
                connection.Close();
            }
            catch (Exception exc)
            {
                if (_logFile != null)
                    _logFile.Add(new LogItem(EventLevel.Error, this, "#0122 - IsExpressEdition()\r\n" + exc.Message));
                throw;
            }

            return expressEdition;
        }
    }
}
