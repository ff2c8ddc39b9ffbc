-- Attendance extension, version 1 (nd1.zs): statuses, key bindings, attendance events with their change
-- history and the raw backup, break rules, general and personal parameters, monthly plans.
-- Runs through ScriptLoader on the VallaFen database; batches end with a line holding only a lowercase go.
insert into LogTabulky (IDTabulka, Nazev, Polozka, Klic) values (9, 'Dochazka', 'ID_Osoba', 'IDDochazka')
go
-- bit 0x01 of Priznaky marks a deleted status (kept for the events that name it)
create table Dochazka_Duvody (IDDuvod int not null primary key, Nazev varchar(80) not null, Popis varchar(2048) not null default '',
  Zkratka varchar(10) not null default '', Priznaky int not null default 0, BarvaPopredi varchar(6) not null default '000000',
  BarvaPozadi varchar(6) not null default 'FFFFFF', PriznakZapocitani int not null default 0, LimitDen int not null default 0,
  LimitMesic int not null default 0, LimitRok int not null default 0, AutoUkonceni int not null default 0)
go
-- 0 absence (an exit), 255 presence (an entry, counted into the fund)
insert into Dochazka_Duvody (IDDuvod, Nazev, BarvaPopredi, BarvaPozadi, PriznakZapocitani, AutoUkonceni) values (0, N'Nepřítomnost', 'FFFFFF', 'FF0000', 0, 4)
insert into Dochazka_Duvody (IDDuvod, Nazev, BarvaPopredi, BarvaPozadi, PriznakZapocitani, AutoUkonceni) values (255, N'Přítomnost', '000000', '00FF00', 1, 5)
go
create table Dochazka_Cfg (HWRidiciModul int not null, HWSitovyModul int not null, KodKlavesy int not null, ID_Duvod int not null,
  constraint Dochazka_Cfg_Unique unique (HWRidiciModul, HWSitovyModul, KodKlavesy))
go
-- bit 0x01 of Priznaky marks a deleted event
create table Dochazka (IDDochazka int identity(1,1) primary key, DatumACas datetime not null, ID_Duvod int not null, ID_Osoba int not null,
  Priznaky int not null default 0, ID_Zmenil int null, DuvodZmeny varchar(255) not null default '', DatumACasZmeny datetime not null default getdate())
go
create index ixDatumACas on Dochazka (DatumACas)
go
-- the events as the terminals sent them, never edited
create table Dochazka_Zaloha (IDDochazka int identity(1,1) primary key, DatumACas datetime not null, ID_Duvod int not null, ID_Osoba int not null,
  Priznaky int not null default 0)
go
create index ixDatumACasZaloha on Dochazka_Zaloha (DatumACas)
go
-- every state an event was saved in, the newest last
create table DochazkaZmeny (IDDochazkaZmena int identity(1,1) primary key, ID_Dochazka int not null, DatumACasZmeny datetime not null,
  DatumACas datetime not null, ID_Duvod int not null, Priznaky int not null, DuvodZmeny varchar(255) not null, ID_Zmenil int not null)
go
create table Dochazka_Pravidla (IDPravidlo int identity(1,1) primary key, Nazev varchar(80) not null, ID_Duvod1 int not null, Delka1 int not null,
  ID_Duvod2 int not null, Delka2 int not null, Priznaky int not null default 0, Poradi int not null default 0)
go
create table Dochazka_Plany (ID_Osoba int not null, Rok int not null, Mesic int not null, Nazev varchar(80) not null, Dny binary(31) not null,
  Priznaky int not null default 0, primary key (ID_Osoba, Rok, Mesic))
