/*
 * Holds part of the IDDatabase data-access class: SQL text that strips one person's identity from
 * many tables, a reflection-driven round-trip test, and stored-procedure wrappers for EHSWork, its
 * links to contracts, and EHSTraining. Every wrapper opens its own SqlConnection from
 * _connectionString and calls the database only when _version is at least _EHSminDatabaseVersion.
 * Below that version it does nothing, and methods with a result return null. Every Save, Delete
 * and GetIdList wrapper sends _loggedInUser.Id as @ID_USR, so a logged-in user must be set before
 * calling them. TestType finds these wrappers by name and checks that data saved through them
 * loads back unchanged.
 */
namespace VallaFen.Database
{
    #region Using directives

    using System;
    using System.Collections.Generic;
    using System.Data.SqlClient;
    using System.Diagnostics;
    using System.Reflection;
    using VallaFen.Core;
    using SolvaTia.Core;
    using ICSharpCode.SharpZipLib.Zip;
    using RALLARIO.LogFile.LogApp;
    using VallaFen.Utils;

    #endregion Using directives

    /// <summary>
    /// Data access.
    /// </summary>
    public partial class IDDatabase : ITranslatable
    {
        private const string _anonymizeLogCardOwner =
            "update [LogVlastnikKarty] set\r\n    [ID_Osoba] = @IDGdpr\r\n" +
            "where\r\n    [ID_Osoba] = @IDOsoba\r\n";
        private const string _anonymizeEventImages =
            "delete from [Obrazek]\r\n" +
            "where [IdObrazek] in (select\r\n" +
            "    O.[IdObrazek]\r\n" +
            "from\r\n" +
            "\t[Archiv] A\r\n" +
            "\tleft join [Obrazek] O on (O.Id_Udalost = A.IDUdalost)\r\n" +
            "where\r\n" +
            "\tA.ID_Osoba = @IDOsoba\r\n" +
            "\tand O.IdObrazek is not null)\r\n";

        private const string _anonymizeCurrentNotes = 
            "delete from AktualniPoznamky\r\n" +
            "where\r\n" +
            "    ID_Osoba = @IDOsoba";

        /// <summary>
        /// Repoints the archive rows that _anonymizeEventImages joins on, so it has to run after
        /// that delete for the images to be found.
        /// </summary>
        private const string _anonymizeEventsArchive =
            "update Archiv set\r\n    ID_Osoba = @IDGdpr\r\n" +
            "where\r\n    ID_Osoba = @IDOsoba";

        private const string _anonymizeBoAkce =
            "update boAkce set\r\n    Id_Osoba = @IDGdpr\r\n" +
            "where\r\n    Id_Osoba = @IDOsoba";

        private const string _anonymizeBoReservation =
            "update boRezervace set\r\n" +
            "	Id_Osoba_{0} = @IDGdpr\r\n" +
            "where\r\n" +
            "	Id_Osoba_{0} = @IDOsoba\r\n";

        private const string _anonymizeBoSetting =
            "delete from [boOsoby_Prostredi] \r\n" +
            "where\r\n    Id_Osoba = @IDOsoba";

        /// <summary>
        /// crOsobaKredit can reference a person in two columns, Id_Operator here and Id_Osoba in
        /// _anonymizeCredit_User. Both queries are needed to clear every reference.
        /// </summary>
        private const string _anonymizeCredit_Operator =
            "update crOsobaKredit set\r\n    Id_Operator = @IDGdpr\r\n" +
            "where\r\n    Id_Operator = @IDOsoba";

        private const string _anonymizeCredit_User =
            "update crOsobaKredit set\r\n    Id_Osoba = @IDGdpr\r\n" +
            "where\r\n    Id_Osoba = @IDOsoba";

        private const string _anonymizeDisplayResources =
            "delete from DisplayResource_Osoba\r\n" +
            "where\r\n    ID_Osoba = @IDOsoba";

        private const string _anonymizeAttendance =
            "update Dochazka set\r\n    ID_Osoba = @IDGdpr\r\n" +
            "where\r\n    ID_Osoba = @IDOsoba";

		private const string _anonymizeAttendanceBackup =
			"update Dochazka_Zaloha set\r\n    ID_Osoba = @IDGdpr\r\n" +
			"where\r\n    ID_Osoba = @IDOsoba";

