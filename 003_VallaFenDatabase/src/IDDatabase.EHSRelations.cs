/*
 * Runs the EHS relation operations against SQL Server, one stored procedure per method, mapping
 * result rows by column position into core types (EHSContractMember, EHSContractStatus,
 * Relationship, Link, EHSPlace, IDPerson) or plain integer ids. Every method first compares the
 * partial class's _version field with a threshold: _EHSminDatabaseVersion,
 * _EHSminDatabaseVersionPlaceExtension or a literal number. When the database is older, writes
 * return without doing anything and reads return null or an empty list, depending on the method.
 * Each method opens its own connection from _connectionString. Every write and most id-list
 * queries send _loggedInUser.Id as @ID_USR, so that field must be set first. Status and place
 * saves copy the procedure's return value back into item.Id.
 */
using VallaFen.Core;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Text;

namespace VallaFen.Database
{
    partial class IDDatabase
    {
        public List<EHSContractMember> ehsGetListEhsNavsteva_Osoba_ActiveIdOsoba(int idOsoba)
        {
            List<EHSContractMember> returnValue = null;
            try
            {
                if (_version >= 81)
                {
                    returnValue = new List<EHSContractMember>();
                    // Each call opens a connection of its own. The using block disposes it even
                    // when an exception escapes, while the explicit Close calls inside run only on
                    // the success path. The same pattern repeats in every method below.
                    using (SqlConnection conn = new SqlConnection(_connectionString))
                    {
                        SqlCommand cmd = conn.CreateCommand();
                        // With CommandType.StoredProcedure, CommandText is the procedure name and
                        // parameters bind by name. For that reason the order of the AddWithValue
                        // calls does not matter anywhere in this class.
                        cmd.CommandType = System.Data.CommandType.StoredProcedure;
                        cmd.CommandText = "ehsGetListEhsNavsteva_Osoba_ActiveIdOsoba";
                        cmd.Parameters.AddWithValue("@Id_Osoba", idOsoba);

                        conn.Open();
                        var dr = cmd.ExecuteReader();
                        while (dr.Read())
                        {
                            // Columns are read by position: int, int, DateTime, DateTime, string,
                            // int, in the constructor's argument order. Reordering the procedure's
                            // select list silently shifts the values, or makes a typed getter
                            // throw InvalidCastException. A NULL in any of these columns makes its
                            // Get call throw SqlNullValueException.
                            returnValue.Add(new EHSContractMember(dr.GetInt32(0), dr.GetInt32(1), dr.GetDateTime(2), dr.GetDateTime(3), dr.GetString(4), dr.GetInt32(5)));
                        }
                        dr.Close();
                        conn.Close();
                    }
                }

            }
            catch
            {
                // A bare throw rethrows the caught exception unchanged and keeps its original
                // stack trace. Callers therefore receive the SqlException or other error exactly
                // as raised.
                throw;
            }

            return returnValue;
        }

        /// <summary>
        /// Save EHS Contract member
        /// </summary>
        /// <param name="item"></param>
        public void EHSContractMemberSave(EHSContractMember item)
        {
            // Writes one person-to-contract membership with its date range, note and flags through
            // ehsSaveNavsteva_Osoba. When _version is below _EHSminDatabaseVersion, the method
            // returns without writing and gives the caller no signal that nothing happened.
            try
            {
                if (_version >= _EHSminDatabaseVersion)
                {
                    using (SqlConnection conn = new SqlConnection(_connectionString))
                    {
                        SqlCommand cmd = conn.CreateCommand();
                        cmd.CommandType = System.Data.CommandType.StoredProcedure;
                        cmd.CommandText = "ehsSaveNavsteva_Osoba";

                        cmd.Parameters.AddWithValue("@Id_Navsteva", item.Id_EHSContract);
                        cmd.Parameters.AddWithValue("@Id_Osoba", item.Id_Person);
                        cmd.Parameters.AddWithValue("@DatumZahajeni", item.From);
                        cmd.Parameters.AddWithValue("@DatumUkonceni", item.To);
                        // A null Description is not sent as SQL NULL. ADO.NET treats a parameter
                        // whose Value is null as not supplied, so the call fails unless the
                        // procedure declares a default. The same holds for every AddWithValue in
                        // this class.
                        cmd.Parameters.AddWithValue("@Poznamka", item.Description);
                        cmd.Parameters.AddWithValue("@Priznaky", item.Flags);
                        // _loggedInUser must be non-null here. Otherwise a NullReferenceException
                        // is thrown before the connection is opened.
                        cmd.Parameters.AddWithValue("@ID_USR", _loggedInUser.Id);
                        cmd.Parameters.Add("@RETURN_VALUE", System.Data.SqlDbType.Int).Direction = System.Data.ParameterDirection.ReturnValue;

                        conn.Open();
                        cmd.ExecuteNonQuery();
                        conn.Close();
                    }
                }

            }
            catch
            {
                throw;
            }
        }

