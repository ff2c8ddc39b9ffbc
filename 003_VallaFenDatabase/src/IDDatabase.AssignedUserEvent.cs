/*
 * Reads one person's assigned user events from SQL Server through the stored procedure
 * GetUzivatelskaFunkce_Osoba and turns each result row into an AssignedUserEvent marked as
 * unchanged. The call runs only when _version is at least 39. It writes a trace entry to _logFile
 * when one is set, and on any failure it logs the message at Error level and rethrows.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using VallaFen.Core;
using RALLARIO.LogFile;

namespace VallaFen.Database
{
    public partial class IDDatabase
    {
        /// <summary>
        /// Returns an empty list, never null, when _version is below 39 or the procedure returns no
        /// rows. The third constructor argument is the person's own Id, not a result column.
        /// </summary>
        public List<AssignedUserEvent> GetAssignedUserEvents(IDPerson person)
        {
            if (_logFile != null)
                _logFile.Add(new LogItem(EventLevel.Trace, this, "#0124 - GetAssignedUserEvents(IDPerson person)"));

            List<AssignedUserEvent> assignedUserFucntionList = new List<AssignedUserEvent>();

            if (_version >= 39)
            {
                SqlConnection connection = new SqlConnection(_connectionString);
                SqlCommand command = new SqlCommand();
                command.Connection = connection;
                try
                {
                    connection.Open();
                    command.CommandType = CommandType.StoredProcedure;
                    command.CommandText = "GetUzivatelskaFunkce_Osoba";
                    command.Parameters.AddWithValue("@IdOsoba", person.Id);
                    SqlDataReader reader = command.ExecuteReader();
                    while (reader.Read())
                    {
                        AssignedUserEvent assignedUserFucntion = new AssignedUserEvent(
                            reader.GetInt32(0),
                            reader.GetInt32(1),
                            person.Id,
                            reader.GetString(2),
                            reader.GetString(3),
                            reader.GetInt32(4),
                            reader.GetInt32(5));
                        // Cleared after construction so an object just loaded from the database
                        // does not read as modified.
                        assignedUserFucntion.Changed = false;
                        assignedUserFucntionList.Add(assignedUserFucntion);
                    }
                    reader.Close();
                    connection.Close();
                }
                catch (Exception exc)
                {
                    if (_logFile != null)
                        _logFile.Add(new LogItem(EventLevel.Error, this, "#0124 - GetAssignedUserEvents(IDPerson person)\r\n" + exc.Message));
                    throw;
                }
            }

            return assignedUserFucntionList;
        }
    }
}
