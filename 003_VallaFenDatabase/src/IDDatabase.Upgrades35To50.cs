/*
 * Brings a SQL Server database through schema steps 35 to 50, one method pair per step. Each step
 * gives a zipped text script, named by a ScriptInfo constant, to ScriptLoader, which loads it,
 * opens its own connection, runs every subscript in index order and closes. The instance overloads
 * write entries to _logFile when that field is set, then open a second connection to read the
 * 'Verze' row of Promenne into _version; on failure they log an error and rethrow. The static
 * overloads take an explicit connection string and only run the script, with no logging and no
 * _version update. Nothing here chains the steps together, so the caller decides which steps run
 * and in what order.
 */
using VallaFen.Utils;
using System;

using System.Data.SqlClient;


namespace VallaFen.Database
{
    public partial class IDDatabase : ITranslatable
    {
        /// <summary>
        /// pro upgrade na verzi 35 - vytvoření tabulek pro opravu #00AA
        /// </summary>
        public void UpgradeToVersion35()
        {
            // Logging is optional. With no _logFile the upgrade runs without log entries, and the
            // same null check guards the error entry in the catch block.
            if (_logFile != null)
                _logFile.Add(new RALLARIO.LogFile.LogItem(RALLARIO.LogFile.EventLevel.Normal, this, "#00AA - UpgradeToVersion35()"));

            // One try block covers both the script run and the version read-back, so a failure in
            // either part is logged and rethrown the same way.
            try
            {
                // The script is picked by a ScriptInfo constant and read as zipped text. The
                // loader gets the instance's _connectionString, the same string the version query
                // below uses.
                ScriptLoader scriptLoader = new ScriptLoader(ScriptInfo.nAdministrator_v35_CreateFileName, ScriptLoader.ScriptFileTypes.ZippedText, _connectionString);

                // LoadScript has to run before the loop, because the loop bound comes from
                // Script.Count.
                scriptLoader.LoadScript();
                // ExecSubscript runs on the connection the loader opens here, not on a connection
                // held by this class.
                scriptLoader.OpenConnection();

                // Subscripts run strictly in index order: a script of three parts means
                // ExecSubscript(0), then 1, then 2. An empty Script runs nothing. An exception in
                // any part skips the remaining parts and goes straight to the catch.
                for (int i = 0; i < scriptLoader.Script.Count; i++)
                    scriptLoader.ExecSubscript(i);

                // The loader's connection is closed before the version query opens a separate one,
                // so the two connections never overlap.
                scriptLoader.CloseConnection();

                // A fresh connection built from the same string reads the version the database now
                // holds, rather than assuming the step number.
                System.Data.SqlClient.SqlConnection connection = new SqlConnection(_connectionString);

                System.Data.SqlClient.SqlCommand command = new System.Data.SqlClient.SqlCommand();
                command.Connection = connection;
                // Here the command text is set before Open, while later steps set it after. Either
                // order works, because the text is only used when ExecuteReader runs.
                command.CommandText = "select Hodnota from Promenne where Nazev = 'Verze'";

                connection.Open();

                // Of the result, only the first column of the first row is ever read.
                System.Data.SqlClient.SqlDataReader reader = command.ExecuteReader();

                // If no 'Verze' row exists, Read returns false and _version keeps the value it had
                // before this call.
                if (reader.Read())
                {
                    // The value comes from the database: if Hodnota reads 35 after the script,
                    // _version becomes 35. GetInt32 throws if the column holds NULL or a type
                    // other than int, and that lands in the catch.
                    _version = reader.GetInt32(0);
                }
                // The reader is closed before its connection.
                reader.Close();

                connection.Close();
            }
            catch (Exception ex)
            {
                // The error entry repeats the step's tag and method name, then a CRLF line break
                // and the exception message.
                if (_logFile != null)
                    _logFile.Add(new RALLARIO.LogFile.LogItem(RALLARIO.LogFile.EventLevel.Error, this, "#00AA - UpgradeToVersion35()\r\n" + ex.Message));

                // A bare throw passes on the original exception with its stack trace, after it has
                // been logged.
                throw;
            }
        }

        /// <summary>
        /// pro upgrade na verzi 35 - vytvoření tabulek pro opravu #00AA - pouzit pokud nevyuzivame connectionString
        /// </summary>
        public static void UpgradeToVersion35(string connectionString)
        {
            // Runs the same script as the instance overload, but against a caller-supplied string.
            // Being static, it writes nothing to _logFile and leaves _version alone.
            try
            {
                // ScriptLoader receives the connectionString parameter, so no IDDatabase instance
                // is needed.
                ScriptLoader scriptLoader = new ScriptLoader(ScriptInfo.nAdministrator_v35_CreateFileName, ScriptLoader.ScriptFileTypes.ZippedText, connectionString);

                scriptLoader.LoadScript();
                scriptLoader.OpenConnection();

                // Subscripts run in ascending index order, and an empty Script does nothing.
                for (int i = 0; i < scriptLoader.Script.Count; i++)
                    scriptLoader.ExecSubscript(i);

                // Reached only after every subscript has run without throwing.
                scriptLoader.CloseConnection();
            }
            catch (Exception ex)
            {
                // Any exception from loading, opening or running the script reaches the caller,
                // and nothing is logged here.
                throw ex;
            }
        }

