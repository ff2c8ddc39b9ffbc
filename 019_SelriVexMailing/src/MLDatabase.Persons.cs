/*
 * Fills an IDPerson from the Osoby data for one id. It chooses between two read paths by the
 * schema version in _version, which Open sets. Above version 62 it calls the LoadIDPerson stored
 * procedure and reads a fixed column layout. At 62 or below it builds a select whose column list
 * grows with the version, and reads only the ordinals that list contains. Both paths set Id to 0
 * when no row matches, then optionally load the portrait bytes from Fotky and the parent folder
 * through LoadIDStromItem. GetIDPerson wraps this for callers that hold only an id.
 */
using System;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using VallaFen.Core;

namespace SelriVex.Mailing
{
    public partial class MLDatabase
    {
        /// <summary>
        /// Loads the specified IDPerson
        /// </summary>
        /// <param name="id">Id of the person</param>
        /// <param name="loadPortrait">Indicates whether to load the photo</param>
        /// <param name="loadParentFolder">Indicates whether to load corresponding folder</param>
        /// <returns>Record from the database parsed as an <c>IDPerson</c> item</returns>
        internal IDPerson GetIDPerson(int id, bool loadPortrait, bool loadParentFolder, bool loadAccessGroups)
        {
            // A new object is created and only its Id is set before loading. If no row matches,
            // the caller gets this object back with Id 0 rather than null, so callers must test Id
            // instead of checking for null.
            IDPerson retVal = new IDPerson();
            retVal.Id = id;
            try
            {
                LoadIDPerson(retVal, loadPortrait, loadParentFolder, loadAccessGroups);
            }
            catch
            {
                // The bare throw rethrows unchanged. A SqlException or a cast error raised while
                // loading reaches the caller with its original stack trace.
                throw;
            }
            return retVal;
        }

