/*
 * Loads checkpoint records as GTCheckpoint objects, either every record for a controller or the
 * single record for one module. Both methods use stored procedures and run only when _version is
 * at least 38. Each opens its own connection and passes result columns 0 to 5, in the same order,
 * to the GTCheckpoint constructor. Each clears Changed on the loaded object, and on failure logs
 * to _logFile when it is set and rethrows.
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
        /// Looks up by the controller's HWAddress and returns every row from
        /// gtGetKontrolniBody_System. The list is empty when _version is below 38 or nothing
        /// matches.
        /// </summary>
        public List<GTCheckpoint> GetCheckpoints(IDController controller)
        {
            if (_logFile != null)
                _logFile.Add(new LogItem(EventLevel.Trace, this, "#0120 - GetCheckpoints(IDController controller)"));

            List<GTCheckpoint> controllerCheckpoint = new List<GTCheckpoint>();

            if (_version >= 38)
            {
                SqlConnection connection = new SqlConnection(_connectionString);
                SqlCommand command = new SqlCommand();
                command.Connection = connection;
                try
                {
                    connection.Open();
                    command.CommandType = CommandType.StoredProcedure;
                    command.CommandText = "gtGetKontrolniBody_System";
                    command.Parameters.AddWithValue("@HW_RidiciModul", controller.HWAddress);
                    SqlDataReader reader = command.ExecuteReader();
                    while (reader.Read())
                    {
                        // Columns 0 to 2 and 5 are read as Int32, and columns 3 and 4 as String. A
                        // NULL in any of them makes the reader throw, which ends in the catch
                        // block below.
                        GTCheckpoint  gtCheckpoint= new GTCheckpoint(
                            reader.GetInt32(0),
                            reader.GetInt32(1),
                            reader.GetInt32(2),
                            reader.GetString(3),
                            reader.GetString(4),
                            reader.GetInt32(5));
                        // Cleared so the list holds checkpoints that read as unmodified right
                        // after loading.
                        gtCheckpoint.Changed = false;
                        controllerCheckpoint.Add(gtCheckpoint);
                    }
                    reader.Close();
                    connection.Close();
                }
                catch (Exception exc)
                {
                    if (_logFile != null)
                        _logFile.Add(new LogItem(EventLevel.Error, this, "#0120 - GetCheckpoints(IDController controller)\r\n" + exc.Message));
                    throw;
                }
            }

            return controllerCheckpoint;
        }


        /// <summary>
        /// Finds one module by the pair of its HWController and its own HWAddress. Returns null
        /// when _version is below 38 or the procedure returns no row.
        /// </summary>
        public GTCheckpoint GetCheckpoint(IDModuleDefinition module)
        {
            if (_logFile != null)
                _logFile.Add(new LogItem(EventLevel.Trace, this, "#0121 - GetCheckpoint(IDModuleDefinition module)"));

            GTCheckpoint gtCheckpoint = null;

            if (_version >= 38)
            {
                SqlConnection connection = new SqlConnection(_connectionString);
                SqlCommand command = new SqlCommand();
                command.Connection = connection;
                try
                {
                    connection.Open();
                    command.CommandType = CommandType.StoredProcedure;
                    command.CommandText = "gtGetKontrolniBod_Modul";
                    command.Parameters.AddWithValue("@HW_RidiciModul", module.HWController);
                    command.Parameters.AddWithValue("@HW_SitovyModul", module.HWAddress);
                    SqlDataReader reader = command.ExecuteReader();
                    // Only the first row is used; any further rows from gtGetKontrolniBod_Modul
                    // are ignored.
                    if (reader.Read())
                    {
                        gtCheckpoint = new GTCheckpoint(
                            reader.GetInt32(0),
                            reader.GetInt32(1),
                            reader.GetInt32(2),
                            reader.GetString(3),
                            reader.GetString(4),
                            reader.GetInt32(5));
                        gtCheckpoint.Changed = false;
                    }
                    reader.Close();
                    connection.Close();
                }
                catch (Exception exc)
                {
                    if (_logFile != null)
                        _logFile.Add(new LogItem(EventLevel.Error, this, "#0121 - GetCheckpoint(IDModuleDefinition module)\r\n" + exc.Message));
                    throw;
                }
            }

            return gtCheckpoint;
        }
    }
}
