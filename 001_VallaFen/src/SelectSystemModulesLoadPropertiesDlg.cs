/*
 * Modal confirmation shown before a loaded configuration overwrites an existing system. The caller
 * passes the message, shows the dialog and then reads the two public check boxes, which both start
 * checked.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using VallaFen.Utils;

namespace VallaFen
{
	/// <summary>
	/// Asks what a configuration file loaded over an existing system overwrites: the names of the
	/// system and its modules (checkBox1) and the user events (checkBox2).
	/// </summary>
	public class SelectSystemModulesLoadPropertiesDlg : Form, ITranslatable
	{
		private Label label1;
		public CheckBox checkBox1;
		public CheckBox checkBox2;
		private Button OKBtn;
		private Button CancelBtn;

		public SelectSystemModulesLoadPropertiesDlg(string text)
		{
			InitializeComponent();
			LoadStrings();
			// This is set after LoadStrings so that a translated text does not replace the
			// caller's message; GetNames leaves label1 out for the same reason.
			label1.Text = text;
		}

		private void InitializeComponent()
		{
			label1 = new Label();
			checkBox1 = new CheckBox();
			checkBox2 = new CheckBox();
			OKBtn = new Button();
			CancelBtn = new Button();
			SuspendLayout();
			label1.Location = new Point(12, 12);
			label1.Name = "label1";
			label1.Size = new Size(340, 45);
			checkBox1.Checked = true;
			checkBox1.Location = new Point(19, 62);
			checkBox1.Name = "checkBox1";
			checkBox1.Size = new Size(330, 24);
			checkBox1.TabIndex = 0;
			checkBox1.Text = "Přepsat názvy systému a modulů";
			checkBox2.Checked = true;
			checkBox2.Location = new Point(19, 92);
			checkBox2.Name = "checkBox2";
			checkBox2.Size = new Size(330, 24);
			checkBox2.TabIndex = 1;
			checkBox2.Text = "Přepsat uživatelské události";
			OKBtn.DialogResult = DialogResult.OK;
			OKBtn.FlatStyle = FlatStyle.System;
			OKBtn.Location = new Point(160, 128);
			OKBtn.Name = "OKBtn";
			OKBtn.Size = new Size(93, 34);
			OKBtn.TabIndex = 2;
			OKBtn.Text = "OK";
			CancelBtn.DialogResult = DialogResult.Cancel;
			CancelBtn.FlatStyle = FlatStyle.System;
			CancelBtn.Location = new Point(259, 128);
			CancelBtn.Name = "CancelBtn";
			CancelBtn.Size = new Size(93, 34);
			CancelBtn.TabIndex = 3;
			CancelBtn.Text = "Storno";
			AcceptButton = OKBtn;
			CancelButton = CancelBtn;
			BackColor = Color.FromArgb(215, 228, 242);
			ClientSize = new Size(364, 174);
			Controls.AddRange(new Control[] { label1, checkBox1, checkBox2, OKBtn, CancelBtn });
			Font = new Font("Segoe UI", 9.75f);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			Name = "SelectSystemModulesLoadPropertiesDlg";
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			Text = "Načtení konfigurace";
			ResumeLayout(false);
		}

		public System.Collections.Specialized.NameValueCollection GetNames()
		{
			System.Collections.Specialized.NameValueCollection names = TranslationManager.GetNames(this);
			names.Remove(OKBtn.Name);
			names.Remove(CancelBtn.Name);
			names.Remove(label1.Name);
			return names;
		}

		public void LoadStrings()
		{
			TranslationManager.LoadStrings(this, this);
			OKBtn.Text = DiaText.Dictionary[DiaText.OK];
			CancelBtn.Text = DiaText.Dictionary[DiaText.STORNO];
		}
	}
}
