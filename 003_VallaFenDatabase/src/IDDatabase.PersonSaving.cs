/*
 * Reads and writes person records and related rows in a SQL Server database through ADO.NET, as
 * part of the IDDatabase class. Each method that talks to the database opens its own SqlConnection
 * from _connectionString, runs one query or a short series of stored procedures, and closes it. No
 * connection or transaction is shared between methods. Most writes check the integer return value
 * of their stored procedure and turn a negative value into an exception built from
 * rsErrorProcedure2. The schema number in _version decides which columns and parameters exist, so
 * reads and writes of the same person must agree on it.
 */
using System;
using System.Text;
using RALLARIO.LogFile;
using VallaFen.Core;
using System.Data.SqlClient;
using System.Data;
using VallaFen.Utils;

namespace VallaFen.Database
{
	public partial class IDDatabase : ITranslatable
	{
		#region Public Methods
		/// <summary>
		/// Returns the active persons whose card number contains cardNo, each tied to a folder from
		/// the tree loaded at the start. The result is a new collection, so it may be empty but is
		/// not null; on failure the exception is logged and rethrown instead.
		/// </summary>
		public IDPersonCollection FindIDPerson(string cardNo)
		{
			if (_logFile != null)
				_logFile.Add(new LogItem(EventLevel.FullDebugInfo, this, "#0068 - FindIDPerson(string cardNo)"));

			IDPersonCollection result = new IDPersonCollection();
			{
				try
				{
					SqlConnection conn = new SqlConnection(_connectionString);
					SqlCommand cmd = conn.CreateCommand();

					// The folder tree is loaded once per call so each row's folder id can be
					// resolved in memory rather than with another query per row.
					IDFolderCollection strom = new IDFolderCollection();
					LoadIDStromCollection(strom);

					conn.Open();
					// Schemas above 62 hand the search to FindIDPersonByCardNo. Only column 0 is
					// read, as a person id, and each person is then built by GetIDPerson.
					if (_version > 62)
					{
						cmd.CommandText = "FindIDPersonByCardNo";
						cmd.Parameters.AddWithValue("@CardNo", cardNo);
						cmd.CommandType = CommandType.StoredProcedure;
						SqlDataReader sr = cmd.ExecuteReader();
						while (sr.Read())
						{
							var person = GetIDPerson(sr.GetInt32(0), false);
							// Here the looked-up folder is assigned without a null check, while
							// the query path below skips rows whose folder is not found.
							person.ParentFolder = strom.ItemId(person.IdFolder);
							result.Add(person);
						}
						sr.Close();
						cmd.Parameters.Clear();
					}
					else
					{
						// ii collects extra columns appended after Osoby.Funkce, which is column
						// 12, so the first extra column lands at index 13 and the reader below
						// depends on this order. Example: _version 50 gives ", Osoby.CardByte1,
						// Osoby.CardByte2, Osoby.Opravneni2, Zacatek", read as indexes 13 to 16.
						// _version 62 adds all three segments, read up to index 23.
						string ii = string.Empty;
						if (_version > 30)
						{
							ii = ", Osoby.CardByte1, Osoby.CardByte2, Osoby.Opravneni2";
						}
						if (_version > 44)
						{
							ii += ", Zacatek";
						}
						if (_version > 61)
						{
							ii += ", Opravneni3, Pohlavi, Poznamka, Text1, Text2, Cislo1, Cislo2";
						}
						// Below 59 the match is a plain LIKE. From 59 on, both sides are
						// lowercased and passed through RemoveDiacritics, so case and accents are
						// ignored; for example, cardNo "Ab1" becomes "%ab1%". The % on both ends
						// makes this a substring match, and a % or _ inside cardNo also acts as a
						// LIKE wildcard.
						if (_version < 59)
						{
							// Only rows with bit 0 of Priznaky clear in both Osoby and Karty are
							// kept. For a card with no matching person the left-joined
							// Osoby.Priznaky is NULL, the test is not true, and the row drops out.
							// A person with several matching cards yields one row per card.
							cmd.CommandText = string.Format("select IDOsoba, Jmeno, Prijmeni, Titul, OsobniCislo, IsNull(LoginJmeno, ''), Pracoviste, Expirace, ID_Uzel, Telefon, IsNull(Opravneni, 0), Osoby.Priznaky, Osoby.Funkce{0} from Karty left join Osoby on Karty.ID_Osoba=Osoby.IDOsoba where (Osoby.Priznaky & 0x1=0x0) and (Karty.Priznaky & 0x01 = 0x0) and (Karty.Cislo like @cardNo)", ii);
							cmd.Parameters.Add("@cardNo", SqlDbType.VarChar).Value = "%" + cardNo + "%";
						}
						else
						{
							cmd.CommandText = string.Format("select IDOsoba, Jmeno, Prijmeni, Titul, OsobniCislo, IsNull(LoginJmeno, ''), Pracoviste, Expirace, ID_Uzel, Telefon, IsNull(Opravneni, 0), Osoby.Priznaky, Osoby.Funkce{0} from Karty left join Osoby on Karty.ID_Osoba=Osoby.IDOsoba where (Osoby.Priznaky & 0x1=0x0) and (Karty.Priznaky & 0x01 = 0x0) and (lower(dbo.RemoveDiacritics(Karty.Cislo)) like @cardNo)", ii);
							cmd.Parameters.Add("@cardNo", SqlDbType.VarChar).Value = ("%" + cardNo + "%").ToLower().RemoveDiacritics();
						}

                        SqlDataReader dr = cmd.ExecuteReader();
                        while (dr.Read())
                        {
                            // Columns are read by position, so these indexes must follow the
                            // select list order above.
                            int IDOsoba = dr.GetInt32(0);
                            string jmeno = dr.GetString(1);
                            string prijmeni = dr.GetString(2);
                            string titul = dr.GetString(3);
                            string osCislo = dr.GetString(4);
                            string pracoviste = dr.GetString(6);
                            string login = "";
                            if (!dr.IsDBNull(5)) login = dr.GetString(5);
                            // A NULL Expirace yields 1 January 2004; LoginJmeno is already turned
                            // into '' by IsNull in the query.
                            DateTime expirace = new DateTime(2004, 1, 1);
                            if (!dr.IsDBNull(7)) expirace = dr.GetDateTime(7);
                            int idUzel = dr.GetInt32(8);
                            string telefon = dr.GetString(9);
                            int opravneni = dr.GetInt32(10);
                            int priznaky = dr.GetInt32(11);

                            int cardByte1 = 0;
                            int cardByte2 = 0;
                            int rights2 = 0;
                            // Indexes 13 to 15 exist only when the schema added them to ii;
                            // otherwise these values stay 0.
                            if (_version > 30)
                            {
                                cardByte1 = dr.GetInt32(13);
                                cardByte2 = dr.GetInt32(14);
                                rights2 = dr.GetInt32(15);
                            }
                            // Schemas up to 44 have no Zacatek column, so 1 January 2000 is used.
                            DateTime permissionValidFrom = new DateTime(2000, 1, 1);
                            if (_version > 44)
                            {
                                permissionValidFrom = dr.GetDateTime(16);
                            }

                            // These keep their zero or empty values when _version is 61 or less.
                            int rights3 = 0;
                            Genders gender = Genders.Unknown;
                            string note = string.Empty;
                            string text1 = string.Empty;
                            string text2 = string.Empty;
                            int int1 = 0;
                            int int2 = 0;

                            if (_version > 61)
                            {
                                rights3 = dr.GetInt32(17);
                                // Stored gender 1 maps to Man and 2 to Woman; any other value, 0
                                // included, maps to Unknown.
                                switch (dr.GetInt32(18))
                                {
                                    case 1:
                                        gender = Genders.Male;
                                        break;
                                    case 2:
                                        gender = Genders.Female;
                                        break;
                                    default:
                                        gender = Genders.Unknown;
                                        break;
                                }
                                note = dr.GetString(19);
                                text1 = dr.GetString(20);
                                text2 = dr.GetString(21);
                                int1 = dr.GetInt32(22);
                                int2 = dr.GetInt32(23);
                            }

                            // A row whose ID_Uzel has no folder in the loaded tree is skipped
                            // rather than added without a parent.
                            IDFolder zarazeni = strom.ItemId(idUzel);
                            if (zarazeni != null)
                            {
                                // Column 12, Osoby.Funkce, is read inline here; Telefon is set
                                // after construction because the constructor takes no phone.
                                IDPerson o = new IDPerson(zarazeni, IDOsoba, jmeno, prijmeni, titul, osCislo, login, pracoviste, expirace, opravneni, priznaky, dr.GetString(12), cardByte1, cardByte2, rights2, permissionValidFrom, rights3, gender, note, text1, text2, int1, int2);
                                o.Telephone = telefon;
                                result.Add(o);
                            }
                        }

                        dr.Close();
                    }
					conn.Close();
				}
				catch (Exception e)
				{
					// The message is logged at Error level and the plain throw keeps the original
					// exception and stack trace for the caller.
					if (_logFile != null)
						_logFile.Add(new LogItem(EventLevel.Error, this, "#0068 - FindIDPerson(string cardNo)\r\n" + e.Message));
					throw;
				}
			}
			return result;
		}

