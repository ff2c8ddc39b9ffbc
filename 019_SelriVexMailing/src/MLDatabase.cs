/*
 * Holds the connection string and schema version for one database, and maps its tables and stored
 * procedures onto domain objects such as IDCard, IDFile, EHSContract, EHSPlace and IDFolder. Open
 * must run first: it reads the Verze row of Promenne into _version, and many methods branch on
 * that value to choose a procedure, a column list, or whether to run at all. Each method opens its
 * own SqlConnection, reads rows by column ordinal and closes the connection, so calls share only
 * _version and _connectionString. Methods guarded by _EHSminDatabaseVersion return null, or save
 * nothing, while _version is below it.
 */
using System;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using VallaFen.Core;

namespace SelriVex.Mailing
{
    public partial class MLDatabase
    {
        /// <summary>
        /// Minimum database version for support of EHS places extension
        /// </summary>
        public static int _EHSminDatabaseVersionPlaceExtension = 76;

        /// <summary>
        /// Minimum database version for support of EHS ubsystem
        /// </summary>
        public static int _EHSminDatabaseVersion = 64;

        /// <summary>
        /// Stores database version data
        /// </summary>
        private int _version;

        /// <summary>
        /// Database version value
        /// </summary>
        public int Version { get { return _version; } }

        /// <summary>
        /// Stores database connectionString
        /// </summary>
        private string _connectionString = string.Empty;

        #region Constructors and destructors
        /// <summary>
        /// Creates an instance of <c>MLDatebase</c> class 
        /// with the specified connection string.
        /// </summary>
        /// <param name="connectionString">The connection string to a Mailing Administrator database.</param>
        public MLDatabase(string connectionString)
        {
            // The constructor only stores the string and opens no connection. _version stays 0
            // until Open runs, so every version-dependent method behaves as it would for the
            // oldest schema until then.
            _connectionString = connectionString;
        }

        /// <summary>
        /// Gets the Mailing Administrator database connection string.
        /// </summary>
        public string ConnectionString { get { return _connectionString; } }
        #endregion

        #region Workplace permissions
        /// <summary>
        /// Loads the list of workplace relationships for the specified contract
        /// </summary>
        /// <param name="idContract">id of the contract</param>
        /// <returns>List of relationships</returns>
        internal List<Relationship> IDAttendantWorkplace_EHSContractLoad_Workplace(int idContract)
        {
            // Stays null when _version is below _EHSminDatabaseVersion. Callers therefore get null
            // for an unsupported schema but an empty list for a contract with no rows.
            List<Relationship> retVal = null;
            try
            {
                if (_version >= _EHSminDatabaseVersion)
                {
                    using (SqlConnection sqlconnection = new SqlConnection(_connectionString))
                    {

                        SqlCommand sqlcommand = sqlconnection.CreateCommand();
                        sqlcommand.CommandType = System.Data.CommandType.StoredProcedure;
                        sqlcommand.CommandText = "ehsLoadNavsteva_PracovisteObsluhy_Navsteva";
                        sqlcommand.Parameters.AddWithValue("@Id_Navsteva", idContract);

                        sqlconnection.Open();
                        SqlDataReader sqlreader = sqlcommand.ExecuteReader();
                        retVal = new List<Relationship>();
                        while (sqlreader.Read())
                        {
                            // Each row becomes one Relationship built from the first two integer
                            // columns, in the order the procedure returns them.
                            retVal.Add(new Relationship(sqlreader.GetInt32(0), sqlreader.GetInt32(1)));
                        }
                        sqlreader.Close();
                        sqlconnection.Close();
                    }
                }
            }
            catch
            {
                // The bare throw rethrows with the original stack trace. The SqlException or cast
                // error reaches the caller unchanged.
                throw;
            }

            return retVal;
        }


        /// <summary>
        /// Loads the specified catering point
        /// </summary>
        /// <param name="ID">Workplace id</param>
        /// <param name="loadIDOsobaList">Specifies whether to load persons list</param>
        /// <returns>Record from the database parsed as an IDAttendantWorkplace item</returns>
        internal IDAttendantWorkplace LoadIDAttendanceWorkplace(int ID, bool loadIDOsobaList)
        {
            // Stays null when no workplace row matches the id.
            IDAttendantWorkplace retVal = null;
            try
            {
                SqlConnection sqlconnection = new SqlConnection(_connectionString);
                SqlCommand sqlcommand = new SqlCommand();
                sqlcommand.Connection = sqlconnection;
                sqlconnection.Open();
                // GetPracovisteObsluhy is called for any _version. Only the optional person list
                // below depends on the schema.
                sqlcommand.CommandText = "GetPracovisteObsluhy";
                sqlcommand.CommandType = System.Data.CommandType.StoredProcedure;
                sqlcommand.Parameters.AddWithValue("@IDPracovisteObsluhy", ID);
                SqlDataReader sqlreader = sqlcommand.ExecuteReader();
                if (sqlreader.Read())
                {
                    retVal = new IDAttendantWorkplace(sqlreader.GetInt32(0), // ID
                                        sqlreader.GetString(1),		// name
                                        sqlreader.GetString(2),		// notes
                                        sqlreader.GetInt32(3));		// flags

                    // The person list is loaded only above version 80 and only when the caller
                    // asks for it. Otherwise Id_PersonList is left as the constructor set it.
                    if (_version > 80)
                    {
                        if (loadIDOsobaList)
                        {
                            List<Link> list_Link = new List<Link>();
                            // This opens a second connection while this reader is still open. With
                            // _EHSminDatabaseVersion at its initial 64, any version above 80
                            // passes that method's guard, so list_id comes back as a list rather
                            // than null.
                            List<int> list_id = IDOsobaGetIdList_idAttendantWorkplace(retVal.Id);
                            foreach (int id in list_id)
                            {
                                // Each person id is wrapped in a Link that holds only that id.
                                list_Link.Add(new Link(id));
                            }
                            retVal.Id_PersonList = list_Link;
                        }
                    }
                }
                sqlreader.Close();
                sqlconnection.Close();
            }
            catch (Exception)
            {
                throw;
            }
            return retVal;
        }


