/*
 * Reads, saves and deletes the database rows behind controllers, their system and user events,
 * access groups and the lookup lists used to label log records. Each method opens its own
 * SqlConnection from the shared _connectionString and runs either inline parameterised SQL or a
 * stored procedure. It then maps result rows into domain objects, or copies object fields into
 * command parameters. The shared _version field picks which columns, parameters or procedures are
 * used, so a load branch and its matching save branch must use the same threshold. Every method
 * writes a Verbose entry to _logFile when it is set, and writes an Error entry before rethrowing
 * any exception.
 */
using System;
using System.Data.SqlClient;
using System.Linq.Expressions;
using VallaFen.Utils;
using VallaFen.Core;
using RALLARIO.LogFile;

namespace VallaFen.Database
{
	public partial class IDDatabase : ITranslatable
    {
        #region LogRecord
        /// <summary>
        /// Builds a list of (type id, row id, display text) entries for one kind of log record
        /// target, chosen by LogRecordTypeId. Two switches work together. The first picks the SQL
        /// for the type. The second, run for each row, decides how that row becomes text. An
        /// unknown type id throws from inside the try, so it is logged as an Error and rethrown,
        /// and the connection is still disposed in finally.
        /// </summary>
        public IDLogRecordCollection LoadIDLogRecordCollection(int LogRecordTypeId)
		{
            if (_logFile != null)
                _logFile.Add(new LogItem(EventLevel.Verbose, this, "#0158 - LoadIDLogRecordCollection()"));
            // Created before the query, so a query that matches no rows returns an empty
            // collection rather than null.
            IDLogRecordCollection result = new IDLogRecordCollection();
            
			// Declared outside the try so the finally block can dispose it even when Open, the
			// query or the unknown-type throw fails.
			SqlConnection connection = new SqlConnection(_connectionString);
			try
			{
				SqlCommand command = new SqlCommand();
                command.Connection = connection;
                command.CommandType = System.Data.CommandType.Text;
				connection.Open();
                SqlDataReader reader = null;
                String Query = "";
				
				// Each query must return the id as an int in column 0. Unless the reading switch
				// below handles the type specially, it must also return a string in column 1,
				// because the default reading branch calls GetInt32(0) and GetString(1). Adding a
				// type means adding a case here and, if its row shape differs, a case in the
				// second switch too.
				switch (LogRecordTypeId)
				{
                    case (int)IDLogRecord.LogRecordTypes.BaseOperation:
                        // Yields one fixed row with id 1 and a literal name, so this type always
                        // produces a collection with exactly one entry.
                        Query = "select 1 as Id, 'BaseOperation' as Nazev";
                        break;
                    case (int)IDLogRecord.LogRecordTypes.ComponentModule:
                        Query = "select IdUzel, Nazev from Uzly";
                        break;
                    case (int)IDLogRecord.LogRecordTypes.Person:
                        // Returns five columns. The reading switch passes columns 1 to 4 to
                        // IDPerson.IDPersonText to build one display string. GetString throws on a
                        // NULL column, so one person with a NULL value fails the whole load.
                        Query = "select IdOsoba, Prijmeni, Jmeno, Titul, OsobniCislo from Osoby";
                        break;
                    case (int)IDLogRecord.LogRecordTypes.Card:
                        Query = "select IDKarta, Cislo from Karty";
                        break;
                    case (int)IDLogRecord.LogRecordTypes.Reason:
                        Query = "select IDDuvod, Nazev from Dochazka_Duvody";
                        break;
                    case (int)IDLogRecord.LogRecordTypes.AccessGroup:
                        Query = "select IDPristSkupina, Nazev from PristSkupiny";
                        break;
                    case (int)IDLogRecord.LogRecordTypes.TimePlan:
                        Query = "select IDCasovyPlan, Nazev from CasovePlany";
                        break;
                    case (int)IDLogRecord.LogRecordTypes.Holiday:
                        Query = "select IDSvatek, Nazev from Svatky";
                        break;
                    case (int)IDLogRecord.LogRecordTypes.RidiciModul:
                        // The key column here is HWRidiciModul, the same column LoadIDController
                        // matches against, so these entries carry the controller address as their
                        // id.
                        Query = "select HWRidiciModul, Nazev from RidiciModuly";
                        break;
                    case (int)IDLogRecord.LogRecordTypes.SitoviModul:
                        // Returns a single row whose only column is null. The reading switch skips
                        // this type entirely, so the resulting collection is empty.
                        Query = "select null";
                        break;
                    case (int)IDLogRecord.LogRecordTypes.Camera:
                        Query = "select IdKamera, Nazev from Kamera";
                        break;
                    case (int)IDLogRecord.LogRecordTypes.CameraRule:
                        Query = "select IdKameraPravidlo, Nazev from KameraPravidlo";
                        break;
                    case (int)IDLogRecord.LogRecordTypes.CheckPoint:
                        Query = "select IdKontrolniBod, Nazev from gtKontrolniBod";
                        break;
                    case (int)IDLogRecord.LogRecordTypes.Route:
                        Query = "select IdTrasa, Nazev from gtTrasa";
                        break;
                    case (int)IDLogRecord.LogRecordTypes.Period:
                        Query = "select IdCasPresunu, Nazev from gtCasPresunu";
                        break;
                    case (int)IDLogRecord.LogRecordTypes.Patrol:
                        // Only the id is selected. The display text is built from that id in the
                        // reading loop, not read from a column.
                        Query = "select IdObchuzka from gtObchuzka";
                        break;
                    case (int)IDLogRecord.LogRecordTypes.Scenario:
                        Query = "SELECT IdScenar, Nazev FROM gtScenar";
                        break;
                    case (int)IDLogRecord.LogRecordTypes.ManagementStation:
                        Query = "SELECT IDPracovisteObsluhy, Nazev FROM PracovisteObsluhy";
                        break;
                    case (int)IDLogRecord.LogRecordTypes.DisplayIcon:
                        Query = "SELECT [IDDisplayIcon], [Name] FROM [DisplayIcon]";
                        break;
                    case (int)IDLogRecord.LogRecordTypes.DisplayState:
                        Query = "SELECT [IDDisplayStatus], [DisplayName] FROM [DisplayStatus]";
                        break;
                    case (int)IDLogRecord.LogRecordTypes.DigitalLuggage:
                        Query = "SELECT [IDDisplayResourceFamily], [DisplayName] FROM [DisplayResourceFamily]";
                        break;
                    case (int)IDLogRecord.LogRecordTypes.DigitalDevice:
                        Query = "SELECT [IDDisplayResource], [DisplayName] FROM [DisplayResource]";
                        break;
                    case (int)IDLogRecord.LogRecordTypes.Activity:
                        Query = "SELECT [IdCinnost], [Nazev] FROM [ehsCinnost]";
                        break;
                    case (int)IDLogRecord.LogRecordTypes.Training:
                        Query = "SELECT [IdSkoleni], [Nazev] FROM [ehsSkoleni]";
                        break;
                    case (int)IDLogRecord.LogRecordTypes.Instruction:
                        // The join makes each row carry its display name from the joined table.
                        // The id still comes first, so the default reading branch applies.
                        Query = "SELECT [IdProskoleni], [Nazev] FROM [ehsProskoleni] JOIN [ehsSkoleni] on [Id_Skoleni] = [IdSkoleni]";
                        break;
                    case (int)IDLogRecord.LogRecordTypes.Instructor:
                        Query = "SELECT [IdSkolitel], [Nazev] FROM [ehsSkolitel] JOIN [ehsSkoleni] on [Id_Skoleni] = [IdSkoleni]";
                        break;
                    case (int)IDLogRecord.LogRecordTypes.Intruder:
                        // The display text is built in SQL from the upper-cased surname, a space
                        // and the first name, so the default branch can read it as the string in
                        // column 1.
                        Query = "SELECT [IdZadavatel], UPPER([Prijmeni]) + ' ' + [Jmeno] FROM [ehsZadavatel] JOIN [Osoby] on [IDOsoba] = [Id_Osoba]";
                        break;
                    case (int)IDLogRecord.LogRecordTypes.Visit:
                        Query = "SELECT [IdNavsteva], [Nazev] FROM [ehsNavsteva]";
                        break;
                    case (int)IDLogRecord.LogRecordTypes.VisitState:
                        Query = "SELECT [IdNavsteva_NavstevaStav], [Nazev] FROM [ehsNavsteva_NavstevaStav] JOIN [ehsNavsteva] on [Id_Navsteva] = [IdNavsteva]";
                        break;
                    case (int)IDLogRecord.LogRecordTypes.Vehicle:
                        Query = "SELECT [IDProstredek], [Nazev] FROM [Prostredek]";
                        break;
                    case (int)IDLogRecord.LogRecordTypes.VehicleType:
                        Query = "SELECT [IDTypProstredku], [Nazev] FROM [TypProstredku]";
                        break;
                    case (int)IDLogRecord.LogRecordTypes.Location:
                        Query = "SELECT [IDMisto], [Nazev] FROM [ehsMisto]";
                        break;
                    case (int)IDLogRecord.LogRecordTypes.VeldadexRule:
                        Query = "SELECT [IdRule], [Name] FROM [veldadexRules]";
                        break;
                    case (int)IDLogRecord.LogRecordTypes.VeldadexSourceArea:
                        Query = "SELECT [IdSourceArea], [Name] FROM [veldadexSourceArea]";
                        break;
                    case (int)IDLogRecord.LogRecordTypes.VeldadexBuilding:
                        Query = "SELECT [IdBuilding], [Nazev] FROM [veldadexBuildings]";
                        break;
                    case (int)IDLogRecord.LogRecordTypes.VeldadexDestinationArea:
                        Query = "SELECT [IdVeldadexRulePravidlo], [Nazev] FROM [veldadexRulesPravidlo]";
                        break;
                    default:
                        // The connection is already open when this throws. The catch logs the
                        // message and the finally disposes the connection.
                        throw new Exception(String.Format("LogRecordCollection not defined for LogRecordTypeId={0}", LogRecordTypeId));
				}

                command.CommandText = Query;
                reader = command.ExecuteReader();
				while (reader.Read())
				{
					// This switches on the same id as the query switch. Only Person, Patrol and
					// SitoviModul read rows differently, and every other type takes the default
					// (int, string) path.
					switch (LogRecordTypeId)
					{
                        case (int)IDLogRecord.LogRecordTypes.Person:
                            result.Add(new IDLogRecord(LogRecordTypeId, reader.GetInt32(0), IDPerson.IDPersonText(reader.GetString(1), reader.GetString(2), reader.GetString(3), reader.GetString(4))));
                            break;
                        case (int)IDLogRecord.LogRecordTypes.Patrol:
                            // The text is the id zero-padded to eight characters, placed into
                            // rsPatrolNameTemplate. For example, id 42 becomes "00000042" and id
                            // 123456789 stays "123456789", since PadLeft never truncates. A
                            // negative id such as -42 becomes "00000-42".
                            result.Add(new IDLogRecord(LogRecordTypeId, reader.GetInt32(0), string.Format(rsPatrolNameTemplate, reader.GetInt32(0).ToString().PadLeft(8, '0'))));
                            break;
                        // The row is skipped on purpose, which keeps the collection for this type
                        // empty.
                        case (int)IDLogRecord.LogRecordTypes.SitoviModul:
                            // NOP
                            break;
                        default:
                            result.Add(new IDLogRecord(LogRecordTypeId, reader.GetInt32(0), reader.GetString(1)));
                            break;
                    }
				}
                // Reached only on success. On failure the finally's Dispose also closes the
                // connection.
                reader.Close();
                connection.Close();
            }

            catch (Exception ex)
			{
                if (_logFile != null)
                    _logFile.Add(new LogItem(EventLevel.Error, this, "#0158 - LoadIDLogRecordCollection()\r\n" + ex.Message));
                // A bare throw rethrows the original exception with its stack trace, so callers
                // see the real database error after it has been logged.
                throw;
            }
            finally
            {
                connection.Dispose();
            }
            return result;
        }
        #endregion

