/*
 * Administrative SQL Server access for the database class: stores, deletes and runs per-person
 * assigned user events, lists operator persons, probes the APS server, reads schema and server
 * version data, builds per-controller card counters, walks the folder tree and lists unused cards.
 * Each method writes a Track log entry, checks the schema number held in _version, opens its own
 * SqlConnection from _connectionString, runs its commands and closes the connection. On an
 * exception it writes an Error entry with the same tag and rethrows. RefreshVersionInformation
 * sets _version, so it must run before the others can pick their SQL.
 */
namespace VallaFen.Database
{
    using VallaFen.Core;
    using VallaFen.Utils;
    using System;
    using System.Data;
    using System.Data.SqlClient;
    using System.Globalization;
    using RALLARIO.LogFile;

    public partial class IDDatabase : ITranslatable
    {
        #region AssignedUserEvents implementation

        /// <summary>
        /// Writes one assigned user event through the SaveUzivatelskaFunkce_Osoba procedure. The
        /// event is keyed by SystemId, EventCode and IdPerson and carries its name, description,
        /// order and flag. On schema versions below 39 nothing is sent and Changed is left as it
        /// was.
        /// </summary>
        public void Save(AssignedUserEvent assignedUserEvent)
        {
            // The same tag string is used in the Track entry and the Error entry, so a logged
            // failure can be matched to the call that produced it.
            if (_logFile != null)
            {
                _logFile.Add(new LogItem(EventLevel.Track, this, "#0125 - Save(AssignedUserEvent assignedUserEvent)"));
            }

            if (_version >= 39)
            {
                SqlConnection cn = new SqlConnection(_connectionString);
                SqlCommand cmd = new SqlCommand();
                cmd.Connection = cn;
                try
                {
                    cn.Open();
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.CommandText = "SaveUzivatelskaFunkce_Osoba";
                    cmd.Parameters.AddWithValue("@HW_RidiciModul", assignedUserEvent.SystemId);
                    cmd.Parameters.AddWithValue("@KodFunkce", assignedUserEvent.EventCode);
                    cmd.Parameters.AddWithValue("@Id_Osoba", assignedUserEvent.IdPerson);
                    cmd.Parameters.AddWithValue("@Nazev", assignedUserEvent.Name);
                    cmd.Parameters.AddWithValue("@Popis", assignedUserEvent.Description);
                    cmd.Parameters.AddWithValue("@Poradi", assignedUserEvent.Order);
                    cmd.Parameters.AddWithValue("@Priznak", assignedUserEvent.Flag);
                    cmd.ExecuteNonQuery();
                    // Changed is cleared only after ExecuteNonQuery returns. If the procedure
                    // throws, control jumps to the catch first, so the object stays marked as
                    // changed.
                    assignedUserEvent.Changed = false;
                    cn.Close();
                }
                catch (Exception ex)
                {
                    if (_logFile != null)
                    {
                        _logFile.Add(new LogItem(EventLevel.Error, this, "#0125 - Save(AssignedUserEvent assignedUserEvent)" + Environment.NewLine + ex.Message));
                    }
                    // The bare throw rethrows the original exception with its stack trace, after
                    // it has been written to the log.
                    throw;
                }
            }
        }
        /// <summary>
        /// Removes the single event identified by SystemId, EventCode and IdPerson through
        /// DeleteUzivatelskaFunkce_Osoba. Only these three key values are passed. Below version 39
        /// the call does nothing.
        /// </summary>
        public void Delete(AssignedUserEvent assignedUserEvent)
        {
            if (_logFile != null)
            {
                _logFile.Add(new LogItem(EventLevel.Track, this, "#0126 - Delete(AssignedUserEvent assignedUserEvent)"));
            }

            if (_version >= 39)
            {
                SqlConnection cn = new SqlConnection(_connectionString);
                SqlCommand cmd = new SqlCommand();
                cmd.Connection = cn;
                try
                {
                    cn.Open();
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.CommandText = "DeleteUzivatelskaFunkce_Osoba";
                    cmd.Parameters.AddWithValue("@HW_RidiciModul", assignedUserEvent.SystemId);
                    cmd.Parameters.AddWithValue("@KodFunkce", assignedUserEvent.EventCode);
                    cmd.Parameters.AddWithValue("@Id_Osoba", assignedUserEvent.IdPerson);
                    cmd.ExecuteNonQuery();
                    // After a successful delete the object is marked as unchanged, since the
                    // database no longer holds a row that differs from it.
                    assignedUserEvent.Changed = false;
                    cn.Close();
                }
                catch (Exception ex)
                {
                    if (_logFile != null)
                    {
                        _logFile.Add(new LogItem(EventLevel.Error, this, "#0126 - Delete(AssignedUserEvent assignedUserEvent)" + Environment.NewLine + ex.Message));
                    }
                    throw;
                }
            }
        }
        #endregion

