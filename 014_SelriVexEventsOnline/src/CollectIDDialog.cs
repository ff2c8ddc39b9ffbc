/*
 * A modal options dialog for one collected card ID. The caller first fills the display-only values
 * (UID, status text and image, the current and new descriptions) and the starting choices through
 * setters, shows the dialog, and then reads the user's choices back through the getters. Each flag
 * setter also keeps the value it was given, so unchecking "Change flags" disables the flag boxes
 * and puts those values back. The constructor's createPersonalCards argument chooses between one
 * "Release if assigned" check box and three radio buttons, and PersonalCardOperation maps either
 * layout onto the same enum.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Collections.Specialized;
using System.Reflection;

using RALLARIO.Winform.Translations;

namespace SelriVex.EventsOnline
{
    public partial class CollectIDDialog : Form, ITranslatable
    {
        #region Data

        /// <summary>
        /// Format templates whose {0} takes the description; because they are marked translatable
        /// they can be replaced by TranslationManager, and LoadStrings formats them again with the
        /// description held at that moment.
        /// </summary>
        [Translatable]
        static string rsCurrentDescription = "Current (\"{0}\")";
        [Translatable]
        static string rsNewDescription = "New (\"{0}\")";

        /// <summary>
        /// The values last passed to the Flag setters; checkBoxChangeFlags_CheckedChanged copies
        /// these back into the boxes, so they hold the caller's values rather than the user's
        /// edits.
        /// </summary>
        private bool _flagVisitors;
        private bool _flagAPSKey;
        private bool _flagOneShot;
        private bool _createPersonalCards;

        public enum PersonalCardOperations { ReleaseOnly, KeepCurrent, ReleaseAndAssignNew };
        /// <summary>
        /// Kept so that LoadStrings can rebuild the radio texts after translation; until a setter
        /// runs they are empty, which gives texts such as Current ("").
        /// </summary>
        string _currentDescription = String.Empty;
        string _newDescription = String.Empty;
        #endregion

        #region Properties

        public string UIDString
        {
            set
            {
                labelUID.Text = value;
            }
        }

        public string CurrentDescription
        {
            set
            {
                _currentDescription = value;
                // With the default template, the value Hall A shows as Current ("Hall A").
                radioButtonUseCurrentDescription.Text = string.Format(rsCurrentDescription, _currentDescription);
            }
        }

        public string NewDescription
        {
            set
            {
                _newDescription = value;
                radioButtonUseNewDescription.Text = string.Format(rsNewDescription, _newDescription);
            }
        }

        /// <summary>
        /// True only while the current-description radio is checked; the designer checks the
        /// new-description radio by default.
        /// </summary>
        public bool UseCurrentDescription
        {
            get
            {
                return radioButtonUseCurrentDescription.Checked;
            }
            set
            {
                radioButtonUseCurrentDescription.Checked = value;
            }
        }

        public bool ChangeFlags
        {
            get
            {
                return checkBoxChangeFlags.Checked;
            }
            set
            {
                checkBoxChangeFlags.Checked = value;
                // Setting Checked raises CheckedChanged only when the value actually changes, so
                // the handler is called directly to apply the enabled state and the restore even
                // when the value is unchanged.
                checkBoxChangeFlags_CheckedChanged(this, EventArgs.Empty);
            }
        }

        public bool FlagVisitors
        {
            get
            {
                return checkBoxVisitors.Checked;
            }
            set
            {
                checkBoxVisitors.Checked = value;
                // Remembered as the value that unchecking Change flags will restore.
                _flagVisitors = value;
            }
        }

        public bool FlagAPSKey
        {
            get
            {
                return checkBoxAPSKey.Checked;
            }
            set
            {
                checkBoxAPSKey.Checked = value;
                _flagAPSKey = value;
            }
        }

        public bool FlagOneShot
        {
            get
            {
                return checkBoxOneShotCard.Checked;
            }
            set
            {
                checkBoxOneShotCard.Checked = value;
                _flagOneShot = value;
            }
        }

        public string CardStatusText
        {
            set
            {
                labelStatus.Text = value;
            }
        }

        public Image CardStatusImage
        {
            set
            {
                pictureBoxCardStatus.Image = value;
            }
        }

        /// <summary>
        /// With personal cards, any state other than the keep or assign-new radio being checked,
        /// including no radio checked, reads as ReleaseOnly. Without them, the check box gives
        /// ReleaseOnly when checked and KeepCurrent when not, so ReleaseAndAssignNew is never
        /// returned in that mode.
        /// </summary>
        public PersonalCardOperations PersonalCardOperation
        {
            get
            {
                if(CreatePersonalCards)
                {
                    if(radioButtonKeepCurrentUser.Checked)
                        return PersonalCardOperations.KeepCurrent;
                    if(radioButtonReleaseCurrentCreateNew.Checked)
                        return PersonalCardOperations.ReleaseAndAssignNew;
                    return PersonalCardOperations.ReleaseOnly;
                }
                
                if(checkBoxReleaseIfAssigned.Checked)
                    return PersonalCardOperations.ReleaseOnly;
                    
                return PersonalCardOperations.KeepCurrent;
            }
            set
            {
                if(CreatePersonalCards)
                {
                    switch(value)
                    {
                    case PersonalCardOperations.KeepCurrent:
                        radioButtonKeepCurrentUser.Checked = true;
                        break;
                    case PersonalCardOperations.ReleaseAndAssignNew:
                        radioButtonReleaseCurrentCreateNew.Checked = true;
                        break;
                    case PersonalCardOperations.ReleaseOnly:
                        radioButtonReleaseCurrentDoNotCreateNew.Checked = true;
                        break;
                    }
                }
                else
                {
                    // Without personal cards, both KeepCurrent and ReleaseAndAssignNew leave the
                    // box unchecked, so either one reads back as KeepCurrent.
                    checkBoxReleaseIfAssigned.Checked = value == PersonalCardOperations.ReleaseOnly;
                }
            }
        }

        /// <summary>
        /// Shows either the check box or the three radios. Hidden controls keep their Checked
        /// state, but the getter above reads only the controls of the current mode.
        /// </summary>
        private bool CreatePersonalCards
        {
            get
            { 
                return _createPersonalCards; 
            }
            set 
            { 
                _createPersonalCards = value;
                if (_createPersonalCards)
                {
                    checkBoxReleaseIfAssigned.Visible = false;
                    radioButtonReleaseCurrentCreateNew.Visible = true;
                    radioButtonKeepCurrentUser.Visible = true;
                    radioButtonReleaseCurrentDoNotCreateNew.Visible = true;
                }
                else
                {
                    checkBoxReleaseIfAssigned.Visible = true;
                    radioButtonReleaseCurrentCreateNew.Visible = false;
                    radioButtonKeepCurrentUser.Visible = false;
                    radioButtonReleaseCurrentDoNotCreateNew.Visible = false;
                }
            }
        }

        #endregion

        #region Public methods
        public	CollectIDDialog(bool createPersonalCards)
		{
			//
			// Required for Windows Forms Designer support
			//
			InitializeComponent();

            // Runs before any description setter, so the radios show empty quotes until the caller
            // supplies descriptions.
            LoadStrings();

            // This must come after InitializeComponent because the setter changes the visibility
            // of designer controls.
            CreatePersonalCards = createPersonalCards;
		}
		#endregion

        #region "Translations"

        /// <summary>
        /// Leaves out controls whose text is set at run time: Cancel and Help come from DiaText,
        /// UID and status come from the caller, and the description radios come from the formatted
        /// templates.
        /// </summary>
        public NameValueCollection GetNames()
        {
            NameValueCollection names = TranslationManager.GetNames(this);
            names.Remove(buttonCancel.Name);
            names.Remove(buttonHelp.Name);
            names.Remove(labelUID.Name);
            names.Remove(labelStatus.Name);

            names.Remove(radioButtonUseCurrentDescription.Name);
            names.Remove(radioButtonUseNewDescription.Name);

            return names;
        }

        public void LoadStrings()
        {
            TranslationManager.LoadStrings(this);

            buttonCancel.Text = DiaText.CANCEL;
            buttonHelp.Text = DiaText.HELP;

            radioButtonUseCurrentDescription.Text = string.Format(rsCurrentDescription, _currentDescription);
            radioButtonUseNewDescription.Text = string.Format(rsNewDescription, _newDescription);
        }

        #endregion

        private void buttonSave_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // Alt+T while the Save button has focus opens the translation editor for this form.
            if (e.KeyCode == Keys.T &&
                e.Modifiers == Keys.Alt)
            {
                TranslationManager.Manager.Translate(this);
            }
        }

        private void checkBoxChangeFlags_CheckedChanged(object sender, EventArgs e)
        {
            checkBoxVisitors.Enabled = checkBoxChangeFlags.Checked;
            checkBoxOneShotCard.Enabled = checkBoxChangeFlags.Checked;
            checkBoxAPSKey.Enabled = checkBoxChangeFlags.Checked;
            // Only unchecking restores the caller's flag values and discards edits; checking keeps
            // the boxes as they are.
            if(!checkBoxChangeFlags.Checked)
            {
                checkBoxVisitors.Checked = _flagVisitors;
                checkBoxOneShotCard.Checked = _flagOneShot;
                checkBoxAPSKey.Checked = _flagAPSKey;
            }
        }

        private void buttonHelp_Click(object sender, EventArgs e)
        {
            try
            {
                string startInfo = @"file://" + Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + Path.DirectorySeparatorChar + DiaText.UsersGuideFileName;
                Process.Start(startInfo);
            }
            catch
            {
                MessageBox.Show(DiaText.CannotOpenHelpFile, DiaText.ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void CollectIDDialog_Shown(object sender, EventArgs e)
        {
                // Runs on Shown, after auto-sizing, so panel5 has its laid-out height. The window
                // is sized to its content plus the non-client frame (Height - ClientSize.Height).
                // With the designer sizes this gives 0 + 8 + 339 + 8 + 46 = 401 client pixels plus
                // the frame.
                Height = Padding.Top + Padding.Bottom +
                    panel5.Height + panel2.Padding.Top + panelBottom.Height
                    + (Height - ClientSize.Height);
        } 
    }
}
