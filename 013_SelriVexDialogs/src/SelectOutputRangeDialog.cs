using System;
using System.Collections.Specialized;
using System.Drawing;
using System.Windows.Forms;
using RALLARIO.Winform.Translations;

namespace SelriVex.Dialogs
{
	/// <summary>
	/// Asks which rows go to a file or printer: all rows shown, the selected rows, or the whole
	/// filtered result (done by the caller's export).
	/// </summary>
	public class SelectOutputRangeDialog : Form, ITranslatable
	{
		public enum Results
		{
			cancel,
			all,
			selected,
			done
		}

		[Translatable] private static string rsAll = "All rows shown";
		[Translatable] private static string rsSelected = "Selected rows";
		[Translatable] private static string rsDone = "Whole filtered data";

		private RadioButton radioButtonAll;
		private RadioButton radioButtonSelected;
		private RadioButton radioButtonDone;
		private Button buttonOK;
		private Button buttonCancel;

		public SelectOutputRangeDialog()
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
			radioButtonAll.Text = rsAll;
			radioButtonSelected.Text = rsSelected;
			radioButtonDone.Text = rsDone;
			buttonOK.Text = DiaText.OK;
			buttonCancel.Text = DiaText.CANCEL;
		}

		#endregion

		#region Static Methods

		public static Results ShowDialog(Results last)
		{
			return ShowDialog(last, true);
		}

		/// <summary>
		/// Offers the whole filtered data only when enableDone is set. The last choice is preset
		/// where it is offered; cancel returns Results.cancel.
		/// </summary>
		public static Results ShowDialog(Results last, bool enableDone)
		{
			using (SelectOutputRangeDialog dlg = new SelectOutputRangeDialog())
			{
				dlg.radioButtonDone.Enabled = enableDone;
				dlg.radioButtonSelected.Checked = last == Results.selected;
				dlg.radioButtonDone.Checked = last == Results.done && enableDone;
				dlg.radioButtonAll.Checked = !dlg.radioButtonSelected.Checked && !dlg.radioButtonDone.Checked;
				if (dlg.ShowDialog() != DialogResult.OK)
					return Results.cancel;
				if (dlg.radioButtonSelected.Checked)
					return Results.selected;
				return dlg.radioButtonDone.Checked ? Results.done : Results.all;
			}
		}

		#endregion

		private void InitializeComponent()
		{
			this.radioButtonAll = new RadioButton();
			this.radioButtonSelected = new RadioButton();
			this.radioButtonDone = new RadioButton();
			this.buttonOK = new Button();
			this.buttonCancel = new Button();
			this.SuspendLayout();
			this.radioButtonAll.AutoSize = true;
			this.radioButtonAll.Location = new Point(16, 14);
			this.radioButtonAll.Name = "radioButtonAll";
			this.radioButtonAll.TabIndex = 0;
			this.radioButtonSelected.AutoSize = true;
			this.radioButtonSelected.Location = new Point(16, 40);
			this.radioButtonSelected.Name = "radioButtonSelected";
			this.radioButtonSelected.TabIndex = 1;
			this.radioButtonDone.AutoSize = true;
			this.radioButtonDone.Location = new Point(16, 66);
			this.radioButtonDone.Name = "radioButtonDone";
			this.radioButtonDone.TabIndex = 2;
			this.buttonOK.DialogResult = DialogResult.OK;
			this.buttonOK.Location = new Point(92, 100);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new Size(85, 27);
			this.buttonOK.TabIndex = 3;
			this.buttonCancel.DialogResult = DialogResult.Cancel;
			this.buttonCancel.Location = new Point(183, 100);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new Size(85, 27);
			this.buttonCancel.TabIndex = 4;
			this.AcceptButton = this.buttonOK;
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new Size(280, 139);
			this.Controls.Add(this.radioButtonAll);
			this.Controls.Add(this.radioButtonSelected);
			this.Controls.Add(this.radioButtonDone);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.buttonCancel);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SelectOutputRangeDialog";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Output range";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
