// Stand-in for ComponentOne C1FlexGrid: the outline node of a row (a group heading or subtotal): its level,
// its child rows (the rows below it up to the next node of its level or higher). Collapsing a node hides
// those rows.
namespace C1.Win.C1FlexGrid
{
    public class Node
    {
        private readonly Row m_row;
        private int m_level;
        private bool m_expanded = true;

        internal Node(Row row) : this(row, 0)
        {
        }

        internal Node(Row row, int level)
        {
            m_row = row;
            m_level = level;
        }

        public Row Row
        {
            get { return m_row; }
        }

        public int Level
        {
            get { return m_level; }
            set { m_level = value; if (m_row.Grid != null) m_row.Grid.Invalidate(); }
        }

        public bool Expanded
        {
            get { return m_expanded; }
            set
            {
                m_expanded = value;
                RowCollection rows = m_row.Collection;
                if (rows == null) return;
                for (int i = m_row.Index + 1; i < rows.Count && !(rows[i].IsNode && rows[i].Node.Level <= m_level); i++)
                {
                    Node parent = rows.NodeAbove(i);
                    rows[i].Visible = value && (parent == this || parent == null || parent.IsShown);
                }
            }
        }

        /// <summary>True when this node and all nodes above it are expanded.</summary>
        internal bool IsShown
        {
            get
            {
                if (!m_expanded) return false;
                Node parent = m_row.Collection.NodeAbove(m_row.Index, m_level);
                return parent == null || parent.IsShown;
            }
        }

        /// <summary>The rows below up to the next node of this level or lower.</summary>
        public int Children
        {
            get
            {
                RowCollection rows = m_row.Grid.Rows;
                int count = 0;
                for (int i = m_row.Index + 1; i < rows.Count; i++)
                {
                    Row row = rows[i];
                    if (row.IsNode && row.Node.Level <= Level)
                    {
                        break;
                    }
                    count++;
                }
                return count;
            }
        }
    }
}
