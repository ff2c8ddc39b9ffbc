/*
 * Builds four lists of device events, each entry made from fixed numbers plus text looked up by
 * key in one of four public static name/value collections. Callers must fill a collection before
 * calling its builder. The builder first checks that the collection holds exactly as many keys as
 * it reads (114, 105, 14 or 7) and returns an empty list otherwise. Each entry gets 0 as its first
 * argument and a second argument fixed per group: 0, -1, -2 or -3. Each call builds new objects
 * from the strings present at that moment, so later edits to a name/value collection show only in
 * lists built after them.
 */
namespace VallaFen.Core
{
    #region Namespaces

    using System.Collections.Specialized;

    #endregion

    /// <summary>
    /// Holds only static fields and static builder methods. An instance adds nothing, and every
    /// caller in the process shares the same four collections.
    /// </summary>
    public class DefaultEventDescriptions
    {

        #region Constructor

        /// <summary>
        /// The body is empty and there are no instance fields, so an instance carries no state of
        /// its own; all work goes through the static members.
        /// </summary>
        public DefaultEventDescriptions()
        {
        }


        #endregion Constructo
        #region NameValuePairs

        /// <summary>
        /// Source strings for ControllerEvents, read by keys that start with "ce". It is created
        /// once per type and shared by every caller. ControllerEvents returns an empty list until
        /// it holds exactly 114 distinct keys. Calling Add twice with one key stores two values
        /// under that key without raising Count. The indexer then returns both values joined by a
        /// comma.
        /// </summary>
        public static NameValueCollection nvControllerEvents = new NameValueCollection();

        /// <summary>
        /// Translated network module descriptions keyed by names starting with "nme".
        /// NetworkModuleEvents builds nothing until this holds exactly 105 keys.
        /// </summary>
        public static NameValueCollection nvNetworkModuleEvents = new NameValueCollection();

        /// <summary>
        /// Source strings for PowerSupplyEvents, read by keys that start with "pse". That builder
        /// returns an empty list until this holds exactly 14 distinct keys.
        /// </summary>
        public static NameValueCollection nvPowerSupplyEvents = new NameValueCollection();

        /// <summary>
        /// Source strings for NXPartitionEvents, read by keys that start with "npe". That builder
        /// returns an empty list until this holds exactly 7 distinct keys.
        /// </summary>
        public static NameValueCollection nvNXPartitionEvents = new NameValueCollection();


        #endregion NameValuePairs
        
