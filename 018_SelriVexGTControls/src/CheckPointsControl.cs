/*
 * Shows the checkpoints stored in a GTDatabase in a three-column list (name, system, module) and
 * lets the user create, edit and delete them through a dialog, buttons, a context menu and keys.
 * RefreshData fills the list from the database, and each item's Tag holds its GTCheckpoint, which
 * the edit and delete paths read back. System and module names are found by matching the
 * checkpoint's SystemId and ModuleId against controller and module hardware addresses. Changes are
 * saved to the database first; only after that does the list update and the matching event fire.
 * The data-bound methods need the database passed to the three-argument constructor.
 */
using System;
using RALLARIO.Winform.Configuration;
using VallaFen.Core;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data.SqlTypes;
using System.Linq;
using System.Windows.Forms;
using RALLARIO.Winform.Translations;
using RALLARIO.Winform.Utils;
using SelriVex.GT.Database;
using SelriVex.Dialogs;
using SelriVex.GT.Controls.Properties;

namespace SelriVex.GT.Controls
{
    public partial class CheckPointsControl : UserControl, IGTControl, ITranslatable
    {
        /// <summary>
        /// Handler signature shared by all three checkpoint events; the checkpoint argument is the
        /// instance that was saved or deleted.
        /// </summary>
        public delegate void CheckPointChangedEventHandler(object sender, GTCheckpoint checkpoint);
        /// <summary>
        /// Raised by EditCheckPoint only after the dialog reports a change and the save has
        /// succeeded.
        /// </summary>
        public event CheckPointChangedEventHandler OnCheckpointChanged;
        /// <summary>
        /// Raised once per removed checkpoint, after its database delete and list removal have both
        /// succeeded.
        /// </summary>
        public event CheckPointChangedEventHandler OnCheckpointDeleted;
        /// <summary>
        /// Raised by NewCheckpoint after the new checkpoint is saved and its list item added and
        /// selected.
        /// </summary>
        public event CheckPointChangedEventHandler OnCheckpointAdded;

        /// <summary>
        /// Only the three-argument constructor sets this, and every data method uses it without a
        /// null check.
        /// </summary>
        GTDatabase _database = null;
        /// <summary>
        /// Stored by the three-argument constructor but not read by any code in this class.
        /// </summary>
        int _idPersonLog = 0;
        /// <summary>
        /// Passed as the owner of the extended message box that lists the paths using a checkpoint.
        /// </summary>
        Form _owner;

        #region Translations
        /// <summary>
        /// Marked as translatable, so the language switch handled in Manager_ActiveLanguageChanged
        /// can replace this default and the others below.
        /// </summary>
        [Translatable]
        static string rsCheckPointMenuButtonName = "Body";
        [Translatable]
        static string rsCheckpointsControlCaption = "Definice kontrolních bodů";
        /// <summary>
        /// {0} receives the number of selected items when asking to confirm a delete.
        /// </summary>
        [Translatable]
        static string rsReallyDeleteSectedCheckpoints = "Opravdu si přejete odstranit vybrané kontrolní body ({0})?";
        /// <summary>
        /// {0} receives the checkpoint name; DeleteCheckpoints then appends one "- " line per path.
        /// </summary>
        [Translatable]
        static string rsCheckpointUsedInFollowingPaths = "Kontrolní bod \"{0}\" nelze smazat. Je použit v definici následujících tras obchůzek:";
        #endregion

        /// <summary>
        /// Builds the controls and loads the current language's strings, but leaves the database
        /// unset.
        /// </summary>
        public CheckPointsControl(Form owner)
        {
            InitializeComponent();
            _owner = owner;
            LoadStrings();
            // Reloads the translatable strings whenever the active language changes, so captions
            // follow the language chosen later.
            TranslationManager.Manager.ActiveLanguageChanged += new EventHandler(Manager_ActiveLanguageChanged);
        }

        void Manager_ActiveLanguageChanged(object sender, EventArgs e)
        {
            LoadStrings();
        }

        #region IGTControl Members
        /// <summary>
        /// The constructor to use for a working control: it chains to the owner-only one, then sets
        /// the database and id.
        /// </summary>
        public CheckPointsControl(GTDatabase database, int idPersonLog, Form owner)
            : this(owner)
        {
            _database = database;
            _idPersonLog = idPersonLog;
        }

        public string GetButtonText()
        {
            return rsCheckPointMenuButtonName;
        }

