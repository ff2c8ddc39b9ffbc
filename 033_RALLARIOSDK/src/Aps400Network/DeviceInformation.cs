/*
 * Derives readable device names and decodes factory and firmware identity from configuration
 * bytes. FactoryData and FirmwareData each own a fixed array of ConfigurationByte entries. Their
 * properties decode hardware type, serial number, production date, licence and firmware version
 * from fixed indexes into those arrays. GetDeviceName takes both objects: for REM77 and REM82MF
 * hardware it builds the name from the underscore-separated parts of the HardwareSubType enum name
 * plus the available readers. For all other hardware, GetOldDeviceName chooses a format by
 * firmware version. IdReadEventArgs carries one identifier read from a device, stamped with the
 * UTC time of its creation.
 */
using System;
using System.ComponentModel;

namespace RALLARIO.SDK.Aps400Network
{
    public class DeviceInformation
    {
        /// <summary>
        /// Takes the high byte of the subtype code as the hardware type. For example, subtype
        /// 0x4B12 yields type byte 0x4B, which is returned as a HardwareType only if that value is
        /// defined, and as Unknown otherwise.
        /// </summary>
        public static HardwareType FromSubType(HardwareSubType hardwareSubType)
        {
            byte typeByte = (byte) (((int) hardwareSubType & 0xFF00) / 256);
            return !Enum.IsDefined(typeof (HardwareType), typeByte) ? HardwareType.Unknown : (HardwareType) typeByte;
        }

        /// <summary>
        /// True only for subtypes whose high byte maps to REM77 or REM82MF. Those take the
        /// subtype-name scheme in GetDeviceName; all others go to GetOldDeviceName.
        /// </summary>
        private static bool KnownFrom2020_11(HardwareSubType hardwareSubType)
        {
            HardwareType hardwareType = DeviceInformation.FromSubType(hardwareSubType);
            return hardwareType == HardwareType.REM77 || hardwareType == HardwareType.REM82MF;
        }

        /// <summary>
        /// Marks the two MX door subtypes, whose names come from GetNotGenericName instead of being
        /// built from enum name parts.
        /// </summary>
        public static bool IsNotGenericName(HardwareSubType hardwareSubType)
        {
            return hardwareSubType == HardwareSubType.MXDoorControlSingle || hardwareSubType == HardwareSubType.MXDoorRelayControl;
        }

        /// <summary>
        /// Returns fixed names for the two subtypes that IsNotGenericName accepts, and "???" for
        /// any other.
        /// </summary>
        public static string GetNotGenericName(HardwareSubType hardwareSubType)
        {
            switch (hardwareSubType)
            {
                case HardwareSubType.MXDoorControlSingle:
                    return "MX Door Control Single (APS 400)";
                case HardwareSubType.MXDoorRelayControl:
                    return "MX Door Relay Control (APS 400)";
                default:
                    return "???";
            }
        }

