/*
 * Shows one person's card fields and working time fund for editing, with the month's locks listed
 * for viewing only. Edit fills the text boxes from the IDPerson, fills the fund from the minutes
 * in personalParams as hours, and adds one list row per lock. On OK it copies every field back,
 * whether changed or not, and converts the fund back to minutes. Cancel leaves both objects as
 * they were.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Drawing;
using System.Windows.Forms;
using VallaFen.Core;
using VallaFen.Utils;
using SolvaTia.Core;

namespace SolvaTia
{
    /// <summary>
    /// The attendance card of one person: name fields, working time fund and the month's lock
    /// history (read only).
    /// </summary>
    public class EditPersonDlg : Form, ITranslatable
    {
        private Label labelFamily;
        private TextBox textBoxFamily;
        private Label labelName;
        private TextBox textBoxName;
        private Label labelTitle;
        private TextBox textBoxTitle;
        private Label labelPersonalNumber;
        private TextBox textBoxPersonalNumber;
        private Label labelWorkplace;
        private TextBox textBoxWorkplace;
        private Label labelFund;
        private NumericUpDown numericUpDownFund;
        private ListView listViewLocks;
        private ColumnHeader columnHeaderDate;
        private ColumnHeader columnHeaderOperation;
        private ColumnHeader columnHeaderOperator;
        private Button buttonOK;
        private Button buttonCancel;

        public EditPersonDlg()
        {
            InitializeComponent();
            LoadStrings();
        }

        public NameValueCollection GetNames()
        {
            NameValueCollection names = TranslationManager.GetNames(this);
            // Button texts are set from DiaText in LoadStrings, so the buttons are left out of the
            // translatable names.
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
        /// Writes the edits into person and personalParams on OK and returns true; the caller
        /// saves them.
        /// </summary>
        public static bool Edit(MicroreaderClient microReader, IDPerson person, AttendancePersonalParams personalParams, List<AttendanceLock> locks)
        {
            EditPersonDlg dlg = new EditPersonDlg();
            dlg.Text = person.ToString();
            dlg.textBoxFamily.Text = person.Family;
            dlg.textBoxName.Text = person.Name;
            dlg.textBoxTitle.Text = person.Title;
            dlg.textBoxPersonalNumber.Text = person.PersonalNumber;
            dlg.textBoxWorkplace.Text = person.Workplace;
            // Minutes become hours clamped to 0..744, so a fund of 9600 shows as 160.
            dlg.numericUpDownFund.Value = Math.Min(dlg.numericUpDownFund.Maximum, Math.Max(0, (decimal)personalParams.Fund / 60));
            // locks must not be null; an empty list leaves the grid empty, and rows keep the
            // list's order.
            foreach (AttendanceLock attendanceLock in locks)
            {
                ListViewItem item = new ListViewItem(attendanceLock.DateTime.ToString());
                item.SubItems.Add(attendanceLock.Operation.ToString());
                item.SubItems.Add(attendanceLock.OperatorString);
                dlg.listViewLocks.Items.Add(item);
            }
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                person.Family = dlg.textBoxFamily.Text;
                person.Name = dlg.textBoxName.Text;
                person.Title = dlg.textBoxTitle.Text;
                person.PersonalNumber = dlg.textBoxPersonalNumber.Text;
                person.Workplace = dlg.textBoxWorkplace.Text;
                // Hours go back to whole minutes, so 7.5 gives 450.
                personalParams.Fund = (int)Math.Round(dlg.numericUpDownFund.Value * 60);
                return true;
            }
            return false;
        }

        /// <summary>
        /// The loop lays out the six label and edit pairs 26 pixels apart, gives them tab order 0
        /// to 5 from their index, and adds them to Controls itself. The fund box then gets its own
        /// narrower size and its range.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelFamily = new Label();
            this.textBoxFamily = new TextBox();
            this.labelName = new Label();
            this.textBoxName = new TextBox();
            this.labelTitle = new Label();
            this.textBoxTitle = new TextBox();
            this.labelPersonalNumber = new Label();
            this.textBoxPersonalNumber = new TextBox();
            this.labelWorkplace = new Label();
            this.textBoxWorkplace = new TextBox();
            this.labelFund = new Label();
            this.numericUpDownFund = new NumericUpDown();
            this.listViewLocks = new ListView();
            this.columnHeaderDate = new ColumnHeader();
            this.columnHeaderOperation = new ColumnHeader();
            this.columnHeaderOperator = new ColumnHeader();
            this.buttonOK = new Button();
            this.buttonCancel = new Button();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownFund)).BeginInit();
            this.SuspendLayout();
            // 
            // labels and text boxes
            // 
            Label[] labels = { this.labelFamily, this.labelName, this.labelTitle, this.labelPersonalNumber, this.labelWorkplace, this.labelFund };
            string[] labelNames = { "labelFamily", "labelName", "labelTitle", "labelPersonalNumber", "labelWorkplace", "labelFund" };
            string[] labelTexts = { "Příjmení:", "Jméno:", "Titul:", "Osobní číslo:", "Pracoviště:", "Úvazek (hodin):" };
            Control[] edits = { this.textBoxFamily, this.textBoxName, this.textBoxTitle, this.textBoxPersonalNumber, this.textBoxWorkplace, this.numericUpDownFund };
            string[] editNames = { "textBoxFamily", "textBoxName", "textBoxTitle", "textBoxPersonalNumber", "textBoxWorkplace", "numericUpDownFund" };
            for (int i = 0; i < labels.Length; i++)
            {
                labels[i].AutoSize = true;
                labels[i].Location = new Point(12, 15 + i * 26);
                labels[i].Name = labelNames[i];
                labels[i].Text = labelTexts[i];
                edits[i].Location = new Point(120, 12 + i * 26);
                edits[i].Name = editNames[i];
                edits[i].Size = new Size(220, 20);
                edits[i].TabIndex = i;
                this.Controls.Add(labels[i]);
                this.Controls.Add(edits[i]);
            }
            this.numericUpDownFund.DecimalPlaces = 2;
            this.numericUpDownFund.Maximum = new decimal(744);
            this.numericUpDownFund.Size = new Size(90, 20);
            // 
            // listViewLocks
            // 
            this.listViewLocks.Columns.AddRange(new ColumnHeader[] {
                this.columnHeaderDate,
                this.columnHeaderOperation,
                this.columnHeaderOperator});
            this.listViewLocks.FullRowSelect = true;
            this.listViewLocks.Location = new Point(12, 170);
            this.listViewLocks.Name = "listViewLocks";
            this.listViewLocks.Size = new Size(328, 100);
            this.listViewLocks.TabIndex = 6;
            this.listViewLocks.UseCompatibleStateImageBehavior = false;
            this.listViewLocks.View = View.Details;
            this.columnHeaderDate.Text = "Datum";
            this.columnHeaderDate.Width = 120;
            this.columnHeaderOperation.Text = "Operace";
            this.columnHeaderOperation.Width = 80;
            this.columnHeaderOperator.Text = "Operátor";
            this.columnHeaderOperator.Width = 120;
            // 
            // buttonOK
            // 
            this.buttonOK.DialogResult = DialogResult.OK;
            this.buttonOK.Location = new Point(184, 282);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new Size(75, 23);
            this.buttonOK.TabIndex = 7;
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = DialogResult.Cancel;
            this.buttonCancel.Location = new Point(265, 282);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new Size(75, 23);
            this.buttonCancel.TabIndex = 8;
            // 
            // EditPersonDlg
            // 
            this.AcceptButton = this.buttonOK;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new Size(352, 317);
            this.Controls.Add(this.listViewLocks);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EditPersonDlg";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownFund)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
