/*
 * Turns numeric log record type codes into readable, translatable text, in the same way as the
 * operation type descriptions. Static [Translatable] string fields hold the texts, GetDescription
 * maps codes 0 to 35 onto them with a switch, and any other code gets a formatted rsNA message.
 * Descriptions lazily caches one instance per handled code, and LoadStrings clears that cache
 * after passing this instance to TranslationManager. ComboBoxString joins the padded code and its
 * current text for display.
 */
using System.Collections.Generic;
using System.Collections.Specialized;
using RALLARIO.Winform.Translations;

namespace VallaFen.Core
{
    /// <summary>
    /// An instance holds only a code; all texts are shared static fields, so every instance
    /// reflects the same current strings.
    /// </summary>
    public class LogEntryRecordTypeDescription : ITranslatable
    {
        /// <summary>
        /// Fallback template used by GetDescription, where {0} gets the code's text: code 36 gives
        /// "Log record type description for code 36 not available".
        /// </summary>
        [Translatable]
        private static string rsNA = "Log record type description for code {0} not available";
        /// <summary>
        /// Returned for code 0; unlike the operation type switch, this switch handles 0, so a
        /// zero-initialized instance shows a real description.
        /// </summary>
        [Translatable]
        private static string rsSystem = "System";
        [Translatable]
        private static string rsFolder = "Folder";
        [Translatable]
        private static string rsPersons = "Persons";
        [Translatable]
        private static string rsCards = "Cards";
        [Translatable]
        private static string rsReasons = "Reasons";
        [Translatable]
        private static string rsAccessGroups = "Access groups";
        [Translatable]
        private static string rsTimeSchedules = "Time schedules";
        [Translatable]
        private static string rsHolidays = "Holidays";
        /// <summary>
        /// Returned for code 8, which is a different entry from rsSystem (code 0) even though the
        /// two texts differ only by a plural "s".
        /// </summary>
        [Translatable]
        private static string rsSystems = "Systems";
        [Translatable]
        private static string rsTimeAndAttendance = "T&A data";
        [Translatable]
        private static string rsCamera = "Camera";
        [Translatable]
        private static string rsCameraRule = "Camera rule";
        [Translatable]
        private static string rsGTCheckPoint = "Checkpoint";
        [Translatable]
        private static string rsGTRoute = "Route";
        [Translatable]
        private static string rsGTRelocationTime = "Relocation time";
        [Translatable]
        private static string rsGTPatrol = "Patrol";
        [Translatable]
        private static string rsGTScenario = "Scenario";
        [Translatable]
        private static string rsAttendantWorkplace = "Attendant workplace";
        [Translatable]
        private static string rsDisplayIcon = "Display icon";
        [Translatable]
        private static string rsDisplayStatus = "Display status";
        [Translatable]
        private static string rsDisplayResourceFamily = "Display resource group";
        [Translatable]
        private static string rsDisplayResource = "Display resource";
        [Translatable]
        private static string rsEHSActivity = "Activity";
        [Translatable]
        private static string rsEHSTraining = "Training";
        [Translatable]
        private static string rsEHSAppliedTraining = "Applied training";
        [Translatable]
        private static string rsEHSTrainer = "Trainer";
        [Translatable]
        private static string rsEHSContractingAuthority = "Contracting authority";
        /// <summary>
        /// Returned for code 27; the text reads "Registered visit" despite the field name, and
        /// rsEHSContractStatus (code 28) follows the same pattern.
        /// </summary>
        [Translatable]
        private static string rsEHSContract = "Registered visit";
        [Translatable]
        private static string rsEHSContractStatus = "Registered visit status";
        [Translatable]
        private static string rsRentableItem = "Rentable item";
        [Translatable]
        private static string rsRentableItemType = "Rentable item type";
        [Translatable]
        private static string rsEHSPlace = "Place";
        /// <summary>
        /// These four fields answer codes 32 to 35 in declaration order, the top of the handled
        /// range.
        /// </summary>
        [Translatable]
        private static string rsVeldadexRule = "VELDADEX API rule";
        [Translatable]
        private static string rsVeldadexSourceArea = "VELDADEX API area";
        [Translatable]
        private static string rsVeldadexBuilding = "VELDADEX API building";
        [Translatable]
        private static string rsVeldadexRulesPravidlo = "VELDADEX API application rule";

