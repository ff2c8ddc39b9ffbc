/*
 * Reads access-control data from SQL Server and returns it as Core collections: card lists for
 * uploading to one controller, time plans, program log entries with readable names attached, and
 * archive events filtered by date and search type. It also writes one program log entry through a
 * stored procedure. Each method opens its own SqlConnection from _connectionString, builds its
 * command text, reads the rows and closes the connection. The public program log and archive
 * overloads only assemble a select command and hand it to a string overload that runs it. Date
 * ranges need both bounds or neither.
 */
using System;
using System.Data.SqlClient;
using System.Reflection;
using RALLARIO.LogFile;

namespace VallaFen.Database
{
    /// <summary>
    /// Database layer of administrator soft.
    /// </summary>
    /// <remarks>
    /// Uses MS SQL through SqlClient.
    /// </remarks>
    public partial class IDDatabase : Utils.ITranslatable
    {
        /// <summary>
        /// Loads all access cards of users which have permission to access in access groups in specified controller.
        /// Returns collection of access cards
        /// </summary>
        public Core.IDAccessCardCollection LoadAccessCardsForUpload(bool useCardsExpiration, int controllerHWAddress)
        {
            // Logging is optional. When _logFile is null, both the verbose entry and the error
            // entry are skipped and only the exception reaches the caller.
            if (_logFile != null)
                _logFile.Add(new RALLARIO.LogFile.LogItem(RALLARIO.LogFile.EventLevel.Verbose, this, "#0018 - LoadAccessCardsForUpload(bool useCardsExpiration, int controllerHWAddress)"));
            // If no rows match, the caller gets an empty collection rather than null.
            Core.IDAccessCardCollection result = new Core.IDAccessCardCollection();
            try
            {
                // Each call opens a new connection of its own and closes it at the end of the try
                // block; no connection is shared between methods.
                SqlConnection conn = new SqlConnection(_connectionString);
                SqlCommand comm = new SqlCommand();
                comm.Connection = conn;
                conn.Open();

                // Both queries join cards to persons, and persons to access groups through
                // Osoby_PristSkupiny. They keep only groups on the given controller address and
                // drop persons whose Priznaky has bit 0x01 set, so Priznaky 3 is excluded and 2 is
                // kept. With expiration on, a person also needs an Expirace later than today's
                // date written as yyyyMMdd, which is compared from that day's start.
                if (useCardsExpiration)
                    comm.CommandText = "select KodKarty=Karty.Kod, PinKarty=Osoby.PIN, CisloSkupiny=PristSkupiny.Cislo from Karty, PristSkupiny, Osoby, Osoby_PristSkupiny where (Osoby.IDOsoba = Osoby_PristSkupiny.ID_Osoba) and (PristSkupiny.IDPristSkupina = Osoby_PristSkupiny.ID_PristSkupina) and (Osoby.IDOsoba = Karty.ID_Osoba) and (Osoby.Priznaky & 0x01 <> 0x01) and (Osoby.Expirace > '" + DateTime.Now.ToString("yyyyMMdd") + "') and (PristSkupiny.HW_RidiciModul = " + controllerHWAddress.ToString() + ")";
                else
                    comm.CommandText = "select KodKarty=Karty.Kod, PinKarty=Osoby.PIN, CisloSkupiny=PristSkupiny.Cislo from Karty, PristSkupiny, Osoby, Osoby_PristSkupiny where (Osoby.IDOsoba = Osoby_PristSkupiny.ID_Osoba) and (PristSkupiny.IDPristSkupina = Osoby_PristSkupiny.ID_PristSkupina) and (Osoby.IDOsoba = Karty.ID_Osoba) and (Osoby.Priznaky & 0x01 <> 0x01) and (PristSkupiny.HW_RidiciModul = " + controllerHWAddress.ToString() + ")";
                
                // A person in several groups on this controller produces one row per card per
                // group, so the same card can appear more than once with different group numbers.
                SqlDataReader rdr = comm.ExecuteReader();

                while (rdr.Read())
                {
                    Core.IDAccessCard ac = new Core.IDAccessCard();
                    ac.Code = new Core.IDCardCode(rdr.GetString(0));
                    // A person without a PIN gets an empty string instead of null.
                    if (rdr.IsDBNull(1))
                        ac.PIN = "";
                    else
                        ac.PIN = rdr.GetString(1);
                    // PristSkupiny.Cislo is one-based and GroupNumber is zero-based, so Cislo 1
                    // becomes group 0 and Cislo 16 becomes group 15.
                    ac.GroupNumber = (byte)(rdr.GetInt32(2) - 1);

                    result.Add(ac);
                }

                rdr.Close();
                conn.Close();
            }
            catch (Exception ex)
            {
                if (_logFile != null)
                    _logFile.Add(new LogItem(EventLevel.Error, this, "#0018 - LoadAccessCardsForUpload(bool useCardsExpiration, int controllerHWAddress)\r\n" + ex.Message));
                // The bare throw keeps the original exception type and stack trace for the caller.
                throw;
            }
            return result;
        }

