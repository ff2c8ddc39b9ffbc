/*
 * Installs the database objects for key-bound status events and then reads and writes them through
 * this partial class. A static installer takes a server name and creates tables and stored
 * procedures, including InsertArchiv, which files a card event and, for event code 1, logs a
 * Dochazka row based on the key pressed. The instance methods load, save and delete BindingRule,
 * IDStatus and BreakRule objects, and load and save GeneralParams. Each instance method opens its
 * own connection from _connectionString, writes a verbose entry to LogFile when one is set, and on
 * error logs the message and rethrows. Save and delete go through stored procedures, where a
 * negative return value becomes an exception, and each method keeps the item's Changed flag in
 * step with the database.
 */
using VallaFen.Utils;
using SolvaTia.Core;
using System;
using System.Data;
using System.Data.SqlClient;
using RALLARIO.LogFile;

namespace VallaFen.Database
{
    public partial class IDDatabase : ITranslatable
    {
        #region NDochazkaExtension
        /// <summary>
        /// Builds the schema on the named server's VallaFen catalog, using Windows integrated
        /// security rather than _connectionString, so it can run before an instance exists. The
        /// steps run in order on one open connection: the two registration rows, then the tables,
        /// then the procedures. InsertArchiv refers to Dochazka_Cfg, Dochazka and Dochazka_Zaloha,
        /// and its insert into Archiv and Dochazka's foreign key need Archiv, Karty and Osoby to
        /// exist already.
        /// </summary>
        public static void CreateNDochazkaExtension(string serverName)
        {
            SqlConnection conn = new SqlConnection(String.Format("data source={0}; initial catalog=VallaFen; integrated security=SSPI; persist security info=False; packet size=4096", serverName));

            try
            {
                conn.Open();

                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.Text;
                cmd.Connection = conn;
                // Each call adds this row and the DOCHAZKA_VERSION row below, because neither
                // insert has an existence check, unlike the table steps that follow.
                cmd.CommandText = "insert into LogTabulky (IDTabulka, Nazev, Polozka, Klic) values (9,'Dochazka','ID_Osoba','IDDochazka')";
                cmd.ExecuteNonQuery();

                cmd.CommandText = "insert into Promenne (Nazev, Hodnota, Popis) values ('DOCHAZKA_VERSION',1,'')";
                cmd.ExecuteNonQuery();

                // Creates the reasons table only if it is absent and seeds it in the same batch.
                // ID 0 is named by rsAbsence with foreground FFFFFF on background FF0000, and ID
                // 255 is named by rsPresence with 000000 on 00FF00. An existing table keeps its
                // rows untouched.
                cmd.CommandText = "if not exists (select name from sysobjects where type='U' and name='Dochazka_Duvody') begin create table Dochazka_Duvody(IDDuvod int not null, Nazev varchar(80) not null, Popis varchar(2048) not null, Priznaky int not null, BarvaPopredi varchar(6) not null, BarvaPozadi varchar(6) not null, primary key (IDDuvod)) insert into Dochazka_Duvody (IDDuvod, Nazev, Popis, Priznaky, BarvaPopredi, BarvaPozadi) values (0, @Absence, '', 0, 'FFFFFF', 'FF0000') insert into Dochazka_Duvody (IDDuvod, Nazev, Popis, Priznaky, BarvaPopredi, BarvaPozadi) values (255, @Presence, '', 0, '000000', '00FF00') end";
                // A parameter whose Value is null is not sent by SqlClient, so a missing resource
                // string is replaced with an empty string to satisfy the not-null Nazev column.
                cmd.Parameters.AddWithValue("@Absence", (object)rsAbsence ?? String.Empty);
                cmd.Parameters.AddWithValue("@Presence", (object)rsPresence ?? String.Empty);
                cmd.ExecuteNonQuery();
                // Clears the parameters so the later batches, which declare none, are sent without
                // them.
                cmd.Parameters.Clear();

                // The unique constraint allows one ID_Duvod per (HWRidiciModul, HWSitovyModul,
                // KodKlavesy) triple. SaveDochazka_Cfg checks the full four-column row, so saving
                // a different reason for a triple that already has one makes the insert hit this
                // constraint.
                cmd.CommandText = "if not exists (select name from sysobjects where type='U' and name='Dochazka_Cfg') begin create table Dochazka_Cfg (HWRidiciModul int not null, HWSitovyModul int not null, KodKlavesy int not null, ID_Duvod int not null, 	constraint Dochazka_Cfg_Unique unique (HWRidiciModul, HWSitovyModul, KodKlavesy)) end";
                cmd.ExecuteNonQuery();

                // Dochazka and Dochazka_Zaloha are built with the same columns and keys, and
                // InsertArchiv writes one row to each. The index name ixDatumACas is repeated,
                // which SQL Server allows because index names are scoped per table.
                cmd.CommandText = "if not exists (select name from sysobjects where type='U' and name='Dochazka') begin create table Dochazka(IDDochazka int identity(1,1),DatumACas datetime,ID_Duvod int,ID_Osoba int,Priznaky int,primary key (IDDochazka),foreign key (ID_Osoba) references Osoby(IDOsoba)) create index ixDatumACas on Dochazka (DatumACas) end";
                cmd.ExecuteNonQuery();

                cmd.CommandText = "if not exists (select name from sysobjects where type='U' and name='Dochazka_Zaloha') begin create table Dochazka_Zaloha(IDDochazka int identity (1,1),DatumACas datetime,ID_Duvod int,ID_Osoba int,Priznaky int,primary key (IDDochazka),foreign key (ID_Osoba) references Osoby(IDOsoba)) create index ixDatumACas on Dochazka_Zaloha (DatumACas) end";
                cmd.ExecuteNonQuery();

                // CREATE PROCEDURE fails if the procedure already exists and must begin its own
                // batch. Each procedure is therefore dropped in one command and created in the
                // next, so a rerun replaces its definition.
                cmd.CommandText = "if exists (select name from sysobjects where name = 'InsertArchiv' and type = 'P') drop procedure InsertArchiv";
                cmd.ExecuteNonQuery();

                // InsertArchiv resolves the card only when KodKarty is not empty, leaving person
                // and card null for an unknown code, and always writes the Archiv row. It returns
                // -1 if that insert errors and 0 when no person was found. Otherwise it returns
                // the person ID. Only for KodUdalosti = 1 does it look up the reason bound to
                // (controller, network module, @Duvod as key code). Example: a press of key 3 on
                // modules 1/2 with a Dochazka_Cfg row (1,2,3,255) adds reason 255 to both Dochazka
                // and Dochazka_Zaloha.
                cmd.CommandText = "create procedure InsertArchiv @HWRidiciModul int, @HWSitovyModul int, @KodKarty varchar(16), @KodUdalosti int, @Duvod int, @DatumACas datetime as declare @ID_Osoba int declare @ID_Karta int declare @ID_Duvod int set @ID_Osoba = null set @ID_Karta = null set @ID_Duvod = null if (@KodKarty <> '') begin select @ID_Karta=Karty.IDKarta, @ID_Osoba=Karty.ID_Osoba from Karty where Karty.Kod=@KodKarty end insert into Archiv (ID_Osoba,ID_Karta,HWRidiciModul,HWSitovyModul,KodKarty,KodUdalosti,Duvod,DatumACas) values (@ID_Osoba,@ID_Karta,@HWRidiciModul,@HWSitovyModul,@KodKarty,@KodUdalosti,@Duvod,@DatumACas) if (@@Error <> 0) begin return -1 end else begin if (@ID_Osoba is null) begin return 0 end else begin if (@KodUdalosti = 1) begin select @ID_Duvod=ID_Duvod from Dochazka_Cfg where HWRidiciModul=@HWRidiciModul and HWSitovyModul = @HWSitovyModul and KodKlavesy=@Duvod if (@ID_Duvod is not null) begin insert into Dochazka (DatumACas, ID_Duvod, ID_Osoba, Priznaky) values (@DatumACas, @ID_Duvod, @ID_Osoba, 0) insert into Dochazka_Zaloha (DatumACas, ID_Duvod, ID_Osoba, Priznaky) values (@DatumACas, @ID_Duvod, @ID_Osoba, 0) end end return @ID_Osoba end end";
                cmd.ExecuteNonQuery();

                cmd.CommandText = "if exists (select name from sysobjects where name = 'SaveDochazka_Cfg' and type = 'P') drop procedure SaveDochazka_Cfg";
                cmd.ExecuteNonQuery();
                
                // Returns 0 both after inserting and when the identical four-column row already
                // exists, so saving the same binding twice is not an error. It returns -1 only
                // when @@Error is set after the insert.
                cmd.CommandText = "create procedure SaveDochazka_Cfg @HWRidiciModul int, @HWSitovyModul int, @KodKlavesy int, @ID_Duvod int as if (not exists (select HWRidiciModul from Dochazka_Cfg where HWRidiciModul=@HWRidiciModul and HWSitovyModul=@HWSitovyModul and KodKlavesy=@KodKlavesy and ID_Duvod=@ID_Duvod)) begin insert into Dochazka_Cfg (HWRidiciModul, HWSitovyModul, KodKlavesy, ID_Duvod) values (@HWRidiciModul, @HWSitovyModul, @KodKlavesy, @ID_Duvod) if (@@Error <> 0) begin return -1 end else begin return 0 end end else begin return 0 end";
                cmd.ExecuteNonQuery();


                cmd.CommandText = "if exists (select name from sysobjects where name = 'DeleteDochazka_Cfg' and type = 'P') drop procedure DeleteDochazka_Cfg";
                cmd.ExecuteNonQuery();

                // Deletes only an exact four-column match and returns 0 even when nothing matched,
                // so a caller cannot tell a removed row from an absent one.
                cmd.CommandText = "create procedure DeleteDochazka_Cfg @HWRidiciModul int, @HWSitovyModul int, @KodKlavesy int, @ID_Duvod int as if (exists (select HWRidiciModul from Dochazka_Cfg where HWRidiciModul=@HWRidiciModul and HWSitovyModul=@HWSitovyModul and KodKlavesy=@KodKlavesy and ID_Duvod=@ID_Duvod)) begin delete from Dochazka_Cfg where HWRidiciModul=@HWRidiciModul and HWSitovyModul=@HWSitovyModul and KodKlavesy=@KodKlavesy and ID_Duvod=@ID_Duvod if (@@Error <> 0) begin return -1 end else begin return 0 end end else begin return 0 end";
                cmd.ExecuteNonQuery();

                cmd.CommandText = "if exists (select name from sysobjects where name = 'SaveDuvod' and type = 'P') drop procedure SaveDuvod";
                cmd.ExecuteNonQuery();

                // A new ID is inserted and an existing ID is updated, and in both cases the ID is
                // returned unchanged. A negative result signals an error to the caller.
                cmd.CommandText = "create procedure SaveDuvod @IDDuvod int, @Nazev varchar(80), @Popis varchar(2048), @Priznaky int, @BarvaPopredi varchar(6), @BarvaPozadi varchar(6) as if (not exists (select IDDuvod from Dochazka_Duvody where IDDuvod=@IDDuvod)) begin insert into Dochazka_Duvody (IDDuvod, Nazev, Popis, Priznaky, BarvaPopredi, BarvaPozadi) values (@IDDuvod, @Nazev, @Popis, @Priznaky, @BarvaPopredi, @BarvaPozadi) if (@@Error<>0) begin return -1 end else begin return @IDDuvod end end else begin update Dochazka_Duvody set Nazev= @Nazev, Popis = @Popis, Priznaky = @Priznaky, BarvaPopredi = @BarvaPopredi, BarvaPozadi = @BarvaPozadi where IDDuvod = @IDDuvod if (@@Error<>0) begin return -1 end else begin return @IDDuvod end end";
                cmd.ExecuteNonQuery();

                cmd.CommandText = "if exists (select name from sysobjects where name = 'DeleteDuvod' and type = 'P') drop procedure DeleteDuvod";
                cmd.ExecuteNonQuery();

                // Returns 0 whether or not a row with that ID existed, and -1 if the delete raised
                // an error.
                cmd.CommandText = "create procedure DeleteDuvod @IDDuvod int as delete from Dochazka_Duvody where IDDuvod=@IDDuvod if (@@Error<>0) begin return -1 end else begin return 0 end";
                cmd.ExecuteNonQuery();

                // The connection is closed here only on the success path.
                conn.Close();
            }
            catch (System.Exception ex)
            {
                // Rethrows with the same message and the caught exception as InnerException.
                throw new System.Exception(ex.Message, ex);
            }
        }
        #endregion NDochazkaExtension

