/*
 * Edits an issuing state in place and refuses, on OK, any code that another entry of the given
 * list already holds. Edit hands the dialog the edited state and the list. The OK handler checks
 * them before the dialog may close, and only after that are the code and description copied back.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using RALLARIO.Winform.Translations;
using VallaFen.Core;

namespace SelriVex.Dialogs
{
	/// <summary>
	/// Edits an issuing state of personal documents: its code (upper case, unique in the list)
	/// and description.
	/// </summary>
	public class EditPersonalDocumentIssuingState : OkCancelDlg
	{
		/// <summary>
		/// {0} is the clashing code and {1} the description of the state that holds it.
		/// </summary>
		[Translatable] private static string rsStateCodeAlreadyUsed = "State code \"{0}\" is already used by \"{1}\".";

		private TextBox textBoxStateCode;
		private TextBox textBoxDescription;
		private PersonalDocumentIssuingState _state;
		private List<PersonalDocumentIssuingState> _states;

		public EditPersonalDocumentIssuingState()
			: base("Issuing state")
		{
			// Codes are typed in upper case, at most three characters, in a 60-pixel field.
			textBoxStateCode = AddRow("labelStateCode", "State code:", new TextBox { Name = "textBoxStateCode", CharacterCasing = CharacterCasing.Upper, MaxLength = 3 }, 60);
			textBoxStateCode.TextChanged += new EventHandler(this.textBoxStateCode_TextChanged);
			textBoxDescription = AddRow("labelDescription", "Description:", new TextBox { Name = "textBoxDescription" });
			buttonOK.Click += new EventHandler(this.buttonOK_Click);
			AddButtons();
		}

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
			// OK is enabled only while the code is non-blank.
			buttonOK.Enabled = textBoxStateCode.Text.Trim().Length > 0;
		}

		private void buttonOK_Click(object sender, EventArgs e)
		{
			// A code held by another state of the list is refused.
			foreach (PersonalDocumentIssuingState item in _states)
			{
				// The edited state is skipped by reference, so keeping its own code is allowed.
				// The comparison is case-sensitive: if another state holds "ABC", a typed "abc" is
				// still blocked, because the box upper-cases it as it is typed.
				if (!object.ReferenceEquals(item, _state) && item.StateCode == textBoxStateCode.Text)
				{
					ExtendedMessageBox.Warning(string.Format(rsStateCodeAlreadyUsed, item.StateCode, item.Description), this);
					textBoxStateCode.Select();
					// Setting the form's DialogResult back to None keeps the dialog open after the
					// OK click, so the code can be corrected.
					DialogResult = DialogResult.None;
					return;
				}
			}
		}
	}
}
