/*
 * Reads archived events and module definitions from a SQL Server database into in-memory objects,
 * and can also dump any query as comma-separated text. The five-argument
 * LoadArchiveEventCollection builds a joined select from the caller's filter, row limit, optional
 * date range and sort direction, then passes the text to the string overload. That overload runs
 * it and maps each row into an ArchiveEvent by column position. LoadArchiveEvent fills one event
 * from a RawMCAEvent through several lookups on one shared connection and command, and the
 * LoadIDModuleDefinitionCollection overloads choose columns by _version and read back only those
 * columns. Every method logs its entry and any error to _logFile when it is set, then rethrows the
 * error.
 */
using System;
using System.Text;
using System.Data;
using System.Data.SqlClient;

using RALLARIO.LogFile;

using VallaFen.Utils;
using VallaFen.Core;
using VallaFen.Komunikace;

namespace VallaFen.Database
{
    public partial class IDDatabase : ITranslatable
    {
        /// <summary>
        /// Builds the archive select and delegates execution to the string overload. maxCount
        /// becomes TOP, selCommand is pasted verbatim as the WHERE condition, and the dates must be
        /// both null or both set. For example, maxCount 50, selCommand "1=1", no dates and
        /// ascending false yields the 50 newest rows of any kind.
        /// </summary>
        public ArchiveEventCollection LoadArchiveEventCollection(int maxCount, string selCommand, DateTimeClass fromDate, DateTimeClass toDate, bool ascending)
        {
            if (_logFile != null) _logFile.Add(new LogItem(EventLevel.Informational, this, "#0021 - LoadArchiveEventCollection(int maxCount, string selCommand, DateTimeClass fromDate, DateTimeClass toDate, bool ascending)"));

            ArchiveEventCollection eventCollection=new ArchiveEventCollection();
            try
            {
              
                string selectCommand="";

                // Sorting is newest first unless the caller asks for ascending order.
                string ack = "desc";

                if (ascending) {ack = "asc";}

                // With no dates the only filter is selCommand, so it must be a complete SQL
                // condition on its own, such as "1=1" to match everything.
                if ((fromDate == null) && (toDate == null))
                {
                  // Above version 10 a secondary sort on IDUdalost is added, so rows with equal
                  // DatumACas come back in a stable order. That secondary key has no direction, so
                  // it sorts ascending even when ack is "desc".
                  if (_version > 10)
                  {
                      // The column order here is a contract with the string overload, which reads
                      // by ordinal. For example, DatumACas must stay at position 11, IdUdalost at
                      // 17 and OsobniCislo at 18. Left joins keep archive rows whose person, card,
                      // module, event text or controller has no matching row, so those columns can
                      // come back null.
                      selectCommand = string.Format("select top {0} Archiv.ID_Osoba, " +
                                             " Osoby.Prijmeni, " +
                                             " Osoby.Jmeno, " +
                                             " Osoby.Titul, " +
                                             " Archiv.ID_Karta, " +
                                             " Karty.Cislo, " +
                                             " Archiv.KodKarty, " +
                                             " Archiv.HWSitovyModul, " +
                                             " SitoveModuly.Nazev, " +
                                             " Archiv.KodUdalosti, " +
                                             " Archiv.Duvod, " +
                                             " Archiv.DatumACas, " +
                                             " Archiv.Poznamka, " +
                                             " Udalosti.Popis, " +
                                             " Udalosti.UrovenVystrahy, " +
                                             " RidiciModuly.Nazev, RidiciModuly.HWRidiciModul, Archiv.IdUdalost, Osoby.OsobniCislo from Archiv " +
                                             "left join Udalosti on " +
                                             "Archiv.KodUdalosti=Udalosti.KodUdalosti " +
                                             "and Archiv.HWRidiciModul=Udalosti.HW_RidiciModul " +
                                             "and Archiv.HWSitovyModul=Udalosti.HW_SitovyModul " +
                                             "left join SitoveModuly on Archiv.HWSitovyModul=SitoveModuly.HWSitovyModul and Archiv.HWRidiciModul=SitoveModuly.HW_RidiciModul " +
                                             "left join Osoby on Archiv.ID_Osoba=Osoby.IDOsoba " +
                                             "left join Karty on Archiv.ID_Karta=Karty.IDKarta " +
                                             "left join RidiciModuly on Archiv.HWRidiciModul=RidiciModuly.HWRidiciModul " +
                                             "where {2} " +
                                             "order by DatumACas {1}, IDUdalost",
                                             maxCount, ack, selCommand);
                  }
                  else
                  {
                      // Same select as above but ordered by DatumACas alone, for versions up to
                      // 10.
                      selectCommand = string.Format("select top {0} Archiv.ID_Osoba, " +
                                             " Osoby.Prijmeni, " +
                                             " Osoby.Jmeno, " +
                                             " Osoby.Titul, " +
                                             " Archiv.ID_Karta, " +
                                             " Karty.Cislo, " +
                                             " Archiv.KodKarty, " +
                                             " Archiv.HWSitovyModul, " +
                                             " SitoveModuly.Nazev, " +
                                             " Archiv.KodUdalosti, " +
                                             " Archiv.Duvod, " +
                                             " Archiv.DatumACas, " +
                                             " Archiv.Poznamka, " +
                                             " Udalosti.Popis, " +
                                             " Udalosti.UrovenVystrahy, " +
                                             " RidiciModuly.Nazev, RidiciModuly.HWRidiciModul, Archiv.IdUdalost, Osoby.OsobniCislo from Archiv " +
                                             "left join Udalosti on " +
                                             "Archiv.KodUdalosti=Udalosti.KodUdalosti " +
                                             "and Archiv.HWRidiciModul=Udalosti.HW_RidiciModul " +
                                             "and Archiv.HWSitovyModul=Udalosti.HW_SitovyModul " +
                                             "left join SitoveModuly on Archiv.HWSitovyModul=SitoveModuly.HWSitovyModul and Archiv.HWRidiciModul=SitoveModuly.HW_RidiciModul " +
                                             "left join Osoby on Archiv.ID_Osoba=Osoby.IDOsoba " +
                                             "left join Karty on Archiv.ID_Karta=Karty.IDKarta " +
                                             "left join RidiciModuly on Archiv.HWRidiciModul=RidiciModuly.HWRidiciModul " +
                                             "where {2} " +
                                             "order by DatumACas {1}",
                                             maxCount, ack, selCommand);
                  }

                }
                else if ((fromDate != null) && (toDate != null))
                {
                    // The date window is half-open: fromDate is inclusive and toDate is exclusive.
                    // Both are cut to yyyyMMdd, so any time of day is dropped. A toDate of day D
                    // therefore excludes all of day D, and equal dates return nothing. Here
                    // IDUdalost follows the same direction as DatumACas.
                    selectCommand = string.Format("select top {0} Archiv.ID_Osoba, " +
                                             " Osoby.Prijmeni, " +
                                             " Osoby.Jmeno, " +
                                             " Osoby.Titul, " +
                                             " Archiv.ID_Karta, " +
                                             " Karty.Cislo, " +
                                             " Archiv.KodKarty, " +
                                             " Archiv.HWSitovyModul, " +
                                             " SitoveModuly.Nazev, " +
                                             " Archiv.KodUdalosti, " +
                                             " Archiv.Duvod, " +
                                             " Archiv.DatumACas, " +
                                             " Archiv.Poznamka, " +
                                             " Udalosti.Popis, " +
                                             " Udalosti.UrovenVystrahy, " +
                                             " RidiciModuly.Nazev, RidiciModuly.HWRidiciModul, Archiv.IdUdalost, Osoby.OsobniCislo from Archiv " +
                                             "left join Udalosti on " +
                                             "Archiv.KodUdalosti=Udalosti.KodUdalosti " +
                                             "and Archiv.HWRidiciModul=Udalosti.HW_RidiciModul " +
                                             "and Archiv.HWSitovyModul=Udalosti.HW_SitovyModul " +
                                             "left join SitoveModuly on Archiv.HWSitovyModul=SitoveModuly.HWSitovyModul and Archiv.HWRidiciModul=SitoveModuly.HW_RidiciModul " +
                                             "left join Osoby on Archiv.ID_Osoba=Osoby.IDOsoba " +
                                             "left join Karty on Archiv.ID_Karta=Karty.IDKarta " +
                                             "left join RidiciModuly on Archiv.HWRidiciModul=RidiciModuly.HWRidiciModul " +
                                             "where DatumACas >= '{1}' and DatumACas < '{2}' " +
                                             "and {4} " +
                                             "order by DatumACas {3}, IDUdalost {3}",
                                             maxCount,
                                             fromDate.DateTime.ToString("yyyyMMdd"),
                                             toDate.DateTime.ToString("yyyyMMdd"),
                                             ack,
                                             selCommand);
              
                }
                else
                {
                  // Exactly one date given is rejected. The catch below logs the message and
                  // rethrows it to the caller.
                  throw new Exception(rsErrorNoTime);
                }

                // All reading happens in the string overload. This method only chooses the SQL
                // text.
                eventCollection = (LoadArchiveEventCollection(selectCommand));
              
            }
            catch (Exception Ex)
            {
                if (_logFile != null) _logFile.Add(new LogItem(EventLevel.Error, this, "#0021 - LoadArchiveEventCollection(int maxCount, string selCommand, DateTimeClass fromDate, DateTimeClass toDate, bool ascending)" + "\r\n" + Ex.Message));

                // A bare throw keeps the original exception and stack trace after logging.
                throw;

            }
            return eventCollection;
        }

