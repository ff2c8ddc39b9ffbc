using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;

namespace SelriVex.CardDesigner
{
    public class DesignerObject: IDesignerObject
    {
        //The Rectangle we are written in ACTUAL SIZE
        private Rectangle _bounds;
        //The Rectangle we write to Screen and move around
        private Rectangle _selectionBounds;

        protected float _zoomScale = 1.0f;
        /// <summary>
        /// Screen bounds are derived from the actual-size bounds, padded 2 pixels out on each side
        /// plus 1 extra on width and height. At zoom 2.0, bounds (10,10,50,20) give selection
        /// bounds (18,18,105,45).
        /// </summary>
        public void SetZoomScale(float scale)
        {
            _zoomScale = scale;
            //Set the Display Size from the new Zoom Scale
            _selectionBounds.X = (int)(_bounds.X * _zoomScale) - 2;
            _selectionBounds.Y = (int)(_bounds.Y * _zoomScale) - 2;
            _selectionBounds.Width = (int)(_bounds.Width * _zoomScale) + 5;
            _selectionBounds.Height = (int)(_bounds.Height * _zoomScale) + 5;
        }

        #region Event Handeling

        public virtual event EventHandler VisiblePropertyChanged;
        #endregion

        public DesignerObject() : this(new Rectangle(0, 0, 50, 50))
        {
            
        }

        public DesignerObject(Rectangle bounds)
        {
            SetBounds(bounds);
            //End Constructor
        }
        
        public Rectangle GetBounds()
        {
            return _bounds;
        }
        
        /// <summary>
        /// Takes actual-size bounds and keeps the padded screen rectangle in step with them, so
        /// both stay consistent for the current zoom.
        /// </summary>
        public void SetBounds(Rectangle bounds)
        {
            _bounds = bounds;
            //Set the Display Size from the new bounding box
            _selectionBounds.X = (int)(_bounds.X * _zoomScale) - 2;
            _selectionBounds.Y = (int)(_bounds.Y * _zoomScale) - 2;
            _selectionBounds.Width = (int)(_bounds.Width * _zoomScale) + 5 ;
            _selectionBounds.Height = (int)(_bounds.Height * _zoomScale) + 5 ;
        }

        public Rectangle GetSelectionBounds()
        {
            return _selectionBounds;
        }
        
        /// <summary>
        /// Reverses SetBounds so a dragged or resized screen rectangle updates the actual size.
        /// Integer truncation means a round trip can drift by a pixel at zooms other than 1.0.
        /// </summary>
        public void SetSelectionBounds(Rectangle bounds)
        {
            _selectionBounds = bounds;
            //Perform and Inverse function to what SetBounds does reset the actual bounds since they changed
            _bounds.X = (int)((_selectionBounds.X + 2) / _zoomScale);
            _bounds.Y = (int)((_selectionBounds.Y + 2) / _zoomScale);
            _bounds.Width = (int)((_selectionBounds.Width - 5) / _zoomScale);
            _bounds.Height = (int)((_selectionBounds.Height - 5) / _zoomScale);
        }

        //Take the base Actual size Rectangle and scale it and return it
        public Rectangle RescaleBounds()
        {
            return (new Rectangle(
                (int)(_bounds.X * _zoomScale),
                (int)(_bounds.Y * _zoomScale),
                (int)(_bounds.Width * _zoomScale),
                (int)(_bounds.Height * _zoomScale)));
        }

        public virtual void Paint(Graphics g)
        {
            g.DrawRectangle(new Pen(new SolidBrush(Color.Red)), RescaleBounds());
        }

        /// <summary>
        /// Draws at actual size, offset by the card's top-left corner, with no zoom applied.
        /// </summary>
        public virtual void Print(Graphics g, Point topLeft)
        {
            Rectangle tRect = GetBounds();
            tRect.X = tRect.X + topLeft.X;
            tRect.Y = tRect.Y + topLeft.Y;
            g.DrawRectangle(new Pen(new SolidBrush(Color.Red)), tRect);
        }

        //Take the adjusted scale bounds and back fit it to the actual size.
        public void SetRescaledBounds(Rectangle bounds)
        {
            SetBounds(new Rectangle(
                (int)(bounds.X / _zoomScale),
                (int)(bounds.Y / _zoomScale),
                (int)(bounds.Width / _zoomScale),
                (int)(bounds.Height / _zoomScale)));
        }

        /// <summary>
        /// Expects the Rectangle.ToString form "{X=1,Y=2,Width=3,Height=4}". The braces are
        /// stripped and splitting on ',' and '=' leaves each number at an odd index; any other text
        /// throws.
        /// </summary>
        public Rectangle ParseBounds(string s)
        {
            s = s.Remove(s.Length - 1, 1);
            s = s.Remove(0, 1);
            string[] coords = s.Split(new char[] { ',', '=' });
            return new Rectangle(int.Parse(coords[1]),
                                 int.Parse(coords[3]),
                                 int.Parse(coords[5]),
                                 int.Parse(coords[7]));
        }
    }

    public class DesignerObjectsList : List<IDesignerObject>
    {
        public DesignerObjectsList(): base()
        {

        }
    }
}
