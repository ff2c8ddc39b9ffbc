/*
 * Shows display-resource families and their resources as a two-level tree, lets the user add,
 * edit, delete and reorder them, and writes the result back to the database when the dialog closes
 * with OK. The static Edit method loads controllers, statuses and families, builds the tree and
 * shows the dialog modally. On OK it walks the tree to save changed items and delete loaded items
 * that no longer appear. Each node's Tag holds its DRResourceFamily or DRResource, so the tree is
 * the working state. Edits and moves replace nodes with new nodes built from clones. AfterSelect
 * keeps the toolbar buttons enabled to match the selected node's position.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using VallaFen.Core;
using VallaFen.Database;
using SelriVex.Dialogs.Properties;
using RALLARIO.Winform.Translations;

namespace SelriVex.Dialogs {
    public partial class EditWebVisualizationSettingDlg : Form, ITranslatable {
        /// <summary>
        /// Set only by Edit; passed on to the resource editor dialog together with _controllers and
        /// _statuses.
        /// </summary>
        private IDDatabase _database;
        /// <summary>
        /// The order of images added in the constructor fixes the indices PopulateTreeNode uses: 0
        /// family folder, 1 default resource, 2 input, 3 output, 4 register, 5 timer/counter, 6
        /// user event.
        /// </summary>
        private ImageList _imageList;
        /// <summary>
        /// Used to build default user-event names in PopulateUserEventNames and passed to the
        /// resource editor.
        /// </summary>
        private IDControllerCollection _controllers;
        private List<DRStatus> _statuses;

        /// <summary>
        /// Confirmation text DeleteItem shows before removing a resource node; marked for the
        /// translation system.
        /// </summary>
        [Translatable]
        static private string rsDeleteResource = "Do you really want to delete selected resource?";

        /// <summary>
        /// Confirmation text for removing a family node, which also removes every resource node
        /// under it.
        /// </summary>
        [Translatable]
        static private string rsDeleteResourceFamily = "Do you really want to delete selected resource family and all assigned resources?";

        /// <summary>Gets/Sets the bottom taskbar item caption.</summary>
        public string Caption {
            // Caption maps directly onto the form's Text.
            get { return Text; }
            set { Text = value; }
        }

        /// <summary>Constructor.</summary>
        public EditWebVisualizationSettingDlg() {
            // Must run before LoadStrings, which writes to the OK, Cancel and Help buttons that
            // InitializeComponent creates.
            InitializeComponent();
            LoadStrings();
            // crete and image list for each type of resurces
            _imageList = new ImageList();
            // The order of these Add calls defines the ImageIndex values used when nodes are
            // built.
            _imageList.Images.Add(Resources.Folder_24);
            _imageList.Images.Add(Resources.Cogwheel_24);
            _imageList.Images.Add(Resources.input);
            _imageList.Images.Add(Resources.output);
            _imageList.Images.Add(Resources.register14);
            _imageList.Images.Add(Resources.timer_14);
            _imageList.Images.Add(Resources.warning_14);
            _imageList.ImageSize = new Size(14, 14);
            treeViewVisualizationSetting.ImageList = _imageList;
            treeViewVisualizationSetting.ItemHeight = 20;
        }

        /// <summary>Gets a list with all Name properties from components of this form.</summary>
        public NameValueCollection GetNames() {
            // Drops the OK, Cancel and Help names from the translatable list because LoadStrings
            // sets their texts from DiaText instead.
            NameValueCollection rslt = TranslationManager.GetNames(this);
            rslt.Remove(buttonOK.Name);
            rslt.Remove(buttonCancel.Name);
            rslt.Remove(buttonHelp.Name);
            return rslt;
        }

        /// <summary>Loads component texts from the resource.</summary>
        public void LoadStrings() {
            TranslationManager.LoadStrings(this);

            // Runs after TranslationManager.LoadStrings, so these shared texts replace whatever it
            // assigned to the three buttons.
            buttonOK.Text = DiaText.OK;
            buttonCancel.Text = DiaText.CANCEL;
            buttonHelp.Text = DiaText.HELP;
        }

        /// <summary>Show dialog help.</summary>
        private void buttonHelp_Click(object sender, EventArgs e) {
            try {
                System.Diagnostics.Process.Start(@"file://" + Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + Path.DirectorySeparatorChar + DiaText.UsersGuideFileName);
            } catch {
                MessageBox.Show(DiaText.CannotOpenHelpFile, DiaText.ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>Translate controls texts in all application forms.</summary>
        private void buttonOK_KeyDown(object sender, KeyEventArgs e) {
            // Alt+T pressed while the OK button has focus starts interactive translation of this
            // form.
            if (e.KeyCode == Keys.T && e.Modifiers == Keys.Alt) {
                TranslationManager.Manager.Translate(this);
            }
        }

        /// <summary>
        /// Returns true once the user confirms with OK and the save and delete loop has run;
        /// returns false on Cancel or if setting the wait cursor throws. The loaded families list
        /// is also reused later as the list of families to delete.
        /// </summary>
        static public bool Edit(IDDatabase database) {
            EditWebVisualizationSettingDlg dialog = new EditWebVisualizationSettingDlg();
            dialog._database = database;
            dialog._controllers = database.LoadIDControllerCollection();
            dialog._statuses = database.LoadAllDisplayResourceStatuses();
            List<DRResourceFamily> families = database.LoadDisplayResources((int) DRResourceType.ResourceType.ALL);
            dialog.PopulateTreeview(families);
            // Starts as every loaded resource; each one found in the tree after OK is taken out,
            // so whatever is left is deleted.
            List<DRResource> resourcesToDelete = new List<DRResource>();
            foreach (DRResourceFamily family in families) {
                foreach (DRResource resource in family.Resources) {
                    resourcesToDelete.Add(resource);
                }
            }

            // error becomes true only if setting the wait cursor throws; the finally block puts
            // the default cursor back before the dialog is shown.
            bool error = false;
            try {
                Cursor.Current = Cursors.WaitCursor;
            } catch (Exception exception) {
                error = true;
                MessageBox.Show(exception.Message, RALLARIO.Winform.Translations.DiaText.ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
            } finally {
                Cursor.Current = Cursors.Default;
            }
            if (error) {
                return false;
            }
            // Families are visited in tree order, and each family's children are handled before
            // moving on to the next family node.
            if (dialog.ShowDialog() == DialogResult.OK) {
                foreach (TreeNode familyNode in dialog.treeViewVisualizationSetting.Nodes) {
                    // The family's stored Id is used unless the family is marked Changed, in which
                    // case the id returned by SaveDRFamily replaces it for the children below.
                    int familyId = ((DRResourceFamily) familyNode.Tag).Id;
                    if (((DRResourceFamily) familyNode.Tag).Changed) {
                        familyId = database.SaveDRFamily((DRResourceFamily) (familyNode.Tag));
                    }
                    foreach (TreeNode resourceNode in familyNode.Nodes) {
                        ((DRResource) (resourceNode.Tag)).ID_ResourceFamily = familyId;
                        if (((DRResource) (resourceNode.Tag)).Changed) {
                            database.SaveDRResource((DRResource) (resourceNode.Tag));
                        }
                        // Matching is by IDResource, so every loaded resource with the same id as
                        // a node still in the tree is kept off the delete list.
                        resourcesToDelete.RemoveAll(delegate(DRResource x) { return x.IDResource == ((DRResource) (resourceNode.Tag)).IDResource; });
                    }
                    // Matching uses the Tag's Id, not the id returned by the save. Example: loaded
                    // ids 3 and 5, tree holds 5 and a new family; afterwards families holds only
                    // 3, which is deleted below.
                    families.RemoveAll(delegate(DRResourceFamily x) { return x.Id == ((DRResourceFamily) (familyNode.Tag)).Id; });
                }
                foreach (DRResourceFamily family in families) {
                    database.DeleteDRFamily(family.Id);
                }
                foreach (DRResource resource in resourcesToDelete) {
                    database.DeleteDRResource(resource.IDResource);
                }
                return true;
            } else {
                return false;
            }
        }

        /// <summary>
        /// Clears the tree, fills in user-event names, adds one node per family in list order and
        /// expands everything.
        /// </summary>
        private void PopulateTreeview(List<DRResourceFamily> list) {
            treeViewVisualizationSetting.Nodes.Clear();
            PopulateUserEventNames(list, _controllers);
            foreach (DRResourceFamily family in list) {
                TreeNode familyNode = PopulateTreeNode(family);
                treeViewVisualizationSetting.Nodes.Add(familyNode);
            }
            treeViewVisualizationSetting.ExpandAll();
        }

        /// <summary>
        /// For every display rule that has a UserEvent, builds an IDUserEvent from its SystemId and
        /// EventCode with an empty name and overwrites the rule's Name with the default description
        /// resolved against the controllers.
        /// </summary>
        private void PopulateUserEventNames(List<DRResourceFamily> list, IDControllerCollection controllers) {
            foreach (DRResourceFamily family in list) {
                foreach (DRResource resource in family.Resources) {
                    foreach (DRRule rule in resource.DisplayRules.Values) {
                        if (rule.UserEvent != null) {
                            // crete user event
                            IDUserEvent userEvent = new IDUserEvent(rule.UserEvent.SystemId, rule.UserEvent.EventCode, string.Empty);
                            rule.UserEvent.Name = userEvent.GetUserEventDefaultDescription(controllers);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds a leaf node whose icon depends on the resource part's type; any type not listed
        /// gets the cogwheel at index 1. The Tag is the resource object passed in.
        /// </summary>
        private TreeNode PopulateTreeNode(DRResource resource) {
            TreeNode newresourceNode = new TreeNode();
            newresourceNode.Text = resource.Name;
            newresourceNode.ToolTipText = resource.Description;
            switch (resource.Part.ResourceType.Type) {
                case DRResourceType.ResourceType.INPUT:
                newresourceNode.ImageIndex = newresourceNode.SelectedImageIndex = 2;
                break;
                case DRResourceType.ResourceType.OUTPUT:
                newresourceNode.ImageIndex = newresourceNode.SelectedImageIndex = 3;
                break;
                case DRResourceType.ResourceType.REGISTER:
                newresourceNode.ImageIndex = newresourceNode.SelectedImageIndex = 4;
                break;
                case DRResourceType.ResourceType.TIMER_COUNTER:
                newresourceNode.ImageIndex = newresourceNode.SelectedImageIndex = 5;
                break;
                case DRResourceType.ResourceType.USEREVENT:
                newresourceNode.ImageIndex = newresourceNode.SelectedImageIndex = 6;
                break;
                default:
                newresourceNode.ImageIndex = newresourceNode.SelectedImageIndex = 1;
                break;
            }
            newresourceNode.Tag = resource;
            return newresourceNode;
        }

        /// <summary>
        /// Builds a family node with the folder icon and one child per entry in family.Resources.
        /// </summary>
        private TreeNode PopulateTreeNode(DRResourceFamily family) {
            TreeNode newfamilyNode = new TreeNode();
            newfamilyNode.Text = family.Name;
            newfamilyNode.ToolTipText = family.Description;
            newfamilyNode.ImageIndex = newfamilyNode.SelectedImageIndex = 0;
            newfamilyNode.Tag = family;
            foreach (DRResource resource in family.Resources) {
                TreeNode resourceNode = PopulateTreeNode(resource);
                newfamilyNode.Nodes.Add(resourceNode);
            }
            return newfamilyNode;
        }

        /// <summary>
        /// Takes the family's name, description and Tag from family but rebuilds the children from
        /// currentNode's child nodes. Each child's Tag is the same resource object, so the tree,
        /// not family.Resources, decides the children.
        /// </summary>
        private TreeNode PopulateTreeNode(DRResourceFamily family, TreeNode currentNode) {
            TreeNode newfamilyNode = PopulateTreeNode(family);
            newfamilyNode.Nodes.Clear();
            foreach (TreeNode resourceNode in currentNode.Nodes) {
                newfamilyNode.Nodes.Add(PopulateTreeNode((DRResource) resourceNode.Tag));
            }
            return newfamilyNode;
        }

        /// <summary>
        /// Up and Down follow position: a resource first in its family can still go Up if its
        /// family is not the first. Example: families A and B, first resource of B selected,
        /// B.Index is 1 so Up is enabled; last resource of the last family disables Down. The event
        /// args are never read, which lets DeleteItem pass null.
        /// </summary>
        private void treeViewVisualizationSetting_AfterSelect(object sender, TreeViewEventArgs e) {
            if (treeViewVisualizationSetting.SelectedNode != null) {
                TreeNode selectedNode = treeViewVisualizationSetting.SelectedNode;
                if (selectedNode.Tag is DRResourceFamily) {
                    // enable-disable up button
                    if (treeViewVisualizationSetting.Nodes[0] == selectedNode) {
                        buttonUp.Enabled = false;
                    } else {
                        buttonUp.Enabled = true;
                    }
                    // enable-disable down button
                    if (treeViewVisualizationSetting.Nodes[treeViewVisualizationSetting.Nodes.Count - 1] == selectedNode) {
                        buttonDown.Enabled = false;
                    } else {
                        buttonDown.Enabled = true;
                    }
                } else if (selectedNode.Tag is DRResource) {
                    // enable-disable up button
                    if (selectedNode.Parent.Nodes[0] == selectedNode) {
                        if (selectedNode.Parent.Index > 0) {
                            buttonUp.Enabled = true;
                        } else {
                            buttonUp.Enabled = false;
                        }
                    } else {
                        buttonUp.Enabled = true;
                    }
                    // enable-disable down button
                    if (selectedNode.Parent.Nodes[selectedNode.Parent.Nodes.Count - 1] == selectedNode) {
                        if (selectedNode.Parent.Index < (treeViewVisualizationSetting.Nodes.Count - 1)) {
                            buttonDown.Enabled = true;
                        } else {
                            buttonDown.Enabled = false;
                        }
                    } else {
                        buttonDown.Enabled = true;
                    }
                }
                // Edit, Delete and New resource are enabled whenever any node is selected; the New
                // family button is never disabled here.
                buttonEdit.Enabled = true;
                buttonDelete.Enabled = true;
                buttonNewResource.Enabled = true;
            } else {
                // With no selection, every button that needs a node is disabled.
                buttonNewResource.Enabled = false;
                buttonUp.Enabled = false;
                buttonDown.Enabled = false;
                buttonEdit.Enabled = false;
                buttonDelete.Enabled = false;
            }
        }

        private void buttonUp_Click(object sender, EventArgs e) {
            MoveUp();
        }

        /// <summary>
        /// Dispatches on the Tag type; a null selection does nothing.
        /// </summary>
        private void MoveUp() {
            if (treeViewVisualizationSetting.SelectedNode != null) {
                TreeNode node = treeViewVisualizationSetting.SelectedNode;
                if (node.Tag is DRResourceFamily) {
                    MoveUpResourceFamily(node);
                } else if (node.Tag is DRResource) {
                    MoveUpResource(node);
                }
            }
        }

        /// <summary>
        /// Inside a family, this swaps Order on two clones and rebuilds both nodes. Example: orders
        /// [0,1,2], third selected: index 1; after the swap the selected clone has 1 and the other
        /// has 2. Both RemoveAt(1) calls leave [R0], and the two inserts at 1 give [R0, selected,
        /// other].
        /// </summary>
        private void MoveUpResource(TreeNode node) {
            if (node.Index > 0) {
                int index = node.Index - 1;
                DRResource newselected = (DRResource) (node.Tag as DRResource).Clone();
                DRResource movednode = (DRResource) (node.Parent.Nodes[index].Tag as DRResource).Clone();
                TreeNode parent = node.Parent;
                int tmp = newselected.Order;
                newselected.Order = movednode.Order;
                movednode.Order = tmp;
                parent.Nodes.RemoveAt(index);
                parent.Nodes.RemoveAt(index);
                TreeNode tn = PopulateTreeNode(movednode);
                TreeNode newselectTn = PopulateTreeNode(newselected);
                parent.Nodes.Insert(index, tn);
                parent.Nodes.Insert(index, newselectTn);
                treeViewVisualizationSetting.SelectedNode = newselectTn;
            } else {
                // The first resource of a family moves to the end of the previous family. Its
                // Order becomes that family's last Order plus 1, or stays unchanged if that family
                // is empty. AfterSelect disables Up when there is no previous family, which keeps
                // index from being -1.
                DRResource node2move = (DRResource) (node.Tag as DRResource).Clone();
                int index = node.Parent.Index - 1;
                if (treeViewVisualizationSetting.Nodes[index].Nodes.Count > 0) {
                    node2move.Order = ((DRResource) treeViewVisualizationSetting.Nodes[index].Nodes[treeViewVisualizationSetting.Nodes[index].Nodes.Count - 1].Tag).Order + 1;
                }
                node.Remove();
                TreeNode tn = PopulateTreeNode(node2move);
                treeViewVisualizationSetting.Nodes[index].Nodes.Add(tn);
                treeViewVisualizationSetting.SelectedNode = tn;
            }
        }

        /// <summary>
        /// Mirrors buttonUp_Click for the opposite direction.
        /// </summary>
        private void buttonDown_Click(object sender, EventArgs e) {
            MoveDown();
        }

        private void MoveDown() {
            if (treeViewVisualizationSetting.SelectedNode != null) {
                TreeNode node = treeViewVisualizationSetting.SelectedNode;
                if (node.Tag is DRResourceFamily) {
                    MoveDownResourceFamily(node);
                } else if (node.Tag is DRResource) {
                    MoveDownResource(node);
                }
            }
        }

        /// <summary>
        /// This mirrors MoveUpResource: the selected clone is inserted at index first and the
        /// neighbour is then inserted in front of it. Example: [R0, R1, R2] with R0 selected ends
        /// as [R1, R0, R2] with their Order values swapped.
        /// </summary>
        private void MoveDownResource(TreeNode node) {
            if (node.Index < (node.Parent.Nodes.Count - 1)) {
                int index = node.Index;
                DRResource newselected = (DRResource) (node.Tag as DRResource).Clone();
                DRResource movednode = (DRResource) (node.Parent.Nodes[index + 1].Tag as DRResource).Clone();
                TreeNode parent = node.Parent;
                int tmp = newselected.Order;
                newselected.Order = movednode.Order;
                movednode.Order = tmp;
                parent.Nodes.RemoveAt(index);
                parent.Nodes.RemoveAt(index);
                TreeNode tn = PopulateTreeNode(movednode);
                TreeNode newselectTn = PopulateTreeNode(newselected);
                parent.Nodes.Insert(index, newselectTn);
                parent.Nodes.Insert(index, tn);
                treeViewVisualizationSetting.SelectedNode = newselectTn;
            } else {
                // The last resource of a family moves to the front of the next family. Its Order
                // becomes that family's first Order minus 1; for example, first Order 0 gives -1.
                // AfterSelect disables Down when there is no next family.
                DRResource node2move = (DRResource) (node.Tag as DRResource).Clone();
                int index = node.Parent.Index + 1;
                if (treeViewVisualizationSetting.Nodes[index].Nodes.Count > 0) {
                    node2move.Order = ((DRResource) treeViewVisualizationSetting.Nodes[index].Nodes[0].Tag).Order - 1;
                }
                node.Remove();
                TreeNode tn = PopulateTreeNode(node2move);
                treeViewVisualizationSetting.Nodes[index].Nodes.Insert(0, tn);
                treeViewVisualizationSetting.SelectedNode = tn;
            }
        }

        /// <summary>
        /// Relies on Down being disabled for the last family, since index + 1 is not checked here.
        /// The expanded state is read before removal because the rebuilt nodes start collapsed. The
        /// neighbour is inserted last at index, so it ends above the selected family.
        /// </summary>
        private void MoveDownResourceFamily(TreeNode node) {
            int index = node.Index;
            DRResourceFamily newselected = (DRResourceFamily) (node.Tag as DRResourceFamily).Clone();
            bool isNewSelectedExpanded = node.IsExpanded;
            DRResourceFamily movednode = (DRResourceFamily) (treeViewVisualizationSetting.Nodes[index + 1].Tag as DRResourceFamily).Clone();
            TreeNode movedOldNode = treeViewVisualizationSetting.Nodes[index + 1];
            bool isMovedExpanded = treeViewVisualizationSetting.Nodes[index + 1].IsExpanded;
            int tmp = newselected.Order;
            newselected.Order = movednode.Order;
            movednode.Order = tmp;
            treeViewVisualizationSetting.Nodes.RemoveAt(index);
            treeViewVisualizationSetting.Nodes.RemoveAt(index);
            TreeNode tn = PopulateTreeNode(movednode, movedOldNode);
            TreeNode newSelectTn = PopulateTreeNode(newselected, node);
            treeViewVisualizationSetting.Nodes.Insert(index, newSelectTn);
            if (isNewSelectedExpanded) {
                newSelectTn.ExpandAll();
            }
            treeViewVisualizationSetting.Nodes.Insert(index, tn);
            if (isMovedExpanded) {
                tn.ExpandAll();
            }
            treeViewVisualizationSetting.SelectedNode = newSelectTn;
        }

        /// <summary>
        /// Mirror of MoveDownResourceFamily. The selected family is inserted last at index - 1, so
        /// it lands above its former predecessor; Up is disabled for the first family, which keeps
        /// index from going below 0.
        /// </summary>
        private void MoveUpResourceFamily(TreeNode node) {
            int index = node.Index - 1;
            DRResourceFamily newselected = (DRResourceFamily) (node.Tag as DRResourceFamily).Clone();
            bool isNewSelectedExpanded = node.IsExpanded;
            DRResourceFamily movednode = (DRResourceFamily) (treeViewVisualizationSetting.Nodes[index].Tag as DRResourceFamily).Clone();
            TreeNode movedOldNode = treeViewVisualizationSetting.Nodes[index];
            bool isMovedExpanded = treeViewVisualizationSetting.Nodes[index].IsExpanded;
            int tmp = newselected.Order;
            newselected.Order = movednode.Order;
            movednode.Order = tmp;
            treeViewVisualizationSetting.Nodes.RemoveAt(index);
            treeViewVisualizationSetting.Nodes.RemoveAt(index);
            TreeNode tn = PopulateTreeNode(movednode, movedOldNode);
            TreeNode newSelectTn = PopulateTreeNode(newselected, node);
            treeViewVisualizationSetting.Nodes.Insert(index, tn);
            if (isMovedExpanded) {
                tn.ExpandAll();
            }
            treeViewVisualizationSetting.Nodes.Insert(index, newSelectTn);
            if (isNewSelectedExpanded) {
                newSelectTn.ExpandAll();
            }
            treeViewVisualizationSetting.SelectedNode = newSelectTn;
        }

        private void buttonNewFamily_Click(object sender, EventArgs e) {
            NewDRResourceFamily();
        }

        /// <summary>
        /// A null result from the family editor means it was cancelled. Otherwise the new family
        /// gets the last family's Order plus 1, or 0 when the tree is empty, and is appended and
        /// selected.
        /// </summary>
        private void NewDRResourceFamily() {
            DRResourceFamily newDRResourceFamily = new DRResourceFamily();
            newDRResourceFamily = EditWebResourceFamilyDlg.Edit(newDRResourceFamily);
            if (newDRResourceFamily != null) {
                if(treeViewVisualizationSetting.Nodes.Count > 0) {
                    newDRResourceFamily.Order = ((DRResourceFamily) treeViewVisualizationSetting.Nodes[treeViewVisualizationSetting.Nodes.Count - 1].Tag).Order + 1;
                } else {
                    newDRResourceFamily.Order = 0;
                }
                TreeNode newFamilyNode = PopulateTreeNode(newDRResourceFamily);
                treeViewVisualizationSetting.Nodes.Add(newFamilyNode);
                treeViewVisualizationSetting.SelectedNode = newFamilyNode;
            }
        }

        private void buttonDelete_Click(object sender, EventArgs e) {
            DeleteItem();
        }

        /// <summary>
        /// Reads SelectedNode without a null check; the Delete button is enabled only when a node
        /// is selected. Removing a family node takes its resource nodes with it, so on OK those
        /// resources are not found in the tree and are deleted. AfterSelect is called afterwards to
        /// refresh the buttons for the new selection.
        /// </summary>
        private void DeleteItem() {
            if (treeViewVisualizationSetting.SelectedNode.Tag is DRResource) {
                if (DialogResult.Yes == ExtendedMessageBox.Show(rsDeleteResource, RALLARIO.Winform.Translations.DiaText.QUESTION, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2, true, false, false, this)) {
                    treeViewVisualizationSetting.SelectedNode.Remove();
                }
            } else if (treeViewVisualizationSetting.SelectedNode.Tag is DRResourceFamily) {
                if (DialogResult.Yes == ExtendedMessageBox.Show(rsDeleteResourceFamily, RALLARIO.Winform.Translations.DiaText.QUESTION, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2, true, false, false, this)) {
                    treeViewVisualizationSetting.SelectedNode.Remove();
                }
            }
            treeViewVisualizationSetting_AfterSelect(this, null);
        }

        private void buttonEdit_Click(object sender, EventArgs e) {
            EditItem();
        }

        /// <summary>
        /// Shared by the Edit button and node double-click; dispatches on the Tag type of the
        /// selected node.
        /// </summary>
        private void EditItem() {
            if (treeViewVisualizationSetting.SelectedNode.Tag is DRResourceFamily) {
                EditDRResourceFamily(treeViewVisualizationSetting.SelectedNode);
            }else if (treeViewVisualizationSetting.SelectedNode.Tag is DRResource) {
                EditDRResource(treeViewVisualizationSetting.SelectedNode);
            }
        }

        /// <summary>
        /// The editor works on a clone, so a cancelled edit (null) leaves the original Tag
        /// untouched. On OK the node is replaced at the same index within the same family.
        /// </summary>
        private void EditDRResource(TreeNode selectedNode) {
            DRResource inputResource = (DRResource) (selectedNode.Tag as DRResource).Clone();

            inputResource = EditWebResourceDlg.Edit(inputResource, _database, _controllers, _statuses);
            if (inputResource != null) {
                int index = selectedNode.Index;
                TreeNode parent = selectedNode.Parent;
                selectedNode.Remove();
                TreeNode newSelectTn = PopulateTreeNode(inputResource);
                parent.Nodes.Insert(index, newSelectTn);
                treeViewVisualizationSetting.SelectedNode = newSelectTn;
            }
        }
        
        /// <summary>
        /// After Remove the detached node keeps its child nodes, which lets the rebuild read them.
        /// The new node is reinserted at the old index; expansion and selection are restored only
        /// if the old node was expanded.
        /// </summary>
        private void EditDRResourceFamily(TreeNode selectedNode) {
            DRResourceFamily inputResourceFamily = (DRResourceFamily) (selectedNode.Tag as DRResourceFamily).Clone();
            inputResourceFamily = EditWebResourceFamilyDlg.Edit(inputResourceFamily);
            if (inputResourceFamily != null) {
                int index = selectedNode.Index;
                bool isexpanded = selectedNode.IsExpanded;
                selectedNode.Remove();
                // Child nodes are rebuilt from the node's current children, not from the family's
                // Resources list.
                TreeNode newSelectTn = PopulateTreeNode(inputResourceFamily, selectedNode);
                treeViewVisualizationSetting.Nodes.Insert(index, newSelectTn);
                if (isexpanded) {
                    newSelectTn.ExpandAll();
                    treeViewVisualizationSetting.SelectedNode = newSelectTn;
                }
            }
        }

        /// <summary>
        /// Opens the resource editor and, if it is confirmed, adds the new resource to the selected
        /// family.
        /// </summary>
        private void buttonNewResource_Click(object sender, EventArgs e) {
            NewDRResource();
        }

        /// <summary>
        /// The target family is the selected family node, or the parent family when a resource is
        /// selected. The new resource gets the last sibling's Order plus 1, or 0 in an empty
        /// family, and is appended and selected.
        /// </summary>
        private void NewDRResource() {
            DRResource inputResource = new DRResource();

            inputResource = EditWebResourceDlg.Edit(inputResource, _database, _controllers, _statuses);

            if (inputResource != null) {
                TreeNode parent = null;
                if (treeViewVisualizationSetting.SelectedNode.Tag is DRResource) {
                    parent = treeViewVisualizationSetting.SelectedNode.Parent;
                } else {
                    parent = treeViewVisualizationSetting.SelectedNode;
                }
                if (parent.Nodes.Count > 0) {
                    inputResource.Order = ((DRResource) parent.Nodes[parent.Nodes.Count - 1].Tag).Order + 1;
                } else {
                    inputResource.Order = 0;
                }
                TreeNode newSelectTn = PopulateTreeNode(inputResource);
                parent.Nodes.Add(newSelectTn);
                treeViewVisualizationSetting.SelectedNode = newSelectTn;
            }
        }

        /// <summary>
        /// Double-clicking any node opens the editor for the current selection.
        /// </summary>
        private void treeViewVisualizationSetting_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e) {
            EditItem();
        }
    }
}
