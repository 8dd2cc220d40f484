// Stand-in for ComponentOne C1FlexGrid: the grid's rows.
namespace C1.Win.C1FlexGrid
{
    public class RowCollection : RowColCollection<Row>
    {
        internal RowCollection(C1FlexGrid grid) : base(grid, 17)
        {
        }

        /// <summary>A collection holding some rows of the grid (the selected ones), not owning them.</summary>
        internal RowCollection(C1FlexGrid grid, System.Collections.Generic.IEnumerable<Row> rows) : base(grid, 17)
        {
            Items.AddRange(rows);
        }

        /// <summary>Adds a row at the end.</summary>
        public Row Add()
        {
            Count = Count + 1;
            return this[Count - 1];
        }

        /// <summary>Inserts a row at the index and makes it a node of the level.</summary>
        public Node InsertNode(int index, int level)
        {
            Row row = Insert(index);
            row.IsNode = true;
            row.Node.Level = level;
            return row.Node;
        }

        /// <summary>The rows of the selected block.</summary>
        public RowCollection Selected
        {
            get
            {
                CellRange selection = Grid.Selection;
                var rows = new System.Collections.Generic.List<Row>();
                for (int i = System.Math.Max(Fixed, selection.TopRow); i <= selection.BottomRow && i < Count; i++) rows.Add(this[i]);
                return new RowCollection(Grid, rows);
            }
        }

        /// <summary>The nearest node above the row whose level is below the given one (any level for -1 ... int.MaxValue).</summary>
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
