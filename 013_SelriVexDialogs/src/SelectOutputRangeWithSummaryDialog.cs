using System.Windows.Forms;
using RALLARIO.Winform.Translations;

namespace SelriVex.Dialogs
{
	/// <summary>
	/// Asks which credit data go out: for a file the current page, the selected rows or the whole
	/// filtered data; for printing the filtered items, the items with the summary, or the summary
	/// only.
	/// </summary>
	public class SelectOutputRangeWithSummaryDialog : OkCancelDlg
	{
		public enum Results
		{
			Cancel,
			ActualPage,
			Selected,
			WholeFilteredData,
			FilteredItems,
			FilteredItemsWithSummary,
			SummaryOnly
		}

		[Translatable] private static string rsActualPage = "Current page";
		[Translatable] private static string rsSelected = "Selected rows";
		[Translatable] private static string rsWholeFilteredData = "Whole filtered data";
		[Translatable] private static string rsFilteredItems = "Filtered items";
		[Translatable] private static string rsFilteredItemsWithSummary = "Filtered items with summary";
		[Translatable] private static string rsSummaryOnly = "Summary only";

		private FlowLayoutPanel panelChoices;

		public SelectOutputRangeWithSummaryDialog()
			: base("Output range", 12)
		{
			panelChoices = AddRow(null, null, new FlowLayoutPanel { Name = "panelChoices", FlowDirection = FlowDirection.TopDown, Height = 84 }, 256);
			AddButtons(280);
		}

		#region Static Methods

		public static Results ShowDialog(Results last)
		{
			return ShowDialog(last, false);
		}

		/// <summary>
		/// Offers the summary choices when summary is set, else the range choices. The last
		/// choice is preset where it is offered; cancel returns Results.Cancel.
		/// </summary>
		public static Results ShowDialog(Results last, bool summary)
		{
			using (SelectOutputRangeWithSummaryDialog dlg = new SelectOutputRangeWithSummaryDialog())
			{
				if (summary)
				{
					dlg.AddChoice(Results.FilteredItems, rsFilteredItems, last);
					dlg.AddChoice(Results.FilteredItemsWithSummary, rsFilteredItemsWithSummary, last);
					dlg.AddChoice(Results.SummaryOnly, rsSummaryOnly, last);
				}
				else
				{
					dlg.AddChoice(Results.ActualPage, rsActualPage, last);
					dlg.AddChoice(Results.Selected, rsSelected, last);
					dlg.AddChoice(Results.WholeFilteredData, rsWholeFilteredData, last);
				}

				if (dlg.ShowDialog() == DialogResult.OK)
				{
					foreach (RadioButton radioButton in dlg.panelChoices.Controls)
						if (radioButton.Checked)
							return (Results)radioButton.Tag;
				}
				return Results.Cancel;
			}
		}

		#endregion

		private void AddChoice(Results result, string text, Results last)
		{
			RadioButton radioButton = new RadioButton();
			radioButton.AutoSize = true;
			radioButton.Name = "radioButton" + result;
			radioButton.Text = text;
			radioButton.Tag = result;
			panelChoices.Controls.Add(radioButton);
			// The first choice stands until the last one used is added; checking a radio button
			// clears the others.
			if (result == last || panelChoices.Controls.Count == 1)
				radioButton.Checked = true;
		}
	}
}