        /// <summary>
        /// pro upgrade na verzi 36 - úplná archivace klientů a rozšíření felxibilní tabulky
        /// </summary>
        public void UpgradeToVersion36()
        {
            // Writes a Normal-level entry before any database work, so the log shows the attempt
            // even if the script then fails.
            if (_logFile != null)
                _logFile.Add(new RALLARIO.LogFile.LogItem(RALLARIO.LogFile.EventLevel.Normal, this, "#00AB - UpgradeToVersion36()"));

            try
            {
                // Same pattern as UpgradeToVersion35, with the v36 script name from ScriptInfo.
                ScriptLoader scriptLoader = new ScriptLoader(ScriptInfo.nAdministrator_v36_CreateFileName, ScriptLoader.ScriptFileTypes.ZippedText, _connectionString);

                // Script is filled here, and the loop below depends on it.
                scriptLoader.LoadScript();
                scriptLoader.OpenConnection();

                // Each subscript index is executed once, in ascending order.
                for (int i = 0; i < scriptLoader.Script.Count; i++)
                    scriptLoader.ExecSubscript(i);

                // Closing the loader's connection here means the version query below runs on its
                // own connection.
                scriptLoader.CloseConnection();

                System.Data.SqlClient.SqlConnection connection = new SqlConnection(_connectionString);

                System.Data.SqlClient.SqlCommand command = new System.Data.SqlClient.SqlCommand();
                command.Connection = connection;
                // From this step on, the connection is opened before CommandText is assigned. The
                // query only needs its text by the time ExecuteReader runs.
                connection.Open();

                // The row whose Nazev is 'Verze' supplies the number that goes into _version.
                command.CommandText = "select Hodnota from Promenne where Nazev = 'Verze'";

                System.Data.SqlClient.SqlDataReader reader = command.ExecuteReader();

                // No matching row leaves _version unchanged.
                if (reader.Read())
                {
                    // For example, if Hodnota reads 36 after the v36 script, _version is set to
                    // 36; any other stored number is taken as it is.
                    _version = reader.GetInt32(0);
                }
                reader.Close();

                connection.Close();
            }
            catch (Exception ex)
            {
                // The entry is written at Error level only when _logFile is set, but the exception
                // is rethrown either way.
                if (_logFile != null)
                    _logFile.Add(new RALLARIO.LogFile.LogItem(RALLARIO.LogFile.EventLevel.Error, this, "#00AB - UpgradeToVersion36()\r\n" + ex.Message));

                // Rethrowing after logging means the caller still sees the failure.
                throw;
            }
        }

        /// <summary>
        /// pro upgrade na verzi 36 - úplná archivace klientů a rozšíření felxibilní tabulky - pouzit pokud nevyuzivame connectionString
        /// </summary>
        public static void UpgradeToVersion36(string connectionString)
        {
            // This static variant reads and writes no instance state.
            try
            {
                ScriptLoader scriptLoader = new ScriptLoader(ScriptInfo.nAdministrator_v36_CreateFileName, ScriptLoader.ScriptFileTypes.ZippedText, connectionString);

                scriptLoader.LoadScript();
                scriptLoader.OpenConnection();

                // Same ascending loop as above; execution stops at the first subscript that
                // throws.
                for (int i = 0; i < scriptLoader.Script.Count; i++)
                    scriptLoader.ExecSubscript(i);

                scriptLoader.CloseConnection();
            }
            catch (Exception ex)
            {
                // Exceptions go to the caller without being logged.
                throw ex;
            }
        }

        /// <summary>
        /// pro upgrade na verzi 37 - rozšířené odchody
        /// </summary>
        public void UpgradeToVersion37()
        {
            // The tag in this message differs per step and is repeated in this step's error entry
            // below.
            if (_logFile != null)
                _logFile.Add(new RALLARIO.LogFile.LogItem(RALLARIO.LogFile.EventLevel.Normal, this, "#0108 - UpgradeToVersion37()"));

            try
            {
                // Only the ScriptInfo constant changes from the previous step.
                ScriptLoader scriptLoader = new ScriptLoader(ScriptInfo.nAdministrator_v37_CreateFileName, ScriptLoader.ScriptFileTypes.ZippedText, _connectionString);

                scriptLoader.LoadScript();
                // The loader holds this connection until CloseConnection.
                scriptLoader.OpenConnection();

                // Runs Script[0] through Script[Count-1].
                for (int i = 0; i < scriptLoader.Script.Count; i++)
                    scriptLoader.ExecSubscript(i);

                scriptLoader.CloseConnection();

                // A separate connection for the read-back, built from _connectionString.
                System.Data.SqlClient.SqlConnection connection = new SqlConnection(_connectionString);

                System.Data.SqlClient.SqlCommand command = new System.Data.SqlClient.SqlCommand();
                command.Connection = connection;
                // Opening here, before the text is set, is fine, since nothing runs until
                // ExecuteReader.
                connection.Open();

                command.CommandText = "select Hodnota from Promenne where Nazev = 'Verze'";

                // ExecuteReader needs the connection opened above; on a closed connection it
                // throws.
                System.Data.SqlClient.SqlDataReader reader = command.ExecuteReader();

                if (reader.Read())
                {
                    // _version follows the stored value, not the number 37 in the method name.
                    _version = reader.GetInt32(0);
                }
                reader.Close();

                connection.Close();
            }
            catch (Exception ex)
            {
                // The error entry combines the tag, the method name, CRLF and ex.Message.
                if (_logFile != null)
                    _logFile.Add(new RALLARIO.LogFile.LogItem(RALLARIO.LogFile.EventLevel.Error, this, "#0108 - UpgradeToVersion37()\r\n" + ex.Message));

                // A bare throw keeps the original stack trace.
                throw;
            }
        }

        /// <summary>
        /// pro upgrade na verzi 37 - rozšířené odchody - pouzit pokud nevyuzivame connectionString
        /// </summary>
        public static void UpgradeToVersion37(string connectionString)
        {
            try
            {
                // Script-only variant, for callers that hold just a connection string.
                ScriptLoader scriptLoader = new ScriptLoader(ScriptInfo.nAdministrator_v37_CreateFileName, ScriptLoader.ScriptFileTypes.ZippedText, connectionString);

                scriptLoader.LoadScript();
                scriptLoader.OpenConnection();

                for (int i = 0; i < scriptLoader.Script.Count; i++)
                    scriptLoader.ExecSubscript(i);

                // Reached only if all subscripts ran.
                scriptLoader.CloseConnection();
            }
            catch (Exception ex)
            {
                // Passes the exception up to the caller.
                throw ex;
            }
        }

