/*
 * Wraps the EHS stored procedures for trainers, applied trainings, contracts, contract history,
 * request permissions and contract members as typed load, save, delete and ID-list calls. Every
 * method opens its own SqlConnection from _connectionString inside a using block, runs one stored
 * procedure, maps the result by column position, and lets the connection be disposed before
 * returning. Nothing runs at all unless the database version reaches _EHSminDatabaseVersion.
 * Contract loads and saves also switch on _EHSminDatabaseVersionPlaceExtension. Saves, deletes and
 * several list calls pass _loggedInUser.Id as @ID_USR. Each save writes the procedure's return
 * value back into the item's Id.
 */
using VallaFen.Core;
using VallaFen.Komunikace;
using VallaFen.Utils;
using SolvaTia.Core;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SqlClient;
using System.Diagnostics;
using RALLARIO.SDK;

namespace VallaFen.Database
{
	public partial class IDDatabase : ITranslatable
	{
		/// <summary>
		/// Gets one ehsLoadSkolitel row for the given key and builds an EHSTrainer from it, passing
		/// the requested id rather than a column value as the first constructor argument.
		/// </summary>
		public EHSTrainer EHSTrainerLoad(int id)
		{
			EHSTrainer item = null;

			try
			{
				// When the cached _version is below _EHSminDatabaseVersion, no connection is
				// created and null is returned. The caller then sees the same result as for a key
				// with no row.
				if (_version < _EHSminDatabaseVersion)
					return item;


				// create SQL command and open connection
				using (SqlConnection con = new SqlConnection(_connectionString))
				{
					// define SQL command
					SqlCommand cmd = con.CreateCommand();
					cmd.CommandType = System.Data.CommandType.StoredProcedure;
					cmd.CommandText = "ehsLoadSkolitel";

					// define SQL command parameters
					cmd.Parameters.AddWithValue("@IdSkolitel", id);

					// read data
					con.Open();
					// The reader is consumed by column position, so the procedure's result columns
					// must stay in the order the constructor arguments expect.
					SqlDataReader dr = cmd.ExecuteReader();
					// Only the first row is used, and any extra rows are ignored. There is no
					// IsDBNull check here, unlike EHSContractLoad, so a NULL in any of columns 0
					// to 4 makes the typed getter throw and the exception propagates.
					if (dr.Read())
						item = new EHSTrainer(id,
												dr.GetInt32(0),
												dr.GetInt32(1),
												dr.GetDateTime(2),
												dr.GetString(3),
												dr.GetInt32(4)
												);
					dr.Close();
					con.Close();
				}
			}
			catch
			{
				// A bare throw rethrows the original exception with its stack trace intact. The
				// catch block adds no handling of its own.
				throw;
			}

			// Still null here when the procedure returned no row.
			return item;
		}



		/// <summary>
		/// Writes the trainer through ehsSaveSkolitel and then replaces item.Id with the integer
		/// the procedure returns, so the caller's object is updated in place.
		/// </summary>
		public void EHSTrainerSave(EHSTrainer item)
		{
			try
			{
				if (_version < _EHSminDatabaseVersion)
					return;


				// create SQL command and open connection
				using (SqlConnection con = new SqlConnection(_connectionString))
				{
					// define SQL command
					SqlCommand cmd = con.CreateCommand();
					cmd.CommandType = System.Data.CommandType.StoredProcedure;
					cmd.CommandText = "ehsSaveSkolitel";

					// define SQL command parameters
					cmd.Parameters.AddWithValue("@IdSkolitel", item.Id);
					// Item properties map one-to-one onto the procedure parameters. ValidTo,
					// Description and Flags are passed exactly as held by the item, with no null
					// substitution.
					cmd.Parameters.AddWithValue("@Id_Skoleni", item.Id_EHSTraining);
					cmd.Parameters.AddWithValue("@Id_Osoba", item.Id_Person);
					cmd.Parameters.AddWithValue("@DatumPlatnosti", item.ValidTo);
					cmd.Parameters.AddWithValue("@Poznamka", item.Description);
					cmd.Parameters.AddWithValue("@Priznaky", item.Flags);
					// _loggedInUser must be set before calling. Its Id is read while parameters
					// are built, which happens before the connection is opened.
					cmd.Parameters.AddWithValue("@ID_USR", _loggedInUser.Id);


					// define return parameter
					cmd.Parameters.Add("@RETURN_VALUE", System.Data.SqlDbType.Int).Direction = System.Data.ParameterDirection.ReturnValue;


					// execute SQL command
					con.Open();
					// The ReturnValue parameter is filled only once the command has executed.
					// Reading it first would give no value and the int cast would fail.
					cmd.ExecuteNonQuery();

					// Example: an item saved with Id 0 whose procedure returns 42 leaves the
					// method with item.Id equal to 42. Later Save or Delete calls then carry that
					// key.
					item.Id = (int)cmd.Parameters["@RETURN_VALUE"].Value;

					con.Close();
				}
			}
			catch
			{
				throw;
			}
		}



