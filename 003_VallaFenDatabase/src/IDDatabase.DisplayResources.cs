/*
 * Stores and loads display-resource statuses, families, resources and their display rules, and
 * also handles person-to-resource assignments, archive entries, attendant-workplace links, path
 * assignments and folder-node assignments, all through SQL Server stored procedures. It also works
 * out which kinds of controller are present. Most methods follow one shape: log a verbose entry
 * with a hex tag, open a connection from _connectionString, name a stored procedure, add its
 * parameters and execute it. On any exception they log an error with the same tag and rethrow it.
 * The database version, read through Version or _version, gates the workplace, path and folder
 * methods, so older schemas get empty results or no action. Some methods build on others here:
 * loading statuses first loads the icons, saving folder ids first reads the stored ones, and the
 * system combination is derived from the loaded controller collection.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using VallaFen.Core;
using RALLARIO.LogFile;

namespace VallaFen.Database
{
    public partial class IDDatabase
    {
        #region DisplayResources - 187 to 189

        /// <summary>
        /// Returns every status row that GetDRStatuses yields, with each row's icon looked up in
        /// the icon list loaded just before. That icon load runs outside the try block, so its
        /// failures are not logged by this method's catch.
        /// </summary>
        public List<DRStatus> LoadAllDisplayResourceStatuses()
        {
            _logFile?.Add(new LogItem(EventLevel.Verbose, this, "#0187 - LoadAllDisplayResourceStatuses()"));

            var collection = new List<DRStatus>();
            // Icons are loaded once so each status row can be matched in memory against this list.
            var iconCollection = LoadAllDisplayResourceIcons();

            try
            {
                var conn = new SqlConnection(_connectionString);
                var cmd = new SqlCommand();
                cmd.Connection = conn;
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                conn.Open();

                cmd.CommandText = "GetDRStatuses";
                // @IDDisplayResource is always sent as 0, and this method has no argument to
                // narrow the query.
                cmd.Parameters.AddWithValue("@IDDisplayResource", 0);

                SqlDataReader dataReader = cmd.ExecuteReader();

                while (dataReader.Read())
                {
                    // Expected columns are 0 id, 1 and 2 strings, 3 a nullable icon id, 4 and 5
                    // ints, passed to DRStatus in that order. Columns 1 and 2 must not be NULL
                    // because GetString throws on NULL. A NULL in column 3 gives no icon, and an
                    // icon id with no match in iconCollection also yields null from Find. Example:
                    // column 3 = 4 picks the first icon whose IdIcon is 4.
                    collection.Add(
                        new DRStatus(dataReader.GetInt32(0),
                                     dataReader.GetString(1),
                                     dataReader.GetString(2),
                                     (dataReader.IsDBNull(3)) ? null : iconCollection.Find(x => x.IdIcon == dataReader.GetInt32(3)),
                                     dataReader.GetInt32(4),
                                     dataReader.GetInt32(5)
                        )
                    );
                }

                dataReader.Close();
                cmd.Parameters.Clear();
                conn.Close();
            }
            catch (Exception err)
            {
                // The error goes to the debug output and the log, then "throw;" rethrows it so
                // callers get the original exception and stack trace. The catch blocks below
                // repeat this pattern.
                System.Diagnostics.Debug.WriteLine(err.Message);
                _logFile?.Add(new LogItem(EventLevel.Error, this, "#0187 - LoadAllDisplayResourceStatuses()\r\n" + err.Message));
                throw;
            }

            return collection;
        }

        /// <summary>
        /// Sends every field of the status to SaveDRStatus, together with the acting user's id.
        /// </summary>
        public void SaveDRStatus(DRStatus status)
        {
            _logFile?.Add(new LogItem(EventLevel.Verbose, this, "#0188 - SaveDRStatus(DRStatus status)"));

            try
            {
                using (var conn = new SqlConnection(_connectionString))
                {
                var cmd = new SqlCommand();
                cmd.Connection = conn;
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                conn.Open();

                cmd.CommandText = "SaveDRStatus";
                cmd.Parameters.AddWithValue("@IdStatus", status.IdStatus);
                cmd.Parameters.AddWithValue("@Name", status.Name);
                cmd.Parameters.AddWithValue("@Description", status.Description);

                // The parameter is created with null and then given its real value. An IdIcon of
                // -1 means no icon and is sent as DBNull; any other value is sent as the icon id.
                // Example: IdIcon -1 gives NULL, IdIcon 7 gives 7.
                cmd.Parameters.AddWithValue("@IDDisplayIcon", null);
                if (status.IdIcon == -1)
                    cmd.Parameters["@IDDisplayIcon"].Value = DBNull.Value;
                else
                    cmd.Parameters["@IDDisplayIcon"].Value = status.IdIcon;

                cmd.Parameters.AddWithValue("@Flag", status.Flags);
                cmd.Parameters.AddWithValue("@Ordering", status.Ordering);

                // Without a logged-in user, @ID_USR is sent as 0 instead of dereferencing a null
                // user.
                if (LoggedInUser != null)
                    cmd.Parameters.AddWithValue("@ID_USR", LoggedInUser.Id);
                else
                    cmd.Parameters.AddWithValue("@ID_USR", 0);

                cmd.ExecuteNonQuery();
                cmd.Parameters.Clear();
                conn.Close();
                }
            }
            catch (Exception err)
            {
                System.Diagnostics.Debug.WriteLine(err.Message);
                _logFile?.Add(new LogItem(EventLevel.Error, this, "#0188 - SaveDRStatus(DRStatus status)\r\n" + err.Message));
                throw;
            }
        }

        /// <summary>
        /// Deletes one status by id through DeleteDRStatus and passes the logged-in user's id.
        /// LoggedInUser must be set before calling, because there is no fallback to 0 here.
        /// </summary>
        public void DeleteDRStatus(int id)
        {
            _logFile?.Add(new LogItem(EventLevel.Verbose, this, "#0189 - DeleteDRStatus(int id)"));

            try
            {
                using (var conn = new SqlConnection(_connectionString))
                {
                var cmd = new SqlCommand();
                cmd.Connection = conn;
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                conn.Open();

                cmd.CommandText = "DeleteDRStatus";
                cmd.Parameters.AddWithValue("@IdStatus", id);
                cmd.Parameters.AddWithValue("@ID_USR", LoggedInUser.Id);

                cmd.ExecuteNonQuery();
                cmd.Parameters.Clear();
                conn.Close();
                }
            }
            catch (Exception err)
            {
                System.Diagnostics.Debug.WriteLine(err.Message);
                _logFile?.Add(new LogItem(EventLevel.Error, this, "#0189 - DeleteDRStatus(int id)\r\n" + err.Message));
                throw;
            }
        }

        /// <summary>
        /// Same shape as DeleteDRStatus, but removes a family by id through DeleteDRFamily.
        /// LoggedInUser must be set.
        /// </summary>
        public void DeleteDRFamily(int id)
        {
            _logFile?.Add(new LogItem(EventLevel.Verbose, this, "#018A - DeleteDRFamily(int id)"));

            try
            {
                using (var conn = new SqlConnection(_connectionString))
                {
                var cmd = new SqlCommand();
                cmd.Connection = conn;
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                conn.Open();

                cmd.CommandText = "DeleteDRFamily";
                cmd.Parameters.AddWithValue("@IdFamily", id);
                cmd.Parameters.AddWithValue("@ID_USR", LoggedInUser.Id);

                cmd.ExecuteNonQuery();
                cmd.Parameters.Clear();
                conn.Close();
                }
            }
            catch (Exception err)
            {
                System.Diagnostics.Debug.WriteLine(err.Message);
                _logFile?.Add(new LogItem(EventLevel.Error, this, "#018A - DeleteDRFamily(int id)\r\n" + err.Message));
                throw;
            }
        }

        /// <summary>
        /// Same shape again, removing a single resource by id through DeleteDRResource.
        /// LoggedInUser must be set.
        /// </summary>
        public void DeleteDRResource(int id)
        {
            _logFile?.Add(new LogItem(EventLevel.Verbose, this, "#018B - DeleteDRResource(int id)"));

            try
            {
                using (var conn = new SqlConnection(_connectionString))
                {
                var cmd = new SqlCommand();
                cmd.Connection = conn;
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                conn.Open();

                cmd.CommandText = "DeleteDRResource";
                cmd.Parameters.AddWithValue("@IdResource", id);
                cmd.Parameters.AddWithValue("@ID_USR", LoggedInUser.Id);

                cmd.ExecuteNonQuery();
                cmd.Parameters.Clear();
                conn.Close();
                }
            }
            catch (Exception err)
            {
                System.Diagnostics.Debug.WriteLine(err.Message);
                _logFile?.Add(new LogItem(EventLevel.Error, this, "#018B - DeleteDRResource(int id)\r\n" + err.Message));
                throw;
            }
        }

        #endregion

        #region DisplayResources - 18C to 192

        /// <summary>
        /// Saves a family and returns the integer that the SaveDRFamily procedure returns, read
        /// through a ReturnValue parameter.
        /// </summary>
        public int SaveDRFamily(DRResourceFamily family)
        {
            _logFile?.Add(new LogItem(EventLevel.Verbose, this, "#018C - SaveDRFamily(DRResourceFamily family)"));

            try
            {
                using (var conn = new SqlConnection(_connectionString))
                {
                var cmd = new SqlCommand();
                cmd.Connection = conn;
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                conn.Open();

                cmd.CommandText = "SaveDRFamily";
                cmd.Parameters.AddWithValue("@IdFamily", family.Id);
                cmd.Parameters.AddWithValue("@Name", family.Name);
                cmd.Parameters.AddWithValue("@Description", family.Description);
                cmd.Parameters.AddWithValue("@Ordering", family.Order);
                cmd.Parameters.AddWithValue("@ID_USR", LoggedInUser.Id);

                //Return value
                cmd.Parameters.Add("@RETURN_VALUE", System.Data.SqlDbType.Int).Direction = System.Data.ParameterDirection.ReturnValue;
                cmd.ExecuteNonQuery();
                // A return-value parameter is filled only once the procedure has finished, so it
                // is read after ExecuteNonQuery. The cast to int requires the procedure to return
                // a value.
                int result = (int)cmd.Parameters["@RETURN_VALUE"].Value;

                cmd.Parameters.Clear();
                conn.Close();

                // The result is returned from inside the using block, so the connection is
                // disposed on the way out.
                return result;
                }
            }
            catch (Exception err)
            {
                System.Diagnostics.Debug.WriteLine(err.Message);
                _logFile?.Add(new LogItem(EventLevel.Error, this, "#018C - SaveDRFamily(DRResourceFamily family)\r\n" + err.Message));
                throw;
            }
        }

        /// <summary>
        /// Saves a resource and then replaces its display rules. The resource is saved first, every
        /// stored rule for the returned id is deleted, and each rule in DisplayRules is inserted
        /// again. All of this uses one connection and one command object.
        /// </summary>
        public void SaveDRResource(DRResource resource)
        {
            _logFile?.Add(new LogItem(EventLevel.Verbose, this, "#018D - SaveDRResource(DRResource resource)"));

            try
            {
                using (var conn = new SqlConnection(_connectionString))
                {
                var cmd = new SqlCommand();
                cmd.Connection = conn;
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                conn.Open();

                cmd.CommandText = "SaveDRResource";
                cmd.Parameters.AddWithValue("@IdResource", resource.IDResource);
                cmd.Parameters.AddWithValue("@Name", resource.Name);
                cmd.Parameters.AddWithValue("@Description", resource.Description);
                cmd.Parameters.AddWithValue("@Ordering", resource.Order);
                cmd.Parameters.AddWithValue("@Number", resource.Number);
                cmd.Parameters.AddWithValue("@IDSystem", resource.ID_System);
                cmd.Parameters.AddWithValue("@IDModule", resource.ID_Modul);
                // ResourceType.Type is sent as its integer value.
                cmd.Parameters.AddWithValue("@IDResourceType", (int)resource.ResourceType.Type);
                cmd.Parameters.AddWithValue("@IDFamily", resource.ID_ResourceFamily);
                cmd.Parameters.AddWithValue("@ID_USR", LoggedInUser.Id);

                //Return value
                cmd.Parameters.Add("@RETURN_VALUE", System.Data.SqlDbType.Int).Direction = System.Data.ParameterDirection.ReturnValue;
                cmd.ExecuteNonQuery();
                // The procedure's return value, not resource.IDResource, is the id used by every
                // rule call below, so the rules attach to the row the procedure saved.
                int returnValue = (int)cmd.Parameters["@RETURN_VALUE"].Value;
                // Parameters are cleared between procedures because the same command object is
                // reused with a different CommandText.
                cmd.Parameters.Clear();

                //Display rules
                cmd.CommandText = "DeleteDRRules";
                cmd.Parameters.AddWithValue("@IdResource", returnValue);
                // Deleting all rules first means the inserts below leave exactly the current
                // DisplayRules set. An empty DisplayRules leaves the resource with no rules.
                cmd.ExecuteNonQuery();
                cmd.Parameters.Clear();

                cmd.CommandText = "SaveDRRule";
                cmd.Parameters.AddWithValue("@IdResource", returnValue);
                // The five rule parameters are created once with DBNull, and only their values
                // change per rule, so every call sends the same parameter list.
                cmd.Parameters.AddWithValue("@IdStatus", DBNull.Value);
                cmd.Parameters.AddWithValue("@Value", DBNull.Value);
                cmd.Parameters.AddWithValue("@FN_IDSystem", DBNull.Value);
                cmd.Parameters.AddWithValue("@FN_Kod", DBNull.Value);

                // For each rule, a null Status sends DBNull for @IdStatus, and a null UserEvent
                // sends DBNull for both event fields. Example: a rule with Status id 3, value v
                // and no UserEvent sends (returnValue, 3, v, NULL, NULL).
                foreach (DRRule rule in resource.DisplayRules.Values)
                {
                    if (rule.Status == null)
                        cmd.Parameters["@IdStatus"].Value = DBNull.Value;
                    else
                        cmd.Parameters["@IdStatus"].Value = rule.Status.IdStatus;

                    cmd.Parameters["@Value"].Value = rule.Value;

                    if (rule.UserEvent == null)
                    {
                        cmd.Parameters["@FN_IDSystem"].Value = DBNull.Value;
                        cmd.Parameters["@FN_Kod"].Value = DBNull.Value;
                    }
                    else
                    {
                        cmd.Parameters["@FN_IDSystem"].Value = rule.UserEvent.SystemId;
                        cmd.Parameters["@FN_Kod"].Value = rule.UserEvent.EventCode;
                    }

                    // Each rule is a separate call with no enclosing transaction. An exception
                    // stops the loop with the earlier rules already stored and the delete already
                    // done.
                    cmd.ExecuteNonQuery();
                }

                cmd.Parameters.Clear();
                conn.Close();
                }
            }
            catch (Exception err)
            {
                System.Diagnostics.Debug.WriteLine(err.Message);
                _logFile?.Add(new LogItem(EventLevel.Error, this, "#018D - SaveDRResource(DRResource resource)\r\n" + err.Message));
                throw;
            }
        }

        /// <summary>
        /// Removes all resource assignments for one person through DeletePersonAssignedDRResources.
        /// Unlike the delete methods above, it passes no user id.
        /// </summary>
        public void DeletePersonAssignedDRResources(int idPerson)
        {
            _logFile?.Add(new LogItem(EventLevel.Verbose, this, "#018E - DeletePersonAssignedDRResources(int idPerson)"));

            try
            {
                var conn = new SqlConnection(_connectionString);
                var cmd = new SqlCommand();
                cmd.Connection = conn;
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                conn.Open();

                cmd.CommandText = "DeletePersonAssignedDRResources";
                cmd.Parameters.AddWithValue("@IdPerson", idPerson);
                cmd.ExecuteNonQuery();
                cmd.Parameters.Clear();
                conn.Close();
            }
            catch (Exception err)
            {
                System.Diagnostics.Debug.WriteLine(err.Message);
                _logFile?.Add(new LogItem(EventLevel.Error, this, "#018E - DeletePersonAssignedDRResources(int idPerson)\r\n" + err.Message));
                throw;
            }
        }

        /// <summary>
        /// Links one person to one resource through AssignPersonDRResource, run with ExecuteScalar.
        /// The method returns nothing to its caller.
        /// </summary>
        public void AssignPersonDRResource(int idPerson, int idResource)
        {
            _logFile?.Add(new LogItem(EventLevel.Verbose, this, "#018F - AssignPersonDRResource(int idPerson, int idResource)"));

            try
            {
                using (var conn = new SqlConnection(_connectionString))
                {
                var cmd = new SqlCommand();
                cmd.Connection = conn;
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                conn.Open();

                cmd.CommandText = "AssignPersonDRResource";
                cmd.Parameters.AddWithValue("@IdPerson", idPerson);
                cmd.Parameters.AddWithValue("@IdResource", idResource);
                int provided = Convert.ToInt32(cmd.ExecuteScalar());

                cmd.Parameters.Clear();
                conn.Close();
                }
            }
            catch (Exception err)
            {
                System.Diagnostics.Debug.WriteLine(err.Message);
                _logFile?.Add(new LogItem(EventLevel.Error, this, "#018F - AssignPersonDRResource(int idPerson, int idResource)\r\n" + err.Message));
                throw;
            }
        }

        /// <summary>
        /// Inserts one archive row through InsertArchiv. The arguments IDSystem, IDModule,
        /// CardCode, EventType, KeyCode and dt map one-to-one, in that order, onto the procedure's
        /// six parameters.
        /// </summary>
        public void SaveToArchive(int IDSystem, int IDModule, string CardCode, int EventType, int KeyCode, DateTime dt)
        {
            _logFile?.Add(new LogItem(EventLevel.Verbose, this, "#0190 - SaveToArchive(int IDSystem, int IDModule, string CardCode, int EventType, int KeyCode, DateTime dt)"));

            //Insert into database
            try
            {
                using (var conn = new SqlConnection(_connectionString))
                {
                var cmd = new SqlCommand();

                cmd.Connection = conn;
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                conn.Open();

                cmd.CommandText = "InsertArchiv";

                cmd.Parameters.AddWithValue("@HWRidiciModul", IDSystem);
                cmd.Parameters.AddWithValue("@HWSitovyModul", IDModule);
                cmd.Parameters.AddWithValue("@KodKarty", CardCode);
                cmd.Parameters.AddWithValue("@KodUdalosti", EventType);
                cmd.Parameters.AddWithValue("@Duvod", KeyCode);
                cmd.Parameters.AddWithValue("@DatumACas", dt);

                cmd.ExecuteNonQuery();

                cmd.Parameters.Clear();
                conn.Close();
                }
            }
            catch (Exception err)
            {
                System.Diagnostics.Debug.WriteLine(err.Message);
                _logFile?.Add(new LogItem(EventLevel.Error, this, "#0190 - SaveToArchive(int IDSystem, int IDModule, string CardCode, int EventType, int KeyCode, DateTime dt)\r\n" + err.Message));
                throw;
            }
        }


        #endregion

        #region IDAttendanceWorkplace

        /// <summary>
        /// Returns the workplaces linked to the given area. On a schema below version 57 it returns
        /// an empty list before any logging or database access.
        /// </summary>
        public List<IDAttendantWorkplace> LoadIDAttendantWorkplaceList_Oblast(IDArea area)
        {
            // Database version 57 check
            var rtn = new List<IDAttendantWorkplace>();
            if (Version < 57) return rtn;

            _logFile?.Add(new LogItem(EventLevel.Verbose, this, "#0191 - LoadIDAttendanceWorkplaceList_Oblast(IDArea area)"));

            try
            {
                using (var conn = new SqlConnection(_connectionString))
                {
                    var cmd = new SqlCommand();
                    cmd.Connection = conn;
                    conn.Open();
                    cmd.CommandText = "GetPracovisteObsluhy_Oblast";
                    cmd.Parameters.AddWithValue("@IDOblast", area.Id);
                    cmd.CommandType = System.Data.CommandType.StoredProcedure;
                    // Each row supplies an int id, two strings and an int, in the order the
                    // IDAttendantWorkplace constructor takes them.
                    var reader = cmd.ExecuteReader();
                    while (reader.Read()) rtn.Add(new IDAttendantWorkplace(reader.GetInt32(0), reader.GetString(1), reader.GetString(2), reader.GetInt32(3)));
                    reader.Close();
                    conn.Close();
                }
            }
            catch (Exception err)
            {
                _logFile?.Add(new LogItem(EventLevel.Error, this, "#0191 - LoadIDAttendanceWorkplaceList_Oblast(IDArea area)\r\n" + err.Message));
                throw;
            }

            return rtn;
        }

        /// <summary>
        /// Links a workplace id to an area id through SaveOblasti_PracovisteObsluhy. Below version
        /// 57 it returns right after the verbose log entry.
        /// </summary>
        public void SaveIDAttendanceWorkplaceList_Oblast(int idWorkplace, int idArea)
        {
            _logFile?.Add(new LogItem(EventLevel.Verbose, this, "#0192 - SaveIDAttendanceWorkplaceList_Oblast(IDAttendantWorkplace workplace, IDArea area)"));

            // Database version 57 check
            if (Version < 57) return;

            try
            {
                using (var conn = new SqlConnection(_connectionString))
                {
                    // CreateCommand binds the command to this connection, so its parameters can be
                    // set before the connection is opened.
                    var cmd = conn.CreateCommand();
                    cmd.CommandText = "SaveOblasti_PracovisteObsluhy";
                    cmd.CommandType = System.Data.CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("@ID_Oblast", idArea);
                    cmd.Parameters.AddWithValue("@ID_PracovisteObsluhy", idWorkplace);
                    conn.Open();
                    cmd.ExecuteNonQuery();
                    conn.Close();
                }
            }
            catch (Exception err)
            {
                _logFile?.Add(new LogItem(EventLevel.Error, this, "#0192 - SaveIDAttendanceWorkplaceList_Oblast(IDAttendantWorkplace workplace, IDArea area)\r\n" + err.Message));
                throw;
            }
        }

        /// <summary>
        /// Mirrors the save above: it removes the workplace-area link with the same two parameters
        /// and likewise does nothing below version 57.
        /// </summary>
        public void DeleteIDAttendanceWorkplace_Oblast(int idWorkplace, int idArea)
        {
            _logFile?.Add(new LogItem(EventLevel.Verbose, this, "#0193 - DeleteIDAttendanceWorkplace_Oblast(IDAttendantWorkplace workplace, IDArea area)"));

            // Database version 57 check
            if (Version < 57) return;

            try
            {
                using (var conn = new SqlConnection(_connectionString))
                {
                    var cmd = conn.CreateCommand();
                    cmd.CommandText = "DeleteOblasti_PracovisteObsluhy";
                    cmd.CommandType = System.Data.CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("@ID_Oblast", idArea);
                    cmd.Parameters.AddWithValue("@ID_PracovisteObsluhy", idWorkplace);
                    conn.Open();
                    cmd.ExecuteNonQuery();
                    conn.Close();
                }
            }
            catch (Exception err)
            {
                _logFile?.Add(new LogItem(EventLevel.Error, this, "#0193 - DeleteIDAttendanceWorkplace_Oblast(IDAttendantWorkplace workplace, IDArea area)\r\n" + err.Message));
                throw;
            }
        }

        /// <summary>
        /// Returns every area-workplace pair as a Relationship built from the first two int columns
        /// of each row. Below version 57 it returns an empty list.
        /// </summary>
        public List<Relationship> LoadIDAttendanceIDAreaRelationships()
        {
            _logFile?.Add(new LogItem(EventLevel.Verbose, this, "#0194 - LoadIDAttendanceIDAreaRelationships()"));

            // Database version 57 check
            var rtn = new List<Relationship>();
            if (Version < 57) return rtn;

            try
            {
                using (var conn = new SqlConnection(_connectionString))
                {
                    // CommandType is left at its default here, so the procedure name is sent as
                    // command text.
                    var cmd = conn.CreateCommand();
                    cmd.CommandText = "GetOblasti_PracovisteObsluhy";
                    conn.Open();
                    var reader = cmd.ExecuteReader();
                    while (reader.Read()) rtn.Add(new Relationship(reader.GetInt32(0), reader.GetInt32(1)));
                    reader.Close();
                    conn.Close();
                }

                return rtn;
            }
            catch (Exception err)
            {
                _logFile?.Add(new LogItem(EventLevel.Error, this, "#0194 - LoadIDAttendanceIDAreaRelationships(IDAttendantWorkplace workplace, IDArea area)\r\n" + err.Message));
                throw;
            }
        }

        /// <summary>
        /// Returns the area ids linked to one workplace, taken from the first column of each row.
        /// Below version 57 it returns an empty list without logging or querying.
        /// </summary>
        public List<int> LoadIDAttendantAreaIdList_AttendantWorkplace(IDAttendantWorkplace workplace)
        {
            // Database version 57 check
            var rtn = new List<int>();
            if (Version < 57) return rtn;

            _logFile?.Add(new LogItem(EventLevel.Verbose, this, "#0195 - LoadIDAttendantAreaIdList_AttendantWorkplace(IDAttendantWorkplace workplace)"));

            try
            {
                using (var conn = new SqlConnection(_connectionString))
                {
                    var cmd = new SqlCommand();
                    cmd.Connection = conn;
                    conn.Open();
                    cmd.CommandText = "GetIDOblast_PracovisteObsluhy";
                    cmd.Parameters.AddWithValue("@IDPracovisteObsluhy", workplace.Id);
                    cmd.CommandType = System.Data.CommandType.StoredProcedure;
                    var reader = cmd.ExecuteReader();
                    while (reader.Read()) rtn.Add(reader.GetInt32(0));
                    reader.Close();
                    conn.Close();
                }
            }
            catch (Exception err)
            {
                _logFile?.Add(new LogItem(EventLevel.Error, this, "#0195 - LoadIDAttendantAreaIdList_AttendantWorkplace(IDAttendantWorkplace workplace)\r\n" + err.Message));
                throw;
            }

            return rtn;
        }

        #endregion

        #region Get System Combination

        /// <summary>
        /// Classifies the installation from the controllers returned by
        /// LoadIDControllerCollection(false). SC10 and SC12 count as non-APS, SC32 counts as APS,
        /// and any other system type is ignored.
        /// </summary>
        public SystemCombination GetSystemCombination()
        {
            _logFile?.Add(new LogItem(EventLevel.Verbose, this, "#0196 - GetSystemCombination()"));

            try
            {
                var containsAPSController = false;
                var containsNonAPSController = false;

                var collection = LoadIDControllerCollection(false);
                foreach (IDController controller in collection)
                {
                    if (controller.SystemType == SystemTypes.SC10 || controller.SystemType == SystemTypes.SC12)
                        containsNonAPSController = true;
                    else if (controller.SystemType == SystemTypes.SC32)
                        containsAPSController = true;

                    // Once both kinds have been seen the answer cannot change, so the scan stops
                    // early.
                    if (containsNonAPSController && containsAPSController) break;
                }

                // Both kinds give Combined, only non-APS gives NonAPSKeyOnly, only APS gives
                // APSKeyOnly, and neither, including an empty collection, gives None. Example:
                // SC10 plus SC32 gives Combined; a lone SC12 gives NonAPSKeyOnly.
                if (containsNonAPSController)
                {
                    if (containsAPSController) return SystemCombination.Combined;
                    return SystemCombination.NonAPSKeyOnly;
                }
                else
                {
                    if (containsAPSController) return SystemCombination.APSKeyOnly;
                    return SystemCombination.None;
                }
            }
            catch (Exception err)
            {
                _logFile?.Add(new LogItem(EventLevel.Error, this, "#0196 - GetSystemCombination()\r\n" + err.Message));
                throw;
            }
        }

        #endregion

        #region Paths

        /// <summary>
        /// Stores a person's path id through SaveOsobaIDTrasa. On a schema below version 58 it does
        /// nothing beyond the verbose log entry.
        /// </summary>
        public void PathAssigned(int idPerson, int? idPath)
        {
            _logFile?.Add(new LogItem(EventLevel.Verbose, this, "#0197 - PathAssigned(int idPerson, int idPath)"));

            try
            {
                if (_version >= 58)
                {
                    using (var conn = new SqlConnection(_connectionString))
                    {
                        conn.Open();
                        var cmd = conn.CreateCommand();
                        cmd.CommandType = System.Data.CommandType.StoredProcedure;
                        cmd.CommandText = "SaveOsobaIDTrasa";
                        cmd.Parameters.AddWithValue("@IdOsoba", idPerson);
                        // "idPath is int" is true only when the nullable has a value. A null
                        // idPath is sent as DBNull.
                        if (idPath is int)
                            cmd.Parameters.AddWithValue("@IdTrasa", (int)idPath);
                        else
                            cmd.Parameters.AddWithValue("@IdTrasa", DBNull.Value);
                        cmd.ExecuteNonQuery();
                        conn.Close();
                    }
                }
            }
            catch (Exception err)
            {
                _logFile?.Add(new LogItem(EventLevel.Error, this, "#0197 - PathAssigned(int idPerson, int idPath)\r\n" + err.Message));
                throw;
            }
        }

        #endregion

        #region Assigned special folder node ids

        /// <summary>
        /// Returns the folder node ids stored for the rule's Id, one per row from the first column.
        /// Below version 60 it returns an empty list without querying.
        /// </summary>
        public List<int> GetAssignedFolderIds(SolvaTia.Core.InsertStatusRule rule)
        {
            var rtn = new List<int>();

            _logFile?.Add(new LogItem(EventLevel.Verbose, this, "#019A - GetAssignedFolderIds(InsertStatusRule rule)"));

            try
            {
                if (_version >= 60)
                {
                    using (var conn = new SqlConnection(_connectionString))
                    {
                        conn.Open();
                        var cmd = conn.CreateCommand();
                        cmd.CommandType = System.Data.CommandType.StoredProcedure;
                        cmd.CommandText = "GetVkladaniStavu_Uzel_VkladaniStavu";
                        cmd.Parameters.AddWithValue("@ID_VkladaniStavu", rule.Id);
                        var reader = cmd.ExecuteReader();
                        while (reader.Read()) rtn.Add(reader.GetInt32(0));
                        reader.Close();
                        conn.Close();
                    }
                }
            }
            catch (Exception err)
            {
                _logFile?.Add(new LogItem(EventLevel.Error, this, "#019A - GetAssignedFolderIds(InsertStatusRule rule)\r\n" + err.Message));
                throw;
            }

            return rtn;
        }

        /// <summary>
        /// Brings the stored folder ids in line with rule.Folders. It reads the current ids, saves
        /// every id in rule.Folders, then deletes stored ids that are no longer listed. Below
        /// version 60 it does nothing.
        /// </summary>
        public void SaveAssignedFolderIds(SolvaTia.Core.InsertStatusRule rule)
        {
            _logFile?.Add(new LogItem(EventLevel.Verbose, this, "#019B - SaveAssignedFolderIds(InsertStatusRule rule)"));

            try
            {
                if (_version >= 60)
                {
                    // The current ids are read on a separate connection before this one opens. The
                    // list is then trimmed until only the ids to delete remain.
                    var existingIds = GetAssignedFolderIds(rule);

                    using (var conn = new SqlConnection(_connectionString))
                    {
                        conn.Open();
                        var cmd = conn.CreateCommand();
                        cmd.CommandType = System.Data.CommandType.StoredProcedure;
                        cmd.CommandText = "SaveVkladaniStavu_Uzel_VkladaniStavu";
                        cmd.Parameters.AddWithValue("@ID_VkladaniStavu", rule.Id);
                        cmd.Parameters.AddWithValue("@ID_Uzel", 0);
                        // Every listed folder is saved, including ones already stored. Example:
                        // stored {3, 5, 7} and Folders {5, 9} save 5 and 9, leaving {3, 7} to
                        // delete. An id listed twice in Folders is saved twice.
                        foreach (var id in rule.Folders)
                        {
                            if (existingIds.Contains(id)) existingIds.Remove(id);
                            cmd.Parameters["@ID_Uzel"].Value = id;
                            cmd.ExecuteNonQuery();
                        }
                        // The delete reuses the command and its @ID_VkladaniStavu value, changing
                        // only CommandText and @ID_Uzel. An empty Folders list deletes every
                        // stored id.
                        if (existingIds.Count > 0)
                        {
                            cmd.CommandText = "DeleteVkladaniStavu_Uzel_VkladaniStavu";
                            foreach (var id in existingIds)
                            {
                                cmd.Parameters["@ID_Uzel"].Value = id;
                                cmd.ExecuteNonQuery();
                            }
                        }
                        conn.Close();
                    }
                }
            }
            catch (Exception err)
            {
                _logFile?.Add(new LogItem(EventLevel.Error, this, "#019B - SaveAssignedFolderIds(InsertStatusRule rule)\r\n" + err.Message));
                throw;
            }
        }

        #endregion
    }
}
