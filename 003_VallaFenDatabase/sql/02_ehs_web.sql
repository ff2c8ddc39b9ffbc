-- VallaFen database, area 2: EHS (works, trainings, trainers, applied trainings, request permissions, contracts with
-- their members, statuses, places and workplaces), workplaces, routes, rooms (Pokoje, Mistnost), rentable items
-- (Prostredek), the web display (DR: icons, statuses, families, resources, rules, web languages), Veldadex and
-- personal documents. Runs after 003_VallaFenDatabase/sql/01_core.sql.
-- Bit 0x01 of Priznaky marks a deleted row; a deleted row stays (the ...GetIdList procedures list it under @Smazane = 1).
use VallaFen
go

-- ---------------------------------------------------------------- tables

-- the route a person was given, and when (IDDatabase.PathAssigned)
alter table Osoby add ID_Trasa int null
go
alter table Osoby add TrasaPrirazena datetime null
go

create table PracovisteObsluhy (IDPracovisteObsluhy int identity(1,1) primary key, Nazev varchar(80) not null default '',
  Popis varchar(1000) not null default '', Priznaky int not null default 0)
go
create table PracovisteObsluhy_Osoby (Id_PracovisteObsluhy int not null, Id_Osoba int not null, primary key (Id_PracovisteObsluhy, Id_Osoba))
go
create table Oblasti_PracovisteObsluhy (ID_Oblast int not null, ID_PracovisteObsluhy int not null, primary key (ID_Oblast, ID_PracovisteObsluhy))
go
create table Trasy (IDTrasa int identity(1,1) primary key, Nazev varchar(80) not null default '', Poradi int not null default 0,
  Priznaky int not null default 0)
go
create table TrasySkupiny (ID_Trasa int not null, ID_Skupina int not null, primary key (ID_Trasa, ID_Skupina))
go
create table PracovisteObsluhy_Trasy (ID_PracovisteObsluhy int not null, ID_Trasa int not null, primary key (ID_PracovisteObsluhy, ID_Trasa))
go
create table Pokoje (IDPokoj int identity(1,1) primary key, Cislo varchar(80) not null default '', Volby varchar(255) not null default '',
  FKO varchar(255) not null default '', Priznaky int not null default 0)
go
create table PokojeSkupiny (ID_Pokoj int not null, ID_PristSkupina int not null, primary key (ID_Pokoj, ID_PristSkupina))
go
create table Mistnost (IdMistnost int identity(1,1) primary key, Oznaceni varchar(80) not null default '', Poznamka varchar(1000) not null default '',
  Priznaky int not null default 0)
go
create table Mistnost_Osoba (Id_Mistnost int not null, Id_Osoba int not null, primary key (Id_Mistnost, Id_Osoba))
go
create table Mistnost_Oblast (Id_Mistnost int not null, Id_Oblast int not null, primary key (Id_Mistnost, Id_Oblast))
go
create table TypProstredku (IDTypProstredku int not null primary key, Nazev varchar(80) not null default '', Priznaky int not null default 0)
go
create table Prostredek (IDProstredek int identity(1,1) primary key, Id_TypProstredku int not null, ID_Osoba int null,
  Nazev varchar(80) not null default '', Popis varchar(1000) not null default '', Priznaky int not null default 0)
go
create table Doklad (IdDoklad int identity(1,1) primary key, Id_Osoba int not null, MRZDokladVydal varchar(3) not null default '',
  MRZDokladTyp varchar(1) not null default '', MRZDokladPodtyp varchar(1) not null default '', Cislo varchar(80) not null default '',
  MRZPrijmeni varchar(80) not null default '', MRZJmeno varchar(80) not null default '', Priznak int not null default 0)
go
create table TypDokladu (MRZIdentifikacniZnak varchar(1) not null primary key, Popis varchar(255) not null default '', Priznak int not null default 0)
go
create table DokladVydal (MRZIdentifikator varchar(3) not null primary key, Popis varchar(255) not null default '', Priznak int not null default 0)
go

create table ehsCinnost (IdCinnost int identity(1,1) primary key, Nazev varchar(255) not null default '', Popis varchar(1000) not null default '',
  Priznaky int not null default 0)
go
create table ehsSkoleni (IdSkoleni int identity(1,1) primary key, Nazev varchar(255) not null default '', Popis varchar(1000) not null default '',
  Priznaky int not null default 0, Platnost int not null default 0)
go
create table ehsSkolitel (IdSkolitel int identity(1,1) primary key, Id_Skoleni int not null, Id_Osoba int not null, DatumPlatnosti datetime not null,
  Poznamka varchar(1000) not null default '', Priznaky int not null default 0)
go
create table ehsProskoleni (IdProskoleni int identity(1,1) primary key, Id_Skoleni int not null, Id_Osoba int not null, Id_Skolitel int not null,
  DatumPlatnosti datetime not null, Poznamka varchar(1000) not null default '', Priznaky int not null default 0)
go
create table ehsZadavatel (IdZadavatel int identity(1,1) primary key, Id_Cinnost int not null, Id_Osoba int not null, DatumPlatnosti datetime not null,
  Poznamka varchar(1000) not null default '', Priznaky int not null default 0)
go
create table ehsNavsteva (IdNavsteva int identity(1,1) primary key, Id_OdpovednaOsoba int not null, Id_Uzel int null, Id_Trasa int not null default 0,
  Id_Zadavatel int not null, DatumZahajeni datetime not null, DatumUkonceni datetime not null, Nazev varchar(255) not null default '',
  Misto varchar(255) not null default '', Poznamka varchar(1000) not null default '', Priznaky int not null default 0,
  ID_MailStarted int null, ID_MailNearEnd int null, ID_MailEnded int null, ID_MailExpired int null, ID_MailCreated int null)
go
create table ehsNavsteva_Osoba (Id_Navsteva int not null, Id_Osoba int not null, DatumZahajeni datetime not null, DatumUkonceni datetime not null,
  Poznamka varchar(1000) not null default '', Priznaky int not null default 0, primary key (Id_Navsteva, Id_Osoba))
go
create table ehsNavsteva_NavstevaStav (IdNavsteva_NavstevaStav int identity(1,1) primary key, Id_Navsteva int not null, Id_Osoba int not null,
  Id_Stav int not null, DatumACas datetime not null, Poznamka varchar(1000) not null default '', Priznaky int not null default 0)
go
create table ehsNavsteva_PracovisteObsluhy (Id_Navsteva int not null, Id_PracovisteObsluhy int not null, primary key (Id_Navsteva, Id_PracovisteObsluhy))
go
create table ehsCinnost_Navsteva (Id_Cinnost int not null, Id_Navsteva int not null, primary key (Id_Cinnost, Id_Navsteva))
go
create table ehsCinnost_Skoleni (Id_Cinnost int not null, Id_Skoleni int not null, primary key (Id_Cinnost, Id_Skoleni))
go
create table ehsCinnost_Uzel (Id_Cinnost int not null, Id_Uzel int not null, primary key (Id_Cinnost, Id_Uzel))
go
create table ehsMisto (IDMisto int identity(1,1) primary key, Nazev varchar(255) not null default '', Popis varchar(1000) not null default '',
  Priznaky int not null default 0)
go
create table ehsMisto_Osoba (Id_Misto int not null, Id_Osoba int not null, primary key (Id_Misto, Id_Osoba))
go
create table ehsNavsteva_Misto (Id_Navsteva int not null, Id_Misto int not null, primary key (Id_Navsteva, Id_Misto))
go

-- web display: Flag 0x02 marks the system icons and statuses (DRIcon.FlagSystem)
create table DisplayIcon (IDDisplayIcon int identity(1,1) primary key, Name varchar(80) not null default '', Ordering int not null default 0,
  Picture varbinary(max) not null, Flag int not null default 0)
go
create table DisplayStatus (IDDisplayStatus int identity(1,1) primary key, DisplayName varchar(80) not null default '',
  Description varchar(1000) not null default '', IDDisplayIcon int null, Ordering int not null default 0, Flag int not null default 0)
go
create table DisplayResourceFamily (IDDisplayResourceFamily int identity(1,1) primary key, DisplayName varchar(80) not null default '',
  Description varchar(1000) not null default '', Ordering int not null default 0)
go
create table DisplayResource (IDDisplayResource int identity(1,1) primary key, IDDisplayResourceFamily int not null, IDSystem int not null,
  IDModule int not null, IDResourceType int not null, Number int not null, DisplayName varchar(80) not null default '',
  Description varchar(1000) not null default '', Ordering int not null default 0)
go
-- the status shown for a value of the resource, and the user function run from it
create table DisplayRule (IDDisplayResource int not null, Value int not null, IDDisplayStatus int null, FN_IDSystem int null, FN_Kod int null,
  primary key (IDDisplayResource, Value))
go
create table DisplayResource_Osoba (ID_Osoba int not null, ID_DisplayResource int not null, primary key (ID_Osoba, ID_DisplayResource))
go
create table WebLanguage (IDWebLanguage int not null primary key, Shortcut varchar(10) not null, Name varchar(80) not null,
  ShortcutLanguageDefinition varchar(20) not null)
go

