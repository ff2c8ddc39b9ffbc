/*
 * Wraps the device's factory data block as eight configuration elements and decodes them into
 * typed values. The constructor adds the elements in a fixed order, and every property reads an
 * element by its position in that order, so the indices used below only stay right while that
 * order holds. Each property first checks IsDefined and returns null otherwise, and two-byte
 * values are read low byte first. ToString builds a text summary from the properties.
 * GetCommercialName maps the decoded device type, together with a subtype and design given by the
 * caller, to a sales name string.
 */
using RALLARIO.SDK.Utilities;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace RALLARIO.SDK
{
    /// <summary>
    /// This class describes factory data component of the configuration
    /// </summary>
    public class FactoryData : ConfigurationComponent
    {
        #region Properties

        /// <summary>
        /// Gets unique serial number of device in format "0A0B0C0D"
        /// </summary>
        public string SerialNumber
        {
            // Returns the four stored bytes as two uppercase hex digits each, in stored order, so
            // 0x0A,0x0B,0x0C,0x0D gives "0A0B0C0D"; returns null when the serial element is
            // undefined.
            get
            {
                // The catch only rethrows. Any exception from reading the bytes, such as an index
                // error when fewer than four bytes come back, reaches the caller unchanged.
                try
                {
                    if (Elements[0].IsDefined)
                    {
                        byte[] bytes = Elements[0].GetBytes().ToArray();
                        return (bytes[0].ToString("X2") +
                                                bytes[1].ToString("X2") +
                                                bytes[2].ToString("X2") +
                                                bytes[3].ToString("X2"));
                    }
                    else
                        return null;
                }
                catch
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Gets unique serial number of device as unsigned int number
        /// </summary>
        public UInt32? SerialNumberUInt
        {
            // Reads the same four serial bytes as SerialNumber, but as a number.
            // BitConverter.ToUInt32 combines them in the platform's byte order, and the result
            // goes through Reverse before it is returned.
            get
            {
                try
                {
                    if (Elements[0].IsDefined)
                    {
                        byte[] bytes = Elements[0].GetBytes().ToArray();
                        return BitConverter.ToUInt32(bytes, 0).Reverse();// reverse
                    }
                    else
                        return null;
                }
                catch
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Gets unique GALSANIX serial number of device as unsigned long number
        /// </summary>
        public UInt64? SerialNumberGalsanixULong
        {
            // Joins two four-byte elements that are not next to each other in the block (offsets
            // 12 and 20) into one 64-bit number. Both must be defined, or the result is null.
            get
            {
                try
                {
                    if (Elements[4].IsDefined &&
                        Elements[7].IsDefined)
                    {
                        // Part 1 fills bytes 0 to 3 and part 2 fills bytes 4 to 7. With
                        // BitConverter on a little-endian platform, part 1 becomes the low 32
                        // bits, so part 1 = 01 00 00 00 and part 2 = 02 00 00 00 give
                        // 0x0000000200000001.
                        byte[] data = new byte[8];
                        Elements[4].GetBytes().ToArray().CopyTo(data, 0);
                        Elements[7].GetBytes().ToArray().CopyTo(data, 4);
                        return BitConverter.ToUInt64(data, 0);
                    }
                    else
                        return null;
                }
                catch
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Gets device type nnumber
        /// </summary>
        public DeviceType? DeviceType
        {
            // Combines the two device-type bytes low byte first, so 0x34,0x12 gives 0x1234 = 4660,
            // and hands that number to ApsDevice.ToDeviceType. Returns null when the element is
            // undefined.
            get
            {
                if (Elements[1].IsDefined)
                    return ApsDevice.ToDeviceType(
                      (ushort)(Elements[1].GetBytes()[0] +
                               Elements[1].GetBytes()[1] * 256));
                else
                    return null;
            }
        }

        /// <summary>
        /// Gets device type number as unsigned int
        /// </summary>
        public UInt16? DeviceTypeUShort
        {
            // Returns the same number that DeviceType is built from, raw, without the ApsDevice
            // mapping.
            get
            {
                if (Elements[1].IsDefined)
                    return (ushort)(Elements[1].GetBytes()[0] +
                                    Elements[1].GetBytes()[1] * 256);
                else
                    return null;
            }
        }

        /// <summary>
        /// Gets USB VID 
        /// </summary>
        public UInt16? VIDUShort
        {
            // Reads the USB VID from element 5 (offset 16), low byte first like the other two-byte
            // values.
            get
            {
                if (Elements[5].IsDefined)
                    return (ushort)(Elements[5].GetBytes()[0] +
                                    Elements[5].GetBytes()[1] * 256);
                else
                    return null;
            }
        }

        /// <summary>
        /// Gets USB PID  
        /// </summary>
        public UInt16? PIDUShort
        {
            // Reads the USB PID from element 6 (offset 18), the element right after the VID.
            get
            {
                if (Elements[6].IsDefined)
                    return (ushort)(Elements[6].GetBytes()[0] +
                                    Elements[6].GetBytes()[1] * 256);
                else
                    return null;
            }
        }

        /// <summary>
        /// Gets hardware version number as unsigned int
        /// </summary>
        public UInt16? HardwareVersion
        {
            // Reads element 2, the one labelled "Hardware type" in the constructor, low byte
            // first: 0x02,0x01 gives 0x0102 = 258.
            get
            {
                if (Elements[2].IsDefined)
                    return (ushort)(Elements[2].GetBytes()[0] +
                                    Elements[2].GetBytes()[1] * 256);
                else
                    return null;
            }
        }

        /// <summary>
        /// Gets bootloader version number
        /// </summary>
        public FirmwareVersion BootloaderVersion
        {
            // Splits the four bootloader bytes into major, minor, then a two-byte build read low
            // byte first. For example, 01 02 0A 00 gives major 1, minor 2, build 10, which
            // FirmwareVersion prints as "1.2.10".
            get
            {
                if (Elements[3].IsDefined)
                    return new FirmwareVersion(Elements[3].GetBytes()[0],
                                               Elements[3].GetBytes()[1],
                                               (ushort)(Elements[3].GetBytes()[2] +
                                                        Elements[3].GetBytes()[3] * 256));
                else
                    return null;
            }
        }

        #endregion Properties


        public static int FACTORY_ELEMENTS_COUNT = 4;


        #region Constructors

        /// <summary>
        /// Initializes new instance of FactoryData class.
        /// </summary>
        public FactoryData():base()
        {
            // The order of these Add calls fixes the Elements indices the properties read: 0
            // serial, 1 device type, 2 hardware, 3 bootloader, 4 and 7 the two Galsanix parts, 5
            // VID, 6 PID. Inserting or reordering an element shifts every index after it. Every
            // element starts filled with 0xFF bytes of its own length.
            Elements.Add(new ConfigurationElement(DataType.FactoryData, 0, (byte)4, "Serial number", new byte[] { 0xFF, 0xFF, 0xFF, 0xFF }, false));
            // Offsets run back to back: each element starts where the previous one ends (0+4=4,
            // 4+2=6, and so on), so the eight elements cover bytes 0 to 23.
            Elements.Add(new ConfigurationElement(DataType.FactoryData, 4, (byte)2, "Device type", new byte[] { 0xFF, 0xFF }, false));
            Elements.Add(new ConfigurationElement(DataType.FactoryData, 6, (byte)2, "Hardware type", new byte[] { 0xFF, 0xFF }, false));
            Elements.Add(new ConfigurationElement(DataType.FactoryData, 8, (byte)4, "Bootloader version", new byte[] { 0xFF, 0xFF, 0xFF, 0xFF }, false));
            // Galsanix part 1 at offset 12 is separated from part 2 at offset 20 by the VID and
            // PID, which is why SerialNumberGalsanixULong reads indices 4 and 7.
            Elements.Add(new ConfigurationElement(DataType.FactoryData, 12, (byte)4, "Galsanix SN part 1", new byte[] { 0xFF, 0xFF, 0xFF, 0xFF }, false));
            Elements.Add(new ConfigurationElement(DataType.FactoryData, 16, (byte)2, "USB VID", new byte[] { 0xFF, 0xFF }, false));
            Elements.Add(new ConfigurationElement(DataType.FactoryData, 18, (byte)2, "USB PID", new byte[] { 0xFF, 0xFF }, false));
            Elements.Add(new ConfigurationElement(DataType.FactoryData, 20, (byte)4, "Galsanix SN part 2", new byte[] { 0xFF, 0xFF, 0xFF, 0xFF }, false));
        }

        #endregion Constructors


        #region Methods

        /// <summary>
        /// Hardware type is printed high byte first, so bytes 0x02,0x01 show as "0x0102".
        /// BootloaderVersion is null when undefined, and then it prints as empty text.
        /// </summary>
        public override string ToString()
        {
            // Serial number and device type come from the properties, so an undefined element
            // prints as empty text. The hardware line reads the element 2 bytes directly without
            // checking IsDefined, so an element still holding its initial 0xFF,0xFF bytes prints
            // as "0xFFFF".
            return "FACTORY DATA:" + Environment.NewLine
                + "Serial number: " + SerialNumber + Environment.NewLine
                + "DeviceType: " + DeviceType + Environment.NewLine
                + "HardwareType: 0x" + Elements[2].GetBytes()[1].ToString("X2") + Elements[2].GetBytes()[0].ToString("X2") + Environment.NewLine
                + "Bootloader version: " + BootloaderVersion
                ;
        }

        

        /// <summary>
        /// Vrací komerční označení čtečky v závislosti na jejím typu, podtypu, a designu
        /// </summary>
        /// <param name="deviceSubType">Podtyp zařízení</param>
        /// <param name="deviceDesign">Design zařízení</param>
        /// <returns>komerční označení čtečky</returns>
        public string GetCommercialName(DeviceSubtype? deviceSubType, DeviceDesign? deviceDesign)
        {
            // Switches on the decoded DeviceType property; when that is null, or a type with no
            // case, the result is "-- unknown --". Inside each type the subtype picks a branch,
            // then the design picks the exact text. A null subtype or design falls through to that
            // level's default.
            switch (DeviceType)
            {

                // For WRE120, the Basic subtype gives black (BK) names and the white Brasadex
                // subtype gives white (WH) names; for example, Basic with SFT_Classic gives "WRE
                // 120 SFT BK".
                case RALLARIO.SDK.DeviceType.WRE120:
                    switch (deviceSubType)
                    {
                        case DeviceSubtype.Basic:
                            switch (deviceDesign)
                            {
                                // Under Basic, both MLX_Classic and MLX_No5 map to the same "MX
                                // Door Read 120 BK" text, which follows a different naming pattern
                                // from the other designs.
                                case DeviceDesign.MLX_Classic:
                                    return "MX Door Read 120 BK";
                                case DeviceDesign.SFT_Classic:
                                    return "WRE 120 SFT BK";
                                case DeviceDesign.CTG_Classic:
                                    return "WRE 120 CTG BK";
                                case DeviceDesign.VIS_Classic:
                                    return "WRE 120 VIS BK";
                                case DeviceDesign.OST_Classic:
                                    return "WRE 120 OST BK";
                                case DeviceDesign.STR_Classic:
                                    return "WRE 120 STR BK";
                                case DeviceDesign.MLX_No5:
                                    return "MX Door Read 120 BK";
                                case DeviceDesign.LKS_Classic:
                                    return "WRE 120 LKS BK";
                                case DeviceDesign.KAZ_Classic:
                                    return "WRE 120 KAZ BK";
                                // VIS2_Classic yields the same text as VIS_Classic, so the
                                // returned name does not tell the two designs apart.
                                case DeviceDesign.VIS2_Classic:
                                    return "WRE 120 VIS BK";
                                // A null design, or one with no case here, still gets the
                                // subtype's colour suffix.
                                default:
                                    return "WRE 120 BK";
                            }
                        case DeviceSubtype.WRE120_BRASADEX_White:
                            switch (deviceDesign)
                            {
                                case DeviceDesign.MLX_Classic:
                                    return "WRE 120 MLX WH";
                                case DeviceDesign.SFT_Classic:
                                    return "WRE 120 SFT WH";
                                case DeviceDesign.CTG_Classic:
                                    return "WRE 120 CTG WH";
                                case DeviceDesign.VIS_Classic:
                                    return "WRE 120 VIS WH";
                                case DeviceDesign.OST_Classic:
                                    return "WRE 120 OST WH";
                                case DeviceDesign.STR_Classic:
                                    return "WRE 120 STR WH";
                                // In the white branch, MLX_No5 keeps its own name with the "no. 5"
                                // suffix, unlike in the Basic branch above.
                                case DeviceDesign.MLX_No5:
                                    return "WRE 120 MLX WH no. 5";
                                case DeviceDesign.LKS_Classic:
                                    return "WRE 120 LKS WH";
                                case DeviceDesign.KAZ_Classic:
                                    return "WRE 120 KAZ WH";
                                case DeviceDesign.VIS2_Classic:
                                    return "WRE 120 VIS WH";
                                default:
                                    return "WRE 120 WH";
                            }
                        // Any other subtype, including null and the WRE121A subtypes, gives a
                        // plain "WRE 120" with no colour.
                        default:
                            return "WRE 120";
                    }

                // The Brasadex white subtype here reuses the WRE120-named enum value. The WRE121A
                // subtypes only give names under this device type.
                case RALLARIO.SDK.DeviceType.WRE121K:
                    // Uses the same subtype and design layout as WRE120 with a "121K" prefix, plus
                    // two more subtype branches whose names use "121A".
                    switch (deviceSubType)
                    {
                        case DeviceSubtype.Basic:   
                            switch (deviceDesign)
                            {
                                // As with WRE120, Basic maps both MLX designs to one text, here
                                // "MX Door Touch 121 BK".
                                case DeviceDesign.MLX_Classic:
                                    return "MX Door Touch 121 BK";
                                case DeviceDesign.SFT_Classic:
                                    return "WRE 121K SFT BK";
                                case DeviceDesign.CTG_Classic:
                                    return "WRE 121K CTG BK";
                                case DeviceDesign.VIS_Classic:
                                    return "WRE 121K VIS BK";
                                case DeviceDesign.OST_Classic:
                                    return "WRE 121K OST BK";
                                case DeviceDesign.STR_Classic:
                                    return "WRE 121K STR BK";
                                case DeviceDesign.MLX_No5:
                                    return "MX Door Touch 121 BK";
                                case DeviceDesign.LKS_Classic:
                                    return "WRE 121K LKS BK";
                                case DeviceDesign.KAZ_Classic:
                                    return "WRE 121K KAZ BK";
                                case DeviceDesign.VIS2_Classic:
                                    return "WRE 121K VIS BK";
                                default:
                                    return "WRE 121K BK";
                            }
                        case DeviceSubtype.WRE120_BRASADEX_White:
                            switch (deviceDesign)
                            {
                                case DeviceDesign.MLX_Classic:
                                    return "WRE 121K MLX WH";
                                case DeviceDesign.SFT_Classic:
                                    return "WRE 121K SFT WH";
                                case DeviceDesign.CTG_Classic:
                                    return "WRE 121K CTG WH";
                                case DeviceDesign.VIS_Classic:
                                    return "WRE 121K VIS WH";
                                case DeviceDesign.OST_Classic:
                                    return "WRE 121K OST WH";
                                case DeviceDesign.STR_Classic:
                                    return "WRE 121K STR WH";
                                case DeviceDesign.MLX_No5:
                                    return "WRE 121K MLX WH no. 5";
                                case DeviceDesign.LKS_Classic:
                                    return "WRE 121K LKS WH";
                                case DeviceDesign.KAZ_Classic:
                                    return "WRE 121K KAZ WH";
                                case DeviceDesign.VIS2_Classic:
                                    return "WRE 121K VIS WH";
                                default:
                                    return "WRE 121K WH";
                            }
                            
                        // Names in this branch use "121A", not "121K", although the decoded device
                        // type is WRE121K; only the returned text differs.
                        case DeviceSubtype.WRE121A_BRASADEX_Black:
                            switch (deviceDesign)
                            {
                                case DeviceDesign.MLX_Classic:
                                    return "WRE 121A MLX BK";
                                case DeviceDesign.SFT_Classic:
                                    return "WRE 121A SFT BK";
                                case DeviceDesign.CTG_Classic:
                                    return "WRE 121A CTG BK";
                                case DeviceDesign.VIS_Classic:
                                    return "WRE 121A VIS BK";
                                case DeviceDesign.OST_Classic:
                                    return "WRE 121A OST BK";
                                case DeviceDesign.STR_Classic:
                                    return "WRE 121A STR BK";
                                case DeviceDesign.MLX_No5:
                                    return "WRE 121A MLX BK no. 5";
                                case DeviceDesign.LKS_Classic:
                                    return "WRE 121A LKS BK";
                                case DeviceDesign.KAZ_Classic:
                                    return "WRE 121A KAZ BK";
                                case DeviceDesign.VIS2_Classic:
                                    return "WRE 121A VIS BK";
                                default:
                                    return "WRE 121A BK";
                            }
                        case DeviceSubtype.WRE121A_BRASADEX_White:
                            switch (deviceDesign)
                            {
                                case DeviceDesign.MLX_Classic:
                                    return "WRE 121A MLX WH";
                                case DeviceDesign.SFT_Classic:
                                    return "WRE 121A SFT WH";
                                case DeviceDesign.CTG_Classic:
                                    return "WRE 121A CTG WH";
                                case DeviceDesign.VIS_Classic:
                                    return "WRE 121A VIS WH";
                                case DeviceDesign.OST_Classic:
                                    return "WRE 121A OST WH";
                                case DeviceDesign.STR_Classic:
                                    return "WRE 121A STR WH";
                                case DeviceDesign.MLX_No5:
                                    return "WRE 121A MLX WH no. 5";
                                case DeviceDesign.LKS_Classic:
                                    return "WRE 121A LKS WH";
                                case DeviceDesign.KAZ_Classic:
                                    return "WRE 121A KAZ WH";
                                case DeviceDesign.VIS2_Classic:
                                    return "WRE 121A VIS WH";
                                default:
                                    return "WRE 121A WH";
                            }

                        // A null or unlisted subtype gives "WRE 121K" with no colour suffix.
                        default:
                            return "WRE 121K";
                    }

                // This type ignores both subtype and design.
                case RALLARIO.SDK.DeviceType.JA_191T:
                    return "JA 191 T";

                // Subtype is ignored here, and only VIS_Classic changes the name, so VIS2_Classic
                // or a null design gives "REM 191 USB".
                case RALLARIO.SDK.DeviceType.REM191_USB:
                    switch (deviceDesign)
                    {
                        case DeviceDesign.VIS_Classic:
                            return "REM 191 VIS USB";
                        default:
                            return "REM 191 USB";
                    }

                // Reached for a null DeviceType (undefined element) and for any type value that
                // has no case in this switch.
                default:
                    return "-- unknown --";

            }
        }

        

        #endregion Methods
    }
}
