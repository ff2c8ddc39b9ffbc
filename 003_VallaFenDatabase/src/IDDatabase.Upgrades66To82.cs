/*
 * Upgrades the database one schema version at a time, from 66 to 82, by running one stored script
 * per version. Each instance method logs its start when a log is set and has a ScriptLoader read
 * that version's script. It then opens the loader's connection, executes every subscript in index
 * order and closes it. Finally it reads the Hodnota value of the Promenne row named 'Verze'
 * through a separate SqlConnection into the shared _version field. The static overloads run the
 * same script against a caller-supplied connection string, but they neither log nor touch
 * _version; versions 66 through 81 come in both forms, while 82 comes only as an instance method.
 * No method checks the current version before running, so which steps run, and in what order, is
 * left to the caller.
 */
using System;
using System.Data.SqlClient;
using RALLARIO.LogFile;

namespace VallaFen.Database
{
    public partial class IDDatabase : VallaFen.Utils.ITranslatable
    {
        /// <summary>
        /// Naplni databazi a vrati aktualni verzi, kterou namapuje dovnitr tridy
        /// </summary>
        public void UpgradeToVersion66()
        {
            // Logging is optional. With no log set the upgrade still runs, and only the start
            // entry and any error entry are skipped.
            if (_logFile != null)
                _logFile.Add(new LogItem(EventLevel.LOG_INFORMATION, this, "UpgradeToVersion66()"));

            // Every step from loading the script to reading the version sits in one try, so a
            // failure anywhere is logged and then rethrown to the caller.
            try
            {
                // The loader gets this instance's connection string and the version 66 script
                // name; ZippedText tells it how that script file is stored.
                ScriptLoader loader = new ScriptLoader(ScriptInfo.nAdministrator_v66_CreateFileName, ScriptLoader.ScriptFileTypes.ZippedText, _connectionString);
                // LoadScript must come before the loop, because the loop bound is taken from
                // loader.Script, which is read only after loading.
                loader.LoadScript();

                // The loader's own connection is opened once here and used by every subscript call
                // below, rather than one connection per subscript.
                loader.OpenConnection();
                // Subscripts run strictly in index order, from 0 to Count minus 1. With three
                // subscripts that is ExecSubscript(0), then 1, then 2. If the script holds no
                // subscripts the body never runs, yet the connection is still opened and closed.
                for (int i = 0; i < loader.Script.Count; i++)
                {
                    loader.ExecSubscript(i);
                }
                // The loader's connection is closed before the version read, so the second
                // connection opened below does not overlap with it.
                loader.CloseConnection();

                // A fresh SqlConnection on the same connection string is used only for the version
                // read, independent of the loader's connection.
                SqlConnection con = new SqlConnection(_connectionString);
                SqlCommand command = new SqlCommand();
                command.Connection = con;
                con.Open();
                // The version is read after the script has run, so _version reflects whatever the
                // Promenne row named 'Verze' holds once the upgrade is applied.
                command.CommandText = "select Hodnota from Promenne where Nazev = 'Verze'";
                var reader = command.ExecuteReader();
                // If no row matches, Read returns false and _version keeps its previous value.
                // GetInt32 needs Hodnota to be an int; NULL or another SQL type makes it throw,
                // which lands in the catch below.
                if (reader.Read())
                    _version = reader.GetInt32(0);

                // Only the first row is consumed; any further matching rows are ignored when the
                // reader is closed.
                reader.Close();
                con.Close();
            }
            catch (Exception ex)
            {
                // The error entry is the method name, a CRLF line break and the exception message.
                // For a message 'Timeout expired', the logged text is 'UpgradeToVersion66()' on
                // one line and 'Timeout expired' on the next.
                if (_logFile != null)
                    _logFile.Add(new LogItem(EventLevel.LOG_ERROR, this, "UpgradeToVersion66()\r\n" + ex.Message));
                // A bare throw rethrows the same exception with its original stack trace, so the
                // caller still sees the failure after it has been logged.
                throw;
            }
        }

        /// <summary>
        /// Naplni databazi skriptem dane verze
        /// </summary>
        /// <param name="connectionString">Připojovací řetězec pro připojení se k databázi</param>
        public static void UpgradeToVersion66(string connectionString)
        {
            // Runs the same script steps as the instance method, but with no logging and no
            // version read; the caller's connectionString replaces the instance one.
            try
            {
                // The method is static, so the connection string comes in as a parameter; the
                // script name and ZippedText type are the same as in the instance version 66.
                ScriptLoader loader = new ScriptLoader(ScriptInfo.nAdministrator_v66_CreateFileName, ScriptLoader.ScriptFileTypes.ZippedText, connectionString);
                loader.LoadScript();

                loader.OpenConnection();
                // Each subscript runs in index order on the loader's single open connection. A
                // script with zero subscripts still opens and closes that connection.
                for (int i = 0; i < loader.Script.Count; i++)
                {
                    loader.ExecSubscript(i);
                }
                loader.CloseConnection();
            }
            catch
            {
                // The catch only rethrows, so any exception from loading or executing reaches the
                // caller unchanged and unlogged.
                throw;
            }
        }

        #region Verze 28.4.2016 10:26
        