create table veldadexBuildings (IdBuilding int identity(1,1) primary key, VeldadexBuildingId varchar(80) not null default '',
  Priznaky int not null default 0, Platnost bit not null default 0, Nazev varchar(80) not null default '')
go
create table veldadexSourceArea (IdSourceArea int identity(1,1) primary key, Name varchar(80) not null default '', BuildingId int not null,
  VeldadexAreaId varchar(80) not null default '', Priznaky int not null default 0, Platnost bit not null default 0)
go
create table veldadexRules (IdRule int identity(1,1) primary key, Name varchar(80) not null default '', SourceAreaId int not null,
  Direction varchar(20) null, Priznaky int not null default 0, Platnost int not null default 0, DestinationAreaId int null)
go
create table veldadexRulesPravidlo (IdVeldadexRulePravidlo int identity(1,1) primary key, Nazev varchar(80) not null default '',
  Poznamka varchar(1000) not null default '', Id_Rule int not null, HW_SitovyModul int not null, HW_RidiciModul int not null,
  KodUdalosti int not null, Priznaky int not null default 0, Id_Uzel int null, Zpozdeni int not null default 0, KodKlavesy int null)
go

-- ---------------------------------------------------------------- EHS works, trainings, trainers, applied trainings, request permissions

create procedure ehsLoadCinnost @IdCinnost int as
  select Nazev, Popis, Priznaky from ehsCinnost where IdCinnost = @IdCinnost
go
create procedure ehsSaveCinnost @IdCinnost int, @Nazev varchar(255), @Popis varchar(1000), @Priznaky int, @ID_USR int as
begin
  if (@IdCinnost = 0)
  begin
    insert into ehsCinnost (Nazev, Popis, Priznaky) values (@Nazev, @Popis, @Priznaky)
    if (@@Error <> 0) return -2
    return scope_identity()
  end
  update ehsCinnost set Nazev = @Nazev, Popis = @Popis, Priznaky = @Priznaky where IdCinnost = @IdCinnost
  if (@@Error <> 0) return -1
  return @IdCinnost
end
go
create procedure ehsDeleteCinnost @IdCinnost int, @ID_USR int as
  update ehsCinnost set Priznaky = Priznaky | 1 where IdCinnost = @IdCinnost
go
create procedure ehsGetListIdCinnost @Smazane int, @ID_USR int as
  select IdCinnost from ehsCinnost where (Priznaky & 1) = @Smazane order by Nazev
go
create procedure ehsLoadSkoleni @IdSkoleni int as
  select Nazev, Popis, Priznaky, Platnost from ehsSkoleni where IdSkoleni = @IdSkoleni
go
create procedure ehsSaveSkoleni @IdSkoleni int, @Nazev varchar(255), @Popis varchar(1000), @Priznaky int, @Platnost int, @ID_USR int as
begin
  if (@IdSkoleni = 0)
  begin
    insert into ehsSkoleni (Nazev, Popis, Priznaky, Platnost) values (@Nazev, @Popis, @Priznaky, @Platnost)
    if (@@Error <> 0) return -2
    return scope_identity()
  end
  update ehsSkoleni set Nazev = @Nazev, Popis = @Popis, Priznaky = @Priznaky, Platnost = @Platnost where IdSkoleni = @IdSkoleni
  if (@@Error <> 0) return -1
  return @IdSkoleni
end
go
create procedure ehsDeleteSkoleni @IdSkoleni int, @ID_USR int as
  update ehsSkoleni set Priznaky = Priznaky | 1 where IdSkoleni = @IdSkoleni
go
create procedure ehsGetListIdSkoleni @Smazane int, @ID_USR int as
  select IdSkoleni from ehsSkoleni where (Priznaky & 1) = @Smazane order by Nazev
go
create procedure ehsLoadSkolitel @IdSkolitel int as
  select Id_Skoleni, Id_Osoba, DatumPlatnosti, Poznamka, Priznaky from ehsSkolitel where IdSkolitel = @IdSkolitel
go
create procedure ehsSaveSkolitel @IdSkolitel int, @Id_Skoleni int, @Id_Osoba int, @DatumPlatnosti datetime, @Poznamka varchar(1000),
  @Priznaky int, @ID_USR int as
begin
  if (@IdSkolitel = 0)
  begin
    insert into ehsSkolitel (Id_Skoleni, Id_Osoba, DatumPlatnosti, Poznamka, Priznaky) values (@Id_Skoleni, @Id_Osoba, @DatumPlatnosti, @Poznamka, @Priznaky)
    if (@@Error <> 0) return -2
    return scope_identity()
  end
  update ehsSkolitel set Id_Skoleni = @Id_Skoleni, Id_Osoba = @Id_Osoba, DatumPlatnosti = @DatumPlatnosti, Poznamka = @Poznamka,
    Priznaky = @Priznaky where IdSkolitel = @IdSkolitel
  if (@@Error <> 0) return -1
  return @IdSkolitel
end
go
create procedure ehsDeleteSkolitel @IdSkolitel int, @ID_USR int as
  update ehsSkolitel set Priznaky = Priznaky | 1 where IdSkolitel = @IdSkolitel
go
create procedure ehsGetListIdSkolitel @Smazane int, @ID_USR int as
  select IdSkolitel from ehsSkolitel where (Priznaky & 1) = @Smazane
go
-- @PouzeAktualni 1: only those still valid today
create procedure ehsGetListIdSkolitel_Osoba @Smazane int, @PouzeAktualni int, @Id_Osoba int as
  select IdSkolitel from ehsSkolitel where Id_Osoba = @Id_Osoba and (Priznaky & 1) = @Smazane
    and (@PouzeAktualni = 0 or DatumPlatnosti >= cast(getdate() as date))
go
create procedure ehsLoadProskoleni @IdProskoleni int as
  select Id_Skoleni, Id_Osoba, Id_Skolitel, DatumPlatnosti, Poznamka, Priznaky from ehsProskoleni where IdProskoleni = @IdProskoleni
go
create procedure ehsSaveProskoleni @IdProskoleni int, @Id_Skoleni int, @Id_Osoba int, @Id_Skolitel int, @DatumPlatnosti datetime,
  @Poznamka varchar(1000), @Priznaky int, @ID_USR int as
begin
  if (@IdProskoleni = 0)
  begin
    insert into ehsProskoleni (Id_Skoleni, Id_Osoba, Id_Skolitel, DatumPlatnosti, Poznamka, Priznaky)
      values (@Id_Skoleni, @Id_Osoba, @Id_Skolitel, @DatumPlatnosti, @Poznamka, @Priznaky)
    if (@@Error <> 0) return -2
    return scope_identity()
  end
  update ehsProskoleni set Id_Skoleni = @Id_Skoleni, Id_Osoba = @Id_Osoba, Id_Skolitel = @Id_Skolitel, DatumPlatnosti = @DatumPlatnosti,
    Poznamka = @Poznamka, Priznaky = @Priznaky where IdProskoleni = @IdProskoleni
  if (@@Error <> 0) return -1
  return @IdProskoleni
end
go
create procedure ehsDeleteProskoleni @IdProskoleni int, @ID_USR int as
  update ehsProskoleni set Priznaky = Priznaky | 1 where IdProskoleni = @IdProskoleni
go
create procedure ehsGetListIdProskoleni @Smazane int, @ID_USR int as
  select IdProskoleni from ehsProskoleni where (Priznaky & 1) = @Smazane
go
-- @Aktualni 1: only those still valid today
create procedure ehsGetListIdProskoleni_Osoba @Aktualni int, @Smazane int, @Id_Osoba int as
  select IdProskoleni from ehsProskoleni where Id_Osoba = @Id_Osoba and (Priznaky & 1) = @Smazane
    and (@Aktualni = 0 or DatumPlatnosti >= cast(getdate() as date))
go
create procedure ehsLoadZadavatel @IdZadavatel int as
  select Id_Cinnost, Id_Osoba, DatumPlatnosti, Poznamka, Priznaky from ehsZadavatel where IdZadavatel = @IdZadavatel
go
create procedure ehsSaveZadavatel @IdZadavatel int, @Id_Cinnost int, @Id_Osoba int, @DatumPlatnosti datetime, @Poznamka varchar(1000),
  @Priznaky int, @ID_USR int as
begin
  if (@IdZadavatel = 0)
  begin
    insert into ehsZadavatel (Id_Cinnost, Id_Osoba, DatumPlatnosti, Poznamka, Priznaky) values (@Id_Cinnost, @Id_Osoba, @DatumPlatnosti, @Poznamka, @Priznaky)
    if (@@Error <> 0) return -2
    return scope_identity()
  end
  update ehsZadavatel set Id_Cinnost = @Id_Cinnost, Id_Osoba = @Id_Osoba, DatumPlatnosti = @DatumPlatnosti, Poznamka = @Poznamka,
    Priznaky = @Priznaky where IdZadavatel = @IdZadavatel
  if (@@Error <> 0) return -1
  return @IdZadavatel
end
go
create procedure ehsDeleteZadavatel @IdZadavatel int, @ID_USR int as
  update ehsZadavatel set Priznaky = Priznaky | 1 where IdZadavatel = @IdZadavatel
go
create procedure ehsGetListIdZadavatel @Smazane int, @ID_USR int as
  select IdZadavatel from ehsZadavatel where (Priznaky & 1) = @Smazane