        /// <summary>
        /// pro upgrade na verzi 38 - vdb
        /// </summary>
        public void UpgradeToVersion38()
        {
            // As in the other steps, nothing is logged when _logFile is null.
            if (_logFile != null)
                _logFile.Add(new RALLARIO.LogFile.LogItem(RALLARIO.LogFile.EventLevel.Normal, this, "#011F - UpgradeToVersion38()"));

            try
            {
                // The v38 script, loaded as zipped text.
                ScriptLoader scriptLoader = new ScriptLoader(ScriptInfo.nAdministrator_v38_CreateFileName, ScriptLoader.ScriptFileTypes.ZippedText, _connectionString);

                scriptLoader.LoadScript();
                scriptLoader.OpenConnection();

                // The loop bound is read from Script.Count on each pass.
                for (int i = 0; i < scriptLoader.Script.Count; i++)
                    scriptLoader.ExecSubscript(i);

                // The loader's connection is closed before the query connection is opened.
                scriptLoader.CloseConnection();

                System.Data.SqlClient.SqlConnection connection = new SqlConnection(_connectionString);

                System.Data.SqlClient.SqlCommand command = new System.Data.SqlClient.SqlCommand();
                command.Connection = connection;
                connection.Open();

                command.CommandText = "select Hodnota from Promenne where Nazev = 'Verze'";

                System.Data.SqlClient.SqlDataReader reader = command.ExecuteReader();

                if (reader.Read())
                {
                    // Only the first row is read, so if 'Verze' appeared more than once, the later
                    // rows would be ignored.
                    _version = reader.GetInt32(0);
                }
                reader.Close();

                connection.Close();
            }
            catch (Exception ex)
            {
                if (_logFile != null)
                    _logFile.Add(new RALLARIO.LogFile.LogItem(RALLARIO.LogFile.EventLevel.Error, this, "#011F - UpgradeToVersion38()\r\n" + ex.Message));

                // The failure is logged, then rethrown.
                throw;
            }
        }

        /// <summary>
        /// pro upgrade na verzi 38 - vdb - pouzit pokud nevyuzivame connectionString
        /// </summary>
        public static void UpgradeToVersion38(string connectionString)
        {
            try
            {
                // Uses the passed connectionString rather than the instance field.
                ScriptLoader scriptLoader = new ScriptLoader(ScriptInfo.nAdministrator_v38_CreateFileName, ScriptLoader.ScriptFileTypes.ZippedText, connectionString);

                scriptLoader.LoadScript();
                scriptLoader.OpenConnection();

                for (int i = 0; i < scriptLoader.Script.Count; i++)
                    scriptLoader.ExecSubscript(i);

                scriptLoader.CloseConnection();
            }
            catch (Exception ex)
            {
                // Rethrows without logging.
                throw ex;
            }
        }

        /// <summary>
        /// pro upgrade na verzi 39 - poznámka ve směnách
        /// </summary>
        public void UpgradeToVersion39()
        {
            // A Normal-level entry marks the start of the step.
            if (_logFile != null)
                _logFile.Add(new RALLARIO.LogFile.LogItem(RALLARIO.LogFile.EventLevel.Normal, this, "#0123 - UpgradeToVersion39()"));

            try
            {
                // The v39 script name comes from ScriptInfo.
                ScriptLoader scriptLoader = new ScriptLoader(ScriptInfo.nAdministrator_v39_CreateFileName, ScriptLoader.ScriptFileTypes.ZippedText, _connectionString);

                scriptLoader.LoadScript();
                scriptLoader.OpenConnection();

                for (int i = 0; i < scriptLoader.Script.Count; i++)
                    scriptLoader.ExecSubscript(i);

                // Once this connection is closed the loader's work is done; the rest of the method
                // only reads.
                scriptLoader.CloseConnection();

                System.Data.SqlClient.SqlConnection connection = new SqlConnection(_connectionString);

                System.Data.SqlClient.SqlCommand command = new System.Data.SqlClient.SqlCommand();
                command.Connection = connection;
                connection.Open();

                // The same query as every other step.
                command.CommandText = "select Hodnota from Promenne where Nazev = 'Verze'";

                System.Data.SqlClient.SqlDataReader reader = command.ExecuteReader();

                // Read returns false when the row is missing.
                if (reader.Read())
                {
                    // The value read here replaces the cached _version.
                    _version = reader.GetInt32(0);
                }
                reader.Close();

                connection.Close();
            }
            catch (Exception ex)
            {
                // The error entry is written only when a log is attached.
                if (_logFile != null)
                    _logFile.Add(new RALLARIO.LogFile.LogItem(RALLARIO.LogFile.EventLevel.Error, this, "#0123 - UpgradeToVersion39()\r\n" + ex.Message));

                throw;
            }
        }

        /// <summary>
        /// pro upgrade na verzi 39 - poznámka ve směnách - pouzit pokud nevyuzivame connectionString
        /// </summary>
        public static void UpgradeToVersion39(string connectionString)
        {
            try
            {
                // Static v39: runs the script and nothing else.
                ScriptLoader scriptLoader = new ScriptLoader(ScriptInfo.nAdministrator_v39_CreateFileName, ScriptLoader.ScriptFileTypes.ZippedText, connectionString);

                scriptLoader.LoadScript();
                scriptLoader.OpenConnection();

                for (int i = 0; i < scriptLoader.Script.Count; i++)
                    scriptLoader.ExecSubscript(i);

                scriptLoader.CloseConnection();
            }
            catch (Exception ex)
            {
                // Passes the exception up.
                throw ex;
            }
        }