        /// <summary>
        /// Loads the list of persons ids for the specified idAttendantWorkplace (catering point)
        /// </summary>
        /// <param name="idAttendantWorkplace">id of the catering point</param>
        /// <returns>List of ids</returns>
        internal List<int> IDOsobaGetIdList_idAttendantWorkplace(int idAttendantWorkplace)
        {
            // Null when _version is below _EHSminDatabaseVersion; an empty list when the catering
            // point has no persons.
            List<int> retVal = null;
            try
            {
                if (_version >= _EHSminDatabaseVersion)
                {
                    using (SqlConnection sqlconnection = new SqlConnection(_connectionString))
                    {

                        SqlCommand sqlcommand = sqlconnection.CreateCommand();
                        sqlcommand.CommandType = System.Data.CommandType.StoredProcedure;
                        sqlcommand.CommandText = "LoadPracovisteObsluhy_Osoby_Osoba";
                        sqlcommand.Parameters.AddWithValue("@Id_PracovisteObsluhy", idAttendantWorkplace);

                        sqlconnection.Open();
                        SqlDataReader sqlreader = sqlcommand.ExecuteReader();
                        retVal = new List<int>();
                        while (sqlreader.Read())
                        {
                            // Only column 0, the person id, is read from each row.
                            retVal.Add(sqlreader.GetInt32(0));
                        }
                        sqlconnection.Close();
                    }
                }
            }
            catch
            {
                throw;
            }

            return retVal;
        }

        #endregion Workplace permissions

        #region ID cards

        /// <summary>
        /// Loads a list of all ID cards
        /// </summary>
        /// <param name="includeDeleted">Specifies whether to include deleted ID cards.</param>
        /// <returns>List of <c>IDCard</c> objects</returns>
        internal List<IDCard> LoadIDCardCollection(bool includeDeleted)
        {
            // The list is created up front, so a query that returns no rows gives an empty list
            // rather than null.
            List<IDCard> retVal = new List<IDCard>();
            try
            {
                SqlConnection sqlconnection = new SqlConnection(_connectionString);
                SqlCommand sqlcommand = new SqlCommand();
                sqlcommand.Connection = sqlconnection;
                sqlconnection.Open();
                // includeDeleted and Version > 53 produce four query texts. The newer texts add
                // ValidityIndex, DataWritten, KeyType and PlainData as ordinals 9 to 12, and keep
                // ordinals 0 to 8 the same, so one reading loop serves all four.
                if (includeDeleted)
                {
                    sqlcommand.CommandText = "select ID_Osoba, Kod, Cislo, PriznakKarty=Karty.Priznaky, Prijmeni, Jmeno, Titul, IDKarta, OsobniCislo "
                                                + "from Karty left join Osoby on Osoby.IDOsoba=Karty.ID_Osoba "
                                                + "order by Karty.Cislo, Karty.Kod";
                    if (Version > 53)
                    {
                        sqlcommand.CommandText = "select ID_Osoba, Kod, Cislo, PriznakKarty=Karty.Priznaky, Prijmeni, Jmeno, Titul, IDKarta, OsobniCislo, "
                                                + "[ValidityIndex], [DataWritten], [KeyType], [PlainData] from Karty left join Osoby on Osoby.IDOsoba=Karty.ID_Osoba order by Karty.Cislo, Karty.Kod";
                    }
                }
                else
                {
                    // The filter drops cards whose lowest flag bit is set. For example, Priznaky 3
                    // gives 3 & 1 = 1 and is excluded, while 2 gives 0 and is kept. In T-SQL, &
                    // binds tighter than <>, so the test needs no extra parentheses.
                    sqlcommand.CommandText = "select ID_Osoba, Kod, Cislo, PriznakKarty=Karty.Priznaky, Prijmeni, Jmeno, Titul, IDKarta, OsobniCislo "
                                                + "from Karty left join Osoby on Osoby.IDOsoba=Karty.ID_Osoba where (Karty.Priznaky & 0x01 <> 0x01) "
                                                + "order by Karty.Cislo, Karty.Kod";
                    if (Version > 53)
                    {
                        sqlcommand.CommandText = "select ID_Osoba, Kod, Cislo, PriznakKarty=Karty.Priznaky, Prijmeni, Jmeno, Titul, IDKarta, OsobniCislo, "
                                                + "[ValidityIndex], [DataWritten], [KeyType], [PlainData] from Karty left join Osoby on Osoby.IDOsoba=Karty.ID_Osoba where (Karty.Priznaky & 0x01 <> 0x01) order by Karty.Cislo, Karty.Kod";
                    }
                }
                SqlDataReader sqlreader = sqlcommand.ExecuteReader();
                while (sqlreader.Read())
                {
                    IDCard idcard = new IDCard();
                    // IDKarta sits at ordinal 7, after the person columns, so the card id is read
                    // out of sequence.
                    idcard.Id = sqlreader.GetInt32(7);
                    // Because of the left join, the person columns are NULL for a card with no
                    // owner. Such a card gets IDPerson 0, and empty strings are passed in place of
                    // the name parts.
                    if (!sqlreader.IsDBNull(0))
                    {
                        idcard.IDPerson = sqlreader.GetInt32(0);
                    }
                    else
                    {
                        idcard.IDPerson = 0;
                    }
                    idcard.Code = IDCardCode.FromString(sqlreader.GetString(1));
                    idcard.Text = sqlreader.GetString(2);
                    idcard.Flags = sqlreader.GetInt32(3);
                    string surname = string.Empty;
                    string name = string.Empty;
                    string title = string.Empty;
                    string pin = string.Empty;
                    if (!sqlreader.IsDBNull(4))
                    {
                        surname = sqlreader.GetString(4);
                    }
                    if (!sqlreader.IsDBNull(5))
                    {
                        name = sqlreader.GetString(5);
                    }
                    if (!sqlreader.IsDBNull(6))
                    {
                        title = sqlreader.GetString(6);
                    }
                    if (!sqlreader.IsDBNull(8))
                    {
                        pin = sqlreader.GetString(8);
                    }
                    // IDPerson.IDPersonText combines the surname, name, title and the ordinal-8
                    // OsobniCislo value, passed as pin, into the display text stored on the card.
                    idcard.PersonText = IDPerson.IDPersonText(surname, name, title, pin);
                    if (Version > 53)
                    {
                        if (!sqlreader.IsDBNull(9))
                            idcard.ValidityIndex = sqlreader.GetInt32(9);
                        if (!sqlreader.IsDBNull(10))
                            idcard.DataWritten = sqlreader.GetDateTime(10);
                        if (!sqlreader.IsDBNull(11))
                            idcard.KeyType = ((byte[])sqlreader.GetValue(11))[0];
                        if (!sqlreader.IsDBNull(12))
                            idcard.PlainData = (byte[])sqlreader.GetValue(12);
                    }

                    // Changed is cleared after every assignment above, so a freshly loaded card
                    // starts out marked as unchanged.
                    idcard.Changed = false;
                    retVal.Add(idcard);
                }
                sqlreader.Close();
                sqlconnection.Close();
            }
            catch (Exception)
            {
                throw;
            }
            return retVal;
        }

