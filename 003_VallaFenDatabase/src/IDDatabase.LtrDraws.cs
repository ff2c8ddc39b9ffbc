/*
 * Gives IDDatabase typed access to SQL Server for archived events, IDTrasa objects, presence
 * lookups, area presence functions and the Ltr templates, draws and results. Each method opens its
 * own connection from _connectionString, runs a stored procedure or parameterized query, maps rows
 * by column ordinal and closes the connection again. Most methods first compare the database
 * Version with a minimum constant; when it is lower, list readers return an empty list, single-row
 * readers return null, and save and delete calls return without touching the database. SaveLtrDraw
 * writes a zero template, operator or manager id as DBNull and the draw readers turn DBNull back
 * into zero, while SaveLtrResult and GetLtrResults do the same with DateTime.MinValue for the
 * insert time, so each save method and its readers must change together. Every catch rethrows, and
 * only LoadIDTrasa and GetPresentPersonAreaIdNoRightsSolving log the error first.
 */
using VallaFen.Core;
using VallaFen.Utils;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using RALLARIO.LogFile;

namespace VallaFen.Database
{
    public partial class IDDatabase : ITranslatable
    {
        /// <summary>
        /// Loads one archived event through GetUdalostSPopisy and returns null when the procedure
        /// yields no row. Only the first row is used. Columns are read by ordinal and out of order,
        /// so the result depends on the procedure keeping its column layout: if any column moves, a
        /// value lands in the wrong property or a typed getter throws on a type mismatch.
        /// </summary>
        public ArchiveEvent GetArchiveEvent(long idEvent)
        {
            ArchiveEvent archiveEvent = null;

            try
            {
                using (SqlConnection myConnection = new SqlConnection(_connectionString))
                {
                    myConnection.Open();

                    using (SqlCommand myCommand = myConnection.CreateCommand())
                    {
                        myCommand.CommandType = CommandType.StoredProcedure;
                        myCommand.CommandText = "GetUdalostSPopisy";

                        // The id is a long, the same width as column 17, which is read back with
                        // GetInt64 into Id.
                        myCommand.Parameters.AddWithValue("@IDEvent", idEvent);
                        SqlDataReader sqlReader = myCommand.ExecuteReader();

                        if ((sqlReader.Read()))
                        {
                            archiveEvent = new ArchiveEvent();

                            // Person id and controller address are read first because their values
                            // decide below whether the person text columns and the controller name
                            // column are read at all.
                            archiveEvent.Id_Person = sqlReader.GetInt32(0);
                            archiveEvent.ModuleAddress = sqlReader.GetInt32(7);
                            archiveEvent.EventDateTime = sqlReader.GetDateTime(11);
                            archiveEvent.ControllerAddress = sqlReader.GetInt32(16);

                            // The person text columns are read only for a positive person id. For
                            // 0 or a negative id the text is the literal "-", and columns 1, 2, 3
                            // and 18 are never touched.
                            if (archiveEvent.Id_Person > 0)
                            {
                                // Each part starts empty so that a NULL column adds an empty part
                                // instead of making GetString throw. For example, a person with no
                                // department passes the surname, the name, an empty string and the
                                // card number to IDPersonText.
                                string surname = string.Empty;
                                string name = string.Empty;
                                string department = string.Empty;
                                string cardNumber = string.Empty;

                                if (!sqlReader.IsDBNull(1))
                                {
                                    surname = sqlReader.GetString(1);
                                }

                                if (!sqlReader.IsDBNull(2))
                                {
                                    name = sqlReader.GetString(2);
                                }

                                if (!sqlReader.IsDBNull(3))
                                {
                                    department = sqlReader.GetString(3);
                                }

                                if (!sqlReader.IsDBNull(18))
                                {
                                    cardNumber = sqlReader.GetString(18);
                                }

                                // How the four parts are joined into one display string is left to
                                // IDPerson.IDPersonText.
                                archiveEvent.PersonText = IDPerson.IDPersonText(surname, name, department, cardNumber);
                            }
                            else
                            {
                                archiveEvent.PersonText = "-";
                            }

                            // For a positive controller address the name comes from column 15.
                            // Otherwise the address itself becomes the name, so address 0 shows as
                            // "0" and column 15 is not read.
                            if (archiveEvent.ControllerAddress > 0)
                            {
                                archiveEvent.ControllerName = sqlReader.GetString(15);
                            }
                            else
                            {
                                archiveEvent.ControllerName = archiveEvent.ControllerAddress.ToString();
                            }

                            // These columns are read without a NULL check, so the procedure must
                            // return non-NULL values in columns 4, 5, 6, 8, 9, 10, 12, 13, 14 and
                            // 17 for every row it yields.
                            archiveEvent.ModuleText = sqlReader.GetString(8);
                            archiveEvent.EventID = sqlReader.GetInt32(9);
                            archiveEvent.KeyCode = sqlReader.GetInt32(10);
                            archiveEvent.EventText = sqlReader.GetString(13);
                            archiveEvent.AlertLevel = sqlReader.GetInt32(14);
                            archiveEvent.Id_Card = sqlReader.GetInt32(4);
                            archiveEvent.CardText = sqlReader.GetString(5);
                            // The raw card code string from column 6 is wrapped in an IDCardCode
                            // as it stands.
                            archiveEvent.CardCode = new IDCardCode(sqlReader.GetString(6));
                            archiveEvent.Note = sqlReader.GetString(12);
                            archiveEvent.Id = sqlReader.GetInt64(17);
                        }

                        // The reader is closed while the connection is still open, before the
                        // using blocks dispose the command and the connection.
                        sqlReader.Close();
                    }

                    myConnection.Close();
                }

                // Null here means no row matched idEvent. Callers must check for it before using
                // the event.
                return archiveEvent;
            }
            catch
            {
                // The bare throw keeps the original stack trace. The using blocks have already
                // disposed the command and the connection by the time the exception leaves.
                throw;
            }
        }

