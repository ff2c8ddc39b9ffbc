/*
 * Edits a web status's name, description and icon. The icon combo is filled with the given icons,
 * draws each entry with its picture and name, and preselects the status's current icon. On OK the
 * chosen icon and texts are written back and the status is flagged as changed.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using VallaFen.Core;

namespace SelriVex.Dialogs
{
	/// <summary>
	/// Edits a status of the web visualisation: name, description and one of the icons.
	/// </summary>
	public class EditWebStatusDlg : OkCancelDlg
	{
		private TextBox textBoxName;
		private TextBox textBoxDescription;
		private ComboBox comboBoxIcon;

		public EditWebStatusDlg()
			: base("Status")
		{
			textBoxName = AddRow("labelName", "Name:", new TextBox { Name = "textBoxName" });
			textBoxName.TextChanged += new EventHandler(this.textBoxName_TextChanged);
			textBoxDescription = AddRow("labelDescription", "Description:", new TextBox { Name = "textBoxDescription" });
			// The combo is owner-drawn with a fixed item height of 20 so that each entry can show
			// its picture.
			comboBoxIcon = AddRow("labelIcon", "Icon:", new ComboBox { Name = "comboBoxIcon", DrawMode = DrawMode.OwnerDrawFixed, DropDownStyle = ComboBoxStyle.DropDownList, ItemHeight = 20 });
			comboBoxIcon.DrawItem += new DrawItemEventHandler(this.comboBoxIcon_DrawItem);
			buttonOK.Enabled = false;
			AddButtons();
		}

		/// <summary>
		/// Edits status in place and returns it, or returns null on cancel.
		/// </summary>
		public static DRStatus Edit(DRStatus status, List<DRIcon> icons)
		{
			using (EditWebStatusDlg dlg = new EditWebStatusDlg())
			{
				dlg.textBoxName.Text = status.Name;
				dlg.textBoxDescription.Text = status.Description;
				foreach (DRIcon icon in icons)
				{
					dlg.comboBoxIcon.Items.Add(icon);
					// Icons are matched by IdIcon, not by reference, so a status holding a
					// different instance of the same icon still finds it. If several icons match,
					// the last one stays selected.
					if (status.Icon != null && icon.IdIcon == status.Icon.IdIcon)
						dlg.comboBoxIcon.SelectedItem = icon;
				}
				// Without a match the first icon is chosen; an empty list leaves nothing selected,
				// and OK then stores a null icon.
				if (dlg.comboBoxIcon.SelectedItem == null && dlg.comboBoxIcon.Items.Count > 0)
					dlg.comboBoxIcon.SelectedIndex = 0;
				if (dlg.ShowDialog() != DialogResult.OK)
					return null;
				status.Name = dlg.textBoxName.Text;
				status.Description = dlg.textBoxDescription.Text;
				status.Icon = dlg.comboBoxIcon.SelectedItem as DRIcon;
				status.Changed = true;
				return status;
			}
		}

		private void textBoxName_TextChanged(object sender, EventArgs e)
		{
			buttonOK.Enabled = textBoxName.Text.Trim().Length > 0;
		}

		private void comboBoxIcon_DrawItem(object sender, DrawItemEventArgs e)
		{
			// Index is -1 when there is no item to draw, so a null picture and name are passed on.
			DRIcon icon = e.Index >= 0 ? (DRIcon)comboBoxIcon.Items[e.Index] : null;
			DrawImageItem(e, icon?.Img, icon?.Name);
		}
	}
}
