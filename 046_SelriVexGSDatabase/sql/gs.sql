-- VallaFen database, graphic supervision (GS) area: the map symbols of the layers, with the gs* procedures
-- GSDatabase calls. Runs after 003_VallaFenDatabase/sql/01_core.sql.
-- Bit 0x01 of Priznaky marks a deleted row.
use VallaFen
go

create table gsSymbol (IdSymbol int identity(1,1) primary key, Id_Vrstva int not null, SystemId int not null, ModulId int not null,
  KodUdalosti int not null default 0, Nazev varchar(80) not null default '', Poznamka varchar(1000) not null default '',
  Knihovna varchar(255) not null default '', Trida varchar(255) not null default '', Horni int not null default 0,
  Levy int not null default 0, Id_VrstvaOtevrit int not null default 0, Priznaky int not null default 0,
  Nastaveni varchar(max) not null default '')
go

create procedure gsSaveSymbol @IdSymbol int, @Id_Vrstva int, @SystemId int, @ModulId int, @KodUdalosti int, @Nazev varchar(80),
  @Poznamka varchar(1000), @Knihovna varchar(255), @Trida varchar(255), @Horni int, @Levy int, @Id_VrstvaOtevrit int,
  @Priznaky int, @Nastaveni varchar(max) as
begin
  if (@IdSymbol = 0)
  begin
    insert into gsSymbol (Id_Vrstva, SystemId, ModulId, KodUdalosti, Nazev, Poznamka, Knihovna, Trida, Horni, Levy, Id_VrstvaOtevrit, Priznaky, Nastaveni)
    values (@Id_Vrstva, @SystemId, @ModulId, @KodUdalosti, @Nazev, @Poznamka, @Knihovna, @Trida, @Horni, @Levy, @Id_VrstvaOtevrit, @Priznaky, @Nastaveni)
    select scope_identity()
    return
  end
  update gsSymbol set Id_Vrstva = @Id_Vrstva, SystemId = @SystemId, ModulId = @ModulId, KodUdalosti = @KodUdalosti, Nazev = @Nazev,
    Poznamka = @Poznamka, Knihovna = @Knihovna, Trida = @Trida, Horni = @Horni, Levy = @Levy, Id_VrstvaOtevrit = @Id_VrstvaOtevrit,
    Priznaky = @Priznaky, Nastaveni = @Nastaveni
  where IdSymbol = @IdSymbol
  select @IdSymbol
end
go
create procedure gsDeleteSymbol @IdSymbol int as
  update gsSymbol set Priznaky = Priznaky | 1 where IdSymbol = @IdSymbol
go
create procedure gsGetSymbol @IdSymbol int as
  select IdSymbol, Id_Vrstva, SystemId, ModulId, KodUdalosti, Nazev, Poznamka, Knihovna, Trida, Horni, Levy, Id_VrstvaOtevrit, Priznaky, Nastaveni
  from gsSymbol where IdSymbol = @IdSymbol and (Priznaky & 1) = 0
go