        /// <summary>
        /// pro upgrade na verzi 40 - hlavičkové doklady ve flexi
        /// </summary>
        public void UpgradeToVersion40()
        {
            // Start-of-step log entry.
            if (_logFile != null)
                _logFile.Add(new RALLARIO.LogFile.LogItem(RALLARIO.LogFile.EventLevel.Normal, this, "#0130 - UpgradeToVersion40()"));

            try
            {
                // Same sequence as the earlier steps, with the v40 script.
                ScriptLoader scriptLoader = new ScriptLoader(ScriptInfo.nAdministrator_v40_CreateFileName, ScriptLoader.ScriptFileTypes.ZippedText, _connectionString);

                scriptLoader.LoadScript();
                scriptLoader.OpenConnection();

                // Executes each subscript by index.
                for (int i = 0; i < scriptLoader.Script.Count; i++)
                    scriptLoader.ExecSubscript(i);

                scriptLoader.CloseConnection();

                System.Data.SqlClient.SqlConnection connection = new SqlConnection(_connectionString);

                System.Data.SqlClient.SqlCommand command = new System.Data.SqlClient.SqlCommand();
                command.Connection = connection;
                // The connection is opened before the text is assigned, as in every step from v36
                // on.
                connection.Open();

                command.CommandText = "select Hodnota from Promenne where Nazev = 'Verze'";

                System.Data.SqlClient.SqlDataReader reader = command.ExecuteReader();

                if (reader.Read())
                {
                    // For example, a stored 40 gives _version 40.
                    _version = reader.GetInt32(0);
                }
                // The reader is closed before the connection.
                reader.Close();

                connection.Close();
            }
            catch (Exception ex)
            {
                if (_logFile != null)
                    _logFile.Add(new RALLARIO.LogFile.LogItem(RALLARIO.LogFile.EventLevel.Error, this, "#0130 - UpgradeToVersion40()\r\n" + ex.Message));

                // The caller receives the original exception.
                throw;
            }
        }

        /// <summary>
        /// pro upgrade na verzi 40 - hlavičkové doklady ve flexi - pouzit pokud nevyuzivame connectionString
        /// </summary>
        public static void UpgradeToVersion40(string connectionString)
        {
            try
            {
                // Static counterpart with an explicit string.
                ScriptLoader scriptLoader = new ScriptLoader(ScriptInfo.nAdministrator_v40_CreateFileName, ScriptLoader.ScriptFileTypes.ZippedText, connectionString);

                scriptLoader.LoadScript();
                scriptLoader.OpenConnection();

                for (int i = 0; i < scriptLoader.Script.Count; i++)
                    scriptLoader.ExecSubscript(i);

                scriptLoader.CloseConnection();
            }
            catch (Exception ex)
            {
                // Rethrows without logging.
                throw ex;
            }
        }

        /// <summary>
        /// pro upgrade na verzi 41 - jádro Definic nemocí
        /// </summary>
        public void UpgradeToVersion41()
        {
            // Logged at Normal level, tagged for this step.
            if (_logFile != null)
                _logFile.Add(new RALLARIO.LogFile.LogItem(RALLARIO.LogFile.EventLevel.Normal, this, "#0131 - UpgradeToVersion41()"));

            try
            {
                // The v41 script is run through the same loader steps.
                ScriptLoader scriptLoader = new ScriptLoader(ScriptInfo.nAdministrator_v41_CreateFileName, ScriptLoader.ScriptFileTypes.ZippedText, _connectionString);

                scriptLoader.LoadScript();
                scriptLoader.OpenConnection();

                // Runs every part in order; a throw stops the remaining parts.
                for (int i = 0; i < scriptLoader.Script.Count; i++)
                    scriptLoader.ExecSubscript(i);

                scriptLoader.CloseConnection();

                System.Data.SqlClient.SqlConnection connection = new SqlConnection(_connectionString);

                System.Data.SqlClient.SqlCommand command = new System.Data.SqlClient.SqlCommand();
                command.Connection = connection;
                connection.Open();

                // Reads Hodnota for Nazev 'Verze'.
                command.CommandText = "select Hodnota from Promenne where Nazev = 'Verze'";

                System.Data.SqlClient.SqlDataReader reader = command.ExecuteReader();

                // Without a row, _version stays as it was.
                if (reader.Read())
                {
                    _version = reader.GetInt32(0);
                }
                reader.Close();

                connection.Close();
            }
            catch (Exception ex)
            {
                if (_logFile != null)
                    _logFile.Add(new RALLARIO.LogFile.LogItem(RALLARIO.LogFile.EventLevel.Error, this, "#0131 - UpgradeToVersion41()\r\n" + ex.Message));

                // Rethrown after the error entry.
                throw;
            }
        }

