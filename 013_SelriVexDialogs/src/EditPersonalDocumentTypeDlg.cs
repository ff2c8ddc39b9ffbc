using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Diagnostics;
using System.Drawing;

using RALLARIO.Winform.Translations;

using VallaFen.Core;

namespace SelriVex.Dialogs
{
    public class EditPersonalDocumentTypeDlg : Form, ITranslatable
    {
        private List<PersonalDocumentType> _documentTypes;
        private PersonalDocumentType _documentType;

        private IContainer components;
        private Button buttonHelp;
        private Button buttonOK;
        private Button buttonCancel;
        private Label labelIdentificationCharacter;
        private ComboBox comboBoxIdentificationCharacter;
        private Label labelDescriotion;
        private TextBox textBoxDescription;

        [Translatable] private static string rsIdentificationCharacterAlreadyUsed = "Identification character \"{0}\" is already used by document type \"{1}\".";

        [Translatable] private static string rsIdentificationCharacterIsNotSelected = "Identification character is not selected.";

        public EditPersonalDocumentTypeDlg()
        {
            InitializeComponent();
            LoadStrings();

            // Fill in identification character.
            comboBoxIdentificationCharacter.Items.Add('A');
            // Only A–Z can be chosen, because the combo box is a DropDownList.
            comboBoxIdentificationCharacter.Items.Add('B');
            comboBoxIdentificationCharacter.Items.Add('C');
            comboBoxIdentificationCharacter.Items.Add('D');
            comboBoxIdentificationCharacter.Items.Add('E');
            comboBoxIdentificationCharacter.Items.Add('F');
            comboBoxIdentificationCharacter.Items.Add('G');
            comboBoxIdentificationCharacter.Items.Add('H');
            comboBoxIdentificationCharacter.Items.Add('I');
            comboBoxIdentificationCharacter.Items.Add('J');
            comboBoxIdentificationCharacter.Items.Add('K');
            comboBoxIdentificationCharacter.Items.Add('L');
            comboBoxIdentificationCharacter.Items.Add('M');
            comboBoxIdentificationCharacter.Items.Add('N');
            comboBoxIdentificationCharacter.Items.Add('O');
            comboBoxIdentificationCharacter.Items.Add('P');
            comboBoxIdentificationCharacter.Items.Add('Q');
            comboBoxIdentificationCharacter.Items.Add('R');
            comboBoxIdentificationCharacter.Items.Add('S');
            comboBoxIdentificationCharacter.Items.Add('T');
            comboBoxIdentificationCharacter.Items.Add('U');
            comboBoxIdentificationCharacter.Items.Add('V');
            comboBoxIdentificationCharacter.Items.Add('W');
            comboBoxIdentificationCharacter.Items.Add('X');
            comboBoxIdentificationCharacter.Items.Add('Y');
            comboBoxIdentificationCharacter.Items.Add('Z');
        }

        #region ITranslatable Members

        public NameValueCollection GetNames()
        {
            NameValueCollection names = TranslationManager.GetNames(this);
            // The standard buttons are left out of translation because LoadStrings sets their text
            // from DiaText.
            names.Remove(buttonOK.Name);
            names.Remove(buttonCancel.Name);
            names.Remove(buttonHelp.Name);
            return names;
        }

        public void LoadStrings()
        {
            TranslationManager.LoadStrings(this);
            // Set after TranslationManager.LoadStrings so the shared captions win over any
            // translated ones.
            buttonOK.Text = DiaText.OK;
            buttonCancel.Text = DiaText.CANCEL;
            buttonHelp.Text = DiaText.HELP;
        }

        #endregion