        /// <summary>
        /// Loads all time plans from current server into memory.
        /// </summary>
        public Core.IDTimePlanCollection LoadIDTimePlanCollection()
        {
            if (_logFile != null)
                _logFile.Add(new RALLARIO.LogFile.LogItem(RALLARIO.LogFile.EventLevel.Verbose, this, "#0019 - LoadIDTimePlanCollection()"));

            Core.IDTimePlanCollection result = new Core.IDTimePlanCollection();
            try
            {
                SqlConnection conn = new SqlConnection(_connectionString);
                SqlCommand comm = new SqlCommand();
                comm.Connection = conn;
                conn.Open();

                // Rows arrive sorted by Cislo, so the collection keeps plan-number order.
                comm.CommandText = "select IDCasovyPlan, Cislo, Nazev, Definice from CasovePlany order by Cislo";
                SqlDataReader rdr = comm.ExecuteReader();

                while (rdr.Read())
                {
                    // Each definition is read into a fresh 64-byte buffer. If the stored value is
                    // shorter, GetBytes copies only the bytes present and the rest stay zero; if
                    // it is longer, only the first 64 are taken.
                    byte[] definice = new byte[64];
                    rdr.GetBytes(3, 0, definice, 0, 64);
                    // Columns are read by position in the select list: id, number, name, then
                    // definition.
                    result.Add(new Core.IDTimePlan(rdr.GetInt32(0), rdr.GetInt32(1), rdr.GetString(2), definice));
                    // The plan just added is marked unchanged, so loading it from the database
                    // does not count as an edit.
                    result[result.Count - 1].Changed = false;
                }

                rdr.Close();
                conn.Close();
            }
            catch (Exception ex)
            {
                if (_logFile != null)
                    _logFile.Add(new LogItem(EventLevel.Error, this, "#0019 - LoadIDTimePlanCollection()\r\n" + ex.Message));
                throw;
            }
            return result;
        }

        /// <summary>
        /// Loads program log records into collection.
        /// </summary>
        /// <param name="maxCount">number os records</param>
        /// <param name="fromDate">low boundary (if null no boundary)</param>
        /// <param name="toDate">high boundary (if null no boundary)</param>
        /// <param name="ascending">descending sort key (else ascending)</param>
        /// <returns></returns>
        public Core.ProgramLogEventCollection LoadProgramLogEventCollection(int maxCount, Utils.DateTimeClass fromDate, Utils.DateTimeClass toDate, bool ascending)
        {
            if (_logFile != null)
                _logFile.Add(new RALLARIO.LogFile.LogItem(RALLARIO.LogFile.EventLevel.Verbose, this, "#001A - LoadProgramLogEventCollection(int maxCount, DateTimeClass fromDate, DateTimeClass toDate, bool ascending)"));
            try
            {
                string tmpOrderBy = "asc";

                if (ascending)
                    tmpOrderBy = "desc";

                string selectCommand = "";

                // With both bounds null no date filter applies. If only one bound is null, the
                // method throws rsErrorNoTime.
                if (fromDate == null && toDate == null)
                {
                    // maxCount goes straight into select top and caps how many rows come back.
                    selectCommand = "select top " + maxCount.ToString() +
                    " DatumACas, ID_Osoba, Kod, ID_Tabulka, ID_Polozka from LogProgramu order by DatumACas " + tmpOrderBy;
                }
                else
                {
                    // Both bounds are cut to the day with yyyyMMdd. fromDate's day is included and
                    // toDate's day is excluded, so equal bounds return nothing, and one whole day
                    // needs toDate set to the following day.
                    if (fromDate != null && toDate != null)
                        selectCommand = String.Format("select top " + maxCount.ToString() +
                        " DatumACas, ID_Osoba, Kod, ID_Tabulka, ID_Polozka from LogProgramu where DatumACas >= '{0}' and DatumACas < '{1}' order by DatumACas {2}",
                        fromDate.DateTime.ToString("yyyyMMdd"), toDate.DateTime.ToString("yyyyMMdd"), tmpOrderBy);
                    else
                        throw new Exception(rsErrorNoTime);
                }
                // The string overload runs the command and also fills in the user and record
                // names.
                return LoadProgramLogEventCollection(selectCommand);
            }
            catch (Exception ex)
            {
                if (_logFile != null)
                    _logFile.Add(new LogItem(EventLevel.Error, this, "#001A - LoadProgramLogEventCollection(int maxCount, DateTimeClass fromDate, DateTimeClass toDate, bool ascending)\r\n" + ex.Message));
                // Every failure lands here, including the rsErrorNoTime thrown above, and is
                // rewrapped as a plain Exception with the original kept as InnerException. A
                // failure inside the string overload is logged there as #001D and then again here.
                throw new Exception(ex.Message, ex);
            }
        }

