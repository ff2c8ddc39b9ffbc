/*
 * Holds a picture placed inside a rectangle on a card, draws it on screen and in print, and stores
 * it to and from XML. Location and Size read and write the rectangle kept by the base class
 * through GetBounds and SetBounds. Every property setter raises VisiblePropertyChanged so
 * listeners can redraw. Paint draws into RescaleBounds, while Print shifts the stored bounds by a
 * page origin; with no picture, both draw a white box crossed by two red lines. SaveToXml writes
 * bounds, the proportional flag and base64 picture bytes, and LoadFromXml reads back the same
 * names.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Xml;
using System.Runtime.InteropServices;
using System.Drawing.Imaging;
using System.IO;


namespace SelriVex.CardDesigner
{
	public class DesignerBitmap : DesignerObject , IDesignerObject, IDesignerXML
	{
		/// <summary>
		/// Raised after any of the four property setters changes state; it is not raised by the
		/// constructors or LoadFromXml.
		/// </summary>
		public override event EventHandler VisiblePropertyChanged;

		#region Private members

		private Bitmap _bitmap;

		#endregion

		#region Properties

		[Category("Properties"),
		Description("Picture")]
		public Bitmap Picture
		{
			get{ return _bitmap; }
			set
			{
				// Stores a clone rather than the caller's instance. A null value fails at Clone,
				// so the picture cannot be cleared through this setter.
				_bitmap = value.Clone() as Bitmap;

				if (VisiblePropertyChanged != null)
				{
					VisiblePropertyChanged(this, EventArgs.Empty);
				}
			}
		}

		[Category("Size and Location"),
		Description("Location")]
		public Point Location
		{
			get
			{
				Rectangle bounds = GetBounds();
				return new Point(bounds.X, bounds.Y);
			}
			set
			{
				// Only X and Y change; width and height carry over from the current bounds.
				Rectangle bounds = GetBounds();
				bounds.X = value.X;
				bounds.Y = value.Y;
				SetBounds(bounds);

                if (VisiblePropertyChanged != null)
                {
                    VisiblePropertyChanged(this, EventArgs.Empty);
                }
			}
		}

		[Category("Size and Location"),
		Description("Size")]
		public Size Size
		{
			get
			{
				Rectangle bounds = GetBounds();
				return new Size( bounds.Width, bounds.Height);
			}
			set
			{
				Rectangle bounds = GetBounds();
				bounds.Width = value.Width;
				bounds.Height = value.Height;
				SetBounds(bounds);

                if (VisiblePropertyChanged != null)
                {
                    VisiblePropertyChanged(this, EventArgs.Empty);
                }
			}
		}

		[Category("Size and Location"),
        Description("Resize Proportional")]
		public bool ResizeProportional
		{
			get { return _resizeProportional; }
			set
			{
				_resizeProportional = value;

				if (VisiblePropertyChanged != null)
				{
					VisiblePropertyChanged(this, EventArgs.Empty);
				}
			}
		}
		private bool _resizeProportional = true;

		#endregion
       
		#region Constructors and Destructor

		/// <summary>
		/// Keeps the given reference as is, unlike the Picture setter, which clones.
		/// </summary>
		public DesignerBitmap(Rectangle bounds, Bitmap b) : 
			base(bounds)
		{
			_bitmap= b;
		}

		public DesignerBitmap(Rectangle bounds) : 
			base(bounds)
		{
			_bitmap = null;
		}

		/// <summary>
		/// Uses the base's parameterless constructor; bounds come only from the XML.
		/// </summary>
		public DesignerBitmap(XmlNode xmlIn)
		{
			LoadFromXml(xmlIn);
        }

		#endregion

		#region DesignerObject implementation
		public override void Paint(Graphics g)
		{
			Rectangle bounds = RescaleBounds();

			if(_bitmap != null)
			{
				
				// Shrinks the target so the picture keeps its aspect ratio, fitting the tighter
				// side. For example, with bounds of 200x100 and a 400x100 bitmap, wratio is 0.5
				// and hratio is 1.0, so the height becomes 100*0.5=50 and the picture is drawn at
				// 200x50. X and Y are unchanged, so it sits at the top-left of the bounds.
				if(_resizeProportional)
				{
					Size s = new Size(_bitmap.Width, _bitmap.Height); 
					Rectangle r = RescaleBounds();
					float wratio = (float)r.Width/(float)s.Width;
					float hratio = (float)r.Height/(float)s.Height;
					if(wratio < hratio )
					{
						r.Height = (int)((float)s.Height * wratio);
					}
					else
					{
						r.Width = (int)((float)s.Width * hratio);
					}
					
					g.DrawImage(_bitmap, r);
				}
				else
				{
					g.DrawImage(_bitmap, RescaleBounds());
				}           
				
			}
			else
			{
				// Placeholder cross inset by a quarter on each side. For example, 100x80 bounds
				// give wd4=25 and hd4=20, so the lines run between (25,20) and (75,60) relative to
				// the box.
				int wd4 = bounds.Width / 4;
				int hd4 = bounds.Height / 4;
				Point topLeft = new Point(bounds.Left + wd4, bounds.Top + hd4);
				Point topRight = new Point(bounds.Right - wd4, bounds.Top + hd4);
				Point bottomRight = new Point(bounds.Right - wd4, bounds.Bottom - hd4);
				Point bottomLeft = new Point(bounds.Left + wd4, bounds.Bottom - hd4);
				
				g.FillRectangle(new SolidBrush(Color.White), bounds);
				g.DrawRectangle(new Pen(new SolidBrush(Color.Black)), bounds);
				g.DrawLine(new Pen(Color.Red, 2), topLeft, bottomRight);
				g.DrawLine(new Pen(Color.Red, 2), bottomLeft, topRight);
				
			}

           
		}
		
		public override void Print(Graphics g, Point topLeft)
		{
			// Uses unscaled stored bounds offset by the page origin, not RescaleBounds, so printed
			// size follows the layout rather than the screen scale.
			Rectangle bounds = GetBounds();
			bounds.X = bounds.X + topLeft.X;
			bounds.Y = bounds.Y + topLeft.Y;
			if(_bitmap != null)
			{
				
                    if(_resizeProportional)
                    {
                        Size s = new Size(_bitmap.Width, _bitmap.Height); 
                        Rectangle r = bounds;
                        float wratio = (float)r.Width/(float)s.Width;
                        float hratio = (float)r.Height/(float)s.Height;
                        if(wratio < hratio )
                        {
                            r.Height = (int)((float)s.Height * wratio);
                        }
                        else
                        {
                            r.Width = (int)((float)s.Width * hratio);
                        }
					
                        g.DrawImage(_bitmap, r);
                    }
                    else
                    {
                        g.DrawImage(_bitmap, bounds);
                    }           
				
			}
			else
			{
				int wd4 = bounds.Width / 4;
				int hd4 = bounds.Height / 4;
				Point _topLeft = new Point(bounds.Left + wd4, bounds.Top + hd4);
				Point topRight = new Point(bounds.Right - wd4, bounds.Top + hd4);
				Point bottomRight = new Point(bounds.Right - wd4, bounds.Bottom - hd4);
				Point bottomLeft = new Point(bounds.Left + wd4, bounds.Bottom - hd4);
				
				g.FillRectangle(new SolidBrush(Color.White), bounds);
				g.DrawRectangle(new Pen(new SolidBrush(Color.Black)), bounds);
				g.DrawLine(new Pen(Color.Red, 2), _topLeft, bottomRight);
				g.DrawLine(new Pen(Color.Red, 2), bottomLeft, topRight);
				
			}
		}
		
		public System.Xml.XmlElement SaveToXml(System.Xml.XmlDocument doc)
		{
			// The element is named after the runtime type's full name.
			XmlElement parent = doc.CreateElement(this.GetType().FullName);
			parent.SetAttribute("Bounds", GetBounds().ToString());
			parent.SetAttribute("Proportional", _resizeProportional.ToString());
			if (_bitmap != null) 
			{
				MemoryStream MS = new MemoryStream();
				// Saving in RawFormat keeps the bitmap's own encoding, so a loaded picture comes
				// back in the format it was stored in; a bitmap made in memory is stored as PNG.
				ImageFormat saveFormat = _bitmap.RawFormat;
				if (saveFormat.Guid == ImageFormat.MemoryBmp.Guid)
				{
					saveFormat = ImageFormat.Png;
				}
				_bitmap.Save(MS, saveFormat);
				XmlNode BitmapData = doc.CreateElement("Bitmap-Data");
				parent.AppendChild(BitmapData);
				BitmapData.AppendChild(doc.CreateTextNode(Convert.ToBase64String(MS.ToArray())));
				// Records the RawFormat Guid rather than saveFormat, so a memory bitmap saved as
				// PNG is tagged MemoryBmp; LoadFromXml does not read this attribute.
				parent.SetAttribute("Bitmap-Format", _bitmap.RawFormat.Guid.ToString());
			}
			return parent;
		}

		public void LoadFromXml(XmlNode xmlIn)
		{
			XmlAttributeCollection attrs = xmlIn.Attributes;
			// Both Bounds and Proportional are required; a missing one makes .Value throw. Bounds
			// holds the Rectangle.ToString text written by SaveToXml.
			this.SetBounds(ParseBounds(attrs["Bounds"].Value));
			this._resizeProportional = Boolean.Parse(attrs["Proportional"].Value);
			// Only the first Bitmap-Data child is decoded; without one, _bitmap keeps its prior
			// value.
			foreach (XmlNode child in xmlIn.ChildNodes) 
			{
				if (child.Name == "Bitmap-Data") 
				{
					MemoryStream MS = new MemoryStream(Convert.FromBase64String(child.InnerText));
					// The Bitmap decodes from the stream and format is detected from the bytes;
					// the stream is left open because GDI+ may read from it for the bitmap's
					// lifetime.
					_bitmap = new Bitmap(MS);
					break;
				}
			}
		}
		#endregion
	}
}