        /// <summary>
        ///  Naplni databazi a vrati aktualni verzi, kterou namapuje dovnitr tridy
        /// </summary>
        public void UpgradeToVersion67()
        {
            // The start entry is written only when a log is present; the upgrade itself does not
            // depend on it.
            if (_logFile != null)
                _logFile.Add(new LogItem(EventLevel.LOG_INFORMATION, this, "UpgradeToVersion67()"));

            try
            {
                // Uses the version 67 script name. Apart from that name and the log text, this
                // method matches UpgradeToVersion66 step for step.
                ScriptLoader loader = new ScriptLoader(ScriptInfo.nAdministrator_v67_CreateFileName, ScriptLoader.ScriptFileTypes.ZippedText, _connectionString);
                loader.LoadScript();

                loader.OpenConnection();
                // Runs every subscript of the version 67 script in ascending index order on one
                // connection.
                for (int i = 0; i < loader.Script.Count; i++)
                {
                    loader.ExecSubscript(i);
                }
                loader.CloseConnection();

                SqlConnection con = new SqlConnection(_connectionString);
                SqlCommand command = new SqlCommand();
                command.Connection = con;
                con.Open();
                // The version is read only after the 67 script completes, so a value changed by
                // the script is what lands in _version.
                command.CommandText = "select Hodnota from Promenne where Nazev = 'Verze'";
                var reader = command.ExecuteReader();
                // When no row matches, _version is left unchanged. For example, if it held 66
                // before and the query returns nothing, it stays 66.
                if (reader.Read())
                    _version = reader.GetInt32(0);

                reader.Close();
                con.Close();
            }
            catch (Exception ex)
            {
                // Logs the method name plus the exception message on a new line, then rethrows.
                if (_logFile != null)
                    _logFile.Add(new LogItem(EventLevel.LOG_ERROR, this, "UpgradeToVersion67()\r\n" + ex.Message));
                throw;
            }
        }

        /// <summary>
        /// Naplni databazi skriptem dane verze
        /// </summary>
        /// <param name="connectionString">Připojovací řetězec pro připojení se k databázi</param>
        public static void UpgradeToVersion67(string connectionString)
        {
            // Runs the version 67 script against the given connection string without logging and
            // without updating _version.
            try
            {
                ScriptLoader loader = new ScriptLoader(ScriptInfo.nAdministrator_v67_CreateFileName, ScriptLoader.ScriptFileTypes.ZippedText, connectionString);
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
                // Rethrows the original exception unchanged to the caller.
                throw;
            }
        }
        #endregion

        #region Verze 30.5.2016 10:48
        

        /// <summary>
        ///  Naplni databazi a vrati aktualni verzi, kterou namapuje dovnitr tridy
        /// </summary>
        public void UpgradeToVersion68()
        {
            // Optional start entry; a null log skips only the logging, not the upgrade.
            if (_logFile != null)
                _logFile.Add(new LogItem(EventLevel.LOG_INFORMATION, this, "UpgradeToVersion68()"));

            try
            {
                // Creates the loader for the version 68 script on this instance's connection
                // string.
                ScriptLoader loader = new ScriptLoader(ScriptInfo.nAdministrator_v68_CreateFileName, ScriptLoader.ScriptFileTypes.ZippedText, _connectionString);
                // LoadScript fills loader.Script, whose Count bounds the loop below.
                loader.LoadScript();

                loader.OpenConnection();
                // Each index from 0 up to Count minus 1 is executed once, in order.
                for (int i = 0; i < loader.Script.Count; i++)
                {
                    loader.ExecSubscript(i);
                }
                loader.CloseConnection();

                // Opens a separate connection just for reading the version row, after the loader's
                // connection has been closed.
                SqlConnection con = new SqlConnection(_connectionString);
                SqlCommand command = new SqlCommand();
                command.Connection = con;
                con.Open();
                command.CommandText = "select Hodnota from Promenne where Nazev = 'Verze'";
                var reader = command.ExecuteReader();
                // When a row exists, its first column is read as a 32-bit integer. A stored value
                // of 68 would set _version to 68.
                if (reader.Read())
                    _version = reader.GetInt32(0);

                reader.Close();
                con.Close();
            }
            catch (Exception ex)
            {
                if (_logFile != null)
                    _logFile.Add(new LogItem(EventLevel.LOG_ERROR, this, "UpgradeToVersion68()\r\n" + ex.Message));
                // The rethrow keeps the original exception and stack trace after the error has
                // been logged.
                throw;
            }
        }

        /// <summary>
        /// Naplni databazi skriptem dane verze
        /// </summary>
        /// <param name="connectionString">Připojovací řetězec pro připojení se k databázi</param>
        public static void UpgradeToVersion68(string connectionString)
        {
            try
            {
                // Static form: runs the version 68 script on the caller-supplied connection
                // string, with no log entry and no _version update.
                ScriptLoader loader = new ScriptLoader(ScriptInfo.nAdministrator_v68_CreateFileName, ScriptLoader.ScriptFileTypes.ZippedText, connectionString);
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
                // Exceptions pass through to the caller unchanged.
                throw;
            }
        }
        #endregion 

        #region Verze 3.6.2016 11:08