		public void EHSTrainerDelete(int id)
		{
			try
			{
				if (_version < _EHSminDatabaseVersion)
					return;


				// create SQL command and open connection
				using (SqlConnection con = new SqlConnection(_connectionString))
				{
					// define SQL command
					SqlCommand cmd = con.CreateCommand();
					cmd.CommandType = System.Data.CommandType.StoredProcedure;
					cmd.CommandText = "ehsDeleteSkolitel";

					// define SQL command parameters
					cmd.Parameters.AddWithValue("@IdSkolitel", id);
					cmd.Parameters.AddWithValue("@ID_USR", _loggedInUser.Id);


					// execute SQL command
					con.Open();
					cmd.ExecuteNonQuery();

					con.Close();
				}
			}
			catch
			{
				throw;
			}
		}



		public List<int> EHSTrainerGetIdList(bool deleted)
		{
			// The list stays null when the version gate returns early. A run that finds no rows
			// instead yields an empty list, so callers must handle both.
			List<int> list = null;

			try
			{
				if (_version < _EHSminDatabaseVersion)
					return list;


				// create SQL command and open connection
				using (SqlConnection con = new SqlConnection(_connectionString))
				{
					// define SQL command
					SqlCommand cmd = con.CreateCommand();
					cmd.CommandType = System.Data.CommandType.StoredProcedure;
					cmd.CommandText = "ehsGetListIdSkolitel";

					// define SQL command parameters
					cmd.Parameters.AddWithValue("@Smazane", deleted ? 1 : 0);

					// This list call sends the logged-in user, while the per-person variant below
					// does not.
					cmd.Parameters.AddWithValue("@ID_USR", _loggedInUser.Id);

					// read data
					con.Open();
					SqlDataReader dr = cmd.ExecuteReader();
					// The list is created only after ExecuteReader succeeds, so a non-null result
					// always reflects a completed read of column 0 from every row.
					list = new List<int>();
					while (dr.Read())
						list.Add(dr.GetInt32(0));
					con.Close();
				}
			}
			catch
			{
				throw;
			}

			return list;
		}


		public List<int> EHSTrainerGetIdList_idOsoba(int idOsoba, bool deleted, bool actualOnly)
		{
			List<int> list = null;

			try
			{
				if (_version < _EHSminDatabaseVersion)
					return list;


				// create SQL command and open connection
				using (SqlConnection con = new SqlConnection(_connectionString))
				{
					// define SQL command
					SqlCommand cmd = con.CreateCommand();
					cmd.CommandType = System.Data.CommandType.StoredProcedure;
					cmd.CommandText = "ehsGetListIdSkolitel_Osoba";

					// define SQL command parameters
					cmd.Parameters.AddWithValue("@Smazane", deleted ? 1 : 0);
					cmd.Parameters.AddWithValue("@PouzeAktualni", actualOnly ? 1 : 0);
					cmd.Parameters.AddWithValue("@Id_Osoba", idOsoba);

					// read data
					con.Open();
					SqlDataReader dr = cmd.ExecuteReader();
					list = new List<int>();
					while (dr.Read())
						list.Add(dr.GetInt32(0));
					con.Close();
				}
			}
			catch
			{
				throw;
			}

			return list;
		}

		#region --- ehsAppliedTraining ---
		/// <summary>
		/// Loads one applied-training record through ehsLoadProskoleni. Columns 0 to 2 are ints,
		/// then the date, text and flag columns follow at positions 3 to 5.
		/// </summary>
		public EHSAppliedTraining EHSAppliedTrainingLoad(int id)
		{
			EHSAppliedTraining item = null;

			try
			{
				if (_version < _EHSminDatabaseVersion)
					return item;


				// create SQL command and open connection
				using (SqlConnection con = new SqlConnection(_connectionString))
				{
					// define SQL command
					SqlCommand cmd = con.CreateCommand();
					cmd.CommandType = System.Data.CommandType.StoredProcedure;
					cmd.CommandText = "ehsLoadProskoleni";

					// define SQL command parameters
					cmd.Parameters.AddWithValue("@IdProskoleni", id);

					// read data
					con.Open();
					SqlDataReader dr = cmd.ExecuteReader();
					// Only the first row is read. Any NULL in these columns throws from the typed
					// getter because no IsDBNull guard is applied.
					if (dr.Read())
						item = new EHSAppliedTraining(id,
												dr.GetInt32(0),
												dr.GetInt32(1),
												dr.GetInt32(2),
												dr.GetDateTime(3),
												dr.GetString(4),
												dr.GetInt32(5)
												);
					dr.Close();
					con.Close();
				}
			}
			catch
			{
				throw;
			}

			return item;
		}



