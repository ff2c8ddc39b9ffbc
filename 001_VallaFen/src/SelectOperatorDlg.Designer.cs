using System;
using System.Windows.Forms;
using VallaFen.Utils;

namespace VallaFen
{
	public class SelectOperatorDlg : Form, ITranslatable
	{
		private System.ComponentModel.IContainer components;
		private Button button4;
		private Button CancelBtn;
		private Button OKBtn;
		private TabControl tabControl1;
		private TabPage tabPage3;
		private ListView listView1;
		private ColumnHeader columnHeader1;
		private ColumnHeader columnHeader2;
		private ColumnHeader columnHeader3;

		public SelectOperatorDlg()
		{
			this.InitializeComponent();
			this.LoadStrings();
		}

		public System.Collections.Specialized.NameValueCollection GetNames()
		{
			System.Collections.Specialized.NameValueCollection names = TranslationManager.GetNames(this);
			names.Remove(this.OKBtn.Name);
			names.Remove(this.CancelBtn.Name);
			names.Remove(this.button4.Name);
			return names;
		}

		public void LoadStrings()
		{
			TranslationManager.LoadStrings(this, this);
			this.OKBtn.Text = DiaText.Dictionary[DiaText.OK];
			this.CancelBtn.Text = DiaText.Dictionary[DiaText.STORNO];
			this.button4.Text = DiaText.Dictionary[DiaText.HELP];
		}

		private void OKBtn_KeyDown(object sender, KeyEventArgs e)
		{
			if (TranslationManager.Manager.TranslationEnabled && e.KeyCode == Keys.T && e.Modifiers == Keys.Alt)
			{
				TranslationManager.Manager.Translate(this);
			}
		}

		public static Core.IDPersonCollection Select(Core.IDPersonCollection persons)
		{
			Core.IDPersonCollection idpersonCollection = new Core.IDPersonCollection();
			SelectOperatorDlg selectOperatorDlg = new SelectOperatorDlg();
			foreach (Core.IDPerson idperson in persons)
			{
				ListViewItem listViewItem = new ListViewItem(idperson.ToString());
				listViewItem.SubItems.Add(idperson.WorkFunction);
				listViewItem.SubItems.Add(idperson.Workplace);
				listViewItem.Tag = idperson;
				selectOperatorDlg.listView1.Items.Add(listViewItem);
			}
			if (selectOperatorDlg.ShowDialog() == DialogResult.OK)
			{
				foreach (ListViewItem listViewItem2 in selectOperatorDlg.listView1.SelectedItems)
				{
					idpersonCollection.Add(listViewItem2.Tag as Core.IDPerson);
				}
			}
			return idpersonCollection;
		}

		private void SelectOperatorDlg_Load(object sender, EventArgs e)
		{
			System.Collections.Specialized.NameValueCollection section = ConfigurationFile.GetSection(this, base.Name);
			for (int i = 0; i < this.listView1.Columns.Count; i++)
			{
				if (section[string.Format("Column{0}", i)] != null)
				{
					this.listView1.Columns[i].Width = int.Parse(section[string.Format("Column{0}", i)]);
				}
			}
		}

		private void SelectOperatorDlg_FormClosing(object sender, FormClosingEventArgs e)
		{
			System.Collections.Specialized.NameValueCollection nameValueCollection = new System.Collections.Specialized.NameValueCollection();
			for (int i = 0; i < this.listView1.Columns.Count; i++)
			{
				nameValueCollection.Add(string.Format("Column{0}", i), this.listView1.Columns[i].Width.ToString());
			}
			ConfigurationFile.SetSection(this, base.Name, nameValueCollection);
		}

