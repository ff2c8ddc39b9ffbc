-- VallaFen database, area 1: what every program needs to start and log in, persons, cards, folders,
-- access groups, time plans, holidays, controllers, modules, system and user events, cameras,
-- settings, the events archive and the program log. Schema at version 87 (IDDatabase.MAXDBVERSION).
-- Later files (02_..., 03_...) add the other areas to the same database.
create database VallaFen
go
use VallaFen
go

-- ---------------------------------------------------------------- tables

create table Promenne (Nazev varchar(50) not null primary key, Hodnota int not null default 0, Popis varchar(1000) null)
go
create table Uzly (IDUzel int identity(1,1) primary key, ID_Uzel int null, Nazev varchar(255) not null,
  Priznaky int not null default 0, Firma varchar(255) not null default '', Pobocka varchar(255) not null default '',
  Obor varchar(255) not null default '', IC varchar(50) not null default '', DIC varchar(50) not null default '',
  Zeme varchar(255) not null default '', Mesto varchar(255) not null default '', Ulice varchar(255) not null default '',
  PSC varchar(50) not null default '', Poznamka varchar(1000) not null default '')
go
create table Fotky (IDFotka int identity(1,1) primary key, Foto varbinary(max) null)
go
create table RidiciModuly (HWRidiciModul int not null primary key, Nazev varchar(80) not null default '', Priznaky int not null default 0)
go
create table SitoveModuly (HWSitovyModul int not null, HW_RidiciModul int not null, Nazev varchar(80) not null default '',
  Priznaky int not null default 0, Konfigurace varbinary(max) null, Priznaky2 int null, DobaUvolneniZamku binary(1) null,
  PovoleniFunkceBzucaku bit null, PovoleniFunkceKancelar bit null, SN varchar(20) null, ZapisDefinice datetime null,
  PlainData varbinary(max) null, TrvaleUvolneniPlan binary(1) null, TrvaleUvolneniOdemykat bit null, Poradi int null,
  PozastavitOpravneniPocetPokusu int not null default 0, PozastavitOpravneniInterval int not null default 0,
  PozastavitOpravneniDoba int not null default 0,
  primary key (HWSitovyModul, HW_RidiciModul))
go
create table PristSkupiny (IDPristSkupina int identity(1,1) primary key, HW_RidiciModul int not null, Nazev varchar(80) not null,
  Cislo int not null, EZSKod int null, Prava binary(64) null)
go
create table Osoby (IDOsoba int identity(1,1) primary key, ID_Uzel int null, LoginJmeno varchar(80) null, LoginHeslo varchar(80) null default '',
  Jmeno varchar(80) not null default '', Prijmeni varchar(80) not null default '', RodnePrijmeni varchar(80) not null default '',
  Titul varchar(20) not null default '', PIN varchar(8) not null default '', Pracoviste varchar(80) not null default '',
  Funkce varchar(80) not null default '', OsobniCislo varchar(80) not null default '', Telefon varchar(80) not null default '',
  Mobil varchar(80) not null default '', EMail varchar(255) not null default '', KlicHR1 int null, KlicHR2 int null,
  Priznaky int not null default 0, Opravneni int null, ID_Fotka int null, Expirace datetime null default getdate(),
  CardByte1 int not null default 0, CardByte2 int not null default 0, Opravneni2 int not null default 0,
  Zacatek datetime not null default getdate(), Opravneni3 int not null default 0, Pohlavi int not null default 0,
  Poznamka varchar(1000) not null default '', Text1 varchar(255) not null default '', Text2 varchar(255) not null default '',
  Cislo1 int not null default 0, Cislo2 int not null default 0, Guid uniqueidentifier not null default newid(),
  GDPR_Souhlas datetime null, GDPR_Email datetime null)
go
create table Karty (IDKarta int identity(1,1) primary key, ID_Osoba int null, Kod varchar(16) not null, Cislo varchar(80) not null default '',
  Priznaky int not null default 0, ValidityIndex int not null default 0, DataWritten datetime null, KeyType binary(1) null,
  PlainData varbinary(max) null)
go
create unique index ixKod on Karty (Kod)
go
create table Osoby_PristSkupiny (ID_Osoba int not null, ID_PristSkupina int not null, primary key (ID_Osoba, ID_PristSkupina))
go
create table Uzly_Osoby (ID_Uzel int not null, ID_Osoba int not null, primary key (ID_Uzel, ID_Osoba))
go
create table Uzly_PristSkupiny (Id_Uzel int not null, Id_PristSkupina int not null, primary key (Id_Uzel, Id_PristSkupina))
go
create table Uzly_CasovePlany (Id_Uzel int not null, Id_CasovyPlan int not null, primary key (Id_Uzel, Id_CasovyPlan))
go
create table Archiv (IDUdalost bigint identity(1,1) primary key, ID_Osoba int null, ID_Karta int null, HWRidiciModul int null,
  HWSitovyModul int null, KodKarty varchar(16) null, KodUdalosti int null, Duvod int null, DatumACas datetime null,
  Poznamka varchar(255) null)
go
create index ixDatumACas on Archiv (DatumACas)
go
create index ixID_Osoba on Archiv (ID_Osoba)
go
create table Udalosti (HW_RidiciModul int not null, HW_SitovyModul int not null, KodUdalosti int not null,
  Popis varchar(80) not null default '', Vystraha varchar(80) not null default '', UrovenVystrahy int not null default 0,
  Instrukce varchar(1000) not null default '', Id_SouborAudio int null, Priznaky int not null default 0,
  primary key (HW_RidiciModul, HW_SitovyModul, KodUdalosti))
go
create table UzivatelskeFunkce (HW_RidiciModul int not null, KodFunkce int not null, Popis varchar(80) not null default '',
  primary key (HW_RidiciModul, KodFunkce))
go
create table UzivatelskeFunkce_Osoba (HW_RidiciModul int not null, KodFunkce int not null, Id_Osoba int not null,
  Nazev varchar(80) not null default '', Popis varchar(255) not null default '', Poradi int not null default 0,
  Priznak int not null default 0, primary key (HW_RidiciModul, KodFunkce, Id_Osoba))
go
create table CasovePlany (IDCasovyPlan int identity(1,1) primary key, Cislo int not null, Nazev varchar(80) not null default '',
  Definice binary(64) null)
go
create table Svatky (IDSvatek int identity(1,1) primary key, Den int not null, Mesic int not null, Nazev varchar(80) not null default '')
go
create table LogOperace (Kod int not null primary key, Popis varchar(80) null)
go
create table LogTabulky (IDTabulka int not null primary key, Nazev varchar(80) null, Polozka varchar(80) null, Klic varchar(80) null)
go
create table LogProgramu (DatumACas datetime not null default getdate(), Kod int not null, ID_Osoba int not null,
  ID_Polozka int not null, ID_Tabulka int not null, Poznamka varchar(1000) null)
go
create index ixDatumACas on LogProgramu (DatumACas)
go
create table Kamera (IdKamera int identity(1,1) primary key, Nazev varchar(80) not null default '', Poznamka varchar(255) not null default '',
  OdkazObrazek varchar(1000) not null default '', Odkaz varchar(1000) not null default '', Jmeno varchar(80) not null default '',
  Heslo varchar(80) not null default '', Priznaky int not null default 0, RequestTimeout int not null default 0)
go
create table KameraPravidlo (IdKameraPravidlo int identity(1,1) primary key, Nazev varchar(80) not null default '',
  Poznamka varchar(255) not null default '', Id_Kamera int not null, HW_SitovyModul int not null, HW_RidiciModul int not null,
  KodUdalosti int not null, Zpozdeni int not null default 0, Priznaky int not null default 0)
go
create table Uzly_Kamera (Id_Uzel int not null, Id_Kamera int not null, primary key (Id_Uzel, Id_Kamera))
go
create table PracovisteObsluhy_Kamera (Id_PracovisteObsluhy int not null, Id_Kamera int not null, primary key (Id_PracovisteObsluhy, Id_Kamera))
go
create table Obrazek (IdObrazek bigint identity(1,1) primary key, Id_KameraPravidlo int null, Id_Udalost bigint null,
  DatumACas datetime not null default getdate(), Data varbinary(max) null)
go
create table UdalostiPotvrzeni (IdUdalostiPotvrzeni int identity(1,1) primary key, Id_Udalost bigint not null, Id_Osoba int not null,
  DatumACas datetime null, Popis varchar(1000) not null default '', Priznaky int not null default 0, Potvrzeno bit not null default 0)
go
create table Oblasti (IDOblast int identity(1,1) primary key, Nazev varchar(80) not null default '', Zkratka varchar(20) not null default '',
  BarvaPopredi varchar(20) not null default '', BarvaPozadi varchar(20) not null default '', Priznaky int not null default 0)
go
create table OblastiCtecky (ID_Oblast int not null, HW_RidiciModul int not null, HW_SitovyModul int not null, Duvod int null,
  Priznaky int not null default 0)
go
-- who is present in which area (the presence flags), since when
create table OblastiOsoby (ID_Oblast int not null, ID_Osoba int not null, DatumACas datetime not null default getdate(), primary key (ID_Oblast, ID_Osoba))
go
create table Soubor (IdSoubor int identity(1,1) primary key, Id_TypSouboru int not null, Nazev varchar(255) not null default '',
  Pripona varchar(20) not null default '', Data varbinary(max) null, Priznaky int not null default 0)
