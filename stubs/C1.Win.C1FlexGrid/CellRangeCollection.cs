// Stand-in for ComponentOne C1FlexGrid: the ranges merged into one cell when AllowMerging is Custom.
using System.Collections.Generic;

namespace C1.Win.C1FlexGrid
{
    public class CellRangeCollection
    {
        private readonly C1FlexGridBase m_grid;
        internal readonly List<CellRange> Items = new List<CellRange>();

        internal CellRangeCollection(C1FlexGridBase grid)
        {
            m_grid = grid;
        }

        public int Count
        {
            get { return Items.Count; }
        }

        public void Add(CellRange range)
        {
            range.Normalize();
            Items.Add(range);
            m_grid.Invalidate();
        }

        public void Clear()
        {
            Items.Clear();
            m_grid.Invalidate();
        }
    }
}
