/*
 * Loads, saves and checks an XML configuration package of device commands and optional firmware
 * fragments, and gathers the results reported for each item once they have been sent to a device.
 * A TFCFG holds header values (id, serial number, creation time, description) plus two
 * collections, and subscribes to the completion event of every item added to them. Writing
 * produces a "tfcfg" document whose checksum attribute is a CRC over the header and every item.
 * Reading fills the object from such a document and recomputes the checksum last, throwing
 * ChecksumException on mismatch. Each item's SetResponse records its result, and the package
 * raises its own event only when no item is still Unknown.
 */
using RALLARIO.SDK.Utilities;
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using System.Linq;
using RALLARIO.SDK;

namespace RALLARIO.SDK
{
    // This class is used to load configuration files for programming them into devices.
    public class TFCFG : ICommunicationCompleted
    {
        /// <summary>
        /// Thrown by FromXmlDocument after all items are loaded when the recomputed CRC differs
        /// from the stored checksum attribute.
        /// </summary>
        public class ChecksumException : ApsException
        {
            public ChecksumException() : base() { }
        }
        /// <summary>
        /// Inside TFCFG this nested type hides System.FormatException, so a missing attribute
        /// surfaces as this type, while a bad number from int.Parse or bad base64 still surfaces as
        /// System.FormatException.
        /// </summary>
        public class FormatException : ApsException
        {
            public FormatException() : base() { }
            public FormatException(string message) : base(message) { }
        }
        /// <summary>
        /// One indexed block of firmware bytes, stored in XML as base64 text with an index
        /// attribute.
        /// </summary>
        public class FirmwareFragment : ICommunicationCompleted
        {
            public event ICommunicationCompletedEventHandler CommunicationCompleted;
            public object Tag { get; set; } = null;
            [System.ComponentModel.Browsable(false)]
            public RequestResult RequestResult { get; internal set; } = RequestResult.Unknown;
            public int Index { get; set; } = 0;
            public List<byte> Data { get; set; } = null;
            public FirmwareFragment() { }
            public FirmwareFragment(int order) : this() { Index = order; }
            public FirmwareFragment(int order, List<byte> data) : this(order) { Data = data; }
            /// <summary>
            /// Data must be non-null, because ToArray is called on it directly; the index is
            /// written as decimal text.
            /// </summary>
            public XmlElement ToXmlElement(XmlDocument doc)
            {
                try
                {
                    XmlElement element = doc.CreateElement(TFCFG_ELEMENT_FRAGMENT);
                    element.InnerText = Convert.ToBase64String(Data.ToArray());
                    element.SetAttribute(TFCFG_ATTRIBUTE_INDEX, Index.ToString());
                    return element;
                }
                catch { throw; }
            }
            /// <summary>
            /// The index attribute is required and must parse as an int; the element's inner text
            /// is decoded from base64 into Data.
            /// </summary>
            public static FirmwareFragment FromXmlElement(XmlElement element)
            {
                try
                {
                    FirmwareFragment fFragment = new FirmwareFragment();
                    if (element.Attributes[TFCFG_ATTRIBUTE_INDEX] == null) throw new FormatException(string.Format(EXCEPTION_MESSAGE_MISSING_REQUIRED_ATTRIBUTE, element.Name, TFCFG_ATTRIBUTE_INDEX));
                    fFragment.Index = int.Parse(element.Attributes[TFCFG_ATTRIBUTE_INDEX].Value);
                    fFragment.Data = Convert.FromBase64String(element.InnerText).ToList<byte>();
                    return fFragment;
                }
                catch { throw; }
            }
            /// <summary>
            /// Only the result is kept (the response payload is ignored), and the device is passed
            /// on as the event sender so a listening TFCFG can react.
            /// </summary>
            public void SetResponse(ApsDevice device, CommandData data, RequestResult result)
            {
                try
                {
                    RequestResult = result;
                    CommunicationCompleted?.Invoke(device, this);
                }
                catch { throw; }
            }
        }
        /// <summary>
        /// One indexed device command with an optional description; unlike a fragment it keeps the
        /// device's response payload.
        /// </summary>
        public class Command : ICommunicationCompleted
        {
            public event ICommunicationCompletedEventHandler CommunicationCompleted;
            public object Tag { get; set; } = null;
            public RequestResult RequestResult { get; internal set; } = RequestResult.Unknown;
            public int Index { get; set; } = 0;
            public string Description { get; set; } = string.Empty;
            public List<byte> Data { get; set; } = null;
            /// <summary>
            /// Filled by SetResponse, so it stays null until the device has answered this command.
            /// </summary>
            public CommandData ResponseData = null;
            public Command() { }
            public Command(int order, string description) : this()
            {
                Index = order;
                Description = description;
            }
            public Command(int order, string description, List<byte> data) : this(order, description) { Data = data; }
            public XmlElement ToXmlElement(XmlDocument doc)
            {
                try
                {
                    XmlElement element = doc.CreateElement(TFCFG_ELEMENT_COMMAND);
                    element.InnerText = Convert.ToBase64String(Data.ToArray());
                    element.SetAttribute(TFCFG_ATTRIBUTE_INDEX, Index.ToString());
                    if (!string.IsNullOrEmpty(Description)) element.SetAttribute(TFCFG_ATTRIBUTE_DESCRIPTION, Description);
                    return element;
                }
                catch { throw; }
            }
            /// <summary>
            /// Description is optional and keeps its empty default when the attribute is absent;
            /// index and base64 data follow the same rules as a fragment.
            /// </summary>
            public static Command FromXmlElement(XmlElement element)
            {
                try
                {
                    Command command = new Command();
                    if (element.Attributes[TFCFG_ATTRIBUTE_INDEX] == null) throw new FormatException(string.Format(EXCEPTION_MESSAGE_MISSING_REQUIRED_ATTRIBUTE, element.Name, TFCFG_ATTRIBUTE_INDEX));
                    command.Index = int.Parse(element.Attributes[TFCFG_ATTRIBUTE_INDEX].Value);
                    command.Data = Convert.FromBase64String(element.InnerText).ToList<byte>();
                    if (element.Attributes[TFCFG_ATTRIBUTE_DESCRIPTION] != null) command.Description = element.Attributes[TFCFG_ATTRIBUTE_DESCRIPTION].Value;
                    return command;
                }
                catch { throw; }
            }
            /// <summary>
            /// ResponseData is stored before the event is raised, so handlers can already read it.
            /// </summary>
            public void SetResponse(ApsDevice device, CommandData data, RequestResult result)
            {
                try
                {
                    RequestResult = result;
                    ResponseData = data;
                    CommunicationCompleted?.Invoke(device, this);
                }
                catch { throw; }
            }
        }
        private const string TFCFG_DOCUMENT_ELEMENT = "tfcfg";
        private const string TFCFG_ELEMENT_COMMAND = "command";
        private const string TFCFG_ELEMENT_FIRMWARE = "firmware";
        private const string TFCFG_ELEMENT_FRAGMENT = "fragment";
        private const string TFCFG_ATTRIBUTE_ID = "id";
        /// <summary>
        /// Readable creation time; loading never reads it and uses the _long form, which
        /// round-trips the exact ticks.
        /// </summary>
        private const string TFCFG_ATTRIBUTE_CREATION_TIME_UTC = "creation_time_utc";
        private const string TFCFG_ATTRIBUTE_CREATION_TIME_UTC_LONG = "creation_time_utc_long";
        private const string TFCFG_ATTRIBUTE_DESCRIPTION = "description";
        private const string TFCFG_ATTRIBUTE_CHECKSUM = "checksum";
        private const string TFCFG_ATTRIBUTE_SERIAL_NUMBER = "serial_number";
        private const string TFCFG_ATTRIBUTE_INDEX = "index";
        private const string EXCEPTION_MESSAGE_INVALID_DOCUMENT_ELEMENT_NAME = "Unexpected document element name (\"{0}\").";
        private const string EXCEPTION_MESSAGE_MISSING_REQUIRED_ATTRIBUTE = "Missing required attribute (element \"{0}\", attribute \"{1}\").";
        private const string EXCEPTION_MESSAGE_SINGLE_OR_NONE_ELEMENT_ALLOWED = "Single or none element \"{0}\" allowed.";
        /// <summary>
        /// The id and serial number default to zero, and the creation time is taken when the object
        /// is constructed unless a document supplies it.
        /// </summary>
        private ulong _id = 0;
        private uint _serialNumber = 0;
        private DateTime _creationTimeUtc = DateTime.UtcNow;
        private string _description = string.Empty;
        private ApsCollection<FirmwareFragment> _firmware = new ApsCollection<FirmwareFragment>();
        public object Tag { get; set; } = null;
        public ulong Id
        {
            get { return _id; }
            set { _id = value; }
        }
        public uint SerialNumber
        {
            get { return _serialNumber; }
            set { _serialNumber = value; }
        }
        public DateTime CreationTimeUtc
        {
            get { return _creationTimeUtc; }
        }
        public string Description
        {
            get { return _description; }
            set { _description = value; }
        }
        public ApsCollection<FirmwareFragment> Firmware
        {
            get
            {
                return _firmware;
            }
            // Null is accepted; every reader of Firmware checks for null. A non-null collection
            // gets the add hook, and the items already in it are subscribed here because the hook
            // only sees later additions.
            set
            {
                _firmware = value;
                if (_firmware != null)
                {
                    _firmware.BeforeItemAdded += new ApsCollection<FirmwareFragment>.ApsCollectionCancelEventHandler(_firmware_BeforeItemAdded);
                    foreach (FirmwareFragment item in _firmware)
                    {
                        item.CommunicationCompleted += new ICommunicationCompletedEventHandler(Item_Completed);
                    }
                }
            }
        }
        public ApsCollection<Command> Commands { get; } = new ApsCollection<Command>();
        public event ICommunicationCompletedEventHandler CommunicationCompleted;
        [System.ComponentModel.Browsable(false)]
        public RequestResult RequestResult
        {
            // Any item whose result is not Success, including Unknown, makes the package
            // InnerCommandFailed; with no items at all the result is Success.
            get
            {
                if (Firmware != null) foreach (var fragment in Firmware)
        		if(fragment.RequestResult != RequestResult.Success) return RequestResult.InnerCommandFailed;
                foreach (var command in Commands)
        		if(command.RequestResult != RequestResult.Success) return RequestResult.InnerCommandFailed;
                return RequestResult.Success;
            }
        }
        /// <summary>
        /// The hooks subscribe each newly added item to Item_Completed, which is how the package
        /// learns of individual responses.
        /// </summary>
        public TFCFG()
        {
            _firmware.BeforeItemAdded += new ApsCollection<FirmwareFragment>.ApsCollectionCancelEventHandler(_firmware_BeforeItemAdded);
            Commands.BeforeItemAdded += new ApsCollection<Command>.ApsCollectionCancelEventHandler(_commands_BeforeItemAdded);
        }
        public TFCFG(ulong id, uint serialNumber, string description) : this()
        {
            _id = id;
            _serialNumber = serialNumber;
            _description = description;
        }
        /// <summary>
        /// Errors from reading, parsing or checksum checking propagate out of the constructor.
        /// </summary>
        public TFCFG(string path) : this() { try { LoadFromFile(path); } catch { throw; } }
        private void _commands_BeforeItemAdded(object sender, ApsEventArgsCancel<Command> e)
        {
            e.Item.CommunicationCompleted += new ICommunicationCompletedEventHandler(Item_Completed);
        }
        private void _firmware_BeforeItemAdded(object sender, ApsEventArgsCancel<FirmwareFragment> e)
        {
            e.Item.CommunicationCompleted += new ICommunicationCompletedEventHandler(Item_Completed);
        }
        /// <summary>
        /// Returns early while any item is still Unknown. Example: with two commands, the first
        /// response finds the second Unknown and stops; the second response finds none and raises
        /// the package event.
        /// </summary>
        private void Item_Completed(object sender, ICommunicationCompleted completed)
        {
            if (Firmware != null) foreach (var fragment in Firmware)
            {
                if (fragment.RequestResult == RequestResult.Unknown) return;
            }
            foreach (var command in Commands)
            {
                if (command.RequestResult == RequestResult.Unknown) return;
            }
            // The sender is whatever the last reporting item passed, which is the device in both
            // item types; the package itself is the completed argument.
            CommunicationCompleted?.Invoke(sender, this);
        }