go
create table Osoba_Nastaveni (IdOsoba int not null, Modul varchar(255) not null, Hodnota varbinary(max) null, primary key (IdOsoba, Modul))
go
create table DatabaseControlCommands (IDCommand numeric(18,0) identity(1,1) primary key, SystemID int not null, ModuleID int not null,
  CommandID int not null, Param0 int null, Status int not null default 0, DatumACas datetime not null default getdate())
go

-- ---------------------------------------------------------------- functions

create function ImagesCount (@IdUdalost bigint) returns int as
begin
  return (select count(*) from Obrazek where Id_Udalost = @IdUdalost)
end
go
create function ConfirmationsCount (@IdUdalost bigint) returns int as
begin
  return (select count(*) from UdalostiPotvrzeni where Id_Udalost = @IdUdalost)
end
go

-- the last person the archive shows with the card, and the last card the archive shows with the person
create function GetLastVlastnikKarty (@IDKarta int) returns int as
begin
  return (select top 1 ID_Osoba from Archiv where ID_Karta = @IDKarta and ID_Osoba is not null order by DatumACas desc, IDUdalost desc)
end
go
create function GetLastVlastnenaKarta (@IDOsoba int) returns int as
begin
  return (select top 1 ID_Karta from Archiv where ID_Osoba = @IDOsoba and ID_Karta is not null order by DatumACas desc, IDUdalost desc)
end
go
-- the text with the Czech and Slovak accented letters replaced by plain ones (searches of card and person texts)
create function RemoveDiacritics (@s nvarchar(4000)) returns nvarchar(4000) as
begin
  set @s = replace(@s, N'á', N'a')
  set @s = replace(@s, N'č', N'c')
  set @s = replace(@s, N'ď', N'd')
  set @s = replace(@s, N'é', N'e')
  set @s = replace(@s, N'ě', N'e')
  set @s = replace(@s, N'í', N'i')
  set @s = replace(@s, N'ň', N'n')
  set @s = replace(@s, N'ó', N'o')
  set @s = replace(@s, N'ř', N'r')
  set @s = replace(@s, N'š', N's')
  set @s = replace(@s, N'ť', N't')
  set @s = replace(@s, N'ú', N'u')
  set @s = replace(@s, N'ů', N'u')
  set @s = replace(@s, N'ý', N'y')
  set @s = replace(@s, N'ž', N'z')
  set @s = replace(@s, N'ä', N'a')
  set @s = replace(@s, N'ö', N'o')
  set @s = replace(@s, N'ü', N'u')
  set @s = replace(@s, N'ľ', N'l')
  set @s = replace(@s, N'ĺ', N'l')
  set @s = replace(@s, N'ŕ', N'r')
  set @s = replace(@s, N'ô', N'o')
  set @s = replace(@s, N'Á', N'A')
  set @s = replace(@s, N'Č', N'C')
  set @s = replace(@s, N'Ď', N'D')
  set @s = replace(@s, N'É', N'E')
  set @s = replace(@s, N'Ě', N'E')
  set @s = replace(@s, N'Í', N'I')
  set @s = replace(@s, N'Ň', N'N')
  set @s = replace(@s, N'Ó', N'O')
  set @s = replace(@s, N'Ř', N'R')
  set @s = replace(@s, N'Š', N'S')
  set @s = replace(@s, N'Ť', N'T')
  set @s = replace(@s, N'Ú', N'U')
  set @s = replace(@s, N'Ů', N'U')
  set @s = replace(@s, N'Ý', N'Y')
  set @s = replace(@s, N'Ž', N'Z')
  set @s = replace(@s, N'Ä', N'A')
  set @s = replace(@s, N'Ö', N'O')
  set @s = replace(@s, N'Ü', N'U')
  set @s = replace(@s, N'Ľ', N'L')
  set @s = replace(@s, N'Ĺ', N'L')
  set @s = replace(@s, N'Ŕ', N'R')
  set @s = replace(@s, N'Ô', N'O')
  return @s
end
go

-- ---------------------------------------------------------------- session and settings

create procedure Login @ID_USR int as
  insert into LogProgramu (Kod, ID_Osoba, ID_Polozka, ID_Tabulka) values (19, @ID_USR, @ID_USR, 2)
go
create procedure Logout @ID_USR int as
  insert into LogProgramu (Kod, ID_Osoba, ID_Polozka, ID_Tabulka) values (20, @ID_USR, @ID_USR, 2)
go
create procedure SaveProgramLogEvent @Kod int, @ID_Osoba int, @ID_Polozka int, @ID_Tabulka int as
begin
  insert into LogProgramu (Kod, ID_Osoba, ID_Polozka, ID_Tabulka) values (@Kod, @ID_Osoba, @ID_Polozka, @ID_Tabulka)
  return 0
end
go
create procedure SaveSystemCfg @DelkaKodu int, @PouzivatExpiraci int, @SmartCardsUpload int, @IPPort int, @IPAdresa varchar(80),
  @CardBytesUpload int = 0, @ID_USR int as
begin
  update Promenne set Popis = @IPAdresa where Nazev = 'IPAdresa'
  update Promenne set Hodnota = @IPPort where Nazev = 'IPPort'
  update Promenne set Hodnota = @DelkaKodu where Nazev = 'DelkaKodu'
  update Promenne set Hodnota = @PouzivatExpiraci where Nazev = 'PouzivatExpiraci'
  update Promenne set Hodnota = @SmartCardsUpload where Nazev = 'SmartCardsUpload'
  update Promenne set Hodnota = @CardBytesUpload where Nazev = 'CardBytesUpload'
  if (@@Error <> 0) return -6
  insert into LogProgramu (Kod, ID_Osoba, ID_Polozka, ID_Tabulka) values (18, @ID_USR, 0, 0)
  return 0
end
go
-- the camera server's reload signal is not shown by the code (its server is no part of it): accepted, does nothing
create procedure ReloadCameraServerConfiguration as
  return 0
go
-- 0 or 1 while the APS server reports itself (Promenne 'APSServerStatus'), 2 when it does not
create procedure APSServerOnline as
  select isnull((select Hodnota from Promenne where Nazev = 'APSServerStatus'), 2)
go

-- ---------------------------------------------------------------- persons

create procedure SaveFotka @IDFotka int, @Foto varbinary(max) as
begin
  if (@IDFotka = 0)
  begin
    insert into Fotky (Foto) values (@Foto)
    if (@@Error <> 0) return -2
    return scope_identity()
  end
  update Fotky set Foto = @Foto where IDFotka = @IDFotka
  if (@@Error <> 0) return -1
  return @IDFotka
end
go
create procedure DeleteFotka @IDFotka int as
begin
  update Osoby set ID_Fotka = null where ID_Fotka = @IDFotka
  delete from Fotky where IDFotka = @IDFotka
  if (@@Error <> 0) return -1
  return 0
end
go
create procedure SaveOsoba @IDOsoba int, @ID_Uzel int, @LoginJmeno varchar(80), @LoginHeslo varchar(80), @Jmeno varchar(80),
  @Prijmeni varchar(80), @RodnePrijmeni varchar(80), @Titul varchar(20), @PIN varchar(8), @Pracoviste varchar(80),
  @Funkce varchar(80), @OsobniCislo varchar(80), @Telefon varchar(80), @Mobil varchar(80), @EMail varchar(255),
  @KlicHR1 int, @KlicHR2 int, @Priznaky int, @Opravneni int, @ID_Fotka int = null, @Expirace datetime, @ID_USR int,
  @CardByte1 int = 0, @CardByte2 int = 0, @Opravneni2 int = 0, @Zacatek datetime = null, @Opravneni3 int = 0,
  @Pohlavi int = 0, @Poznamka varchar(1000) = '', @Text1 varchar(255) = '', @Text2 varchar(255) = '',
  @Cislo1 int = 0, @Cislo2 int = 0, @GDPR_Souhlas datetime = null, @GDPR_Email datetime = null as
