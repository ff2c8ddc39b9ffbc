/*
 * Shows the controllers as a tree and lets the user pick one function, returned as an IDUserEvent.
 * The static Select builds every node before the form is created. O2000 controllers list their
 * user events, GT and GT400 controllers list relay, gate and siren modules, and a node matching
 * the passed-in event is preselected. AfterSelect enables OK only on event or module nodes, and
 * after OK the chosen node's Tag becomes the result. Layout is restored on Load and saved on
 * FormClosing through ConfigurationXml.
 */
using VallaFen.Core;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using RALLARIO.Winform.Configuration;
using RALLARIO.Winform.Translations;

namespace SelriVex.Dialogs
{
	public class SelectUserEventDialog : Form, ITranslatable
	{
		private IContainer components = null;
		private Button buttonHelp;
		private Button buttonOK;
		private Button buttonCancel;
		private Panel panelBottom;
		private Panel panelButtonsContainer;
		private TreeView treeViewUserEvents;
		private ImageList imageListUserEvents;

		#region Constructors

		public SelectUserEventDialog(Form owner)
		{
			InitializeComponent();
			Owner = owner;
			this.LoadStrings();
		}

		#endregion

		#region ITranslatable Members

		/// <summary>
		/// Removes the three buttons from the collected names because LoadStrings sets their
		/// captions from DiaText.
		/// </summary>
		public NameValueCollection GetNames()
		{
			NameValueCollection names = TranslationManager.GetNames(this);

			names.Remove(this.buttonOK.Name);
			names.Remove(this.buttonCancel.Name);
			names.Remove(this.buttonHelp.Name);

			return names;
		}

		public void LoadStrings()
		{
			TranslationManager.LoadStrings(this);

			buttonOK.Text = DiaText.OK;
			buttonCancel.Text = DiaText.CANCEL;
			buttonHelp.Text = DiaText.HELP;
		}

		#endregion
		#region Events

		private void buttonHelp_Click(object sender, EventArgs e)
		{
			try
			{
				// Points at the user guide next to the executing assembly; any failure to build or
				// open it shows an error box instead.
				string fileName = "file://" + Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + Path.DirectorySeparatorChar + DiaText.UsersGuideFileName;
				Process.Start(fileName);
			}
			catch
			{
				MessageBox.Show(DiaText.CannotOpenHelpFile, DiaText.ERROR, MessageBoxButtons.OK, MessageBoxIcon.Stop);
			}
		}

