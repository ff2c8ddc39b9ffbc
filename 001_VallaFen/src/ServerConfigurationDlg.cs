/*
 * Dialog for managing database users through an IDDatabase. ShowCfg stores the database and reads
 * the server name and the user list, and only then opens the modal form. The add and remove
 * buttons call the database and reload the sorted list afterwards, whether or not the call
 * succeeded; errors are reported in message boxes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using VallaFen.Database;
using VallaFen.Utils;

namespace VallaFen
{
	/// <summary>
	/// Shows the SQL server of the database and its database users; Windows logins can be given
	/// access to the database and users removed from it.
	/// </summary>
	public class ServerConfigurationDlg : Form, ITranslatable
	{
		[Translatable] public static string rsDeleteUser = "Opravdu si přejete odebrat uživateli '{0}' přístup do databáze?";
		[Translatable] public static string rsDeleteUserFailed = "Uživateli '{0}' nelze odebrat přístup do databáze.";

		private IDDatabase _database;
		private Label label1;
		private Label labelServer;
		private ListBox listBoxUsers;
		private Label label2;
		private TextBox textBoxDomain;
		private Label label3;
		private TextBox textBoxLogin;
		private Button buttonAdd;
		private Button buttonDelete;
		private Button CancelBtn;

		public ServerConfigurationDlg()
		{
			InitializeComponent();
			LoadStrings();
		}

		public void ShowCfg(IDDatabase database)
		{
			_database = database;
			try
			{
				labelServer.Text = database.ServerName();
				RefreshUsers();
			}
			catch (Exception exc)
			{
				// If reading the server name or the user list throws, only the message is shown
				// and the dialog never opens.
				MessageBox.Show(exc.Message, DiaText.Dictionary[DiaText.ERROR], MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			ShowDialog();
		}

		private void RefreshUsers()
		{
			listBoxUsers.Items.Clear();
			listBoxUsers.Items.AddRange(_database.GetDatabaseUserNames());
		}

		private void buttonAdd_Click(object sender, EventArgs e)
		{
			// The login's name is also its user name in the database.
			string msg = _database.AddDatabaseUser(textBoxDomain.Text, textBoxLogin.Text, textBoxLogin.Text);
			// A non-empty return is taken as the error text; an empty string means the user was
			// added.
			if (msg.Length > 0)
				MessageBox.Show(msg, DiaText.Dictionary[DiaText.ERROR], MessageBoxButtons.OK, MessageBoxIcon.Error);
			RefreshUsers();
		}

		private void buttonDelete_Click(object sender, EventArgs e)
		{
			string user = listBoxUsers.SelectedItem as string;
			// Nothing happens when no user is selected. The question defaults to No, so pressing
			// Enter does not remove access.
			if (user == null || MessageBox.Show(string.Format(rsDeleteUser, user), DiaText.Dictionary[DiaText.POTVRZENI], MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
				return;
			// A false result means the user could not be removed; the list is reloaded in either
			// case.
			if (!_database.DeleteDatabaseUser(user))
				MessageBox.Show(string.Format(rsDeleteUserFailed, user), DiaText.Dictionary[DiaText.ERROR], MessageBoxButtons.OK, MessageBoxIcon.Error);
			RefreshUsers();
		}

		private void InitializeComponent()
		{
			label1 = new Label();
			labelServer = new Label();
			listBoxUsers = new ListBox();
			label2 = new Label();
			textBoxDomain = new TextBox();
			label3 = new Label();
			textBoxLogin = new TextBox();
			buttonAdd = new Button();
			buttonDelete = new Button();
			CancelBtn = new Button();
			SuspendLayout();
			label1.Location = new Point(12, 12);
			label1.Name = "label1";
			label1.Size = new Size(100, 23);
			label1.Text = "SQL Server:";
			labelServer.Location = new Point(115, 12);
			labelServer.Name = "labelServer";
			labelServer.Size = new Size(300, 23);
			listBoxUsers.Location = new Point(12, 42);
			listBoxUsers.Name = "listBoxUsers";
			listBoxUsers.Size = new Size(403, 160);
			listBoxUsers.Sorted = true;
			listBoxUsers.TabIndex = 0;
			label2.Location = new Point(12, 215);
			label2.Name = "label2";
			label2.Size = new Size(100, 23);
			label2.Text = "Doména:";
			textBoxDomain.Location = new Point(115, 212);
			textBoxDomain.Name = "textBoxDomain";
			textBoxDomain.Size = new Size(300, 25);
			textBoxDomain.TabIndex = 1;
			label3.Location = new Point(12, 248);
			label3.Name = "label3";
			label3.Size = new Size(100, 23);
			label3.Text = "Uživatel:";
			textBoxLogin.Location = new Point(115, 245);
			textBoxLogin.Name = "textBoxLogin";
			textBoxLogin.Size = new Size(300, 25);
			textBoxLogin.TabIndex = 2;
			buttonAdd.FlatStyle = FlatStyle.System;
			buttonAdd.Location = new Point(12, 285);
			buttonAdd.Name = "buttonAdd";
			buttonAdd.Size = new Size(93, 34);
			buttonAdd.TabIndex = 3;
			buttonAdd.Text = "Přidat";
			buttonAdd.Click += new EventHandler(buttonAdd_Click);
			buttonDelete.FlatStyle = FlatStyle.System;
			buttonDelete.Location = new Point(110, 285);
			buttonDelete.Name = "buttonDelete";
			buttonDelete.Size = new Size(93, 34);
			buttonDelete.TabIndex = 4;
			buttonDelete.Text = "Odebrat";
			buttonDelete.Click += new EventHandler(buttonDelete_Click);
			CancelBtn.DialogResult = DialogResult.Cancel;
			CancelBtn.FlatStyle = FlatStyle.System;
			CancelBtn.Location = new Point(322, 285);
			CancelBtn.Name = "CancelBtn";
			CancelBtn.Size = new Size(93, 34);
			CancelBtn.TabIndex = 5;
			CancelBtn.Text = "Zavřít";
			CancelButton = CancelBtn;
			BackColor = Color.FromArgb(215, 228, 242);
			ClientSize = new Size(427, 331);
			Controls.AddRange(new Control[] { label1, labelServer, listBoxUsers, label2, textBoxDomain, label3, textBoxLogin, buttonAdd, buttonDelete, CancelBtn });
			Font = new Font("Segoe UI", 9.75f);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			Name = "ServerConfigurationDlg";
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			Text = "Uživatelé databáze";
			ResumeLayout(false);
			PerformLayout();
		}

		public System.Collections.Specialized.NameValueCollection GetNames()
		{
			System.Collections.Specialized.NameValueCollection names = TranslationManager.GetNames(this);
			// The server label is filled at run time, so it is not offered for translation.
			names.Remove(labelServer.Name);
			return names;
		}

		public void LoadStrings()
		{
			TranslationManager.LoadStrings(this, this);
		}
	}
}
