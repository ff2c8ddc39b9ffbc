/*
 * Holds the firmware part of the configuration as two elements: a two-byte id at offset 0 and a
 * four-byte version at offset 2. It decodes them the same way FactoryData decodes its elements,
 * returning null for an undefined element.
 */
using System;
using System.Text;

namespace RALLARIO.SDK
{
    /// <summary>
    /// This class describes firmware data component of the configuration
    /// </summary>
    public class FirmwareData : ConfigurationComponent
    {
        #region Properties

        /// <summary>
        /// Gets firmware id number
        /// </summary>
        public UInt16? IdFirmware
        {
            // Combines the two id bytes low byte first: 0x05,0x01 gives 0x0105 = 261.
            get
            {
                if (Elements[0].IsDefined)
                    return (ushort)(Elements[0].GetBytes()[0] +
                                    Elements[0].GetBytes()[1] * 256);
                else
                    return null;
            }
        }

        /// <summary>
        /// Gets firmware version
        /// </summary>
        public FirmwareVersion FirmwareVersion
        {
            // Byte 0 is major, byte 1 is minor, and bytes 2 and 3 are the build read low byte
            // first, so 03 01 2C 01 gives "3.1.300".
            get
            {
                if (Elements[1].IsDefined)
                    return new FirmwareVersion(Elements[1].GetBytes()[0],
                                               Elements[1].GetBytes()[1],
                                               (UInt16)(Elements[1].GetBytes()[2] +
                                                        Elements[1].GetBytes()[3] * 256));
                else
                    return null;
            }
        }

        #endregion Properties

        public static int FIRMWARE_ELEMENTS_COUNT = 2;

        #region Constructors

        /// <summary>
        /// Initializes new instance of FirmwareData class.
        /// </summary>
        public FirmwareData()
            : base()
        {
            // The properties read index 0 for the id and index 1 for the version, so this Add
            // order must stay as it is.
            Elements.Add(new ConfigurationElement(DataType.FirmwareData, 0, (byte)2, "Firmware Id", new byte[] { 0xFF, 0xFF }, false));
            Elements.Add(new ConfigurationElement(DataType.FirmwareData, 2, (byte)4, "Firmware version", new byte[] { 0xFF, 0xFF, 0xFF, 0xFF }, false));
        }



        #endregion Constructors


        #region Methods

        /// <summary>
        /// string.Format turns a null IdFirmware into empty text, so an undefined id leaves only
        /// its label.
        /// </summary>
        public override string ToString()
        {
            // An undefined version element is shown as empty.
            return string.Format("FIRMWARE DATA:{0}IdFirmware: {1}{0}Firmware version: {2}",
                Environment.NewLine,
                IdFirmware,
                FirmwareVersion);
        }

        #endregion Methods
    }
}
