/*
 * Saves, finds and deletes personal documents, searches visitors and records a person's presence
 * in an area, with each call opening its own SqlConnection. Save and Delete write back into the
 * PersonalDocument passed in. FindPersonalDocument builds a new object from a matching row, or
 * returns null. FindVisitor runs SQL text built around a caller's condition and groups the joined
 * rows into a map from each person to that person's document numbers. Every method is gated on
 * _version and logs to _logFile when it is set, adding an Error entry before rethrowing.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using VallaFen.Core;
using RALLARIO.LogFile;

namespace VallaFen.Database
{
    public partial class IDDatabase
    {
        /// <summary>
        /// Sends every field of the document, including its current Id, to doSaveDoklad. Afterwards
        /// it stores the procedure's integer return value as the document's Id. Nothing happens
        /// when _version is below 37.
        /// </summary>
        public void Save(PersonalDocument document)
        {
            if (_logFile != null)
                _logFile.Add(new LogItem(EventLevel.Trace, this, "#0110 - Save(PersonalDocument personalDocument)"));

            if (_version >= 37)
            {
                SqlConnection connection = new SqlConnection(_connectionString);
                SqlCommand command = new SqlCommand();
                command.Connection = connection;
                try
                {
                    connection.Open();
                    command.CommandType = CommandType.StoredProcedure;
                    command.CommandText = "doSaveDoklad";
                    // This return-value parameter must be added, or the procedure's RETURN result
                    // could not be read after the call.
                    command.Parameters.Add("@RETURN_VALUE", SqlDbType.Int).Direction = ParameterDirection.ReturnValue;
                    command.Parameters.AddWithValue("@IdDoklad", document.Id);
                    command.Parameters.AddWithValue("@Id_Osoba", document.IdPerson);
                    command.Parameters.AddWithValue("@MRZDkokladVydal", document.MRZPersonalDocumentIssuingState);
                    command.Parameters.AddWithValue("@MRZDokladTyp", document.MRZPersonalDocumentType);
                    command.Parameters.AddWithValue("@MRZDokladPodtyp", document.MRZPersonalDocumentSubType);
                    command.Parameters.AddWithValue("@Cislo", document.Number);
                    command.Parameters.AddWithValue("@MRZPrijmeni", document.MRZLastName);
                    command.Parameters.AddWithValue("@MRZJmeno", document.MRZFirstName);
                    command.Parameters.AddWithValue("@Priznak", document.Flags);
                    command.ExecuteNonQuery();
                    connection.Close();
                    // The return value is already on the parameter once ExecuteNonQuery finishes,
                    // so it can be read after Close. The (int) cast throws when the value is not
                    // an int; Changed then keeps its old value and the catch block runs.
                    document.Id = (int)command.Parameters["@RETURN_VALUE"].Value;
                    document.Changed = false;
                }
                catch (Exception exc)
                {
                    if (_logFile != null)
                        _logFile.Add(new LogItem(EventLevel.Error, this, "#0110 - Save(PersonalDocument personalDocument)\r\n" + exc.Message));
                    throw;
                }
            }
        }


        /// <summary>
        /// Matches on the given document's issuing state, type, subtype, number and MRZ names,
        /// ignoring its Id and flags. Returns a new PersonalDocument built from the first matching
        /// row, or null when no row matches or _version is below 38.
        /// </summary>
        public PersonalDocument FindPersonalDocument(PersonalDocument document)
        {
            if (_logFile != null)
                _logFile.Add(new LogItem(EventLevel.Trace, this, "#0111 - FindPersonalDocument(PersonalDocument document)"));

            PersonalDocument personalDocument = null;

            if (_version >= 38)
            {
                SqlConnection connection = new SqlConnection(_connectionString);
                SqlCommand command = new SqlCommand();
                command.Connection = connection;
                try
                {
                    connection.Open();
                    command.CommandType = CommandType.StoredProcedure;
                    command.CommandText = "doGetDoklad";
                    command.Parameters.AddWithValue("@MRZDokladVydal", document.MRZPersonalDocumentIssuingState);
                    command.Parameters.AddWithValue("@MRZDokladTyp", document.MRZPersonalDocumentType);
                    command.Parameters.AddWithValue("@MRZDokladPodtyp", document.MRZPersonalDocumentSubType);
                    command.Parameters.AddWithValue("@Cislo", document.Number);
                    command.Parameters.AddWithValue("@MRZPrijmeni", document.MRZLastName);
                    command.Parameters.AddWithValue("@MRZJmeno", document.MRZFirstName);
                    SqlDataReader reader = command.ExecuteReader();
                    if (reader.Read())
                    {
                        // Columns 3 and 4 are strings, but the constructor takes single chars.
                        // Only the first character is kept, and an empty string becomes a space;
                        // for example "F" gives 'F' and "" gives ' '.
                        char personalDocumentGender = ' ';
                        string str = reader.GetString(3);
                        if (str.Length > 0)
                            personalDocumentGender = str[0];

                        char personalDocumentCategory = ' ';
                        str = reader.GetString(4);
                        if (str.Length > 0)
                            personalDocumentCategory = str[0];

                        personalDocument = new PersonalDocument(
                            reader.GetInt32(0),
                            reader.GetInt32(1),
                            reader.GetString(2),
                            personalDocumentGender,
                            personalDocumentCategory,
                            reader.GetString(5),
                            reader.GetString(6),
                            reader.GetString(7),
                            reader.GetInt32(8));
                        personalDocument.Changed = false;
                    }
                    reader.Close();
                    connection.Close();
                }
                catch (Exception exc)
                {
                    if (_logFile != null)
                        _logFile.Add(new LogItem(EventLevel.Error, this, "#0111 - FindPersonalDocument(PersonalDocument document)\r\n" + exc.Message));
                    throw;
                }
            }

            return personalDocument;
        }


        /// <summary>
        /// Maps each matching person to the numbers of that person's documents, joined by ", ". The
        /// condition text is inserted as is into the WHERE clause after the fixed filters, and the
        /// parameters list supplies the values its placeholders refer to.
        /// </summary>
        public Dictionary<IDPerson, string> FindVisitor(string condition, List<SqlParameter> parameters)
        {
            if (_logFile != null)
                _logFile.Add(new LogItem(EventLevel.Trace, this, "#0112 - FindVisitor(string condition)"));

            Dictionary<IDPerson, string> visitor = new Dictionary<IDPerson, string>();

            if (_version >= 38)
            {
                SqlConnection connection = new SqlConnection(_connectionString);
                SqlCommand command = new SqlCommand();
                command.Connection = connection;
                try
                {
                    connection.Open();
                    // The left join yields one row per document, or a single row with a NULL
                    // number for a person with no documents. The CASE also gives NULL when bit
                    // 0x01 of the document's Priznak is set. Ordering by IDOsoba puts each
                    // person's rows together, which the grouping loop below depends on.
                    command.CommandText = String.Format(@"
select
	O.[IDOsoba]
	,O.[Prijmeni]
	,O.[Jmeno]
	,O.[Titul]
	,O.[Pracoviste]
	,O.[EMail]
	,O.[Telefon]
	,case 
        when D.[Priznak] & 0x01 = 0x00 then D.[Cislo]
    else
        null
    end
from 
	[Osoby] O
	left join [Doklad] D on (D.[Id_Osoba] = O.[IDOsoba])
where
	(O.[Priznaky] & 0x01 = 0x00)
	and (O.ID_Uzel in (select Hodnota from Promenne where Nazev = 'Navstevy_Slozka'))
    and {0}
order by
    O.[IDOsoba]", condition);
                    // The caller's SqlParameter objects are attached to this command itself. A
                    // parameter can belong to only one command's collection at a time.
                    foreach (SqlParameter parameter in parameters)
                        command.Parameters.Add(parameter);
                    SqlDataReader reader = command.ExecuteReader();
                    // State for grouping the rows. Because idPerson starts at 0, the first row
                    // opens a new group unless its IDOsoba is 0.
                    string cards = string.Empty;
                    int idPerson = 0;
                    IDPerson person = null;
                    while (reader.Read())
                    {
                        // A new IDOsoba closes the previous group, so the finished person and
                        // cards are added before the next person is loaded. For example, rows
                        // (5,"A1"), (5,"B2"), (7,NULL) give 5 -> "A1, B2" and 7 -> "".
                        if (idPerson != reader.GetInt32(0))
                        {
                            idPerson = reader.GetInt32(0);
                            if (person != null)
                                visitor.Add(person, cards);

                            person = new IDPerson();
                            person.Id = idPerson;
                            LoadIDPerson(person, false, false, false);

                            cards = reader.IsDBNull(7) ? string.Empty : reader.GetString(7);
                        }
                        else
                        {
                            // A NULL number adds nothing, because the ", " separator is only added
                            // together with a real number.
                            cards += reader.IsDBNull(7) ? string.Empty : ", " + reader.GetString(7);
                        }
                    }
                    // The last group has no following row to close it, so it is added here after
                    // the loop.
                    if (person != null)
                        visitor.Add(person, cards);
                    reader.Close();
                    connection.Close();
                }
                catch (Exception exc)
                {
                    if (_logFile != null)
                        _logFile.Add(new LogItem(EventLevel.Error, this, "#0112 - FindVisitor(string condition)\r\n" + exc.Message));
                    throw;
                }
            }

            return visitor;
        }


        /// <summary>
        /// Passes the person and area ids to SaveOblastiOsoby. Nothing is sent when _version is
        /// below 37.
        /// </summary>
        public void SavePresence(int idPerson, int idArea)
        {
            if (_logFile != null)
                _logFile.Add(new LogItem(EventLevel.Trace, this, "#0113 - SavePresence(int idPerson, int idArea)"));

            if (_version >= 37)
            {
                SqlConnection connection = new SqlConnection(_connectionString);
                SqlCommand command = new SqlCommand();
                command.Connection = connection;
                try
                {
                    connection.Open();
                    command.CommandType = CommandType.StoredProcedure;
                    command.CommandText = "SaveOblastiOsoby";
                    command.Parameters.AddWithValue("@IdOsoba", idPerson);
                    command.Parameters.AddWithValue("@IdOblast", idArea);
                    command.ExecuteNonQuery();
                    connection.Close();
                }
                catch (Exception exc)
                {
                    if (_logFile != null)
                        _logFile.Add(new LogItem(EventLevel.Error, this, "#0113 - SavePresence(int idPerson, int idArea)\r\n" + exc.Message));
                    throw;
                }
            }
        }


        /// <summary>
        /// Removes the document by Id through doDeleteDoklad, then marks the object in memory as
        /// Deleted and unchanged. The flags are set only if the procedure runs without throwing.
        /// </summary>
        public void Delete(PersonalDocument document)
        {
            if (_logFile != null)
                _logFile.Add(new LogItem(EventLevel.Trace, this, "#0114 - Delete(PersonalDocument document)"));

            if (_version >= 37)
            {
                SqlConnection connection = new SqlConnection(_connectionString);
                SqlCommand command = new SqlCommand();
                command.Connection = connection;
                try
                {
                    connection.Open();
                    command.CommandType = CommandType.StoredProcedure;
                    command.CommandText = "doDeleteDoklad";
                    command.Parameters.AddWithValue("@IdDoklad", document.Id);
                    command.ExecuteNonQuery();
                    connection.Close();
                    document.Deleted = true;
                    document.Changed = false;
                }
                catch (Exception exc)
                {
                    if (_logFile != null)
                        _logFile.Add(new LogItem(EventLevel.Error, this, "#0114 - Delete(PersonalDocument document)\r\n" + exc.Message));
                    throw;
                }
            }
        }
    }
}
