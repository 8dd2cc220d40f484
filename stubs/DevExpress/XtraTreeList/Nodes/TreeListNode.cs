// Stand-in for DevExpress.XtraTreeList.Nodes.TreeListNode (DevExpress): a node of a tree list.
using System.Windows.Forms;

namespace DevExpress.XtraTreeList.Nodes
{
    public class TreeListNode
    {
        internal TreeListNode(TreeNode node)
        {
            Node = node;
        }

        internal TreeNode Node { get; private set; }
    }
}