        private void buttonHelp_Click(object sender, EventArgs e)
        {
            try
            {
                string directory = "file://" + Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + Path.DirectorySeparatorChar;
                Process.Start(directory + DiaText.UsersGuideFileName);
            }
            catch
            {
                MessageBox.Show(DiaText.CannotOpenHelpFile, DiaText.ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void buttonOK_KeyDown(object sender, KeyEventArgs e)
        {
            // Alt+T while OK has focus opens the translation editor for this form.
            if (e.KeyCode == Keys.T && e.Modifiers == Keys.Alt)
            {
                TranslationManager.Manager.Translate(this);
            }
        }

        /// <summary>
        /// Edits the specified document type.
        /// </summary>
        public static bool Edit(PersonalDocumentType document, List<PersonalDocumentType> documentTypes)
        {
            EditPersonalDocumentTypeDlg dlg = new EditPersonalDocumentTypeDlg();
            dlg._documentType = document;
            dlg._documentTypes = documentTypes;

            // Set identification character.
            foreach (char character in dlg.comboBoxIdentificationCharacter.Items)
            {
                // If the stored character is not one of A–Z, nothing is selected and OK will
                // insist on a choice.
                if (character == document.DocumentType)
                {
                    dlg.comboBoxIdentificationCharacter.SelectedItem = character;
                    break;
                }
            }

            // Set description.
            dlg.textBoxDescription.Text = document.Description;

            // The document is changed only on OK. On Cancel or close it stays untouched.
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                // ShowDialog returns OK only after buttonOK_Click found a selection, so this cast
                // does not see null.
                document.DocumentType = (char)dlg.comboBoxIdentificationCharacter.SelectedItem;
                document.Description = dlg.textBoxDescription.Text;
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Adds a new document type to list.
        /// </summary>
        public static PersonalDocumentType New(List<PersonalDocumentType> documentTypes)
        {
            PersonalDocumentType documentType = new PersonalDocumentType();
            // The list is only read for the duplicate check. The new object is not added to it
            // here. Null means the user cancelled.
            if(Edit(documentType, documentTypes))
                return documentType;
            else 
                return null;
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            if (comboBoxIdentificationCharacter.SelectedItem == null)
            {
                ExtendedMessageBox.Show(rsIdentificationCharacterIsNotSelected, DiaText.WARNING, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, false, false, false, this);
                comboBoxIdentificationCharacter.Select();
                // Clearing DialogResult keeps the dialog open. buttonOK has DialogResult.OK, so
                // without this line the form would close with OK after the warning.
                this.DialogResult = DialogResult.None;
                return;
            }

            // The first document already using the chosen letter is named in the warning. Later
            // matches are not reported.
            foreach(PersonalDocumentType type in _documentTypes)
            {
                // Skip the document being edited, so keeping its own letter is not a conflict. A
                // document from New is not in the list, so every entry is checked against it.
                if (!object.ReferenceEquals(type, _documentType))
                {
                    if (type.DocumentType == (char)comboBoxIdentificationCharacter.SelectedItem)
                    {
                        ExtendedMessageBox.Show(string.Format(rsIdentificationCharacterAlreadyUsed, type.DocumentType, type.Description), DiaText.WARNING, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, false, false, false, this);
                        comboBoxIdentificationCharacter.Select();
                        // Keeps the dialog open after a duplicate, as in the empty-selection case
                        // above.
                        this.DialogResult = DialogResult.None;
                        return;
                    }
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(EditPersonalDocumentTypeDlg));
            this.buttonHelp = new Button();
            this.buttonOK = new Button();
            this.buttonCancel = new Button();
            this.labelIdentificationCharacter = new Label();
            this.comboBoxIdentificationCharacter = new ComboBox();
            this.labelDescriotion = new Label();
            this.textBoxDescription = new TextBox();
            this.SuspendLayout();
            // 
            // buttonHelp
            // 
            this.buttonHelp.Location = new Point(212, 99);
            this.buttonHelp.Name = "buttonHelp";
            this.buttonHelp.Size = new Size(94, 33);
            this.buttonHelp.TabIndex = 6;
            this.buttonHelp.Text = "Help";
            this.buttonHelp.UseVisualStyleBackColor = true;
            this.buttonHelp.Click += new EventHandler(this.buttonHelp_Click);
            // 
            // buttonOK
            // 
            this.buttonOK.DialogResult = DialogResult.OK;
            this.buttonOK.Location = new Point(12, 99);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new Size(94, 33);
            this.buttonOK.TabIndex = 4;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new EventHandler(this.buttonOK_Click);
            this.buttonOK.KeyDown += new KeyEventHandler(this.buttonOK_KeyDown);
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = DialogResult.Cancel;
            this.buttonCancel.Location = new Point(112, 99);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new Size(94, 33);
            this.buttonCancel.TabIndex = 5;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // labelIdentificationCharacter
            // 
            this.labelIdentificationCharacter.AutoSize = true;
            this.labelIdentificationCharacter.Location = new Point(14, 12);
            this.labelIdentificationCharacter.Name = "labelIdentificationCharacter";
            this.labelIdentificationCharacter.Size = new Size(170, 15);
            this.labelIdentificationCharacter.TabIndex = 0;
            this.labelIdentificationCharacter.Text = "Identification character in MRZ";
            // 
            // comboBoxIdentificationCharacter
            // 
            this.comboBoxIdentificationCharacter.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxIdentificationCharacter.FormattingEnabled = true;
            this.comboBoxIdentificationCharacter.Location = new Point(202, 9);
            this.comboBoxIdentificationCharacter.Name = "comboBoxIdentificationCharacter";
            this.comboBoxIdentificationCharacter.Size = new Size(103, 23);
            this.comboBoxIdentificationCharacter.TabIndex = 1;
            // 
            // labelDescriotion
            // 
            this.labelDescriotion.AutoSize = true;
            this.labelDescriotion.Location = new Point(14, 40);
            this.labelDescriotion.Name = "labelDescriotion";
            this.labelDescriotion.Size = new Size(67, 15);
            this.labelDescriotion.TabIndex = 2;
            this.labelDescriotion.Text = "Description";
            // 
            // textBoxDescription
            // 
            this.textBoxDescription.Location = new Point(14, 61);
            this.textBoxDescription.Name = "textBoxDescription";
            this.textBoxDescription.Size = new Size(291, 23);
            this.textBoxDescription.TabIndex = 3;
            // 
            // EditPersonalDocumentTypeDlg
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.BackColor = Color.FromArgb(215, 228, 242);
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new Size(319, 144);
            this.Controls.Add(this.textBoxDescription);
            this.Controls.Add(this.labelDescriotion);
            this.Controls.Add(this.comboBoxIdentificationCharacter);
            this.Controls.Add(this.labelIdentificationCharacter);
            this.Controls.Add(this.buttonHelp);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.Font = new Font("Segoe UI", 9F);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Icon = (Icon)resources.GetObject("$this.Icon");
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EditPersonalDocumentTypeDlg";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Personal document type";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
