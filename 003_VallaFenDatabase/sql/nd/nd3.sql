-- Attendance extension, version 3 (nd3.zs): time accounts with the statuses counted into them, and status
-- change rules.
create table Dochazka_Konto (IdDochazka_Konto int identity(1,1) primary key, Nazev varchar(80) not null, Popis varchar(2048) not null default '',
  BarvaPopredi varchar(6) not null default '000000', BarvaPozadi varchar(6) not null default 'FFFFFF', Priznaky int not null default 0)
go
create table Dochazka_Konto_Duvod (Id_Dochazka_Konto int not null, Id_Duvod int not null, primary key (Id_Dochazka_Konto, Id_Duvod))
go
create table Dochazka_ZmenyStavu (IdDochazka_ZmenyStavu int identity(1,1) primary key, Id_DuvodFrom int not null, Id_DuvodTo int not null,
  Id_DuvodSubstitute int not null, DobaMin int not null, DobaMax int not null, DobaUpozorneni int not null, Popis varchar(2048) not null default '',
  Priznaky int not null default 0)
go
create procedure GetDochazka_Konto @IdDochazka_Konto int as
  select IdDochazka_Konto, Nazev, Popis, BarvaPopredi, BarvaPozadi, Priznaky from Dochazka_Konto where IdDochazka_Konto = @IdDochazka_Konto
go
create procedure GetDochazka_KontoList as
  select IdDochazka_Konto, Nazev, Popis, BarvaPopredi, BarvaPozadi, Priznaky from Dochazka_Konto order by Nazev
go
create procedure SaveDochazka_Konto @IdDochazka_Konto int, @Name varchar(80), @Description varchar(2048), @ForeColor varchar(6), @BackColor varchar(6), @Flags int as
begin
  if not exists (select IdDochazka_Konto from Dochazka_Konto where IdDochazka_Konto = @IdDochazka_Konto)
  begin
    insert into Dochazka_Konto (Nazev, Popis, BarvaPopredi, BarvaPozadi, Priznaky) values (@Name, @Description, @ForeColor, @BackColor, @Flags)
    return scope_identity()
  end
  update Dochazka_Konto set Nazev = @Name, Popis = @Description, BarvaPopredi = @ForeColor, BarvaPozadi = @BackColor, Priznaky = @Flags
    where IdDochazka_Konto = @IdDochazka_Konto
  return @IdDochazka_Konto
end
go
create procedure DeleteDochazka_Konto @IdDochazka_Konto int as
begin
  delete from Dochazka_Konto_Duvod where Id_Dochazka_Konto = @IdDochazka_Konto
  delete from Dochazka_Konto where IdDochazka_Konto = @IdDochazka_Konto
  return 0
end
go
create procedure GetDochazka_Konto_Duvod_DuvodList @Id_Dochazka_Konto int as
  select Id_Duvod from Dochazka_Konto_Duvod where Id_Dochazka_Konto = @Id_Dochazka_Konto
go
create procedure GetDochazka_Konto_Duvod_KontoList @Id_Duvod int as
  select Id_Dochazka_Konto from Dochazka_Konto_Duvod where Id_Duvod = @Id_Duvod
go
create procedure SaveDochazka_Konto_Duvod @Id_Dochazka_Konto int, @Id_Duvod int as
begin
  if not exists (select Id_Duvod from Dochazka_Konto_Duvod where Id_Dochazka_Konto = @Id_Dochazka_Konto and Id_Duvod = @Id_Duvod)
    insert into Dochazka_Konto_Duvod (Id_Dochazka_Konto, Id_Duvod) values (@Id_Dochazka_Konto, @Id_Duvod)
  return 0
end
go
create procedure DeleteDochazka_Konto_Duvod @Id_Dochazka_Konto int, @Id_Duvod int as
begin
  delete from Dochazka_Konto_Duvod where Id_Dochazka_Konto = @Id_Dochazka_Konto and Id_Duvod = @Id_Duvod
  return 0
end
go
-- one rule as ChangeStatusRuleLoad reads it: id, status from, substitute status, description, minimum, maximum, warning, flags
create procedure GetDochazka_ZmenyStavu @IdDochazka_ZmenyStavu int as
  select IdDochazka_ZmenyStavu, Id_DuvodFrom, Id_DuvodSubstitute, Popis, DobaMin, DobaMax, DobaUpozorneni, Priznaky
  from Dochazka_ZmenyStavu where IdDochazka_ZmenyStavu = @IdDochazka_ZmenyStavu
go
create procedure GetDochazka_ZmenyStavuList as
  select IdDochazka_ZmenyStavu, Id_DuvodFrom, Id_DuvodTo, Id_DuvodSubstitute, DobaMin, DobaMax, DobaUpozorneni, Popis, Priznaky
  from Dochazka_ZmenyStavu order by IdDochazka_ZmenyStavu
go
create procedure SaveDochazka_ZmenyStavu @IdDochazka_ZmenyStavu int, @Id_DuvodFrom int, @Id_DuvodTo int, @Id_DuvodSubstitute int, @DobaMin int,
  @DobaMax int, @DobaUpozorneni int, @Description varchar(2048), @Flags int as
begin
  if not exists (select IdDochazka_ZmenyStavu from Dochazka_ZmenyStavu where IdDochazka_ZmenyStavu = @IdDochazka_ZmenyStavu)
  begin
    insert into Dochazka_ZmenyStavu (Id_DuvodFrom, Id_DuvodTo, Id_DuvodSubstitute, DobaMin, DobaMax, DobaUpozorneni, Popis, Priznaky)
    values (@Id_DuvodFrom, @Id_DuvodTo, @Id_DuvodSubstitute, @DobaMin, @DobaMax, @DobaUpozorneni, @Description, @Flags)
    return scope_identity()
  end
  update Dochazka_ZmenyStavu set Id_DuvodFrom = @Id_DuvodFrom, Id_DuvodTo = @Id_DuvodTo, Id_DuvodSubstitute = @Id_DuvodSubstitute, DobaMin = @DobaMin,
    DobaMax = @DobaMax, DobaUpozorneni = @DobaUpozorneni, Popis = @Description, Priznaky = @Flags where IdDochazka_ZmenyStavu = @IdDochazka_ZmenyStavu
  return @IdDochazka_ZmenyStavu
end
go
create procedure DeleteDochazka_ZmenyStavu @IdDochazka_ZmenyStavu int as
begin
  delete from Dochazka_ZmenyStavu where IdDochazka_ZmenyStavu = @IdDochazka_ZmenyStavu
  return 0
end
go
update Promenne set Hodnota = 3 where Nazev = 'DOCHAZKA_VERSION'
go
