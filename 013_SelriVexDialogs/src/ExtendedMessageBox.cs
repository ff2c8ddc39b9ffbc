/*
 * Shows a modal message box built from a read-only multiline text box, an optional system icon and
 * a right-to-left button panel. Show fills a fresh box, sizes it to the text or makes it
 * scrollable, builds the buttons for the requested set with translated captions, and returns the
 * result of ShowDialog. Question, Warning, Information and Exception are shortcuts with a fixed
 * caption, button set and icon. Each of them offers copying the caption and message through the
 * text's context menu.
 */
using System;
using System.Collections.Specialized;
using System.Drawing;
using System.Windows.Forms;
using RALLARIO.Winform.Translations;

namespace SelriVex.Dialogs
{
	/// <summary>
	/// Message box whose text can be selected and copied, with translated button captions. Long
	/// texts (lists) get a scrollable, resizable box.
	/// </summary>
	public class ExtendedMessageBox : Form, ITranslatable
	{
		private PictureBox pictureBoxIcon;
		private TextBox textBoxMessage;
		private FlowLayoutPanel panelButtons;
		private ContextMenuStrip contextMenuMessage;

		public ExtendedMessageBox()
		{
			InitializeComponent();
			LoadStrings();
		}

		#region ITranslatable Members

		public NameValueCollection GetNames()
		{
			return TranslationManager.GetNames(this);
		}

		public void LoadStrings()
		{
			TranslationManager.LoadStrings(this);
		}

		#endregion

		#region Static Methods

		/// <summary>
		/// Same as the full overload with no owner, so the box centres on the screen.
		/// </summary>
		public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton, bool copyToClipboard, bool topMost, bool scrollBars)
		{
			return Show(text, caption, buttons, icon, defaultButton, copyToClipboard, topMost, scrollBars, null);
		}