        /// <summary>
        /// pro upgrade na verzi 41 - jádro Definic nemocí
        /// </summary>
        public static void UpgradeToVersion41(string connectionString)
        {
            try
            {
                // Static v41 with the caller's connection string.
                ScriptLoader scriptLoader = new ScriptLoader(ScriptInfo.nAdministrator_v41_CreateFileName, ScriptLoader.ScriptFileTypes.ZippedText, connectionString);

                scriptLoader.LoadScript();
                scriptLoader.OpenConnection();

                for (int i = 0; i < scriptLoader.Script.Count; i++)
                    scriptLoader.ExecSubscript(i);

                scriptLoader.CloseConnection();
            }
            catch (Exception ex)
            {
                // Unlogged rethrow.
                throw ex;
            }
        }
        /// <summary>
        /// pro upgrade na verzi 42 - nová oprava pro odstranění duplicit kalendářových dnů a zprovoznění úpravy vychode/přechodů
        /// </summary>
        public void UpgradeToVersion42()
        {
            // Start-of-step entry, written only when _logFile is set.
            if (_logFile != null)
                _logFile.Add(new RALLARIO.LogFile.LogItem(RALLARIO.LogFile.EventLevel.Normal, this, "#0138 - UpgradeToVersion42()"));

            try
            {
                // Picks the v42 script.
                ScriptLoader scriptLoader = new ScriptLoader(ScriptInfo.nAdministrator_v42_CreateFileName, ScriptLoader.ScriptFileTypes.ZippedText, _connectionString);

                scriptLoader.LoadScript();
                scriptLoader.OpenConnection();

                // Subscripts in ascending index order.
                for (int i = 0; i < scriptLoader.Script.Count; i++)
                    scriptLoader.ExecSubscript(i);

                // The loader connection is closed before the read-back.
                scriptLoader.CloseConnection();

                System.Data.SqlClient.SqlConnection connection = new SqlConnection(_connectionString);

                System.Data.SqlClient.SqlCommand command = new System.Data.SqlClient.SqlCommand();
                command.Connection = connection;
                // The query connection comes from _connectionString.
                connection.Open();

                command.CommandText = "select Hodnota from Promenne where Nazev = 'Verze'";

                System.Data.SqlClient.SqlDataReader reader = command.ExecuteReader();

                if (reader.Read())
                {
                    // For example, a Hodnota of 42 sets _version to 42.
                    _version = reader.GetInt32(0);
                }
                reader.Close();

                connection.Close();
            }
            catch (Exception ex)
            {
                if (_logFile != null)
                    _logFile.Add(new RALLARIO.LogFile.LogItem(RALLARIO.LogFile.EventLevel.Error, this, "#0138 - UpgradeToVersion42()\r\n" + ex.Message));

                // Logged, then rethrown unchanged.
                throw;
            }
        }
        /// <summary>
        /// pro upgrade na verzi 42 - nová oprava pro odstranění duplicit kalendářových dnů a zprovoznění úpravy vychode/přechodů
        /// </summary>
        public static void UpgradeToVersion42(string connectionString)
        {
            try
            {
                // Static v42, using the connectionString parameter.
                ScriptLoader scriptLoader = new ScriptLoader(ScriptInfo.nAdministrator_v42_CreateFileName, ScriptLoader.ScriptFileTypes.ZippedText, connectionString);

                scriptLoader.LoadScript();
                scriptLoader.OpenConnection();

                for (int i = 0; i < scriptLoader.Script.Count; i++)
                    scriptLoader.ExecSubscript(i);

                scriptLoader.CloseConnection();
            }
            catch (Exception ex)
            {
                // Goes to the caller.
                throw ex;
            }
        }
        /// <summary>
        /// pro upgrade na verzi 43 - odstraneni duplicit u 0 sloupce (srpen a prosinec) v HPMDenni
        /// </summary>
        public void UpgradeToVersion43()
        {
            // The step's log tag is written at Normal level.
            if (_logFile != null)
                _logFile.Add(new RALLARIO.LogFile.LogItem(RALLARIO.LogFile.EventLevel.Normal, this, "#0139 - UpgradeToVersion43()"));

            try
            {
                // Uses the v43 script constant.
                ScriptLoader scriptLoader = new ScriptLoader(ScriptInfo.nAdministrator_v43_CreateFileName, ScriptLoader.ScriptFileTypes.ZippedText, _connectionString);

                scriptLoader.LoadScript();
                scriptLoader.OpenConnection();

                // One ExecSubscript call per index.
                for (int i = 0; i < scriptLoader.Script.Count; i++)
                    scriptLoader.ExecSubscript(i);

                scriptLoader.CloseConnection();

                System.Data.SqlClient.SqlConnection connection = new SqlConnection(_connectionString);

                System.Data.SqlClient.SqlCommand command = new System.Data.SqlClient.SqlCommand();
                command.Connection = connection;
                connection.Open();

                // The same version query as the other steps.
                command.CommandText = "select Hodnota from Promenne where Nazev = 'Verze'";

                System.Data.SqlClient.SqlDataReader reader = command.ExecuteReader();

                // A false Read leaves _version untouched.
                if (reader.Read())
                {
                    _version = reader.GetInt32(0);
                }
                reader.Close();

                connection.Close();
            }
            catch (Exception ex)
            {
                if (_logFile != null)
                    _logFile.Add(new RALLARIO.LogFile.LogItem(RALLARIO.LogFile.EventLevel.Error, this, "#0139- UpgradeToVersion43()\r\n" + ex.Message));

                // Rethrows the logged exception.
                throw;
            }
        }
        /// <summary>
        /// pro upgrade na verzi 43 - odstraneni duplicit u 0 sloupce (srpen a prosinec) v HPMDenni
        /// </summary>
        public static void UpgradeToVersion43(string connectionString)
        {
            try
            {
                // Static v43, script only.
                ScriptLoader scriptLoader = new ScriptLoader(ScriptInfo.nAdministrator_v43_CreateFileName, ScriptLoader.ScriptFileTypes.ZippedText, connectionString);

                scriptLoader.LoadScript();
                scriptLoader.OpenConnection();

                for (int i = 0; i < scriptLoader.Script.Count; i++)
                    scriptLoader.ExecSubscript(i);

                scriptLoader.CloseConnection();
            }
            catch (Exception ex)
            {
                // Propagates to the caller.
                throw ex;
            }
        }
        /// <summary>
        /// pro upgrade na verzi 44 - oprava duplikovane chodove hodiny v útergé prvnn porovnani kalendare
        /// </summary>
        public void UpgradeToVersion44()
        {
            // Normal-level start entry for this step.
            if (_logFile != null)
                _logFile.Add(new RALLARIO.LogFile.LogItem(RALLARIO.LogFile.EventLevel.Normal, this, "#0140 - UpgradeToVersion44()"));

            try
            {
                // Uses the v44 script.
                ScriptLoader scriptLoader = new ScriptLoader(ScriptInfo.nAdministrator_v44_CreateFileName, ScriptLoader.ScriptFileTypes.ZippedText, _connectionString);

                scriptLoader.LoadScript();
                scriptLoader.OpenConnection();

                // Index order is kept from 0 upward.
                for (int i = 0; i < scriptLoader.Script.Count; i++)
                    scriptLoader.ExecSubscript(i);

                scriptLoader.CloseConnection();

                System.Data.SqlClient.SqlConnection connection = new SqlConnection(_connectionString);

                System.Data.SqlClient.SqlCommand command = new System.Data.SqlClient.SqlCommand();
                command.Connection = connection;
                // Opened before CommandText is set, which works because the text is only needed at
                // ExecuteReader.
                connection.Open();

                command.CommandText = "select Hodnota from Promenne where Nazev = 'Verze'";

                System.Data.SqlClient.SqlDataReader reader = command.ExecuteReader();

                if (reader.Read())
                {
                    // GetInt32 reads column 0 as an int.
                    _version = reader.GetInt32(0);
                }
                reader.Close();

                connection.Close();
            }
            catch (Exception ex)
            {
                if (_logFile != null)
                    _logFile.Add(new RALLARIO.LogFile.LogItem(RALLARIO.LogFile.EventLevel.Error, this, "#0140- UpgradeToVersion44()\r\n" + ex.Message));

                // Keeps the original stack trace.
                throw;
            }
        }
        /// <summary>
        /// pro upgrade na verzi 44 - oprava duplikovane chodove hodiny v útergé prvnn porovnani kalendare
        /// </summary>
        public static void UpgradeToVersion44(string connectionString)
        {
            try
            {
                // Static v44.
                ScriptLoader scriptLoader = new ScriptLoader(ScriptInfo.nAdministrator_v44_CreateFileName, ScriptLoader.ScriptFileTypes.ZippedText, connectionString);

                scriptLoader.LoadScript();
                scriptLoader.OpenConnection();

                for (int i = 0; i < scriptLoader.Script.Count; i++)
                    scriptLoader.ExecSubscript(i);

                scriptLoader.CloseConnection();
            }
            catch (Exception ex)
            {
                // Rethrows without logging.
                throw ex;
            }
        }

