#region Using

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Xml;

#endregion

namespace SelriVex.CardDesigner
{
    /// <summary>
    /// Designer text element that draws the string value of its bound column on one line without
    /// wrapping.
    /// </summary>
    class BindingTextArea: DesignerObject, IDesignerObject, IDesignerXML, ICardDesignerBindingContainer
    {
        #region Private variables

        CardDesignerBindingObject _bindingObject;
        List<CardDesignerBindingObject> _allColumns = new List<CardDesignerBindingObject>();
        // Type of the data that may be attached to this designer object
        Type _acceptableType=typeof(string);
        // Design object specific
        // last used properties used to create new objects
        static Color _lastColor = Color.Black;
        /// <summary>
        /// New text areas start with the font and color last set on any text area, because the
        /// setters below also write these static fields.
        /// </summary>
        static Font _lastFont = new Font("Arial", 12);
        
        // Object expclit properties
        Font _font = _lastFont;
        Color _color = _lastColor;
        
        #endregion

        #region Properties

        [Browsable(false)]
        public List<CardDesignerBindingObject> AllColumns
        {
            get { return _allColumns; }
            set { _allColumns = value; }
        }
        // Binding - name for the property
        [CategoryAttribute("Data"),
        DescriptionAttribute("Bind value to data column")]
        public CardDesignerBindingObject Binding
        {
            get { return _bindingObject; }
            set
            {
                _bindingObject = value;
                // Fire event
                if (VisiblePropertyChanged != null) VisiblePropertyChanged(this, EventArgs.Empty);
            }
        }

        public override event EventHandler VisiblePropertyChanged;

        // Define object font
        [CategoryAttribute("Properties"),
        DescriptionAttribute("Font")]
        public Font Font
        {
            set
            {
                _font = value;
                // Every text area shares this static, so the next text area created takes this
                // font.
                _lastFont = _font;
                // Fire event
                if (VisiblePropertyChanged != null) VisiblePropertyChanged(this, EventArgs.Empty);
            }
            get { return _font; }
        }
        // Define object fore color
        [CategoryAttribute("Properties"),
        DescriptionAttribute("Color")]
        public Color Color
        {
            set
            {
                _color = value;
                _lastColor = _color;
                // Fire event
                if (VisiblePropertyChanged != null) VisiblePropertyChanged(this, EventArgs.Empty);
            }
            get { return _color; }
        }
        // Redefine location for the object
        [CategoryAttribute("Size and Location"),
        DescriptionAttribute("Location")]
        public Point Location
        {
            get { Rectangle r = GetBounds(); return new Point(r.X, r.Y); }
            set
            {
                Rectangle r = GetBounds();
                r.X = value.X; r.Y = value.Y;
                SetBounds(r);
                // Fire event
                if (VisiblePropertyChanged != null) VisiblePropertyChanged(this, EventArgs.Empty);
            }
        }

        // Redefine size for the object
        [CategoryAttribute("Size and Location"),
        DescriptionAttribute("Size")]
        public Size Size
        {
            get { Rectangle r = GetBounds(); return new Size(r.Width, r.Height); }
            set
            {
                Rectangle r = GetBounds();
                r.Width = value.Width; r.Height = value.Height;
                SetBounds(r);
                // Fire event
                if (VisiblePropertyChanged != null) VisiblePropertyChanged(this, EventArgs.Empty);
            }
        }

        #endregion

        #region Constructors

        // The constructor is called when the object is created using the interface
        public BindingTextArea(Rectangle bounds)
            : base(bounds)
        {
        }

        /// <summary>
        /// Load constructor
        /// </summary>
        /// <param name="xmlIn"></param>
        public BindingTextArea(XmlNode xmlIn)
        {
            LoadFromXml(xmlIn);
        }

        #endregion

        #region Methods

        /// <summary>
        /// Draw onto screen on designer area (see Rectangle bounds property in designer object) 
        /// </summary>
        public override void Paint(Graphics g)
        {
            // Create objects needed
            Rectangle r = RescaleBounds();
            // The font is rebuilt at the zoomed size so the text keeps its size relative to the
            // zoomed box. Example: 12pt at zoom 2 draws at 24pt.
            Font f = new Font(_font.FontFamily.Name.ToString(), _font.Size * _zoomScale, (FontStyle) Enum.Parse(typeof(FontStyle), _font.Style.ToString()));
            
            // Placeholder text shows when no column is bound; with a bound column but no handler
            // the text is "<no data>".
            object o = "<no binding>"; 
        
            // Lookup for data value
            if (_bindingObject != null)
            {
                // In case we have even handler to invoke
                if (CardDesignerBindingObjectDataRequest != null)
                {
                    // The "no column" entry has an empty name, so no data is asked for it and the
                    // "<no binding>" text remains.
                    if(_bindingObject.Name != string.Empty) 
                        CardDesignerBindingObjectDataRequest(_bindingObject.Name, out o);
                }
                    // In case there is no requests sunscription to get the value
                else
                    o = "<no data>";
            }
            
            // Draw text
            using (SolidBrush b = new SolidBrush(_color))
            using (StringFormat sf = new StringFormat(StringFormatFlags.NoWrap))
                g.DrawString(o as string, f, b, new RectangleF(r.X, r.Y, r.Width, r.Height), sf);
            f.Dispose();
        }
        