        /// <summary>
        /// Loads program log records into collection (records made by selected user).
        /// </summary>
        /// <param name="maxCount">maximum number os records</param>
        /// <param name="fromDate">low boundary (if null no boundary)</param>
        /// <param name="toDate">high boundary (if null no boundary)</param>
        /// <param name="userId">user database id</param>
        /// <param name="ascending">descending sort key (else ascending)</param>
        /// <returns></returns>
        public Core.ProgramLogEventCollection LoadProgramLogEventCollection(int maxCount, Utils.DateTimeClass fromDate, Utils.DateTimeClass toDate, int userId, bool ascending)
        {
            if (_logFile != null)
                _logFile.Add(new RALLARIO.LogFile.LogItem(RALLARIO.LogFile.EventLevel.Verbose, this, "#001B - LoadProgramLogEventCollection(int maxCount, DateTimeClass fromDate, DateTimeClass toDate, int userId, bool ascending)"));
            try
            {
                string tmpOrderBy = "asc";

                if (ascending)
                    tmpOrderBy = "desc";

                string selectCommand = "";

                // Without dates, only the filter on ID_Osoba limits the rows.
                if (fromDate == null && toDate == null)
                {
                    selectCommand = String.Format("select top " + maxCount.ToString() +
                        " DatumACas, ID_Osoba, Kod, ID_Tabulka, ID_Polozka from LogProgramu where ID_Osoba = {0} order by DatumACas {1}", userId, tmpOrderBy);
                }
                else
                {
                    // The date window works as in the first overload: from fromDate's day up to,
                    // but not including, toDate's day.
                    if (fromDate != null && toDate != null)
                        selectCommand = String.Format("select top " + maxCount.ToString() +
                        " DatumACas, ID_Osoba, Kod, ID_Tabulka, ID_Polozka from LogProgramu where DatumACas >= '{0}' and DatumACas < '{1}' and ID_Osoba = {2} order by DatumACas {3}",
                        fromDate.DateTime.ToString("yyyyMMdd"), toDate.DateTime.ToString("yyyyMMdd"), userId, tmpOrderBy);
                    else
                        throw new Exception(rsErrorNoTime);
                }
                return LoadProgramLogEventCollection(selectCommand);
            }
            catch (Exception ex)
            {
                if (_logFile != null)
                    _logFile.Add(new LogItem(EventLevel.Error, this, "#001B - LoadProgramLogEventCollection(int maxCount, DateTimeClass fromDate, DateTimeClass toDate, int userId, bool ascending)\r\n" + ex.Message));
                // As in the first overload, callers receive a plain Exception that carries the
                // original as InnerException.
                throw new Exception(ex.Message, ex);
            }
        }

        /// <summary>
        /// Loads program log records into collection (records for record(s) determined by table and item id)
        /// </summary>
        /// <param name="maxCount">maximum number os records</param>
        /// <param name="fromDate">low boundary (if null no boundary)</param>
        /// <param name="toDate">high boundary (if null no boundary)</param>
        /// <param name="recordType">table id</param>
        /// <param name="recordID">item id</param>
        /// <param name="ascending">descending sort key (else ascending)</param>
        /// <returns></returns>
        public Core.ProgramLogEventCollection LoadProgramLogEventCollection(int maxCount, Utils.DateTimeClass fromDate, Utils.DateTimeClass toDate, int recordType, int recordID, bool ascending)
        {
            if (_logFile != null)
                _logFile.Add(new RALLARIO.LogFile.LogItem(RALLARIO.LogFile.EventLevel.Verbose, this, "#001C - LoadProgramLogEventCollection(int maxCount, DateTimeClass fromDate, DateTimeClass toDate, int recordType, int recordID, bool ascending)"));
            try
            {
                string tmpOrderBy = "asc";

                if (ascending)
                    tmpOrderBy = "desc";

                string selectCommand = "";

                // recordType and recordID are matched against ID_Tabulka and ID_Polozka.
                // SaveMarkInProgramLog fills those same columns from idTable and idItem, so this
                // overload returns the history of one record.
                if (fromDate == null && toDate == null)
                {
                    selectCommand = String.Format("select top " + maxCount.ToString() +
                        " DatumACas, ID_Osoba, Kod, ID_Tabulka, ID_Polozka from LogProgramu where ID_Tabulka = {0} and ID_Polozka = {1} order by DatumACas {2}", recordType, recordID, tmpOrderBy);
                }
                else
                {
                    // Both bounds must be given together, and the window is half-open by day as in
                    // the other overloads.
                    if (fromDate != null && toDate != null)
                        selectCommand = String.Format("select top " + maxCount.ToString() +
                        " DatumACas, ID_Osoba, Kod, ID_Tabulka, ID_Polozka from LogProgramu where DatumACas >= '{0}' and DatumACas < '{1}' and ID_Tabulka = {2} and ID_Polozka = {3} order by DatumACas {4}",
                        fromDate.DateTime.ToString("yyyyMMdd"), toDate.DateTime.ToString("yyyyMMdd"), recordType, recordID, tmpOrderBy);
                    else
                        throw new Exception(rsErrorNoTime);
                }
                return LoadProgramLogEventCollection(selectCommand);
            }
            catch (Exception ex)
            {
                if (_logFile != null)
                    _logFile.Add(new LogItem(EventLevel.Error, this, "#001C - LoadProgramLogEventCollection(int maxCount, DateTimeClass fromDate, DateTimeClass toDate, int recordType, int recordID, bool ascending)\r\n" + ex.Message));
                throw new Exception(ex.Message, ex);
            }
        }


