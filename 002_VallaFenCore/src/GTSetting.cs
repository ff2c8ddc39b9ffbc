/*
 * Holds client settings as plain get/set pairs with no change tracking or validation: a guards
 * folder id, four IDFile references, a server address and port, and two display switches. Despite
 * the region names, every member is an instance member, so each GTSetting object keeps its own
 * values.
 */
namespace VallaFen.Core
{
    public class GTSetting
    {
        #region Static Settings
        /// <summary>
        /// 0 until assigned.
        /// </summary>
        private int _id_Folder_Guards;
        /// <summary>
        /// The four IDFile properties return null until assigned.
        /// </summary>
        private IDFile _tourStart = null;
        private IDFile _tourStartMissing = null;
        private IDFile _checkpointMissing = null;
        private IDFile _alarmEvent = null;
        #endregion

        #region Non-Static Settings
        /// <summary>
        /// Defaults to the local loopback address and port 10700 until overwritten; neither value
        /// is checked on assignment.
        /// </summary>
        private string _serverIPAddress = "127.0.0.1";
        private int _serverIPPort = 10700;
        /// <summary>
        /// Both display switches start true.
        /// </summary>
        private bool _displayEventsAccordingToUserPermissions = true;
        private bool _displayStatusAfterUserLogin = true;
        #endregion

        #region Constructors
        public GTSetting()
        {
        }
        #endregion

        #region Public Static Properties
        public int Id_Folder_Guards
        {
            get { return _id_Folder_Guards; }
            set { _id_Folder_Guards = value; }
        }

        public IDFile TourStart
        {
            get { return _tourStart; }
            set { _tourStart = value; }
        }

        public IDFile TourStartMissing
        {
            get { return _tourStartMissing; }
            set { _tourStartMissing = value; }
        }

        public IDFile CheckpointMissing
        {
            get { return _checkpointMissing; }
            set { _checkpointMissing = value; }
        }

        public IDFile AlarmEvent
        {
            get { return _alarmEvent; }
            set { _alarmEvent = value; }
        }
        #endregion

        #region Public Non-Static Properties

        public string ServerIPAddress
        {
            get { return _serverIPAddress; }
            set { _serverIPAddress = value; }
        }

        public int ServerIPPort
        {
            get { return _serverIPPort; }
            set{ _serverIPPort = value; }
        }

        public bool DisplayEventsAccordingToUserPermissions
        {
            get { return _displayEventsAccordingToUserPermissions; }
            set { _displayEventsAccordingToUserPermissions = value; }
        }

        public bool DisplayStatusAfterUserLogin
        {
            get { return _displayStatusAfterUserLogin; }
            set { _displayStatusAfterUserLogin = value; }
        }
        #endregion
    }
}
