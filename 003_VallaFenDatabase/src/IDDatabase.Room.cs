/*
 * Reads and changes the links between rooms, persons and areas through stored procedures. It
 * returns id lists in both directions, adds and removes room-person and room-area pairs, and loads
 * a person's rooms as Room objects. GetPersonFolderPath instead walks the Uzly table upward from
 * the person's folder with plain SQL and builds a slash-separated path. Each method opens its own
 * SqlConnection, traces to _logFile when it is set, and on failure logs an Error entry and
 * rethrows. SaveRoomArea, DeleteRoomArea, DeleteRoomPerson and GetPersonFolderPath run whatever
 * _version is; the other methods are gated on it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using VallaFen.Core;
using VallaFen.Utils;
using RALLARIO.LogFile;

namespace VallaFen.Database
{
    public partial class IDDatabase
    {
        /// <summary>
        /// Collects column 0 of every row that GetIdMistnosti_Osoba returns for the person's Id.
        /// The list is empty when _version is below 37 or no row comes back.
        /// </summary>
        public List<int> GetRoomsId(IDPerson person)
        {
            if (_logFile != null)
                _logFile.Add(new LogItem(EventLevel.Trace, this, "#0116 - GetRoomsId(IDPerson person)"));

            List<int> room = new List<int>();

            if (_version >= 37)
            {
                SqlConnection connection = new SqlConnection(_connectionString);
                SqlCommand command = new SqlCommand();
                command.Connection = connection;
                try
                {
                    connection.Open();
                    command.CommandType = CommandType.StoredProcedure;
                    command.CommandText = "GetIdMistnosti_Osoba";
                    command.Parameters.AddWithValue("@IdOsoba", person.Id);
                    SqlDataReader reader = command.ExecuteReader();
                    while (reader.Read())
                    {
                        room.Add(reader.GetInt32(0));
                    }
                    reader.Close();
                    connection.Close();
                }
                catch (Exception exc)
                {
                    if (_logFile != null)
                        _logFile.Add(new LogItem(EventLevel.Error, this, "#0116 - GetRoomsId(IDPerson person)\r\n" + exc.Message));
                    throw;
                }
            }

            return room;
        }


        /// <summary>
        /// Sends the room and person ids to SaveMistnost_Osoba. When _version is below 37 it does
        /// nothing and reports nothing, while SaveRoomArea has no such check.
        /// </summary>
        public void SaveRoomPerson(int idRoom, int idPerson)
        {
            if (_logFile != null)
                _logFile.Add(new LogItem(EventLevel.Trace, this, "#0117 - SaveRoomPerson(int idRoom, int idPerson)"));

            if (_version >= 37)
            {
                SqlConnection connection = new SqlConnection(_connectionString);
                SqlCommand command = new SqlCommand();
                command.Connection = connection;
                try
                {
                    connection.Open();
                    command.CommandType = CommandType.StoredProcedure;
                    command.CommandText = "SaveMistnost_Osoba";

                    command.Parameters.AddWithValue("@IdMistnost", idRoom);
                    command.Parameters.AddWithValue("@IdOsoba", idPerson);

                    command.ExecuteNonQuery();

                    connection.Close();
                }
                catch (Exception exc)
                {
                    if (_logFile != null)
                        _logFile.Add(new LogItem(EventLevel.Error, this, "#0117 - SaveRoomPerson(int idRoom, int idPerson)\r\n" + exc.Message));
                    throw;
                }
            }
        }


        /// <summary>
        /// Follows the same pattern as GetRoomsId, keyed by room. It collects column 0 of each row
        /// from GetIdOblasti_Mistnost for room.Id, and the list is empty when _version is below 37.
        /// </summary>
        public List<int> GetAreasId(Room room)
        {
            if (_logFile != null)
                _logFile.Add(new LogItem(EventLevel.Trace, this, "#0118 - GetAreasId(Room room)"));

            List<int> areas = new List<int>();

            if (_version >= 37)
            {
                SqlConnection connection = new SqlConnection(_connectionString);
                SqlCommand command = new SqlCommand();
                command.Connection = connection;
                try
                {
                    connection.Open();
                    command.CommandType = CommandType.StoredProcedure;
                    command.CommandText = "GetIdOblasti_Mistnost";
                    command.Parameters.AddWithValue("@IdMistnost", room.Id);
                    SqlDataReader reader = command.ExecuteReader();
                    while (reader.Read())
                    {
                        areas.Add(reader.GetInt32(0));
                    }
                    reader.Close();
                    connection.Close();
                }
                catch (Exception exc)
                {
                    if (_logFile != null)
                        _logFile.Add(new LogItem(EventLevel.Error, this, "#0117 - GetAreasId(Room room)\r\n" + exc.Message));
                    throw;
                }
            }

            return areas;
        }


        /// <summary>
        /// Sends the room and area ids to SaveMistnost_Oblast. There is no _version check, so the
        /// call always reaches the database.
        /// </summary>
        public void SaveRoomArea(int idRoom, int idArea)
        {
            if (_logFile != null)
                _logFile.Add(new LogItem(EventLevel.Trace, this, "#0119 - SaveRoomArea(int idRoom, int idArea)"));

            SqlConnection connection = new SqlConnection(_connectionString);
            SqlCommand command = new SqlCommand();
            command.Connection = connection;
            try
            {
                connection.Open();
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "SaveMistnost_Oblast";

                command.Parameters.AddWithValue("@IdMistnost", idRoom);
                command.Parameters.AddWithValue("@IdOblast",   idArea);

                command.ExecuteNonQuery();

                connection.Close();
            }
            catch (Exception exc)
            {
                if (_logFile != null)
                    _logFile.Add(new LogItem(EventLevel.Error, this, "#0119 - SaveRoomArea(int idRoom, int idArea)\r\n" + exc.Message));
                throw;
            }
        }


        /// <summary>
        /// Collects column 0 of each row from GetIdOsob_Mistnost for room.Id as a list of ints. The
        /// list is empty when _version is below 37 or no row comes back.
        /// </summary>
        public List<int> GetPersonsId(Room room)
        {
            if (_logFile != null)
                _logFile.Add(new LogItem(EventLevel.Trace, this, "#011A - GetPersonsId(Room room)"));

            List<int> persons = new List<int>();

            if (_version >= 37)
            {
                SqlConnection connection = new SqlConnection(_connectionString);
                SqlCommand command = new SqlCommand();
                command.Connection = connection;
                try
                {
                    connection.Open();
                    command.CommandType = CommandType.StoredProcedure;
                    command.CommandText = "GetIdOsob_Mistnost";
                    command.Parameters.AddWithValue("@IdMistnost", room.Id);
                    SqlDataReader reader = command.ExecuteReader();
                    while (reader.Read())
                    {
                        persons.Add(reader.GetInt32(0));
                    }
                    reader.Close();
                    connection.Close();
                }
                catch (Exception exc)
                {
                    if (_logFile != null)
                        _logFile.Add(new LogItem(EventLevel.Error, this, "#011A - GetPersonsId(Room room)\r\n" + exc.Message));
                    throw;
                }
            }

            return persons;
        }


        /// <summary>
        /// Builds the path of the person's folder from the root down. It follows ID_Uzel parent
        /// links through Uzly and joins the Nazev values with "/". There is no _version check, and
        /// the result is "" when the walk never starts.
        /// </summary>
        public string GetPersonFolderPath(int idPerson)
        {
            if (_logFile != null)
                _logFile.Add(new LogItem(EventLevel.Trace, this, "#011B - GetPersonFolderPath(int idPerson)"));

            string path = "";
            try
            {
                SqlConnection connection = new SqlConnection(_connectionString);
                connection.Open();
                SqlCommand download = new SqlCommand();
                download.Connection = connection;
                download.CommandText = "select ID_Uzel from Osoby where IDOsoba = @IdOsoba";
                download.Parameters.AddWithValue("@IdOsoba", idPerson);

                // ExecuteScalar gives null when no person row exists and DBNull when ID_Uzel is
                // NULL. Only a real int starts the folder walk.
                object o = download.ExecuteScalar();
                if (o is int)
                {
                    int idFolder = (int)o;

                    // The same command is reused for the walk. Its parameters are cleared and
                    // @IDUzel is added once, and only its Value changes on each pass.
                    download.Parameters.Clear();
                    download.CommandText = "select ID_Uzel, Nazev from Uzly where IDUzel = @IDUzel";
                    download.Parameters.Add("@IDUzel", SqlDbType.Int);

                    // Each pass reads one folder, puts its name in front and moves to its parent.
                    // For example, folder 12 "B" with parent 3 "A", whose ID_Uzel is NULL, gives
                    // "B", then "A/B", and stops. The walk ends on a NULL parent, a parent id of 0
                    // or a missing row.
                    do
                    {
                        download.Parameters["@IDUzel"].Value = idFolder;
                        SqlDataReader folder = download.ExecuteReader();
                        if (folder.Read())
                        {
                            if (folder.IsDBNull(0))
                                idFolder = 0;
                            else
                                idFolder = folder.GetInt32(0);
                            // The separator is added only when a name is already present, so the
                            // path never starts or ends with "/".
                            if (path.Length > 0)
                                path = "/" + path;
                            path = folder.GetString(1) + path;
                        }
                        else
                        {
                            // A missing folder row ends the walk and keeps the path built so far.
                            idFolder = 0;
                        }
                        // The reader must be closed before the next ExecuteReader on this
                        // connection, which can carry only one open reader unless the connection
                        // string enables MARS.
                        folder.Close();
                    } while (idFolder != 0);
                }
                connection.Close();
            }
            catch (Exception exc)
            {
                if (_logFile != null)
                    _logFile.Add(new LogItem(EventLevel.Error, this, "#011B - GetPersonFolderPath(int idPerson)\r\n" + exc.Message));
                throw;
            }

            return path;
        }


        /// <summary>
        /// Counterpart of SaveRoomArea with the same two parameters, sent to DeleteMistnost_Oblast.
        /// There is no _version check, so it always reaches the database.
        /// </summary>
        public void DeleteRoomArea(int idRoom, int idArea)
        {
            if (_logFile != null)
                _logFile.Add(new LogItem(EventLevel.Trace, this, "#011C - DeleteRoomArea(int idRoom, int idArea)"));

            SqlConnection connection = new SqlConnection(_connectionString);
            SqlCommand command = new SqlCommand();
            command.Connection = connection;
            try
            {
                connection.Open();
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "DeleteMistnost_Oblast";

                command.Parameters.AddWithValue("@IdMistnost",  idRoom);
                command.Parameters.AddWithValue("@IdOblast",    idArea);

                command.ExecuteNonQuery();

                connection.Close();
            }
            catch (Exception exc)
            {
                if (_logFile != null)
                    _logFile.Add(new LogItem(EventLevel.Error, this, "#0119 - SaveRoomArea(int idRoom, int idArea)\r\n" + exc.Message));
                throw;
            }
        }


        public void DeleteRoomPerson(int idRoom, int idPerson)
        {
            if (_logFile != null)
                _logFile.Add(new LogItem(EventLevel.Trace, this, "#011D - DeleteRoomPerson(int idPerson, int idPerson)"));

            SqlConnection connection = new SqlConnection(_connectionString);
            SqlCommand command = new SqlCommand();
            command.Connection = connection;
            try
            {
                connection.Open();
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "DeleteMistnost_Osoba";

                command.Parameters.AddWithValue("@IdMistnost", idRoom);
                command.Parameters.AddWithValue("@IdOsoba", idPerson);

                command.ExecuteNonQuery();

                connection.Close();
            }
            catch (Exception exc)
            {
                if (_logFile != null)
                    _logFile.Add(new LogItem(EventLevel.Error, this, "#011D - DeleteRoomPerson(int idPerson, int idPerson)\r\n" + exc.Message));
                throw;
            }
        }


        /// <summary>
        /// Loads complete Room objects for the person through GetMistnosti_Osoba, only when
        /// _version is at least 38. Otherwise, or when no row comes back, it returns an empty list.
        /// </summary>
        public List<Room> GetRooms(IDPerson person)
        {
            if (_logFile != null)
                _logFile.Add(new LogItem(EventLevel.Trace, this, "#011E - GetRooms(IDPerson person)"));

            List<Room> rooms = new List<Room>();

            if (_version >= 38)
            {
                SqlConnection connection = new SqlConnection(_connectionString);
                SqlCommand command = new SqlCommand();
                command.Connection = connection;
                try
                {
                    connection.Open();
                    command.CommandType = CommandType.StoredProcedure;
                    command.CommandText = "GetMistnosti_Osoba";
                    command.Parameters.AddWithValue("@IdOsoba", person.Id);
                    SqlDataReader reader = command.ExecuteReader();
                    while (reader.Read())
                    {
                        // The column order must match the Room constructor: column 0 and 3 are
                        // read as Int32, and columns 1 and 2 as String. A NULL in any of them
                        // makes the reader throw into the catch block below.
                        Room room = new Room(reader.GetInt32(0), reader.GetString(1), reader.GetString(2), reader.GetInt32(3));
                        // Cleared so rooms just loaded from the database do not read as modified.
                        room.Changed = false;
                        rooms.Add(room);
                    }
                    reader.Close();
                    connection.Close();
                }
                catch (Exception exc)
                {
                    if (_logFile != null)
                        _logFile.Add(new LogItem(EventLevel.Error, this, "#011E - GetRooms(IDPerson person)\r\n" + exc.Message));
                    throw;
                }
            }

            return rooms;
        }
    }
}
