/*
 * Exports, anonymizes and scrubs personal data held in the database. Export runs a Footprint's
 * query for one person and writes either one file per row of binary data or a single CSV.
 * Anonymize calls DeleteIDPerson, then runs every statement from AnonymizeCommands with @IDGdpr
 * set to 0, the IDOsoba of the placeholder person that CreateGDPRAgent inserts, and finally
 * deletes the person's Osoby row. AnonymizeForInternalUse instead rewrites the whole database,
 * replacing names and deleting photos, camera and attendance rows, by running a go-separated
 * script batch by batch.
 */
using System;
using System.Linq;
using System.Data.SqlClient;
using System.Globalization;
using System.IO;
using System.Text;
using System.Collections.Generic;
using System.Collections.Specialized;
using VallaFen.Core;

namespace VallaFen.Database
{
    public partial class IDDatabase
    {
        public void Export(int idPerson, Footprint footprint, string folderPath)
        {
            try
            {
                using (SqlConnection conn = new SqlConnection(_connectionString))
                {
                    using (SqlCommand comm = conn.CreateCommand())
                    {
                        // @IDOsoba is bound before the query text is set, so the footprint's query
                        // can refer to it. CommandTimeout 0 removes the time limit for long
                        // exports.
                        comm.Parameters.AddWithValue("@IDOsoba", idPerson);
                        comm.CommandText = footprint.Query;
                        comm.CommandTimeout = 0;

                        if (footprint.IsBinary)
                        {
                            // Binary footprints treat Path as a subfolder under folderPath, which
                            // is created when missing.
                            string path = folderPath + Path.DirectorySeparatorChar + footprint.Path;
                            if (!Directory.Exists(path))
                            {
                                Directory.CreateDirectory(path);
                            }

                            conn.Open();
                            SqlDataReader dataReader = comm.ExecuteReader();

                            while (dataReader.Read())
                            {
                                // Each row supplies a bigint id in column 0 and a name in column
                                // 1. The file is named with the id, a dash and the name passed
                                // through ToValidFileName, so a row with id 42 produces a file
                                // starting "42-". FileMode.Create overwrites an existing file of
                                // that name.
                                string fileName = dataReader.GetInt64(0).ToString() + "-" + dataReader.GetString(1).ToValidFileName();

                                FileStream file = new FileStream(path + Path.DirectorySeparatorChar + fileName, FileMode.Create);
                                // Column 2 must hold non-NULL binary data for this cast to
                                // succeed; its bytes are written whole.
                                byte[] data = (byte[])dataReader.GetValue(2);
                                file.Write(data, 0, data.Length);
                                file.Close();
                            }

                            dataReader.Close();
                            conn.Close();
                        }
                        else
                        {
                            conn.Open();
                            // Text footprints treat Path as a file name under folderPath. Append
                            // is false, so an existing file is overwritten, and Encoding.UTF8
                            // writes a byte-order mark first.
                            StreamWriter file = new StreamWriter(folderPath + Path.DirectorySeparatorChar + footprint.Path, false, Encoding.UTF8, 1024);

                            SqlDataReader dataReader = comm.ExecuteReader();
                            List<string> line = new List<string>();

                            // Column names are available as soon as the reader is open, so the
                            // header line is written even when the query returns no rows.
                            for (int index = 0; index < dataReader.FieldCount; index++)
                            {
                                line.Add(dataReader.GetName(index));
                            }

                            file.WriteLine(line.ToCsvLine());

                            while (dataReader.Read())
                            {
                                line = new List<string>();

                                object[] fields = new object[dataReader.FieldCount];
                                dataReader.GetValues(fields);

                                for (int index = 0; index < fields.Length; index++)
                                {
                                    // Strings are written as they are. DateTime values use
                                    // yyyy-MM-ddTHH:mm:ss with the invariant culture, so the text
                                    // does not depend on regional settings. Everything else goes
                                    // through ToString, which turns a NULL (DBNull) into an empty
                                    // field.
                                    if (fields[index] is string)
                                    {
                                        line.Add((string)fields[index]);
                                    }
                                    else if (fields[index] is DateTime)
                                    {
                                        line.Add(((DateTime)fields[index]).ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture));
                                    }
                                    else
                                    {
                                        line.Add(fields[index].ToString());
                                    }
                                }
                                file.WriteLine(line.ToCsvLine());
                            }

                            dataReader.Close();
                            file.Close();
                            conn.Close();
                        }
                    }
                }
            }
            catch
            {
                throw;
            }
        }

