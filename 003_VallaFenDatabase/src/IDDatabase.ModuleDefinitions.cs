/*
 * Reads, writes and deletes network module rows in the SitoveModuly table, builds the controller
 * list from RidiciModuly with its modules and events, and fills two log lookup lists. Every method
 * opens its own SqlConnection from _connectionString. Each writes an information entry to _logFile
 * when it is set, and on any exception logs an error entry with the same tag and rethrows. The
 * schema level in _version decides which columns are selected and which stored procedure
 * parameters are sent, at the thresholds 13, 33, 51, 53, 55 and 72. Readers address columns by
 * ordinal, so every select list and its matching read block must change together.
 */
using System;
using System.Text;

using ICSharpCode.SharpZipLib.Zip;
using System.Data.SqlClient;
using VallaFen.Core;

using RALLARIO.LogFile;
using RALLARIO.Winform.Translations;

using System.Data;
using VallaFen.Utils;

namespace VallaFen.Database
{
	/// <summary>
	/// Comunication with database
	/// </summary>
	public partial class IDDatabase : VallaFen.Utils.ITranslatable
    {
        /// <summary>
        /// Loads IDModuleDefinition from the database
        /// </summary>
        /// <param name="HWModule"></param>
        /// <param name="HWController"></param>
        /// <returns></returns>
        public IDModuleDefinition LoadIDModuleDefinition(int HWModule, int HWController)
        {
            // Logging is skipped when _logFile is null; the tag #0027 is repeated in the error
            // entry below so both entries of one call can be matched.
            if (_logFile != null)
                _logFile.Add(new LogItem(EventLevel.Information, this, "#0027 - LoadIDModuleDefinition(int HWModule, int HWController)"));
            // Stays null when no row matches the controller and module pair, and that null is what
            // the caller receives.
            IDModuleDefinition moduleDefinition = null;
            try
            {
                // A new connection is created for each call; the methods share only
                // _connectionString, _version and _logFile.
                SqlConnection sqlConnection = new SqlConnection(_connectionString);
                SqlCommand sqlCommand = new SqlCommand();
                sqlCommand.Connection = sqlConnection;
                sqlCommand.CommandType = CommandType.Text;
                // Each branch selects the first columns of the next newer branch, so ordinals 0 to
                // 2 always mean address, name and type, and higher ordinals appear only above
                // their threshold. For example, _version 60 takes the second branch with 14
                // columns, ordinals 0 to 13.
                if (_version > 72)
                {
                    sqlCommand.CommandText = "select HWSitovyModul, Nazev, Priznaky, Konfigurace," +
                        " Priznaky2, DobaUvolneniZamku, PovoleniFunkceBzucaku, PovoleniFunkceKancelar, SN, ZapisDefinice, PlainData," +
                        " [TrvaleUvolneniPlan], [TrvaleUvolneniOdemykat], [Poradi], [PozastavitOpravneniPocetPokusu]," +
                        " [PozastavitOpravneniInterval],[PozastavitOpravneniDoba] " +
                        " from SitoveModuly where HW_RidiciModul = @HW_RidiciModul and HWSitovyModul = @HWSitovyModul";
                }
                else if (_version > 55)
                {
                    sqlCommand.CommandText = "select HWSitovyModul, Nazev, Priznaky, Konfigurace," +
                        " Priznaky2, DobaUvolneniZamku, PovoleniFunkceBzucaku, PovoleniFunkceKancelar, SN, ZapisDefinice, PlainData," +
                        " [TrvaleUvolneniPlan], [TrvaleUvolneniOdemykat], [Poradi]" +
                        " from SitoveModuly where HW_RidiciModul = @HW_RidiciModul and HWSitovyModul = @HWSitovyModul";
                }
                else if (_version > 53)
                {
                    sqlCommand.CommandText = "select HWSitovyModul, Nazev, Priznaky, Konfigurace," +
                        " Priznaky2, DobaUvolneniZamku, PovoleniFunkceBzucaku, PovoleniFunkceKancelar, SN, ZapisDefinice, PlainData" +
                        " from SitoveModuly where HW_RidiciModul = @HW_RidiciModul and HWSitovyModul = @HWSitovyModul";
                }
                else if (_version > 51)
                {
                    sqlCommand.CommandText = "select HWSitovyModul, Nazev, Priznaky, Konfigurace, Priznaky2" +
                        " from SitoveModuly where HW_RidiciModul = @HW_RidiciModul and HWSitovyModul = @HWSitovyModul";
                }
                else if (_version > 33)
                {
                    sqlCommand.CommandText = "select HWSitovyModul, Nazev, Priznaky, Konfigurace" +
                        " from SitoveModuly where HW_RidiciModul = @HW_RidiciModul and HWSitovyModul = @HWSitovyModul";
                }
                else
                {
                    sqlCommand.CommandText = "select HWSitovyModul, Nazev, Priznaky" +
                        " from SitoveModuly where HW_RidiciModul = @HW_RidiciModul and HWSitovyModul = @HWSitovyModul";
                }
                // Both keys are bound as int parameters, and together the pair identifies one
                // module under one controller.
                sqlCommand.Parameters.Add("@HW_RidiciModul", SqlDbType.Int).Value = HWController;
                sqlCommand.Parameters.Add("@HWSitovyModul", SqlDbType.Int).Value = HWModule;
                // The connection is opened only after the command text is chosen; the query itself
                // runs at ExecuteReader.
                sqlConnection.Open();
                SqlDataReader reader = sqlCommand.ExecuteReader();
                // Only the first row is read; if the pair matched several rows, the rest are
                // ignored.
                if (reader.Read())
                {
                    // Column 2, Priznaky, is cast straight to IDModuleType, so a stored number
                    // that has no enum member still becomes a value of that type.
                    moduleDefinition = new IDModuleDefinition(reader.GetInt32(0), HWController, reader.GetString(1), (IDModuleDefinition.IDModuleType)reader.GetInt32(2));
                    // Each read block below uses the same threshold as the select branch that
                    // added its columns, because reading an ordinal the query did not return would
                    // throw.
                    if (_version > 33)
                    {
                        if (!reader.IsDBNull(3))
                        {
                            // Konfigurace is taken as raw bytes; a NULL leaves Configuration as
                            // the constructor set it.
                            moduleDefinition.Configuration = (byte[])reader.GetValue(3);
                        }
                    }
                    if (_version > 51)
                    {
                        if (!reader.IsDBNull(4))
                        {
                            moduleDefinition.Flags2 = reader.GetInt32(4);
                        }
                    }
                    if (_version > 53)
                    {
                        if (!reader.IsDBNull(5))
                        {
                            // DobaUvolneniZamku is stored as binary, and only its first byte
                            // becomes the release time.
                            moduleDefinition.DoorLockReleaseTime = (byte)(((byte[])reader.GetValue(5))[0]);
                        }
                        if (!reader.IsDBNull(6))
                        {
                            // PovoleniFunkceBzucaku and PovoleniFunkceKancelar are read as
                            // booleans; a NULL leaves the property as the constructor set it.
                            moduleDefinition.BeeperFunctionEnable = reader.GetBoolean(6);
                        }
                        if (!reader.IsDBNull(7))
                        {
                            moduleDefinition.OfficeFunctionEnable = reader.GetBoolean(7);
                        }
                        if (!reader.IsDBNull(8))
                        {
                            // SN holds a hexadecimal string parsed with HexNumber, so "1A2B"
                            // becomes 6699. A value with a 0x prefix or non-hex characters throws
                            // FormatException, which the catch below logs and rethrows.
                            moduleDefinition.EnteredSerialNumber = UInt32.Parse(reader.GetString(8), System.Globalization.NumberStyles.HexNumber);
                        }
                        if (!reader.IsDBNull(9))
                        {
                            // A NULL ZapisDefinice leaves DefinitionUploaded as the constructor
                            // set it; SaveIDModuleDefinition treats DateTime.MinValue as no upload
                            // and writes NULL.
                            moduleDefinition.DefinitionUploaded = reader.GetDateTime(9);
                        }
                        if (!reader.IsDBNull(10))
                        {
                            // PlainData keeps the whole byte array, unlike the binary columns that
                            // contribute only one byte.
                            moduleDefinition.PlainData = ((byte[])reader.GetValue(10));
                        }
                    }
                    if (_version > 55)
                    {
                        if (!reader.IsDBNull(11))
                        {
                            // Like the lock release time, TrvaleUvolneniPlan is binary, and only
                            // its first byte is used as the schedule.
                            moduleDefinition.PermanentReleaseSchedule = (byte)(((byte[])reader.GetValue(11))[0]);
                        }
                        if (!reader.IsDBNull(12))
                        {
                            moduleDefinition.PermanentReleaseSetting = reader.GetBoolean(12);
                        }
                        if (!reader.IsDBNull(13))
                        {
                            moduleDefinition.Poradi = reader.GetInt32(13);
                        }
                    }
                    // These three columns are read without a NULL check, so once _version exceeds
                    // 72 they must hold a value in every row; GetInt32 throws on NULL.
                    if (_version > 72)
                    {
                        moduleDefinition.SuspendPermissionsAttemptsCount = reader.GetInt32(14);
                        moduleDefinition.SuspendPermissionsInterval = reader.GetInt32(15);
                        moduleDefinition.SuspendPermissionsDuration = reader.GetInt32(16);
                    }
                    // Reset after all assignments so the definition returned from the database
                    // starts as unmodified.
                    moduleDefinition.Changed = false;
                }
                reader.Close();
                sqlConnection.Close();
            }
            catch (Exception ex)
            {
                if (_logFile != null)
                    _logFile.Add(new LogItem(EventLevel.Error, this, "#0027 - LoadIDModuleDefinition(int HWModule, int HWController)" + System.Environment.NewLine + ex.Message));
                // A bare throw rethrows the original exception with its stack trace, so the caller
                // sees the SqlException or parse error itself.
                throw;
            }
            // Returns null when no row was found, so callers must check the result before using
            // it.
            return moduleDefinition;
        }

