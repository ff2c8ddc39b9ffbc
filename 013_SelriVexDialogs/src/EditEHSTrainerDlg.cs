/*
 * Shows a modal dialog for editing a trainer's EHS training record: a training picked from a
 * name-sorted list, a validity end date and a note. The static Edit method fills the controls,
 * runs the dialog and copies the values back into the passed object only when the dialog ends with
 * OK. Before the dialog closes, the OK click handler moves the date to the last second of the
 * chosen day. If that moment has already passed, it keeps the dialog open. Captions come from the
 * translation manager, and the three buttons use shared texts.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.Windows.Forms;
using VallaFen.Utils;
using VallaFen.Core;
using VallaFen.Database;

namespace SelriVex.Dialogs
{
    public partial class EditEHSTrainerDlg : Form, RALLARIO.Winform.Translations.ITranslatable
    {
        /// <summary>
        /// Warning text shown by the OK handler when the chosen validity has already passed.
        /// </summary>
        [RALLARIO.Winform.Translations.Translatable]
        static string rsDatePast = "Datum není možné nastavit do minulosti!";

        public string Caption
        {
            get { return this.Text; }
            set { this.Text = value; }
        }

        public EditEHSTrainerDlg()
        {
            InitializeComponent();
            LoadStrings();
            LoadConfiguration();
        }

        public System.Collections.Specialized.NameValueCollection GetNames()
        {
            System.Collections.Specialized.NameValueCollection names = RALLARIO.Winform.Translations.TranslationManager.GetNames(this);

            // The three buttons are left out of the translatable names because LoadStrings sets
            // their texts from shared DiaText values.
            names.Remove(buttonOK.Name);
            names.Remove(buttonCancel.Name);
            names.Remove(buttonHelp.Name);
            return names;
        }

        public void LoadStrings()
        {
            RALLARIO.Winform.Translations.TranslationManager.LoadStrings(this);
            this.buttonOK.Text = RALLARIO.Winform.Translations.DiaText.OK;
            this.buttonCancel.Text = RALLARIO.Winform.Translations.DiaText.CANCEL;
            this.buttonHelp.Text = RALLARIO.Winform.Translations.DiaText.HELP;
        }

        private void buttonHelp_Click(object sender, EventArgs e)
        {
            try
            {
                // Builds a file URL to the user's guide in the folder of the executing assembly.
                // Any failure to start it shows the error message below.
                System.Diagnostics.Process.Start("file://" + System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location) + System.IO.Path.DirectorySeparatorChar + RALLARIO.Winform.Translations.DiaText.UsersGuideFileName);
            }
            catch
            {
                System.Windows.Forms.MessageBox.Show(RALLARIO.Winform.Translations.DiaText.CannotOpenHelpFile, RALLARIO.Winform.Translations.DiaText.ERROR, MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }

        private void buttonOK_KeyDown(object sender, KeyEventArgs e)
        {
            // Alt+T while the OK button has focus opens translation of this form's strings.
            if ((e.KeyCode == Keys.T) && (e.Modifiers == Keys.Alt))
            {
                RALLARIO.Winform.Translations.TranslationManager.Manager.Translate(this);
            }
        }

        /// <summary>
        /// On OK, returns the same ehsTrainer instance with its fields overwritten. On cancel,
        /// returns null and leaves ehsTrainer unchanged. Each id is loaded with its own database
        /// call.
        /// </summary>
        public static EHSTrainer Edit(EHSTrainer ehsTrainer, List<int> availableEHSTrainingIds, IDDatabase database, bool newItem)
        {
            EditEHSTrainerDlg dlg = new EditEHSTrainerDlg();

            dlg.textBoxNote.Text = ehsTrainer.Description;

            List<EHSTraining> ehsTrainings = new List<EHSTraining>();
            foreach (int id in availableEHSTrainingIds)
            {
                ehsTrainings.Add(database.EHSTrainingLoad(id));
            }
            var ehsTrainingOredered = ehsTrainings.OrderBy(x => x.Name);
            dlg.comboBoxTraining.DisplayMember = "Name";
            dlg.comboBoxTraining.Items.AddRange(ehsTrainingOredered.ToArray());

            if (newItem)
            {
                dlg.comboBoxTraining.SelectedIndex = 0;
                dlg.dateTimePickerValidity.Value = DateTime.Now.AddYears(1);
            }
            else
            {
                foreach (var item in dlg.comboBoxTraining.Items)
                {
                    if (((EHSTraining)item).Id == ehsTrainer.Id_EHSTraining)
                    {
                        dlg.comboBoxTraining.SelectedItem = item;
                        break;
                    }
                }
                dlg.dateTimePickerValidity.Value = ehsTrainer.ValidTo;
            }

            if (dlg.ShowDialog() == DialogResult.OK)
            {
                if (dlg.comboBoxTraining.SelectedItem != null)
                    ehsTrainer.Id_EHSTraining = ((EHSTraining)dlg.comboBoxTraining.SelectedItem).Id;
                ehsTrainer.Description = dlg.textBoxNote.Text;
                // The OK click handler has already run by now, so this value is the end-of-day
                // time, not the time picked.
                ehsTrainer.ValidTo = dlg.dateTimePickerValidity.Value;
                return ehsTrainer;
            }
            return null;
        }

        private void EditEventRuleArgDlg_FormClosing(object sender, FormClosingEventArgs e)
        {
            System.Collections.Specialized.NameValueCollection section = new System.Collections.Specialized.NameValueCollection();
            RALLARIO.Winform.Configuration.ConfigurationXml.SetSection(this, this.Name, section);
        }

        private void LoadConfiguration()
        {
            System.Collections.Specialized.NameValueCollection section = RALLARIO.Winform.Configuration.ConfigurationXml.GetSection(this, this.Name);
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // Any time on the chosen day becomes that day at 23:59:59: midnight, plus one day,
            // minus one second.
            dateTimePickerValidity.Value = new DateTime(dateTimePickerValidity.Value.Year, dateTimePickerValidity.Value.Month, dateTimePickerValidity.Value.Day).AddDays(1).AddSeconds(-1);
            if (DateTime.Now > dateTimePickerValidity.Value)
            {
                MessageBox.Show(rsDatePast, RALLARIO.Winform.Translations.DiaText.WARNING, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                // buttonOK's DialogResult is OK, which would close the form. Resetting it to None
                // keeps the dialog open so the date can be corrected.
                this.DialogResult = DialogResult.None;
                dateTimePickerValidity.Focus();
            }
        }
    }
}
