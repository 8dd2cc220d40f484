// Stand-in for PlexityHide.GTP (not served): the columns of the node grid.
using System.Collections.ObjectModel;

namespace PlexityHide.GTP
{
    public class GridColumnCollection : Collection<GridColumn>
    {
        private readonly Grid m_grid;

        internal GridColumnCollection(Grid grid)
        {
            m_grid = grid;
        }

        protected override void InsertItem(int index, GridColumn item)
        {
            item.Grid = m_grid;
            base.InsertItem(index, item);
        }
    }
}