        /// <summary>
        /// Saves IDModuleDefinition to the database
        /// </summary>
        /// <param name="item"></param>
        public void SaveIDModuleDefinition(IDModuleDefinition item)
        {
            // Uses the tag #0028 for both the information entry and the error entry.
            if (_logFile != null)
                _logFile.Add(new LogItem(EventLevel.Information, this, "#0028 - SaveIDModuleDefinition(IDModuleDefinition item)"));
            try
            {
                SqlConnection sqlConnection = new SqlConnection(_connectionString);
                SqlCommand sqlCommand = new SqlCommand();
                sqlCommand.Connection = sqlConnection;
                sqlConnection.Open();
                // SaveSitovyModul runs as a stored procedure, and its return code comes back
                // through @RETURN_VALUE. That parameter must be added with ReturnValue direction
                // to be readable after execution.
                sqlCommand.CommandType = CommandType.StoredProcedure;
                sqlCommand.Parameters.Add("@RETURN_VALUE", System.Data.SqlDbType.Int).Direction = ParameterDirection.ReturnValue;
                sqlCommand.CommandText = "SaveSitovyModul";
                sqlCommand.Parameters.Add("@HWSitovyModul", SqlDbType.Int).Value = item.HWAddress;
                sqlCommand.Parameters.Add("@HW_RidiciModul", SqlDbType.Int).Value = item.HWController;
                sqlCommand.Parameters.Add("@Nazev", SqlDbType.VarChar).Value = item.Text;
                sqlCommand.Parameters.Add("@Priznaky", SqlDbType.Int).Value = item.Flags;
                // The Id of LoggedInUser is sent as @ID_USR with every save.
                sqlCommand.Parameters.Add("@ID_USR", SqlDbType.Int).Value = LoggedInUser.Id;
                // Optional parameters use the same thresholds as the load queries, so a lower
                // _version sends fewer parameters, matching the columns selected at that level.
                if (_version > 51)
                {
                    // AddWithValue infers the SQL type from the runtime type of Flags2.
                    sqlCommand.Parameters.AddWithValue("@Priznaky2", item.Flags2);
                }
                if (_version > 53)
                {
                    // Only Door modules send real lock, beeper, office, serial number and plain
                    // data values. Every other type sends empty or NULL placeholders under the
                    // same parameter names, so the parameter set has the same size.
                    if (item.Flags == IDModuleDefinition.IDModuleType.Door)
                    {
                        sqlCommand.Parameters.AddWithValue("@DobaUvolneniZamku", item.DoorLockReleaseTime);
                        sqlCommand.Parameters.AddWithValue("@PovoleniFunkceBzucaku", item.BeeperFunctionEnable);
                        sqlCommand.Parameters.AddWithValue("@PovoleniFunkceKancelar", item.OfficeFunctionEnable);
                        sqlCommand.Parameters.AddWithValue("@SN", item.EnteredSerialNumberString);
                        // A null PlainData is sent as an empty byte array, not as NULL.
                        if (item.PlainData != null)
                        {
                            sqlCommand.Parameters.AddWithValue("@PlainData", item.PlainData);
                        }
                        else
                        {
                            sqlCommand.Parameters.AddWithValue("@PlainData", new byte[] { });
                        }
                    }
                    else
                    {
                        // After the assignment the parameter holds an empty byte array, the same
                        // placeholder used for the plain data below.
                        sqlCommand.Parameters.AddWithValue("@DobaUvolneniZamku", SqlDbType.Binary).Value = new byte[] { };
                        sqlCommand.Parameters.AddWithValue("@PovoleniFunkceBzucaku", DBNull.Value);
                        sqlCommand.Parameters.AddWithValue("@PovoleniFunkceKancelar", DBNull.Value);
                        sqlCommand.Parameters.AddWithValue("@SN", DBNull.Value);
                        sqlCommand.Parameters.AddWithValue("@PlainData", new byte[] { });
                    }
                    // DateTime.MinValue means no definition upload has been recorded and is stored
                    // as NULL; any other date is written unchanged.
                    if (item.DefinitionUploaded == DateTime.MinValue)
                    {
                        sqlCommand.Parameters.AddWithValue("@ZapisDefinice", DBNull.Value);
                    }
                    else
                    {
                        sqlCommand.Parameters.AddWithValue("@ZapisDefinice", item.DefinitionUploaded);
                    }
                }
                if (_version > 55)
                {
                    // Permanent release values follow the same door-only rule as above: non-door
                    // modules send an empty byte array and NULL.
                    if (item.Flags == IDModuleDefinition.IDModuleType.Door)
                    {
                        sqlCommand.Parameters.AddWithValue("@TrvaleUvolneniPlan", item.PermanentReleaseSchedule);
                        sqlCommand.Parameters.AddWithValue("@TrvaleUvolneniOdemykat", item.PermanentReleaseSetting);
                    }
                    else
                    {
                        sqlCommand.Parameters.AddWithValue("@TrvaleUvolneniPlan", SqlDbType.Binary).Value = new byte[] { };
                        sqlCommand.Parameters.AddWithValue("@TrvaleUvolneniOdemykat", DBNull.Value);
                    }

                    // A zero Poradi defaults to the hardware address, so a module at address 5 is
                    // saved with Poradi 5. The item itself is updated, so it keeps that value even
                    // if the procedure later fails.
                    if (item.Poradi == 0)
                    {
                        item.Poradi = item.HWAddress;
                    }
                    sqlCommand.Parameters.AddWithValue("@Poradi", item.Poradi);
                }
                // These are added in a different order from the select list, which does not matter
                // because stored procedure parameters are bound by name.
                if (_version > 72)
                {
                    sqlCommand.Parameters.AddWithValue("@PozastavitOpravneniDoba", item.SuspendPermissionsDuration);
                    sqlCommand.Parameters.AddWithValue("@PozastavitOpravneniInterval", item.SuspendPermissionsInterval);
                    sqlCommand.Parameters.AddWithValue("@PozastavitOpravneniPocetPokusu", item.SuspendPermissionsAttemptsCount);
                }

                sqlCommand.ExecuteNonQuery();
                // The procedure reports failure with a negative return code, and zero or positive
                // counts as success. The thrown message is built from rsErrorProcedure2 with the
                // procedure name and code, and it passes through the catch below, so it is also
                // logged.
                int result = (int)sqlCommand.Parameters["@RETURN_VALUE"].Value;
                if (result < 0)
                {
                    throw new Exception(string.Format(rsErrorProcedure2, sqlCommand.CommandText, result));
                }
                // Cleared only after the procedure reports success, so a failed save leaves
                // Changed as it was.
                item.Changed = false;
                sqlConnection.Close();
            }
            catch (Exception ex)
            {
                if (_logFile != null)
                    _logFile.Add(new LogItem(EventLevel.Error, this, "#0028 - SaveIDModuleDefinition(IDModuleDefinition item)" + System.Environment.NewLine + ex.Message));
                throw;
            }
        }

