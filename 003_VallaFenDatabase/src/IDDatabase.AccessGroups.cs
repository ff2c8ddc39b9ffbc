/*
 * Reads and writes IDAccessGroup, IDHoliday, IDTimePlan and IDFolder data in SQL Server for the
 * partial IDDatabase class. Each method logs an Information entry, opens its own connection from
 * _connectionString, and on any exception logs an Error entry with the message and rethrows.
 * Loaders clear Changed on every object they build. Writers call stored procedures with
 * LoggedInUser.Id and throw, using rsErrorProcedure2, when the return value is negative.
 * LoadIDStromCollection loads the root folder from Uzly and then LoadIDStromChildren recursively
 * appends every descendant into one flat collection; the columns read depend on _version being
 * below 12, below 62, or at least 62.
 */
using System;
using System.Linq;
using System.Text;
using System.Data.SqlClient;
using System.Data;

using RALLARIO.LogFile;

using ICSharpCode.SharpZipLib.Zip;

using VallaFen.Core;
using VallaFen.Utils;

namespace VallaFen.Database
{
	public partial class IDDatabase : ITranslatable
	{
        #region Access groups ----------------------------------------------------------------------------------

        /// <summary>
        /// Returns null when no PristSkupiny row has this id; otherwise builds one group from the
        /// single row read.
        /// </summary>
        public IDAccessGroup LoadIDAccessGroup(int id)
		{
			_logFile?.Add(new LogItem(EventLevel.Information, this, "#004A - LoadIDAccessGroup(int id)"));
			IDAccessGroup item = null;
			try
			{
				SqlConnection conn = new SqlConnection(_connectionString);
				SqlCommand comm = new SqlCommand();
				comm.Connection = conn;

				conn.Open();
				comm.CommandText = "select IDPristSkupina, Nazev, Cislo, EZSKod, Prava, HW_RidiciModul from PristSkupiny where IDPristSkupina = @IDPristSkupina";
                comm.Parameters.Add("@IDPristSkupina", SqlDbType.Int).Value = id;
                SqlDataReader reader = comm.ExecuteReader();
				if (reader.Read())
				{
					byte[] data = new byte[64];
					// Copies up to 64 bytes of the Prava column (ordinal 4) into a zeroed array,
					// so a shorter value leaves the remaining bytes at 0.
					reader.GetBytes(4, 0, data, 0, 64);
					// The constructor takes the id (column 0), then HW_RidiciModul (column 5),
					// Nazev, and Cislo and EZSKod narrowed to byte; in the default unchecked
					// context a value above 255 keeps only its low 8 bits, e.g. 300 becomes 44.
					item = new IDAccessGroup(reader.GetInt32(0), reader.GetInt32(5), reader.GetString(1), (byte)reader.GetInt32(2), (byte)reader.GetInt32(3), data);
					// Cleared after construction so a freshly loaded group reads as unmodified.
					item.Changed = false;
				}
				reader.Close();
				conn.Close();
			}
			catch (Exception ex)
			{
				_logFile?.Add(new LogItem(EventLevel.Error, this, "#004A - LoadIDAccessGroup(int id)" + Environment.NewLine + ex.Message));
				throw;
			}
			return item;
		}

