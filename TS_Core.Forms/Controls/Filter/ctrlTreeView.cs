using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Jalbeno.Framework.Forms.Controls;

namespace Jalbeno.Core.Controls.Filter
{
    /// <summary>
    /// A tree of check boxes the subclass fills (treeView): checking a container node (TriStateTreeNode)
    /// checks its children and the children check their container. The active nodes are the checked
    /// nodes whose parent is not checked (a checked container stands for its children).
    /// </summary>
    public class ctrlTreeView : UserControl
    {
        protected readonly TreeView treeView = new TreeView { Dock = DockStyle.Fill, CheckBoxes = true };
        private bool m_checking;

        /// <summary>Raised after the user (or the code) checked or unchecked a node.</summary>
        public event EventHandler TreeViewAfterCheck;

        /// <summary>Raised after a node was checked or unchecked: a binding to ActiveNodeNames takes its value then.</summary>
        public event EventHandler ActiveNodeNamesChanged;

        public ctrlTreeView()
        {
            Controls.Add(treeView);
            treeView.AfterCheck += (sender, e) =>
            {
                if (m_checking)
                    return;
                m_checking = true;
                var node = e.Node as TriStateTreeNode;
                if (node != null)
                    node.UpdateCheckStates();
                m_checking = false;
                if (TreeViewAfterCheck != null)
                    TreeViewAfterCheck(this, EventArgs.Empty);
                if (ActiveNodeNamesChanged != null)
                    ActiveNodeNamesChanged(this, EventArgs.Empty);
            };
        }

        public TreeViewSelectionType SelectionType { get; set; }

        /// <summary>Whether no checked node gives an empty list of checked items (otherwise null: no filter).</summary>
        public bool NoChecketItemsAsEmptyList { get; set; }

        public bool ShowBorder
        {
            get { return BorderStyle != BorderStyle.None; }
            set { BorderStyle = value ? BorderStyle.FixedSingle : BorderStyle.None; }
        }

        /// <summary>The items (tags) of the checked nodes; none checked gives null unless NoChecketItemsAsEmptyList.</summary>
        protected List<T> CheckedItems<T>()
        {
            List<T> items = AllNodes(treeView.Nodes).Where(n => n.Checked).Select(n => n.Tag).OfType<T>().ToList();
            return items.Count == 0 && !NoChecketItemsAsEmptyList ? null : items;
        }

        /// <summary>The checked nodes whose parent is not checked.</summary>
        public IEnumerable<TreeNode> ActiveNodes
        {
            get { return AllNodes(treeView.Nodes).Where(n => n.Checked && (n.Parent == null || !n.Parent.Checked)).ToList(); }
        }

        /// <summary>The names of the active nodes; setting checks exactly the named nodes (null: none).</summary>
        public List<string> ActiveNodeNames
        {
            get { return ActiveNodes.Select(n => n.Name).ToList(); }
            set
            {
                m_checking = true;
                foreach (TreeNode node in AllNodes(treeView.Nodes))
                    node.Checked = value != null && value.Contains(node.Name);
                foreach (TriStateTreeNode container in AllNodes(treeView.Nodes).OfType<TriStateTreeNode>().Where(n => n.IsContainer && n.Nodes.Count > 0))
                    container.Checked = container.Nodes.Cast<TreeNode>().All(n => n.Checked);
                m_checking = false;
            }
        }

        /// <summary>The text telling what is checked (the texts of the active nodes; AllCaption, when set, while all are checked).</summary>
        public virtual string ActiveNoteCaptions
        {
            get { return !string.IsNullOrEmpty(AllCaption) && treeView.Nodes.Count > 0 && AllNodes(treeView.Nodes).All(n => n.Checked) ? AllCaption : string.Join(", ", ActiveNodes.Select(n => n.Text)); }
        }

        /// <summary>The text standing for all nodes checked.</summary>
        public string AllCaption { get; set; }

        /// <summary>Whether every node is checked, or a root node is.</summary>
        public bool AllOrRootChecked()
        {
            List<TreeNode> nodes = AllNodes(treeView.Nodes).ToList();
            return nodes.All(n => n.Checked) || treeView.Nodes.Cast<TreeNode>().Any(n => n.Checked);
        }

        private static IEnumerable<TreeNode> AllNodes(TreeNodeCollection nodes)
        {
            foreach (TreeNode node in nodes)
            {
                yield return node;
                foreach (TreeNode child in AllNodes(node.Nodes))
                    yield return child;
            }
        }
    }
}
