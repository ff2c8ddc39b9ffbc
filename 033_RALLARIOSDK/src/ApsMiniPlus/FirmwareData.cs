/*
 * Holds a device's firmware version as four configuration bytes (major, minor, build low, build
 * high) and exposes them as numbers and as a display string. The version constants use the same
 * major * 0x100 + minor encoding as FirmwareVersion, so they compare directly with it.
 */
using RALLARIO.SDK.ApsCommon;
using System;

namespace RALLARIO.SDK.ApsMiniPlus
{
    public class FirmwareData
    {
        public const int BL_VERSION_2_00 = 0x02;

        public const int FW_VERSION_4_00 = 0x0400;
        public const int FW_VERSION_4_07 = 0x0407;

        /// <summary>
        /// The minor part is stored as a number, so 4.10 is 0x040A, not 0x0410.
        /// </summary>
        public const int FW_VERSION_4_10 = 0x040A;
        public const int FW_VERSION_4_11 = 0x040B;
        public const int FW_VERSION_4_12 = 0x040C;
        public const int FW_VERSION_4_13 = 0x040D;
        public const int FW_VERSION_4_14 = 0x040E;
        public const int FW_VERSION_4_15 = 0x040F;

        public const int FW_VERSION_5_00 = 0x0500;
        public const int FW_VERSION_5_04 = 0x0504;
        public const int FW_VERSION_5_05 = 0x0505;
        public const int FW_VERSION_5_06 = 0x0506;
        public const int FW_VERSION_5_07 = 0x0507;
        public const int FW_VERSION_5_08 = 0x0508;
        public const int FW_VERSION_5_09 = 0x0509;
        public const int FW_VERSION_5_10 = 0x050A;
        public const int FW_VERSION_5_11 = 0x050B;
        public const int FW_VERSION_5_12 = 0x050C;

        public const int FW_VERSION_6_00 = 0x0600;
        public const int FW_VERSION_6_01 = 0x0601;
        public const int FW_VERSION_6_02 = 0x0602;

        public const int FW_VERSION_7_00 = 0x0700;
        public const int FW_VERSION_7_01 = 0x0701;
        public const int FW_VERSION_7_02 = 0x0702;
        public const int FW_VERSION_7_03 = 0x0703;
        public const int FW_VERSION_7_04 = 0x0704;
        public const int FW_VERSION_7_05 = 0x0705;

        #region Properties

        public byte FirmwareVersionMajor
        {
            get => ConfigurationBytes[0].Value;
            set => ConfigurationBytes[0].Value = value;
        }

        public byte FirmwareVersionMinor
        {
            get => ConfigurationBytes[1].Value;
            set => ConfigurationBytes[1].Value = value;
        }

        public ushort FirmwareVersionBuild
        {
			// Build is little-endian across bytes 2 and 3: byte 2 = 0x34 and byte 3 = 0x12 give
			// 0x1234.
			get => (ushort)(ConfigurationBytes[2].Value + (ConfigurationBytes[3].Value * 0x0100));
            set
            {
                // Splits the value into low and high bytes; 0x1234 writes 0x34 to byte 2 and 0x12
                // to byte 3.
                ConfigurationBytes[2].Value = (byte)(value & 0x00FF);
                ConfigurationBytes[3].Value = (byte)((value >> 0x08) & 0x00FF);
            }
        }

        /// <summary>
        /// Leaves the build out, so every 7.05 build gives 0x0705 (1797).
        /// </summary>
        public UInt32 FirmwareVersion => (UInt32)(FirmwareVersionMajor * 0x0100 + FirmwareVersionMinor);

        public string FirmwareVersionString
        {
            get
            {
                // Minor is padded to two digits: major 7 and minor 5 give "7.05", and with build
                // 12 they give "7.05.12"; a build of 0 is not shown.
                if (FirmwareVersionBuild > 0)
					return $"{FirmwareVersionMajor}.{FirmwareVersionMinor:00}.{FirmwareVersionBuild}";
				else
					return $"{FirmwareVersionMajor}.{FirmwareVersionMinor:00}";
            }
        }

        #endregion

        #region Internal structures

        /// <summary>
        /// The property getters and setters address these entries by position 0..3, so their order
        /// must stay as is.
        /// </summary>
        public ConfigurationByte[] ConfigurationBytes { get; } = 
        {
            new ConfigurationByte(0x00, "Firmware version major", 4, 0, true),
            new ConfigurationByte(0x01, "Firmware version minor", 4, 0, true),
            new ConfigurationByte(0x02, "Firmware version build lo", 4, 0, true),
            new ConfigurationByte(0x03, "Firmware version build hi", 4, 0, true)
        };

        /// <summary>
        /// True only when every configuration byte reports that it has been read.
        /// </summary>
        public bool Read
        {
            get
            {
                foreach (var byteToRead in ConfigurationBytes)
                    if (!byteToRead.Read)
                        return false;
                return true;
            }
        }

        #endregion

        public FirmwareData()
        {
        }

        public override string ToString()
        {
            return $"firmware version = {FirmwareVersionString}";
        }
    }
}
