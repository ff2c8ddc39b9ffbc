/*
 * Upgrades the product's internal SQL Server database through schema versions 18 to 34, one
 * version per method, by running zipped text scripts against it. Each step builds a ScriptLoader
 * from that version's script name and a connection string. It loads the script, opens the loader's
 * connection, runs every subscript by index from 0 to Count-1 and closes the connection. The
 * instance methods use the object's own _connectionString and write trace and error entries to
 * _logFile when one is attached; afterwards they reread the 'Verze' row of Promenne into _version.
 * The static overloads take the connection string as a parameter, log nothing and leave any
 * version refresh to their caller. Nothing here checks the current version before running a
 * script, so the caller chooses which steps run and in what order.
 */
using System;
using System.Linq;
using RALLARIO.LogFile;
using VallaFen.Utils;
using System.Data.SqlClient;

namespace VallaFen.Database
{
    /// <summary>
    /// Interní databáze produktu
    /// </summary>
    public partial class IDDatabase : ITranslatable
    {
        #region

        /// <summary>
        /// Upgrade na verzi 18
        /// </summary>
        /// <param name="connectionString"></param>
        public static void UpgradeToVersion18(string connectionString)
        {
             // Any exception from building or loading the script, opening the connection or
             // running a subscript ends up in the catch below and goes on to the caller.
             try
            {
                // The loader is bound to the version 18 script name, marked as zipped text, and to
                // the caller's connection string. This lets the step run against any database
                // without an IDDatabase instance.
                ScriptLoader script = new ScriptLoader(ScriptInfo.nAdministrator_v18_CreateFileName, ScriptLoader.ScriptFileTypes.ZippedText, connectionString);
                // Loading comes before the loop, which takes its bound from script.Script.Count.
                script.LoadScript();
                // Opened once before the loop and closed after it, so the connection stays open
                // across all subscripts.
                script.OpenConnection();

                //Provedeni dldotazu z databazoveho scriptu
                for (int i = 0; i < script.Script.Count; i++)
                {
                    // Subscripts run strictly by index. If subscript i throws, subscripts 0 to i-1
                    // have already run and the rest do not. For example, with 5 parts a failure at
                    // index 2 leaves parts 3 and 4 unrun. A script with Count 0 runs nothing.
                    script.ExecSubscript(i);
                }

                // Ends the step; the static variants read no version value back from the database.
                script.CloseConnection();

            }
            catch (Exception ex)
            {
                // The static steps have no log of their own, so the caught exception goes straight
                // on to the caller.
                throw ex;
            }
        }
        #endregion

        #region

        /// <summary>
        /// Metoda aktualizuje databazi na verzi 19
        /// </summary>
        public void UpgradeToVersion19()
        {
            // The trace entry holds a code and the method name, and each upgrade step has its own
            // code, so the log shows which step started. The entry is skipped when no log file is
            // attached.
            if (_logFile != null)
                _logFile.Add(new LogItem(EventLevel.TraceMessage, this, "#009A - UpgradeToVersion19()"));
            // Covers both the script run and the version read that follows; a failure in either is
            // logged and rethrown.
            try 
            { 
                // Same script name as the static version 19 step, but the database comes from the
                // instance field _connectionString rather than a parameter.
                ScriptLoader script = new ScriptLoader(ScriptInfo.nAdministrator_v19_CreateFileName, ScriptLoader.ScriptFileTypes.ZippedText, this._connectionString);
                script.LoadScript();
                script.OpenConnection();

                //Provedeni dldotazu z databazoveho scriptu
                for (int i = 0; i < script.Script.Count; i++)
                {
                    // Runs the parts in index order. The first one that throws stops the loop, and
                    // everything before it has already been applied.
                    script.ExecSubscript(i);
                }

                // The loader's connection is closed before the version read below opens a
                // connection of its own.
                script.CloseConnection();


                // A separate connection used only to read the stored version, after the script has
                // finished.
                SqlConnection conn = new SqlConnection(this._connectionString);

                // The command starts empty; its connection and text are set on the next lines,
                // before it is executed.
                SqlCommand dbCommand = new SqlCommand();
                dbCommand.Connection = conn;

                // Fixed text with no parameters: it selects Hodnota from the Promenne row whose
                // Nazev is 'Verze'.
                dbCommand.CommandText = "select Hodnota from Promenne where Nazev = 'Verze'";
                conn.Open();
                // The connection was opened just above; ExecuteReader needs an open connection and
                // the command text set.
                SqlDataReader dbReader = dbCommand.ExecuteReader();

                // Example: if the row's Hodnota is 19, _version becomes 19. If no row matches,
                // Read returns false and _version keeps its earlier value, such as 18. Only the
                // first returned row is used. GetInt32 needs an int column value; a NULL or a
                // value of another type makes it throw, and the catch handles that.
                if (dbReader.Read())
                    _version = dbReader.GetInt32(0);

                // The reader is closed before its connection, which is then closed in turn.
                dbReader.Close();
                conn.Close();
            }
            catch (Exception ex)
            {
                // The error entry repeats the start code and adds the exception message, so the
                // start and the failure of one step can be matched in the log.
                if (_logFile != null)
                    _logFile.Add(new LogItem(EventLevel.Error, this, string.Format("#009A - UpgradeToVersion19()\r\n{0}", ex.Message)));

                // Bare throw passes the original exception on after logging; no later step is
                // attempted here.
                throw;
            }
        }
        /// <summary>
        /// Upgrade na verzi 19
        /// </summary>
        /// <param name="connectionString"></param>
        public static void UpgradeToVersion19(string connectionString)
        {
            // Static twin of UpgradeToVersion19: the same script, but the connection string comes
            // in as a parameter and _version is not touched.
            try
            {
                // Uses the version 19 script name, so it runs the same parts as the instance
                // method, against the database the caller names.
                ScriptLoader script = new ScriptLoader(ScriptInfo.nAdministrator_v19_CreateFileName, ScriptLoader.ScriptFileTypes.ZippedText, connectionString);
                script.LoadScript();
                script.OpenConnection();

                //Provedeni dldotazu z databazoveho scriptu
                for (int i = 0; i < script.Script.Count; i++)
                {
                    // Same index-order execution; a failure part way leaves the earlier parts
                    // applied.
                    script.ExecSubscript(i);
                }

                script.CloseConnection();

            }
            catch (Exception ex)
            {
                // No logging in this overload; the exception reaches the caller as caught.
                throw ex;
            }
        }
        #endregion