        public void CreateGDPRAgent()
        {
            try
            {
                // Runs only for schema versions above 68; older databases are left unchanged. The
                // placeholder person gets IDOsoba 0 and surname 'anonym'.
                if (_version > 68)
                {
                    using (SqlConnection conn = new SqlConnection(_connectionString))
                    {
                        using (SqlCommand comm = conn.CreateCommand())
                        {
                            conn.Open();

                            // check existence
                            comm.CommandText = @"select [IDOsoba] from [Osoby] where [IDOsoba] = 0";
                            object result = comm.ExecuteScalar();

                            // ExecuteScalar returns null when no row matches, so the placeholder
                            // is inserted at most once per database.
                            if (result == null)
                            {
                                // IDOsoba is an identity column, so the explicit value 0 can be
                                // inserted only while identity_insert is on. It is switched off
                                // right after, since only one table per session may have it on.
                                comm.CommandText = @"set identity_insert [Osoby] on";
                                comm.ExecuteNonQuery();

                                comm.CommandText = @"insert into Osoby
    (IDOsoba, ID_Uzel, LoginJmeno, LoginHeslo, Jmeno, Prijmeni, RodnePrijmeni, Titul, PIN, Pracoviste, Funkce, OsobniCislo, Telefon, Mobil, EMail, KlicHR1, KlicHR2, Priznaky, Opravneni, ID_Fotka, Expirace, CardByte1, CardByte2, Opravneni2, Zacatek)
values
    (0, NULL, NULL, NULL, '', 'anonym', '', '', '', '', '', '', '', '', '', 0, 0, 0, 0, NULL, GetDate(), 0, 0, 0, GetDate())";
                                comm.ExecuteNonQuery();

                                comm.CommandText = @"set identity_insert [Osoby] off";
                                comm.ExecuteNonQuery();
                            }

                            conn.Close();
                        }
                    }
                }
            }
            catch
            {
                throw;
            }
        }

        public void Anonymize(int idPerson)
        {
            try
            {
                DeleteIDPerson(idPerson);

                using (SqlConnection conn = new SqlConnection(_connectionString))
                {
                    using (SqlCommand comm = conn.CreateCommand())
                    {
                        conn.Open();
                        // Every statement in AnonymizeCommands shares these two parameters:
                        // @IDOsoba names the person being removed, and @IDGdpr is 0, the
                        // placeholder person from CreateGDPRAgent.
                        comm.Parameters.AddWithValue("@IDOsoba", idPerson);
                        comm.Parameters.AddWithValue("@IDGdpr", 0);
                        comm.CommandTimeout = 0;

                        // Statements run one by one on the same connection without a transaction,
                        // so a failure leaves the earlier ones applied and is rethrown. Each
                        // statement's text is also echoed to the console.
                        foreach (KeyValuePair<string, string> kvp in AnonymizeCommands)
                        {
                            comm.CommandText = kvp.Value;
                            Console.WriteLine(kvp.Value);
                            comm.ExecuteNonQuery();
                        }

                        // The Osoby row is deleted only after all the other statements have run.
                        comm.CommandText = @"delete from Osoby 
where
    IDOsoba = @IDOsoba";
                        comm.ExecuteNonQuery();

                        conn.Close();
                    }
                }
            }
            catch
            {
                throw;
            }
        }

