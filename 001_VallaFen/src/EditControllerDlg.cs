/*
 * Modal dialog that edits a controller's hardware address and name, and shows the server passed in
 * as "address:port". Edit fills the controls from the controller and copies the values back only
 * when the dialog closes with OK; on Cancel the controller is left untouched.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using VallaFen.Core;
using VallaFen.Utils;

namespace VallaFen
{
	/// <summary>
	/// Edits the ID and the name of a system; the ID can be changed only while the system is new.
	/// </summary>
	public class EditControllerDlg : Form, ITranslatable
	{
		private Label label1;
		private Label label2;
		private Label label3;
		private Label labelServer;
		private NumericUpDown numericUpDownAddress;
		private TextBox textBoxName;
		private Button OKBtn;
		private Button CancelBtn;

		public EditControllerDlg()
		{
			InitializeComponent();
			LoadStrings();
		}

		/// <summary>
		/// The address box accepts 0 to 255, so a controller whose HWAddress lies outside that
		/// range makes setting Value throw before the dialog opens. It returns true only after OK.
		/// </summary>
		public static bool Edit(IDController controller, string serverIPAddress, int serverIPPort, bool isNew)
		{
			EditControllerDlg dlg = new EditControllerDlg();
			dlg.numericUpDownAddress.Value = controller.HWAddress;
			dlg.numericUpDownAddress.Enabled = isNew;
			dlg.textBoxName.Text = controller.Name;
			dlg.labelServer.Text = serverIPAddress + ":" + serverIPPort;
			if (dlg.ShowDialog() != DialogResult.OK)
				return false;
			controller.HWAddress = (int)dlg.numericUpDownAddress.Value;
			controller.Name = dlg.textBoxName.Text;
			return true;
		}

		private void InitializeComponent()
		{
			label1 = new Label();
			label2 = new Label();
			label3 = new Label();
			labelServer = new Label();
			numericUpDownAddress = new NumericUpDown();
			textBoxName = new TextBox();
			OKBtn = new Button();
			CancelBtn = new Button();
			((System.ComponentModel.ISupportInitialize)numericUpDownAddress).BeginInit();
			SuspendLayout();
			label1.Location = new Point(12, 15);
			label1.Name = "label1";
			label1.Size = new Size(120, 23);
			label1.Text = "ID systému:";
			numericUpDownAddress.Location = new Point(140, 13);
			numericUpDownAddress.Maximum = 255;
			numericUpDownAddress.Name = "numericUpDownAddress";
			numericUpDownAddress.Size = new Size(80, 25);
			numericUpDownAddress.TabIndex = 0;
			label2.Location = new Point(12, 50);
			label2.Name = "label2";
			label2.Size = new Size(120, 23);
			label2.Text = "Název:";
			textBoxName.Location = new Point(140, 47);
			textBoxName.Name = "textBoxName";
			textBoxName.Size = new Size(260, 25);
			textBoxName.TabIndex = 1;
			label3.Location = new Point(12, 85);
			label3.Name = "label3";
			label3.Size = new Size(120, 23);
			label3.Text = "nServer:";
			labelServer.Location = new Point(140, 85);
			labelServer.Name = "labelServer";
			labelServer.Size = new Size(260, 23);
			OKBtn.DialogResult = DialogResult.OK;
			OKBtn.FlatStyle = FlatStyle.System;
			OKBtn.Location = new Point(210, 120);
			OKBtn.Name = "OKBtn";
			OKBtn.Size = new Size(93, 34);
			OKBtn.TabIndex = 2;
			OKBtn.Text = "OK";
			CancelBtn.DialogResult = DialogResult.Cancel;
			CancelBtn.FlatStyle = FlatStyle.System;
			CancelBtn.Location = new Point(308, 120);
			CancelBtn.Name = "CancelBtn";
			CancelBtn.Size = new Size(93, 34);
			CancelBtn.TabIndex = 3;
			CancelBtn.Text = "Storno";
			AcceptButton = OKBtn;
			CancelButton = CancelBtn;
			BackColor = Color.FromArgb(215, 228, 242);
			ClientSize = new Size(414, 166);
			Controls.AddRange(new Control[] { label1, numericUpDownAddress, label2, textBoxName, label3, labelServer, OKBtn, CancelBtn });
			Font = new Font("Segoe UI", 9.75f);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			Name = "EditControllerDlg";
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			Text = "Vlastnosti systému";
			((System.ComponentModel.ISupportInitialize)numericUpDownAddress).EndInit();
			ResumeLayout(false);
			PerformLayout();
		}

		/// <summary>
		/// The button texts come from DiaText and the server label is filled at run time, so all
		/// three are left out of the names offered for translation.
		/// </summary>
		public System.Collections.Specialized.NameValueCollection GetNames()
		{
			System.Collections.Specialized.NameValueCollection names = TranslationManager.GetNames(this);
			names.Remove(OKBtn.Name);
			names.Remove(CancelBtn.Name);
			names.Remove(labelServer.Name);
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
