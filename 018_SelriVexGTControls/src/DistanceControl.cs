/*
 * Shows transition times between pairs of checkpoints, read from a GTDatabase, as rows in a
 * details ListView. Each row's Tag holds its GTDistance, and its two checkpoint cells carry the
 * matching GTCheckpoint as sub-item Tags. RefreshData rebuilds the whole list. NewDistance,
 * EditDistance and DeleteDistance each save or delete through the database first and then patch
 * only the affected rows. The buttons, the context menu, double-click and the Insert, Enter and
 * Delete keys all lead to these three methods. They read _database, which only the three-argument
 * constructor sets, so that constructor has to be used before data is loaded.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using RALLARIO.Winform.Configuration;
using RALLARIO.Winform.Utils;
using RALLARIO.Winform.Translations;
using SelriVex.GT.Database;
using VallaFen.Core;

namespace SelriVex.GT.Controls
{
    public partial class DistanceControl : UserControl, IGTControl, RALLARIO.Winform.Translations.ITranslatable
    {
        /// <summary>
        /// The [Translatable] attribute marks these static strings for TranslationManager, which
        /// LoadStrings invokes; being static, they are shared by every instance of the control.
        /// </summary>
        [Translatable]
        private static string rsDistanceMenuButtonName = @"Časy";
        [Translatable]
        private static string rsDistanceControlCaption = @"Definice časů přechodu";
        /// <summary>
        /// The {0} placeholder receives the number of selected rows when DeleteDistance asks for
        /// confirmation.
        /// </summary>
        [Translatable]
        private static string rsReallyDeleteSectedDistances = @"Opravdu si přejete odstranit vybrané časy přechodu ({0})?";
        /// <summary>
        /// {0} and {1} receive the from and to cell texts of the row; DeleteDistance appends one "-
        /// name" line for each referencing entry the database returns.
        /// </summary>
        [Translatable]
        private static string rsCannotDeleteDistance_UsedInPathDefinitions = @"Nelze odstranit definici času přechodu z bodu ""{0}"" do bodu ""{1}"", je použita v definici následujících tras obchůzek:";

        /// <summary>
        /// Stays null unless the constructor taking a database was used; RefreshData, the edit
        /// methods and the selection handlers all read it.
        /// </summary>
        private GTDatabase _database;
        private int _idPersonLog;
        /// <summary>
        /// Passed to ExtendedMessageBox as the owner window when a deletion is blocked.
        /// </summary>
        private Form _owner;

        /// <summary>
        /// Konstruktor, který nastaví vlastníka a načte řetězce
        /// </summary>
        public DistanceControl(Form owner)
        {
            // Creates the controls declared in the designer part, so the list, buttons and menu
            // exist before strings are loaded or any handler runs.
            InitializeComponent();
            _owner = owner;
            LoadStrings();
            // The handler calls LoadStrings again, so the static texts are refreshed on every
            // change of active language.
            TranslationManager.Manager.ActiveLanguageChanged += new EventHandler(Manager_ActiveLanguageChanged);
        }

        /// <summary>
        /// Změní se jazyk
        /// </summary>
        private void Manager_ActiveLanguageChanged(object sender, EventArgs e)
        {
            LoadStrings();
        }

        /// <summary>
        /// Chains to the owner-only constructor first, so designer setup, string loading and the
        /// language subscription all happen before the database and person id are stored.
        /// </summary>
        public DistanceControl(GTDatabase database, int idPersonLog, Form owner)
            : this(owner)
        {
            _database = database;
            _idPersonLog = idPersonLog;
        }

        #region IGTControl
        // Získej jména použitých komponent
        public System.Collections.Specialized.NameValueCollection GetNames()
        {
            // Delegates entirely to TranslationManager, passing this control as the object whose
            // names are collected.
            return TranslationManager.GetNames(this);
        }

        // Načti řetězce pro komponenty jenž obsahuje
        public void LoadStrings()
        {
            // Prostředky
            TranslationManager.LoadStrings(this);
        }

        // Získej text na tlačítku v ToolBare
        public string GetButtonText()
        {
            // Returns the current value of the static translatable string, so the text follows the
            // last LoadStrings call.
            return rsDistanceMenuButtonName;
        }

        // Získej tlačítko v ToolBare
        public Button GetButton()
        {
            // A new Button is built on each call, with the text that is current at that moment.
            Button b = new Button();

            // 
            // bDistance
            // 
            b.Text = rsDistanceMenuButtonName;
            // The Tag links the toolbar button back to this control instance.
            b.Tag = this;
            b.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            b.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            b.UseVisualStyleBackColor = true;
            // Clone gives each button its own Bitmap copy of the resource image.
            b.Image = global::SelriVex.GT.Controls.Properties.Resources.GT_ToolBarIcon_Distance.Clone() as System.Drawing.Bitmap;
            b.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;

            return b;
        }

        // Získej text na záhlaví
        public string GetCaption()
        {
            // Like GetButtonText, reflects whatever translation was last loaded into the static
            // string.
            return rsDistanceControlCaption;
        }

        // Obnov data
        public void RefreshData()
        {
            // Rebuilds the list from scratch: it clears all rows, reads every checkpoint and
            // distance, and adds one row per distance in a single AddRange call.
            try
            {
                Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                // BeginUpdate suspends repainting while rows are cleared and added; the finally
                // block always calls EndUpdate and restores the cursor.
                listViewDistances.BeginUpdate();
                listViewDistances.Items.Clear();

                // The natural comparer on column 0 is installed only on the first refresh; later
                // refreshes keep whatever column the user chose through ColumnClick.
                if (listViewDistances.ListViewItemSorter == null)
                {
                    listViewDistances.ListViewItemSorter = new RALLARIO.Winform.Utils.NaturalListComparer(0);
                }
                listViewDistances.Sort();

                // Načti kontroly
                List<GTCheckpoint> checkpoints = _database.GetCheckpoints(false);

                // Načti časy přechodu
                List<GTDistance> distances = _database.GetDistances();
                // Rows are collected in a list and added together instead of one Items.Add per
                // distance.
                List<ListViewItem> items = new List<ListViewItem>();
                // For each distance, the checkpoint list is scanned linearly for both ends,
                // stopping as soon as both are found. If Id_CheckpointFrom equals Id_CheckpointTo,
                // the same checkpoint fills both ends on one pass and the loop breaks at once.
                foreach (GTDistance distance in distances)
                {
                    GTCheckpoint cpFrom = null;
                    GTCheckpoint cpTo = null;

                    // Najdi odpovídající popisy
                    foreach (GTCheckpoint checkpoint in checkpoints)
                    {
                        if (checkpoint.Id == distance.Id_CheckpointFrom)
                            cpFrom = checkpoint;

                        if (checkpoint.Id == distance.Id_CheckpointTo)
                            cpTo = checkpoint;

                        if (cpTo != null && cpFrom != null)
                            break;
                    }

                    // The constructor text becomes SubItems[0] and the next Add creates
                    // SubItems[1], both defaulting to rsNotFound. An end whose id matches no
                    // checkpoint keeps that text and gets no Tag.
                    ListViewItem li = new ListViewItem(GeneralTexts.rsNotFound);
                    li.SubItems.Add(GeneralTexts.rsNotFound);
                    if (cpFrom != null)
                    {
                        li.SubItems[0].Text = cpFrom.Name;
                        li.SubItems[0].Tag = cpFrom;
                    }
                    if (cpTo != null)
                    {
                        li.SubItems[1].Text = cpTo.Name;
                        li.SubItems[1].Tag = cpTo;
                    }

                    // Column order is from, to, time, tolerance, name (indexes 0 to 4);
                    // EditDistance writes back by these same indexes.
                    li.SubItems.Add(distance.GetTimeString());
                    li.SubItems.Add(distance.GetToleranceString());
                    li.SubItems.Add(distance.Name);
                    li.Tag = distance;

                    items.Add(li);
                }

                // Vlož na záložku
                listViewDistances.Items.AddRange(items.ToArray());
            }
            catch (Exception ex)
            {
                // Any failure, including a null _database, is reported in an error box; rows added
                // before the failure stay in the list.
                MessageBox.Show(ex.Message, DiaText.ERROR, MessageBoxButtons.OK,
                    MessageBoxIcon.Hand);
            }
            finally
            {
                listViewDistances.EndUpdate();
                Cursor.Current = System.Windows.Forms.Cursors.Default;
            }
        }

        // Načti uloženou konfiguraci
        public void ReadVisualSetting()
        {
            // The stored layout is keyed by this.Name, which the designer sets to
            // "DistanceControl".
            ConfigurationXml.LoadConfiguration(this, this.Name, listViewDistances);
        }

        // Ulož konfiguraci
        public void WriteVisualSetting()
        {
            // Ulož konfiguraci
            System.Collections.Specialized.NameValueCollection configuration = new System.Collections.Specialized.NameValueCollection();
            // The list's visual settings are appended to a fresh collection, which is then stored
            // under the same section name that ReadVisualSetting reads.
            configuration = ConfigurationXml.AppendConfiguration(configuration, listViewDistances);
            ConfigurationXml.SetSection(this, this.Name, configuration);
        }
        #endregion

        /// <summary>
        /// Works only when exactly one row is selected; Enter or double-click with several rows
        /// selected does nothing.
        /// </summary>
        private void EditDistance()
        {
            if (listViewDistances.SelectedItems.Count == 1)
            {
                ListViewItem li = listViewDistances.SelectedItems[0];
                GTDistance distance = li.Tag as GTDistance;

                // The dialog works on the same GTDistance object held in the row's Tag. The row
                // and the database are updated only when the dialog returns true and the object
                // reports Changed.
                if (EditDistanceDlg.Edit(_database, distance))
                {
                    if (distance.Changed)
                    {
                        try
                        {
                            Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                            // The distance is saved before the row is touched, so an exception
                            // here leaves the row showing its old texts.
                            _database.Save(distance);
                            listViewDistances.BeginUpdate();

                            // Načti kontroly
                            List<GTCheckpoint> checkpoints = _database.GetCheckpoints(false);
                            GTCheckpoint cpFrom = null;
                            GTCheckpoint cpTo = null;

                            // Najdi odpovídající popisy
                            foreach (GTCheckpoint checkpoint in checkpoints)
                            {
                                if (checkpoint.Id == distance.Id_CheckpointFrom)
                                    cpFrom = checkpoint;

                                if (checkpoint.Id == distance.Id_CheckpointTo)
                                    cpTo = checkpoint;

                                if (cpTo != null && cpFrom != null)
                                    break;
                            }
                            // Both cells are reset to rsNotFound first, so an end whose checkpoint
                            // can no longer be found shows that text instead of the previous name.
                            li.SubItems[0].Text = GeneralTexts.rsNotFound;
                            li.SubItems[1].Text = GeneralTexts.rsNotFound;
                            if (cpFrom != null)
                            {
                                li.SubItems[0].Text = cpFrom.Name;
                                li.SubItems[0].Tag = cpFrom;
                            }
                            if (cpTo != null)
                            {
                                li.SubItems[1].Text = cpTo.Name;
                                li.SubItems[1].Tag = cpTo;
                            }

                            // The time, tolerance and name cells are rewritten from the edited
                            // object, matching the column layout built in RefreshData.
                            li.SubItems[2].Text = distance.GetTimeString();
                            li.SubItems[3].Text = distance.GetToleranceString();
                            li.SubItems[4].Text = distance.Name;
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show(ex.Message, DiaText.ERROR, MessageBoxButtons.OK,
                                MessageBoxIcon.Hand);
                        }
                        finally
                        {
                            listViewDistances.EndUpdate();
                            Cursor.Current = System.Windows.Forms.Cursors.Default;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The dialog returns null when nothing was created, in which case nothing is saved or
        /// added.
        /// </summary>
        private void NewDistance()
        {
            try
            {
                GTDistance distance = EditDistanceDlg.New(_database);

                // The wait cursor is set only after the dialog has closed, so it does not show
                // while the user is typing.
                Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                if (distance != null)
                {
                    // The distance is saved before its row is built; if saving throws, no row is
                    // added.
                    _database.Save(distance);

                    // Načti kontroly
                    List<GTCheckpoint> checkpoints = _database.GetCheckpoints(false);
                    GTCheckpoint cpFrom = null;
                    GTCheckpoint cpTo = null;

                    // Najdi odpovídající popisy
                    foreach (GTCheckpoint checkpoint in checkpoints)
                    {
                        if (checkpoint.Id == distance.Id_CheckpointFrom)
                            cpFrom = checkpoint;

                        if (checkpoint.Id == distance.Id_CheckpointTo)
                            cpTo = checkpoint;

                        if (cpTo != null && cpFrom != null)
                            break;
                    }

                    ListViewItem li = new ListViewItem(GeneralTexts.rsNotFound);
                    li.SubItems.Add(GeneralTexts.rsNotFound);
                    if (cpFrom != null)
                    {
                        li.SubItems[0].Text = cpFrom.Name;
                        li.SubItems[0].Tag = cpFrom;
                    }
                    if (cpTo != null)
                    {
                        li.SubItems[1].Text = cpTo.Name;
                        li.SubItems[1].Tag = cpTo;
                    }

                    li.SubItems.Add(distance.GetTimeString());
                    li.SubItems.Add(distance.GetToleranceString());
                    li.SubItems.Add(distance.Name);
                    li.Tag = distance;

                    // The new row is added on its own, with no full refresh.
                    listViewDistances.Items.Add(li);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, DiaText.ERROR, MessageBoxButtons.OK,
                    MessageBoxIcon.Hand);
            }
            finally
            {
                Cursor.Current = System.Windows.Forms.Cursors.Default;
            }
        }

        /// <summary>
        /// Runs in two passes. The first asks the database about each selected row and collects
        /// those with no references. The second deletes the collected rows and removes them from
        /// the list.
        /// </summary>
        private void DeleteDistance()
        {
            if (listViewDistances.SelectedItems.Count > 0)
            {
                if (MessageBox.Show(string.Format(rsReallyDeleteSectedDistances, listViewDistances.SelectedItems.Count),
                        DiaText.QUESTION, MessageBoxButtons.YesNo, MessageBoxIcon.Question)
                        == DialogResult.Yes)
                {
                    try
                    {
                        // The selection is copied first, because removing rows in the second pass
                        // changes SelectedItems.
                        List<ListViewItem> listSelected = new List<ListViewItem>();

                        // Dotáž se databáze, pokud se smaže záznam v tabulce z kterého používá nějaká cizí tabulka
                        // tak se zjistí jaká tabulka to je a v jakých záznamech
                        for (int i = 0; i < listViewDistances.SelectedItems.Count; i++)
                        {
                            listSelected.Add(listViewDistances.SelectedItems[i]);
                        }

                        List<ListViewItem> deletedItems = new List<ListViewItem>();

                        foreach (ListViewItem li in listSelected)
                        {
                            Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

                            GTDistance distance = (GTDistance)li.Tag;
                            // The returned dictionary lists the entries that still use this
                            // distance. An empty result queues the row in deletedItems; a
                            // non-empty one shows the blocking entries.
                            Dictionary<int, string> parent = _database.Delete(distance);
                            if (parent.Count > 0)
                            {
                                string message = string.Format(rsCannotDeleteDistance_UsedInPathDefinitions + "\r\n",
                                    li.SubItems[0].Text, li.SubItems[1].Text);
                                foreach (KeyValuePair<int, string> relation in parent)
                                {
                                    message += "- " + relation.Value + "\r\n";
                                }
                                Cursor.Current = System.Windows.Forms.Cursors.Default;
                                // OK skips this row and goes on to the next. Cancel returns before
                                // the second pass, so no row is removed from the list. Example:
                                // with three rows selected and the second one blocked, OK removes
                                // the first and third rows, while Cancel leaves all three in the
                                // list.
                                if (SelriVex.Dialogs.ExtendedMessageBox.Show(message, DiaText.INFORMATION, MessageBoxButtons.OKCancel,
                                        MessageBoxIcon.Information, MessageBoxDefaultButton.Button2, true, false, true, _owner)
                                        == DialogResult.OK)
                                {
                                    // OK, pokračuj dalším záznamem
                                    continue;
                                }
                                else
                                {
                                    // Cancel => úplně to zruš
                                    return;
                                }
                            }
                            else
                            {
                                deletedItems.Add(li);
                            }
                        }

                        // Nyní smaž a odstraň ze seznamu, co lze smazat
                        Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                        // Takes rows from the front until the list is empty. Each row's distance
                        // is passed to Delete again and the row is removed from the ListView.
                        while (deletedItems.Count > 0)
                        {
                            ListViewItem li = deletedItems[0];
                            _database.Delete((GTDistance)li.Tag);
                            listViewDistances.Items.Remove(li);
                            deletedItems.Remove(li);
                        }

                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message, DiaText.ERROR, MessageBoxButtons.OK,
                          MessageBoxIcon.Hand);
                    }
                    finally
                    {
                        Cursor.Current = System.Windows.Forms.Cursors.Default;
                    }
                }
            }
        }

        private void buttonEdit_Click(object sender, EventArgs e)
        {
            EditDistance();
        }

        private void buttonNew_Click(object sender, EventArgs e)
        {
            NewDistance();
        }

        private void listViewDistances_DoubleClick(object sender, EventArgs e)
        {
            EditDistance();
        }

        private void button3_Click(object sender, EventArgs e)
        {
            DeleteDistance();
        }

        private void listViewDistances_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Edit needs exactly one selected row. Delete needs at least one row and a database
            // version above 36; if reading the version throws, an error is shown and button3 keeps
            // its previous state.
            buttonEdit.Enabled = (listViewDistances.SelectedItems.Count == 1);
            try
            {
                button3.Enabled = (listViewDistances.SelectedItems.Count > 0) &&
                    (_database.GetDataSourceInformation().DatabaseVersion > 36);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, DiaText.ERROR, MessageBoxButtons.OK,
                    MessageBoxIcon.Hand);
            }
        }

        private void contextMenuStrip1_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            editToolStripMenuItem.Enabled = (listViewDistances.SelectedItems.Count == 1);
            try
            {
                // Applies the same rules as the selection handler, evaluated each time the menu
                // opens.
                deleteToolStripMenuItem.Enabled = (listViewDistances.SelectedItems.Count > 0) &&
                    (_database.GetDataSourceInformation().DatabaseVersion > 36);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, DiaText.ERROR, MessageBoxButtons.OK,
                    MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Clicking the column already being sorted flips the Sorting order between Ascending and
        /// Descending. Clicking another column installs a new comparer for that column and leaves
        /// the Sorting property as it was.
        /// </summary>
        private void listViewDistances_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            if (listViewDistances.ListViewItemSorter == null)
            {
                listViewDistances.ListViewItemSorter = new RALLARIO.Winform.Utils.NaturalListComparer(e.Column);
                listViewDistances.Sort();
            }
            else
            {
                if ((listViewDistances.ListViewItemSorter as RALLARIO.Winform.Utils.NaturalListComparer).Column == e.Column)
                {
                    if (listViewDistances.Sorting == SortOrder.Ascending)
                    {
                        listViewDistances.Sorting = SortOrder.Descending;
                    }
                    else
                    {
                        listViewDistances.Sorting = SortOrder.Ascending;
                    }

                    listViewDistances.Sort();
                }
                else
                {
                    listViewDistances.ListViewItemSorter = new RALLARIO.Winform.Utils.NaturalListComparer(e.Column);
                    listViewDistances.Sort();
                }
            }
        }

        /// <summary>
        /// Each key is checked separately and only with no Shift, Ctrl or Alt held; these are the
        /// keys shown as shortcuts in the context menu.
        /// </summary>
        private void listViewDistances_KeyDown(object sender, KeyEventArgs e)
        {
            // SmaŽ upravitelný záoznam
            if ((e.KeyCode == Keys.Delete) && (e.Modifiers == 0))
            {
                // Delete goes straight to DeleteDistance without checking the version rule that
                // enables the button and menu item.
                DeleteDistance();
            }

            // Uprav daný záznam
            if ((e.KeyCode == Keys.Return) && (e.Modifiers == 0))
            {
                EditDistance();
            }

            // Přidej nový záznam
            if ((e.KeyCode == Keys.Insert) && (e.Modifiers == 0))
            {
                NewDistance();
            }
        }


    }
}
