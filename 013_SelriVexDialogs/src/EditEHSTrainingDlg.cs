using System;
using System.Collections.Specialized;
using System.Drawing;
using System.Windows.Forms;
using RALLARIO.Winform.Translations;
using VallaFen.Core;

namespace SelriVex.Dialogs
{
	/// <summary>
	/// Edits an EHS training: name, description and how long it stays valid.
	/// </summary>
	public class EditEHSTrainingDlg : Form, ITranslatable
	{
		private Label labelName;
		private TextBox textBoxName;
		private Label labelDescription;
		private TextBox textBoxDescription;
		private Label labelValidity;
		private NumericUpDown numericUpDownValidity;
		private ComboBox comboBoxUnit;
		private Button buttonOK;
		private Button buttonCancel;

		public EditEHSTrainingDlg()
		{
			InitializeComponent();
			LoadStrings();
			foreach (object unit in Enum.GetValues(typeof(EHSTraining.EHSTrainingUnit)))
				comboBoxUnit.Items.Add(unit);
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
		/// Edits training in place and returns it, or returns null on cancel.
		/// </summary>
		public static EHSTraining Edit(EHSTraining training)
		{
			using (EditEHSTrainingDlg dlg = new EditEHSTrainingDlg())
			{
				dlg.textBoxName.Text = training.Name;
				dlg.textBoxDescription.Text = training.Description;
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
			this.labelValidity = new Label();
			this.numericUpDownValidity = new NumericUpDown();
			this.comboBoxUnit = new ComboBox();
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
			this.labelValidity.AutoSize = true;
			this.labelValidity.Location = new Point(12, 73);
			this.labelValidity.Name = "labelValidity";
			this.labelValidity.Text = "Validity:";
			this.numericUpDownValidity.Location = new Point(110, 70);
			this.numericUpDownValidity.Maximum = 10000;
			this.numericUpDownValidity.Name = "numericUpDownValidity";
			this.numericUpDownValidity.Size = new Size(80, 23);
			this.numericUpDownValidity.TabIndex = 2;
			this.comboBoxUnit.DropDownStyle = ComboBoxStyle.DropDownList;
			this.comboBoxUnit.Location = new Point(200, 70);
			this.comboBoxUnit.Name = "comboBoxUnit";
			this.comboBoxUnit.Size = new Size(160, 23);
			this.comboBoxUnit.TabIndex = 3;
			this.buttonOK.DialogResult = DialogResult.OK;
			this.buttonOK.Enabled = false;
			this.buttonOK.Location = new Point(184, 106);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new Size(85, 27);
			this.buttonOK.TabIndex = 4;
			this.buttonOK.KeyDown += new KeyEventHandler(this.buttonOK_KeyDown);
			this.buttonCancel.DialogResult = DialogResult.Cancel;
			this.buttonCancel.Location = new Point(275, 106);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new Size(85, 27);
			this.buttonCancel.TabIndex = 5;
			this.AcceptButton = this.buttonOK;
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new Size(372, 145);
			this.Controls.Add(this.labelName);
			this.Controls.Add(this.textBoxName);
			this.Controls.Add(this.labelDescription);
			this.Controls.Add(this.textBoxDescription);
			this.Controls.Add(this.labelValidity);
			this.Controls.Add(this.numericUpDownValidity);
			this.Controls.Add(this.comboBoxUnit);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.buttonCancel);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "EditEHSTrainingDlg";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Training";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
