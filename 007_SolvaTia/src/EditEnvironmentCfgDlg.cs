/*
 * Edits this workstation's card reader connection (enabled flag, address and port) and its CSV
 * export options (header, separator and encoding). The public properties read and write the
 * controls directly, so values set before the dialog is shown appear in it, and values read after
 * it closes reflect the user's edits. The address and port fields stay disabled while the reader
 * checkbox is clear. CSVExportSetting converts between a settings object and the controls in both
 * directions, and the encoding list holds four built-in encodings plus any other encoding handed
 * in.
 */
using System;
using System.Collections.Specialized;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using VallaFen.Utils;
using SolvaTia.Core;

namespace SolvaTia
{
    /// <summary>
    /// Settings of this workstation: the ID Microserver (desk card reader) and the CSV export.
    /// </summary>
    public class EditEnvironmentCfgDlg : Form, ITranslatable
    {
        private GroupBox groupBoxMicroReader;
        private CheckBox checkBoxMicroReaderEnabled;
        private Label labelMicroReaderAddress;
        private TextBox textBoxMicroReaderAddress;
        private Label labelMicroReaderPort;
        private NumericUpDown numericUpDownMicroReaderPort;
        private GroupBox groupBoxCSVExport;
        private CheckBox checkBoxCSVHeader;
        private Label labelCSVSplitChar;
        private TextBox textBoxCSVSplitChar;
        private Label labelCSVEncoding;
        private ComboBox comboBoxCSVEncoding;
        private Button buttonOK;
        private Button buttonCancel;

        public EditEnvironmentCfgDlg()
        {
            InitializeComponent();
            LoadStrings();
            // The combo holds Encoding objects, displayed by EncodingName. Code page 1250 is the
            // Windows Central European page. The CSVExportSetting setter matches against these
            // items by code page.
            comboBoxCSVEncoding.Items.Add(Encoding.Unicode);
            comboBoxCSVEncoding.Items.Add(Encoding.UTF8);
            comboBoxCSVEncoding.Items.Add(Encoding.GetEncoding(1250));
            comboBoxCSVEncoding.Items.Add(Encoding.ASCII);
            comboBoxCSVEncoding.DisplayMember = "EncodingName";
        }