		/// <summary>
		/// Counts Osoby rows whose ID_Uzel equals the folder id, with no filter on Priznaky, so
		/// flagged persons are included and persons in deeper folders are not. The result stays -1
		/// only if the reader yields no row.
		/// </summary>
		public int GetPersonsCount(IDFolder item)
		{
			if (_logFile != null)
				_logFile.Add(new LogItem(EventLevel.FullDebugInfo, this, "#0069 - GetPersonsCount(IDStromItem item)"));

			int result = -1;
			{
				try
				{
					SqlConnection conn = new SqlConnection(_connectionString);
					SqlCommand cmd = new SqlCommand("select count(*) from Osoby where ID_Uzel = @idUzel", conn);
					cmd.Parameters.Add("@idUzel", SqlDbType.Int).Value = item.Id;

					conn.Open();
					SqlDataReader dr = cmd.ExecuteReader();
					if (dr.Read())
						result = dr.GetInt32(0);

					dr.Close();
					conn.Close();
				}
				catch (Exception e)
				{
					if (_logFile != null)
						_logFile.Add(new LogItem(EventLevel.Error, this, "#0069 - GetPersonsCount(IDStromItem item)\r\n" + e.Message));
					throw;
				}
			}
			return result;
		}

		/// <summary>
		/// True when at least one Uzly row with bit 0 of Priznaky clear has ID_Uzel equal to
		/// item.Id; rows with that bit set are ignored.
		/// </summary>
		public bool HasChildFolders(IDFolder item)
		{
			if (_logFile != null)
				_logFile.Add(new LogItem(EventLevel.FullDebugInfo, this, "#006A - HasChildFolders(IDStromItem item)"));

			bool result = false;
			{
				try
				{
					SqlConnection conn = new SqlConnection(_connectionString);
					SqlCommand cmd = new SqlCommand("select count(*) from Uzly where Priznaky & 0x01 = 0x00 AND ID_Uzel = @idUzel", conn);
					cmd.Parameters.Add("@idUzel", SqlDbType.Int).Value = item.Id;

					conn.Open();
					SqlDataReader dr = cmd.ExecuteReader();
					if (dr.Read())
						result = dr.GetInt32(0) > 0;

					dr.Close();
					conn.Close();
				}
				catch (Exception e)
				{
					if (_logFile != null)
						_logFile.Add(new LogItem(EventLevel.Error, this, "#006A - HasChildFolders(IDStromItem item)\r\n" + e.Message));
					throw;
				}
			}
			return result;
		}

