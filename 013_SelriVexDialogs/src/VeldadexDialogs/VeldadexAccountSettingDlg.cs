/*
 * Shows a modal dialog for entering a Veldadex user ID and password, loads the stored ID from the
 * database, and saves both values encrypted. Edit is the entry point: it creates the dialog, fills
 * the user ID, shows it, and writes to the database only when the user confirms with OK.
 * buttonOK_Click checks the input before the dialog may close. Captions are translatable, except
 * the three buttons, which take shared DiaText strings.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Reflection;
using RALLARIO.Winform.Translations;

using System.Diagnostics;
using rallario.tur;

using VallaFen.Database;

namespace SelriVex.Dialogs.VeldadexDialogs
{
    public partial class VeldadexAccountSettingDlg : Form, ITranslatable
    {
        /// <summary>
        /// Set only by Edit, which reads and writes the stored values through it.
        /// </summary>
        private IDDatabase _database;

        public string Caption
        {
            get { return this.Text; }
            set { this.Text = value; }
        }

        #region Constructor and destructor
        /// <summary>Initializes a new instance of the VeldadexAccountSettingDlg class.</summary>
        public VeldadexAccountSettingDlg()
        {
            InitializeComponent();
            LoadStrings();
        }
        #endregion Constructor and destructor

        #region Methods

        public System.Collections.Specialized.NameValueCollection GetNames()
        {
            // The buttons are removed because LoadStrings sets their captions from DiaText, not
            // from per-form translations.
            System.Collections.Specialized.NameValueCollection names = TranslationManager.GetNames(this); names.Remove(buttonOK.Name);
            names.Remove(buttonCancel.Name);
            names.Remove(buttonHelp.Name);
            return names;
        }

        public void LoadStrings()
        {
            // Runs first, so the shared DiaText button captions overwrite whatever it loads.
            TranslationManager.LoadStrings(this);
            buttonOK.Text = DiaText.OK;
            buttonCancel.Text = DiaText.CANCEL;
            buttonHelp.Text = DiaText.HELP;
        }

        private void buttonHelp_Click(object sender, EventArgs e)
        {
            try
            {
                string file = @"file://" + Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + Path.DirectorySeparatorChar + DiaText.UsersGuideFileName;
                Process.Start(file);
            }
            catch
            {
                MessageBox.Show(DiaText.CannotOpenHelpFile, DiaText.ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void buttonOK_KeyDown(object sender, KeyEventArgs e)
        {
            // Alt+T while the OK button has focus opens translation of this form.
            if ((e.KeyCode == Keys.T) && (e.Modifiers == Keys.Alt)) TranslationManager.Manager.Translate(this);
        }

        public static bool Edit(IDDatabase database)
        {
            VeldadexAccountSettingDlg dlg = new VeldadexAccountSettingDlg();
            dlg._database = database;
            // The stored ID is encrypted; an empty value leaves the field blank.
            string tmp = (string)dlg._database.ReadPromennaDescription("Veldadex_Id", "");
            if (string.IsNullOrEmpty(tmp))
                dlg.textBoxUserName.Text = "";
            else
            {
                try
                {
                    // A decryption failure is swallowed and leaves the field empty. The password
                    // is never loaded back, so it must be typed each time.
                    dlg.textBoxUserName.Text = Turing.Decrypt(tmp); ;
                }
                catch
                { }
            }

            // Set only if setting the wait cursor throws; Edit then returns false without showing
            // the dialog.
            bool ProblemHasOccurred = false;

            try
            {
                Cursor.Current = Cursors.WaitCursor;
            }
            catch (Exception ex)
            {
                ProblemHasOccurred = true;
                MessageBox.Show(ex.Message, DiaText.ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }

            if (ProblemHasOccurred)
                return false;

            // OK comes back only after buttonOK_Click lets both fields pass.
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                // Both values are encrypted before they are stored under these keys.
                dlg._database.WritePromennaDescription("Veldadex_Id", Turing.Encrypt(dlg.textBoxUserName.Text));
                dlg._database.WritePromennaDescription("Veldadex_Pass", Turing.Encrypt(dlg.textBoxPassword.Text));

                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Translatable warning texts shown by buttonOK_Click.
        /// </summary>
        [Translatable]
        private static string rsUserIdEmpty = "Uživatelské ID nemůže být prázdné";
        [Translatable]
        private static string rsPasswordEmpty = "Heslo nemůže být prázdné";   
        #endregion Methods

        private void buttonOK_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(textBoxUserName.Text))
            {
                MessageBox.Show(rsUserIdEmpty, DiaText.WARNING, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                // Resetting to None stops the close that buttonOK's DialogResult.OK would cause;
                // e.g. an ID of "   " keeps the dialog open with focus on the field.
                DialogResult = DialogResult.None;
                textBoxUserName.Focus();
                return;
            }

            if (string.IsNullOrWhiteSpace(textBoxPassword.Text))
            {
                MessageBox.Show(rsPasswordEmpty, DiaText.WARNING, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                DialogResult = DialogResult.None;
                textBoxPassword.Focus();
                return;
            }
        }
    }
}
