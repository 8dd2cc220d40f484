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

        public void Add(CellRange range)
        {
            range.Normalize();
            Items.Add(range);
            m_grid.Invalidate();
        }

        /// <summary>Adds the range; a range overlapping merged ranges replaces them when the flag is set.</summary>
        public void Add(CellRange range, bool removeOverlapping)
        {
            range.Normalize();
            if (removeOverlapping)
                Items.RemoveAll(r => r.r1 <= range.r2 && range.r1 <= r.r2 && r.c1 <= range.c2 && range.c1 <= r.c2);
            Add(range);
        }

        public void Clear()
        {
            Items.Clear();
            m_grid.Invalidate();
        }
    }
}
