using System;
using System.Collections.Generic;

using System.Windows.Forms;
using System.Threading;
using VallaFen.Core;
using VallaFen.Database;
using VallaFen.Dialogs;
using VallaFen.Komunikace;
using VallaFen.Utils;
using System.ServiceProcess;
using SelriVex.Dialogs;

namespace VallaFen {
	/// <summary>
	/// Carries a service status text from the controller thread; a null sender means the thread has ended.
	/// </summary>
	public delegate void ServiceStatusReadEventHadler(object sender, string statusString);

	public partial class EditSystemPropertiesDlg : System.Windows.Forms.Form, ITranslatable {
		/// <summary>
		/// Empty until a configuration file has been used.
		/// </summary>
		private string _lastCFGFile = "";
		private string _lastFileName = "";
		/// <summary>
		/// Null while no camera is selected.
		/// </summary>
		private Camera _selectedCamera = null;
		/// <summary>
		/// Starts empty rather than null, so it can be enumerated before any camera is loaded.
		/// </summary>
		private List<Camera> _cameras = new List<Camera>();

        /// <summary>
        /// Empty until a server address is set.
        /// </summary>
        private string _serverIPAddress = string.Empty;
        /// <summary>
        /// Set to the construction time.
        /// </summary>
        private DateTime _nextServiceControllerRequest = DateTime.Now;
        /// <summary>
        /// Paired with _nextServiceControllerRequest to space out service status requests.
        /// </summary>
        private int _serviceControllerRequestInterval = 500;

		/// <summary>
		/// Not set in the constructor, so it is null until assigned.
		/// </summary>
		IDDatabase _database;
		IDControllerCollection _controllers;

		public EditSystemPropertiesDlg () {
			// Must run first, because everything below uses the controls it creates.
			InitializeComponent();

			LoadStrings();

			// The list is sorted by its first column in ascending order.
			listView3.ListViewItemSorter = new VallaFen.Utils.ListViewItemComparer(0);
			listView3.Sorting = SortOrder.Ascending;
			// Subscribed once per dialog instance, in the constructor.
			this.OnServiceStatusRead += new ServiceStatusReadEventHadler(EditSystemPropertiesDlg_OnServiceStatusRead);
		}

