/*
 * Edits the visitor-registration settings in a modal dialog: an on/off flag, how many hours ahead
 * a near-end announcement is sent, a contractor root folder, and the lists of activities and
 * trainings. The static Edit method loads everything from the database and binds the two lists to
 * grids through BindingSources. It then shows the form and, on OK, writes the settings and the
 * changed records back. While the dialog is open, adding, editing and removing rows only changes
 * in-memory lists. Deletions are found on OK by comparing the final lists with copies taken at
 * load time.
 */
using VallaFen.Core;
using VallaFen.Database;
using VallaFen.Dialogs;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using RALLARIO.Winform.Translations;

namespace SelriVex.Dialogs
{
    /*! Dialog pro editaci nastavení bezpečnostního mechanismu (registrace návštěvníků). */
    public class EditEHSSettingDlg : Form, ITranslatable
    {
        /// <summary>
        /// Set by Edit before the form is shown and used by the folder picker; it stays null if the
        /// form is constructed directly.
        /// </summary>
        IDDatabase _database;
        #region #Kořen složek - public Core.IDFolder SelectedEHSFolder { get; set; }
        IDFolder _selectedEHSFolder;
        /// <summary>
        /// The setter also refreshes labelFolder, showing the folder name or "-" for null, so it
        /// relies on InitializeComponent having created the label.
        /// </summary>
        public IDFolder SelectedEHSFolder
        {
            get
            {
                return _selectedEHSFolder;
            }
            set
            {
                _selectedEHSFolder = value;
                if (_selectedEHSFolder != null)
                {
                    labelFolder.Text = SelectedEHSFolder.Name;
                }
                else
                {
                    labelFolder.Text = "-";
                }
            }
        }
        #endregion

        #region #Implementace rozhraní ITranslatable
        /// <summary>
        /// Maps the ITranslatable caption onto the form's title text.
        /// </summary>
        public string Caption
        {
            get
            {
                return Text;
            }
            set
            {
                Text = value;
            }
        }
        #region @@@ Konstantní údaje rozhraní ITranslatable pro všechny jazyky (neměnit)

        /// <summary>
        /// Both format strings take the number of selected grid rows as {0} in the delete
        /// confirmations.
        /// </summary>
        [Translatable]
        static string rsReallyDeleteActivities = "Do you really want to delete selected activities ({0})?";
        [Translatable]
        static string rsReallyDeleteTrainings = "Do you really want to delete selected trainings ({0})?";
        #endregion
        #endregion

        #region #Práce s aktivitami - List<Core.EHSWork> _activities;
        /// <summary>
        /// Backing list of the activities grid; because the binding source wraps this list, grid
        /// inserts and removals change it directly, and Edit reads it on OK.
        /// </summary>
        List<EHSWork> _activities = new List<EHSWork>();
        BindingSource _bindingSourceActivities = new BindingSource();
        #endregion

        #region #Práce se školeními - List<Core.EHSTraining> _training;
        /// <summary>
        /// Backing list of the training grid; it also serves as the choice list passed to the
        /// activity editor and as the lookup for link tags in Edit.
        /// </summary>
        List<EHSTraining> _training = new List<EHSTraining>();
        BindingSource _bindingSourceTraining = new BindingSource();
        #endregion

        /// <summary>
        /// Turning off column generation keeps only the designer's Name and Description columns;
        /// the grids are bound to empty sources here and receive their data later in Edit.
        /// </summary>
        public EditEHSSettingDlg()
        {
            InitializeComponent();
            LoadStrings();

            dataGridViewActivities.AutoGenerateColumns = false;
            dataGridViewActivities.DataSource = _bindingSourceActivities;

            dataGridViewTraining.AutoGenerateColumns = false;
            dataGridViewTraining.DataSource = _bindingSourceTraining;
        }

        #region #Interface Core.ITranslatable automaticky generované voláním QuaroLio.ConsoleGenerator
        /// <summary>
        /// The OK, Cancel and Help texts come from DiaText in LoadStrings, and labelFolder shows a
        /// runtime folder name, so none of them is offered for translation.
        /// </summary>
        public NameValueCollection GetNames()
        {
            NameValueCollection list = TranslationManager.GetNames(this);

            // Tato jména se nemají překládat:
            list.Remove(buttonOK.Name);
            list.Remove(buttonCancel.Name);
            list.Remove(buttonHelp.Name);
            list.Remove(labelFolder.Name);

            return list;
        }
        /// <summary>
        /// Order matters: the translation manager fills the form first, then the three common
        /// button texts are overwritten with DiaText values.
        /// </summary>
        public void LoadStrings()
        {
            TranslationManager.LoadStrings(this);

            buttonOK.Text = DiaText.OK;
            buttonCancel.Text = DiaText.CANCEL;
            buttonHelp.Text = DiaText.HELP;
        }
        #endregion

        #region #Event handlers pro práci s dialogem

