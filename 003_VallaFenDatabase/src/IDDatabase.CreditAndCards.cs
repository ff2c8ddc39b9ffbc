/*
 * Reads and updates credit, area, card, document, offline-access, holiday and workplace data in
 * SQL Server for IDDatabase. Each public method opens its own SqlConnection from
 * _connectionString, runs one SQL text, stored procedure or scalar function, maps the rows by
 * column index into values or domain objects, and closes the connection. Most methods log an Info
 * entry to _logFile when it is set and, on failure, log the message under the same tag and
 * rethrow. Version and _version select schema-dependent queries, _loggedInUser supplies the
 * operator for credit use, and ReadPromennaValue and SavePromennaValue hold stored settings.
 */
using VallaFen.Core;
using static VallaFen.Core.IDModuleDefinition;
using VallaFen.Utils;
using VallaFen.Komunikace;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Security.Cryptography;
using RALLARIO.Llt;
using RALLARIO.LogFile;

namespace VallaFen.Database
{
    public partial class IDDatabase : ITranslatable
    {

        #region public methods

        /// <summary>
        /// Sums the ZmenaKreditu column of crOsobaKredit rows entered by one operator between from
        /// and to, both bounds inclusive, limited to ID_KreditTypOperace 2 and split by bit 0x04 of
        /// Priznaky according to type. For rows with a non-null Priznaky, Brutto equals Cancelled
        /// plus Netto: rows of 100 with the bit set and 50 without give Cancelled 100, Netto 50 and
        /// Brutto 150.
        /// </summary>
        public int GetOperatorSoldCreditFromTo(int IdOperator, DateTime from, DateTime to, CRCreditSellOperationType type)
        {
            // When _logFile is set, the call is logged at Info level with the method's tag before
            // the database is touched; the catch block below logs the exception message under the
            // same tag and rethrows, so callers still see the original exception.
            if (_logFile != null)
            {
                _logFile.Add(new RALLARIO.LogFile.LogItem(RALLARIO.LogFile.EventLevel.Info, this, "#0168 - GetOperatorSoldCreditFromTo(int IdOperator, DateTime from, DateTime to, CRCreditSellOperationType type)"));
            }

            try
            {
                using (SqlConnection c = new SqlConnection(_connectionString))
                {
                    int _count = 0;

                    SqlCommand _cmd = new SqlCommand();
                    _cmd.Connection = c;

                    c.Open();

                    // Only the three listed enum values set CommandText; any other value leaves it
                    // empty, and ExecuteReader then throws, which the catch block logs and
                    // rethrows.
                    switch (type)
                    {
                        case CRCreditSellOperationType.Cancelled:
                            _cmd.CommandText = "SELECT SUM(ZmenaKreditu) from crOsobaKredit WHERE Id_Operator = @IdOperator AND DatumACas >= @From AND DatumACas <= @To AND ID_KreditTypOperace = 2 AND Priznaky & 0x04 = 0x04";
                            break;
                        case CRCreditSellOperationType.Brutto:
                            _cmd.CommandText = "SELECT SUM(ZmenaKreditu) from crOsobaKredit WHERE Id_Operator = @IdOperator AND DatumACas >= @From AND DatumACas <= @To AND ID_KreditTypOperace = 2";
                            break;
                        case CRCreditSellOperationType.Netto:
                            _cmd.CommandText = "SELECT SUM(ZmenaKreditu) from crOsobaKredit WHERE Id_Operator = @IdOperator AND DatumACas >= @From AND DatumACas <= @To AND ID_KreditTypOperace = 2 AND Priznaky & 0x04 <> 0x04";
                            break;
                    }

                    _cmd.CommandType = CommandType.Text;

                    _cmd.Parameters.AddWithValue("@From", from);
                    _cmd.Parameters.AddWithValue("@To", to);
                    _cmd.Parameters.AddWithValue("@IdOperator", IdOperator);

                    SqlDataReader _dataReader = _cmd.ExecuteReader();

                    if (_dataReader.Read())
                    {
                        // SUM over no matching rows yields NULL, which is mapped to 0; GetInt32
                        // also requires the sum to arrive as an int.
                        _count = _dataReader.IsDBNull(0) ? 0 : _dataReader.GetInt32(0);
                    }

                    _dataReader.Close();
                    _cmd.Parameters.Clear();
                    c.Close();

                    return _count;
                }
            }
            catch (Exception ex)
            {
                if (_logFile != null)
                {
                    _logFile.Add(new RALLARIO.LogFile.LogItem(RALLARIO.LogFile.EventLevel.Error, this, "#0168 - GetOperatorSoldCreditFromTo(int IdOperator, DateTime from, DateTime to, CRCreditSellOperationType type)\r\n" + ex.Message));
                }

                throw;

            }
        }

