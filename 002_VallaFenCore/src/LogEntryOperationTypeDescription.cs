/*
 * Turns numeric log operation codes into readable, translatable text for display, mainly as "code
 * - description" strings for combo boxes. Every description is a static string field marked
 * [Translatable], and GetDescription picks one with a switch, so the code-to-text mapping lives
 * only in that switch. Codes the switch does not list get the rsNA template with the code filled
 * in. Descriptions lazily builds and caches a short list of instances, and LoadStrings clears that
 * cache after handing this instance to TranslationManager. Each instance carries one code, and its
 * ComboBoxString looks up the text on every read.
 */
using System.Collections.Generic;
using System.Collections.Specialized;
using RALLARIO.Winform.Translations;

namespace VallaFen.Core
{
    /// <summary>
    /// Used both as an ITranslatable target and as a list item; an instance holds only a code, and
    /// all text comes from the shared static fields, so every instance sees the same current
    /// strings.
    /// </summary>
    public class LogEntryOperationTypeDescription : ITranslatable
    {
        /// <summary>
        /// Format template for the fallback in GetDescription, where {0} receives the code's
        /// decimal text; for code 7 the result reads "Log operation description for code 7 not
        /// available".
        /// </summary>
        [Translatable]
        private static string rsNA = "Log operation description for code {0} not available";
        /// <summary>
        /// These fields are not readonly, and GetDescription reads them each time it is called, so
        /// any new value assigned to one shows up in every later lookup and ComboBoxString.
        /// </summary>
        [Translatable]
        private static string rsNewRecord = "New record";
        [Translatable]
        private static string rsEditRecord = "Record edited";
        [Translatable]
        private static string rsDeleteRecord = "Record deleted";
        [Translatable]
        private static string rsAssignPersonToFolder = "Person assigned to folder";
        [Translatable]
        private static string rsAssignCardToPerson = "Card assigned to person";
        [Translatable]
        private static string rsAssignSubfolderToFolder = "Subfolder assigned to folder";
        [Translatable]
        private static string rsRemoveCard = "Card removed";
        /// <summary>
        /// Declaration order does not follow the codes: this field and the next answer codes 14 and
        /// 15, while the two declared after them answer 12 and 13, so check the switch rather than
        /// this list when mapping codes.
        /// </summary>
        [Translatable]
        private static string rsAssignPersonToAccessGroup = "Person assigned to access group";
        [Translatable]
        private static string rsRemovePersonFromAccessGroup = "Person removed from access group";
        [Translatable]
        private static string rsAssignAccessGroupToPerson = "Access group assigned to person";
        [Translatable]
        private static string rsRemoveAccessGroupFromPerson = "Access group removed from person";
        [Translatable]
        private static string rsChangeSystemSetting = "System setting changed";
        /// <summary>
        /// Returned for code 19; rsLogout below is returned for code 20.
        /// </summary>
        [Translatable]
        private static string rsLogin = "Login";
        [Translatable]
        private static string rsLogout = "Logout";
        [Translatable]
        private static string rsRemoveAllAccessGroups = "All access groups removed";
        [Translatable]
        private static string rsChangePasswordWeb = "Password changed on website";
        [Translatable]
        private static string rsAssignAccessGroupToFolder = "Access group assigned to folder";
        [Translatable]
        private static string rsAssignFolderToAccessGroup = "Folder assigned to access group";
        [Translatable]
        private static string rsRemoveAccessGroupFromFolder = "Access group removed from folder";
        [Translatable]
        private static string rsRemoveFolderFromAccessGroup = "Folder removed from access group";
        [Translatable]
        private static string rsAssignTimeScheduleToFolder = "Time schedule assigned to folder";
        [Translatable]
        private static string rsAssignFolderToTimeSchedule = "Folder assigned to time schedule";
        [Translatable]
        private static string rsRemoveTimeScheduleFromFolder = "Time schedule removed from folder";
        [Translatable]
        private static string rsRemoveFolderFromTimeSchedule = "Folder removed from time schedule";
        [Translatable]
        private static string rsRecordRestored = "Record restored";
        [Translatable]
        private static string rsRemovePatrolFromScenario = "Patrol removed from scenario";
        /// <summary>
        /// Returned for code 33; the text itself names the GT module, so a translation should keep
        /// that marker if it is meant to stay visible.
        /// </summary>
        [Translatable]
        private static string rsChangeVisualizationGT = "Visualization setting changed (GT module)";
        [Translatable]
        private static string rsAssignPatrolToScenario = "Patrol assigned to scenario";
        [Translatable]
        private static string rsAssignGuardToPatrol = "Guard assigned to patrol";
        [Translatable]
        private static string rsChangeRouteCheckpointAssignment = "Route checkpoint assignment changed";
        [Translatable]
        private static string rsCancelRouteCheckpoint = "Route checkpoint canceled";
        [Translatable]
        private static string rsDeleteRelocationTimeFromCheckpoint = "Relocation time from checkpoint deleted";
        [Translatable]
        private static string rsSetRelocationTimeFromCheckpoint = "Relocation time from checkpoint set";
        [Translatable]
        private static string rsChangeRelocationTimeFromCheckpoint = "Relocation time from checkpoint changed";
        [Translatable]
        private static string rsAssignedActivityToFolder = "Assigned activity to folder";
        [Translatable]
        private static string rsAssignedFolderToActivity = "Assigned folder to activity";
        [Translatable]
        private static string rsRemovedActivityFromFolder = "Removed activity from folder";
        [Translatable]
        private static string rsRemovedFolderFromActivity = "Removed folder from activity";
        [Translatable]
        private static string rsAssignedActivityToTraining = "Assigned activity to training";
        [Translatable]
        private static string rsAssignedTrainingToActivity = "Assigned training to activity";
        [Translatable]
        private static string rsRemovedActivityFromTraining = "Removed activity from training";
        [Translatable]
        private static string rsRemovedTrainingFromActivity = "Removed training from activity";
        [Translatable]
        private static string rsAssignedRegisteredVisitToMember = "Assigned registered visit to member";
        [Translatable]
        private static string rsAssignedMemberToRegisteredVisit = "Assigned member to registered visit";
        [Translatable]
        private static string rsRemovedRegisteredVisitFromMember = "Removed registered visit from member";
        [Translatable]
        private static string rsRemovedMemberFromRegisteredVisit = "Removed member from registered visit";
        [Translatable]
        private static string rsAssignedRegisteredVisitToAttendantWorkplace = "Assigned registered visit to attendant workplace";
        [Translatable]
        private static string rsAssignedAttendantWorkplaceToRegisteredVisit = "Assigned attendant workplace to registered visit";
        [Translatable]
        private static string rsRemovedRegisteredVisitFromAttendantWorkplace = "Removed registered visit from attendant workplace";
        [Translatable]
        private static string rsRemovedAttendantWorkplaceFromRegisteredVisit = "Removed attendant workplace from registered visit";
        [Translatable]
        private static string rsEditedRegisteredVisitToMemberAssignment = "Edited registered visit to member assignment";
        [Translatable]
        private static string rsEditedMemberToRegisteredVisitAssignment = "Edited member to registered visit assignment";
        [Translatable]
        private static string rsAssignedActivityToRegisteredVisit = "Assigned activity to registered visit";
        [Translatable]
        private static string rsRemovedActivityFromRegisteredVisit = "Removed activity from registered visit";
        [Translatable]
        private static string rsAssignedRegisteredVisitToActivity = "Assigned registered visit to activity";
        [Translatable]
        private static string rsRemovedRegisteredVisitFromActivity = "Removed registered visit from activity";
        [Translatable]
        private static string rsAssignedCameraToWorkplace = "Assigned camera to workplace (availability)";
        /// <summary>
        /// Returned for code 64; the field name says "To" while its text says "from", and the
        /// switch refers to the field name, so a rename must update both places.
        /// </summary>
        [Translatable]
        private static string rsRemovedCameraToWorkplace = "Removed camera from workplace (availability)";
        [Translatable]
        private static string rsAssignedWorkplaceToCamera = "Assigned workplace to camera (availability)";
        [Translatable]
        private static string rsRemovedWorkplaceToCamera = "Removed workplace from camera (availability)";
        [Translatable]
        private static string rsAssignedCameraToFolder = "Assigned camera to folder (availability)";
        [Translatable]
        private static string rsRemovedCameraToFolder = "Removed camera from folder (availability)";
        [Translatable]
        private static string rsAssignedFolderToCamera = "Assigned folder to camera (availability)";
        [Translatable]
        private static string rsRemovedFolderToCamera = "Removed folder from camera (availability)";
        [Translatable]
        private static string rsRentableItemDeleted = "Rentable item deleted";
        [Translatable]
        private static string rsRentableItemCreated = "Rentable item created";
        [Translatable]
        private static string rsRentableItemEdited = "Rentable item edited";
        [Translatable]
        private static string rsPersonRentedItem = "Person rented an item";
        [Translatable]
        private static string rsPersonReturnedItem = "Person returned an item";
        [Translatable]
        private static string rsPersonRemovedFromArea = "Person removed from area";
        /// <summary>
        /// Returned for code 77, and rsGDPRConsentExpressed for code 78.
        /// </summary>
        [Translatable]
        private static string rsGDPREmailSent = "GDPR - Consent email sent to person";
        [Translatable]
        private static string rsGDPRConsentExpressed = "GDPR - Consent expressed";
        [Translatable]
        private static string rsAssignPersonToPlace = "Assigned person to place";
        [Translatable]
        private static string rsRemovePersonFromPlace = "Removed person from place";
        [Translatable]
        private static string rsAssignPlaceToPerson = "Assigned place to person";
        [Translatable]
        private static string rsRemovePlaceFromPerson = "Removed place from person";
        [Translatable]
        private static string rsAssignPlaceToContract = "Assigned place to contract";
        [Translatable]
        private static string rsRemovePlaceFromContract = "Removed place from contract";
        [Translatable]
        private static string rsAssignContractToPlace = "Assigned contract to place";
        [Translatable]
        private static string rsRemoveContractFromPlace = "Removed contract from place";
        /// <summary>
        /// The field names use "Attendance" while the texts say "attendant workplace"; these four
        /// answer codes 87 to 90 in declaration order.
        /// </summary>
        [Translatable]
        private static string rsAssignedPersonToAttendanceWorkplace = "Assigned person to attendant workplace";
        [Translatable]
        private static string rsRemovedPersonFromAttendanceWorkplace = "Removed person from attendant workplace";
        [Translatable]
        private static string rsAssignedAttendanceWorkplaceToPerson = "Assigned attendant workplace to person";
        [Translatable]
        private static string rsRemovedAttendanceWorkplaceFromPerson = "Removed attendant workplace from person";
        /// <summary>
        /// Shared cache behind Descriptions; null means "build on next read", and LoadStrings sets
        /// it back to null.
        /// </summary>
        private static List<LogEntryOperationTypeDescription> _descriptions = null;
        /// <summary>
        /// The log operation code this instance stands for; it defaults to 0 when the parameterless
        /// constructor is used.
        /// </summary>
        private int _operationCode;

