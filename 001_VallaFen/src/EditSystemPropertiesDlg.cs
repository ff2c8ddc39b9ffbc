/*
 * Partial Windows Forms dialog that holds per-form state: the last configuration file names, a
 * camera list and the selected camera, a server address, timing for service controller requests,
 * and handles to a database and a controller collection. It also declares a background thread
 * handle and three flags, and a private event that the constructor wires to a status handler. A
 * static factory builds the fixed table of events for one module and takes each event's text from
 * the public static strings at the bottom. Those strings start with Czech defaults and can be
 * overwritten at run time, so any text is read when it is used, not when the form is built.
 */
using System;
using System.Collections.Generic;

using System.Windows.Forms;
using System.Threading;
using VallaFen.Core;
using VallaFen.Database;
using VallaFen.Dialogs;
using VallaFen.Komunikace;
using VallaFen.Utils;
using System.ServiceProcess;
using SelriVex.Dialogs;

namespace VallaFen {
	/// <summary>
	/// Carries a service status text from the controller thread; a null sender means the thread has ended.
	/// </summary>
	public delegate void ServiceStatusReadEventHadler(object sender, string statusString);

	public partial class EditSystemPropertiesDlg : System.Windows.Forms.Form, ITranslatable {
		/// <summary>
		/// Both file-name fields start as empty strings, not null, so they can be compared or
		/// tested for length before anything has been loaded.
		/// </summary>
		private string _lastCFGFile = "";
		private string _lastFileName = "";
		/// <summary>
		/// No camera is selected when the form opens. The camera list starts empty rather than
		/// null.
		/// </summary>
		private Camera _selectedCamera = null;
		private List<Camera> _cameras = new List<Camera>();

        /// <summary>
        /// The next-request time starts at the moment the form is constructed, so it is never in
        /// the future when the dialog first opens. The interval is a plain int paired with it; its
        /// unit comes from the code that combines the two.
        /// </summary>
        private string _serverIPAddress = string.Empty;
        private DateTime _nextServiceControllerRequest = DateTime.Now;
        private int _serviceControllerRequestInterval = 500;

		/// <summary>
		/// These two fields have no initializer, so they stay null until something assigns them.
		/// </summary>
		IDDatabase _database;
		IDControllerCollection _controllers;

		/// <summary>
		/// InitializeComponent must run first, because it creates listView3 and the other controls
		/// that the following lines touch. LoadStrings comes next, before the list view setup and
		/// before the status handler is attached. The handler is subscribed exactly once per
		/// instance; subscribing it a second time would call it twice for each status report.
		/// </summary>
		public EditSystemPropertiesDlg () {
			InitializeComponent();

			LoadStrings();

			listView3.ListViewItemSorter = new VallaFen.Utils.ListViewItemComparer(0);
			listView3.Sorting = SortOrder.Ascending;
			// The handler runs on whichever thread raises OnServiceStatusRead. If that is not the
			// UI thread, the handler must marshal any control access through Invoke or
			// BeginInvoke.
			this.OnServiceStatusRead += new ServiceStatusReadEventHadler(EditSystemPropertiesDlg_OnServiceStatusRead);
		}