        #region BindingRule

        /// <summary>
        /// Returns every binding ordered by controller, network module and key code. The reader
        /// columns map in order to the BindingRule constructor; SaveBindingRule maps the same
        /// columns to ControllerAddress, ReaderAddress, KeyCode and IDStatus.
        /// </summary>
        public BindingRuleCollection LoadBindingRuleCollection()
        {
            // Logging is optional, so every LogFile use in this class is guarded by a null check.
            if (LogFile != null)
            {
                LogFile.Add(new LogItem(EventLevel.Verbose, this, "#00B4 - LoadBindingRuleCollection()"));
            }
            BindingRuleCollection result = new BindingRuleCollection();

            try
            {
                SqlConnection conn = new SqlConnection(_connectionString);
                SqlCommand cmd = new SqlCommand();
                cmd.Connection = conn;

                conn.Open();

                cmd.CommandText = "select HWRidiciModul, HWSitovyModul, KodKlavesy, ID_Duvod from Dochazka_Cfg order by HWRidiciModul, HWSitovyModul, KodKlavesy";
                SqlDataReader dr = cmd.ExecuteReader();

                while (dr.Read())
                {
                    BindingRule item = new BindingRule(dr.GetInt32(0),dr.GetInt32(1),dr.GetInt32(2),dr.GetInt32(3));
                    // Items fresh from the database are marked unchanged so callers can find later
                    // edits through Changed.
                    item.Changed = false;
                    result.Add(item);
                }
                dr.Close();

                conn.Close();

            }
            catch (System.Exception ex)
            {
                if (LogFile != null)
                {
                    LogFile.Add(new LogItem(EventLevel.Error, this, "#00B4 - LoadBindingRuleCollection()\r\n" + ex.Message));
                }
                // A bare throw keeps the original stack trace after the error has been logged.
                throw;
            }
            return result;

        }

