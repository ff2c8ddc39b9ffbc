/*
 * Reads people, cards, archived events and program log entries from a SQL Server database. Each
 * query picks its columns or its stored procedure by the schema version held in _version or
 * Version. The person and card loaders call stored procedures and build objects one column at a
 * time. The event and log searches build a date-range WHERE clause from include and exclude
 * clauses passed in by the caller, then return rows lazily through iterators. Every method writes
 * a FunctionEntered entry, and logs errors, to _logFile when one is set; BreakGetEvents and
 * BreakGetLogEntries let a caller stop a running search.
 */
using VallaFen.Core;
using VallaFen.Utils;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Linq;
using System.Text;
using RALLARIO.LogFile;

namespace VallaFen.Database
{
    public partial class IDDatabase : ITranslatable
    {
        /// <summary>
        /// Loads the persons that a stored procedure returns for the given user. When deleted is
        /// true and the version is above 45 it loads the deleted set; otherwise it loads the active
        /// set. Below version 36 no query runs and an empty list comes back. Exceptions are logged
        /// and rethrown. As its last step, the method removes duplicate persons by Id.
        /// </summary>
        private List<IDPerson> GetAssignedPersons(IDPerson user, bool deleted)
        {
            if (_logFile != null)
                _logFile.Add(new LogItem(EventLevel.FunctionEntered, this, "#00FC - GetPersons(IDPerson user)"));

            List<IDPerson> result = new List<IDPerson>();

            if (_version >= 36)
            {
                SqlConnection connection = new SqlConnection(_connectionString);
                SqlCommand command = new SqlCommand();

                command.Connection = connection;

                try
                {
                    // The folder collection is loaded before the connection opens. Only the active
                    // branch uses it, to match each row's column 1 to a ParentFolder; the deleted
                    // branch ignores it.
                    IDFolderCollection idFolders = LoadIDStromCollection();

                    connection.Open();

                    command.CommandType = CommandType.StoredProcedure;

                    // If deleted is true but the version is 45 or lower, control falls through to
                    // the else branch, so the caller gets the active persons rather than an empty
                    // list.
                    if (deleted && _version > 45)
                    {
                        command.CommandText = "GetDeletedOsoby_Osoba";

                        // The procedure receives the user's Id as @IdOsoba. A null user makes
                        // reading Id throw inside the try, where the error is logged and rethrown.
                        command.Parameters.AddWithValue("@IdOsoba", user.Id);

                        SqlDataReader reader = command.ExecuteReader();

                        while (reader.Read())
                        {
                            IDPerson item = new IDPerson();

                            // Deleted persons are marked fully loaded and get no parent folder.
                            // The active branch below never sets Status and instead assigns the
                            // folder it matched.
                            item.Status = LoadStatus.Full;
                            item.ParentFolder = null;

                            // Column 1 is not read in this branch.
                            item.Id = reader.GetInt32(0);
                            item.LoginName = reader.GetString(2);
                            item.LoginPassword = reader.GetString(3);
                            item.Name = reader.GetString(4);
                            item.Family = reader.GetString(5);
                            item.Surname = reader.GetString(6);
                            item.Title = reader.GetString(7);
                            item.Pin = reader.GetString(8);
                            item.Workplace = reader.GetString(9);
                            item.WorkFunction = reader.GetString(10);
                            item.PersonalNumber = reader.GetString(11);
                            item.Telephone = reader.GetString(12);
                            item.Mobile = reader.GetString(13);
                            item.EMail = reader.GetString(14);
                            item.HRKey1 = reader.GetInt32(15);
                            item.HRKey2 = reader.GetInt32(16);
                            item.Flags = reader.GetInt32(17);
                            item.Rights = reader.GetInt32(18);
                            item.CardExp = reader.GetDateTime(19);
                            item.CardByte1 = reader.GetInt32(20);
                            item.CardByte2 = reader.GetInt32(21);
                            item.Rights2 = reader.GetInt32(22);

                            // Columns after 22 are read only above version 63. This branch reads
                            // them from index 24 to 31 and never touches index 23, so each one
                            // sits one position later than in the active branch.
                            if (_version > 63)
                            {
                                item.PermissionValidFrom = reader.GetDateTime(24);
                                item.Rights3 = reader.GetInt32(25);
                                // Only 1 and 2 are mapped. Any other stored value, including 0,
                                // becomes Genders.Unknown.
                                switch (reader.GetInt32(26))
                                {
                                    case 1:
                                        item.Gender = Genders.Male; break;
                                    case 2:
                                        item.Gender = Genders.Female; break;
                                    default:
                                        item.Gender = Genders.Unknown; break;
                                }
                                item.Note = reader.GetString(27);
                                item.Text1 = reader.GetString(28);
                                item.Text2 = reader.GetString(29);
                                item.Int1 = reader.GetInt32(30);
                                item.Int2 = reader.GetInt32(31);
                            }

                            result.Add(item);
                        }
                    }
                    else
                    {
                        command.CommandText = "GetOsoby_Osoba";

                        command.Parameters.AddWithValue("@IdOsoba", user.Id);

                        SqlDataReader reader = command.ExecuteReader();

                        while (reader.Read())
                        {
                            // Finds the folder by a linear scan of the preloaded collection and
                            // takes the first folder whose Id equals column 1.
                            int idFolder = reader.GetInt32(1);
                            IDFolder folder = null;

                            foreach (IDFolder item in idFolders)
                            {
                                if (item.Id == idFolder)
                                {
                                    folder = item;
                                    break;
                                }
                            }

                            // A row whose folder id matches no loaded folder is dropped, with no
                            // log entry.
                            if (folder != null)
                            {
                                IDPerson item = new IDPerson();

                                item.ParentFolder = folder;

                                item.Id = reader.GetInt32(0);
                                item.LoginName = reader.GetString(2);
                                item.LoginPassword = reader.GetString(3);
                                item.Name = reader.GetString(4);
                                item.Family = reader.GetString(5);
                                item.Surname = reader.GetString(6);
                                item.Title = reader.GetString(7);
                                item.Pin = reader.GetString(8);
                                item.Workplace = reader.GetString(9);
                                item.WorkFunction = reader.GetString(10);
                                item.PersonalNumber = reader.GetString(11);
                                item.Telephone = reader.GetString(12);
                                item.Mobile = reader.GetString(13);
                                item.EMail = reader.GetString(14);
                                item.HRKey1 = reader.GetInt32(15);
                                item.HRKey2 = reader.GetInt32(16);
                                item.Flags = reader.GetInt32(17);
                                item.Rights = reader.GetInt32(18);
                                item.CardExp = reader.GetDateTime(19);
                                item.CardByte1 = reader.GetInt32(20);
                                item.CardByte2 = reader.GetInt32(21);
                                item.Rights2 = reader.GetInt32(22);

                                if (_version > 63)
                                {
                                    // Same extended fields and gender mapping as the deleted
                                    // branch, one index lower: here they run from 23 to 30.
                                    item.PermissionValidFrom = reader.GetDateTime(23);
                                    item.Rights3 = reader.GetInt32(24);
                                    switch (reader.GetInt32(25))
                                    {
                                        case 1:
                                            item.Gender = Genders.Male; break;
                                        case 2:
                                            item.Gender = Genders.Female; break;
                                        default:
                                            item.Gender = Genders.Unknown; break;
                                    }
                                    item.Note = reader.GetString(26);
                                    item.Text1 = reader.GetString(27);
                                    item.Text2 = reader.GetString(28);
                                    item.Int1 = reader.GetInt32(29);
                                    item.Int2 = reader.GetInt32(30);
                                }

                                result.Add(item);
                            }
                        }
                    }

                    connection.Close();
                }
                catch (Exception ex)
                {
                    if (_logFile != null)
                        _logFile.Add(new LogItem(EventLevel.Error, this, "#00FC - GetPersons(IDPerson user)\r\n" + ex.Message));

                    // A bare throw passes the original exception, with its stack trace, to the
                    // caller after logging.
                    throw;
                }
            }

            // GroupBy keeps Ids in the order they first appear and takes the last row of each
            // group, so a person returned twice appears once, with its final row's values. For
            // rows with Ids 5, 7, 5 the result is the third row followed by the second.
            return result.GroupBy(item => item.Id, (key, group) => group.Last()).ToList();
        }