        #region ITranslatable Members

        /// <summary>
        /// Passes this instance to TranslationManager and returns its result unchanged.
        /// </summary>
        public NameValueCollection GetNames()
        {
            return TranslationManager.GetNames(this);
        }

        /// <summary>
        /// Hands this instance to TranslationManager, then drops the cached list so that the next
        /// Descriptions read builds a new one.
        /// </summary>
        public void LoadStrings()
        {
            TranslationManager.LoadStrings(this);
            // Runs after TranslationManager.LoadStrings, so a list built later starts from the
            // string state that call left behind.
            _descriptions = null;
        }

        #endregion

        #region Load descriptions

        /// <summary>
        /// Maps a code to its text with a switch over the known codes and falls back to the
        /// formatted rsNA text for any other value, so it returns a string for every int and never
        /// throws for an unknown code.
        /// </summary>
        public static string GetDescription(int operationCode)
        {
            // Handled codes are 1 to 6, 11 to 15 and 18 to 90; 0, 7 to 10, 16, 17, negatives and
            // anything above 90 reach the default branch.
            switch (operationCode)
            {
                // There is no case 0, so code 0 falls through to the rsNA text.
                case 1:
                    return rsNewRecord;
                case 2:
                    return rsEditRecord;
                case 3:
                    return rsDeleteRecord;
                case 4:
                    return rsAssignPersonToFolder;
                case 5:
                    return rsAssignCardToPerson;
                case 6:
                    return rsAssignSubfolderToFolder;
                // After 6 the next handled code is 11, so 7, 8, 9 and 10 get the fallback text.
                case 11:
                    return rsRemoveCard;
                case 12:
                    return rsAssignAccessGroupToPerson;
                case 13:
                    return rsRemoveAccessGroupFromPerson;
                case 14:
                    return rsAssignPersonToAccessGroup;
                case 15:
                    return rsRemovePersonFromAccessGroup;
                // After 15 the next handled code is 18, so 16 and 17 get the fallback text.
                case 18:
                    return rsChangeSystemSetting;
                case 19:
                    return rsLogin;
                case 20:
                    return rsLogout;
                case 21:
                    return rsRemoveAllAccessGroups;
                case 22:
                    return rsChangePasswordWeb;
                case 23:
                    return rsAssignAccessGroupToFolder;
                case 24:
                    return rsAssignFolderToAccessGroup;
                case 25:
                    return rsRemoveAccessGroupFromFolder;
                case 26:
                    return rsRemoveFolderFromAccessGroup;
                case 27:
                    return rsAssignTimeScheduleToFolder;
                case 28:
                    return rsAssignFolderToTimeSchedule;
                case 29:
                    return rsRemoveTimeScheduleFromFolder;
                case 30:
                    return rsRemoveFolderFromTimeSchedule;
                case 31:
                    return rsRecordRestored;
                case 32:
                    return rsRemovePatrolFromScenario;
                case 33:
                    return rsChangeVisualizationGT;
                case 34:
                    return rsAssignPatrolToScenario;
                case 35:
                    return rsAssignGuardToPatrol;
                case 36:
                    return rsChangeRouteCheckpointAssignment;
                case 37:
                    return rsCancelRouteCheckpoint;
                case 38:
                    return rsDeleteRelocationTimeFromCheckpoint;
                case 39:
                    return rsSetRelocationTimeFromCheckpoint;
                case 40:
                    return rsChangeRelocationTimeFromCheckpoint;
                case 41:
                    return rsAssignedActivityToFolder;
                case 42:
                    return rsAssignedFolderToActivity;
                case 43:
                    return rsRemovedActivityFromFolder;
                case 44:
                    return rsRemovedFolderFromActivity;
                case 45:
                    return rsAssignedActivityToTraining;
                case 46:
                    return rsAssignedTrainingToActivity;
                case 47:
                    return rsRemovedActivityFromTraining;
                case 48:
                    return rsRemovedTrainingFromActivity;
                case 49:
                    return rsAssignedRegisteredVisitToMember;
                case 50:
                    return rsAssignedMemberToRegisteredVisit;
                case 51:
                    return rsRemovedRegisteredVisitFromMember;
                case 52:
                    return rsRemovedMemberFromRegisteredVisit;
                case 53:
                    return rsAssignedRegisteredVisitToAttendantWorkplace;
                case 54:
                    return rsAssignedAttendantWorkplaceToRegisteredVisit;
                case 55:
                    return rsRemovedRegisteredVisitFromAttendantWorkplace;
                case 56:
                    return rsRemovedAttendantWorkplaceFromRegisteredVisit;
                case 57:
                    return rsEditedRegisteredVisitToMemberAssignment;
                case 58:
                    return rsEditedMemberToRegisteredVisitAssignment;
                case 59:
                    return rsAssignedActivityToRegisteredVisit;
                case 60:
                    return rsRemovedActivityFromRegisteredVisit;
                case 61:
                    return rsAssignedRegisteredVisitToActivity;
                case 62:
                    return rsRemovedRegisteredVisitFromActivity;
                case 63:
                    return rsAssignedCameraToWorkplace;
                case 64:
                    return rsRemovedCameraToWorkplace;
                case 65:
                    return rsAssignedWorkplaceToCamera;
                case 66:
                    return rsRemovedWorkplaceToCamera;
                case 67:
                    return rsAssignedCameraToFolder;
                case 68:
                    return rsRemovedCameraToFolder;
                case 69:
                    return rsAssignedFolderToCamera;
                case 70:
                    return rsRemovedFolderToCamera;
                case 71:
                    return rsRentableItemDeleted;
                case 72:
                    return rsRentableItemCreated;
                case 73:
                    return rsRentableItemEdited;
                case 74:
                    return rsPersonRentedItem;
                case 75:
                    return rsPersonReturnedItem;
                case 76:
                    return rsPersonRemovedFromArea;
                case 77:
                    return rsGDPREmailSent;
                case 78:
                    return rsGDPRConsentExpressed;
                case 79:
                    return rsAssignPersonToPlace;
                case 80:
                    return rsRemovePersonFromPlace;
                case 81:
                    return rsAssignPlaceToPerson;
                case 82:
                    return rsRemovePlaceFromPerson;
                case 83:
                    return rsAssignPlaceToContract;
                case 84:
                    return rsRemovePlaceFromContract;
                case 85:
                    return rsAssignContractToPlace;
                case 86:
                    return rsRemoveContractFromPlace;
                case 87:
                    return rsAssignedPersonToAttendanceWorkplace;
                case 88:
                    return rsRemovedPersonFromAttendanceWorkplace;
                case 89:
                    return rsAssignedAttendanceWorkplaceToPerson;
                case 90:
                    return rsRemovedAttendanceWorkplaceFromPerson;
                // Every unlisted code ends up here, including negative ones: -3 becomes "Log
                // operation description for code -3 not available".
                default:
                    // operationCode.ToString() uses the current culture, and the result fills {0}
                    // in whatever text rsNA holds at call time.
                    return string.Format(rsNA, operationCode.ToString());
            }
        }

