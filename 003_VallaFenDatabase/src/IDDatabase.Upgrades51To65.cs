using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.Linq;
using System.Security.Principal;
using RALLARIO.LogFile;
using VallaFen.Utils;
using VallaFen.Core;

using System.Net.NetworkInformation;
using VallaFen.Komunikace;

namespace VallaFen.Database
{
    /// <summary>
    /// Represents the database object methods... + data acess layer(DAL)
    /// </summary>
    public partial class IDDatabase : ITranslatable
    {
        #region Database upgrade to ver.51
        /// <summary>
        /// Upgrades database to version 5.1
        /// </summary>
        public void UpgradeToVersion51()
        {
            // Logs the start of the step at DEFAULT level. When _logFile is null the step still
            // runs and still throws on failure, but writes no entries.
            if (_logFile != null) _logFile.Add(new LogItem(EventLevel.DEFAULT, this, "#0154 - UpgradeToVersion51()"));
            // One try covers both the script run and the version read, so a failure in either
            // stage is logged once and then rethrown.
            try
            {
                // The loader gets the ScriptInfo.nAdministrator_v51_CreateFileName script as
                // zipped text and this instance's _connectionString, so the upgrade is applied to
                // the database this object was built for.
                ScriptLoader loader = new ScriptLoader(ScriptInfo.nAdministrator_v51_CreateFileName, ScriptLoader.ScriptFileTypes.ZippedText, _connectionString);
                // The script is loaded before the connection is opened and before the loop reads
                // loader.Script. Every step in this class keeps this order.
                loader.LoadScript();
                loader.OpenConnection();
                // Subscripts run in index order from 0 to Count - 1. An exception in any one of
                // them ends the loop, skips CloseConnection and the version read, and goes to the
                // catch, so the remaining subscripts do not run. When Count is 0 the loop body
                // never runs.
                for (int sub = 0; sub < loader.Script.Count; sub++)
                {
                    loader.ExecSubscript(sub);
                }
                // The loader's connection is closed before the version is read on a separate
                // connection.
                loader.CloseConnection();

                // The version is read again after the script, so _version describes the database
                // as the script left it and not as it was when the call began.
                SqlConnection conn = new SqlConnection(_connectionString);
                SqlCommand cmd = new SqlCommand();
                cmd.Connection = conn;

                conn.Open();

                // Only the first row is used. If no Promenne row has Nazev 'Verze', Read returns
                // false and _version keeps the value it held before the call.
                cmd.CommandText = "select Hodnota from Promenne where Nazev = 'Verze'";
                SqlDataReader dr = cmd.ExecuteReader();
                if (dr.Read())
                {
                    // GetInt32 needs Hodnota to be a non-null int column. A NULL or any other type
                    // makes it throw, and that exception reaches the catch after the script has
                    // already run.
                    _version = dr.GetInt32(0);
                }
                // The reader is closed before the connection, because a SqlDataReader keeps its
                // connection busy until it is closed.
                dr.Close();
                conn.Close();
            }
            catch (Exception ex)
            {
                // The error entry repeats the step's tag and adds ex.Message on a new line. Only
                // the message text is logged, not the stack trace.
                if (_logFile != null) _logFile.Add(new LogItem(EventLevel.ERROR, this, "#0154- UpgradeToVersion51()" + "\r\n" + ex.Message));
                // A bare throw passes on the original exception with its stack trace, so the
                // caller sees the script or SQL error itself.
                throw;
            }
        }

