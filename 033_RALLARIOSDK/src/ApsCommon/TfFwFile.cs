/*
 * Models a file that bundles a hardware type, firmware version, serial number, optional firmware
 * image, a list of configuration commands and optional plus and minus card numbers, and converts
 * it to and from a module XML document. The Doc getter writes all fields plus a checksum element.
 * The Doc setter, also used by the path constructor, parses and validates the attributes, loads
 * the child elements and rejects the file if the stored checksum differs from ComputeCheckSum.
 * ComputeCheckSum packs the same fields into one buffer in a fixed order and runs Crc32 over it.
 */
using RALLARIO.SDK.Utilities;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml;

namespace RALLARIO.SDK.ApsCommon
{
    public class TfFwFile
    {
        /// <summary>
        /// Defaults for a file built in code: system type APSminiPlus, hardware type 0xff, serial
        /// 0, empty firmware and no cards.
        /// </summary>
        private SystemType _systemType = SystemType.APSminiPlus;
        public SystemType SytemType
        {
            get
            {
                return _systemType;
            }
            set
            {
                _systemType = value;
            }
        }

        private Byte _hardwareType = 0xff;
        public byte HardwareType
        {
            get
            {
                return _hardwareType;
            }
            set
            {
                _hardwareType = value;
            }
        }


        private UInt32 _serialNumber = 0;
        public UInt32 SerialNumber
        {
            get
            {
                return _serialNumber;
            }
            set
            {
                _serialNumber = value;
            }
        }

        private FirmwareVersion _firmwareVersion = new FirmwareVersion();
        public FirmwareVersion FirmwareVersion
        {
            get
            {
                return _firmwareVersion;
            }
            set
            {
                _firmwareVersion = value;
            }
        }

        /// <summary>
        /// An empty array means no firmware; Doc then omits the data element, and
        /// WriteTfFwFileAsyncEventArgs skips the firmware stage.
        /// </summary>
        private byte[] _firmwareData = new byte[0];
        public byte[] FirmwareData
        {
            get
            {
                return _firmwareData;
            }
            set
            {
                _firmwareData = value;
            }
        }

        /// <summary>
        /// Exposed as the live list with no setter, so callers can add or remove commands directly;
        /// list order carries into both the checksum and the XML.
        /// </summary>
        private List<ConfigurationCommand> _configurationCommands = new List<ConfigurationCommand>();
        public List<ConfigurationCommand> ConfigurationCommands
        {
            get
            {
                return _configurationCommands;
            }
        }

        /// <summary>
        /// Zero means no card: a zero card is left out of both the checksum buffer and the XML, and
        /// WriteTfFwFileAsyncEventArgs skips writing it.
        /// </summary>
        private ulong _plusCard = 0;
        public ulong PlusCard
        {
            get
            {
                return _plusCard;
            }
            set
            {
                _plusCard = value;
            }
        }

        private ulong _minusCard  = 0;
        public ulong MinusCard
        {
            get
            {
                return _minusCard;
            }
            set
            {
                _minusCard = value;
            }
        }

        public TfFwFile()
        {

        }

		public TfFwFile(string path)
            :this()
        {

            try
            {
                var doc = new XmlDocument();
                // With no resolver, loading does not fetch external DTDs or entities referenced by
                // the file.
                doc.XmlResolver = null;
                doc.Load(path);
                // Assigning Doc does all the parsing, validation and checksum checking; any
                // exception from loading or from the setter propagates out of the constructor.
                Doc = doc;
            }
            catch
            {
                throw;
            }
           
        }

        public void ClearConfigurationCommands()
        {
            _configurationCommands.Clear();
        }

        public void AddConfigurationCommand(string description, byte [] data)
        {
            var cc = new ConfigurationCommand
            {
                CommandData = data,
                Description = description
            };
            _configurationCommands.Add(cc);
        }

