/*
 * Shows a given text modally in a multiline, non-wrapping text box with both scroll bars and a
 * Consolas font. The static Show creates the form, fills it and blocks until it closes. The window
 * layout is restored on Load and saved on FormClosing through ConfigurationXml.
 */
using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using RALLARIO.Winform.Configuration;
using RALLARIO.Winform.Translations;

namespace SelriVex.Dialogs
{
	public class TextFileViewer : Form, ITranslatable
	{
		private IContainer components = null;
		private TextBox textBoxText;

		public TextFileViewer(Form ownerForm)
		{
			Owner = ownerForm;
			InitializeComponent();
			this.LoadStrings();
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
		#region Events
		
		private void TextFileViewer_Load(object sender, EventArgs e)
		{
			ConfigurationXml.LoadConfiguration(this);
		}

		private void TextFileViewer_FormClosing(object sender, FormClosingEventArgs e)
		{
			var config = new NameValueCollection();
			config = ConfigurationXml.AppendConfiguration(config, this);
			ConfigurationXml.SetSection(this, Name, config);
		}

		#endregion

		#region Static Methods

		public static void Show(Form owner, string text)
		{
			TextFileViewer viewer = new TextFileViewer(owner);
			// Set before ShowDialog so the text is present when the form first appears.
			viewer.textBoxText.Text = text;
			viewer.ShowDialog();
		}

		#endregion

		private void textBoxText_KeyDown(object sender, KeyEventArgs e)
		{
			// Alt+T inside the text box passes this form to TranslationManager.Manager.Translate.
			if (e.KeyCode == Keys.T && e.Modifiers == Keys.Alt)
			{
				TranslationManager.Manager.Translate(this);
			}
		}

		#region Designer

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(TextFileViewer));
			this.textBoxText = new TextBox();
			this.SuspendLayout();
			// 
			// textBoxText
			// 
			this.textBoxText.Dock = DockStyle.Fill;
			this.textBoxText.Font = new Font("Consolas", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(238)));
			this.textBoxText.HideSelection = false;
			this.textBoxText.Location = new Point(8, 8);
			this.textBoxText.Multiline = true;
			this.textBoxText.Name = "textBoxText";
			this.textBoxText.ScrollBars = ScrollBars.Both;
			this.textBoxText.Size = new Size(268, 246);
			this.textBoxText.TabIndex = 0;
			this.textBoxText.WordWrap = false;
			this.textBoxText.KeyDown += new KeyEventHandler(this.textBoxText_KeyDown);
			// 
			// TextFileViewer
			// 
			this.AutoScaleDimensions = new SizeF(96F, 96F);
			this.AutoScaleMode = AutoScaleMode.Dpi;
			this.BackColor = Color.FromArgb(215, 228, 242);
			this.ClientSize = new Size(284, 262);
			this.Controls.Add(this.textBoxText);
			this.Icon = (Icon)resources.GetObject("$this.Icon");
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "TextFileViewer";
			this.Padding = new Padding(8);
			this.Text = "TextFileViewer";
			this.FormClosing += new FormClosingEventHandler(this.TextFileViewer_FormClosing);
			this.Load += new EventHandler(this.TextFileViewer_Load);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion
	}
}