		private void buttonOK_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.T && e.Modifiers == Keys.Alt)
			{
				TranslationManager.Manager.Translate(this);
			}
		}

		private void SelectUserEventDialog_Load(object sender, EventArgs e)
		{
			ConfigurationXml.LoadConfiguration(this);
		}

		private void SelectUserEventDialog_FormClosing(object sender, FormClosingEventArgs e)
		{
			var config = new NameValueCollection();
			config = ConfigurationXml.AppendConfiguration(config, this);
			ConfigurationXml.SetSection(this, Name, config);
		}

		#endregion

		#region Static Methods

		/// <summary>
		/// Returns null when nothing is chosen, when the dialog is cancelled, or when building the
		/// tree throws; in that last case the message is shown and the dialog never opens.
		/// </summary>
		public static IDUserEvent Select(Form owner, IDControllerCollection controllers, IDUserEvent selectedFunction)
		{
			IDUserEvent selectedUserEvent = null;
			List<TreeNode> userEvents = new List<TreeNode>();
			TreeNode selectedNode = null;

			try
			{
				Cursor.Current = Cursors.WaitCursor;

				foreach (IDController controller in controllers)
				{
					// Every controller gets a root node with itself as Tag, even when its system
					// type adds no children.
					TreeNode parent = new TreeNode(controller.ComboBoxString);
					parent.Tag = controller;
					userEvents.Add(parent);

					if (controller.SystemType == SystemTypes.O2000)
					{
						foreach (IDUserEvent userEvent in controller.UserEvents)
						{
							TreeNode item = new TreeNode(userEvent.ComboBoxString);
							item.Tag = userEvent;

							bool selected = false;
							// A node matches when its controller's HWAddress equals
							// selectedFunction.HWController and the codes agree; a null
							// selectedFunction preselects nothing, and if several nodes match, the
							// last one wins.
							if (selectedFunction != null && selectedFunction.HWController == controller.HWAddress && selectedFunction.Code == userEvent.Code)
							{
								selected = true;
							}

							// Function nodes use image 1, while controller roots keep the tree's
							// default image 0.
							item.ImageIndex = 1;
							item.SelectedImageIndex = 1;
							parent.Nodes.Add(item);

							if (selected)
							{
								selectedNode = item;
							}
						}
					}
					else if (controller.SystemType == SystemTypes.GT || controller.SystemType == SystemTypes.GT400)
					{
						foreach (IDModuleDefinition module in controller.Modules)
						{
							// Only relay, gate and siren modules are offered, and for them the
							// module's HWAddress stands in for the event Code when matching.
							if ((module.Flags == IDModuleDefinition.IDModuleType.RelayModule) || (module.Flags == IDModuleDefinition.IDModuleType.GateModule) || (module.Flags == IDModuleDefinition.IDModuleType.Siren))
							{
								TreeNode item = new TreeNode(string.Format(IDUserEvent.GetUserEventFormatString(controller.SystemType), module.ComboBoxString));
								item.Tag = module;

								bool selected = false;
								if (selectedFunction != null && selectedFunction.HWController == controller.HWAddress && selectedFunction.Code == module.HWAddress)
								{
									selected = true;
								}

								item.ImageIndex = 1;
								item.SelectedImageIndex = 1;
								parent.Nodes.Add(item);

								if (selected)
								{
									selectedNode = item;
								}
							}
						}
					}
				}

				Cursor.Current = Cursors.Default;
			}
			catch (Exception ex)
			{
				// The wait cursor is reset on the error path as well as after the loop.
				Cursor.Current = Cursors.Default;
				MessageBox.Show(ex.Message, DiaText.ERROR, MessageBoxButtons.OK, MessageBoxIcon.Stop);
				return selectedUserEvent;
			}

			SelectUserEventDialog dialog = new SelectUserEventDialog(owner);
			dialog.treeViewUserEvents.Nodes.AddRange(userEvents.ToArray());

			if (selectedNode != null)
			{
				dialog.treeViewUserEvents.SelectedNode = selectedNode;
			}

			if (dialog.ShowDialog() == DialogResult.OK)
			{
				if (dialog.treeViewUserEvents.SelectedNode != null)
				{
					// A module node yields a new IDUserEvent from the module's HWController and
					// HWAddress with string.Empty. For example, controller 3 and address 7 give
					// IDUserEvent(3, 7, ""). An event node is returned as it is.
					if (dialog.treeViewUserEvents.SelectedNode.Tag is IDModuleDefinition)
					{
						IDModuleDefinition module = dialog.treeViewUserEvents.SelectedNode.Tag as IDModuleDefinition;
						selectedUserEvent = new IDUserEvent(module.HWController, module.HWAddress, string.Empty);
					}
					else if (dialog.treeViewUserEvents.SelectedNode.Tag is IDUserEvent)
					{
						selectedUserEvent = dialog.treeViewUserEvents.SelectedNode.Tag as IDUserEvent;
					}
				}
			}

			return selectedUserEvent;
		}

		#endregion

		private void treeViewUserEvents_AfterSelect(object sender, TreeViewEventArgs e)
		{
			// Controller roots hold an IDController, so selecting one, or having no selection,
			// keeps OK disabled, matching its disabled state from the designer.
			if (treeViewUserEvents.SelectedNode != null)
			{
				if (treeViewUserEvents.SelectedNode.Tag is IDUserEvent || treeViewUserEvents.SelectedNode.Tag is IDModuleDefinition)
				{
					buttonOK.Enabled = true;
				}
				else
				{
					buttonOK.Enabled = false;
				}
			}
			else
			{
				buttonOK.Enabled = false;
			}
		}		

		private void SelectUserEventDialog_Shown(object sender, EventArgs e)
		{
			// Gives the tree keyboard focus once the form is visible.
			treeViewUserEvents.Focus();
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
			this.components = new Container();
			ComponentResourceManager resources = new ComponentResourceManager(typeof(SelectUserEventDialog));
			this.buttonHelp = new Button();
			this.buttonOK = new Button();
			this.buttonCancel = new Button();
			this.panelBottom = new Panel();
			this.panelButtonsContainer = new Panel();
			this.treeViewUserEvents = new TreeView();
			this.imageListUserEvents = new ImageList(this.components);
			this.panelBottom.SuspendLayout();
			this.panelButtonsContainer.SuspendLayout();
			this.SuspendLayout();
			// 
			// buttonHelp
			// 
			this.buttonHelp.Location = new Point(200, 8);
			this.buttonHelp.Name = "buttonHelp";
			this.buttonHelp.Size = new Size(93, 34);
			this.buttonHelp.TabIndex = 7;
			this.buttonHelp.Text = "Help";
			this.buttonHelp.UseVisualStyleBackColor = true;
			this.buttonHelp.Click += new EventHandler(this.buttonHelp_Click);
			// 
			// buttonOK
			// 
			this.buttonOK.DialogResult = DialogResult.OK;
			this.buttonOK.Enabled = false;
			this.buttonOK.Location = new Point(0, 8);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new Size(93, 34);
			this.buttonOK.TabIndex = 5;
			this.buttonOK.Text = "OK";
			this.buttonOK.UseVisualStyleBackColor = true;
			this.buttonOK.KeyDown += new KeyEventHandler(this.buttonOK_KeyDown);
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = DialogResult.Cancel;
			this.buttonCancel.Location = new Point(100, 8);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new Size(93, 34);
			this.buttonCancel.TabIndex = 6;
			this.buttonCancel.Text = "Cancel";
			this.buttonCancel.UseVisualStyleBackColor = true;
			// 
			// panelBottom
			// 
			this.panelBottom.Controls.Add(this.panelButtonsContainer);
			this.panelBottom.Dock = DockStyle.Bottom;
			this.panelBottom.Location = new Point(8, 303);
			this.panelBottom.Name = "panelBottom";
			this.panelBottom.Size = new Size(582, 42);
			this.panelBottom.TabIndex = 8;
			// 
			// panelButtonsContainer
			// 
			this.panelButtonsContainer.Controls.Add(this.buttonOK);
			this.panelButtonsContainer.Controls.Add(this.buttonHelp);
			this.panelButtonsContainer.Controls.Add(this.buttonCancel);
			this.panelButtonsContainer.Dock = DockStyle.Right;
			this.panelButtonsContainer.Location = new Point(289, 0);
			this.panelButtonsContainer.Name = "panelButtonsContainer";
			this.panelButtonsContainer.Size = new Size(293, 42);
			this.panelButtonsContainer.TabIndex = 0;
			// 
			// treeViewUserEvents
			// 
			this.treeViewUserEvents.Dock = DockStyle.Fill;
			this.treeViewUserEvents.ImageIndex = 0;
			this.treeViewUserEvents.ImageList = this.imageListUserEvents;
			this.treeViewUserEvents.Location = new Point(8, 8);
			this.treeViewUserEvents.Name = "treeViewUserEvents";
			this.treeViewUserEvents.SelectedImageIndex = 0;
			this.treeViewUserEvents.Size = new Size(582, 295);
			this.treeViewUserEvents.TabIndex = 9;
			this.treeViewUserEvents.AfterSelect += new TreeViewEventHandler(this.treeViewUserEvents_AfterSelect);
			// 
			// imageListUserEvents
			// 
			this.imageListUserEvents.ImageStream = (ImageListStreamer)resources.GetObject("imageListUserEvents.ImageStream");
			this.imageListUserEvents.TransparentColor = Color.Transparent;
			this.imageListUserEvents.Images.SetKeyName(0, "Controller_16.png");
			this.imageListUserEvents.Images.SetKeyName(1, "GT_Play_16.png");
			this.imageListUserEvents.Images.SetKeyName(2, "GT_Play_16_Selected.png");
			// 
			// SelectUserEventDialog
			// 
			this.AcceptButton = this.buttonOK;
			this.AutoScaleDimensions = new SizeF(96F, 96F);
			this.AutoScaleMode = AutoScaleMode.Dpi;
			this.BackColor = Color.FromArgb(215, 228, 242);
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new Size(598, 353);
			this.Controls.Add(this.treeViewUserEvents);
			this.Controls.Add(this.panelBottom);
			this.Font = new Font("Segoe UI", 9.75F);
			this.Icon = (Icon)resources.GetObject("$this.Icon");
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SelectUserEventDialog";
			this.Padding = new Padding(8);
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Functions";
			this.FormClosing += new FormClosingEventHandler(this.SelectUserEventDialog_FormClosing);
			this.Load += new EventHandler(this.SelectUserEventDialog_Load);
			this.Shown += new EventHandler(this.SelectUserEventDialog_Shown);
			this.panelBottom.ResumeLayout(false);
			this.panelButtonsContainer.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion
	}
}
