/*
 * Holds a device's factory configuration as a fixed table of configuration bytes and derives
 * readable facts from it: hardware type and subtype, serial number, license flags and which
 * peripherals the hardware supports. Every derived property reads the shared ConfigurationBytes
 * array by position, so the index of each entry is part of the contract between the table and its
 * readers. Peripheral properties return null until every byte reports Read, and then pass the
 * computed HardwareSubType to a matching availability check. Static helpers work from a hardware
 * type, subtype or firmware version alone: cards memory size, the old-hardware test and mapping
 * between types and subtypes.
 */
using RALLARIO.SDK.ApsCommon;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace RALLARIO.SDK.ApsMiniPlus
{
    public partial class FactoryData
    {
        /// <summary>
        /// Positions are fixed and used directly below: 0 and 1 form the hardware type, 2 is
        /// hardware info, 3 to 6 are the serial number bytes, and 7 to 9 hold license bits.
        /// Reordering or inserting entries silently changes every property that indexes this array.
        /// </summary>
        [Browsable(false)]
        public ConfigurationByte[] ConfigurationBytes { get; } = new ConfigurationByte[]{
            new ConfigurationByte(0x0D, "Hardware type major", 0x04, 0x00, true),
            new ConfigurationByte(0x27, "Hardware type minor", 0x05, 0x08, true),
            new ConfigurationByte(0xFF, "Hardware info", 0x05, 0x00, true),
            new ConfigurationByte(0x06, "Serial number [0]", 0x04, 0x00, true),
            new ConfigurationByte(0x07, "Serial number [1]", 0x04, 0x00, true),
            new ConfigurationByte(0x08, "Serial number [2]", 0x04, 0x00, true),
            new ConfigurationByte(0x09, "Serial number [3]", 0x04, 0x00, true),
            new ConfigurationByte(0x0B, "License 1", 0x04, 0x00, true),
            new ConfigurationByte(0x26, "License 2", 0x05, 0x08, true),
            new ConfigurationByte(0x4E, "License 3", 0x06, 0x01, true),
            new ConfigurationByte(0x66, "License 4", 0x07, 0x02, false),
        };

        [Browsable(false)]
        public byte HardwareTypeMajor
        {
            // Reads and writes go straight to entry 0, so setting this changes HardwareType and
            // HardwareSubType at once.
            get
            {
                return ConfigurationBytes[0].Value;
            }
            // Assigns only the value; whether this affects the entry's Read flag depends on
            // ConfigurationByte.
            set
            {
                ConfigurationBytes[0].Value = value;
            }
        }

        [Browsable(false)]
        public byte HardwareTypeMinor
        {
            // Entry 1 is the low byte of the combined subtype key used by HardwareSubType.
            get
            {
                return ConfigurationBytes[1].Value;
            }
            set
            {
                ConfigurationBytes[1].Value = value;
            }
        }

        [Category("General")]
        [Description("Hardware type.")]
        public HardwareType HardwareType
        {
            // Falls back to HardwareType.Unknown when the stored major byte has no matching enum
            // member, so callers never get an undefined enum value.
            get
            {
                return Enum.IsDefined(typeof(HardwareType), HardwareTypeMajor) ? (HardwareType)HardwareTypeMajor : HardwareType.Unknown;
            }
        }

        [Category("General")]
        [Description("Hardware subtype.")]
        public HardwareSubType HardwareSubType
        {
            // The subtype key puts the major byte in the high byte and the minor byte in the low
            // byte. For example, major 5 and minor 3 give 5 * 0x100 + 3 = 0x0503; if that value is
            // not a HardwareSubType member, Unknown__ is returned.
            get
            {
                return Enum.IsDefined(typeof(HardwareSubType), HardwareTypeMajor * 0x100 + HardwareTypeMinor) ? (HardwareSubType)(HardwareTypeMajor * 0x100 + HardwareTypeMinor) : HardwareSubType.Unknown__;
            }
        }

        [Category("General")]
        [Description("Device serial number.")]
        public string SerialNumber
        {
            get
            {
                // Concatenates entries 3 to 6 in order, each as two uppercase hex digits, so the
                // result is always eight characters. For example, bytes 0x01, 0x2A, 0x00, 0xFF
                // give "012A00FF".
                string sn = string.Empty;
                for (int i = 3; i < 7; i++)
                    sn += ConfigurationBytes[i].Value.ToString("X2");
                return sn;
            }
        }

        [Browsable(false)]
        public uint SerialNumberAsUInt
        {
            get
            {
                // The bytes are passed in reverse order. On a little-endian platform, entry 3
                // becomes the most significant byte, so bytes 0x01, 0x2A, 0x00, 0xFF yield
                // 0x012A00FF, matching the hex string from SerialNumber.
                return BitConverter.ToUInt32(new byte[] { ConfigurationBytes[6].Value, ConfigurationBytes[5].Value, ConfigurationBytes[4].Value, ConfigurationBytes[3].Value }, 0);
            }
        }

        [Category("General")]
        [Description("Device is \"old hardware\".")]
        public static bool IsOldHardware(HardwareType hardwareType)
        {
            // A plain membership test against a fixed set of hardware types; any type not listed,
            // including Unknown, returns false.
            return hardwareType == HardwareType.RRF12 ||
                hardwareType == HardwareType.IO22 ||
                hardwareType == HardwareType.DEM31 ||
                hardwareType == HardwareType.RIF32 ||
                hardwareType == HardwareType.WGD46 ||
                hardwareType == HardwareType.WGD46V24 ||
                hardwareType == HardwareType.WGD46XT ||
                hardwareType == HardwareType.WGD46XTV24 ||
                hardwareType == HardwareType.WGD46Lift ||
                hardwareType == HardwareType.WGD46LiftV24 ||
                hardwareType == HardwareType.ABA46 ||
                hardwareType == HardwareType.ABA46V24 ||
                hardwareType == HardwareType.ABA46XT ||
                hardwareType == HardwareType.ABA46XTV24 ||
                hardwareType == HardwareType.ABA46Lift ||
                hardwareType == HardwareType.ABA46LiftV24 ||
                hardwareType == HardwareType.REM53 ||
                hardwareType == HardwareType.REM54 ||
                hardwareType == HardwareType.REM55 ||
                hardwareType == HardwareType.REM56 ||
                hardwareType == HardwareType.REM57 ||
                hardwareType == HardwareType.REM58 ||
                hardwareType == HardwareType.REM59 ||
                hardwareType == HardwareType.REM63 ||
                hardwareType == HardwareType.REM64 ||
                hardwareType == HardwareType.REM65 ||
                hardwareType == HardwareType.REM66 ||
                hardwareType == HardwareType.REM67 ||
                hardwareType == HardwareType.REM73 ||
                hardwareType == HardwareType.REM80 ||
                hardwareType == HardwareType.REM81 ||
                hardwareType == HardwareType.REM76 ||
                hardwareType == HardwareType.REM78 ||
                hardwareType == HardwareType.REM79 ||
                hardwareType == HardwareType.REF63 ||
                hardwareType == HardwareType.REM66MF ||
                hardwareType == HardwareType.REM67MF ||
                hardwareType == HardwareType.REM80MF ||
                hardwareType == HardwareType.CON211 ||
                hardwareType == HardwareType.KER222 ||
                hardwareType == HardwareType.RIF232 ||
                hardwareType == HardwareType.TESTER;
        }
 
        [Category("Licenses")]
        [Description("Device has license MLE.")]
        public bool LicenseMLE
        {
            get
            {
                // Entry 7 carries eight license flags, one per bit from bit 0 (MLE) to bit 7 (GS).
                // A flag is true when its bit is set.
                return (ConfigurationBytes[7].Value & (1 << 0)) == (1 << 0);
            }
        }

        [Category("Licenses")]
        [Description("Device has license MLA.")]
        public bool LicenseMLA
        {
            get
            {
                return (ConfigurationBytes[7].Value & (1 << 1)) == (1 << 1);
            }
        }

        [Category("Licenses")]
        [Description("Device has license MLC.")]
        public bool LicenseMLC
        {
            get
            {
                return (ConfigurationBytes[7].Value & (1 << 2)) == (1 << 2);
            }
        }

        [Category("Licenses")]
        [Description("Device has license NDW.")]
        public bool LicenseNDW
        {
            get
            {
                return (ConfigurationBytes[7].Value & (1 << 3)) == (1 << 3);
            }
        }

        [Category("Licenses")]
        [Description("Device has license VIS.")]
        public bool LicenseVIS
        {
            get
            {
                return (ConfigurationBytes[7].Value & (1 << 4)) == (1 << 4);
            }
        }

        [Category("Licenses")]
        [Description("Device has license STUD.")]
        public bool LicenseSTUD
        {
            get
            {
                return (ConfigurationBytes[7].Value & (1 << 5)) == (1 << 5);
            }
        }

        [Category("Licenses")]
        [Description("Device has license OPN.")]
        public bool LicenseOPN
        {
            get
            {
                return (ConfigurationBytes[7].Value & (1 << 6)) == (1 << 6);
            }
        }

        [Category("Licenses")]
        [Description("Device has license GS.")]
        public bool LicenseGS
        {
            get
            {
                return (ConfigurationBytes[7].Value & (1 << 7)) == (1 << 7);
            }
        }

        [Category("Licenses")]
        [Description("Device has license GT.")]
        public bool LicenseGT
        {
            get
            {
                // Entry 8 carries the next eight flags, bit 0 (GT) through bit 7 (CR), tested the
                // same way as entry 7.
                return (ConfigurationBytes[8].Value & (1 << 0)) == (1 << 0);
            }
        }

        [Category("Licenses")]
        [Description("Device has license DV.")]
        public bool LicenseDV
        {
            get
            {
                return (ConfigurationBytes[8].Value & (1 << 1)) == (1 << 1);
            }
        }

        [Category("Licenses")]
        [Description("Device has license ONLINE.")]
        public bool LicenseONLINE
        {
            get
            {
                return (ConfigurationBytes[8].Value & (1 << 2)) == (1 << 2);
            }
        }

        [Category("Licenses")]
        [Description("Device has license HiT.")]
        public bool LicenseHiT
        {
            get
            {
                return (ConfigurationBytes[8].Value & (1 << 3)) == (1 << 3);
            }
        }

        [Category("Licenses")]
        [Description("Device has license HTP.")]
        public bool LicenseHTP
        {
            get
            {
                return (ConfigurationBytes[8].Value & (1 << 4)) == (1 << 4);
            }
        }

        [Category("Licenses")]
        [Description("Device has license HEA.")]
        public bool LicenseHEA
        {
            get
            {
                return (ConfigurationBytes[8].Value & (1 << 5)) == (1 << 5);
            }
        }

        [Category("Licenses")]
        [Description("Device has license PM.")]
        public bool LicensePM
        {
            get
            {
                return (ConfigurationBytes[8].Value & (1 << 6)) == (1 << 6);
            }
        }

        [Category("Licenses")]
        [Description("Device has license CR.")]
        public bool LicenseCR
        {
            get
            {
                return (ConfigurationBytes[8].Value & (1 << 7)) == (1 << 7);
            }
        }

        [Category("Licenses")]
        [Description("Device has license SystemReader.")]
        [Browsable(false)]
        public bool LicenseSystemReader
        {
            get
            {
                // Bit 0 of entry 9. GetCardsMemorySize takes this flag as its licenseSystemReader
                // argument when a caller supplies it.
                return (ConfigurationBytes[9].Value & (1 << 0)) == (1 << 0);
            }
        }

        [Category("Licenses")]
        [Description("Device has license EHS.")]
        public bool LicenseEHS
        {
            get
            {
                // Unlike every other license bit, this one is inverted: EHS counts as present when
                // bit 1 of entry 9 is clear, so a zero byte reports EHS as licensed.
                return (ConfigurationBytes[9].Value & (1 << 1)) == 0 ;
            }
        }

        [Category("Licenses")]
        [Description("Device has license SystemReader.")]
        [Browsable(false)]
        public bool License4
        {
            get
            {
                // Reads the same bit as LicenseSystemReader, so the two properties always agree.
                return (ConfigurationBytes[9].Value & (1 << 0)) == (1 << 0);
            }
        }

        [Browsable(false)]
        public Dictionary<string, bool> Licenses
        {
            get
            {
                // Builds a new dictionary on every access, so changes to the caller's copy do not
                // persist. LicenseONLINE appears under the key "MLO", and LicenseSystemReader is
                // not included. LicenseInfo and GetLicenseInfoForCloud both iterate this
                // dictionary.
                return new Dictionary<string, bool>()
                {
                    { "MLE", LicenseMLE },
                    { "MLA", LicenseMLA },
                    { "MLC", LicenseMLC },
                    { "NDW", LicenseNDW },
                    { "VIS", LicenseVIS },
                    { "STUD", LicenseSTUD },
                    { "OPN", LicenseOPN },
                    { "GS", LicenseGS },
                    { "GT", LicenseGT },
                    { "DV", LicenseDV },
                    { "MLO", LicenseONLINE },
                    { "HiT", LicenseHiT },
                    { "HTP", LicenseHTP },
                    { "HEA", LicenseHEA },
                    { "PM", LicensePM },
                    { "CR", LicenseCR },
                    { "EHS", LicenseEHS },
                };
            }
        }

        [Category("Licenses")]
        [Description("Licenses information.")]
        public string LicenseInfo
        {
            get
            {
                // Produces text such as "MLE = True, MLA = False, …" in dictionary insertion
                // order.
                string licenses = string.Empty;
                foreach (var license in Licenses)
                {
                    licenses += string.Format("{0} = {1}, ", license.Key, license.Value);
                }
                // Strips the trailing ", " left by the loop. This relies on Licenses never being
                // empty; with zero entries, Remove would be called with a negative index.
                return licenses.Remove(licenses.Length - 2, 2);
            }
        }

        [Browsable(false)]
        public Dictionary<string, bool> LicensesForCloud
        {
            get
            {
                // Uses a different naming scheme and a smaller set than Licenses: GS, GT and CR
                // become MGS, MGT and MCR, HiT becomes HIT, and NDW, STUD, OPN, DV and PM are
                // omitted.
                return new Dictionary<string, bool>()
                {
                    { "MLE", LicenseMLE },
                    { "MLA", LicenseMLA },
                    { "MLC", LicenseMLC },
                    { "VIS", LicenseVIS },
                    { "MGS", LicenseGS },
                    { "MGT", LicenseGT },
                    { "MLO", LicenseONLINE },
                    { "HIT", LicenseHiT },
                    { "HTP", LicenseHTP },
                    { "HEA", LicenseHEA },
                    { "MCR", LicenseCR },
                    { "EHS", LicenseEHS },
                };
            }
        }

        /// <summary>
        /// Returns the keys of granted licenses as a comma-separated string, taking keys from
        /// Licenses, so names match LicenseInfo (for example "HiT" and "GS").
        /// </summary>
        public string GetLicenseInfoForCloud(uint firmwareVersion)
        {
            string licenses = string.Empty;
            foreach (var license in Licenses)
            {
                if (license.Value)
                {
                    // EHS is reported only when firmwareVersion is greater than 1537. With MLE and
                    // EHS both granted, version 1537 gives "MLE" and version 1538 gives "MLE,EHS".
                    if (license.Key == "EHS")
                    {
                        if (firmwareVersion > 1536 + 1)
                        {
                            licenses += license.Key + ",";
                        }
                    }
                    else
                    {
                        licenses += license.Key + ",";
                    }
                }
            }
            // The guard returns an empty string unchanged when no license is granted, so Remove
            // never receives a negative index.
            return licenses.Length > 0 ? licenses.Remove(licenses.Length - 1, 1) : licenses;
        }

        [Category("Peripheries")]
        [Description("Device has 125 kHz reader.")]
        public bool? Has125kHzReader
        {
            get
            {
                // Returns null instead of a guess while any configuration byte is still unread,
                // because HardwareSubType would be derived from stale or default bytes. Every
                // peripheral property below follows this pattern.
                return this.Read ? Reader125kHzAvailable(this.HardwareSubType, 0x00) : (bool?)null;
            }
        }

        [Category("Peripheries")]
        [Description("Device has 13.56 MHz reader.")]
        public bool? Has1356MHzReader
        {
            get
            {
                return this.Read ? Reader1356MHzAvailable(this.HardwareSubType, 0x00) : (bool?)null;
            }
        }

        [Category("Peripheries")]
        [Description("Device has 13.56 MHz reader.")]
        public bool? Has433MHzReader
        {
            get
            {
                return this.Read ? Reader433MHzAvailable(this.HardwareSubType) : (bool?)null;
            }
        }

        [Category("Peripheries")]
        [Description("Device has Aperion interface.")]
        public bool? HasAperioInterface
        {
            get
            {
                return this.Read ? AperioInterfaceAvailable(this.HardwareSubType) : (bool?)null;
            }
        }

        [Category("Peripheries")]
        [Description("Device has keypad (or kepad can be connected).")]
        public bool? HasKeypad
        {
            get
            {
                return this.Read ? KeypadAvailable(this.HardwareSubType, 0x00) : (bool?)null;
            }
        }

        [Category("Peripheries")]
        [Description("Device can control WIO 22.")]
        public bool? CanConnectWIO22
        {
            get
            {
                return this.Read ? WIO22ConnectionAvailable(this.HardwareSubType) : (bool?)null;
            }
        }

        [Category("Peripheries")]
        [Description("Device can connect entry reader.")]
        public bool? CanConnectEntryReader(byte zeroBasedAddressIndex)
        {
            // The only peripheral query that takes an argument. The zero-based address index is
            // passed unchanged to the availability check together with the current subtype.
            return this.Read ? EntryReaderConnectionAvailable(this.HardwareSubType, zeroBasedAddressIndex) : (bool?)null;
        }

        [Category("Peripheries")]
        [Description("Device support advanced function.")]
        public bool? SupportsAdvancedFunction
        {
            get
            {
                return this.Read ? AdvancedFunctionAvailable(this.HardwareSubType) : (bool?)null;
            }
        }

        [Category("Peripheries")]
        [Description("Device has input 2.")]
        public bool? HasInput1
        {
            get
            {
                // Asks the input 1 check, although its Description attribute reads "input 2".
                return this.Read ? Input1Available(this.HardwareSubType) : (bool?)null;
            }
        }

        [Category("Peripheries")]
        [Description("Device has input 2.")]
        public bool? HasInput2
        {
            get
            {
                return this.Read ? Input2Available(this.HardwareSubType) : (bool?)null;
            }
        }

        [Category("Peripheries")]
        [Description("Device has input 3.")]
        public bool? HasInput3
        {
            get
            {
                return this.Read ? Input3Available(this.HardwareSubType) : (bool?)null;
            }
        }

        [Category("Peripheries")]
        [Description("Device has output 3.")]
        public bool? HasOutput3
        {
            get
            {
                return this.Read ? Output3Available(this.HardwareSubType) : (bool?)null;
            }
        }

        [Category("Peripheries")]
        [Description("Device has blanking filter option on output 1.")]
        public bool? HasBlankingFilterOnOoutput1
        {
            get
            {
                return this.Read ? Output1BlankingFilterAvailable(this.HardwareSubType) : (bool?)null;
            }
        }

        [Category("Peripheries")]
        [Description("Device has blanking filter option on output 1.")]
        public bool? HasBlankingFilterOnOoutput2
        {
            get
            {
                // Asks the output 2 check, although its Description attribute names output 1.
                return this.Read ? Output2BlankingFilterAvailable(this.HardwareSubType) : (bool?)null;
            }
        }

        [Category("Status")]
        [Description("True if the FactoryData was read from the device.")]
        public bool Read
        {
            get
            {
                // True only when every entry's Read flag is set, so one unread byte makes all
                // peripheral properties return null.
                foreach (var cb in ConfigurationBytes)
                    if (!cb.Read) return false;
                return true;
            }
            set
            {
                // Any assignment, including true, clears every entry's Read flag; the assigned
                // value is ignored. After this, Read stays false until each byte is marked read
                // again.
                foreach (var cb in ConfigurationBytes)
                    cb.Read = false;
            }
        }

        public MemoryConfiguration GetMemoryConfiguration(FirmwareData firmwareData)
        {
            // Firmware below 0x500 always uses IDOnly32K, whatever the stored bytes contain. A
            // null firmwareData makes this line throw.
            if (firmwareData.FirmwareVersion < 0x500)
            {
                return MemoryConfiguration.IDOnly32K;
            }
            else
            {
                // For newer firmware, bit 0 of entry 3 chooses the layout: set gives
                // IDAndFlags32K, clear gives IDAndFlags64K. Entry 3 is also the first serial
                // number byte.
                if ((ConfigurationBytes[0x03].Value & 0x01) == 0x01)
                    return MemoryConfiguration.IDAndFlags32K;
                else
                    return MemoryConfiguration.IDAndFlags64K;
            }
        }

        /// <summary>
        /// Checks run in a fixed order, and the first match decides. The zero-capacity cases come
        /// first, so they override every rule after them. For example, REM67 with firmware 1600 and
        /// no system reader license returns 0, not 10000.
        /// </summary>
        public static uint GetCardsMemorySize(HardwareType hardwareType, int firmwareVersion, bool licenseSystemReader)
        {
            if (hardwareType == HardwareType.Unknown ||
                hardwareType == HardwareType.NotSet ||
                hardwareType == HardwareType.KER222 ||
                hardwareType == HardwareType.IO22 ||
                (firmwareVersion > 1536 && licenseSystemReader == false))
            {
                // Zero means no card storage. This is returned for unknown or unset types, KER222
                // and IO22, and for any firmware above 1536 when the system reader license is
                // absent.
                return 0;
            }
            else
            {
                if (hardwareType == HardwareType.ABA46Lift ||
                    hardwareType == HardwareType.ABA46XT ||
                    hardwareType == HardwareType.WGD46Lift ||
                    hardwareType == HardwareType.WGD46XT ||
                    hardwareType == HardwareType.ABA46LiftV24 ||
                    hardwareType == HardwareType.ABA46XTV24 ||
                    hardwareType == HardwareType.WGD46LiftV24 ||
                    hardwareType == HardwareType.WGD46XTV24)
                {
                    // The Lift and XT variants, with or without V24, get 748 at every firmware
                    // version that passes the first check.
                    return 748;
                }
                else
                {
                    // DEM31 reaches 2000 one version earlier than the general rule: DEM31 at 1290
                    // gives 2000, while for example REM53 at 1290 gives 748 and at 1291 gives
                    // 2000. REM67 and REM67MF get 10000 regardless of firmware.
                    if (firmwareVersion >= 1290 && hardwareType == HardwareType.DEM31)
                        return 2000;
                    else if (hardwareType == HardwareType.REM67 || hardwareType == HardwareType.REM67MF)
                        return 10000;
                    else if (firmwareVersion >= 1291)
                        return 2000;
                    else
                        return 748;
                }
            }
        }

        public static HardwareType GetHardwareType(HardwareSubType hardwareSubType)
        {
            try
            {
                // Delegates entirely to DeviceInformation.FromSubType; the catch rethrows, so any
                // exception reaches the caller with its original stack trace.
                return DeviceInformation.FromSubType(hardwareSubType);
            }
            catch
            {
                throw;
            }
        }

        public static HardwareSubType[] GetHardwareSubTypes(HardwareType hardwareType)
        {
            try
            {
                // Scans every declared HardwareSubType member. The result follows Enum.GetValues
                // order and is an empty array when no subtype matches.
                HardwareSubType[] hardwareSubTypesArray = (HardwareSubType[])Enum.GetValues(typeof(HardwareSubType));
                List<HardwareSubType> hardwareSubTypes = new List<HardwareSubType>();
                foreach (var hst in hardwareSubTypesArray)
                {
                    // Matches on bits 8 to 15 of the subtype, which hold the major byte as in
                    // HardwareSubType. For example, 0x0503 shifted right by 8 and masked gives 5,
                    // so it is kept for a hardware type whose value is 5. The cast to byte keeps
                    // only the low byte of the hardware type.
                    if ((((int)hst >> 8) & 0xFF) == (byte)hardwareType)
                        hardwareSubTypes.Add(hst);
                }
                return hardwareSubTypes.ToArray();
            }
            catch
            {
                throw;
            }
        }


        /// <summary>
        /// Shows only the serial number, for example "serial number = 012A00FF". It is computed
        /// from the current bytes whether or not they have been read.
        /// </summary>
        public override string ToString()
        {
            return "serial number = " + SerialNumber;
        }

    }
}
