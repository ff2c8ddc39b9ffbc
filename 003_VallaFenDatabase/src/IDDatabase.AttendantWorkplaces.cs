/*
 * Reads and writes attendant workplaces and their person links, routes with their groups and
 * workplaces, display-resource trees with their icons, and web languages, all against SQL Server.
 * Every method creates its own SqlConnection from _connectionString and mostly calls stored
 * procedures, mapping result columns by position into domain objects. On failure each method
 * writes an error entry to _logFile when one is set and rethrows. Shared state is limited to
 * _connectionString, _logFile, _version (which gates the person-link features) and LoggedInUser
 * (whose id is sent with writes). Some methods chain others: LoadDisplayResources loads icons
 * first, LoadIDTrasaList loads workplaces per route, and
 * UpdateDRVisualizationSystemResourcesLanguage combines the language, icon and status loaders with
 * their save methods.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data.SqlClient;
using VallaFen.Core;
using System.Data;
using System.Diagnostics;
using VallaFen.Utils;

namespace VallaFen.Database
{
    public partial class IDDatabase
    {
        /// <summary>
        /// Save workplace
        /// </summary>
        public void SaveIDAttendanceWorkplace(IDAttendantWorkplace item)
        {
            // The verbose entry is written before the try, so it is logged even when the
            // connection cannot be opened. The error entry below carries the same "#017A" tag, so
            // both entries of one call can be matched in the log.
            if (_logFile != null) _logFile.Add(new RALLARIO.LogFile.LogItem(RALLARIO.LogFile.EventLevel.Verbose, this, "#017A - SaveIDAttendanceWorkplace(IDAttendantWorkplace item)"));
            try
            {
                // Connection and command live only for this call. Nothing is shared with other
                // methods apart from the connection string, the log and LoggedInUser.
                SqlConnection sqlConn = new SqlConnection(_connectionString);
                SqlCommand sqlComm = new SqlCommand();
                sqlComm.Connection = sqlConn;
                sqlComm.CommandType = CommandType.StoredProcedure;
                sqlConn.Open();

                // New and existing workplaces go through the same procedure call, and the C# side
                // does not tell them apart. The id returned by the procedure is what the item ends
                // up holding.
                sqlComm.CommandText = "SavePracovisteObsluhy";
                // AddWithValue infers each SQL type from the .NET value. A null Name or
                // Description is sent as a parameter with a null Value, which SqlClient treats as
                // not supplied rather than as SQL NULL.
                sqlComm.Parameters.AddWithValue("@IdPracovisteObsluhy", item.Id);
                sqlComm.Parameters.AddWithValue("@Nazev", item.Name);
                sqlComm.Parameters.AddWithValue("@Popis", item.Description);
                sqlComm.Parameters.AddWithValue("@Priznaky", item.Flags);
                // LoggedInUser must be set before saving; a null user throws here before anything
                // reaches the database.
                sqlComm.Parameters.Add("@ID_USR", System.Data.SqlDbType.Int).Value = LoggedInUser.Id;
                // Registered as ReturnValue so the id produced by the procedure can be read after
                // execution.
                sqlComm.Parameters.Add("@RETURN_VALUE", System.Data.SqlDbType.Int).Direction = System.Data.ParameterDirection.ReturnValue;

                // ExecuteNonQuery is used because no rows are read. The ReturnValue parameter is
                // only filled once execution has finished, so it can only be read after this call.
                sqlComm.ExecuteNonQuery();
                // The procedure's return value is taken as the record's id and written back, so an
                // item saved with a new id comes back carrying the id the database assigned; a
                // null return value makes this cast throw.
                item.Id = (int)sqlComm.Parameters["@RETURN_VALUE"].Value;

                // Close hands the connection back to the SqlClient pool. By this point the item's
                // Id has already been updated.
                sqlConn.Close();
            }
            catch (Exception ex)
            {
                // The error entry appends the exception message after a CRLF to the same method
                // signature used in the verbose entry.
                if (_logFile != null) _logFile.Add(new RALLARIO.LogFile.LogItem(RALLARIO.LogFile.EventLevel.Error, this, "#017A - SaveIDAttendanceWorkplace(IDAttendantWorkplace item)\r\n" + ex.Message));
                
                // A bare throw rethrows the original exception with its stack trace, so callers
                // see the SqlException or cast failure itself rather than a wrapper.
                throw;
            }
        }

        /// <summary>
        /// Links one person to one workplace through SavePracovisteObsluhy_Osoby, passing both ids
        /// unchanged together with the logged-in user's id.
        /// </summary>
        public void SaveIDAttendanceWorkplacePerson(int idAttendanceWorkplace, int idPerson)
        {
            // Person links are only written when the schema version is at least 81; on older
            // databases the call does nothing and raises no error.
            if (_version >= 81)
            {
                // Unlike the workplace save, the verbose entry is written only inside the version
                // gate, so calls against older schemas leave nothing in the log.
                if (_logFile != null) _logFile.Add(new RALLARIO.LogFile.LogItem(RALLARIO.LogFile.EventLevel.Verbose, this,  "SaveIDAttendanceWorkplacePerson(int idAttendanceWorkplace, int idPerson)"));
                // Here the connection and command are created before the try. Only opening,
                // parameter setup and execution are covered by the catch below.
                SqlConnection sqlConn = new SqlConnection(_connectionString);
                SqlCommand sqlComm = new SqlCommand();
                sqlComm.Connection = sqlConn;
                try
                {
                    sqlConn.Open();

                    sqlComm.CommandType = CommandType.StoredProcedure;
                    sqlComm.CommandText = "SavePracovisteObsluhy_Osoby";
                    sqlComm.Parameters.AddWithValue("@Id_PracovisteObsluhy", idAttendanceWorkplace);
                    sqlComm.Parameters.AddWithValue("@Id_Osoba", idPerson);
                    // LoggedInUser.Id is read inside the try. A null LoggedInUser therefore
                    // produces an error log entry before the NullReferenceException propagates.
                    sqlComm.Parameters.AddWithValue("@ID_USR", LoggedInUser.Id);
                    sqlComm.ExecuteNonQuery();

                    sqlConn.Close();
                }
                catch (Exception ex)
                {
                    if (_logFile != null) _logFile.Add(new RALLARIO.LogFile.LogItem(RALLARIO.LogFile.EventLevel.Error, this, "SavePracovisteObsluhy_Osoby(int idAttendanceWorkplace, int idPerson)\r\n" + ex.Message));                    
                    throw;
                }              
            }
        }

        /// <summary>
        /// Removes a single person link through DeletePracovisteObsluhy_Osoby. It takes the same
        /// parameter set as the save, so the pair of workplace id and person id identifies the
        /// link.
        /// </summary>
        public void DeleteIDAttendanceWorkplacePerson(int idAttendanceWorkplace, int idPerson)
        {
            // Same version gate as saving: below 81 the delete is silently skipped.
            if (_version >= 81)
            {
                if (_logFile != null) _logFile.Add(new RALLARIO.LogFile.LogItem(RALLARIO.LogFile.EventLevel.Verbose, this, "DeleteIDAttendanceWorkplacePerson(int idAttendanceWorkplace, int idPerson)"));
                SqlConnection sqlConn = new SqlConnection(_connectionString);
                SqlCommand sqlComm = new SqlCommand();
                sqlComm.Connection = sqlConn;
                try
                {
                    sqlConn.Open();

                    sqlComm.CommandType = CommandType.StoredProcedure;
                    sqlComm.CommandText = "DeletePracovisteObsluhy_Osoby";
                    sqlComm.Parameters.AddWithValue("@Id_PracovisteObsluhy", idAttendanceWorkplace);
                    sqlComm.Parameters.AddWithValue("@Id_Osoba", idPerson);
                    // The logged-in user's id is sent with the delete just as with the save, and
                    // it is read inside the try so a null user is logged before rethrowing.
                    sqlComm.Parameters.AddWithValue("@ID_USR", LoggedInUser.Id);
                    sqlComm.ExecuteNonQuery();

                    sqlConn.Close();
                }
                catch (Exception ex)
                {
                    if (_logFile != null) _logFile.Add(new RALLARIO.LogFile.LogItem(RALLARIO.LogFile.EventLevel.Error, this, "DeleteIDAttendanceWorkplacePerson(int idAttendanceWorkplace, int idPerson)\r\n" + ex.Message));                    
                    throw;
                }
            }
        }

        /// <summary>
        /// Delete workplace
        /// </summary>
        /// <param name="item">Workplace</param>
        public void DeleteIDAttendanceWorkplace(IDAttendantWorkplace item)
        {
            List<IDAttendantWorkplace> result = new List<IDAttendantWorkplace>();
            if (_logFile != null) _logFile.Add(new RALLARIO.LogFile.LogItem(RALLARIO.LogFile.EventLevel.Verbose, this,  "#017B - DeleteIDAttendanceWorkplace(IDAttendantWorkplace item)"));
            try
            {
                // Only item.Id is sent to the procedure. The other fields of the item are ignored,
                // and the item object itself is not changed by the delete.
                SqlConnection sqlConn = new SqlConnection(_connectionString);
                SqlCommand sqlComm = new SqlCommand();
                sqlComm.Connection = sqlConn;
                sqlConn.Open();

                sqlComm.CommandText = "DeletePracovisteObsluhy";
                sqlComm.Parameters.AddWithValue("@IdPracovisteObsluhy", item.Id);
                // @ID_USR is added with an explicit Int type, as in the workplace save, rather
                // than having its type inferred by AddWithValue.
                sqlComm.Parameters.Add("@ID_USR", System.Data.SqlDbType.Int).Value = LoggedInUser.Id;
                // Setting the command type after the parameters is fine, since it only has to be
                // set before ExecuteNonQuery.
                sqlComm.CommandType = CommandType.StoredProcedure;
                sqlComm.ExecuteNonQuery();

                sqlConn.Close();
            }
            catch (Exception ex)
            {
                if (_logFile != null) _logFile.Add(new RALLARIO.LogFile.LogItem(RALLARIO.LogFile.EventLevel.Error, this,  "#017B - DeleteIDAttendanceWorkplace(IDAttendantWorkplace item)\r\n" + ex.Message));
                
                throw;
            }
        }


        /// <summary>
        /// Returns every workplace attached to the given route id through
        /// GetPracovisteObsluhy_Trasa. A route with no workplaces yields an empty list, not null.
        /// </summary>
        public List<IDAttendantWorkplace> LoadIDAttendanceWorkplaceList_Trasa(int IDTrasa)
        {
            // Rows are appended in the order the procedure returns them, and no sorting happens
            // here.
            List<IDAttendantWorkplace> result = new List<IDAttendantWorkplace>();
            if (_logFile != null) _logFile.Add(new RALLARIO.LogFile.LogItem(RALLARIO.LogFile.EventLevel.Verbose, this,  "#017C - LoadIDAttendanceWorkplaceList_Trasa(int IDTrasa)"));
            try
            {
                SqlConnection sqlConn = new SqlConnection(_connectionString);
                SqlCommand sqlComm = new SqlCommand();
                sqlComm.Connection = sqlConn;
                sqlConn.Open();

                sqlComm.CommandText = "GetPracovisteObsluhy_Trasa";
                sqlComm.CommandType = CommandType.StoredProcedure;                
                sqlComm.Parameters.AddWithValue("@IDTrasa", IDTrasa);

                // While this reader is open the connection is busy, so no other command can run on
                // sqlConn until the reader is closed.
                SqlDataReader reader = sqlComm.ExecuteReader();
                while (reader.Read())
                {
                    // Columns are read by position: id, name, description, flags. A NULL in any of
                    // them makes the typed getter throw.
                    result.Add(new IDAttendantWorkplace(reader.GetInt32(0), reader.GetString(1), reader.GetString(2), reader.GetInt32(3)));
                }
                reader.Close();

                sqlConn.Close();
            }
            catch (Exception ex)
            {
                if (_logFile != null) _logFile.Add(new RALLARIO.LogFile.LogItem(RALLARIO.LogFile.EventLevel.Error, this,  "#017C - LoadIDAttendanceWorkplaceList_Trasa(int IDTrasa)\r\n" + ex.Message));
                
                throw;
            }
            return result;
        }

        /// <summary>
        /// Loads one workplace by id through GetPracovisteObsluhy. When loadIDOsobaList is true and
        /// the schema allows it, the workplace's linked person ids are attached as Link objects.
        /// </summary>
        public IDAttendantWorkplace LoadIDAttendanceWorkplace(int ID, bool loadIDOsobaList)
        {
            IDAttendantWorkplace result = null;
            if (_logFile != null) _logFile.Add(new RALLARIO.LogFile.LogItem(RALLARIO.LogFile.EventLevel.Verbose, this,  "#017D - LoadIDAttendanceWorkplace(int ID)"));
            try
            {
                SqlConnection sqlConn = new SqlConnection(_connectionString);
                SqlCommand sqlComm = new SqlCommand();
                sqlComm.Connection = sqlConn;
                sqlConn.Open();

                sqlComm.CommandText = "GetPracovisteObsluhy";
                sqlComm.CommandType = CommandType.StoredProcedure;
                sqlComm.Parameters.AddWithValue("@IDPracovisteObsluhy", ID);

                SqlDataReader reader = sqlComm.ExecuteReader();

                // Only the first row is used; if no row matches, null is returned.
                if (reader.Read())
                {
                    result = new IDAttendantWorkplace(reader.GetInt32(0), reader.GetString(1), reader.GetString(2), reader.GetInt32(3));

                    // The person list needs version 81 or later (greater than 80); on older
                    // databases Id_PersonList is left as the constructor set it.
                    if (_version > 80)
                    {
                        if (loadIDOsobaList)
                        {
                            // The list holds Link objects that wrap bare ids, in the order the ids
                            // were returned. For example, ids 5 and 9 become two Links with ids 5
                            // and 9; the persons themselves are not loaded here.
                            List<Link> personIDList = new List<Link>();
                            // This runs while the reader on this connection is still open; it must
                            // open its own connection, since one SqlConnection cannot serve two
                            // open readers without MARS.
                            List<int> personList = IDOsobaGetIdList_idAttendantWorkplace(result.Id);

                            foreach (int idPerson in personList)
                            {
                                personIDList.Add(new Link(idPerson));
                            }
                            // The assignment replaces Id_PersonList as a whole, so whatever list
                            // the constructor had put there is no longer referenced by the result.
                            result.Id_PersonList = personIDList;
                        }
                    }
                }
                reader.Close();

                sqlConn.Close();
            }
            catch (Exception ex)
            {
                if (_logFile != null) _logFile.Add(new RALLARIO.LogFile.LogItem(RALLARIO.LogFile.EventLevel.Error, this,  "#017D - LoadIDAttendanceWorkplace(int ID)\r\n" + ex.Message));
                
                throw;
            }
            // Null comes back when no row matched the id, so callers must check before using the
            // result.
            return result;
        }

        /// <summary>
        /// Returns list of routes
        /// </summary>
        public IDTrasaList LoadIDTrasaList(IDAttendantWorkplace workplace, bool IncludeDeleted)
        {
            if (_logFile != null) _logFile.Add(new RALLARIO.LogFile.LogItem(RALLARIO.LogFile.EventLevel.Verbose, this,  "#017E - LoadIDTrasaList(IDAttendantWorkplace workplace)"));
            // The list is filled in three passes: the routes, then each route's groups over the
            // same connection, then each route's workplaces through a separate method call.
            IDTrasaList result = new IDTrasaList();

            try
            {
                SqlConnection sqlConn = new SqlConnection(_connectionString);
                SqlCommand sqlComm = new SqlCommand();
                sqlComm.Connection = sqlConn;
                sqlConn.Open();

                // Bit 0x02 is always excluded. With IncludeDeleted only that filter applies;
                // without it, rows with bit 0x01 are excluded too. With a workplace, only routes
                // joined to that workplace are returned.
                if (IncludeDeleted)
                {
                    if (workplace == null)
                        sqlComm.CommandText = "select IDTrasa, Nazev, Poradi, Priznaky from Trasy where Priznaky & 0x02 <> 0x02 order by Poradi";
                    else
                    {
                        sqlComm.CommandText = "select IDTrasa, Nazev, Poradi, Priznaky from Trasy join PracovisteObsluhy_Trasy on IDTrasa = ID_Trasa where Priznaky & 0x02 <> 0x02 and ID_PracovisteObsluhy = @IDPracovisteObsluhy order by Poradi";
                        // The @IDPracovisteObsluhy parameter is added only in the join branches.
                        // The queries without a workplace take no parameters.
                        sqlComm.Parameters.AddWithValue("@IDPracovisteObsluhy", workplace.Id);
                    }
                }
                else
                {
                    if (workplace == null)
                        sqlComm.CommandText = "select IDTrasa, Nazev, Poradi, Priznaky from Trasy where Priznaky & 0x02 <> 0x02 and Priznaky & 0x01 <> 0x01 order by Poradi";
                    else
                    {
                        sqlComm.CommandText = "select IDTrasa, Nazev, Poradi, Priznaky from Trasy join PracovisteObsluhy_Trasy on IDTrasa = ID_Trasa where Priznaky & 0x02 <> 0x02 and Priznaky & 0x01 <> 0x01 and ID_PracovisteObsluhy = @IDPracovisteObsluhy order by Poradi";
                        sqlComm.Parameters.AddWithValue("@IDPracovisteObsluhy", workplace.Id);
                    }
                }

                SqlDataReader reader = sqlComm.ExecuteReader();
                while (reader.Read())
                {
                    // Columns are read by position: id, name, the Poradi value and flags. Because
                    // the queries order by Poradi, the result list keeps that order.
                    IDTrasa trasa = new IDTrasa(reader.GetInt32(0), reader.GetString(1), reader.GetInt32(2), reader.GetInt32(3));
                    // Freshly loaded routes are marked unchanged so later edits can be detected.
                    trasa.Changed = false;
                    result.Add(trasa);
                }
                reader.Close();

                // The command is reused for the group query, so the earlier parameters must be
                // cleared first.
                sqlComm.Parameters.Clear();
                // This is a left join, but the where clause filters on ID_Trasa from the
                // right-hand table. As a result only groups that have a TrasySkupiny row for the
                // route are returned, just as with an inner join.
                sqlComm.CommandText = "select IDPristSkupina, Nazev from PristSkupiny left join TrasySkupiny on IDPristSkupina = ID_Skupina where ID_Trasa = @ID_Trasa";
                // The parameter is registered once with type Int, and only its Value changes per
                // route, so every iteration runs the same command shape.
                sqlComm.Parameters.Add("@ID_Trasa", System.Data.SqlDbType.Int);

                // Only each route's Groups and AttendantWorkplaces are changed inside this loop.
                // Adding routes to or removing them from result here would break the foreach
                // enumeration.
                foreach (IDTrasa trasa in result)
                {
                    sqlComm.Parameters["@ID_Trasa"].Value = trasa.Id;
                    // The previous reader is closed before each new ExecuteReader, since one
                    // connection allows only one open reader at a time.
                    reader = sqlComm.ExecuteReader();
                    while (reader.Read())
                    {
                        // Each group receives the route id together with its own id and name, and
                        // is appended to the route's Groups collection.
                        trasa.Groups.Add(new IDTrasaSkupina(trasa.Id, reader.GetInt32(0), reader.GetString(1)));
                    }
                    reader.Close();
                    // Each route also loads its workplaces, opening a separate connection per
                    // route, so the cost grows with the number of routes.
                    trasa.AttendantWorkplaces = LoadIDAttendanceWorkplaceList_Trasa(trasa.Id);
                }


                sqlConn.Close();
            }
            catch (Exception ex)
            {
                if (_logFile != null) _logFile.Add(new RALLARIO.LogFile.LogItem(RALLARIO.LogFile.EventLevel.Error, this,  "#017E - LoadIDTrasaList(IDAttendantWorkplace workplace)\r\n" + ex.Message));
                
                throw;
            }

            return result;
        }
        /// <summary>
        /// Builds the display-resource tree for one person: families, each family's resources, each
        /// resource's status rules, and for each rule the user function assigned to that person.
        /// The four query stages reuse one command and one connection. Each stage walks the objects
        /// built by the stage before, so the stages must run in this order.
        /// </summary>
        public List<DRResourceFamily> LoadDisplayResources(int IDOsoba)
        {
            if (_logFile != null) _logFile.Add(new RALLARIO.LogFile.LogItem(RALLARIO.LogFile.EventLevel.Verbose, this,  "#017F - LoadDisplayResources(int IDOsoba)"));
            List<DRResourceFamily> result = new List<DRResourceFamily>();
            // Icons are loaded first so each status can look up its icon by id; a status icon id
            // missing from this dictionary throws KeyNotFoundException.
            Dictionary<int, DRIcon> iconDictionary = LoadDisplayResourceIcons(IDOsoba);

            // The icon load runs outside this try. Its failures are therefore logged only by
            // LoadDisplayResourceIcons under its own tag, not under "#017F".
            try
            {
                SqlConnection sqlConn = new SqlConnection(_connectionString);
                SqlCommand sqlComm = new SqlCommand();
                sqlComm.Connection = sqlConn;
                sqlComm.CommandType = CommandType.StoredProcedure;
                sqlConn.Open();

                sqlComm.CommandText = "GetDRFamilies";
                sqlComm.Parameters.AddWithValue("@IDOsoba", IDOsoba);
                SqlDataReader reader = sqlComm.ExecuteReader();
                while (reader.Read())
                {
                    // A family is built from an int id, two strings and an int, read by position.
                    // No NULL handling exists for these columns.
                    result.Add(new DRResourceFamily(reader.GetInt32(0), reader.GetString(1), reader.GetString(2), reader.GetInt32(3)));
                }
                reader.Close();

                // The parameters must be cleared because GetDRResources takes a different
                // parameter set. @IDOsoba is added again rather than kept from the previous stage.
                sqlComm.Parameters.Clear();
                sqlComm.CommandText = "GetDRResources";
                sqlComm.Parameters.AddWithValue("@IDOsoba", IDOsoba);
                // Added with a null value only to register the name; it is set for each family
                // inside the loop.
                sqlComm.Parameters.AddWithValue("@IDDisplayResourceFamily", null);
                // One GetDRResources call is made per family, so F families cost F round trips,
                // each appending to that family's Resources.
                foreach (DRResourceFamily family in result)
                {
                    sqlComm.Parameters["@IDDisplayResourceFamily"].Value = family.Id;
                    reader = sqlComm.ExecuteReader();
                    while (reader.Read())
                    {
                        // Eight columns are read by position, and column 6 is the only string
                        // among them. Any NULL column makes the typed getter throw.
                        family.Resources.Add(new DRResource(reader.GetInt32(0), reader.GetInt32(1), reader.GetInt32(2), reader.GetInt32(3), reader.GetInt32(4), reader.GetInt32(5), reader.GetString(6), reader.GetInt32(7)));
                    }
                    reader.Close();
                }

                // This stage passes only the resource id and not the person id, unlike the other
                // three stages.
                sqlComm.Parameters.Clear();
                sqlComm.CommandText = "GetDRStatusRules";
                sqlComm.Parameters.AddWithValue("@IDDisplayResource", null);
                // One GetDRStatusRules call is made per resource across all families. For example,
                // 3 families with 4 resources each give 12 calls.
                foreach (DRResourceFamily family in result)
                {
                    foreach (DRResource resource in family.Resources)
                    {
                        sqlComm.Parameters["@IDDisplayResource"].Value = resource.IDResource;
                        // Icon lookups during this read need no database access, because all icons
                        // were loaded into iconDictionary before any connection was opened here.
                        reader = sqlComm.ExecuteReader();
                        while (reader.Read())
                        {

                            // Rules are keyed by column 6, and a NULL value becomes key -1. Two
                            // rows with the same value for one resource make Add throw on the
                            // duplicate key.
                            resource.DisplayRules.Add(
                                reader.IsDBNull(6) ? -1 : reader.GetInt32(6),
                                new DRRule(
                                    reader.IsDBNull(6) ? -1 : reader.GetInt32(6),
                                    new DRStatus(
                                        reader.GetInt32(0),
                                        reader.GetString(1),
                                        reader.GetString(2),
                                        reader.IsDBNull(3) ? null : iconDictionary[reader.GetInt32(3)],
                                        reader.GetInt32(4),
                                        reader.GetInt32(5)),
                                    null)
                                );
                        }
                        reader.Close();
                    }
                }

                // All three parameters for GetDRUserFunction are registered once. Only
                // @IDDisplayResource and @Value change inside the nested loops, while @IDOsoba
                // stays fixed.
                sqlComm.Parameters.Clear();
                sqlComm.CommandText = "GetDRUserFunction";
                sqlComm.Parameters.AddWithValue("@IDOsoba", IDOsoba);
                sqlComm.Parameters.AddWithValue("@IDDisplayResource", null);
                sqlComm.Parameters.AddWithValue("@Value", null);
                foreach (DRResourceFamily family in result)
                {
                    foreach (DRResource resource in family.Resources)
                    {
                        sqlComm.Parameters["@IDDisplayResource"].Value = resource.IDResource;
                        // Only properties of the stored rules change in this loop and DisplayRules
                        // itself is never modified, so enumerating it here is allowed.
                        foreach (KeyValuePair<int, DRRule> rule in resource.DisplayRules)
                        {
                            // The user function is looked up per resource and rule value, using
                            // the same key under which the rule was stored.
                            sqlComm.Parameters["@Value"].Value = rule.Key;
                            reader = sqlComm.ExecuteReader();
                            // Only the first returned row is used, and any further rows are
                            // dropped when the reader is closed.
                            if (reader.Read())
                            {
                                // A NULL first column means no user function is assigned, and the
                                // rule's UserEvent stays null.
                                if (!reader.IsDBNull(0))
                                {
                                    // idPerson comes from the method argument, not from a column.
                                    // order and flags are fixed at 1 and 0 for every loaded event,
                                    // and a NULL description or name becomes an empty string.
                                    rule.Value.UserEvent = new AssignedUserEvent(
                                        systemId: reader.GetInt32(0),
                                        eventCode: reader.GetInt32(1),
                                        idPerson: IDOsoba,
                                        description: reader.IsDBNull(2) ? string.Empty : reader.GetString(2),
                                        name: reader.IsDBNull(3) ? string.Empty : reader.GetString(3),
                                        order: 1,
                                        flags: 0);
                                    // Rule, resource and family are marked unchanged only after
                                    // loading, so filling them here does not count as an edit.
                                    rule.Value.Changed = false;
                                }
                            }
                            // Rules that return no row, or a NULL first column, skip the Changed
                            // reset above. They keep whatever Changed value their constructor gave
                            // them.
                            reader.Close();
                        }
                        // The resource is reset after all its rules have been handled. This
                        // happens even when the resource has no rules at all.
                        resource.Changed = false;
                    }
                    family.Changed = false;
                }
                sqlComm.Parameters.Clear();
                sqlConn.Close();
            }
            catch (Exception ex)
            {
                // Debug.WriteLine is compiled only into debug builds, so in release builds the log
                // entry below is the only record of the failure.
                Debug.WriteLine(ex.Message);
                if (_logFile != null) _logFile.Add(new RALLARIO.LogFile.LogItem(RALLARIO.LogFile.EventLevel.Error, this,  "#017F - LoadDisplayResources(int IDOsoba)\r\n" + ex.Message));
                
                throw;
            }
            return result;

        }

        /// <summary>
        /// Returns the icons for one person, keyed by icon id, through GetDRIcons.
        /// LoadDisplayResources relies on this map to attach icons to statuses by id.
        /// </summary>
        public Dictionary<int, DRIcon> LoadDisplayResourceIcons(int IDOsoba)
        {
            if (_logFile != null) _logFile.Add(new RALLARIO.LogFile.LogItem(RALLARIO.LogFile.EventLevel.Verbose, this,  "#0180 - LoadDisplayResourceIcons(int IDOsoba)"));
            Dictionary<int, DRIcon> result = new Dictionary<int, DRIcon>();
            try
            {
                SqlConnection sqlConn = new SqlConnection(_connectionString);
                SqlCommand sqlComm = new SqlCommand();
                sqlComm.Connection = sqlConn;
                sqlComm.CommandType = CommandType.StoredProcedure;
                sqlConn.Open();

                sqlComm.CommandText = "GetDRIcons";
                sqlComm.Parameters.AddWithValue("@IDPerson", IDOsoba);
                SqlDataReader reader = sqlComm.ExecuteReader();
                while (reader.Read())
                {
                    // Keyed by icon id; a duplicate id in the result set makes Add throw.
                    result.Add(reader.GetInt32(0), new DRIcon(reader.GetInt32(0), reader.GetString(1), (byte[])reader.GetValue(2), reader.GetInt32(3), reader.GetInt32(4)));
                }
                reader.Close();
                sqlComm.Parameters.Clear();

                sqlConn.Close();
            }
            catch (Exception ex)
            {
                Debug.WriteLine(ex.Message);
                if (_logFile != null) _logFile.Add(new RALLARIO.LogFile.LogItem(RALLARIO.LogFile.EventLevel.Error, this,  "#0180 - LoadDisplayResourceIcons(int IDOsoba)\r\n" + ex.Message));
                
                throw;
            }
            return result;

        }

        /// <summary>
        /// Reads all web languages through GetWebLanguages with no parameters, as one int followed
        /// by three strings. The procedure's row order matters, because the language update falls
        /// back to the first entry.
        /// </summary>
        public List<WebLanguage> GetWebLanguagesList()
        {
            if (_logFile != null) _logFile.Add(new RALLARIO.LogFile.LogItem(RALLARIO.LogFile.EventLevel.Verbose, this,  "#0181 - GetWebLanguagesList()"));
            List<WebLanguage> result = new List<WebLanguage>();
            try
            {
                SqlConnection sqlConn = new SqlConnection(_connectionString);
                SqlCommand sqlComm = new SqlCommand();
                sqlComm.Connection = sqlConn;
                sqlComm.CommandType = CommandType.StoredProcedure;
                sqlConn.Open();

                sqlComm.CommandText = "GetWebLanguages";
                SqlDataReader reader = sqlComm.ExecuteReader();
                while (reader.Read())
                {
                    result.Add(new WebLanguage(
                        reader.GetInt32(0), 
                        reader.GetString(1), 
                        reader.GetString(2), 
                        reader.GetString(3))
                    );
                }
                reader.Close();
                sqlComm.Parameters.Clear();

                sqlConn.Close();
            }
            catch (Exception ex)
            {
                Debug.WriteLine(ex.Message);
                if (_logFile != null) _logFile.Add(new RALLARIO.LogFile.LogItem(RALLARIO.LogFile.EventLevel.Error, this,  "#0181 - GetWebLanguagesList()\r\n" + ex.Message));
                
                throw;
            }
            return result;
        }

        /// <summary>
        /// Uses the same procedure and column mapping as LoadDisplayResourceIcons, but fills a
        /// list. Repeated icon ids are kept instead of throwing.
        /// </summary>
        public List<DRIcon> LoadAllDisplayResourceIcons()
        {
            if (_logFile != null) _logFile.Add(new RALLARIO.LogFile.LogItem(RALLARIO.LogFile.EventLevel.Verbose, this,  "#0182 - LoadAllDisplayResourceIcons()"));
            List<DRIcon> result = new List<DRIcon>();
            try
            {
                SqlConnection sqlConn = new SqlConnection(_connectionString);
                SqlCommand sqlComm = new SqlCommand();
                sqlComm.Connection = sqlConn;
                sqlComm.CommandType = CommandType.StoredProcedure;
                sqlConn.Open();

                sqlComm.CommandText = "GetDRIcons";
                // Passing 0 as the person is how this method asks for the icon list without a
                // specific person; the result is a list, not a dictionary.
                sqlComm.Parameters.AddWithValue("@IDPerson", 0);
                SqlDataReader reader = sqlComm.ExecuteReader();
                while (reader.Read())
                {
                    result.Add(new DRIcon(reader.GetInt32(0), reader.GetString(1), (byte[])reader.GetValue(2), reader.GetInt32(3), reader.GetInt32(4)));
                }
                reader.Close();
                sqlComm.Parameters.Clear();

                sqlConn.Close();
            }
            catch (Exception ex)
            {
                Debug.WriteLine(ex.Message);
                if (_logFile != null) _logFile.Add(new RALLARIO.LogFile.LogItem(RALLARIO.LogFile.EventLevel.Error, this,  "#0182 - LoadAllDisplayResourceIcons()\r\n" + ex.Message));
                
                throw;
            }
            return result;

        }

        /// <summary>
        /// Deletes one icon by id through DeleteDRIcon, sending the user id. Unlike SaveDRIcon, a
        /// null LoggedInUser throws here.
        /// </summary>
        public void DeleteDRIcon(int id)
        {
            if (_logFile != null) _logFile.Add(new RALLARIO.LogFile.LogItem(RALLARIO.LogFile.EventLevel.Verbose, this,  "#0183 - DeleteDRIcon(int id)"));
            List<DRIcon> result = new List<DRIcon>();
            try
            {
                SqlConnection sqlConn = new SqlConnection(_connectionString);
                SqlCommand sqlComm = new SqlCommand();
                sqlComm.Connection = sqlConn;
                sqlComm.CommandType = CommandType.StoredProcedure;
                sqlConn.Open();

                sqlComm.CommandText = "DeleteDRIcon";
                sqlComm.Parameters.AddWithValue("@IdIcon", id);
                sqlComm.Parameters.AddWithValue("@ID_USR", LoggedInUser.Id);
                sqlComm.ExecuteNonQuery();
                sqlComm.Parameters.Clear();

                sqlConn.Close();
            }
            catch (Exception ex)
            {
                Debug.WriteLine(ex.Message);
                if (_logFile != null) _logFile.Add(new RALLARIO.LogFile.LogItem(RALLARIO.LogFile.EventLevel.Error, this,  "#0183 - DeleteDRIcon(int id)\r\n" + ex.Message));
                
                throw;
            }
        }

        /// <summary>
        /// Sends an icon's id, name, order, picture bytes and flags to SaveDRIcon. No return value
        /// is read, so the icon object keeps its IdIcon whatever the procedure does.
        /// </summary>
        public void SaveDRIcon(DRIcon icon)
        {
            if (_logFile != null) _logFile.Add(new RALLARIO.LogFile.LogItem(RALLARIO.LogFile.EventLevel.Verbose, this,  "#0184 - SaveDRIcon(DRIcon icon)"));
            List<DRIcon> result = new List<DRIcon>();
            try
            {
                SqlConnection sqlConn = new SqlConnection(_connectionString);
                SqlCommand sqlComm = new SqlCommand();
                sqlComm.Connection = sqlConn;
                sqlComm.CommandType = CommandType.StoredProcedure;
                sqlConn.Open();

                sqlComm.CommandText = "SaveDRIcon";
                sqlComm.Parameters.AddWithValue("@IdIcon", icon.IdIcon);
                sqlComm.Parameters.AddWithValue("@Name", icon.Name);
                sqlComm.Parameters.AddWithValue("@Ordering", icon.Order);
                sqlComm.Parameters.AddWithValue("@Picture", icon.ImageBytes);
                sqlComm.Parameters.AddWithValue("@Flag", icon.Flags);

                // A null LoggedInUser is saved as user 0 instead of throwing, so icons can be
                // saved before anyone logs in.
                if (LoggedInUser != null)
                    sqlComm.Parameters.AddWithValue("@ID_USR", LoggedInUser.Id);
                else
                    sqlComm.Parameters.AddWithValue("@ID_USR", 0);

                sqlComm.ExecuteNonQuery();
                sqlComm.Parameters.Clear();

                sqlConn.Close();
            }
            catch (Exception ex)
            {
                Debug.WriteLine(ex.Message);
                if (_logFile != null) _logFile.Add(new RALLARIO.LogFile.LogItem(RALLARIO.LogFile.EventLevel.Error, this,  "#0184 - SaveDRIcon(DRIcon icon)\r\n" + ex.Message));
                
                throw;
            }
        }

        /// <summary>
        /// Rewrites the stored names of system icons and system statuses in the web language
        /// configured under "WebLanguage". It finds that language, temporarily switches the
        /// translation manager to the matching definition, regenerates each name from its id and
        /// saves it, then switches back.
        /// </summary>
        public void UpdateDRVisualizationSystemResourcesLanguage()
        {
            if (_logFile != null) _logFile.Add(new RALLARIO.LogFile.LogItem(RALLARIO.LogFile.EventLevel.Verbose, this,  "#0186 - UpdateDRVisualizationSystemResourcesLanguage()"));
            try
            {
                // The configured web language code is matched against the language shortcuts; with
                // no match, the first language in the list is used, and an empty list throws here.
                string langCodeWeb = (string)this.ReadPromennaDescription("WebLanguage", String.Empty);
                WebLanguage langWeb = null;
                List<WebLanguage> webLanguageList = this.GetWebLanguagesList();
                // Find returns the first language whose Shortcut equals the setting, and string ==
                // compares ordinally and case-sensitively. For example, a setting of "en" does not
                // match a shortcut "EN", so the fallback to the first entry applies.
                langWeb = webLanguageList.Find(delegate(WebLanguage x) { return x.Shortcut == langCodeWeb; });
                if (langWeb == null)
                    langWeb = webLanguageList[0];

                // The active UI language is remembered so it can be restored after the system
                // names are regenerated.
                RALLARIO.Winform.Translations.LanguageDefinition currentLanguageDefinition = RALLARIO.Winform.Translations.TranslationManager.Manager.ActiveLanguage;

                bool exists = false;
                RALLARIO.Winform.Translations.LanguageDefinition newLanguageDefinition = null;
                // The loop stops at the first definition whose Code equals the web language's
                // ShortcutLanguageDefinition. exists and newLanguageDefinition are set together,
                // so exists is true exactly when a definition was found.
                foreach (RALLARIO.Winform.Translations.LanguageDefinition item in RALLARIO.Winform.Translations.TranslationManager.Manager.LanguageDefinitionCollection)
                {
                    if (item.Code == langWeb.ShortcutLanguageDefinition)
                    {
                        newLanguageDefinition = item;
                        exists = true;
                        break;
                    }
                }

                // The translation manager is switched only when a definition with the web
                // language's code exists; otherwise names are built in the current language.
                if (exists)
                {
                    RALLARIO.Winform.Translations.TranslationManager.Manager.ActiveLanguage = newLanguageDefinition;
                }

                // Every system icon is saved through SaveDRIcon, which opens its own connection,
                // and non-system icons are loaded but left alone. No transaction spans the saves,
                // so a failure partway through leaves earlier renames stored.
                List<DRIcon> icons = this.LoadAllDisplayResourceIcons();
                foreach (DRIcon icon in icons)
                {
                    if (icon.IsSystemIcon)
                    {
                        // System icon and status names are regenerated from their ids under the
                        // temporarily active language, then saved back, so stored names follow the
                        // web language.
                        icon.Name = DRIcon.GetSystemIconName(icon.IdIcon);
                        this.SaveDRIcon(icon);
                    }
                }

                // Statuses go through the same pass: only those marked IsSystemStatus are renamed
                // from their ids and saved.
                List<DRStatus> statuses = this.LoadAllDisplayResourceStatuses();
                foreach (DRStatus status in statuses)
                {
                    if (status.IsSystemStatus)
                    {
                        status.Name = DRStatus.GetSystemStatusName(status.IdStatus);
                        this.SaveDRStatus(status);
                    }
                }

                // The original language is restored only on success; if anything above throws, the
                // temporary language stays active.
                if (currentLanguageDefinition != null)
                {
                    // If no language was active at the start, nothing is restored here and the web
                    // language's definition stays active.
                    RALLARIO.Winform.Translations.TranslationManager.Manager.ActiveLanguage = currentLanguageDefinition;
                }
            }
            catch (Exception ex)
            {
                // The error entry and rethrow happen without restoring currentLanguageDefinition,
                // so callers catching this exception still see the temporary language active.
                Debug.WriteLine(ex.Message);
                if (_logFile != null) _logFile.Add(new RALLARIO.LogFile.LogItem(RALLARIO.LogFile.EventLevel.Error, this,  "#0186 - UpdateDRVisualizationSystemResourcesLanguage()\r\n" + ex.Message));
                
                throw;
            }
        }
    }


}