        /// <summary>
        /// Shared cache behind Descriptions; null means it is rebuilt on the next read.
        /// </summary>
        private static List<LogEntryRecordTypeDescription> _descriptions = null;
        /// <summary>
        /// Holds the record type code that ComboBoxString passes to this class's GetDescription; it
        /// is 0 when the parameterless constructor is used.
        /// </summary>
        private int _operationCode;

        #region ITranslatable Members

        public NameValueCollection GetNames()
        {
            return TranslationManager.GetNames(this);
        }

        /// <summary>
        /// Passes this instance to TranslationManager, then resets the cached list so that the next
        /// Descriptions read builds a new one.
        /// </summary>
        public void LoadStrings()
        {
            TranslationManager.LoadStrings(this);
            _descriptions = null;
        }

        #endregion

        #region Load descriptions

        /// <summary>
        /// Maps a record type code to its text; the handled codes form the contiguous range 0 to
        /// 35, so a new record type must get the next number here and a matching entry in
        /// Descriptions.
        /// </summary>
        public static string GetDescription(int operationCode)
        {
            switch (operationCode)
            {
                case 0:
                    return rsSystem;
                case 1:
                    return rsFolder;
                case 2:
                    return rsPersons;
                case 3:
                    return rsCards;
                case 4:
                    return rsReasons;
                case 5:
                    return rsAccessGroups;
                case 6:
                    return rsTimeSchedules;
                case 7:
                    return rsHolidays;
                case 8:
                    return rsSystems;
                case 9:
                    return rsTimeAndAttendance;
                case 10:
                    return rsCamera;
                case 11:
                    return rsCameraRule;
                case 12:
                    return rsGTCheckPoint;
                case 13:
                    return rsGTRoute;
                case 14:
                    return rsGTRelocationTime;
                case 15:
                    return rsGTPatrol;
                case 16:
                    return rsGTScenario;
                case 17:
                    return rsAttendantWorkplace;
                case 18:
                    return rsDisplayIcon;
                case 19:
                    return rsDisplayStatus;
                case 20:
                    return rsDisplayResourceFamily;
                case 21:
                    return rsDisplayResource;
                case 22:
                    return rsEHSActivity;
                case 23:
                    return rsEHSTraining;
                case 24:
                    return rsEHSAppliedTraining;
                case 25:
                    return rsEHSTrainer;
                case 26:
                    return rsEHSContractingAuthority;
                case 27:
                    return rsEHSContract;
                case 28:
                    return rsEHSContractStatus;
                case 29:
                    return rsRentableItem;
                case 30:
                    return rsRentableItemType;
                case 31:
                    return rsEHSPlace;
                case 32:
                    return rsVeldadexRule;
                case 33:
                    return rsVeldadexSourceArea;
                case 34:
                    return rsVeldadexBuilding;
                case 35:
                    return rsVeldadexRulesPravidlo;
                // Negative codes and codes above 35 land here.
                default:
                    // The code goes through ToString() before filling {0} in the current rsNA
                    // text.
                    return string.Format(rsNA, operationCode.ToString());
            }
        }

