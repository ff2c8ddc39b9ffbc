/*
 * Two text-box column styles for the translation grid. One stays editable even when the grid is
 * read-only. The other repaints its background to mark the current row.
 */
using System.Drawing;
using System.Windows.Forms;

namespace VallaFen.Utils.TranslationGrid
{
    public class DataGridTranslationColumn : DataGridTextBoxColumn
    {
        public DataGridTranslationColumn()
            : base()
        {
        }


        protected override void Edit(System.Windows.Forms.CurrencyManager source,
            int rowNum,
            System.Drawing.Rectangle bounds,
            bool readOnly,
            string instantText,
            bool cellIsVisible)
        {
            // Overriding the flag here lets this column accept edits inside a grid whose ReadOnly
            // is true, as TranslationGrid sets it.
            readOnly = false;
            base.Edit(source, rowNum, bounds, readOnly, instantText, cellIsVisible);
        }
    }

    public class DataGridTranslationKeyColumn : DataGridTextBoxColumn
    {
        public DataGridTranslationKeyColumn()
            : base()
        {
        }

        protected override void Paint(System.Drawing.Graphics g, System.Drawing.Rectangle bounds, CurrencyManager source, int rowNum, System.Drawing.Brush backBrush, System.Drawing.Brush foreBrush, bool alignToRight)
        {
            Brush newBackBrush = backBrush;
            Brush newForeBrush = foreBrush;
            // The current row gets the active border colour and every other row the control
            // colour; the caller's back brush is ignored while its fore brush is kept.
            if(source.Position == rowNum)
            {
                newBackBrush = new SolidBrush(SystemColors.ActiveBorder);
            }
            else
            {
                newBackBrush = new SolidBrush(SystemColors.Control);
            }
            base.Paint(g, bounds, source, rowNum, newBackBrush, newForeBrush, alignToRight);
        }
    }
}