		/// <summary>
		/// With a controller, returns only groups whose HW_RidiciModul equals controller.HWAddress,
		/// ordered by Cislo; with null, returns every group ordered by HW_RidiciModul and then
		/// Cislo. When no rows match, the result is an empty collection, not null.
		/// </summary>
		public IDAccessGroupCollection LoadIDAccessGroupCollection(IDController controller)
		{
			_logFile?.Add(new LogItem(EventLevel.Information, this, "#004B - LoadIDAccessGroupCollection(IDController controller)"));
			IDAccessGroupCollection collection = new IDAccessGroupCollection();
			try
			{
				SqlConnection conn = new SqlConnection(_connectionString);
				SqlCommand comm = new SqlCommand();
				comm.Connection = conn;

				conn.Open();
				if (controller != null)
				{
					comm.CommandText = "select IDPristSkupina, Nazev, Cislo, EZSKod, Prava, HW_RidiciModul from PristSkupiny where HW_RidiciModul = @HW_RidiciModul order by Cislo";
					comm.Parameters.Add("@HW_RidiciModul", SqlDbType.Int).Value = controller.HWAddress;
				}
				else
					comm.CommandText = "select IDPristSkupina, Nazev, Cislo, EZSKod, Prava, HW_RidiciModul from PristSkupiny order by HW_RidiciModul, Cislo";
				SqlDataReader reader = comm.ExecuteReader();
				while (reader.Read())
				{
					byte[] data = new byte[64];
					reader.GetBytes(4, 0, data, 0, 64);
					IDAccessGroup item = new IDAccessGroup(reader.GetInt32(0), reader.GetInt32(5), reader.GetString(1), (byte)reader.GetInt32(2), (byte)reader.GetInt32(3), data);
					item.Changed = false;
					collection.Add(item);
				}
				reader.Close();
				conn.Close();
			}
			catch (Exception ex)
			{
				_logFile?.Add(new LogItem(EventLevel.Error, this, "#004B - LoadIDAccessGroupCollection(IDController controller)" + Environment.NewLine + ex.Message));
				throw;
			}
			return collection;
		}

		/// <summary>
		/// With a person, returns the groups linked to person.Id through Osoby_PristSkupiny; with
		/// null, returns all groups. Both orders use HW_RidiciModul. Because the join starts from
		/// the link table, a link row with no matching PristSkupiny row yields NULL columns, and
		/// GetInt32 then throws, which is logged and rethrown.
		/// </summary>
		public IDAccessGroupCollection LoadIDAccessGroupCollection(IDPerson person)
		{
			_logFile?.Add(new LogItem(EventLevel.Information, this, "#004C - LoadIDAccessGroupCollection(IDPerson person)"));
			IDAccessGroupCollection collection = new IDAccessGroupCollection();
			SqlCommand comm = new SqlCommand();
			SqlConnection conn = new SqlConnection(_connectionString);
            comm.Connection = conn;
            if (person != null)
			{
				comm.CommandText = "select IDPristSkupina, Nazev, Cislo, EZSKod, Prava, HW_RidiciModul " +
					"from Osoby_PristSkupiny " +
					"left join PristSkupiny on (Osoby_PristSkupiny.ID_PristSkupina = PristSkupiny.IDPristSkupina) " +
					"where ID_Osoba = @ID_Osoba " +
					"order by HW_RidiciModul";
				comm.Parameters.Add("@ID_Osoba", SqlDbType.Int).Value = person.Id;
			}
			else
				comm.CommandText = "select IDPristSkupina, Nazev, Cislo, EZSKod, Prava, HW_RidiciModul " +
					"from PristSkupiny " +
					"order by HW_RidiciModul";

			// The command is built before this try, so only opening, executing and reading are
			// covered by the logging catch.
			try
			{
				conn.Open();
				SqlDataReader reader = comm.ExecuteReader();
				while (reader.Read())
				{
					byte[] data = new byte[64];
					reader.GetBytes(4, 0, data, 0, 64);
					IDAccessGroup item = new IDAccessGroup(reader.GetInt32(0), reader.GetInt32(5), reader.GetString(1), (byte)reader.GetInt32(2), (byte)reader.GetInt32(3), data);
					item.Changed = false;
					collection.Add(item);
				}
				reader.Close();
				conn.Close();
			}
			catch (Exception ex)
			{
				_logFile?.Add(new LogItem(EventLevel.Error, this, "#004C - LoadIDAccessGroupCollection(IDPerson person)" + Environment.NewLine + ex.Message));
				throw;
			}
			return collection;
		}