        #region IDController
        /// <summary>
        /// IDController, Load
        /// </summary>
        /// <param name="hwController">controller address</param>
        /// <returns>loaded IDController</returns>
        public IDController LoadIDController(int hwController)
		{
            // Looks up one controller row by address and returns null when no row matches. Only
            // the first row is read. When _version is above 13 the Priznaky column is also read as
            // the flags. Otherwise the controller is built with flags 0.
            if (_logFile != null)
                _logFile.Add(new LogItem(EventLevel.Verbose, this, "#003D - LoadIDController(int hwController)"));
            IDController result = null;

            // Created outside the try so the finally can dispose it. The command is prepared
            // before the try, so a failure while building it is not logged.
            SqlConnection connection = new SqlConnection(_connectionString);

			SqlCommand command = new SqlCommand();
			command.Connection = connection;
			command.CommandType = System.Data.CommandType.Text;
			// This threshold must match the one at the read below: GetInt32(1) needs the second
			// column, which only this query selects.
			if (_version > 13)
			{
				command.CommandText = "select Nazev, Priznaky from RidiciModuly where HWRidiciModul=@HWRidiciModul";
			}
			else
			{
				command.CommandText = "select Nazev from RidiciModuly where HWRidiciModul=@HWRidiciModul";
			}
			// AddWithValue infers the SQL type from the int argument.
			command.Parameters.AddWithValue("@HWRidiciModul", hwController);

            try
            {
                connection.Open();

                SqlDataReader reader = command.ExecuteReader();
                if (reader.Read())
                {
                    if (_version > 13)
                    {
                        // GetInt32(1) throws if Priznaky is NULL for this row, and that exception
                        // is logged and rethrown.
                        result = new IDController(hwController, reader.GetString(0), reader.GetInt32(1));
                    }
                    else
                    {
                        result = new IDController(hwController, reader.GetString(0), 0);
                    }
                }
                reader.Close();
                connection.Close();
            }
            catch (Exception ex)
            {
                if (_logFile != null)
                    _logFile.Add(new LogItem(EventLevel.Error, this, "#003D - LoadIDController(int hwController)\r\n" + ex.Message));
                throw;
            }
            finally
            {
                connection.Dispose();
            }

            return result;
		}

