namespace VallaFen.Utils
{
    using System;
    using System.Xml;
    using System.Collections;

    /// <summary>
    /// Ordered list of language definitions, compared by reference.
    /// </summary>
    public class LanguageDefinitionCollection : CollectionBase
    {
        public LanguageDefinitionCollection()
        {
        }

        public int Add(LanguageDefinition item)
        {
            List.Add(item);
            // This is the first matching index, so adding the same instance twice returns the
            // earlier position.
            return IndexOf(item);
        }

        public void Remove(LanguageDefinition item)
        {
            List.Remove(item);
        }

        public void Remove(int index)
        {
            List.Remove(List[index]);
        }

        public bool Contains(LanguageDefinition item)
        {
            return List.Contains(item);
        }

        public LanguageDefinition this[int index]
        {
            get
            {
                return List[index] as LanguageDefinition;
            }
        }

        public int IndexOf(LanguageDefinition item)
        {
            return List.IndexOf(item);
        }

        public XmlElement SaveToXml(XmlDocument doc)
        {
            // The wrapper uses the same element name as its children. LoadFromXml, given this
            // wrapper, reads them back.
            XmlElement me = doc.CreateElement("LanguageDefinition");

            foreach (LanguageDefinition item in List)
                me.AppendChild(item.SaveToXml(doc));

            return me;
        }

        public void LoadFromXml(XmlNode xmlIn)
        {
            foreach (XmlNode node in xmlIn.ChildNodes)
            {
                if (node.Name == "LanguageDefinition")
                {
                    Add(new LanguageDefinition(node));
                }
            }
        }

    }
}
