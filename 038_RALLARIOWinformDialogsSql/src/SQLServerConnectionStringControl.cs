/*
 * A WinForms user control that gathers SQL Server connection settings (server name, authentication
 * mode, user id and password) and exposes them both as plain properties and as the underlying
 * controls. Choosing the second authentication entry enables the credential fields, and opening
 * the server drop-down refills it with discovered servers, deduplicated by name. Edits to the
 * server box, the authentication mode or either credential box raise OnChange, so a host can
 * re-read the properties and rebuild its connection string. Translated text is applied right after
 * the designer code creates the child controls.
 */
using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Windows.Forms;
using RALLARIO.Datatabase;
using RALLARIO.Winform.Translations;

namespace RALLARIO.Winform.Dialogs.Sql
{
    public class SQLServerConnectionStringControl : UserControl, ITranslatable
    {
        /// <summary>
        /// Raised with EventArgs.Empty and no detail about what changed, so subscribers must read
        /// the properties again.
        /// </summary>
        public event EventHandler OnChange;

        public SQLServerConnectionStringControl()
        {
            this.InitializeComponent();
            // Runs after InitializeComponent so the child controls already exist when
            // TranslationManager receives this control.
            this.LoadStrings();
        }

        public string ServerName
        {
            get
            {
                return this.comboBox1.Text;
            }
            set
            {
                this.comboBox1.Text = value;
            }
        }

        /// <summary>
        /// True only for index 0 ("Windows"). The designer selects nothing, so the getter returns
        /// false at index -1 until a value is set. Setting a different index fires
        /// comboBox3_SelectedIndexChanged, which toggles the credential fields and raises OnChange.
        /// </summary>
        public bool TrustedConnection
        {
            get
            {
                return this.comboBox3.SelectedIndex == 0;
            }
            set
            {
                if (value)
                {
                    this.comboBox3.SelectedIndex = 0;
                }
                else
                {
                    this.comboBox3.SelectedIndex = 1;
                }
            }
        }

        public string UserId
        {
            get
            {
                return this.textBox1.Text;
            }
            set
            {
                this.textBox1.Text = value;
            }
        }

        public string Password
        {
            get
            {
                return this.textBox2.Text;
            }
            set
            {
                this.textBox2.Text = value;
            }
        }

        /// <summary>
        /// These expose the raw controls so hosts can adjust items, styles or events directly,
        /// bypassing the wrappers above.
        /// </summary>
        public ComboBox ServerNameComboBox
        {
            get
            {
                return this.comboBox1;
            }
        }

        public ComboBox AuthenticationTypeComboBox
        {
            get
            {
                return this.comboBox3;
            }
        }

        public TextBox UserIdTextBox
        {
            get
            {
                return this.textBox1;
            }
        }

        public TextBox PasswordTextBox
        {
            get
            {
                return this.textBox2;
            }
        }

        private void SQLServerConnectionString_Load(object sender, EventArgs e)
        {
            // The password starts masked; checkBox2_CheckedChanged toggles masking afterwards.
            this.textBox2.UseSystemPasswordChar = true;
        }

        /// <summary>
        /// Server discovery runs again on every drop-down open, under a wait cursor. If Seek
        /// throws, the error is shown and the existing items are left as they were.
        /// </summary>
        private void comboBox1_DropDown(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            SqlServerInfo[] array = null;
            try
            {
                array = SqlServerInfo.Seek();
            }
            catch (Exception ex)
            {
                MessageBox.Show(DiaText.ERROR + ":\r\n" + ex.Message, DiaText.ERROR, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }

            if (array != null)
            {
                System.Collections.Generic.List<SqlServerInfo> list = new System.Collections.Generic.List<SqlServerInfo>();
                // Keeps the first entry for each ServerName with a linear scan of the kept list,
                // e.g. A, B, A becomes A, B.
                for (int i = 0; i < array.Length; i++)
                {
                    bool flag = false;
                    foreach (SqlServerInfo sqlServerInfo in list)
                    {
                        if (sqlServerInfo.ServerName == array[i].ServerName)
                        {
                            flag = true;
                            break;
                        }
                    }

                    if (!flag)
                    {
                        list.Add(array[i]);
                    }
                }

                // Items are replaced only when Seek returned an array. An empty array clears the
                // list.
                this.comboBox1.Items.Clear();
                this.comboBox1.Items.AddRange(list.ToArray());
            }

            Cursor.Current = Cursors.Default;
        }

        private void comboBox3_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Label5 acts as the shared enabled flag. Credential controls are enabled only for
            // index 1 ("SQL Server"); index 0 or no selection disables them.
            this.sqlServerConnectionStringBuilder_label5.Enabled = this.comboBox3.SelectedIndex == 1;
            this.sqlServerConnectionStringBuilder_label6.Enabled = this.sqlServerConnectionStringBuilder_label5.Enabled;
            this.sqlServerConnectionStringBuilder_checkBox2.Enabled = this.sqlServerConnectionStringBuilder_label5.Enabled;
            this.textBox1.Enabled = this.sqlServerConnectionStringBuilder_label5.Enabled;
            this.textBox2.Enabled = this.sqlServerConnectionStringBuilder_label5.Enabled;
            if (this.OnChange != null)
            {
                this.OnChange(this, EventArgs.Empty);
            }
        }

