/*
 * Implements logins and lookups against SQL Server: password login against the Osoby table,
 * recording login and logout through stored procedures, login-name uniqueness checks, card
 * searches in Karty joined to Osoby, and reads and writes of named integer and text settings in
 * the Promenne table. Each public method except the one-argument FindIDCardsByCode overload, which
 * only delegates, has the same shape. It logs an Information entry when _logFile is set and opens
 * a fresh SqlConnection from _connectionString. It then runs parameterised commands and maps rows
 * into IDPerson or IDCard objects. On any exception it logs an Error entry and rethrows. The card
 * queries pick their column list from Version, and the row mapping reads the extra columns only
 * under the same Version test, so the two must change together.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data.SqlClient;
using System.Data;
using System.Security.Cryptography;

using VallaFen.Core;
using VallaFen.Utils;

using RALLARIO.LogFile;

namespace VallaFen.Database
{
  public partial class IDDatabase : ITranslatable
  {
    /// <summary>
    /// Looks up an account by login name, compares passwords, and returns a fully loaded IDPerson
    /// on success. It returns null when the name is unknown, when the row has bit 0 of Priznaky
    /// set, or when the password differs, so the caller cannot tell these cases apart. Database
    /// errors are logged and rethrown rather than turned into null.
    /// </summary>
    public IDPerson Login(string loginName, string loginPassword)
    {
      // Logging is skipped when no log file is attached; every method here uses the same guard.
      if (_logFile != null)
      {
        _logFile.Add(new LogItem(EventLevel.Information, this, "#007B - Login(string loginName, string loginPassword)"));
      }

      // Stays null unless the name lookup finds a row, which is what makes the password check
      // below a no-op for unknown names.
      IDPerson person = null;

      //
      // try to find login name in database
      try
      {
        using (SqlConnection connection = new SqlConnection(_connectionString))
        {
          using (SqlCommand command = connection.CreateCommand())
          {
            command.Connection = connection;
            // The bit test keeps only rows whose lowest Priznaky bit is clear; the name travels as
            // a parameter, not as part of the SQL text.
            command.CommandText = "select IDOsoba, LoginHeslo from Osoby where LoginJmeno = @LoginJmeno and (Priznaky & 0x01 = 0x00)";
            command.Parameters.AddWithValue("@LoginJmeno", loginName);

            connection.Open();
            SqlDataReader reader = command.ExecuteReader();
            // Only the first matching row is read, and its stored password is held on the
            // half-built person until the comparison below.
            if (reader.Read())
            {
              person = new IDPerson();
              person.Id = reader.GetInt32(0);
              person.LoginPassword = reader.GetString(1);
            }
            reader.Close();
            connection.Close();

            // Runs after the lookup whether or not a row was found, and inside the try, so its
            // failures are logged and rethrown like query failures.
            CreateGDPRAgent();
          }
        }
      }
      catch (Exception ex)
      {
        if (_logFile != null)
        {
          _logFile.Add(new LogItem(EventLevel.Error, this, "#007B - Login(string loginName, string loginPassword)\r\n" + ex.Message));
        }
        // A bare throw rethrows the original exception with its stack trace kept.
        throw;
      }

      //
      // check password
      string cmpPassword = loginPassword;
      // With PasswordsHashed the stored value is expected to be the Base64 SHA-1 of the UTF-8
      // password, so the input is transformed the same way; otherwise the plain text is compared.
      if (PasswordsHashed)
      {
        // hash password with sha1
        SHA1CryptoServiceProvider sha1 = new SHA1CryptoServiceProvider();
        byte[] hash = sha1.ComputeHash(Encoding.UTF8.GetBytes(loginPassword));
        // SHA-1 always yields 20 bytes, which Base64 encodes as a 28-character string ending in
        // one '=' pad.
        cmpPassword = Convert.ToBase64String(hash);
      }

      //
      // load Person informations
      if (person != null)
      {
        // String equality here is ordinal and case-sensitive, so the stored value must match
        // exactly, including the case of the Base64 letters.
        if (person.LoginPassword == cmpPassword)
        {
          // load other informations, if login success
          try
          {
            // LoadIDPerson fills the remaining fields only after the password matched, so failed
            // logins cause no further reads.
            LoadIDPerson(person);
            // Set after loading, so the person carries the password as typed, not the hashed
            // comparison value.
            person.RawPassword = loginPassword;
          }
          catch (Exception ex)
          {
            if (_logFile != null)
            {
              _logFile.Add(new LogItem(EventLevel.Error, this, "#007B - Login(string loginName, string loginPassword)\r\n" + ex.Message));
            }
            throw;
          }
        }
        else
        {
          // login fail - password doesn't match
          person = null;
        }
      }

      return person;
    }

    public void MarkLogin()
    {
      if (_logFile != null)
      {
        _logFile.Add(new LogItem(EventLevel.Information, this, "#007C - MarkLogin()"));
      }

      try
      {
        SqlConnection connection = new SqlConnection(_connectionString);
        SqlCommand command = new SqlCommand();
        command.Connection = connection;
        connection.Open();
        command.CommandType = CommandType.StoredProcedure;
        command.CommandText = "Login";
        command.Parameters.Add("@ID_USR", SqlDbType.Int).Value = LoggedInUser.Id;

        command.ExecuteNonQuery();
        connection.Close();
      }
      catch (Exception ex)
      {
        if (_logFile != null)
        {
          _logFile.Add(new LogItem(EventLevel.Error, this, "#007C - MarkLogin()\r\n" + ex.Message));
        }
        throw;
      }
    }

    public void MarkLogout()
    {
      if (_logFile != null)
      {
        _logFile.Add(new LogItem(EventLevel.Information, this, "#007D - MarkLogout()"));
      }

      try
      {
        SqlConnection connection = new SqlConnection(_connectionString);
        SqlCommand command = new SqlCommand();
        command.Connection = connection;
        connection.Open();
        command.CommandType = CommandType.StoredProcedure;
        command.CommandText = "Logout";
        command.Parameters.Add("@ID_USR", SqlDbType.Int).Value = LoggedInUser.Id;

        command.ExecuteNonQuery();
        connection.Close();
      }
      catch (Exception ex)
      {
        if (_logFile != null)
        {
          _logFile.Add(new LogItem(EventLevel.Error, this, "#007D - MarkLogout()\r\n" + ex.Message));
        }
        throw;
      }
    }

    /// <summary>
    /// Returns true when no other Osoby row uses loginName. Passing a person's own id excludes that
    /// row, so re-saving a person with an unchanged name passes. With idPerson 0 no row is
    /// excluded, and any match makes the name taken.
    /// </summary>
    public bool LoginNameUnique(int idPerson, string loginName)
    {
      if (_logFile != null)
      {
        _logFile.Add(new LogItem(EventLevel.Information, this, "#007E - LoginNameUnique(int idPerson, string loginName)"));
      }

      bool isNameUnique = false;
      try
      {
        SqlConnection connection = new SqlConnection(_connectionString);
        SqlCommand command = null;
        if (idPerson != 0)
        {
          // There is no Priznaky filter here, so rows that Login would skip still count as using
          // the name.
          command = new SqlCommand("select IDOsoba from Osoby where LoginJmeno=@LoginJmeno and IDOsoba!=@IDOsoba", connection);
          command.Parameters.Add("@IDOsoba", SqlDbType.Int).Value = idPerson;
        }
        else
        {
          command = new SqlCommand("select IDOsoba from Osoby where LoginJmeno=@LoginJmeno", connection);
        }
        // A null name is sent as DBNull; under standard SQL null comparison LoginJmeno=NULL
        // matches no row, so the result is true.
        command.Parameters.AddWithValue("@LoginJmeno", (object)loginName ?? DBNull.Value);

        connection.Open();
        SqlDataReader reader = command.ExecuteReader();
        // Uniqueness is decided only by whether any row came back; the returned ids are never
        // read.
        isNameUnique = !reader.Read();
        reader.Close();
        command.Dispose();
        connection.Close();
      }
      catch (Exception ex)
      {
        if (_logFile != null)
        {
          _logFile.Add(new LogItem(EventLevel.Error, this, "#007E - LoginNameUnique(int idPerson, string loginName)\r\n" + ex.Message));
        }
        throw;
      }

      return isNameUnique;
    }

    /// <summary>
    /// Searches cards by their Cislo text and returns them with the owner's display text attached,
    /// skipping rows with bit 0 of Karty.Priznaky set. How the text is matched depends on Version,
    /// as the branches below show.
    /// </summary>
    public IDCardCollection FindIDCardsByText(string cardName)
    {
      if (_logFile != null)
      {
        _logFile.Add(new LogItem(EventLevel.Information, this, "#007F - FindIDCardsByText(string cardName)"));
      }

      IDCardCollection cardCollection = new IDCardCollection();
      try
      {
        SqlConnection connection = new SqlConnection(_connectionString);
        SqlCommand command = new SqlCommand();
        command.Connection = connection;
        connection.Open();

        // Version 53 and below uses a plain prefix match and only the nine base columns; the later
        // branches add ValidityIndex, DataWritten, KeyType and PlainData.
        if (Version <= 53)
        {
          command.CommandText = "select ID_Osoba, Kod, Cislo, PriznakKarty=Karty.Priznaky, Prijmeni, Jmeno, Titul, IDKarta, OsobniCislo " +
                                "from Karty left join Osoby on Osoby.IDOsoba=Karty.ID_Osoba " +
                                "where (Karty.Priznaky & 0x01 <> 0x01) and (Karty.Cislo like @Cislo+'%') " +
                                "order by Karty.Cislo, Karty.Kod";
          command.Parameters.Add("@Cislo", SqlDbType.VarChar).Value = cardName;
        }
        else if (Version < 59)
        {
          // Versions 54 to 58 keep the same prefix match but add the four extra columns at
          // ordinals 9 to 12. For example, cardName "12" forms the pattern '12%' in SQL, which
          // matches "123" but not "012".
          command.CommandText = "select ID_Osoba, Kod, Cislo, PriznakKarty=Karty.Priznaky, Prijmeni, Jmeno, Titul, IDKarta, OsobniCislo, " +
                                  "[ValidityIndex], [DataWritten], [KeyType], [PlainData] " +
                                  "from Karty left join Osoby on Osoby.IDOsoba=Karty.ID_Osoba " +
                                  "where (Karty.Priznaky & 0x01 <> 0x01) and (Karty.Cislo like @Cislo+'%') " +
                                  "order by Karty.Cislo, Karty.Kod";
          command.Parameters.Add("@Cislo", SqlDbType.VarChar).Value = cardName;
        }
        else
        {
          // Version 59 and later uses a substring match. The column goes through lower and
          // dbo.RemoveDiacritics and the pattern through ToLower and RemoveDiacritics, so both
          // sides are compared in the same folded form.
          command.CommandText = "select ID_Osoba, Kod, Cislo, PriznakKarty=Karty.Priznaky, Prijmeni, Jmeno, Titul, IDKarta, OsobniCislo, " +
                                  "[ValidityIndex], [DataWritten], [KeyType], [PlainData] " +
                                  "from Karty left join Osoby on Osoby.IDOsoba=Karty.ID_Osoba " +
                                  "where (Karty.Priznaky & 0x01 <> 0x01) and (lower(dbo.RemoveDiacritics(Karty.Cislo)) like @Cislo) " +
                                  "order by Karty.Cislo, Karty.Kod";
          // Wildcards are added before folding: "AB" becomes "%ab%", which matches a Cislo of
          // "xAbx". Any % or _ inside cardName also acts as a wildcard.
          command.Parameters.Add("@Cislo", SqlDbType.VarChar).Value = ("%" + cardName + "%").ToLower().RemoveDiacritics();
        }

        SqlDataReader reader = command.ExecuteReader();
        while (reader.Read())
        {
          IDCard card = new IDCard();
          // Ordinals follow the select list: 0 ID_Osoba, 1 Kod, 2 Cislo, 3 the card flags, 4
          // Prijmeni, 5 Jmeno, 6 Titul, 7 IDKarta, 8 OsobniCislo.
          card.Id = reader.GetInt32(7);
          // The left join leaves the person columns null for a card with no owner; IDPerson then
          // becomes 0 and the name parts stay empty strings.
          if (!reader.IsDBNull(0))
          {
            card.IDPerson = reader.GetInt32(0);
          }
          else
          {
            card.IDPerson = 0;
          }
          // Kod, Cislo and the flags are read without null checks, so these columns must be
          // non-null in every returned row.
          card.Code = IDCardCode.FromString(reader.GetString(1));
          card.Text = reader.GetString(2);
          card.Flags = reader.GetInt32(3);
          string jmeno = String.Empty;
          string prijmeni = String.Empty;
          string titul = String.Empty;
          string osCislo = String.Empty;
          if (!reader.IsDBNull(4))
          {
            prijmeni = reader.GetString(4);
          }
          if (!reader.IsDBNull(5))
          {
            jmeno = reader.GetString(5);
          }
          if (!reader.IsDBNull(6))
          {
            titul = reader.GetString(6);
          }
          if (!reader.IsDBNull(8))
          {
            osCislo = reader.GetString(8);
          }
          // The four parts, left empty where the column was null, are combined into one display
          // string.
          card.PersonText = IDPerson.IDPersonText(prijmeni, jmeno, titul, osCislo);
          // This test must stay in step with the query branches: every version above 53 selects
          // columns 9 to 12, while a version 53 query has only nine columns, so reading ordinal 9
          // there would be out of range.
          if (Version > 53)
          {
            if (!reader.IsDBNull(9))
            {
              card.ValidityIndex = reader.GetInt32(9);
            }
            if (!reader.IsDBNull(10))
            {
              card.DataWritten = reader.GetDateTime(10);
            }
            if (!reader.IsDBNull(11))
            {
              // Only the first byte of the binary KeyType value is kept.
              card.KeyType = ((byte[])reader.GetValue(11))[0];
            }
            if (!reader.IsDBNull(12))
            {
              card.PlainData = ((byte[])reader.GetValue(12));
            }
          }
          // Cleared after all fields are set so the freshly loaded card does not report itself as
          // changed.
          card.Changed = false;
          cardCollection.Add(card);
        }
        reader.Close();
        connection.Close();
      }
      catch (Exception ex)
      {
        if (_logFile != null)
        {
          _logFile.Add(new LogItem(EventLevel.Error, this, "#007F - FindIDCardsByText(string cardName)\r\n" + ex.Message));
        }
        throw;
      }

      return cardCollection;
    }

    /// <summary>
    /// Shorthand that leaves out cards with bit 0 of Priznaky set.
    /// </summary>
    public IDCardCollection FindIDCardsByCode(string cardCode)
    {
      return FindIDCardsByCode(cardCode, false);
    }

    /// <summary>
    /// Returns cards whose Kod equals cardCode exactly, optionally including rows with bit 0 of
    /// Priznaky set; rows are mapped as in FindIDCardsByText.
    /// </summary>
    public IDCardCollection FindIDCardsByCode(string cardCode, bool includeDeleted)
    {
      if (_logFile != null)
      {
        _logFile.Add(new LogItem(EventLevel.Information, this, "#0080 - FindIDCardsByCode(string cardCode)"));
      }

      IDCardCollection cardCollection = new IDCardCollection();
      try
      {
        SqlConnection connection = new SqlConnection(_connectionString);
        SqlCommand command = new SqlCommand();
        command.Connection = connection;
        connection.Open();
        // The base text is chosen first and then replaced wholesale when Version is above 53, so
        // each pairing of version and includeDeleted ends with one of four texts.
        if (includeDeleted)
        {
          command.CommandText = "select ID_Osoba, Kod, Cislo, PriznakKarty=Karty.Priznaky, Prijmeni, Jmeno, Titul, IDKarta, OsobniCislo " +
                                "from Karty left join Osoby on Osoby.IDOsoba=Karty.ID_Osoba " +
                                "where (Karty.Kod = @Kod) " +
                                "order by Karty.Cislo, Karty.Kod";
        }
        else
        {
          command.CommandText = "select ID_Osoba, Kod, Cislo, PriznakKarty=Karty.Priznaky, Prijmeni, Jmeno, Titul, IDKarta, OsobniCislo " +
                                "from Karty left join Osoby on Osoby.IDOsoba=Karty.ID_Osoba " +
                                "where (Karty.Priznaky & 0x01 <> 0x01) and (Karty.Kod = @Kod) " +
                                "order by Karty.Cislo, Karty.Kod";
        }

        if (Version > 53)
        {
          if (includeDeleted)
          {
            command.CommandText = "select ID_Osoba, Kod, Cislo, PriznakKarty=Karty.Priznaky, Prijmeni, Jmeno, Titul, IDKarta, OsobniCislo, " +
                                    "[ValidityIndex], [DataWritten], [KeyType], [PlainData] " +
                                    "from Karty left join Osoby on Osoby.IDOsoba=Karty.ID_Osoba " +
                                    "where (Karty.Kod = @Kod) " +
                                    "order by Karty.Cislo, Karty.Kod";
          }
          else
          {
            command.CommandText = "select ID_Osoba, Kod, Cislo, PriznakKarty=Karty.Priznaky, Prijmeni, Jmeno, Titul, IDKarta, OsobniCislo, " +
                                    "[ValidityIndex], [DataWritten], [KeyType], [PlainData] " +
                                    "from Karty left join Osoby on Osoby.IDOsoba=Karty.ID_Osoba " +
                                    "where (Karty.Priznaky & 0x01 <> 0x01) and (Karty.Kod = @Kod) " +
                                    "order by Karty.Cislo, Karty.Kod";
          }
        }

        // Added after the text is final; all four texts use the same @Kod name, so one parameter
        // serves every case.
        command.Parameters.Add("@Kod", SqlDbType.VarChar).Value = cardCode;
        SqlDataReader reader = command.ExecuteReader();
        while (reader.Read())
        {
          IDCard card = new IDCard();
          card.Id = reader.GetInt32(7);
          if (!reader.IsDBNull(0))
          {
            card.IDPerson = reader.GetInt32(0);
          }
          else
          {
            card.IDPerson = 0;
          }
          card.Code = IDCardCode.FromString(reader.GetString(1));
          card.Text = reader.GetString(2);
          card.Flags = reader.GetInt32(3);
          string jmeno = String.Empty;
          string prijmeni = String.Empty;
          string titul = String.Empty;
          string osCislo = String.Empty;
          if (!reader.IsDBNull(4))
          {
            prijmeni = reader.GetString(4);
          }
          if (!reader.IsDBNull(5))
          {
            jmeno = reader.GetString(5);
          }
          if (!reader.IsDBNull(6))
          {
            titul = reader.GetString(6);
          }
          if (!reader.IsDBNull(8))
          {
            osCislo = reader.GetString(8);
          }
          card.PersonText = IDPerson.IDPersonText(prijmeni, jmeno, titul, osCislo);
          // Uses the same Version > 53 test that chose the column list above, so the reads always
          // match the selected columns.
          if (Version > 53)
          {
            if (!reader.IsDBNull(9))
            {
              card.ValidityIndex = reader.GetInt32(9);
            }
            if (!reader.IsDBNull(10))
            {
              card.DataWritten = reader.GetDateTime(10);
            }
            if (!reader.IsDBNull(11))
            {
              card.KeyType = ((byte[])reader.GetValue(11))[0];
            }
            if (!reader.IsDBNull(12))
            {
              card.PlainData = ((byte[])reader.GetValue(12));
            }
          }
          card.Changed = false;
          cardCollection.Add(card);
        }
        reader.Close();
        connection.Close();
      }
      catch (Exception ex)
      {
        if (_logFile != null)
        {
          _logFile.Add(new LogItem(EventLevel.Error, this, "#0080 - FindIDCardsByCode(string cardCode)\r\n" + ex.Message));
        }
        throw;
      }

      return cardCollection;
    }

    /// <summary>
    /// Returns every card whose Cislo equals description exactly, with no Priznaky filter, so
    /// flagged cards are included. Only the id, code, owner id and the Version-dependent extra
    /// fields are loaded; PersonText and Flags keep their defaults.
    /// </summary>
    public List<IDCard> FindCardByExactDescription(string description)
    {
      if (_logFile != null)
      {
        _logFile.Add(new LogItem(EventLevel.Information, this, "#0081 - FindCardByExactDescription(string description)"));
      }

      List<IDCard> cards = new List<IDCard>();

      try
      {
        SqlConnection connection = new SqlConnection(_connectionString);
        SqlCommand command = new SqlCommand();
        command.Connection = connection;
        connection.Open();

        command.Parameters.Clear();
        // IsNull maps a missing owner to 0 in SQL, which lets GetInt32 at ordinal 2 read it
        // without a null check.
        command.CommandText = "select IDKarta, Kod, IsNull(ID_Osoba, 0) from Karty where Cislo=@Cislo";
        if (Version > 53)
        {
          // Here the extra columns sit at ordinals 3 to 6, not at 9 to 12 as in the join queries.
          command.CommandText = "select IDKarta, Kod, IsNull(ID_Osoba, 0), [ValidityIndex], [DataWritten], [KeyType], [PlainData] from Karty where Cislo=@Cislo";
        }

        command.Parameters.AddWithValue("@Cislo", description);
        SqlDataReader reader = command.ExecuteReader();
        while (reader.Read())
        {
          IDCard card = new IDCard();
          card.Id = reader.GetInt32(0);
          card.Code = IDCardCode.FromString(reader.GetString(1));
          card.IDPerson = reader.GetInt32(2);
          // Text comes from the argument, not the row; under a case-insensitive collation the
          // stored Cislo may differ from it in case.
          card.Text = description;
          if (Version > 53)
          {
            if (!reader.IsDBNull(3))
            {
              card.ValidityIndex = reader.GetInt32(3);
            }
            if (!reader.IsDBNull(4))
            {
              card.DataWritten = reader.GetDateTime(4);
            }
            if (!reader.IsDBNull(5))
            {
              card.KeyType = ((byte[])reader.GetValue(5))[0];
            }
            if (!reader.IsDBNull(6))
            {
              card.PlainData = ((byte[])reader.GetValue(6));
            }
          }

          card.Changed = false;
          cards.Add(card);
        }
        reader.Close();
        connection.Close();
      }
      catch (Exception ex)
      {
        if (_logFile != null)
        {
          _logFile.Add(new LogItem(EventLevel.Error, this, "#0081 - FindCardByExactDescription(string description)\r\n" + ex.Message));
        }
        throw;
      }

      return cards;
    }

    /// <summary>
    /// Stores a named integer and its description in Promenne. An existing row named nazev has both
    /// Hodnota and Popis overwritten; otherwise a new row is inserted.
    /// </summary>
    public void WritePromenna(string nazev, int hodnota, string popis)
    {
      if (_logFile != null)
      {
        _logFile.Add(new LogItem(EventLevel.Information, this, "#0082 - WritePromenna(string nazev, int hodnota, string popis)"));
      }

      try
      {
        using (SqlConnection connection = new SqlConnection(_connectionString))
        {
          using (SqlCommand command = connection.CreateCommand())
          {
            connection.Open();
            // The if exists test and the chosen write run as one command text, so the whole upsert
            // takes a single round trip.
            command.CommandText =
              "if exists (select Nazev from Promenne where Nazev = @Nazev)\r\n" +
              "begin\r\n" +
              "  update Promenne set \r\n" +
              "    Hodnota = @Hodnota,\r\n" +
              "    Popis = @Popis\r\n" +
              "  where\r\n" +
              "    Nazev = @Nazev\r\n" +
              "end\r\n" +
              "else\r\n" +
              "begin\r\n" +
              "  insert into Promenne (Nazev, Hodnota, Popis) values (@Nazev,@Hodnota,@Popis)\r\n" +
              "end\r\n";
            command.Parameters.Add("@Nazev", SqlDbType.VarChar).Value = nazev;
            command.Parameters.Add("@Hodnota", SqlDbType.Int).Value = hodnota;
            command.Parameters.Add("@Popis", SqlDbType.VarChar).Value = popis;

            command.ExecuteNonQuery();
            connection.Close();
          }
        }
      }
      catch (Exception ex)
      {
        if (_logFile != null)
        {
          _logFile.Add(new LogItem(EventLevel.Error, this, "#0082 - WritePromenna(string nazev, int hodnota, string popis)\r\n" + ex.Message));
        }
        throw;
      }
    }

    /// <summary>
    /// Returns the Hodnota of the named row boxed as an int, or null when no row has that name, so
    /// the caller must check and cast the object. A null Hodnota in an existing row makes GetInt32
    /// throw.
    /// </summary>
    public object ReadPromennaValue(string nazev)
    {
      if (_logFile != null)
      {
        _logFile.Add(new LogItem(EventLevel.Information, this, "#0083 - ReadPromennaValue(string nazev)"));
      }

      object propertyValue = null;
      SqlConnection connection = new SqlConnection(_connectionString);
      try
      {
        SqlCommand command = new SqlCommand();
        command.Connection = connection;
        connection.Open();

        command.CommandText = "select Hodnota from Promenne where Nazev=@Nazev";
        command.Parameters.Add("@Nazev", SqlDbType.VarChar).Value = nazev;
        SqlDataReader reader = command.ExecuteReader();
        if (reader.Read())
        {
          propertyValue = reader.GetInt32(0);
        }

        reader.Close();
        connection.Close();
        connection.Dispose();
      }
      catch (Exception ex)
      {
        if (_logFile != null)
        {
          _logFile.Add(new LogItem(EventLevel.Error, this, "#0083 - ReadPromennaValue(string nazev)\r\n" + ex.Message));
        }
        // The connection is disposed on the error path too, before the exception is rethrown.
        connection.Dispose();
        throw;
      }

      return propertyValue;
    }

    /// <summary>
    /// Works like the one-argument overload, but a missing name is created with defaultValue and an
    /// empty Popis, and defaultValue is returned. For example, a first call with ("X", 5) inserts 5
    /// and returns 5; after SavePromennaValue("X", 7) the same call returns 7.
    /// </summary>
    public object ReadPromennaValue(string nazev, int defaultValue)
    {
      if (_logFile != null)
      {
        _logFile.Add(new LogItem(EventLevel.Information, this, "#0084 - ReadPromennaValue(string nazev, int defaultValue)"));
      }

      object propertyValue = defaultValue;
      try
      {
        using (SqlConnection connection = new SqlConnection(_connectionString))
        {
          using (SqlCommand command = connection.CreateCommand())
          {
            connection.Open();

            command.CommandText = "select Hodnota from Promenne where Nazev=@Nazev";
            command.Parameters.Add("@Nazev", SqlDbType.VarChar).Value = nazev;
            SqlDataReader reader = command.ExecuteReader();
            if (!reader.Read())
            {
              // The reader must be closed before the insert runs on the same connection, since
              // without MARS a connection allows only one open reader.
              reader.Close();
              command.CommandText = "insert into Promenne (Nazev, Hodnota, Popis) values (@Nazev, @Hodnota, '')";
              // @Nazev from the select is still attached to the command, so only @Hodnota needs
              // adding.
              command.Parameters.AddWithValue("@Hodnota", defaultValue);

              command.ExecuteNonQuery();
            }
            else
            {
              propertyValue = reader.GetInt32(0);
              reader.Close();
              // Returning inside the using blocks still disposes the command and the connection.
              return propertyValue;
            }

            connection.Close();
          }
        }
      }
      catch (Exception ex)
      {
        if (_logFile != null)
        {
          _logFile.Add(new LogItem(EventLevel.Error, this, "#0084 - ReadPromennaValue(string nazev, int defaultValue)\r\n" + ex.Message));
        }
        throw;
      }

      return propertyValue;
    }

    /// <summary>
    /// Returns the Popis of the named row as a string in an object, or null when the name is
    /// missing; a null Popis in an existing row makes GetString throw.
    /// </summary>
    public object ReadPromennaDescription(string nazev)
    {
      if (_logFile != null)
      {
        _logFile.Add(new LogItem(EventLevel.Information, this, "#0085 - ReadPromennaDescription(string nazev)"));
      }

      object propertyDescription = null;
      try
      {
        SqlConnection connection = new SqlConnection(_connectionString);
        SqlCommand command = new SqlCommand();
        command.Connection = connection;
        connection.Open();

        command.CommandText = "select Popis from Promenne where Nazev=@Nazev";
        command.Parameters.Add("@Nazev", SqlDbType.VarChar).Value = nazev;
        SqlDataReader reader = command.ExecuteReader();
        if (reader.Read())
        {
          propertyDescription = reader.GetString(0);
        }

        reader.Close();
        connection.Close();
      }
      catch (Exception ex)
      {
        if (_logFile != null)
        {
          _logFile.Add(new LogItem(EventLevel.Error, this, "#0085 - ReadPromennaDescription(string nazev)\r\n" + ex.Message));
        }
        throw;
      }

      return propertyDescription;
    }

    /// <summary>
    /// Returns the description, creating a missing name with Hodnota 0 and defaultDescription.
    /// IsNull in the select turns a null Popis into an empty string, so an existing row never
    /// yields null.
    /// </summary>
    public object ReadPromennaDescription(string nazev, string defaultDescription)
    {
      if (_logFile != null)
      {
        _logFile.Add(new LogItem(EventLevel.Information, this, "#0086 - ReadPromennaDescription(string nazev, string defaultDescription)"));
      }

      object description = defaultDescription;
      try
      {
        SqlConnection connection = new SqlConnection(_connectionString);
        SqlCommand command = new SqlCommand();
        command.Connection = connection;
        connection.Open();

        command.CommandText = "select P = IsNull(Popis,'') from Promenne where Nazev=@Nazev";
        command.Parameters.Add("@Nazev", SqlDbType.VarChar).Value = nazev;
        SqlDataReader reader = command.ExecuteReader();
        if (!reader.Read())
        {
          // Closed before the insert for the same one-reader-per-connection reason as in
          // ReadPromennaValue.
          reader.Close();
          command.CommandText = "insert into Promenne (Nazev, Hodnota, Popis) values (@Nazev, 0, @Popis)";
          // @Nazev is already on the command from the select, so only @Popis is added.
          command.Parameters.AddWithValue("@Popis", defaultDescription);

          command.ExecuteNonQuery();
        }
        else
        {
          description = reader.GetString(0);
          reader.Close();
        }

        connection.Close();
      }
      catch (Exception ex)
      {
        if (_logFile != null)
        {
          _logFile.Add(new LogItem(EventLevel.Error, this, "#0086 - ReadPromennaDescription(string nazev, string defaultDescription)\r\n" + ex.Message));
        }
        throw;
      }

      return description;
    }

    /// <summary>
    /// Updates only the description of an existing row. When no row has that name, the update
    /// affects nothing and raises no error, unlike WritePromenna, which inserts.
    /// </summary>
    public void WritePromennaDescription(string nazev, string popis)
    {
      if (_logFile != null)
      {
        _logFile.Add(new LogItem(EventLevel.Information, this, "#0087 - WritePromennaDescription(string nazev, string popis)"));
      }

      try
      {
        SqlConnection connection = new SqlConnection(_connectionString);
        SqlCommand command = new SqlCommand();
        command.Connection = connection;
        connection.Open();

        command.CommandText = "update Promenne set Popis=@Popis where Nazev=@Nazev";
        command.Parameters.Add("@Popis", SqlDbType.VarChar).Value = popis;
        command.Parameters.Add("@Nazev", SqlDbType.VarChar).Value = nazev;

        command.ExecuteNonQuery();

        connection.Close();
      }
      catch (Exception ex)
      {
        if (_logFile != null)
        {
          _logFile.Add(new LogItem(EventLevel.Error, this, "#0087 - WritePromennaDescription(string nazev, string popis)\r\n" + ex.Message));
        }
        throw;
      }
    }

    /// <summary>
    /// Same update-only rule for the value: an unknown name stays absent. WritePromenna or the
    /// defaulting ReadPromennaValue creates the row.
    /// </summary>
    public void SavePromennaValue(string nazev, int hodnota)
    {
      if (_logFile != null)
      {
        _logFile.Add(new LogItem(EventLevel.Information, this, "#0088 - SavePromennaValue(string nazev, int hodnota)"));
      }

      try
      {
        SqlConnection connection = new SqlConnection(_connectionString);
        SqlCommand command = new SqlCommand();
        command.Connection = connection;
        connection.Open();

        command.CommandText = "update Promenne Set Hodnota=@Hodnota where Nazev=@Nazev";
        command.Parameters.Add("@Hodnota", SqlDbType.Int).Value = hodnota;
        command.Parameters.Add("@Nazev", SqlDbType.VarChar).Value = nazev;

        command.ExecuteNonQuery();

        connection.Close();
      }
      catch (Exception ex)
      {
        if (_logFile != null)
        {
          _logFile.Add(new LogItem(EventLevel.Error, this, "#0088 - SavePromennaValue(string nazev, int hodnota)\r\n" + ex.Message));
        }
        throw;
      }
    }

  }
}