        /// <summary>
        /// Loads the cards that the stored procedure links to the user's Id, one IDCard per row.
        /// Below version 36 it returns an empty list without querying. Exceptions are logged and
        /// rethrown.
        /// </summary>
        public List<IDCard> GetAssignedCards(IDPerson user)
        {
            if (_logFile != null)
                _logFile.Add(new LogItem(EventLevel.FunctionEntered, this, "#00FD - GetAssignedCards(IDPerson user)"));

            List<IDCard> result = new List<IDCard>();

            if (_version >= 36)
            {
                SqlConnection connection = new SqlConnection(_connectionString);
                SqlCommand command = new SqlCommand();

                command.Connection = connection;

                try
                {
                    connection.Open();

                    command.CommandType = CommandType.StoredProcedure;

                    command.CommandText = "GetKarty_Osoba";

                    command.Parameters.AddWithValue("@IdOsoba", user.Id);

                    SqlDataReader reader = command.ExecuteReader();

                    while (reader.Read())
                    {
                        IDCard item = new IDCard();

                        item.Id = reader.GetInt32(0);
                        item.IDPerson = reader.GetInt32(1);
                        // The card code is parsed from its stored text; if IDCardCode.FromString
                        // throws, the whole load ends through the catch below.
                        item.Code = IDCardCode.FromString(reader.GetString(2));
                        item.Text = reader.GetString(3);
                        item.Flags = reader.GetInt32(4);

                        // Columns 5 to 8 are read only when Version is above 53, and each may be
                        // null. A null leaves the matching property at whatever value the new
                        // IDCard already holds.
                        if (Version > 53)
                        {
                            if (!reader.IsDBNull(5))
                                item.ValidityIndex = reader.GetInt32(5);
                            if (!reader.IsDBNull(6))
                                item.DataWritten = reader.GetDateTime(6);
                            // Only the first byte of the binary value becomes KeyType. A
                            // zero-length array makes the index throw, and the catch below logs
                            // and rethrows that.
                            if (!reader.IsDBNull(7))
                                item.KeyType = ((byte[])reader.GetValue(7))[0];
                            if (!reader.IsDBNull(8))
                                item.PlainData = (byte[])reader.GetValue(8);
                        }

                        // Set after every assignment above, so the loaded card is reported as
                        // unchanged whatever the property setters did to this flag.
                        item.Changed = false;
                        
                        result.Add(item);
                    }

                    connection.Close();
                }
                catch (Exception ex)
                {
                    if (_logFile != null)
                        _logFile.Add(new LogItem(EventLevel.Error, this, "#00FD - GetAssignedCards(IDPerson user)\r\n" + ex.Message));

                    throw;
                }
            }

            return result;
        }