        #region VisOperators administration
        /// <summary>
        /// Returns the operator persons as IDPerson objects, each linked to its folder in the tree
        /// loaded by LoadIDStromCollection. Above version 62 a stored procedure supplies only ids,
        /// and each person is loaded with GetIDPerson. From 39 to 62 an inline query returns the
        /// columns and the objects are built here. Below 39 the list comes back empty.
        /// </summary>
        public System.Collections.Generic.List<IDPerson> LoadVisOperators()
        {
            if (_logFile != null)
            {
                _logFile.Add(new LogItem(EventLevel.Track, this, "#0127 - LoadVisOperators()"));
            }
            var list = new System.Collections.Generic.List<IDPerson>();
            // The folder tree is loaded before the try block, so a failure while loading it
            // propagates without this method's Error entry.
            IDFolderCollection rootFolder = LoadIDStromCollection();
            try
            {
                SqlConnection cn = new SqlConnection(_connectionString);
                SqlCommand cmd = cn.CreateCommand();
                cn.Open();
                if (_version > 62)
                {
                    cmd.CommandText = "LoadVisOperators";
                    cmd.CommandType = CommandType.StoredProcedure;
                    SqlDataReader rs = cmd.ExecuteReader();
                    while (rs.Read())
                    {
                        // Only column 0, the person id, is read here. GetIDPerson makes a further
                        // lookup for each row, and the folder is then resolved from the person's
                        // own IdFolder.
                        IDPerson p = this.GetIDPerson(rs.GetInt32(0), false, false, true);
                        p.ParentFolder = rootFolder.ItemId(p.IdFolder);
                        list.Add(p);
                    }
                    rs.Close();
                    cmd.Parameters.Clear();
                    cn.Close();
                }
                else if (_version >= 39)
                {
                    // The three queries differ only in their trailing columns. All of them keep
                    // persons with bit 0x1 of Priznaky clear, a non-null ID_Uzel and at least one
                    // of the bits 0x81 set in Opravneni, sorted by surname, first name and
                    // personal number.
                    cmd.CommandType = CommandType.Text;
                    // Only version 62 reaches this branch. It adds Opravneni3, Pohlavi, Poznamka,
                    // Text1, Text2, Cislo1 and Cislo2 as columns 17 to 23.
                    if (_version > 61)
                    {
                        cmd.CommandText = cmd.CommandText = @"
select
    IDOsoba
    ,Jmeno
    ,Prijmeni
    ,Titul
    ,OsobniCislo
    ,IsNull(LoginJmeno, '')
	,Pracoviste
	,Expirace
	,ID_Uzel
	,Telefon
	,IsNull(Opravneni, 0)
	,Priznaky
	,Funkce
	,CardByte1
	,CardByte2
	,Opravneni2
    ,Zacatek
    ,Opravneni3
    ,Pohlavi
    ,Poznamka
    ,Text1
    ,Text2
    ,Cislo1
    ,Cislo2
from

    Osoby
where
    (Osoby.Priznaky & 0x1 = 0x0)

    and(Osoby.ID_Uzel is not null)

    and(Osoby.Opravneni & 0x81 <> 0)
order by
    Prijmeni
    ,Jmeno
    ,OsobniCislo";
                    }
                    else if (_version > 44)
                    {
                        // Versions 45 to 61 add Zacatek as column 16.
                        cmd.CommandText = cmd.CommandText = @"
select 
	IDOsoba
	,Jmeno
	,Prijmeni
	,Titul
	,OsobniCislo
	,IsNull(LoginJmeno, '')
	,Pracoviste
	,Expirace
	,ID_Uzel
	,Telefon
	,IsNull(Opravneni, 0)
	,Priznaky
	,Funkce
	,CardByte1
	,CardByte2
	,Opravneni2
    ,Zacatek
from 
	Osoby 
where 
	(Osoby.Priznaky & 0x1=0x0) 
	and (Osoby.ID_Uzel is not null) 
	and (Osoby.Opravneni & 0x81 <> 0)
order by
    Prijmeni
    ,Jmeno
    ,OsobniCislo";
                    }
                    else
                    {
                        // Versions 39 to 44 stop at Opravneni2, column 15.
                        cmd.CommandText = cmd.CommandText = @"
select 
	IDOsoba
	,Jmeno
	,Prijmeni
	,Titul
	,OsobniCislo
	,IsNull(LoginJmeno, '')
	,Pracoviste
	,Expirace
	,ID_Uzel
	,Telefon
	,IsNull(Opravneni, 0)
	,Priznaky
	,Funkce
	,CardByte1
	,CardByte2
	,Opravneni2
from 
	Osoby 
where 
	(Osoby.Priznaky & 0x1=0x0) 
	and (Osoby.ID_Uzel is not null) 
	and (Osoby.Opravneni & 0x81 <> 0)
order by
    Prijmeni
    ,Jmeno
    ,OsobniCislo";
                    }
                    SqlDataReader rs = cmd.ExecuteReader();
                    while (rs.Read())
                    {
                        // Columns are read by position, so the indexes must match the select list
                        // chosen above. Each version test below reads only the columns that the
                        // matching query returns; for example, column 16 is read only above
                        // version 44.
                        int ID = rs.GetInt32(0);
                        string name = rs.GetString(1);
                        string surname = rs.GetString(2);
                        string title = rs.GetString(3);
                        string persNum = rs.GetString(4);
                        string pracoviste = rs.GetString(6);
                        // Column 5 is already wrapped in IsNull in the query, and the DBNull check
                        // keeps the empty default as well.
                        string loginName = "";
                        if (!rs.IsDBNull(5))
                        {
                            loginName = rs.GetString(5);
                        }

                        // A null Expirace becomes 1 January 2004.
                        DateTime dateExp = new DateTime(2004, 1, 1);
                        if (!rs.IsDBNull(7))
                        {
                            dateExp = rs.GetDateTime(7);
                        }
                        // A row is turned into a person only when ID_Uzel is present, because its
                        // folder is needed for the constructor. The where clause already excludes
                        // null values.
                        if (!rs.IsDBNull(8))
                        {
                            // ItemId looks up the folder id within the tree that was preloaded
                            // before the query.
                            IDFolder parentFolder = rootFolder.ItemId(rs.GetInt32(8));
                            string phone = rs.GetString(9);
                            int operatorFlags = rs.GetInt32(10);
                            int flags = rs.GetInt32(11);
                            // The function value and both card bytes default to 0 and are read
                            // from columns 13 to 15 when the version is above 30.
                            int functions = 0;
                            int cardByte1 = 0;
                            int cardByte2 = 0;
                            if (_version > 30)
                            {
                                functions = rs.GetInt32(13);
                                cardByte1 = rs.GetInt32(14);
                                cardByte2 = rs.GetInt32(15);
                            }

                            // Up to version 44 there is no Zacatek column, so the start date
                            // defaults to 1 January 2000.
                            var dateStart = new DateTime(2000, 1, 1);
                            if (_version > 44)
                            {
                                dateStart = rs.GetDateTime(16);
                            }

                            // These are the defaults for the fields that only the version 62 query
                            // returns.
                            int extendedOperatorFlags = 0;
                            var gender = Genders.Unknown;
                            var note = String.Empty;
                            var data1 = String.Empty;
                            var data2 = String.Empty;
                            int number1 = 0;
                            int number2 = 0;
                            if (_version > 61)
                            {
                                extendedOperatorFlags = rs.GetInt32(17);
                                // Pohlavi maps 1 to Male and 2 to Female. Any other number, for
                                // example 0 or 3, gives Unknown.
                                switch (rs.GetInt32(18))
                                {
                                    case 1:
                                        {
                                            gender = Genders.Male;
                                            break;
                                        }
                                    case 2:
                                        {
                                            gender = Genders.Female;
                                            break;
                                        }
                                    default:
                                        {
                                            gender = Genders.Unknown;
                                            break;
                                        }
                                }
                                note = rs.GetString(19);
                                data1 = rs.GetString(20);
                                data2 = rs.GetString(21);
                                number1 = rs.GetInt32(22);
                                number2 = rs.GetInt32(23);
                            }

                            // Column 12, Funkce, is passed as a string straight into the
                            // constructor. The phone number is assigned as a property after
                            // construction.
                            IDPerson p = new IDPerson(parentFolder, ID, name, surname, title, persNum, loginName, pracoviste, dateExp, operatorFlags, flags, rs.GetString(12), functions, cardByte1, cardByte2, dateStart, extendedOperatorFlags, gender, note, data1, data2, number1, number2);
                            p.Telephone = phone;
                            list.Add(p);
                        }
                    }
                    rs.Close();
                    cn.Close();
                }
            }
            catch (Exception ex)
            {
                if (_logFile != null)
                {
                    _logFile.Add(new LogItem(EventLevel.Error, this, "#0127 - LoadVisOperators()" + Environment.NewLine + ex.Message));
                }
                throw;
            }
            // For versions below 39 the connection is opened but no query runs, and the empty list
            // is returned.
            return list;
        }
        #endregion

