/*
 * Holds one raw configuration command as bytes with a description. It converts to and from a
 * configuration XML element whose description attribute carries the text and whose body carries
 * the bytes in Base64.
 */
using System;
using System.Xml;

namespace RALLARIO.SDK.ApsMiniPlus
{
    public class ConfigurationCommand
    {
        #region Private Properties

        /// <summary>
        /// Starts as eight zero bytes; LoadFromXml or the setter replace it with an array of any
        /// length.
        /// </summary>
        private byte[] _commandData = new byte[8];
        private string _description = string.Empty;
        #endregion


        #region Public Properties

        public byte[] CommandData
        {
            get { return _commandData; }
            set { _commandData = value; }
        }
        public int Length
        {
            // Follows the current array, so the TfFwFile checksum counts exactly the bytes stored
            // here.
            get { return _commandData.Length; }
        }
        public string Description
        {
            get { return _description; }
            set { _description = value; }
        }
        #endregion


        #region Public Methods

        public void LoadFromXml(XmlNode node)
        {
            // Both a missing description and a body that is not valid Base64 surface as
            // XmlException, so callers handle a single exception type.
            if (node.Attributes["description"] == null) throw new XmlException("Invalid file format");
            _description = node.Attributes["description"].Value;
            try
            {
                _commandData = Convert.FromBase64String(node.InnerText);
            }
            catch
            {
                throw new XmlException("Invalid file format");
            }
        }

        public XmlElement SaveToXml(XmlDocument doc)
        {
            XmlElement configurationElement = doc.CreateElement($"configuration");
            configurationElement.SetAttribute("description", _description);
            configurationElement.InnerText = Convert.ToBase64String(_commandData);
            return configurationElement;
        }
        #endregion
    }
}
