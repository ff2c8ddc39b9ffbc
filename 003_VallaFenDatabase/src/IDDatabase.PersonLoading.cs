/*
 * Loads person records from the SQL Server database into IDPerson objects and writes two
 * single-column updates. It can return whole collections for a folder or an access group, short
 * records by id or login name, or fill a caller's IDPerson in place. Every read branches on
 * _version. Above 62 it calls stored procedures or GetIDPerson; otherwise it builds a select whose
 * trailing column list grows with the schema version, so the reader's column indexes depend on
 * which blocks were appended. Access groups are attached after the person rows are read, through
 * LoadIDAccessGroupCollection, and LoadIDPerson can also fetch the portrait and parent folder.
 * Each method logs a Verbose entry to _logFile when it is set, and on an exception logs an Error
 * entry with the message and rethrows.
 */
namespace VallaFen.Database
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.SqlClient;

    using RALLARIO.LogFile;

    using VallaFen.Core;
    using VallaFen.Utils;
    using ICSharpCode.SharpZipLib.Zip;
    using System.Text;

    public partial class IDDatabase : ITranslatable
    {
        #region Methods

        /// <summary>
        /// Returns the people of one folder. On the older schema with stromItem null, it returns
        /// every person whose lowest Priznaky bit is clear. Access groups are loaded for each
        /// person only after the main query has finished and its connection is closed.
        /// </summary>
        public IDPersonCollection LoadIDPersonCollection(IDFolder stromItem)
        {
            // The tag at the start of the message is repeated in the Error entry below, so both
            // log lines for one call can be matched.
            if (_logFile != null)
                _logFile.Add(new LogItem(EventLevel.Verbose, this, "#0073 - LoadIDPersonCollection(IDStromItem stromItem)"));

            // An empty collection is returned when no rows match; when an exception occurs nothing
            // is returned, because the catch rethrows.
            IDPersonCollection personCollection = new IDPersonCollection();

            try
            {
                // The connection is opened once for either branch and closed once after both,
                // before the per-person group loads further down.
                SqlConnection conn = new SqlConnection(_connectionString);
                SqlCommand cmd = conn.CreateCommand();

                conn.Open();

                // Schemas above 62 read only person ids from the stored procedure and build each
                // IDPerson through GetIDPerson; lower versions read every field from Osoby
                // directly.
                if (_version > 62)
                {
                    cmd.CommandText = "LoadIDPersonCollectionByFolderId";
                    // With no folder, 0 is sent in place of a folder id; what the procedure
                    // returns for 0 is decided on the server.
                    cmd.Parameters.AddWithValue("@IDFolder", stromItem == null ? 0 : stromItem.Id);
                    cmd.CommandType = CommandType.StoredProcedure;

                    SqlDataReader dataReader = cmd.ExecuteReader();

                    while (dataReader.Read())
                    {
                        // Each row's id is passed to GetIDPerson with the flags false, false,
                        // true, one call per row.
                        IDPerson person = GetIDPerson(dataReader.GetInt32(0), false, false, true);
                        // ParentFolder is set afterwards from the argument, so every person points
                        // at the folder object the caller passed, null included.
                        person.ParentFolder = stromItem;
                        personCollection.Add(person);
                    }

                    dataReader.Close();

                    cmd.Parameters.Clear();
                }
                else
                {
                    // funkce collects the extra columns appended after the eleven base columns
                    // (indexes 0 to 10). Each schema threshold adds its block in order, so the
                    // indexes read in the loop line up only while these blocks keep this sequence.
                    // Example: at version 50 the string is ", CardByte1, CardByte2, Opravneni2,
                    // Zacatek", which gives indexes 11 to 14, and indexes 15 and up are never
                    // read.
                    string funkce = string.Empty;

                    if (_version > 30)
                        funkce = ", CardByte1, CardByte2, Opravneni2";
                    if (_version > 44)
                        funkce = funkce + ", Zacatek";
                    // This branch runs only for version 62 or lower, so this block applies to
                    // version 62 alone.
                    if (_version > 61)
                        funkce = funkce + ", Opravneni3, Pohlavi, Poznamka, Text1, Text2, Cislo1, Cislo2";

                    // Without a folder the ID_Uzel filter is dropped, so the query covers all rows
                    // whose lowest Priznaky bit is clear, sorted by Prijmeni and then Jmeno.
                    if (stromItem == null)
                        cmd = new SqlCommand(string.Format("select IDOsoba, Jmeno, Prijmeni, Titul, OsobniCislo, IsNull(LoginJmeno, ''), Pracoviste, Expirace, IsNull(Opravneni, 0), Priznaky, Funkce{0} from Osoby where (Priznaky & 0x1=0x0) order by Prijmeni, Jmeno", funkce), conn);
                    else
                    {
                        // Only the constant column list is formatted into the text; the folder id
                        // is bound as the @IDUzel parameter.
                        cmd = new SqlCommand(string.Format("select IDOsoba, Jmeno, Prijmeni, Titul, OsobniCislo, IsNull(LoginJmeno, ''), Pracoviste, Expirace, IsNull(Opravneni, 0), Priznaky, Funkce{0} from Osoby where (Priznaky & 0x1=0x0) and (ID_Uzel=@IDUzel) order by Prijmeni, Jmeno", funkce), conn);
                        cmd.Parameters.AddWithValue("@IDUzel", stromItem.Id);
                    }

                    SqlDataReader dataReader = cmd.ExecuteReader();

                    while (dataReader.Read())
                    {
                        // loginName stays an empty string when column 5 is null.
                        string loginName = "";

                        if (!dataReader.IsDBNull(5))
                        {
                            loginName = dataReader.GetString(5);
                        }

                        // Card expiry falls back to 1 January 2004 when the column is null;
                        // LoadIDPerson uses the same fallback.
                        DateTime cardExp = new DateTime(2004, 1, 1);

                        if (!dataReader.IsDBNull(7))
                        {
                            cardExp = dataReader.GetDateTime(7);
                        }

                        int cardByte1 = 0;
                        int cardByte2 = 0;
                        int rights2 = 0;

                        // Indexes 11 to 13 exist only when the version 30 block was appended to
                        // funkce; on older schemas the three values stay 0.
                        if (_version > 30)
                        {
                            cardByte1 = dataReader.GetInt32(11);
                            cardByte2 = dataReader.GetInt32(12);
                            rights2 = dataReader.GetInt32(13);
                        }

                        // PermissionValidFrom stays 1 January 2000 when the schema has no Zacatek
                        // column (version 44 or lower). When the column exists it is read with
                        // GetDateTime, which throws on a null value.
                        DateTime permissionValidFrom = new DateTime(2000, 1, 1);

                        if (_version > 44)
                        {
                            permissionValidFrom = dataReader.GetDateTime(14);
                        }

                        // These fields keep their empty or zero defaults unless the version 62
                        // block at indexes 15 to 21 was selected.
                        int rights3 = 0;
                        Genders gender = Genders.Unknown;
                        string note = string.Empty;
                        string text1 = string.Empty;
                        string text2 = string.Empty;
                        int int1 = 0;
                        int int2 = 0;

                        if (_version > 61)
                        {
                            rights3 = dataReader.GetInt32(15);

                            // The stored gender code maps 1 to Male and 2 to Female; 0 or any
                            // other value becomes Unknown instead of throwing.
                            switch (dataReader.GetInt32(16))
                            {
                                case 1:
                                    gender = Genders.Male;
                                    break;
                                case 2:
                                    gender = Genders.Female;
                                    break;
                                default:
                                    gender = Genders.Unknown;
                                    break;
                            }

                            // Note, Text1 and Text2 are read with GetString, so a null in any of
                            // them throws and ends the whole load through the catch below.
                            note = dataReader.GetString(17);

                            text1 = dataReader.GetString(18);
                            text2 = dataReader.GetString(19);

                            int1 = dataReader.GetInt32(20);
                            int2 = dataReader.GetInt32(21);
                        }

                        // A person whose lowest Priznaky bit is set never reaches this point,
                        // because both query variants filter those rows out.
                        personCollection.Add(new IDPerson(
                            stromItem,
                            dataReader.GetInt32(0), // id
                            dataReader.GetString(1), // name
                            dataReader.GetString(2), // family
                            dataReader.GetString(3), // title
                            dataReader.GetString(4), // personal number
                            loginName,
                            dataReader.GetString(6),    // workplace
                            cardExp,
                            dataReader.GetInt32(8), // rights
                            dataReader.GetInt32(9), // flags
                            dataReader.GetString(10),   // work function
                            cardByte1,
                            cardByte2,
                            rights2,
                            permissionValidFrom,
                            rights3,
                            gender,
                            note,
                            text1,
                            text2,
                            int1,
                            int2));
                    }

                    dataReader.Close();
                }

                // The connection is closed before access groups are loaded, so it is not held open
                // during the per-person calls.
                conn.Close();

                foreach (IDPerson idPerson in personCollection)
                {
                    // One LoadIDAccessGroupCollection call is made per person, so the number of
                    // calls grows with the size of the collection.
                    idPerson.AccessGroups = LoadIDAccessGroupCollection(idPerson);
                }
            }
            catch (Exception ex)
            {
                if (_logFile != null)
                    _logFile.Add(new LogItem(EventLevel.Error, this, "#0073 - LoadIDPersonCollection(IDStromItem stromItem)" + Environment.NewLine + ex.Message));

                // A bare throw keeps the original exception and stack trace; the Error entry only
                // adds the method tag and the message.
                throw;
            }

            return personCollection;
        }

        /// <summary>
        /// Works like the folder overload but keeps only people listed in Osoby_PristSkupiny with
        /// ID_PristSkupina equal to idAccessGroup. On the older schema with stromItem null, it
        /// filters by group alone.
        /// </summary>
        public IDPersonCollection LoadIDPersonCollection(IDFolder stromItem, int idAccessGroup)
        {
            if (_logFile != null)
                _logFile.Add(new LogItem(EventLevel.Verbose, this, "#0074 - LoadIDPersonCollection(IDStromItem stromItem, int idAccessGroup)"));

            IDPersonCollection personCollection = new IDPersonCollection();

            try
            {
                SqlConnection conn = new SqlConnection(_connectionString);
                SqlCommand cmd = conn.CreateCommand();

                conn.Open();

                // The branches, defaults and column indexes match the folder overload; only the
                // filters differ.
                if (_version > 62)
                {
                    cmd.CommandText = "LoadIDPersonCollectionByFolderIdAndAccessGroup";
                    cmd.Parameters.AddWithValue("@IDFolder", stromItem == null ? 0 : stromItem.Id);
                    // The group id travels with the folder id, which is 0 when stromItem is null.
                    cmd.Parameters.AddWithValue("@IDGroup", idAccessGroup);
                    cmd.CommandType = CommandType.StoredProcedure;

                    SqlDataReader dataReader = cmd.ExecuteReader();

                    while (dataReader.Read())
                    {
                        // As in the folder overload, each id goes to GetIDPerson and the caller's
                        // folder is then assigned.
                        IDPerson person = GetIDPerson(dataReader.GetInt32(0), false, false, true);
                        person.ParentFolder = stromItem;
                        personCollection.Add(person);
                    }

                    dataReader.Close();

                    cmd.Parameters.Clear();
                }
                else
                {
                    string funkce = string.Empty;

                    if (_version > 30)
                        funkce = ", CardByte1, CardByte2, Opravneni2";
                    if (_version > 44)
                        funkce = funkce + ", Zacatek";
                    if (_version > 61)
                        funkce = funkce + ", Opravneni3, Pohlavi, Poznamka, Text1, Text2, Cislo1, Cislo2";

                    // Both query variants refer to @IDGroup, so that parameter is added once after
                    // the if/else; only the folder variant also binds @IDUzel.
                    if (stromItem == null)
                        cmd = new SqlCommand(string.Format("select IDOsoba, Jmeno, Prijmeni, Titul, OsobniCislo, IsNull(LoginJmeno, ''), Pracoviste, Expirace, IsNull(Opravneni, 0), Priznaky, Funkce{0} from Osoby where (Priznaky & 0x1=0x0) and (Osoby.IDOsoba in (select ID_Osoba from Osoby_PristSkupiny where ID_PristSkupina = @IDGroup)) order by Prijmeni, Jmeno", funkce), conn);
                    else
                    {
                        cmd = new SqlCommand(string.Format("select IDOsoba, Jmeno, Prijmeni, Titul, OsobniCislo, IsNull(LoginJmeno, ''), Pracoviste, Expirace, IsNull(Opravneni, 0), Priznaky, Funkce{0} from Osoby where (Osoby.Priznaky & 0x1=0x0) and (Osoby.ID_Uzel=@IDUzel) and (Osoby.IDOsoba in (select ID_Osoba from Osoby_PristSkupiny where ID_PristSkupina = @IDGroup)) order by Prijmeni, Jmeno", funkce), conn);
                        cmd.Parameters.AddWithValue("@IDUzel", stromItem.Id);
                    }

                    cmd.Parameters.AddWithValue("@IDGroup", idAccessGroup);

                    SqlDataReader dataReader = cmd.ExecuteReader();

                    while (dataReader.Read())
                    {
                        string loginName = "";

                        if (!dataReader.IsDBNull(5))
                        {
                            loginName = dataReader.GetString(5);
                        }

                        DateTime cardExp = new DateTime(2004, 1, 1);

                        if (!dataReader.IsDBNull(7))
                        {
                            cardExp = dataReader.GetDateTime(7);
                        }

                        int cardByte1 = 0;
                        int cardByte2 = 0;
                        int rights2 = 0;

                        if (_version > 30)
                        {
                            cardByte1 = dataReader.GetInt32(11);
                            cardByte2 = dataReader.GetInt32(12);
                            rights2 = dataReader.GetInt32(13);
                        }

                        DateTime permissionValidFrom = new DateTime(2000, 1, 1);

                        if (_version > 44)
                        {
                            permissionValidFrom = dataReader.GetDateTime(14);
                        }

                        int rights3 = 0;
                        Genders gender = Genders.Unknown;
                        string note = string.Empty;
                        string text1 = string.Empty;
                        string text2 = string.Empty;
                        int int1 = 0;
                        int int2 = 0;

                        // This block is reached only at version 62 and expects non-null values at
                        // indexes 15 to 21.
                        if (_version > 61)
                        {
                            rights3 = dataReader.GetInt32(15);

                            switch (dataReader.GetInt32(16))
                            {
                                case 1:
                                    gender = Genders.Male;
                                    break;
                                case 2:
                                    gender = Genders.Female;
                                    break;
                                default:
                                    gender = Genders.Unknown;
                                    break;
                            }

                            note = dataReader.GetString(17);
                            
                            text1 = dataReader.GetString(18);
                            text2 = dataReader.GetString(19);

                            int1 = dataReader.GetInt32(20);
                            int2 = dataReader.GetInt32(21);
                        }

                        // The arguments follow the folder overload's order: folder, id, base
                        // columns 1 to 10 with loginName and cardExp substituted, then the
                        // version-dependent values.
                        personCollection.Add(new IDPerson(
                            stromItem,
                            dataReader.GetInt32(0),
                            dataReader.GetString(1),
                            dataReader.GetString(2),
                            dataReader.GetString(3),
                            dataReader.GetString(4),
                            loginName,
                            dataReader.GetString(6),
                            cardExp,
                            dataReader.GetInt32(8),
                            dataReader.GetInt32(9),
                            dataReader.GetString(10),
                            cardByte1,
                            cardByte2,
                            rights2,
                            permissionValidFrom,
                            rights3,
                            gender,
                            note,
                            text1,
                            text2,
                            int1,
                            int2));
                    }

                    dataReader.Close();
                }

                conn.Close();

                foreach (IDPerson idPerson in personCollection)
                {
                    // One access group query per returned person, made after the connection above
                    // is closed.
                    idPerson.AccessGroups = LoadIDAccessGroupCollection(idPerson);
                }
            }
            catch (Exception ex)
            {
                if (_logFile != null)
                    _logFile.Add(new LogItem(EventLevel.Error, this, "#0074 - LoadIDPersonCollection(IDStromItem stromItem, int idAccessGroup)" + Environment.NewLine + ex.Message));

                throw;
            }

            return personCollection;
        }

        /// <summary>
        /// Returns a lighter person record by id. On the older schema it returns null when no row
        /// is found; above 62 the result is whatever GetIDPerson returns for the flags false, true,
        /// true.
        /// </summary>
        public IDPerson LoadIDPersonShort(int id)
        {
            if (_logFile != null)
                _logFile.Add(new LogItem(EventLevel.Verbose, this, "#0075 - LoadIDPersonShort(int id)"));

            IDPerson idPerson = null;

            try
            {
                if (_version > 62)
                {
                    // No connection is opened in this branch, and no separate access group load
                    // follows; the whole lookup is delegated.
                    idPerson = GetIDPerson(id, false, true, true);
                }
                else
                {
                    SqlConnection conn = new SqlConnection(_connectionString);
                    SqlCommand cmd = conn.CreateCommand();
                    conn.Open();

                    // Only the version 30 block is appended here, so the reader has base indexes 0
                    // to 7 plus 8 to 10 at most. Later-schema fields such as Zacatek are not
                    // loaded by this method.
                    string funkce = string.Empty;

                    if (_version > 30)
                        funkce = ", CardByte1, CardByte2, Opravneni2";

                    // IDOsoba is selected at index 7, but this overload takes the id from its
                    // argument instead.
                    cmd = new SqlCommand(string.Format("select Jmeno, Prijmeni, Titul, OsobniCislo, IsNull(LoginJmeno, ''), Pracoviste, Expirace, IDOsoba{0} from Osoby where IDOsoba = @ID", funkce), conn);
                    cmd.Parameters.Add(new SqlParameter("@ID", SqlDbType.Int)).Value = id;

                    SqlDataReader dataReader = cmd.ExecuteReader();

                    if (dataReader.Read())
                    {
                        // Fields not read here keep whatever the parameterless IDPerson
                        // constructor gives them.
                        idPerson = new IDPerson();

                        idPerson.Id = id;
                        idPerson.Name = dataReader.GetString(0);
                        idPerson.Family = dataReader.GetString(1);
                        idPerson.Title = dataReader.GetString(2);
                        idPerson.PersonalNumber = dataReader.GetString(3);
                        idPerson.Workplace = dataReader.GetString(5);

                        if (!dataReader.IsDBNull(4))
                        {
                            idPerson.LoginName = dataReader.GetString(4);
                        }

                        // CardExp is overwritten only when the expiry is not null; unlike the
                        // collection loaders, no 1 January 2004 fallback is applied here.
                        if (!dataReader.IsDBNull(6))
                        {
                            idPerson.CardExp = dataReader.GetDateTime(6);
                        }

                        if (_version > 30)
                        {
                            idPerson.CardByte1 = dataReader.GetInt32(8);
                            idPerson.CardByte2 = dataReader.GetInt32(9);
                            idPerson.Rights2 = dataReader.GetInt32(10);
                        }
                    }

                    // Access groups are loaded only when a row was found, while the reader and
                    // connection are still open.
                    if (idPerson != null)
                    {
                        idPerson.AccessGroups = LoadIDAccessGroupCollection(idPerson);
                    }

                    dataReader.Close();
                    conn.Close();
                }
            }
            catch (Exception ex)
            {
                if (_logFile != null)
                    _logFile.Add(new LogItem(EventLevel.Error, this, "#0075 - LoadIDPersonShort(int id)" + Environment.NewLine + ex.Message));

                throw;
            }

            return idPerson;
        }

        /// <summary>
        /// Looks a person up by an exact LoginJmeno match and returns null when none matches. If
        /// several rows share the name, only the first row read is used.
        /// </summary>
        public IDPerson LoadIDPersonShort(string loginName)
        {
            if (_logFile != null)
                _logFile.Add(new LogItem(EventLevel.Verbose, this, "#0076 - LoadIDPersonShort(string loginName)"));

            IDPerson idPerson = null;

            try
            {
                SqlConnection conn = new SqlConnection(_connectionString);
                SqlCommand cmd = conn.CreateCommand();
                conn.Open();

                // Unlike the id overload, this branch needs the connection, because the stored
                // procedure resolves the login name to an id.
                if (_version > 62)
                {
                    cmd.CommandText = "LoadIDPersonByLoginName";
                    cmd.Parameters.AddWithValue("@LoginJmeno", loginName);
                    cmd.CommandType = CommandType.StoredProcedure;

                    SqlDataReader dataReader = cmd.ExecuteReader();

                    // The procedure returns the person id in column 0, which is then handed to
                    // GetIDPerson with the same flags as the id overload.
                    if (dataReader.Read())
                    {
                        idPerson = GetIDPerson(dataReader.GetInt32(0), false, true, true);
                    }

                    dataReader.Close();

                    cmd.Parameters.Clear();
                }
                else
                {
                    // Uses the same short column layout as the id overload: base indexes 0 to 7,
                    // plus 8 to 10 above version 30.
                    string funkce = string.Empty;

                    if (_version > 30)
                        funkce = ", CardByte1, CardByte2, Opravneni2";

                    cmd = new SqlCommand(string.Format("select Jmeno, Prijmeni, Titul, OsobniCislo, IsNull(LoginJmeno, ''), Pracoviste, Expirace, IDOsoba{0} from Osoby where LoginJmeno = @LoginJmeno", funkce), conn);
                    cmd.Parameters.Add(new SqlParameter("@LoginJmeno", SqlDbType.VarChar)).Value = loginName;

                    SqlDataReader dataReader = cmd.ExecuteReader();

                    if (dataReader.Read())
                    {
                        idPerson = new IDPerson();

                        // Here the id comes from index 7, since the caller supplied only the login
                        // name.
                        idPerson.Id = dataReader.GetInt32(7);
                        idPerson.Name = dataReader.GetString(0);
                        idPerson.Family = dataReader.GetString(1);
                        idPerson.Title = dataReader.GetString(2);
                        idPerson.PersonalNumber = dataReader.GetString(3);
                        idPerson.Workplace = dataReader.GetString(5);

                        if (!dataReader.IsDBNull(4))
                        {
                            idPerson.LoginName = dataReader.GetString(4);
                        }

                        if (!dataReader.IsDBNull(6))
                        {
                            idPerson.CardExp = dataReader.GetDateTime(6);
                        }

                        if (_version > 30)
                        {
                            idPerson.CardByte1 = dataReader.GetInt32(8);
                            idPerson.CardByte2 = dataReader.GetInt32(9);
                            idPerson.Rights2 = dataReader.GetInt32(10);
                        }
                    }

                    // Access groups are loaded only for a found person; a null result skips the
                    // call.
                    if (idPerson != null)
                    {
                        idPerson.AccessGroups = LoadIDAccessGroupCollection(idPerson);
                    }

                    dataReader.Close();
                }

                // The connection is closed here for both branches once the reader is done.
                conn.Close();
            }
            catch (Exception ex)
            {
                if (_logFile != null)
                    _logFile.Add(new LogItem(EventLevel.Error, this, "#0076 - LoadIDPersonShort(string loginName)" + Environment.NewLine + ex.Message));

                throw;
            }

            return idPerson;
        }

        /// <summary>
        /// Loads everything, including the portrait, parent folder and access groups.
        /// </summary>
        public void LoadIDPerson(IDPerson item)
        {
            LoadIDPerson(item, true);
        }

        /// <summary>
        /// Leaves parent folder and access group loading switched on and lets the caller choose
        /// only the portrait.
        /// </summary>
        public void LoadIDPerson(IDPerson item, bool loadPortrait)
        {
            LoadIDPerson(item, loadPortrait, true, true);
        }

        /// <summary>
        /// Fills the passed item in place, using item.Id as the key. The optional access group and
        /// parent folder steps run afterwards inside the same using scope, access groups first.
        /// </summary>
        public void LoadIDPerson(IDPerson item, bool loadPortrait, bool loadParentFolder, bool loadAccessGroups)
        {
            if (_logFile != null)
                _logFile.Add(new LogItem(EventLevel.Verbose, this, "#0077 - LoadIDPerson(IDPerson item)"));

            try
            {

                // The using block disposes the connection even if a read throws; the explicit
                // Close at the end is reached only on success.
                using (SqlConnection conn = new SqlConnection(_connectionString))
                {
                    SqlCommand cmd = conn.CreateCommand();
                    conn.Open();

                    // The stored procedure returns the full column set, so indexes 0 to 30 are
                    // read without version checks; indexes 31 to 33 are read only above version
                    // 68.
                    if (_version > 62)
                    {
                        cmd.CommandText = "LoadIDPerson";
                        cmd.Parameters.AddWithValue("@IDOsoba", item.Id);
                        cmd.CommandType = CommandType.StoredProcedure;

                        SqlDataReader dataReader = cmd.ExecuteReader();

                        // When no row comes back, this branch leaves every field of item
                        // unchanged, including Id, while the older path sets Id to 0.
                        if (dataReader.Read())
                        {
                            if (dataReader.IsDBNull(0))
                            {
                                item.LoginName = "";
                            }
                            else
                            {
                                item.LoginName = dataReader.GetString(0);
                            }

                            // A null LoginPassword becomes an empty string, the same way LoginName
                            // is handled.
                            if (dataReader.IsDBNull(1))
                            {
                                item.LoginPassword = "";
                            }
                            else
                            {
                                item.LoginPassword = dataReader.GetString(1);
                            }

                            item.Name = dataReader.GetString(2);
                            item.Family = dataReader.GetString(3);
                            item.Surname = dataReader.GetString(4);
                            item.Title = dataReader.GetString(5);
                            item.Pin = dataReader.GetString(6);
                            item.Workplace = dataReader.GetString(7);
                            item.WorkFunction = dataReader.GetString(8);
                            item.PersonalNumber = dataReader.GetString(9);
                            item.Telephone = dataReader.GetString(10);
                            item.Mobile = dataReader.GetString(11);
                            item.EMail = dataReader.GetString(12);
                            item.HRKey1 = dataReader.GetInt32(13);
                            item.HRKey2 = dataReader.GetInt32(14);
                            item.Flags = dataReader.GetInt32(15);
                            item.Rights = dataReader.GetInt32(16);

                            // IdPortrait 0 means no portrait, and the portrait step below fetches
                            // only when the value is above 0.
                            if (!dataReader.IsDBNull(17))
                            {
                                item.IdPortrait = dataReader.GetInt32(17);
                            }
                            else
                            {
                                item.IdPortrait = 0;
                            }

                            if (!dataReader.IsDBNull(18))
                            {
                                item.CardExp = dataReader.GetDateTime(18);
                            }
                            else
                            {
                                item.CardExp = new DateTime(2004, 1, 1);
                            }

                            // IdFolder is what LoadIDStromItem receives later when
                            // loadParentFolder is true.
                            item.IdFolder = dataReader.GetInt32(19);

                            item.CardByte1 = dataReader.GetInt32(20);
                            item.CardByte2 = dataReader.GetInt32(21);
                            item.Rights2 = dataReader.GetInt32(22);
                            item.PermissionValidFrom = dataReader.GetDateTime(23);
                            item.Rights3 = dataReader.GetInt32(24);

                            switch (dataReader.GetInt32(25))
                            {
                                case 1:
                                    item.Gender = Genders.Male;
                                    break;
                                case 2:
                                    item.Gender = Genders.Female;
                                    break;
                                default:
                                    item.Gender = Genders.Unknown;
                                    break;
                            }

                            item.Note = dataReader.GetString(26);

                            item.Text1 = dataReader.GetString(27);
                            item.Text2 = dataReader.GetString(28);

                            item.Int1 = dataReader.GetInt32(29);
                            item.Int2 = dataReader.GetInt32(30);

                            // The GUID and the two GDPR dates are read only above version 68. A
                            // null date leaves the previous value on item instead of clearing it.
                            if (_version > 68)
                            {
                                item.Guid = dataReader.GetGuid(31);

                                if (!dataReader.IsDBNull(32))
                                    item.GDPR_Agreement = dataReader.GetDateTime(32);

                                if (!dataReader.IsDBNull(33))
                                    item.GDPR_Email = dataReader.GetDateTime(33);
                            }
                        }

                        dataReader.Close();

                        cmd.Parameters.Clear();

                        // With loadPortrait true and IdPortrait 0, neither Portrait nor Status is
                        // touched. With it false, only Status changes and Portrait keeps its
                        // previous value.
                        if (loadPortrait)
                        {
                            if (item.IdPortrait > 0)
                            {
                                item.Portrait = GetPortrait(item.IdPortrait);
                            }
                        }
                        else
                        {
                            item.Status = LoadStatus.WithoutPortrait;
                        }
                    }
                    else
                    {
                        // The same version blocks are appended after twenty base columns (indexes
                        // 0 to 19), so indexes 20 to 22, 23 and 24 to 30 match the version 30, 44
                        // and 62 blocks.
                        string funkce = string.Empty;

                        if (_version > 30)
                            funkce = ", CardByte1, CardByte2, Opravneni2";
                        if (_version > 44)
                            funkce = funkce + ", Zacatek";
                        if (_version > 61)
                            funkce = funkce + ", Opravneni3, Pohlavi, Poznamka, Text1, Text2, Cislo1, Cislo2";

                        // KlicHR1, KlicHR2, Opravneni and ID_Uzel are wrapped in IsNull, so their
                        // GetInt32 reads get 0 instead of throwing.
                        cmd = new SqlCommand(string.Format("select LoginJmeno, LoginHeslo, Jmeno, Prijmeni, RodnePrijmeni, Titul, PIN, Pracoviste, Funkce, OsobniCislo, Telefon, Mobil, EMail, IsNull(KlicHR1,0), IsNull(KlicHR2,0), Priznaky, IsNull(Opravneni,0), ID_Fotka, Expirace, IsNull(ID_Uzel,0){0} from Osoby where IDOsoba=@IDOsoba", funkce), conn);
                        cmd.Parameters.AddWithValue("@IDOsoba", item.Id);
                        SqlDataReader dataReader = cmd.ExecuteReader();

                        if (dataReader.Read())
                        {
                            if (dataReader.IsDBNull(0))
                            {
                                item.LoginName = "";
                            }
                            else
                            {
                                item.LoginName = dataReader.GetString(0);
                            }

                            if (dataReader.IsDBNull(1))
                            {
                                item.LoginPassword = "";
                            }
                            else
                            {
                                item.LoginPassword = dataReader.GetString(1);
                            }

                            item.Name = dataReader.GetString(2);
                            item.Family = dataReader.GetString(3);
                            item.Surname = dataReader.GetString(4);
                            item.Title = dataReader.GetString(5);
                            item.Pin = dataReader.GetString(6);
                            item.Workplace = dataReader.GetString(7);
                            item.WorkFunction = dataReader.GetString(8);
                            item.PersonalNumber = dataReader.GetString(9);
                            item.Telephone = dataReader.GetString(10);
                            item.Mobile = dataReader.GetString(11);
                            item.EMail = dataReader.GetString(12);
                            item.HRKey1 = dataReader.GetInt32(13);
                            item.HRKey2 = dataReader.GetInt32(14);
                            item.Flags = dataReader.GetInt32(15);
                            item.Rights = dataReader.GetInt32(16);

                            if (!dataReader.IsDBNull(17))
                            {
                                item.IdPortrait = dataReader.GetInt32(17);
                            }
                            else
                            {
                                item.IdPortrait = 0;
                            }

                            if (!dataReader.IsDBNull(18))
                            {
                                item.CardExp = dataReader.GetDateTime(18);
                            }
                            else
                            {
                                item.CardExp = new DateTime(2004, 1, 1);
                            }

                            // IdFolder is 0 when ID_Uzel is null, because of the IsNull in the
                            // select.
                            item.IdFolder = dataReader.GetInt32(19);

                            if (_version > 30)
                            {
                                item.CardByte1 = dataReader.GetInt32(20);
                                item.CardByte2 = dataReader.GetInt32(21);
                                item.Rights2 = dataReader.GetInt32(22);
                            }

                            if (_version > 44)
                            {
                                item.PermissionValidFrom = dataReader.GetDateTime(23);
                            }

                            // The version 62 fields are read here, and a null in any of them
                            // throws.
                            if (_version > 61)
                            {
                                item.Rights3 = dataReader.GetInt32(24);

                                switch (dataReader.GetInt32(25))
                                {
                                    case 1:
                                        item.Gender = Genders.Male;
                                        break;
                                    case 2:
                                        item.Gender = Genders.Female;
                                        break;
                                    default:
                                        item.Gender = Genders.Unknown;
                                        break;
                                }

                                item.Note = dataReader.GetString(26);

                                item.Text1 = dataReader.GetString(27);
                                item.Text2 = dataReader.GetString(28);

                                item.Int1 = dataReader.GetInt32(29);
                                item.Int2 = dataReader.GetInt32(30);
                            }
                        }
                        else
                        {
                            // A missing row is reported by setting item.Id to 0; the portrait,
                            // group and folder steps below still run for that item.
                            item.Id = 0;
                        }

                        dataReader.Close();

                        if (loadPortrait)
                        {
                            if (item.IdPortrait > 0)
                            {
                                // The same command object is reused for the portrait query on the
                                // still open connection.
                                cmd.CommandText = "select Foto from Fotky where IDFotka=@IDFotka";
                                cmd.Parameters.AddWithValue("@IDFotka", item.IdPortrait);

                                // ExecuteScalar returns the first column of the first row, here
                                // the Foto bytes; when no Fotky row matches it returns null, so
                                // Portrait becomes null.
                                item.Portrait = (byte[])cmd.ExecuteScalar();
                            }
                        }
                        else
                        {
                            item.Status = LoadStatus.WithoutPortrait;
                        }
                    }

                    // These loads sit outside the version branches, so both paths share them, and
                    // they run before the using block disposes the connection.
                    if (loadAccessGroups)
                    {
                        item.AccessGroups = LoadIDAccessGroupCollection(item);
                    }

                    if (loadParentFolder)
                    {
                        // LoadIDStromItem gets whatever IdFolder holds at this point, which on the
                        // older path is 0 when ID_Uzel was null.
                        item.ParentFolder = LoadIDStromItem(item.IdFolder);
                    }

                    conn.Close();
                }
            }
            catch (Exception ex)
            {
                if (_logFile != null)
                    _logFile.Add(new LogItem(EventLevel.Error, this, "#0077 - LoadIDPerson(IDPerson item)" + Environment.NewLine + ex.Message));

                throw;
            }
        }

        /// <summary>
        /// Updates CardByte1 and CardByte2 for one person. On schema version 30 or lower it does
        /// nothing and raises no error, although the Verbose entry is still written.
        /// </summary>
        public void SetCardBytes(
            int idPerson,
            int cardByte1,
            int cardByte2)
        {
            if (_logFile != null)
                _logFile.Add(new LogItem(EventLevel.Verbose, this, "#0078 - SetCardBytes(int idPerson, int cardByte1, int cardByte2)"));

            if (_version > 30)
            {
                SqlConnection conn = new SqlConnection(_connectionString);
                SqlCommand cmd = new SqlCommand();
                cmd.Connection = conn;
                cmd.CommandType = CommandType.Text;

                // The affected-row count from ExecuteNonQuery is ignored, so an unknown idPerson
                // changes nothing and raises no error.
                cmd.CommandText = "update Osoby set CardByte1 = @CardByte1, CardByte2 = @CardByte2 where IDOsoba = @IdOsoba";

                cmd.Parameters.AddWithValue("@CardByte1", cardByte1);
                cmd.Parameters.AddWithValue("@CardByte2", cardByte2);
                cmd.Parameters.AddWithValue("@IdOsoba", idPerson);

                try
                {
                    conn.Open();
                    cmd.ExecuteNonQuery();
                    conn.Close();
                }
                catch (Exception ex)
                {
                    if (_logFile != null)
                        _logFile.Add(new LogItem(EventLevel.Error, this, "#0078 - SetCardBytes(int idPerson, int cardByte1, int cardByte2)" + Environment.NewLine + ex.Message));

                    throw;
                }
            }
        }

        /// <summary>
        /// Forwards with containDeleted set to true; the catch rethrows unchanged, so callers see
        /// the same exception as from the two-argument overload.
        /// </summary>
        public List<int> FindIDPersonByKlicHR1(int klicHR1)
        {
            try
            {
                return FindIDPersonByKlicHR1(klicHR1, true);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Returns the ids of all Osoby rows with the given KlicHR1. The list may be empty or hold
        /// several ids, so callers must handle both.
        /// </summary>
        public List<int> FindIDPersonByKlicHR1(int klicHR1, bool containDeleted)
        {
            if (_logFile != null)
                _logFile.Add(new LogItem(EventLevel.Verbose, this, "#0079 - FindIDPersonByKlicHR1(int klicHR1)"));

            List<int> personList = new List<int>();

            try
            {
                using (SqlConnection conn = new SqlConnection(_connectionString))
                {
                    SqlCommand cmd = conn.CreateCommand();

                    // With containDeleted true every matching row is returned; with it false, rows
                    // whose lowest Priznaky bit is set are dropped.
                    if (containDeleted)
                        cmd.CommandText = "select IDOsoba from Osoby where KlicHR1=@KlicHR1";
                    else
                        cmd.CommandText = "select IDOsoba from Osoby where KlicHR1=@KlicHR1 and Priznaky & 0x01 = 0x00";

                    conn.Open();

                    cmd.Parameters.Add(new SqlParameter("@KlicHR1", SqlDbType.Int)).Value = klicHR1;

                    SqlDataReader dataReader = cmd.ExecuteReader();

                    while (dataReader.Read())
                    {
                        // Only ids are collected; no IDPerson objects are built here.
                        personList.Add(dataReader.GetInt32(0));
                    }

                    dataReader.Close();

                    conn.Close();
                }
            }
            catch (Exception ex)
            {
                if (_logFile != null)
                    _logFile.Add(new LogItem(EventLevel.Error, this, "#0079 - FindIDPersonByKlicHR1(int klicHR1)" + Environment.NewLine + ex.Message));

                throw;
            }

            return personList;
        }

        /// <summary>
        /// Overwrites KlicHR1 for one person with no schema version check. As in SetCardBytes, a
        /// missing idPerson updates no rows and raises nothing.
        /// </summary>
        public void SetKlicHR1(int idPerson, int klicHR1)
        {
            if (_logFile != null)
                _logFile.Add(new LogItem(EventLevel.Verbose, this, "#007A - SetKlicHR1(int idPerson, int klicHR1)"));

            try
            {
                SqlConnection conn = new SqlConnection(_connectionString);
                SqlCommand cmd = new SqlCommand();

                cmd.Connection = conn;

                conn.Open();

                cmd.CommandText = "update Osoby set KlicHR1 = @KlicHR1 where IDOsoba = @IDOsoba";

                // Parameters are bound by name, so the order they are added in need not match
                // their order in the statement.
                cmd.Parameters.Add(new SqlParameter("@IDOsoba", SqlDbType.Int)).Value = idPerson;
                cmd.Parameters.Add(new SqlParameter("@KlicHR1", SqlDbType.Int)).Value = klicHR1;

                cmd.ExecuteNonQuery();

                conn.Close();
            }
            catch (Exception ex)
            {
                if (_logFile != null)
                    _logFile.Add(new LogItem(EventLevel.Error, this, "#007A - SetKlicHR1(int idPerson, int klicHR1)" + Environment.NewLine + ex.Message));

                throw;
            }
        }

        #endregion Methods
    }
}
