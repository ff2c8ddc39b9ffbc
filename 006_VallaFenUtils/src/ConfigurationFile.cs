using System;
using System.Collections.Specialized;
using System.Xml;
using RALLARIO.Winform.Configuration;

namespace VallaFen.Utils
{
    /// <summary>
    /// Per-user settings sections, kept in the same file as ConfigurationXml. Sections are keyed
    /// "&lt;assembly name of the sender&gt;.&lt;name&gt;".
    /// </summary>
    public class ConfigurationFile
    {
        public static NameValueCollection GetSection(object sender, string name)
        {
            return ConfigurationXml.GetSection(sender, name);
        }

        /// <summary>
        /// Reads a section by its full key, e.g. "VallaFen.Database.Language"; a missing section
        /// gives an empty collection.
        /// </summary>
        public static NameValueCollection GetSection(string sectionName)
        {
            NameValueCollection section = new NameValueCollection();
            foreach (XmlNode node in ConfigurationXml.Doc.DocumentElement.ChildNodes)
            {
                if (node.Name == sectionName)
                {
                    foreach (XmlNode item in node.ChildNodes)
                    {
                        section.Add(item.Name, item.InnerText);
                    }
                    break;
                }
            }
            return section;
        }

        public static void SetSection(object sender, string name, NameValueCollection configuration)
        {
            ConfigurationXml.SetSection(sender, name, configuration);
        }
    }
}