		/// <summary>
		/// Saves an applied training through ehsSaveProskoleni and stores the procedure's return
		/// value in item.Id.
		/// </summary>
		public void EHSAppliedTrainingSave(EHSAppliedTraining item)
		{
			try
			{
				if (_version < _EHSminDatabaseVersion)
					return;


				// create SQL command and open connection
				using (SqlConnection con = new SqlConnection(_connectionString))
				{
					// define SQL command
					SqlCommand cmd = con.CreateCommand();
					cmd.CommandType = System.Data.CommandType.StoredProcedure;
					cmd.CommandText = "ehsSaveProskoleni";

					// define SQL command parameters
					cmd.Parameters.AddWithValue("@IdProskoleni", item.Id);
					cmd.Parameters.AddWithValue("@Id_Skoleni", item.Id_EHSTraining);
					cmd.Parameters.AddWithValue("@Id_Osoba", item.Id_Person);
					// Beyond the trainer fields, this record also carries the trainer key
					// Id_EHSTrainer, sent as @Id_Skolitel.
					cmd.Parameters.AddWithValue("@Id_Skolitel", item.Id_EHSTrainer);
					cmd.Parameters.AddWithValue("@DatumPlatnosti", item.ValidTo);
					cmd.Parameters.AddWithValue("@Poznamka", item.Description);
					cmd.Parameters.AddWithValue("@Priznaky", item.Flags);
					cmd.Parameters.AddWithValue("@ID_USR", _loggedInUser.Id);


					// define return parameter
					cmd.Parameters.Add("@RETURN_VALUE", System.Data.SqlDbType.Int).Direction = System.Data.ParameterDirection.ReturnValue;


					// execute SQL command
					con.Open();
					cmd.ExecuteNonQuery();

					item.Id = (int)cmd.Parameters["@RETURN_VALUE"].Value;

					con.Close();
				}
			}
			catch
			{
				throw;
			}
		}



		/// <summary>
		/// Deletes one applied training by key, with the current user passed for the procedure's
		/// own use.
		/// </summary>
		public void EHSAppliedTrainingDelete(int id)
		{
			try
			{
				if (_version < _EHSminDatabaseVersion)
					return;


				// create SQL command and open connection
				using (SqlConnection con = new SqlConnection(_connectionString))
				{
					// define SQL command
					SqlCommand cmd = con.CreateCommand();
					cmd.CommandType = System.Data.CommandType.StoredProcedure;
					cmd.CommandText = "ehsDeleteProskoleni";

					// define SQL command parameters
					cmd.Parameters.AddWithValue("@IdProskoleni", id);
					cmd.Parameters.AddWithValue("@ID_USR", _loggedInUser.Id);


					// execute SQL command
					con.Open();
					cmd.ExecuteNonQuery();

					con.Close();
				}
			}
			catch
			{
				throw;
			}
		}



		/// <summary>
		/// Same null-versus-empty behaviour as the other ID lists: null when the version gate
		/// trips, otherwise a possibly empty list.
		/// </summary>
		public List<int> EHSAppliedTrainingGetIdList(bool deleted)
		{
			List<int> list = null;

			try
			{
				if (_version < _EHSminDatabaseVersion)
					return list;


				// create SQL command and open connection
				using (SqlConnection con = new SqlConnection(_connectionString))
				{
					// define SQL command
					SqlCommand cmd = con.CreateCommand();
					cmd.CommandType = System.Data.CommandType.StoredProcedure;
					cmd.CommandText = "ehsGetListIdProskoleni";

					// define SQL command parameters
					cmd.Parameters.AddWithValue("@Smazane", deleted ? 1 : 0);

					cmd.Parameters.AddWithValue("@ID_USR", _loggedInUser.Id);

					// read data
					con.Open();
					SqlDataReader dr = cmd.ExecuteReader();
					list = new List<int>();
					while (dr.Read())
						list.Add(dr.GetInt32(0));
					con.Close();
				}
			}
			catch
			{
				throw;
			}

			return list;
		}

		public List<int> EHSAppliedTrainingGetIdList_idPerson(bool deleted, bool actual, int idPerson)
		{
			List<int> list = null;

			try
			{
				if (_version < _EHSminDatabaseVersion)
					return list;


				// create SQL command and open connection
				using (SqlConnection con = new SqlConnection(_connectionString))
				{
					// define SQL command
					SqlCommand cmd = con.CreateCommand();
					cmd.CommandType = System.Data.CommandType.StoredProcedure;
					cmd.CommandText = "ehsGetListIdProskoleni_Osoba";

					// define SQL command parameters
					cmd.Parameters.AddWithValue("@Aktualni", actual ? 1 : 0);
					cmd.Parameters.AddWithValue("@Smazane", deleted ? 1 : 0);

					cmd.Parameters.AddWithValue("@Id_Osoba", idPerson);
					// read data
					con.Open();
					SqlDataReader dr = cmd.ExecuteReader();
					list = new List<int>();
					while (dr.Read())
						list.Add(dr.GetInt32(0));
					con.Close();
				}
			}
			catch
			{
				throw;
			}

			return list;
		}


