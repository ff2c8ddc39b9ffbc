/*
 * Reads and writes records in a SQL Server database through ADO.NET, as one part of the partial
 * IDDatabase class. It covers a filtered, streamed query over credit operations, an insert into
 * the Archiv table, per-person module settings stored as a byte array, and load, save and delete
 * for rooms, personal document types, issuing states and personal documents. Each method opens its
 * own SqlConnection from the shared _connectionString, runs one command and maps the rows into
 * domain objects, so no connection is held between calls. Most methods check the shared _version
 * field first and return an empty list or null, or do nothing, when the database is older than
 * they need. When _logFile is set, every method writes a Trace entry on entry and logs failures
 * before rethrowing them; InsertArchiv3 is the exception and only logs.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using VallaFen.Core;
using VallaFen.Utils;
using RALLARIO.LogFile;

namespace VallaFen.Database
{
    public partial class IDDatabase : ITranslatable
    {
        #region GetKreditEntries

        /// <summary>
        /// Lazily yields one CRKreditOperation per crOsobaKredit row whose DatumACas lies in
        /// [dateFrom, dateTo], both ends inclusive. Include clauses are ORed together and ANDed
        /// with the range, and all other clauses are ORed and excluded with "and not". Because this
        /// is an iterator, nothing runs until the caller starts enumerating, and the connection
        /// stays open while enumeration lasts. collection must hold an entry for every operation
        /// type id that can appear; a row whose type is missing comes back as an error-carrying
        /// operation instead.
        /// </summary>
        public IEnumerable<CRKreditOperation> GetCreditOperations(List<CRKreditWhereClause> whereClauses, DateTime dateFrom, DateTime dateTo, bool newLogEntriesFirst,  Dictionary<int , CRKreditOperationType> collection)
        {
            if (_logFile != null)
                _logFile.Add(new LogItem(EventLevel.Trace, this, "#0162 - GetKreditEntries(string condition)"));

            // The using blocks dispose the connection and command both when the rows run out and
            // when the caller stops enumerating early, because disposing the enumerator runs these
            // finally blocks.
            using (var cn = new SqlConnection())
            {
                using (var cm = new SqlCommand())
                {
                    try
                    {
                        // Allows up to 600 seconds (ten minutes) for the query, which calls a
                        // database function once per returned row to compute the Zustatek column.
                        cm.CommandTimeout = 600;
                        // operation gathers the Include clauses and storno gathers all other
                        // clauses; an empty string means no clause has been added yet.
                        string operation = string.Empty;
                        string storno = string.Empty;

                        string condition = string.Format(
                            "\t(DatumACas >= @FromDateTime and DatumACas <= @ToDateTime)");
                        cm.Parameters.AddWithValue("@FromDateTime", dateFrom);
                        cm.Parameters.AddWithValue("@ToDateTime", dateTo);

                        // A clause with empty text is skipped entirely, and its parameters are
                        // skipped with it. For example, Include A, Include B and Exclude C give
                        // operation "(A) or (B)" and storno "(C)".
                        for (int i = 0; i < whereClauses.Count; i++)
                        {
                            if (whereClauses[i].Clause != string.Empty)
                            {
                                if (whereClauses[i].ConditionType == CRKreditViewCondition.ConditionTypes.Include)
                                {
                                    // Each clause sits in its own parentheses so an OR inside one
                                    // clause cannot bind with its neighbours or with the outer
                                    // AND.
                                    if (operation == string.Empty)
                                        operation = string.Format("({0})", whereClauses[i].Clause);
                                    else
                                        operation = string.Format("{0}\r\n\t\tor ({1})", operation, whereClauses[i].Clause);

                                    // The parameters of every clause go into the one shared
                                    // command, so their names must differ across clauses and from
                                    // @FromDateTime and @ToDateTime.
                                    foreach (KeyValuePair<string, object> parameter in whereClauses[i].Parameters)
                                    {
                                        cm.Parameters.AddWithValue(parameter.Key, parameter.Value);
                                    }
                                }
                                else
                                {
                                    // Any ConditionType other than Include lands here, so it is
                                    // treated as an exclusion.
                                    if (storno == string.Empty)
                                        storno = string.Format("({0})", whereClauses[i].Clause);
                                    else
                                        storno = string.Format("{0}\r\n\t\tor ({1})", storno, whereClauses[i].Clause);

                                    foreach (KeyValuePair<string, object> parameter in whereClauses[i].Parameters)
                                    {
                                        cm.Parameters.AddWithValue(parameter.Key, parameter.Value);
                                    }
                                }
                            }
                        }
                        // With the example above, the final filter reads "(date range) and ((A) or
                        // (B)) and not ((C))". If either group is empty, its part is left out.
                        if (operation != string.Empty)
                            condition = string.Format("{0}\r\n\tand ({1})", condition, operation);

                        if (storno != string.Empty)
                            condition = string.Format("{0}\r\n\tand not ({1})", condition, storno);

                        cm.Connection = cn;
                        // The column order here fixes the ordinals read below. IsNull turns a
                        // missing storno or operator id into 0, and newLogEntriesFirst switches
                        // the DatumACas sort between descending and ascending.
                        cm.CommandText = string.Format(
@"select 
	[IdOsobaKredit],
	IsNull([Id_OsobaKredit], 0) as IdStornoOperace,
	[Id_Osoba],
	IsNull([Id_Operator], 0) as IdOperator,
	[Id_KreditTypOperace],
	[DatumACas],
	[ZmenaKreditu],
	[Poznamka],
	[Priznaky],
	dbo.crHodnotaKreditu_KreditOperace([IdOsobaKredit]) as Zustatek
from
    [crOsobaKredit]
where
{0}
order by
    [DatumACas] {1}",
                            condition,
                            newLogEntriesFirst ? "desc" : "asc");

                        if (_logFile != null)
                        {
                            // Builds a trace text made of the full SQL followed by each parameter
                            // as "name = value" on its own line, so the logged query can be
                            // reproduced.
                            string cmx = cm.CommandText;

                            foreach (SqlParameter p in cm.Parameters)
                            {
                                cmx = string.Format("{0}\r\n{1} = {2}", cmx, p.ParameterName, p.Value.ToString());
                            }

                            _logFile.Add(new LogItem(EventLevel.Trace, this, cmx));
                        }
                        

                        // The connection is opened only after the command is fully built, and
                        // still inside the try, so failures while building or opening are logged
                        // and rethrown.
                        cn.ConnectionString = _connectionString;
                        cn.Open();
                    }
                    catch (Exception ex)
                    {
                        if (_logFile != null)
                            _logFile.Add(new LogItem(EventLevel.Error, this, "#0162 - GetKreditEntries(string condition)\r\n" + ex.Message));
                        throw;
                    }
                    // The reader sits outside the try above because C# forbids yield return inside
                    // a try block that has a catch clause. Rows therefore get their own try inside
                    // the loop.
                    using (var rd = cm.ExecuteReader())
                    {
                        while (rd.Read())
                        {
                            CRKreditOperation result;

                            try
                            {
                                // Ordinals: 0 and 1 are Int64 ids, 2 to 4 are Int32 ids, 5 is
                                // DatumACas, 6 is the credit change, 7 is the note, 8 is the flags
                                // and 9 is the computed balance. Ordinal 4 is also the key into
                                // collection. A missing key or a NULL in a column read with a
                                // typed getter throws here and is caught below.
                                result =
                                    new CRKreditOperation(rd.GetInt64(0), rd.GetInt64(1), rd.GetInt32(2),
                                        rd.GetInt32(3), rd.GetInt32(4), rd.GetDateTime(5), rd.GetInt32(6),
                                        rd.GetString(7), rd.GetInt32(8), rd.GetInt32(9), collection[rd.GetInt32(4)] );
                            }
                            catch (Exception ex)
                            {
                                if (_logFile != null)
                                    _logFile.Add(new LogItem(EventLevel.Error, this, "#0162 - GetKreditEntries(string condition)\r\n" + ex.Message));
                                // The failing row still produces a result carrying the exception,
                                // so enumeration goes on with the next row instead of ending.
                                result = new CRKreditOperation(ex);
                            }

                            // BreakGetLogEntries is checked after each row has been read but
                            // before it is yielded, so the row just read is dropped. Setting the
                            // flag from elsewhere stops the enumeration.
                            if (BreakGetLogEntries)
                            {
                                // The flag is reset first so the next call is not stopped at once.
                                // Cancel asks the server to stop sending rows, and yield break
                                // then leaves through the using blocks, which dispose the reader,
                                // command and connection.
                                BreakGetLogEntries = false;
                                cm.Cancel();
                                yield break;
                            }

                            yield return result;
                        }
                        // Reached only after every row has been read without a break request.
                        rd.Close();
                        System.Diagnostics.Debug.WriteLine(DateTime.Now.ToString() + " - reader.Close()");
                    }
                    cn.Close();
                    System.Diagnostics.Debug.WriteLine(DateTime.Now.ToString() + " - connection.Close()");
                }
            }
        }

        #endregion

        #region InsertArchiv3
        /// <summary>
        /// Inserts one Archiv row with a null ID_Karta, stamped with the server clock through
        /// GETDATE(). The other values are bound as parameters. Any exception is logged at Trace
        /// level and not rethrown, so the caller gets no sign that the insert failed.
        /// </summary>
        public void InsertArchiv3(int idPerson, int systemId, int moduleId, int eventId, string cardCode, int reason, string note)
        {
            if (_logFile != null)
                _logFile.Add(new LogItem(EventLevel.Trace, this, "#0101 - InsertArchiv3(int idPerson, int systemId, int moduleId, int eventId, string cardCode, int reason, string note)"));

            try
            {
                // A new connection is opened for each call.
                SqlConnection cn = new SqlConnection(_connectionString);
                cn.Open();
                SqlCommand cm = new SqlCommand();
                cm.Connection = cn;
                cm.CommandText =
    @"insert into [Archiv]
	([ID_Osoba], [ID_Karta], [HWRidiciModul], [HWSitovyModul], [KodKarty], [KodUdalosti], [Duvod], [DatumACas], [Poznamka])
values
     (@IdOsoba, null, @SystemId, @ModuleId, @CardCode, @EventId, @Reason, GETDATE(), @Note)";
                cm.Parameters.AddWithValue("@IdOsoba", idPerson);
                cm.Parameters.AddWithValue("@SystemId", systemId);
                cm.Parameters.AddWithValue("@ModuleId", moduleId);
                cm.Parameters.AddWithValue("@CardCode", cardCode);
                cm.Parameters.AddWithValue("@EventId", eventId);
                cm.Parameters.AddWithValue("@Reason", reason);
                cm.Parameters.AddWithValue("@Note", note);
                cm.ExecuteNonQuery();
                cn.Close();
            }
            catch (Exception ex)
            {
                if (_logFile != null)
                    _logFile.Add(new LogItem(EventLevel.Trace, this, "#0101 - InsertArchiv3(int idPerson, int systemId, int moduleId, int eventId, string cardCode, int reason, string note)\r\n" + ex.Message));
            }
        }
        #endregion

        /// <summary>
        /// Delegates to the overload with true. Any exception is logged at Error level and rethrown
        /// unchanged, so the caller sees the original failure.
        /// </summary>
        public IDControllerCollection LoadIDControllerCollection()
        {
            if (_logFile != null)
                _logFile.Add(new LogItem(EventLevel.Trace, this, "#0102 - LoadIDControllerCollection()"));
            try
            {
                return LoadIDControllerCollection(true);
            }
            catch (Exception ex)
            {
                if (_logFile != null)
                    _logFile.Add(new LogItem(EventLevel.Error, this, "#0102 - LoadIDControllerCollection()\r\n" + ex.Message));
                throw;
            }
        }

        /// <summary>
        /// Returns the setting stored for one person and module name, or null when _version is 35
        /// or lower or when the procedure returns no value. The value is passed to PersonSetting as
        /// a byte array.
        /// </summary>
        public PersonSetting Load(int idPerson, string moduleName)
        {
            if (_logFile != null)
                _logFile.Add(new LogItem(EventLevel.Trace, this, "#0103 - Load(int idPerson, string moduleName)"));
            PersonSetting result = null;
            // Greater than 35 means the settings procedures are used only from database version 36
            // on.
            if (_version > 35)
            {
                try
                {
                    SqlConnection cn = new SqlConnection(_connectionString);
                    cn.Open();
                    SqlCommand cm = new SqlCommand();
                    cm.Connection = cn;
                    cm.CommandText = "GetOsoba_Nastaveni";
                    cm.CommandType = CommandType.StoredProcedure;
                    cm.Parameters.AddWithValue("@IdOsoba", idPerson);
                    cm.Parameters.AddWithValue("@Modul", moduleName);
                    // ExecuteScalar returns the first column of the first row, or null when the
                    // result set is empty. That null case is what leaves result null.
                    var stg  = cm.ExecuteScalar();
                    if (stg != null)
                    {
                        // A database NULL comes back as DBNull rather than null, so it passes the
                        // check and then fails this cast, which is logged and rethrown.
                        result = new PersonSetting(idPerson, moduleName, (byte[])stg);
                    }
                    cn.Close();
                }
                catch (Exception ex)
                {
                    if (_logFile != null)
                        _logFile.Add(new LogItem(EventLevel.Error, this, "#0103 - Load(int idPerson, string moduleName)\r\n" + ex.Message));
                    throw;
                }
            }
            return result;
        }

        /// <summary>
        /// Sends the person id, module name and value to SetOsoba_Nastaveni. Below version 36 the
        /// call does nothing and raises no error.
        /// </summary>
        public void Save(PersonSetting setting)
        {
            if (_logFile != null)
                _logFile.Add(new LogItem(EventLevel.Trace, this, "#0104 - Save(PersonSetting setting)"));
            if (_version > 35)
            {
                try
                {
                    SqlConnection cn = new SqlConnection(_connectionString);
                    cn.Open();
                    SqlCommand cm = new SqlCommand();
                    cm.Connection = cn;
                    cm.CommandText = "SetOsoba_Nastaveni";
                    cm.CommandType = CommandType.StoredProcedure;
                    cm.Parameters.AddWithValue("@IdOsoba", setting.IdPerson);
                    cm.Parameters.AddWithValue("@Modul", setting.ModuleName);
                    cm.Parameters.AddWithValue("@Hodnota", setting.Value);
                    cm.ExecuteNonQuery();
                    cn.Close();
                }
                catch (Exception ex)
                {
                    if (_logFile != null)
                        _logFile.Add(new LogItem(EventLevel.Error, this, "#0104 - Save(PersonSetting setting)\r\n" + ex.Message));
                    throw;
                }
            }
        }

        /// <summary>
        /// Loads rooms through GetMistnosti and returns an empty list when _version is below 37.
        /// Columns are read by position: 0 is the id, 1 the name, 2 the description and 3 the
        /// flags.
        /// </summary>
        public List<Room> GetRooms(bool includeDeleted)
        {
            if (_logFile != null)
                _logFile.Add(new LogItem(EventLevel.Trace, this, "#0105 - GetRooms(bool includeDeleted)"));
            List<Room> result = new List<Room>();
            if (_version >= 37)
            {
                SqlConnection cn = new SqlConnection(_connectionString);
                SqlCommand cm = new SqlCommand();
                cm.Connection = cn;
                try
                {
                    cn.Open();
                    cm.CommandType = CommandType.StoredProcedure;
                    cm.CommandText = "GetMistnosti";
                    // The flag goes to the procedure as the integer 1 or 0.
                    cm.Parameters.AddWithValue("@IncludeDeleted", includeDeleted ? 1 : 0);
                    var dr = cm.ExecuteReader();
                    while (dr.Read())
                    {
                        var r = new Room(dr.GetInt32(0), dr.GetString(1), dr.GetString(2), dr.GetInt32(3));
                        // Each loaded room is marked unchanged, so the list starts out matching
                        // the database.
                        r.Changed = false;
                        result.Add(r);
                    }
                    dr.Close();
                    cn.Close();
                }
                catch (Exception ex)
                {
                    if (_logFile != null)
                        _logFile.Add(new LogItem(EventLevel.Error, this, "#0105 - GetRooms(bool includeDeleted)\r\n" + ex.Message));
                    throw;
                }
            }
            return result;
        }

        /// <summary>
        /// Saves a room through SaveMistnost and writes the procedure's return value back into
        /// room.Id. For example, if the procedure returns 12, room.Id becomes 12. Below version 37
        /// nothing happens.
        /// </summary>
        public void Save(Room room)
        {
            if (_logFile != null)
                _logFile.Add(new LogItem(EventLevel.Trace, this, "#0106 - Save(Room room)"));
            if (_version >= 37)
            {
                SqlConnection cn = new SqlConnection(_connectionString);
                SqlCommand cm = new SqlCommand();
                cm.Connection = cn;
                try
                {
                    cn.Open();
                    cm.CommandType = CommandType.StoredProcedure;
                    cm.CommandText = "SaveMistnost";
                    // The return value parameter must be added before the command runs, and its
                    // Value is filled only after ExecuteNonQuery completes.
                    cm.Parameters.Add("@RETURN_VALUE", SqlDbType.Int).Direction = ParameterDirection.ReturnValue;
                    cm.Parameters.AddWithValue("@IdMistnost", room.Id);
                    cm.Parameters.AddWithValue("@Oznaceni", room.Name);
                    cm.Parameters.AddWithValue("@Poznamka", room.Description);
                    cm.Parameters.AddWithValue("@Priznaky", room.Flags);
                    cm.ExecuteNonQuery();
                    room.Id = (int)cm.Parameters["@RETURN_VALUE"].Value;
                    // Changed is cleared only after the save succeeded. On an exception the room
                    // keeps its Id and its Changed state.
                    room.Changed = false;
                    cn.Close();
                }
                catch (Exception ex)
                {
                    if (_logFile != null)
                        _logFile.Add(new LogItem(EventLevel.Error, this, "#0106 - Save(Room room)\r\n" + ex.Message));
                    throw;
                }
            }
        }

        /// <summary>
        /// Deletes a room by Id through DeleteMistnost. Below version 37 nothing happens.
        /// </summary>
        public void Delete(Room room)
        {
            if (_logFile != null)
                _logFile.Add(new LogItem(EventLevel.Trace, this, "#0107 - Delete(Room room)"));
            if (_version >= 37)
            {
                SqlConnection cn = new SqlConnection(_connectionString);
                SqlCommand cm = new SqlCommand();
                cm.Connection = cn;
                try
                {
                    cn.Open();
                    cm.CommandType = CommandType.StoredProcedure;
                    cm.CommandText = "DeleteMistnost";
                    cm.Parameters.AddWithValue("@IdMistnost", room.Id);
                    cm.ExecuteNonQuery();
                    cn.Close();
                    // These flags are set only after the command and the close have succeeded. A
                    // failure leaves Deleted and Changed as they were.
                    room.Deleted = true;
                    room.Changed = false;
                }
                catch (Exception ex)
                {
                    if (_logFile != null)
                        _logFile.Add(new LogItem(EventLevel.Error, this, "#0107 - Delete(Room room)\r\n" + ex.Message));
                    throw;
                }
            }
        }
        /// <summary>
        /// Loads personal document types through doGetTypyDokladu, only from database version 38;
        /// otherwise the list is empty. Column 1 is the description and column 2 the flags.
        /// </summary>
        public List<PersonalDocumentType> GetPersonalDocumentTypes(bool includeDeleted)
        {
            if (_logFile != null)
                _logFile.Add(new LogItem(EventLevel.Trace, this, "#0109 - GetPersonalDocumentTypes(bool includeDeleted)"));
            List<PersonalDocumentType> result = new List<PersonalDocumentType>();
            if (_version >= 38)
            {
                SqlConnection cn = new SqlConnection(_connectionString);
                SqlCommand cm = new SqlCommand();
                cm.Connection = cn;
                try
                {
                    cn.Open();
                    cm.CommandType = CommandType.StoredProcedure;
                    cm.CommandText = "doGetTypyDokladu";
                    cm.Parameters.AddWithValue("@IncludeDeleted", includeDeleted ? 1 : 0);
                    var dr = cm.ExecuteReader();
                    while (dr.Read())
                    {
                        // Column 0 is read as an object so that NULL does not throw. Its first
                        // character becomes the type id: a value of "AB" gives 'A'. DBNull or an
                        // empty string gives a space.
                        var data = dr.GetValue(0);
                        var typeId = ' ';
                        if (data is string && ((string)data).Length>0)
                        {
                            typeId = ((string) data)[0];
                        }
                        var r = new PersonalDocumentType(typeId, dr.GetString(1), dr.GetInt32(2));
                        r.Changed = false;
                        result.Add(r);
                    }
                    dr.Close();
                    cn.Close();
                }
                catch (Exception ex)
                {
                    if (_logFile != null)
                        _logFile.Add(new LogItem(EventLevel.Error, this, "#0109 - GetPersonalDocumentTypes\r\n" + ex.Message));
                    throw;
                }
            }
            return result;
        }

        /// <summary>
        /// Saves a document type keyed by its single-character DocumentType through
        /// doSaveTypDokladu. This runs only from database version 37, and Changed is cleared only
        /// on success.
        /// </summary>
        public void Save(PersonalDocumentType documentType)
        {
            if (_logFile != null)
                _logFile.Add(new LogItem(EventLevel.Trace, this, "#010A - Save(PersonalDocumentType documentType)"));
            if (_version >= 37)
            {
                SqlConnection cn = new SqlConnection(_connectionString);
                SqlCommand cm = new SqlCommand();
                cm.Connection = cn;
                try
                {
                    cn.Open();
                    cm.CommandType = CommandType.StoredProcedure;
                    cm.CommandText = "doSaveTypDokladu";
                    cm.Parameters.AddWithValue("@MRZIdentifikacniZnak", documentType.DocumentType);
                    cm.Parameters.AddWithValue("@Popis", documentType.Description);
                    cm.Parameters.AddWithValue("@Priznak", documentType.Flags);
                    cm.ExecuteNonQuery();
                    cn.Close();
                    documentType.Changed = false;
                }
                catch (Exception ex)
                {
                    if (_logFile != null)
                        _logFile.Add(new LogItem(EventLevel.Error, this, "#010A - Save(PersonalDocumentType documentType)\r\n" + ex.Message));
                    throw;
                }
            }
        }

        /// <summary>
        /// Deletes the document type with this character key through doDeleteTypDokladu, from
        /// version 37. On success the object is marked Deleted and unchanged.
        /// </summary>
        public void Delete(PersonalDocumentType documentType)
        {
            if (_logFile != null)
                _logFile.Add(new LogItem(EventLevel.Trace, this, "#010B - Delete(PersonalDocumentType documentType)"));
            if (_version >= 37)
            {
                SqlConnection cn = new SqlConnection(_connectionString);
                SqlCommand cm = new SqlCommand();
                cm.Connection = cn;
                try
                {
                    cn.Open();
                    cm.CommandType = CommandType.StoredProcedure;
                    cm.CommandText = "doDeleteTypDokladu";
                    cm.Parameters.AddWithValue("@MRZIdentifikacniZnak", documentType.DocumentType);
                    cm.ExecuteNonQuery();
                    cn.Close();
                    documentType.Deleted = true;
                    documentType.Changed = false;
                }
                catch (Exception ex)
                {
                    if (_logFile != null)
                        _logFile.Add(new LogItem(EventLevel.Error, this, "#010B - Delete(PersonalDocumentType documentType)\r\n" + ex.Message));
                    throw;
                }
            }
        }

        /// <summary>
        /// Loads document issuing states through doGetDokladVydal, from version 38; otherwise the
        /// list is empty. Column 0 is the state code, 1 the description and 2 the flags, and every
        /// column is read with a typed getter, so a NULL throws and is rethrown.
        /// </summary>
        public List<PersonalDocumentIssuingState> GetPersonalDocumentIssuingStates(bool includeDeleted)
        {
            if (_logFile != null)
                _logFile.Add(new LogItem(EventLevel.Trace, this, "#010C - GetPersonalDocumentIssuingStates(bool includeDeleted)"));
            List<PersonalDocumentIssuingState> result = new List<PersonalDocumentIssuingState>();
            if (_version >= 38)
            {
                SqlConnection cn = new SqlConnection(_connectionString);
                SqlCommand cm = new SqlCommand();
                cm.Connection = cn;
                try
                {
                    cn.Open();
                    cm.CommandType = CommandType.StoredProcedure;
                    cm.CommandText = "doGetDokladVydal";
                    cm.Parameters.AddWithValue("@IncludeDeleted", includeDeleted ? 1 : 0);
                    var dr = cm.ExecuteReader();
                    while (dr.Read())
                    {
                        var r = new PersonalDocumentIssuingState(dr.GetString(0), dr.GetString(1), dr.GetInt32(2));
                        r.Changed = false;
                        result.Add(r);
                    }
                    dr.Close();
                    cn.Close();
                }
                catch (Exception ex)
                {
                    if (_logFile != null)
                        _logFile.Add(new LogItem(EventLevel.Error, this, "#010C - GetPersonalDocumentIssuingStates(bool includeDeleted)\r\n" + ex.Message));
                    throw;
                }
            }
            return result;
        }

        /// <summary>
        /// Saves an issuing state keyed by StateCode through doSaveDokladVydal, from version 37,
        /// and clears Changed only after success.
        /// </summary>
        public void Save(PersonalDocumentIssuingState issuingState)
        {
            if (_logFile != null)
                _logFile.Add(new LogItem(EventLevel.Trace, this, "#010D - Save(PersonalDocumentIssuingState issuingState)"));
            if (_version >= 37)
            {
                SqlConnection cn = new SqlConnection(_connectionString);
                SqlCommand cm = new SqlCommand();
                cm.Connection = cn;
                try
                {
                    cn.Open();
                    cm.CommandType = CommandType.StoredProcedure;
                    cm.CommandText = "doSaveDokladVydal";
                    cm.Parameters.AddWithValue("@MRZIdentifikator", issuingState.StateCode);
                    cm.Parameters.AddWithValue("@Popis", issuingState.Description);
                    cm.Parameters.AddWithValue("@Priznak", issuingState.Flags);
                    cm.ExecuteNonQuery();
                    cn.Close();
                    issuingState.Changed = false;
                }
                catch (Exception ex)
                {
                    if (_logFile != null)
                        _logFile.Add(new LogItem(EventLevel.Error, this, "#010D - Save(PersonalDocumentIssuingState issuingState)\r\n" + ex.Message));
                    throw;
                }
            }
        }

        /// <summary>
        /// Deletes the issuing state with this StateCode through doDeleteDokladVydal, from version
        /// 37. On success the object is marked Deleted and unchanged.
        /// </summary>
        public void Delete(PersonalDocumentIssuingState issuingState)
        {
            if (_logFile != null)
                _logFile.Add(new LogItem(EventLevel.Trace, this, "#010E - Delete(PersonalDocumentIssuingState issuingState)"));
            if (_version >= 37)
            {
                SqlConnection cn = new SqlConnection(_connectionString);
                SqlCommand cm = new SqlCommand();
                cm.Connection = cn;
                try
                {
                    cn.Open();
                    cm.CommandType = CommandType.StoredProcedure;
                    cm.CommandText = "doDeleteDokladVydal";
                    cm.Parameters.AddWithValue("@MRZIdentifikator", issuingState.StateCode);
                    cm.ExecuteNonQuery();
                    cn.Close();
                    issuingState.Deleted = true;
                    issuingState.Changed = false;
                }
                catch (Exception ex)
                {
                    if (_logFile != null)
                        _logFile.Add(new LogItem(EventLevel.Error, this, "#010E - Delete(PersonalDocumentIssuingState issuingState)\r\n" + ex.Message));
                    throw;
                }
            }
        }
        /// <summary>
        /// Loads all personal documents through doGetDoklady, from version 38; otherwise the list
        /// is empty. Columns 0 and 1 are integers, 2 and 5 to 7 are strings and 8 is an integer.
        /// Columns 3 and 4 are strings that are reduced to one character each.
        /// </summary>
        public List<PersonalDocument> GetPersonalDocuments(bool includeDeleted)
        {
            if (_logFile != null)
                _logFile.Add(new LogItem(EventLevel.Trace, this, "#010F - GetPersonalDocuments(bool includeDeleted)"));
            List<PersonalDocument> result = new List<PersonalDocument>();
            if (_version >= 38)
            {
                SqlConnection cn = new SqlConnection(_connectionString);
                SqlCommand cm = new SqlCommand();
                cm.Connection = cn;
                try
                {
                    cn.Open();
                    cm.CommandType = CommandType.StoredProcedure;
                    cm.CommandText = "doGetDoklady";
                    cm.Parameters.AddWithValue("@IncludeDeleted", includeDeleted ? 1 : 0);
                    var dr = cm.ExecuteReader();
                    while (dr.Read())
                    {
                        // rx and py take the first character of columns 3 and 4. An empty string
                        // gives a space, while a NULL makes GetString throw, and that is rethrown.
                        var rx = ' ';
                        var ry = dr.GetString(3);
                        if (ry.Length > 0)
                        {
                            rx = ry[0];
                        }
                        var py = ' ';
                        var pz = dr.GetString(4);
                        if (pz.Length > 0)
                        {
                            py = pz[0];
                        }

                        // The constructor arguments follow the column order, with the two reduced
                        // characters placed third and fourth after the string from column 2.
                        var r = new PersonalDocument(dr.GetInt32(0), dr.GetInt32(1), dr.GetString(2), rx, py,
                                                     dr.GetString(5), dr.GetString(6),
                                                     dr.GetString(7), dr.GetInt32(8));
                        r.Changed = false;
                        result.Add(r);
                    }
                    dr.Close();
                    cn.Close();
                }
                catch (Exception ex)
                {
                    if (_logFile != null)
                        _logFile.Add(new LogItem(EventLevel.Error, this, "#010F - GetPersonalDocumentIssuingStates(bool includeDeleted)\r\n" + ex.Message));
                    throw;
                }
            }
            return result;
        }

        /// <summary>
        /// Loads the same shape of records as the overload above, limited to one person through
        /// doGetDoklady_Osoba and person.Id. person must not be null, because its Id is read before
        /// the query runs.
        /// </summary>
        public List<PersonalDocument> GetPersonalDocuments(bool includeDeleted, IDPerson person)
        {
            if (_logFile != null)
                _logFile.Add(new LogItem(EventLevel.Trace, this, "#010F - GetPersonalDocuments(bool includeDeleted)"));
            List<PersonalDocument> result = new List<PersonalDocument>();
            if (_version >= 38)
            {
                SqlConnection cn = new SqlConnection(_connectionString);
                SqlCommand cm = new SqlCommand();
                cm.Connection = cn;
                try
                {
                    cn.Open();
                    cm.CommandType = CommandType.StoredProcedure;
                    cm.CommandText = "doGetDoklady_Osoba";
                    cm.Parameters.AddWithValue("@IncludeDeleted", includeDeleted ? 1 : 0);
                    cm.Parameters.AddWithValue("@IdOsoba", person.Id);
                    var dr = cm.ExecuteReader();
                    while (dr.Read())
                    {
                        // Same first-character reduction as in the overload above: an empty string
                        // gives a space, and a NULL throws and is rethrown.
                        var rx = ' ';
                        var ry = dr.GetString(3);
                        if (ry.Length > 0)
                        {
                            rx = ry[0];
                        }
                        var py = ' ';
                        var pz = dr.GetString(4);
                        if (pz.Length > 0)
                        {
                            py = pz[0];
                        }

                        var r = new PersonalDocument(dr.GetInt32(0), dr.GetInt32(1), dr.GetString(2), rx, py,
                                                     dr.GetString(5), dr.GetString(6),
                                                     dr.GetString(7), dr.GetInt32(8));
                        r.Changed = false;
                        result.Add(r);
                    }
                    dr.Close();
                    cn.Close();
                }
                catch (Exception ex)
                {
                    if (_logFile != null)
                        _logFile.Add(new LogItem(EventLevel.Error, this, "#010F - GetPersonalDocumentIssuingStates(bool includeDeleted)\r\n" + ex.Message));
                    throw;
                }
            }
            return result;
        }
    }
}
