/*
 * Lets the user manage card designer template files in a modal list. Edit loads every template of
 * that type sorted by name, binds the list through _bindingSource to the grid, and shows the
 * dialog. While it is open, new, edit, duplicate and delete only change the bound list in memory,
 * and nothing is written to the database until OK. On OK, Edit saves each file flagged as changed,
 * deletes every originally loaded file whose Id no longer appears in the list, and returns the
 * single selected template or null. GetNames and LoadStrings let the translation manager read and
 * load the form's strings.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using VallaFen.Core;
using VallaFen.Database;
using SelriVex.GT.Database;
using RALLARIO.Winform.Translations;

namespace SelriVex.Dialogs
{
    public partial class EditCardDesignTemplatesDlg : Form, ITranslatable
    {
        private IDDatabase          _database;
        private GTDatabase          _gtDatabase;
        /// <summary>
        /// Working list shown in the grid; additions, replacements and removals made through
        /// _bindingSource change it, and Edit reconciles it with the database after OK.
        /// </summary>
        private List<IDFile>        _files;
        /// <summary>
        /// Sits between _files and the grid so that Insert, Remove and RemoveAt on it update both
        /// the list and the displayed rows.
        /// </summary>
        private BindingSource       _bindingSource = new BindingSource();

        /// <summary>
        /// {0} receives the number of selected rows.
        /// </summary>
        [Translatable]
        private static string rsReallyDeleteFiles = "Do you really want to delete selected card templates ({0})?";
        /// <summary>
        /// {0} receives the name of the template being copied.
        /// </summary>
        [Translatable]
        private static string rsReallyDuplicate = "Do you really want to duplicate selected card template ({0})?";
        [Translatable]
        private static string rsCardTemplate = "Card template";
        [Translatable]
        private static string rsName = "Name";

        /// <summary>
        /// Reads and writes the form's title bar text.
        /// </summary>
        public string Caption { get => Text; set => Text = value; }

        /// <summary>
        /// On create
        /// </summary>
        public EditCardDesignTemplatesDlg()
        {
            // Translated strings are loaded after the designer setup so they replace its default
            // texts.
            this.InitializeComponent();
            this.LoadStrings();
            // Turned off so the grid shows only the designer's Name column, bound to the Name
            // property, instead of a column for every public property.
            this.dataGridViewCardTemplates.AutoGenerateColumns = false;
            this.dataGridViewCardTemplates.DataSource = _bindingSource;
        }

        /// <summary>
        /// Get name/value pairs of all strings in instance and its components that should be translated.
        /// </summary>
        /// <returns>Name/value pairs of all strings</returns>
        public NameValueCollection GetNames()
        {
            // The three shared buttons are left out because LoadStrings sets their texts from
            // DiaText rather than from this form's own translations.
            NameValueCollection nvcReturn = TranslationManager.GetNames(this);
            nvcReturn.Remove(this.buttonOK.Name);
            nvcReturn.Remove(this.buttonCancel.Name);
            nvcReturn.Remove(this.buttonHelp.Name);
            return nvcReturn;
        }

        /// <summary>
        /// Load all translated strings to components in instance.
        /// </summary>
        public void LoadStrings()
        {
            TranslationManager.LoadStrings(this);
            this.buttonOK.Text = DiaText.OK;
            this.buttonCancel.Text = DiaText.CANCEL;
            this.buttonHelp.Text = DiaText.HELP;
        }

        /// <summary>
        /// On help
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonHelp_Click(object sender, EventArgs e)
        {
            try
            {
                // Builds a file URL to the user's guide in the folder of the executing assembly;
                // any failure to start it, such as a missing file, falls through to the error box
                // below.
                Process.Start("file://" + Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + Path.DirectorySeparatorChar + DiaText.UsersGuideFileName);
            }
            catch
            {
                MessageBox.Show(DiaText.CannotOpenHelpFile, DiaText.ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// On key down
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonOK_KeyDown(object sender, KeyEventArgs e)
        {
            // Alt+T, pressed while OK has focus (it is focused on Shown), opens the translation
            // editor for this form.
            if (e.KeyCode == Keys.T && e.Modifiers == Keys.Alt)
            {
                TranslationManager.Manager.Translate(this);
            }
        }

        /// <summary>
        /// Edit card templates
        /// </summary>
        /// <param name="database"></param>
        /// <param name="gtDatabase"></param>
        /// <param name="result"></param>
        /// <param name="selectedFileId"></param>
        /// <returns></returns>
        public static IDFile Edit(IDDatabase database, GTDatabase gtDatabase, out DialogResult result, int selectedFileId)
        {
            EditCardDesignTemplatesDlg dlg = new EditCardDesignTemplatesDlg();
            // Store database
            dlg._database = database;
            dlg._gtDatabase = gtDatabase;

            // Load files
            dlg._files = gtDatabase.GetFiles(IDFile.FileTypes.CardDesignerTemplate).OrderBy(x => x.Name).ToList();
            // Snapshot of every loaded file; after OK, entries still matched by Id in _files are
            // taken out, and what remains are the templates the user removed.
            IDFile[] deletedFiles = new IDFile[dlg._files.Count];
            dlg._files.CopyTo(deletedFiles);
            var lstDeletedFiles = deletedFiles.ToList();

            // Links binding source with list of files
            dlg._bindingSource.DataSource = dlg._files;

            // Select requested card template
            if (selectedFileId > 0)
            {
                // Only applied when selectedFileId is positive; the row whose bound file has that
                // Id is selected, and if none matches, no row stays selected.
                dlg.dataGridViewCardTemplates.ClearSelection();
                foreach (DataGridViewRow row in dlg.dataGridViewCardTemplates.Rows)
                {
                    IDFile _ncaLanguageFile = (IDFile)row.DataBoundItem;
                    if (_ncaLanguageFile.Id == selectedFileId)
                    {
                        row.Selected = true;
                        break;
                    }
                }
            }

            // Do work
            result = dlg.ShowDialog();
            // Cancel or closing the form skips all saving and deleting, so every in-memory change
            // is discarded and null is returned.
            if (result == DialogResult.OK)
            {
                foreach (var file in dlg._files)
                {
                    // Only files flagged as changed are written; unchanged entries cause no
                    // database call.
                    if (file.Changed)
                    {
                        gtDatabase.Save(file);
                    }

                    // Matching is by Id, not by reference, so an entry replaced by an edited clone
                    // still counts as present. Example: loaded Ids 3, 5 and 8, and the list now
                    // holds 3, 8 and a copy with Id 0; only 5 is left in lstDeletedFiles and gets
                    // deleted.
                    var fileToDelete = lstDeletedFiles.Find(x => x.Id == file.Id);
                    if (fileToDelete != null)
                    {
                        lstDeletedFiles.Remove(fileToDelete);
                    }
                }
                foreach (var file in lstDeletedFiles)
                {
                    gtDatabase.Delete(file);
                }

                // The selected template is returned only when exactly one row is selected; with
                // none or several, null is returned even though the changes were saved.
                if (dlg.dataGridViewCardTemplates.SelectedRows.Count == 1)
                    return (IDFile)(dlg.dataGridViewCardTemplates.SelectedRows[0].DataBoundItem);
                else
                    return null;
            }
            return null;
        }

        /// <summary>
        /// OK clicked
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonOK_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// On selection changed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dataGridViewIcons_SelectionChanged(object sender, EventArgs e)
        {
            // Edit and duplicate work on exactly one row, while delete accepts any non-empty
            // selection.
            if (dataGridViewCardTemplates.SelectedRows.Count == 1)
            {
                buttonEditCardTemplate.Enabled = true;
                buttonDuplicateCardTemplate.Enabled = true;
            }
            else
            {
                buttonEditCardTemplate.Enabled = false;
                buttonDuplicateCardTemplate.Enabled = false;
            }
            if (dataGridViewCardTemplates.SelectedRows.Count > 0)
            {
                buttonDeleteCardTemplate.Enabled = true;
            }
            else
            {
                buttonDeleteCardTemplate.Enabled = false;
            }
        }

        /// <summary>
        /// Delete selected card templates
        /// </summary>
        private void DeleteCardTemplates()
        {
            if (dataGridViewCardTemplates.SelectedRows.Count > 0)
            {
                // The second button, No, is the default, so an accidental Enter removes nothing.
                if (ExtendedMessageBox.Show(string.Format(rsReallyDeleteFiles, dataGridViewCardTemplates.SelectedRows.Count), DiaText.QUESTION, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2, true, false, false, this) == DialogResult.Yes)
                {
                    foreach (DataGridViewRow row in dataGridViewCardTemplates.SelectedRows)
                    {
                        // Removal only drops the item from the bound list; the database delete
                        // happens in Edit after OK.
                        _bindingSource.Remove((IDFile)row.DataBoundItem);
                    }
                }
            }
        }

        /// <summary>
        /// Delete card templates
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonDeleteCardTemplates_Click(object sender, EventArgs e)
        {
            DeleteCardTemplates();
        }

        /// <summary>
        /// Edit card template
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonEditCardTemaplte_Click(object sender, EventArgs e)
        {
            EditCardTemplate();
        }

        /// <summary>
        /// On cell double click, edit card template
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dataGridViewIcons_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            EditCardTemplate();
        }

        /// <summary>
        /// Edit card template
        /// </summary>
        private void EditCardTemplate()
        {
            // Find selected card template
            if (this.dataGridViewCardTemplates.SelectedRows.Count == 1)
            {
                // The grid row index equals the list index because the column cannot be sorted and
                // no new-row placeholder exists.
                int selectedRowIndex = this.dataGridViewCardTemplates.SelectedRows[0].Index;
                // The name is edited on a clone so that cancelling the text dialog leaves the
                // original entry untouched.
                IDFile _ncaLanguageFile = (IDFile)((IDFile)_bindingSource.List[selectedRowIndex]).Clone();
                EditTextDlg dlg = new EditTextDlg(rsCardTemplate, rsName, false);
                dlg.Value = _ncaLanguageFile.Name;
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    _ncaLanguageFile.Name = dlg.Value;
                    // Removing and reinserting at the same index swaps the clone in and makes the
                    // grid show the new name.
                    _bindingSource.RemoveAt(selectedRowIndex);
                    _bindingSource.Insert(selectedRowIndex, _ncaLanguageFile);
                    // Select recently modified row
                    this.dataGridViewCardTemplates.ClearSelection();
                    // The selection is reset so the edited row ends up as the only selected one,
                    // which is what Edit returns after OK.
                    this.dataGridViewCardTemplates.Rows[selectedRowIndex].Selected = true;
                }
            }
        }

        /// <summary>
        /// New card template
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonNewCardTemplate_Click(object sender, EventArgs e)
        {
            newCardTemplate();
        }

        /// <summary>
        /// New card template
        /// </summary>
        private void newCardTemplate()
        {
            // Prepare new card template
            int newIconRow = dataGridViewCardTemplates.Rows.Count;
            // Rows.Count above equals the item count because users cannot add rows, so the new
            // template is appended at the end of the list.
            IDFile _ncaLanguageFile = new IDFile();
            // Provide name
            EditTextDlg dlg = new EditTextDlg(rsCardTemplate, rsName, false);
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                _ncaLanguageFile.Name = dlg.Value;
                // The file type is set so the new entry is of the same kind that Edit loads.
                _ncaLanguageFile.Id_FileType = IDFile.FileTypes.CardDesignerTemplate;
                _bindingSource.Insert(newIconRow, _ncaLanguageFile);
                // Select recently modified row
                this.dataGridViewCardTemplates.ClearSelection();
                // The new last row becomes the only selection, enabling edit, duplicate and delete
                // for it.
                this.dataGridViewCardTemplates.Rows[newIconRow].Selected = true;
            }
        }

        /// <summary>
        /// On shown, select OK as default button
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void EditCardDesignTemplatesDlg_Shown(object sender, EventArgs e)
        {
            // Focusing OK lets Enter accept at once and makes the Alt+T shortcut in
            // buttonOK_KeyDown reachable.
            this.buttonOK.Focus();
        }

        /// <summary>
        /// Duplicate card template
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonDuplicateCardTemplate_Click(object sender, EventArgs e)
        {
            // Find selected card template
            if (this.dataGridViewCardTemplates.SelectedRows.Count == 1)
            {
                int selectedRowIndex = this.dataGridViewCardTemplates.SelectedRows[0].Index;
                // A clone is inserted so the copy and its source are separate objects in the list.
                IDFile _ncaLanguageFile = (IDFile)((IDFile)_bindingSource.List[selectedRowIndex]).Clone();

                if (ExtendedMessageBox.Question(string.Format(rsReallyDuplicate, _ncaLanguageFile.Name), this) == DialogResult.Yes)
                {
                    _ncaLanguageFile.Name += "_copy";
                    // The Id is reset to 0 so the copy matches none of the loaded Ids in Edit's
                    // reconciliation and cannot keep a removed source from being deleted.
                    _ncaLanguageFile.Id = 0;
                    // The copy goes directly below its source; for example, "Front" at index 2
                    // yields "Front_copy" at index 3, which is then selected.
                    _bindingSource.Insert(selectedRowIndex + 1, _ncaLanguageFile);
                    // Select recently modified row
                    this.dataGridViewCardTemplates.ClearSelection();
                    this.dataGridViewCardTemplates.Rows[selectedRowIndex + 1].Selected = true;
                }
            }
        }
    }
}