        /// <summary>
        /// Runs the crKreditUse stored procedure for the person and records the current
        /// _loggedInUser as operator, so a user must be logged in before the call. The procedure's
        /// return code decides the result: a negative code gives false, zero or a positive code
        /// gives true. Database errors are logged and rethrown rather than turned into false.
        /// </summary>
        public bool CRSaveKreditUse(int idPerson, string poznamka)
        {
            if (_logFile != null)
            {
                _logFile.Add(new RALLARIO.LogFile.LogItem(RALLARIO.LogFile.EventLevel.Info, this, "#016A - CRSaveKreditUse(int idPerson, string poznamka)"));
            }
            try
            {
                using (SqlConnection c = new SqlConnection(_connectionString))
                {
                    SqlCommand _cmd = new SqlCommand();
                    _cmd.Connection = c;

                    c.Open();

                    _cmd.CommandText = "crKreditUse";
                    _cmd.CommandType = CommandType.StoredProcedure;

                    _cmd.Parameters.AddWithValue("@IDOsoba", idPerson);
                    _cmd.Parameters.AddWithValue("@IdOperator", _loggedInUser.Id);
                    _cmd.Parameters.AddWithValue("@Poznamka", poznamka);
                    // The parameter's direction is set to ReturnValue, so the value passed to
                    // AddWithValue is not sent; after ExecuteNonQuery the parameter holds the
                    // procedure's RETURN code, which the cast below requires to be an int.
                    _cmd.Parameters.AddWithValue("@RETURN_VALUE", SqlDbType.Int).Direction = ParameterDirection.ReturnValue;
                    _cmd.ExecuteNonQuery();

                    int _result = (int)_cmd.Parameters["@RETURN_VALUE"].Value;
                    c.Close();

                    if (_result < 0)
                    {
                        return false;
                    }

                    return true;
                }
            }
            catch (Exception ex)
            {
                if (_logFile != null)
                {
                    _logFile.Add(new RALLARIO.LogFile.LogItem(RALLARIO.LogFile.EventLevel.Error, this, "#016A - CRSaveKreditUse(int idPerson, string poznamka)\r\n" + ex.Message));
                }

                throw;
            }
        }

        /// <summary>
        /// Returns each distinct Id_Osoba from crOsobaKredit rows written by the given operator
        /// within the inclusive range. Rows whose Priznaky has bit 0x02 set are excluded, as are
        /// rows of ID_KreditTypOperace 1. An operator with no matching rows yields an empty list,
        /// not null.
        /// </summary>
        public List<int> GetUsersToBeLockedFromOperatorsActionsFromTo(int IdOperator, DateTime from, DateTime to)
        {
            if (_logFile != null)
            {
                _logFile.Add(new RALLARIO.LogFile.LogItem(RALLARIO.LogFile.EventLevel.Info, this, "#016B - GetUsersToBeLockedFromOperatorsActionsFromTo(int IdOperator, DateTime from, DateTime to)"));
            }

            try
            {
                using (SqlConnection c = new SqlConnection(_connectionString))
                {
                    List<int> _list = new List<int>();

                    SqlCommand _cmd = new SqlCommand();
                    _cmd.Connection = c;

                    c.Open();

                    // The parameter named @IdOsoba carries the operator id and is compared with
                    // ID_Operator; renaming it requires changing both this text and the
                    // AddWithValue call below.
                    _cmd.CommandText = "SELECT DISTINCT Id_Osoba FROM crOsobaKredit WHERE DatumACas >= @From and DatumACas <= @To AND ID_Operator = @IdOsoba AND NOT Priznaky & 0x02 = 0x02 AND NOT Id_KreditTypOperace = 1";
                    _cmd.CommandType = CommandType.Text;

                    _cmd.Parameters.AddWithValue("@From", from);
                    _cmd.Parameters.AddWithValue("@To", to);
                    _cmd.Parameters.AddWithValue("@IdOsoba", IdOperator);

                    SqlDataReader _dataReader = _cmd.ExecuteReader();

                    while (_dataReader.Read())
                    {
                        _list.Add(_dataReader.GetInt32(0));
                    }

                    _dataReader.Close();
                    _cmd.Parameters.Clear();
                    c.Close();

                    return _list;
                }
            }
            catch (Exception ex)
            {
                if (_logFile != null)
                {
                    _logFile.Add(new RALLARIO.LogFile.LogItem(RALLARIO.LogFile.EventLevel.Error, this, "#016B - GetUsersToBeLockedFromOperatorsActionsFromTo(int IdOperator, DateTime from, DateTime to)\r\n" + ex.Message));
                }

                throw;
            }
        }

