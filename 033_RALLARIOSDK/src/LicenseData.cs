/*
 * Holds a license record as three configuration elements: a 2-byte device subtype at offset 0, a
 * 4-byte license field at offset 2 and a 2-byte device design at offset 6. The typed properties
 * reach these elements by list index, which follows the order of adding in the constructor rather
 * than the byte offsets. A setter stores the bytes, marks the element defined and sets Changed
 * when the stored bytes differ; a null value writes 0xFF filler and marks it undefined.
 * LicenseDataChanged is raised only when Changed flips.
 */
using System;
using System.Linq;
using System.Text;

namespace RALLARIO.SDK
{
    /// <summary>
    /// Class LicenseData.
    /// </summary>
    public class LicenseData : ConfigurationComponent
    {
        /// <summary>
        /// Delegate definition used for events.
        /// </summary>
        public delegate void LicenseDataChangedEventHandler(bool changed);

        /// <summary>
        /// Event. Returns the indicator of license data.
        /// </summary>
        public event LicenseDataChangedEventHandler LicenseDataChanged;

        /// <summary>
        /// Data changed indicator.
        /// </summary>
        public bool Changed
        {
            get { return _changed; }
            set
            {
                // The event fires only on a transition, so repeated Changed = true raises nothing
                // until the flag is reset. Resetting to false also notifies handlers, with false.
                if (_changed != value)
                {
                    _changed = value;

                    LicenseDataChanged?.Invoke(value);
                }
            }
        }

        /// <summary>
        /// Device subtype.
        /// </summary>
        public DeviceSubtype? DeviceSubtype
        {
            get
            {
                var index = 0;

                // The two stored bytes are read little-endian before conversion: 0x05 and 0x01
                // give 5 + 1 * 0x100 = 261.
                if (Elements[index].IsDefined)
                    return ApsDevice.ToDeviceSubtype((int)Elements[index].GetBytes()[0] + (int)Elements[index].GetBytes()[1] * 0x100);
                else
                    return null;
            }
            set
            {
                var index = 0;

                if (value != null)
                {
                    var _value = (uint)value;
                    // Only the first two bytes that BitConverter returns for the uint are compared
                    // and stored.
                    var bytes = BitConverter.GetBytes(_value);

                    // The write happens only when the element is undefined or its two bytes
                    // differ, so setting the same subtype again leaves Changed untouched.
                    if (!(Elements[index].IsDefined && (Elements[index].GetBytes()[0] == bytes[0]) && (Elements[index].GetBytes()[1] == bytes[1])))
                    {
                        Elements[index].SetBytes(bytes.Take(2).ToArray());

                        Elements[index].IsDefined = true;

                        Changed = true;
                    }
                }
                else
                {
                    // Null always writes 0xFFFF filler, marks the element undefined and sets
                    // Changed, even if it was already undefined.
                    Elements[index].SetBytes(new byte[2] { 0xFF, 0xFF });

                    Elements[index].IsDefined = false;

                    Changed = true;
                }
            }

        }

        /// <summary>
        /// DeviceSubtype ushort.
        /// </summary>
        public ushort? DeviceSubTypeUShort
        {
            get
            {
                var index = 0;

                // Uses the same little-endian pair as DeviceSubtype but returns the raw number
                // without the ApsDevice conversion.
                if (Elements[index].IsDefined)
                    return (ushort)((int)Elements[index].GetBytes()[0] + (int)Elements[index].GetBytes()[1] * 0x100);
                else
                    return null;
            }
        }

        /// <summary>
        /// Device design.
        /// </summary>
        public DeviceDesign? DeviceDesign
        {
            get
            {
                // Design is list index 2 even though its bytes sit at offset 6, after the
                // licenses.
                var index = 2;

                if (Elements[index].IsDefined)
                    return ApsDevice.ToDeviceDesign((int)Elements[index].GetBytes()[0] + (int)Elements[index].GetBytes()[1] * 0x100);
                else
                    return null;

            }
            set
            {
                var index = 2;

                if (value != null)
                {
                    var _value = (uint)value;
                    var bytes = BitConverter.GetBytes(_value);

                    if (!(Elements[index].IsDefined && (Elements[index].GetBytes()[0] == bytes[0]) && (Elements[index].GetBytes()[1] == bytes[1])))
                    {
                        Elements[index].SetBytes(bytes.Take(2).ToArray());
                        Elements[index].IsDefined = true;
                        Changed = true;
                    }
                }
                else
                {
                    Elements[index].SetBytes(new byte[2] { 0xFF, 0xFF });

                    Elements[index].IsDefined = false;

                    Changed = true;

                }

            }

        }

        /// <summary>
        /// DeviceDesign ushort.
        /// </summary>
        public ushort? DeviceDesignUShort
        {
            get
            {

                var index = 2;

                if (Elements[index].IsDefined)
                    return (ushort)((int)Elements[index].GetBytes()[0] + (int)Elements[index].GetBytes()[1] * 0x100);
                else
                    return null;

            }

        }

        /// <summary>
        /// Licenses.
        /// </summary>
        public byte[] Licenses
        {
            get
            {
                var index = 1;

                // ToArray returns a new array, so editing the result does not change the stored
                // element.
                if (Elements[index].IsDefined)
                    return Elements[index].GetBytes().ToArray();
                else
                    return null;

            }
            set
            {
                var index = 1;

                if (value != null)
                {
                    // When the element is already defined, only the first four bytes of value are
                    // compared: a shorter array throws, and bytes past the fourth do not affect
                    // whether Changed is set.
                    if (!(Elements[index].IsDefined && (Elements[index].GetBytes()[0] == value[0]) && (Elements[index].GetBytes()[1] == value[1]) && (Elements[index].GetBytes()[2] == value[2]) && (Elements[index].GetBytes()[3] == value[3])))
                    {
                        Elements[index].SetBytes(value);

                        Elements[index].IsDefined = true;

                        Changed = true;
                    }
                }
                else
                {
                    Elements[index].SetBytes(new byte[4] { 0xFF, 0xFF, 0xFF, 0xFF });

                    Elements[index].IsDefined = false;

                    Changed = true;

                }

            }

        }

        private bool _changed = false;

        // Count of license elements (attributes).
        public static int LICENSE_ELEMENTS_COUNT = 3;

        /// <summary>
        /// Constructor.
        /// </summary>
        public LicenseData()
        {
            // The properties depend on this order through list indexes 0, 1 and 2. Each element
            // starts undefined, filled with 0xFF bytes.
            Elements.Add(new ConfigurationElement(DataType.LicenseData, 0, 2, "Device subtype", new byte[2] { 0xFF, 0xFF }, false));
            Elements.Add(new ConfigurationElement(DataType.LicenseData, 2, 4, "Licenses", new byte[4] { 0xFF, 0xFF, 0xFF, 0xFF }, false));
            Elements.Add(new ConfigurationElement(DataType.LicenseData, 6, 2, "Device design", new byte[2] { 0xFF, 0xFF }, false));
        }


        /// <summary>
        /// Get string.
        /// </summary>
        /// <returns>String.</returns>
        public override string ToString()
        {
            var ret = "LICENSE DATA:\r\n";

            // Appends each element's own string after the header line.
            foreach (var element in Elements)
            {
                ret += element.ToString();
            }

            return ret;

        }

    }
}
