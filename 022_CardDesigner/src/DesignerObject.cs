/*
 * Keeps an element's bounds in unzoomed design units and derives zoomed rectangles from them.
 * SetBounds and SetZoomScale both recompute a selection rectangle, the zoomed bounds grown by a
 * margin, and SetSelectionBounds reverses that for moves and resizes from the mouse. RescaleBounds
 * and SetRescaledBounds convert between design units and screen pixels, and ParseBounds reads the
 * Rectangle text saved in XML.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Text;

namespace CardDesigner
{
    public class DesignerObject : IDesignerObject
    {
        /// <summary>
        /// Screen pixels per design unit; it is the divisor in the reverse conversions.
        /// </summary>
        protected float _zoomScale = 1f;

        public void SetZoomScale(float scale)
        {
            _zoomScale = scale;

            // Selection is the zoomed bounds plus 2 pixels on the left and top and 3 on the right
            // and bottom: (10,10,50,50) at zoom 2 gives (18,18,105,105).
            _selectionBounds.X = (int)(_bounds.X * _zoomScale) - 2;
            _selectionBounds.Y = (int)(_bounds.Y * _zoomScale) - 2;
            _selectionBounds.Width = (int)(_bounds.Width * _zoomScale) + 5;
            _selectionBounds.Height = (int)(_bounds.Height * _zoomScale) + 5;

        }

        /// <summary>
        /// Unzoomed design-unit rectangle; this is what XML saves and Print uses.
        /// </summary>
        private Rectangle _bounds;
        private Rectangle _selectionBounds;

        public DesignerObject()
            : this(new Rectangle(0,0,50,50))
        {
            
        }

        public DesignerObject(Rectangle bounds)
        {
            SetBounds(bounds);
        }

        public Rectangle GetBounds()
        {
            return _bounds;
        }

        public void SetBounds(Rectangle bounds)
        {
            _bounds = bounds;

            // Uses the current zoom, so SetZoomScale must rerun this when the zoom changes.
            _selectionBounds.X = (int)(_bounds.X * _zoomScale) - 2;
            _selectionBounds.Y = (int)(_bounds.Y * _zoomScale) - 2;
            _selectionBounds.Width  = (int)(_bounds.Width * _zoomScale) + 5;
            _selectionBounds.Height = (int)(_bounds.Height * _zoomScale) + 5; 
        }

        public Rectangle GetSelectionBounds()
        {
            return _selectionBounds;
        }

        // set the main bounds according to the rescaled selection rectangle,
        // from mouse interactions
        public void SetSelectionBounds(Rectangle bounds)
        {
            _selectionBounds = bounds;

            // Inverse of the selection margin, removed before unscaling, so (18,18,105,105) at zoom
            // 2 gives back (10,10,50,50); integer truncation means a round trip can drift by a
            // pixel.
            _bounds.X = (int)((_selectionBounds.X + 2) / _zoomScale);
            _bounds.Y = (int)((_selectionBounds.Y + 2) / _zoomScale);
            _bounds.Width  = (int)((_selectionBounds.Width - 5) / _zoomScale);
            _bounds.Height = (int)((_selectionBounds.Height - 5) / _zoomScale);
        }

        // get the main bounds rescaled, for display purposes
        public Rectangle RescaleBounds()
        {
            // For example (10,10,50,50) at zoom 1.5 gives (15,15,75,75); fractions are truncated.
            Rectangle r = new Rectangle(
            (int)(_bounds.X * _zoomScale),
            (int)(_bounds.Y * _zoomScale),
            (int)(_bounds.Width * _zoomScale),
            (int)(_bounds.Height * _zoomScale));

            return r;
        }

        // set the main bounds from rescaled bounds
        public void SetRescaledBounds(Rectangle bounds)
        {
            // Inverse of RescaleBounds with truncation, so a rescaled X of 7 at zoom 2 becomes 3.
            SetBounds(new Rectangle(
            (int)(bounds.X / _zoomScale),
            (int)(bounds.Y / _zoomScale),
            (int)(bounds.Width / _zoomScale),
            (int)(bounds.Height / _zoomScale)));
        }

        public Rectangle ParseBounds(string s)
        {
            // Strips the surrounding braces of text like "{X=10,Y=20,Width=50,Height=40}".
            s = s.Remove(s.Length-1,1); // trim
            s = s.Remove(0,1);
            string t = s;

            // Splitting on both ',' and '=' gives X,10,Y,20,Width,50,Height,40, so the values sit
            // at odd indexes; malformed text throws.
            string[] v = t.Split(new char[] { ',', '=' }); // split by ", ="

            return new Rectangle(int.Parse(v[1]),
                int.Parse(v[3]),
                int.Parse(v[5]),
                int.Parse(v[7]));
        }

        #region events

        public virtual event EventHandler VisiblePropertyChanged;

        #endregion


        public virtual void Paint(Graphics g)
        {
            // Fallback drawing: a red outline at the zoomed bounds.
            g.DrawRectangle(new Pen( new SolidBrush(Color.Red) ), RescaleBounds());
        }

        public virtual void Print(Graphics g, Point topLeft)
        {
            // Print ignores the zoom and offsets the design bounds by topLeft.
            Rectangle b = GetBounds();
            b.X = b.X + topLeft.X;
            b.Y = b.Y + topLeft.Y;

            g.DrawRectangle(new Pen(new SolidBrush(Color.Red)), b);
        }

    }
}