        /// <summary>
        ///  Naplni databazi a vrati aktualni verzi, kterou namapuje dovnitr tridy
        /// </summary>
        public void UpgradeToVersion69()
        {
            // Writes 'UpgradeToVersion69()' as an information entry when a log is set.
            if (_logFile != null)
                _logFile.Add(new LogItem(EventLevel.LOG_INFORMATION, this, "UpgradeToVersion69()"));

            try
            {
                // Loads the version 69 script, using the same ZippedText type and instance
                // connection string as the other steps.
                ScriptLoader loader = new ScriptLoader(ScriptInfo.nAdministrator_v69_CreateFileName, ScriptLoader.ScriptFileTypes.ZippedText, _connectionString);
                loader.LoadScript();

                loader.OpenConnection();
                // Subscripts execute one after another on the single connection opened just above.
                for (int i = 0; i < loader.Script.Count; i++)
                {
                    loader.ExecSubscript(i);
                }
                loader.CloseConnection();

                SqlConnection con = new SqlConnection(_connectionString);
                SqlCommand command = new SqlCommand();
                command.Connection = con;
                con.Open();
                // Queries the Hodnota column of the Promenne row whose Nazev is 'Verze'.
                command.CommandText = "select Hodnota from Promenne where Nazev = 'Verze'";
                var reader = command.ExecuteReader();
                // Only the first returned row is used; without a row, _version is left as it was.
                if (reader.Read())
                    _version = reader.GetInt32(0);

                reader.Close();
                con.Close();
            }
            catch (Exception ex)
            {
                // Any failure in loading, executing or reading is logged here, with the message
                // after a line break, before the rethrow.
                if (_logFile != null)
                    _logFile.Add(new LogItem(EventLevel.LOG_ERROR, this, "UpgradeToVersion69()\r\n" + ex.Message));
                throw;
            }
        }

