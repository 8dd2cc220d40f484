using System.Linq;
using System.Windows.Forms;

namespace Jalbeno.Framework.Forms.Controls
{
    /// <summary>
    /// A tree node whose check follows its children: a container is checked when all its children
    /// are, and checking it checks them all; IsIndeterminate tells that only some are checked.
    /// </summary>
    public class TriStateTreeNode : TreeNode
    {
        public TriStateTreeNode(string text)
            : base(text)
        {
        }

        /// <summary>Whether the node stands for its children.</summary>
        public bool IsContainer { get; set; }

        /// <summary>Whether some but not all children are checked.</summary>
        public bool IsIndeterminate
        {
            get
            {
                int checkedCount = Nodes.Cast<TreeNode>().Count(n => n.Checked);
                return IsContainer && checkedCount > 0 && checkedCount < Nodes.Count;
            }
        }

        /// <summary>Gives the children the node's check (a container), or the parent the check of all its children.</summary>
        public void UpdateCheckStates()
        {
            if (IsContainer)
            {
                foreach (TreeNode child in Nodes)
                    child.Checked = Checked;
            }
            var parent = Parent as TriStateTreeNode;
            if (parent != null && parent.IsContainer)
                parent.Checked = parent.Nodes.Cast<TreeNode>().All(n => n.Checked);
        }
    }
}
