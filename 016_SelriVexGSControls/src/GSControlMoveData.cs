using System.Drawing;
using System.Windows.Forms;

namespace SelriVex.GS.Controls
{
    /// <summary>
    /// A symbol being dragged and the point inside it where it was grabbed.
    /// </summary>
    public class GSControlMoveData
    {
        private readonly Point _grab;

        public GSControlMoveData(Control control, Point grab)
        {
            Control = control;
            _grab = grab;
        }

        public Control Control { get; }

        /// <summary>
        /// The symbol's location that keeps the grab point under the cursor.
        /// </summary>
        public Point GetLocation(Point cursor)
        {
            return new Point(cursor.X - _grab.X, cursor.Y - _grab.Y);
        }
    }
}