        /// <summary>
        /// pro upgrade na verzi 45 - uprava poradi kalendare
        /// </summary>
        public void UpgradeToVersion45()
        {
            // Logs the step's start.
            if (_logFile != null)
                _logFile.Add(new RALLARIO.LogFile.LogItem(RALLARIO.LogFile.EventLevel.Normal, this, "#0143 - UpgradeToVersion45()"));

            try
            {
                // Uses the v45 script.
                ScriptLoader scriptLoader = new ScriptLoader(ScriptInfo.nAdministrator_v45_CreateFileName, ScriptLoader.ScriptFileTypes.ZippedText, _connectionString);

                scriptLoader.LoadScript();
                scriptLoader.OpenConnection();

                // Every part is run in sequence.
                for (int i = 0; i < scriptLoader.Script.Count; i++)
                    scriptLoader.ExecSubscript(i);

                scriptLoader.CloseConnection();

                System.Data.SqlClient.SqlConnection connection = new SqlConnection(_connectionString);

                System.Data.SqlClient.SqlCommand command = new System.Data.SqlClient.SqlCommand();
                command.Connection = connection;
                connection.Open();

                // Looks up the 'Verze' value.
                command.CommandText = "select Hodnota from Promenne where Nazev = 'Verze'";

                System.Data.SqlClient.SqlDataReader reader = command.ExecuteReader();

                if (reader.Read())
                {
                    // _version is refreshed from the stored number.
                    _version = reader.GetInt32(0);
                }
                reader.Close();

                connection.Close();
            }
            catch (Exception ex)
            {
                if (_logFile != null)
                    _logFile.Add(new RALLARIO.LogFile.LogItem(RALLARIO.LogFile.EventLevel.Error, this, "#0143- UpgradeToVersion45()\r\n" + ex.Message));

                // Rethrown after the optional log entry.
                throw;
            }
        }
        /// <summary>
        /// pro upgrade na verzi 45 - uprava poradi kalendare
        /// </summary>
        public static void UpgradeToVersion45(string connectionString)
        {
            try
            {
                // Static v45 with an explicit string.
                ScriptLoader scriptLoader = new ScriptLoader(ScriptInfo.nAdministrator_v45_CreateFileName, ScriptLoader.ScriptFileTypes.ZippedText, connectionString);

                scriptLoader.LoadScript();
                scriptLoader.OpenConnection();

                for (int i = 0; i < scriptLoader.Script.Count; i++)
                    scriptLoader.ExecSubscript(i);

                scriptLoader.CloseConnection();
            }
            catch (Exception ex)
            {
                // Goes to the caller.
                throw ex;
            }
        }

        /// <summary>
        /// pro upgrade na verzi 46 - IPS
        /// </summary>
        public void UpgradeToVersion46()
        {
            // Normal-level start entry.
            if (_logFile != null)
                _logFile.Add(new RALLARIO.LogFile.LogItem(RALLARIO.LogFile.EventLevel.Normal, this, "#014B - UpgradeToVersion46()"));

            try
            {
                // Uses the v46 script.
                ScriptLoader scriptLoader = new ScriptLoader(ScriptInfo.nAdministrator_v46_CreateFileName, ScriptLoader.ScriptFileTypes.ZippedText, _connectionString);

                scriptLoader.LoadScript();
                scriptLoader.OpenConnection();

                // Parts run in ascending index order.
                for (int i = 0; i < scriptLoader.Script.Count; i++)
                    scriptLoader.ExecSubscript(i);

                scriptLoader.CloseConnection();

                System.Data.SqlClient.SqlConnection connection = new SqlConnection(_connectionString);

                System.Data.SqlClient.SqlCommand command = new System.Data.SqlClient.SqlCommand();
                command.Connection = connection;
                connection.Open();

                // The same read-back query.
                command.CommandText = "select Hodnota from Promenne where Nazev = 'Verze'";

                System.Data.SqlClient.SqlDataReader reader = command.ExecuteReader();

                if (reader.Read())
                {
                    // For example, a stored 46 gives _version 46.
                    _version = reader.GetInt32(0);
                }
                reader.Close();

                connection.Close();
            }
            catch (Exception ex)
            {
                if (_logFile != null)
                    _logFile.Add(new RALLARIO.LogFile.LogItem(RALLARIO.LogFile.EventLevel.Error, this, "#014B- UpgradeToVersion46()\r\n" + ex.Message));

                // Logged, then rethrown.
                throw;
            }
        }
        /// <summary>
        /// pro upgrade na verzi 46 - IPS
        /// </summary>
        public static void UpgradeToVersion46(string connectionString)
        {
            try
            {
                // Static v46.
                ScriptLoader scriptLoader = new ScriptLoader(ScriptInfo.nAdministrator_v46_CreateFileName, ScriptLoader.ScriptFileTypes.ZippedText, connectionString);

                scriptLoader.LoadScript();
                scriptLoader.OpenConnection();

                for (int i = 0; i < scriptLoader.Script.Count; i++)
                    scriptLoader.ExecSubscript(i);

                scriptLoader.CloseConnection();
            }
            catch (Exception ex)
            {
                // Rethrows without logging.
                throw ex;
            }
        }