		public void SaveIDPerson(IDPerson item)
		{
			if (_logFile != null)
				_logFile.Add(new LogItem(EventLevel.FullDebugInfo, this, "#006B - SaveIDPerson(IDPerson item)"));

			try
			{
				SqlConnection conn = new SqlConnection(_connectionString);
				SqlCommand cmd = new SqlCommand();
				cmd.Connection = conn;
				conn.Open();

				//FOTO
				cmd.CommandType = CommandType.StoredProcedure;

				Int32 ret;
				// Portrait procedures run only when PortraitChanged is set; otherwise the existing
				// IdPortrait is sent unchanged below.
				if (item.PortraitChanged)
				{
					cmd.Parameters.Add("@RETURN_VALUE", SqlDbType.Int).Direction = ParameterDirection.ReturnValue;

					// Removing a portrait calls DeleteFotka only when a stored id exists.
					// IdPortrait is then reset to 0, so @ID_Fotka below becomes NULL.
					if (item.Portrait == null)
					{
						if (item.IdPortrait != 0)
						{
							cmd.CommandType = CommandType.StoredProcedure;
							cmd.CommandText = "DeleteFotka";
							cmd.Parameters.Add("@IDFotka", SqlDbType.Int).Value = item.IdPortrait;

							cmd.ExecuteNonQuery();
							ret = (Int32)cmd.Parameters["@RETURN_VALUE"].Value;
							if (ret < 0)
							{
								conn.Close();
								throw new Exception(string.Format(rsErrorProcedure2, cmd.CommandText, ret));
							}

							item.IdPortrait = 0;
						}
					}
					else
					{
						// SaveFotka receives the current IdPortrait and the image, and its
						// non-negative return value becomes IdPortrait. Example: a return of 57
						// sets IdPortrait to 57, which is then sent as @ID_Fotka.
						cmd.CommandType = CommandType.StoredProcedure;
						cmd.CommandText = "SaveFotka";
						cmd.Parameters.Add("@IDFotka", SqlDbType.Int).Value = item.IdPortrait;
						cmd.Parameters.Add("@Foto", SqlDbType.Image).Value = item.Portrait;
						cmd.ExecuteNonQuery();
						ret = (Int32)cmd.Parameters["@RETURN_VALUE"].Value;
						if (ret < 0)
						{
							conn.Close();
							throw new Exception(string.Format(rsErrorProcedure2, cmd.CommandText, ret));
						}

						item.IdPortrait = ret;
					}
				}

				// Clearing drops the portrait parameters and the old return-value parameter. The
				// command keeps its StoredProcedure type and its open connection.
				cmd.Parameters.Clear();
				cmd.CommandText = "SaveOsoba";
				cmd.Parameters.Add("@RETURN_VALUE", SqlDbType.Int).Direction = ParameterDirection.ReturnValue;
				cmd.Parameters.Add("@IDOsoba", SqlDbType.Int).Value = item.Id;
				cmd.Parameters.Add("@ID_Uzel", SqlDbType.Int).Value = item.ParentFolder.Id;
				if (item.LoginName != "")
					cmd.Parameters.Add("@LoginJmeno", SqlDbType.VarChar).Value = item.LoginName;
				else
					cmd.Parameters.Add("@LoginJmeno", SqlDbType.VarChar).Value = System.DBNull.Value; //pokud je login prázdný tak je to NULL ve smyslu NULL
				cmd.Parameters.Add("@LoginHeslo", SqlDbType.VarChar).Value = item.LoginPassword;
				cmd.Parameters.Add("@Jmeno", SqlDbType.VarChar).Value = item.Name;
				cmd.Parameters.Add("@Prijmeni", SqlDbType.VarChar).Value = item.Family;
				cmd.Parameters.Add("@RodnePrijmeni", SqlDbType.VarChar).Value = item.Surname;
				cmd.Parameters.Add("@Titul", SqlDbType.VarChar).Value = item.Title;
				cmd.Parameters.Add("@PIN", SqlDbType.VarChar).Value = item.Pin;
				cmd.Parameters.Add("@Pracoviste", SqlDbType.VarChar).Value = item.Workplace;
				cmd.Parameters.Add("@Funkce", SqlDbType.VarChar).Value = item.WorkFunction;
				cmd.Parameters.Add("@OsobniCislo", SqlDbType.VarChar).Value = item.PersonalNumber;
				cmd.Parameters.Add("@Telefon", SqlDbType.VarChar).Value = item.Telephone;
				cmd.Parameters.Add("@Mobil", SqlDbType.VarChar).Value = item.Mobile;
				cmd.Parameters.Add("@EMail", SqlDbType.VarChar).Value = item.EMail;
				cmd.Parameters.Add("@KlicHR1", SqlDbType.VarChar).Value = item.HRKey1;
				cmd.Parameters.Add("@KlicHR2", SqlDbType.VarChar).Value = item.HRKey2;
				cmd.Parameters.Add("@Priznaky", SqlDbType.VarChar).Value = item.Flags;
				cmd.Parameters.Add("@Opravneni", SqlDbType.VarChar).Value = item.Rights;
				cmd.Parameters.Add("@Expirace", SqlDbType.DateTime).Value = item.CardExp;
				cmd.Parameters.Add("@ID_USR", SqlDbType.Int).Value = LoggedInUser.Id;
				// Parameters are added per schema and must match that schema's SaveOsoba
				// signature; the thresholds 30, 44 and 61 mirror the columns read in FindIDPerson.
				if (_version > 30)
				{
					cmd.Parameters.AddWithValue("@CardByte1", item.CardByte1);
					cmd.Parameters.AddWithValue("@CardByte2", item.CardByte2);
					cmd.Parameters.AddWithValue("@Opravneni2", item.Rights2);
				}
				if (_version > 44)
				{
					cmd.Parameters.AddWithValue("@Zacatek", item.PermissionValidFrom);
				}

				if (_version > 61)
				{
					cmd.Parameters.AddWithValue("@Opravneni3", item.Rights3);
					cmd.Parameters.AddWithValue("@Pohlavi", (int)item.Gender);
					cmd.Parameters.AddWithValue("@Poznamka", item.Note);
					cmd.Parameters.AddWithValue("@Text1", item.Text1);
					cmd.Parameters.AddWithValue("@Text2", item.Text2);
					cmd.Parameters.AddWithValue("@Cislo1", item.Int1);
					cmd.Parameters.AddWithValue("@Cislo2", item.Int2);
				}

				// Only schemas above 68 take GDPR values. AddWithValue with a null value would
				// leave the parameter unsent, so a missing value goes as DBNull and is stored as
				// an explicit NULL.
				if (_version > 68)
				{
					if (item.GDPR_Agreement == null)
						cmd.Parameters.AddWithValue("@GDPR_Souhlas", DBNull.Value);
					else
						cmd.Parameters.AddWithValue("@GDPR_Souhlas", item.GDPR_Agreement);

					if (item.GDPR_Email == null)
						cmd.Parameters.AddWithValue("@GDPR_Email", DBNull.Value);
					else
						cmd.Parameters.AddWithValue("@GDPR_Email", item.GDPR_Email);
				}
				
				// An IdPortrait of 0 or less is sent as NULL, so the person row never points at
				// portrait 0.
				if (item.IdPortrait > 0)
					cmd.Parameters.Add("@ID_Fotka", SqlDbType.Int).Value = item.IdPortrait;
				else
					cmd.Parameters.Add("@ID_Fotka", SqlDbType.Int).Value = DBNull.Value;

				cmd.ExecuteNonQuery();

				// The return value can be read only after ExecuteNonQuery has run. A negative
				// value means failure; otherwise it is the person id.
				ret = (Int32)cmd.Parameters["@RETURN_VALUE"].Value;
				conn.Close();
				if (ret < 0)
					throw new Exception(string.Format(rsErrorProcedure2, cmd.CommandText, ret));

				// item.Id is overwritten with the returned id before LoadIDPerson receives the
				// item.
				item.Id = ret;
				LoadIDPerson(item);
			}
			catch (Exception e)
			{
				if (_logFile != null)
					_logFile.Add(new LogItem(EventLevel.Error, this, "#006B - SaveIDPerson(IDPerson item)\r\n" + e.Message));
				throw;
			}
		}