        private const string _anonymizeAttendanceCard =
            "delete from Dochazka_Karty\r\n" +
            "where\r\n    ID_Osoba = @IDOsoba";

        private const string _anonymizeAttendancePlan =
            "delete from Dochazka_Plany\r\n" +
            "where\r\n    ID_Osoba = @IDOsoba";

        private const string _anonymizePersonalDocument =
            "delete from Doklad\r\n" +
            "where\r\n    ID_Osoba = @IDOsoba";

        /// <summary>
        /// Unlike the other queries, this text is a single literal, but it has the same
        /// update-and-repoint form.
        /// </summary>
        private const string _anonymizeEhsContracResponsiblePerson =
            "update ehsNavsteva set \r\n    Id_OdpovednaOsoba = @IDGdpr\r\nwhere\r\n    Id_OdpovednaOsoba = @IDOsoba";

        private const string _anonymizeEhsContractOwner =
            "update ehsNavsteva set\r\n    Id_Zadavatel = @IDGdpr\r\n" +
            "where\r\n    Id_Zadavatel = @IDOsoba";

        private const string _anonymizeEhsContrat_Status =
            "update ehsNavsteva_NavstevaStav set\r\n    Id_Osoba = @IDGdpr\r\n" +
            "where\r\n    Id_Osoba = @IDOsoba";

        private const string _anonymizeEhsNavsteva_Osoba =
            "delete from [ehsNavsteva_Osoba]\r\n" +
            "where\r\n    Id_Osoba = @IDOsoba";

        private const string _anonymizeEhsProskoleniContractor =
            "update ehsProskoleni set\r\n" +
            "            Id_Osoba = @IDGdpr\r\n" +
            "        where\r\n" +
            "            Id_Osoba = @IDOsoba";

        private const string _anonymizeEhsProskoleniTrainer =
            "update ehsProskoleni set\r\n    Id_Skolitel = @IDGdpr\r\n" +
            "where\r\n    Id_Skolitel = @IDOsoba";

        private const string _anonymizeEhsSkolitel =
            "update ehsSkolitel set\r\n    Id_Osoba = @IDGdpr\r\n" +
            "where\r\n    Id_Osoba = @IDOsoba";

        private const string _anonymizeEhsZadavatel =
            "update ehsZadavatel set\r\n    Id_Osoba = @IDGdpr\r\n" +
            "where\r\n    Id_Osoba = @IDOsoba";

        private const string _anonymizeGtOperation =
            "update gtAkce set\r\n    Id_Osoba = @IDGdpr\r\n" +
            "where\r\n    Id_Osoba = @IDOsoba";

        private const string _anonymizeGtUser =
            "update gtObchuzkaUzivatel set\r\n    Id_Osoba = @IDGdpr\r\n" +
            "where\r\n    Id_Osoba = @IDOsoba";

        private const string _anonymizeUserSetting =
            "delete from \r\n    Osoba_Nastaveni \r\n" +
            "where\r\n    Id_Osoba = @IDOsoba";

        /// <summary>
        /// pmLog can also reference a person in two columns, Id_Osoba here and Id_Operator in
        /// _anonymizePMLogOperator. Each column needs its own update.
        /// </summary>
        private const string _anonymizePMLogUser =
            "update pmLog set\r\n    Id_Osoba = @IDGdpr\r\n" +
            "where\r\n    Id_Osoba = @IDOsoba";

        private const string _anonymizePMLogOperator =
            "update pmLog set\r\n    Id_Operator = @IDGdpr\r\n" +
            "where\r\n    Id_Operator = @IDOsoba";

        /// <summary>
        /// Besides repointing the notes, it blanks TextPoznamky, because the note text itself may
        /// identify the person.
        /// </summary>
        private const string _anonymizeNotes =
            "update Poznamky set\r\n    ID_Osoba = @IDGdpr\r\n    ,TextPoznamky = ''   \r\n" +
            "where\r\n    ID_Osoba = @IDOsoba";

        private const string _anonymizeLog =
            "update LogProgramu set\r\n    ID_Osoba = @IDGdpr\r\n" +
            "where\r\n    ID_Osoba = @IDOsoba";

        private const string _anonymizeRentableItem =
            "update Prostredek set\r\n    ID_Osoba = @IDGdpr\r\n" +
            "where\r\n    ID_Osoba = @IDOsoba";