        #region

        /// <summary>
        /// Metoda aktualizuje databazi na verzi 20
        /// </summary>
        public void UpgradeToVersion20()
        {
            // Trace code for the version 20 step; written only when _logFile is set.
            if (_logFile != null)
                _logFile.Add(new LogItem(EventLevel.TraceMessage, this, "#009B - UpgradeToVersion20()"));
            try 
            { 
                // Binds the version 20 script to this instance's connection string.
                ScriptLoader script = new ScriptLoader(ScriptInfo.nAdministrator_v20_CreateFileName, ScriptLoader.ScriptFileTypes.ZippedText, this._connectionString);
                // Fills script.Script, which the loop below counts.
                script.LoadScript();
                script.OpenConnection();

                //Provedeni dldotazu z databazoveho scriptu
                for (int i = 0; i < script.Script.Count; i++)
                {
                    // Each subscript runs once, in ascending index; Count 0 means no work.
                    script.ExecSubscript(i);
                }

                // After this close, only the version query below still talks to the database.
                script.CloseConnection();


                // New connection for the version check, independent of the script loader.
                SqlConnection conn = new SqlConnection(this._connectionString);

                SqlCommand dbCommand = new SqlCommand();
                dbCommand.Connection = conn;

                // Looks up the single stored value named 'Verze'.
                dbCommand.CommandText = "select Hodnota from Promenne where Nazev = 'Verze'";
                // Setting the text before opening, as here, or after, as in the version 21 to 24
                // steps, makes no difference; the text is only used by ExecuteReader.
                conn.Open();
                SqlDataReader dbReader = dbCommand.ExecuteReader();

                // If the script left Hodnota at 20, _version becomes 20; with no 'Verze' row the
                // field is left as it was.
                if (dbReader.Read())
                    _version = dbReader.GetInt32(0);

                dbReader.Close();
                conn.Close();              
            }
            catch (Exception ex)
            {
                // Records the failure with the step's code and the exception message before
                // rethrowing.
                if (_logFile != null)
                    _logFile.Add(new LogItem(EventLevel.Error, this, string.Format("#009B - UpgradeToVersion20()\r\n{0}", ex.Message)));

                // Rethrows the original exception so the caller sees the failure of this step.
                throw;
            }
        } 
        /// <summary>
        /// Upgrade na verzi 20
        /// </summary>
        /// <param name="connectionString"></param>
        public static void UpgradeToVersion20(string connectionString)
        {
            try
            {
                // Static version 20 step: same script name, caller's connection string, no logging
                // and no _version update.
                ScriptLoader script = new ScriptLoader(ScriptInfo.nAdministrator_v20_CreateFileName, ScriptLoader.ScriptFileTypes.ZippedText, connectionString);
                script.LoadScript();
                script.OpenConnection();

                //Provedeni dldotazu z databazoveho scriptu
                for (int i = 0; i < script.Script.Count; i++)
                {
                    // Subscripts run in order on the loader's open connection.
                    script.ExecSubscript(i);
                }

                script.CloseConnection();

            }
            catch (Exception ex)
            {
                // The exception goes on to the caller unlogged.
                throw ex;
            }
        }
        #endregion

        #region

        /// <summary>
        /// Metoda aktualizuje databazi na verzi 21
        /// </summary>
        public void UpgradeToVersion21()
        {
            // Trace entry for the version 21 step, with its own code.
            if (_logFile != null)
                _logFile.Add(new LogItem(EventLevel.TraceMessage, this, "#009C - UpgradeToVersion21()"));
            try 
            { 
                // Binds the version 21 script to this instance's connection string.
                ScriptLoader script = new ScriptLoader(ScriptInfo.nAdministrator_v21_CreateFileName, ScriptLoader.ScriptFileTypes.ZippedText, this._connectionString);
                script.LoadScript();
                script.OpenConnection();

                //Provedeni dldotazu z databazoveho scriptu
                for (int i = 0; i < script.Script.Count; i++)
                {
                    // Partial runs are possible: a throw at index i leaves subscripts 0 to i-1
                    // applied.
                    script.ExecSubscript(i);
                }

                script.CloseConnection();


                // Separate connection for reading back the version once the script has finished.
                SqlConnection conn = new SqlConnection(this._connectionString);

                SqlCommand dbCommand = new SqlCommand();
                dbCommand.Connection = conn;

                // Here the connection is opened before the command text is set; both must be done
                // before ExecuteReader.
                conn.Open();
                // Same fixed query as in the other steps: the Hodnota of the 'Verze' row in
                // Promenne.
                dbCommand.CommandText = "select Hodnota from Promenne where Nazev = 'Verze'";
                SqlDataReader dbReader = dbCommand.ExecuteReader();

                // Example: Hodnota 21 gives _version = 21. No matching row leaves _version
                // unchanged, and a NULL Hodnota makes GetInt32 throw into the catch.
                if (dbReader.Read())
                    _version = dbReader.GetInt32(0);

                dbReader.Close();
                conn.Close();              
            }
            catch (Exception ex)
            {
                // Logs the failure, with the version 21 code and the exception message, only when
                // a log file is attached.
                if (_logFile != null)
                    _logFile.Add(new LogItem(EventLevel.Error, this, string.Format("#009C - UpgradeToVersion21()\r\n{0}", ex.Message)));

                // Bare rethrow after logging; the caller decides what happens next.
                throw;
            }
        } 
        /// <summary>
        /// Upgrade na verzi 21
        /// </summary>
        /// <param name="connectionString"></param>
        public static void UpgradeToVersion21(string connectionString)
        {
            try
            {
                // Static version 21 step: runs the same script as the instance method against the
                // caller's database.
                ScriptLoader script = new ScriptLoader(ScriptInfo.nAdministrator_v21_CreateFileName, ScriptLoader.ScriptFileTypes.ZippedText, connectionString);
                script.LoadScript();
                script.OpenConnection();

                //Provedeni dldotazu z databazoveho scriptu
                for (int i = 0; i < script.Script.Count; i++)
                {
                    // Index-ordered execution; Count 0 runs nothing.
                    script.ExecSubscript(i);
                }

                script.CloseConnection();

            }
            catch (Exception ex)
            {
                // Failures pass straight to the caller.
                throw ex;
            }
        }
        #endregion