		#endregion

		#region --- ehsContract ---
		/// <summary>
		/// Loads one contract through ehsLoadNavsteva, reading a different number of columns
		/// depending on the schema version. NULLs in the nullable integer columns become 0.
		/// </summary>
		public EHSContract EHSContractLoad(int id)
		{
			EHSContract item = null;

			try
			{
				if (_version < _EHSminDatabaseVersion)
					return item;


				// create SQL command and open connection
				using (SqlConnection con = new SqlConnection(_connectionString))
				{
					// define SQL command
					SqlCommand cmd = con.CreateCommand();
					cmd.CommandType = System.Data.CommandType.StoredProcedure;
					cmd.CommandText = "ehsLoadNavsteva";

					// define SQL command parameters
					cmd.Parameters.AddWithValue("@IdNavsteva", id);


					// read data
					con.Open();
					SqlDataReader dr = cmd.ExecuteReader();
					// Below _EHSminDatabaseVersionPlaceExtension, only columns 0 to 9 are read and
					// the last five constructor arguments are fixed at 0. From that version on,
					// columns 10 to 14 are read, each turning NULL into 0. Example: a stored NULL
					// in column 12 reaches the constructor as 0, the same value an older schema
					// would give.
					if (dr.Read())
						if (Version < _EHSminDatabaseVersionPlaceExtension)
							item = new EHSContract(id,
													dr.GetInt32(0),
													dr.IsDBNull(1) ? 0 : dr.GetInt32(1),
													dr.GetInt32(2),
													dr.GetInt32(3),
													dr.GetDateTime(4),
													dr.GetDateTime(5),
													dr.GetString(6),
													dr.GetString(7),
													dr.GetString(8),
													dr.GetInt32(9),
													0,0,0,0,0
													);
						else
							item = new EHSContract(id,
													dr.GetInt32(0),
													dr.IsDBNull(1) ? 0 : dr.GetInt32(1),
													dr.GetInt32(2),
													dr.GetInt32(3),
													dr.GetDateTime(4),
													dr.GetDateTime(5),
													dr.GetString(6),
													dr.GetString(7),
													dr.GetString(8),
													dr.GetInt32(9),
													dr.IsDBNull(10) ? 0 : dr.GetInt32(10),
													dr.IsDBNull(11) ? 0 : dr.GetInt32(11),
													dr.IsDBNull(12) ? 0 : dr.GetInt32(12),
													dr.IsDBNull(13) ? 0 : dr.GetInt32(13),
													dr.IsDBNull(14) ? 0 : dr.GetInt32(14)
													);
					// A missing row leaves item null, and the caller gets null back.
					dr.Close();
					con.Close();
				}
			}
			catch (Exception ex)
			{
				// Debug.WriteLine is compiled in only when the DEBUG symbol is defined, so release
				// builds just rethrow. The exception still propagates unchanged in both cases.
				Debug.WriteLine(ex.Message + "\r\n" + ex.StackTrace);
				throw;
			}

			return item;
		}