        private const string _anonymizeUserEvents =
            "delete from \r\n" +
            "    UzivatelskaFunkce_Osoba\r\n" +
            "where\r\n    ID_Osoba = @IDOsoba";

        private const string _anonymizeArchiveEventConfirmations =
            "update UdalostiPortvrzeni set\r\n" +
            "    ID_Osoba = @IDGdpr\r\n" +
            "where\r\n    ID_Osoba = @IDOsoba";

        /// <summary>
        /// Null until a user is assigned. Every Save, Delete and GetIdList wrapper reads its Id, so
        /// calling one while it is null throws a NullReferenceException. The Load wrappers do not
        /// use it.
        /// </summary>
        private IDPerson _loggedInUser = null;
        /// <summary>
        /// Database schema version, compared with _EHSminDatabaseVersion by every wrapper below. A
        /// lower value turns the wrappers into no-ops.
        /// </summary>
        private int _version;
        private int _serverSupportedDatabaseVersion;
        private int _maxDBBackupInterval;
        private int _sqlServerMajorVersion;
        private int _sqlServerMinorVersion;

        /// <summary>
        /// Large queries break if this value is set to true by another thread.
        /// </summary>
        public volatile bool BreakGetEvents = false;

        /// <summary>
        /// Large queries break if this value is set to true by another thread.
        /// </summary>
        public volatile bool BreakGetLogEntries = false;

        /// <summary>
        /// Large queries break if this value is set to true by another thread.
        /// </summary>
        public volatile bool BreakGetKreditEntries = false;

