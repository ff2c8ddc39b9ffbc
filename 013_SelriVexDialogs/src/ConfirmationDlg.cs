/*
 * Shows an archived event's alert text and instruction in a modal dialog and collects a
 * confirmation text from the user. Confirm creates the dialog and assigns Confirmation, which
 * styles the header by alert level and fills the controls. It then shows the dialog and, only on
 * OK, writes the text box contents back to the event's Description. While the dialog is open, the
 * OK handler and the TextChanged handler share _confirmation and the single yellow message label.
 * The OK handler refuses empty text when confirmation is required, and the TextChanged handler
 * undoes edits once the event is already confirmed.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

using RALLARIO.Winform.Translations;

using VallaFen.Core;

namespace SelriVex.Dialogs
{
    public partial class ConfirmationDlg : System.Windows.Forms.Form, ITranslatable
    {
        /// <summary>
        /// Fields marked Translatable are picked up by TranslationManager, so these texts can be
        /// replaced at run time.
        /// </summary>
        [Translatable]
        static string rsAlreadyConfirmed = "Notification was already confirmed. Text of the confirmation cannot be changed.";

        [Translatable]
        static string rsConfirmationIsRequired = "Confirmation is required";
 
        ArchiveEventConfirmation _confirmation;
 
        #region Color
        /// <summary>
        /// Header background colours, chosen by the Confirmation setter from the event's alert
        /// level.
        /// </summary>
        static Color _clDefault = ColorTranslator.FromHtml("#F4F7FC");
        static Color _clInformation = ColorTranslator.FromHtml("#CAE4FF");
        static Color _clWarning = ColorTranslator.FromHtml("#FFFFD2");
        static Color _clAlert = ColorTranslator.FromHtml("#FFDADA");
        #endregion

        public ArchiveEventConfirmation Confirmation 
        { 
            get { return _confirmation; }
            set 
            {
                // Clearing the field first makes textBoxConfirmation_TextChanged skip its checks
                // while the Text assignment below fires it. The new value is stored only after all
                // controls are filled.
                _confirmation = null;

                // Level 3 maps to alert, 2 to warning and 1 to information. Every other value,
                // such as 0 or 7, falls to the default notification look. The right picture then
                // copies whichever image the left one received.
                switch (value.Detail.SystemEvent.AlertLevel)
                {
                    case 3:
                        pictureBoxAlertLevelLeft.Image = Properties.Resources.GT_Alarm_32;
                        panelConfirmationHeader.BackColor = _clAlert;
                        this.Text = DiaText.rsAlert;
                        break;
                    case 2:
                        pictureBoxAlertLevelLeft.Image = Properties.Resources.GT_Warning_32;
                        panelConfirmationHeader.BackColor = _clWarning;
                        this.Text = DiaText.rsWarning;
                        break;
                    case 1:
                        pictureBoxAlertLevelLeft.Image = Properties.Resources.Information_32;
                        panelConfirmationHeader.BackColor = _clInformation;
                        this.Text = DiaText.rsInformation;
                        break;
                    default:
                        pictureBoxAlertLevelLeft.Image = Properties.Resources.Information_32_white;
                        panelConfirmationHeader.BackColor = _clDefault;
                        this.Text = DiaText.rsNotification;
                        break;
                }

                pictureBoxAlertLevelRight.Image = pictureBoxAlertLevelLeft.Image;
                labelNotice.Text = value.Detail.SystemEvent.Alert;
                labelInstructionText.Text = value.Detail.SystemEvent.Instruction;
                textBoxConfirmation.Text = value.Description;

                _confirmation = value;
            }
        }

        private Panel panelButtonsContainer;
        private Button buttonOK;
        private Button buttonCancel;
        private Button buttonHelp;
        private Panel panelConfirmationHeader;
        private Panel panelInstruction;
        private Panel panelConfirmation;
        private PictureBox pictureBoxAlertLevelLeft;
        private Label labelNotice;
        private PictureBox pictureBoxAlertLevelRight;
        private Panel panelInstructionInner;
        private Label labelInstructionText;
        private Label labelInstructionCaption;
        private TextBox textBoxConfirmation;
        private Panel panelConfirmationCaption;
        private Label labelConfirmationCaption;
        private Label labelAlreadyConfirmed;

        public ConfirmationDlg()
        {
            InitializeComponent();
            LoadStrings();
        }

        /// <summary>
        /// Removes the buttons, the form itself and the three labels whose text is set in code from
        /// the names returned to the translation tool. The buttons get their text from DiaText in
        /// LoadStrings instead.
        /// </summary>
        public System.Collections.Specialized.NameValueCollection GetNames()
        {
            System.Collections.Specialized.NameValueCollection names = TranslationManager.GetNames(this);
            
            names.Remove(buttonOK.Name);
            names.Remove(buttonCancel.Name);
            names.Remove(buttonHelp.Name);
            names.Remove(this.Name);

            names.Remove(labelInstructionText.Name);
            names.Remove(labelNotice.Name);
            names.Remove(labelAlreadyConfirmed.Name);

            return names;
        }

        public void LoadStrings()
        {
            // Translated strings are applied first, then the button captions are overwritten with
            // the shared DiaText values, so those always win.
            TranslationManager.LoadStrings(this, this);

            buttonOK.Text = DiaText.OK;
            buttonCancel.Text = DiaText.CANCEL;
            buttonHelp.Text = DiaText.HELP;
        }

        private void buttonOK_KeyDown(object sender, KeyEventArgs e)
        {
            // Alt+T on the OK button opens translation only when the manager has it enabled.
            // LoadStrings then reapplies the results to the open dialog.
            if (TranslationManager.Manager.TranslationEnabled &&
                e.KeyCode == Keys.T && e.Modifiers == Keys.Alt)
            {
                // Translate Dialog
                TranslationManager.Manager.Translate(this);
                LoadStrings();
            }
        }

        private void buttonHelp_Click(object sender, EventArgs e)
        {
            try 
	        {	        
		        string fileName = "file://" + Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location) + Path.DirectorySeparatorChar + DiaText.UsersGuideFileName;
		        Process.Start(fileName);
	        }
	        catch 
    {
		        MessageBox.Show(DiaText.CannotOpenHelpFile, DiaText.ERROR, MessageBoxButtons.OK, MessageBoxIcon.Hand);
	        }
        }

        /// <summary>
        /// Returns true only when the dialog closes with OK. Cancel or closing the window leaves
        /// confirmation.Description untouched.
        /// </summary>
        public static bool Confirm(ArchiveEventConfirmation confirmation)
        {
            ConfirmationDlg dlg = new ConfirmationDlg();
            dlg.Confirmation = confirmation;

            if (dlg.ShowDialog() == DialogResult.OK)
            {
                confirmation.Description = dlg.textBoxConfirmation.Text;
                return true;
            }

            return false;
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // buttonOK carries DialogResult.OK, so the form would close. Setting DialogResult to
            // None at the end keeps it open. For example, a required confirmation with an empty
            // box on an unconfirmed event turns the box pink, shows the message and moves focus
            // there.
            if (_confirmation.Detail.SystemEvent.ConfirmationRequired &&
                textBoxConfirmation.Text.Length == 0 &&
                !_confirmation.Confirmed)
            {
                textBoxConfirmation.BackColor = Color.LightPink;
                labelAlreadyConfirmed.Text = rsConfirmationIsRequired;
                labelAlreadyConfirmed.Visible = true;
                textBoxConfirmation.Select();

                DialogResult = DialogResult.None;
            }
        }

        private void textBoxConfirmation_TextChanged(object sender, EventArgs e)
        {
            if (_confirmation != null)
            {
                // Once confirmed, any edit is replaced by the stored Description and the read-only
                // notice is shown. For unconfirmed events, non-empty text removes the pink marking
                // and hides the required-message set by buttonOK_Click.
                if (_confirmation.Confirmed)
                {
                    textBoxConfirmation.Text = _confirmation.Description;
                    labelAlreadyConfirmed.Text = rsAlreadyConfirmed;
                    labelAlreadyConfirmed.Visible = true;
                }
                else if (textBoxConfirmation.Text.Length > 0)
                {
                    textBoxConfirmation.BackColor = SystemColors.Window;
                    labelAlreadyConfirmed.Visible = false;
                }
            }
        }

        private void ConfirmationDlg_Shown(object sender, EventArgs e)
        {
            // Focus goes to the text box only when the event still needs a confirmation text.
            if (!_confirmation.Confirmed)
            {
                textBoxConfirmation.Select();
            }
        }
    }
}
