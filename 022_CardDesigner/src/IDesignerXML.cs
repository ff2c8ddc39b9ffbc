using System.Xml;

namespace CardDesigner
{
    //---------------------------------------------------
    // interface implemented by DesignerObjects that can
    // be saved to, and loaded from, XML
    //---------------------------------------------------
    interface IDesignerXML
    {
        XmlElement SaveToXml(XmlDocument doc);
        void LoadFromXml(XmlNode xmlIn);
    }
}