		/// <summary>
		/// Calls DeletePristSkupina for item.Id. On success it sets item.Id to 0 and clears
		/// Changed, so the object no longer refers to a stored row; on a negative return value the
		/// item is left unchanged.
		/// </summary>
		public void DeleteIDAccessGroup(IDAccessGroup item)
		{
			_logFile?.Add(new LogItem(EventLevel.Information, this, "#004D - DeleteIDAccessGroup(IDAccessGroup item)"));
			try
			{
				SqlConnection conn = new SqlConnection(_connectionString);
				SqlCommand comm = new SqlCommand();
				comm.Connection = conn;

				conn.Open();
				comm.CommandType = CommandType.StoredProcedure;
				// The return-value parameter must be registered before execution so the
				// procedure's RETURN code can be read from it afterwards.
				comm.Parameters.Add("@RETURN_VALUE", SqlDbType.Int).Direction = ParameterDirection.ReturnValue;
				comm.CommandText = "DeletePristSkupina";
				comm.Parameters.Add("@IDPristSkupina", SqlDbType.Int).Value = item.Id;
				comm.Parameters.Add("@ID_USR", SqlDbType.Int).Value = LoggedInUser.Id;
                comm.ExecuteNonQuery();
				// The cast assumes the procedure returned an integer code.
				int id = (int)comm.Parameters["@RETURN_VALUE"].Value;
				conn.Close();

				if (id < 0)
				{
					// Thrown inside the try, so the catch below logs this message as well before
					// rethrowing it to the caller.
					throw new Exception(string.Format(rsErrorProcedure2, comm.CommandText, id));
				}
				item.Id = 0;
				item.Changed = false;
			}
			catch (Exception ex)
			{
				_logFile?.Add(new LogItem(EventLevel.Error, this, "#004D - DeleteIDAccessGroup(IDAccessGroup item)" + Environment.NewLine + ex.Message));
				throw;
			}
		}

		/// <summary>
		/// Counts the Osoby_PristSkupiny link rows for the group id; an id with no links gives 0.
		/// </summary>
		public int GetUsersCount(int idGroup)
		{
			_logFile?.Add(new LogItem(EventLevel.Information, this, "#004E - GetUsersCount(int idGroup)"));
			int count = 0;
			try
			{
				SqlConnection conn = new SqlConnection(_connectionString);
				SqlCommand comm = new SqlCommand();
				comm.Connection = conn;

				conn.Open();
				comm.CommandText = "select count(*) from Osoby_PristSkupiny where ID_PristSkupina=@ID_PristSkupina";
				comm.Parameters.Add("@ID_PristSkupina", SqlDbType.Int).Value = idGroup;
				SqlDataReader reader = comm.ExecuteReader();
				if (reader.Read())
				{
					count = reader.GetInt32(0);
				}
				reader.Close();
				conn.Close();
			}
			catch (Exception ex)
			{
				_logFile?.Add(new LogItem(EventLevel.Error, this, "#004E - GetUsersCount(int idGroup)" + Environment.NewLine + ex.Message));
				throw;
			}
			return count;
		}

		#endregion

		/// <summary>
		/// Holidays come back sorted by Mesic and then Den. Den (column 1) and Mesic (column 2) are
		/// narrowed to byte. The using block disposes the connection even when reading throws.
		/// </summary>
		public IDHolidayCollection LoadIDHolidayCollection()
		{
			_logFile?.Add(new LogItem(EventLevel.Information, this, "#004F - LoadIDHolidayCollection()"));
			IDHolidayCollection collection = new IDHolidayCollection();
			try
			{
				using (SqlConnection conn = new SqlConnection(_connectionString))
				{
					SqlCommand comm = new SqlCommand();
					comm.Connection = conn;
					conn.Open();
					comm.CommandText = "select IDSvatek, Den, Mesic, Nazev from Svatky order by Mesic, Den";
					SqlDataReader reader = comm.ExecuteReader();
					while (reader.Read())
					{
						collection.Add(new IDHoliday(reader.GetInt32(0), (byte)reader.GetInt32(1), (byte)reader.GetInt32(2), reader.GetString(3)));
						// The item just added is the last one, so Count - 1 addresses it to clear
						// its Changed flag.
						collection[collection.Count - 1].Changed = false;
					}
					reader.Close();
					conn.Close();
				}
			}
			catch (Exception ex)
			{
				_logFile?.Add(new LogItem(EventLevel.Error, this, "#004F - LoadIDHolidayCollection()" + Environment.NewLine + ex.Message));
				throw;
			}
			return collection;
		}

