using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Jalbeno.Core.Controls.Filter
{
    /// <summary>
    /// A tree of check boxes whose node names (keys) are what a filter stores; the subclass fills
    /// the nodes on first use, when the data can be read.
    /// </summary>
    public abstract class FilterTreeView : UserControl
    {
        private readonly TreeView m_tree = new TreeView { Dock = DockStyle.Fill, CheckBoxes = true, BorderStyle = BorderStyle.None };
        private bool m_filled;
        private bool m_checking;

        protected FilterTreeView()
        {
            Controls.Add(m_tree);
            ShowBorder = true;
            m_tree.AfterCheck += (s, e) => OnTreeViewAfterSelect();
            m_tree.AfterCheck += (s, e) => { if (TreeViewAfterCheck != null) TreeViewAfterCheck(this, System.EventArgs.Empty); };
            m_tree.AfterCheck += (s, e) => { if (ActiveNodeNamesChanged != null) ActiveNodeNamesChanged(this, System.EventArgs.Empty); };
            m_tree.AfterSelect += (s, e) => OnTreeViewAfterSelect();
            m_tree.AfterCheck += (s, e) =>
            {
                // RestrictedCheckboxes keeps the last checked node checked.
                if (m_checking || SelectionType != TreeViewSelectionType.RestrictedCheckboxes || e.Node.Checked || CheckedNodes().Any())
                    return;
                m_checking = true;
                e.Node.Checked = true;
                m_checking = false;
            };
        }

        public TreeViewSelectionType SelectionType { get; set; }

        /// <summary>Raised when a node is checked, unchecked or selected.</summary>
        public event System.EventHandler TreeViewAfterSelect;

        /// <summary>Raised when a node is checked or unchecked.</summary>
        public event System.EventHandler TreeViewAfterCheck;

        /// <summary>Raised when a node is checked or unchecked: a binding to ActiveNodeNames takes its value then.</summary>
        public event System.EventHandler ActiveNodeNamesChanged;

        private void OnTreeViewAfterSelect()
        {
            if (TreeViewAfterSelect != null)
                TreeViewAfterSelect(this, System.EventArgs.Empty);
        }

        public bool HasCheckedNodes
        {
            get { return CheckedNodes().Any(); }
        }

        /// <summary>Shows all nodes.</summary>
        public void Expand()
        {
            m_tree.ExpandAll();
        }

        /// <summary>The texts of the checked nodes, separated by ", "; AllCaption (when set) while all are checked.</summary>
        public string CheckedNodesText
        {
            get { return !string.IsNullOrEmpty(AllCaption) && Nodes().Any() && Nodes().All(n => n.Checked) ? AllCaption : string.Join(", ", CheckedNodes().Select(n => n.Text)); }
        }

        /// <summary>The text standing for all nodes checked.</summary>
        public string AllCaption { get; set; }

        /// <summary>Whether no checked node gives an empty list (otherwise null).</summary>
        public bool NoChecketItemsAsEmptyList { get; set; }

        public bool ShowBorder
        {
            get { return BorderStyle != BorderStyle.None; }
            set { BorderStyle = value ? BorderStyle.FixedSingle : BorderStyle.None; }
        }

        /// <summary>The names of the checked nodes; setting checks exactly the named nodes.</summary>
        public List<string> ActiveNodeNames
        {
            get
            {
                List<string> names = CheckedNodes().Select(n => n.Name).ToList();
                return names.Count == 0 && !NoChecketItemsAsEmptyList ? null : names;
            }
            set
            {
                foreach (TreeNode node in Nodes())
                    node.Checked = value != null && value.Contains(node.Name);
            }
        }

        /// <summary>Checks or unchecks every node.</summary>
        public void SetAllCheckState(bool check)
        {
            foreach (TreeNode node in Nodes())
                node.Checked = check;
        }

        protected abstract void Fill();

        protected void AddNode(string name, string text, object tag)
        {
            m_tree.Nodes.Add(new TreeNode(text) { Name = name, Tag = tag });
        }

        /// <summary>Adds the node below the group's node (made on first use).</summary>
        protected void AddNode(string group, string name, string text, object tag)
        {
            TreeNode groupNode = m_tree.Nodes.Cast<TreeNode>().FirstOrDefault(n => n.Tag == null && n.Text == group)
                                 ?? m_tree.Nodes[m_tree.Nodes.Add(new TreeNode(group))];
            groupNode.Nodes.Add(new TreeNode(text) { Name = name, Tag = tag });
        }

        /// <summary>Fills the tree anew.</summary>
        protected void Refill()
        {
            m_tree.Nodes.Clear();
            m_filled = false;
            Nodes();
        }

        protected IEnumerable<TreeNode> CheckedNodes()
        {
            return Nodes().Where(n => n.Checked);
        }

        protected IEnumerable<TreeNode> Nodes()
        {
            if (!m_filled && !DesignUtilities.InDesignMode)
            {
                m_filled = true;
                Fill();
            }
            return m_tree.Nodes.Cast<TreeNode>().SelectMany(n => n.Tag == null ? n.Nodes.Cast<TreeNode>() : new[] { n }).ToList();
        }
    }
}