        /// <summary>
        /// Načte veškeré záznamy z Archiv
        /// </summary>
        public ArchiveEventCollection LoadArchiveEventCollection(string selectCommand)
        {
            // Runs any select whose columns match the layout built by the five-argument overload,
            // and turns each row into an ArchiveEvent in reader order.
            if (_logFile != null) _logFile.Add(new LogItem(EventLevel.Informational, this, "#0022 - LoadArchiveEventCollection(string selectCommand)"));

            ArchiveEventCollection eventCollection = new ArchiveEventCollection();
            try
            {
                // Each call opens its own connection from _connectionString. Close is reached only
                // when reading succeeds.
                SqlConnection sql_connection = new SqlConnection(_connectionString);
                SqlCommand sql_command = new SqlCommand();
                sql_command.Connection = sql_connection;
                sql_connection.Open();

                sql_command.CommandText = selectCommand;

                // Allows up to 120 seconds, since the archive query joins five tables and may scan
                // a large date range.
                sql_command.CommandTimeout = 120;

                SqlDataReader dataReader = sql_command.ExecuteReader();

                while (dataReader.Read())
                {
                  ArchiveEvent eventItem = new ArchiveEvent();

                  // Column 11 (DatumACas) and, further on, columns 7, 9 and 17 are read without a
                  // null check, so the query must return them non-null.
                  eventItem.EventDateTime = dataReader.GetDateTime(11);

                  // Column 0 is Archiv.ID_Osoba. Without a person the text becomes "-" and
                  // Id_Person keeps its default value.
                  if (!dataReader.IsDBNull(0))
                  {
                    eventItem.Id_Person = dataReader.GetInt32(0);

                    // Missing name parts are passed on as empty strings, so the person's text is
                    // built even when only some parts exist.
                    string _Prijmeni = string.Empty;
                    string _Jmeno = string.Empty;
                    string _Titul = string.Empty;
                    string _OsCislo = string.Empty;
                    
                    if (!dataReader.IsDBNull(1)) { _Prijmeni = dataReader.GetString(1); }
                    if (!dataReader.IsDBNull(2)) { _Jmeno = dataReader.GetString(2); }
                    if (!dataReader.IsDBNull(3)) { _Titul = dataReader.GetString(3); }
                    if (!dataReader.IsDBNull(18)) { _OsCislo = dataReader.GetString(18); }
                    eventItem.PersonText = IDPerson.IDPersonText(_Prijmeni, _Jmeno, _Titul, _OsCislo); 
                  }
                  else
                  {
                    eventItem.PersonText = "-";
                  }

                  // The controller address falls back to 0 when RidiciModuly has no matching row.
                  // The controller name then keeps its default value.
                  if (!dataReader.IsDBNull(16)) eventItem.ControllerAddress = dataReader.GetInt32(16); else eventItem.ControllerAddress = 0;
                  if (!dataReader.IsDBNull(15)) { eventItem.ControllerName = dataReader.GetString(15); }

                  eventItem.ModuleAddress = dataReader.GetInt32(7);

                  if (!dataReader.IsDBNull(8))
                  {
                    eventItem.ModuleText = dataReader.GetString(8);
                  }
                  else
                  {
                    // When SitoveModuly has no name the module address is shown in brackets, for
                    // example address 5 gives "(5)".
                    eventItem.ModuleText = "(" + eventItem.ModuleAddress.ToString() + ")";                    
                  }
                    
                  eventItem.EventID = dataReader.GetInt32(9);
                    
                  if (!dataReader.IsDBNull(13))
                  {
                    eventItem.EventText = dataReader.GetString(13);
                  }
                  else
                  {
                    // The same bracket fallback applies to events without a Udalosti description,
                    // for example event 12 gives "(12)".
                    eventItem.EventText = "(" +eventItem.EventID.ToString() + ")";
                  }

                  // AlertLevel and KeyCode stay at their defaults when their columns are null.
                  // Column 10 (Archiv.Duvod) feeds KeyCode.
                  if (!dataReader.IsDBNull(14)) { eventItem.AlertLevel = dataReader.GetInt32(14); }
                  if (!dataReader.IsDBNull(10)) { eventItem.KeyCode = dataReader.GetInt32(10); }
                    
                  
                  // Card text is chosen in steps. With no KodKarty it is "-". Otherwise it is "-"
                  // for a null code or empty for any other code, and then Karty.Cislo replaces
                  // either value when the card joined.
                  if (!dataReader.IsDBNull(6)) 
                  { 
                    eventItem.CardCode = new IDCardCode(dataReader.GetString(6));

                    if (eventItem.CardCode.IsNull())
                    {
                      eventItem.CardText = "-";
                      
                    }
                    else
                    {
                      eventItem.CardText = "";
                    }

                    if (!dataReader.IsDBNull(4)) { eventItem.Id_Card = dataReader.GetInt32(4); }
                    if (!dataReader.IsDBNull(5)) { eventItem.CardText = dataReader.GetString(5); }
                  }
                  else
                  {
                    eventItem.CardText = "-";
                  } 
                    
                  if (!dataReader.IsDBNull(12)) { eventItem.Note = dataReader.GetString(12); }

                  // Column 17 (Archiv.IdUdalost) is read as a 64-bit integer, so its database type
                  // must be bigint.
                  eventItem.Id = dataReader.GetInt64(17);

                  eventCollection.Add(eventItem);
                }

                // The reader is closed before the connection that it reads from.
                dataReader.Close();

                sql_connection.Close();

            }
            catch (Exception Ex)
            {
                if (_logFile != null) _logFile.Add(new LogItem(EventLevel.Error, this, "#0022 - LoadArchiveEventCollection(string selectCommand)" + "\r\n" + Ex.Message));

                throw;

            }
            return eventCollection;
        }

