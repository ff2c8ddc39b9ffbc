using System;
using System.Collections.Specialized;
using System.Drawing;
using System.Windows.Forms;
using RALLARIO.Winform.Translations;

namespace SelriVex.Dialogs
{
	/// <summary>
	/// Asks which credit data go out: for a file the current page, the selected rows or the whole
	/// filtered data; for printing the filtered items, the items with the summary, or the summary
	/// only.
	/// </summary>
	public class SelectOutputRangeWithSummaryDialog : Form, ITranslatable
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
		private Button buttonOK;
		private Button buttonCancel;

		public SelectOutputRangeWithSummaryDialog()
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

		private void InitializeComponent()
		{
			this.panelChoices = new FlowLayoutPanel();
			this.buttonOK = new Button();
			this.buttonCancel = new Button();
			this.SuspendLayout();
			this.panelChoices.FlowDirection = FlowDirection.TopDown;
			this.panelChoices.Location = new Point(12, 10);
			this.panelChoices.Name = "panelChoices";
			this.panelChoices.Size = new Size(256, 84);
			this.buttonOK.DialogResult = DialogResult.OK;
			this.buttonOK.Location = new Point(92, 100);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new Size(85, 27);
			this.buttonOK.TabIndex = 1;
			this.buttonCancel.DialogResult = DialogResult.Cancel;
			this.buttonCancel.Location = new Point(183, 100);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new Size(85, 27);
			this.buttonCancel.TabIndex = 2;
			this.AcceptButton = this.buttonOK;
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new Size(280, 139);
			this.Controls.Add(this.panelChoices);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.buttonCancel);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SelectOutputRangeWithSummaryDialog";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Output range";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