        /// <summary>
        /// Stores one binding through SaveDochazka_Cfg. Storing an identical binding again
        /// succeeds, but a different reason for a controller/reader/key triple that already has one
        /// runs into the Dochazka_Cfg unique constraint.
        /// </summary>
        public void SaveBindingRule(BindingRule item)
        {
            if (LogFile != null)
            {
                LogFile.Add(new LogItem(EventLevel.Verbose, this, "#00B5 - SaveBindingRule(BindingRule item)"));
            }
            SqlCommand cmd = new SqlCommand();

            try
            {

                SqlConnection conn = new SqlConnection(_connectionString);

                cmd.Connection = conn;
                conn.Open();

                cmd.CommandType = CommandType.StoredProcedure;
                // The return-value parameter has to be added before execution, because the
                // procedure's RETURN result is read from it afterwards.
                cmd.Parameters.Add("@RETURN_VALUE", SqlDbType.Int).Direction = ParameterDirection.ReturnValue;
                cmd.CommandText = "SaveDochazka_Cfg";
                cmd.Parameters.Add("@HWRidiciModul", SqlDbType.Int).Value = item.ControllerAddress;
                cmd.Parameters.Add("@HWSitovyModul", SqlDbType.Int).Value = item.ReaderAddress;
                cmd.Parameters.Add("@KodKlavesy", SqlDbType.Int).Value = item.KeyCode;
                cmd.Parameters.Add("@ID_Duvod", SqlDbType.Int).Value = item.IDStatus;
                cmd.ExecuteNonQuery();

                // The cast assumes the procedure returned a value, which SaveDochazka_Cfg does on
                // every path.
                int retval = (int)cmd.Parameters["@RETURN_VALUE"].Value;

                if (retval < 0)
                {
                    // rsErrorProcedure2 is formatted with the procedure name as {0} and the
                    // negative code as {1}.
                    throw new System.Exception(String.Format(rsErrorProcedure2, cmd.CommandText, retval));
                }
                item.Changed = false;

                conn.Close();
            }
            catch (System.Exception ex)
            {
                if (LogFile != null)
                    LogFile.Add(new LogItem(EventLevel.Error, this, "#00B5 - SaveBindingRule(BindingRule item)\r\n" + ex.Message ));
                throw;
            }

        }