        public void EHSContractMemberDelete(Relationship relationship)
        {
            try
            {
                if (_version >= _EHSminDatabaseVersion)
                {
                    using (SqlConnection conn = new SqlConnection(_connectionString))
                    {
                        SqlCommand cmd = conn.CreateCommand();
                        cmd.CommandType = System.Data.CommandType.StoredProcedure;
                        cmd.CommandText = "ehsDeleteNavsteva_Osoba";
                        cmd.Parameters.AddWithValue("@Id_Navsteva", relationship.IdLeft);
                        cmd.Parameters.AddWithValue("@Id_Osoba", relationship.IdRight);
                        cmd.Parameters.AddWithValue("@ID_USR", _loggedInUser.Id);
                        conn.Open();
                        cmd.ExecuteNonQuery();
                        conn.Close();
                    }
                }

            }
            catch
            {
                throw;
            }
        }

        public List<Relationship> EHSContractMemberGetIdList(bool deleted)
        {
            List<Relationship> returnValue = null;
            try
            {
                if (_version >= _EHSminDatabaseVersion)
                {
                    using (SqlConnection conn = new SqlConnection(_connectionString))
                    {
                        SqlCommand cmd = conn.CreateCommand();
                        cmd.CommandType = System.Data.CommandType.StoredProcedure;
                        cmd.CommandText = "ehsGetRelaceId_Navsteva_Id_Osoba";
                        cmd.Parameters.AddWithValue("@Smazane", deleted ? 1 : 0);
                        cmd.Parameters.AddWithValue("@ID_USR", _loggedInUser.Id);

                        conn.Open();
                        var dr = cmd.ExecuteReader();
                        // The list is allocated only after ExecuteReader succeeds. If the
                        // procedure call throws, nothing is returned and the exception propagates.
                        returnValue = new List<Relationship>();
                        while (dr.Read())
                        {
                            // Each row becomes a Relationship built from columns 0 and 1 in that
                            // order. Both columns must be non-null ints.
                            returnValue.Add(new Relationship(dr.GetInt32(0), dr.GetInt32(1)));
                        }
                        conn.Close();
                    }
                }
                return returnValue;
            }
            catch
            {
                throw;
            }
        }

        public List<Relationship> EHSContractMemberGetIdList_idContract(bool deleted, int idContract)
        {
            List<Relationship> returnValue = null;
            try
            {
                if (_version >= _EHSminDatabaseVersion)
                {
                    using (SqlConnection conn = new SqlConnection(_connectionString))
                    {
                        SqlCommand cmd = conn.CreateCommand();
                        cmd.CommandType = System.Data.CommandType.StoredProcedure;
                        cmd.CommandText = "ehsGetRelaceId_Navsteva_Id_Osoba_Id_Navsteva";
                        cmd.Parameters.AddWithValue("@Smazane", deleted ? 1 : 0);
                        cmd.Parameters.AddWithValue("@ID_Navsteva", idContract);
                        cmd.Parameters.AddWithValue("@ID_USR", _loggedInUser.Id);

                        conn.Open();
                        var dr = cmd.ExecuteReader();
                        returnValue = new List<Relationship>();
                        while (dr.Read())
                        {
                            returnValue.Add(new Relationship(dr.GetInt32(0), dr.GetInt32(1)));
                        }
                        conn.Close();
                    }
                }

                return returnValue;
            }
            catch
            {
                throw;
            }
        }

        //
        // Contract status
        //
        public EHSContractStatus EHSContractStatusLoad(int id)
        {
            // Loads one contract status by its id. It returns null when no row comes back or when
            // the version gate fails. Only the first row is read; any further rows are ignored.
            EHSContractStatus returnValue = null;
            try
            {
                if (_version >= _EHSminDatabaseVersion)
                {
                    using (SqlConnection conn = new SqlConnection(_connectionString))
                    {
                        SqlCommand cmd = conn.CreateCommand();
                        cmd.CommandType = System.Data.CommandType.StoredProcedure;
                        cmd.CommandText = "ehsLoadNavsteva_NavstevaStav";
                        cmd.Parameters.AddWithValue("@IdNavsteva_NavstevaStav", id);

                        conn.Open();
                        var dr = cmd.ExecuteReader();
                        if (dr.Read())
                        {
                            // The id argument is passed straight into the constructor instead of
                            // being read from a column, so reader columns 0 to 5 hold the
                            // remaining fields. Column 2 is cast to EHSStatuses. A C# enum cast
                            // accepts any int, so a stored code of 7 becomes (EHSStatuses)7
                            // whether or not such a member exists.
                            returnValue = new EHSContractStatus(id, dr.GetInt32(0), dr.GetInt32(1), (EHSStatuses)dr.GetInt32(2), dr.GetDateTime(3), dr.GetString(4), dr.GetInt32(5));
                        }
                        dr.Close();
                        conn.Close();
                    }
                }
            }
            catch
            {
                throw;
            }

            return returnValue;
        }

