/*
 * Shows a modal dialog for picking persons from a folder tree read from an IDDatabase. Select
 * builds the whole tree before the dialog opens, stores the database in _database and, on OK,
 * returns the IDPerson objects tagged on the selected list rows. Selecting a folder checks the
 * logged-in user's rights and either fills the list or shows the warning panel. Load restores
 * layout, sort state and the last folder id from configuration, FormClosing writes them back, and
 * Shown reselects that folder, which fires AfterSelect.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using VallaFen.Core;
using VallaFen.Database;
using RALLARIO.Winform.Translations;
using System.Reflection;
using RALLARIO.Winform.Configuration;
using System.Collections.Specialized;
using RALLARIO.Winform.Utils;

namespace SelriVex.Dialogs
{
	public partial class SelectPersonDlg : Form, ITranslatable
	{
		/// <summary>
		/// Set only by Select, right after construction and before ShowDialog;
		/// treeViewFolders_AfterSelect uses it without a null check, so the dialog has to be opened
		/// through Select.
		/// </summary>
		private IDDatabase _database = null;

		public SelectPersonDlg(Form ownerForm)
		{
			InitializeComponent();
			this.Owner = ownerForm;
			// Runs after InitializeComponent so the translated texts replace the designer texts.
			LoadStrings();
			panelSearch.Visible = false;
		    panelSetting.Visible = false;
			panelInsufficientAccessRights.Visible = false;
			//Use the NaturalListComparer for sorting (creates correct order for strings that contain a numerical postfix)
			listViewUsers.ListViewItemSorter = new NaturalListComparer(0);
			// Default order is column 0 (last name) ascending; SelectPersonDlg_Load may replace
			// both from the saved configuration.
			listViewUsers.Sorting = SortOrder.Ascending;
		}

		/// <summary>
		/// Get the names of the translatable controls.
		/// </summary>
		/// <returns>Name key value collection</returns>
		public NameValueCollection GetNames()
		{
			NameValueCollection col = TranslationManager.GetNames(this);
			// OK, Cancel and Help are left out of the translatable names because LoadStrings
			// always sets their texts from DiaText.
			col.Remove(this.buttonOK.Name);
			col.Remove(this.buttonCancel.Name);
			col.Remove(this.buttonHelp.Name);
			return col;
		}

		/// <summary>
		/// Loads all strings from the ressources into the corresponding controls.
		/// </summary>
		public void LoadStrings()
		{
			TranslationManager.LoadStrings(this);
			this.buttonOK.Text = DiaText.OK;
			this.buttonCancel.Text = DiaText.CANCEL;
			this.buttonHelp.Text = DiaText.HELP;
		}

		/// <summary>
		/// Opens the Help file
		/// </summary>
		private void buttonHelp_Click(object sender, EventArgs e)
		{
			try
			{
				// Builds a file URL from the folder of the running assembly plus the guide's file
				// name; any failure to start it ends in the error box below.
				System.Diagnostics.Process.Start(@"file://"
												 + System.IO.Path.GetDirectoryName(
													   System.Reflection.Assembly.GetExecutingAssembly().Location)
												 + System.IO.Path.DirectorySeparatorChar
												 + DiaText.UsersGuideFileName);
			}
			catch
			{
				MessageBox.Show(DiaText.CannotOpenHelpFile, DiaText.ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Desingmode of the OK button of the main dialog
		/// </summary>
		private void buttonOK_KeyDown(object sender, KeyEventArgs e)
		{
			// Alt+T pressed while OK has focus opens the translation of this form.
			if (e.KeyCode == Keys.T && e.Modifiers == Keys.Alt)
			{
				TranslationManager.Manager.Translate(this);
			}
		}

		private void SelectPersonDlg_Load(object sender, EventArgs e)
		{
			var section = ConfigurationXml.GetSection(this, Name);
			ConfigurationXml.LoadConfiguration(this);
			ConfigurationXml.LoadConfiguration(this, splitContainer1);
			ConfigurationXml.LoadConfiguration(this, listViewUsers);
			((NaturalListComparer)listViewUsers.ListViewItemSorter).Column = (int)ConfigurationXml.GetValue(section, listViewUsers.Name + "_SortColumn", ((NaturalListComparer)listViewUsers.ListViewItemSorter).Column);
			listViewUsers.Sorting = (SortOrder)ConfigurationXml.GetValue(section, listViewUsers.Name + "_Sorting", listViewUsers.Sorting);
			// Kept in the field until Shown, when the tree exists and the folder can be
			// reselected.
			_lastSelectedFolderId = (int)ConfigurationXml.GetValue(section, "LastSelectedFolderId", _lastSelectedFolderId);
		}

		/// <summary>
		/// Zero means no folder was saved; SelectPersonDlg_Shown then selects the root node
		/// instead.
		/// </summary>
		int _lastSelectedFolderId = 0;
		private void SelectPersonDlg_FormClosing(object sender, FormClosingEventArgs e)
		{
			NameValueCollection section = new NameValueCollection();
			section = ConfigurationXml.AppendConfiguration(section, this);
			section = ConfigurationXml.AppendConfiguration(section, splitContainer1);
			section = ConfigurationXml.AppendConfiguration(section, listViewUsers);

			ConfigurationXml.SetValue(section, listViewUsers.Name + "_SortColumn", ((NaturalListComparer)listViewUsers.ListViewItemSorter).Column);
			ConfigurationXml.SetValue(section, listViewUsers.Name + "_Sorting", listViewUsers.Sorting);
			ConfigurationXml.SetValue(section, "LastSelectedFolderId", _lastSelectedFolderId);
			ConfigurationXml.SetSection(this, this.Name, section);
		}

		/// <summary>
		/// Creates recursiv the tree from the folder infos (one node, with multiple nodes sub nodes... >> with multiple...)
		/// </summary>
		/// <param name="node">root node of the sub tree</param>
		/// <param name="collection">collection with all folders</param>
		private static void CreateTreeNodes(TreeNode node, IDFolderCollection collection, IDDatabase database)
		{
			for (int ii = 0; ii < collection.Count; ii++)
			{
				// Parent is compared with the folder tagged on the current node, so the node's Tag
				// must be set before the call. Each call scans the whole collection, so n folders
				// cost about n × n comparisons.
				if (collection[ii].Parent == node.Tag as IDFolder)
				{
					TreeNode sub_node = node.Nodes.Add(collection[ii].ToString());

					try
					{
						// Image 0 marks folders the logged-in user may open and image 1 those it
						// may not.
						if (database.IsAuthorizedUser(database.LoggedInUser, collection[ii], collection))
						{
							sub_node.ImageIndex = 0;
						}
						else
						{
							sub_node.ImageIndex = 1;
						}
						sub_node.SelectedImageIndex = sub_node.ImageIndex;
						sub_node.Tag = collection[ii];
						//Call me recursive!
						CreateTreeNodes(sub_node, collection, database);
					}
					catch
					{
						// Rethrown so that the catch in Select reports the error and returns an
						// empty list.
						throw;
					}
				}
			}
		}

		/// <summary>
		/// Select multiple persons from the Database of the TFS400n
		/// </summary>
		/// <param name="ownerForm">owner form for the form</param>
		/// <param name="database">connection duo the TFS400n database</param>
		/// <returns></returns>
		public static List<IDPerson> Select(Form ownerForm, IDDatabase database)
		{
			List<IDPerson> tempResult = new List<IDPerson>();
			SelectPersonDlg dlg = new SelectPersonDlg(ownerForm);
			dlg._database = database;

			try
			{
				Cursor.Current = Cursors.WaitCursor;
				IDFolderCollection folders = new IDFolderCollection();
				database.LoadIDStromCollection(folders);
				//First folder is the root folder of the APS400
				TreeNode root_node = new TreeNode(folders[0].ToString());

				if (database.IsAuthorizedUser(database.LoggedInUser, folders[0], folders))
				{
					root_node.ImageIndex = 0;
				}
				else
				{
					root_node.ImageIndex = 1;
				}
				root_node.SelectedImageIndex = root_node.ImageIndex;
				root_node.Tag = folders[0];
				// The tree is built fully before it is added to the TreeView, so no AfterSelect
				// fires during construction.
				CreateTreeNodes(root_node, folders, database);

				dlg.treeViewFolders.Nodes.Add(root_node);
				dlg.treeViewFolders.ExpandAll();
				Cursor.Current = Cursors.Default;
			}
			catch (Exception ex)
			{
				Cursor.Current = Cursors.Default;

				MessageBox.Show(ex.Message, DiaText.ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
				// On a load failure the dialog is never shown and the caller gets an empty list.
				return tempResult;
			}

			// Only OK returns persons; Cancel or closing the window returns the empty list.
			if (dlg.ShowDialog() == DialogResult.OK)
			{
				foreach (ListViewItem currentItem in dlg.listViewUsers.SelectedItems)
				{
					tempResult.Add((IDPerson)currentItem.Tag);
				}
			}

			return tempResult;
		}

		private void treeViewFolders_AfterSelect(object sender, TreeViewEventArgs e)
		{
			// Cleared first so that a denied folder or a failed load leaves no rows from the
			// previous folder.
			listViewUsers.Items.Clear();
			TreeNode currentNode = treeViewFolders.SelectedNode;
			if (currentNode == null)
			{
				return;
			}
			IDFolder folder = (IDFolder)currentNode.Tag;
			_lastSelectedFolderId = folder.Id;

			// Reloaded on every selection so the rights check runs against the current folder
			// data.
			IDFolderCollection folderCollection = _database.LoadIDStromCollection();



			// The user needs both the person-operator role and access to this folder; failing
			// either shows the warning panel instead of rows.
			if (_database.LoggedInUser.IsPersonOperator() && _database.IsAuthorizedUser(_database.LoggedInUser, folder, folderCollection))
			{
				panelInsufficientAccessRights.Visible = false;
				listViewUsers.Items.Clear();
				try
				{
					Cursor.Current = Cursors.WaitCursor;
					IDPersonCollection people = _database.LoadIDPersonCollection(folder);
					// Rows are collected first and added with one AddRange rather than one
					// Items.Add per person.
					List<ListViewItem> itemsToAdd = new List<ListViewItem>();
					for (int ii = 0; ii < people.Count; ii++)
					{
						ListViewItem newItem = new ListViewItem(people[ii].Family);
						newItem.SubItems.Add(people[ii].Name);
						newItem.SubItems.Add(people[ii].Title);
						newItem.SubItems.Add(people[ii].PersonalNumber);
						newItem.SubItems.Add(people[ii].Workplace);
						newItem.SubItems.Add(people[ii].WorkFunction);
						newItem.SubItems.Add(people[ii].CardExp.ToLongDateString());
						newItem.Tag = people[ii];
						itemsToAdd.Add(newItem);
					}
					listViewUsers.Items.AddRange(itemsToAdd.ToArray());
				}
				catch (Exception ex)
				{
					MessageBox.Show(ex.Message, DiaText.ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
				finally
				{
					Cursor.Current = Cursors.Default;
				}
			}
			else
			{
				panelInsufficientAccessRights.Visible = true;
			}
		}

		private void buttonSearch_Click(object sender, EventArgs e)
		{
			panelSearch.Visible = !panelSearch.Visible;
		}

		private void buttonSetting_Click(object sender, EventArgs e)
		{
			panelSetting.Visible = !panelSetting.Visible;
		}

		private void listViewUsers_ColumnClick(object sender, ColumnClickEventArgs e)
		{
			if (listViewUsers.ListViewItemSorter == null)
			{
				// Only reached if the sorter has been cleared; the constructor always sets one.
				listViewUsers.ListViewItemSorter = new NaturalListComparer(e.Column);
				listViewUsers.Sort();
				return;
			}
			// Clicking the sorted column again flips the order; clicking another column keeps the
			// current order and sorts by the new column.
			if (((NaturalListComparer)listViewUsers.ListViewItemSorter).Column == e.Column)
			{
				if (listViewUsers.Sorting == SortOrder.Ascending) listViewUsers.Sorting = SortOrder.Descending;
				else listViewUsers.Sorting = SortOrder.Ascending;
			}
			else listViewUsers.ListViewItemSorter = new NaturalListComparer(e.Column);
			listViewUsers.Sort();
		}

		private void SelectFolder(TreeNodeCollection nodes, int id)
		{
			foreach (TreeNode node in nodes)
			{
				// Depth first: each node is checked before its children. return leaves only the
				// current level, so outer levels keep looping after a match.
				if (((IDFolder)node.Tag).Id == id)
				{
					treeViewFolders.SelectedNode = node;
					return;
				}

				SelectFolder(node.Nodes, id);
			}
		}

		private void SelectPersonDlg_Shown(object sender, EventArgs e)
		{
			if (_lastSelectedFolderId > 0)
			{
				// Setting SelectedNode fires treeViewFolders_AfterSelect, which fills the list. If
				// no node has the saved id, nothing is selected.
				SelectFolder(treeViewFolders.Nodes, _lastSelectedFolderId);
			}
			else if (treeViewFolders.Nodes.Count > 0)
			{
				treeViewFolders.SelectedNode = treeViewFolders.Nodes[0];
			}
		}
	}
}