        /// <summary>
        /// Removes the exact four-column binding through DeleteDochazka_Cfg. A binding that was not
        /// stored still returns 0 and is treated as deleted.
        /// </summary>
        public void DeleteBindingRule(BindingRule item)
        {
            if (LogFile != null)
            {
                LogFile.Add(new LogItem(EventLevel.Verbose, this, "#00B6 - DeleteBindingRule(BindingRule item)"));
            }

            try
            {
                SqlConnection conn = new SqlConnection(_connectionString);
                SqlCommand cmd = new SqlCommand();

                cmd.Connection = conn;
                conn.Open();

                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.Add("@RETURN_VALUE", SqlDbType.Int).Direction = ParameterDirection.ReturnValue;
                cmd.CommandText = "DeleteDochazka_Cfg";
                cmd.Parameters.Add("@HWRidiciModul", SqlDbType.Int).Value = item.ControllerAddress;
                cmd.Parameters.Add("@HWSitovyModul", SqlDbType.Int).Value = item.ReaderAddress;
                cmd.Parameters.Add("@KodKlavesy", SqlDbType.Int).Value = item.KeyCode;
                cmd.Parameters.Add("@ID_Duvod", SqlDbType.Int).Value = item.IDStatus;
                cmd.ExecuteNonQuery();

                int retval = (int)cmd.Parameters["@RETURN_VALUE"].Value;

                // Unlike SaveBindingRule, this closes the connection before checking the code, so
                // a negative result does not leave the connection open.
                conn.Close();

                if (retval < 0)
                {
                    throw new System.Exception(String.Format(rsErrorProcedure2, cmd.CommandText, retval));
                }
                // On success the item is left with Changed set, the opposite of the load and save
                // paths.
                item.Changed = true;

            }
            catch (System.Exception ex)
            {
                if (LogFile != null)
                    LogFile.Add(new LogItem(EventLevel.Error, this, "#00B6 - DeleteBindingRule(BindingRule item)\r\n" + ex.Message));
                throw;
            }

        }

