/*
 * Reads and writes assignment data in an SQL Server database: images attached to archive events,
 * BO objects, links between folders, access groups and persons, status-insertion rules, free-form
 * selects, and the modules a person may use. Each data method opens its own SqlConnection from
 * _connectionString and runs a text query or stored procedure. It maps the reader columns by
 * position into a list or into the object it was passed, then closes the connection. On failure it
 * adds an error entry to _logFile when one is set and rethrows. Many methods first compare
 * _version with a schema threshold and return an empty result or do nothing on older databases,
 * while SaveUzly_PristSkupiny and DeleteUzly_PristSkupiny throw instead; IsAuthorizedUser and
 * GetAssignedModules combine the other lookups to decide what a non-administrator may reach.
 */
using VallaFen.Core;
using VallaFen.Utils;
using SolvaTia.Core;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using RALLARIO.LogFile;

namespace VallaFen.Database
{
    public partial class IDDatabase : ITranslatable
    {
        #region image/archive events

        /// <summary>
        /// Returns only the IdObrazek values of the images whose Id_Udalost equals archiveEventId,
        /// read as 64-bit integers. On a schema of version 23 or lower the query is skipped and an
        /// empty list is returned, so callers cannot tell an old database from an event with no
        /// images.
        /// </summary>
        public List<long> GetImageIdList(long archiveEventId)
        {
            // The tag string is written before the version check, so every call is logged even
            // when nothing is queried.
            if (_logFile != null) _logFile.Add(new RALLARIO.LogFile.LogItem(EventLevel.Information, this, "#00EB - GetImageIdList(long archiveEventId)"));
            List<long> list = new List<long>();
            if (_version > 23)
            {
                try
                {
                    SqlConnection connection = new SqlConnection(_connectionString);
                    SqlCommand cmd = new SqlCommand();
                    cmd.Connection = connection;

                    connection.Open();
                    cmd.CommandText = "select IdObrazek from Obrazek where Id_Udalost = @Id_Udalost";
                    // The id is sent as a parameter, not spliced into the SQL text.
                    cmd.Parameters.AddWithValue("@Id_Udalost", archiveEventId);

                    SqlDataReader reader = cmd.ExecuteReader();
                    while (reader.Read())
                    {
                        // Column 0 must be a bigint column, because GetInt64 does no conversion
                        // and throws on any other SQL type.
                        list.Add(reader.GetInt64(0));
                    }

                    reader.Close();
                    connection.Close();
                }
                catch (Exception ex)
                {
                    if (_logFile != null) _logFile.Add(new RALLARIO.LogFile.LogItem(EventLevel.Error, this, "#00EB - GetImageIdList(long archiveEventId)\r\n" + ex.Message));
                    throw;
                }
            }
            return list;
        }
        /// <summary>
        /// Builds one CameraEventArgs for each image of the event, newest first (ORDER BY DatumACas
        /// DESC), including the raw image bytes and the name of the camera. Like GetImageIdList, it
        /// needs a schema above version 23 and otherwise returns an empty list.
        /// </summary>
        public List<CameraEventArgs> GetImages(ArchiveEvent ev)
        {
            if (_logFile != null) _logFile.Add(new RALLARIO.LogFile.LogItem(EventLevel.Information, this, "#00EC - GetImages(ArchiveEvent ev)"));
            List<CameraEventArgs> list = new List<CameraEventArgs>();
            if (_version > 23)
            {
                SqlConnection connection = new SqlConnection(_connectionString);
                SqlCommand cmd = new SqlCommand();
                cmd.Connection = connection;
                try
                {
                    connection.Open();
                    // The two left joins keep images that have no camera rule or no camera. IsNull
                    // turns their missing rule id into 0 and their missing camera name into an
                    // empty string, so GetInt32 and GetString below do not meet DBNull.
                    cmd.CommandText = "select O.IdObrazek, IsNull(O.Id_KameraPravidlo, 0), IsNull(O.Id_Udalost, 0), O.DatumACas, O.Data, IsNull(K.Nazev, '') from Obrazek O left join KameraPravidlo KP on (KP.IdKameraPravidlo = O.Id_KameraPravidlo) left join Kamera K on (K.IdKamera = KP.Id_Kamera) where Id_Udalost = @Id_Udalost order by O.DatumACas desc";
                    cmd.Parameters.AddWithValue("@Id_Udalost", ev.Id);

                    SqlDataReader reader = cmd.ExecuteReader();
                    while (reader.Read())
                    {
                        CameraEventArgs cea = new CameraEventArgs();
                        cea.ImageId = reader.GetInt64(0);
                        cea.RuleId = reader.GetInt32(1);
                        // EventId is taken from the ev argument rather than column 2. That column
                        // equals ev.Id anyway because of the WHERE filter.
                        cea.EventId = ev.Id;
                        cea.DateTime = reader.GetDateTime(3);
                        // The image bytes arrive as an object and are cast to byte[]. Unlike
                        // columns 1, 2 and 5, this column has no IsNull substitute in the query.
                        cea.BitmapData = (byte[])reader.GetValue(4);
                        cea.CameraName = reader.GetString(5);
                        list.Add(cea);
                    }

                    reader.Close();
                    connection.Close();
                }
                catch (Exception ex)
                {
                    if (_logFile != null) _logFile.Add(new RALLARIO.LogFile.LogItem(EventLevel.Error, this, "#00EC - GetImages(ArchiveEvent ev)\r\n" + ex.Message));
                    throw;
                }
            }
            return list;
        }