		/// <summary>
		/// Saves a contract through ehsSaveNavsteva. The five mail parameters are added only on the
		/// extended schema, and item.Id is then replaced with the return value.
		/// </summary>
		public void EHSContractSave(EHSContract item)
		{
			try
			{
				if (_version < _EHSminDatabaseVersion)
					return;


				// create SQL command and open connection
				using (SqlConnection con = new SqlConnection(_connectionString))
				{
					// define SQL command
					SqlCommand cmd = con.CreateCommand();
					cmd.CommandType = System.Data.CommandType.StoredProcedure;
					cmd.CommandText = "ehsSaveNavsteva";

					// define SQL command parameters
					cmd.Parameters.AddWithValue("@IdNavsteva", item.Id);
					cmd.Parameters.AddWithValue("@Id_OdpovednaOsoba", item.Id_ResponsiblePerson);
					cmd.Parameters.AddWithValue("@Id_Uzel", item.Id_Folder);
					cmd.Parameters.AddWithValue("@Id_Trasa", item.Id_Route);
					cmd.Parameters.AddWithValue("@Id_Zadavatel", item.Id_ContractingPerson);
					cmd.Parameters.AddWithValue("@DatumZahajeni", item.From);
					cmd.Parameters.AddWithValue("@DatumUkonceni", item.To);
					cmd.Parameters.AddWithValue("@Nazev", item.Name);
					cmd.Parameters.AddWithValue("@Misto", item.Place);
					cmd.Parameters.AddWithValue("@Poznamka", item.Description);
					cmd.Parameters.AddWithValue("@Priznaky", item.Flags);
					cmd.Parameters.AddWithValue("@ID_USR", _loggedInUser.Id);
					// This gate matches the one in EHSContractLoad, so the same Version decides
					// both whether the extra columns are read and whether their parameters are
					// sent.
					if (Version >= _EHSminDatabaseVersionPlaceExtension)
					{
						// Any mail id of 0 or below is sent as SQL NULL, and only positive ids go
						// through. Example: Id_MailStarted 0 becomes NULL, and EHSContractLoad
						// maps that NULL back to 0, so the value round-trips.
						if (item.Id_MailStarted > 0)
							cmd.Parameters.AddWithValue("@ID_MailStarted", item.Id_MailStarted);
						else
							cmd.Parameters.AddWithValue("@ID_MailStarted", DBNull.Value);
						if (item.Id_MailNearEnd > 0)
							cmd.Parameters.AddWithValue("@ID_MailNearEnd", item.Id_MailNearEnd);
						else
							cmd.Parameters.AddWithValue("@ID_MailNearEnd", DBNull.Value);
						if (item.Id_MailEnded > 0)
							cmd.Parameters.AddWithValue("@ID_MailEnded", item.Id_MailEnded);
						else
							cmd.Parameters.AddWithValue("@ID_MailEnded", DBNull.Value);
						if (item.Id_MailExpired > 0)
							cmd.Parameters.AddWithValue("@ID_MailExpired", item.Id_MailExpired);
						else
							cmd.Parameters.AddWithValue("@ID_MailExpired", DBNull.Value);
						if (item.Id_MailCreated > 0)
							cmd.Parameters.AddWithValue("@ID_MailCreated", item.Id_MailCreated);
						else
							cmd.Parameters.AddWithValue("@ID_MailCreated", DBNull.Value);
					}

					// define return parameter
					cmd.Parameters.Add("@RETURN_VALUE", System.Data.SqlDbType.Int).Direction = System.Data.ParameterDirection.ReturnValue;


					// execute SQL command
					con.Open();
					cmd.ExecuteNonQuery();

					// As in the other saves, the return value is read after execution and written
					// into the item.
					item.Id = (int)cmd.Parameters["@RETURN_VALUE"].Value;

					con.Close();
				}
			}
			catch
			{
				throw;
			}
		}



		/// <summary>
		/// Deletes one contract by key through ehsDeleteNavsteva, passing the logged-in user.
		/// </summary>
		public void EHSContractDelete(int id)
		{
			try
			{
				if (_version < _EHSminDatabaseVersion)
					return;


				// create SQL command and open connection
				using (SqlConnection con = new SqlConnection(_connectionString))
				{
					// define SQL command
					SqlCommand cmd = con.CreateCommand();
					cmd.CommandType = System.Data.CommandType.StoredProcedure;
					cmd.CommandText = "ehsDeleteNavsteva";

					// define SQL command parameters
					cmd.Parameters.AddWithValue("@IdNavsteva", id);
					cmd.Parameters.AddWithValue("@ID_USR", _loggedInUser.Id);


					// execute SQL command
					con.Open();
					cmd.ExecuteNonQuery();

					con.Close();
				}
			}
			catch
			{
				throw;
			}
		}



		/// <summary>
		/// Two-filter overload using ehsGetListIdNavsteva. Both flags are sent as 1 or 0.
		/// </summary>
		public List<int> EHSContractGetIdList(bool deleted, bool opened)
		{
			List<int> list = null;

			try
			{
				if (_version < _EHSminDatabaseVersion)
					return list;


				// create SQL command and open connection
				using (SqlConnection con = new SqlConnection(_connectionString))
				{
					// define SQL command
					SqlCommand cmd = con.CreateCommand();
					cmd.CommandType = System.Data.CommandType.StoredProcedure;
					cmd.CommandText = "ehsGetListIdNavsteva";

					// define SQL command parameters
					cmd.Parameters.AddWithValue("@Smazane", deleted ? 1 : 0);
					cmd.Parameters.AddWithValue("@Otevrene", opened ? 1 : 0);

					cmd.Parameters.AddWithValue("@ID_USR", _loggedInUser.Id);

					// read data
					con.Open();
					SqlDataReader dr = cmd.ExecuteReader();
					list = new List<int>();
					while (dr.Read())
						list.Add(dr.GetInt32(0));
					con.Close();
				}
			}
			catch
			{
				throw;
			}

			return list;
		}

