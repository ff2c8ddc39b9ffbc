/*
 * Fills the shared event and log description tables with built-in default texts and then overlays
 * them with translations. The constructor clears each static NameValueCollection held by
 * DefaultEventDescriptions and ProgramLogEvent and adds one default per key. It then calls
 * LoadStrings, which hands every table and six single static strings to TranslationManager.
 * GetNames returns a merged collection of the same keys and current values. Manager creates the
 * shared instance on first read, and since the tables are static, building any further instance
 * wipes and refills them for every reader.
 */
using RALLARIO.Winform.Translations;
using VallaFen.Core;

namespace VallaFen.Utils
{
    /// <summary>
    /// Implements ITranslatable so that this instance can be passed to TranslationManager in
    /// LoadStrings.
    /// </summary>
    public class CoreText: ITranslatable
    {
        /// <summary>
        /// Backing field for Manager; stays null until Manager is first read.
        /// </summary>
        private static CoreText _coreText = null;

        /// <summary>
        /// Order matters: every default is written before LoadStrings runs, so translated values
        /// can replace them and keys with no translation keep their default.
        /// </summary>
        public CoreText( )
        {
            System.Collections.Specialized.NameValueCollection nvList;

            // nvList is only an alias; each Add below writes straight into the static collection
            // it currently points at, and reassigning it moves on to the next table.
            nvList = DefaultEventDescriptions.nvControllerEvents;
            // Clear is needed because NameValueCollection.Add appends to an existing key instead
            // of replacing it; without it a second construction would leave, for example,
            // "ceReset" holding two values that Get returns joined as "Reset,Reset".
            nvList.Clear();
            // Controller event defaults: the key is the lookup name, and the value is the text
            // kept when no translation replaces it.
            nvList.Add("ceConnected", "Server připojen");
            nvList.Add("ceInput1On", "Vstup 1 sepnut");
            nvList.Add("ceInput1Off", "Vstup 1 rozepnut");
            nvList.Add("ceInput2On", "Vstup 2 sepnut");


            nvList.Add("ceInput2Off", "Vstup 2 rozepnut");
            nvList.Add("ceTamper", "Ochranný kontakt");
            nvList.Add("ceInput3On", "Vstup 3 sepnut");
            nvList.Add("ceInput3Off", "Vstup 3 rozepnut");
            nvList.Add("ceInput4On", "Vstup 4 sepnut");
            nvList.Add("ceInput4Off", "Vstup 4 rozepnut");
            nvList.Add("ceInput5On", "Vstup 5 sepnut");
            nvList.Add("ceInput5Off", "Vstup 5 rozepnut");
            nvList.Add("ceInput6On", "Vstup 6 sepnut");
            nvList.Add("ceInput6Off", "Vstup 6 rozepnut");
            nvList.Add("ceInput7On", "Vstup 7 sepnut");
            nvList.Add("ceInput7Off", "Vstup 7 rozepnut");
            nvList.Add("ceInput8On", "Vstup 8 sepnut");
            nvList.Add("ceInput8Off", "Vstup 8 rozepnut");


            nvList.Add("ceDoorAjar", "Dlouho otevřené dveře");
            nvList.Add("ceForceDoor", "Vyražené dveře");
            nvList.Add("ceDoorAjarOK", "Dlouho otevřené dveře OK");
            nvList.Add("ceInit", "Inicializace programu");
            nvList.Add("ceTampers", "Ochranné kontakty");
            nvList.Add("ceTampersOK", "Ochranné kontakty OK");
            nvList.Add("ceLostComunication", "Ztráta komunikace");
            nvList.Add("ceRestoreComunication", "Obnovení komunikace");
            nvList.Add("ceRestorePower", "Síťové napájení obnoveno");
            nvList.Add("ceLostPower", "Síťové napájení přerušeno");
            // User functions 1 to 8 sit here and 9 to 64 come after the relay and output entries;
            // insertion order only affects enumeration order, not lookup by key.
            nvList.Add("ceUserEvent1", "Uživatelská funkce 1");
            nvList.Add("ceUserEvent2", "Uživatelská funkce 2");
            nvList.Add("ceUserEvent3", "Uživatelská funkce 3");
            nvList.Add("ceUserEvent4", "Uživatelská funkce 4");
            nvList.Add("ceUserEvent5", "Uživatelská funkce 5");
            nvList.Add("ceUserEvent6", "Uživatelská funkce 6");
            nvList.Add("ceUserEvent7", "Uživatelská funkce 7");
            nvList.Add("ceUserEvent8", "Uživatelská funkce 8");
            nvList.Add("ceForceDoorOK", "Vyražené dveře OK");

            nvList.Add("ceRelay1On", "Relé 1 sepnuto");
            nvList.Add("ceRelay1Off", "Relé 1 rozepnuto");
            nvList.Add("ceRelay2On", "Relé 2 sepnuto");
            nvList.Add("ceRelay2Off", "Relé 2 rozepnuto");
            nvList.Add("ceRelay3On", "Relé 3 sepnuto");
            nvList.Add("ceRelay3Off", "Relé 3 rozepnuto");
            nvList.Add("ceRelay4On", "Relé 4 sepnuto");
            nvList.Add("ceRelay4Off", "Relé 4 rozepnuto");
            nvList.Add("ceRelay5On", "Relé 5 sepnuto");
            nvList.Add("ceRelay5Off", "Relé 5 rozepnuto");
            nvList.Add("ceRelay6On", "Relé 6 sepnuto");
            nvList.Add("ceRelay6Off", "Relé 6 rozepnuto");
            nvList.Add("ceOC1On", "OC 1 sepnut");
            nvList.Add("ceOC1Off", "OC 1 rozepnut");
            nvList.Add("ceOC2On", "OC 2 sepnut");
            nvList.Add("ceOC2Off", "OC 2 rozepnut");
            // A default NameValueCollection compares keys without regard to letter case, but any
            // other change in spelling makes a different key.
            nvList.Add("ceLinkBusy", "Linka obsazena");
            nvList.Add("ceUserEvent9", "Uživatelská funkce 9");
            nvList.Add("ceUserEvent10", "Uživatelská funkce 10");
            nvList.Add("ceUserEvent11", "Uživatelská funkce 11");
            nvList.Add("ceUserEvent12", "Uživatelská funkce 12");
            nvList.Add("ceUserEvent13", "Uživatelská funkce 13");
            nvList.Add("ceUserEvent14", "Uživatelská funkce 14");
            nvList.Add("ceUserEvent15", "Uživatelská funkce 15");
            nvList.Add("ceUserEvent16", "Uživatelská funkce 16");
            nvList.Add("ceUserEvent17", "Uživatelská funkce 17");
            nvList.Add("ceUserEvent18", "Uživatelská funkce 18");
            nvList.Add("ceUserEvent19", "Uživatelská funkce 19");
            nvList.Add("ceUserEvent20", "Uživatelská funkce 20");
            nvList.Add("ceUserEvent21", "Uživatelská funkce 21");
            nvList.Add("ceUserEvent22", "Uživatelská funkce 22");
            nvList.Add("ceUserEvent23", "Uživatelská funkce 23");
            nvList.Add("ceUserEvent24", "Uživatelská funkce 24");
            nvList.Add("ceUserEvent25", "Uživatelská funkce 25");
            nvList.Add("ceUserEvent26", "Uživatelská funkce 26");
            nvList.Add("ceUserEvent27", "Uživatelská funkce 27");
            nvList.Add("ceUserEvent28", "Uživatelská funkce 28");
            nvList.Add("ceUserEvent29", "Uživatelská funkce 29");
            nvList.Add("ceUserEvent30", "Uživatelská funkce 30");
            nvList.Add("ceUserEvent31", "Uživatelská funkce 31");
            nvList.Add("ceUserEvent32", "Uživatelská funkce 32");
            nvList.Add("ceUserEvent33", "Uživatelská funkce 33");
            nvList.Add("ceUserEvent34", "Uživatelská funkce 34");
            nvList.Add("ceUserEvent35", "Uživatelská funkce 35");
            nvList.Add("ceUserEvent36", "Uživatelská funkce 36");
            nvList.Add("ceUserEvent37", "Uživatelská funkce 37");
            nvList.Add("ceUserEvent38", "Uživatelská funkce 38");
            nvList.Add("ceUserEvent39", "Uživatelská funkce 39");
            nvList.Add("ceUserEvent40", "Uživatelská funkce 40");
            nvList.Add("ceUserEvent41", "Uživatelská funkce 41");
            nvList.Add("ceUserEvent42", "Uživatelská funkce 42");
            nvList.Add("ceUserEvent43", "Uživatelská funkce 43");
            nvList.Add("ceUserEvent44", "Uživatelská funkce 44");
            nvList.Add("ceUserEvent45", "Uživatelská funkce 45");
            nvList.Add("ceUserEvent46", "Uživatelská funkce 46");
            nvList.Add("ceUserEvent47", "Uživatelská funkce 47");
            nvList.Add("ceUserEvent48", "Uživatelská funkce 48");
            nvList.Add("ceUserEvent49", "Uživatelská funkce 49");
            nvList.Add("ceUserEvent50", "Uživatelská funkce 50");
            nvList.Add("ceUserEvent51", "Uživatelská funkce 51");
            nvList.Add("ceUserEvent52", "Uživatelská funkce 52");
            nvList.Add("ceUserEvent53", "Uživatelská funkce 53");
            nvList.Add("ceUserEvent54", "Uživatelská funkce 54");
            nvList.Add("ceUserEvent55", "Uživatelská funkce 55");
            nvList.Add("ceUserEvent56", "Uživatelská funkce 56");
            nvList.Add("ceUserEvent57", "Uživatelská funkce 57");
            nvList.Add("ceUserEvent58", "Uživatelská funkce 58");
            nvList.Add("ceUserEvent59", "Uživatelská funkce 59");
            nvList.Add("ceUserEvent60", "Uživatelská funkce 60");
            nvList.Add("ceUserEvent61", "Uživatelská funkce 61");
            nvList.Add("ceUserEvent62", "Uživatelská funkce 62");
            nvList.Add("ceUserEvent63", "Uživatelská funkce 63");
            nvList.Add("ceUserEvent64", "Uživatelská funkce 64");
            nvList.Add("ceTamperOK", "Ochranný kontakt OK");
            nvList.Add("ceConnectModem", "Spojení modemem");
            nvList.Add("ceReset", "Reset");
            nvList.Add("ceDisconnected", "Server odpojen");

            // Network module event defaults; values are a mix of Czech and English, and each stays
            // the text for its key unless a translation replaces it.
            nvList = DefaultEventDescriptions.nvNetworkModuleEvents;
            nvList.Clear();
            nvList.Add("nmeConnected", "Připojen (APS mini Plus)");
            nvList.Add("nmeValid", "Platná");
            nvList.Add("nmeInvalid", "Neplatná");
            nvList.Add("nmeUnknown", "Neznámá");
            nvList.Add("nmeInput1On", "Vstup 1 sepnut");
            nvList.Add("nmeInput1Off", "Vstup 1 rozepnut");
            nvList.Add("nmeInput2On", "Vstup 2 sepnut");
            nvList.Add("nmeInput2Off", "Vstup 2 rozepnut");
            nvList.Add("nmeTamper", "Ochranný kontakt");
            nvList.Add("nmeDoorAjar", "Dlouho otevřené dveře");
            nvList.Add("nmeForceDoor", "Vyražené dveře");
            nvList.Add("nmeRemoteOpenDoor", "Vzdálené otevření dveří (APS mini Plus)");
            nvList.Add("nmeZoneAPBAlarm", "Alarm - zónový antipassback (APS mini Plus)");
            nvList.Add("nmePowerOn", "Spuštění (reset)");
            nvList.Add("nmeUnlicensedID", "Nelicencované ID (APS mini Plus)");
            nvList.Add("nmeInvalidUserFormatSetting", "Neplatné uživatelské nastavení (APS mini Plus)");
            nvList.Add("nmeTimeAPBAlarm", "Alarm - časový antipassback (APS mini Plus)");
            nvList.Add("nmeInvalidExpired", "Neplatná - expirace (APS mini Plus)");
            nvList.Add("nmeIDExpired", "Expirace (APS mini Plus)");
            nvList.Add("nmeCardAlarm", "Card alarm (APS mini Plus)");
            nvList.Add("nmeRelay1Pulse", "Ovládání zámku - puls (APS mini Plus)");
            nvList.Add("nmeRemoteCommandWithID", "Vzdálený příkaz");
            nvList.Add("nmeKeypadUnlocked", "Funkce klávesnice obnovena (APS mini Plus)");
            nvList.Add("nmeKeypadLocked", "Funkce klávesnice zablokována (APS mini Plus)");
            nvList.Add("nmeRelay1On", "Relé 1 sepnuto");
            nvList.Add("nmeRelay1Off", "Relé 1 rozepnuto");
            nvList.Add("nmeLostComunication", "Ztráta komunikace");
            nvList.Add("nmeRestoreComunication", "Obnovení komunikace");
            nvList.Add("nmeArmed", "Zastřeženo (APS mini Plus)");
            nvList.Add("nmeDisarmed", "Odstřeženo (APS mini Plus)");
            nvList.Add("nmeIDSPulse", "Ovládání EZS - puls (APS mini Plus)");
            nvList.Add("nmeIDSOutputOn", "Ovládání EZS - odstřežit (APS mini Plus)");
            nvList.Add("nmeIDSOutputOff", "Ovládání EZS - zastřežit (APS mini Plus)");
            nvList.Add("nmeIDSEvent", "Ovládání EZS - upozornění (APS mini Plus)");
            nvList.Add("nmeInput3On", "Input 3 on");
            nvList.Add("nmeInput3Off", "Input 3 off");
            nvList.Add("nmeDisabled", "Disabled");
            nvList.Add("nmeEnabled", "Enabled");
            nvList.Add("nmeInvalid_Disabled", "Invalid (disabled)");
            nvList.Add("nmeDenied_Tamper", "Denied (tamper)");
            nvList.Add("nmeDenied_Disabled", "Denied (Disabled)");
            nvList.Add("nmeInvalidRollingCode", "Invalid rolling code");
            nvList.Add("nmeOutput1Overload", "Output 1 overload");
            nvList.Add("nmeOutput2Overload", "Output 2 overload");
            nvList.Add("nmeOutput1OverloadAlarm", "Output 1 overload alarm");
            nvList.Add("nmeOutput2OverloadAlarm", "Output 2 overload alarm");
            // Keys that differ only in their suffix, such as these media read variants, are
            // separate entries with separate texts.
            nvList.Add("nmeDeniedMediaRead_125kHz_TFEMPr", "Denied media read (125 kHz TF/EM)");
            nvList.Add("nmeDeniedMediaRead_125kHz_Jablotron", "Denied media read (125 kHz Jablotron)");
            nvList.Add("nmeDeniedMediaRead_125kHz_HIDProx", "Denied media read (125 kHz)");
            nvList.Add("nmeDeniedMediaRead_1356MHz_32b", "Denied media read (13.56MHz 32bit UID)");
            nvList.Add("nmeDeniedMediaRead_1356MHz_56b", "Denied media read (13.56MHz 56bit UID)");
            nvList.Add("nmeDeniedMediaRead_1356MHz_MobileID", "Denied media read (BRASADEX Mobile ID)");
            nvList.Add("nmeRtcFailed", "Selhání RTC");
            nvList.Add("nmeRtcRestored", "Obnovení RTC");
            nvList.Add("nmeAuxOutputOn", "Pomocný výstup sepnut");
            nvList.Add("nmeAuxOutputOff", "Pomocný výstup rozepnut");
            nvList.Add("nmeDiagnosticInformation", "Diagnostic information (APS Key)");
            nvList.Add("nmeLowBattery", "Battery low (APS Key)");
            nvList.Add("nmeConfigurationParemeterCorrectedByFirmware", "Automatic configuration correction (APS Key)");
            nvList.Add("nmePermanentStrikeReleaseByScheduleStarted", "Permanent door lock release started by time plan (APS Key)");
            nvList.Add("nmePermanentStrikeReleaseByScheduleStopped", "Permanent door lock release stopped by time plan (APS Key)");
            nvList.Add("nmePermanentStrikeReleaseAfterDoubleCardReadStopDenied", "Cancellation of permanent door lock release after repeated card read rejected (APS Key)");
            nvList.Add("nmeInvalid_LowValidityIndex", "Invalid ID - validity index low (APS Key)");
            nvList.Add("nmePermanentStrikeReleaseAfterDoubleCardReadStartDenied", "Permanent door lock release after repeated card read rejected (APS Key)");
            nvList.Add("nmePermanentStrikeReleaseAfterDoubleCardReadStarted", "Permanent door lock release after repeated card read (APS Key)");
            nvList.Add("nmePermanentStrikeReleaseAfterDoubleCardReadStopped", "Cancellation of permanent door lock release after repeated card read (APS Key)");
            nvList.Add("nmeProgrammerAuthorized", "Programmer authorized (APS Key)");
            nvList.Add("nmeInvalid_BeforeValidityOfPermission", "Invalid - before permission validity (APS Key)");
            nvList.Add("nmeCannotReadDataFromSector", "Cannot read from sector (APS Key)");
            nvList.Add("nmeInvalidKeyA_ReadData", "Invalid key for reading from sector (APS Key)");
            nvList.Add("nmeCannotWriteDataToSector", "Cannot write to sector (APS Key)");
            nvList.Add("nmeInvalidKeyA_WriteData", "Invalid key for writing to sector (APS Key)");
            nvList.Add("nmeInvalid_CustomerId", "Foreign card (customer ID) (APS Key)");
            nvList.Add("nmeInvalid_SiteId", "Foreign card (installation ID) (APS Key)");
            nvList.Add("nmeConfigurationLocked_CustomerId", "Foreign programmer (customer ID) (APS Key)");
            nvList.Add("nmeConfigurationLocked_SiteId", "Foreign programmer (installation ID) (APS Key)");
            nvList.Add("nmeConfigurationUnlocked", "Communication enabled after connecting foreign programmer (APS Key)");
            nvList.Add("nmeOnlineAuthorization_UnsupportedResult", "Online authorization - unsupported result");
            nvList.Add("nmeOnlineAuthorization_UnexpectedResult", "Online authorization - unexpected result");
            nvList.Add("nmeOnlineAuthorization_Timeout", "Online authorization - timed out");
            nvList.Add("nmeOnlineAuthorization_AuthorizingPreviousID", "Online authorization - waiting for previous result");
            nvList.Add("nmeOnlineAuthorization_MissingLicense", "Online authorization - missing license");
            nvList.Add("nmeEventsArchiveOverflow", "Přetečení archivu událostí");
            nvList.Add("nmeDuressPIN", "PIN pod nátlakem");
            nvList.Add("nmeFirmwareInitialization", "Inicializace firmware");
            nvList.Add("nmeAperioEvent", "Aperio (APS mini Plus)");
            nvList.Add("nmeRTCPowerLost", "Ztráta napájení RTC (APS mini Plus)");
            nvList.Add("nmeSingleCardAdded", "Vloženo ID (APS mini Plus)");
            nvList.Add("nmeSingleCardDeleted", "Smazáno ID (APS mini Plus)");
            nvList.Add("nmeHardwareAddressChanged", "Změna HW adresy (APS mini Plus)");
            nvList.Add("nmeRemoteConfigurationDownloaded", "Nahrána konfigurace (APS mini Plus)");
            nvList.Add("nmeRemoteAccessRightsDownloaded", "Nahrána přístupová oprávnění (APS mini Plus)");
            nvList.Add("nmeRemoteAccessRightsDeleted", "Smazána přístupová oprávnění (APS mini Plus)");
            nvList.Add("nmeServiceModeStarted_InsertID", "Servisní režim spuštěn - vkládání ID (APS mini Plus)");
            nvList.Add("nmeServiceModeStarted_DeleteID", "Servisní režim spuštěn - mazání ID (APS mini Plus)");
            nvList.Add("nmeServiceMode_AllIDDeleted", "Servisní režim - mazání všech ID (APS mini Plus)");
            nvList.Add("nmeServiceModeStopped", "Servisní režim ukončen (APS mini Plus)");
            nvList.Add("nmeServiceMode_IDInserted", "Servisní režim - vloženo ID (APS mini Plus)");
            nvList.Add("nmeServiceMode_IDDeleted", "Servisní režim - smazáno ID (APS mini Plus)");
            nvList.Add("nmeTamperOK", "Ochranný kontakt OK");
            nvList.Add("nmePINInvalid", "Chybný PIN");
            nvList.Add("nmePINAlarm", "PIN alarm (APS mini Plus)");
            nvList.Add("nmePINChanged", "Změna kódu PIN (APS mini Plus)");
            nvList.Add("nmeDoorOK", "Dveře OK (APS mini Plus)");
            nvList.Add("nmeDisconnected", "Odpojen (APS mini Plus)");

            // Power supply event defaults. Keys such as pseLostComunivation must stay as written,
            // because a respelled key would be a different entry.
            nvList = DefaultEventDescriptions.nvPowerSupplyEvents;
            nvList.Clear();
            nvList.Add("pseTamper", "Ochranný kontakt");
            nvList.Add("pseLostComunivation", "Ztráta komunikace");
            nvList.Add("pseRestoreComunication", "Obnovení komunikace");
            nvList.Add("pseDCOverload", "DC Overload");
            nvList.Add("pseDCOK", "DC OK");
            nvList.Add("pseBateryLow", "Baterie vybitá");
            nvList.Add("pseBateryOK", "Baterie OK");
            nvList.Add("pseLostPower", "Ztráta napájení");
            nvList.Add("pseRestorePower", "Obnovení napájení");
            nvList.Add("pseBateryConnect", "Baterie připojena");
            nvList.Add("pseBateryDisconnect", "Baterie odpojena");
            nvList.Add("pseDCOn", "DC On");
            nvList.Add("pseDCOff", "DC Off");
            nvList.Add("pseTamperOK", "Ochranný kontakt OK");

            // Partition event defaults.
            nvList = DefaultEventDescriptions.nvNXPartitionEvents;
            nvList.Clear();
            nvList.Add("npeArm", "Zastřeženo");
            nvList.Add("npeDisArm", "Odstřeženo");
            nvList.Add("npeFire", "Požár");
            nvList.Add("npeFireOK", "Konec požáru");
            nvList.Add("npeAlarmOff", "Alarm signál vypnut");
            nvList.Add("npeAlarmOn", "Alarm spuštěn");
            nvList.Add("npeAlarmStop", "Alarm ukončen");

            // Record type words for program log entries, held on ProgramLogEvent rather than
            // DefaultEventDescriptions but reset the same way.
            nvList = ProgramLogEvent.nvRecordTypeDescription;
            nvList.Clear();
            nvList.Add("rtdSystem", "systém");
            nvList.Add("rtdNode", "uzel");
            nvList.Add("rtdPerson", "osoba");
            nvList.Add("rtdKart", "karta");
            nvList.Add("rtdReason", "důvod");
            nvList.Add("rtdAccessGroup", "přístupová skupina");
            nvList.Add("rtdTimePlan", "časový plán");
            nvList.Add("rtdHoliday", "svátek");
            nvList.Add("rtdModule", "modul");
            nvList.Add("rtdCamera", "IP kamera");
            nvList.Add("rtdOtherRecord", "záznam typu");

            // Operation words for program log entries; some values repeat under different keys,
            // which is allowed since only keys must be distinct.
            nvList = ProgramLogEvent.nvOperationDescription;
            nvList.Clear();
            nvList.Add("odNew", "nový");
            nvList.Add("odEdit", "editace");
            nvList.Add("odDelete", "smazání");
            nvList.Add("odJoinPersonNode", "priřazena osoba");
            nvList.Add("odJoinKart", "priřazena karta");
            nvList.Add("odJoinNode", "přiřazen podřizený uzel");
            nvList.Add("odDeleteKart", "odebrána karta");
            nvList.Add("odJoinGroup", "přiřazena přístupová skupina");
            nvList.Add("odDeleteGroup", "odebrána přístupová skupina");
            nvList.Add("odJoinPerson", "přiřazena osoba");
            nvList.Add("odDeletePerson", "odebrána osoba");
            nvList.Add("odDeleteNode", "odebrán přístupové skupině");
            nvList.Add("odChangeSetting", "změněna nastavení");
            nvList.Add("odLogin", "přihlášení");
            nvList.Add("odLogout", "odhlášení");
            nvList.Add("odRemoveAllGroups", "odebrány všechny skupiny");
            nvList.Add("odPWDChange", "změna přihlašovacích údajů");
            nvList.Add("odAccessGroupAssignedToFolder", "přiřazena složce");
            nvList.Add("odFolderAssignedToAccessGroup", "přiřazena přístupivé skupině");
            nvList.Add("odAccessGroupRemovedFromFolder", "odebrán složce");
            nvList.Add("odFolderRemovedFromAccessGroup", "odebrána přístupové skupině");
            nvList.Add("odScheduleAssignedToFolder", "přiřazen složce");
            nvList.Add("odFolderAssignedToSchedule", "přiřazena časovému plánu");
            nvList.Add("odScheduleRemovedFromFolder", "odebrán složce");
            nvList.Add("odFolderRemovedFromSchedule", "odebrán časovému plánu");
            nvList.Add("odUserRestored", "obnoven");
            nvList.Add("odOtherOperation", "operace číslo");
            nvList.Add("odUnassignCard", "uvolněna karta");
            // Set replaces the single value each of these four keys got a few lines above, whereas
            // another Add would have appended a second one. Afterwards each key holds only the
            // longer text, e.g. odAccessGroupAssignedToFolder, and keeps its original place in
            // enumeration order.
            nvList.Set("odAccessGroupAssignedToFolder", "přístupová skupina přiřazena organizační složce");
            nvList.Set("odFolderAssignedToAccessGroup", "organizační složka přiřazena přístupové skupině");
            nvList.Set("odAccessGroupRemovedFromFolder", "přístupová skupina odebrána organizační složce");
            nvList.Set("odFolderRemovedFromAccessGroup", "organizační složka odebrána přístupové skupině");

            // Runs last so translations land on top of the defaults just written. At this point
            // Manager has not yet stored the instance, because the assignment in Manager happens
            // only after the constructor returns.
            LoadStrings();
        }

