// Stand-in for PlexityHide.GTP (not served): the root nodes of a grid or the sub nodes of a node.
using System.Collections.Generic;

namespace PlexityHide.GTP
{
    public class GridNodeCollection : List<GridNode>
    {
        private readonly Grid m_grid;
        private readonly GridNode m_parent;

        internal GridNodeCollection(Grid grid, GridNode parent)
        {
            m_grid = grid;
            m_parent = parent;
        }

        public GridNode AddNode()
        {
            GridNode node = new GridNode(m_grid, m_parent);
            Add(node);
            m_grid.Relayout();
            return node;
        }

        /// <summary>One node per item of the list, each announced to the Gantt's handlers.</summary>
        internal void Bind(object dataSource)
        {
            Clear();
            foreach (object item in Layer.Items(dataSource))
            {
                GridNode node = new GridNode(m_grid, m_parent) { ListItem = item };
                Add(node);
                m_grid.Gantt.RaiseGridNodeBound(node, item);
            }
            m_grid.Relayout();
        }
    }
}
