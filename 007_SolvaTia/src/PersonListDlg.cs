/*
 * A modal picker that shows a caption, a message, an optional system icon and a list of persons,
 * and returns the one chosen. SelectIDPerson builds the form, fills the list, preselects the first
 * entry and reads the selection only when the dialog closes with OK. The OK button, Enter through
 * AcceptButton, and a double click on a selected entry each close it with OK. The constructor
 * loads translated strings after the controls exist, and both button captions come from the shared
 * DiaText dictionary rather than from the translation table.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Drawing;
using System.Windows.Forms;
using VallaFen.Core;
using VallaFen.Utils;

namespace SolvaTia
{
    /// <summary>
    /// Shows a message with a list of persons and lets one of them be picked.
    /// </summary>
    public class PersonListDlg : Form, ITranslatable
    {
        private PictureBox pictureBoxIcon;
        private Label labelText;
        private ListBox listBoxPersons;
        private Button buttonOK;
        private Button buttonCancel;

        public PersonListDlg()
        {
            InitializeComponent();
            LoadStrings();
        }

        public NameValueCollection GetNames()
        {
            NameValueCollection names = TranslationManager.GetNames(this);
            // The two buttons are left out of the translatable names because LoadStrings sets
            // their text from DiaText instead.
            names.Remove(buttonOK.Name);
            names.Remove(buttonCancel.Name);
            return names;
        }

        public void LoadStrings()
        {
            TranslationManager.LoadStrings(this, this);
            buttonOK.Text = DiaText.Dictionary[DiaText.OK];
            buttonCancel.Text = DiaText.Dictionary[DiaText.STORNO];
        }

        /// <summary>
        /// Returns the person picked (OK or double click), or null.
        /// </summary>
        public static IDPerson SelectIDPerson(List<IDPerson> persons, MessageBoxIcon icon, string caption, string text)
        {
            PersonListDlg dlg = new PersonListDlg();
            dlg.Text = caption;
            dlg.labelText.Text = text;
            // MessageBoxIcon.None leaves the picture box empty, while Error, Stop, Warning and
            // Information share their values with the four handled cases.
            switch (icon)
            {
                case MessageBoxIcon.Hand:
                    dlg.pictureBoxIcon.Image = SystemIcons.Hand.ToBitmap();
                    break;
                case MessageBoxIcon.Exclamation:
                    dlg.pictureBoxIcon.Image = SystemIcons.Exclamation.ToBitmap();
                    break;
                case MessageBoxIcon.Asterisk:
                    dlg.pictureBoxIcon.Image = SystemIcons.Asterisk.ToBitmap();
                    break;
                case MessageBoxIcon.Question:
                    dlg.pictureBoxIcon.Image = SystemIcons.Question.ToBitmap();
                    break;
            }
            foreach (IDPerson person in persons)
            {
                dlg.listBoxPersons.Items.Add(person);
            }
            // Preselecting the first entry lets OK return a person without any click; with an
            // empty list nothing is selected and OK yields null.
            if (dlg.listBoxPersons.Items.Count > 0)
            {
                dlg.listBoxPersons.SelectedIndex = 0;
            }
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                // The as cast also turns a missing selection into null.
                return dlg.listBoxPersons.SelectedItem as IDPerson;
            }
            return null;
        }

        private void listBoxPersons_DoubleClick(object sender, EventArgs e)
        {
            // A double click with nothing selected is ignored; setting DialogResult on a modal
            // form closes it.
            if (listBoxPersons.SelectedItem != null)
            {
                DialogResult = DialogResult.OK;
            }
        }

        private void InitializeComponent()
        {
            this.pictureBoxIcon = new PictureBox();
            this.labelText = new Label();
            this.listBoxPersons = new ListBox();
            this.buttonOK = new Button();
            this.buttonCancel = new Button();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxIcon)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBoxIcon
            // 
            this.pictureBoxIcon.Location = new Point(12, 12);
            this.pictureBoxIcon.Name = "pictureBoxIcon";
            this.pictureBoxIcon.Size = new Size(32, 32);
            // 
            // labelText
            // 
            this.labelText.Location = new Point(52, 12);
            this.labelText.Name = "labelText";
            this.labelText.Size = new Size(300, 32);
            // 
            // listBoxPersons
            // 
            this.listBoxPersons.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.listBoxPersons.Location = new Point(12, 52);
            this.listBoxPersons.Name = "listBoxPersons";
            this.listBoxPersons.Size = new Size(340, 186);
            this.listBoxPersons.TabIndex = 0;
            this.listBoxPersons.DoubleClick += new EventHandler(this.listBoxPersons_DoubleClick);
            // 
            // buttonOK
            // 
            this.buttonOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.buttonOK.DialogResult = DialogResult.OK;
            this.buttonOK.Location = new Point(196, 248);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new Size(75, 23);
            this.buttonOK.TabIndex = 1;
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.buttonCancel.DialogResult = DialogResult.Cancel;
            this.buttonCancel.Location = new Point(277, 248);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new Size(75, 23);
            this.buttonCancel.TabIndex = 2;
            // 
            // PersonListDlg
            // 
            this.AcceptButton = this.buttonOK;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new Size(364, 283);
            this.Controls.Add(this.pictureBoxIcon);
            this.Controls.Add(this.labelText);
            this.Controls.Add(this.listBoxPersons);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.MinimizeBox = false;
            this.Name = "PersonListDlg";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxIcon)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
