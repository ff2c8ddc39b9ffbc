/*
 * Lets the user pick one or more schedules from a two-column list and returns the chosen
 * IDTimePlan objects. The static Select fills the list, with each row's Tag holding its plan. It
 * then shows the form modally and collects the selected tags after OK. Load restores the saved
 * layout and sort column through ConfigurationXml and installs the ListViewItemComparer that
 * column clicks change. FormClosed writes that comparer's column back, so it depends on Load
 * having installed it.
 */
using VallaFen.Core;
using ListViewItemComparer = VallaFen.Utils.ListViewItemComparer;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using RALLARIO.Winform.Configuration;
using RALLARIO.Winform.Translations;

namespace SelriVex.Dialogs
{
	public class SelectScheduleDialog : Form, ITranslatable
	{
		private IContainer components = null;
		private Button buttonHelp;
		private Button buttonOK;
		private Button buttonCancel;
		private Panel panelButtonsBottom;
		private Panel panel1;
		private ListView listViewSchedules;
		private ColumnHeader columnHeaderShceduleNumber;
		private ColumnHeader columnHeaderScheduleName;
		private ImageList imageListSchedules;

		// Constructor
		public SelectScheduleDialog(Form owner)
		{
			InitializeComponent();
			Owner = owner;
			// LoadStrings must run after InitializeComponent because it writes captions into the
			// buttons that InitializeComponent creates.
			this.LoadStrings();
		}

		#region ITranslatable Members

		/// <summary>
		/// Returns the names TranslationManager collects for this form without the three buttons,
		/// whose captions LoadStrings takes from DiaText instead.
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

		private void SelectScheduleDialog_Load(object sender, EventArgs e)
		{
			NameValueCollection o2000Configuration = ConfigurationXml.GetSection(this, Name);
			ConfigurationXml.LoadConfiguration(this);
			ConfigurationXml.LoadConfiguration(this, this.listViewSchedules);

			// The saved sort column defaults to 0 when absent; an index past the two defined
			// columns, for example a stored 5, falls back to column 0.
			int sortColumnIndex = (int)ConfigurationXml.GetValue(o2000Configuration, 
				string.Format("{0}_SortColumn", this.listViewSchedules.Name), 0);

			if (sortColumnIndex >= this.listViewSchedules.Columns.Count)
			{
				sortColumnIndex = 0;
			}

			// The column-click handler and FormClosed both cast ListViewItemSorter to
			// ListViewItemComparer, so it is installed here. Only the column is persisted, so the
			// list always opens ascending.
			this.listViewSchedules.ListViewItemSorter = new ListViewItemComparer(sortColumnIndex);
			this.listViewSchedules.Sorting = SortOrder.Ascending;
			this.listViewSchedules.Sort();
			this.listViewSchedules.SetSortIcon(sortColumnIndex, SortOrder.Ascending);
		}

		private void SelectScheduleDialog_FormClosed(object sender, FormClosedEventArgs e)
		{
			var config = new NameValueCollection();
			config = ConfigurationXml.AppendConfiguration(config, this);
			config = ConfigurationXml.AppendConfiguration(config, this.listViewSchedules);
			// Stored under the same "<list name>_SortColumn" key that Load reads; the sort
			// direction is not saved.
			ConfigurationXml.SetValue(config, string.Format("{0}_SortColumn", this.listViewSchedules.Name), (((ListViewItemComparer)this.listViewSchedules.ListViewItemSorter)).Column);
			ConfigurationXml.SetSection(this, Name, config);
		}		

		#endregion

		#region Static Methods

		/// <summary>
		/// Returns the plans behind the rows selected when OK closes the dialog, or an empty list
		/// otherwise.
		/// </summary>
		public static List<IDTimePlan> Select(List<IDTimePlan> schedules, bool multiSelect, Form owner)
		{
			List<IDTimePlan> plans = new List<IDTimePlan>();

			SelectScheduleDialog dialog = new SelectScheduleDialog(owner);
			dialog.listViewSchedules.MultiSelect = multiSelect;

			List<ListViewItem> items = new List<ListViewItem>();
			foreach (IDTimePlan plan in schedules)
			{
				ListViewItem item = new ListViewItem(plan.Number.ToString());
				item.SubItems.Add(plan.Text);
				item.Tag = plan;
				items.Add(item);
				// A bool in plan.Tag picks the icon: true gives image 0 and false gives image 1;
				// any other Tag leaves the row without an image.
				if (plan.Tag is bool)
				{
					item.ImageIndex = ((bool)plan.Tag)?(0):(1);
				}
			}

			dialog.listViewSchedules.Items.AddRange(items.ToArray());

			if (dialog.ShowDialog() == DialogResult.OK)
			{
				foreach (ListViewItem item in dialog.listViewSchedules.SelectedItems)
				{
					plans.Add((IDTimePlan)item.Tag);
				}
			}

			return plans;
		}

		#endregion

		#region Private Methods