        #region

        /// <summary>
        /// Metoda aktualizuje databazi na verzi 22
        /// </summary>
        public void UpgradeToVersion22()
        {
            // Trace code for the version 22 step.
            if (_logFile != null)
                _logFile.Add(new LogItem(EventLevel.TraceMessage, this, "#009D - UpgradeToVersion22()"));
            try 
            { 
                // Binds the version 22 script to the instance's connection string.
                ScriptLoader script = new ScriptLoader(ScriptInfo.nAdministrator_v22_CreateFileName, ScriptLoader.ScriptFileTypes.ZippedText, this._connectionString);
                script.LoadScript();
                script.OpenConnection();

                //Provedeni dldotazu z databazoveho scriptu
                for (int i = 0; i < script.Script.Count; i++)
                {
                    // Stops at the first subscript that throws.
                    script.ExecSubscript(i);
                }

                // The loader's connection is released before the version read opens its own.
                script.CloseConnection();


                SqlConnection conn = new SqlConnection(this._connectionString);

                SqlCommand dbCommand = new SqlCommand();
                dbCommand.Connection = conn;

                // The open comes before the command text, as in steps 21 to 24.
                conn.Open();
                dbCommand.CommandText = "select Hodnota from Promenne where Nazev = 'Verze'";
                SqlDataReader dbReader = dbCommand.ExecuteReader();

                // A 'Verze' value of 22 becomes _version 22; without the row, the old value stays.
                if (dbReader.Read())
                    _version = dbReader.GetInt32(0);

                dbReader.Close();
                conn.Close();              
            }
            catch (Exception ex)
            {
                // Error entry pairs with the trace entry above through the shared code.
                if (_logFile != null)
                    _logFile.Add(new LogItem(EventLevel.Error, this, string.Format("#009D - UpgradeToVersion22()\r\n{0}", ex.Message)));

                throw;
            }
        } 
        /// <summary>
        /// Upgrade na verzi 22
        /// </summary>
        /// <param name="connectionString"></param>
        public static void UpgradeToVersion22(string connectionString)
        {
            try
            {
                // Static version 22 step, on the connection string passed in; _version is left
                // untouched.
                ScriptLoader script = new ScriptLoader(ScriptInfo.nAdministrator_v22_CreateFileName, ScriptLoader.ScriptFileTypes.ZippedText, connectionString);
                script.LoadScript();
                script.OpenConnection();

                //Provedeni dldotazu z databazoveho scriptu
                for (int i = 0; i < script.Script.Count; i++)
                {
                    // Subscripts run in ascending index on the open connection.
                    script.ExecSubscript(i);
                }

                script.CloseConnection();

            }
            catch (Exception ex)
            {
                // No log here; the exception goes on to the caller.
                throw ex;
            }
        }
        #endregion

        #region

        /// <summary>
        /// Metoda aktualizuje databazi na verzi 23
        /// </summary>
        public void UpgradeToVersion23()
        {
            // Trace code for the version 23 step, skipped when _logFile is null.
            if (_logFile != null)
                _logFile.Add(new LogItem(EventLevel.TraceMessage, this, "#009E - UpgradeToVersion23()"));
            try 
            { 
                // Binds the version 23 script to this instance's connection string.
                ScriptLoader script = new ScriptLoader(ScriptInfo.nAdministrator_v23_CreateFileName, ScriptLoader.ScriptFileTypes.ZippedText, this._connectionString);
                script.LoadScript();
                script.OpenConnection();

                //Provedeni dldotazu z databazoveho scriptu
                for (int i = 0; i < script.Script.Count; i++)
                {
                    // A throw at index i leaves indexes below i applied and the rest unrun.
                    script.ExecSubscript(i);
                }

                script.CloseConnection();


                // Fresh connection used only for the version lookup.
                SqlConnection conn = new SqlConnection(this._connectionString);

                SqlCommand dbCommand = new SqlCommand();
                dbCommand.Connection = conn;

                // Opened before the text is set; either order works because the text is only read
                // by ExecuteReader.
                conn.Open();
                dbCommand.CommandText = "select Hodnota from Promenne where Nazev = 'Verze'";
                SqlDataReader dbReader = dbCommand.ExecuteReader();

                // If Hodnota reads 23, _version becomes 23. A non-int value makes GetInt32 throw,
                // and the catch logs it.
                if (dbReader.Read())
                    _version = dbReader.GetInt32(0);

                dbReader.Close();
                conn.Close();              
            }
            catch (Exception ex)
            {
                // Logs the version 23 failure with the exception message.
                if (_logFile != null)
                    _logFile.Add(new LogItem(EventLevel.Error, this, string.Format("#009E - UpgradeToVersion23()\r\n{0}", ex.Message)));

                throw;
            }
        } 
        /// <summary>
        /// Upgrade na verzi 23
        /// </summary>
        /// <param name="connectionString"></param>
        public static void UpgradeToVersion23(string connectionString)
        {
            try
            {
                // Static version 23 step: same script, caller's connection string, no version
                // refresh.
                ScriptLoader script = new ScriptLoader(ScriptInfo.nAdministrator_v23_CreateFileName, ScriptLoader.ScriptFileTypes.ZippedText, connectionString);
                script.LoadScript();
                script.OpenConnection();

                //Provedeni dldotazu z databazoveho scriptu
                for (int i = 0; i < script.Script.Count; i++)
                {
                    // Ordered execution of every loaded subscript.
                    script.ExecSubscript(i);
                }

                script.CloseConnection();

            }
            catch (Exception ex)
            {
                // The exception goes to the caller without logging.
                throw ex;
            }
        }
        #endregion

