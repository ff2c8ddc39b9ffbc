/*
 * Backs a two-pane editor for patrol paths: the left list shows every path from the GTDatabase
 * with its alert time, checkpoint count and total walking time in each direction, and the right
 * list shows the ordered checkpoints of the one selected path. Selecting a path reloads its
 * checkpoints, and every edit (new, edit, add, delete, move) first writes to the database and then
 * rebuilds the affected rows. Times are computed by handing temporary ListViewItem lists to
 * EditTourDlg.RefreshDistances, once in stored order with the path's direct times and once
 * reversed with its reverse times. Both lists use their Tag to carry the GTPath or GTCheckpoint
 * object behind each row.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Collections.Specialized;

using RALLARIO.Winform.Configuration;
using RALLARIO.Winform.Translations;

using SelriVex.Dialogs;

using VallaFen.Core;
using VallaFen.Utils;
using ITranslatable = RALLARIO.Winform.Translations.ITranslatable;
using TranslatableAttribute = RALLARIO.Winform.Translations.TranslatableAttribute;
using TranslationManager = RALLARIO.Winform.Translations.TranslationManager;
using DiaText = RALLARIO.Winform.Translations.DiaText;

using SelriVex.GT.Database;

namespace SelriVex.GT.Controls
{
    public partial class PathControl : UserControl, IGTControl, ITranslatable
    {
        /// <summary>
        /// Set only by the two-argument constructor; with the one-argument constructor it stays
        /// null, so the data methods here need the other constructor.
        /// </summary>
        private GTDatabase _database;
        /// <summary>
        /// Passed to ExtendedMessageBox as the owner window of the "path still in use" notice.
        /// </summary>
        private Form _owner;

        #region Strings
        #region TranslatableStrings
        /// <summary>
        /// Literal defaults for the user-visible texts; LoadStrings hands this control to
        /// TranslationManager on construction and on every language change.
        /// </summary>
        [TranslatableAttribute]
        static string rsPathsMenuButtonName = "Trasy";

        [TranslatableAttribute]
        static string rsPathControlCaption = "Definice obchůzkových tras";

        /// <summary>
        /// {0} is filled with the number of selected paths.
        /// </summary>
        [TranslatableAttribute]
        static string rsReallyDeleteSectedPaths = "Opravdu si přejete odstranit vybrané trasy obchůzek ({0})?";

        /// <summary>
        /// {0} is the path name; DeleteSelectedPaths appends one line per blocking tour number.
        /// </summary>
        [TranslatableAttribute]
        static string rsCannotDeletePath_UsedInCurrentlyRunningTours = "Trasu \"{0}\" nelze smazat. Je použita v definici právě probíhajících obchůzek:";

        /// <summary>
        /// {0} is filled with the number of selected checkpoints.
        /// </summary>
        [TranslatableAttribute]
        static string rsReallyWantToDeleteSelectedCheckpoints = "Opravdu si přejete odebrat vybrané kontrolní body ({0})?";
        #endregion
        #endregion

        /// <summary>
        /// Builds the designer controls before loading strings, so translated texts have their
        /// controls in place.
        /// </summary>
        public PathControl(Form owner)
        {
            this.InitializeComponent();

            _owner = owner;

            LoadStrings();
            // The handler keeps this control's strings in step with the active language for as
            // long as the manager holds the subscription.
            RALLARIO.Winform.Translations.TranslationManager.Manager.ActiveLanguageChanged += Manager_ActiveLanguageChanged;
        }

        private void Manager_ActiveLanguageChanged(object sender, EventArgs e)
        {
            LoadStrings();
        }

        /// <summary>
        /// Runs the owner-only constructor first, so controls and strings exist before the database
        /// is attached.
        /// </summary>
        public PathControl(GTDatabase database, Form owner) : this(owner)
        {
            _database = database;
        }

        public NameValueCollection GetNames()
        {
            return TranslationManager.GetNames(this);
        }

        public void LoadStrings()
        {
            TranslationManager.LoadStrings(this);
        }

        public string GetButtonText()
        {
            return rsPathsMenuButtonName;
        }

        /// <summary>
        /// Tag points back to this control, so whoever hosts the button can find the control it
        /// opens. The toolbar image is cloned so each returned button gets its own Bitmap rather
        /// than the shared resource instance; charset 0xee matches the 238 used by the designer
        /// labels.
        /// </summary>
        public Button GetButton()
        {
            return new Button
                        {
                            Text = rsPathsMenuButtonName,
                            Tag = this,
                            TextAlign = ContentAlignment.BottomCenter,
                            Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0xee),
                            UseVisualStyleBackColor = true,
                            Image = Properties.Resources.GT_ToolBarIcon_Path.Clone() as Bitmap,
                            TextImageRelation = TextImageRelation.ImageAboveText
                        };
        }

        public string GetCaption()
        {
            return rsPathControlCaption;
        }

        /// <summary>
        /// Rebuilds the whole path list from the database. The checkpoint list is emptied first
        /// because no path is selected after the reload.
        /// </summary>
        public void RefreshData()
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;

                listViewCheckpoints.Items.Clear();

                listViewPaths.BeginUpdate();
                listViewPaths.Items.Clear();

                // The false argument is passed through unchanged to GetPaths.
                List<GTPath> paths = _database.GetPaths(false);
                List<ListViewItem> items = new List<ListViewItem>();

                foreach (GTPath path in paths)
                {
                    ListViewItem item = new ListViewItem(path.Name);

                    // Pads each row to the five path columns so UpdatePathListViewItem can write
                    // SubItems[1] to [4] without an index error.
                    while (item.SubItems.Count < listViewPaths.Columns.Count)
                        item.SubItems.Add(string.Empty);

                    item.Tag = path;

                    UpdatePathListViewItem(item);

                    items.Add(item);
                }

                // Rows are collected and added in one AddRange inside BeginUpdate, so the list
                // redraws once; EndUpdate in finally runs even when loading fails.
                listViewPaths.Items.AddRange(items.ToArray());
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, DiaText.ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                listViewPaths.EndUpdate();

                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Recomputes one path row from its Tag: name, alert time, checkpoint count and the direct
        /// and reverse totals. Exceptions are rethrown to the caller, whose own handler shows them.
        /// </summary>
        public void UpdatePathListViewItem(ListViewItem item)
        {
            try
            {
                GTPath path = item.Tag as GTPath;

                item.SubItems[0].Text = path.Name;
                item.SubItems[1].Text = GTDistance.GetTimeString(path.StartAlert);

                List<GTCheckpoint> checkpoints = _database.GetCheckpoints(path);

                item.SubItems[2].Text = checkpoints.Count.ToString();

                List<ListViewItem> directItems = new List<ListViewItem>();
                List<ListViewItem> reverseItems = new List<ListViewItem>(); 

                // Each temporary item has three cells (name plus two blanks), the shape
                // EditTourDlg.RefreshDistances writes into. Inserting at position 0 builds
                // reverseItems in opposite order: checkpoints A, B, C give direct A, B, C and
                // reverse C, B, A.
                foreach (GTCheckpoint checkpoint in checkpoints)
                {
                    ListViewItem clistViewItem = new ListViewItem(checkpoint.Name);
                    clistViewItem.Tag = checkpoint;
                    clistViewItem.SubItems.Add(string.Empty);
                    clistViewItem.SubItems.Add(string.Empty);

                    directItems.Add(clistViewItem);
                    // The reverse list holds the same item objects as the direct list, so the
                    // second RefreshDistances call overwrites the direct results; only the
                    // returned durations are used here, not the cells.
                    reverseItems.Insert(0, clistViewItem);
                }

                // A result of -1 or below is treated as "no total"; the cell then shows "-" and
                // the row turns pink.
                int directDuration = EditTourDlg.RefreshDistances(_database, path.TimeDirect, directItems);

                if (directDuration > -1)
                {
                    item.SubItems[3].Text = GTDistance.GetTimeString(directDuration);
                    // Background is reset to the window colour only here, from the direct result;
                    // the reverse check below can only turn it pink. Example: direct 600, reverse
                    // -1 gives a normal row first, then pink.
                    item.BackColor = SystemColors.Window;
                }
                else
                {
                    item.SubItems[3].Text = "-";
                    item.BackColor = Color.LightPink;
                }

                int reverseDuration = EditTourDlg.RefreshDistances(_database, path.TimeReverse, reverseItems);

                if (reverseDuration > -1)
                {
                    item.SubItems[4].Text = GTDistance.GetTimeString(reverseDuration);
                }
                else
                {
                    item.SubItems[4].Text = "-";
                    item.BackColor = Color.LightPink;
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Restores splitter position and both list layouts from the configuration section named
        /// after this control.
        /// </summary>
        public void ReadVisualSetting()
        {
            ConfigurationXml.LoadConfiguration(this, this.Name, splitContainer1);
            ConfigurationXml.LoadConfiguration(this, this.Name, listViewPaths);
            ConfigurationXml.LoadConfiguration(this, this.Name, listViewCheckpoints);
        }

        /// <summary>
        /// Collects the same three controls into one collection and stores it under this control's
        /// name, the section ReadVisualSetting reads from.
        /// </summary>
        public void WriteVisualSetting()
        {
            NameValueCollection nameValueCollection = new NameValueCollection();

            nameValueCollection = ConfigurationXml.AppendConfiguration(nameValueCollection, splitContainer1);
            nameValueCollection = ConfigurationXml.AppendConfiguration(nameValueCollection, listViewPaths);
            nameValueCollection = ConfigurationXml.AppendConfiguration(nameValueCollection, listViewCheckpoints);

            ConfigurationXml.SetSection(this, this.Name, nameValueCollection);
        }

        private void NewPath()
        {
            // A null result means the dialog produced no path and nothing is saved.
            GTPath path = EditPathDlg.New(_database);

            if (path != null)
            {
                try
                {
                    Cursor.Current = Cursors.WaitCursor;

                    // Saved before the row is built, so UpdatePathListViewItem queries checkpoints
                    // for a path the database already holds.
                    _database.Save(path);

                    ListViewItem item = new ListViewItem(path.Name);
                    item.Tag = path;

                    while (item.SubItems.Count < listViewPaths.Columns.Count)
                        item.SubItems.Add(string.Empty);

                    UpdatePathListViewItem(item);

                    listViewPaths.Items.Add(item);

                    // Clearing and then selecting the new row makes it the single selection, which
                    // raises SelectedIndexChanged and so reloads the (empty) checkpoint pane and
                    // button states.
                    listViewPaths.SelectedItems.Clear();
                    item.Selected = true;

                    listViewPaths.EnsureVisible(item.Index);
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
        /// Acts only with exactly one path selected; the dialog edits the GTPath object in place
        /// and returns true when it should be saved.
        /// </summary>
        private void EditPath()
        {
            if (listViewPaths.SelectedItems.Count == 1)
            {
                ListViewItem item = listViewPaths.SelectedItems[0];

                GTPath path = item.Tag as GTPath;

                if (EditPathDlg.Edit(_database, path))
                {
                    try
                    {
                        Cursor.Current = Cursors.WaitCursor;

                        _database.Save(path);

                        UpdatePathListViewItem(item);

                        // The dialog may change the path's direct or reverse times, which feed the
                        // per-checkpoint times, so the checkpoint pane is recomputed as well as
                        // the path row.
                        RefreshDistances();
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
        /// Adds checkpoints chosen in SelectCheckpointDlg to the one selected path. With no
        /// checkpoint selected they are appended; otherwise they go in before the first selected
        /// one, keeping dialog order because the index moves on after each insert. Example: A, B, C
        /// with B selected (index 1), adding X and Y gives A, X, Y, B, C.
        /// </summary>
        private void AddCheckpoints()
        {
            if (listViewPaths.SelectedItems.Count == 1)
            {
                ListViewItem listItem = listViewPaths.SelectedItems[0];
                GTPath path = listItem.Tag as GTPath;

                List<GTCheckpoint> list = SelectCheckpointDlg.Select(_database);

                if (list.Count > 0)
                {
                    try
                    {
                        Cursor.Current = Cursors.WaitCursor;

                        int index = -1;

                        if (listViewCheckpoints.SelectedItems.Count > 0)
                            index = listViewCheckpoints.Items.IndexOf(listViewCheckpoints.SelectedItems[0]);

                        List<ListViewItem> items = new List<ListViewItem>();

                        foreach (GTCheckpoint checkpoint in list)
                        {
                            ListViewItem item = new ListViewItem(checkpoint.Name);

                            // Padded to the five checkpoint columns because RefreshDistances
                            // writes SubItems[3] and [4] of each row.
                            while (item.SubItems.Count < listViewCheckpoints.Columns.Count)
                                item.SubItems.Add(string.Empty);

                            item.Tag = checkpoint;

                            items.Add(listItem);

                            if (index == -1)
                            {
                                listViewCheckpoints.Items.Add(item);
                            }
                            else
                            {
                                listViewCheckpoints.Items.Insert(index, item);
                                index++;
                            }
                        }

                        // The list view order after insertion is the order written to the
                        // database; SaveCheckpoints receives the full sequence for the path.
                        List<GTCheckpoint> checkpoints = new List<GTCheckpoint>();

                        foreach (ListViewItem item in listViewCheckpoints.Items)
                            checkpoints.Add(item.Tag as GTCheckpoint);

                        _database.SaveCheckpoints(path, checkpoints);

                        this.RefreshDistances();

                        // Clears the checkpoint selection, then refreshes the path row so its
                        // count and totals match the saved list.
                        listViewCheckpoints.SelectedItems.Clear();
                        UpdatePathListViewItem(listViewPaths.SelectedItems[0]);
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
        /// Recomputes the time columns of the checkpoint pane for the selected path, or empties the
        /// pane when zero or several paths are selected. The direct pass writes straight into the
        /// visible rows (columns 1 and 2); the reverse pass works on clones so the direct values
        /// are left intact.
        /// </summary>
        private void RefreshDistances()
        {
            if (listViewPaths.SelectedItems.Count == 1)
            {
                try
                {
                    Cursor.Current = Cursors.WaitCursor;

                    GTPath path = listViewPaths.SelectedItems[0].Tag as GTPath;

                    List<ListViewItem> directItems = new List<ListViewItem>();
                    List<ListViewItem> reverseItems = new List<ListViewItem>();
                        
                    foreach (ListViewItem item in listViewCheckpoints.Items)
                    {
                        directItems.Add(item);
                        // Cloned rows inserted at the front form the reverse order, so the reverse
                        // pass can write into its own copies.
                        reverseItems.Insert(0, item.Clone() as ListViewItem);
                    }

                    EditTourDlg.RefreshDistances(_database, path.TimeDirect, directItems);
                    EditTourDlg.RefreshDistances(_database, path.TimeReverse, reverseItems);

                    // Copies the reverse results back to visible row j from reverse position
                    // N-1-j, which is the clone of row j. Example with N = 4: row 0 reads
                    // reverseItems[3], row 3 reads reverseItems[0]; cells 1 and 2 of the clone
                    // land in columns 3 and 4.
                    for (int j = 0; j < listViewCheckpoints.Items.Count; j++)
                    {
                        listViewCheckpoints.Items[j].SubItems[3].Text = reverseItems[listViewCheckpoints.Items.Count - 1 - j].SubItems[1].Text;
                        listViewCheckpoints.Items[j].SubItems[4].Text = reverseItems[listViewCheckpoints.Items.Count - 1 - j].SubItems[2].Text;

                        // A "-" in the reverse-transition column marks the row pink; rows are not
                        // reset to a normal colour here, which the full reload in
                        // RefreshCheckPoints does by creating new items.
                        if (listViewCheckpoints.Items[j].SubItems[3].Text == "-")
                            listViewCheckpoints.Items[j].BackColor = Color.LightPink;
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, DiaText.ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                finally
                {
                    Cursor.Current = Cursors.Default;
                    listViewCheckpoints.EndUpdate();
                }
            }
            else
            {
                listViewCheckpoints.Items.Clear();
            }
        }

        /// <summary>
        /// Reloads the checkpoint rows of the single selected path from the database, pads them to
        /// five columns and fills in the times. With zero or several paths selected the pane is
        /// just emptied.
        /// </summary>
        private void RefreshCheckPoints()
        {
            if (listViewPaths.SelectedItems.Count == 1)
            {
                try
                {
                    Cursor.Current = Cursors.WaitCursor;

                    listViewCheckpoints.BeginUpdate();
                    listViewCheckpoints.Items.Clear();

                    GTPath path = listViewPaths.SelectedItems[0].Tag as GTPath;
                    List<GTCheckpoint> checkpoints = _database.GetCheckpoints(path);

                    List<ListViewItem> items = new List<ListViewItem>();

                    for (int j = 0; j < checkpoints.Count; j++)
                    {
                        GTCheckpoint checkpoint = checkpoints[j];

                        ListViewItem item = new ListViewItem(checkpoint.Name);

                        item.Tag = checkpoint;

                        while (item.SubItems.Count < listViewCheckpoints.Columns.Count)
                            item.SubItems.Add(string.Empty);

                        items.Add(item);
                    }

                    listViewCheckpoints.Items.AddRange(items.ToArray());

                    RefreshDistances();
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, DiaText.ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                finally
                {
                    Cursor.Current = Cursors.Default;
                    listViewCheckpoints.EndUpdate();
                }
            }
            else
            {
                listViewCheckpoints.Items.Clear();
            }

            // Called in every case so the add, remove and move buttons match the reloaded, now
            // unselected, list.
            listViewCheckpoints_SelectedIndexChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// Needs at least one checkpoint selected and exactly one path. After confirmation the
        /// unselected checkpoints, in their current order, are saved as the whole list, so the
        /// selected ones drop out of the path.
        /// </summary>
        private void DeleteCheckpoints()
        {
            if (listViewCheckpoints.SelectedItems.Count > 0 && listViewPaths.SelectedItems.Count == 1)
            {
                if (MessageBox.Show(string.Format(rsReallyWantToDeleteSelectedCheckpoints, this.listViewCheckpoints.SelectedItems.Count), DiaText.QUESTION, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    try
                    {
                        Cursor.Current = Cursors.WaitCursor;

                        GTPath path = listViewPaths.SelectedItems[0].Tag as GTPath;

                        List<GTCheckpoint> checkpoints = new List<GTCheckpoint>();

                        foreach (ListViewItem item in listViewCheckpoints.Items)
                        {
                            if (!item.Selected)
                                checkpoints.Add(item.Tag as GTCheckpoint);
                        }

                        this._database.SaveCheckpoints(path, checkpoints);

                        // Reloads from the database rather than removing rows locally, so the pane
                        // shows what was actually stored; the path row is updated afterwards for
                        // the new count and totals.
                        RefreshCheckPoints();

                        UpdatePathListViewItem(listViewPaths.SelectedItems[0]);
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message, DiaText.ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    finally
                    {
                        Cursor.Current = Cursors.Default;
                        listViewCheckpoints.EndUpdate();
                    }
                }                
            }
        }

        /// <summary>
        /// Moves each selected checkpoint one place up, walking the selection from the top. The
        /// loop stops at the first selected row already at index 0, so a selection that touches the
        /// top moves nothing. Example: rows 2 and 3 selected become rows 1 and 2.
        /// </summary>
        private void MoveCheckpointsUp()
        {
            if (listViewCheckpoints.SelectedItems.Count > 0 && listViewPaths.SelectedItems.Count == 1)
            {
                try
                {
                    Cursor.Current = Cursors.WaitCursor;

                    foreach (ListViewItem item in listViewCheckpoints.SelectedItems)
                    {
                        if (item.Index <= 0)
                            break;

                        int index = item.Index;

                        listViewCheckpoints.Items.Remove(item);
                        listViewCheckpoints.Items.Insert(index - 1, item);
                    }

                    // The new on-screen order is saved as the full checkpoint sequence, then times
                    // and the path row are recomputed for it.
                    List<GTCheckpoint> checkpoints = new List<GTCheckpoint>();

                    foreach (ListViewItem item in listViewCheckpoints.Items)
                        checkpoints.Add(item.Tag as GTCheckpoint);

                    this._database.SaveCheckpoints(listViewPaths.SelectedItems[0].Tag as GTPath, checkpoints);

                    RefreshDistances();
                    UpdatePathListViewItem(listViewPaths.SelectedItems[0]);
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
        /// Mirror of MoveCheckpointsUp: the selection is walked from its last row so the lower item
        /// moves first and frees the place for the one above it. Example with four rows, rows 1 and
        /// 2 selected: row 2 goes to 3, then row 1 goes to 2. A selected last row stops the loop at
        /// once.
        /// </summary>
        private void MoveCheckpointsDown()
        {
            if (listViewCheckpoints.SelectedItems.Count > 0 && listViewPaths.SelectedItems.Count == 1)
            {
                try
                {
                    Cursor.Current = Cursors.WaitCursor;

                    for (int j = listViewCheckpoints.SelectedItems.Count - 1; j > -1; j--)
                    {
                        ListViewItem item = listViewCheckpoints.SelectedItems[j];

                        if (item.Index >= listViewCheckpoints.Items.Count - 1)
                            break;

                        int index = item.Index;

                        listViewCheckpoints.Items.Remove(item);
                        listViewCheckpoints.Items.Insert(index + 1, item);
                    }

                    List<GTCheckpoint> checkpoints = new List<GTCheckpoint>();

                    foreach (ListViewItem item in listViewCheckpoints.Items)
                        checkpoints.Add(item.Tag as GTCheckpoint);

                    this._database.SaveCheckpoints(listViewPaths.SelectedItems[0].Tag as GTPath, checkpoints);

                    RefreshDistances();
                    UpdatePathListViewItem(listViewPaths.SelectedItems[0]);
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
        /// Deletes the selected paths after one confirmation. Each path is first passed to
        /// _database.Delete; a non-empty result lists tours that still use it, and that path is
        /// reported and skipped. Paths with an empty result are queued, and only after every path
        /// has been checked is Delete called again for each queued one and its row removed.
        /// </summary>
        private void DeleteSelectedPaths()
        {
            if (listViewPaths.SelectedItems.Count > 0)
            {
                if (MessageBox.Show(string.Format(rsReallyDeleteSectedPaths, this.listViewPaths.SelectedItems.Count), RALLARIO.Winform.Translations.DiaText.QUESTION, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    try
                    {
                        List<ListViewItem> listViewItems = new List<ListViewItem>();

                        // Copies the selection into a separate list so the set being processed
                        // stays fixed while rows are later removed.
                        for (int j = 0; j < listViewPaths.SelectedItems.Count; j++)
                        {
                            listViewItems.Add(listViewPaths.SelectedItems[j]);
                        }

                        List<ListViewItem> toDelete = new List<ListViewItem>();

                        foreach (ListViewItem item in listViewItems)
                        {
                            Cursor.Current = Cursors.WaitCursor;

                            GTPath path = (GTPath)item.Tag;

                            Dictionary<int, int> dictionary = this._database.Delete(path);

                            if (dictionary.Count > 0)
                            {
                                string message = string.Format(rsCannotDeletePath_UsedInCurrentlyRunningTours + "\r\n", path.Name);

                                foreach (KeyValuePair<int, int> keyValuePair in dictionary)
                                {
                                    // Each dictionary key is shown as an eight-digit tour number,
                                    // for example 42 becomes "#00000042".
                                    message += "- #" + keyValuePair.Key.ToString("00000000") + "\r\n";
                                }

                                Cursor.Current = Cursors.Default;

                                // OK moves on to the next selected path; any other answer returns
                                // at once, before the queued paths are deleted or removed from the
                                // list.
                                if (ExtendedMessageBox.Show(message, DiaText.INFORMATION, MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button2, true, false, true, _owner) != DialogResult.OK)
                                    return;
                            }
                            else
                                toDelete.Add(item);
                        }

                        Cursor.Current = Cursors.WaitCursor;

                        // Takes the first queued row each time and removes it from both the
                        // database and the list until the queue is empty.
                        while (toDelete.Count > 0)
                        {
                            ListViewItem item = toDelete[0];

                            this._database.Delete((GTPath) item.Tag);
                            this.listViewPaths.Items.Remove(item);
                            toDelete.Remove(item);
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

        #region ControlEvents
        private void buttonNew_Click(object sender, EventArgs e)
        {
            NewPath();
        }

        private void buttonEdit_Click(object sender, EventArgs e)
        {
            EditPath();
        }

        private void listViewPaths_DoubleClick(object sender, EventArgs e)
        {
            EditPath();
        }

        private void button4_Click(object sender, EventArgs e)
        {
            AddCheckpoints();
        }

        /// <summary>
        /// Edit needs exactly one path. Delete needs a selection and a database reporting version
        /// above 36; that lookup runs on every selection change and its errors are shown but leave
        /// the button state unchanged.
        /// </summary>
        private void listViewPaths_SelectedIndexChanged(object sender, EventArgs e)
        {
            buttonEdit.Enabled = listViewPaths.SelectedItems.Count == 1;

            try
            {
                button3.Enabled = listViewPaths.SelectedItems.Count > 0 && _database.GetDataSourceInformation().DatabaseVersion > 36;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, DiaText.ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            // Reloading checkpoints here is what keeps the right pane in step with the path
            // selection.
            RefreshCheckPoints();
        }

        private void button1_Click(object sender, EventArgs e)
        {
            DeleteCheckpoints();
        }

        private void buttonCheckpointsUp_Click(object sender, EventArgs e)
        {
            MoveCheckpointsUp();
        }

        private void buttonCheckpointsDown_Click(object sender, EventArgs e)
        {
            MoveCheckpointsDown();
        }

        private void button3_Click(object sender, EventArgs e)
        {
            DeleteSelectedPaths();
        }

        /// <summary>
        /// Sets the path menu items with the same rules as the edit and delete buttons, just before
        /// the menu appears.
        /// </summary>
        private void contextMenuStripPaths_Opening(object sender, CancelEventArgs e)
        {
            editToolStripMenuItem.Enabled = listViewPaths.SelectedItems.Count == 1;
            try
            {
                deleteToolStripMenuItem.Enabled = listViewPaths.SelectedItems.Count > 0 && _database.GetDataSourceInformation().DatabaseVersion > 36;
            }
            catch(Exception ex)
            {
                MessageBox.Show(ex.Message, DiaText.ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Add is tied to having one path selected; remove, up and down all follow whether any
        /// checkpoint is selected.
        /// </summary>
        private void listViewCheckpoints_SelectedIndexChanged(object sender, EventArgs e)
        {
            button4.Enabled = listViewPaths.SelectedItems.Count == 1;
            button1.Enabled = listViewCheckpoints.SelectedItems.Count > 0;

            buttonCheckpointsUp.Enabled = button1.Enabled;
            buttonCheckpointsDown.Enabled = button1.Enabled;
        }

        /// <summary>
        /// Same rules as listViewCheckpoints_SelectedIndexChanged, applied to the context menu as
        /// it opens.
        /// </summary>
        private void contextMenuStripCheckpoints_Opening(object sender, CancelEventArgs e)
        {
            addToolStripMenuItem.Enabled = listViewPaths.SelectedItems.Count == 1;
            removeToolStripMenuItem.Enabled = listViewCheckpoints.SelectedItems.Count > 0;

            upToolStripMenuItem.Enabled = removeToolStripMenuItem.Enabled;
            downToolStripMenuItem.Enabled = removeToolStripMenuItem.Enabled;
        }

        /// <summary>
        /// Keyboard equivalents of the path menu: Delete, Enter and Insert act only with no
        /// modifier held, matching the shortcut texts shown in the menu.
        /// </summary>
        private void listViewPaths_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete && e.Modifiers == Keys.None)
                DeleteSelectedPaths();

            if (e.KeyCode == Keys.Enter && e.Modifiers == Keys.None)
                    EditPath();

            if (e.KeyCode == Keys.Insert && e.Modifiers == Keys.None)
                    NewPath();
        }

        /// <summary>
        /// Delete and Insert work without modifiers; reordering needs Ctrl held with Up or Down, so
        /// plain arrow keys still move the list cursor.
        /// </summary>
        private void listViewCheckpoints_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete && e.Modifiers == Keys.None)
                DeleteCheckpoints();

            if (e.KeyCode == Keys.Insert && e.Modifiers == Keys.None)
                AddCheckpoints();

            if (e.KeyCode == Keys.Up && e.Modifiers == Keys.Control)
                MoveCheckpointsUp();

            if (e.KeyCode == Keys.Down && e.Modifiers == Keys.Control)
                MoveCheckpointsDown();
        }


        #endregion

    }
}