        #region unit tests
        /// <summary>
        /// Runs a round trip for one entity type: it creates count random instances, saves them,
        /// loads them back, deletes them and lists IDs, all through methods found by naming
        /// convention. It returns true on success and rethrows on any failure, so it never returns
        /// false.
        /// </summary>
        public bool TestType(Random random, Type type, int count)
        {
            try
            {
                // Looks up public methods named after the type, so testing EHSWork needs
                // EHSWorkSave, EHSWorkLoad, EHSWorkDelete and EHSWorkGetIdList. GetMethod(string)
                // throws AmbiguousMatchException if a name is overloaded.
                string methodName = type.Name + "Save";
                MethodInfo saveMethod = this.GetType().GetMethod(methodName);
                if (saveMethod == null)
                {
                    throw new Exception(string.Format("Method {0} not found.", methodName));
                }

                methodName = type.Name + "Load";
                MethodInfo loadMethod = this.GetType().GetMethod(methodName);
                if (loadMethod == null)
                {
                    throw new Exception(string.Format("Method {0} not found.", methodName));
                }

                methodName = type.Name + "Delete";
                MethodInfo deleteMethod = this.GetType().GetMethod(methodName);
                if (deleteMethod == null)
                {
                    throw new Exception(string.Format("Method {0} not found.", methodName));
                }

                methodName = type.Name + "GetIdList";
                MethodInfo methodGetIdList = this.GetType().GetMethod(type.Name + "GetIdList");
                if (methodGetIdList == null)
                {
                    throw new Exception(string.Format("Method {0} not found.", methodName));
                }

                List<IDatabaseTest> itemList = new List<IDatabaseTest>();
                for (int i = 0; i < count; i++)
                {
                    // The type needs a public parameterless constructor for
                    // Activator.CreateInstance, and it must implement IDatabaseTest, or the cast
                    // throws.
                    IDatabaseTest item = (IDatabaseTest)Activator.CreateInstance(type);
                    item.RandomData(random);

                    // Two link items with the same IdLeft/IdRight pair would address the same
                    // database record. Loading the first would then return the second's data and
                    // fail the comparison, so such a pair is skipped. Items whose Id is not a
                    // Relationship are never skipped.
                    bool ambiguity = false;
                    if (item.Id is Relationship)
                    {
                        foreach (IDatabaseTest existing in itemList)
                        {
                            if (((Relationship)existing.Id).IdLeft == ((Relationship)item.Id).IdLeft && ((Relationship)existing.Id).IdRight == ((Relationship)item.Id).IdRight)
                            {
                                ambiguity = true;
                                break;
                            }
                        }
                    }

                    if (!ambiguity)
                    {
                        itemList.Add(item);
                    }
                }

                // The first candidate always finds an empty list and is kept. So this exception
                // fires only when count is zero or negative, not because of real collisions.
                if (itemList.Count == 0)
                {
                    throw new Exception(string.Format("Too many ambiguities found (Type = {0}).", type.Name));
                }

                foreach (object item in itemList)
                {
                    // Save receives the same object that is compared later. The Save wrappers
                    // write the stored procedure's return value into item.Id, so the loads below
                    // use the ID that the database assigned.
                    saveMethod.Invoke(this, new object[] { item });
                    Debug.WriteLine(item.ToString());
                }

                foreach (IDatabaseTest item in itemList)
                {
                    // Equality is judged by ToString, so the type's ToString must cover every
                    // persisted field for the check to mean anything. If Load returns null, for
                    // example when _version is too low, calling ToString on it throws and the test
                    // fails.
                    object loadedItem = loadMethod.Invoke(this, new object[] { item.Id });
                    if (loadedItem.ToString() != item.ToString())
                    {
                        throw new Exception(string.Format("Object loaded from the database does not match the saved one (Type = {0}, Id = {1})", type.Name, item.Id));
                    }
                }

                foreach (IDatabaseTest item in itemList)
                {
                    // The item is marked Deleted after the delete call. The reload is then
                    // expected to still return the record, now carrying the deleted flag, so Load
                    // must return deleted rows rather than null.
                    deleteMethod.Invoke(this, new object[] { item.Id });
                    item.Deleted = true;

                    object loadedItem = loadMethod.Invoke(this, new object[] { item.Id });
                    if (loadedItem.ToString() != item.ToString())
                    {
                        throw new Exception(string.Format("Deleted object loaded from database does not match the saved one (Type = {0}, Id = {1})", type.Name, item.Id));
                    }
                }

                // The test passes if either the live list or the deleted list has entries. After
                // the deletes above, the tested rows should appear in the deleted list. Both
                // results are assumed to be the same list type.
                object idList = methodGetIdList.Invoke(this, new object[] { false });
                object deletedIdList = methodGetIdList.Invoke(this, new object[] { true });

                if (idList is List<int>)
                {
                    if (((List<int>)idList).Count == 0 && ((List<int>)deletedIdList).Count == 0)
                    {
                        throw new Exception(string.Format("GetIdList did not return data (Type = {0})", type.Name));
                    }
                }
                else if (idList is List<Relationship>)
                {
                    if (((List<Relationship>)idList).Count == 0 && ((List<Relationship>)deletedIdList).Count == 0)
                    {
                        throw new Exception(string.Format("GetIdList did not return data (Type = {0})", type.Name));
                    }
                }
                else
                {
                    throw new Exception(string.Format("GetIdList did return unexpected result type (Type = {0})", idList.GetType().Name));
                }


            }
            catch (Exception ex)
            {
                // Exceptions thrown inside the invoked methods arrive wrapped in
                // TargetInvocationException, so this message may be the wrapper's. The real cause
                // is in InnerException. A bare throw keeps the original stack trace.
                Debug.WriteLine(string.Format("Type = {0}", type.Name));
                Debug.WriteLine(ex.Message + "\r\n" + ex.StackTrace);
                throw;
            }

            return true;
        }
        #endregion

        #region EHSWork database access methods

        /// <summary>
        /// Loads EHSWork from database.
        /// </summary>
        /// <param name="id">EHSWork ID</param>
        /// <returns>Loaded or null if not found.</returns>
        public VallaFen.Core.EHSWork EHSWorkLoad(int id)
        {
            // Returns null when no row matches and also when the schema version is too low, so
            // callers cannot tell these cases apart.
            VallaFen.Core.EHSWork item = null;

            try
                {
                    if (_version >= _EHSminDatabaseVersion)
                    {
                        using (SqlConnection connection = new SqlConnection(_connectionString))
                        {
                            SqlCommand command = connection.CreateCommand();
                            command.CommandType = System.Data.CommandType.StoredProcedure;
                            command.CommandText = "ehsLoadCinnost";
                            command.Parameters.AddWithValue("@IdCinnost", id);
                            connection.Open();
                            SqlDataReader reader = command.ExecuteReader();

                            // Only the first row is read. Columns 0 and 1 must be non-null strings
                            // and column 2 an int, because GetString and GetInt32 throw on DBNull
                            // or on a different column type.
                            if (reader.Read())
                            {


                                item = new VallaFen.Core.EHSWork(id, reader.GetString(0), reader.GetString(1), reader.GetInt32(2));
                            }

                            reader.Close();
                            connection.Close();
                        }
                           
                    }
            }
            catch
            {
                // Rethrows unchanged, so SQL and reader errors reach the caller with their
                // original stack.
                throw;
            }

            return item;
        }


