/*
 * Creates a new SQL Server database, then builds its tables, indexes, stored procedures and
 * starting rows by running one text statement after another over a single connection. A single
 * SqlCommand is reused, and each step overwrites its CommandText before calling ExecuteNonQuery,
 * so the statements run strictly in the order written. The order matters: every table is created
 * after the tables its foreign keys point to, and the procedures are created after the tables they
 * use. Most save and delete procedures record their change as a row in LogProgramu, using the
 * operation codes seeded into LogOperace and the table ids seeded into LogTabulky near the end.
 * The first statement that fails throws out of the method, and every step that already ran stays
 * in place.
 */
using System;
using System.Data.SqlClient;
using System.Data;
using System.Text.RegularExpressions;
using VallaFen.Utils;

namespace VallaFen.Database
{
    public partial class IDDatabase : ITranslatable
    {
        #region CreateTables
        /// <summary>
        /// Builds the whole database in one call. connectionString must let the caller create a
        /// database, and its own initial catalog is only used to open the connection. An empty
        /// collation uses the server default. Any other value is appended to the CREATE DATABASE
        /// text after a name check.
        /// </summary>
        public static void CreateTables(String connectionString, String collation)
        {
            // The catch only rethrows with throw;, so a SqlException or the ArgumentException for
            // a bad collation reaches the caller with its original stack.
            try
            {
                SqlConnection lConnection = new SqlConnection(connectionString);
                // One command object serves every statement in the method. Each later step assigns
                // new text to it and executes it, so no two statements are ever sent in the same
                // batch.
                SqlCommand lCommand = new SqlCommand();
                lCommand.CommandType = System.Data.CommandType.Text;
                lCommand.Connection = lConnection;
                // The connection opens against whatever database the connection string names. The
                // new database does not exist yet at this point.
                lConnection.Open();
                
                // The comparison uses ==, so only an empty string takes this branch. Null goes to
                // the else branch and skips the name check.
                if (collation == String.Empty)
                {
                    lCommand.CommandText = "create database vallaFen";
                }
                else
                {
                    // The collation is pasted into the SQL text, so it must match ^[A-Za-z0-9_]+$.
                    // For example, Latin1_General_CI_AS passes, while a value containing a space,
                    // quote or semicolon throws here before any database is created.
                    if (collation != null && !Regex.IsMatch(collation, "^[A-Za-z0-9_]+$"))
                    {
                        throw new ArgumentException("Invalid collation name.", "collation");
                    }
                    lCommand.CommandText = "create database vallaFen COLLATE " + collation;
                }
                // CREATE DATABASE fails if a database with this name already exists. The method
                // then stops before touching any schema.
                lCommand.ExecuteNonQuery();
                // Switches the same open connection into the new database, so every unqualified
                // table and procedure name below is created there.
                lConnection.ChangeDatabase("vallaFen");

                // Promenne is a name/value settings table keyed by Nazev. SaveSystemCfg later
                // updates the seeded rows by these exact names, so renaming one here breaks that
                // procedure silently. Its updates would match no row.
                lCommand.CommandText = "create table Promenne(Nazev varchar(20) not null, Hodnota int not null, Popis varchar(255), primary key (Nazev))";
                lCommand.ExecuteNonQuery();
                lCommand.CommandText = "insert into Promenne (Nazev, Hodnota) values ('DelkaKodu',64)";
                lCommand.ExecuteNonQuery();
                // Verze starts at 1 and is only raised to 2 by the last statement of the method. A
                // value of 2 therefore shows that every step completed.
                lCommand.CommandText = "insert into Promenne (Nazev, Hodnota, Popis) values ('Verze',1,'APS 400 Network Administrator')";
                lCommand.ExecuteNonQuery();
                lCommand.CommandText = "insert into Promenne (Nazev, Hodnota) values ('PouzivatExpiraci',0)";
                lCommand.ExecuteNonQuery();
                lCommand.CommandText = "insert into Promenne (Nazev, Hodnota) values ('SmartCardsUpload',0)";
                lCommand.ExecuteNonQuery();
                lCommand.CommandText = "insert into Promenne (Nazev, Hodnota) values ('IPPort',10700)";
                lCommand.ExecuteNonQuery();
                // This setting keeps its value as text in Popis, and Hodnota stays 0.
                // SaveSystemCfg writes the Popis column for this row, not Hodnota.
                lCommand.CommandText = "insert into Promenne (Nazev, Hodnota, Popis) values ('IPAdresa',0,'127.0.0.1')";
                lCommand.ExecuteNonQuery();

                // Uzly is a tree. ID_Uzel points to the parent row in the same table, and null
                // marks a root. DeleteUzel refuses to delete a node that still has children, so
                // the self reference never dangles through that procedure.
                lCommand.CommandText = "create table Uzly (IDUzel int identity(1,1), ID_Uzel int, Nazev varchar(255) not null, primary key (IDUzel), foreign key (ID_Uzel) references Uzly(IDUzel))";
                lCommand.ExecuteNonQuery();

                // Fotky must exist before Osoby because Osoby.ID_Fotka references it.
                lCommand.CommandText = "create table Fotky (IDFotka int identity (1,1), Foto image, primary key (IDFotka))";
                lCommand.ExecuteNonQuery();

                // RidiciModuly is keyed by a number the caller supplies, not by an identity.
                // SaveRidiciModul uses that number to decide between insert and update.
                lCommand.CommandText = "create table RidiciModuly (HWRidiciModul int not null, Nazev varchar(80), primary key (HWRidiciModul))";
                lCommand.ExecuteNonQuery();

                // Cislo must be between 1 and 128 and unique within one HW_RidiciModul. For
                // example, a second group numbered 5 on module 3 is rejected, while 5 on module 4
                // is allowed. The referenced module must already exist in RidiciModuly.
                lCommand.CommandText = "create table PristSkupiny (IDPristSkupina int identity (1,1), HW_RidiciModul int not null, Nazev varchar(80) not null, Cislo int not null, EZSKod int, Prava binary (64), primary key (IDPristSkupina), foreign key (HW_RidiciModul) references RidiciModuly (HWRidiciModul), constraint CheckCislo check (Cislo between 1 and 128), constraint CheckCisloHW_RidiciModul unique (HW_RidiciModul,Cislo))";
                lCommand.ExecuteNonQuery();

                // Most text columns default to an empty string. Priznaky defaults to 0, and
                // Expirace defaults to the time of insert when a statement omits it. DeleteOsoba
                // sets Priznaky to 1 and keeps the row, so LogProgramu and Archiv rows that
                // reference a person stay valid.
                lCommand.CommandText = "create table Osoby (IDOsoba int identity (1,1), ID_Uzel int, LoginJmeno varchar(80) default '', LoginHeslo varchar(80) default '', Jmeno varchar(80) default '', Prijmeni varchar(80) default '', RodnePrijmeni varchar(80) default '', Titul varchar(20) default '', PIN varchar(4) default '', Pracoviste varchar(80) default '', Funkce varchar(80) default '', OsobniCislo varchar(80) default '', Telefon varchar(80) default '', Mobil varchar(80) default '', EMail varchar(80) default '', KlicHR1 int, KlicHR2 int, Priznaky int default 0, Opravneni int, ID_Fotka int, Expirace datetime default current_timestamp, primary key (IDOsoba), foreign key (ID_Uzel) references Uzly(IDUzel), foreign key (ID_Fotka) references Fotky(IDFotka))";           
                lCommand.ExecuteNonQuery();

                // Kod is unique, so InsertArchiv's lookup by card code finds at most one card.
                // ID_Osoba is nullable, and a card with no owner has null here.
                lCommand.CommandText = "create table Karty (IDKarta int identity (1,1), ID_Osoba int, Kod varchar(16) unique, Cislo varchar(80), Priznaky int, primary key (IDKarta), foreign key (ID_Osoba) references Osoby(IDOsoba))";
                lCommand.ExecuteNonQuery();

                // The composite primary key forbids the same person/group pair twice.
                // SaveOsoby_PristSkupiny counts first, so that a repeated call inserts nothing
                // instead of failing.
                lCommand.CommandText = "create table Osoby_PristSkupiny (ID_Osoba int not null, ID_PristSkupina int not null, primary key (ID_Osoba, ID_PristSkupina), foreign key (ID_Osoba) references Osoby (IDOsoba), foreign key (ID_PristSkupina) references PristSkupiny (IDPristSkupina))";
                lCommand.ExecuteNonQuery();

                // Archiv has no primary key. It stores the raw module numbers and card code as
                // given, plus person and card ids that InsertArchiv resolves at insert time and
                // that may be null. The clustered index below orders the rows by DatumACas. The
                // other indexes cover lookups by module, by module and event code, by card code
                // and by person.
                lCommand.CommandText = "create table Archiv (ID_Osoba int, ID_Karta int, HWRidiciModul int, HWSitovyModul int, KodKarty varchar(16), KodUdalosti int, Duvod int, DatumACas datetime, Poznamka varchar(255), foreign key (ID_Osoba) references Osoby(IDOsoba), foreign key (ID_Karta) references Karty(IDKarta))";
                lCommand.ExecuteNonQuery();
                lCommand.CommandText = "create clustered index ixDatumACas on Archiv (DatumACas)";
                lCommand.ExecuteNonQuery();
                lCommand.CommandText = "create index ixModul on Archiv (HWRidiciModul,HWSitovyModul)";
                lCommand.ExecuteNonQuery();
                lCommand.CommandText = "create index ixUdalost on Archiv (HWRidiciModul,HWSitovyModul,KodUdalosti)";
                lCommand.ExecuteNonQuery();
                lCommand.CommandText = "create index ixKodKarty on Archiv (KodKarty)";
                lCommand.ExecuteNonQuery();
                lCommand.CommandText = "create index ixID_Osoba on Archiv (ID_Osoba)";
                lCommand.ExecuteNonQuery();

                // The key is the pair (HWSitovyModul, HW_RidiciModul), so the same network module
                // number can exist under several control modules. The control module must already
                // exist.
                lCommand.CommandText = "create table SitoveModuly (HWSitovyModul int not null, HW_RidiciModul int not null, Nazev varchar(80), Priznaky int, primary key (HWSitovyModul, HW_RidiciModul), foreign key (HW_RidiciModul) references RidiciModuly(HWRidiciModul))";
                lCommand.ExecuteNonQuery();

                // Udalosti has no foreign keys. DeleteRidiciModul and DeleteSitovyModul therefore
                // delete its matching rows themselves.
                lCommand.CommandText = "create table Udalosti (HW_RidiciModul int not null, HW_SitovyModul int not null, KodUdalosti int not null, Popis varchar(80), Vystraha varchar(80), UrovenVystrahy int, primary key (HW_RidiciModul, HW_SitovyModul, KodUdalosti))";
                lCommand.ExecuteNonQuery();

                lCommand.CommandText = "create table UzivatelskeFunkce (HW_RidiciModul int not null, KodFunkce int not null, Popis varchar(80), primary key (HW_RidiciModul, KodFunkce), foreign key (HW_RidiciModul) references RidiciModuly (HWRidiciModul))";
                lCommand.ExecuteNonQuery();

                // Cislo is not unique here, and Definice is a fixed 64-byte value that this code
                // passes through without reading.
                lCommand.CommandText = "create table CasovePlany (IDCasovyPlan int identity (1,1), Cislo int not null, Nazev varchar(80), Definice binary(64), primary key (IDCasovyPlan))";
                lCommand.ExecuteNonQuery();

                lCommand.CommandText = "create table Svatky (IDSvatek int identity (1,1), Den int, Mesic int, Nazev varchar(80), primary key (IDSvatek))";
                lCommand.ExecuteNonQuery();

                // LogOperace and LogTabulky are lookup tables that LogProgramu references by
                // foreign key. Their rows are inserted further down, and any procedure that logs
                // will fail its insert until they exist.
                lCommand.CommandText = "create table LogOperace (Kod int not null, Popis varchar(80), primary key(Kod))";
                lCommand.ExecuteNonQuery();

                lCommand.CommandText = "create table LogTabulky (IDTabulka int not null, Nazev varchar(80), Polozka varchar(80), Klic varchar(80), primary key(IDTabulka))";
                lCommand.ExecuteNonQuery();

                // DatumACas defaults to GETDATE(), so the procedures never supply it. ID_Osoba
                // must be an existing person, because @ID_USR values passed to the procedures end
                // up here. ID_Polozka has no foreign key, and its meaning depends on ID_Tabulka.
                lCommand.CommandText = "create table LogProgramu (DatumACas datetime default GETDATE(), Kod int not null, ID_Osoba int not null, ID_Polozka int not null, ID_Tabulka int not null, foreign key (Kod) references LogOperace(Kod), foreign key (ID_Osoba) references Osoby(IDOsoba), foreign key (ID_Tabulka) references LogTabulky(IDTabulka))";
                lCommand.ExecuteNonQuery();
                // Reusing the name ixDatumACas is allowed because SQL Server index names only have
                // to be unique within one table.
                lCommand.CommandText = "create clustered index ixDatumACas on LogProgramu (DatumACas)";
                lCommand.ExecuteNonQuery();
                lCommand.CommandText = "create index ixID_PolozkaID_Tabulka on LogProgramu (ID_Polozka,ID_Tabulka)";
                lCommand.ExecuteNonQuery();

                // @IDCasovyPlan = 0 inserts a row and returns its new identity, read from
                // @@identity right after the insert. Any other value updates that row and returns
                // the same id. The procedure returns -2 if the insert fails and -1 if the update
                // fails. It logs Kod 1 for an insert and Kod 2 for an update, with ID_Tabulka 6.
                // For example, the first call with 0 on an empty table returns 1.
                lCommand.CommandText = "create procedure SaveCasovyPlan @IDCasovyPlan int, @Cislo int, @Nazev varchar(80), @Definice binary (64), @ID_USR int as if (@IDCasovyPlan = 0) begin insert into CasovePlany (Cislo, Nazev, Definice) values (@Cislo, @Nazev, @Definice) if (@@Error <> 0) begin return -2 end else begin declare @id int set @id = @@identity insert into LogProgramu (Kod, ID_Osoba, ID_Polozka, ID_Tabulka) values (1, @ID_USR, @id, 6) " +
                    " return @id end end else begin update CasovePlany set Cislo = @Cislo, Nazev = @Nazev, Definice = @Definice where IDCasovyPlan=@IDCasovyPlan " +
                    " if (@@Error <> 0) begin return -1 end else begin insert into LogProgramu (Kod, ID_Osoba, ID_Polozka, ID_Tabulka) values (2, @ID_USR, @IDCasovyPlan, 6) " + 
                    " return @IDCasovyPlan end end";
                lCommand.ExecuteNonQuery();

                // Returns 0 on success and -1 on error, and logs Kod 3 against table 6. An id that
                // matches no row still returns 0 and still writes a log row.
                lCommand.CommandText = "create procedure DeleteCasovyPlan @IDCasovyPlan int, @ID_USR int as delete from CasovePlany where IDCasovyPlan=@IDCasovyPlan if (@@Error <> 0) begin return -1 end else begin insert into LogProgramu (Kod, ID_Osoba, ID_Polozka, ID_Tabulka) values (3, @ID_USR, @IDCasovyPlan, 6) " + 
                    " return 0 end";
                lCommand.ExecuteNonQuery();

                // Uses the same save pattern as SaveCasovyPlan, for Svatky with ID_Tabulka 7: 0
                // means insert and returns the new id, -2 means the insert failed and -1 means the
                // update failed.
                lCommand.CommandText = "create procedure SaveSvatek @IDSvatek int, @Den int, @Mesic int, @Nazev varchar(80), @ID_USR int as if (@IDSvatek = 0) begin insert into Svatky (Nazev, Mesic, Den) values (@Nazev, @Mesic, @Den) if (@@Error <> 0) begin return -2 end else begin declare @id int set @id = @@identity insert into LogProgramu (Kod, ID_Osoba, ID_Polozka, ID_Tabulka) values (1, @ID_USR, @id, 7) " +
                    " return @id end end else begin update Svatky set Den = @Den, Mesic = @Mesic, Nazev = @Nazev where IDSvatek=@IDSvatek " + 
                    " if (@@Error <> 0) begin return -1 end else begin insert into LogProgramu (Kod, ID_Osoba, ID_Polozka, ID_Tabulka) values (2, @ID_USR, @IDSvatek, 7) " + 
                    " return @IDSvatek end end";
                lCommand.ExecuteNonQuery();

                // Returns 0 or -1 and logs Kod 3 against table 7, whether or not a row was
                // deleted.
                lCommand.CommandText = "create procedure DeleteSvatek @IDSvatek int, @ID_USR int as delete from Svatky where IDSvatek=@IDSvatek if (@@Error <> 0) begin return -1 end else begin insert into LogProgramu (Kod, ID_Osoba, ID_Polozka, ID_Tabulka) values (3, @ID_USR, @IDSvatek, 7) " +
                    " return 0 end";
                lCommand.ExecuteNonQuery();

                // Before writing anything, a non-null @LoginJmeno is checked against the other
                // people's logins, excluding @IDOsoba itself, and any match returns -3. With
                // @IDOsoba = 0 nothing is excluded, because identities start at 1. An insert logs
                // Kod 1 on table 2 and Kod 4 on table 1 with the node id, then returns the new id.
                // An update logs only Kod 2. The procedure returns -2 if the insert fails and -1
                // if the update fails.
                lCommand.CommandText = "create procedure SaveOsoba @IDOsoba int, @ID_Uzel int, @LoginJmeno varchar(80), @LoginHeslo varchar(80), @Jmeno varchar(80), @Prijmeni varchar(80), @RodnePrijmeni varchar(80), @Titul varchar(20), @PIN varchar(4), @Pracoviste varchar(80), @Funkce varchar(80), @OsobniCislo varchar(80), @Telefon varchar(80), @Mobil varchar(80), @EMail varchar(255), @KlicHR1 int, @KlicHR2 int, @Priznaky int, @Opravneni int, @ID_Fotka int, @Expirace datetime, @ID_USR int as declare @err int declare @ID int set @err = 0 set @ID = @IDOsoba " +
                    " if (@LoginJmeno is not null) begin declare @LoginCnt int select @loginCnt=count(IDOsoba) from Osoby where LoginJmeno=@LoginJmeno and IDOsoba<>@IDOsoba if (@loginCnt>0) begin return -3 end end if (@ID = 0) begin insert into Osoby (ID_Uzel, LoginJmeno, LoginHeslo, Jmeno, Prijmeni, RodnePrijmeni, Titul, PIN, Pracoviste, Funkce, OsobniCislo, Telefon, Mobil, EMail, KlicHR1, KlicHR2, Priznaky, Opravneni, ID_Fotka, Expirace) values (@ID_Uzel, @LoginJmeno, @LoginHeslo, @Jmeno, @Prijmeni, @RodnePrijmeni, @Titul, @PIN, @Pracoviste, @Funkce, @OsobniCislo, @Telefon, @Mobil, @EMail, @KlicHR1, @KlicHR2, @Priznaky, @Opravneni, @ID_Fotka, @Expirace) " +
                    " if (@@Error <> 0) begin return -2 end else begin declare @newID int set @newID = @@identity insert into LogProgramu (Kod, ID_Osoba, ID_Polozka, ID_Tabulka) values (1, @ID_USR, @newID, 2) " +
                    " insert into LogProgramu (Kod, ID_Osoba, ID_Polozka, ID_Tabulka) values (4, @ID_USR, @ID_Uzel, 1) " +
                    " return @newID end end else begin update Osoby set ID_Uzel = @ID_Uzel, LoginJmeno = @LoginJmeno, LoginHeslo = @LoginHeslo, Jmeno = @Jmeno, Prijmeni = @Prijmeni, RodnePrijmeni = @RodnePrijmeni, Titul = @Titul, PIN = @PIN, Pracoviste = @Pracoviste, Funkce = @Funkce, OsobniCislo = @OsobniCislo, Telefon = @Telefon, Mobil = @Mobil, EMail = @EMail, KlicHR1 = @KlicHR1, KlicHR2 = @KlicHR2, Priznaky = @Priznaky, Opravneni = @Opravneni, ID_Fotka = @ID_Fotka, Expirace = @Expirace where IDOsoba = @IDOsoba " +
                    " if (@@Error <> 0) begin return -1 end else begin insert into LogProgramu (Kod, ID_Osoba, ID_Polozka, ID_Tabulka) values (2, @ID_USR, @IDOsoba, 2) return @IDOsoba end end";
                lCommand.ExecuteNonQuery();

                // Changes only the person's node. It logs an edit of the person and Kod 4 against
                // the target node, and returns the person id, or -1 on error.
                lCommand.CommandText = "create procedure MoveOsoba @IDOsoba int, @ID_Uzel int, @ID_USR int as update Osoby set ID_Uzel = @ID_Uzel where IDOsoba = @IDOsoba " +
                    " if (@@Error <> 0) begin return -1 end else begin insert into LogProgramu (Kod, ID_Osoba, ID_Polozka, ID_Tabulka) values (2, @ID_USR, @IDOsoba, 2) " +
                    " insert into LogProgramu (Kod, ID_Osoba, ID_Polozka, ID_Tabulka) values (4, @ID_USR, @ID_Uzel, 1) " +
                    " return @IDOsoba end";
                lCommand.ExecuteNonQuery();

                // Runs in one named transaction. It drops the person's group memberships, reads
                // the photo id, then clears the node and photo link and sets Priznaky to 1 while
                // keeping the row. It then unlinks the person's cards and finally deletes the
                // photo. The photo must be unlinked before it is deleted, because Osoby.ID_Fotka
                // would otherwise block the delete. Errors roll back and return -1, -2 or -3.
                // Success logs Kod 3, commits and returns 0.
                lCommand.CommandText = "create procedure DeleteOsoba @IDOsoba int, @ID_USR int as begin transaction tr_delete_osoba delete from Osoby_PristSkupiny where ID_Osoba = @IDOsoba declare @idFotka int select @idFotka = ID_Fotka from Osoby where IDOsoba=@IDOsoba update Osoby set ID_Uzel = null, ID_Fotka = null, Priznaky = 1 where IDOsoba = @IDOsoba if (@@Error <> 0) begin rollback transaction tr_delete_osoba return -1 end else begin update Karty set ID_Osoba = null where ID_Osoba = @IDOsoba " +
                    " if (@@Error <> 0) begin rollback transaction tr_delete_osoba return -2 end else begin if (@idFotka is not null) begin delete from Fotky where IDFotka=@idFotka end " +
                    " if (@@Error <> 0) begin rollback transaction tr_delete_osoba return -3 end else begin insert into LogProgramu (Kod, ID_Osoba, ID_Polozka, ID_Tabulka) values (3, @ID_USR, @IDOsoba, 2) " +
                    " commit transaction tr_delete_osoba return 0 end end end";
                lCommand.ExecuteNonQuery();

                // An insert logs Kod 1 for the new node and Kod 6 against its parent. An update
                // reads the old parent first and adds Kod 6 only when the parent changes. Because
                // <> with a null is not true, a move from or to a root (null parent) writes no Kod
                // 6 row. The procedure returns the node id, -2 if the insert fails or -1 if the
                // update fails.
                lCommand.CommandText = "create procedure SaveUzel @IDUzel int, @ID_Uzel int, @Nazev varchar(255), @ID_USR int as if (@IDUzel = 0) begin insert into Uzly (ID_Uzel, Nazev) values (@ID_Uzel, @Nazev) " +
                    " if (@@Error <> 0) begin return -2 end else begin declare @id int set @id = @@identity insert into LogProgramu (Kod, ID_Osoba, ID_Polozka, ID_Tabulka) values (1, @ID_USR, @id , 1) " +
                    " insert into LogProgramu (Kod, ID_Osoba, ID_Polozka, ID_Tabulka) values (6, @ID_USR, @ID_Uzel, 1) " +
                    " return @id end end else begin declare @OldUzel int; select @OldUzel=ID_Uzel from Uzly where IDUzel=@IDUzel; update Uzly set ID_Uzel = @ID_Uzel, Nazev = @Nazev where IDUzel = @IDUzel " +
                    " if (@@Error <> 0) begin return -1 end else begin insert into LogProgramu (Kod, ID_Osoba, ID_Polozka, ID_Tabulka) values (2, @ID_USR, @IDUzel, 1) " +
                    " if (@OldUzel<>@ID_Uzel) begin insert into LogProgramu (Kod, ID_Osoba, ID_Polozka, ID_Tabulka) values (6, @ID_USR, @ID_Uzel, 1) end " +
                    " return @IDUzel end end";
                lCommand.ExecuteNonQuery();

                // Refuses with -1 while any person still has this node, and with -2 while any node
                // has it as parent. A delete error returns -3. People deleted by DeleteOsoba have
                // a null node, so they do not block. Success logs Kod 3 and returns 0.
                lCommand.CommandText = "create procedure DeleteUzel @IDUzel int, @ID_USR int as declare @Pocet int set @Pocet=0 select @Pocet=count(*) from Osoby where ID_Uzel=@IDUzel if (@Pocet>0) begin return -1 end else begin " +
                    " set @Pocet = 0 select @Pocet=count(*) from Uzly where ID_Uzel=@IDUzel if (@Pocet>0) begin return -2 end else begin delete from Uzly where IDUzel=@IDUzel " +
                    " if (@@Error <> 0) begin return -3 end else begin insert into LogProgramu (Kod, ID_Osoba, ID_Polozka, ID_Tabulka) values (3, @ID_USR, @IDUzel, 1) " +
                    " return 0 end end end";
                lCommand.ExecuteNonQuery();

                // Has no @ID_USR and writes no log. 0 inserts the photo and returns its new
                // identity, with -2 on error. Any other id replaces the image and returns that id,
                // with -1 on error.
                lCommand.CommandText = "create procedure SaveFotka @IDFotka int, @Foto image as if (@IDFotka=0) begin insert into Fotky (Foto) values (@Foto) if (@@Error <> 0) begin return -2 end " +
                    " else begin return @@identity end end else begin update Fotky set Foto = @Foto where IDFotka = @IDFotka if (@@Error <> 0) begin return -1 end else begin return @IDFotka end end";
                lCommand.ExecuteNonQuery();

                // In one transaction, it first clears every Osoby.ID_Fotka that points to the
                // photo, so the foreign key does not stop the delete. Returns -1 after a rollback
                // or 0 after the commit. No log row is written.
                lCommand.CommandText = "create procedure DeleteFotka @IDFotka int as begin transaction tr_delete_fotka update Osoby set ID_Fotka = null where ID_Fotka = @IDFotka delete from Fotky where IDFotka=@IDFotka if (@@Error <> 0) begin rollback transaction tr_delete_fotka return -1 end " +
                    " else begin commit transaction tr_delete_fotka return 0 end";
                lCommand.ExecuteNonQuery();

                // An insert logs Kod 1 on table 3, plus Kod 5 for the owner when one is given. An
                // update reads the old owner first and logs Kod 2. It then adds Kod 11 for the old
                // owner when the card loses its owner, and Kod 5 when a card without an owner
                // gains one. For example, moving a card straight from person 4 to person 9 logs
                // neither, because both owners are non-null.
                lCommand.CommandText = "create procedure SaveKarta @IDKarta int, @Kod varchar(16), @Cislo varchar(80), @Priznaky int, @ID_Osoba int, @ID_USR int as if (@IDKarta = 0) begin insert into Karty (ID_Osoba, Kod, Cislo, Priznaky) values (@ID_Osoba, @Kod, @Cislo, @Priznaky) " +
                    " if (@@Error <> 0) begin return -2 end else begin declare @id int set @id = @@identity insert into LogProgramu (Kod, ID_Osoba, ID_Polozka, ID_Tabulka) values (1, @ID_USR, @id, 3) " +
                    " if (@ID_Osoba is not null) begin insert into LogProgramu (Kod, ID_Osoba, ID_Polozka, ID_Tabulka) values (5, @ID_USR, @ID_Osoba, 2) end return @id end end else begin declare @oldID_Osoba int; select @oldID_Osoba=ID_Osoba from Karty where IDKarta=@IDKarta " +
                    " update Karty set Kod = @Kod, Cislo = @Cislo, Priznaky = @Priznaky, ID_Osoba = @ID_Osoba where IDKarta = @IDKarta if (@@Error <> 0) begin return -1 end else begin insert into LogProgramu (Kod, ID_Osoba, ID_Polozka, ID_Tabulka) values (2, @ID_USR, @IDKarta, 3) " +
                    " if ((@ID_Osoba is null) and (@oldID_Osoba is not null)) begin insert into LogProgramu (Kod, ID_Osoba, ID_Polozka, ID_Tabulka) values (11, @ID_USR, @oldID_Osoba, 2) end " +
                    " if ((@ID_Osoba is not null) and (@oldID_Osoba is null)) begin insert into LogProgramu (Kod, ID_Osoba, ID_Polozka, ID_Tabulka) values (5, @ID_USR, @ID_Osoba, 2) end " +
                    " return @IDKarta end end";
                lCommand.ExecuteNonQuery();

                // Keeps the card row, sets Priznaky to 1 and clears the owner. It logs Kod 11 for
                // the previous owner, if there was one, and Kod 2 against the card on table 3.
                // Returns 0, or -1 if the update fails.
                lCommand.CommandText = "create procedure DeleteKarta @IDKarta int, @ID_USR int as declare @oldID_Osoba int; select @oldID_Osoba=ID_Osoba from Karty where IDKarta=@IDKarta " +
                    " update Karty set Priznaky = 1, ID_Osoba = null where IDKarta = @IDKarta if (@@Error <> 0) begin return -1 end else begin if (@oldID_Osoba is not null) begin insert into LogProgramu (Kod, ID_Osoba, ID_Polozka, ID_Tabulka) values (11, @ID_USR, @oldID_Osoba, 2) end " +
                    " insert into LogProgramu (Kod, ID_Osoba, ID_Polozka, ID_Tabulka) values (2, @ID_USR, @IDKarta, 3) return 0 end";
                lCommand.ExecuteNonQuery();

                // Uses the same save pattern with ID_Tabulka 5: 0 inserts and returns the new id,
                // -2 means the insert failed, and any other id updates with -1 on error. The Cislo
                // range and its uniqueness per module apply to both paths.
                lCommand.CommandText = "create procedure SavePristSkupina @IDPristSkupina int, @Nazev varchar(80), @HW_RidiciModul int, @Cislo int, @EZSKod int, @Prava binary(64), @ID_USR int as if (@IDPristSkupina=0) begin insert into PristSkupiny (HW_RidiciModul,Nazev, Cislo, EZSKod, Prava) values (@HW_RidiciModul, @Nazev, @Cislo, @EZSKod, @Prava) " +
                    " if (@@Error <> 0) begin return -2 end else begin declare @id int set @id = @@identity insert into LogProgramu (Kod, ID_Osoba, ID_Polozka, ID_Tabulka) values (1, @ID_USR, @id, 5) return @id end end else begin update PristSkupiny set HW_RidiciModul = @HW_RidiciModul, Nazev = @Nazev, Cislo = @Cislo, EZSKod = @EZSKod, Prava = @Prava where IDPristSkupina = @IDPristSkupina if (@@Error <> 0) begin return -1 end else begin insert into LogProgramu (Kod, ID_Osoba, ID_Polozka, ID_Tabulka) values (2, @ID_USR, @IDPristSkupina, 5) return @IDPristSkupina end end";
                lCommand.ExecuteNonQuery();

                // Memberships are deleted before the group because Osoby_PristSkupiny references
                // it. The steps return -1 and -2 after a rollback. The Kod 3 log row is inserted
                // after the commit, so it is not part of the transaction.
                lCommand.CommandText = "create procedure DeletePristSkupina @IDPristSkupina int, @ID_USR int as begin transaction tr_delete_pristskupina " +
                    " delete from Osoby_PristSkupiny where ID_PristSkupina = @IDPristSkupina if (@@Error <> 0) begin rollback transaction tr_delete_pristskupina return -1 end else begin delete from PristSkupiny where IDPristSkupina=@IDPristSkupina " +
                    " if (@@Error <> 0) begin rollback transaction tr_delete_pristskupina return -2 end else begin commit transaction tr_delete_pristskupina insert into LogProgramu (Kod, ID_Osoba, ID_Polozka, ID_Tabulka) values (3, @ID_USR, @IDPristSkupina, 5) return 0 end end";
                lCommand.ExecuteNonQuery();

                // Updates five Promenne rows by name, one statement at a time. A failing step
                // returns its own code, -1, -2, -4, -5 or -6, and there is no transaction, so the
                // updates before it stay. When every update succeeds, the procedure logs Kod 18
                // with item 0 on table 0 and returns 0.
                lCommand.CommandText = "create procedure SaveSystemCfg @DelkaKodu int, @PouzivatExpiraci int, @SmartCardsUpload int, @IPPort int, @IPAdresa varchar(80), @ID_USR int as update Promenne set Popis = @IPAdresa where Nazev = 'IPAdresa' " +
                    " if (@@Error <> 0) begin return -1 end update Promenne set Hodnota = @IPPort where Nazev = 'IPPort' if (@@Error <> 0) begin return -2 end update Promenne set Hodnota = @DelkaKodu where Nazev = 'DelkaKodu' " +
                    " if (@@Error <> 0) begin return -4 end update Promenne set Hodnota = @PouzivatExpiraci where Nazev = 'PouzivatExpiraci' if (@@Error <> 0) begin return -5 end update Promenne set Hodnota = @SmartCardsUpload where Nazev = 'SmartCardsUpload' if (@@Error <> 0) begin return -6 end else begin " +
                    " insert into LogProgramu (Kod, ID_Osoba, ID_Polozka, ID_Tabulka) values (18, @ID_USR, 0, 0) return 0 end";
                lCommand.ExecuteNonQuery();

                // Login and Logout each write one log row, Kod 19 or Kod 20, with the user as both
                // the actor and the item on table 2.
                lCommand.CommandText = "create procedure Login @ID_USR int as insert into LogProgramu (Kod, ID_Osoba, ID_Polozka, ID_Tabulka) values (19, @ID_USR, @ID_USR, 2) ";
                lCommand.ExecuteNonQuery();
                lCommand.CommandText = "create procedure Logout @ID_USR int as insert into LogProgramu (Kod, ID_Osoba, ID_Polozka, ID_Tabulka) values (20, @ID_USR, @ID_USR, 2) ";
                lCommand.ExecuteNonQuery();

                // Inserts the pair only when it is absent, logging Kod 14 against the person and
                // Kod 12 against the group. If the pair already exists, nothing is written. The
                // procedure returns @@Error, not an id.
                lCommand.CommandText = "create procedure SaveOsoby_PristSkupiny @ID_Osoba int, @ID_PristSkupina int, @ID_USR int as declare @Pocet int select @Pocet = count(*) from Osoby_PristSkupiny where ID_Osoba = @ID_Osoba and ID_PristSkupina = @ID_PristSkupina if (@Pocet=0) begin insert into Osoby_PristSkupiny (ID_Osoba, ID_PristSkupina) values (@ID_Osoba, @ID_PristSkupina) " +
                    " insert into LogProgramu (Kod, ID_Osoba, ID_Polozka, ID_Tabulka) values (14, @ID_USR, @ID_Osoba, 2) " +
                    " insert into LogProgramu (Kod, ID_Osoba, ID_Polozka, ID_Tabulka) values (12, @ID_USR, @ID_PristSkupina, 5) " +
                    " end return @@Error";
                lCommand.ExecuteNonQuery();

                // Deletes the pair and logs Kod 13 and Kod 15 even when no row matched. It also
                // returns @@Error.
                lCommand.CommandText = "create procedure DeleteOsoby_PristSkupiny @ID_Osoba int, @ID_PristSkupina int, @ID_USR int as delete from Osoby_PristSkupiny where ID_Osoba = @ID_Osoba and ID_PristSkupina = @ID_PristSkupina " +
                    " insert into LogProgramu (Kod, ID_Osoba, ID_Polozka, ID_Tabulka) values (13, @ID_USR, @ID_Osoba, 2) " +
                    " insert into LogProgramu (Kod, ID_Osoba, ID_Polozka, ID_Tabulka) values (15, @ID_USR, @ID_PristSkupina, 5) " +
                    " return @@Error";
                lCommand.ExecuteNonQuery();

                // For a non-empty card code, the procedure looks up the card and its owner by Kod.
                // An unknown code leaves both ids null, and a null code makes <> '' not true, so
                // the lookup is skipped. It returns the owner's id, 0 when there is no owner, or
                // -1 if the insert fails. For example, an event for a card owned by person 7
                // returns 7.
                lCommand.CommandText = "create procedure InsertArchiv @HWRidiciModul int, @HWSitovyModul int, @KodKarty varchar(16), @KodUdalosti int, @Duvod int, @DatumACas datetime as declare @ID_Osoba int declare @ID_Karta int set @ID_Osoba = null set @ID_Karta = null if (@KodKarty <> '') begin select @ID_Karta=Karty.IDKarta, @ID_Osoba=Karty.ID_Osoba from Karty " +
                    " where Karty.Kod=@KodKarty end insert into Archiv (ID_Osoba,ID_Karta,HWRidiciModul,HWSitovyModul,KodKarty,KodUdalosti,Duvod,DatumACas) values (@ID_Osoba,@ID_Karta,@HWRidiciModul,@HWSitovyModul,@KodKarty,@KodUdalosti,@Duvod,@DatumACas) if (@@Error <> 0) begin return -1 end else begin if (@ID_Osoba is null) begin return 0 end else begin return @ID_Osoba end end";
                lCommand.ExecuteNonQuery();

                // Updates the name when the module number exists and returns 0 without logging.
                // Otherwise it inserts the module, logs Kod 1 on table 8 and returns 0.
                lCommand.CommandText = "create procedure SaveRidiciModul @HWRidiciModul int, @Nazev varchar(80), @ID_USR int as declare @Pocet int select @Pocet = count (*) from RidiciModuly where HWRidiciModul = @HWRidiciModul if (@Pocet > 0) begin update RidiciModuly set Nazev = @Nazev where HWRidiciModul = @HWRidiciModul return 0 end else begin insert into RidiciModuly (HWRidiciModul, Nazev) values (@HWRidiciModul, @Nazev) " +
                    " insert into LogProgramu (Kod, ID_Osoba, ID_Polozka, ID_Tabulka) values (1, @ID_USR, @HWRidiciModul, 8) return 0 end if (@@Error <> 0) begin return @HWRidiciModul end else begin return -1 end";
                lCommand.ExecuteNonQuery();

                // Deletes children before their parent so that no foreign key blocks a step. The
                // order is events, the memberships of the module's groups, the groups, the network
                // modules, the user functions, and then the module itself. Each failure rolls back
                // and returns a code from -2 to -7. Success commits, logs Kod 3 on table 8 and
                // returns 0.
                lCommand.CommandText = "create procedure DeleteRidiciModul @HWRidiciModul int, @ID_USR int as begin transaction tr_delete_ridicimodul " +
                    " delete from Udalosti where HW_RidiciModul = @HWRidiciModul if (@@Error<>0) begin rollback transaction tr_delete_ridicimodul return -2 end else begin delete from Osoby_PristSkupiny where ID_PristSkupina in (select IDPristSkupina from PristSkupiny where HW_RidiciModul = @HWRidiciModul) " +
                    " if (@@Error<>0) begin rollback transaction tr_delete_ridicimodul return -3 end else begin delete from PristSkupiny where HW_RidiciModul=@HWRidiciModul " +
                    " if (@@Error<>0) begin rollback transaction tr_delete_ridicimodul return -4 end else begin delete from SitoveModuly where HW_RidiciModul = @HWRidiciModul if (@@Error<>0) begin rollback transaction tr_delete_ridicimodul return -5 end else begin " +
                    " delete from UzivatelskeFunkce where HW_RidiciModul = @HWRidiciModul if (@@Error<>0) begin rollback transaction tr_delete_ridicimodul return -6 end else begin delete from RidiciModuly where HWRidiciModul = @HWRidiciModul if (@@Error<>0) begin rollback transaction tr_delete_ridicimodul return -7 end else begin commit transaction tr_delete_ridicimodul " +
                    " insert into LogProgramu (Kod, ID_Osoba, ID_Polozka, ID_Tabulka) values (3, @ID_USR, @HWRidiciModul, 8) return 0 end end end end end end ";
                lCommand.ExecuteNonQuery();

                // Upserts by the module pair and writes no log row. Inserting under a control
                // module that does not exist fails on the foreign key.
                lCommand.CommandText = "create procedure SaveSitovyModul @HWSitovyModul int, @HW_RidiciModul int, @Nazev varchar(80), @Priznaky int, @ID_USR int as declare @Pocet int select @Pocet = count(*) from SitoveModuly where HW_RidiciModul = @HW_RidiciModul and HWSitovyModul = @HWSitovyModul if (@Pocet>0) begin update SitoveModuly set Nazev = @Nazev, Priznaky = @Priznaky " +
                    " where HWSitovyModul = @HWSitovyModul and HW_RidiciModul = @HW_RidiciModul end else begin insert into SitoveModuly (HWSitovyModul,HW_RidiciModul,Nazev,Priznaky) values (@HWSitovyModul,@HW_RidiciModul,@Nazev,@Priznaky) end";
                lCommand.ExecuteNonQuery();

                // Deletes the module's events, then the module, in one transaction. Returns -1 or
                // -2 after a rollback, and writes no log row.
                lCommand.CommandText = "create procedure DeleteSitovyModul @HWSitovyModul int, @HW_RidiciModul int, @ID_USR int as begin transaction tr_delete_modul " +
                    " delete from Udalosti where HW_RidiciModul=@HW_RidiciModul and HW_SitovyModul = @HWSitovyModul if (@@Error <> 0) begin rollback transaction tr_delete_modul return -1 end " +
                    " else begin delete from SitoveModuly where HWSitovyModul=@HWSitovyModul and HW_RidiciModul = @HW_RidiciModul if (@@Error <> 0) begin rollback transaction tr_delete_modul return -2 end " +
                    " else begin commit transaction tr_delete_modul end end";
                lCommand.ExecuteNonQuery();

                // Upserts one event description keyed by the three hardware and event codes.
                // Returns 0, or -1 when the insert or update fails.
                lCommand.CommandText = "create procedure SaveUdalost @HW_RidiciModul int, @HW_SitovyModul int, @KodUdalosti int, @Popis varchar(80), @Vystraha varchar(80), @UrovenVystrahy int as declare @UdalostExists int select @UdalostExists=count(*) from Udalosti where HW_RidiciModul = @HW_RidiciModul and HW_SitovyModul = @HW_SitovyModul and KodUdalosti = @KodUdalosti if (@UdalostExists>0) begin update Udalosti set Popis = @Popis, Vystraha = @Vystraha, UrovenVystrahy=@UrovenVystrahy where HW_RidiciModul = @HW_RidiciModul and HW_SitovyModul = @HW_SitovyModul and KodUdalosti = @KodUdalosti end else begin insert into Udalosti (HW_RidiciModul, HW_SitovyModul, KodUdalosti, Popis, Vystraha, UrovenVystrahy) values (@HW_RidiciModul, @HW_SitovyModul, @KodUdalosti, @Popis, @Vystraha, @UrovenVystrahy) end " +
                    " if (@@Error <> 0) begin return -1 end else begin return 0 end";
                lCommand.ExecuteNonQuery();

                // Returns 0 even when no row matched, and -1 only when the delete itself fails.
                lCommand.CommandText = "create procedure DeleteUdalost @HW_RidiciModul int, @HW_SitovyModul int, @KodUdalosti int as delete from Udalosti where HW_RidiciModul = @HW_RidiciModul " +
                    " and HW_SitovyModul = @HW_SitovyModul and KodUdalosti = @KodUdalosti if (@@Error <> 0) begin return -1 end else begin return 0 end";
                lCommand.ExecuteNonQuery();

                // Updates the description when the pair already exists and inserts it otherwise.
                // Returns 0, or -1 on error.
                lCommand.CommandText = "create procedure SaveUzivatelskaFunkce @HW_RidiciModul int, @KodFunkce int, @Popis varchar(80) as declare @Pocet int select @Pocet=count(*) from UzivatelskeFunkce where HW_RidiciModul = @HW_RidiciModul and KodFunkce = @KodFunkce if (@Pocet>0) begin update UzivatelskeFunkce set Popis = @Popis where HW_RidiciModul = @HW_RidiciModul and KodFunkce = @KodFunkce end " +
                    " else begin insert into UzivatelskeFunkce (HW_RidiciModul, KodFunkce, Popis) values (@HW_RidiciModul, @KodFunkce, @Popis) " +
                    " end if (@@Error <> 0) begin return -1 end else begin return 0 end";
                lCommand.ExecuteNonQuery();

                // Returns 0 even when no row matched, and -1 only on error.
                lCommand.CommandText = "create procedure DeleteUzivatelskaFunkce @HW_RidiciModul int, @KodFunkce int as delete from UzivatelskeFunkce where HW_RidiciModul = @HW_RidiciModul and KodFunkce = @KodFunkce if (@@Error <> 0) begin return -1 end else begin return 0 end";
                lCommand.ExecuteNonQuery();

                // Writes a log row with codes chosen by the caller. Kod and ID_Tabulka must exist
                // in the lookup tables and ID_Osoba in Osoby, or the insert fails.
                lCommand.CommandText = "create procedure SaveProgramLogEvent @Kod int, @ID_Osoba int, @ID_Polozka int, @ID_Tabulka int as insert into LogProgramu (Kod, ID_Osoba, ID_Polozka, ID_Tabulka) values (@Kod, @ID_Osoba, @ID_Polozka, @ID_Tabulka) " +
                    " return 0";
                lCommand.ExecuteNonQuery();

                // These ids are the ID_Tabulka values the procedures above write: 0 for system
                // settings, 1 Uzly, 2 Osoby, 3 Karty, 5 PristSkupiny, 6 CasovePlany, 7 Svatky and
                // 8 RidiciModuly. Id 4 is seeded here, but no procedure in this method writes it.
                lCommand.CommandText = "insert into LogTabulky (IDTabulka, Nazev, Polozka, Klic) values (0,'System','','')";
                lCommand.ExecuteNonQuery();
                lCommand.CommandText = "insert into LogTabulky (IDTabulka, Nazev, Polozka, Klic) values (1,'Uzly','Nazev','ID_Uzel')";
                lCommand.ExecuteNonQuery();
                lCommand.CommandText = "insert into LogTabulky (IDTabulka, Nazev, Polozka, Klic) values (2,'Osoby','Prijmeni','ID_Osoba')";
                lCommand.ExecuteNonQuery();
                lCommand.CommandText = "insert into LogTabulky (IDTabulka, Nazev, Polozka, Klic) values (3,'Karty','Cislo','IDKarta')";
                lCommand.ExecuteNonQuery();
                lCommand.CommandText = "insert into LogTabulky (IDTabulka, Nazev, Polozka, Klic) values (4,'Duvody','Nazev','ID_Duvod')";
                lCommand.ExecuteNonQuery();
                lCommand.CommandText = "insert into LogTabulky (IDTabulka, Nazev, Polozka, Klic) values (5,'PristSkupiny','Nazev','ID_PristSkupina')";
                lCommand.ExecuteNonQuery();
                lCommand.CommandText = "insert into LogTabulky (IDTabulka, Nazev, Polozka, Klic) values (6,'CasovePlany','Nazev','IDCasovyPlan')";
                lCommand.ExecuteNonQuery();
                lCommand.CommandText = "insert into LogTabulky (IDTabulka, Nazev, Polozka, Klic) values (7,'Svatky','Nazev','IDSvatek')";
                lCommand.ExecuteNonQuery();
                lCommand.CommandText = "insert into LogTabulky (IDTabulka, Nazev, Polozka, Klic) values (8,'RidiciModuly','Nazev','HWAdresa')";
                lCommand.ExecuteNonQuery();

                // Procedures write Kod 1, 2 and 3 after an insert, edit and delete. Kod 4, 5 and 6
                // record a link to a node, card or parent, and 11 records a card losing its owner.
                // Codes 12 to 15 cover group membership, 18 settings, and 19 and 20 login and
                // logout. Codes 7 to 10, 16 and 17 are not seeded, so SaveProgramLogEvent with
                // them fails the foreign key.
                lCommand.CommandText = "insert into LogOperace (Kod, Popis) values (1,'Novy zaznam')";
                lCommand.ExecuteNonQuery();
                lCommand.CommandText = "insert into LogOperace (Kod, Popis) values (2,'Editace zaznamu')";
                lCommand.ExecuteNonQuery();
                lCommand.CommandText = "insert into LogOperace (Kod, Popis) values (3,'Smazani zaznamu')";
                lCommand.ExecuteNonQuery();
                lCommand.CommandText = "insert into LogOperace (Kod, Popis) values (4,'Prirazena osoba uzlu')";
                lCommand.ExecuteNonQuery();
                lCommand.CommandText = "insert into LogOperace (Kod, Popis) values (5,'Prirazena karta osobe')";
                lCommand.ExecuteNonQuery();
                lCommand.CommandText = "insert into LogOperace (Kod, Popis) values (6,'Prirazen podrizeny uzel')";
                lCommand.ExecuteNonQuery();
                lCommand.CommandText = "insert into LogOperace (Kod, Popis) values (11,'Odebrana karta')";
                lCommand.ExecuteNonQuery();
                lCommand.CommandText = "insert into LogOperace (Kod, Popis) values (12,'Prirazena pristupova skupina osoba')";
                lCommand.ExecuteNonQuery();
                lCommand.CommandText = "insert into LogOperace (Kod, Popis) values (13,'Odebrana pristupova skupina osobe')";
                lCommand.ExecuteNonQuery();
                lCommand.CommandText = "insert into LogOperace (Kod, Popis) values (14,'Prirazena osoba pristupove skupine')";
                lCommand.ExecuteNonQuery();
                lCommand.CommandText = "insert into LogOperace (Kod, Popis) values (15,'Odebrana osoba pristupove skupine')";
                lCommand.ExecuteNonQuery();
                lCommand.CommandText = "insert into LogOperace (Kod, Popis) values (18,'Zmeneno nastaveni systemu')";
                lCommand.ExecuteNonQuery();
                lCommand.CommandText = "insert into LogOperace (Kod, Popis) values (19,'Login')";
                lCommand.ExecuteNonQuery();
                lCommand.CommandText = "insert into LogOperace (Kod, Popis) values (20,'Logout')";
                lCommand.ExecuteNonQuery();

                // On the empty Uzly table this root row gets identity 1, which the next insert
                // uses as the person's node.
                lCommand.CommandText = "insert into Uzly (ID_Uzel, Nazev) values (null,'Firma')";
                lCommand.ExecuteNonQuery();
                // On the empty Osoby table this person gets IDOsoba 1 with Opravneni 1. It exists
                // before any procedure is called, so it can serve as an @ID_USR that satisfies the
                // LogProgramu foreign key.
                lCommand.CommandText = "insert into Osoby (ID_Uzel, LoginJmeno, LoginHeslo, Jmeno, Prijmeni, RodnePrijmeni,Titul, PIN, Pracoviste, Funkce, OsobniCislo, Telefon, Mobil, EMail, KlicHR1, KlicHR2, Priznaky, Opravneni, ID_Fotka) values (1, 'Administrator','admin','','Administrator','','','','','','','','','',0,0,0,1,null)";
                lCommand.ExecuteNonQuery();

                // Like IPAdresa, this setting keeps its text in Popis. SaveSystemCfg does not
                // touch it.
                lCommand.CommandText = "insert into Promenne (Nazev, Hodnota, Popis) values ('BACKUP_PATH',0,'VallaFen.bak')";
                lCommand.ExecuteNonQuery();
                
                // Raised last, so Verze only reads 2 after every earlier statement has succeeded.
                lCommand.CommandText = "update Promenne set Hodnota=2 where Nazev='Verze'";
                lCommand.ExecuteNonQuery();

                // Reached only when every step succeeded.
                lConnection.Close();

            }
            catch 
            {
                // Rethrows the same exception object, keeping its type and stack for the caller.
                throw;
            }

        }
        #endregion
    }
}
