/*
 * Reads and writes the guard tour data through stored procedures; every call opens its own
 * SqlConnection and closes it before returning. Queries go through Read, which maps each result
 * row to an object with a per-type reader delegate. Saves go through Execute, whose integer return
 * value becomes the object's Id. Objects read from the database come back with Changed false, a
 * successful Save clears Changed, and a successful Delete sets Deleted. Every SQL failure is
 * logged under the procedure's name and then rethrown to the caller. Files, controllers and the
 * schema version are passed on to an IDDatabase that is opened lazily on the same connection
 * string.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using RALLARIO.LogFile;
using VallaFen.Core;
using VallaFen.Database;

namespace SelriVex.GT.Database
{
    /// <summary>
    /// Guard tour (GT) data of the product's SQL database: checkpoints, distances, paths, guards,
    /// tours and their events, through the gt* stored procedures. Files (card templates, audio)
    /// are handed on to IDDatabase.
    /// </summary>
    public class GTDatabase
    {
        /// <summary>
        /// Each call opens a new SqlConnection from this string, and the lazily created IDDatabase
        /// uses it too.
        /// </summary>
        private readonly string _connectionString;
        /// <summary>
        /// May be null; Log then records nothing, but the exception still reaches the caller.
        /// </summary>
        private readonly LogFile _logFile;
        /// <summary>
        /// Stays null until the IDDatabase property is first read; after that, this GTDatabase
        /// reuses the same instance.
        /// </summary>
        private IDDatabase _idDatabase;

        /// <summary>
        /// Guard of the user logged in to the program.
        /// </summary>
        public GTGuard loggedInGtGuard;

        /// <summary>
        /// Nothing is opened here, so a bad connection string only fails on the first database
        /// call.
        /// </summary>
        public GTDatabase(string connectionString, LogFile logFile)
        {
            _connectionString = connectionString;
            _logFile = logFile;
        }

        /// <summary>
        /// IDDatabase on the same connection, opened on first use so that it knows the schema version.
        /// </summary>
        private IDDatabase IDDatabase
        {
            get
            {
                // The field is set only after Open succeeds, so if Open throws it stays null and
                // the next access tries again.
                if (_idDatabase == null)
                {
                    IDDatabase database = new IDDatabase(_connectionString, false);
                    database.Open();
                    _idDatabase = database;
                }
                return _idDatabase;
            }
        }

        public DataSourceInformation GetDataSourceInformation()
        {
            // The first call here may open the IDDatabase, which is what supplies the version.
            return new DataSourceInformation(IDDatabase.Version);
        }

        public List<IDController> GetControllers()
        {
            List<IDController> controllers = new List<IDController>();
            // Copies into a new list, so adding to or removing from the result leaves the
            // IDDatabase collection untouched.
            foreach (IDController controller in IDDatabase.LoadIDControllerCollection(false))
                controllers.Add(controller);
            return controllers;
        }

        #region Files

        public List<IDFile> GetFiles(IDFile.FileTypes fileType)
        {
            return IDDatabase.GetFiles(fileType, true);
        }

        public void Save(IDFile file)
        {
            IDDatabase.Save(file);
        }

        public void Delete(IDFile file)
        {
            IDDatabase.Delete(file);
        }

        #endregion Files

        #region Checkpoints

        public List<GTCheckpoint> GetCheckpoints(bool includeDeleted)
        {
            // Rows are mapped by ReadCheckpoint; whether deleted checkpoints appear is left to the
            // procedure's @VcetneSmazanych flag.
            return Read("gtGetKontrolniBody", ReadCheckpoint, new SqlParameter("@VcetneSmazanych", includeDeleted));
        }

        /// <summary>
        /// Checkpoints of the path in their order.
        /// </summary>
        public List<GTCheckpoint> GetCheckpoints(GTPath path)
        {
            // The list keeps the row order of the procedure's result, and that order is the path
            // order.
            return Read("gtGetKontrolniBody_Trasa", ReadCheckpoint, new SqlParameter("@IdTrasa", path.Id));
        }

        public void Save(GTCheckpoint checkpoint)
        {
            // The procedure's return value overwrites Id, so a checkpoint saved for the first time
            // takes the new row's id.
            checkpoint.Id = Execute("gtSaveKontrolniBod",
                new SqlParameter("@IdKontrolniBod", checkpoint.Id),
                new SqlParameter("@SystemId", checkpoint.SystemId),
                new SqlParameter("@ModulId", checkpoint.ModuleId),
                new SqlParameter("@Nazev", checkpoint.Name),
                new SqlParameter("@Poznamka", checkpoint.Note),
                new SqlParameter("@Priznaky", checkpoint.Flags));
            // Reached only when Execute did not throw, so a failed save leaves Changed set.
            checkpoint.Changed = false;
        }

        public void Delete(GTCheckpoint checkpoint)
        {
            Execute("gtDeleteKontrolniBod", new SqlParameter("@IdKontrolniBod", checkpoint.Id));
            // Set only after the procedure ran without error.
            checkpoint.Deleted = true;
        }

        /// <summary>
        /// Only column 4 (note) may be NULL, which becomes an empty string; a NULL in any other
        /// column makes GetInt32 or GetString throw and aborts the whole Read.
        /// </summary>
        private static GTCheckpoint ReadCheckpoint(SqlDataReader reader)
        {
            GTCheckpoint checkpoint = new GTCheckpoint(reader.GetInt32(0), reader.GetInt32(1), reader.GetInt32(2),
                reader.GetString(3), GetString(reader, 4), reader.GetInt32(5));
            // Cleared so that a freshly read checkpoint counts as unchanged until it is edited.
            checkpoint.Changed = false;
            return checkpoint;
        }

        #endregion Checkpoints

        #region Distances

        public List<GTDistance> GetDistances()
        {
            // Columns 3 and 4 (name, note) may be NULL and become empty strings; the integer
            // columns must not be NULL.
            return Read("gtGetCasyPresunu", reader =>
            {
                GTDistance distance = new GTDistance();
                distance.Id = reader.GetInt32(0);
                distance.Id_CheckpointFrom = reader.GetInt32(1);
                distance.Id_CheckpointTo = reader.GetInt32(2);
                distance.Name = GetString(reader, 3);
                distance.Note = GetString(reader, 4);
                distance.Time = reader.GetInt32(5);
                distance.Tolerance = reader.GetInt32(6);
                distance.Flags = reader.GetInt32(7);
                distance.Changed = false;
                return distance;
            });
        }

        public void Save(GTDistance distance)
        {
            // As with checkpoints, the return value becomes Id and Changed is cleared only after
            // success.
            distance.Id = Execute("gtSaveCasPresunu",
                new SqlParameter("@IdCasPresunu", distance.Id),
                new SqlParameter("@Id_KontrolniBodOd", distance.Id_CheckpointFrom),
                new SqlParameter("@Id_KontrolniBodDo", distance.Id_CheckpointTo),
                new SqlParameter("@Nazev", distance.Name),
                new SqlParameter("@Poznamka", distance.Note),
                new SqlParameter("@Cas", distance.Time),
                new SqlParameter("@Tolerance", distance.Tolerance),
                new SqlParameter("@Priznaky", distance.Flags));
            distance.Changed = false;
        }

        /// <summary>
        /// Deletes the distance unless paths use it; returns those paths (id, name), empty when deleted.
        /// </summary>
        public Dictionary<int, string> Delete(GTDistance distance)
        {
            Dictionary<int, string> paths = new Dictionary<int, string>();
            // The procedure returns one row (id, name) for each path that still uses the distance.
            foreach (KeyValuePair<int, string> path in Read("gtDeleteCasPresunu",
                reader => new KeyValuePair<int, string>(reader.GetInt32(0), reader.GetString(1)),
                new SqlParameter("@IdCasPresunu", distance.Id)))
            {
                // The indexer is used instead of Add, so a repeated path id keeps the last name
                // rather than throwing.
                paths[path.Key] = path.Value;
            }
            // With two blocking paths, for example, Deleted stays false and the caller gets both
            // entries to report.
            if (paths.Count == 0)
                distance.Deleted = true;
            return paths;
        }

        #endregion Distances

        #region Paths

        public List<GTPath> GetPaths(bool includeDeleted)
        {
            return Read("gtGetTrasy", ReadPath, new SqlParameter("@VcetneSmazanych", includeDeleted));
        }

        /// <summary>
        /// Paths that go through the checkpoint.
        /// </summary>
        public List<GTPath> GetPaths(GTCheckpoint checkpoint)
        {
            return Read("gtGetTrasy_KontrolniBod", ReadPath, new SqlParameter("@IdKontrolniBod", checkpoint.Id));
        }

        /// <summary>
        /// The path, or null when there is none of that id.
        /// </summary>
        public GTPath GetPath(int id)
        {
            // Read always builds a list, so when there are several rows only the first is used.
            List<GTPath> paths = Read("gtGetTrasa", ReadPath, new SqlParameter("@IdTrasa", id));
            return paths.Count > 0 ? paths[0] : null;
        }

        public void Save(GTPath path)
        {
            // The return value becomes the path Id, and Changed is cleared only after the
            // procedure succeeds.
            path.Id = Execute("gtSaveTrasa",
                new SqlParameter("@IdTrasa", path.Id),
                new SqlParameter("@Nazev", path.Name),
                new SqlParameter("@Poznamka", path.Note),
                new SqlParameter("@Vyhlaseni", path.StartAlert),
                new SqlParameter("@CasPrimo", path.TimeDirect),
                new SqlParameter("@TolerancePrimo", path.ToleranceDirect),
                new SqlParameter("@CasZpet", path.TimeReverse),
                new SqlParameter("@ToleranceZpet", path.ToleranceReverse),
                new SqlParameter("@Priznaky", path.Flags));
            path.Changed = false;
        }

        /// <summary>
        /// Deletes the path unless running tours follow it; returns those tours (tour id, path id),
        /// empty when deleted.
        /// </summary>
        public Dictionary<int, int> Delete(GTPath path)
        {
            Dictionary<int, int> tours = new Dictionary<int, int>();
            // Each row is a (tour id, path id) pair for a running tour that blocks the delete.
            foreach (KeyValuePair<int, int> tour in Read("gtDeleteTrasa",
                reader => new KeyValuePair<int, int>(reader.GetInt32(0), reader.GetInt32(1)),
                new SqlParameter("@IdTrasa", path.Id)))
            {
                // A repeated tour id overwrites its earlier entry instead of throwing.
                tours[tour.Key] = tour.Value;
            }
            if (tours.Count == 0)
                path.Deleted = true;
            return tours;
        }

        /// <summary>
        /// Replaces the checkpoints of the path with the list, in its order, in one transaction.
        /// </summary>
        public void SaveCheckpoints(GTPath path, List<GTCheckpoint> checkpoints)
        {
            try
            {
                using (SqlConnection connection = new SqlConnection(_connectionString))
                {
                    // Both the delete and all the inserts share this one connection and
                    // transaction.
                    connection.Open();
                    using (SqlTransaction transaction = connection.BeginTransaction())
                    {
                        // Every command must carry the transaction; SqlClient refuses a command
                        // without it while a local transaction is pending on the connection.
                        SqlCommand command = new SqlCommand("gtDeleteTrasaKontrolniBody", connection, transaction);
                        command.CommandType = CommandType.StoredProcedure;
                        command.Parameters.AddWithValue("@IdTrasa", path.Id);
                        // The old links are removed before the new ones are written; if a later
                        // insert throws, disposing the uncommitted transaction rolls everything
                        // back and the old list stays.
                        command.ExecuteNonQuery();

                        // The list index is the stored order, so [A, B, C] stores A as 0, B as 1
                        // and C as 2; an empty list leaves the path with no checkpoints.
                        for (int order = 0; order < checkpoints.Count; order++)
                        {
                            command = new SqlCommand("gtSaveTrasaKontrolniBod", connection, transaction);
                            command.CommandType = CommandType.StoredProcedure;
                            command.Parameters.AddWithValue("@IdTrasa", path.Id);
                            command.Parameters.AddWithValue("@IdKontrolniBod", checkpoints[order].Id);
                            command.Parameters.AddWithValue("@Poradi", order);
                            command.ExecuteNonQuery();
                        }
                        // Nothing becomes visible until every insert has succeeded.
                        transaction.Commit();
                    }
                }
            }
            catch (Exception exc)
            {
                Log("SaveCheckpoints", exc);
                // throw; rethrows with the original stack trace kept.
                throw;
            }
        }

        /// <summary>
        /// Name (column 1) must not be NULL; note (column 2) may be and becomes an empty string.
        /// </summary>
        private static GTPath ReadPath(SqlDataReader reader)
        {
            GTPath path = new GTPath();
            path.Id = reader.GetInt32(0);
            path.Name = reader.GetString(1);
            path.Note = GetString(reader, 2);
            path.StartAlert = reader.GetInt32(3);
            path.TimeDirect = reader.GetInt32(4);
            path.ToleranceDirect = reader.GetInt32(5);
            path.TimeReverse = reader.GetInt32(6);
            path.ToleranceReverse = reader.GetInt32(7);
            path.Flags = reader.GetInt32(8);
            path.Changed = false;
            return path;
        }

        #endregion Paths

        #region Guards

        public List<GTGuard> GetGuards()
        {
            // No parameters are passed, so every row the procedure returns is mapped.
            return Read("gtGetStrazni", ReadGuard);
        }

        /// <summary>
        /// Guard of the person (user) id, or null when the person is no guard.
        /// </summary>
        public GTGuard GetGuard(int idPerson)
        {
            // Only the first row is used; no rows gives null.
            List<GTGuard> guards = Read("gtGetStrazny", ReadGuard, new SqlParameter("@IdOsoba", idPerson));
            return guards.Count > 0 ? guards[0] : null;
        }

        /// <summary>
        /// The text columns 1 to 5 turn NULL into empty strings; the id, flag, rights and folder
        /// columns must not be NULL.
        /// </summary>
        private static GTGuard ReadGuard(SqlDataReader reader)
        {
            GTGuard guard = new GTGuard();
            guard.Id = reader.GetInt32(0);
            guard.Family = GetString(reader, 1);
            guard.Name = GetString(reader, 2);
            guard.PersonalNumber = GetString(reader, 3);
            guard.Title = GetString(reader, 4);
            guard.Function = GetString(reader, 5);
            guard.Flags = reader.GetInt32(6);
            guard.Rights = reader.GetInt32(7);
            guard.Rights2 = reader.GetInt32(8);
            guard.Id_Folder = reader.GetInt32(9);
            guard.Changed = false;
            return guard;
        }

        #endregion Guards

        #region Tours and events

        public List<GTTour> GetTours(DateTime from, DateTime to)
        {
            // A null guard means tours of all guards.
            return GetTours(from, to, null);
        }

        /// <summary>
        /// Tours starting between from and to, only those of the guard when one is given.
        /// </summary>
        public List<GTTour> GetTours(DateTime from, DateTime to, GTGuard guard)
        {
            return Read("gtGetObchuzky", reader =>
            {
                // The enum casts accept any integer, so an unknown type or status code arrives as
                // an undefined enum value, not as an error.
                GTTour tour = new GTTour(reader.GetInt32(0), reader.GetInt32(1), (GTTour.TourTypes)reader.GetInt32(2),
                    reader.GetInt32(3), GetDateTime(reader, 4), GetDateTime(reader, 5),
                    (GTTour.TourStatuses)reader.GetInt32(6), GetString(reader, 7), reader.GetInt32(8));
                tour.Changed = false;
                return tour;
            },
                new SqlParameter("@Od", from),
                new SqlParameter("@Do", to),
                new SqlParameter("@IdOsoba", guard == null ? (object)DBNull.Value : guard.Id));
        }

        public List<GTEvent> GetEvents(GTTour tour)
        {
            return Read("gtGetAkce", reader =>
            {
                GTEvent gtEvent = new GTEvent();
                gtEvent.Id = reader.GetInt32(0);
                gtEvent.Id_Event = reader.GetInt32(1);
                gtEvent.Id_Tour = reader.GetInt32(2);
                gtEvent.Id_Checkpoint = reader.GetInt32(3);
                gtEvent.Id_Guard = reader.GetInt32(4);
                gtEvent.MinDateTime = GetDateTime(reader, 5);
                gtEvent.MaxDateTime = GetDateTime(reader, 6);
                gtEvent.EventDateTime = GetDateTime(reader, 7);
                // NULL times in columns 5 to 8 become DateTime.MinValue, so a missing cancel time
                // reads as MinValue.
                gtEvent.CancelDateTime = GetDateTime(reader, 8);
                gtEvent.EventStatus = (GTEvent.EventStatuses)reader.GetInt32(9);
                gtEvent.EventType = (GTEvent.EventTypes)reader.GetInt32(10);
                gtEvent.Note = GetString(reader, 11);
                gtEvent.Flags = reader.GetInt32(12);
                gtEvent.Order = reader.GetInt32(13);
                gtEvent.Changed = false;
                return gtEvent;
            }, new SqlParameter("@IdObchuzka", tour.Id));
        }

        #endregion Tours and events

        #region Commands

        /// <summary>
        /// The read delegate runs once per row while the reader is on that row, so it must copy
        /// values out and keep no reference to the reader, which is closed before the list is
        /// returned.
        /// </summary>
        private List<T> Read<T>(string procedure, Func<SqlDataReader, T> read, params SqlParameter[] parameters)
        {
            List<T> result = new List<T>();
            try
            {
                using (SqlConnection connection = new SqlConnection(_connectionString))
                using (SqlCommand command = new SqlCommand(procedure, connection))
                {
                    command.CommandType = CommandType.StoredProcedure;
                    // The caller's SqlParameter objects are added to this command directly.
                    command.Parameters.AddRange(parameters);
                    connection.Open();
                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                            result.Add(read(reader));
                    }
                }
            }
            catch (Exception exc)
            {
                // Logged before rethrowing, so every failed query appears in the log under its
                // procedure name.
                Log(procedure, exc);
                throw;
            }
            return result;
        }

        /// <summary>
        /// Runs the procedure and gives its return value (the id of a saved row).
        /// </summary>
        private int Execute(string procedure, params SqlParameter[] parameters)
        {
            try
            {
                using (SqlConnection connection = new SqlConnection(_connectionString))
                using (SqlCommand command = new SqlCommand(procedure, connection))
                {
                    command.CommandType = CommandType.StoredProcedure;
                    command.Parameters.AddRange(parameters);
                    // Captures the procedure's RETURN value, which the save procedures use for the
                    // row id.
                    command.Parameters.Add("@ReturnValue", SqlDbType.Int).Direction = ParameterDirection.ReturnValue;
                    connection.Open();
                    command.ExecuteNonQuery();
                    // Unboxes the captured return value; it is read only after ExecuteNonQuery has
                    // completed.
                    return (int)command.Parameters["@ReturnValue"].Value;
                }
            }
            catch (Exception exc)
            {
                Log(procedure, exc);
                throw;
            }
        }

        private void Log(string procedure, Exception exc)
        {
            if (_logFile != null)
                _logFile.Add(new LogItem(EventLevel.Error, this, procedure + "\r\n" + exc.Message));
        }

        private static string GetString(SqlDataReader reader, int i)
        {
            // NULL and an empty string both read as empty, so callers cannot tell them apart.
            return reader.IsDBNull(i) ? string.Empty : reader.GetString(i);
        }

        private static DateTime GetDateTime(SqlDataReader reader, int i)
        {
            // DateTime.MinValue serves as the marker for "no time stored".
            return reader.IsDBNull(i) ? DateTime.MinValue : reader.GetDateTime(i);
        }

        #endregion Commands
    }
}