        /// <summary>
        /// Returns a new toolbar button on each call; Tag points back at this control, and the icon
        /// is a clone so each button owns its own bitmap.
        /// </summary>
        public Button GetButton()
        {
            return new Button { Text = rsCheckPointMenuButtonName, Tag = this, TextAlign = System.Drawing.ContentAlignment.BottomCenter, Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238))), UseVisualStyleBackColor = true, Image = Resources.GT_ToolBarIcon_Checkpoint.Clone() as System.Drawing.Bitmap, TextImageRelation = TextImageRelation.ImageAboveText };
        }

        public string GetCaption()
        {
            return rsCheckpointsControlCaption;
        }

        /// <summary>
        /// Rebuilds the whole list from the database: it clears the items, makes sure a sorter
        /// exists, then builds every item before adding them in one batch. Any exception is shown
        /// in a message box, and the list may then stay empty.
        /// </summary>
        public void RefreshData()
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;

                listViewCheckpoints.BeginUpdate();
                listViewCheckpoints.Items.Clear();

                // Installs a name-column sorter on the first refresh only, so a column the user
                // chose to sort by survives later refreshes.
                if (listViewCheckpoints.ListViewItemSorter == null)
                {
                    listViewCheckpoints.ListViewItemSorter = new NaturalListComparer(0);
                }

                listViewCheckpoints.Sort();


                // Controllers are loaded once and reused for every checkpoint in the loop below.
                List<IDController> controllers = _database.GetControllers();
                List<GTCheckpoint> checkpoints = _database.GetCheckpoints(false);

                List<ListViewItem> itemsToAdd = new List<ListViewItem>();
                foreach (GTCheckpoint checkpoint in checkpoints)
                {
                    ListViewItem item = new ListViewItem(checkpoint.Name);

                    string systemName = GeneralTexts.rsNotFound;
                    string moduleName = GeneralTexts.rsNotFound;
                    // Takes the first controller whose HWAddress equals SystemId, then the first
                    // of its modules whose HWAddress equals ModuleId. For example, SystemId 3 and
                    // ModuleId 5 with a controller at 3 whose modules are at 1 and 2 gives the
                    // controller's name and rsNotFound for the module.
                    foreach (IDController controller in controllers)
                    {
                        if (controller.HWAddress == checkpoint.SystemId)
                        {
                            systemName = controller.Name;

                            foreach (IDModuleDefinition module in controller.Modules)
                            {
                                if (module.HWAddress == checkpoint.ModuleId)
                                {
                                    moduleName = module.Text;
                                    break;
                                }
                            }
                            break;
                        }
                    }

                    // The sub-item order (system, then module) must match the column order;
                    // EditCheckPoint writes indexes 1 and 2 on this assumption.
                    item.SubItems.Add(systemName);
                    item.SubItems.Add(moduleName);
                    // The Tag is how edit and delete later recover the checkpoint behind a row.
                    item.Tag = checkpoint;

                    itemsToAdd.Add(item);                  
                }

                // Adding the items in one batch inside BeginUpdate/EndUpdate avoids a redraw for
                // each row.
                listViewCheckpoints.Items.AddRange(itemsToAdd.ToArray());
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, DiaText.ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                // Runs even after an error, so the list view is never left with updates suspended.
                listViewCheckpoints.EndUpdate();
                Cursor.Current = Cursors.Default;
            }
        }


        /// <summary>
        /// Restores the list view layout from the configuration section named after this control;
        /// WriteVisualSetting writes the same section.
        /// </summary>
        public void ReadVisualSetting()
        {
            ConfigurationXml.LoadConfiguration(this, Name, listViewCheckpoints);
        }
        /// <summary>
        /// Starts from an empty collection, so only the list view settings are stored in the
        /// section, replacing it.
        /// </summary>
        public void WriteVisualSetting()
        {
            NameValueCollection cfg = new NameValueCollection();
            cfg = ConfigurationXml.AppendConfiguration(cfg, listViewCheckpoints);
            ConfigurationXml.SetSection(this, Name, cfg);
        }

        #endregion

        #region ITranslatable Members

        public NameValueCollection GetNames()
        {
            return TranslationManager.GetNames(this);
        }

        public void LoadStrings()
        {
            TranslationManager.LoadStrings(this);
        }

        #endregion

        #region CheckPoint
        /// <summary>
        /// Opens the new-checkpoint dialog; if it returns null, nothing happens. Otherwise the
        /// checkpoint is saved before any list change, so a failed save adds no row.
        /// </summary>
        private void NewCheckpoint()
        {
            GTCheckpoint newCheckpoint = EditCheckpointDlg.New(_database);
            if (newCheckpoint != null)
            {
                try
                {
                    Cursor.Current = Cursors.WaitCursor;

                    // If Save throws, the catch shows the message and neither the list item nor
                    // OnCheckpointAdded is produced.
                    _database.Save(newCheckpoint);

                    ListViewItem newItem = new ListViewItem(newCheckpoint.Name);

                    string systemName = GeneralTexts.rsNotFound;
                    string moduleName = GeneralTexts.rsNotFound;
                    foreach (IDController controller in _database.GetControllers())
                    {
                        if (controller.HWAddress == newCheckpoint.SystemId)
                        {
                            systemName = controller.Name;

                            foreach (IDModuleDefinition module in controller.Modules)
                            {
                                if (module.HWAddress == newCheckpoint.ModuleId)
                                {
                                    moduleName = module.Text;
                                    break;
                                }
                            }
                            break;
                        }
                    }

                    newItem.SubItems.Add(systemName);
                    newItem.SubItems.Add(moduleName);
                    newItem.Tag = newCheckpoint;

                    listViewCheckpoints.Items.Add(newItem);
                    // Clearing the selection first leaves the new row as the only one selected,
                    // which enables Edit through SelectedIndexChanged.
                    listViewCheckpoints.SelectedItems.Clear();
                    newItem.Selected = true;
                    listViewCheckpoints.EnsureVisible(newItem.Index);

                    if (OnCheckpointAdded != null)
                    {
                        OnCheckpointAdded(this, newCheckpoint);
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, DiaText.ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                finally
                {
                    Cursor.Current = Cursors.Default;
                }
            }
        }

        /// <summary>
        /// Works only when exactly one row is selected. The checkpoint in the row's Tag is handed
        /// to the dialog, so the row keeps pointing at the same instance that is then saved.
        /// </summary>
        private void EditCheckPoint()
        {
            if (listViewCheckpoints.SelectedItems.Count == 1)
            {
                ListViewItem item = listViewCheckpoints.SelectedItems[0];
                GTCheckpoint checkpoint = item.Tag as GTCheckpoint;

                // Saves only when the dialog was confirmed and the checkpoint reports Changed, so
                // an unchanged OK skips the database write and the event.
                if (EditCheckpointDlg.Edit(_database, checkpoint) && checkpoint.Changed)
                {
                    try
                    {
                        Cursor.Current = Cursors.WaitCursor;

                        _database.Save(checkpoint);

                        // Row texts are updated in place after the save instead of refreshing the
                        // whole list.
                        item.SubItems[0].Text = checkpoint.Name;

                        string systemName = GeneralTexts.rsNotFound;
                        string moduleName = GeneralTexts.rsNotFound;
                        foreach (IDController controller in _database.GetControllers())
                        {
                            if (controller.HWAddress == checkpoint.SystemId)
                            {
                                systemName = controller.Name;

                                foreach (IDModuleDefinition module in controller.Modules)
                                {
                                    if (module.HWAddress == checkpoint.ModuleId)
                                    {
                                        moduleName = module.Text;
                                        break;
                                    }
                                }
                                break;
                            }
                        }

                        item.SubItems[1].Text = systemName;
                        item.SubItems[2].Text = moduleName;

                        if (OnCheckpointChanged != null)
                        {
                            OnCheckpointChanged(this, checkpoint);
                        }
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message, DiaText.ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    finally
                    {
                        Cursor.Current = Cursors.Default;
                    }
                }
            }
        }

        /// <summary>
        /// Deletes the selected checkpoints after one confirmation. Checkpoints still used by paths
        /// are reported one at a time: OK skips that checkpoint, and Cancel stops the whole
        /// operation before anything is deleted.
        /// </summary>
        private void DeleteCheckpoints()
        {
            // The count in the question is every selected row, including any that will later be
            // skipped because paths use them.
            if (listViewCheckpoints.SelectedItems.Count > 0 && MessageBox.Show(string.Format(rsReallyDeleteSectedCheckpoints, listViewCheckpoints.SelectedItems.Count), DiaText.QUESTION, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                try
                {
                    Cursor.Current = Cursors.WaitCursor;
                    // Copies the selection first, because removing rows from the list view changes
                    // SelectedItems while it would be looped over.
                    List<ListViewItem> selectedItems = new List<ListViewItem>();

                    for (int i = 0; i < listViewCheckpoints.SelectedItems.Count; i++)
                    {
                        selectedItems.Add(listViewCheckpoints.SelectedItems[i]);
                    }

                    // Collects only the rows cleared for deletion; nothing is deleted until every
                    // selected checkpoint has been checked.
                    List<ListViewItem> bikini = new List<ListViewItem>();
                    foreach (ListViewItem item in selectedItems)
                    {
                        GTCheckpoint checkpoint = (GTCheckpoint)item.Tag;

                        // A checkpoint with at least one path is never added to the delete list.
                        List<GTPath> paths = _database.GetPaths(checkpoint);
                        if (paths.Count > 0)
                        {

                            string msg = string.Format("{0}\r\n", string.Format(rsCheckpointUsedInFollowingPaths, checkpoint.Name));
                            foreach (GTPath path in paths)
                            {
                                msg += "- " + path.Name + "\r\n";
                            }

                            // Restores the normal cursor while the user reads the path list.
                            Cursor.Current = Cursors.Default;
                            if (SelriVex.Dialogs.ExtendedMessageBox.Show(msg, DiaText.QUESTION, MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2, true, false, true, _owner) == DialogResult.OK)
                            {
                                // OK leaves this checkpoint in place and goes on checking the
                                // remaining ones.
                                continue;
                            }
                            else
                            {
                                // Returning here deletes nothing, even checkpoints already
                                // cleared; the finally block still resets the cursor.
                                return;
                            }
                        }

                        bikini.Add(item);
                    }

                    Cursor.Current = Cursors.WaitCursor;
                    // Each row is deleted from the database before it leaves the list, so a
                    // failing delete keeps its row and stops the remaining ones, while earlier
                    // deletions stay done.
                    while (bikini.Count > 0)
                    {
                        ListViewItem item = bikini[0];
                        _database.Delete((GTCheckpoint)item.Tag);
                        listViewCheckpoints.Items.Remove(item);
                        bikini.Remove(item);

                        if (OnCheckpointDeleted != null)
                        {
                            // The Tag still holds the checkpoint after the row is removed, so
                            // handlers get the deleted instance.
                            OnCheckpointDeleted(this, (GTCheckpoint)item.Tag);
                        }
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, DiaText.ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                finally
                {
                    Cursor.Current = Cursors.Default;
                }
            }
        }

        #endregion

        #region Events
        private void buttonNew_Click(object sender, EventArgs e)
        {
            NewCheckpoint();
        }

        private void buttonEdit_Click(object sender, EventArgs e)
        {
            EditCheckPoint();
        }

        private void listViewCheckpoints_DoubleClick(object sender, EventArgs e)
        {
            EditCheckPoint();
        }

        private void button3_Click(object sender, EventArgs e)
        {
            DeleteCheckpoints();
        }

        /// <summary>
        /// Edit needs exactly one selected row. Delete needs at least one and a database version
        /// above 36, and the version is queried on every selection change. If that query throws, a
        /// message is shown and the delete button keeps its previous state.
        /// </summary>
        private void listViewCheckpoints_SelectedIndexChanged(object sender, EventArgs e)
        {
            buttonEdit.Enabled = listViewCheckpoints.SelectedItems.Count == 1;
            try
            {
                button3.Enabled = listViewCheckpoints.SelectedItems.Count > 0 && _database.GetDataSourceInformation().DatabaseVersion > 36;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, DiaText.ERROR, MessageBoxButtons.YesNo, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Applies the same rules as the side buttons, checked again each time the menu opens; New
        /// is always available.
        /// </summary>
        private void contextMenuStrip1_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            newToolStripMenuItem.Enabled = true;
            editToolStripMenuItem.Enabled = listViewCheckpoints.SelectedItems.Count == 1;
            try
            {
                deleteToolStripMenuItem.Enabled = listViewCheckpoints.SelectedItems.Count > 0 && _database.GetDataSourceInformation().DatabaseVersion > 36;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, DiaText.ERROR, MessageBoxButtons.YesNo, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Delete, Enter and Insert with no modifier keys map to the same actions as the menu,
        /// matching its shortcut texts. Delete here calls DeleteCheckpoints directly without the
        /// version check that enables the button.
        /// </summary>
        private void listViewCheckpoints_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete && e.Modifiers == Keys.None)
            {
                DeleteCheckpoints();
            }

            if (e.KeyCode == Keys.Return && e.Modifiers == Keys.None)
            {
                EditCheckPoint();
            }

            if (e.KeyCode == Keys.Insert && e.Modifiers == Keys.None)
            {
                NewCheckpoint();
            }
        }

        /// <summary>
        /// A click on the current sort column reverses the order; a click on another column
        /// installs a new comparer for it. The cast below relies on every sorter being a
        /// NaturalListComparer, which holds for all the sorters set in this class.
        /// </summary>
        private void listViewCheckpoints_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            if (listViewCheckpoints.ListViewItemSorter == null)
            {
                listViewCheckpoints.ListViewItemSorter = new NaturalListComparer(e.Column);
                listViewCheckpoints.Sort();
            }
            else
            {
                if (((NaturalListComparer)listViewCheckpoints.ListViewItemSorter).Column == e.Column)
                {
                    // Any state other than Ascending, including None, becomes Ascending.
                    if (listViewCheckpoints.Sorting == SortOrder.Ascending)
                    {
                        listViewCheckpoints.Sorting = SortOrder.Descending;
                    }
                    else
                    {
                        listViewCheckpoints.Sorting = SortOrder.Ascending;
                    }

                    listViewCheckpoints.Sort();
                }
                else
                {
                    // Switching column keeps the current Sorting direction, so the new column
                    // sorts in whatever direction was last active.
                    listViewCheckpoints.ListViewItemSorter = new NaturalListComparer(e.Column);
                    listViewCheckpoints.Sort();
                }
            }
        }
        #endregion

    }
}
