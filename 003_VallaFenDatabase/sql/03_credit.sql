-- VallaFen database, area 3 (credit, CR): the credit operations of persons (sell, use, cancel, lock,
-- notes), read by IDDatabase's credit methods and 010's credit controls and CreditOnlineThread.
-- Runs after 01_core.sql into the same database.
use VallaFen
go

-- ---------------------------------------------------------------- tables

-- the operation types (CRKreditOperationType.enOperationType 1..9); LzeStornovat: an operator may cancel it
create table crKreditTypOperace (IDKreditTypOperace int not null primary key, Nazev varchar(80) not null default '',
  Poznamka varchar(255) not null default '', Priznaky int not null default 0, LzeStornovat bit not null default 0)
go
-- one credit operation of a person; Id_OsobaKredit: the operation a cancel (type 4) reverses;
-- Priznaky 0x01 deleted, 0x02 archived (locked, no more cancel or note), 0x04 cancelled
create table crOsobaKredit (IdOsobaKredit bigint identity(1,1) primary key, Id_OsobaKredit bigint null, Id_Osoba int not null,
  Id_Operator int null, Id_KreditTypOperace int not null, DatumACas datetime not null default getdate(),
  ZmenaKreditu int not null default 0, Poznamka varchar(1000) not null default '', Priznaky int not null default 0)
go
create index ixId_Osoba on crOsobaKredit (Id_Osoba)
go
create index ixDatumACas on crOsobaKredit (DatumACas)
go

-- ---------------------------------------------------------------- functions

-- the person's balance just after the operation @IdOperaceKredit
create function crHodnotaKreditu_KreditOperace (@IdOperaceKredit bigint) returns int as
begin
  return (select isnull(sum(K.ZmenaKreditu), 0) from crOsobaKredit K
    where K.Id_Osoba = (select Id_Osoba from crOsobaKredit where IdOsobaKredit = @IdOperaceKredit) and K.IdOsobaKredit <= @IdOperaceKredit)
end
go

-- ---------------------------------------------------------------- credit operations

-- the person's balance, as the return value
create procedure crGetKreditHodnota @IDOsoba int as
  return (select isnull(sum(ZmenaKreditu), 0) from crOsobaKredit where Id_Osoba = @IDOsoba)
go
create procedure crGetKreditTypOperace as
  select IDKreditTypOperace, Nazev, Poznamka, Priznaky, LzeStornovat from crKreditTypOperace order by IDKreditTypOperace
go
-- an operator sells credit (type 2); refused (-1) for a deleted or unknown person, (-2) when the balance would drop below zero
create procedure crChangeKreditOsobaOperator @IDOsoba int, @IdOperator int, @ZmenaKreditu int, @Poznamka varchar(1000) as
begin
  declare @hodnota int
  if not exists (select * from Osoby where IDOsoba = @IDOsoba and (Priznaky & 1) = 0) return -1
  exec @hodnota = crGetKreditHodnota @IDOsoba
  if (@hodnota + @ZmenaKreditu < 0) return -2
  insert into crOsobaKredit (Id_Osoba, Id_Operator, Id_KreditTypOperace, ZmenaKreditu, Poznamka) values (@IDOsoba, @IdOperator, 2, @ZmenaKreditu, @Poznamka)
  if (@@Error <> 0) return -3
  return 0
end
go
-- an operator subtracts one credit unit (type 9); refused (-1) for a deleted or unknown person, (-2) without credit
create procedure crKreditUse @IDOsoba int, @IdOperator int, @Poznamka varchar(1000) as
begin
  declare @hodnota int
  if not exists (select * from Osoby where IDOsoba = @IDOsoba and (Priznaky & 1) = 0) return -1
  exec @hodnota = crGetKreditHodnota @IDOsoba
  if (@hodnota < 1) return -2
  insert into crOsobaKredit (Id_Osoba, Id_Operator, Id_KreditTypOperace, ZmenaKreditu, Poznamka) values (@IDOsoba, @IdOperator, 9, -1, @Poznamka)
  if (@@Error <> 0) return -3
  return 0
end
go
-- an operator locks the person's credit operations (type 1): those up to now are archived and can no longer be cancelled
create procedure crKreditOperationsLock @IDOsoba int, @IdOperator int, @Poznamka varchar(1000) as
begin
  if not exists (select * from Osoby where IDOsoba = @IDOsoba and (Priznaky & 1) = 0) return -1
  update crOsobaKredit set Priznaky = Priznaky | 2 where Id_Osoba = @IDOsoba
  insert into crOsobaKredit (Id_Osoba, Id_Operator, Id_KreditTypOperace, ZmenaKreditu, Poznamka) values (@IDOsoba, @IdOperator, 1, 0, @Poznamka)
  if (@@Error <> 0) return -3
  return 0