        /// <summary>
        /// Loads the Oblasti rows whose Priznaky has bit 0x40 set and whose IDOblast is positive,
        /// sorted by Nazev then Zkratka. Each area is marked unchanged, so freshly loaded items do
        /// not count as edits.
        /// </summary>
        public IDAreaCollection LoadCRIDAreaCollection()
        {
            if (_logFile != null)
            {
                _logFile.Add(new RALLARIO.LogFile.LogItem(RALLARIO.LogFile.EventLevel.Info, this, "#016C - LoadCRIDAreaCollection()"));
            }

            IDAreaCollection result = new IDAreaCollection();

            try
            {

                SqlConnection _conn = new SqlConnection(_connectionString);
                SqlCommand _cmd = new SqlCommand();
                _cmd.Connection = _conn;

                _conn.Open();

                _cmd.CommandText = "select IDOblast, Nazev, Zkratka, BarvaPopredi, BarvaPozadi, Priznaky from Oblasti where Priznaky & 0x40 = 0x40 AND IDOblast > 0 order by Nazev, Zkratka";

                SqlDataReader _dataReader = _cmd.ExecuteReader();
                while (_dataReader.Read())
                {
                    // BarvaPozadi (column 4) is passed before BarvaPopredi (column 3). The string
                    // columns are read without null checks, so a NULL in any of them makes
                    // GetString throw and the whole load fails.
                    IDArea _area = new IDArea(_dataReader.GetInt32(0), _dataReader.GetString(1), _dataReader.GetString(2), _dataReader.GetString(4), _dataReader.GetString(3), _dataReader.GetInt32(5));
                    _area.Changed = false;

                    result.Add(_area);
                }

                _dataReader.Close();
                _conn.Close();
            }
            catch (Exception ex)
            {
                if (_logFile != null)
                {
                    _logFile.Add(new RALLARIO.LogFile.LogItem(RALLARIO.LogFile.EventLevel.Error, this, "#016C - LoadCRIDAreaCollection()\r\n" + ex.Message));
                }

                throw;
            }


            return result;
        }

        /// <summary>
        /// Lists the persons recorded in OblastiOsoby for the area, fills name, workplace and flags
        /// from the users dictionary, and sorts the result by name. Every person id in the area
        /// must be a key of users. A missing id throws KeyNotFoundException, which is logged and
        /// rethrown, so no partial list is returned.
        /// </summary>
        public List<CRPresentUser> LoadUsersPresentInArea(IDArea area, Dictionary<int, IDPerson> users)
        {
            if (_logFile != null)
            {
                _logFile.Add(new RALLARIO.LogFile.LogItem(RALLARIO.LogFile.EventLevel.Info, this, "#016D - LoadUsersPresentInArea(IDArea area, IDPersonCollection allUsers)"));
            }

            List<CRPresentUser> result = new List<CRPresentUser>();

            try
            {

                // The folder id compared against each person's IdFolder comes from
                // ReadPromennaValue for Navstevy_Slozka, called with 0 as its second argument.
                int _idFolder = (int)ReadPromennaValue("Navstevy_Slozka", 0);

                SqlConnection _conn = new SqlConnection(_connectionString);
                SqlCommand _cmd = new SqlCommand();
                _cmd.Connection = _conn;

                _conn.Open();

                _cmd.CommandText = "SELECT [ID_Osoba], [DatumACas] FROM [OblastiOsoby] WHERE [ID_Oblast] = @IdArea";
                _cmd.Parameters.AddWithValue("@IdArea", area.Id);

                SqlDataReader _dataReader = _cmd.ExecuteReader();
                while (_dataReader.Read())
                {
                    // The fifth argument is true when the person's BypassKredit is false. The
                    // sixth is true only when the person's IdFolder equals the folder id read
                    // above.
                    CRPresentUser _user = new CRPresentUser(_dataReader.GetInt32(0), users[_dataReader.GetInt32(0)].ToString(), _dataReader.GetDateTime(1), users[_dataReader.GetInt32(0)].Workplace, !users[_dataReader.GetInt32(0)].BypassKredit, users[_dataReader.GetInt32(0)].IdFolder == _idFolder);
                    result.Add(_user);
                }

                _dataReader.Close();
                _cmd.Parameters.Clear();
                _conn.Close();

                // Sorting happens in memory after the reader is closed. OrderBy is stable, so
                // persons with equal names keep the order in which the query returned them.
                result = result.OrderBy(o => o.GetName).ToList().ToList<CRPresentUser>();
            }
            catch (Exception ex)
            {
                if (_logFile != null)
                {
                    _logFile.Add(new RALLARIO.LogFile.LogItem(RALLARIO.LogFile.EventLevel.Error, this, "#016D - LoadUsersPresentInArea(IDArea area, IDPersonCollection allUsers)\r\n" + ex.Message));
                }

                throw;
            }

            return result;
        }

