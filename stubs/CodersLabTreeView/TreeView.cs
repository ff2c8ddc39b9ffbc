// Stand-in for CodersLab.Windows.Controls.TreeView (outside code, not served): a TreeView whose nodes can be
// selected several at once (Ctrl+click toggles a node, Shift+click takes the visible range from the last
// clicked node), with only the members the project uses: SelectionMode, SelectedNodes, SelectionBackColor.
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace CodersLab.Windows.Controls
{
    public enum TreeViewSelectionMode
    {
        SingleSelect,
        MultiSelect
    }

    public class TreeView : System.Windows.Forms.TreeView
    {
        private readonly List<TreeNode> _selectedNodes = new List<TreeNode>();
        private TreeViewSelectionMode _selectionMode = TreeViewSelectionMode.SingleSelect;
        private TreeNode _anchor;

        public Color SelectionBackColor { get; set; } = SystemColors.Highlight;

        public TreeViewSelectionMode SelectionMode
        {
            get { return _selectionMode; }
            set
            {
                _selectionMode = value;
                if (value == TreeViewSelectionMode.SingleSelect && _selectedNodes.Count > 1)
                    SetSelection(new List<TreeNode> { _selectedNodes[_selectedNodes.Count - 1] });
            }
        }

        /// <summary>The selected nodes, in the order they were selected.</summary>
        public List<TreeNode> SelectedNodes
        {
            get { return _selectedNodes; }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            // Ctrl+click on the node that already holds the native selection raises no AfterSelect:
            // toggle it here.
            TreeNode node = GetNodeAt(e.Location);
            if (node != null && node == SelectedNode && e.Button == MouseButtons.Left)
                OnAfterSelect(new TreeViewEventArgs(node, TreeViewAction.ByMouse));
            base.OnMouseDown(e);
        }

        protected override void OnAfterSelect(TreeViewEventArgs e)
        {
            bool multi = _selectionMode == TreeViewSelectionMode.MultiSelect;
            Keys modifiers = ModifierKeys;
            List<TreeNode> selection = new List<TreeNode>(_selectedNodes);

            if (multi && (modifiers & Keys.Control) != 0)
            {
                if (!selection.Remove(e.Node))
                    selection.Add(e.Node);
                _anchor = e.Node;
            }
            else if (multi && (modifiers & Keys.Shift) != 0 && _anchor != null)
            {
                selection = VisibleRange(_anchor, e.Node);
            }
            else
            {
                selection = new List<TreeNode> { e.Node };
                _anchor = e.Node;
            }

            SetSelection(selection);
            base.OnAfterSelect(e);
        }

        private List<TreeNode> VisibleRange(TreeNode from, TreeNode to)
        {
            List<TreeNode> range = new List<TreeNode>();
            bool inside = false;
            for (TreeNode node = Nodes.Count > 0 ? Nodes[0] : null; node != null; node = node.NextVisibleNode)
            {
                bool end = node == from || node == to;
                if (end || inside)
                    range.Add(node);
                if (end && (inside || from == to))
                    break;
                if (end)
                    inside = true;
            }
            return range;
        }

        private void SetSelection(List<TreeNode> selection)
        {
            foreach (TreeNode node in _selectedNodes)
            {
                node.BackColor = Color.Empty;
                node.ForeColor = Color.Empty;
            }
            _selectedNodes.Clear();
            _selectedNodes.AddRange(selection);
            foreach (TreeNode node in _selectedNodes)
            {
                node.BackColor = SelectionBackColor;
                node.ForeColor = SystemColors.HighlightText;
            }
        }
    }
}
