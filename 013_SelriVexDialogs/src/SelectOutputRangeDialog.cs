using System.Windows.Forms;
using RALLARIO.Winform.Translations;

namespace SelriVex.Dialogs
{
	/// <summary>
	/// Asks which rows go to a file or printer: all rows shown, the selected rows, or the whole
	/// filtered result (done by the caller's export).
	/// </summary>
	public class SelectOutputRangeDialog : OkCancelDlg
	{
		public enum Results
		{
			cancel,
			all,
			selected,
			done
		}

		[Translatable] private static string rsAll = "All rows shown";
		[Translatable] private static string rsSelected = "Selected rows";
		[Translatable] private static string rsDone = "Whole filtered data";

		private RadioButton radioButtonAll;
		private RadioButton radioButtonSelected;
		private RadioButton radioButtonDone;

		public SelectOutputRangeDialog()
			: base("Output range", 16)
		{
			radioButtonAll = AddRow(null, null, new RadioButton { Name = "radioButtonAll", AutoSize = true });
			radioButtonSelected = AddRow(null, null, new RadioButton { Name = "radioButtonSelected", AutoSize = true });
			radioButtonDone = AddRow(null, null, new RadioButton { Name = "radioButtonDone", AutoSize = true });
			AddButtons(280);
		}

		public override void LoadStrings()
		{
			base.LoadStrings();
			radioButtonAll.Text = rsAll;
			radioButtonSelected.Text = rsSelected;
			radioButtonDone.Text = rsDone;
		}

		#region Static Methods

		public static Results ShowDialog(Results last)
		{
			return ShowDialog(last, true);
		}

		/// <summary>
		/// Offers the whole filtered data only when enableDone is set. The last choice is preset
		/// where it is offered; cancel returns Results.cancel.
		/// </summary>
		public static Results ShowDialog(Results last, bool enableDone)
		{
			using (SelectOutputRangeDialog dlg = new SelectOutputRangeDialog())
			{
				dlg.radioButtonDone.Enabled = enableDone;
				dlg.radioButtonSelected.Checked = last == Results.selected;
				dlg.radioButtonDone.Checked = last == Results.done && enableDone;
				dlg.radioButtonAll.Checked = !dlg.radioButtonSelected.Checked && !dlg.radioButtonDone.Checked;
				if (dlg.ShowDialog() != DialogResult.OK)
					return Results.cancel;
				if (dlg.radioButtonSelected.Checked)
					return Results.selected;
				return dlg.radioButtonDone.Checked ? Results.done : Results.all;
			}
		}

		#endregion
	}
}