		/// <summary>
		/// Calls SaveSvatek with the item's fields; the non-negative return value becomes the
		/// item's id, e.g. a return of 17 sets item.Id to 17, and Changed is cleared.
		/// </summary>
		public void SaveIDHoliday(IDHoliday item)
		{
			_logFile?.Add(new LogItem(EventLevel.Information, this, "#0050 - SaveIDHoliday(IDHoliday item)"));
			try
			{
				SqlConnection conn = new SqlConnection(_connectionString);
				SqlCommand comm = new SqlCommand();
				comm.Connection = conn;

				conn.Open();
				comm.CommandType = CommandType.StoredProcedure;
				comm.CommandText = "SaveSvatek";
				comm.Parameters.Add("@RETURN_VALUE", SqlDbType.Int).Direction = ParameterDirection.ReturnValue;
				comm.Parameters.Add("@IDSvatek", SqlDbType.Int).Value = item.Id;
				comm.Parameters.Add("@Den", SqlDbType.Int).Value = item.Day;
				comm.Parameters.Add("@Mesic", SqlDbType.Int).Value = item.Month;
				comm.Parameters.Add("@Nazev", SqlDbType.VarChar).Value = item.Name;
				comm.Parameters.Add("@ID_USR", SqlDbType.Int).Value = LoggedInUser.Id;
                comm.ExecuteNonQuery();
				int id = (int)comm.Parameters["@RETURN_VALUE"].Value;
				conn.Close();

				if (id < 0)
				{
					throw new Exception(string.Format(rsErrorProcedure2, comm.CommandText, id));
				}
				item.Id = id;
				item.Changed = false;
			}
			catch (Exception ex)
			{
				_logFile?.Add(new LogItem(EventLevel.Error, this, "#0050 - SaveIDHoliday(IDHoliday item)" + Environment.NewLine + ex.Message));
				throw;
			}
		}

		/// <summary>
		/// Calls DeleteSvatek for item.Id; unlike DeleteIDAccessGroup, which sets Id to 0, this
		/// assigns the procedure's non-negative return value to item.Id.
		/// </summary>
		public void DeleteIDHoliday(IDHoliday item)
		{
			_logFile?.Add(new LogItem(EventLevel.Information, this, "#0051 - DeleteIDHoliday(IDHoliday item)"));
			try
			{
				SqlConnection conn = new SqlConnection(_connectionString);
				SqlCommand comm = new SqlCommand();
				comm.Connection = conn;

				conn.Open();
				comm.CommandType = CommandType.StoredProcedure;
				comm.Parameters.Add("@RETURN_VALUE", SqlDbType.Int).Direction = ParameterDirection.ReturnValue;
				comm.CommandText = "DeleteSvatek";
				comm.Parameters.Add("@IDSvatek", SqlDbType.Int).Value = item.Id;
                comm.Parameters.Add("@ID_USR", SqlDbType.Int).Value = LoggedInUser.Id;
                comm.ExecuteNonQuery();
				int id = (int)comm.Parameters["@RETURN_VALUE"].Value;
				conn.Close();

				if (id < 0)
				{
					throw new Exception(string.Format(rsErrorProcedure2, comm.CommandText, id));
				}
				item.Id = id;
				item.Changed = false;
			}
			catch (Exception ex)
			{
				_logFile?.Add(new LogItem(EventLevel.Error, this, "#0051 - DeleteIDHoliday(IDHoliday item)" + Environment.NewLine + ex.Message));
				throw;
			}
		}

