/*
 * Holds the application's shared dialog and UI texts as public static string fields, each marked
 * [Translatable] and initialised with its English default. Because the fields are static, every
 * reader sees the same values, and a change made through any instance is seen everywhere. Creating
 * an instance runs LoadStrings, which hands the instance to TranslationManager; GetNames hands it
 * over in the same way for the name list. The three GetReaderFormatDescription overloads turn
 * reader format enum values into the current text of the matching rsReaderFormat_ field, falling
 * back to rsUnknown.
 */
namespace RALLARIO.Winform.Translations
{
    using System.Collections.Specialized;

    using APSminiPlus.FCK.DeviceSetting;

    public class DiaText : ITranslatable
    {
        #region Public fields

        #region Translatable strings

        /// <summary>
        /// Generic button and caption words. TranslationDlg reads OK and CANCEL when it is
        /// constructed and again when it loads, so a reader gets whatever value the field holds at
        /// that moment.
        /// </summary>
        [Translatable]
        public static string OK = "OK";

        [Translatable]
        public static string CANCEL = "Cancel";

        [Translatable]
        public static string HELP = "Help";

        [Translatable]
        public static string ERROR = "Error";

        [Translatable]
        public static string WARNING = "Warning";

        [Translatable]
        public static string INFORMATION = "Information";

        [Translatable]
        public static string CONFIRMATION = "Confirmation";

        [Translatable]
        public static string QUESTION = "Question";

        [Translatable]
        public static string PREVIOUS = "Previous";

        [Translatable]
        public static string NEXT = "Next";

        [Translatable]
        public static string BACK = "Back";

        [Translatable]
        public static string FINISH = "Finish";

        [Translatable]
        public static string CLOSE = "Close";

        [Translatable]
        public static string STEP = "Step";

        /// <summary>
        /// File-type labels without a pattern part. A caller building a Windows Forms file-dialog
        /// filter has to append the '|*.ext' pattern itself, unlike TFCFGFilesFilter and the audio
        /// filters below, which already contain it.
        /// </summary>
        [Translatable]
        public static string SDFFilesFilter = "SDF files (*.sdf)";

        [Translatable]
        public static string CSVFilesFilter = "CSV files (*.csv)";

        [Translatable]
        public static string HTMLFilesFilter = "HTML files (*.html)";

        [Translatable]
        public static string HiTAccessFilesFilter = "HiT.Access files (*.hitacs)";

		[Translatable]
		public static string CannotOpenHelpFile = "Cannot open help file.";

        /// <summary>
        /// Because these file names are translatable, a language can name a different guide file
        /// from the English default.
        /// </summary>
        [Translatable]
        public static string UsersGuideFileName = @"m_aps_miniplus_home_en.pdf";

        [Translatable]
        public static string QuickInstallationGuideFileName = @"q_aps_miniplus_home_en.pdf";

        [Translatable]
        public static string UnsavedChanges = "Unsaved changes";

        [Translatable]
        public static string SaveChanges = "Save changes";

        [Translatable]
        public static string DiscardChanges = "Discard changes";
        [Translatable]
        public static string JPEGFileFilter = "JPEG image (*.jpg)";

        [Translatable]
        public static string BackupFilesFilter = "Backup files (*.bak)";

        [Translatable]
        public static string PNGFileFilter = "PNG image (*.png)";

        [Translatable]
        public static string AllImagesFilter = "All images";

        [Translatable]
        public static string BMPImagesFilter = "BMP image (*.bmp)";

        [Translatable]
        public static string TFFWFilesFilter = "BRASADEX upgrade file (*.tffw)";

        [Translatable]
        public static string rsNeigbourhood = "Neighbourhood";

        [Translatable]
        public static string rsBuilding = "Building";

        [Translatable]
        public static string YES = "Yes";

        [Translatable]
        public static string NO = "No";

		[Translatable]
		public static string CopyMessageToClipboard = "Copy message to clipboard...";

        /// <summary>
        /// Composite format string whose {0} takes the file type: string.Format(GeneralFilesFilter,
        /// "XML") gives "XML files". A translation has to keep the {0} placeholder or the type is
        /// dropped from the text.
        /// </summary>
        [Translatable]
        public static string GeneralFilesFilter = "{0} files";

        [Translatable]
        public static string rsAll = "All";

        [Translatable]
        public static string UnnamedFile = "Unnamed file";

        [Translatable]
        public static string Changed = "changed";

        [Translatable]
        public static string rsFileNotFound = "file not found";

        [Translatable]
        public static string rsUnknownFileType = "unknown file type";

        [Translatable]
        public static string rsDeleted = "deleted";

        [Translatable]
        public static string rsDataWereCopiedToTheClipboard = "Data were copied to the clipboard.";

        [Translatable]
        public static string rsHoliday = "Holiday";

        /// <summary>
        /// rsUnknown is also the fallback of all three GetReaderFormatDescription overloads.
        /// rsGenderUnknown has the same English text but is a separate field, so the two can be
        /// translated differently.
        /// </summary>
        [Translatable]
        public static string rsUnknown = "Unknown";

