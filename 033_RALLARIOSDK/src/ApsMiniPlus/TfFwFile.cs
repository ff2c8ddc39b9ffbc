/*
 * Represents a firmware package: system and hardware type, serial number, firmware version,
 * firmware bytes, an ordered list of configuration commands, and two optional 64-bit card values.
 * Doc is the only persistence path. Reading it builds a module XML document with Base64 elements
 * and a CRC-32 checksum from ComputeCheckSum. Assigning it parses such a document, replaces the
 * fields, and throws if the stored checksum differs from the recomputed one. Because both
 * directions go through ComputeCheckSum, any change to its byte layout makes previously saved
 * files fail to load.
 */
using RALLARIO.SDK.Utilities;
using System;
using System.Collections.Generic;
using System.Xml;

namespace RALLARIO.SDK.ApsMiniPlus
{
    public class TfFwFile
    {
        private SystemType _systemType = SystemType.APSminiPlus;
        private HardwareType _hardwareType = HardwareType.Unknown;
        private uint _serialNumber = 0;
        private FirmwareVersion _firmwareVersion = new FirmwareVersion();
        private byte[] _firmwareData= new byte[0];
        private List<ConfigurationCommand> _configurationCommands = new List<ConfigurationCommand>();
        /// <summary>
        /// Zero means no card: a zero value is left out of both the XML and the checksum.
        /// </summary>
        private ulong _plusCard = 0;
        private ulong _minusCard = 0;

        public SystemType SytemType
        {
            get { return _systemType; }
            set { _systemType = value; }
        }

        public HardwareType HardwareType
        {
            get { return _hardwareType; }
            set { _hardwareType = value; }
        }

        public uint SerialNumber
        {
            get { return _serialNumber; }
            set { _serialNumber = value; }
        }

        public FirmwareVersion FirmwareVersion
        {
            get { return _firmwareVersion; }
            set { _firmwareVersion = value; }
        }

        public byte[] FirmwareData
        {
            get { return _firmwareData; }
            set { _firmwareData = value; }
        }

        /// <summary>
        /// Returns the live list, so changes a caller makes to it alter the next checksum and the
        /// next Doc output.
        /// </summary>
        public List<ConfigurationCommand> ConfigurationCommands { get { return _configurationCommands; } }

        public ulong PlusCard { get => _plusCard; set => _plusCard=value; }
        public ulong MinusCard { get => _minusCard; set => _minusCard=value; }


        public void ClearConfigurationCommands()
        {
            _configurationCommands.Clear();
        }

        public void AddConfigurationCommand(string description, byte[] data)
        {
            ConfigurationCommand newCommand = new ConfigurationCommand();
            // The array is stored as given, so later changes the caller makes to it also alter
            // this command.
            newCommand.CommandData = data;
            newCommand.Description = description;
            _configurationCommands.Add(newCommand);
        }

        public uint ComputeCheckSum()
        {
            uint _checkSum = 0;
            // Buffer length is 7 header bytes, plus the firmware, 8 per non-zero card, and every
            // command's length. Example: 1000 firmware bytes, two 8-byte commands and only a plus
            // card give 7 + 1000 + 16 + 8 = 1031 bytes.
            int dataLength = 7 + _firmwareData.Length;
            if (_plusCard != 0) dataLength += 8;
            if (_minusCard != 0) dataLength += 8;
            for (int i = 0; i < _configurationCommands.Count; i++) dataLength += _configurationCommands[i].Length;
            byte[] dataToValidate = new byte[dataLength];
            // Header layout: hardware type, major, minor, then four bytes of the serial after
            // Reverse(). The system type is not covered by the checksum.
            dataToValidate[0] = (byte)_hardwareType;
            dataToValidate[1] = _firmwareVersion.Major;
            dataToValidate[2] = _firmwareVersion.Minor;
            // BitConverter follows the machine's byte order, and so do the card bytes below.
            BitConverter.GetBytes(_serialNumber.Reverse()).CopyTo(dataToValidate, 3);
            _firmwareData.CopyTo(dataToValidate, 7);
            int dataPosition = _firmwareData.Length + 7;
            // Commands are hashed in list order after the firmware, so reordering them changes the
            // checksum.
            for (int i = 0; i < _configurationCommands.Count; i++)
            {
                _configurationCommands[i].CommandData.CopyTo(dataToValidate, dataPosition);
                dataPosition += _configurationCommands[i].Length;
            }
            if(_plusCard != 0)
            {
                BitConverter.GetBytes(_plusCard).CopyTo(dataToValidate, dataPosition);
                dataPosition += 8;
            }
            if (_minusCard != 0)
            {
                BitConverter.GetBytes(_minusCard).CopyTo(dataToValidate, dataPosition);
                dataPosition += 8;
            }
            _checkSum = new Crc32().ComputeChecksum(dataToValidate);
            return _checkSum;
        }

        #region Properties