        #endregion BindingRule

        #region IDStatus

        /// <summary>
        /// Loads the reasons whose Priznaky bit 0 is clear. For example, Priznaky 2 gives 2 &amp; 1
        /// = 0 and the row is kept, while Priznaky 3 gives 1 and the row is skipped. The using
        /// block disposes the connection even when the reader throws.
        /// </summary>
        public IDStatusCollection LoadIDStatusCollection()
        {
            if (LogFile != null)
            {
                LogFile.Add(new LogItem(EventLevel.Verbose, this, "#00B7 - LoadIDStatusCollection()"));
            }

            IDStatusCollection result = new IDStatusCollection();

            try
            {
                using (SqlConnection conn = new SqlConnection(_connectionString))
                {
                    SqlCommand cmd = new SqlCommand();

                    cmd.Connection = conn;

                    conn.Open();

                    cmd.CommandText = "select IDDuvod, Nazev, Popis, Zkratka, Priznaky, BarvaPopredi, BarvaPozadi, PriznakZapocitani, LimitDen, LimitMesic, LimitRok, AutoUkonceni from Dochazka_Duvody where ((Priznaky & 0x01) = 0x00)";
                    SqlDataReader dr = cmd.ExecuteReader();
                    while (dr.Read())
                    {
                        // Column 6 (BarvaPozadi) is passed ahead of column 5 (BarvaPopredi), while
                        // SaveIDStatus writes TextColor to BarvaPopredi and BackgroundColor to
                        // BarvaPozadi. The two must stay consistent with the constructor's
                        // parameter order. GetString and GetInt32 throw on database NULL, so every
                        // selected column must hold a value. The flag casts accept any integer.
                        IDStatus item = new IDStatus(dr.GetInt32(0), dr.GetString(1), dr.GetString(2),dr.GetString(3), dr.GetInt32(4), dr.GetString(6), dr.GetString(5),
                            (IDStatus.AccountFlag)dr.GetInt32(7), dr.GetInt32(8), dr.GetInt32(9), dr.GetInt32(10), (IDStatus.TermFlag)dr.GetInt32(11));
                        item.Changed = false;
                        result.Add(item);
                    }
                    dr.Close();

                    conn.Close();
                }

            }
            catch (System.Exception ex)
            {
                if (LogFile != null)
                {
                    LogFile.Add(new LogItem(EventLevel.Error, this, "#00B7 - LoadIDStatusCollection()\r\n" + ex.Message));
                }
                throw;
            }
            return result;
        }

        /// <summary>
        /// Returns the reason with the given ID, or null when no row matches. Unlike
        /// LoadIDStatusCollection it does not filter on Priznaky bit 0, so it also returns reasons
        /// the collection hides.
        /// </summary>
        public IDStatus LoadIDStatus(int id)
        {
            if (LogFile != null)
            {
                LogFile.Add(new LogItem(EventLevel.Verbose, this, "#00B8 - LoadIDStatus(int id)"));
            }

            IDStatus result = null;
            try
            {
                SqlConnection conn = new SqlConnection(_connectionString);
                SqlCommand cmd = new SqlCommand();

                cmd.Connection = conn;

                conn.Open();

                cmd.CommandText = "select IDDuvod, Nazev, Popis, Zkratka, Priznaky, BarvaPopredi, BarvaPozadi, PriznakZapocitani, LimitDen, LimitMesic, LimitRok, AutoUkonceni from Dochazka_Duvody where IDDuvod = @IDDuvod";
                // The ID is passed as a typed parameter rather than being concatenated into the
                // SQL text.
                cmd.Parameters.Add("@IDDuvod", SqlDbType.Int).Value = id;

                SqlDataReader dr = cmd.ExecuteReader();
                if (dr.Read())
                {
                    result = new IDStatus(dr.GetInt32(0), dr.GetString(1), dr.GetString(2), dr.GetString(3), dr.GetInt32(4), dr.GetString(6), dr.GetString(5),
                        (IDStatus.AccountFlag)dr.GetInt32(7), dr.GetInt32(8), dr.GetInt32(9), dr.GetInt32(10), (IDStatus.TermFlag)dr.GetInt32(11));
                    result.Changed = false;
                }
                dr.Close();

                conn.Close();

            }
            catch (System.Exception ex)
            {
                if (LogFile != null)
                {
                    LogFile.Add(new LogItem(EventLevel.Error, this, "#00B8 - LoadIDStatus(int id)\r\n" + ex.Message));
                }
                throw;
            }

            return result;
        }

