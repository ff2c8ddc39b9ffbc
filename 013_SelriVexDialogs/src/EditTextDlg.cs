using System;
using System.Collections.Specialized;
using System.Drawing;
using System.Windows.Forms;
using RALLARIO.Winform.Translations;

namespace SelriVex.Dialogs
{
	/// <summary>
	/// Asks for one line of text. Unless empty text is allowed, OK stays disabled while the text
	/// is blank.
	/// </summary>
	public class EditTextDlg : Form, ITranslatable
	{
		private Label labelMessage;
		private TextBox textBoxValue;
		private Button buttonOK;
		private Button buttonCancel;
		private bool _allowEmpty;

		public EditTextDlg(string caption, string message, bool allowEmpty)
		{
			InitializeComponent();
			LoadStrings();
			Text = caption;
			labelMessage.Text = message;
			_allowEmpty = allowEmpty;
			textBoxValue_TextChanged(this, EventArgs.Empty);
		}

		public string Value
		{
			get { return textBoxValue.Text; }
			set { textBoxValue.Text = value; }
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

		private void textBoxValue_TextChanged(object sender, EventArgs e)
		{
			buttonOK.Enabled = _allowEmpty || textBoxValue.Text.Trim().Length > 0;
		}

		private void textBoxValue_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.T && e.Modifiers == Keys.Alt)
			{
				TranslationManager.Manager.Translate(this);
			}
		}

		private void InitializeComponent()
		{
			this.labelMessage = new Label();
			this.textBoxValue = new TextBox();
			this.buttonOK = new Button();
			this.buttonCancel = new Button();
			this.SuspendLayout();
			// 
			// labelMessage
			// 
			this.labelMessage.AutoSize = true;
			this.labelMessage.Location = new Point(12, 12);
			this.labelMessage.Name = "labelMessage";
			// 
			// textBoxValue
			// 
			this.textBoxValue.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.textBoxValue.Location = new Point(12, 34);
			this.textBoxValue.Name = "textBoxValue";
			this.textBoxValue.Size = new Size(336, 23);
			this.textBoxValue.TabIndex = 0;
			this.textBoxValue.TextChanged += new EventHandler(this.textBoxValue_TextChanged);
			this.textBoxValue.KeyDown += new KeyEventHandler(this.textBoxValue_KeyDown);
			// 
			// buttonOK
			// 
			this.buttonOK.DialogResult = DialogResult.OK;
			this.buttonOK.Location = new Point(172, 70);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new Size(85, 27);
			this.buttonOK.TabIndex = 1;
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = DialogResult.Cancel;
			this.buttonCancel.Location = new Point(263, 70);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new Size(85, 27);
			this.buttonCancel.TabIndex = 2;
			// 
			// EditTextDlg
			// 
			this.AcceptButton = this.buttonOK;
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new Size(360, 109);
			this.Controls.Add(this.labelMessage);
			this.Controls.Add(this.textBoxValue);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.buttonCancel);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "EditTextDlg";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
