// Stand-in for ComponentOne C1FlexGrid: the outline tree of the grid; the tree column is indented
// by the node level.
namespace C1.Win.C1FlexGrid
{
    public class GridTree
    {
        private readonly C1FlexGridBase m_grid;

        internal GridTree(C1FlexGridBase grid)
        {
            m_grid = grid;
            Column = -1;
            Indent = 12;
        }

        public int Column { get; set; }
        public TreeStyleFlags Style { get; set; }
        public int Indent { get; set; }

        /// <summary>Expands the nodes up to the level and collapses the deeper ones.</summary>
        public void Show(int level)
        {
            // Deeper nodes first, so that a collapsed parent hides them in the end.
            for (int i = m_grid.Rows.Count - 1; i >= 0; i--)
            {
                Row row = m_grid.Rows[i];
                if (row.IsNode) row.Node.Expanded = row.Node.Level < level;
            }
        }
    }
}