        /// <summary>
        /// Saves a contract status with its person, status code, timestamp, note and flags. It then
        /// overwrites item.Id with the procedure's return value, so the caller's object carries
        /// whatever id the procedure reports.
        /// </summary>
        public void EHSContractStatusSave(EHSContractStatus item)
        {
            try
            {
                if (_version >= _EHSminDatabaseVersion)
                {
                    using (SqlConnection conn = new SqlConnection(_connectionString))
                    {
                        SqlCommand cmd = conn.CreateCommand();
                        cmd.CommandType = System.Data.CommandType.StoredProcedure;
                        cmd.CommandText = "ehsSaveNavsteva_NavstevaStav";

                        cmd.Parameters.AddWithValue("@IdNavsteva_NavstevaStav", item.Id);
                        cmd.Parameters.AddWithValue("@Id_Navsteva", item.Id_EHSContract);
                        cmd.Parameters.AddWithValue("@Id_Osoba", item.Id_Person);
                        // The enum is sent as its underlying int, which mirrors the cast back to
                        // EHSStatuses in EHSContractStatusLoad.
                        cmd.Parameters.AddWithValue("@Id_Stav", (int)item.EHSStatus);
                        cmd.Parameters.AddWithValue("@DatumACas", item.DateTime);
                        cmd.Parameters.AddWithValue("@Poznamka", item.Description);
                        cmd.Parameters.AddWithValue("@Priznaky", item.Flags);
                        cmd.Parameters.AddWithValue("@ID_USR", _loggedInUser.Id);
                        cmd.Parameters.Add("@RETURN_VALUE", System.Data.SqlDbType.Int).Direction = System.Data.ParameterDirection.ReturnValue;

                        conn.Open();
                        cmd.ExecuteNonQuery();
                        // This must come after ExecuteNonQuery, because a ReturnValue parameter is
                        // filled only once the command has run. If execution throws, item.Id keeps
                        // its previous value.
                        item.Id = (int)cmd.Parameters["@RETURN_VALUE"].Value;
                        conn.Close();
                    }
                }

            }
            catch
            {
                throw;
            }
        }

