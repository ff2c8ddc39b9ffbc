/*
 * Lets a user who is an EHS trainer grant or prolong trainings for one trainee, and returns the
 * new records. Edit loads the user's trainer records and the trainee's applied trainings, merges
 * them into TrainingChange rows and binds those rows to the grid. Selecting a row copies its state
 * into the check box, date picker and note box. Editing those controls rebuilds the selected row's
 * newTraining through UpdateSelectedItem. On OK, Edit fills each new record with trainer, training
 * and trainee ids and returns them; on any other result it returns null.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using RALLARIO.Winform.Translations;
using System.IO;
using System.Reflection;
using VallaFen.Core;
using VallaFen.Database;
using RALLARIO.Winform.Configuration;

namespace SelriVex.Dialogs
{
    public class ApplyEHSTrainingProlongDlg : Form, ITranslatable
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button buttonHelp;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Label labelTraining;
        private System.Windows.Forms.Label labelNote;
        private System.Windows.Forms.Label labelValidity;
        private System.Windows.Forms.TextBox textBoxNote;
        private System.Windows.Forms.DateTimePicker dateTimePickerValidity;
        private System.Windows.Forms.DataGridView dgvTrainings;
        private System.Windows.Forms.DataGridViewTextBoxColumn Name;
        private System.Windows.Forms.DataGridViewTextBoxColumn Date;
        private System.Windows.Forms.CheckBox checkBoxValid;

        #region ITranslatable Members

        /// <summary>
        /// Maps the translation interface's caption onto the form's title bar text.
        /// </summary>
        public string Caption
        {
            get { return Text; }
            set { Text = value; }
        }


        public ApplyEHSTrainingProlongDlg()
        {
            // InitializeComponent must run first, since LoadStrings writes into the buttons it
            // creates.
            InitializeComponent();
            LoadStrings();
            LoadConfiguration();
            // Without this the grid would add a column for every public TrainingChange property;
            // only the designer's two columns, bound to DisplayName and DisplayDate, are shown.
            this.dgvTrainings.AutoGenerateColumns = false;
        }

        /// <summary>
        /// Vraci vsechny pojmenovane prvky.
        /// </summary>
        /// <returns></returns>
        public NameValueCollection GetNames()
        {
            NameValueCollection names = TranslationManager.GetNames(this);
            // The three buttons are dropped from the list because LoadStrings sets their texts
            // from DiaText.
            names.Remove(buttonOK.Name);
            names.Remove(buttonCancel.Name);
            names.Remove(buttonHelp.Name);
            return names;
        }


        [Translatable]
        static string rsNoTrainingsAvailable = "Není k dispozici žádná další způsobilost, kterou byste mohli uživateli přidělit!";
        [Translatable]
        static string rsTitle = "Udělení kvalifikace";

        public void LoadStrings()
        {
            TranslationManager.LoadStrings(this);
            Caption = rsTitle;
            buttonOK.Text = DiaText.OK;
            buttonCancel.Text = DiaText.CANCEL;
            buttonHelp.Text = DiaText.HELP;
        }

        #endregion

        private void buttonHelp_Click(object sender, EventArgs e)
        {
            try
            {
                string filename = @"file://" + Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + Path.DirectorySeparatorChar + DiaText.UsersGuideFileName;
                Process.Start(filename);
            }
            catch
            {
                MessageBox.Show(DiaText.CannotOpenHelpFile, DiaText.ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Prepne na anglictinu a zpet
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonOK_KeyDown(object sender, KeyEventArgs e)
        {
            // This fires only while the OK button has focus, because the handler is attached to
            // that button alone.
            if (e.KeyCode == Keys.T && e.Modifiers == Keys.Alt) // Alt+T
            {
                TranslationManager.Manager.Translate(this);
            }
        }

        /// <summary>
        /// One grid row: the trainee's existing record for a training, the record being granted in
        /// this dialog, and the training itself. Editable is true only for trainings the logged
        /// user is a trainer for.
        /// </summary>
        public class TrainingChange
        {
            public EHSAppliedTraining currentTraining { get; set; }
            public EHSAppliedTraining newTraining { get; set; }
            public EHSTraining training { get; set; }

            public bool Editable { get; set; }

            public string DisplayName { get { return this.training.Name; } }
            /// <summary>
            /// Shows the pending date first, then the current one, else three dashes, in invariant
            /// yyyy/MM/dd form, so a row's date changes as soon as the user edits it.
            /// </summary>
            public string DisplayDate { get { if (this.newTraining != null) { return this.newTraining.ValidTo.ToString("yyyy/MM/dd", System.Globalization.CultureInfo.InvariantCulture); } if (this.currentTraining != null) { return this.currentTraining.ValidTo.ToString("yyyy/MM/dd", System.Globalization.CultureInfo.InvariantCulture); } return "---"; } }
        }

        public static List<EHSAppliedTraining> Edit(IDPerson loggedUser, IDPerson trainee, IDDatabase database)
        {
            ApplyEHSTrainingProlongDlg dlg = new ApplyEHSTrainingProlongDlg();
            List<TrainingChange> trainingChanges = new List<TrainingChange>();

            List<EHSTrainer> ehsTrainers = new List<EHSTrainer>();
            List<EHSAppliedTraining> ehsAppliedTrainings = new List<EHSAppliedTraining>();

            // Ids of the logged user's trainer records; each one names the training it lets the
            // user grant.
            List<int> trainerIds = database.EHSTrainerGetIdList_idOsoba(loggedUser.Id, false, true);
            List<int> trainingIds = new List<int>();

            foreach (int trainerId in trainerIds)
            {
                EHSTrainer ehsTrainer =database.EHSTrainerLoad(trainerId);
                ehsTrainers.Add(ehsTrainer);
                // A user holding two trainer records for one training adds its id twice, which
                // gives two rows.
                trainingIds.Add(ehsTrainer.Id_EHSTraining);
            }

            foreach (int ehsAppliedTrainingId in database.EHSAppliedTrainingGetIdList_idPerson(false, true, trainee.Id))
            {
                ehsAppliedTrainings.Add(database.EHSAppliedTrainingLoad(ehsAppliedTrainingId));
            }

            foreach (int trainingId in trainingIds)
            {
                TrainingChange change = new TrainingChange();
                change.Editable = true;
                change.training = database.EHSTrainingLoad(trainingId);
                trainingChanges.Add(change);
            }

            foreach(EHSAppliedTraining ehsAppliedTraining in ehsAppliedTrainings)
            {
                // Merges the existing record into the editable row for the same training. Find
                // returns the first match, so with duplicate rows only the first row gets it.
                TrainingChange change = trainingChanges.Find(x => x.training.Id == ehsAppliedTraining.Id_EHSTraining);

                if (change == null)
                {
                    // The trainee holds a training this user cannot grant, so it is shown for
                    // reference with Editable false.
                    change = new TrainingChange();
                    change.Editable = false;
                    change.currentTraining = ehsAppliedTraining;
                    change.training = database.EHSTrainingLoad(ehsAppliedTraining.Id_EHSTraining);
                    trainingChanges.Add(change);
                }
                else
                {
                    change.currentTraining = ehsAppliedTraining;
                }
            }

            // The grid binds to the list itself, so UpdateSelectedItem changes these same objects,
            // and Edit reads them back after the dialog closes.
            dlg.dgvTrainings.DataSource = trainingChanges;

            // Only buttonOK returns OK; Cancel, Esc and the close box give another result, and
            // null is returned.
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                List<EHSAppliedTraining> ehsAppliedTrainingsResult = new List<EHSAppliedTraining>();
                foreach(TrainingChange tc in trainingChanges)
                {
                    // Rows without a pending record are skipped, so rows the user only looked at
                    // add nothing.
                    if (tc.newTraining != null)
                    {
                        // First takes the first trainer record for the training when the user
                        // has several.
                        tc.newTraining.Id_EHSTrainer = ehsTrainers.First(x => x.Id_EHSTraining == tc.training.Id).Id;
                        tc.newTraining.Id_EHSTraining = tc.training.Id;
                        // The trainee id is set here and not in UpdateSelectedItem, since the
                        // dialog holds no reference to the trainee.
                        tc.newTraining.Id_Person = trainee.Id;
                        ehsAppliedTrainingsResult.Add(tc.newTraining);
                    }
                }
                return ehsAppliedTrainingsResult;
            }
            else
                return null;

        }

        #region Events

        private void EditEventRuleArgDlg_FormClosing(object sender, FormClosingEventArgs e)
        {
            NameValueCollection result = new NameValueCollection();
        }

        #endregion


        #region Configuration

        void LoadConfiguration()
        {
        }

        #endregion

        private void buttonOK_Click(object sender, EventArgs e)
        {

        }

        private void dgvTrainings_SelectionChanged(object sender, EventArgs e)
        {
            // Handlers are detached while the controls are filled from the row. Otherwise each
            // assignment would call UpdateSelectedItem and create a newTraining for a row the user
            // only viewed.
            checkBoxValid.CheckedChanged -= checkBoxValid_CheckedChanged;
            textBoxNote.TextChanged -= textBoxNote_TextChanged;
            dateTimePickerValidity.ValueChanged -= dateTimePickerValidity_ValueChanged;

            // MultiSelect is off, so the count is zero or one; with zero the controls keep their
            // last values.
            if (dgvTrainings.SelectedRows.Count == 1)
            {

                TrainingChange trainingChange = (TrainingChange)dgvTrainings.SelectedRows[0].DataBoundItem;
                if (trainingChange.newTraining != null)
                {

                    checkBoxValid.Checked = true;
                    if (trainingChange.currentTraining != null)
                    {
                        // With a current record the box stays checked and disabled, so a pending
                        // prolongation cannot be removed by unchecking it.
                        checkBoxValid.Enabled = false;
                    }
                    else
                    {
                        checkBoxValid.Enabled = true;
                    }

                    // MaxDate is one year from now, or the record's own ValidTo if that is later,
                    // so an existing later date still fits. Example: a record valid three years
                    // ahead gives that day plus one second; one valid for another month gives one
                    // year from now.
                    if (trainingChange.newTraining.ValidTo > DateTime.Now.AddYears(1))
                    {
                        this.dateTimePickerValidity.MaxDate = trainingChange.newTraining.ValidTo.AddSeconds(1);
                    }
                    else
                    {
                        this.dateTimePickerValidity.MaxDate = DateTime.Now.AddYears(1).AddSeconds(1);
                    }


                    // Value is assigned only after MaxDate because DateTimePicker throws when
                    // Value exceeds MaxDate; the extra second in MaxDate keeps ValidTo itself
                    // inside the range.
                    this.dateTimePickerValidity.Value = trainingChange.newTraining.ValidTo;
                    this.textBoxNote.Text = trainingChange.newTraining.Description;
                    this.dateTimePickerValidity.Enabled = true;
                }
                else if (trainingChange.currentTraining != null)
                {
                    checkBoxValid.Checked = true;
                    checkBoxValid.Enabled = false;
                    if (trainingChange.currentTraining.ValidTo > DateTime.Now.AddYears(1))
                    {
                        this.dateTimePickerValidity.MaxDate = trainingChange.currentTraining.ValidTo.AddSeconds(1);
                    }
                    else
                    {
                        this.dateTimePickerValidity.MaxDate = DateTime.Now.AddYears(1).AddSeconds(1);
                    }

                    this.dateTimePickerValidity.Value = trainingChange.currentTraining.ValidTo;
                    this.textBoxNote.Text = trainingChange.currentTraining.Description;
                    // Only rows the user may grant let the date be changed; other rows are
                    // read-only views.
                    this.dateTimePickerValidity.Enabled = trainingChange.Editable;
                }
                else
                {
                    checkBoxValid.Enabled = trainingChange.Editable;
                    checkBoxValid.Checked = false;
                    this.dateTimePickerValidity.MaxDate = DateTime.Now.AddYears(1).AddSeconds(1);
                    // Now is read again here, a moment after MaxDate was set; the extra second in
                    // MaxDate keeps this later value inside the range.
                    this.dateTimePickerValidity.Value = DateTime.Now.AddYears(1);
                    this.dateTimePickerValidity.Enabled = false;
                    this.textBoxNote.Text = string.Empty;
                }


                // The note follows the date picker, so both are editable or both are locked.
                this.textBoxNote.Enabled = this.dateTimePickerValidity.Enabled;
            }

            // Reattached even when nothing is selected, so after every call each handler stays
            // subscribed once.
            checkBoxValid.CheckedChanged += checkBoxValid_CheckedChanged;
            textBoxNote.TextChanged += textBoxNote_TextChanged;
            dateTimePickerValidity.ValueChanged += dateTimePickerValidity_ValueChanged;
        }

        private void checkBoxValid_CheckedChanged(object sender, EventArgs e)
        {
            // Checking enables the date and note and creates a pending record; unchecking locks
            // them and clears it.
            this.dateTimePickerValidity.Enabled = checkBoxValid.Checked;
            this.textBoxNote.Enabled = checkBoxValid.Checked;
            UpdateSelectedItem();
        }

        private void UpdateSelectedItem()
        {
            if (dgvTrainings.SelectedRows.Count == 1)
            {
                TrainingChange trainingChange = (TrainingChange)dgvTrainings.SelectedRows[0].DataBoundItem;
                if (checkBoxValid.Checked)
                {
                    // A fresh record is built on every change, so the pending record mirrors the
                    // current control values. The trainer and trainee ids are filled in only by
                    // Edit.
                    trainingChange.newTraining = new EHSAppliedTraining();
                    trainingChange.newTraining.ValidTo = dateTimePickerValidity.Value;
                    trainingChange.newTraining.Description = textBoxNote.Text;
                    trainingChange.newTraining.Id_EHSTraining = trainingChange.training.Id;
                }
                else
                {
                    trainingChange.newTraining = null;
                }
                // Redraws the grid so DisplayDate shows the new or restored date.
                dgvTrainings.Refresh();
            }
        }

        private void dateTimePickerValidity_ValueChanged(object sender, EventArgs e)
        {
            UpdateSelectedItem();
        }

        private void textBoxNote_TextChanged(object sender, EventArgs e)
        {
            UpdateSelectedItem();
        }

        /// <summary>
        /// Releases the designer container, if any, on explicit disposal, then lets Form release
        /// its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Designer layout: OK and Cancel close the dialog with their DialogResult and act as Enter
        /// and Esc. The date picker and note start disabled. The grid is read-only with single
        /// full-row selection, and its two columns bind to DisplayName and DisplayDate.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ApplyEHSTrainingProlongDlg));
            this.buttonHelp = new System.Windows.Forms.Button();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.labelTraining = new System.Windows.Forms.Label();
            this.labelNote = new System.Windows.Forms.Label();
            this.labelValidity = new System.Windows.Forms.Label();
            this.textBoxNote = new System.Windows.Forms.TextBox();
            this.dateTimePickerValidity = new System.Windows.Forms.DateTimePicker();
            this.dgvTrainings = new System.Windows.Forms.DataGridView();
            this.Name = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Date = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.checkBoxValid = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.dgvTrainings)).BeginInit();
            this.SuspendLayout();
            // 
            // buttonHelp
            // 
            this.buttonHelp.Location = new System.Drawing.Point(338, 332);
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
            this.buttonOK.Location = new System.Drawing.Point(138, 332);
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
            this.buttonCancel.Location = new System.Drawing.Point(238, 332);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(94, 37);
            this.buttonCancel.TabIndex = 7;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // labelTraining
            // 
            this.labelTraining.AutoSize = true;
            this.labelTraining.Location = new System.Drawing.Point(10, 19);
            this.labelTraining.Name = "labelTraining";
            this.labelTraining.Size = new System.Drawing.Size(79, 17);
            this.labelTraining.TabIndex = 4;
            this.labelTraining.Text = "Způsobilost:";
            // 
            // labelNote
            // 
            this.labelNote.AutoSize = true;
            this.labelNote.Location = new System.Drawing.Point(10, 289);
            this.labelNote.Name = "labelNote";
            this.labelNote.Size = new System.Drawing.Size(70, 17);
            this.labelNote.TabIndex = 2;
            this.labelNote.Text = "Poznámka:";
            // 
            // labelValidity
            // 
            this.labelValidity.AutoSize = true;
            this.labelValidity.Location = new System.Drawing.Point(10, 249);
            this.labelValidity.Name = "labelValidity";
            this.labelValidity.Size = new System.Drawing.Size(77, 17);
            this.labelValidity.TabIndex = 9;
            this.labelValidity.Text = "Platnost do:";
            // 
            // textBoxNote
            // 
            this.textBoxNote.Enabled = false;
            this.textBoxNote.Location = new System.Drawing.Point(110, 286);
            this.textBoxNote.Name = "textBoxNote";
            this.textBoxNote.Size = new System.Drawing.Size(446, 25);
            this.textBoxNote.TabIndex = 11;
            this.textBoxNote.TextChanged += new System.EventHandler(this.textBoxNote_TextChanged);
            // 
            // dateTimePickerValidity
            // 
            this.dateTimePickerValidity.Enabled = false;
            this.dateTimePickerValidity.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dateTimePickerValidity.Location = new System.Drawing.Point(138, 249);
            this.dateTimePickerValidity.Name = "dateTimePickerValidity";
            this.dateTimePickerValidity.Size = new System.Drawing.Size(418, 25);
            this.dateTimePickerValidity.TabIndex = 12;
            this.dateTimePickerValidity.ValueChanged += new System.EventHandler(this.dateTimePickerValidity_ValueChanged);
            // 
            // dgvTrainings
            // 
            this.dgvTrainings.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvTrainings.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Name,
            this.Date});
            this.dgvTrainings.Location = new System.Drawing.Point(110, 12);
            this.dgvTrainings.MultiSelect = false;
            this.dgvTrainings.Name = "dgvTrainings";
            this.dgvTrainings.ReadOnly = true;
            this.dgvTrainings.RowHeadersVisible = false;
            this.dgvTrainings.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvTrainings.ShowEditingIcon = false;
            this.dgvTrainings.Size = new System.Drawing.Size(446, 218);
            this.dgvTrainings.TabIndex = 13;
            this.dgvTrainings.SelectionChanged += new System.EventHandler(this.dgvTrainings_SelectionChanged);
            // 
            // Name
            // 
            this.Name.DataPropertyName = "DisplayName";
            this.Name.HeaderText = "Name";
            this.Name.Name = "Name";
            this.Name.ReadOnly = true;
            this.Name.Width = 320;
            // 
            // Date
            // 
            this.Date.DataPropertyName = "DisplayDate";
            this.Date.HeaderText = "Date";
            this.Date.Name = "Date";
            this.Date.ReadOnly = true;
            // 
            // checkBoxValid
            // 
            this.checkBoxValid.AutoSize = true;
            this.checkBoxValid.Location = new System.Drawing.Point(110, 254);
            this.checkBoxValid.Name = "checkBoxValid";
            this.checkBoxValid.Size = new System.Drawing.Size(15, 14);
            this.checkBoxValid.TabIndex = 14;
            this.checkBoxValid.UseVisualStyleBackColor = true;
            this.checkBoxValid.CheckedChanged += new System.EventHandler(this.checkBoxValid_CheckedChanged);
            // 
            // ApplyEHSTrainingProlongDlg
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.FromArgb(215, 228, 242);
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(568, 381);
            this.Controls.Add(this.checkBoxValid);
            this.Controls.Add(this.dgvTrainings);
            this.Controls.Add(this.dateTimePickerValidity);
            this.Controls.Add(this.textBoxNote);
            this.Controls.Add(this.labelValidity);
            this.Controls.Add(this.labelTraining);
            this.Controls.Add(this.labelNote);
            this.Controls.Add(this.buttonHelp);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Apply Training";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.EditEventRuleArgDlg_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.dgvTrainings)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }

}