		/// <summary>
		/// Sends the person's id and the id of its current ParentFolder to MoveOsoba, so
		/// ParentFolder must be set to the target before calling. The item itself is not changed
		/// here.
		/// </summary>
		public void MoveIDPerson(IDPerson item)
		{
			if (_logFile != null)
				_logFile.Add(new LogItem(EventLevel.FullDebugInfo, this, "#006C - MoveIDPerson(IDPerson item)"));

			try
			{
				SqlConnection conn = new SqlConnection(_connectionString);
				SqlCommand cmd = new SqlCommand();
				cmd.Connection = conn;
				conn.Open();

				cmd.CommandType = CommandType.StoredProcedure;
				cmd.Parameters.Add("@RETURN_VALUE", SqlDbType.Int).Direction = ParameterDirection.ReturnValue;
				cmd.CommandText = "MoveOsoba";
				cmd.Parameters.Add("@IDOsoba", SqlDbType.Int).Value = item.Id;
				cmd.Parameters.Add("@ID_Uzel", SqlDbType.Int).Value = item.ParentFolder.Id;
				cmd.Parameters.Add("@ID_USR", SqlDbType.Int).Value = LoggedInUser.Id;
				cmd.ExecuteNonQuery();
				Int32 ret = (Int32)cmd.Parameters["@RETURN_VALUE"].Value;
				conn.Close();
				if (ret < 0)
					throw new Exception(string.Format(rsErrorProcedure2, cmd.CommandText, ret));
			}
			catch (Exception e)
			{
				if (_logFile != null)
					_logFile.Add(new LogItem(EventLevel.Error, this, "#006C - MoveIDPerson(IDPerson item)\r\n" + e.Message));
				throw;
			}
		}

