/*
 * Paints a read-only grid column on a system-colour background in place of the grid's own brush,
 * so it stands apart from the editable column.
 */
namespace RALLARIO.Winform.Translations
{
    using System.Drawing;
    using System.Windows.Forms;

    public class DataGridTranslationKeyColumn : DataGridTextBoxColumn
    {
        public DataGridTranslationKeyColumn()
        {
        }

        protected override void Paint(Graphics g, Rectangle bounds, CurrencyManager source, int rowNum, Brush backBrush, Brush foreBrush, bool alignToRight)
        {
            Brush newBackBrush = backBrush;

            Brush newForeBrush = foreBrush;

            // Position is the bound list's current row, so that row is shaded with ActiveBorder
            // and every other row with Control.
            if (source.Position == rowNum)
            {
                newBackBrush = new SolidBrush(SystemColors.ActiveBorder);
            }
            else
            {
                newBackBrush = new SolidBrush(SystemColors.Control );
            }

            base.Paint (g, bounds, source, rowNum, newBackBrush, newForeBrush, alignToRight);
        }
    }
}