        #region

        /// <summary>
        /// Metoda aktualizuje databazi na verzi 24
        /// </summary>
        public void UpgradeToVersion24()
        {
            // Trace code for the version 24 step.
            if (_logFile != null)
                _logFile.Add(new LogItem(EventLevel.TraceMessage, this, "#009F - UpgradeToVersion24()"));
            try 
            { 
                // Binds the version 24 script to this instance's connection string.
                ScriptLoader script = new ScriptLoader(ScriptInfo.nAdministrator_v24_CreateFileName, ScriptLoader.ScriptFileTypes.ZippedText, this._connectionString);
                script.LoadScript();
                script.OpenConnection();

                //Provedeni dldotazu z databazoveho scriptu
                for (int i = 0; i < script.Script.Count; i++)
                {
                    // Stops at the first failing subscript.
                    script.ExecSubscript(i);
                }

                script.CloseConnection();


                // Separate connection for the read-back of 'Verze'.
                SqlConnection conn = new SqlConnection(this._connectionString);

                SqlCommand dbCommand = new SqlCommand();
                dbCommand.Connection = conn;

                // Last of the steps (21 to 24) that open the connection before setting the command
                // text.
                conn.Open();
                dbCommand.CommandText = "select Hodnota from Promenne where Nazev = 'Verze'";
                SqlDataReader dbReader = dbCommand.ExecuteReader();

                // Example: Hodnota 24 sets _version to 24; an empty result leaves the prior value,
                // such as 23.
                if (dbReader.Read())
                    _version = dbReader.GetInt32(0);

                dbReader.Close();
                conn.Close();              
            }
            catch (Exception ex)
            {
                // Records the failure under the version 24 code before rethrowing.
                if (_logFile != null)
                    _logFile.Add(new LogItem(EventLevel.Error, this, string.Format("#009F - UpgradeToVersion24()\r\n{0}", ex.Message)));

                throw;
            }
        } 
        /// <summary>
        /// Upgrade na verzi 24
        /// </summary>
        /// <param name="connectionString"></param>
        public static void UpgradeToVersion24(string connectionString)
        {
            try
            {
                // Static version 24 step; it does not update _version.
                ScriptLoader script = new ScriptLoader(ScriptInfo.nAdministrator_v24_CreateFileName, ScriptLoader.ScriptFileTypes.ZippedText, connectionString);
                script.LoadScript();
                script.OpenConnection();

                //Provedeni dldotazu z databazoveho scriptu
                for (int i = 0; i < script.Script.Count; i++)
                {
                    // Subscripts run in index order.
                    script.ExecSubscript(i);
                }

                script.CloseConnection();

            }
            catch (Exception ex)
            {
                // Passed on to the caller unlogged.
                throw ex;
            }
        }
        #endregion

        #region

        /// <summary>
        /// Metoda aktualizuje databazi na verzi 25
        /// </summary>
        public void UpgradeToVersion25()
        {
            // Trace code for the version 25 step, written only with a log attached.
            if (_logFile != null)
                _logFile.Add(new LogItem(EventLevel.TraceMessage, this, "#00A0 - UpgradeToVersion25()"));
            try 
            { 
                // Binds the version 25 script to this instance's connection string.
                ScriptLoader script = new ScriptLoader(ScriptInfo.nAdministrator_v25_CreateFileName, ScriptLoader.ScriptFileTypes.ZippedText, this._connectionString);
                script.LoadScript();
                script.OpenConnection();

                //Provedeni dldotazu z databazoveho scriptu
                for (int i = 0; i < script.Script.Count; i++)
                {
                    // Earlier subscripts stay applied if a later one throws.
                    script.ExecSubscript(i);
                }

                script.CloseConnection();


                // New connection for the version check after the script.
                SqlConnection conn = new SqlConnection(this._connectionString);

                SqlCommand dbCommand = new SqlCommand();
                dbCommand.Connection = conn;

                // From here on, the command text is set before the connection opens again.
                dbCommand.CommandText = "select Hodnota from Promenne where Nazev = 'Verze'";
                conn.Open();
                SqlDataReader dbReader = dbCommand.ExecuteReader();

                // A Hodnota of 25 becomes _version 25; no 'Verze' row leaves _version as it was.
                if (dbReader.Read())
                    _version = dbReader.GetInt32(0);

                dbReader.Close();
                conn.Close();
            }
            catch (Exception ex)
            {
                // Error entry with the version 25 code and the exception message.
                if (_logFile != null)
                    _logFile.Add(new LogItem(EventLevel.Error, this, string.Format("#00A0 - UpgradeToVersion25()\r\n{0}", ex.Message)));

                throw;
            }
        }
        /// <summary>
        /// Upgrade na verzi 25
        /// </summary>
        /// <param name="connectionString"></param>
        public static void UpgradeToVersion25(string connectionString)
        {
            try
            {
                // Static version 25 step against the caller's connection string.
                ScriptLoader script = new ScriptLoader(ScriptInfo.nAdministrator_v25_CreateFileName, ScriptLoader.ScriptFileTypes.ZippedText, connectionString);
                script.LoadScript();
                script.OpenConnection();

                //Provedeni dldotazu z databazoveho scriptu
                for (int i = 0; i < script.Script.Count; i++)
                {
                    // Runs each subscript once, in ascending index.
                    script.ExecSubscript(i);
                }

                script.CloseConnection();

            }
            catch (Exception ex)
            {
                // The caller receives the failure unlogged.
                throw ex;
            }
        }
        #endregion

        #region

