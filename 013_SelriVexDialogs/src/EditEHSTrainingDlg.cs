/*
 * Edits an EHS training in a modal OkCancelDlg. The fields are filled from the training, and the
 * edited values are written back into the same object only on OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using VallaFen.Core;

namespace SelriVex.Dialogs
{
	/// <summary>
	/// Edits an EHS training: name, description and how long it stays valid.
	/// </summary>
	public class EditEHSTrainingDlg : OkCancelDlg
	{
		private TextBox textBoxName;
		private TextBox textBoxDescription;
		private NumericUpDown numericUpDownValidity;
		private ComboBox comboBoxUnit;

		public EditEHSTrainingDlg()
			: base("Training")
		{
			textBoxName = AddRow("labelName", "Name:", new TextBox { Name = "textBoxName" });
			textBoxName.TextChanged += new EventHandler(this.textBoxName_TextChanged);
			textBoxDescription = AddRow("labelDescription", "Description:", new TextBox { Name = "textBoxDescription" });
			// Validity ranges from 0 to 10000; the unit combo sits to its right on the same row.
			numericUpDownValidity = AddRow("labelValidity", "Validity:", new NumericUpDown { Name = "numericUpDownValidity", Maximum = 10000 }, 80);
			comboBoxUnit = new ComboBox { Name = "comboBoxUnit", DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(200, numericUpDownValidity.Top), Width = 160 };
			Controls.Add(comboBoxUnit);
			// OK stays disabled until the name holds non-blank text; filling the name in Edit
			// raises TextChanged and enables it.
			buttonOK.Enabled = false;
			AddButtons();
			// The items are the boxed enum values, so assigning training.Unit to SelectedItem
			// finds its entry by value.
			foreach (object unit in Enum.GetValues(typeof(EHSTraining.EHSTrainingUnit)))
				comboBoxUnit.Items.Add(unit);
		}

		/// <summary>
		/// Edits training in place and returns it, or returns null on cancel.
		/// </summary>
		public static EHSTraining Edit(EHSTraining training)
		{
			using (EditEHSTrainingDlg dlg = new EditEHSTrainingDlg())
			{
				dlg.textBoxName.Text = training.Name;
				dlg.textBoxDescription.Text = training.Description;
				// Setting Value outside the control's range throws, so the training's value is
				// clamped first. For example, -5 shows as 0 and 20000 as 10000, and OK then saves
				// the clamped number.
				dlg.numericUpDownValidity.Value = Math.Min(dlg.numericUpDownValidity.Maximum, Math.Max(0, training.Validity));
				dlg.comboBoxUnit.SelectedItem = training.Unit;
				if (dlg.ShowDialog() != DialogResult.OK)
					return null;
				training.Name = dlg.textBoxName.Text;
				training.Description = dlg.textBoxDescription.Text;
				training.Validity = (int)dlg.numericUpDownValidity.Value;
				training.Unit = (EHSTraining.EHSTrainingUnit)dlg.comboBoxUnit.SelectedItem;
				return training;
			}
		}

		private void textBoxName_TextChanged(object sender, EventArgs e)
		{
			buttonOK.Enabled = textBoxName.Text.Trim().Length > 0;
		}
	}
}