        /// <summary>
        /// Builds the display name; firmwareData is read only when the hardware type is neither
        /// REM77 nor REM82MF. Any exception is rethrown unchanged by the catch, including the
        /// ArgumentException for a badly formed subtype name and any Substring range error.
        /// </summary>
        public static string GetDeviceName(
          FactoryData factoryData,
          FirmwareData firmwareData)
        {
            try
            {
                if (DeviceInformation.KnownFrom2020_11(factoryData.HardwareSubType))
                {
                    string deviceName = string.Empty;
                    // Splits the enum member name on underscores. A name such as REM77MF_1_2 gives
                    // the parts REM77MF, 1 and 2; a name without exactly three parts throws below.
                    string[] parts = factoryData.HardwareSubType.ToString().Split("_".ToCharArray());
                    // Checked before the part count, so the MX door subtypes get their fixed names
                    // whatever their enum names look like.
                    if (DeviceInformation.IsNotGenericName(factoryData.HardwareSubType))
                        return DeviceInformation.GetNotGenericName(factoryData.HardwareSubType);
                    if (parts.Length != 3)
                        throw new ArgumentException("Invalid hadware subtype format (\"" + factoryData.HardwareSubType.ToString() + "\").");
                    string model = parts[0];
                    byte number = 0;
                    // Drops a trailing MF, ignoring case, so REM77MF becomes REM77. If parts[0] is
                    // shorter than two characters, Substring throws.
                    if (string.Compare(model.Substring(model.Length - 2, 2), "MF", true) == 0)
                        model = model.Substring(0, model.Length - 2);
                    // Characters 3 and 4 of the model must parse as a byte, so REM77 gives 77. The
                    // model needs at least five characters, or Substring throws even for Basic. A
                    // failed parse is allowed only for Basic, which keeps number 0 and prints
                    // "00".
                    if (!byte.TryParse(model.Substring(3, 2), out number) && factoryData.HardwareSubType != HardwareSubType.Basic)
                        throw new ArgumentException("Invalid hadware subtype format (\"" + factoryData.HardwareSubType.ToString() + "\").");
                    // The prefix is N plus the first three model characters, so REM gives NREM;
                    // Unknown__ gets "???" instead.
                    string prefix = factoryData.HardwareSubType != HardwareSubType.Unknown__ ? "N" + model.Substring(0, 3) : "???";
                    // An empty parts[2], or the text "xxxxx", drops the second version part; if
                    // parts[1] is also empty, the version is dropped entirely. So REM77MF_1_2
                    // gives "NREM 77 1.2", REM77MF_1_xxxxx gives "NREM 77 1" and REM77MF__ gives
                    // "NREM 77". With only parts[1] empty, the name ends in a space, ".", then
                    // parts[2].
                    deviceName = string.IsNullOrEmpty(parts[1]) && (string.IsNullOrEmpty(parts[2]) || parts[2] == "xxxxx") ? prefix + " " + number.ToString("00") : (string.IsNullOrEmpty(parts[2]) || parts[2] == "xxxxx" ? prefix + " " + number.ToString("00") + " " + parts[1] : prefix + " " + number.ToString("00") + " " + parts[1] + "." + parts[2]);
                    // Reader availability comes from the subtype code, with 0 as the second
                    // argument. The suffix depends only on which of the two results is true.
                    bool has125kHz = RALLARIO.SDK.ApsCommon.FactoryDataHelper.Reader125kHzAvailable((int)factoryData.HardwareSubType, 0);
                    bool has1356MHz = RALLARIO.SDK.ApsCommon.FactoryDataHelper.Reader1356MHzAvailable((int)factoryData.HardwareSubType, 0);
                    // has1356MHz alone adds -MF. has125kHz alone adds -EM with the MLC licence or
                    // -RALLARIO without it. Both or neither add nothing.
                    if (has1356MHz && !has125kHz)
                        deviceName += "-MF";
                    else if (!has1356MHz && has125kHz)
                        deviceName = !factoryData.LicenseMLC ? deviceName + "-RALLARIO" : deviceName + "-EM";
                    return deviceName;
                }
                return DeviceInformation.GetOldDeviceName(factoryData, firmwareData);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Naming for every hardware type other than REM77 and REM82MF. Firmware below 582
        /// (FW_VERSION_2_70) uses only the HardwareType name. From 582 the subtype name parts are
        /// parsed when the firmware version allows it and the name has three parts; otherwise the
        /// HardwareType name is used. A hardware-dependent suffix follows in the 582-and-up branch.
        /// </summary>
        private static string GetOldDeviceName(FactoryData factoryData, FirmwareData firmwareData)
        {
            string deviceName = string.Empty;
            if (firmwareData.FirmwareVersion >= 582U)
            {
                string model = string.Empty;
                string version = string.Empty;
                string modelNumber = string.Empty;
                string[] parts = factoryData.HardwareSubType.ToString().Split("_".ToCharArray());
                // Under FirmwareVersion's major*256+minor rule, 1288 is major 5 minor 8 and 2 is
                // major 0 minor 2; either lets the subtype name parts be used.
                if ((firmwareData.FirmwareVersion >= 1288U || firmwareData.FirmwareVersion == 2U) && parts.Length == 3)
                {
                    // Basic and NotSet__ keep parts[0] unchanged, with no space inserted.
                    if (factoryData.HardwareSubType == HardwareSubType.Basic || factoryData.HardwareSubType == HardwareSubType.NotSet__)
                    {
                        model = parts[0];
                    }
                    else
                    {
                        // IO22 splits after two characters, so a part IO22 gives "IO 22".
                        if (factoryData.HardwareType == HardwareType.IO22)
                        {
                            modelNumber = parts[0].Substring(2, parts[0].Length - 2);
                            model = parts[0].Substring(0, 2) + " " + modelNumber;
                        }
                        else if (factoryData.HardwareType == HardwareType.REM66MF || factoryData.HardwareType == HardwareType.REM67MF || (factoryData.HardwareType == HardwareType.REM80MF || factoryData.HardwareType == HardwareType.REM82MF) || factoryData.HardwareType == HardwareType.REM58MF)
                        {
                            // MF hardware drops the first three and the last two characters to get
                            // the number, so REM80MF gives "REM 80". parts[0] needs at least five
                            // characters.
                            modelNumber = parts[0].Substring(3, parts[0].Length - 5);
                            model = parts[0].Substring(0, 3) + " " + modelNumber;
                        }
                        else if (ApsCommon.FactoryDataHelper.IsWgdOrAbaV24((byte)factoryData.HardwareType))
                        {
                            // WGD and ABA V24 types drop the last three characters as well as the
                            // first three. A part such as WGD46V24 gives "WGD 46"; parts[0] needs
                            // at least six characters.
                            modelNumber = parts[0].Substring(3, parts[0].Length - 6);
                            model = parts[0].Substring(0, 3) + " " + modelNumber;
                        }
                        else
                        {
                            // Any other type puts a space after three characters, so REM64 gives
                            // "REM 64".
                            modelNumber = parts[0].Substring(3, parts[0].Length - 3);
                            model = parts[0].Substring(0, 3) + " " + modelNumber;
                        }
                    }
                    // parts[1] and parts[2] form " 1.2". An empty parts[1] with a non-empty
                    // parts[2] yields ".2" with no leading space, and two empty parts add nothing.
                    if (parts[1] != string.Empty)
                        version = " " + parts[1];
                    if (parts[2] != string.Empty)
                        version = version + "." + parts[2];
                }
                else
                    model = factoryData.HardwareType.ToString();
                // Combines N, model and version, for example "NREM 80 2.1" before the suffix.
                deviceName = "N" + model + version;
                // Appends a suffix by hardware type; types not listed get none.
                switch (factoryData.HardwareType)
                {
                    case HardwareType.REM53:
                    case HardwareType.REM54:
                    case HardwareType.REM55:
                    case HardwareType.REM56:
                    case HardwareType.REM57:
                    case HardwareType.REM58:
                    case HardwareType.REM59:
                    case HardwareType.REM63:
                    case HardwareType.REM64:
                    case HardwareType.REM65:
                    case HardwareType.REM66:
                    case HardwareType.REM67:
                    case HardwareType.REM73:
                    case HardwareType.REM76:
                    case HardwareType.REM78:
                    case HardwareType.REM79:
                    case HardwareType.REM80:
                    case HardwareType.REM81:
                    case HardwareType.DEM31:
                        // With the MLC licence the suffix is "-EM"; without it, "-RALLARIO".
                        deviceName += factoryData.LicenseMLC ? "-EM" : "-RALLARIO";
                        break;
                    case HardwareType.REM58MF:
                    case HardwareType.REM66MF:
                    case HardwareType.REM67MF:
                    case HardwareType.REM80MF:
                    case HardwareType.REM82MF:
                        // MF types always get -1356, whatever the licence.
                        deviceName += "-1356";
                        break;
                    case HardwareType.RRF12:
                        // From firmware 582 onward, RRF12 without MLC gets -RF; the branch for
                        // older firmware below gives it -RALLARIO.
                        deviceName += factoryData.LicenseMLC ? "-ENK" : "-RF";
                        break;
                    case HardwareType.WGD46:
                    case HardwareType.WGD46XT:
                    case HardwareType.WGD46Lift:
                    case HardwareType.WGD46V24:
                    case HardwareType.WGD46XTV24:
                    case HardwareType.WGD46LiftV24:
                    case HardwareType.ABA46:
                    case HardwareType.ABA46XT:
                    case HardwareType.ABA46Lift:
                    case HardwareType.ABA46V24:
                    case HardwareType.ABA46XTV24:
                    case HardwareType.ABA46LiftV24:
                        // Among the WGD and ABA types, only those that IsWgdOrAbaV12 accepts get "
                        // 12V".
                        if (ApsCommon.FactoryDataHelper.IsWgdOrAbaV12((byte)factoryData.HardwareType))
                            deviceName += " 12V";
                        break;
                }
            }
            else
            {
                // For firmware below 582 there is no subtype parsing, just N plus the HardwareType
                // name.
                deviceName = "N" + factoryData.HardwareType.ToString();
                // This list leaves out REM57, REM65, REM66 and REM67. On firmware below 582 those
                // types get no suffix, while the 582-and-up branch gives them one.
                if (factoryData.HardwareType == HardwareType.REM53 || factoryData.HardwareType == HardwareType.REM54 || factoryData.HardwareType == HardwareType.REM55 || factoryData.HardwareType == HardwareType.REM56 || factoryData.HardwareType == HardwareType.REM58 || factoryData.HardwareType == HardwareType.REM59 || factoryData.HardwareType == HardwareType.REM63 || factoryData.HardwareType == HardwareType.REM64 || factoryData.HardwareType == HardwareType.REM73 || factoryData.HardwareType == HardwareType.REM76 || factoryData.HardwareType == HardwareType.REM78 || factoryData.HardwareType == HardwareType.REM79 || factoryData.HardwareType == HardwareType.REM80 || factoryData.HardwareType == HardwareType.REM81 || factoryData.HardwareType == HardwareType.DEM31)
                    deviceName += factoryData.LicenseMLC ? "-EM" : "-RALLARIO";
                if (factoryData.HardwareType == HardwareType.RRF12)
                    deviceName += factoryData.LicenseMLC ? "-ENK" : "-RALLARIO";
            }
            return deviceName;
        }
    }

        public class Status
        {
        }

        /// <summary>
        /// Ten factory configuration bytes and the values decoded from them. Every property reads
        /// ConfigurationBytes by index on each call, so a changed byte shows up at once.
        /// </summary>
        public class FactoryData
        {
            [Description("True if the FactoryData was read from the device.")]
            [Category("Status")]
            public bool Read
            {
                get
                {
                    foreach (RALLARIO.SDK.ApsCommon.ConfigurationByte configurationByte in this.ConfigurationBytes)
                    {
                        if (!configurationByte.Read)
                            return false;
                    }
                    return true;
                }
                // Assigning any value, true included, clears every byte's Read flag, so the getter
                // returns false afterwards.
                set
                {
                    foreach (RALLARIO.SDK.ApsCommon.ConfigurationByte configurationByte in this.ConfigurationBytes)
                        configurationByte.Read = false;
                }
            }

            [Browsable(false)]
            public byte HardwareTypeMajor
            {
                get => this.ConfigurationBytes[0].Value;
                set => this.ConfigurationBytes[0].Value = value;
            }

            [Browsable(false)]
            public byte HardwareTypeMinor
            {
                get => this.ConfigurationBytes[1].Value;
                set => this.ConfigurationBytes[1].Value = value;
            }

            [Category("General")]
            [Description("Hardware type.")]
            public HardwareType HardwareType => Enum.IsDefined(typeof(HardwareType), (object)this.HardwareTypeMajor) ? (HardwareType)this.HardwareTypeMajor : HardwareType.Unknown;

            /// <summary>
            /// Combines major and minor as major*256+minor, so 0x4B and 0x12 give 0x4B12. A
            /// combination that is not defined reports Unknown__.
            /// </summary>
            [Category("General")]
            [Description("Hardware subtype.")]
            public HardwareSubType HardwareSubType => Enum.IsDefined(typeof(HardwareSubType), (object)((int)this.HardwareTypeMajor * 256 + (int)this.HardwareTypeMinor)) ? (HardwareSubType)((int)this.HardwareTypeMajor * 256 + (int)this.HardwareTypeMinor) : HardwareSubType.Unknown__;

            [Category("General")]
            [Description("Device serial number.")]
            public string SerialNumber
            {
                get
                {
                    string serialNumber = string.Empty;
                    // Renders bytes 2 to 5 in array order as eight upper-case hex digits, so 12 34
                    // 56 78 gives "12345678".
                    for (int index = 2; index < 6; ++index)
                        serialNumber += this.ConfigurationBytes[index].Value.ToString("X2");
                    return serialNumber;
                }
            }

            /// <summary>
            /// Reverses bytes 2 to 5 before BitConverter, so on a little-endian host the number
            /// matches the SerialNumber hex text: 0x12345678 for the same bytes.
            /// </summary>
            [Browsable(false)]
            public uint SerialNumberAsUInt => BitConverter.ToUInt32(new byte[4]
            {
        this.ConfigurationBytes[5].Value,
        this.ConfigurationBytes[4].Value,
        this.ConfigurationBytes[3].Value,
        this.ConfigurationBytes[2].Value
            }, 0);

            /// <summary>
            /// The year is byte 6 plus 2000. A month byte outside 1 to 12, or a day not in that
            /// month, throws ArgumentOutOfRangeException; for bytes of 0xFF that happens, while
            /// ProductionDateAsString does not throw.
            /// </summary>
            [Category("General")]
            [Description("Device production date.")]
            public DateTime ProductionDate => new DateTime((int)this.ConfigurationBytes[6].Value + 2000, (int)this.ConfigurationBytes[7].Value, (int)this.ConfigurationBytes[8].Value);

            /// <summary>
            /// Tests bit 2 (mask 4) of byte 9, so 0x06 reads true and 0x03 false. This value
            /// chooses between the -EM and -RALLARIO suffixes, and for RRF12 the -ENK suffix, in
            /// the device names.
            /// </summary>
            [Category("General")]
            [Description("License MLC.")]
            public bool LicenseMLC => ((int)this.ConfigurationBytes[9].Value & 4) == 4;

            /// <summary>
            /// Returns "N/A" only when the year, month and day bytes are each 0 or 255. Otherwise
            /// it gives the year plus 2000, the month and the day, unpadded and slash-separated,
            /// with no validation.
            /// </summary>
            public string ProductionDateAsString => (this.ConfigurationBytes[6].Value > (byte)0 && this.ConfigurationBytes[6].Value < byte.MaxValue || this.ConfigurationBytes[7].Value > (byte)0 && this.ConfigurationBytes[7].Value < byte.MaxValue || this.ConfigurationBytes[8].Value > (byte)0 && this.ConfigurationBytes[8].Value < byte.MaxValue ? string.Format("{0}/{1}/{2}", (object)((int)this.ConfigurationBytes[6].Value + 2000), (object)this.ConfigurationBytes[7].Value, (object)this.ConfigurationBytes[8].Value) : "N/A").ToString();

            public string LicenseInfo => this.LicenseMLC ? "MLC" : "-";

            /// <summary>
            /// The properties rely on this index order: 0 and 1 hardware type, 2 to 5 serial
            /// number, 6 to 8 production date, 9 licence. Reordering the entries changes every
            /// decoded value.
            /// </summary>
            [Browsable(false)]
            public RALLARIO.SDK.ApsCommon.ConfigurationByte[] ConfigurationBytes { get; } = new RALLARIO.SDK.ApsCommon.ConfigurationByte[10]
            {
            new RALLARIO.SDK.ApsCommon.ConfigurationByte((byte) 11, "Hardware type major", (byte) 2, (byte) 70, true),
            new RALLARIO.SDK.ApsCommon.ConfigurationByte((byte) 28, "Hardware type minor", (byte) 2, (byte) 70, true),
            new RALLARIO.SDK.ApsCommon.ConfigurationByte((byte) 1, "Serial number [0]", (byte) 2, (byte) 70, true),
            new RALLARIO.SDK.ApsCommon.ConfigurationByte((byte) 2, "Serial number [1]", (byte) 2, (byte) 70, true),
            new RALLARIO.SDK.ApsCommon.ConfigurationByte((byte) 3, "Serial number [2]", (byte) 2, (byte) 70, true),
            new RALLARIO.SDK.ApsCommon.ConfigurationByte((byte) 4, "Serial number [3]", (byte) 2, (byte) 70, true),
            new RALLARIO.SDK.ApsCommon.ConfigurationByte((byte) 5, "Production year", (byte) 2, (byte) 70, true),
            new RALLARIO.SDK.ApsCommon.ConfigurationByte((byte) 6, "Production month", (byte) 2, (byte) 70, true),
            new RALLARIO.SDK.ApsCommon.ConfigurationByte((byte) 7, "Production day", (byte) 2, (byte) 70, true),
            new RALLARIO.SDK.ApsCommon.ConfigurationByte((byte) 12, "License 1", (byte) 2, (byte) 70, true)
            };
        }

        /// <summary>
        /// Five firmware configuration bytes. The FW_VERSION constants are FirmwareVersion values
        /// (major*256+minor), so FW_VERSION_2_70 is 2*256+70 = 582.
        /// </summary>
        public class FirmwareData
        {
            public const int FW_VERSION_2_65 = 577;
            public const int FW_VERSION_2_70 = 582;
            public const int FW_VERSION_2_78 = 590;
            public const int FW_VERSION_2_79 = 591;
            public const int FW_VERSION_2_80 = 592;
            public const int FW_VERSION_2_81 = 593;
            public const int FW_VERSION_2_82 = 594;
            public const int FW_VERSION_2_84 = 596;
            public const int FW_VERSION_3_00 = 768;

            public byte FirmwareVersionMajor
            {
                get => this.ConfigurationBytes[0].Value;
                set => this.ConfigurationBytes[0].Value = value;
            }

            public byte FirmwareVersionMinor
            {
                get => this.ConfigurationBytes[1].Value;
                set => this.ConfigurationBytes[1].Value = value;
            }

            /// <summary>
            /// Major 2 and minor 70 give 582, the value GetOldDeviceName compares against.
            /// </summary>
            public uint FirmwareVersion => (uint)((int)this.FirmwareVersionMajor * 256 + (int)this.FirmwareVersionMinor);

            /// <summary>
            /// From 768 (major 3) the build number is appended, so major 3, minor 5, build 1234
            /// gives "3.05.1234". Earlier versions give major.minor with a two-digit minor, such as
            /// "2.70".
            /// </summary>
            public string FirmwareVersionString => (this.FirmwareVersion >= 768U ? string.Format("{0}.{1}.{2}", (object)this.FirmwareVersionMajor.ToString(), (object)this.FirmwareVersionMinor.ToString("00"), (object)this.BuildNumber) : this.FirmwareVersionMajor.ToString() + "." + this.FirmwareVersionMinor.ToString("00")).ToString();

            /// <summary>
            /// Byte 3 is the low byte and byte 4 the high byte, so 0xD2 and 0x04 give 1234.
            /// </summary>
            public uint BuildNumber => (uint)this.ConfigurationBytes[3].Value + (uint)((int)this.ConfigurationBytes[4].Value * 256);

            /// <summary>
            /// True only when all five bytes, including the build bytes, report Read.
            /// </summary>
            public bool Read
            {
                get
                {
                    foreach (RALLARIO.SDK.ApsCommon.ConfigurationByte configurationByte in this.ConfigurationBytes)
                    {
                        if (!configurationByte.Read)
                            return false;
                    }
                    return true;
                }
            }

            public RALLARIO.SDK.ApsCommon.ConfigurationByte[] ConfigurationBytes { get; } = new RALLARIO.SDK.ApsCommon.ConfigurationByte[5]
            {
            new RALLARIO.SDK.ApsCommon.ConfigurationByte((byte) 0, "Firmware version major", (byte) 2, (byte) 60, true),
            new RALLARIO.SDK.ApsCommon.ConfigurationByte((byte) 1, "Firmware version minor", (byte) 2, (byte) 60, true),
            new RALLARIO.SDK.ApsCommon.ConfigurationByte((byte) 2, "Id firmware (obsolette)", (byte) 2, (byte) 60, true),
            new RALLARIO.SDK.ApsCommon.ConfigurationByte((byte) 3, "Build number Lo", (byte) 3, (byte) 0, true),
            new RALLARIO.SDK.ApsCommon.ConfigurationByte((byte) 4, "Build number Hi", (byte) 3, (byte) 0, true)
            };

            public override string ToString() => "firmware version = " + this.FirmwareVersionString;
        }

        /// <summary>
        /// Data for one identifier read. Time is set to UtcNow when the object is constructed and
        /// has no setter.
        /// </summary>
        public class IdReadEventArgs
        {
            public ulong Id { get; set; } = 0;

            public IdReadType IdReadType { get; set; } = IdReadType.Unknown;

            public ushort Pin { get; set; } = 0;

            public byte KeyCode { get; set; } = 0;

            public DateTime Time { get; } = DateTime.UtcNow;

            public ApsDevice400Network Device { get; set; } = null;

            public object Tag { get; set; } = null;

            public IdReadEventArgs()
            {
            }

            public IdReadEventArgs(ApsDevice400Network device)
              : this()
            {
                this.Device = device;
            }

            /// <summary>
            /// The shorter overloads chain to this constructor, and each fixes IdReadType according
            /// to which extra value it takes.
            /// </summary>
            public IdReadEventArgs(ApsDevice400Network device, ulong id, ushort pin, byte keyCode, IdReadType idReadType)
              : this(device)
            {
                this.Id = id;
                this.Pin = pin;
                this.KeyCode = keyCode;
                this.IdReadType = idReadType;
            }

            public IdReadEventArgs(ApsDevice400Network device, ulong id)
              : this(device, id, (ushort)0, (byte)0, IdReadType.Card)
            {
            }

            /// <summary>
            /// A constant int third argument that fits a byte binds to the keyCode overload below,
            /// giving AccessCode, because byte converts to ushort but not back. Cast a literal PIN
            /// to ushort to get CardWithAccessCode.
            /// </summary>
            public IdReadEventArgs(ApsDevice400Network device, ulong id, ushort pin)
              : this(device, id, pin, (byte)0, IdReadType.CardWithAccessCode)
            {
            }

            public IdReadEventArgs(ApsDevice400Network device, ulong id, byte keyCode)
              : this(device, id, (ushort)0, keyCode, IdReadType.AccessCode)
            {
            }

            /// <summary>
            /// Prints Id as 16 hex digits and Time in the current culture's default format.
            /// </summary>
            public override string ToString() => string.Format("time = {0}, id = {1}, pin = {2}, key code = {3}, type = {4}", (object)this.Time.ToString(), (object)this.Id.ToString("X16"), (object)this.Pin, (object)this.KeyCode, (object)this.IdReadType);
        }

}