		/// <summary>
		/// Calls SaveCasovyPlan; BinaryData is sent as a fixed-length Binary(64) parameter, and the
		/// returned id is stored on the item on success.
		/// </summary>
		public void SaveIDTimePlan(IDTimePlan item)
		{
			_logFile?.Add(new LogItem(EventLevel.Information, this, "#0052 - SaveIDTimePlan (IDTimePlan item)"));
			try
			{
				SqlConnection conn = new SqlConnection(_connectionString);
				SqlCommand comm = new SqlCommand();
				comm.Connection = conn;

				conn.Open();
				comm.CommandType = CommandType.StoredProcedure;
				comm.CommandText = "SaveCasovyPlan";
				comm.Parameters.Add("@RETURN_VALUE", SqlDbType.Int).Direction = ParameterDirection.ReturnValue;
				comm.Parameters.Add("@IDCasovyPlan", SqlDbType.Int).Value = item.Id;
				comm.Parameters.Add("@Cislo", SqlDbType.Int).Value = item.Number;
				comm.Parameters.Add("@Nazev", SqlDbType.VarChar).Value = item.Text;
				comm.Parameters.Add("@Definice", SqlDbType.Binary, 64).Value = item.BinaryData;
				comm.Parameters.Add("@ID_USR", SqlDbType.Int).Value = LoggedInUser.Id;
                comm.ExecuteNonQuery();
				int id = (int)comm.Parameters["@RETURN_VALUE"].Value;
				conn.Close();

				if (id < 0)
				{
					throw new Exception(string.Format(rsErrorProcedure2, comm.CommandText, id));
				}
				item.Id = id;
				item.Changed = false;
			}
			catch(Exception ex)
			{
				_logFile?.Add(new LogItem(EventLevel.Error, this, "#0052 - SaveIDTimePlan (IDTimePlan item)" + Environment.NewLine + ex.Message));
				throw;
			}
		}

		/// <summary>
		/// Calls DeleteCasovyPlan for item.Id and, on success, assigns the procedure's return value
		/// to item.Id and clears Changed.
		/// </summary>
		public void DeleteIDTimePlan(IDTimePlan item)
		{
			_logFile?.Add(new LogItem(EventLevel.Information, this, "#0053 - DeleteIDTimePlan(IDTimePlan item)"));
			try
			{
				SqlConnection conn = new SqlConnection(_connectionString);
				SqlCommand comm = new SqlCommand();
				comm.Connection = conn;

				conn.Open();
				comm.CommandType = CommandType.StoredProcedure;
				comm.Parameters.Add("@RETURN_VALUE", SqlDbType.Int).Direction = ParameterDirection.ReturnValue;
				comm.CommandText = "DeleteCasovyPlan";
				comm.Parameters.Add("@IDCasovyPlan", SqlDbType.Int).Value = item.Id;
                comm.Parameters.Add("@ID_USR", SqlDbType.Int).Value = LoggedInUser.Id;
                comm.ExecuteNonQuery();
				int id = (int)comm.Parameters["@RETURN_VALUE"].Value;
				conn.Close();

				if (id < 0)
				{
					throw new Exception(string.Format(rsErrorProcedure2, comm.CommandText, id));
				}
				item.Id = id;
				item.Changed = false;
            }
			catch (Exception ex)
			{
				_logFile?.Add(new LogItem(EventLevel.Error, this, "#0053 - DeleteIDTimePlan(IDTimePlan item)" + Environment.NewLine + ex.Message));
				throw;
			}
		}