        /// <summary>
        /// Runs a select that must return DatumACas, ID_Osoba, Kod, ID_Tabulka and ID_Polozka in
        /// that order and builds one event per row. It then fills in a readable UserName and
        /// RecordName for every event, using lookup collections that are loaded once per call.
        /// </summary>
        private Core.ProgramLogEventCollection LoadProgramLogEventCollection(string selectCommand)
        {
            if (_logFile != null)
                _logFile.Add(new RALLARIO.LogFile.LogItem(RALLARIO.LogFile.EventLevel.Verbose, this, "#001D - LoadProgramLogEventCollection(string selectCommand)"));

            Core.ProgramLogEventCollection result = new Core.ProgramLogEventCollection();
            try
            {
                SqlConnection conn = new SqlConnection(_connectionString);
                SqlCommand comm = new SqlCommand();
                comm.Connection = conn;
                conn.Open();

                comm.CommandText = selectCommand;
                SqlDataReader rdr = comm.ExecuteReader();

                while (rdr.Read())
                {
                    // GetDateTime and GetInt32 throw on DBNull, so each of the five columns must
                    // hold a value in every returned row.
                    Core.ProgramLogEvent e = new Core.ProgramLogEvent(rdr.GetDateTime(0), rdr.GetInt32(1), rdr.GetInt32(2), rdr.GetInt32(3), rdr.GetInt32(4));
                    result.Add(e);
                }

                // The reader is closed before the lookup loads begin. conn is not used again, but
                // it stays open until after the naming loop.
                rdr.Close();

                // All lookup collections are loaded in full once per call, whatever record types
                // the result contains. The null cast picks the IDController overload of
                // LoadIDAccessGroupCollection.
                var persons = LoadIDPersonCollection(null);
                var groups = LoadIDAccessGroupCollection((VallaFen.Core.IDController)null);
                var controllers = LoadIDControllerCollection();
                var timePlans = LoadIDTimePlanCollection();
                var holidays = LoadIDHolidayCollection();
                var cameras = GetCameras(true);

                foreach (Core.ProgramLogEvent e in result)
                {
                    // A user missing from the preloaded persons is loaded by id. It joins persons
                    // only when Family comes back non-empty, so later events by the same user
                    // reuse it, while one with an empty Family is fetched again for every event.
                    Core.IDPerson p = persons.ContainsPersonId(e.UserId);
                    if (p == null)
                    {
                        p = new Core.IDPerson();
                        p.Id = e.UserId;
                        LoadIDPerson(p, false);
                        if (!String.IsNullOrEmpty(p.Family))
                            persons.Add(p);
                    }
                    if (p == null) 
                        e.UserName = "(" + e.UserId.ToString() + ")";
                    else
                        e.UserName = p.ToString();

                    // RecordType picks the collection that names the record. Types 4 and 9, and
                    // any other value not listed, fall to the default, which shows the raw id in
                    // parentheses; so does every case whose lookup finds nothing, so record 42
                    // shows as (42).
                    switch (e.RecordType)
                    {
                        case 0: //system setting
                            e.RecordName = rsSettingSystem;
                            break;
                        case 1: //IDStromItem
                            // Tree item names are fetched per event, with nothing cached between
                            // events.
                            e.RecordName = LoadIDStromItemName(e.RecordId);
                            break;
                        case 2: //IDPerson
                            // A person record is named the same way as the acting user above:
                            // preloaded list first, then a load by id that is cached only when
                            // Family is set.
                            Core.IDPerson up = persons.ContainsPersonId(e.RecordId);
                            if (up == null)
                            {
                                up = new Core.IDPerson();
                                up.Id = e.RecordId;
                                LoadIDPerson(up, false);
                                if (!String.IsNullOrEmpty(up.Family))
                                    persons.Add(up);
                            }
                            if (up != null)
                                e.RecordName = up.ToString(); 
                            else
                                e.RecordName = "(" + e.RecordId.ToString() + ")";
                            break;
                        case 3://IDCard
                            // Cards have no preloaded collection, so each card event loads its
                            // card by id.
                            Core.IDCard card = new Core.IDCard();
                            card.Id = e.RecordId;
                            LoadIDCard(card);
                            e.RecordName = card.Text;
                            break;
                        case 5: //IDGS3Group
                            // A group name is prefixed by its controller. Known hardware address:
                            // controller name plus a slash. Unknown: the raw address plus a
                            // backslash, so group Entry on unknown controller 3 reads 3\Entry.
                            Core.IDAccessGroup group = groups.ContainsGroupId(e.RecordId);
                            if (group != null)
                            {
                                Core.IDController gsController;
                                gsController = controllers.ContainsControllerWithHWAddress((int)group.HWController);
                                if (gsController != null)
                                    e.RecordName = gsController.Name + "/";
                                else
                                    e.RecordName = group.HWController.ToString() + "\\";
                                e.RecordName = e.RecordName + group.Name;
                            }
                            else
                                e.RecordName = "(" + e.RecordId.ToString() + ")";
                            break;
                        case 6: //IDTimePlan
                            Core.IDTimePlan plan = timePlans.ContainsPlanId(e.RecordId);
                            if (plan != null)
                                e.RecordName = plan.Text; 
                            else
                                e.RecordName = "(" + e.RecordId.ToString() + ")";
                            break;
                        case 7: //IDHoliday
                            Core.IDHoliday holiday = holidays.ContainsHolidayId(e.RecordId);
                            if (holiday != null)
                                e.RecordName = holiday.Name;
                            else
                                e.RecordName = "(" + e.RecordId.ToString() + ")";
                            break;
                        case 8: //IDController
                            // For controller records, RecordId is matched as a hardware address,
                            // not a database id.
                            Core.IDController ridModul = controllers.ContainsControllerWithHWAddress(e.RecordId);
                            if (ridModul != null)
                                e.RecordName = ridModul.Name;
                            else
                                e.RecordName = "(" + e.RecordId.ToString() + ")";
                            break;
                        case 10: //camera
                            Core.Camera cam = null;
                            // Cameras are searched one by one and the first with a matching Id
                            // wins. The name is shown with its ImageLink in parentheses.
                            foreach (Core.Camera item in cameras)
	                        {
                                if (item.Id == e.RecordId)
                                {
                                    cam = item;
                                    break;
                                }
	                        }
                            if (cam != null)
                                e.RecordName = cam.Name + " (" + cam.ImageLink + ")";
                            else
                                e.RecordName = "(" + e.RecordId.ToString() + ")";
                            break;
                        default:
                            e.RecordName = "(" + e.RecordId.ToString() + ")";
                            break;
                    }
                }

                // The connection is closed only after every event has its names.
                conn.Close();
            }
            catch (Exception ex)
            {
                if (_logFile != null)
                    _logFile.Add(new LogItem(EventLevel.Error, this, "#001D - LoadProgramLogEventCollection(string selectCommand)\r\n" + ex.Message));
                // Rethrown unchanged; the public overload that called this logs it again under its
                // own tag.
                throw;
            }
            return result;
        }

