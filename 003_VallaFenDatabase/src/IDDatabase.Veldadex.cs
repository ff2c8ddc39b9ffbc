/*
 * Reads and writes VELDADEX rules, source areas, buildings and the event-linked
 * VeldadexRulePravidlo records, plus attendance status-change rules and the attendance operator ID
 * list, through SQL Server stored procedures. Each method opens its own SqlConnection from
 * _connectionString, builds a stored-procedure command with named parameters, runs it, and maps
 * result columns by ordinal into model objects, so each procedure's column order is part of the
 * contract. Most methods first compare the schema version with a minimum, and on an older schema
 * they skip the call and return null or an empty list. Each save method writes the procedure's
 * integer return value back into the item's Id. Most calls pass the logged-in user's ID as
 * @ID_USR, so a user must be set before they run.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Net.Mail;
using System.Net.Security;
using VallaFen.Core.Veldadex;
using VallaFen.Utils;
using System.Collections.Generic;
using VallaFen.Core;
using SolvaTia.Core;

namespace VallaFen.Database
{
	public partial class IDDatabase : ITranslatable
	{
        #region Veldadex
        /// <summary>
        /// Načte ID operátorů pro informace o docházce.
        /// </summary>
        public List<int> LoadTaOperators()
        {
            // The catch only rethrows, so a SqlException from opening the connection or running
            // the procedure reaches the caller with its stack trace intact. Every method in this
            // class uses the same pattern.
            try
            {
                // The list is created before the version check, so the caller gets an empty list,
                // never null, when the schema is too old or the procedure returns no rows.
                List<int> returnValue = new List<int>();
                // This gate reads the Version property and _minDatabaseVersion85, not the _version
                // field and the minimums used by the other methods below.
                if (Version >= _minDatabaseVersion85)
                {
                    // The inner using disposes the command and the outer using disposes the
                    // connection, even if ExecuteReader throws.
                    using (SqlConnection connection = new SqlConnection(_connectionString))
                    {
                        using (SqlCommand command = connection.CreateCommand())
                        {
                            connection.Open();
                            command.CommandType = CommandType.StoredProcedure;
                            // LoadTAOperators takes no parameters and no @ID_USR, so the result
                            // does not depend on the logged-in user.
                            command.CommandText = "LoadTAOperators";

                            SqlDataReader reader = command.ExecuteReader();
                            while (reader.Read())
                            {
                                // Only the first column of each row is read, as an int. A NULL in
                                // that column makes GetInt32 throw, and the whole call fails
                                // instead of skipping the row.
                                returnValue.Add(reader.GetInt32(0));
                            }
                            reader.Close();
                            connection.Close();
                        }
                    }
                }
                return returnValue;
            }
            catch
            { throw; }
        }

        #region Operační pravidla

        /// <summary>
        /// Načte operační pravidla z databáze.
        /// </summary>
        /// <param name="id">Id poplachového pravidla.</param>
        /// <returns>Vrací operační pravidla.</returns>
        public VeldadexRule VeldadexRuleLoad(int id)
        {
            // Stays null when the schema is too old or when no rule has this ID, so callers must
            // check for null.
            VeldadexRule returnValue = null;
            try
            {
                // Every VELDADEX method is gated on _VeldadexMinDatabaseVersion. On an older schema, load
                // methods return null or an empty list, and save and delete methods do nothing
                // without reporting it.
                if (_version >= _VeldadexMinDatabaseVersion)
                {
                    using (SqlConnection connection = new SqlConnection(_connectionString))
                    {
                        SqlCommand command = connection.CreateCommand();
                        command.CommandType = CommandType.StoredProcedure;
                        command.CommandText = "veldadexLoadRules";
                        // The rule is looked up only by its integer ID. No user ID is sent, so the
                        // lookup does not depend on who is logged in.
                        command.Parameters.AddWithValue("@IdRule", id);
                        connection.Open();

                        SqlDataReader reader = command.ExecuteReader();
                        // Only the first row is used. Any further rows from veldadexLoadRules are
                        // ignored.
                        if (reader.Read())
                        {
                            // Column 4 is not read. A NULL direction (column 2) becomes null, and
                            // a NULL destination area (column 5) becomes 0. This matches
                            // VeldadexRuleSave, which writes 0 back as NULL, so the rule survives a
                            // load and save round trip.
                            returnValue = new VeldadexRule(id, reader.GetString(0), reader.GetInt32(1), reader.IsDBNull(2) ? null : reader.GetString(2), reader.GetInt32(3), reader.IsDBNull(5) ? 0 : reader.GetInt32(5));
                        }
                        reader.Close();
                        connection.Close();
                    }
                }
            }
            catch
            { throw; }
            return returnValue;
        }

        /// <summary>
        /// Uloží operační pravidla do databáze.
        /// </summary>
        /// <param name="item">Operační pravidlo</param>
        public void VeldadexRuleSave(VeldadexRule item)
        {
            try
            {
                if (_version >= _VeldadexMinDatabaseVersion)
                {
                    using (SqlConnection connection = new SqlConnection(_connectionString))
                    {
                        SqlCommand command = connection.CreateCommand();
                        command.CommandType = CommandType.StoredProcedure;
                        command.CommandText = "veldadexSaveRules";
                        // item.Id is sent unchanged, and the integer the procedure returns
                        // replaces it at the end of this method. The caller's object therefore
                        // holds the stored row's ID after the call.
                        command.Parameters.AddWithValue("@IdRule", item.Id);
                        command.Parameters.AddWithValue("@Name", item.Name);
                        command.Parameters.AddWithValue("@SourceAreaId", item.SourceAreaId);
                        // není nastaven směr pravidla?
                        if (string.IsNullOrWhiteSpace(item.Direction))
                        {
                            command.Parameters.AddWithValue("@Direction", DBNull.Value);
                        }
                        else
                        {
                            command.Parameters.AddWithValue("@Direction", item.Direction);
                        }
                        command.Parameters.AddWithValue("@Priznaky", item.Flags);
                        // @Platnost is always sent as 0 for rules. The area and building saves
                        // pass the item's Deleted value instead.
                        command.Parameters.AddWithValue("@Platnost", 0);
                        // není nastaveno cílové patro?
                        if (item.DestinationAreaId == 0)
                        {
                            command.Parameters.AddWithValue("@DestinationAreaId", DBNull.Value);
                        }
                        else
                        {
                            command.Parameters.AddWithValue("@DestinationAreaId", item.DestinationAreaId);
                        }
                        // _loggedInUser is dereferenced here, so a logged-in user must be set
                        // before any save runs.
                        command.Parameters.AddWithValue("@ID_USR", _loggedInUser.Id);

                        // The return-value parameter must be registered before execution so the
                        // procedure's RETURN result can be read once ExecuteNonQuery has finished.
                        command.Parameters.Add("@RETURN_VALUE", SqlDbType.Int).Direction = ParameterDirection.ReturnValue;

                        connection.Open();
                        command.ExecuteNonQuery();

                        // The value is unboxed straight to int. This runs only after
                        // ExecuteNonQuery returns, so if the procedure fails, item.Id keeps its
                        // old value.
                        item.Id = (int)command.Parameters["@RETURN_VALUE"].Value;

                        connection.Close();
                    }
                }
            }
            catch
            { throw; }
        }

        /// <summary>
        /// Smaže operační pravidlo v databázi.
        /// </summary>
        /// <param name="id">ID pravidla</param>
        public void VeldadexRuleDelete(int id)
        {
            try
            {
                if (_version >= _VeldadexMinDatabaseVersion)
                {
                    using (SqlConnection connection = new SqlConnection(_connectionString))
                    {
                        SqlCommand command = connection.CreateCommand();
                        command.CommandType = CommandType.StoredProcedure;
                        // Only the rule ID and user ID are sent. The affected-row count from
                        // ExecuteNonQuery is discarded, so the caller gets no signal about whether
                        // a rule matched.
                        command.CommandText = "veldadexDeleteRules";
                        command.Parameters.AddWithValue("@IdRule", id);
                        command.Parameters.AddWithValue("@ID_USR", _loggedInUser.Id);
                        connection.Open();
                        command.ExecuteNonQuery();
                        connection.Close();
                    }
                }
            }
            catch
            { throw; }
        }

        /// <summary>
        /// Předá seznam ID pravidel pro vybranou budovu.
        /// </summary>
        /// <param name="deleted">Vrátit i smazaná pravidla?</param>
        /// <param name="buildingId">ID budovy</param>
        public List<int> VeldadexRuleGetIdListForSelectedBuilding(bool deleted, int buildingId)
        {
            // Returned unchanged, as an empty list, when the schema version is below the VELDADEX
            // minimum.
            List<int> returnValue = new List<int>();
            try
            {
                if (_version >= _VeldadexMinDatabaseVersion)
                {
                    using (SqlConnection connection = new SqlConnection(_connectionString))
                    {
                        SqlCommand command = connection.CreateCommand();
                        command.CommandType = CommandType.StoredProcedure;
                        command.CommandText = "veldadexGetListIdRulesByBuilding";
                        // SqlClient binds stored-procedure parameters by name, so the order in
                        // which @BuildingId and @Smazane are added does not matter.
                        command.Parameters.AddWithValue("@BuildingId", buildingId);
                        // The bool becomes 1 or 0 for @Smazane. For example, deleted = true sends
                        // 1, which asks for deleted rules as well.
                        command.Parameters.AddWithValue("@Smazane", deleted ? 1 : 0);
                        command.Parameters.AddWithValue("@ID_USR", _loggedInUser.Id);
                        connection.Open();

                        SqlDataReader reader = command.ExecuteReader();
                        returnValue = new List<int>();
                        while (reader.Read())
                        {
                            // Each row contributes only its first column, a rule ID. The full
                            // rules are then loaded one by one through VeldadexRuleLoad or taken
                            // from VeldadexRuleGetRulesList.
                            returnValue.Add(reader.GetInt32(0));
                        }
                        connection.Close();
                    }
                }
            }
            catch
            { throw; }
            return returnValue;
        }

        /// <summary>
        /// Předá seznam operačních pravidel.
        /// </summary>
        /// <param name="deleted">Vrátit i smazaná pravidla?</param>
        public List<VeldadexRule> VeldadexRuleGetRulesList(bool deleted)
        {
            // Stays empty when the schema is too old. Otherwise it holds one VeldadexRule per
            // returned row.
            List<VeldadexRule> returnValue = new List<VeldadexRule>();
            try
            {
                if (_version >= _VeldadexMinDatabaseVersion)
                {
                    using (SqlConnection connection = new SqlConnection(_connectionString))
                    {
                        SqlCommand command = connection.CreateCommand();
                        command.CommandType = CommandType.StoredProcedure;
                        command.CommandText = "veldadexGetListRules";
                        // Unlike VeldadexRuleGetIdListForSelectedBuilding, no building filter is
                        // sent, so the procedure gets only the deleted flag and the user ID.
                        command.Parameters.AddWithValue("@Smazane", deleted ? 1 : 0);
                        command.Parameters.AddWithValue("@ID_USR", _loggedInUser.Id);
                        connection.Open();

                        SqlDataReader reader = command.ExecuteReader();
                        returnValue = new List<VeldadexRule>();
                        while (reader.Read())
                        {
                            // Columns follow the same layout as VeldadexRuleLoad, shifted by one
                            // because the ID comes first here. A NULL direction becomes
                            // string.Empty here, where VeldadexRuleLoad uses null. A NULL destination
                            // becomes 0.
                            returnValue.Add(new VeldadexRule(reader.GetInt32(0), reader.GetString(1), reader.GetInt32(2), reader.IsDBNull(3) ? string.Empty : reader.GetString(3), reader.GetInt32(4), reader.IsDBNull(5) ? 0 : reader.GetInt32(5)));
                        }
                        connection.Close();
                    }
                }
            }
            catch
            { throw; }
            return returnValue;
        }
        #endregion

        #region Zóny - SourceAreas

        /// <summary>
        /// Načte zdrojovou ploschu - zóna nebo dveře v budově.
        /// </summary>
        /// <param name="id">ID zóny nebo dveří (SourceAreaId</param>
        public VeldadexArea VeldadexAreaLoad(int id)
        {
            // Stays null when the schema is too old or when no area has this ID.
            VeldadexArea returnValue = null;
            try
            {
                if (_version >= _VeldadexMinDatabaseVersion)
                {
                    using (SqlConnection connection = new SqlConnection(_connectionString))
                    {
                        SqlCommand command = connection.CreateCommand();
                        command.CommandType = CommandType.StoredProcedure;
                        command.CommandText = "veldadexLoadSourceArea";
                        // The same integer ID space covers both zones and doors, because one
                        // procedure parameter serves both.
                        command.Parameters.AddWithValue("@IdSourceArea", id);
                        connection.Open();

                        SqlDataReader reader = command.ExecuteReader();
                        // Only the first row is read, and its ID comes from the argument, not from
                        // the result set.
                        if (reader.Read())
                        {
                            // None of the four columns is null-checked. The name, building ID,
                            // VELDADEX area ID and flags must be non-NULL in the database, or
                            // GetString/GetInt32 throws.
                            returnValue = new VeldadexArea(id, reader.GetString(0), reader.GetInt32(1), reader.GetString(2), reader.GetInt32(3));
                        }
                        reader.Close();
                        connection.Close();
                    }
                }
            }
            catch
            { throw; }
            return returnValue;
        }

        /// <summary>
        /// Uloží atribut plochy do databáze.
        /// </summary>
        /// <param name="item">Plocha k uložení.</param>
        public void VeldadexAreaSave(VeldadexArea item)
        {
            try
            {
                if (_version >= _VeldadexMinDatabaseVersion)
                {
                    using (SqlConnection connection = new SqlConnection(_connectionString))
                    {
                        SqlCommand command = connection.CreateCommand();
                        command.CommandType = CommandType.StoredProcedure;
                        command.CommandText = "veldadexSaveSourceArea";
                        // As with rules, the sent Id is replaced by the procedure's return value
                        // once the call succeeds.
                        command.Parameters.AddWithValue("@IdSourceArea", item.Id);
                        command.Parameters.AddWithValue("@Name", item.Name);
                        command.Parameters.AddWithValue("@BuildingId", item.BuildingId);
                        // AreaId holds the VELDADEX-side area identifier, which VeldadexAreaLoad
                        // reads from column 2. It is separate from the local Id sent in
                        // @IdSourceArea.
                        command.Parameters.AddWithValue("@VeldadexAreaId", item.AreaId);
                        command.Parameters.AddWithValue("@Priznaky", item.Flags);
                        // The Deleted value is written into the @Platnost parameter.
                        // VeldadexBuildingSave does the same.
                        command.Parameters.AddWithValue("@Platnost", item.Deleted);
                        // Requires a logged-in user, since its Id is read without a null check.
                        command.Parameters.AddWithValue("@ID_USR", _loggedInUser.Id);

                        command.Parameters.Add("@RETURN_VALUE", SqlDbType.Int).Direction = ParameterDirection.ReturnValue;

                        connection.Open();
                        command.ExecuteNonQuery();

                        // Read after ExecuteNonQuery, so a failed save leaves item.Id unchanged.
                        item.Id = (int)command.Parameters["@RETURN_VALUE"].Value;
                        connection.Close();
                    }
                }
            }
            catch
            { throw; }
        }

        /// <summary>
        /// Smaže atribut plochy - zóny nebo dveří.
        /// </summary>
        /// <param name="id">ID plochy - zóny nebo dveří - SourceAreaId</param>
        public void VeldadexAreaDelete(int id)
        {
            try
            {
                if (_version >= _VeldadexMinDatabaseVersion)
                {
                    using (SqlConnection connection = new SqlConnection(_connectionString))
                    {
                        SqlCommand command = connection.CreateCommand();
                        command.CommandType = CommandType.StoredProcedure;
                        // Only the area ID and user ID are sent. The row count is not checked, so
                        // deleting a missing ID reports nothing to the caller.
                        command.CommandText = "veldadexDeleteSourceArea";
                        command.Parameters.AddWithValue("@IdSourceArea", id);
                        command.Parameters.AddWithValue("@ID_USR", _loggedInUser.Id);

                        connection.Open();
                        command.ExecuteNonQuery();
                        connection.Close();
                    }
                }
            }
            catch
            { throw; }
        }

        /// <summary>
        /// Předá seznam ID ploch v budově.
        /// </summary>
        /// <param name="deleted">Vrátit i smazané plochy?</param>
        /// <param name="buildingId">ID budovy</param>
        public List<int> VeldadexAreaGetIdListByBuildingId(bool deleted, int buildingId)
        {
            // Stays empty when the schema is too old.
            List<int> returnValue = new List<int>();
            try
            {
                if (_version >= _VeldadexMinDatabaseVersion)
                {
                    using (SqlConnection connection = new SqlConnection(_connectionString))
                    {
                        SqlCommand command = connection.CreateCommand();
                        command.CommandType = CommandType.StoredProcedure;
                        command.CommandText = "veldadexGetListIdSourceAreasByBuildingId";
                        // @Smazane is added before @BuildingId here and after it in the rule
                        // variant. Name binding makes the order irrelevant.
                        command.Parameters.AddWithValue("@Smazane", deleted ? 1 : 0);
                        command.Parameters.AddWithValue("@BuildingId", buildingId);
                        command.Parameters.AddWithValue("@ID_USR", _loggedInUser.Id);

                        connection.Open();
                        SqlDataReader reader = command.ExecuteReader();
                        returnValue = new List<int>();
                        while (reader.Read())
                        {
                            // Reads only the first column of each row, an area ID, which
                            // VeldadexAreaLoad can then resolve.
                            returnValue.Add(reader.GetInt32(0));
                        }
                        connection.Close();
                    }
                }
            }
            catch
            { throw; }
            return returnValue;
        }

        #endregion

        #region Budovy VELDADEX - VeldadexBuilding

        /// <summary>
        /// Načte budovu z databáze.
        /// </summary>
        /// <param name="id">Id budovy.</param>
        public VeldadexBuilding VeldadexBuildingLoad(int id)
        {
            // Stays null when the schema is too old or no building matches the local ID.
            VeldadexBuilding returnValue = null;
            try
            {
                if (_version >= _VeldadexMinDatabaseVersion)
                {
                    using (SqlConnection connection = new SqlConnection(_connectionString))
                    {
                        SqlCommand command = connection.CreateCommand();
                        command.CommandType = CommandType.StoredProcedure;
                        // Looks up the building by the local integer ID. The string overload below
                        // looks it up by the VELDADEX identifier.
                        command.CommandText = "veldadexLoadBuilding";
                        command.Parameters.AddWithValue("@IdBuilding", id);
                        connection.Open();

                        SqlDataReader reader = command.ExecuteReader();
                        // Deleted is not read from the row, so a loaded building keeps whatever
                        // Deleted value a new VeldadexBuilding starts with.
                        if (reader.Read())
                        {
                            returnValue = new VeldadexBuilding();
                            // Column 3 is skipped and the name is read from column 4. Any change
                            // to the result set of veldadexLoadBuilding must keep the name at ordinal
                            // 4.
                            returnValue.Id = reader.GetInt32(0);
                            returnValue.VeldadexBuildingId = reader.GetString(1);
                            returnValue.Flags = reader.GetInt32(2);
                            returnValue.Name = reader.GetString(4);
                        }
                        reader.Close();
                        connection.Close();
                    }
                }
            }
            catch
            { throw; }
            return returnValue;
        }

        /// <summary>
        /// Načte budovu z datábaze
        /// </summary>
        /// <param name="veldadexId">Id v systému VELDADEX</param>
        public VeldadexBuilding VeldadexBuildingLoad(string veldadexId)
        {
            // Null on an old schema or when no building has this VELDADEX identifier.
            VeldadexBuilding returnValue = null;
            try
            {
                if (_version >= _VeldadexMinDatabaseVersion)
                {
                    using (SqlConnection connection = new SqlConnection(_connectionString))
                    {
                        SqlCommand command = connection.CreateCommand();
                        command.CommandType = CommandType.StoredProcedure;
                        // This is the lookup by the building's string identifier in the VELDADEX
                        // system, not by the local integer ID. It returns null when no row
                        // matches.
                        command.CommandText = "veldadexLoadBuildingByVeldadexId";
                        command.Parameters.AddWithValue("@VeldadexBuildingId", veldadexId);
                        connection.Open();

                        SqlDataReader reader = command.ExecuteReader();
                        if (reader.Read())
                        {
                            // Uses the same ordinal mapping as the integer overload, including the
                            // skipped column 3, so both procedures must return the same column
                            // layout.
                            returnValue = new VeldadexBuilding();
                            returnValue.Id = reader.GetInt32(0);
                            returnValue.VeldadexBuildingId = reader.GetString(1);
                            returnValue.Flags = reader.GetInt32(2);
                            returnValue.Name = reader.GetString(4);
                        }
                        reader.Close();
                        connection.Close();
                    }
                }
            }
            catch
            { throw; }
            return returnValue;
        }

        /// <summary>
        /// Uloží budovu do databáze.
        /// </summary>
        /// <param name="item">Budova k uložení.</param>
        public void VeldadexBuildingSave(VeldadexBuilding item)
        {
            try
            {
                if (_version >= _VeldadexMinDatabaseVersion)
                {
                    using (SqlConnection connection = new SqlConnection(_connectionString))
                    {
                        SqlCommand command = connection.CreateCommand();
                        command.CommandType = CommandType.StoredProcedure;
                        command.CommandText = "veldadexSaveBuilding";
                        // The local Id goes in @IdBuilding, and the integer the procedure returns
                        // replaces it at the end.
                        command.Parameters.AddWithValue("@IdBuilding", item.Id);
                        command.Parameters.AddWithValue("@VeldadexBuildingId", item.VeldadexBuildingId);
                        command.Parameters.AddWithValue("@Priznaky", item.Flags);
                        command.Parameters.AddWithValue("@Platnost", item.Deleted);
                        // The name is sent as @Nazev, while the rule and area saves use @Name for
                        // the same kind of value.
                        command.Parameters.AddWithValue("@Nazev", item.Name);
                        // Reading _loggedInUser.Id requires a logged-in user to be set.
                        command.Parameters.AddWithValue("@ID_USR", _loggedInUser.Id);

                        command.Parameters.Add("@RETURN_VALUE", SqlDbType.Int).Direction = ParameterDirection.ReturnValue;

                        connection.Open();
                        command.ExecuteNonQuery();

                        // Assigned only after a successful ExecuteNonQuery, so on failure the
                        // building keeps its previous Id.
                        item.Id = (int)command.Parameters["@RETURN_VALUE"].Value;
                        connection.Close();
                    }
                }
            }
            catch
            { throw; }
        }

        /// <summary>
        /// Smaže budovu v databázi.
        /// </summary>
        /// <param name="id">ID budovy</param>
        public void VeldadexBuildingDelete(int id)
        {
            try
            {
                if (_version >= _VeldadexMinDatabaseVersion)
                {
                    using (SqlConnection connection = new SqlConnection(_connectionString))
                    {
                        SqlCommand command = connection.CreateCommand();
                        command.CommandType = CommandType.StoredProcedure;
                        // Only the building ID and user ID are sent. Nothing here deletes the
                        // building's areas or rules, and whatever cascades happen is up to
                        // veldadexDeleteBuilding.
                        command.CommandText = "veldadexDeleteBuilding";
                        command.Parameters.AddWithValue("@IdBuilding", id);
                        command.Parameters.AddWithValue("@ID_USR", _loggedInUser.Id);
                        connection.Open();

                        command.ExecuteNonQuery();

                        connection.Close();
                    }
                }
            }
            catch
            { throw; }
        }

        /// <summary>
        /// Předá seznam budov.
        /// </summary>
        /// <param name="deleted">Vrátit i smazané budovy?</param>
        public List<int> VeldadexBuildingGetIdList(bool deleted)
        {
            // Empty when the schema is too old or no buildings match.
            List<int> returnValue = new List<int>();
            try
            {
                if (_version >= _VeldadexMinDatabaseVersion)
                {
                    using (SqlConnection connection = new SqlConnection(_connectionString))
                    {
                        SqlCommand command = connection.CreateCommand();
                        command.CommandType = CommandType.StoredProcedure;
                        command.CommandText = "veldadexGetListIdBuildings";
                        // No building or area filter is sent. The call returns building IDs
                        // selected only by the deleted flag and the user ID.
                        command.Parameters.AddWithValue("@Smazane", deleted ? 1 : 0);
                        command.Parameters.AddWithValue("@ID_USR", _loggedInUser.Id);
                        connection.Open();
                        SqlDataReader reader = command.ExecuteReader();
                        returnValue = new List<int>();
                        while (reader.Read())
                        {
                            // Only the first column, a building ID, is taken from each row.
                            returnValue.Add(reader.GetInt32(0));
                        }
                        connection.Close();
                    }
                }
            }
            catch { throw; }
            return returnValue;
        }

        #endregion

        #region Melodyne - VeldadexRulePravidla

        /// <summary>
        /// Vrátí pravidla s přepojenými oznámeními.
        /// </summary>
        /// <param name="withDeletedItems">Vrátit i smazaná pravidla?</param>
        /// <returns>vrací List(Melodyne)</returns>
        public List<VeldadexRulePravidlo> VeldadexRulesPravidlosLoad(bool withDeletedItems)
        {
            // Empty on an old schema. Otherwise it holds one item per row, with Changed left as
            // the constructor set it.
            List<VeldadexRulePravidlo> result = new List<VeldadexRulePravidlo>();
            try
            {
                if (_version >= _VeldadexMinDatabaseVersion)
                {
                    using (SqlConnection connection = new SqlConnection(this._connectionString))
                    {
                        SqlCommand command = connection.CreateCommand();
                        command.CommandType = CommandType.StoredProcedure;
                        command.CommandText = "veldadexGetVeldadexRuleRules";
                        // true sends 1 and includes deleted links, while false sends 0.
                        command.Parameters.AddWithValue("@Smazane", withDeletedItems ? 1 : 0);
                        command.Parameters.AddWithValue("@ID_USR", _loggedInUser.Id);
                        connection.Open();
                        SqlDataReader reader = command.ExecuteReader();
                        while (reader.Read())
                        {
                            // Columns 0 to 7 must be non-NULL. Columns 8 and 10 map NULL to a null
                            // int?, and column 9 maps NULL to 0. For example, a row with NULL in
                            // columns 8, 9 and 10 yields null, 0 and null for those arguments.
                            result.Add(new VeldadexRulePravidlo(reader.GetInt32(0), reader.GetString(1), reader.GetString(2), reader.GetInt32(3), reader.GetInt32(4), reader.GetInt32(5), reader.GetInt32(6), reader.GetInt32(7), reader.IsDBNull(8) ? (int?)null : reader.GetInt32(8), reader.IsDBNull(9) ? 0 : reader.GetInt32(9), reader.IsDBNull(10) ? (int?)null : reader.GetInt32(10)));
                        }
                        reader.Close();
                        connection.Close();
                    }
                }
            }
            catch
            { throw; }
            return result;
        }

        /// <summary>
        /// Vrací seznam pravidel s nastavenými oznámeními pro poplachový systém.
        /// </summary>
        /// <param name="systemEvent">událost v systému</param>
        public List<VeldadexRulePravidlo> GetVeldadexRulesPravidlos(IDSystemEvent systemEvent)
        {
            // Empty when no stored link matches the event.
            List<VeldadexRulePravidlo> returnValue = new List<VeldadexRulePravidlo>();
            try
            {
                // This method has no schema-version check, so it queries
                // veldadexGetPlatneVeldadexRuleRulesForSystem even on an older database.
                using (SqlConnection connection = new SqlConnection(this._connectionString))
                {
                    SqlCommand command = connection.CreateCommand();
                    command.CommandType = CommandType.StoredProcedure;
                    command.CommandText = "veldadexGetPlatneVeldadexRuleRulesForSystem";
                    // The event's module, controller and event code are the lookup keys. They
                    // match the @HW_SitovyModul, @HW_RidiciModul and @KodUdalosti values that Save
                    // writes from ModuleId, SystemId and EventCode.
                    command.Parameters.AddWithValue("@HW_SitovyModul", systemEvent.HWModule);
                    command.Parameters.AddWithValue("@HW_RidiciModul", systemEvent.HWController);
                    command.Parameters.AddWithValue("@KodUdalosti", systemEvent.EventID);
                    // The key code is always sent as NULL, because the event object supplies no
                    // key code here.
                    command.Parameters.AddWithValue("@KodKlavesy", DBNull.Value);
                    command.Parameters.AddWithValue("@ID_USR", _loggedInUser.Id);
                    connection.Open();
                    SqlDataReader reader = command.ExecuteReader();
                    while (reader.Read())
                    {
                        // The constructor receives ordinal 5 before ordinal 4 here, while
                        // VeldadexRulesPravidlosLoad passes 4 before 5. Each call follows its own
                        // procedure's column layout.
                        VeldadexRulePravidlo rule = new VeldadexRulePravidlo(reader.GetInt32(0), reader.GetString(1), reader.GetString(2), reader.GetInt32(3), reader.GetInt32(5), reader.GetInt32(4), reader.GetInt32(6), reader.GetInt32(7), reader.IsDBNull(8) ? (int?)null : reader.GetInt32(8), reader.IsDBNull(9) ? 0 : reader.GetInt32(9), reader.IsDBNull(10) ? (int?)null : reader.GetInt32(10));
                        // Clearing Changed after construction makes each returned item start as
                        // unmodified, whatever the constructor set.
                        rule.Changed = false;
                        returnValue.Add(rule);
                    }
                    reader.Close();
                    connection.Close();
                }
            }
            catch
            { throw; }
            return returnValue;
        }

        /// <summary>
        /// Uloží prvek do databáze
        /// </summary>
        /// <param name="veldadexRulePravidlo">Prvek k uložení.</param>
        public void Save(VeldadexRulePravidlo veldadexRulePravidlo)
        {
            // No schema-version check is made, so this save always runs. The user ID comes from
            // the LoggedInUser property, not the _loggedInUser field used elsewhere.
            try
            {
                SqlConnection connection = new SqlConnection(_connectionString);
                SqlCommand command = new SqlCommand();
                command.Connection = connection;
                // The connection is opened before the command is configured. This works because
                // nothing runs until ExecuteNonQuery.
                connection.Open();
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "veldadexSaveVeldadexRulePravidlo";
                command.Parameters.Add("@RETURN_VALUE", SqlDbType.Int).Direction = ParameterDirection.ReturnValue;
                command.Parameters.AddWithValue("@ID_USR", LoggedInUser.Id);
                command.Parameters.AddWithValue("@IdVeldadexRulePravidlo", veldadexRulePravidlo.Id);
                command.Parameters.AddWithValue("@Nazev", veldadexRulePravidlo.Name);
                command.Parameters.AddWithValue("@Poznamka", veldadexRulePravidlo.Description);
                command.Parameters.AddWithValue("@Id_Rule", veldadexRulePravidlo.IdRule);
                // ModuleId and SystemId fill the same hardware parameters that
                // GetVeldadexRulesPravidlos fills from an event, which is how a saved link is
                // later matched to incoming events.
                command.Parameters.AddWithValue("@HW_SitovyModul", veldadexRulePravidlo.ModuleId);
                command.Parameters.AddWithValue("@HW_RidiciModul", veldadexRulePravidlo.SystemId);
                command.Parameters.AddWithValue("@KodUdalosti", veldadexRulePravidlo.EventCode);
                command.Parameters.AddWithValue("@Priznaky", veldadexRulePravidlo.Flags);
                // A missing folder is sent as DBNull, so the column is stored as NULL rather than
                // left without a value.
                if (veldadexRulePravidlo.IdFolder.HasValue)
                {
                    command.Parameters.AddWithValue("@Id_Uzel", veldadexRulePravidlo.IdFolder);
                }
                else
                {
                    command.Parameters.AddWithValue("@Id_Uzel", DBNull.Value);
                }
                // Delay is sent as is. Unlike IdFolder and KeyCode it is not nullable in this
                // mapping.
                command.Parameters.AddWithValue("@Zpozdeni", veldadexRulePravidlo.Delay);
                // A missing key code is sent as DBNull. VeldadexRulesPravidlosLoad reads a NULL
                // back as a null int?, so the value survives a save and load round trip.
                if (veldadexRulePravidlo.KeyCode.HasValue)
                {
                    command.Parameters.AddWithValue("@KodKlavesy", veldadexRulePravidlo.KeyCode);
                }
                else
                {
                    command.Parameters.AddWithValue("@KodKlavesy", DBNull.Value);
                }
                command.ExecuteNonQuery();
                // The procedure's return value becomes the item's Id, and Changed is cleared only
                // after ExecuteNonQuery succeeds. If the call throws, the item keeps its old Id
                // and stays marked as changed.
                veldadexRulePravidlo.Id = (int)command.Parameters["@RETURN_VALUE"].Value;
                veldadexRulePravidlo.Changed = false;
                connection.Close();
            }
            catch
            { throw; }
        }

        /// <summary>
        /// Smaže prvek v databázi
        /// </summary>
        /// <param name="veldadexRulePravidlo">Prvek ke smazání.</param>
        public void Delete(VeldadexRulePravidlo veldadexRulePravidlo)
        {
            // Like Save, this has no schema-version check and runs against any database version.
            try
            {
                SqlConnection connection = new SqlConnection(_connectionString);
                SqlCommand command = new SqlCommand();
                command.Connection = connection;
                connection.Open();
                command.CommandType = CommandType.StoredProcedure;
                // This procedure name has no "veldadex" prefix, unlike the other VELDADEX procedures.
                command.CommandText = "DeleteVeldadexRulePravidlo";
                command.Parameters.AddWithValue("@ID_USR", LoggedInUser.Id);
                // Only the item's Id identifies the row. Other fields of the object are not sent.
                command.Parameters.AddWithValue("@IdVeldadexRulePravidlo", veldadexRulePravidlo.Id);
                command.ExecuteNonQuery();
                // The in-memory item is marked deleted and unmodified only after the procedure
                // returns. A failure leaves both flags as they were.
                veldadexRulePravidlo.Deleted = true;
                veldadexRulePravidlo.Changed = false;
                connection.Close();
            }
            catch
            { throw; }
        }
        #endregion
        #endregion

        #region Docházka - Změny stavů

        /// <summary>
        /// Načte pravidlo pro změnu stavu o daném ID.
        /// </summary>
        /// <param name="id">ID pravidla</param>
        public ChangeStatusRule ChangeStatusRuleLoad(int id)
        {
            // Stays null when the schema is below _taMinDatabaseVersion or no status-change rule
            // has this ID.
            ChangeStatusRule returnValue = null;
            try
            {
                // Attendance methods use the _taMinDatabaseVersion minimum, not the VELDADEX one,
                // so each feature set can be present independently.
                if (this._version >= _taMinDatabaseVersion)
                {
                    using (SqlConnection connection = new SqlConnection(_connectionString))
                    {
                        connection.Open();
                        using (SqlCommand command = connection.CreateCommand())
                        {
                            command.CommandType = CommandType.StoredProcedure;
                            command.CommandText = "GetDochazka_ZmenyStavu";
                            // No user ID is sent for attendance status-change procedures, unlike
                            // the VELDADEX calls.
                            command.Parameters.AddWithValue("@IdDochazka_ZmenyStavu", id);
                            SqlDataReader reader = command.ExecuteReader();
                            // Only the first row is used. Its string column is at ordinal 3, while
                            // the list procedure puts the string at ordinal 7, so the two
                            // procedures use different layouts.
                            if (reader.Read())
                                returnValue = new ChangeStatusRule(reader.GetInt32(0), reader.GetInt32(1), reader.GetInt32(1), reader.GetInt32(2), reader.GetString(3), reader.GetInt32(4), reader.GetInt32(5), reader.GetInt32(6), reader.GetInt32(7));
                            reader.Close();
                        }
                        connection.Close();
                    }
                }
                return returnValue;
            }
            catch
            { throw; }
        }

        /// <summary>
        /// Loads every status-change rule through GetDochazka_ZmenyStavuList, with no filter and no
        /// user ID. It returns an empty list on an older schema or when there are no rows.
        /// </summary>
        public List<ChangeStatusRule> ChangeStatusRuleListLoad()
        {
            List<ChangeStatusRule> returnValue = new List<ChangeStatusRule>();
            try
            {
                if (this._version >= _taMinDatabaseVersion)
                {
                    using (SqlConnection connection = new SqlConnection(_connectionString))
                    {
                        connection.Open();
                        using (SqlCommand command = connection.CreateCommand())
                        {
                            command.CommandType = CommandType.StoredProcedure;
                            command.CommandText = "GetDochazka_ZmenyStavuList";
                            SqlDataReader reader = command.ExecuteReader();
                            while (reader.Read())
                                returnValue.Add(new ChangeStatusRule(reader.GetInt32(0), reader.GetInt32(1), reader.GetInt32(2), reader.GetInt32(3), reader.GetString(7), reader.GetInt32(4), reader.GetInt32(5), reader.GetInt32(6), reader.GetInt32(8)));
                            reader.Close();
                        }
                        connection.Close();
                    }
                }
                return returnValue;
            }
            catch
            { throw; }
        }

        /// <summary>
        /// Uloží pravidlo pro změnu stavu.
        /// </summary>
        /// <param name="value">Pravidlo k uložení.</param>
        public void ChangeStatusRuleSave(ChangeStatusRule value)
        {
            try
            {
                if (this._version >= _taMinDatabaseVersion)
                {
                    using (SqlConnection connection = new SqlConnection(_connectionString))
                    {
                        connection.Open();
                        using (SqlCommand command = connection.CreateCommand())
                        {
                            command.CommandType = CommandType.StoredProcedure;
                            command.CommandText = "SaveDochazka_ZmenyStavu";
                            // value.Id goes in as sent, and the procedure's return value replaces
                            // it after execution.
                            command.Parameters.AddWithValue("@IdDochazka_ZmenyStavu", value.Id);
                            // The status-from, status-to and substitute IDs map to the @Id_Duvod*
                            // parameters one to one.
                            command.Parameters.AddWithValue("@Id_DuvodFrom", value.Id_StatusFrom);
                            command.Parameters.AddWithValue("@Id_DuvodTo", value.Id_StatusTo);
                            command.Parameters.AddWithValue("@Id_DuvodSubstitute", value.Id_StatusSubstitute);
                            // The minimum, maximum and warning durations are sent unchanged. No
                            // range or ordering between them is checked here.
                            command.Parameters.AddWithValue("@DobaMin", value.DurationMinimum);
                            command.Parameters.AddWithValue("@DobaMax", value.DurationMaximum);
                            command.Parameters.AddWithValue("@DobaUpozorneni", value.IntervalWarning);
                            // No user ID is sent with this save, unlike the VELDADEX saves.
                            command.Parameters.AddWithValue("@Description", value.Description);
                            command.Parameters.AddWithValue("@Flags", value.Flags);
                            command.Parameters.Add("@RETURN_VALUE", SqlDbType.Int).Direction = ParameterDirection.ReturnValue;

                            command.ExecuteNonQuery();

                            // Set only after ExecuteNonQuery returns, so a failed save leaves
                            // value.Id unchanged.
                            value.Id = (int)command.Parameters["@RETURN_VALUE"].Value;
                        }
                        connection.Close();
                    }
                }
            }
            catch
            { throw; }
        }

        /// <summary>
        /// Deletes by the rule's Id alone. The passed object is not modified, unlike Delete for
        /// VeldadexRulePravidlo, which sets Deleted and clears Changed.
        /// </summary>
        public void ChangeStatusRuleDelete(ChangeStatusRule value)
        {
            try
            {
                if (this._version >= _taMinDatabaseVersion)
                {
                    using (SqlConnection connection = new SqlConnection(this._connectionString))
                    {
                        connection.Open();
                        using (SqlCommand command = connection.CreateCommand())
                        {
                            command.CommandType = CommandType.StoredProcedure;
                            command.CommandText = "DeleteDochazka_ZmenyStavu";
                            // Only the ID is sent, with no user ID. The affected-row count is
                            // discarded, so a missing ID goes unreported.
                            command.Parameters.AddWithValue("@IdDochazka_ZmenyStavu", value.Id);

                            command.ExecuteNonQuery();
                        }
                        connection.Close();
                    }
                }
            }
            catch
            { throw; }
        }

        #endregion
    }
}
