-- VallaFen database, guard tour (GT) area: checkpoints, distances, paths, tours, tour users and events, with the
-- gt* procedures GTDatabase and IDDatabase (gate checkpoints) call. Runs after 003_VallaFenDatabase/sql/01_core.sql.
-- Bit 0x01 of Priznaky marks a deleted row; deleted rows stay for the log.
use VallaFen
go

create table gtKontrolniBod (IdKontrolniBod int identity(1,1) primary key, SystemId int not null, ModulId int not null,
  Nazev varchar(80) not null default '', Poznamka varchar(1000) not null default '', Priznaky int not null default 0)
go
create table gtCasPresunu (IdCasPresunu int identity(1,1) primary key, Id_KontrolniBodOd int not null, Id_KontrolniBodDo int not null,
  Nazev varchar(80) not null default '', Poznamka varchar(1000) not null default '', Cas int not null default 300,
  Tolerance int not null default 60, Priznaky int not null default 0)
go
create table gtTrasa (IdTrasa int identity(1,1) primary key, Nazev varchar(80) not null default '', Poznamka varchar(1000) not null default '',
  Vyhlaseni int not null default 300, CasPrimo int not null default 300, TolerancePrimo int not null default 60,
  CasZpet int not null default 300, ToleranceZpet int not null default 60, Priznaky int not null default 0)
go
create table gtTrasaKontrolniBod (Id_Trasa int not null, Id_KontrolniBod int not null, Poradi int not null,
  Poznamka varchar(1000) not null default '', Priznaky int not null default 0, primary key (Id_Trasa, Poradi))
go
create table gtScenar (IdScenar int identity(1,1) primary key, Nazev varchar(80) not null default '')
go
create table gtObchuzka (IdObchuzka int identity(1,1) primary key, Id_Trasa int not null, Typ int not null default 0,
  MaxCas int not null default 0, Vyhlaseni datetime null, Zacatek datetime null, Stav int not null default 0,
  Poznamka varchar(1000) not null default '', Priznaky int not null default 0)
go
create table gtObchuzkaUzivatel (Id_Obchuzka int not null, Id_Osoba int not null, primary key (Id_Obchuzka, Id_Osoba))
go
create table gtAkce (IdAkce int identity(1,1) primary key, Id_Udalost int not null default 0, Id_Obchuzka int not null,
  Id_KontrolniBod int not null default 0, Id_Osoba int not null default 0, MinCas datetime null, MaxCas datetime null,
  Cas datetime null, CasZruseni datetime null, Stav int not null default 1, Typ int not null default 0,
  Poznamka varchar(1000) not null default '', Priznaky int not null default 0, Poradi int not null default -1)
go

-- ---------------------------------------------------------------- checkpoints

create procedure gtGetKontrolniBody @VcetneSmazanych bit as
  select IdKontrolniBod, SystemId, ModulId, Nazev, Poznamka, Priznaky from gtKontrolniBod
  where @VcetneSmazanych = 1 or Priznaky & 1 = 0 order by Nazev
go
create procedure gtGetKontrolniBody_Trasa @IdTrasa int as
  select K.IdKontrolniBod, K.SystemId, K.ModulId, K.Nazev, K.Poznamka, K.Priznaky
  from gtTrasaKontrolniBod TK join gtKontrolniBod K on K.IdKontrolniBod = TK.Id_KontrolniBod
  where TK.Id_Trasa = @IdTrasa order by TK.Poradi
go
create procedure gtGetKontrolniBody_System @HW_RidiciModul int as
  select IdKontrolniBod, SystemId, ModulId, Nazev, Poznamka, Priznaky from gtKontrolniBod
  where SystemId = @HW_RidiciModul and Priznaky & 1 = 0
go
create procedure gtGetKontrolniBod_Modul @HW_RidiciModul int, @HW_SitovyModul int as
  select IdKontrolniBod, SystemId, ModulId, Nazev, Poznamka, Priznaky from gtKontrolniBod
  where SystemId = @HW_RidiciModul and ModulId = @HW_SitovyModul and Priznaky & 1 = 0
