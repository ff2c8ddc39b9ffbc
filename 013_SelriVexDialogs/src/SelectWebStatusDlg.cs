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
	/// Picks one status of the web visualisation, starting at the current one.
	/// </summary>
	public class SelectWebStatusDlg : Form, ITranslatable
	{
		private ListBox listBoxStatuses;
		private Button buttonOK;
		private Button buttonCancel;

		public SelectWebStatusDlg()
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
		/// Returns the status chosen, or null on cancel.
		/// </summary>
		public static DRStatus Select(DRStatus current, List<DRStatus> statuses)
		{
			using (SelectWebStatusDlg dlg = new SelectWebStatusDlg())
			{
				foreach (DRStatus status in statuses)
				{
					dlg.listBoxStatuses.Items.Add(status);
					if (current != null && status.IdStatus == current.IdStatus)
						dlg.listBoxStatuses.SelectedItem = status;
				}
				if (dlg.ShowDialog() == DialogResult.OK)
					return dlg.listBoxStatuses.SelectedItem as DRStatus;
			}
			return null;
		}

		private void listBoxStatuses_SelectedIndexChanged(object sender, EventArgs e)
		{
			buttonOK.Enabled = listBoxStatuses.SelectedItem != null;
		}

		private void listBoxStatuses_DoubleClick(object sender, EventArgs e)
		{
			if (listBoxStatuses.SelectedItem != null)
				DialogResult = DialogResult.OK;
		}

		private void listBoxStatuses_DrawItem(object sender, DrawItemEventArgs e)
		{
			e.DrawBackground();
			if (e.Index >= 0)
			{
				DRStatus status = (DRStatus)listBoxStatuses.Items[e.Index];
				Image image = status.Img;
				if (image != null)
					e.Graphics.DrawImage(image, e.Bounds.Left + 1, e.Bounds.Top + 1, e.Bounds.Height - 2, e.Bounds.Height - 2);
				TextRenderer.DrawText(e.Graphics, status.Name, e.Font, new Point(e.Bounds.Left + e.Bounds.Height + 4, e.Bounds.Top + 2), e.ForeColor);
			}
			e.DrawFocusRectangle();
		}

		private void buttonOK_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.T && e.Modifiers == Keys.Alt)
				TranslationManager.Manager.Translate(this);
		}

		private void InitializeComponent()
		{
			this.listBoxStatuses = new ListBox();
			this.buttonOK = new Button();
			this.buttonCancel = new Button();
			this.SuspendLayout();
			this.listBoxStatuses.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.listBoxStatuses.DrawMode = DrawMode.OwnerDrawFixed;
			this.listBoxStatuses.IntegralHeight = false;
			this.listBoxStatuses.ItemHeight = 20;
			this.listBoxStatuses.Location = new Point(12, 12);
			this.listBoxStatuses.Name = "listBoxStatuses";
			this.listBoxStatuses.Size = new Size(296, 260);
			this.listBoxStatuses.TabIndex = 0;
			this.listBoxStatuses.SelectedIndexChanged += new EventHandler(this.listBoxStatuses_SelectedIndexChanged);
			this.listBoxStatuses.DoubleClick += new EventHandler(this.listBoxStatuses_DoubleClick);
			this.listBoxStatuses.DrawItem += new DrawItemEventHandler(this.listBoxStatuses_DrawItem);
			this.buttonOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.buttonOK.DialogResult = DialogResult.OK;
			this.buttonOK.Enabled = false;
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
			this.Controls.Add(this.listBoxStatuses);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.buttonCancel);
			this.MinimizeBox = false;
			this.Name = "SelectWebStatusDlg";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Select status";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
