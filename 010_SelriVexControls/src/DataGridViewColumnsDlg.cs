/*
 * Builds a fixed-size dialog in code that lists a DataGridView's columns as check boxes and writes
 * the check states back to each column's Visible flag only after OK. The static ShowDialog fills
 * the list in column order and later reads it back by the same position, so item i always stands
 * for column i. The constructor calls LoadStrings last, after the buttons exist, because
 * LoadStrings sets their texts.
 */
using System.Collections.Specialized;
using System.Drawing;
using System.Windows.Forms;
using RALLARIO.Winform.Translations;

namespace SelriVex.Controls
{
    /// <summary>
    /// Lists a grid's columns by header text; the checked ones are visible after OK.
    /// </summary>
    public class DataGridViewColumnsDlg : Form, ITranslatable
    {
        private CheckedListBox checkedListBoxColumns;
        private Button buttonOK;
        private Button buttonCancel;

        public DataGridViewColumnsDlg()
        {
            // CheckOnClick makes a single click toggle an item instead of first only selecting it.
            checkedListBoxColumns = new CheckedListBox { Location = new Point(12, 12), Size = new Size(260, 259), CheckOnClick = true, Name = "checkedListBoxColumns" };
            // Setting DialogResult on each button makes a click close the modal dialog with that
            // result, so no click handlers are needed.
            buttonOK = new Button { Location = new Point(116, 280), Name = "buttonOK", DialogResult = DialogResult.OK };
            buttonCancel = new Button { Location = new Point(197, 280), Name = "buttonCancel", DialogResult = DialogResult.Cancel };
            Controls.AddRange(new Control[] { checkedListBoxColumns, buttonOK, buttonCancel });
            AcceptButton = buttonOK;
            CancelButton = buttonCancel;
            ClientSize = new Size(284, 315);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            LoadStrings();
        }

        public static bool ShowDialog(string caption, DataGridView grid)
        {
            using (var dialog = new DataGridViewColumnsDlg())
            {
                dialog.Text = caption;
                foreach (DataGridViewColumn column in grid.Columns)
                    dialog.checkedListBoxColumns.Items.Add(column.HeaderText, column.Visible);
                // Cancel, Esc or closing the window returns false and leaves every column as it
                // was.
                if (dialog.ShowDialog() != DialogResult.OK)
                    return false;
                // Item i matches column i because both were filled from grid.Columns in one pass
                // in the same order.
                for (int i = 0; i < grid.Columns.Count; i++)
                    grid.Columns[i].Visible = dialog.checkedListBoxColumns.GetItemChecked(i);
                return true;
            }
        }

        /// <summary>
        /// The two button names are dropped because LoadStrings takes their texts from DiaText.
        /// </summary>
        public NameValueCollection GetNames()
        {
            NameValueCollection names = TranslationManager.GetNames(this);
            names.Remove(buttonOK.Name);
            names.Remove(buttonCancel.Name);
            return names;
        }

        public void LoadStrings()
        {
            TranslationManager.LoadStrings(this);
            buttonOK.Text = DiaText.OK;
            buttonCancel.Text = DiaText.CANCEL;
        }
    }
}