        /// <summary>
        /// Fetches a person through GetIDPerson with the flag arguments false, true, false. Unlike
        /// the loaders above, it logs any exception, swallows it and returns null. A null result
        /// can therefore come from a failure as well as from GetIDPerson itself.
        /// </summary>
        public IDPerson GetPersonNameFamilyFlagsExtKey1ExtKey2AndFolder(int idPerson)
        {
            IDPerson result = null;
            if (_logFile != null)
                _logFile.Add(new LogItem(EventLevel.FunctionEntered, this, "#00FE - GetPersonNameFamilyFlagsExtKey1ExtKey2AndFolder(int idPerson)"));
            try
            {
                result = GetIDPerson(idPerson, false, true, false);
            }
            catch (Exception ex)
            {
                if (_logFile != null)
                    _logFile.Add(new LogItem(EventLevel.Error, this, "#00FE - GetPersonNameFamilyFlagsExtKey1ExtKey2AndFolder(int idPerson)\r\n" + ex.Message));
            }

            return result;
        }


        /// <summary>
        /// Returns pairs of IDOsoba and KlicHR1 for Osoby rows in the given ID_Uzel where KlicHR1
        /// is negative and Priznaky has bit 0x01 clear. The query is inline text with no version
        /// check. Errors are logged and swallowed, so the caller may get an empty or partly filled
        /// list without any sign of failure.
        /// </summary>
        public List<KeyValuePair<int, int>> GetExternalKeys1WhereValueIsLessThanZero(int folderId)
        {

            List<KeyValuePair<int, int>> rersult = new List<KeyValuePair<int, int>>();

            if (_logFile != null)
                _logFile.Add(new LogItem(EventLevel.FunctionEntered, this, "#00FF - GetPersonIdsWhereCardByte1IsLessThanZero(int folderId)"));
            try
            {
                // The catch sits outside this using block, so the connection is disposed before
                // the error is logged.
                using (SqlConnection conn = new SqlConnection(_connectionString))
                {
                    conn.Open();
                    SqlCommand sqlCommand = conn.CreateCommand();
                    sqlCommand.CommandText =
                    @"
                    select
                        [IDOsoba]
                        ,[KlicHR1]
                    from
                        [Osoby]
                    where
                        [KlicHR1] < 0
                        and [ID_Uzel] = @IDUzel
                        and [Priznaky] & 0x01 = 0x00";
                    // folderId is bound as @IDUzel, the query's only parameter.
                    sqlCommand.Parameters.AddWithValue("@IDUzel", folderId);
                    SqlDataReader sqlDataReader = sqlCommand.ExecuteReader();
                    while (sqlDataReader.Read())
                    {
                        // Key is column 0 and Value is column 1, both read as Int32. The where
                        // filter already rules out a null KlicHR1.
                        rersult.Add(new KeyValuePair<int, int>(sqlDataReader.GetInt32(0), sqlDataReader.GetInt32(1)));
                    }
                    sqlDataReader.Close();
                    conn.Close();
                }
            }
            catch (Exception ex)
            {
                if (_logFile != null)
                    _logFile.Add(new LogItem(EventLevel.Error, this, "#00FF - GetPersonIdsWhereCardByte1IsLessThanZero(int folderId)\r\n" + ex.Message));
            }

            return rersult;
        }