begin
  declare @LoginCnt int
  if (@LoginJmeno is not null)
  begin
    select @LoginCnt = count(IDOsoba) from Osoby where LoginJmeno = @LoginJmeno and IDOsoba <> @IDOsoba
    if (@LoginCnt > 0) return -3
  end
  if (@Zacatek is null) set @Zacatek = getdate()
  if (@IDOsoba = 0)
  begin
    insert into Osoby (ID_Uzel, LoginJmeno, LoginHeslo, Jmeno, Prijmeni, RodnePrijmeni, Titul, PIN, Pracoviste, Funkce, OsobniCislo,
      Telefon, Mobil, EMail, KlicHR1, KlicHR2, Priznaky, Opravneni, ID_Fotka, Expirace, CardByte1, CardByte2, Opravneni2, Zacatek,
      Opravneni3, Pohlavi, Poznamka, Text1, Text2, Cislo1, Cislo2, GDPR_Souhlas, GDPR_Email)
    values (@ID_Uzel, @LoginJmeno, @LoginHeslo, @Jmeno, @Prijmeni, @RodnePrijmeni, @Titul, @PIN, @Pracoviste, @Funkce, @OsobniCislo,
      @Telefon, @Mobil, @EMail, @KlicHR1, @KlicHR2, @Priznaky, @Opravneni, @ID_Fotka, @Expirace, @CardByte1, @CardByte2, @Opravneni2, @Zacatek,
      @Opravneni3, @Pohlavi, @Poznamka, @Text1, @Text2, @Cislo1, @Cislo2, @GDPR_Souhlas, @GDPR_Email)
    if (@@Error <> 0) return -2
    declare @newID int
    set @newID = scope_identity()
    insert into LogProgramu (Kod, ID_Osoba, ID_Polozka, ID_Tabulka) values (1, @ID_USR, @newID, 2)
    insert into LogProgramu (Kod, ID_Osoba, ID_Polozka, ID_Tabulka) values (4, @ID_USR, @ID_Uzel, 1)
    return @newID
  end
  update Osoby set ID_Uzel = @ID_Uzel, LoginJmeno = @LoginJmeno, LoginHeslo = @LoginHeslo, Jmeno = @Jmeno, Prijmeni = @Prijmeni,
    RodnePrijmeni = @RodnePrijmeni, Titul = @Titul, PIN = @PIN, Pracoviste = @Pracoviste, Funkce = @Funkce, OsobniCislo = @OsobniCislo,
    Telefon = @Telefon, Mobil = @Mobil, EMail = @EMail, KlicHR1 = @KlicHR1, KlicHR2 = @KlicHR2, Priznaky = @Priznaky,
    Opravneni = @Opravneni, ID_Fotka = @ID_Fotka, Expirace = @Expirace, CardByte1 = @CardByte1, CardByte2 = @CardByte2,
    Opravneni2 = @Opravneni2, Zacatek = @Zacatek, Opravneni3 = @Opravneni3, Pohlavi = @Pohlavi, Poznamka = @Poznamka,
    Text1 = @Text1, Text2 = @Text2, Cislo1 = @Cislo1, Cislo2 = @Cislo2, GDPR_Souhlas = @GDPR_Souhlas, GDPR_Email = @GDPR_Email
  where IDOsoba = @IDOsoba
  if (@@Error <> 0) return -1
  insert into LogProgramu (Kod, ID_Osoba, ID_Polozka, ID_Tabulka) values (2, @ID_USR, @IDOsoba, 2)
  return @IDOsoba
end
go
create procedure MoveOsoba @IDOsoba int, @ID_Uzel int, @ID_USR int as
begin
  update Osoby set ID_Uzel = @ID_Uzel where IDOsoba = @IDOsoba
  if (@@Error <> 0) return -1
  insert into LogProgramu (Kod, ID_Osoba, ID_Polozka, ID_Tabulka) values (2, @ID_USR, @IDOsoba, 2)
  insert into LogProgramu (Kod, ID_Osoba, ID_Polozka, ID_Tabulka) values (4, @ID_USR, @ID_Uzel, 1)
  return @IDOsoba
end
go
-- a deleted person keeps its row (flag 0x01) for the archive; its groups, cards and portrait are released
create procedure DeleteOsoba @IDOsoba int, @ID_USR int as
begin
  declare @idFotka int
  delete from Osoby_PristSkupiny where ID_Osoba = @IDOsoba
  delete from UzivatelskeFunkce_Osoba where Id_Osoba = @IDOsoba
  select @idFotka = ID_Fotka from Osoby where IDOsoba = @IDOsoba
  update Osoby set ID_Fotka = null, ID_Uzel = null, Priznaky = Priznaky | 1 where IDOsoba = @IDOsoba
  if (@@Error <> 0) return -1
  update Karty set ID_Osoba = null where ID_Osoba = @IDOsoba
  if (@@Error <> 0) return -2
  if (@idFotka is not null) delete from Fotky where IDFotka = @idFotka
  insert into LogProgramu (Kod, ID_Osoba, ID_Polozka, ID_Tabulka) values (3, @ID_USR, @IDOsoba, 2)
  return 0
end
go
create procedure LoadIDPerson @IDOsoba int as
  select LoginJmeno, LoginHeslo, Jmeno, Prijmeni, RodnePrijmeni, Titul, PIN, Pracoviste, Funkce, OsobniCislo, Telefon, Mobil, EMail,
    isnull(KlicHR1, 0), isnull(KlicHR2, 0), Priznaky, isnull(Opravneni, 0), ID_Fotka, Expirace, isnull(ID_Uzel, 0),
    CardByte1, CardByte2, Opravneni2, Zacatek, Opravneni3, Pohlavi, Poznamka, Text1, Text2, Cislo1, Cislo2, Guid, GDPR_Souhlas, GDPR_Email
  from Osoby where IDOsoba = @IDOsoba
go
create procedure LoadIDPersonByLoginName @LoginJmeno varchar(80) as
  select IDOsoba from Osoby where LoginJmeno = @LoginJmeno and (Priznaky & 1) = 0
go
-- @IDFolder 0: the persons of all folders
create procedure LoadIDPersonCollectionByFolderId @IDFolder int as
  select IDOsoba from Osoby where (Priznaky & 1) = 0 and IDOsoba > 0 and (@IDFolder = 0 or ID_Uzel = @IDFolder)
  order by Prijmeni, Jmeno
go
create procedure LoadIDPersonCollectionByFolderIdAndAccessGroup @IDFolder int, @IDGroup int as
  select IDOsoba from Osoby where (Priznaky & 1) = 0 and (@IDFolder = 0 or ID_Uzel = @IDFolder)
    and IDOsoba in (select ID_Osoba from Osoby_PristSkupiny where ID_PristSkupina = @IDGroup)
  order by Prijmeni, Jmeno
go
create procedure FindIDPersonByCardNo @CardNo varchar(80) as
  select distinct Osoby.IDOsoba from Karty join Osoby on Karty.ID_Osoba = Osoby.IDOsoba
  where (Osoby.Priznaky & 1) = 0 and (Karty.Priznaky & 1) = 0 and Karty.Cislo like '%' + @CardNo + '%'
go
-- the persons the operator @IdOsoba administers: all for an administrator, else those of the folders assigned to the operator
create procedure GetOsoby_Osoba @IdOsoba int as
  select IDOsoba, isnull(ID_Uzel, 0), isnull(LoginJmeno, ''), isnull(LoginHeslo, ''), Jmeno, Prijmeni, RodnePrijmeni, Titul, PIN,
    Pracoviste, Funkce, OsobniCislo, Telefon, Mobil, EMail, isnull(KlicHR1, 0), isnull(KlicHR2, 0), Priznaky, isnull(Opravneni, 0),
    isnull(Expirace, getdate()), CardByte1, CardByte2, Opravneni2, Zacatek, Opravneni3, Pohlavi, Poznamka, Text1, Text2,
    Cislo1, Cislo2
  from Osoby where (Priznaky & 1) = 0 and IDOsoba > 0
    and ((select isnull(Opravneni, 0) & 1 from Osoby where IDOsoba = @IdOsoba) = 1 or ID_Uzel in (select ID_Uzel from Uzly_Osoby where ID_Osoba = @IdOsoba))
  order by Prijmeni, Jmeno
go
-- the administrators and visit operators (rights 0x01, 0x80), as the query of the older schema chose them
create procedure LoadVisOperators as
  select IDOsoba from Osoby where (Priznaky & 1) = 0 and ID_Uzel is not null and (Opravneni & 0x81) <> 0
  order by Prijmeni, Jmeno, OsobniCislo
go
create procedure GetDeletedOsoby_Osoba @IdOsoba int as
  select IDOsoba, isnull(ID_Uzel, 0), isnull(LoginJmeno, ''), isnull(LoginHeslo, ''), Jmeno, Prijmeni, RodnePrijmeni, Titul, PIN,
    Pracoviste, Funkce, OsobniCislo, Telefon, Mobil, EMail, isnull(KlicHR1, 0), isnull(KlicHR2, 0), Priznaky, isnull(Opravneni, 0),
    isnull(Expirace, getdate()), CardByte1, CardByte2, Opravneni2, isnull(ID_Fotka, 0), Zacatek, Opravneni3, Pohlavi, Poznamka, Text1, Text2,
    Cislo1, Cislo2
  from Osoby where (Priznaky & 1) = 1 and IDOsoba > 0 order by Prijmeni, Jmeno
go
-- the cards the operator @IdOsoba administers: all for an administrator, else the free ones and those of persons of the operator's folders
create procedure GetKarty_Osoba @IdOsoba int as
  select IDKarta, isnull(ID_Osoba, 0), Kod, Cislo, Priznaky, ValidityIndex, DataWritten, KeyType, PlainData
  from Karty where (Priznaky & 1) = 0
    and ((select isnull(Opravneni, 0) & 1 from Osoby where IDOsoba = @IdOsoba) = 1 or ID_Osoba is null
      or ID_Osoba in (select IDOsoba from Osoby where ID_Uzel in (select ID_Uzel from Uzly_Osoby where ID_Osoba = @IdOsoba)))
go
create procedure DeleteOsobaPresenceFlag @IDOsoba int as
  delete from OblastiOsoby where ID_Osoba = @IDOsoba
go
create procedure DeleteOblastPresenceFlags @IDOblast int as
  delete from OblastiOsoby where ID_Oblast = @IDOblast
go
create procedure DeleteAllPresenceFlags as
  delete from OblastiOsoby
go

-- ---------------------------------------------------------------- cards

create procedure SaveKarta @IDKarta int, @Kod varchar(16), @Cislo varchar(80), @Priznaky int, @ID_Osoba int = null, @ID_USR int,
  @ValidityIndex int = 0, @DataWritten datetime = null, @KeyType binary(1) = null, @PlainData varbinary(max) = null as
