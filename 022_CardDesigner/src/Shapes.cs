/*
 * Defines three card shapes, an ellipse, a rectangle and a picture, each built on DesignerObject,
 * which holds the bounds through GetBounds and SetBounds. Each shape draws itself in two ways.
 * Paint draws into the rectangle returned by RescaleBounds, while Print draws into the stored
 * bounds shifted by an origin the caller passes in. Every property setter first changes state and
 * then raises VisiblePropertyChanged. Each shape writes itself to an XML element named after its
 * full type name, and its XmlNode constructor rebuilds it through LoadFromXml.
 */
using System;

using System.IO;
using System.Xml;
using System.Drawing;

namespace CardDesigner
{
    /// <summary>
    /// An ellipse inscribed in the bounds, filled with the brush color and outlined with the pen
    /// color.
    /// </summary>
    public class ColorCircle : DesignerObject, IDesignerObject, IDesignerXML
    {
        #region VisibleChangedHandling
        public override event EventHandler VisiblePropertyChanged;
        #endregion

        #region Constructors
        /// <summary>
        /// These are static, so every ColorCircle shares them, and ColorRectangle keeps separate
        /// copies of its own. Only the PenColor and BrushColor setters update them; the
        /// constructors and LoadFromXml do not.
        /// </summary>
        static Color _lastColor = Color.Black;
        static Color _lastBrushColor = Color.White;

        /// <summary>
        /// Field initializers run before any constructor body. A circle built with the bounds-only
        /// constructor therefore starts with the colors last set through the properties. For
        /// example, after one circle's PenColor is set to Red, the next new ColorCircle(bounds) is
        /// outlined in red.
        /// </summary>
        Color _penColor = _lastColor;
        Color _brushColor = _lastBrushColor;

        /// <summary>
        /// Explicit colors replace the initialized defaults but leave the shared last-used colors
        /// unchanged.
        /// </summary>
        public ColorCircle(Rectangle bounds, Color penColor, Color brushColor)
            : base(bounds)
        {
            _penColor = penColor;
            _brushColor = brushColor;
        }
        public ColorCircle(Rectangle bounds)
            : base(bounds)
        {
        }
        /// <summary>
        /// This chains to DesignerObject's parameterless constructor, so the bounds come only from
        /// LoadFromXml. The initialized colors are overwritten there.
        /// </summary>
        public ColorCircle(XmlNode xmlIn)
        {
            LoadFromXml(xmlIn);
        }
        #endregion

        #region PublicProperties
        [System.ComponentModel.Category("Properites"), System.ComponentModel.Description("Pen Color")]
        public Color PenColor
        {
            get { return _penColor; }
            set
            {
                _penColor = value;
                // Recording the value here is what makes later shapes built without explicit
                // colors inherit it.
                _lastColor = _penColor;
                // The null check skips raising the event when no handler is attached.
                if (VisiblePropertyChanged != null) { VisiblePropertyChanged(this, EventArgs.Empty); }
            }
        }
        [System.ComponentModel.Category("Properites"), System.ComponentModel.Description("Brush Color")]
        public Color BrushColor
        {
            get { return _brushColor; }
            set
            {
                _brushColor = value;
                _lastBrushColor = _brushColor;
                if (VisiblePropertyChanged != null) { VisiblePropertyChanged(this, EventArgs.Empty); }
            }
        }
        /// <summary>
        /// Location and Size are views onto the base bounds. Each setter reads the whole rectangle,
        /// changes two fields and writes it back, so the other pair is kept.
        /// </summary>
        [System.ComponentModel.Category("Size and Location"), System.ComponentModel.Description("Location")]
        public Point Location
        {
            get
            {
                Rectangle r = GetBounds();
                return new Point(r.X, r.Y);
            }
            set
            {
                Rectangle r = GetBounds();
                r.X = value.X;
                r.Y = value.Y;
                SetBounds(r);
                if (VisiblePropertyChanged != null) { VisiblePropertyChanged(this, EventArgs.Empty); }
            }
        }