		/// <summary>
		/// Appends the direct children of parent to the end of collection, then recurses into each
		/// of them. For root R with children A and B, where A has child A1 and B has child B1, the
		/// result is R, A, B, A1, B1. The ID_Uzel links must form a tree, because a cycle would
		/// recurse without end.
		/// </summary>
		private void LoadIDStromChildren(IDFolderCollection collection, IDFolder parent)
		{
			_logFile?.Add(new LogItem(EventLevel.Information, this, "#0054 - LoadIDStromChildren(IDStromItemCollection collection, IDStromItem parent)"));
			// Recorded before any rows are added, so only this call's children are recursed into
			// below.
			int start = collection.Count;

			SqlConnection conn = new SqlConnection(_connectionString);
			try
			{
				conn.Open();
				SqlCommand comm;
				SqlDataReader reader;
				// Below 12 no flag filter or order is applied. From 12 to 61, rows with bit 0x01
				// set in Priznaky are skipped, rows are sorted by Nazev, and Flags is set. From 62
				// on, the same flag filter applies without ordering, and all 13 columns go to the
				// constructor.
				if (_version < 12)
				{
					comm = new SqlCommand("select IDUzel, Nazev from Uzly where ID_Uzel = @IdUzel", conn);
					comm.Parameters.AddWithValue("@IdUzel", parent.Id);
					reader = comm.ExecuteReader();
					while (reader.Read())
					{
						collection.Add(new IDFolder(parent, reader.GetInt32(0), reader.GetString(1)));
					}
				}
				else if (_version < 62)
				{
					comm = new SqlCommand("select IDUzel, Nazev, Priznaky from Uzly where Priznaky & 0x01 = 0x00 AND ID_Uzel = @IdUzel order by Nazev", conn);
					comm.Parameters.AddWithValue("@IdUzel", parent.Id);
					reader = comm.ExecuteReader();
					while (reader.Read())
					{
						IDFolder folder = new IDFolder(parent, reader.GetInt32(0), reader.GetString(1));
						folder.Flags = (int)reader.GetInt32(2);
						collection.Add(folder);
					}
				}
				else
				{
					comm = new SqlCommand("select IDUzel, Nazev, Priznaky, Firma, Pobocka, Obor, IC, DIC, Zeme, Mesto, Ulice, PSC, Poznamka from Uzly where Priznaky & 0x01 = 0x00 AND ID_Uzel = @IdUzel", conn);
					comm.Parameters.AddWithValue("@IdUzel", parent.Id);
					reader = comm.ExecuteReader();
					while (reader.Read())
					{
						collection.Add(new IDFolder(parent, reader.GetInt32(0), reader.GetString(1), reader.GetInt32(2), reader.GetString(3), reader.GetString(4), reader.GetString(5), reader.GetString(6), reader.GetString(7), reader.GetString(8), reader.GetString(9), reader.GetString(10), reader.GetString(11), reader.GetString(12)));
					}
					
				}
				// The reader and connection are closed before the recursion below, so each level
				// opens its own connection only after its parent's connection has been closed.
				reader.Close();
				comm.Dispose();
				conn.Close();
			}
			catch (Exception ex)
			{
				_logFile?.Add(new LogItem(EventLevel.Error, this, "#0054 - LoadIDStromChildren(IDStromItemCollection collection, IDStromItem parent)" + Environment.NewLine + ex.Message));
				throw;
			}
			try
			{
				// Captured once, so items appended by deeper calls are not visited again at this
				// level. Reading Count on every pass would revisit A1 and B1 in the example above
				// and append their children a second time.
				int end = collection.Count;
				for (int i = start; i < end; i++)
				{
					LoadIDStromChildren(collection, collection[i]);
				}
			}
			catch (Exception ex)
			{
				_logFile?.Add(new LogItem(EventLevel.Error, this, "#0054 - LoadIDStromChildren(IDStromItemCollection collection, IDStromItem parent)" + Environment.NewLine + ex.Message));
				throw;
			}
		}

		/// <summary>
		/// Returns the folder's Nazev, or the id in parentheses when no row exists, e.g. "(42)" for
		/// a missing id 42.
		/// </summary>
		public string LoadIDStromItemName(int id)
		{
			_logFile?.Add(new LogItem(EventLevel.Information, this, "#0055 - LoadIDStromItemName(int id)"));
			string name = "(" + id.ToString() + ")";
			try
			{
				using (SqlConnection conn = new SqlConnection(_connectionString))
				{
					SqlCommand comm = new SqlCommand("select Nazev from Uzly where IDUzel = @IdUzel", conn);
					comm.Parameters.AddWithValue("@IdUzel", id);
					conn.Open();
					SqlDataReader reader = comm.ExecuteReader();
					if (reader.Read())
					{
						name = reader.GetString(0);
					}
					reader.Close();
					comm.Dispose();
					conn.Close();
				}
			}
			catch (Exception ex)
			{
				_logFile?.Add(new LogItem(EventLevel.Error, this, "#0055 - LoadIDStromItemName(int id)" + Environment.NewLine + ex.Message));
				throw;
			}
			return name;
		}