begin
  declare @id int, @oldID_Osoba int
  if (@IDKarta = 0)
  begin
    insert into Karty (ID_Osoba, Kod, Cislo, Priznaky, ValidityIndex, DataWritten, KeyType, PlainData)
      values (@ID_Osoba, @Kod, @Cislo, @Priznaky, @ValidityIndex, @DataWritten, @KeyType, @PlainData)
    if (@@Error <> 0) return -2
    set @id = scope_identity()
    insert into LogProgramu (Kod, ID_Osoba, ID_Polozka, ID_Tabulka) values (1, @ID_USR, @id, 3)
    if (@ID_Osoba is not null) insert into LogProgramu (Kod, ID_Osoba, ID_Polozka, ID_Tabulka) values (5, @ID_USR, @ID_Osoba, 2)
    return @id
  end
  select @oldID_Osoba = ID_Osoba from Karty where IDKarta = @IDKarta
  update Karty set Kod = @Kod, Cislo = @Cislo, Priznaky = @Priznaky, ID_Osoba = @ID_Osoba, ValidityIndex = @ValidityIndex,
    DataWritten = @DataWritten, KeyType = @KeyType, PlainData = @PlainData where IDKarta = @IDKarta
  if (@@Error <> 0) return -1
  insert into LogProgramu (Kod, ID_Osoba, ID_Polozka, ID_Tabulka) values (2, @ID_USR, @IDKarta, 3)
  if (@ID_Osoba is null and @oldID_Osoba is not null) insert into LogProgramu (Kod, ID_Osoba, ID_Polozka, ID_Tabulka) values (11, @ID_USR, @oldID_Osoba, 2)
  if (@ID_Osoba is not null and (@oldID_Osoba is null or @oldID_Osoba <> @ID_Osoba)) insert into LogProgramu (Kod, ID_Osoba, ID_Polozka, ID_Tabulka) values (5, @ID_USR, @ID_Osoba, 2)
  return @IDKarta
end
go
create procedure DeleteKarta @IDKarta int, @ID_USR int as
begin
  declare @oldID_Osoba int
  select @oldID_Osoba = ID_Osoba from Karty where IDKarta = @IDKarta
  update Karty set Priznaky = 1, ID_Osoba = null where IDKarta = @IDKarta
  if (@@Error <> 0) return -1
  if (@oldID_Osoba is not null) insert into LogProgramu (Kod, ID_Osoba, ID_Polozka, ID_Tabulka) values (11, @ID_USR, @oldID_Osoba, 2)
  insert into LogProgramu (Kod, ID_Osoba, ID_Polozka, ID_Tabulka) values (3, @ID_USR, @IDKarta, 3)
  return 0
end
go
-- the cards of the folder's persons that the archive shows unused since @MinDate (columns 5 to 14: the holder)
create procedure NepouzivaneKarty @ID_Uzel int, @MinDate datetime as
  select K.IDKarta, K.Kod, K.Cislo, K.Priznaky, K.ID_Osoba, O.Jmeno, O.Prijmeni, O.Titul, O.OsobniCislo, O.Pracoviste, O.Funkce,
    O.Telefon, O.Mobil, O.EMail, O.Priznaky, K.ValidityIndex, K.DataWritten, K.KeyType, K.PlainData
  from Karty K join Osoby O on K.ID_Osoba = O.IDOsoba
  where O.ID_Uzel = @ID_Uzel and (O.Priznaky & 1) = 0 and (K.Priznaky & 1) = 0
    and not exists (select * from Archiv A where A.ID_Karta = K.IDKarta and A.DatumACas >= @MinDate)
  order by O.Prijmeni, O.Jmeno, K.Cislo
go

-- ---------------------------------------------------------------- access groups, time plans, holidays, folders

create procedure SavePristSkupina @IDPristSkupina int, @Nazev varchar(80), @HW_RidiciModul int, @Cislo int, @EZSKod int, @Prava binary(64), @ID_USR int as
begin
  declare @id int
  if (@IDPristSkupina = 0)
  begin
    insert into PristSkupiny (HW_RidiciModul, Nazev, Cislo, EZSKod, Prava) values (@HW_RidiciModul, @Nazev, @Cislo, @EZSKod, @Prava)
    if (@@Error <> 0) return -2
    set @id = scope_identity()
    insert into LogProgramu (Kod, ID_Osoba, ID_Polozka, ID_Tabulka) values (1, @ID_USR, @id, 5)
    return @id
  end
  update PristSkupiny set HW_RidiciModul = @HW_RidiciModul, Nazev = @Nazev, Cislo = @Cislo, EZSKod = @EZSKod, Prava = @Prava
  where IDPristSkupina = @IDPristSkupina
  if (@@Error <> 0) return -1
  insert into LogProgramu (Kod, ID_Osoba, ID_Polozka, ID_Tabulka) values (2, @ID_USR, @IDPristSkupina, 5)
  return @IDPristSkupina
end
go
create procedure DeletePristSkupina @IDPristSkupina int, @ID_USR int as
begin
  delete from Osoby_PristSkupiny where ID_PristSkupina = @IDPristSkupina
  delete from Uzly_PristSkupiny where Id_PristSkupina = @IDPristSkupina
  delete from PristSkupiny where IDPristSkupina = @IDPristSkupina
  if (@@Error <> 0) return -2
  insert into LogProgramu (Kod, ID_Osoba, ID_Polozka, ID_Tabulka) values (3, @ID_USR, @IDPristSkupina, 5)
  return 0
end
go
create procedure SaveOsoby_PristSkupiny @ID_Osoba int, @ID_PristSkupina int, @ID_USR int as
begin
  if not exists (select * from Osoby_PristSkupiny where ID_Osoba = @ID_Osoba and ID_PristSkupina = @ID_PristSkupina)
  begin
    insert into Osoby_PristSkupiny (ID_Osoba, ID_PristSkupina) values (@ID_Osoba, @ID_PristSkupina)
    insert into LogProgramu (Kod, ID_Osoba, ID_Polozka, ID_Tabulka) values (14, @ID_USR, @ID_Osoba, 2)
    insert into LogProgramu (Kod, ID_Osoba, ID_Polozka, ID_Tabulka) values (12, @ID_USR, @ID_PristSkupina, 5)
  end
  return 0
end
go
create procedure DeleteOsoby_PristSkupiny @ID_Osoba int, @ID_PristSkupina int, @ID_USR int as
begin
  delete from Osoby_PristSkupiny where ID_Osoba = @ID_Osoba and ID_PristSkupina = @ID_PristSkupina
  insert into LogProgramu (Kod, ID_Osoba, ID_Polozka, ID_Tabulka) values (13, @ID_USR, @ID_Osoba, 2)
  insert into LogProgramu (Kod, ID_Osoba, ID_Polozka, ID_Tabulka) values (15, @ID_USR, @ID_PristSkupina, 5)
  return 0
end
go
create procedure ReleaseOsoby_PristSkupiny @ID_Osoba int, @ID_USR int as
begin
  delete from Osoby_PristSkupiny where ID_Osoba = @ID_Osoba
  insert into LogProgramu (Kod, ID_Osoba, ID_Polozka, ID_Tabulka) values (13, @ID_USR, @ID_Osoba, 2)
  return 0
end
go
create procedure GetPristSkupiny_Osoba @Id_Osoba int as
  select ID_PristSkupina from Osoby_PristSkupiny where ID_Osoba = @Id_Osoba
go
create procedure GetUzly_PristSkupiny_Skupina @Id_PristSkupina int as
  select Id_Uzel from Uzly_PristSkupiny where Id_PristSkupina = @Id_PristSkupina
go
create procedure GetUzly_PristSkupiny_Uzel @Id_Uzel int as
  select Id_PristSkupina from Uzly_PristSkupiny where Id_Uzel = @Id_Uzel
go
create procedure SaveUzly_PristSkupiny @Id_Uzel int, @Id_PristSkupina int, @ID_USR int = 0 as
  if not exists (select * from Uzly_PristSkupiny where Id_Uzel = @Id_Uzel and Id_PristSkupina = @Id_PristSkupina)
    insert into Uzly_PristSkupiny (Id_Uzel, Id_PristSkupina) values (@Id_Uzel, @Id_PristSkupina)
go
create procedure DeleteUzly_PristSkupiny @Id_Uzel int, @Id_PristSkupina int, @ID_USR int = 0 as
  delete from Uzly_PristSkupiny where Id_Uzel = @Id_Uzel and Id_PristSkupina = @Id_PristSkupina
go
-- the folders an operator administers
create procedure GetUzly_Osoby_Osoba @IdOsoba int as
  select ID_Uzel from Uzly_Osoby where ID_Osoba = @IdOsoba
go
create procedure SaveCasovyPlan @IDCasovyPlan int, @Cislo int, @Nazev varchar(80), @Definice binary(64), @ID_USR int as
begin
  declare @id int
  if (@IDCasovyPlan = 0)
  begin
    insert into CasovePlany (Cislo, Nazev, Definice) values (@Cislo, @Nazev, @Definice)
    if (@@Error <> 0) return -2
    set @id = scope_identity()
    insert into LogProgramu (Kod, ID_Osoba, ID_Polozka, ID_Tabulka) values (1, @ID_USR, @id, 6)
    return @id
  end
  update CasovePlany set Cislo = @Cislo, Nazev = @Nazev, Definice = @Definice where IDCasovyPlan = @IDCasovyPlan
  if (@@Error <> 0) return -1
  insert into LogProgramu (Kod, ID_Osoba, ID_Polozka, ID_Tabulka) values (2, @ID_USR, @IDCasovyPlan, 6)
  return @IDCasovyPlan