go
create procedure gtSaveKontrolniBod @IdKontrolniBod int, @SystemId int, @ModulId int, @Nazev varchar(80), @Poznamka varchar(1000), @Priznaky int as
begin
  if (@IdKontrolniBod = 0)
  begin
    insert into gtKontrolniBod (SystemId, ModulId, Nazev, Poznamka, Priznaky) values (@SystemId, @ModulId, @Nazev, @Poznamka, @Priznaky)
    return scope_identity()
  end
  update gtKontrolniBod set SystemId = @SystemId, ModulId = @ModulId, Nazev = @Nazev, Poznamka = @Poznamka, Priznaky = @Priznaky
  where IdKontrolniBod = @IdKontrolniBod
  return @IdKontrolniBod
end
go
create procedure gtDeleteKontrolniBod @IdKontrolniBod int as
  update gtKontrolniBod set Priznaky = Priznaky | 1 where IdKontrolniBod = @IdKontrolniBod
go

-- ---------------------------------------------------------------- distances

create procedure gtGetCasyPresunu as
  select IdCasPresunu, Id_KontrolniBodOd, Id_KontrolniBodDo, Nazev, Poznamka, Cas, Tolerance, Priznaky from gtCasPresunu
  where Priznaky & 1 = 0
go
create procedure gtSaveCasPresunu @IdCasPresunu int, @Id_KontrolniBodOd int, @Id_KontrolniBodDo int, @Nazev varchar(80),
  @Poznamka varchar(1000), @Cas int, @Tolerance int, @Priznaky int as
begin
  if (@IdCasPresunu = 0)
  begin
    insert into gtCasPresunu (Id_KontrolniBodOd, Id_KontrolniBodDo, Nazev, Poznamka, Cas, Tolerance, Priznaky)
    values (@Id_KontrolniBodOd, @Id_KontrolniBodDo, @Nazev, @Poznamka, @Cas, @Tolerance, @Priznaky)
    return scope_identity()
  end
  update gtCasPresunu set Id_KontrolniBodOd = @Id_KontrolniBodOd, Id_KontrolniBodDo = @Id_KontrolniBodDo, Nazev = @Nazev,
    Poznamka = @Poznamka, Cas = @Cas, Tolerance = @Tolerance, Priznaky = @Priznaky
  where IdCasPresunu = @IdCasPresunu
  return @IdCasPresunu
end
go
-- Lists the paths that go through both checkpoints of the distance; deletes it only when there are none.
create procedure gtDeleteCasPresunu @IdCasPresunu int as
begin
  declare @Od int, @Do int
  select @Od = Id_KontrolniBodOd, @Do = Id_KontrolniBodDo from gtCasPresunu where IdCasPresunu = @IdCasPresunu
  select T.IdTrasa, T.Nazev from gtTrasa T
  where T.Priznaky & 1 = 0
    and exists (select 1 from gtTrasaKontrolniBod A where A.Id_Trasa = T.IdTrasa and A.Id_KontrolniBod = @Od)
    and exists (select 1 from gtTrasaKontrolniBod B where B.Id_Trasa = T.IdTrasa and B.Id_KontrolniBod = @Do)
  if (@@ROWCOUNT = 0)
    update gtCasPresunu set Priznaky = Priznaky | 1 where IdCasPresunu = @IdCasPresunu
end
go

-- ---------------------------------------------------------------- paths

create procedure gtGetTrasy @VcetneSmazanych bit as
  select IdTrasa, Nazev, Poznamka, Vyhlaseni, CasPrimo, TolerancePrimo, CasZpet, ToleranceZpet, Priznaky from gtTrasa
  where @VcetneSmazanych = 1 or Priznaky & 1 = 0 order by Nazev
go
create procedure gtGetTrasy_KontrolniBod @IdKontrolniBod int as
  select IdTrasa, Nazev, Poznamka, Vyhlaseni, CasPrimo, TolerancePrimo, CasZpet, ToleranceZpet, Priznaky from gtTrasa
  where Priznaky & 1 = 0 and IdTrasa in (select Id_Trasa from gtTrasaKontrolniBod where Id_KontrolniBod = @IdKontrolniBod)
  order by Nazev