        /// <summary>
        /// Sends every IDStatus field to SaveDuvod, which inserts a new ID or updates an existing
        /// one. The parameter names here must match the procedure's declared parameters, because
        /// SqlClient passes them by name.
        /// </summary>
        public void SaveIDStatus(IDStatus item)
        {
            if (LogFile != null)
            {
                LogFile.Add(new LogItem(EventLevel.Verbose, this, "#00B9 - SaveIDStatus (IDStatus item)"));
            }
            try
            {
                SqlConnection conn = new SqlConnection(_connectionString);
                SqlCommand cmd = new SqlCommand();

                cmd.Connection = conn;

                conn.Open();

                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.Add("@RETURN_VALUE", SqlDbType.Int).Direction = ParameterDirection.ReturnValue;
                cmd.CommandText = "SaveDuvod";
                cmd.Parameters.Add("@IDDuvod", SqlDbType.Int).Value = item.Id;
                cmd.Parameters.Add("@Nazev", SqlDbType.VarChar).Value = item.Name;
                cmd.Parameters.Add("@Popis", SqlDbType.VarChar).Value = item.Description;
                cmd.Parameters.Add("@Zkratka", SqlDbType.VarChar).Value = item.Shortcut;
                cmd.Parameters.Add("@Priznaky", SqlDbType.Int).Value = item.Flags;
                cmd.Parameters.Add("@BarvaPopredi", SqlDbType.VarChar).Value = item.TextColor;
                cmd.Parameters.Add("@BarvaPozadi", SqlDbType.VarChar).Value = item.BackgroundColor;
                cmd.Parameters.Add("@PriznakZapocitani", SqlDbType.Int).Value = item.AccountFlags;
                cmd.Parameters.Add("@LimitDen", SqlDbType.Int).Value = item.LimitDay;
                cmd.Parameters.Add("@LimitMesic", SqlDbType.Int).Value = item.LimitMonth;
                cmd.Parameters.Add("@LimitRok", SqlDbType.Int).Value = item.LimitYear;
                cmd.Parameters.Add("@AutoUkonceni", SqlDbType.Int).Value = item.TermFlags;
                cmd.ExecuteNonQuery();

                int retval = (int)cmd.Parameters["@RETURN_VALUE"].Value;

                conn.Close();

                // A negative return is the procedure's error signal. The connection is already
                // closed at this point, so the throw leaves nothing open.
                if (retval < 0)
                {
                    throw new System.Exception(String.Format(rsErrorProcedure2, cmd.CommandText, retval));
                }
                // po uspesnem provedeni
                item.Id = retval;
                item.Changed = false;
            }
            catch (System.Exception ex)
            {
                if (LogFile != null)
                    LogFile.Add(new LogItem(EventLevel.Error, this, "#00B9 - SaveIDStatus (IDStatus item)\r\n" + ex.Message ));
                throw;
            }
        }
        /// <summary>
        /// Deletes the reason with the item's ID through DeleteDuvod. A missing ID still returns 0
        /// and counts as success.
        /// </summary>
        public void DeleteIDStatus(IDStatus item)
        {
            if (LogFile != null)
            {
                LogFile.Add(new LogItem(EventLevel.Verbose, this, "#00BA - DeleteIDStatus(IDStatus item)"));
            }

            try
            {
                SqlConnection conn = new SqlConnection(_connectionString);
                SqlCommand cmd = new SqlCommand();

                cmd.Connection = conn;
                conn.Open();

                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.Add("@RETURN_VALUE", SqlDbType.Int).Direction = ParameterDirection.ReturnValue;
                cmd.CommandText = "DeleteDuvod";
                cmd.Parameters.Add("@IDDuvod", SqlDbType.Int).Value = item.Id;
                cmd.ExecuteNonQuery();

                int retval = (int)cmd.Parameters["@RETURN_VALUE"].Value;

                conn.Close();

                if (retval < 0)
                {
                    throw new System.Exception(String.Format(rsErrorProcedure2, cmd.CommandText, retval));
                }
                // DeleteDuvod returns 0 on success, so after a delete the item's Id is 0 and
                // Changed is set.
                item.Id = retval;
                item.Changed = true;
            }
            catch (System.Exception ex)
            {
                if (LogFile != null)
                    LogFile.Add(new LogItem(EventLevel.Error, this, "#00BA - DeleteIDStatus(IDStatus item)\r\n" + ex.Message));
                throw;
            }

        }
        #endregion IDStatus

        #region Pravidla