        /// <summary>
        /// Načte objekt ArchiveEvent podle raw informací eventu.
        /// </summary>
        public ArchiveEvent LoadArchiveEvent(RawMCAEvent rawEvent)
        {
            // Builds one ArchiveEvent from a raw event by looking up names in the database rather
            // than in Archiv. It runs up to four commands in sequence on one connection, and each
            // reader is closed before the next command starts.
            if (_logFile != null) _logFile.Add(new LogItem(EventLevel.Informational, this, "#0023 - LoadArchiveEventCollection(string selectCommand)"));

            ArchiveEvent a_event = new ArchiveEvent();
            try
            {
                SqlConnection sql_connection = new SqlConnection(_connectionString);
                SqlCommand sql_command = new SqlCommand();
                sql_command.Connection = sql_connection;
                sql_connection.Open();

                #region Získat Card pokud existuje

                // The card code is always copied from the raw event, even when no card lookup
                // follows.
                a_event.CardCode = new IDCardCode(rawEvent.Card.ToString());

                // A card and person lookup happens only for event IDs 1, 2, 3 and 9. All other
                // events get "-" for both card and person.
                if (rawEvent.EventID == 1 || rawEvent.EventID == 2 || rawEvent.EventID == 3 || rawEvent.EventID == 9)
                {
                    // The lookup also needs a module address from 1 to 64 inclusive and a non-null
                    // card. Address 0 or 65 skips it.
                    if (rawEvent.ModuleAddress > 0 && rawEvent.ModuleAddress < 65 && !rawEvent.Card.IsNull())
                    {
                        // The card code is bound through the @Kod parameter. The left join returns
                        // the card even when it has no owner.
                        sql_command.CommandText = @"select Osoby.IDOsoba, Osoby.Prijmeni, Osoby.Jmeno, Osoby.Titul, Karty.IDKarta, Karty.Cislo, Osoby.OsobniCislo 
                                                                   from Karty 
                                                                   left join Osoby on Osoby.IDOsoba=Karty.ID_Osoba 
                                                                   where Karty.Kod=@Kod";
                        sql_command.Parameters.AddWithValue("@Kod", rawEvent.Card.ToString());

                        SqlDataReader identitReader = sql_command.ExecuteReader();

                        // Only the first matching card row is used.
                        if (identitReader.Read())
                        {
                          if (!identitReader.IsDBNull(0))
                          {
                            a_event.Id_Person = identitReader.GetInt32(0);

                            string _Prijmeni = string.Empty;
                            string _Jmeno = string.Empty;
                            string _Titul = string.Empty;
                            string _OsCislo = string.Empty;
                    
                            if (!identitReader.IsDBNull(1)) { _Prijmeni = identitReader.GetString(1); }
                            if (!identitReader.IsDBNull(2)) { _Jmeno = identitReader.GetString(2); }
                            if (!identitReader.IsDBNull(3)) { _Titul = identitReader.GetString(3); }
                            if (!identitReader.IsDBNull(6)) { _OsCislo = identitReader.GetString(6); }

                            a_event.PersonText = IDPerson.IDPersonText(_Prijmeni, _Jmeno, _Titul, _OsCislo);
                          }
                          if (!identitReader.IsDBNull(4)) { a_event.Id_Card = identitReader.GetInt32(4); }
                          // When the card has a Cislo, the raw code is added in brackets after it,
                          // for example Cislo "12" and code "ABC" give "12 (ABC)". Without a
                          // Cislo, only the code is shown.
                          if (!identitReader.IsDBNull(5)) { a_event.CardText = identitReader.GetString(5) + string.Format(" ({0})", a_event.CardCode.ToString()); }
                          else { a_event.CardText = a_event.CardCode.ToString(); }
                        }
                        else
                        {
                            // A card that is not in Karty still shows its raw code, with no
                            // person.
                            a_event.CardText = a_event.CardCode.ToString();
                            a_event.PersonText = "-";
                        }

                        // The reader must be closed before the same command runs again. The
                        // parameters are cleared so that @Kod is not sent with the later queries.
                        identitReader.Close();
                        sql_command.Parameters.Clear();
                          
                    }
                    else
                    {
                        a_event.CardText = "-";
                        a_event.PersonText = "-";
                    }
                }
                else
                {
                    a_event.CardText = "-";
                    a_event.PersonText = "-";
                }

                a_event.ControllerAddress = rawEvent.ControllerAddress;
                // The controller name is read from the first matching row. When no row exists,
                // ControllerName keeps its default value.
                sql_command.CommandText = string.Format("select Nazev from RidiciModuly where HWRidiciModul = {0}", a_event.ControllerAddress.ToString());
                SqlDataReader nazevReader = sql_command.ExecuteReader();

                if (nazevReader.Read())
                {
                    a_event.ControllerName = nazevReader.GetString(0);
                }

                nazevReader.Close();

                #endregion

                a_event.ModuleAddress = rawEvent.ModuleAddress;
                // A module name is found by both addresses, because a module address alone is only
                // unique within one controller.
                sql_command.CommandText = string.Format("select Nazev from SitoveModuly where HW_RidiciModul = {0} and HWSitovyModul = {1}", a_event.ControllerAddress.ToString(), a_event.ModuleAddress.ToString());
                SqlDataReader nazev2Reader = sql_command.ExecuteReader();

                if (nazev2Reader.Read())
                {
                    a_event.ModuleText = nazev2Reader.GetString(0);
                }

                nazev2Reader.Close();

                a_event.EventDateTime = rawEvent.EventDateTime;
                a_event.EventID = rawEvent.EventID;
                // The raw Cause fills KeyCode, the same property that Archiv.Duvod fills in the
                // archive mapping.
                a_event.KeyCode = rawEvent.Cause;

                // The event description depends on the controller, the module and the event code
                // together. Only Popis (column 0) and UrovenVystrahy (column 2) are read, both
                // without a null check.
                sql_command.CommandText = string.Format("select Popis, Vystraha, UrovenVystrahy " +
                                                        "from Udalosti " +
                                                        "where HW_RidiciModul = {0} " +
                                                            "and HW_SitovyModul = {1} " +
                                                            "and KodUdalosti = {2}", a_event.ControllerAddress, a_event.ModuleAddress, a_event.EventID);

                SqlDataReader popisReader = sql_command.ExecuteReader();

                // When Udalosti has no row, EventText and AlertLevel keep their defaults. The
                // bracketed-number fallback used by the collection loader does not apply here.
                if (popisReader.Read())
                {
                    a_event.EventText = popisReader.GetString(0);
                    a_event.AlertLevel = popisReader.GetInt32(2);
                }
                
                popisReader.Close();

                sql_connection.Close();

            }
            catch (Exception Ex)
            {
                if (_logFile != null) _logFile.Add(new LogItem(EventLevel.Error, this, "#0023 - LoadArchiveEventCollection(string selectCommand)" + "\r\n" + Ex.Message));

                throw;

            }
            
            return a_event;
        }