go
create procedure ehsGetListIdZadavatel_Osoba @Smazane int, @PouzeAktualni int, @Id_Osoba int as
  select IdZadavatel from ehsZadavatel where Id_Osoba = @Id_Osoba and (Priznaky & 1) = @Smazane
    and (@PouzeAktualni = 0 or DatumPlatnosti >= cast(getdate() as date))
go
-- the EHS responsible persons (person flag 0x1000)
create procedure ehsGetListIdOdpovedneOsoby @Smazane int as
  select IDOsoba from Osoby where (Priznaky & 0x1000) <> 0 and (Priznaky & 1) = @Smazane order by Prijmeni, Jmeno
go

-- the trainings a work needs, and the works of a folder
create procedure ehsSaveCinnost_Skoleni @Id_Cinnost int, @Id_Skoleni int, @ID_USR int as
  if not exists (select * from ehsCinnost_Skoleni where Id_Cinnost = @Id_Cinnost and Id_Skoleni = @Id_Skoleni)
    insert into ehsCinnost_Skoleni (Id_Cinnost, Id_Skoleni) values (@Id_Cinnost, @Id_Skoleni)
go
create procedure ehsDeleteCinnost_Skoleni @Id_Cinnost int, @Id_Skoleni int, @ID_USR int as
  delete from ehsCinnost_Skoleni where Id_Cinnost = @Id_Cinnost and Id_Skoleni = @Id_Skoleni
go
create procedure ehsLoadCinnost_Skoleni_Cinnost @Id_Cinnost int as
  select Id_Skoleni from ehsCinnost_Skoleni where Id_Cinnost = @Id_Cinnost
go
create procedure ehsSaveCinnost_Uzel @Id_Cinnost int, @Id_Uzel int, @ID_USR int as
  if not exists (select * from ehsCinnost_Uzel where Id_Cinnost = @Id_Cinnost and Id_Uzel = @Id_Uzel)
    insert into ehsCinnost_Uzel (Id_Cinnost, Id_Uzel) values (@Id_Cinnost, @Id_Uzel)
go
create procedure ehsDeleteCinnost_Uzel @Id_Cinnost int, @Id_Uzel int, @ID_USR int as
  delete from ehsCinnost_Uzel where Id_Cinnost = @Id_Cinnost and Id_Uzel = @Id_Uzel
go
create procedure ehsLoadCinnost_Uzel_Uzel @Id_Uzel int as
  select Id_Cinnost from ehsCinnost_Uzel where Id_Uzel = @Id_Uzel
go

-- ---------------------------------------------------------------- EHS contracts (visits), members, statuses, places, workplaces

create procedure ehsLoadNavsteva @IdNavsteva int as
  select Id_OdpovednaOsoba, Id_Uzel, Id_Trasa, Id_Zadavatel, DatumZahajeni, DatumUkonceni, Nazev, Misto, Poznamka, Priznaky,
    ID_MailStarted, ID_MailNearEnd, ID_MailEnded, ID_MailExpired, ID_MailCreated
  from ehsNavsteva where IdNavsteva = @IdNavsteva
go
create procedure ehsSaveNavsteva @IdNavsteva int, @Id_OdpovednaOsoba int, @Id_Uzel int, @Id_Trasa int, @Id_Zadavatel int,
  @DatumZahajeni datetime, @DatumUkonceni datetime, @Nazev varchar(255), @Misto varchar(255), @Poznamka varchar(1000), @Priznaky int,
  @ID_USR int, @ID_MailStarted int = null, @ID_MailNearEnd int = null, @ID_MailEnded int = null, @ID_MailExpired int = null,
  @ID_MailCreated int = null as
begin
  if (@Id_Uzel = 0) set @Id_Uzel = null
  if (@IdNavsteva = 0)
  begin
    insert into ehsNavsteva (Id_OdpovednaOsoba, Id_Uzel, Id_Trasa, Id_Zadavatel, DatumZahajeni, DatumUkonceni, Nazev, Misto, Poznamka, Priznaky,
      ID_MailStarted, ID_MailNearEnd, ID_MailEnded, ID_MailExpired, ID_MailCreated)
    values (@Id_OdpovednaOsoba, @Id_Uzel, @Id_Trasa, @Id_Zadavatel, @DatumZahajeni, @DatumUkonceni, @Nazev, @Misto, @Poznamka, @Priznaky,
      @ID_MailStarted, @ID_MailNearEnd, @ID_MailEnded, @ID_MailExpired, @ID_MailCreated)
    if (@@Error <> 0) return -2
    return scope_identity()
  end
  update ehsNavsteva set Id_OdpovednaOsoba = @Id_OdpovednaOsoba, Id_Uzel = @Id_Uzel, Id_Trasa = @Id_Trasa, Id_Zadavatel = @Id_Zadavatel,
    DatumZahajeni = @DatumZahajeni, DatumUkonceni = @DatumUkonceni, Nazev = @Nazev, Misto = @Misto, Poznamka = @Poznamka, Priznaky = @Priznaky,
    ID_MailStarted = @ID_MailStarted, ID_MailNearEnd = @ID_MailNearEnd, ID_MailEnded = @ID_MailEnded, ID_MailExpired = @ID_MailExpired,
    ID_MailCreated = @ID_MailCreated
  where IdNavsteva = @IdNavsteva
  if (@@Error <> 0) return -1
  return @IdNavsteva
end
go
create procedure ehsDeleteNavsteva @IdNavsteva int, @ID_USR int as
  update ehsNavsteva set Priznaky = Priznaky | 1 where IdNavsteva = @IdNavsteva
go
-- @Otevrene 1: only the contracts not closed (flag 0x02)
create procedure ehsGetListIdNavsteva @Smazane int, @Otevrene int, @ID_USR int as
  select IdNavsteva from ehsNavsteva where (Priznaky & 1) = @Smazane and (@Otevrene = 0 or (Priznaky & 2) = 0)
  order by DatumZahajeni, IdNavsteva
go
create procedure ehsLoadNavsteva_Osoba @Id_Navsteva int, @Id_Osoba int as
  select DatumZahajeni, DatumUkonceni, Poznamka, Priznaky from ehsNavsteva_Osoba where Id_Navsteva = @Id_Navsteva and Id_Osoba = @Id_Osoba
go
create procedure ehsSaveNavsteva_Osoba @Id_Navsteva int, @Id_Osoba int, @DatumZahajeni datetime, @DatumUkonceni datetime, @Poznamka varchar(1000),
  @Priznaky int, @ID_USR int as
begin
  if exists (select * from ehsNavsteva_Osoba where Id_Navsteva = @Id_Navsteva and Id_Osoba = @Id_Osoba)
    update ehsNavsteva_Osoba set DatumZahajeni = @DatumZahajeni, DatumUkonceni = @DatumUkonceni, Poznamka = @Poznamka, Priznaky = @Priznaky
    where Id_Navsteva = @Id_Navsteva and Id_Osoba = @Id_Osoba
  else
    insert into ehsNavsteva_Osoba (Id_Navsteva, Id_Osoba, DatumZahajeni, DatumUkonceni, Poznamka, Priznaky)
    values (@Id_Navsteva, @Id_Osoba, @DatumZahajeni, @DatumUkonceni, @Poznamka, @Priznaky)
  if (@@Error <> 0) return -1
  return 0
end
go
create procedure ehsDeleteNavsteva_Osoba @Id_Navsteva int, @Id_Osoba int, @ID_USR int as
  update ehsNavsteva_Osoba set Priznaky = Priznaky | 1 where Id_Navsteva = @Id_Navsteva and Id_Osoba = @Id_Osoba
go
create procedure ehsGetRelaceId_Navsteva_Id_Osoba @Smazane int, @ID_USR int as
  select Id_Navsteva, Id_Osoba from ehsNavsteva_Osoba where (Priznaky & 1) = @Smazane
go
create procedure ehsGetRelaceId_Navsteva_Id_Osoba_Id_Navsteva @Smazane int, @Id_Navsteva int, @ID_USR int as
  select Id_Navsteva, Id_Osoba from ehsNavsteva_Osoba where Id_Navsteva = @Id_Navsteva and (Priznaky & 1) = @Smazane
go
-- the person's memberships in force now, of contracts neither deleted nor closed
create procedure ehsGetListEhsNavsteva_Osoba_ActiveIdOsoba @Id_Osoba int as
  select M.Id_Navsteva, M.Id_Osoba, M.DatumZahajeni, M.DatumUkonceni, M.Poznamka, M.Priznaky
  from ehsNavsteva_Osoba M join ehsNavsteva N on M.Id_Navsteva = N.IdNavsteva
  where M.Id_Osoba = @Id_Osoba and (M.Priznaky & 1) = 0 and (N.Priznaky & 3) = 0
    and M.DatumZahajeni <= getdate() and M.DatumUkonceni >= cast(getdate() as date)
go
create procedure ehsLoadNavsteva_NavstevaStav @IdNavsteva_NavstevaStav int as
  select Id_Navsteva, Id_Osoba, Id_Stav, DatumACas, Poznamka, Priznaky from ehsNavsteva_NavstevaStav
  where IdNavsteva_NavstevaStav = @IdNavsteva_NavstevaStav