end
go
create procedure DeleteCasovyPlan @IDCasovyPlan int, @ID_USR int as
begin
  delete from Uzly_CasovePlany where Id_CasovyPlan = @IDCasovyPlan
  delete from CasovePlany where IDCasovyPlan = @IDCasovyPlan
  if (@@Error <> 0) return -1
  insert into LogProgramu (Kod, ID_Osoba, ID_Polozka, ID_Tabulka) values (3, @ID_USR, @IDCasovyPlan, 6)
  return 0
end
go
create procedure GetCasovyPlan @IDCasovyPlan int as
  select Cislo, Nazev, Definice from CasovePlany where IDCasovyPlan = @IDCasovyPlan
go
create procedure GetUzly_CasovePlany_Uzel @Id_Uzel int as
  select Id_CasovyPlan from Uzly_CasovePlany where Id_Uzel = @Id_Uzel
go
-- the time plans of the folders the operator administers
create procedure GetCasovePlany_Osoba @Id_Osoba int as
  select distinct Id_CasovyPlan from Uzly_CasovePlany where Id_Uzel in (select ID_Uzel from Uzly_Osoby where ID_Osoba = @Id_Osoba)
go
create procedure SaveUzly_CasovePlany @Id_Uzel int, @Id_CasovyPlan int, @ID_USR int = 0 as
  if not exists (select * from Uzly_CasovePlany where Id_Uzel = @Id_Uzel and Id_CasovyPlan = @Id_CasovyPlan)
    insert into Uzly_CasovePlany (Id_Uzel, Id_CasovyPlan) values (@Id_Uzel, @Id_CasovyPlan)
go
create procedure DeleteUzly_CasovePlany @Id_Uzel int, @Id_CasovyPlan int, @ID_USR int = 0 as
  delete from Uzly_CasovePlany where Id_Uzel = @Id_Uzel and Id_CasovyPlan = @Id_CasovyPlan
go
create procedure SaveSvatek @IDSvatek int, @Den int, @Mesic int, @Nazev varchar(80), @ID_USR int as
begin
  declare @id int
  if (@IDSvatek = 0)
  begin
    insert into Svatky (Nazev, Mesic, Den) values (@Nazev, @Mesic, @Den)
    if (@@Error <> 0) return -2
    set @id = scope_identity()
    insert into LogProgramu (Kod, ID_Osoba, ID_Polozka, ID_Tabulka) values (1, @ID_USR, @id, 7)
    return @id
  end
  update Svatky set Den = @Den, Mesic = @Mesic, Nazev = @Nazev where IDSvatek = @IDSvatek
  if (@@Error <> 0) return -1
  insert into LogProgramu (Kod, ID_Osoba, ID_Polozka, ID_Tabulka) values (2, @ID_USR, @IDSvatek, 7)
  return @IDSvatek
end
go
create procedure DeleteSvatek @IDSvatek int, @ID_USR int as
begin
  delete from Svatky where IDSvatek = @IDSvatek
  if (@@Error <> 0) return -1
  insert into LogProgramu (Kod, ID_Osoba, ID_Polozka, ID_Tabulka) values (3, @ID_USR, @IDSvatek, 7)
  return 0
end
go

-- ---------------------------------------------------------------- controllers, modules, system and user events

create procedure SaveRidiciModul @HWRidiciModul int, @Nazev varchar(80), @Priznaky int = 0, @ID_USR int as
begin
  if exists (select * from RidiciModuly where HWRidiciModul = @HWRidiciModul)
  begin
    update RidiciModuly set Nazev = @Nazev, Priznaky = @Priznaky where HWRidiciModul = @HWRidiciModul
    if (@@Error <> 0) return -1
    insert into LogProgramu (Kod, ID_Osoba, ID_Polozka, ID_Tabulka) values (2, @ID_USR, @HWRidiciModul, 8)
    return 0
  end
  insert into RidiciModuly (HWRidiciModul, Nazev, Priznaky) values (@HWRidiciModul, @Nazev, @Priznaky)
  if (@@Error <> 0) return -1
  insert into LogProgramu (Kod, ID_Osoba, ID_Polozka, ID_Tabulka) values (1, @ID_USR, @HWRidiciModul, 8)
  return 0
end
go
create procedure DeleteRidiciModul @HWRidiciModul int, @ID_USR int as
begin
  delete from Udalosti where HW_RidiciModul = @HWRidiciModul
  delete from Osoby_PristSkupiny where ID_PristSkupina in (select IDPristSkupina from PristSkupiny where HW_RidiciModul = @HWRidiciModul)
  delete from PristSkupiny where HW_RidiciModul = @HWRidiciModul
  delete from SitoveModuly where HW_RidiciModul = @HWRidiciModul
  delete from UzivatelskeFunkce where HW_RidiciModul = @HWRidiciModul
  delete from UzivatelskeFunkce_Osoba where HW_RidiciModul = @HWRidiciModul
  delete from RidiciModuly where HWRidiciModul = @HWRidiciModul
  if (@@Error <> 0) return -7
  insert into LogProgramu (Kod, ID_Osoba, ID_Polozka, ID_Tabulka) values (3, @ID_USR, @HWRidiciModul, 8)
  return 0
end
go
create procedure SaveSitovyModul @HWSitovyModul int, @HW_RidiciModul int, @Nazev varchar(80), @Priznaky int, @ID_USR int,
  @Priznaky2 int = null, @DobaUvolneniZamku binary(1) = null, @PovoleniFunkceBzucaku bit = null, @PovoleniFunkceKancelar bit = null,
  @SN varchar(20) = null, @PlainData varbinary(max) = null, @ZapisDefinice datetime = null, @TrvaleUvolneniPlan binary(1) = null,
  @TrvaleUvolneniOdemykat bit = null, @Poradi int = null, @PozastavitOpravneniPocetPokusu int = 0,
  @PozastavitOpravneniInterval int = 0, @PozastavitOpravneniDoba int = 0 as
begin
  if (datalength(@DobaUvolneniZamku) = 0) set @DobaUvolneniZamku = null
  if (datalength(@TrvaleUvolneniPlan) = 0) set @TrvaleUvolneniPlan = null
  if exists (select * from SitoveModuly where HW_RidiciModul = @HW_RidiciModul and HWSitovyModul = @HWSitovyModul)
    update SitoveModuly set Nazev = @Nazev, Priznaky = @Priznaky, Priznaky2 = @Priznaky2, DobaUvolneniZamku = @DobaUvolneniZamku,
      PovoleniFunkceBzucaku = @PovoleniFunkceBzucaku, PovoleniFunkceKancelar = @PovoleniFunkceKancelar, SN = @SN,
      PlainData = @PlainData, ZapisDefinice = @ZapisDefinice, TrvaleUvolneniPlan = @TrvaleUvolneniPlan,
      TrvaleUvolneniOdemykat = @TrvaleUvolneniOdemykat, Poradi = @Poradi,
      PozastavitOpravneniPocetPokusu = @PozastavitOpravneniPocetPokusu, PozastavitOpravneniInterval = @PozastavitOpravneniInterval,
      PozastavitOpravneniDoba = @PozastavitOpravneniDoba
    where HWSitovyModul = @HWSitovyModul and HW_RidiciModul = @HW_RidiciModul
  else
    insert into SitoveModuly (HWSitovyModul, HW_RidiciModul, Nazev, Priznaky, Priznaky2, DobaUvolneniZamku, PovoleniFunkceBzucaku,
      PovoleniFunkceKancelar, SN, PlainData, ZapisDefinice, TrvaleUvolneniPlan, TrvaleUvolneniOdemykat, Poradi,
      PozastavitOpravneniPocetPokusu, PozastavitOpravneniInterval, PozastavitOpravneniDoba)
    values (@HWSitovyModul, @HW_RidiciModul, @Nazev, @Priznaky, @Priznaky2, @DobaUvolneniZamku, @PovoleniFunkceBzucaku,
      @PovoleniFunkceKancelar, @SN, @PlainData, @ZapisDefinice, @TrvaleUvolneniPlan, @TrvaleUvolneniOdemykat, @Poradi,
      @PozastavitOpravneniPocetPokusu, @PozastavitOpravneniInterval, @PozastavitOpravneniDoba)
  if (@@Error <> 0) return -1
  return 0
end
go
create procedure DeleteSitovyModul @HWSitovyModul int, @HW_RidiciModul int, @ID_USR int as
begin
  delete from Udalosti where HW_RidiciModul = @HW_RidiciModul and HW_SitovyModul = @HWSitovyModul
  delete from SitoveModuly where HWSitovyModul = @HWSitovyModul and HW_RidiciModul = @HW_RidiciModul
  if (@@Error <> 0) return -2
  return 0
end
go
create procedure GetUdalosti_Modul @HW_RidiciModul int, @HW_SitovyModul int as
  select HW_RidiciModul, HW_SitovyModul, KodUdalosti, Popis, Vystraha, UrovenVystrahy, Instrukce, isnull(Id_SouborAudio, 0), Priznaky
  from Udalosti where HW_RidiciModul = @HW_RidiciModul and HW_SitovyModul = @HW_SitovyModul order by KodUdalosti
go
create procedure GetUdalost @HW_RidiciModul int, @HW_SitovyModul int, @KodUdalosti int as
  select HW_RidiciModul, HW_SitovyModul, KodUdalosti, Popis, Vystraha, UrovenVystrahy, Instrukce, isnull(Id_SouborAudio, 0), Priznaky
  from Udalosti where HW_RidiciModul = @HW_RidiciModul and HW_SitovyModul = @HW_SitovyModul and KodUdalosti = @KodUdalosti