        /// <summary>
        /// Pro vytvoření obecného CSV ve tvaru pole prvků oddělených čárkami.
        /// </summary>
        public StringBuilder generalCSVQuery(string selectCommand)
        {
            // Runs any select and returns every row as one text line, so the caller decides the
            // columns and their order.
            if (_logFile != null) _logFile.Add(new LogItem(EventLevel.Informational, this, "#0024 - generalCSVQuery(string selectCommand)"));

            StringBuilder stringBuilder = new StringBuilder();

            try
            {
                SqlConnection sql_connection = new SqlConnection(_connectionString);
                SqlCommand sql_command = new SqlCommand();
                sql_command.Connection = sql_connection;

                sql_command.CommandText = selectCommand;
                sql_connection.Open();

                SqlDataReader sql_reader = sql_command.ExecuteReader();

                // Each field is written as its ToString text followed by a comma, and each line
                // ends in CRLF. For example, a row (7, "A", NULL) becomes "7,A,,\r\n", because
                // DBNull writes an empty string. Values are written unquoted.
                while (sql_reader.Read())
                {
                  string U_line = "";
                  for (int i = 0; i < sql_reader.FieldCount; i++)
                  {
                    U_line += sql_reader.GetValue(i).ToString() + ",";
                  }

                  stringBuilder.Append(U_line + "\r\n");
                }

                // The reader is closed before the connection, and both are closed only when the
                // loop finishes without error.
                sql_reader.Close();

                sql_connection.Close();

            }
            catch (Exception Ex)
            {
                if (_logFile != null) _logFile.Add(new LogItem(EventLevel.Error, this, "#0024 - generalCSVQuery(string selectCommand)" + "\r\n" + Ex.Message));

                throw;

            }
            return stringBuilder;
        }