go
create procedure ehsSaveNavsteva_NavstevaStav @IdNavsteva_NavstevaStav int, @Id_Navsteva int, @Id_Osoba int, @Id_Stav int, @DatumACas datetime,
  @Poznamka varchar(1000), @Priznaky int, @ID_USR int as
begin
  if (@IdNavsteva_NavstevaStav = 0)
  begin
    insert into ehsNavsteva_NavstevaStav (Id_Navsteva, Id_Osoba, Id_Stav, DatumACas, Poznamka, Priznaky)
      values (@Id_Navsteva, @Id_Osoba, @Id_Stav, @DatumACas, @Poznamka, @Priznaky)
    if (@@Error <> 0) return -2
    return scope_identity()
  end
  update ehsNavsteva_NavstevaStav set Id_Navsteva = @Id_Navsteva, Id_Osoba = @Id_Osoba, Id_Stav = @Id_Stav, DatumACas = @DatumACas,
    Poznamka = @Poznamka, Priznaky = @Priznaky where IdNavsteva_NavstevaStav = @IdNavsteva_NavstevaStav
  if (@@Error <> 0) return -1
  return @IdNavsteva_NavstevaStav
end
go
create procedure ehsDeleteNavsteva_NavstevaStav @IdNavsteva_NavstevaStav int, @ID_USR int as
  update ehsNavsteva_NavstevaStav set Priznaky = Priznaky | 1 where IdNavsteva_NavstevaStav = @IdNavsteva_NavstevaStav
go
create procedure ehsGetListIdNavsteva_NavstevaStav @Smazane int, @ID_USR int as
  select IdNavsteva_NavstevaStav from ehsNavsteva_NavstevaStav where (Priznaky & 1) = @Smazane order by DatumACas, IdNavsteva_NavstevaStav
go
create procedure ehsGetListIdNavsteva_NavstevaStav_Navsteva @IdNavsteva int, @Smazane int, @ID_USR int as
  select IdNavsteva_NavstevaStav from ehsNavsteva_NavstevaStav where Id_Navsteva = @IdNavsteva and (Priznaky & 1) = @Smazane
  order by DatumACas, IdNavsteva_NavstevaStav
go
create procedure ehsSaveCinnost_Navsteva @Id_Cinnost int, @Id_Navsteva int, @ID_USR int as
  if not exists (select * from ehsCinnost_Navsteva where Id_Cinnost = @Id_Cinnost and Id_Navsteva = @Id_Navsteva)
    insert into ehsCinnost_Navsteva (Id_Cinnost, Id_Navsteva) values (@Id_Cinnost, @Id_Navsteva)
go
create procedure ehsDeleteCinnost_Navsteva @Id_Cinnost int, @Id_Navsteva int, @ID_USR int as
  delete from ehsCinnost_Navsteva where Id_Cinnost = @Id_Cinnost and Id_Navsteva = @Id_Navsteva
go
create procedure ehsLoadCinnost_Navsteva_Navsteva @Id_Navsteva int as
  select Id_Cinnost, Id_Navsteva from ehsCinnost_Navsteva where Id_Navsteva = @Id_Navsteva
go
create procedure ehsSaveNavsteva_PracovisteObsluhy @Id_Navsteva int, @Id_PracovisteObsluhy int, @ID_USR int as
  if not exists (select * from ehsNavsteva_PracovisteObsluhy where Id_Navsteva = @Id_Navsteva and Id_PracovisteObsluhy = @Id_PracovisteObsluhy)
    insert into ehsNavsteva_PracovisteObsluhy (Id_Navsteva, Id_PracovisteObsluhy) values (@Id_Navsteva, @Id_PracovisteObsluhy)
go
create procedure ehsDeleteNavsteva_PracovisteObsluhy @Id_Navsteva int, @Id_PracovisteObsluhy int, @ID_USR int as
  delete from ehsNavsteva_PracovisteObsluhy where Id_Navsteva = @Id_Navsteva and Id_PracovisteObsluhy = @Id_PracovisteObsluhy
go
create procedure ehsLoadNavsteva_PracovisteObsluhy_Navsteva @Id_Navsteva int as
  select Id_Navsteva, Id_PracovisteObsluhy from ehsNavsteva_PracovisteObsluhy where Id_Navsteva = @Id_Navsteva
go
create procedure ehsLoadMisto @IdMisto int as
  select Nazev, Popis, Priznaky from ehsMisto where IDMisto = @IdMisto
go
create procedure ehsSaveMisto @IdMisto int, @Nazev varchar(255), @Popis varchar(1000), @Priznaky int, @ID_USR int as
begin
  if (@IdMisto = 0)
  begin
    insert into ehsMisto (Nazev, Popis, Priznaky) values (@Nazev, @Popis, @Priznaky)
    if (@@Error <> 0) return -2
    return scope_identity()
  end
  update ehsMisto set Nazev = @Nazev, Popis = @Popis, Priznaky = @Priznaky where IDMisto = @IdMisto
  if (@@Error <> 0) return -1
  return @IdMisto
end
go
create procedure ehsDeleteMisto @IdMisto int, @ID_USR int as
  update ehsMisto set Priznaky = Priznaky | 1 where IDMisto = @IdMisto
go
create procedure ehsGetListIdMisto @Smazane int, @ID_USR int as
  select IDMisto from ehsMisto where (Priznaky & 1) = @Smazane order by Nazev
go
create procedure ehsSaveMisto_Osoba @Id_Osoba int, @Id_Misto int, @ID_USR int as
  if not exists (select * from ehsMisto_Osoba where Id_Misto = @Id_Misto and Id_Osoba = @Id_Osoba)
    insert into ehsMisto_Osoba (Id_Misto, Id_Osoba) values (@Id_Misto, @Id_Osoba)
go
create procedure ehsDeleteMisto_Osoba @Id_Osoba int, @Id_Misto int, @ID_USR int as
  delete from ehsMisto_Osoba where Id_Misto = @Id_Misto and Id_Osoba = @Id_Osoba
go
-- the persons of a place
create procedure ehsLoadMisto_Osoby_Osoba @Id_Misto int as
  select Id_Osoba from ehsMisto_Osoba where Id_Misto = @Id_Misto
go
create procedure ehsSaveNavsteva_Misto @Id_Navsteva int, @Id_Misto int, @ID_USR int as
  if not exists (select * from ehsNavsteva_Misto where Id_Navsteva = @Id_Navsteva and Id_Misto = @Id_Misto)
    insert into ehsNavsteva_Misto (Id_Navsteva, Id_Misto) values (@Id_Navsteva, @Id_Misto)
go
create procedure ehsDeleteNavsteva_Misto @Id_Navsteva int, @Id_Misto int, @ID_USR int as
  delete from ehsNavsteva_Misto where Id_Navsteva = @Id_Navsteva and Id_Misto = @Id_Misto
go
-- the places of a contract
create procedure ehsLoadNavsteva_Misto_Misto @Id_Navsteva int as
  select Id_Misto from ehsNavsteva_Misto where Id_Navsteva = @Id_Navsteva
go

-- ---------------------------------------------------------------- workplaces

create procedure SavePracovisteObsluhy @IdPracovisteObsluhy int, @Nazev varchar(80), @Popis varchar(1000), @Priznaky int, @ID_USR int as
begin
  if (@IdPracovisteObsluhy = 0)
  begin
    insert into PracovisteObsluhy (Nazev, Popis, Priznaky) values (@Nazev, @Popis, @Priznaky)
    if (@@Error <> 0) return -2
    return scope_identity()
  end
  update PracovisteObsluhy set Nazev = @Nazev, Popis = @Popis, Priznaky = @Priznaky where IDPracovisteObsluhy = @IdPracovisteObsluhy
  if (@@Error <> 0) return -1
  return @IdPracovisteObsluhy
end
go
-- a deleted workplace keeps its row (flag 0x01); its links are released
create procedure DeletePracovisteObsluhy @IdPracovisteObsluhy int, @ID_USR int as
begin
  delete from PracovisteObsluhy_Osoby where Id_PracovisteObsluhy = @IdPracovisteObsluhy
  delete from PracovisteObsluhy_Trasy where ID_PracovisteObsluhy = @IdPracovisteObsluhy
  delete from PracovisteObsluhy_Kamera where Id_PracovisteObsluhy = @IdPracovisteObsluhy
  delete from Oblasti_PracovisteObsluhy where ID_PracovisteObsluhy = @IdPracovisteObsluhy
  update PracovisteObsluhy set Priznaky = Priznaky | 1 where IDPracovisteObsluhy = @IdPracovisteObsluhy
  if (@@Error <> 0) return -1
  return 0
end
go
create procedure GetPracovisteObsluhy @IDPracovisteObsluhy int as
  select IDPracovisteObsluhy, Nazev, Popis, Priznaky from PracovisteObsluhy where IDPracovisteObsluhy = @IDPracovisteObsluhy
go
create procedure GetPracovisteObsluhyList as
  select IDPracovisteObsluhy, Nazev, Popis, Priznaky from PracovisteObsluhy where (Priznaky & 1) = 0 order by Nazev
