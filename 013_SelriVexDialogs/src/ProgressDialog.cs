/*
 * A WinForms dialog that shows a message, a progress bar and an optional cancel button. Callers
 * set Message, Maximum and Value as work proceeds, and CancelEnabled shows or hides the button and
 * the control box and resizes the form to fit. When cancel is hidden, the window stays open until
 * DoClose is called. Pressing cancel asks BreakQuestion and keeps the dialog open unless the
 * answer is Yes.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using RALLARIO.Winform.Translations;

namespace SelriVex.Dialogs
{
    public class ProgressDialog : Form, ITranslatable
	{
		private IContainer components;
		private Panel panelBottom;
		private Button buttonCancel;
		private ProgressBar progressBar1;
		private Label labelMessage;

		#region 프로퍼티들
		string _breakQuestion = string.Empty;
		public string BreakQuestion
		{
			get { return _breakQuestion; }
			set { _breakQuestion = value; }
		}
		public string Message
		{
			get { return labelMessage.Text; }
			set { labelMessage.Text = value; }
		}
		public int Value
		{
			get
			{
				return progressBar1.Value;
			}
			set
			{
				// Raising Maximum first keeps the ProgressBar from rejecting an out-of-range
				// value; with Maximum 100, setting 120 makes Maximum 120.
				if (progressBar1.Maximum < value)
				{
					progressBar1.Maximum = value;
				}
				progressBar1.Value = value;
			}
		}
		public int Maximum
		{
			get { return progressBar1.Maximum; }
			set { progressBar1.Maximum = value; }
		}
		public bool CancelEnabled
		{
			get
			{
				return buttonCancel.Visible;
			}
			set
			{
				buttonCancel.Visible = value;
				ControlBox = value;
				if (value)
				{
					// Height minus ClientSize.Height is the border and title bar, so the form ends
					// just below the panel: 52 + 43 + 8 gives a client height of 103, or 60 when
					// only the bar is shown.
					Height = panelBottom.Top + panelBottom.Height + Padding.Bottom + (Height - ClientSize.Height);
				}
				else
				{
					Height = progressBar1.Top + progressBar1.Height + Padding.Bottom + (Height - ClientSize.Height);
				}
			}
		}
		#endregion

		#region 생성자
		public ProgressDialog()
		{
			InitializeComponent();
			LoadStrings();
		}

		public ProgressDialog(string text, string message, int maxValue, bool cancelEnabled) :
			this()
		{
			Text = text;
			Message = message;
			// Blocks style shows real progress, while the static ShowDialog keeps Marquee for work
			// of unknown length.
			progressBar1.Style = ProgressBarStyle.Blocks;
			progressBar1.Maximum = maxValue;
			CancelEnabled = cancelEnabled;
		}
		#endregion
        #region 내부 멤버 정의________________________________________________
        public System.Collections.Specialized.NameValueCollection GetNames()
        {
            System.Collections.Specialized.NameValueCollection result
                    = TranslationManager.GetNames(this);
            // These three entries are dropped from the names TranslationManager returns, so their
            // texts come from LoadStrings or from callers.
            result.Remove(buttonCancel.Name);
            result.Remove(labelMessage.Name);
            result.Remove(Name);
            return result;
        }
        public void LoadStrings()
        {
            TranslationManager.LoadStrings(this);
            // Set after TranslationManager.LoadStrings, so this text replaces whatever was loaded
            // for the button.
            buttonCancel.Text = DiaText.CANCEL;
        }
        #endregion

		private void buttonHelp_Click(object sender, EventArgs e)
		{
			try
			{
				Process.Start("file://"
					+ System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location)
					+ System.IO.Path.DirectorySeparatorChar + DiaText.UsersGuideFileName);
			}
			catch
			{
				MessageBox.Show(DiaText.CannotOpenHelpFile, DiaText.ERROR,
					MessageBoxButtons.OK,
					MessageBoxIcon.Error);
			}
		}

		private void buttonOK_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.T
				&& e.Modifiers == Keys.Alt)
			{
				TranslationManager.Manager.Translate(this);
			}
		}

		public static DialogResult ShowDialog(string text, string message)
		{
			return new ProgressDialog { Text = text, Message = message, progressBar1 = { Style = ProgressBarStyle.Marquee } }.ShowDialog();
		}

		private void buttonCancel_Click(object sender, EventArgs e)
		{
			if (MessageBox.Show(_breakQuestion, DiaText.QUESTION,
				MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
			{
				// The button's DialogResult is Cancel, so without this reset a No answer would
				// still close the form.
				DialogResult = DialogResult.None;
			}
		}

		bool _enableClose;
		private void ProgressDialog_FormClosing(object sender, FormClosingEventArgs e)
		{
			// A user close is refused only while cancel is hidden, unless DoClose has set the
			// flag.
			if (!CancelEnabled)
				e.Cancel = !_enableClose;
		}
		public void DoClose()
		{
			_enableClose = true;
			Close();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// All three controls dock to the top; the last one added docks first, so the label sits
		/// above the bar and the panel.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(ProgressDialog));
			panelBottom = new Panel();
			buttonCancel = new Button();
			progressBar1 = new ProgressBar();
			labelMessage = new Label();
			panelBottom.SuspendLayout();
			SuspendLayout();
			// panelBottom
			panelBottom.BackColor = Color.Transparent;
			panelBottom.Controls.Add(buttonCancel);
			panelBottom.Dock = DockStyle.Top;
			panelBottom.Location = new Point(8, 52);
			panelBottom.Name = "panelBottom";
			panelBottom.Size = new Size(315, 43);
			panelBottom.TabIndex = 2;
			// buttonCancel
			buttonCancel.DialogResult = DialogResult.Cancel;
			buttonCancel.Location = new Point(110, 7);
			buttonCancel.Name = "buttonCancel";
			buttonCancel.Size = new Size(94, 33);
			buttonCancel.TabIndex = 1;
			buttonCancel.Text = "Cancel";
			buttonCancel.UseVisualStyleBackColor = true;
			buttonCancel.Click += new EventHandler(buttonCancel_Click);
			// progressBar1
			progressBar1.Dock = DockStyle.Top;
			progressBar1.Location = new Point(8, 29);
			progressBar1.Name = "progressBar1";
			progressBar1.Size = new Size(315, 23);
			progressBar1.Style = ProgressBarStyle.Marquee;
			progressBar1.TabIndex = 3;
			// labelMessage
			labelMessage.Dock = DockStyle.Top;
			labelMessage.Location = new Point(8, 8);
			labelMessage.Name = "labelMessage";
			labelMessage.Size = new Size(315, 21);
			labelMessage.TabIndex = 4;
			labelMessage.Text = "label1";
			labelMessage.TextAlign = ContentAlignment.MiddleLeft;
			// ProgressDialog
			AutoScaleDimensions = new SizeF(96F, 96F);
			AutoScaleMode = AutoScaleMode.Dpi;
			BackColor = Color.FromArgb(215, 228, 242);
			CancelButton = buttonCancel;
			ClientSize = new Size(331, 106);
			Controls.Add(panelBottom);
			Controls.Add(progressBar1);
			Controls.Add(labelMessage);
			Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, 238);
			FormBorderStyle = FormBorderStyle.FixedSingle;
			Icon = (Icon)resources.GetObject("$this.Icon");
			MaximizeBox = false;
			MinimizeBox = false;
			Name = "ProgressDialog";
			Padding = new Padding(8);
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			Text = "ProgressDialog";
			FormClosing += new FormClosingEventHandler(ProgressDialog_FormClosing);
			panelBottom.ResumeLayout(false);
			ResumeLayout(false);
		}
	}
}