go
alter table Osoby add Dochazka_Uvazek int null
go
alter table Osoby add Dochazka_Priznaky int null
go
insert into Promenne (Nazev, Hodnota, Popis) values ('Dochazka_OdecetZac', 0, '')
insert into Promenne (Nazev, Hodnota, Popis) values ('Dochazka_OdecetKon', 0, '')
insert into Promenne (Nazev, Hodnota, Popis) values ('Dochazka_ZaokrZac', 0, '')
insert into Promenne (Nazev, Hodnota, Popis) values ('Dochazka_ZaokrKon', 0, '')
go
-- an event read from a controller: as before, plus an attendance event when the reader's key is bound to a status
drop procedure InsertArchiv
go
create procedure InsertArchiv @HWRidiciModul int, @HWSitovyModul int, @KodKarty varchar(16), @KodUdalosti int, @Duvod int, @DatumACas datetime as
begin
  declare @ID_Osoba int, @ID_Karta int, @ID_Duvod int
  if (@KodKarty <> '')
    select @ID_Karta = IDKarta, @ID_Osoba = ID_Osoba from Karty where Kod = @KodKarty and (Priznaky & 1) = 0
  insert into Archiv (ID_Osoba, ID_Karta, HWRidiciModul, HWSitovyModul, KodKarty, KodUdalosti, Duvod, DatumACas)
  values (@ID_Osoba, @ID_Karta, @HWRidiciModul, @HWSitovyModul, @KodKarty, @KodUdalosti, @Duvod, @DatumACas)
  if (@@Error <> 0) return -1
  if (@ID_Osoba is null) return 0
  if (@KodUdalosti = 1)
  begin
    select @ID_Duvod = ID_Duvod from Dochazka_Cfg where HWRidiciModul = @HWRidiciModul and HWSitovyModul = @HWSitovyModul and KodKlavesy = @Duvod
    if (@ID_Duvod is not null)
    begin
      insert into Dochazka (DatumACas, ID_Duvod, ID_Osoba, Priznaky) values (@DatumACas, @ID_Duvod, @ID_Osoba, 0)
      insert into Dochazka_Zaloha (DatumACas, ID_Duvod, ID_Osoba, Priznaky) values (@DatumACas, @ID_Duvod, @ID_Osoba, 0)
    end
  end
  return @ID_Osoba
end
go
create procedure SaveDochazka_Cfg @HWRidiciModul int, @HWSitovyModul int, @KodKlavesy int, @ID_Duvod int as
begin
  if not exists (select HWRidiciModul from Dochazka_Cfg where HWRidiciModul = @HWRidiciModul and HWSitovyModul = @HWSitovyModul and KodKlavesy = @KodKlavesy and ID_Duvod = @ID_Duvod)
  begin
    insert into Dochazka_Cfg (HWRidiciModul, HWSitovyModul, KodKlavesy, ID_Duvod) values (@HWRidiciModul, @HWSitovyModul, @KodKlavesy, @ID_Duvod)
    if (@@Error <> 0) return -1
  end
  return 0
end
go
create procedure DeleteDochazka_Cfg @HWRidiciModul int, @HWSitovyModul int, @KodKlavesy int, @ID_Duvod int as
begin
  delete from Dochazka_Cfg where HWRidiciModul = @HWRidiciModul and HWSitovyModul = @HWSitovyModul and KodKlavesy = @KodKlavesy and ID_Duvod = @ID_Duvod
  if (@@Error <> 0) return -1
  return 0
end
go
-- the status number is chosen by the operator: a new number adds the status, a known one updates it
create procedure SaveDuvod @IDDuvod int, @Nazev varchar(80), @Popis varchar(2048), @Zkratka varchar(10), @Priznaky int, @BarvaPopredi varchar(6),
  @BarvaPozadi varchar(6), @PriznakZapocitani int, @LimitDen int, @LimitMesic int, @LimitRok int, @AutoUkonceni int as
begin
  if not exists (select IDDuvod from Dochazka_Duvody where IDDuvod = @IDDuvod)
    insert into Dochazka_Duvody (IDDuvod, Nazev, Popis, Zkratka, Priznaky, BarvaPopredi, BarvaPozadi, PriznakZapocitani, LimitDen, LimitMesic, LimitRok, AutoUkonceni)
    values (@IDDuvod, @Nazev, @Popis, @Zkratka, @Priznaky, @BarvaPopredi, @BarvaPozadi, @PriznakZapocitani, @LimitDen, @LimitMesic, @LimitRok, @AutoUkonceni)
  else
    update Dochazka_Duvody set Nazev = @Nazev, Popis = @Popis, Zkratka = @Zkratka, Priznaky = @Priznaky, BarvaPopredi = @BarvaPopredi,
      BarvaPozadi = @BarvaPozadi, PriznakZapocitani = @PriznakZapocitani, LimitDen = @LimitDen, LimitMesic = @LimitMesic, LimitRok = @LimitRok,
      AutoUkonceni = @AutoUkonceni where IDDuvod = @IDDuvod
  if (@@Error <> 0) return -1
  return @IDDuvod
end
go
create procedure DeleteDuvod @IDDuvod int as
begin
  update Dochazka_Duvody set Priznaky = Priznaky | 1 where IDDuvod = @IDDuvod
  if (@@Error <> 0) return -1
  return 0
