/*
 * Holds the user-facing texts of EventsViewControl as private static string fields with English
 * defaults, each marked [Translatable]. They are neither const nor readonly, so their values can
 * be replaced at run time. Many are composite format strings: a text with {0}, {1} or {2} that is
 * passed to string.Format needs at least that many arguments, or the call throws a
 * FormatException. Several come in pairs, such as Show and Hide or the _Enabled and _Disabled
 * follow texts, where one variant carries a value and the other does not.
 */
namespace SelriVex.Controls
{
    using RALLARIO.Winform.Translations;

    public partial class EventsViewControl
    {
        /// <summary>
        /// Button text and its hint; rsEventsControlCaption below is the caption of the view
        /// itself.
        /// </summary>
        [Translatable]
        private static string rsEventsButtonName = "Events";
        [Translatable]
        private static string rsEventsButtonHint = "Open events archive browser.";
        [Translatable]
        private static string rsEventsControlCaption = "Events archive browser";
        /// <summary>
        /// Literal entries in angle brackets with no placeholders, written like rsSystemControllers
        /// and the other group entries further down.
        /// </summary>
        [Translatable]
        private static string rsAll = "<all>";
        [Translatable]
        private static string rsNone = "<none>";
        [Translatable]
        private static string rsUnnamed = "unnamed";
        /// <summary>
        /// Pairs with the image hints rsButtonHintShowImages and rsButtonHintHideImages below.
        /// </summary>
        [Translatable]
        private static string rsShow = "Show";
        [Translatable]
        private static string rsHide = "Hide";
        /// <summary>
        /// Pairs with the hints for later and older pages, rsButtonHintLaterEvents and
        /// rsButtonHintOlderEvents.
        /// </summary>
        [Translatable]
        private static string rsLater = "Later";
        [Translatable]
        private static string rsOlder = "Older";
        [Translatable]
        private static string rsButtonHintShowImages = "Show images and confirmations of the events.";
        [Translatable]
        private static string rsButtonHintHideImages = "Hide images and confirmations of the events.";
        [Translatable]
        private static string rsButtonHintLaterEvents = "Get page with later events.";
        [Translatable]
        private static string rsButtonHintOlderEvents = "Get page with older events.";
        [Translatable]
        private static string rsButtonAddNewCondition = "New";
        [Translatable]
        private static string rsButtonHintAddNewCondition = "Create new condition";
        [Translatable]
        private static string rsButtonCollectCards = "Collect IDs";
        [Translatable]
        private static string rsButtonHintCollectCards = "Collect the IDs of the users of the displayed events.";
        [Translatable]
        private static string rsButtonSaveConditionHint = "Save current condition.";
        /// <summary>
        /// Hints for the five time filter choices: today, the past 7 days, the past month,
        /// everything, and a custom range.
        /// </summary>
        [Translatable]
        private static string rsToolTipDay = "Set the time filter for today events.";
        [Translatable]
        private static string rsToolTipWeek = "Set the time filter for past 7 days.";
        [Translatable]
        private static string rsToolTipMonth = "Set the time filter for past month.";
        [Translatable]
        private static string rsToolTipAll = "Display all events";
        [Translatable]
        private static string rsToolTipCustom = "Set custom time filter boundaries";
        /// <summary>
        /// Plain hint texts with no placeholders for the Include and Exclude choices.
        /// </summary>
        [Translatable]
        private static string rsRadioButtonIncludeHint = "When no Include condition is used, all events are displayed. If one or more Include conditions are used, program displays only events fulfilling the selected Include condition(s).";
        [Translatable]
        private static string rsRadioButtonExcludeHint = "When an Exclude condition is used, no events fulfilling the Exclude condition are displayed.";
        [Translatable]
        private static string rsUserAutocompleteFilterSetting = "Click to open quick help setting";
        /// <summary>{0} is the condition name.</summary>
        [Translatable]
        private static string rsConditionBuilderHeaderText = "Condition builder [{0}]";
        /// <summary>
        /// Questions that ask for confirmation before saving an empty condition, discarding edits
        /// or refreshing; none takes an argument.
        /// </summary>
        [Translatable]
        private static string rsConditionDoesNotContainsAnyArguments = "Condition does not contain any arguments. Do you really want to save it into the conditions list?";
        [Translatable]
        private static string rsCurrentConditionChanged = "Current condition was changed. Do you really want to discard the changes?";
        [Translatable]
        private static string rsUsedConditionChangedRefreshQuestion = "Used condition was changed. Refresh displayed events?";
        /// <summary>
        /// {0} sits inside escaped quotes, so the formatted text shows the condition name in double
        /// quotes.
        /// </summary>
        [Translatable]
        private static string rsReallyDeleteCondition = "Do you really want to remove condition \"{0}\"?";
        [Translatable]
        private static string rsEditConditionNameDialogCaption = "Condition name";
        [Translatable]
        private static string rsEditConditionNameDialogMessage = "Enter condition name:";
        /// <summary>{0} is the folder name; the caller adds the path and the hint after it.</summary>
        [Translatable]
        private static string rsSelectedFolder = "Selected folder: {0}";
        /// <summary>
        /// Completes rsSelectedFolder; when no folder is chosen the single text below stands alone
        /// instead.
        /// </summary>
        [Translatable]
        private static string rsClickToSelectAnotherOne = "Click to select another one.";
        [Translatable]
        private static string rsFolderIsNotSelectedClickToSelectOne = "Folder is not selected. Click to select one.";
        /// <summary>
        /// Both take one argument, which appears in double quotes.
        /// </summary>
        [Translatable]
        private static string rsRemoveSelectedFoder = "Remove selected folder \"{0}\"";
        [Translatable]
        private static string rsReallyRemoveFolder = "Do you really want to remove folder \"{0}\" from the condition?";
        /// <summary>
        /// Group entries in angle brackets like rsAll and rsNone, with no placeholders.
        /// </summary>
        [Translatable]
        private static string rsSystemControllers = "<system controllers>";
        [Translatable]
        private static string rsNetworkModules = "<network modules>";
        [Translatable]
        private static string rsPowerSuppliers = "<power suppliers>";
        /// <summary>
        /// Not-found messages for system, module and event that take no arguments.
        /// </summary>
        [Translatable]
        private static string rsSystemNotFound = "System was not found.";
        [Translatable]
        private static string rsModuleNotFound = "Module was not found.";
        [Translatable]
        private static string rsEventNotFound = "Event was not found.";
        /// <summary>
        /// Each takes one argument, shown in double quotes after the message text.
        /// </summary>
        [Translatable]
        private static string rsInvalidUserText = "User \"{0}\" not found.";
        [Translatable]
        private static string rsIvalidIdFormat = "Invalid ID format: \"{0}\"";
        [Translatable]
        private static string rsStringNotFoundInPersonalCards = "Required string \"{0}\" was not found in personal cards.";
        /// <summary>{0} and {1} are the address and port of the ID microserver.</summary>
        [Translatable]
        private static string rsConnectingIDMicroserver = "Connecting to ID microserver {0}:{1}";
        /// <summary>
        /// Takes the same two arguments as rsConnectingIDMicroserver, in the same order.
        /// </summary>
        [Translatable]
        private static string rsIDMicroserverConnected = "Connected to ID microserver {0}:{1}";
        [Translatable]
        private static string rsConnectionWithIDMicroserverFailed = "Connection to ID microserver {0}:{1} failed";
        /// <summary>
        /// Quick condition labels: User, ID and System take one argument, Module two and Event
        /// three, joined by " / ".
        /// </summary>
        [Translatable]
        private static string rsQuickConditionUser = "User: {0}";
        [Translatable]
        private static string rsQuickConditionCard = "ID: {0}";
        [Translatable]
        private static string rsQuickConditionSystem = "System: {0}";
        [Translatable]
        private static string rsQuickConditionModule = "Module: {0} / {1}";
        [Translatable]
        private static string rsQuickConditionEvent = "Event: {0} / {1} / {2}";
        /// <summary>
        /// Each _Enabled text takes as many arguments as the matching rsQuickCondition text; the
        /// _Disabled texts below take none.
        /// </summary>
        [Translatable]
        private static string rsFollowUser_Enabled = "Follow user ({0})";
        [Translatable]
        private static string rsFollowCard_Enabled = "Follow ID ({0})";
        [Translatable]
        private static string rsFollowSystem_Enabled = "Follow system ({0})";
        [Translatable]
        private static string rsFollowModule_Enabled = "Follow module ({0} / {1})";
        [Translatable]
        private static string rsFollowEvent_Enabled = "Follow event ({0} / {1} / {2})";
        [Translatable]
        private static string rsFollowUser_Disabled = "Follow user";
        [Translatable]
        private static string rsFollowCard_Disabled = "Follow ID";
        [Translatable]
        private static string rsFollowSystem_Disabled = "Follow system";
        [Translatable]
        private static string rsFollowModule_Disabled = "Follow module";
        [Translatable]
        private static string rsFollowEvent_Disabled = "Follow event";
        /// <summary>
        /// Same pattern as the follow texts: the _Enabled variant takes one argument, the _Disabled
        /// one none.
        /// </summary>
        [Translatable]
        private static string rsCopyID_Enabled = "Copy ID ({0}) to clipboard";
        [Translatable]
        private static string rsCopyID_Disabled = "Copy ID to clipboard";
        /// <summary>
        /// Plain caption with no placeholders.
        /// </summary>
        [Translatable]
        private static string rsEventListColumns = "Events list columns";
        [Translatable]
        private static string rsWaitWhileSavingFile = "Please wait while the file is saved";
        /// <summary>
        /// Takes one argument, shown inside the parentheses.
        /// </summary>
        [Translatable]
        private static string rsSavingEventsProgress = "Saving events ({0})...";
        /// <summary>
        /// Question with no placeholders.
        /// </summary>
        [Translatable]
        private static string rsReallyBreakSavingEvents = "Do you really want to break saving of the events?";
    }
}
