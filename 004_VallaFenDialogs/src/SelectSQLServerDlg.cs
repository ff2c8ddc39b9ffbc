/*
 * Lets the user choose an SQL server, its credentials and a database, and returns them as a
 * connection string. SelectServer1 lists the remembered servers, and picking one parses its stored
 * string back into the connection control and the database box. Opening the database list queries
 * the server with the current settings. On OK, SelectedConnectionString assembles the dialog's
 * fields, and the result is saved into the caller's dictionary under the server name.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Drawing;
using System.Windows.Forms;

using RALLARIO.Datatabase;
using RALLARIO.Winform.Dialogs.Sql;

using VallaFen.Utils;

namespace VallaFen.Dialogs
{
    /// <summary>
    /// Picks the SQL server and database to work with, offering the servers used before.
    /// </summary>
    public class SelectSQLServerDlg : Form, ITranslatable
    {
        private Label labelLastServers;
        private ComboBox comboBoxLastServers;
        private SQLServerConnectionStringControl connectionStringControl;
        private Label labelDatabase;
        private ComboBox comboBoxDatabase;
        private Button buttonOK;
        private Button buttonCancel;
        /// <summary>
        /// The caller's dictionary mapping server name to connection string; it is read on each
        /// pick and written on OK.
        /// </summary>
        private Dictionary<string, string> _lastServers;

        public SelectSQLServerDlg()
        {
            InitializeComponent();
            LoadStrings();
        }

        public NameValueCollection GetNames()
        {
            // OK and Cancel are left out because their captions come from DiaText.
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
        /// Returns the connection string chosen, or an empty string on cancel. The server chosen
        /// is remembered in lastServers under its name.
        /// </summary>
        public static string SelectServer1(Dictionary<string, string> lastServers)
        {
            using (SelectSQLServerDlg dlg = new SelectSQLServerDlg())
            {
                // Assigned before any item is selected, because selecting an item raises
                // SelectedIndexChanged, which looks the name up in this dictionary.
                dlg._lastServers = lastServers;
                foreach (string name in lastServers.Keys)
                {
                    dlg.comboBoxLastServers.Items.Add(name);
                }
                if (dlg.comboBoxLastServers.Items.Count > 0)
                {
                    // Selecting the first remembered server fills the fields from its stored
                    // string straight away.
                    dlg.comboBoxLastServers.SelectedIndex = 0;
                }
                if (dlg.ShowDialog() != DialogResult.OK)
                {
                    // On cancel, lastServers is left unchanged.
                    return string.Empty;
                }
                string connectionString = dlg.SelectedConnectionString.ToString();
                // An entry with the same server name is replaced, so each server is kept once,
                // with its latest settings.
                lastServers[dlg.connectionStringControl.ServerName] = connectionString;
                return connectionString;
            }
        }

        private ConnectionString SelectedConnectionString
        {
            get
            {
                // A new object is built on each read, so callers may change it without touching
                // the dialog.
                ConnectionString connectionString = new ConnectionString();
                connectionString.ServerName = connectionStringControl.ServerName;
                // With a trusted connection, no user id or password is put in the string.
                if (!connectionStringControl.TrustedConnection)
                {
                    connectionString.UserId = connectionStringControl.UserId;
                    connectionString.Password = connectionStringControl.Password;
                }
                // Uses Text, so a typed database name counts as well as one picked from the list.
                connectionString.DatabaseName = comboBoxDatabase.Text;
                return connectionString;
            }
        }

        private void comboBoxLastServers_SelectedIndexChanged(object sender, EventArgs e)
        {
            ConnectionString connectionString;
            // A stored string that does not parse leaves the fields as they were.
            if (comboBoxLastServers.SelectedItem != null && ConnectionString.TryParse(_lastServers[(string)comboBoxLastServers.SelectedItem], out connectionString))
            {
                connectionStringControl.ServerName = connectionString.ServerName;
                // Windows authentication maps to the control's trusted-connection flag.
                connectionStringControl.TrustedConnection = connectionString.AuthType == ConnectionString.AuthTypes.Windows;
                connectionStringControl.UserId = connectionString.UserId;
                connectionStringControl.Password = connectionString.Password;
                comboBoxDatabase.Text = connectionString.DatabaseName;
            }
        }

        private void comboBoxDatabase_DropDown(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                ConnectionString connectionString = SelectedConnectionString;
                // The database name is cleared so the query lists the server's databases and does
                // not depend on the one typed in.
                connectionString.DatabaseName = string.Empty;
                List<string> names = DatabaseInfo.GetDatabaseNames(connectionString.ToString());
                // The list is cleared only after the names have come back, so a failed query keeps
                // the previous items.
                comboBoxDatabase.Items.Clear();
                comboBoxDatabase.Items.AddRange(names.ToArray());
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, DiaText.Dictionary[DiaText.ERROR], MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        private void buttonOK_KeyDown(object sender, KeyEventArgs e)
        {
            // Alt+T, with focus on OK, opens translation of this form if translation is turned on.
            if (TranslationManager.Manager.TranslationEnabled && e.KeyCode == Keys.T && e.Modifiers == Keys.Alt)
            {
                TranslationManager.Manager.Translate(this);
            }
        }

        /// <summary>
        /// DropDownList limits the server box to remembered names, while the database box stays
        /// editable so a name can be typed.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelLastServers = new Label();
            this.comboBoxLastServers = new ComboBox();
            this.connectionStringControl = new SQLServerConnectionStringControl();
            this.labelDatabase = new Label();
            this.comboBoxDatabase = new ComboBox();
            this.buttonOK = new Button();
            this.buttonCancel = new Button();
            this.SuspendLayout();
            this.labelLastServers.AutoSize = true;
            this.labelLastServers.Location = new Point(12, 15);
            this.labelLastServers.Name = "labelLastServers";
            this.labelLastServers.Text = "Last servers:";
            this.comboBoxLastServers.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxLastServers.Location = new Point(120, 12);
            this.comboBoxLastServers.Name = "comboBoxLastServers";
            this.comboBoxLastServers.Size = new Size(308, 23);
            this.comboBoxLastServers.TabIndex = 0;
            this.comboBoxLastServers.SelectedIndexChanged += new EventHandler(this.comboBoxLastServers_SelectedIndexChanged);
            this.connectionStringControl.Location = new Point(12, 44);
            this.connectionStringControl.Name = "connectionStringControl";
            this.connectionStringControl.Size = new Size(416, 165);
            this.connectionStringControl.TabIndex = 1;
            this.labelDatabase.AutoSize = true;
            this.labelDatabase.Location = new Point(12, 221);
            this.labelDatabase.Name = "labelDatabase";
            this.labelDatabase.Text = "Database:";
            this.comboBoxDatabase.Location = new Point(120, 218);
            this.comboBoxDatabase.Name = "comboBoxDatabase";
            this.comboBoxDatabase.Size = new Size(308, 23);
            this.comboBoxDatabase.TabIndex = 2;
            this.comboBoxDatabase.DropDown += new EventHandler(this.comboBoxDatabase_DropDown);
            this.buttonOK.DialogResult = DialogResult.OK;
            this.buttonOK.Location = new Point(252, 256);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new Size(85, 27);
            this.buttonOK.TabIndex = 3;
            this.buttonOK.KeyDown += new KeyEventHandler(this.buttonOK_KeyDown);
            this.buttonCancel.DialogResult = DialogResult.Cancel;
            this.buttonCancel.Location = new Point(343, 256);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new Size(85, 27);
            this.buttonCancel.TabIndex = 4;
            this.AcceptButton = this.buttonOK;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new Size(440, 295);
            this.Controls.Add(this.labelLastServers);
            this.Controls.Add(this.comboBoxLastServers);
            this.Controls.Add(this.connectionStringControl);
            this.Controls.Add(this.labelDatabase);
            this.Controls.Add(this.comboBoxDatabase);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SelectSQLServerDlg";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "SQL server";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