        #endregion
        #region BO handling

        /// <summary>
        /// Loads every BO object through the stored procedure boGetObjekty. It needs a schema above
        /// version 28; otherwise it returns an empty list.
        /// </summary>
        public List<BOItem> GetBOItems()
        {
            if (_logFile != null) _logFile.Add(new RALLARIO.LogFile.LogItem(EventLevel.Information, this, "#00ED - GetBOItems()"));
            List<BOItem> list = new List<BOItem>();
            if (_version > 28)
            {
                SqlConnection connection = new SqlConnection(_connectionString);
                SqlCommand cmd = new SqlCommand();
                cmd.Connection = connection;
                try
                {
                    connection.Open();
                    cmd.CommandText = "boGetObjekty";
                    cmd.CommandType = CommandType.StoredProcedure;

                    SqlDataReader reader = cmd.ExecuteReader();
                    while (reader.Read())
                    {
                        BOItem item = new BOItem();
                        // Columns are read by position, so the procedure's result set must keep
                        // this order: id, name, system id, module id, note, flags. The GetString
                        // calls expect a non-NULL name and note.
                        item.Id = reader.GetInt32(0);
                        item.Name = reader.GetString(1);
                        item.SystemId = reader.GetInt32(2);
                        item.ModuleId = reader.GetInt32(3);
                        item.Note = reader.GetString(4);
                        item.Flags = reader.GetInt32(5);
                        // A freshly loaded item starts out unchanged, so a Changed flag can
                        // afterwards mark only edits made by the caller.
                        item.Changed = false;
                        list.Add(item);
                    }

                    reader.Close();
                    connection.Close();
                }
                catch (Exception ex)
                {
                    if (_logFile != null) _logFile.Add(new RALLARIO.LogFile.LogItem(EventLevel.Error, this, "#00ED - GetBOItems()\r\n" + ex.Message));
                    throw;
                }
            }
            return list;
        }
        /// <summary>
        /// Writes one BO object through boSaveObjekt and copies the procedure's return value into
        /// item.Id. On a schema of version 28 or lower it returns without writing and without any
        /// error.
        /// </summary>
        public void Save(BOItem item)
        {
            if (_logFile != null) _logFile.Add(new RALLARIO.LogFile.LogItem(EventLevel.Information, this, "#00ED - Save(BOItem item)"));
            List<BOItem> list = new List<BOItem>();
            if (_version > 28)
            {
                SqlConnection connection = new SqlConnection(_connectionString);
                SqlCommand cmd = new SqlCommand();
                cmd.Connection = connection;
                try
                {
                    connection.Open();
                    cmd.CommandText = "boSaveObjekt";
                    cmd.CommandType = CommandType.StoredProcedure;
                    // The ReturnValue parameter receives the integer from the procedure's RETURN
                    // statement. It can be read only after ExecuteNonQuery, and the (int) cast
                    // fails if the procedure returns nothing.
                    cmd.Parameters.Add("@ReturnValue", System.Data.SqlDbType.Int).Direction = ParameterDirection.ReturnValue;
                    cmd.Parameters.AddWithValue("@IdObjekt", item.Id);
                    cmd.Parameters.AddWithValue("@Nazev", item.Name);
                    cmd.Parameters.AddWithValue("@HW_RidiciModul", item.SystemId);
                    cmd.Parameters.AddWithValue("@HW_SitovyModul", item.ModuleId);
                    cmd.Parameters.AddWithValue("@Poznamka", item.Note);
                    cmd.Parameters.AddWithValue("@Priznaky", item.Flags);

                    cmd.ExecuteNonQuery();
                    // Overwriting Id lets the caller keep working with the same object and the id
                    // the database reported, and Changed = false marks it as saved.
                    item.Id = (int)cmd.Parameters["@ReturnValue"].Value;
                    item.Changed = false;
                    connection.Close();
                }
                catch (Exception ex)
                {
                    if (_logFile != null) _logFile.Add(new RALLARIO.LogFile.LogItem(EventLevel.Error, this, "#00ED - Save(BOItem item)\r\n" + ex.Message));
                    throw;
                }
            }
        }
        /// <summary>
        /// Removes a BO object through boDeleteObjekt and then updates the passed object in place:
        /// the return value becomes its Id, it is flagged Deleted, and its system and module ids
        /// are reset to 0. It needs a schema above version 28; otherwise it does nothing.
        /// </summary>
        public void Delete(BOItem item)
        {
            if (_logFile != null) _logFile.Add(new RALLARIO.LogFile.LogItem(EventLevel.Information, this, "#00EF - Delete(BOItem item)"));
            List<BOItem> list = new List<BOItem>();
            if (_version > 28)
            {
                SqlConnection connection = new SqlConnection(_connectionString);
                SqlCommand cmd = new SqlCommand();
                cmd.Connection = connection;
                try
                {
                    connection.Open();
                    cmd.CommandText = "boDeleteObjekt";
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.Add("@ReturnValue", System.Data.SqlDbType.Int).Direction = ParameterDirection.ReturnValue;
                    cmd.Parameters.AddWithValue("@IdObjekt", item.Id);
                    cmd.ExecuteNonQuery();
                    item.Id = (int)cmd.Parameters["@ReturnValue"].Value;
                    item.Deleted = true;
                    item.SystemId = 0;
                    item.ModuleId = 0;
                    item.Changed = false;
                    connection.Close();
                }
                catch (Exception ex)
                {
                    if (_logFile != null) _logFile.Add(new RALLARIO.LogFile.LogItem(EventLevel.Error, this, "#00EF - Delete(BOItem item)\r\n" + ex.Message));
                    throw;
                }
            }
        }