        #region GetEvents

        /// <summary>
        /// Returns archived events from dateFrom to dateTo, both inclusive, ordered by DatumACas
        /// and newest first when newEventsFirst is true. As an iterator, nothing runs until the
        /// caller starts enumerating, not even the entry log line or the query. The connection then
        /// stays open while the caller walks the results. Disposing the enumerator, for example by
        /// leaving a foreach early, closes the reader, command and connection through the using
        /// blocks.
        /// </summary>
        public IEnumerable<ArchiveEvent> GetEvents(List<WhereClause> whereClauses, DateTime dateFrom, DateTime dateTo, bool newEventsFirst)
        {
            if (_logFile != null)
                _logFile.Add(new LogItem(EventLevel.FunctionEntered, this, "#0100 - GetEvents(string condition)"));

            using (SqlConnection connection = new SqlConnection())
            {
                using (SqlCommand command = new SqlCommand())
                {
                    try
                    {
                        // A 600-second timeout replaces the SqlCommand default of 30 and applies
                        // to ExecuteReader below.
                        command.CommandTimeout = 600;

                        string positiveConditionClause = string.Empty;
                        string negativeConditionClause = string.Empty;

                        // The date range always comes first in the filter; every further condition
                        // is ANDed onto it.
                        string whereClause = string.Format("\t(DatumACas >= @FromDateTime and DatumACas <= @ToDateTime)");

                        // Both bounds are compared with >= and <=, so an event stamped exactly at
                        // dateTo is included.
                        command.Parameters.AddWithValue("@FromDateTime", dateFrom);
                        command.Parameters.AddWithValue("@ToDateTime", dateTo);

                        // Operators who are neither administrators nor global archive operators
                        // see only events with no person, or whose person's ID_Uzel appears in
                        // Uzly_Osoby rows for the operator's Id.
                        if (!LoggedInUser.IsAdministrator() && !LoggedInUser.IsGlobalArchiveOperator)
                        {
                            whereClause = string.Format("{0}\r\n\tand ((A.[ID_Osoba] in (select [IDOsoba] from [Osoby] where [ID_Uzel] in (select [ID_Uzel] from [Uzly_Osoby] where [Uzly_Osoby].[ID_Osoba] = @IdOperator))) or (A.[ID_Osoba] is null))", whereClause);
                            command.Parameters.AddWithValue("@IdOperator", LoggedInUser.Id);
                        }

                        // Include clauses are ORed into one group and exclude clauses into
                        // another. A clause with empty text is skipped together with its
                        // parameters. For include A and B and exclude C, the filter becomes the
                        // date range and ((A) or (B)) and not ((C)).
                        for (int i = 0; i < whereClauses.Count; i++)
                        {
                            if (whereClauses[i].Clause != string.Empty)
                            {
                                if (whereClauses[i].ConditionType == EventsViewCondition.ConditionTypes.Include)
                                {
                                    if (positiveConditionClause == string.Empty)
                                        positiveConditionClause = string.Format("({0})", whereClauses[i].Clause);
                                    else
                                        positiveConditionClause = string.Format("{0}\r\n\t\tor ({1})", positiveConditionClause, whereClauses[i].Clause);

                                    // Parameters from every clause go into the one command
                                    // collection, so their names share a namespace with
                                    // @FromDateTime, @ToDateTime and @IdOperator.
                                    foreach (KeyValuePair<string, object> parameter in whereClauses[i].Parameters)
                                        command.Parameters.AddWithValue(parameter.Key, parameter.Value);
                                }
                                else
                                {
                                    if (negativeConditionClause == string.Empty)
                                        negativeConditionClause = string.Format("({0})", whereClauses[i].Clause);
                                    else
                                        negativeConditionClause = string.Format("{0}\r\n\t\tor ({1})", negativeConditionClause, whereClauses[i].Clause);

                                    foreach (KeyValuePair<string, object> parameter in whereClauses[i].Parameters)
                                        command.Parameters.AddWithValue(parameter.Key, parameter.Value);
                                }
                            }
                        }

                        // Both groups are optional. With neither, the filter is only the date
                        // range, plus the folder check for restricted operators.
                        if (positiveConditionClause != string.Empty)
                            whereClause = string.Format("{0}\r\n\tand ({1})", whereClause, positiveConditionClause);

                        if (negativeConditionClause != string.Empty)
                            whereClause = string.Format("{0}\r\n\tand not ({1})", whereClause, negativeConditionClause);

                        command.Connection = connection;

                        // Up to version 70 the select returns eleven columns. The IsNull defaults
                        // (0 for person, card and reason, -1 for the module and event codes) keep
                        // every numeric column readable with GetInt32 below. The where text is
                        // inserted as built above, and the bool chooses desc or asc.
                        if (_version <= 70)
                        {
                            command.CommandText =
                            string.Format(
                            "select " +
                            "\r\n    A.[IDUdalost]" +
                            "\r\n    ,IsNull(A.[ID_Osoba], 0)" +
                            "\r\n    ,IsNull(A.[ID_Karta], 0)" +
                            "\r\n    ,IsNull(A.[HWSitovyModul], -1)" +
                            "\r\n    ,IsNull(A.[HWRidiciModul], -1)" +
                            "\r\n    ,IsNull(A.[KodUdalosti], -1)" +
                            "\r\n    ,IsNull(A.[Duvod], 0)" +
                            "\r\n    ,IsNull(A.[DatumACas], getdate())" +
                            "\r\n    ,IsNull(A.[Poznamka], '')" +
                            "\r\n    ,IsNull(A.[KodKarty], '')" +
                            "\r\n    ,dbo.ImagesCount(A.[IDUdalost])" +
                            "\r\nfrom" +
                            "\r\n    [Archiv] A" +
                            "\r\n    left join Osoby O on (A.ID_Osoba = O.IDOsoba)" +
                            "\r\nwhere" +
                            "\r\n{0}" +
                            "\r\norder by" +
                            "\r\n    [DatumACas] {1}", whereClause, newEventsFirst ? "desc" : "asc");
                        }
                        else
                        {
                            // Identical to the query above apart from the extra
                            // dbo.ConfirmationsCount column, which is read as the twelfth field.
                            command.CommandText =
                            string.Format(
                            "select " +
                            "\r\n    A.[IDUdalost]" +
                            "\r\n    ,IsNull(A.[ID_Osoba], 0)" +
                            "\r\n    ,IsNull(A.[ID_Karta], 0)" +
                            "\r\n    ,IsNull(A.[HWSitovyModul], -1)" +
                            "\r\n    ,IsNull(A.[HWRidiciModul], -1)" +
                            "\r\n    ,IsNull(A.[KodUdalosti], -1)" +
                            "\r\n    ,IsNull(A.[Duvod], 0)" +
                            "\r\n    ,IsNull(A.[DatumACas], getdate())" +
                            "\r\n    ,IsNull(A.[Poznamka], '')" +
                            "\r\n    ,IsNull(A.[KodKarty], '')" +
                            "\r\n    ,dbo.ImagesCount(A.[IDUdalost])" +
                            "\r\n    ,dbo.ConfirmationsCount(A.[IDUdalost])" +
                            "\r\nfrom" +
                            "\r\n    [Archiv] A" +
                            "\r\n    left join Osoby O on (A.ID_Osoba = O.IDOsoba)" +
                            "\r\nwhere" +
                            "\r\n{0}" +
                            "\r\norder by" +
                            "\r\n    [DatumACas] {1}", whereClause, newEventsFirst ? "desc" : "asc");
                        }

                        // When logging is on, the full SQL text and each parameter's name and
                        // value are written as a single entry before the query runs.
                        if (_logFile != null)
                        {
                            string s = command.CommandText;
                            foreach (SqlParameter item in command.Parameters)
                            {
                                s = string.Format("{0}\r\n{1} = {2}", s, item.ParameterName, item.Value.ToString());
                            }
                            _logFile.Add(new LogItem(EventLevel.FunctionEntered, this, s));
                        }

                        // The connection string is assigned and the connection opened only after
                        // the command is fully built, so an error while building fails before any
                        // connection exists.
                        connection.ConnectionString = _connectionString;
                        connection.Open();
                    }
                    catch (Exception ex)
                    {
                        if (_logFile != null)
                            _logFile.Add(new LogItem(EventLevel.Error, this, "#0100 - GetEvents(string condition)\r\n" + ex.Message));

                        throw;
                    }

                    // ExecuteReader runs outside the try above, so an error during execution
                    // reaches the caller without a log entry.
                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            ArchiveEvent archiveEvent;

                            // Conversion errors are caught per row. The failed row becomes an
                            // ArchiveEvent built from the exception, and enumeration continues
                            // with the next row.
                            try
                            {
                                if (_version <= 70)
                                {
                                    // Older schemas have no confirmations column, so 0 is passed
                                    // in its place.
                                    archiveEvent = new ArchiveEvent(
                                    reader.GetInt64(0)
                                    , reader.GetInt32(1)
                                    , reader.GetInt32(2)
                                    , reader.GetInt32(3)
                                    , reader.GetInt32(4)
                                    , reader.GetInt32(5)
                                    , reader.GetInt32(6)
                                    , reader.IsDBNull(7) ? DateTime.MinValue : reader.GetDateTime(7)
                                    , reader.GetString(8)
                                    , reader.GetString(9)
                                    , reader.GetInt32(10), 0);
                                }
                                else 
                                {
                                    archiveEvent = new ArchiveEvent(
                                    reader.GetInt64(0)
                                    , reader.GetInt32(1)
                                    , reader.GetInt32(2)
                                    , reader.GetInt32(3)
                                    , reader.GetInt32(4)
                                    , reader.GetInt32(5)
                                    , reader.GetInt32(6)
                                    , reader.IsDBNull(7) ? DateTime.MinValue : reader.GetDateTime(7)
                                    , reader.GetString(8)
                                    , reader.GetString(9)
                                    , reader.GetInt32(10)
                                    , reader.GetInt32(11));
                                }
                            }
                            catch (Exception ex)
                            {
                                if (_logFile != null)
                                    _logFile.Add(new LogItem(EventLevel.Error, this, "#0100 - GetEvents(string condition)\r\n" + ex.Message));

                                archiveEvent = new ArchiveEvent(ex);
                            }

                            // The flag is checked after a row is read but before it is yielded, so
                            // the row in hand is discarded. Resetting the flag stops the next
                            // search from ending at once. Cancel comes before the reader's using
                            // block closes it, so the reader can close without reading the
                            // remaining rows.
                            if (BreakGetEvents)
                            {
                                BreakGetEvents = false;
                                command.Cancel();
                                yield break;
                            }

                            // Each event goes to the caller as soon as its row is read, so the
                            // reader stays open between calls to MoveNext.
                            yield return archiveEvent;
                        }
                        // Reached only after every row has been read; an early stop leaves closing
                        // to the using blocks.
                        reader.Close();
                        Debug.WriteLine(DateTime.Now.ToString() + " - reader.Close()");
                    }

                    connection.Close();
                    Debug.WriteLine(DateTime.Now.ToString() + " - connection.Close()");
                }
            }
        }
        #endregion

        #region GetLogEntries

        /// <summary>
        /// Returns program log entries from LogProgramu between dateFrom and dateTo, both
        /// inclusive. It uses the same deferred iterator behaviour, clause building and stop
        /// pattern as GetEvents, with two differences: there is no per-operator restriction, and
        /// the stop flag is BreakGetLogEntries.
        /// </summary>
        public IEnumerable<LogEntry> GetLogEntries(List<LogWhereClause> whereClauses, DateTime dateFrom, DateTime dateTo, bool newLogEntriesFirst)
        {
            if (_logFile != null)
                _logFile.Add(new LogItem(EventLevel.FunctionEntered, this, "#0155 - GetLogEntries(string condition)"));

            using (SqlConnection connection = new SqlConnection())
            {
                using (SqlCommand command = new SqlCommand())
                {
                    try
                    {
                        command.CommandTimeout = 600;

                        string positiveConditionClause = string.Empty;
                        string negativeConditionClause = string.Empty;

                        string whereClause = string.Format("\t(DatumACas >= @FromDateTime and DatumACas <= @ToDateTime)");

                        command.Parameters.AddWithValue("@FromDateTime", dateFrom);
                        command.Parameters.AddWithValue("@ToDateTime", dateTo);

                        // Include clauses are ORed and ANDed onto the date range, and exclude
                        // clauses are ORed and ANDed in negated, as in GetEvents. Empty clauses
                        // and their parameters are skipped.
                        for (int i = 0; i < whereClauses.Count; i++)
                        {
                            if (whereClauses[i].Clause != string.Empty)
                            {
                                if (whereClauses[i].ConditionType == LogViewCondition.ConditionTypes.Include)
                                {
                                    if (positiveConditionClause == string.Empty)
                                        positiveConditionClause = string.Format("({0})", whereClauses[i].Clause);
                                    else
                                        positiveConditionClause = string.Format("{0}\r\n\t\tor ({1})", positiveConditionClause, whereClauses[i].Clause);

                                    foreach (KeyValuePair<string, object> parameter in whereClauses[i].Parameters)
                                        command.Parameters.AddWithValue(parameter.Key, parameter.Value);
                                }
                                else
                                {
                                    if (negativeConditionClause == string.Empty)
                                        negativeConditionClause = string.Format("({0})", whereClauses[i].Clause);
                                    else
                                        negativeConditionClause = string.Format("{0}\r\n\t\tor ({1})", negativeConditionClause, whereClauses[i].Clause);

                                    foreach (KeyValuePair<string, object> parameter in whereClauses[i].Parameters)
                                        command.Parameters.AddWithValue(parameter.Key, parameter.Value);
                                }
                            }
                        }

                        if (positiveConditionClause != string.Empty)
                            whereClause = string.Format("{0}\r\n\tand ({1})", whereClause, positiveConditionClause);

                        if (negativeConditionClause != string.Empty)
                            whereClause = string.Format("{0}\r\n\tand not ({1})", whereClause, negativeConditionClause);

                        command.Connection = connection;

                        // From version 64 the select adds Poznamka as a sixth column, and the
                        // entry is built with it. Earlier versions select five columns and build
                        // the entry without a note. Missing person, item, table and code values
                        // come back as -1.
                        if (Version >= 64)
                        {
                            command.CommandText =
                                string.Format(
                                "select " +
                                "\r\n    IsNull(A.[DatumACas], getdate())" +
                                "\r\n    ,IsNull(A.[ID_Osoba], -1)" +
                                "\r\n    ,IsNull(A.[ID_Polozka], -1)" +
                                "\r\n    ,IsNull(A.[ID_Tabulka], -1)" +
                                "\r\n    ,IsNull(A.[Kod], -1)" +
                                "\r\n    ,IsNull(A.[Poznamka], '')" +
                                "\r\nfrom" +
                                "\r\n    [LogProgramu] A" +
                                "\r\n    left join Osoby O on (A.ID_Osoba = O.IDOsoba)" +
                                "\r\nwhere" +
                                "\r\n{0}" +
                                "\r\norder by" +
                                "\r\n    [DatumACas] {1}", whereClause, newLogEntriesFirst ? "desc" : "asc");
                        }
                        else
                        {
                            command.CommandText =
                                string.Format(
                                "select " +
                                "\r\n    IsNull(A.[DatumACas], getdate())" +
                                "\r\n    ,IsNull(A.[ID_Osoba], -1)" +
                                "\r\n    ,IsNull(A.[ID_Polozka], -1)" +
                                "\r\n    ,IsNull(A.[ID_Tabulka], -1)" +
                                "\r\n    ,IsNull(A.[Kod], -1)" +
                                "\r\nfrom" +
                                "\r\n    [LogProgramu] A" +
                                "\r\n    left join Osoby O on (A.ID_Osoba = O.IDOsoba)" +
                                "\r\nwhere" +
                                "\r\n{0}" +
                                "\r\norder by" +
                                "\r\n    [DatumACas] {1}", whereClause, newLogEntriesFirst ? "desc" : "asc");
                        }   

                        if (_logFile != null)
                        {
                            string s = command.CommandText;
                            foreach (SqlParameter item in command.Parameters)
                            {
                                s = string.Format("{0}\r\n{1} = {2}", s, item.ParameterName, item.Value.ToString());
                            }
                            _logFile.Add(new LogItem(EventLevel.FunctionEntered, this, s));
                        }

                        connection.ConnectionString = _connectionString;
                        connection.Open();
                    }
                    catch (Exception ex)
                    {
                        if (_logFile != null)
                            _logFile.Add(new LogItem(EventLevel.Error, this, "#0155 - GetLogEntries(string condition)\r\n" + ex.Message));

                        throw;
                    }

                    // As in GetEvents, an error while executing here bypasses the logging catch
                    // above.
                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            LogEntry archiveEvent;

                            // A row that fails to convert becomes a LogEntry wrapping the
                            // exception, so one bad row does not end the stream.
                            try
                            {
                                if (Version >= 64)
                                {
                                    archiveEvent = new LogEntry(
                                        reader.IsDBNull(0) ? DateTime.MinValue : reader.GetDateTime(0)
                                        , reader.GetInt32(1)
                                        , reader.GetInt32(2)
                                        , reader.GetInt32(3)
                                        , reader.GetInt32(4)
                                        , reader.GetString(5));
                                }
                                else
                                {
                                    archiveEvent = new LogEntry(
                                        reader.IsDBNull(0) ? DateTime.MinValue : reader.GetDateTime(0)
                                        , reader.GetInt32(1)
                                        , reader.GetInt32(2)
                                        , reader.GetInt32(3)
                                        , reader.GetInt32(4));
                                }
                            }
                            catch (Exception ex)
                            {
                                if (_logFile != null)
                                    _logFile.Add(new LogItem(EventLevel.Error, this, "#0155 - GetLogEntries(string condition)\r\n" + ex.Message));

                                archiveEvent = new LogEntry(ex);
                            }

                            // Checked before yielding, so the current entry is dropped when the
                            // flag is set. The reset keeps the next search from stopping at once,
                            // and Cancel spares the reader from reading the remaining rows when it
                            // closes.
                            if (BreakGetLogEntries)
                            {
                                BreakGetLogEntries = false;
                                command.Cancel();
                                yield break;
                            }

                            yield return archiveEvent;
                        }
                        reader.Close();
                        Debug.WriteLine(DateTime.Now.ToString() + " - reader.Close()");
                    }

                    connection.Close();
                    Debug.WriteLine(DateTime.Now.ToString() + " - connection.Close()");
                }
            }
        }
        #endregion
    }
}
