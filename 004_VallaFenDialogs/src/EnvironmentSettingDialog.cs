/*
 * Shows a small modal form whose two properties let the caller preset and read back the printer
 * name and the selection-dialog choice; the form itself stores nothing. The combo box is filled
 * from the installed printers at construction, and SelectedPrinter uses its Text rather than the
 * selected item, so a typed name is kept too. Captions come from the translation manager, the OK
 * and Cancel captions from the shared dialog dictionary.
 */
using System;
using System.Collections.Specialized;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

using VallaFen.Utils;

namespace VallaFen.Dialogs
{
    /// <summary>
    /// Printing options of a program: the printer to use and whether the printer selection
    /// dialog is shown before printing.
    /// </summary>
    public class EnvironmentSettingDialog : Form, ITranslatable
    {
        private Label labelPrinter;
        private ComboBox comboBoxPrinter;
        private CheckBox checkBoxShowPrinterSelectionDialog;
        private Button buttonOK;
        private Button buttonCancel;

        public EnvironmentSettingDialog()
        {
            InitializeComponent();
            // Called after InitializeComponent so the controls exist when the translated texts are
            // applied.
            LoadStrings();
            try
            {
                foreach (string printer in PrinterSettings.InstalledPrinters)
                {
                    comboBoxPrinter.Items.Add(printer);
                }
            }
            catch (Exception)
            {
                // No printing system: the printer name can still be typed in.
            }
        }

        public bool ShowPrinterSelectionDialog
        {
            get { return checkBoxShowPrinterSelectionDialog.Checked; }
            set { checkBoxShowPrinterSelectionDialog.Checked = value; }
        }

        public string SelectedPrinter
        {
            get { return comboBoxPrinter.Text; }
            set { comboBoxPrinter.Text = value; }
        }

        public NameValueCollection GetNames()
        {
            NameValueCollection names = TranslationManager.GetNames(this);
            // OK and Cancel are dropped from the translatable names because LoadStrings sets their
            // captions from DiaText instead.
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

        private void buttonOK_KeyDown(object sender, KeyEventArgs e)
        {
            // Alt+T on the OK button passes this form to TranslationManager.Manager.Translate, but
            // only while translation is enabled.
            if (TranslationManager.Manager.TranslationEnabled && e.KeyCode == Keys.T && e.Modifiers == Keys.Alt)
            {
                TranslationManager.Manager.Translate(this);
            }
        }

        private void InitializeComponent()
        {
            this.labelPrinter = new Label();
            this.comboBoxPrinter = new ComboBox();
            this.checkBoxShowPrinterSelectionDialog = new CheckBox();
            this.buttonOK = new Button();
            this.buttonCancel = new Button();
            this.SuspendLayout();
            this.labelPrinter.AutoSize = true;
            this.labelPrinter.Location = new Point(12, 15);
            this.labelPrinter.Name = "labelPrinter";
            this.labelPrinter.Text = "Printer:";
            this.comboBoxPrinter.Location = new Point(100, 12);
            this.comboBoxPrinter.Name = "comboBoxPrinter";
            this.comboBoxPrinter.Size = new Size(250, 23);
            this.comboBoxPrinter.TabIndex = 0;
            this.checkBoxShowPrinterSelectionDialog.AutoSize = true;
            this.checkBoxShowPrinterSelectionDialog.Location = new Point(15, 46);
            this.checkBoxShowPrinterSelectionDialog.Name = "checkBoxShowPrinterSelectionDialog";
            this.checkBoxShowPrinterSelectionDialog.TabIndex = 1;
            this.checkBoxShowPrinterSelectionDialog.Text = "Show printer selection dialog";
            this.buttonOK.DialogResult = DialogResult.OK;
            this.buttonOK.Location = new Point(174, 80);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new Size(85, 27);
            this.buttonOK.TabIndex = 2;
            this.buttonOK.KeyDown += new KeyEventHandler(this.buttonOK_KeyDown);
            this.buttonCancel.DialogResult = DialogResult.Cancel;
            this.buttonCancel.Location = new Point(265, 80);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new Size(85, 27);
            this.buttonCancel.TabIndex = 3;
            this.AcceptButton = this.buttonOK;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new Size(362, 119);
            this.Controls.Add(this.labelPrinter);
            this.Controls.Add(this.comboBoxPrinter);
            this.Controls.Add(this.checkBoxShowPrinterSelectionDialog);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EnvironmentSettingDialog";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Options";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
