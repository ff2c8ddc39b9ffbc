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
	/// Edits an issuing state of personal documents: its code (upper case, unique in the list)
	/// and description.
	/// </summary>
	public class EditPersonalDocumentIssuingState : Form, ITranslatable
	{
		[Translatable] private static string rsStateCodeAlreadyUsed = "State code \"{0}\" is already used by \"{1}\".";

		private Label labelStateCode;
		private TextBox textBoxStateCode;
		private Label labelDescription;
		private TextBox textBoxDescription;
		private Button buttonOK;
		private Button buttonCancel;
		private PersonalDocumentIssuingState _state;
		private List<PersonalDocumentIssuingState> _states;

		public EditPersonalDocumentIssuingState()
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
		/// Edits state in place; returns false on cancel, leaving it untouched.
		/// </summary>
		public static bool Edit(PersonalDocumentIssuingState state, List<PersonalDocumentIssuingState> states)
		{
			using (EditPersonalDocumentIssuingState dlg = new EditPersonalDocumentIssuingState())
			{
				dlg._state = state;
				dlg._states = states;
				dlg.textBoxStateCode.Text = state.StateCode;
				dlg.textBoxDescription.Text = state.Description;
				if (dlg.ShowDialog() != DialogResult.OK)
					return false;
				state.StateCode = dlg.textBoxStateCode.Text;
				state.Description = dlg.textBoxDescription.Text;
				return true;
			}
		}

		private void textBoxStateCode_TextChanged(object sender, EventArgs e)
		{
			buttonOK.Enabled = textBoxStateCode.Text.Trim().Length > 0;
		}

		private void buttonOK_Click(object sender, EventArgs e)
		{
			// A code held by another state of the list is refused.
			foreach (PersonalDocumentIssuingState item in _states)
			{
				if (!object.ReferenceEquals(item, _state) && item.StateCode == textBoxStateCode.Text)
				{
					ExtendedMessageBox.Warning(string.Format(rsStateCodeAlreadyUsed, item.StateCode, item.Description), this);
					textBoxStateCode.Select();
					DialogResult = DialogResult.None;
					return;
				}
			}
		}

		private void buttonOK_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.T && e.Modifiers == Keys.Alt)
				TranslationManager.Manager.Translate(this);
		}

		private void InitializeComponent()
		{
			this.labelStateCode = new Label();
			this.textBoxStateCode = new TextBox();
			this.labelDescription = new Label();
			this.textBoxDescription = new TextBox();
			this.buttonOK = new Button();
			this.buttonCancel = new Button();
			this.SuspendLayout();
			this.labelStateCode.AutoSize = true;
			this.labelStateCode.Location = new Point(12, 15);
			this.labelStateCode.Name = "labelStateCode";
			this.labelStateCode.Text = "State code:";
			this.textBoxStateCode.CharacterCasing = CharacterCasing.Upper;
			this.textBoxStateCode.Location = new Point(110, 12);
			this.textBoxStateCode.MaxLength = 3;
			this.textBoxStateCode.Name = "textBoxStateCode";
			this.textBoxStateCode.Size = new Size(60, 23);
			this.textBoxStateCode.TabIndex = 0;
			this.textBoxStateCode.TextChanged += new EventHandler(this.textBoxStateCode_TextChanged);
			this.labelDescription.AutoSize = true;
			this.labelDescription.Location = new Point(12, 44);
			this.labelDescription.Name = "labelDescription";
			this.labelDescription.Text = "Description:";
			this.textBoxDescription.Location = new Point(110, 41);
			this.textBoxDescription.Name = "textBoxDescription";
			this.textBoxDescription.Size = new Size(250, 23);
			this.textBoxDescription.TabIndex = 1;
			this.buttonOK.DialogResult = DialogResult.OK;
			this.buttonOK.Location = new Point(184, 78);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new Size(85, 27);
			this.buttonOK.TabIndex = 2;
			this.buttonOK.Click += new EventHandler(this.buttonOK_Click);
			this.buttonOK.KeyDown += new KeyEventHandler(this.buttonOK_KeyDown);
			this.buttonCancel.DialogResult = DialogResult.Cancel;
			this.buttonCancel.Location = new Point(275, 78);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new Size(85, 27);
			this.buttonCancel.TabIndex = 3;
			this.AcceptButton = this.buttonOK;
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new Size(372, 117);
			this.Controls.Add(this.labelStateCode);
			this.Controls.Add(this.textBoxStateCode);
			this.Controls.Add(this.labelDescription);
			this.Controls.Add(this.textBoxDescription);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.buttonCancel);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "EditPersonalDocumentIssuingState";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Issuing state";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