        /// <summary>
        /// Returns the same cached list on every read until LoadStrings clears it, so caller
        /// changes to the list are shared by everyone.
        /// </summary>
        public static List<LogEntryRecordTypeDescription> Descriptions
        {
            get
            {
                // Builds the list only when it is missing, on first use or after LoadStrings
                // cleared it.
                if (_descriptions == null)
                {
                    // Every entry has a matching case in GetDescription, so no ComboBoxString in
                    // this list shows the rsNA fallback; adding a code to only one of the two
                    // places breaks that match.
                    _descriptions = new List<LogEntryRecordTypeDescription>();
                    // Entries cover codes 0 to 35 in ascending order.
                    _descriptions.Add(new LogEntryRecordTypeDescription(0));
                    _descriptions.Add(new LogEntryRecordTypeDescription(1));
                    _descriptions.Add(new LogEntryRecordTypeDescription(2));
                    _descriptions.Add(new LogEntryRecordTypeDescription(3));
                    _descriptions.Add(new LogEntryRecordTypeDescription(4));
                    _descriptions.Add(new LogEntryRecordTypeDescription(5));
                    _descriptions.Add(new LogEntryRecordTypeDescription(6));
                    _descriptions.Add(new LogEntryRecordTypeDescription(7));
                    _descriptions.Add(new LogEntryRecordTypeDescription(8));
                    _descriptions.Add(new LogEntryRecordTypeDescription(9));
                    _descriptions.Add(new LogEntryRecordTypeDescription(10));
                    _descriptions.Add(new LogEntryRecordTypeDescription(11));
                    _descriptions.Add(new LogEntryRecordTypeDescription(12));
                    _descriptions.Add(new LogEntryRecordTypeDescription(13));
                    _descriptions.Add(new LogEntryRecordTypeDescription(14));
                    _descriptions.Add(new LogEntryRecordTypeDescription(15));
                    _descriptions.Add(new LogEntryRecordTypeDescription(16));
                    _descriptions.Add(new LogEntryRecordTypeDescription(17));
                    _descriptions.Add(new LogEntryRecordTypeDescription(18));
                    _descriptions.Add(new LogEntryRecordTypeDescription(19));
                    _descriptions.Add(new LogEntryRecordTypeDescription(20));
                    _descriptions.Add(new LogEntryRecordTypeDescription(21));
                    _descriptions.Add(new LogEntryRecordTypeDescription(22));
                    _descriptions.Add(new LogEntryRecordTypeDescription(23));
                    _descriptions.Add(new LogEntryRecordTypeDescription(24));
                    _descriptions.Add(new LogEntryRecordTypeDescription(25));
                    _descriptions.Add(new LogEntryRecordTypeDescription(26));
                    _descriptions.Add(new LogEntryRecordTypeDescription(27));
                    _descriptions.Add(new LogEntryRecordTypeDescription(28));
                    _descriptions.Add(new LogEntryRecordTypeDescription(29));
                    _descriptions.Add(new LogEntryRecordTypeDescription(30));
                    _descriptions.Add(new LogEntryRecordTypeDescription(31));
                    _descriptions.Add(new LogEntryRecordTypeDescription(32));
                    _descriptions.Add(new LogEntryRecordTypeDescription(33));
                    _descriptions.Add(new LogEntryRecordTypeDescription(34));
                    _descriptions.Add(new LogEntryRecordTypeDescription(35));
                }
                // Returns the cached instance itself, not a copy.
                return _descriptions;
            }
        }

        #endregion

        /// <summary>
        /// Leaves _operationCode at 0, which GetDescription maps to rsSystem.
        /// </summary>
        public LogEntryRecordTypeDescription()
        {
        }

        /// <summary>
        /// Chains to the parameterless constructor and stores the code without a range check.
        /// </summary>
        public LogEntryRecordTypeDescription(int operationCode)
            : this()
        {
            this._operationCode = operationCode;
        }

        /// <summary>
        /// Any int is accepted; a value outside 0 to 35 only makes GetDescription return the
        /// fallback text.
        /// </summary>
        public int OperationCode
        {
            get { return this._operationCode; }
            set { this._operationCode = value; }
        }

        /// <summary>
        /// Computed on each read, so it follows the current strings and the current OperationCode.
        /// </summary>
        public string ComboBoxString
        {
            get
            {
                // The code is padded to three digits: code 3 gives "003 - Cards" and 35 gives "035
                // - VELDADEX API application rule".
                return this._operationCode.ToString("000") + " - " + GetDescription(this._operationCode);
            }
        }
    }
}