        /// <summary>
        /// Metoda aktualizuje databazi na verzi 26
        /// </summary>
        public void UpgradeToVersion26()
        {
            // Trace code for the version 26 step.
            if (_logFile != null)
                _logFile.Add(new LogItem(EventLevel.TraceMessage, this, "#00A1 - UpgradeToVersion26()"));
            try 
            { 
                // Binds the version 26 script to this instance's connection string.
                ScriptLoader script = new ScriptLoader(ScriptInfo.nAdministrator_v26_CreateFileName, ScriptLoader.ScriptFileTypes.ZippedText, this._connectionString);
                script.LoadScript();
                script.OpenConnection();

                //Provedeni dldotazu z databazoveho scriptu
                for (int i = 0; i < script.Script.Count; i++)
                {
                    // Index-ordered run; Count 0 does nothing.
                    script.ExecSubscript(i);
                }

                script.CloseConnection();


                // Independent connection for reading back the stored version.
                SqlConnection conn = new SqlConnection(this._connectionString);

                SqlCommand dbCommand = new SqlCommand();
                dbCommand.Connection = conn;

                dbCommand.CommandText = "select Hodnota from Promenne where Nazev = 'Verze'";
                conn.Open();
                SqlDataReader dbReader = dbCommand.ExecuteReader();

                // Example: Hodnota 26 gives _version = 26. With more than one 'Verze' row, only
                // the first one read counts.
                if (dbReader.Read())
                    _version = dbReader.GetInt32(0);

                dbReader.Close();
                conn.Close();              
            }
            catch (Exception ex)
            {
                // Logs the version 26 failure when a log file is attached.
                if (_logFile != null)
                    _logFile.Add(new LogItem(EventLevel.Error, this, string.Format("#00A1 - UpgradeToVersion26()\r\n{0}", ex.Message)));

                throw;
            }
        } 
        /// <summary>
        /// Upgrade na verzi 26
        /// </summary>
        /// <param name="connectionString"></param>
        public static void UpgradeToVersion26(string connectionString)
        {
            try
            {
                // Static version 26 step; no log and no _version update.
                ScriptLoader script = new ScriptLoader(ScriptInfo.nAdministrator_v26_CreateFileName, ScriptLoader.ScriptFileTypes.ZippedText, connectionString);
                script.LoadScript();
                script.OpenConnection();

                //Provedeni dldotazu z databazoveho scriptu
                for (int i = 0; i < script.Script.Count; i++)
                {
                    // Ordered subscript execution on the loader's connection.
                    script.ExecSubscript(i);
                }

                script.CloseConnection();

            }
            catch (Exception ex)
            {
                // Exception handed on to the caller.
                throw ex;
            }
        }
        #endregion

        #region

        /// <summary>
        /// Metoda aktualizuje databazi na verzi 27
        /// </summary>
        public void UpgradeToVersion27()
        {
            // Trace code for the version 27 step.
            if (_logFile != null)
                _logFile.Add(new LogItem(EventLevel.TraceMessage, this, "#00A2 - UpgradeToVersion27()"));
            try 
            { 
                // Binds the version 27 script to this instance's connection string.
                ScriptLoader script = new ScriptLoader(ScriptInfo.nAdministrator_v27_CreateFileName, ScriptLoader.ScriptFileTypes.ZippedText, this._connectionString);
                script.LoadScript();
                script.OpenConnection();

                //Provedeni dldotazu z databazoveho scriptu
                for (int i = 0; i < script.Script.Count; i++)
                {
                    // A throw stops the loop; subscripts already run stay applied.
                    script.ExecSubscript(i);
                }

                script.CloseConnection();


                // Separate connection for the 'Verze' lookup.
                SqlConnection conn = new SqlConnection(this._connectionString);

                SqlCommand dbCommand = new SqlCommand();
                dbCommand.Connection = conn;

                dbCommand.CommandText = "select Hodnota from Promenne where Nazev = 'Verze'";
                conn.Open();
                SqlDataReader dbReader = dbCommand.ExecuteReader();

                // If Hodnota is 27, _version becomes 27; a NULL value throws inside GetInt32.
                if (dbReader.Read())
                    _version = dbReader.GetInt32(0);

                dbReader.Close();
                conn.Close();              
            }
            catch (Exception ex)
            {
                // Error entry carrying the version 27 code.
                if (_logFile != null)
                    _logFile.Add(new LogItem(EventLevel.Error, this, string.Format("#00A2 - UpgradeToVersion27()\r\n{0}", ex.Message)));

                throw;
            }
        } 
        /// <summary>
        /// Upgrade na verzi 27
        /// </summary>
        /// <param name="connectionString"></param>
        public static void UpgradeToVersion27(string connectionString)
        {
            try
            {
                // Static version 27 step against the caller's database.
                ScriptLoader script = new ScriptLoader(ScriptInfo.nAdministrator_v27_CreateFileName, ScriptLoader.ScriptFileTypes.ZippedText, connectionString);
                script.LoadScript();
                script.OpenConnection();

                //Provedeni dldotazu z databazoveho scriptu
                for (int i = 0; i < script.Script.Count; i++)
                {
                    // Subscripts run in ascending order.
                    script.ExecSubscript(i);
                }

                script.CloseConnection();

            }
            catch (Exception ex)
            {
                // Goes to the caller without logging.
                throw ex;
            }
        }
        #endregion
        #region