        /// <summary>
        /// IDController, Delete
        /// </summary>
        /// <param name="item">item to delete</param>
		public void DeleteIDController(IDController item)
		{
            // Deletes a controller by its hardware address through the DeleteRidiciModul
            // procedure, passing the logged-in user's Id with the request. The procedure's return
            // status decides success: negative values raise an exception built from
            // rsErrorProcedure and the procedure name, while zero or positive is success.
            if (_logFile != null)
                _logFile.Add(new LogItem(EventLevel.Verbose, this, "#003E - DeleteIDController(IDController item)"));

            try
            {
                SqlConnection c = new SqlConnection(_connectionString);
                SqlCommand command = new SqlCommand();
                command.Connection = c;
                c.Open();

                command.CommandType = System.Data.CommandType.StoredProcedure;
                command.CommandText = "DeleteRidiciModul";
                // A ReturnValue-direction parameter receives the procedure's RETURN status once
                // ExecuteNonQuery completes. It is read back by name below, so the name must stay
                // the same in both places.
                command.Parameters.Add("@RETURN_VALUE", System.Data.SqlDbType.Int).Direction = System.Data.ParameterDirection.ReturnValue;
                command.Parameters.Add("@HWRidiciModul", System.Data.SqlDbType.Int).Value = item.HWAddress;
                command.Parameters.Add("@ID_USR", System.Data.SqlDbType.Int).Value = LoggedInUser.Id;

                command.ExecuteNonQuery();
                // The value arrives boxed, and the cast unboxes it as an int.
                int RES = (int)(command.Parameters["@RETURN_VALUE"].Value);
                c.Close();
                // The check runs after Close, so the connection is already closed when the failure
                // exception is thrown.
                if (RES < 0)
                    throw new Exception(String.Format(rsErrorProcedure, command.CommandText));
            }
            catch (Exception ex)
            {
                if (_logFile != null)
                    _logFile.Add(new LogItem(EventLevel.Error, this, "#003E - DeleteIDController(IDController item)\r\n" + ex.Message));
                throw;
            }
		}