        /// <summary>
        /// Lazily creates the shared instance on the first read and returns that same instance
        /// afterwards; the first read is what fills the tables.
        /// </summary>
        public static CoreText Manager
        {
            get
            {
                if (_coreText == null)
                {
                    _coreText = new CoreText();
                }
                return _coreText;
            }
        }

        /// <summary>
        /// Builds a new collection from all six tables plus the six single strings; adding to or
        /// removing from it leaves the static tables unchanged.
        /// </summary>
        public System.Collections.Specialized.NameValueCollection GetNames()
        {
            System.Collections.Specialized.NameValueCollection nvText = 
                new System.Collections.Specialized.NameValueCollection();
            
            // Add(NameValueCollection) appends every key with its values. The table prefixes (ce,
            // nme, pse, npe, rtd, od) keep keys apart; a key present in two tables would end up
            // holding both values.
            nvText.Add(DefaultEventDescriptions.nvControllerEvents);
            nvText.Add(DefaultEventDescriptions.nvNetworkModuleEvents);
            nvText.Add(DefaultEventDescriptions.nvPowerSupplyEvents);
            nvText.Add(DefaultEventDescriptions.nvNXPartitionEvents);
            nvText.Add(ProgramLogEvent.nvRecordTypeDescription);
            nvText.Add(ProgramLogEvent.nvOperationDescription);
            // The single strings use the same key names that LoadStrings asks TranslationManager
            // for, so a new string needs a matching line in both methods.
            nvText.Add("rsErrorLenghtCode", IDCardCode.rsErrorLenghtCode);
            nvText.Add("rsEaster", IDHoliday.rsEaster);
            nvText.Add("rsErrorNoCompareHoliday", IDHoliday.rsErrorNoCompareHoliday);
            nvText.Add("rsErrorCols", IDPerson.rsErrorCols);
            nvText.Add("rsErrorNoCompareAcessGroup", IDAccessGroup.rsErrorNoCompareAcessGroup);
            nvText.Add("rsErrorCompareTimePlan", IDTimePlan.rsErrorCompareTimePlan);
            return nvText;
        }