		public void DeleteIDPerson(int idPerson)
		{
			if (_logFile != null)
				_logFile.Add(new LogItem(EventLevel.FullDebugInfo, this, "#006D - DeleteIDPerson(int idPerson)"));

			try
			{
				SqlConnection conn = new SqlConnection(_connectionString);
				SqlCommand cmd = new SqlCommand();
				cmd.Connection = conn;
				conn.Open();

				cmd.CommandType = CommandType.StoredProcedure;
				cmd.Parameters.Add("@RETURN_VALUE", SqlDbType.Int).Direction = ParameterDirection.ReturnValue;
				cmd.CommandText = "DeleteOsoba";
				cmd.Parameters.Add("@IDOsoba", SqlDbType.Int).Value = idPerson;
				cmd.Parameters.Add("@ID_USR", SqlDbType.Int).Value = LoggedInUser.Id;
				cmd.ExecuteNonQuery();
				Int32 ret = (Int32)cmd.Parameters["@RETURN_VALUE"].Value;
				conn.Close();
				if (ret < 0)
					throw new Exception(string.Format(rsErrorProcedure2, cmd.CommandText, ret));
			}
			catch (Exception e)
			{
				if (_logFile != null)
					_logFile.Add(new LogItem(EventLevel.Error, this, "#006D - DeleteIDPerson(IDPerson item)\r\n" + e.Message));
				throw;
			}
		}