        /// <summary>
        /// Metoda aktualizuje databazi na verzi 28
        /// </summary>
        public void UpgradeToVersion28()
        {
            // Trace code for the version 28 step.
            if (_logFile != null)
                _logFile.Add(new LogItem(EventLevel.TraceMessage, this, "#00A3 - UpgradeToVersion28()"));
            try 
            { 
                // Binds the version 28 script to this instance's connection string.
                ScriptLoader script = new ScriptLoader(ScriptInfo.nAdministrator_v28_CreateFileName, ScriptLoader.ScriptFileTypes.ZippedText, this._connectionString);
                script.LoadScript();
                script.OpenConnection();

                //Provedeni dldotazu z databazoveho scriptu
                for (int i = 0; i < script.Script.Count; i++)
                {
                    // First failure ends the loop; earlier parts stay applied.
                    script.ExecSubscript(i);
                }

                script.CloseConnection();


                // Fresh connection for the read-back.
                SqlConnection conn = new SqlConnection(this._connectionString);

                SqlCommand dbCommand = new SqlCommand();
                dbCommand.Connection = conn;

                dbCommand.CommandText = "select Hodnota from Promenne where Nazev = 'Verze'";
                conn.Open();
                SqlDataReader dbReader = dbCommand.ExecuteReader();

                // A value of 28 becomes _version 28; a missing row keeps the previous value.
                if (dbReader.Read())
                    _version = dbReader.GetInt32(0);

                dbReader.Close();
                conn.Close();              
            }
            catch (Exception ex)
            {
                // Logs the version 28 failure with the exception message.
                if (_logFile != null)
                    _logFile.Add(new LogItem(EventLevel.Error, this, string.Format("#00A3 - UpgradeToVersion28()\r\n{0}", ex.Message)));

                throw;
            }
        } 
        /// <summary>
        /// Upgrade na verzi 28
        /// </summary>
        /// <param name="connectionString"></param>
        public static void UpgradeToVersion28(string connectionString)
        {
            try
            {
                // Static version 28 step; the caller refreshes any version state itself.
                ScriptLoader script = new ScriptLoader(ScriptInfo.nAdministrator_v28_CreateFileName, ScriptLoader.ScriptFileTypes.ZippedText, connectionString);
                script.LoadScript();
                script.OpenConnection();

                //Provedeni dldotazu z databazoveho scriptu
                for (int i = 0; i < script.Script.Count; i++)
                {
                    // Subscripts run in index order.
                    script.ExecSubscript(i);
                }

                script.CloseConnection();

            }
            catch (Exception ex)
            {
                // Passed on unlogged.
                throw ex;
            }
        }
        #endregion
        #region

        /// <summary>
        /// Metoda aktualizuje databazi na verzi 29
        /// </summary>
        public void UpgradeToVersion29()
        {
            // Trace code for the version 29 step.
            if (_logFile != null)
                _logFile.Add(new LogItem(EventLevel.TraceMessage, this, "#00A4 - UpgradeToVersion29()"));
            try 
            { 
                // Binds the version 29 script to this instance's connection string.
                ScriptLoader script = new ScriptLoader(ScriptInfo.nAdministrator_v29_CreateFileName, ScriptLoader.ScriptFileTypes.ZippedText, this._connectionString);
                script.LoadScript();
                script.OpenConnection();

                //Provedeni dldotazu z databazoveho scriptu
                for (int i = 0; i < script.Script.Count; i++)
                {
                    // Ordered run; stops at the first subscript that throws.
                    script.ExecSubscript(i);
                }

                script.CloseConnection();


                // Separate connection for the version lookup after the script.
                SqlConnection conn = new SqlConnection(this._connectionString);

                SqlCommand dbCommand = new SqlCommand();
                dbCommand.Connection = conn;

                dbCommand.CommandText = "select Hodnota from Promenne where Nazev = 'Verze'";
                conn.Open();
                SqlDataReader dbReader = dbCommand.ExecuteReader();

                // Example: Hodnota 29 sets _version to 29; an empty result leaves it at, say, 28.
                if (dbReader.Read())
                    _version = dbReader.GetInt32(0);

                dbReader.Close();
                conn.Close();              
            }
            catch (Exception ex)
            {
                // Error entry under the version 29 code.
                if (_logFile != null)
                    _logFile.Add(new LogItem(EventLevel.Error, this, string.Format("#00A4 - UpgradeToVersion29()\r\n{0}", ex.Message)));

                throw;
            }
        } 
        /// <summary>
        /// Upgrade na verzi 29
        /// </summary>
        /// <param name="connectionString"></param>
        public static void UpgradeToVersion29(string connectionString)
        {
            try
            {
                // Static version 29 step using the passed connection string.
                ScriptLoader script = new ScriptLoader(ScriptInfo.nAdministrator_v29_CreateFileName, ScriptLoader.ScriptFileTypes.ZippedText, connectionString);
                script.LoadScript();
                script.OpenConnection();

                //Provedeni dldotazu z databazoveho scriptu
                for (int i = 0; i < script.Script.Count; i++)
                {
                    // Ascending-index execution of the loaded parts.
                    script.ExecSubscript(i);
                }

                script.CloseConnection();

            }
            catch (Exception ex)
            {
                // Failure handed to the caller.
                throw ex;
            }
        }
        #endregion
        #region

        /// <summary>
        /// Metoda aktualizuje databazi na verzi 30
        /// </summary>
        public void UpgradeToVersion30()
        {
            // Trace code for the version 30 step.
            if (_logFile != null)
                _logFile.Add(new LogItem(EventLevel.TraceMessage, this, "#00A5 - UpgradeToVersion30()"));
            try 
            { 
                // Binds the version 30 script to this instance's connection string.
                ScriptLoader script = new ScriptLoader(ScriptInfo.nAdministrator_v30_CreateFileName, ScriptLoader.ScriptFileTypes.ZippedText, this._connectionString);
                script.LoadScript();
                script.OpenConnection();

                //Provedeni dldotazu z databazoveho scriptu
                for (int i = 0; i < script.Script.Count; i++)
                {
                    // Subscripts before a failing one remain applied.
                    script.ExecSubscript(i);
                }

                script.CloseConnection();


                // New connection only for reading 'Verze'.
                SqlConnection conn = new SqlConnection(this._connectionString);

                SqlCommand dbCommand = new SqlCommand();
                dbCommand.Connection = conn;

                dbCommand.CommandText = "select Hodnota from Promenne where Nazev = 'Verze'";
                conn.Open();
                SqlDataReader dbReader = dbCommand.ExecuteReader();

                // A Hodnota of 30 becomes _version 30; a non-int column makes GetInt32 throw into
                // the catch.
                if (dbReader.Read())
                    _version = dbReader.GetInt32(0);

                dbReader.Close();
                conn.Close();              
            }
            catch (Exception ex)
            {
                // Logs the version 30 failure when a log is attached.
                if (_logFile != null)
                    _logFile.Add(new LogItem(EventLevel.Error, this, string.Format("#00A5 - UpgradeToVersion30()\r\n{0}", ex.Message)));

                throw;
            }
        } 
        /// <summary>
        /// Upgrade na verzi 30
        /// </summary>
        /// <param name="connectionString"></param>
        public static void UpgradeToVersion30(string connectionString)
        {
            try
            {
                // Static version 30 step; _version is not changed.
                ScriptLoader script = new ScriptLoader(ScriptInfo.nAdministrator_v30_CreateFileName, ScriptLoader.ScriptFileTypes.ZippedText, connectionString);
                script.LoadScript();
                script.OpenConnection();

                //Provedeni dldotazu z databazoveho scriptu
                for (int i = 0; i < script.Script.Count; i++)
                {
                    // Index-ordered subscripts.
                    script.ExecSubscript(i);
                }

                script.CloseConnection();

            }
            catch (Exception ex)
            {
                // Sent on to the caller unlogged.
                throw ex;
            }
        }
        #endregion
        #region