        /// <summary>
        /// Passes the note for one crOsobaKredit operation id to the crChangeNote stored procedure.
        /// Nothing is returned, and any failure is logged and rethrown.
        /// </summary>
        public void ChangeCROperationNote(long idKreditOperace, string note)
        {
            if (_logFile != null)
            {
                _logFile.Add(new RALLARIO.LogFile.LogItem(RALLARIO.LogFile.EventLevel.Info, this, "#016E - ChangeCROperationNote(long IdKreditOperace)"));
            }
            try
            {
                SqlConnection _conn = new SqlConnection(_connectionString);

                SqlCommand _cmd = new SqlCommand();
                _cmd.Connection = _conn;

                _conn.Open();

                _cmd.CommandText = "crChangeNote";
                _cmd.CommandType = CommandType.StoredProcedure;

                _cmd.Parameters.AddWithValue("@IdOsobaKredit", idKreditOperace);
                _cmd.Parameters.AddWithValue("@Poznamka", note);

                _cmd.ExecuteNonQuery();

                _cmd.Parameters.Clear();
                _conn.Close();
            }
            catch (Exception ex)
            {
                if (_logFile != null)
                {
                    _logFile.Add(new RALLARIO.LogFile.LogItem(RALLARIO.LogFile.EventLevel.Error, this, "#016E - ChangeCROperationNote(long IdKreditOperace)\r\n" + ex.Message));
                }

                throw;
            }
        }

        /// <summary>
        /// Builds a map from the first to the second int column returned by the
        /// GetAssignedSpareCards stored procedure. When the procedure returns the same key twice,
        /// the first row wins: rows (5,10) then (5,11) give 5 -&gt; 10.
        /// </summary>
        public Dictionary<int, int> GetAssignedSpareCards()
        {
            if (_logFile != null)
            {
                _logFile.Add(new RALLARIO.LogFile.LogItem(RALLARIO.LogFile.EventLevel.Info, this, "#016F - GetAssignedSpareCards()"));
            }
            try
            {
                Dictionary<int, int> _result = new Dictionary<int, int>();
                using (SqlConnection c = new SqlConnection(_connectionString))
                {
                    SqlCommand _cmd = c.CreateCommand();
                    c.Open();

                    _cmd.CommandText = "GetAssignedSpareCards";
                    _cmd.CommandType = CommandType.StoredProcedure;

                    SqlDataReader _dr = _cmd.ExecuteReader();
                    while (_dr.Read())
                    {
                        if (!_result.ContainsKey(_dr.GetInt32(0)))
                        {
                            _result.Add(_dr.GetInt32(0), _dr.GetInt32(1));
                        }
                    }

                    _dr.Close();
                    c.Close();
                }

                return _result;
            }
            catch (Exception ex)
            {
                if (_logFile != null)
                {
                    _logFile.Add(new RALLARIO.LogFile.LogItem(RALLARIO.LogFile.EventLevel.Error, this, "#016F - GetAssignedSpareCards()\r\n" + ex.Message));
                }

                throw;
            }
        }

        /// <summary>
        /// Builds the same map as the parameterless overload, but also reads a third int column and
        /// skips any row for which col.IsEHSSubFolder reports that folder as under EHSRoot.
        /// </summary>
        public Dictionary<int, int> GetAssignedSpareCards(IDFolderCollection col, int EHSRoot)
        {
            if (_logFile != null)
            {
                _logFile.Add(new RALLARIO.LogFile.LogItem(RALLARIO.LogFile.EventLevel.Info, this, "#016F - GetAssignedSpareCards()"));
            }

            try
            {
                Dictionary<int, int> _result = new Dictionary<int, int>();
                using (SqlConnection c = new SqlConnection(_connectionString))
                {
                    SqlCommand _cmd = c.CreateCommand();
                    c.Open();

                    _cmd.CommandText = "GetAssignedSpareCards";
                    _cmd.CommandType = CommandType.StoredProcedure;

                    SqlDataReader _dr = _cmd.ExecuteReader();
                    while (_dr.Read())
                    {
                        // The folder test runs before the duplicate test, so a skipped row does
                        // not reserve its key: rows (5,10,f1) with f1 inside the subtree and
                        // (5,11,f2) outside give 5 -> 11.
                        if (!col.IsEHSSubFolder(_dr.GetInt32(2), EHSRoot) && !_result.ContainsKey(_dr.GetInt32(0)))
                        {
                            _result.Add(_dr.GetInt32(0), _dr.GetInt32(1));
                        }
                    }

                    _dr.Close();
                    c.Close();
                }

                return _result;
            }
            catch (Exception ex)
            {
                if (_logFile != null)
                {
                    _logFile.Add(new RALLARIO.LogFile.LogItem(RALLARIO.LogFile.EventLevel.Error, this, "#016F - GetAssignedSpareCards()\r\n" + ex.Message));
                }

                throw;
            }
        }