        /// <summary>
        /// Naplni databazi skriptem dane verze
        /// </summary>
        /// <param name="connectionString">Připojovací řetězec pro připojení se k databázi</param>
        public static void UpgradeToVersion69(string connectionString)
        {
            try
            {
                // Runs the version 69 script on the passed connection string; nothing is logged
                // and no version is read.
                ScriptLoader loader = new ScriptLoader(ScriptInfo.nAdministrator_v69_CreateFileName, ScriptLoader.ScriptFileTypes.ZippedText, connectionString);
                loader.LoadScript();

                loader.OpenConnection();
                // Subscripts run in index order on one loader connection.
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
        #endregion

        #region Verze 14.6.2016 12:32


        /// <summary>
        ///  Naplni databazi a vrati aktualni verzi, kterou namapuje dovnitr tridy
        /// </summary>
        public void UpgradeToVersion70()
        {
            // Writes an information entry on start, skipped when no log is set.
            if (_logFile != null)
                _logFile.Add(new LogItem(EventLevel.LOG_INFORMATION, this, "UpgradeToVersion70()"));

            try
            {
                // Creates the loader for the version 70 script.
                ScriptLoader loader = new ScriptLoader(ScriptInfo.nAdministrator_v70_CreateFileName, ScriptLoader.ScriptFileTypes.ZippedText, _connectionString);
                loader.LoadScript();

                loader.OpenConnection();
                // The loop bound comes from the loaded script, so a script with no subscripts
                // executes nothing.
                for (int i = 0; i < loader.Script.Count; i++)
                {
                    loader.ExecSubscript(i);
                }
                loader.CloseConnection();

                SqlConnection con = new SqlConnection(_connectionString);
                SqlCommand command = new SqlCommand();
                command.Connection = con;
                con.Open();
                // The version row is queried after the script has run, through its own connection.
                command.CommandText = "select Hodnota from Promenne where Nazev = 'Verze'";
                var reader = command.ExecuteReader();
                // GetInt32 throws if Hodnota is NULL or not an int. The catch then logs and
                // rethrows, and _version is not changed in that case.
                if (reader.Read())
                    _version = reader.GetInt32(0);

                reader.Close();
                con.Close();
            }
            catch (Exception ex)
            {
                if (_logFile != null)
                    _logFile.Add(new LogItem(EventLevel.LOG_ERROR, this, "UpgradeToVersion70()\r\n" + ex.Message));
                // Rethrows after logging, so the caller sees the failure.
                throw;
            }
        }

        /// <summary>
        /// Naplni databazi skriptem dane verze
        /// </summary>
        /// <param name="connectionString">Připojovací řetězec pro připojení se k databázi</param>
        public static void UpgradeToVersion70(string connectionString)
        {
            try
            {
                // Runs the version 70 script against the caller's connection string, with no
                // logging and no version read.
                ScriptLoader loader = new ScriptLoader(ScriptInfo.nAdministrator_v70_CreateFileName, ScriptLoader.ScriptFileTypes.ZippedText, connectionString);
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
                // The failure is passed on unchanged.
                throw;
            }
        }
        #endregion


        #region Verze 14.6.2016 12:32


        /// <summary>
        ///  Naplni databazi a vrati aktualni verzi, kterou namapuje dovnitr tridy
        /// </summary>
        public void UpgradeToVersion71()
        {
            // Writes the start entry for version 71 when a log is present.
            if (_logFile != null)
                _logFile.Add(new LogItem(EventLevel.LOG_INFORMATION, this, "UpgradeToVersion71()"));

            try
            {
                // Loads the version 71 script, the step that follows 70 in this file.
                ScriptLoader loader = new ScriptLoader(ScriptInfo.nAdministrator_v71_CreateFileName, ScriptLoader.ScriptFileTypes.ZippedText, _connectionString);
                loader.LoadScript();

                loader.OpenConnection();
                // All subscripts run in index order on one connection.
                for (int i = 0; i < loader.Script.Count; i++)
                {
                    loader.ExecSubscript(i);
                }
                loader.CloseConnection();

                SqlConnection con = new SqlConnection(_connectionString);
                SqlCommand command = new SqlCommand();
                command.Connection = con;
                con.Open();
                // Reads the stored version after the version 71 script has run.
                command.CommandText = "select Hodnota from Promenne where Nazev = 'Verze'";
                var reader = command.ExecuteReader();
                // If the row exists and holds, say, 71, then _version becomes 71; if there is no
                // row, _version keeps its earlier value.
                if (reader.Read())
                    _version = reader.GetInt32(0);

                reader.Close();
                con.Close();
            }
            catch (Exception ex)
            {
                // The error entry is the method name, a line break and the exception message.
                if (_logFile != null)
                    _logFile.Add(new LogItem(EventLevel.LOG_ERROR, this, "UpgradeToVersion71()\r\n" + ex.Message));
                throw;
            }
        }

        /// <summary>
        /// Naplni databazi skriptem dane verze
        /// </summary>
        /// <param name="connectionString">Připojovací řetězec pro připojení se k databázi</param>
        public static void UpgradeToVersion71(string connectionString)
        {
            try
            {
                // Static version 71 step: the same script on the caller's connection string, with
                // no log and no change to _version.
                ScriptLoader loader = new ScriptLoader(ScriptInfo.nAdministrator_v71_CreateFileName, ScriptLoader.ScriptFileTypes.ZippedText, connectionString);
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
                // Rethrows with the original stack trace.
                throw;
            }
        }
        #endregion

        #region Verze 11.7.2016 13:36


        /// <summary>
        ///  Naplni databazi a vrati aktualni verzi, kterou namapuje dovnitr tridy
        /// </summary>
        public void UpgradeToVersion72()
        {
            // Optional information entry naming the method.
            if (_logFile != null)
                _logFile.Add(new LogItem(EventLevel.LOG_INFORMATION, this, "UpgradeToVersion72()"));

            try
            {
                // Loads the version 72 script on the instance connection string.
                ScriptLoader loader = new ScriptLoader(ScriptInfo.nAdministrator_v72_CreateFileName, ScriptLoader.ScriptFileTypes.ZippedText, _connectionString);
                // Loading must come first, because the loop reads the subscript count from
                // loader.Script.
                loader.LoadScript();

                loader.OpenConnection();
                // Executes subscripts 0 through Count minus 1 in order.
                for (int i = 0; i < loader.Script.Count; i++)
                {
                    loader.ExecSubscript(i);
                }
                loader.CloseConnection();

                // Opens a new connection used only for the version query.
                SqlConnection con = new SqlConnection(_connectionString);
                SqlCommand command = new SqlCommand();
                command.Connection = con;
                con.Open();
                command.CommandText = "select Hodnota from Promenne where Nazev = 'Verze'";
                var reader = command.ExecuteReader();
                // At most one row is consumed; further rows are ignored.
                if (reader.Read())
                    _version = reader.GetInt32(0);

                reader.Close();
                con.Close();
            }
            catch (Exception ex)
            {
                // Logs failures from any step before rethrowing them.
                if (_logFile != null)
                    _logFile.Add(new LogItem(EventLevel.LOG_ERROR, this, "UpgradeToVersion72()\r\n" + ex.Message));
                throw;
            }
        }

        /// <summary>
        /// Naplni databazi skriptem dane verze
        /// </summary>
        /// <param name="connectionString">Připojovací řetězec pro připojení se k databázi</param>
        public static void UpgradeToVersion72(string connectionString)
        {
            try
            {
                // Runs the version 72 script against the given connection string without logging.
                ScriptLoader loader = new ScriptLoader(ScriptInfo.nAdministrator_v72_CreateFileName, ScriptLoader.ScriptFileTypes.ZippedText, connectionString);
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
                // The caller receives the original exception.
                throw;
            }
        }
        #endregion

        #region Verze 16.8.2016 10:35


        /// <summary>
        ///  Naplni databazi a vrati aktualni verzi, kterou namapuje dovnitr tridy
        /// </summary>
        public void UpgradeToVersion73()
        {
            // Information entry for version 73 when logging is enabled.
            if (_logFile != null)
                _logFile.Add(new LogItem(EventLevel.LOG_INFORMATION, this, "UpgradeToVersion73()"));

            try
            {
                // Creates the loader for the version 73 script.
                ScriptLoader loader = new ScriptLoader(ScriptInfo.nAdministrator_v73_CreateFileName, ScriptLoader.ScriptFileTypes.ZippedText, _connectionString);
                loader.LoadScript();

                loader.OpenConnection();
                // Executes every subscript, in order, on the loader's connection.
                for (int i = 0; i < loader.Script.Count; i++)
                {
                    loader.ExecSubscript(i);
                }
                loader.CloseConnection();

                SqlConnection con = new SqlConnection(_connectionString);
                SqlCommand command = new SqlCommand();
                command.Connection = con;
                con.Open();
                // Runs the same version query as every other step, once the script has finished.
                command.CommandText = "select Hodnota from Promenne where Nazev = 'Verze'";
                var reader = command.ExecuteReader();
                // A missing row leaves _version untouched; a non-integer or NULL Hodnota throws
                // into the catch.
                if (reader.Read())
                    _version = reader.GetInt32(0);

                reader.Close();
                con.Close();
            }
            catch (Exception ex)
            {
                // The error entry text is 'UpgradeToVersion73()', then CRLF, then the exception
                // message.
                if (_logFile != null)
                    _logFile.Add(new LogItem(EventLevel.LOG_ERROR, this, "UpgradeToVersion73()\r\n" + ex.Message));
                throw;
            }
        }

        /// <summary>
        /// Naplni databazi skriptem dane verze
        /// </summary>
        /// <param name="connectionString">Připojovací řetězec pro připojení se k databázi</param>
        public static void UpgradeToVersion73(string connectionString)
        {
            try
            {
                // Runs the version 73 script via the caller's connection string, with no log and
                // no version read.
                ScriptLoader loader = new ScriptLoader(ScriptInfo.nAdministrator_v73_CreateFileName, ScriptLoader.ScriptFileTypes.ZippedText, connectionString);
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
                // Rethrows the exception unchanged.
                throw;
            }
        }
        #endregion


        #region Verze 16.9.2016 16:18


        /// <summary>
        ///  Naplni databazi a vrati aktualni verzi, kterou namapuje dovnitr tridy
        /// </summary>
        public void UpgradeToVersion74()
        {
            // The start entry is written only when a log exists.
            if (_logFile != null)
                _logFile.Add(new LogItem(EventLevel.LOG_INFORMATION, this, "UpgradeToVersion74()"));

            try
            {
                // Creates the loader for the version 74 script.
                ScriptLoader loader = new ScriptLoader(ScriptInfo.nAdministrator_v74_CreateFileName, ScriptLoader.ScriptFileTypes.ZippedText, _connectionString);
                loader.LoadScript();

                loader.OpenConnection();
                // Subscripts run in ascending index order; zero subscripts means no statements
                // run.
                for (int i = 0; i < loader.Script.Count; i++)
                {
                    loader.ExecSubscript(i);
                }
                loader.CloseConnection();

                // Opens a separate connection for the version read, after the loader has closed
                // its own.
                SqlConnection con = new SqlConnection(_connectionString);
                SqlCommand command = new SqlCommand();
                command.Connection = con;
                con.Open();
                command.CommandText = "select Hodnota from Promenne where Nazev = 'Verze'";
                var reader = command.ExecuteReader();
                // Sets _version from the first column of the first row, when there is one.
                if (reader.Read())
                    _version = reader.GetInt32(0);

                reader.Close();
                con.Close();
            }
            catch (Exception ex)
            {
                // Logs, then rethrows, any exception from the version 74 step.
                if (_logFile != null)
                    _logFile.Add(new LogItem(EventLevel.LOG_ERROR, this, "UpgradeToVersion74()\r\n" + ex.Message));
                throw;
            }
        }

        /// <summary>
        /// Naplni databazi skriptem dane verze
        /// </summary>
        /// <param name="connectionString">Připojovací řetězec pro připojení se k databázi</param>
        public static void UpgradeToVersion74(string connectionString)
        {
            try
            {
                // Runs the version 74 script on the caller's connection string, without logging.
                ScriptLoader loader = new ScriptLoader(ScriptInfo.nAdministrator_v74_CreateFileName, ScriptLoader.ScriptFileTypes.ZippedText, connectionString);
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
                // The original exception goes to the caller.
                throw;
            }
        }
        #endregion

        #region Verze 19.9.2016 10:34


        /// <summary>
        ///  Naplni databazi a vrati aktualni verzi, kterou namapuje dovnitr tridy
        /// </summary>
        public void UpgradeToVersion75()
        {
            // Start entry for version 75 when a log is set.
            if (_logFile != null)
                _logFile.Add(new LogItem(EventLevel.LOG_INFORMATION, this, "UpgradeToVersion75()"));

            try
            {
                // Loads the version 75 script on the instance connection string.
                ScriptLoader loader = new ScriptLoader(ScriptInfo.nAdministrator_v75_CreateFileName, ScriptLoader.ScriptFileTypes.ZippedText, _connectionString);
                loader.LoadScript();

                loader.OpenConnection();
                // Each subscript index runs once, in order, on one connection.
                for (int i = 0; i < loader.Script.Count; i++)
                {
                    loader.ExecSubscript(i);
                }
                loader.CloseConnection();

                SqlConnection con = new SqlConnection(_connectionString);
                SqlCommand command = new SqlCommand();
                command.Connection = con;
                con.Open();
                // Queries the version after the script has run.
                command.CommandText = "select Hodnota from Promenne where Nazev = 'Verze'";
                var reader = command.ExecuteReader();
                // If the row holds 75, _version becomes 75; with no row, _version keeps its
                // previous value.
                if (reader.Read())
                    _version = reader.GetInt32(0);

                reader.Close();
                con.Close();
            }
            catch (Exception ex)
            {
                // Writes an error entry with the method name and message, then rethrows.
                if (_logFile != null)
                    _logFile.Add(new LogItem(EventLevel.LOG_ERROR, this, "UpgradeToVersion75()\r\n" + ex.Message));
                throw;
            }
        }

        /// <summary>
        /// Naplni databazi skriptem dane verze
        /// </summary>
        /// <param name="connectionString">Připojovací řetězec pro připojení se k databázi</param>
        public static void UpgradeToVersion75(string connectionString)
        {
            try
            {
                // Runs the version 75 script with the passed connection string.
                ScriptLoader loader = new ScriptLoader(ScriptInfo.nAdministrator_v75_CreateFileName, ScriptLoader.ScriptFileTypes.ZippedText, connectionString);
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
                // Exceptions pass through unchanged.
                throw;
            }
        }
        #endregion

        #region Verze 26.9.2016 16:28


        /// <summary>
        ///  Naplni databazi a vrati aktualni verzi, kterou namapuje dovnitr tridy
        /// </summary>
        public void UpgradeToVersion76()
        {
            // Optional information entry.
            if (_logFile != null)
                _logFile.Add(new LogItem(EventLevel.LOG_INFORMATION, this, "UpgradeToVersion76()"));

            try
            {
                // Creates the loader for the version 76 script.
                ScriptLoader loader = new ScriptLoader(ScriptInfo.nAdministrator_v76_CreateFileName, ScriptLoader.ScriptFileTypes.ZippedText, _connectionString);
                loader.LoadScript();

                loader.OpenConnection();
                // Runs all subscripts in index order on the loader's single open connection.
                for (int i = 0; i < loader.Script.Count; i++)
                {
                    loader.ExecSubscript(i);
                }
                loader.CloseConnection();

                SqlConnection con = new SqlConnection(_connectionString);
                SqlCommand command = new SqlCommand();
                command.Connection = con;
                con.Open();
                // The version is read through a fresh connection after the loader's connection is
                // closed.
                command.CommandText = "select Hodnota from Promenne where Nazev = 'Verze'";
                var reader = command.ExecuteReader();
                // GetInt32 requires an int value; NULL or another type throws and is handled by
                // the catch.
                if (reader.Read())
                    _version = reader.GetInt32(0);

                reader.Close();
                con.Close();
            }
            catch (Exception ex)
            {
                // Logs the failure before rethrowing it.
                if (_logFile != null)
                    _logFile.Add(new LogItem(EventLevel.LOG_ERROR, this, "UpgradeToVersion76()\r\n" + ex.Message));
                throw;
            }
        }

        /// <summary>
        /// Naplni databazi skriptem dane verze
        /// </summary>
        /// <param name="connectionString">Připojovací řetězec pro připojení se k databázi</param>
        public static void UpgradeToVersion76(string connectionString)
        {
            try
            {
                // Runs the version 76 script against the caller's connection string, without
                // logging or a version read.
                ScriptLoader loader = new ScriptLoader(ScriptInfo.nAdministrator_v76_CreateFileName, ScriptLoader.ScriptFileTypes.ZippedText, connectionString);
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
                // Rethrows the exception unchanged.
                throw;
            }
        }
        #endregion

        #region Verze 29.9.2016 16:58


        /// <summary>
        ///  Naplni databazi a vrati aktualni verzi, kterou namapuje dovnitr tridy
        /// </summary>
        public void UpgradeToVersion77()
        {
            // Start entry when logging is enabled.
            if (_logFile != null)
                _logFile.Add(new LogItem(EventLevel.LOG_INFORMATION, this, "UpgradeToVersion77()"));

            try
            {
                // Loads the version 77 script on this instance's connection string.
                ScriptLoader loader = new ScriptLoader(ScriptInfo.nAdministrator_v77_CreateFileName, ScriptLoader.ScriptFileTypes.ZippedText, _connectionString);
                loader.LoadScript();

                loader.OpenConnection();
                // Executes every loaded subscript, in order.
                for (int i = 0; i < loader.Script.Count; i++)
                {
                    loader.ExecSubscript(i);
                }
                loader.CloseConnection();

                SqlConnection con = new SqlConnection(_connectionString);
                SqlCommand command = new SqlCommand();
                command.Connection = con;
                con.Open();
                // Reads the stored version once the 77 script is done.
                command.CommandText = "select Hodnota from Promenne where Nazev = 'Verze'";
                var reader = command.ExecuteReader();
                // Only the first row counts; no row leaves _version as it was.
                if (reader.Read())
                    _version = reader.GetInt32(0);

                reader.Close();
                con.Close();
            }
            catch (Exception ex)
            {
                // The error text is the method name, a line break and the exception message.
                if (_logFile != null)
                    _logFile.Add(new LogItem(EventLevel.LOG_ERROR, this, "UpgradeToVersion77()\r\n" + ex.Message));
                throw;
            }
        }

        /// <summary>
        /// Naplni databazi skriptem dane verze
        /// </summary>
        /// <param name="connectionString">Připojovací řetězec pro připojení se k databázi</param>
        public static void UpgradeToVersion77(string connectionString)
        {
            try
            {
                // Runs the version 77 script with the passed connection string and no logging.
                ScriptLoader loader = new ScriptLoader(ScriptInfo.nAdministrator_v77_CreateFileName, ScriptLoader.ScriptFileTypes.ZippedText, connectionString);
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
                // Passes the exception on unchanged.
                throw;
            }
        }
        #endregion

        #region Verze 13.10.2016 12:31


        /// <summary>
        ///  Naplni databazi a vrati aktualni verzi, kterou namapuje dovnitr tridy
        /// </summary>
        public void UpgradeToVersion78()
        {
            // Information entry when a log is present.
            if (_logFile != null)
                _logFile.Add(new LogItem(EventLevel.LOG_INFORMATION, this, "UpgradeToVersion78()"));

            try
            {
                // Creates the loader for the version 78 script.
                ScriptLoader loader = new ScriptLoader(ScriptInfo.nAdministrator_v78_CreateFileName, ScriptLoader.ScriptFileTypes.ZippedText, _connectionString);
                loader.LoadScript();

                loader.OpenConnection();
                // Subscripts 0 to Count minus 1 run in order on one connection.
                for (int i = 0; i < loader.Script.Count; i++)
                {
                    loader.ExecSubscript(i);
                }
                loader.CloseConnection();

                SqlConnection con = new SqlConnection(_connectionString);
                SqlCommand command = new SqlCommand();
                command.Connection = con;
                con.Open();
                // Runs the version query after the script completes.
                command.CommandText = "select Hodnota from Promenne where Nazev = 'Verze'";
                var reader = command.ExecuteReader();
                // A row holding 78 sets _version to 78. Otherwise _version is unchanged, or the
                // read throws.
                if (reader.Read())
                    _version = reader.GetInt32(0);

                reader.Close();
                con.Close();
            }
            catch (Exception ex)
            {
                // Logs, then rethrows.
                if (_logFile != null)
                    _logFile.Add(new LogItem(EventLevel.LOG_ERROR, this, "UpgradeToVersion78()\r\n" + ex.Message));
                throw;
            }
        }

        /// <summary>
        /// Naplni databazi skriptem dane verze
        /// </summary>
        /// <param name="connectionString">Připojovací řetězec pro připojení se k databázi</param>
        public static void UpgradeToVersion78(string connectionString)
        {
            try
            {
                // Runs the version 78 script on the caller's connection string.
                ScriptLoader loader = new ScriptLoader(ScriptInfo.nAdministrator_v78_CreateFileName, ScriptLoader.ScriptFileTypes.ZippedText, connectionString);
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
                // Rethrows the exception unchanged.
                throw;
            }
        }
        #endregion

        #region Verze 14.10.2016 16:12


        /// <summary>
        ///  Naplni databazi a vrati aktualni verzi, kterou namapuje dovnitr tridy
        /// </summary>
        public void UpgradeToVersion79()
        {
            // Optional start entry for version 79.
            if (_logFile != null)
                _logFile.Add(new LogItem(EventLevel.LOG_INFORMATION, this, "UpgradeToVersion79()"));

            try
            {
                // Creates the loader for the version 79 script on the instance connection string.
                ScriptLoader loader = new ScriptLoader(ScriptInfo.nAdministrator_v79_CreateFileName, ScriptLoader.ScriptFileTypes.ZippedText, _connectionString);
                loader.LoadScript();

                loader.OpenConnection();
                // Each subscript runs once, in index order.
                for (int i = 0; i < loader.Script.Count; i++)
                {
                    loader.ExecSubscript(i);
                }
                loader.CloseConnection();

                SqlConnection con = new SqlConnection(_connectionString);
                SqlCommand command = new SqlCommand();
                command.Connection = con;
                con.Open();
                // Reads the Hodnota of the 'Verze' row after the script.
                command.CommandText = "select Hodnota from Promenne where Nazev = 'Verze'";
                var reader = command.ExecuteReader();
                // Only the first row is used; a missing row leaves _version unchanged.
                if (reader.Read())
                    _version = reader.GetInt32(0);

                reader.Close();
                con.Close();
            }
            catch (Exception ex)
            {
                // Logs the failure with the message on a new line.
                if (_logFile != null)
                    _logFile.Add(new LogItem(EventLevel.LOG_ERROR, this, "UpgradeToVersion79()\r\n" + ex.Message));
                throw;
            }
        }

        /// <summary>
        /// Naplni databazi skriptem dane verze
        /// </summary>
        /// <param name="connectionString">Připojovací řetězec pro připojení se k databázi</param>
        public static void UpgradeToVersion79(string connectionString)
        {
            try
            {
                // Runs the version 79 script with the given connection string and no log.
                ScriptLoader loader = new ScriptLoader(ScriptInfo.nAdministrator_v79_CreateFileName, ScriptLoader.ScriptFileTypes.ZippedText, connectionString);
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
                // Rethrows the original exception.
                throw;
            }
        }
        #endregion

        #region Verze 9.11.2016 10:07


        /// <summary>
        ///  Naplni databazi a vrati aktualni verzi, kterou namapuje dovnitr tridy
        /// </summary>
        public void UpgradeToVersion80()
        {
            // Start entry if a log is set.
            if (_logFile != null)
                _logFile.Add(new LogItem(EventLevel.LOG_INFORMATION, this, "UpgradeToVersion80()"));

            try
            {
                // Creates the loader for the version 80 script.
                ScriptLoader loader = new ScriptLoader(ScriptInfo.nAdministrator_v80_CreateFileName, ScriptLoader.ScriptFileTypes.ZippedText, _connectionString);
                loader.LoadScript();

                loader.OpenConnection();
                // Subscripts run in ascending order on one open connection.
                for (int i = 0; i < loader.Script.Count; i++)
                {
                    loader.ExecSubscript(i);
                }
                loader.CloseConnection();

                SqlConnection con = new SqlConnection(_connectionString);
                SqlCommand command = new SqlCommand();
                command.Connection = con;
                con.Open();
                // The version is read after the script, on its own connection.
                command.CommandText = "select Hodnota from Promenne where Nazev = 'Verze'";
                var reader = command.ExecuteReader();
                // An int value is required; NULL or another type throws into the catch.
                if (reader.Read())
                    _version = reader.GetInt32(0);

                reader.Close();
                con.Close();
            }
            catch (Exception ex)
            {
                // Writes the error entry, then rethrows.
                if (_logFile != null)
                    _logFile.Add(new LogItem(EventLevel.LOG_ERROR, this, "UpgradeToVersion80()\r\n" + ex.Message));
                throw;
            }
        }

        /// <summary>
        /// Naplni databazi skriptem dane verze
        /// </summary>
        /// <param name="connectionString">Připojovací řetězec pro připojení se k databázi</param>
        public static void UpgradeToVersion80(string connectionString)
        {
            try
            {
                // Runs the version 80 script against the caller's connection string.
                ScriptLoader loader = new ScriptLoader(ScriptInfo.nAdministrator_v80_CreateFileName, ScriptLoader.ScriptFileTypes.ZippedText, connectionString);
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
                // The exception passes through unchanged.
                throw;
            }
        }
        #endregion


        #region Verze 07.11.2017 11:06


        /// <summary>
        ///  Naplni databazi a vrati aktualni verzi, kterou namapuje dovnitr tridy
        /// </summary>
        public void UpgradeToVersion81()
        {
            // Start entry for version 81 when logging is on.
            if (_logFile != null)
                _logFile.Add(new LogItem(EventLevel.LOG_INFORMATION, this, "UpgradeToVersion81()"));

            try
            {
                // Loads the version 81 script on the instance connection string.
                ScriptLoader loader = new ScriptLoader(ScriptInfo.nAdministrator_v81_CreateFileName, ScriptLoader.ScriptFileTypes.ZippedText, _connectionString);
                loader.LoadScript();

                loader.OpenConnection();
                // Runs every subscript in index order.
                for (int i = 0; i < loader.Script.Count; i++)
                {
                    loader.ExecSubscript(i);
                }
                loader.CloseConnection();

                SqlConnection con = new SqlConnection(_connectionString);
                SqlCommand command = new SqlCommand();
                command.Connection = con;
                con.Open();
                // Reads the version after the 81 script has run.
                command.CommandText = "select Hodnota from Promenne where Nazev = 'Verze'";
                var reader = command.ExecuteReader();
                // Sets _version from the first row if one exists.
                if (reader.Read())
                    _version = reader.GetInt32(0);

                reader.Close();
                con.Close();
            }
            catch (Exception ex)
            {
                // Logs the method name and message, then rethrows.
                if (_logFile != null)
                    _logFile.Add(new LogItem(EventLevel.LOG_ERROR, this, "UpgradeToVersion81()\r\n" + ex.Message));
                throw;
            }
        }

        /// <summary>
        /// Naplni databazi skriptem dane verze
        /// </summary>
        /// <param name="connectionString">Připojovací řetězec pro připojení se k databázi</param>
        public static void UpgradeToVersion81(string connectionString)
        {
            try
            {
                // Runs the version 81 script on the caller's connection string, with no logging
                // and no version read.
                ScriptLoader loader = new ScriptLoader(ScriptInfo.nAdministrator_v81_CreateFileName, ScriptLoader.ScriptFileTypes.ZippedText, connectionString);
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
                // Rethrows the exception unchanged.
                throw;
            }
        }
        #endregion

        #region Verze 13.12.2017 11:00


        /// <summary>
        ///  Naplni databazi a vrati aktualni verzi, kterou namapuje dovnitr tridy
        /// </summary>
        public void UpgradeToVersion82()
        {
            // Start entry for version 82 when a log is set.
            if (_logFile != null)
                _logFile.Add(new LogItem(EventLevel.LOG_INFORMATION, this, "UpgradeToVersion82()"));

            try
            {
                // Loads the version 82 script. This step has no connection-string overload here,
                // so it always runs on the instance connection string and updates _version.
                ScriptLoader loader = new ScriptLoader(ScriptInfo.nAdministrator_v82_CreateFileName, ScriptLoader.ScriptFileTypes.ZippedText, _connectionString);
                loader.LoadScript();

                loader.OpenConnection();
                // Runs all subscripts in index order on one connection.
                for (int i = 0; i < loader.Script.Count; i++)
                {
                    loader.ExecSubscript(i);
                }
                loader.CloseConnection();

                SqlConnection con = new SqlConnection(_connectionString);
                SqlCommand command = new SqlCommand();
                command.Connection = con;
                con.Open();
                // Reads the stored version after the version 82 script has run.
                command.CommandText = "select Hodnota from Promenne where Nazev = 'Verze'";
                var reader = command.ExecuteReader();
                // A row holding 82 sets _version to 82; no row leaves it unchanged.
                if (reader.Read())
                    _version = reader.GetInt32(0);

                reader.Close();
                con.Close();
            }
            catch (Exception ex)
            {
                // Logs the failure, then rethrows it to the caller.
                if (_logFile != null)
                    _logFile.Add(new LogItem(EventLevel.LOG_ERROR, this, "UpgradeToVersion82()\r\n" + ex.Message));
                throw;
            }
        }
        #endregion
    }
}
