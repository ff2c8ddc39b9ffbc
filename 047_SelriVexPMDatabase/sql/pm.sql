-- VallaFen database, parking (PM) area: occupancy of the parking groups and the parking events, with the
-- pm* procedures PMDatabase calls. Runs after 003_VallaFenDatabase/sql/01_core.sql.
use VallaFen
go

create table pmParkovisteSkupina (Id_Parkoviste int not null, Id_Skupina int not null, Obsazenost int not null default 0,
  Kapacita int not null default 0, Poznamka varchar(1000) not null default '', Priznaky int not null default 0,
  primary key (Id_Parkoviste, Id_Skupina))
go
create table pmUdalost (IdUdalost bigint identity(1,1) primary key, Id_Parkoviste int not null, Id_Osoba int not null default 0,
  Id_KontrolniBod int not null default 0, Id_Typ int not null, SystemId int not null default 0, KodUdalosti int not null default 0,
  DatumACas datetime not null, Priznaky int not null default 0, Id_USR int not null default 0)
go

create procedure pmSaveManualPass @Id_Parkoviste int, @Id_KontrolniBod int, @Id_Skupina int, @Id_Osoba int, @Id_Typ int,
  @SystemId int, @Id_USR int as
begin
  insert into pmUdalost (Id_Parkoviste, Id_Osoba, Id_KontrolniBod, Id_Typ, SystemId, DatumACas, Id_USR)
  values (@Id_Parkoviste, @Id_Osoba, @Id_KontrolniBod, @Id_Typ, @SystemId, getdate(), @Id_USR)
  -- type 5 is an entry, 6 an exit
  if (@Id_Skupina <> 0)
    update pmParkovisteSkupina set Obsazenost = Obsazenost + case when @Id_Typ = 5 then 1 else -1 end
    where Id_Parkoviste = @Id_Parkoviste and Id_Skupina = @Id_Skupina
end
go
create procedure pmSaveInventura @Id_Parkoviste int, @Id_Skupina int, @Obsazenost int, @Id_USR int as
begin
  update pmParkovisteSkupina set Obsazenost = @Obsazenost where Id_Parkoviste = @Id_Parkoviste and Id_Skupina = @Id_Skupina
  insert into pmUdalost (Id_Parkoviste, Id_Typ, DatumACas, Id_USR) values (@Id_Parkoviste, 17, getdate(), @Id_USR)
end
go
create procedure pmGetOsoby_Uzel @Id_Uzel int as
  select IDOsoba, Prijmeni + ' ' + Jmeno from Osoby where ID_Uzel = @Id_Uzel
go
