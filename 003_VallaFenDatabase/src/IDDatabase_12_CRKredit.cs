/*
 * Reads and changes per-person credit records and person lists in SQL Server through ADO.NET,
 * using both inline SQL and stored procedures. Each method opens its own SqlConnection from
 * _connectionString, runs one or two commands, and closes it, so no connection or transaction is
 * shared between calls. Each method writes an Info entry to _logFile on entry and, on any
 * exception, an Error entry with the message before rethrowing. Credit writes and the deleted-user
 * calls send _loggedInUser.Id as the acting operator. The three credit-system person lists choose
 * a stored-procedure path or an inline-query path by comparing _version with 62.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using VallaFen.Core;
using VallaFen.Utils;
using VallaFen.Komunikace;

namespace VallaFen.Database
{
    public partial class IDDatabase : ITranslatable
    {

        /// <summary>
        /// Empties the whole OblastiOsoby table with TRUNCATE, with no filter. DeletePresenceFlags
        /// is the narrower variant that removes only the rows of persons in one folder.
        /// </summary>
        public void DeleteAllPresenceFlags()
        {
            // The null check makes logging optional. The same pattern repeats in every method
            // below: an Info entry on entry, and an Error entry followed by a rethrow on failure.
            if (_logFile != null) _logFile.Add(new RALLARIO.LogFile.LogItem(RALLARIO.LogFile.EventLevel.Info, this, "#014C - DeleteAllPresenceFlags()"));
            try
            {
            using (SqlConnection connection = new SqlConnection(this._connectionString))
            {
                SqlCommand command = new SqlCommand();
                command.Connection = connection;
                command.CommandText = "truncate table OblastiOsoby";
                connection.Open();
                command.ExecuteNonQuery();
                connection.Close();
            }
            }
            catch (Exception ex)
            {
                if (_logFile != null) _logFile.Add(new RALLARIO.LogFile.LogItem(RALLARIO.LogFile.EventLevel.Error, this, "#014C - DeleteAllPresenceFlags()\r\n" + ex.Message));
                // A bare throw keeps the original exception and its stack trace, so callers see
                // the SQL error itself and not a wrapper.
                throw;
            }
        }


        /// <summary>
        /// Removes the OblastiOsoby rows of every person whose Osoby.ID_Uzel equals folder.Id,
        /// using a subquery, so the folder's own rows are not touched. A folder with no persons
        /// affects zero rows without error. A null folder throws NullReferenceException at
        /// folder.Id, which is logged and rethrown.
        /// </summary>
        public void DeletePresenceFlags(IDFolder folder)
        {
            if (_logFile != null) _logFile.Add(new RALLARIO.LogFile.LogItem(RALLARIO.LogFile.EventLevel.Info, this, "#014D - DeletePresenceFlags(IDFolder folder)"));
            try
            {
                using (SqlConnection connection = new SqlConnection(this._connectionString))
                {
                    SqlCommand command = new SqlCommand();
                    command.Connection = connection;
                    command.CommandText = "delete from OblastiOsoby where ID_Osoba in (select IDOsoba from Osoby where ID_Uzel = @ID_Uzel)";
                    // The folder id goes in as a parameter, so it is never concatenated into the
                    // SQL text.
                    command.Parameters.AddWithValue("@ID_Uzel", folder.Id);
                    connection.Open();
                    command.ExecuteNonQuery();
                    connection.Close();
                }
            }
            catch (Exception ex)
            {
                if (_logFile != null) _logFile.Add(new RALLARIO.LogFile.LogItem(RALLARIO.LogFile.EventLevel.Error, this, "#014D - DeletePresenceFlags(IDFolder folder)\r\n" + ex.Message));
                throw;
            }
        }

        /// <summary>
        /// Builds the list from the GetDeletedOsoby_Osoba procedure, called for the logged-in user.
        /// Only the first column of each row is used, as the person Id. The rest of each person is
        /// then handed to LoadIDPerson with three false flags. This happens while the reader is
        /// still open, one person per row, before the next row is read.
        /// </summary>
        public List<IDPerson> GetDeletedUsers()
        {
            if (_logFile != null) _logFile.Add(new RALLARIO.LogFile.LogItem(RALLARIO.LogFile.EventLevel.Info, this, "#0151 - GetDeletedUsers()"));
            List<IDPerson> deletedUsers = new List<IDPerson>();
            try
            {
                using (SqlConnection connection = new SqlConnection(this._connectionString))
                {
                    SqlCommand command = new SqlCommand();
                    command.Connection = connection;
                    connection.Open();
                    command.CommandText = "GetDeletedOsoby_Osoba";
                    command.CommandType = CommandType.StoredProcedure;
                    // _loggedInUser is dereferenced without a check, so it must be set before this
                    // call. If it is null, the exception is raised inside the try, then logged and
                    // rethrown.
                    command.Parameters.AddWithValue("@IdOsoba", _loggedInUser.Id);

                    SqlDataReader reader = command.ExecuteReader();

                    while (reader.Read())
                    {
                        IDPerson person = new IDPerson();
                        person.Id = reader.GetInt32(0);

                        this.LoadIDPerson(person, false, false, false);

                        deletedUsers.Add(person);
                    }

                    reader.Close();

                    connection.Close();
                }

            }
            catch (Exception ex)
            {
                if (_logFile != null) _logFile.Add(new RALLARIO.LogFile.LogItem(RALLARIO.LogFile.EventLevel.Error, this, "#0151 - GetDeletedUsers()\r\n" + ex.Message));
                throw;
            }

            // Collapses repeated ids, keeping the last row read for each id, in order of each id's
            // first appearance. Example: rows with ids 5, 7, 5 give two persons. The first is Id
            // 5, built from the third row, and the second is Id 7.
            return deletedUsers.GroupBy(item => item.Id, (key, group) => group.Last()).ToList();
        }

        /// <summary>
        /// Calls RestoreOsoba_Osoba with the operator id, the person's Id and user.IdFolder, so the
        /// caller must set IdFolder before the call. The procedure's result is not read. Success
        /// means only that no exception was raised.
        /// </summary>
        public void RestoreUser(IDPerson user)
        {
            if (_logFile != null) _logFile.Add(new RALLARIO.LogFile.LogItem(RALLARIO.LogFile.EventLevel.Info, this, "#0152 - RestoreUser(IDPerson user)"));

            List<IDPerson> deletedUsers = new List<IDPerson>();
            try
            {
                using (SqlConnection connection = new SqlConnection(this._connectionString))
                {
                    SqlCommand command = new SqlCommand();
                    command.Connection = connection;
                    connection.Open();
                    command.CommandText = "RestoreOsoba_Osoba";
                    command.CommandType = CommandType.StoredProcedure;
                    command.Parameters.AddWithValue("@IdOsoba", _loggedInUser.Id);
                    command.Parameters.AddWithValue("@IdOsobaToRestore", user.Id);
                    command.Parameters.AddWithValue("@IdFolder", user.IdFolder);

                    command.ExecuteNonQuery();

                    connection.Close();
                }

            }
            catch (Exception ex)
            {
                if (_logFile != null) _logFile.Add(new RALLARIO.LogFile.LogItem(RALLARIO.LogFile.EventLevel.Error, this, "#0152 - RestoreUser(IDPerson user)\r\n" + ex.Message));
                throw;
            }

        }


        /// <summary>
        /// Returns the integer RETURN status of the crGetKreditHodnota procedure for the given
        /// person, not a result-set column. It returns 0 only if the procedure itself returns 0;
        /// errors propagate after logging.
        /// </summary>
        public int GetKreditActualValue(int IDPerson)
        {
            int credit = 0;
            if (_logFile != null) _logFile.Add(new RALLARIO.LogFile.LogItem(RALLARIO.LogFile.EventLevel.Info, this, "#0159 - GetKreditActualValue(int IDPerson)"));
            try
            {
                SqlConnection connection = new SqlConnection(this._connectionString);
                SqlCommand command = new SqlCommand();
                command.Connection = connection;

                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "crGetKreditHodnota";
                command.Parameters.AddWithValue("@IDOsoba", IDPerson);
                // Marking the parameter as ReturnValue makes ADO.NET fill it from the procedure's
                // RETURN statement after execution. No input is sent for it.
                command.Parameters.AddWithValue("@RETURN_VALUE", SqlDbType.Int).Direction = ParameterDirection.ReturnValue;

                connection.Open();
                command.ExecuteNonQuery();

                // The value is available only after ExecuteNonQuery has finished. The cast assumes
                // an int, which is what a SQL Server RETURN status always is.
                credit = (int)command.Parameters["@RETURN_VALUE"].Value;

                connection.Close();

            }
            catch (Exception ex)
            {
                if (_logFile != null) _logFile.Add(new RALLARIO.LogFile.LogItem(RALLARIO.LogFile.EventLevel.Error, this, "#0159 - GetKreditActualValue(int IDPerson)\r\n" + ex.Message));
                throw;
            }

            return credit;
        }

        /// <summary>
        /// Reads every credit row of one person from crGetKreditOsoba and maps each row to a
        /// CRKreditOperation. The caller supplies creditOperationTypes keyed by the operation-type
        /// id found in column 4. A type id missing from that dictionary throws
        /// KeyNotFoundException, which is logged and rethrown, and the partly filled list is
        /// discarded.
        /// </summary>
        public List<CRKreditOperation> GetKreditOperations(int IdOsoba, Dictionary<int, CRKreditOperationType> creditOperationTypes)
        {
            List<CRKreditOperation> ops = new List<CRKreditOperation>();

            if (_logFile != null) _logFile.Add(new RALLARIO.LogFile.LogItem(RALLARIO.LogFile.EventLevel.Info, this, "#015A - GetKreditOperations(int IDPerson)"));
            try
            {
                SqlConnection connection = new SqlConnection(this._connectionString);
                SqlCommand command = new SqlCommand();
                command.Connection = connection;

                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "crGetKreditOsoba";
                command.Parameters.AddWithValue("@IDOsoba", IdOsoba);

                connection.Open();
                SqlDataReader reader = command.ExecuteReader();
                while (reader.Read())
                {
                    // Columns 1, 3 and 9 may be NULL and become 0. Column 4 is used twice: as the
                    // raw type id and as the dictionary key. When column 3 is not NULL, its id is
                    // also turned into a display text by GetSimplePersonText. That call opens a
                    // second connection while this reader is still open, so each such row costs
                    // one extra query.
                    ops.Add(
                        new CRKreditOperation(
                            reader.GetInt64(0), 
                            reader.IsDBNull(1) ? 0 : reader.GetInt64(1), 
                            reader.GetInt32(2), 
                            reader.IsDBNull(3) ? 0: reader.GetInt32(3), 
                            reader.GetInt32(4), 
                            reader.GetDateTime(5), 
                            reader.GetInt32(6),
                            reader.GetString(7), 
                            reader.GetInt32(8), 
                            reader.IsDBNull(9) ? 0 : reader.GetInt32(9), 
                            creditOperationTypes[reader.GetInt32(4)], 
                            reader.IsDBNull(3) ? string.Empty : GetSimplePersonText(reader.GetInt32(3))));
                }

                reader.Close();
                command.Parameters.Clear();
                connection.Close();

            }
            catch (Exception ex)
            {
                if (_logFile != null) _logFile.Add(new RALLARIO.LogFile.LogItem(RALLARIO.LogFile.EventLevel.Error, this, "#015A - GetKreditOperations()\r\n" + ex.Message));
                throw;
            }

            return ops;
        }

        /// <summary>
        /// Loads every operation-type row from crGetKreditTypOperace into a new collection, in the
        /// order the procedure returns them. An empty result gives an empty collection, not null.
        /// </summary>
        public CRKreditOperationTypeCollection GetKreditOperationTypes()
        {
            CRKreditOperationTypeCollection operationTypes = new CRKreditOperationTypeCollection();
            if (_logFile != null) _logFile.Add(new RALLARIO.LogFile.LogItem(RALLARIO.LogFile.EventLevel.Info, this, "#015B - GetKreditOperationTypes()"));
            try
            {
                SqlConnection connection = new SqlConnection(this._connectionString);
                SqlCommand command = new SqlCommand();
                command.Connection = connection;

                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "crGetKreditTypOperace";

                connection.Open();
                SqlDataReader reader = command.ExecuteReader();
                while (reader.Read())
                {
                    // Column 1 is never read. The description comes from
                    // CRKreditOperationType.GetDescription, keyed by the id in column 0, while
                    // columns 2 to 4 are passed through as stored.
                    operationTypes.Add(new CRKreditOperationType(reader.GetInt32(0), CRKreditOperationType.GetDescription(reader.GetInt32(0)), reader.GetString(2), reader.GetInt32(3), reader.GetBoolean(4)));
                }

                reader.Close();
                connection.Close();

            }
            catch (Exception ex)
            {
                if (_logFile != null) _logFile.Add(new RALLARIO.LogFile.LogItem(RALLARIO.LogFile.EventLevel.Error, this, "#015B - GetKreditOperationTypes()\r\n" + ex.Message));
                throw;
            }

            return operationTypes;
        }

        /// <summary>
        /// Looks up one person by IdOsoba and formats surname, first name, title and personal
        /// number through IDPerson.IDPersonText. GetKreditOperations uses this for the person text
        /// of each operation. If no person matches, the result is string.Empty.
        /// </summary>
        public string GetSimplePersonText(int IdOsoba)
        {
            string path = string.Empty;
            if (_logFile != null) _logFile.Add(new RALLARIO.LogFile.LogItem(RALLARIO.LogFile.EventLevel.Info, this, "#015C - GetSimplePersonText(int IdOsoba)"));
            try
            {
                SqlConnection connection = new SqlConnection(this._connectionString);
                SqlCommand command = new SqlCommand();
                command.Connection = connection;

                command.CommandType = CommandType.Text;
                command.CommandText = "SELECT [Prijmeni], [Jmeno], [Titul], [OsobniCislo] FROM Osoby WHERE IDOsoba = @IdOsoba";
                command.Parameters.AddWithValue("@IdOsoba", IdOsoba);

                connection.Open();
                SqlDataReader reader = command.ExecuteReader();
                // Only the first returned row is used. All four columns are read with GetString
                // without a null check, so a NULL in any of them throws; the exception is then
                // logged and rethrown.
                if (reader.Read())
                {
                    string prijmeni = reader.GetString(0);
                    string jmeno = reader.GetString(1);
                    string titul = reader.GetString(2);
                    string os = reader.GetString(3);

                    path = IDPerson.IDPersonText(prijmeni, jmeno, titul, os);
                }

                reader.Close();
                connection.Close();

            }
            catch (Exception ex)
            {
                if (_logFile != null) _logFile.Add(new RALLARIO.LogFile.LogItem(RALLARIO.LogFile.EventLevel.Error, this, "#015C - GetSimplePersonText(int IdOsoba)\r\n" + ex.Message));
                throw;
            }

            return path;
        }


        /// <summary>
        /// Records a credit change of zmena for idPerson through crChangeKreditOsobaOperator,
        /// naming the logged-in user as operator and attaching poznamka as the note. The bool
        /// reflects only the procedure's RETURN status. SQL errors are not turned into false; they
        /// are logged and rethrown.
        /// </summary>
        public bool CRSaveKreditChange(int zmena, int idPerson, string poznamka)
        {
            if (_logFile != null) _logFile.Add(new RALLARIO.LogFile.LogItem(RALLARIO.LogFile.EventLevel.Info, this, "#015D - CRSaveKreditChange(int zmena, int idPerson, string poznamka)"));
            try
            {
                using (SqlConnection connection = new SqlConnection(this._connectionString))
                {
                    SqlCommand command = new SqlCommand();
                    command.Connection = connection;
                    connection.Open();
                    command.CommandText = "crChangeKreditOsobaOperator";
                    command.CommandType = CommandType.StoredProcedure;
                    command.Parameters.AddWithValue("@IDOsoba", idPerson);
                    command.Parameters.AddWithValue("@IdOperator", _loggedInUser.Id);
                    command.Parameters.AddWithValue("@ZmenaKreditu", zmena);
                    command.Parameters.AddWithValue("@Poznamka", poznamka);
                    // The RETURN status is captured through a ReturnValue parameter, just as in
                    // GetKreditActualValue.
                    command.Parameters.AddWithValue("@RETURN_VALUE", SqlDbType.Int).Direction = ParameterDirection.ReturnValue;

                    command.ExecuteNonQuery();

                    int operationResult = (int)command.Parameters["@RETURN_VALUE"].Value;

                    connection.Close();

                    // Any negative status means false, and zero or any positive status means true.
                    // Example: a RETURN of -1 gives false, while 0 or 5 gives true.
                    if (operationResult < 0) return false;
                    return true;
                }
            }
            catch (Exception ex)
            {
                if (_logFile != null) _logFile.Add(new RALLARIO.LogFile.LogItem(RALLARIO.LogFile.EventLevel.Error, this, "#015D - CRSaveKreditChange(int zmena, int idPerson, string poznamka)\r\n" + ex.Message));
                throw;
            }
        }

        /// <summary>
        /// Calls crKreditOperationsLock for idPerson, with the logged-in user as operator and
        /// poznamka as the note. The RETURN status maps to the bool the same way as in
        /// CRSaveKreditChange: negative is false, anything else is true.
        /// </summary>
        public bool CRSaveKreditLock(int idPerson, string poznamka)
        {
            if (_logFile != null) _logFile.Add(new RALLARIO.LogFile.LogItem(RALLARIO.LogFile.EventLevel.Info, this, "#015E - CRSaveKreditLock(int idPerson, string poznamka)"));
            try
            {
                using (SqlConnection connection = new SqlConnection(this._connectionString))
                {
                    SqlCommand command = new SqlCommand();
                    command.Connection = connection;
                    connection.Open();
                    command.CommandText = "crKreditOperationsLock";
                    command.CommandType = CommandType.StoredProcedure;
                    command.Parameters.AddWithValue("@IDOsoba", idPerson);
                    command.Parameters.AddWithValue("@IdOperator", _loggedInUser.Id);
                    command.Parameters.AddWithValue("@Poznamka", poznamka);
                    command.Parameters.AddWithValue("@RETURN_VALUE", SqlDbType.Int).Direction = ParameterDirection.ReturnValue;

                    command.ExecuteNonQuery();

                    int operationResult = (int)command.Parameters["@RETURN_VALUE"].Value;

                    connection.Close();

                    if (operationResult < 0) return false;
                    return true;
                }
            }
            catch (Exception ex)
            {
                if (_logFile != null) _logFile.Add(new RALLARIO.LogFile.LogItem(RALLARIO.LogFile.EventLevel.Error, this, "#015E - CRSaveKreditLock(int idPerson, string poznamka)\r\n" + ex.Message));
                throw;
            }
        }

        /// <summary>
        /// Cancels one credit operation by its 64-bit IdOsobaKredit, the same long id that
        /// GetKreditOperations reads from column 0. The logged-in user is recorded as operator. A
        /// negative RETURN status from crCancelKreditOsoba gives false; zero or above gives true.
        /// </summary>
        public bool CRSaveKreditCancel(long idOperace, string poznamka)
        {
            if (_logFile != null) _logFile.Add(new RALLARIO.LogFile.LogItem(RALLARIO.LogFile.EventLevel.Info, this, "#015F - CRSaveKreditCancel(int idOperace, string poznamka)"));
            try
            {
                using (SqlConnection connection = new SqlConnection(this._connectionString))
                {
                    SqlCommand command = new SqlCommand();
                    command.Connection = connection;
                    connection.Open();
                    command.CommandText = "crCancelKreditOsoba";
                    command.CommandType = CommandType.StoredProcedure;
                    command.Parameters.AddWithValue("@IdOsobaKredit", idOperace);
                    command.Parameters.AddWithValue("@IdOperator", _loggedInUser.Id);
                    command.Parameters.AddWithValue("@Poznamka", poznamka);
                    command.Parameters.AddWithValue("@RETURN_VALUE", SqlDbType.Int).Direction = ParameterDirection.ReturnValue;

                    command.ExecuteNonQuery();

                    int operationResult = (int)command.Parameters["@RETURN_VALUE"].Value;

                    connection.Close();

                    if (operationResult < 0) return false;
                    return true;
                }
            }
            catch (Exception ex)
            {
                if (_logFile != null) _logFile.Add(new RALLARIO.LogFile.LogItem(RALLARIO.LogFile.EventLevel.Error, this, "#015F - CRSaveKreditCancel(int idOperace, string poznamka)\r\n" + ex.Message));
                throw;
            }
        }

        /// <summary>
        /// Returns the persons treated as credit-system operators. The inline branch fills only the
        /// basic fields, and the result is always built on a fresh connection.
        /// </summary>
        public IDPersonCollection GetCreditSystemOperators()
        {
            if (_logFile != null) _logFile.Add(new RALLARIO.LogFile.LogItem(RALLARIO.LogFile.EventLevel.Info, this, "#0163 - GetCreditSystemOperators()"));
            try
            {
                IDPersonCollection coll = new IDPersonCollection();

                using (SqlConnection connection = new SqlConnection(this._connectionString))
                {
                    SqlCommand command = connection.CreateCommand();

                    connection.Open();

                    // When _version is above 62, the GetCreditSystemOperators procedure supplies
                    // the ids. Otherwise, an inline query reads the person columns directly.
                    if (_version > 62)
                    {
                        command.CommandText = "GetCreditSystemOperators";
                        command.CommandType = CommandType.StoredProcedure;

                        SqlDataReader reader = command.ExecuteReader();

                        while (reader.Read())
                        {
                            // Each id is expanded by GetIDPerson, so this branch costs one extra
                            // lookup per operator, made while this reader is still open.
                            coll.Add(GetIDPerson(reader.GetInt32(0), false, false, false));
                        }

                        reader.Close();

                        command.Parameters.Clear();
                    }
                    else
                    {
                        // Selects anyone who appears as Id_Operator on any crOsobaKredit row,
                        // together with anyone whose Opravneni has bit 0x01 set, or whose
                        // Opravneni2 has bit 0x20 set along with bit 0x0400 or 0x0800. UNION
                        // removes duplicates, so a person matching both tests appears once.
                        command.CommandText = "SELECT [IDOsoba], [Prijmeni], [Jmeno], [Titul], [OsobniCislo], [Priznaky] FROM [Osoby] O WHERE O.[IdOsoba] IN (SELECT DISTINCT [Id_Operator] FROM [crOsobaKredit] UNION SELECT [IdOsoba] FROM [Osoby] WHERE ([Opravneni] & 0x01 = 0x01) OR (([Opravneni2] & 0x20 = 0x20) AND (([Opravneni2] & 0x0400 = 0x0400) OR ([Opravneni2] & 0x0800 = 0x0800))))";
                        command.CommandType = CommandType.Text;

                        SqlDataReader reader = command.ExecuteReader();

                        while (reader.Read())
                        {
                            IDPerson person = new IDPerson();
                            person.Id = reader.GetInt32(0);
                            person.Family = reader.IsDBNull(1) ? string.Empty : reader.GetString(1);
                            person.Name = reader.IsDBNull(2) ? string.Empty : reader.GetString(2);
                            person.Title = reader.IsDBNull(3) ? string.Empty : reader.GetString(3);
                            person.PersonalNumber = reader.IsDBNull(4) ? string.Empty : reader.GetString(4);
                            // NULL text columns become string.Empty, and a NULL Priznaky becomes
                            // Flags 2 in this method.
                            person.Flags = reader.IsDBNull(5) ? 2 : reader.GetInt32(5);

                            coll.Add(person);
                        }

                        reader.Close();
                    }

                    connection.Close();

                    return coll;
                }
            }
            catch (Exception ex)
            {
                if (_logFile != null) _logFile.Add(new RALLARIO.LogFile.LogItem(RALLARIO.LogFile.EventLevel.Error, this, "#0163 - GetCreditSystemOperators()\r\n" + ex.Message));
                throw;
            }
        }

        /// <summary>
        /// Returns the persons listed by the credit system as users. On the inline path, a person
        /// is included only if bit 0x01 of Priznaky is clear and Id_Uzel is not NULL.
        /// </summary>
        public List<IDPerson> GetCreditSystemAllUsers()
        {
            if (_logFile != null) _logFile.Add(new RALLARIO.LogFile.LogItem(RALLARIO.LogFile.EventLevel.Info, this, "#0164 - GetCreditSystemAllUsers()"));
            try
            {
                List<IDPerson> coll = new List<IDPerson>();

                using (SqlConnection connection = new SqlConnection(this._connectionString))
                {
                    SqlCommand command = connection.CreateCommand();

                    connection.Open();

                    // Same version switch as GetCreditSystemOperators: the procedure path resolves
                    // each id through GetIDPerson, and the inline path builds the persons from the
                    // query columns.
                    if (_version > 62)
                    {
                        command.CommandText = "GetCreditSystemAllUsers";
                        command.CommandType = CommandType.StoredProcedure;

                        SqlDataReader reader = command.ExecuteReader();

                        while (reader.Read())
                        {
                            coll.Add(GetIDPerson(reader.GetInt32(0), false, false, false));
                        }

                        reader.Close();

                        command.Parameters.Clear();
                    }
                    else
                    {
                        // This filter is the complement of GetCreditSystemDeletedUsers on bit
                        // 0x01, except that rows with a NULL Id_Uzel are left out here. Rows with
                        // a NULL Priznaky fail the comparison in SQL and are excluded.
                        command.CommandText = "SELECT [IDOsoba], [Prijmeni], [Jmeno], [Titul], [OsobniCislo], [Id_Uzel], [Priznaky] FROM [Osoby] WHERE [Priznaky] & 0x01 = 0x00 AND [Id_Uzel] IS NOT NULL";
                        command.CommandType = CommandType.Text;

                        SqlDataReader reader = command.ExecuteReader();

                        while (reader.Read())
                        {
                            IDPerson person = new IDPerson();
                            person.Id = reader.GetInt32(0);
                            person.Family = reader.IsDBNull(1) ? string.Empty : reader.GetString(1);
                            person.Name = reader.IsDBNull(2) ? string.Empty : reader.GetString(2);
                            person.Title = reader.IsDBNull(3) ? string.Empty : reader.GetString(3);
                            person.PersonalNumber = reader.IsDBNull(4) ? string.Empty : reader.GetString(4);
                            // Unlike the operator list, this path also fills IdFolder from
                            // Id_Uzel, with 0 for NULL. NULL text columns become string.Empty.
                            person.IdFolder = reader.IsDBNull(5) ? 0 : reader.GetInt32(5);
                            person.Flags = reader.IsDBNull(6) ? 2 : reader.GetInt32(6);

                            coll.Add(person);
                        }

                        reader.Close();
                    }

                    connection.Close();

                    return coll;
                }
            }
            catch (Exception ex)
            {
                if (_logFile != null) _logFile.Add(new RALLARIO.LogFile.LogItem(RALLARIO.LogFile.EventLevel.Error, this, "#0164 - GetCreditSystemAllUsers()\r\n" + ex.Message));
                throw;
            }
        }

        /// <summary>
        /// Returns the persons whose Priznaky has bit 0x01 set on the inline path, or whatever the
        /// GetCreditSystemDeletedUsers procedure lists when _version is above 62.
        /// </summary>
        public List<IDPerson> GetCreditSystemDeletedUsers()
        {
            if (_logFile != null) _logFile.Add(new RALLARIO.LogFile.LogItem(RALLARIO.LogFile.EventLevel.Info, this, "#0165 - GetCreditSystemDeletedUsers()"));
            try
            {
                List<IDPerson> coll = new List<IDPerson>();

                using (SqlConnection connection = new SqlConnection(this._connectionString))
                {
                    SqlCommand command = connection.CreateCommand();

                    connection.Open();

                    if (_version > 62)
                    {
                        command.CommandText = "GetCreditSystemDeletedUsers";
                        command.CommandType = CommandType.StoredProcedure;

                        SqlDataReader reader = command.ExecuteReader();

                        while (reader.Read())
                        {
                            coll.Add(GetIDPerson(reader.GetInt32(0), false, false, false));
                        }

                        reader.Close();

                        command.Parameters.Clear();
                    }
                    else
                    {
                        // This is the opposite test on bit 0x01 from GetCreditSystemAllUsers, with
                        // no Id_Uzel condition, so IdFolder is left unset here.
                        command.CommandText = "SELECT [IDOsoba], [Prijmeni], [Jmeno], [Titul], [OsobniCislo], [Priznaky] FROM [Osoby] WHERE [Priznaky] & 0x01 = 0x01";
                        command.CommandType = CommandType.Text;

                        SqlDataReader reader = command.ExecuteReader();

                        while (reader.Read())
                        {
                            IDPerson person = new IDPerson();
                            person.Id = reader.GetInt32(0);
                            person.Family = reader.IsDBNull(1) ? string.Empty : reader.GetString(1);
                            person.Name = reader.IsDBNull(2) ? string.Empty : reader.GetString(2);
                            person.Title = reader.IsDBNull(3) ? string.Empty : reader.GetString(3);
                            person.PersonalNumber = reader.IsDBNull(4) ? string.Empty : reader.GetString(4);
                            // Here a NULL Priznaky would become Flags 1, where the two other list
                            // methods use 2.
                            person.Flags = reader.IsDBNull(5) ? 1 : reader.GetInt32(5);

                            coll.Add(person);
                        }

                        reader.Close();
                    }

                    connection.Close();

                    return coll;
                }
            }
            catch (Exception ex)
            {
                if (_logFile != null) _logFile.Add(new RALLARIO.LogFile.LogItem(RALLARIO.LogFile.EventLevel.Error, this, "#0165 - GetCreditSystemDeletedUsers()\r\n" + ex.Message));
                throw;
            }
        }

        /// <summary>
        /// Returns a person's credit value as of dt, in two steps on one connection. First it finds
        /// the chosen crOsobaKredit row, then it evaluates the crHodnotaKreditu_KreditOperace
        /// function on that row. If the person has no row at or before dt, it returns 0.
        /// </summary>
        public int GetUserCreditStatusAtDateTime(int IdPerson, DateTime dt)
        {
            if (_logFile != null) _logFile.Add(new RALLARIO.LogFile.LogItem(RALLARIO.LogFile.EventLevel.Info, this, "#0166 - GetUserCreditStatusAtDate(int IdPerson, DateTime dt)"));
            try
            {
                using (SqlConnection connection = new SqlConnection(this._connectionString))
                {
                    int creditStatus = 0;
                    long IdOperaceKredit = 0L;

                    SqlCommand command = new SqlCommand();
                    command.Connection = connection;

                    connection.Open();

                    // The row chosen is the one with the highest IdOsobaKredit among rows dated at
                    // or before dt, not the one with the latest DatumACas. Example: if row 10 is
                    // dated after row 12 and both are before dt, row 12 is used.
                    command.CommandText = "SELECT TOP 1 IdOsobaKredit FROM crOsobaKredit WHERE DatumACas <= @dt AND Id_Osoba = @IdOsoba ORDER BY IdOsobaKredit DESC";
                    command.CommandType = CommandType.Text;
                    command.Parameters.AddWithValue("@dt", dt);
                    command.Parameters.AddWithValue("@IdOsoba", IdPerson);

                    SqlDataReader reader = command.ExecuteReader();

                    if (reader.Read())
                    {
                        IdOperaceKredit = reader.IsDBNull(0) ? 0L : reader.GetInt64(0);
                    }

                    reader.Close();
                    // The parameters are cleared because the same command is reused. Otherwise @dt
                    // and @IdOsoba would be sent again with the second query.
                    command.Parameters.Clear();

                    // Returning here, inside the using block, still disposes the connection. A
                    // NULL id and a missing row both end here with 0.
                    if (IdOperaceKredit == 0L)
                        return creditStatus;

                    // The command type is still Text, so the scalar function is called through a
                    // SELECT, with the operation id found above as its argument.
                    command.CommandText = "SELECT dbo.crHodnotaKreditu_KreditOperace(@IdOperaceKredit)";
                    command.Parameters.AddWithValue("@IdOperaceKredit", IdOperaceKredit);

                    reader = command.ExecuteReader();

                    if (reader.Read())
                    {
                        // A NULL function result is reported as 0, the same as having no credit
                        // row at all.
                        creditStatus = reader.IsDBNull(0) ? 0 : reader.GetInt32(0);
                    }

                    reader.Close();
                    command.Parameters.Clear();

                    connection.Close();

                    return creditStatus;
                }
            }
            catch (Exception ex)
            {
                if (_logFile != null) _logFile.Add(new RALLARIO.LogFile.LogItem(RALLARIO.LogFile.EventLevel.Error, this, "#0166 - GetUserCreditStatusAtDate(int IdPerson, DateTime dt)\r\n" + ex.Message));
                throw;
            }
        }

        /// <summary>
        /// Sums the credit changes of operation types 3 and 9 between from and to, both inclusive.
        /// The sign is flipped in SQL. Rows whose Priznaky has bit 0x04 set are skipped, and rows
        /// with a NULL Priznaky are skipped too, because the comparison is unknown.
        /// </summary>
        public int GetUserUsedCreditFromTo(int IdPerson, DateTime from, DateTime to)
        {
            if (_logFile != null) _logFile.Add(new RALLARIO.LogFile.LogItem(RALLARIO.LogFile.EventLevel.Info, this, "#0167 - GetUserUsedCreditFromTo(int IdPerson, DateTime from, DateTime to)"));
            try
            {
                using (SqlConnection connection = new SqlConnection(this._connectionString))
                {
                    int zmenaKreditu = 0;

                    SqlCommand command = new SqlCommand();
                    command.Connection = connection;

                    connection.Open();

                    // Example: two matching rows with ZmenaKreditu values -30 and -20 sum to -50,
                    // and the leading minus returns 50. If no row matches, SUM gives NULL, which
                    // is reported as 0 below.
                    command.CommandText = "SELECT -SUM(ZmenaKreditu) from crOsobaKredit WHERE Id_Osoba = @IdOsoba AND DatumACas >= @From AND DatumACas <= @To AND (ID_KreditTypOperace = 3 OR ID_KreditTypOperace = 9) AND Priznaky & 0x04 <> 0x04";
                    command.CommandType = CommandType.Text;
                    command.Parameters.AddWithValue("@From", from);
                    command.Parameters.AddWithValue("@To", to);
                    command.Parameters.AddWithValue("@IdOsoba", IdPerson);

                    SqlDataReader reader = command.ExecuteReader();

                    if (reader.Read())
                    {
                        zmenaKreditu = reader.IsDBNull(0) ? 0 : reader.GetInt32(0);
                    }

                    reader.Close();
                    command.Parameters.Clear();

                    connection.Close();

                    return zmenaKreditu;
                }
            }
            catch (Exception ex)
            {
                if (_logFile != null) _logFile.Add(new RALLARIO.LogFile.LogItem(RALLARIO.LogFile.EventLevel.Error, this, "#0167 - GetUserUsedCreditFromTo(int IdPerson, DateTime from, DateTime to)\r\n" + ex.Message));
                throw;
            }
        }

        /// <summary>
        /// Sums ZmenaKreditu for operation type 2 only, between from and to, both inclusive,
        /// without changing the sign. It uses the same Priznaky bit 0x04 exclusion as
        /// GetUserUsedCreditFromTo.
        /// </summary>
        public int GetUserPurchasedCreditFromTo(int IdPerson, DateTime from, DateTime to)
        {
            if (_logFile != null) _logFile.Add(new RALLARIO.LogFile.LogItem(RALLARIO.LogFile.EventLevel.Info, this, "#0168 - GetUserPurchasedCreditFromTo(int IdPerson, DateTime from, DateTime to)"));
            try
            {
                using (SqlConnection connection = new SqlConnection(this._connectionString))
                {
                    int zmenaKreditu = 0;

                    SqlCommand command = new SqlCommand();
                    command.Connection = connection;

                    connection.Open();

                    // Example: matching rows with values 100 and 50 return 150. With no matching
                    // rows, SUM is NULL and the method returns 0.
                    command.CommandText = "SELECT SUM(ZmenaKreditu) from crOsobaKredit WHERE Id_Osoba = @IdOsoba AND DatumACas >= @From AND DatumACas <= @To AND ID_KreditTypOperace = 2 AND Priznaky & 0x04 <> 0x04";
                    command.CommandType = CommandType.Text;
                    command.Parameters.AddWithValue("@From", from);
                    command.Parameters.AddWithValue("@To", to);
                    command.Parameters.AddWithValue("@IdOsoba", IdPerson);

                    SqlDataReader reader = command.ExecuteReader();

                    if (reader.Read())
                    {
                        // SUM over no rows still returns one row holding NULL, so this check is
                        // what turns an empty period into 0.
                        zmenaKreditu = reader.IsDBNull(0) ? 0 : reader.GetInt32(0);
                    }

                    reader.Close();
                    command.Parameters.Clear();

                    connection.Close();

                    return zmenaKreditu;
                }
            }
            catch (Exception ex)
            {
                if (_logFile != null) _logFile.Add(new RALLARIO.LogFile.LogItem(RALLARIO.LogFile.EventLevel.Error, this, "#0168 - GetUserUsedCreditFromTo(int IdPerson, DateTime from, DateTime to)\r\n" + ex.Message));
                throw;
            }
        }

    }
}
