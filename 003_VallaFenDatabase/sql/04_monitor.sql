-- VallaFen database: gsMonitor, the procedure the events threads poll (003 EventsThread, 014 WorkingThread,
-- 017 GSThread). Runs after 01_core.sql into the same database.
-- Result sets: the server time; the settings stamp (the threads only compare it); the events newer than
-- @LastEventId in ascending IDUdalost, 17 columns in ArchiveEvent's order. The first read (@LastEventId = 0)
-- gives the newest 1000, the most lines the events table shows; the ids of the confirmations still waiting.
use VallaFen
go
-- Settings stamp (Promenne 'GSRefreshSetting'): gsRefreshSetting changes it, gsMonitor hands it out so the
-- pollers see that settings changed.
insert into Promenne (Nazev, Hodnota, Popis) values ('GSRefreshSetting', 0, '')
go
create procedure gsRefreshSetting as
  update Promenne set Hodnota = Hodnota + 1 where Nazev = 'GSRefreshSetting'
go
create procedure gsMonitor @LastEventId bigint, @AlertLevel int = 0 as
begin
  select getdate()
  select convert(varchar(20), Hodnota) from Promenne where Nazev = 'GSRefreshSetting'
  select e.IDUdalost, e.ID_Osoba, e.PersonText, e.ID_Karta, e.KodKarty, e.CardText, e.HWSitovyModul, e.ModuleText,
    e.HWRidiciModul, e.ControllerName, e.KodUdalosti, e.EventText, e.Duvod, e.DatumACas, e.Poznamka, e.UrovenVystrahy, ''
  from (select top 1000 a.IDUdalost, isnull(a.ID_Osoba, 0) as ID_Osoba, isnull(o.Prijmeni + ' ' + o.Jmeno, '') as PersonText,
      isnull(a.ID_Karta, 0) as ID_Karta, isnull(a.KodKarty, '') as KodKarty, isnull(k.Cislo, '') as CardText,
      isnull(a.HWSitovyModul, 0) as HWSitovyModul, isnull(s.Nazev, '') as ModuleText, isnull(a.HWRidiciModul, 0) as HWRidiciModul,
      isnull(r.Nazev, '') as ControllerName, isnull(a.KodUdalosti, 0) as KodUdalosti, isnull(u.Popis, '') as EventText,
      isnull(a.Duvod, 0) as Duvod, a.DatumACas, isnull(a.Poznamka, '') as Poznamka, isnull(u.UrovenVystrahy, 0) as UrovenVystrahy
    from Archiv a
    left join Osoby o on o.IDOsoba = a.ID_Osoba
    left join Karty k on k.IDKarta = a.ID_Karta
    left join RidiciModuly r on r.HWRidiciModul = a.HWRidiciModul
    left join SitoveModuly s on s.HW_RidiciModul = a.HWRidiciModul and s.HWSitovyModul = a.HWSitovyModul
    left join Udalosti u on u.HW_RidiciModul = a.HWRidiciModul and u.HW_SitovyModul = a.HWSitovyModul and u.KodUdalosti = a.KodUdalosti
    where a.IDUdalost > @LastEventId and isnull(u.UrovenVystrahy, 0) >= @AlertLevel
    order by a.IDUdalost desc) e
  order by e.IDUdalost
  select IdUdalostiPotvrzeni from UdalostiPotvrzeni where Potvrzeno = 0
end
go
