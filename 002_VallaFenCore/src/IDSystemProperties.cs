/*
 * Carries the system-wide settings as plain auto-properties with no logic of their own, grouped
 * into server connection, card handling, APS key parameters and user-interface options. Nothing
 * here ties one setting to another.
 */
namespace VallaFen.Core
{
    /// <summary>
    /// System-wide settings kept in the Promenne table (read by IDDatabase.LoadSystemProperties,
    /// written by SaveIDSystemProperties). Rows that are optional leave the defaults below.
    /// </summary>
    public class IDSystemProperties
    {
        public string IServerIPAddress { get; set; } = "127.0.0.1";
        public int IServerIPPort { get; set; }
        public int CardLength { get; set; }
        public bool UseCardExpiration { get; set; }
        public bool UseSmartCardsUpload { get; set; }
        public bool DownloadCardBytes { get; set; }
        public string SiteId { get; set; } = "";

        public bool APSKeySELC { get; set; }
        public byte APSKeyCommLockTime { get; set; }
        public byte APSKeyOfficeCardTimeout { get; set; }
        public int APSKeyIndexResident { get; set; }
        public int APSKeyIndexHotel { get; set; }
        public int APSKeyIndexVisitor { get; set; }
        public int APSKeyIndexSpecial { get; set; }

        public bool HideUploadDialog { get; set; }
        public bool EnableOpenDoorAfterAPBAlarm { get; set; }
        public int UnusedCardsDaysCount { get; set; }
        public bool CloseAfterUserInactivity { get; set; }
        /// <summary>
        /// Five minutes by default; this value alone does not enable anything, since the flag above
        /// starts false.
        /// </summary>
        public int CloseAfterUserInactivitySeconds { get; set; } = 300;

        /// <summary>
        /// Unlike the other model classes, setting a property here does not raise this flag; it
        /// starts true and changes only when assigned directly.
        /// </summary>
        public bool Changed { get; set; } = true;
    }
}
