/*
 * Edits a web icon's name and picture. The picture's raw bytes are kept in _imageBytes alongside
 * the preview built from them. Edit seeds both from the icon, and the load button replaces them
 * from a file. On OK the bytes, not the preview, are written back and the icon is flagged as
 * changed.
 */
using System;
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
	public class EditWebIconDlg : OkCancelDlg
	{
		private TextBox textBoxName;
		private PictureBox pictureBoxImage;
		private Button buttonLoadImage;
		/// <summary>
		/// Bytes of the picture currently shown; null or empty means there is none.
		/// </summary>
		private byte[] _imageBytes;

		public EditWebIconDlg()
			: base("Icon")
		{
			textBoxName = AddRow("labelName", "Name:", new TextBox { Name = "textBoxName" });
			textBoxName.TextChanged += new EventHandler(this.textBoxName_TextChanged);
			pictureBoxImage = AddRow(null, null, new PictureBox { Name = "pictureBoxImage", BorderStyle = BorderStyle.FixedSingle, Height = 48, SizeMode = PictureBoxSizeMode.Zoom }, 48);
			// Top + 11 centres the 27-pixel button on the 48-pixel picture row, since (48 - 27) /
			// 2 = 10.5.
			buttonLoadImage = new Button { Name = "buttonLoadImage", Location = new Point(170, pictureBoxImage.Top + 11), Size = new Size(110, 27), Text = "Load image..." };
			buttonLoadImage.Click += new EventHandler(this.buttonLoadImage_Click);
			Controls.Add(buttonLoadImage);
			buttonOK.Enabled = false;
			AddButtons();
		}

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
			// Null or empty bytes clear the preview; otherwise the bytes must decode as an image,
			// or Image.FromStream throws.
			pictureBoxImage.Image = imageBytes == null || imageBytes.Length == 0 ? null : Image.FromStream(new MemoryStream(imageBytes));
			// Re-evaluates OK, which needs both a name and a picture.
			textBoxName_TextChanged(this, EventArgs.Empty);
		}

		private void buttonLoadImage_Click(object sender, EventArgs e)
		{
			OpenFileDialog dialog = new OpenFileDialog();
			// The filter is a list of description|pattern pairs: images first, then all files.
			dialog.Filter = DiaText.AllImagesFilter + "|*.png;*.bmp;*.jpg|" + DiaText.AllFiles + "|*.*";
			if (dialog.ShowDialog(this) == DialogResult.OK)
			{
				try
				{
					// Errors while reading or decoding the file are shown in a message box instead
					// of escaping the click handler.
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
	}
}
