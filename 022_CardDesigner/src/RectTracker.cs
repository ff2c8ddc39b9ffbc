/*
 * Draws eight resize grips around one designer object's selection bounds and turns mouse input on
 * them into a new selection rectangle. Paint computes the grip rectangles and stores them in
 * fields, so it must run before CanResize, StartResize or CursorCheck can hit-test them. A resize
 * runs StartResize on mouse down, ResizeTo on each move with Paint showing the preview, then
 * StopResize to commit. All three share the start and stop points and the grip number held in
 * _resizing. Paint and StopResize apply the same per-grip formulas, so the preview matches what is
 * committed.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace CardDesigner
{
    /// <summary>
    ///     Easy fullfeatured Rectangle Tracker UI
    /// </summary>
    public class RectTracker
    {
        /// <summary>
        /// Grip numbers run clockwise from top left: 1 top left, 2 top, 3 top right, 4 middle
        /// right, 5 bottom right, 6 bottom, 7 bottom left, 8 middle left, and 0 means idle; Paint,
        /// StopResize and CursorCheck all switch on these values.
        /// </summary>
        private int
            _resizing; // if greater than 0 then a resizing operation is executed. the value indicates the corner.

        // who is executing the resizing operation.

        private Point
            _resizingStart; // the initial resizing position. saved if a operation occurs to calculate deltas.

        // on MouseDown

        private Point
            _resizingStop; // the final resizing position. saved if a operation occurs to calculate deltas.

        // on MouseUp.

        private Rectangle _topLeft; // the corner-resizer rectangle topLeft
        /// <summary>
        /// These grip rectangles, like _topLeft above, stay empty until the first Paint that is not
        /// resizing, so hit tests before then find nothing; during a resize they keep their last
        /// positions.
        /// </summary>
        private Rectangle _middleRight; // the corner-resizer rectangle middeRight
        private Rectangle _topRight; // the corner-resizer rectangle topRight
        private Rectangle _bottomRight; // the corner-resizer rectangle bottomRight
        private Rectangle _bottomLeft; // the corner-resizer rectangle bottomLeft
        private Rectangle _topCenter; // the corner-resizer rectangle topCenter
        private Rectangle _bottomCenter; // the corner-resizer rectangle bottomCenter
        private Rectangle _middleLeft; // the corner-resizer rectangle middleLeft


        private IDesignerObject _designerObject;

        /// <summary>
        ///     The designer object being tracked
        /// </summary>
        public IDesignerObject Object
        {
            get { return _designerObject; }
            // Assigning the object, even the same one, cancels any resize in progress by resetting
            // the grip number to 0.
            set
            {
                if (_designerObject != value)
                {
                    _designerObject = value;
                }

                _resizing = 0;
            }
        }

        public RectTracker() : this(null)
        {
        }


        private int _sizeGripSize = 5; // the corner-resizer rectangles width/height 
        private int _sizeGripOffset = 1; // the corner-resizer rectangles offset from border
        /// <summary>
        /// StopResize discards a result whose width or height is below this, which also rejects the
        /// negative sizes produced when an edge is dragged past the opposite one.
        /// </summary>
        private int _minObjectSize = 5; // minimum object size to be selectable
        private float _zoomScale = 1.0f;


        public RectTracker(IDesignerObject o)
        {
            _designerObject = o;
        }

        //---------------------------------------------------
        // Paint the Object + Grips (based on State)
        //---------------------------------------------------
        public void Paint(Graphics g)
        {
            // With no object nothing is drawn, and the grip rectangles keep whatever positions
            // they last had.
            if (_designerObject != null)
            {
                Rectangle rcc = _designerObject.GetSelectionBounds();
                // r starts as a copy of the selection bounds, and each case below changes only the
                // edges its grip moves.
                var r = new Rectangle(rcc.X, rcc.Y, rcc.Width, rcc.Height);

                // While resizing, only the preview outline and the original bounds are drawn, and
                // the grips are hidden.
                if (IsResing())
                {
                    // The offset is measured from the mouse-down point, not from the previous
                    // move, so each frame is recomputed from the unchanged selection bounds: start
                    // (100,100) and stop (110,90) give dx 10 and dy -10.
                    int dx = _resizingStop.X - _resizingStart.X;
                    int dy = _resizingStop.Y - _resizingStart.Y;
                    switch (_resizing)
                    {
                        case 1:
                            // top left
                            r.X = rcc.X + dx;
                            r.Y = rcc.Y + dy;
                            // Moving a top or left edge keeps the opposite edge fixed: with Left
                            // 10, Width 50 and the edge moved to X 20, the width becomes 60 - 20 = 40.
                            r.Width = (rcc.Left + rcc.Width) - r.X;
                            r.Height = (rcc.Top + rcc.Height) - r.Y;
                            break;
                        case 2:
                            // top
                            r.Y = rcc.Y + dy;
                            r.Width = rcc.Width;
                            r.Height = (rcc.Top + rcc.Height) - r.Y;
                            break;
                        case 3:
                            // top right
                            r.Y = rcc.Y + dy;
                            // Moving a right or bottom edge keeps the origin fixed; an edge dragged
                            // left of or above the origin gives a negative size here.
                            r.Width = rcc.Width + dx;
                            r.Height = (rcc.Top + rcc.Height) - r.Y;
                            break;
                        case 4:
                            // middle right
                            r.Width = rcc.Width + dx;
                            r.Height = rcc.Height;
                            break;
                        // Bottom right with bounds 10,10,50,50 and dx 10, dy -10 gives width 60
                        // and height 40, with the origin unchanged.
                        case 5:
                            // bottom right
                            r.Width = rcc.Width + dx;
                            r.Height = rcc.Height + dy;
                            break;
                        case 6:
                            // bottom
                            r.Height = rcc.Height + dy;
                            break;
                        case 7:
                            // bottom left
                            r.X = rcc.X + dx;
                            r.Width = (rcc.Left + rcc.Width) - r.X;
                            r.Height = rcc.Height + dy;
                            break;
                        case 8:
                            // middle left
                            r.X = rcc.X + dx;
                            r.Width = (rcc.Left + rcc.Width) - r.X;
                            break;
                    }

                    ControlPaint.DrawFocusRectangle(g, r);
                }
                else
                {
                    // Grips sit just outside the bounds: for bounds X 10, Y 20, W 50, H 30, the
                    // left and top grips start at 4 and 14, and the right and bottom grips start
                    // at 61 and 51.
                    int l = rcc.X - _sizeGripOffset - _sizeGripSize;
                    int t = rcc.Y - _sizeGripOffset - _sizeGripSize;
                    int r2 = (rcc.X + rcc.Width) + _sizeGripOffset;
                    int b = (rcc.Y + rcc.Height) + _sizeGripOffset;

                    // Centre grips are centred on each side: the same bounds give h = 10 + 45/2 =
                    // 32 and v = 20 + 25/2 = 32 with integer division.
                    int h = rcc.X + (rcc.Width - _sizeGripSize)/2;
                    int v = rcc.Y + (rcc.Height - _sizeGripSize)/2;

                    var brush = new SolidBrush(Color.Black);
                    _topLeft = new Rectangle(l, t, _sizeGripSize, _sizeGripSize);
                    _topRight = new Rectangle(r2, t, _sizeGripSize, _sizeGripSize);
                    _bottomRight = new Rectangle(r2, b, _sizeGripSize, _sizeGripSize);
                    _bottomLeft = new Rectangle(l, b, _sizeGripSize, _sizeGripSize);
                    _topCenter = new Rectangle(h, t, _sizeGripSize, _sizeGripSize);
                    _middleRight = new Rectangle(r2, v, _sizeGripSize, _sizeGripSize);
                    _bottomCenter = new Rectangle(h, b, _sizeGripSize, _sizeGripSize);
                    _middleLeft = new Rectangle(l, v, _sizeGripSize, _sizeGripSize);


                    g.FillRectangle(brush, _topLeft);
                    g.FillRectangle(brush, _topCenter);
                    g.FillRectangle(brush, _middleRight);
                    g.FillRectangle(brush, _topRight);
                    g.FillRectangle(brush, _bottomRight);
                    g.FillRectangle(brush, _bottomCenter);
                    g.FillRectangle(brush, _bottomLeft);
                    g.FillRectangle(brush, _middleLeft);
                }

                // The current selection bounds are outlined in both states, so during a resize the
                // old rectangle and the preview show together.
                ControlPaint.DrawFocusRectangle(g, rcc);
            }
        }

        //---------------------------------------------------
        // determine whether x/y is in a sizegrip
        //---------------------------------------------------
        public bool CanResize(Point pt)
        {
            // Uses the grip rectangles from the last Paint that was not resizing, and returns
            // false when no object is tracked even if a grip is hit.
            return (_topLeft.Contains(pt)
                    || _topRight.Contains(pt)
                    || _bottomRight.Contains(pt)
                    || _bottomLeft.Contains(pt)
                    || _topCenter.Contains(pt)
                    || _middleRight.Contains(pt)
                    || _bottomCenter.Contains(pt)
                    || _middleLeft.Contains(pt)
                   )
                   && _designerObject != null;
        }

        //---------------------------------------------------
        // called to start a resize operation
        //---------------------------------------------------
        public void StartResize(Point pt)
        {
            // The state is cleared before throwing, so a failed start leaves the tracker idle.
            if (_designerObject == null)
            {
                _resizing = 0;
                throw new NullReferenceException("DesignerObject");
            }

            // Both points start equal, so a Paint before the first ResizeTo shows a zero offset.
            _resizingStart = pt;
            _resizingStop = pt;

            // The checks below are not exclusive: if grips overlap, as on a very small object, the
            // later test wins, so middle left takes priority. A point in no grip leaves _resizing
            // unchanged, which is 0 unless a resize is already active.
            if (_topLeft.Contains(pt) == true)
            {
                _resizing = 1;
            }

            if (_topCenter.Contains(pt) == true)
            {
                _resizing = 2;
            }

            if (_topRight.Contains(pt) == true) 
            {
                _resizing = 3;
            }

            if (_middleRight.Contains(pt) == true)
            {
                _resizing = 4;
            }

            if (_bottomRight.Contains(pt) == true)
            {
                _resizing = 5;
            }

            if (_bottomCenter.Contains(pt) == true)
            {
                _resizing = 6;
            }

            if (_bottomLeft.Contains(pt) == true)
            {
                _resizing = 7;
            }

            if (_middleLeft.Contains(pt) == true)
            {
                _resizing = 8;
            }
        }

        //---------------------------------------------------
        // called during a resize op
        //---------------------------------------------------
        public void ResizeTo(Point pt)
        {
            // Only stores the point; the caller must repaint to show the preview.
            _resizingStop = pt;
        }

        //---------------------------------------------------
        // called to finish a resize operation
        //---------------------------------------------------
        public void StopResize(Point pt)
        {
            // The result comes from the last point given to ResizeTo, using the same formulas as
            // Paint.
            Rectangle rcc = _designerObject.GetSelectionBounds();
            var rect = new Rectangle(rcc.X, rcc.Y, rcc.Width, rcc.Height);
            int dx = _resizingStop.X - _resizingStart.X;
            int dy = _resizingStop.Y - _resizingStart.Y;

            // With _resizing at 0 no case runs, so rect equals the current bounds and is written
            // back unchanged.
            switch (_resizing)
            {
                case 1:
                    // top left
                    rect.X = rcc.X + dx;
                    rect.Y = rcc.Y + dy;
                    rect.Width = (rcc.Left + rcc.Width) - rect.X;
                    rect.Height = (rcc.Top + rcc.Height) - rect.Y;
                    break;
                case 2:
                    // top
                    rect.Y = rcc.Y + dy;
                    rect.Width = rcc.Width;
                    rect.Height = (rcc.Top + rcc.Height) - rect.Y;
                    break;
                case 3:
                    // top right
                    rect.Y = rcc.Y + dy;
                    rect.Width = rcc.Width + dx;
                    rect.Height = (rcc.Top + rcc.Height) - rect.Y;
                    break;
                case 4:
                    // middle right
                    rect.Width = rcc.Width + dx;
                    rect.Height = rcc.Height;
                    break;
                case 5:
                    // bottom right
                    rect.Width = rcc.Width + dx;
                    rect.Height = rcc.Height + dy;
                    break;
                case 6:
                    // bottom
                    rect.Height = rcc.Height + dy;
                    break;
                case 7:
                    // bottom left
                    rect.X = rcc.X + dx;
                    rect.Width = (rcc.Left + rcc.Width) - rect.X;
                    rect.Height = rcc.Height + dy;
                    break;
                case 8:
                    // middle left
                    rect.X = rcc.X + dx;
                    rect.Width = (rcc.Left + rcc.Width) - rect.X;
                    break;
            }

            // A result that is too small or inverted is dropped and the old bounds stay, but the
            // resize still ends below.
            if (rect.Width >= _minObjectSize && rect.Height >= _minObjectSize)
            {
                _designerObject.SetSelectionBounds(rect);
            }

            _resizing = 0;
        }

        //---------------------------------------------------
        // check for state (empty/designeobj/inRectOp) and
        // set the cursor to the appropriate state
        //---------------------------------------------------
        public Cursor CursorCheck(Point pt)
        {
            // resizing switch based on the rectID
            Cursor cursor = Cursors.Default;

            // During a resize the cursor follows the active grip, wherever the mouse is.
            if (_resizing != 0)
            {
                switch (_resizing)
                {
                    case 1:
                        cursor = Cursors.SizeNWSE;
                        break;
                    case 2:
                        cursor = Cursors.SizeNS;
                        break;
                    case 3:
                        cursor = Cursors.SizeNESW;
                        break;
                    case 4:
                        cursor = Cursors.SizeWE;
                        break;
                    case 5:
                        cursor = Cursors.SizeNWSE;
                        break;
                    case 6:
                        cursor = Cursors.SizeNS;
                        break;
                    case 7:
                        cursor = Cursors.SizeNESW;
                        break;
                    case 8:
                        cursor = Cursors.SizeWE;
                        break;
                }
            }
            else // determine whether a corner-resizer rect contains the mouse position
            {
                if (_designerObject != null)
                {
                    // The hand test uses the object's plain bounds from GetBounds, while the grips
                    // are placed from GetSelectionBounds, and the hand is checked first.
                    if (_designerObject.GetBounds().Contains(pt))
                    {
                        cursor = Cursors.Hand;
                    }
                    else if (_topLeft.Contains(pt) || _bottomRight.Contains(pt))
                    {
                        cursor = Cursors.SizeNWSE;
                    }
                    else if (_topRight.Contains(pt) || _bottomLeft.Contains(pt))
                    {
                        cursor = Cursors.SizeNESW;
                    }
                    else if (_topCenter.Contains(pt) || _bottomCenter.Contains(pt))
                    {
                        cursor = Cursors.SizeNS;
                    }
                    else if (_middleLeft.Contains(pt) || _middleRight.Contains(pt))
                    {
                        cursor = Cursors.SizeWE;
                    }
                }                                
            }

            // Default is returned when no object is tracked, or when the point is over neither the
            // object nor a grip.
            return cursor;
        }

        //---------------------------------------------------
        // determine whether a resize operation is in progress
        //---------------------------------------------------
        public bool IsResing()
        {
            return _resizing != 0;
        }
    }
}
