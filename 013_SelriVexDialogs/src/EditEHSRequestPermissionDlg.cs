/*
 * Runs a modal dialog for editing an EHSRequestPermission's work activity, end date and note. Edit
 * loads each available EHSWork by id, sorts them by name, fills the combo, sets starting values
 * from the permission or defaults, and shows the form. On OK it writes the chosen values back into
 * the same object and returns it; on cancel it returns null. Before the form closes with OK,
 * buttonOK_Click moves the date to the end of its day and keeps the dialog open if that moment has
 * already passed.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Windows.Forms;
using VallaFen.Core;
using RALLARIO.Winform.Translations;

namespace SelriVex.Dialogs
{
    public partial class EditEHSRequestPermissionDlg : Form, ITranslatable
    {
        /// <summary>
        /// The controls must exist before their texts are loaded, so InitializeComponent has to run
        /// first.
        /// </summary>
        public EditEHSRequestPermissionDlg()
        {
            InitializeComponent();

            LoadStrings();

            LoadConfiguration();
        }

        #region ITranslatable Members

        public string Caption
        {
            get { return Text; }
            set { Text = value; }
        }
        
        public NameValueCollection GetNames()
        {
            // The three buttons are left out so their captions always come from DiaText, not from
            // the translation data.
            NameValueCollection names = TranslationManager.GetNames(this);
            names.Remove(buttonOK.Name);
            names.Remove(buttonCancel.Name);
            names.Remove(buttonHelp.Name);
            return names;
        }
        
        public void LoadStrings()
        {
            TranslationManager.LoadStrings(this);

            // These run after TranslationManager.LoadStrings, so the DiaText captions replace
            // anything it set on the buttons.
            buttonOK.Text = DiaText.OK;
            buttonCancel.Text = DiaText.CANCEL;
            buttonHelp.Text = DiaText.HELP;
        }

        #endregion

        private void buttonHelp_Click(object sender, EventArgs e)
        {
            try
            {
                System.Diagnostics.Process.Start(@"file://" + System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location) + System.IO.Path.DirectorySeparatorChar + RALLARIO.Winform.Translations.DiaText.UsersGuideFileName);
            }
            catch
            {
                MessageBox.Show(DiaText.CannotOpenHelpFile, DiaText.ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void buttonOK_KeyDown(object sender, KeyEventArgs e)
        {
            // Pressing Alt+T while OK has focus starts translating this form.
            if ((e.KeyCode == Keys.T) && (e.Modifiers == Keys.Alt))
            {
                TranslationManager.Manager.Translate(this);
            }
        }

        /// <summary>
        /// Mutates and returns the passed object on OK, or returns null on cancel. A new item needs
        /// at least one available id, because index 0 is selected.
        /// </summary>
        public static EHSRequestPermission Edit(EHSRequestPermission ehsRequestPermission, List<int> availableEHSWorkIds,
            VallaFen.Database.IDDatabase database, bool newItem)
        {
            using (EditEHSRequestPermissionDlg dlg = new EditEHSRequestPermissionDlg())
            {
                dlg.textBoxNote.Text = ehsRequestPermission.Description;
                
                List<EHSWork> ehsWorks = new List<EHSWork>();
                
                foreach (int id in availableEHSWorkIds)
                {
                    ehsWorks.Add(database.EHSWorkLoad(id));
                }

                // Sorting by Name sets the order shown in the drop-down list.
                ehsWorks = ehsWorks.OrderBy(x => x.Name).ToList();

                dlg.comboBoxActivity.DisplayMember = nameof(EHSWork.Name);
                dlg.comboBoxActivity.Items.AddRange(ehsWorks.ToArray());
                
                if (newItem)
                {
                    dlg.comboBoxActivity.SelectedIndex = 0;
                    dlg.dateTimePickerValidity.Value = DateTime.Now.AddYears(1);
                }
                else
                {
                    // If no work matches the stored id, nothing is selected, and the null check
                    // after OK keeps the old Id_EHSWork.
                    foreach (var obj in dlg.comboBoxActivity.Items)
                    {
                        if (((EHSWork)obj).Id == ehsRequestPermission.Id_EHSWork)
                        {
                            dlg.comboBoxActivity.SelectedItem = obj;
                            break;
                        }
                    }

                    dlg.dateTimePickerValidity.Value = ehsRequestPermission.ValidTo;
                }

                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    if (dlg.comboBoxActivity.SelectedItem != null)
                        ehsRequestPermission.Id_EHSWork = ((EHSWork)dlg.comboBoxActivity.SelectedItem).Id;
                    ehsRequestPermission.Description = dlg.textBoxNote.Text;
                    ehsRequestPermission.ValidTo = dlg.dateTimePickerValidity.Value;

                    return ehsRequestPermission;
                }

                return null;
            }
        }

        private void EditEventRuleArgDlg_FormClosing(object sender, FormClosingEventArgs e)
        {
            NameValueCollection attributes = new NameValueCollection();

            // Stores an empty attribute set in the section named after this form.
            RALLARIO.Winform.Configuration.ConfigurationXml.SetSection(this, this.Name, attributes);
        }

        private void LoadConfiguration()
        {
            RALLARIO.Winform.Configuration.ConfigurationXml.GetSection(this, this.Name);
        }

        [TranslatableAttribute]
        static string rsDatePast = "Datum není možné nastavit do minulosti!";

        #region OK button functions

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // Moves the chosen date to the last second of its day: 5 March 14:20 becomes 5 March
            // 23:59:59.
            dateTimePickerValidity.Value = new DateTime(dateTimePickerValidity.Value.Year,
                dateTimePickerValidity.Value.Month, dateTimePickerValidity.Value.Day).AddDays(1).AddSeconds(-1);

            // A date earlier than today fails this check, but today itself passes, because it ends
            // at 23:59:59.
            if (DateTime.Now > dateTimePickerValidity.Value)
            {
                MessageBox.Show(rsDatePast, DiaText.WARNING, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                // The OK button carries DialogResult.OK, so resetting it to None here keeps the
                // dialog open for correction.
                DialogResult = DialogResult.None;

                dateTimePickerValidity.Focus();
            }
        }
        #endregion
    }
}