        public UInt32 ComputeCheckSum()
        {
            UInt32 result = 0;

            // Buffer size: 1 byte hardware type, 2 bytes version (major, minor), 4 bytes serial,
            // then the firmware, each command's Length, and 8 bytes per nonzero card. For example,
            // 100 firmware bytes, one 5-byte command and only a plus card give 7 + 100 + 5 + 8 =
            // 120.
            int arrayLen = 1 + 2 + 4 + _firmwareData.Length;
            if (_plusCard != 0)
                arrayLen += 8;
            if (_minusCard != 0)
                arrayLen += 8;
            foreach (var item in _configurationCommands)
                arrayLen += item.Length;

            byte[] crcArray = new byte[arrayLen];

            crcArray[0] = _hardwareType;
            crcArray [1] = _firmwareVersion.Major;
			crcArray[2] = _firmwareVersion.Minor;
			// The serial number goes in after Reverse(), in BitConverter's machine byte order, at
			// offsets 3 to 6.
			BitConverter.GetBytes(_serialNumber.Reverse()).CopyTo(crcArray, 3);
            _firmwareData.CopyTo(crcArray, 7);



            int pos = _firmwareData.Length + 7;

            // Commands follow the firmware in list order; each is copied from CommandData but the
            // position advances by Length, so the two must agree for the buffer to fill exactly.
            for (int i = 0; i < _configurationCommands.Count ; ++i)
            {               
                _configurationCommands[i].CommandData.CopyTo(crcArray, pos);
                pos += _configurationCommands[i].Length;
            }

            if (_plusCard != 0)
            {
                // Cards take their 8 BitConverter bytes after the commands, plus card before minus
                // card; the Doc setter's checksum check relies on this same layout.
                BitConverter.GetBytes(_plusCard).CopyTo(crcArray, pos);
                pos += 8;
            }

            if (_minusCard != 0)
            {
                BitConverter.GetBytes(_minusCard).CopyTo(crcArray, pos);
                pos += 8;
            }

            Crc32 crc32 = new Crc32();
            // The checksum covers every field except the system type, so changing only SytemType
            // leaves it the same.
            result = crc32.ComputeChecksum(crcArray);

            return result;
        }