        /// <summary>
        /// pro upgrade na verzi 47 - chat
        /// </summary>
        public void UpgradeToVersion47()
        {
            // Start entry tagged for this step.
            if (_logFile != null)
                _logFile.Add(new RALLARIO.LogFile.LogItem(RALLARIO.LogFile.EventLevel.Normal, this, "#014E - UpgradeToVersion47()"));

            try
            {
                // Uses the v47 script.
                ScriptLoader scriptLoader = new ScriptLoader(ScriptInfo.nAdministrator_v47_CreateFileName, ScriptLoader.ScriptFileTypes.ZippedText, _connectionString);

                scriptLoader.LoadScript();
                scriptLoader.OpenConnection();

                // Stops at the first failing part.
                for (int i = 0; i < scriptLoader.Script.Count; i++)
                    scriptLoader.ExecSubscript(i);

                scriptLoader.CloseConnection();

                System.Data.SqlClient.SqlConnection connection = new SqlConnection(_connectionString);

                System.Data.SqlClient.SqlCommand command = new System.Data.SqlClient.SqlCommand();
                command.Connection = connection;
                connection.Open();

                // Reads the 'Verze' value.
                command.CommandText = "select Hodnota from Promenne where Nazev = 'Verze'";

                System.Data.SqlClient.SqlDataReader reader = command.ExecuteReader();

                if (reader.Read())
                {
                    // The stored value replaces _version.
                    _version = reader.GetInt32(0);
                }
                reader.Close();

                connection.Close();
            }
            catch (Exception ex)
            {
                if (_logFile != null)
                    _logFile.Add(new RALLARIO.LogFile.LogItem(RALLARIO.LogFile.EventLevel.Error, this, "#014E- UpgradeToVersion47()\r\n" + ex.Message));

                // Rethrows after logging.
                throw;
            }
        }
        /// <summary>
        /// pro upgrade na verzi 47 - chat
        /// </summary>
        public static void UpgradeToVersion47(string connectionString)
        {
            try
            {
                // Static v47.
                ScriptLoader scriptLoader = new ScriptLoader(ScriptInfo.nAdministrator_v47_CreateFileName, ScriptLoader.ScriptFileTypes.ZippedText, connectionString);

                scriptLoader.LoadScript();
                scriptLoader.OpenConnection();

                for (int i = 0; i < scriptLoader.Script.Count; i++)
                    scriptLoader.ExecSubscript(i);

                scriptLoader.CloseConnection();
            }
            catch (Exception ex)
            {
                // Propagates to the caller.
                throw ex;
            }
        }

        /// <summary>
        /// pro upgrade na verzi 48 - aktualizace konceptu chat a notifikaci
        /// </summary>
        public void UpgradeToVersion48()
        {
            // Normal-level log entry for the step.
            if (_logFile != null)
                _logFile.Add(new RALLARIO.LogFile.LogItem(RALLARIO.LogFile.EventLevel.Normal, this, "#014F - UpgradeToVersion48()"));

            try
            {
                // Uses the v48 script.
                ScriptLoader scriptLoader = new ScriptLoader(ScriptInfo.nAdministrator_v48_CreateFileName, ScriptLoader.ScriptFileTypes.ZippedText, _connectionString);

                scriptLoader.LoadScript();
                scriptLoader.OpenConnection();

                // Each index runs once.
                for (int i = 0; i < scriptLoader.Script.Count; i++)
                    scriptLoader.ExecSubscript(i);

                scriptLoader.CloseConnection();

                System.Data.SqlClient.SqlConnection connection = new SqlConnection(_connectionString);

                System.Data.SqlClient.SqlCommand command = new System.Data.SqlClient.SqlCommand();
                command.Connection = connection;
                connection.Open();

                // The same version lookup.
                command.CommandText = "select Hodnota from Promenne where Nazev = 'Verze'";

                System.Data.SqlClient.SqlDataReader reader = command.ExecuteReader();

                if (reader.Read())
                {
                    // _version is set from the first row.
                    _version = reader.GetInt32(0);
                }
                reader.Close();

                connection.Close();
            }
            catch (Exception ex)
            {
                if (_logFile != null)
                    _logFile.Add(new RALLARIO.LogFile.LogItem(RALLARIO.LogFile.EventLevel.Error, this, "#014F- UpgradeToVersion48()\r\n" + ex.Message));

                // Rethrows the original exception.
                throw;
            }
        }
        /// <summary>
        /// pro upgrade na verzi 48 - aktualizace konceptu chat a notifikaci
        /// </summary>
        public static void UpgradeToVersion48(string connectionString)
        {
            try
            {
                // Static v48.
                ScriptLoader scriptLoader = new ScriptLoader(ScriptInfo.nAdministrator_v48_CreateFileName, ScriptLoader.ScriptFileTypes.ZippedText, connectionString);

                scriptLoader.LoadScript();
                scriptLoader.OpenConnection();

                for (int i = 0; i < scriptLoader.Script.Count; i++)
                    scriptLoader.ExecSubscript(i);

                scriptLoader.CloseConnection();
            }
            catch (Exception ex)
            {
                // Goes to the caller without logging.
                throw ex;
            }
        }

