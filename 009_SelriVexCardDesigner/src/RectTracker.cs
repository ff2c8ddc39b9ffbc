/*
 * Lets the user resize one designer object on screen by dragging eight grips around its selection
 * rectangle. Paint reads the object's selection bounds, lays out and fills the grips, and keeps
 * their rectangles in fields. CanResize, StartResize and CursorCheck hit-test against those stored
 * rectangles, so they see only what the latest non-resizing Paint laid out. A drag runs
 * StartResize, then ResizeTo on each mouse move, then StopResize, which applies the start-to-stop
 * offset to the grabbed side and hands the result to SetSelectionBounds. While a drag is active,
 * Paint draws a preview of that same rectangle instead of the grips.
 */
using System;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
namespace SelriVex.CardDesigner
{
    public class RectTracker
    {
        // need to be able to resize
        private const int RESIZE_NONE         = 0;
        /// <summary>
        /// RESIZE_NONE is 0, the default of an int field, so a new tracker starts with no drag in
        /// progress. The other values name the grip the drag began on.
        /// </summary>
        private const int RESIZE_TOP_LEFT     = 1;
        private const int RESIZE_TOP          = 2;
        private const int RESIZE_TOP_RIGHT    = 3;
        private const int RESIZE_RIGHT        = 4;
        private const int RESIZE_BOTTOM_RIGHT = 5;
        private const int RESIZE_BOTTOM       = 6;
        private const int RESIZE_BOTTOM_LEFT  = 7;
        private const int RESIZE_LEFT         = 8;

        /// <summary>
        /// Holds the grabbed grip from StartResize until StopResize or the Object setter puts it
        /// back to RESIZE_NONE.
        /// </summary>
        private int    _resizing;
        /// <summary>
        /// Start and stop are in the same screen coordinates as the selection bounds. Only their
        /// difference is used: by Paint for the preview and by StopResize for the result.
        /// </summary>
        private Point  _resizingStart;
        private Point  _resizingStop;
        
        /// <summary>
        /// Grips are 5 pixels square and sit 1 pixel outside the selection rectangle; Paint does
        /// the placement.
        /// </summary>
        private int _sizeGripSize = 5;
        private int _sizeGripOffset = 1;
        /// <summary>
        /// Minimum width and height, in selection (screen) pixels, that StopResize accepts.
        /// </summary>
        private int _minObjectSize = 5;
        private float _zoomScale = 1.0f;

        //The Bounds of the Resize Grips
        private Rectangle _topLeft;
        /// <summary>
        /// Filled only by the non-resizing branch of Paint. Until the first Paint they are empty
        /// rectangles that contain no point, so CanResize is false and StartResize picks no grip.
        /// </summary>
        private Rectangle _middleRight;
        private Rectangle _topRight;
        private Rectangle _bottomRight;
        private Rectangle _bottomLeft;
        private Rectangle _topCenter;
        private Rectangle _bottomCenter;
        private Rectangle _middleLeft;

        private IDesignerObject _designerObject;
        
        public IDesignerObject Object
        {
            get
            {
                return _designerObject;
            }
            set
            {
                // The drag state is reset even when the same object is assigned again, which
                // cancels any drag in progress. The grip rectangles are not cleared, so they keep
                // the previous layout until the next Paint.
                if(_designerObject != value)
                {
                    _designerObject = value;
                }
                _resizing = RESIZE_NONE;
            }
        }

        public RectTracker() : this(null) { }

        public RectTracker(IDesignerObject o)
        {
            _designerObject = o;
            //End Constructor

        }