        /// <summary>
        /// Upgrades database to version 5.1
        /// </summary>
        public static void UpgradeToVersion51(string connectionString)
        {
            // This static overload runs the same script against the given connection string. It
            // has no instance, so it neither logs nor updates _version, and a caller that needs
            // the new version must read it separately.
            try
            {
                ScriptLoader loader = new ScriptLoader(ScriptInfo.nAdministrator_v51_CreateFileName, ScriptLoader.ScriptFileTypes.ZippedText, connectionString);
                loader.LoadScript();
                loader.OpenConnection();
                for (int sub = 0; sub < loader.Script.Count; sub++)
                {
                    // Runs every subscript in order, the same way as the instance method. A
                    // failing subscript stops the run at that point.
                    loader.ExecSubscript(sub);
                }
                loader.CloseConnection();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion



        #region Database upgrade to ver.52
        /// <summary>
        /// Upgrades database to version 5.2
        /// </summary>
        public void UpgradeToVersion52()
        {
            // Follows the same sequence as step 51, using the v52 script. The start entry and the
            // error entry carry the same tag.
            if (_logFile != null) _logFile.Add(new LogItem(EventLevel.DEFAULT, this, "#160 - UpgradeToVersion52()"));
            try
            {
                // Only the ScriptInfo constant differs from step 51. The loader is built against
                // this instance's _connectionString.
                ScriptLoader loader = new ScriptLoader(ScriptInfo.nAdministrator_v52_CreateFileName, ScriptLoader.ScriptFileTypes.ZippedText, _connectionString);
                loader.LoadScript();
                loader.OpenConnection();
                for (int sub = 0; sub < loader.Script.Count; sub++)
                {
                    // A failing subscript stops the rest of the v52 script and also skips the
                    // version read.
                    loader.ExecSubscript(sub);
                }
                loader.CloseConnection();

                SqlConnection conn = new SqlConnection(_connectionString);
                SqlCommand cmd = new SqlCommand();
                cmd.Connection = conn;

                conn.Open();

                // Refreshes _version from the Promenne row named 'Verze' once the v52 script has
                // finished.
                cmd.CommandText = "select Hodnota from Promenne where Nazev = 'Verze'";
                SqlDataReader dr = cmd.ExecuteReader();
                if (dr.Read())
                {
                    _version = dr.GetInt32(0);
                }
                dr.Close();
                conn.Close();
            }
            catch (Exception ex)
            {
                if (_logFile != null) _logFile.Add(new LogItem(EventLevel.ERROR, this, "#160- UpgradeToVersion52()" + "\r\n" + ex.Message));
                throw;
            }
        }

        /// <summary>
        /// Upgrades database to version 5.2
        /// </summary>
        public static void UpgradeToVersion52(string connectionString)
        {
            try
            {
                // Runs the v52 script without logging and without updating _version.
                ScriptLoader loader = new ScriptLoader(ScriptInfo.nAdministrator_v52_CreateFileName, ScriptLoader.ScriptFileTypes.ZippedText, connectionString);
                loader.LoadScript();
                loader.OpenConnection();
                for (int sub = 0; sub < loader.Script.Count; sub++)
                {
                    loader.ExecSubscript(sub);
                }
                loader.CloseConnection();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion
        #region Database upgrade to ver.53
        /// <summary>
        /// Upgrades database to version 5.3
        /// </summary>
        public void UpgradeToVersion53()
        {
            // Step for the v53 script, following the same load, open, run, close and re-read
            // pattern as the earlier steps.
            if (_logFile != null) _logFile.Add(new LogItem(EventLevel.DEFAULT, this, "#170 - UpgradeToVersion53()"));
            try
            {
                ScriptLoader loader = new ScriptLoader(ScriptInfo.nAdministrator_v53_CreateFileName, ScriptLoader.ScriptFileTypes.ZippedText, _connectionString);
                loader.LoadScript();
                loader.OpenConnection();
                for (int sub = 0; sub < loader.Script.Count; sub++)
                {
                    loader.ExecSubscript(sub);
                }
                loader.CloseConnection();

                SqlConnection conn = new SqlConnection(_connectionString);
                SqlCommand cmd = new SqlCommand();
                cmd.Connection = conn;

                conn.Open();

                cmd.CommandText = "select Hodnota from Promenne where Nazev = 'Verze'";
                SqlDataReader dr = cmd.ExecuteReader();
                // If the version row is missing, _version keeps the value it had before the step;
                // it is not reset.
                if (dr.Read())
                {
                    _version = dr.GetInt32(0);
                }
                dr.Close();
                conn.Close();
            }
            catch (Exception ex)
            {
                // Logs at ERROR level and then rethrows. A null _logFile skips only the log entry,
                // not the rethrow.
                if (_logFile != null) _logFile.Add(new LogItem(EventLevel.ERROR, this, "#170- UpgradeToVersion53()" + "\r\n" + ex.Message));
                throw;
            }
        }

        /// <summary>
        /// Upgrades database to version 5.3
        /// </summary>
        public static void UpgradeToVersion53(string connectionString)
        {
            try
            {
                // Static v53 run. The connection string is passed straight to the loader.
                ScriptLoader loader = new ScriptLoader(ScriptInfo.nAdministrator_v53_CreateFileName, ScriptLoader.ScriptFileTypes.ZippedText, connectionString);
                loader.LoadScript();
                loader.OpenConnection();
                for (int sub = 0; sub < loader.Script.Count; sub++)
                {
                    loader.ExecSubscript(sub);
                }
                loader.CloseConnection();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion
        #region Database upgrade to ver.54

        /// <summary>
        /// Upgrades database to version 5.4
        /// </summary>
        public void UpgradeToVersion54()
        {
            if (_logFile != null) _logFile.Add(new LogItem(EventLevel.DEFAULT, this, "#180 - UpgradeToVersion54()"));
            try
            {
                // Loader for the v54 script, again as zipped text, on this instance's connection
                // string.
                ScriptLoader loader = new ScriptLoader(ScriptInfo.nAdministrator_v54_CreateFileName, ScriptLoader.ScriptFileTypes.ZippedText, _connectionString);
                loader.LoadScript();
                loader.OpenConnection();
                for (int sub = 0; sub < loader.Script.Count; sub++)
                {
                    // Each subscript index from 0 to Count - 1 is executed once, in order.
                    loader.ExecSubscript(sub);
                }
                loader.CloseConnection();

                SqlConnection conn = new SqlConnection(_connectionString);
                SqlCommand cmd = new SqlCommand();
                cmd.Connection = conn;

                conn.Open();

                cmd.CommandText = "select Hodnota from Promenne where Nazev = 'Verze'";
                SqlDataReader dr = cmd.ExecuteReader();
                if (dr.Read())
                {
                    // _version changes only when the version row exists and holds an int.
                    _version = dr.GetInt32(0);
                }
                dr.Close();
                conn.Close();
            }
            catch (Exception ex)
            {
                if (_logFile != null) _logFile.Add(new LogItem(EventLevel.ERROR, this, "#180- UpgradeToVersion54()" + "\r\n" + ex.Message));
                throw;
            }
        }

        /// <summary>
        /// Upgrades database to version 5.4
        /// </summary>
        public static void UpgradeToVersion54(string connectionString)
        {
            try
            {
                // Static v54 run with no logging and no version read.
                ScriptLoader loader = new ScriptLoader(ScriptInfo.nAdministrator_v54_CreateFileName, ScriptLoader.ScriptFileTypes.ZippedText, connectionString);
                loader.LoadScript();
                loader.OpenConnection();
                for (int sub = 0; sub < loader.Script.Count; sub++)
                {
                    loader.ExecSubscript(sub);
                }
                loader.CloseConnection();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        #region Database upgrade to ver.55

        /// <summary>
        /// Upgrades database to version 5.5
        /// </summary>
        public void UpgradeToVersion55()
        {
            // Step 55 runs its script and version read like the other steps, then sets a starting
            // WebLanguage value if none is stored yet.
            if (_logFile != null) _logFile.Add(new LogItem(EventLevel.DEFAULT, this, "#181 - UpgradeToVersion55()"));
            try
            {
                // Loader for the v55 script on this instance's connection string.
                ScriptLoader loader = new ScriptLoader(ScriptInfo.nAdministrator_v55_CreateFileName, ScriptLoader.ScriptFileTypes.ZippedText, _connectionString);
                loader.LoadScript();
                loader.OpenConnection();
                for (int sub = 0; sub < loader.Script.Count; sub++)
                {
                    loader.ExecSubscript(sub);
                }
                loader.CloseConnection();

                SqlConnection conn = new SqlConnection(_connectionString);
                SqlCommand cmd = new SqlCommand();
                cmd.Connection = conn;

                conn.Open();

                cmd.CommandText = "select Hodnota from Promenne where Nazev = 'Verze'";
                SqlDataReader dr = cmd.ExecuteReader();
                if (dr.Read())
                {
                    // The version is refreshed before the language step, so _version already
                    // reflects the v55 script even if the language step then fails.
                    _version = dr.GetInt32(0);
                }
                dr.Close();
                conn.Close();

                // The language list is read through this instance after the version connection has
                // been closed. Any exception from here on is logged under the same tag as a script
                // failure.
                List<WebLanguage> languages = GetWebLanguagesList();
                // List.Find returns the first WebLanguage whose ShortcutLanguageDefinition equals
                // the Code of TranslationManager.Manager.ActiveLanguage, or null if none matches.
                // If two entries share that value, only the earlier one in list order is used.
                WebLanguage tmp = languages.Find(x => x.ShortcutLanguageDefinition == TranslationManager.Manager.ActiveLanguage.Code);

                //nastaveni zacatecnich hodnot ciselniku jazyka
                if (tmp != null && string.IsNullOrWhiteSpace((string)ReadPromennaDescription("WebLanguage", string.Empty)))
                {
                    // Reached only when a match exists and the stored WebLanguage description is
                    // null, empty or whitespace, so a value that is already set is kept. For
                    // example, a description of three spaces counts as blank and is replaced by
                    // the match's Shortcut. The cast to string throws if the read returns another
                    // type.
                    WritePromennaDescription("WebLanguage", tmp.Shortcut);
                }
            }
            catch (Exception ex)
            {
                // Covers failures in the language step as well as in the script run and the
                // version read.
                if (_logFile != null) _logFile.Add(new LogItem(EventLevel.ERROR, this, "#181- UpgradeToVersion55()" + "\r\n" + ex.Message));
                throw;
            }
        }

        /// <summary>
        /// Upgrades database to version 5.5
        /// </summary>
        public static void UpgradeToVersion55(string connectionString)
        {
            // The static step 55 runs the v55 script and then repeats the language step on a
            // temporary IDDatabase, because a static method has no instance of its own.
            try
            {
                ScriptLoader loader = new ScriptLoader(ScriptInfo.nAdministrator_v55_CreateFileName, ScriptLoader.ScriptFileTypes.ZippedText, connectionString);
                loader.LoadScript();
                loader.OpenConnection();
                for (int sub = 0; sub < loader.Script.Count; sub++)
                {
                    loader.ExecSubscript(sub);
                }
                loader.CloseConnection();

                // The temporary instance is built from the same connection string and opened
                // before use. No caller's instance is touched, so no caller's _version changes.
                var db = new IDDatabase(connectionString, false);
                db.Open();
                List<WebLanguage> languages = db.GetWebLanguagesList();
                // Uses the same first-match rule as the instance method. With no match, the
                // WebLanguage description is left untouched.
                WebLanguage tmp = languages.Find(x => x.ShortcutLanguageDefinition == TranslationManager.Manager.ActiveLanguage.Code);

                //nastaveni zacatecnich hodnot ciselniku jazyka
                if (tmp != null && string.IsNullOrWhiteSpace((string)db.ReadPromennaDescription("WebLanguage", string.Empty)))
                {
                    // Writes the match's Shortcut only when the stored description is blank.
                    db.WritePromennaDescription("WebLanguage", tmp.Shortcut);
                }
                // Closes the temporary instance once the language value has been handled.
                db.Close();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        #region Database upgrade to ver.56
        /// <summary>
        /// Upgrades database to version 5.6
        /// </summary>
        public void UpgradeToVersion56()
        {
            // Step 56 runs the v56 script and the version read, then calls
            // UpdateDRVisualizationSystemResourcesLanguage.
            if (_logFile != null) _logFile.Add(new LogItem(EventLevel.DEFAULT, this, "#185 - UpgradeToVersion56()"));
            try
            {
                ScriptLoader loader = new ScriptLoader(ScriptInfo.nAdministrator_v56_CreateFileName, ScriptLoader.ScriptFileTypes.ZippedText, _connectionString);
                loader.LoadScript();
                loader.OpenConnection();
                for (int sub = 0; sub < loader.Script.Count; sub++)
                {
                    loader.ExecSubscript(sub);
                }
                loader.CloseConnection();

                SqlConnection conn = new SqlConnection(_connectionString);
                SqlCommand cmd = new SqlCommand();
                cmd.Connection = conn;

                conn.Open();

                cmd.CommandText = "select Hodnota from Promenne where Nazev = 'Verze'";
                SqlDataReader dr = cmd.ExecuteReader();
                if (dr.Read())
                {
                    // Read before the follow-up call, so _version already reflects the v56 script
                    // even if that call throws.
                    _version = dr.GetInt32(0);
                }
                dr.Close();
                conn.Close();

                // Runs only after the script and the version read have both completed. An
                // exception from it goes through the same logging and rethrow as a script failure.
                UpdateDRVisualizationSystemResourcesLanguage();

            }
            catch (Exception ex)
            {
                if (_logFile != null) _logFile.Add(new LogItem(EventLevel.ERROR, this, "#185- UpgradeToVersion56()" + "\r\n" + ex.Message));
                throw;
            }
        }

        /// <summary>
        /// Upgrades database to version 5.6
        /// </summary>
        public static void UpgradeToVersion56(string connectionString)
        {
            // Static step 56 runs the v56 script, then calls
            // UpdateDRVisualizationSystemResourcesLanguage on a temporary IDDatabase opened from
            // the same connection string.
            try
            {
                ScriptLoader loader = new ScriptLoader(ScriptInfo.nAdministrator_v56_CreateFileName, ScriptLoader.ScriptFileTypes.ZippedText, connectionString);
                loader.LoadScript();
                loader.OpenConnection();
                for (int sub = 0; sub < loader.Script.Count; sub++)
                {
                    loader.ExecSubscript(sub);
                }
                loader.CloseConnection();


                var db = new IDDatabase(connectionString, false);
                db.Open();
                // Called between Open and Close of the temporary instance.
                db.UpdateDRVisualizationSystemResourcesLanguage();
                db.Close();
            }
            catch
            {
                // The catch rethrows the exception unchanged, so the caller sees the original
                // error and its stack trace.
                throw;
            }
        }
        #endregion
        #region Database upgrade to ver.57

        /// <summary>
        /// Upgrades database to version 5.7
        /// </summary>
        public void UpgradeToVersion57()
        {
            // Step 57 mirrors step 56 with the v57 script, including the follow-up call to
            // UpdateDRVisualizationSystemResourcesLanguage.
            if (_logFile != null) _logFile.Add(new LogItem(EventLevel.DEFAULT, this, "#194 - UpgradeToVersion57()"));
            try
            {
                ScriptLoader loader = new ScriptLoader(ScriptInfo.nAdministrator_v57_CreateFileName, ScriptLoader.ScriptFileTypes.ZippedText, _connectionString);
                loader.LoadScript();
                loader.OpenConnection();
                for (int sub = 0; sub < loader.Script.Count; sub++)
                {
                    loader.ExecSubscript(sub);
                }
                loader.CloseConnection();

                SqlConnection conn = new SqlConnection(_connectionString);
                SqlCommand cmd = new SqlCommand();
                cmd.Connection = conn;

                conn.Open();

                cmd.CommandText = "select Hodnota from Promenne where Nazev = 'Verze'";
                SqlDataReader dr = cmd.ExecuteReader();
                if (dr.Read())
                {
                    _version = dr.GetInt32(0);
                }
                dr.Close();
                conn.Close();

                // Runs the same follow-up as step 56 again, now after the v57 script.
                UpdateDRVisualizationSystemResourcesLanguage();

            }
            catch (Exception ex)
            {
                if (_logFile != null) _logFile.Add(new LogItem(EventLevel.ERROR, this, "#194- UpgradeToVersion57()" + "\r\n" + ex.Message));
                throw;
            }
        }

        /// <summary>
        /// Upgrades database to version 5.7
        /// </summary>
        public static void UpgradeToVersion57(string connectionString)
        {
            try
            {
                ScriptLoader loader = new ScriptLoader(ScriptInfo.nAdministrator_v57_CreateFileName, ScriptLoader.ScriptFileTypes.ZippedText, connectionString);
                loader.LoadScript();
                loader.OpenConnection();
                for (int sub = 0; sub < loader.Script.Count; sub++)
                {
                    loader.ExecSubscript(sub);
                }
                loader.CloseConnection();


                // Creates a temporary instance for the follow-up call, as in static step 56.
                var db = new IDDatabase(connectionString, false);
                db.Open();
                db.UpdateDRVisualizationSystemResourcesLanguage();
                db.Close();
            }
            catch
            {
                throw;
            }
        }
        #endregion
        #region Database upgrade to ver.58
        /// <summary>
        /// Upgrades database to version 5.8
        /// </summary>
        public void UpgradeToVersion58()
        {
            // Step 58 and every later step run only their script and, in the instance form, the
            // version read. None of them has a follow-up call.
            if (_logFile != null) _logFile.Add(new LogItem(EventLevel.DEFAULT, this, "#198 - UpgradeToVersion58()"));
            try
            {
                // Loader for the v58 script.
                ScriptLoader loader = new ScriptLoader(ScriptInfo.nAdministrator_v58_CreateFileName, ScriptLoader.ScriptFileTypes.ZippedText, _connectionString);
                loader.LoadScript();
                loader.OpenConnection();
                for (int sub = 0; sub < loader.Script.Count; sub++)
                {
                    loader.ExecSubscript(sub);
                }
                loader.CloseConnection();

                SqlConnection conn = new SqlConnection(_connectionString);
                SqlCommand cmd = new SqlCommand();
                cmd.Connection = conn;

                conn.Open();

                cmd.CommandText = "select Hodnota from Promenne where Nazev = 'Verze'";
                SqlDataReader dr = cmd.ExecuteReader();
                if (dr.Read())
                {
                    // _version changes only when the version row exists.
                    _version = dr.GetInt32(0);
                }
                dr.Close();
                conn.Close();
            }
            catch (Exception ex)
            {
                if (_logFile != null) _logFile.Add(new LogItem(EventLevel.ERROR, this, "#198 - UpgradeToVersion58()" + "\r\n" + ex.Message));
                throw;
            }
        }

        /// <summary>
        /// Upgrades database to version 5.8
        /// </summary>
        public static void UpgradeToVersion58(string connectionString)
        {
            try
            {
                ScriptLoader loader = new ScriptLoader(ScriptInfo.nAdministrator_v58_CreateFileName, ScriptLoader.ScriptFileTypes.ZippedText, connectionString);
                loader.LoadScript();
                loader.OpenConnection();
                for (int sub = 0; sub < loader.Script.Count; sub++)
                {
                    loader.ExecSubscript(sub);
                }
                loader.CloseConnection();
            }
            catch
            {
                // Rethrows unchanged. The static forms do no logging.
                throw;
            }
        }
        #endregion
        #region Database upgrade to ver.59
        /// <summary>
        /// Upgrades database to version 5.9
        /// </summary>
        public void UpgradeToVersion59()
        {
            // Step 59 uses the v59 script and follows the same pattern as step 58.
            if (_logFile != null) _logFile.Add(new LogItem(EventLevel.DEFAULT, this, "#199 - UpgradeToVersion59()"));
            try
            {
                ScriptLoader loader = new ScriptLoader(ScriptInfo.nAdministrator_v59_CreateFileName, ScriptLoader.ScriptFileTypes.ZippedText, _connectionString);
                loader.LoadScript();
                loader.OpenConnection();
                for (int sub = 0; sub < loader.Script.Count; sub++)
                {
                    // A failing subscript leaves the later subscripts unrun and _version
                    // unchanged.
                    loader.ExecSubscript(sub);
                }
                loader.CloseConnection();

                SqlConnection conn = new SqlConnection(_connectionString);
                SqlCommand cmd = new SqlCommand();
                cmd.Connection = conn;

                conn.Open();

                cmd.CommandText = "select Hodnota from Promenne where Nazev = 'Verze'";
                SqlDataReader dr = cmd.ExecuteReader();
                if (dr.Read())
                {
                    _version = dr.GetInt32(0);
                }
                dr.Close();
                conn.Close();
            }
            catch (Exception ex)
            {
                if (_logFile != null) _logFile.Add(new LogItem(EventLevel.ERROR, this, "#199 - UpgradeToVersion59()" + "\r\n" + ex.Message));
                throw;
            }
        }

        /// <summary>
        /// Upgrades database to version 5.9
        /// </summary>
        public static void UpgradeToVersion59(string connectionString)
        {
            try
            {
                // Static v59 run against the given connection string.
                ScriptLoader loader = new ScriptLoader(ScriptInfo.nAdministrator_v59_CreateFileName, ScriptLoader.ScriptFileTypes.ZippedText, connectionString);
                loader.LoadScript();
                loader.OpenConnection();
                for (int sub = 0; sub < loader.Script.Count; sub++)
                {
                    loader.ExecSubscript(sub);
                }
                loader.CloseConnection();
            }
            catch
            {
                throw;
            }
        }
        #endregion
        #region Database upgrade to ver.60
        /// <summary>
        /// Upgrades database to version 6.0
        /// </summary>
        public void UpgradeToVersion60()
        {
            // Step 60 runs the v60 script. Its log tag is used for both the start entry and the
            // error entry.
            if (_logFile != null) _logFile.Add(new LogItem(EventLevel.DEFAULT, this, "#19C - UpgradeToVersion60()"));
            try
            {
                ScriptLoader loader = new ScriptLoader(ScriptInfo.nAdministrator_v60_CreateFileName, ScriptLoader.ScriptFileTypes.ZippedText, _connectionString);
                loader.LoadScript();
                loader.OpenConnection();
                for (int sub = 0; sub < loader.Script.Count; sub++)
                {
                    loader.ExecSubscript(sub);
                }
                loader.CloseConnection();

                SqlConnection conn = new SqlConnection(_connectionString);
                SqlCommand cmd = new SqlCommand();
                cmd.Connection = conn;

                conn.Open();

                cmd.CommandText = "select Hodnota from Promenne where Nazev = 'Verze'";
                SqlDataReader dr = cmd.ExecuteReader();
                if (dr.Read())
                {
                    // Set from the first row's Hodnota, after the v60 script has run.
                    _version = dr.GetInt32(0);
                }
                dr.Close();
                conn.Close();
            }
            catch (Exception ex)
            {
                if (_logFile != null) _logFile.Add(new LogItem(EventLevel.ERROR, this, "#19C - UpgradeToVersion60()" + "\r\n" + ex.Message));
                throw;
            }
        }

        /// <summary>
        /// Upgrades database to version 6.0
        /// </summary>
        public static void UpgradeToVersion60(string connectionString)
        {
            try
            {
                // Static v60 run with no logging and no version read.
                ScriptLoader loader = new ScriptLoader(ScriptInfo.nAdministrator_v60_CreateFileName, ScriptLoader.ScriptFileTypes.ZippedText, connectionString);
                loader.LoadScript();
                loader.OpenConnection();
                for (int sub = 0; sub < loader.Script.Count; sub++)
                {
                    loader.ExecSubscript(sub);
                }
                loader.CloseConnection();
            }
            catch
            {
                throw;
            }
        }
        #endregion
        #region Database upgrade to ver.61
        /// <summary>
        /// Upgrades database to version 6.1
        /// </summary>
        public void UpgradeToVersion61()
        {
            // Step 61 runs the v61 script and follows the same pattern as the steps before it.
            if (_logFile != null) _logFile.Add(new LogItem(EventLevel.DEFAULT, this, "#19E - UpgradeToVersion61()"));
            try
            {
                ScriptLoader loader = new ScriptLoader(ScriptInfo.nAdministrator_v61_CreateFileName, ScriptLoader.ScriptFileTypes.ZippedText, _connectionString);
                loader.LoadScript();
                loader.OpenConnection();
                for (int sub = 0; sub < loader.Script.Count; sub++)
                {
                    loader.ExecSubscript(sub);
                }
                loader.CloseConnection();

                SqlConnection conn = new SqlConnection(_connectionString);
                SqlCommand cmd = new SqlCommand();
                cmd.Connection = conn;

                conn.Open();

                // Uses the same query as every step: Hodnota from the Promenne row whose Nazev is
                // 'Verze'.
                cmd.CommandText = "select Hodnota from Promenne where Nazev = 'Verze'";
                SqlDataReader dr = cmd.ExecuteReader();
                if (dr.Read())
                {
                    _version = dr.GetInt32(0);
                }
                dr.Close();
                conn.Close();
            }
            catch (Exception ex)
            {
                if (_logFile != null) _logFile.Add(new LogItem(EventLevel.ERROR, this, "#19E - UpgradeToVersion61()" + "\r\n" + ex.Message));
                throw;
            }
        }

        /// <summary>
        /// Upgrades database to version 6.1
        /// </summary>
        public static void UpgradeToVersion61(string connectionString)
        {
            try
            {
                // Static v61 run against the given connection string.
                ScriptLoader loader = new ScriptLoader(ScriptInfo.nAdministrator_v61_CreateFileName, ScriptLoader.ScriptFileTypes.ZippedText, connectionString);
                loader.LoadScript();
                loader.OpenConnection();
                for (int sub = 0; sub < loader.Script.Count; sub++)
                {
                    loader.ExecSubscript(sub);
                }
                loader.CloseConnection();
            }
            catch
            {
                throw;
            }
        }
        #endregion
        #region Database upgrade to ver.62
        /// <summary>
        /// Upgrades database to version 6.2
        /// </summary>
        public void UpgradeToVersion62()
        {
            // Step 62 runs the v62 script, then reads the version.
            if (_logFile != null) _logFile.Add(new LogItem(EventLevel.DEFAULT, this, "#19F - UpgradeToVersion62()"));
            try
            {
                ScriptLoader loader = new ScriptLoader(ScriptInfo.nAdministrator_v62_CreateFileName, ScriptLoader.ScriptFileTypes.ZippedText, _connectionString);
                loader.LoadScript();
                loader.OpenConnection();
                for (int sub = 0; sub < loader.Script.Count; sub++)
                {
                    loader.ExecSubscript(sub);
                }
                loader.CloseConnection();

                SqlConnection conn = new SqlConnection(_connectionString);
                SqlCommand cmd = new SqlCommand();
                cmd.Connection = conn;

                conn.Open();

                cmd.CommandText = "select Hodnota from Promenne where Nazev = 'Verze'";
                SqlDataReader dr = cmd.ExecuteReader();
                if (dr.Read())
                {
                    // Keeps the previous value if the query returns no row.
                    _version = dr.GetInt32(0);
                }
                dr.Close();
                conn.Close();
            }
            catch (Exception ex)
            {
                if (_logFile != null) _logFile.Add(new LogItem(EventLevel.ERROR, this, "#19F - UpgradeToVersion62()" + "\r\n" + ex.Message));
                throw;
            }
        }

        /// <summary>
        /// Upgrades database to version 6.2
        /// </summary>
        public static void UpgradeToVersion62(string connectionString)
        {
            try
            {
                // Static v62 run. Any exception from the loader reaches the caller unchanged.
                ScriptLoader loader = new ScriptLoader(ScriptInfo.nAdministrator_v62_CreateFileName, ScriptLoader.ScriptFileTypes.ZippedText, connectionString);
                loader.LoadScript();
                loader.OpenConnection();
                for (int sub = 0; sub < loader.Script.Count; sub++)
                {
                    loader.ExecSubscript(sub);
                }
                loader.CloseConnection();
            }
            catch
            {
                throw;
            }
        }
        #endregion
        #region Database upgrade to ver.63
        /// <summary>
        /// Upgrades database to version 6.3
        /// </summary>
        public void UpgradeToVersion63()
        {
            // From step 63 on, the start and error entries carry only the method name, with no tag
            // in front of it.
            if (_logFile != null) _logFile.Add(new LogItem(EventLevel.DEFAULT, this, "UpgradeToVersion63()"));
            try
            {
                ScriptLoader loader = new ScriptLoader(ScriptInfo.nAdministrator_v63_CreateFileName, ScriptLoader.ScriptFileTypes.ZippedText, _connectionString);
                loader.LoadScript();
                loader.OpenConnection();
                for (int sub = 0; sub < loader.Script.Count; sub++)
                {
                    loader.ExecSubscript(sub);
                }
                loader.CloseConnection();

                SqlConnection conn = new SqlConnection(_connectionString);
                SqlCommand cmd = new SqlCommand();
                cmd.Connection = conn;

                conn.Open();

                cmd.CommandText = "select Hodnota from Promenne where Nazev = 'Verze'";
                SqlDataReader dr = cmd.ExecuteReader();
                if (dr.Read())
                {
                    _version = dr.GetInt32(0);
                }
                dr.Close();
                conn.Close();
            }
            catch (Exception ex)
            {
                // The error entry is the method name, a line break and ex.Message.
                if (_logFile != null) _logFile.Add(new LogItem(EventLevel.ERROR, this, "UpgradeToVersion63()" + "\r\n" + ex.Message));
                throw;
            }
        }

        /// <summary>
        /// Upgrades database to version 6.3
        /// </summary>
        public static void UpgradeToVersion63(string connectionString)
        {
            try
            {
                // Static v63 run with no logging and no version read.
                ScriptLoader loader = new ScriptLoader(ScriptInfo.nAdministrator_v63_CreateFileName, ScriptLoader.ScriptFileTypes.ZippedText, connectionString);
                loader.LoadScript();
                loader.OpenConnection();
                for (int sub = 0; sub < loader.Script.Count; sub++)
                {
                    loader.ExecSubscript(sub);
                }
                loader.CloseConnection();
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region Database upgrade to ver.64
        /// <summary>
        /// Upgrades database to version 6.4
        /// </summary>
        public void UpgradeToVersion64()
        {
            // Step 64 runs the v64 script, then reads the version.
            if (_logFile != null) _logFile.Add(new LogItem(EventLevel.DEFAULT, this, "UpgradeToVersion64()"));
            try
            {
                ScriptLoader loader = new ScriptLoader(ScriptInfo.nAdministrator_v64_CreateFileName, ScriptLoader.ScriptFileTypes.ZippedText, _connectionString);
                loader.LoadScript();
                loader.OpenConnection();
                for (int sub = 0; sub < loader.Script.Count; sub++)
                {
                    loader.ExecSubscript(sub);
                }
                loader.CloseConnection();

                SqlConnection conn = new SqlConnection(_connectionString);
                SqlCommand cmd = new SqlCommand();
                cmd.Connection = conn;

                conn.Open();

                cmd.CommandText = "select Hodnota from Promenne where Nazev = 'Verze'";
                SqlDataReader dr = cmd.ExecuteReader();
                if (dr.Read())
                {
                    // Only the first matching row is read.
                    _version = dr.GetInt32(0);
                }
                dr.Close();
                conn.Close();
            }
            catch (Exception ex)
            {
                if (_logFile != null) _logFile.Add(new LogItem(EventLevel.ERROR, this, "UpgradeToVersion64()" + "\r\n" + ex.Message));
                throw;
            }
        }

        /// <summary>
        /// Upgrades database to version 6.4
        /// </summary>
        public static void UpgradeToVersion64(string connectionString)
        {
            try
            {
                // Static v64 run against the given connection string.
                ScriptLoader loader = new ScriptLoader(ScriptInfo.nAdministrator_v64_CreateFileName, ScriptLoader.ScriptFileTypes.ZippedText, connectionString);
                loader.LoadScript();
                loader.OpenConnection();
                for (int sub = 0; sub < loader.Script.Count; sub++)
                {
                    loader.ExecSubscript(sub);
                }
                loader.CloseConnection();
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region Database upgrade to ver.65
        /// <summary>
        /// Upgrades database to version 6.5
        /// </summary>
        public void UpgradeToVersion65()
        {
            // Step 65 is the last step in this file. After it, _version holds whatever the
            // Promenne 'Verze' row contains once the v65 script has run.
            if (_logFile != null) _logFile.Add(new LogItem(EventLevel.DEFAULT, this, "UpgradeToVersion65()"));
            try
            {
                ScriptLoader loader = new ScriptLoader(ScriptInfo.nAdministrator_v65_CreateFileName, ScriptLoader.ScriptFileTypes.ZippedText, _connectionString);
                loader.LoadScript();
                loader.OpenConnection();
                for (int sub = 0; sub < loader.Script.Count; sub++)
                {
                    loader.ExecSubscript(sub);
                }
                loader.CloseConnection();

                SqlConnection conn = new SqlConnection(_connectionString);
                SqlCommand cmd = new SqlCommand();
                cmd.Connection = conn;

                conn.Open();

                cmd.CommandText = "select Hodnota from Promenne where Nazev = 'Verze'";
                SqlDataReader dr = cmd.ExecuteReader();
                if (dr.Read())
                {
                    // If the row holds a NULL or a non-int value, GetInt32 throws and the error is
                    // logged under the step name.
                    _version = dr.GetInt32(0);
                }
                dr.Close();
                conn.Close();
            }
            catch (Exception ex)
            {
                if (_logFile != null) _logFile.Add(new LogItem(EventLevel.ERROR, this, "UpgradeToVersion65()" + "\r\n" + ex.Message));
                throw;
            }
        }

        /// <summary>
        /// Upgrades database to version 6.5
        /// </summary>
        public static void UpgradeToVersion65(string connectionString)
        {
            try
            {
                // Static v65 run with no logging and no version read.
                ScriptLoader loader = new ScriptLoader(ScriptInfo.nAdministrator_v65_CreateFileName, ScriptLoader.ScriptFileTypes.ZippedText, connectionString);
                loader.LoadScript();
                loader.OpenConnection();
                for (int sub = 0; sub < loader.Script.Count; sub++)
                {
                    loader.ExecSubscript(sub);
                }
                loader.CloseConnection();
            }
            catch
            {
                // Rethrows the exception as it is.
                throw;
            }
        }
        #endregion
    }
}