    #region IDModuleCollection

        /// <summary>
        /// Loads every module definition, sorted by controller and then by module address. The
        /// object's Changed flag is cleared after it is filled.
        /// </summary>
        public IDModuleDefinitionCollection LoadIDModuleDefinitionCollection()
        {
            if (_logFile != null) _logFile.Add(new LogItem(EventLevel.Informational, this, "#0025 - LoadIDModuleDefinitionCollection()"));

            IDModuleDefinitionCollection collection = new IDModuleDefinitionCollection();
            try
            {
                SqlConnection sql_connection = new SqlConnection(_connectionString);
                SqlCommand sql_command = new SqlCommand();
                sql_command.Connection = sql_connection;
                sql_command.CommandType = CommandType.Text;
                // The column list grows with _version: above 72 it has 18 columns, above 55 it has
                // 15, above 53 it has 12, above 51 it has 6, above 33 it has 5, and otherwise it
                // has 4. The reading loop below uses the same thresholds, so it never asks for an
                // ordinal that the chosen query lacks.
                if (_version > 72)
                {
                    sql_command.CommandText = "select HWSitovyModul, Nazev, Priznaky, HW_RidiciModul, " +
                                                "Konfigurace, Priznaky2, DobaUvolneniZamku, " +
                                                "PovoleniFunkceBzucaku, PovoleniFunkceKancelar, SN, " +
                                                "ZapisDefinice, PlainData, [TrvaleUvolneniPlan], " +
                                                "[TrvaleUvolneniOdemykat], [Poradi], [PozastavitOpravneniPocetPokusu], [PozastavitOpravneniInterval],[PozastavitOpravneniDoba]  " +
                                                "from SitoveModuly order by HW_RidiciModul, HWSitovyModul";
                }
                else if (_version > 55)
                {
                    sql_command.CommandText = "select HWSitovyModul, Nazev, Priznaky, HW_RidiciModul, " +
                                              "Konfigurace, Priznaky2, DobaUvolneniZamku, " +
                                              "PovoleniFunkceBzucaku, PovoleniFunkceKancelar, SN, " +
                                              "ZapisDefinice, PlainData, [TrvaleUvolneniPlan], " +
                                              "[TrvaleUvolneniOdemykat], [Poradi] " +
                                              "from SitoveModuly order by HW_RidiciModul, HWSitovyModul";
                }
                else if (_version > 53)
                {
                  sql_command.CommandText = "select HWSitovyModul, Nazev, Priznaky, HW_RidiciModul, " +
                                            "Konfigurace, Priznaky2, DobaUvolneniZamku, " +
                                            "PovoleniFunkceBzucaku, PovoleniFunkceKancelar, SN, " +
                                            "ZapisDefinice, PlainData " +
                                            "from SitoveModuly order by HW_RidiciModul, HWSitovyModul";
                }
                else if (_version > 51)
                {
                    sql_command.CommandText = "select HWSitovyModul, Nazev, Priznaky, HW_RidiciModul, Konfigurace, Priznaky2 from SitoveModuly order by HW_RidiciModul, HWSitovyModul";
                }
                else if (_version > 33)
                {
                    sql_command.CommandText = "select HWSitovyModul, Nazev, Priznaky, HW_RidiciModul, Konfigurace from SitoveModuly order by HW_RidiciModul, HWSitovyModul";
                }
                else
                {
                    sql_command.CommandText = "select HWSitovyModul, Nazev, Priznaky, HW_RidiciModul from SitoveModuly order by HW_RidiciModul, HWSitovyModul";
                }

                sql_connection.Open();

                SqlDataReader dataReader = sql_command.ExecuteReader();

                while (dataReader.Read())
                {
                    // HWSitovyModul, HW_RidiciModul, Nazev and Priznaky (ordinals 0, 3, 1 and 2)
                    // are required non-null. Priznaky is cast straight to IDModuleType.
                    IDModuleDefinition moduleDefinition = new IDModuleDefinition((Int32)dataReader.GetInt32(0), (Int32)dataReader.GetInt32(3), dataReader.GetString(1), (IDModuleDefinition.IDModuleType)dataReader.GetInt32(2));

                    if (_version > 33 && !dataReader.IsDBNull(4)) { moduleDefinition.Configuration = (byte[])dataReader.GetValue(4); }
                    if (_version > 51) { if (!dataReader.IsDBNull(5)) { moduleDefinition.Flags2 = dataReader.GetInt32(5); } }

                    if (_version > 53)
                    {
                        // DobaUvolneniZamku is read as a byte array, and only its first byte is
                        // kept. An empty array would throw here.
                        if (!dataReader.IsDBNull(6)) { moduleDefinition.DoorLockReleaseTime = ((byte[])dataReader.GetValue(6))[0]; }

                        if (!dataReader.IsDBNull(7)) { moduleDefinition.BeeperFunctionEnable = dataReader.GetBoolean(7); }

                        if (!dataReader.IsDBNull(8)) { moduleDefinition.OfficeFunctionEnable = dataReader.GetBoolean(8); }

                        // SN is stored as hexadecimal text, for example "1A2B" gives 6699. Text
                        // that is not valid hex throws a FormatException, which makes the whole
                        // load fail after logging.
                        if (!dataReader.IsDBNull(9)) { moduleDefinition.EnteredSerialNumber = uint.Parse(dataReader.GetString(9), System.Globalization.NumberStyles.HexNumber); }

                        if (!dataReader.IsDBNull(10)) { moduleDefinition.DefinitionUploaded = dataReader.GetDateTime(10); }

                        if (!dataReader.IsDBNull(11)) { moduleDefinition.PlainData = (byte[])dataReader.GetValue(11); }
                    }

                    if (_version > 55)
                    {
                        // TrvaleUvolneniPlan is stored as binary like DobaUvolneniZamku, and only
                        // its first byte is used.
                        if (!dataReader.IsDBNull(12)) { moduleDefinition.PermanentReleaseSchedule = ((byte[])dataReader.GetValue(12))[0]; }

                        if (!dataReader.IsDBNull(13)) { moduleDefinition.PermanentReleaseSetting = dataReader.GetBoolean(13); }

                        if (!dataReader.IsDBNull(14)) { moduleDefinition.Poradi = dataReader.GetInt32(14); }
                    }

                    if (_version > 72)
                    {
                      // The three suspend-permission columns are read without a null check, so a
                      // null value in any row throws.
                      moduleDefinition.SuspendPermissionsAttemptsCount = dataReader.GetInt32(15);
                      moduleDefinition.SuspendPermissionsInterval = dataReader.GetInt32(16);
                      moduleDefinition.SuspendPermissionsDuration = dataReader.GetInt32(17);
                    }

                    // Cleared after all properties have been assigned, so the freshly loaded
                    // definition starts out as unchanged.
                    moduleDefinition.Changed = false;

                    collection.Add(moduleDefinition);
                }

                dataReader.Close();

                sql_connection.Close();

            }
            catch (Exception Ex)
            {
                if (_logFile != null) _logFile.Add(new LogItem(EventLevel.Error, this, "#0025 - LoadIDModuleDefinitionCollection()" + "\r\n" + Ex.Message));

                throw;
            }
            return collection;
        }