        /// <summary>
        /// Deletes the entries for one person through DeleteOsoba_APBUdalost. Unlike most methods
        /// in this class it has no database version check, so it always calls the procedure.
        /// </summary>
        public void DeleteUserApbEntry(int idUser)
        {
            try
            {
                using (SqlConnection sqlConnection = new SqlConnection(_connectionString))
                {
                    sqlConnection.Open();

                    using (SqlCommand sqlCommand = sqlConnection.CreateCommand())
                    {
                        sqlCommand.CommandText = "DeleteOsoba_APBUdalost";
                        sqlCommand.CommandType = CommandType.StoredProcedure;

                        sqlCommand.Parameters.AddWithValue("@Id_Osoba", idUser);

                        // The affected-row count is discarded, so deleting a person that has no
                        // entries gives no signal to the caller.
                        sqlCommand.ExecuteNonQuery();
                    }

                    sqlConnection.Close();
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Builds an IDTrasa with its groups and attendant workplaces from the Trasy tables and
        /// returns null when no row has the given id. Entry and any error go to _logFile when one
        /// is set; the ?. skips logging when it is null.
        /// </summary>
        public IDTrasa LoadIDTrasa(int id)
        {
            _logFile?.Add(new LogItem(EventLevel.Function, this, "#LoadIDTrasa(int id)"));

            IDTrasa idTrasa = null;

            try
            {
                using (SqlConnection myConnection = new SqlConnection(_connectionString))
                {
                    myConnection.Open();

                    using (SqlCommand myCommand = myConnection.CreateCommand())
                    {
                        // The command keeps the default CommandType.Text, and the id is bound as a
                        // parameter rather than pasted into the SQL.
                        myCommand.CommandText = "select IDTrasa, Nazev, Poradi, Priznaky from Trasy where IDTrasa = @IDTrasa";
                        myCommand.Parameters.AddWithValue("@IDTrasa", id);
                        SqlDataReader sqlReader = myCommand.ExecuteReader();

                        if ((sqlReader.Read()))
                        {
                            // The constructor receives columns 0 to 3 in the same order the select
                            // lists them: IDTrasa, Nazev, Poradi, Priznaky.
                            idTrasa = new IDTrasa(sqlReader.GetInt32(0), sqlReader.GetString(1), sqlReader.GetInt32(2), sqlReader.GetInt32(3));
                            // Changed is reset right after construction so that a freshly loaded
                            // object starts out unchanged.
                            idTrasa.Changed = false;
                        }

                        // The reader must be closed before the same command runs again on this
                        // connection, because an open data reader blocks further commands on it.
                        sqlReader.Close();

                        // The group query and the workplace load run only when the first query
                        // found the row. A missing id returns null after a single round trip.
                        if (idTrasa != null)
                        {
                            // Only the command text changes. The @IDTrasa parameter added for the
                            // first query stays in the collection, so the group query filters by
                            // the same id without adding it again.
                            myCommand.CommandText = "select IDPristSkupina, Nazev from PristSkupiny left join TrasySkupiny on IDPristSkupina = ID_Skupina where ID_Trasa = @IDTrasa";
                            sqlReader = myCommand.ExecuteReader();
                            while (sqlReader.Read())
                            {
                                // Each group object gets the id of this IDTrasa together with the
                                // group id and name from the joined row.
                                idTrasa.Groups.Add(new IDTrasaSkupina(idTrasa.Id, sqlReader.GetInt32(0), sqlReader.GetString(1)));
                            }
                            sqlReader.Close();

                            // Workplaces are loaded by another method of this class after the
                            // group reader is closed, while this method's connection is still
                            // open.
                            idTrasa.AttendantWorkplaces = LoadIDAttendanceWorkplaceList_Trasa(idTrasa.Id);
                        }

                        myConnection.Close();
                    }
                }

                return idTrasa;
            }
            catch (Exception ex)
            {
                // The exception message is logged with the method signature and the exception is
                // then rethrown unchanged, so logging never swallows an error.
                _logFile?.Add(new LogItem(EventLevel.Error, this, "LoadIDTrasa(int id)\r\n" + ex.Message));
                throw;
            }
        }

        /// <summary>
        /// Returns the int in the first column of the first row of
        /// GetPritomnostOsobaNoRightsSolving for the given user. When the procedure yields no row
        /// the result stays 0, so a caller cannot tell that case apart from a row that holds 0.
        /// </summary>
        public int GetPresentPersonAreaIdNoRightsSolving(int selectedUserId)
        {
            _logFile?.Add(new LogItem(EventLevel.Function, this, "#GetPritomnostOsobaNoRightsSolving(int selectedUserId)"));

            int id_Area = 0;

            try
            {
                using (SqlConnection myConnection = new SqlConnection(_connectionString))
                {
                    myConnection.Open();

                    using (SqlCommand myCommand = myConnection.CreateCommand())
                    {
                        myCommand.CommandText = "GetPritomnostOsobaNoRightsSolving";
                        myCommand.CommandType = CommandType.StoredProcedure;
                        myCommand.Parameters.AddWithValue("@IdUser", selectedUserId);
                        SqlDataReader sqlReader = myCommand.ExecuteReader();

                        if ((sqlReader.Read()))
                        {
                            // Only the first row is read. Any further rows the procedure returns
                            // are ignored.
                            id_Area = sqlReader.GetInt32(0);
                        }

                        myConnection.Close();
                    }
                }
                return id_Area;
            }
            catch (Exception ex)
            {
                _logFile?.Add(new LogItem(EventLevel.Error, this, "GetPritomnostOsobaNoRightsSolving(int selectedUserId)\r\n" + ex.Message));
                throw;
            }
        }

        /// <summary>
        /// Returns the person ids linked to one attendant workplace through
        /// LoadPracovisteObsluhy_Osoby_Osoba. The result is null when Version is below
        /// _EHSminDatabaseVersion and an empty list when the version is high enough but no rows
        /// match, so callers must handle both.
        /// </summary>
        public List<int> IDOsobaGetIdList_idAttendantWorkplace(int idAttendantWorkplace)
        {
            List<int> idOsobaList = null;

            try
            {
                if (_version >= _EHSminDatabaseVersion)
                {
                    using (SqlConnection sqlConnection = new SqlConnection(_connectionString))
                    {
                        // The command is built before the connection opens. Opening is only needed
                        // before ExecuteReader runs.
                        SqlCommand sqlCommand = sqlConnection.CreateCommand();
                        sqlCommand.CommandType = CommandType.StoredProcedure;
                        sqlCommand.CommandText = "LoadPracovisteObsluhy_Osoby_Osoba";
                        sqlCommand.Parameters.AddWithValue("@Id_PracovisteObsluhy", idAttendantWorkplace);
                        
                        sqlConnection.Open();
                        SqlDataReader sqlReader = sqlCommand.ExecuteReader();

                        idOsobaList = new List<int>();
                        while ((sqlReader.Read()))
                        {
                            // Each id comes from column 0 as an Int32, so that column must hold a
                            // non-NULL int.
                            idOsobaList.Add(sqlReader.GetInt32(0));
                        }

                        sqlConnection.Close();
                    }
                }
                return idOsobaList;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Reports whether a user table with the given name exists in the connected database,
        /// answering false for any other result.
        /// </summary>
        public bool TableExists(string name)
        {
            var exists = false;
            try
            {
                using (SqlConnection sqlConnection = new SqlConnection(_connectionString))
                {
                    sqlConnection.Open();

                    using (SqlCommand sqlCommand = sqlConnection.CreateCommand())
                    {
                        sqlCommand.CommandType = CommandType.Text;
                        // object_id with type 'U' returns an id only for a user table, so a view
                        // or procedure with that name gives 0. An unqualified name resolves
                        // against the caller's default schema.
                        sqlCommand.CommandText = "if object_id(@name, 'U') is not null select 1 else select 0";

                        sqlCommand.Parameters.AddWithValue("@name", name);
                        var result = sqlCommand.ExecuteScalar();
                        // ExecuteScalar returns the selected literal as a boxed int. An existing
                        // table yields 1 and so true, while any other result, including null,
                        // leaves exists false.
                        if (result is int)
                        {
                            exists = (int)result == 1;
                        }
                    }

                    sqlConnection.Close();
                }

                return exists;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Reads every row of LoadOblasti_Ovladani into AreaPresenceFunction objects. The list is
        /// empty when Version is below _minDatabaseVersion82 or when there are no rows.
        /// </summary>
        public List<AreaPresenceFunction> LoadAreaPresenceFunctionList()
        {
            try
            {
                List<AreaPresenceFunction> areaPresenceFunctionList = new List<AreaPresenceFunction>();

                if (this.Version >= _minDatabaseVersion82)
                {
                    using (SqlConnection myConnection = new SqlConnection(_connectionString))
                    {
                        using (SqlCommand myCommand = myConnection.CreateCommand())
                        {
                            myConnection.Open();

                            myCommand.CommandType = CommandType.StoredProcedure;
                            myCommand.CommandText = "LoadOblasti_Ovladani";
                            SqlDataReader sqlReader = myCommand.ExecuteReader();

                            while ((sqlReader.Read()))
                            {
                                // Columns 0 to 6 map in the same order that
                                // SaveAreaPresenceFunction sends its parameters.
                                // LoadAreaPresenceFunction repeats this mapping, so a column
                                // change must be made in all three methods.
                                AreaPresenceFunction areaPresenceFunction = new AreaPresenceFunction();
                                areaPresenceFunction.IdAreaPresenceFunction = sqlReader.GetInt32(0);
                                areaPresenceFunction.Id_Area = sqlReader.GetInt32(1);
                                areaPresenceFunction.Id_System = sqlReader.GetInt32(2);
                                areaPresenceFunction.Id_Function = sqlReader.GetInt32(3);
                                areaPresenceFunction.OutputStatus = sqlReader.GetInt32(4);
                                // Note is read with GetString and no NULL check, so the procedure
                                // must return a string for every row.
                                areaPresenceFunction.Note = sqlReader.GetString(5);
                                areaPresenceFunction.Flags = sqlReader.GetInt32(6);
                                areaPresenceFunctionList.Add(areaPresenceFunction);
                            }

                            sqlReader.Close();

                            myConnection.Close();
                        }
                    }
                }
                return areaPresenceFunctionList;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Looks up the area presence function of one area, keyed by the area id rather than by its
        /// own id. Only the first row is used, and the result is null when no row matches or when
        /// Version is below _minDatabaseVersion82.
        /// </summary>
        public AreaPresenceFunction LoadAreaPresenceFunction(int id_Area)
        {
            try
            {
                AreaPresenceFunction areaPresenceFunction = null;

                if (this.Version >= _minDatabaseVersion82)
                {
                    using (SqlConnection myConnection = new SqlConnection(_connectionString))
                    {
                        using (SqlCommand myCommand = myConnection.CreateCommand())
                        {
                            myConnection.Open();

                            myCommand.CommandType = CommandType.StoredProcedure;
                            myCommand.CommandText = "LoadOblasti_Ovladani_Oblast";
                            myCommand.Parameters.AddWithValue("@Id_Oblast", id_Area);
                            SqlDataReader sqlReader = myCommand.ExecuteReader();

                            if ((sqlReader.Read()))
                            {
                                areaPresenceFunction = new AreaPresenceFunction();
                                areaPresenceFunction.IdAreaPresenceFunction = sqlReader.GetInt32(0);
                                areaPresenceFunction.Id_Area = sqlReader.GetInt32(1);
                                areaPresenceFunction.Id_System = sqlReader.GetInt32(2);
                                areaPresenceFunction.Id_Function = sqlReader.GetInt32(3);
                                areaPresenceFunction.OutputStatus = sqlReader.GetInt32(4);
                                areaPresenceFunction.Note = sqlReader.GetString(5);
                                areaPresenceFunction.Flags = sqlReader.GetInt32(6);
                            }

                            sqlReader.Close();

                            myConnection.Close();
                        }
                    }
                }
                return areaPresenceFunction;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Deletes one area presence function by its own id. When Version is below
        /// _minDatabaseVersion82 the call returns without doing anything and without an error.
        /// </summary>
        public void DeleteAreaPresenceFunction(int idAreaPresenceFunction)
        {
            try
            {
                if (this.Version >= _minDatabaseVersion82)
                {
                    using (SqlConnection myConnection = new SqlConnection(_connectionString))
                    {
                        using (SqlCommand myCommand = myConnection.CreateCommand())
                        {
                            myConnection.Open();

                            myCommand.CommandType = CommandType.StoredProcedure;
                            myCommand.CommandText = "DeleteOblasti_Ovladani";
                            myCommand.Parameters.AddWithValue("@IdOblasti_Ovladani", idAreaPresenceFunction);
                            myCommand.ExecuteNonQuery();

                            myConnection.Close();
                        }
                    }
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Sends every field of the item, including its current id, to SaveOblasti_Ovladani and
        /// then overwrites item.IdAreaPresenceFunction with the procedure's return value. If the
        /// procedure returns 12, for example, the item's id is 12 afterwards, whatever it held
        /// before. Below _minDatabaseVersion82 the item is left untouched.
        /// </summary>
        public void SaveAreaPresenceFunction(AreaPresenceFunction item)
        {
            try
            {
                if (this.Version >= _minDatabaseVersion82)
                {
                    using (SqlConnection myConnection = new SqlConnection(_connectionString))
                    {
                        using (SqlCommand myCommand = myConnection.CreateCommand())
                        {
                            myConnection.Open();

                            myCommand.CommandType = CommandType.StoredProcedure;
                            myCommand.CommandText = "SaveOblasti_Ovladani";
                            myCommand.Parameters.AddWithValue("@IdOblasti_Ovladani", item.IdAreaPresenceFunction);
                            myCommand.Parameters.AddWithValue("@Id_Oblast", item.Id_Area);
                            myCommand.Parameters.AddWithValue("@Id_System", item.Id_System);
                            myCommand.Parameters.AddWithValue("@Id_Function", item.Id_Function);
                            myCommand.Parameters.AddWithValue("@StavVystupu", item.OutputStatus);
                            myCommand.Parameters.AddWithValue("@Poznamka", item.Note);
                            myCommand.Parameters.AddWithValue("@Priznaky", item.Flags);
                            // This ReturnValue parameter receives the integer that the procedure
                            // returns. Its value is only available after ExecuteNonQuery
                            // completes.
                            myCommand.Parameters.Add("@RETURN_VALUE", SqlDbType.Int).Direction = ParameterDirection.ReturnValue;
                            myCommand.ExecuteNonQuery();
                            // The value is unboxed as an int, matching the SqlDbType.Int declared
                            // for it above.
                            item.IdAreaPresenceFunction = (int)myCommand.Parameters["@RETURN_VALUE"].Value;

                            myConnection.Close();
                        }
                    }
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Builds one AreaPresenceCounter per row of GetPresenceOverview, returning an empty list
        /// below _minDatabaseVersion82.
        /// </summary>
        public List<AreaPresenceCounter> GetAreaPresenceCounters()
        {
            List<AreaPresenceCounter> areaPresenceCounterList = new List<AreaPresenceCounter>();

            try
            {
                if (this.Version >= _minDatabaseVersion82)
                {
                    using (SqlConnection myConnection = new SqlConnection(_connectionString))
                    {
                        using (SqlCommand myCommand = myConnection.CreateCommand())
                        {
                            myConnection.Open();

                            myCommand.CommandType = CommandType.StoredProcedure;
                            myCommand.CommandText = "GetPresenceOverview";
                            SqlDataReader sqlReader = myCommand.ExecuteReader();

                            while ((sqlReader.Read()))
                            {
                                // The constructor takes column 1, then column 2, then column 0, so
                                // column 0 is passed last rather than first.
                                areaPresenceCounterList.Add(new AreaPresenceCounter(sqlReader.GetInt32(1), sqlReader.GetString(2), sqlReader.GetInt32(0)));
                            }

                            myConnection.Close();
                        }
                    }
                }
                return areaPresenceCounterList;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Saves an Ltr template through SaveLtrTemplate and writes the procedure's return value
        /// back into item.IdLtrTemplate. Below _minDatabaseVersion84 the call does nothing and the
        /// item keeps its id.
        /// </summary>
        public void SaveLtrTemplate(LtrTemplate item)
        {
            try
            {
                if (this.Version >= _minDatabaseVersion84)
                {
                    using (SqlConnection myConnection = new SqlConnection(_connectionString))
                    {
                        using (SqlCommand myCommand = myConnection.CreateCommand())
                        {
                            myConnection.Open();

                            myCommand.CommandType = CommandType.StoredProcedure;
                            myCommand.CommandText = "SaveLtrTemplate";
                            myCommand.Parameters.AddWithValue("@IdLtrTemplate", item.IdLtrTemplate);
                            myCommand.Parameters.AddWithValue("@Name", item.Name);
                            myCommand.Parameters.AddWithValue("@Note", item.Note);
                            myCommand.Parameters.AddWithValue("@Flags", item.Flags);
                            myCommand.Parameters.Add("@RETURN_VALUE", SqlDbType.Int).Direction = ParameterDirection.ReturnValue;
                            myCommand.ExecuteNonQuery();
                            // After this line the caller's item carries the id the procedure
                            // reported, and later saves send that id back in @IdLtrTemplate.
                            item.IdLtrTemplate = (int)myCommand.Parameters["@RETURN_VALUE"].Value;

                            myConnection.Close();
                        }
                    }
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Reads all Ltr templates, passing columns 0 to 3 to the constructor in the order
        /// SaveLtrTemplate sends id, name, note and flags. The list is empty below
        /// _minDatabaseVersion84.
        /// </summary>
        public List<LtrTemplate> GetLtrTemplates()
        {
            try
            {
                List<LtrTemplate> ttr = new List<LtrTemplate>();

                if (this.Version >= _minDatabaseVersion84)
                {
                    using (SqlConnection myConnection = new SqlConnection(_connectionString))
                    {
                        using (SqlCommand myCommand = myConnection.CreateCommand())
                        {
                            myConnection.Open();

                            myCommand.CommandType = CommandType.StoredProcedure;
                            myCommand.CommandText = "GetLtrTemplates";
                            SqlDataReader sqlReader = myCommand.ExecuteReader();

                            while ((sqlReader.Read()))
                            {
                                // Name and note are read with GetString and no NULL check, so both
                                // columns must be non-NULL.
                                ttr.Add(new LtrTemplate(sqlReader.GetInt32(0), sqlReader.GetString(1), sqlReader.GetString(2), sqlReader.GetInt32(3)));
                            }
                            sqlReader.Close();
                            myConnection.Close();
                        }
                    }
                }
                return ttr;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Deletes one Ltr template by id. Below _minDatabaseVersion84 nothing happens and no error
        /// is raised.
        /// </summary>
        public void DeleteLtrTemplate(int idLtrTemplate)
        {
            try
            {
                if (this.Version >= _minDatabaseVersion84)
                {
                    using (SqlConnection myConnection = new SqlConnection(_connectionString))
                    {
                        using (SqlCommand myCommand = myConnection.CreateCommand())
                        {
                            myConnection.Open();

                            myCommand.CommandType = CommandType.StoredProcedure;
                            myCommand.CommandText = "DeleteLtrTemplate";
                            myCommand.Parameters.AddWithValue("@IdLtrTemplate", idLtrTemplate);
                            myCommand.ExecuteNonQuery();

                            myConnection.Close();
                        }
                    }
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Saves an Ltr draw and writes the procedure's return value into item.IdLtrDraw. A zero
        /// template, operator or manager id means none and is sent as DBNull. The draw readers turn
        /// DBNull back into 0, so a draw saved with Id_Manager 0 reads back with Id_Manager 0.
        /// </summary>
        public void SaveLtrDraw(LtrDraw item)
        {
            try
            {
                if (this.Version >= _minDatabaseVersion84)
                {
                    using (SqlConnection myConnection = new SqlConnection(_connectionString))
                    {
                        using (SqlCommand myCommand = myConnection.CreateCommand())
                        {
                            myConnection.Open();

                            myCommand.CommandType = CommandType.StoredProcedure;
                            myCommand.CommandText = "SaveLtrDraw";
                            myCommand.Parameters.AddWithValue("@IdLtrDraw", item.IdLtrDraw);
                            // For example, Id_LtrTemplate 0 goes to the database as NULL, while 5
                            // goes as 5. The same rule is applied to the operator and manager ids
                            // below.
                            if (item.Id_LtrTemplate == 0)
                            {
                                myCommand.Parameters.AddWithValue("@Id_LtrTemplate", DBNull.Value);
                            }
                            else
                            {
                                myCommand.Parameters.AddWithValue("@Id_LtrTemplate", item.Id_LtrTemplate);
                            }
                            // DrawTime and ResultCount are sent as they stand, with no zero or
                            // MinValue mapping.
                            myCommand.Parameters.AddWithValue("@DrawTime", item.DrawTime);
                            myCommand.Parameters.AddWithValue("@ResultCount", item.ResultCount);
                            if (item.Id_Operator == 0)
                            {
                                myCommand.Parameters.AddWithValue("@Id_Operator", DBNull.Value);
                            }
                            else
                            {
                                myCommand.Parameters.AddWithValue("@Id_Operator", item.Id_Operator);
                            }
                            if (item.Id_Manager == 0)
                            {
                                myCommand.Parameters.AddWithValue("@Id_Manager", DBNull.Value);
                            }
                            else
                            {
                                myCommand.Parameters.AddWithValue("@Id_Manager", item.Id_Manager);
                            }
                            myCommand.Parameters.AddWithValue("@Note", item.Note);
                            myCommand.Parameters.AddWithValue("@Flags", item.Flags);
                            // The return value is read only after ExecuteNonQuery and replaces the
                            // id that was sent in @IdLtrDraw.
                            myCommand.Parameters.Add("@RETURN_VALUE", SqlDbType.Int).Direction = ParameterDirection.ReturnValue;
                            myCommand.ExecuteNonQuery();
                            item.IdLtrDraw = (int)myCommand.Parameters["@RETURN_VALUE"].Value;

                            myConnection.Close();
                        }
                    }
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Deletes one Ltr draw by id. Below _minDatabaseVersion84 nothing happens and no error is
        /// raised.
        /// </summary>
        public void DeleteLtrDraw(int idLtrDraw)
        {
            try
            {
                if (this.Version >= _minDatabaseVersion84)
                {
                    using (SqlConnection myConnection = new SqlConnection(_connectionString))
                    {
                        using (SqlCommand myCommand = myConnection.CreateCommand())
                        {
                            myConnection.Open();

                            myCommand.CommandType = CommandType.StoredProcedure;
                            myCommand.CommandText = "DeleteLtrDraw";
                            myCommand.Parameters.AddWithValue("@IdLtrDraw", idLtrDraw);
                            myCommand.ExecuteNonQuery();

                            myConnection.Close();
                        }
                    }
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Loads one Ltr draw by id and returns null when no row matches or when Version is below
        /// _minDatabaseVersion84. Columns 0 to 7 are read in the same order that SaveLtrDraw sends
        /// its parameters.
        /// </summary>
        public LtrDraw GetLtrDraw(int idLtrDraw)
        {
            try
            {
                LtrDraw ltrDraw = null;

                if (this.Version >= _minDatabaseVersion84)
                {
                    using (SqlConnection myConnection = new SqlConnection(_connectionString))
                    {
                        using (SqlCommand myCommand = myConnection.CreateCommand())
                        {
                            myConnection.Open();

                            myCommand.CommandType = CommandType.StoredProcedure;
                            myCommand.CommandText = "GetLtrDraw";
                            myCommand.Parameters.AddWithValue("@IdLtrdraw", idLtrDraw);

                            SqlDataReader sqlReader = myCommand.ExecuteReader();
                            if ((sqlReader.Read()))
                            {
                                // Columns 1, 4 and 5 may be NULL and become 0, mirroring the
                                // DBNull mapping in SaveLtrDraw. The other columns are read with
                                // no NULL check, so they must hold values.
                                ltrDraw = new LtrDraw(sqlReader.GetInt32(0),
                                                      sqlReader.IsDBNull(1) ? 0 : sqlReader.GetInt32(1),
                                                      sqlReader.GetDateTime(2),
                                                      sqlReader.GetInt32(3),
                                                      sqlReader.IsDBNull(4) ? 0 : sqlReader.GetInt32(4),
                                                      sqlReader.IsDBNull(5) ? 0 : sqlReader.GetInt32(5),
                                                      sqlReader.GetString(6),
                                                      sqlReader.GetInt32(7));
                            }
                            sqlReader.Close();
                            myConnection.Close();
                        }
                    }
                }
                return ltrDraw;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Returns the draws that GetLtrDraws_Scheduled selects; which draws count as scheduled is
        /// decided by the procedure. Rows are mapped exactly as in GetLtrDraw.
        /// </summary>
        public List<LtrDraw> GetLtrDraws_Scheduled()
        {
            try
            {
                List<LtrDraw> lle = new List<LtrDraw>();

                if (this.Version >= _minDatabaseVersion84)
                {
                    using (SqlConnection myConnection = new SqlConnection(_connectionString))
                    {
                        using (SqlCommand myCommand = myConnection.CreateCommand())
                        {
                            myConnection.Open();

                            myCommand.CommandType = CommandType.StoredProcedure;
                            myCommand.CommandText = "GetLtrDraws_Scheduled";

                            SqlDataReader sqlReader = myCommand.ExecuteReader();
                            while ((sqlReader.Read()))
                            {
                                // The same eight-column mapping appears in all four draw readers,
                                // so a change to the draw columns has to be repeated in each of
                                // them.
                                lle.Add(new LtrDraw(sqlReader.GetInt32(0), 
                                                    sqlReader.IsDBNull(1) ? 0 : sqlReader.GetInt32(1), 
                                                    sqlReader.GetDateTime(2), 
                                                    sqlReader.GetInt32(3),
                                                    sqlReader.IsDBNull(4) ? 0 : sqlReader.GetInt32(4),
                                                    sqlReader.IsDBNull(5) ? 0 : sqlReader.GetInt32(5),
                                                    sqlReader.GetString(6),
                                                    sqlReader.GetInt32(7)));
                            }
                            sqlReader.Close();
                            myConnection.Close();
                        }
                    }
                }
                return lle;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Returns the draws that belong to one template, or an empty list when there are none or
        /// when Version is below _minDatabaseVersion84.
        /// </summary>
        public List<LtrDraw> GetLtrDraws_IdLtrTemplate(int idLtrTemplate)
        {
            try
            {
                List<LtrDraw> lle = new List<LtrDraw>();

                if (this.Version >= _minDatabaseVersion84)
                {
                    using (SqlConnection myConnection = new SqlConnection(_connectionString))
                    {
                        using (SqlCommand myCommand = myConnection.CreateCommand())
                        {
                            myConnection.Open();

                            myCommand.CommandType = CommandType.StoredProcedure;
                            myCommand.CommandText = "GetLtrDraws_Id_LtrTemplate";
                            myCommand.Parameters.AddWithValue("@Id_LtrTemplate", idLtrTemplate);

                            SqlDataReader sqlReader = myCommand.ExecuteReader();
                            while ((sqlReader.Read()))
                            {
                                lle.Add(new LtrDraw(sqlReader.GetInt32(0),
                                                    sqlReader.IsDBNull(1) ? 0 : sqlReader.GetInt32(1),
                                                    sqlReader.GetDateTime(2), 
                                                    sqlReader.GetInt32(3),
                                                    sqlReader.IsDBNull(4) ? 0 : sqlReader.GetInt32(4),
                                                    sqlReader.IsDBNull(5) ? 0 : sqlReader.GetInt32(5),
                                                    sqlReader.GetString(6),
                                                    sqlReader.GetInt32(7)));
                            }
                            sqlReader.Close();
                            myConnection.Close();
                        }
                    }
                }
                return lle;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Returns the draws that GetLtrDraws_Executed selects between two draw times. Both bounds
        /// are passed to the procedure unchanged, so the procedure decides whether they are
        /// inclusive.
        /// </summary>
        public List<LtrDraw> GetLtrDraws_Executed(DateTime drawTimeFrom, DateTime drawTimeTo)
        {
            try
            {
                List<LtrDraw> lle = new List<LtrDraw>();

                if (this.Version >= _minDatabaseVersion84)
                {
                    using (SqlConnection myConnection = new SqlConnection(_connectionString))
                    {
                        using (SqlCommand myCommand = myConnection.CreateCommand())
                        {
                            myConnection.Open();

                            myCommand.CommandType = CommandType.StoredProcedure;
                            myCommand.CommandText = "GetLtrDraws_Executed";

                            myCommand.Parameters.AddWithValue("@DrawTimeFrom", drawTimeFrom);
                            myCommand.Parameters.AddWithValue("@DrawTimeTo", drawTimeTo);

                            
                            SqlDataReader sqlReader = myCommand.ExecuteReader();
                            while ((sqlReader.Read()))
                            {
                                lle.Add(new LtrDraw(sqlReader.GetInt32(0),
                                                    sqlReader.IsDBNull(1) ? 0 : sqlReader.GetInt32(1), 
                                                    sqlReader.GetDateTime(2), 
                                                    sqlReader.GetInt32(3),
                                                    sqlReader.IsDBNull(4) ? 0 : sqlReader.GetInt32(4),
                                                    sqlReader.IsDBNull(5) ? 0 : sqlReader.GetInt32(5),
                                                    sqlReader.GetString(6),
                                                    sqlReader.GetInt32(7)));
                            }
                            sqlReader.Close();
                            myConnection.Close();
                        }
                    }
                }
                return lle;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Saves one result for a draw and person pair. Unlike the other save methods it reads no
        /// return value, so the item is not changed. DeleteLtrResult addresses a result by the same
        /// pair of ids.
        /// </summary>
        public void SaveLtrResult(LtrResult item)
        {
            try
            {
                if (this.Version >= _minDatabaseVersion84)
                {
                    using (SqlConnection myConnection = new SqlConnection(_connectionString))
                    {
                        using (SqlCommand myCommand = myConnection.CreateCommand())
                        {
                            myConnection.Open();

                            myCommand.CommandType = CommandType.StoredProcedure;
                            myCommand.CommandText = "SaveLtrResult";
                            myCommand.Parameters.AddWithValue("@Id_LtrDraw", item.Id_LtrDraw);
                            myCommand.Parameters.AddWithValue("@Id_Person", item.Id_Person);
                            myCommand.Parameters.AddWithValue("@Id_Operator", item.Id_Operator);
                            // The enum is sent as its integer value. GetLtrResults maps that
                            // integer back to an LtrResults member.
                            myCommand.Parameters.AddWithValue("@Result", (int)item.Result);
                            // DateTime.MinValue lies outside the range of the SqlDbType.DateTime
                            // that AddWithValue infers for a DateTime, so it stands for not set
                            // and is sent as DBNull. GetLtrResults turns a NULL back into
                            // MinValue.
                            if (item.InsertDateTime == DateTime.MinValue)
                            {
                                myCommand.Parameters.AddWithValue("@InsertDateTime", DBNull.Value);
                            }
                            else
                            {
                                myCommand.Parameters.AddWithValue("@InsertDateTime", item.InsertDateTime);
                            }
                            myCommand.Parameters.AddWithValue("@Note", item.Note);
                            myCommand.Parameters.AddWithValue("@Flags", item.Flags);
                            myCommand.ExecuteNonQuery();

                            myConnection.Close();
                        }
                    }
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Deletes the result of one person in one draw. Below _minDatabaseVersion84 nothing
        /// happens and no error is raised.
        /// </summary>
        public void DeleteLtrResult(int id_LtrDraw, int id_Person)
        {
            try
            {
                if (this.Version >= _minDatabaseVersion84)
                {
                    using (SqlConnection myConnection = new SqlConnection(_connectionString))
                    {
                        using (SqlCommand myCommand = myConnection.CreateCommand())
                        {
                            myConnection.Open();

                            myCommand.CommandType = CommandType.StoredProcedure;
                            myCommand.CommandText = "DeleteLtrResult";
                            myCommand.Parameters.AddWithValue("@Id_LtrDraw", id_LtrDraw);
                            myCommand.Parameters.AddWithValue("@Id_Person", id_Person);
                            myCommand.ExecuteNonQuery();

                            myConnection.Close();
                        }
                    }
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Reads all results of one draw. Column 2 may be NULL and becomes 0, and column 4 may be
        /// NULL and becomes DateTime.MinValue, mirroring the mapping in SaveLtrResult.
        /// </summary>
        public List<LtrResult> GetLtrResults(int idDraw)
        {
            try
            {
                List<LtrResult> ttr = new List<LtrResult>();

                if (this.Version >= _minDatabaseVersion84)
                {
                    using (SqlConnection myConnection = new SqlConnection(_connectionString))
                    {
                        using (SqlCommand myCommand = myConnection.CreateCommand())
                        {
                            myConnection.Open();

                            myCommand.CommandType = CommandType.StoredProcedure;
                            myCommand.CommandText = "GetLtrResults";
                            myCommand.Parameters.AddWithValue("@Id_LtrDraw", idDraw);
                            SqlDataReader sqlReader = myCommand.ExecuteReader();

                            while ((sqlReader.Read()))
                            {
                                // Column 3 is cast to LtrResults only when the integer is a
                                // defined member of that enum. Any other stored integer becomes
                                // LtrResults.Unknown, so no undefined enum value reaches the
                                // caller.
                                ttr.Add(new LtrResult(sqlReader.GetInt32(0),
                                                      sqlReader.GetInt32(1),
                                                      sqlReader.IsDBNull(2) ? 0 : sqlReader.GetInt32(2),
                                                      (Enum.IsDefined(typeof(LtrResults), sqlReader.GetInt32(3)) ? (LtrResults)sqlReader.GetInt32(3) : LtrResults.Unknown),
                                                      sqlReader.IsDBNull(4) ? DateTime.MinValue : sqlReader.GetDateTime(4), 
                                                      sqlReader.GetString(5),
                                                      sqlReader.GetInt32(6)));
                            }
                            sqlReader.Close();
                            myConnection.Close();
                        }
                    }
                }
                return ttr;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Returns the ints from column 0 of LtrGetPresentUsers, one per row, or an empty list when
        /// there are no rows or when Version is below _minDatabaseVersion84.
        /// </summary>
        public List<int> GetPresentLtrUsers()
        {
            try
            {
                List<int> lui = new List<int>();

                if (this.Version >= _minDatabaseVersion84)
                {
                    using (SqlConnection myConnection = new SqlConnection(_connectionString))
                    {
                        using (SqlCommand myCommand = myConnection.CreateCommand())
                        {
                            myConnection.Open();

                            myCommand.CommandType = CommandType.StoredProcedure;
                            myCommand.CommandText = "LtrGetPresentUsers";
                            SqlDataReader sqlReader = myCommand.ExecuteReader();

                            while ((sqlReader.Read()))
                            {
                                lui.Add(sqlReader.GetInt32(0));
                            }
                            sqlReader.Close();
                            myConnection.Close();
                        }
                    }
                }
                return lui;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Works exactly like GetPresentLtrUsers but calls LtrGetPresentExecutors, again returning
        /// an empty list below _minDatabaseVersion84.
        /// </summary>
        public List<int> GetPresentLtrExecutors()
        {
            try
            {
                List<int> lui = new List<int>();

                if (this.Version >= _minDatabaseVersion84)
                {
                    using (SqlConnection myConnection = new SqlConnection(_connectionString))
                    {
                        using (SqlCommand myCommand = myConnection.CreateCommand())
                        {
                            myConnection.Open();

                            myCommand.CommandType = CommandType.StoredProcedure;
                            myCommand.CommandText = "LtrGetPresentExecutors";
                            SqlDataReader sqlReader = myCommand.ExecuteReader();

                            while ((sqlReader.Read()))
                            {
                                lui.Add(sqlReader.GetInt32(0));
                            }
                            sqlReader.Close();
                            myConnection.Close();
                        }
                    }
                }
                return lui;
            }
            catch
            {
                throw;
            }
        }
    }
}
