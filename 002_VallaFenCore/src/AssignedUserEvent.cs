/*
 * Describes an event code tied to a person within a system, with change tracking and XML
 * round-tripping. Each property setter that receives a new value sets Changed, which raises
 * OnChanged only on a false-to-true transition. The constructor, Clone and LoadFromClipBoardXml
 * write the backing fields directly, so they neither set Changed nor raise the event.
 * SaveToClipBoardXml and LoadFromClipBoardXml use the same attribute names, so an element written
 * by one can be read back by the other.
 */
using System;
using System.Xml;
using RALLARIO.XmlLoadSave;

namespace VallaFen.Core
{
    public class AssignedUserEvent : XmlLoadSave, ICloneable
    {
        public event EventHandler OnChanged;
        private bool _changed = true;
        /// <summary>
        /// Starts as true, so the first assignment of true raises nothing; a caller must set it to
        /// false before later edits can notify. Setting it to false never raises OnChanged.
        /// </summary>
        public bool Changed { get { return _changed; } set { if (_changed != value) { _changed = value; if (OnChanged != null & value) OnChanged(this, EventArgs.Empty); } } }

        private int _systemId;
        [XmlSerializable()]
        public int SystemId { get { return _systemId; } set { if (_systemId != value) { _systemId = value; Changed = true; } } }

        private int _eventCode;
        [XmlSerializable()]
        public int EventCode { get { return _eventCode; } set { if (_eventCode != value) { _eventCode = value; Changed = true; } } }


        private int _idPerson;
        [XmlSerializable()]
        public int IdPerson { get { return _idPerson; } set { if (_idPerson != value) { _idPerson = value; Changed = true; } } }


        private string _name = string.Empty;
        [XmlSerializable()]
        public string Name { get { return _name; } set { if (_name != value) { _name = value; Changed = true; } } }

        private string _description = string.Empty;
        [XmlSerializable()]
        public string Description { get { return _description; } set { if (_description != value) { _description = value; Changed = true; } } }

        private int _order;
        [XmlSerializable()]
        public int Order { get { return _order; } set { if (_order != value) { _order = value; Changed = true; } } }

        /// <summary>
        /// Unlike the other data properties, Flag carries no XmlSerializable attribute; it still
        /// reaches the clipboard XML through the explicit methods below.
        /// </summary>
        private int _flag;
        public int Flag { get { return _flag; } set { if (_flag != value) { _flag = value; Changed = true; } } }
        


        public AssignedUserEvent() { }
        /// <summary>
        /// Assigns fields rather than properties, so Changed keeps its initial true and no handler
        /// runs.
        /// </summary>
        public AssignedUserEvent(int systemId, int eventCode, int idPerson, string name, string description, int order, int flags) : this()
        {
            _systemId = systemId;
            _eventCode = eventCode;
            _idPerson = idPerson;
            _name = name;
            _description = description;
            _order = order;
            _flag = flags;
        }

        /// <summary>
        /// Produces a new instance from the same field values; OnChanged subscribers are not
        /// carried over, and the copy starts with Changed true.
        /// </summary>
        public Object Clone()
        {
            return new AssignedUserEvent(_systemId, _eventCode, _idPerson, _name, _description, _order, _flag);
        }


        #region SaveToClipBoardXml & LoadFromClipBoardXml
        public XmlElement SaveToClipBoardXml(XmlDocument doc)
        {
            XmlElement retEl = doc.CreateElement("AssignedUserEvent");
            retEl.SetAttribute("SystemID", _systemId.ToString());
            retEl.SetAttribute("EventCode", _eventCode.ToString());
            retEl.SetAttribute("PersonID", _idPerson.ToString());
            retEl.SetAttribute("Name", _name);
            retEl.SetAttribute("Description", _description);
            retEl.SetAttribute("Order", _order.ToString());
            retEl.SetAttribute("Flag", _flag.ToString());
            return retEl;
        }

        /// <summary>
        /// Returns false without changing anything when SystemID is absent. Any other missing
        /// attribute or non-integer text raises inside the try and yields false, but fields
        /// assigned before that point keep their new values.
        /// </summary>
        public bool LoadFromClipBoardXml(XmlNode node)
        {
            try
            {
                XmlAttributeCollection attributeCollection = node.Attributes;
                if (attributeCollection["SystemID"] != null)
                    _systemId = Int32.Parse(attributeCollection["SystemID"].Value);
                else
                    return false;
                _eventCode = Int32.Parse(attributeCollection["EventCode"].Value);
                _idPerson = Int32.Parse(attributeCollection["PersonID"].Value);
                _name = attributeCollection["Name"].Value;
                _description = attributeCollection["Description"].Value;
                _order = Int32.Parse(attributeCollection["Order"].Value);
                _flag = Int32.Parse(attributeCollection["Flag"].Value);
            }
            catch
            {
                return false;
            }
            return true;
        }
        #endregion

    }

}
