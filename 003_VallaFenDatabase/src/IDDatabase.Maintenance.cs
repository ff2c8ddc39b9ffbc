/*
 * Runs administrative and lookup work against the SQL Server database named by _connectionString.
 * The work covers the login's sysadmin role and name, per-month archive statistics and deletion,
 * log-file shrinking, card-code padding, password hashing, presence-flag clearing, person search
 * and time-plan assignments. Most methods open their own SqlConnection, run one or more commands
 * and close it. On failure they log the message to _logFile when it is set and rethrow the
 * original exception. GetArchiveStatistics produces the year/month rows that
 * DeleteEventsFormArchive consumes, and DeleteEventsFormArchive calls ShrinkLogFile after each
 * month. Several methods compare _version against a threshold before touching newer procedures or
 * matching rules.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Security.Cryptography;
using System.Security.Principal;
using System.Text;
using VallaFen.Core;
using RALLARIO.LogFile;
using VallaFen.Utils;

namespace VallaFen.Database
{
    public partial class IDDatabase : ITranslatable
    {
        #region metody
        /// <summary>
        /// Maps IS_SRVROLEMEMBER for the current login onto a TriState. A value of 1 gives True and
        /// any other integer gives False. A NULL value, or no row at all, leaves Unknown.
        /// </summary>
        public TriState CurrentUserIsSysAdmin()
        {
            // Starts as Unknown so that an unreadable answer is never reported as False.
            TriState result = TriState.Unknown;
            if (_logFile != null)
                _logFile.Add(new LogItem(EventLevel.Debug, this, "#0132 - CurrentUserIsSysAdmin()"));
            try
            {
                var conn = new SqlConnection(_connectionString);
                var command = new SqlCommand();
                command.Connection = conn;
                conn.Open();
                command.CommandText = "select IS_SRVROLEMEMBER ('sysadmin')";
                SqlDataReader reader = command.ExecuteReader();
                // IsDBNull is checked before GetInt32, because GetInt32 would throw on a NULL
                // column.
                if (reader.Read() && !reader.IsDBNull(0))
                {
                    if (reader.GetInt32(0) == 1)
                        result = TriState.True;
                    else
                        result = TriState.False;
                }
                reader.Close();
                conn.Close();
            }
            catch (Exception ex)
            {
                if (_logFile != null)
                    _logFile.Add(new LogItem(EventLevel.Error, this, "#0132 - CurrentUserIsSysAdmin()\r\n" + ex.Message));
                // A bare throw rethrows the original exception with its stack trace, so callers
                // still get the SqlException after it has been logged.
                throw;
            }
            return result;
        }

        /// <summary>
        /// Returns the SQL Server login name of the connection, or an empty string if the query
        /// returns no row.
        /// </summary>
        public string CurrentUser()
        {
            string result = string.Empty;
            if (_logFile != null)
                _logFile.Add(new LogItem(EventLevel.Debug, this, "#0133 - CurrentUser()"));
            try
            {
                var conn = new SqlConnection(_connectionString);
                var command = new SqlCommand();
                command.Connection = conn;
                conn.Open();
                // The IsNull wrapper turns a NULL SYSTEM_USER into '', so GetString below never
                // meets DBNull.
                command.CommandText = "select IsNull(SYSTEM_USER, '')";
                SqlDataReader reader = command.ExecuteReader();
                if (reader.Read())
                {
                    result = reader.GetString(0);
                }
                reader.Close();
                conn.Close();
            }
            catch (Exception ex)
            {
                if (_logFile != null)
                    _logFile.Add(new LogItem(EventLevel.Error, this, "#0133 - CurrentUser()\r\n" + ex.Message));
                throw;
            }
            return result;
        }

        /// <summary>
        /// Builds one ArchiveMonthStatistic per year/month that has at least one Archiv row, sorted
        /// by year and then by month. Months with no events do not appear in the list.
        /// </summary>
        public List<ArchiveMonthStatistic> GetArchiveStatistics()
        {
            var list = new List<ArchiveMonthStatistic>();

            if (_logFile != null)
                _logFile.Add(new LogItem(EventLevel.Debug, this, "#0134 - GetArchiveStatistics()"));

            try
            {
                var conn = new SqlConnection(_connectionString);
                var command = new SqlCommand();
                // Allows 300 seconds, because the query groups the whole Archiv table joined to
                // Obrazek.
                command.CommandTimeout = 300;
                command.Connection = conn;

                conn.Open();
                // Because of the left join, both counts are taken over joined rows. Example: in
                // one month, event X has 2 images and event Y has none. The joined rows are
                // X-img1, X-img2 and Y-null, so the counts are 3 and 2. COUNT skips the NULL image
                // id, so events without images still add to the first count.
                command.CommandText = @"
select 
	DatePart(YYYY, A.DatumACas) as 'Rok'
	,DatePart(MM, A.DatumACas) as 'Mesic'
	,count(A.IdUdalost)
	,count(O.IdObrazek)
from 
	Archiv A
	left join Obrazek O on (O.Id_Udalost = A.IDUdalost)
group by 
	DatePart(MM, A.DatumACas)
	,DatePart(YYYY, A.DatumACas) 
order by 
	Rok
	,Mesic
";

                var reader = command.ExecuteReader();
                while (reader.Read())
                {
                    // Column order here must match the select list: year, month, joined event
                    // count, image count. DatePart and COUNT both return int, so GetInt32 matches.
                    list.Add(new ArchiveMonthStatistic(
                        reader.GetInt32(0),  //rok
                        reader.GetInt32(1), //mesic
                        reader.GetInt32(2), //pocet udalosti
                        reader.GetInt32(3) //pocet obrazku
                        ));
                }
                reader.Close();

                conn.Close();
            }
            catch (Exception ex)
            {
                if (_logFile != null)
                    _logFile.Add(new LogItem(EventLevel.Error, this, "#0134 - GetArchiveStatistics()\r\n" + ex.Message));
                throw;
            }
            return list;
        }

        /// <summary>
        /// Processes each statistic in list order. For each one it deletes either the month's
        /// Archiv rows or, when Tag holds DeleteArchiveTypes.Images, only the Obrazek rows whose
        /// event falls in that month. The transaction log is shrunk after every single month.
        /// </summary>
        public void DeleteEventsFormArchive(List<ArchiveMonthStatistic> statistics)
        {
            if (_logFile != null)
                _logFile.Add(new LogItem(EventLevel.Debug, this, "#0135 - DeleteArchiveStatistics(ArchiveMonthStatistic statistic)"));
            try
            {
                var conn = new SqlConnection(_connectionString);
                var command = new SqlCommand();
                command.Connection = conn;
                // A CommandTimeout of 0 means ADO.NET waits without limit, so a very large month
                // cannot time out mid-delete.
                command.CommandTimeout = 0;

                conn.Open();

                // Removes events by the year and month of DatumACas. Each delete runs as its own
                // statement, so months already processed stay deleted if a later month fails.
                string sqlCommandEvents = @"
delete from 
    Archiv
where
	DatePart(YYYY, DatumACas) = @Year
	and DatePart(MM, DatumACas) = @Month
";

                // Removes only the images tied to the month's events. The Archiv rows themselves
                // are kept.
                string sqlCommandPictures = @"
delete from 
	Obrazek 
where 
	Id_Udalost in 
	(select 
		A.IDUdalost
	from 
		Archiv A
	where
		DatePart(YYYY, A.DatumACas) = @Year
		and DatePart(MM, A.DatumACas) = @Month)";

                // Both SQL texts use the same @Year and @Month names. The parameters are created
                // once with placeholder 0 and then reassigned on each pass of the loop.
                command.Parameters.AddWithValue("@Month", 0);
                command.Parameters.AddWithValue("@Year", 0);

                foreach (ArchiveMonthStatistic statistic in statistics)
                {
                    // Resetting the text to the event delete on every pass keeps an Images choice
                    // from the previous statistic from carrying over.
                    command.CommandText = sqlCommandEvents;
                    // A null Tag or any other enum value selects the event delete. The cast
                    // unboxes Tag, so a Tag holding some other type throws InvalidCastException,
                    // which is logged and rethrown.
                    if (statistic.Tag != null && (DeleteArchiveTypes)statistic.Tag == DeleteArchiveTypes.Images)
                        command.CommandText = sqlCommandPictures;

                    command.Parameters["@Month"].Value = statistic.Month;
                    command.Parameters["@Year"].Value = statistic.Year;

                    command.ExecuteNonQuery();

                    // ShrinkLogFile opens its own connection. With n statistics it runs n times,
                    // and an exception there stops the remaining months.
                    ShrinkLogFile();
                }

                // An empty list only opens and closes the connection, with no delete and no
                // shrink.
                conn.Close();
            }
            catch (Exception ex)
            {
                if (_logFile != null)
                    _logFile.Add(new LogItem(EventLevel.Error, this, "#0135 - DeleteArchiveStatistics(ArchiveMonthStatistic statistic)\r\n" + ex.Message));
                throw;
            }
        }

        /// <summary>
        /// Runs DBCC SHRINKFILE on the log file with the logical name vallaFen_log. TRUNCATEONLY
        /// releases only the unused space at the end of the file without moving pages. A database
        /// whose log has a different logical name makes the command fail, which is logged and
        /// rethrown.
        /// </summary>
        public void ShrinkLogFile()
        {
            if (_logFile != null)
                _logFile.Add(new LogItem(EventLevel.Debug, this, "#0136 - ShrinkLogFile()"));
            try
            {
                var conn = new SqlConnection(_connectionString);
                var command = new SqlCommand();
                command.Connection = conn;
                // Allows up to 1200 seconds for the shrink.
                command.CommandTimeout = 1200;
                command.CommandText = "DBCC SHRINKFILE (N'vallaFen_log' , 0, TRUNCATEONLY)";

                conn.Open();
                command.ExecuteNonQuery();
                conn.Close();
            }
            catch (Exception ex)
            {
                if (_logFile != null)
                    _logFile.Add(new LogItem(EventLevel.Error, this, "#0136 - ShrinkLogFile()\r\n" + ex.Message));
                throw;
            }
        }

        /// <summary>
        /// Shortest overload: loads the portrait and then follows the three-flag overload's
        /// defaults.
        /// </summary>
        public IDPerson GetIDPerson(int id)
        {
            return GetIDPerson(id, true);
        }

        /// <summary>
        /// Passes true for the parent folder and false for access groups.
        /// </summary>
        public IDPerson GetIDPerson(int id, bool loadPortrait)
        {
            return GetIDPerson(id, loadPortrait, true, false);
        }

        /// <summary>
        /// Creates an IDPerson with only Id set and lets LoadIDPerson fill the rest according to
        /// the three flags. Unlike most methods in this class, it writes nothing to _logFile here.
        /// </summary>
        public IDPerson GetIDPerson(int id, bool loadPortrait, bool loadParentFolder, bool loadAccessGroups)
        {
            IDPerson result = new IDPerson();
            result.Id = id;
            try
            {
                LoadIDPerson(result, loadPortrait, loadParentFolder, loadAccessGroups);
            }
            catch
            {
                // Rethrows unchanged; the catch adds no handling.
                throw;
            }
            return result;
        }

        /// <summary>
        /// Left-pads every card code shorter than 16 characters with zeros. Example: '1A2B' becomes
        /// right('0000000000000000' + '1A2B', 16) = '0000000000001A2B'. Codes of 16 or more
        /// characters are left as they are. A NULL Kod makes len() NULL, so the where clause skips
        /// that row.
        /// </summary>
        public void TrimCards()
        {
            if (_logFile != null)
                _logFile.Add(new LogItem(EventLevel.Debug, this, "#0137 - TrimCards()"));
            try
            {
                var conn = new SqlConnection(_connectionString);
                var command = new SqlCommand();
                command.Connection = conn;
                command.CommandTimeout = 1200;
                // Sixteen zeros are prepended so that even an empty code reaches exactly 16
                // characters before right() cuts to length.
                command.CommandText = @"
update Karty set
	Kod = right('0000000000000000' + Kod, 16)
where
	len(Kod) < 16
";
                conn.Open();
                command.ExecuteNonQuery();
                conn.Close();
            }
            catch (Exception ex)
            {
                if (_logFile != null)
                    _logFile.Add(new LogItem(EventLevel.Error, this, "#0137 - TrimCards()\r\n" + ex.Message));
                throw;
            }
        }

        /// <summary>
        /// Replaces every non-empty LoginHeslo with Base64(SHA-1(UTF-8 bytes of the stored text)).
        /// It runs in two phases on one connection: first all rows are read into memory, then the
        /// reader is closed and updates are issued. The connection cannot run the updates while
        /// that reader is still open.
        /// </summary>
        public void HashPasswords()
        {
            // PasswordsHashed is set only after every update succeeds. After a failure it stays
            // false, and a later call reprocesses every non-empty value, including rows that were
            // already converted.
            if (PasswordsHashed)
                return;

            if (_logFile != null)
                _logFile.Add(new LogItem(EventLevel.Debug, this, "#0139 - HashPasswords()"));
            try
            {
                var conn = new SqlConnection(_connectionString);
                var command = new SqlCommand();
                command.Connection = conn;
                // NULL and empty passwords are excluded, so they keep their value and are never
                // hashed.
                command.CommandText = "select IDOsoba, LoginHeslo from Osoby where LoginHeslo is not null and LoginHeslo <> ''";
                conn.Open();
                var reader = command.ExecuteReader();
                // Keyed by IDOsoba. Dictionary.Add throws if the same id came back twice.
                Dictionary<int, string> items = new Dictionary<int, string>();
                while (reader.Read())
                {
                    items.Add(reader.GetInt32(0), reader.GetString(1));
                }
                reader.Close();
                command.Clone();

                command.CommandText = "update Osoby set LoginHeslo = @LoginHeslo where IDOsoba = @IDOsoba";
                // These are placeholder values; each loop pass overwrites both parameters before
                // executing.
                command.Parameters.AddWithValue("@LoginHeslo", "password");
                command.Parameters.AddWithValue("@IDOsoba", 0);

                // One hasher instance is reused for all rows, since ComputeHash handles each byte
                // array independently.
                var sha1 = new SHA1CryptoServiceProvider();

                foreach (KeyValuePair<int, string> item in items)
                {
                    // SHA-1 yields 20 bytes, which encode as a 28-character Base64 string ending
                    // in a single '='. Equal passwords give equal stored values, because no
                    // per-row input is mixed in.
                    command.Parameters["@LoginHeslo"].Value = Convert.ToBase64String(sha1.ComputeHash(Encoding.UTF8.GetBytes(item.Value)));
                    command.Parameters["@IDOsoba"].Value = item.Key;
                    command.ExecuteNonQuery();
                }
                conn.Close();

                PasswordsHashed = true;
            }
            catch (Exception ex)
            {
                if (_logFile != null)
                    _logFile.Add(new LogItem(EventLevel.Error, this, "#0139 - HashPasswords()\r\n" + ex.Message));
                throw;
            }
        }

        /// <summary>
        /// Calls the stored procedure DeleteOsobaPresenceFlag with the person's Id. The using block
        /// disposes the connection even when the call throws. A null person throws
        /// NullReferenceException inside the try, and it is logged and rethrown like any database
        /// error.
        /// </summary>
        public void DeletePresenceFlag(IDPerson person)
        {
            if (_logFile != null)
                _logFile.Add(new LogItem(EventLevel.Debug, this, "#0141 - DeletePresenceFlag(IDPerson person)"));
            try
            {
                using (SqlConnection connection = new SqlConnection(_connectionString))
                {
                    var command = connection.CreateCommand();
                    command.CommandText = "DeleteOsobaPresenceFlag";
                    command.Parameters.AddWithValue("@IDOsoba", person.Id);
                    command.CommandType = CommandType.StoredProcedure;
                    connection.Open();
                    command.ExecuteNonQuery();
                    connection.Close();
                }
            }
            catch (Exception ex)
            {
                if (_logFile != null)
                    _logFile.Add(new LogItem(EventLevel.Error, this, "#0141 - DeletePresenceFlag(IDPerson person)\r\n" + ex.Message));
                throw;
            }
        }

        public void DeletePresenceFlag(IDArea area)
        {
            if (_logFile != null)
                _logFile.Add(new LogItem(EventLevel.Debug, this, "#0142 - DeletePresenceFlag(IDArea area)"));
            try
            {
                using (SqlConnection connection = new SqlConnection(_connectionString))
                {
                    var command = connection.CreateCommand();
                    command.CommandText = "DeleteOblastPresenceFlags";
                    command.Parameters.AddWithValue("@IDOblast", area.Id);
                    command.CommandType = CommandType.StoredProcedure;
                    connection.Open();
                    command.ExecuteNonQuery();
                    connection.Close();
                }
            }
            catch (Exception ex)
            {
                if (_logFile != null)
                    _logFile.Add(new LogItem(EventLevel.Error, this, "#0142 - DeletePresenceFlag(IDArea area)\r\n" + ex.Message));
                throw;
            }
        }

        /// <summary>
        /// Calls DeleteAllPresenceFlags, which takes no parameters, to clear flags globally rather
        /// than per person or area.
        /// </summary>
        public void DeletePresenceFlags()
        {
            if (_logFile != null)
                _logFile.Add(new LogItem(EventLevel.Debug, this, "#0144 - DeletePresenceFlags()"));
            try
            {
                using (SqlConnection connection = new SqlConnection(_connectionString))
                {
                    var command = connection.CreateCommand();
                    command.CommandText = "DeleteAllPresenceFlags";
                    command.CommandType = CommandType.StoredProcedure;
                    connection.Open();
                    command.ExecuteNonQuery();
                    connection.Close();
                }
            }
            catch (Exception ex)
            {
                if (_logFile != null)
                    _logFile.Add(new LogItem(EventLevel.Error, this, "#0144 - DeletePresenceFlags()\r\n" + ex.Message));
                throw;
            }
        }

        /// <summary>
        /// metoda slouží pro filtrování seznamu osob
        /// metoda jako parametry akceptuje
        /// lastName: příjmení
        /// firstName: jméno
        /// title: titul
        /// personalNumber: čiíslo zaměstnance
        /// workPlace: pracoviště
        /// function: funkce
        /// phone: telefon
        /// mobilePhone: mobilní telefon
        /// email: e-mail
        /// personalDocumentNumber: číslo dokladu
        /// personalDocumentIssuingStateCode: stát vydání dokladu
        /// personalDocumentType: typ dokladu
        /// visitors: vyhledávání v užlu návštěvníků
        /// </summary>
        public List<int> FindIdPersonList(string lastName, string firstName, string title, string personalNumber, string workPlace, string function, string phone, string mobilePhone, string email, string personalDocumentNumber, string personalDocumentIssuingStateCode, char personalDocumentType, bool visitors)
        {
            // Builds a dynamic SELECT over Osoby in which each non-blank filter adds one AND
            // clause. All values are bound as parameters and never concatenated into the SQL.
            // Every string argument must be non-null, because each is trimmed unconditionally. The
            // returned ids contain no duplicates.
            if (_logFile != null)
                _logFile.Add(new LogItem(EventLevel.Debug, this, "#0145 - FindIdPersonList(string lastName, string firstName, string title, string personalNumber, string workPlace, string function, string phone, string mobilePhone, string email, string personalDocumentNumber, string personalDocumentIssuingStateCode, char personalDocumentType)"));
            try
            {
                var list = new List<int>();
                // Reads the visitor folder id from the setting Navstevy_Slozka, passing 0 as the
                // second argument, and casts it to int. ID_Uzel equal to this id selects visitors;
                // any other value selects everyone else.
                int folderVisitors = (int)ReadPromennaValue("Navstevy_Slozka", 0);
                using (SqlConnection connection = new SqlConnection(_connectionString))
                {
                    var command = connection.CreateCommand();
                    command.CommandText = "select IDOsoba from Osoby Os";

                    var statementList = new List<string>();

                    // Below version 59 the text fields use a prefix match: 'Nov' becomes 'Nov%',
                    // which matches 'Novak' but not 'Ivanov'. From version 59 on they use a
                    // contains match. Both the column and the parameter are lowercased and passed
                    // through RemoveDiacritics, so ' Nov ' becomes '%nov%'.
                    if (lastName.Trim().Length > 0)
                    {
                        if (_version < 59)
                        {
                            statementList.Add("Os.Prijmeni like @Prijmeni");
                            command.Parameters.AddWithValue("@Prijmeni", lastName.Trim() + "%");
                        }
                        else
                        {
                            statementList.Add("lower(dbo.RemoveDiacritics(Os.Prijmeni)) like @Prijmeni");
                            command.Parameters.AddWithValue("@Prijmeni", ("%" + lastName.Trim() + "%").ToLower().RemoveDiacritics());
                        }
                    }

                    // First name follows the same version-dependent prefix or contains rule as the
                    // last name.
                    if (firstName.Trim().Length > 0)
                    {
                        if (_version < 59)
                        {
                            statementList.Add("Os.Jmeno like @Jmeno");
                            command.Parameters.AddWithValue("@Jmeno", firstName.Trim() + "%");
                        }
                        else
                        {
                            statementList.Add("lower(dbo.RemoveDiacritics(Os.Jmeno)) like @Jmeno");
                            command.Parameters.AddWithValue("@Jmeno", ("%" + firstName.Trim() + "%").ToLower().RemoveDiacritics());
                        }
                    }

                    // Title uses the same version-dependent rule as the name fields.
                    if (title.Trim().Length > 0)
                    {
                        if (_version < 59)
                        {
                            statementList.Add("Os.Titul like @Titul");
                            command.Parameters.AddWithValue("@Titul", title.Trim() + "%");
                        }
                        else
                        {
                            statementList.Add("lower(dbo.RemoveDiacritics(Os.Titul)) like @Titul");
                            command.Parameters.AddWithValue("@Titul", ("%" + title.Trim() + "%").ToLower().RemoveDiacritics());
                        }
                    }

                    // Personal number is treated as text and matched like the name fields, with
                    // diacritic handling applied even to digits.
                    if (personalNumber.Trim().Length > 0)
                    {
                        if (_version < 59)
                        {
                            statementList.Add("Os.OsobniCislo like @OsobniCislo");
                            command.Parameters.AddWithValue("@OsobniCislo", personalNumber.Trim() + "%");
                        }
                        else
                        {
                            statementList.Add("lower(dbo.RemoveDiacritics(Os.OsobniCislo)) like @OsobniCislo");
                            command.Parameters.AddWithValue("@OsobniCislo", ("%" + personalNumber.Trim() + "%").ToLower().RemoveDiacritics());
                        }
                    }

                    // Workplace follows the same version-dependent rule.
                    if (workPlace.Trim().Length > 0)
                    {
                        if (_version < 59)
                        {
                            statementList.Add("Os.Pracoviste like @Pracoviste");
                            command.Parameters.AddWithValue("@Pracoviste", workPlace.Trim() + "%");
                        }
                        else
                        {
                            statementList.Add("lower(dbo.RemoveDiacritics(Os.Pracoviste)) like @Pracoviste");
                            command.Parameters.AddWithValue("@Pracoviste", ("%" + workPlace.Trim() + "%").ToLower().RemoveDiacritics());
                        }
                    }

                    // Function follows the same version-dependent rule.
                    if (function.Trim().Length > 0)
                    {
                        if (_version < 59)
                        {
                            statementList.Add("Os.Funkce like @Funkce");
                            command.Parameters.AddWithValue("@Funkce", function.Trim() + "%");
                        }
                        else
                        {
                            statementList.Add("lower(dbo.RemoveDiacritics(Os.Funkce)) like @Funkce");
                            command.Parameters.AddWithValue("@Funkce", ("%" + function.Trim() + "%").ToLower().RemoveDiacritics());
                        }
                    }

                    // Phone fields always use a contains match, and SQL strips spaces from both
                    // the column and the parameter. Example: the input '603 123' becomes '%603
                    // 123%', and Replace turns it into '%603123%'. That matches a stored '603 123
                    // 456', which is compared as '603123456'.
                    if (phone.Trim().Length > 0)
                    {
                        if (_version < 59)
                        {
                            statementList.Add("Replace(Os.Telefon, ' ', '') like Replace(@Telefon, ' ', '')");
                            command.Parameters.AddWithValue("@Telefon", "%" + phone.Trim() + "%");
                        }
                        else
                        {
                            statementList.Add("lower(dbo.RemoveDiacritics(Replace(Os.Telefon, ' ', ''))) like Replace(@Telefon, ' ', '')");
                            command.Parameters.AddWithValue("@Telefon", ("%" + phone.Trim() + "%").ToLower().RemoveDiacritics());
                        }
                    }

                    // Mobile phone uses the same space-insensitive contains match as the phone.
                    if (mobilePhone.Trim().Length > 0)
                    {
                        if (_version < 59)
                        {
                            statementList.Add("Replace(Os.Mobil, ' ', '') like Replace(@Mobil, ' ', '')");
                            command.Parameters.AddWithValue("@Mobil", "%" + mobilePhone.Trim() + "%");
                        }
                        else
                        {
                            statementList.Add("lower(dbo.RemoveDiacritics(Replace(Os.Mobil, ' ', ''))) like Replace(@Mobil, ' ', '')");
                            command.Parameters.AddWithValue("@Mobil", ("%" + mobilePhone.Trim() + "%").ToLower().RemoveDiacritics());
                        }
                    }

                    // E-mail uses the same space-insensitive contains match. From version 59 on it
                    // is also lowercased on both sides.
                    if (email.Trim().Length > 0)
                    {
                        if (_version < 59)
                        {
                            statementList.Add("Replace(Os.EMail, ' ', '') like Replace(@EMail, ' ', '')");
                            command.Parameters.AddWithValue("@EMail", "%" + email.Trim() + "%");
                        }
                        else
                        {
                            statementList.Add("lower(dbo.RemoveDiacritics(Replace(Os.EMail, ' ', ''))) like Replace(@EMail, ' ', '')");
                            command.Parameters.AddWithValue("@EMail", ("%" + email.Trim() + "%").ToLower().RemoveDiacritics());
                        }
                    }

                    // Document filters get no added wildcards, so they match exactly unless the
                    // caller supplies % or _ in the value. Setting any of the three filters joins
                    // Doklad.
                    bool searchInDocuments = false;

                    if (personalDocumentNumber.Trim().Length > 0)
                    {
                        searchInDocuments = true;
                        statementList.Add("Do.Cislo like @Cislo");
                        command.Parameters.AddWithValue("@Cislo", personalDocumentNumber.Trim());
                    }

                    // A single space means no document-type filter; any other character is matched
                    // as a one-character string.
                    if (personalDocumentType != ' ')
                    {
                        searchInDocuments = true;
                        statementList.Add("Do.MRZDokladTyp like @MRZTyp");
                        command.Parameters.AddWithValue("@MRZTyp", personalDocumentType.ToString());
                    }

                    if (personalDocumentIssuingStateCode.Trim().Length > 0)
                    {
                        searchInDocuments = true;
                        statementList.Add("Do.MRZDokladVydal like @MRZDokladVydal");
                        command.Parameters.AddWithValue("@MRZDokladVydal", personalDocumentIssuingStateCode.Trim());
                    }

                    // The join yields one row per document, so a person with two matching
                    // documents is returned twice here; the Distinct call further down removes the
                    // duplicate.
                    if (searchInDocuments)
                    {
                        command.CommandText += @"
 right join Doklad Do on (Os.IDOsoba = Do.Id_Osoba)";
                    }


                    // A where clause on ID_Uzel is always written, so every optional filter below
                    // can simply be appended with 'and'.
                    if (visitors) {
                        command.CommandText += @"
where
ID_Uzel = @ID_Uzel";
                        command.Parameters.AddWithValue("@ID_Uzel", folderVisitors);
                    }
                    else {
                        command.CommandText += @"
where
ID_Uzel <> @ID_Uzel";
                        command.Parameters.AddWithValue("@ID_Uzel", folderVisitors);
                    }

                    // Clauses are appended in the order the filters were checked. With no filters
                    // set, only the folder condition applies.
                    for (int i = 0; i < statementList.Count; i++)
                    {
                        command.CommandText += "\r\nand " + statementList[i];
                    }

                    command.CommandType = CommandType.Text;

                    connection.Open();
                    var reader = command.ExecuteReader();
                    while (reader.Read())
                    {
                        list.Add(reader.GetInt32(0));
                    }
                    reader.Close();
                    connection.Close();
                }

                // Removes ids that repeat because of the document join.
                var result = list.Distinct().ToList();

                return result;
            }
            catch (Exception ex)
            {
                if (_logFile != null)
                    _logFile.Add(new LogItem(EventLevel.Error, this, "#0145 - FindIdPersonList(string lastName, string firstName, string title, string personalNumber, string workPlace, string function, string phone, string mobilePhone, string email, string personalDocumentNumber, string personalDocumentIssuingStateCode, char personalDocumentType)\r\n" + ex.Message));
                throw;
            }
        }

        /// <summary>
        /// Returns the schedule ids assigned to the folder through GetUzly_CasovePlany_Uzel,
        /// reading column 0 of each row as an int. When _version is 45 or lower it returns an empty
        /// list without querying, so an empty result can mean either an older database or no
        /// assignments.
        /// </summary>
        public List<int> GetAssignedSchedules(IDFolder item)
        {
            if (_logFile != null)
                _logFile.Add(new LogItem(EventLevel.Debug, this, "#0146 - GetAssignedSchedules(IDStromItem item)"));
            var schedules = new List<int>();
            if (_version > 45)
            {
                var conn = new SqlConnection(_connectionString);
                var command = new SqlCommand();
                command.Connection = conn;
                try
                {
                    conn.Open();
                    command.CommandText = "GetUzly_CasovePlany_Uzel";
                    command.Parameters.AddWithValue("@Id_Uzel", item.Id);
                    command.CommandType = CommandType.StoredProcedure;
                    SqlDataReader reader = command.ExecuteReader();
                    while (reader.Read())
                    {
                        schedules.Add(reader.GetInt32(0));
                    }
                    reader.Close();
                    conn.Close();
                }
                catch (Exception ex)
                {
                    if (_logFile != null)
                        _logFile.Add(new LogItem(EventLevel.Error, this, "#0146 - GetAssignedSchedules(IDStromItem item)\r\n" + ex.Message));
                    throw;
                }
            }
            return schedules;
        }

        /// <summary>
        /// Person counterpart using GetCasovePlany_Osoba. Like the folder version, it returns an
        /// empty list without querying at version 45 or lower.
        /// </summary>
        public List<int> GetAssignedSchedules(IDPerson person)
        {
            if (_logFile != null)
                _logFile.Add(new LogItem(EventLevel.Debug, this, "#0147 - GetAssignedSchedules(IDPerson person)"));
            var schedules = new List<int>();
            if (_version > 45)
            {
                var conn = new SqlConnection(_connectionString);
                var command = new SqlCommand();
                command.Connection = conn;
                try
                {
                    conn.Open();
                    command.CommandText = "GetCasovePlany_Osoba";
                    command.Parameters.AddWithValue("@Id_Osoba", person.Id);
                    command.CommandType = CommandType.StoredProcedure;
                    SqlDataReader reader = command.ExecuteReader();
                    while (reader.Read())
                    {
                        schedules.Add(reader.GetInt32(0));
                    }
                    reader.Close();
                    conn.Close();
                }
                catch (Exception ex)
                {
                    if (_logFile != null)
                        _logFile.Add(new LogItem(EventLevel.Error, this, "#00F4 - GetAssignedSchedules(IDPerson person)\r\n" + ex.Message));
                    throw;
                }
            }
            return schedules;
        }

        /// <summary>
        /// Links a node to a time plan through SaveUzly_CasovePlany, passing the logged-in user's
        /// Id as ID_USR. Unlike the readers, it throws when _version is 45 or lower instead of
        /// doing nothing.
        /// </summary>
        public void SaveUzly_CasovePlany(int idUzel, int idSchedule)
        {
            if (_logFile != null)
                _logFile.Add(new LogItem(EventLevel.Debug, this, "#0148 - SaveUzly_CasovePlany(int idUzel, int idSchedule)"));
            if (_version > 45)
            {
                var conn = new SqlConnection(_connectionString);
                var command = new SqlCommand();
                command.Connection = conn;
                try
                {
                    conn.Open();
                    command.CommandText = "SaveUzly_CasovePlany";
                    command.Parameters.AddWithValue("@Id_Uzel", idUzel);
                    command.Parameters.AddWithValue("@Id_CasovyPlan", idSchedule);
                    command.Parameters.AddWithValue("ID_USR", LoggedInUser.Id);
                    command.CommandType = CommandType.StoredProcedure;
                    command.ExecuteNonQuery();
                    conn.Close();
                }
                catch (Exception ex)
                {
                    if (_logFile != null)
                        _logFile.Add(new LogItem(EventLevel.Error, this, "#0148 - SaveUzly_CasovePlany(int idUzel, int idSchedule)\r\n" + ex.Message));
                    throw;
                }
            }
            else
            {
                // The message reports the current version from the Version property.
                throw new Exception(string.Format("Database version 46 required (current version = {0})", Version.ToString()));
            }
        }

        /// <summary>
        /// Removes a node-to-time-plan link through DeleteUzly_CasovePlany. It has the same user
        /// id, version guard and exception behaviour as SaveUzly_CasovePlany.
        /// </summary>
        public void DeleteUzly_CasovePlany(int idUzel, int idSchedule)
        {
            if (_logFile != null)
                _logFile.Add(new LogItem(EventLevel.Debug, this, "#0149 - DeleteUzly_CasovePlany(int idUzel, int idSchedule)"));
            if (_version > 45)
            {
                var conn = new SqlConnection(_connectionString);
                var command = new SqlCommand();
                command.Connection = conn;
                try
                {
                    conn.Open();
                    command.CommandText = "DeleteUzly_CasovePlany";
                    command.Parameters.AddWithValue("@Id_Uzel", idUzel);
                    command.Parameters.AddWithValue("@Id_CasovyPlan", idSchedule);
                    command.Parameters.AddWithValue("ID_USR", LoggedInUser.Id);
                    command.CommandType = CommandType.StoredProcedure;
                    command.ExecuteNonQuery();
                    conn.Close();
                }
                catch (Exception ex)
                {
                    if (_logFile != null)
                        _logFile.Add(new LogItem(EventLevel.Error, this, "#0149 - DeleteUzly_CasovePlany(int idUzel, int idSchedule)\r\n" + ex.Message));
                    throw;
                }
            }
            else
            {
                throw new Exception(string.Format("Database version 46 required (current version = {0})", Version.ToString()));
            }
        }

        /// <summary>
        /// Loads one time plan through GetCasovyPlan and returns null when no row comes back.
        /// Column 0 is an int, column 1 a string and column 2 a binary value of up to 64 bytes. It
        /// throws when _version is 45 or lower.
        /// </summary>
        public IDTimePlan GetIDTimePlan(int id)
        {
            if (_logFile != null)
                _logFile.Add(new LogItem(EventLevel.Debug, this, "#014A - GetIDTimePlan(int id)"));
            IDTimePlan item = null;
            if (_version > 45)
            {
                try
                {
                    using (SqlConnection conn = new SqlConnection(_connectionString))
                    {
                        var command = new SqlCommand();
                        command.Connection = conn;
                        command.CommandText = "GetCasovyPlan";
                        command.Parameters.AddWithValue("@IDCasovyPlan", id);
                        command.CommandType = CommandType.StoredProcedure;

                        conn.Open();
                        SqlDataReader reader = command.ExecuteReader();
                        if (reader.Read())
                        {
                            byte[] b = new byte[64];
                            // GetBytes copies at most 64 bytes from offset 0. A shorter stored
                            // value leaves the rest of b zero, and a longer one is cut to its
                            // first 64 bytes. A NULL column makes GetBytes throw, which is logged
                            // and rethrown.
                            reader.GetBytes(2, 0, b, 0, 64);
                            item =  new IDTimePlan(id, reader.GetInt32(0), reader.GetString(1), b);
                            // Marks the freshly loaded plan as unchanged, whatever the constructor
                            // left in Changed.
                            item.Changed = false;
                        }
                        reader.Close();
                        conn.Close();
                    }
                }
                catch (Exception ex)
                {
                    if (_logFile != null)
                        _logFile.Add(new LogItem(EventLevel.Error, this, "#014A - GetIDTimePlan(int id)\r\n" + ex.Message));
                    throw;
                }
            }
            else
            {
                throw new Exception(string.Format("Database version 46 required (current version = {0})", Version.ToString()));
            }
            
            return item;
        }
        #endregion
    }
}
