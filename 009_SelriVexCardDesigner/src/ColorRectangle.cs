/*
 * Draws a filled rectangle with an outline as a designer object, and saves and restores its bounds
 * and two colors through XML attributes. The pen and brush colors chosen through the properties
 * also become static defaults that the field initializers hand to later rectangles, so new
 * rectangles take the last picked colors. Every property setter raises VisiblePropertyChanged so
 * listeners learn of the change.
 */
#region Using

using System;
using System.ComponentModel;
using System.Drawing;
using System.Xml;

#endregion

namespace SelriVex.CardDesigner
{
    public class ColorRectangle: DesignerObject, IDesignerObject, IDesignerXML
    {
        // Properties
        // pen color 
        static Color _lastColor = Color.Black;
        /// <summary>
        /// Shared by all rectangles and kept apart from the circle's defaults, since each class has
        /// its own statics.
        /// </summary>
        static Color _lastBrushColor = Color.White;

        // Object expclit properties
        Color _penColor = _lastColor;
        Color _brushColor = _lastBrushColor;
        
        #region Properties

        public override event EventHandler VisiblePropertyChanged;

        // Define object pen color
        [CategoryAttribute("Properites"),
        DescriptionAttribute("Pen Color")]
        public Color PenColor
        {
            set
            {
                _penColor = value;
                // Changing this default affects only rectangles created later; existing ones keep
                // their own field.
                _lastColor = _penColor;
                // Fire event
                if (VisiblePropertyChanged != null) VisiblePropertyChanged(this, EventArgs.Empty);
            }
            get { return _penColor; }
        }
        // Define object brush clor
        [CategoryAttribute("Properites"),
        DescriptionAttribute("Brush Color")]
        public Color BrushColor
        {
            set
            {
                _brushColor = value;
                _lastBrushColor = _brushColor;
                // Fire event
                if (VisiblePropertyChanged != null) VisiblePropertyChanged(this, EventArgs.Empty);
            }
            get { return _brushColor; }
        }
        // Redefine location for the object
        [CategoryAttribute("Size and Location"),
        DescriptionAttribute("Location")]
        public Point Location
        {
            get { Rectangle r = GetBounds(); return new Point(r.X, r.Y); }
            // Bounds are read, patched and written back whole, so moving keeps the size. For
            // example, {X=5,Y=5,Width=80,Height=40} moved to (30, 10) becomes
            // {X=30,Y=10,Width=80,Height=40}.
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
            // Resizing keeps the top-left corner fixed, so the rectangle grows or shrinks to the
            // right and down.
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

        /// <summary>
        /// Colors passed here go only to this object and do not change the defaults for later ones.
        /// </summary>
        public ColorRectangle(Rectangle bounds, Color penColor, Color brushColor)
            : base(bounds)
        {
            _penColor = penColor;
            _brushColor = brushColor;
        }
        // The constructor is called when the object is created using the interface
        public ColorRectangle(Rectangle bounds)
            : base(bounds)
        {
        }

        /// <summary>
        /// Load constructor
        /// </summary>
        /// <param name="xmlIn"></param>
        public ColorRectangle(XmlNode xmlIn)
        {
            // LoadFromXml overwrites the colors the field initializers took from the defaults, and
            // it leaves those defaults unchanged.
            LoadFromXml(xmlIn);
        }

        #endregion

        #region Methods

        /// <summary>
        /// Draw onto screen
        /// </summary>
        public override void Paint(Graphics g)
        {
            SolidBrush b = new SolidBrush(_brushColor);
            g.FillRectangle(b, RescaleBounds());
            Pen p = new Pen(_penColor);
            // With a one-pixel pen, the outline's right and bottom edges fall one pixel past the
            // filled area, because DrawRectangle spans Width + 1 pixels across.
            g.DrawRectangle(p, RescaleBounds());
        }

        /// <summary>
        /// Print object
        /// </summary>
        public override void Print(Graphics g, Point topLeft)
        {
            // Increase location
            Rectangle r = GetBounds();
            // Printing ignores zoom: the stored bounds are used as they are, only offset by
            // topLeft.
            r.X = r.X + topLeft.X;
            r.Y = r.Y + topLeft.Y;
            
            SolidBrush b = new SolidBrush(_brushColor);
            g.FillRectangle(b, r);
            Pen p = new Pen(_penColor);
            g.DrawRectangle(p, r);
        }
        
        /// <summary>
        /// Generate XML to save desiner object
        /// </summary>
        public XmlElement SaveToXml(XmlDocument doc)
        {
            // The element name is the full type name, SelriVex.CardDesigner.ColorRectangle, so the
            // saved element records which class wrote it.
            XmlElement e = doc.CreateElement(this.GetType().FullName);
            // Save generic object attributes
            e.SetAttribute("Bounds", GetBounds().ToString());
            // Save this object specific attrubutes
            e.SetAttribute("PenColor", _penColor.ToArgb().ToString());
            e.SetAttribute("BrushColor", _brushColor.ToArgb().ToString());
            return e;
        }

        /// <summary>
        /// Restore attributes from XML
        /// </summary>
        /// <param name="xmlIn"></param>
        public void LoadFromXml(XmlNode xmlIn)
        {
            XmlAttributeCollection attributes = xmlIn.Attributes;
            // Bounds are written with Rectangle.ToString and read back through ParseBounds, so the
            // two formats must stay in step.
            SetBounds(ParseBounds(attributes["Bounds"].Value));
            _penColor = Color.FromArgb(int.Parse(attributes["PenColor"].Value));
            _brushColor = Color.FromArgb(int.Parse(attributes["BrushColor"].Value));
        }

        #endregion
    }
}
