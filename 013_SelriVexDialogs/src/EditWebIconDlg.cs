using System;
using System.Collections.Specialized;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using RALLARIO.Winform.Translations;
using VallaFen.Core;

namespace SelriVex.Dialogs
{
	/// <summary>
	/// Edits an icon of the web visualisation: its name and its picture, loaded from a file.
	/// </summary>
	public class EditWebIconDlg : Form, ITranslatable
	{
		private Label labelName;
		private TextBox textBoxName;
		private PictureBox pictureBoxImage;
		private Button buttonLoadImage;
		private Button buttonOK;
		private Button buttonCancel;
		private byte[] _imageBytes;

		public EditWebIconDlg()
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
		/// Edits icon in place and returns it, or returns null on cancel.
		/// </summary>
		public static DRIcon Edit(DRIcon icon)
		{
			using (EditWebIconDlg dlg = new EditWebIconDlg())
			{
				dlg.textBoxName.Text = icon.Name;
				dlg.SetImage(icon.ImageBytes);
				if (dlg.ShowDialog() != DialogResult.OK)
					return null;
				icon.Name = dlg.textBoxName.Text;
				icon.ImageBytes = dlg._imageBytes;
				icon.Changed = true;
				return icon;
			}
		}

		private void SetImage(byte[] imageBytes)
		{
			_imageBytes = imageBytes;
			pictureBoxImage.Image = imageBytes == null || imageBytes.Length == 0 ? null : Image.FromStream(new MemoryStream(imageBytes));
			textBoxName_TextChanged(this, EventArgs.Empty);
		}

		private void buttonLoadImage_Click(object sender, EventArgs e)
		{
			OpenFileDialog dialog = new OpenFileDialog();
			dialog.Filter = DiaText.AllImagesFilter + "|*.png;*.bmp;*.jpg|" + DiaText.AllFiles + "|*.*";
			if (dialog.ShowDialog(this) == DialogResult.OK)
			{
				try
				{
					SetImage(File.ReadAllBytes(dialog.FileName));
				}
				catch (Exception ex)
				{
					ExtendedMessageBox.Exception(ex, this);
				}
			}
		}

		private void textBoxName_TextChanged(object sender, EventArgs e)
		{
			buttonOK.Enabled = textBoxName.Text.Trim().Length > 0 && pictureBoxImage.Image != null;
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
			this.pictureBoxImage = new PictureBox();
			this.buttonLoadImage = new Button();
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
			this.pictureBoxImage.BorderStyle = BorderStyle.FixedSingle;
			this.pictureBoxImage.Location = new Point(110, 44);
			this.pictureBoxImage.Name = "pictureBoxImage";
			this.pictureBoxImage.Size = new Size(48, 48);
			this.pictureBoxImage.SizeMode = PictureBoxSizeMode.Zoom;
			this.buttonLoadImage.Location = new Point(170, 55);
			this.buttonLoadImage.Name = "buttonLoadImage";
			this.buttonLoadImage.Size = new Size(110, 27);
			this.buttonLoadImage.TabIndex = 1;
			this.buttonLoadImage.Text = "Load image...";
			this.buttonLoadImage.Click += new EventHandler(this.buttonLoadImage_Click);
			this.buttonOK.DialogResult = DialogResult.OK;
			this.buttonOK.Enabled = false;
			this.buttonOK.Location = new Point(184, 106);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new Size(85, 27);
			this.buttonOK.TabIndex = 2;
			this.buttonOK.KeyDown += new KeyEventHandler(this.buttonOK_KeyDown);
			this.buttonCancel.DialogResult = DialogResult.Cancel;
			this.buttonCancel.Location = new Point(275, 106);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new Size(85, 27);
			this.buttonCancel.TabIndex = 3;
			this.AcceptButton = this.buttonOK;
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new Size(372, 145);
			this.Controls.Add(this.labelName);
			this.Controls.Add(this.textBoxName);
			this.Controls.Add(this.pictureBoxImage);
			this.Controls.Add(this.buttonLoadImage);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.buttonCancel);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "EditWebIconDlg";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Icon";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