go
create procedure gtGetTrasa @IdTrasa int as
  select IdTrasa, Nazev, Poznamka, Vyhlaseni, CasPrimo, TolerancePrimo, CasZpet, ToleranceZpet, Priznaky from gtTrasa
  where IdTrasa = @IdTrasa
go
create procedure gtSaveTrasa @IdTrasa int, @Nazev varchar(80), @Poznamka varchar(1000), @Vyhlaseni int, @CasPrimo int,
  @TolerancePrimo int, @CasZpet int, @ToleranceZpet int, @Priznaky int as
begin
  if (@IdTrasa = 0)
  begin
    insert into gtTrasa (Nazev, Poznamka, Vyhlaseni, CasPrimo, TolerancePrimo, CasZpet, ToleranceZpet, Priznaky)
    values (@Nazev, @Poznamka, @Vyhlaseni, @CasPrimo, @TolerancePrimo, @CasZpet, @ToleranceZpet, @Priznaky)
    return scope_identity()
  end
  update gtTrasa set Nazev = @Nazev, Poznamka = @Poznamka, Vyhlaseni = @Vyhlaseni, CasPrimo = @CasPrimo,
    TolerancePrimo = @TolerancePrimo, CasZpet = @CasZpet, ToleranceZpet = @ToleranceZpet, Priznaky = @Priznaky
  where IdTrasa = @IdTrasa
  return @IdTrasa
end
go
-- Lists the running tours (start alert, not started in time, started, alarm) that follow the path; deletes it
-- only when there are none.
create procedure gtDeleteTrasa @IdTrasa int as
begin
  select IdObchuzka, Id_Trasa from gtObchuzka where Id_Trasa = @IdTrasa and Stav in (1, 2, 3, 5)
  if (@@ROWCOUNT = 0)
    update gtTrasa set Priznaky = Priznaky | 1 where IdTrasa = @IdTrasa
end
go
create procedure gtDeleteTrasaKontrolniBody @IdTrasa int as
  delete from gtTrasaKontrolniBod where Id_Trasa = @IdTrasa
go
create procedure gtSaveTrasaKontrolniBod @IdTrasa int, @IdKontrolniBod int, @Poradi int as
  insert into gtTrasaKontrolniBod (Id_Trasa, Id_KontrolniBod, Poradi) values (@IdTrasa, @IdKontrolniBod, @Poradi)
go

-- ---------------------------------------------------------------- guards (persons), tours and their events

create procedure gtGetStrazny @IdOsoba int as
  select IDOsoba, Prijmeni, Jmeno, OsobniCislo, Titul, Funkce, Priznaky, isnull(Opravneni, 0), Opravneni2, isnull(ID_Uzel, 0)
  from Osoby where IDOsoba = @IdOsoba
go
-- The guards are the persons that tours were given to.
create procedure gtGetStrazni as
  select IDOsoba, Prijmeni, Jmeno, OsobniCislo, Titul, Funkce, Priznaky, isnull(Opravneni, 0), Opravneni2, isnull(ID_Uzel, 0)
  from Osoby where Priznaky & 1 = 0 and IDOsoba in (select Id_Osoba from gtObchuzkaUzivatel)
  order by Prijmeni, Jmeno
go
create procedure gtGetObchuzky @Od datetime, @Do datetime, @IdOsoba int = null as
  select IdObchuzka, Id_Trasa, Typ, MaxCas, Vyhlaseni, Zacatek, Stav, Poznamka, Priznaky from gtObchuzka
  where Zacatek >= @Od and Zacatek < dateadd(day, 1, cast(@Do as date))
    and (@IdOsoba is null or IdObchuzka in (select Id_Obchuzka from gtObchuzkaUzivatel where Id_Osoba = @IdOsoba))
  order by Zacatek
go
create procedure gtGetAkce @IdObchuzka int as
  select IdAkce, Id_Udalost, Id_Obchuzka, Id_KontrolniBod, Id_Osoba, MinCas, MaxCas, Cas, CasZruseni, Stav, Typ, Poznamka,
    Priznaky, Poradi
  from gtAkce where Id_Obchuzka = @IdObchuzka order by Poradi, IdAkce
go