        private static Dictionary<string, string> AnonymizeCommands
        {
            get
            {
                // Built once on first use and then cached in the static field. The keys serve only
                // as labels but must be unique, since Dictionary.Add throws on a duplicate key.
                if (_anonymizeCommands == null)
                {
                    _anonymizeCommands = new Dictionary<string, string>();

                    _anonymizeCommands.Add("LogCardOwner", _anonymizeLogCardOwner);
                    _anonymizeCommands.Add("EventImages", _anonymizeEventImages);
                    _anonymizeCommands.Add("CurentNotes", _anonymizeCurrentNotes);
                    _anonymizeCommands.Add("EventsArchive", _anonymizeEventsArchive);
                    _anonymizeCommands.Add("BookingLog", _anonymizeBoAkce);
                    // Adds one statement per index 00 to 47. The index is formatted into
                    // _anonymizeBoReservation as two digits, e.g. i = 7 gives key
                    // "BookingReservation07" with "07" substituted into the template.
                    for (int i = 0; i < 48; i++)
                    {
                        _anonymizeCommands.Add("BookingReservation" + i.ToString("00"), string.Format(_anonymizeBoReservation, i.ToString("00")));
                    }
                    _anonymizeCommands.Add("BookingUserSetting", _anonymizeBoSetting);
                    _anonymizeCommands.Add("CreditOperator", _anonymizeCredit_Operator);
                    _anonymizeCommands.Add("CreditUser", _anonymizeCredit_User);
                    _anonymizeCommands.Add("DisplayResourcesUser", _anonymizeDisplayResources);
                    _anonymizeCommands.Add("AttendanceBackup", _anonymizeAttendanceBackup);
                    _anonymizeCommands.Add("Attendance", _anonymizeAttendance);
                    _anonymizeCommands.Add("AttendancePlan", _anonymizeAttendancePlan);
                    _anonymizeCommands.Add("AttendanceCard", _anonymizeAttendanceCard);
                    _anonymizeCommands.Add("PersonalDocument", _anonymizePersonalDocument);
                    _anonymizeCommands.Add("EHSContractResponsibleUser", _anonymizeEhsContracResponsiblePerson);
                    _anonymizeCommands.Add("EHSContractOwner", _anonymizeEhsContractOwner);
                    _anonymizeCommands.Add("EHSContractStatus", _anonymizeEhsContrat_Status);
                    _anonymizeCommands.Add("EHSContractUser", _anonymizeEhsNavsteva_Osoba);
                    _anonymizeCommands.Add("EHSTrainigUser", _anonymizeEhsProskoleniContractor);
                    _anonymizeCommands.Add("EHSTrainingTrainer", _anonymizeEhsProskoleniTrainer);
                    _anonymizeCommands.Add("EHSTrainer", _anonymizeEhsSkolitel);
                    _anonymizeCommands.Add("EHSZadavatel", _anonymizeEhsZadavatel);
                    _anonymizeCommands.Add("EHSSkolitel", _anonymizeEhsSkolitel);
                    _anonymizeCommands.Add("GTOperation", _anonymizeGtOperation);
                    _anonymizeCommands.Add("GTUser", _anonymizeGtUser);
                    _anonymizeCommands.Add("UserSetting", _anonymizeUserSetting);
                    _anonymizeCommands.Add("PMLogUser", _anonymizePMLogUser);
                    _anonymizeCommands.Add("PMLogOperator", _anonymizePMLogOperator);
                    _anonymizeCommands.Add("RentableItems", _anonymizeRentableItem);
                    _anonymizeCommands.Add("UserEvents", _anonymizeUserEvents);
                    _anonymizeCommands.Add("ArchiveEventConfirmations", _anonymizeArchiveEventConfirmations);
                    _anonymizeCommands.Add("Log", _anonymizeLog);
                }

                return _anonymizeCommands;
            }
        }