		private void listViewSchedules_ColumnClick(object sender, ColumnClickEventArgs e)
		{
			ListViewItemComparer comparer = (ListViewItemComparer)listViewSchedules.ListViewItemSorter;

			// Clicking the current sort column flips the direction; clicking another column keeps
			// the direction. Example: ascending on column 0, click 0 gives descending, then click
			// 1 gives descending by column 1.
			if (e.Column == comparer.Column)
			{
				if (listViewSchedules.Sorting == SortOrder.Ascending)
				{
					listViewSchedules.Sorting = SortOrder.Descending;
				}
				else
				{
					listViewSchedules.Sorting = SortOrder.Ascending;
				}
			}
			else
			{
				comparer.Column = e.Column;
			}

			// The comparer decides the order, so its Ascending flag is synced from Sorting before
			// sorting.
			comparer.Ascending = listViewSchedules.Sorting == SortOrder.Ascending;
			listViewSchedules.Sort();
			listViewSchedules.SetSortIcon(comparer.Column, listViewSchedules.Sorting);

			// Scrolls the first selected row to the top after the resort has moved it.
			if (listViewSchedules.SelectedItems.Count > 0)
			{
				listViewSchedules.TopItem = listViewSchedules.SelectedItems[0];
			}
		}

		private void listViewSchedules_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.A && e.Modifiers == Keys.Control)
			{
				foreach (ListViewItem item in this.listViewSchedules.Items)
				{
					item.Selected = true;
				}
			}
		}
	    #endregion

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
			ComponentResourceManager resources = new ComponentResourceManager(typeof(SelectScheduleDialog));
			this.buttonHelp = new Button();
			this.buttonOK = new Button();
			this.buttonCancel = new Button();
			this.panelButtonsBottom = new Panel();
			this.panel1 = new Panel();
			this.listViewSchedules = new ListView();
			this.columnHeaderShceduleNumber = new ColumnHeader();
			this.columnHeaderScheduleName = new ColumnHeader();
			this.imageListSchedules = new ImageList();
			this.panelButtonsBottom.SuspendLayout();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// buttonHelp
			// 
			this.buttonHelp.Location = new Point(192, 0);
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
			this.buttonOK.Location = new Point(0, 0);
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
			this.buttonCancel.Location = new Point(96, 0);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new Size(93, 34);
			this.buttonCancel.TabIndex = 6;
			this.buttonCancel.Text = "Cancel";
			this.buttonCancel.UseVisualStyleBackColor = true;
			// 
			// panelButtonsBottom
			// 
			this.panelButtonsBottom.Controls.Add(this.panel1);
			this.panelButtonsBottom.Dock = DockStyle.Bottom;
			this.panelButtonsBottom.Location = new Point(8, 252);
			this.panelButtonsBottom.Name = "panelButtonsBottom";
			this.panelButtonsBottom.Padding = new Padding(0, 8, 0, 0);
			this.panelButtonsBottom.Size = new Size(308, 42);
			this.panelButtonsBottom.TabIndex = 8;
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.buttonOK);
			this.panel1.Controls.Add(this.buttonHelp);
			this.panel1.Controls.Add(this.buttonCancel);
			this.panel1.Dock = DockStyle.Right;
			this.panel1.Location = new Point(22, 8);
			this.panel1.Name = "panel1";
			this.panel1.Size = new Size(286, 34);
			this.panel1.TabIndex = 0;
			// 
			// listViewSchedules
			// 
			this.listViewSchedules.BorderStyle = BorderStyle.None;
			this.listViewSchedules.Columns.AddRange(new ColumnHeader[] {
				this.columnHeaderShceduleNumber,
				this.columnHeaderScheduleName});
			this.listViewSchedules.Dock = DockStyle.Fill;
			this.listViewSchedules.FullRowSelect = true;
			this.listViewSchedules.HideSelection = false;
			this.listViewSchedules.Location = new Point(8, 8);
			this.listViewSchedules.Margin = new Padding(3, 4, 3, 4);
			this.listViewSchedules.Name = "listViewSchedules";
			this.listViewSchedules.Size = new Size(308, 244);
			this.listViewSchedules.SmallImageList = this.imageListSchedules;
			this.listViewSchedules.TabIndex = 9;
			this.listViewSchedules.UseCompatibleStateImageBehavior = false;
			this.listViewSchedules.View = View.Details;
			this.listViewSchedules.ColumnClick += new ColumnClickEventHandler(this.listViewSchedules_ColumnClick);
			this.listViewSchedules.KeyDown += new KeyEventHandler(this.listViewSchedules_KeyDown);
			// 
			// columnHeaderShceduleNumber
			// 
			this.columnHeaderShceduleNumber.Text = "Číslo";
			this.columnHeaderShceduleNumber.Width = 95;
			// 
			// columnHeaderScheduleName
			// 
			this.columnHeaderScheduleName.Text = "Název";
			this.columnHeaderScheduleName.Width = 246;
			// 
			// imageListSchedules
			// 
			this.imageListSchedules.ImageStream = (ImageListStreamer)resources.GetObject("imageListSchedules.ImageStream");
			this.imageListSchedules.TransparentColor = Color.Transparent;
			this.imageListSchedules.Images.SetKeyName(0, "GT_Accept_16.png");
			this.imageListSchedules.Images.SetKeyName(1, "GT_Accept_16_Gray.png");
			// 
			// SelectScheduleDialog
			// 
			this.AcceptButton = this.buttonOK;
			this.AutoScaleDimensions = new SizeF(7F, 17F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.BackColor = Color.FromArgb(215, 228, 242);
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new Size(324, 302);
			this.Controls.Add(this.listViewSchedules);
			this.Controls.Add(this.panelButtonsBottom);
			this.Font = new Font("Segoe UI", 9.75F);
			this.Icon = (Icon)resources.GetObject("$this.Icon");
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SelectScheduleDialog";
			this.Padding = new Padding(8);
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Select time zone";
			this.FormClosed += new FormClosedEventHandler(this.SelectScheduleDialog_FormClosed);
			this.Load += new EventHandler(this.SelectScheduleDialog_Load);
			this.panelButtonsBottom.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion
	}
}