go
create procedure SaveUdalost @HW_RidiciModul int, @HW_SitovyModul int, @KodUdalosti int, @Popis varchar(80), @Vystraha varchar(80),
  @UrovenVystrahy int, @Instrukce varchar(1000) = '', @Id_SouborAudio int = null, @Priznaky int = 0 as
begin
  if exists (select * from Udalosti where HW_RidiciModul = @HW_RidiciModul and HW_SitovyModul = @HW_SitovyModul and KodUdalosti = @KodUdalosti)
    update Udalosti set Popis = @Popis, Vystraha = @Vystraha, UrovenVystrahy = @UrovenVystrahy, Instrukce = @Instrukce,
      Id_SouborAudio = @Id_SouborAudio, Priznaky = @Priznaky
    where HW_RidiciModul = @HW_RidiciModul and HW_SitovyModul = @HW_SitovyModul and KodUdalosti = @KodUdalosti
  else
    insert into Udalosti (HW_RidiciModul, HW_SitovyModul, KodUdalosti, Popis, Vystraha, UrovenVystrahy, Instrukce, Id_SouborAudio, Priznaky)
    values (@HW_RidiciModul, @HW_SitovyModul, @KodUdalosti, @Popis, @Vystraha, @UrovenVystrahy, @Instrukce, @Id_SouborAudio, @Priznaky)
  if (@@Error <> 0) return -1
  return 0
end
go
create procedure DeleteUdalost @HW_RidiciModul int, @HW_SitovyModul int, @KodUdalosti int as
begin
  delete from Udalosti where HW_RidiciModul = @HW_RidiciModul and HW_SitovyModul = @HW_SitovyModul and KodUdalosti = @KodUdalosti
  if (@@Error <> 0) return -1
  return 0
end
go
create procedure SaveUzivatelskaFunkce @HW_RidiciModul int, @KodFunkce int, @Popis varchar(80) as
begin
  if exists (select * from UzivatelskeFunkce where HW_RidiciModul = @HW_RidiciModul and KodFunkce = @KodFunkce)
    update UzivatelskeFunkce set Popis = @Popis where HW_RidiciModul = @HW_RidiciModul and KodFunkce = @KodFunkce
  else
    insert into UzivatelskeFunkce (HW_RidiciModul, KodFunkce, Popis) values (@HW_RidiciModul, @KodFunkce, @Popis)
  if (@@Error <> 0) return -1
  return 0
end
go
create procedure DeleteUzivatelskaFunkce @HW_RidiciModul int, @KodFunkce int as
begin
  delete from UzivatelskeFunkce where HW_RidiciModul = @HW_RidiciModul and KodFunkce = @KodFunkce
  if (@@Error <> 0) return -1
  return 0
end
go
create procedure GetUzivatelskaFunkce_Osoba @IdOsoba int as
  select HW_RidiciModul, KodFunkce, Nazev, Popis, Poradi, Priznak from UzivatelskeFunkce_Osoba where Id_Osoba = @IdOsoba order by Poradi
go
create procedure SaveUzivatelskaFunkce_Osoba @HW_RidiciModul int, @KodFunkce int, @Id_Osoba int, @Nazev varchar(80), @Popis varchar(255),
  @Poradi int, @Priznak int as
begin
  if exists (select * from UzivatelskeFunkce_Osoba where HW_RidiciModul = @HW_RidiciModul and KodFunkce = @KodFunkce and Id_Osoba = @Id_Osoba)
    update UzivatelskeFunkce_Osoba set Nazev = @Nazev, Popis = @Popis, Poradi = @Poradi, Priznak = @Priznak
    where HW_RidiciModul = @HW_RidiciModul and KodFunkce = @KodFunkce and Id_Osoba = @Id_Osoba
  else
    insert into UzivatelskeFunkce_Osoba (HW_RidiciModul, KodFunkce, Id_Osoba, Nazev, Popis, Poradi, Priznak)
    values (@HW_RidiciModul, @KodFunkce, @Id_Osoba, @Nazev, @Popis, @Poradi, @Priznak)
end
go
create procedure DeleteUzivatelskaFunkce_Osoba @HW_RidiciModul int, @KodFunkce int, @Id_Osoba int as
  delete from UzivatelskeFunkce_Osoba where HW_RidiciModul = @HW_RidiciModul and KodFunkce = @KodFunkce and Id_Osoba = @Id_Osoba
go
create procedure DeleteUzivatelskeFunkce_Osoba @Id_Osoba int as
  delete from UzivatelskeFunkce_Osoba where Id_Osoba = @Id_Osoba
go
-- how the APS server is asked to run a user function is not shown by the code: accepted, does nothing
create procedure ExecuteUzivatelskaFunkce_Osoba @IdOsoba int, @HW_RidiciModul int, @KodFunkce int as
  return 0
go

-- ---------------------------------------------------------------- areas and their readers

create procedure SaveOblast @IDOblast int, @Nazev varchar(80), @Zkratka varchar(20), @BarvaPopredi varchar(20), @BarvaPozadi varchar(20), @Priznaky int as
begin
  if (@IDOblast = 0)
  begin
    insert into Oblasti (Nazev, Zkratka, BarvaPopredi, BarvaPozadi, Priznaky) values (@Nazev, @Zkratka, @BarvaPopredi, @BarvaPozadi, @Priznaky)
    if (@@Error <> 0) return -2
    return scope_identity()
  end
  update Oblasti set Nazev = @Nazev, Zkratka = @Zkratka, BarvaPopredi = @BarvaPopredi, BarvaPozadi = @BarvaPozadi, Priznaky = @Priznaky
  where IDOblast = @IDOblast
  if (@@Error <> 0) return -1
  return @IDOblast
end
go
create procedure DeleteOblast @IDOblast int as
begin
  delete from OblastiCtecky where ID_Oblast = @IDOblast
  delete from OblastiOsoby where ID_Oblast = @IDOblast
  delete from Oblasti where IDOblast = @IDOblast
  if (@@Error <> 0) return -1
  return 0
end
go
create procedure SaveOblastiCtecky @ID_Oblast int, @HW_RidiciModul int, @HW_SitovyModul int, @Duvod int = null, @Priznaky int = 0 as
begin
  if exists (select * from OblastiCtecky where ID_Oblast = @ID_Oblast and HW_RidiciModul = @HW_RidiciModul and HW_SitovyModul = @HW_SitovyModul
    and isnull(Duvod, -1) = isnull(@Duvod, -1))
    update OblastiCtecky set Priznaky = @Priznaky where ID_Oblast = @ID_Oblast and HW_RidiciModul = @HW_RidiciModul
      and HW_SitovyModul = @HW_SitovyModul and isnull(Duvod, -1) = isnull(@Duvod, -1)
  else
    insert into OblastiCtecky (ID_Oblast, HW_RidiciModul, HW_SitovyModul, Duvod, Priznaky) values (@ID_Oblast, @HW_RidiciModul, @HW_SitovyModul, @Duvod, @Priznaky)
  if (@@Error <> 0) return -1
  return 0
end
go
create procedure DeleteOblastiCtecky @ID_Oblast int, @HW_RidiciModul int, @HW_SitovyModul int, @Duvod int = null, @Priznaky int = 0 as
begin
  delete from OblastiCtecky where ID_Oblast = @ID_Oblast and HW_RidiciModul = @HW_RidiciModul and HW_SitovyModul = @HW_SitovyModul
    and isnull(Duvod, -1) = isnull(@Duvod, -1)
  if (@@Error <> 0) return -1
  return 0
end
go

-- ---------------------------------------------------------------- cameras

create procedure SaveKamera @ID_USR int, @IdKamera int, @Nazev varchar(80), @Poznamka varchar(255), @OdkazObrazek varchar(1000),
  @Odkaz varchar(1000), @Jmeno varchar(80), @Heslo varchar(80), @Priznaky int, @RequestTimeout int as
begin
  if (@IdKamera = 0)
  begin
    insert into Kamera (Nazev, Poznamka, OdkazObrazek, Odkaz, Jmeno, Heslo, Priznaky, RequestTimeout)
    values (@Nazev, @Poznamka, @OdkazObrazek, @Odkaz, @Jmeno, @Heslo, @Priznaky, @RequestTimeout)
    if (@@Error <> 0) return -2
    return scope_identity()
  end
  update Kamera set Nazev = @Nazev, Poznamka = @Poznamka, OdkazObrazek = @OdkazObrazek, Odkaz = @Odkaz, Jmeno = @Jmeno,
    Heslo = @Heslo, Priznaky = @Priznaky, RequestTimeout = @RequestTimeout where IdKamera = @IdKamera
  if (@@Error <> 0) return -1
  return @IdKamera
end
go
-- cameras and rules keep their rows (flag 0x01) for the images already taken
create procedure DeleteKamera @ID_USR int, @IdKamera int as
begin
  update Kamera set Priznaky = Priznaky | 1 where IdKamera = @IdKamera
  delete from Uzly_Kamera where Id_Kamera = @IdKamera
  delete from PracovisteObsluhy_Kamera where Id_Kamera = @IdKamera
end
go
create procedure SaveKameraPravidlo @ID_USR int, @IdKameraPravidlo int, @Nazev varchar(80), @Poznamka varchar(255), @Id_Kamera int,
  @HW_SitovyModul int, @HW_RidiciModul int, @KodUdalosti int, @Zpozdeni int, @Priznaky int as