        #region APS access
        /// <summary>
        /// Removes every assigned user event of one person by passing only person.Id to
        /// DeleteUzivatelskeFunkce_Osoba. The single-event delete, by contrast, also takes the
        /// controller and the event code. Below version 39 nothing happens.
        /// </summary>
        public void DeleteAssignedUserEvents(IDPerson person)
        {
            if (_logFile != null)
            {
                _logFile.Add(new LogItem(EventLevel.Track, this, "#0128 - DeleteAssignedUserEvents(IDPerson person)"));
            }

            if (_version >= 39)
            {
                SqlConnection cn = new SqlConnection(_connectionString);
                SqlCommand cmd = new SqlCommand();
                cmd.Connection = cn;
                try
                {
                    cn.Open();
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.CommandText = "DeleteUzivatelskeFunkce_Osoba";
                    cmd.Parameters.AddWithValue("@Id_Osoba", person.Id);
                    cmd.ExecuteNonQuery();
                    cn.Close();
                }
                catch (Exception ex)
                {
                    if (_logFile != null)
                    {
                        _logFile.Add(new LogItem(EventLevel.Error, this, "#0128 - DeleteAssignedUserEvents(IDPerson person)" + Environment.NewLine + ex.Message));
                    }
                    throw;
                }
            }
        }
        /// <summary>
        /// Calls ExecuteUzivatelskaFunkce_Osoba with the event's controller and event code. The
        /// person id passed is that of the logged-in user, not the person the event is assigned to.
        /// </summary>
        public void ExecuteAssignedUserEvent(AssignedUserEvent assignedEvent)
        {
            if (_logFile != null)
            {
                _logFile.Add(new LogItem(EventLevel.Track, this, "#0129 - ExecuteAssignedUserEvent(AssignedUserEvent assignedEvent)"));
            }
            if (_version >= 39)
            {
                SqlConnection cn = new SqlConnection(_connectionString);
                SqlCommand cmd = new SqlCommand();
                cmd.Connection = cn;
                try
                {
                    cn.Open();
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.CommandText = "ExecuteUzivatelskaFunkce_Osoba";
                    // LoggedInUser must be set. A null value throws inside the try, so it is
                    // logged and rethrown like a database error.
                    cmd.Parameters.AddWithValue("@IdOsoba", LoggedInUser.Id);
                    cmd.Parameters.AddWithValue("@HW_RidiciModul", assignedEvent.SystemId);
                    cmd.Parameters.AddWithValue("@KodFunkce", assignedEvent.EventCode);
                    cmd.ExecuteNonQuery();
                    cn.Close();
                }
                catch (Exception ex)
                {
                    if (_logFile != null)
                    {
                        _logFile.Add(new LogItem(EventLevel.Error, this, "#0129 - ExecuteAssignedUserEvent(AssignedUserEvent assignedEvent)" + Environment.NewLine + ex.Message));
                    }
                    throw;
                }
            }
        }

