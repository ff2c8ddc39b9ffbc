/*
 * A modal settings dialog that edits the events table line count, font size, where new events
 * appear, the UI language and the ID Microserver address and port, which the caller reads and
 * writes through its public properties. A language picked in the combo box is applied to
 * TranslationManager at once, and the ActiveLanguageChanged subscription reloads this form's
 * strings until the form is disposed. The Test check box opens a MicroreaderClient and shows each
 * card read for 2.5 seconds. A disconnect while testing marks the test as failed. OK checks the
 * address and port only when the microreader is in use; otherwise it resets bad text to the
 * defaults.
 */
using System;
using System.Collections.Specialized;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Net;
using System.Reflection;
using System.Windows.Forms;
using VallaFen.Utils;
using SelriVex.Dialogs;
using RALLARIO.Winform.Translations;
using DiaText = RALLARIO.Winform.Translations.DiaText;
using ITranslatable = RALLARIO.Winform.Translations.ITranslatable;
using LanguageDefinition = RALLARIO.Winform.Translations.LanguageDefinition;
using TranslatableAttribute = RALLARIO.Winform.Translations.TranslatableAttribute;
using TranslationManager = RALLARIO.Winform.Translations.TranslationManager;

namespace SelriVex.EventsView
{
    public partial class EnvironmentSettingDialog : Form, ITranslatable
    {
        /// <summary>
        /// LoadStrings reads these fields after TranslationManager.LoadStrings(this), so tooltips
        /// and the Test caption are rebuilt from their current values on each language change.
        /// </summary>
        [Translatable]
        static string rsDefaultEventsCount = "Set default lines count (250).";

        /// <summary>
        /// {0} is filled with APSDefaults.DefaultFontSize in LoadStrings.
        /// </summary>
        [Translatable]
        static string rsSetDefaultFontSize = "Set default font size ({0}pt).";

        /// <summary>
        /// {0} receives the raw text box contents in buttonOK_Click.
        /// </summary>
        [Translatable]
        static string rsInvalidIPAddress = "Value \"{0}\" is not a valid IP address.";

        [Translatable]
        static string rsInvalidIPPort = "Value \"{0}\" is not a valid IP port.";

        [Translatable]
        static string rsToolTipButtonDefaultIDMicroserverIPAddress = "Set default ID Microserver IP address (127.0.0.1).";

        [Translatable]
        static string rsToolTipButtonDefaultIDMicroserverIPPort = "Set default ID Microserver IP port (10777).";

        [Translatable]
        static string rsTest = "Test";

        /// <summary>
        /// Shown on the Test check box after a disconnect during a test, and restored by
        /// LoadStrings while _connectionFailed is true.
        /// </summary>
        [Translatable]
        static string rsTestConnectionToIDMicroserverFailed = "Test (last connection to ID Microserver failed)";

        /// <summary>
        /// Holds a client only while a test connection is wanted; CloseMicroreader always sets it
        /// back to null.
        /// </summary>
        private MicroreaderClient _microreader;
        /// <summary>
        /// Kept as a field so that a language reload in LoadStrings still picks the failure
        /// caption.
        /// </summary>
        private bool _connectionFailed;
        /// <summary>
        /// Set when a test starts and cleared in FormClosing, so only disconnects during an active
        /// test are reported as failures.
        /// </summary>
        private bool _connecting;
        /// <summary>
        /// When true, the disconnect handler ignores the event entirely.
        /// </summary>
        private bool _closing;

        public int EventsTableLinesCount
        {
            get { return (int)numericUpDownEventsTableLinesCount.Value; }
            set
            {
                // NumericUpDown.Value throws when given a value outside Minimum..Maximum, so
                // out-of-range input falls back to 250 instead; for example 0 gives 250 and 1000
                // is kept.
                if (value >= numericUpDownEventsTableLinesCount.Minimum &&
                    value <= numericUpDownEventsTableLinesCount.Maximum)
                    numericUpDownEventsTableLinesCount.Value = value;
                else
                    numericUpDownEventsTableLinesCount.Value = 250;
            }
        }

        public IPAddress MicroreaderServerIPAddress
        {
            get
            {
                IPAddress address;
                // Unparsable text such as "abc" reads back as the loopback address 127.0.0.1.
                if (IPAddress.TryParse(textBoxIDMicroserverIPAddress.Text, out address))
                    return address;
                else
                    return IPAddress.Loopback;
            }
            set
            {
                // The value is formatted with ToString, so a null value throws here.
                textBoxIDMicroserverIPAddress.Text = value.ToString();
            }
        }

