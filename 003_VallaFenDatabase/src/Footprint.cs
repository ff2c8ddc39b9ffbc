/*
 * Defines the set of per-person data exports. Each Footprint pairs an output file name with a SQL
 * select that takes the person id as the @IDOsoba parameter, plus a flag that marks exports whose
 * rows carry image bytes instead of tabular text. The catalogue is a series of public static
 * instances, and Footprints gathers them into one list in a fixed order on its first read. File
 * names carry a two-digit numeric prefix, and tabular exports also get the .csv extension from
 * _extension. Column aliases in each query give the English headers of the result.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace VallaFen.Database
{
    /// <summary>
    /// Instances are plain mutable holders. The catalogue fields are public and not readonly, and
    /// Footprints stores references to the same objects. So a change to a catalogue entry's Query
    /// or Path is also seen through the list.
    /// </summary>
    public class Footprint
    {
        /// <summary>
        /// Must stay declared above the footprint fields. Static initializers run in textual order,
        /// so if this ran later, every path below would be built while it is still null.
        /// Concatenating null adds nothing, which would give names such as "01-personal-data" with
        /// no extension.
        /// </summary>
        private static string _extension = ".csv";

        /// <summary>
        /// Built on the first read from the static fields, which are initialized by then, and
        /// cached in _footprints; later reads return the same list object. The order of the Add
        /// calls is the order of the list. A footprint declared below but not added here is left
        /// out of the list. Reassigning one of the public fields after the first read does not
        /// change what the list holds.
        /// </summary>
        public static List<Footprint> Footprints
        {
            get
            {
                if (_footprints == null)
                {
                    _footprints = new List<Footprint>();

                    _footprints.Add(PersonalData);
                    _footprints.Add(PersonalDocuments);
                    _footprints.Add(Events);
                    _footprints.Add(Log);
                    _footprints.Add(GTLog);
                    _footprints.Add(GTTours);
                    _footprints.Add(Credit);
                    _footprints.Add(AccessCards);
                    _footprints.Add(AccessCardsHistory);
                    _footprints.Add(CurrentPresence);
                    _footprints.Add(CurrentPresenceNote);
                    _footprints.Add(CalendarEvents);
                    _footprints.Add(Attendance);
                    _footprints.Add(AttendanceChanges);
                    _footprints.Add(Parking);
                    _footprints.Add(AccessGroups);
                    _footprints.Add(AssignedRooms);
                    _footprints.Add(AssignedRentableItems);
                    _footprints.Add(EhsQualification);
                    _footprints.Add(EhsTrainer);
                    _footprints.Add(EhsResponsiblePerson);
                    _footprints.Add(EhsContractMember);
                    _footprints.Add(EhsContractStatusChanged);
                    _footprints.Add(OfflineImage);
                    _footprints.Add(EventImages);
                    _footprints.Add(ArchiveEventConfirmations);
                }

                return _footprints;
            }
        }
        private static List<Footprint> _footprints = null;
        private bool _isBinary;
        /// <summary>
        /// True for exports whose query returns image bytes. Only the three-argument constructor
        /// sets it; it stays false for footprints built through the two-argument one.
        /// </summary>
        public bool IsBinary
        {
            get { return _isBinary; }
            set { _isBinary = value; }
        }


        /// <summary>
        /// Header data for the person matched on IDOsoba. The node table is left-joined, so a
        /// person with no folder node still appears, with '-' in Folder.
        /// </summary>
        public static Footprint PersonalData = new Footprint(
            "01-personal-data" + _extension,
            "select " + Environment.NewLine +
            "	O.[Jmeno] as [Name 1]" + Environment.NewLine +
            "	,O.[Prijmeni] as [Name 2]" + Environment.NewLine +
            "	,O.[RodnePrijmeni] as [Name 3]" + Environment.NewLine +
            "	,O.[Titul] as [Title]" + Environment.NewLine +
            "	,O.[Pracoviste] as [Site]" + Environment.NewLine +
            "	,O.[Funkce] as [Job]" + Environment.NewLine +
            "	,O.[OsobniCislo] as [Personal number]" + Environment.NewLine +
            "	,O.[Telefon] as [Phone]" + Environment.NewLine +
            "	,O.[Mobil] as [Mobile phone]" + Environment.NewLine +
            "	,O.[EMail] as [E-mail]" + Environment.NewLine +
            "	,O.[Dochazka_Uvazek] as [Attendance]" + Environment.NewLine +
            "	,IsNull(U.Nazev,'-') as [Folder]" + Environment.NewLine +
            "from " + Environment.NewLine +
            "	Osoby O" + Environment.NewLine +
            "	left join Uzly U on (O.ID_Uzel = U.IDUzel)" + Environment.NewLine +
            "	left join Fotky F on (O.ID_Fotka = F.IDFotka)" + Environment.NewLine +
            "where" + Environment.NewLine +
            "	IDOsoba = @IDOsoba" + Environment.NewLine);

        /// <summary>
        /// One row per document linked to the person. There are no lookups, so the MRZ columns come
        /// out as stored.
        /// </summary>
        public static Footprint PersonalDocuments = new Footprint(
            "02-personal-documents" + _extension,
            "select" + Environment.NewLine +
            "	D.[Cislo] as [DocumentNumber]" + Environment.NewLine +
            "	,D.[MRZDokladTyp] as [DocumentType]" + Environment.NewLine +
            "	,D.[MRZDokladPodtyp] as [DocumentSubtype]" + Environment.NewLine +
            "	,D.[MRZDokladVydal] as [Issuer]" + Environment.NewLine +
            "	,D.[MRZJmeno] as [Name]" + Environment.NewLine +
            "	,D.[MRZPrijmeni] as [Family]" + Environment.NewLine +
            "from" + Environment.NewLine +
            "	Doklad D" + Environment.NewLine +
            "where" + Environment.NewLine +
            "	D.Id_Osoba = @IDOsoba" + Environment.NewLine);

        /// <summary>
        /// Each lookup is a left join, so a missing system, module, event description or card gives
        /// '?' instead of dropping the row. Event text is matched on the code together with both
        /// module ids, so one code can read differently under different modules.
        /// </summary>
        public static Footprint Events = new Footprint(
            "03-events" + _extension,
            "select" + Environment.NewLine +
            "    A.[DatumACas] as [Date and time]" + Environment.NewLine +
            "	,IsNull(R.[Nazev], '?') as [System]" + Environment.NewLine +
            "	,IsNull(S.[Nazev], '?') as [Module]" + Environment.NewLine +
            "	,IsNull(U.[Popis], '?') as [Event]" + Environment.NewLine +
            "    ,IsNull(K.Cislo, '?') as [Access card]" + Environment.NewLine +
            "	,A.[Duvod] as [Key code]" + Environment.NewLine +
            "	,A.[IDUdalost] as [Id]" + Environment.NewLine +
            "from" + Environment.NewLine +
            "    Archiv A" + Environment.NewLine +
            "    left join RidiciModuly R on(A.HWRidiciModul = R.HWRidiciModul)" + Environment.NewLine +
            "    left join SitoveModuly S on(A.HWRidiciModul = S.HW_RidiciModul and A.HWSitovyModul = S.HWSitovyModul)" + Environment.NewLine +
            "    left join Udalosti U on(A.KodUdalosti = U.KodUdalosti and A.HWRidiciModul = U.HW_RidiciModul and A.HWSitovyModul = U.HW_SitovyModul)" + Environment.NewLine +
            "    left join Karty K on (K.IDKarta = A.ID_Karta)" + Environment.NewLine +
            "where" + Environment.NewLine +
            "    A.[ID_Osoba] = @IDOsoba");

        /// <summary>
        /// Table id and operation code are exported raw, without lookups.
        /// </summary>
        public static Footprint Log = new Footprint(
            "04-log" + _extension,
            "select" + Environment.NewLine +
            "	DatumACas as [Date and time]" + Environment.NewLine +
            "	,ID_Tabulka as [Table]" + Environment.NewLine +
            "	,Kod as [Operation]" + Environment.NewLine +
            "from" + Environment.NewLine +
            "	LogProgramu" + Environment.NewLine +
            "where" + Environment.NewLine +
            "	ID_Osoba = @IDOsoba");

        /// <summary>
        /// Operation is the stored type value, with no lookup.
        /// </summary>
        public static Footprint GTLog = new Footprint(
            "05-gt-log" + _extension,
            "select" + Environment.NewLine +
            "    [Cas] as [Date and time]" + Environment.NewLine +
            "    ,[Typ] as [Operation]" + Environment.NewLine +
            "from" + Environment.NewLine +
            "    gtAkce" + Environment.NewLine +
            "where" + Environment.NewLine +
            "    Id_Osoba = @IDOsoba");

        /// <summary>
        /// Reaches tours through the OU link table. A missing tour or route gives null columns
        /// rather than a lost row.
        /// </summary>
        public static Footprint GTTours = new Footprint(
            "05-gt-tours" + _extension,
            "select" + Environment.NewLine +
            "	O.[Zacatek] as [Start date and time]" + Environment.NewLine +
            "	,T.[Nazev] as [Tour name]" + Environment.NewLine +
            "from " + Environment.NewLine +
            "	gtObchuzkaUzivatel OU" + Environment.NewLine +
            "	left join gtObchuzka O on (OU.Id_Obchuzka = O.IdObchuzka)" + Environment.NewLine +
            "	left join gtTrasa T on (O.Id_Trasa = T.IdTrasa)" + Environment.NewLine +
            "where" + Environment.NewLine +
            "	OU.Id_Osoba = @IDOsoba" + Environment.NewLine);

        /// <summary>
        /// Operation falls back to the raw type id when the type row is missing. IsNull returns the
        /// type of its first argument, so that id is converted to the name column's type.
        /// </summary>
        public static Footprint Credit = new Footprint(
            "06-credit" + _extension,
            "select" + Environment.NewLine +
            "	OK.[DatumACas] as [DateAndTime]" + Environment.NewLine +
            "	,OK.[ZmenaKreditu] as [Change]" + Environment.NewLine +
            "	,OK.[Poznamka] as [Note]" + Environment.NewLine +
            "	,IsNull(KT.[Nazev], OK.[Id_KreditTypOperace]) as [Operation]" + Environment.NewLine +
            "from" + Environment.NewLine +
            "	crOsobaKredit OK" + Environment.NewLine +
            "	left join crKreditTypOperace KT on (OK.Id_KreditTypOperace = KT.IDKreditTypOperace)" + Environment.NewLine +
            "where" + Environment.NewLine +
            "	Id_Osoba = @IDOsoba");

        /// <summary>
        /// Only the label of each card currently linked to the person.
        /// </summary>
        public static Footprint AccessCards = new Footprint(
            "07-access-cards" + _extension,
            "select" + Environment.NewLine +
            "	Cislo as [Label]" + Environment.NewLine +
            "from" + Environment.NewLine +
            "	Karty" + Environment.NewLine +
            "where" + Environment.NewLine +
            "	ID_Osoba = @IDOsoba");

        /// <summary>
        /// Ownership history from the card-owner log, with '?' when the card row no longer exists.
        /// </summary>
        public static Footprint AccessCardsHistory = new Footprint(
            "08-access-cards-history" + _extension,
            "select" + Environment.NewLine +
            "	L.DatumACas as [Date and time]" + Environment.NewLine +
            "	,IsNull(K.Cislo, '?') as [Label]" + Environment.NewLine +
            "from" + Environment.NewLine +
            "	LogVlastnikKarty L" + Environment.NewLine +
            "	left join Karty K on (L.ID_Karta = K.IDKarta)" + Environment.NewLine +
            "where" + Environment.NewLine +
            "	L.ID_Osoba = @IDOsoba");

        /// <summary>
        /// Areas the person is currently recorded in, with the stored time; '?' covers a missing
        /// area row.
        /// </summary>
        public static Footprint CurrentPresence = new Footprint(
            "09-current-presence" + _extension,
            "select" + Environment.NewLine +
            "	OO.[DatumACas] as [Date and time]" + Environment.NewLine +
            "	,IsNull(O.[Nazev], '?') as [Area]" + Environment.NewLine +
            "from " + Environment.NewLine +
            "	OblastiOsoby OO" + Environment.NewLine +
            "	left join Oblasti O on (OO.ID_Oblast = O.IDOblast)" + Environment.NewLine +
            "where" + Environment.NewLine +
            "	ID_Osoba = @IDOsoba");

        /// <summary>
        /// Current note text only, with no type or time.
        /// </summary>
        public static Footprint CurrentPresenceNote = new Footprint(
            "10-current-presence-note" + _extension,
            "select" + Environment.NewLine +
            "    AP.[TextPoznamky] as [Note]" + Environment.NewLine +
            "from" + Environment.NewLine +
            "    AktualniPoznamky AP" + Environment.NewLine +
            "where        " + Environment.NewLine +
            "    AP.ID_Osoba = @IDOsoba");

        /// <summary>
        /// Notes with their validity and insert times; '?' when the note type row is missing.
        /// </summary>
        public static Footprint CalendarEvents = new Footprint(
            "11-calendar-events" + _extension,
            "select" + Environment.NewLine +
            "	P.[DatumACasPlatnosti] as [Validity date and time]" + Environment.NewLine +
            "	,P.[DatumACasVlozeni] as [Insert date time]" + Environment.NewLine +
            "	,IsNull(TP.[Nazev], '?') as [Type]" + Environment.NewLine +
            "	,P.[TextPoznamky]  as [Text]" + Environment.NewLine +
            "from" + Environment.NewLine +
            "	Poznamky P" + Environment.NewLine +
            "	left join TypyPoznamek TP on (P.ID_TypPoznamky = TP.IDTypPoznamky)" + Environment.NewLine +
            "where" + Environment.NewLine +
            "	ID_Osoba = @IDOsoba" + Environment.NewLine);

        /// <summary>
        /// Status falls back to the raw reason id when the reason row is missing. A null change
        /// reason becomes an empty Note.
        /// </summary>
        public static Footprint Attendance = new Footprint(
            "12-attendance" + _extension,
            "select" + Environment.NewLine +
            "	D.[DatumACas] as [Date and time]" + Environment.NewLine +
            "	,IsNull(DD.Nazev, D.ID_Duvod) as [Status]	" + Environment.NewLine +
            "	,IsNull(D.DuvodZmeny,'') as [Note]" + Environment.NewLine +
            "from" + Environment.NewLine +
            "	Dochazka D" + Environment.NewLine +
            "	left join Dochazka_Duvody DD on (D.ID_Duvod = DD.IDDuvod)" + Environment.NewLine +
            "where" + Environment.NewLine +
            "	ID_Osoba = @IDOsoba");

        /// <summary>
        /// Pairs each change row with the attendance record it edits and looks up both status
        /// names. The last condition keeps only real edits: a change with the same time, the same
        /// status and an empty note is dropped. A NULL note makes DZ.DuvodZmeny &lt;&gt; ''
        /// unknown, so such a row passes only if the time or the status differs.
        /// </summary>
        public static Footprint AttendanceChanges = new Footprint(
            "13-attendance-changes" + _extension,
            "select" + Environment.NewLine +
            "	D.DatumACas as [Original date and time]" + Environment.NewLine +
            "	,IsNull(DD1.Nazev, DD1.IDDuvod) as [Original status]" + Environment.NewLine +
            "	,DZ.[DatumACas] as [New date and time]" + Environment.NewLine +
            "	,IsNull(DD2.Nazev, DD2.IDDuvod) as [New status]" + Environment.NewLine +
            "	,IsNull(DZ.DuvodZmeny, '') as [Note]" + Environment.NewLine +
            "from" + Environment.NewLine +
            "	DochazkaZmeny DZ" + Environment.NewLine +
            "	left join Dochazka D on (DZ.ID_Dochazka = D.IDDochazka)" + Environment.NewLine +
            "	left join Dochazka_Duvody DD1 on (D.ID_Duvod = DD1.IDDuvod)" + Environment.NewLine +
            "	left join Dochazka_Duvody DD2 on (DZ.ID_Duvod = DD2.IDDuvod)" + Environment.NewLine +
            "where" + Environment.NewLine +
            "	D.ID_Osoba = @IDOsoba" + Environment.NewLine +
            "	and  (D.DatumACas <> DZ.DatumACas or D.ID_Duvod <> DZ.ID_Duvod or DZ.DuvodZmeny <> '')" + Environment.NewLine);

        /// <summary>
        /// Access point and parking names fall back to '?'. The event code is exported raw.
        /// </summary>
        public static Footprint Parking = new Footprint(
            "14-parking" + _extension,
            "select" + Environment.NewLine +
            "	L.DatumACas as [Date and time]" + Environment.NewLine +
            "	,IsNull(B.Nazev, '?') as [Access point]" + Environment.NewLine +
            "	,IsNull(P.Nazev, '?') as [Parking]" + Environment.NewLine +
            "	,L.KodUdalosti as [Operation]" + Environment.NewLine +
            "from" + Environment.NewLine +
            "	pmLog L" + Environment.NewLine +
            "	left join pmPristupovyBod B on (L.Id_PristupovyBod = B.IdPristupovyBod)" + Environment.NewLine +
            "	left join pmParkoviste P on (L.Id_Parkoviste = P.IdParkoviste)" + Environment.NewLine +
            "where" + Environment.NewLine +
            "	Id_Osoba = @IDOsoba");

        /// <summary>
        /// The group is left-joined, and so is its system through the group's module id. A missing
        /// group leaves both columns null.
        /// </summary>
        public static Footprint AccessGroups = new Footprint(
            "15-access-groups" + _extension,
            "select" + Environment.NewLine +
            "	RM.Nazev as [System]" + Environment.NewLine +
            "	,PS.[Nazev] as [Access group]" + Environment.NewLine +
            "from" + Environment.NewLine +
            "	Osoby_PristSkupiny OP" + Environment.NewLine +
            "	left join PristSkupiny PS on(OP.ID_PristSkupina = PS.IDPristSkupina)" + Environment.NewLine +
            "	left join RidiciModuly RM on (PS.HW_RidiciModul = RM.HWRidiciModul)" + Environment.NewLine +
            "where" + Environment.NewLine +
            "	OP.ID_Osoba = @IDOsoba" + Environment.NewLine);

        /// <summary>
        /// Same statement text as AccessGroups, but with fixed CRLF breaks instead of
        /// Environment.NewLine, which lets it be a compile-time constant.
        /// </summary>
        public const string _queryAccessGroups =
            "select\r\n" +
            "	RM.Nazev as [System]\r\n" + 
            "	,PS.[Nazev] as [Access group]\r\n" +
            "from\r\n" +
            "	Osoby_PristSkupiny OP\r\n" +
            "	left join PristSkupiny PS on(OP.ID_PristSkupina = PS.IDPristSkupina)\r\n" +
            "	left join RidiciModuly RM on (PS.HW_RidiciModul = RM.HWRidiciModul)\r\n" +
            "where\r\n" +
            "	OP.ID_Osoba = @IDOsoba\r\n";

        /// <summary>
        /// Room label through the room link table, with '?' for a missing room.
        /// </summary>
        public static Footprint AssignedRooms = new Footprint(
            "16-rooms" + _extension,
            "select" + Environment.NewLine +
            "	IsNull(M.Oznaceni, '?') as [Room]" + Environment.NewLine +
            "from" + Environment.NewLine +
            "	Mistnost_Osoba MO" + Environment.NewLine +
            "	left join Mistnost M on (MO.Id_Mistnost = M.IdMistnost)" + Environment.NewLine +
            "where" + Environment.NewLine +
            "	Id_Osoba = @IDOsoba");

        /// <summary>
        /// Names of items whose owner column is the person.
        /// </summary>
        public static Footprint AssignedRentableItems = new Footprint(
            "17-rentable-items" + _extension,
            "select" + Environment.NewLine +
            "	Nazev as [Rentable item]" + Environment.NewLine +
            "from" + Environment.NewLine +
            "	Prostredek" + Environment.NewLine +
            "where" + Environment.NewLine +
            "	ID_Osoba = @IDOsoba" + Environment.NewLine);

        /// <summary>
        /// Trainings the person attended. The training name is left-joined, so it may be null.
        /// </summary>
        public static Footprint EhsQualification = new Footprint(
            "18-ehs-qualification" + _extension,
            "select	" + Environment.NewLine +
            "	P.DatumPlatnosti as [Valid until]" + Environment.NewLine +
            "	,S.Nazev [Qualification]" + Environment.NewLine +
            "from " + Environment.NewLine +
            "	ehsProskoleni P" + Environment.NewLine +
            "	left join ehsSkoleni S on (P.Id_Skoleni = S.IdSkoleni)" + Environment.NewLine +
            "where " + Environment.NewLine +
            "	Id_Osoba = @IDOsoba");

        /// <summary>
        /// Same tables as EhsQualification, but the person is matched in Id_Skolitel instead of
        /// Id_Osoba.
        /// </summary>
        public static Footprint EhsTrainer = new Footprint(
            "19-ehs-trainer" + _extension,
            "select" + Environment.NewLine +
            "	P.DatumPlatnosti [Valid until]" + Environment.NewLine +
            "	,S.Nazev [Name]" + Environment.NewLine +
            "from " + Environment.NewLine +
            "	ehsProskoleni P" + Environment.NewLine +
            "	left join ehsSkoleni S on (P.Id_Skoleni = S.IdSkoleni)" + Environment.NewLine +
            "where " + Environment.NewLine +
            "	Id_Skolitel = @IDOsoba" + Environment.NewLine);

        /// <summary>
        /// Visits where the person is matched in Id_OdpovednaOsoba.
        /// </summary>
        public static Footprint EhsResponsiblePerson = new Footprint(
            "20-ehs-responsible-person" + _extension,
            "select" + Environment.NewLine +
            "	DatumZahajeni as [Start date]" + Environment.NewLine +
            "	,DatumUkonceni as [End date]" + Environment.NewLine +
            "	,Nazev as [Name]" + Environment.NewLine +
            "	,Misto as [Place]" + Environment.NewLine +
            "	,Poznamka as [Note]" + Environment.NewLine +
            "from " + Environment.NewLine +
            "	ehsNavsteva" + Environment.NewLine +
            "where " + Environment.NewLine +
            "	Id_OdpovednaOsoba = @IDOsoba");

        /// <summary>
        /// Visits the person belongs to, found through the visit-person link table.
        /// </summary>
        public static Footprint EhsContractMember = new Footprint(
            "21-ehs-contract-member" + _extension,
            "select" + Environment.NewLine +
            "	N.DatumZahajeni as [Start date]" + Environment.NewLine +
            "	,N.DatumUkonceni as [End date]" + Environment.NewLine +
            "	,N.Nazev as [Name]" + Environment.NewLine +
            "	,N.Misto as [Place]" + Environment.NewLine +
            "	,N.Poznamka as [Note]" + Environment.NewLine +
            "from " + Environment.NewLine +
            "	ehsNavsteva_Osoba N_O" + Environment.NewLine +
            "	left join ehsNavsteva N on (N_O.Id_Navsteva = N.IdNavsteva)" + Environment.NewLine +
            "where " + Environment.NewLine +
            "	N_O.Id_Osoba = @IDOsoba");

        /// <summary>
        /// Uses a three-part name that fixes the database as vallaFen, while the other queries use
        /// names resolved in the connection's current database. TOP (1000) caps the result at 1000
        /// rows.
        /// </summary>
        public static Footprint EhsContractStatusChanged = new Footprint(
            "22-ehs-contract-status-changed" + _extension,
            "SELECT TOP (1000) " + Environment.NewLine +
            "    [DatumACas] as [Date and time]" + Environment.NewLine +
            "	,N.[Nazev] as [Name]" + Environment.NewLine +
            "    ,S.[Nazev] as [Status]" + Environment.NewLine +
            "    ,NS.[Poznamka] as [Note]" + Environment.NewLine +
            "FROM " + Environment.NewLine +
            "  [vallaFen].[dbo].[ehsNavsteva_NavstevaStav] NS" + Environment.NewLine +
            "  left join ehsNavsteva N on (N.IdNavsteva = NS.Id_Navsteva)" + Environment.NewLine +
            "  left join ehsStav S on (S.IdStav = NS.Id_Stav)" + Environment.NewLine);

        /// <summary>
        /// Binary export: the path has no .csv extension, and the final true sets IsBinary. Persons
        /// without a photo id are filtered out, every row gets the fixed file name, and the id is
        /// cast to bigint. Like EventImages, it returns the id, the file name and the bytes as its
        /// three columns, in that order.
        /// </summary>
        public static Footprint OfflineImage = new Footprint(
            "23-offline-image",
            "select" + Environment.NewLine +
            "	cast(O.[ID_Fotka] as bigint) as [Id]" + Environment.NewLine +
            "	,'offline-image.jpg' [FileName]" + Environment.NewLine +
            "	,F.[Foto] as [Image]" + Environment.NewLine +
            "from" + Environment.NewLine +
            "    Osoby O" + Environment.NewLine +
            "    left join Fotky F on(O.ID_Fotka = F.IDFotka)" + Environment.NewLine +
            "where" + Environment.NewLine +
            "    IDOsoba = @IDOsoba" + Environment.NewLine +
            "    and O.[ID_Fotka] is not null", true);

        /// <summary>
        /// For image id 42, the name is "42-", then the timestamp in style 120 (yyyy-mm-dd
        /// hh:mi:ss, 19 characters, which fits nvarchar(20)), then "-", the camera name and ".jpg".
        /// Missing image data becomes a single zero byte, so the bytes column is not NULL. Events
        /// with no image row are removed by the IdObrazek test.
        /// </summary>
        public static Footprint EventImages = new Footprint(
            "24-event-images",
            "select " + Environment.NewLine +
            "	A.IDUdalost as [Id]" + Environment.NewLine +
            "    ,convert(nvarchar, O.[IdObrazek]) + '-' + convert(nvarchar(20), O.[DatumACas], 120) + '-' + K.[Nazev] + '.jpg' as [File name]" + Environment.NewLine +
            "    ,IsNull(O.[Data], cast(0 as binary(1))) as [Binary data]" + Environment.NewLine +
            "from" + Environment.NewLine +
            "	[Archiv] A" + Environment.NewLine +
            "	left join [Obrazek] O on (O.Id_Udalost = A.IDUdalost)" + Environment.NewLine +
            "	left join [KameraPravidlo] KP on (KP.IdKameraPravidlo = O.Id_KameraPravidlo)" + Environment.NewLine +
            "	left join [Kamera] K on (K.IdKamera = KP.Id_Kamera)" + Environment.NewLine +
            "where" + Environment.NewLine +
            "	A.ID_Osoba = @IDOsoba" + Environment.NewLine +
            "	and O.IdObrazek is not null", true);

        /// <summary>
        /// Confirmation rows keyed to the person, with the event id kept for cross-reference.
        /// </summary>
        public static Footprint ArchiveEventConfirmations = new Footprint(
            "25-event-confirmations" + _extension,
            "select" + Environment.NewLine +
            "		[DatumACas] as [Date and time]" + Environment.NewLine +
            "		,[Popis] as [Description]" + Environment.NewLine +
            "        ,[Id_Udalost] as [Id_Event]" + Environment.NewLine +
            "from" + Environment.NewLine +
            "    UdalostiPortvrzeni" + Environment.NewLine +
            "where" + Environment.NewLine +
            "    ID_Osoba = @IDOsoba" + Environment.NewLine);

        /// <summary>
        /// Leaves Path and Query empty and IsBinary false. The other constructors chain here before
        /// assigning their values.
        /// </summary>
        public Footprint() { }

        public Footprint(string path, string query, bool isBinary)
            : this()
        {
            _path = path;
            _query = query;
            _isBinary = isBinary;
        }

        /// <summary>
        /// Tabular footprint: delegates with IsBinary set to false.
        /// </summary>
        public Footprint(string path, string query) : this(path, query, false){ }

        /// <summary>
        /// Starts as an empty string, so it is null only if set to null.
        /// </summary>
        string _query = string.Empty;
        public string Query
        {
            get { return _query; }
            set { _query = value; }
        }

        string _path = string.Empty;
        public string Path
        {
            get { return _path; }
            set { _path = value; }
        }
    }
}