go
create procedure GetPracovisteObsluhy_Trasa @IDTrasa int as
  select P.IDPracovisteObsluhy, P.Nazev, P.Popis, P.Priznaky from PracovisteObsluhy P join PracovisteObsluhy_Trasy T on P.IDPracovisteObsluhy = T.ID_PracovisteObsluhy
  where T.ID_Trasa = @IDTrasa and (P.Priznaky & 1) = 0 order by P.Nazev
go
create procedure GetPracovisteObsluhy_Oblast @IDOblast int as
  select P.IDPracovisteObsluhy, P.Nazev, P.Popis, P.Priznaky from PracovisteObsluhy P join Oblasti_PracovisteObsluhy O on P.IDPracovisteObsluhy = O.ID_PracovisteObsluhy
  where O.ID_Oblast = @IDOblast and (P.Priznaky & 1) = 0 order by P.Nazev
go
create procedure SavePracovisteObsluhy_Osoby @Id_PracovisteObsluhy int, @Id_Osoba int, @ID_USR int as
  if not exists (select * from PracovisteObsluhy_Osoby where Id_PracovisteObsluhy = @Id_PracovisteObsluhy and Id_Osoba = @Id_Osoba)
    insert into PracovisteObsluhy_Osoby (Id_PracovisteObsluhy, Id_Osoba) values (@Id_PracovisteObsluhy, @Id_Osoba)
go
create procedure DeletePracovisteObsluhy_Osoby @Id_PracovisteObsluhy int, @Id_Osoba int, @ID_USR int as
  delete from PracovisteObsluhy_Osoby where Id_PracovisteObsluhy = @Id_PracovisteObsluhy and Id_Osoba = @Id_Osoba
go
create procedure LoadPracovisteObsluhy_Osoby_Osoba @Id_PracovisteObsluhy int as
  select Id_Osoba from PracovisteObsluhy_Osoby where Id_PracovisteObsluhy = @Id_PracovisteObsluhy
go
create procedure SaveOblasti_PracovisteObsluhy @ID_Oblast int, @ID_PracovisteObsluhy int as
  if not exists (select * from Oblasti_PracovisteObsluhy where ID_Oblast = @ID_Oblast and ID_PracovisteObsluhy = @ID_PracovisteObsluhy)
    insert into Oblasti_PracovisteObsluhy (ID_Oblast, ID_PracovisteObsluhy) values (@ID_Oblast, @ID_PracovisteObsluhy)
go
create procedure DeleteOblasti_PracovisteObsluhy @ID_Oblast int, @ID_PracovisteObsluhy int as
  delete from Oblasti_PracovisteObsluhy where ID_Oblast = @ID_Oblast and ID_PracovisteObsluhy = @ID_PracovisteObsluhy
go
create procedure GetIDOblast_PracovisteObsluhy @IDPracovisteObsluhy int as
  select ID_Oblast from Oblasti_PracovisteObsluhy where ID_PracovisteObsluhy = @IDPracovisteObsluhy
go

-- ---------------------------------------------------------------- routes

create procedure SaveTrasa @IDTrasa int, @Nazev varchar(80), @Poradi int, @Priznaky int as
begin
  if (@IDTrasa = 0)
  begin
    insert into Trasy (Nazev, Poradi, Priznaky) values (@Nazev, @Poradi, @Priznaky)
    if (@@Error <> 0) return -2
    return scope_identity()
  end
  update Trasy set Nazev = @Nazev, Poradi = @Poradi, Priznaky = @Priznaky where IDTrasa = @IDTrasa
  if (@@Error <> 0) return -1
  return @IDTrasa
end
go
-- a deleted route keeps its row (flag 0x01) for the persons that were given it
create procedure DeleteTrasa @IDTrasa int as
begin
  delete from TrasySkupiny where ID_Trasa = @IDTrasa
  delete from PracovisteObsluhy_Trasy where ID_Trasa = @IDTrasa
  update Trasy set Priznaky = Priznaky | 1 where IDTrasa = @IDTrasa
  if (@@Error <> 0) return -1
  return 0
end
go
create procedure SaveTrasaSkupina @ID_Trasa int, @ID_Skupina int as
begin
  if not exists (select * from TrasySkupiny where ID_Trasa = @ID_Trasa and ID_Skupina = @ID_Skupina)
    insert into TrasySkupiny (ID_Trasa, ID_Skupina) values (@ID_Trasa, @ID_Skupina)
  return 0
end
go
create procedure DeleteTrasaSkupina @ID_Trasa int, @ID_Skupina int as
begin
  delete from TrasySkupiny where ID_Trasa = @ID_Trasa and ID_Skupina = @ID_Skupina
  return 0
end
go
create procedure SavePracovisteObsluhy_Trasa @IDTrasa int, @IDPracovisteObsluhy int as
  if not exists (select * from PracovisteObsluhy_Trasy where ID_Trasa = @IDTrasa and ID_PracovisteObsluhy = @IDPracovisteObsluhy)
    insert into PracovisteObsluhy_Trasy (ID_PracovisteObsluhy, ID_Trasa) values (@IDPracovisteObsluhy, @IDTrasa)
go
create procedure DeletePracovisteObsluhy_Trasa @IDTrasa int as
  delete from PracovisteObsluhy_Trasy where ID_Trasa = @IDTrasa
go
create procedure SaveOsobaIDTrasa @IdOsoba int, @IdTrasa int as
  update Osoby set ID_Trasa = @IdTrasa, TrasaPrirazena = case when @IdTrasa is null then null else getdate() end where IDOsoba = @IdOsoba
go

-- ---------------------------------------------------------------- rooms

create procedure SavePokoj @IDPokoj int, @Cislo varchar(80), @Volby varchar(255), @FKO varchar(255), @Priznaky int as
begin
  if (@IDPokoj = 0)
  begin
    insert into Pokoje (Cislo, Volby, FKO, Priznaky) values (@Cislo, @Volby, @FKO, @Priznaky)
    if (@@Error <> 0) return -2
    return scope_identity()
  end
  update Pokoje set Cislo = @Cislo, Volby = @Volby, FKO = @FKO, Priznaky = @Priznaky where IDPokoj = @IDPokoj
  if (@@Error <> 0) return -1
  return @IDPokoj
end
go
create procedure DeletePokoj @IDPokoj int as
begin
  delete from PokojeSkupiny where ID_Pokoj = @IDPokoj
  update Pokoje set Priznaky = Priznaky | 1 where IDPokoj = @IDPokoj
  if (@@Error <> 0) return -1
  return 0
end
go
create procedure DeletePokojSkupiny @ID_Pokoj int as
begin
  delete from PokojeSkupiny where ID_Pokoj = @ID_Pokoj
  return 0
end
go
create procedure SavePokojSkupina @ID_Pokoj int, @ID_PristSkupina int as
begin
  if not exists (select * from PokojeSkupiny where ID_Pokoj = @ID_Pokoj and ID_PristSkupina = @ID_PristSkupina)
    insert into PokojeSkupiny (ID_Pokoj, ID_PristSkupina) values (@ID_Pokoj, @ID_PristSkupina)
  return 0
end
go
create procedure GetMistnosti @IncludeDeleted int as
  select IdMistnost, Oznaceni, Poznamka, Priznaky from Mistnost where @IncludeDeleted = 1 or (Priznaky & 1) = 0 order by Oznaceni
go
create procedure SaveMistnost @IdMistnost int, @Oznaceni varchar(80), @Poznamka varchar(1000), @Priznaky int as
begin
  if (@IdMistnost = 0)
  begin
    insert into Mistnost (Oznaceni, Poznamka, Priznaky) values (@Oznaceni, @Poznamka, @Priznaky)
    if (@@Error <> 0) return -2
    return scope_identity()
  end
  update Mistnost set Oznaceni = @Oznaceni, Poznamka = @Poznamka, Priznaky = @Priznaky where IdMistnost = @IdMistnost
  if (@@Error <> 0) return -1
  return @IdMistnost
end
go
create procedure DeleteMistnost @IdMistnost int as
  update Mistnost set Priznaky = Priznaky | 1 where IdMistnost = @IdMistnost
go
create procedure GetIdMistnosti_Osoba @IdOsoba int as
  select Id_Mistnost from Mistnost_Osoba where Id_Osoba = @IdOsoba
go
create procedure GetMistnosti_Osoba @IdOsoba int as
  select M.IdMistnost, M.Oznaceni, M.Poznamka, M.Priznaky from Mistnost M join Mistnost_Osoba MO on M.IdMistnost = MO.Id_Mistnost
  where MO.Id_Osoba = @IdOsoba and (M.Priznaky & 1) = 0 order by M.Oznaceni
go
create procedure GetIdOsob_Mistnost @IdMistnost int as
  select Id_Osoba from Mistnost_Osoba where Id_Mistnost = @IdMistnost
go
create procedure SaveMistnost_Osoba @IdMistnost int, @IdOsoba int as
  if not exists (select * from Mistnost_Osoba where Id_Mistnost = @IdMistnost and Id_Osoba = @IdOsoba)
    insert into Mistnost_Osoba (Id_Mistnost, Id_Osoba) values (@IdMistnost, @IdOsoba)