begin
  if (@IdKameraPravidlo = 0)
  begin
    insert into KameraPravidlo (Nazev, Poznamka, Id_Kamera, HW_SitovyModul, HW_RidiciModul, KodUdalosti, Zpozdeni, Priznaky)
    values (@Nazev, @Poznamka, @Id_Kamera, @HW_SitovyModul, @HW_RidiciModul, @KodUdalosti, @Zpozdeni, @Priznaky)
    if (@@Error <> 0) return -2
    return scope_identity()
  end
  update KameraPravidlo set Nazev = @Nazev, Poznamka = @Poznamka, Id_Kamera = @Id_Kamera, HW_SitovyModul = @HW_SitovyModul,
    HW_RidiciModul = @HW_RidiciModul, KodUdalosti = @KodUdalosti, Zpozdeni = @Zpozdeni, Priznaky = @Priznaky
  where IdKameraPravidlo = @IdKameraPravidlo
  if (@@Error <> 0) return -1
  return @IdKameraPravidlo
end
go
create procedure DeleteKameraPravidlo @ID_USR int, @IdKameraPravidlo int as
  update KameraPravidlo set Priznaky = Priznaky | 1 where IdKameraPravidlo = @IdKameraPravidlo
go
create procedure SaveUzly_Kamera @ID_USR int, @IdKamera int, @IdUzel int as
  if not exists (select * from Uzly_Kamera where Id_Uzel = @IdUzel and Id_Kamera = @IdKamera)
    insert into Uzly_Kamera (Id_Uzel, Id_Kamera) values (@IdUzel, @IdKamera)
go
create procedure DeleteUzly_Kamera @ID_USR int, @IdKamera int, @IdUzel int as
  delete from Uzly_Kamera where Id_Uzel = @IdUzel and Id_Kamera = @IdKamera
go
create procedure SavePracovisteObsluhy_Kamera @ID_USR int, @IdKamera int, @IdPracovisteObsluhy int as
  if not exists (select * from PracovisteObsluhy_Kamera where Id_PracovisteObsluhy = @IdPracovisteObsluhy and Id_Kamera = @IdKamera)
    insert into PracovisteObsluhy_Kamera (Id_PracovisteObsluhy, Id_Kamera) values (@IdPracovisteObsluhy, @IdKamera)
go
create procedure DeletePracovisteObsluhy_Kamera @ID_USR int, @IdKamera int, @IdPracovisteObsluhy int as
  delete from PracovisteObsluhy_Kamera where Id_PracovisteObsluhy = @IdPracovisteObsluhy and Id_Kamera = @IdKamera
go
create procedure GetKameraUzlyIds @IdKamera int as
  select Id_Uzel from Uzly_Kamera where Id_Kamera = @IdKamera
go
create procedure GetKameraPracovisteIds @IdKamera int as
  select Id_PracovisteObsluhy from PracovisteObsluhy_Kamera where Id_Kamera = @IdKamera
go

-- ---------------------------------------------------------------- events archive

-- an event read from a controller: the card code finds its card and person; returns the person id (0 for none)
create procedure InsertArchiv @HWRidiciModul int, @HWSitovyModul int, @KodKarty varchar(16), @KodUdalosti int, @Duvod int, @DatumACas datetime as
begin
  declare @ID_Osoba int, @ID_Karta int
  if (@KodKarty <> '')
    select @ID_Karta = IDKarta, @ID_Osoba = ID_Osoba from Karty where Kod = @KodKarty and (Priznaky & 1) = 0
  insert into Archiv (ID_Osoba, ID_Karta, HWRidiciModul, HWSitovyModul, KodKarty, KodUdalosti, Duvod, DatumACas)
  values (@ID_Osoba, @ID_Karta, @HWRidiciModul, @HWSitovyModul, @KodKarty, @KodUdalosti, @Duvod, @DatumACas)
  if (@@Error <> 0) return -1
  return isnull(@ID_Osoba, 0)
end
go
-- the same, stamped with the server's time
create procedure InsertArchiv2 @HWRidiciModul int, @HWSitovyModul int, @KodKarty varchar(16), @KodUdalosti int, @Duvod int as
begin
  declare @now datetime, @r int
  set @now = getdate()
  exec @r = InsertArchiv @HWRidiciModul, @HWSitovyModul, @KodKarty, @KodUdalosti, @Duvod, @now
  return @r
end
go
-- a visit (card lent to or taken back from a visitor) written by the program itself: module 252
create procedure SaveNavstevaIntoArchiv @ID_Osoba int, @ID_Karta int, @HWRidiciModul int, @KodKarty varchar(16), @KodUdalosti int,
  @Duvod int, @Poznamka varchar(255) as
begin
  insert into Archiv (ID_Osoba, ID_Karta, HWRidiciModul, HWSitovyModul, KodKarty, KodUdalosti, Duvod, DatumACas, Poznamka)
  values (@ID_Osoba, @ID_Karta, @HWRidiciModul, 252, @KodKarty, @KodUdalosti, @Duvod, getdate(), @Poznamka)
  if (@@Error <> 0) return -1
  return 0
end
go
create procedure GetUdalostSPopisy @IDEvent bigint as
  select isnull(A.ID_Osoba, 0), O.Prijmeni, O.Jmeno, O.Titul, isnull(A.ID_Karta, 0), isnull(K.Cislo, ''), isnull(A.KodKarty, ''),
    isnull(A.HWSitovyModul, 0), isnull(S.Nazev, ''), isnull(A.KodUdalosti, 0), isnull(A.Duvod, 0), A.DatumACas, isnull(A.Poznamka, ''),
    isnull(U.Popis, ''), isnull(U.UrovenVystrahy, 0), isnull(R.Nazev, ''), isnull(A.HWRidiciModul, 0), A.IDUdalost, O.OsobniCislo
  from Archiv A
    left join Udalosti U on A.KodUdalosti = U.KodUdalosti and A.HWRidiciModul = U.HW_RidiciModul and A.HWSitovyModul = U.HW_SitovyModul
    left join SitoveModuly S on A.HWSitovyModul = S.HWSitovyModul and A.HWRidiciModul = S.HW_RidiciModul
    left join Osoby O on A.ID_Osoba = O.IDOsoba
    left join Karty K on A.ID_Karta = K.IDKarta
    left join RidiciModuly R on A.HWRidiciModul = R.HWRidiciModul
  where A.IDUdalost = @IDEvent
go
create procedure GetUdalostiPotvrzeni_Udalost @Id_Udalost bigint as
  select IdUdalostiPotvrzeni, Id_Udalost, Id_Osoba, DatumACas, Popis, Priznaky, Potvrzeno from UdalostiPotvrzeni
  where Id_Udalost = @Id_Udalost order by IdUdalostiPotvrzeni
go

create procedure GetUdalostiPotvrzeniDetail @IdUdalostiPotvrzeni int as
  select A.IDUdalost, isnull(A.ID_Osoba, 0), isnull(A.ID_Karta, 0), isnull(A.HWSitovyModul, -1), isnull(A.HWRidiciModul, -1),
    isnull(A.KodUdalosti, -1), isnull(A.Duvod, 0), isnull(A.DatumACas, getdate()), isnull(A.Poznamka, ''), isnull(A.KodKarty, ''),
    dbo.ImagesCount(A.IDUdalost), isnull(U.Popis, ''), isnull(U.Vystraha, ''), isnull(U.UrovenVystrahy, 0), isnull(U.Instrukce, ''),
    isnull(U.Id_SouborAudio, 0), isnull(U.Priznaky, 0), isnull(R.Nazev, ''), isnull(S.Nazev, ''), isnull(K.Cislo, ''),
    O.Prijmeni + ' ' + O.Jmeno, dbo.ConfirmationsCount(A.IDUdalost)
  from UdalostiPotvrzeni P join Archiv A on P.Id_Udalost = A.IDUdalost
    left join Udalosti U on A.KodUdalosti = U.KodUdalosti and A.HWRidiciModul = U.HW_RidiciModul and A.HWSitovyModul = U.HW_SitovyModul
    left join SitoveModuly S on A.HWSitovyModul = S.HWSitovyModul and A.HWRidiciModul = S.HW_RidiciModul
    left join Osoby O on A.ID_Osoba = O.IDOsoba
    left join Karty K on A.ID_Karta = K.IDKarta
    left join RidiciModuly R on A.HWRidiciModul = R.HWRidiciModul
  where P.IdUdalostiPotvrzeni = @IdUdalostiPotvrzeni
go
-- an operator confirms an event that asked for it
create procedure SaveUdalostiPotvrzeni @IdUdalostiPotvrzeni int, @Id_Osoba int, @Popis varchar(1000), @Priznak int as
  update UdalostiPotvrzeni set Id_Osoba = @Id_Osoba, Popis = @Popis, Priznaky = @Priznak, DatumACas = getdate(), Potvrzeno = 1
  where IdUdalostiPotvrzeni = @IdUdalostiPotvrzeni
go

-- ---------------------------------------------------------------- files (sounds of system events and the like), portraits, GDPR

create procedure GetSoubory @Id_TypSouboru int, @IncludeData int = 1 as
  select IdSoubor, Id_TypSouboru, Nazev, Pripona, case when @IncludeData = 1 then Data else null end, Priznaky
  from Soubor where Id_TypSouboru = @Id_TypSouboru order by Nazev
go
create procedure GetSoubor @IdSoubor int as
  select IdSoubor, Id_TypSouboru, Nazev, Pripona, Data, Priznaky from Soubor where IdSoubor = @IdSoubor