        /// <summary>
        /// Runs the parameterless procedure gsRefreshSetting when the schema is above version 33.
        /// On older schemas the call is a silent no-op.
        /// </summary>
        public void GSRefreshSetting()
        {
            if (_logFile != null) _logFile.Add(new RALLARIO.LogFile.LogItem(EventLevel.Information, this, "#00F0 - GSRefreshSetting()"));
            if (_version > 33)
            {
                SqlConnection connection = new SqlConnection(_connectionString);
                SqlCommand cmd = new SqlCommand();
                cmd.Connection = connection;
                try
                {
                    connection.Open();
                    cmd.CommandText = "gsRefreshSetting";
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.ExecuteNonQuery();
                    connection.Close();
                }
                catch (Exception ex)
                {
                    if (_logFile != null) _logFile.Add(new RALLARIO.LogFile.LogItem(EventLevel.Error, this, "#00F0 - GSRefreshSetting()\r\n" + ex.Message));
                    throw;
                }
            }
        }

        #endregion
        #region 31. news

        /// <summary>
        /// Returns the ids from the first column of GetUzly_PristSkupiny_Skupina for the access
        /// group's Id. It needs a schema above version 35; otherwise it returns an empty list.
        /// </summary>
        public List<int> GetAssignedFolders(IDAccessGroup item)
        {
            if (_logFile != null) _logFile.Add(new RALLARIO.LogFile.LogItem(EventLevel.Information, this, "#00F1 - GetAssignedFolders(IDAccessGroup item)"));
            List<int> ret = new List<int>();
            if (_version > 35)
            {
                SqlConnection connection = new SqlConnection(_connectionString);
                SqlCommand cmd = new SqlCommand();
                cmd.Connection = connection;
                try
                {
                    connection.Open();
                    cmd.CommandText = "GetUzly_PristSkupiny_Skupina";
                    cmd.Parameters.AddWithValue("@Id_PristSkupina", item.Id);
                    cmd.CommandType = CommandType.StoredProcedure;

                    SqlDataReader reader = cmd.ExecuteReader();
                    while (reader.Read())
                    {
                        ret.Add(reader.GetInt32(0));
                    }

                    reader.Close();
                    connection.Close();
                }
                catch (Exception ex)
                {
                    if (_logFile != null) _logFile.Add(new RALLARIO.LogFile.LogItem(EventLevel.Error, this, "#00F1 - GetAssignedFolders(IDAccessGroup item)\r\n" + ex.Message));
                    throw;
                }
            }
            return ret;
        }
        /// <summary>
        /// Returns the folder ids assigned directly to the person, taken from the first column of
        /// GetUzly_Osoby_Osoba. On a schema of version 35 or lower the list is empty.
        /// </summary>
        public List<int> GetAssignedFolders(IDPerson person)
        {
            if (_logFile != null) _logFile.Add(new RALLARIO.LogFile.LogItem(EventLevel.Information, this, "#00F2 - GetAssignedFolders(IDPerson person)"));
            List<int> ret = new List<int>();
            if (_version > 35)
            {
                SqlConnection connection = new SqlConnection(_connectionString);
                SqlCommand cmd = new SqlCommand();
                cmd.Connection = connection;
                try
                {
                    connection.Open();
                    cmd.CommandText = "GetUzly_Osoby_Osoba";
                    cmd.Parameters.AddWithValue("@IdOsoba", person.Id);
                    cmd.CommandType = CommandType.StoredProcedure;

                    SqlDataReader reader = cmd.ExecuteReader();
                    while (reader.Read())
                    {
                        ret.Add(reader.GetInt32(0));
                    }

                    reader.Close();
                    connection.Close();
                }
                catch (Exception ex)
                {
                    if (_logFile != null) _logFile.Add(new RALLARIO.LogFile.LogItem(EventLevel.Error, this, "#00F2 - GetAssignedFolders(IDPerson person)\r\n" + ex.Message));
                    throw;
                }
            }
            return ret;
        }

