using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace nsGARNOTIA
{
    /// <summary>
    /// Tree view whose selection is a list of nodes. A click on a node's label selects that node
    /// alone, a Ctrl+click adds it to the selection or removes it. The selected nodes are drawn in
    /// the highlight colours; the control's own single selection is never used.
    /// </summary>
    public class MultiSelectTreeview : TreeView
    {
        private List<TreeNode> m_selectedNodes;

        public MultiSelectTreeview()
        {
            m_selectedNodes = new List<TreeNode>();
        }

        /// <summary>
        /// Setting replaces the selection without raising AfterSelect.
        /// </summary>
        public List<TreeNode> SelectedNodes
        {
            get { return m_selectedNodes; }
            set
            {
                List<TreeNode> nodes = new List<TreeNode>();
                if (value != null)
                {
                    foreach (TreeNode node in value)
                    {
                        if (node != null && !nodes.Contains(node))
                        {
                            nodes.Add(node);
                        }
                    }
                }
                foreach (TreeNode node in m_selectedNodes)
                {
                    HighlightNode(node, false);
                }
                m_selectedNodes = nodes;
                foreach (TreeNode node in m_selectedNodes)
                {
                    HighlightNode(node, true);
                }
            }
        }

        /// <summary>
        /// The first selected node, or null. Setting selects that node alone (or nothing) and
        /// raises AfterSelect.
        /// </summary>
        public new TreeNode SelectedNode
        {
            get { return m_selectedNodes.Count > 0 ? m_selectedNodes[0] : null; }
            set
            {
                List<TreeNode> nodes = new List<TreeNode>();
                nodes.Add(value);
                SelectedNodes = nodes;
                OnAfterSelect(new TreeViewEventArgs(value, TreeViewAction.Unknown));
            }
        }

        /// <summary>
        /// The control's own selection is refused, so only the list above is ever selected.
        /// </summary>
        protected override void OnBeforeSelect(TreeViewCancelEventArgs e)
        {
            base.OnBeforeSelect(e);
            e.Cancel = true;
        }

        /// <summary>
        /// The selection changes when the left button is released over a node's label.
        /// </summary>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            TreeNode node = GetNodeAt(e.Location);
            if (e.Button == MouseButtons.Left && node != null && node.Bounds.Contains(e.Location))
            {
                List<TreeNode> nodes = new List<TreeNode>();
                if ((Control.ModifierKeys & Keys.Control) != Keys.None)
                {
                    nodes.AddRange(m_selectedNodes);
                    if (!nodes.Remove(node))
                    {
                        nodes.Add(node);
                    }
                }
                else
                {
                    nodes.Add(node);
                }
                SelectedNodes = nodes;
                OnAfterSelect(new TreeViewEventArgs(node, TreeViewAction.ByMouse));
            }
            base.OnMouseUp(e);
        }

        private static void HighlightNode(TreeNode node, bool selected)
        {
            node.BackColor = selected ? SystemColors.Highlight : Color.Empty;
            node.ForeColor = selected ? SystemColors.HighlightText : Color.Empty;
        }
    }
}