		public List<int> EHSContractGetIdList(bool deleted, bool opened, bool expired)
		{
			List<int> list = null;

			try
			{
				if (_version < _EHSminDatabaseVersion)
					return list;


				// create SQL command and open connection
				using (SqlConnection con = new SqlConnection(_connectionString))
				{
					// define SQL command
					SqlCommand cmd = con.CreateCommand();
					cmd.CommandType = System.Data.CommandType.StoredProcedure;
					cmd.CommandText = "ehsGetListIdNavstevaSExpiraci";

					// define SQL command parameters
					cmd.Parameters.AddWithValue("@Smazane", deleted ? 1 : 0);
					cmd.Parameters.AddWithValue("@Otevrene", opened ? 1 : 0);
					cmd.Parameters.AddWithValue("@Expirovane", expired ? 1 : 0);

					cmd.Parameters.AddWithValue("@ID_USR", _loggedInUser.Id);

					// read data
					con.Open();
					SqlDataReader dr = cmd.ExecuteReader();
					list = new List<int>();
					while (dr.Read())
						list.Add(dr.GetInt32(0));
					con.Close();
				}
			}
			catch
			{
				throw;
			}

			return list;
		}
		#endregion

		#region --- ehsContractHistory ---

		/// <summary>
		/// Returns one page of contract keys from ehsGetListIdNavstevaHistory. Each filter that has
		/// no value is sent as DBNull, so the procedure receives NULL for an absent start, end,
		/// contractor or status.
		/// </summary>
		public List<int> EHSContractHistoryGetIdList(DateTime? start, DateTime? end, int? contractorId, EHSStatuses? status, int pageNumber, int recordsPerPage)
		{
			List<int> list = null;

			try
			{
				if (_version < _EHSminDatabaseVersion)
					return list;


				// create SQL command and open connection
				using (SqlConnection con = new SqlConnection(_connectionString))
				{
					// define SQL command
					SqlCommand cmd = con.CreateCommand();
					cmd.CommandType = System.Data.CommandType.StoredProcedure;
					cmd.CommandText = "ehsGetListIdNavstevaHistory";

					// define SQL command parameters
					if (start.HasValue)
						cmd.Parameters.AddWithValue("@DatumZahajeni", start.Value);
					else
						cmd.Parameters.AddWithValue("@DatumZahajeni", DBNull.Value);
					if (end.HasValue)
						cmd.Parameters.AddWithValue("@DatumUkonceni", end.Value);
					else
						cmd.Parameters.AddWithValue("@DatumUkonceni", DBNull.Value);
					if (contractorId.HasValue)
						cmd.Parameters.AddWithValue("@IdZadavatel", contractorId.Value);
					else
						cmd.Parameters.AddWithValue("@IdZadavatel", DBNull.Value);
					// The status enum is sent as its underlying integer value.
					if (status.HasValue)
						cmd.Parameters.AddWithValue("@IdStav", (int)status.Value);
					else
						cmd.Parameters.AddWithValue("@IdStav", DBNull.Value);
					// Page number and page size are passed through as given. Their base and valid
					// range are left to the procedure.
					cmd.Parameters.AddWithValue("@PageNumber", pageNumber);
					cmd.Parameters.AddWithValue("@RecordsPerPage", recordsPerPage);

					// read data
					con.Open();
					SqlDataReader dr = cmd.ExecuteReader();
					list = new List<int>();
					while (dr.Read())
						list.Add(dr.GetInt32(0));
					con.Close();
				}
			}
			catch
			{
				throw;
			}

			return list;
		}

		/// <summary>
		/// Counts the records matching the filters through ehsGetListIdNavstevaHistoryCount. It
		/// builds the four filter parameters exactly as EHSContractHistoryGetIdList does, so the
		/// same arguments reach both procedures.
		/// </summary>
		public int EHSContractHistoryGetCount(DateTime? start, DateTime? end, int? contractorId, EHSStatuses? status)
		{
			int count = 0;

			try
			{
				if (_version < _EHSminDatabaseVersion)
					return count;


				// create SQL command and open connection
				using (SqlConnection con = new SqlConnection(_connectionString))
				{
					// define SQL command
					SqlCommand cmd = con.CreateCommand();
					cmd.CommandType = System.Data.CommandType.StoredProcedure;
					cmd.CommandText = "ehsGetListIdNavstevaHistoryCount";

					// define SQL command parameters
					if (start.HasValue)
						cmd.Parameters.AddWithValue("@DatumZahajeni", start.Value);
					else
						cmd.Parameters.AddWithValue("@DatumZahajeni", DBNull.Value);
					if (end.HasValue)
						cmd.Parameters.AddWithValue("@DatumUkonceni", end.Value);
					else
						cmd.Parameters.AddWithValue("@DatumUkonceni", DBNull.Value);
					if (contractorId.HasValue)
						cmd.Parameters.AddWithValue("@IdZadavatel", contractorId.Value);
					else
						cmd.Parameters.AddWithValue("@IdZadavatel", DBNull.Value);
					if (status.HasValue)
						cmd.Parameters.AddWithValue("@IdStav", (int)status.Value);
					else
						cmd.Parameters.AddWithValue("@IdStav", DBNull.Value);

					// read data
					con.Open();
					SqlDataReader dr = cmd.ExecuteReader();
					// The count stays 0 when the procedure returns no row, and also when the
					// version gate returns early.
					if (dr.Read())
						count = dr.GetInt32(0);
					con.Close();
				}
			}
			catch
			{
				throw;
			}

			return count;
		}