        #endregion

        #region Promenna methods

        /// <summary>
        /// Saves the contract status to the database
        /// </summary>
        /// <param name="item">The <c>EHSContractStatus</c> item to save.</param>
        /// <param name="loggedInUserId">The id of the logged in person.</param>
        internal void EHSContractStatusSave(EHSContractStatus item, int loggedInUserId)
        {
            try
            {
                // When _version is below _EHSminDatabaseVersion, the method returns without
                // touching the database or item.Id.
                if (_version >= _EHSminDatabaseVersion)
                {
                    using (SqlConnection sqlconnection = new SqlConnection(_connectionString))
                    {
                        SqlCommand sqlcommand = sqlconnection.CreateCommand();
                        sqlcommand.CommandType = System.Data.CommandType.StoredProcedure;
                        sqlcommand.CommandText = "ehsSaveNavsteva_NavstevaStav";
                        sqlcommand.Parameters.AddWithValue("@IdNavsteva_NavstevaStav", item.Id);
                        sqlcommand.Parameters.AddWithValue("@Id_Navsteva", item.Id_EHSContract);
                        sqlcommand.Parameters.AddWithValue("@Id_Osoba", item.Id_Person);
                        // The status enum is sent as its integer value.
                        sqlcommand.Parameters.AddWithValue("@Id_Stav", (int)item.EHSStatus);
                        sqlcommand.Parameters.AddWithValue("@DatumACas", item.DateTime);
                        sqlcommand.Parameters.AddWithValue("@Poznamka", item.Description);
                        sqlcommand.Parameters.AddWithValue("@Priznaky", item.Flags);
                        sqlcommand.Parameters.AddWithValue("@ID_USR", loggedInUserId);
                        // This parameter captures the procedure's RETURN result, which is copied
                        // into item.Id after execution. For example, a RETURN of 57 leaves item.Id
                        // at 57.
                        sqlcommand.Parameters.Add("@RETURN_VALUE", System.Data.SqlDbType.Int).Direction = System.Data.ParameterDirection.ReturnValue;

                        sqlconnection.Open();
                        sqlcommand.ExecuteNonQuery();

                        item.Id = (int)sqlcommand.Parameters["@RETURN_VALUE"].Value;
                        sqlconnection.Close();
                    }
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Reads the description of the specified promenna entry, creating the entry if it does not exist.
        /// </summary>
        /// <param name="nazev">The name of the entry.</param>
        /// <param name="defaultDescription">The default description.</param>
        /// <returns></returns>
        internal object ReadPromennaDescription(string nazev, string defaultDescription)
        {
            // Starts as the default description, which is what the method returns when the entry
            // has to be created.
            object retVal = defaultDescription;
            try
            {
                SqlConnection sqlconnection = new SqlConnection(_connectionString);
                SqlCommand sqlcommand = new SqlCommand();
                sqlcommand.Connection = sqlconnection;
                sqlconnection.Open();
                // IsNull turns a NULL Popis into an empty string, so GetString below never sees
                // NULL.
                sqlcommand.CommandText = "select P = IsNull(Popis,'') from Promenne where Nazev=@Nazev";
                sqlcommand.Parameters.Add("@Nazev", System.Data.SqlDbType.VarChar).Value = nazev;
                SqlDataReader sqlreader = sqlcommand.ExecuteReader();
                // A missing entry is inserted with Hodnota 0 and the default description. The
                // reader is closed first because the connection cannot run the insert while it is
                // open, and the @Nazev parameter from the select is reused.
                if (!sqlreader.Read())
                {
                    sqlreader.Close();
                    sqlcommand.CommandText = "insert into Promenne (Nazev, Hodnota, Popis) values (@Nazev, 0, @Popis)";
                    sqlcommand.Parameters.AddWithValue("@Popis", defaultDescription);
                    sqlcommand.ExecuteNonQuery();
                }
                else
                {
                    // Both paths return a string inside the object result: either the stored
                    // description or the default.
                    retVal = sqlreader.GetString(0);
                    sqlreader.Close();
                }
                sqlconnection.Close();
            }
            catch (Exception)
            {
                throw;
            }
            return retVal;
        }

        /// <summary>
        /// Reads the numerical value of the specified promenna entry, creating the entry if it does not exist.
        /// </summary>
        /// <param name="nazev">The name of the entry.</param>
        /// <param name="defaultValue">The default numerical value.</param>
        /// <returns></returns>
        internal object ReadPromennaValue(string nazev, int defaultValue)
        {
            object retVal = defaultValue;
            try
            {
                using (SqlConnection sqlconnection = new SqlConnection(_connectionString))
                {
                    using (SqlCommand sqlcommand = sqlconnection.CreateCommand())
                    {
                        sqlconnection.Open();
                        sqlcommand.CommandText = "select Hodnota from Promenne where Nazev=@Nazev";
                        sqlcommand.Parameters.Add("@Nazev", System.Data.SqlDbType.VarChar).Value = nazev;
                        SqlDataReader sqlreader = sqlcommand.ExecuteReader();
                        // A missing entry is inserted with the default value and an empty
                        // description, reusing @Nazev from the select. For example, name "X" with
                        // default 5 inserts ("X", 5, "") and returns 5.
                        if (!sqlreader.Read())
                        {
                            sqlreader.Close();
                            sqlcommand.CommandText = "insert into Promenne (Nazev, Hodnota, Popis) values (@Nazev, @Hodnota, '')";
                            sqlcommand.Parameters.AddWithValue("@Hodnota", defaultValue);
                            sqlcommand.ExecuteNonQuery();
                        }
                        else
                        {
                            // GetInt32 requires Hodnota to be a non-NULL integer; a NULL there
                            // throws and is passed on by the catch.
                            retVal = sqlreader.GetInt32(0);
                            sqlreader.Close();
                            // Returning inside the using blocks still disposes the command and the
                            // connection, so skipping the Close call on this path does not leave
                            // the connection open.
                            return retVal;
                        }
                        sqlconnection.Close();
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
            return retVal;
        }

        #endregion

        #region Opravneni

        /// <summary>
        /// Gets the cards that contain specified user as owner
        /// </summary>
        /// <param name="user">The owner of cards.</param>
        /// <returns>List of cards assigned to the specified user</returns>
        internal List<IDCard> GetAssignedCards(IDPerson user)
        {
            // Returns an empty list, not null, when the version is below 36 or when the person has
            // no cards.
            List<IDCard> cards = new List<IDCard>();
            if (_version >= 36)
            {
                SqlConnection sqlconnection = new SqlConnection(_connectionString);
                SqlCommand sqlcommand = new SqlCommand();
                sqlcommand.Connection = sqlconnection;
                try
                {
                    sqlconnection.Open();
                    sqlcommand.CommandType = System.Data.CommandType.StoredProcedure;
                    sqlcommand.CommandText = "GetKarty_Osoba";
                    // A null user throws NullReferenceException here, and the catch passes it on.
                    sqlcommand.Parameters.AddWithValue("@IdOsoba", user.Id);
                    SqlDataReader sqlreader = sqlcommand.ExecuteReader();
                    while (sqlreader.Read())
                    {
                        IDCard card = new IDCard();
                        // GetKarty_Osoba uses a different layout from LoadIDCardCollection: card
                        // id at 0, owner at 1, and code, text and flags at 2 to 4. Above version
                        // 53 the four card-data columns follow at 5 to 8.
                        card.Id = sqlreader.GetInt32(0);
                        card.IDPerson = sqlreader.GetInt32(1);
                        card.Code = IDCardCode.FromString(sqlreader.GetString(2));
                        card.Text = sqlreader.GetString(3);
                        card.Flags = sqlreader.GetInt32(4);
                        if (_version > 53)
                        {
                            if (!sqlreader.IsDBNull(5))
                                card.ValidityIndex = sqlreader.GetInt32(5);
                            if (!sqlreader.IsDBNull(6))
                                card.DataWritten = sqlreader.GetDateTime(6);
                            if (!sqlreader.IsDBNull(7))
                                card.KeyType = ((byte[])sqlreader.GetValue(7))[0];
                            if (!sqlreader.IsDBNull(8))
                                card.PlainData = (byte[])sqlreader.GetValue(8);
                        }
                        card.Changed = false;
                        cards.Add(card);
                    }
                    sqlconnection.Close();
                }
                catch (Exception)
                {
                    throw;
                }
            }
            return cards;
        }

        /// <summary>
        /// Loads the ids of all EHS contracts which were stored to the database 
        /// and which satisfy the criteria passed as parameters.
        /// </summary>
        /// <param name="deleted">Specifies whether to include deleted contracts.</param>
        /// <param name="opened">Specifies whether to include open contracts.</param>
        /// <param name="loggedInUserId">The id of the logged in user.</param>
        /// <returns>A <c>List</c> of contract ids.</returns>
        public List<int> EHSContractGetIdList(bool deleted, bool opened, int loggedInUserId)
        {
            // Null when the EHS schema is not present; otherwise a list of contract ids, possibly
            // empty.
            List<int> retVal = null;
            try
            {
                if (_version >= _EHSminDatabaseVersion)
                {
                    using (SqlConnection sqlconnection = new SqlConnection(_connectionString))
                    {

                        SqlCommand sqlcommand = sqlconnection.CreateCommand();
                        sqlcommand.CommandType = System.Data.CommandType.StoredProcedure;
                        sqlcommand.CommandText = "ehsGetListIdNavsteva";
                        // Both filters are sent to the procedure as the integers 1 or 0, together
                        // with the logged-in user id.
                        sqlcommand.Parameters.AddWithValue("@Smazane", (deleted ? 1 : 0));
                        sqlcommand.Parameters.AddWithValue("@Otevrene", (opened ? 1 : 0));
                        sqlcommand.Parameters.AddWithValue("@ID_USR", loggedInUserId);

                        sqlconnection.Open();
                        SqlDataReader sqlreader = sqlcommand.ExecuteReader();
                        retVal = new List<int>();
                        while (sqlreader.Read())
                        {
                            retVal.Add(sqlreader.GetInt32(0));
                        }
                        sqlconnection.Close();
                    }
                }
            }
            catch
            {
                throw;
            }

            return retVal;
        }
        #endregion

        #region Places workplaces

        /// <summary>
        /// Loads the list of places ids for the specified idContract
        /// </summary>
        /// <param name="idContract">id of the contract</param>
        /// <returns>List of ids</returns>
        public List<int> EHSMistoGetIdList_idNavsteva(int idContract)
        {
            // No version check guards this call, so ehsLoadNavsteva_Misto_Misto always runs. The
            // result is an empty list, never null, unless the call throws.
            List<int> retVal = null;
            try
            {
                using (SqlConnection sqlconnection = new SqlConnection(_connectionString))
                {

                    SqlCommand sqlcommand = sqlconnection.CreateCommand();
                    sqlcommand.CommandType = System.Data.CommandType.StoredProcedure;
                    sqlcommand.CommandText = "ehsLoadNavsteva_Misto_Misto";
                    sqlcommand.Parameters.AddWithValue("@Id_Navsteva", idContract);

                    sqlconnection.Open();
                    SqlDataReader sqlreader = sqlcommand.ExecuteReader();
                    retVal = new List<int>();
                    while (sqlreader.Read())
                    {
                        // Only column 0, the place id, is read from each row.
                        retVal.Add(sqlreader.GetInt32(0));
                    }
                    sqlconnection.Close();
                }
            }
            catch
            {
                throw;
            }

            return retVal;
        }

        /// <summary>
        /// Loads the list of persons ids for the specified workplace (place)
        /// </summary>
        /// <param name="idPlace">id of the place</param>
        /// <returns>List of ids</returns>
        public List<int> IDOsobaGetIdList_idMisto(int idPlace)
        {
            // No version check guards this call either. The result is an empty list when the place
            // has no persons.
            List<int> retVal = null;
            try
            {
                using (SqlConnection sqlconnection = new SqlConnection(_connectionString))
                {

                    SqlCommand sqlcommand = sqlconnection.CreateCommand();
                    sqlcommand.CommandType = System.Data.CommandType.StoredProcedure;
                    sqlcommand.CommandText = "ehsLoadMisto_Osoby_Osoba";
                    sqlcommand.Parameters.AddWithValue("@Id_Misto", idPlace);

                    sqlconnection.Open();
                    SqlDataReader sqlreader = sqlcommand.ExecuteReader();
                    retVal = new List<int>();
                    while (sqlreader.Read())
                    {
                        retVal.Add(sqlreader.GetInt32(0));
                    }
                    sqlconnection.Close();
                }
            }
            catch
            {
                throw;
            }

            return retVal;
        }

        #endregion


        #region Files

        /// <summary>
        /// Gets the file from the database.
        /// </summary>
        /// <param name="id">The file id.</param>
        /// <returns></returns>
        internal IDFile GetFile(int id)
        {
            // Null when no file has the requested id.
            IDFile retVal = null;
            try
            {
                using (SqlConnection sqlconnection = new SqlConnection(_connectionString))
                {
                    using (SqlCommand sqlcommand = sqlconnection.CreateCommand())
                    {
                        sqlconnection.Open();
                        sqlcommand.CommandText = "GetSoubor";
                        sqlcommand.CommandType = System.Data.CommandType.StoredProcedure;
                        sqlcommand.Parameters.AddWithValue("@IdSoubor", id);
                        SqlDataReader sqlreader = sqlcommand.ExecuteReader();
                        if (sqlreader.Read())
                        {
                            retVal = new IDFile();
                            retVal.Id = sqlreader.GetInt32(0);
                            // The stored integer is cast straight to the enum. A value with no
                            // matching FileTypes member still converts without error.
                            retVal.Id_FileType = (IDFile.FileTypes)sqlreader.GetInt32(1);
                            retVal.Name = sqlreader.GetString(2);
                            retVal.Extension = sqlreader.GetString(3);
                            // A NULL data column leaves Data unassigned here, whereas GetFiles
                            // substitutes a zero-length array.
                            if (!sqlreader.IsDBNull(4))
                                retVal.Data = (byte[])sqlreader.GetValue(4);
                            retVal.Flags = sqlreader.GetInt32(5);
                            retVal.Changed = false;

                        }
                        sqlreader.Close();
                        sqlconnection.Close();
                    }
                }
            }
            catch
            {
                throw;
            }

            return retVal;
        }

        /// <summary>
        /// Loads a list of all files of the specified type from the database
        /// </summary>
        /// <param name="id_FileType">The type of files.</param>
        /// <param name="downloadData">if set to <c>true</c> [download data].</param>
        /// <returns></returns>
        internal List<IDFile> GetFiles(IDFile.FileTypes id_FileType, bool downloadData)
        {
            List<IDFile> retVal = new List<IDFile>();
            try
            {
                using (SqlConnection sqlconnection = new SqlConnection(_connectionString))
                {
                    using (SqlCommand sqlcommand = sqlconnection.CreateCommand())
                    {
                        sqlconnection.Open();
                        sqlcommand.CommandText = "GetSoubory";
                        sqlcommand.CommandType = System.Data.CommandType.StoredProcedure;
                        sqlcommand.Parameters.AddWithValue("@Id_TypSouboru", (int)id_FileType);
                        // @IncludeData is sent only above version 66, as 1 or 0. Older schemas get
                        // only the type parameter.
                        if (_version > 66)
                        {
                            if (downloadData)
                            {
                                sqlcommand.Parameters.AddWithValue("@IncludeData", 1);
                            }
                            else
                            {
                                sqlcommand.Parameters.AddWithValue("@IncludeData", 0);
                            }
                        }
                        SqlDataReader sqlreader = sqlcommand.ExecuteReader();
                        while (sqlreader.Read())
                        {
                            IDFile file = new IDFile();
                            file.Id = sqlreader.GetInt32(0);
                            file.Id_FileType = (IDFile.FileTypes)sqlreader.GetInt32(1);
                            file.Name = sqlreader.GetString(2);
                            file.Extension = sqlreader.GetString(3);
                            // A NULL data column becomes a zero-length array, so every file in
                            // this list has non-null Data.
                            if (!sqlreader.IsDBNull(4))
                                file.Data = (byte[])sqlreader.GetValue(4);
                            else
                                file.Data = new byte[0];
                            file.Flags = sqlreader.GetInt32(5);
                            file.Changed = false;
                            retVal.Add(file);
                        }
                        sqlreader.Close();
                        sqlconnection.Close();
                    }
                }
            }
            catch
            {
                throw;
            }

            return retVal;
        }
        #endregion Files

        #region EHS

        /// <summary>
        /// Saves the contract to the database
        /// </summary>
        /// <param name="item">The <c>EHSContract</c> item to save.</param>
        /// <param name="loggedInUserId">The id of the logged in person.</param>
        internal void EHSContractSave(EHSContract item, int loggedInUserId)
        {
            try
            {
                // When _version is below _EHSminDatabaseVersion, nothing is saved and item.Id is
                // left as it was.
                if (_version >= _EHSminDatabaseVersion)
                {
                    using (SqlConnection sqlconnection = new SqlConnection(_connectionString))
                    {
                        SqlCommand sqlcommand = sqlconnection.CreateCommand();
                        sqlcommand.CommandType = System.Data.CommandType.StoredProcedure;
                        sqlcommand.CommandText = "ehsSaveNavsteva";
                        sqlcommand.Parameters.AddWithValue("@IdNavsteva", item.Id);
                        sqlcommand.Parameters.AddWithValue("@Id_OdpovednaOsoba", item.Id_ResponsiblePerson);
                        sqlcommand.Parameters.AddWithValue("@Id_Uzel", item.Id_Folder);
                        sqlcommand.Parameters.AddWithValue("@Id_Trasa", item.Id_Route);
                        sqlcommand.Parameters.AddWithValue("@Id_Zadavatel", item.Id_ContractingPerson);
                        sqlcommand.Parameters.AddWithValue("@DatumZahajeni", item.From);
                        sqlcommand.Parameters.AddWithValue("@DatumUkonceni", item.To);
                        sqlcommand.Parameters.AddWithValue("@Nazev", item.Name);
                        sqlcommand.Parameters.AddWithValue("@Misto", item.Place);
                        sqlcommand.Parameters.AddWithValue("@Poznamka", item.Description);
                        sqlcommand.Parameters.AddWithValue("@Priznaky", item.Flags);
                        sqlcommand.Parameters.AddWithValue("@ID_USR", loggedInUserId);
                        // The five mail ids are sent only at or above
                        // _EHSminDatabaseVersionPlaceExtension. An id of 0 or less is sent as
                        // DBNull, so Id_MailStarted 0 stores NULL while 12 stores 12.
                        if (_version >= _EHSminDatabaseVersionPlaceExtension)
                        {
                            if (item.Id_MailStarted > 0)
                            {
                                sqlcommand.Parameters.AddWithValue("@ID_MailStarted", item.Id_MailStarted);
                            }
                            else
                            {
                                sqlcommand.Parameters.AddWithValue("@ID_MailStarted", DBNull.Value);
                            }

                            if (item.Id_MailNearEnd > 0)
                            {
                                sqlcommand.Parameters.AddWithValue("@ID_MailNearEnd", item.Id_MailNearEnd);
                            }
                            else
                            {
                                sqlcommand.Parameters.AddWithValue("@ID_MailNearEnd", DBNull.Value);
                            }

                            if (item.Id_MailEnded > 0)
                            {
                                sqlcommand.Parameters.AddWithValue("@ID_MailEnded", item.Id_MailEnded);
                            }
                            else
                            {
                                sqlcommand.Parameters.AddWithValue("@ID_MailEnded", DBNull.Value);
                            }

                            if (item.Id_MailExpired > 0)
                            {
                                sqlcommand.Parameters.AddWithValue("@ID_MailExpired", item.Id_MailExpired);
                            }
                            else
                            {
                                sqlcommand.Parameters.AddWithValue("@ID_MailExpired", DBNull.Value);
                            }
                            if (item.Id_MailCreated > 0)
                            {
                                sqlcommand.Parameters.AddWithValue("@ID_MailCreated", item.Id_MailCreated);
                            }
                            else
                            {
                                sqlcommand.Parameters.AddWithValue("@ID_MailCreated", DBNull.Value);
                            }
                        }
                        // As in EHSContractStatusSave, the procedure's RETURN value becomes
                        // item.Id once ExecuteNonQuery finishes.
                        sqlcommand.Parameters.Add("@RETURN_VALUE", System.Data.SqlDbType.Int).Direction = System.Data.ParameterDirection.ReturnValue;

                        sqlconnection.Open();
                        sqlcommand.ExecuteNonQuery();

                        item.Id = (int)sqlcommand.Parameters["@RETURN_VALUE"].Value;
                        sqlconnection.Close();
                    }
                }
            }
            catch
            {
                throw;
            }
        }




        /// <summary>
        /// Loads the specified EHS contract.
        /// </summary>
        /// <param name="id">The id of the contract to load.</param>
        /// <returns>Record from the database parsed as an <c>EHSContract</c> item</returns>
        internal EHSContract EHSContractLoad(int id)
        {
            // Null when the schema is below _EHSminDatabaseVersion or when no contract has the id.
            EHSContract retVal = null;
            try
            {
                if (_version >= _EHSminDatabaseVersion)
                {
                    using (SqlConnection sqlconnection = new SqlConnection(_connectionString))
                    {
                        SqlCommand sqlcommand = sqlconnection.CreateCommand();
                        sqlcommand.CommandType = System.Data.CommandType.StoredProcedure;
                        sqlcommand.CommandText = "ehsLoadNavsteva";
                        sqlcommand.Parameters.AddWithValue("@IdNavsteva", id);

                        sqlconnection.Open();
                        SqlDataReader sqlreader = sqlcommand.ExecuteReader();
                        if (sqlreader.Read())
                        {
                            // Below the place-extension version the result has ten columns, and
                            // all five mail ids are passed as 0. At or above it, ordinals 10 to 14
                            // are read with NULL mapped to 0. This mirrors EHSContractSave, which
                            // turns 0 back into NULL, so a save and reload keeps 0 for an unset
                            // mail.
                            if (_version < _EHSminDatabaseVersionPlaceExtension)
                            {
                                retVal = new EHSContract(
                                    id,
                                    sqlreader.GetInt32(0),//ID_OdpovednaOsoba
                                    sqlreader.IsDBNull(1) ? 0 : sqlreader.GetInt32(1), //ID_Uzel
                                    sqlreader.GetInt32(2),//ID_Trasa
                                    sqlreader.GetInt32(3),//ID_Zadavatel
                                    sqlreader.GetDateTime(4),//DatumZahajeni
                                    sqlreader.GetDateTime(5),//DatumUkonceni
                                    sqlreader.GetString(6),//Nazev
                                    sqlreader.GetString(7),//Misto
                                    sqlreader.GetString(8),//Poznamka
                                    sqlreader.GetInt32(9),// Priznaky
                                    0, 0, 0, 0, 0);
                            }
                            else
                            {
                                retVal = new EHSContract(
                                    id, //IdNavsteva
                                    sqlreader.GetInt32(0),//ID_OdpovednaOsoba
                                    sqlreader.IsDBNull(1) ? 0 : sqlreader.GetInt32(1), //ID_Uzel
                                    sqlreader.GetInt32(2),//ID_Trasa
                                    sqlreader.GetInt32(3),//ID_Zadavatel
                                    sqlreader.GetDateTime(4),//DatumZahajeni
                                    sqlreader.GetDateTime(5),//DatumUkonceni
                                    sqlreader.GetString(6),//Nazev
                                    sqlreader.GetString(7),//Misto
                                    sqlreader.GetString(8),//Poznamka
                                    sqlreader.GetInt32(9),// Priznaky
                                    sqlreader.IsDBNull(10) ? 0 : sqlreader.GetInt32(10), //ID_MailStarted
                                    sqlreader.IsDBNull(11) ? 0 : sqlreader.GetInt32(11), //ID_MailNearEnd
                                    sqlreader.IsDBNull(12) ? 0 : sqlreader.GetInt32(12), //ID_MailEnded
                                    sqlreader.IsDBNull(13) ? 0 : sqlreader.GetInt32(13), //ID_MailExpired
                                    sqlreader.IsDBNull(14) ? 0 : sqlreader.GetInt32(14)  //ID_MailCreated
                                );
                            }
                        }
                        sqlreader.Close();
                        sqlconnection.Close();
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
            return retVal;
        }

        /// <summary>
        /// Loads the specified EHS place.
        /// </summary>
        /// <param name="id">The id of the place to load.</param>
        /// <returns></returns>
        internal EHSPlace EHSPlaceLoad(int id)
        {
            EHSPlace retVal = null;
            try
            {
                // This uses the higher place-extension threshold; below it the method returns null
                // without querying.
                if (_version >= _EHSminDatabaseVersionPlaceExtension)
                {
                    using (SqlConnection sqlconnection = new SqlConnection(_connectionString))
                    {
                        SqlCommand sqlcommand = sqlconnection.CreateCommand();
                        sqlcommand.CommandType = System.Data.CommandType.StoredProcedure;
                        sqlcommand.CommandText = "ehsLoadMisto";
                        sqlcommand.Parameters.AddWithValue("@IdMisto", id);

                        sqlconnection.Open();
                        SqlDataReader sqlreader = sqlcommand.ExecuteReader();
                        // The place id comes from the argument, not from the result; the first
                        // three columns give the name, note and flags.
                        if (sqlreader.Read())
                        {
                            retVal = new EHSPlace(
                                id,
                                sqlreader.GetString(0),//Nazev
                                sqlreader.GetString(1),//Poznamka
                                sqlreader.GetInt32(2));// Priznaky
                        }
                        sqlreader.Close();
                        sqlconnection.Close();
                    }
                }
            }
            catch
            {
                throw;
            }
            return retVal;
        }

        /// <summary>
        /// Loads the specified folder item
        /// </summary>
        /// <param name="id">The id of the tree item in the database</param>
        /// <returns>Record from the database parsed as an <c>IDFolder</c> item</returns>
        /// <remarks>Does not load other tree item specific data.</remarks>
        internal IDFolder LoadIDStromItem(int id)
        {
            // Null when no Uzly row has the id. LoadIDPerson stores this result as ParentFolder.
            IDFolder retVal = null;

            SqlConnection sqlconnection = new SqlConnection(_connectionString);
            SqlCommand sqlcommand = new SqlCommand();
            sqlcommand.Connection = sqlconnection;
            try
            {
                sqlconnection.Open();
                SqlDataReader sqlreader;
                // The query shape depends on the version. Below 12 only the name is read; from 12
                // to 61 the flags are added; from 62 on, the company and address columns also come
                // back and go to the long constructor. Every branch passes null as the first
                // constructor argument and the requested id as the folder id, and column 0 is
                // selected but never read.
                if (_version < 12)
                {
                    sqlcommand.CommandText = "select ID_Uzel, Nazev from Uzly where IDUzel = " + id.ToString();
                    sqlreader = sqlcommand.ExecuteReader();
                    if (sqlreader.Read())   // Je-li uzel nalezen
                        retVal = new IDFolder(null, id, sqlreader.GetString(1));
                }
                else if (_version < 62)
                {
                    sqlcommand.CommandText = "select ID_Uzel, Nazev, Priznaky from Uzly where IDUzel = " + id.ToString();
                    sqlreader = sqlcommand.ExecuteReader();
                    if (sqlreader.Read())   // Je-li uzel nalezen
                    {
                        retVal = new IDFolder(null, id, sqlreader.GetString(1));
                        retVal.Flags = sqlreader.GetInt32(2);
                    }
                }
                else
                {
                    // For this branch a new parameterised command replaces the one created above.
                    sqlcommand = new SqlCommand("select ID_Uzel, Nazev, Priznaky, Firma, Pobocka, Obor, IC, DIC, Zeme, Mesto, Ulice, PSC, Poznamka from Uzly where IDUzel = @IdUzel", sqlconnection);
                    sqlcommand.Parameters.AddWithValue("@IdUzel", id);

                    sqlreader = sqlcommand.ExecuteReader();
                    if (sqlreader.Read())   // Je-li uzel nalezen
                        retVal = new IDFolder(
                            null,
                            id,
                            sqlreader.GetString(1),
                            sqlreader.GetInt32(2),
                            sqlreader.GetString(3),
                            sqlreader.GetString(4),
                            sqlreader.GetString(5),
                            sqlreader.GetString(6),
                            sqlreader.GetString(7),
                            sqlreader.GetString(8),
                            sqlreader.GetString(9),
                            sqlreader.GetString(10),
                            sqlreader.GetString(11),
                            sqlreader.GetString(12));
                }
                sqlreader.Close();
                // Disposes the command that ran the query before the connection is closed.
                sqlcommand.Dispose();

                sqlconnection.Close();
            }
            catch (Exception)
            {
                throw;
            }
            return retVal;
        }

        /// <summary>
        /// Loads the list of contract members relationships for the specified idContract
        /// </summary>
        /// <param name="deleted">Specifies whether to include deleted members.</param>
        /// <param name="idContract">id of the contract</param>
        /// <returns>List of relationships</returns>
        internal List<Relationship> EHSContractMemberGetIdList_idContract(bool deleted, int idContract)
        {
            // Null when the schema is below _EHSminDatabaseVersion; otherwise one Relationship per
            // member row, possibly none.
            List<Relationship> retVal = null;
            try
            {
                if (_version >= _EHSminDatabaseVersion)
                {
                    using (SqlConnection sqlconnection = new SqlConnection(_connectionString))
                    {
                        SqlCommand sqlcommand = sqlconnection.CreateCommand();
                        sqlcommand.CommandType = System.Data.CommandType.StoredProcedure;
                        sqlcommand.CommandText = "ehsGetRelaceId_Navsteva_Id_Osoba_Id_Navsteva";
                        sqlcommand.Parameters.AddWithValue("@Smazane", (deleted ? 1 : 0));
                        sqlcommand.Parameters.AddWithValue("@ID_Navsteva", idContract);
                        // @ID_USR is always 1 in this call; the method has no parameter for the
                        // caller's user id.
                        sqlcommand.Parameters.AddWithValue("@ID_USR", 1);
                        
                        sqlconnection.Open();
                        SqlDataReader sqlreader = sqlcommand.ExecuteReader();
                        retVal = new List<Relationship>();
                        while (sqlreader.Read())
                        {
                            retVal.Add(new Relationship(sqlreader.GetInt32(0), sqlreader.GetInt32(1)));
                        }
                        sqlconnection.Close();
                    }
                }
            }
            catch
            {
                throw;
            }

            return retVal;
        }
        #endregion

        /// <summary>
        /// Reads the Verze row of Promenne into _version and must run before any version-dependent
        /// call. If the row is missing, _version keeps its previous value, which is 0 on a new
        /// instance. For example, Hodnota 70 selects the procedure path in LoadIDPerson and enables
        /// the EHS contract methods, while EHSPlaceLoad still returns null because 70 is below 76.
        /// </summary>
        public void Open()
        {
            try
            {
                SqlConnection sqlconnection = new SqlConnection(_connectionString);
                sqlconnection.Open();
                // The command is created inline and executed at once. GetInt32 below expects
                // Hodnota to hold a non-NULL integer.
                SqlDataReader sqlreader = new SqlCommand() { Connection = sqlconnection, CommandText = "select Hodnota from Promenne where Nazev = 'Verze'" }.ExecuteReader();
                if (sqlreader.Read())
                {
                    _version = sqlreader.GetInt32(0);
                }
                sqlreader.Close();
                sqlconnection.Close();
            }
            catch (Exception)
            {
                throw;
            }
        }
    }
}