        public void Paint(Graphics g)
        {
            // Draws nothing without an object. Otherwise it draws either the drag preview or the
            // eight grips, and then always a focus rectangle around the current selection bounds,
            // so during a drag the old outline and the preview show together.
            if(_designerObject != null)
            {
                Rectangle selectionRect =
                    _designerObject.GetSelectionBounds();

                Rectangle rect = new Rectangle(selectionRect.X, selectionRect.Y, selectionRect.Width, selectionRect.Height);

                //The object has been Resized: Create in a RectTracker so it dont try and move
                if(IsResing())
                {
                    // While dragging, the edge or corner opposite the grabbed grip stays fixed and
                    // the dragged side moves as far as the mouse has. Dragging past the fixed side
                    // gives a negative width or height here.
                    int dx = _resizingStop.X - _resizingStart.X;
                    int dy = _resizingStop.Y - _resizingStart.Y;
                    // Example for RESIZE_TOP_LEFT: selection (10,20,100,50) with dx 5 and dy -10
                    // gives X 15, Y 10, Width 110-15=95 and Height 70-10=60. This switch must
                    // match the one in StopResize, or the preview and the applied size will
                    // differ.
                    switch(_resizing)
                    {
                        case RESIZE_TOP_LEFT:
                            rect.X = selectionRect.X + dx;
                            rect.Y = selectionRect.Y + dy;
                            rect.Width = (selectionRect.Left + selectionRect.Width) - rect.X;
                            rect.Height = (selectionRect.Top + selectionRect.Height) - rect.Y;
                            break;
                        case RESIZE_TOP:
                            rect.Y = selectionRect.Y + dy;
                            rect.Width = selectionRect.Width;
                            rect.Height = (selectionRect.Top + selectionRect.Height) - rect.Y;
                            break;
                        case RESIZE_TOP_RIGHT:
                            rect.Y = selectionRect.Y + dy;
                            rect.Width = selectionRect.Width + dx;
                            rect.Height = (selectionRect.Top + selectionRect.Height) - rect.Y;
                            break;
                        case RESIZE_RIGHT:
                            rect.Width = selectionRect.Width + dx;
                            rect.Height = selectionRect.Height;
                            break;
                        case RESIZE_BOTTOM_RIGHT:
                            rect.Width = selectionRect.Width + dx;
                            rect.Height = selectionRect.Height + dy;
                            break;
                        case RESIZE_BOTTOM:
                            rect.Height = selectionRect.Height + dy;
                            break;
                        case RESIZE_BOTTOM_LEFT:
                            rect.X = selectionRect.X + dx;
                            rect.Width = selectionRect.Left + selectionRect.Width - rect.X;
                            rect.Height = selectionRect.Height + dy;
                            break;
                        case RESIZE_LEFT:
                            rect.X = selectionRect.X + dx;
                            rect.Width = (selectionRect.Left + selectionRect.Width) - rect.X;
                            break;
                    }
                    //Draw the temp Selection
                    ControlPaint.DrawFocusRectangle(g, rect);
                }
                else // not resizing, draw the actual object
                {
                    // Grips are laid out only in this branch, so during a drag the hit tests still
                    // use the positions from before the drag.
                    SolidBrush b = new SolidBrush(Color.Black);
                    
                    //Create the Points for the 8 Rectangles
                    int _rectLeft = selectionRect.X - _sizeGripOffset - _sizeGripSize;
                    // Left and top grips start 6 pixels (offset plus size) before the edge, and
                    // right and bottom grips start 1 pixel after it. Centre grips are centred on
                    // their side. Example: selection (10,20,100,50) gives left 4, top 14, right
                    // 111, bottom 71, half width 10+95/2=57 and half height 20+45/2=42.
                    int _rectTop = selectionRect.Y - _sizeGripOffset - _sizeGripSize;
                    int _rectRight = selectionRect.X + selectionRect.Width + _sizeGripOffset;
                    int _rectBottom = selectionRect.Y + selectionRect.Height + _sizeGripOffset;
                    int _rectHalfWidth = (selectionRect.X + (selectionRect.Width - _sizeGripSize) / 2);
                    int _rectHalfHeight = (selectionRect.Y + (selectionRect.Height - _sizeGripSize) / 2);

                    _topLeft = new Rectangle(_rectLeft, _rectTop, _sizeGripSize, _sizeGripSize);
                    _topRight = new Rectangle(_rectRight, _rectTop, _sizeGripSize, _sizeGripSize);
                    _bottomRight = new Rectangle(_rectRight, _rectBottom, _sizeGripSize, _sizeGripSize);
                    _bottomLeft = new Rectangle(_rectLeft, _rectBottom, _sizeGripSize, _sizeGripSize);
                    _topCenter = new Rectangle(_rectHalfWidth, _rectTop, _sizeGripSize, _sizeGripSize);
                    _middleRight = new Rectangle(_rectRight, _rectHalfHeight, _sizeGripSize, _sizeGripSize);
                    _bottomCenter = new Rectangle(_rectHalfWidth, _rectBottom, _sizeGripSize, _sizeGripSize);
                    _middleLeft = new Rectangle(_rectLeft, _rectHalfHeight, _sizeGripSize, _sizeGripSize);

                    //Draw the 8 Rectangles
                    g.FillRectangle(b, _topLeft);
                    g.FillRectangle(b, _topCenter);
                    g.FillRectangle(b, _middleRight);
                    g.FillRectangle(b, _topRight);
                    g.FillRectangle(b, _bottomRight);
                    g.FillRectangle(b, _bottomCenter);
                    g.FillRectangle(b, _bottomLeft);
                    g.FillRectangle(b, _middleLeft);
                }
                
                //Draw the base Object
                ControlPaint.DrawFocusRectangle(g, selectionRect);
            }
        }

