/*
 * A designer object that draws a single line of text in a chosen font and colour, with editable
 * properties and XML save and load. Every property setter raises the change event exposed as
 * VisiblePropertyChanged, which is backed by a private delegate. Setting Font or Color also
 * updates static fields, so TextAreas created afterwards start with the last font and colour set
 * on any instance. Paint draws with zoomed bounds and font size, while Print uses unscaled bounds
 * shifted by a page offset.
 */
using System;
using System.Drawing;
using System.Xml;

namespace CardDesigner
{    
    public class TextArea : DesignerObject, IDesignerObject, IDesignerXML
    {
        EventHandler onTextAreaChanged;
        /// <summary>
        /// Handlers added here are stored in onTextAreaChanged, which the setters invoke directly;
        /// while that delegate is null nothing is raised.
        /// </summary>
        public override event EventHandler VisiblePropertyChanged
        {
            add
            {
                onTextAreaChanged += value;
            }
            remove
            {
                onTextAreaChanged -= value;
            }
        }

        static Color _lastColor = Color.Black;
        static Font _lastFont = new Font("Arial", 12);

        string _text = "Text";
        Font _font = _lastFont;
        Color _color = _lastColor;

        [System.ComponentModel.Category("Properties")]
        [System.ComponentModel.Description("Static Text")]
        public string Text
        {
            get { return _text; }
            set
            {
                _text = value;
                if (onTextAreaChanged != null)
                {
                    onTextAreaChanged(this, EventArgs.Empty);
                }
            }
        }
    

        [System.ComponentModel.Description("Font")]
        [System.ComponentModel.Category("Properties")]
        public Font Font
        {
            get { return _font; }

            set 
            {
                _font = value;
                _lastFont = value;
                if (onTextAreaChanged != null)
                {
                    onTextAreaChanged(this, EventArgs.Empty);
                }
            }
        }

        [System.ComponentModel.Description("Font Color")]
        [System.ComponentModel.Category("Properties")]
        public Color Color
        {
            get { return _color; }

            set
            {
                _color = value;
                _lastColor = value;
                if (onTextAreaChanged != null)
                {
                    onTextAreaChanged(this, EventArgs.Empty);
                }
            }
        }

        [System.ComponentModel.Category("Size and Location")]
        [System.ComponentModel.Description("Location")]
        public Point Location
        {
            get
            {
                Rectangle bounds = GetBounds();
                return new Point(bounds.X, bounds.Y);
            }
            // Only the origin of the bounds changes; width and height are kept.
            set
            {
                Rectangle bounds = GetBounds();
                bounds.X = value.X;
                bounds.Y = value.Y;
                SetBounds(bounds);
                if (onTextAreaChanged != null)
                {
                    onTextAreaChanged(this, EventArgs.Empty);
                }
            }
        }

        [System.ComponentModel.Description("Size")]
        [System.ComponentModel.Category("Size and Location")]
        public Size Size
        {
            get
            {
                Rectangle bounds = GetBounds();
                return new Size(bounds.Width, bounds.Height);
            }
            // Only the size changes; the origin is kept.
            set 
            {
                Rectangle bounds = GetBounds();
                bounds.Width = value.Width;
                bounds.Height = value.Height;
                SetBounds(bounds);
                if (onTextAreaChanged != null)
                {
                    onTextAreaChanged(this, EventArgs.Empty);
                }
            }            
        }

        public TextArea(Rectangle bounds, string text)
            : base(bounds)
        {
            _text = text;
        }

        /// <summary>
        /// Every value is then taken from the XML, so the default text and the last font and colour
        /// are all replaced.
        /// </summary>
        public TextArea(XmlNode xmlIn)
        {
            LoadFromXml(xmlIn);
        }

        public override void Paint(Graphics g)
        {
            Rectangle bounds = RescaleBounds();
            // The font is rebuilt at the zoomed size: 12 pt at zoom 1.5 draws at 18 pt. The style
            // round-trips through its string name.
            Font f = new Font(_font.FontFamily.Name.ToString(), _font.Size * _zoomScale, (FontStyle)Enum.Parse(typeof(FontStyle), (_font.Style).ToString()));
            // NoWrap keeps the text on one line, and the layout rectangle clips whatever does not
            // fit.
            using (SolidBrush b = new SolidBrush(_color))
            using (StringFormat sf = new StringFormat(StringFormatFlags.NoWrap))
                g.DrawString(_text, f, b, new RectangleF(bounds.X, bounds.Y, bounds.Width, bounds.Height), sf);
            f.Dispose();
        }

        public override void Print(Graphics g, Point topLeft)
        {
            // Prints with the unzoomed bounds and the stored font: bounds at (10,20) with topLeft
            // (100,50) print at (110,70).
            Rectangle rect = GetBounds();
            rect.X += topLeft.X;
            rect.Y += topLeft.Y;        
            g.DrawString(_text, _font, new SolidBrush(_color), new RectangleF(rect.X, rect.Y, rect.Width, rect.Height), new StringFormat(StringFormatFlags.NoWrap));
        }

                
        public XmlElement SaveToXml(XmlDocument doc)
        {
            // The element is named after the runtime type's full name.
            XmlElement el = doc.CreateElement(GetType().FullName);
            el.SetAttribute("Bounds", GetBounds().ToString());
            // Colour is stored as a signed ARGB integer, which int.Parse in LoadFromXml reads
            // back.
            el.SetAttribute("Color", _color.ToArgb().ToString());
            el.SetAttribute("Font-Family", _font.FontFamily.Name.ToString());
            // Numbers are written with the current culture; LoadFromXml accepts either a decimal
            // point or a decimal comma for the size.
            el.SetAttribute("Font-Size", _font.Size.ToString());
            el.SetAttribute("Font-Style", _font.Style.ToString());
            el.SetAttribute("Text", _text);

            return el;
        }
                
        /// <summary>
        /// All six attributes must be present: a missing one makes the indexer return null, and the
        /// Value access then throws. Values are set straight on the fields, so no change event is
        /// raised and the static last font and colour are left alone.
        /// </summary>
        public void LoadFromXml(XmlNode xmlIn)
        {
            XmlAttributeCollection attribs = xmlIn.Attributes;
            SetBounds(ParseBounds(attribs["Bounds"].Value));
            _color = Color.FromArgb(int.Parse(attribs["Color"].Value));
            _text = attribs["Text"].Value;
            string strFontName = attribs["Font-Family"].Value;
            // A size saved as 12,5 becomes 12.5, because the comma is swapped for a point and the
            // value is parsed with the invariant culture.
            float size = float.Parse(attribs["Font-Size"].Value.Replace(',', '.'), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture);
            string strStyle = attribs["Font-Style"].Value;
            // Enum.Parse accepts a combined name list such as Bold, Italic, which is how a flags
            // FontStyle prints.
            FontStyle style = (FontStyle)Enum.Parse(typeof(FontStyle), strStyle);
            _font = new Font(strFontName, size, style);            
        }
    }    
}