        public void AnonymizeForInternalUse()
        {
            try
            {
                // Person 1 becomes the Administrator account under node 1. Every other person gets
                // placeholders derived from the id, e.g. IDOsoba 57 gets surname 'User 57' and
                // OsobniCislo '57'. Names in Uzly, RidiciModuly, SitoveModuly, Oblasti,
                // PristSkupiny and CasovePlany are replaced the same way. Rows of Fotky, the
                // PracovisteObsluhy and Kamera tables and the Dochazka tables are deleted.
                string sql = @"update osoby
set
    Prijmeni = 'Administrator'
    , LoginJmeno = 'Administrator'
    , LoginHeslo = 'admin'
    , ID_Uzel = 1
    , Priznaky = 0
where
    IDOsoba = 1
go

update Osoby set
      [LoginJmeno] = null
      ,[LoginHeslo] = null
      ,[Jmeno] = ''
      ,[Prijmeni] = 'User ' + convert(varchar, IDOsoba)
      ,[RodnePrijmeni] = ''
      ,[Titul] = ''
      ,[PIN] = ''
      ,[Pracoviste] = ''
      ,[Funkce] = ''
      ,[OsobniCislo] = convert(varchar, IDOsoba)
      ,[Telefon] = ''
      ,[Mobil] = ''
      ,[EMail] = ''
      ,[KlicHR1] = 0
      ,[KlicHR2] = 0
      ,[Priznaky] = 0
      ,[Opravneni] = 0
      ,[ID_Fotka] = null
      ,[Expirace] = GETDATE()
      ,[Dochazka_Uvazek] = 8
      ,[Dochazka_Priznaky] = 0
      ,[PWK_ID] = 0
      ,[CardByte1] = 0
      ,[CardByte2] = 0
      ,[Opravneni2] = 0
      ,[PriznakyServer] = 0
      ,[Zacatek] = GETDATE()
      ,[ID_Trasa] = null
      ,[TrasaPrirazena] = null
      ,[Opravneni3] = 0
      ,[Pohlavi] = 0
      ,[Poznamka] = ''
      ,[Text1] = ''
      ,[Text2] = ''
      ,[Cislo1] = 0
      ,[Cislo2] = 0
      ,[GDPR_Souhlas] = GETDATE()
      ,[GDPR_Email] = GETDATE()
where
    IDOsoba > 1
go

delete from Fotky
go

update Uzly set
    Nazev = 'Folder ' + convert(varchar, IDUzel)
go

update RidiciModuly set
    Nazev = 'System ' + convert(varchar, HWRidiciModul)
go

update SitoveModuly set
    Nazev = 'Module ' + convert(varchar, HWSitovyModul)
go

update Oblasti set
   Nazev = 'Area ' + convert(varchar, IDOblast)
   ,Zkratka = 'A' + convert(varchar, IDOblast)
go

update PristSkupiny set
    Nazev = 'Group ' + convert(varchar, Cislo)
go

update CasovePlany set
    Nazev = 'Schedule ' + CONVERT(varchar, Cislo)
go

delete from Oblasti_PracovisteObsluhy
go

delete
       from ehsNavsteva_PracovisteObsluhy
go

delete
       from PracovisteObsluhy_Kamera
go

delete
       from PracovisteObsluhy_Trasy
go

delete
       from PracovisteObsluhy
go

delete
       from KameraPravidlo
go

delete
       from PracovisteObsluhy_Kamera
go

delete
       from Uzly_Kamera
go

delete
       from Kamera
go

delete
       from Dochazka_Zaloha
go

delete
       from DochazkaZmeny
go

delete
       from Dochazka
go";

                // go is a batch separator for client tools, not T-SQL, so
                // ScriptLoader.SplitToSubscripts cuts the script into batches that are sent one at
                // a time. A failing batch stops the loop and is rethrown, leaving the earlier
                // batches applied.
                StringCollection commands = ScriptLoader.SplitToSubscripts(sql);
                foreach (string command in commands)
                {
                    ExecuteQuery(command);
                }
            }
            catch
            {
                throw;
            }
        }
    }
}