        [System.ComponentModel.Category("Size and Location"), System.ComponentModel.Description("Size")]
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
                if (VisiblePropertyChanged != null) { VisiblePropertyChanged(this, EventArgs.Empty); }
            }
        }
        #endregion

        #region Base Class Overrides

        public override void Paint(Graphics g)
        {
            // The fill is drawn before the outline so the fill does not cover the outline.
            g.FillEllipse(new SolidBrush(_brushColor), RescaleBounds());
            g.DrawEllipse(new Pen(_penColor), RescaleBounds());
        }
        /// <summary>
        /// Print uses the stored bounds offset by topLeft instead of RescaleBounds. For example,
        /// bounds at (10,20) printed with topLeft (100,50) draw at (110,70).
        /// </summary>
        public override void Print(Graphics g, Point topLeft)
        {
            Rectangle r = GetBounds();
            r.X += topLeft.X;
            r.Y += topLeft.Y;

            g.FillEllipse(new SolidBrush(_brushColor), r);
            g.DrawEllipse(new Pen(_penColor), r);
        }

        #endregion


        #region IDesignerXML Members

        public System.Xml.XmlElement SaveToXml(System.Xml.XmlDocument doc)
        {
            // Bounds are written with Rectangle.ToString, as text of the form
            // {X=10,Y=20,Width=30,Height=40}, which ParseBounds has to read back. Colors are
            // written as signed ARGB integers, so opaque white is stored as -1.
            XmlElement xmlOut = doc.CreateElement(GetType().FullName);
            xmlOut.SetAttribute("Bounds", GetBounds().ToString());
            xmlOut.SetAttribute("PenColor", _penColor.ToArgb().ToString());
            xmlOut.SetAttribute("BrushColor", _brushColor.ToArgb().ToString());
            return xmlOut;
        }

        public void LoadFromXml(System.Xml.XmlNode xmlIn)
        {
            // If an attribute is missing, the indexer returns null and the .Value access throws,
            // so all three attributes are required. int.Parse also throws on non-numeric text.
            // Loading raises no VisiblePropertyChanged.
            XmlAttributeCollection xac = xmlIn.Attributes;
            SetBounds(ParseBounds(xac["Bounds"].Value));
            // Color.FromArgb restores the channels but not a color's name. A loaded Color.Red
            // therefore draws the same as Color.Red but does not compare equal to it.
            _penColor = Color.FromArgb(int.Parse(xac["PenColor"].Value));
            _brushColor = Color.FromArgb(int.Parse(xac["BrushColor"].Value));
        }

        #endregion
    }
    /// <summary>
    /// This has the same structure as ColorCircle but draws a rectangle instead of an ellipse. Its
    /// static last-used colors are separate from the circle's.
    /// </summary>
    public class ColorRectangle : DesignerObject, IDesignerObject, IDesignerXML
    {
        #region VisibleChangedHandling
        public override event EventHandler VisiblePropertyChanged;
        #endregion

        #region Constructors
        static Color _lastColor = Color.Black;
        static Color _lastBrushColor = Color.White;

        /// <summary>
        /// As in ColorCircle, a new instance starts with the colors last set through this class's
        /// PenColor and BrushColor setters.
        /// </summary>
        Color _penColor = _lastColor;
        Color _brushColor = _lastBrushColor;

        public ColorRectangle(Rectangle bounds, Color penColor, Color brushColor)
            : base(bounds)
        {
            _penColor = penColor;
            _brushColor = brushColor;
        }
        public ColorRectangle(Rectangle bounds)
            : base(bounds)
        {
        }
        /// <summary>
        /// The bounds and colors come only from the XML attributes, through LoadFromXml.
        /// </summary>
        public ColorRectangle(XmlNode xmlIn)
        {
            LoadFromXml(xmlIn);
        }
        #endregion

        #region PublicProperties
        [System.ComponentModel.Category("Properites"), System.ComponentModel.Description("Pen Color")]
        public Color PenColor
        {
            get { return _penColor; }
            set
            {
                _penColor = value;
                _lastColor = _penColor;
                if (VisiblePropertyChanged != null) { VisiblePropertyChanged(this, EventArgs.Empty); }
            }
        }
        [System.ComponentModel.Category("Properites"), System.ComponentModel.Description("Brush Color")]
        public Color BrushColor
        {
            get { return _brushColor; }
            set
            {
                _brushColor = value;
                _lastBrushColor = _brushColor;
                if (VisiblePropertyChanged != null) { VisiblePropertyChanged(this, EventArgs.Empty); }
            }
        }
        [System.ComponentModel.Category("Size and Location"), System.ComponentModel.Description("Location")]
        public Point Location
        {
            get
            {
                Rectangle r = GetBounds();
                return new Point(r.X, r.Y);
            }
            set
            {
                // The setter changes only X and Y, so the current Width and Height survive the
                // SetBounds call.
                Rectangle r = GetBounds();
                r.X = value.X;
                r.Y = value.Y;
                SetBounds(r);
                if (VisiblePropertyChanged != null) { VisiblePropertyChanged(this, EventArgs.Empty); }
            }
        }

        [System.ComponentModel.Category("Size and Location"), System.ComponentModel.Description("Size")]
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
                if (VisiblePropertyChanged != null) { VisiblePropertyChanged(this, EventArgs.Empty); }
            }
        }
        #endregion

        #region Base Class Overrides

        public override void Paint(Graphics g)
        {
            // The outline reaches one pixel past the fill on the right and bottom, because GDI+
            // draws the edges at X+Width and Y+Height.
            g.FillRectangle(new SolidBrush(_brushColor), RescaleBounds());
            g.DrawRectangle(new Pen(_penColor), RescaleBounds());
        }
        /// <summary>
        /// Offsetting by topLeft places the shape on the printed card. Scaling does not apply here.
        /// </summary>
        public override void Print(Graphics g, Point topLeft)
        {
            Rectangle r = GetBounds();
            r.X += topLeft.X;
            r.Y += topLeft.Y;

            g.FillRectangle(new SolidBrush(_brushColor), r);
            g.DrawRectangle(new Pen(_penColor), r);
        }

        #endregion


        #region IDesignerXML Members

        public System.Xml.XmlElement SaveToXml(System.Xml.XmlDocument doc)
        {
            XmlElement xmlOut = doc.CreateElement(GetType().FullName);
            // The format is the same as ColorCircle's, so both types read and write identical
            // attribute names and encodings.
            xmlOut.SetAttribute("Bounds", GetBounds().ToString());
            xmlOut.SetAttribute("PenColor", _penColor.ToArgb().ToString());
            xmlOut.SetAttribute("BrushColor", _brushColor.ToArgb().ToString());
            return xmlOut;
        }

        public void LoadFromXml(System.Xml.XmlNode xmlIn)
        {
            XmlAttributeCollection xac = xmlIn.Attributes;
            // Loading neither raises VisiblePropertyChanged nor updates the last-used colors.
            SetBounds(ParseBounds(xac["Bounds"].Value));
            _penColor = Color.FromArgb(int.Parse(xac["PenColor"].Value));
            _brushColor = Color.FromArgb(int.Parse(xac["BrushColor"].Value));
        }

        #endregion
    }
    /// <summary>
    /// Shows an image inside the bounds. When there is no image, it shows a white box with a red
    /// cross.
    /// </summary>
    public class DesignerBitmap : DesignerObject, IDesignerObject, IDesignerXML
    {
        #region VisibleChangedHandling
        public override event EventHandler VisiblePropertyChanged;
        #endregion

        #region Variables

        /// <summary>
        /// This may be null. The bounds-only constructor and an XML element without Bitmap-Data
        /// leave it null, and drawing then falls back to the placeholder.
        /// </summary>
        Bitmap _bitmap;
        /// <summary>
        /// When true, drawing keeps the image's aspect ratio instead of stretching it to fill the
        /// bounds.
        /// </summary>
        bool _resizeProportional = true;

        #endregion

        #region Constructors
        public DesignerBitmap(Rectangle bounds, Bitmap b)
            : base(bounds)
        {
            // The bitmap passed in is stored as is, whereas the Picture setter stores a clone.
            _bitmap = b;
        }
        public DesignerBitmap(Rectangle bounds)
            : base(bounds)
        {
            _bitmap = null;
        }
        public DesignerBitmap(XmlNode xmlIn)
        {
            LoadFromXml(xmlIn);
        }
        #endregion

        #region PublicProperties
        [System.ComponentModel.Category("Properties"), System.ComponentModel.Description("Picture")]
        public Bitmap Picture
        {
            get { return _bitmap; }
            set 
            {
                // Storing a clone means this object holds its own bitmap, separate from the
                // caller's instance.
                _bitmap = value.Clone() as Bitmap;
                if (VisiblePropertyChanged != null) { VisiblePropertyChanged(this, EventArgs.Empty); }
            }
        }
        [System.ComponentModel.Category("Size and Location"), System.ComponentModel.Description("Location")]
        public Point Location
        {
            get
            {
                Rectangle r = GetBounds();
                return new Point(r.X, r.Y);
            }
            set
            {
                Rectangle r = GetBounds();
                r.X = value.X;
                r.Y = value.Y;
                SetBounds(r);
                if (VisiblePropertyChanged != null) { VisiblePropertyChanged(this, EventArgs.Empty); }
            }
        }

        [System.ComponentModel.Category("Size and Location"), System.ComponentModel.Description("Size")]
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
                if (VisiblePropertyChanged != null) { VisiblePropertyChanged(this, EventArgs.Empty); }
            }
        }

        [System.ComponentModel.Category("Size and Location"), System.ComponentModel.Description("Resize Proportional")]
        public bool ResizeProportional
        {
            get { return _resizeProportional;}
            set 
            { 
                _resizeProportional = value;
                if (VisiblePropertyChanged != null) { VisiblePropertyChanged(this, EventArgs.Empty); }
            }
        }

        #endregion

        #region Base Class Overrides

        public override void Paint(Graphics g)
        {
            Rectangle bounds = RescaleBounds();
            if (_bitmap != null)
            {
                if (_resizeProportional)
                {
                    Size imageSize = new Size(_bitmap.Width, _bitmap.Height);
                    Rectangle newBounds = RescaleBounds();

                    // Each ratio is how much the image must scale to match that side of the
                    // bounds.
                    float widthRatio = (float)newBounds.Width / (float)imageSize.Width;
                    float heightRatio = (float)newBounds.Height / (float)imageSize.Height;

                    // The smaller ratio fits both sides, so only the other dimension shrinks while
                    // X and Y stay fixed, anchoring the image at the top-left. For example, with
                    // bounds of 200x100 and a 400x100 image, 0.5 < 1.0, so the height becomes 50
                    // and the image draws at 200x50. Equal ratios take the else branch and
                    // recompute the same width.
                    if (widthRatio < heightRatio)
                    {
                        newBounds.Height = (int)((float)imageSize.Height * widthRatio);
                    }
                    else
                    {
                        newBounds.Width = (int)((float)imageSize.Width * heightRatio);
                    }

                    g.DrawImage(_bitmap, newBounds);
                    return;
                }
                else
                {
                    // Without proportional resizing, the image is stretched to the full bounds,
                    // which can distort it.
                    g.DrawImage(_bitmap, RescaleBounds());
                    return;
                }
            }
            // The placeholder cross is inset by a quarter on each side. For example, bounds of
            // 100x80 give deltaX 25 and deltaY 20, so the red lines run between points 25 in from
            // the left and right and 20 in from the top and bottom. The int casts truncate.
            int deltaX = (int)((double)bounds.Width / 4.0);
            int deltaY = (int)((double)bounds.Height / 4.0);

            Point topLeft = new Point(bounds.Left + deltaX, bounds.Top + deltaY);
            Point topRight = new Point(bounds.Right - deltaX, bounds.Top + deltaY);
            Point bottomRight = new Point(bounds.Right - deltaX, bounds.Bottom - deltaY);
            Point bottomLeft = new Point(bounds.Left + deltaX, bounds.Bottom - deltaY);

            // Filling white first makes the placeholder hide whatever was painted beneath it.
            g.FillRectangle(new SolidBrush(Color.White),bounds);
            g.DrawRectangle(new Pen(new SolidBrush(Color.Black)), bounds);
            g.DrawLine(new Pen(Color.Red,2.0f), topLeft, bottomRight);
            g.DrawLine(new Pen(Color.Red, 2.0f), bottomLeft, topRight);
        }

        /// <summary>
        /// Print applies the same sizing rules as Paint, but to the stored bounds shifted by
        /// topLeft instead of the rescaled ones.
        /// </summary>
        public override void Print(Graphics g, Point topLeft)
        {
            Rectangle r = GetBounds();
            r.X += topLeft.X;
            r.Y += topLeft.Y;
            if (_bitmap != null)
            {
                if (_resizeProportional)
                {

                    Size imageSize = new Size(_bitmap.Width, _bitmap.Height);
                    // Rectangle is a struct, so newBounds is a copy, and shrinking it leaves r
                    // unchanged.
                    Rectangle newBounds = r;

                    float widthRatio = (float)newBounds.Width / (float)imageSize.Width;
                    float heightRatio = (float)newBounds.Height / (float)imageSize.Height;

                    if (widthRatio < heightRatio)
                    {
                        newBounds.Height = (int)((float)imageSize.Height * widthRatio);
                    }
                    else
                    {
                        newBounds.Width = (int)((float)imageSize.Width * heightRatio);
                    }

                    g.DrawImage(_bitmap, newBounds);
                    return;
                }
                else
                {
                    g.DrawImage(_bitmap, r);
                    return;

                }
            }
            // The placeholder is printed the same way as the on-screen version, with its inset
            // computed from the offset rectangle.
            int deltaX = (int)((double)r.Width / 4.0);
            int deltaY = (int)((double)r.Height / 4.0);

            Point topL = new Point(r.Left + deltaX, r.Top + deltaY);
            Point topRight = new Point(r.Right - deltaX, r.Top + deltaY);
            Point bottomRight = new Point(r.Right - deltaX, r.Bottom - deltaY);
            Point bottomLeft = new Point(r.Left + deltaX, r.Bottom - deltaY);

            g.FillRectangle(new SolidBrush(Color.White), r);
            g.DrawRectangle(new Pen(new SolidBrush(Color.Black)), r);
            g.DrawLine(new Pen(Color.Red, 2.0f), topL, bottomRight);
            g.DrawLine(new Pen(Color.Red, 2.0f), bottomLeft, topRight);
        }

        #endregion


        #region IDesignerXML Members

        public System.Xml.XmlElement SaveToXml(System.Xml.XmlDocument doc)
        {
            XmlElement xmlOut = doc.CreateElement(GetType().FullName);
            xmlOut.SetAttribute("Bounds", GetBounds().ToString());
            // bool.ToString writes "True" or "False", which bool.Parse in LoadFromXml reads back.
            xmlOut.SetAttribute("Proportional", _resizeProportional.ToString());
            if (_bitmap != null)
            {
                // The stream collects the encoded image so that ToArray can hand its bytes to the
                // Base64 encoder.
                MemoryStream ms = new MemoryStream();
                // The bitmap is saved in its original RawFormat so the stored bytes keep the
                // source encoding; a bitmap made in memory is saved as PNG.
                System.Drawing.Imaging.ImageFormat format = _bitmap.RawFormat;
                if (format.Guid == System.Drawing.Imaging.ImageFormat.MemoryBmp.Guid)
                    format = System.Drawing.Imaging.ImageFormat.Png;
                _bitmap.Save(ms, format);
                // The image bytes go into a child element as Base64 text, because an XML attribute
                // or text node cannot hold raw bytes.
                XmlNode dataNode = doc.CreateElement("Bitmap-Data");
                xmlOut.AppendChild(dataNode);
                dataNode.AppendChild(doc.CreateTextNode(Convert.ToBase64String(ms.ToArray())));
                xmlOut.SetAttribute("Bitmap-Format", _bitmap.RawFormat.Guid.ToString());
            }
            return xmlOut;
        }

        public void LoadFromXml(System.Xml.XmlNode xmlIn)
        {
            XmlAttributeCollection xac = xmlIn.Attributes;
            SetBounds(ParseBounds(xac["Bounds"].Value));
            // A missing Bounds or Proportional attribute throws here, so both are required.
            // Bitmap-Data is optional.
            _resizeProportional = bool.Parse(xac["Proportional"].Value);
            XmlNodeList xnl = xmlIn.ChildNodes;
            // Only the first child named Bitmap-Data is used, and the break stops the scan. If
            // there is none, _bitmap keeps its current value, which is null for an object built
            // from XML.
            foreach (XmlNode x in xnl)
            {
                if (x.Name == "Bitmap-Data")
                {
                    byte[] imageData = null;
                    // FromBase64String throws a FormatException if the text is not valid Base64.
                    imageData = Convert.FromBase64String(x.InnerText);
                    // The stream is not closed, because a Bitmap built from a stream needs that
                    // stream for as long as the bitmap is in use. The constructor detects the
                    // image format from the bytes.
                    System.IO.MemoryStream ms = new System.IO.MemoryStream(imageData);
                    _bitmap = new Bitmap(ms);
                    break;
                }
            }
        }

        #endregion
    }
}
