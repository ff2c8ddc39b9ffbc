/*
 * Holds the user-facing texts of CreditUsersControl: messages, captions, button labels, hints and
 * tooltips, each in a private static string field marked with the Translatable attribute. The
 * field values are the English defaults. Because the fields are static and not readonly, their
 * values can be reassigned at run time, and any new value is shared by every instance of the
 * control.
 */
using System.Windows.Forms;

using RALLARIO.Winform.Translations;

namespace SelriVex.Controls
{
    public partial class CreditUsersControl : UserControl, ITranslatable, IControl
    {
        #region Fields

        [Translatable]
        private static string rsNoUserSelectedMessage = "No user selected, please select a user and refresh the view";

        [Translatable]
        private static string rsNoUserSelectedTitle = "No user selected";

        [Translatable]
        private static string rsUserDeleted = "deleted";

        [Translatable]
        private static string rsCreditOperations = "Credit operations";

        [Translatable]
        private static string rsPersonExcludedTitle = "User excluded";

        /// <summary>
        /// The two literals join into one string with a CRLF break between them, so the question
        /// shows on its own line below the exclusion notice. A translation needs the same break to
        /// keep that layout.
        /// </summary>
        [Translatable]
        private static string rsPersonExcludedMessage = "The user is excluded from credit system usage.\r\n" +
                                                        "Do you really want to sell credit to the user?";

        [Translatable]
        private static string rsConnectingIDMicroserver = "Connecting to ID microserver";

        [Translatable]
        private static string rsIDMicroserverConnected = "Connected to ID microserver";

        [Translatable]
        private static string rsIDMicroserverDisconnected = "Microreader not used";

        [Translatable]
        private static string rsConnectionWithIDMicroserverFailed = "Connection to ID microserver failed";

        /// <summary>
        /// This text and the next three each carry a single {0} slot. If such a string is passed to
        /// string.Format, a translation that drops {0} loses the value, and one that adds {1}
        /// throws FormatException. For example, Found ID: {0} formatted with 42 gives Found ID: 42.
        /// </summary>
        [Translatable]
        private static string rsIDMicroserverCardUnknown = "Unknown ID: {0}";

        [Translatable]
        private static string rsIDMicroserverCardNotAssigned = "Unassigned ID: {0}";

        [Translatable]
        private static string rsIDMicroserverCardDeleted = "Deleted ID: {0}";

        [Translatable]
        private static string rsIDMicroserverCardFound = "Found ID: {0}";

        [Translatable]
        private static string rsToolTipIDMicroserverReconnect = "Reconnect ID Microserver";

        [Translatable]
        private static string rsCreditOperationsButtonName = "Credit operations";

        [Translatable]
        private static string rsCreditOperationsButtonHint = "Open credit operations browser.";

        [Translatable]
        private static string rsCreditOperationsControlCaption = "Users' operations manager";

        /// <summary>
        /// The escaped quotes put literal double quote marks around the {0} slot in the displayed
        /// text.
        /// </summary>
        [Translatable]
        private static string rsStringNotFoundInPersonalCards = "Required string \"{0}\" was not found in personal cards.";

        [Translatable]
        private static string rsToolTipDay = "Set the time filter for today and yesterday credit operations.";

        [Translatable]
        private static string rsToolTipWeek = "Set the time filter for past 7 days.";

        [Translatable]
        private static string rsToolTipMonth = "Set the time filter for past month.";

        [Translatable]
        private static string rsToolTipAll = "Display all credit operations";

        [Translatable]
        private static string rsToolTipCustom = "Set custom time filter boundaries";

        [Translatable]
        private static string rsButtonHintOlderCreditOperations = "Get page with older credit operations.";

        [Translatable]
        private static string rsButtonHintLaterCreditOperations = "Get page with later credit operations.";

        /// <summary>
        /// The angle brackets are part of the shown text itself, not markup.
        /// </summary>
        [Translatable]
        private static string rsAll = "<all>";

        [Translatable]
        private static string rsButtonLockUserOperations = "Lock";

        [Translatable]
        private static string rsButtonHintLockUserOperations = "Lock user's operations";

        [Translatable]
        private static string rsButtonSellCredit = "Sell";

        [Translatable]
        private static string rsButtonHintSellCredit = "Sell credit to user";

        [Translatable]
        private static string rsButtonCancelOperation = "Cancel";

        [Translatable]
        private static string rsButtonHintCancelOperation = "Cancel selected operation";

        [Translatable]
        private static string rsButtonUseCredit = "Use";

        [Translatable]
        private static string rsButtonHintUseCredit = "Manual credit use";

        /// <summary>
        /// The literal is written on its own line but is still one string with a single {0} slot,
        /// under the same formatting rule as the card texts.
        /// </summary>
        [Translatable]
        private static string rsConditionBuilderHeaderText =
            "Condition builder [{0}]";

        [Translatable]
        private static string rsUnnamed = "unnamed";

        [Translatable]
        private static string rsWaitWhileSavingFile = "Please wait while the file is saved";

        /// <summary>
        /// This is another single {0} slot, so translations must keep exactly one placeholder here.
        /// </summary>
        [Translatable]
        private static string rsSavingCreditOperationsProgress = "Saving credit operations ({0})...";

        [Translatable]
        private static string rsReallyBreakSavingOperations = "Do you really want to break saving of the credit operations?";

        /// <summary>
        /// A CRLF break and a {0} slot together place the note's text on a second line, below the
        /// question it belongs to.
        /// </summary>
        [Translatable]
        private static string rsReallyDeleteNote =
            "Do you really want to delete the note of selected operation?\r\nNote: {0}";

        [Translatable]
        private static string rsLater = "Later";

        [Translatable]
        private static string rsOlder = "Older";

        /// <summary>
        /// The body and caption are separate fields, so each can be translated on its own.
        /// </summary>
        [Translatable]
        private static string rsCreditCannotBeCancelledBody = "Operation cannot be cancelled, actual credit value would become negative.";

        [Translatable]
        private static string rsCreditCannotBeCancelledCaption = "Cannot cancel operation";

        [Translatable]
        private static string rsCreditOperationsListColumns = "Credit operations list columns";

        /// <summary>
        /// New texts added to this region follow the same pattern: a Translatable attribute above a
        /// private static string holding the English default.
        /// </summary>
        [Translatable]
        private static string rsUserAutocompleteFilterSetting = "Click to open quick help setting";


        #endregion
    }
}