        /// <summary>
        /// IDController, Save
        /// </summary>
        /// <param name="item">item to save</param>
		public void SaveIDController(IDController item)
		{
            // Writes a controller's address, name and the current user's Id through
            // SaveRidiciModul. Flags are sent only when _version is above 13, the same threshold
            // LoadIDController uses to read them. A negative return status raises an exception
            // carrying both the procedure name and the code.
            if (_logFile != null)
                _logFile.Add(new LogItem(EventLevel.Verbose, this, "#003F - SaveIDController(IDController item)"));

            try
            {
                SqlConnection c = new SqlConnection(_connectionString);
                SqlCommand command = new SqlCommand();
                command.Connection = c;
                c.Open();

                command.CommandType = System.Data.CommandType.StoredProcedure;
                command.Parameters.Add("@RETURN_VALUE", System.Data.SqlDbType.Int).Direction = System.Data.ParameterDirection.ReturnValue;
                // The CommandText is set after the return parameter is added. Order does not
                // matter here, because the parameters are only sent at ExecuteNonQuery.
                command.CommandText = "SaveRidiciModul";
                command.Parameters.AddWithValue("@HWRidiciModul", item.HWAddress);
                command.Parameters.AddWithValue("@Nazev", item.Name);
                command.Parameters.AddWithValue("@ID_USR", LoggedInUser.Id);
                if (_version > 13)
                {
                    // Without this parameter, at or below the threshold, the procedure receives no
                    // flags value at all.
                    command.Parameters.AddWithValue("@Priznaky", item.Flags);
                }

                command.ExecuteNonQuery();
                int RES = (int)(command.Parameters["@RETURN_VALUE"].Value);
                c.Close();
                if (RES < 0)
                    throw new Exception(String.Format(rsErrorProcedure2, command.CommandText, RES.ToString()));
                // Cleared only after a non-negative status, so a failed save leaves the item
                // marked as changed and still eligible for a later save.
                item.Changed = false;
            }
            catch (Exception ex)
            {
                if (_logFile != null)
                    _logFile.Add(new LogItem(EventLevel.Error, this, "#003F - SaveIDController(IDController item)\r\n" + ex.Message));
                throw;
            }
		}
        #endregion

        #region IDSystemEvent
        /// <summary>
        /// Load IDSystemEvent according to ControllerID and ModuleID
        /// </summary>
        /// <param name="hwController">controller address</param>
        /// <param name="hwModule">module address</param>
        /// <returns>IDSystemEvent collection</returns>
		public IDSystemEventCollection LoadIDSystemEventCollection(int hwController, int hwModule)
		{
            // Wraps the two addresses into an IDModuleDefinition, with only HWController and
            // HWAddress set, and delegates to the module overload. Both methods log and rethrow,
            // so a failure in the inner load produces two Error entries.
            if (_logFile != null)
                _logFile.Add(new LogItem(EventLevel.Verbose, this, "#0040 - LoadIDSystemEventCollection(int hwController, int hwModule)"));
            IDSystemEventCollection result = null;
            try
            {
                IDModuleDefinition module = new IDModuleDefinition();
                module.HWController = hwController;
                module.HWAddress = hwModule;
                result = LoadIDSystemEventCollection(module);
            }
            catch (Exception ex)
            {
                if (_logFile != null)
                    _logFile.Add(new LogItem(EventLevel.Error, this, "#0040 - LoadIDSystemEventCollection(int hwController, int hwModule)\r\n" + ex.Message));
                throw;
            }
            return result;
		}