        /// <summary>
        /// Loads break rules whose Priznaky bit 0 is clear, sorted by Poradi so the collection
        /// keeps the stored order. Each row maps in order to BreakRule (id, name, first reason,
        /// first length, second reason, second length, flags, order), matching the fields
        /// SaveBreakRule sends.
        /// </summary>
        public BreakRuleCollection LoadBreakRuleCollection()
        {
            if (LogFile != null)
            {
                LogFile.Add(new LogItem(EventLevel.Verbose, this, "#00BB - LoadBreakRuleCollection()"));
            }
            BreakRuleCollection result = new BreakRuleCollection();

            try
            {
                using (SqlConnection conn = new SqlConnection(_connectionString))
                {
                    SqlCommand cmd = new SqlCommand();

                    cmd.Connection = conn;

                    conn.Open();

                    cmd.CommandText = "select IDPravidlo, Nazev, ID_Duvod1, Delka1, ID_Duvod2, Delka2, Priznaky, Poradi from Dochazka_Pravidla where ((Priznaky & 0x01) = 0x00) order by Poradi";
                    SqlDataReader dr = cmd.ExecuteReader();
                    while (dr.Read())
                    {
                        BreakRule item = new BreakRule(dr.GetInt32(0), dr.GetString(1), dr.GetInt32(2), dr.GetInt32(3),
                            dr.GetInt32(4), dr.GetInt32(5), dr.GetInt32(6), dr.GetInt32(7));
                        item.Changed = false;
                        result.Add(item);
                    }
                    dr.Close();

                    conn.Close();
                }

            }
            catch (System.Exception ex)
            {
                if (LogFile != null)
                {
                    LogFile.Add(new LogItem(EventLevel.Error, this, "#00BB - LoadBreakRuleCollection()\r\n" + ex.Message));
                }
                throw;
            }
            return result;
        }

        /// <summary>
        /// Saves a rule through SavePravidlo by parameter name. Any non-negative return value is
        /// taken as the rule's ID, which lets the procedure hand back a newly assigned key.
        /// </summary>
        public void SaveBreakRule(BreakRule item)
        {
            if (LogFile != null)
            {
                LogFile.Add(new LogItem(EventLevel.Verbose, this, "#00BC - SaveBreakRule(BreakRule item)"));
            }
            try
            {
                SqlConnection conn = new SqlConnection(_connectionString);
                SqlCommand cmd = new SqlCommand();

                cmd.Connection = conn;

                conn.Open();

                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.Add("@RETURN_VALUE", SqlDbType.Int).Direction = ParameterDirection.ReturnValue;
                cmd.CommandText = "SavePravidlo";
                cmd.Parameters.Add("@IDPravidlo", SqlDbType.Int).Value = item.Id;
                cmd.Parameters.Add("@Nazev", SqlDbType.VarChar).Value = item.Name;
                cmd.Parameters.Add("@Delka1", SqlDbType.Int).Value = item.Length1;
                cmd.Parameters.Add("@Delka2", SqlDbType.Int).Value = item.Length2;
                cmd.Parameters.Add("@ID_Duvod1", SqlDbType.Int).Value = item.IDStatus1;
                cmd.Parameters.Add("@ID_Duvod2", SqlDbType.Int).Value = item.IDStatus2;
                cmd.Parameters.Add("@Priznaky", SqlDbType.Int).Value = item.Flags;
                cmd.Parameters.Add("@Poradi", SqlDbType.Int).Value = item.Order;
                cmd.ExecuteNonQuery();

                int retval = (int)cmd.Parameters["@RETURN_VALUE"].Value;

                // The connection is closed only after the return-value check passes, so the close
                // below is skipped when this throws.
                if (retval < 0)
                {
                    throw new System.Exception(String.Format(rsErrorProcedure2, cmd.CommandText, retval));
                }
                // po uspesnem provedeni
                item.Id = retval;
                item.Changed = false;
                conn.Close();

            }
            catch (System.Exception ex)
            {
                if (LogFile != null)
                    LogFile.Add(new LogItem(EventLevel.Error, this, "#00BC - SaveBreakRule(BreakRule item)\r\n" + ex.Message ));
                throw;

            }
        }

