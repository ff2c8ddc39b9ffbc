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
	/// Edits an EHS activity: name, description, automatic assignment and the trainings it needs.
	/// </summary>
	public class EditEHSWorkDlg : Form, ITranslatable
	{
		private Label labelName;
		private TextBox textBoxName;
		private Label labelDescription;
		private TextBox textBoxDescription;
		private CheckBox checkBoxAssignAutomatically;
		private Label labelTrainings;
		private CheckedListBox checkedListBoxTrainings;
		private Button buttonOK;
		private Button buttonCancel;

		public EditEHSWorkDlg()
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

		private void buttonOK_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.T && e.Modifiers == Keys.Alt)
				TranslationManager.Manager.Translate(this);
		}

		private void InitializeComponent()
		{
			this.labelName = new Label();
			this.textBoxName = new TextBox();
			this.labelDescription = new Label();
			this.textBoxDescription = new TextBox();
			this.checkBoxAssignAutomatically = new CheckBox();
			this.labelTrainings = new Label();
			this.checkedListBoxTrainings = new CheckedListBox();
			this.buttonOK = new Button();
			this.buttonCancel = new Button();
			this.SuspendLayout();
			this.labelName.AutoSize = true;
			this.labelName.Location = new Point(12, 15);
			this.labelName.Name = "labelName";
			this.labelName.Text = "Name:";
			this.textBoxName.Location = new Point(110, 12);
			this.textBoxName.Name = "textBoxName";
			this.textBoxName.Size = new Size(250, 23);
			this.textBoxName.TabIndex = 0;
			this.textBoxName.TextChanged += new EventHandler(this.textBoxName_TextChanged);
			this.labelDescription.AutoSize = true;
			this.labelDescription.Location = new Point(12, 44);
			this.labelDescription.Name = "labelDescription";
			this.labelDescription.Text = "Description:";
			this.textBoxDescription.Location = new Point(110, 41);
			this.textBoxDescription.Name = "textBoxDescription";
			this.textBoxDescription.Size = new Size(250, 23);
			this.textBoxDescription.TabIndex = 1;
			this.checkBoxAssignAutomatically.AutoSize = true;
			this.checkBoxAssignAutomatically.Location = new Point(110, 70);
			this.checkBoxAssignAutomatically.Name = "checkBoxAssignAutomatically";
			this.checkBoxAssignAutomatically.TabIndex = 2;
			this.checkBoxAssignAutomatically.Text = "Assign automatically";
			this.labelTrainings.AutoSize = true;
			this.labelTrainings.Location = new Point(12, 98);
			this.labelTrainings.Name = "labelTrainings";
			this.labelTrainings.Text = "Trainings:";
			this.checkedListBoxTrainings.CheckOnClick = true;
			this.checkedListBoxTrainings.IntegralHeight = false;
			this.checkedListBoxTrainings.Location = new Point(110, 98);
			this.checkedListBoxTrainings.Name = "checkedListBoxTrainings";
			this.checkedListBoxTrainings.Size = new Size(250, 150);
			this.checkedListBoxTrainings.TabIndex = 3;
			this.buttonOK.DialogResult = DialogResult.OK;
			this.buttonOK.Enabled = false;
			this.buttonOK.Location = new Point(184, 260);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new Size(85, 27);
			this.buttonOK.TabIndex = 4;
			this.buttonOK.KeyDown += new KeyEventHandler(this.buttonOK_KeyDown);
			this.buttonCancel.DialogResult = DialogResult.Cancel;
			this.buttonCancel.Location = new Point(275, 260);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new Size(85, 27);
			this.buttonCancel.TabIndex = 5;
			this.AcceptButton = this.buttonOK;
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new Size(372, 299);
			this.Controls.Add(this.labelName);
			this.Controls.Add(this.textBoxName);
			this.Controls.Add(this.labelDescription);
			this.Controls.Add(this.textBoxDescription);
			this.Controls.Add(this.checkBoxAssignAutomatically);
			this.Controls.Add(this.labelTrainings);
			this.Controls.Add(this.checkedListBoxTrainings);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.buttonCancel);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "EditEHSWorkDlg";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Activity";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