go
create procedure DeleteMistnost_Osoba @IdMistnost int, @IdOsoba int as
  delete from Mistnost_Osoba where Id_Mistnost = @IdMistnost and Id_Osoba = @IdOsoba
go
create procedure GetIdOblasti_Mistnost @IdMistnost int as
  select Id_Oblast from Mistnost_Oblast where Id_Mistnost = @IdMistnost
go
create procedure SaveMistnost_Oblast @IdMistnost int, @IdOblast int as
  if not exists (select * from Mistnost_Oblast where Id_Mistnost = @IdMistnost and Id_Oblast = @IdOblast)
    insert into Mistnost_Oblast (Id_Mistnost, Id_Oblast) values (@IdMistnost, @IdOblast)
go
create procedure DeleteMistnost_Oblast @IdMistnost int, @IdOblast int as
  delete from Mistnost_Oblast where Id_Mistnost = @IdMistnost and Id_Oblast = @IdOblast
go

-- ---------------------------------------------------------------- rentable items

create procedure GetProstredek @IdProstredek int as
  select IDProstredek, Id_TypProstredku, ID_Osoba, Nazev, Popis, Priznaky from Prostredek where IDProstredek = @IdProstredek
go
-- a holder of 0 is no holder
create procedure SaveProstredek @IdProstredek int, @Id_TypProstredku int, @Id_Osoba int, @Nazev varchar(80), @Popis varchar(1000), @Priznak int,
  @ID_USR int as
begin
  if (@Id_Osoba = 0) set @Id_Osoba = null
  if (@IdProstredek = 0)
  begin
    insert into Prostredek (Id_TypProstredku, ID_Osoba, Nazev, Popis, Priznaky) values (@Id_TypProstredku, @Id_Osoba, @Nazev, @Popis, @Priznak)
    if (@@Error <> 0) return -2
    return scope_identity()
  end
  update Prostredek set Id_TypProstredku = @Id_TypProstredku, ID_Osoba = @Id_Osoba, Nazev = @Nazev, Popis = @Popis, Priznaky = @Priznak
  where IDProstredek = @IdProstredek
  if (@@Error <> 0) return -1
  return @IdProstredek
end
go
create procedure DeleteProstredek @IdProstredek int, @ID_USR int as
  update Prostredek set Priznaky = Priznaky | 1, ID_Osoba = null where IDProstredek = @IdProstredek
go
create procedure GetProstredekIds @IncludeDeleted int as
  select IDProstredek from Prostredek where @IncludeDeleted = 1 or (Priznaky & 1) = 0 order by Nazev
go
create procedure GetProstredekIdsByOsobaId @IDOsoba int as
  select IDProstredek from Prostredek where ID_Osoba = @IDOsoba and (Priznaky & 1) = 0 order by Nazev
go
-- the type is entered as a number (EditRentableItemDlg); a number with no row of its own is named by its number
create procedure GetTypProstredku @IdTypProstredku int as
  select @IdTypProstredku, isnull((select Nazev from TypProstredku where IDTypProstredku = @IdTypProstredku), convert(varchar, @IdTypProstredku)),
    isnull((select Priznaky from TypProstredku where IDTypProstredku = @IdTypProstredku), 0)
go

-- ---------------------------------------------------------------- personal documents

create procedure doSaveDoklad @IdDoklad int, @Id_Osoba int, @MRZDkokladVydal varchar(3), @MRZDokladTyp varchar(1), @MRZDokladPodtyp varchar(1),
  @Cislo varchar(80), @MRZPrijmeni varchar(80), @MRZJmeno varchar(80), @Priznak int as
begin
  if (@IdDoklad = 0)
  begin
    insert into Doklad (Id_Osoba, MRZDokladVydal, MRZDokladTyp, MRZDokladPodtyp, Cislo, MRZPrijmeni, MRZJmeno, Priznak)
      values (@Id_Osoba, @MRZDkokladVydal, @MRZDokladTyp, @MRZDokladPodtyp, @Cislo, @MRZPrijmeni, @MRZJmeno, @Priznak)
    if (@@Error <> 0) return -2
    return scope_identity()
  end
  update Doklad set Id_Osoba = @Id_Osoba, MRZDokladVydal = @MRZDkokladVydal, MRZDokladTyp = @MRZDokladTyp, MRZDokladPodtyp = @MRZDokladPodtyp,
    Cislo = @Cislo, MRZPrijmeni = @MRZPrijmeni, MRZJmeno = @MRZJmeno, Priznak = @Priznak where IdDoklad = @IdDoklad
  if (@@Error <> 0) return -1
  return @IdDoklad
end
go
-- the stored document read from the same machine-readable zone
create procedure doGetDoklad @MRZDokladVydal varchar(3), @MRZDokladTyp varchar(1), @MRZDokladPodtyp varchar(1), @Cislo varchar(80),
  @MRZPrijmeni varchar(80), @MRZJmeno varchar(80) as
  select IdDoklad, Id_Osoba, MRZDokladVydal, MRZDokladTyp, MRZDokladPodtyp, Cislo, MRZPrijmeni, MRZJmeno, Priznak from Doklad
  where MRZDokladVydal = @MRZDokladVydal and MRZDokladTyp = @MRZDokladTyp and MRZDokladPodtyp = @MRZDokladPodtyp and Cislo = @Cislo
    and MRZPrijmeni = @MRZPrijmeni and MRZJmeno = @MRZJmeno and (Priznak & 1) = 0
go
create procedure doDeleteDoklad @IdDoklad int as
  update Doklad set Priznak = Priznak | 1 where IdDoklad = @IdDoklad
go
create procedure doGetDoklady @IncludeDeleted int as
  select IdDoklad, Id_Osoba, MRZDokladVydal, MRZDokladTyp, MRZDokladPodtyp, Cislo, MRZPrijmeni, MRZJmeno, Priznak from Doklad
  where @IncludeDeleted = 1 or (Priznak & 1) = 0 order by Cislo
go
create procedure doGetDoklady_Osoba @IncludeDeleted int, @IdOsoba int as
  select IdDoklad, Id_Osoba, MRZDokladVydal, MRZDokladTyp, MRZDokladPodtyp, Cislo, MRZPrijmeni, MRZJmeno, Priznak from Doklad
  where Id_Osoba = @IdOsoba and (@IncludeDeleted = 1 or (Priznak & 1) = 0) order by Cislo
go
create procedure doGetTypyDokladu @IncludeDeleted int as
  select MRZIdentifikacniZnak, Popis, Priznak from TypDokladu where @IncludeDeleted = 1 or (Priznak & 1) = 0 order by MRZIdentifikacniZnak
go
create procedure doSaveTypDokladu @MRZIdentifikacniZnak varchar(1), @Popis varchar(255), @Priznak int as
  if exists (select * from TypDokladu where MRZIdentifikacniZnak = @MRZIdentifikacniZnak)
    update TypDokladu set Popis = @Popis, Priznak = @Priznak where MRZIdentifikacniZnak = @MRZIdentifikacniZnak
  else
    insert into TypDokladu (MRZIdentifikacniZnak, Popis, Priznak) values (@MRZIdentifikacniZnak, @Popis, @Priznak)
go
create procedure doDeleteTypDokladu @MRZIdentifikacniZnak varchar(1) as
  update TypDokladu set Priznak = Priznak | 1 where MRZIdentifikacniZnak = @MRZIdentifikacniZnak
go
create procedure doGetDokladVydal @IncludeDeleted int as
  select MRZIdentifikator, Popis, Priznak from DokladVydal where @IncludeDeleted = 1 or (Priznak & 1) = 0 order by MRZIdentifikator
go
create procedure doSaveDokladVydal @MRZIdentifikator varchar(3), @Popis varchar(255), @Priznak int as
  if exists (select * from DokladVydal where MRZIdentifikator = @MRZIdentifikator)
    update DokladVydal set Popis = @Popis, Priznak = @Priznak where MRZIdentifikator = @MRZIdentifikator
  else
    insert into DokladVydal (MRZIdentifikator, Popis, Priznak) values (@MRZIdentifikator, @Popis, @Priznak)
go
create procedure doDeleteDokladVydal @MRZIdentifikator varchar(3) as
  update DokladVydal set Priznak = Priznak | 1 where MRZIdentifikator = @MRZIdentifikator
go
-- the visitor whose document was read is present in the area
create procedure SaveOblastiOsoby @IdOsoba int, @IdOblast int as
  if exists (select * from OblastiOsoby where ID_Oblast = @IdOblast and ID_Osoba = @IdOsoba)
    update OblastiOsoby set DatumACas = getdate() where ID_Oblast = @IdOblast and ID_Osoba = @IdOsoba
  else
    insert into OblastiOsoby (ID_Oblast, ID_Osoba, DatumACas) values (@IdOblast, @IdOsoba, getdate())
go

-- ---------------------------------------------------------------- web display (DR)

-- the icons are common to all persons (@IDPerson 0: all)
create procedure GetDRIcons @IDPerson int as
  select IDDisplayIcon, Name, Picture, Ordering, Flag from DisplayIcon order by Ordering, IDDisplayIcon
