/*
 * Builds a modal dialog that creates or edits a VeldadexRule by choosing a name, a source area and
 * either a destination area (destination call) or a lift direction (landing call). The static Edit
 * and New methods fill the controls, show the dialog and, only on OK, copy the choices back into a
 * rule; on Cancel they return null. buttonOK_Click validates the input first and stops the dialog
 * from closing when a check fails. The two radio buttons share CheckedChanged, which enables only
 * the combo that belongs to the selected call type.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using VallaFen.Core.Veldadex;
using RALLARIO.Winform.Translations;

namespace SelriVex.Dialogs.VeldadexDialogs
{
    public partial class EditVeldadexRuleDlg : Form, ITranslatable
    {
        #region ITranslatable Members
        /// <summary>
        /// Maps the translation interface's caption onto the form's window Text.
        /// </summary>
        public string Caption

        {
            get { return Text; }
            set { Text = value; }
        }

        /// <summary>
        /// LoadStrings runs after InitializeComponent so that the button texts from DiaText replace
        /// the designer texts.
        /// </summary>
        public EditVeldadexRuleDlg()
        {
            InitializeComponent();
            LoadStrings();
            comboBoxSourceAreas.DisplayMember = "Name";
        }

        /// <summary>
        /// The three buttons are removed from the translatable names because LoadStrings always
        /// sets their Text from DiaText, and a translated value would be overwritten anyway.
        /// </summary>
        public System.Collections.Specialized.NameValueCollection GetNames()
        {
            System.Collections.Specialized.NameValueCollection retval = TranslationManager.GetNames(this);
            // tohle se nesmi prekladat:
            retval.Remove(buttonOK.Name);
            retval.Remove(buttonCancel.Name);
            retval.Remove(buttonHelp.Name);
            return retval;
        }

        public void LoadStrings()
        {
            TranslationManager.LoadStrings(this);
            buttonOK.Text = DiaText.OK;
            buttonCancel.Text = DiaText.CANCEL;
            buttonHelp.Text = DiaText.HELP;
        }
        #endregion

        #region Variables
        /// <summary>
        /// Warning texts shown by buttonOK_Click and the window titles set by Edit and New; they
        /// are static, so they are shared by every instance of the dialog.
        /// </summary>
        [Translatable]
        private static string rsNameUndefined = "Název pravidla nesmí být prázdný!";
        [Translatable]
        private static string rsSourceAreaUndefined = "Pravidlo musí mít vyplněnou zdrojovou oblast!";
        [Translatable]
        private static string rsDestinationAreaUndefined = "Pravidlo musí mít vyplněnou cílovou oblast!";
        [Translatable]
        private static string rsSourceAndDestinationAreaMatch = "Zdrojová a cílová oblast se nesmí shodovat!";
        [Translatable]
        private static string rsDirectionUndefined = "Pravidlo  musí mít definovaný směr!";
        [Translatable]
        private static string rsNewRule = "Nové pravidlo";
        [Translatable]
        private static string rsEditRule = "Editace pravidla";

        #endregion

        #region Event Handling

        #region Button help

        private void buttonHelp_Click(object sender, System.EventArgs e)
        {
            try
            {
                string path = "file://" + Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) +
                              Path.DirectorySeparatorChar + DiaText.UsersGuideFileName;
                Process.Start(path);
            }
            catch
            {
                MessageBox.Show(DiaText.CannotOpenHelpFile, DiaText.ERROR, MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }


        #endregion

        #region Form - polozky

        /// <summary>
        /// Alt+T works only while the OK button has focus, and opens the translation editor for
        /// this form.
        /// </summary>
        private void buttonOK_KeyDown(object sender, KeyEventArgs e)
        {
            // ALT-T = Translations
            if (e.KeyCode == Keys.T && e.Modifiers == Keys.Alt)
            {
                TranslationManager.Manager.Translate(this);
            }
        }

        #endregion

        #endregion

        #region Helping methods

        /// <summary>
        /// Edit rule
        /// </summary>
        /// <param name="rule">rule to be edited</param>
        /// <returns>returns edited rule</returns>
        public static VeldadexRule Edit(VeldadexRule rule, List<VeldadexArea> areas)
        {
            // Only the passed rule is changed, and only when the user confirms; Cancel leaves it
            // as it was and returns null.
            EditVeldadexRuleDlg dlg = new EditVeldadexRuleDlg();
            dlg.Text = rsEditRule;

            // The destination combo gets its own list so that it does not share a binding position
            // with the source combo; with one shared list, choosing a source would also move the
            // destination selection.
            VeldadexArea[] newAreas = new VeldadexArea[areas.Count];
            areas.CopyTo(newAreas);
            List<VeldadexArea> aNewAreas = newAreas.ToList();
            dlg.textBoxName.Text = rule.Name;
            dlg.comboBoxSourceAreas.DataSource = areas;
            dlg.comboBoxSourceAreas.DisplayMember = "Name";
            // The area is matched on Id; if no area matches, Find returns null and the combo is
            // left without a chosen item.
            dlg.comboBoxSourceAreas.SelectedItem = areas.Find(x => x.Id == rule.SourceAreaId);
            dlg.comboBoxDestinationAreas.DataSource = aNewAreas;
            dlg.comboBoxDestinationAreas.DisplayMember = "Name";
            // A DestinationAreaId of 0 or less means the rule has no destination, so no
            // destination is preselected.
            if (rule.DestinationAreaId > 0)
                dlg.comboBoxDestinationAreas.SelectedItem = areas.Find(x => x.Id == rule.DestinationAreaId);

            List<Tuple<LiftDirection, string>> lDirection = new List<Tuple<LiftDirection, string>>();
            lDirection.Add(new Tuple<LiftDirection, string>(LiftDirection.Down, VeldadexRule.rsDown));
            lDirection.Add(new Tuple<LiftDirection, string>(LiftDirection.Up, VeldadexRule.rsUp));
            dlg.comboBoxDirection.DisplayMember = "Item2";
            dlg.comboBoxDirection.DataSource = lDirection;

            // The saved direction is restored only for landing-call rules, and only if its text
            // parses as a LiftDirection; otherwise the combo keeps whatever item the binding
            // selected.
            if (rule.DestinationAreaId == 0 && Enum.TryParse(rule.Direction, out LiftDirection eDirection))
            {
                foreach (Tuple<LiftDirection, string> t in dlg.comboBoxDirection.Items)
                {
                    if (t.Item1 == eDirection)
                    {
                        dlg.comboBoxDirection.SelectedItem = t;
                        break;
                    }
                }
            }

            // Setting Checked raises CheckedChanged, which enables the combo for the chosen call
            // type and disables the other one.
            if (rule.DestinationAreaId == 0)
            {
                dlg.radioButtonLandingCall.Checked = true;
            }
            else
            {
                dlg.radioButtonDestinationCall.Checked = true;
            }

            if (dlg.ShowDialog() == DialogResult.OK)
            {
                rule.Name = dlg.textBoxName.Text;
                // The source is stored twice, as the area object and as its Name; buttonOK_Click
                // has already made sure that an item is selected.
                rule.sourceAreaForSaving = (VeldadexArea)dlg.comboBoxSourceAreas.SelectedItem;
                rule.SourceAreaString = ((VeldadexArea) dlg.comboBoxSourceAreas.SelectedItem).Name;

                // The two call types exclude each other. A destination call clears Direction, and
                // a landing call clears the destination area and its name and stores the direction
                // as its enum name, for example "Up".
                if (dlg.radioButtonDestinationCall.Checked)
                {
                    rule.destinationAreaForSaving = (VeldadexArea) dlg.comboBoxDestinationAreas.SelectedItem;
                    rule.DestinationAreaString = ((VeldadexArea) dlg.comboBoxDestinationAreas.SelectedItem).Name;
                    rule.Direction = string.Empty;
                }
                else if (dlg.radioButtonLandingCall.Checked)
                {
                    rule.destinationAreaForSaving = null;
                    rule.DestinationAreaString = string.Empty;
                    rule.Direction = ((Tuple<LiftDirection, string>) dlg.comboBoxDirection.SelectedItem).Item1.ToString();
                }

                return rule;
            }

            return null;
        }

        /// <summary>
        /// New rule
        /// </summary>
        /// <returns> returns new rule</returns>
        public static VeldadexRule New(List<VeldadexArea> areas)
        {
            // Same setup as Edit, but nothing is preselected except the landing-call option.
            EditVeldadexRuleDlg dlg = new EditVeldadexRuleDlg();
            dlg.Text = rsNewRule;

            VeldadexArea[] newAreas = new VeldadexArea[areas.Count];
            areas.CopyTo(newAreas);
            List<VeldadexArea> aNewAreas = newAreas.ToList();
            dlg.comboBoxSourceAreas.DataSource = areas;
            dlg.comboBoxSourceAreas.DisplayMember = "Name";

            List <Tuple<LiftDirection, string>> lDirection = new List<Tuple<LiftDirection, string>>();
            lDirection.Add(new Tuple<LiftDirection, string>(LiftDirection.Down, VeldadexRule.rsDown));
            lDirection.Add(new Tuple<LiftDirection, string>(LiftDirection.Up, VeldadexRule.rsUp));
            dlg.comboBoxDirection.DisplayMember = "Item2";
            dlg.comboBoxDirection.DataSource = lDirection;

            dlg.comboBoxDestinationAreas.DataSource = aNewAreas;
            dlg.comboBoxDestinationAreas.DisplayMember = "Name";

            // Landing call is the default, so at first only the direction combo is enabled.
            dlg.radioButtonLandingCall.Checked = true;

            if (dlg.ShowDialog() == DialogResult.OK)
            {
                // A new rule object is created only after OK, so Cancel creates nothing and
                // returns null.
                VeldadexRule rule = new VeldadexRule();
                rule.Name = dlg.textBoxName.Text;
                rule.sourceAreaForSaving = (VeldadexArea)dlg.comboBoxSourceAreas.SelectedItem;
                rule.SourceAreaString = ((VeldadexArea) dlg.comboBoxSourceAreas.SelectedItem).Name;

                if (dlg.radioButtonDestinationCall.Checked)
                {
                    rule.destinationAreaForSaving = (VeldadexArea) dlg.comboBoxDestinationAreas.SelectedItem;
                    rule.DestinationAreaString = ((VeldadexArea) dlg.comboBoxDestinationAreas.SelectedItem).Name;
                    rule.Direction = string.Empty;
                }
                else if (dlg.radioButtonLandingCall.Checked)
                {
                    rule.destinationAreaForSaving = null;
                    rule.DestinationAreaString = string.Empty;
                    rule.Direction = ((Tuple<LiftDirection, string>) dlg.comboBoxDirection.SelectedItem).Item1.ToString();
                }

                return rule;
            }

            return null;
        }
        #endregion

        #region Form - buttons

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // buttonOK has DialogResult OK, so the form would close after this handler. Each
            // failed check sets DialogResult back to None, which keeps the dialog open, moves
            // focus to the field at fault and returns before any later check runs.
            if (string.IsNullOrWhiteSpace(this.textBoxName.Text))
            {
                MessageBox.Show(rsNameUndefined, DiaText.WARNING, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                this.DialogResult = DialogResult.None;
                this.textBoxName.Focus();
                return;
            }

            if (this.comboBoxSourceAreas.SelectedItem == null)
            {
                MessageBox.Show(rsSourceAreaUndefined, DiaText.WARNING, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                this.DialogResult = DialogResult.None;
                this.comboBoxSourceAreas.Focus();
                return;
            }

            // Only the field that matters for the chosen call type is checked: the direction for a
            // landing call, or the destination area for a destination call.
            if (this.radioButtonLandingCall.Checked)
            {
                if (this.comboBoxDirection.SelectedItem == null)
                {
                    MessageBox.Show(rsDirectionUndefined, DiaText.WARNING, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    this.DialogResult = DialogResult.None;
                    this.comboBoxDirection.Focus();
                    return;
                }
            }
            else if (this.radioButtonDestinationCall.Checked)
            {
                if (this.comboBoxDestinationAreas.SelectedItem == null)
                {
                    MessageBox.Show(rsDestinationAreaUndefined, DiaText.WARNING, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    this.DialogResult = DialogResult.None;
                    this.comboBoxDestinationAreas.Focus();
                    return;
                }

                // Source and destination are compared by AreaId, not by the Id that Edit uses for
                // preselection. Choosing the same area on both sides is rejected.
                if (((VeldadexArea) this.comboBoxDestinationAreas.SelectedItem).AreaId ==
                    ((VeldadexArea) this.comboBoxSourceAreas.SelectedItem).AreaId)
                {
                    MessageBox.Show(rsSourceAndDestinationAreaMatch,DiaText.WARNING, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    this.DialogResult = DialogResult.None;
                    this.comboBoxDestinationAreas.Focus();
                    return;
                }
            }
        }

        #endregion

        private void radioButtonLandingCall_CheckedChanged(object sender, EventArgs e)
        {
            CheckedChanged();
        }

        private void radioButtonDestinationCall_CheckedChanged(object sender, EventArgs e)
        {
            CheckedChanged();
        }

        /// <summary>
        /// The radio buttons sit together in panel1, so each click raises CheckedChanged on both of
        /// them; both handlers come here and set the two combos from the current state.
        /// </summary>
        private void CheckedChanged()
        {
            this.comboBoxDestinationAreas.Enabled = this.radioButtonDestinationCall.Checked;
            this.comboBoxDirection.Enabled = this.radioButtonLandingCall.Checked;
        }
    }
}
