/*
 * Models a device polled over a shared line through five private flags (online, bootloader, poor
 * communication, firmware upgrade, bypass), which are folded into one CommunicationStatus. Each
 * flag setter raises CommunicationStatusChanged only when that derived status actually changes.
 * Derived classes supply requests through GetRequest. The manager reports each outcome through
 * SetResponse, CommunicationTimedOut or CommunicationError, which forward it to the matching
 * public events. The protected On... raisers log any exception a handler throws instead of passing
 * it on.
 */
using System;
using System.ComponentModel;
using System.Reflection;

namespace RALLARIO.SDK
{
	/// <summary>
	/// Abstracts a communication device.
	/// </summary>
	public abstract class Device
	{
		/// <summary>
		/// Defines the total requests to be skipped after a timeout ocurrence.
		/// </summary>
		public const int SKIP_REQUESTS_AFTER_TIMEOUT = 10;

		/// <summary>
		/// The handler returns the offset itself; if several handlers are attached to the event,
		/// the invocation yields only the last handler's result.
		/// </summary>
		public delegate TimeSpan LocalTimeOffsetEventHandler(object sender, Device device, DateTime? dateTime);
		public event LocalTimeOffsetEventHandler LocalTimeOffsetRequest;

		public delegate void DeviceDateTimeEventHandler(object sender, Device device, DateTime dateTime);
		public event DeviceDateTimeEventHandler DeviceDateTimeRead;

		public delegate void DeviceCommunicationEventHandler(object sender, Device device, MasterSlave masterSlave);
		public event DeviceCommunicationEventHandler ResponseReceived;
		public event DeviceCommunicationEventHandler ResponseTimedOut;
		public event DeviceCommunicationEventHandler ResponseError;

		public delegate void DeviceEventHandler(object sender, Device device);
		public event DeviceEventHandler CommunicationStatusChanged;
		/// <summary>
		/// DeviceManager subscribes to this when a device is added, so raising it through
		/// OnEnforceRequest puts this device first in the manager's next request choice.
		/// </summary>
		public event DeviceEventHandler EnforceRequest;
		/// <summary>
		/// Gets the number of pending requests to be sent to the device.
		/// </summary>
		[Browsable(false)]
		public virtual int PendingRequestsCount => 0;
		/// <summary>
		/// Gets online status.
		/// </summary>
		[Browsable(false)]
		public virtual bool Online
		{
			get => _online;
			internal set
			{
				if (value != _online)
				{
					// Snapshot the status before writing the flag, because CommunicationStatus is
					// computed from the flags; e.g. setting Online to true while
					// CommunicationBypassed is set leaves the status Bypassed, so no event is
					// raised.
					var communicationStatus = CommunicationStatus;
					_online = value;
					if (communicationStatus != CommunicationStatus)
						OnCommunicationStatusChanged();
				}
			}
		}
		/// <summary>
		/// Gets the bootloader status.
		/// </summary>
		[Browsable(false)]
		public bool Bootloader
		{
			get
			{
				// The stored flag is kept while offline and only masked here; the setter compares
				// against the stored flag, not this getter.
				return _bootloader && _online;
			}
			set
			{
				if (value != _bootloader)
				{
					var communicationStatus = CommunicationStatus;
					_bootloader = value;
					if (communicationStatus != CommunicationStatus)
						OnCommunicationStatusChanged();
				}
			}
		}
		/// <summary>
		/// Gets the PoorCommunication status.
		/// </summary>
		[Browsable(false)]
		public bool PoorCommunication
		{
			get
			{
				return _poorCommunication;
			}
			set
			{
				if (value != _poorCommunication)
				{
					var communicationStatus = CommunicationStatus;
					_poorCommunication = value;
					if (communicationStatus != CommunicationStatus)
						OnCommunicationStatusChanged();
				}
			}
		}
		/// <summary>
		/// Gets the firmware upgrading status.
		/// </summary>
		[Browsable(false)]
		public bool UpgradingFirmware
		{
			get
			{
				// Like Bootloader, the stored upgrade flag reads as false while the device is
				// offline.
				return _online && _upgradingFirmware;
			}
			set
			{
				if (value != _upgradingFirmware)
				{
					var communicationStatus = CommunicationStatus;
					_upgradingFirmware = value;
					if (communicationStatus != CommunicationStatus)
						OnCommunicationStatusChanged();
				}
			}
		}
		/// <summary>
		/// Gets the communication bypassed status.
		/// </summary>
		[Browsable(false)]
		public bool CommunicationBypassed
		{
			get
			{
				return _communicationBypassed;
			}
			set
			{
				if (value != _communicationBypassed)
				{
					var communicationStatus = CommunicationStatus;
					_communicationBypassed = value;
					if (communicationStatus != CommunicationStatus)
						OnCommunicationStatusChanged();
				}
			}
		}