		/// <summary>
		/// Walks up the ID_Uzel parent links, putting each name in front of the path, until the
		/// parent is NULL or a row is missing. For node 7 "C" with parent 3 "B" and grandparent 1
		/// "A", the result is "A/B/C". A missing starting id gives "". One command is reused, with
		/// only the parameter value changed on each pass.
		/// </summary>
		public string LoadIDStromItemPath(int id)
		{
			_logFile?.Add(new LogItem(EventLevel.Information, this, "#0056 - LoadIDStromItemPath(int id)"));
			string path = "";
			try
			{
				int thisID = id;
				SqlConnection conn = new SqlConnection(_connectionString);
				SqlCommand comm = new SqlCommand();
				comm.Connection = conn;
				comm.CommandText = "select ID_Uzel, Nazev from Uzly where IDUzel = @IDUzel";
				comm.Parameters.Add("@IDUzel", SqlDbType.Int);

				conn.Open();
				do
				{
					comm.Parameters["@IDUzel"].Value = thisID;
					SqlDataReader reader = comm.ExecuteReader();
					if (reader.Read())
					{
						// A NULL parent ends the loop after this name is added.
						if (reader.IsDBNull(0)) thisID = 0;
						else thisID = reader.GetInt32(0);
						// The separator is added only once a name is already present, so the path
						// has no leading or trailing slash.
						if (path.Length > 0) path = "/" + path;
						path = reader.GetString(1) + path;
					}
					else
						thisID = 0;
					reader.Close();
				} while (thisID != 0);
				conn.Close();
			}
			catch (Exception ex)
			{
				_logFile?.Add(new LogItem(EventLevel.Error, this, "#0056 - LoadIDStromItemPath(int id)" + Environment.NewLine + ex.Message));
				throw;
			}
			return path;
		}

		/// <summary>
		/// Builds the folder with a null parent and the requested id; returns null when no row
		/// matches. Unlike the root and children queries, no Priznaky filter is applied here.
		/// </summary>
		public IDFolder LoadIDStromItem(int id)
		{
			_logFile?.Add(new LogItem(EventLevel.Information, this, "#0057 - LoadIDStromItem(int id)"));
			IDFolder folder = null;
			SqlConnection conn = new SqlConnection(_connectionString);
			SqlCommand comm = new SqlCommand();
			comm.Connection = conn;
			try
			{
				conn.Open();
				SqlDataReader reader;
				if (_version < 12)
				{
					comm.CommandText = "select ID_Uzel, Nazev from Uzly where IDUzel = @IdUzel";
					comm.Parameters.AddWithValue("@IdUzel", id);
					reader = comm.ExecuteReader();
					if (reader.Read())
					{
						folder = new IDFolder(null, id, reader.GetString(1));
					}
				}
				else if (_version < 62)
				{
					comm.CommandText = "select ID_Uzel, Nazev, Priznaky from Uzly where IDUzel = @IdUzel";
					comm.Parameters.AddWithValue("@IdUzel", id);
					reader = comm.ExecuteReader();
					if (reader.Read())
					{
						folder = new IDFolder(null, id, reader.GetString(1));
						folder.Flags = (int)reader.GetInt32(2);
					}
				}
				else
				{
					comm = new SqlCommand("select ID_Uzel, Nazev, Priznaky, Firma, Pobocka, Obor, IC, DIC, Zeme, Mesto, Ulice, PSC, Poznamka from Uzly where IDUzel = @IdUzel", conn);
					comm.Parameters.AddWithValue("@IdUzel", id);
					reader = comm.ExecuteReader();
					if (reader.Read())
					{
						folder = new IDFolder(null, id, reader.GetString(1), reader.GetInt32(2), reader.GetString(3), reader.GetString(4), reader.GetString(5), reader.GetString(6), reader.GetString(7), reader.GetString(8), reader.GetString(9), reader.GetString(10), reader.GetString(11), reader.GetString(12));
					}
				}
				reader.Close();
				comm.Dispose();
				conn.Close();
			}
			catch (Exception ex)
			{
				_logFile?.Add(new LogItem(EventLevel.Error, this, "#0057 - LoadIDStromItem(int id)" + Environment.NewLine + ex.Message));
				throw;
			}
			return folder;
		}