end
go
create procedure SavePravidlo @IDPravidlo int, @Nazev varchar(80), @Delka1 int, @Delka2 int, @ID_Duvod1 int, @ID_Duvod2 int, @Priznaky int, @Poradi int as
begin
  if not exists (select IDPravidlo from Dochazka_Pravidla where IDPravidlo = @IDPravidlo)
  begin
    insert into Dochazka_Pravidla (Nazev, ID_Duvod1, Delka1, ID_Duvod2, Delka2, Priznaky, Poradi) values (@Nazev, @ID_Duvod1, @Delka1, @ID_Duvod2, @Delka2, @Priznaky, @Poradi)
    if (@@Error <> 0) return -1
    return scope_identity()
  end
  update Dochazka_Pravidla set Nazev = @Nazev, ID_Duvod1 = @ID_Duvod1, Delka1 = @Delka1, ID_Duvod2 = @ID_Duvod2, Delka2 = @Delka2, Priznaky = @Priznaky,
    Poradi = @Poradi where IDPravidlo = @IDPravidlo
  if (@@Error <> 0) return -1
  return @IDPravidlo
end
go
create procedure DeletePravidlo @IDPravidlo int as
begin
  update Dochazka_Pravidla set Priznaky = Priznaky | 1 where IDPravidlo = @IDPravidlo
  if (@@Error <> 0) return -1
  return @IDPravidlo
end
go
-- adds (unknown id) or changes an event; returns its id; each saved state goes to DochazkaZmeny
create procedure SaveDochazka @IDDochazka int, @DatumACas datetime, @ID_Duvod int, @ID_Osoba int, @Priznaky int, @ID_Zmenil int,
  @DuvodZmeny varchar(255) = '' as
begin
  if not exists (select IDDochazka from Dochazka where IDDochazka = @IDDochazka)
  begin
    insert into Dochazka (DatumACas, ID_Duvod, ID_Osoba, Priznaky, ID_Zmenil, DuvodZmeny, DatumACasZmeny)
    values (@DatumACas, @ID_Duvod, @ID_Osoba, @Priznaky, @ID_Zmenil, isnull(@DuvodZmeny, ''), getdate())
    if (@@Error <> 0) return -1
    set @IDDochazka = scope_identity()
  end
  else
  begin
    update Dochazka set DatumACas = @DatumACas, ID_Duvod = @ID_Duvod, ID_Osoba = @ID_Osoba, Priznaky = @Priznaky, ID_Zmenil = @ID_Zmenil,
      DuvodZmeny = isnull(@DuvodZmeny, ''), DatumACasZmeny = getdate() where IDDochazka = @IDDochazka
    if (@@Error <> 0) return -1
  end
  insert into DochazkaZmeny (ID_Dochazka, DatumACasZmeny, DatumACas, ID_Duvod, Priznaky, DuvodZmeny, ID_Zmenil)
    select IDDochazka, DatumACasZmeny, DatumACas, ID_Duvod, Priznaky, DuvodZmeny, ID_Zmenil from Dochazka where IDDochazka = @IDDochazka
  return @IDDochazka
end
go
create procedure DeleteDochazka @IDDochazka int, @ID_Zmenil int, @DuvodZmeny varchar(255) = '' as
begin
  update Dochazka set Priznaky = Priznaky | 1, ID_Zmenil = @ID_Zmenil, DuvodZmeny = isnull(@DuvodZmeny, ''), DatumACasZmeny = getdate()
    where IDDochazka = @IDDochazka
  if (@@Error <> 0) return -1
  insert into DochazkaZmeny (ID_Dochazka, DatumACasZmeny, DatumACas, ID_Duvod, Priznaky, DuvodZmeny, ID_Zmenil)
    select IDDochazka, DatumACasZmeny, DatumACas, ID_Duvod, Priznaky, DuvodZmeny, ID_Zmenil from Dochazka where IDDochazka = @IDDochazka
  return 0
end
go
create procedure SaveDochazka_Plany @ID_Osoba int, @Mesic int, @Rok int, @Nazev varchar(80), @Dny binary(31), @Priznaky int as
begin
  if exists (select ID_Osoba from Dochazka_Plany where ID_Osoba = @ID_Osoba and Rok = @Rok and Mesic = @Mesic)
    update Dochazka_Plany set Nazev = @Nazev, Dny = @Dny, Priznaky = @Priznaky where ID_Osoba = @ID_Osoba and Rok = @Rok and Mesic = @Mesic
  else
    insert into Dochazka_Plany (ID_Osoba, Rok, Mesic, Nazev, Dny, Priznaky) values (@ID_Osoba, @Rok, @Mesic, @Nazev, @Dny, @Priznaky)
  if (@@Error <> 0) return -1
  return 0
end
go
create procedure SaveOsobniParametryDochazky @IdOsoba int, @Dochazka_Uvazek int, @Dochazka_Priznaky int as
begin
  update Osoby set Dochazka_Uvazek = @Dochazka_Uvazek, Dochazka_Priznaky = @Dochazka_Priznaky where IDOsoba = @IdOsoba
  if (@@Error <> 0) return -1
  return 0
end
go
insert into Promenne (Nazev, Hodnota, Popis) values ('DOCHAZKA_VERSION', 1, '')
go
