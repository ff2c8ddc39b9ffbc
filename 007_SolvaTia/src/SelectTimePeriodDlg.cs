/*
 * A small modal dialog for choosing a month and a year. SelectMonth preselects the given values,
 * shows the form and turns the choice into the first day of that month. The month list is filled
 * in the constructor from the current culture's month names, so list index 0 to 11 maps to months
 * 1 to 12.
 */
using System;
using System.Collections.Specialized;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using VallaFen.Utils;

namespace SolvaTia
{
    /// <summary>
    /// Picks the month and year the main window shows.
    /// </summary>
    public class SelectTimePeriodDlg : Form, ITranslatable
    {
        private ComboBox comboBoxMonth;
        private NumericUpDown numericUpDownYear;
        private Button buttonOK;
        private Button buttonCancel;

        public SelectTimePeriodDlg()
        {
            InitializeComponent();
            LoadStrings();
            // MonthNames holds thirteen entries, the last one empty for twelve-month calendars, so
            // only the first twelve are added.
            for (int i = 0; i < 12; i++)
            {
                comboBoxMonth.Items.Add(DateTimeFormatInfo.CurrentInfo.MonthNames[i]);
            }
        }

        public NameValueCollection GetNames()
        {
            NameValueCollection names = TranslationManager.GetNames(this);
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
        /// Returns the first day of the chosen month, or DateTime.MinValue when cancelled.
        /// </summary>
        public static DateTime SelectMonth(int month, int year)
        {
            SelectTimePeriodDlg dlg = new SelectTimePeriodDlg();
            // month is expected as 1 to 12 and is shifted to a list index, so 3 selects index 2.
            // year must lie within the up-down's 1900 to 9998 range, or assigning Value throws.
            dlg.comboBoxMonth.SelectedIndex = month - 1;
            dlg.numericUpDownYear.Value = year;
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                // Index 2 and year value 2010 give the first day of the third month of that year.
                return new DateTime((int)dlg.numericUpDownYear.Value, dlg.comboBoxMonth.SelectedIndex + 1, 1);
            }
            // MinValue marks a cancel; the dialog cannot produce it itself, because its years
            // start at 1900.
            return DateTime.MinValue;
        }

        private void InitializeComponent()
        {
            this.comboBoxMonth = new ComboBox();
            this.numericUpDownYear = new NumericUpDown();
            this.buttonOK = new Button();
            this.buttonCancel = new Button();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownYear)).BeginInit();
            this.SuspendLayout();
            // 
            // comboBoxMonth
            // 
            this.comboBoxMonth.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxMonth.Location = new Point(12, 12);
            this.comboBoxMonth.Name = "comboBoxMonth";
            this.comboBoxMonth.Size = new Size(120, 21);
            this.comboBoxMonth.TabIndex = 0;
            // 
            // numericUpDownYear
            // 
            this.numericUpDownYear.Location = new Point(138, 13);
            this.numericUpDownYear.Maximum = new decimal(9998);
            this.numericUpDownYear.Minimum = new decimal(1900);
            this.numericUpDownYear.Name = "numericUpDownYear";
            this.numericUpDownYear.Size = new Size(72, 20);
            this.numericUpDownYear.TabIndex = 1;
            this.numericUpDownYear.Value = new decimal(2000);
            // 
            // buttonOK
            // 
            this.buttonOK.DialogResult = DialogResult.OK;
            this.buttonOK.Location = new Point(54, 48);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new Size(75, 23);
            this.buttonOK.TabIndex = 2;
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = DialogResult.Cancel;
            this.buttonCancel.Location = new Point(135, 48);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new Size(75, 23);
            this.buttonCancel.TabIndex = 3;
            // 
            // SelectTimePeriodDlg
            // 
            this.AcceptButton = this.buttonOK;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new Size(224, 83);
            this.Controls.Add(this.comboBoxMonth);
            this.Controls.Add(this.numericUpDownYear);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SelectTimePeriodDlg";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Období";
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownYear)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