        /// <summary>
        /// An administrator may work with every folder; another user with a folder assigned to
        /// him (GetAssignedFolders) and with the folders below it in the tree.
        /// </summary>
        public bool IsAuthorizedUser(IDPerson user, IDFolder folder, IDFolderCollection folders)
        {
            // Each call reaches the database once, through GetAssignedFolders(user).
            if (_logFile != null) _logFile.Add(new RALLARIO.LogFile.LogItem(EventLevel.Information, this, "IsAuthorizedUser(IDPerson user, IDFolder folder, IDFolderCollection folders)"));
            // A missing user or folder means no access rather than an exception.
            if (user == null || folder == null) return false;
            if (user.IsAdministrator()) return true;
            // On a schema of version 35 or lower this list is empty, so every non-administrator is
            // refused.
            List<int> assigned = GetAssignedFolders(user);
            // The folder is looked up by Id in the collection so that its Parent chain is the one
            // kept there. If the collection has no such id, the passed object and its own Parent
            // chain are used instead. folders itself must not be null.
            IDFolder item = folders.ItemId(folder.Id) ?? folder;
            // Walks from the folder up to the root. Example: with assigned = {4} and folder 9
            // whose parent is 4, id 9 fails, then id 4 matches and the method returns true. A
            // folder with no assigned ancestor reaches a null Parent and falls out of the loop.
            while (item != null)
            {
                if (assigned.Contains(item.Id)) return true;
                item = item.Parent;
            }
            return false;
        }

        /// <summary>
        /// Returns the ids of the access groups linked to the folder, from the first column of
        /// GetUzly_PristSkupiny_Uzel. It needs a schema above version 35; otherwise it returns an
        /// empty list.
        /// </summary>
        public List<int> GetAssignedGroups(IDFolder item)
        {
            if (_logFile != null) _logFile.Add(new RALLARIO.LogFile.LogItem(EventLevel.Information, this, "#00F3 - GetAssignedGroups(IDStromItem item)"));
            List<int> ret = new List<int>();
            if (_version > 35)
            {
                SqlConnection connection = new SqlConnection(_connectionString);
                SqlCommand cmd = new SqlCommand();
                cmd.Connection = connection;
                try
                {
                    connection.Open();
                    cmd.CommandText = "GetUzly_PristSkupiny_Uzel";
                    cmd.Parameters.AddWithValue("@Id_Uzel", item.Id);
                    cmd.CommandType = CommandType.StoredProcedure;

                    SqlDataReader reader = cmd.ExecuteReader();
                    while (reader.Read())
                    {
                        ret.Add(reader.GetInt32(0));
                    }

                    reader.Close();
                    connection.Close();
                }
                catch (Exception ex)
                {
                    if (_logFile != null) _logFile.Add(new RALLARIO.LogFile.LogItem(EventLevel.Error, this, "#00F3 - GetAssignedGroups(IDStromItem item)\r\n" + ex.Message));
                    throw;
                }
            }
            return ret;
        }
        /// <summary>
        /// Returns the ids of the access groups the person belongs to, from GetPristSkupiny_Osoba.
        /// GetAssignedModules uses these ids to decide which module slots a non-administrator gets.
        /// </summary>
        public List<int> GetAssignedGroups(IDPerson person)
        {
            if (_logFile != null) _logFile.Add(new RALLARIO.LogFile.LogItem(EventLevel.Information, this, "#00F4 - GetAssignedGroups(IDPerson person)"));
            List<int> ret = new List<int>();
            if (_version > 35)
            {
                SqlConnection connection = new SqlConnection(_connectionString);
                SqlCommand cmd = new SqlCommand();
                cmd.Connection = connection;
                try
                {
                    connection.Open();
                    cmd.CommandText = "GetPristSkupiny_Osoba";
                    cmd.Parameters.AddWithValue("@Id_Osoba", person.Id);
                    cmd.CommandType = CommandType.StoredProcedure;

                    SqlDataReader reader = cmd.ExecuteReader();
                    while (reader.Read())
                    {
                        ret.Add(reader.GetInt32(0));
                    }

                    reader.Close();
                    connection.Close();
                }
                catch (Exception ex)
                {
                    if (_logFile != null) _logFile.Add(new RALLARIO.LogFile.LogItem(EventLevel.Error, this, "#00F4 - GetAssignedGroups(IDPerson person)\r\n" + ex.Message));
                    throw;
                }
            }
            return ret;
        }