        /// <summary>
        /// The CRC input is the header bytes, then each command's index and data, then each
        /// fragment's index and data, all in collection order; description and the readable time
        /// are not covered.
        /// </summary>
        private uint ComputeCheckSum()
        {
            List<byte> bytes = new List<byte>();
            bytes.AddRange(BitConverter.GetBytes(_id));
            bytes.AddRange(BitConverter.GetBytes(_serialNumber));
            // Ticks are 8 bytes, so the header contributes 8 + 4 + 8 = 20 bytes before any item.
            bytes.AddRange(BitConverter.GetBytes(_creationTimeUtc.Ticks));
            if (Commands != null)
            {
                foreach (Command command in Commands)
                {
                    // Each index adds 4 bytes, e.g. a command with index 3 and 10 data bytes adds
                    // 14 bytes; null Data would throw here.
                    bytes.AddRange(BitConverter.GetBytes(command.Index));
                    bytes.AddRange(command.Data);
                }
            }
            if (_firmware != null)
            {
                foreach (FirmwareFragment fragment in _firmware)
                {
                    bytes.AddRange(BitConverter.GetBytes(fragment.Index));
                    bytes.AddRange(fragment.Data);
                }
            }
            return ApsSecurity.Crc(bytes);
        }
        public XmlDocument ToXmlDocument()
        {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(string.Format("<?xml version=\"1.0\" encoding=\"utf-8\"?>\r\n<{0}></{0}>", TFCFG_DOCUMENT_ELEMENT));
            // The serial number passes through Reverse before hex formatting, and FromXmlDocument
            // applies Reverse after parsing the hex, so both sides must keep using the same pair
            // of calls.
            doc.DocumentElement.SetAttribute(TFCFG_ATTRIBUTE_SERIAL_NUMBER, _serialNumber.Reverse().ToString("X8"));
            doc.DocumentElement.SetAttribute(TFCFG_ATTRIBUTE_CREATION_TIME_UTC, _creationTimeUtc.ToString("yyyy-MM-ddTHH:mm:ss"));
            if (!string.IsNullOrEmpty(_description)) doc.DocumentElement.SetAttribute(TFCFG_ATTRIBUTE_DESCRIPTION, _description);
            doc.DocumentElement.SetAttribute(TFCFG_ATTRIBUTE_ID, _id.ToString());
            // The 4-byte CRC, in BitConverter byte order, encodes to 8 base64 characters ending in
            // "==".
            doc.DocumentElement.SetAttribute(TFCFG_ATTRIBUTE_CHECKSUM, Convert.ToBase64String(BitConverter.GetBytes(ComputeCheckSum())));
            // ToBinary keeps the DateTimeKind along with the ticks; "X8" sets only a minimum
            // width, so the full 64-bit value is written as needed.
            doc.DocumentElement.SetAttribute(TFCFG_ATTRIBUTE_CREATION_TIME_UTC_LONG, _creationTimeUtc.ToBinary().ToString("X8"));
            if (_firmware != null)
            {
                // An empty firmware element is never written, and loading treats its absence as no
                // fragments.
                if (_firmware.Count > 0)
                {
                    XmlElement firmware = doc.CreateElement(TFCFG_ELEMENT_FIRMWARE);
                    foreach (FirmwareFragment fragment in _firmware)
                    {
                        XmlElement element = doc.CreateElement(TFCFG_ELEMENT_FRAGMENT);
                        element.SetAttribute(TFCFG_ATTRIBUTE_INDEX, fragment.Index.ToString());
                        element.InnerText = Convert.ToBase64String(fragment.Data.ToArray());
                        firmware.AppendChild(element);
                    }
                    doc.DocumentElement.AppendChild(firmware);
                }
            }
            // Commands follow the firmware element, but their document position does not affect
            // the checksum, which only depends on collection order.
            foreach (Command command in Commands) doc.DocumentElement.AppendChild(command.ToXmlElement(doc));
            return doc;
        }
        public void FromXmlDocument(XmlDocument doc)
        {
            try
            {
                // Checks run in a fixed order (root name, id, serial number, binary time,
                // checksum) and the first missing one throws before later values are read.
                if (doc.DocumentElement.Name != TFCFG_DOCUMENT_ELEMENT) throw new FormatException(string.Format(EXCEPTION_MESSAGE_INVALID_DOCUMENT_ELEMENT_NAME, doc.DocumentElement.Name));
                if (doc.DocumentElement.Attributes[TFCFG_ATTRIBUTE_ID] == null) throw new FormatException(string.Format(EXCEPTION_MESSAGE_MISSING_REQUIRED_ATTRIBUTE, doc.DocumentElement.Name, TFCFG_ATTRIBUTE_ID));
                Id = ulong.Parse(doc.DocumentElement.Attributes[TFCFG_ATTRIBUTE_ID].Value);
                if (doc.DocumentElement.Attributes[TFCFG_ATTRIBUTE_SERIAL_NUMBER] == null) throw new FormatException(string.Format(EXCEPTION_MESSAGE_MISSING_REQUIRED_ATTRIBUTE, doc.DocumentElement.Name, TFCFG_ATTRIBUTE_SERIAL_NUMBER));
                // Parsed as hex, so the value must be written without a "0x" prefix, as
                // ToXmlDocument produces it.
                SerialNumber = uint.Parse(doc.DocumentElement.Attributes[TFCFG_ATTRIBUTE_SERIAL_NUMBER].Value, System.Globalization.NumberStyles.HexNumber).Reverse();
                if (doc.DocumentElement.Attributes[TFCFG_ATTRIBUTE_CREATION_TIME_UTC_LONG] == null) throw new FormatException(string.Format(EXCEPTION_MESSAGE_MISSING_REQUIRED_ATTRIBUTE, doc.DocumentElement.Name, TFCFG_ATTRIBUTE_CREATION_TIME_UTC_LONG));
                _creationTimeUtc = DateTime.FromBinary(long.Parse(doc.DocumentElement.Attributes[TFCFG_ATTRIBUTE_CREATION_TIME_UTC_LONG].Value, System.Globalization.NumberStyles.HexNumber));
                if (doc.DocumentElement.Attributes[TFCFG_ATTRIBUTE_CHECKSUM] == null) throw new FormatException(string.Format(EXCEPTION_MESSAGE_MISSING_REQUIRED_ATTRIBUTE, doc.DocumentElement.Name, TFCFG_ATTRIBUTE_CHECKSUM));
                // Only the first 4 decoded bytes are read; fewer than 4 bytes makes ToUInt32
                // throw.
                uint checksum = BitConverter.ToUInt32(Convert.FromBase64String(doc.DocumentElement.Attributes[TFCFG_ATTRIBUTE_CHECKSUM].Value), 0);
                if (doc.DocumentElement.Attributes[TFCFG_ATTRIBUTE_DESCRIPTION] != null) Description = doc.DocumentElement.Attributes[TFCFG_ATTRIBUTE_DESCRIPTION].Value;
                // Loaded items are appended to the current collections, and the later CRC check
                // covers everything in them, including items present before the call.
                foreach (XmlNode child in doc.DocumentElement.ChildNodes)
                {
                    if (child.Name == TFCFG_ELEMENT_FIRMWARE)
                    {
                        foreach (XmlNode fragment in child.ChildNodes)
                        {
                            // Every child of the firmware element must be an element, because a
                            // non-element node such as a comment fails this cast.
                            _firmware.Add(FirmwareFragment.FromXmlElement((XmlElement)fragment));
                        }
                    }
                    else if (child.Name == TFCFG_ELEMENT_COMMAND)
                    {
                        Commands.Add(Command.FromXmlElement((XmlElement)child));
                    }
                }
                // The check runs after loading, so on mismatch the object already holds the loaded
                // values and items when ChecksumException is thrown.
                if (ComputeCheckSum() != checksum) throw new ChecksumException();
            }
            catch { throw; }
        }
        public void LoadFromFile(string path)
        {
            try
            {
                XmlDocument doc = new XmlDocument();
                // With no resolver set, external DTDs and entities referenced by the file are not
                // fetched while loading.
                doc.XmlResolver = null;
                doc.Load(path);
                FromXmlDocument(doc);
            }
            catch { throw; }
        }
        public void SaveToFile(string path)
        {
            try
            {
                this.ToXmlDocument().Save(path);
            }
            catch { throw; }
        }

        /// <summary>
        /// The package is never answered as a single request; its result and completion event are
        /// derived from its items instead.
        /// </summary>
        public void SetResponse(ApsDevice device, CommandData data, RequestResult result)
        {
            throw new NotSupportedException();
        }
    }
}