		/// <summary>
		/// Lists contractor keys with a display label. Unlike the ID lists, the list is created up
		/// front, so the version gate returns an empty list rather than null.
		/// </summary>
		public List<Tuple<int,string>> EHSContractHistoryGetContractorList()
		{
			var list = new List<Tuple<int, string>>();

			try
			{
				if (_version < _EHSminDatabaseVersion)
					return list;


				// create SQL command and open connection
				using (SqlConnection con = new SqlConnection(_connectionString))
				{
					// define SQL command
					SqlCommand cmd = con.CreateCommand();
					cmd.CommandType = System.Data.CommandType.StoredProcedure;
					cmd.CommandText = "ehsGetListIdNavstevaHistoryContractors";

					// read data
					con.Open();
					SqlDataReader dr = cmd.ExecuteReader();
					while (dr.Read())
					{
						var contractorId = dr.GetInt32(0);
						var firstName = dr.GetString(1);
						var lastName = dr.GetString(2);
						// The label is the last name unless it is null or empty, in which case the
						// first name is used. Example: first name "A" with an empty last name
						// gives the label "A".
						list.Add(new Tuple<int, string>(contractorId, string.IsNullOrEmpty(lastName) ? firstName : lastName));
					}
					con.Close();
				}
			}
			catch
			{
				throw;
			}

			return list;
		}
		#endregion

		#region --- ehsRequestPermission ---
		/// <summary>
		/// Loads one request-permission record through ehsLoadZadavatel. It has the same column
		/// layout as the trainer load: two ints, a date, a string and an int.
		/// </summary>
		public EHSRequestPermission EHSRequestPermissionLoad(int id)
		{
			EHSRequestPermission item = null;

			try
			{
				if (_version < _EHSminDatabaseVersion)
					return item;


				// create SQL command and open connection
				using (SqlConnection con = new SqlConnection(_connectionString))
				{
					// define SQL command
					SqlCommand cmd = con.CreateCommand();
					cmd.CommandType = System.Data.CommandType.StoredProcedure;
					cmd.CommandText = "ehsLoadZadavatel";

					// define SQL command parameters
					cmd.Parameters.AddWithValue("@IdZadavatel", id);

					// read data
					con.Open();
					SqlDataReader dr = cmd.ExecuteReader();
					if (dr.Read())
						item = new EHSRequestPermission(id,
												dr.GetInt32(0),
												dr.GetInt32(1),
												dr.GetDateTime(2),
												dr.GetString(3),
												dr.GetInt32(4)
												);
					dr.Close();
					con.Close();
				}
			}
			catch
			{
				throw;
			}

			return item;
		}



		/// <summary>
		/// Saves a request permission through ehsSaveZadavatel and writes the returned key into
		/// item.Id.
		/// </summary>
		public void EHSRequestPermissionSave(EHSRequestPermission item)
		{
			try
			{
				if (_version < _EHSminDatabaseVersion)
					return;


				// create SQL command and open connection
				using (SqlConnection con = new SqlConnection(_connectionString))
				{
					// define SQL command
					SqlCommand cmd = con.CreateCommand();
					cmd.CommandType = System.Data.CommandType.StoredProcedure;
					cmd.CommandText = "ehsSaveZadavatel";

					// define SQL command parameters
					cmd.Parameters.AddWithValue("@IdZadavatel", item.Id);
					// This record refers to Id_EHSWork, sent as @Id_Cinnost, where the trainer
					// refers to a training.
					cmd.Parameters.AddWithValue("@Id_Cinnost", item.Id_EHSWork);
					cmd.Parameters.AddWithValue("@Id_Osoba", item.Id_Person);
					cmd.Parameters.AddWithValue("@DatumPlatnosti", item.ValidTo);
					cmd.Parameters.AddWithValue("@Poznamka", item.Description);
					cmd.Parameters.AddWithValue("@Priznaky", item.Flags);
					cmd.Parameters.AddWithValue("@ID_USR", _loggedInUser.Id);


					// define return parameter
					cmd.Parameters.Add("@RETURN_VALUE", System.Data.SqlDbType.Int).Direction = System.Data.ParameterDirection.ReturnValue;


					// execute SQL command
					con.Open();
					cmd.ExecuteNonQuery();

					item.Id = (int)cmd.Parameters["@RETURN_VALUE"].Value;

					con.Close();
				}
			}
			catch
			{
				throw;
			}
		}



