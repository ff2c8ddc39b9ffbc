/*
 * A modal dialog for assigning one training to a trainee, opened and read through the static Edit
 * method. Edit takes the trainings covered by the logged user's trainer records, drops the ones
 * the trainee already holds, and sorts the rest by name. If none remain it shows a warning and
 * returns null. Otherwise it fills the combo box and shows the form; picking a training pre-fills
 * the validity date from that training's period. On OK, Edit builds an unsaved EHSAppliedTraining
 * from the selection, and on any other result it returns null.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

using RALLARIO.Winform.Translations;

using VallaFen.Database;
using VallaFen.Core;

namespace SelriVex.Dialogs
{
    /// <summary>
    /// The ITranslatable contract is met by GetNames and LoadStrings; the constructor runs
    /// InitializeComponent first so the controls exist before text and configuration are applied to
    /// them.
    /// </summary>
    public class ApplyEHSTrainingDlg : Form, ITranslatable
    {
        /// <summary>
        /// Text that will be written in form's caption bar. 
        /// </summary>
        public string Caption
        {
            get
            {
                return this.Text;
            }
            set
            {
                this.Text = value;
            }
        }

        /// <summary>
        /// Warning that Edit shows when the filtered list is empty; the attribute marks it for
        /// translation, and the literal is the Czech default.
        /// </summary>
        [Translatable]
        private static string rsNoTrainingsAvailable = "Není k dispozici žádná další způsobilost, kterou byste mohli uživateli přidělit!";  //cs-CZ

        public ApplyEHSTrainingDlg()
        {
            this.InitializeComponent();
            this.LoadStrings();
            this.LoadConfiguration();
        }

        /// <summary>
        /// The three buttons are left out of the translatable names because LoadStrings sets their
        /// text from DiaText, which would overwrite any translation entry.
        /// </summary>
        public NameValueCollection GetNames()
        {
            NameValueCollection names = TranslationManager.GetNames(this);
            names.Remove(this.buttonOK.Name);
            names.Remove(this.buttonCancel.Name);
            names.Remove(this.buttonHelp.Name);
            return names;
        }

        public void LoadStrings()
        {
            // načteme z překladu ty komponenty bez dalších nastavení (typicky názvy formulářů, popisky - labels)
            TranslationManager.LoadStrings(this);

            // načteme ty co s musí načíst explicitně z řetězců dané aplikace, případně je někam vypisovat v kódu
            this.buttonOK.Text = DiaText.OK;
            this.buttonCancel.Text = DiaText.CANCEL;
            this.buttonHelp.Text = DiaText.HELP;
        }

        #region Ovládací tlačítka formuláře

        private void buttonHelp_Click(object sender, EventArgs e)
        {
            try
            {
                string pathProtocol = "file://";
                string pathDirectory = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                System.Diagnostics.Process.Start(pathProtocol + pathDirectory + Path.DirectorySeparatorChar + DiaText.UsersGuideFileName);
            }
            catch { MessageBox.Show(DiaText.CannotOpenHelpFile, DiaText.ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error); }
        }

        /// <summary>
        /// Alt+T pressed while the OK button has focus opens the translation manager for this form.
        /// </summary>
        private void buttonOK_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.T && e.Modifiers == Keys.Alt)
            {
                TranslationManager.Manager.Translate(this);
            }
        }
        #endregion

        public static EHSAppliedTraining Edit(IDPerson loggedUser,IDPerson trainee, IDDatabase database)
        {
            ApplyEHSTrainingDlg dlg = new ApplyEHSTrainingDlg();

            #region Compute list of EHSTrainings can be applied ...

            List<EHSTraining> EHSTrainings = new List<EHSTraining>();
            
            // Each id names a trainer record of the logged user, and each record points to exactly
            // one training, so the trainings this user may assign are collected here.
            List<int> idListEHSTrainers_idOsoba = database.EHSTrainerGetIdList_idOsoba(loggedUser.Id,false,true);
            List<EHSTrainer> EHSTrainersByLoggedUser = new List<EHSTrainer>();
            List<int> listIdEHSTraining = new List<int>();
            foreach (int idEHSTrainer_idOsoba in idListEHSTrainers_idOsoba)
            {
                EHSTrainer EHSTrainer_idOsoba = database.EHSTrainerLoad(idEHSTrainer_idOsoba);
                EHSTrainersByLoggedUser.Add(EHSTrainer_idOsoba);

                //fill list of EHSTrainingIDs to apply
                listIdEHSTraining.Add(EHSTrainer_idOsoba.Id_EHSTraining);
            }

            // List.Remove drops only the first match, so duplicates matter: trainer trainings [3,
            // 5, 5] with an existing trainee record for 5 leave [3, 5].
            foreach (int item in database.EHSAppliedTrainingGetIdList_idPerson(false, true, trainee.Id))
            {
                int idEHStraining = database.EHSAppliedTrainingLoad(item).Id_EHSTraining;
                listIdEHSTraining.Remove(idEHStraining);
            }
            
            //fill list of EHSTrainings to apply
            foreach (int idEHStraining in listIdEHSTraining)
            {
                EHSTrainings.Add(database.EHSTrainingLoad(idEHStraining));
            }

            EHSTrainings = EHSTrainings.OrderBy(x => x.Name).ToList();
            #endregion

            // The dialog object already exists but is never shown on this path.
            if(EHSTrainings.Count == 0)
            {
                MessageBox.Show(rsNoTrainingsAvailable, DiaText.WARNING, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return null;
            }

            dlg.comboBoxTraining.DataSource = EHSTrainings;
            dlg.comboBoxTraining.DisplayMember = "Name";

            if (dlg.ShowDialog() == DialogResult.OK)
            {
                EHSAppliedTraining EHSAppliedTraining = new EHSAppliedTraining
                {
                    Description = dlg.textBoxNote.Text,
                    Id_EHSTrainer = EHSTrainersByLoggedUser.First(x => x.Id_EHSTraining == ((EHSTraining)dlg.comboBoxTraining.SelectedItem).Id).Id,
                    Id_EHSTraining = ((EHSTraining)dlg.comboBoxTraining.SelectedItem).Id,
                    Id_Person = trainee.Id,
                    ValidTo = new DateTime(dlg.dateTimePickerValidity.Value.Year, dlg.dateTimePickerValidity.Value.Month, dlg.dateTimePickerValidity.Value.Day).AddDays(1).AddSeconds(-1)
                };
                return EHSAppliedTraining;
            }
            return null;
        }

        #region Uložení konfigurace uživatlského rozhraní ???
        /// <summary>
        /// Writes an empty section under the form's name; LoadConfiguration reads the same section
        /// name when the form is built.
        /// </summary>
        private void EditEventRuleArgDlg_FormClosing(object sender, FormClosingEventArgs e)
        {
            NameValueCollection section = new NameValueCollection();
            RALLARIO.Winform.Configuration.ConfigurationXml.SetSection(this, this.Name, section);
        }

        private void LoadConfiguration()
        {
            RALLARIO.Winform.Configuration.ConfigurationXml.GetSection(this, this.Name);
        }
        #endregion

        #region Event methods ...

        private void buttonOK_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Sets the validity picker to the current moment plus the selected training's Validity in
        /// its unit, e.g. Month with Validity 6 gives six months from now. A unit not listed leaves
        /// the picker at the current moment. The user can still change the date before OK.
        /// </summary>
        private void comboBoxTraining_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (comboBoxTraining.SelectedItem != null)
            {
                DateTime now = DateTime.Now;
                switch (((EHSTraining)comboBoxTraining.SelectedItem).Unit)
                {
                    #region cases...
                    case EHSTraining.EHSTrainingUnit.Years:
                        {
                            now = now.AddYears(((EHSTraining)comboBoxTraining.SelectedItem).Validity);
                            break;
                        }
                    case EHSTraining.EHSTrainingUnit.Month:
                        {
                            now = now.AddMonths(((EHSTraining)comboBoxTraining.SelectedItem).Validity);
                            break;
                        }
                    case EHSTraining.EHSTrainingUnit.Days:
                        {
                            now = now.AddDays(((EHSTraining)comboBoxTraining.SelectedItem).Validity);
                            break;
                        }
                    #endregion
                }
                this.dateTimePickerValidity.Value = now;
            }
        }
        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        #region Clen্nen· prostredk্
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components is only created by designer code that needs it, so it may be null here.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ApplyEHSTrainingDlg));
            this.buttonHelp = new System.Windows.Forms.Button();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.labelTraining = new System.Windows.Forms.Label();
            this.labelNote = new System.Windows.Forms.Label();
            this.comboBoxTraining = new System.Windows.Forms.ComboBox();
            this.labelValidity = new System.Windows.Forms.Label();
            this.textBoxNote = new System.Windows.Forms.TextBox();
            this.dateTimePickerValidity = new System.Windows.Forms.DateTimePicker();
            this.SuspendLayout();
            // 
            // buttonHelp
            // 
            this.buttonHelp.Location = new System.Drawing.Point(227, 146);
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
            this.buttonOK.Location = new System.Drawing.Point(27, 146);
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
            this.buttonCancel.Location = new System.Drawing.Point(127, 146);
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
            this.labelNote.Location = new System.Drawing.Point(10, 99);
            this.labelNote.Name = "labelNote";
            this.labelNote.Size = new System.Drawing.Size(70, 17);
            this.labelNote.TabIndex = 2;
            this.labelNote.Text = "Poznámka:";
            // 
            // comboBoxTraining
            // 
            this.comboBoxTraining.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxTraining.FormattingEnabled = true;
            this.comboBoxTraining.Location = new System.Drawing.Point(110, 16);
            this.comboBoxTraining.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.comboBoxTraining.Name = "comboBoxTraining";
            this.comboBoxTraining.Size = new System.Drawing.Size(226, 25);
            this.comboBoxTraining.TabIndex = 5;
            this.comboBoxTraining.SelectedIndexChanged += new System.EventHandler(this.comboBoxTraining_SelectedIndexChanged);
            // 
            // labelValidity
            // 
            this.labelValidity.AutoSize = true;
            this.labelValidity.Location = new System.Drawing.Point(10, 59);
            this.labelValidity.Name = "labelValidity";
            this.labelValidity.Size = new System.Drawing.Size(77, 17);
            this.labelValidity.TabIndex = 9;
            this.labelValidity.Text = "Platnost do:";
            // 
            // textBoxNote
            // 
            this.textBoxNote.Location = new System.Drawing.Point(110, 96);
            this.textBoxNote.Name = "textBoxNote";
            this.textBoxNote.Size = new System.Drawing.Size(226, 25);
            this.textBoxNote.TabIndex = 11;
            // 
            // dateTimePickerValidity
            // 
            this.dateTimePickerValidity.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dateTimePickerValidity.Location = new System.Drawing.Point(110, 56);
            this.dateTimePickerValidity.Name = "dateTimePickerValidity";
            this.dateTimePickerValidity.Size = new System.Drawing.Size(226, 25);
            this.dateTimePickerValidity.TabIndex = 12;
            // 
            // ApplyEHSTrainingDlg
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(228)))), ((int)(((byte)(242)))));
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(349, 197);
            this.Controls.Add(this.dateTimePickerValidity);
            this.Controls.Add(this.textBoxNote);
            this.Controls.Add(this.labelValidity);
            this.Controls.Add(this.comboBoxTraining);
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
            this.Name = "ApplyEHSTrainingDlg";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Apply Training";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.EditEventRuleArgDlg_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        #region Ovládací prvky formuláře
        private System.Windows.Forms.Button buttonHelp;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Label labelTraining;
        private System.Windows.Forms.Label labelNote;
        /// <summary>
        /// Its items are EHSTraining objects bound in Edit, which is why Edit and the selection
        /// handler cast SelectedItem to EHSTraining.
        /// </summary>
        private System.Windows.Forms.ComboBox comboBoxTraining;
        private System.Windows.Forms.Label labelValidity;
        private System.Windows.Forms.TextBox textBoxNote;
        private System.Windows.Forms.DateTimePicker dateTimePickerValidity;
        #endregion
    }
}