        /// <summary>
        /// Deletes the rule by ID through DeletePravidlo. Any non-negative return is copied into
        /// Id.
        /// </summary>
        public void DeleteBreakRule(BreakRule item)
        {
            if (LogFile != null)
            {
                LogFile.Add(new LogItem(EventLevel.Verbose, this, "#00BD - DeleteBreakRule(BreakRule item)"));
            }

            try
            {
                SqlConnection conn = new SqlConnection(_connectionString);
                SqlCommand cmd = new SqlCommand();

                cmd.Connection = conn;
                conn.Open();

                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.Add("@RETURN_VALUE", SqlDbType.Int).Direction = ParameterDirection.ReturnValue;
                cmd.CommandText = "DeletePravidlo";
                cmd.Parameters.Add("@IDPravidlo", SqlDbType.Int).Value = item.Id;
                cmd.ExecuteNonQuery();

                int retval = (int)cmd.Parameters["@RETURN_VALUE"].Value;

                if (retval < 0)
                {
                    throw new System.Exception(String.Format(rsErrorProcedure2, cmd.CommandText, retval));
                }
                // po uspesnem provedeni
                item.Id = retval;
                // Unlike DeleteBindingRule and DeleteIDStatus, this path clears Changed after the
                // delete.
                item.Changed = false;

                // As in SaveBreakRule, the close comes after the return-value check, so it runs
                // only on success.
                conn.Close();
            }
            catch (System.Exception ex)
            {
                if (LogFile != null)
                    LogFile.Add(new LogItem(EventLevel.Error, this, "#00BD - DeleteBreakRule(BreakRule item)\r\n" + ex.Message ));
                throw;
            }

        }
        #endregion Pravidla
        #region General Parameters
        /// <summary>
        /// Builds GeneralParams from nine named values read one by one through ReadPromennaValue.
        /// The four subtract and round values are read without a second argument; the others pass
        /// 0, or 480 for the limit.
        /// </summary>
        public GeneralParams LoadGeneralParams()
        {
            if (LogFile != null)
            {
                LogFile.Add(new LogItem(EventLevel.Verbose, this, "#00BE - LoadGeneralParams()"));
            }
            GeneralParams result = new GeneralParams();
            try
            {
                result.SubtractStart = (int)ReadPromennaValue("Dochazka_OdecetZac");
                result.SubtractStop = (int)ReadPromennaValue("Dochazka_OdecetKon");
                result.RoundStart = (int)ReadPromennaValue("Dochazka_ZaokrZac");
                result.RoundStop = (int)ReadPromennaValue("Dochazka_ZaokrKon");
                // A stored flag counts as true only when it equals 1. For example, a stored 2
                // reads as false, and SaveGeneralParams writes only 1 or 0.
                result.DoNotCheckExit = (int)ReadPromennaValue("Dochazka_NChkOdchod", 0) == 1;
                result.DoNotCheckEntry = (int)ReadPromennaValue("Dochazka_NChkPrichod", 0) == 1;
                result.HighlightDailyPresenceEnabled = (int)ReadPromennaValue("Dochazka_ChkLimit", 0) == 1;
                result.HighlihtDailyPresenceLimit = (int)ReadPromennaValue("Dochazka_ValLimit", 480);
                result.ShowLineReport = (int)ReadPromennaValue("Dochazka_Pritomnost", 0) == 1;
                // The object starts unchanged only after all nine reads succeed; a failing read
                // throws before this line.
                result.Changed = false;

            }
            catch (System.Exception ex)
            {
                if (LogFile != null)
                {
                    LogFile.Add(new LogItem(EventLevel.Error, this, "#00BE - LoadGeneralParams()\r\n" + ex.Message));
                }
                throw;
            }

            return result;
        }

        /// <summary>
        /// Writes the nine values under the same names LoadGeneralParams reads, each through its
        /// own SavePromennaValue call with no shared transaction in this method.
        /// </summary>
        public void SaveGeneralParams(GeneralParams item)
        {
            if (LogFile != null)
            {
                LogFile.Add(new LogItem(EventLevel.Verbose, this, "#00BF - SaveGeneralParams(SolvaTia.Core.GeneralParams item)"));
            }

            try
            {
                SavePromennaValue("Dochazka_OdecetZac", item.SubtractStart);
                SavePromennaValue("Dochazka_OdecetKon", item.SubtractStop);
                SavePromennaValue("Dochazka_ZaokrZac", item.RoundStart);
                SavePromennaValue("Dochazka_ZaokrKon", item.RoundStop);
                // Booleans are stored as 1 or 0 to match the "== 1" test used on load.
                SavePromennaValue("Dochazka_NChkOdchod", (item.DoNotCheckExit ? 1 : 0));
                SavePromennaValue("Dochazka_NChkPrichod", (item.DoNotCheckEntry ? 1 : 0));
                SavePromennaValue("Dochazka_ChkLimit", (item.HighlightDailyPresenceEnabled ? 1 : 0));
                SavePromennaValue("Dochazka_ValLimit", item.HighlihtDailyPresenceLimit);
                SavePromennaValue("Dochazka_Pritomnost", (item.ShowLineReport ? 1 : 0));
                // Changed is cleared only after all nine calls return. If one throws, the flag
                // stays set while any values written before it remain as they were written.
                item.Changed = false;

            }
            catch (System.Exception ex)
            {
                if (LogFile != null)
                {
                    LogFile.Add(new LogItem(EventLevel.Error, this, "#00BF - SaveGeneralParams(SolvaTia.Core.GeneralParams item)\r\n" + ex.Message));
                }
                throw;
            }
        }
        #endregion General Parameters
    }
}
