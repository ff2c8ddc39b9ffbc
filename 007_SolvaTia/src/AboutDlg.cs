/*
 * Shows a modal dialog with the program's assembly version and, when a connection string is set,
 * the SQL Server data source, catalog and database version. The static Show builds the dialog and
 * fills the version and database labels only after the constructor has run LoadStrings. It then
 * blocks in ShowDialog until the user closes the dialog.
 */
using System;
using System.Collections.Specialized;
using System.Data.SqlClient;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using VallaFen.Database;
using VallaFen.Utils;

namespace SolvaTia
{
    /// <summary>
    /// Program name and version, and the database the program works with.
    /// </summary>
    public class AboutDlg : Form, ITranslatable
    {
        [Translatable]
        static string rsVersion = "Verze: {0}";
        [Translatable]
        static string rsDatabase = "Databáze: {0}";
        [Translatable]
        static string rsDatabaseVersion = "Verze databáze: {0}";

        private Label labelProduct;
        private Label labelVersion;
        private Label labelDatabase;
        private Label labelDatabaseVersion;
        private Button buttonOK;

        public AboutDlg()
        {
            InitializeComponent();
            LoadStrings();
        }

        public NameValueCollection GetNames()
        {
            NameValueCollection names = TranslationManager.GetNames(this);
            // The OK button is left out of the translatable names because LoadStrings takes its
            // text from the shared DiaText dictionary.
            names.Remove(buttonOK.Name);
            return names;
        }

        public void LoadStrings()
        {
            TranslationManager.LoadStrings(this, this);
            buttonOK.Text = DiaText.Dictionary[DiaText.OK];
        }

        /// <summary>
        /// With no connection string the database lines show "-".
        /// </summary>
        public static void Show(IDDatabase database)
        {
            AboutDlg dlg = new AboutDlg();
            dlg.labelVersion.Text = string.Format(rsVersion, Assembly.GetExecutingAssembly().GetName().Version);
            // Only an empty connection string counts as none here.
            if (database.ConnectionString == "")
            {
                dlg.labelDatabase.Text = string.Format(rsDatabase, "-");
                dlg.labelDatabaseVersion.Text = string.Format(rsDatabaseVersion, "-");
            }
            else
            {
                SqlConnectionStringBuilder connection = new SqlConnectionStringBuilder(database.ConnectionString);
                // The builder parses the connection string. For example, "Data Source=srv;Initial
                // Catalog=ta" is shown as "Databáze: srv.ta".
                dlg.labelDatabase.Text = string.Format(rsDatabase, connection.DataSource + "." + connection.InitialCatalog);
                dlg.labelDatabaseVersion.Text = string.Format(rsDatabaseVersion, database.Version);
            }
            // The OK button is both the accept and the cancel button, so Enter and Escape close
            // the dialog as well.
            dlg.ShowDialog();
        }

        /// <summary>
        /// In the product label, "&amp;&amp;" shows a single "&amp;", because a label otherwise
        /// reads "&amp;" as a mnemonic marker.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelProduct = new Label();
            this.labelVersion = new Label();
            this.labelDatabase = new Label();
            this.labelDatabaseVersion = new Label();
            this.buttonOK = new Button();
            this.SuspendLayout();
            // 
            // labelProduct
            // 
            this.labelProduct.AutoSize = true;
            this.labelProduct.Font = new Font(this.Font.FontFamily, 12F, FontStyle.Bold);
            this.labelProduct.Location = new Point(12, 12);
            this.labelProduct.Name = "labelProduct";
            this.labelProduct.Text = "APS T&&A";
            // 
            // labelVersion
            // 
            this.labelVersion.AutoSize = true;
            this.labelVersion.Location = new Point(12, 44);
            this.labelVersion.Name = "labelVersion";
            // 
            // labelDatabase
            // 
            this.labelDatabase.AutoSize = true;
            this.labelDatabase.Location = new Point(12, 66);
            this.labelDatabase.Name = "labelDatabase";
            // 
            // labelDatabaseVersion
            // 
            this.labelDatabaseVersion.AutoSize = true;
            this.labelDatabaseVersion.Location = new Point(12, 88);
            this.labelDatabaseVersion.Name = "labelDatabaseVersion";
            // 
            // buttonOK
            // 
            this.buttonOK.DialogResult = DialogResult.OK;
            this.buttonOK.Location = new Point(217, 118);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new Size(75, 23);
            this.buttonOK.TabIndex = 0;
            // 
            // AboutDlg
            // 
            this.AcceptButton = this.buttonOK;
            this.CancelButton = this.buttonOK;
            this.ClientSize = new Size(304, 153);
            this.Controls.Add(this.labelProduct);
            this.Controls.Add(this.labelVersion);
            this.Controls.Add(this.labelDatabase);
            this.Controls.Add(this.labelDatabaseVersion);
            this.Controls.Add(this.buttonOK);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AboutDlg";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "O aplikaci";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
