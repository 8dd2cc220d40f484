// Stand-in for ComponentOne C1FlexGrid: the grid's rows.
using System.Collections.Generic;

namespace C1.Win.C1FlexGrid
{
    public class RowCollection : RowColCollection<Row>
    {
        internal RowCollection(C1FlexGridBase grid) : base(grid, 17)
        {
        }

        /// <summary>A collection holding some rows of the grid (the selected ones), not owning them.</summary>
        internal RowCollection(C1FlexGridBase grid, IEnumerable<Row> rows) : base(grid, 17)
        {
            Items.AddRange(rows);
        }

        /// <summary>Inserts a node row of the outline level at the index.</summary>
        public Node InsertNode(int index, int level)
        {
            Row row = Insert(index);
            row.Node = new Node(row, level);
            return row.Node;
        }

        /// <summary>The rows of the selected block.</summary>
        public RowCollection Selected
        {
            get
            {
                CellRange selection = Grid.Selection;
                var rows = new List<Row>();
                for (int i = System.Math.Max(Fixed, selection.TopRow); i <= selection.BottomRow && i < Count; i++) rows.Add(this[i]);
                return new RowCollection(Grid, rows);
            }
        }

        /// <summary>The nearest node above the row whose level is below the given one (any level for int.MaxValue).</summary>
        internal Node NodeAbove(int index, int level = int.MaxValue)
        {
            for (int i = index - 1; i >= 0; i--)
            {
                if (this[i].IsNode && this[i].Node.Level < level) return this[i].Node;
            }
            return null;
        }

        internal override int SizeOf(Row item)
        {
            return item.HeightDisplay;
        }

        protected override Row Create()
        {
            return new Row { Grid = Grid, Collection = this };
        }
    }
}
