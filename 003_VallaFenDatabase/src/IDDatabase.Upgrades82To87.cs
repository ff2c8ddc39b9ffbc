/*
 * Runs packaged schema upgrade scripts against the database, and reads and writes areas and their
 * hardware rules on the partial IDDatabase class. Each upgrade step comes in two forms. The static
 * form only runs the script against a given connection string. The instance form also logs, then
 * reads the stored version number back into _version. The hardware-rule methods compare that
 * refreshed _version with 35 and 44 to decide which columns and procedure parameters to use, so an
 * instance upgrade must finish before they see the new schema. The backup, area and hardware-rule
 * methods each open their own SqlConnection from _connectionString, log under a #00xx code and
 * rethrow failures.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Specialized;
using RALLARIO.LogFile;
using ICSharpCode.SharpZipLib.Zip;
using VallaFen.Core;
using VallaFen.Utils;

namespace VallaFen.Database
{
    /// <remarks>
    /// Error log following codes for remarks: #0001 - #00FE
    /// </remarks>
    public partial class IDDatabase : ITranslatable
    {
        /// <summary>
        /// Upgrades the 82.
        /// </summary>
        /// <param name="connectionString">The connection string.</param>
        public static void UpgradeToVersion82(string connectionString)
        {
            // Nothing here is logged or caught for handling; any failure from loading or executing
            // the script reaches the caller unchanged.
            try
            {
                // Reads the script named by ScriptInfo.nAdministrator_v82_CreateFileName as zipped
                // text and runs it against the caller's connection string. Being static, it cannot
                // update _version.
                ScriptLoader loader = new ScriptLoader(ScriptInfo.nAdministrator_v82_CreateFileName, ScriptLoader.ScriptFileTypes.ZippedText, connectionString);
                // The calls keep a fixed order: load the script, open the connection, execute each
                // subscript by index, then close. The loop bound is Script.Count as it stands
                // after LoadScript.
                loader.LoadScript();
                loader.OpenConnection();
                for (int i = 0; i < loader.Script.Count; i++)
                {
                    // Subscripts run by index from 0 upward. If one throws, the rest are skipped,
                    // CloseConnection below is not reached, and the exception leaves through the
                    // catch.
                    loader.ExecSubscript(i);
                }
                loader.CloseConnection();
            }
            catch
            {
                // A bare throw rethrows the original exception with its stack trace intact, so
                // callers see the ScriptLoader or SqlClient error itself.
                throw;
            }
        }

        //---------------------------------------------------------------------
        public void UpgradeToVersion83()
        {
            // _logFile may be null. Every log call in this class is guarded this way, so the
            // upgrades and data methods work with or without a log attached.
            if (_logFile != null)
            {
                _logFile.Add(new LogItem(EventLevel.VerboseMsg, this, "UpgradeToVersion83()"));
            }

            try
            {
                // Uses the instance's _connectionString, the same one the version query below and
                // every data method use, so the script and the version read reach the same
                // database.
                ScriptLoader loader = new ScriptLoader(ScriptInfo.nAdministrator_v83_CreateFileName, ScriptLoader.ScriptFileTypes.ZippedText, _connectionString);
                loader.LoadScript();
                loader.OpenConnection();
                for (int i = 0; i < loader.Script.Count; i++)
                {
                    loader.ExecSubscript(i);
                }
                loader.CloseConnection();

                // After the script, a separate connection reads the 'Verze' row of Promenne into
                // _version. LoadIDAreaHWRuleCollection, SaveIDAreaHWRule and DeleteIDAreaHWRule
                // choose their SQL and parameters from that value.
                SqlConnection conn = new SqlConnection(_connectionString);
                SqlCommand comm = new SqlCommand();
                comm.Connection = conn;
                conn.Open();
                comm.CommandText = @"select Hodnota from Promenne where Nazev = 'Verze'";
                SqlDataReader reader = comm.ExecuteReader();
                // If no 'Verze' row exists, Read returns false and _version keeps its previous
                // value. GetInt32 does no conversion, so Hodnota must come back as a non-null int,
                // or the read throws and the catch logs and rethrows.
                if (reader.Read())
                {
                    _version = reader.GetInt32(0);
                }
                reader.Close();
                conn.Close();
            }
            catch (Exception ex)
            {
                if (_logFile != null)
                {
                    // The logged text is the method name, a CRLF and the exception message. The
                    // exception itself is rethrown, so the caller decides whether a chain of
                    // upgrades stops here.
                    _logFile.Add(new LogItem(EventLevel.ErrorMsg, this, "UpgradeToVersion83()\r\n" + ex.Message));
                }
                throw;
            }
        }

        /// <summary>
        /// Upgrades to version 83.
        /// </summary>
        /// <param name="connectionString">The connection string.</param>
        public static void UpgradeToVersion83(string connectionString)
        {
            try
            {
                // Runs the same v83 script in the same order as the instance method, but with an
                // explicit connection string, no logging and no _version update. It can be called
                // without an IDDatabase instance.
                ScriptLoader loader = new ScriptLoader(ScriptInfo.nAdministrator_v83_CreateFileName, ScriptLoader.ScriptFileTypes.ZippedText, connectionString);
                loader.LoadScript();
                loader.OpenConnection();
                for (int i = 0; i < loader.Script.Count; i++)
                {
                    loader.ExecSubscript(i);
                }
                loader.CloseConnection();
            }
            catch
            {
                throw;
            }
        }

        //---------------------------------------------------------------------
        public void UpgradeToVersion84()
        {
            if (_logFile != null)
            {
                // Verbose entry written before any database work, so the log shows which step
                // started even if the script fails at once.
                _logFile.Add(new LogItem(EventLevel.VerboseMsg, this, "UpgradeToVersion84()"));
            }

            try
            {
                // Same sequence as the v83 step; only the ScriptInfo file name and the log text
                // differ. A change to the sequence has to be repeated in every step to keep them
                // consistent.
                ScriptLoader loader = new ScriptLoader(ScriptInfo.nAdministrator_v84_CreateFileName, ScriptLoader.ScriptFileTypes.ZippedText, _connectionString);
                loader.LoadScript();
                loader.OpenConnection();
                for (int i = 0; i < loader.Script.Count; i++)
                {
                    loader.ExecSubscript(i);
                }
                loader.CloseConnection();

                SqlConnection conn = new SqlConnection(_connectionString);
                SqlCommand comm = new SqlCommand();
                comm.Connection = conn;
                conn.Open();
                // Reads the version back rather than assuming 84. _version then holds whatever the
                // script stored: if it writes 84, the hardware-rule methods take their newest
                // branches, which start at 44.
                comm.CommandText = @"select Hodnota from Promenne where Nazev = 'Verze'";
                SqlDataReader reader = comm.ExecuteReader();
                if (reader.Read())
                {
                    _version = reader.GetInt32(0);
                }
                reader.Close();
                conn.Close();
            }
            catch (Exception ex)
            {
                if (_logFile != null)
                {
                    _logFile.Add(new LogItem(EventLevel.ErrorMsg, this, "UpgradeToVersion84()\r\n" + ex.Message));
                }
                // The connection opened for the version read is not closed on this path. Only the
                // exception carries on to the caller.
                throw;
            }
        }

        /// <summary>
        /// Upgrades to version 84.
        /// </summary>
        /// <param name="connectionString">The connection string.</param>
        public static void UpgradeToVersion84(string connectionString)
        {
            try
            {
                // Static v84 form: the same script file and execution order as the instance method
                // above, against the connection string passed in.
                ScriptLoader loader = new ScriptLoader(ScriptInfo.nAdministrator_v84_CreateFileName, ScriptLoader.ScriptFileTypes.ZippedText, connectionString);
                loader.LoadScript();
                loader.OpenConnection();
                for (int i = 0; i < loader.Script.Count; i++)
                {
                    loader.ExecSubscript(i);
                }
                loader.CloseConnection();
            }
            catch
            {
                throw;
            }
        }

        //---------------------------------------------------------------------
        public void UpgradeToVersion85()
        {
            if (_logFile != null)
            {
                _logFile.Add(new LogItem(EventLevel.VerboseMsg, this, "UpgradeToVersion85()"));
            }

            try
            {
                // The v85 script, loaded as zipped text like the others. It runs to completion
                // before the version query below opens its own connection.
                ScriptLoader loader = new ScriptLoader(ScriptInfo.nAdministrator_v85_CreateFileName, ScriptLoader.ScriptFileTypes.ZippedText, _connectionString);
                loader.LoadScript();
                loader.OpenConnection();
                for (int i = 0; i < loader.Script.Count; i++)
                {
                    loader.ExecSubscript(i);
                }
                loader.CloseConnection();

                SqlConnection conn = new SqlConnection(_connectionString);
                SqlCommand comm = new SqlCommand();
                comm.Connection = conn;
                conn.Open();
                comm.CommandText = @"select Hodnota from Promenne where Nazev = 'Verze'";
                SqlDataReader reader = comm.ExecuteReader();
                if (reader.Read())
                {
                    // Overwrites _version only when a row was read. An instance that loaded its
                    // version earlier keeps it if the row is missing.
                    _version = reader.GetInt32(0);
                }
                reader.Close();
                conn.Close();
            }
            catch (Exception ex)
            {
                if (_logFile != null)
                {
                    _logFile.Add(new LogItem(EventLevel.ErrorMsg, this, "UpgradeToVersion85()\r\n" + ex.Message));
                }
                throw;
            }
        }

        /// <summary>
        /// Upgrades to version 85.
        /// </summary>
        /// <param name="connectionString">The connection string.</param>
        public static void UpgradeToVersion85(string connectionString)
        {
            try
            {
                // Static v85 form. Whoever calls it owns the connection string and any version
                // bookkeeping afterwards.
                ScriptLoader loader = new ScriptLoader(ScriptInfo.nAdministrator_v85_CreateFileName, ScriptLoader.ScriptFileTypes.ZippedText, connectionString);
                loader.LoadScript();
                loader.OpenConnection();
                for (int i = 0; i < loader.Script.Count; i++)
                {
                    loader.ExecSubscript(i);
                }
                loader.CloseConnection();
            }
            catch
            {
                throw;
            }
        }

        //---------------------------------------------------------------------
        public void UpgradeToVersion86()
        {
            if (_logFile != null)
            {
                _logFile.Add(new LogItem(EventLevel.VerboseMsg, this, "UpgradeToVersion86()"));
            }

            try
            {
                // The v86 script runs through its own ScriptLoader connection. That connection is
                // closed before the separate SqlConnection below is opened, so the two are never
                // open together here.
                ScriptLoader loader = new ScriptLoader(ScriptInfo.nAdministrator_v86_CreateFileName, ScriptLoader.ScriptFileTypes.ZippedText, _connectionString);
                loader.LoadScript();
                loader.OpenConnection();
                for (int i = 0; i < loader.Script.Count; i++)
                {
                    loader.ExecSubscript(i);
                }
                loader.CloseConnection();

                SqlConnection conn = new SqlConnection(_connectionString);
                SqlCommand comm = new SqlCommand();
                comm.Connection = conn;
                conn.Open();
                comm.CommandText = @"select Hodnota from Promenne where Nazev = 'Verze'";
                SqlDataReader reader = comm.ExecuteReader();
                if (reader.Read())
                {
                    // After this read, a _version of 44 or more makes the hardware-rule methods
                    // read and send Duvod and Priznaky.
                    _version = reader.GetInt32(0);
                }
                reader.Close();
                conn.Close();
            }
            catch (Exception ex)
            {
                if (_logFile != null)
                {
                    _logFile.Add(new LogItem(EventLevel.ErrorMsg, this, "UpgradeToVersion86()\r\n" + ex.Message));
                }
                throw;
            }
        }

        /// <summary>
        /// Upgrades to version 86.
        /// </summary>
        /// <param name="connectionString">The connection string.</param>
        public static void UpgradeToVersion86(string connectionString)
        {
            try
            {
                // Static v86 form; nothing is logged, even on failure.
                ScriptLoader loader = new ScriptLoader(ScriptInfo.nAdministrator_v86_CreateFileName, ScriptLoader.ScriptFileTypes.ZippedText, connectionString);
                loader.LoadScript();
                loader.OpenConnection();
                for (int i = 0; i < loader.Script.Count; i++)
                {
                    loader.ExecSubscript(i);
                }
                loader.CloseConnection();
            }
            catch
            {
                throw;
            }
        }

        //---------------------------------------------------------------------
        public void UpgradeToVersion87()
        {
            if (_logFile != null)
            {
                _logFile.Add(new LogItem(EventLevel.VerboseMsg, this, "UpgradeToVersion87()"));
            }

            try
            {
                // The v87 step loads the file named by
                // ScriptInfo.nAdministrator_v87_CreateFileName, with the same load, open, execute,
                // close order.
                ScriptLoader loader = new ScriptLoader(ScriptInfo.nAdministrator_v87_CreateFileName, ScriptLoader.ScriptFileTypes.ZippedText, _connectionString);
                loader.LoadScript();
                loader.OpenConnection();
                for (int i = 0; i < loader.Script.Count; i++)
                {
                    loader.ExecSubscript(i);
                }
                loader.CloseConnection();

                SqlConnection conn = new SqlConnection(_connectionString);
                SqlCommand comm = new SqlCommand();
                comm.Connection = conn;
                conn.Open();
                comm.CommandText = @"select Hodnota from Promenne where Nazev = 'Verze'";
                SqlDataReader reader = comm.ExecuteReader();
                if (reader.Read())
                {
                    // The version is re-read after v87 as well, so any caller that checks _version
                    // sees the value the script left.
                    _version = reader.GetInt32(0);
                }
                reader.Close();
                conn.Close();
            }
            catch (Exception ex)
            {
                if (_logFile != null)
                {
                    _logFile.Add(new LogItem(EventLevel.ErrorMsg, this, "UpgradeToVersion87()\r\n" + ex.Message));
                }
                throw;
            }
        }

        /// <summary>
        /// Upgrades to version 87.
        /// </summary>
        /// <param name="connectionString">The connection string.</param>
        public static void UpgradeToVersion87(string connectionString)
        {
            try
            {
                // Static v87 form, running the same ordered subscripts against the given
                // connection string.
                ScriptLoader loader = new ScriptLoader(ScriptInfo.nAdministrator_v87_CreateFileName, ScriptLoader.ScriptFileTypes.ZippedText, connectionString);
                loader.LoadScript();
                loader.OpenConnection();
                for (int i = 0; i < loader.Script.Count; i++)
                {
                    loader.ExecSubscript(i);
                }
                loader.CloseConnection();
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Upgrades the s01.
        /// </summary>
        public void UpgradeS01()
        {
            if (_logFile != null)
            {
                _logFile.Add(new LogItem(EventLevel.VerboseMsg, this, "UpgradeS01()"));
            }

            try
            {
                // Runs the script named by ScriptInfo.nAdministrator_s01_CreateFileName. It uses
                // the same loader sequence and version re-read as the numbered steps, so the Verze
                // value this script leaves decides later branches.
                ScriptLoader loader = new ScriptLoader(ScriptInfo.nAdministrator_s01_CreateFileName, ScriptLoader.ScriptFileTypes.ZippedText, _connectionString);
                loader.LoadScript();
                loader.OpenConnection();
                for (int i = 0; i < loader.Script.Count; i++)
                {
                    loader.ExecSubscript(i);
                }
                loader.CloseConnection();

                SqlConnection conn = new SqlConnection(_connectionString);
                SqlCommand comm = new SqlCommand();
                comm.Connection = conn;
                conn.Open();
                comm.CommandText = @"select Hodnota from Promenne where Nazev = 'Verze'";
                SqlDataReader reader = comm.ExecuteReader();
                if (reader.Read())
                {
                    // Same int read of Hodnota as the numbered steps. If Hodnota is stored as some
                    // other type, this upgrade fails after its script has already run.
                    _version = reader.GetInt32(0);
                }
                reader.Close();
                conn.Close();
            }
            catch (Exception ex)
            {
                if (_logFile != null)
                {
                    _logFile.Add(new LogItem(EventLevel.ErrorMsg, this, "UpgradeS01()\r\n" + ex.Message));
                }
                throw;
            }
        }

        /// <summary>
        /// Upgrades the s01.
        /// </summary>
        /// <param name="connectionString">The connection string.</param>
        public static void UpgradeS01(string connectionString)
        {
            try
            {
                // Static s01 form: the script runs, but no version is read back and nothing is
                // logged.
                ScriptLoader loader = new ScriptLoader(ScriptInfo.nAdministrator_s01_CreateFileName, ScriptLoader.ScriptFileTypes.ZippedText, connectionString);
                loader.LoadScript();
                loader.OpenConnection();
                for (int i = 0; i < loader.Script.Count; i++)
                {
                    loader.ExecSubscript(i);
                }
                loader.CloseConnection();
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Backups the database.
        /// </summary>
        /// <param name="path">The path.</param>
        public void BackupDatabase(string path)
        {
            if (_logFile != null)
            {
                _logFile.Add(new LogItem(EventLevel.VerboseMsg, this, "#00AC - BackupDatabase(string path)"));
            }

            try
            {
                // The connection is opened only for the backup command and closed after it
                // returns.
                SqlConnection conn = new SqlConnection(_connectionString);
                SqlCommand comm = new SqlCommand();
                // 600 seconds replaces SqlCommand's 30-second default, because a full database
                // backup can run for minutes before ExecuteNonQuery returns.
                comm.CommandTimeout = 600;
                comm.Connection = conn;
                conn.Open();
                // The database name vallafen is fixed in the statement, whatever catalog
                // _connectionString names. WITH INIT overwrites the backup sets already in the
                // target file instead of appending to them.
                comm.CommandText = @"backup database vallafen to disk=@disk with INIT";
                // path goes in as a parameter and is resolved by the SQL Server service on its own
                // machine, not on the client. The VarChar parameter has no explicit size, so its
                // size comes from the value.
                comm.Parameters.Add(@"@disk", SqlDbType.VarChar).Value = path;
                comm.ExecuteNonQuery();
                conn.Close();
            }
            catch (Exception ex)
            {
                if (_logFile != null)
                {
                    _logFile.Add(new LogItem(EventLevel.ErrorMsg, this, "#00AC - BackupDatabase(string path)\r\n" + ex.Message));
                }
                throw;                
            }
        }

        //---------------------------------------------------------------------
        public NameValueCollection GetNames()
        {
            // The ITranslatable member delegates to TranslationManager, passing this instance, and
            // returns its collection as is.
            NameValueCollection nvc = TranslationManager.GetNames(this);
            return nvc;
        }

        /// <summary>
        /// Maps translator name and string from translation or default value from resources, not for properties, events, methods, classes
        /// </summary>
        public void LoadStrings()
        {
            // Passes this in both argument positions, so the same object is both the source and
            // the target of the mapping.
            TranslationManager.LoadStrings(this, this);
        }



        //---------------------------------------------------------------------
        public IDAreaCollection LoadIDAreaCollection()
        {
            if (_logFile != null)
            {
                _logFile.Add(new LogItem(EventLevel.VerboseMsg, this, "#00AD - LoadIDAreaCollection()"));
            }

            // The collection is created before the try, so an empty result is returned when the
            // query matches no rows.
            IDAreaCollection result = new IDAreaCollection();

            try
            {
                SqlConnection conn = new SqlConnection(_connectionString);
                SqlCommand comm = new SqlCommand();
                comm.Connection = conn;
                conn.Open();
                // Left join plus count gives one row per area with the number of matching
                // OblastiOsoby rows. Example: area 5 with three linked rows gives count 3; area 6
                // with none has a null ID_Oblast and count 0. Areas with IDOblast 0 or below are
                // left out. Rows are ordered by Zkratka, then Nazev.
                comm.CommandText = @"select IDOblast, Nazev, Zkratka, BarvaPopredi, BarvaPozadi, Priznaky, count(ID_Oblast) from Oblasti left join OblastiOsoby on IDOblast = ID_Oblast where IDOblast > 0 group by IDOblast, Nazev, Zkratka, BarvaPopredi, BarvaPozadi, Priznaky, ID_Oblast order by Zkratka, Nazev";
                SqlDataReader reader = comm.ExecuteReader();
                while (reader.Read())
                {
                    IDArea data = new IDArea();
                    // Column 4 (BarvaPozadi) is passed before column 3 (BarvaPopredi), so the
                    // fourth constructor argument gets the background value and the fifth the
                    // foreground value. Keep this in step with the IDArea constructor's parameter
                    // order. Column 6 is the count.
                    data = new IDArea(reader.GetInt32(0),
                                      reader.GetString(1),
                                      reader.GetString(2),
                                      reader.GetString(4),
                                      reader.GetString(3),
                                      reader.GetInt32(5),
                                      reader.GetInt32(6));
                    // Reset after construction, so an area freshly read from the database starts
                    // out unchanged.
                    data.Changed = false;
                    result.Add(data);
                    // Loads the area's attendant workplaces while this reader is still open. This
                    // is one extra call per area row: 20 areas mean 20 calls.
                    data.AttendantWorkplaces = LoadIDAttendantWorkplaceList_Oblast(data);
                }
                reader.Close();
                conn.Close();
            }
            catch (Exception ex)
            {
                if (_logFile != null)
                {
                    _logFile.Add(new LogItem(EventLevel.ErrorMsg, this, "#00AD - LoadIDAreaCollection()\r\n" + ex.Message));
                }
                throw;
            }

            return result;
        }

        //---------------------------------------------------------------------
        public IDArea LoadIDArea(int id)
        {
            if (_logFile != null)
            {
                _logFile.Add(new LogItem(EventLevel.VerboseMsg, this, "#00AE - LoadIDArea(int id)"));
            }

            // Stays null when no row matches the id, and null is then what the method returns.
            IDArea result = null;

            try
            {
                SqlConnection conn = new SqlConnection(_connectionString);
                SqlCommand comm = new SqlCommand();
                comm.Connection = conn;
                conn.Open();
                // Same column list and grouping as the collection query, but filtered on an exact
                // id with no IDOblast > 0 filter. Only the first row read is used.
                comm.CommandText = @"
                    select IDOblast, Nazev, Zkratka, BarvaPopredi, BarvaPozadi, Priznaky, count(ID_Oblast)
                    from Oblasti
                    left join OblastiOsoby on IDOblast = ID_Oblast
                    where IDOblast = @IDOblast
                    group by IDOblast, Nazev, Zkratka, BarvaPopredi, BarvaPozadi, Priznaky, ID_Oblast
                    order by Zkratka, Nazev";
                comm.Parameters.AddWithValue("@IDOblast", id);
                SqlDataReader reader = comm.ExecuteReader();
                if (reader.Read())
                {
                    result = new IDArea(reader.GetInt32(0),
                                        reader.GetString(1),
                                        reader.GetString(2),
                                        reader.GetString(4),
                                        reader.GetString(3),
                                        reader.GetInt32(5),
                                        reader.GetInt32(6));
                }
                if (result != null)
                {
                    // Workplaces are loaded only when an area was found, so a null result never
                    // reaches LoadIDAttendantWorkplaceList_Oblast.
                    result.AttendantWorkplaces = LoadIDAttendantWorkplaceList_Oblast(result);
                }
                reader.Close();
                conn.Close();
            }
            catch (Exception ex)
            {
                if (_logFile != null)
                {
                    _logFile.Add(new LogItem(EventLevel.ErrorMsg, this, "#00AE - LoadIDArea(int id)\r\n" + ex.Message));
                }
                throw;
            }

            return result;
        }

        //---------------------------------------------------------------------
        /// <summary>
        /// Saves the area by the stored procedure "SaveOblast" together with its attendant workplaces.
        /// </summary>
        public void SaveIDArea(IDArea item)
        {
            if (_logFile != null)
            {
                _logFile.Add(new LogItem(EventLevel.VerboseMsg, this, "#00AF - SaveIDArea(IDArea item)"));
            }

            try
            {
                SqlConnection conn = new SqlConnection(_connectionString);
                SqlCommand comm = new SqlCommand();
                comm.Connection = conn;
                conn.Open();
                // Stored-procedure call. The ReturnValue parameter receives the procedure's
                // integer return code, which both signals errors and carries the saved id.
                comm.CommandType = CommandType.StoredProcedure;
                comm.Parameters.Add("@RETURN_VALUE", SqlDbType.Int).Direction = ParameterDirection.ReturnValue;
                comm.CommandText = "SaveOblast";

                comm.Parameters.Add("@IDOblast", SqlDbType.Int).Value = item.Id;
                comm.Parameters.Add("@Nazev", SqlDbType.VarChar).Value = item.Name;
                comm.Parameters.Add("@Zkratka", SqlDbType.VarChar).Value = item.Shortcut;
                comm.Parameters.Add("@BarvaPopredi", SqlDbType.VarChar).Value = item.ForegroundColor;
                comm.Parameters.Add("@BarvaPozadi", SqlDbType.VarChar).Value = item.BackgroundColor;
                comm.Parameters.Add("@Priznaky", SqlDbType.Int).Value = item.Flags;
                comm.ExecuteNonQuery();

                // The return value can be read once ExecuteNonQuery has returned.
                int ret = (int)comm.Parameters["@RETURN_VALUE"].Value;
                conn.Close();
                // A negative code becomes an exception formatted from rsErrorProcedure2 with the
                // procedure name and the code. For example, -2 gives a message built from
                // "SaveOblast" and -2, which the catch logs and rethrows.
                if (ret < 0)
                {
                    throw new Exception(string.Format(rsErrorProcedure2, comm.CommandText, ret));
                }

                // A non-negative return, for example 17, becomes item.Id. The workplace links
                // below then use the id the database reported.
                item.Id = ret;
                item.Changed = false;

                // Each workplace is linked to the area by its id. By now the area row itself is
                // saved and marked unchanged, and a failure in a later link does not undo that.
                foreach (IDAttendantWorkplace a in item.AttendantWorkplaces)
                {
                    SaveIDAttendanceWorkplaceList_Oblast(a.Id, item.Id);
                }
            }
            catch (Exception ex)
            {
                if (_logFile != null)
                {
                    _logFile.Add(new LogItem(EventLevel.ErrorMsg, this, "#00AF - SaveIDArea(IDArea item)\r\n" + ex.Message));
                }
                throw;
            }
        }

        //---------------------------------------------------------------------
        public void DeleteIDArea(int id)
        {
            if (_logFile != null)
            {
                _logFile.Add(new LogItem(EventLevel.VerboseMsg, this, "#00B0 - DeleteIDArea(int id)"));
            }

            try
            {
                SqlConnection conn = new SqlConnection(_connectionString);
                SqlCommand comm = new SqlCommand();
                comm.Connection = conn;
                conn.Open();
                comm.CommandType = CommandType.StoredProcedure;
                comm.Parameters.Add("@RETURN_VALUE", SqlDbType.Int).Direction = ParameterDirection.ReturnValue;
                // DeleteOblast takes only the id. A negative return code is turned into an
                // exception after the connection is closed.
                comm.CommandText = "DeleteOblast";
                comm.Parameters.Add("@IDOblast", SqlDbType.Int).Value = id;
                comm.ExecuteNonQuery();

                int ret = (int)comm.Parameters["@RETURN_VALUE"].Value;
                conn.Close();
                if (ret < 0)
                {
                    // Uses the same message format as the save, naming "DeleteOblast" and the code
                    // it returned.
                    throw new Exception(string.Format(rsErrorProcedure2, comm.CommandText, ret));
                }
            }
            catch (Exception ex)
            {
                if (_logFile != null)
                {
                    _logFile.Add(new LogItem(EventLevel.ErrorMsg, this, "#00B0 - DeleteIDArea(int id)\r\n" + ex.Message));
                }
                throw;
            }
        }

        //---------------------------------------------------------------------
        public IDAreaHWRuleCollection LoadIDAreaHWRuleCollection()
        {
            if (_logFile != null)
            {
                _logFile.Add(new LogItem(EventLevel.VerboseMsg, this, "#00B1 - LoadIDAreaHWRuleCollection()"));
            }

            // An empty collection is returned when OblastiCtecky has no rows.
            IDAreaHWRuleCollection result = new IDAreaHWRuleCollection();

            try
            {
                SqlConnection conn = new SqlConnection(_connectionString);
                SqlCommand comm = new SqlCommand();
                comm.Connection = conn;
                conn.Open();
                // The columns follow the database version. Below 35 there is no Duvod, so a
                // constant -1 stands in. From 35 to 43, Duvod is read with null mapped to -1 and
                // flags fixed at 0. From 44, Priznaky is read too. Example: _version 40 takes the
                // middle branch.
                if (_version < 35)
                {
                    comm.CommandText = @"select HW_RidiciModul, HW_SitovyModul, ID_Oblast, -1, 0 from OblastiCtecky";
                }
                else if (_version < 44)
                {
                    comm.CommandText = @"select HW_RidiciModul, HW_SitovyModul, ID_Oblast, IsNull(Duvod, -1), 0 from OblastiCtecky";
                }
                else
                {
                    comm.CommandText = @"select HW_RidiciModul, HW_SitovyModul, ID_Oblast, IsNull(Duvod, -1), Priznaky from OblastiCtecky";
                }
                SqlDataReader reader = comm.ExecuteReader();
                while (reader.Read())
                {
                    // Every branch returns five int columns in the same order, so this constructor
                    // call serves all versions: controller, reader, area, Duvod, flags.
                    IDAreaHWRule data = new IDAreaHWRule(reader.GetInt32(0), reader.GetInt32(1), reader.GetInt32(2), reader.GetInt32(3), reader.GetInt32(4));
                    result.Add(data);
                }
                reader.Close();
                conn.Close();
            }
            catch (Exception ex)
            {
                if (_logFile != null)
                {
                    _logFile.Add(new LogItem(EventLevel.ErrorMsg, this, "#00B1 - LoadIDAreaHWRuleCollection()\r\n" + ex.Message));
                }
                throw;
            }

            return result;
        }

        //---------------------------------------------------------------------
        public void SaveIDAreaHWRule(IDAreaHWRule item)
        {
            if (_logFile != null)
            {
                _logFile.Add(new LogItem(EventLevel.VerboseMsg, this, "#00B2 - SaveIDAreaHWRule(IDAreaHWRule item)"));
            }

            // The command is created before the try; within it, the connection is opened and the
            // parameters are set as below.
            SqlCommand comm = new SqlCommand();
            try
            {
                SqlConnection conn = new SqlConnection(_connectionString);
                comm.Connection = conn;
                conn.Open();
                comm.CommandType = CommandType.StoredProcedure;
                comm.Parameters.Add("@RETURN_VALUE", SqlDbType.Int).Direction = ParameterDirection.ReturnValue;
                comm.CommandText = "SaveOblastiCtecky";
                comm.Parameters.Add("@ID_Oblast", SqlDbType.Int).Value = item.IdArea;
                comm.Parameters.Add("@HW_RidiciModul", SqlDbType.Int).Value = item.HWController;
                comm.Parameters.Add("@HW_SitovyModul", SqlDbType.Int).Value = item.HWReader;
                // A _version above 34 (35 or more) is the point from which the load query reads
                // Duvod, so the save sends it under the same rule.
                if (_version > 34)
                {
                    // -1 is stored as NULL, the reverse of IsNull(Duvod, -1) on load. A rule
                    // loaded with no Duvod saves back as NULL, not as -1.
                    if (item.KeyCode == -1)
                    {
                        comm.Parameters.AddWithValue("@Duvod", DBNull.Value);
                    }
                    else
                    {
                        comm.Parameters.AddWithValue("@Duvod", item.KeyCode);
                    }
                }
                // Priznaky is sent only from version 44, matching the branch in which the load
                // query reads it. Older schemas get the parameter list without it.
                if (_version > 43)
                {
                    comm.Parameters.AddWithValue("@Priznaky", item.Flags);
                }
                comm.ExecuteNonQuery();

                // The return value is read before the connection is closed; negative codes throw
                // below.
                int ret = (int)comm.Parameters["@RETURN_VALUE"].Value;
                conn.Close();
                if (ret < 0)
                {
                    throw new Exception(string.Format(rsErrorProcedure2, comm.CommandText, ret));
                }
            }
            catch (Exception ex)
            {
                if (_logFile != null)
                {
                    _logFile.Add(new LogItem(EventLevel.ErrorMsg, this, "#00B2 - SaveIDAreaHWRule(IDAreaHWRule item)\r\n" + ex.Message));
                }
                throw;
            }
        }

        //---------------------------------------------------------------------
        public void DeleteIDAreaHWRule(IDAreaHWRule item)
        {
            if (_logFile != null)
            {
                _logFile.Add(new LogItem(EventLevel.VerboseMsg, this, "#00B3 - DeleteIDAreaHWRule(IDAreaHWRule item)"));
            }

            try
            {
                SqlConnection conn = new SqlConnection(_connectionString);
                SqlCommand comm = new SqlCommand();
                comm.Connection = conn;
                conn.Open();
                comm.CommandType = CommandType.StoredProcedure;
                comm.Parameters.Add("@RETURN_VALUE", SqlDbType.Int).Direction = ParameterDirection.ReturnValue;
                comm.CommandText = "DeleteOblastiCtecky";
                // Sends the same key columns as SaveIDAreaHWRule, gated by the same version
                // checks.
                comm.Parameters.Add("@ID_Oblast", SqlDbType.Int).Value = item.IdArea;
                comm.Parameters.Add("@HW_RidiciModul", SqlDbType.Int).Value = item.HWController;
                comm.Parameters.Add("@HW_SitovyModul", SqlDbType.Int).Value = item.HWReader;
                // At version 35 and above, Duvod is sent with -1 mapped to NULL, the same as in
                // the save.
                if (_version > 34)
                {
                    if (item.KeyCode == -1)
                    {
                        comm.Parameters.AddWithValue("@Duvod", DBNull.Value);
                    }
                    else
                    {
                        comm.Parameters.AddWithValue("@Duvod", item.KeyCode);
                    }
                }
                // Priznaky is added only from version 44, matching the save and the load query.
                if (_version > 43)
                {
                    comm.Parameters.AddWithValue("@Priznaky", item.Flags);
                }
                comm.ExecuteNonQuery();

                // As elsewhere, a negative return code from DeleteOblastiCtecky becomes an
                // exception that the catch logs under #00B3 and rethrows.
                int ret = (int)comm.Parameters["@RETURN_VALUE"].Value;
                conn.Close();
                if (ret < 0)
                {
                    throw new Exception(string.Format(rsErrorProcedure2, comm.CommandText, ret));
                }
            }
            catch (Exception ex)
            {
                if (_logFile != null)
                {
                    _logFile.Add(new LogItem(EventLevel.ErrorMsg, this, "#00B3 - DeleteIDAreaHWRule(IDAreaHWRule item)\r\n" + ex.Message));
                }
                throw;
            }
        }
    }
}