        /// <summary>
        /// Static, so it can be called without a dialog instance. Each call builds a new collection
        /// of 65 events, all stamped with the given systemID and moduleID, and the codes are added
        /// in ascending order. Each event receives the current value of its static string, so the
        /// text follows whatever translation is loaded at call time. A collection built earlier
        /// keeps the old strings, because reassigning a static field does not change a reference
        /// that was already passed. For example, code 0 gets rsConnected and code 255 gets
        /// rsDisconnected.
        /// </summary>
        public static IDSystemEventCollection CreateAPSminiPlusSystemEventsCollection(int systemID, int moduleID) {
            // A fresh local collection per call, so two callers never share or alter each other's
            // event lists.
            IDSystemEventCollection _systemEventCollection = new IDSystemEventCollection();
            // Codes 0 through 12 are contiguous. The last two constructor arguments are the same
            // for every entry in this table: an empty string and 0.
            _systemEventCollection.Add(new IDSystemEvent(systemID, moduleID, 0, rsConnected, string.Empty, 0));
            _systemEventCollection.Add(new IDSystemEvent(systemID, moduleID, 1, rsValid, string.Empty, 0));
            _systemEventCollection.Add(new IDSystemEvent(systemID, moduleID, 2, rsInvalid, string.Empty, 0));
            _systemEventCollection.Add(new IDSystemEvent(systemID, moduleID, 3, rsUnknown, string.Empty, 0));
            _systemEventCollection.Add(new IDSystemEvent(systemID, moduleID, 4, rsDoorClosed, string.Empty, 0));
            _systemEventCollection.Add(new IDSystemEvent(systemID, moduleID, 5, rsDoorOpened, string.Empty, 0));
            _systemEventCollection.Add(new IDSystemEvent(systemID, moduleID, 6, rsInput2On, string.Empty, 0));
            _systemEventCollection.Add(new IDSystemEvent(systemID, moduleID, 7, rsInput2Off, string.Empty, 0));
            _systemEventCollection.Add(new IDSystemEvent(systemID, moduleID, 8, rsTamper, string.Empty, 0));
            _systemEventCollection.Add(new IDSystemEvent(systemID, moduleID, 9, rsDoorAjar, string.Empty, 0));
            _systemEventCollection.Add(new IDSystemEvent(systemID, moduleID, 10, rsForcedDoor, string.Empty, 0));
            _systemEventCollection.Add(new IDSystemEvent(systemID, moduleID, 11, rsRemoteOpenDoorCommand, string.Empty, 0));
            _systemEventCollection.Add(new IDSystemEvent(systemID, moduleID, 12, rsAlarmZoneAPB, string.Empty, 0));
            // Code 13 is not added, so a lookup for 13 in this collection finds no entry.
            _systemEventCollection.Add(new IDSystemEvent(systemID, moduleID, 14, rsUnlicensedID, string.Empty, 0));
            _systemEventCollection.Add(new IDSystemEvent(systemID, moduleID, 15, rsInvalidUserSetting, string.Empty, 0));
            _systemEventCollection.Add(new IDSystemEvent(systemID, moduleID, 16, rsAlarmTimeAPB, string.Empty, 0));
            _systemEventCollection.Add(new IDSystemEvent(systemID, moduleID, 17, rsInvalidExpired, string.Empty, 0));
            _systemEventCollection.Add(new IDSystemEvent(systemID, moduleID, 18, rsExpired, string.Empty, 0));
            _systemEventCollection.Add(new IDSystemEvent(systemID, moduleID, 19, rsCardAlarm, string.Empty, 0));
            _systemEventCollection.Add(new IDSystemEvent(systemID, moduleID, 20, rsStrikePulse, string.Empty, 0));
            _systemEventCollection.Add(new IDSystemEvent(systemID, moduleID, 21, rsRemoteCommandWithID, string.Empty, 0));
            // The table jumps from 21 to 62. Codes 22–61 are absent, and 62–80 follow without
            // gaps.
            _systemEventCollection.Add(new IDSystemEvent(systemID, moduleID, 62, rsKeypadUnlocked, string.Empty, 0));
            _systemEventCollection.Add(new IDSystemEvent(systemID, moduleID, 63, rsKeypadLocked, string.Empty, 0));
            _systemEventCollection.Add(new IDSystemEvent(systemID, moduleID, 64, rsStrikeReleased, string.Empty, 0));
            _systemEventCollection.Add(new IDSystemEvent(systemID, moduleID, 65, rsStrikeClosed, string.Empty, 0));
            _systemEventCollection.Add(new IDSystemEvent(systemID, moduleID, 66, rsLostCommunication, string.Empty, 0));
            _systemEventCollection.Add(new IDSystemEvent(systemID, moduleID, 67, rsRestoreCommunication, string.Empty, 0));
            _systemEventCollection.Add(new IDSystemEvent(systemID, moduleID, 68, rsArmed, string.Empty, 0));
            _systemEventCollection.Add(new IDSystemEvent(systemID, moduleID, 69, rsDisarmed, string.Empty, 0));
            _systemEventCollection.Add(new IDSystemEvent(systemID, moduleID, 70, rsIDSPulse, string.Empty, 0));
            _systemEventCollection.Add(new IDSystemEvent(systemID, moduleID, 71, rsIDSOutputOn, string.Empty, 0));
            _systemEventCollection.Add(new IDSystemEvent(systemID, moduleID, 72, rsIDSOutputOff, string.Empty, 0));
            _systemEventCollection.Add(new IDSystemEvent(systemID, moduleID, 73, rsIDSEvent, string.Empty, 0));
            _systemEventCollection.Add(new IDSystemEvent(systemID, moduleID, 74, rsInput3On, string.Empty, 0));
            _systemEventCollection.Add(new IDSystemEvent(systemID, moduleID, 75, rsInput3Off, string.Empty, 0));
            _systemEventCollection.Add(new IDSystemEvent(systemID, moduleID, 76, rsDisabled, string.Empty, 0));
            _systemEventCollection.Add(new IDSystemEvent(systemID, moduleID, 77, rsEnabled, string.Empty, 0));
            _systemEventCollection.Add(new IDSystemEvent(systemID, moduleID, 78, rsInvalid_Disabled, string.Empty, 0));
            _systemEventCollection.Add(new IDSystemEvent(systemID, moduleID, 79, rsDenied_Tamper, string.Empty, 0));
            _systemEventCollection.Add(new IDSystemEvent(systemID, moduleID, 80, rsDenied_Disabled, string.Empty, 0));

            // Codes 81–160 are absent. Only 161 and 162 are added in this range.
            _systemEventCollection.Add(new IDSystemEvent(systemID, moduleID, 161, rsAuxOutputOff, string.Empty, 0));
            _systemEventCollection.Add(new IDSystemEvent(systemID, moduleID, 162, rsAuxOutputOn, string.Empty, 0));
            // Codes 163–231 are absent. From here to 253 the codes run without gaps.
            _systemEventCollection.Add(new IDSystemEvent(systemID, moduleID, 232, rsEventsArchiveOverflow, string.Empty, 0));
            _systemEventCollection.Add(new IDSystemEvent(systemID, moduleID, 233, rsDuressPIN, string.Empty, 0));
            _systemEventCollection.Add(new IDSystemEvent(systemID, moduleID, 234, rsFrimwareInitialization, string.Empty, 0));
            _systemEventCollection.Add(new IDSystemEvent(systemID, moduleID, 235, rsAperioEvent, string.Empty, 0));
            _systemEventCollection.Add(new IDSystemEvent(systemID, moduleID, 236, rsRTCPowerLost, string.Empty, 0));
            _systemEventCollection.Add(new IDSystemEvent(systemID, moduleID, 237, rsSingleCardAdded, string.Empty, 0));
            _systemEventCollection.Add(new IDSystemEvent(systemID, moduleID, 238, rsSingleCardDeleted, string.Empty, 0));
            _systemEventCollection.Add(new IDSystemEvent(systemID, moduleID, 239, rsHardwareAddressChanged, string.Empty, 0));
            _systemEventCollection.Add(new IDSystemEvent(systemID, moduleID, 240, rsRemoteConfigurationDownloaded, string.Empty, 0));
            _systemEventCollection.Add(new IDSystemEvent(systemID, moduleID, 241, rsRemoteAccessRightsDownloaded, string.Empty, 0));
            _systemEventCollection.Add(new IDSystemEvent(systemID, moduleID, 242, rsRemoteAccessRightsDeleted, string.Empty, 0));
            _systemEventCollection.Add(new IDSystemEvent(systemID, moduleID, 243, rsServiceModeStarted_InsertID, string.Empty, 0));
            _systemEventCollection.Add(new IDSystemEvent(systemID, moduleID, 244, rsServiceModeStarted_DeleteID, string.Empty, 0));
            _systemEventCollection.Add(new IDSystemEvent(systemID, moduleID, 245, rsServiceMode_AllIDDeleted, string.Empty, 0));
            _systemEventCollection.Add(new IDSystemEvent(systemID, moduleID, 246, rsServiceModeStopped, string.Empty, 0));
            _systemEventCollection.Add(new IDSystemEvent(systemID, moduleID, 247, rsServiceMode_IDInserted, string.Empty, 0));
            _systemEventCollection.Add(new IDSystemEvent(systemID, moduleID, 248, rsServiceMode_IDDeleted, string.Empty, 0));
            _systemEventCollection.Add(new IDSystemEvent(systemID, moduleID, 249, rsTamperOK, string.Empty, 0));
            _systemEventCollection.Add(new IDSystemEvent(systemID, moduleID, 250, rsPINAlarm, string.Empty, 0));
            _systemEventCollection.Add(new IDSystemEvent(systemID, moduleID, 251, rsPINChanged, string.Empty, 0));
            _systemEventCollection.Add(new IDSystemEvent(systemID, moduleID, 252, rsPINInvalid, string.Empty, 0));
            _systemEventCollection.Add(new IDSystemEvent(systemID, moduleID, 253, rsDoorOK, string.Empty, 0));
            // Code 254 is skipped, and 255 is the last and highest entry.
            _systemEventCollection.Add(new IDSystemEvent(systemID, moduleID, 255, rsDisconnected, string.Empty, 0));
            return _systemEventCollection;
        }