		private void listView1_DoubleClick(object sender, EventArgs e)
		{
			base.DialogResult = DialogResult.OK;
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
			System.ComponentModel.ComponentResourceManager resourceManager = new System.ComponentModel.ComponentResourceManager(typeof(SelectOperatorDlg));
			this.button4 = new Button();
			this.CancelBtn = new Button();
			this.OKBtn = new Button();
			this.tabControl1 = new TabControl();
			this.tabPage3 = new TabPage();
			this.listView1 = new ListView();
			this.columnHeader1 = new ColumnHeader();
			this.columnHeader2 = new ColumnHeader();
			this.columnHeader3 = new ColumnHeader();
			this.tabControl1.SuspendLayout();
			this.tabPage3.SuspendLayout();
			base.SuspendLayout();
			this.button4.FlatStyle = FlatStyle.System;
			this.button4.Location = new System.Drawing.Point(373, 489);
			this.button4.Margin = new Padding(3, 4, 3, 4);
			this.button4.Name = "button4";
			this.button4.Size = new System.Drawing.Size(93, 34);
			this.button4.TabIndex = 6;
			this.button4.Text = "Nápověda";
			this.CancelBtn.DialogResult = DialogResult.Cancel;
			this.CancelBtn.FlatStyle = FlatStyle.System;
			this.CancelBtn.Location = new System.Drawing.Point(275, 489);
			this.CancelBtn.Margin = new Padding(3, 4, 3, 4);
			this.CancelBtn.Name = "CancelBtn";
			this.CancelBtn.Size = new System.Drawing.Size(93, 34);
			this.CancelBtn.TabIndex = 5;
			this.CancelBtn.Text = "Storno";
			this.OKBtn.DialogResult = DialogResult.OK;
			this.OKBtn.FlatStyle = FlatStyle.System;
			this.OKBtn.Location = new System.Drawing.Point(177, 489);
			this.OKBtn.Margin = new Padding(3, 4, 3, 4);
			this.OKBtn.Name = "OKBtn";
			this.OKBtn.Size = new System.Drawing.Size(93, 34);
			this.OKBtn.TabIndex = 3;
			this.OKBtn.Text = "OK";
			this.OKBtn.KeyDown += new KeyEventHandler(this.OKBtn_KeyDown);
			this.tabControl1.Controls.Add(this.tabPage3);
			this.tabControl1.Location = new System.Drawing.Point(10, 11);
			this.tabControl1.Margin = new Padding(3, 4, 3, 4);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.Size = new System.Drawing.Size(458, 468);
			this.tabControl1.TabIndex = 4;
			this.tabPage3.BackColor = System.Drawing.Color.FromArgb(252, 252, 254);
			this.tabPage3.Controls.Add(this.listView1);
			this.tabPage3.Location = new System.Drawing.Point(4, 26);
			this.tabPage3.Margin = new Padding(3, 4, 3, 4);
			this.tabPage3.Name = "tabPage3";
			this.tabPage3.Padding = new Padding(8, 9, 8, 9);
			this.tabPage3.Size = new System.Drawing.Size(450, 438);
			this.tabPage3.TabIndex = 2;
			this.tabPage3.Text = "Oprávněné osoby";
			this.tabPage3.UseVisualStyleBackColor = true;
			this.listView1.BorderStyle = BorderStyle.None;
			this.listView1.Columns.AddRange(new ColumnHeader[]
			{
				this.columnHeader1,
				this.columnHeader2,
				this.columnHeader3
			});
			this.listView1.Dock = DockStyle.Fill;
			this.listView1.FullRowSelect = true;
			this.listView1.HideSelection = false;
			this.listView1.Location = new System.Drawing.Point(8, 9);
			this.listView1.Margin = new Padding(3, 4, 3, 4);
			this.listView1.Name = "listView1";
			this.listView1.Size = new System.Drawing.Size(434, 420);
			this.listView1.TabIndex = 1;
			this.listView1.UseCompatibleStateImageBehavior = false;
			this.listView1.View = View.Details;
			this.listView1.DoubleClick += new EventHandler(this.listView1_DoubleClick);
			this.columnHeader1.Text = "Uživatel";
			this.columnHeader1.Width = 124;
			this.columnHeader2.Text = "Funkce";
			this.columnHeader2.Width = 116;
			this.columnHeader3.Text = "Pracoviště";
			this.columnHeader3.Width = 96;
			base.AcceptButton = this.OKBtn;
			base.AutoScaleDimensions = new System.Drawing.SizeF(7f, 17f);
			base.AutoScaleMode = AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.FromArgb(215, 228, 242);
			base.CancelButton = this.CancelBtn;
			base.ClientSize = new System.Drawing.Size(476, 529);
			base.Controls.Add(this.button4);
			base.Controls.Add(this.CancelBtn);
			base.Controls.Add(this.OKBtn);
			base.Controls.Add(this.tabControl1);
			this.Font = new System.Drawing.Font("Segoe UI", 9.75f);
			base.FormBorderStyle = FormBorderStyle.FixedDialog;
			base.Icon = (System.Drawing.Icon)resourceManager.GetObject("$this.Icon");
			base.Margin = new Padding(3, 4, 3, 4);
			base.Name = "SelectOperatorDlg";
			base.ShowInTaskbar = false;
			base.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Vlastnosti složky";
			base.FormClosing += new FormClosingEventHandler(this.SelectOperatorDlg_FormClosing);
			base.Load += new EventHandler(this.SelectOperatorDlg_Load);
			this.tabControl1.ResumeLayout(false);
			this.tabPage3.ResumeLayout(false);
			base.ResumeLayout(false);
		}
	}
}
