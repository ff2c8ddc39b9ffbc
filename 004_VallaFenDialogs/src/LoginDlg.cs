/*
 * Runs a login loop around a modal form: each OK press checks the name and password against the
 * database and either returns the person or warns and asks again with the password cleared and
 * focused. Cancel or closing the form ends the loop with null. A database error is shown and also
 * ends with null, so the return value alone does not tell an error from a cancel.
 */
using System;
using System.Collections.Specialized;
using System.Drawing;
using System.Windows.Forms;

using VallaFen.Core;
using VallaFen.Database;
using VallaFen.Utils;

namespace VallaFen.Dialogs
{
    /// <summary>
    /// Asks for a login name and password and checks them with IDDatabase.Login.
    /// </summary>
    public class LoginDlg : Form, ITranslatable
    {
        [Translatable]
        private static string rsLoginFailed = "Wrong login name or password.";

        private Label labelLoginName;
        private TextBox textBoxLoginName;
        private Label labelPassword;
        private TextBox textBoxPassword;
        private Button buttonOK;
        private Button buttonCancel;

        public LoginDlg(Icon icon)
        {
            InitializeComponent();
            LoadStrings();
            // A null icon keeps the form's default icon.
            if (icon != null)
            {
                Icon = icon;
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
        /// Returns the logged-in person, or null when the user cancels. A wrong name or password
        /// is reported and asked for again.
        /// </summary>
        public IDPerson Login(IDDatabase database)
        {
            // ShowDialog runs again on each pass, and the login name typed last time stays in its
            // box.
            while (ShowDialog() == DialogResult.OK)
            {
                IDPerson person = null;
                try
                {
                    Cursor.Current = Cursors.WaitCursor;
                    // Both texts go to the database as typed; a null result means the name or
                    // password did not match.
                    person = database.Login(textBoxLoginName.Text, textBoxPassword.Text);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, DiaText.Dictionary[DiaText.ERROR], MessageBoxButtons.OK, MessageBoxIcon.Error);
                    // Returns at once instead of asking again; the finally block still resets the
                    // cursor.
                    return null;
                }
                finally
                {
                    Cursor.Current = Cursors.Default;
                }
                if (person != null)
                {
                    return person;
                }
                MessageBox.Show(rsLoginFailed, DiaText.Dictionary[DiaText.UPOZORNENI], MessageBoxButtons.OK, MessageBoxIcon.Warning);
                // Only the password is cleared, and focus moves there for the next attempt.
                textBoxPassword.Text = string.Empty;
                ActiveControl = textBoxPassword;
            }
            return null;
        }

        private void buttonOK_KeyDown(object sender, KeyEventArgs e)
        {
            if (TranslationManager.Manager.TranslationEnabled && e.KeyCode == Keys.T && e.Modifiers == Keys.Alt)
            {
                TranslationManager.Manager.Translate(this);
            }
        }

        private void InitializeComponent()
        {
            this.labelLoginName = new Label();
            this.textBoxLoginName = new TextBox();
            this.labelPassword = new Label();
            this.textBoxPassword = new TextBox();
            this.buttonOK = new Button();
            this.buttonCancel = new Button();
            this.SuspendLayout();
            this.labelLoginName.AutoSize = true;
            this.labelLoginName.Location = new Point(12, 15);
            this.labelLoginName.Name = "labelLoginName";
            this.labelLoginName.Text = "Login name:";
            this.textBoxLoginName.Location = new Point(110, 12);
            this.textBoxLoginName.Name = "textBoxLoginName";
            this.textBoxLoginName.Size = new Size(180, 23);
            this.textBoxLoginName.TabIndex = 0;
            this.labelPassword.AutoSize = true;
            this.labelPassword.Location = new Point(12, 44);
            this.labelPassword.Name = "labelPassword";
            this.labelPassword.Text = "Password:";
            this.textBoxPassword.Location = new Point(110, 41);
            this.textBoxPassword.Name = "textBoxPassword";
            this.textBoxPassword.Size = new Size(180, 23);
            this.textBoxPassword.TabIndex = 1;
            this.textBoxPassword.UseSystemPasswordChar = true;
            this.buttonOK.DialogResult = DialogResult.OK;
            this.buttonOK.Location = new Point(114, 78);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new Size(85, 27);
            this.buttonOK.TabIndex = 2;
            this.buttonOK.KeyDown += new KeyEventHandler(this.buttonOK_KeyDown);
            this.buttonCancel.DialogResult = DialogResult.Cancel;
            this.buttonCancel.Location = new Point(205, 78);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new Size(85, 27);
            this.buttonCancel.TabIndex = 3;
            this.AcceptButton = this.buttonOK;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new Size(302, 117);
            this.Controls.Add(this.labelLoginName);
            this.Controls.Add(this.textBoxLoginName);
            this.Controls.Add(this.labelPassword);
            this.Controls.Add(this.textBoxPassword);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LoginDlg";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Login";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