        #region Functions
        /// <summary>
        /// IDSystem_Controller events and flags names and descriptions
        /// </summary>
        public static IDSystemEventCollection ControllerEvents()
        {
            // A new list is created on every call, so a caller that changes the returned list does
            // not affect the lists returned by later calls.
            IDSystemEventCollection c = new IDSystemEventCollection();
            // 114 equals the number of Add calls below. The test counts keys but does not check
            // their names. A collection with 114 keys where one name differs from those read below
            // still passes, and that lookup yields null as the entry's text. With 113 distinct
            // names plus one repeated key the count is 113 and the list stays empty.
            if (nvControllerEvents.Count != 114)
                return c;

            // After the first two arguments come a number, the looked-up text, an empty string and
            // 0. The numbers rise down the list with gaps, for example from 8 to 16, from 68 to
            // 128 and from 216 to 249.
            c.Add(new IDSystemEvent(0, 0, 0, nvControllerEvents["ceConnected"], "", 0));
            c.Add(new IDSystemEvent(0, 0, 4, nvControllerEvents["ceInput1On"], "", 0));
            c.Add(new IDSystemEvent(0, 0, 5, nvControllerEvents["ceInput1Off"], "", 0));
            c.Add(new IDSystemEvent(0, 0, 6, nvControllerEvents["ceInput2On"], "", 0));
            c.Add(new IDSystemEvent(0, 0, 7, nvControllerEvents["ceInput2Off"], "", 0));
            c.Add(new IDSystemEvent(0, 0, 8, nvControllerEvents["ceTamper"], "", 0));
            // Inputs 3 to 8 use paired numbers: On is 16 + 2 × (n − 3) and Off is one more. So
            // ceInput5On gets 20 and ceInput5Off gets 21. Inputs 1 and 2 above follow the same
            // step from 4.
            c.Add(new IDSystemEvent(0, 0, 16, nvControllerEvents["ceInput3On"], "", 0));
            c.Add(new IDSystemEvent(0, 0, 17, nvControllerEvents["ceInput3Off"], "", 0));
            c.Add(new IDSystemEvent(0, 0, 18, nvControllerEvents["ceInput4On"], "", 0));
            c.Add(new IDSystemEvent(0, 0, 19, nvControllerEvents["ceInput4Off"], "", 0));
            c.Add(new IDSystemEvent(0, 0, 20, nvControllerEvents["ceInput5On"], "", 0));
            c.Add(new IDSystemEvent(0, 0, 21, nvControllerEvents["ceInput5Off"], "", 0));
            c.Add(new IDSystemEvent(0, 0, 22, nvControllerEvents["ceInput6On"], "", 0));
            c.Add(new IDSystemEvent(0, 0, 23, nvControllerEvents["ceInput6Off"], "", 0));
            c.Add(new IDSystemEvent(0, 0, 24, nvControllerEvents["ceInput7On"], "", 0));
            c.Add(new IDSystemEvent(0, 0, 25, nvControllerEvents["ceInput7Off"], "", 0));
            c.Add(new IDSystemEvent(0, 0, 26, nvControllerEvents["ceInput8On"], "", 0));
            c.Add(new IDSystemEvent(0, 0, 27, nvControllerEvents["ceInput8Off"], "", 0));
            // The door entries take 45 to 47, and ceForceDoorOK sits apart at 68, after the user
            // events.
            c.Add(new IDSystemEvent(0, 0, 45, nvControllerEvents["ceDoorAjar"], "", 0));
            c.Add(new IDSystemEvent(0, 0, 46, nvControllerEvents["ceForceDoor"], "", 0));
            c.Add(new IDSystemEvent(0, 0, 47, nvControllerEvents["ceDoorAjarOK"], "", 0));
            c.Add(new IDSystemEvent(0, 0, 50, nvControllerEvents["ceInit"], "", 0));
            c.Add(new IDSystemEvent(0, 0, 51, nvControllerEvents["ceTampers"], "", 0));
            c.Add(new IDSystemEvent(0, 0, 52, nvControllerEvents["ceTampersOK"], "", 0));
            c.Add(new IDSystemEvent(0, 0, 53, nvControllerEvents["ceLostComunication"], "", 0));
            c.Add(new IDSystemEvent(0, 0, 54, nvControllerEvents["ceRestoreComunication"], "", 0));
            c.Add(new IDSystemEvent(0, 0, 55, nvControllerEvents["ceRestorePower"], "", 0));
            c.Add(new IDSystemEvent(0, 0, 56, nvControllerEvents["ceLostPower"], "", 0));
            // ceUserEvent1 to ceUserEvent8 take 59 + n, so ceUserEvent8 gets 67. Numbering for
            // user events continues at 161 with ceUserEvent9.
            c.Add(new IDSystemEvent(0, 0, 60, nvControllerEvents["ceUserEvent1"], "", 0));
            c.Add(new IDSystemEvent(0, 0, 61, nvControllerEvents["ceUserEvent2"], "", 0));
            c.Add(new IDSystemEvent(0, 0, 62, nvControllerEvents["ceUserEvent3"], "", 0));
            c.Add(new IDSystemEvent(0, 0, 63, nvControllerEvents["ceUserEvent4"], "", 0));
            c.Add(new IDSystemEvent(0, 0, 64, nvControllerEvents["ceUserEvent5"], "", 0));
            c.Add(new IDSystemEvent(0, 0, 65, nvControllerEvents["ceUserEvent6"], "", 0));
            c.Add(new IDSystemEvent(0, 0, 66, nvControllerEvents["ceUserEvent7"], "", 0));
            c.Add(new IDSystemEvent(0, 0, 67, nvControllerEvents["ceUserEvent8"], "", 0));
            c.Add(new IDSystemEvent(0, 0, 68, nvControllerEvents["ceForceDoorOK"], "", 0));
            // Relays n = 1 to 6 use 128 + 2 × (n − 1) for On and one more for Off, so ceRelay6Off
            // gets 139. The two OC outputs continue the same step with 140 to 143.
            c.Add(new IDSystemEvent(0, 0, 128, nvControllerEvents["ceRelay1On"], "", 0));
            c.Add(new IDSystemEvent(0, 0, 129, nvControllerEvents["ceRelay1Off"], "", 0));
            c.Add(new IDSystemEvent(0, 0, 130, nvControllerEvents["ceRelay2On"], "", 0));
            c.Add(new IDSystemEvent(0, 0, 131, nvControllerEvents["ceRelay2Off"], "", 0));
            c.Add(new IDSystemEvent(0, 0, 132, nvControllerEvents["ceRelay3On"], "", 0));
            c.Add(new IDSystemEvent(0, 0, 133, nvControllerEvents["ceRelay3Off"], "", 0));
            c.Add(new IDSystemEvent(0, 0, 134, nvControllerEvents["ceRelay4On"], "", 0));
            c.Add(new IDSystemEvent(0, 0, 135, nvControllerEvents["ceRelay4Off"], "", 0));
            c.Add(new IDSystemEvent(0, 0, 136, nvControllerEvents["ceRelay5On"], "", 0));
            c.Add(new IDSystemEvent(0, 0, 137, nvControllerEvents["ceRelay5Off"], "", 0));
            c.Add(new IDSystemEvent(0, 0, 138, nvControllerEvents["ceRelay6On"], "", 0));
            c.Add(new IDSystemEvent(0, 0, 139, nvControllerEvents["ceRelay6Off"], "", 0));
            c.Add(new IDSystemEvent(0, 0, 140, nvControllerEvents["ceOC1On"], "", 0));
            c.Add(new IDSystemEvent(0, 0, 141, nvControllerEvents["ceOC1Off"], "", 0));
            c.Add(new IDSystemEvent(0, 0, 142, nvControllerEvents["ceOC2On"], "", 0));
            c.Add(new IDSystemEvent(0, 0, 143, nvControllerEvents["ceOC2Off"], "", 0));
            c.Add(new IDSystemEvent(0, 0, 160, nvControllerEvents["ceLinkBusy"], "", 0));
            // ceUserEvent9 to ceUserEvent64 run without gaps at n + 152. For example ceUserEvent9
            // gets 161, ceUserEvent40 gets 192 and ceUserEvent64 gets 216.
            c.Add(new IDSystemEvent(0, 0, 161, nvControllerEvents["ceUserEvent9"], "", 0));
            c.Add(new IDSystemEvent(0, 0, 162, nvControllerEvents["ceUserEvent10"], "", 0));
            c.Add(new IDSystemEvent(0, 0, 163, nvControllerEvents["ceUserEvent11"], "", 0));
            c.Add(new IDSystemEvent(0, 0, 164, nvControllerEvents["ceUserEvent12"], "", 0));
            c.Add(new IDSystemEvent(0, 0, 165, nvControllerEvents["ceUserEvent13"], "", 0));
            c.Add(new IDSystemEvent(0, 0, 166, nvControllerEvents["ceUserEvent14"], "", 0));
            c.Add(new IDSystemEvent(0, 0, 167, nvControllerEvents["ceUserEvent15"], "", 0));
            c.Add(new IDSystemEvent(0, 0, 168, nvControllerEvents["ceUserEvent16"], "", 0));
            c.Add(new IDSystemEvent(0, 0, 169, nvControllerEvents["ceUserEvent17"], "", 0));
            c.Add(new IDSystemEvent(0, 0, 170, nvControllerEvents["ceUserEvent18"], "", 0));
            c.Add(new IDSystemEvent(0, 0, 171, nvControllerEvents["ceUserEvent19"], "", 0));
            c.Add(new IDSystemEvent(0, 0, 172, nvControllerEvents["ceUserEvent20"], "", 0));
            c.Add(new IDSystemEvent(0, 0, 173, nvControllerEvents["ceUserEvent21"], "", 0));
            c.Add(new IDSystemEvent(0, 0, 174, nvControllerEvents["ceUserEvent22"], "", 0));
            c.Add(new IDSystemEvent(0, 0, 175, nvControllerEvents["ceUserEvent23"], "", 0));
            c.Add(new IDSystemEvent(0, 0, 176, nvControllerEvents["ceUserEvent24"], "", 0));
            c.Add(new IDSystemEvent(0, 0, 177, nvControllerEvents["ceUserEvent25"], "", 0));
            c.Add(new IDSystemEvent(0, 0, 178, nvControllerEvents["ceUserEvent26"], "", 0));
            c.Add(new IDSystemEvent(0, 0, 179, nvControllerEvents["ceUserEvent27"], "", 0));
            c.Add(new IDSystemEvent(0, 0, 180, nvControllerEvents["ceUserEvent28"], "", 0));
            c.Add(new IDSystemEvent(0, 0, 181, nvControllerEvents["ceUserEvent29"], "", 0));
            c.Add(new IDSystemEvent(0, 0, 182, nvControllerEvents["ceUserEvent30"], "", 0));
            c.Add(new IDSystemEvent(0, 0, 183, nvControllerEvents["ceUserEvent31"], "", 0));
            c.Add(new IDSystemEvent(0, 0, 184, nvControllerEvents["ceUserEvent32"], "", 0));
            c.Add(new IDSystemEvent(0, 0, 185, nvControllerEvents["ceUserEvent33"], "", 0));
            c.Add(new IDSystemEvent(0, 0, 186, nvControllerEvents["ceUserEvent34"], "", 0));
            c.Add(new IDSystemEvent(0, 0, 187, nvControllerEvents["ceUserEvent35"], "", 0));
            c.Add(new IDSystemEvent(0, 0, 188, nvControllerEvents["ceUserEvent36"], "", 0));
            c.Add(new IDSystemEvent(0, 0, 189, nvControllerEvents["ceUserEvent37"], "", 0));
            c.Add(new IDSystemEvent(0, 0, 190, nvControllerEvents["ceUserEvent38"], "", 0));
            c.Add(new IDSystemEvent(0, 0, 191, nvControllerEvents["ceUserEvent39"], "", 0));
            c.Add(new IDSystemEvent(0, 0, 192, nvControllerEvents["ceUserEvent40"], "", 0));
            c.Add(new IDSystemEvent(0, 0, 193, nvControllerEvents["ceUserEvent41"], "", 0));
            c.Add(new IDSystemEvent(0, 0, 194, nvControllerEvents["ceUserEvent42"], "", 0));
            c.Add(new IDSystemEvent(0, 0, 195, nvControllerEvents["ceUserEvent43"], "", 0));
            c.Add(new IDSystemEvent(0, 0, 196, nvControllerEvents["ceUserEvent44"], "", 0));
            c.Add(new IDSystemEvent(0, 0, 197, nvControllerEvents["ceUserEvent45"], "", 0));
            c.Add(new IDSystemEvent(0, 0, 198, nvControllerEvents["ceUserEvent46"], "", 0));
            c.Add(new IDSystemEvent(0, 0, 199, nvControllerEvents["ceUserEvent47"], "", 0));
            c.Add(new IDSystemEvent(0, 0, 200, nvControllerEvents["ceUserEvent48"], "", 0));
            c.Add(new IDSystemEvent(0, 0, 201, nvControllerEvents["ceUserEvent49"], "", 0));
            c.Add(new IDSystemEvent(0, 0, 202, nvControllerEvents["ceUserEvent50"], "", 0));
            c.Add(new IDSystemEvent(0, 0, 203, nvControllerEvents["ceUserEvent51"], "", 0));
            c.Add(new IDSystemEvent(0, 0, 204, nvControllerEvents["ceUserEvent52"], "", 0));
            c.Add(new IDSystemEvent(0, 0, 205, nvControllerEvents["ceUserEvent53"], "", 0));
            c.Add(new IDSystemEvent(0, 0, 206, nvControllerEvents["ceUserEvent54"], "", 0));
            c.Add(new IDSystemEvent(0, 0, 207, nvControllerEvents["ceUserEvent55"], "", 0));
            c.Add(new IDSystemEvent(0, 0, 208, nvControllerEvents["ceUserEvent56"], "", 0));
            c.Add(new IDSystemEvent(0, 0, 209, nvControllerEvents["ceUserEvent57"], "", 0));
            c.Add(new IDSystemEvent(0, 0, 210, nvControllerEvents["ceUserEvent58"], "", 0));
            c.Add(new IDSystemEvent(0, 0, 211, nvControllerEvents["ceUserEvent59"], "", 0));
            c.Add(new IDSystemEvent(0, 0, 212, nvControllerEvents["ceUserEvent60"], "", 0));
            c.Add(new IDSystemEvent(0, 0, 213, nvControllerEvents["ceUserEvent61"], "", 0));
            c.Add(new IDSystemEvent(0, 0, 214, nvControllerEvents["ceUserEvent62"], "", 0));
            c.Add(new IDSystemEvent(0, 0, 215, nvControllerEvents["ceUserEvent63"], "", 0));
            c.Add(new IDSystemEvent(0, 0, 216, nvControllerEvents["ceUserEvent64"], "", 0));
            // The last four entries take 249, 253, 254 and 255. The same number 249 also appears
            // in NetworkModuleEvents and PowerSupplyEvents, where only the second argument
            // differs.
            c.Add(new IDSystemEvent(0, 0, 249, nvControllerEvents["ceTamperOK"], "", 0));
            c.Add(new IDSystemEvent(0, 0, 253, nvControllerEvents["ceConnectModem"], "", 0));
            c.Add(new IDSystemEvent(0, 0, 254, nvControllerEvents["ceReset"], "", 0));
            c.Add(new IDSystemEvent(0, 0, 255, nvControllerEvents["ceDisconnected"], "", 0));

            // Once the count check has passed, the list holds 114 entries, added in rising order
            // of the number argument.
            return c;
        }