        /// <summary>
        /// Builds a file URL from the directory of the executing assembly plus the guide's file
        /// name; any failure to start it ends in an error message box instead of an exception.
        /// </summary>
        private void buttonHelp_Click(object sender, System.EventArgs e)
        {
            try
            {
                string exeFolder = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
                System.Diagnostics.Process.Start("file://" + exeFolder + System.IO.Path.DirectorySeparatorChar + DiaText.UsersGuideFileName);
            }
            catch
            {
                MessageBox.Show(DiaText.CannotOpenHelpFile, DiaText.ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Alt+T while the OK button has focus opens the translation editor for this form.
        /// </summary>
        private void buttonOK_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.T && e.Modifiers == Keys.Alt)
            {
                TranslationManager.Manager.Translate(this);
            }
        }

        #endregion

        #region #Public statické metody pro vyvolání dialogu
        /// <summary>
        /// Returns true only when the user pressed OK and every save finished; it returns false on
        /// Cancel or after an exception, whose message is shown to the user.
        /// </summary>
        public static bool Edit(IDDatabase database)
        {
            EditEHSSettingDlg dlg = new EditEHSSettingDlg();
            dlg._database = database;

            // The flag is stored as an integer, 1 meaning enabled; a missing value reads as 0, so
            // the mechanism starts disabled.
            dlg.checkBoxEnableMechanism.Checked = (int)database.ReadPromennaValue("EHSEnabled", 0) == 1;
            // Defaults to 36 hours; the stored value must lie within the control's range, whose
            // minimum of 1 is set in the designer.
            dlg.numericUpDownNearEndAnnouncementHours.Value = (int)database.ReadPromennaValue("EHSNearEndAnnounce", 36);

            // An id of 0 or less means no folder, in which case the setter is not called and
            // labelFolder keeps its designer text.
            int id = (int)database.ReadPromennaValue("EHSContractorsRoot", 0);
            if (id > 0)
            {
                dlg.SelectedEHSFolder = database.LoadIDStromItem(id);
            }

            foreach (int t in database.EHSTrainingGetIdList(false))
            {
                dlg._training.Add(database.EHSTrainingLoad(t));
            }
            // Shallow copy of the loaded trainings, taken before the user edits anything; on OK it
            // is reduced to the ones no longer present, which are then deleted.
            var tmp_training = dlg._training.ToList();

            dlg._bindingSourceTraining.DataSource = dlg._training;
            dlg._bindingSourceTraining.Sort = "Name ASC";

            foreach (int a in database.EHSWorkGetIdList(false))
            {
                EHSWork work = database.EHSWorkLoad(a);
                // Each training link gets the loaded EHSTraining with the same Id as its Tag, or
                // null if none matches; the save loop later reads the training Id from this Tag.
                work.Id_EHSTrainingList = database.EHSWork_EHSTrainingLoad_idWork(work.Id);
                foreach (Link t in work.Id_EHSTrainingList)
                {
                    t.Tag = dlg._training.Find(x => x.Id == t.Id);
                }
                dlg._activities.Add(work);
            }
            // Same load-time copy for activities, used on OK to find removed activities.
            var tmp_activities = dlg._activities.ToList();

            dlg._bindingSourceActivities.DataSource = dlg._activities;
            dlg._bindingSourceActivities.Sort = "Name ASC";

            try
            {
                // The Shown handler syncs the panels with the check box before the user sees the
                // form.
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    database.SavePromennaValue("EHSEnabled", dlg.checkBoxEnableMechanism.Checked ? 1 : 0);
                    database.SavePromennaValue("EHSNearEndAnnounce", (int)dlg.numericUpDownNearEndAnnouncementHours.Value);

                    // No folder is stored as 0, which the load path above treats as no folder.
                    if (dlg.SelectedEHSFolder != null)
                    {
                        database.SavePromennaValue("EHSContractorsRoot", dlg.SelectedEHSFolder.Id);
                    }
                    else
                    {
                        database.SavePromennaValue("EHSContractorsRoot", 0);
                    }

                    // Changed trainings are saved, and each one still in the list is struck from
                    // the load-time copy by Id. Edited rows are clones with the original Id, so
                    // they match too. Example: loaded Ids 1, 2, 3 and the user removed 2, so the
                    // copy ends as {2}.
                    foreach (var train in dlg._training)
                    {
                        if (train.Changed)
                        {
                            database.EHSTrainingSave(train);
                        }
                        var fr = tmp_training.Find(x => x.Id == train.Id);
                        if (fr != null)
                        {
                            tmp_training.Remove(fr);
                        }
                    }

                    // What remains in the copy are trainings the user removed from the grid.
                    foreach (var train in tmp_training)
                    {
                        database.EHSTrainingDelete(train.Id);
                    }

                    // Trainings are handled first because the link check below relies on
                    // tmp_training holding only the deleted trainings at this point.
                    foreach (var act in dlg._activities)
                    {
                        if (act.Changed)
                        {
                            database.EHSWorkSave(act);
                            foreach (var train in act.Id_EHSTrainingList)
                            {
                                // A link is written only if it changed and its training was not
                                // just deleted; Deleted removes the association, otherwise it is
                                // saved, using the Id of the training held in Tag.
                                if (train.Changed && tmp_training.Find(x => x.Id == train.Id) == null)
                                {
                                    if (train.Deleted)
                                    {
                                        database.EHSWork_EHSTrainingDelete(act.Id, (train.Tag as EHSTraining).Id);
                                    }
                                    else
                                    {
                                        database.EHSWork_EHSTrainingSave(act.Id, (train.Tag as EHSTraining).Id);
                                    }
                                }
                            }
                        }
                        // Same Id-based strike-out as for trainings, leaving only removed
                        // activities in the copy.
                        var fr = tmp_activities.Find(x => x.Id == act.Id);
                        if (fr != null)
                        {
                            tmp_activities.Remove(fr);
                        }
                    }

                    foreach (var act in tmp_activities)
                    {
                        database.EHSWorkDelete(act.Id);
                    }

                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (System.Exception e)
            {
                // Writes made before the exception are not rolled back here; the method falls
                // through and returns false.
                MessageBox.Show(e.Message, DiaText.ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                // Runs on every exit path and resets the cursor to the default arrow.
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
            }
            return false;
        }
        #endregion

        /// <summary>
        /// The dialog closes through the DialogResult the designer assigns to this button, so the
        /// handler has nothing to do.
        /// </summary>
        private void buttonOK_Click(object sender, System.EventArgs e)
        {

        }

        /// <summary>
        /// Setting Checked to false on a box that is already unchecked raises no CheckedChanged
        /// event, so the panel state is applied once here when the form appears.
        /// </summary>
        private void EditWebResourceDlg_Shown(object sender, System.EventArgs e)
        {
            checkBoxEnableMechanism_CheckedChanged(this, e);
        }

        /// <summary>
        /// Opens the picker at the current folder, or with 0 when none is chosen; a null result,
        /// such as a cancel, keeps the previous selection.
        /// </summary>
        private void buttonSelectFolder_Click(object sender, System.EventArgs e)
        {
            IDFolder folder = null;
            if (_selectedEHSFolder != null)
            {
                folder = SelectIDStromItemDlg.Select(_database, _selectedEHSFolder.Id);
            }
            else
            {
                folder = SelectIDStromItemDlg.Select(_database, 0);
            }
            if (folder != null)
            {
                SelectedEHSFolder = folder;
            }
        }

        /// <summary>
        /// Only the dependent panels and labels follow the check box; the check box itself stays
        /// enabled so the mechanism can be switched back on.
        /// </summary>
        private void checkBoxEnableMechanism_CheckedChanged(object sender, System.EventArgs e)
        {
            labelContractorRootFolder.Enabled = checkBoxEnableMechanism.Checked;
            panelContractorRootFolder.Enabled = checkBoxEnableMechanism.Checked;
            panelActivitiesContainer.Enabled = checkBoxEnableMechanism.Checked;
            panelTrainingContainer.Enabled = checkBoxEnableMechanism.Checked;
            panelNearEndControls.Enabled = checkBoxEnableMechanism.Checked;
        }

        /// <summary>
        /// The current row count is the position the new row will take, so that row is selected
        /// after the insert; the editor changes the passed object and returns null when the user
        /// cancels.
        /// </summary>
        private void buttonNewActivity_Click(object sender, System.EventArgs e)
        {
            int index = dataGridViewActivities.Rows.Count;
            EHSWork work = new EHSWork();
            if (EditEHSWorkDlg.Edit(work, _training) != null)
            {

                _bindingSourceActivities.Insert(index, work);

                dataGridViewActivities.ClearSelection();
                dataGridViewActivities.Rows[index].Selected = true;
            }
        }

        /// <summary>
        /// A clone is edited so that cancelling leaves the bound object untouched; on accept the
        /// clone replaces the original at the same position. The grid row index is used as the list
        /// index.
        /// </summary>
        private void buttonEditActivity_Click(object sender, System.EventArgs e)
        {
            if (dataGridViewActivities.SelectedRows.Count == 1)
            {
                int index = dataGridViewActivities.SelectedRows[0].Index;
                EHSWork work = (_bindingSourceActivities.List[index] as EHSWork).Clone() as EHSWork;
                work = EditEHSWorkDlg.Edit(work, _training);
                if (work != null)
                {
                    _bindingSourceActivities.RemoveAt(index);
                    _bindingSourceActivities.Insert(index, work);

                    dataGridViewActivities.ClearSelection();
                    dataGridViewActivities.Rows[index].Selected = true;
                }
            }
        }

        /// <summary>
        /// The confirmation defaults to No; removing from the binding source also removes from
        /// _activities, and the database delete happens only on OK.
        /// </summary>
        private void buttonDeleteActivity_Click(object sender, System.EventArgs e)
        {
            if (dataGridViewActivities.SelectedRows.Count > 0)
            {
                if (Dialogs.ExtendedMessageBox.Show(string.Format(rsReallyDeleteActivities, dataGridViewActivities.SelectedRows.Count), DiaText.QUESTION, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2, true, false, false, this)
                    == DialogResult.Yes)
                {
                    foreach (DataGridViewRow item in dataGridViewActivities.SelectedRows)
                    {
                        _bindingSourceActivities.Remove(item.DataBoundItem as EHSWork);
                    }
                }
            }
        }

        /// <summary>
        /// Same append-and-select pattern as for a new activity, using the training editor.
        /// </summary>
        private void buttonAddTraining_Click(object sender, System.EventArgs e)
        {
            int index = dataGridViewTraining.Rows.Count;
            EHSTraining training = new EHSTraining();
            if (EditEHSTrainingDlg.Edit(training) != null)
            {

                _bindingSourceTraining.Insert(index, training);

                dataGridViewTraining.ClearSelection();
                dataGridViewTraining.Rows[index].Selected = true;
            }
        }

        /// <summary>
        /// Clone-edit-replace, as with activities, so cancelling changes nothing.
        /// </summary>
        private void buttonEditTraining_Click(object sender, System.EventArgs e)
        {
            if (dataGridViewTraining.SelectedRows.Count == 1)
            {
                int index = dataGridViewTraining.SelectedRows[0].Index;
                EHSTraining training = (_bindingSourceTraining.List[index] as EHSTraining).Clone() as EHSTraining;
                training = EditEHSTrainingDlg.Edit(training);
                if (training != null)
                {
                    _bindingSourceTraining.RemoveAt(index);
                    _bindingSourceTraining.Insert(index, training);

                    dataGridViewTraining.ClearSelection();
                    dataGridViewTraining.Rows[index].Selected = true;
                }
            }
        }

        /// <summary>
        /// Removed trainings stay in the database until OK, where the load-time copy reveals them.
        /// </summary>
        private void buttonRemoveTraining_Click(object sender, System.EventArgs e)
        {
            if (dataGridViewTraining.SelectedRows.Count > 0)
            {
                if (Dialogs.ExtendedMessageBox.Show(string.Format(rsReallyDeleteTrainings, dataGridViewTraining.SelectedRows.Count), DiaText.QUESTION, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2, true, false, false, this)
                    == DialogResult.Yes)
                {
                    foreach (DataGridViewRow item in dataGridViewTraining.SelectedRows)
                    {
                        _bindingSourceTraining.Remove(item.DataBoundItem as EHSTraining);
                    }
                }
            }
        }

        /// <summary>
        /// Edit needs exactly one selected row, while remove works on any non-empty selection.
        /// </summary>
        private void dataGridViewTraining_SelectionChanged(object sender, System.EventArgs e)
        {
            buttonEditTraining.Enabled = dataGridViewTraining.SelectedRows.Count == 1;
            buttonRemoveTraining.Enabled = dataGridViewTraining.SelectedRows.Count > 0;
        }

        /// <summary>
        /// Double-click goes through the edit handler, so its single-selection check still applies.
        /// </summary>
        private void dataGridViewTraining_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            buttonEditTraining_Click(sender, e);
        }

        private void dataGridViewActivities_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            buttonEditActivity_Click(sender, e);
        }

        private void dataGridViewActivities_SelectionChanged(object sender, System.EventArgs e)
        {
            buttonEditActivity.Enabled = dataGridViewActivities.SelectedRows.Count == 1;
            buttonDeleteActivity.Enabled = dataGridViewActivities.SelectedRows.Count > 0;
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Holds the designer components, such as the image list, that Dispose releases.
        /// </summary>
        private IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the control tree. The edit and remove buttons start disabled until a grid
        /// selection enables them, and OK and Cancel carry the DialogResult values that close the
        /// form.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EditEHSSettingDlg));
            this.buttonHelp = new System.Windows.Forms.Button();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.panelControlButtons = new System.Windows.Forms.Panel();
            this.panelControlButtonsRight = new System.Windows.Forms.Panel();
            this.panelMainContent = new System.Windows.Forms.Panel();
            this.tabControlEHSSetting = new System.Windows.Forms.TabControl();
            this.tabPageEHSGeneral = new System.Windows.Forms.TabPage();
            this.panelGeneral = new System.Windows.Forms.Panel();
            this.panelNearEndControls = new System.Windows.Forms.Panel();
            this.labelHours = new System.Windows.Forms.Label();
            this.numericUpDownNearEndAnnouncementHours = new System.Windows.Forms.NumericUpDown();
            this.labelNearEndAnnouncementHeader = new System.Windows.Forms.Label();
            this.panelContractorRootFolder = new System.Windows.Forms.Panel();
            this.labelFolder = new System.Windows.Forms.Label();
            this.panel16 = new System.Windows.Forms.Panel();
            this.buttonSelectFolder = new System.Windows.Forms.Button();
            this.labelContractorRootFolder = new System.Windows.Forms.Label();
            this.panelEnableMechanism = new System.Windows.Forms.Panel();
            this.checkBoxEnableMechanism = new System.Windows.Forms.CheckBox();
            this.labelVisitorsFolder = new System.Windows.Forms.Label();
            this.tabPageEHSActivities = new System.Windows.Forms.TabPage();
            this.panelActivitiesContainer = new System.Windows.Forms.Panel();
            this.dataGridViewActivities = new System.Windows.Forms.DataGridView();
            this.columnName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.columnDescription = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panelButtonsContainer = new System.Windows.Forms.Panel();
            this.panelBottomButtonsContainer = new System.Windows.Forms.Panel();
            this.buttonNewActivity = new System.Windows.Forms.Button();
            this.buttonEditActivity = new System.Windows.Forms.Button();
            this.buttonDeleteActivity = new System.Windows.Forms.Button();
            this.tabPageTraining = new System.Windows.Forms.TabPage();
            this.panelTrainingContainer = new System.Windows.Forms.Panel();
            this.dataGridViewTraining = new System.Windows.Forms.DataGridView();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panelButtonsSide = new System.Windows.Forms.Panel();
            this.panelButtonsBottom = new System.Windows.Forms.Panel();
            this.buttonAddTraining = new System.Windows.Forms.Button();
            this.buttonEditTraining = new System.Windows.Forms.Button();
            this.buttonRemoveTraining = new System.Windows.Forms.Button();
            this.imageListIcons = new System.Windows.Forms.ImageList(this.components);
            this.panelControlButtons.SuspendLayout();
            this.panelControlButtonsRight.SuspendLayout();
            this.panelMainContent.SuspendLayout();
            this.tabControlEHSSetting.SuspendLayout();
            this.tabPageEHSGeneral.SuspendLayout();
            this.panelGeneral.SuspendLayout();
            this.panelNearEndControls.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownNearEndAnnouncementHours)).BeginInit();
            this.panelContractorRootFolder.SuspendLayout();
            this.panel16.SuspendLayout();
            this.panelEnableMechanism.SuspendLayout();
            this.tabPageEHSActivities.SuspendLayout();
            this.panelActivitiesContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewActivities)).BeginInit();
            this.panelButtonsContainer.SuspendLayout();
            this.panelBottomButtonsContainer.SuspendLayout();
            this.tabPageTraining.SuspendLayout();
            this.panelTrainingContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewTraining)).BeginInit();
            this.panelButtonsSide.SuspendLayout();
            this.panelButtonsBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonHelp
            // 
            this.buttonHelp.Location = new System.Drawing.Point(235, 3);
            this.buttonHelp.Name = "buttonHelp";
            this.buttonHelp.Size = new System.Drawing.Size(94, 37);
            this.buttonHelp.TabIndex = 8;
            this.buttonHelp.Text = "Help";
            this.buttonHelp.UseVisualStyleBackColor = true;
            this.buttonHelp.Click += new System.EventHandler(this.buttonHelp_Click);
            // 
            // buttonOK
            // 
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Location = new System.Drawing.Point(35, 3);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(94, 37);
            this.buttonOK.TabIndex = 6;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            this.buttonOK.KeyDown += new System.Windows.Forms.KeyEventHandler(this.buttonOK_KeyDown);
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(135, 3);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(94, 37);
            this.buttonCancel.TabIndex = 7;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // panelControlButtons
            // 
            this.panelControlButtons.Controls.Add(this.panelControlButtonsRight);
            this.panelControlButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelControlButtons.Location = new System.Drawing.Point(0, 391);
            this.panelControlButtons.Name = "panelControlButtons";
            this.panelControlButtons.Size = new System.Drawing.Size(718, 46);
            this.panelControlButtons.TabIndex = 9;
            // 
            // panelControlButtonsRight
            // 
            this.panelControlButtonsRight.Controls.Add(this.buttonOK);
            this.panelControlButtonsRight.Controls.Add(this.buttonCancel);
            this.panelControlButtonsRight.Controls.Add(this.buttonHelp);
            this.panelControlButtonsRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelControlButtonsRight.Location = new System.Drawing.Point(342, 0);
            this.panelControlButtonsRight.Name = "panelControlButtonsRight";
            this.panelControlButtonsRight.Size = new System.Drawing.Size(376, 46);
            this.panelControlButtonsRight.TabIndex = 9;
            // 
            // panelMainContent
            // 
            this.panelMainContent.Controls.Add(this.tabControlEHSSetting);
            this.panelMainContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelMainContent.Location = new System.Drawing.Point(0, 0);
            this.panelMainContent.Name = "panelMainContent";
            this.panelMainContent.Size = new System.Drawing.Size(718, 391);
            this.panelMainContent.TabIndex = 10;
            // 
            // tabControlEHSSetting
            // 
            this.tabControlEHSSetting.Controls.Add(this.tabPageEHSGeneral);
            this.tabControlEHSSetting.Controls.Add(this.tabPageEHSActivities);
            this.tabControlEHSSetting.Controls.Add(this.tabPageTraining);
            this.tabControlEHSSetting.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlEHSSetting.Location = new System.Drawing.Point(0, 0);
            this.tabControlEHSSetting.Name = "tabControlEHSSetting";
            this.tabControlEHSSetting.SelectedIndex = 0;
            this.tabControlEHSSetting.Size = new System.Drawing.Size(718, 391);
            this.tabControlEHSSetting.TabIndex = 0;
            // 
            // tabPageEHSGeneral
            // 
            this.tabPageEHSGeneral.Controls.Add(this.panelGeneral);
            this.tabPageEHSGeneral.Location = new System.Drawing.Point(4, 26);
            this.tabPageEHSGeneral.Name = "tabPageEHSGeneral";
            this.tabPageEHSGeneral.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageEHSGeneral.Size = new System.Drawing.Size(710, 361);
            this.tabPageEHSGeneral.TabIndex = 0;
            this.tabPageEHSGeneral.Text = "General";
            this.tabPageEHSGeneral.UseVisualStyleBackColor = true;
            // 
            // panelGeneral
            // 
            this.panelGeneral.Controls.Add(this.panelNearEndControls);
            this.panelGeneral.Controls.Add(this.labelNearEndAnnouncementHeader);
            this.panelGeneral.Controls.Add(this.panelContractorRootFolder);
            this.panelGeneral.Controls.Add(this.labelContractorRootFolder);
            this.panelGeneral.Controls.Add(this.panelEnableMechanism);
            this.panelGeneral.Controls.Add(this.labelVisitorsFolder);
            this.panelGeneral.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelGeneral.Location = new System.Drawing.Point(3, 3);
            this.panelGeneral.Name = "panelGeneral";
            this.panelGeneral.Size = new System.Drawing.Size(704, 355);
            this.panelGeneral.TabIndex = 0;
            // 
            // panelNearEndControls
            // 
            this.panelNearEndControls.Controls.Add(this.labelHours);
            this.panelNearEndControls.Controls.Add(this.numericUpDownNearEndAnnouncementHours);
            this.panelNearEndControls.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelNearEndControls.Location = new System.Drawing.Point(0, 143);
            this.panelNearEndControls.Name = "panelNearEndControls";
            this.panelNearEndControls.Size = new System.Drawing.Size(704, 34);
            this.panelNearEndControls.TabIndex = 8;
            // 
            // labelHours
            // 
            this.labelHours.AutoSize = true;
            this.labelHours.Location = new System.Drawing.Point(83, 8);
            this.labelHours.Name = "labelHours";
            this.labelHours.Size = new System.Drawing.Size(41, 17);
            this.labelHours.TabIndex = 1;
            this.labelHours.Text = "hodin";
            // 
            // numericUpDownNearEndAnnouncementHours
            // 
            this.numericUpDownNearEndAnnouncementHours.Location = new System.Drawing.Point(5, 6);
            this.numericUpDownNearEndAnnouncementHours.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numericUpDownNearEndAnnouncementHours.Name = "numericUpDownNearEndAnnouncementHours";
            this.numericUpDownNearEndAnnouncementHours.Size = new System.Drawing.Size(72, 25);
            this.numericUpDownNearEndAnnouncementHours.TabIndex = 0;
            this.numericUpDownNearEndAnnouncementHours.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // labelNearEndAnnouncementHeader
            // 
            this.labelNearEndAnnouncementHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelNearEndAnnouncementHeader.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labelNearEndAnnouncementHeader.ForeColor = System.Drawing.Color.DarkSlateGray;
            this.labelNearEndAnnouncementHeader.Location = new System.Drawing.Point(0, 120);
            this.labelNearEndAnnouncementHeader.Name = "labelNearEndAnnouncementHeader";
            this.labelNearEndAnnouncementHeader.Size = new System.Drawing.Size(704, 23);
            this.labelNearEndAnnouncementHeader.TabIndex = 7;
            this.labelNearEndAnnouncementHeader.Text = "Oznámení o blížícím se konci návštěvy posílat s předstihem";
            this.labelNearEndAnnouncementHeader.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panelContractorRootFolder
            // 
            this.panelContractorRootFolder.Controls.Add(this.labelFolder);
            this.panelContractorRootFolder.Controls.Add(this.panel16);
            this.panelContractorRootFolder.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelContractorRootFolder.Location = new System.Drawing.Point(0, 80);
            this.panelContractorRootFolder.Name = "panelContractorRootFolder";
            this.panelContractorRootFolder.Padding = new System.Windows.Forms.Padding(8, 4, 0, 4);
            this.panelContractorRootFolder.Size = new System.Drawing.Size(704, 40);
            this.panelContractorRootFolder.TabIndex = 6;
            // 
            // labelFolder
            // 
            this.labelFolder.BackColor = System.Drawing.Color.White;
            this.labelFolder.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelFolder.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelFolder.Location = new System.Drawing.Point(8, 4);
            this.labelFolder.Name = "labelFolder";
            this.labelFolder.Size = new System.Drawing.Size(654, 32);
            this.labelFolder.TabIndex = 2;
            this.labelFolder.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panel16
            // 
            this.panel16.Controls.Add(this.buttonSelectFolder);
            this.panel16.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel16.Location = new System.Drawing.Point(662, 4);
            this.panel16.Name = "panel16";
            this.panel16.Size = new System.Drawing.Size(42, 32);
            this.panel16.TabIndex = 3;
            // 
            // buttonSelectFolder
            // 
            this.buttonSelectFolder.Image = Properties.Resources.Folder_24;
            this.buttonSelectFolder.Location = new System.Drawing.Point(5, 1);
            this.buttonSelectFolder.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.buttonSelectFolder.Name = "buttonSelectFolder";
            this.buttonSelectFolder.Size = new System.Drawing.Size(32, 30);
            this.buttonSelectFolder.TabIndex = 1;
            this.buttonSelectFolder.UseVisualStyleBackColor = true;
            this.buttonSelectFolder.Click += new System.EventHandler(this.buttonSelectFolder_Click);
            // 
            // labelContractorRootFolder
            // 
            this.labelContractorRootFolder.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelContractorRootFolder.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labelContractorRootFolder.ForeColor = System.Drawing.Color.DarkSlateGray;
            this.labelContractorRootFolder.Location = new System.Drawing.Point(0, 57);
            this.labelContractorRootFolder.Name = "labelContractorRootFolder";
            this.labelContractorRootFolder.Size = new System.Drawing.Size(704, 23);
            this.labelContractorRootFolder.TabIndex = 5;
            this.labelContractorRootFolder.Text = "Kořenová složka pro dodavatelské firmy";
            this.labelContractorRootFolder.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panelEnableMechanism
            // 
            this.panelEnableMechanism.Controls.Add(this.checkBoxEnableMechanism);
            this.panelEnableMechanism.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelEnableMechanism.Location = new System.Drawing.Point(0, 23);
            this.panelEnableMechanism.Name = "panelEnableMechanism";
            this.panelEnableMechanism.Size = new System.Drawing.Size(704, 34);
            this.panelEnableMechanism.TabIndex = 4;
            // 
            // checkBoxEnableMechanism
            // 
            this.checkBoxEnableMechanism.AutoSize = true;
            this.checkBoxEnableMechanism.Location = new System.Drawing.Point(9, 7);
            this.checkBoxEnableMechanism.Name = "checkBoxEnableMechanism";
            this.checkBoxEnableMechanism.Size = new System.Drawing.Size(289, 21);
            this.checkBoxEnableMechanism.TabIndex = 0;
            this.checkBoxEnableMechanism.Text = "Mechanismus registrace návštěvníků povolen";
            this.checkBoxEnableMechanism.UseVisualStyleBackColor = true;
            this.checkBoxEnableMechanism.CheckedChanged += new System.EventHandler(this.checkBoxEnableMechanism_CheckedChanged);
            // 
            // labelVisitorsFolder
            // 
            this.labelVisitorsFolder.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelVisitorsFolder.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labelVisitorsFolder.ForeColor = System.Drawing.Color.DarkSlateGray;
            this.labelVisitorsFolder.Location = new System.Drawing.Point(0, 0);
            this.labelVisitorsFolder.Name = "labelVisitorsFolder";
            this.labelVisitorsFolder.Size = new System.Drawing.Size(704, 23);
            this.labelVisitorsFolder.TabIndex = 3;
            this.labelVisitorsFolder.Text = "Povolit mechanismus registrace návštěvníků";
            this.labelVisitorsFolder.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tabPageEHSActivities
            // 
            this.tabPageEHSActivities.Controls.Add(this.panelActivitiesContainer);
            this.tabPageEHSActivities.Location = new System.Drawing.Point(4, 26);
            this.tabPageEHSActivities.Name = "tabPageEHSActivities";
            this.tabPageEHSActivities.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageEHSActivities.Size = new System.Drawing.Size(710, 361);
            this.tabPageEHSActivities.TabIndex = 1;
            this.tabPageEHSActivities.Text = "Activities";
            this.tabPageEHSActivities.UseVisualStyleBackColor = true;
            // 
            // panelActivitiesContainer
            // 
            this.panelActivitiesContainer.Controls.Add(this.dataGridViewActivities);
            this.panelActivitiesContainer.Controls.Add(this.panelButtonsContainer);
            this.panelActivitiesContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelActivitiesContainer.Location = new System.Drawing.Point(3, 3);
            this.panelActivitiesContainer.Name = "panelActivitiesContainer";
            this.panelActivitiesContainer.Size = new System.Drawing.Size(704, 355);
            this.panelActivitiesContainer.TabIndex = 11;
            // 
            // dataGridViewActivities
            // 
            this.dataGridViewActivities.AllowUserToAddRows = false;
            this.dataGridViewActivities.AllowUserToResizeColumns = false;
            this.dataGridViewActivities.AllowUserToResizeRows = false;
            this.dataGridViewActivities.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewActivities.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.columnName,
            this.columnDescription});
            this.dataGridViewActivities.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewActivities.Location = new System.Drawing.Point(0, 0);
            this.dataGridViewActivities.Margin = new System.Windows.Forms.Padding(10);
            this.dataGridViewActivities.Name = "dataGridViewActivities";
            this.dataGridViewActivities.RowHeadersVisible = false;
            this.dataGridViewActivities.RowTemplate.Height = 34;
            this.dataGridViewActivities.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewActivities.Size = new System.Drawing.Size(662, 355);
            this.dataGridViewActivities.TabIndex = 11;
            this.dataGridViewActivities.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewActivities_CellDoubleClick);
            this.dataGridViewActivities.SelectionChanged += new System.EventHandler(this.dataGridViewActivities_SelectionChanged);
            // 
            // columnName
            // 
            this.columnName.DataPropertyName = "Name";
            this.columnName.HeaderText = "Name";
            this.columnName.Name = "columnName";
            this.columnName.ReadOnly = true;
            this.columnName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.columnName.Width = 300;
            // 
            // columnDescription
            // 
            this.columnDescription.DataPropertyName = "Description";
            this.columnDescription.HeaderText = "Description";
            this.columnDescription.Name = "columnDescription";
            this.columnDescription.ReadOnly = true;
            this.columnDescription.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.columnDescription.Width = 330;
            // 
            // panelButtonsContainer
            // 
            this.panelButtonsContainer.Controls.Add(this.panelBottomButtonsContainer);
            this.panelButtonsContainer.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelButtonsContainer.Location = new System.Drawing.Point(662, 0);
            this.panelButtonsContainer.Name = "panelButtonsContainer";
            this.panelButtonsContainer.Size = new System.Drawing.Size(42, 355);
            this.panelButtonsContainer.TabIndex = 10;
            // 
            // panelBottomButtonsContainer
            // 
            this.panelBottomButtonsContainer.Controls.Add(this.buttonNewActivity);
            this.panelBottomButtonsContainer.Controls.Add(this.buttonEditActivity);
            this.panelBottomButtonsContainer.Controls.Add(this.buttonDeleteActivity);
            this.panelBottomButtonsContainer.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelBottomButtonsContainer.Location = new System.Drawing.Point(0, 141);
            this.panelBottomButtonsContainer.Name = "panelBottomButtonsContainer";
            this.panelBottomButtonsContainer.Padding = new System.Windows.Forms.Padding(4);
            this.panelBottomButtonsContainer.Size = new System.Drawing.Size(42, 214);
            this.panelBottomButtonsContainer.TabIndex = 0;
            // 
            // buttonNewActivity
            // 
            this.buttonNewActivity.BackColor = System.Drawing.SystemColors.ControlLight;
            this.buttonNewActivity.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.buttonNewActivity.Image = Properties.Resources.plus_16_16;
            this.buttonNewActivity.Location = new System.Drawing.Point(4, 120);
            this.buttonNewActivity.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.buttonNewActivity.Name = "buttonNewActivity";
            this.buttonNewActivity.Size = new System.Drawing.Size(34, 30);
            this.buttonNewActivity.TabIndex = 5;
            this.buttonNewActivity.UseVisualStyleBackColor = false;
            this.buttonNewActivity.Click += new System.EventHandler(this.buttonNewActivity_Click);
            // 
            // buttonEditActivity
            // 
            this.buttonEditActivity.BackColor = System.Drawing.SystemColors.ControlLight;
            this.buttonEditActivity.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.buttonEditActivity.Enabled = false;
            this.buttonEditActivity.Image = Properties.Resources.item_edit_16;
            this.buttonEditActivity.Location = new System.Drawing.Point(4, 150);
            this.buttonEditActivity.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.buttonEditActivity.Name = "buttonEditActivity";
            this.buttonEditActivity.Size = new System.Drawing.Size(34, 30);
            this.buttonEditActivity.TabIndex = 6;
            this.buttonEditActivity.UseVisualStyleBackColor = false;
            this.buttonEditActivity.Click += new System.EventHandler(this.buttonEditActivity_Click);
            // 
            // buttonDeleteActivity
            // 
            this.buttonDeleteActivity.BackColor = System.Drawing.SystemColors.ControlLight;
            this.buttonDeleteActivity.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.buttonDeleteActivity.Enabled = false;
            this.buttonDeleteActivity.Image = Properties.Resources.minus_16_16;
            this.buttonDeleteActivity.Location = new System.Drawing.Point(4, 180);
            this.buttonDeleteActivity.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.buttonDeleteActivity.Name = "buttonDeleteActivity";
            this.buttonDeleteActivity.Size = new System.Drawing.Size(34, 30);
            this.buttonDeleteActivity.TabIndex = 7;
            this.buttonDeleteActivity.UseVisualStyleBackColor = false;
            this.buttonDeleteActivity.Click += new System.EventHandler(this.buttonDeleteActivity_Click);
            // 
            // tabPageTraining
            // 
            this.tabPageTraining.Controls.Add(this.panelTrainingContainer);
            this.tabPageTraining.Location = new System.Drawing.Point(4, 26);
            this.tabPageTraining.Name = "tabPageTraining";
            this.tabPageTraining.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageTraining.Size = new System.Drawing.Size(710, 361);
            this.tabPageTraining.TabIndex = 2;
            this.tabPageTraining.Text = "Training";
            this.tabPageTraining.UseVisualStyleBackColor = true;
            // 
            // panelTrainingContainer
            // 
            this.panelTrainingContainer.Controls.Add(this.dataGridViewTraining);
            this.panelTrainingContainer.Controls.Add(this.panelButtonsSide);
            this.panelTrainingContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelTrainingContainer.Location = new System.Drawing.Point(3, 3);
            this.panelTrainingContainer.Name = "panelTrainingContainer";
            this.panelTrainingContainer.Size = new System.Drawing.Size(704, 355);
            this.panelTrainingContainer.TabIndex = 11;
            // 
            // dataGridViewTraining
            // 
            this.dataGridViewTraining.AllowUserToAddRows = false;
            this.dataGridViewTraining.AllowUserToResizeColumns = false;
            this.dataGridViewTraining.AllowUserToResizeRows = false;
            this.dataGridViewTraining.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewTraining.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn1,
            this.dataGridViewTextBoxColumn2});
            this.dataGridViewTraining.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewTraining.Location = new System.Drawing.Point(0, 0);
            this.dataGridViewTraining.Margin = new System.Windows.Forms.Padding(10);
            this.dataGridViewTraining.Name = "dataGridViewTraining";
            this.dataGridViewTraining.RowHeadersVisible = false;
            this.dataGridViewTraining.RowTemplate.Height = 34;
            this.dataGridViewTraining.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewTraining.Size = new System.Drawing.Size(662, 355);
            this.dataGridViewTraining.TabIndex = 11;
            this.dataGridViewTraining.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewTraining_CellDoubleClick);
            this.dataGridViewTraining.SelectionChanged += new System.EventHandler(this.dataGridViewTraining_SelectionChanged);
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.DataPropertyName = "Name";
            this.dataGridViewTextBoxColumn1.HeaderText = "Name";
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.ReadOnly = true;
            this.dataGridViewTextBoxColumn1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.dataGridViewTextBoxColumn1.Width = 300;
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.DataPropertyName = "Description";
            this.dataGridViewTextBoxColumn2.HeaderText = "Description";
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            this.dataGridViewTextBoxColumn2.ReadOnly = true;
            this.dataGridViewTextBoxColumn2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.dataGridViewTextBoxColumn2.Width = 330;
            // 
            // panelButtonsSide
            // 
            this.panelButtonsSide.Controls.Add(this.panelButtonsBottom);
            this.panelButtonsSide.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelButtonsSide.Location = new System.Drawing.Point(662, 0);
            this.panelButtonsSide.Name = "panelButtonsSide";
            this.panelButtonsSide.Size = new System.Drawing.Size(42, 355);
            this.panelButtonsSide.TabIndex = 10;
            // 
            // panelButtonsBottom
            // 
            this.panelButtonsBottom.Controls.Add(this.buttonAddTraining);
            this.panelButtonsBottom.Controls.Add(this.buttonEditTraining);
            this.panelButtonsBottom.Controls.Add(this.buttonRemoveTraining);
            this.panelButtonsBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelButtonsBottom.Location = new System.Drawing.Point(0, 141);
            this.panelButtonsBottom.Name = "panelButtonsBottom";
            this.panelButtonsBottom.Padding = new System.Windows.Forms.Padding(4);
            this.panelButtonsBottom.Size = new System.Drawing.Size(42, 214);
            this.panelButtonsBottom.TabIndex = 0;
            // 
            // buttonAddTraining
            // 
            this.buttonAddTraining.BackColor = System.Drawing.SystemColors.ControlLight;
            this.buttonAddTraining.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.buttonAddTraining.Image = Properties.Resources.plus_16_16;
            this.buttonAddTraining.Location = new System.Drawing.Point(4, 120);
            this.buttonAddTraining.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.buttonAddTraining.Name = "buttonAddTraining";
            this.buttonAddTraining.Size = new System.Drawing.Size(34, 30);
            this.buttonAddTraining.TabIndex = 5;
            this.buttonAddTraining.UseVisualStyleBackColor = false;
            this.buttonAddTraining.Click += new System.EventHandler(this.buttonAddTraining_Click);
            // 
            // buttonEditTraining
            // 
            this.buttonEditTraining.BackColor = System.Drawing.SystemColors.ControlLight;
            this.buttonEditTraining.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.buttonEditTraining.Enabled = false;
            this.buttonEditTraining.Image = Properties.Resources.item_edit_16;
            this.buttonEditTraining.Location = new System.Drawing.Point(4, 150);
            this.buttonEditTraining.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.buttonEditTraining.Name = "buttonEditTraining";
            this.buttonEditTraining.Size = new System.Drawing.Size(34, 30);
            this.buttonEditTraining.TabIndex = 6;
            this.buttonEditTraining.UseVisualStyleBackColor = false;
            this.buttonEditTraining.Click += new System.EventHandler(this.buttonEditTraining_Click);
            // 
            // buttonRemoveTraining
            // 
            this.buttonRemoveTraining.BackColor = System.Drawing.SystemColors.ControlLight;
            this.buttonRemoveTraining.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.buttonRemoveTraining.Enabled = false;
            this.buttonRemoveTraining.Image = Properties.Resources.minus_16_16;
            this.buttonRemoveTraining.Location = new System.Drawing.Point(4, 180);
            this.buttonRemoveTraining.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.buttonRemoveTraining.Name = "buttonRemoveTraining";
            this.buttonRemoveTraining.Size = new System.Drawing.Size(34, 30);
            this.buttonRemoveTraining.TabIndex = 7;
            this.buttonRemoveTraining.UseVisualStyleBackColor = false;
            this.buttonRemoveTraining.Click += new System.EventHandler(this.buttonRemoveTraining_Click);
            // 
            // imageListIcons
            // 
            this.imageListIcons.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.imageListIcons.ImageSize = new System.Drawing.Size(16, 16);
            this.imageListIcons.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // EditEHSSettingDlg
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(228)))), ((int)(((byte)(242)))));
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(718, 437);
            this.Controls.Add(this.panelMainContent);
            this.Controls.Add(this.panelControlButtons);
            this.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(397, 476);
            this.Name = "EditEHSSettingDlg";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Visitors registration setting";
            this.Shown += new System.EventHandler(this.EditWebResourceDlg_Shown);
            this.panelControlButtons.ResumeLayout(false);
            this.panelControlButtonsRight.ResumeLayout(false);
            this.panelMainContent.ResumeLayout(false);
            this.tabControlEHSSetting.ResumeLayout(false);
            this.tabPageEHSGeneral.ResumeLayout(false);
            this.panelGeneral.ResumeLayout(false);
            this.panelNearEndControls.ResumeLayout(false);
            this.panelNearEndControls.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownNearEndAnnouncementHours)).EndInit();
            this.panelContractorRootFolder.ResumeLayout(false);
            this.panel16.ResumeLayout(false);
            this.panelEnableMechanism.ResumeLayout(false);
            this.panelEnableMechanism.PerformLayout();
            this.tabPageEHSActivities.ResumeLayout(false);
            this.panelActivitiesContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewActivities)).EndInit();
            this.panelButtonsContainer.ResumeLayout(false);
            this.panelBottomButtonsContainer.ResumeLayout(false);
            this.tabPageTraining.ResumeLayout(false);
            this.panelTrainingContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewTraining)).EndInit();
            this.panelButtonsSide.ResumeLayout(false);
            this.panelButtonsBottom.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Button buttonHelp;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Panel panelControlButtons;
        private System.Windows.Forms.Panel panelMainContent;
        private System.Windows.Forms.Panel panelControlButtonsRight;
        private System.Windows.Forms.ImageList imageListIcons;
        private System.Windows.Forms.TabControl tabControlEHSSetting;
        private System.Windows.Forms.TabPage tabPageEHSGeneral;
        private System.Windows.Forms.Panel panelGeneral;
        private System.Windows.Forms.Panel panelContractorRootFolder;
        private System.Windows.Forms.Label labelFolder;
        private System.Windows.Forms.Panel panel16;
        private System.Windows.Forms.Button buttonSelectFolder;
        private System.Windows.Forms.Label labelContractorRootFolder;
        private System.Windows.Forms.Panel panelEnableMechanism;
        private System.Windows.Forms.CheckBox checkBoxEnableMechanism;
        private System.Windows.Forms.Label labelVisitorsFolder;
        private System.Windows.Forms.TabPage tabPageEHSActivities;
        private System.Windows.Forms.Panel panelActivitiesContainer;
        private System.Windows.Forms.DataGridView dataGridViewActivities;
        private System.Windows.Forms.DataGridViewTextBoxColumn columnName;
        private System.Windows.Forms.DataGridViewTextBoxColumn columnDescription;
        private System.Windows.Forms.Panel panelButtonsContainer;
        private System.Windows.Forms.Panel panelBottomButtonsContainer;
        private System.Windows.Forms.Button buttonNewActivity;
        private System.Windows.Forms.Button buttonEditActivity;
        private System.Windows.Forms.Button buttonDeleteActivity;
        private System.Windows.Forms.TabPage tabPageTraining;
        private System.Windows.Forms.Panel panelTrainingContainer;
        private System.Windows.Forms.DataGridView dataGridViewTraining;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private System.Windows.Forms.Panel panelButtonsSide;
        private System.Windows.Forms.Panel panelButtonsBottom;
        private System.Windows.Forms.Button buttonAddTraining;
        private System.Windows.Forms.Button buttonEditTraining;
        private System.Windows.Forms.Button buttonRemoveTraining;
        private System.Windows.Forms.Panel panelNearEndControls;
        private System.Windows.Forms.Label labelHours;
        private System.Windows.Forms.NumericUpDown numericUpDownNearEndAnnouncementHours;
        private System.Windows.Forms.Label labelNearEndAnnouncementHeader;

        #endregion
    }
}
