#region Using

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Xml;

#endregion

namespace SelriVex.CardDesigner
{
    /// <summary>
    /// Designer picture element that shows the byte[] value of its bound column as an image, or a
    /// white box with a red cross when there is no image.
    /// </summary>
    class BindingBitmap: DesignerObject, IDesignerObject, IDesignerXML, ICardDesignerBindingContainer
    {
        #region Private variables

        CardDesignerBindingObject _bindingObject;
        List<CardDesignerBindingObject> _allColumns=new List<CardDesignerBindingObject>();
        // Type of the data that may be attached to this designer object
        Type _acceptableType = typeof(byte[]);
        // Bitmap containing data attached to this object
        Bitmap _bitmap = null;
        // Is proportional resize or not
        bool _resizeProportional=true;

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
        DescriptionAttribute("Location")]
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

        // Keep proportions while resize or not
        [CategoryAttribute("Size and Location"),
        DescriptionAttribute("Resize proportional")]
        public bool ResizeProportional
        {
            get { return _resizeProportional; }
            set
            {
                _resizeProportional = value;
                // Fire event
                if (VisiblePropertyChanged != null) VisiblePropertyChanged(this, EventArgs.Empty);
            }
        }

        #endregion

        #region Constructors

        // The constructor is called when the object is created using the intfae
        public BindingBitmap(Rectangle bounds)
            : base(bounds)
        {
            _bitmap=null;
        }
        /// <summary>
        /// Load constructor
        /// </summary>
        /// <param name="xmlIn"></param>
        public BindingBitmap(XmlNode xmlIn)
        {
            LoadFromXml(xmlIn);
        }

        #endregion

        #region Methods

        /// <summary>
        /// Draw onto screen
        /// </summary>
        /// <param name="g"></param>
        public override void Paint(Graphics g)
        {
            Rectangle r = RescaleBounds();

            // Look up data
            object o;
            // The bitmap is rebuilt from the data source on every paint, so a changed row shows at
            // once; Print reuses whatever the last paint left here.
            if (_bitmap != null) _bitmap.Dispose();
            _bitmap = null;
            // In case we have event handler, and the binding object set
            if (_bindingObject != null && CardDesignerBindingObjectDataRequest != null && _bindingObject.Name != string.Empty)
            { 
                // We can take a valuable data value
                CardDesignerBindingObjectDataRequest(_bindingObject.Name, out o);
                // Check if the data we got is a byte[]
                if (o is byte[])
                {
                    // The stream stays open, since GDI+ needs the source stream for the lifetime
                    // of a Bitmap made from it.
                    try
                    {
                        MemoryStream s = new MemoryStream(o as byte[]);
                        _bitmap = new Bitmap(s);
                    }
                    catch (ArgumentException)
                    {
                        _bitmap = null;
                    }
                }
            }
            
            // A null bitmap covers no binding, no handler, an empty name, or a value that is not
            // byte[] (for example DBNull), or bytes that hold no picture.
            if(_bitmap!=null)
            {
                // Draw bitmap
                if (_resizeProportional == true)
                {
                    // Keep proportions
                    Size size = new Size(_bitmap.Width, _bitmap.Height);
                    Rectangle bounds = RescaleBounds();
                    
                    // The smaller of the two scales fits the whole image inside the box. Example:
                    // a 200x100 image in a 100x100 box gives scalex 0.5 and scaley 1, so the
                    // height becomes 50 and the width stays 100.
                    float scalex = (float)bounds.Width / (float)size.Width;
                    float scaley = (float)bounds.Height / (float)size.Height;

                    // Only one side shrinks and the top-left corner stays put, so the image is
                    // anchored to the top-left and not centered.
                    if (scalex < scaley)
                    {
                        bounds.Height = (int)(size.Height * scalex);
                    }
                    else
                    {
                        bounds.Width = (int)(size.Width * scaley);
                    }

                    g.DrawImage(_bitmap, bounds);
                }
                else
                {
                    g.DrawImage(_bitmap, RescaleBounds());
                }
            }
            else
            {
                // Draw cross
            
                // Left offset
                int xOffset = r.Width / 4;
                // Quarter offsets put the cross corners halfway in from the edges. Example: a
                // 100x60 box gives offsets 25 and 15.
                int yOffset = r.Height / 4;

                // Dot coordinates
                Point p1 = new Point(r.Left + xOffset, r.Top + yOffset);       // top left
                Point p2 = new Point(r.Right - xOffset, r.Top + yOffset);      // top right              
                Point p3 = new Point(r.Right - xOffset, r.Bottom - yOffset);   // bottom right      
                Point p4 = new Point(r.Left + xOffset, r.Bottom - yOffset);    // bottom left

                // Draw filled rectangle with border
                g.FillRectangle(new SolidBrush(Color.White), r);
                g.DrawRectangle(new Pen(new SolidBrush(Color.Black)), r);
            
                // Draw cross
                g.DrawLine(new Pen(Color.Red, 2), p1, p3);
                g.DrawLine(new Pen(Color.Red, 2), p4, p2);
            }
        }
        
