/*
 * Describes one possible register value for display: a number, its text, an optional image and a
 * free Tag object. Text and Value go through the base XmlLoadSave serialization, while the image
 * is written and read by hand as a Base64 Image child element. ValueString turns the two reserved
 * numbers into translated words. GetNames and LoadStrings hand the instance to TranslationManager
 * for string translation.
 */
using System;
using System.Xml;
using System.Drawing;
using System.ComponentModel;
using System.Collections.Specialized;
using RALLARIO.Winform.Translations;
using RALLARIO.XmlLoadSave;

namespace RALLARIO.Winform.Controls
{
    public class RegisterValueSetting : RALLARIO.XmlLoadSave.XmlLoadSave, ITranslatable
    {
        private Image _image = null;
        [Browsable(true),Category("Value")]
        public Image Image
        {
            get { return _image; }
            set { _image = value; }
        }

        /// <summary>
        /// Static strings marked for translation; ValueString reads the DiaText strings rather than
        /// these.
        /// </summary>
        [Translatable]
        static string rsOffline = "Offline";
        [Translatable]
        static string rsDefault = "Default";

        private string _text = string.Empty;
        [Browsable(true), Category("Value")]
        [XmlSerializable]
        public string Text
        {
            get { return _text; }
            set
            {
                _text = value;
            }
        }

        private Int32 _value;
        [Browsable(true),Category("Value")]
        [XmlSerializable]
        public Int32 Value
        {
            get { return _value; }
            set
            {
                _value = value;
            }
        }

        public string ValueString
        {
            get
            {
                // -2 yields DiaText.rsDefault and -1 yields DiaText.rsOffline; any other value,
                // for example 5, is shown as its decimal text "5".
                switch (Value)
                {
                    case -2:
                        return DiaText.rsDefault;
                    case -1:
                        return DiaText.rsOffline;
                    default:
                        return _value.ToString();
                }
            }
        }

        private object _tag = null;
        public object Tag
        {
            get { return _tag; }
            set { _tag = value; }
        }

        public RegisterValueSetting()
        {
        }

        public RegisterValueSetting(Int32 value, String text, Image image)
            : this()
        {
            _value = value;
            _text = text;
            _image = image;
        }

        /// <summary>
        /// Builds from XML by running the overridden LoadFromXml, so the Image child is read too;
        /// exceptions from loading reach the caller.
        /// </summary>
        public RegisterValueSetting(XmlNode node)
            : this()
        {
            try
            {
                LoadFromXml(node);
            }
            catch
            {
                throw;
            }
        }

        public override XmlElement SaveToXml(XmlDocument doc)
        {
            try
            {
                // The base element is built first and the Image child is appended to it. With no
                // image no element is written, and a freshly built instance then keeps a null
                // image on load.
                XmlElement node = base.SaveToXml(doc);
                if (_image != null)
                {
                    XmlNode imageNode = doc.CreateElement("Image");
                    imageNode.AppendChild(doc.CreateTextNode(_image.ToBase64String()));
                    node.AppendChild(imageNode);
                }
                return node;
            }
            catch
            {
                throw;
            }
        }

        public override void LoadFromXml(XmlNode node)
        {
            try
            {
                base.LoadFromXml(node);
                // Every child named Image is decoded, so if there are several, the last one wins;
                // other children are ignored here.
                foreach (XmlNode n in node.ChildNodes)
                {
                    if (n.Name == "Image")
                    {
                        _image = n.InnerText.ImageFromBase64String();
                    }
                }
            }
            catch
            {
                throw;
            }
        }

        public NameValueCollection GetNames()
        {
            return TranslationManager.GetNames(this);
        }

        public void LoadStrings()
        {
            TranslationManager.LoadStrings(this);
        }
    }
}
