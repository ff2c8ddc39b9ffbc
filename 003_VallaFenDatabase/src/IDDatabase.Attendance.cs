/*
 * Reads and writes a person's monthly attendance data (cards, clock events, day plans, personal
 * parameters) and route records with their group and workplace links in SQL Server. Each method
 * opens its own connection from _connectionString and runs parameterized text queries or stored
 * procedures. When the static _logFile is set, each method writes an info entry tagged with its
 * code, and on any exception an error entry with the same tag before rethrowing. The save
 * procedures report through @RETURN_VALUE: a negative code becomes an exception built from
 * rsErrorProcedure2, while success updates the item in memory. _version switches between the
 * column sets used below 18 and from 18 upward.
 */
using VallaFen.Core;
using VallaFen.Utils;
using SolvaTia.Core;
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
		/// Returns null when no Dochazka_Karty row matches month, year and person, and reads only
		/// the first row when several match. The constructor reads columns by ordinal: 0 as int, 1
		/// to 10 as double, 11 as int, 12 as DateTime, 13 as int, 14 as DateTime and 15 as int. The
		/// select list must keep this order, and the typed getters throw on DBNull, so these
		/// columns need values.
		/// </summary>
		private MonthAttendanceCard LoadMonthAttendanceCard(int idPerson, int month, int year)
		{
            // The log is optional, so every entry is guarded by a null check; the same tag text is
            // reused for the error entry in the catch block.
            if (IDDatabase._logFile != null)
			{
				IDDatabase._logFile.Add(new LogItem(EventLevel.ll_info, this, "#00C0 - LoadMonthAttendanceCard(int idPerson, int month, int year)"));
			}
			MonthAttendanceCard result = null;
			try
			{
				SqlConnection sqlConnection = new SqlConnection(this._connectionString);
				SqlCommand sqlCommand = new SqlCommand();
				sqlCommand.Connection = sqlConnection;
				sqlConnection.Open();
				sqlCommand.CommandText = "select IDKarta, Odpracovano1, Odpracovano2, Odpracovano3, Prescas1, Prescas2, Prescas3, DovolenaLonska, DovolenaLetosni, DovolenaVybrana, Fond, Zpracoval, ZpracovalKdy, Schvalil, SchvalilKdy, Priznaky from Dochazka_Karty where Mesic = @Mesic and Rok = @Rok and ID_Osoba = @ID_Osoba";
				sqlCommand.Parameters.Add("@Mesic", SqlDbType.Int).Value = month;
				sqlCommand.Parameters.Add("@Rok", SqlDbType.Int).Value = year;
				sqlCommand.Parameters.Add("@ID_Osoba", SqlDbType.Int).Value = idPerson;
				SqlDataReader sqlDataReader = sqlCommand.ExecuteReader();
				if (sqlDataReader.Read())
				{
					result = new MonthAttendanceCard(sqlDataReader.GetInt32(0), month, year, idPerson, sqlDataReader.GetDouble(1), sqlDataReader.GetDouble(2), sqlDataReader.GetDouble(3), sqlDataReader.GetDouble(4), sqlDataReader.GetDouble(5), sqlDataReader.GetDouble(6), sqlDataReader.GetDouble(7), sqlDataReader.GetDouble(8), sqlDataReader.GetDouble(9), sqlDataReader.GetDouble(10), sqlDataReader.GetInt32(11), sqlDataReader.GetDateTime(12), sqlDataReader.GetInt32(13), sqlDataReader.GetDateTime(14), sqlDataReader.GetInt32(15));
				}
				sqlDataReader.Close();
				sqlConnection.Close();
			}
			catch (Exception ex)
			{
				if (IDDatabase._logFile != null)
				{
					IDDatabase._logFile.Add(new LogItem(EventLevel.ll_error, this, "#00C0 - LoadMonthAttendanceCard(int idPerson, int month, int year)\r\n" + ex.Message));
				}
				// A bare throw keeps the original stack trace, so the caller gets the database
				// exception itself and no partial result.
				throw;
			}
			return result;
		}

		/// <summary>
		/// Events are loaded for the half-open range from the first day of the month at midnight up
		/// to the first day of the next month. The upper bound is the first day plus DaysInMonth
		/// days; for month 12 this rolls into January of the next year, where new DateTime(year,
		/// 13, 1) would throw. In a leap-year February the bound is the first day plus 29, which is
		/// the first of March. After the range, one more event from the next month's first day may
		/// be added as a closing entry.
		/// </summary>
		public IDEventList LoadIDEventList(int idPerson, int month, int year, bool backupDB)
		{
			if (IDDatabase._logFile != null)
			{
				IDDatabase._logFile.Add(new LogItem(EventLevel.ll_info, this, "#00C1 - LoadIDEventList(int idPerson, int month, int year, bool backupDB)"));
			}
			IDEventList iDEventList = new IDEventList();
			try
			{
				using (SqlConnection sqlConnection = new SqlConnection(this._connectionString))
				{
					SqlCommand sqlCommand = new SqlCommand();
					sqlCommand.Connection = sqlConnection;
					sqlConnection.Open();
					SqlDataReader sqlDataReader = null;
					// The backup query returns only three columns. Each event therefore gets flags
					// 0, changer 0, an empty change description and DateTime.Now as its change
					// time, and the list is marked not editable.
					if (backupDB)
					{
						sqlCommand.CommandText = "select IDDochazka, DatumACas, ID_Duvod from Dochazka_Zaloha where ID_Osoba = @ID_Osoba and DatumACas >= @DatumOd and DatumACas < @DatumDo order by DatumACas";
						sqlCommand.Parameters.Add("@ID_Osoba", SqlDbType.Int).Value = idPerson;
						sqlCommand.Parameters.Add("@DatumOd", SqlDbType.DateTime).Value = new DateTime(year, month, 1, 0, 0, 0, 0);
						sqlCommand.Parameters.Add("@DatumDo", SqlDbType.DateTime).Value = new DateTime(year, month, 1, 0, 0, 0, 0).AddDays((double)DateTime.DaysInMonth(year, month));
						iDEventList.IsEditable = false;
						sqlDataReader = sqlCommand.ExecuteReader();
						while (sqlDataReader.Read())
						{
							// The IDEvent arguments run as: event time, row id, status id, flags,
							// person, changer, change description, change time. The live branch
							// below passes ordinals 1, 0, 2, 4, then the person, then 3, 5, 6 in
							// the same order.
							iDEventList.Add(new IDEvent(sqlDataReader.GetDateTime(1), sqlDataReader.GetInt32(0), sqlDataReader.GetInt32(2), 0, idPerson, 0, string.Empty, DateTime.Now));
						}
						sqlDataReader.Close();
						// For the closing event the backup branch needs an exact match at midnight
						// on the next month's first day. The live branch instead accepts any time
						// on that day.
						sqlCommand.CommandText = "select Top 1 IDDochazka, DatumACas, ID_Duvod from Dochazka_Zaloha where ID_Osoba = @ID_Osoba and DatumACas = @Datum order by DatumACas";
						// The command object is reused, so the parameters from the range query are
						// cleared first and only @ID_Osoba and @Datum are sent.
						sqlCommand.Parameters.Clear();
						sqlCommand.Parameters.Add("@ID_Osoba", SqlDbType.Int).Value = idPerson;
						sqlCommand.Parameters.Add("@Datum", SqlDbType.DateTime).Value = new DateTime(year, month, 1, 0, 0, 0, 0).AddDays((double)DateTime.DaysInMonth(year, month));
						sqlDataReader = sqlCommand.ExecuteReader();
						if (sqlDataReader.Read())
						{
							iDEventList.Add(new IDEvent(sqlDataReader.GetDateTime(1), sqlDataReader.GetInt32(0), sqlDataReader.GetInt32(2), 0, idPerson, 0, string.Empty, DateTime.Now));
						}
						sqlDataReader.Close();
					}
					else
					{
						// Below version 18 the query puts '' and GetDate() at ordinals 5 and 6
						// instead of DuvodZmeny and DatumACasZmeny. This lets one reading loop
						// with the same ordinals serve both versions. Both forms skip rows with
						// bit 0x1 of Priznaky set, the bit DeleteIDEvent sets on the item.
						if (this._version < 18)
						{
							sqlCommand.CommandText = "select IDDochazka, DatumACas, ID_Duvod, IsNull(ID_Zmenil,0), Priznaky, '', GetDate() from Dochazka where ID_Osoba = @ID_Osoba and DatumACas >= @DatumOd and DatumACas < @DatumDo and (Priznaky & 0x1)=0x0 order by DatumACas";
						}
						else
						{
							// From version 18 the query also sorts by IDDochazka, so events
							// sharing a timestamp come back in a fixed order.
							sqlCommand.CommandText = "select IDDochazka, DatumACas, ID_Duvod, IsNull(ID_Zmenil,0), Priznaky, DuvodZmeny, DatumACasZmeny from Dochazka where ID_Osoba = @ID_Osoba and DatumACas >= @DatumOd and DatumACas < @DatumDo and (Priznaky & 0x1)=0x0 order by DatumACas, IDDochazka";
						}
						sqlCommand.Parameters.Add("@ID_Osoba", SqlDbType.Int).Value = idPerson;
						sqlCommand.Parameters.Add("@DatumOd", SqlDbType.DateTime).Value = new DateTime(year, month, 1, 0, 0, 0, 0);
						sqlCommand.Parameters.Add("@DatumDo", SqlDbType.DateTime).Value = new DateTime(year, month, 1, 0, 0, 0, 0).AddDays((double)DateTime.DaysInMonth(year, month));
						sqlDataReader = sqlCommand.ExecuteReader();
						while (sqlDataReader.Read())
						{
							// IsNull maps a missing ID_Zmenil to 0. GetString(5) and
							// GetDateTime(6) still need non-null values in the change columns.
							iDEventList.Add(new IDEvent(sqlDataReader.GetDateTime(1), sqlDataReader.GetInt32(0), sqlDataReader.GetInt32(2), sqlDataReader.GetInt32(4), idPerson, sqlDataReader.GetInt32(3), sqlDataReader.GetString(5), sqlDataReader.GetDateTime(6)));
						}
						sqlDataReader.Close();
						// Live table: this takes the first non-deleted event at or after the month
						// boundary and keeps it only if it falls on the next month's first
						// calendar day. This gives the list its closing event, as the backup
						// branch does.
						if (this._version < 18)
						{
							sqlCommand.CommandText = "select top 1 IDDochazka, DatumACas, ID_Duvod, IsNull(ID_Zmenil,0), Priznaky, '', GetDate() from Dochazka where ID_Osoba = @ID_Osoba and DatumACas >= @Datum and (Priznaky & 0x1)=0x0 order by DatumACas";
						}
						else
						{
							sqlCommand.CommandText = "select top 1 IDDochazka, DatumACas, ID_Duvod, IsNull(ID_Zmenil,0), Priznaky, DuvodZmeny, DatumACasZmeny from Dochazka where ID_Osoba = @ID_Osoba and DatumACas >= @Datum and (Priznaky & 0x1)=0x0 order by DatumACas";
						}
						sqlCommand.Parameters.Clear();
						sqlCommand.Parameters.Add("@ID_Osoba", SqlDbType.Int).Value = idPerson;
						// value is midnight on the next month's first day. The query returns the
						// earliest event at or after it, and the Date comparison below keeps that
						// event only when it falls on that same day.
						DateTime value = new DateTime(year, month, 1, 0, 0, 0, 0).AddDays((double)DateTime.DaysInMonth(year, month));
						sqlCommand.Parameters.Add("@Datum", SqlDbType.DateTime).Value = value;
						sqlDataReader = sqlCommand.ExecuteReader();
						if (sqlDataReader.Read() && sqlDataReader.GetDateTime(1).Date == value.Date)
						{
							iDEventList.Add(new IDEvent(sqlDataReader.GetDateTime(1), sqlDataReader.GetInt32(0), sqlDataReader.GetInt32(2), sqlDataReader.GetInt32(4), idPerson, 0, sqlDataReader.GetString(5), sqlDataReader.GetDateTime(6)));
						}
						sqlDataReader.Close();
						// Only lists read from the live table are editable; the backup branch sets
						// this to false.
						iDEventList.IsEditable = true;
					}
					sqlConnection.Close();
				}
			}
			catch (Exception ex)
			{
				if (IDDatabase._logFile != null)
				{
					IDDatabase._logFile.Add(new LogItem(EventLevel.ll_error, this, "#00C1 - LoadIDEventList(int idPerson, int month, int year, bool backupDB)\r\n" + ex.Message));
				}
				throw;
			}
			return iDEventList;
		}

		/// <summary>
		/// Returns the status id of the person's last non-deleted event before midnight on the
		/// month's first day, but only if that status is a start or end term status. Otherwise it
		/// returns -1. The result is also -1 when no earlier event exists, or when its ID_Duvod is
		/// null, which IsNull maps to -1. Note the argument order year, month, idPerson, which
		/// differs from the other loaders here.
		/// </summary>
		public int LoadPrenosIDStatus(int year, int month, int idPerson)
		{
			if (IDDatabase._logFile != null)
			{
				IDDatabase._logFile.Add(new LogItem(EventLevel.ll_info, this, "#00C2 - LoadPrenosIDStatus(int year, int month, int idPerson)"));
			}
			int result = -1;
			try
			{
				using (SqlConnection sqlConnection = new SqlConnection(this._connectionString))
				{
					DateTime value = new DateTime(year, month, 1);
					SqlCommand sqlCommand = new SqlCommand();
					sqlCommand.Connection = sqlConnection;
					sqlConnection.Open();
					sqlCommand.CommandText = "select top 1 IsNull(ID_Duvod,-1) from Dochazka where (ID_Osoba = @ID_Osoba) and (DatumACas < @DatumACas) and (Priznaky & 0x01) = 0x00 order by DatumACas desc";
					sqlCommand.Parameters.Add("@DatumACas", SqlDbType.DateTime).Value = value;
					sqlCommand.Parameters.Add("@ID_Osoba", SqlDbType.Int).Value = idPerson;
					SqlDataReader sqlDataReader = sqlCommand.ExecuteReader();
					if (sqlDataReader.Read())
					{
						result = sqlDataReader.GetInt32(0);
					}
					sqlDataReader.Close();
					// The status lookup runs only when a real id was found, so -1 never reaches
					// LoadIDStatus.
					if (result > -1)
					{
						IDStatus iDStatus = this.LoadIDStatus(result);
						if (iDStatus != null)
						{
							// TermFlags is compared by equality with ptt_start and ptt_end. Any
							// other value, and a null status from LoadIDStatus, resets the result
							// to -1.
							if (iDStatus.TermFlags != IDStatus.TermFlag.ptt_start && iDStatus.TermFlags != IDStatus.TermFlag.ptt_end)
							{
								result = -1;
							}
						}
						else
						{
							result = -1;
						}
					}
					sqlConnection.Close();
				}
			}
			catch (Exception ex)
			{
				if (IDDatabase._logFile != null)
				{
					IDDatabase._logFile.Add(new LogItem(EventLevel.ll_error, this, "#00C2 - LoadPrenosIDStatus(int year, int month, int idPerson)\r\n" + ex.Message));
				}
				throw;
			}
			return result;
		}

		/// <summary>
		/// Deletion goes through the DeleteDochazka procedure with the event id and the logged-in
		/// user as ID_Zmenil. From version 18 it also sends the item's ChangeDescription. Only
		/// after a non-negative return code does the in-memory item get bit 1 in Flags and the user
		/// as IdChanged, so a failed call leaves the item unchanged.
		/// </summary>
		public void DeleteIDEvent(IDEvent item)
		{
			if (IDDatabase._logFile != null)
			{
				IDDatabase._logFile.Add(new LogItem(EventLevel.ll_info, this, "#00C3 - DeleteIDEvent(IDEvent item)"));
			}
			try
			{
				SqlConnection sqlConnection = new SqlConnection(this._connectionString);
				SqlCommand sqlCommand = new SqlCommand();
				sqlCommand.Connection = sqlConnection;
				sqlConnection.Open();
				sqlCommand.CommandType = CommandType.StoredProcedure;
				// The ReturnValue parameter receives the procedure's RETURN code. It is set only
				// once ExecuteNonQuery has finished, which is why it is read afterwards.
				sqlCommand.Parameters.Add("@RETURN_VALUE", SqlDbType.Int).Direction = ParameterDirection.ReturnValue;
				sqlCommand.CommandText = "DeleteDochazka";
				sqlCommand.Parameters.Add("@IDDochazka", SqlDbType.Int).Value = item.Id;
				sqlCommand.Parameters.Add("@ID_Zmenil", SqlDbType.Int).Value = this.LoggedInUser.Id;
				if (this._version >= 18)
				{
					sqlCommand.Parameters.AddWithValue("@DuvodZmeny", item.ChangeDescription);
				}
				sqlCommand.ExecuteNonQuery();
				int num = (int)sqlCommand.Parameters["@RETURN_VALUE"].Value;
				sqlConnection.Close();
				if (num < 0)
				{
					// The message is formatted with the procedure name from CommandText and the
					// negative code. The catch block logs it and rethrows it.
					throw new Exception(string.Format(IDDatabase.rsErrorProcedure2, sqlCommand.CommandText, num));
				}
				item.Flags |= 1;
				item.IdChanged = this.LoggedInUser.Id;
			}
			catch (Exception ex)
			{
				if (IDDatabase._logFile != null)
				{
					IDDatabase._logFile.Add(new LogItem(EventLevel.ll_error, this, "#00C3 - DeleteIDEvent(IDEvent item)\r\n" + ex.Message));
				}
				throw;
			}
		}

		/// <summary>
		/// SaveDochazka writes the whole event and treats a non-negative return code as the row id.
		/// That id is copied into item.Id, so an item saved for the first time takes the id the
		/// procedure returns. From version 18 the change time is then read back from the row, so
		/// item.EventChangeDateTime matches what the database stored.
		/// </summary>
		public void SaveDochazka(IDEvent item)
		{
			if (IDDatabase._logFile != null)
			{
				IDDatabase._logFile.Add(new LogItem(EventLevel.ll_info, this, "#00C4 - SaveDochazka(IDEvent item)"));
			}
			try
			{
				SqlConnection sqlConnection = new SqlConnection(this._connectionString);
				SqlCommand sqlCommand = new SqlCommand();
				sqlCommand.Connection = sqlConnection;
				sqlConnection.Open();
				sqlCommand.CommandType = CommandType.StoredProcedure;
				sqlCommand.Parameters.Add("@RETURN_VALUE", SqlDbType.Int).Direction = ParameterDirection.ReturnValue;
				sqlCommand.CommandText = "SaveDochazka";
				sqlCommand.Parameters.Add("@IDDochazka", SqlDbType.Int).Value = item.Id;
				sqlCommand.Parameters.Add("@DatumACas", SqlDbType.DateTime).Value = item.EventDateTime;
				sqlCommand.Parameters.Add("@ID_Duvod", SqlDbType.Int).Value = item.IdStatus;
				sqlCommand.Parameters.Add("@ID_Osoba", SqlDbType.Int).Value = item.Id_Person;
				sqlCommand.Parameters.Add("@Priznaky", SqlDbType.Int).Value = item.Flags;
				sqlCommand.Parameters.Add("@ID_Zmenil", SqlDbType.Int).Value = this.LoggedInUser.Id;
				if (this._version >= 18)
				{
					sqlCommand.Parameters.AddWithValue("@DuvodZmeny", item.ChangeDescription);
				}
				sqlCommand.ExecuteNonQuery();
				int num = (int)sqlCommand.Parameters["@RETURN_VALUE"].Value;
				if (num < 0)
				{
					sqlConnection.Close();
					throw new Exception(string.Format(IDDatabase.rsErrorProcedure2, sqlCommand.CommandText, num));
				}
				item.Id = num;
				item.IdChanged = this.LoggedInUser.Id;
				if (this._version >= 18)
				{
					sqlCommand.Parameters.Clear();
					// The same command is switched from a stored procedure to text for the
					// read-back. Without this, the select statement would be sent as a procedure
					// name.
					sqlCommand.CommandType = CommandType.Text;
					sqlCommand.CommandText = "select DatumACasZmeny from Dochazka where IDDochazka = @IDDochazka";
					sqlCommand.Parameters.AddWithValue("@IDDochazka", item.Id);
					// ExecuteScalar returns the first column of the first row. The cast needs the
					// row to exist and the DatumACasZmeny value to be non-null.
					item.EventChangeDateTime = (DateTime)sqlCommand.ExecuteScalar();
				}
				sqlConnection.Close();
			}
			catch (Exception ex)
			{
				if (IDDatabase._logFile != null)
				{
					IDDatabase._logFile.Add(new LogItem(EventLevel.ll_error, this, "#00C4 - SaveDochazka(IDEvent item)\r\n" + ex.Message));
				}
				throw;
			}
		}

		/// <summary>
		/// Returns null when no Dochazka_Plany row exists for the person, year and month.
		/// </summary>
		public AttendancePlan LoadAttendancePlan(int idPerson, int month, int year)
		{
			if (IDDatabase._logFile != null)
			{
				IDDatabase._logFile.Add(new LogItem(EventLevel.ll_info, this, "#00C5 - LoadAttendancePlan(int idPerson, int month, int year)"));
			}
			AttendancePlan result = null;
			try
			{
				using (SqlConnection sqlConnection = new SqlConnection(this._connectionString))
				{
					SqlCommand sqlCommand = new SqlCommand();
					sqlCommand.Connection = sqlConnection;
					sqlConnection.Open();
					sqlCommand.CommandText = "select Nazev, Dny, Priznaky from Dochazka_Plany where ID_Osoba = @ID_Osoba and Rok = @Rok and Mesic = @Mesic";
					sqlCommand.Parameters.Add("@ID_Osoba", SqlDbType.Int).Value = idPerson;
					sqlCommand.Parameters.Add("@Mesic", SqlDbType.Int).Value = month;
					sqlCommand.Parameters.Add("@Rok", SqlDbType.Int).Value = year;
					SqlDataReader sqlDataReader = sqlCommand.ExecuteReader();
					if (sqlDataReader.Read())
					{
						// GetBytes copies at most 31 bytes from offset 0 of Dny into the buffer,
						// the same length SaveAttendancePlan sends. If the stored value is
						// shorter, the rest of the buffer stays zero.
						byte[] array = new byte[31];
						sqlDataReader.GetBytes(1, 0L, array, 0, 31);
						result = new AttendancePlan(idPerson, month, year, sqlDataReader.GetString(0), array, sqlDataReader.GetInt32(2));
					}
					sqlDataReader.Close();
					sqlConnection.Close();
				}
			}
			catch (Exception ex)
			{
				if (IDDatabase._logFile != null)
				{
					IDDatabase._logFile.Add(new LogItem(EventLevel.ll_error, this, "#00C5 - LoadAttendancePlan(int idPerson, int month, int year)\r\n" + ex.Message));
				}
				throw;
			}
			return result;
		}

		/// <summary>
		/// The plan is keyed by person, month and year. Changed is cleared only after the procedure
		/// returns a non-negative code, so a failed save keeps the item marked as changed.
		/// </summary>
		public void SaveAttendancePlan(AttendancePlan item)
		{
			if (IDDatabase._logFile != null)
			{
				IDDatabase._logFile.Add(new LogItem(EventLevel.ll_info, this, "#00C6 - SaveAttendancePlan(AttendancePlan item)"));
			}
			try
			{
				SqlConnection sqlConnection = new SqlConnection(this._connectionString);
				SqlCommand sqlCommand = new SqlCommand();
				sqlCommand.Connection = sqlConnection;
				sqlConnection.Open();
				sqlCommand.CommandType = CommandType.StoredProcedure;
				sqlCommand.Parameters.Add("@RETURN_VALUE", SqlDbType.Int).Direction = ParameterDirection.ReturnValue;
				sqlCommand.CommandText = "SaveDochazka_Plany";
				sqlCommand.Parameters.Add("@ID_Osoba", SqlDbType.Int).Value = item.IdPerson;
				sqlCommand.Parameters.Add("@Mesic", SqlDbType.Int).Value = item.Month;
				sqlCommand.Parameters.Add("@Rok", SqlDbType.Int).Value = item.Year;
				sqlCommand.Parameters.Add("@Nazev", SqlDbType.VarChar).Value = item.Name;
				// The binary parameter is declared with size 31, matching the buffer
				// LoadAttendancePlan reads.
				sqlCommand.Parameters.Add("@Dny", SqlDbType.Binary, 31).Value = item.Plan;
				sqlCommand.Parameters.Add("@Priznaky", SqlDbType.Int).Value = item.Flags;
				sqlCommand.ExecuteNonQuery();
				int num = (int)sqlCommand.Parameters["@RETURN_VALUE"].Value;
				sqlConnection.Close();
				if (num < 0)
				{
					throw new Exception(string.Format(IDDatabase.rsErrorProcedure2, sqlCommand.CommandText, num));
				}
				item.Changed = false;
			}
			catch (Exception ex)
			{
				if (IDDatabase._logFile != null)
				{
					IDDatabase._logFile.Add(new LogItem(EventLevel.ll_error, this, "#00C6 - SaveAttendancePlan(AttendancePlan item)\r\n" + ex.Message));
				}
				throw;
			}
		}

		/// <summary>
		/// Reads the values from the Osoby row whose id matches person.Id. IsNull turns missing
		/// values into 0, so a person with no attendance settings gets 0 and 0, not an error.
		/// Returns null when no such person row exists. The result starts with Changed set to false
		/// because it matches the stored state.
		/// </summary>
		public AttendancePersonalParams LoadAttendancePersonalParams(IDPerson person)
		{
			if (IDDatabase._logFile != null)
			{
				IDDatabase._logFile.Add(new LogItem(EventLevel.ll_info, this, "#00C7 - LoadAttendancePersonalParams(IDPerson person)"));
			}
			AttendancePersonalParams result = null;
			try
			{
				using (SqlConnection sqlConnection = new SqlConnection(this._connectionString))
				{
					SqlCommand sqlCommand = new SqlCommand();
					sqlCommand.Connection = sqlConnection;
					sqlConnection.Open();
					sqlCommand.CommandText = "select IsNull(Dochazka_Uvazek,0), IsNull(Dochazka_Priznaky,0) from Osoby where IDOsoba = @IDOsoba";
					sqlCommand.Parameters.Add("@IDOsoba", SqlDbType.Int).Value = person.Id;
					SqlDataReader sqlDataReader = sqlCommand.ExecuteReader();
					if (sqlDataReader.Read())
					{
						result = new AttendancePersonalParams(person.Id, sqlDataReader.GetInt32(0), sqlDataReader.GetInt32(1))
						{
							Changed = false
						};
					}
					sqlDataReader.Close();
					sqlConnection.Close();
				}
			}
			catch (Exception ex)
			{
				if (IDDatabase._logFile != null)
				{
					IDDatabase._logFile.Add(new LogItem(EventLevel.ll_error, this, "#00C7 - LoadAttendancePersonalParams(IDPerson person)\r\n" + ex.Message));
				}
				throw;
			}
			return result;
		}

		public void SaveAttendancePersonalParams(AttendancePersonalParams item)
		{
			if (IDDatabase._logFile != null)
			{
				IDDatabase._logFile.Add(new LogItem(EventLevel.ll_info, this, "#00C8 - SaveAttendancePersonalParams(AttendancePersonalParams item)"));
			}
			try
			{
				SqlConnection sqlConnection = new SqlConnection(this._connectionString);
				SqlCommand sqlCommand = new SqlCommand();
				sqlCommand.Connection = sqlConnection;
				sqlConnection.Open();
				sqlCommand.CommandType = CommandType.StoredProcedure;
				sqlCommand.Parameters.Add("@RETURN_VALUE", SqlDbType.Int).Direction = ParameterDirection.ReturnValue;
				sqlCommand.CommandText = "SaveOsobniParametryDochazky";
				sqlCommand.Parameters.Add("@IdOsoba", SqlDbType.Int).Value = item.IdPerson;
				// Fund is written to Dochazka_Uvazek and AttendanceFlags to Dochazka_Priznaky.
				// These are the two columns LoadAttendancePersonalParams reads back, in the same
				// order.
				sqlCommand.Parameters.Add("@Dochazka_Uvazek", SqlDbType.Int).Value = item.Fund;
				sqlCommand.Parameters.Add("@Dochazka_Priznaky", SqlDbType.Int).Value = item.AttendanceFlags;
				sqlCommand.ExecuteNonQuery();
				int num = (int)sqlCommand.Parameters["@RETURN_VALUE"].Value;
				sqlConnection.Close();
				if (num < 0)
				{
					throw new Exception(string.Format(IDDatabase.rsErrorProcedure2, sqlCommand.CommandText, num));
				}
				item.Changed = false;
			}
			catch (Exception ex)
			{
				if (IDDatabase._logFile != null)
				{
					IDDatabase._logFile.Add(new LogItem(EventLevel.ll_error, this, "#00C8 - SaveAttendancePersonalParams(AttendancePersonalParams item)\r\n" + ex.Message));
				}
				throw;
			}
		}

		/// <summary>
		/// When includeDeleted is false, routes with bit 0x01 of Priznaky set are left out. Routes
		/// come back ordered by Poradi. Each route then costs one more group query and one call to
		/// LoadIDAttendanceWorkplaceList_Trasa, so the number of round trips grows with the number
		/// of routes.
		/// </summary>
		public IDTrasaList LoadIDTrasaList(bool includeDeleted)
		{
			if (IDDatabase._logFile != null)
			{
				IDDatabase._logFile.Add(new LogItem(EventLevel.ll_info, this, "#00C9 - LoadIDTrasaList()"));
			}
			IDTrasaList iDTrasaList = new IDTrasaList();
			try
			{
				SqlConnection sqlConnection = new SqlConnection(this._connectionString);
				SqlCommand sqlCommand = new SqlCommand();
				sqlCommand.Connection = sqlConnection;
				sqlConnection.Open();
				if (includeDeleted)
				{
					sqlCommand.CommandText = "select IDTrasa, Nazev, Poradi, Priznaky from Trasy order by Poradi";
				}
				else
				{
					sqlCommand.CommandText = "select IDTrasa, Nazev, Poradi, Priznaky from Trasy where [Priznaky] & 0x01 <> 0x01 order by Poradi";
				}
				SqlDataReader sqlDataReader = sqlCommand.ExecuteReader();
				while (sqlDataReader.Read())
				{
					((List<IDTrasa>)iDTrasaList).Add(new IDTrasa(sqlDataReader.GetInt32(0), sqlDataReader.GetString(1), sqlDataReader.GetInt32(2), sqlDataReader.GetInt32(3))
					{
						Changed = false
					});
				}
				// The route reader must be closed before the loop runs further readers on the same
				// connection, because a connection allows one open reader at a time unless
				// multiple active result sets are enabled.
				sqlDataReader.Close();
				// The WHERE filter on ID_Trasa keeps only groups linked to the current route, even
				// though the join is a left join.
				sqlCommand.CommandText = "select IDPristSkupina, Nazev from PristSkupiny left join TrasySkupiny on IDPristSkupina = ID_Skupina where ID_Trasa = @ID_Trasa";
				// The parameter is added once without a value, and the loop sets its value for
				// each route before running the reader.
				sqlCommand.Parameters.Add("@ID_Trasa", SqlDbType.Int);
				foreach (IDTrasa current in (List<IDTrasa>)iDTrasaList)
				{
					sqlCommand.Parameters["@ID_Trasa"].Value = current.Id;
					sqlDataReader = sqlCommand.ExecuteReader();
					while (sqlDataReader.Read())
					{
						((List<IDTrasaSkupina>)current.Groups).Add(new IDTrasaSkupina(current.Id, sqlDataReader.GetInt32(0), sqlDataReader.GetString(1)));
					}
					sqlDataReader.Close();
					// The workplace list is loaded after this route's group reader is closed.
					current.AttendantWorkplaces = this.LoadIDAttendanceWorkplaceList_Trasa(current.Id);
				}
				sqlConnection.Close();
			}
			catch (Exception ex)
			{
				if (IDDatabase._logFile != null)
				{
					IDDatabase._logFile.Add(new LogItem(EventLevel.ll_error, this, "#00C9 - LoadIDTrasaList()\r\n" + ex.Message));
				}
				throw;
			}
			return iDTrasaList;
		}

		/// <summary>
		/// The route row is saved first, and its returned id then keys every later link operation.
		/// Group links are synchronized: the stored groups are read, those still in item.Groups are
		/// dropped from that list, the remaining ones are deleted, and SaveTrasaSkupina runs for
		/// every group in item.Groups. Workplace links are deleted as a whole and then saved again
		/// from item.AttendantWorkplaces.
		/// </summary>
		public void SaveIDTrasa(IDTrasa item)
		{
			if (IDDatabase._logFile != null)
			{
				IDDatabase._logFile.Add(new LogItem(EventLevel.ll_info, this, "#00CA - SaveIDTrasa(IDTrasa item)"));
			}
			try
			{
				SqlConnection sqlConnection = new SqlConnection(this._connectionString);
				SqlCommand sqlCommand = new SqlCommand();
				sqlCommand.Connection = sqlConnection;
				sqlConnection.Open();
				sqlCommand.CommandType = CommandType.StoredProcedure;
				sqlCommand.Parameters.Add("@RETURN_VALUE", SqlDbType.Int).Direction = ParameterDirection.ReturnValue;
				sqlCommand.CommandText = "SaveTrasa";
				sqlCommand.Parameters.Add("@IDTrasa", SqlDbType.Int).Value = item.Id;
				sqlCommand.Parameters.Add("@Nazev", SqlDbType.VarChar).Value = item.Name;
				sqlCommand.Parameters.Add("@Poradi", SqlDbType.Int).Value = item.Order;
				sqlCommand.Parameters.Add("@Priznaky", SqlDbType.Int).Value = item.Flags;
				sqlCommand.ExecuteNonQuery();
				int num = (int)sqlCommand.Parameters["@RETURN_VALUE"].Value;
				if (num < 0)
				{
					sqlConnection.Close();
					throw new Exception(string.Format(IDDatabase.rsErrorProcedure2, sqlCommand.CommandText, num));
				}
				// A new route takes its id from the return code here. This must happen before the
				// link steps below, which all use item.Id.
				item.Id = num;
				item.Changed = false;
				IDTrasaSkupinaList iDTrasaSkupinaList = new IDTrasaSkupinaList();
				SqlDataReader sqlDataReader = null;
				sqlCommand.Parameters.Clear();
				sqlCommand.CommandType = CommandType.Text;
				sqlCommand.CommandText = "select IDPristSkupina, Nazev from PristSkupiny left join TrasySkupiny on IDPristSkupina = ID_Skupina where ID_Trasa = @ID_Trasa";
				sqlCommand.Parameters.Add("@ID_Trasa", SqlDbType.Int).Value = item.Id;
				sqlDataReader = sqlCommand.ExecuteReader();
				while (sqlDataReader.Read())
				{
					((List<IDTrasaSkupina>)iDTrasaSkupinaList).Add(new IDTrasaSkupina(item.Id, sqlDataReader.GetInt32(0), sqlDataReader.GetString(1)));
				}
				sqlDataReader.Close();
				// Example: stored groups 1, 2 and 3, and item.Groups holding 2 and 4. Removing
				// matches leaves 1 and 3, which DeleteTrasaSkupina removes. SaveTrasaSkupina is
				// then called for 2 and for 4. ContainsGroupID returns the matching entry or null.
				foreach (IDTrasaSkupina current in (List<IDTrasaSkupina>)item.Groups)
				{
					IDTrasaSkupina iDTrasaSkupina = iDTrasaSkupinaList.ContainsGroupID(current.IDSkupina);
					if (iDTrasaSkupina != null)
					{
						((List<IDTrasaSkupina>)iDTrasaSkupinaList).Remove(iDTrasaSkupina);
					}
				}
				sqlCommand.Parameters.Clear();
				// The command was switched to text for the group query, so it is set back to a
				// stored procedure before the link procedures run.
				sqlCommand.CommandType = CommandType.StoredProcedure;
				sqlCommand.CommandText = "DeleteTrasaSkupina";
				sqlCommand.Parameters.Add("@RETURN_VALUE", SqlDbType.Int).Direction = ParameterDirection.ReturnValue;
				sqlCommand.Parameters.Add("@ID_Trasa", SqlDbType.Int).Value = item.Id;
				sqlCommand.Parameters.Add("@ID_Skupina", SqlDbType.Int);
				foreach (IDTrasaSkupina current2 in (List<IDTrasaSkupina>)iDTrasaSkupinaList)
				{
					sqlCommand.Parameters["@ID_Skupina"].Value = current2.IDSkupina;
					sqlCommand.ExecuteNonQuery();
				}
				sqlCommand.Parameters.Clear();
				// This call is made for every group in item.Groups, including groups already
				// linked before this save.
				sqlCommand.CommandText = "SaveTrasaSkupina";
				sqlCommand.Parameters.Add("@ID_Trasa", SqlDbType.Int).Value = item.Id;
				sqlCommand.Parameters.Add("@ID_Skupina", SqlDbType.Int);
				foreach (IDTrasaSkupina current3 in (List<IDTrasaSkupina>)item.Groups)
				{
					sqlCommand.Parameters["@ID_Skupina"].Value = current3.IDSkupina;
					sqlCommand.ExecuteNonQuery();
				}
				sqlCommand.Parameters.Clear();
				// All workplace links of the route are removed first. The loop then saves each
				// workplace id in item.AttendantWorkplaces, so after a successful run the stored
				// links are exactly that list.
				sqlCommand.CommandText = "DeletePracovisteObsluhy_Trasa";
				sqlCommand.Parameters.Add("@IDTrasa", SqlDbType.Int).Value = item.Id;
				sqlCommand.ExecuteNonQuery();
				sqlCommand.Parameters.Clear();
				sqlCommand.CommandText = "SavePracovisteObsluhy_Trasa";
				sqlCommand.Parameters.Add("@IDTrasa", SqlDbType.Int).Value = item.Id;
				sqlCommand.Parameters.Add("@IDPracovisteObsluhy", SqlDbType.Int);
				foreach (IDAttendantWorkplace current4 in item.AttendantWorkplaces)
				{
					sqlCommand.Parameters["@IDPracovisteObsluhy"].Value = current4.Id;
					sqlCommand.ExecuteNonQuery();
				}
				sqlCommand.Parameters.Clear();
				sqlConnection.Close();
			}
			catch (Exception ex)
			{
				if (IDDatabase._logFile != null)
				{
					IDDatabase._logFile.Add(new LogItem(EventLevel.ll_error, this, "#00CA - SaveIDTrasa(IDTrasa item)\r\n" + ex.Message));
				}
				throw;
			}
		}
	}
}