        /// <summary>
        /// Saves a mark in program log. This function may be used form administrator or client program.
        /// </summary>
        public void SaveMarkInProgramLog(int idOperation, int idItem, int idTable)
        {
            if (_logFile != null)
                _logFile.Add(new RALLARIO.LogFile.LogItem(RALLARIO.LogFile.EventLevel.Verbose, this, "#001E - SaveMarkInProgramLog (int idOperation, int idItem, int idTable)"));
            try
            {
                SqlConnection conn = new SqlConnection(_connectionString);
                SqlCommand comm = new SqlCommand();
                comm.Connection = conn;
                conn.Open();

                // The procedure's return code comes back through a ReturnValue parameter, whose
                // value is set only once ExecuteNonQuery has run.
                comm.CommandType = System.Data.CommandType.StoredProcedure;
                comm.Parameters.Add("@RETURN_VALUE", System.Data.SqlDbType.Int).Direction = System.Data.ParameterDirection.ReturnValue;
                comm.CommandText = "SaveProgramLogEvent";
                // The acting person always comes from LoggedInUser, not from a parameter. idTable
                // and idItem become ID_Tabulka and ID_Polozka, which LoadProgramLogEventCollection
                // later reads back as RecordType and RecordId to pick the record name.
                comm.Parameters.Add("@Kod", System.Data.SqlDbType.Int).Value = idOperation;
                comm.Parameters.Add("@ID_Osoba", System.Data.SqlDbType.Int).Value = LoggedInUser.Id;
                comm.Parameters.Add("@ID_Polozka", System.Data.SqlDbType.Int).Value = idItem;
                comm.Parameters.Add("@ID_Tabulka", System.Data.SqlDbType.Int).Value = idTable;

                comm.ExecuteNonQuery();
                int iRetVal = (int)comm.Parameters["@RETURN_VALUE"].Value;

                conn.Close();

                // Any negative return code becomes an exception built from rsErrorProcedure2 with
                // the procedure name and the code; zero and positive codes count as success. The
                // connection is already closed by the time this check runs.
                if (iRetVal < 0)
                    throw new Exception(String.Format(rsErrorProcedure2, comm.CommandText, iRetVal));
            }
            catch(Exception ex)
            {
                if (_logFile != null)
                    _logFile.Add(new LogItem(EventLevel.Error, this, "#001E - SaveMarkInProgramLog (int idOperation, int idItem, int idTable)\r\n" + ex.Message));

                // Any error, including a negative return code, is logged and then rethrown with
                // its original type.
                throw;
            }
        }