        /// <summary>
        /// Lazily creates the shared list on first read and returns that same instance on every
        /// later read until LoadStrings resets it, so changes a caller makes to the list are seen
        /// by all other callers.
        /// </summary>
        public static List<LogEntryOperationTypeDescription> Descriptions
        {
            get
            {
                // Builds the list only when the cache is empty, either on first use or after
                // LoadStrings cleared it.
                if (_descriptions == null)
                {
                    _descriptions = new List<LogEntryOperationTypeDescription>();
                    // Code 0 has no case in GetDescription, so this entry's ComboBoxString reads
                    // "000 - Log operation description for code 0 not available".
                    _descriptions.Add(new LogEntryOperationTypeDescription(0));
                    _descriptions.Add(new LogEntryOperationTypeDescription(1)); // New record
                    _descriptions.Add(new LogEntryOperationTypeDescription(2)); // Edit record
                }

                // Returns the cached list itself, not a copy.
                return _descriptions;
            }
        }

        #endregion

        /// <summary>
        /// The setter accepts any int without checking it against the switch; an unknown value only
        /// changes what GetDescription returns.
        /// </summary>
        public int OperationCode
        {
            get { return this._operationCode; }
            set { this._operationCode = value; }
        }

        /// <summary>
        /// Leaves _operationCode at its default of 0.
        /// </summary>
        public LogEntryOperationTypeDescription()
        {
        }

        /// <summary>
        /// Chains to the parameterless constructor and then stores the code as given, with no range
        /// check.
        /// </summary>
        public LogEntryOperationTypeDescription(int operationCode)
            : this()
        {
            this._operationCode = operationCode;
        }

        /// <summary>
        /// Built on each read, so it follows the current translated strings and any later change to
        /// OperationCode.
        /// </summary>
        public string ComboBoxString
        {
            get
            {
                // The "000" format pads to at least three digits: code 5 gives "005 - Card
                // assigned to person", 90 gives "090 - ...", -5 gives "-005 - ...", and a code of
                // 1000 or more prints all its digits.
                return this._operationCode.ToString("000") + " - " + GetDescription(this._operationCode);
            }
        }
    }

}
