/*
 * Draws a card element showing the text of a bound data column in a chosen font and color. Paint
 * asks for the column value through CardDesignerBindingObjectDataRequest, scales the font by the
 * zoom factor and draws the text on one line inside the zoomed bounds. Print does the same lookup
 * but uses the unscaled font at unzoomed bounds shifted by a page offset. Placeholder texts appear
 * when there is no binding or no data handler. Font and color set through the properties on any
 * instance become the starting style for new instances, and all settings round-trip through XML
 * attributes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Xml;
using System.Drawing.Design;
using System.Windows.Forms.Design;
using System.Windows.Forms;
using System.ComponentModel;
using System.Globalization;

namespace CardDesigner
{
    class BindingTextArea : DesignerObject, IDesignerObject, IDesignerXML, ICardDesignerBindingContainer
    {
        private CardDesignerBindingObject _bindingObject;

        /// <summary>
        /// GetColumns offers only string columns, and SetAcceptableType refuses to change this.
        /// </summary>
        private Type _acceptableType = typeof(string);

        private List<CardDesignerBindingObject> _allColumns = new List<CardDesignerBindingObject>();

        /// <summary>
        /// Shared by all instances: the font and color most recently set through the properties
        /// become the defaults of the next instance created.
        /// </summary>
        private static Font _lastFont = new Font("Arial",12);
        private static Color _lastColor = Color.Black;

        /// <summary>
        /// Initialized from the shared defaults; the instance refers to the same Font object.
        /// </summary>
        private Font _font = _lastFont;
        private Color _color = _lastColor;

        [Browsable(false)]
        public List<CardDesignerBindingObject> AllColumns
        {
            get { return _allColumns; }
            set { _allColumns = value; }
        }

        [Description("Font")]
        [Category("Properties")]
        public Font Font
        {
            get { return _font; }
            set
            {
                _font = value;
                // Updates the shared default as well, so elements created later start with this
                // font.
                _lastFont = _font;
                OnVisiblePropertyChanged();
            }
        }

        [Description("Color")]
        [Category("Properties")]
        public Color Color
        {
            get { return _color; }
            set
            {
                _color = value;
                _lastColor = _color;
                OnVisiblePropertyChanged();
            }
        }

        [Description("Bind value to data column")]
        [Category("Data")]
        public CardDesignerBindingObject Binding
        {
            get { return _bindingObject; }
            set { _bindingObject = value; OnVisiblePropertyChanged(); }
        }

        /// <summary>
        /// Raised by each setter that changes the drawn result.
        /// </summary>
        public override event EventHandler VisiblePropertyChanged;

        private void OnVisiblePropertyChanged()
        {
            if (VisiblePropertyChanged != null)
                VisiblePropertyChanged(this, EventArgs.Empty);
        }

        #region location size handling

        [Description("Location")]
        [Category("Size and Location")]
        public Point Location
        {
            get
            {
                Rectangle r = GetBounds();
                return new Point( r.X, r.Y );

            }
            set
            {
                Rectangle r = GetBounds();
                r.X = value.X;
                r.Y = value.Y;
                SetBounds(r);
                OnVisiblePropertyChanged();
            }
        }

        [Description("Size")]
        [Category("Size and Location")]
        public Size Size
        {
            get
            {
                Rectangle r = GetBounds();
                return new Size(r.Width, r.Height);

            }
            set
            {
                Rectangle r = GetBounds();
                r.Width = value.Width;
                r.Height = value.Height;
                SetBounds(r);
                OnVisiblePropertyChanged();
            }
        }

        #endregion

        public BindingTextArea(Rectangle bounds)
            : base(bounds)
        {
        }

        /// <summary>
        /// The implicit base default constructor supplies a 50 by 50 rectangle that LoadFromXml
        /// replaces.
        /// </summary>
        public BindingTextArea(XmlNode xmlIn)
        {
            LoadFromXml(xmlIn);
        }
        
        public override void Paint(Graphics g)
        {
            Rectangle bounds = RescaleBounds();
            // A separate font scaled by the zoom, so 12 points at zoom 2 becomes 24 points; the
            // style is carried over through its text name, and this font is disposed after
            // drawing.
            Font font = new Font(_font.FontFamily.Name.ToString(), _font.Size * _zoomScale, (FontStyle)Enum.Parse(typeof(FontStyle), _font.Style.ToString()));
            
            // Outcomes: no binding gives "<no binding>", a binding with no handler gives "<no
            // data>", and a handler with an empty column name leaves "<no binding>".
            object o = "<no binding>";
            if (_bindingObject != null)
            {
                if (CardDesignerBindingObjectDataRequest != null)
                {
                    if (_bindingObject.Name != string.Empty)
                    {
                        // The handler supplies the value; a result that is not a string becomes
                        // null through the as cast when drawn.
                        CardDesignerBindingObjectDataRequest(_bindingObject.Name, out o);
                    }
                }
                else
                {
                    o = "<no data>";
                }
            }

            // NoWrap keeps the text on one line inside the rectangle.
            using (SolidBrush b = new SolidBrush(_color))
            using (StringFormat sf = new StringFormat(StringFormatFlags.NoWrap))
                g.DrawString(o as string, font, b, new RectangleF(bounds.X, bounds.Y, bounds.Width, bounds.Height), sf);
            font.Dispose();
        }

        public override void Print(Graphics g, Point topLeft)
        {
            // Unzoomed bounds offset by topLeft, drawn with the unscaled font, so printing does
            // not depend on the zoom.
            Rectangle bounds = GetBounds();
            bounds.X = bounds.X + topLeft.X;
            bounds.Y = bounds.Y + topLeft.Y;

            object o = "<no binding>";
            if (_bindingObject != null)
            {
                if (CardDesignerBindingObjectDataRequest != null)
                {
                    if (_bindingObject.Name != string.Empty)
                    {
                        CardDesignerBindingObjectDataRequest(_bindingObject.Name, out o);
                    }
                }
                else
                {
                    o = "<no data>";
                }
            }

            g.DrawString(o as string, _font,
                new SolidBrush(_color),
                new RectangleF(bounds.X, bounds.Y, bounds.Width, bounds.Height),
                new StringFormat(StringFormatFlags.NoWrap));
        }

        public XmlElement SaveToXml(XmlDocument doc)
        {
            XmlElement xml = doc.CreateElement( this.GetType().FullName );
            xml.SetAttribute("Bounds", GetBounds().ToString());
            // ARGB packed into one integer, so opaque black is saved as -16777216 and restored by
            // Color.FromArgb.
            xml.SetAttribute("Color", _color.ToArgb().ToString());
            xml.SetAttribute("Font-Family", _font.FontFamily.Name.ToString());
            // Written with the current culture; loading accepts either a decimal point or a
            // decimal comma.
            xml.SetAttribute("Font-Size", _font.Size.ToString());
            // Enum text such as "Bold, Italic", which Enum.Parse accepts on load.
            xml.SetAttribute("Font-Style", _font.Style.ToString()); 

            if (_bindingObject != null)
                xml.SetAttribute("DataBinding", _bindingObject.ToString());
            else
                xml.SetAttribute("DataBinding", new CardDesignerBindingObject().ToString());

            return xml;
        }

        public void LoadFromXml(XmlNode xmlIn)
        {
            XmlAttributeCollection attrs = xmlIn.Attributes;
            SetBounds(ParseBounds(attrs["Bounds"].Value));
            // Assigned to the field directly, so loading does not change the shared default color.
            _color = System.Drawing.Color.FromArgb(int.Parse(attrs["Color"].Value));

            string fontStyle = attrs["Font-Family"].Value;
            // Commas become points and parsing uses the invariant culture, so "12,5" and "12.5"
            // both load as 12.5.
            float fontsize = float.Parse(attrs["Font-Size"].Value.Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture);
            string s = attrs["Font-Style"].Value;
            FontStyle style = (FontStyle)Enum.Parse(typeof(System.Drawing.FontStyle), s);
            
            // Assigned to the field directly, so loading leaves the shared default font unchanged.
            _font = new Font(fontStyle, fontsize, style);

            // Goes through the property and raises VisiblePropertyChanged.
            Binding = CardDesignerBindingObject.Parse(attrs["DataBinding"].Value);
        }

        public List<CardDesignerBindingObject> GetColumns()
        {
            List<CardDesignerBindingObject> l = new List<CardDesignerBindingObject>();

            // The empty entry lets the user clear the binding.
            l.Add(new CardDesignerBindingObject());

            for (int i = 0; i < _allColumns.Count; i++)
            {
                if (_allColumns[i].Type == _acceptableType)
                    l.Add(_allColumns[i]);
            }

            return l;
        }

        public void SetColumns(List<CardDesignerBindingObject> columns)
        {
            // Stored by reference, not copied.
            _allColumns = columns;
        }

        public void SetAcceptableType(Type t)
        {
            // Always throws, so the accepted type stays string.
            throw new Exception("Cannot change the AcceptableType property.");
        }

        public Type GetAcceptableType()
        {
            return _acceptableType;
        }

        public event OnCardDesignerBindigObjectDataRequest CardDesignerBindingObjectDataRequest;
    }
}
