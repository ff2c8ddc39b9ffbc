using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Drawing;
using System.Windows.Forms;
using RALLARIO.Winform.Translations;
using VallaFen.Core;

namespace SelriVex.Dialogs
{
	/// <summary>
	/// Picks one folder of the list handed in.
	/// </summary>
	public class SelectFolderDlg : Form, ITranslatable
	{
		private ListBox listBoxItems;
		private Button buttonOK;
		private Button buttonCancel;

		public SelectFolderDlg()
		{
			InitializeComponent();
			LoadStrings();
		}

		#region ITranslatable Members

		public NameValueCollection GetNames()
		{
			NameValueCollection names = TranslationManager.GetNames(this);
			names.Remove(buttonOK.Name);
			names.Remove(buttonCancel.Name);
			return names;
		}

		public void LoadStrings()
		{
			TranslationManager.LoadStrings(this);
			buttonOK.Text = DiaText.OK;
			buttonCancel.Text = DiaText.CANCEL;
		}

		#endregion

		/// <summary>
		/// Returns the folder chosen, or null on cancel.
		/// </summary>
		public static IDFolder Select(List<IDFolder> folders)
		{
			using (SelectFolderDlg dlg = new SelectFolderDlg())
			{
				dlg.listBoxItems.DataSource = folders;
				if (dlg.ShowDialog() == DialogResult.OK)
					return dlg.listBoxItems.SelectedItem as IDFolder;
			}
			return null;
		}

		private void listBoxItems_SelectedIndexChanged(object sender, EventArgs e)
		{
			buttonOK.Enabled = listBoxItems.SelectedItem != null;
		}

		private void listBoxItems_DoubleClick(object sender, EventArgs e)
		{
			if (listBoxItems.SelectedItem != null)
				DialogResult = DialogResult.OK;
		}

		private void buttonOK_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.T && e.Modifiers == Keys.Alt)
				TranslationManager.Manager.Translate(this);
		}

		private void InitializeComponent()
		{
			this.listBoxItems = new ListBox();
			this.buttonOK = new Button();
			this.buttonCancel = new Button();
			this.SuspendLayout();
			this.listBoxItems.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.listBoxItems.DisplayMember = "Name";
			this.listBoxItems.IntegralHeight = false;
			this.listBoxItems.Location = new Point(12, 12);
			this.listBoxItems.Name = "listBoxItems";
			this.listBoxItems.Size = new Size(296, 260);
			this.listBoxItems.TabIndex = 0;
			this.listBoxItems.SelectedIndexChanged += new EventHandler(this.listBoxItems_SelectedIndexChanged);
			this.listBoxItems.DoubleClick += new EventHandler(this.listBoxItems_DoubleClick);
			this.buttonOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.buttonOK.DialogResult = DialogResult.OK;
			this.buttonOK.Location = new Point(132, 282);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new Size(85, 27);
			this.buttonOK.TabIndex = 1;
			this.buttonOK.KeyDown += new KeyEventHandler(this.buttonOK_KeyDown);
			this.buttonCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.buttonCancel.DialogResult = DialogResult.Cancel;
			this.buttonCancel.Location = new Point(223, 282);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new Size(85, 27);
			this.buttonCancel.TabIndex = 2;
			this.AcceptButton = this.buttonOK;
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new Size(320, 321);
			this.Controls.Add(this.listBoxItems);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.buttonCancel);
			this.MinimizeBox = false;
			this.Name = "SelectFolderDlg";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Select folder";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
