/*
 * Upgrades a VallaFen database one version at a time, from 2 through 18, as part of the partial
 * IDDatabase class. Version 2 runs inline SQL that adds a BACKUP_PATH row to Promenne and sets the
 * Verze row to 2. Each later step hands a zipped text script, named by a ScriptInfo constant, to
 * ScriptLoader, which loads it, opens its own connection, runs each subscript by index and closes.
 * Instance methods log to _logFile when one is set, then read Verze back into the shared _version
 * field. Static overloads take a connection string and only run the script. No method checks the
 * current version before its step runs.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Runtime.Remoting.Messaging;

using RALLARIO.LogFile;

using VallaFen.Utils;
using ICSharpCode.SharpZipLib.Zip;

namespace VallaFen.Database
{
    /// <summary>
    /// Slouží k ovládání příslušnou databázi
    /// </summary>
    public partial class IDDatabase : ITranslatable
    {
        /// <summary>
        /// Upgraduje danou databázi na verzi č. 2
        /// Před voláním této funkce by se nejprve neměla již zvýšená hodnota Verze načíst z dané databáze
        /// </summary>
        public void UpgradeToVersion2()
        {

            // Logging is optional: when _logFile is null, neither this entry nor the error entry
            // in the catch is written, and the upgrade still runs.
            if(_logFile != null)
            {
                // The tag #0089 appears in both this entry and the error entry below, so a failure
                // can be matched to the start of the same step in the log.
                _logFile.Add(new LogItem(EventLevel.Info, this, "#0089 - UpgradeToVersion2()"));
            }
            
            // A fresh connection on _connectionString serves this step alone. No other upgrade
            // method shares it, and it is closed at the end of the try block.
            SqlConnection con = new SqlConnection(_connectionString);
            SqlCommand cmd = new SqlCommand();
            cmd.Connection = con;

            try
            {
                // Open sits inside the try, so a failure to connect is logged and rethrown the
                // same way as a failing statement.
                con.Open();
                // Adds the BACKUP_PATH setting with Hodnota 0 and Popis 'VallaFen.bak'. It runs
                // before the version row is touched, so if this insert throws, Verze keeps its old
                // value.
                cmd.CommandText = "insert into Promenne (Nazev, Hodnota, Popis) values ('BACKUP_PATH',0,'VallaFen.bak')";
                cmd.ExecuteNonQuery();
                // This is the only step that writes Verze in C#; the later instance methods only
                // read it back. The insert and this update run without a transaction, so a failure
                // here leaves the new BACKUP_PATH row in place while Verze stays unchanged.
                cmd.CommandText = "update Promenne set Hodnota=2 where Nazev='Verze'";
                cmd.ExecuteNonQuery();
                // _version is taken from the database, not set to the literal 2. It therefore
                // shows what the row really holds after the update.
                cmd.CommandText = "select Hodnota from Promenne where Nazev = 'Verze'";
                SqlDataReader rdr = cmd.ExecuteReader();
                // If no Verze row exists, Read returns false and _version keeps its earlier value.
                // GetInt32 needs a non-null int in Hodnota; a NULL or another SQL type throws into
                // the catch below. Only the first row is used if the name repeats.
                if (rdr.Read()) _version = rdr.GetInt32(0);
                // The reader is closed before its connection. When anything above throws, control
                // goes straight to the catch and neither close is reached.
                rdr.Close();
                con.Close();
            }
            catch(Exception ex)
            {
                // The error entry carries the same tag plus ex.Message only; the stack trace is
                // not written to the log.
                if (_logFile != null)
                {
                    _logFile.Add(new LogItem(EventLevel.Error, this, "#0089 - UpgradeToVersion2()\r\n" + ex.Message));
                }
                // A bare throw hands the original exception to the caller with its stack trace
                // intact.
                throw;
            }
        }



        /// <summary>
        /// Upgraduje danou databázi na verzi č. 3
        /// Před voláním této funkce by se nejprve neměla již zvýšená hodnota Verze načíst z dané databáze
        /// </summary>
        public void UpgradeToVersion3()
        {

            // Same optional logging as in version 2: without a log file, the step runs without any
            // entries.
            if (_logFile != null)
            {
                // Each step has its own tag; #008A marks version 3 in both the info and the error
                // entry.
                _logFile.Add(new LogItem(EventLevel.Info, this, "#008A - UpgradeToVersion3()"));
            }
            
            try
            {
                // The loader gets the script named by ScriptInfo.nAdministrator_v3_CreateFileName,
                // read as ZippedText, and this instance's connection string.
                ScriptLoader scriptLoader = new ScriptLoader(ScriptInfo.nAdministrator_v3_CreateFileName, ScriptLoader.ScriptFileTypes.ZippedText, _connectionString);
                // The calls go load, open, run, close. Script.Count is read only after LoadScript,
                // and every ExecSubscript runs between OpenConnection and CloseConnection on the
                // loader's own connection.
                scriptLoader.LoadScript();
                scriptLoader.OpenConnection();
                // Subscripts run one at a time in index order, from 0 to Count - 1. An empty
                // script runs nothing. The first subscript that throws ends the loop, so later
                // subscripts and CloseConnection are skipped and the catch takes over.
                for (int i = 0; i < scriptLoader.Script.Count; i++) scriptLoader.ExecSubscript(i);
                scriptLoader.CloseConnection();

                // A second connection reads the version, because the loader's connection has
                // already been closed by this point.
                SqlConnection con = new SqlConnection(_connectionString);
                SqlCommand cmd = new SqlCommand();
                cmd.Connection = con;
                // This method never writes Verze. The value read back is whatever the script left
                // in Promenne, so _version ends up equal to that stored value.
                cmd.CommandText = "select Hodnota from Promenne where Nazev = 'Verze'";
                con.Open();
                SqlDataReader rdr = cmd.ExecuteReader();
                // When no Verze row exists, _version is left at the value it had before the call.
                if (rdr.Read()) _version = rdr.GetInt32(0);
                rdr.Close();
                con.Close();
            }
            catch (Exception ex)
            {
                if (_logFile != null)
                {
                    // The failure is logged under #008A with the exception message, then rethrown
                    // below.
                    _logFile.Add(new LogItem(EventLevel.Error, this, "#008A - UpgradeToVersion3()\r\n" + ex.Message));
                }
                // The bare throw keeps the original exception and stack trace for the caller.
                throw;
            }
        }

        /// <summary>
        /// Upgraduje danou databázi na verzi č. 3
        /// </summary>
        /// <param name="connectionString">Připojovací řetězec k databázi</param>
        public static void UpgradeToVersion3(string connectionString)
        {
            // This overload serves callers without an IDDatabase instance. It runs the same
            // version 3 script against the given connection string, but it neither logs nor reads
            // Verze, so no instance's _version is refreshed.
            try
            {
                // connectionString goes straight to the loader and is not checked here for null or
                // empty.
                ScriptLoader scriptLoader = new ScriptLoader(ScriptInfo.nAdministrator_v3_CreateFileName, ScriptLoader.ScriptFileTypes.ZippedText, connectionString);
                scriptLoader.LoadScript();
                scriptLoader.OpenConnection();
                for (int i = 0; i < scriptLoader.Script.Count; i++) scriptLoader.ExecSubscript(i);
                scriptLoader.CloseConnection();
            }
            catch (Exception ex)
            {
                // throw ex rethrows the same exception object, and its stack trace then begins at
                // this line. Nothing is logged, since a static method has no _logFile.
                throw ex;
            }
        }

        /// <summary>
        /// Upgraduje danou databázi na verzi č. 4
        /// Před voláním této funkce by se nejprve neměla již zvýšená hodnota Verze načíst z dané databáze
        /// </summary>
        public void UpgradeToVersion4()
        {

            // Tag #008B marks version 4 in the info entry here and in the error entry below.
            if (_logFile != null)
            {
                _logFile.Add(new LogItem(EventLevel.Info, this, "#008B - UpgradeToVersion4()"));
            }

            try
            {
                // Runs the version 4 script with the same load, open, run-by-index, close sequence
                // as UpgradeToVersion3.
                ScriptLoader scriptLoader = new ScriptLoader(ScriptInfo.nAdministrator_v4_CreateFileName, ScriptLoader.ScriptFileTypes.ZippedText, _connectionString);
                scriptLoader.LoadScript();
                scriptLoader.OpenConnection();
                // A throwing subscript ends the step at once, so later subscripts do not run and
                // the loader's CloseConnection is not called.
                for (int i = 0; i < scriptLoader.Script.Count; i++) scriptLoader.ExecSubscript(i);
                scriptLoader.CloseConnection();

                SqlConnection con = new SqlConnection(_connectionString);
                SqlCommand cmd = new SqlCommand();
                cmd.Connection = con;
                // The connection is opened before CommandText is set, which behaves the same as
                // setting CommandText first.
                con.Open();
                cmd.CommandText = "select Hodnota from Promenne where Nazev = 'Verze'";
                SqlDataReader rdr = cmd.ExecuteReader();
                // _version takes whatever the version 4 script stored in Verze, or keeps its old
                // value when no row is returned.
                if (rdr.Read()) _version = rdr.GetInt32(0);
                rdr.Close();
                con.Close();
            }
            catch (Exception ex)
            {
                if (_logFile != null)
                {
                    _logFile.Add(new LogItem(EventLevel.Error, this, "#008B - UpgradeToVersion4()\r\n" + ex.Message));
                }
                // The exception is rethrown unchanged after logging.
                throw;
            }
        }

        /// <summary>
        /// Upgraduje danou databázi na verzi č. 4
        /// </summary>
        /// <param name="connectionString">Připojovací řetězec k databázi</param>
        public static void UpgradeToVersion4(string connectionString)
        {
            // Same as the instance method for version 4, without logging or version read-back.
            try
            {
                ScriptLoader scriptLoader = new ScriptLoader(ScriptInfo.nAdministrator_v4_CreateFileName, ScriptLoader.ScriptFileTypes.ZippedText, connectionString);
                scriptLoader.LoadScript();
                scriptLoader.OpenConnection();
                for (int i = 0; i < scriptLoader.Script.Count; i++) scriptLoader.ExecSubscript(i);
                scriptLoader.CloseConnection();
            }
            catch (Exception ex)
            {
                // The exception is passed on as is, with no log entry.
                throw ex;
            }
        }

        /// <summary>
        /// Upgraduje danou databázi na verzi č. 5
        /// Před voláním této funkce by se nejprve neměla již zvýšená hodnota Verze načíst z dané databáze
        /// </summary>
        public void UpgradeToVersion5()
        {

            // Tag #008C marks version 5.
            if (_logFile != null)
            {
                _logFile.Add(new LogItem(EventLevel.Info, this, "#008C - UpgradeToVersion5()"));
            }

            try
            {
                // Runs the version 5 script through ScriptLoader, in the same order as the earlier
                // steps.
                ScriptLoader scriptLoader = new ScriptLoader(ScriptInfo.nAdministrator_v5_CreateFileName, ScriptLoader.ScriptFileTypes.ZippedText, _connectionString);
                scriptLoader.LoadScript();
                scriptLoader.OpenConnection();
                // Subscripts run in index order; an empty script leaves the database untouched,
                // but Verze is still read back afterwards.
                for (int i = 0; i < scriptLoader.Script.Count; i++) scriptLoader.ExecSubscript(i);
                scriptLoader.CloseConnection();

                SqlConnection con = new SqlConnection(_connectionString);
                SqlCommand cmd = new SqlCommand();
                cmd.Connection = con;
                con.Open();
                cmd.CommandText = "select Hodnota from Promenne where Nazev = 'Verze'";
                SqlDataReader rdr = cmd.ExecuteReader();
                // Only the read-back sets _version. If the script did not change Verze, _version
                // returns to the old number.
                if (rdr.Read()) _version = rdr.GetInt32(0);
                rdr.Close();
                con.Close();
            }
            catch (Exception ex)
            {
                if (_logFile != null)
                {
                    _logFile.Add(new LogItem(EventLevel.Error, this, "#008C - UpgradeToVersion5()\r\n" + ex.Message));
                }
                // The exception is rethrown unchanged after the error entry.
                throw;
            }
        }

        /// <summary>
        /// Upgraduje danou databázi na verzi č. 5
        /// </summary>
        /// <param name="connectionString">Připojovací řetězec k databázi</param>
        public static void UpgradeToVersion5(string connectionString)
        {
            // Runs the version 5 script on the given connection; no _version field is touched.
            try
            {
                ScriptLoader scriptLoader = new ScriptLoader(ScriptInfo.nAdministrator_v5_CreateFileName, ScriptLoader.ScriptFileTypes.ZippedText, connectionString);
                scriptLoader.LoadScript();
                scriptLoader.OpenConnection();
                for (int i = 0; i < scriptLoader.Script.Count; i++) scriptLoader.ExecSubscript(i);
                scriptLoader.CloseConnection();
            }
            catch (Exception ex)
            {
                // The exception is passed on to the caller without logging.
                throw ex;
            }
        }

        /// <summary>
        /// Upgraduje danou databázi na verzi č. 6
        /// Před voláním této funkce by se nejprve neměla již zvýšená hodnota Verze načíst z dané databáze
        /// </summary>
        public void UpgradeToVersion6()
        {

            // Tag #008D marks version 6.
            if (_logFile != null)
            {
                _logFile.Add(new LogItem(EventLevel.Info, this, "#008D - UpgradeToVersion6()"));
            }

            try
            {
                // Runs the version 6 script with this instance's connection string, as ZippedText.
                ScriptLoader scriptLoader = new ScriptLoader(ScriptInfo.nAdministrator_v6_CreateFileName, ScriptLoader.ScriptFileTypes.ZippedText, _connectionString);
                scriptLoader.LoadScript();
                scriptLoader.OpenConnection();
                // A failure in any subscript stops the step before the version read-back, so
                // _version stays as it was.
                for (int i = 0; i < scriptLoader.Script.Count; i++) scriptLoader.ExecSubscript(i);
                scriptLoader.CloseConnection();

                SqlConnection con = new SqlConnection(_connectionString);
                SqlCommand cmd = new SqlCommand();
                cmd.Connection = con;
                con.Open();
                cmd.CommandText = "select Hodnota from Promenne where Nazev = 'Verze'";
                SqlDataReader rdr = cmd.ExecuteReader();
                // _version becomes the stored Verze value; no row means no change.
                if (rdr.Read()) _version = rdr.GetInt32(0);
                rdr.Close();
                con.Close();
            }
            catch (Exception ex)
            {
                if (_logFile != null)
                {
                    _logFile.Add(new LogItem(EventLevel.Error, this, "#008D - UpgradeToVersion6()\r\n" + ex.Message));
                }
                // The exception is rethrown unchanged after logging.
                throw;
            }
        }

        /// <summary>
        /// Upgraduje danou databázi na verzi č. 6
        /// </summary>
        /// <param name="connectionString">Připojovací řetězec k databázi</param>
        public static void UpgradeToVersion6(string connectionString)
        {
            // Static form of the version 6 step: script only, no log, no version read-back.
            try
            {
                ScriptLoader scriptLoader = new ScriptLoader(ScriptInfo.nAdministrator_v6_CreateFileName, ScriptLoader.ScriptFileTypes.ZippedText, connectionString);
                scriptLoader.LoadScript();
                scriptLoader.OpenConnection();
                for (int i = 0; i < scriptLoader.Script.Count; i++) scriptLoader.ExecSubscript(i);
                scriptLoader.CloseConnection();
            }
            catch (Exception ex)
            {
                // The exception is passed on to the caller without logging.
                throw ex;
            }
        }

        /// <summary>
        /// Upgraduje danou databázi na verzi č. 7
        /// Před voláním této funkce by se nejprve neměla již zvýšená hodnota Verze načíst z dané databáze
        /// </summary>
        public void UpgradeToVersion7()
        {
            // Tag #008E marks version 7.
            if (_logFile != null)
            {
                _logFile.Add(new LogItem(EventLevel.Info, this, "#008E - UpgradeToVersion7()"));
            }

            try
            {
                // Runs the version 7 script with the same load, open, run, close sequence.
                ScriptLoader scriptLoader = new ScriptLoader(ScriptInfo.nAdministrator_v7_CreateFileName, ScriptLoader.ScriptFileTypes.ZippedText, _connectionString);
                scriptLoader.LoadScript();
                scriptLoader.OpenConnection();
                // Each index from 0 to Script.Count - 1 is run once, in order.
                for (int i = 0; i < scriptLoader.Script.Count; i++) scriptLoader.ExecSubscript(i);
                scriptLoader.CloseConnection();

                SqlConnection con = new SqlConnection(_connectionString);
                SqlCommand cmd = new SqlCommand();
                cmd.Connection = con;
                // Here CommandText is set before Open, which has the same effect as the reverse
                // order used elsewhere.
                cmd.CommandText = "select Hodnota from Promenne where Nazev = 'Verze'";
                con.Open();
                SqlDataReader rdr = cmd.ExecuteReader();
                // _version follows the Verze row as left by the script.
                if (rdr.Read()) _version = rdr.GetInt32(0);
                rdr.Close();
                con.Close();
            }
            catch (Exception ex)
            {
                if (_logFile != null)
                {
                    _logFile.Add(new LogItem(EventLevel.Error, this, "#008E - UpgradeToVersion7()\r\n" + ex.Message));
                }
                // The exception is rethrown unchanged after logging.
                throw;
            }

        }

        /// <summary>
        /// Upgraduje danou databázi na verzi č. 7
        /// </summary>
        /// <param name="connectionString">Připojovací řetězec k databázi</param>
        public static void UpgradeToVersion7(string connectionString)
        {
            // Runs the version 7 script for a bare connection string; callers holding an instance
            // must refresh _version themselves.
            try
            {
                ScriptLoader scriptLoader = new ScriptLoader(ScriptInfo.nAdministrator_v7_CreateFileName, ScriptLoader.ScriptFileTypes.ZippedText, connectionString);
                scriptLoader.LoadScript();
                scriptLoader.OpenConnection();
                for (int i = 0; i < scriptLoader.Script.Count; i++) scriptLoader.ExecSubscript(i);
                scriptLoader.CloseConnection();
            }
            catch (Exception ex)
            {
                // The exception is passed on to the caller without logging.
                throw ex;
            }
        }


        /// <summary>
        /// Upgraduje danou databázi na verzi č. 8
        /// Před voláním této funkce by se nejprve neměla již zvýšená hodnota Verze načíst z dané databáze
        /// </summary>
        public void UpgradeToVersion8()
        {
            // Tag #008F marks version 8.
            if (_logFile != null)
            {
                _logFile.Add(new LogItem(EventLevel.Info, this, "#008F - UpgradeToVersion8()"));
            }

            try
            {
                // Runs the version 8 script through ScriptLoader.
                ScriptLoader scriptLoader = new ScriptLoader(ScriptInfo.nAdministrator_v8_CreateFileName, ScriptLoader.ScriptFileTypes.ZippedText, _connectionString);
                scriptLoader.LoadScript();
                scriptLoader.OpenConnection();
                // The first failing subscript ends the loop; earlier subscripts already executed
                // are not undone here.
                for (int i = 0; i < scriptLoader.Script.Count; i++) scriptLoader.ExecSubscript(i);
                scriptLoader.CloseConnection();

                SqlConnection con = new SqlConnection(_connectionString);
                SqlCommand cmd = new SqlCommand();
                cmd.Connection = con;
                con.Open();
                cmd.CommandText = "select Hodnota from Promenne where Nazev = 'Verze'";
                SqlDataReader rdr = cmd.ExecuteReader();
                // A NULL Hodnota makes GetInt32 throw, which is logged and rethrown like a script
                // failure.
                if (rdr.Read()) _version = rdr.GetInt32(0);
                rdr.Close();
                con.Close();
            }
            catch (Exception ex)
            {
                if (_logFile != null)
                {
                    _logFile.Add(new LogItem(EventLevel.Error, this, "#008F - UpgradeToVersion8()\r\n" + ex.Message));
                }
                // The exception is rethrown unchanged after logging.
                throw;
            }

        }

        /// <summary>
        /// Upgraduje danou databázi na verzi č. 8
        /// </summary>
        /// <param name="connectionString">Připojovací řetězec k databázi</param>
        public static void UpgradeToVersion8(string connectionString)
        {
            // Static version 8 step: script only, against the given connection string.
            try
            {
                ScriptLoader scriptLoader = new ScriptLoader(ScriptInfo.nAdministrator_v8_CreateFileName, ScriptLoader.ScriptFileTypes.ZippedText, connectionString);
                scriptLoader.LoadScript();
                scriptLoader.OpenConnection();
                for (int i = 0; i < scriptLoader.Script.Count; i++) scriptLoader.ExecSubscript(i);
                scriptLoader.CloseConnection();
            }
            catch (Exception ex)
            {
                // The exception is passed on to the caller without logging.
                throw ex;
            }
        }

        /// <summary>
        /// Upgraduje danou databázi na verzi č. 9
        /// Před voláním této funkce by se nejprve neměla již zvýšená hodnota Verze načíst z dané databáze
        /// </summary>
        public void UpgradeToVersion9()
        {

            // Tag #0090 marks version 9.
            if (_logFile != null)
            {
                _logFile.Add(new LogItem(EventLevel.Info, this, "#0090 - UpgradeToVersion9()"));
            }

            try
            {
                // Runs the version 9 script with this instance's connection string.
                ScriptLoader scriptLoader = new ScriptLoader(ScriptInfo.nAdministrator_v9_CreateFileName, ScriptLoader.ScriptFileTypes.ZippedText, _connectionString);
                scriptLoader.LoadScript();
                scriptLoader.OpenConnection();
                // Subscripts run strictly one after another, in index order.
                for (int i = 0; i < scriptLoader.Script.Count; i++) scriptLoader.ExecSubscript(i);
                scriptLoader.CloseConnection();

                SqlConnection con = new SqlConnection(_connectionString);
                SqlCommand cmd = new SqlCommand();
                cmd.Connection = con;
                con.Open();
                cmd.CommandText = "select Hodnota from Promenne where Nazev = 'Verze'";
                SqlDataReader rdr = cmd.ExecuteReader();
                // _version is refreshed from the Verze row; it is unchanged when no row is found.
                if (rdr.Read()) _version = rdr.GetInt32(0);
                rdr.Close();
                con.Close();
            }
            catch (Exception ex)
            {
                if (_logFile != null)
                {
                    _logFile.Add(new LogItem(EventLevel.Error, this, "#0090 - UpgradeToVersion9()\r\n" + ex.Message));
                }
                // The exception is rethrown unchanged after logging.
                throw;
            }
        }

        /// <summary>
        /// Upgraduje danou databázi na verzi č. 9
        /// </summary>
        /// <param name="connectionString">Připojovací řetězec k databázi</param>
        public static void UpgradeToVersion9(string connectionString)
        {
            // Static version 9 step without logging or version read-back.
            try
            {
                ScriptLoader scriptLoader = new ScriptLoader(ScriptInfo.nAdministrator_v9_CreateFileName, ScriptLoader.ScriptFileTypes.ZippedText, connectionString);
                scriptLoader.LoadScript();
                scriptLoader.OpenConnection();
                for (int i = 0; i < scriptLoader.Script.Count; i++) scriptLoader.ExecSubscript(i);
                scriptLoader.CloseConnection();
            }
            catch (Exception ex)
            {
                // The exception is passed on to the caller without logging.
                throw ex;
            }
        }


        /// <summary>
        /// Upgraduje danou databázi na verzi č. 10
        /// Před voláním této funkce by se nejprve neměla již zvýšená hodnota Verze načíst z dané databáze
        /// </summary>
        public void UpgradeToVersion10()
        {

            // Tag #0091 marks version 10.
            if (_logFile != null)
            {
                _logFile.Add(new LogItem(EventLevel.Info, this, "#0091 - UpgradeToVersion10()"));
            }

            try
            {
                // Runs the version 10 script through ScriptLoader, in the same order as the
                // earlier steps.
                ScriptLoader scriptLoader = new ScriptLoader(ScriptInfo.nAdministrator_v10_CreateFileName, ScriptLoader.ScriptFileTypes.ZippedText, _connectionString);
                scriptLoader.LoadScript();
                scriptLoader.OpenConnection();
                // An empty script runs no subscripts, and the method goes straight on to reading
                // Verze.
                for (int i = 0; i < scriptLoader.Script.Count; i++) scriptLoader.ExecSubscript(i);
                scriptLoader.CloseConnection();

                SqlConnection con = new SqlConnection(_connectionString);
                SqlCommand cmd = new SqlCommand();
                cmd.Connection = con;
                con.Open();
                cmd.CommandText = "select Hodnota from Promenne where Nazev = 'Verze'";
                SqlDataReader rdr = cmd.ExecuteReader();
                // _version takes the stored Verze value, which this method itself never writes.
                if (rdr.Read()) _version = rdr.GetInt32(0);
                rdr.Close();
                con.Close();
            }
            catch (Exception ex)
            {
                if (_logFile != null)
                {
                    _logFile.Add(new LogItem(EventLevel.Error, this, "#0091 - UpgradeToVersion10()\r\n" + ex.Message));
                }
                // The exception is rethrown unchanged after logging.
                throw;
            }
        }

        /// <summary>
        /// Upgraduje danou databázi na verzi č. 10
        /// </summary>
        /// <param name="connectionString">Připojovací řetězec k databázi</param>
        public static void UpgradeToVersion10(string connectionString)
        {
            // Static version 10 step: runs the script only, with no instance state.
            try
            {
                ScriptLoader scriptLoader = new ScriptLoader(ScriptInfo.nAdministrator_v10_CreateFileName, ScriptLoader.ScriptFileTypes.ZippedText, connectionString);
                scriptLoader.LoadScript();
                scriptLoader.OpenConnection();
                for (int i = 0; i < scriptLoader.Script.Count; i++) scriptLoader.ExecSubscript(i);
                scriptLoader.CloseConnection();
            }
            catch (Exception ex)
            {
                // The exception is passed on to the caller without logging.
                throw ex;
            }
        }

        /// <summary>
        /// Upgraduje danou databázi na verzi č. 11
        /// Před voláním této funkce by se nejprve neměla již zvýšená hodnota Verze načíst z dané databáze
        /// </summary>
        public void UpgradeToVersion11()
        {
            
            // Tag #0092 marks version 11.
            if (_logFile != null)
            {
                _logFile.Add(new LogItem(EventLevel.Info, this, "#0092 - UpgradeToVersion11()"));
            }

            try
            {
                // Runs the version 11 script with the same ZippedText loader sequence.
                ScriptLoader scriptLoader = new ScriptLoader(ScriptInfo.nAdministrator_v11_CreateFileName, ScriptLoader.ScriptFileTypes.ZippedText, _connectionString);
                scriptLoader.LoadScript();
                scriptLoader.OpenConnection();
                // A failing subscript skips the rest of the script and the read-back, and control
                // goes to the catch.
                for (int i = 0; i < scriptLoader.Script.Count; i++) scriptLoader.ExecSubscript(i);
                scriptLoader.CloseConnection();

                SqlConnection con = new SqlConnection(_connectionString);
                SqlCommand cmd = new SqlCommand();
                cmd.Connection = con;
                con.Open();
                cmd.CommandText = "select Hodnota from Promenne where Nazev = 'Verze'";
                SqlDataReader rdr = cmd.ExecuteReader();
                // _version reflects Verze as the script left it.
                if (rdr.Read()) _version = rdr.GetInt32(0);
                rdr.Close();
                con.Close();
            }
            catch (Exception ex)
            {
                if (_logFile != null)
                {
                    _logFile.Add(new LogItem(EventLevel.Error, this, "#0092 - UpgradeToVersion11()\r\n" + ex.Message));
                }
                // The exception is rethrown unchanged after logging.
                throw;
            }
        }

        /// <summary>
        /// Upgraduje danou databázi na verzi č. 11
        /// </summary>
        /// <param name="connectionString">Připojovací řetězec k databázi</param>
        public static void UpgradeToVersion11(string connectionString)
        {
            // Static version 11 step against the given connection string.
            try
            {
                ScriptLoader scriptLoader = new ScriptLoader(ScriptInfo.nAdministrator_v11_CreateFileName, ScriptLoader.ScriptFileTypes.ZippedText, connectionString);
                scriptLoader.LoadScript();
                scriptLoader.OpenConnection();
                for (int i = 0; i < scriptLoader.Script.Count; i++) scriptLoader.ExecSubscript(i);
                scriptLoader.CloseConnection();
            }
            catch (Exception ex)
            {
                // The exception is passed on to the caller without logging.
                throw ex;
            }
        }

        /// <summary>
        /// Upgraduje danou databázi na verzi č. 12
        /// Před voláním této funkce by se nejprve neměla již zvýšená hodnota Verze načíst z dané databáze
        /// </summary>
        public void UpgradeToVersion12()
        {
           
            // Tag #0093 marks version 12.
            if (_logFile != null)
            {
                _logFile.Add(new LogItem(EventLevel.Info, this, "#0093 - UpgradeToVersion12()"));
            }

            try
            {
                // Runs the version 12 script through ScriptLoader.
                ScriptLoader scriptLoader = new ScriptLoader(ScriptInfo.nAdministrator_v12_CreateFileName, ScriptLoader.ScriptFileTypes.ZippedText, _connectionString);
                scriptLoader.LoadScript();
                scriptLoader.OpenConnection();
                // Subscripts execute once each, in index order.
                for (int i = 0; i < scriptLoader.Script.Count; i++) scriptLoader.ExecSubscript(i);
                scriptLoader.CloseConnection();

                SqlConnection con = new SqlConnection(_connectionString);
                SqlCommand cmd = new SqlCommand();
                cmd.Connection = con;
                con.Open();
                cmd.CommandText = "select Hodnota from Promenne where Nazev = 'Verze'";
                SqlDataReader rdr = cmd.ExecuteReader();
                // No Verze row leaves _version at its earlier value; otherwise it becomes the
                // stored int.
                if (rdr.Read()) _version = rdr.GetInt32(0);
                rdr.Close();
                con.Close();
            }
            catch (Exception ex)
            {
                if (_logFile != null)
                {
                    _logFile.Add(new LogItem(EventLevel.Error, this, "#0093 - UpgradeToVersion12()\r\n" + ex.Message));
                }
                // The exception is rethrown unchanged after logging.
                throw;
            }
        }

        /// <summary>
        /// Upgraduje danou databázi na verzi č. 12
        /// </summary>
        /// <param name="connectionString">Připojovací řetězec k databázi</param>
        public static void UpgradeToVersion12(string connectionString)
        {
            // Static version 12 step: script only, with no logging or _version update.
            try
            {
                ScriptLoader scriptLoader = new ScriptLoader(ScriptInfo.nAdministrator_v12_CreateFileName, ScriptLoader.ScriptFileTypes.ZippedText, connectionString);
                scriptLoader.LoadScript();
                scriptLoader.OpenConnection();
                for (int i = 0; i < scriptLoader.Script.Count; i++) scriptLoader.ExecSubscript(i);
                scriptLoader.CloseConnection();
            }
            catch (Exception ex)
            {
                // The exception is passed on to the caller without logging.
                throw ex;
            }
        }

        /// <summary>
        /// Upgraduje danou databázi na verzi č. 13
        /// Před voláním této funkce by se nejprve neměla již zvýšená hodnota Verze načíst z dané databáze
        /// </summary>
        public void UpgradeToVersion13()
        {
           
            // Tag #0094 marks version 13.
            if (_logFile != null)
            {
                _logFile.Add(new LogItem(EventLevel.Info, this, "#0094 - UpgradeToVersion13()"));
            }

            try
            {
                // Runs the version 13 script with this instance's connection string.
                ScriptLoader scriptLoader = new ScriptLoader(ScriptInfo.nAdministrator_v13_CreateFileName, ScriptLoader.ScriptFileTypes.ZippedText, _connectionString);
                scriptLoader.LoadScript();
                scriptLoader.OpenConnection();
                // The loop stops at the first subscript that throws.
                for (int i = 0; i < scriptLoader.Script.Count; i++) scriptLoader.ExecSubscript(i);
                scriptLoader.CloseConnection();

                SqlConnection con = new SqlConnection(_connectionString);
                SqlCommand cmd = new SqlCommand();
                cmd.Connection = con;
                con.Open();
                cmd.CommandText = "select Hodnota from Promenne where Nazev = 'Verze'";
                SqlDataReader rdr = cmd.ExecuteReader();
                // _version takes whatever the version 13 script stored in Verze.
                if (rdr.Read()) _version = rdr.GetInt32(0);
                rdr.Close();
                con.Close();
            }
            catch (Exception ex)
            {
                if (_logFile != null)
                {
                    _logFile.Add(new LogItem(EventLevel.Error, this, "#0094 - UpgradeToVersion13()\r\n" + ex.Message));
                }
                // The exception is rethrown unchanged after logging.
                throw;
            }
        }

        /// <summary>
        /// Upgraduje danou databázi na verzi č. 13
        /// </summary>
        /// <param name="connectionString">Připojovací řetězec k databázi</param>
        public static void UpgradeToVersion13(string connectionString)
        {
            // Static version 13 step for callers without an instance.
            try
            {
                ScriptLoader scriptLoader = new ScriptLoader(ScriptInfo.nAdministrator_v13_CreateFileName, ScriptLoader.ScriptFileTypes.ZippedText, connectionString);
                scriptLoader.LoadScript();
                scriptLoader.OpenConnection();
                for (int i = 0; i < scriptLoader.Script.Count; i++) scriptLoader.ExecSubscript(i);
                scriptLoader.CloseConnection();
            }
            catch (Exception ex)
            {
                // The exception is passed on to the caller without logging.
                throw ex;
            }
        }

        /// <summary>
        /// Upgraduje danou databázi na verzi č. 14
        /// Před voláním této funkce by se nejprve neměla již zvýšená hodnota Verze načíst z dané databáze
        /// </summary>
        public void UpgradeToVersion14()
        {

            // Tag #0095 marks version 14.
            if (_logFile != null)
            {
                _logFile.Add(new LogItem(EventLevel.Info, this, "#0095 - UpgradeToVersion14()"));
            }

            try
            {
                // Runs the version 14 script with the usual load, open, run, close sequence.
                ScriptLoader scriptLoader = new ScriptLoader(ScriptInfo.nAdministrator_v14_CreateFileName, ScriptLoader.ScriptFileTypes.ZippedText, _connectionString);
                scriptLoader.LoadScript();
                scriptLoader.OpenConnection();
                // Each subscript runs between the loader's open and close calls.
                for (int i = 0; i < scriptLoader.Script.Count; i++) scriptLoader.ExecSubscript(i);
                scriptLoader.CloseConnection();

                SqlConnection con = new SqlConnection(_connectionString);
                SqlCommand cmd = new SqlCommand();
                cmd.Connection = con;
                cmd.CommandText = "select Hodnota from Promenne where Nazev = 'Verze'";
                con.Open();
                SqlDataReader rdr = cmd.ExecuteReader();
                // _version is refreshed from the Verze row if one is returned.
                if (rdr.Read()) _version = rdr.GetInt32(0);
                rdr.Close();
                con.Close();
            }
            catch (Exception ex)
            {
                if(_logFile!=null)
                {
                    _logFile.Add(new LogItem(EventLevel.Error, this, "#0095 - UpgradeToVersion14()\r\n" + ex.Message));
                }
                // The exception is rethrown unchanged after logging.
                throw;
            }
        }

        /// <summary>
        /// Upgraduje danou databázi na verzi č. 14
        /// </summary>
        /// <param name="connectionString">Připojovací řetězec k databázi</param>
        public static void UpgradeToVersion14(string connectionString)
        {
            // Static version 14 step: script only.
            try
            {
                ScriptLoader scriptLoader = new ScriptLoader(ScriptInfo.nAdministrator_v14_CreateFileName, ScriptLoader.ScriptFileTypes.ZippedText, connectionString);
                scriptLoader.LoadScript();
                scriptLoader.OpenConnection();
                for (int i = 0; i < scriptLoader.Script.Count; i++) scriptLoader.ExecSubscript(i);
                scriptLoader.CloseConnection();
            }
            catch (Exception ex)
            {
                // The exception is passed on to the caller without logging.
                throw ex;
            }
        }

        /// <summary>
        /// Upgraduje danou databázi na verzi č. 15
        /// Před voláním této funkce by se nejprve neměla již zvýšená hodnota Verze načíst z dané databáze
        /// </summary>
        public void UpgradeToVersion15()
        {

            // Tag #0096 marks version 15.
            if (_logFile != null)
            {
                _logFile.Add(new LogItem(EventLevel.Info, this, "#0096 - UpgradeToVersion15()"));
            }

            try
            {
                // Runs the version 15 script through ScriptLoader.
                ScriptLoader scriptLoader = new ScriptLoader(ScriptInfo.nAdministrator_v15_CreateFileName, ScriptLoader.ScriptFileTypes.ZippedText, _connectionString);
                scriptLoader.LoadScript();
                scriptLoader.OpenConnection();
                // A failing subscript ends the step before Verze is read.
                for (int i = 0; i < scriptLoader.Script.Count; i++) scriptLoader.ExecSubscript(i);
                scriptLoader.CloseConnection();

                SqlConnection con = new SqlConnection(_connectionString);
                SqlCommand cmd = new SqlCommand();
                cmd.Connection = con;
                cmd.CommandText = "select Hodnota from Promenne where Nazev = 'Verze'";
                con.Open();
                SqlDataReader rdr = cmd.ExecuteReader();
                // _version becomes the stored Verze value, or stays unchanged when no row comes
                // back.
                if (rdr.Read()) _version = rdr.GetInt32(0);
                rdr.Close();
                con.Close();
            }
            catch (Exception ex)
            {
                if (_logFile != null)
                {
                    _logFile.Add(new LogItem(EventLevel.Error, this, "#0096 - UpgradeToVersion15()\r\n" + ex.Message));
                }
                // Unlike the other instance methods, this one uses throw ex, so the rethrown
                // exception's stack trace begins at this line.
                throw ex;
            }
        }

        /// <summary>
        /// Upgraduje danou databázi na verzi č. 15
        /// </summary>
        /// <param name="connectionString">Připojovací řetězec k databázi</param>
        public static void UpgradeToVersion15(string connectionString)
        {
            // Static version 15 step without logging or version read-back.
            try
            {
                ScriptLoader scriptLoader = new ScriptLoader(ScriptInfo.nAdministrator_v15_CreateFileName, ScriptLoader.ScriptFileTypes.ZippedText, connectionString);
                scriptLoader.LoadScript();
                scriptLoader.OpenConnection();
                for (int i = 0; i < scriptLoader.Script.Count; i++) scriptLoader.ExecSubscript(i);
                scriptLoader.CloseConnection();
            }
            catch (Exception ex)
            {
                // The exception is passed on to the caller without logging.
                throw ex;
            }
        }

        /// <summary>
        /// Upgraduje danou databázi na verzi č. 16
        /// Před voláním této funkce by se nejprve neměla již zvýšená hodnota Verze načíst z dané databáze
        /// </summary>
        public void UpgradeToVersion16()
        {

            // Tag #0097 marks version 16.
            if (_logFile != null)
            {
                _logFile.Add(new LogItem(EventLevel.Info, this, "#0097 - UpgradeToVersion16()"));
            }

            try
            {
                // Runs the version 16 script with this instance's connection string.
                ScriptLoader scriptLoader = new ScriptLoader(ScriptInfo.nAdministrator_v16_CreateFileName, ScriptLoader.ScriptFileTypes.ZippedText, _connectionString);
                scriptLoader.LoadScript();
                scriptLoader.OpenConnection();
                // Subscripts run in index order, from 0 to Script.Count - 1.
                for (int i = 0; i < scriptLoader.Script.Count; i++) scriptLoader.ExecSubscript(i);
                scriptLoader.CloseConnection();

                SqlConnection con = new SqlConnection(_connectionString);
                SqlCommand cmd = new SqlCommand();
                cmd.Connection = con;
                cmd.CommandText = "select Hodnota from Promenne where Nazev = 'Verze'";
                con.Open();
                SqlDataReader rdr = cmd.ExecuteReader();
                // _version follows whatever the version 16 script wrote to Verze.
                if (rdr.Read()) _version = rdr.GetInt32(0);
                rdr.Close();
                con.Close();
            }
            catch (Exception ex)
            {
                if (_logFile != null)
                {
                    _logFile.Add(new LogItem(EventLevel.Error, this, "#0097 - UpgradeToVersion16()\r\n" + ex.Message));
                }
                // The exception is rethrown unchanged after logging.
                throw;
            }
        }

        /// <summary>
        /// Upgraduje danou databázi na verzi č. 16
        /// </summary>
        /// <param name="connectionString">Připojovací řetězec k databázi</param>
        public static void UpgradeToVersion16(string connectionString)
        {
            // Static version 16 step against the given connection string.
            try
            {
                ScriptLoader scriptLoader = new ScriptLoader(ScriptInfo.nAdministrator_v16_CreateFileName, ScriptLoader.ScriptFileTypes.ZippedText, connectionString);
                scriptLoader.LoadScript();
                scriptLoader.OpenConnection();
                for (int i = 0; i < scriptLoader.Script.Count; i++) scriptLoader.ExecSubscript(i);
                scriptLoader.CloseConnection();
            }
            catch (Exception ex)
            {
                // The exception is passed on to the caller without logging.
                throw ex;
            }
        }

        /// <summary>
        /// Upgraduje danou databázi na verzi č. 17
        /// Před voláním této funkce by se nejprve neměla již zvýšená hodnota Verze načíst z dané databáze
        /// </summary>
        public void UpgradeToVersion17()
        {

            // Tag #0098 marks version 17.
            if (_logFile != null)
            {
                _logFile.Add(new LogItem(EventLevel.Info, this, "#0098 - UpgradeToVersion17()"));
            }

            try
            {
                // Runs the version 17 script through ScriptLoader.
                ScriptLoader scriptLoader = new ScriptLoader(ScriptInfo.nAdministrator_v17_CreateFileName, ScriptLoader.ScriptFileTypes.ZippedText, _connectionString);
                scriptLoader.LoadScript();
                scriptLoader.OpenConnection();
                // The first throwing subscript stops the loop, and the loader's connection is then
                // left to the catch path.
                for (int i = 0; i < scriptLoader.Script.Count; i++) scriptLoader.ExecSubscript(i);
                scriptLoader.CloseConnection();

                SqlConnection con = new SqlConnection(_connectionString);
                SqlCommand cmd = new SqlCommand();
                cmd.Connection = con;
                cmd.CommandText = "select Hodnota from Promenne where Nazev = 'Verze'";
                con.Open();
                SqlDataReader rdr = cmd.ExecuteReader();
                // _version is refreshed from Verze, and keeps its value when no row exists.
                if (rdr.Read()) _version = rdr.GetInt32(0);
                rdr.Close();
                con.Close();
            }
            catch (Exception ex)
            {
                if (_logFile != null)
                {
                    _logFile.Add(new LogItem(EventLevel.Error, this, "#0098 - UpgradeToVersion17()\r\n" + ex.Message));
                }
                // The exception is rethrown unchanged after logging.
                throw;
            }
        }

        /// <summary>
        /// Upgraduje danou databázi na verzi č. 17
        /// </summary>
        /// <param name="connectionString">Připojovací řetězec k databázi</param>
        public static void UpgradeToVersion17(string connectionString)
        {
            // Static version 17 step: runs the script only, with no instance state touched.
            try
            {
                ScriptLoader scriptLoader = new ScriptLoader(ScriptInfo.nAdministrator_v17_CreateFileName, ScriptLoader.ScriptFileTypes.ZippedText, connectionString);
                scriptLoader.LoadScript();
                scriptLoader.OpenConnection();
                for (int i = 0; i < scriptLoader.Script.Count; i++) scriptLoader.ExecSubscript(i);
                scriptLoader.CloseConnection();
            }
            catch (Exception ex)
            {
                // The exception is passed on to the caller without logging.
                throw ex;
            }
        }

        /// <summary>
        /// Upgraduje danou databázi na verzi č. 18
        /// Před voláním této funkce by se nejprve neměla již zvýšená hodnota Verze načíst z dané databáze
        /// </summary>
        public void UpgradeToVersion18()
        {

            // Tag #0099 marks version 18, the highest step in this class.
            if (_logFile != null)
            {
                _logFile.Add(new LogItem(EventLevel.Info, this, "#0099 - UpgradeToVersion18()"));
            }

            try
            {
                // Runs the version 18 script with the same load, open, run-by-index, close
                // sequence.
                ScriptLoader scriptLoader = new ScriptLoader(ScriptInfo.nAdministrator_v18_CreateFileName, ScriptLoader.ScriptFileTypes.ZippedText, _connectionString);
                scriptLoader.LoadScript();
                scriptLoader.OpenConnection();
                // An empty script runs nothing; a throwing subscript ends the step.
                for (int i = 0; i < scriptLoader.Script.Count; i++) scriptLoader.ExecSubscript(i);
                scriptLoader.CloseConnection();

                SqlConnection con = new SqlConnection(_connectionString);
                SqlCommand cmd = new SqlCommand();
                cmd.Connection = con;
                cmd.CommandText = "select Hodnota from Promenne where Nazev = 'Verze'";
                con.Open();
                SqlDataReader rdr = cmd.ExecuteReader();
                // _version ends at whatever the version 18 script left in Verze, or at its old
                // value when no row exists.
                if (rdr.Read()) _version = rdr.GetInt32(0);
                rdr.Close();
                con.Close();
            }
            catch (Exception ex)
            {
                if (_logFile != null)
                {
                    _logFile.Add(new LogItem(EventLevel.Error, this, "#0099 - UpgradeToVersion18()\r\n" + ex.Message));
                }
                // The exception is rethrown unchanged after logging, so the caller sees the
                // original error.
                throw;
            }
        }
    }
}