        [Translatable]
        public static string rsGranted = "Granted";
        
        [Translatable]
        public static string rsDenied = "Denied";

        [Translatable]
        public static string rsConnected = "Connected";

        [Translatable]
        public static string rsDisconnected = "Disconnected";
        
        [Translatable]
        public static string rsDoNotShowAgain = "Do not show again";

        [Translatable]
        public static string rsShowDetails = "Show details";

        [Translatable]
        public static string rsNever = "Never";

        [Translatable]
        public static string TXTFilesFilter = "Text files (*.txt)";

        [Translatable]
        public static string AllFiles = "All files (*.*)";

        [Translatable]
        public static string SQLFilesFilter = "SQL script files (*.sql)";

        [Translatable]
        public static string Copy = "Copy";

        [Translatable]
        public static string Paste = "Paste";

        [Translatable]
        public static string rsSpacebar = "Spacebar";

        [Translatable]
        public static string rsDeleteItemQuestion = "Do you really want to delete selected item?";

        [Translatable]
        public static string rsDeleteItemsQuestion = "Do you really want to delete selected items?";

        [Translatable]
        public static string rsConnect = "Connect";

        [Translatable]
        public static string rsDisconnect = "Disconnect";

        /// <summary>
        /// Unlike the filters above, this one already carries its '|*.tfcfg' pattern, so it can go
        /// to a file dialog's Filter as it stands. A translation must keep the '|' and the pattern,
        /// or the filter string no longer has the label|pattern form.
        /// </summary>
        [Translatable]
        public static string TFCFGFilesFilter = "BRASADEX configuration file (*.tfcfg)|*.tfcfg";

        [Translatable]
        public static string rsDeviceIsNotAPSminiPlusSystemReader = "This device is not APS mini Plus system reader.";

        [Translatable]
        public static string rsGenderUnknown = "Unknown";

        [Translatable]
        public static string rsGenderFemale = "Female";

        [Translatable]
        public static string rsGenderMale = "Male";

        [Translatable]
        public static string rsDefault = "Default";

        [Translatable]
        public static string rsOffline = "Offline";

        [Translatable]
        public static string rsRegister = "Register";

        [Translatable]
        public static string rsRegisters = "Registers";

        [Translatable]
        public static string rsTimer = "Timer";

        [Translatable]
        public static string rsTimers = "Timers";

        [Translatable]
        public static string rsUserEvent = "User event";

        [Translatable]
        public static string rsUserEvents = "User events";

        /// <summary>
        /// Display names of reader data formats, returned by GetReaderFormatDescription. The 56-bit
        /// and 64-bit texts are reached only through the overloads whose enums have those formats.
        /// </summary>
        [Translatable]
        public static string rsReaderFormat_Disabled = "Disabled";

        [Translatable]
        public static string rsReaderFormat_32BitsLsb = "32 bits LSB";

        [Translatable]
        public static string rsReaderFormat_32BitsMsb = "32 bits MSB";

        [Translatable]
        public static string rsReaderFormat_34BitsMsb = "34 bits MSB";

        [Translatable]
        public static string rsReaderFormat_37BitsLsb = "37 bits LSB";

        [Translatable]
        public static string rsReaderFormat_26BitsMsbWithDefaultFacilityCode = "26 bits MSB - default FC";

        [Translatable]
        public static string rsReaderFormat_26BitsMsb = "26 bits MSB";

        [Translatable]
        public static string rsReaderFormat_40BitsMsb = "40 bits MSB";

        [Translatable]
        public static string rsReaderFormat_56BitsMsb = "56 bits MSB";

        [Translatable]
        public static string rsReaderFormat_56BitsLsb = "56 bits LSB";

        [Translatable]
        public static string rsReaderFormat_64BitsMsb = "64 bits MSB";

        /// <summary>
        /// The audio filter lists two patterns joined by ';' after the '|', so a single dialog
        /// entry matches both .mp3 and .wav files.
        /// </summary>
        [Translatable]
        public static string rsAudioFilesFilter = "Audio files (*.mp3, *.wav)|*.mp3;*.wav";

        [Translatable]
        public static string rsMP3FilesFilter = "Audio files mp3 (*.mp3)|*.mp3";

        [Translatable]
        public static string rsWavFilesFilter = "Audio files wav (*.wav)|*.wav";

        [Translatable]
        public static string rsNoFileToPlay = "No file to play";

        [Translatable]
        public static string rsNotification = "Notification";

        /// <summary>
        /// rsWarning and rsInformation repeat the texts of WARNING and INFORMATION but are distinct
        /// fields, each translated on its own.
        /// </summary>
        [Translatable]
        public static string rsWarning = "Warning";

        [Translatable]
        public static string rsAlert = "Alert";

        [Translatable]
        public static string rsInformation = "Information";

        #endregion

        #endregion

        #region Constructor

        /// <summary>
        /// Constructing a DiaText is what triggers TranslationManager.LoadStrings for these fields.
        /// Before any instance exists, and unless code assigns the fields directly, they hold the
        /// English defaults above.
        /// </summary>
        public DiaText()
        {
            LoadStrings();
        }