        //Is the object exist and are we inside one of the resize grips?
        public bool CanResize(Point pt)
        {
            // Tests the grip rectangles from the last non-resizing Paint, so a point is judged
            // against where the grips were last drawn.
            return ((_topLeft.Contains(pt) ||
                    _topRight.Contains(pt) ||
                    _bottomRight.Contains(pt) ||
                    _bottomLeft.Contains(pt) ||
                    _topCenter.Contains(pt) ||
                    _middleRight.Contains(pt) ||
                    _bottomCenter.Contains(pt) ||
                    _middleLeft.Contains(pt))
                    && 
                    _designerObject != null);
        }

        public void StartResize(Point pt)
        {
            // Without an object the drag state is cleared before the exception is thrown, so
            // IsResing stays false.
            if(_designerObject == null)
            {
                _resizing = RESIZE_NONE;
                throw new System.NullReferenceException("DesignerObject");
            }//End if(_designerObject == null)

            // Stores the press point as both start and stop, so a release with no ResizeTo gives a
            // zero offset.
            _resizingStart = pt;
            _resizingStop = pt;
            
            //Get the Mouse position on click down
            //and detect what Sizegrip we are clicking in
            if (_topLeft.Contains(pt))
            {
                _resizing = RESIZE_TOP_LEFT;
            }
            if (_topCenter.Contains(pt))
            {
                _resizing = RESIZE_TOP;
            }
            if (_topRight.Contains(pt))
            {
                _resizing = RESIZE_TOP_RIGHT;
            }
            if (_middleRight.Contains(pt))
            {
                _resizing = RESIZE_RIGHT;
            }
            if (_bottomRight.Contains(pt))
            {
                _resizing = RESIZE_BOTTOM_RIGHT;
            }
            if (_bottomCenter.Contains(pt))
            {
                _resizing = RESIZE_BOTTOM;
            }
            if (_bottomLeft.Contains(pt))
            {
                _resizing = RESIZE_BOTTOM_LEFT;
            }
            if (_middleLeft.Contains(pt))
            {
                _resizing = RESIZE_LEFT;
            }
        }

        /// <summary>
        /// Only stores the point. The next Paint and StopResize recompute the rectangle from it.
        /// </summary>
        public void ResizeTo(Point pt)
        {
            //the Resize Bounds
            _resizingStop = pt;
        }

