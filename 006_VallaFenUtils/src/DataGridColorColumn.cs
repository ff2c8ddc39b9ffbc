/*
 * Text box column for the legacy DataGrid that draws every cell in its own fixed fore and back
 * colours and never opens an editor. All three Paint overloads end in the seven-argument base
 * Paint with brushes made from the stored colours, so brushes passed in by the grid are not used.
 * The empty Edit override keeps cells out of edit mode.
 */
using System.Drawing;
using System.Windows.Forms;

namespace VallaFen.Utils
{
    public class DataGridColorColumn : DataGridTextBoxColumn
    {
        /// <summary>
        /// Black text on white is what the parameterless constructor leaves in place.
        /// </summary>
        private Color _backColor = Color.White;
        private Color _foreColor = Color.Black;
        /// <summary>
        /// Caller-owned value that nothing in this class reads.
        /// </summary>
        public object Tag;

        public DataGridColorColumn()
        {
        }

        public DataGridColorColumn(Color foreColor, Color backColor, object tag)
            : this()
        {
            _foreColor = foreColor;
            _backColor = backColor;
            this.Tag = tag;
            // Only this constructor colours the embedded TextBox; the parameterless one leaves its
            // default colour.
            this.TextBox.BackColor = backColor;
        }
        protected override void Paint(System.Drawing.Graphics g,
                                      System.Drawing.Rectangle bounds,
                                      System.Windows.Forms.CurrencyManager source,
                                      int rowNum)
        {
            Brush backcolor = new SolidBrush(_backColor);
            Brush forecolor = new SolidBrush(_foreColor);
            // This overload always paints left-aligned, passing false for alignToRight.
            base.Paint(g, bounds, source, rowNum, backcolor, forecolor, false);
        }
        protected override void Paint(System.Drawing.Graphics g,
                                      System.Drawing.Rectangle bounds,
                                      System.Windows.Forms.CurrencyManager source,
                                      int rowNum, bool alignToRight)
        {
            Brush backcolor = new SolidBrush(_backColor);
            Brush forecolor = new SolidBrush(_foreColor);
            base.Paint(g, bounds, source, rowNum, backcolor, forecolor, alignToRight);
        }
        protected override void Paint(System.Drawing.Graphics g,
                                      System.Drawing.Rectangle bounds,
                                      System.Windows.Forms.CurrencyManager source,
                                      int rowNum,
                                      System.Drawing.Brush backBrush,
                                      System.Drawing.Brush foreBrush,
                                      bool alignToRight)
        {
            Brush backcolor = new SolidBrush(_backColor);
            Brush forecolor = new SolidBrush(_foreColor);
            // The caller's backBrush and foreBrush are ignored in favour of the column's own
            // colours.
            base.Paint(g, bounds, source, rowNum, backcolor, forecolor, alignToRight);
        }
        /// <summary>
        /// Left empty so no editing control is shown for any cell.
        /// </summary>
        protected override void Edit(System.Windows.Forms.CurrencyManager source,
                                      int rowNum,
                                      System.Drawing.Rectangle bounds,
                                      bool readOnly,
                                      string instantText,
                                      bool cellIsVisible)
        {
        }
    }
}
