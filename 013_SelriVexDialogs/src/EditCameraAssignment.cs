/*
 * Lets the user edit which folders and attendant workplaces are assigned to one camera. The static
 * Edit method loads every folder and workplace from the database, fills the two grids with the
 * camera's non-deleted links and shows the form modally. The add and remove handlers change the
 * camera's link lists directly while the dialog is open: a removal flags the matching link as
 * Deleted, and an add either clears that flag on an existing link or appends a new link marked
 * Changed. Each grid row keeps its folder or workplace object in Tag, and the remove handlers read
 * the Id back from it. Cancel does not undo these edits in this code; it only changes Edit's
 * return value.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using VallaFen.Core;
using VallaFen.Database;
using RALLARIO.Winform.Translations;

namespace SelriVex.Dialogs
{
    public partial class EditCameraAssignment : Form, ITranslatable
    {
        #region language variables
        //xgettext ok

        [Translatable]
        private static string rsReallyUnassignFolder = "Do you really want to remove selected folders assignment ({0})?";
        [Translatable]
        private static string rsNoMoreFolders = "There are no more folders to assign.";

        /// <summary>
        /// The {0} placeholder receives the number of selected rows, filled in by
        /// buttonRemoveWorkplaces_Click through string.Format.
        /// </summary>
        [Translatable]
        private static string rsReallyUnassignWorkplaces = "Do you really want to remove selected workplaces assignment ({0})?";
        [Translatable]
        private static string rsNoMoreWorkplaces = "There are no more workplaces to assign.";

        #endregion

        #region variables

        private IDDatabase _database = null;
        /// <summary>
        /// Every folder from the database, loaded once by Edit; the grid fill and the add-candidate
        /// list both look folders up here by Id.
        /// </summary>
        private List<IDFolder> _folders = null;
        private List<IDAttendantWorkplace> _workplaces = null;
        /// <summary>
        /// The camera whose AssignedFolderIds and AssignedAttendantWorkplaceIds lists are edited in
        /// place by every add and remove handler.
        /// </summary>
        private Camera _camera = null;

        #endregion

        /// <summary>
        /// Reads and writes the form's title bar text.
        /// </summary>
        public string Caption
        {
            get { return Text; }
            set { Text = value; }
        }

        /// <summary>
        /// LoadStrings must run after InitializeComponent, because it overwrites the button texts
        /// that the designer sets.
        /// </summary>
        public EditCameraAssignment()
        {
            InitializeComponent();
            LoadStrings();
        }

        /// <summary>
        /// Leaves out the three standard buttons, because LoadStrings takes their text from DiaText
        /// rather than from the translation lookup.
        /// </summary>
        public NameValueCollection GetNames()
        {
            NameValueCollection names = TranslationManager.GetNames(this);
            // ok button must not be changed, it has locked translation
            names.Remove(buttonOK.Name);
            // cancel button must not be changed, it has locked translation
            names.Remove(buttonCancel.Name);
            // help button must not be changed, it has locked translation
            names.Remove(buttonHelp.Name);
            return names;
        }

        public void LoadStrings()
        {
            TranslationManager.LoadStrings(this);
            // These assignments come after TranslationManager.LoadStrings so that the shared
            // DiaText captions replace whatever it set on the buttons.
            buttonOK.Text = DiaText.OK;
            buttonCancel.Text = DiaText.CANCEL;
            buttonHelp.Text = DiaText.HELP;
        }

        private void buttonHelp_Click(object sender, EventArgs e)
        {
            try
            {
                Process.Start("file://" + Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + Path.DirectorySeparatorChar + DiaText.UsersGuideFileName);
            }
            catch
            {
                MessageBox.Show(DiaText.CannotOpenHelpFile, DiaText.ERROR, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        private void buttonOK_KeyDown(object sender, KeyEventArgs e)
        {
            // Fires only while the OK button has focus, because this handler is attached to
            // buttonOK.KeyDown; Alt+T passes the form to the translation manager.
            if (e.KeyCode == Keys.T && e.Modifiers == Keys.Alt)
            {
                TranslationManager.Manager.Translate(this);
            }
        }

        /// <summary>
        /// Returns true only when the dialog closes with OK; the camera's link lists may already
        /// have been changed either way.
        /// </summary>
        public static bool Edit(IDDatabase database, Camera camera)
        {
            EditCameraAssignment dlg = new EditCameraAssignment();
            dlg._database = database;
            dlg._camera = camera;
            //loading folders
            dlg._folders = database.LoadIDStromCollection().Cast<IDFolder>().ToList();
            dlg._workplaces = database.LoadIDAttendanceWorkplaceList(false);

            // Deleted links stay in the list, so they are skipped here and the grid shows only
            // active assignments.
            foreach (Link id in dlg._camera.AssignedFolderIds)
            {
                if (!id.Deleted)
                {
                    IDFolder folder = dlg._folders.Find(x => x.Id == id.Id);
                    // The folder goes in as the single cell value; since AllowUserToAddRows is
                    // false there is no placeholder row, so Count - 1 is the row just added and
                    // gets the folder as Tag.
                    dlg.dataGridViewFolders.Rows.Add(folder);
                    dlg.dataGridViewFolders.Rows[dlg.dataGridViewFolders.Rows.Count -1].Tag = folder;
                }
            }

            foreach (Link id in dlg._camera.AssignedAttendantWorkplaceIds)
            {
                if (!id.Deleted)
                {
                    IDAttendantWorkplace workplace = dlg._workplaces.Find(x => x.Id == id.Id);
                    dlg.dataGridViewWorkplaces.Rows.Add(workplace);
                    dlg.dataGridViewWorkplaces.Rows[dlg.dataGridViewWorkplaces.Rows.Count - 1].Tag = workplace;
                }
            }


            try
            {
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception x)
            {
                MessageBox.Show(x.Message, DiaText.ERROR, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }
            finally
            {
                // Puts the cursor back to the default once the dialog has closed or failed.
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// OK closes the dialog through the button's DialogResult, so this handler does nothing.
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
           
        }

        private void buttonRemoveFolders_Click(object sender, EventArgs e)
        {
            // The && stops the question from being asked when no row is selected.
            if (dataGridViewFolders.SelectedRows.Count > 0
                && DialogResult.Yes == ExtendedMessageBox.Question(string.Format(rsReallyUnassignFolder, dataGridViewFolders.SelectedRows.Count), this))
            {
                // Runs backwards because removing a row also drops it from SelectedRows; with 3
                // selected, indices 2, 1 and 0 each stay valid in turn.
                for (int i = dataGridViewFolders.SelectedRows.Count - 1; i >= 0; i--)
                {
                   // The row is removed only if a matching link exists; that link stays in the
                   // list flagged Deleted rather than being taken out.
                   if (_camera.AssignedFolderIds.Find(x => x.Id == ((IDFolder)dataGridViewFolders.SelectedRows[i].Tag).Id) != null)
                   {
                        _camera.AssignedFolderIds.Find(x => x.Id == ((IDFolder)dataGridViewFolders.SelectedRows[i].Tag).Id).Deleted = true;
                        _camera.Changed = true;
                        dataGridViewFolders.Rows.RemoveAt(dataGridViewFolders.SelectedRows[i].Index);
                    }
                }
            }

        }

        private void buttonAddFolders_Click(object sender, EventArgs e)
        {
            // Works on a copy so that _folders keeps every folder for later calls.
            List<IDFolder> folders = new List<IDFolder>(_folders);
            //removing folders that are already assigned
            foreach (Link id in _camera.AssignedFolderIds)
            {
                if (!id.Deleted)
                {
                    // First throws InvalidOperationException if an active link's Id is not in the
                    // loaded folder list.
                    folders.Remove(folders.First(x => x.Id == id.Id));
                }
            }
            //now folder list should have all the folders that are not assigned yet
            if (folders.Count > 0)
            {
                IDFolder selectedFolder = SelectFolderDlg.Select(folders);
                // A null result means no folder was chosen, so nothing changes.
                if (selectedFolder != null)
                {
                    //if the same folder was unassigned but not saved we need to undo it.
                    //the alternative is a 2 lists and comparison what is new and what was deleted
                    if (_camera.AssignedFolderIds.Find(x => x.Id == selectedFolder.Id) != null)
                    {
                        // Reusing the existing link keeps one entry per Id; for example, removing
                        // folder 5 and then adding it again clears the Deleted flag on that same
                        // link instead of appending a second one.
                        _camera.AssignedFolderIds.Find(x => x.Id == selectedFolder.Id).Deleted = false;
                    }
                    else
                    {
                        // A link that did not exist before is marked Changed, and the camera is
                        // flagged below.
                        Link id = new Link(selectedFolder.Id);
                        id.Changed = true;
                        _camera.AssignedFolderIds.Add(id);
                    }
                    _camera.Changed = true;
                    dataGridViewFolders.Rows.Add(selectedFolder);
                    dataGridViewFolders.Rows[dataGridViewFolders.Rows.Count -1].Tag = selectedFolder;
                }
            }
            else
            {
                ExtendedMessageBox.Information(rsNoMoreFolders, this);
            }
        }


        private void buttonAddWorkplaces_Click(object sender, EventArgs e)
        {
            // Same pattern as buttonAddFolders_Click: copy the full list, strip active
            // assignments, then revive an existing link or append a new one.
            List<IDAttendantWorkplace> workplaces = new List<IDAttendantWorkplace>(_workplaces);
            //removing workplaces that are already assigned
            foreach (Link id in _camera.AssignedAttendantWorkplaceIds)
            {
                if (!id.Deleted)
                {
                    workplaces.Remove(workplaces.First(x => x.Id == id.Id));
                }
            }
            //now workplace list should have all the workplaces that are not assigned yet
            if (workplaces.Count > 0)
            {
                IDAttendantWorkplace selectedWorkplace = SelectWorkplaceDlg.Select(workplaces);
                if (selectedWorkplace != null)
                {
                    //if the same workplace was unassigned but not saved we need to undo it.
                    //the alternative is a 2 lists and comparison what is new and what was deleted
                    if (_camera.AssignedAttendantWorkplaceIds.Find(x => x.Id == selectedWorkplace.Id) != null)
                    {
                        _camera.AssignedAttendantWorkplaceIds.Find(x => x.Id == selectedWorkplace.Id).Deleted = false;
                    }
                    else
                    {
                        Link id = new Link(selectedWorkplace.Id);
                        id.Changed = true;
                        _camera.AssignedAttendantWorkplaceIds.Add(id);
                    }
                    _camera.Changed = true;
                    dataGridViewWorkplaces.Rows.Add(selectedWorkplace);
                    dataGridViewWorkplaces.Rows[dataGridViewWorkplaces.Rows.Count - 1].Tag = selectedWorkplace;
                }
            }
            else
            {
                ExtendedMessageBox.Information(rsNoMoreWorkplaces, this);
            }
        }

        private void buttonRemoveWorkplaces_Click(object sender, EventArgs e)
        {
            if (dataGridViewWorkplaces.SelectedRows.Count > 0
                && DialogResult.Yes == ExtendedMessageBox.Question(string.Format(rsReallyUnassignWorkplaces, dataGridViewWorkplaces.SelectedRows.Count), this))
            {
                // Iterates backwards for the same index-shift reason as the folder removal loop.
                for (int i = dataGridViewWorkplaces.SelectedRows.Count - 1; i >= 0; i--)
                {
                    if (_camera.AssignedAttendantWorkplaceIds.Find(x => x.Id == ((IDAttendantWorkplace)dataGridViewWorkplaces.SelectedRows[i].Tag).Id) != null)
                    {
                        _camera.AssignedAttendantWorkplaceIds.Find(x => x.Id == ((IDAttendantWorkplace)dataGridViewWorkplaces.SelectedRows[i].Tag).Id).Deleted = true;
                        _camera.Changed = true;
                        dataGridViewWorkplaces.Rows.RemoveAt(dataGridViewWorkplaces.SelectedRows[i].Index);
                    }
                }
            }
        }

        private void dataGridViewWorkplaces_SelectionChanged(object sender, EventArgs e)
        {
            // The designer starts this button disabled; from then on it is enabled only while at
            // least one row is selected.
            buttonRemoveWorkplaces.Enabled = dataGridViewWorkplaces.SelectedRows.Count > 0;
        }

        private void dataGridViewFolders_SelectionChanged(object sender, EventArgs e)
        {
            buttonRemoveFolders.Enabled = dataGridViewFolders.SelectedRows.Count > 0;
        }

    }
}
