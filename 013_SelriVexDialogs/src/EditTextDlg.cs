/*
 * Shows a prompt with a message label and one text box, and exposes the text through Value.
 * Whether OK is enabled is recomputed on every text change and once during construction.
 */
using System;
using System.Windows.Forms;

namespace SelriVex.Dialogs
{
	/// <summary>
	/// Asks for one line of text. Unless empty text is allowed, OK stays disabled while the text
	/// is blank.
	/// </summary>
	public class EditTextDlg : OkCancelDlg
	{
		private Label labelMessage;
		private TextBox textBoxValue;
		private bool _allowEmpty;

		public EditTextDlg(string caption, string message, bool allowEmpty)
			: base(null, 12)
		{
			labelMessage = AddRow(null, null, new Label { Name = "labelMessage", AutoSize = true });
			textBoxValue = AddRow(null, null, new TextBox { Name = "textBoxValue" }, 336);
			textBoxValue.TextChanged += new EventHandler(this.textBoxValue_TextChanged);
			textBoxValue.KeyDown += new KeyEventHandler(this.buttonOK_KeyDown);
			AddButtons(360);
			Text = caption;
			labelMessage.Text = message;
			_allowEmpty = allowEmpty;
			// Runs once here so OK starts in the right state before any typing, because
			// _allowEmpty is only set on the line above.
			textBoxValue_TextChanged(this, EventArgs.Empty);
		}

		public string Value
		{
			get { return textBoxValue.Text; }
			set { textBoxValue.Text = value; }
		}

		private void textBoxValue_TextChanged(object sender, EventArgs e)
		{
			// Whitespace counts as blank, so "  " trims to length 0 and disables OK.
			buttonOK.Enabled = _allowEmpty || textBoxValue.Text.Trim().Length > 0;
		}
	}
}
