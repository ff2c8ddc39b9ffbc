/*
 * Holds the user-facing texts of the credit view control as private static string fields, each
 * tagged with the Translatable attribute from the imported translations namespace. They live in
 * one part of the partial class, so the other parts of CreditViewControl can read them by name,
 * while nothing here reads or formats them. None is readonly, so code inside the class may
 * reassign a field at runtime, and the new value is then shared by every instance of the control.
 */
namespace SelriVex.Controls
{
    using RALLARIO.Winform.Translations;

    public partial class CreditViewControl : System.Windows.Forms.UserControl, ITranslatable, IControl
    {
        /// <summary>
        /// The CRLF pair puts the question and the note on separate lines, and the {0} placeholder
        /// follows "Note: " on the second line.
        /// </summary>
        [Translatable]
        private static string rsReallyDeleteNote = "Do you really want to delete the note of selected operation?\r\nNote: {0}";
        [Translatable]
        private static string rsConnectingIDMicroserver = "Connecting to ID microserver";
        [Translatable]
        private static string rsIDMicroserverConnected = "Connected to ID microserver";
        [Translatable]
        private static string rsIDMicroserverDisconnected = "Microreader not used";
        [Translatable]
        private static string rsConnectionWithIDMicroserverFailed = "Connection to ID microserver failed";
        /// <summary>
        /// Each of the four card ID texts carries exactly one {0} placeholder. A replacement text
        /// that drops it loses the ID, and one that adds {1} throws a FormatException when
        /// formatted with a single argument.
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
        /// <summary>
        /// The button name, its hint and the caption of the browser window are three separate
        /// fields, so each can be worded without changing the others.
        /// </summary>
        [Translatable]
        private static string rsCreditOperationsButtonName = "Credit operations";
        [Translatable]
        private static string rsCreditOperationNotFoundInCurrentView = "Related credit operation was not found in displayed operations.";
        [Translatable]
        private static string rsCreditOperationsButtonHint = "Open credit operations browser.";
        [Translatable]
        private static string rsCreditOperationsControlCaption = "Credit operations archive browser";
        [Translatable]
        private static string rsStringNotFoundInPersonalCards = "Required string \"{0}\" was not found in personal cards.";
        /// <summary>
        /// The five time filter tooltips describe the day span as today plus yesterday, the week as
        /// seven days and the month as the past month. These spans are stated only in the text
        /// here, so changing a filter's range means updating its tooltip by hand.
        /// </summary>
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
        /// The angle brackets are part of the stored value, so any code comparing against this text
        /// must use the field rather than a literal.
        /// </summary>
        [Translatable]
        private static string rsAll = "<all>";
        [Translatable]
        private static string rsEditConditionNameDialogCaption = "Condition name";
        [Translatable]
        private static string rsEditConditionNameDialogMessage = "Enter condition name:";
        [Translatable]
        private static string rsButtonAddNewCondition = "New";
        [Translatable]
        private static string rsButtonHintAddNewCondition = "Create new condition";
        /// <summary>
        /// The {0} slot sits inside the square brackets, and rsUnnamed is a short text suited to
        /// that slot.
        /// </summary>
        [Translatable]
        private static string rsConditionBuilderHeaderText = "Condition builder [{0}]";
        [Translatable]
        private static string rsUnnamed = "unnamed";
        [Translatable]
        private static string rsCurrentConditionChanged = "Current condition was changed. Do you really want to discard the changes?";
        [Translatable]
        private static string rsConditionDoesNotContainsAnyArguments = "Condition does not contain any arguments. Do you really want to save it into the conditions list?";
        [Translatable]
        private static string rsReallyDeleteCondition = "Do you really want to remove condition \"{0}\"?";
        /// <summary>
        /// The saving texts cover the wait message, the progress line with a {0} count slot, and
        /// the confirmation asked before breaking off the save.
        /// </summary>
        [Translatable]
        private static string rsWaitWhileSavingFile = "Please wait while the file is saved";
        [Translatable]
        private static string rsSavingCreditOperationsProgress = "Saving credit operations ({0})...";
        [Translatable]
        private static string rsReallyBreakSavingOperations = "Do you really want to break saving of the credit operations?";
        [Translatable]
        private static string rsButtonSaveConditionHint = "Save current condition.";
        [Translatable]
        private static string rsRadioButtonIncludeHint = "When no Include condition is used, all credit oprations are displayed. If one or more Include conditions are used, program displays only credit operations fulfilling the selected Include condition(s).";
        [Translatable]
        private static string rsRadioButtonExcludeHint = "When an Exclude condition is used, no credit operations fulfilling the Exclude condition are displayed.";
        [Translatable]
        private static string rsUsedConditionChangedRefreshQuestion = "Used condition was changed. Refresh displayed credit operations?";
        [Translatable]
        private static string rsQuickConditionUser = "User: {0}";
        [Translatable]
        private static string rsQuickConditionOperation = "Operation: {0}";
        /// <summary>
        /// The Enabled variants each have one {0} slot, while the matching Disabled variants below
        /// have none and need no argument when shown.
        /// </summary>
        [Translatable]
        private static string rsFollowUser_Enabled = "Follow user ({0})";
        [Translatable]
        private static string rsFollowOperation_Enabled = "Follow operation ({0})";
        [Translatable]
        private static string rsFollowOperator_Enabled = "Follow operator ({0})";
        [Translatable]
        private static string rsFollowUser_Disabled = "Follow user";
        [Translatable]
        private static string rsFollowOperation_Disabled = "Follow operation";
        [Translatable]
        private static string rsFollowOperator_Disabled = "Follow operator";
        /// <summary>
        /// Later and Older are short labels, while the longer hints for the same paging buttons are
        /// kept in rsButtonHintLaterCreditOperations and rsButtonHintOlderCreditOperations above.
        /// </summary>
        [Translatable]
        private static string rsLater = "Later";
        [Translatable]
        private static string rsOlder = "Older";
        [Translatable]
        private static string rsInvalidUserText = "User \"{0}\" not found.";
        [Translatable]
        private static string rsCreditOperationsListColumns = "Credit operations list columns";
        /// <summary>
        /// Like every field here it is private static, so it is reachable only from code inside
        /// CreditViewControl.
        /// </summary>
        [Translatable]
        private static string rsUserAutocompleteFilterSetting = "Click to open quick help setting";
    }
}
