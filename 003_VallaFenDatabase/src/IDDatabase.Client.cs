/*
 * Runs schema checks, database and server information queries, and login and permission management
 * against SQL Server. The query methods here each open their own connection from
 * _connectionString, while the shared _connection is touched only by Connection, ConnectionString
 * and Close. Open reads the schema version into _version, and for newer schemas also the
 * server-supported version. AddDatabaseUser chains sp_grantlogin, sp_grantdbaccess and GrantAll,
 * and revokes the database user again through DeleteDatabaseUser when GrantAll reports an error.
 * Most methods log a verbose entry when called and an error entry when a call fails; some rethrow,
 * while the user-management methods return the error message or false instead.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data.SqlClient;
using System.Data;
using RALLARIO.LogFile;
using VallaFen.Core;

namespace VallaFen.Database
{
    public partial class IDDatabase
    {

        #region Functions

        #region Database functions

        /// <summary>
        /// Reports whether a user table named Dochazka_VkladaniStavu exists by asking sysobjects
        /// for type 'U'. The script selects a literal 1 or 0, so the scalar comes back as an int
        /// and the cast matches it. Errors are logged and rethrown rather than turned into false.
        /// </summary>
        public bool AutoTAStatusInsertSupportInstalled()
        {
            if (_logFile != null) _logFile.Add(new LogItem(EventLevel.Verbose, this, "#0001 - AutoTAStatusInsertSupportInstalled()"));

            bool result = false;
            SqlConnection connection = new SqlConnection(_connectionString);
            SqlCommand command = new SqlCommand();
            command.Connection = connection;

            try
            {
                connection.Open();
                command.CommandText = @"
                    if exists (select name from sysobjects where name = 'Dochazka_VkladaniStavu' and type = 'U')
                    begin
	                    select 1
                    end
                    else
                    begin
	                    select 0
                    end";

                result = ((int)command.ExecuteScalar() == 1);

                connection.Close();
            }
            catch (Exception e)
            {
                if (_logFile != null) _logFile.Add(new LogItem(EventLevel.Error, this, "#0001 - AutoTAStatusInsertSupportInstalled()\r\n" + e.Message));
                throw;
            }

            return result;
        }

        /// <summary>
        /// Open phase1 - read and check database version
        /// </summary>
        public void Open()
        {
            if (_logFile != null) _logFile.Add(new LogItem(EventLevel.Verbose, this, "#0002 - Open()"));

            try
            {
                SqlConnection connection = new SqlConnection(_connectionString);
                connection.Open();

                SqlCommand command = new SqlCommand();
                command.Connection = connection;
                // GetInt32 requires Hodnota to come back as an int. When Promenne has no 'Verze'
                // row, _version keeps whatever value it held before.
                command.CommandText = "select Hodnota from Promenne where Nazev = 'Verze'";
                SqlDataReader reader = command.ExecuteReader();

                if (reader.Read())
                {
                    _version = reader.GetInt32(0);
                }
                reader.Close();

                // APSServerDBVersion is read only for schema versions above 38: version 38 leaves
                // _serverSupportedDatabaseVersion untouched, while 39 loads it. The same command
                // is reused with new text only after the first reader is closed, because a command
                // cannot run again while its reader is open.
                if (_version > 38)
                {
                    command.CommandText = "select Hodnota from Promenne where Nazev = 'APSServerDBVersion'";
                    reader = command.ExecuteReader();
                    if (reader.Read())
                    {
                        _serverSupportedDatabaseVersion = reader.GetInt32(0);
                    }
                    reader.Close();
                }

                connection.Close();
            }
            catch (Exception e)
            {
                if (_logFile != null) _logFile.Add(new LogItem(EventLevel.Error, this, "#0002 - Open()\r\n" + e.Message));
                throw;
            }

        }

        /// <summary>
        /// Close connections and streams
        /// </summary>
        public void Close()
        {
            // _logFile is static, since the static LogFile property returns it. Closing and
            // nulling it here stops logging for every IDDatabase instance, and a later constructor
            // call with enableLogin creates a fresh log.
            if (_logFile != null)
            {
                if (_logFile != null) _logFile.Add(new LogItem(EventLevel.Verbose, this, "#0003 - Close()"));
                _logFile.Close();
                _logFile = null;
            }

            // Only the shared _connection is closed here; the other methods open and close their
            // own connections.
            if (_connection.State == ConnectionState.Open)
            {
                _connection.Close();
            }
        }
        #endregion
        #region Database maintenance

        /// <summary>
        /// Úložní SQL connection, tato property slouží jako jakési zobecnění protože
        /// SQL Server zřejmě nepodporuje více kontextů v rámci jedné připojení - context object
        /// je datová struktura, která nese specifické informace pro konkrétní kontext uživatele
        /// 
        /// Toto není opravdu optimální řešení, ale jiné řešení by bylo extrémně složité, takže toto
        /// řešení je pragmatické a poměrně bezpečné
        /// </summary>
        public SqlConnection Connection
        {
            get
            {
                try
                {
                    if (_logFile != null) _logFile.Add(new LogItem(EventLevel.Verbose, this, "#0004 - Connection"));

                    // A Closed connection is replaced by a new object built from the current
                    // _connectionString, so a string set through ConnectionString while the old
                    // connection was open takes effect here. A Broken one is closed and reopened
                    // in place. Open or busy states are returned unchanged.
                    switch (_connection.State)
                    {
                        case ConnectionState.Closed:
                            _connection = new SqlConnection(_connectionString);
                            _connection.Open();
                            break;

                        case ConnectionState.Broken:
                            _connection.Close();
                            _connection.Open();
                            break;
                    }
                }
                catch (Exception e)
                {
                    if (_logFile != null) _logFile.Add(new LogItem(EventLevel.Error, this, "#0004 - Connection\r\n" + e.Message));
                    throw;
                }

                return _connection;
            }
        }

        public string ConnectionString
        {
            get
            {
                return _connectionString;
            }
            set
            {
                try
                {
                    // The field is assigned before the connection, so it keeps the new value even
                    // when SqlConnection rejects the change, which it does while open. That
                    // exception is swallowed, and _connection keeps the old string until the
                    // Connection getter finds it Closed and rebuilds it.
                    _connectionString = value;
                    _connection.ConnectionString = _connectionString;
                }
                catch
                { }
            }
        }
        #endregion
        #region Database info

        /// <summary>
        /// Vrací informace o datovém souboru databáze
        /// </summary>
        /// <returns></returns>
        public List<KeyValuePair<string, string>> DatabaseSizeInfo()
        {
            if (_logFile != null) _logFile.Add(new LogItem(EventLevel.Verbose, this, "#0005 - DatabaseSizeInfo()"));

            List<KeyValuePair<string, string>> result = new List<KeyValuePair<string, string>>();
            SqlConnection connection = new SqlConnection(_connectionString);
            SqlCommand command = new SqlCommand();
            command.Connection = connection;
            // sp_spaceused run without arguments reports on the current database.
            command.CommandText = "sp_spaceused";
            command.CommandType = CommandType.StoredProcedure;

            try
            {
                connection.Open();

                SqlDataReader reader = command.ExecuteReader();
                // Each column of each row becomes a name/value pair with the value as text, e.g.
                // ("database_size", "120.50 MB"). Only the first result set is read, since
                // NextResult is never called.
                while (reader.Read())
                {
                    for (int i = 0; i < reader.FieldCount; i++)
                    {
                        result.Add(new KeyValuePair<string, string>(reader.GetName(i), reader.GetValue(i).ToString()));
                    }
                }
                reader.Close();

                connection.Close();
            }
            catch (Exception e)
            {
                if (_logFile != null) _logFile.Add(new LogItem(EventLevel.Error, this, "#0005 - DatabaseSizeInfo()\r\n" + e.Message));
                throw;
            }

            return result;
        }

        public string[] GetDatabaseUserNames()
        {
            if (_logFile != null) _logFile.Add(new LogItem(EventLevel.Verbose, this, "#0006 - GetDatabaseUserNames()"));

            string[] result = new string[0];
            SqlConnection connection = new SqlConnection(_connectionString);
            SqlCommand command = new SqlCommand("", connection);
            command.CommandType = CommandType.StoredProcedure;
            command.CommandText = "sp_helpuser";

            try
            {
                connection.Open();
                SqlDataReader reader = command.ExecuteReader();

                System.Collections.ArrayList arrayList = new System.Collections.ArrayList();

                while (reader.Read())
                {
                    // The first column of sp_helpuser holds the user name. dbo is dropped whatever
                    // its case, so "dbo" and "DBO" are both skipped. When no users remain, the
                    // result is an empty array.
                    if (reader.GetString(0).ToUpper() != "DBO")
                        arrayList.Add(reader.GetString(0));
                }
                reader.Close();
                command.Dispose();
                connection.Close();

                result = new string[arrayList.Count];
                for (int i = 0; i < arrayList.Count; i++)
                {
                    result[i] = arrayList[i] as string;
                }
            }
            catch (Exception e)
            {
                if (_logFile != null) _logFile.Add(new LogItem(EventLevel.Error, this, "#0006 - GetDatabaseUserNames()\r\n" + e.Message));
                throw;
            }

            return result;
        }

        public string AddDatabaseUser(string domainName, string loginName, string defDBName)
        {
            if (_logFile != null) _logFile.Add(new LogItem(EventLevel.Verbose, this, "#0007 - AddDatabaseUser(string domainName, string loginName, string defDBName)"));

            try
            {
                SqlConnection connection = new SqlConnection(_connectionString);
                SqlCommand command = new SqlCommand("", connection);
                command.CommandType = CommandType.StoredProcedure;
                connection.Open();

                command.CommandText = "sp_grantlogin";
                command.Parameters.Add("@RETURN_VALUE", SqlDbType.Int).Direction = ParameterDirection.ReturnValue;
                // The Windows login is built as domain\login, e.g. "DOM" and "jane" give
                // "DOM\jane". The same name is passed to sp_grantdbaccess below.
                command.Parameters.Add("@loginame", SqlDbType.VarChar).Value = domainName + @"\" + loginName;

                command.ExecuteNonQuery();

                // A return value of 0 means the procedure succeeded. When sp_grantlogin fails, msg
                // stays empty, so the result is rsErrorStoreProcedure formatted with an empty
                // message.
                bool opOk = ((int)command.Parameters["@RETURN_VALUE"].Value == 0);
                string msg = string.Empty;

                if (opOk)
                {
                    // Parameters are cleared so the previous call's parameter set does not carry
                    // over to sp_grantdbaccess, and @RETURN_VALUE is added again.
                    command.Parameters.Clear();
                    command.CommandText = "sp_grantdbaccess";
                    command.Parameters.Add("@RETURN_VALUE", SqlDbType.Int).Direction = ParameterDirection.ReturnValue;
                    command.Parameters.Add("@loginame", SqlDbType.VarChar).Value = domainName + @"\" + loginName;
                    command.Parameters.Add("@name_in_db", SqlDbType.VarChar).Value = defDBName;

                    command.ExecuteNonQuery();

                    opOk = ((int)command.Parameters["@RETURN_VALUE"].Value == 0);
                    if (opOk)
                    {
                        // GrantAll returns an empty string on success and the exception message
                        // otherwise. On failure, the database user named defDBName is revoked
                        // again; the server login granted above is kept.
                        msg = GrantAll(defDBName);
                        if (msg != string.Empty)
                        {
                            DeleteDatabaseUser(defDBName);
                            opOk = false;
                        }
                    }
                    else
                    {
                        msg = string.Format("sp_grantdbaccess failed");
                    }
                }

                command.Dispose();
                connection.Close();

                // Success returns an empty string. An exception at any step returns its message
                // instead of throwing.
                if (opOk)
                    return "";
                else
                    return string.Format(rsErrorStoreProcedure, msg);
            }
            catch (Exception e)
            {
                if (_logFile != null) _logFile.Add(new LogItem(EventLevel.Error, this, "#0007 - AddDatabaseUser(string domainName, string loginName, string defDBName)\r\n" + e.Message));
                return e.Message;
            }
        }

        public string GrantAll(string defDBName)
        {
            if (_logFile != null) _logFile.Add(new LogItem(EventLevel.Verbose, this, "#0008 - GrantAll(string defDBName)"));

            try
            {
                SqlConnection connection = new SqlConnection(_connectionString);
                // sp_tables lists the tables and views visible to the current user. Column 3 is
                // the object type and column 2 the name, so only rows typed TABLE get a grant;
                // e.g. table Osoby and user web yield "grant all on [Osoby] to [web]".
                SqlCommand command = new SqlCommand("sp_tables", connection);
                command.CommandType = CommandType.StoredProcedure;
                System.Collections.ArrayList operations = new System.Collections.ArrayList();

                connection.Open();
                SqlDataReader reader = command.ExecuteReader();

                while (reader.Read())
                {
                    if (reader.GetString(3).ToUpper() == "TABLE")
                        operations.Add("grant all on " + QuoteIdentifier(reader.GetString(2)) + " to " + QuoteIdentifier(defDBName));
                }
                reader.Close();

                // The same command is reused for sp_stored_procedures, limited to owner dbo; its
                // CommandType is still StoredProcedure from the sp_tables call.
                command.CommandText = "sp_stored_procedures";
                command.Parameters.Add("@sp_owner", SqlDbType.VarChar).Value = "dbo";
                reader = command.ExecuteReader();
                char[] br = ";,".ToCharArray();

                while (reader.Read())
                {
                    string sproc = reader.GetString(2);
                    // Procedure names come back with a group-number suffix, so everything from the
                    // first ';' or ',' is cut off, e.g. "usp_Save;1" becomes "usp_Save".
                    sproc = sproc.Split(br)[0];
                    operations.Add("grant all on " + QuoteIdentifier(sproc) + " to " + QuoteIdentifier(defDBName));
                }

                reader.Close();
                // @sp_owner is removed before the grants run as plain text; otherwise it would be
                // sent with every grant statement.
                command.Parameters.Clear();

                // All grants are collected first and executed only after the reader is closed,
                // since the command cannot run again while its reader is open. The first failing
                // grant stops the loop, the earlier grants stay in place, and the message is
                // returned.
                for (int i = 0; i < operations.Count; i++)
                {
                    command.CommandText = (operations[i] as string);
                    command.CommandType = CommandType.Text;
                    command.ExecuteNonQuery();
                }

                connection.Close();

                return string.Empty;
            }
            catch (Exception e)
            {
                if (_logFile != null) _logFile.Add(new LogItem(EventLevel.Error, this, "#0008 - GrantAll(string defDBName)\r\n" + e.Message));
                return e.Message;
            }
        }

        /// <summary>
        /// Wraps a name in square brackets and doubles any ']' inside it, so the name cannot end
        /// the bracket early, e.g. "a]b" becomes "[a]]b]". null gives "[]".
        /// </summary>
        private static string QuoteIdentifier(string name)
        {
            return "[" + (name ?? string.Empty).Replace("]", "]]") + "]";
        }

        public bool DeleteDatabaseUser(string defDBName)
        {
            if (_logFile != null) _logFile.Add(new LogItem(EventLevel.Verbose, this, "#009 - DeleteDatabaseUser(string defDBName)"));

            try
            {
                SqlConnection connection = new SqlConnection(_connectionString);
                SqlCommand command = new SqlCommand("", connection);
                command.CommandType = CommandType.StoredProcedure;
                // sp_revokedbaccess removes the database user defDBName. The result is true only
                // when the procedure returns 0; any exception is logged and reported as false
                // rather than thrown.
                command.CommandText = "sp_revokedbaccess";
                command.Parameters.Add("@RETURN_VALUE", SqlDbType.Int).Direction = ParameterDirection.ReturnValue;
                command.Parameters.Add("@name_in_db", SqlDbType.VarChar).Value = defDBName;

                connection.Open();
                command.ExecuteNonQuery();
                bool opOk = ((int)command.Parameters["@RETURN_VALUE"].Value == 0);
                command.Dispose();
                connection.Close();

                return opOk;
            }
            catch (Exception e)
            {
                if (_logFile != null) _logFile.Add(new LogItem(EventLevel.Error, this, "#0009 - DeleteDatabaseUser(string defDBName)\r\n" + e.Message));
                return false;
            }
        }

        public string ServerName()
        {
            if (_logFile != null) _logFile.Add(new LogItem(EventLevel.Verbose, this, "#000A - ServerName()"));

            string result = string.Empty;

            try
            {
                SqlConnection connection = new SqlConnection(_connectionString);
                connection.Open();
                // Combines data source, server version and database name, e.g. "SRV1 (15.00.2000)
                // - Access".
                result = connection.DataSource + " (" + connection.ServerVersion + ") - " + connection.Database;
                connection.Close();
            }
            catch (Exception e)
            {
                if (_logFile != null) _logFile.Add(new LogItem(EventLevel.Error, this, "#000A - ServerName()\r\n" + e.Message));
                throw;
            }

            return result;
        }
        #endregion

        #region IDCard


        /// <summary>
        /// Funkce načte ID kartu a vrací nil když nebyla nalezena
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>

        public IDCard LoadIDCard(int id)
        {
            if (_logFile != null) _logFile.Add(new LogItem(EventLevel.Verbose, this, "#000B - LoadIDCard (int id)"));

            // Only Id is set before the overload fills the card in. A failure there is logged and
            // not rethrown, so the card is still checked afterwards. The card is returned only
            // when its Changed flag is clear; a set flag gives null.
            IDCard idKarta = new IDCard();
            idKarta.Id = id;

            try
            {
                LoadIDCard(idKarta);
            }
            catch (Exception e)
            {
                if (_logFile != null) _logFile.Add(new LogItem(EventLevel.Error, this, "#000B - LoadIDCard (int id)\r\n" + e.Message));
            }

            if (idKarta.Changed)
                return null;

            return idKarta;
        }
    }

    #endregion

    #endregion
}