        /// <summary>
        /// Returns true when no two Doklad rows share the same Cislo, MRZDokladVydal and
        /// MRZDokladTyp, and false otherwise.
        /// </summary>
        public bool CheckDocumentsDuplicity()
        {
            if (_logFile != null)
            {
                _logFile.Add(new RALLARIO.LogFile.LogItem(RALLARIO.LogFile.EventLevel.Info, this, "#0171 - CheckDocumentsDuplicity()"));
            }

            try
            {
                bool result = true;
                using (SqlConnection c = new SqlConnection(_connectionString))
                {
                    SqlCommand _cmd = c.CreateCommand();
                    c.Open();
                    // The inner query finds triples that occur more than once, and the join counts
                    // every Doklad row in those groups, so two rows sharing a triple give a count
                    // of 2. Because the join compares with =, a group whose triple contains a NULL
                    // never matches and is not counted.
                    _cmd.CommandText = "\r\nSELECT\r\n    COUNT(*)\r\nFROM \r\n\tDoklad y\r\nJOIN \r\n\t(SELECT\r\n\t\tCislo, MRZDokladVydal, MRZDokladTyp, COUNT(*)\r\n\tAS \r\n\t\tCountOf\r\n    FROM \r\n\t\tDoklad\r\n    GROUP BY \r\n\t\tCislo, MRZDokladVydal, MRZDokladTyp\r\n    HAVING\r\n\t\tCOUNT(*)>1) \r\n\tx \r\n\tON \r\n\t\ty.Cislo=x.Cislo and y.MRZDokladVydal=x.MRZDokladVydal and y.MRZDokladTyp=x.MRZDokladTyp\r\n";
                    _cmd.CommandType = CommandType.Text;

                    // COUNT(*) always yields one row, so ExecuteScalar returns a number, which is
                    // parsed through its string form.
                    int _count = int.Parse(_cmd.ExecuteScalar().ToString());
                    if (_count > 0)
                    {
                        result = false;
                    }
                    c.Close();
                }

                return result;
            }
            catch (Exception ex)
            {
                if (_logFile != null)
                {
                    _logFile.Add(new RALLARIO.LogFile.LogItem(RALLARIO.LogFile.EventLevel.Error, this, "#0171 - CheckDocumentsDuplicity()\r\n" + ex.Message));
                }

                throw;
            }
        }

        /// <summary>
        /// Runs GetOfflineAccess for the system and reader number and builds an IDOfflineAccess
        /// from the first row only. When no row comes back, the object made by the parameterless
        /// constructor is returned.
        /// </summary>
        public IDOfflineAccess GetIDOfflineAccess(int IDSystem, int ReaderNumber)
        {
            if (_logFile != null)
            {
                _logFile.Add(new RALLARIO.LogFile.LogItem(RALLARIO.LogFile.EventLevel.Info, this, "#0172 - GetIDOfflineAccess()"));
            }

            try
            {
                IDOfflineAccess result = new IDOfflineAccess();

                using (SqlConnection c = new SqlConnection(_connectionString))
                {
                    SqlCommand _cmd = c.CreateCommand();
                    c.Open();
                    _cmd.CommandText = "GetOfflineAccess";
                    _cmd.CommandType = CommandType.StoredProcedure;
                    _cmd.Parameters.AddWithValue("@IDSystem", IDSystem);
                    _cmd.Parameters.AddWithValue("@ReaderNumber", ReaderNumber);

                    SqlDataReader _dataReader = _cmd.ExecuteReader();
                    if (_dataReader.Read())
                    {
                        byte[] _userKeyB = new byte[128];
                        // Copies up to 128 bytes of column 3, starting at its beginning; a shorter
                        // value fills only the front of the buffer.
                        _dataReader.GetBytes(3, 0, _userKeyB, 0, 128);

                        // Column 8 is optional: only its first byte is used, and a NULL leaves 0.
                        // Column 9 likewise defaults to true when it is NULL.
                        byte _identAlgVersion = 0;
                        if (!_dataReader.IsDBNull(8))
                        {
                            _identAlgVersion = ((byte[])_dataReader.GetValue(8))[0];
                        }

                        bool _allowARADecryption = true;
                        if (!_dataReader.IsDBNull(9))
                        {
                            _allowARADecryption = _dataReader.GetBoolean(9);
                        }


                        // Column 2 is narrowed to a byte by a cast, which in the default unchecked
                        // context keeps only the low 8 bits, so 300 becomes 44. Column 4
                        // contributes only its first byte.
                        result = new IDOfflineAccess(_dataReader.GetInt32(1), _dataReader.GetString(0), (byte)_dataReader.GetInt32(2), _userKeyB, ((byte[])_dataReader.GetValue(4))[0], _dataReader.GetBoolean(5), _dataReader.GetBoolean(6), _dataReader.GetString(7), _identAlgVersion, _allowARADecryption);
                    }

                    _dataReader.Close();
                    c.Close();
                }

                return result;
            }
            catch (Exception ex)
            {
                if (_logFile != null)
                {
                    _logFile.Add(new RALLARIO.LogFile.LogItem(RALLARIO.LogFile.EventLevel.Error, this, "#0172 - GetIDOfflineAccess()\r\n" + ex.Message));
                }

                throw;
            }
        }