end
go
-- an operator cancels an operation (type 4 books the reversed change); refused (-1) for an unknown, archived, cancelled
-- or not cancellable operation, (-2) when the balance would drop below zero
create procedure crCancelKreditOsoba @IdOsobaKredit bigint, @IdOperator int, @Poznamka varchar(1000) as
begin
  declare @IDOsoba int, @zmena int, @hodnota int
  select @IDOsoba = K.Id_Osoba, @zmena = K.ZmenaKreditu from crOsobaKredit K join crKreditTypOperace T on K.Id_KreditTypOperace = T.IDKreditTypOperace
  where K.IdOsobaKredit = @IdOsobaKredit and (K.Priznaky & 7) = 0 and T.LzeStornovat = 1
  if (@IDOsoba is null) return -1
  exec @hodnota = crGetKreditHodnota @IDOsoba
  if (@hodnota - @zmena < 0) return -2
  update crOsobaKredit set Priznaky = Priznaky | 4 where IdOsobaKredit = @IdOsobaKredit
  insert into crOsobaKredit (Id_OsobaKredit, Id_Osoba, Id_Operator, Id_KreditTypOperace, ZmenaKreditu, Poznamka)
  values (@IdOsobaKredit, @IDOsoba, @IdOperator, 4, -@zmena, @Poznamka)
  if (@@Error <> 0) return -3
  return 0
end
go
create procedure crChangeNote @IdOsobaKredit bigint, @Poznamka varchar(1000) as
  update crOsobaKredit set Poznamka = @Poznamka where IdOsobaKredit = @IdOsobaKredit
go
-- CreditOnlineThread: the server's time, then the operations after @LastOperaceId with the texts of person and operator
-- ("Family Name, Title (PersonalNumber)" as IDPerson.IDPersonText builds them)
create procedure crMonitor @LastOperaceId bigint as
begin
  select getdate()
  select K.IdOsobaKredit, isnull(K.Id_OsobaKredit, 0), K.Id_Osoba,
    isnull(O.Prijmeni + case when O.Jmeno <> '' then ' ' + O.Jmeno else '' end + case when O.Titul <> '' then ', ' + O.Titul else '' end
      + case when O.OsobniCislo <> '' then ' (' + O.OsobniCislo + ')' else '' end, ''),
    isnull(K.Id_Operator, 0),
    isnull(P.Prijmeni + case when P.Jmeno <> '' then ' ' + P.Jmeno else '' end + case when P.Titul <> '' then ', ' + P.Titul else '' end
      + case when P.OsobniCislo <> '' then ' (' + P.OsobniCislo + ')' else '' end, ''),
    K.Id_KreditTypOperace, K.DatumACas, K.ZmenaKreditu, K.Poznamka, K.Priznaky
  from crOsobaKredit K left join Osoby O on K.Id_Osoba = O.IDOsoba left join Osoby P on K.Id_Operator = P.IDOsoba
  where K.IdOsobaKredit > @LastOperaceId order by K.IdOsobaKredit
end
go

-- ---------------------------------------------------------------- credit users and operators

-- the operators: who ever booked an operation, the administrators, and the credit operators (rights2 0x20 with 0x400 or 0x800)
create procedure GetCreditSystemOperators as
  select IDOsoba from Osoby where IDOsoba in (select Id_Operator from crOsobaKredit)
    or (Opravneni & 1) = 1 or ((Opravneni2 & 0x20) = 0x20 and ((Opravneni2 & 0x400) = 0x400 or (Opravneni2 & 0x800) = 0x800))
  order by Prijmeni, Jmeno
go
create procedure GetCreditSystemAllUsers as
  select IDOsoba from Osoby where (Priznaky & 1) = 0 and ID_Uzel is not null order by Prijmeni, Jmeno
go
create procedure GetCreditSystemDeletedUsers as
  select IDOsoba from Osoby where (Priznaky & 1) = 1 order by Prijmeni, Jmeno
go

-- ---------------------------------------------------------------- first rows

insert into crKreditTypOperace (IDKreditTypOperace, Nazev, LzeStornovat) values (1, 'Zamek kreditnich operaci', 0)
insert into crKreditTypOperace (IDKreditTypOperace, Nazev, LzeStornovat) values (2, 'Kredit prodan operatorem', 1)
insert into crKreditTypOperace (IDKreditTypOperace, Nazev, LzeStornovat) values (3, 'Kredit odecten systemovou udalosti', 1)
insert into crKreditTypOperace (IDKreditTypOperace, Nazev, LzeStornovat) values (4, 'Storno kreditni operace', 0)
insert into crKreditTypOperace (IDKreditTypOperace, Nazev, LzeStornovat) values (5, 'Pristup odepren - nedostatecny kredit', 0)
insert into crKreditTypOperace (IDKreditTypOperace, Nazev, LzeStornovat) values (6, 'Pristup odepren - nesplnena pravidla APB', 0)
insert into crKreditTypOperace (IDKreditTypOperace, Nazev, LzeStornovat) values (7, 'Pristup odepren - neplatne opravneni', 0)
insert into crKreditTypOperace (IDKreditTypOperace, Nazev, LzeStornovat) values (8, 'Pristup odepren - neplatne podminky vstupu', 0)
insert into crKreditTypOperace (IDKreditTypOperace, Nazev, LzeStornovat) values (9, 'Kredit odecten operatorem', 1)
go
