/*
 * Shows the folder tree from the database in a modal dialog and returns the folder the user picks.
 * The static Select loads all folders, builds one tree node per folder with the folder object in
 * its Tag, marks the start node and then shows the form. While the form is open, the OK button is
 * enabled only when the selected node's folder passes IsEnabled. On closing with OK, the
 * FormClosing handler copies that folder into _selectedFolder, which Select hands back to its
 * caller.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Drawing;
using System.Windows.Forms;

using VallaFen.Core;
using VallaFen.Database;
using VallaFen.Utils;

namespace VallaFen.Dialogs
{
    /// <summary>
    /// Picks one folder of the folder tree (IDStrom). Folders outside the enabled list are shown
    /// grey and cannot be chosen.
    /// </summary>
    public class SelectIDStromItemDlg : Form, ITranslatable
    {
        private TreeView treeViewFolders;
        private Button buttonOK;
        private Button buttonCancel;
        /// <summary>
        /// Null means every folder may be chosen. Select sets it before the tree is built, because
        /// IsEnabled reads it while the nodes are colored.
        /// </summary>
        private List<int> _enabledFolders;
        /// <summary>
        /// Filled only when the form closes with OK.
        /// </summary>
        private IDFolder _selectedFolder;

        public SelectIDStromItemDlg()
        {
            InitializeComponent();
            LoadStrings();
        }

        public NameValueCollection GetNames()
        {
            // The OK and Cancel names are taken out of the translatable list because LoadStrings
            // sets their captions from the shared DiaText table.
            NameValueCollection names = TranslationManager.GetNames(this);
            names.Remove(buttonOK.Name);
            names.Remove(buttonCancel.Name);
            return names;
        }

        public void LoadStrings()
        {
            TranslationManager.LoadStrings(this, this);
            // Set after the form-wide load, so the button captions always end up as the DiaText
            // values.
            buttonOK.Text = DiaText.Dictionary[DiaText.OK];
            buttonCancel.Text = DiaText.Dictionary[DiaText.STORNO];
        }

        /// <summary>
        /// Returns the folder chosen, or null on cancel.
        /// </summary>
        public static IDFolder Select(IDDatabase database, int currentFolderId)
        {
            IDFolder folder;
            // Passing null enables every folder; both a load error and a cancel give null here.
            Select(database, currentFolderId, null, out folder);
            return folder;
        }

        /// <summary>
        /// Opens at the folder currentFolderId (0: the root). A null enabledFolders enables every
        /// folder. Returns true when a folder was chosen.
        /// </summary>
        public static bool Select(IDDatabase database, int currentFolderId, List<int> enabledFolders, out IDFolder folder)
        {
            folder = null;
            IDFolderCollection folders;
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                folders = database.LoadIDStromCollection();
            }
            catch (Exception ex)
            {
                // On a load failure the error is shown and no dialog opens, so folder stays null.
                MessageBox.Show(ex.Message, DiaText.Dictionary[DiaText.ERROR], MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }

            using (SelectIDStromItemDlg dlg = new SelectIDStromItemDlg())
            {
                dlg._enabledFolders = enabledFolders;
                // Maps each folder object already placed to its node, so a child can find its
                // parent's node.
                Dictionary<IDFolder, TreeNode> nodes = new Dictionary<IDFolder, TreeNode>();
                // Parents come before their children in the collection.
                foreach (IDFolder item in folders)
                {
                    TreeNode node = new TreeNode(item.Name);
                    node.Tag = item;
                    if (!dlg.IsEnabled(item))
                    {
                        node.ForeColor = SystemColors.GrayText;
                    }
                    TreeNode parent;
                    // A folder whose parent is null, or not yet placed, becomes a top-level node.
                    if (item.Parent != null && nodes.TryGetValue(item.Parent, out parent))
                    {
                        parent.Nodes.Add(node);
                    }
                    else
                    {
                        dlg.treeViewFolders.Nodes.Add(node);
                    }
                    nodes[item] = node;
                    // A matching id selects that node. With id 0 only the first folder added is
                    // selected, because later ones find SelectedNode already set. Example: with
                    // folders 1 (a root) and 2 (a child of 1) and currentFolderId 2, node 1 goes
                    // to the top, node 2 goes under it and becomes the selection.
                    if (item.Id == currentFolderId || (currentFolderId == 0 && dlg.treeViewFolders.SelectedNode == null))
                    {
                        dlg.treeViewFolders.SelectedNode = node;
                    }
                }
                dlg.treeViewFolders.ExpandAll();
                // Sets the OK button for the start selection directly, whatever the AfterSelect
                // event did while the nodes were being added.
                dlg.treeViewFolders_AfterSelect(dlg, null);

                // OK is reached through buttonOK's DialogResult, the AcceptButton or a
                // double-click; in every case FormClosing has already stored the folder.
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    folder = dlg._selectedFolder;
                    return true;
                }
            }
            return false;
        }

        private bool IsEnabled(IDFolder folder)
        {
            return _enabledFolders == null || _enabledFolders.Contains(folder.Id);
        }

        private void treeViewFolders_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // A grey, disabled folder can be highlighted but not confirmed.
            buttonOK.Enabled = treeViewFolders.SelectedNode != null && IsEnabled((IDFolder)treeViewFolders.SelectedNode.Tag);
        }

        private void SelectIDStromItemDlg_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Read while the tree still holds the choice; hiding the form may move its selection.
            if (DialogResult == DialogResult.OK)
            {
                // SelectedNode is not null here, because OK is enabled only while a node is
                // selected.
                _selectedFolder = (IDFolder)treeViewFolders.SelectedNode.Tag;
            }
        }

        private void treeViewFolders_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            // A double-click confirms only where the OK button would; setting DialogResult closes
            // the modal form.
            if (buttonOK.Enabled)
            {
                DialogResult = DialogResult.OK;
            }
        }

        private void buttonOK_KeyDown(object sender, KeyEventArgs e)
        {
            // Alt+T, while the OK button has focus, opens translation of this form's texts if
            // translation is turned on.
            if (TranslationManager.Manager.TranslationEnabled && e.KeyCode == Keys.T && e.Modifiers == Keys.Alt)
            {
                TranslationManager.Manager.Translate(this);
            }
        }

        /// <summary>
        /// OK and Cancel carry DialogResult values, so clicking either closes the modal form.
        /// HideSelection is off so the chosen node stays highlighted while a button has focus.
        /// </summary>
        private void InitializeComponent()
        {
            this.treeViewFolders = new TreeView();
            this.buttonOK = new Button();
            this.buttonCancel = new Button();
            this.SuspendLayout();
            this.treeViewFolders.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.treeViewFolders.HideSelection = false;
            this.treeViewFolders.Location = new Point(12, 12);
            this.treeViewFolders.Name = "treeViewFolders";
            this.treeViewFolders.Size = new Size(310, 320);
            this.treeViewFolders.TabIndex = 0;
            this.treeViewFolders.AfterSelect += new TreeViewEventHandler(this.treeViewFolders_AfterSelect);
            this.treeViewFolders.NodeMouseDoubleClick += new TreeNodeMouseClickEventHandler(this.treeViewFolders_NodeMouseDoubleClick);
            this.buttonOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.buttonOK.DialogResult = DialogResult.OK;
            this.buttonOK.Location = new Point(146, 342);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new Size(85, 27);
            this.buttonOK.TabIndex = 1;
            this.buttonOK.KeyDown += new KeyEventHandler(this.buttonOK_KeyDown);
            this.buttonCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.buttonCancel.DialogResult = DialogResult.Cancel;
            this.buttonCancel.Location = new Point(237, 342);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new Size(85, 27);
            this.buttonCancel.TabIndex = 2;
            this.AcceptButton = this.buttonOK;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new Size(334, 381);
            this.Controls.Add(this.treeViewFolders);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.MinimizeBox = false;
            this.Name = "SelectIDStromItemDlg";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Select folder";
            this.FormClosing += new FormClosingEventHandler(this.SelectIDStromItemDlg_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