        /// <summary>
        /// Saves EHSWork to the database. 
        /// </summary>
        /// <param name="item">EHSWork to be saved. Its ID is set to the new ID if the object has not yet existed in the database.</param>
        public void EHSWorkSave(EHSWork item)
            {
                try
                {
                    // When the version check fails, nothing is saved and item.Id keeps its old
                    // value, with no error raised.
                    if (_version >= _EHSminDatabaseVersion)
                    {
                        using (SqlConnection connection = new SqlConnection(_connectionString))
                        {
                            SqlCommand command = connection.CreateCommand();
                            command.CommandType = System.Data.CommandType.StoredProcedure;
                            command.CommandText = "ehsSaveCinnost";
                            // A null Name or Description passed to AddWithValue is not sent as SQL
                            // NULL. The parameter is left out, so the procedure uses its default
                            // or fails with a missing-parameter error.
                            command.Parameters.AddWithValue("@IdCinnost", item.Id);
                            command.Parameters.AddWithValue("@Nazev", item.Name);
                            command.Parameters.AddWithValue("@Popis", item.Description);
                            command.Parameters.AddWithValue("@Priznaky", item.Flags);
                            command.Parameters.AddWithValue("@ID_USR", _loggedInUser.Id);
                            // The procedure's RETURN value carries the record ID, whether new or
                            // existing. It is read after ExecuteNonQuery and written back into
                            // item.Id, so the caller's object then matches its row.
                            command.Parameters.Add("@RETURN_VALUE", System.Data.SqlDbType.Int).Direction = System.Data.ParameterDirection.ReturnValue;

                            connection.Open();
                            command.ExecuteNonQuery();
                            item.Id = (int)command.Parameters["@RETURN_VALUE"].Value;

                            connection.Close();
                        }
                    }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Deletes EHSWork from the database.
        /// </summary>
        /// <param name="id">ID of the EHSWork to be deleted.</param>
        public void EHSWorkDelete(int id)
          {
            try
            {
                // Deletes through ehsDeleteCinnost and passes the user ID. TestType expects a
                // deleted record to still load with its deleted flag set, so the procedure is
                // relied on to mark the row rather than remove it.
                if (_version >= _EHSminDatabaseVersion)
                {
                    using (SqlConnection connection = new SqlConnection(_connectionString))
                    {
                        SqlCommand command = connection.CreateCommand();
                        command.CommandType = System.Data.CommandType.StoredProcedure;
                        command.CommandText = "ehsDeleteCinnost";
                        command.Parameters.AddWithValue("@IdCinnost", id);
                        command.Parameters.AddWithValue("@ID_USR", _loggedInUser.Id);

                        connection.Open();
                        command.ExecuteNonQuery();
                        connection.Close();                       
                    }                       
                }
            }
            catch
            {
                throw;
            }
        }

        public List<int> EHSWorkGetIdList(bool deleted)
        {
            List<int> result = null;

            try
            {
                if (_version >= _EHSminDatabaseVersion)
                {
                    using (SqlConnection connection = new SqlConnection(_connectionString))
                    {
                        SqlCommand command = connection.CreateCommand();
                        command.CommandType = System.Data.CommandType.StoredProcedure;
                        command.CommandText = "ehsGetListIdCinnost";
                        command.Parameters.AddWithValue("@Smazane", deleted ? 1 : 0);
                        command.Parameters.AddWithValue("@ID_USR", _loggedInUser.Id);

                        connection.Open();
                        SqlDataReader reader = command.ExecuteReader();

                        result = new List<int>();

                        while (reader.Read())
                        {
                            // Column 0 must be a non-null int for every row, or GetInt32 throws
                            // partway through and no list is returned.
                            result.Add(reader.GetInt32(0));
                        }

                        connection.Close();
                    }                       
                }
            }
            catch
            {
                throw;
            }

            return result;
        }

        /// <summary>
        /// Loads the EHSWork records linked to a contract.
        /// </summary>
        /// <param name="idContract">Contract ID.</param>
        /// <returns>Loaded records or null if not loaded.</returns>
        public List<Relationship> EHSWork_ContractLoad_Contract(int idContract)
        {
            // Stays null when the version check fails, and becomes an empty list when the contract
            // has no linked work.
            List<Relationship> result = null;

            try
            {
                if (_version >= _EHSminDatabaseVersion)
                {
                    using (SqlConnection connection = new SqlConnection(_connectionString))
                    {
                        SqlCommand command = connection.CreateCommand();
                        command.CommandType = System.Data.CommandType.StoredProcedure;
                        command.CommandText = "ehsLoadCinnost_Navsteva_Navsteva";
                        command.Parameters.AddWithValue("@Id_Navsteva", idContract);
                        connection.Open();
                        SqlDataReader reader = command.ExecuteReader();

                        result = new List<Relationship>();

                        while (reader.Read())
                        {
                            // Each row becomes a Relationship built from its first two int
                            // columns. EHSWork_ContractSave stores IdLeft as the work ID and
                            // IdRight as the contract ID.
                            result.Add(new Relationship(reader.GetInt32(0), reader.GetInt32(1)));                               
                        }


                        reader.Close();
                        connection.Close();
                    }
                        
                }
            }
            catch
            {
                throw;
            }

            return result;
        }

        /// <summary>
        /// Deletes one record from the database.
        /// </summary>
        public void EHSWork_ContractDelete(int idWork, int idContract)
        {
            // A link is identified only by the pair of work ID and contract ID. There is no
            // separate link ID.
            try
            {
                if (_version >= _EHSminDatabaseVersion)
                {
                    using (SqlConnection connection = new SqlConnection(_connectionString))
                    {
                        SqlCommand command = connection.CreateCommand();
                        command.CommandType = System.Data.CommandType.StoredProcedure;
                        command.CommandText = "ehsDeleteCinnost_Navsteva";
                        command.Parameters.AddWithValue("@Id_Cinnost", idWork);
                        command.Parameters.AddWithValue("@Id_Navsteva", idContract);
                        command.Parameters.AddWithValue("@ID_USR", _loggedInUser.Id);

                        connection.Open();
                        command.ExecuteNonQuery();
                        connection.Close();
                    }
                        
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Saves the record to the database. 
        /// Can't detect whether data comes from an existing record thus always overwrites existing records.
        /// </summary>
        /// <param name="item">Relationship item</param>
        public void EHSWork_ContractSave(Relationship item)
        {
            try
            {
                // Sends IdLeft as the work ID and IdRight as the contract ID. Swapping them would
                // link different records.
                if (_version >= _EHSminDatabaseVersion)
                {
                    using (SqlConnection connection = new SqlConnection(_connectionString))
                    {
                        SqlCommand command = connection.CreateCommand();
                        command.CommandType = System.Data.CommandType.StoredProcedure;
                        command.CommandText = "ehsSaveCinnost_Navsteva";
                        command.Parameters.AddWithValue("@Id_Cinnost", item.IdLeft);
                        command.Parameters.AddWithValue("@Id_Navsteva", item.IdRight);
                        command.Parameters.AddWithValue("@ID_USR", _loggedInUser.Id);
                        command.Parameters.Add("@RETURN_VALUE", System.Data.SqlDbType.Int).Direction = System.Data.ParameterDirection.ReturnValue;

                        connection.Open();
                        command.ExecuteNonQuery();

                        connection.Close();
                    }

                }
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region Training database access methods

        /// <summary>
        /// Loads Training from database.
        /// </summary>
        /// <param name="id">Training ID</param>
        /// <returns>Loaded or null if not found.</returns>
        public VallaFen.Core.EHSTraining EHSTrainingLoad(int id)
        {
            // As with EHSWorkLoad, returns null both when no row matches and when the version is
            // too low.
            VallaFen.Core.EHSTraining item = null;

            try
            {
                if (_version >= _EHSminDatabaseVersion)
                {
                    using (SqlConnection connection = new SqlConnection(_connectionString))
                    {
                        SqlCommand command = connection.CreateCommand();
                        command.CommandType = System.Data.CommandType.StoredProcedure;
                        command.CommandText = "ehsLoadSkoleni";
                        command.Parameters.AddWithValue("@IdSkoleni", id);
                        connection.Open();
                        SqlDataReader reader = command.ExecuteReader();

                        if (reader.Read())
                        {
                            // Columns 0 and 1 must be non-null strings and columns 2 and 3 ints.
                            // That is one more int column than EHSWork, matching the extra
                            // Validity field that EHSTrainingSave writes.
                            item = new VallaFen.Core.EHSTraining(id, reader.GetString(0), reader.GetString(1), reader.GetInt32(2), reader.GetInt32(3));
                        }

                        reader.Close();
                        connection.Close();
                    }

                }
            }
            catch
            {
                throw;
            }

            return item;
        }


        /// <summary>
        /// Saves Training to the database. 
        /// </summary>
        /// <param name="item">Training to be saved. Its ID is set to the new ID if the object has not yet existed in the database.</param>
        public void EHSTrainingSave(EHSTraining item)
        {
            try
            {
                if (_version >= _EHSminDatabaseVersion)
                {
                    using (SqlConnection connection = new SqlConnection(_connectionString))
                    {
                        SqlCommand command = connection.CreateCommand();
                        command.CommandType = System.Data.CommandType.StoredProcedure;
                        command.CommandText = "ehsSaveSkoleni";
                        command.Parameters.AddWithValue("@IdSkoleni", item.Id);
                        command.Parameters.AddWithValue("@Nazev", item.Name);
                        command.Parameters.AddWithValue("@Popis", item.Description);
                        command.Parameters.AddWithValue("@Priznaky", item.Flags);
                        // Validity is the one field beyond what EHSWork sends. The same rule
                        // applies here: a null string value is left out rather than sent as SQL
                        // NULL.
                        command.Parameters.AddWithValue("@Platnost", item.Validity);
                        command.Parameters.AddWithValue("@ID_USR", _loggedInUser.Id);
                        command.Parameters.Add("@RETURN_VALUE", System.Data.SqlDbType.Int).Direction = System.Data.ParameterDirection.ReturnValue;

                        connection.Open();
                        command.ExecuteNonQuery();
                        // Writes the ID returned by the procedure back into the item, as
                        // EHSWorkSave does, so a newly inserted training gets its database ID.
                        item.Id = (int)command.Parameters["@RETURN_VALUE"].Value;

                        connection.Close();
                    }
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Deletes Training from the database.
        /// </summary>
        /// <param name="id">ID of the EHSTraining to be deleted.</param>
        public void EHSTrainingDelete(int id)
        {
            try
            {
                // If the version is too low, the delete is skipped without any signal to the
                // caller.
                if (_version >= _EHSminDatabaseVersion)
                {
                    using (SqlConnection connection = new SqlConnection(_connectionString))
                    {
                        SqlCommand command = connection.CreateCommand();
                        command.CommandType = System.Data.CommandType.StoredProcedure;
                        command.CommandText = "ehsDeleteSkoleni";
                        command.Parameters.AddWithValue("@IdSkoleni", id);
                        command.Parameters.AddWithValue("@ID_USR", _loggedInUser.Id);

                        connection.Open();
                        command.ExecuteNonQuery();
                        connection.Close();
                    }
                }
            }
            catch
            {
                throw;
            }
        }

        public List<int> EHSTrainingGetIdList(bool deleted)
        {
            List<int> result = null;

            try
            {
                if (_version >= _EHSminDatabaseVersion)
                {
                    using (SqlConnection connection = new SqlConnection(_connectionString))
                    {
                        SqlCommand command = connection.CreateCommand();
                        command.CommandType = System.Data.CommandType.StoredProcedure;
                        command.CommandText = "ehsGetListIdSkoleni";
                        command.Parameters.AddWithValue("@Smazane", deleted ? 1 : 0);
                        command.Parameters.AddWithValue("@ID_USR", _loggedInUser.Id);

                        connection.Open();
                        SqlDataReader reader = command.ExecuteReader();

                        result = new List<int>();

                        while (reader.Read())
                        {
                            result.Add(reader.GetInt32(0));
                        }

                        connection.Close();
                    }
                }
            }
            catch
            {
                throw;
            }

            return result;
        }
        #endregion
    }
}