        private void checkBox2_CheckedChanged(object sender, EventArgs e)
        {
            if (this.sqlServerConnectionStringBuilder_checkBox2.Checked)
            {
                this.textBox2.UseSystemPasswordChar = false;
            }
            else
            {
                this.textBox2.UseSystemPasswordChar = true;
            }
        }

        public NameValueCollection GetNames()
        {
            return TranslationManager.GetNames(this);
        }

        public void LoadStrings()
        {
            TranslationManager.LoadStrings(this);
        }

        private void comboBox1_TextUpdate(object sender, EventArgs e)
        {
            if (this.OnChange != null)
            {
                this.OnChange(this, EventArgs.Empty);
            }
        }

        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.OnChange != null)
            {
                this.OnChange(this, EventArgs.Empty);
            }
        }

        private void textBox1_TextChanged(object sender, EventArgs e)
        {
            if (this.OnChange != null)
            {
                this.OnChange(this, EventArgs.Empty);
            }
        }

        private void textBox2_TextChanged(object sender, EventArgs e)
        {
            if (this.OnChange != null)
            {
                this.OnChange(this, EventArgs.Empty);
            }
        }

        private void SQLServerConnectionStringControl_EnabledChanged(object sender, EventArgs e)
        {
            // Unchecking raises checkBox2_CheckedChanged, which masks the password again while the
            // control is disabled.
            if (!this.Enabled)
            {
                this.sqlServerConnectionStringBuilder_checkBox2.Checked = false;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The credential labels, text boxes and show-characters box start
        /// disabled to match the state with no authentication selected. Event handlers are wired
        /// here, so changes to the controls raise OnChange only after this runs.
        /// </summary>
        private void InitializeComponent()
        {
            this.sqlServerConnectionStringBuilder_checkBox2 = new System.Windows.Forms.CheckBox();
            this.textBox2 = new System.Windows.Forms.TextBox();
            this.sqlServerConnectionStringBuilder_label5 = new System.Windows.Forms.Label();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.sqlServerConnectionStringBuilder_label6 = new System.Windows.Forms.Label();
            this.sqlServerConnectionStringBuilder_label4 = new System.Windows.Forms.Label();
            this.comboBox3 = new System.Windows.Forms.ComboBox();
            this.sqlServerConnectionStringBuilder_label1 = new System.Windows.Forms.Label();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            this.sqlServerConnectionStringBuilder_checkBox2.AutoSize = true;
            this.sqlServerConnectionStringBuilder_checkBox2.Enabled = false;
            this.sqlServerConnectionStringBuilder_checkBox2.Location = new System.Drawing.Point(162, 139);
            this.sqlServerConnectionStringBuilder_checkBox2.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.sqlServerConnectionStringBuilder_checkBox2.Name = "sqlServerConnectionStringBuilder_checkBox2";
            this.sqlServerConnectionStringBuilder_checkBox2.Size = new System.Drawing.Size(122, 21);
            this.sqlServerConnectionStringBuilder_checkBox2.TabIndex = 40;
            this.sqlServerConnectionStringBuilder_checkBox2.Text = "Show characters";
            this.sqlServerConnectionStringBuilder_checkBox2.UseVisualStyleBackColor = true;
            this.sqlServerConnectionStringBuilder_checkBox2.CheckedChanged += new System.EventHandler(this.checkBox2_CheckedChanged);
            this.textBox2.Enabled = false;
            this.textBox2.Location = new System.Drawing.Point(162, 105);
            this.textBox2.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.textBox2.Name = "textBox2";
            this.textBox2.Size = new System.Drawing.Size(245, 25);
            this.textBox2.TabIndex = 39;
            this.textBox2.TextChanged += new System.EventHandler(this.textBox2_TextChanged);
            this.sqlServerConnectionStringBuilder_label5.AutoSize = true;
            this.sqlServerConnectionStringBuilder_label5.Enabled = false;
            this.sqlServerConnectionStringBuilder_label5.Location = new System.Drawing.Point(20, 110);
            this.sqlServerConnectionStringBuilder_label5.Name = "sqlServerConnectionStringBuilder_label5";
            this.sqlServerConnectionStringBuilder_label5.Size = new System.Drawing.Size(67, 17);
            this.sqlServerConnectionStringBuilder_label5.TabIndex = 38;
            this.sqlServerConnectionStringBuilder_label5.Text = "Password:";
            this.textBox1.Enabled = false;
            this.textBox1.Location = new System.Drawing.Point(162, 71);
            this.textBox1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(245, 25);
            this.textBox1.TabIndex = 37;
            this.textBox1.TextChanged += new System.EventHandler(this.textBox1_TextChanged);
            this.sqlServerConnectionStringBuilder_label6.AutoSize = true;
            this.sqlServerConnectionStringBuilder_label6.Enabled = false;
            this.sqlServerConnectionStringBuilder_label6.Location = new System.Drawing.Point(20, 76);
            this.sqlServerConnectionStringBuilder_label6.Name = "sqlServerConnectionStringBuilder_label6";
            this.sqlServerConnectionStringBuilder_label6.Size = new System.Drawing.Size(53, 17);
            this.sqlServerConnectionStringBuilder_label6.TabIndex = 36;
            this.sqlServerConnectionStringBuilder_label6.Text = "User Id:";
            this.sqlServerConnectionStringBuilder_label4.AutoSize = true;
            this.sqlServerConnectionStringBuilder_label4.Location = new System.Drawing.Point(1, 41);
            this.sqlServerConnectionStringBuilder_label4.Name = "sqlServerConnectionStringBuilder_label4";
            this.sqlServerConnectionStringBuilder_label4.Size = new System.Drawing.Size(93, 17);
            this.sqlServerConnectionStringBuilder_label4.TabIndex = 35;
            this.sqlServerConnectionStringBuilder_label4.Text = "Authentication:";
            this.comboBox3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox3.FormattingEnabled = true;
            this.comboBox3.Items.AddRange(new object[] { "Windows", "SQL Server" });
            this.comboBox3.Location = new System.Drawing.Point(139, 35);
            this.comboBox3.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.comboBox3.Name = "comboBox3";
            this.comboBox3.Size = new System.Drawing.Size(269, 25);
            this.comboBox3.TabIndex = 32;
            this.comboBox3.SelectedIndexChanged += new System.EventHandler(this.comboBox3_SelectedIndexChanged);
            this.sqlServerConnectionStringBuilder_label1.AutoSize = true;
            this.sqlServerConnectionStringBuilder_label1.Location = new System.Drawing.Point(1, 5);
            this.sqlServerConnectionStringBuilder_label1.Name = "sqlServerConnectionStringBuilder_label1";
            this.sqlServerConnectionStringBuilder_label1.Size = new System.Drawing.Size(48, 17);
            this.sqlServerConnectionStringBuilder_label1.TabIndex = 31;
            this.sqlServerConnectionStringBuilder_label1.Text = "Server:";
            this.comboBox1.Location = new System.Drawing.Point(139, 0);
            this.comboBox1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new System.Drawing.Size(269, 25);
            this.comboBox1.TabIndex = 30;
            this.comboBox1.DropDown += new System.EventHandler(this.comboBox1_DropDown);
            this.comboBox1.SelectedIndexChanged += new System.EventHandler(this.comboBox1_SelectedIndexChanged);
            this.comboBox1.TextUpdate += new System.EventHandler(this.comboBox1_TextUpdate);
            this.AutoScaleDimensions = new System.Drawing.SizeF(7f, 17f);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.Controls.Add(this.sqlServerConnectionStringBuilder_checkBox2);
            this.Controls.Add(this.textBox2);
            this.Controls.Add(this.sqlServerConnectionStringBuilder_label5);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.sqlServerConnectionStringBuilder_label6);
            this.Controls.Add(this.sqlServerConnectionStringBuilder_label4);
            this.Controls.Add(this.comboBox3);
            this.Controls.Add(this.sqlServerConnectionStringBuilder_label1);
            this.Controls.Add(this.comboBox1);
            this.Font = new System.Drawing.Font("Segoe UI", 9.75f);
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "SQLServerConnectionStringControl";
            this.Size = new System.Drawing.Size(416, 165);
            this.Load += new System.EventHandler(this.SQLServerConnectionString_Load);
            this.EnabledChanged += new System.EventHandler(this.SQLServerConnectionStringControl_EnabledChanged);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private CheckBox sqlServerConnectionStringBuilder_checkBox2;

        private TextBox textBox2;

        private Label sqlServerConnectionStringBuilder_label5;

        private TextBox textBox1;

        private Label sqlServerConnectionStringBuilder_label6;

        private Label sqlServerConnectionStringBuilder_label4;

        private ComboBox comboBox3;

        private Label sqlServerConnectionStringBuilder_label1;

        private ComboBox comboBox1;

        /// <summary>
        /// InitializeComponent leaves this null, so the null check in Dispose skips it.
        /// </summary>
        private IContainer components;
    }
}
