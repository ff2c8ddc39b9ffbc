/*
 * Lets the user switch the rentable-items feature on or off and edit the list of items. The static
 * Edit method is the entry point. It loads the on/off flag and the item list from the database and
 * fills each item's type and person text, then shows the dialog. The dialog's handlers change only
 * the in-memory list through the binding source. Nothing reaches the database until OK: then the
 * flag is saved, changed items are saved, and any original item whose Id is no longer in the list
 * is deleted.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.IO;

using VallaFen.Database;
using RALLARIO.Winform.Translations;

using VallaFen.Core;
using Newtonsoft.Json;

namespace SelriVex.Dialogs
{
    public partial class EditRentableItemsSettingDlg : Form, ITranslatable
    {
        /// <summary>
        /// Working copy of the items; the binding source wraps this list, so inserts and removals
        /// made through it land here and are what Edit saves.
        /// </summary>
        private List<IDProstredek> _prostredky = new List<IDProstredek>();
        private BindingSource _bindingSourceProstredky = new BindingSource();
        /// <summary>
        /// Set only by Edit; the new-item handler needs it to look up type names, so a dialog built
        /// with the bare constructor has none.
        /// </summary>
        private IDDatabase _database;

        public EditRentableItemsSettingDlg()
        {
            InitializeComponent();
            LoadStrings();

            // With auto-generation off, only the designer's columns show, each bound through its
            // DataPropertyName.
            dataGridViewItems.AutoGenerateColumns = false;
            dataGridViewItems.DataSource = _bindingSourceProstredky;
        }

        /// <summary>
        /// The three standard buttons are dropped from the translatable names because LoadStrings
        /// sets their text from the shared dialog strings.
        /// </summary>
        public NameValueCollection GetNames()
        {
            NameValueCollection names = TranslationManager.GetNames(this);

            names.Remove(buttonOK.Name);
            names.Remove(buttonCancel.Name);
            names.Remove(buttonHelp.Name);

            return names;
        }

        public void LoadStrings()
        {
            // Runs first so the shared OK, Cancel and Help texts below overwrite whatever it
            // assigns.
            TranslationManager.LoadStrings(this);

            buttonOK.Text = DiaText.OK;
            buttonCancel.Text = DiaText.CANCEL;
            buttonHelp.Text = DiaText.HELP;
        }

        private void buttonHelp_Click(object sender, EventArgs e)
        {
            try
            {
                // Builds a file URL from the running assembly's folder plus the user guide file
                // name; any failure to locate or launch it shows an error instead of throwing.
                string filepath = "file://";
                filepath += Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                filepath += Path.DirectorySeparatorChar;
                filepath += DiaText.UsersGuideFileName;
                Process.Start(filepath);
            }
            catch
            {
                MessageBox.Show(DiaText.CannotOpenHelpFile, DiaText.ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void buttonOK_KeyDown(object sender, KeyEventArgs e)
        {
            // Alt+T while OK has focus opens translation of this dialog's strings.
            if (e.KeyCode == Keys.T && e.Modifiers == Keys.Alt)
                TranslationManager.Manager.Translate(this);
        }


        public static bool Edit(IDDatabase database)
        {
            EditRentableItemsSettingDlg dlg = new EditRentableItemsSettingDlg();
            dlg._database = database;

            // A stored value of exactly 1 means enabled; the default 0 and any other number leave
            // the box unchecked.
            dlg.checkBoxEnableMechanism.Checked = (int)database.ReadPromennaValue("RentingItemsEnabled", 0) == 1;

            dlg._prostredky = database.GetProstredekList(false);

            foreach (var item in dlg._prostredky)
            {
                item.TypeText = database.GetTypProstredku(item.Id_TypProstredku).Nazev;
                // Only an Id_Osoba above zero has a person to show.
                if (item.Id_Osoba > 0)
                    item.PersonText = database.GetIDPerson(item.Id_Osoba, false, false, false).ToString();
            }

            // Snapshot of the items as loaded, kept apart from the edited list. On OK every entry
            // whose Id still appears in the list is struck from it; whatever remains was removed
            // by the user and gets deleted. Example: loaded Ids 1, 2, 3, and the user deletes 2,
            // so only 2 is left and deleted.
            var prostredky = new IDProstredek[dlg._prostredky.Count];
            dlg._prostredky.CopyTo(prostredky);
            var deletedItems = prostredky.ToList();

            dlg._bindingSourceProstredky.DataSource = dlg._prostredky;
            dlg._bindingSourceProstredky.Sort = "Nazev ASC";

            try
            {
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    database.SavePromennaValue("RentingItemsEnabled", dlg.checkBoxEnableMechanism.Checked ? 1 : 0);

                    foreach (var prostredek in dlg._prostredky)
                    {
                        // Only items flagged Changed are written back.
                        if (prostredek.Changed)
                            database.SaveProstredek(prostredek);

                        var deletedItem = deletedItems.Find(x => x.Id == prostredek.Id);
                        if (deletedItem != null)
                            deletedItems.Remove(deletedItem);
                    }

                    foreach (var item in deletedItems)
                    {
                        database.DeleteProstredek(item.Id);
                    }

                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                // A database failure is reported and Edit returns false, so the caller sees it the
                // same as a cancel.
                MessageBox.Show(ex.Message, DiaText.ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }

            return false;
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
        }

        private void EditWebResourceDlg_Shown(object sender, EventArgs e)
        {
            // Setting Checked to false in Edit raises no CheckedChanged because the value never
            // changes, so this call is what disables the items panel in that case.
            checkBoxEnableMechanism_CheckedChanged(this, e);
        }

        private void checkBoxEnableMechanism_CheckedChanged(object sender, EventArgs e)
        {
            panelItemsContainer.Enabled = checkBoxEnableMechanism.Checked;
        }

        private void buttonNewItem_Click(object sender, EventArgs e)
        {
            // The current row count is the index just past the last row, so the new item is
            // appended and then selected.
            var row = dataGridViewItems.Rows.Count;
            IDProstredek newItem = new IDProstredek();

            if (EditRentableItemDlg.Edit(newItem) != null)
            {
                newItem.TypeText = _database.GetTypProstredku(newItem.Id_TypProstredku).Nazev;
                _bindingSourceProstredky.Insert(row, newItem);
                dataGridViewItems.ClearSelection();
                dataGridViewItems.Rows[row].Selected = true;
            }
        }

        private void buttonEditItem_Click(object sender, EventArgs e)
        {
            if (dataGridViewItems.SelectedRows.Count == 1)
            {
                var row = dataGridViewItems.SelectedRows[0].Index;
                // The edit dialog works on a clone, so a cancel leaves the bound item untouched.
                // On accept the clone replaces the original at the same index.
                IDProstredek item = (IDProstredek)((IDProstredek)_bindingSourceProstredky.List[row]).Clone();
                item = EditRentableItemDlg.Edit(item);

                if (item != null)
                {
                    _bindingSourceProstredky.RemoveAt(row);
                    _bindingSourceProstredky.Insert(row, item);
                    dataGridViewItems.ClearSelection();
                    dataGridViewItems.Rows[row].Selected = true;
                }
            }
        }


        /// <summary>
        /// {0} is filled with the number of selected rows.
        /// </summary>
        [Translatable]
        static string rsReallyDeleteItems = "Do you really want to delete selected items ({0})?";

        private void buttonDeleteItem_Click(object sender, EventArgs e)
        {
            if (dataGridViewItems.SelectedRows.Count > 0 &&
                ExtendedMessageBox.Show(
                    string.Format(rsReallyDeleteItems, dataGridViewItems.SelectedRows.Count),
                    DiaText.QUESTION,
                    MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question,
                    MessageBoxDefaultButton.Button2,
                    true, false, false, this) == DialogResult.Yes)
            {
                foreach (DataGridViewRow item in dataGridViewItems.SelectedRows)
                {
                    // The item leaves the bound list only; its database delete happens in Edit
                    // once OK is pressed.
                    _bindingSourceProstredky.Remove((IDProstredek)item.DataBoundItem);
                }
            }
        }

        private void dataGridViewActivities_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            this.buttonEditItem_Click(sender, e);
        }

        private void dataGridViewActivities_SelectionChanged(object sender, EventArgs e)
        {
            // Edit needs exactly one selected row, while delete and release accept any number.
            buttonEditItem.Enabled = dataGridViewItems.SelectedRows.Count == 1;
            buttonDeleteItem.Enabled = dataGridViewItems.SelectedRows.Count > 0;
            buttonReleaseItem.Enabled = dataGridViewItems.SelectedRows.Count > 0;
        }

        [Translatable]
        static string rsReallyReleaseItems = "Do you really want to release selected items ({0})?";

        private void buttonReleaseItem_Click(object sender, EventArgs e)
        {
            if (dataGridViewItems.SelectedRows.Count > 0 &&
                ExtendedMessageBox.Show(
                    string.Format(rsReallyReleaseItems, dataGridViewItems.SelectedRows.Count),
                    DiaText.QUESTION,
                    MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question,
                    MessageBoxDefaultButton.Button2,
                    true, false, false, this) == DialogResult.Yes)
            {
                foreach (DataGridViewRow item in dataGridViewItems.SelectedRows)
                {
                    // Only the person link is cleared, in place on the bound item. The grid is
                    // then redrawn because the item itself raises no change notification here.
                    var row = _bindingSourceProstredky.IndexOf(item.DataBoundItem);
                    ((IDProstredek)_bindingSourceProstredky[row]).Id_Osoba = 0;
                    ((IDProstredek)_bindingSourceProstredky[row]).PersonText = string.Empty;
                    dataGridViewItems.Update();
                    dataGridViewItems.Refresh();
                }
            }
        }
    }
}
