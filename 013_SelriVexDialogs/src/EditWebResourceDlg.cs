/*
 * A modal dialog for editing a DRResource: its name, its description, the part it is bound to and
 * the per-value display rules shown in a grid. The static Edit entry point merges the resource's
 * existing rules over the defaults for its part type, fills the form and shows it. It returns the
 * same resource on OK and null otherwise. When the form is shown, a controller → module → part
 * tree is built, pruned of empty branches and pointed at the current part. Text boxes and grid
 * actions write straight into the passed resource, so its Name, Description and DisplayRules
 * change even when the dialog is cancelled.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using VallaFen.Core;
using VallaFen.Database;
using RALLARIO.Winform.Translations;

namespace SelriVex.Dialogs {
    /// <summary>
    /// Implements ITranslatable so TranslationManager can read and apply the form's strings. The
    /// static fields marked [Translatable] at the end hold the prompts shown in message boxes.
    /// </summary>
    public class EditWebResourceDlg : Form, ITranslatable {
        /// <summary>
        /// Maps onto the form's Text, which is the window title.
        /// </summary>
        public string Caption {
            get {
                return Text;
            }
            set {
                Text = value;
            }
        }

        #region Local variables
        private IDDatabase _database;
        /// <summary>
        /// Controllers whose modules and parts fill the part tree; they are also handed to the
        /// user-event picker and used for default event descriptions.
        /// </summary>
        private IDControllerCollection _controllers;
        /// <summary>
        /// The resource being edited. It is the same instance passed to Edit, changed in place and
        /// returned on OK.
        /// </summary>
        private DRResource _resource;
        /// <summary>
        /// Statuses used both to build default rules and to offer choices in the status picker.
        /// </summary>
        private List<DRStatus> _statuses;
        #endregion

        /// <summary>
        /// Feeds the rules grid. Its DataSource is either the Values collection of
        /// _resource.DisplayRules or null when there are no rules.
        /// </summary>
        private BindingSource _bindingSource = new BindingSource();

        public EditWebResourceDlg() {
            InitializeComponent();
            LoadStrings();

            // With auto-generation off, only the designer columns appear, each bound through its
            // DataPropertyName (Value, Img, StatusName, UserEventName).
            dataGridViewRules.AutoGenerateColumns = false;
            dataGridViewRules.DataSource = _bindingSource;
        }

        /// <summary>
        /// Takes the translatable names from TranslationManager, then drops the OK, Cancel and Help
        /// buttons, because LoadStrings sets their text from the shared DiaText strings instead.
        /// </summary>
        public NameValueCollection GetNames() {
            var nvc = TranslationManager.GetNames(this);

            nvc.Remove(buttonOK.Name);
            nvc.Remove(buttonCancel.Name);
            nvc.Remove(buttonHelp.Name);

            return nvc;
        }

        public void LoadStrings() {
            // Runs first so the DiaText captions set below override whatever the manager put on
            // the three standard buttons.
            TranslationManager.LoadStrings(this);

            buttonOK.Text = DiaText.OK;
            buttonCancel.Text = DiaText.CANCEL;
            buttonHelp.Text = DiaText.HELP;
        }

        private void buttonHelp_Click(object sender, EventArgs e) {
            try {
                string PDFAddress = "file://" + Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + Path.DirectorySeparatorChar + DiaText.UsersGuideFileName;
                Process.Start(PDFAddress);
            }
            catch {
                MessageBox.Show(DiaText.CannotOpenHelpFile, DiaText.ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void buttonOK_KeyDown(object sender, KeyEventArgs e) {
            // Alt+T, pressed while the OK button has focus, opens the translation editor for this
            // form.
            if(e.KeyCode == Keys.T && e.Modifiers == Keys.Alt) {
                TranslationManager.Manager.Translate(this);
            }
        }

        /// <summary>
        /// Prepares and shows the dialog. It returns the edited resource when the user confirms
        /// with OK, or null on cancel or when the wait-cursor step fails. The resource must not be
        /// null, and its DisplayRules must be non-null when it has no part.
        /// </summary>
        public static DRResource Edit(DRResource resource, IDDatabase database, IDControllerCollection controllers, List<DRStatus> statuses) {
            EditWebResourceDlg dlg = new EditWebResourceDlg();
            if(resource.Part != null) {
                // When a part is set, the rules are rebuilt from the defaults for its resource
                // type, and each existing rule whose key is also a default key replaces that
                // default. For example, defaults {0,1} and existing {1,2} give 0 from the defaults
                // and 1 from the existing rules; rule 2 is dropped.
                Dictionary<int, DRRule> actualRules = resource.DisplayRules;
                resource.DisplayRules = DRRule.GetDefaultRules(statuses, resource.Part.ResourceType);
                foreach(KeyValuePair<int, DRRule> kvp in actualRules) {
                    if(resource.DisplayRules.ContainsKey(kvp.Key)) {
                        resource.DisplayRules.Remove(kvp.Key);
                        resource.DisplayRules.Add(kvp.Key, kvp.Value);
                    }
                }
            }
            // _resource has to be set before the text boxes are filled, because their TextChanged
            // handlers write into _resource.
            dlg._resource = resource;
            dlg._controllers = controllers;
            dlg._database = database;
            dlg.textBoxName.Text = resource.Name;
            dlg.textBoxDescription.Text = resource.Description;
            // An empty rule set leaves the grid unbound instead of bound to an empty collection.
            if(resource.DisplayRules.Values.Count == 0) {
                dlg._bindingSource.DataSource = null;
            }
            else {
                dlg._bindingSource.DataSource = dlg._resource.DisplayRules.Values;
            }
            dlg._statuses = statuses;

            bool failed = false;
            // failed becomes true only if setting the wait cursor throws. In that case the message
            // is shown and null is returned without opening the dialog. The finally block restores
            // the default cursor either way.
            try {
                Cursor.Current = Cursors.WaitCursor;
            }
            catch(Exception ex) {
                failed = true;
                MessageBox.Show(ex.Message, DiaText.ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally {
                Cursor.Current = Cursors.Default;
            }
            if(failed) {
                return null;
            }
            else {
                // OK reaches here only after buttonOK_Click has passed validation, since that
                // handler resets DialogResult to None on failure.
                if(dlg.ShowDialog() == DialogResult.OK) {
                    return dlg._resource;
                }
                else {
                    return null;
                }
            }
        }

        /// <summary>
        /// Rebuilds the whole tree. Every node's Tag holds its controller, module or part, which
        /// SelectPartInTreeview and SelectPart read back.
        /// </summary>
        private void PopulateTreeView() {
            treeViewPart.Nodes.Clear();
            foreach(IDController controller in _controllers) {
                TreeNode tn = PopulateTreeNode(controller);
                treeViewPart.Nodes.Add(tn);
            }
        }

        private TreeNode PopulateTreeNode(IDController controller) {
            TreeNode node = new TreeNode();
            node.Text = controller.Name;
            // Index 6 in imageListIcons is the image keyed GS_System_14.png.
            node.ImageIndex = node.SelectedImageIndex = 6;
            node.Tag = controller;
            foreach(IDModuleDefinition module in controller.Modules) {
                TreeNode child = PopulateTreeNode(module, controller);
                node.Nodes.Add(child);
            }
            return node;
        }

        private TreeNode PopulateTreeNode(IDModuleDefinition module, IDController controller) {
            TreeNode node = new TreeNode();
            node.Text = module.Text;
            // Index 5 is the module image. The same index is also the fallback for parts of
            // unlisted types.
            node.ImageIndex = node.SelectedImageIndex = 5;
            node.Tag = module;
            // A module with no available parts becomes a leaf node, which RemoveUnnecessaryNodes
            // later removes.
            foreach(DRPart part in DRPart.GetAvailableParts(module, controller)) {
                TreeNode child = PopulateTreeNode(part);
                node.Nodes.Add(child);
            }
            return node;
        }

        private TreeNode PopulateTreeNode(DRPart part) {
            TreeNode node = new TreeNode();
            node.Text = part.Name;
            // Icon indices 0 to 4 follow the image list order: input, output, register, timer and
            // warning.
            switch(part.ResourceType.Type) {
                case DRResourceType.ResourceType.Input:
                    node.ImageIndex = node.SelectedImageIndex = 0;
                    break;
                case DRResourceType.ResourceType.Output:
                    node.ImageIndex = node.SelectedImageIndex = 1;
                    break;
                case DRResourceType.ResourceType.Register:
                    node.ImageIndex = node.SelectedImageIndex = 2;
                    break;
                case DRResourceType.ResourceType.Timer:
                    node.ImageIndex = node.SelectedImageIndex = 3;
                    break;
                case DRResourceType.ResourceType.Disturbance:
                    node.ImageIndex = node.SelectedImageIndex = 4;
                    break;
                default:
                    node.ImageIndex = node.SelectedImageIndex = 5;
                    break;
            }
            node.Tag = part;
            return node;
        }

        private void buttonOK_Click(object sender, EventArgs e) {
            // Whitespace-only names are rejected too.
            if(string.IsNullOrWhiteSpace(textBoxName.Text)) {
                MessageBox.Show(rsNameCannotBeBlank, DiaText.WARNING, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                // buttonOK carries DialogResult.OK, so without this reset the form would close
                // despite the failed check.
                DialogResult = System.Windows.Forms.DialogResult.None;
                tabControlResource.SelectedTab = tabPageGeneral;
                textBoxName.Focus();
                return;
            }
            // A resource can only be accepted once a part has been applied through SelectPart,
            // which is the only place in the dialog that sets Part.
            if(_resource.Part == null) {
                MessageBox.Show(rsPartHasToBeSelected, DiaText.WARNING, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                DialogResult = System.Windows.Forms.DialogResult.None;
                tabControlResource.SelectedTab = tabPagePartAndRules;
                treeViewPart.Focus();
                return;
            }
        }

        /// <summary>
        /// The order matters. The tree must be built before pruning and searching, and SelectPart
        /// reads the node that SelectPartInTreeview selects, which fills the part label and enables
        /// the grid for an existing part.
        /// </summary>
        private void EditWebResourceDlg_Shown(object sender, EventArgs e) {
            PopulateTreeView();
            RemoveUnnecessaryNodes();
            SelectPartInTreeview();
            SelectPart();
            textBoxName.Focus();
        }

        private void SelectPartInTreeview() {
            // A part numbered 0 is not searched for. The match uses the controller HWAddress
            // against ID_System, the module HWAddress against ID_Modul, and then part number plus
            // resource type. The search stops at the first matching controller and module even
            // when nothing deeper matches, leaving no node selected.
            if(_resource.Part != null && _resource.Part.Number != 0) {
                foreach(TreeNode cnode in treeViewPart.Nodes) {
                    if((cnode.Tag as IDController).HWAddress == _resource.ID_System) {
                        foreach(TreeNode mnode in cnode.Nodes) {
                            if((mnode.Tag as IDModuleDefinition).HWAddress == _resource.ID_Modul) {
                                foreach(TreeNode pnode in mnode.Nodes) {
                                    if((pnode.Tag as DRPart).Number == _resource.Part.Number && (pnode.Tag as DRPart).ResourceType.Type == _resource.Part.ResourceType.Type) {
                                        treeViewPart.SelectedNode = pnode;
                                        treeViewPart.Focus();
                                        return;
                                    }
                                }
                                return;
                            }
                        }
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Walks both levels backwards so RemoveAt never shifts nodes still to be visited. Modules
        /// without parts are removed first, then controllers left with no modules. For example, a
        /// controller whose only module has no parts disappears entirely.
        /// </summary>
        private void RemoveUnnecessaryNodes() {
            for(int cIndex = treeViewPart.Nodes.Count - 1; cIndex >= 0; cIndex--) {
                for(int mIndex = treeViewPart.Nodes[cIndex].Nodes.Count - 1; mIndex >= 0; mIndex--) {
                    if(treeViewPart.Nodes[cIndex].Nodes[mIndex].Nodes.Count == 0) {
                        treeViewPart.Nodes[cIndex].Nodes.RemoveAt(mIndex);
                    }
                }
                if(treeViewPart.Nodes[cIndex].Nodes.Count == 0) {
                    treeViewPart.Nodes.RemoveAt(cIndex);
                }
            }
        }

        private void treeViewPart_DoubleClick(object sender, EventArgs e) {
            // Only part nodes react to a double-click; controller and module nodes are ignored.
            if(treeViewPart.SelectedNode != null && treeViewPart.SelectedNode.Tag is DRPart) {
                SelectPart();
            }
        }

        private void treeViewPart_AfterSelect(object sender, TreeViewEventArgs e) {
            // This handler only ever enables the button. Choosing a non-part node afterwards
            // leaves it enabled, and SelectPart checks the node type itself.
            if(treeViewPart.SelectedNode.Tag is DRPart) {
                buttonSelectPart.Enabled = true;
            }
        }

        private void buttonSelectPart_Click(object sender, EventArgs e) {
            SelectPart();
        }

        /// <summary>
        /// Applies the selected tree part to the resource. If the new part's resource type differs
        /// from the current one, the user must confirm. No leaves everything unchanged; Yes applies
        /// the part and resets the rules to defaults. Otherwise the part is applied, and defaults
        /// are loaded only when the resource has no rules, so existing rules survive a change
        /// between parts of the same type.
        /// </summary>
        private void SelectPart() {
            bool setPartResourceType = false;
            bool setDefaultRulesBecauseOfLackOfRules = false;
            if(_resource.Part != null && treeViewPart.SelectedNode != null && treeViewPart.SelectedNode.Tag is DRPart && _resource.Part.ResourceType.Type != (treeViewPart.SelectedNode.Tag as DRPart).ResourceType.Type) {
                if(System.Windows.Forms.DialogResult.No == ExtendedMessageBox.Show(rsResourceTypeDifferent, DiaText.QUESTION, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2, true, false, false, this)) {
                    setPartResourceType = false;
                }
                else {
                    setPartResourceType = setDefaultRulesBecauseOfLackOfRules = true;
                }
            }
            else {
                setPartResourceType = true;
            }
            if(setPartResourceType) {
                if(treeViewPart.SelectedNode != null && treeViewPart.SelectedNode.Tag is DRPart) {
                    DRPart part = treeViewPart.SelectedNode.Tag as DRPart;
                    // Part nodes always sit at the third level (controller, module, part), so
                    // Parent and Parent.Parent are the module and the controller.
                    IDModuleDefinition module = treeViewPart.SelectedNode.Parent.Tag as IDModuleDefinition;
                    IDController controller = treeViewPart.SelectedNode.Parent.Parent.Tag as IDController;
                    // The label reads "controller - module - part".
                    labelSelectedPart.Text = string.Format("{0} - {1} - {2}", controller.Name, module.Text, part.Name);
                    _resource.ID_System = controller.HWAddress;
                    _resource.ID_Modul = module.HWAddress;
                    _resource.Part = part;
                    // Both the grid and its action buttons start disabled in the designer and are
                    // enabled only here.
                    dataGridViewRules.Enabled = true;
                    panelButtonsContainer.Enabled = true;
                    if(_resource.DisplayRules.Values.Count == 0) {
                        setDefaultRulesBecauseOfLackOfRules = true;
                    }
                }
                // Defaults are only requested after Part has been assigned above, which
                // SetDefaultRules relies on.
                if(setDefaultRulesBecauseOfLackOfRules) {
                    SetDefaultRules();
                }
            }
        }

        /// <summary>
        /// Replaces the whole rule dictionary with the defaults for the current part type, rebinds
        /// the grid and clears its selection. _resource.Part must already be set.
        /// </summary>
        private void SetDefaultRules() {
            _resource.DisplayRules = DRRule.GetDefaultRules(_statuses, _resource.Part.ResourceType);
            _bindingSource.DataSource = _resource.DisplayRules.Values;
            dataGridViewRules.ClearSelection();
        }

        private void textBoxName_TextChanged(object sender, EventArgs e) {
            // Writes through on every change, including the initial fill in Edit.
            _resource.Name = textBoxName.Text;
        }

        private void textBoxDescription_TextChanged(object sender, EventArgs e) {
            _resource.Description = textBoxDescription.Text;
        }

        /// <summary>
        /// Clears the user event of every selected rule after confirmation. Each rule is cloned,
        /// removed from the binding source, modified, stored in DisplayRules under its Value, and
        /// reinserted at the same index. The grid order is kept, and the original rule object is
        /// left untouched.
        /// </summary>
        private void buttonUnassignUserEvent_Click(object sender, EventArgs e) {
            if(dataGridViewRules.SelectedRows.Count > 0 && System.Windows.Forms.DialogResult.Yes == ExtendedMessageBox.Show(rsUnassignUserFunctions, DiaText.QUESTION, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2, true, false, false, this)) {
                // The selection is restored only when exactly one row was affected. With several
                // rows the selection ends up cleared.
                bool refreshSelectionAfterAction = dataGridViewRules.SelectedRows.Count == 1;
                foreach(DataGridViewRow row in dataGridViewRules.SelectedRows) {
                    int oldIndex = row.Index;
                    DRRule newRule = _bindingSource.List[oldIndex] as DRRule;
                    newRule = (DRRule)newRule.Clone();
                    row.Selected = false;
                    _bindingSource.RemoveAt(oldIndex);
                    newRule.UserEvent = null;
                    _resource.DisplayRules[newRule.Value] = newRule;
                    _bindingSource.Insert(oldIndex, newRule);
                    if(refreshSelectionAfterAction) {
                        dataGridViewRules.ClearSelection();
                        dataGridViewRules.Rows[oldIndex].Selected = true;
                    }
                }
            }
        }

        private void buttonSetDefaultRules_Click(object sender, EventArgs e) {
            // Asks first, since the reset discards every status and user event assigned in the
            // grid.
            if(System.Windows.Forms.DialogResult.Yes == ExtendedMessageBox.Show(rsDefaultValues, DiaText.QUESTION, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2, true, false, false, this)) {
                SetDefaultRules();
            }
        }

        private void buttonAssignUserEvent_Click(object sender, EventArgs e) {
            AssignUserEvent();
        }

        private void buttonAssignStatus_Click(object sender, EventArgs e) {
            AssignStatus();
        }

        private void dataGridViewRules_SelectionChanged(object sender, EventArgs e) {
            // Assigning works on exactly one row, while removing works on one or more, matching
            // AssignStatus/AssignUserEvent and the two remove handlers.
            if(dataGridViewRules.SelectedRows.Count == 1) {
                buttonAssignStatus.Enabled = true;
                buttonAssignUserEvent.Enabled = true;
            }
            else {
                buttonAssignStatus.Enabled = false;
                buttonAssignUserEvent.Enabled = false;
            }
            if(dataGridViewRules.SelectedRows.Count > 0) {
                buttonRemoveStatus.Enabled = true;
                buttonRemoveUserEvent.Enabled = true;
            }
            else {
                buttonRemoveStatus.Enabled = false;
                buttonRemoveUserEvent.Enabled = false;
            }
        }

        private void buttonRemoveStatus_Click(object sender, EventArgs e) {
            // Same clone, remove, modify and reinsert sequence as the user-event removal, but
            // clearing Status.
            if(dataGridViewRules.SelectedRows.Count > 0 && System.Windows.Forms.DialogResult.Yes == ExtendedMessageBox.Show(rsUnassignStatuses, DiaText.QUESTION, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2, true, false, false, this)) {
                bool refreshSelectionAfterAction = dataGridViewRules.SelectedRows.Count == 1;
                foreach(DataGridViewRow row in dataGridViewRules.SelectedRows) {
                    int oldIndex = row.Index;
                    DRRule newRule = _bindingSource.List[oldIndex] as DRRule;
                    newRule = (DRRule)newRule.Clone();
                    row.Selected = false;
                    _bindingSource.RemoveAt(oldIndex);
                    newRule.Status = null;
                    _resource.DisplayRules[newRule.Value] = newRule;
                    _bindingSource.Insert(oldIndex, newRule);
                    if(refreshSelectionAfterAction) {
                        dataGridViewRules.ClearSelection();
                        dataGridViewRules.Rows[oldIndex].Selected = true;
                    }
                }
            }
        }

        /// <summary>
        /// Opens the status picker with the current status for the single selected rule. A null
        /// result or one equal to the current status changes nothing. Otherwise a clone with the
        /// new status replaces the rule in both the binding source and DisplayRules, and its row is
        /// reselected.
        /// </summary>
        private void AssignStatus() {
            if(dataGridViewRules.SelectedRows.Count == 1) {
                int oldIndex = dataGridViewRules.SelectedRows[0].Index;
                DRRule newRule = _bindingSource.List[oldIndex] as DRRule;
                newRule = (DRRule)newRule.Clone();
                DRStatus result = SelectWebStatusDlg.Select(newRule.Status, _statuses);
                if(result != null && !result.Equals(newRule.Status)) {
                    _bindingSource.RemoveAt(oldIndex);
                    newRule.Status = result;
                    _resource.DisplayRules[newRule.Value] = newRule;
                    _bindingSource.Insert(oldIndex, newRule);
                    dataGridViewRules.ClearSelection();
                    dataGridViewRules.Rows[oldIndex].Selected = true;
                }
            }
        }

        private void AssignUserEvent() {
            if(dataGridViewRules.SelectedRows.Count == 1) {
                int oldIndex = dataGridViewRules.SelectedRows[0].Index;
                DRRule newRule = _bindingSource.List[oldIndex] as DRRule;
                newRule = (DRRule)newRule.Clone();
                IDUserEvent selectedUserEvent = null;
                // The picker receives a lookup built from the current assignment's controller and
                // event code, with an empty description, so it can preselect that event.
                if(newRule.UserEvent != null) {
                    selectedUserEvent = new IDUserEvent(newRule.UserEvent.SystemId, newRule.UserEvent.EventCode, string.Empty);
                }
                IDUserEvent result = SelectUserEventDialog.Select(this, _controllers, selectedUserEvent);
                // The rule is replaced only for a non-null result that differs from the current
                // assignment in controller or event code.
                if(result != null && !(newRule.UserEvent != null && result.HWController == newRule.UserEvent.SystemId && result.Code == newRule.UserEvent.EventCode)) {
                    _bindingSource.RemoveAt(oldIndex);
                    // The new assignment takes the controller and code from the picked event and
                    // its default description from the controllers.
                    newRule.UserEvent = new AssignedUserEvent(result.HWController, result.Code, 0, result.GetUserEventDefaultDescription(_controllers), string.Empty, 1, 0);
                    _resource.DisplayRules[newRule.Value] = newRule;
                    _bindingSource.Insert(oldIndex, newRule);
                    dataGridViewRules.ClearSelection();
                    dataGridViewRules.Rows[oldIndex].Selected = true;
                }
            }
        }

        private void dataGridViewRules_CellDoubleClick(object sender, DataGridViewCellEventArgs e) {
            // Columns are 0 value, 1 status image, 2 status name and 3 user event. Double-clicking
            // either status column opens the status picker, the function column opens the
            // user-event picker, and the value column does nothing.
            if(e.ColumnIndex == 1 || e.ColumnIndex == 2) {
                AssignStatus();
            }
            else if(e.ColumnIndex == 3) {
                AssignUserEvent();
            }
        }

        protected override void Dispose(bool disposing) {
            if(disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EditWebResourceDlg));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.buttonHelp = new System.Windows.Forms.Button();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.panelControlButtons = new System.Windows.Forms.Panel();
            this.panelControlButtonsRight = new System.Windows.Forms.Panel();
            this.panelMainContent = new System.Windows.Forms.Panel();
            this.tabControlResource = new System.Windows.Forms.TabControl();
            this.tabPageGeneral = new System.Windows.Forms.TabPage();
            this.tableLayoutPanelGeneral = new System.Windows.Forms.TableLayoutPanel();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.textBoxName = new System.Windows.Forms.TextBox();
            this.textBoxDescription = new System.Windows.Forms.TextBox();
            this.tabPagePartAndRules = new System.Windows.Forms.TabPage();
            this.splitContainerPartAndRules = new System.Windows.Forms.SplitContainer();
            this.panelTreeViewPart = new System.Windows.Forms.Panel();
            this.treeViewPart = new System.Windows.Forms.TreeView();
            this.imageListIcons = new System.Windows.Forms.ImageList(this.components);
            this.panelDataGridRules = new System.Windows.Forms.Panel();
            this.dataGridViewRules = new System.Windows.Forms.DataGridView();
            this.ColumnValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.columnImage = new System.Windows.Forms.DataGridViewImageColumn();
            this.columnName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.columnUserEvent = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panelButtonsContainer = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panelBottomButtonsContainer = new System.Windows.Forms.Panel();
            this.buttonSetDefaultRules = new System.Windows.Forms.Button();
            this.buttonAssignUserEvent = new System.Windows.Forms.Button();
            this.buttonRemoveUserEvent = new System.Windows.Forms.Button();
            this.buttonAssignStatus = new System.Windows.Forms.Button();
            this.buttonRemoveStatus = new System.Windows.Forms.Button();
            this.panelTop = new System.Windows.Forms.Panel();
            this.tableLayoutPanelSelectedPart = new System.Windows.Forms.TableLayoutPanel();
            this.labelSelectedPart = new System.Windows.Forms.Label();
            this.buttonSelectPart = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.panelControlButtons.SuspendLayout();
            this.panelControlButtonsRight.SuspendLayout();
            this.panelMainContent.SuspendLayout();
            this.tabControlResource.SuspendLayout();
            this.tabPageGeneral.SuspendLayout();
            this.tableLayoutPanelGeneral.SuspendLayout();
            this.tabPagePartAndRules.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerPartAndRules)).BeginInit();
            this.splitContainerPartAndRules.Panel1.SuspendLayout();
            this.splitContainerPartAndRules.Panel2.SuspendLayout();
            this.splitContainerPartAndRules.SuspendLayout();
            this.panelTreeViewPart.SuspendLayout();
            this.panelDataGridRules.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewRules)).BeginInit();
            this.panelButtonsContainer.SuspendLayout();
            this.panelBottomButtonsContainer.SuspendLayout();
            this.panelTop.SuspendLayout();
            this.tableLayoutPanelSelectedPart.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonHelp
            // 
            this.buttonHelp.Location = new System.Drawing.Point(235, 3);
            this.buttonHelp.Name = "buttonHelp";
            this.buttonHelp.Size = new System.Drawing.Size(94, 37);
            this.buttonHelp.TabIndex = 8;
            this.buttonHelp.Text = "Help";
            this.buttonHelp.UseVisualStyleBackColor = true;
            this.buttonHelp.Click += new System.EventHandler(this.buttonHelp_Click);
            // 
            // buttonOK
            // 
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Location = new System.Drawing.Point(35, 3);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(94, 37);
            this.buttonOK.TabIndex = 6;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            this.buttonOK.KeyDown += new System.Windows.Forms.KeyEventHandler(this.buttonOK_KeyDown);
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(135, 3);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(94, 37);
            this.buttonCancel.TabIndex = 7;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // panelControlButtons
            // 
            this.panelControlButtons.Controls.Add(this.panelControlButtonsRight);
            this.panelControlButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelControlButtons.Location = new System.Drawing.Point(0, 391);
            this.panelControlButtons.Name = "panelControlButtons";
            this.panelControlButtons.Size = new System.Drawing.Size(718, 46);
            this.panelControlButtons.TabIndex = 9;
            // 
            // panelControlButtonsRight
            // 
            this.panelControlButtonsRight.Controls.Add(this.buttonOK);
            this.panelControlButtonsRight.Controls.Add(this.buttonCancel);
            this.panelControlButtonsRight.Controls.Add(this.buttonHelp);
            this.panelControlButtonsRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelControlButtonsRight.Location = new System.Drawing.Point(342, 0);
            this.panelControlButtonsRight.Name = "panelControlButtonsRight";
            this.panelControlButtonsRight.Size = new System.Drawing.Size(376, 46);
            this.panelControlButtonsRight.TabIndex = 9;
            // 
            // panelMainContent
            // 
            this.panelMainContent.Controls.Add(this.tabControlResource);
            this.panelMainContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelMainContent.Location = new System.Drawing.Point(0, 0);
            this.panelMainContent.Name = "panelMainContent";
            this.panelMainContent.Size = new System.Drawing.Size(718, 391);
            this.panelMainContent.TabIndex = 10;
            // 
            // tabControlResource
            // 
            this.tabControlResource.Controls.Add(this.tabPageGeneral);
            this.tabControlResource.Controls.Add(this.tabPagePartAndRules);
            this.tabControlResource.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlResource.Location = new System.Drawing.Point(0, 0);
            this.tabControlResource.Name = "tabControlResource";
            this.tabControlResource.SelectedIndex = 0;
            this.tabControlResource.Size = new System.Drawing.Size(718, 391);
            this.tabControlResource.TabIndex = 0;
            // 
            // tabPageGeneral
            // 
            this.tabPageGeneral.Controls.Add(this.tableLayoutPanelGeneral);
            this.tabPageGeneral.Location = new System.Drawing.Point(4, 26);
            this.tabPageGeneral.Name = "tabPageGeneral";
            this.tabPageGeneral.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageGeneral.Size = new System.Drawing.Size(710, 361);
            this.tabPageGeneral.TabIndex = 0;
            this.tabPageGeneral.Text = "General";
            this.tabPageGeneral.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanelGeneral
            // 
            this.tableLayoutPanelGeneral.ColumnCount = 2;
            this.tableLayoutPanelGeneral.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 130F));
            this.tableLayoutPanelGeneral.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelGeneral.Controls.Add(this.label1, 0, 0);
            this.tableLayoutPanelGeneral.Controls.Add(this.label2, 0, 1);
            this.tableLayoutPanelGeneral.Controls.Add(this.textBoxName, 1, 0);
            this.tableLayoutPanelGeneral.Controls.Add(this.textBoxDescription, 1, 1);
            this.tableLayoutPanelGeneral.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelGeneral.Location = new System.Drawing.Point(3, 3);
            this.tableLayoutPanelGeneral.Name = "tableLayoutPanelGeneral";
            this.tableLayoutPanelGeneral.RowCount = 3;
            this.tableLayoutPanelGeneral.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanelGeneral.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanelGeneral.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelGeneral.Size = new System.Drawing.Size(704, 355);
            this.tableLayoutPanelGeneral.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label1.Location = new System.Drawing.Point(3, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(124, 30);
            this.label1.TabIndex = 0;
            this.label1.Text = "Name";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label2.Location = new System.Drawing.Point(3, 30);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(124, 30);
            this.label2.TabIndex = 1;
            this.label2.Text = "Description";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // textBoxName
            // 
            this.textBoxName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBoxName.Location = new System.Drawing.Point(133, 3);
            this.textBoxName.Name = "textBoxName";
            this.textBoxName.Size = new System.Drawing.Size(568, 25);
            this.textBoxName.TabIndex = 2;
            this.textBoxName.TextChanged += new System.EventHandler(this.textBoxName_TextChanged);
            // 
            // textBoxDescription
            // 
            this.textBoxDescription.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBoxDescription.Location = new System.Drawing.Point(133, 33);
            this.textBoxDescription.Name = "textBoxDescription";
            this.textBoxDescription.Size = new System.Drawing.Size(568, 25);
            this.textBoxDescription.TabIndex = 3;
            this.textBoxDescription.TextChanged += new System.EventHandler(this.textBoxDescription_TextChanged);
            // 
            // tabPagePartAndRules
            // 
            this.tabPagePartAndRules.Controls.Add(this.splitContainerPartAndRules);
            this.tabPagePartAndRules.Controls.Add(this.panelTop);
            this.tabPagePartAndRules.Location = new System.Drawing.Point(4, 26);
            this.tabPagePartAndRules.Name = "tabPagePartAndRules";
            this.tabPagePartAndRules.Padding = new System.Windows.Forms.Padding(3);
            this.tabPagePartAndRules.Size = new System.Drawing.Size(710, 361);
            this.tabPagePartAndRules.TabIndex = 1;
            this.tabPagePartAndRules.Text = "Part and rules";
            this.tabPagePartAndRules.UseVisualStyleBackColor = true;
            // 
            // splitContainerPartAndRules
            // 
            this.splitContainerPartAndRules.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerPartAndRules.Location = new System.Drawing.Point(3, 45);
            this.splitContainerPartAndRules.Name = "splitContainerPartAndRules";
            // 
            // splitContainerPartAndRules.Panel1
            // 
            this.splitContainerPartAndRules.Panel1.Controls.Add(this.panelTreeViewPart);
            // 
            // splitContainerPartAndRules.Panel2
            // 
            this.splitContainerPartAndRules.Panel2.Controls.Add(this.panelDataGridRules);
            this.splitContainerPartAndRules.Panel2.Controls.Add(this.panelButtonsContainer);
            this.splitContainerPartAndRules.Size = new System.Drawing.Size(704, 313);
            this.splitContainerPartAndRules.SplitterDistance = 336;
            this.splitContainerPartAndRules.TabIndex = 14;
            // 
            // panelTreeViewPart
            // 
            this.panelTreeViewPart.Controls.Add(this.treeViewPart);
            this.panelTreeViewPart.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelTreeViewPart.Location = new System.Drawing.Point(0, 0);
            this.panelTreeViewPart.Name = "panelTreeViewPart";
            this.panelTreeViewPart.Size = new System.Drawing.Size(336, 313);
            this.panelTreeViewPart.TabIndex = 13;
            // 
            // treeViewPart
            // 
            this.treeViewPart.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeViewPart.HideSelection = false;
            this.treeViewPart.ImageIndex = 0;
            this.treeViewPart.ImageList = this.imageListIcons;
            this.treeViewPart.Location = new System.Drawing.Point(0, 0);
            this.treeViewPart.Name = "treeViewPart";
            this.treeViewPart.SelectedImageIndex = 0;
            this.treeViewPart.Size = new System.Drawing.Size(336, 313);
            this.treeViewPart.TabIndex = 0;
            this.treeViewPart.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeViewPart_AfterSelect);
            this.treeViewPart.DoubleClick += new System.EventHandler(this.treeViewPart_DoubleClick);
            // 
            // imageListIcons
            // 
            this.imageListIcons.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListIcons.ImageStream")));
            this.imageListIcons.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListIcons.Images.SetKeyName(0, "input.png");
            this.imageListIcons.Images.SetKeyName(1, "output.png");
            this.imageListIcons.Images.SetKeyName(2, "register14.png");
            this.imageListIcons.Images.SetKeyName(3, "timer_14.png");
            this.imageListIcons.Images.SetKeyName(4, "warning_14.png");
            this.imageListIcons.Images.SetKeyName(5, "GS_Module_14.png");
            this.imageListIcons.Images.SetKeyName(6, "GS_System_14.png");
            // 
            // panelDataGridRules
            // 
            this.panelDataGridRules.Controls.Add(this.dataGridViewRules);
            this.panelDataGridRules.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelDataGridRules.Location = new System.Drawing.Point(0, 0);
            this.panelDataGridRules.Name = "panelDataGridRules";
            this.panelDataGridRules.Size = new System.Drawing.Size(322, 313);
            this.panelDataGridRules.TabIndex = 14;
            // 
            // dataGridViewRules
            // 
            this.dataGridViewRules.AllowUserToAddRows = false;
            this.dataGridViewRules.AllowUserToDeleteRows = false;
            this.dataGridViewRules.AllowUserToResizeColumns = false;
            this.dataGridViewRules.AllowUserToResizeRows = false;
            this.dataGridViewRules.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewRules.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnValue,
            this.columnImage,
            this.columnName,
            this.columnUserEvent});
            this.dataGridViewRules.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewRules.Enabled = false;
            this.dataGridViewRules.Location = new System.Drawing.Point(0, 0);
            this.dataGridViewRules.Margin = new System.Windows.Forms.Padding(10);
            this.dataGridViewRules.Name = "dataGridViewRules";
            this.dataGridViewRules.RowHeadersVisible = false;
            this.dataGridViewRules.RowTemplate.Height = 34;
            this.dataGridViewRules.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewRules.Size = new System.Drawing.Size(322, 313);
            this.dataGridViewRules.TabIndex = 12;
            this.dataGridViewRules.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewRules_CellDoubleClick);
            this.dataGridViewRules.SelectionChanged += new System.EventHandler(this.dataGridViewRules_SelectionChanged);
            // 
            // ColumnValue
            // 
            this.ColumnValue.DataPropertyName = "Value";
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.ColumnValue.DefaultCellStyle = dataGridViewCellStyle1;
            this.ColumnValue.HeaderText = "V";
            this.ColumnValue.MinimumWidth = 40;
            this.ColumnValue.Name = "ColumnValue";
            this.ColumnValue.ReadOnly = true;
            this.ColumnValue.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ColumnValue.Width = 40;
            // 
            // columnImage
            // 
            this.columnImage.DataPropertyName = "Img";
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.NullValue = null;
            this.columnImage.DefaultCellStyle = dataGridViewCellStyle2;
            this.columnImage.HeaderText = "";
            this.columnImage.MinimumWidth = 34;
            this.columnImage.Name = "columnImage";
            this.columnImage.ReadOnly = true;
            this.columnImage.Width = 34;
            // 
            // columnName
            // 
            this.columnName.DataPropertyName = "StatusName";
            this.columnName.HeaderText = "Status";
            this.columnName.Name = "columnName";
            this.columnName.ReadOnly = true;
            this.columnName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // columnUserEvent
            // 
            this.columnUserEvent.DataPropertyName = "UserEventName";
            this.columnUserEvent.HeaderText = "Function";
            this.columnUserEvent.Name = "columnUserEvent";
            this.columnUserEvent.ReadOnly = true;
            this.columnUserEvent.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.columnUserEvent.Width = 140;
            // 
            // panelButtonsContainer
            // 
            this.panelButtonsContainer.Controls.Add(this.panel1);
            this.panelButtonsContainer.Controls.Add(this.panelBottomButtonsContainer);
            this.panelButtonsContainer.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelButtonsContainer.Enabled = false;
            this.panelButtonsContainer.Location = new System.Drawing.Point(322, 0);
            this.panelButtonsContainer.Name = "panelButtonsContainer";
            this.panelButtonsContainer.Size = new System.Drawing.Size(42, 313);
            this.panelButtonsContainer.TabIndex = 13;
            // 
            // panel1
            // 
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Padding = new System.Windows.Forms.Padding(4);
            this.panel1.Size = new System.Drawing.Size(42, 56);
            this.panel1.TabIndex = 1;
            // 
            // panelBottomButtonsContainer
            // 
            this.panelBottomButtonsContainer.Controls.Add(this.buttonSetDefaultRules);
            this.panelBottomButtonsContainer.Controls.Add(this.buttonAssignUserEvent);
            this.panelBottomButtonsContainer.Controls.Add(this.buttonRemoveUserEvent);
            this.panelBottomButtonsContainer.Controls.Add(this.buttonAssignStatus);
            this.panelBottomButtonsContainer.Controls.Add(this.buttonRemoveStatus);
            this.panelBottomButtonsContainer.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelBottomButtonsContainer.Location = new System.Drawing.Point(0, 88);
            this.panelBottomButtonsContainer.Name = "panelBottomButtonsContainer";
            this.panelBottomButtonsContainer.Padding = new System.Windows.Forms.Padding(4);
            this.panelBottomButtonsContainer.Size = new System.Drawing.Size(42, 225);
            this.panelBottomButtonsContainer.TabIndex = 0;
            // 
            // buttonSetDefaultRules
            // 
            this.buttonSetDefaultRules.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.buttonSetDefaultRules.Image = global::SelriVex.Dialogs.Properties.Resources.anchor_16;
            this.buttonSetDefaultRules.Location = new System.Drawing.Point(4, 71);
            this.buttonSetDefaultRules.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.buttonSetDefaultRules.Name = "buttonSetDefaultRules";
            this.buttonSetDefaultRules.Size = new System.Drawing.Size(34, 30);
            this.buttonSetDefaultRules.TabIndex = 7;
            this.buttonSetDefaultRules.Click += new System.EventHandler(this.buttonSetDefaultRules_Click);
            // 
            // buttonAssignUserEvent
            // 
            this.buttonAssignUserEvent.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.buttonAssignUserEvent.Enabled = false;
            this.buttonAssignUserEvent.Image = global::SelriVex.Dialogs.Properties.Resources.function_Add_24;
            this.buttonAssignUserEvent.Location = new System.Drawing.Point(4, 101);
            this.buttonAssignUserEvent.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.buttonAssignUserEvent.Name = "buttonAssignUserEvent";
            this.buttonAssignUserEvent.Size = new System.Drawing.Size(34, 30);
            this.buttonAssignUserEvent.TabIndex = 9;
            this.buttonAssignUserEvent.Click += new System.EventHandler(this.buttonAssignUserEvent_Click);
            // 
            // buttonRemoveUserEvent
            // 
            this.buttonRemoveUserEvent.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.buttonRemoveUserEvent.Enabled = false;
            this.buttonRemoveUserEvent.Image = global::SelriVex.Dialogs.Properties.Resources.function_delete_24;
            this.buttonRemoveUserEvent.Location = new System.Drawing.Point(4, 131);
            this.buttonRemoveUserEvent.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.buttonRemoveUserEvent.Name = "buttonRemoveUserEvent";
            this.buttonRemoveUserEvent.Size = new System.Drawing.Size(34, 30);
            this.buttonRemoveUserEvent.TabIndex = 5;
            this.buttonRemoveUserEvent.Click += new System.EventHandler(this.buttonUnassignUserEvent_Click);
            // 
            // buttonAssignStatus
            // 
            this.buttonAssignStatus.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.buttonAssignStatus.Enabled = false;
            this.buttonAssignStatus.Image = global::SelriVex.Dialogs.Properties.Resources.status_add_24;
            this.buttonAssignStatus.Location = new System.Drawing.Point(4, 161);
            this.buttonAssignStatus.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.buttonAssignStatus.Name = "buttonAssignStatus";
            this.buttonAssignStatus.Size = new System.Drawing.Size(34, 30);
            this.buttonAssignStatus.TabIndex = 6;
            this.buttonAssignStatus.Click += new System.EventHandler(this.buttonAssignStatus_Click);
            // 
            // buttonRemoveStatus
            // 
            this.buttonRemoveStatus.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.buttonRemoveStatus.Enabled = false;
            this.buttonRemoveStatus.Image = global::SelriVex.Dialogs.Properties.Resources.status_remove_24;
            this.buttonRemoveStatus.Location = new System.Drawing.Point(4, 191);
            this.buttonRemoveStatus.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.buttonRemoveStatus.Name = "buttonRemoveStatus";
            this.buttonRemoveStatus.Size = new System.Drawing.Size(34, 30);
            this.buttonRemoveStatus.TabIndex = 7;
            this.buttonRemoveStatus.Click += new System.EventHandler(this.buttonRemoveStatus_Click);
            // 
            // panelTop
            // 
            this.panelTop.Controls.Add(this.tableLayoutPanelSelectedPart);
            this.panelTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelTop.Location = new System.Drawing.Point(3, 3);
            this.panelTop.Name = "panelTop";
            this.panelTop.Size = new System.Drawing.Size(704, 42);
            this.panelTop.TabIndex = 12;
            // 
            // tableLayoutPanelSelectedPart
            // 
            this.tableLayoutPanelSelectedPart.ColumnCount = 3;
            this.tableLayoutPanelSelectedPart.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 70F));
            this.tableLayoutPanelSelectedPart.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelSelectedPart.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 43F));
            this.tableLayoutPanelSelectedPart.Controls.Add(this.labelSelectedPart, 1, 0);
            this.tableLayoutPanelSelectedPart.Controls.Add(this.buttonSelectPart, 2, 0);
            this.tableLayoutPanelSelectedPart.Controls.Add(this.label3, 0, 0);
            this.tableLayoutPanelSelectedPart.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelSelectedPart.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanelSelectedPart.Name = "tableLayoutPanelSelectedPart";
            this.tableLayoutPanelSelectedPart.RowCount = 2;
            this.tableLayoutPanelSelectedPart.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 39F));
            this.tableLayoutPanelSelectedPart.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 21F));
            this.tableLayoutPanelSelectedPart.Size = new System.Drawing.Size(704, 42);
            this.tableLayoutPanelSelectedPart.TabIndex = 1;
            // 
            // labelSelectedPart
            // 
            this.labelSelectedPart.AutoSize = true;
            this.labelSelectedPart.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelSelectedPart.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labelSelectedPart.Location = new System.Drawing.Point(73, 0);
            this.labelSelectedPart.Name = "labelSelectedPart";
            this.labelSelectedPart.Size = new System.Drawing.Size(585, 39);
            this.labelSelectedPart.TabIndex = 11;
            this.labelSelectedPart.Text = "not selected";
            this.labelSelectedPart.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // buttonSelectPart
            // 
            this.buttonSelectPart.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonSelectPart.Enabled = false;
            this.buttonSelectPart.Image = global::SelriVex.Dialogs.Properties.Resources.enter24;
            this.buttonSelectPart.Location = new System.Drawing.Point(664, 4);
            this.buttonSelectPart.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.buttonSelectPart.Name = "buttonSelectPart";
            this.buttonSelectPart.Size = new System.Drawing.Size(37, 31);
            this.buttonSelectPart.TabIndex = 10;
            this.buttonSelectPart.Click += new System.EventHandler(this.buttonSelectPart_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label3.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label3.Location = new System.Drawing.Point(3, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(64, 39);
            this.label3.TabIndex = 0;
            this.label3.Text = "Part";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // EditWebResourceDlg
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(228)))), ((int)(((byte)(242)))));
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(718, 437);
            this.Controls.Add(this.panelMainContent);
            this.Controls.Add(this.panelControlButtons);
            this.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(397, 476);
            this.Name = "EditWebResourceDlg";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Edit resource";
            this.Shown += new System.EventHandler(this.EditWebResourceDlg_Shown);
            this.panelControlButtons.ResumeLayout(false);
            this.panelControlButtonsRight.ResumeLayout(false);
            this.panelMainContent.ResumeLayout(false);
            this.tabControlResource.ResumeLayout(false);
            this.tabPageGeneral.ResumeLayout(false);
            this.tableLayoutPanelGeneral.ResumeLayout(false);
            this.tableLayoutPanelGeneral.PerformLayout();
            this.tabPagePartAndRules.ResumeLayout(false);
            this.splitContainerPartAndRules.Panel1.ResumeLayout(false);
            this.splitContainerPartAndRules.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerPartAndRules)).EndInit();
            this.splitContainerPartAndRules.ResumeLayout(false);
            this.panelTreeViewPart.ResumeLayout(false);
            this.panelDataGridRules.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewRules)).EndInit();
            this.panelButtonsContainer.ResumeLayout(false);
            this.panelBottomButtonsContainer.ResumeLayout(false);
            this.panelTop.ResumeLayout(false);
            this.tableLayoutPanelSelectedPart.ResumeLayout(false);
            this.tableLayoutPanelSelectedPart.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button buttonHelp;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Panel panelControlButtons;
        private System.Windows.Forms.Panel panelMainContent;
        private System.Windows.Forms.TabControl tabControlResource;
        private System.Windows.Forms.TabPage tabPageGeneral;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelGeneral;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox textBoxName;
        private System.Windows.Forms.TextBox textBoxDescription;
        private System.Windows.Forms.TabPage tabPagePartAndRules;
        /// <summary>
        /// Holds controller, module and part nodes; its icons come from imageListIcons by index.
        /// </summary>
        private System.Windows.Forms.TreeView treeViewPart;
        private System.Windows.Forms.Panel panelTreeViewPart;
        private System.Windows.Forms.Panel panelTop;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelSelectedPart;
        private System.Windows.Forms.Label labelSelectedPart;
        private System.Windows.Forms.Button buttonSelectPart;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Panel panelControlButtonsRight;
        /// <summary>
        /// Starts disabled and is enabled by SelectPart once a part is applied.
        /// </summary>
        private System.Windows.Forms.DataGridView dataGridViewRules;
        private System.Windows.Forms.SplitContainer splitContainerPartAndRules;
        private System.Windows.Forms.Panel panelDataGridRules;
        private System.Windows.Forms.Panel panelButtonsContainer;
        private System.Windows.Forms.Panel panelBottomButtonsContainer;
        private System.Windows.Forms.Button buttonAssignUserEvent;
        private System.Windows.Forms.Button buttonRemoveUserEvent;
        private System.Windows.Forms.Button buttonAssignStatus;
        private System.Windows.Forms.Button buttonRemoveStatus;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button buttonSetDefaultRules;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnValue;
        private System.Windows.Forms.DataGridViewImageColumn columnImage;
        private System.Windows.Forms.DataGridViewTextBoxColumn columnName;
        private System.Windows.Forms.DataGridViewTextBoxColumn columnUserEvent;
        /// <summary>
        /// Image order is relied on by index in the PopulateTreeNode methods.
        /// </summary>
        private System.Windows.Forms.ImageList imageListIcons;

        #endregion

        /// <summary>
        /// Confirmation shown before SetDefaultRules replaces all rules.
        /// </summary>
        [Translatable]
        private static string rsDefaultValues = "Do you really want to reset the rules to defaults?";
        [Translatable]
        private static string rsUnassignUserFunctions = "Do you really want to unassign user functions for selected values?";
        [Translatable]
        private static string rsUnassignStatuses = "Do you really want to unassign statuses for selected values?";
        /// <summary>
        /// Shown by buttonOK_Click when the name is empty or whitespace.
        /// </summary>
        [Translatable]
        private static string rsNameCannotBeBlank = "The resource name cannot be blank.";
        [Translatable]
        private static string rsPartHasToBeSelected = "The resource part has to be selected.";
        /// <summary>
        /// Shown by SelectPart before switching to a part of another resource type. Answering Yes
        /// resets the rules to defaults.
        /// </summary>
        [Translatable]
        private static string rsResourceTypeDifferent = "You are going to change the type of the resource part.\r\nThis will reset all rules for the values.\r\nDo you wish to continue?";
    }
}
