/*
 * Holds a controller address, reader address, key code and status id, with change tracking and XML
 * persistence. Each property setter sets Changed only when the value really differs. Constructors
 * and LoadFromXml assign fields directly and leave the flag alone, and it starts true, so a new,
 * cloned or loaded rule reports Changed until a caller resets it. SaveToXml and LoadFromXml use
 * the same four attribute names, so a saved element loads back into an equal rule.
 */
using System;
using System.Xml;

namespace SolvaTia.Core
{
    public class BindingRule : IComparable, ICloneable
    {
        int _controllerAddress;
        public int ControllerAddress
        {
            get
            {
                return _controllerAddress;
            }
            set
            {
                if (_controllerAddress != value)
                {
                    _changed = true;
                    _controllerAddress = value;
                }
            }
        }
        int _readerAddress;
        public int ReaderAddress
        {
            get
            {
                return _readerAddress;
            }
            set
            {
                if (_readerAddress != value)
                {
                    _changed = true;
                    _readerAddress = value;
                }
            }
        }
        int _keyCode;
        public int KeyCode
        {
            get
            {
                return _keyCode;
            }
            set
            {
                if (_keyCode != value)
                {
                    _changed = true;
                    _keyCode = value;
                }
            }
        }
        int _idStatus;
        public int IDStatus
        {
            get
            {
                return _idStatus;
            }
            set
            {
                if (_idStatus != value)
                {
                    _changed = true;
                    _idStatus = value;
                }
            }
        }

        /// <summary>
        /// Starts true; only callers reset it, through the setter.
        /// </summary>
        bool _changed = true;
        public bool Changed
        {
            get
            {
                return _changed;
            }
            set
            {
                _changed = value;
            }
        }

        public BindingRule() { }
        public BindingRule(XmlNode node)
        {
            LoadFromXml(node);
        }
        public BindingRule(int controllerAddress, int readerAddress, int keyCode, int idStatus)
        {
            _controllerAddress = controllerAddress;
            _readerAddress = readerAddress;
            _keyCode = keyCode;
            _idStatus = idStatus;
        }

        public int CompareTo(object obj)
        {
            BindingRule rule = obj as BindingRule;
            // The order compares field by field: controller, reader, key, then status.
            // A null or non-rule argument throws.
            int result = ControllerAddress.CompareTo(rule.ControllerAddress);
            if (result == 0) result = ReaderAddress.CompareTo(rule.ReaderAddress);
            if (result == 0) result = KeyCode.CompareTo(rule.KeyCode);
            if (result == 0) result = IDStatus.CompareTo(rule.IDStatus);
            return result;
        }

        /// <summary>
        /// Example: rules (1, 2, 3) and (1, 2, 5) give −2 × 0x100 = −512. Keys loaded from XML fit
        /// a byte, so the key term stays below one reader step of 0x10000. The controller term
        /// outweighs the reader term only while reader addresses differ by less than 256.
        /// </summary>
        public int CompareWOStatus(object obj)
        {
            BindingRule rule = obj as BindingRule;
            // The field order of CompareTo packed into one int without the status, so two rules for the same controller,
            // reader and key compare as 0.
            return (ControllerAddress - rule.ControllerAddress) * 0x01000000 + (ReaderAddress - rule.ReaderAddress) * 0x00010000 + (KeyCode - rule.KeyCode) * 0x00000100;
        }

        public object Clone()
        {
            // The copy goes through the four-value constructor, so its Changed is true whatever
            // the source's flag.
            return new BindingRule(ControllerAddress, ReaderAddress, KeyCode, IDStatus);
        }

        public XmlElement SaveToXml(XmlDocument doc)
        {
            XmlElement node;
            node = doc.CreateElement("BindingRule");

            node.SetAttribute("ControllerAddress", _controllerAddress.ToString());
            node.SetAttribute("ReaderAddress", _readerAddress.ToString());
            node.SetAttribute("KeyCode", _keyCode.ToString());
            // The status id is stored under StatusID, the name LoadFromXml reads back.
            node.SetAttribute("StatusID", _idStatus.ToString());


            return node;
        }

        public void LoadFromXml(XmlNode xmlIn)
        {
            XmlAttributeCollection attributes = xmlIn.Attributes;

            // Each attribute must be present and parse as an integer, and KeyCode must parse as a
            // byte, 0 to 255, before it is widened to int. A missing attribute or unparsable text
            // throws, and fields assigned before that point stay overwritten.
            _controllerAddress = int.Parse(attributes["ControllerAddress"].Value);
            _readerAddress = int.Parse(attributes["ReaderAddress"].Value);
            _keyCode = byte.Parse(attributes["KeyCode"].Value);
            _idStatus = int.Parse(attributes["StatusID"].Value);
        }
    }
}