        public void EHSContractStatusDelete(int id)
        {
            try
            {
                if (_version >= _EHSminDatabaseVersion)
                {
                    using (SqlConnection conn = new SqlConnection(_connectionString))
                    {
                        SqlCommand cmd = conn.CreateCommand();
                        cmd.CommandType = System.Data.CommandType.StoredProcedure;
                        // Square brackets are SQL Server identifier delimiters, so the bracketed
                        // name resolves the same way as an unbracketed one.
                        cmd.CommandText = "[ehsDeleteNavsteva_NavstevaStav]";
                        cmd.Parameters.AddWithValue("@IdNavsteva_NavstevaStav", id);
                        cmd.Parameters.AddWithValue("@ID_USR", _loggedInUser.Id);
                        conn.Open();
                        cmd.ExecuteNonQuery();
                        conn.Close();
                    }
                }

            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Returns the ids of all status records, with the deleted flag sent as 1 or 0. When the
        /// version gate fails, the method returns null rather than an empty list.
        /// </summary>
        public List<int> EHSContractStatusGetIdList(bool deleted)
        {
            List<int> returnValue = null;
            try
            {
                if (_version >= _EHSminDatabaseVersion)
                {
                    using (SqlConnection conn = new SqlConnection(_connectionString))
                    {
                        SqlCommand cmd = conn.CreateCommand();
                        cmd.CommandType = System.Data.CommandType.StoredProcedure;
                        cmd.CommandText = "ehsGetListIdNavsteva_NavstevaStav";
                        cmd.Parameters.AddWithValue("@Smazane", deleted ? 1 : 0);
                        cmd.Parameters.AddWithValue("@ID_USR", _loggedInUser.Id);
                        conn.Open();
                        var dr = cmd.ExecuteReader();
                        returnValue = new List<int>();
                        while (dr.Read())
                        {
                            // Only column 0 is read, and it must be a non-null int.
                            returnValue.Add(dr.GetInt32(0));
                        }
                        conn.Close();
                    }
                }
            }
            catch
            {
                throw;
            }

            return returnValue;
        }

        /// <summary>
        /// Returns the status ids of one contract. The list is created only after the reader opens,
        /// so a failed version check gives null, while a contract without statuses gives an empty
        /// list.
        /// </summary>
        public List<int> EHSContractStatusGetIdList_idContract(int idContract, bool deleted)
        {
            List<int> returnValue = null;
            try
            {
                if (_version >= _EHSminDatabaseVersion)
                {
                    using (SqlConnection conn = new SqlConnection(_connectionString))
                    {
                        SqlCommand cmd = conn.CreateCommand();
                        cmd.CommandType = System.Data.CommandType.StoredProcedure;
                        cmd.CommandText = "ehsGetListIdNavsteva_NavstevaStav_Navsteva";

                        cmd.Parameters.AddWithValue("@IdNavsteva", idContract);
                        cmd.Parameters.AddWithValue("@Smazane", deleted ? 1 : 0);
                        cmd.Parameters.AddWithValue("@ID_USR", _loggedInUser.Id);


                        conn.Open();
                        var dr = cmd.ExecuteReader();
                        returnValue = new List<int>();
                        while (dr.Read())
                        {
                            returnValue.Add(dr.GetInt32(0));
                        }
                        conn.Close();
                    }
                }

            }
            catch
            {
                throw;
            }

            return returnValue;
        }

        /// <summary>
        /// Loads the contract-to-workplace pairs for one contract. A contract without workplaces
        /// yields an empty list; an old database yields null.
        /// </summary>
        public List<Relationship> IDAttendantWorkplace_EHSContractLoad_Workplace(int idContract)
        {
            List<Relationship> returnValue = null;
            try
            {
                if (_version >= _EHSminDatabaseVersion)
                {
                    using (SqlConnection conn = new SqlConnection(_connectionString))
                    {
                        SqlCommand cmd = conn.CreateCommand();
                        cmd.CommandType = System.Data.CommandType.StoredProcedure;

                        // Načítání seznamu prostor návštěvy
                        cmd.CommandText = "ehsLoadNavsteva_PracovisteObsluhy_Navsteva";
                        cmd.Parameters.AddWithValue("@Id_Navsteva", idContract);
                        conn.Open();
                        var dr = cmd.ExecuteReader();
                        returnValue = new List<Relationship>();
                        while (dr.Read())
                        {
                            // Pairs are built from columns 0 and 1 in order. The save and delete
                            // methods below read such a pair as IdLeft = contract, IdRight =
                            // workplace.
                            returnValue.Add(new Relationship(dr.GetInt32(0), dr.GetInt32(1)));
                        }

                        dr.Close();
                        conn.Close();

                    }
                }

            }
            catch
            {
                throw;
            }

            return returnValue;
        }

        public void IDAttendantWorkplace_EHSContractDelete(Relationship relationship)
        {
            try
            {
                if (_version >= _EHSminDatabaseVersion)
                {
                    using (SqlConnection conn = new SqlConnection(_connectionString))
                    {
                        SqlCommand cmd = conn.CreateCommand();
                        cmd.CommandType = System.Data.CommandType.StoredProcedure;
                        cmd.CommandText = "ehsDeleteNavsteva_PracovisteObsluhy";
                        cmd.Parameters.AddWithValue("@Id_Navsteva", relationship.IdLeft);
                        cmd.Parameters.AddWithValue("@Id_PracovisteObsluhy", relationship.IdRight);
                        cmd.Parameters.AddWithValue("@ID_USR", _loggedInUser.Id);
                        conn.Open();
                        cmd.ExecuteNonQuery();
                        conn.Close();
                    }

                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Adds one contract-to-workplace link with the same IdLeft and IdRight mapping as the
        /// delete. Whether a repeated save is rejected or ignored is left to the procedure, and no
        /// result is read back.
        /// </summary>
        public void IDAttendantWorkplace_EHSContractSave(Relationship relation)
        {
            try
            {
                if (_version >= _EHSminDatabaseVersion)
                {
                    using (SqlConnection conn = new SqlConnection(_connectionString))
                    {
                        SqlCommand cmd = conn.CreateCommand();
                        cmd.CommandType = System.Data.CommandType.StoredProcedure;
                        cmd.CommandText = "ehsSaveNavsteva_PracovisteObsluhy";
                        cmd.Parameters.AddWithValue("@Id_Navsteva", relation.IdLeft);
                        cmd.Parameters.AddWithValue("@Id_PracovisteObsluhy", relation.IdRight);
                        cmd.Parameters.AddWithValue("@ID_USR", _loggedInUser.Id);
                        conn.Open();
                        cmd.ExecuteNonQuery();
                        conn.Close();
                    }
                }

            }
            catch
            {
                throw;
            }
        }

        // Vazba na školení
        public void EHSWork_EHSTrainingDelete(int idWork, int idTraining)
        {
            // Removes the link between one work item and one training, identified by both ids
            // together, and records the current user.
            try
            {
                if (_version >= _EHSminDatabaseVersion)
                {
                    using (SqlConnection conn = new SqlConnection(_connectionString))
                    {
                        SqlCommand cmd = conn.CreateCommand();
                        cmd.CommandType = System.Data.CommandType.StoredProcedure;
                        cmd.CommandText = "ehsDeleteCinnost_Skoleni";
                        cmd.Parameters.AddWithValue("@Id_Cinnost", idWork);
                        cmd.Parameters.AddWithValue("@Id_Skoleni", idTraining);
                        cmd.Parameters.AddWithValue("@ID_USR", _loggedInUser.Id);
                        conn.Open();
                        cmd.ExecuteNonQuery();
                        conn.Close();
                    }
                }

            }
            catch
            {
                throw;
            }
        }

        // Vazba na školení
        public void EHSWork_EHSTrainingSave(int idWork, int idTraining)
        {
            // Creates the link between one work item and one training. The bracketed procedure
            // name resolves like the unbracketed names elsewhere.
            try
            {
                if (_version >= _EHSminDatabaseVersion)
                {
                    using (SqlConnection conn = new SqlConnection(_connectionString))
                    {
                        SqlCommand cmd = conn.CreateCommand();
                        cmd.CommandType = System.Data.CommandType.StoredProcedure;
                        cmd.CommandText = "[ehsSaveCinnost_Skoleni]";
                        cmd.Parameters.AddWithValue("@Id_Cinnost", idWork);
                        cmd.Parameters.AddWithValue("@Id_Skoleni", idTraining);
                        cmd.Parameters.AddWithValue("@ID_USR", _loggedInUser.Id);
                        conn.Open();
                        cmd.ExecuteNonQuery();
                        conn.Close();
                    }
                }

            }
            catch
            {
                throw;
            }
        }


        // Vazba na školení - načítání pro danou činnost
        public List<Link> EHSWork_EHSTrainingLoad_idWork(int idWork)
        {
            // The list is created before the version check. Unlike most list methods here, this
            // one returns an empty list, never null, when the gate fails. For a work item with no
            // trainings, it likewise returns an empty list.
            List<Link> returnValue = new List<Link>();
            try
            {
                if (_version >= _EHSminDatabaseVersion)
                {
                    using (SqlConnection conn = new SqlConnection(_connectionString))
                    {
                        SqlCommand cmd = conn.CreateCommand();
                        cmd.CommandType = System.Data.CommandType.StoredProcedure;
                        cmd.CommandText = "[ehsLoadCinnost_Skoleni_Cinnost]";
                        cmd.Parameters.AddWithValue("@Id_Cinnost", idWork);
                        conn.Open();
                        var dr = cmd.ExecuteReader();
                        while (dr.Read())
                        {
                            // Only column 0 is read, and it is wrapped as a Link. The procedure
                            // must return the linked training id first.
                            returnValue.Add(new Link(dr.GetInt32(0)));
                        }
                        dr.Close();
                        cmd.Parameters.Clear();
                        conn.Close();
                    }
                    // This returns the same list object as the final return below. The early exit
                    // simply skips the fall-through path.
                    return returnValue;
                }

            }
            catch
            {
                throw;
            }

            return returnValue;
        }



        // Vazba na účel používání - načítání pro daný účel
        public List<Link> EHSWork_UzelLoad_idUzel(int idUzel)
        {
            // Returns Link objects for the work items tied to one node (Uzel), built from column
            // 0. The list is created before the version check, so an old database yields an empty
            // list rather than null.
            List<Link> returnValue = new List<Link>();
            try
            {
                if (_version >= _EHSminDatabaseVersion)
                {
                    using (SqlConnection conn = new SqlConnection(_connectionString))
                    {
                        SqlCommand cmd = conn.CreateCommand();
                        cmd.CommandType = System.Data.CommandType.StoredProcedure;
                        cmd.CommandText = "ehsLoadCinnost_Uzel_Uzel";
                        cmd.Parameters.AddWithValue("@Id_Uzel", idUzel);
                        conn.Open();
                        var dr = cmd.ExecuteReader();
                        while (dr.Read())
                        {
                            returnValue.Add(new Link(dr.GetInt32(0)));
                        }
                        dr.Close();
                        cmd.Parameters.Clear();
                        conn.Close();
                    }
                    return returnValue;
                }

            }
            catch
            {
                throw;
            }

            return returnValue;
        }

        public void EHSWork_UzelDelete(int idWork, int idUzel)
        {
            try
            {
                if (_version >= _EHSminDatabaseVersion)
                {
                    using (SqlConnection conn = new SqlConnection(_connectionString))
                    {
                        SqlCommand cmd = conn.CreateCommand();
                        cmd.CommandType = System.Data.CommandType.StoredProcedure;
                        cmd.CommandText = "[ehsDeleteCinnost_Uzel]";

                        cmd.Parameters.AddWithValue("@Id_Cinnost", idWork);
                        cmd.Parameters.AddWithValue("@Id_Uzel", idUzel);
                        cmd.Parameters.AddWithValue("@ID_USR", _loggedInUser.Id);
                        conn.Open();
                        cmd.ExecuteNonQuery();
                        conn.Close();
                    }
                }

            }
            catch
            {
                throw;
            }
        }

        public void EHSWork_UzelSave(int idWork, int idUzel)
        {
            try
            {
                if (_version >= _EHSminDatabaseVersion)
                {
                    using (SqlConnection conn = new SqlConnection(_connectionString))
                    {
                        SqlCommand cmd = conn.CreateCommand();
                        cmd.CommandType = System.Data.CommandType.StoredProcedure;
                        cmd.CommandText = "[ehsSaveCinnost_Uzel]";
                        cmd.Parameters.AddWithValue("@Id_Cinnost", idWork);
                        cmd.Parameters.AddWithValue("@Id_uzel", idUzel);
                        cmd.Parameters.AddWithValue("@ID_USR", _loggedInUser.Id);
                        conn.Open();
                        cmd.ExecuteNonQuery();
                        conn.Close();
                    }
                }

            }
            catch
            {
                throw;
            }
        }

        public List<IDPerson> GetResponsiblePersons(bool deleted)
        {
            try
            {
                List<IDPerson> returnValue = new List<IDPerson>();
                if (_version >= _EHSminDatabaseVersion)
                {
                    using (SqlConnection conn = new SqlConnection(_connectionString))
                    {
                        SqlCommand cmd = conn.CreateCommand();
                        cmd.CommandType = System.Data.CommandType.StoredProcedure;
                        cmd.CommandText = "ehsGetListIdOdpovedneOsoby";
                        cmd.Parameters.AddWithValue("@Smazane", deleted ? 1 : 0);

                        conn.Open();
                        var dr = cmd.ExecuteReader();
                        while (dr.Read())
                        {
                            // GetIDPerson is called once per row while this reader is still open,
                            // so 20 ids mean 20 further lookups. The three false flags are passed
                            // through unchanged. Any exception from that call ends the loop and
                            // propagates.
                            returnValue.Add(GetIDPerson(dr.GetInt32(0), false, false, false));
                        }
                        conn.Close();
                    }
                }
                return returnValue;
            }
            catch
            {
                throw;
            }
        }

        //EHS misto
        public EHSPlace EHSPlaceLoad(int id)
        {
            // Loads one place by id. It is gated on _EHSminDatabaseVersionPlaceExtension rather
            // than the base EHS version, and returns null when that gate fails or no row is found.
            EHSPlace returnValue = null;
            try
            {
                if (_version >= _EHSminDatabaseVersionPlaceExtension)
                {
                    using (SqlConnection conn = new SqlConnection(_connectionString))
                    {
                        SqlCommand cmd = conn.CreateCommand();
                        cmd.CommandType = System.Data.CommandType.StoredProcedure;
                        cmd.CommandText = "ehsLoadMisto";
                        cmd.Parameters.AddWithValue("@IdMisto", id);

                        conn.Open();
                        var dr = cmd.ExecuteReader();
                        if (dr.Read())
                        {
                            // The id comes from the argument. Columns 0 and 1 must be non-null
                            // strings and column 2 a non-null int, matching the constructor's
                            // order.
                            returnValue = new EHSPlace(id, dr.GetString(0), dr.GetString(1), dr.GetInt32(2));
                        }
                        dr.Close();
                        conn.Close();
                    }
                }
            }
            catch
            {
                throw;
            }

            return returnValue;
        }


        /// <summary>
        /// Saves a place's name, description and flags, then copies the procedure's return value
        /// into item.Id, the same way EHSContractStatusSave does. The copy happens only after
        /// ExecuteNonQuery returns.
        /// </summary>
        public void EHSPlaceSave(EHSPlace item)
        {
            try
            {
                if (_version >= _EHSminDatabaseVersionPlaceExtension)
                {
                    using (SqlConnection conn = new SqlConnection(_connectionString))
                    {
                        SqlCommand cmd = conn.CreateCommand();
                        cmd.CommandType = System.Data.CommandType.StoredProcedure;
                        cmd.CommandText = "ehsSaveMisto";

                        cmd.Parameters.AddWithValue("@IdMisto", item.Id);
                        cmd.Parameters.AddWithValue("@Nazev", item.Name);
                        cmd.Parameters.AddWithValue("@Popis", item.Description);
                        cmd.Parameters.AddWithValue("@Priznaky", item.Flags);
                        cmd.Parameters.AddWithValue("@ID_USR", _loggedInUser.Id);
                        cmd.Parameters.Add("@RETURN_VALUE", System.Data.SqlDbType.Int).Direction = System.Data.ParameterDirection.ReturnValue;

                        conn.Open();
                        cmd.ExecuteNonQuery();
                        item.Id = (int)cmd.Parameters["@RETURN_VALUE"].Value;
                        conn.Close();
                    }
                }

            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Deletes one place by id, recording the current user. Below the place-extension version,
        /// the call does nothing.
        /// </summary>
        public void EHSPlaceDelete(int id)
        {
            try
            {
                if (_version >= _EHSminDatabaseVersionPlaceExtension)
                {
                    using (SqlConnection conn = new SqlConnection(_connectionString))
                    {
                        SqlCommand cmd = conn.CreateCommand();
                        cmd.CommandType = System.Data.CommandType.StoredProcedure;
                        cmd.CommandText = "ehsDeleteMisto";
                        cmd.Parameters.AddWithValue("@IdMisto", id);
                        cmd.Parameters.AddWithValue("@ID_USR", _loggedInUser.Id);
                        conn.Open();
                        cmd.ExecuteNonQuery();
                        conn.Close();
                    }
                }

            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Returns the ids of all places, filtered by the deleted flag sent as 1 or 0. When the
        /// place-extension gate fails, the method returns null.
        /// </summary>
        public List<int> EHSPlaceGetIdList(bool deleted)
        {
            List<int> returnValue = null;
            try
            {
                if (_version >= _EHSminDatabaseVersionPlaceExtension)
                {
                    using (SqlConnection conn = new SqlConnection(_connectionString))
                    {
                        SqlCommand cmd = conn.CreateCommand();
                        cmd.CommandType = System.Data.CommandType.StoredProcedure;
                        cmd.CommandText = "ehsGetListIdMisto";
                        cmd.Parameters.AddWithValue("@Smazane", deleted ? 1 : 0);
                        cmd.Parameters.AddWithValue("@ID_USR", _loggedInUser.Id);
                        conn.Open();
                        var dr = cmd.ExecuteReader();
                        returnValue = new List<int>();
                        while (dr.Read())
                        {
                            returnValue.Add(dr.GetInt32(0));
                        }
                        conn.Close();
                    }
                }
            }
            catch
            {
                throw;
            }

            return returnValue;
        }


        /// <summary>
        /// Links a person to a place. The method takes (idPlace, idPerson) but adds the person
        /// parameter first. That order is harmless, because stored procedure parameters bind by
        /// name.
        /// </summary>
        public void EHSPlace_IDPersonSave(int idPlace, int idPerson)
        {
            try
            {
                if (_version >= _EHSminDatabaseVersionPlaceExtension)
                {
                    using (SqlConnection conn = new SqlConnection(_connectionString))
                    {
                        SqlCommand cmd = conn.CreateCommand();
                        cmd.CommandType = System.Data.CommandType.StoredProcedure;
                        cmd.CommandText = "ehsSaveMisto_Osoba";
                        cmd.Parameters.AddWithValue("@Id_Osoba", idPerson);
                        cmd.Parameters.AddWithValue("@Id_Misto", idPlace);
                        cmd.Parameters.AddWithValue("@ID_USR", _loggedInUser.Id);
                        conn.Open();
                        cmd.ExecuteNonQuery();
                        conn.Close();
                    }
                }

            }
            catch
            {
                throw;
            }
        }

        public void EHSPlace_IDPersonDelete(int idPlace, int idPerson)
        {
            try
            {
                if (_version >= _EHSminDatabaseVersionPlaceExtension)
                {
                    using (SqlConnection conn = new SqlConnection(_connectionString))
                    {
                        SqlCommand cmd = conn.CreateCommand();
                        cmd.CommandType = System.Data.CommandType.StoredProcedure;
                        cmd.CommandText = "ehsDeleteMisto_Osoba";
                        cmd.Parameters.AddWithValue("@Id_Osoba", idPerson);
                        cmd.Parameters.AddWithValue("@Id_Misto", idPlace);
                        cmd.Parameters.AddWithValue("@ID_USR", _loggedInUser.Id);
                        conn.Open();
                        cmd.ExecuteNonQuery();
                        conn.Close();
                    }
                }

            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Links a contract to a place. It uses the place-extension gate, so it does nothing on
        /// databases that pass only the base EHS version.
        /// </summary>
        public void EHSContract_EHSPlaceSave(int idContract, int idPlace)
        {
            try
            {
                if (_version >= _EHSminDatabaseVersionPlaceExtension)
                {
                    using (SqlConnection conn = new SqlConnection(_connectionString))
                    {
                        SqlCommand cmd = conn.CreateCommand();
                        cmd.CommandType = System.Data.CommandType.StoredProcedure;
                        cmd.CommandText = "ehsSaveNavsteva_Misto";
                        cmd.Parameters.AddWithValue("@Id_Navsteva", idContract);
                        cmd.Parameters.AddWithValue("@Id_Misto", idPlace);
                        cmd.Parameters.AddWithValue("@ID_USR", _loggedInUser.Id);
                        conn.Open();
                        cmd.ExecuteNonQuery();
                        conn.Close();
                    }
                }

            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Unlinks a contract from a place under the same place-extension gate.
        /// </summary>
        public void EHSContract_EHSPlaceDelete(int idContract, int idPlace)
        {
            try
            {
                if (_version >= _EHSminDatabaseVersionPlaceExtension)
                {
                    using (SqlConnection conn = new SqlConnection(_connectionString))
                    {
                        SqlCommand cmd = conn.CreateCommand();
                        cmd.CommandType = System.Data.CommandType.StoredProcedure;
                        cmd.CommandText = "ehsDeleteNavsteva_Misto";
                        cmd.Parameters.AddWithValue("@Id_Navsteva", idContract);
                        cmd.Parameters.AddWithValue("@Id_Misto", idPlace);
                        cmd.Parameters.AddWithValue("@ID_USR", _loggedInUser.Id);
                        conn.Open();
                        cmd.ExecuteNonQuery();
                        conn.Close();
                    }
                }

            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Returns the ids of the places linked to one contract, read from column 0. This method
        /// checks only _EHSminDatabaseVersion, not the place-extension field used by the place save
        /// and delete methods. It returns null when that check fails and an empty list when the
        /// contract has no places.
        /// </summary>
        public List<int> EHSMistoGetIdList_idNavsteva(int idContract)
        {
            List<int> returnValue = null;
            try
            {
                if (_version >= _EHSminDatabaseVersion)
                {
                    using (SqlConnection conn = new SqlConnection(_connectionString))
                    {
                        SqlCommand cmd = conn.CreateCommand();
                        cmd.CommandType = System.Data.CommandType.StoredProcedure;
                        cmd.CommandText = "ehsLoadNavsteva_Misto_Misto";
                        cmd.Parameters.AddWithValue("@Id_Navsteva", idContract);
                        conn.Open();
                        var dr = cmd.ExecuteReader();
                        returnValue = new List<int>();
                        while (dr.Read())
                        {
                            returnValue.Add(dr.GetInt32(0));
                        }
                        conn.Close();
                    }
                }

            }
            catch
            {
                throw;
            }

            return returnValue;
        }

        public List<int> IDOsobaGetIdList_idMisto(int idPlace)
        {
            List<int> returnValue = null;
            try
            {
                if (_version >= _EHSminDatabaseVersion)
                {
                    using (SqlConnection conn = new SqlConnection(_connectionString))
                    {
                        SqlCommand cmd = conn.CreateCommand();
                        cmd.CommandType = System.Data.CommandType.StoredProcedure;
                        cmd.CommandText = "ehsLoadMisto_Osoby_Osoba";
                        cmd.Parameters.AddWithValue("@Id_Misto", idPlace);
                        conn.Open();
                        var dr = cmd.ExecuteReader();
                        returnValue = new List<int>();
                        while (dr.Read())
                        {
                            returnValue.Add(dr.GetInt32(0));
                        }
                        conn.Close();
                    }
                }
            }
            catch
            {
                throw;
            }

            return returnValue;
        }
    }
}
