/*
 * Models one module of the access-control system: its controller, bus address, type, a dirty flag
 * and the raw Configuration bytes read back from the device. Most read-only properties decode
 * Configuration. Byte 0 selects the system family, and that family decides which fixed byte
 * offsets give the serial number, firmware, hardware type, licenses and card count. Editable
 * setters raise the shared _changed flag only when the value really differs. For key readers,
 * GetAPSKeyReaderActualPlainData builds the expected device image and ReaderConfigured compares it
 * with PlainData.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using APSminiPlus.FCK;

namespace VallaFen.Core
{
	/// <summary>
	/// Třída zapouzdřující informace o HW modulu v systému.
	/// </summary>
	public class IDModuleDefinition : RALLARIO.XmlLoadSave.XmlLoadSave, IComparable, IGSControls
	{
		#region Class Data Items

		private string _text="";
		private int _hwController;
		private int _hwAddress;
		private IDModuleType _flags;
		/// <summary>
		/// Starts true so a freshly built module counts as unsaved; every setter below may set it,
		/// and only the Changed property can clear it.
		/// </summary>
		private bool _changed=true;

		/// <summary>
		/// Held as given; this class neither creates nor inspects the collection.
		/// </summary>
		private IDSystemEventCollection _systemEvents;

		private DateTime _definitionUploaded;
		/// <summary>
		/// Like the other editable properties, assigning an equal value leaves _changed untouched.
		/// </summary>
		public DateTime DefinitionUploaded
		{
			get{return _definitionUploaded;}
			set
			{
				if (value!=_definitionUploaded)
				{
					_definitionUploaded=value;
					_changed=true;
				}
			}
		}

		private int _imagesCount; 
		public int ImagesCount
		{
			get{return _imagesCount;} 
			set 
			{
				if (value!=_imagesCount)
				{
					_imagesCount=value;
					_changed=true;
				}
			}
		}

		// Ukazatel na libovolnou hodnotu/objekt (pro různé druhy potřeba) - *hlavně pro NodeTag v Source TreeView a pod.
		private object _tag;

		// Typy nového hardware a softwaru od 3.4.0.0
		public enum IDModuleType
		{
			Unknown = 0,
			Controller = 1,
			Reader = 2,
			IOModule = 3,
			PowerSupplyUnit = 4,
			SoftwareModule = 5,
			IDSPartition = 6,
			KeyReader = 7,
			CRT571 = 8,
			Door = 9,
			GateModule = 10,
			RelayModule = 11,
			Siren = 12,
			SystemEvents = 13,
			UserEvents = 14,
			UserEventIO = 15,
			LocalOutputs = 16,
			RemoteOutputs = 17,
			RemotesCluster = 18
		}

		/// <summary>
		/// Unlike most setters here, assigning ColorSetting does not mark the module changed.
		/// </summary>
		private string _colorSetting = string.Empty;
		public string ColorSetting
		{
			get { return _colorSetting; }
			set { _colorSetting = value; }
		}

		/// <summary>
		/// DETEKOVANÉ HW, data vyčtená z HW
		/// Konfigurace modulu přečtena z HW viz konfigurační paměť.
		/// </summary>
		public byte[] Configuration = new byte[0];

		/// <summary>
		/// Builds a new one-element list on every read, a door control taking the controller and
		/// address cast to bytes, so edits to the returned list are not kept.
		/// </summary>
		public List<IGSControl> IGSControls
		{
			get
			{
				List<IGSControl> ioControls = new List<IGSControl>
				{
					new GSDoorControl((byte)_hwController, (byte)_hwAddress, _text)
				};
				return ioControls;
			}
		}

		/// <summary>
		/// Identifikuje typ systému
		/// </summary>
		public SystemTypes SystemType
		{
			get
			{
				// An empty array, which is the initial value before data is read, or an unlisted
				// code yields Unknown; every decoder below branches on this result.
				if (Configuration.Length > 0)
				{
				switch (Configuration[0])
				{
					case 0x00: return SystemTypes.APS400; 
					case 0x01: return SystemTypes.APSminiPlus; 
					case 0x02: return SystemTypes.APSKey;
					case 0x03: return SystemTypes.IssuingMachines;
					case 0x04: return SystemTypes.JA100;
					default: return SystemTypes.Unknown; 
				}
				}
				return SystemTypes.Unknown;
			}
		}

		/// <summary>
		/// Vrací 32 bitové sériové číslo
		/// </summary>
		public ulong SerialNumber
		{
			get
			{
				// Key readers report the EnteredSerialNumber value instead of anything from
				// Configuration.
				if (_flags == IDModuleType.KeyReader)
				{
					return _enteredSerialNumber;
				}
				// Bytes 4 to 7 are read as a UInt32 in the machine's byte order, which is
				// little-endian on usual platforms, so bytes 78 56 34 12 give 0x12345678; other
				// families report 0.
				switch (SystemType)
				{
					case SystemTypes.APS400:
						return BitConverter.ToUInt32(this.Configuration, 4);
					case SystemTypes.APSminiPlus:
						return BitConverter.ToUInt32(this.Configuration, 4);
					default:
						return 0;
				}
			}
		}

		/// <summary>
		/// Vrací 4 byty sériového čísla v hexadecimatech ve formátu: AA BB CC DD;
		/// </summary>
		public string SerialNumberString
		{
			get
			{
				// Stays "?" for families not handled below.
				string sn = "?";
				if (Flags == IDModuleType.KeyReader)
				{
					sn = this.SerialNumber.ToString("X8");
				}
				else
				{
					switch (this.SystemType)
				{
					case SystemTypes.APS400:
							// APS400 prints bytes 4 to 7 in stored order, followed by the decimal
							// value, so bytes 78 56 34 12 render as "78563412 (305419896)".
							sn = string.Format("{0}{1}{2}{3} ({4})", 
								this.Configuration[4].ToString("X2"), 
								this.Configuration[5].ToString("X2"),
								this.Configuration[6].ToString("X2"),
								this.Configuration[7].ToString("X2"), 
								this.SerialNumber.ToString());
						break;
					case SystemTypes.APSminiPlus:
							// X8 formats the numeric value, so the same bytes render as
							// "12345678", the reverse of the APS400 byte text.
							sn = this.SerialNumber.ToString("X8");
						break;
					case SystemTypes.APSKey:
							sn = this.SerialNumber.ToString("X8");
							break;
				}
				}
				return sn;
			}
		}

		/// <summary>
		/// Verze firmware - převedeno z prvních dvou byte konfigurace.
		/// </summary>
		public int FirmwareVersion
		{
			get
			{
				// Packs major byte 1 and minor byte 2 as major*256+minor, so bytes 5 and 8 give
				// 1288; at least three bytes are required, otherwise the result is 0.
				if (Configuration.Length > 2) return (int)(Configuration[1] * 256 + Configuration[2]);
				return 0;
			}
		}

		public string FirmwareVersionString
		{
			// Verze firmware 
			get
			{
				// The minor part is zero-padded to two digits, so bytes 5 and 8 show "5.08" and
				// bytes 5 and 12 show "5.12".
				if (Configuration.Length > 2) return ((int)(Configuration[1])).ToString() + "." + ((int)(Configuration[2])).ToString("00");
				return "N/A";
			}
		}

		public HardwareTypes HardwareType
		{
			get
			{
				// APS400 always maps to one fixed type, and APSminiPlus reads byte 3, using
				// Unknown for codes the enum lacks; other families stay NotSet.
				var hardwareType = HardwareTypes.NotSet;
				switch (this.SystemType)
				{
					case SystemTypes.APS400:
						hardwareType = HardwareTypes.MCA168;
						break;
					case SystemTypes.APSminiPlus:
                            if (Enum.IsDefined(typeof(HardwareTypes), (int)Configuration[3]))
								hardwareType = (HardwareTypes)Configuration[3];
							else
								hardwareType = HardwareTypes.Unknown;
							break;
				}
				return hardwareType;
			}
		}

		public HardwareSubTypes HardwareSubType
		{
			get
			{
				HardwareSubTypes hardwareSubType = 0;
				// A subtype exists only for firmware 1288 ("5.08") or later with at least 13
				// bytes; byte 3 becomes the high byte and byte 12 the low byte, so 0x92 and 0x01
				// give 0x9201.
				if (FirmwareVersion >= 1288 && Configuration.Length > 12)
				{
					int configVal = Configuration[3] * 256 + Configuration[12];
					// An unrecognised combination returns 0xFFFF when byte 12 is 255, otherwise 0.
					if (Enum.IsDefined(typeof(HardwareSubTypes), (HardwareSubTypes)configVal))
						return (HardwareSubTypes)configVal;
					else if (Configuration[12] == 255)
						return (HardwareSubTypes)0xFFFF;
					else
						return 0;
				}
				else
					return hardwareSubType;
			}
		}

		public bool IsTFEMAble
		{
			get
			{
				var isTFEMAble = false;
				// True only for APSminiPlus modules whose decoded HardwareType is one of the
				// listed values; HardwareType is decoded again for each comparison.
				if (this.SystemType == SystemTypes.APSminiPlus)
				{
					isTFEMAble = (this.HardwareType == HardwareTypes.DEM31 ||
						this.HardwareType == HardwareTypes.REF63 ||
						this.HardwareType == HardwareTypes.REM53 ||
						this.HardwareType == HardwareTypes.REM54 ||
						this.HardwareType == HardwareTypes.REM55 ||
						this.HardwareType == HardwareTypes.REM56 ||
						this.HardwareType == HardwareTypes.REM57 ||
						this.HardwareType == HardwareTypes.REM58 ||
						this.HardwareType == HardwareTypes.REM59 ||
						this.HardwareType == HardwareTypes.REM63 ||
						this.HardwareType == HardwareTypes.REM64 ||
						this.HardwareType == HardwareTypes.REM65 ||
						this.HardwareType == HardwareTypes.REM66 ||
						this.HardwareType == HardwareTypes.REM67 ||
						this.HardwareType == HardwareTypes.REM73 ||
						this.HardwareType == HardwareTypes.REM76 ||
						this.HardwareType == HardwareTypes.REM78 ||
						this.HardwareType == HardwareTypes.REM79 ||
						this.HardwareType == HardwareTypes.REM80 ||
						this.HardwareType == HardwareTypes.REM81);
				}
				return isTFEMAble;
			}
		}

		/// <summary>
		/// Informuje zda je systémová čtečka licenovaná nebo ne.
		/// </summary>
		public bool LicenseSystemReader
		{
			get
			{
				// Arrays shorter than 12 bytes always count as licensed. Otherwise only
				// APSminiPlus can qualify: firmware below 0x0601 (bytes 6 and 1, shown "6.01"), or
				// bit 0 of byte 13 set. Other families then return false.
				return this.Configuration.Length < 12 || // Pro kompatibilitu s chybějícím bytem u nejstarších firmwarů
					(SystemType == SystemTypes.APSminiPlus && (FirmwareVersion < 0x0601 || (FirmwareVersion >= 0x0601 && ((this.Configuration[13] & 1) == 1))));
			}
		}

		public string HardwareTypeString
		{
			get
			{
				try
				{
				string ht = "?";

					// APS400 names only the module at address 0. APSminiPlus needs at least 14
					// bytes and asks the device-info helper for a business name, built from
					// subtype, firmware, bytes 8, 9 and 13.
					switch (this.SystemType)
					{
						case SystemTypes.APS400:
							if (this.HWAddress == 0) ht = "MCA 168";
							break;
						case SystemTypes.APSminiPlus:
							if (Configuration.Length > 13)
								ht = APSminiPlus.FCK.DeviceInfo.DeviceInformationHelper(HardwareSubType, FirmwareVersion, Configuration[8], Configuration[9], Configuration[13]).BusinessName;
							else
								ht = "missing comnfiguration data";
							break;
					}

				return ht;
			}
				catch
				{
					throw;
				}
		}
		}

		public SoftwareLicenseTypes Licenses
		{
			get
			{
				// Each license is one bit in byte 8 or 9, but the families differ in layout and
				// sense. APS400 grants a license when its bit is clear, and only for address 0, so
				// byte 8 = 0xFE grants TA and no other byte-8 license.
				SoftwareLicenseTypes ln = SoftwareLicenseTypes.None;
				switch (SystemType)
				{
					case SystemTypes.APS400:
						if (HWAddress == 0)
						{
							ln |= ((Configuration[8] & 1) == 0 ? SoftwareLicenseTypes.TA : 0) |
								((Configuration[8] & 2) == 0 ? SoftwareLicenseTypes.VIS : 0) |
								((Configuration[8] & 4) == 0 ? SoftwareLicenseTypes.STUD : 0) |
								((Configuration[8] & 8) == 0 ? SoftwareLicenseTypes.OPN : 0) |
								((Configuration[8] & 16) == 0 ? SoftwareLicenseTypes.REC : 0) |
								((Configuration[8] & 32) == 0 ? SoftwareLicenseTypes.NDW : 0) |
								((Configuration[8] & 64) == 0 ? SoftwareLicenseTypes.GS : 0) |
								((Configuration[8] & 128) == 0 ? SoftwareLicenseTypes.ONLINE : 0) |
								((Configuration[9] & 1) == 0 ? SoftwareLicenseTypes.GT : 0) |
								((Configuration[9] & 2) == 0 ? SoftwareLicenseTypes.DV : 0) |
								((Configuration[9] & 4) == 0 ? SoftwareLicenseTypes.PM : 0) |
								((Configuration[9] & 8) == 0 ? SoftwareLicenseTypes.CR : 0) |
								((Configuration[9] &16) == 0 ? SoftwareLicenseTypes.EHS : 0)
								;
						}
						break;
					case SystemTypes.APSminiPlus:
						// APSminiPlus grants a license when its bit is set, so byte 8 = 0x09
						// grants MLE and NDW.
						ln |= ((Configuration[8] & 1) == 1 ? SoftwareLicenseTypes.MLE : 0) |
							((Configuration[8] & 2) == 2 ? SoftwareLicenseTypes.MLA : 0) |
							((Configuration[8] & 4) == 4 ? SoftwareLicenseTypes.MLC : 0) |
							((Configuration[8] & 8) == 8 ? SoftwareLicenseTypes.NDW : 0) |
							((Configuration[8] &16) == 16 ? SoftwareLicenseTypes.VIS : 0) | 
							((Configuration[8] &32) == 32 ? SoftwareLicenseTypes.STUD : 0) |
							((Configuration[8] &64) == 64 ? SoftwareLicenseTypes.OPN : 0) |
							((Configuration[8] &128) == 128 ? SoftwareLicenseTypes.GS : 0) |
							((Configuration[9] & 1) == 1 ? SoftwareLicenseTypes.GT : 0) |
							((Configuration[9] & 2) == 2 ? SoftwareLicenseTypes.DV : 0) |
							((Configuration[9] & 4) == 4 ? SoftwareLicenseTypes.ONLINE : 0) |
							((Configuration[9] & 8) == 8 ? SoftwareLicenseTypes.HiT : 0) |
							((Configuration[9] & 16) == 16 ? SoftwareLicenseTypes.HTP : 0) |
							((Configuration[9] & 32) == 32 ? SoftwareLicenseTypes.HEA : 0) |
							((Configuration[9] & 64) == 64 ? SoftwareLicenseTypes.PM : 0) |
							((Configuration[9] & 128) == 128 ? SoftwareLicenseTypes.CR : 0)
							;
						// EHS comes from bit 1 of byte 13 and, unlike the bits above, is granted
						// when that bit is clear; it is skipped when fewer than 14 bytes exist.
						if (Configuration.Length > 13 && (Configuration[13] & 2) == 0) ln |= SoftwareLicenseTypes.EHS;
						break;

				}
				return ln;
			}
		}
		public string LicensesString
		{
			get
			{
				string ln = string.Empty;

				// Every family is listed except an APSminiPlus without a licensed system reader,
				// which shows "-".
				if ((SystemType == SystemTypes.APSminiPlus && LicenseSystemReader) || SystemType != SystemTypes.APSminiPlus)
				{
					Array lnv = Enum.GetValues(typeof(SoftwareLicenseTypes));
					SoftwareLicenseTypes ls = this.Licenses;
					foreach (object l in lnv)
					{
						// A value is listed when all its bits are in the result; None is skipped,
						// and names follow the ascending value order of Enum.GetValues, joined
						// with ", ".
						if ((ls & ((SoftwareLicenseTypes)l)) == ((SoftwareLicenseTypes)l) && (((SoftwareLicenseTypes)l) != SoftwareLicenseTypes.None))
						{
							ln += (ln == string.Empty ? l.ToString() : ", " + l.ToString());
						}
					}
				}
				else
					ln = "-";
				return ln;

			}
		}

		/// <summary>
		/// Vrací počet karet pasujících na licenci modulu
		/// </summary>
		public int CardsCount
		{
			get
			{
				// Reads a 16-bit count with byte 10 low and byte 11 high, so 0x10 and 0x27 give
				// 10000; an unlicensed APSminiPlus and other families give 0.
				int cc=0;

				switch (SystemType)
				{
					case SystemTypes.APS400:
						cc= Configuration[10] + (Configuration[11] * 256);
						break;
					case SystemTypes.APSminiPlus:
						if (LicenseSystemReader)
							cc = Configuration[10] + (Configuration[11] * 256);
						else
							cc = 0;
						break;
				}

				return cc;
			}
		}

		/// <summary>
		/// Vrací textový řetězec pro vložení do ComboBoxu - obsahuje adresu a dvojtečku v případě, že je vetší jako 0 a text.
		/// </summary>
		public string ComboBoxString
		{
			get
			{
				// A negative address shows the text alone; otherwise the address is padded to two
				// digits, so address 3 with text "Gate" gives "03 - Gate".
				if (_hwAddress < 0) return _text;
				return string.Format("{0} - {1}", _hwAddress.ToString("00"), _text);
			}
		}

		// Flags2 mapping
		// bit 0 - unused (previous "Require IN card in ONLINE mode" flag)
		// bit 1 - require credit in ONLINE mode
		// bit 2 - use PIN in ONLINE mode
		// bit 3 - suspend permissions mode
		// bits 4-31 reserved for future use

		private int _flags2;
		public int Flags2
		{
			get {return _flags2;}
			set
			{
				if (_flags2!=value)
				{
					_flags2 = value;
					_changed = true;
				}
			}
		}

		/// <summary>
		/// Bit 1 (value 2) of Flags2. The setter goes through Flags2, so _changed is raised only if
		/// the bit actually flips.
		/// </summary>
		public bool RequireCreditInOnlineMode
		{
			get {return (Flags2 & 2) == 2;}
			set
			{
				if (value)
					Flags2 = Flags2 | 2; 
				else
					Flags2 = Flags2 & ~2;
			}
		}


		/// <summary>
		/// Bit 2 (value 4) of Flags2, handled the same way as RequireCreditInOnlineMode.
		/// </summary>
		public bool UsePINInOnlineMode
		{
			get {return (Flags2 & 4) == 4;}
			set
			{
				if (value)
					Flags2 = Flags2 | 4; 
				else
					Flags2 = Flags2 & ~4;
			}
		}

		/// <summary>
		/// Bit 3 (value 8) of Flags2, handled the same way as RequireCreditInOnlineMode.
		/// </summary>
		public bool SuspendPermissions
		{
			get {return (Flags2 & 8) == 8;}
			set
			{
				if (value)
					Flags2 = Flags2 | 8; 
				else
					Flags2 = Flags2 & ~8;
			}
		}

		/// <summary>
		/// These three defaults equal the values the five-argument constructor forwards.
		/// </summary>
		private int _suspendPermissionsAttemptsCount = 5;
		public int SuspendPermissionsAttemptsCount
		{
			get {return _suspendPermissionsAttemptsCount;}
			set
			{
				if (_suspendPermissionsAttemptsCount!=value)
				{
					_suspendPermissionsAttemptsCount = value;
					_changed = true;
				}
			}
		}

		private int _suspendPermissionsInterval = 300;
		public int SuspendPermissionsInterval
		{
			get {return _suspendPermissionsInterval;}
			set
			{
				if (_suspendPermissionsInterval!=value)
				{
					_suspendPermissionsInterval = value;
					_changed = true;
				}
			}
		}

		private int _suspendPermissionsDuration = 3600;
		public int SuspendPermissionsDuration
		{
			get {return _suspendPermissionsDuration;}
			set
			{
				if (_suspendPermissionsDuration!=value)
				{
					_suspendPermissionsDuration = value;
					_changed = true;
				}
			}
		}

		/// <summary>
		/// Sequential List Order
		/// </summary>
		private int _poradi; 
		public int Poradi
		{
			get{return _poradi;}
			set
			{
				if (value!=_poradi)
				{
					_poradi=value;
					_changed=true;
				}
			}
		}

		private byte _permanentReleaseSchedule;
		/// <summary>
		/// Permanent release schedule Index
		/// </summary>
		public byte PermanentReleaseSchedule
		{
			get{return _permanentReleaseSchedule;}
			set
			{
				if (value!=_permanentReleaseSchedule)
				{
					_permanentReleaseSchedule=value;
					_changed=true;
				}
			}
		}

		private bool _permanentReleaseSetting;
		/// <summary>
		/// Permanent release Lock or Unlock
		/// </summary>
		public bool PermanentReleaseSetting
		{
			get{return _permanentReleaseSetting;}
			set
			{
				if (value!=_permanentReleaseSetting)
				{
					_permanentReleaseSetting=value;
					_changed=true;
				}
			}
		}

		private byte _doorLockReleaseTime = 5;
		/// <summary>
		/// Door lock release time
		/// </summary>
		public byte DoorLockReleaseTime
		{
			get{return _doorLockReleaseTime;}
			set
			{
				if (value!=_doorLockReleaseTime)
				{
					_doorLockReleaseTime=value;
					_changed=true;
				}
			}
		}


		private bool _officeFunctionEnable;
		/// <summary>
		/// Enable office
		/// </summary>
		public bool OfficeFunctionEnable
		{
			get{return _officeFunctionEnable;}
			set 
			{
				if (value!=_officeFunctionEnable)
				{
					_officeFunctionEnable=value;
					_changed=true;
				}
			}
		}

		private bool _beeperFunctionEnable;
		/// <summary>
		/// Enable beeper
		/// </summary>
		public bool BeeperFunctionEnable
		{
			get{return _beeperFunctionEnable;}
			set 
			{
				if (value!=_beeperFunctionEnable)
				{
					_beeperFunctionEnable=value;
					_changed=true;
				}
			}
		}

		/// <summary>
		/// For key readers this value is SerialNumber and is packed into the reader image.
		/// </summary>
		private uint _enteredSerialNumber;
		public uint EnteredSerialNumber
		{
			get{return _enteredSerialNumber;}
			set
			{
				if (value!=_enteredSerialNumber)
				{
					_enteredSerialNumber=value;
					_changed=true;
				}
			}
		}

		/// <summary>
		/// Always eight upper-case hex digits with leading zeros, so 0xAB12 gives "0000AB12";
		/// GetAPSKeyReaderActualPlainData slices this fixed-length text.
		/// </summary>
		[RALLARIO.XmlLoadSave.XmlSerializable]
		public string EnteredSerialNumberString
		{
			get
			{
				return _enteredSerialNumber.ToString("X8");
			}
		}

		/// <summary>
		/// The stored key-reader image that ReaderConfigured compares; assigning it does not raise
		/// _changed.
		/// </summary>
		byte[] _plainData;
		public byte[] PlainData
		{
			get{return _plainData;}
			set{_plainData=value;}
		}


		public byte[] GetAPSKeyReaderActualPlainData(IDSystemProperties properties,IDTimePlanCollection plans, IDHolidayCollection holidays, IDModuleDefinition.IDOfflineAccess offlineAccess)
		{
			// Builds the image in a fixed order: release time, four serial bytes, flag byte,
			// controller byte, office byte, two system properties, offline rights, time plans,
			// holidays. Any change to this order changes what ReaderConfigured compares against.
			ArrayList data = new ArrayList();
			data.Add(this.DoorLockReleaseTime);
			byte[] sn = new byte[4];
			// Hex pairs are taken left to right, so the most significant byte comes first:
			// 0x12345678 gives 12 34 56 78.
			sn[0] = Byte.Parse(this.EnteredSerialNumberString.Substring(0,2),System.Globalization.NumberStyles.HexNumber);
			sn[1] = Byte.Parse(this.EnteredSerialNumberString.Substring(2,2),System.Globalization.NumberStyles.HexNumber);
			sn[2] = Byte.Parse(this.EnteredSerialNumberString.Substring(4,2),System.Globalization.NumberStyles.HexNumber);
			sn[3] = Byte.Parse(this.EnteredSerialNumberString.Substring(6,2),System.Globalization.NumberStyles.HexNumber);
			data.AddRange(sn);
			// Bit 0 set means the beeper is disabled, and bit 3 is set when APSKeySELC is false;
			// both are inverted relative to the property names.
			byte flags=(byte)(this.BeeperFunctionEnable?0x00:0x01);
			if (!properties.APSKeySELC)
			{
				flags |= 0x08;
			}
			data.Add(flags);
			data.Add((byte)(this.HWController));
			// Also inverted: 0 when the office function is enabled, 1 when it is disabled.
			data.Add((byte)(this.OfficeFunctionEnable?0x00:0x01));
			data.Add(properties.APSKeyCommLockTime);
			data.Add(properties.APSKeyOfficeCardTimeout);
			data.AddRange(offlineAccess.Rights);
			data.AddRange(plans.GetPlainData());
			data.AddRange(holidays.GetPlainData());
			// Every element must be a boxed byte, hence the casts; a boxed value of another type
			// makes ToArray throw InvalidCastException.
			return (byte[])data.ToArray(typeof(byte));
		}

		public bool ReaderConfigured(IDSystemProperties properties, IDTimePlanCollection timeplans,IDHolidayCollection holidays, IDModuleDefinition.IDOfflineAccess offlineAccess)
		{
			// Only key readers are checked; every other module type counts as configured.
			if (_flags == IDModuleDefinition.IDModuleType.KeyReader)
			{
				// The comparison is element by element, so a PlainData that was never set (null)
				// reports not configured.
				if (!StructuralComparisons.StructuralEqualityComparer.Equals(this.PlainData, this.GetAPSKeyReaderActualPlainData(properties, timeplans, holidays, offlineAccess)))
				{
					return false;
				}
			}
			return true;
		}

		#endregion

		#region Class Member Functions

		/// <summary>
		/// Offline access profile holding a 128-byte rights table and door settings. Its own
		/// _changed flag starts false, unlike the outer class.
		/// </summary>
		public class IDOfflineAccess : RALLARIO.XmlLoadSave.XmlLoadSave, IComparable
		{
			public static string rsErrorNoCompareOfflineAccess = "Porovnání lze provést jen mezi instancemi třídy 'IDOfflineAccess'.";

			public IDOfflineAccess()
			{
				for (int i=0;i<128;i++)
				{
					this._rights[i]=0x00;
				}
			}
			private int _systemId = 1;
			private byte _moduleId = 1;
			private byte[] _rights = new byte[128];
			private byte _doorLockReleaseTime = 5;
			private bool _beeperEnabled = true;
			private bool _officeEnabled = false;
			private string _SN=string.Empty;
			private byte _permanentReleaseScheduleIndex =0;
			private bool _permanentReleaseLockAndUnlock = false;
			private bool _changed=false;
			private string _name = string.Empty;
			/// <summary>
			/// Stores the given rights array by reference without checking its length, although the
			/// indexer and RightsDictionary work with indices 0 to 127.
			/// </summary>
			public IDOfflineAccess(int systemID,string name,byte moduleID,byte[] rights, byte doorLockReleaseTime, bool beeperEnabled, bool officeEnabled, string sN, byte permanentReleaseScheduleIndex, bool permanentReleaseLockAndUnlock)
			{
				this._systemId= systemID;
				this._name=name;
				this._moduleId=moduleID;
				this._rights=rights;
				this._doorLockReleaseTime = doorLockReleaseTime;
				this._beeperEnabled = beeperEnabled;
				this._officeEnabled = officeEnabled;
				this._SN = sN;
				this._permanentReleaseScheduleIndex = permanentReleaseScheduleIndex;
				this._permanentReleaseLockAndUnlock = permanentReleaseLockAndUnlock;
			}

			[RALLARIO.XmlLoadSave.XmlSerializable]
			public byte PermanentReleaseScheduleIndex
			{
				get{return this._permanentReleaseScheduleIndex;}
				set 
				{
					if (this._permanentReleaseScheduleIndex != value)
					{
						this._permanentReleaseScheduleIndex = value;
						this._changed=true;
					}
				}
			}

			[RALLARIO.XmlLoadSave.XmlSerializable]
			public bool PermanentReleaseLockAndUnlock
			{
				get{return this._permanentReleaseLockAndUnlock;}
				set 
				{
					if (this._permanentReleaseLockAndUnlock != value)
					{
						this._permanentReleaseLockAndUnlock = value;
						this._changed=true;
					}
				}
			}

			[RALLARIO.XmlLoadSave.XmlSerializable]
			public byte DoorLockReleaseTime
			{
				get{return this._doorLockReleaseTime;}
				set 
				{
					if (this._doorLockReleaseTime != value)
					{
						this._doorLockReleaseTime = value;
						this._changed=true;
					}
				}
			}

			[RALLARIO.XmlLoadSave.XmlSerializable]
			public bool BeeperEnabled
			{
				get{return this._beeperEnabled;}
				set 
				{
					if (this._beeperEnabled != value)
					{
						this._beeperEnabled = value;
						this._changed=true;
					}
				}
			}

			[RALLARIO.XmlLoadSave.XmlSerializable]
			public bool OfficeEnabled
			{
				get{return this._officeEnabled;}
				set 
				{
					if (this._officeEnabled != value)
					{
						this._officeEnabled = value;
						this._changed=true;
					}
				}
			}

			[RALLARIO.XmlLoadSave.XmlSerializable]
			public string SN
			{
				get{return this._SN;}
				set 
				{
					if (this._SN != value)
					{
						this._SN = value;
						this._changed=true;
					}
				}
			}

			/// <summary>
			/// Raises _changed only when the byte differs; an index outside the array throws.
			/// </summary>
			public byte this[int Index]
			{
				get{return this._rights[Index];}
				set 
				{
					if (this._rights[Index] != value)
					{
						this._rights[Index] = value;
						this._changed=true;
					}
				}
			}
			[RALLARIO.XmlLoadSave.XmlSerializable]
			public string Name
			{
				get{return this._name;}
				set 
				{
					if (this._name != value)
					{
						this._name = value;
						this._changed=true;
					}
				}
			}

            [RALLARIO.XmlLoadSave.XmlSerializable]
            public byte ModuleID
			{
				get{return this._moduleId;}
				set
				{
					if (this._moduleId != value)
					{
						this._moduleId = value;
						this._changed=true;
					}
				}
			}

			[RALLARIO.XmlLoadSave.XmlSerializable]
			public int SystemID
			{
				get{return this._systemId;}
				set
				{
					if (this._systemId != value)
					{
						this._systemId = value;
						this._changed=true;
					}
				}
			}

			public bool Changed
			{
				get{return this._changed;}
				set{this._changed=value;}
			}
			
			public byte[] Rights
			{
				get{return this._rights;}
			}

			/// <summary>
			/// The getter snapshots all 128 entries keyed 0 to 127. The setter writes only the keys
			/// present, leaving the rest unchanged, and goes through the indexer, so real changes
			/// mark the profile changed.
			/// </summary>
			[RALLARIO.XmlLoadSave.XmlSerializable]
			public Dictionary<byte, byte> RightsDictionary
			{
				get
				{
					Dictionary<byte, byte> result = new Dictionary<byte, byte>();
					for (byte i = 0; i < 128; i++)
					{
						result.Add(i, this[i]);
					}
					return result;
				}
				set
				{
					foreach (KeyValuePair<byte, byte> entry in value)
					{
						this[entry.Key] = entry.Value;
					}
				}
			}

			public override string ToString()
			{
				return String.Format("{0} - {1}", _moduleId.ToString("000"), this._name);
			}

			public int CompareTo(object value)
			{
				return Compare(this,value);
			}

			/// <summary>
			/// Orders by SystemID, then ModuleID, then Name, then rights bytes; an argument that is
			/// not an IDOfflineAccess throws ArgumentException naming that parameter.
			/// </summary>
			public int Compare(object x, object y)
			{
				if (!(x is IDOfflineAccess))
				{
					throw new ArgumentException(rsErrorNoCompareOfflineAccess,"x");
				}
				if (!(y is IDOfflineAccess))
				{
					throw new ArgumentException(rsErrorNoCompareOfflineAccess,"y");
				}
				int result=(x as IDOfflineAccess).SystemID - (y as IDOfflineAccess).SystemID;
				if (result!=0)
				{
					return result;
				}
				result=(x as IDOfflineAccess).ModuleID - (y as IDOfflineAccess).ModuleID;
				if (result!=0)
				{
					return result;
				}
				result = string.Compare((x as IDOfflineAccess).Name,(y as IDOfflineAccess).Name);
				if (result!=0)
				{
					return result;
				}
				// The first differing rights byte decides, so 5 against 3 returns 2; the loop runs
				// over the length of x's rights.
				for (int i=0;i<(x as IDOfflineAccess).Rights.Length;i++)
				{
					result = (x as IDOfflineAccess).Rights[i] - (y as  IDOfflineAccess).Rights[i];
					if (result != 0)
					{
						return result;
					}
				}
				return 0;
			}
		}

		#endregion

		#region Class Constructors and Destructors

		public IDModuleDefinition()
		{
		}

		/// <summary>
		/// Leaves Flags2 at 0 and the suspend settings at their field defaults; _changed stays
		/// true.
		/// </summary>
		public IDModuleDefinition(int hwAddress, int hwController, string text, IDModuleType flags)
		{
			_hwController=hwController;
			_hwAddress=hwAddress;
			_text=text;
			_flags=flags;
		}

		/// <summary>
		/// Forwards 5, 300 and 3600 as the suspend attempt count, interval and duration.
		/// </summary>
		public IDModuleDefinition(int hwAddress, int hwController, string text, IDModuleType flags, int flags2) 
			: this(hwAddress, hwController, text, flags, flags2, 5, 300, 3600)
		{
		}

		public IDModuleDefinition(int hwAddress, int hwController, string text, IDModuleType flags, int flags2, int suspendPermissionsAttemptsCount, int suspendPermissionsInterval, int suspendPermissionsDuration)
		{
			_hwController=hwController;
			_hwAddress=hwAddress;
			_text=text;
			_flags=flags;
			_flags2 = flags2;
			_suspendPermissionsAttemptsCount = suspendPermissionsAttemptsCount;
			_suspendPermissionsInterval = suspendPermissionsInterval;
			_suspendPermissionsDuration = suspendPermissionsDuration;
		}

		#endregion

		#region Class Property Definitions

		public int HWController
		{
			get {return _hwController;}
			set {if (_hwController!=value) {_hwController=value;_changed=true;}}
		}

		public string Text
		{
			get {return _text;}
			set {if (_text!=value) {_text=value;_changed=true;}}
		}

		/// <summary>
		/// Same format as ComboBoxString, but without the special case for negative addresses.
		/// </summary>
		public string AddressAndName
		{
			get {return this._hwAddress.ToString("00") + " - " + this._text;}
		}

		public IDModuleType Flags
		{
			get {return _flags;}
			set {if (_flags!=value) {_flags=value;_changed=true;}}
		}

		public int HWAddress
		{
			get {return _hwAddress;}
			set {if (_hwAddress!=value) {_hwAddress=value;_changed=true;}}
		}

		/// <summary>
		/// The only member that can clear the dirty flag, for example after a save.
		/// </summary>
		public bool Changed
		{
			get {return _changed;}
			set {_changed=value;}
		}

		public object Tag
		{
			get{return _tag;}
			set{_tag=value;}
		}

		public IDSystemEventCollection SystemEvents
		{
			get{return _systemEvents;}
			set{_systemEvents=value;}
		}

		#endregion

		#region Class Helper Functions

		public override string ToString()
		{
			return _text;
		}

		/// <summary>
		/// Orders by controller, then address, weighting the controller difference by 256:
		/// controller 1 address 3 against controller 1 address 7 gives -4, and controller 2 address
		/// 0 against controller 1 address 200 gives 56.
		/// </summary>
		public int CompareTo(Object obj)
		{
			return ((this.HWController-(obj as IDModuleDefinition).HWController) *256)+(this.HWAddress - ((IDModuleDefinition)obj).HWAddress);
		}

		/// <summary>
		/// Test both HardwareSubType and FirmwareVersion before calling this function
		/// </summary>
		/// <param name="hardwareSubType"></param>
		/// <returns></returns>
		public static bool IsWgdOrAbaV12(HardwareSubTypes hardwareSubType)
		{
			switch (hardwareSubType)
			{
				case (HardwareSubTypes)0x9200:
				case (HardwareSubTypes)0x9300:
				case (HardwareSubTypes)0x9400:
				case (HardwareSubTypes)0x9201:
				case (HardwareSubTypes)0x9301:
				case (HardwareSubTypes)0x9401:
				case (HardwareSubTypes)0x2E00:
				case (HardwareSubTypes)0x2F00:
				case (HardwareSubTypes)0x3000:
				case (HardwareSubTypes)0x2E01:
				case (HardwareSubTypes)0x2F01:
				case (HardwareSubTypes)0x3001:
					return true;
				default:
					return false;
			}
		}

		/// <summary>
		/// Test both HardwareSubType and FirmwareVersion before calling this function
		/// </summary>
		/// <param name="hardwareSubType"></param>
		/// <returns></returns>
		public static bool IsWgdOrAbaV24(HardwareSubTypes hardwareSubType)
		{
			switch (hardwareSubType)
			{
				case (HardwareSubTypes)0xF600:
				case (HardwareSubTypes)0xF700:
				case (HardwareSubTypes)0xF800:
				case (HardwareSubTypes)0xF601:
				case (HardwareSubTypes)0xF701:
				case (HardwareSubTypes)0xF801:
				case (HardwareSubTypes)0x0600:
				case (HardwareSubTypes)0x0700:
				case (HardwareSubTypes)0x0800:
				case (HardwareSubTypes)0x0601:
				case (HardwareSubTypes)0x0701:
				case (HardwareSubTypes)0x0801:
					return true;
				default:
					return false;
			}
		}
		#endregion
	}
}
