/*
 * IDDatabase methods that each run one SQL Server stored procedure, or one ad-hoc query, through a
 * fresh SqlConnection built from _connectionString. Each maps the reader's columns by position
 * into domain objects: cards with their persons, prostredky and their types, files, portraits,
 * GDPR records and archive event confirmations. The schema number in _version gates several calls,
 * and below each threshold a method returns an empty result or does nothing. Writes tag rows with
 * LoggedInUser.Id, and several list loaders call a single-item loader per row, which opens a
 * second connection while the first reader is still open. Most methods log to _logFile when it
 * exists and rethrow every exception unchanged.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using VallaFen.Core;
using System.Data;
using VallaFen.Utils;
using RALLARIO.LogFile;

namespace VallaFen.Database
{
    /// <summary> Class represents database interface. </summary>
    public partial class IDDatabase : ITranslatable
    {
        #region Server Servers

        /// <summary>
        /// Returns each card found by the search idSearch, paired with its person, as long as the
        /// card still belongs to the person in the row, isn't deleted and isn't an APS key. Each
        /// row costs extra queries: LoadIDCard reads the card and GetIDPerson reads the person, so
        /// a long result means many round trips.
        /// </summary>
        public List<KeyValuePair<IDCard, IDPerson>> GetNotUsedCards_Server(int idSearch)
        {
            // Logging is optional everywhere in this class, since every _logFile use is guarded;
            // with no log the database work still runs and only the entry is skipped.
            if (_logFile != null)
                _logFile.Add(new LogItem(EventLevel.Informational, this, "#019C - GetNotUsedCards_Server(int idSearch))"));

            List<KeyValuePair<IDCard, IDPerson>> retval = new List<KeyValuePair<IDCard, IDPerson>>();

            // At _version 60 or lower the database isn't touched, and the caller gets an empty
            // list rather than an error.
            if (_version > 60)
            {
                try
                {
                    using (SqlConnection conn = new SqlConnection(_connectionString))
                    {
                        Dictionary<int, string> infos = new Dictionary<int, string>();
                        SqlCommand comm = conn.CreateCommand();
                        conn.Open();
                        comm.CommandText = "GetNepouzivaneKarty_Server";
                        // A CommandTimeout of 0 tells ADO.NET to wait without limit, so a slow
                        // search blocks the caller instead of raising a timeout.
                        comm.CommandTimeout = 0;
                        comm.CommandType = CommandType.StoredProcedure;

                        comm.Parameters.AddWithValue("@IdHledani", idSearch);

                        SqlDataReader reader = comm.ExecuteReader();
                        while (reader.Read())
                        {
                            // Column 0 holds the card id and column 1 the person id, and the card
                            // itself is reloaded in full so that its current owner and flags can
                            // be checked below.
                            IDCard idCard = LoadIDCard(reader.GetInt32(0));
                            int idPerson = reader.GetInt32(1);

                            // For a row (15, 7), card 15 is kept only if it currently belongs to
                            // person 7; if it has since moved to person 9, or is deleted or
                            // flagged as an APS key, the row is dropped silently.
                            if ((idCard.IDPerson == idPerson) && (!idCard.Deleted) && (!idCard.APSKey))
                            {
                                IDPerson idPersonLink = GetIDPerson(idPerson,false);

                                // The person's folder path is stored in ParentFolder.Tag so the
                                // caller gets it together with the person and needs no lookup of
                                // its own.
                                idPersonLink.ParentFolder.Tag = GetPersonFolderPath(idPersonLink.Id);

                                retval.Add(new KeyValuePair<IDCard, IDPerson>(idCard, idPersonLink));
                            }
                        }
                        reader.Close();

                        conn.Close();
                    }
                }
                catch (Exception exc)
                {
                    if (_logFile != null)
                        _logFile.Add(new LogItem(EventLevel.Error, this, "#019C - GetNotUsedCards_Server(int idSearch)\r\n" + exc.Message));
                    // A bare throw keeps the original exception and stack trace after the error is
                    // logged.
                    throw;
                }
            }
            return retval;
        }

        public List<UnusedCardsSearchInfo> GetUnusedCardSearchInfo(int count)
        {
            if (_logFile != null)
                _logFile.Add(new LogItem(EventLevel.Informational, this, "#019D - GetUnusedCardSearchInfo(int count)"));

            List<UnusedCardsSearchInfo> retval = new List<UnusedCardsSearchInfo>();

            // Same schema gate as the card search: at _version 60 or lower the list comes back
            // empty.
            if (_version > 60)
            {
                try
                {
                    using (SqlConnection conn = new SqlConnection(_connectionString))
                    {
                        SqlCommand comm = conn.CreateCommand();
                        conn.Open();
                        comm.CommandText = "SelectHledaniNepouzivanychKaret_Server";
                        comm.CommandTimeout = 0;
                        comm.CommandType = CommandType.StoredProcedure;

                        comm.Parameters.AddWithValue("@MaxPocet", count);

                        SqlDataReader reader = comm.ExecuteReader();
                        while (reader.Read())
                        {
                            // Columns are read by position, so a NULL in any of the three columns
                            // makes the typed getter throw, and the exception is logged and
                            // rethrown.
                            retval.Add(new UnusedCardsSearchInfo(reader.GetInt32(0), reader.GetDateTime(1), reader.GetInt32(2)));
                        }
                        reader.Close();

                        conn.Close();
                    }
                }
                catch (Exception exc)
                {
                    if (_logFile != null)
                        _logFile.Add(new LogItem(EventLevel.Error, this, "#019D - GetUnusedCardSearchInfo(int count)\r\n" + exc.Message));
                    throw;
                }
            }
            return retval;
        }

        #endregion Server Servers

        #region Statistiky

        /// <summary>
        /// Returns the raw image bytes that the procedure LoadFotka yields for idObrazek, read as a
        /// single scalar value.
        /// </summary>
        public byte[] GetPortrait(int idObrazek)
        {
            if (_logFile != null)
                _logFile.Add(new LogItem(EventLevel.Informational, this, "#019E - GetPortrait(int idObrazek)"));

            byte[] retval = new byte[0];

            try
            {
                using (SqlConnection conn = new SqlConnection(_connectionString))
                {
                    SqlCommand comm = conn.CreateCommand();
                    conn.Open();
                    comm.CommandText = "LoadFotka";
                    comm.CommandTimeout = 0;
                    comm.CommandType = CommandType.StoredProcedure;

                    comm.Parameters.AddWithValue("@IDFotka", idObrazek);

                    // ExecuteScalar returns null when the procedure yields no rows, so the caller
                    // gets null here rather than the empty array the method started with.
                    retval = (byte[])comm.ExecuteScalar();
                    conn.Close();
                }
            }
            catch (Exception exc)
            {
                if (_logFile != null)
                    _logFile.Add(new LogItem(EventLevel.Error, this, "#019E - GetPortrait(int idObrazek)\r\n" + exc.Message));
                throw;
            }

            return retval;
        }

        /// <summary>
        /// Runs the given SQL text as is and returns a one-element list whose only item is a
        /// DataSet holding every result set of the query as a separate table.
        /// </summary>
        public List<object> ExecuteQuery(string query)
        {
            if (_logFile != null)
                _logFile.Add(new LogItem(EventLevel.Informational, this, "#019F - ExecuteQuery(string query)"));

            try
            {
                List<object> res = new List<object>();

                using (SqlConnection conn = new SqlConnection(_connectionString))
                {
                    SqlCommand comm = conn.CreateCommand();

                    // The connection is never opened here, because SqlDataAdapter.Fill opens a
                    // closed connection itself and closes it again when it is done.
                    SqlDataAdapter da = new SqlDataAdapter(query, conn);
                    DataSet ds = new DataSet();
                    da.Fill(ds);

                    // The list always holds exactly this one DataSet, even when the query returns
                    // no rows or no result sets at all.
                    res.Add(ds);

                    conn.Close();
                }

                return res;
            }
            catch (Exception exc)
            {
                if (_logFile != null)
                    _logFile.Add(new LogItem(EventLevel.Error, this, "#019F - ExecuteQuery(string query)\r\n" + exc.Message));
                throw;
            }
        }

        #endregion Statistiky

        #region Prostredi

        /// <summary>
        /// Smaže prostředek
        /// </summary>
        /// <param name="idProstredek"></param>
        public void DeleteProstredek(int idProstredek)
        {
            if (_logFile != null)
                _logFile.Add(new LogItem(EventLevel.Informational, this, "DeleteProstredek(int idProstredek)"));

            try
            {
                using (SqlConnection conn = new SqlConnection(_connectionString))
                {
                    SqlCommand comm = conn.CreateCommand();
                    comm.CommandText = "DeleteProstredek";
                    comm.CommandType = CommandType.StoredProcedure;
                    // The acting user's id is sent with the delete, so LoggedInUser must be set
                    // before this call; a null user makes the call fail, and the failure is logged
                    // and rethrown.
                    comm.Parameters.AddWithValue("@IdProstredek", idProstredek);

                    comm.Parameters.AddWithValue("@ID_USR", LoggedInUser.Id);

                    conn.Open();
                    comm.ExecuteNonQuery();
                    conn.Close();
                }
            }
            catch (Exception exc)
            {
                if (_logFile != null)
                    _logFile.Add(new LogItem(EventLevel.Error, this, "DeleteProstredek(int idProstredek)\r\n" + exc.Message));
                throw;
            }
        }

        /// <summary>
        /// Uloží prostředek do databáze
        /// </summary>
        /// <param name="prostredek">prostredek</param>
        public void SaveProstredek(IDProstredek prostredek)
        {
            if (_logFile != null)
                _logFile.Add(new LogItem(EventLevel.Informational, this, "SaveProstredek(IDProstredek prostredek)"));

            try
            {
                using (SqlConnection conn = new SqlConnection(_connectionString))
                {
                    SqlCommand comm = conn.CreateCommand();
                    comm.CommandText = "SaveProstredek";
                    comm.CommandType = CommandType.StoredProcedure;
                    // The current Id is sent as it stands, and the procedure decides from it what
                    // to store.
                    comm.Parameters.AddWithValue("@IdProstredek", prostredek.Id);
                    comm.Parameters.AddWithValue("@Id_TypProstredku", prostredek.Id_TypProstredku);
                    comm.Parameters.AddWithValue("@Id_Osoba", prostredek.Id_Osoba);
                    comm.Parameters.AddWithValue("@Nazev", prostredek.Nazev);
                    comm.Parameters.AddWithValue("@Popis", prostredek.Popis);
                    comm.Parameters.AddWithValue("@Priznak", prostredek.Flags);
                    comm.Parameters.AddWithValue("@ID_USR", LoggedInUser.Id);
                    // The procedure's return value is captured through a ReturnValue parameter so
                    // it can be copied into the object after the call.
                    comm.Parameters.Add("@RETURN_VALUE", SqlDbType.Int).Direction = ParameterDirection.ReturnValue;

                    conn.Open();
                    comm.ExecuteNonQuery();
                    // Whatever integer the procedure returns becomes prostredek.Id, so a caller
                    // that saved a record gets back the id the database reports. Changed is left
                    // as it was.
                    prostredek.Id = (int)comm.Parameters["@RETURN_VALUE"].Value;
                    conn.Close();
                }
            }
            catch (Exception exc)
            {
                if (_logFile != null)
                    _logFile.Add(new LogItem(EventLevel.Error, this, "SaveProstredek(IDProstredek prostredek)\r\n" + exc.Message));
                throw;
            }
        }

        /// <summary>
        /// Loads one prostredek by id, or returns null when the procedure yields no row. Only the
        /// first row is read, so any further rows are ignored.
        /// </summary>
        public IDProstredek GetProstredek(int idProstredek)
        {
            if (_logFile != null)
                _logFile.Add(new LogItem(EventLevel.Informational, this, "GetProstredek(int idProstredek)"));

            try
            {
                IDProstredek retval = null;

                using (SqlConnection conn = new SqlConnection(_connectionString))
                {
                    SqlCommand comm = conn.CreateCommand();
                    comm.CommandText = "GetProstredek";
                    comm.CommandType = CommandType.StoredProcedure;

                    comm.Parameters.AddWithValue("@IdProstredek", idProstredek);

                    conn.Open();
                    SqlDataReader reader = comm.ExecuteReader();
                    if (reader.Read())
                    {
                        retval = new IDProstredek();
                        retval.Id = reader.GetInt32(0);
                        retval.Id_TypProstredku = reader.GetInt32(1);

                        // Id_Osoba is nullable in the result, and on NULL the property keeps
                        // whatever value a new IDProstredek starts with.
                        if (!reader.IsDBNull(2)) retval.Id_Osoba = reader.GetInt32(2);
                        retval.Nazev = reader.GetString(3);
                        retval.Popis = reader.GetString(4);
                        retval.Flags = reader.GetInt32(5);
                        // Changed is cleared last, after every setter has run, so the freshly
                        // loaded object reads as unmodified.
                        retval.Changed = false;
                    }
                    reader.Close();
                    conn.Close();
                }
                return retval;
            }
            catch (Exception exc)
            {
                if (_logFile != null)
                    _logFile.Add(new LogItem(EventLevel.Error, this, "GetProstredek(int idProstredek)\r\n" + exc.Message));
                throw;
            }
        }

        /// <summary>
        /// Collects the ids from GetProstredekIds, then loads each one in full through
        /// GetProstredek. That means one extra connection and query per id, opened while this
        /// reader is still open.
        /// </summary>
        public List<IDProstredek> GetProstredekList(bool includeDeleted)
        {
            if (_logFile != null)
                _logFile.Add(new LogItem(EventLevel.Informational, this, "GetProstredekList(bool includeDeleted)"));

            try
            {
                List<IDProstredek> retval = new List<IDProstredek>();

                using (SqlConnection conn = new SqlConnection(_connectionString))
                {
                    SqlCommand comm = conn.CreateCommand();
                    comm.CommandText = "GetProstredekIds";
                    comm.CommandType = CommandType.StoredProcedure;

                    // The flag is sent as the integer 1 or 0 rather than as a bool.
                    comm.Parameters.AddWithValue("@IncludeDeleted", includeDeleted ? 1 : 0);

                    conn.Open();
                    SqlDataReader reader = comm.ExecuteReader();
                    while (reader.Read())
                    {
                        // If an id no longer resolves by the time GetProstredek runs, the null it
                        // returns is added to the list as is.
                        retval.Add(GetProstredek(reader.GetInt32(0)));
                    }
                    reader.Close();
                    conn.Close();
                }
                return retval;
            }
            catch (Exception exc)
            {
                if (_logFile != null)
                    _logFile.Add(new LogItem(EventLevel.Error, this, "GetProstredekList(bool includeDeleted)\r\n" + exc.Message));
                throw;
            }
        }

        /// <summary>
        /// Loads one prostredek type by id, or returns null when no row comes back. Name and flags
        /// come from columns 1 and 2, and Changed is cleared so the object starts out unmodified.
        /// </summary>
        public IDTypProstredku GetTypProstredku(int idTypProstredku)
        {
            if (_logFile != null)
                _logFile.Add(new LogItem(EventLevel.Informational, this, "GetTypProstredku(int idTypProstredku)"));

            try
            {
                IDTypProstredku retval = null;

                using (SqlConnection conn = new SqlConnection(_connectionString))
                {
                    SqlCommand comm = conn.CreateCommand();
                    comm.CommandText = "GetTypProstredku";
                    comm.CommandType = CommandType.StoredProcedure;

                    comm.Parameters.AddWithValue("@IdTypProstredku", idTypProstredku);

                    conn.Open();
                    SqlDataReader reader = comm.ExecuteReader();
                    if (reader.Read())
                    {
                        retval = new IDTypProstredku();
                        retval.Id = reader.GetInt32(0);
                        retval.Nazev = reader.GetString(1);
                        retval.Flags = reader.GetInt32(2);
                        retval.Changed = false;
                    }
                    reader.Close();
                    conn.Close();
                }
                return retval;
            }
            catch (Exception exc)
            {
                if (_logFile != null)
                    _logFile.Add(new LogItem(EventLevel.Error, this, "GetTypProstredku(int idTypProstredku)\r\n" + exc.Message));
                throw;
            }
        }

        /// <summary>
        /// Lists the prostredky linked to person idOsoba in the same two-step way as
        /// GetProstredekList: the ids come first, then each is loaded separately. The log entries
        /// use the procedure's name, not the method's.
        /// </summary>
        public List<IDProstredek> GetProstredkyByOsobaId(int idOsoba)
        {
            if (_logFile != null)
                _logFile.Add(new LogItem(EventLevel.Informational, this, "GetProstredekIdsByOsobaId(int idOsoba)"));

            try
            {
                List<IDProstredek> retval = new List<IDProstredek>();

                using (SqlConnection conn = new SqlConnection(_connectionString))
                {
                    SqlCommand comm = conn.CreateCommand();
                    comm.CommandText = "GetProstredekIdsByOsobaId";
                    comm.CommandType = CommandType.StoredProcedure;

                    comm.Parameters.AddWithValue("@IDOsoba", idOsoba);

                    conn.Open();
                    SqlDataReader reader = comm.ExecuteReader();
                    while (reader.Read())
                    {
                        retval.Add(GetProstredek(reader.GetInt32(0)));
                    }
                    reader.Close();
                    conn.Close();
                }
                return retval;
            }
            catch (Exception exc)
            {
                if (_logFile != null)
                    _logFile.Add(new LogItem(EventLevel.Error, this, "GetProstredekIdsByOsobaId(int idOsoba)\r\n" + exc.Message));
                throw;
            }
        }

        /// <summary>
        /// Vyčisti 
        /// </summary>
        public void ClearAreas(int hours, bool visOnly)
        {
            if (_logFile != null)
                _logFile.Add(new LogItem(EventLevel.Informational, this, "ClearAreas()"));

            try
            {
                using (SqlConnection conn = new SqlConnection(_connectionString))
                {
                    SqlCommand comm = conn.CreateCommand();
                    comm.CommandText = "ClearAreas";
                    comm.CommandType = CommandType.StoredProcedure;
                    // Sends the acting user, the visOnly flag as 1 or 0, and the hour count; what
                    // gets cleared for a given hours value is decided by the procedure.
                    comm.Parameters.AddWithValue("@ID_USR", LoggedInUser.Id);
                    comm.Parameters.AddWithValue("@VisOnly", visOnly ? 1 : 0);
                    comm.Parameters.AddWithValue("@Hours", hours);

                    conn.Open();
                    comm.ExecuteNonQuery();
                    conn.Close();
                }
            }
            catch (Exception exc)
            {
                if (_logFile != null)
                    _logFile.Add(new LogItem(EventLevel.Error, this, "ClearAreas()\r\n" + exc.Message));
                throw;
            }
        }

        /// <summary>
        /// Loads the iD person by Guid.
        /// </summary>
        /// <param name="personGuid">person guid</param>
        /// <returns></returns>
        public int LoadIDPersonByGuid(Guid personGuid)
        {
            if (_logFile != null)
                _logFile.Add(new LogItem(EventLevel.Informational, this, "LoadIDPersonByGuid(Guid personGuid)"));

            // Zero is the "not found" result: it stays when the procedure returns no row or a NULL
            // in the first column.
            int retval = 0;

            try
            {
                using (SqlConnection conn = new SqlConnection(_connectionString))
                {
                    SqlCommand comm = conn.CreateCommand();
                    comm.CommandText = "LoadIDPersonByGuid";
                    comm.CommandType = CommandType.StoredProcedure;
                    comm.Parameters.AddWithValue("@Guid", personGuid);

                    conn.Open();
                    SqlDataReader reader = comm.ExecuteReader();
                    // Only the first column of the first row is read; if the Guid matches several
                    // persons, the first one returned wins.
                    if (reader.Read())
                        if (!reader.IsDBNull(0))
                            retval = reader.GetInt32(0);
                    reader.Close();
                    comm.Parameters.Clear();
                    conn.Close();
                }
            }
            catch (Exception exc)
            {
                if (_logFile != null)
                    _logFile.Add(new LogItem(EventLevel.Error, this, "LoadIDPersonByGuid(Guid personGuid)\r\n" + exc.Message));
                throw;
            }

            return retval;
        }

        #endregion Prostredi

        #region GDPR

        /// <summary>
        /// Uloz souhlas s GDPR
        /// </summary>
        /// <param name="idOsoba"></param>
        public void SaveGDPRConsent(int idOsoba)
        {
            if (_logFile != null)
                _logFile.Add(new LogItem(EventLevel.Informational, this, "SaveGDPRConsent(int idOsoba)"));

            try
            {
                using (SqlConnection conn = new SqlConnection(_connectionString))
                {
                    SqlCommand comm = conn.CreateCommand();
                    comm.CommandText = "SaveGDPRConsent";
                    comm.CommandType = CommandType.StoredProcedure;
                    // With no user logged in, the person is recorded as having given the consent
                    // themselves, so idOsoba fills both parameters.
                    if (LoggedInUser == null)
                        comm.Parameters.AddWithValue("@IDLoggedUser", idOsoba);
                    else
                        comm.Parameters.AddWithValue("@IDLoggedUser", LoggedInUser.Id);
                    comm.Parameters.AddWithValue("@IDOsoba", idOsoba);

                    conn.Open();
                    comm.ExecuteNonQuery();
                    comm.Parameters.Clear();
                    conn.Close();
                }
            }
            catch (Exception exc)
            {
                if (_logFile != null)
                    _logFile.Add(new LogItem(EventLevel.Error, this, "SaveGDPRConsent(int idOsoba)\r\n" + exc.Message));
                throw;
            }
        }

        /// <summary>
        /// Uloz odeslani mailu ke GDPR
        /// </summary>
        /// <param name="idOsoba"></param>
        public void SaveGDPREmail(int idOsoba)
        {
            if (_logFile != null)
                _logFile.Add(new LogItem(EventLevel.Informational, this, "SaveGDPREmail(int idOsoba)"));

            try
            {
                using (SqlConnection conn = new SqlConnection(_connectionString))
                {
                    SqlCommand comm = conn.CreateCommand();
                    comm.CommandText = "SaveGDPREmail";
                    comm.CommandType = CommandType.StoredProcedure;
                    // Unlike SaveGDPRConsent there is no fallback here, so this method needs
                    // LoggedInUser to be set.
                    comm.Parameters.AddWithValue("@IDLoggedUser", LoggedInUser.Id);
                    comm.Parameters.AddWithValue("@IDOsoba", idOsoba);

                    conn.Open();
                    comm.ExecuteNonQuery();
                    comm.Parameters.Clear();
                    conn.Close();
                }
            }
            catch (Exception exc)
            {
                if (_logFile != null)
                    _logFile.Add(new LogItem(EventLevel.Error, this, "SaveGDPREmail(int idOsoba)\r\n" + exc.Message));
                throw;
            }
        }

        #endregion GDPR

        #region Files

        /// <summary>
        /// Returns every file of the given type. The bytes themselves are left out when the schema
        /// supports it and downloadData is false.
        /// </summary>
        public List<IDFile> GetFiles(IDFile.FileTypes id_FileType, bool downloadData)
        {
            List<IDFile> retval = new List<IDFile>();
            try
            {
                using (SqlConnection conn = new SqlConnection(_connectionString))
                using (SqlCommand c = conn.CreateCommand())
                {
                    conn.Open();

                    c.CommandText = "GetSoubory";
                    c.CommandType = CommandType.StoredProcedure;
                    c.Parameters.AddWithValue("@Id_TypSouboru", (int)id_FileType);
                    // Only schemas newer than 66 accept @IncludeData; older ones get no such
                    // parameter and decide for themselves what goes into the data column.
                    if (_version > 66)
                    {
                        if (downloadData)
                            c.Parameters.AddWithValue("@IncludeData", 1);
                        else
                            c.Parameters.AddWithValue("@IncludeData", 0);
                    }

                    SqlDataReader reader = c.ExecuteReader();
                    while (reader.Read())
                    {
                        IDFile soubor = new IDFile();
                        soubor.Id = reader.GetInt32(0);
                        soubor.Id_FileType = (IDFile.FileTypes)reader.GetInt32(1);
                        soubor.Name = reader.GetString(2);
                        soubor.Extension = reader.GetString(3);
                        // A NULL data column, as seen when the data is left out, becomes an empty
                        // array, so Data is never null on files loaded here.
                        if (!reader.IsDBNull(4))
                            soubor.Data = (byte[])reader.GetValue(4);
                        else
                            soubor.Data = new byte[0];
                        soubor.Flags = reader.GetInt32(5);
                        soubor.Changed = false;
                        retval.Add(soubor);
                    }
                    reader.Close();
                    conn.Close();
                }
            }
            catch
            {
                // This catch only rethrows and writes no log entry, unlike the methods in the
                // earlier regions.
                throw;
            }
            return retval;
        }

        /// <summary>
        /// Loads one file by id with its data, or returns null when there is no row.
        /// </summary>
        public IDFile GetFile(int id)
        {
            IDFile retval = null;
            try
            {
                using (SqlConnection conn = new SqlConnection(_connectionString))
                using (SqlCommand c = conn.CreateCommand())
                {
                    conn.Open();

                    c.CommandText = "GetSoubor";
                    c.CommandType = CommandType.StoredProcedure;
                    c.Parameters.AddWithValue("@IdSoubor", id);

                    SqlDataReader reader = c.ExecuteReader();
                    if (reader.Read())
                    {
                        retval = new IDFile();
                        retval.Id = reader.GetInt32(0);
                        retval.Id_FileType = (IDFile.FileTypes)reader.GetInt32(1);
                        retval.Name = reader.GetString(2);
                        retval.Extension = reader.GetString(3);
                        // Unlike GetFiles, a NULL data column leaves Data at the IDFile default
                        // instead of setting an empty array.
                        if (!reader.IsDBNull(4))
                            retval.Data = (byte[])reader.GetValue(4);
                        retval.Flags = reader.GetInt32(5);
                        retval.Changed = false;
                    }
                    reader.Close();
                    conn.Close();
                }
            }
            catch
            {
                throw;
            }
            return retval;
        }

        /// <summary>
        /// Writes a file's metadata, plus its bytes when they changed, and afterwards updates its
        /// Id and clears Changed.
        /// </summary>
        public void Save(IDFile file)
        {
            try
            {
                using (SqlConnection conn = new SqlConnection(_connectionString))
                using (SqlCommand c = conn.CreateCommand())
                {
                    conn.Open();

                    // When DataChanged is false, the variant without data is used, so stored bytes
                    // aren't resent; a file loaded without data can then be saved without wiping
                    // its contents.
                    if (file.DataChanged)
                        c.CommandText = "SaveSoubor";
                    else
                        c.CommandText = "SaveSoubor_BezDat";

                    c.CommandType = CommandType.StoredProcedure;
                    // The ReturnValue parameter may be added before the input parameters, because
                    // SqlClient binds stored procedure parameters by name, not by order.
                    c.Parameters.Add("@ReturnValue", SqlDbType.Int).Direction = ParameterDirection.ReturnValue;

                    c.Parameters.AddWithValue("@IdSoubor", file.Id);
                    c.Parameters.AddWithValue("@Id_TypSouboru", (int)file.Id_FileType);
                    c.Parameters.AddWithValue("@Nazev", file.Name);
                    c.Parameters.AddWithValue("@Pripona", file.Extension);
                    if (file.DataChanged)
                        c.Parameters.AddWithValue("@Data", file.Data);

                    c.Parameters.AddWithValue("@Priznaky", file.Flags);

                    c.ExecuteNonQuery();
                    // The integer the procedure returns is copied into file.Id, and Changed is
                    // cleared only after the call succeeds; on failure the object keeps its state.
                    file.Id = (int)c.Parameters["@ReturnValue"].Value;
                    file.Changed = false;

                    conn.Close();
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Deletes the file row by file.Id. The in-memory object is kept, and only its Changed flag
        /// is reset.
        /// </summary>
        public void Delete(IDFile file)
        {
            try
            {
                using (SqlConnection conn = new SqlConnection(_connectionString))
                using (SqlCommand c = conn.CreateCommand())
                {
                    // At _version 28 or lower nothing happens at all: no connection is opened and
                    // Changed stays untouched.
                    if (_version > 28)
                    {
                        conn.Open();

                        c.CommandText = "DeleteSoubor";
                        c.CommandType = CommandType.StoredProcedure;

                        c.Parameters.AddWithValue("@IdSoubor", file.Id);

                        c.ExecuteNonQuery();
                        file.Changed = false;

                        conn.Close();
                    }
                }
            }
            catch
            {
                throw;
            }
        }
        #endregion Files

        #region ArchiveEventConfirmations

        /// <summary>
        /// Vrací seznam potvrzení událostí z archivu pro událost
        /// </summary>
        /// <param name="idArchiveEvent">Identifikátor události v archivu</param>
        /// <returns></returns>
        public List<ArchiveEventConfirmation> GetArchiveEventConfirmations(long idArchiveEvent)
        {
            try
            {
                List<ArchiveEventConfirmation> retval = new List<ArchiveEventConfirmation>();

                // The gate is inclusive here: version 71 itself already gets the confirmations,
                // and older schemas get an empty list.
                if (_version >= 71)
                {
                    using (SqlConnection conn = new SqlConnection(_connectionString))
                    using (SqlCommand c = conn.CreateCommand())
                    {
                        c.CommandText = "GetUdalostiPotvrzeni_Udalost";
                        c.Parameters.AddWithValue("@Id_Udalost", idArchiveEvent);
                        c.CommandType = CommandType.StoredProcedure;

                        conn.Open();

                        SqlDataReader r = c.ExecuteReader();
                        while (r.Read())
                        {
                            ArchiveEventConfirmation p = new ArchiveEventConfirmation();

                            p.Id = r.GetInt32(0);
                            p.Id_Event = r.GetInt64(1);
                            p.Id_Person = r.GetInt32(2);
                            // The confirmation time is nullable, and a NULL column stays null
                            // instead of being turned into a default DateTime.
                            if (r.IsDBNull(3))
                                p.DateTime = null;
                            else
                                p.DateTime = r.GetDateTime(3);
                            p.Description = r.GetString(4);
                            p.Flags = r.GetInt32(5);
                            p.Confirmed = r.GetBoolean(6);
                            p.Changed = false;
                            // Every confirmation also loads its detail, which opens another
                            // connection while this reader is open; n confirmations therefore cost
                            // n + 1 queries.
                            p.Detail = GetArchiveEventConfirmationDetail(p.Id);
                            retval.Add(p);
                        }

                        r.Close();
                        conn.Close();
                    }
                }

                return retval;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Builds the archive event and its matching system event for one confirmation. An object
        /// is always returned, but when no row exists both of its parts are left unset. There is no
        /// catch here, so errors reach the caller without a log entry.
        /// </summary>
        public ArchiveEventConfirmationDetail GetArchiveEventConfirmationDetail(int idConfirmation)
        {
            ArchiveEventConfirmationDetail retval = new ArchiveEventConfirmationDetail();

            using (SqlConnection conn = new SqlConnection(_connectionString))
            using (SqlCommand c = conn.CreateCommand())
            {
                conn.Open();

                c.CommandText = "GetUdalostiPotvrzeniDetail";
                c.CommandType = CommandType.StoredProcedure;
                c.Parameters.Clear();

                c.Parameters.AddWithValue("@IdUdalostiPotvrzeni", idConfirmation);


                SqlDataReader reader = c.ExecuteReader();
                if (reader.Read())
                {
                    // The archive event takes columns 0 to 10 and then column 21 as its last
                    // argument; columns 11 to 20 are read below for the system event and the
                    // display texts.
                    retval.ArchiveEvent = new ArchiveEvent(
                      reader.GetInt64(0),
                      reader.GetInt32(1),
                      reader.GetInt32(2),
                      reader.GetInt32(3),
                      reader.GetInt32(4),
                      reader.GetInt32(5),
                      reader.GetInt32(6),
                      reader.GetDateTime(7),
                      reader.GetString(8),
                      reader.GetString(9),
                      reader.GetInt32(10),
                      reader.GetInt32(21)
                      );

                    // The system event is keyed by the controller address, module address and
                    // event id that the ArchiveEvent just built exposes, and columns 11 to 16
                    // complete it.
                    retval.SystemEvent = new IDSystemEvent(retval.ArchiveEvent.ControllerAddress, retval.ArchiveEvent.ModuleAddress, retval.ArchiveEvent.EventID,
                        reader.GetString(11),
                        reader.GetString(12),
                        reader.GetInt32(13),
                        reader.GetString(14),
                        reader.GetInt32(15),
                        reader.GetInt32(16)
                        );

                    retval.ArchiveEvent.ControllerName = reader.GetString(17);
                    retval.ArchiveEvent.ModuleText = reader.GetString(18);
                    retval.ArchiveEvent.CardText = reader.GetString(19);

                    // Column 20 is read only when a person is set; with Id_Person at 0 the person
                    // text is empty and the column is never touched.
                    if (retval.ArchiveEvent.Id_Person == 0)
                        retval.ArchiveEvent.PersonText = string.Empty;
                    else
                        retval.ArchiveEvent.PersonText = reader.GetString(20);

                    // This copy has to follow the construction of SystemEvent, because the event
                    // text comes from its description.
                    retval.ArchiveEvent.EventText = retval.SystemEvent.Description;
                }
                reader.Close();

                conn.Close();
            }

            // Callers can't tell a missing confirmation from a found one by null; they have to
            // check whether ArchiveEvent is set.
            return retval;
        }


        /// <summary>
        /// Uloží objekt s potvrzením události z archivu událostí
        /// </summary>
        /// <param name="confirmation">Objekt se záznamem o potvrzení události z archivu událostí</param>
        public void SaveArchiveEventConfirmation(ArchiveEventConfirmation confirmation)
        {
            try
            {
                using (SqlConnection conn = new SqlConnection(_connectionString))
                {
                    conn.Open();
                    using (SqlCommand c = conn.CreateCommand())
                    {
                        c.CommandText = "SaveUdalostiPotvrzeni";
                        c.CommandType = CommandType.StoredProcedure;

                        // Only the id, person, description and flags are sent. No return value is
                        // read, so confirmation.Id stays unchanged after the save.
                        c.Parameters.AddWithValue("@IdUdalostiPotvrzeni", confirmation.Id);
                        c.Parameters.AddWithValue("@Id_Osoba", confirmation.Id_Person);
                        c.Parameters.AddWithValue("@Popis", confirmation.Description);
                        c.Parameters.AddWithValue("@Priznak", confirmation.Flags);

                        c.ExecuteNonQuery();
                        // The object is marked confirmed and unchanged only after ExecuteNonQuery
                        // succeeds; if the procedure throws, both flags keep their previous
                        // values.
                        confirmation.Confirmed = true;
                        confirmation.Changed = false;
                    }
                    conn.Close();
                }
            }
            catch
            {
                throw;
            }
        }

        #endregion //ArchiveEventConfirmations
    }
}