        /// <summary>
        /// IDSystem_NetworkModule Events
        /// </summary>
        public static IDSystemEventCollection NetworkModuleEvents()
        {
            // Every entry of this group gets -1 as its second argument, where controller entries
            // get 0.
            IDSystemEventCollection c = new IDSystemEventCollection();
            // The list stays empty unless exactly 105 distinct keys are loaded. Keys read below
            // but not loaded return null from the indexer, and those events are added with a null
            // description.
            if (nvNetworkModuleEvents.Count != 105)
                return c;

            // The numbers run without gaps from 0 to 21, then 62 to 93, 161 to 162 and 206 to 253,
            // and end at 255 with nothing at 254.
            c.Add(new IDSystemEvent(0, -1, 0, nvNetworkModuleEvents["nmeConnected"], "", 0));
            c.Add(new IDSystemEvent(0, -1, 1, nvNetworkModuleEvents["nmeValid"], "", 0));
            c.Add(new IDSystemEvent(0, -1, 2, nvNetworkModuleEvents["nmeInvalid"], "", 0));
            c.Add(new IDSystemEvent(0, -1, 3, nvNetworkModuleEvents["nmeUnknown"], "", 0));
            c.Add(new IDSystemEvent(0, -1, 4, nvNetworkModuleEvents["nmeInput1On"], "", 0));
            c.Add(new IDSystemEvent(0, -1, 5, nvNetworkModuleEvents["nmeInput1Off"], "", 0));
            c.Add(new IDSystemEvent(0, -1, 6, nvNetworkModuleEvents["nmeInput2On"], "", 0));
            c.Add(new IDSystemEvent(0, -1, 7, nvNetworkModuleEvents["nmeInput2Off"], "", 0));
            // The value 8 is used for the tamper entry in this group and also in the controller
            // and power supply groups.
            c.Add(new IDSystemEvent(0, -1, 8, nvNetworkModuleEvents["nmeTamper"], "", 0));
            c.Add(new IDSystemEvent(0, -1, 9, nvNetworkModuleEvents["nmeDoorAjar"], "", 0));
            c.Add(new IDSystemEvent(0, -1, 10, nvNetworkModuleEvents["nmeForceDoor"], "", 0));
            c.Add(new IDSystemEvent(0, -1, 11, nvNetworkModuleEvents["nmeRemoteOpenDoor"], "", 0));
            c.Add(new IDSystemEvent(0, -1, 12, nvNetworkModuleEvents["nmeZoneAPBAlarm"], "", 0));
            c.Add(new IDSystemEvent(0, -1, 13, nvNetworkModuleEvents["nmePowerOn"], "", 0));
            c.Add(new IDSystemEvent(0, -1, 14, nvNetworkModuleEvents["nmeUnlicensedID"], "", 0));
            c.Add(new IDSystemEvent(0, -1, 15, nvNetworkModuleEvents["nmeInvalidUserFormatSetting"], "", 0));
            c.Add(new IDSystemEvent(0, -1, 16, nvNetworkModuleEvents["nmeTimeAPBAlarm"], "", 0));
            c.Add(new IDSystemEvent(0, -1, 17, nvNetworkModuleEvents["nmeInvalidExpired"], "", 0));
            c.Add(new IDSystemEvent(0, -1, 18, nvNetworkModuleEvents["nmeIDExpired"], "", 0));
            c.Add(new IDSystemEvent(0, -1, 19, nvNetworkModuleEvents["nmeCardAlarm"], "", 0));
            c.Add(new IDSystemEvent(0, -1, 20, nvNetworkModuleEvents["nmeRelay1Pulse"], "", 0));
            c.Add(new IDSystemEvent(0, -1, 21, nvNetworkModuleEvents["nmeRemoteCommandWithID"], "", 0));
            // The numbers jump here from 21 to 62. A new key placed in the gap needs both its own
            // Add line and a higher expected count in the check above, or the list stays empty.
            c.Add(new IDSystemEvent(0, -1, 62, nvNetworkModuleEvents["nmeKeypadUnlocked"], "", 0));
            c.Add(new IDSystemEvent(0, -1, 63, nvNetworkModuleEvents["nmeKeypadLocked"], "", 0));
            c.Add(new IDSystemEvent(0, -1, 64, nvNetworkModuleEvents["nmeRelay1On"], "", 0));
            c.Add(new IDSystemEvent(0, -1, 65, nvNetworkModuleEvents["nmeRelay1Off"], "", 0));
            c.Add(new IDSystemEvent(0, -1, 66, nvNetworkModuleEvents["nmeLostComunication"], "", 0));
            c.Add(new IDSystemEvent(0, -1, 67, nvNetworkModuleEvents["nmeRestoreComunication"], "", 0));
            c.Add(new IDSystemEvent(0, -1, 68, nvNetworkModuleEvents["nmeArmed"], "", 0));
            c.Add(new IDSystemEvent(0, -1, 69, nvNetworkModuleEvents["nmeDisarmed"], "", 0));
            c.Add(new IDSystemEvent(0, -1, 70, nvNetworkModuleEvents["nmeIDSPulse"], "", 0));
            c.Add(new IDSystemEvent(0, -1, 71, nvNetworkModuleEvents["nmeIDSOutputOn"], "", 0));
            c.Add(new IDSystemEvent(0, -1, 72, nvNetworkModuleEvents["nmeIDSOutputOff"], "", 0));
            c.Add(new IDSystemEvent(0, -1, 73, nvNetworkModuleEvents["nmeIDSEvent"], "", 0));
            c.Add(new IDSystemEvent(0, -1, 74, nvNetworkModuleEvents["nmeInput3On"], "", 0));
            c.Add(new IDSystemEvent(0, -1, 75, nvNetworkModuleEvents["nmeInput3Off"], "", 0));
            c.Add(new IDSystemEvent(0, -1, 76, nvNetworkModuleEvents["nmeDisabled"], "", 0));
            c.Add(new IDSystemEvent(0, -1, 77, nvNetworkModuleEvents["nmeEnabled"], "", 0));
            c.Add(new IDSystemEvent(0, -1, 78, nvNetworkModuleEvents["nmeInvalid_Disabled"], "", 0));
            c.Add(new IDSystemEvent(0, -1, 79, nvNetworkModuleEvents["nmeDenied_Tamper"], "", 0));
            c.Add(new IDSystemEvent(0, -1, 80, nvNetworkModuleEvents["nmeDenied_Disabled"], "", 0));
            c.Add(new IDSystemEvent(0, -1, 81, nvNetworkModuleEvents["nmeInvalidRollingCode"], "", 0));
            c.Add(new IDSystemEvent(0, -1, 82, nvNetworkModuleEvents["nmeOutput1Overload"], "", 0));
            c.Add(new IDSystemEvent(0, -1, 83, nvNetworkModuleEvents["nmeOutput2Overload"], "", 0));
            c.Add(new IDSystemEvent(0, -1, 84, nvNetworkModuleEvents["nmeOutput1OverloadAlarm"], "", 0));
            c.Add(new IDSystemEvent(0, -1, 85, nvNetworkModuleEvents["nmeOutput2OverloadAlarm"], "", 0));
            c.Add(new IDSystemEvent(0, -1, 86, nvNetworkModuleEvents["nmeDeniedMediaRead_125kHz_TFEMPr"], "", 0));
            c.Add(new IDSystemEvent(0, -1, 87, nvNetworkModuleEvents["nmeDeniedMediaRead_125kHz_Jablotron"], "", 0));
            c.Add(new IDSystemEvent(0, -1, 88, nvNetworkModuleEvents["nmeDeniedMediaRead_125kHz_HIDProx"], "", 0));
            c.Add(new IDSystemEvent(0, -1, 89, nvNetworkModuleEvents["nmeDeniedMediaRead_1356MHz_32b"], "", 0));
            c.Add(new IDSystemEvent(0, -1, 90, nvNetworkModuleEvents["nmeDeniedMediaRead_1356MHz_56b"], "", 0));
            c.Add(new IDSystemEvent(0, -1, 91, nvNetworkModuleEvents["nmeDeniedMediaRead_1356MHz_MobileID"], "", 0));
            c.Add(new IDSystemEvent(0, -1, 92, nvNetworkModuleEvents["nmeRtcFailed"], "", 0));
            c.Add(new IDSystemEvent(0, -1, 93, nvNetworkModuleEvents["nmeRtcRestored"], "", 0));
            // The numbers jump from 93 to 161 here and from 162 to 206 next. In the controller
            // group, 161 and 162 belong to user events, but the different second argument keeps
            // these entries apart from those.
            c.Add(new IDSystemEvent(0, -1, 161, nvNetworkModuleEvents["nmeAuxOutputOn"], "", 0));
            c.Add(new IDSystemEvent(0, -1, 162, nvNetworkModuleEvents["nmeAuxOutputOff"], "", 0));
            c.Add(new IDSystemEvent(0, -1, 206, nvNetworkModuleEvents["nmeDiagnosticInformation"], "", 0));
            c.Add(new IDSystemEvent(0, -1, 207, nvNetworkModuleEvents["nmeLowBattery"], "", 0));
            c.Add(new IDSystemEvent(0, -1, 208, nvNetworkModuleEvents["nmeConfigurationParemeterCorrectedByFirmware"], "", 0));
            c.Add(new IDSystemEvent(0, -1, 209, nvNetworkModuleEvents["nmePermanentStrikeReleaseByScheduleStarted"], "", 0));
            c.Add(new IDSystemEvent(0, -1, 210, nvNetworkModuleEvents["nmePermanentStrikeReleaseByScheduleStopped"], "", 0));
            c.Add(new IDSystemEvent(0, -1, 211, nvNetworkModuleEvents["nmePermanentStrikeReleaseAfterDoubleCardReadStopDenied"], "", 0));
            c.Add(new IDSystemEvent(0, -1, 212, nvNetworkModuleEvents["nmeInvalid_LowValidityIndex"], "", 0));
            c.Add(new IDSystemEvent(0, -1, 213, nvNetworkModuleEvents["nmePermanentStrikeReleaseAfterDoubleCardReadStartDenied"], "", 0));
            c.Add(new IDSystemEvent(0, -1, 214, nvNetworkModuleEvents["nmePermanentStrikeReleaseAfterDoubleCardReadStarted"], "", 0));
            c.Add(new IDSystemEvent(0, -1, 215, nvNetworkModuleEvents["nmePermanentStrikeReleaseAfterDoubleCardReadStopped"], "", 0));
            c.Add(new IDSystemEvent(0, -1, 216, nvNetworkModuleEvents["nmeProgrammerAuthorized"], "", 0));
            c.Add(new IDSystemEvent(0, -1, 217, nvNetworkModuleEvents["nmeInvalid_BeforeValidityOfPermission"], "", 0));
            c.Add(new IDSystemEvent(0, -1, 218, nvNetworkModuleEvents["nmeCannotReadDataFromSector"], "", 0));
            c.Add(new IDSystemEvent(0, -1, 219, nvNetworkModuleEvents["nmeInvalidKeyA_ReadData"], "", 0));
            c.Add(new IDSystemEvent(0, -1, 220, nvNetworkModuleEvents["nmeCannotWriteDataToSector"], "", 0));
            c.Add(new IDSystemEvent(0, -1, 221, nvNetworkModuleEvents["nmeInvalidKeyA_WriteData"], "", 0));
            c.Add(new IDSystemEvent(0, -1, 222, nvNetworkModuleEvents["nmeInvalid_CustomerId"], "", 0));
            c.Add(new IDSystemEvent(0, -1, 223, nvNetworkModuleEvents["nmeInvalid_SiteId"], "", 0));
            c.Add(new IDSystemEvent(0, -1, 224, nvNetworkModuleEvents["nmeConfigurationLocked_CustomerId"], "", 0));
            c.Add(new IDSystemEvent(0, -1, 225, nvNetworkModuleEvents["nmeConfigurationLocked_SiteId"], "", 0));
            c.Add(new IDSystemEvent(0, -1, 226, nvNetworkModuleEvents["nmeConfigurationUnlocked"], "", 0));
            c.Add(new IDSystemEvent(0, -1, 227, nvNetworkModuleEvents["nmeOnlineAuthorization_UnsupportedResult"], "", 0));
            c.Add(new IDSystemEvent(0, -1, 228, nvNetworkModuleEvents["nmeOnlineAuthorization_UnexpectedResult"], "", 0));
            c.Add(new IDSystemEvent(0, -1, 229, nvNetworkModuleEvents["nmeOnlineAuthorization_Timeout"], "", 0));
            c.Add(new IDSystemEvent(0, -1, 230, nvNetworkModuleEvents["nmeOnlineAuthorization_AuthorizingPreviousID"], "", 0));
            c.Add(new IDSystemEvent(0, -1, 231, nvNetworkModuleEvents["nmeOnlineAuthorization_MissingLicense"], "", 0));
            c.Add(new IDSystemEvent(0, -1, 232, nvNetworkModuleEvents["nmeEventsArchiveOverflow"], "", 0));
            c.Add(new IDSystemEvent(0, -1, 233, nvNetworkModuleEvents["nmeDuressPIN"], "", 0));
            c.Add(new IDSystemEvent(0, -1, 234, nvNetworkModuleEvents["nmeFirmwareInitialization"], "", 0));
            c.Add(new IDSystemEvent(0, -1, 235, nvNetworkModuleEvents["nmeAperioEvent"], "", 0));
            c.Add(new IDSystemEvent(0, -1, 236, nvNetworkModuleEvents["nmeRTCPowerLost"], "", 0));
            c.Add(new IDSystemEvent(0, -1, 237, nvNetworkModuleEvents["nmeSingleCardAdded"], "", 0));
            c.Add(new IDSystemEvent(0, -1, 238, nvNetworkModuleEvents["nmeSingleCardDeleted"], "", 0));
            c.Add(new IDSystemEvent(0, -1, 239, nvNetworkModuleEvents["nmeHardwareAddressChanged"], "", 0));
            c.Add(new IDSystemEvent(0, -1, 240, nvNetworkModuleEvents["nmeRemoteConfigurationDownloaded"], "", 0));
            c.Add(new IDSystemEvent(0, -1, 241, nvNetworkModuleEvents["nmeRemoteAccessRightsDownloaded"], "", 0));
            c.Add(new IDSystemEvent(0, -1, 242, nvNetworkModuleEvents["nmeRemoteAccessRightsDeleted"], "", 0));
            c.Add(new IDSystemEvent(0, -1, 243, nvNetworkModuleEvents["nmeServiceModeStarted_InsertID"], "", 0));
            c.Add(new IDSystemEvent(0, -1, 244, nvNetworkModuleEvents["nmeServiceModeStarted_DeleteID"], "", 0));
            c.Add(new IDSystemEvent(0, -1, 245, nvNetworkModuleEvents["nmeServiceMode_AllIDDeleted"], "", 0));
            c.Add(new IDSystemEvent(0, -1, 246, nvNetworkModuleEvents["nmeServiceModeStopped"], "", 0));
            c.Add(new IDSystemEvent(0, -1, 247, nvNetworkModuleEvents["nmeServiceMode_IDInserted"], "", 0));
            c.Add(new IDSystemEvent(0, -1, 248, nvNetworkModuleEvents["nmeServiceMode_IDDeleted"], "", 0));
            // nmeTamperOK uses 249, the same number as ceTamperOK and pseTamperOK. These entries
            // differ only in their second argument and text.
            c.Add(new IDSystemEvent(0, -1, 249, nvNetworkModuleEvents["nmeTamperOK"], "", 0));
            c.Add(new IDSystemEvent(0, -1, 250, nvNetworkModuleEvents["nmePINInvalid"], "", 0));
            c.Add(new IDSystemEvent(0, -1, 251, nvNetworkModuleEvents["nmePINAlarm"], "", 0));
            c.Add(new IDSystemEvent(0, -1, 252, nvNetworkModuleEvents["nmePINChanged"], "", 0));
            c.Add(new IDSystemEvent(0, -1, 253, nvNetworkModuleEvents["nmeDoorOK"], "", 0));
            c.Add(new IDSystemEvent(0, -1, 255, nvNetworkModuleEvents["nmeDisconnected"], "", 0));

            // Once the count check has passed, the list holds 105 entries in the order added
            // above.
            return c;
        }