        /// <summary>
        /// Metoda aktualizuje databazi na verzi 31
        /// </summary>
        public void UpgradeToVersion31()
        {
            // Trace code for the version 31 step.
            if (_logFile != null)
                _logFile.Add(new LogItem(EventLevel.TraceMessage, this, "#00A6 - UpgradeToVersion31()"));
            try 
            { 
                // Binds the version 31 script to this instance's connection string.
                ScriptLoader script = new ScriptLoader(ScriptInfo.nAdministrator_v31_CreateFileName, ScriptLoader.ScriptFileTypes.ZippedText, this._connectionString);
                script.LoadScript();
                script.OpenConnection();

                //Provedeni dldotazu z databazoveho scriptu
                for (int i = 0; i < script.Script.Count; i++)
                {
                    // Ordered execution; Count 0 means nothing runs.
                    script.ExecSubscript(i);
                }

                script.CloseConnection();


                // Separate connection for the read-back.
                SqlConnection conn = new SqlConnection(this._connectionString);

                SqlCommand dbCommand = new SqlCommand();
                dbCommand.Connection = conn;

                dbCommand.CommandText = "select Hodnota from Promenne where Nazev = 'Verze'";
                conn.Open();
                SqlDataReader dbReader = dbCommand.ExecuteReader();

                // Hodnota 31 gives _version = 31; with no row, _version is unchanged.
                if (dbReader.Read())
                    _version = dbReader.GetInt32(0);

                dbReader.Close();
                conn.Close();              
            }
            catch (Exception ex)
            {
                // Error entry with the version 31 code.
                if (_logFile != null)
                    _logFile.Add(new LogItem(EventLevel.Error, this, string.Format("#00A6 - UpgradeToVersion31()\r\n{0}", ex.Message)));

                throw;
            }
        } 
        /// <summary>
        /// Upgrade na verzi 31
        /// </summary>
        /// <param name="connectionString"></param>
        public static void UpgradeToVersion31(string connectionString)
        {
            try
            {
                // Static version 31 step on the caller's connection string.
                ScriptLoader script = new ScriptLoader(ScriptInfo.nAdministrator_v31_CreateFileName, ScriptLoader.ScriptFileTypes.ZippedText, connectionString);
                script.LoadScript();
                script.OpenConnection();

                //Provedeni dldotazu z databazoveho scriptu
                for (int i = 0; i < script.Script.Count; i++)
                {
                    // Subscripts run by ascending index.
                    script.ExecSubscript(i);
                }

                script.CloseConnection();

            }
            catch (Exception ex)
            {
                // The caller gets the exception, unlogged.
                throw ex;
            }
        }
        #endregion
        #region

        /// <summary>
        /// Metoda aktualizuje databazi na verzi 32
        /// </summary>
        public void UpgradeToVersion32()
        {
            // Trace code for the version 32 step.
            if (_logFile != null)
                _logFile.Add(new LogItem(EventLevel.TraceMessage, this, "#00A7 - UpgradeToVersion32()"));
            try 
            { 
                // Binds the version 32 script to this instance's connection string.
                ScriptLoader script = new ScriptLoader(ScriptInfo.nAdministrator_v32_CreateFileName, ScriptLoader.ScriptFileTypes.ZippedText, this._connectionString);
                script.LoadScript();
                script.OpenConnection();

                //Provedeni dldotazu z databazoveho scriptu
                for (int i = 0; i < script.Script.Count; i++)
                {
                    // A failing subscript stops the loop after the earlier ones have run.
                    script.ExecSubscript(i);
                }

                script.CloseConnection();


                // Fresh connection for the version check.
                SqlConnection conn = new SqlConnection(this._connectionString);

                SqlCommand dbCommand = new SqlCommand();
                dbCommand.Connection = conn;

                dbCommand.CommandText = "select Hodnota from Promenne where Nazev = 'Verze'";
                conn.Open();
                SqlDataReader dbReader = dbCommand.ExecuteReader();

                // Example: Hodnota 32 sets _version to 32; a missing row leaves the value from
                // before the call.
                if (dbReader.Read())
                    _version = dbReader.GetInt32(0);

                dbReader.Close();
                conn.Close();              
            }
            catch (Exception ex)
            {
                // Logs the version 32 failure with the exception message.
                if (_logFile != null)
                    _logFile.Add(new LogItem(EventLevel.Error, this, string.Format("#00A7 - UpgradeToVersion32()\r\n{0}", ex.Message)));

                throw;
            }
        } 
        /// <summary>
        /// Upgrade na verzi 32
        /// </summary>
        /// <param name="connectionString"></param>
        public static void UpgradeToVersion32(string connectionString)
        {
            try
            {
                // Static version 32 step; it has no log and does not refresh _version.
                ScriptLoader script = new ScriptLoader(ScriptInfo.nAdministrator_v32_CreateFileName, ScriptLoader.ScriptFileTypes.ZippedText, connectionString);
                script.LoadScript();
                script.OpenConnection();

                //Provedeni dldotazu z databazoveho scriptu
                for (int i = 0; i < script.Script.Count; i++)
                {
                    // Ordered subscript execution.
                    script.ExecSubscript(i);
                }

                script.CloseConnection();

            }
            catch (Exception ex)
            {
                // Passed to the caller.
                throw ex;
            }
        }
        #endregion
        #region