		/// <summary>
		/// Derived devices override this; DeviceManager.NextRequest treats a null result as nothing
		/// to send and moves on to the next device.
		/// </summary>
		internal virtual MasterSlave GetRequest()
        {
			throw new NotImplementedException();
        }

		internal virtual void SetResponse(MasterSlave masterSlave)
		{
			try
			{
				// Any response clears the timeout skip counter before listeners are told.
				SkipRequestsAfterTimedOut = 0;
				if (ResponseReceived != null)
					ResponseReceived(this, this, masterSlave);
			}
			catch
			{
				throw;
			}
		}

		internal virtual void CommunicationTimedOut(MasterSlave masterSlave)
		{
			try
			{
				// Counter trace: at 0 a timeout sets it to 10; each further timeout lowers it by
				// one; when it reaches 0, the next timeout sets 10 again.
				if (SkipRequestsAfterTimedOut > 0)
					SkipRequestsAfterTimedOut--;
				else
					SkipRequestsAfterTimedOut = SKIP_REQUESTS_AFTER_TIMEOUT;
				if (ResponseTimedOut != null)
					ResponseTimedOut(this, this, masterSlave);
			}
			catch
			{
				throw;
			}
		}

		internal virtual void CommunicationError(MasterSlave masterSlave)
		{
			try
			{
				if (ResponseError != null)
					ResponseError(this, this, masterSlave);
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// Falls back to TimeSpan.Zero, with a logged warning when nobody handles the request or a
		/// logged exception when the handler throws.
		/// </summary>
		protected virtual TimeSpan OnLocalTimeOffsetRequest(DateTime? dateTime)
		{
			try
			{
				if (LocalTimeOffsetRequest != null)
				{
					return LocalTimeOffsetRequest(this, this, dateTime);
				}
				else
				{
					LogFile.AddWarning(MethodBase.GetCurrentMethod(), $"{ToString()} - local time offset request is not handled.");
					return TimeSpan.Zero;
				}
			}
			catch (Exception ex)
			{
				LogFile.AddException(MethodBase.GetCurrentMethod(), ex);
				return TimeSpan.Zero;
			}
		}

		protected virtual void OnDeviceDateTimeRead(DateTime dateTime)
		{
			try
			{
				DeviceDateTimeRead?.Invoke(this, this, dateTime);
			}
			catch (Exception ex)
			{
				LogFile.AddException(MethodBase.GetCurrentMethod(), ex);
			}
		}

		protected virtual void OnCommunicationStatusChanged()
		{
			try
			{
				CommunicationStatusChanged?.Invoke(this, this);
			}
			catch (Exception ex)
			{
				LogFile.AddException(MethodBase.GetCurrentMethod(), ex);
			}
		}

		protected virtual void OnEnforceRequest()
		{
			try
			{
				EnforceRequest?.Invoke(this, this);
			}
			catch (Exception ex)
			{
				LogFile.AddException(MethodBase.GetCurrentMethod(), ex);
			}
		}

		private bool _online = false;
		private bool _bootloader = false;
		private bool _poorCommunication = false;
		private bool _upgradingFirmware = false;
		private bool _communicationBypassed = false;
		/// <summary>
		/// Shared with derived classes, which read it alongside the timeout handling above.
		/// </summary>
		protected int SkipRequestsAfterTimedOut = 0;

		[Browsable(true), Category("Data"), Description("Object assigned to the device."), ]
		public object Tag { get; set; } = null;

		/// <summary>
		/// Gets the communication status.
		/// </summary>
		[Browsable(true), Category("Communication"), Description("Gets the communication status.")]
		public CommunicationStatus CommunicationStatus
		{
			// Bypass wins over everything, even offline; an online device then reports the first
			// set flag in the order upgrade, bootloader, poor communication. For example, an
			// online device that has both bootloader and poor communication set reports
			// Bootloader.
			get
			{
				if (CommunicationBypassed)
				{
					return CommunicationStatus.Bypassed;
				}
				else if (Online)
				{
					if (UpgradingFirmware)
					{
						return CommunicationStatus.UpgradingFirmware;
					}
					else if (Bootloader)
					{
						return CommunicationStatus.Bootloader;
					}
					else if (PoorCommunication)
					{
						return CommunicationStatus.Online_PoorCommunication;
					}
					else
					{
						return CommunicationStatus.Online;
					}
				}
				else
				{
					return CommunicationStatus.Offline;
				}
			}
		}

		public LogFile LogFile { get; set; } = null;

		/// <summary>
		/// Initializes a new instance of the <see cref="Device" /> class.
		/// </summary>
		/// <param name="logFile">Log file.</param>
		public Device(LogFile logFile)
		{
			LogFile = logFile;
		}
    }
}