        /// <summary>
        /// Builds a new collection on every call, so callers never share one list of events. Codes
        /// are the model's event numbers and are not contiguous: 13, 22 to 61, 81 to 160, 163 to
        /// 231 and 254 are never added. Each code appears once and in ascending order; keep both
        /// when adding events.
        /// </summary>
        public static IDSystemEventCollection CreateAPSminiPlusSystemEventsCollection(int systemID, int moduleID) {
            // The event texts come from the static rs fields as they stand when this method runs.
            IDSystemEventCollection _systemEventCollection = new IDSystemEventCollection();
            // Code 0 pairs with code 255 at the end of the list.
            _systemEventCollection.Add(new IDSystemEvent(systemID, moduleID, 0, rsConnected, string.Empty, 0));
            _systemEventCollection.Add(new IDSystemEvent(systemID, moduleID, 1, rsValid, string.Empty, 0));
            _systemEventCollection.Add(new IDSystemEvent(systemID, moduleID, 2, rsInvalid, string.Empty, 0));
            _systemEventCollection.Add(new IDSystemEvent(systemID, moduleID, 3, rsUnknown, string.Empty, 0));
            _systemEventCollection.Add(new IDSystemEvent(systemID, moduleID, 4, rsDoorClosed, string.Empty, 0));
            _systemEventCollection.Add(new IDSystemEvent(systemID, moduleID, 5, rsDoorOpened, string.Empty, 0));
            _systemEventCollection.Add(new IDSystemEvent(systemID, moduleID, 6, rsInput2On, string.Empty, 0));
            _systemEventCollection.Add(new IDSystemEvent(systemID, moduleID, 7, rsInput2Off, string.Empty, 0));
            _systemEventCollection.Add(new IDSystemEvent(systemID, moduleID, 8, rsTamper, string.Empty, 0));
            _systemEventCollection.Add(new IDSystemEvent(systemID, moduleID, 9, rsDoorAjar, string.Empty, 0));
            _systemEventCollection.Add(new IDSystemEvent(systemID, moduleID, 10, rsForcedDoor, string.Empty, 0));
            _systemEventCollection.Add(new IDSystemEvent(systemID, moduleID, 11, rsRemoteOpenDoorCommand, string.Empty, 0));
            _systemEventCollection.Add(new IDSystemEvent(systemID, moduleID, 12, rsAlarmZoneAPB, string.Empty, 0));
            _systemEventCollection.Add(new IDSystemEvent(systemID, moduleID, 14, rsUnlicensedID, string.Empty, 0));
            _systemEventCollection.Add(new IDSystemEvent(systemID, moduleID, 15, rsInvalidUserSetting, string.Empty, 0));
            _systemEventCollection.Add(new IDSystemEvent(systemID, moduleID, 16, rsAlarmTimeAPB, string.Empty, 0));
            _systemEventCollection.Add(new IDSystemEvent(systemID, moduleID, 17, rsInvalidExpired, string.Empty, 0));
            _systemEventCollection.Add(new IDSystemEvent(systemID, moduleID, 18, rsExpired, string.Empty, 0));
            _systemEventCollection.Add(new IDSystemEvent(systemID, moduleID, 19, rsCardAlarm, string.Empty, 0));
            _systemEventCollection.Add(new IDSystemEvent(systemID, moduleID, 20, rsStrikePulse, string.Empty, 0));
            _systemEventCollection.Add(new IDSystemEvent(systemID, moduleID, 21, rsRemoteCommandWithID, string.Empty, 0));
            _systemEventCollection.Add(new IDSystemEvent(systemID, moduleID, 62, rsKeypadUnlocked, string.Empty, 0));
            _systemEventCollection.Add(new IDSystemEvent(systemID, moduleID, 63, rsKeypadLocked, string.Empty, 0));
            _systemEventCollection.Add(new IDSystemEvent(systemID, moduleID, 64, rsStrikeReleased, string.Empty, 0));
            _systemEventCollection.Add(new IDSystemEvent(systemID, moduleID, 65, rsStrikeClosed, string.Empty, 0));
            _systemEventCollection.Add(new IDSystemEvent(systemID, moduleID, 66, rsLostCommunication, string.Empty, 0));
            _systemEventCollection.Add(new IDSystemEvent(systemID, moduleID, 67, rsRestoreCommunication, string.Empty, 0));
            _systemEventCollection.Add(new IDSystemEvent(systemID, moduleID, 68, rsArmed, string.Empty, 0));
            _systemEventCollection.Add(new IDSystemEvent(systemID, moduleID, 69, rsDisarmed, string.Empty, 0));
            _systemEventCollection.Add(new IDSystemEvent(systemID, moduleID, 70, rsIDSPulse, string.Empty, 0));
            _systemEventCollection.Add(new IDSystemEvent(systemID, moduleID, 71, rsIDSOutputOn, string.Empty, 0));
            _systemEventCollection.Add(new IDSystemEvent(systemID, moduleID, 72, rsIDSOutputOff, string.Empty, 0));
            _systemEventCollection.Add(new IDSystemEvent(systemID, moduleID, 73, rsIDSEvent, string.Empty, 0));
            _systemEventCollection.Add(new IDSystemEvent(systemID, moduleID, 74, rsInput3On, string.Empty, 0));
            _systemEventCollection.Add(new IDSystemEvent(systemID, moduleID, 75, rsInput3Off, string.Empty, 0));
            _systemEventCollection.Add(new IDSystemEvent(systemID, moduleID, 76, rsDisabled, string.Empty, 0));
            _systemEventCollection.Add(new IDSystemEvent(systemID, moduleID, 77, rsEnabled, string.Empty, 0));
            _systemEventCollection.Add(new IDSystemEvent(systemID, moduleID, 78, rsInvalid_Disabled, string.Empty, 0));
            _systemEventCollection.Add(new IDSystemEvent(systemID, moduleID, 79, rsDenied_Tamper, string.Empty, 0));
            _systemEventCollection.Add(new IDSystemEvent(systemID, moduleID, 80, rsDenied_Disabled, string.Empty, 0));

            // The list jumps here from 80 to 161 and then from 162 to 232.
            _systemEventCollection.Add(new IDSystemEvent(systemID, moduleID, 161, rsAuxOutputOff, string.Empty, 0));
            _systemEventCollection.Add(new IDSystemEvent(systemID, moduleID, 162, rsAuxOutputOn, string.Empty, 0));
            _systemEventCollection.Add(new IDSystemEvent(systemID, moduleID, 232, rsEventsArchiveOverflow, string.Empty, 0));
            _systemEventCollection.Add(new IDSystemEvent(systemID, moduleID, 233, rsDuressPIN, string.Empty, 0));
            _systemEventCollection.Add(new IDSystemEvent(systemID, moduleID, 234, rsFrimwareInitialization, string.Empty, 0));
            _systemEventCollection.Add(new IDSystemEvent(systemID, moduleID, 235, rsAperioEvent, string.Empty, 0));
            _systemEventCollection.Add(new IDSystemEvent(systemID, moduleID, 236, rsRTCPowerLost, string.Empty, 0));
            _systemEventCollection.Add(new IDSystemEvent(systemID, moduleID, 237, rsSingleCardAdded, string.Empty, 0));
            _systemEventCollection.Add(new IDSystemEvent(systemID, moduleID, 238, rsSingleCardDeleted, string.Empty, 0));
            _systemEventCollection.Add(new IDSystemEvent(systemID, moduleID, 239, rsHardwareAddressChanged, string.Empty, 0));
            _systemEventCollection.Add(new IDSystemEvent(systemID, moduleID, 240, rsRemoteConfigurationDownloaded, string.Empty, 0));
            _systemEventCollection.Add(new IDSystemEvent(systemID, moduleID, 241, rsRemoteAccessRightsDownloaded, string.Empty, 0));
            _systemEventCollection.Add(new IDSystemEvent(systemID, moduleID, 242, rsRemoteAccessRightsDeleted, string.Empty, 0));
            _systemEventCollection.Add(new IDSystemEvent(systemID, moduleID, 243, rsServiceModeStarted_InsertID, string.Empty, 0));
            _systemEventCollection.Add(new IDSystemEvent(systemID, moduleID, 244, rsServiceModeStarted_DeleteID, string.Empty, 0));
            _systemEventCollection.Add(new IDSystemEvent(systemID, moduleID, 245, rsServiceMode_AllIDDeleted, string.Empty, 0));
            _systemEventCollection.Add(new IDSystemEvent(systemID, moduleID, 246, rsServiceModeStopped, string.Empty, 0));
            _systemEventCollection.Add(new IDSystemEvent(systemID, moduleID, 247, rsServiceMode_IDInserted, string.Empty, 0));
            _systemEventCollection.Add(new IDSystemEvent(systemID, moduleID, 248, rsServiceMode_IDDeleted, string.Empty, 0));
            _systemEventCollection.Add(new IDSystemEvent(systemID, moduleID, 249, rsTamperOK, string.Empty, 0));
            _systemEventCollection.Add(new IDSystemEvent(systemID, moduleID, 250, rsPINAlarm, string.Empty, 0));
            _systemEventCollection.Add(new IDSystemEvent(systemID, moduleID, 251, rsPINChanged, string.Empty, 0));
            _systemEventCollection.Add(new IDSystemEvent(systemID, moduleID, 252, rsPINInvalid, string.Empty, 0));
            _systemEventCollection.Add(new IDSystemEvent(systemID, moduleID, 253, rsDoorOK, string.Empty, 0));
            // Code 255 is the highest code the list holds.
            _systemEventCollection.Add(new IDSystemEvent(systemID, moduleID, 255, rsDisconnected, string.Empty, 0));
            return _systemEventCollection;
        }

        #region OnServiceStatusRead
        /// <summary>
        /// Raised by this dialog itself; the constructor attaches the dialog's own handler.
        /// </summary>
        event ServiceStatusReadEventHadler OnServiceStatusRead;
        #endregion //OnServiceStatusRead

        #region Controller Thread
        /// <summary>
        /// Flags used together with _controllerThread.
        /// </summary>
        Thread _controllerThread;
		bool _stop;
		bool _ok;
		bool _stopped;
		#endregion
    }
}