        #endregion

        #region ITranslatable Members

        /// <summary>
        /// Delegates to TranslationManager with this instance; this class adds nothing of its own
        /// to the result.
        /// </summary>
        public NameValueCollection GetNames()
        {
            return TranslationManager.GetNames(this);
        }

        public void LoadStrings()
        {
            TranslationManager.LoadStrings(this);
        }
        #endregion

        #region Public super static methods

        /// <summary>
        /// Returns description of supported reader format from ReaderDataFormats
        /// </summary>
        /// <param name="format"></param>
        /// <returns></returns>
        public static string GetReaderFormatDescription(RFID_32bitUID_Formats format)
        {
            // A plain switch over the 32-bit UID formats. Each case returns the field's value at
            // call time, so the result follows whatever texts are currently loaded. For example,
            // Format34BitsMSB gives rsReaderFormat_34BitsMsb, which is "34 bits MSB" by default.
            switch (format)
            {
                case RFID_32bitUID_Formats.Disabled:
                    return rsReaderFormat_Disabled;

                case RFID_32bitUID_Formats.Format32BitsLSB:
                    return rsReaderFormat_32BitsLsb;

                case RFID_32bitUID_Formats.Format32BitsMSB:
                    return rsReaderFormat_32BitsMsb;

                case RFID_32bitUID_Formats.Format34BitsMSB:
                    return rsReaderFormat_34BitsMsb;

                case RFID_32bitUID_Formats.Format37BitsLSB:
                    return rsReaderFormat_37BitsLsb;

                case RFID_32bitUID_Formats.Format26BitsMSBWithFacilityCode:
                    return rsReaderFormat_26BitsMsbWithDefaultFacilityCode;

                case RFID_32bitUID_Formats.Format26BitsMSB:
                    return rsReaderFormat_26BitsMsb;

                case RFID_32bitUID_Formats.Format40BitsMSB:
                    return rsReaderFormat_40BitsMsb;

                // Any value not listed here ends up in this branch and gets rsUnknown. That
                // includes a number cast to the enum that names no member.
                default:
                    return rsUnknown;
            }
        }

        /// <summary>
        /// Returns description of supported reader format from ReaderDataFormats
        /// </summary>
        /// <param name="format"></param>
        /// <returns></returns>
        public static string GetReaderFormatDescription(RFID_56bitUID_Formats format)
        {
            // Same mapping as the RFID_32bitUID_Formats overload, extended with the 56-bit MSB and
            // LSB formats.
            switch (format)
            {
                case RFID_56bitUID_Formats.Disabled:
                    return rsReaderFormat_Disabled;

                case RFID_56bitUID_Formats.Format32BitsLSB:
                    return rsReaderFormat_32BitsLsb;

                case RFID_56bitUID_Formats.Format32BitsMSB:
                    return rsReaderFormat_32BitsMsb;

                case RFID_56bitUID_Formats.Format34BitsMSB:
                    return rsReaderFormat_34BitsMsb;

                case RFID_56bitUID_Formats.Format37BitsLSB:
                    return rsReaderFormat_37BitsLsb;

                case RFID_56bitUID_Formats.Format26BitskMSBWithFacilityCode:
                    return rsReaderFormat_26BitsMsbWithDefaultFacilityCode;

                case RFID_56bitUID_Formats.Format26BitsMSB:
                    return rsReaderFormat_26BitsMsb;

                case RFID_56bitUID_Formats.Format40BitsMSB:
                    return rsReaderFormat_40BitsMsb;

                case RFID_56bitUID_Formats.Format56BitsMSB:
                    return rsReaderFormat_56BitsMsb;

                case RFID_56bitUID_Formats.Format56BitsLSB:
                    return rsReaderFormat_56BitsLsb;

                default:
                    return rsUnknown;
            }
        }

        /// <summary>
        /// Returns description of supported reader format from TFMobileDataFormats
        /// </summary>
        /// <param name="format"></param>
        /// <returns></returns>
        public static string GetReaderFormatDescription(NFC_TFMobileID_Formats format)
        {
            // This enum's cases map only to MSB texts. Format64BitsMSB is the only route in the
            // class to rsReaderFormat_64BitsMsb.
            switch (format)
            {
                case NFC_TFMobileID_Formats.Disabled:
                    return rsReaderFormat_Disabled;

                case NFC_TFMobileID_Formats.Format26BitsMSB:
                    return rsReaderFormat_26BitsMsb;

                case NFC_TFMobileID_Formats.Format32BitsMSB:
                    return rsReaderFormat_32BitsMsb;

                case NFC_TFMobileID_Formats.Format40BitsMSB:
                    return rsReaderFormat_40BitsMsb;

                case NFC_TFMobileID_Formats.Format56BitsMSB:
                    return rsReaderFormat_56BitsMsb;

                case NFC_TFMobileID_Formats.Format64BitsMSB:
                    return rsReaderFormat_64BitsMsb;

                default:
                    return rsUnknown;
            }
        }

        #endregion
    }
}
