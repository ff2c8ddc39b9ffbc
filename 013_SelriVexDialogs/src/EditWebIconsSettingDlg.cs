/*
 * Lets the user review and change the DRIcon records that an IDDatabase holds, in a grid bound
 * through a BindingSource to an in-memory list. The static Edit method loads the icons and keeps a
 * separate backup list of the loaded entries. It then shows the dialog modally, and on OK writes
 * the changes back to the database. Grid selection decides which of the edit, move and delete
 * buttons are enabled. Move, edit and add change the bound list through the BindingSource, and
 * system icons are refused for edit and delete. Control texts come from TranslationManager, and
 * the common buttons take theirs from DiaText.
 */
using VallaFen.Core;
using VallaFen.Database;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using RALLARIO.Winform.Translations;

namespace SelriVex.Dialogs
{
    /// <summary>
    /// Configuration of application icons
    /// </summary>
    /// <seealso cref="System.Windows.Forms.Form" />
    /// <seealso cref="RALLARIO.Winform.Translations.ITranslatable" />
    public partial class EditWebIconsSettingDlg : Form, ITranslatable
    {
        /// <summary>
        /// Every row change goes through this source, so the grid row index and the index into
        /// _bindingSource.List stay the same; MoveUp, MoveDown and EditIcon rely on that.
        /// </summary>
        private BindingSource _bindingSource = new BindingSource();
        /// <summary>
        /// Set only by Edit before the dialog is shown.
        /// </summary>
        private IDDatabase _database;
        /// <summary>
        /// The list edited in place while the dialog is open; Edit reads it again after the dialog
        /// closes to decide what to save.
        /// </summary>
        private List<DRIcon> _icons;

        public string Caption
        {
            get { return Text; }
            set { Text = value; }
        }

        public EditWebIconsSettingDlg()
        {
            InitializeComponent();
            LoadStrings();
            // Only the designer columns are shown, bound by DataPropertyName to Img, Name and
            // Order.
            dataGridViewIcons.AutoGenerateColumns = false;
            dataGridViewIcons.DataSource = _bindingSource;
        }

        /// <summary>
        /// Leaves out the OK, Cancel and Help buttons because LoadStrings fills their texts from
        /// DiaText rather than from per-form translations.
        /// </summary>
        public System.Collections.Specialized.NameValueCollection GetNames()
        {
            var names = TranslationManager.GetNames(this);
            names.Remove(buttonOK.Name);
            names.Remove(buttonCancel.Name);
            names.Remove(buttonHelp.Name);
            return names;
        }

        public void LoadStrings()
        {
            // Runs first so that the DiaText assignments below replace whatever it set on the
            // three common buttons.
            TranslationManager.LoadStrings(this);
            buttonOK.Text = DiaText.OK;
            buttonCancel.Text = DiaText.CANCEL;
            buttonHelp.Text = DiaText.HELP;
        }

