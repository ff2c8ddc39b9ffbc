/*
 * Draws a card element whose picture comes from a bound data column holding bytes. On each Paint
 * it raises CardDesignerBindingObjectDataRequest with the binding's column name and decodes the
 * returned byte array into a Bitmap. It draws that image stretched or fitted by aspect ratio
 * inside the zoomed bounds, or a red cross when no image results. Print reuses the bitmap decoded
 * by the latest Paint and draws it at unzoomed bounds shifted by a page offset. Bounds, the
 * proportional flag and the binding round-trip through XML attributes, and the columns offered to
 * the property editor are filtered to byte-array columns.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Xml;
using System.IO;
using System.Drawing.Design;
using System.Windows.Forms.Design;
using System.Windows.Forms;
using System.ComponentModel;

namespace CardDesigner
{
    class BindingBitmap : DesignerObject, IDesignerObject, IDesignerXML, ICardDesignerBindingContainer
    {
        /// <summary>
        /// Null until assigned; LoadFromXml assigns an empty binding object, not null, when the
        /// saved attribute is empty.
        /// </summary>
        private CardDesignerBindingObject _bindingObject;

        /// <summary>
        /// GetColumns offers only columns of exactly this type, and SetAcceptableType refuses to
        /// change it.
        /// </summary>
        private Type _acceptableType = typeof(byte[]);

        /// <summary>
        /// Full column list from the data source, stored by reference; GetColumns filters it rather
        /// than this list being filtered.
        /// </summary>
        private List<CardDesignerBindingObject> _allColumns = new List<CardDesignerBindingObject>();

        /// <summary>
        /// When true the image keeps its aspect ratio inside the bounds; when false it is stretched
        /// to fill them.
        /// </summary>
        private bool _resizeProportional = true;

        [Description("Resize proportional")]
        [Category("Size and Location")]
        public bool ResizeProportional
        {
            get { return _resizeProportional; }
            set { _resizeProportional = value; OnVisiblePropertyChanged(); }
        }

        /// <summary>
        /// Image decoded by the last Paint call; Print draws this cached image instead of
        /// requesting data again.
        /// </summary>
        private System.Drawing.Bitmap _bitmap;

        [Browsable(false)]
        public List<CardDesignerBindingObject> AllColumns
        {
            get { return _allColumns; }
            set { _allColumns = value; }
        }

        [Description("Bind value to data column")]
        [Category("Data")]
        public CardDesignerBindingObject Binding
        {
            get { return _bindingObject; }
            set { _bindingObject = value; OnVisiblePropertyChanged(); }
        }

        /// <summary>
        /// Raised by each setter that changes what is drawn, so a listener can repaint.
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
            // Bounds are stored in unzoomed design units, so Location and Size report those units
            // rather than screen pixels.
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
                // SetBounds also recomputes the zoomed selection rectangle, so it is used instead
                // of assigning the fields.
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

        public BindingBitmap(Rectangle bounds)
            : base(bounds)
        {
            _bitmap = null;
        }

        /// <summary>
        /// The implicit base default constructor first sets a 50 by 50 rectangle at the origin,
        /// which LoadFromXml then overwrites.
        /// </summary>
        public BindingBitmap(XmlNode xmlIn)
        {
            LoadFromXml(xmlIn);
        }

        public override void Paint(Graphics g)
        {
            Rectangle b = RescaleBounds();

            // Each paint discards the previous image first, so a failed or absent lookup shows the
            // cross rather than a stale picture.
            if (_bitmap != null)
                _bitmap.Dispose();
            _bitmap = null;

            object q = null;
            if (_bindingObject != null)
            {
                // Data is requested only when there is a binding, at least one handler and a
                // non-empty column name; otherwise the cross is drawn.
                if (CardDesignerBindingObjectDataRequest != null)
                {
                    if (_bindingObject.Name != string.Empty)
                    {
                        CardDesignerBindingObjectDataRequest(_bindingObject.Name, out q);

                        // A null result or any value that is not a byte array leaves the bitmap
                        // null.
                        if (q is byte[])
                        {
                            // try to create bitmap
                            try
                            {
                                MemoryStream m = new MemoryStream(q as byte[]);
                                // Bitmap throws ArgumentException when the bytes are not a
                                // readable image, and that case falls back to the cross.
                                _bitmap = new Bitmap(m);
                            }
                            catch (ArgumentException)
                            {
                                _bitmap = null;
                            }
                        }
                    }
                }
            }

            if (_bitmap != null)
            {
                if (_resizeProportional)
                {
                    Size size = new Size(_bitmap.Width, _bitmap.Height);

                    // RescaleBounds gives the zoomed rectangle in screen pixels.
                    Rectangle destination = RescaleBounds();

                    float scaleWidth = (float)destination.Width / (float)size.Width;
                    float scaleHeight = (float)destination.Height / (float)size.Height;
                    
                    // The smaller ratio decides the fit: a 200x100 destination and a 400x100 image
                    // give ratios 0.5 and 1, so height becomes 50 and the image draws at 200x50; a
                    // 100x200 image gives 2 and 0.5, so width becomes 50. The image stays at the
                    // destination's top-left corner.
                    if (scaleWidth < scaleHeight)
                    {
                        destination.Height = (int)(size.Height * scaleWidth);
                    }
                    else
                    {
                        destination.Width = (int)(size.Width * scaleHeight);
                    }

                    g.DrawImage(_bitmap, destination);
                }
                else
                {
                    g.DrawImage(_bitmap, RescaleBounds());
                }
            }
            else
            {
                // draw a cross
                int w = b.Width / 4;
                // The cross is inset by a quarter on each side: for a 100x80 box at the origin, w
                // is 25 and h is 20, so the lines join (25,20) to (75,60) and (25,60) to (75,20).
                int h = b.Height / 4;
                Point p1 = new Point(b.Left + w, b.Top + h);
                Point p2 = new Point(b.Right - w, b.Top + h);
                Point p3 = new Point(b.Right - w, b.Bottom - h);
                Point p4 = new Point(b.Left + w, b.Bottom - h);

                // White fill and black outline frame the empty element before the red diagonals
                // are drawn over it.
                g.FillRectangle(new SolidBrush(Color.White), b);
                g.DrawRectangle(new Pen(new SolidBrush(Color.Black)), b);


                g.DrawLine(new Pen(Color.Red, 2.0f), p1, p3);
                g.DrawLine(new Pen(Color.Red, 2.0f), p4, p2);
            }
        }

        public override void Print(Graphics g, Point topLeft)
        {
            // Print works on unzoomed bounds offset by topLeft, so the printed size does not
            // depend on the current zoom; the image is present only if an earlier Paint decoded
            // one.
            Rectangle b = GetBounds();
            b.X = b.X + topLeft.X;
            b.Y = b.Y + topLeft.Y;

            if (_bitmap != null)
            {
                if (_resizeProportional)
                {
                    Size size = new Size(_bitmap.Width, _bitmap.Height);

                    Rectangle destination = b;

                    float scaleWidth = (float)destination.Width / (float)size.Width;
                    float scaleHeight = (float)destination.Height / (float)size.Height;

                    // Same fit rule as in Paint, applied to the unzoomed page rectangle.
                    if (scaleWidth < scaleHeight)
                    {
                        destination.Height = (int)(size.Height * scaleWidth);
                    }
                    else
                    {
                        destination.Width = (int)(size.Width * scaleHeight);
                    }

                    g.DrawImage(_bitmap, destination);
                }
                else
                {
                    g.DrawImage(_bitmap, b);
                }
            }
            else
            {
                // draw a cross
                int w = b.Width / 4;
                int h = b.Height / 4;
                Point p1 = new Point(b.Left + w, b.Top + h);
                Point p2 = new Point(b.Right - w, b.Top + h);
                Point p3 = new Point(b.Right - w, b.Bottom - h);
                Point p4 = new Point(b.Left + w, b.Bottom - h);

                g.FillRectangle(new SolidBrush(Color.White), b);
                g.DrawRectangle(new Pen(new SolidBrush(Color.Black)), b);


                g.DrawLine(new Pen(Color.Red, 2.0f), p1, p3);
                g.DrawLine(new Pen(Color.Red, 2.0f), p4, p2);
            }
        }

        public XmlElement SaveToXml(XmlDocument doc)
        {
            // The element name is the full type name, so a reader can tell which element class to
            // recreate.
            XmlElement xml = doc.CreateElement(this.GetType().FullName);
            // Rectangle.ToString gives the braced X=, Y=, Width=, Height= text that ParseBounds
            // reads back.
            xml.SetAttribute("Bounds", GetBounds().ToString());
            xml.SetAttribute("Proportional", _resizeProportional.ToString());
            // An unset binding is saved as the empty object's text, an empty string, which Parse
            // turns back into an empty binding.
            if (_bindingObject != null)
                xml.SetAttribute("DataBinding", _bindingObject.ToString());
            else
                xml.SetAttribute("DataBinding", new CardDesignerBindingObject().ToString());

            return xml;
        }

        public void LoadFromXml(XmlNode xmlIn)
        {
            XmlAttributeCollection attrs = xmlIn.Attributes;
            // Each attribute must be present; a missing one makes the indexer return null and the
            // Value access throw.
            SetBounds(ParseBounds(attrs["Bounds"].Value));
            _resizeProportional = bool.Parse(attrs["Proportional"].Value);
            // Assigned through the property, so VisiblePropertyChanged fires; when called from the
            // constructor no handler is attached yet.
            Binding = CardDesignerBindingObject.Parse(attrs["DataBinding"].Value);
            
        }

        public List<CardDesignerBindingObject> GetColumns()
        {
            List<CardDesignerBindingObject> l = new List<CardDesignerBindingObject>();

            // The empty binding comes first so the drop-down offers a way to clear the binding.
            l.Add(new CardDesignerBindingObject());

            for (int i = 0; i < _allColumns.Count; i++)
            {
                // Example: columns Id of int, Name of string and Photo of byte array yield the
                // empty entry followed by Photo only.
                if (_allColumns[i].Type == _acceptableType)
                    l.Add(_allColumns[i]);
            }

            return l;
        }

        public void SetColumns(List<CardDesignerBindingObject> columns)
        {
            // The caller's list is kept by reference, not copied.
            _allColumns = columns;
        }

        public void SetAcceptableType(Type t)
        {
            // Always throws, so the accepted type stays byte array.
            throw new Exception("Cannot change the AcceptableType property.");
        }

        public Type GetAcceptableType()
        {
            return _acceptableType;
        }

        public event OnCardDesignerBindigObjectDataRequest CardDesignerBindingObjectDataRequest;
    }
}
