/*
 * Shows a working time fund in hours for editing and returns it in minutes. Edit converts and
 * clamps the incoming minutes into the NumericUpDown, shows the dialog modally, and converts the
 * hours back only on OK.
 */
using System;
using System.Collections.Specialized;
using System.Drawing;
using System.Windows.Forms;
using VallaFen.Utils;

namespace SolvaTia
{
    /// <summary>
    /// Edits a working time fund. The fund is kept in minutes and shown in hours.
    /// </summary>
    public class EditFundDlg : Form, ITranslatable
    {
        private Label labelFund;
        private NumericUpDown numericUpDownFund;
        private Button buttonOK;
        private Button buttonCancel;

        public EditFundDlg()
        {
            InitializeComponent();
            LoadStrings();
        }

        public NameValueCollection GetNames()
        {
            NameValueCollection names = TranslationManager.GetNames(this);
            // Button texts come from the shared DiaText dictionary in LoadStrings, so the buttons
            // are left out of the per-dialog names.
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
        /// Returns the new fund in minutes, or -1 when the dialog is cancelled.
        /// </summary>
        public static int Edit(int fund)
        {
            EditFundDlg dlg = new EditFundDlg();
            // Minutes become hours clamped to 0..744: 2400 gives 40, -30 gives 0, and 50000 gives
            // 744.
            dlg.numericUpDownFund.Value = Math.Min(dlg.numericUpDownFund.Maximum, Math.Max(0, (decimal)fund / 60));
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                // Hours go back to whole minutes, so 37.55 gives 2253; the result is never
                // negative, which leaves -1 free to mean cancel.
                return (int)Math.Round(dlg.numericUpDownFund.Value * 60);
            }
            return -1;
        }

        private void InitializeComponent()
        {
            this.labelFund = new Label();
            this.numericUpDownFund = new NumericUpDown();
            this.buttonOK = new Button();
            this.buttonCancel = new Button();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownFund)).BeginInit();
            this.SuspendLayout();
            // 
            // labelFund
            // 
            this.labelFund.AutoSize = true;
            this.labelFund.Location = new Point(12, 15);
            this.labelFund.Name = "labelFund";
            this.labelFund.Text = "Úvazek (hodin):";
            // 
            // numericUpDownFund
            // 
            this.numericUpDownFund.DecimalPlaces = 2;
            this.numericUpDownFund.Location = new Point(120, 12);
            this.numericUpDownFund.Maximum = new decimal(744);
            this.numericUpDownFund.Name = "numericUpDownFund";
            this.numericUpDownFund.Size = new Size(90, 20);
            this.numericUpDownFund.TabIndex = 0;
            // 
            // buttonOK
            // 
            this.buttonOK.DialogResult = DialogResult.OK;
            this.buttonOK.Location = new Point(54, 48);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new Size(75, 23);
            this.buttonOK.TabIndex = 1;
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = DialogResult.Cancel;
            this.buttonCancel.Location = new Point(135, 48);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new Size(75, 23);
            this.buttonCancel.TabIndex = 2;
            // 
            // EditFundDlg
            // 
            this.AcceptButton = this.buttonOK;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new Size(224, 83);
            this.Controls.Add(this.labelFund);
            this.Controls.Add(this.numericUpDownFund);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EditFundDlg";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Úvazek";
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownFund)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