        public int MicroreaderServerIPPort
        {
            get
            {
                int port;
                // Any int parses, so "70000" or "-1" is returned as is; only non-numeric text
                // gives 10777.
                if (int.TryParse(textBoxIDMicroserverIPPort.Text, out port))
                    return port;
                else
                    return 10777;
            }
            set
            {
                textBoxIDMicroserverIPPort.Text = value.ToString();
            }
        }

        public bool MicroreaderUse
        {
            get { return checkBoxUseMicroreader.Checked; }
            set { checkBoxUseMicroreader.Checked = value; }
        }

        public EnvironmentSettingDialog()
        {
            InitializeComponent();

            // Must follow InitializeComponent, which set the limits to 1..1000; when the limits
            // change, NumericUpDown moves Value into the new range.
            numericUpDownFontSize.Minimum = (decimal)APSDefaults.MinFontSize;
            numericUpDownFontSize.Maximum = (decimal)APSDefaults.MaxFontSize;

            LoadStrings();

            comboBoxLanguages.DisplayMember = "Name"; // LanguageDefinition properties
            // Selecting the active language raises SelectedIndexChanged, which assigns that same
            // language back to the manager.
            foreach (LanguageDefinition language in TranslationManager.Manager.LanguageDefinitionCollection)
            {
                comboBoxLanguages.Items.Add(language);
                if (language == TranslationManager.Manager.ActiveLanguage)
                    comboBoxLanguages.SelectedItem = language;
            }

            // The manager outlives the dialog, so this handler is removed in the Disposed handler
            // to stop reloads into a disposed form.
            TranslationManager.Manager.ActiveLanguageChanged += Manager_ActiveLanguageChanged;
            Disposed += EnvironmentSettingDialog_Disposed;

            // Called directly because the check box starts unchecked and setting MicroreaderUse to
            // false raises no CheckedChanged, so the microreader controls would stay enabled.
            checkBoxUseMicroreader_CheckedChanged(this, EventArgs.Empty);
            // Clears the designer placeholder "-" so nothing shows until a card is read.
            labelReadCard.Text = string.Empty;
        }

        public float FontSize
        {
            get { return (float)numericUpDownFontSize.Value; }
            set
            {
                // Out-of-range values fall back to 9.75 pt rather than letting NumericUpDown
                // throw.
                if ((decimal)value >= numericUpDownFontSize.Minimum &&
                    (decimal)value <= numericUpDownFontSize.Maximum)
                    numericUpDownFontSize.Value = (decimal)value;
                else
                    numericUpDownFontSize.Value = (decimal)9.75;    // AutoScaleDimensions: 96, 96
            }
        }

        public bool NewEventsFirst
        {
            get { return radioButtonTop.Checked; }
            // Both radio buttons sit on the same tab page, so checking one unchecks the other.
            set { if (value) radioButtonTop.Checked = true; else radioButtonBottom.Checked = true; }
        }

        void Manager_ActiveLanguageChanged(object sender, EventArgs e)
        {
            LoadStrings();
        }

        void EnvironmentSettingDialog_Disposed(object sender, EventArgs e)
        {
            TranslationManager.Manager.ActiveLanguageChanged -= Manager_ActiveLanguageChanged;
        }

        public NameValueCollection GetNames()
        {
            // These controls get their text from DiaText or at run time, so they are removed from
            // the names handed to translation.
            NameValueCollection names = TranslationManager.GetNames(this);
            names.Remove(buttonOK.Name);
            names.Remove(buttonCancel.Name);
            names.Remove(buttonHelp.Name);
            names.Remove(labelReadCard.Name);
            names.Remove(checkBoxMicroreaderTest.Name);
            return names;
        }

        public void LoadStrings()
        {
            // The assignments below follow the manager's load so that they override whatever it
            // set on these controls.
            TranslationManager.LoadStrings(this);

            buttonOK.Text = DiaText.OK;
            buttonCancel.Text = DiaText.CANCEL;
            buttonHelp.Text = DiaText.HELP;
            toolTip1.ToolTipTitle = DiaText.INFORMATION;
            toolTip1.SetToolTip(buttonDefaultEventsCount, rsDefaultEventsCount);
            toolTip1.SetToolTip(buttonDefaultFontSize, string.Format(rsSetDefaultFontSize, APSDefaults.DefaultFontSize));
            toolTip1.SetToolTip(buttonDefaultIDMicroserverIPAddress, rsToolTipButtonDefaultIDMicroserverIPAddress);
            toolTip1.SetToolTip(buttonDefaultIDMicroserverIPPort, rsToolTipButtonDefaultIDMicroserverIPPort);
            // The caption keeps showing the last test result across language changes.
            checkBoxMicroreaderTest.Text = _connectionFailed ? rsTestConnectionToIDMicroserverFailed : rsTest;
        }