        /// <summary>
        /// Loads cards joined with their owners, ordered by Cislo then Kod, and marks each one
        /// unchanged. With includeDeleted false, cards whose Priznaky has bit 0x01 set are left
        /// out. Cards without an owner get IDPerson 0 and a person text built from empty strings.
        /// </summary>
        public IDCardCollection LoadIDCardCollection(bool includeDeleted)
        {
            if (_logFile != null)
            {
                _logFile.Add(new RALLARIO.LogFile.LogItem(RALLARIO.LogFile.EventLevel.Info, this, "#0173 - LoadIDCardCollection(bool includeDeleted)"));
            }

            IDCardCollection result = new IDCardCollection();

            try
            {

                SqlConnection _conn = new SqlConnection(_connectionString);
                SqlCommand _cmd = new SqlCommand();
                _cmd.Connection = _conn;

                _conn.Open();

                if (includeDeleted)
                {
                    _cmd.CommandText = "select ID_Osoba, Kod, Cislo, PriznakKarty=Karty.Priznaky, Prijmeni, Jmeno, Titul, IDKarta, OsobniCislo from Karty left join Osoby on Osoby.IDOsoba=Karty.ID_Osoba order by Karty.Cislo, Karty.Kod";
                    // When Version is above 53, the query also returns ValidityIndex, DataWritten,
                    // KeyType and PlainData as columns 9 to 12. The read below is gated by the
                    // same test, so the query and the read must change together.
                    if(Version > 53)
                    {
                        _cmd.CommandText = "select ID_Osoba, Kod, Cislo, PriznakKarty=Karty.Priznaky, Prijmeni, Jmeno, Titul, IDKarta, OsobniCislo, [ValidityIndex], [DataWritten], [KeyType], [PlainData] from Karty left join Osoby on Osoby.IDOsoba=Karty.ID_Osoba order by Karty.Cislo, Karty.Kod";
                    }
                }
                else
                {
                    _cmd.CommandText = "select ID_Osoba, Kod, Cislo, PriznakKarty=Karty.Priznaky, Prijmeni, Jmeno, Titul, IDKarta, OsobniCislo from Karty left join Osoby on Osoby.IDOsoba=Karty.ID_Osoba where (Karty.Priznaky & 0x01 <> 0x01) order by Karty.Cislo, Karty.Kod";
                    if (Version > 53)
                    {
                        _cmd.CommandText = "select ID_Osoba, Kod, Cislo, PriznakKarty=Karty.Priznaky, Prijmeni, Jmeno, Titul, IDKarta, OsobniCislo, [ValidityIndex], [DataWritten], [KeyType], [PlainData] from Karty left join Osoby on Osoby.IDOsoba=Karty.ID_Osoba where (Karty.Priznaky & 0x01 <> 0x01) order by Karty.Cislo, Karty.Kod";
                    }
                }

                SqlDataReader _dataReader = _cmd.ExecuteReader();
                while (_dataReader.Read())
                {
                    IDCard _card = new IDCard();
                    _card.Id = _dataReader.GetInt32(7);
                    if (!_dataReader.IsDBNull(0))
                    {
                        _card.IDPerson = _dataReader.GetInt32(0);
                    }
                    else
                    {
                        _card.IDPerson = 0;
                    }
                    // Kod is parsed by IDCardCode.FromString. Kod, Cislo and the card's Priznaky
                    // are read without null checks, so they must be non-null for the load to
                    // succeed.
                    _card.Code = IDCardCode.FromString(_dataReader.GetString(1));
                    _card.Text = _dataReader.GetString(2);
                    _card.Flags = _dataReader.GetInt32(3);
                    String _surname = String.Empty;
                    String _name = String.Empty;
                    String _titleBefore = String.Empty;
                    String _personalNumber = String.Empty;
                    if (!_dataReader.IsDBNull(4))
                    {
                        _surname = _dataReader.GetString(4);
                    }
                    if (!_dataReader.IsDBNull(5))
                    {
                        _name = _dataReader.GetString(5);
                    }
                    if (!_dataReader.IsDBNull(6))
                    {
                        _titleBefore = _dataReader.GetString(6);
                    }
                    if (!_dataReader.IsDBNull(8))
                    {
                        _personalNumber = _dataReader.GetString(8);
                    }

                    // Name parts that are NULL, as they are for a card with no owner through the
                    // left join, are passed as empty strings.
                    _card.PersonText = IDPerson.IDPersonText(_surname, _name, _titleBefore, _personalNumber);

                    if (Version > 53)
                    {
                        if (!_dataReader.IsDBNull(9))
                        {
                            _card.ValidityIndex = _dataReader.GetInt32(9);
                        }
                        if (!_dataReader.IsDBNull(10))
                        {
                            _card.DataWritten = _dataReader.GetDateTime(10);
                        }
                        if (!_dataReader.IsDBNull(11))
                        {
                            // KeyType keeps only the first byte of column 11. NULL columns in this
                            // block leave the card's properties as IDCard sets them by default.
                            _card.KeyType = ((byte[])_dataReader.GetValue(11))[0];
                        }
                        if (!_dataReader.IsDBNull(12))
                        {
                            _card.PlainData = (byte[])_dataReader.GetValue(12);
                        }
                    }
                    _card.Changed = false;
                    result.Add(_card);
                }

                _dataReader.Close();
                _conn.Close();
            }
            catch (Exception ex)
            {
                if (_logFile != null)
                {
                    _logFile.Add(new RALLARIO.LogFile.LogItem(RALLARIO.LogFile.EventLevel.Error, this, "#0173 - LoadIDCardCollection(bool includeDeleted)\r\n" + ex.Message));
                }

                throw;
            }


            return result;
        }

