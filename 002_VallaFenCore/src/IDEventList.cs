/*
 * Keeps a list of IDEvent objects that can be sorted by time, copied element by element, and
 * written to or read from XML. IDEventComparer orders events by EventDateTime and then by Id, and
 * IDEventList.Sort uses it in place of the default ordering. SaveToXml wraps each event's own XML
 * under one IDEventCollection element, and LoadFromXml appends an event for each IDEvent child
 * node. IDEventHistoryItem pairs one event, built from change-record fields, with a person
 * description.
 */
using System;
using System.Collections;
using System.Xml;

namespace VallaFen.Core
{
    #region IDEventComparer

    public class IDEventComparer : IComparer
    {
        public IDEventComparer() : base()
        {
        }

        public int Compare(object x, object y)
        {
            // Both arguments are cast with as, so both must be IDEvent instances. Equal times fall
            // back to Id: for Ids 5 and 3 the result is 2, so Id 3 sorts first.
            int c = DateTime.Compare((x as IDEvent).EventDateTime, (y as IDEvent).EventDateTime);
            if (c == 0) c = (x as IDEvent).Id - (y as IDEvent).Id;
            return c;
        }

        /// <summary>
        /// Gives the same ordering as Compare without needing a comparer instance.
        /// </summary>
        public static int CompareStatic(object x, object y)
        {
            int c = DateTime.Compare((x as IDEvent).EventDateTime, (y as IDEvent).EventDateTime);
            if (c == 0) c = (x as IDEvent).Id - (y as IDEvent).Id;
            return c;
        }
    }
    #endregion

    #region IDEventHistoryItem

    public class IDEventHistoryItem
    {
        private IDEvent _item;
        public IDEvent Item
        {
            get { return _item; }
        }

        public string PersonDescription
        {
            get { return _personDescription; }
        }

        private string _personDescription = string.Empty;

        public IDEventHistoryItem(DateTime eventDateTime, int id, int idStatus, int flags, int id_Person, int idChanged, string changeDescription, DateTime eventChangeDateTime, string personDescription)
        {
            _item = new IDEvent(eventDateTime, id, idStatus, flags, id_Person, idChanged, changeDescription, eventChangeDateTime);
            _personDescription = personDescription;
        }
    }
    #endregion

    #region IDEventList

    public class IDEventList : ArrayList, ICloneable
    {
        public bool IsEditable = false;

        public IDEventList() : base()
        {
        }

        public override void Sort()
        {
            base.Sort(new IDEventComparer());
        }

        public void Add(IDEvent value)
        {
            base.Add(value);
        }

        public new IDEvent this[int index]
        {
            get { return base[index] as IDEvent; }
        }

        public override object Clone()
        {
            // The copy keeps the element order but starts with IsEditable false, whatever this
            // list holds.
            IDEventList eventList = new IDEventList();
            for (int i = 0; i < this.Count; i++)
                eventList.Add(this[i].Clone());
            return eventList;
        }

        public XmlElement SaveToXml(XmlDocument doc)
        {
            XmlElement el = doc.CreateElement("IDEventCollection");

            for (int i = 0; i < this.Count; i++)
                el.AppendChild(this[i].SaveToXml(doc));

            return el;
        }
        public void LoadFromXml(XmlNode xmlIn)
        {
            // Only direct children named IDEvent are read and other nodes are skipped. Items
            // already in the list are kept, so loading twice appends the events again.
            foreach (XmlNode node in xmlIn.ChildNodes)
                if (node.Name == "IDEvent")
                    Add(new IDEvent(node));
        }
    }
    #endregion
}
