// Stand-in for DevExpress.XtraTreeList.TreeList (DevExpress): a tree whose nodes hold a value per
// column, drawn on a Windows Forms TreeView as "value1: value2 ..." of the visible columns.
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.XtraTreeList
{
    public class TreeList : UserControl
    {
        private readonly TreeView m_tree = new TreeView { Dock = DockStyle.Fill };

        public TreeList()
        {
            Columns = new TreeListColumnCollection();
            Controls.Add(m_tree);
        }

        public TreeListColumnCollection Columns { get; private set; }

        /// <summary>Adds a node with one value per column below the parent (null: at the top).</summary>
        public TreeListNode AppendNode(object nodeData, TreeListNode parentNode)
        {
            var values = (object[])nodeData;
            string text = string.Join(": ", Columns.Select((column, i) => new { column, i })
                .Where(c => c.column.Visible && c.i < values.Length && values[c.i] != null && values[c.i].ToString().Length > 0)
                .Select(c => values[c.i].ToString()));

            var node = new TreeNode(text);
            (parentNode == null ? m_tree.Nodes : parentNode.Node.Nodes).Add(node);
            return new TreeListNode(node);
        }

        public void ExpandAll()
        {
            m_tree.ExpandAll();
        }
    }
}