		/// <summary>
		/// Deletes one request permission by key, passing the logged-in user.
		/// </summary>
		public void EHSRequestPermissionDelete(int id)
		{
			try
			{
				if (_version < _EHSminDatabaseVersion)
					return;


				// create SQL command and open connection
				using (SqlConnection con = new SqlConnection(_connectionString))
				{
					// define SQL command
					SqlCommand cmd = con.CreateCommand();
					cmd.CommandType = System.Data.CommandType.StoredProcedure;
					cmd.CommandText = "ehsDeleteZadavatel";

					// define SQL command parameters
					cmd.Parameters.AddWithValue("@IdZadavatel", id);
					cmd.Parameters.AddWithValue("@ID_USR", _loggedInUser.Id);


					// execute SQL command
					con.Open();
					cmd.ExecuteNonQuery();

					con.Close();
				}
			}
			catch
			{
				throw;
			}
		}



		/// <summary>
		/// Returns all request-permission keys, filtered by the deleted flag sent as 1 or 0. It is
		/// null only when the version gate trips.
		/// </summary>
		public List<int> EHSRequestPermissionGetIdList(bool deleted)
		{
			List<int> list = null;

			try
			{
				if (_version < _EHSminDatabaseVersion)
					return list;


				// create SQL command and open connection
				using (SqlConnection con = new SqlConnection(_connectionString))
				{
					// define SQL command
					SqlCommand cmd = con.CreateCommand();
					cmd.CommandType = System.Data.CommandType.StoredProcedure;
					cmd.CommandText = "ehsGetListIdZadavatel";

					// define SQL command parameters
					cmd.Parameters.AddWithValue("@Smazane", deleted ? 1 : 0);

					cmd.Parameters.AddWithValue("@ID_USR", _loggedInUser.Id);

					// read data
					con.Open();
					SqlDataReader dr = cmd.ExecuteReader();
					list = new List<int>();
					while (dr.Read())
						list.Add(dr.GetInt32(0));
					con.Close();
				}
			}
			catch
			{
				throw;
			}

			return list;
		}

		public List<int> EHSRequestPermissionGetIdList_idOsoba(int idOsoba, bool deleted, bool actualOnly)
		{
			List<int> list = null;

			try
			{
				if (_version < _EHSminDatabaseVersion)
					return list;


				// create SQL command and open connection
				using (SqlConnection con = new SqlConnection(_connectionString))
				{
					// define SQL command
					SqlCommand cmd = con.CreateCommand();
					cmd.CommandType = System.Data.CommandType.StoredProcedure;
					cmd.CommandText = "ehsGetListIdZadavatel_Osoba";

					// define SQL command parameters
					cmd.Parameters.AddWithValue("@Smazane", deleted ? 1 : 0);
					cmd.Parameters.AddWithValue("@PouzeAktualni", actualOnly ? 1 : 0);
					cmd.Parameters.AddWithValue("@Id_Osoba", idOsoba);

					// read data
					con.Open();
					SqlDataReader dr = cmd.ExecuteReader();
					list = new List<int>();
					while (dr.Read())
						list.Add(dr.GetInt32(0));
					dr.Close();
					con.Close();
				}
			}
			catch
			{
				throw;
			}

			return list;
		}
		#endregion

		#region --- ehsContractMember ---

		/// <summary>
		/// Loads the member row linking a contract and a person, keyed by the relationship rather
		/// than a single id.
		/// </summary>
		public EHSContractMember EHSContractMemberLoad(Relationship relationship)
		{
			EHSContractMember item = null;

			try
			{
				if (_version < _EHSminDatabaseVersion)
					return item;


				// create SQL command and open connection
				using (SqlConnection con = new SqlConnection(_connectionString))
				{
					// define SQL command
					SqlCommand cmd = con.CreateCommand();
					cmd.CommandType = System.Data.CommandType.StoredProcedure;
					cmd.CommandText = "ehsLoadNavsteva_Osoba";

					// define SQL command parameters
					cmd.Parameters.AddWithValue("@Id_Navsteva", relationship.IdLeft);
					cmd.Parameters.AddWithValue("@Id_Osoba", relationship.IdRight);


					// read data
					con.Open();
					SqlDataReader dr = cmd.ExecuteReader();
					// Only the first row is read, and the two keys come from the relationship
					// itself rather than from the result. Columns 0 to 3 must be non-NULL, since
					// no IsDBNull check guards the typed getters.
					if (dr.Read())
						item = new EHSContractMember(relationship.IdLeft,
													relationship.IdRight,
													dr.GetDateTime(0),
													dr.GetDateTime(1),
													dr.GetString(2),
													dr.GetInt32(3)
													);
					dr.Close();
					con.Close();
				}
			}
			catch
			{
				throw;
			}

			return item;
		}
		#endregion

	}
}
