namespace RALLARIO.Winform.Translations
{
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Text column whose cells always open for editing, whatever read-only state the caller passes
    /// in.
    /// </summary>
    public class DataGridTranslationColumn : DataGridTextBoxColumn
    {
        public DataGridTranslationColumn()
        {
        }

        protected override void Edit(CurrencyManager source, int rowNum, Rectangle bounds, bool readOnly, string instantText, bool cellIsVisible)
        {
            // Forcing false lets the translation be typed whatever the grid passes in.
            readOnly = false;
            base.Edit (source, rowNum, bounds, readOnly, instantText, cellIsVisible);
        }
    }
}