		/// <summary>
		/// Shows the message modally and returns the button pressed; Escape answers Cancel, or No
		/// where Cancel is not offered.
		/// </summary>
		public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton, bool copyToClipboard, bool topMost, bool scrollBars, IWin32Window owner)
		{
			using (ExtendedMessageBox box = new ExtendedMessageBox())
			{
				box.Text = caption;
				// Null becomes empty, and every line break becomes \r\n, which a multiline TextBox
				// needs to break lines: "a\nb\r\nc" becomes "a\r\nb\r\nc".
				box.textBoxMessage.Text = (text ?? string.Empty).Replace("\r\n", "\n").Replace("\n", "\r\n");
				box.pictureBoxIcon.Image = IconOf(icon);
				// Hiding the icon when there is none lets the text fill its space.
				box.pictureBoxIcon.Visible = box.pictureBoxIcon.Image != null;
				box.TopMost = topMost;
				if (copyToClipboard)
					box.textBoxMessage.ContextMenuStrip = box.contextMenuMessage;
				if (scrollBars)
				{
					box.textBoxMessage.ScrollBars = ScrollBars.Vertical;
					box.FormBorderStyle = FormBorderStyle.Sizable;
					// Scrolling boxes get a fixed, resizable 420×300 size instead of being
					// measured.
					box.ClientSize = new Size(420, 300);
				}
				else
				{
					// The text is measured wrapped at 360 pixels. The width is at least 300, and
					// the height is clamped to 40–500, plus 56 for the 40-pixel button panel and
					// 8-pixel padding at top and bottom. For example, a 200×30 text gives 300×96.
					Size size = TextRenderer.MeasureText(box.textBoxMessage.Text, box.textBoxMessage.Font, new Size(360, 0), TextFormatFlags.WordBreak);
					box.ClientSize = new Size(Math.Max(300, size.Width + 80), Math.Min(500, Math.Max(40, size.Height + 8)) + 56);
				}
				box.AddButtons(buttons, defaultButton);
				// CenterParent needs an owner; without one the box centres on the screen.
				if (owner == null)
					box.StartPosition = FormStartPosition.CenterScreen;
				return box.ShowDialog(owner);
			}
		}

		public static DialogResult Question(string text, IWin32Window owner)
		{
			return Show(text, DiaText.QUESTION, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, true, false, false, owner);
		}

		public static DialogResult Warning(string text, IWin32Window owner)
		{
			return Show(text, DiaText.WARNING, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, true, false, false, owner);
		}

		public static DialogResult Information(string text, IWin32Window owner)
		{
			return Show(text, DiaText.INFORMATION, MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, true, false, false, owner);
		}

		/// <summary>
		/// Shows the exception's message, followed by its inner exceptions' messages.
		/// </summary>
		public static DialogResult Exception(Exception exception, IWin32Window owner)
		{
			// Each inner exception adds a line: an outer "A" wrapping "B" shows "A\r\nB".
			string text = exception.Message;
			for (Exception inner = exception.InnerException; inner != null; inner = inner.InnerException)
				text += "\r\n" + inner.Message;
			return Show(text, DiaText.ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, true, false, false, owner);
		}

		#endregion

		private static Image IconOf(MessageBoxIcon icon)
		{
			switch (icon)
			{
				// Hand and Stop share Error's value, Exclamation shares Warning's and Asterisk
				// shares Information's, so they map here too; None gives no icon.
				case MessageBoxIcon.Error: return SystemIcons.Error.ToBitmap();
				case MessageBoxIcon.Warning: return SystemIcons.Warning.ToBitmap();
				case MessageBoxIcon.Question: return SystemIcons.Question.ToBitmap();
				case MessageBoxIcon.Information: return SystemIcons.Information.ToBitmap();
				default: return null;
			}
		}

		/// <summary>
		/// Builds the buttons and picks the Escape answer: Cancel when it is offered, the single
		/// button when there is only one, otherwise No. AbortRetryIgnore gets none, so Escape does
		/// not close it.
		/// </summary>
		private void AddButtons(MessageBoxButtons buttons, MessageBoxDefaultButton defaultButton)
		{
			DialogResult[] results;
			switch (buttons)
			{
				case MessageBoxButtons.OKCancel: results = new[] { DialogResult.OK, DialogResult.Cancel }; break;
				case MessageBoxButtons.AbortRetryIgnore: results = new[] { DialogResult.Abort, DialogResult.Retry, DialogResult.Ignore }; break;
				case MessageBoxButtons.YesNoCancel: results = new[] { DialogResult.Yes, DialogResult.No, DialogResult.Cancel }; break;
				case MessageBoxButtons.YesNo: results = new[] { DialogResult.Yes, DialogResult.No }; break;
				case MessageBoxButtons.RetryCancel: results = new[] { DialogResult.Retry, DialogResult.Cancel }; break;
				// OK alone is the fallback for MessageBoxButtons.OK and any other value.
				default: results = new[] { DialogResult.OK }; break;
			}
			// Maps Button1–3 to indexes 0–2 and clamps to the last button; for example, Button3
			// with YesNo selects No.
			int defaultIndex = Math.Min(results.Length - 1, defaultButton == MessageBoxDefaultButton.Button3 ? 2 : defaultButton == MessageBoxDefaultButton.Button2 ? 1 : 0);
			// The panel flows right to left, so the buttons are added last first.
			for (int i = results.Length - 1; i >= 0; i--)
			{
				Button button = new Button();
				button.DialogResult = results[i];
				// Names such as buttonCancel or buttonNo let the cancel button be found by key
				// after the loop.
				button.Name = "button" + results[i];
				button.Text = CaptionOf(results[i]);
				button.Size = new Size(88, 27);
				panelButtons.Controls.Add(button);
				// The default button answers Enter and takes the initial focus.
				if (i == defaultIndex)
				{
					AcceptButton = button;
					ActiveControl = button;
				}
			}
			// Closing the box answers Cancel, or No where Cancel is not offered.
			if (Array.IndexOf(results, DialogResult.Cancel) >= 0)
				CancelButton = (IButtonControl)panelButtons.Controls["buttonCancel"];
			else if (results.Length == 1)
				CancelButton = (IButtonControl)panelButtons.Controls[0];
			else if (Array.IndexOf(results, DialogResult.No) >= 0)
				CancelButton = (IButtonControl)panelButtons.Controls["buttonNo"];
		}

		private static string CaptionOf(DialogResult result)
		{
			switch (result)
			{
				case DialogResult.OK: return DiaText.OK;
				case DialogResult.Cancel: return DiaText.CANCEL;
				case DialogResult.Yes: return DiaText.YES;
				case DialogResult.No: return DiaText.NO;
				// Other results show their enum name, such as Retry, untranslated.
				default: return result.ToString();
			}
		}

		private void toolStripMenuItemCopy_Click(object sender, EventArgs e)
		{
			// Copies the caption, a blank line and then the message.
			Clipboard.SetText(Text + "\r\n\r\n" + textBoxMessage.Text);
		}

		/// <summary>
		/// Docking lays out the last-added control first: the button panel takes the bottom, the
		/// icon the left, and the text box fills the rest. The message's background is set to the
		/// form's so that the borderless read-only text reads like a label.
		/// </summary>
		private void InitializeComponent()
		{
			this.pictureBoxIcon = new PictureBox();
			this.textBoxMessage = new TextBox();
			this.panelButtons = new FlowLayoutPanel();
			this.contextMenuMessage = new ContextMenuStrip();
			ToolStripMenuItem toolStripMenuItemCopy = new ToolStripMenuItem();
			this.SuspendLayout();
			// 
			// pictureBoxIcon
			// 
			this.pictureBoxIcon.Dock = DockStyle.Left;
			this.pictureBoxIcon.Name = "pictureBoxIcon";
			this.pictureBoxIcon.Size = new Size(48, 48);
			this.pictureBoxIcon.SizeMode = PictureBoxSizeMode.CenterImage;
			// 
			// textBoxMessage
			// 
			this.textBoxMessage.BorderStyle = BorderStyle.None;
			this.textBoxMessage.Dock = DockStyle.Fill;
			this.textBoxMessage.Multiline = true;
			this.textBoxMessage.Name = "textBoxMessage";
			this.textBoxMessage.ReadOnly = true;
			this.textBoxMessage.TabStop = false;
			// 
			// panelButtons
			// 
			this.panelButtons.Dock = DockStyle.Bottom;
			this.panelButtons.FlowDirection = FlowDirection.RightToLeft;
			this.panelButtons.Name = "panelButtons";
			this.panelButtons.Size = new Size(300, 40);
			// 
			// contextMenuMessage
			// 
			toolStripMenuItemCopy.Name = "toolStripMenuItemCopy";
			toolStripMenuItemCopy.Text = DiaText.CopyMessageToClipboard;
			toolStripMenuItemCopy.Click += new EventHandler(this.toolStripMenuItemCopy_Click);
			this.contextMenuMessage.Items.Add(toolStripMenuItemCopy);
			// 
			// ExtendedMessageBox
			// 
			this.AutoScaleMode = AutoScaleMode.None;
			this.Controls.Add(this.textBoxMessage);
			this.Controls.Add(this.pictureBoxIcon);
			this.Controls.Add(this.panelButtons);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ExtendedMessageBox";
			this.Padding = new Padding(8);
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.textBoxMessage.BackColor = this.BackColor;
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
