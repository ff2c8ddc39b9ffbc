using System;
using System.Windows.Forms;
using VallaFen.Core.Veldadex;

namespace SelriVex.Dialogs.VeldadexDialogs
{
	/// <summary>
	/// Enters a lift building: its id in the lift system (only for a new building) and its name.
	/// </summary>
	public class EditVeldadexBuildingDlg : OkCancelDlg
	{
		private TextBox textBoxBuildingId;
		private TextBox textBoxName;

		public EditVeldadexBuildingDlg()
			: base("Building")
		{
			textBoxBuildingId = AddRow("labelBuildingId", "Building Id:", new TextBox { Name = "textBoxBuildingId" });
			textBoxBuildingId.TextChanged += new EventHandler(this.textBox_TextChanged);
			textBoxName = AddRow("labelName", "Name:", new TextBox { Name = "textBoxName" });
			textBoxName.TextChanged += new EventHandler(this.textBox_TextChanged);
			buttonOK.Enabled = false;
			AddButtons();
		}

		/// <summary>
		/// Returns a new building, or null on cancel.
		/// </summary>
		public static VeldadexBuilding New()
		{
			return Edit(new VeldadexBuilding(), true);
		}

		/// <summary>
		/// Returns an edited copy of the building, or null on cancel.
		/// </summary>
		public static VeldadexBuilding Edit(VeldadexBuilding building)
		{
			return Edit((VeldadexBuilding)building.Clone(), false);
		}

		private static VeldadexBuilding Edit(VeldadexBuilding building, bool isNew)
		{
			using (EditVeldadexBuildingDlg dlg = new EditVeldadexBuildingDlg())
			{
				dlg.textBoxBuildingId.Text = building.VeldadexBuildingId;
				dlg.textBoxBuildingId.ReadOnly = !isNew;
				dlg.textBoxName.Text = building.Name;
				if (dlg.ShowDialog() != DialogResult.OK)
					return null;
				building.VeldadexBuildingId = dlg.textBoxBuildingId.Text.Trim();
				building.Name = dlg.textBoxName.Text;
				return building;
			}
		}

		private void textBox_TextChanged(object sender, EventArgs e)
		{
			buttonOK.Enabled = textBoxBuildingId.Text.Trim().Length > 0 && textBoxName.Text.Trim().Length > 0;
		}
	}
}