        /// <summary>
        /// Follows the same pattern as the other builders for the power supply strings. It requires
        /// exactly 14 distinct keys and gives every entry -2 as its second argument.
        /// </summary>
        public static IDSystemEventCollection PowerSupplyEvents()
        {
            // A new list on each call, built from the strings present in nvPowerSupplyEvents at
            // that moment.
            IDSystemEventCollection c = new IDSystemEventCollection();
            // 14 equals the number of Add calls below. With 13 or 15 distinct keys loaded, for
            // example, the method returns the empty list.
            if (nvPowerSupplyEvents.Count != 14)
                return c;

            // Lookups match on these key strings. The NameValueCollection created by the default
            // constructor ignores letter case, so a key loaded as "PSETAMPER" would also match
            // here.
            c.Add(new IDSystemEvent(0, -2, 8, nvPowerSupplyEvents["pseTamper"], "", 0));
            c.Add(new IDSystemEvent(0, -2, 66, nvPowerSupplyEvents["pseLostComunivation"], "", 0));
            c.Add(new IDSystemEvent(0, -2, 67, nvPowerSupplyEvents["pseRestoreComunication"], "", 0));
            // The numbers run without gaps from 70 to 79, after 8 and the 66 and 67 pair, and the
            // list ends at 249.
            c.Add(new IDSystemEvent(0, -2, 70, nvPowerSupplyEvents["pseDCOverload"], "", 0));
            c.Add(new IDSystemEvent(0, -2, 71, nvPowerSupplyEvents["pseDCOK"], "", 0));
            c.Add(new IDSystemEvent(0, -2, 72, nvPowerSupplyEvents["pseBateryLow"], "", 0));
            c.Add(new IDSystemEvent(0, -2, 73, nvPowerSupplyEvents["pseBateryOK"], "", 0));
            c.Add(new IDSystemEvent(0, -2, 74, nvPowerSupplyEvents["pseLostPower"], "", 0));
            c.Add(new IDSystemEvent(0, -2, 75, nvPowerSupplyEvents["pseRestorePower"], "", 0));
            c.Add(new IDSystemEvent(0, -2, 76, nvPowerSupplyEvents["pseBateryConnect"], "", 0));
            c.Add(new IDSystemEvent(0, -2, 77, nvPowerSupplyEvents["pseBateryDisconnect"], "", 0));
            c.Add(new IDSystemEvent(0, -2, 78, nvPowerSupplyEvents["pseDCOn"], "", 0));
            c.Add(new IDSystemEvent(0, -2, 79, nvPowerSupplyEvents["pseDCOff"], "", 0));
            c.Add(new IDSystemEvent(0, -2, 249, nvPowerSupplyEvents["pseTamperOK"], "", 0));

            // Returns 14 entries once the count check has passed.
            return c;
        }

