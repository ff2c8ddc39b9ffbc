/*
 * Holds a raw configuration command as bytes plus a description and moves it to and from XML.
 * SaveToXml writes a "configuration" element with a description attribute and Base64 body, the
 * shape LoadFromXml reads back.
 */
using System.Xml;

namespace RALLARIO.SDK.ApsCommon {
  public class ConfigurationCommand {
    public byte[] CommandData {
      get {
        return _commandData;
      }
      set {
        _commandData = value;
      }
    }
    /// <summary>
    /// Starts as eight zero bytes until data is assigned or loaded.
    /// </summary>
    byte[] _commandData = new byte[8];

    public int Length {
      get {
        return _commandData.Length;
      }
    }

    public string Description {
      get {
        return _description;
      }
      set {
        _description = value;
      }
    }
    string _description = string.Empty;

    public void LoadFromXml(XmlNode node) {
      if (node.Attributes["description"] == null)
        throw new XmlException("Invalid file format");
      _description = node.Attributes["description"].Value;
      // A Base64 decode failure is rethrown as the same XmlException as a missing attribute, by
      // which point the description has already been overwritten.
      try {
        _commandData = System.Convert.FromBase64String(node.InnerText);
      } catch {
        throw new XmlException("Invalid file format");
      }
    }

    public XmlElement SaveToXml(XmlDocument doc) {
      XmlElement element = doc.CreateElement("configuration");
      element.SetAttribute("description", _description);
      element.InnerText = System.Convert.ToBase64String(_commandData);
      return element;
    }
  }
}