        public NameValueCollection GetNames()
        {
            NameValueCollection names = TranslationManager.GetNames(this);
            // OK and Cancel are left out of the translatable names because LoadStrings sets their
            // texts from DiaText.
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

        public string MicroReaderAddress
        {
            get { return textBoxMicroReaderAddress.Text; }
            set { textBoxMicroReaderAddress.Text = value; }
        }

        public int MicroReaderPort
        {
            get { return (int)numericUpDownMicroReaderPort.Value; }
            // NumericUpDown throws ArgumentOutOfRangeException for a value outside its range of 0
            // to 65535.
            set { numericUpDownMicroReaderPort.Value = value; }
        }

        public bool MicroReaderEnabled
        {
            get { return checkBoxMicroReaderEnabled.Checked; }
            set { checkBoxMicroReaderEnabled.Checked = value; }
        }

        /// <summary>
        /// Read gives a new setting built from the controls, so the one handed in changes only when
        /// the caller takes the result.
        /// </summary>
        public CSVExportSetting CSVExportSetting
        {
            get
            {
                CSVExportSetting setting = new CSVExportSetting();
                setting.Header = checkBoxCSVHeader.Checked;
                // An empty separator box leaves SplitChar at the value a new CSVExportSetting
                // starts with. The box's MaxLength of 1 keeps typed input to one character.
                if (textBoxCSVSplitChar.Text.Length > 0)
                {
                    setting.SplitChar = textBoxCSVSplitChar.Text[0];
                }
                // This is null when nothing is selected.
                setting.Encoding = comboBoxCSVEncoding.SelectedItem as Encoding;
                return setting;
            }
            set
            {
                checkBoxCSVHeader.Checked = value.Header;
                textBoxCSVSplitChar.Text = value.SplitChar.ToString();
                // Encodings are matched by CodePage rather than by reference, so an equal encoding
                // obtained elsewhere selects the listed item.
                foreach (Encoding encoding in comboBoxCSVEncoding.Items)
                {
                    if (encoding.CodePage == value.Encoding.CodePage)
                    {
                        comboBoxCSVEncoding.SelectedItem = encoding;
                    }
                }
                // When nothing is selected after the loop, the encoding is added and selected. For
                // example, a setting in code page 852 shows as a fifth item and stays in the list
                // for later sets.
                if (comboBoxCSVEncoding.SelectedItem == null)
                {
                    comboBoxCSVEncoding.SelectedIndex = comboBoxCSVEncoding.Items.Add(value.Encoding);
                }
            }
        }

        private void checkBoxMicroReaderEnabled_CheckedChanged(object sender, EventArgs e)
        {
            // This handler runs on every change of Checked, including one made through
            // MicroReaderEnabled. That keeps the address and port fields editable only while the
            // reader is in use.
            textBoxMicroReaderAddress.Enabled = checkBoxMicroReaderEnabled.Checked;
            numericUpDownMicroReaderPort.Enabled = checkBoxMicroReaderEnabled.Checked;
        }

        private void InitializeComponent()
        {
            this.groupBoxMicroReader = new GroupBox();
            this.checkBoxMicroReaderEnabled = new CheckBox();
            this.labelMicroReaderAddress = new Label();
            this.textBoxMicroReaderAddress = new TextBox();
            this.labelMicroReaderPort = new Label();
            this.numericUpDownMicroReaderPort = new NumericUpDown();
            this.groupBoxCSVExport = new GroupBox();
            this.checkBoxCSVHeader = new CheckBox();
            this.labelCSVSplitChar = new Label();
            this.textBoxCSVSplitChar = new TextBox();
            this.labelCSVEncoding = new Label();
            this.comboBoxCSVEncoding = new ComboBox();
            this.buttonOK = new Button();
            this.buttonCancel = new Button();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMicroReaderPort)).BeginInit();
            this.groupBoxMicroReader.SuspendLayout();
            this.groupBoxCSVExport.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxMicroReader
            // 
            this.groupBoxMicroReader.Controls.Add(this.checkBoxMicroReaderEnabled);
            this.groupBoxMicroReader.Controls.Add(this.labelMicroReaderAddress);
            this.groupBoxMicroReader.Controls.Add(this.textBoxMicroReaderAddress);
            this.groupBoxMicroReader.Controls.Add(this.labelMicroReaderPort);
            this.groupBoxMicroReader.Controls.Add(this.numericUpDownMicroReaderPort);
            this.groupBoxMicroReader.Location = new Point(12, 12);
            this.groupBoxMicroReader.Name = "groupBoxMicroReader";
            this.groupBoxMicroReader.Size = new Size(300, 100);
            this.groupBoxMicroReader.TabIndex = 0;
            this.groupBoxMicroReader.Text = "ID Microserver";
            // 
            // checkBoxMicroReaderEnabled
            // 
            this.checkBoxMicroReaderEnabled.AutoSize = true;
            this.checkBoxMicroReaderEnabled.Location = new Point(10, 20);
            this.checkBoxMicroReaderEnabled.Name = "checkBoxMicroReaderEnabled";
            this.checkBoxMicroReaderEnabled.TabIndex = 0;
            this.checkBoxMicroReaderEnabled.Text = "Používat čtečku";
            this.checkBoxMicroReaderEnabled.CheckedChanged += new EventHandler(this.checkBoxMicroReaderEnabled_CheckedChanged);
            // 
            // labelMicroReaderAddress
            // 
            this.labelMicroReaderAddress.AutoSize = true;
            this.labelMicroReaderAddress.Location = new Point(10, 47);
            this.labelMicroReaderAddress.Name = "labelMicroReaderAddress";
            this.labelMicroReaderAddress.Text = "Adresa:";
            // 
            // textBoxMicroReaderAddress
            // 
            this.textBoxMicroReaderAddress.Enabled = false;
            this.textBoxMicroReaderAddress.Location = new Point(110, 44);
            this.textBoxMicroReaderAddress.Name = "textBoxMicroReaderAddress";
            this.textBoxMicroReaderAddress.Size = new Size(180, 20);
            this.textBoxMicroReaderAddress.TabIndex = 1;
            // 
            // labelMicroReaderPort
            // 
            this.labelMicroReaderPort.AutoSize = true;
            this.labelMicroReaderPort.Location = new Point(10, 73);
            this.labelMicroReaderPort.Name = "labelMicroReaderPort";
            this.labelMicroReaderPort.Text = "Port:";
            // 
            // numericUpDownMicroReaderPort
            // 
            this.numericUpDownMicroReaderPort.Enabled = false;
            this.numericUpDownMicroReaderPort.Location = new Point(110, 70);
            this.numericUpDownMicroReaderPort.Maximum = new decimal(65535);
            this.numericUpDownMicroReaderPort.Name = "numericUpDownMicroReaderPort";
            this.numericUpDownMicroReaderPort.Size = new Size(80, 20);
            this.numericUpDownMicroReaderPort.TabIndex = 2;
            // 
            // groupBoxCSVExport
            // 
            this.groupBoxCSVExport.Controls.Add(this.checkBoxCSVHeader);
            this.groupBoxCSVExport.Controls.Add(this.labelCSVSplitChar);
            this.groupBoxCSVExport.Controls.Add(this.textBoxCSVSplitChar);
            this.groupBoxCSVExport.Controls.Add(this.labelCSVEncoding);
            this.groupBoxCSVExport.Controls.Add(this.comboBoxCSVEncoding);
            this.groupBoxCSVExport.Location = new Point(12, 118);
            this.groupBoxCSVExport.Name = "groupBoxCSVExport";
            this.groupBoxCSVExport.Size = new Size(300, 100);
            this.groupBoxCSVExport.TabIndex = 1;
            this.groupBoxCSVExport.Text = "Export CSV";
            // 
            // checkBoxCSVHeader
            // 
            this.checkBoxCSVHeader.AutoSize = true;
            this.checkBoxCSVHeader.Location = new Point(10, 20);
            this.checkBoxCSVHeader.Name = "checkBoxCSVHeader";
            this.checkBoxCSVHeader.TabIndex = 0;
            this.checkBoxCSVHeader.Text = "Záhlaví";
            // 
            // labelCSVSplitChar
            // 
            this.labelCSVSplitChar.AutoSize = true;
            this.labelCSVSplitChar.Location = new Point(10, 47);
            this.labelCSVSplitChar.Name = "labelCSVSplitChar";
            this.labelCSVSplitChar.Text = "Oddělovač:";
            // 
            // textBoxCSVSplitChar
            // 
            this.textBoxCSVSplitChar.Location = new Point(110, 44);
            this.textBoxCSVSplitChar.MaxLength = 1;
            this.textBoxCSVSplitChar.Name = "textBoxCSVSplitChar";
            this.textBoxCSVSplitChar.Size = new Size(30, 20);
            this.textBoxCSVSplitChar.TabIndex = 1;
            // 
            // labelCSVEncoding
            // 
            this.labelCSVEncoding.AutoSize = true;
            this.labelCSVEncoding.Location = new Point(10, 73);
            this.labelCSVEncoding.Name = "labelCSVEncoding";
            this.labelCSVEncoding.Text = "Kódování:";
            // 
            // comboBoxCSVEncoding
            // 
            this.comboBoxCSVEncoding.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxCSVEncoding.Location = new Point(110, 70);
            this.comboBoxCSVEncoding.Name = "comboBoxCSVEncoding";
            this.comboBoxCSVEncoding.Size = new Size(180, 21);
            this.comboBoxCSVEncoding.TabIndex = 2;
            // 
            // buttonOK
            // 
            this.buttonOK.DialogResult = DialogResult.OK;
            this.buttonOK.Location = new Point(156, 228);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new Size(75, 23);
            this.buttonOK.TabIndex = 2;
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = DialogResult.Cancel;
            this.buttonCancel.Location = new Point(237, 228);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new Size(75, 23);
            this.buttonCancel.TabIndex = 3;
            // 
            // EditEnvironmentCfgDlg
            // 
            this.AcceptButton = this.buttonOK;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new Size(324, 263);
            this.Controls.Add(this.groupBoxMicroReader);
            this.Controls.Add(this.groupBoxCSVExport);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EditEnvironmentCfgDlg";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Nastavení prostředí";
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMicroReaderPort)).EndInit();
            this.groupBoxMicroReader.ResumeLayout(false);
            this.groupBoxMicroReader.PerformLayout();
            this.groupBoxCSVExport.ResumeLayout(false);
            this.groupBoxCSVExport.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
