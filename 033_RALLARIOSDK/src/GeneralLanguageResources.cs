/*
 * Holds general user-interface texts, such as button captions, message titles, prompts and
 * file-dialog filter strings, as public static string fields with English values. The fields are
 * not readonly, so any code can replace a value at run time, and later reads see the new text. The
 * class and every field carry the Translatable attribute from RALLARIO.Localization. Some filter
 * fields hold only a description, while others hold a full "description|pattern" pair.
 */
using RALLARIO.Localization;

namespace RALLARIO.SDK
{
    [Translatable()]
    public class GeneralLanguageResources
    { 
        /// <summary>
        /// Being fields and not const, these values are read at the moment of use. A const would be
        /// copied into calling code at compile time and could not be replaced.
        /// </summary>
        [Translatable()]
        public static string Ok = "OK";

        [Translatable()]
        public static string Cancel = "Cancel";

        [Translatable()]
        public static string Help = "Help";

        [Translatable()]
        public static string Yes = "Yes";

        [Translatable()]
        public static string No = "No";

        [Translatable()]
        public static string All = "All";

        [Translatable()]
        public static string Error = "Error";

        [Translatable()]
        public static string Exception = "Exception";

        [Translatable()]
        public static string Warning = "Warning";

        [Translatable()]
        public static string Alert = "Alert";

        [Translatable()]
        public static string Alarm = "Alarm";

        [Translatable()]
        public static string Information = "Information";

        [Translatable()]
        public static string Confirmation = "Confirmation";

        [Translatable()]
        public static string Question = "Question";

        [Translatable()]
        public static string Notification = "Notification";

        [Translatable()]
        public static string Unknown = "Unknown";

        [Translatable()]
        public static string Never = "Never";

        [Translatable()]
        public static string Always = "Always";

        [Translatable()]
        public static string First = "First";

        [Translatable()]
        public static string Previous = "Previous";

        [Translatable()]
        public static string Next = "Next";

        [Translatable()]
        public static string Last = "Last";

        [Translatable()]
        public static string Back = "Back";

        [Translatable()]
        public static string Finish = "Finish";

        [Translatable()]
        public static string Open = "Open";

        [Translatable()]
        public static string Close = "Close";

        [Translatable()]
        public static string Step = "Step";

        [Translatable()]
        public static string Start = "Start";

        [Translatable()]
        public static string Stop = "Stop";

        [Translatable()]
        public static string Refresh = "Refresh";

        /// <summary>
        /// This entry and those after it up to BmpImagesFilter hold only a description, with no
        /// "|pattern" part. TXTFilesFilter and the later filters include that part.
        /// </summary>
        [Translatable()]
        public static string SfdFilesFilter = "SDF files (*.sdf)";

        [Translatable()]
        public static string CsvFilesFilter = "CSV files (*.csv)";

        [Translatable()]
        public static string HtmlFilesFilter = "HTML files (*.html)";

        [Translatable()]
        public static string JpegFileFilter = "JPEG images (*.jpg)";

        [Translatable()]
        public static string BackupFilesFilter = "Backup files (*.bak)";

        [Translatable()]
        public static string PngFileFilter = "PNG images (*.png)";

        /// <summary>
        /// Unlike the other description-only filters, this one names no extension even in its text.
        /// </summary>
        [Translatable()]
        public static string AllImagesFilter = "All images";

        [Translatable()]
        public static string BmpImagesFilter = "BMP images (*.bmp)";

        [Translatable()]
        public static string TffwFilesFilter = "TECH WELBEZO upgrade files (*.tffw)";

        /// <summary>
        /// Names the *.tfcfg extension but holds only the description; the complete filter for the
        /// same extension is TFCFGFilesFilter.
        /// </summary>
        [Translatable()]
        public static string TCfgFilesFilter = "TECH WELBEZO configuration files (*.tfcfg)";

        /// <summary>
        /// From here on, filter entries use the "description|pattern" form that .NET file dialogs
        /// take, with the bar separating the shown text from the match pattern.
        /// </summary>
        [Translatable()]
        public static string TXTFilesFilter = "Text files (*.txt)|*.txt";

        [Translatable()]
        public static string AllFiles = "All files (*.*)|*.*";

        [Translatable()]
        public static string SQLFilesFilter = "SQL script files (*.sql)|*.sql";

        /// <summary>
        /// Several patterns for one entry are joined with a semicolon after the bar: *.mp3;*.wav.
        /// </summary>
        [Translatable()]
        public static string AudioFilesFilter = "Audio files (*.mp3, *.wav)|*.mp3;*.wav";

        [Translatable()]
        public static string Mp3FilesFilter = "MP3 files (*.mp3)|*.mp3";

        [Translatable()]
        public static string WavFilesFilter = "Wav files (*.wav)|*.wav";

        [Translatable()]
        public static string NoFileToPlay = "No file to play";

        [Translatable()]
        public static string CannotOpenHelpFile = "Cannot open help file.";

        [Translatable()]
        public static string FileNotFound = "File not found";

        /// <summary>
        /// This name has an rs prefix unlike its neighbours, so code must refer to it exactly as
        /// rsUnknownFileType.
        /// </summary>
        [Translatable()]
        public static string rsUnknownFileType = "Unknown file type";

        [Translatable()]
        public static string UnsavedChanges = "Unsaved changes";

        [Translatable()]
        public static string SaveChanges = "Save changes";

        [Translatable()]
        public static string DiscardChanges = "Discard changes";

        [Translatable()]
        public static string Cut = "Cut";

        [Translatable()]
        public static string Copy = "Copy";

        [Translatable()]
        public static string CopyMessageToClipboard = "Copy message to clipboard...";

        [Translatable()]
        public static string Paste = "Paste";

        /// <summary>
        /// A complete sentence with its own closing period, unlike most short captions here, so
        /// callers should not add punctuation.
        /// </summary>
        [Translatable()]
        public static string DataWereCopiedToTheClipboard = "Data were copied to the clipboard.";

        [Translatable()]
        public static string UnnamedFile = "Unnamed file";

        [Translatable()]
        public static string Changed = "Changed";

        [Translatable()]
        public static string Deleted = "Deleted";

        [Translatable()]
        public static string DoNotShowAgain = "Do not show again";

        [Translatable()]
        public static string ShowDetails = "Show details";

        [Translatable()]
        public static string Holiday = "Holiday";

        [Translatable()]
        public static string Granted = "Granted";

        [Translatable()]
        public static string Denied = "Denied";

        [Translatable()]
        public static string Connect = "Connect";

        [Translatable()]
        public static string Connected = "Connected";

        [Translatable()]
        public static string Disconnect = "Disconnect";

        [Translatable()]
        public static string Disconnected = "Disconnected";

        [Translatable()]
        public static string Offline = "Offline";

        [Translatable()]
        public static string Spacebar = "Spacebar";

        /// <summary>
        /// Singular prompt for one selected item; DeleteItemsQuestion below is the plural form for
        /// several items.
        /// </summary>
        [Translatable()]
        public static string DeleteItemQuestion = "Do you really want to delete selected item?";

        [Translatable()]
        public static string DeleteItemsQuestion = "Do you really want to delete selected items?";

        /// <summary>
        /// Covers the same extension as TCfgFilesFilter, but with a different product label and
        /// with the pattern part included.
        /// </summary>
        [Translatable()]
        public static string TFCFGFilesFilter = "BRASADEX configuration file (*.tfcfg)|*.tfcfg";

    }
}