        /// <summary>
        /// Overlays translations onto the current table contents and the six static strings; the
        /// constructor calls it once the defaults are in place.
        /// </summary>
        public void LoadStrings()
        {
            // Each table is passed together with this instance; how its entries change is decided
            // inside TranslationManager.LoadNameValue.
            TranslationManager.LoadNameValue(DefaultEventDescriptions.nvControllerEvents, this);
            TranslationManager.LoadNameValue(DefaultEventDescriptions.nvNetworkModuleEvents, this);
            TranslationManager.LoadNameValue(DefaultEventDescriptions.nvPowerSupplyEvents, this);
            TranslationManager.LoadNameValue(DefaultEventDescriptions.nvNXPartitionEvents, this);
            TranslationManager.LoadNameValue(ProgramLogEvent.nvRecordTypeDescription, this);
            TranslationManager.LoadNameValue(ProgramLogEvent.nvOperationDescription, this);
            string temp;
            // A null result means no translation was returned, so the static field keeps its
            // current value instead of being set to null.
            if ((temp = TranslationManager.LoadItem("rsErrorLenghtCode", this)) != null)
            {
                IDCardCode.rsErrorLenghtCode = temp;
            }
            if ((temp = TranslationManager.LoadItem("rsEaster", this)) != null)
            {
                IDHoliday.rsEaster = temp;
            }
            if ((temp = TranslationManager.LoadItem("rsErrorNoCompareHoliday", this)) != null)
            {
                IDHoliday.rsErrorNoCompareHoliday = temp;
            }
            if ((temp = TranslationManager.LoadItem("rsErrorCols", this)) != null)
            {
                IDPerson.rsErrorCols = temp;
            }
            if ((temp = TranslationManager.LoadItem("rsErrorNoCompareAcessGroup", this)) != null)
            {
                IDAccessGroup.rsErrorNoCompareAcessGroup = temp;
            }
            if ((temp = TranslationManager.LoadItem("rsErrorCompareTimePlan", this)) != null)
            {
                // After this method each of the six static strings holds either the returned
                // translation or the value it had before the call.
                IDTimePlan.rsErrorCompareTimePlan = temp;
            }
        }
    }
 }