        /// <summary>
        /// Loads the specified IDPerson
        /// </summary>
        /// <param name="item">The IDPerson (person) to load.</param>
        /// <param name="loadPortrait">Indicates whether to load the photo.</param>
        /// <param name="loadParentFolder">Indicates whether to load corresponding folder.</param>
        public void LoadIDPerson(IDPerson item, bool loadPortrait, bool loadParentFolder, bool loadAccessGroups)
        {
                try
                {
                    // Each call opens its own connection and disposes it at the end of the using
                    // block, including when a read throws.
                    using (SqlConnection sqlconnection = new SqlConnection(_connectionString))
                    {
                        SqlCommand sqlcommand = sqlconnection.CreateCommand();
                        sqlconnection.Open();
                        // Schema versions above 62 use the stored procedure, whose result always
                        // has columns up to ordinal 30. Versions of 62 or below fall through to
                        // the hand-built select further down.
                        if (_version > 62)
                        {
                            sqlcommand.CommandText = "LoadIDPerson";
                            sqlcommand.Parameters.AddWithValue("@IDOsoba", item.Id);
                            sqlcommand.CommandType = System.Data.CommandType.StoredProcedure;
                            // Values are read by position, not by name. Every ordinal below must
                            // match the procedure's column order exactly, and only the first row
                            // is used.
                            SqlDataReader sqlreader = sqlcommand.ExecuteReader();
                            if (sqlreader.Read())
                            {
                                // Reset fields
                                if (sqlreader.IsDBNull(0))
                                    item.LoginName = "";
                                else
                                    item.LoginName = sqlreader.GetString(0);
                                // Only the two login columns are checked for NULL. A NULL in any
                                // other column read with GetString or GetInt32 throws, and the
                                // outer catch passes that exception on.
                                if (sqlreader.IsDBNull(1))
                                    item.LoginPassword = "";
                                else
                                    item.LoginPassword = sqlreader.GetString(1);
                                
                                item.Name = sqlreader.GetString(2);
                                item.Family = sqlreader.GetString(3);
                                item.Surname = sqlreader.GetString(4);
                                item.Title = sqlreader.GetString(5);
                                item.Pin = sqlreader.GetString(6);
                                item.Workplace = sqlreader.GetString(7);
                                item.WorkFunction = sqlreader.GetString(8);
                                item.PersonalNumber = sqlreader.GetString(9);
                                item.Telephone = sqlreader.GetString(10);
                                item.Mobile = sqlreader.GetString(11);
                                item.EMail = sqlreader.GetString(12);
                                item.HRKey1 = sqlreader.GetInt32(13);
                                item.HRKey2 = sqlreader.GetInt32(14);
                                item.Flags = sqlreader.GetInt32(15);
                                item.Rights = sqlreader.GetInt32(16);
                                // A NULL portrait id becomes 0. The portrait step below reads 0 as
                                // "no photo" and skips the Fotky query.
                                if (!sqlreader.IsDBNull(17))
                                    item.IdPortrait = sqlreader.GetInt32(17);
                                else
                                    item.IdPortrait = 0;
                                // A NULL card expiry is replaced by a fixed fallback date instead
                                // of being left unset.
                                if (!sqlreader.IsDBNull(18))
                                    item.CardExp = sqlreader.GetDateTime(18);
                                else
                                    item.CardExp = new DateTime(2004, 1, 1);
                                item.IdFolder = sqlreader.GetInt32(19);

                                item.CardByte1 = sqlreader.GetInt32(20);
                                item.CardByte2 = sqlreader.GetInt32(21);
                                item.Rights2 = sqlreader.GetInt32(22);
                                item.PermissionValidFrom = sqlreader.GetDateTime(23);
                                item.Rights3 = sqlreader.GetInt32(24);

                                // Gender is stored as a number. 1 maps to Male, 2 maps to Female,
                                // and any other value, for example 0 or 3, maps to Unknown.
                                int genderNumber = sqlreader.GetInt32(25);
                                switch (genderNumber)
                                {
                                    case 1:
                                        item.Gender = IDPerson.Genders.Male;
                                        break;
                                    case 2:
                                        item.Gender = IDPerson.Genders.Female;
                                        break;
                                    default:
                                        item.Gender = IDPerson.Genders.Unknown;
                                        break;
                                }

                                item.Note = sqlreader.GetString(26);
                                item.Text1 = sqlreader.GetString(27);
                                item.Text2 = sqlreader.GetString(28);
                                item.Int1 = sqlreader.GetInt32(29);
                                item.Int2 = sqlreader.GetInt32(30);

                                // Above version 68 the procedure adds a Guid and two nullable GDPR
                                // timestamps at ordinals 31 to 33. A NULL timestamp is skipped, so
                                // the item keeps whatever value it already held for that field.
                                if (_version > 68)
                                {
                                    item.Guid = sqlreader.GetGuid(31);
                                    if (!sqlreader.IsDBNull(32))
                                    {
                                        item.GDPR_Agreement = sqlreader.GetDateTime(32);
                                    }
                                    if (!sqlreader.IsDBNull(33))
                                    {
                                        item.GDPR_Email = sqlreader.GetDateTime(33);
                                    }
                                }
                            }
                            else
                            {
                                item.Id = 0;	// If not found, mark as deleted
                            }
                            // The reader must be closed before the same connection runs another
                            // command. Unless multiple active result sets are enabled in the
                            // connection string, ExecuteScalar below would fail while this reader
                            // is still open.
                            sqlreader.Close();
                            // Clearing the parameters means the photo query carries only @IDFotka,
                            // not the procedure's @IDOsoba.
                            sqlcommand.Parameters.Clear();
                            if (loadPortrait && item.IdPortrait > 0)
                            {
                                // The same command object is switched back to plain text for the
                                // Fotky lookup. ExecuteScalar returns the first column of the
                                // first row, which is cast to a byte array for Portrait.
                                sqlcommand.CommandType = System.Data.CommandType.Text;
                                sqlcommand.CommandText = "select Foto from Fotky where IDFotka=@IDFotka";
                                sqlcommand.Parameters.AddWithValue("@IDFotka", item.IdPortrait);
                                item.Portrait = (byte[])sqlcommand.ExecuteScalar();
                            }
                        }
                        else
                        {
                            // Select agrument depends on the version
                            string s = string.Empty;
                            // The column list grows in steps, and the reads below use the same
                            // thresholds, so they never ask for an ordinal the select left out.
                            // For example, at version 50 s becomes ", CardByte1, CardByte2,
                            // Opravneni2, Zacatek", which supplies ordinals 20 to 23.
                            if (_version > 30)
                                s = ", CardByte1, CardByte2, Opravneni2";
                            if (_version > 44)
                                s += ", Zacatek";
                            if (_version > 61)
                                s += ", Opravneni3, Pohlavi, Poznamka, Text1, Text2, Cislo1, Cislo2";


                            // {0} receives the version-dependent columns and {1} the integer id.
                            // The IsNull wrappers turn NULL HR keys, rights and folder into 0, so
                            // the GetInt32 calls at those ordinals can read them.
                            sqlcommand.CommandText = string.Format("select LoginJmeno, LoginHeslo, Jmeno, Prijmeni, RodnePrijmeni, Titul, PIN, Pracoviste, Funkce, OsobniCislo, "
                                + "Telefon, Mobil, EMail, IsNull(KlicHR1,0), IsNull(KlicHR2,0), Priznaky, IsNull(Opravneni,0), ID_Fotka, Expirace, IsNull(ID_Uzel,0){0} from Osoby where IDOsoba={1}", s, item.Id);
                            // A new SqlCommand is built on the same connection with the formatted
                            // text and replaces the earlier one held in sqlcommand.
                            sqlcommand = new SqlCommand(sqlcommand.CommandText, sqlconnection);
                            SqlDataReader sqlreader = sqlcommand.ExecuteReader();
                            if (sqlreader.Read())
                            {
                                // Reset fields
                                if (sqlreader.IsDBNull(0))
                                    item.LoginName = "";
                                else
                                    item.LoginName = sqlreader.GetString(0);
                                if (sqlreader.IsDBNull(1))
                                    item.LoginPassword = "";
                                else
                                    item.LoginPassword = sqlreader.GetString(1);
                                item.Name = sqlreader.GetString(2);
                                item.Family = sqlreader.GetString(3);
                                item.Surname = sqlreader.GetString(4);
                                item.Title = sqlreader.GetString(5);
                                item.Pin = sqlreader.GetString(6);
                                item.Workplace = sqlreader.GetString(7);
                                item.WorkFunction = sqlreader.GetString(8);
                                item.PersonalNumber = sqlreader.GetString(9);
                                item.Telephone = sqlreader.GetString(10);
                                item.Mobile = sqlreader.GetString(11);
                                item.EMail = sqlreader.GetString(12);
                                item.HRKey1 = sqlreader.GetInt32(13);
                                item.HRKey2 = sqlreader.GetInt32(14);
                                item.Flags = sqlreader.GetInt32(15);
                                item.Rights = sqlreader.GetInt32(16);
                                if (!sqlreader.IsDBNull(17))
                                    item.IdPortrait = sqlreader.GetInt32(17);
                                else
                                    item.IdPortrait = 0;
                                if (!sqlreader.IsDBNull(18))
                                    item.CardExp = sqlreader.GetDateTime(18);
                                else
                                    item.CardExp = new DateTime(2004, 1, 1);
                                item.IdFolder = sqlreader.GetInt32(19);
                                // These guards mirror the thresholds used to build the select. At
                                // version 62 all three pass, and the layout matches the procedure
                                // path up to ordinal 30.
                                if (_version > 30)
                                {
                                    item.CardByte1 = sqlreader.GetInt32(20);
                                    item.CardByte2 = sqlreader.GetInt32(21);
                                    item.Rights2 = sqlreader.GetInt32(22);
                                }
                                if (_version > 44)
                                {
                                    item.PermissionValidFrom = sqlreader.GetDateTime(23);
                                }
                                if (_version > 61)
                                {
                                    item.Rights3 = sqlreader.GetInt32(24);
                                    int genderNumber = sqlreader.GetInt32(25);
                                    switch (genderNumber)
                                    {
                                        case 1:
                                            item.Gender = IDPerson.Genders.Male;
                                            break;
                                        case 2:
                                            item.Gender = IDPerson.Genders.Female;
                                            break;
                                        default:
                                            item.Gender = IDPerson.Genders.Unknown;
                                            break;
                                    }
                                    item.Note = sqlreader.GetString(26);
                                    item.Text1 = sqlreader.GetString(27);
                                    item.Text2 = sqlreader.GetString(28);
                                    item.Int1 = sqlreader.GetInt32(29);
                                    item.Int2 = sqlreader.GetInt32(30);
                                }
                            }
                            else
                            {
                                // On either path a missing row sets Id to 0 so callers can tell
                                // it was not found.
                                item.Id = 0;	// If not found, mark as deleted
                            }
                            sqlreader.Close();
                            // On schema versions up to 62 the portrait is loaded here; the
                            // procedure path loads it above, and IdPortrait 0
                            // means there is no photo.
                            if (loadPortrait)
                            {
                                if (item.IdPortrait > 0)
                                {
                                    sqlcommand.CommandText = "select Foto from Fotky where IDFotka=" + item.IdPortrait.ToString();
                                    // This runs on the command that executed the select, now with
                                    // the Fotky query text. The reader has already been closed
                                    // above, so the connection is free for this query.
                                    item.Portrait = (byte[])sqlcommand.ExecuteScalar();
                                }
                            }
                        }
                        // This runs on both paths after the person read and uses IdFolder from
                        // ordinal 19. LoadIDStromItem opens a second connection while this one is
                        // still open, and returns null when no folder row exists.
                        if (loadParentFolder)
                        {
                            item.ParentFolder = LoadIDStromItem(item.IdFolder);
                        }
                        sqlconnection.Close();
                    }
                }
                catch (Exception)
                {
                    throw;
                }
        }
    }
}
