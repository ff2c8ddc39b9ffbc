using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using VallaFen.Core;

namespace SelriVex.PM.Database
{
    /// <summary>
    /// Parking (PM) data of the product's SQL database: the occupancy of the parking groups and the
    /// events an operator records by hand, through the pm* stored procedures.
    /// </summary>
    public class PMDatabase
    {
        /// <summary>
        /// Event types (GeneralTexts.GetEventDescription) of the operator's records.
        /// </summary>
        public const int EntryGrantedByOperator = 5;
        public const int ExitGrantedByOperator = 6;
        public const int Inventory = 17;

        private readonly string _connectionString;

        public PMDatabase(string connectionString)
        {
            _connectionString = connectionString;
        }

        /// <summary>
        /// Records an entry or exit the operator lets through the checkpoint; with a group, its
        /// occupancy goes up on entry and down on exit.
        /// </summary>
        public void SaveManualPass(PMParking parking, PMCheckpoint checkpoint, PMGroup group, int idPerson, GTGuard guard, PMCheckpoint.CheckpointTypes type)
        {
            Execute("pmSaveManualPass",
                new SqlParameter("@Id_Parkoviste", parking.Id),
                new SqlParameter("@Id_KontrolniBod", checkpoint.Id),
                new SqlParameter("@Id_Skupina", group == null ? 0 : group.Id),
                new SqlParameter("@Id_Osoba", idPerson),
                new SqlParameter("@Id_Typ", type == PMCheckpoint.CheckpointTypes.Entry ? EntryGrantedByOperator : ExitGrantedByOperator),
                new SqlParameter("@SystemId", checkpoint.SystemId),
                new SqlParameter("@Id_USR", guard == null ? 0 : guard.Id));
        }

        /// <summary>
        /// Sets the counted occupancy of the group in the parking and records the inventory.
        /// </summary>
        public void SaveInventory(PMParking parking, PMGroup group, int occupancy, GTGuard guard)
        {
            Execute("pmSaveInventura",
                new SqlParameter("@Id_Parkoviste", parking.Id),
                new SqlParameter("@Id_Skupina", group.Id),
                new SqlParameter("@Obsazenost", occupancy),
                new SqlParameter("@Id_USR", guard == null ? 0 : guard.Id));
        }

        /// <summary>
        /// Users of the group's folders (id, "family name"), by name.
        /// </summary>
        public List<KeyValuePair<int, string>> GetUsers(PMGroup group)
        {
            List<KeyValuePair<int, string>> users = new List<KeyValuePair<int, string>>();
            using (SqlConnection connection = new SqlConnection(_connectionString))
            {
                connection.Open();
                foreach (PMGroupFolder folder in group.Folders)
                {
                    SqlCommand command = new SqlCommand("pmGetOsoby_Uzel", connection);
                    command.CommandType = CommandType.StoredProcedure;
                    command.Parameters.AddWithValue("@Id_Uzel", folder.Id_Folder);
                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                            users.Add(new KeyValuePair<int, string>(reader.GetInt32(0), reader.GetString(1)));
                    }
                }
            }
            users.Sort((a, b) => string.Compare(a.Value, b.Value, StringComparison.CurrentCulture));
            return users;
        }

        private void Execute(string procedure, params SqlParameter[] parameters)
        {
            using (SqlConnection connection = new SqlConnection(_connectionString))
            {
                SqlCommand command = new SqlCommand(procedure, connection);
                command.CommandType = CommandType.StoredProcedure;
                command.Parameters.AddRange(parameters);
                connection.Open();
                command.ExecuteNonQuery();
            }
        }
    }
}