        /// <summary>
        /// Links a folder to an access group through SaveUzly_PristSkupiny and records the id of
        /// the logged-in user with the change. Unlike the read methods, a schema of version 35 or
        /// lower raises an exception here instead of being skipped.
        /// </summary>
        public void SaveUzly_PristSkupiny(int idUzel, int idAccessGroup)
        {
            if (_logFile != null) _logFile.Add(new RALLARIO.LogFile.LogItem(EventLevel.Information, this, "#00F5 - SaveUzly_PristSkupiny(int idUzel, int idAccessGroup)"));
            if (_version > 35)
            {

                SqlConnection connection = new SqlConnection(_connectionString);
                SqlCommand cmd = new SqlCommand();
                cmd.Connection = connection;
                try
                {
                    connection.Open();
                    cmd.CommandText = "SaveUzly_PristSkupiny";
                    cmd.Parameters.AddWithValue("@Id_Uzel", idUzel);
                    cmd.Parameters.AddWithValue("@Id_PristSkupina", idAccessGroup);
                    // LoggedInUser must be set before this call, because its Id is read here.
                    cmd.Parameters.AddWithValue("ID_USR", this.LoggedInUser.Id);
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.ExecuteNonQuery();
                    connection.Close();
                }
                catch (Exception ex)
                {
                    if (_logFile != null) _logFile.Add(new RALLARIO.LogFile.LogItem(EventLevel.Error, this, "#00F5 - SaveUzly_PristSkupiny(int idUzel, int idAccessGroup)\r\n" + ex.Message));
                    throw;
                }
            }
            else
            {
                // The message names version 36 because the check above passes only for versions
                // greater than 35.
                throw new Exception(string.Format("Database version 36 required (current version = {0})", this.Version.ToString()));
            }
        }
        /// <summary>
        /// Mirror of SaveUzly_PristSkupiny: it removes the link between a folder and an access
        /// group, records the logged-in user, and throws on a schema of version 35 or lower.
        /// </summary>
        public void DeleteUzly_PristSkupiny(int idUzel, int idAccessGroup)
        {
            if (_logFile != null) _logFile.Add(new RALLARIO.LogFile.LogItem(EventLevel.Information, this, "#00F6 - DeleteUzly_PristSkupiny(int idUzel, int idAccessGroup)"));
            if (_version > 35)
            {

                SqlConnection connection = new SqlConnection(_connectionString);
                SqlCommand cmd = new SqlCommand();
                cmd.Connection = connection;
                try
                {
                    connection.Open();
                    cmd.CommandText = "DeleteUzly_PristSkupiny";
                    cmd.Parameters.AddWithValue("@Id_Uzel", idUzel);
                    cmd.Parameters.AddWithValue("@Id_PristSkupina", idAccessGroup);
                    cmd.Parameters.AddWithValue("ID_USR", this.LoggedInUser.Id);
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.ExecuteNonQuery();
                    connection.Close();
                }
                catch (Exception ex)
                {
                    if (_logFile != null) _logFile.Add(new RALLARIO.LogFile.LogItem(EventLevel.Error, this, "#00F6 - DeleteUzly_PristSkupiny(int idUzel, int idAccessGroup)\r\n" + ex.Message));
                    throw;
                }
            }
            else
            {
                throw new Exception(string.Format("Database version 36 required (current version = {0})", this.Version.ToString()));
            }
        }

