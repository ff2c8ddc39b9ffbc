using System;
using System.Collections.Specialized;
using System.Drawing;
using System.Windows.Forms;
using RALLARIO.Winform.Translations;

namespace SelriVex.Dialogs
{
	/// <summary>
	/// The plain layout of the small dialogs of this folder: one labelled field a row, OK and Cancel
	/// (Alt+T on OK translates the dialog).
	/// </summary>
	public class OkCancelDlg : Form, ITranslatable
	{
		protected Button buttonOK;
		protected Button buttonCancel;
		private readonly int _left;
		private int _top = 12;

		protected OkCancelDlg(string caption, int left = 110)
		{
			_left = left;
			Name = GetType().Name;
			Text = caption;
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = MinimizeBox = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			buttonOK = new Button { Name = "buttonOK", DialogResult = DialogResult.OK, Size = new Size(85, 27) };
			buttonOK.KeyDown += new KeyEventHandler(this.buttonOK_KeyDown);
			buttonCancel = new Button { Name = "buttonCancel", DialogResult = DialogResult.Cancel, Size = new Size(85, 27) };
			AcceptButton = buttonOK;
			CancelButton = buttonCancel;
		}

		#region ITranslatable Members

		public NameValueCollection GetNames()
		{
			NameValueCollection names = TranslationManager.GetNames(this);
			names.Remove(buttonOK.Name);
			names.Remove(buttonCancel.Name);
			return names;
		}

		public virtual void LoadStrings()
		{
			TranslationManager.LoadStrings(this);
			buttonOK.Text = DiaText.OK;
			buttonCancel.Text = DiaText.CANCEL;
		}

		#endregion

		/// <summary>
		/// Adds control in a new row, behind a label named labelName unless that is null.
		/// </summary>
		protected T AddRow<T>(string labelName, string label, T control, int width = 250) where T : Control
		{
			if (labelName != null)
				Controls.Add(new Label { Name = labelName, Text = label, AutoSize = true, Location = new Point(12, _top + 3) });
			control.Location = new Point(_left, _top);
			control.Width = width;
			Controls.Add(control);
			_top += Math.Max(control.Height, 23) + 6;
			return control;
		}

		/// <summary>
		/// Adds OK and Cancel under the rows, sizes the form and loads its strings.
		/// </summary>
		protected void AddButtons(int width = 372)
		{
			buttonOK.Location = new Point(width - 188, _top + 8);
			buttonCancel.Location = new Point(width - 97, _top + 8);
			Controls.Add(buttonOK);
			Controls.Add(buttonCancel);
			ClientSize = new Size(width, _top + 47);
			LoadStrings();
		}

		/// <summary>
		/// Draws an item of an owner drawn list as its picture and name (both null for no item).
		/// </summary>
		protected static void DrawImageItem(DrawItemEventArgs e, Image image, string name)
		{
			e.DrawBackground();
			if (image != null)
				e.Graphics.DrawImage(image, e.Bounds.Left + 1, e.Bounds.Top + 1, e.Bounds.Height - 2, e.Bounds.Height - 2);
			if (name != null)
				TextRenderer.DrawText(e.Graphics, name, e.Font, new Point(e.Bounds.Left + e.Bounds.Height + 4, e.Bounds.Top + 2), e.ForeColor);
			e.DrawFocusRectangle();
		}

		protected void buttonOK_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.T && e.Modifiers == Keys.Alt)
				TranslationManager.Manager.Translate(this);
		}
	}
}
