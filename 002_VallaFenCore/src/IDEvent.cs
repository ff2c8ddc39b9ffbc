/*
 * Represents one logged event with its time, status, person and flag bits, plus change metadata.
 * Warning is stored as bit 8 of the public Flags field, so setting it edits Flags directly. Events
 * can be cloned and written to or read from an XML element whose attributes carry most fields.
 * LoadFromXml fills only the attributes present and stamps EventChangeDateTime with the current
 * time.
 */
using System;
using System.Xml;

namespace  VallaFen.Core
{
    public class IDEvent : ICloneable
    {
        /// <summary>
        /// Kinds of an event, held in Flags beside bit 4 (edited) and bit 8 (Warning): Manual (bit 2)
        /// marks an event inserted by the attendance calculation or by hand, not read from a terminal.
        /// </summary>
        public enum IDEventKind
        {
            Manual = 2
        }

        public DateTime EventDateTime;
        /// <summary>
        /// Stays -1 until a constructor or the XML sets a status.
        /// </summary>
        public int IdStatus = -1;
        /// <summary>
        /// Missing entry record means that between two consecutive records an entry was blocked fe. because of not enough space in the memory
        /// </summary>
        public bool MissingEntry { get; set; }

        /// <summary>
        /// Consecutive  records showed up same state (fe. door closed)
        /// </summary>
        public bool ConsecutiveStatesWarning { get; set; }

        /// <summary>
        /// Event with a problem that the customer should be warned about.
        /// </summary>
        public bool Warning 
        {
            get { return  (Flags & 8) == 8; }
            set 
            {
                // Flips bit 8 only when it differs, leaving the other Flags bits intact.
                if (Warning != value)
                {
                    if (value)
                        Flags |= 8;
                    else
                        Flags &= ~8;
                }
            }
        }

        public int Id_Person;
        public int Id;
        public int IdChanged;
        public String ChangeDescription = String.Empty;
        public DateTime EventChangeDateTime;
        public int Flags;
        public object Tag;

        public IDEvent()
        { }

        public IDEvent(XmlNode xmlIn)
            : this()
        {
            LoadFromXml(xmlIn);
        }

        public IDEvent(DateTime eventDateTime, int id, int idStatus, int flags, int id_Person, int idChanged, string changeDescription, DateTime eventChangeDateTime)
        {
            EventDateTime = eventDateTime;
            IdStatus = idStatus;
            Id = id;
            Id_Person = id_Person;
            Flags = flags;
            IdChanged = idChanged;
            ChangeDescription = changeDescription;
            EventChangeDateTime = eventChangeDateTime;
        }

        public IDEvent(DateTime eventDateTime, int id, int idStatus, int flags, int id_Person, int idChanged, string changeDescription, DateTime eventChangeDateTime, object tag)
            : this(eventDateTime, id, idStatus, flags, id_Person, idChanged, changeDescription, eventChangeDateTime)
        {
            Tag = tag;
        }

        #region ICloneable Members

        public object Clone()
        {
            // The constructor copies the eight core fields. MissingEntry and
            // ConsecutiveStatesWarning are copied afterwards because the constructor does not take
            // them, and Tag is left null in the copy.
            IDEvent retEvent = new IDEvent(this.EventDateTime, this.Id, this.IdStatus, this.Flags, this.Id_Person, this.IdChanged, this.ChangeDescription, this.EventChangeDateTime);
            retEvent.MissingEntry = this.MissingEntry;
            retEvent.ConsecutiveStatesWarning = this.ConsecutiveStatesWarning;
            return retEvent;
        }

        #endregion

        #region na ukladani a nacitani do XMLka

        public XmlElement SaveToXml(XmlDocument doc)
        {
            XmlElement root = doc.CreateElement("IDEvent");

            // Written in the current culture's default format and read back by DateTime.Parse
            // under the current culture, so the round trip depends on a matching culture. Seconds
            // survive, but fractions of a second are lost.
            root.SetAttribute("DateTime", EventDateTime.ToString());
            root.SetAttribute("Id_Status", IdStatus.ToString());
            root.SetAttribute("Id_Person", Id_Person.ToString());
            root.SetAttribute("Id", Id.ToString());
            root.SetAttribute("Id_Changed", IdChanged.ToString());
            root.SetAttribute("Flags", Flags.ToString());
            // EventChangeDateTime, MissingEntry, ConsecutiveStatesWarning and Tag are not written.
            root.SetAttribute("ChangeDescription", ChangeDescription);

            return root;
        }

        public void LoadFromXml(XmlNode xmlIn)
        {
            XmlAttributeCollection attr = xmlIn.Attributes;

            // Each attribute is optional, and a missing one leaves the field's current value; for
            // example, IdStatus stays -1 on a new event. A present but non-numeric value makes
            // Int32.Parse throw FormatException.
            if (attr["DateTime"] != null)
                EventDateTime = DateTime.Parse(attr["DateTime"].Value);
            if (attr["Id_Status"] != null)
                IdStatus = Int32.Parse(attr["Id_Status"].Value);
            if (attr["Id_Person"] != null)
                Id_Person = Int32.Parse(attr["Id_Person"].Value);
            if (attr["Id"] != null)
                Id = Int32.Parse(attr["Id"].Value);
            if (attr["Id_Changed"] != null)
                IdChanged = Int32.Parse(attr["Id_Changed"].Value);
            if (attr["Flags"] != null)
                Flags = Int32.Parse(attr["Flags"].Value);
            if (attr["ChangeDescription"] != null)
                ChangeDescription = attr["ChangeDescription"].Value;

            // The change time is never read from XML; every load sets it to the moment of loading.
            EventChangeDateTime = DateTime.Now;
        }
        #endregion
    }
}