        /// <summary>
        /// Deletes IDModuleDefinition from the database
        /// </summary>
        /// <param name="item"></param>
        public void DeleteIDModuleDefinition(IDModuleDefinition item)
        {
            // Uses the tag #0029 for the information entry and for both error entries.
            if (_logFile != null)
                _logFile.Add(new LogItem(EventLevel.Information, this, "#0029 - DeleteIDModuleDefinition(IDModuleDefinition item)"));
            // pro vsechny AG pro daty ridici modul a sitovy modul nastavit Rights = 0
            try
            {
                // The access groups are loaded with a null controller and then filtered by
                // HWController inside the loop.
                IDAccessGroupCollection i = LoadIDAccessGroupCollection((IDController)null);
                foreach (IDAccessGroup agr in i)
                {
                    if (agr.HWController == item.HWController)
                    {
                        // Rights is indexed by address minus one, so module 1 clears Rights[0] and
                        // module 63 clears Rights[62]. Addresses outside 1 to 63 leave every group
                        // unchanged.
                        if (item.HWAddress > 0 && item.HWAddress < 64)
                        {
                            agr.Rights[item.HWAddress - 1] = 0;
                            // Each matching group is saved on its own, before the module row is
                            // deleted, so these saves remain even if the delete procedure below
                            // fails.
                            SaveIDAccessGroup(agr);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                if (_logFile != null)
                    _logFile.Add(new LogItem(EventLevel.Error, this, "#0029 - DeleteIDModuleDefinition(IDModuleDefinition item)" + System.Environment.NewLine + ex.Message));
                throw;
            }
            // This second block runs only if the access group pass completed, because the first
            // catch rethrows.
            try
            {
                SqlConnection sqlConnection = new SqlConnection(_connectionString);
                SqlCommand sqlCommand = new SqlCommand();
                sqlCommand.Connection = sqlConnection;
                sqlConnection.Open();
                sqlCommand.CommandType = CommandType.StoredProcedure;
                // DeleteSitovyModul is keyed by the same address and controller pair that the load
                // query uses, together with the user Id.
                sqlCommand.CommandText = "DeleteSitovyModul";
                sqlCommand.Parameters.Add("@RETURN_VALUE", System.Data.SqlDbType.Int).Direction = ParameterDirection.ReturnValue;
                sqlCommand.Parameters.Add("@HWSitovyModul", SqlDbType.Int).Value = item.HWAddress;
                sqlCommand.Parameters.Add("@HW_RidiciModul", SqlDbType.Int).Value = item.HWController;
                sqlCommand.Parameters.Add("@ID_USR", SqlDbType.Int).Value = LoggedInUser.Id;
                sqlCommand.ExecuteNonQuery();
                int result = (int)sqlCommand.Parameters["@RETURN_VALUE"].Value;
                // A negative return code becomes an exception built from rsErrorProcedure with the
                // procedure name only, unlike the save path, which also includes the code.
                if (result < 0)
                {
                    throw new Exception(string.Format(rsErrorProcedure, sqlCommand.CommandText));
                }
                sqlConnection.Close();
            }
            catch (Exception ex)
            {
                if (_logFile != null)
                    _logFile.Add(new LogItem(EventLevel.Error, this, "#0029 - DeleteIDModuleDefinition(IDModuleDefinition item)" + System.Environment.NewLine + ex.Message));
                throw;
            }
        }

        /// <summary>
        /// Loads IDModuleDefinitionCollection from the database
        /// </summary>
        /// <param name="hwController"></param>
        /// <returns></returns>
        public IDModuleDefinitionCollection LoadNetworkModulesDefinitionCollection(int hwController)
        {
            // Uses the tag #003A for both the information entry and the error entry.
            if (_logFile != null)
                _logFile.Add(new LogItem(EventLevel.Information, this, "#003A - LoadNetworkModulesDefinitionCollection(int hwController)"));
            IDModuleDefinitionCollection moduleDefinitionCollection = new IDModuleDefinitionCollection();
            try
            {
                SqlConnection sqlConnection = new SqlConnection(_connectionString);
                SqlCommand sqlCommand = new SqlCommand();
                sqlCommand.Connection = sqlConnection;
                sqlConnection.Open();
                sqlCommand.CommandType = CommandType.Text;
                // Uses the same version ladder and column order as LoadIDModuleDefinition, but is
                // limited to addresses 1 to 64 of one controller and ordered by address. The
                // collection therefore comes back in ascending address order.
                if (_version > 72)
                {
                    sqlCommand.CommandText = "select HWSitovyModul, Nazev, Priznaky, Konfigurace," +
                        " Priznaky2, DobaUvolneniZamku, PovoleniFunkceBzucaku, PovoleniFunkceKancelar, SN, ZapisDefinice, PlainData,"+
                        " [TrvaleUvolneniPlan], [TrvaleUvolneniOdemykat], [Poradi], [PozastavitOpravneniPocetPokusu], [PozastavitOpravneniInterval],[PozastavitOpravneniDoba] " +
                        " from SitoveModuly where HWSitovyModul>0 and HWSitovyModul<65 and HW_RidiciModul=@HW_RidiciModul order by HWSitovyModul";
                }
                else if (_version > 55)
                {
                    sqlCommand.CommandText = "select HWSitovyModul, Nazev, Priznaky, Konfigurace," +
                        " Priznaky2, DobaUvolneniZamku, PovoleniFunkceBzucaku, PovoleniFunkceKancelar, SN, ZapisDefinice, PlainData," +
                        " [TrvaleUvolneniPlan], [TrvaleUvolneniOdemykat], [Poradi]" +
                        " from SitoveModuly where HWSitovyModul>0 and HWSitovyModul<65 and HW_RidiciModul=@HW_RidiciModul order by HWSitovyModul";
                }
                else if (_version > 53)
                {
                    sqlCommand.CommandText = "select HWSitovyModul, Nazev, Priznaky, Konfigurace," +
                        " Priznaky2, DobaUvolneniZamku, PovoleniFunkceBzucaku, PovoleniFunkceKancelar, SN, ZapisDefinice, PlainData" +
                        " from SitoveModuly where HWSitovyModul>0 and HWSitovyModul<65 and HW_RidiciModul=@HW_RidiciModul order by HWSitovyModul";
                }
                else if (_version > 51)
                {
                    sqlCommand.CommandText = "select HWSitovyModul, Nazev, Priznaky, Konfigurace, Priznaky2" +
                        " from SitoveModuly where HWSitovyModul>0 and HWSitovyModul<65 and HW_RidiciModul=@HW_RidiciModul order by HWSitovyModul";
                }
                else if (_version > 33)
                {
                    sqlCommand.CommandText = "select HWSitovyModul, Nazev, Priznaky, Konfigurace" +
                        " from SitoveModuly where HWSitovyModul>0 and HWSitovyModul<65 and HW_RidiciModul=@HW_RidiciModul order by HWSitovyModul";
                }
                else
                {
                    sqlCommand.CommandText = "select HWSitovyModul, Nazev, Priznaky" +
                        " from SitoveModuly where HWSitovyModul>0 and HWSitovyModul<65 and HW_RidiciModul=@HW_RidiciModul order by HWSitovyModul";
                }
                sqlCommand.Parameters.Add("@HW_RidiciModul", SqlDbType.Int).Value = hwController;
                // The reader uses the connection opened above, and all rows are read before it is
                // closed.
                SqlDataReader reader = sqlCommand.ExecuteReader();
                while (reader.Read())
                {
                    // The controller number comes from the argument, not from the row, because the
                    // query is already filtered on it.
                    IDModuleDefinition moduleDefinition = new IDModuleDefinition(reader.GetInt32(0), hwController, reader.GetString(1), (IDModuleDefinition.IDModuleType)reader.GetInt32(2));
                    if (_version > 33)
                    {
                        if (!reader.IsDBNull(3))
                        {
                            moduleDefinition.Configuration = (byte[])reader.GetValue(3);
                        }
                    }
                    // Flags2 is read from version 52 onward, as in the single load method.
                    if (_version > 51)
                    {
                        if (!reader.IsDBNull(4))
                        {
                            moduleDefinition.Flags2 = reader.GetInt32(4);
                        }
                    }
                    if (_version > 53)
                    {
                        // Only the first byte is used, as in the single load.
                        if (!reader.IsDBNull(5))
                        {
                            moduleDefinition.DoorLockReleaseTime = (byte)(((byte[])reader.GetValue(5))[0]);
                        }
                        if (!reader.IsDBNull(6))
                        {
                            moduleDefinition.BeeperFunctionEnable = reader.GetBoolean(6);
                        }
                        if (!reader.IsDBNull(7))
                        {
                            moduleDefinition.OfficeFunctionEnable = reader.GetBoolean(7);
                        }
                        if (!reader.IsDBNull(8))
                        {
                            // SN is parsed as hex, as in the single load; one unparsable SN aborts
                            // the whole collection load, because the exception is rethrown.
                            moduleDefinition.EnteredSerialNumber = UInt32.Parse(reader.GetString(8), System.Globalization.NumberStyles.HexNumber);
                        }
                        if (!reader.IsDBNull(9))
                        {
                            moduleDefinition.DefinitionUploaded = reader.GetDateTime(9);
                        }
                        if (!reader.IsDBNull(10))
                        {
                            moduleDefinition.PlainData = ((byte[])reader.GetValue(10));
                        }
                    }
                    if (_version > 55)
                    {
                        if (!reader.IsDBNull(11))
                        {
                            moduleDefinition.PermanentReleaseSchedule = (byte)(((byte[])reader.GetValue(11))[0]);
                        }
                        if (!reader.IsDBNull(12))
                        {
                            moduleDefinition.PermanentReleaseSetting = reader.GetBoolean(12);
                        }
                        if (!reader.IsDBNull(13))
                        {
                            moduleDefinition.Poradi = reader.GetInt32(13);
                        }
                    }
                    // These are also read without NULL checks, so a NULL in any of these columns
                    // ends the whole load with an exception.
                    if (_version > 72)
                    {
                        moduleDefinition.SuspendPermissionsAttemptsCount = reader.GetInt32(14);
                        moduleDefinition.SuspendPermissionsInterval = reader.GetInt32(15);
                        moduleDefinition.SuspendPermissionsDuration = reader.GetInt32(16);
                    }
                    // Reset before adding, so every collected definition starts as unmodified.
                    moduleDefinition.Changed = false;
                    moduleDefinitionCollection.Add(moduleDefinition);
                }
                reader.Close();
                sqlConnection.Close();
            }
            catch (Exception ex)
            {
                if (_logFile != null)
                    _logFile.Add(new LogItem(EventLevel.Error, this, "#003A - LoadNetworkModulesDefinitionCollection(int hwController)" + System.Environment.NewLine + ex.Message));
                throw;
            }
            return moduleDefinitionCollection;
        }

        /// <summary>
        /// Loads IDModuleDefinitionCollection from the database
        /// </summary>
        /// <param name="hwController"></param>
        /// <returns></returns>
        public IDModuleDefinitionCollection LoadPowerSuppliersDefinitionCollection(int hwController)
        {
            // Uses the tag #003B for both the information entry and the error entry.
            if (_logFile != null)
                _logFile.Add(new LogItem(EventLevel.Information, this, "#003B - LoadPowerSuppliersDefinitionCollection(int hwController)"));
            IDModuleDefinitionCollection moduleDefinitionCollection = new IDModuleDefinitionCollection();
            try
            {
                SqlConnection sqlConnection = new SqlConnection(_connectionString);
                SqlCommand sqlCommand = new SqlCommand();
                sqlCommand.Connection = sqlConnection;
                sqlConnection.Open();
                sqlCommand.CommandType = CommandType.Text;
                // Only address, name and type are read, for addresses 71 to 78, at every _version.
                // The version-dependent properties therefore keep their constructor values.
                sqlCommand.CommandText = "select HWSitovyModul, Nazev, Priznaky" +
                    " from SitoveModuly where HWSitovyModul>70 and HWSitovyModul<79 and HW_RidiciModul=@HW_RidiciModul order by HWSitovyModul";
                sqlCommand.Parameters.Add("@HW_RidiciModul", SqlDbType.Int).Value = hwController;
                SqlDataReader reader = sqlCommand.ExecuteReader();
                while (reader.Read())
                {
                    IDModuleDefinition moduleDefinition = new IDModuleDefinition(reader.GetInt32(0), hwController, reader.GetString(1), (IDModuleDefinition.IDModuleType)reader.GetInt32(2));
                    moduleDefinition.Changed = false;
                    moduleDefinitionCollection.Add(moduleDefinition);
                }
                reader.Close();
                sqlConnection.Close();
            }
            catch (Exception ex)
            {
                if (_logFile != null)
                    _logFile.Add(new LogItem(EventLevel.Error, this, "#003B - LoadPowerSuppliersDefinitionCollection(int hwController)" + System.Environment.NewLine + ex.Message));
                throw;
            }
            return moduleDefinitionCollection;
        }

        /// <summary>
        /// Loads IDControllerCollection from the database
        /// </summary>
        /// <param name="loadEvents"></param>
        /// <returns></returns>
        public IDControllerCollection LoadIDControllerCollection(bool loadEvents)
        {
            // Uses the tag #003C; the logged text omits the loadEvents parameter.
            if (_logFile != null)
                _logFile.Add(new LogItem(EventLevel.Information, this, "#003C - LoadIDControllerCollection()"));
            IDControllerCollection controllerCollection = new IDControllerCollection();
            try
            {
                SqlConnection sqlConnection = new SqlConnection(_connectionString);
                SqlCommand sqlCommand = new SqlCommand();
                sqlCommand.Connection = sqlConnection;
                sqlCommand.CommandType = CommandType.Text;
                // Priznaky is selected from RidiciModuly only above version 13; at lower levels
                // every controller is created with flags 0.
                if (_version > 13)
                {
                    sqlCommand.CommandText = "select HWRidiciModul, Nazev, Priznaky" +
                        " from RidiciModuly order by HWRidiciModul";
                }
                else
                {
                    sqlCommand.CommandText = "select HWRidiciModul, Nazev" +
                        " from RidiciModuly order by HWRidiciModul";
                }
                sqlConnection.Open();
                SqlDataReader reader = sqlCommand.ExecuteReader();
                while (reader.Read())
                {
                    if (_version > 13)
                    {
                        controllerCollection.Add(new IDController(reader.GetInt32(0), reader.GetString(1), reader.GetInt32(2)));
                    }
                    else
                    {
                        controllerCollection.Add(new IDController(reader.GetInt32(0), reader.GetString(1), 0));
                    }
                }
                // The reader and connection are closed before the nested loads begin, so each
                // controller's modules and events are loaded only after the whole controller list
                // has been read.
                reader.Close();
                sqlConnection.Close();

                foreach (IDController controller in controllerCollection)
                {
                    // Modules are loaded through LoadIDModuleDefinitionCollection for the
                    // controller object, not through LoadNetworkModulesDefinitionCollection above.
                    controller.Modules = LoadIDModuleDefinitionCollection(controller);
                    // With loadEvents false, SystemEvents of each module stays as
                    // LoadIDModuleDefinitionCollection left it; user events are loaded in either
                    // case.
                    if (loadEvents)
                    {
                        foreach (IDModuleDefinition module in controller.Modules)
                        {
                            module.SystemEvents = LoadIDSystemEventCollection(module);
                        }
                    }
                    controller.UserEvents = LoadIDUserEventCollection(controller);
                    // Cleared last, after Modules and UserEvents are assigned, so the controller
                    // is returned as unmodified.
                    controller.Changed = false;
                }
            }
            catch (Exception ex)
            {
                if (_logFile != null)
                    _logFile.Add(new LogItem(EventLevel.Error, this, "#003C - LoadIDControllerCollection()" + System.Environment.NewLine + ex.Message));
                // An exception from any nested load is also logged here under #003C and rethrown,
                // so one failing controller aborts the whole list.
                throw;
            }
            return controllerCollection;
        }

        /// <summary>
        /// Loads IDLogOperationCollection from the database
        /// </summary>
        /// <returns></returns>
        public IDLogOperationCollection LoadIDLogOperationCollection()
        {
            // Uses the tag #0156 for both the information entry and the error entry.
            if (_logFile != null)
                _logFile.Add(new LogItem(EventLevel.Information, this, "#0156 - LoadIDLogOperationCollection()"));
            IDLogOperationCollection logOperationCollection = new IDLogOperationCollection();
            try
            {
                SqlConnection sqlConnection = new SqlConnection(_connectionString);
                SqlCommand sqlCommand = new SqlCommand();
                sqlCommand.Connection = sqlConnection;
                sqlCommand.CommandType = CommandType.Text;
                // Rows come back ordered by Kod, so the collection is in ascending code order.
                sqlCommand.CommandText = "select Kod, Popis" +
                    " from LogOperace order by Kod";
                sqlConnection.Open();
                SqlDataReader reader = sqlCommand.ExecuteReader();
                while (reader.Read())
                {
                    // Each entry gets its description from
                    // LogEntryOperationTypeDescription.GetDescription for the code in column 0.
                    logOperationCollection.Add(new IDLogOperation(reader.GetInt32(0), LogEntryOperationTypeDescription.GetDescription(reader.GetInt32(0))));
                }
                reader.Close();
                sqlConnection.Close();
            }
            catch (Exception ex)
            {
                if (_logFile != null)
                    _logFile.Add(new LogItem(EventLevel.Error, this, "#0156 - LoadIDLogOperationCollection()" + System.Environment.NewLine + ex.Message));
                throw;
            }
            return logOperationCollection;
        }

        /// <summary>
        /// Loads IDLogRecordTypeCollection from the database
        /// </summary>
        /// <returns></returns>
        public IDLogRecordTypeCollection LoadIDLogRecordTypeCollection()
        {
            // Uses the tag #0157 for both the information entry and the error entry.
            if (_logFile != null)
                _logFile.Add(new LogItem(EventLevel.Information, this, "#0157 - LoadIDLogRecordTypeCollection()"));
            IDLogRecordTypeCollection logRecordTypeCollection = new IDLogRecordTypeCollection();
            try
            {
                SqlConnection sqlConnection = new SqlConnection(_connectionString);
                SqlCommand sqlCommand = new SqlCommand();
                sqlCommand.Connection = sqlConnection;
                sqlCommand.CommandType = CommandType.Text;
                // Rows come back ordered by IDTabulka, the key of each record type.
                sqlCommand.CommandText = "select IDTabulka, Nazev" +
                    " from LogTabulky order by IDTabulka";
                sqlConnection.Open();
                SqlDataReader reader = sqlCommand.ExecuteReader();
                while (reader.Read())
                {
                    // Follows the same pattern as the operation list: the description comes from
                    // LogEntryRecordTypeDescription.GetDescription for the IDTabulka value.
                    logRecordTypeCollection.Add(new IDLogRecordType(reader.GetInt32(0), LogEntryRecordTypeDescription.GetDescription(reader.GetInt32(0))));
                }
                reader.Close();
                sqlConnection.Close();
            }
            catch (Exception ex)
            {
                if (_logFile != null)
                    _logFile.Add(new LogItem(EventLevel.Error, this, "#0157 - LoadIDLogRecordTypeCollection()" + System.Environment.NewLine + ex.Message));
                throw;
            }
            return logRecordTypeCollection;
        }
    }
}
