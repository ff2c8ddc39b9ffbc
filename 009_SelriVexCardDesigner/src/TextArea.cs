/*
 * A text element for the card designer: it takes its rectangle and zoom handling from
 * DesignerObject and adds text, font and colour. Property setters store the value and raise
 * VisiblePropertyChanged. Paint draws the text at the current zoom, while Print draws it at actual
 * size, offset by a page origin. SaveToXml writes every value as an attribute of one element, and
 * LoadFromXml reads the same attributes back.
 */
using System;
using System.Runtime;
using System.Drawing;
using System.Drawing.Text;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace SelriVex.CardDesigner
{
    public class TextArea : DesignerObject, IDesignerObject, IDesignerXML
    {
        private string _text = "Text";
        /// <summary>
        /// These are static, so all TextArea instances share them. The font and colour last set
        /// through the Font or Color property become the starting font and colour of every TextArea
        /// created afterwards.
        /// </summary>
        private static Color _lastColor = Color.Black;
        private static Font _lastFont = new Font("Arial", 12);
        private Font _font = _lastFont;
        private Color _color = _lastColor;
        
        #region Event Handeling

        /// <summary>
        /// The setters below raise this after every assignment, even when the new value equals the
        /// old one.
        /// </summary>
        public override event EventHandler VisiblePropertyChanged;

        #endregion

        #region Properties
        [Category("Properties")]
        [Description("Static Text")]
        public string Text
        {
            get { return _text; }
            set
            {
                _text = value;
                if (VisiblePropertyChanged != null) VisiblePropertyChanged(this, System.EventArgs.Empty);
            }
        }

        [Category("Properties")]
        [Description("Font")]
        public Font Font
        {
            get { return _font; }
            set
            {
                _font = value;
                _lastFont = _font;
                if (VisiblePropertyChanged != null) VisiblePropertyChanged(this, System.EventArgs.Empty);
            }
        }

        [Category("Properties")]
        [Description("Font Color")]
        public Color Color
        {
            get { return _color; }
            set
            {
                _color = value;
                _lastColor = _color;
                if (VisiblePropertyChanged != null) VisiblePropertyChanged(this, System.EventArgs.Empty);
            }
        }

        [Category("Size and Location")]
        [Description("Location")]
        public Point Location
        {
            get
            {
                Rectangle bounds = GetBounds();
                return new Point(bounds.X, bounds.Y);
            }
            set
            {
                // Goes through SetBounds so the on-screen selection bounds are recomputed for the
                // current zoom. Only X and Y change.
                Rectangle bounds = GetBounds();
                bounds.X = value.X;
                bounds.Y = value.Y;
                SetBounds(bounds);
                if (VisiblePropertyChanged != null) VisiblePropertyChanged(this, System.EventArgs.Empty);
            }
        }

        [Category("Size and Location")]
        [Description("Size")]
        public Size Size
        {
            get
            {
                Rectangle bounds = GetBounds();
                return new Size(bounds.Width, bounds.Height);
            }
            set
            {
                Rectangle bounds = GetBounds();
                bounds.Width = value.Width;
                bounds.Height = value.Height;
                SetBounds(bounds);
                if (VisiblePropertyChanged != null) VisiblePropertyChanged(this, System.EventArgs.Empty);
            }
        }
        #endregion

        public TextArea(Rectangle bounds, string text) : base(bounds)
		{
            _text = text;
        }

        /// <summary>
        /// The base constructor first sets the default 50x50 bounds, and the fields take their
        /// initial values. LoadFromXml then replaces them without raising any event.
        /// </summary>
        public TextArea(System.Xml.XmlNode xmlIn)
        {
            LoadFromXml(xmlIn);
        }

        public override void Paint(Graphics g)
        {
            Rectangle b = RescaleBounds();

            //Recalc the font scale
            using (Font tFont = new Font(_font.FontFamily.Name.ToString(),
                                       _font.Size * _zoomScale,
                                       (FontStyle)Enum.Parse(typeof(FontStyle), _font.Style.ToString())))
            using (SolidBrush tBrush = new SolidBrush(_color))
            using (StringFormat tFormat = new StringFormat(StringFormatFlags.NoWrap))
            {
                g.DrawString(_text, tFont,
                             tBrush,
                             new RectangleF((float)b.X, (float)b.Y, (float)b.Width, (float)b.Height),
                             tFormat);
            }

        }

        public override void Print(Graphics g, Point topLeft)
        {
            Rectangle tRect = GetBounds();
            tRect.X = tRect.X + topLeft.X;
            tRect.Y = tRect.Y + topLeft.Y;

            // Uses the unscaled font and the actual bounds shifted by topLeft, so the output does
            // not depend on the screen zoom.
            g.DrawString(_text, _font,
                         new SolidBrush(_color),
                         new RectangleF((float)tRect.X, (float)tRect.Y, (float)tRect.Width, (float)tRect.Height),
                         new StringFormat(StringFormatFlags.NoWrap));
            //End Print()
        }

        public System.Xml.XmlElement SaveToXml(System.Xml.XmlDocument doc)
        {
            // The element name is the runtime type's full name, so a subclass is saved under its
            // own name.
            System.Xml.XmlElement xmlOut = (System.Xml.XmlElement)doc.CreateElement(this.GetType().FullName);

            //Write the Object attributes, will need to add class specific at the end
            xmlOut.SetAttribute("Bounds", GetBounds().ToString());
            // Stored as the 32-bit ARGB integer, with alpha included.
            xmlOut.SetAttribute("Color", _color.ToArgb().ToString());
            xmlOut.SetAttribute("Font-Family", _font.FontFamily.Name.ToString());
            // Formatted with the current culture; LoadFromXml reads it back with either a decimal
            // point or a decimal comma.
            xmlOut.SetAttribute("Font-Size", _font.Size.ToString());
            // Combined flags are saved as text such as "Bold, Italic", which Enum.Parse in
            // LoadFromXml reads back.
            xmlOut.SetAttribute("Font-Style", _font.Style.ToString());
            xmlOut.SetAttribute("Text", _text);

            //End SaveToXml
            return xmlOut;
        }

        public void LoadFromXml(System.Xml.XmlNode xmlIn)
        {
            // Every attribute must be present: a missing one makes the indexer return null, and
            // reading Value then throws.
            System.Xml.XmlAttributeCollection a = xmlIn.Attributes;

            // Rectangle.ToString gives {X=10,Y=20,Width=100,Height=50}. ParseBounds strips the
            // braces, splits on ',' and '=', and reads the numbers at positions 1, 3, 5 and 7.
            SetBounds(ParseBounds(a["Bounds"].Value));
            _color = Color.FromArgb(Int32.Parse(a["Color"].Value));
            _text = a["Text"].Value;

            //Font Only Stored as a String
            string fFamily = a["Font-Family"].Value;
            // Example: "12,5" becomes "12.5" and parses as 12.5.
            float fSize = float.Parse(a["Font-Size"].Value.Replace(',', '.'), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture);
            string fStyle = a["Font-Style"].Value;

            FontStyle fs = (FontStyle)Enum.Parse(typeof(FontStyle), fStyle);

            // The fields are set directly, so loading leaves the shared last-used font and colour
            // unchanged.
            _font = new System.Drawing.Font(fFamily, fSize, fs);
        }


        //End TextArea
    }
}