        /// <summary>
        /// Print object 
        /// </summary>
        /// <param name="g"></param>
        public override void Print(Graphics g, Point topLeft)
        {
            // Print works in unscaled design units shifted by the page origin, while Paint uses
            // the zoomed RescaleBounds.
            Rectangle r = GetBounds();
            r.X = r.X + topLeft.X;
            r.Y = r.Y + topLeft.Y;

            // No data is asked for here; a bitmap only exists if Paint ran first with a bound
            // byte[] value.
            if (_bitmap != null)
            {
                // Draw bitmap
                if (_resizeProportional == true)
                {
                    // Keep proportions
                    Size size = new Size(_bitmap.Width, _bitmap.Height);
                    Rectangle bounds = r;

                    float scalex = (float)bounds.Width / (float)size.Width;
                    float scaley = (float)bounds.Height / (float)size.Height;

                    if (scalex < scaley)
                    {
                        bounds.Height = (int)(size.Height * scalex);
                    }
                    else
                    {
                        bounds.Width = (int)(size.Width * scaley);
                    }

                    g.DrawImage(_bitmap, bounds);
                }
                else
                {
                    g.DrawImage(_bitmap, r);
                }
            }
            else
            {
                // Draw cross
            
                // Left offset
                int xOffset = r.Width / 4;
                int yOffset = r.Height / 4;

                // Dot coordinates
                Point p1 = new Point(r.Left + xOffset, r.Top + yOffset);       // top left
                Point p2 = new Point(r.Right - xOffset, r.Top + yOffset);      // top right              
                Point p3 = new Point(r.Right - xOffset, r.Bottom - yOffset);   // bottom right      
                Point p4 = new Point(r.Left + xOffset, r.Bottom - yOffset);    // bottom left

                // Draw filled rectangle with border
                g.FillRectangle(new SolidBrush(Color.White), r);
                g.DrawRectangle(new Pen(new SolidBrush(Color.Black)), r);
            
                // Draw cross
                g.DrawLine(new Pen(Color.Red, 2), p1, p3);
                g.DrawLine(new Pen(Color.Red, 2), p4, p2);
            }
        }
        
        /// <summary>
        /// Generate XML to save desiner object
        /// </summary>
        public XmlElement SaveToXml(XmlDocument doc)
        {
            // The element name is the full type name, so the loader can map each element back to
            // this class.
            XmlElement e = doc.CreateElement(this.GetType().FullName);
            // Save generic object attributes
            e.SetAttribute("Bounds", GetBounds().ToString());
            // Save this object specific attrubutes
            e.SetAttribute("Proportional", _resizeProportional.ToString());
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
            // Boolean.Parse accepts the "True"/"False" text that bool.ToString writes in
            // SaveToXml.
            _resizeProportional = Boolean.Parse(attributes["Proportional"].Value);
            // Restore column name binding first
            Binding = CardDesignerBindingObject.Parse(attributes["DataBinding"].Value);
        }

        /// <summary>
        /// Returns list of available columns that may be bound with this object which are acceptable by type
        /// </summary>
        /// <returns></returns>
        public List<CardDesignerBindingObject> GetColumns()
        {
            // The empty entry always comes first, so the picker can clear the binding; after it
            // come only the columns whose type is exactly byte[].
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
            // The accepted type is fixed for this element, so any call throws.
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