go
create procedure SaveDRIcon @IdIcon int, @Name varchar(80), @Ordering int, @Picture varbinary(max), @Flag int, @ID_USR int as
begin
  if (@IdIcon = 0)
  begin
    insert into DisplayIcon (Name, Ordering, Picture, Flag) values (@Name, @Ordering, @Picture, @Flag)
    return scope_identity()
  end
  update DisplayIcon set Name = @Name, Ordering = @Ordering, Picture = @Picture, Flag = @Flag where IDDisplayIcon = @IdIcon
  return @IdIcon
end
go
create procedure DeleteDRIcon @IdIcon int, @ID_USR int as
begin
  update DisplayStatus set IDDisplayIcon = null where IDDisplayIcon = @IdIcon
  delete from DisplayIcon where IDDisplayIcon = @IdIcon
end
go
-- @IDDisplayResource 0: all statuses, else those the resource's rules show
create procedure GetDRStatuses @IDDisplayResource int as
  select IDDisplayStatus, DisplayName, Description, IDDisplayIcon, Ordering, Flag from DisplayStatus
  where @IDDisplayResource = 0 or IDDisplayStatus in (select IDDisplayStatus from DisplayRule where IDDisplayResource = @IDDisplayResource)
  order by Ordering, IDDisplayStatus
go
create procedure SaveDRStatus @IdStatus int, @Name varchar(80), @Description varchar(1000), @IDDisplayIcon int, @Flag int, @Ordering int, @ID_USR int as
begin
  if (@IdStatus = 0)
  begin
    insert into DisplayStatus (DisplayName, Description, IDDisplayIcon, Ordering, Flag) values (@Name, @Description, @IDDisplayIcon, @Ordering, @Flag)
    return scope_identity()
  end
  update DisplayStatus set DisplayName = @Name, Description = @Description, IDDisplayIcon = @IDDisplayIcon, Ordering = @Ordering, Flag = @Flag
  where IDDisplayStatus = @IdStatus
  return @IdStatus
end
go
create procedure DeleteDRStatus @IdStatus int, @ID_USR int as
begin
  update DisplayRule set IDDisplayStatus = null where IDDisplayStatus = @IdStatus
  delete from DisplayStatus where IDDisplayStatus = @IdStatus
end
go
-- @IDOsoba 0: all families, else those holding a resource assigned to the person
create procedure GetDRFamilies @IDOsoba int as
  select IDDisplayResourceFamily, DisplayName, Description, Ordering from DisplayResourceFamily F
  where @IDOsoba = 0 or exists (select * from DisplayResource R join DisplayResource_Osoba O on R.IDDisplayResource = O.ID_DisplayResource
    where R.IDDisplayResourceFamily = F.IDDisplayResourceFamily and O.ID_Osoba = @IDOsoba)
  order by Ordering, IDDisplayResourceFamily
go
create procedure SaveDRFamily @IdFamily int, @Name varchar(80), @Description varchar(1000), @Ordering int, @ID_USR int as
begin
  if (@IdFamily = 0)
  begin
    insert into DisplayResourceFamily (DisplayName, Description, Ordering) values (@Name, @Description, @Ordering)
    if (@@Error <> 0) return -2
    return scope_identity()
  end
  update DisplayResourceFamily set DisplayName = @Name, Description = @Description, Ordering = @Ordering where IDDisplayResourceFamily = @IdFamily
  if (@@Error <> 0) return -1
  return @IdFamily
end
go
create procedure DeleteDRResource @IdResource int, @ID_USR int as
begin
  delete from DisplayRule where IDDisplayResource = @IdResource
  delete from DisplayResource_Osoba where ID_DisplayResource = @IdResource
  delete from DisplayResource where IDDisplayResource = @IdResource
end
go
create procedure DeleteDRFamily @IdFamily int, @ID_USR int as
begin
  delete from DisplayRule where IDDisplayResource in (select IDDisplayResource from DisplayResource where IDDisplayResourceFamily = @IdFamily)
  delete from DisplayResource_Osoba where ID_DisplayResource in (select IDDisplayResource from DisplayResource where IDDisplayResourceFamily = @IdFamily)
  delete from DisplayResource where IDDisplayResourceFamily = @IdFamily
  delete from DisplayResourceFamily where IDDisplayResourceFamily = @IdFamily
end
go
-- @IDOsoba 0: all resources of the family, else those assigned to the person
create procedure GetDRResources @IDOsoba int, @IDDisplayResourceFamily int as
  select IDDisplayResource, IDDisplayResourceFamily, IDSystem, IDModule, IDResourceType, Number, DisplayName, Ordering from DisplayResource
  where IDDisplayResourceFamily = @IDDisplayResourceFamily
    and (@IDOsoba = 0 or IDDisplayResource in (select ID_DisplayResource from DisplayResource_Osoba where ID_Osoba = @IDOsoba))
  order by Ordering, IDDisplayResource
go
create procedure SaveDRResource @IdResource int, @Name varchar(80), @Description varchar(1000), @Ordering int, @Number int, @IDSystem int,
  @IDModule int, @IDResourceType int, @IDFamily int, @ID_USR int as
begin
  if (@IdResource = 0)
  begin
    insert into DisplayResource (IDDisplayResourceFamily, IDSystem, IDModule, IDResourceType, Number, DisplayName, Description, Ordering)
      values (@IDFamily, @IDSystem, @IDModule, @IDResourceType, @Number, @Name, @Description, @Ordering)
    if (@@Error <> 0) return -2
    return scope_identity()
  end
  update DisplayResource set IDDisplayResourceFamily = @IDFamily, IDSystem = @IDSystem, IDModule = @IDModule, IDResourceType = @IDResourceType,
    Number = @Number, DisplayName = @Name, Description = @Description, Ordering = @Ordering where IDDisplayResource = @IdResource
  if (@@Error <> 0) return -1
  return @IdResource
end
go
create procedure DeleteDRRules @IdResource int as
  delete from DisplayRule where IDDisplayResource = @IdResource
go
create procedure SaveDRRule @IdResource int, @IdStatus int, @Value int, @FN_IDSystem int, @FN_Kod int as
  insert into DisplayRule (IDDisplayResource, Value, IDDisplayStatus, FN_IDSystem, FN_Kod) values (@IdResource, @Value, @IdStatus, @FN_IDSystem, @FN_Kod)
go
-- the status each value of the resource shows (column 6 the value)
create procedure GetDRStatusRules @IDDisplayResource int as
  select S.IDDisplayStatus, S.DisplayName, S.Description, S.IDDisplayIcon, S.Ordering, S.Flag, R.Value
  from DisplayRule R join DisplayStatus S on R.IDDisplayStatus = S.IDDisplayStatus
  where R.IDDisplayResource = @IDDisplayResource order by R.Value
go
-- the user function run from the rule of the value, with the person's own name for it
create procedure GetDRUserFunction @IDOsoba int, @IDDisplayResource int, @Value int as
  select R.FN_IDSystem, R.FN_Kod, isnull(UO.Popis, F.Popis), UO.Nazev
  from DisplayRule R
    left join UzivatelskeFunkce F on F.HW_RidiciModul = R.FN_IDSystem and F.KodFunkce = R.FN_Kod
    left join UzivatelskeFunkce_Osoba UO on UO.HW_RidiciModul = R.FN_IDSystem and UO.KodFunkce = R.FN_Kod and UO.Id_Osoba = @IDOsoba
  where R.IDDisplayResource = @IDDisplayResource and R.Value = @Value
go
create procedure DeletePersonAssignedDRResources @IdPerson int as
  delete from DisplayResource_Osoba where ID_Osoba = @IdPerson
go
-- 1 when the resource was assigned now, 0 when the person had it already
create procedure AssignPersonDRResource @IdPerson int, @IdResource int as
begin
  if exists (select * from DisplayResource_Osoba where ID_Osoba = @IdPerson and ID_DisplayResource = @IdResource)
    select 0
  else
  begin
    insert into DisplayResource_Osoba (ID_Osoba, ID_DisplayResource) values (@IdPerson, @IdResource)
    select 1
  end
end
go
create procedure GetWebLanguages as
  select IDWebLanguage, Shortcut, Name, ShortcutLanguageDefinition from WebLanguage order by IDWebLanguage
go

-- ---------------------------------------------------------------- Veldadex (lift rules)

create procedure veldadexLoadBuilding @IdBuilding int as
  select IdBuilding, VeldadexBuildingId, Priznaky, Platnost, Nazev from veldadexBuildings where IdBuilding = @IdBuilding
go
create procedure veldadexLoadBuildingByVeldadexId @VeldadexBuildingId varchar(80) as
  select IdBuilding, VeldadexBuildingId, Priznaky, Platnost, Nazev from veldadexBuildings
  where VeldadexBuildingId = @VeldadexBuildingId and (Priznaky & 1) = 0
go
create procedure veldadexSaveBuilding @IdBuilding int, @VeldadexBuildingId varchar(80), @Priznaky int, @Platnost bit, @Nazev varchar(80), @ID_USR int as
begin
  if (@IdBuilding = 0)
  begin
    insert into veldadexBuildings (VeldadexBuildingId, Priznaky, Platnost, Nazev) values (@VeldadexBuildingId, @Priznaky, @Platnost, @Nazev)
    if (@@Error <> 0) return -2
    return scope_identity()
  end
  update veldadexBuildings set VeldadexBuildingId = @VeldadexBuildingId, Priznaky = @Priznaky, Platnost = @Platnost, Nazev = @Nazev
  where IdBuilding = @IdBuilding
  if (@@Error <> 0) return -1
  return @IdBuilding