        private void buttonHelp_Click(object sender, EventArgs e)
        {
            try
            {
                // Points at the guide file in the directory of the running assembly, joined with
                // the platform separator.
                var helpFile = "file://" + System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location) + System.IO.Path.DirectorySeparatorChar + DiaText.UsersGuideFileName;
                System.Diagnostics.Process.Start(helpFile);
            }
            catch
            {
                // Any exception from building the path or from starting the process ends here.
                MessageBox.Show(DiaText.CannotOpenHelpFile, DiaText.ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void buttonOK_KeyDown(object sender, KeyEventArgs e)
        {
            // Alt+T pressed while OK has focus opens translation of this form.
            if (e.KeyCode == Keys.T && e.Modifiers == Keys.Alt)
            {
                TranslationManager.Manager.Translate(this);
            }
        }

        /// <summary>
        /// Show dialog for editing Icons configuration
        /// </summary>
        /// <param name="database">Database holding the icons</param>
        /// <returns>True if the changes were saved</returns>
        public static bool Edit(IDDatabase database)
        {
            var dlg = new EditWebIconsSettingDlg();
            dlg._database = database;
            dlg._icons = database.LoadAllDisplayResourceIcons();
            // The array copy and ToList give a list separate from _icons, so rows removed in the
            // dialog stay in backup and can be found after OK.
            DRIcon[] copy = new DRIcon[dlg._icons.Count];
            dlg._icons.CopyTo(copy);
            List<DRIcon> backup = copy.ToList();
            dlg._bindingSource.DataSource = dlg._icons;
            dlg._bindingSource.Sort = nameof(DRIcon.Order) + " ASC";
            bool error = false;

            try
            {
                Cursor.Current = Cursors.WaitCursor;
            }
            catch (Exception ex)
            {
                error = true;
                MessageBox.Show(ex.Message, DiaText.ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }

            if (error)
                return false;

            // On any result other than OK nothing is written to the database and false is
            // returned.
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                foreach (var icon in dlg._icons)
                {
                    // Only entries flagged Changed are saved; unchanged entries are skipped.
                    if (icon.Changed)
                    {
                        database.SaveDRIcon(icon);
                    }
                    // Each icon still in the edited list is removed from backup by IdIcon. The
                    // entries left over are the ones deleted in the dialog. For example, if ids 1,
                    // 2 and 3 were loaded and 2 was deleted, backup ends as [2] and
                    // DeleteDRIcon(2) runs.
                    var b = backup.Find(x => { return x.IdIcon == icon.IdIcon; });
                    if (b != null)
                        backup.Remove(b);
                }
                foreach (var i in backup)
                {
                    database.DeleteDRIcon(i.IdIcon);
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Empty; the dialog closes through the DialogResult.OK set on the button in the designer.
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
        }

        private void dataGridViewIcons_SelectionChanged(object sender, EventArgs e)
        {
            // Edit and move need exactly one selected row. Up is disabled on the first row and
            // Down on the last.
            if (dataGridViewIcons.SelectedRows.Count == 1)
            {
                buttonEditIcon.Enabled = true;
                buttonUp.Enabled = dataGridViewIcons.SelectedRows[0].Index > 0;
                buttonDown.Enabled = dataGridViewIcons.SelectedRows[0].Index < dataGridViewIcons.Rows.Count - 1;
            }
            else
            {
                buttonEditIcon.Enabled = false;
                buttonUp.Enabled = false;
                buttonDown.Enabled = false;
            }

            // Delete works for any non-empty selection.
            if (dataGridViewIcons.SelectedRows.Count > 0)
                buttonDeleteIcon.Enabled = true;
            else
                buttonDeleteIcon.Enabled = false;
        }

        private void DeleteIcons()
        {
            if (dataGridViewIcons.SelectedRows.Count > 0)
            {
                // Checks every selected row first, so a selection that holds any system icon is
                // refused as a whole and nothing is removed.
                foreach (DataGridViewRow row in dataGridViewIcons.SelectedRows)
                {
                    if (((DRIcon)row.DataBoundItem).IsSystemIcon)
                    {
                        MessageBox.Show(rsSystemIconDelete, DiaText.WARNING, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                }
                // The prompt shows the count of selected rows and defaults to the second button.
                if (ExtendedMessageBox.Show(string.Format(rsReallyDeleteIcons, dataGridViewIcons.SelectedRows.Count), DiaText.QUESTION, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2, true, false, false, this) == DialogResult.Yes)
                {
                    foreach (DataGridViewRow row in dataGridViewIcons.SelectedRows)
                    {
                        _bindingSource.Remove(row.DataBoundItem);
                    }
                }
            }
        }

        [Translatable]
        private static string rsReallyDeleteIcons = "Do you really want to delete selected icons ({0})?";

        [Translatable]
        private static string rsSystemIconDelete = "The selection contains a system icon, which cannot be deleted.";

        [Translatable]
        private static string rsSystemIconEdit = "The system icon cannot be edited.";

        [Translatable]
        private static string rsSetDefaultIconNames = "Do you really want to set default names of the system icons?";

        private void buttonDeleteIcon_Click(object sender, EventArgs e)
        {
            DeleteIcons();
        }

        private void MoveUp()
        {
            if (dataGridViewIcons.SelectedRows.Count == 1)
            {
                if (dataGridViewIcons.SelectedRows[0].Index > 0)
                {
                    // Selected index 3 gives row 2, the target slot. iconDown is the entry at 3
                    // and iconUp the entry at 2.
                    int row = dataGridViewIcons.SelectedRows[0].Index - 1;
                    var iconDown = (DRIcon)_bindingSource.List[row + 1];
                    var iconUp = (DRIcon)_bindingSource.List[row];
                    // The Order values are swapped so the stored order follows the new row
                    // positions.
                    int tmpOrder = iconDown.Order;
                    iconDown.Order = iconUp.Order;
                    iconUp.Order = tmpOrder;
                    // The two RemoveAt(2) calls take out both entries. Inserting iconUp at 2 and
                    // then iconDown at 2 pushes iconUp to 3, so the selected icon ends at row 2.
                    _bindingSource.RemoveAt(row);
                    _bindingSource.RemoveAt(row);
                    _bindingSource.Insert(row, iconUp);
                    _bindingSource.Insert(row, iconDown);
                    // Changing the selection raises SelectionChanged, which updates the button
                    // states before the Enabled check below. Focus stays on Up unless the row
                    // reached the top.
                    dataGridViewIcons.ClearSelection();
                    dataGridViewIcons.Rows[row].Selected = true;
                    if (buttonUp.Enabled)
                        buttonUp.Focus();
                }
            }
        }

        private void buttonUp_Click(object sender, EventArgs e)
        {
            MoveUp();
        }

        private void MoveDown()
        {
            if (dataGridViewIcons.SelectedRows.Count == 1)
            {
                if (dataGridViewIcons.SelectedRows[0].Index < dataGridViewIcons.Rows.Count - 1)
                {
                    // Selected index 2: iconDown is at 2 and iconUp at 3. After both are removed,
                    // iconDown is inserted at 2 and then iconUp at 2, which leaves iconDown at row
                    // 3, the row selected below.
                    int row = dataGridViewIcons.SelectedRows[0].Index;
                    var iconDown = (DRIcon)_bindingSource.List[row];
                    var iconUp = (DRIcon)_bindingSource.List[row + 1];
                    int tmpOrder = iconDown.Order;
                    iconDown.Order = iconUp.Order;
                    iconUp.Order = tmpOrder;
                    _bindingSource.RemoveAt(row);
                    _bindingSource.RemoveAt(row);
                    _bindingSource.Insert(row, iconDown);
                    _bindingSource.Insert(row, iconUp);
                    dataGridViewIcons.ClearSelection();
                    dataGridViewIcons.Rows[row + 1].Selected = true;
                    if (buttonDown.Enabled)
                        buttonDown.Focus();
                }
            }
        }

        private void buttonDown_Click(object sender, EventArgs e)
        {
            MoveDown();
        }

        private void buttonEditIcon_Click(object sender, EventArgs e)
        {
            EditIcon();
        }

        private void dataGridViewIcons_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            EditIcon();
        }

        private void EditIcon()
        {
            if (dataGridViewIcons.SelectedRows.Count == 1)
            {
                // System icons are refused with a warning, not opened.
                if (!((DRIcon)_bindingSource.List[dataGridViewIcons.SelectedRows[0].Index]).IsSystemIcon)
                {
                    int row = dataGridViewIcons.SelectedRows[0].Index;
                    // Edits a clone, so the list entry is unchanged when EditWebIconDlg.Edit
                    // returns null. A non-null result replaces the entry at the same index.
                    var old = (DRIcon)((DRIcon)_bindingSource.List[row]).Clone();
                    var icon = EditWebIconDlg.Edit(old);
                    if (icon != null)
                    {
                        _bindingSource.RemoveAt(row);
                        _bindingSource.Insert(row, icon);
                        dataGridViewIcons.ClearSelection();
                        dataGridViewIcons.Rows[row].Selected = true;
                    }
                }
                else
                {
                    MessageBox.Show(rsSystemIconEdit, DiaText.WARNING, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
        }

        private void buttonNewIcon_Click(object sender, EventArgs e)
        {
            newIcon();
        }

        private void newIcon()
        {
            // The new row goes at the end, so its index equals the current row count.
            int row = dataGridViewIcons.Rows.Count;
            var icon = new DRIcon();
            icon.Order = 1;
            if (dataGridViewIcons.Rows.Count > 0)
            {
                // Order is the last row's Order plus one, for example 7 becomes 8; an empty grid
                // gives 1.
                icon.Order = ((DRIcon)_bindingSource.List[dataGridViewIcons.Rows.Count - 1]).Order + 1;
            }
            // The object passed in, not the returned value, is inserted, and only when Edit
            // returns non-null.
            if (EditWebIconDlg.Edit(icon) != null)
            {
                _bindingSource.Insert(row, icon);
                dataGridViewIcons.ClearSelection();
                dataGridViewIcons.Rows[row].Selected = true;
            }
        }

        private void dataGridViewIcons_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
        {
            // Only system icons get a row background from GetDataGridViewBackColor; other rows
            // keep the grid default.
            var icon = (DRIcon)dataGridViewIcons.Rows[e.RowIndex].DataBoundItem;
            if (icon.IsSystemIcon)
                dataGridViewIcons.Rows[e.RowIndex].DefaultCellStyle.BackColor = icon.GetDataGridViewBackColor();
        }
    }
}