        //Sets the Final Bounding box for the resizes
        public void StopResize(Point pt)
        {
            // Needs an object. The offset comes from the stored start point and the last point
            // passed to ResizeTo.
            Rectangle rect = _designerObject.GetSelectionBounds();

            Rectangle selectionRect = new Rectangle(rect.X, rect.Y, rect.Width, rect.Height);
            int dx = _resizingStop.X - _resizingStart.X;
            int dy = _resizingStop.Y - _resizingStart.Y;

            // With RESIZE_NONE no case matches and the current rectangle is passed on unchanged.
            switch(_resizing)
            {
                case RESIZE_TOP_LEFT:
                    selectionRect.X = rect.X + dx;
                    selectionRect.Y = rect.Y + dy;
                    selectionRect.Width = (rect.Left + rect.Width) - selectionRect.X;
                    selectionRect.Height = (rect.Top + rect.Height) - selectionRect.Y;
                    break;
                case RESIZE_TOP:
                    selectionRect.Y = rect.Y + dy;
                    selectionRect.Width = rect.Width;
                    selectionRect.Height = (rect.Top + rect.Height) - selectionRect.Y;
                    break;
                case RESIZE_TOP_RIGHT:
                    selectionRect.Y = rect.Y + dy;
                    selectionRect.Width = rect.Width + dx;
                    selectionRect.Height = (rect.Top + rect.Height) - selectionRect.Y;
                    break;
                case RESIZE_RIGHT:
                    selectionRect.Width = rect.Width + dx;
                    selectionRect.Height = rect.Height;
                    break;
                case RESIZE_BOTTOM_RIGHT:
                    selectionRect.Width = rect.Width + dx;
                    selectionRect.Height = rect.Height + dy;
                    break;
                case RESIZE_BOTTOM:
                    selectionRect.Height = rect.Height + dy;
                    break;
                case RESIZE_BOTTOM_LEFT:
                    selectionRect.X = rect.X + dx;
                    selectionRect.Width = rect.Left + rect.Width - selectionRect.X;
                    selectionRect.Height = rect.Height + dy;
                    break;
                case RESIZE_LEFT:
                    selectionRect.X = rect.X + dx;
                    selectionRect.Width = (rect.Left + rect.Width) - selectionRect.X;
                    break;
            }//end switch
            
            // A result narrower or shorter than 5 is dropped and the object keeps its bounds; this
            // includes a negative size from dragging past the opposite side. For a DesignerObject,
            // SetSelectionBounds takes 5 off the size and divides by the zoom, so at zoom 1 a
            // 95x60 selection becomes 90x55 actual size and the minimum of 5 becomes 0.
            if (selectionRect.Width >= _minObjectSize && selectionRect.Height >= _minObjectSize)
            {
                _designerObject.SetSelectionBounds(selectionRect);

            }//End if(selectionRect.Width >= _minObjectSize && selectionRect.Height >= _minObjectSize)

            // Reset whether or not the size was applied, so the next Paint draws the grips again.
            _resizing = RESIZE_NONE;
        }//End StopResize()

        /// <summary>
        /// During a drag the cursor follows the grabbed grip, wherever the point is. Otherwise the
        /// object's GetBounds rectangle is tested first, so the hand cursor wins over any grip it
        /// overlaps. A point outside both gets the default cursor.
        /// </summary>
        public Cursor CursorCheck(Point pt)
        {
            Cursor c = Cursors.Default;
            
            if(_resizing != RESIZE_NONE)
            {
                //We are resizing.
                //Set the Resize Cursor
                switch(_resizing)
                {
                    case RESIZE_TOP_LEFT:
                        c = Cursors.SizeNWSE ;
                        break;
                    case RESIZE_TOP:
                        c = Cursors.SizeNS ;
                        break;
                    case RESIZE_TOP_RIGHT:
                        c = Cursors.SizeNESW ;
                        break;
                    case RESIZE_RIGHT:
                        c = Cursors.SizeWE ;
                        break;
                    case RESIZE_BOTTOM_RIGHT:
                        c = Cursors.SizeNWSE ;
                        break;
                    case RESIZE_BOTTOM:
                        c = Cursors.SizeNS ;
                        break;
                    case RESIZE_BOTTOM_LEFT:
                        c = Cursors.SizeNESW ;
                        break;
                    case RESIZE_LEFT:
                        c = Cursors.SizeWE ;
                        break;
                }//End switch(_resizing)
            }//End if(_resizeing != RESIZE_NONE)
            else if(_designerObject != null)
            {
                //New we are not resizing, so check the location we are in
                if (_designerObject.GetBounds().Contains(pt))
                {
                    c = Cursors.Hand;
                }
                else if (_topLeft.Contains(pt) ||
                         _bottomRight.Contains(pt))
                {
                    c = Cursors.SizeNWSE;
                }
                else if (_topRight.Contains(pt) ||
                         _bottomLeft.Contains(pt))
                {
                    c = Cursors.SizeNESW;
                }
                else if (_topCenter.Contains(pt) ||
                         _bottomCenter.Contains(pt))
                {
                    c = Cursors.SizeNS;
                }
                else if (_middleLeft.Contains(pt) ||
                         _middleRight.Contains(pt))
                {
                    c = Cursors.SizeWE;
                }
                //End if(_designerObject.GetBounds().Contains(pt))
            }//End else if(_designerObject != null)
            
            return c;
        }

        public bool IsResing()
        {
            // True from a StartResize that hit a grip until StopResize or the next Object
            // assignment.
            return _resizing != RESIZE_NONE;
        }

    }
}