        /// <summary>
        /// Delegates to Llt.GetLltResult with this database's connection string; unlike the other
        /// methods, it neither logs nor catches.
        /// </summary>
        public LltResult GetAPSLltResult(Int32 appMask, Int32 minDBVersion)
        {
            return Llt.GetLltResult(appMask, minDBVersion, ConnectionString);
        }

        /// <summary>
        /// Returns the current time from GETDATE(). The value comes from the database server's
        /// clock and can differ from the local machine's time.
        /// </summary>
        public DateTime GetServerDateTime()
        {
            if (_logFile != null)
            {
                _logFile.Add(new RALLARIO.LogFile.LogItem(RALLARIO.LogFile.EventLevel.Info, this, "#0174 - GetServerDateTime()"));
            }

            DateTime _result;
            try
            {
                SqlConnection _conn = new SqlConnection(_connectionString);
                SqlCommand _cmd = new SqlCommand();
                _cmd.Connection = _conn;

                _conn.Open();

                _cmd.CommandText = "SELECT GETDATE()";
                _result = (DateTime)_cmd.ExecuteScalar();

                _conn.Close();
            }
            catch (Exception ex)
            {
                if (_logFile != null)
                {
                    _logFile.Add(new RALLARIO.LogFile.LogItem(RALLARIO.LogFile.EventLevel.Error, this, "#0174 - GetServerDateTime()\r\n" + ex.Message));
                }

                throw;
            }

            return _result;

        }

        /// <summary>
        /// Calls the GetLastVlastnikKarty scalar function for the card id. The inner catch discards
        /// any error from the query or the int cast, including a NULL result that arrives as
        /// DBNull, so those cases return 0. Only errors from opening the connection reach the outer
        /// handler and are rethrown.
        /// </summary>
        public int GetIDLastVlastnikKarty(int IDKarta)
        {
            int _result = 0;

            if (_logFile != null)
            {
                _logFile.Add(new RALLARIO.LogFile.LogItem(RALLARIO.LogFile.EventLevel.Info, this, "#0175 - GetIDLastVlastnikKarty(int IDKarta)"));
            }

            try
            {
                SqlConnection _conn = new SqlConnection(_connectionString);
                SqlCommand _cmd = new SqlCommand();
                _cmd.Connection = _conn;

                _conn.Open();

                _cmd.CommandText = "SELECT [dbo].[GetLastVlastnikKarty] (@IDKarta)";
                _cmd.Parameters.AddWithValue("@IDKarta", IDKarta);
                try
                {
                    _result = (int)_cmd.ExecuteScalar();
                }
                catch
                {
                }
                _conn.Close();
            }
            catch (Exception ex)
            {
                if (_logFile != null)
                {
                    _logFile.Add(new RALLARIO.LogFile.LogItem(RALLARIO.LogFile.EventLevel.Error, this, "#0175 - GetIDLastVlastnikKarty(int IDKarta)\r\n" + ex.Message));
                }

                throw;
            }

            return _result;
        }

        /// <summary>
        /// Follows the same pattern for GetLastVlastnenaKarta with a person id: a NULL result or
        /// any query error yields 0, and only connection failures are logged and rethrown.
        /// </summary>
        public int GetIDLastVlastnenaKarta(int IDOsoba)
        {
            int _result = 0;
            
            if (_logFile != null)
            {
                _logFile.Add(new RALLARIO.LogFile.LogItem(RALLARIO.LogFile.EventLevel.Info, this, "#0176 - GetIDLastVlastnenaKarta(int IDOsoba)"));
            }

            try
            {
                SqlConnection _conn = new SqlConnection(_connectionString);
                SqlCommand _cmd = new SqlCommand();
                _cmd.Connection = _conn;

                _conn.Open();


                _cmd.CommandText = "SELECT [dbo].[GetLastVlastnenaKarta] (@IDOsoba)";
                _cmd.Parameters.AddWithValue("@IDOsoba", IDOsoba);
                try
                {
                    _result = (int)_cmd.ExecuteScalar();
                }
                catch
                {
                }

                _conn.Close();
            }
            catch (Exception ex)
            {
                if (_logFile != null)
                {
                    _logFile.Add(new RALLARIO.LogFile.LogItem(RALLARIO.LogFile.EventLevel.Error, this, "#0176 - GetIDLastVlastnenaKarta(int IDOsoba)\r\n" + ex.Message));
                }

                throw;
            }

            return _result;
        }

