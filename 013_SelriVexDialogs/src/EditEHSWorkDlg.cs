using System;
using System.Collections.Generic;
using System.Windows.Forms;
using VallaFen.Core;

namespace SelriVex.Dialogs
{
	/// <summary>
	/// Edits an EHS activity: name, description, automatic assignment and the trainings it needs.
	/// </summary>
	public class EditEHSWorkDlg : OkCancelDlg
	{
		private TextBox textBoxName;
		private TextBox textBoxDescription;
		private CheckBox checkBoxAssignAutomatically;
		private CheckedListBox checkedListBoxTrainings;

		public EditEHSWorkDlg()
			: base("Activity")
		{
			textBoxName = AddRow("labelName", "Name:", new TextBox { Name = "textBoxName" });
			textBoxName.TextChanged += new EventHandler(this.textBoxName_TextChanged);
			textBoxDescription = AddRow("labelDescription", "Description:", new TextBox { Name = "textBoxDescription" });
			checkBoxAssignAutomatically = AddRow(null, null, new CheckBox { Name = "checkBoxAssignAutomatically", AutoSize = true, Text = "Assign automatically" });
			checkedListBoxTrainings = AddRow("labelTrainings", "Trainings:", new CheckedListBox { Name = "checkedListBoxTrainings", CheckOnClick = true, IntegralHeight = false, Height = 150 });
			buttonOK.Enabled = false;
			AddButtons();
		}

		/// <summary>
		/// Edits work in place and returns it, or returns null on cancel. A training checked anew
		/// gets a changed link (Tag: the training); an unchecked one has its link marked deleted.
		/// </summary>
		public static EHSWork Edit(EHSWork work, List<EHSTraining> trainings)
		{
			using (EditEHSWorkDlg dlg = new EditEHSWorkDlg())
			{
				dlg.textBoxName.Text = work.Name;
				dlg.textBoxDescription.Text = work.Description;
				dlg.checkBoxAssignAutomatically.Checked = work.AssignAutomatically;
				foreach (EHSTraining training in trainings)
				{
					Link link = FindLink(work, training);
					dlg.checkedListBoxTrainings.Items.Add(training, link != null && !link.Deleted);
				}
				if (dlg.ShowDialog() != DialogResult.OK)
					return null;

				work.Name = dlg.textBoxName.Text;
				work.Description = dlg.textBoxDescription.Text;
				work.AssignAutomatically = dlg.checkBoxAssignAutomatically.Checked;
				for (int i = 0; i < trainings.Count; i++)
				{
					bool isChecked = dlg.checkedListBoxTrainings.GetItemChecked(i);
					Link link = FindLink(work, trainings[i]);
					if (link == null && isChecked)
					{
						link = new Link(trainings[i].Id);
						link.Tag = trainings[i];
						link.Changed = true;
						work.Id_EHSTrainingList.Add(link);
					}
					else if (link != null)
					{
						link.Deleted = !isChecked;
					}
					if (link != null && link.Changed)
						work.Changed = true;
				}
				return work;
			}
		}

		/// <summary>
		/// A link refers to its training through Tag, or by Id when it has none.
		/// </summary>
		private static Link FindLink(EHSWork work, EHSTraining training)
		{
			return work.Id_EHSTrainingList.Find(x => x.Tag != null ? x.Tag == training : x.Id == training.Id);
		}

		private void textBoxName_TextChanged(object sender, EventArgs e)
		{
			buttonOK.Enabled = textBoxName.Text.Trim().Length > 0;
		}
	}
}