        #endregion
        #region 35. news

        /// <summary>
        /// Loads every status-insertion rule. On schemas of version 60 and above it then fills each
        /// rule's Folders from GetAssignedFolderIds. This method has no version check of its own.
        /// </summary>
        public List<InsertStatusRule> GetInsertStatusRules()
        {
            if (_logFile != null) _logFile.Add(new RALLARIO.LogFile.LogItem(EventLevel.Information, this, "#00F7 - GetInsertStatusRules()"));
            List<InsertStatusRule> list = new List<InsertStatusRule>();
            SqlConnection connection = new SqlConnection(_connectionString);
            SqlCommand cmd = new SqlCommand();
            cmd.Connection = connection;
            try
            {
                connection.Open();
                // CommandType stays at its default of Text. SQL Server runs a batch that is only a
                // procedure name as a call to that procedure.
                cmd.CommandText = "GetDochazka_VkladaniStavu";

                SqlDataReader reader = cmd.ExecuteReader();
                while (reader.Read())
                {
                    // The nine columns go into the constructor by position: four integers, the
                    // name string, then four more integers. The procedure's column order must
                    // match the constructor's parameter order.
                    InsertStatusRule item = new InsertStatusRule(reader.GetInt32(0), reader.GetInt32(1), reader.GetInt32(2), reader.GetInt32(3), reader.GetString(4), reader.GetInt32(5), reader.GetInt32(6), reader.GetInt32(7), reader.GetInt32(8));
                    item.Changed = false;
                    list.Add(item);
                }
                // The connection is closed before the folder loop, so GetAssignedFolderIds runs
                // its own calls while this connection is no longer held.
                connection.Close();

                // in Version >= 60 we have folders
                if (_version >= 60)
                {
                    // Each rule triggers its own folder lookup, so the number of lookups grows
                    // with the number of rules.
                    foreach (InsertStatusRule item in list)
                    {
                        item.Folders = GetAssignedFolderIds(item);
                    }
                }

            }
            catch (Exception ex)
            {
                if (_logFile != null) _logFile.Add(new RALLARIO.LogFile.LogItem(EventLevel.Error, this, "#00F7 - GetInsertStatusRules()\r\n" + ex.Message));
                throw;
            }
            return list;
        }
        /// <summary>
        /// Writes a status-insertion rule through SaveDochazka_VkladaniStavu, stores the
        /// procedure's return value as rule.Id, and on schemas of version 60 and above saves the
        /// rule's folder assignment too.
        /// </summary>
        public void Save(InsertStatusRule rule)
        {
            if (_logFile != null) _logFile.Add(new RALLARIO.LogFile.LogItem(EventLevel.Information, this, "#00F8 - Save(InsertStatusRule rule)"));
            SqlConnection connection = new SqlConnection(_connectionString);
            SqlCommand cmd = new SqlCommand();
            cmd.Connection = connection;
            try
            {
                connection.Open();
                cmd.CommandText = "SaveDochazka_VkladaniStavu";
                cmd.Parameters.Add("@RETURN_VALUE", System.Data.SqlDbType.Int).Direction = ParameterDirection.ReturnValue;
                cmd.Parameters.AddWithValue("@IdVkladaniStavu", rule.Id);
                cmd.Parameters.AddWithValue("@Id_Stav_Aktualni", rule.IdStatusCurrent);
                cmd.Parameters.AddWithValue("@Id_Stav_Cilovy", rule.IdStatusNew);
                cmd.Parameters.AddWithValue("@Id_Stav_Vlozeny", rule.IdStatusInsert);
                cmd.Parameters.AddWithValue("@Nazev", rule.Name);
                cmd.Parameters.AddWithValue("Interval_Start", rule.IntervalStart);
                cmd.Parameters.AddWithValue("Interval_Stop", rule.IntervalStop);
                cmd.Parameters.AddWithValue("Delta", rule.Delta);
                cmd.Parameters.AddWithValue("Priznaky", rule.Flags);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.ExecuteNonQuery();
                // The id has to be updated before SaveAssignedFolderIds runs below, so that the
                // folder rows are written against the id the database just reported.
                rule.Id = (int)cmd.Parameters["@RETURN_VALUE"].Value;
                rule.Changed = false;
                connection.Close();

                // in Version >= 60 we have folders
                if (_version >= 60)
                {
                    SaveAssignedFolderIds(rule);
                }

            }
            catch (Exception ex)
            {
                if (_logFile != null) _logFile.Add(new RALLARIO.LogFile.LogItem(EventLevel.Error, this, "#00F8 - Save(InsertStatusRule rule)\r\n" + ex.Message));
                throw;
            }
        }