		/// <summary>
		/// Forwards item.Id to the int overload, which does the logging. The catch only rethrows
		/// unchanged.
		/// </summary>
		public void DeleteIDPerson(IDPerson item)
		{
			try
			{
				DeleteIDPerson(item.Id);
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// Links the person and the group by their Id values through SaveOsoby_PristSkupiny. A
		/// negative return value becomes an exception.
		/// </summary>
		public void SaveIDPersonIDGroupRelation(IDPerson person, IDAccessGroup group)
		{
			if (_logFile != null)
				_logFile.Add(new LogItem(EventLevel.FullDebugInfo, this, "#006E - SaveIDPersonIDGroupRelation(IDPerson person, IDAccessGroup group)"));

			try
			{
				SqlConnection conn = new SqlConnection(_connectionString);
				SqlCommand cmd = new SqlCommand();
				cmd.Connection = conn;
				conn.Open();

				cmd.CommandType = CommandType.StoredProcedure;
				cmd.Parameters.Add("@RETURN_VALUE", SqlDbType.Int).Direction = ParameterDirection.ReturnValue;
				cmd.CommandText = "SaveOsoby_PristSkupiny";
				cmd.Parameters.Add("@ID_Osoba", SqlDbType.Int).Value = person.Id;
				cmd.Parameters.Add("@ID_PristSkupina", SqlDbType.Int).Value = group.Id;
				cmd.Parameters.Add("@ID_USR", SqlDbType.Int).Value = LoggedInUser.Id;
				cmd.ExecuteNonQuery();
				Int32 ret = (Int32)cmd.Parameters["@RETURN_VALUE"].Value;
				conn.Close();
				if (ret < 0)
					throw new Exception(string.Format(rsErrorProcedure2, cmd.CommandText, ret));
			}
			catch (Exception e)
			{
				if (_logFile != null)
					_logFile.Add(new LogItem(EventLevel.Error, this, "#006E - SaveIDPersonIDGroupRelation(IDPerson person, IDAccessGroup group)\r\n" + e.Message));
				throw;
			}
		}

		/// <summary>
		/// Removes the person–group link through DeleteOsoby_PristSkupiny, using the same
		/// parameters as SaveIDPersonIDGroupRelation.
		/// </summary>
		public void DeleteIDPersonIDGroupRelation(IDPerson person, IDAccessGroup group)
		{
			if (_logFile != null)
				_logFile.Add(new LogItem(EventLevel.FullDebugInfo, this, "#006F - DeleteIDPersonIDGroupRelation(IDPerson person, IDAccessGroup group)"));

			try
			{
				SqlConnection conn = new SqlConnection(_connectionString);
				SqlCommand cmd = new SqlCommand();
				cmd.Connection = conn;
				conn.Open();

				cmd.CommandType = CommandType.StoredProcedure;
				cmd.Parameters.Add("@RETURN_VALUE", SqlDbType.Int).Direction = ParameterDirection.ReturnValue;
				cmd.CommandText = "DeleteOsoby_PristSkupiny";
				cmd.Parameters.Add("@ID_Osoba", SqlDbType.Int).Value = person.Id;
				cmd.Parameters.Add("@ID_PristSkupina", SqlDbType.Int).Value = group.Id;
				cmd.Parameters.Add("@ID_USR", SqlDbType.Int).Value = LoggedInUser.Id;
				cmd.ExecuteNonQuery();
				Int32 ret = (Int32)cmd.Parameters["@RETURN_VALUE"].Value;
				conn.Close();
				if (ret < 0)
					throw new Exception(string.Format(rsErrorProcedure2, cmd.CommandText, ret));
			}
			catch (Exception e)
			{
				if (_logFile != null)
					_logFile.Add(new LogItem(EventLevel.Error, this, "#006F - DeleteIDPersonIDGroupRelation(IDPerson person, IDAccessGroup group)\r\n" + e.Message));
				throw;
			}
		}

		/// <summary>
		/// Passes only the person id, with no group, to ReleaseOsoby_PristSkupiny, plus the
		/// logged-in user's id.
		/// </summary>
		public void ReleaseAccessGroups(IDPerson person)
		{
			if (_logFile != null)
				_logFile.Add(new LogItem(EventLevel.FullDebugInfo, this, "#0070 - ReleaseAccessGroups(IDPerson person)"));

			try
			{
				SqlConnection conn = new SqlConnection(_connectionString);
				SqlCommand cmd = new SqlCommand();
				cmd.Connection = conn;
				conn.Open();

				cmd.CommandType = CommandType.StoredProcedure;
				cmd.Parameters.Add("@RETURN_VALUE", SqlDbType.Int).Direction = ParameterDirection.ReturnValue;
				cmd.CommandText = "ReleaseOsoby_PristSkupiny";
				cmd.Parameters.Add("@ID_Osoba", SqlDbType.Int).Value = person.Id;
				cmd.Parameters.Add("@ID_USR", SqlDbType.Int).Value = LoggedInUser.Id;
				cmd.ExecuteNonQuery();
				Int32 ret = (Int32)cmd.Parameters["@RETURN_VALUE"].Value;
				conn.Close();
				if (ret < 0)
					throw new Exception(string.Format(rsErrorProcedure2, cmd.CommandText, ret));
			}
			catch (Exception e)
			{
				if (_logFile != null)
					_logFile.Add(new LogItem(EventLevel.Error, this, "#0070 - ReleaseAccessGroups(IDPerson person)\r\n" + e.Message));
				throw;
			}
		}

		public void SaveNavstevaIntoArchiv(int idPerson, int idCard, IDCardCode cardCode, int hwController, int idEvent, int cause, string description)
		{
			if (_logFile != null)
				_logFile.Add(new LogItem(EventLevel.FullDebugInfo, this, "#0071 - SaveNavstevaIntoArchiv(int idPerson, int idCard, IDCardCode cardCode, int hwController, int idEvent, int cause, string description)"));

			try
			{
				SqlConnection conn = new SqlConnection(_connectionString);
				SqlCommand cmd = new SqlCommand();
				cmd.Connection = conn;
				conn.Open();

				cmd.CommandType = CommandType.StoredProcedure;
				cmd.Parameters.Add("@RETURN_VALUE", SqlDbType.Int).Direction = ParameterDirection.ReturnValue;
				cmd.CommandText = "SaveNavstevaIntoArchiv";

				cmd.Parameters.Add("@ID_Osoba", SqlDbType.Int).Value = idPerson;
				cmd.Parameters.Add("@ID_Karta", SqlDbType.Int).Value = idCard;
				cmd.Parameters.Add("@HWRidiciModul", SqlDbType.Int).Value = hwController;
				cmd.Parameters.Add("@KodKarty", SqlDbType.VarChar).Value = cardCode.ToString();
				cmd.Parameters.Add("@KodUdalosti", SqlDbType.Int).Value = idEvent;
				cmd.Parameters.Add("@Duvod", SqlDbType.Int).Value = cause;
				cmd.Parameters.Add("@Poznamka", SqlDbType.VarChar).Value = description;

				cmd.ExecuteNonQuery();
				Int32 ret = (Int32)cmd.Parameters["@RETURN_VALUE"].Value;
				conn.Close();
				if (ret < 0)
					throw new Exception(string.Format(rsErrorProcedure2, cmd.CommandText, ret));
			}
			catch (Exception e)
			{
				if (_logFile != null)
					_logFile.Add(new LogItem(EventLevel.Error, this, "#0071 - SaveNavstevaIntoArchiv(int idPerson, int idCard, IDCardCode cardCode, int hwController, int idEvent, int cause, string description)\r\n" + e.Message));
				throw;
			}
		}

		public void InsertArchiv2(int systemId, int readerAddress, string cardCode, int eventId, int reason)
		{
			if (_logFile != null)
				_logFile.Add(new LogItem(EventLevel.FullDebugInfo, this, "#0072 - InsertArchiv2(int systemId, int readerAddress, string cardCode, int eventId, int reason)"));
			{
				try
				{
					SqlConnection conn = new SqlConnection(_connectionString);
					SqlCommand cmd = new SqlCommand();
					cmd.Connection = conn;
					conn.Open();

					cmd.CommandType = CommandType.StoredProcedure;
					cmd.CommandText = "InsertArchiv2";

					cmd.Parameters.AddWithValue("@HWRidiciModul", systemId);
					cmd.Parameters.AddWithValue("@HWSitovyModul", readerAddress);
					cmd.Parameters.AddWithValue("@KodKarty", cardCode);
					cmd.Parameters.AddWithValue("@KodUdalosti", eventId);
					cmd.Parameters.AddWithValue("@Duvod", reason);

					cmd.ExecuteNonQuery();
					conn.Close();
				}
				catch (Exception e)
				{
					if (_logFile != null)
						_logFile.Add(new LogItem(EventLevel.Error, this, "#0072 - InsertArchiv2(int systemId, int readerAddress, string cardCode, int eventId, int reason)\r\n" + e.Message));
					throw;
				}
			}
		}
		#endregion
	}
}