        /// <summary>
        /// Reports whether the APS server is online from the integer returned by the
        /// APSServerOnline procedure. Codes below 2 count as online, so 0 or 1 give true and 2 or
        /// more give false. Below version 39 no query runs and false is returned.
        /// </summary>
        public bool APSServerOnline()
        {
            if (_logFile != null)
            {
                _logFile.Add(new LogItem(EventLevel.Track, this, "#012A - APSServerOnline()"));
            }
            bool result = false;
            if (_version >= 39)
            {
                SqlConnection cn = new SqlConnection(_connectionString);
                SqlCommand cmd = new SqlCommand();
                cmd.Connection = cn;
                try
                {
                    cn.Open();
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.CommandText = "APSServerOnline";
                    // The scalar is unboxed straight to int, so a null or non-integer result
                    // throws and reaches the catch.
                    int Code = (int)cmd.ExecuteScalar();
                    result = Code < 2;
                    cn.Close();
                }
                catch (Exception ex)
                {
                    if (_logFile != null)
                    {
                        _logFile.Add(new LogItem(EventLevel.Error, this, "#012A - APSServerOnline()" + Environment.NewLine + ex.Message));
                    }
                    throw;
                }
            }
            return result;
        }
        #endregion

        #region Common functions
        /// <summary>
        /// Reloads the schema version and the APS server's version data from the Promenne table. It
        /// reports whether the database, the APS server and this client all agree on the version.
        /// </summary>
        public bool RefreshVersionInformation()
        {
            if (_logFile != null)
            {
                _logFile.Add(new LogItem(EventLevel.Track, this, "#012B - RefreshVersionInformation()"));
            }
            bool result = false;
            SqlConnection cn = new SqlConnection(_connectionString);
            SqlCommand cmd = new SqlCommand();
            cmd.Connection = cn;
            try
            {
                cn.Open();
                // Verze is read first because every later branch, here and in the other methods,
                // chooses its SQL by _version. If no row comes back, _version keeps its earlier
                // value.
                cmd.CommandText = "select Hodnota from Promenne where Nazev = 'Verze'";
                SqlDataReader ds = cmd.ExecuteReader();
                if (ds.Read())
                {
                    _version = ds.GetInt32(0);
                }
                ds.Close();
                // Each value is kept only when the scalar has the expected type. A missing row
                // gives null and a NULL value gives DBNull, and either one leads to 0 or an empty
                // string.
                if (_version > 38)
                {
                    cmd.CommandText = "select Hodnota from Promenne where Nazev = 'APSServerDBVersion'";
                    object o = cmd.ExecuteScalar();
                    if (o is int)
                    {
                        _serverSupportedDatabaseVersion = (int)cmd.ExecuteScalar();
                    }
                    else
                    {
                        _serverSupportedDatabaseVersion = 0;
                    }
                    cmd.CommandText = "select Hodnota from Promenne where Nazev = 'MaxDBBackupInterval'";
                    o = cmd.ExecuteScalar();
                    if (o is int)
                    {
                        _maxDBBackupInterval = (int)cmd.ExecuteScalar();
                    }
                    else
                    {
                        _maxDBBackupInterval = 0;
                    }
                    // APSServerVersion is read from the Popis column rather than Hodnota, wrapped
                    // in IsNull so that a NULL text becomes empty.
                    cmd.CommandText = "select IsNull(Popis, '') from Promenne where Nazev = 'APSServerVersion'";
                    o = cmd.ExecuteScalar();
                    if (o is string)
                    {
                        _serverVersion = (string)cmd.ExecuteScalar();
                    }
                    else
                    {
                        _serverVersion = String.Empty;
                    }
                }
                else
                {
                    // At version 38 and below these entries are not queried, and
                    // _maxDBBackupInterval keeps whatever value it had.
                    _serverSupportedDatabaseVersion = 0;
                    _serverVersion = String.Empty;
                }
                cn.Close();
                // The result is true only when all three numbers match, for example database 63,
                // APS server 63 and MAXDBVERSION() 63. A server entry of 62, or 0 from a missing
                // entry, gives false.
                result = (_serverSupportedDatabaseVersion == _version) && (_version == MAXDBVERSION());
            }
            catch (Exception ex)
            {
                if (_logFile != null)
                {
                    _logFile.Add(new LogItem(EventLevel.Error, this, "#012B - RefreshVersionInformation()" + Environment.NewLine + ex.Message));
                }
                throw;
            }
            return result;
        }
        public string SqlServerVersionInformation()
        {
            if (_logFile != null)
            {
                _logFile.Add(new LogItem(EventLevel.Track, this, "#012C - SqlServerVersionInformation()"));
            }

            string result = String.Empty;
            SqlConnection cn = new SqlConnection(_connectionString);
            SqlCommand cmd = new SqlCommand();
            cmd.Connection = cn;
            try
            {
                cn.Open();
                cmd.CommandText = "select @@VERSION";
                object o = cmd.ExecuteScalar();
                // If @@VERSION does not come back as a string, the text starts empty and the other
                // sections are still appended.
                if (o is string)
                {
                    result = (string)cmd.ExecuteScalar();
                }
                // IsIntegratedSecurityOnly set to 0 lists both Windows and SQL Server logins, and
                // 1 lists Windows only. Any other value, or a non-int result, adds nothing.
                cmd.CommandText = "SELECT SERVERPROPERTY('IsIntegratedSecurityOnly')";
                o = cmd.ExecuteScalar();
                if (o is int)
                {
                    if ((int)o == 0)
                    {
                        result += "Authentication\n\tWindows\n\tSQL server";
                    }
                    else if ((int)o == 1)
                    {
                        result += "Authentication\n\t- Windows only";
                    }
                }
                cmd.CommandText = "SELECT SERVERPROPERTY('productversion')";
                o = cmd.ExecuteScalar();
                if (o is string)
                {
                    // Splitting on dots uses the first two parts: for example, "15.0.2000.5" gives
                    // major 15 and minor 0. A part that is not a number becomes 0, and fewer than
                    // two parts sets both to 0. If the property is not a string, both fields keep
                    // their earlier values.
                    string[] s = ((string)o).Split(".".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                    if (s.Length > 1)
                    {
                        if (!int.TryParse(s[0], out _sqlServerMajorVersion))
                        {
                            _sqlServerMajorVersion = 0;
                        }
                        if (!int.TryParse(s[1], out _sqlServerMinorVersion))
                        {
                            _sqlServerMinorVersion = 0;
                        }
                    }
                    else
                    {
                        _sqlServerMajorVersion = 0;
                        _sqlServerMinorVersion = 0;
                    }
                }

                // An aggregate query returns one row even with no matching history, so "no
                // backups" shows up as a NULL Max. Both that case and an empty reader are reported
                // as never, and _lastDatabaseBackup is set to DateTime.MinValue.
                cmd.CommandText = "SELECT Max(backup_finish_date), IsNull(Max(user_name), 'Unknown') FROM msdb.dbo.backupset WHERE database_name = 'VallaFen'";
                SqlDataReader rs = cmd.ExecuteReader();
                if (rs.Read())
                {
                    if (rs.IsDBNull(0))
                    {
                        _lastDatabaseBackup = DateTime.MinValue;
                        result += "\nLast backup\n\tnever";
                    }
                    else
                    {
                        _lastDatabaseBackup = rs.GetDateTime(0);
                        // The backup time is formatted with the current culture, followed in
                        // parentheses by the user name, which the query defaults to Unknown.
                        result += String.Format("\nLast backup\n\t{0} ({1})", _lastDatabaseBackup, rs.GetString(1));

                    }
                }
                else
                {
                    _lastDatabaseBackup = DateTime.MinValue;
                    result += "\nLast backup\n\tnever";
                }
                rs.Close();

                // The same command is reused, so CommandType is switched to StoredProcedure only
                // after the text queries are finished. The first result set of sp_spaceused has
                // the database size in column 1 and the unallocated space in column 2, both as
                // strings.
                cmd.CommandText = "sp_spaceused";
                cmd.CommandType = CommandType.StoredProcedure;
                rs = cmd.ExecuteReader();
                if (rs.Read())
                {
                    result += String.Format("\nSize\n\t{0} (unallocated space {1})", rs.GetString(1), rs.GetString(2));
                }
                else
                {
                    result += String.Format("\nSize\n\tuknown");
                }
                rs.Close();

                cn.Close();
            }
            catch (Exception ex)
            {
                if (_logFile != null)
                {
                    _logFile.Add(new LogItem(EventLevel.Error, this, "#012C - SqlServerVersionInformation()" + Environment.NewLine + ex.Message));
                }
                throw;
            }
            return result;
        }
        #endregion

        #region Processing tasks administration
        /// <summary>
        /// Builds one Counter per controller with its access groups and, for controllers whose
        /// Flags equal 1, its reader addresses. It then counts the cards that belong to each
        /// controller and reader. expiration decides whether persons past their Expirace are left
        /// out: True and False force the choice, and Unknown uses the PouzivatExpiraci variable.
        /// </summary>
        public System.Collections.Generic.List<Counter> GetUploadCounters(TriState expiration)
        {
            if (_logFile != null)
            {
                _logFile.Add(new LogItem(EventLevel.Track, this, "#012D - GetUploadCounters()"));
            }
            var list = new System.Collections.Generic.List<Counter>();
            try
            {
                SqlConnection cn = new SqlConnection(_connectionString);
                SqlCommand cmd = new SqlCommand();
                cmd.Connection = cn;
                cn.Open();
                // Up to version 13 there is no Priznaky column, so every controller gets Flags 0
                // and the per-reader counting below is skipped for all of them.
                if (_version > 13)
                {
                    cmd.CommandText = "select HWRidiciModul, Nazev, Priznaky from RidiciModuly";
                }
                else
                {
                    cmd.CommandText = "select HWRidiciModul, Nazev, 0 from RidiciModuly";
                }
                SqlDataReader rs = cmd.ExecuteReader();
                while (rs.Read())
                {
                    Counter c = new Counter();
                    // Each row is read by position: the controller number, the name and the flags.
                    c.SystemID = (byte)rs.GetInt32(0);
                    c.Name = rs.GetString(1);
                    c.Flags = rs.GetInt32(2);
                    list.Add(c);
                }
                rs.Close();

                cmd.Parameters.Clear();
                cmd.CommandType = CommandType.Text;
                // Each access group is attached to the counter with the same controller number.
                // Groups whose controller is not in the list are ignored.
                cmd.CommandText = "select HW_RidiciModul, Cislo, EZSKod, Prava from PristSkupiny";
                rs = cmd.ExecuteReader();
                while (rs.Read())
                {
                    Counter c = null;
                    foreach (Counter c1 in list)
                    {
                        if (c1.SystemID == rs.GetInt32(0))
                        {
                            c = c1;
                            break;
                        }
                    }
                    if (c != null)
                    {
                        // Cislo is 1-based, so group 1 fills Groups[0]. EZSKod goes to Usr, and 64
                        // bytes of Prava are copied into that group's AccessData.
                        c.GroupsCount = (byte)(c.GroupsCount + 1);
                        c.Groups[rs.GetInt32(1) - 1].Usr = (byte)rs.GetInt32(2);
                        rs.GetBytes(3, 0, c.Groups[rs.GetInt32(1) - 1].AccessData, 0, 64);
                    }
                }
                rs.Close();
                // Only counters with Flags equal to 1 get a reader list, with one query per
                // controller. The parameters are cleared each time because the command is reused.
                foreach (Counter c in list)
                {
                    if (c.Flags == 1)
                    {
                        cmd.Parameters.Clear();
                        cmd.CommandText = "select HWSitovyModul from SitoveModuly where HW_RidiciModul = @HWRidiciModul";
                        cmd.Parameters.AddWithValue("@HWRidiciModul", c.SystemID);
                        rs = cmd.ExecuteReader();
                        while (rs.Read())
                        {
                            c.Readers.Add(rs.GetInt32(0));
                        }
                        rs.Close();
                    }
                }
                bool useExpiration = false;
                // Unknown reads the PouzivatExpiraci variable and enables the filter when its
                // value is above 0. The cast expects ReadPromennaValue to return a boxed int.
                switch (expiration)
                {
                    case TriState.Unknown:
                        useExpiration = ((int)this.ReadPromennaValue("PouzivatExpiraci") > 0);
                        break;
                    case TriState.True:
                        useExpiration = true;
                        break;
                    case TriState.False:
                        useExpiration = false;
                        break;
                }
                if (useExpiration)
                {
                    // Both card queries return one row per card and per access group of its
                    // person, limited to persons with bit 0x1 of Priznaky clear. This one also
                    // drops persons whose Expirace is not later than the server's current time. A
                    // card whose person has two groups produces two rows and is counted twice.
                    cmd.CommandText = @"
select 
    Karty.Kod
    ,PristSkupiny.Cislo
    ,PristSkupiny.HW_RidiciModul
    ,Osoby.Priznaky
from 
    Karty 
    left join Osoby on (Karty.ID_Osoba = Osoby.IDOsoba) 
    left join Osoby_PristSkupiny on (Osoby_PristSkupiny.ID_Osoba = Osoby.IDOsoba) 
    left join PristSkupiny on (PristSkupiny.IDPristSkupina = Osoby_PristSkupiny.ID_PristSkupina)
where 
    PristSkupiny.Cislo is not null 
    and Karty.Kod is not null 
    and Osoby.Expirace > GetDate() 
    and (Osoby.Priznaky & 0x1) = 0x0";
                }
                else
                {
                    cmd.CommandText = @"
select 
    Karty.Kod
    ,PristSkupiny.Cislo
    ,PristSkupiny.HW_RidiciModul
    ,Osoby.Priznaky
from 
    Karty 
    left join Osoby on (Karty.ID_Osoba = Osoby.IDOsoba) 
    left join Osoby_PristSkupiny on (Osoby_PristSkupiny.ID_Osoba = Osoby.IDOsoba) 
    left join PristSkupiny on (PristSkupiny.IDPristSkupina = Osoby_PristSkupiny.ID_PristSkupina)
where 
    PristSkupiny.Cislo is not null 
    and Karty.Kod is not null 
    and (Osoby.Priznaky & 0x1) = 0x0";
                }
                rs = cmd.ExecuteReader();
                while (rs.Read())
                {
                    byte HWRidiciModul = (byte)rs.GetInt32(2);
                    Counter c = null;
                    foreach (Counter c1 in list)
                    {
                        if (c1.SystemID == HWRidiciModul)
                        {
                            c = c1;
                            break;
                        }
                    }
                    // A group on a controller that is missing from RidiciModuly gets a new counter
                    // with a placeholder name, so its cards are still counted. The new counter has
                    // Flags 0 and no readers.
                    if (c == null)
                    {
                        c = new Counter();
                        c.SystemID = HWRidiciModul;
                        c.Name = String.Format("Unknown controller!", HWRidiciModul.ToString());
                        list.Add(c);
                    }
                    string cardcode = rs.GetString(0);
                    // groupno is the 0-based group index, matching the way the groups were filled
                    // above.
                    int groupno = rs.GetInt32(1) - 1;
                    int flags = rs.GetInt32(3);

                    // Per-reader counting applies to each reader address from 1 to 32. The card is
                    // counted at index address minus 1 when GetAccessToAddress returns a value
                    // above -1. For example, reader 5 with a non-negative access value in the
                    // row's group adds 1 at index 4. Addresses outside 1 to 32 are skipped.
                    if (c.Flags == 1)
                    {
                        foreach (int cr in c.Readers)
                        {
                            if ((cr >= 1) && (cr <= 32))
                            {
                                ulong number = 0;
                                // The card code must parse as hexadecimal. A code that does not is
                                // left out of the reader counters but is still counted in the
                                // totals below.
                                if (ulong.TryParse(cardcode, NumberStyles.HexNumber, null, out number))
                                {
                                    int access = c.GetAccessToAddress(groupno, cr - 1);
                                    if (access == 127)
                                    {
                                        access = 255;
                                    }
                                    if (access > -1)
                                    {
                                        // Bit 0x4 of the person's Priznaky sends the card to the
                                        // disabled counter instead of the normal one, both per
                                        // reader and in the totals.
                                        if ((flags & 0x4) == 0x4)
                                        {
                                            c.DisabledCounters[cr - 1] = c.DisabledCounters[cr - 1] + 1;
                                        }
                                        else
                                        {
                                            c.ReaderCounters[cr - 1] = c.ReaderCounters[cr - 1] + 1;
                                        }
                                    }
                                }
                            }
                        }
                    }
                    // Totals are counted for every row, whatever the controller's Flags or the
                    // reader access.
                    if ((flags & 0x4) == 0x4)
                    {
                        c.DisabledCardsCount = c.DisabledCardsCount + 1;
                    }
                    else
                    {
                        c.CardsCount = c.CardsCount + 1;
                    }
                }
                rs.Close();
                cn.Close();
            }
            catch (Exception ex)
            {
                if (_logFile != null)
                {
                    _logFile.Add(new LogItem(EventLevel.Error, this, "#012D - GetUploadCounters()" + Environment.NewLine + ex.Message));
                }
                throw;
            }
            return list;
        }

        /// <summary>
        /// Returns every folder below the given folder, depth first, with each child followed by
        /// its own descendants; the given folder itself is not included. For example, children B
        /// (which holds D) and C give B, D, C. Each level logs separately, so a deep failure is
        /// logged once per level as it propagates.
        /// </summary>
        public System.Collections.Generic.List<IDFolder> GetSubFolders(IDFolder folder)
        {
            if (_logFile != null)
            {
                _logFile.Add(new LogItem(EventLevel.Track, this, "#012E - GetSubFolders(IDStromItem folder)"));
            }
            var list = new System.Collections.Generic.List<IDFolder>();
            try
            {
                IDFolderCollection col = new IDFolderCollection();
                LoadIDStromChildren(col, folder);
                foreach (IDFolder i in col)
                {
                    list.Add(i);
                    list.AddRange(GetSubFolders(i));
                }
            }
            catch (Exception ex)
            {
                if (_logFile != null)
                {
                    _logFile.Add(new LogItem(EventLevel.Error, this, "#012E - GetSubFolders(IDStromItem folder)" + Environment.NewLine + ex.Message));
                }
                throw;
            }
            return list;
        }

        /// <summary>
        /// Lists the cards under a folder together with their persons, as returned by the
        /// NepouzivaneKarty procedure for the folder id and minDateTime. At version 38 and below
        /// the list is empty.
        /// </summary>
        public System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<IDCard, IDPerson>> GetNotUsedCards(IDFolder folder, DateTime minDateTime)
        {
            if (_logFile != null)
            {
                _logFile.Add(new LogItem(EventLevel.Track, this, "#012F - GetNotUsedCards(IDFolder folder)"));
            }
            var list = new System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<IDCard, IDPerson>>();
            if (_version > 38)
            {
                SqlConnection cn = new SqlConnection(_connectionString);
                SqlCommand cmd = new SqlCommand();
                cmd.Connection = cn;
                try
                {
                    cn.Open();
                    cmd.CommandText = "NepouzivaneKarty";
                    // A CommandTimeout of 0 lets the procedure run without a time limit.
                    cmd.CommandTimeout = 0;
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("@ID_Uzel", folder.Id);
                    cmd.Parameters.AddWithValue("MinDate", minDateTime);
                    SqlDataReader rs = cmd.ExecuteReader();
                    while (rs.Read())
                    {
                        // Columns 0 to 3 fill the card and column 4 holds the person id. Columns 5
                        // to 14 are not read here.
                        IDCard c = new IDCard();
                        c.Id = rs.GetInt32(0);
                        c.Code = new IDCardCode(rs.GetString(1));
                        c.Text = rs.GetString(2);
                        c.Flags = rs.GetInt32(3);
                        // Each row gets its own IDPerson, created with the folder as parent and
                        // filled by LoadIDPerson. A person with several cards therefore appears as
                        // separate objects.
                        IDPerson p = new IDPerson(folder);
                        p.Id = rs.GetInt32(4);
                        this.LoadIDPerson(p, false, false, false);

                        // Above version 53 the card's extra fields are read when they are not
                        // NULL. Column 17 contributes only its first byte, as KeyType, and column
                        // 18 is kept whole as PlainData.
                        if (this.Version > 53)
                        {
                            if (!rs.IsDBNull(15))
                            {
                                c.ValidityIndex = rs.GetInt32(15);
                            }
                            if (!rs.IsDBNull(16))
                            {
                                c.DataWritten = rs.GetDateTime(16);
                            }
                            if (!rs.IsDBNull(17))
                            {
                                c.KeyType = ((byte[])rs.GetValue(17))[0];
                            }
                            if (!rs.IsDBNull(18))
                            {
                                c.PlainData = (byte[])rs.GetValue(18);
                            }
                        }

                        list.Add(new System.Collections.Generic.KeyValuePair<IDCard, IDPerson>(c, p));
                    }
                    rs.Close();
                    cn.Close();
                }
                catch (Exception ex)
                {
                    if (_logFile != null)
                    {
                        _logFile.Add(new LogItem(EventLevel.Error, this, "#012F - GetNotUsedCards(IDFolder folder)" + Environment.NewLine + ex.Message));
                    }
                    throw;
                }
            }
            return list;
        }
        #endregion
    }
}