        private void buttonHelp_Click(object sender, EventArgs e)
        {
            try
            {
                Process.Start("file://" + Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + Path.DirectorySeparatorChar + DiaText.UsersGuideFileName);
            }
            catch
            {
                MessageBox.Show(DiaText.CannotOpenHelpFile,
                                DiaText.ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void buttonOK_KeyDown(object sender, KeyEventArgs e)
        {
            // Alt+T, pressed while OK has focus, passes this form to the translation manager.
            if (e.KeyCode == Keys.T && e.Modifiers == Keys.Alt)
            {
                TranslationManager.Manager.Translate(this);
            }
        }

        private void buttonDefaultEventsCount_Click(object sender, EventArgs e)
        {
            numericUpDownEventsTableLinesCount.Value = 250;
        }

        private void comboBoxLanguages_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedItem can be null when the selection is cleared. The language applies at
            // once, and Cancel does not revert it.
            if (comboBoxLanguages.SelectedItem != null)
                TranslationManager.Manager.ActiveLanguage = (LanguageDefinition)comboBoxLanguages.SelectedItem;
        }

        private void buttonDefaultFontSize_Click(object sender, EventArgs e)
        {
            numericUpDownFontSize.Value = (decimal)APSDefaults.DefaultFontSize;
        }

        private void checkBoxUseMicroreader_CheckedChanged(object sender, EventArgs e)
        {
            // The Test check box is disabled but not unchecked here, so a test connection that is
            // already open stays open.
            pictureBoxMicroreader.Enabled = checkBoxUseMicroreader.Checked;
            labelIDMicroserverIPAddress.Enabled = checkBoxUseMicroreader.Checked;
            textBoxIDMicroserverIPAddress.Enabled = checkBoxUseMicroreader.Checked;
            buttonDefaultIDMicroserverIPAddress.Enabled = checkBoxUseMicroreader.Checked;
            labelIDMicroserverIPPort.Enabled = checkBoxUseMicroreader.Checked;
            textBoxIDMicroserverIPPort.Enabled = checkBoxUseMicroreader.Checked;
            buttonDefaultIDMicroserverIPPort.Enabled = checkBoxUseMicroreader.Checked;
            checkBoxMicroreaderTest.Enabled = checkBoxUseMicroreader.Checked;
        }

        private void buttonDefaultIDMicroserverIPAddress_Click(object sender, EventArgs e)
        {
            textBoxIDMicroserverIPAddress.Text = IPAddress.Loopback.ToString();
        }

        private void buttonDefaultIDMicroserverIPPort_Click(object sender, EventArgs e)
        {
            textBoxIDMicroserverIPPort.Text = "10777";
        }

        private void CloseMicroreader()
        {
            // Handlers are removed before Close so that events raised while closing do not reach
            // this form; the finally block clears the field even when Close throws.
            if (_microreader != null)
                try
                {
                    _microreader.OnCard -= _microreader_OnCard;
                    _microreader.Disconnected -= _microreader_Disconnected;
                    _microreader.Close();
                }
                catch (Exception exc)
                {
                    MessageBox.Show(exc.Message, DiaText.ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                finally
                {
                    _microreader = null;
                }
        }

        private void _microreader_OnCard(object sender, VallaFen.Core.IDCardCode data)
        {
            // The client raises OnCard on a worker thread, so Invoke re-runs this handler on the
            // UI thread with the same arguments.
            if (InvokeRequired)
            {
                // this is a worker thread
                Invoke(new MicroreaderClient.OnCardEventHandler(_microreader_OnCard), new object[] { sender, data });
            }
            else
            {
                // Stopping and restarting the timer gives the full 2500 ms after the latest card,
                // so a second card read 1 s after the first stays visible until 2.5 s after it.
                timer1.Stop();
                labelReadCard.Text = data.ToString();
                pictureBox6.Visible = true;
                timer1.Start();
            }
        }

        private void OpenMicroreader()
        {
            try
            {
                // The field is assigned before Open, so if Open throws the half-set-up client
                // stays in the field and a later CloseMicroreader still unsubscribes and closes
                // it.
                _microreader = new MicroreaderClient();
                _microreader.ServerAddress = this.MicroreaderServerIPAddress.ToString();
                _microreader.ServerPort = this.MicroreaderServerIPPort;
                _microreader.CardLength = 0x40;
                _microreader.Enabled = true;
                _microreader.OnCard += _microreader_OnCard;
                _microreader.Disconnected += _microreader_Disconnected;            
                _microreader.Open();
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message, DiaText.ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void _microreader_Disconnected(object sender, EventArgs e)
        {
            if (!_closing)  // do not propagate connection loss
            {
                if (InvokeRequired)
                {
                    // this is a worker thread
                    Invoke(new EventHandler(_microreader_Disconnected), new object[] { sender, e });
                }
                else
                {
                    // Unchecking raises CheckedChanged, which closes and clears the client.
                    checkBoxMicroreaderTest.Checked = false;
                    // After FormClosing clears _connecting, a disconnect only unchecks the box and
                    // records no failure.
                    if (_connecting)
                    {
                        checkBoxMicroreaderTest.Text = rsTestConnectionToIDMicroserverFailed;
                        pictureBox5.Visible = true;
                        _connectionFailed = true;
                    }
                }
            }
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            // Stopping the timer makes each tick one-shot, clearing the last card display once.
            timer1.Stop();
            labelReadCard.Text = "";
            pictureBox6.Visible = false;
        }

        private void checkBoxMicroreaderTest_CheckedChanged(object sender, EventArgs e)
        {
            // Each check starts fresh: it resets the failure state, closes any earlier client and
            // opens a new one with the current address and port.
            if (checkBoxMicroreaderTest.Checked)
            {
                checkBoxMicroreaderTest.Text = rsTest;
                pictureBox5.Visible = false;
                _connecting = true;
                _connectionFailed = false;
                CloseMicroreader();
                OpenMicroreader();
            }
            else
            {
                CloseMicroreader();
            }
        }

        private void EnvironmentSettingDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Cleared before closing so that a disconnect raised during Close is not shown as a
            // failed test.
            _connecting = false;
            CloseMicroreader();
        }

        private void textBoxIDMicroserverIPAddress_TextChanged(object sender, EventArgs e)
        {
            IPAddress address;
            // This only colours the box to flag bad input; the text is still accepted.
            if (!IPAddress.TryParse(textBoxIDMicroserverIPAddress.Text, out address))
                textBoxIDMicroserverIPAddress.BackColor = Color.LightPink;
            else
                textBoxIDMicroserverIPAddress.BackColor = SystemColors.Window;
        }

        private void textBoxIDMicroserverIPPort_TextChanged(object sender, EventArgs e)
        {
            int port;
            if (!int.TryParse(textBoxIDMicroserverIPPort.Text, out port))
                textBoxIDMicroserverIPPort.BackColor = Color.LightPink;
            else
                textBoxIDMicroserverIPPort.BackColor = SystemColors.Window;
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            IPAddress address;
            if (!IPAddress.TryParse(textBoxIDMicroserverIPAddress.Text, out address))
            {
                if (checkBoxUseMicroreader.Checked)
                {
                    MessageBox.Show(string.Format(rsInvalidIPAddress, textBoxIDMicroserverIPAddress.Text), 
                        DiaText.WARNING, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    // OK has DialogResult.OK, so setting None here keeps the dialog open for
                    // correction.
                    this.DialogResult = DialogResult.None;
                    return;
                }
                else
                {
                    // With the microreader off, invalid text is replaced so the properties read
                    // back the same defaults their getters would return.
                    textBoxIDMicroserverIPAddress.Text = IPAddress.Loopback.ToString();
                }
            }
            int port;
            // Only parsing is checked, not the 0–65535 port range.
            if (!int.TryParse(textBoxIDMicroserverIPPort.Text, out port))
            {
                if (checkBoxUseMicroreader.Checked)
                {
                    MessageBox.Show(string.Format(rsInvalidIPPort, textBoxIDMicroserverIPPort.Text),
                        DiaText.WARNING, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    this.DialogResult = DialogResult.None;
                    return;
                }
                else
                    textBoxIDMicroserverIPPort.Text = "10777";
            }
        }
    }
}