        public XmlDocument Doc
        {
            get 
            {                
                // A new document is built on every read and ComputeCheckSum runs each time, so the
                // written checksum reflects the current fields.
                XmlDocument doc = new XmlDocument();
                doc.LoadXml(@"<?xml version=""1.0"" encoding=""utf-8""?>
<module></module>");

                doc.DocumentElement.SetAttribute("system_type", _systemType.ToString());

                // Written as the byte's decimal number; the setter's Enum.Parse accepts such
                // numeric strings as well as enum names.
                doc.DocumentElement.SetAttribute("hardware_type", _hardwareType.ToString());

                doc.DocumentElement.SetAttribute("firmware_version", _firmwareVersion.ToString());

                // The serial passes through Reverse() and is written as eight uppercase hex
                // digits; the setter parses the hex and applies Reverse() again.
                doc.DocumentElement.SetAttribute("serial_number", _serialNumber.Reverse().ToString("X8"));
                
                if (_firmwareData.Length != 0)
                {
                    XmlElement elFirmwareData = doc.CreateElement("data");
                    elFirmwareData.InnerText = Convert.ToBase64String(_firmwareData);
                    doc.DocumentElement.AppendChild(elFirmwareData);
                }

                for (int i = 0; i < _configurationCommands.Count; ++i)
                {
                    XmlElement el = _configurationCommands[i].SaveToXml(doc);
                    doc.DocumentElement.AppendChild(el);
                }

                if (_plusCard != 0)
                {
                    XmlElement elPlusCard = doc.CreateElement("plus_card");
                    // Cards and the checksum are stored as base64 of their BitConverter bytes: 8
                    // bytes per card, 4 for the checksum.
                    elPlusCard.InnerText = Convert.ToBase64String(BitConverter.GetBytes(_plusCard));
                    doc.DocumentElement.AppendChild(elPlusCard);
                }

                if (_minusCard != 0)
                {
                    XmlElement elMinusCard = doc.CreateElement("minus_card");
                    elMinusCard.InnerText = Convert.ToBase64String(BitConverter.GetBytes(_minusCard));
                    doc.DocumentElement.AppendChild(elMinusCard);
                }
                
                XmlElement elChceksum = doc.CreateElement("checksum");
                elChceksum.InnerText = Convert.ToBase64String(BitConverter.GetBytes(ComputeCheckSum()));
                doc.DocumentElement.AppendChild(elChceksum);

                return doc;
            }
            set 
            {
                try
                {
                    XmlDocument doc = value;
                    // The root must be named module and carry all four header attributes, else
                    // XmlException; a document with no root element throws NullReferenceException
                    // here instead.
                    if (doc.DocumentElement.Name != "module")
                        throw new XmlException("Invalid file format");

                    if (doc.DocumentElement.Attributes["system_type"] == null)
                        throw new XmlException("Invalid file format");
                    // Enum.Parse throws for a name it cannot map, and that exception propagates
                    // like the format errors.
                    _systemType = (SystemType)Enum.Parse(typeof(SystemType), doc.DocumentElement.Attributes["system_type"].Value);

                    if (doc.DocumentElement.Attributes["hardware_type"] == null)
                        throw new XmlException("Invalid file format");
                    // The hardware type is parsed as an ApsMiniPlus.HardwareType and stored as its
                    // byte value.
                    _hardwareType = (byte)(ApsMiniPlus.HardwareType)Enum.Parse(typeof(ApsMiniPlus.HardwareType), doc.DocumentElement.Attributes["hardware_type"].Value);


                    if (doc.DocumentElement.Attributes["firmware_version"] == null)
                        throw new XmlException("Invalid file format");
                    FirmwareVersion fv = new FirmwareVersion();
                    if(!FirmwareVersion.TryPrase(doc.DocumentElement.Attributes["firmware_version"].Value, out fv))
                        throw new XmlException("Invalid file format");
                    _firmwareVersion = fv;

                    if (doc.DocumentElement.Attributes["serial_number"] == null)
                        throw new XmlException("Invalid file format");
                    UInt32 sn = 0;
                    if (!UInt32.TryParse(doc.DocumentElement.Attributes["serial_number"].Value, System.Globalization.NumberStyles.HexNumber, null, out sn))
                        throw new XmlException("Invalid file format");
                    // Each field is assigned as soon as its attribute is parsed, so an error
                    // further on leaves the earlier header fields already replaced.
                    _serialNumber = ((UInt32)sn).Reverse();

                    // Body fields are reset before the children are read, so elements missing from
                    // the file leave them empty or zero instead of keeping old values.
                    _firmwareData = new byte[0];
                    _configurationCommands.Clear();
                    _plusCard = 0;
                    _minusCard = 0;

                    // Stays 0 when the file has no checksum element, so such a file passes only if
                    // the computed checksum is also 0.
                    UInt32 checksumFromFile = 0;

                    // Children are matched by name and unknown names are ignored. A repeated data,
                    // plus_card, minus_card or checksum element overwrites the earlier one, while
                    // every configuration element is appended in document order.
                    for (int i = 0; i < doc.DocumentElement.ChildNodes.Count; ++i)                    
                    {
                        if (doc.DocumentElement.ChildNodes[i].Name == "data")
                            _firmwareData = Convert.FromBase64String(doc.DocumentElement.ChildNodes[i].InnerText);
                        if (doc.DocumentElement.ChildNodes[i].Name == "checksum")
                            checksumFromFile = BitConverter.ToUInt32(Convert.FromBase64String(doc.DocumentElement.ChildNodes[i].InnerText), 0);
                        if (doc.DocumentElement.ChildNodes[i].Name == "configuration")
                        {
                            ConfigurationCommand cc = new ConfigurationCommand();
                            try
                            {
                                cc.LoadFromXml(doc.DocumentElement.ChildNodes[i]);
                                _configurationCommands.Add(cc);
                            }
                            catch
                            {
                                throw;
                            }
                        }
                        if (doc.DocumentElement.ChildNodes[i].Name == "plus_card")
                        {
                            try
                            {
                                _plusCard = BitConverter.ToUInt64(Convert.FromBase64String(doc.DocumentElement.ChildNodes[i].InnerText), 0);
                            }
                            catch
                            {
                                throw;
                            }
                        }
                        if (doc.DocumentElement.ChildNodes[i].Name == "minus_card")
                        {
                            try
                            {
                                _minusCard = BitConverter.ToUInt64(Convert.FromBase64String(doc.DocumentElement.ChildNodes[i].InnerText), 0);
                            }
                            catch
                            {
                                throw;
                            }
                        }
                    }

                    // Checked only after all data is loaded, so on a mismatch the object already
                    // holds the file's contents when the exception is thrown.
                    UInt32 checksumFromData = this.ComputeCheckSum();
                    if (checksumFromFile != checksumFromData)
                        throw new Exception("File corrupted.");
                }
                catch
                {
                    throw;
                }

            }
        }

    }
}
