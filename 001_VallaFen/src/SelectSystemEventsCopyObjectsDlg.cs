/*
 * Shows a small options dialog with two checkboxes whose states persist between uses. On Load the
 * button captions are taken from DiaText and both checkboxes are restored from the configuration
 * section named after the form. On Closing both states are written back to that section. The
 * translation hooks let the form's texts be loaded and, with Alt+T, edited.
 */
using System;
using System.Windows.Forms;
using VallaFen.Utils;

namespace VallaFen
{
	public class SelectSystemEventsCopyObjectsDlg : Form, ITranslatable
	{
		private Button HelpBtn;
		private Button CancelBtn;
		private Button OKBtn;
		/// <summary>
		/// Public, so code outside the form can read or set the choices; checkBox1 is stored as
		/// CopyDescriptions and checkBox2 as CopyAlerts.
		/// </summary>
		public CheckBox checkBox1;
		public CheckBox checkBox2;
		private System.ComponentModel.Container components;

		public SelectSystemEventsCopyObjectsDlg()
		{
			this.InitializeComponent();
			this.LoadStrings();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resourceManager = new System.ComponentModel.ComponentResourceManager(typeof(SelectSystemEventsCopyObjectsDlg));
			this.HelpBtn = new Button();
			this.CancelBtn = new Button();
			this.OKBtn = new Button();
			this.checkBox1 = new CheckBox();
			this.checkBox2 = new CheckBox();
			base.SuspendLayout();
			this.HelpBtn.FlatStyle = FlatStyle.System;
			this.HelpBtn.Location = new System.Drawing.Point(212, 99);
			this.HelpBtn.Name = "HelpBtn";
			this.HelpBtn.Size = new System.Drawing.Size(93, 34);
			this.HelpBtn.TabIndex = 24;
			this.HelpBtn.Text = "Nápověda";
			this.HelpBtn.Click += new EventHandler(this.HelpBtn_Click);
			this.CancelBtn.DialogResult = DialogResult.Cancel;
			this.CancelBtn.FlatStyle = FlatStyle.System;
			this.CancelBtn.Location = new System.Drawing.Point(111, 99);
			this.CancelBtn.Name = "CancelBtn";
			this.CancelBtn.Size = new System.Drawing.Size(93, 34);
			this.CancelBtn.TabIndex = 23;
			this.CancelBtn.Text = "Storno";
			this.OKBtn.DialogResult = DialogResult.OK;
			this.OKBtn.FlatStyle = FlatStyle.System;
			this.OKBtn.Location = new System.Drawing.Point(12, 99);
			this.OKBtn.Name = "OKBtn";
			this.OKBtn.Size = new System.Drawing.Size(93, 34);
			this.OKBtn.TabIndex = 22;
			this.OKBtn.Text = "OK";
			this.OKBtn.KeyDown += new KeyEventHandler(this.OKBtn_KeyDown);
			this.checkBox1.Location = new System.Drawing.Point(19, 22);
			this.checkBox1.Name = "checkBox1";
			this.checkBox1.Size = new System.Drawing.Size(278, 24);
			this.checkBox1.TabIndex = 25;
			this.checkBox1.Text = "Kopírovat popisy událostí";
			this.checkBox2.Location = new System.Drawing.Point(19, 54);
			this.checkBox2.Name = "checkBox2";
			this.checkBox2.Size = new System.Drawing.Size(278, 24);
			this.checkBox2.TabIndex = 26;
			this.checkBox2.Text = "Kopírovat úrovně a texty výstrah";
			base.AcceptButton = this.OKBtn;
			base.AutoScaleBaseSize = new System.Drawing.Size(6, 18);
			this.BackColor = System.Drawing.Color.FromArgb(215, 228, 242);
			base.CancelButton = this.CancelBtn;
			base.ClientSize = new System.Drawing.Size(316, 144);
			base.Controls.Add(this.checkBox2);
			base.Controls.Add(this.checkBox1);
			base.Controls.Add(this.HelpBtn);
			base.Controls.Add(this.CancelBtn);
			base.Controls.Add(this.OKBtn);
			this.Font = new System.Drawing.Font("Segoe UI", 9.75f);
			base.FormBorderStyle = FormBorderStyle.FixedDialog;
			base.Icon = (System.Drawing.Icon)resourceManager.GetObject("$this.Icon");
			base.MaximizeBox = false;
			base.Name = "SelectSystemEventsCopyObjectsDlg";
			base.ShowInTaskbar = false;
			base.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Možnosti kopírování";
			base.Closing += new System.ComponentModel.CancelEventHandler(this.SelectSystemEventsCopyObjectsDlg_Closing);
			base.Load += new EventHandler(this.SelectSystemEventsCopyObjectsDlg_Load);
			base.ResumeLayout(false);
		}

		private void SelectSystemEventsCopyObjectsDlg_Load(object sender, EventArgs e)
		{
			this.OKBtn.Text = DiaText.Dictionary[DiaText.OK];
			this.CancelBtn.Text = DiaText.Dictionary[DiaText.STORNO];
			this.HelpBtn.Text = DiaText.Dictionary[DiaText.HELP];
			System.Collections.Specialized.NameValueCollection section = ConfigurationFile.GetSection(this, base.Name);
			// A missing key leaves the designer default (unchecked); stored values come from
			// bool.ToString, which bool.Parse reads back.
			if (section["CopyDescriptions"] != null)
			{
				this.checkBox1.Checked = bool.Parse(section["CopyDescriptions"]);
			}
			if (section["CopyAlerts"] != null)
			{
				this.checkBox2.Checked = bool.Parse(section["CopyAlerts"]);
			}
		}

		/// <summary>
		/// Runs on every close, including Cancel, so the states are saved either way.
		/// </summary>
		private void SelectSystemEventsCopyObjectsDlg_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			System.Collections.Specialized.NameValueCollection nameValueCollection = new System.Collections.Specialized.NameValueCollection();
			nameValueCollection.Add("CopyDescriptions", this.checkBox1.Checked.ToString());
			nameValueCollection.Add("CopyAlerts", this.checkBox2.Checked.ToString());
			ConfigurationFile.SetSection(this, base.Name, nameValueCollection);
		}

		private void HelpBtn_Click(object sender, EventArgs e)
		{
			PDFHelp.PDFHelp.ShowHelp(PDFHelp.PDFHelp.HelpFileName);
		}

		/// <summary>
		/// The three buttons are removed because Load sets their captions from DiaText.
		/// </summary>
		public System.Collections.Specialized.NameValueCollection GetNames()
		{
			System.Collections.Specialized.NameValueCollection names = TranslationManager.GetNames(this);
			names.Remove(this.OKBtn.Name);
			names.Remove(this.CancelBtn.Name);
			names.Remove(this.HelpBtn.Name);
			return names;
		}

		public void LoadStrings()
		{
			TranslationManager.LoadStrings(this, this);
		}

		private void OKBtn_KeyDown(object sender, KeyEventArgs e)
		{
			// Only fires while the OK button has focus.
			if (TranslationManager.Manager.TranslationEnabled && e.KeyCode == Keys.T && e.Modifiers == Keys.Alt)
			{
				TranslationManager.Manager.Translate(this);
			}
		}
	}
}
