/*
 * Shows a dialog where the user picks access groups from a tree of controllers and their groups,
 * and returns the picked groups. The static Select loads every controller and its groups from the
 * database and builds the tree nodes, giving assigned groups image index 2 and the rest 1. It then
 * shows the dialog and turns the selected nodes into a list of groups. The AfterSelect handler
 * keeps OK disabled until the selection fits the mode; in single-select mode that means exactly
 * one group node.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using CodersLab.Windows.Controls;

using VallaFen.Core;
using VallaFen.Database;
using VallaFen.Utils;
using VallaFen.PDFHelp;

namespace VallaFen.Dialogs
{
    public class SelectAccessGroupDlg : Form, ITranslatable
    {
        [Translatable]
        private static string rsDVLicenseRequired = "license \"DV\" required";

        private IContainer components;
        private Button buttonOK;
        private Button buttonCancel;
        private Button buttonHelp;
        private CodersLab.Windows.Controls.TreeView treeViewAccessGroups;
        private ImageList imageListAccessGroups;
        /// <summary>
        /// Defaults to true and is set false only by Select; AfterSelect reads it to decide whether
        /// multiple nodes or a controller node may be confirmed.
        /// </summary>
        private bool _enableMultiSelect = true;

        public SelectAccessGroupDlg()
        {
            InitializeComponent();
            LoadStrings();
        }

        /// <summary>
        /// Takes the form's translatable names and removes the three buttons, because LoadStrings
        /// sets their captions from the shared DiaText dictionary instead.
        /// </summary>
        public NameValueCollection GetNames()
        {
            NameValueCollection names;

            names = TranslationManager.GetNames(this);
            names.Remove(buttonOK.Name);
            names.Remove(buttonCancel.Name);
            names.Remove(buttonHelp.Name);

            return names;
        }

        public void LoadStrings()
        {
            // Applies translations first, so the three button captions set below override whatever
            // the manager assigned.
            TranslationManager.LoadStrings(this, this);
            buttonOK.Text = DiaText.Dictionary[DiaText.OK];
            buttonCancel.Text = DiaText.Dictionary[DiaText.STORNO];
            buttonHelp.Text = DiaText.Dictionary[DiaText.HELP];
        }
        
        /// <summary>
        /// Shows every group of every controller, with multi-select enabled.
        /// </summary>
        public static List<IDAccessGroup> Select(IDDatabase database, List<IDAccessGroup> assignedGroups)
        {
            return Select(database, assignedGroups, null, true);
        }

        /// <summary>
        /// A null availableGroups shows all groups; otherwise only groups whose Id is in the list
        /// get nodes. The returned list is empty on a load error, on Cancel, or when nothing
        /// qualifying was selected.
        /// </summary>
        public static List<IDAccessGroup> Select(IDDatabase database, List<IDAccessGroup> assignedGroups, List<int> availableGroups, bool enableMultiSelect)
        {
            List<IDAccessGroup> list = new List<IDAccessGroup>();
            List<TreeNode> nodeControllerList = new List<TreeNode>();
            bool bErrorOccurred = false;

            try
            {
                Cursor.Current = Cursors.WaitCursor;
                IDControllerCollection controllerCollection = database.LoadIDControllerCollection();
                foreach (IDController controller in controllerCollection)
                {
                    TreeNode nodeController = new TreeNode(controller.ComboBoxString);
                    nodeController.Tag = controller;
                    nodeControllerList.Add(nodeController);

                    IDAccessGroupCollection accessGroupCollection = database.LoadIDAccessGroupCollection(controller);
                    // Starts true and turns false when any shown group is unassigned. Note that
                    // the Count test below uses the full collection, not just the shown groups.
                    // Example: a controller with two shown groups, both assigned, gets image 2. If
                    // one is unassigned, or the controller has no groups at all, it gets image 1.
                    bool bAllGroupsAssigned = true;
                    foreach (IDAccessGroup accessGroup in accessGroupCollection)
                    {
                        if (availableGroups == null || availableGroups.Contains(accessGroup.Id))
                        {
                            TreeNode nodeAccessGroup = new TreeNode(string.Format("{0} - {1}", accessGroup.Number, accessGroup.Name));
                            nodeAccessGroup.Tag = accessGroup;
                            nodeController.Nodes.Add(nodeAccessGroup);

                            bool bAccessGroupAssigned = false;
                            // Matches by Id rather than by reference, so assignedGroups may hold
                            // separately loaded objects; it must not be null.
                            foreach (IDAccessGroup selectedAccessGroup in assignedGroups)
                            {
                                if (selectedAccessGroup.Id == accessGroup.Id)
                                {
                                    bAccessGroupAssigned = true;
                                    break;
                                }
                            }

                            if (bAccessGroupAssigned)
                            {
                                nodeAccessGroup.ImageIndex = 2;
                            }
                            else
                            {
                                bAllGroupsAssigned = false;
                                nodeAccessGroup.ImageIndex = 1;
                            }
                        }
                    }

                    if (bAllGroupsAssigned && accessGroupCollection.Count > 0)
                    {
                        nodeController.ImageIndex = 2;
                    }
                    else
                    {
                        nodeController.ImageIndex = 1;
                    }
                }
            }
            catch (Exception exc)
            {
                bErrorOccurred = true;
                MessageBox.Show(exc.Message, DiaText.Dictionary[DiaText.ERROR], MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }

            // On a load error the message has already been shown, so the empty list is returned
            // without opening the dialog.
            if (bErrorOccurred) return list;

            SelectAccessGroupDlg dlg = new SelectAccessGroupDlg();
            dlg.treeViewAccessGroups.Nodes.AddRange(nodeControllerList.ToArray());
            dlg.treeViewAccessGroups.ExpandAll();
            if (!enableMultiSelect)
            {
                dlg._enableMultiSelect = false;
                dlg.treeViewAccessGroups.SelectionMode = TreeViewSelectionMode.SingleSelect;
            }

            if (dlg.ShowDialog() == DialogResult.OK)
            {
                foreach (TreeNode treeNode in dlg.treeViewAccessGroups.SelectedNodes)
                {
                    // A selected controller contributes all of its child groups only when
                    // AbleToDivideManagement is true; otherwise it adds nothing.
                    if (treeNode.Level == 0)
                    {
                        if (((IDController)(treeNode.Tag)).AbleToDivideManagement)
                        {
                            foreach (TreeNode subTreeNode in treeNode.Nodes)
                            {
                                list.Add((IDAccessGroup)(subTreeNode.Tag));
                            }
                        }
                    }
                    else if (treeNode.Level == 1 && !treeNode.Parent.IsSelected)
                    {
                        // A group is added only when its parent controller is not also selected,
                        // so groups already covered by their parent are not added twice.
                        list.Add((IDAccessGroup)(treeNode.Tag));
                    }
                }
            }

            return list;
        }

        private void buttonOK_KeyDown(object sender, KeyEventArgs e)
        {
            // Alt+T on the OK button opens the translation editor for this form when translation
            // is enabled.
            if (TranslationManager.Manager.TranslationEnabled && e.KeyCode == Keys.T && e.Modifiers == Keys.Alt)
            {
                TranslationManager.Manager.Translate(this);
            }	
        }

        private void buttonHelp_Click(object sender, EventArgs e)
        {
            PDFHelp.PDFHelp.ShowHelp(PDFHelp.PDFHelp.HelpFileName);
        }

        private void treeViewAccessGroups_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // OK starts disabled in the designer and stays so while nothing is selected.
            if (treeViewAccessGroups.SelectedNodes.Count == 0)
            {
                buttonOK.Enabled = false;
                return;
            }

            bool bControllerSelected = false;
            foreach (TreeNode treeNode in treeViewAccessGroups.SelectedNodes)
            {
                if (treeNode.Level == 0)
                {
                    bControllerSelected = true;
                    break;
                }
            }

            // In single-select mode OK is enabled only when exactly one node is selected and it is
            // a group node.
            if ((treeViewAccessGroups.SelectedNodes.Count > 1 || bControllerSelected) && !_enableMultiSelect)
            {
                buttonOK.Enabled = false;
            }
            else
            {
                buttonOK.Enabled = true;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The image list order defines indices 0 to 2, which Select sets on the nodes. OK is wired
        /// as AcceptButton but starts disabled until AfterSelect enables it.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(SelectAccessGroupDlg));
            this.treeViewAccessGroups = new CodersLab.Windows.Controls.TreeView();
            this.imageListAccessGroups = new ImageList(this.components);
            this.buttonOK = new Button();
            this.buttonCancel = new Button();
            this.buttonHelp = new Button();
            this.SuspendLayout();
            // 
            // treeViewAccessGroups
            // 
            this.treeViewAccessGroups.BorderStyle = BorderStyle.None;
            this.treeViewAccessGroups.Dock = DockStyle.Top;
            this.treeViewAccessGroups.ImageIndex = 0;
            this.treeViewAccessGroups.ImageList = this.imageListAccessGroups;
            this.treeViewAccessGroups.Location = new Point(8, 8);
            this.treeViewAccessGroups.Margin = new Padding(3, 4, 3, 4);
            this.treeViewAccessGroups.Name = "treeViewAccessGroups";
            this.treeViewAccessGroups.SelectedImageIndex = 0;
            this.treeViewAccessGroups.SelectionBackColor = SystemColors.Highlight;
            this.treeViewAccessGroups.SelectionMode = TreeViewSelectionMode.MultiSelect;
            this.treeViewAccessGroups.Size = new Size(393, 351);
            this.treeViewAccessGroups.TabIndex = 0;
            this.treeViewAccessGroups.AfterSelect += new TreeViewEventHandler(this.treeViewAccessGroups_AfterSelect);
            // 
            // imageListAccessGroups
            // 
            this.imageListAccessGroups.ImageStream = (ImageListStreamer)resources.GetObject("imageListAccessGroups.ImageStream");
            this.imageListAccessGroups.TransparentColor = Color.Transparent;
            this.imageListAccessGroups.Images.SetKeyName(0, "GT_Alarm_16.png");
            this.imageListAccessGroups.Images.SetKeyName(1, "GT_Accept_16_Gray.png");
            this.imageListAccessGroups.Images.SetKeyName(2, "GT_Accept_16.png");
            // 
            // buttonOK
            // 
            this.buttonOK.DialogResult = DialogResult.OK;
            this.buttonOK.Enabled = false;
            this.buttonOK.Location = new Point(110, 371);
            this.buttonOK.Margin = new Padding(3, 4, 3, 4);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new Size(93, 34);
            this.buttonOK.TabIndex = 1;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.KeyDown += new KeyEventHandler(this.buttonOK_KeyDown);
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = DialogResult.Cancel;
            this.buttonCancel.Location = new Point(209, 371);
            this.buttonCancel.Margin = new Padding(3, 4, 3, 4);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new Size(93, 34);
            this.buttonCancel.TabIndex = 2;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // buttonHelp
            // 
            this.buttonHelp.Location = new Point(308, 371);
            this.buttonHelp.Margin = new Padding(3, 4, 3, 4);
            this.buttonHelp.Name = "buttonHelp";
            this.buttonHelp.Size = new Size(93, 34);
            this.buttonHelp.TabIndex = 3;
            this.buttonHelp.Text = "Help";
            this.buttonHelp.UseVisualStyleBackColor = true;
            this.buttonHelp.Click += new EventHandler(this.buttonHelp_Click);
            // 
            // SelectAccessGroupDlg
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.BackColor = Color.FromArgb(215, 228, 242);
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new Size(409, 412);
            this.Controls.Add(this.buttonHelp);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.treeViewAccessGroups);
            this.Font = new Font("Segoe UI", 9.75F);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Icon = (Icon)resources.GetObject("$this.Icon");
            this.Margin = new Padding(3, 4, 3, 4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SelectAccessGroupDlg";
            this.Padding = new Padding(8);
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Access groups";
            this.ResumeLayout(false);
        }
    }
}