        /// <summary>
        /// Loads archive event records into collection.
        /// </summary>
        /// <param name="maxCount">number os records</param>
        /// <param name="fromDate">low boundary (if null no boundary)</param>
        /// <param name="toDate">high boundary (if null no boundary)</param>
        /// <param name="ascending">ascending sort key (else descending)</param>
        /// <returns></returns>
        public Core.ArchiveEventCollection LoadArchiveEventCollection(int maxCount, Utils.DateTimeClass fromDate, Utils.DateTimeClass toDate, bool ascending)
        {
            if (_logFile != null)
                _logFile.Add(new RALLARIO.LogFile.LogItem(RALLARIO.LogFile.EventLevel.Verbose, this, "#001F - LoadArchiveEventCollection(int maxCount, DateTimeClass fromDate, DateTimeClass toDate, bool ascending)"));
            Core.ArchiveEventCollection result = new Core.ArchiveEventCollection();
            try
            {
                string selectCommand = "";
                // Here ascending true sorts oldest first and false sorts newest first.
                string tmpOrderBy = "desc";

                if (ascending)
                    tmpOrderBy = "asc";

                if (fromDate == null && toDate == null)
                {
                    // The left joins keep every archive row even when its person, card, module,
                    // event description or controller has no match; those columns then come back
                    // null. Udalosti is matched on the event code plus both the controller and
                    // module addresses, and SitoveModuly on both addresses, so descriptions and
                    // module names are looked up per hardware location.
                    selectCommand =
                   String.Format(
                   @"select top {0} Archiv.ID_Osoba, 
                Osoby.Prijmeni, 
                Osoby.Jmeno, 
                Osoby.Titul,
                Archiv.ID_Karta, 
                Karty.Cislo, 
                Archiv.KodKarty, 
                Archiv.HWSitovyModul,
                SitoveModuly.Nazev, 
                Archiv.KodUdalosti, 
                Archiv.Duvod, 
                Archiv.DatumACas,
                Archiv.Poznamka, 
                Udalosti.Popis, 
                Udalosti.UrovenVystrahy, 
                RidiciModuly.Nazev,
                RidiciModuly.HWRidiciModul, Archiv.IdUdalost, Osoby.OsobniCislo from Archiv left join Udalosti on Archiv.KodUdalosti=Udalosti.KodUdalosti and Archiv.HWRidiciModul=Udalosti.HW_RidiciModul and Archiv.HWSitovyModul=Udalosti.HW_SitovyModul left join SitoveModuly on Archiv.HWSitovyModul=SitoveModuly.HWSitovyModul and Archiv.HWRidiciModul=SitoveModuly.HW_RidiciModul left join Osoby on Archiv.ID_Osoba=Osoby.IDOsoba left join Karty on Archiv.ID_Karta=Karty.IDKarta left join RidiciModuly on Archiv.HWRidiciModul=RidiciModuly.HWRidiciModul order by DatumACas {1}", maxCount, tmpOrderBy);
                }
                else
                {
                    // Both bounds are required together. The window runs from fromDate's day,
                    // included, to toDate's day, excluded, with both written as yyyyMMdd.
                    if (fromDate != null && toDate != null)
                        selectCommand = 
                       String.Format(
   @"select top {0} Archiv.ID_Osoba, 
                Osoby.Prijmeni, 
                Osoby.Jmeno, 
                Osoby.Titul,
                Archiv.ID_Karta, 
                Karty.Cislo, 
                Archiv.KodKarty, 
                Archiv.HWSitovyModul,
                SitoveModuly.Nazev, 
                Archiv.KodUdalosti, 
                Archiv.Duvod, 
                Archiv.DatumACas,
                Archiv.Poznamka, 
                Udalosti.Popis, 
                Udalosti.UrovenVystrahy, 
                RidiciModuly.Nazev,
                RidiciModuly.HWRidiciModul, Archiv.IdUdalost, Osoby.OsobniCislo from Archiv left join Udalosti on Archiv.KodUdalosti=Udalosti.KodUdalosti and Archiv.HWRidiciModul=Udalosti.HW_RidiciModul and Archiv.HWSitovyModul=Udalosti.HW_SitovyModul left join SitoveModuly on Archiv.HWSitovyModul=SitoveModuly.HWSitovyModul and Archiv.HWRidiciModul=SitoveModuly.HW_RidiciModul left join Osoby on Archiv.ID_Osoba=Osoby.IDOsoba left join Karty on Archiv.ID_Karta=Karty.IDKarta left join RidiciModuly on Archiv.HWRidiciModul=RidiciModuly.HWRidiciModul where DatumACas >= '{1}' and DatumACas < '{2}' order by DatumACas {3}", maxCount,
                fromDate.DateTime.ToString("yyyyMMdd"), toDate.DateTime.ToString("yyyyMMdd"), tmpOrderBy);
                    else
                        throw new Exception(rsErrorNoTime);  
                }

                // The assembled command goes to the string overload, which runs it and builds the
                // events.
                result = LoadArchiveEventCollection(selectCommand);
            }
            catch (Exception ex)
            {
                if (_logFile != null)
                    _logFile.Add(new LogItem(EventLevel.Error, this, "#001F - LoadArchiveEventCollection(int maxCount, DateTimeClass fromDate, DateTimeClass toDate, bool ascending)\r\n" + ex.Message));
                // Unlike the program log overloads, errors are rethrown as they are, so the caller
                // sees the original exception type.
                throw;
            }

            return result;
        }

        /// <summary>
        /// Loads archive event records into collection with selection criteria.
        /// </summary>
        /// <param name="maxCount">number os records</param>
        /// <param name="fromDate">low boundary (if null no boundary)</param>
        /// <param name="toDate">high boundary (if null no boundary)</param>
        /// <param name="searchType">type of selection: by person, card, system message, module's message, good event etc.</param>
        /// <param name="archiveEvent">contains activity record to compare with records from archive database</param>
        /// <param name="ascending">ascending sort key (else descending)</param>
        /// <returns></returns>
        public Core.ArchiveEventCollection LoadArchiveEventCollection(int maxCount, Utils.DateTimeClass fromDate, Utils.DateTimeClass toDate, ArchiveSearchType searchType, Core.ArchiveEvent archiveEvent, bool ascending)
        {
            if (_logFile != null)
                _logFile.Add(new RALLARIO.LogFile.LogItem(RALLARIO.LogFile.EventLevel.Verbose, this, "#0020 - LoadArchiveEventCollection(int maxCount, DateTimeClass fromDate, DateTimeClass toDate, ArchiveSearchType searchType, ArchiveEvent archiveEvent, bool ascending)"));
            Core.ArchiveEventCollection result = new Core.ArchiveEventCollection();
            try
            {
                string whereStatemenPart = "";
                string tmpOrderBy = "desc";

                if (ascending)
                    tmpOrderBy = "asc";

                // searchType decides which fields of archiveEvent feed the filter. Each condition
                // ends with a space so it can be placed directly before order by.
                switch (searchType)
                {
                    case ArchiveSearchType.Card:
                        // Card codes are compared as text, with every single quote doubled so the
                        // code stays inside the SQL literal.
                        whereStatemenPart = String.Format("Archiv.KodKarty = '{0}' ", archiveEvent.CardCode.ToString().Replace("'", "''"));
                        break;
                    case ArchiveSearchType.ControllerEvent:
                        // ControllerEvent keeps only rows whose module address is 0, combined with
                        // the event code.
                        whereStatemenPart = String.Format("Archiv.HWSitovyModul = 0 and Archiv.KodUdalosti = {0} ", archiveEvent.EventID.ToString());
                        break;
                    case ArchiveSearchType.Module:
                        // Module searches need both the controller and the module address, because
                        // module addresses are paired with a controller in the archive and in the
                        // joins.
                        whereStatemenPart = String.Format("Archiv.HWRidiciModul = {0} and Archiv.HWSitovyModul = {1} ", archiveEvent.ControllerAddress.ToString(), archiveEvent.ModuleAddress.ToString());
                        break;
                    case ArchiveSearchType.ModuleAndEvent:
                        whereStatemenPart = String.Format("Archiv.HWRidiciModul = {0} and Archiv.HWSitovyModul = {1} and Archiv.KodUdalosti = {2} ", archiveEvent.ControllerAddress.ToString(), archiveEvent.ModuleAddress.ToString(), archiveEvent.EventID.ToString());
                        break;
                    case ArchiveSearchType.NetworkEvent:
                        // NetworkEvent covers module addresses 1 to 100 inclusive.
                        whereStatemenPart = String.Format("Archiv.HWSitovyModul > 0 and Archiv.HWSitovyModul <= 100 and Archiv.KodUdalosti = {0} ", archiveEvent.EventID.ToString());
                        break;
                    case ArchiveSearchType.PartitionEvent:
                        // PartitionEvent covers module addresses 101 to 108. Address 105 with the
                        // right event code matches here, but not under NetworkEvent.
                        whereStatemenPart = String.Format("Archiv.HWSitovyModul > 100 and Archiv.HWSitovyModul <= 108 and Archiv.KodUdalosti = {0} ", archiveEvent.EventID.ToString());
                        break;
                    case ArchiveSearchType.Person:
                        // A person search compares Id_Person with Archiv.ID_Osoba and ignores the
                        // other fields of archiveEvent.
                        whereStatemenPart = String.Format("Archiv.ID_Osoba = {0} ", archiveEvent.Id_Person.ToString());
                        break;
                    default:
                        break;
                }

                string selectCommand = "";
                // Without dates, the search condition alone forms the where clause. With dates, it
                // is joined after the date window with and.
                if (fromDate == null && toDate == null)
                {
                    selectCommand =
                        String.Format(@"select top {0} Archiv.ID_Osoba, 
                Osoby.Prijmeni, 
                Osoby.Jmeno, 
                Osoby.Titul,
                Archiv.ID_Karta, 
                Karty.Cislo, 
                Archiv.KodKarty, 
                Archiv.HWSitovyModul,
                SitoveModuly.Nazev, 
                Archiv.KodUdalosti, 
                Archiv.Duvod, 
                Archiv.DatumACas,
                Archiv.Poznamka, 
                Udalosti.Popis, 
                Udalosti.UrovenVystrahy, 
                RidiciModuly.Nazev,
                RidiciModuly.HWRidiciModul, Archiv.IdUdalost, Osoby.OsobniCislo from Archiv left join Udalosti on Archiv.KodUdalosti=Udalosti.KodUdalosti and Archiv.HWRidiciModul=Udalosti.HW_RidiciModul and Archiv.HWSitovyModul=Udalosti.HW_SitovyModul left join SitoveModuly on Archiv.HWSitovyModul=SitoveModuly.HWSitovyModul and Archiv.HWRidiciModul=SitoveModuly.HW_RidiciModul left join Osoby on Archiv.ID_Osoba=Osoby.IDOsoba left join Karty on Archiv.ID_Karta=Karty.IDKarta left join RidiciModuly on Archiv.HWRidiciModul=RidiciModuly.HWRidiciModul where {1} order by DatumACas {2}",
                        maxCount, whereStatemenPart, tmpOrderBy);
                }
                else
                    if (fromDate != null && toDate != null)
                    {
                        selectCommand =
                           String.Format(@"select top {0} Archiv.ID_Osoba, 
                Osoby.Prijmeni, 
                Osoby.Jmeno, 
                Osoby.Titul,
                Archiv.ID_Karta, 
                Karty.Cislo, 
                Archiv.KodKarty, 
                Archiv.HWSitovyModul,
                SitoveModuly.Nazev, 
                Archiv.KodUdalosti, 
                Archiv.Duvod, 
                Archiv.DatumACas,
                Archiv.Poznamka, 
                Udalosti.Popis, 
                Udalosti.UrovenVystrahy, 
                RidiciModuly.Nazev,
                RidiciModuly.HWRidiciModul, Archiv.IdUdalost, Osoby.OsobniCislo from Archiv left join Udalosti on Archiv.KodUdalosti=Udalosti.KodUdalosti and Archiv.HWRidiciModul=Udalosti.HW_RidiciModul and Archiv.HWSitovyModul=Udalosti.HW_SitovyModul left join SitoveModuly on Archiv.HWSitovyModul=SitoveModuly.HWSitovyModul and Archiv.HWRidiciModul=SitoveModuly.HW_RidiciModul left join Osoby on Archiv.ID_Osoba=Osoby.IDOsoba left join Karty on Archiv.ID_Karta=Karty.IDKarta left join RidiciModuly on Archiv.HWRidiciModul=RidiciModuly.HWRidiciModul where DatumACas >= '{1}' and DatumACas < '{2}' and {3} order by DatumACas {4}",
                            maxCount, fromDate.DateTime.ToString("yyyyMMdd"), toDate.DateTime.ToString("yyyyMMdd"), whereStatemenPart, tmpOrderBy);
                    }
                    else
                    {
                        // A single missing bound raises ArgumentException, which is logged below
                        // and rethrown unchanged.
                        throw new ArgumentException(rsErrorNoTime);
                    }

                result = LoadArchiveEventCollection(selectCommand);
            }
            catch (Exception ex)
            {
                if (_logFile != null)
                    _logFile.Add(new LogItem(EventLevel.Error, this, "#0020 - LoadArchiveEventCollection(int maxCount, DateTimeClass fromDate, DateTimeClass toDate, ArchiveSearchType searchType, ArchiveEvent archiveEvent, bool ascending)\r\n" + ex.Message));
                throw;
            }
            return result;
        }

    }
}
