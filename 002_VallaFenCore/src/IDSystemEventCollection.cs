using System;
using System.Collections;
using System.Xml;

namespace VallaFen.Core
{
    public class IDSystemEventCollection : CollectionBase
    {
        public IDSystemEventCollection() : base()
        {
        }

        public int Add(IDSystemEvent item)
        {
            this.List.Add(item);
            return IndexOf(item);
        }

        public void Remove(IDSystemEvent item)
        {
            this.List.Remove(item);
        }

        public bool Contains(IDSystemEvent item)
        {
            return this.List.Contains(item);
        }

        public IDSystemEvent this[int index]
        {
            get { return List[index] as IDSystemEvent; }
        }

        public int IndexOf(IDSystemEvent item)
        {
            return this.List.IndexOf(item);
        }

        /// <summary>
        /// Matches by controller, module and event code; returns the stored event, or null.
        /// </summary>
        public IDSystemEvent ContainsSystemEvent(IDSystemEvent item)
        {
            foreach (IDSystemEvent se in this.List)
                if (se.HWController == item.HWController && se.HWModule == item.HWModule && se.EventID == item.EventID)
                    return se;
            return null;
        }

        /// <summary>
        /// Returns the first stored event with this event code, or null.
        /// </summary>
        public IDSystemEvent ContainsSystemEventID(int eventID)
        {
            foreach (IDSystemEvent se in this.List)
                if (se.EventID == eventID)
                    return se;
            return null;
        }

        /// <summary>
        /// A new collection holding the events of one module address (the same instances).
        /// </summary>
        public IDSystemEventCollection GetModuleSystemEventsCollection(int hwModule)
        {
            IDSystemEventCollection result = new IDSystemEventCollection();
            foreach (IDSystemEvent se in this.List)
                if (se.HWModule == hwModule)
                    result.Add(se);
            return result;
        }

        public XmlElement SaveToXml(XmlDocument doc)
        {
            XmlElement el = doc.CreateElement("IDSystemEventCollection");
            foreach (IDSystemEvent se in this.List)
                el.AppendChild(se.SaveToXml(doc));
            return el;
        }

        /// <summary>
        /// Appends the IDSystemEvent children of the node to the collection.
        /// </summary>
        public void LoadFromXml(XmlNode xmlIn)
        {
            foreach (XmlNode node in xmlIn.ChildNodes)
                if (node.Name == "IDSystemEvent")
                {
                    IDSystemEvent se = new IDSystemEvent();
                    se.LoadFromXml(node);
                    Add(se);
                }
        }
    }
}