        /// <summary>
        /// Load IDSystemEvent according to ControllerID and ModuleID
        /// </summary>
        /// <param name="module">IDModuleDefinition</param>
        /// <returns>IDSystemEvent collection</returns>
		public IDSystemEventCollection LoadIDSystemEventCollection(IDModuleDefinition module)
		{
            // Loads all events for one controller and module pair. When _version is below 71,
            // inline SQL returns four columns, and the addresses come from the module argument. At
            // 71 and above, the GetUdalosti_Modul procedure returns nine columns, including the
            // addresses, and those are passed by position to the nine-argument constructor. The
            // procedure's column order must therefore match the constructor's parameter order.
            if (_logFile != null)
                _logFile.Add(new LogItem(EventLevel.Verbose, this, "#0041 - LoadIDSystemEventCollection(IDModuleDefinition module)"));

            IDSystemEventCollection result = new IDSystemEventCollection();

            // The using blocks dispose the command and the connection on every exit path,
            // including the rethrow from the catch inside them.
            using (SqlConnection isc = new SqlConnection(_connectionString))
            {
                using (SqlCommand isq = isc.CreateCommand())
                {
                    isq.Connection = isc;
                    // The same 71 threshold selects the row shape in the read loop below. If the
                    // two checks disagreed, the reader calls would hit missing columns.
                    if (_version < 71)
                    {
                        isq.CommandText = "select KodUdalosti, Popis, Vystraha, UrovenVystrahy from Udalosti where HW_RidiciModul = @HW_RidiciModul" +
                                          " and HW_SitovyModul = @HW_SitovyModul";
                        isq.Parameters.AddWithValue("@HW_RidiciModul", module.HWController);
                        isq.Parameters.AddWithValue("@HW_SitovyModul", module.HWAddress);
                    }
                    else
                    {
                        isq.CommandText = "GetUdalosti_Modul";
                        isq.CommandType = System.Data.CommandType.StoredProcedure;
                        isq.Parameters.AddWithValue("@HW_RidiciModul", module.HWController);
                        isq.Parameters.AddWithValue("@HW_SitovyModul", module.HWAddress);
                    }

                    try
                    {
                        isc.Open();

                        SqlDataReader r1 = isq.ExecuteReader();
                        while (r1.Read())
                        {
                            IDSystemEvent ie;
                            if (_version < 71)
                            {
                                // Column 2 is read as a string and column 3 as an int. A NULL in
                                // any read column throws and aborts the whole load.
                                ie = new IDSystemEvent(module.HWController, module.HWAddress, r1.GetInt32(0), r1.GetString(1), r1.GetString(2), r1.GetInt32(3));
                            }
                            else
                            {
                                ie = new IDSystemEvent(r1.GetInt32(0), r1.GetInt32(1), r1.GetInt32(2), r1.GetString(3), r1.GetString(4), r1.GetInt32(5), r1.GetString(6), r1.GetInt32(7), r1.GetInt32(8));
                            }

                            // The flag is reset after construction, so each loaded event starts
                            // unchanged whatever the constructor set.
                            ie.Changed = false;
                            result.Add(ie);
                        }

                        r1.Close();
                        isc.Close();
                    }
                    catch (Exception ex)
                    {
                        if (_logFile != null)
                            _logFile.Add(new LogItem(EventLevel.Error, this, "#0041 - LoadIDSystemEventCollection(IDModuleDefinition module)\r\n" + ex.Message));
                        throw;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Load IDSystemEvent according to id event and module id
        /// </summary>
        /// <param name="idEvent">event module</param>
        /// <param name="hwModule">module address</param>
        /// <param name="hwController">controller address</param>
        /// <returns>IDSystemEvent</returns>
        public IDSystemEvent LoadIDSystemEvent(int idEvent, int hwModule, int hwController)
		{
            // Loads one event by controller, module and event code, with the same version split as
            // the collection load. Unlike LoadIDController, it never returns null. When no row
            // matches, it returns the object from the parameterless constructor, whose Changed
            // flag is left as that constructor set it.
            if (_logFile != null)
                _logFile.Add(new LogItem(EventLevel.Verbose, this, "#0042 - LoadIDSystemEvent(int idEvent, int hwModule, int hwController)"));

            IDSystemEvent result = null;

            try
            {
                using (SqlConnection c = new SqlConnection(_connectionString))
                {
                    using (SqlCommand command = c.CreateCommand())
                    {
                        command.Connection = c;
                        c.Open();

                        if (_version < 71)
                        {
                            command.CommandText = "select KodUdalosti, Popis, Vystraha, UrovenVystrahy from Udalosti where HW_RidiciModul = @HW_RidiciModul" +
                                            " and HW_SitovyModul = @HW_SitovyModul" +
                                            " and KodUdalosti = @KodUdalosti";
                            command.Parameters.AddWithValue("@HW_RidiciModul", hwController);
                            command.Parameters.AddWithValue("@HW_SitovyModul", hwModule);
                            command.Parameters.AddWithValue("@KodUdalosti", idEvent);
                        }
                        else
                        {
                            command.CommandText = "GetUdalost";
                            command.CommandType = System.Data.CommandType.StoredProcedure;
                            command.Parameters.AddWithValue("@HW_RidiciModul", hwController);
                            command.Parameters.AddWithValue("@HW_SitovyModul", hwModule);
                            command.Parameters.AddWithValue("@KodUdalosti", idEvent);
                        }

                        // This preset default is what the caller receives if the query returns no
                        // rows.
                        result = new IDSystemEvent();
                        SqlDataReader r1 = command.ExecuteReader();
                        // Each row replaces result, so if several rows came back the last one read
                        // wins.
                        while (r1.Read())
                        {
                            if (_version < 71)
                            {
                                result = new IDSystemEvent(hwController, hwModule, r1.GetInt32(0), r1.GetString(1), r1.GetString(2), r1.GetInt32(3));
                            }
                            else
                            {
                                result = new IDSystemEvent(r1.GetInt32(0), r1.GetInt32(1), r1.GetInt32(2), r1.GetString(3), r1.GetString(4), r1.GetInt32(5), r1.GetString(6), r1.GetInt32(7), r1.GetInt32(8));
                            }

                            result.Changed = false;
                        }

                        r1.Close();
                        c.Close();
                    }
                }
            }

            catch (Exception ex)
            {
                if (_logFile != null)
                    _logFile.Add(new LogItem(EventLevel.Error, this, "#0042 - LoadIDSystemEvent(int idEvent, int hwModule, int hwController)\r\n" + ex.Message));
                throw;
            }
            return result;
		}

        /// <summary>
        /// IDSystemEvent, Save
        /// </summary>
        /// <param name="item">item to save</param>
		public void SaveIDSystemEvent(IDSystemEvent item)
		{
            // Writes one event through SaveUdalost, keyed by controller, module and event code. At
            // _version 71 and above it also sends the instruction, audio file id and flags. The >=
            // 71 check is the exact complement of the loaders' < 71, so the saved fields line up
            // with the ones those loaders read.
            if (_logFile != null)
                _logFile.Add(new LogItem(EventLevel.Verbose, this, "#0043 - SaveIDSystemEvent(IDSystemEvent item)"));

            try
            {
                SqlConnection c = new SqlConnection(_connectionString);
                SqlCommand command = new SqlCommand();
                command.Connection = c;
                c.Open();

                command.CommandType = System.Data.CommandType.StoredProcedure;
                command.Parameters.Add("@RETURN_VALUE", System.Data.SqlDbType.Int).Direction = System.Data.ParameterDirection.ReturnValue;
                command.CommandText = "SaveUdalost";
                command.Parameters.AddWithValue("@HW_RidiciModul", item.HWController);
                command.Parameters.AddWithValue("@HW_SitovyModul", item.HWModule);
                command.Parameters.AddWithValue("@KodUdalosti", item.EventID);
                command.Parameters.AddWithValue("@Popis", item.Description);
                command.Parameters.AddWithValue("@Vystraha", item.Alert);
                command.Parameters.AddWithValue("@UrovenVystrahy", item.AlertLevel);
                if (_version >= 71)
                {
                    command.Parameters.AddWithValue("@Instrukce", item.Instruction);
                    // An IdAudioFile of 0 is sent as SQL NULL, so 0 stands for "no audio file".
                    // For example, 0 sends DBNull and 5 sends 5.
                    if (item.IdAudioFile == 0)
                    {
                        command.Parameters.AddWithValue("@Id_SouborAudio", System.DBNull.Value);
                    }
                    else
                    {
                        command.Parameters.AddWithValue("@Id_SouborAudio", item.IdAudioFile);
                    }
                    command.Parameters.AddWithValue("@Priznaky", item.Flags);
                }

                command.ExecuteNonQuery();
                int RES = (int)(command.Parameters["@RETURN_VALUE"].Value);

                c.Close();
                // A negative status raises an exception built from rsErrorProcedure2 with the
                // procedure name and the status. Changed is then left true.
                if (RES < 0)
                    throw new Exception(String.Format(rsErrorProcedure2, command.CommandText, RES));

                item.Changed = false;
            }
            catch (Exception ex)
            {
                if (_logFile != null)
                    _logFile.Add(new LogItem(EventLevel.Error, this, "#0043 - SaveIDSystemEvent(IDSystemEvent item)\r\n" + ex.Message));
                throw;
            }
		}

        /// <summary>
        /// IDSystemEvent, Delete
        /// </summary>
        /// <param name="item">item to delete</param>
		public void DeleteIDSystemEvent(IDSystemEvent item)
		{
            // Deletes one event identified by the same three keys used to save it: controller,
            // module and event code. Unlike DeleteIDController, no user id is passed. A negative
            // return status raises an exception naming the procedure.
            if (_logFile != null)
                _logFile.Add(new LogItem(EventLevel.Verbose, this, "#0044 - DeleteIDSystemEvent(IDSystemEvent item)"));

            try
            {
                SqlConnection c = new SqlConnection(_connectionString);
                SqlCommand command = new SqlCommand();
                command.Connection = c;
                c.Open();

                command.CommandType = System.Data.CommandType.StoredProcedure;
                command.CommandText = "DeleteUdalost";
                command.Parameters.Add("@RETURN_VALUE", System.Data.SqlDbType.Int).Direction = System.Data.ParameterDirection.ReturnValue;
                // The parameter types are declared explicitly as Int, rather than inferred as in
                // the save method.
                command.Parameters.Add("@HW_RidiciModul", System.Data.SqlDbType.Int).Value = item.HWController;
                command.Parameters.Add("@HW_SitovyModul", System.Data.SqlDbType.Int).Value = item.HWModule;
                command.Parameters.Add("@KodUdalosti", System.Data.SqlDbType.Int).Value = item.EventID;


                command.ExecuteNonQuery();
                int RES = (int)(command.Parameters["@RETURN_VALUE"].Value);
                c.Close();
                if (RES < 0)
                    throw new Exception(String.Format(rsErrorProcedure, command.CommandText));
            }
            catch (Exception ex)
            {
                if (_logFile != null)
                    _logFile.Add(new LogItem(EventLevel.Error, this, "#0044 - DeleteIDSystemEvent(IDSystemEvent item)\r\n" + ex.Message));
                throw;
            }
        }
        #endregion

        #region IDUserEvent
        /// <summary>
        /// Load IDUserEventCollection according to ControllerID
        /// </summary>
        /// <param name="controller">controller HW address</param>
        /// <returns>IDUserEvent collection</returns>
        public IDUserEventCollection LoadIDUserEventCollection(IDController controller)
		{
            // Loads every user function row for one controller. The query runs the same way
            // regardless of _version. The controller argument is dereferenced while the command is
            // built, before the try, so a null controller throws without an Error entry being
            // logged.
            if (_logFile != null)
                _logFile.Add(new LogItem(EventLevel.Verbose, this, "#0045 - LoadIDUserEventCollection (IDController controller)"));

            // Created before the try so the finally can dispose it even when Open or the reader
            // fails.
            SqlConnection c = new SqlConnection(_connectionString);

			SqlCommand command = new SqlCommand();
			command.Connection = c;
			command.CommandText = "select KodFunkce, Popis from UzivatelskeFunkce where HW_RidiciModul = @HW_RidiciModul";
			command.Parameters.AddWithValue("@HW_RidiciModul", controller.HWAddress);

			IDUserEventCollection result = new IDUserEventCollection();

            try
            {
                c.Open();

                SqlDataReader r1 = command.ExecuteReader();
                while (r1.Read())
                {
                    // Each event's controller address comes from the argument rather than from the
                    // row, since the query selects only the code and the description.
                    IDUserEvent ie = new IDUserEvent(controller.HWAddress, r1.GetInt32(0), r1.GetString(1));
                    // The flag is reset so freshly loaded events start unchanged.
                    ie.Changed = false;
                    result.Add(ie);
                }
                r1.Close();
                c.Close();
            }
            catch (Exception ex)
            {
                if (_logFile != null)
                    _logFile.Add(new LogItem(EventLevel.Error, this, "#0045 - LoadIDUserEventCollection (IDController controller)\r\n" + ex.Message));
                throw;
            }
            finally
            {
                c.Dispose();
            }
            return result;
		}

        /// <summary>
        /// IDUserEvent, Save
        /// </summary>
        /// <param name="item">item to save</param>
		public void SaveIDUserEvent(IDUserEvent item)
		{
            // Writes one user function through SaveUzivatelskaFunkce, keyed by controller address
            // and function code, with explicitly typed parameters. A negative status raises an
            // exception with the procedure name and code, and leaves Changed set.
            if (_logFile != null)
                _logFile.Add(new LogItem(EventLevel.Verbose, this, "#0046 - SaveIDUserEvent(IDUserEvent item)"));

            try
            {
                SqlConnection c = new SqlConnection(_connectionString);
                SqlCommand command = new SqlCommand();
                command.Connection = c;
                c.Open();

                command.CommandType = System.Data.CommandType.StoredProcedure;
                command.Parameters.Add("@RETURN_VALUE", System.Data.SqlDbType.Int).Direction = System.Data.ParameterDirection.ReturnValue;
                command.CommandText = "SaveUzivatelskaFunkce";
                command.Parameters.Add("@HW_RidiciModul", System.Data.SqlDbType.Int).Value = item.HWController;
                command.Parameters.Add("@KodFunkce", System.Data.SqlDbType.Int).Value = item.Code;
                // No size is given, so SqlParameter derives the VarChar length from the
                // description value.
                command.Parameters.Add("@Popis", System.Data.SqlDbType.VarChar).Value = item.Description;


                command.ExecuteNonQuery();
                int RES = (int)(command.Parameters["@RETURN_VALUE"].Value);
                c.Close();
                if (RES < 0)
                    throw new Exception(String.Format(rsErrorProcedure2, command.CommandText, RES));

                item.Changed = false;
            }
            catch (Exception ex)
            {
                if (_logFile != null)
                    _logFile.Add(new LogItem(EventLevel.Error, this, "#0046 - SaveIDUserEvent(IDUserEvent item)\r\n" + ex.Message));
                throw;
            }
		}

        /// <summary>
        /// IDUserEvent, Delete
        /// </summary>
        /// <param name="item">item to delete</param>
		public void DeleteIDUserEvent(IDUserEvent item)
		{
            // Removes one user function, identified by controller address and function code,
            // through DeleteUzivatelskaFunkce. A negative return status raises an exception naming
            // the procedure.
            if (_logFile != null)
                _logFile.Add(new LogItem(EventLevel.Verbose, this, "#0047 - DeleteIDUserEvent (IDUserEvent item)"));

            try
            {
                SqlConnection c = new SqlConnection(_connectionString);
                SqlCommand command = new SqlCommand();
                command.Connection = c;
                c.Open();

                command.CommandType = System.Data.CommandType.StoredProcedure;
                command.CommandText = "DeleteUzivatelskaFunkce";
                command.Parameters.Add("@RETURN_VALUE", System.Data.SqlDbType.Int).Direction = System.Data.ParameterDirection.ReturnValue;
                command.Parameters.Add("@HW_RidiciModul", System.Data.SqlDbType.Int).Value = item.HWController;
                command.Parameters.Add("@KodFunkce", System.Data.SqlDbType.Int).Value = item.Code;


                command.ExecuteNonQuery();
                int RES = (int)(command.Parameters["@RETURN_VALUE"].Value);
                c.Close();
                if (RES < 0)
                    throw new Exception(String.Format(rsErrorProcedure, command.CommandText));
            }
            catch (Exception ex)
            {
                if (_logFile != null)
                    _logFile.Add(new LogItem(EventLevel.Error, this, "#0047 - DeleteIDUserEvent (IDUserEvent item)\r\n" + ex.Message));
                throw;
            }
        }
        #endregion

        #region IDAccessGroup
        /// <summary>
        /// Save IDAccessGroup
        /// </summary>
        /// <param name="item">item to save</param>
		public void SaveIDAccessGroup(IDAccessGroup item)
		{
            // Saves an access group through SavePristSkupina, sending its id, controller, name,
            // number, EZS code, rights bytes and the current user's Id. The procedure's return
            // value serves as both status and row id. A negative value is a failure. Any other
            // value is written back to item.Id. For example, a return of 17 sets item.Id to 17 and
            // clears Changed.
            if (_logFile != null)
                _logFile.Add(new LogItem(EventLevel.Verbose, this, "#0048 - SaveIDAccessGroup (IDAccessGroup item)"));

            // Declared outside the try so the finally block disposes it on both success and
            // failure.
            SqlConnection c = new SqlConnection(_connectionString);
            try
            {
                SqlCommand command = new SqlCommand();
                command.Connection = c;
                c.Open();

                command.CommandType = System.Data.CommandType.StoredProcedure;
                command.Parameters.Add("@RETURN_VALUE", System.Data.SqlDbType.Int).Direction = System.Data.ParameterDirection.ReturnValue;
                command.CommandText = "SavePristSkupina";
                command.Parameters.Add("@IDPristSkupina", System.Data.SqlDbType.Int).Value = item.Id;
                command.Parameters.Add("@HW_RidiciModul", System.Data.SqlDbType.Int).Value = item.HWController;
                command.Parameters.Add("@Nazev", System.Data.SqlDbType.VarChar).Value = item.Name;
                command.Parameters.Add("@Cislo", System.Data.SqlDbType.Int).Value = item.Number;
                command.Parameters.Add("@EZSKod", System.Data.SqlDbType.Int).Value = item.EZSUser;
                // Rights are sent as a Binary parameter declared with a size of 64 bytes.
                command.Parameters.Add("@Prava", System.Data.SqlDbType.Binary, 64).Value = item.Rights;
                command.Parameters.Add("@ID_USR", System.Data.SqlDbType.Int).Value = LoggedInUser.Id;

                command.ExecuteNonQuery();
                int RES = (int)(command.Parameters["@RETURN_VALUE"].Value);
                c.Close();
                if (RES < 0)
                    throw new Exception(String.Format(rsErrorProcedure2, command.CommandText, RES));

                // Runs only after the negative check, so item.Id is never overwritten with an
                // error code.
                item.Id = RES;

                item.Changed = false;
            }
            catch (Exception ex)
            {
                if (_logFile != null)
                    _logFile.Add(new LogItem(EventLevel.Error, this, "#0048 - SaveIDAccessGroup (IDAccessGroup item)\r\n" + ex.Message));
                throw;
            }
            finally
            {
                c.Dispose();
            }
		}

        /// <summary>
        /// IDAccessGroupCollection, Load
        /// </summary>
        /// <param name="controllerHWAddress">controller address</param>
        /// <returns>loaded collection</returns>
        public IDAccessGroupCollection LoadIDAccessGroupCollection(int controllerHWAddress)
		{
            // Builds a placeholder IDController with the given address, an empty name and flags 0,
            // then delegates to the overload that takes an IDController. Only the address matters
            // to that call. Any failure is logged here and rethrown.
            if (_logFile != null)
                _logFile.Add(new LogItem(EventLevel.Verbose, this, "#0049 - LoadIDAccessGroupCollection(int controllerHWAddress)"));

            try
            {
                IDController controller = new IDController(controllerHWAddress, "", 0);
                return LoadIDAccessGroupCollection(controller);
            }
            catch (Exception ex)
            {
                if (_logFile != null)
                    _logFile.Add(new LogItem(EventLevel.Error, this, "#0049 - LoadIDAccessGroupCollection(int controllerHWAddress)\r\n" + ex.Message));
                throw;
            }
		}
		#endregion
	}
}