        /// <summary>
        /// Metoda aktualizuje databazi na verzi 33
        /// </summary>
        public void UpgradeToVersion33()
        {
            // Trace code for the version 33 step.
            if (_logFile != null)
                _logFile.Add(new LogItem(EventLevel.TraceMessage, this, "#00A8 - UpgradeToVersion33()"));
            try 
            { 
                // Binds the version 33 script to this instance's connection string.
                ScriptLoader script = new ScriptLoader(ScriptInfo.nAdministrator_v33_CreateFileName, ScriptLoader.ScriptFileTypes.ZippedText, this._connectionString);
                script.LoadScript();
                script.OpenConnection();

                //Provedeni dldotazu z databazoveho scriptu
                for (int i = 0; i < script.Script.Count; i++)
                {
                    // Subscripts run in index order until one throws.
                    script.ExecSubscript(i);
                }

                script.CloseConnection();


                // Separate connection for reading the stored version.
                SqlConnection conn = new SqlConnection(this._connectionString);

                SqlCommand dbCommand = new SqlCommand();
                dbCommand.Connection = conn;

                dbCommand.CommandText = "select Hodnota from Promenne where Nazev = 'Verze'";
                conn.Open();
                SqlDataReader dbReader = dbCommand.ExecuteReader();

                // A value of 33 becomes _version 33; a NULL Hodnota throws and is logged below.
                if (dbReader.Read())
                    _version = dbReader.GetInt32(0);

                dbReader.Close();
                conn.Close();              
            }
            catch (Exception ex)
            {
                // Error entry under the version 33 code.
                if (_logFile != null)
                    _logFile.Add(new LogItem(EventLevel.Error, this, string.Format("#00A8 - UpgradeToVersion33()\r\n{0}", ex.Message)));

                throw;
            }
        } 
        /// <summary>
        /// Upgrade na verzi 33
        /// </summary>
        /// <param name="connectionString"></param>
        public static void UpgradeToVersion33(string connectionString)
        {
            try
            {
                // Static version 33 step against the caller's connection string.
                ScriptLoader script = new ScriptLoader(ScriptInfo.nAdministrator_v33_CreateFileName, ScriptLoader.ScriptFileTypes.ZippedText, connectionString);
                script.LoadScript();
                script.OpenConnection();

                //Provedeni dldotazu z databazoveho scriptu
                for (int i = 0; i < script.Script.Count; i++)
                {
                    // Ascending-index run of the loaded parts.
                    script.ExecSubscript(i);
                }

                script.CloseConnection();

            }
            catch (Exception ex)
            {
                // Goes to the caller unlogged.
                throw ex;
            }
        }
        #endregion
        #region

        /// <summary>
        /// Metoda aktualizuje databazi na verzi 34
        /// </summary>
        public void UpgradeToVersion34()
        {
            // Trace code for the version 34 step, the last one here.
            if (_logFile != null)
                _logFile.Add(new LogItem(EventLevel.TraceMessage, this, "#00A9 - UpgradeToVersion34()"));
            try 
            { 
                // Binds the version 34 script to this instance's connection string.
                ScriptLoader script = new ScriptLoader(ScriptInfo.nAdministrator_v34_CreateFileName, ScriptLoader.ScriptFileTypes.ZippedText, this._connectionString);
                script.LoadScript();
                script.OpenConnection();

                //Provedeni dldotazu z databazoveho scriptu
                for (int i = 0; i < script.Script.Count; i++)
                {
                    // Ordered run; earlier parts stay applied if a later one fails.
                    script.ExecSubscript(i);
                }

                script.CloseConnection();


                // New connection for the final version read-back.
                SqlConnection conn = new SqlConnection(this._connectionString);

                SqlCommand dbCommand = new SqlCommand();
                dbCommand.Connection = conn;

                dbCommand.CommandText = "select Hodnota from Promenne where Nazev = 'Verze'";
                conn.Open();
                SqlDataReader dbReader = dbCommand.ExecuteReader();

                // Example: Hodnota 34 sets _version to 34; with no 'Verze' row, _version keeps its
                // earlier value, such as 33.
                if (dbReader.Read())
                    _version = dbReader.GetInt32(0);

                dbReader.Close();
                conn.Close();              
            }
            catch (Exception ex)
            {
                // Logs the version 34 failure with the exception message when a log is attached.
                if (_logFile != null)
                    _logFile.Add(new LogItem(EventLevel.Error, this, string.Format("#00A9 - UpgradeToVersion34()\r\n{0}", ex.Message)));

                // Rethrows after logging, so the caller sees that the step failed.
                throw;
            }
        } 
        /// <summary>
        /// Upgrade na verzi 34
        /// </summary>
        /// <param name="connectionString"></param>
        public static void UpgradeToVersion34(string connectionString)
        {
            try
            {
                // Static version 34 step: same script as the instance method, on the caller's
                // connection string.
                ScriptLoader script = new ScriptLoader(ScriptInfo.nAdministrator_v34_CreateFileName, ScriptLoader.ScriptFileTypes.ZippedText, connectionString);
                script.LoadScript();
                script.OpenConnection();

                //Provedeni dldotazu z databazoveho scriptu
                for (int i = 0; i < script.Script.Count; i++)
                {
                    // Subscripts run once each, in ascending index.
                    script.ExecSubscript(i);
                }

                script.CloseConnection();

            }
            catch (Exception ex)
            {
                // The exception goes on to the caller without logging.
                throw ex;
            }
        }
        #endregion
    }
}