        /// <summary>
        /// Stores each Easter flag as 1 or 0 under EasterFriday and EasterMonday. Any exception is
        /// discarded without logging, so the caller cannot tell whether both values, only the
        /// first, or neither was saved.
        /// </summary>
        public void SaveIDEasterSetting(IDEasterSetting setting)
        {
            if (_logFile != null)
            {
                _logFile.Add(new RALLARIO.LogFile.LogItem(RALLARIO.LogFile.EventLevel.Info, this, "#0177 - SaveIDEasterSetting(IDEasterSetting setting)"));
            }

            try
            {
                SavePromennaValue("EasterFriday", (setting.VelkyPatek) ? 1 : 0);
                SavePromennaValue("EasterMonday", (setting.VelikonocniPondeli) ? 1 : 0);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Reads the two flags back; each is true only when the stored value equals 1. The second
        /// arguments differ: 0 for EasterFriday and 1 for EasterMonday.
        /// </summary>
        public IDEasterSetting LoadIDEasterSetting()
        {
            IDEasterSetting easter = new IDEasterSetting();

            if (_logFile != null)
            {
                _logFile.Add(new RALLARIO.LogFile.LogItem(RALLARIO.LogFile.EventLevel.Info, this, "#0178 - LoadIDEasterSetting()"));
            }
            
            try
            {
                easter.VelkyPatek = ((int)ReadPromennaValue("EasterFriday", 0)) == 1;
                easter.VelikonocniPondeli = ((int)ReadPromennaValue("EasterMonday", 1)) == 1;
            }
            catch (Exception ex)
            {
                if (_logFile != null)
                {
                    _logFile.Add(new RALLARIO.LogFile.LogItem(RALLARIO.LogFile.EventLevel.Error, this, "#0178 - LoadIDEasterSetting()\r\n" + ex.Message));
                }

                throw;
            }

            return easter;
        }

        /// <summary>
        /// When _version is below 56, returns an empty list without touching the database or
        /// logging. Otherwise each row of GetPracovisteObsluhyList becomes an IDAttendantWorkplace.
        /// </summary>
        public List<IDAttendantWorkplace> LoadIDAttendanceWorkplaceList(Boolean loadIDOsobaList)
        {
            List<IDAttendantWorkplace> result = new List<IDAttendantWorkplace>();
            if (_version < 56)
            {
                return result;
            }

            if (_logFile != null)
            {
                _logFile.Add(new RALLARIO.LogFile.LogItem(RALLARIO.LogFile.EventLevel.Info, this, "#0179 - LoadIDAttendanceWorkplaceList()"));
            }
            
            try
            {
                SqlConnection _conn = new SqlConnection(_connectionString);
                SqlCommand _cmd = new SqlCommand();
                _cmd.Connection = _conn;

                _conn.Open();

                _cmd.CommandText = "GetPracovisteObsluhyList";
                _cmd.CommandType = CommandType.StoredProcedure;

                SqlDataReader _dataReader = _cmd.ExecuteReader();
                while (_dataReader.Read())
                {
                    IDAttendantWorkplace atw = new IDAttendantWorkplace(_dataReader.GetInt32(0), _dataReader.GetString(1), _dataReader.GetString(2), _dataReader.GetInt32(3));
                    // Person lists are filled only when _version exceeds 80 and loadIDOsobaList is
                    // true. At _version 70 the flag has no effect, and Id_PersonList is left as
                    // the constructor sets it.
                    if (_version > 80)
                    {
                        if (loadIDOsobaList == true)
                        {
                            List<Link> _osoby = new List<Link>();

                            // This lookup runs once per workplace while the reader is still open,
                            // so a list of n workplaces costs n extra calls.
                            List<int> _pishozWorkplaceListIDOsoba = IDOsobaGetIdList_idAttendantWorkplace(atw.Id);

                            foreach (int _pOsoba in _pishozWorkplaceListIDOsoba)
                            {
                                _osoby.Add(new Link(_pOsoba));
                            }

                            atw.Id_PersonList = _osoby;
                        }
                    }

                    result.Add(atw);
                }

                _dataReader.Close();
                _conn.Close();
            }
            catch (Exception ex)
            {
                if (_logFile != null)
                {
                    _logFile.Add(new RALLARIO.LogFile.LogItem(RALLARIO.LogFile.EventLevel.Error, this, "#0179 - LoadIDAttendanceWorkplaceList()\r\n" + ex.Message));
                }

                throw;
            }


            return result;
        }

        #endregion

    }
}