        #region OnServiceStatusRead
        /// <summary>
        /// Declared with no access modifier, so it is private to the class. Only code inside the
        /// class can subscribe or raise it. Raising it with no subscribers would throw, because the
        /// field is then null; the constructor subscribes before any other member can run.
        /// </summary>
        event ServiceStatusReadEventHadler OnServiceStatusRead;
        #endregion //OnServiceStatusRead

        #region Controller Thread
        /// <summary>
        /// The thread handle is null until a thread is created and assigned. The three flags
        /// default to false.
        /// </summary>
        Thread _controllerThread;
		bool _stop;
		bool _ok;
		bool _stopped;
		#endregion

		#region Strings
		/// <summary>
		/// Every text field is public, static and not readonly. One value is shared by all dialog
		/// instances and by the static factory, and any code can replace it at run time. The Czech
		/// initial values apply only until they are overwritten.
		/// </summary>
		[Translatable] public static string rsConnected = "Připojeno";
		[Translatable] public static string rsValid = "Platná karta";
		[Translatable] public static string rsInvalid = "Neplatná karta";
		[Translatable] public static string rsUnknown = "Neznámá karta";
		[Translatable] public static string rsDoorClosed = "Dveře zavřeny";
		[Translatable] public static string rsDoorOpened = "Dveře otevřeny";
		[Translatable] public static string rsInput2On = "Vstup 2 sepnut";
		[Translatable] public static string rsInput2Off = "Vstup 2 rozepnut";
		[Translatable] public static string rsTamper = "Narušení";
		[Translatable] public static string rsDoorAjar = "Dlouho otevřené dveře";
		[Translatable] public static string rsForcedDoor = "Vyražené dveře";
		[Translatable] public static string rsRemoteOpenDoorCommand = "Vzdálený příkaz k otevření dveří";
		[Translatable] public static string rsAlarmZoneAPB = "Alarm - zónový antipassback";
		[Translatable] public static string rsUnlicensedID = "Nelicencované ID";
		[Translatable] public static string rsInvalidUserSetting = "Neplatné nastavení uživatele";
		[Translatable] public static string rsAlarmTimeAPB = "Alarm - časový antipassback";
		[Translatable] public static string rsInvalidExpired = "Neplatná karta - vypršela platnost";
		[Translatable] public static string rsExpired = "Vypršela platnost karty";
		[Translatable] public static string rsCardAlarm = "Alarm karty";
		[Translatable] public static string rsStrikePulse = "Impulz zámku";
		[Translatable] public static string rsRemoteCommandWithID = "Vzdálený příkaz s ID";
		[Translatable] public static string rsKeypadUnlocked = "Klávesnice odemčena";
		[Translatable] public static string rsKeypadLocked = "Klávesnice zamčena";
		[Translatable] public static string rsStrikeReleased = "Zámek uvolněn";
		[Translatable] public static string rsStrikeClosed = "Zámek uzamčen";
		[Translatable] public static string rsLostCommunication = "Ztráta komunikace";
		[Translatable] public static string rsRestoreCommunication = "Obnovení komunikace";
		[Translatable] public static string rsArmed = "Zastřeženo";
		[Translatable] public static string rsDisarmed = "Odstřeženo";
		[Translatable] public static string rsIDSPulse = "Impulz EZS";
		[Translatable] public static string rsIDSOutputOn = "Výstup EZS sepnut";
		[Translatable] public static string rsIDSOutputOff = "Výstup EZS rozepnut";
		[Translatable] public static string rsIDSEvent = "Událost EZS";
		[Translatable] public static string rsInput3On = "Vstup 3 sepnut";
		[Translatable] public static string rsInput3Off = "Vstup 3 rozepnut";
		[Translatable] public static string rsDisabled = "Zakázáno";
		[Translatable] public static string rsEnabled = "Povoleno";
		[Translatable] public static string rsInvalid_Disabled = "Neplatná karta - zakázáno";
		[Translatable] public static string rsDenied_Tamper = "Odepřeno - narušení";
		[Translatable] public static string rsDenied_Disabled = "Odepřeno - zakázáno";
		[Translatable] public static string rsAuxOutputOff = "Pomocný výstup rozepnut";
		[Translatable] public static string rsAuxOutputOn = "Pomocný výstup sepnut";
		[Translatable] public static string rsEventsArchiveOverflow = "Přetečení archivu událostí";
		[Translatable] public static string rsDuressPIN = "PIN pod nátlakem";
		[Translatable] public static string rsFrimwareInitialization = "Inicializace firmware";
		[Translatable] public static string rsAperioEvent = "Událost Aperio";
		[Translatable] public static string rsRTCPowerLost = "Výpadek napájení hodin";
		[Translatable] public static string rsSingleCardAdded = "Karta přidána";
		[Translatable] public static string rsSingleCardDeleted = "Karta odebrána";
		[Translatable] public static string rsHardwareAddressChanged = "Změna hardwarové adresy";
		[Translatable] public static string rsRemoteConfigurationDownloaded = "Konfigurace stažena vzdáleně";
		[Translatable] public static string rsRemoteAccessRightsDownloaded = "Přístupová oprávnění stažena vzdáleně";
		[Translatable] public static string rsRemoteAccessRightsDeleted = "Přístupová oprávnění smazána vzdáleně";
		[Translatable] public static string rsServiceModeStarted_InsertID = "Servisní režim - vkládání ID";
		[Translatable] public static string rsServiceModeStarted_DeleteID = "Servisní režim - mazání ID";
		[Translatable] public static string rsServiceMode_AllIDDeleted = "Servisní režim - všechna ID smazána";
		[Translatable] public static string rsServiceModeStopped = "Servisní režim ukončen";
		[Translatable] public static string rsServiceMode_IDInserted = "Servisní režim - ID vloženo";
		[Translatable] public static string rsServiceMode_IDDeleted = "Servisní režim - ID smazáno";
		[Translatable] public static string rsTamperOK = "Narušení - klid";
		[Translatable] public static string rsPINAlarm = "Alarm PIN";
		[Translatable] public static string rsPINChanged = "PIN změněn";
		[Translatable] public static string rsPINInvalid = "Neplatný PIN";
		[Translatable] public static string rsDoorOK = "Dveře v pořádku";
		[Translatable] public static string rsDisconnected = "Odpojeno";
		/// <summary>
		/// Display names for system types, plus a fallback for a type that matches neither.
		/// </summary>
		[Translatable] public static string rsAPS400 = "APS 400";
		[Translatable] public static string rsAPSMiniPlus = "APS mini Plus";
		[Translatable] public static string rsUnknownSystem = "Neznámý systém";
		/// <summary>
		/// A pair of opposite labels for whether administration can be divided. The code that picks
		/// between them decides which is shown.
		/// </summary>
		[Translatable] public static string rsCanBeDivided = "Správu lze rozdělit";
		[Translatable] public static string rsCannotBeDivided = "Správu nelze rozdělit";
		/// <summary>
		/// Labels for backup reminder intervals: never, 1, 7, 14 and 30 days.
		/// </summary>
		[Translatable] public static string rsNever = "Nikdy";
		[Translatable] public static string rs1Day = "1 den";
		[Translatable] public static string rs7Days = "7 dní";
		[Translatable] public static string rs14Days = "14 dní";
		[Translatable] public static string rs30Days = "30 dní";
		/// <summary>
		/// These are format strings. The offending value goes into {0} through string.Format. The
		/// ranges quoted in the texts (port 1 to 65535, code length 1 to 64) are only message text;
		/// nothing in these fields enforces them.
		/// </summary>
		[Translatable] public static string rsIPIncorect = "IP adresa '{0}' není platná.";
		[Translatable] public static string rsPortIncorect = "IP port '{0}' není platný, zadejte číslo od 1 do 65535.";
		[Translatable] public static string rsCodeIncorect = "Délka kódu '{0}' není platná, zadejte číslo od 1 do 64.";
		[Translatable] public static string rsInvalidReminderValue = "Interval připomenutí zálohy '{0}' není platné číslo.";
		/// <summary>
		/// A bare word rather than a format string, so whoever shows it must supply the surrounding
		/// text, such as a date.
		/// </summary>
		[Translatable] public static string rsDateRelase = "vydáno";
		/// <summary>
		/// The warning and the question are kept as two separate strings. Showing only one of them
		/// loses either the warning or the prompt.
		/// </summary>
		[Translatable] public static string rsLoadConf1 = "Načtením konfiguračního souboru se přepíše definice systému a jeho modulů.";
		[Translatable] public static string rsLoadConf2 = "Přejete si pokračovat?";
		[Translatable] public static string rsCFGFile = "Konfigurační soubor";
		/// <summary>
		/// Takes two arguments, filled into {0} and {1}. Calling string.Format with fewer arguments
		/// than placeholders throws a FormatException.
		/// </summary>
		[Translatable] public static string rsMethodLoad = "Systém {0} - {1} již existuje. Vyberte, co se má z konfiguračního souboru přepsat:";
		/// <summary>
		/// Plain messages with no placeholders, so they can be shown as they are.
		/// </summary>
		[Translatable] public static string rsOtherSystemWithTheSameSystemIdAlreadyInstalled = "Jiný systém se stejným ID je již nainstalován.";
		[Translatable] public static string rsUserEvent = "Uživatelská událost";
		[Translatable] public static string rsSelectModule = "Vyberte jeden modul.";
		[Translatable] public static string rsModuleEmpty = "Není vybrán žádný modul.";
		[Translatable] public static string rsClipboardEmpty = "Schránka neobsahuje žádné události.";
		[Translatable] public static string rsClipboardIncorect = "Data ve schránce nemají požadovaný formát.";
		[Translatable] public static string rsSelectEmpty = "Vyberte jeden systém.";
		[Translatable] public static string rsSelectFolderIPanel = "Vyberte složku pro konfiguraci iPanel.";
		/// <summary>
		/// {0} receives a system identifier or name for the delete confirmation.
		/// </summary>
		[Translatable] public static string rsDeleteModule = "Opravdu si přejete odstranit systém {0}?";
		[Translatable] public static string rsCheckpoint = "kontrolní bod";
		/// <summary>
		/// Has no placeholder. The list of affected modules has to be shown next to this text, not
		/// inserted into it.
		/// </summary>
		[Translatable] public static string rsCheckpointsUsedInGT = "Následující moduly jsou použity jako kontrolní body. Opravdu si je přejete odstranit?";
		[Translatable] public static string rsSystemModule = "Systémy a moduly";
		[Translatable] public static string rsModuleList = "Seznam modulů a událostí";
		/// <summary>
		/// Both sysadmin prompts put the user name into {0} and end with a question, so they suit a
		/// yes/no dialog.
		/// </summary>
		[Translatable] public static string rsCannotCheckIfCurrentUserIsMemberOfTheSysadminRole = "Nelze ověřit, zda je uživatel '{0}' členem role sysadmin. Přejete si přesto pokračovat?";
		[Translatable] public static string rsCurrentUserIsNotMemberOfTheSysadminRole = "Uživatel '{0}' není členem role sysadmin. Přejete si přesto pokračovat?";
		[Translatable] public static string rsUpgradeMayCauseProblems = "Upgrade bez práv role sysadmin může databázi poškodit. Opravdu si přejete pokračovat?";
		/// <summary>
		/// {0} receives the target database version in both the upgrade prompt and the completion
		/// message.
		/// </summary>
		[Translatable] public static string rsUpgrade = "Přejete si provést upgrade databáze na verzi {0}?";
		[Translatable] public static string rsUpgradeDone = "Upgrade databáze na verzi {0} byl dokončen.";
		[Translatable] public static string rsDatabaseUpgrade = "Upgrade databáze";
		/// <summary>
		/// A progress text. {0} is the current step and {1} is the total, for example "Krok 2 z 5"
		/// for step 2 of 5.
		/// </summary>
		[Translatable] public static string rsStep = "Krok {0} z {1}";
		/// <summary>
		/// {0} is the server computer and {1} is the backup location. The second placeholder
		/// directly follows a colon with no space, so the inserted text needs its own leading
		/// separator if one is wanted. The same holds for {0} in the next string.
		/// </summary>
		[Translatable] public static string rsServerIsRemote = "SQL Server běží na počítači {0}, záloha bude uložena na tomto počítači:{1}";
		[Translatable] public static string rsBackupWillBeSavedToTheDefaultBackupFolder = "Záloha bude uložena do výchozí složky záloh SQL Serveru:{0}";
		/// <summary>
		/// Messages for a duplicate system ID and for running out of free system IDs or module
		/// addresses.
		/// </summary>
		[Translatable] public static string rsDuplicateSystemID = "Systém s tímto ID již existuje.";
		[Translatable] public static string rsTooManySystems = "Není volné žádné ID systému.";
		[Translatable] public static string rsTooManyModules = "Není volná žádná adresa modulu.";
		/// <summary>
		/// {0} receives the number of selected modules.
		/// </summary>
		[Translatable] public static string rsDeleteSelectedModules = "Opravdu si přejete odstranit vybrané moduly ({0})?";
		[Translatable] public static string rsnServerConfigurationFileNotFound = "Konfigurační soubor nServeru nebyl nalezen.";
		/// <summary>
		/// Default name for a newly created camera. Because it is shared and mutable, a translation
		/// that is loaded later changes the names given from then on.
		/// </summary>
		[Translatable] public static string rsNewCamera = "Nová kamera";
		/// <summary>
		/// {0} receives the number of cameras chosen for deletion.
		/// </summary>
		[Translatable] public static string rsDeleteCamerasQuestion = "Opravdu si přejete odstranit vybrané kamery ({0})?";
		/// <summary>
		/// Two counts, persons in {0} and folders in {1}.
		/// </summary>
		[Translatable] public static string rsCardBytesGenerationFinished = "Příznaky karty byly nastaveny {0} osobám v {1} složkách.";
		[Translatable] public static string rsAPSServerVersionUnknown = "Verze APS Serveru není známa";
		[Translatable] public static string rsAPSServerOutdated = "Zastaralá verze APS Serveru";
		/// <summary>
		/// Three placeholders, filled in this order: server name, server version, and supported
		/// database version.
		/// </summary>
		[Translatable] public static string rsAPSServerVersion = "{0}, verze {1}, podporovaná verze databáze {2}";
		[Translatable] public static string rsProtocolSavedToClipboard = "Protokol byl zkopírován do schránky.";
		/// <summary>
		/// Both archive prompts take the number of selected months in {0}. The second one also
		/// names events, so callers must pick the string that matches what is actually being
		/// deleted.
		/// </summary>
		[Translatable] public static string rsDeleteArchiveImages = "Opravdu si přejete odstranit obrázky vybraných měsíců ({0})?";
		[Translatable] public static string rsDeleteArchiveEventsImages = "Opravdu si přejete odstranit události a obrázky vybraných měsíců ({0})?";
		#endregion
    }
}