        /// <summary>
        /// Deletes the rule with rule.Id through DeleteDochazka_VkladaniStavu. It leaves Id and
        /// Folders on the object untouched and only clears Changed.
        /// </summary>
        public void Delete(InsertStatusRule rule)
        {
            if (_logFile != null) _logFile.Add(new RALLARIO.LogFile.LogItem(EventLevel.Information, this, "#00F9 - Delete(InsertStatusRule rule)"));
            SqlConnection connection = new SqlConnection(_connectionString);
            SqlCommand cmd = new SqlCommand();
            cmd.Connection = connection;
            try
            {
                connection.Open();
                cmd.CommandText = "DeleteDochazka_VkladaniStavu";
                cmd.Parameters.AddWithValue("@IdVkladaniStavu", rule.Id);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.ExecuteNonQuery();
                rule.Changed = false;
                connection.Close();
            }
            catch (Exception ex)
            {
                if (_logFile != null) _logFile.Add(new RALLARIO.LogFile.LogItem(EventLevel.Error, this, "#00F9 - Delete(InsertStatusRule rule)\r\n" + ex.Message));
                throw;
            }
        }

        #endregion

        #region 36. news

        /// <summary>
        /// Runs caller-supplied SQL text with the given parameters and returns every row as a list
        /// of column values in select order. parameters must not be null; an empty list runs the
        /// text without parameters.
        /// </summary>
        public List<List<object>> GeneralSelect(string selectString, List<SqlParameter> parameters)
        {
            if (_logFile != null) _logFile.Add(new RALLARIO.LogFile.LogItem(EventLevel.Information, this, "#00FA - GeneralSelect(string selectString, List<SqlParameter> parameters)"));
            List<List<object>> list = new List<List<object>>();
            SqlConnection connection = new SqlConnection(_connectionString);
            SqlCommand cmd = new SqlCommand();
            cmd.Connection = connection;
            try
            {
                // The raw SQL text goes to the debug output, which is active only in builds where
                // DEBUG is defined.
                Debug.WriteLine(selectString);
                connection.Open();
                cmd.CommandText = selectString;
                foreach (SqlParameter param in parameters)
                {
                    // The caller's SqlParameter objects are attached to this command as they are.
                    // A SqlParameter can belong to only one command's collection at a time.
                    cmd.Parameters.Add(param);
                }

                SqlDataReader reader = cmd.ExecuteReader();
                while (reader.Read())
                {
                    object[] values = new object[reader.FieldCount];
                    // GetValues fills the array in column order and leaves SQL NULLs as
                    // DBNull.Value, so callers have to test for DBNull rather than null.
                    reader.GetValues(values);
                    List<object> row = new List<object>();
                    foreach (object value in values)
                    {
                        row.Add(value);
                    }
                    list.Add(row);
                }

                reader.Close();
                connection.Close();
            }
            catch (Exception ex)
            {
                if (_logFile != null) _logFile.Add(new RALLARIO.LogFile.LogItem(EventLevel.Error, this, "#00FA - GeneralSelect(string selectString, List<SqlParameter> parameters)\r\n" + ex.Message));
                throw;
            }
            return list;
        }

