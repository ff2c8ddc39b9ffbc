/*
 * Shows a modal dialog for editing four three-state user flags. Each flag is read and written
 * through a CheckState property, and its caption can be replaced through a write-only description
 * property. The constructor builds the controls first and then applies translated strings.
 * GetNames and LoadStrings connect the form to the translation manager. OK and Cancel close the
 * dialog through their DialogResult values, and Help opens a guide from the assembly's folder.
 */
using System.ComponentModel;
using System.Diagnostics;
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using RALLARIO.Winform.Translations;

namespace SelriVex.Dialogs
{
	public class EditUserFlagsDlg
	: Form
		, ITranslatable
	{
		public EditUserFlagsDlg()
		{
			// This call is required by the Windows Form Designer.
			InitializeComponent();

			// LoadStrings has to run after InitializeComponent, because it sets the Text of
			// controls that only exist once that call has created them.
			LoadStrings();
		}

		// Property declarations...
		//==================================================================
		public CheckState UserFlag01
		{
			// Every box has ThreeState set, so this getter can return Indeterminate as well as
			// Checked or Unchecked.
			get { return this.checkBoxUserFlag01.CheckState; }
			set { this.checkBoxUserFlag01.CheckState = value; }
		}
		public CheckState UserFlag02
		{
			get { return this.checkBoxUserFlag02.CheckState; }
			set { this.checkBoxUserFlag02.CheckState = value; }
		}
		public CheckState UserFlag03
		{
			get { return this.checkBoxUserFlag03.CheckState; }
			set { this.checkBoxUserFlag03.CheckState = value; }
		}
		public CheckState UserFlag04
		{
			get { return this.checkBoxUserFlag04.CheckState; }
			set { this.checkBoxUserFlag04.CheckState = value; }
		}

		/// <summary>
		/// These are write-only. A later LoadStrings call puts the default caption back.
		/// </summary>
		public string UserFlag01Description { set { this.checkBoxUserFlag01.Text = value; } }
		public string UserFlag02Description { set { this.checkBoxUserFlag02.Text = value; } }
		public string UserFlag03Description { set { this.checkBoxUserFlag03.Text = value; } }
		public string UserFlag04Description { set { this.checkBoxUserFlag04.Text = value; } }

		#region ITranslatable
		/// <summary>
		/// The buttons and check boxes are removed from the manager's list because LoadStrings sets
		/// their text itself, from DiaText and the rs fields.
		/// </summary>
		public System.Collections.Specialized.NameValueCollection GetNames()
		{
			System.Collections.Specialized.NameValueCollection names = TranslationManager.GetNames(this);
			names.Remove(this.buttonOK.Name);
			names.Remove(this.buttonCancel.Name);
			names.Remove(this.buttonHelp.Name);
			names.Remove(this.checkBoxUserFlag01.Name);
			names.Remove(this.checkBoxUserFlag02.Name);
			names.Remove(this.checkBoxUserFlag03.Name);
			names.Remove(this.checkBoxUserFlag04.Name);
			return names;
		}
		public void LoadStrings()
		{
			// The manager applies its strings first, so the explicit assignments below win for the
			// buttons and check boxes.
			TranslationManager.LoadStrings(this);

			this.buttonOK.Text = DiaText.OK;
			this.buttonCancel.Text = DiaText.CANCEL;
			this.buttonHelp.Text = DiaText.HELP;

			this.checkBoxUserFlag01.Text = EditUserFlagsDlg.rsUserFlag01;
			this.checkBoxUserFlag02.Text = EditUserFlagsDlg.rsUserFlag02;
			this.checkBoxUserFlag03.Text = EditUserFlagsDlg.rsUserFlag03;
			this.checkBoxUserFlag04.Text = EditUserFlagsDlg.rsUserFlag04;
		}
		/// <summary>
		/// These static captions are marked Translatable so a translation can replace them, and
		/// LoadStrings copies them onto the check boxes.
		/// </summary>
		[Translatable]
		private static string rsUserFlag01 = "User flag #1";
		[Translatable]
		private static string rsUserFlag02 = "User flag #2";
		[Translatable]
		private static string rsUserFlag03 = "User flag #3";
		[Translatable]
		private static string rsUserFlag04 = "User flag #4";
		#endregion ITranslatable

		#region Callbacks
		//==================================================================
		private void buttonHelp_Click(object sender, System.EventArgs e)
		{
			// The help file will only open if it is stored in the same directory
			// as the application. If it cannot be opened, MessageBox a message.
			try
			{
				string fileName = "file://" + Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + Path.DirectorySeparatorChar + DiaText.UsersGuideFileName;
				Process.Start(fileName);
			}
			catch
			{
				// The catch is bare, so any failure, whether in building the path or in starting
				// the process, shows this same error box.
				MessageBox.Show(DiaText.CannotOpenHelpFile, DiaText.ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// This only fires while OK has focus. Modifiers must equal Alt exactly, so Ctrl+Alt+T does
		/// not match.
		/// </summary>
		private void buttonOK_KeyDown(object sender, KeyEventArgs e)
		{
			// Translate
			if ((e.KeyCode == Keys.T) && (e.Modifiers == Keys.Alt))
			{
				TranslationManager.Manager.Translate(this);
			}
		}
		#endregion Callbacks

		#region Construction and Finalization
		//==================================================================
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Nothing in InitializeComponent assigns components, so it stays null here and only
			// the base dispose runs.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		//==================================================================
		/// <summary>
		/// Required method for Designer support.
		/// Do not modify the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EditUserFlagsDlg));
			this.buttonHelp = new System.Windows.Forms.Button();
			this.buttonOK = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.checkBoxUserFlag01 = new System.Windows.Forms.CheckBox();
			this.checkBoxUserFlag02 = new System.Windows.Forms.CheckBox();
			this.checkBoxUserFlag03 = new System.Windows.Forms.CheckBox();
			this.checkBoxUserFlag04 = new System.Windows.Forms.CheckBox();
			this.SuspendLayout();
			// 
			// buttonHelp
			// 
			this.buttonHelp.Location = new System.Drawing.Point(212, 129);
			this.buttonHelp.Name = "buttonHelp";
			this.buttonHelp.Size = new System.Drawing.Size(93, 34);
			this.buttonHelp.TabIndex = 6;
			this.buttonHelp.Text = "Help";
			this.buttonHelp.UseVisualStyleBackColor = true;
			this.buttonHelp.Click += new System.EventHandler(this.buttonHelp_Click);
			// 
			// buttonOK
			// 
			this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOK.Location = new System.Drawing.Point(12, 129);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(93, 34);
			this.buttonOK.TabIndex = 4;
			this.buttonOK.Text = "OK";
			this.buttonOK.UseVisualStyleBackColor = true;
			this.buttonOK.KeyDown += new System.Windows.Forms.KeyEventHandler(this.buttonOK_KeyDown);
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(112, 129);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(93, 34);
			this.buttonCancel.TabIndex = 5;
			this.buttonCancel.Text = "Cancel";
			this.buttonCancel.UseVisualStyleBackColor = true;
			// 
			// checkBoxUserFlag01
			// 
			this.checkBoxUserFlag01.AutoSize = true;
			this.checkBoxUserFlag01.Location = new System.Drawing.Point(13, 13);
			this.checkBoxUserFlag01.Name = "checkBoxUserFlag01";
			this.checkBoxUserFlag01.Size = new System.Drawing.Size(99, 21);
			this.checkBoxUserFlag01.TabIndex = 0;
			this.checkBoxUserFlag01.Text = "User flag #1";
			this.checkBoxUserFlag01.ThreeState = true;
			this.checkBoxUserFlag01.UseVisualStyleBackColor = true;
			// 
			// checkBoxUserFlag02
			// 
			this.checkBoxUserFlag02.AutoSize = true;
			this.checkBoxUserFlag02.Location = new System.Drawing.Point(12, 41);
			this.checkBoxUserFlag02.Name = "checkBoxUserFlag02";
			this.checkBoxUserFlag02.Size = new System.Drawing.Size(99, 21);
			this.checkBoxUserFlag02.TabIndex = 1;
			this.checkBoxUserFlag02.Text = "User flag #2";
			this.checkBoxUserFlag02.ThreeState = true;
			this.checkBoxUserFlag02.UseVisualStyleBackColor = true;
			// 
			// checkBoxUserFlag03
			// 
			this.checkBoxUserFlag03.AutoSize = true;
			this.checkBoxUserFlag03.Location = new System.Drawing.Point(12, 69);
			this.checkBoxUserFlag03.Name = "checkBoxUserFlag03";
			this.checkBoxUserFlag03.Size = new System.Drawing.Size(99, 21);
			this.checkBoxUserFlag03.TabIndex = 2;
			this.checkBoxUserFlag03.Text = "User flag #3";
			this.checkBoxUserFlag03.ThreeState = true;
			this.checkBoxUserFlag03.UseVisualStyleBackColor = true;
			// 
			// checkBoxUserFlag04
			// 
			this.checkBoxUserFlag04.AutoSize = true;
			this.checkBoxUserFlag04.Location = new System.Drawing.Point(12, 97);
			this.checkBoxUserFlag04.Name = "checkBoxUserFlag04";
			this.checkBoxUserFlag04.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.checkBoxUserFlag04.Size = new System.Drawing.Size(99, 21);
			this.checkBoxUserFlag04.TabIndex = 3;
			this.checkBoxUserFlag04.Text = "User flag #4";
			this.checkBoxUserFlag04.ThreeState = true;
			this.checkBoxUserFlag04.UseVisualStyleBackColor = true;
			// 
			// EditUserFlagsDlg
			// 
			this.AcceptButton = this.buttonOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(228)))), ((int)(((byte)(242)))));
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(317, 174);
			this.Controls.Add(this.checkBoxUserFlag04);
			this.Controls.Add(this.checkBoxUserFlag03);
			this.Controls.Add(this.checkBoxUserFlag02);
			this.Controls.Add(this.checkBoxUserFlag01);
			this.Controls.Add(this.buttonHelp);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.buttonCancel);
			this.Font = new System.Drawing.Font("Segoe UI", 9.75F);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "EditUserFlagsDlg";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "User flags";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
		#endregion Construction and Finalization

		#region Data Members - From design view
		//==================================================================
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// These fields are null until InitializeComponent assigns them.
		/// </summary>
		private System.Windows.Forms.Button buttonHelp;
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.CheckBox checkBoxUserFlag01;
		private System.Windows.Forms.CheckBox checkBoxUserFlag02;
		private System.Windows.Forms.CheckBox checkBoxUserFlag03;
		private System.Windows.Forms.CheckBox checkBoxUserFlag04;
		#endregion Data Members
	}
}