        /// <summary>
        /// Builds seven entries from nvNXPartitionEvents. Each gets -3 as its second argument, and
        /// the numbers run without gaps from 4 to 10.
        /// </summary>
        public static IDSystemEventCollection NXPartitionEvents()
        {
            // A new list on each call, filled only if the count check below passes.
            IDSystemEventCollection c = new IDSystemEventCollection();
            // 7 equals the number of Add calls below. An empty or partly filled collection returns
            // the empty list, and so does one with extra keys.
            if (nvNXPartitionEvents.Count != 7)
                return c;

            // The values 4 to 10 here overlap numbers used by the other groups, for example
            // controller inputs; only the second argument -3 differs.
            c.Add(new IDSystemEvent(0, -3, 4, nvNXPartitionEvents["npeArm"], "", 0));
            c.Add(new IDSystemEvent(0, -3, 5, nvNXPartitionEvents["npeDisArm"], "", 0));
            c.Add(new IDSystemEvent(0, -3, 6, nvNXPartitionEvents["npeFire"], "", 0));
            c.Add(new IDSystemEvent(0, -3, 7, nvNXPartitionEvents["npeFireOK"], "", 0));
            c.Add(new IDSystemEvent(0, -3, 8, nvNXPartitionEvents["npeAlarmOff"], "", 0));
            c.Add(new IDSystemEvent(0, -3, 9, nvNXPartitionEvents["npeAlarmOn"], "", 0));
            c.Add(new IDSystemEvent(0, -3, 10, nvNXPartitionEvents["npeAlarmStop"], "", 0));

            // Once the count check has passed, the list holds 7 entries in the order added above.
            return c;
        }

        #endregion Functions 


    }
}