end
go
create procedure veldadexDeleteBuilding @IdBuilding int, @ID_USR int as
  update veldadexBuildings set Priznaky = Priznaky | 1 where IdBuilding = @IdBuilding
go
-- @Smazane 1: the deleted ones too
create procedure veldadexGetListIdBuildings @Smazane int, @ID_USR int as
  select IdBuilding from veldadexBuildings where @Smazane = 1 or (Priznaky & 1) = 0 order by Nazev
go
create procedure veldadexLoadSourceArea @IdSourceArea int as
  select Name, BuildingId, VeldadexAreaId, Priznaky from veldadexSourceArea where IdSourceArea = @IdSourceArea
go
create procedure veldadexSaveSourceArea @IdSourceArea int, @Name varchar(80), @BuildingId int, @VeldadexAreaId varchar(80), @Priznaky int,
  @Platnost bit, @ID_USR int as
begin
  if (@IdSourceArea = 0)
  begin
    insert into veldadexSourceArea (Name, BuildingId, VeldadexAreaId, Priznaky, Platnost) values (@Name, @BuildingId, @VeldadexAreaId, @Priznaky, @Platnost)
    if (@@Error <> 0) return -2
    return scope_identity()
  end
  update veldadexSourceArea set Name = @Name, BuildingId = @BuildingId, VeldadexAreaId = @VeldadexAreaId, Priznaky = @Priznaky, Platnost = @Platnost
  where IdSourceArea = @IdSourceArea
  if (@@Error <> 0) return -1
  return @IdSourceArea
end
go
create procedure veldadexDeleteSourceArea @IdSourceArea int, @ID_USR int as
  update veldadexSourceArea set Priznaky = Priznaky | 1 where IdSourceArea = @IdSourceArea
go
create procedure veldadexGetListIdSourceAreasByBuildingId @Smazane int, @BuildingId int, @ID_USR int as
  select IdSourceArea from veldadexSourceArea where BuildingId = @BuildingId and (@Smazane = 1 or (Priznaky & 1) = 0) order by Name
go
create procedure veldadexLoadRules @IdRule int as
  select Name, SourceAreaId, Direction, Priznaky, Platnost, DestinationAreaId from veldadexRules where IdRule = @IdRule
go
create procedure veldadexSaveRules @IdRule int, @Name varchar(80), @SourceAreaId int, @Direction varchar(20), @Priznaky int, @Platnost int,
  @DestinationAreaId int, @ID_USR int as
begin
  if (@IdRule = 0)
  begin
    insert into veldadexRules (Name, SourceAreaId, Direction, Priznaky, Platnost, DestinationAreaId)
      values (@Name, @SourceAreaId, @Direction, @Priznaky, @Platnost, @DestinationAreaId)
    if (@@Error <> 0) return -2
    return scope_identity()
  end
  update veldadexRules set Name = @Name, SourceAreaId = @SourceAreaId, Direction = @Direction, Priznaky = @Priznaky, Platnost = @Platnost,
    DestinationAreaId = @DestinationAreaId where IdRule = @IdRule
  if (@@Error <> 0) return -1
  return @IdRule
end
go
create procedure veldadexDeleteRules @IdRule int, @ID_USR int as
  update veldadexRules set Priznaky = Priznaky | 1 where IdRule = @IdRule
go
-- the rules from the source areas of the building
create procedure veldadexGetListIdRulesByBuilding @BuildingId int, @Smazane int, @ID_USR int as
  select R.IdRule from veldadexRules R join veldadexSourceArea A on R.SourceAreaId = A.IdSourceArea
  where A.BuildingId = @BuildingId and (@Smazane = 1 or (R.Priznaky & 1) = 0) order by R.Name
go
create procedure veldadexGetListRules @Smazane int, @ID_USR int as
  select IdRule, Name, SourceAreaId, Direction, Priznaky, DestinationAreaId from veldadexRules where @Smazane = 1 or (Priznaky & 1) = 0 order by Name
go
create procedure veldadexGetVeldadexRuleRules @Smazane int, @ID_USR int as
  select IdVeldadexRulePravidlo, Nazev, Poznamka, Id_Rule, HW_RidiciModul, HW_SitovyModul, KodUdalosti, Priznaky, Id_Uzel, Zpozdeni, KodKlavesy
  from veldadexRulesPravidlo where @Smazane = 1 or (Priznaky & 1) = 0 order by Nazev
go
-- the rules in force (neither they nor their lift rule deleted) for the event; a rule without a key code takes every key
create procedure veldadexGetPlatneVeldadexRuleRulesForSystem @HW_SitovyModul int, @HW_RidiciModul int, @KodUdalosti int, @KodKlavesy int, @ID_USR int as
  select P.IdVeldadexRulePravidlo, P.Nazev, P.Poznamka, P.Id_Rule, P.HW_SitovyModul, P.HW_RidiciModul, P.KodUdalosti, P.Priznaky, P.Id_Uzel,
    P.Zpozdeni, P.KodKlavesy
  from veldadexRulesPravidlo P join veldadexRules R on P.Id_Rule = R.IdRule
  where P.HW_SitovyModul = @HW_SitovyModul and P.HW_RidiciModul = @HW_RidiciModul and P.KodUdalosti = @KodUdalosti
    and (P.Priznaky & 1) = 0 and (R.Priznaky & 1) = 0
    and (@KodKlavesy is null or P.KodKlavesy is null or P.KodKlavesy = @KodKlavesy)
go
create procedure veldadexSaveVeldadexRulePravidlo @ID_USR int, @IdVeldadexRulePravidlo int, @Nazev varchar(80), @Poznamka varchar(1000),
  @Id_Rule int, @HW_SitovyModul int, @HW_RidiciModul int, @KodUdalosti int, @Priznaky int, @Id_Uzel int, @Zpozdeni int, @KodKlavesy int as
begin
  if (@IdVeldadexRulePravidlo = 0)
  begin
    insert into veldadexRulesPravidlo (Nazev, Poznamka, Id_Rule, HW_SitovyModul, HW_RidiciModul, KodUdalosti, Priznaky, Id_Uzel, Zpozdeni, KodKlavesy)
      values (@Nazev, @Poznamka, @Id_Rule, @HW_SitovyModul, @HW_RidiciModul, @KodUdalosti, @Priznaky, @Id_Uzel, @Zpozdeni, @KodKlavesy)
    if (@@Error <> 0) return -2
    return scope_identity()
  end
  update veldadexRulesPravidlo set Nazev = @Nazev, Poznamka = @Poznamka, Id_Rule = @Id_Rule, HW_SitovyModul = @HW_SitovyModul,
    HW_RidiciModul = @HW_RidiciModul, KodUdalosti = @KodUdalosti, Priznaky = @Priznaky, Id_Uzel = @Id_Uzel, Zpozdeni = @Zpozdeni,
    KodKlavesy = @KodKlavesy where IdVeldadexRulePravidlo = @IdVeldadexRulePravidlo
  if (@@Error <> 0) return -1
  return @IdVeldadexRulePravidlo
end
go
create procedure DeleteVeldadexRulePravidlo @ID_USR int, @IdVeldadexRulePravidlo int as
  update veldadexRulesPravidlo set Priznaky = Priznaky | 1 where IdVeldadexRulePravidlo = @IdVeldadexRulePravidlo
go

-- ---------------------------------------------------------------- first rows

-- the system icons and statuses (flag 0x02) DR.cs names by their ids: 1 Off, 2 On, 3 Alarm; their names follow the web
-- language (IDDatabase.UpdateDRVisualizationSystemResourcesLanguage), their pictures are the operator's
set identity_insert DisplayIcon on
insert into DisplayIcon (IDDisplayIcon, Name, Ordering, Picture, Flag) values (1, 'Off', 1, 0x, 2)
insert into DisplayIcon (IDDisplayIcon, Name, Ordering, Picture, Flag) values (2, 'On', 2, 0x, 2)
insert into DisplayIcon (IDDisplayIcon, Name, Ordering, Picture, Flag) values (3, 'Alarm', 3, 0x, 2)
set identity_insert DisplayIcon off
go
set identity_insert DisplayStatus on
insert into DisplayStatus (IDDisplayStatus, DisplayName, Description, IDDisplayIcon, Ordering, Flag) values (1, 'Off', '', 1, 1, 2)
insert into DisplayStatus (IDDisplayStatus, DisplayName, Description, IDDisplayIcon, Ordering, Flag) values (2, 'On', '', 2, 2, 2)
insert into DisplayStatus (IDDisplayStatus, DisplayName, Description, IDDisplayIcon, Ordering, Flag) values (3, 'Alarm', '', 3, 3, 2)
set identity_insert DisplayStatus off
go
-- the language of the web display (GetWebLanguagesList callers take the first when none matches); ShortcutLanguageDefinition is the code of the program's language (LanguageDefinitions.xml)
insert into WebLanguage (IDWebLanguage, Shortcut, Name, ShortcutLanguageDefinition) values (1, 'cs', 'Čeština', 'CS-CZ')
go