        /// <summary>
        /// Loads the modules of one controller, ordered by module address. HW_RidiciModul is not
        /// selected, because the controller's address is taken from the argument. Every ordinal
        /// after Priznaky is therefore one lower than in the overload without arguments.
        /// </summary>
        public IDModuleDefinitionCollection LoadIDModuleDefinitionCollection(IDController controller)
        {
            if (_logFile != null) _logFile.Add(new LogItem(EventLevel.Informational, this, "#0026 - LoadIDModuleDefinitionCollection(IDController controller)"));

            IDModuleDefinitionCollection collection = new IDModuleDefinitionCollection();
            try
            {
                SqlConnection sql_connection = new SqlConnection(_connectionString);
                SqlCommand sql_command = new SqlCommand();
                sql_command.Connection = sql_connection;
                sql_command.CommandType = CommandType.Text;
                // The same _version ladder as the overload without arguments, with one column
                // fewer at each level: 17, 14, 11, 5, 4 or 3 columns.
                if (_version > 72)
                {
                    sql_command.CommandText = "select HWSitovyModul, Nazev, Priznaky, " +
                                              "Konfigurace, Priznaky2, DobaUvolneniZamku, " +
                                              "PovoleniFunkceBzucaku, PovoleniFunkceKancelar, SN, " +
                                              "ZapisDefinice, PlainData, [TrvaleUvolneniPlan], " +
                                              "[TrvaleUvolneniOdemykat], [Poradi], [PozastavitOpravneniPocetPokusu], [PozastavitOpravneniInterval],[PozastavitOpravneniDoba]  " +
                                              "from SitoveModuly where HW_RidiciModul = " +
                                              controller.HWAddress.ToString() +
                                              " order by HWSitovyModul";
                }
                else if (_version > 55)
                {
                    sql_command.CommandText = "select HWSitovyModul, Nazev, Priznaky, " +
                                              "Konfigurace, Priznaky2, DobaUvolneniZamku, " +
                                              "PovoleniFunkceBzucaku, PovoleniFunkceKancelar, SN, " +
                                              "ZapisDefinice, PlainData, [TrvaleUvolneniPlan], " +
                                              "[TrvaleUvolneniOdemykat], [Poradi] " +
                                              "from SitoveModuly where HW_RidiciModul = " +
                                              controller.HWAddress.ToString() +
                                              " order by HWSitovyModul";
                }
                else if (_version > 53)
                {
                  sql_command.CommandText = "select HWSitovyModul, Nazev, Priznaky, " +
                                            "Konfigurace, Priznaky2, DobaUvolneniZamku, " +
                                            "PovoleniFunkceBzucaku, PovoleniFunkceKancelar, SN, " +
                                            "ZapisDefinice, PlainData " +
                                            "from SitoveModuly where HW_RidiciModul = " +
                                            controller.HWAddress.ToString() +
                                            " order by HWSitovyModul";
                }
                else if (_version > 51)
                {
                    sql_command.CommandText = "select HWSitovyModul, Nazev, Priznaky, Konfigurace, Priznaky2 from SitoveModuly where HW_RidiciModul = " + controller.HWAddress.ToString() + " order by HWSitovyModul";
                }
                else if (_version > 33)
                {
                    sql_command.CommandText = "select HWSitovyModul, Nazev, Priznaky, Konfigurace from SitoveModuly where HW_RidiciModul = " + controller.HWAddress.ToString() + " order by HWSitovyModul";
                }
                else
                {
                    sql_command.CommandText = "select HWSitovyModul, Nazev, Priznaky from SitoveModuly where HW_RidiciModul = " + controller.HWAddress.ToString() + " order by HWSitovyModul";
                }

                sql_connection.Open();

                SqlDataReader sql_reader = sql_command.ExecuteReader();

                while (sql_reader.Read())
                {
                    // The controller address comes from the argument instead of the row.
                    IDModuleDefinition moduleDefinition = new IDModuleDefinition((Int32)sql_reader.GetInt32(0), controller.HWAddress, sql_reader.GetString(1), (IDModuleDefinition.IDModuleType)sql_reader.GetInt32(2));

                    // Configuration is at ordinal 3 here, where the other overload reads ordinal
                    // 4, because HW_RidiciModul is missing from this column list.
                    if (_version > 33 && !sql_reader.IsDBNull(3)) { moduleDefinition.Configuration = (byte[])sql_reader.GetValue(3); }
                    if (_version > 51) { if (!sql_reader.IsDBNull(4)) { moduleDefinition.Flags2 = sql_reader.GetInt32(4); } }

                    if (_version > 53)
                    {
                        if (!sql_reader.IsDBNull(5)) { moduleDefinition.DoorLockReleaseTime = ((byte[])sql_reader.GetValue(5))[0]; }

                        if (!sql_reader.IsDBNull(6)) { moduleDefinition.BeeperFunctionEnable = sql_reader.GetBoolean(6); }

                        if (!sql_reader.IsDBNull(7)) { moduleDefinition.OfficeFunctionEnable = sql_reader.GetBoolean(7); }

                        // The same hex parse as the other overload, so malformed SN text stops the
                        // whole load.
                        if (!sql_reader.IsDBNull(8)) { moduleDefinition.EnteredSerialNumber = uint.Parse(sql_reader.GetString(8), System.Globalization.NumberStyles.HexNumber); }

                        if (!sql_reader.IsDBNull(9)) { moduleDefinition.DefinitionUploaded = sql_reader.GetDateTime(9); }

                        if (!sql_reader.IsDBNull(10)) { moduleDefinition.PlainData = (byte[])sql_reader.GetValue(10); }
                    }

                    if (_version > 55)
                    {
                        if (!sql_reader.IsDBNull(11)) { moduleDefinition.PermanentReleaseSchedule = ((byte[])sql_reader.GetValue(11))[0]; }

                        if (!sql_reader.IsDBNull(12)) { moduleDefinition.PermanentReleaseSetting = sql_reader.GetBoolean(12); }

                        if (!sql_reader.IsDBNull(13)) { moduleDefinition.Poradi = sql_reader.GetInt32(13); }
                    }

                    if (_version > 72)
                    {
                      // The suspend-permission columns sit at ordinals 14 to 16 here and are read
                      // without a null check.
                      moduleDefinition.SuspendPermissionsAttemptsCount = sql_reader.GetInt32(14);
                      moduleDefinition.SuspendPermissionsInterval = sql_reader.GetInt32(15);
                      moduleDefinition.SuspendPermissionsDuration = sql_reader.GetInt32(16);
                    }

                    // The Changed flag is reset after loading, as in the other overload.
                    moduleDefinition.Changed = false;

                    collection.Add(moduleDefinition);
                }

                sql_reader.Close();

                sql_connection.Close();

            }
            catch (Exception Ex)
            {
                if (_logFile != null) _logFile.Add(new LogItem(EventLevel.Error, this, "#0026 - LoadIDModuleDefinitionCollection(IDController controller)" + "\r\n" + Ex.Message));

                throw;
            }
            return collection;
        }

    #endregion
    }
}