        public XmlDocument Doc
        {
            get
            {
                // A new document is built on every read, so each access recomputes the checksum.
                XmlDocument _doc = new XmlDocument();
                _doc.LoadXml("<?xml version=\"1.0\" encoding=\"utf-8\"?>\r\n<module></module>");
                _doc.DocumentElement.SetAttribute("system_type", _systemType.ToString());
                _doc.DocumentElement.SetAttribute("hardware_type", _hardwareType.ToString());
                _doc.DocumentElement.SetAttribute("firmware_version", _firmwareVersion.ToString());
                // The serial is written as eight hex digits of its Reverse() value; the setter
                // parses those digits and applies Reverse() again.
                _doc.DocumentElement.SetAttribute("serial_number", _serialNumber.Reverse().ToString("X8"));
                // Empty firmware produces no data element, and loading such a file leaves the
                // firmware empty, so the checksum still matches.
                if(_firmwareData.Length != 0)
                {
                    XmlElement dataElement = _doc.CreateElement("data");
                    dataElement.InnerText = Convert.ToBase64String(_firmwareData);
                    _doc.DocumentElement.AppendChild(dataElement);
                }
                for (int i = 0; i < _configurationCommands.Count; i++)
                {
                    XmlElement commandElement = _configurationCommands[i].SaveToXml(_doc);
                    _doc.DocumentElement.AppendChild(commandElement);
                }
                if (_plusCard != 0)
                {
                    XmlElement plusCardElement = _doc.CreateElement($"plus_card");
                    plusCardElement.InnerText = Convert.ToBase64String(BitConverter.GetBytes(_plusCard));
                    _doc.DocumentElement.AppendChild(plusCardElement);
                }
                if (_minusCard != 0)
                {
                    XmlElement minusCardElement = _doc.CreateElement($"minus_card");
                    minusCardElement.InnerText = Convert.ToBase64String(BitConverter.GetBytes(_minusCard));
                    _doc.DocumentElement.AppendChild(minusCardElement);
                }
                XmlElement checksumElement = _doc.CreateElement($"checksum");
                // The four CRC bytes, in machine byte order and Base64-encoded; the setter reads
                // them back with BitConverter.ToUInt32.
                checksumElement.InnerText = Convert.ToBase64String(BitConverter.GetBytes(ComputeCheckSum()));
                _doc.DocumentElement.AppendChild(checksumElement);
                return _doc;
            }
            set
            {
                try
                {
                    XmlDocument _doc = value;
                    // Each required root attribute is checked before use and raises XmlException
                    // when missing, while an unknown enum name makes Enum.Parse throw instead.
                    if (_doc.DocumentElement.Name != "module") throw new XmlException("Invalid file format");
                    if (_doc.DocumentElement.Attributes["system_type"] == null) throw new XmlException("Invalid file format");
                    _systemType = (SystemType)Enum.Parse(typeof(SystemType), _doc.DocumentElement.Attributes["system_type"].Value);
                    if (_doc.DocumentElement.Attributes["hardware_type"] == null) throw new XmlException("Invalid file format");
                    _hardwareType = (HardwareType)Enum.Parse(typeof(HardwareType), _doc.DocumentElement.Attributes["hardware_type"].Value);
                    if (_doc.DocumentElement.Attributes["firmware_version"] == null) throw new XmlException("Invalid file format");
                    FirmwareVersion fwVer = new FirmwareVersion();
                    if (!FirmwareVersion.TryPrase(_doc.DocumentElement.Attributes["firmware_version"].Value, out fwVer)) throw new XmlException("Invalid file format");
                    _firmwareVersion = fwVer;
                    if (_doc.DocumentElement.Attributes["serial_number"] == null) throw new XmlException("Invalid file format");
                    uint _sn = 0;
                    if (!uint.TryParse(_doc.DocumentElement.Attributes["serial_number"].Value, System.Globalization.NumberStyles.HexNumber, null, out _sn))
                    {
                        throw new XmlException("Invalid file format");
                    }
                    _serialNumber = _sn.Reverse();
                    // Optional content is reset first, so elements absent from the file end up
                    // empty or zero rather than keeping old values. Fields assigned before a later
                    // failure keep their new values.
                    _firmwareData = new byte[0];
                    _configurationCommands.Clear();
                    _plusCard = 0;
                    _minusCard = 0;
                    // Stays 0 when there is no checksum element, so such a file is rejected unless
                    // the computed CRC happens to be 0.
                    uint _chsumIndFile = 0;
                    for (int i = 0; i < _doc.DocumentElement.ChildNodes.Count; i++)
                    {
                        // Children are matched by name. A repeated data, checksum or card element
                        // overwrites the earlier one, while every configuration element is
                        // appended in document order.
                        if (_doc.DocumentElement.ChildNodes[i].Name == "data")
                            _firmwareData = Convert.FromBase64String(_doc.DocumentElement.ChildNodes[i].InnerText);
                        if (_doc.DocumentElement.ChildNodes[i].Name == "checksum")
                            _chsumIndFile = BitConverter.ToUInt32(Convert.FromBase64String(_doc.DocumentElement.ChildNodes[i].InnerText), 0);
                        if (_doc.DocumentElement.ChildNodes[i].Name == "configuration")
                        {
                            ConfigurationCommand _cmd = new ConfigurationCommand();
                            try
                            {
                                _cmd.LoadFromXml(_doc.DocumentElement.ChildNodes[i]);
                                _configurationCommands.Add(_cmd);
                            }
                            catch { throw; }
                        }
                        if (_doc.DocumentElement.ChildNodes[i].Name == "plus_card")
                        {
                            try
                            {
                                // Throws if the decoded Base64 is shorter than eight bytes.
                                _plusCard = BitConverter.ToUInt64(Convert.FromBase64String(_doc.DocumentElement.ChildNodes[i].InnerText), 0);
                            }
                            catch { throw; }
                        }
                        if (_doc.DocumentElement.ChildNodes[i].Name == "minus_card")
                        {
                            try
                            {
                                _minusCard = BitConverter.ToUInt64(Convert.FromBase64String(_doc.DocumentElement.ChildNodes[i].InnerText), 0);
                            }
                            catch { throw; }
                        }
                    }
                    uint _chsumOfData = ComputeCheckSum();
                    // Recomputing over the loaded fields detects any edit to the covered content;
                    // a mismatch throws only after all fields have been replaced.
                    if (_chsumIndFile != _chsumOfData) throw new Exception("File corrupted.");
                }
                catch { throw; }
            }
        }
        #endregion
    }
}