        /// <summary>
        /// pro upgrade na verzi 49 - ročn a MSP resources
        /// </summary>
        public void UpgradeToVersion49()
        {
            // Logs the start of this step.
            if (_logFile != null)
                _logFile.Add(new RALLARIO.LogFile.LogItem(RALLARIO.LogFile.EventLevel.Normal, this, "#0150 - UpgradeToVersion49()"));

            try
            {
                // Uses the v49 script.
                ScriptLoader scriptLoader = new ScriptLoader(ScriptInfo.nAdministrator_v49_CreateFileName, ScriptLoader.ScriptFileTypes.ZippedText, _connectionString);

                scriptLoader.LoadScript();
                scriptLoader.OpenConnection();

                // Subscripts run in order.
                for (int i = 0; i < scriptLoader.Script.Count; i++)
                    scriptLoader.ExecSubscript(i);

                scriptLoader.CloseConnection();

                System.Data.SqlClient.SqlConnection connection = new SqlConnection(_connectionString);

                System.Data.SqlClient.SqlCommand command = new System.Data.SqlClient.SqlCommand();
                command.Connection = connection;
                connection.Open();

                // Reads Hodnota for 'Verze'.
                command.CommandText = "select Hodnota from Promenne where Nazev = 'Verze'";

                System.Data.SqlClient.SqlDataReader reader = command.ExecuteReader();

                if (reader.Read())
                {
                    // For example, a stored 49 gives _version 49.
                    _version = reader.GetInt32(0);
                }
                reader.Close();

                connection.Close();
            }
            catch (Exception ex)
            {
                if (_logFile != null)
                    _logFile.Add(new RALLARIO.LogFile.LogItem(RALLARIO.LogFile.EventLevel.Error, this, "#0150- UpgradeToVersion49()\r\n" + ex.Message));

                // Logged, then rethrown.
                throw;
            }
        }
        /// <summary>
        /// pro upgrade na verzi 49 - ročn a MSP resources
        /// </summary>
        public static void UpgradeToVersion49(string connectionString)
        {
            try
            {
                // Static v49.
                ScriptLoader scriptLoader = new ScriptLoader(ScriptInfo.nAdministrator_v49_CreateFileName, ScriptLoader.ScriptFileTypes.ZippedText, connectionString);

                scriptLoader.LoadScript();
                scriptLoader.OpenConnection();

                for (int i = 0; i < scriptLoader.Script.Count; i++)
                    scriptLoader.ExecSubscript(i);

                scriptLoader.CloseConnection();
            }
            catch (Exception ex)
            {
                // Rethrows without logging.
                throw ex;
            }
        }

        /// <summary>
        /// pro upgrade na verzi 50 - uprava doch. modulu na chat
        /// </summary>
        public void UpgradeToVersion50()
        {
            // Start entry for the last step in this range.
            if (_logFile != null)
                _logFile.Add(new RALLARIO.LogFile.LogItem(RALLARIO.LogFile.EventLevel.Normal, this, "#0153 - UpgradeToVersion50()"));

            try
            {
                // Uses the v50 script, with the same loader sequence as every earlier step.
                ScriptLoader scriptLoader = new ScriptLoader(ScriptInfo.nAdministrator_v50_CreateFileName, ScriptLoader.ScriptFileTypes.ZippedText, _connectionString);

                scriptLoader.LoadScript();
                scriptLoader.OpenConnection();

                // Parts run from index 0 to Count-1.
                for (int i = 0; i < scriptLoader.Script.Count; i++)
                    scriptLoader.ExecSubscript(i);

                scriptLoader.CloseConnection();

                System.Data.SqlClient.SqlConnection connection = new SqlConnection(_connectionString);

                System.Data.SqlClient.SqlCommand command = new System.Data.SqlClient.SqlCommand();
                command.Connection = connection;
                connection.Open();

                // The same read-back query as the earlier steps.
                command.CommandText = "select Hodnota from Promenne where Nazev = 'Verze'";

                System.Data.SqlClient.SqlDataReader reader = command.ExecuteReader();

                if (reader.Read())
                {
                    // _version ends up holding whatever number Promenne stores, e.g. 50 if the
                    // script left 50 there.
                    _version = reader.GetInt32(0);
                }
                reader.Close();

                connection.Close();
            }
            catch (Exception ex)
            {
                if (_logFile != null)
                    _logFile.Add(new RALLARIO.LogFile.LogItem(RALLARIO.LogFile.EventLevel.Error, this, "#0153- UpgradeToVersion50()\r\n" + ex.Message));

                // Rethrows the original exception after the optional error entry.
                throw;
            }
        }
        /// <summary>
        /// pro upgrade na verzi 50 - uprava doch. modulu na chat
        /// </summary>
        public static void UpgradeToVersion50(string connectionString)
        {
            try
            {
                // Static v50, using the passed connection string.
                ScriptLoader scriptLoader = new ScriptLoader(ScriptInfo.nAdministrator_v50_CreateFileName, ScriptLoader.ScriptFileTypes.ZippedText, connectionString);

                scriptLoader.LoadScript();
                scriptLoader.OpenConnection();

                for (int i = 0; i < scriptLoader.Script.Count; i++)
                    scriptLoader.ExecSubscript(i);

                scriptLoader.CloseConnection();
            }
            catch (Exception ex)
            {
                // Passes the exception to the caller without logging.
                throw ex;
            }
        }
    }


}