go
create procedure SaveSoubor @IdSoubor int, @Id_TypSouboru int, @Nazev varchar(255), @Pripona varchar(20), @Data varbinary(max), @Priznaky int as
begin
  if (@IdSoubor = 0)
  begin
    insert into Soubor (Id_TypSouboru, Nazev, Pripona, Data, Priznaky) values (@Id_TypSouboru, @Nazev, @Pripona, @Data, @Priznaky)
    return scope_identity()
  end
  update Soubor set Id_TypSouboru = @Id_TypSouboru, Nazev = @Nazev, Pripona = @Pripona, Data = @Data, Priznaky = @Priznaky where IdSoubor = @IdSoubor
  return @IdSoubor
end
go
create procedure SaveSoubor_BezDat @IdSoubor int, @Id_TypSouboru int, @Nazev varchar(255), @Pripona varchar(20), @Priznaky int as
begin
  if (@IdSoubor = 0)
  begin
    insert into Soubor (Id_TypSouboru, Nazev, Pripona, Priznaky) values (@Id_TypSouboru, @Nazev, @Pripona, @Priznaky)
    return scope_identity()
  end
  update Soubor set Id_TypSouboru = @Id_TypSouboru, Nazev = @Nazev, Pripona = @Pripona, Priznaky = @Priznaky where IdSoubor = @IdSoubor
  return @IdSoubor
end
go
create procedure DeleteSoubor @IdSoubor int as
begin
  update Udalosti set Id_SouborAudio = null where Id_SouborAudio = @IdSoubor
  delete from Soubor where IdSoubor = @IdSoubor
end
go
create procedure LoadFotka @IDFotka int as
  select Foto from Fotky where IDFotka = @IDFotka
go
create procedure LoadIDPersonByGuid @Guid uniqueidentifier as
  select IDOsoba from Osoby where Guid = @Guid
go
create procedure SaveGDPRConsent @IDLoggedUser int, @IDOsoba int as
begin
  update Osoby set GDPR_Souhlas = getdate() where IDOsoba = @IDOsoba
  insert into LogProgramu (Kod, ID_Osoba, ID_Polozka, ID_Tabulka) values (2, @IDLoggedUser, @IDOsoba, 2)
end
go
create procedure SaveGDPREmail @IDLoggedUser int, @IDOsoba int as
begin
  update Osoby set GDPR_Email = getdate() where IDOsoba = @IDOsoba
  insert into LogProgramu (Kod, ID_Osoba, ID_Polozka, ID_Tabulka) values (2, @IDLoggedUser, @IDOsoba, 2)
end
go
-- a deleted person comes back into the folder @IdFolder
create procedure RestoreOsoba_Osoba @IdOsoba int, @IdOsobaToRestore int, @IdFolder int as
begin
  update Osoby set Priznaky = Priznaky & ~1, ID_Uzel = @IdFolder where IDOsoba = @IdOsobaToRestore
  insert into LogProgramu (Kod, ID_Osoba, ID_Polozka, ID_Tabulka) values (2, @IdOsoba, @IdOsobaToRestore, 2)
  insert into LogProgramu (Kod, ID_Osoba, ID_Polozka, ID_Tabulka) values (4, @IdOsoba, @IdFolder, 1)
end
go
-- a program's settings for one person (PersonSetting)
create procedure GetOsoba_Nastaveni @IdOsoba int, @Modul varchar(255) as
  select Hodnota from Osoba_Nastaveni where IdOsoba = @IdOsoba and Modul = @Modul
go
create procedure SetOsoba_Nastaveni @IdOsoba int, @Modul varchar(255), @Hodnota varbinary(max) as
  if exists (select * from Osoba_Nastaveni where IdOsoba = @IdOsoba and Modul = @Modul)
    update Osoba_Nastaveni set Hodnota = @Hodnota where IdOsoba = @IdOsoba and Modul = @Modul
  else
    insert into Osoba_Nastaveni (IdOsoba, Modul, Hodnota) values (@IdOsoba, @Modul, @Hodnota)
go

-- ---------------------------------------------------------------- first rows

insert into Promenne (Nazev, Hodnota, Popis) values ('Verze', 87, 'APS 400 Network Administrator')
insert into Promenne (Nazev, Hodnota, Popis) values ('DelkaKodu', 64, '')
insert into Promenne (Nazev, Hodnota, Popis) values ('PouzivatExpiraci', 0, '')
insert into Promenne (Nazev, Hodnota, Popis) values ('SmartCardsUpload', 0, '')
insert into Promenne (Nazev, Hodnota, Popis) values ('CardBytesUpload', 0, '')
insert into Promenne (Nazev, Hodnota, Popis) values ('IPPort', 10700, '')
insert into Promenne (Nazev, Hodnota, Popis) values ('IPAdresa', 0, '127.0.0.1')
insert into Promenne (Nazev, Hodnota, Popis) values ('BACKUP_PATH', 0, 'VallaFen.bak')
insert into Promenne (Nazev, Hodnota, Popis) values ('PasswordsHashed', 1, '')
insert into Promenne (Nazev, Hodnota, Popis) values ('Exit', 0, '')
insert into Promenne (Nazev, Hodnota, Popis) values ('Navstevy_Slozka', 0, '')
-- the database version the APS server last worked with (the server writes it; Llt reads it)
insert into Promenne (Nazev, Hodnota, Popis) values ('APSServerDBVersion', 87, '')
insert into Promenne (Nazev, Hodnota, Popis) values ('Key_SELC', 0, '')
insert into Promenne (Nazev, Hodnota, Popis) values ('Key_ZamekKomunikace', 0, '')
insert into Promenne (Nazev, Hodnota, Popis) values ('Key_OfficeCardTime', 0, '')
insert into Promenne (Nazev, Hodnota, Popis) values ('Key_Index0', 0, '')
insert into Promenne (Nazev, Hodnota, Popis) values ('Key_Index1', 0, '')
insert into Promenne (Nazev, Hodnota, Popis) values ('Key_Index2', 0, '')
insert into Promenne (Nazev, Hodnota, Popis) values ('Key_Index3', 0, '')
go

insert into LogTabulky (IDTabulka, Nazev, Polozka, Klic) values (0, 'System', '', '')
insert into LogTabulky (IDTabulka, Nazev, Polozka, Klic) values (1, 'Uzly', 'Nazev', 'ID_Uzel')
insert into LogTabulky (IDTabulka, Nazev, Polozka, Klic) values (2, 'Osoby', 'Prijmeni', 'ID_Osoba')
insert into LogTabulky (IDTabulka, Nazev, Polozka, Klic) values (3, 'Karty', 'Cislo', 'IDKarta')
insert into LogTabulky (IDTabulka, Nazev, Polozka, Klic) values (4, 'Duvody', 'Nazev', 'ID_Duvod')
insert into LogTabulky (IDTabulka, Nazev, Polozka, Klic) values (5, 'PristSkupiny', 'Nazev', 'ID_PristSkupina')
insert into LogTabulky (IDTabulka, Nazev, Polozka, Klic) values (6, 'CasovePlany', 'Nazev', 'IDCasovyPlan')
insert into LogTabulky (IDTabulka, Nazev, Polozka, Klic) values (7, 'Svatky', 'Nazev', 'IDSvatek')
insert into LogTabulky (IDTabulka, Nazev, Polozka, Klic) values (8, 'RidiciModuly', 'Nazev', 'HWAdresa')
go
insert into LogOperace (Kod, Popis) values (1, 'Novy zaznam')
insert into LogOperace (Kod, Popis) values (2, 'Editace zaznamu')
insert into LogOperace (Kod, Popis) values (3, 'Smazani zaznamu')
insert into LogOperace (Kod, Popis) values (4, 'Prirazena osoba uzlu')
insert into LogOperace (Kod, Popis) values (5, 'Prirazena karta osobe')
insert into LogOperace (Kod, Popis) values (6, 'Prirazen podrizeny uzel')
insert into LogOperace (Kod, Popis) values (11, 'Odebrana karta')
insert into LogOperace (Kod, Popis) values (12, 'Prirazena pristupova skupina osoba')
insert into LogOperace (Kod, Popis) values (13, 'Odebrana pristupova skupina osobe')
insert into LogOperace (Kod, Popis) values (14, 'Prirazena osoba pristupove skupine')
insert into LogOperace (Kod, Popis) values (15, 'Odebrana osoba pristupove skupine')
insert into LogOperace (Kod, Popis) values (18, 'Zmeneno nastaveni systemu')
insert into LogOperace (Kod, Popis) values (19, 'Login')
insert into LogOperace (Kod, Popis) values (20, 'Logout')
go

-- the root folder, and the administrator: login Administrator, password admin, stored as
-- Base64(SHA1(UTF-8 password)) because PasswordsHashed is 1 (IDDatabase.Login)
insert into Uzly (ID_Uzel, Nazev) values (null, 'Firma')
insert into Osoby (ID_Uzel, LoginJmeno, LoginHeslo, Prijmeni, KlicHR1, KlicHR2, Priznaky, Opravneni, ID_Fotka)
  values (1, 'Administrator', '0DPiKuNIrrVmD8IUCuw1hQxNqZc=', 'Administrator', 0, 0, 0, 1, null)
go
-- the GDPR agent (IDDatabase.CreateGDPRAgent), the owner of anonymized records
set identity_insert Osoby on
insert into Osoby (IDOsoba, ID_Uzel, LoginJmeno, LoginHeslo, Prijmeni, KlicHR1, KlicHR2, Priznaky, Opravneni, ID_Fotka)
  values (0, null, null, null, 'anonym', 0, 0, 0, 0, null)
set identity_insert Osoby off
go
