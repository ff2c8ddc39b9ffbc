/*
 * Reads and writes ID card rows and system-wide settings in a SQL Server database for the partial
 * IDDatabase class. Each method opens its own SqlConnection from _connectionString and runs either
 * inline SQL or a stored procedure. Most methods add an Info entry to _logFile when one is set. On
 * an exception they log the message and rethrow it. Column and parameter sets depend on the schema
 * Version: from 54 on, cards also carry ValidityIndex, DataWritten, KeyType and PlainData.
 * SaveIDCard and FindCardCode reuse LoadIDCard to refresh a card, and settings live as named rows
 * of the Promenne table.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using VallaFen.Core;
using VallaFen.Utils;
using RALLARIO.LogFile;

namespace VallaFen.Database
{
    public partial class IDDatabase : ITranslatable
    {
        /// <summary>
        /// Fills an existing IDCard from the Karty row whose IDKarta equals item.Id, left-joined
        /// with Osoby for the holder's name fields. When no row matches, nothing on the item is
        /// touched, not even Changed, and no error is raised.
        /// </summary>
        public void LoadIDCard(IDCard item)
        {
          if (_logFile != null)
            _logFile.Add(new LogItem(EventLevel.Info, this, "#000C - LoadIDCard(IDCard item)"));
          try
          {
            // Connection and command are created on every call, so the only state shared with the
            // other methods is the connection string, Version and the log.
            var cn = new SqlConnection(_connectionString);
            var cmd = new SqlCommand();
            cmd.Connection = cn;
     
            // Before version 54 the four extra columns do not exist. Both queries keep ordinals 0
            // to 7 identical so the reading code below can serve either schema.
            if (Version < 54)
            {          
              cmd.CommandText = string.Format("select ID_Osoba, Kod, Cislo, PriznakKarty=Karty.Priznaky, Prijmeni, Jmeno, Titul, OsobniCislo from Karty left join Osoby on Osoby.IDOsoba=Karty.ID_Osoba where IDKarta={0}", item.Id);
            }
            else
            {
              cmd.CommandText = string.Format("select ID_Osoba, Kod, Cislo, PriznakKarty=Karty.Priznaky, Prijmeni, Jmeno, Titul, OsobniCislo, [ValidityIndex], [DataWritten], [KeyType], [PlainData] from Karty left join Osoby on Osoby.IDOsoba=Karty.ID_Osoba where IDKarta={0}", item.Id);
            }

            cn.Open();
            var dr = cmd.ExecuteReader();

            if (dr.Read())
            {
              // A NULL ID_Osoba means the card has no holder and is stored as 0. SaveIDCard turns
              // 0 back into NULL, so the two methods round-trip.
              item.IDPerson = 0;
              if (!dr.IsDBNull(0)){
                item.IDPerson = dr.GetInt32(0);
              }
              // Kod, Cislo and Priznaky are read without null checks, so these columns must hold
              // values for every row.
              item.Code = IDCardCode.FromString(dr.GetString(1));
              item.Text = dr.GetString(2);
              item.Flags = dr.GetInt32(3);
              string prijmeni = string.Empty;
              string jmeno = string.Empty;
              string titul = string.Empty;
              string osobniCislo = string.Empty;

              // These columns come from the left join and are NULL when the card has no holder. In
              // that case IDPersonText receives four empty strings.
              if (!dr.IsDBNull(4)) prijmeni = dr.GetString(4);
              if (!dr.IsDBNull(5)) jmeno = dr.GetString(5);
              if (!dr.IsDBNull(6)) titul = dr.GetString(6);
              if (!dr.IsDBNull(7)) osobniCislo = dr.GetString(7);

              item.PersonText = IDPerson.IDPersonText(prijmeni, jmeno, titul, osobniCislo);

              if (Version > 53)
              {
                if (!dr.IsDBNull(8))
                  item.ValidityIndex = dr.GetInt32(8);
                if (!dr.IsDBNull(9))
                  item.DataWritten = dr.GetDateTime(9);
                if (!dr.IsDBNull(10))
                {
                  // KeyType is stored as binary and only its first byte is kept. A NULL leaves the
                  // previous KeyType unchanged, while an empty non-null value would throw
                  // IndexOutOfRangeException.
                  item.KeyType = ((byte[]) dr.GetValue(10))[0];
                }
                if (!dr.IsDBNull(11))
                {
                  item.PlainData = (byte[]) dr.GetValue(11);
                }
              }
              
              // Cleared after all assignments so the freshly loaded values count as unmodified.
              item.Changed = false;
            }

            dr.Close();
            cn.Close();
          }
          catch (Exception ex)
          {
            // zalogovani chyby
            if (_logFile != null)
              _logFile.Add(new LogItem(EventLevel.Error, this, "#000C - LoadIDCard(IDCard item)\r\n" + ex.Message));
            // A bare throw keeps the original stack trace after the error has been logged.
            throw;
          }
        }

        /// <summary>
        /// Inserts or updates a card through the SaveKarta stored procedure, whose return value is
        /// the card's IDKarta or a negative error code. It then reloads the card from the database,
        /// so fields the procedure does not take, such as PersonText, are refreshed too.
        /// </summary>
        public void SaveIDCard(IDCard item)
        {
          if (_logFile != null)
            _logFile.Add(new LogItem(EventLevel.Info, this, "#000D - SaveIDCard (IDCard item)"));

          try
          {
            var cn = new SqlConnection(_connectionString);
            var cmd = new SqlCommand();
            cmd.Connection = cn;

            cn.Open();

            cmd.CommandType = CommandType.StoredProcedure;
            // The return-value parameter is only filled after ExecuteNonQuery. A negative value
            // becomes an exception whose text is built from rsErrorProcedure2, the procedure name
            // and the code.
            cmd.Parameters.Add("@RETURN_VALUE", SqlDbType.Int).Direction = ParameterDirection.ReturnValue;
            cmd.CommandText = "SaveKarta";
            cmd.Parameters.Add("@IDKarta", SqlDbType.Int).Value = item.Id;
            cmd.Parameters.Add("@Kod", SqlDbType.VarChar).Value = item.Code.ToString();
            cmd.Parameters.Add("@Cislo", SqlDbType.VarChar).Value = item.Text;
            cmd.Parameters.Add("@Priznaky", SqlDbType.Int).Value = item.Flags;
            cmd.Parameters.Add("@ID_USR", SqlDbType.Int).Value = LoggedInUser.Id;    

            if (Version > 53)
            {
              cmd.Parameters.AddWithValue("@ValidityIndex", item.ValidityIndex);

              // DateTime.MinValue stands for never written and is sent as NULL. LoadIDCard skips
              // NULL, so the in-memory value stays MinValue after the reload.
              if (item.DataWritten == DateTime.MinValue)
                cmd.Parameters.AddWithValue("@DataWritten", DBNull.Value);
              else
                cmd.Parameters.AddWithValue("@DataWritten", item.DataWritten);

              cmd.Parameters.AddWithValue("@KeyType", item.KeyType);
              // A null PlainData is saved as an empty byte array rather than NULL. After the
              // reload, PlainData is therefore an empty array, not null.
              if (item.PlainData == null)
                cmd.Parameters.AddWithValue("@PlainData", new byte[0]);
              else
                cmd.Parameters.AddWithValue("@PlainData", item.PlainData);
            }


            // IDPerson 0 means unassigned and is written as NULL, mirroring how LoadIDCard maps
            // NULL to 0.
            if (item.IDPerson == 0)
                cmd.Parameters.Add("@ID_Osoba", SqlDbType.Int).Value = DBNull.Value;
            else
                cmd.Parameters.Add("@ID_Osoba", SqlDbType.Int).Value = item.IDPerson;
            
            cmd.ExecuteNonQuery();
            var res = (int) cmd.Parameters["@RETURN_VALUE"].Value;

            if (res < 0)
              throw new Exception(string.Format(rsErrorProcedure2, cmd.CommandText, res));

            // The returned id is stored before the reload because for a newly inserted card it is
            // the key LoadIDCard needs to find the row.
            item.Id = res;

            try
            {
              // LoadIDCard opens a second connection of its own while this one is still open.
              LoadIDCard(item);
            }
            catch (Exception ex)
            {
              throw ex;
            }
            cn.Close();
          }
          catch (Exception ex)
          {
            // zalogovani chyby
            if (_logFile != null)
              _logFile.Add(new LogItem(EventLevel.Info, this, "#000D - SaveIDCard (IDCard item)\r\n" + ex.Message));
            throw;
          }
        }

        /// <summary>
        /// Calls the DeleteKarta stored procedure for the card and the logged-in user. On success
        /// the item object is kept, and bit 0x01 is set in its Flags. The card queries below
        /// exclude rows with that bit.
        /// </summary>
        public void DeleteIDCard(IDCard item)
        {
          if (_logFile != null)
            _logFile.Add(new LogItem(EventLevel.Info, this, "#000E - DeleteIDCard (IDCard item)"));
          try
          {
            var cn = new SqlConnection(_connectionString);
            var cmd = new SqlCommand();
            cmd.Connection = cn;

            cn.Open();

            cmd.CommandType = CommandType.StoredProcedure;
            cmd.Parameters.Add("@RETURN_VALUE", SqlDbType.Int).Direction = ParameterDirection.ReturnValue;
            cmd.CommandText = "DeleteKarta";
            cmd.Parameters.Add("@IDKarta", SqlDbType.Int).Value = item.Id;
            cmd.Parameters.Add("@ID_USR", SqlDbType.Int).Value = LoggedInUser.Id;
            cmd.ExecuteNonQuery();
            var res = (int) cmd.Parameters["@RETURN_VALUE"].Value;

            if (res < 0)
              throw new Exception(string.Format(rsErrorProcedure2, cmd.CommandText, res));
            // Only the local copy changes, for example Flags 0x04 becomes 0x05; Changed is not
            // touched.
            item.Flags = item.Flags | 0x01;
						cn.Close();
          }
          catch (Exception ex)
          {
            // zalogovani chyby
            if (_logFile != null)
              _logFile.Add(new LogItem(EventLevel.Error, this, "#000E - DeleteIDCard (IDCard item)\r\n" + ex.Message));
            throw;
          }
        }
        /// <summary>
        /// Returns cards with no holder, ordered by Cislo, with PersonText and IDPerson left
        /// unfilled. Before version 54 Priznaky must equal flag exactly. From 54 on, every bit of
        /// flag must be set and bit 0x01 must be clear. Example with flag 0x04: Priznaky 0x06
        /// matches only under the newer rule, and 0x05 matches under neither. Under the newer rule,
        /// flag 0 matches every unassigned card with bit 0x01 clear.
        /// </summary>
        public IDCardCollection LoadUnassignedCardsWithFlag(int flag)
        {
          if (_logFile != null)
            _logFile.Add(new LogItem(EventLevel.Info, this, "#000F - LoadUnassignedCardsWithFlag(int flag)"));

          var retValue = new IDCardCollection();
          try
          {
            var cn = new SqlConnection(_connectionString);
            var cmd = new SqlCommand();
            cmd.Connection = cn;

            cn.Open();

            if (Version < 54)
            {
              cmd.CommandText = "select IDKarta, Kod, Cislo, Priznaky from Karty where Priznaky=@Flag and Karty.ID_Osoba is null order by Karty.Cislo";
            }
            else
            {
              cmd.CommandText = "select IDKarta, Kod, Cislo, Priznaky, [ValidityIndex], [DataWritten], [KeyType], [PlainData] from Karty where (Priznaky & @Flag) = @Flag and Priznaky & 0x01 = 0x00 and Karty.ID_Osoba is null order by Karty.Cislo";
            }

            // Both query texts use the same @Flag name, so the parameter can be added after the
            // text is chosen.
            cmd.Parameters.Add(new SqlParameter("@Flag", SqlDbType.Int)).Value = flag;

            var dr = cmd.ExecuteReader();
            while (dr.Read())
            {
              var c = new IDCard();
              c.Id = dr.GetInt32(0);
              c.Code = IDCardCode.FromString(dr.GetString(1));
              c.Text = dr.GetString(2);
              c.Flags = dr.GetInt32(3);

              if (Version > 53)
              {
                if (!dr.IsDBNull(4))
                  c.ValidityIndex = dr.GetInt32(4);
                if (!dr.IsDBNull(5))
                  c.DataWritten = dr.GetDateTime(5);
                if (!dr.IsDBNull(6))
                {
                  // Same KeyType and PlainData decoding as LoadIDCard. The ordinals start at 4
                  // here because the person columns are not selected.
                  c.KeyType = ((byte[])dr.GetValue(6))[0];
                }
                if (!dr.IsDBNull(7))
                {
                  c.PlainData = (byte[])dr.GetValue(7);
                }
              }

              // Each card is marked unmodified before it is added, so the returned collection
              // starts clean.
              c.Changed = false;
              retValue.Add(c);
            }

            dr.Close();
            cn.Close();
          }
          catch (Exception ex)
          {
            if (_logFile != null)
              _logFile.Add(new LogItem(EventLevel.Error, this, "#000F - LoadUnassignedCardsWithFlag(int flag)\r\n" + ex.Message));

            throw;
          }

          return retValue;
        }
        /// <summary>
        /// Convenience overload that passes false to LoadIDCardCollection(bool).
        /// </summary>
        public IDCardCollection LoadIDCardCollection()
        {
          return LoadIDCardCollection(false);
        }

        /// <summary>
        /// Returns cards without bit 0x01 in Priznaky that belong to the given person. With a null
        /// person it returns cards with no holder instead. Results are ordered by Cislo, then Kod,
        /// and IDPerson and PersonText are not filled.
        /// </summary>
        public IDCardCollection LoadAssignedIDCardCollection(IDPerson person)
        {
          if (_logFile != null)
            _logFile.Add(new LogItem(EventLevel.Info, this, "#0011 - LoadAssignedIDCardCollection (IDPerson person)"));

          var retValue = new IDCardCollection();
          try
          {
            var cn = new SqlConnection(_connectionString);
            var cmd = new SqlCommand();
            cmd.Connection = cn;

            cn.Open();

            if (person == null)
            {
              cmd.CommandText = "select IDKarta, Kod, Cislo, PriznakKarty=Karty.Priznaky from Karty where (Karty.Priznaky & 0x01 <> 0x01) and (Karty.ID_Osoba is null) order by Karty.Cislo, Karty.Kod";
            }
            else
            {
              cmd.CommandText = string.Format("select IDKarta, Kod, Cislo, PriznakKarty=Karty.Priznaky from Karty where (Karty.Priznaky & 0x01 <> 0x01) and (Karty.ID_Osoba = {0}) order by Karty.Cislo, Karty.Kod", person.Id);
            }

            // From version 54 the text chosen above is replaced by one with the same filter and
            // ordering plus four extra columns. Ordinals 0 to 3 stay the same in both versions.
            if (Version > 53)
            {
              if (person == null)
              {
                cmd.CommandText = "select IDKarta, Kod, Cislo, PriznakKarty=Karty.Priznaky, [ValidityIndex], [DataWritten], [KeyType], [PlainData] from Karty where (Karty.Priznaky & 0x01 <> 0x01) and (Karty.ID_Osoba is null) order by Karty.Cislo, Karty.Kod";
              }
              else
              {
                cmd.CommandText = string.Format("select IDKarta, Kod, Cislo, PriznakKarty=Karty.Priznaky, [ValidityIndex], [DataWritten], [KeyType], [PlainData] from Karty where (Karty.Priznaky & 0x01 <> 0x01) and (Karty.ID_Osoba = {0}) order by Karty.Cislo, Karty.Kod", person.Id);
              }
            }

            var dr = cmd.ExecuteReader();
            while (dr.Read())
            {
              var c = new IDCard();
              c.Id = dr.GetInt32(0);
              c.Code = IDCardCode.FromString(dr.GetString(1));
              c.Text = dr.GetString(2);
              c.Flags = dr.GetInt32(3);

              if (Version > 53)
              {
                if (!dr.IsDBNull(4))
                  c.ValidityIndex = dr.GetInt32(4);
                if (!dr.IsDBNull(5))
                  c.DataWritten = dr.GetDateTime(5);
                if (!dr.IsDBNull(6))
                {
                  c.KeyType = ((byte[])dr.GetValue(6))[0];
                }
                if (!dr.IsDBNull(7))
                {
                  c.PlainData = (byte[])dr.GetValue(7);
                }
              }

              c.Changed = false;
              retValue.Add(c);
            }

            dr.Close();
            cn.Close();
          }
          catch (Exception ex)
          {
            if (_logFile != null)
              _logFile.Add(new LogItem(EventLevel.Error, this, "#0011 - LoadAssignedIDCardCollection (IDPerson person)\r\n" + ex.Message));

            throw;
          }        

          return retValue;
        }
        /// <summary>
        /// A group number is free when no PristSkupiny row has it as IDPristSkupina. Only the
        /// existence of a row is checked, and Nazev is never read.
        /// </summary>
        public bool IDGroupNumberIsFree(int number)
        {
          if (_logFile != null)
            _logFile.Add(new LogItem(EventLevel.Info, this, "#0012 - IDGroupNumberIsFree(int number)"));
          bool retValue = true;
          try
          {
            var cn = new SqlConnection(_connectionString);
            var cmd = new SqlCommand();
            cmd.Connection = cn;
            cmd.CommandType = CommandType.Text;
            cmd.CommandText = string.Format("select Nazev from PristSkupiny where IDPristSkupina={0}", number);
            cn.Open();
            var dr = cmd.ExecuteReader();
            retValue = true;
            if (dr.Read())
            {
              retValue = false;
            }
            dr.Close();
            cn.Close();
          }
          catch (Exception ex)
          {
            if (_logFile != null)
              _logFile.Add(new LogItem(EventLevel.Error, this, "#0012 - IDGroupNumberIsFree(int number)\r\n" + ex.Message));
            throw;
          }
          return retValue;
        }
        /// <summary>
        /// Looks up a card by exact Kod, searching for a null code as an empty string. Returns null
        /// when nothing matches. The query has no order by, so if several rows share a code, the
        /// first row the server returns is used.
        /// </summary>
        public IDCard FindCardCode (string code)
        {
          if (_logFile != null)
            _logFile.Add(new LogItem(EventLevel.Info, this, "#0013 - FindCardCode(string code)"));
          IDCard retValue = null;
          try
          {
            using (var cn = new SqlConnection(_connectionString))
            {

              var cmd = cn.CreateCommand();
              cmd.CommandText = "select IDKarta from Karty where Kod=@Kod";
              cmd.Parameters.AddWithValue("@Kod", code ?? string.Empty);
              cn.Open();
              var dr = cmd.ExecuteReader();
              if (dr.Read())
              {
                retValue = new IDCard();
                retValue.Id = dr.GetInt32(0);
                // Only the id is read here. LoadIDCard then fills every other field through its
                // own connection.
                dr.Close();
                LoadIDCard(retValue);
              }
              else
              {
                dr.Close();
              }
              cn.Close();
            }
          }
          catch (Exception ex)
          {
            if (_logFile != null)
              _logFile.Add(new LogItem(EventLevel.Error, this, "#0013 - FindCardCode(string code)\r\n" + ex.Message));

            throw;
          }
          return retValue;
        }
        /// <summary>
        /// True only when the PouzivatExpiraci row's Hodnota is exactly 1, and any other integer
        /// gives false. A missing row throws rsErrorExpire, which is logged and rethrown. Hodnota
        /// must be a non-null int for GetInt32 to succeed.
        /// </summary>
        public bool LoadCardExpFlag()
        {
          if (_logFile != null)
            _logFile.Add(new LogItem(EventLevel.Info, this, "#0014 - LoadCardExpFlag()"));
          bool retValue = false;
          try
          {
            var cn = new SqlConnection(_connectionString);

            var cmd = new SqlCommand();
            cmd.Connection = cn;
            cmd.CommandType = CommandType.Text;
            cmd.CommandText = "select Hodnota from Promenne where Nazev='PouzivatExpiraci'";
            cn.Open();
            var dr = cmd.ExecuteReader();
            if (dr.Read())
            {
              retValue = dr.GetInt32(0) == 1;
            }
            else
            {
              throw new Exception(rsErrorExpire);
            }
            dr.Close();
            cn.Close();
          }
          catch (Exception ex)
          {
            if (_logFile != null)
              _logFile.Add(new LogItem(EventLevel.Error, this, "0#014 - LoadCardExpFlag()\r\n" + ex.Message));
            throw;
          }
          return retValue;
        }

        /// <summary>
        /// Same pattern as LoadCardExpFlag, for the SmartCardsUpload row. A missing row throws
        /// rsErrorInteli.
        /// </summary>
        public bool LoadSmartCardsUpload()
        {
          if (_logFile != null)
            _logFile.Add(new LogItem(EventLevel.Info, this, "#0015 - LoadSmartCardsUpload()"));
          bool retValue = false;
          try
          {
            var cn = new SqlConnection(_connectionString);
            var cmd = new SqlCommand();
            cmd.Connection = cn;
            cmd.CommandType = CommandType.Text;
            cmd.CommandText = "select Hodnota from Promenne where Nazev='SmartCardsUpload'";
            cn.Open();
            var dr = cmd.ExecuteReader();
            if (dr.Read())
            {
              retValue = dr.GetInt32(0) == 1;
            }
            else
            {
              throw new Exception(rsErrorInteli);
            }
            dr.Close();
            cn.Close();
          }
          catch (Exception ex)
          {
            if (_logFile != null)
              _logFile.Add(new LogItem(EventLevel.Error, this, "#0015 - LoadSmartCardsUpload()\r\n" + ex.Message));
            throw;
          }
          return retValue;
        }
        /// <summary>
        /// Builds IDSystemProperties from a series of single-row Promenne queries that share one
        /// command and connection. Missing IPAdresa, IPPort, DelkaKodu, PouzivatExpiraci or
        /// SmartCardsUpload rows throw. Missing optional rows leave the object's initial values in
        /// place.
        /// </summary>
        public IDSystemProperties LoadSystemProperties()
        {
          if (_logFile != null)
            _logFile.Add(new LogItem(EventLevel.Info, this, "#0016 - LoadSystemProperties()"));
          var retValue = new IDSystemProperties();
          try
          {
            var cn = new SqlConnection(_connectionString);
            var cmd = new SqlCommand();
            cmd.Connection = cn;
            cmd.CommandType = CommandType.Text;


            // The address is read from the text column Popis, while the other settings below come
            // from Hodnota.
            cmd.CommandText = "select Popis from Promenne where Nazev='IPAdresa'";
            cn.Open();
            var dr = cmd.ExecuteReader();
            if (dr.Read())
            {
              retValue.IServerIPAddress = dr.GetString(0);
            }
            else
            {
              throw new Exception(rsErrorIPAdress);
            }
            // Each reader is closed before the next ExecuteReader on the same connection, because
            // a SqlConnection without MARS allows only one open reader.
            dr.Close();

            cmd.CommandText = "select Hodnota from Promenne where Nazev='IPPort'";
            dr = cmd.ExecuteReader();
            if (dr.Read())
            {
              retValue.IServerIPPort = dr.GetInt32(0);
            }
            else
            {
              throw new Exception(rsErrorPort);
            }
            dr.Close();

            cmd.CommandText = "select Hodnota from Promenne where Nazev='DelkaKodu'";
            dr = cmd.ExecuteReader();
            if (dr.Read())
            {
              retValue.CardLength = dr.GetInt32(0);
            }
            else
            {
              throw new Exception(rsErrorLenghtCode);
            }
            dr.Close();


            cmd.CommandText = "select Hodnota from Promenne where Nazev='PouzivatExpiraci'";
            dr = cmd.ExecuteReader();
            if (dr.Read())
            {
              retValue.UseCardExpiration = dr.GetInt32(0) == 1;
            }
            else
            {
              throw new Exception(rsErrorExpire);
            }
            dr.Close();

            cmd.CommandText = "select Hodnota from Promenne where Nazev='SmartCardsUpload'";
            dr = cmd.ExecuteReader();
            if (dr.Read())
            {
              retValue.UseSmartCardsUpload = dr.GetInt32(0) == 1;
            }
            else
            {
              throw new Exception(rsErrorInteli);
            }
            dr.Close();

            // Optional row. Without it, DownloadCardBytes keeps whatever IDSystemProperties
            // initializes it to.
            cmd.CommandText = "select Hodnota from Promenne where Nazev='CardBytesUpload'";
            dr = cmd.ExecuteReader();
            if (dr.Read())
            {
              retValue.DownloadCardBytes = dr.GetInt32(0) == 1;
            }
            dr.Close();

            if (_version > 53)
            {
              cmd.CommandText = "select Hodnota from Promenne where Nazev='Key_SELC'";
              dr = cmd.ExecuteReader();
              if (dr.Read())
              {
                retValue.APSKeySELC = dr.GetInt32(0) == 1;
              }
              dr.Close();

              cmd.CommandText = "select Hodnota from Promenne where Nazev='Key_ZamekKomunikace'";
              dr = cmd.ExecuteReader();
              if (dr.Read())
              {
                // The int is narrowed to a byte. In the default unchecked context values above 255
                // wrap, for example 300 becomes 44.
                retValue.APSKeyCommLockTime = (byte)dr.GetInt32(0);
              }
              dr.Close();

              cmd.CommandText = "select Hodnota from Promenne where Nazev='Key_OfficeCardTime'";
              dr = cmd.ExecuteReader();
              if (dr.Read())
              {
                retValue.APSKeyOfficeCardTimeout = (byte)dr.GetInt32(0);
              }
              dr.Close();

              cmd.CommandText = "select Hodnota from Promenne where Nazev='Key_Index0'";
              dr = cmd.ExecuteReader();
              if (dr.Read())
              {
                // Key_Index0 to Key_Index3 fill the Resident, Hotel, Visitor and Special key
                // indexes, in that order.
                retValue.APSKeyIndexResident = dr.GetInt32(0);
              }
              dr.Close();

              cmd.CommandText = "select Hodnota from Promenne where Nazev='Key_Index1'";
              dr = cmd.ExecuteReader();
              if (dr.Read())
              {
                retValue.APSKeyIndexHotel = dr.GetInt32(0);
              }
              dr.Close();

              cmd.CommandText = "select Hodnota from Promenne where Nazev='Key_Index2'";
              dr = cmd.ExecuteReader();
              if (dr.Read())
              {
                retValue.APSKeyIndexVisitor = dr.GetInt32(0);
              }
              dr.Close();

              cmd.CommandText = "select Hodnota from Promenne where Nazev='Key_Index3'";
              dr = cmd.ExecuteReader();
              if (dr.Read())
              {
                retValue.APSKeyIndexSpecial = dr.GetInt32(0); 
              }
              dr.Close();
            }

            if (_version > 55)
            {
              cmd.CommandText = "select Hodnota from Promenne where Nazev='Key_OfficeCardTime'";
              dr = cmd.ExecuteReader();
              if (dr.Read())
              {
                retValue.APSKeyOfficeCardTimeout = (byte)dr.GetInt32(0);
              }
              dr.Close();
            }
            cn.Close();

            // The remaining settings go through ReadPromennaDescription and ReadPromennaValue,
            // each called with a second argument. The results are cast directly, so each call must
            // return a string or a boxed int respectively.
            retValue.SiteId = (string)ReadPromennaDescription("SiteID", string.Empty);
            // Inverted flag: a stored 0 means hide the dialog. SaveIDSystemProperties writes 0
            // when HideUploadDialog is true.
            retValue.HideUploadDialog = (int)ReadPromennaValue("ShowUploadMessage", 1) == 0;
            retValue.EnableOpenDoorAfterAPBAlarm = (int)ReadPromennaValue("APBEnableOpenDoor", 0) == 1;
            retValue.UnusedCardsDaysCount = (int)ReadPromennaValue("NepouziteKarty", 0);
            retValue.CloseAfterUserInactivity = (int)ReadPromennaValue("AutoCloseEnabled", 0) == 1;
            // The object's current CloseAfterUserInactivitySeconds is passed as the second
            // argument, so its initial value from IDSystemProperties is what goes in.
            retValue.CloseAfterUserInactivitySeconds = (int)ReadPromennaValue("AutoCloseSeconds", retValue.CloseAfterUserInactivitySeconds);

            retValue.Changed = false;
          }
          catch (Exception ex)
          {
            if (_logFile != null)
              _logFile.Add(new LogItem(EventLevel.Error, this, "#0016 - LoadSystemProperties()\r\n" + ex.Message));
            throw;
          }
          return retValue;
        }

        /// <summary>
        /// Reads six password settings from Promenne, each with its own second argument, for
        /// example 4 for PLength. Each boolean is true only when the stored value is 1. The catch
        /// only rethrows.
        /// </summary>
        public PasswordRequirements LoadPasswordRequirements()
        {
          try
          {
            PasswordRequirements retValue = new PasswordRequirements();
            retValue.Length = (int) ReadPromennaValue("PLength", 4);
            retValue.UniqueCharacters = (int) ReadPromennaValue("PUqChars", 1);
            retValue.Special = (int) ReadPromennaValue("PSpecial", 0) == 1;
            retValue.Lowercase = (int) ReadPromennaValue("PLower", 0) == 1;
            retValue.Uppercase = (int) ReadPromennaValue("PUpper", 0) == 1;
            retValue.Digit = (int) ReadPromennaValue("PDigit", 0) == 1;
            return retValue;
          }
          catch
          {
            throw;
          }
        }

        /// <summary>
        /// Writes the same six settings that LoadPasswordRequirements reads, with booleans as 1 or
        /// 0 and an empty description. Values therefore round-trip between the two methods.
        /// </summary>
        public void SavePasswordRequirements(PasswordRequirements passwordRequirements)
        {
          try
          {
            WritePromenna("PLength", passwordRequirements.Length, string.Empty);
            WritePromenna("PUqChars", passwordRequirements.UniqueCharacters, string.Empty);
            WritePromenna("PSpecial", passwordRequirements.Special ? 1 : 0, string.Empty);
            WritePromenna("PLower", passwordRequirements.Lowercase ? 1 : 0, string.Empty);
            WritePromenna("PUpper", passwordRequirements.Uppercase ? 1 : 0, string.Empty);
            WritePromenna("PDigit", passwordRequirements.Digit ? 1 : 0, string.Empty);
          }
          catch
          {
            throw;
          }
        }

        /// <summary>
        /// Saves the core settings through the SaveSystemCfg stored procedure, then writes the
        /// remaining settings one by one through WritePromennaDescription and SavePromennaValue.
        /// Changed is set false right after the procedure succeeds, before those individual writes
        /// run. The key settings read from version 54 on in LoadSystemProperties are not sent here.
        /// </summary>
        public void SaveIDSystemProperties(IDSystemProperties properties)
        {
          if (_logFile != null)
            _logFile.Add(new LogItem(EventLevel.Info, this, "#0017 - SaveIDSystemProperties(IDSystemProperties properties)"));

          try
          {
            var cn = new SqlConnection(_connectionString);
            var cmd = new SqlCommand();
            cmd.Connection = cn;

            cn.Open();
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.Parameters.Add("@RETURN_VALUE", SqlDbType.Int).Direction = ParameterDirection.ReturnValue;
            cmd.CommandText = "SaveSystemCfg";

            cmd.Parameters.Add("@IPAdresa", SqlDbType.VarChar).Value = properties.IServerIPAddress;
            cmd.Parameters.Add("@IPPort", SqlDbType.Int).Value = properties.IServerIPPort;
            cmd.Parameters.Add("@DelkaKodu", SqlDbType.Int).Value = properties.CardLength;

            if (properties.UseCardExpiration)
            {
              cmd.Parameters.Add("@PouzivatExpiraci", SqlDbType.Int).Value = 1;
            }
            else
            {
              cmd.Parameters.Add("@PouzivatExpiraci", SqlDbType.Int).Value = 0;
            }

            if (properties.UseSmartCardsUpload)
            {
              cmd.Parameters.Add("@SmartCardsUpload", SqlDbType.Int).Value = 1;
            }
            else
            {
              cmd.Parameters.Add("@SmartCardsUpload", SqlDbType.Int).Value = 0;
            }

            // The CardBytesUpload parameter is only added when the schema version is above 30.
            if (_version > 30)
            {
              if (properties.DownloadCardBytes)
              {
                cmd.Parameters.AddWithValue("@CardBytesUpload", 1);
              }
              else
              {
                cmd.Parameters.AddWithValue("@CardBytesUpload", 0);
              }
            }

            cmd.Parameters.Add("@ID_USR", SqlDbType.Int).Value = LoggedInUser.Id;
            cmd.ExecuteNonQuery();
            var res = (int) cmd.Parameters["@RETURN_VALUE"].Value;

            // A negative return code is raised as an exception formatted from rsErrorProcedure2,
            // like the card procedures.
            if (res < 0)
              throw new Exception(string.Format(rsErrorProcedure2, cmd.CommandText, res));

            properties.Changed = false;
            cn.Close();

            WritePromennaDescription("SiteID", properties.SiteId);
            // Inverted as in LoadSystemProperties: hiding the dialog stores 0.
            SavePromennaValue("ShowUploadMessage", properties.HideUploadDialog ? 0 : 1);
            SavePromennaValue("APBEnableOpenDoor", properties.EnableOpenDoorAfterAPBAlarm ? 1 : 0);
            SavePromennaValue("NepouziteKarty", properties.UnusedCardsDaysCount);
            SavePromennaValue("AutoCloseEnabled", properties.CloseAfterUserInactivity ? 1 : 0);
            SavePromennaValue("AutoCloseSeconds", properties.CloseAfterUserInactivitySeconds);
          }
          catch (Exception ex)
          {
            // zalogovani chyby
            if (_logFile != null)
              _logFile.Add(new LogItem(EventLevel.Error, this, "#0017 - SaveIDSystemProperties(IDSystemProperties properties)\r\n" + ex.Message));
            throw;
          }
        }
    }
}