        /// <summary>
        /// Maps a combined key, controller hardware address times 256 plus module hardware address,
        /// to each module the user may use, across all controllers. Example: controller 5 with
        /// module 3 gives 5 * 256 + 3 = 1283. The key with module address 0 stands for the
        /// controller itself.
        /// </summary>
        public Dictionary<int, IDModuleDefinition> GetAssignedModules(IDPerson user)
        {
            if (_logFile != null) _logFile.Add(new RALLARIO.LogFile.LogItem(EventLevel.Information, this, "#00FB - GetAssignedModules(IDPerson user)"));
            Dictionary<int, IDModuleDefinition> result = new Dictionary<int, IDModuleDefinition>();
            try
            {
                // Controllers are loaded once, and each one is then handled either on the
                // full-access path or on the group-based path.
                IDControllerCollection controllerList = LoadIDControllerCollection(false);
                foreach (IDController controller in controllerList)
                {
                    // Administrators and global archive operators get every module of the
                    // controller without any group lookup.
                    if (user.IsAdministrator() || user.IsGlobalArchiveOperator)
                    {
                        // when administrator or globalarchiveoperator, checked for all modules!
                        foreach (IDModuleDefinition module in controller.Modules)
                        {
                            // Dictionary.Add throws on a repeated key. Two modules with the same
                            // hardware address on one controller would therefore end in the catch
                            // below.
                            result.Add((controller.HWAddress * 0x100) + module.HWAddress, module);
                        }
                        // Controllers of the SimpleSystem, Access and AlarmSystem types also get
                        // an entry for the controller itself at key address*256. The entry is
                        // added only if no module already occupies address 0.
                        if ((controller.SystemType == SystemTypes.SimpleSystem || controller.SystemType == SystemTypes.Access || controller.SystemType == SystemTypes.AlarmSystem) && !result.ContainsKey(controller.HWAddress * 0x100))
                        {
                            result.Add((controller.HWAddress * 0x100), new IDModuleDefinition(0, controller.HWAddress, controller.Name, IDModuleDefinition.IDModuleType.Controller));
                        }
                    }
                    else
                    {
                        IDAccessGroupCollection groupList = LoadIDAccessGroupCollection(controller);
                        // There are 64 slots, one for each possible module address from 1 to 64.
                        // Slot i stands for the module whose hardware address is i + 1.
                        bool[] driversAssigned = new bool[64];
                        for (int i = 0; i < driversAssigned.Length; i++) driversAssigned[i] = false;
                        // The person's groups are fetched again for each controller, so this
                        // lookup runs once per controller in the list.
                        List<int> assignedGroupsPerson = GetAssignedGroups(user);
                        foreach (IDAccessGroup group in groupList)
                        {
                            if (assignedGroupsPerson.Contains(group.Id))
                            {
                                for (int i = 0; i < driversAssigned.Length; i++)
                                {
                                    // A slot is set when any of the person's groups gives it a
                                    // positive value on this controller. Example: group[2] = 1
                                    // sets slot 2, which grants the module at address 3.
                                    if (!driversAssigned[i] && group[i] > 0) { driversAssigned[i] = true; }
                                }
                            }
                        }
                        bool controllerAdded = false;
                        for (int i = 0; i < driversAssigned.Length; i++)
                        {
                            if (driversAssigned[i])
                            {
                                foreach (IDModuleDefinition module in controller.Modules)
                                {
                                    // Only a module whose hardware address equals i + 1 is added.
                                    // A set slot with no matching module adds nothing to the
                                    // dictionary, but it still marks the controller as granted.
                                    if (module.HWAddress == i + 1)
                                    {
                                        result.Add((controller.HWAddress * 0x100) + (i + 1), module);
                                    }
                                }
                                controllerAdded = true;
                            }
                        }
                        // Modules outside the 1 to 64 range, such as address 0, cannot be granted
                        // by a slot. They are added only when at least one slot was granted on
                        // this controller.
                        if (controllerAdded)
                        {
                            foreach (IDModuleDefinition module in controller.Modules)
                            {
                                if (module.HWAddress < 1 || module.HWAddress > 64)
                                {
                                    result.Add((controller.HWAddress * 0x100) + module.HWAddress, module);
                                }
                            }
                        }
                        // As on the full-access path, these three system types get a controller
                        // entry when none exists yet, even if the user was granted no slot on it.
                        if (controller.SystemType == SystemTypes.SimpleSystem || controller.SystemType == SystemTypes.Access || controller.SystemType == SystemTypes.AlarmSystem)
                        {
                            if (!result.ContainsKey(controller.HWAddress * 0x100))
                            {
                                result.Add((controller.HWAddress * 0x100), new IDModuleDefinition(0, controller.HWAddress, controller.Name, IDModuleDefinition.IDModuleType.Controller));
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                if (_logFile != null) _logFile.Add(new RALLARIO.LogFile.LogItem(EventLevel.Error, this, "#00FB - GetAssignedModules(IDPerson user)\r\n" + ex.Message));
                throw;
            }
            return result;
        }

        /// <summary>
        /// Returns the persons visible to user by calling the two-argument overload with false. The
        /// catch block rethrows the exception unchanged.
        /// </summary>
        public List<IDPerson> GetAssignedPersons(IDPerson user)
        {
            try
            {
                return this.GetAssignedPersons(user, false);
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// Calls the same two-argument GetAssignedPersons overload with true, so the
        /// deleted-persons list is built by the same code path as the assigned list.
        /// </summary>
        public List<IDPerson> GetDeletedPersons(IDPerson user)
        {
            try
            {
                return this.GetAssignedPersons(user, true);
            }
            catch
            {
                throw;
            }
        }

        #endregion
    }
}
