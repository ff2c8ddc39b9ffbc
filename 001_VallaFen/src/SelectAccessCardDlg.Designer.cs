using System;
using System.Windows.Forms;
using VallaFen.Utils;

namespace VallaFen
{
	public class SelectAccessCardDlg : Form, ITranslatable
	{
		private System.ComponentModel.IContainer components;
		private Button button2;
		private Button CancelBtn;
		private Button OKBtn;
		private ListBox listBox1;
		private Label label1;

		public static Core.IDCard SelectCard(Core.IDCardCollection cards)
		{
			Core.IDCard idcard = null;
			SelectAccessCardDlg selectAccessCardDlg = new SelectAccessCardDlg();
			foreach (Core.IDCard idcard2 in cards)
			{
				selectAccessCardDlg.listBox1.Items.Add(idcard2);
			}
			if (cards.Count > 0)
			{
				selectAccessCardDlg.listBox1.SelectedItem = cards[0];
			}
			if (selectAccessCardDlg.ShowDialog() == DialogResult.OK)
			{
				idcard = (selectAccessCardDlg.listBox1.SelectedItem as Core.IDCard);
			}
			return idcard;
		}

		private void listBox1_SelectedIndexChanged(object sender, EventArgs e)
		{
			this.OKBtn.Enabled = (this.listBox1.SelectedItem != null);
		}

		private void button2_Click(object sender, EventArgs e)
		{
			PDFHelp.PDFHelp.ShowHelp(PDFHelp.PDFHelp.HelpFileName);
		}

		private void CancelBtn_Click(object sender, EventArgs e)
		{
		}

		private void OKBtn_Click(object sender, EventArgs e)
		{
		}

		public System.Collections.Specialized.NameValueCollection GetNames()
		{
			System.Collections.Specialized.NameValueCollection names = TranslationManager.GetNames(this);
			names.Remove(this.button2.Name);
			names.Remove(this.OKBtn.Name);
			names.Remove(this.CancelBtn.Name);
			return names;
		}

		public void LoadStrings()
		{
			TranslationManager.LoadStrings(this, this);
			this.OKBtn.Text = DiaText.Dictionary[DiaText.OK];
			this.CancelBtn.Text = DiaText.Dictionary[DiaText.STORNO];
			this.button2.Text = DiaText.Dictionary[DiaText.HELP];
		}

		private void OKBtn_KeyDown(object sender, KeyEventArgs e)
		{
			if (TranslationManager.Manager.TranslationEnabled && e.KeyCode == Keys.T && e.Modifiers == Keys.Alt)
			{
				TranslationManager.Manager.Translate(this);
			}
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
			System.ComponentModel.ComponentResourceManager resourceManager = new System.ComponentModel.ComponentResourceManager(typeof(SelectAccessCardDlg));
			this.button2 = new Button();
			this.CancelBtn = new Button();
			this.OKBtn = new Button();
			this.listBox1 = new ListBox();
			this.label1 = new Label();
			SuspendLayout();
			this.button2.FlatStyle = FlatStyle.System;
			this.button2.Location = new System.Drawing.Point(211, 105);
			this.button2.Margin = new Padding(3, 4, 3, 4);
			this.button2.Name = "button2";
			this.button2.Size = new System.Drawing.Size(93, 34);
			this.button2.TabIndex = 6;
			this.button2.Text = "Nápověda";
			this.button2.Click += new EventHandler(button2_Click);
			this.CancelBtn.DialogResult = DialogResult.Cancel;
			this.CancelBtn.FlatStyle = FlatStyle.System;
			this.CancelBtn.Location = new System.Drawing.Point(113, 105);
			this.CancelBtn.Margin = new Padding(3, 4, 3, 4);
			this.CancelBtn.Name = "CancelBtn";
			this.CancelBtn.Size = new System.Drawing.Size(93, 34);
			this.CancelBtn.TabIndex = 5;
			this.CancelBtn.Text = "Storno";
			this.CancelBtn.Click += new EventHandler(CancelBtn_Click);
			this.OKBtn.DialogResult = DialogResult.OK;
			this.OKBtn.FlatStyle = FlatStyle.System;
			this.OKBtn.Location = new System.Drawing.Point(15, 105);
			this.OKBtn.Margin = new Padding(3, 4, 3, 4);
			this.OKBtn.Name = "OKBtn";
			this.OKBtn.Size = new System.Drawing.Size(93, 34);
			this.OKBtn.TabIndex = 4;
			this.OKBtn.Text = "OK";
			this.OKBtn.Click += new EventHandler(OKBtn_Click);
			this.OKBtn.KeyDown += new KeyEventHandler(OKBtn_KeyDown);
			this.listBox1.FormattingEnabled = true;
			this.listBox1.ItemHeight = 17;
			this.listBox1.Location = new System.Drawing.Point(14, 38);
			this.listBox1.Margin = new Padding(3, 4, 3, 4);
			this.listBox1.Name = "listBox1";
			this.listBox1.Size = new System.Drawing.Size(289, 55);
			this.listBox1.Sorted = true;
			this.listBox1.TabIndex = 7;
			this.listBox1.SelectedIndexChanged += new EventHandler(listBox1_SelectedIndexChanged);
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(14, 12);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(169, 17);
			this.label1.TabIndex = 8;
			this.label1.Text = "Přiřazené identifikační karty:";
			base.AutoScaleDimensions = new System.Drawing.SizeF(7f, 17f);
			base.AutoScaleMode = AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.FromArgb(215, 228, 242);
			base.ClientSize = new System.Drawing.Size(321, 146);
			base.Controls.Add(this.label1);
			base.Controls.Add(this.listBox1);
			base.Controls.Add(this.button2);
			base.Controls.Add(this.CancelBtn);
			base.Controls.Add(this.OKBtn);
			this.Font = new System.Drawing.Font("Segoe UI", 9.75f);
			base.FormBorderStyle = FormBorderStyle.FixedDialog;
			base.Icon = (System.Drawing.Icon)resourceManager.GetObject("$this.Icon");
			base.Margin = new Padding(3, 4, 3, 4);
			base.MaximizeBox = false;
			base.MinimizeBox = false;
			base.Name = "SelectAccessCardDlg";
			base.ShowInTaskbar = false;
			base.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Výběr identifikační karty";
			ResumeLayout(false);
			PerformLayout();
		}

		public SelectAccessCardDlg()
		{
			this.InitializeComponent();
		}
	}
}