        /// <summary>
        /// Print object 
        /// </summary>
        public override void Print(Graphics g, Point topLeft)
        {
            // Create objects needed
            Rectangle r = GetBounds();
            r.X = r.X + topLeft.X;
            r.Y = r.Y + topLeft.Y;
                        
            // Print draws with the unzoomed font, matching the unscaled bounds used here.
            object o = "<no binding>";
            
            // Lookup for data value
            if (_bindingObject != null)
            {
                // In case we have even handler to invoke
                if (CardDesignerBindingObjectDataRequest != null)
                {
                    if (_bindingObject.Name != string.Empty)
                        CardDesignerBindingObjectDataRequest(_bindingObject.Name, out o);
                }
                // In case there is no requests sunscription to get the value
                else
                    o = "<no data>";
            }
            // Draw text
            g.DrawString(o as string, _font, new SolidBrush(_color), new RectangleF(r.X, r.Y, r.Width, r.Height), new StringFormat(StringFormatFlags.NoWrap));
        }
        
        /// <summary>
        /// Generate XML to save desiner object
        /// </summary>
        public XmlElement SaveToXml(XmlDocument doc)
        {
            XmlElement e = doc.CreateElement(this.GetType().FullName);
            // Save generic object attributes
            e.SetAttribute("Bounds", GetBounds().ToString());
            // Save this object specific attrubutes
            e.SetAttribute("Color", _color.ToArgb().ToString());
            // The font is stored as family, size and style, because a Font object cannot be
            // written as a single attribute here.
            e.SetAttribute("Font-Family", _font.FontFamily.Name.ToString());
            // The size is written with the current culture's format, and LoadFromXml reads it back
            // with either a decimal point or a decimal comma.
            e.SetAttribute("Font-Size", _font.Size.ToString());
            // Combined styles are written as comma-separated names such as "Bold, Italic", which
            // Enum.Parse reads back.
            e.SetAttribute("Font-Style", _font.Style.ToString());

            // Save binding column name and type to apply the object to when loading from file
            if (_bindingObject != null) e.SetAttribute("DataBinding", _bindingObject.ToString());
                else e.SetAttribute("DataBinding", new CardDesignerBindingObject().ToString());
            
            return e;
        }

        /// <summary>
        /// Restore attributes from XML
        /// </summary>
        /// <param name="xmlIn"></param>
        public void LoadFromXml(XmlNode xmlIn)
        {
            XmlAttributeCollection attributes = xmlIn.Attributes;
            SetBounds(ParseBounds(attributes["Bounds"].Value));
            _color = Color.FromArgb(int.Parse(attributes["Color"].Value));
            string fontFamily = attributes["Font-Family"].Value;
            float fontSize = float.Parse(attributes["Font-Size"].Value.Replace(',', '.'), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture);
            string fontStyle = attributes["Font-Style"].Value;
            FontStyle f = (FontStyle)Enum.Parse(typeof(FontStyle), fontStyle);
            // Loading does not update the static last-used font, so the next new text area is not
            // affected.
            _font = new Font(fontFamily, fontSize, f);
            // Restore column name binding first
            Binding = CardDesignerBindingObject.Parse(attributes["DataBinding"].Value);
        }
        /// <summary>
        /// Returns list of available columns that may be bound with this object which are acceptable by type
        /// </summary>
        /// <returns></returns>
        public List<CardDesignerBindingObject> GetColumns()
        {
            List<CardDesignerBindingObject> l = new List<CardDesignerBindingObject>();
            // Empty item is always presented in the list end includes empty name w/o type
            l.Add(new CardDesignerBindingObject());
            // Add allowed types of columns
            for (int i = 0; i < _allColumns.Count; i++)
            {
                if (_allColumns[i].Type == _acceptableType) l.Add(_allColumns[i]);
            }
            return l;
        }
        /// <summary>
        /// Init method which sets a list of available columns to match by type and name
        /// </summary>
        /// <param name="columns"></param>
        public void SetColumns(List<CardDesignerBindingObject> columns)
        {
            //Set new columns
            _allColumns = columns;
        }
        /// <summary>
        /// Cannot set type here since it's constant
        /// </summary>
        /// <param name="t"></param>
        public void SetAcceptableType(Type t)
        {
            throw new System.Exception("Cannot change the AcceptableType property.");
        }
        /// <summary>
        /// Returns type of object that is acceptable for this format specifier
        /// </summary>
        /// <returns>System.Type object</returns>
        public Type GetAcceptableType()
        {
            return _acceptableType;
        }

        public event OnCardDesignerBindigObjectDataRequest CardDesignerBindingObjectDataRequest;

        #endregion
    }
}
