-- Attendance extension, version 2 (nd2.zs): month cards, which also hold the month locks (one row per lock or
-- unlock; the newest decides).
create table Dochazka_Karty (IDKarta int identity(1,1) primary key, ID_Osoba int not null, Mesic int not null, Rok int not null,
  Odpracovano1 float not null default 0, Odpracovano2 float not null default 0, Odpracovano3 float not null default 0,
  Prescas1 float not null default 0, Prescas2 float not null default 0, Prescas3 float not null default 0,
  DovolenaLonska float not null default 0, DovolenaLetosni float not null default 0, DovolenaVybrana float not null default 0,
  Fond float not null default 0, Zpracoval int not null, ZpracovalKdy datetime not null default getdate(),
  Schvalil int not null default 0, SchvalilKdy datetime not null default getdate(), Priznaky int not null default 0)
go
create procedure SaveZamekDochazky @ID_Osoba int, @Zpracoval int, @Mesic int, @Rok int, @Priznaky int as
begin
  insert into Dochazka_Karty (ID_Osoba, Mesic, Rok, Zpracoval, ZpracovalKdy, Priznaky) values (@ID_Osoba, @Mesic, @Rok, @Zpracoval, getdate(), @Priznaky)
  if (@@Error <> 0) return -1
  return scope_identity()
end
go
update Promenne set Hodnota = 2 where Nazev = 'DOCHAZKA_VERSION'
go