		/// <summary>
		/// Creates a new collection and fills it through the overload below.
		/// </summary>
		public IDFolderCollection LoadIDStromCollection()
		{
			IDFolderCollection collection = new IDFolderCollection();
			LoadIDStromCollection(collection);
			return collection;
		}

		/// <summary>
		/// Adds the root folder first, then all its subfolders (see LoadIDStromChildren).
		/// </summary>
		public void LoadIDStromCollection(IDFolderCollection collection)
		{
			// Adds nothing when no root row is found, so the caller's collection is left
			// unchanged.
			_logFile?.Add(new LogItem(EventLevel.Information, this, "LoadIDStromCollection(IDFolderCollection collection)"));
			IDFolder root = LoadRootIDStromItem();
			if (root != null)
			{
				collection.Add(root);
				LoadIDStromChildren(collection, root);
			}
		}

		/// <summary>
		/// The root is the Uzly row whose ID_Uzel is NULL; only the first returned row is used, and
		/// null is returned when none exists. From version 62 on, a root with bit 0x01 set in
		/// Priznaky is also excluded; from 12 to 61 it is not.
		/// </summary>
		public IDFolder LoadRootIDStromItem()
		{
			_logFile?.Add(new LogItem(EventLevel.Information, this, "#0058 - LoadRootIDStromItem()"));
			IDFolder folder = null;
			try
			{
				SqlConnection conn = new SqlConnection(_connectionString);
				conn.Open();
				SqlCommand comm;
				SqlDataReader reader;
				if (_version < 12)
				{
					comm = new SqlCommand("select IDUzel, Nazev from Uzly where ID_Uzel is null", conn);
					reader = comm.ExecuteReader();
					if (reader.Read())
					{
						folder = new IDFolder(null, reader.GetInt32(0), reader.GetString(1));
					}
				}
				else if (_version < 62)
				{
					comm = new SqlCommand("select IDUzel, Nazev, Priznaky from Uzly where ID_Uzel is null", conn);
					reader = comm.ExecuteReader();
					if (reader.Read())
					{
						folder = new IDFolder(null, reader.GetInt32(0), reader.GetString(1));
						folder.Flags = (int)reader.GetInt32(2);
					}
				}
				else
				{
					comm = new SqlCommand("select IDUzel, Nazev, Priznaky, Firma, Pobocka, Obor, IC, DIC, Zeme, Mesto, Ulice, PSC, Poznamka from Uzly where Priznaky & 0x01 = 0x00 AND ID_Uzel is null", conn);
					reader = comm.ExecuteReader();
					if (reader.Read())
					{
						folder = new IDFolder(null, reader.GetInt32(0), reader.GetString(1), reader.GetInt32(2), reader.GetString(3), reader.GetString(4), reader.GetString(5), reader.GetString(6), reader.GetString(7), reader.GetString(8), reader.GetString(9), reader.GetString(10), reader.GetString(11), reader.GetString(12));
					}
				}
				reader.Close();
				comm.Dispose();
				conn.Close();
			}
			catch (Exception ex)
			{
				_logFile?.Add(new LogItem(EventLevel.Error, this, "#0058 - LoadRootIDStromItem()" + Environment.NewLine + ex.Message));
				throw;
			}
			return folder;
		}
	}
}
