// Stand-in for ComponentOne C1FlexGrid: the grid's rows.
using System.Collections.Generic;

namespace C1.Win.C1FlexGrid
{
    public class RowCollection : RowColCollection<Row>
    {
        internal RowCollection(C1FlexGridBase grid) : base(grid, 17)
        {
        }

        internal override int SizeOf(Row item)
        {
            return item.HeightDisplay;
        }

        protected override Row Create()
        {
            return new Row { Grid = Grid, Collection = this };
        }

        /// <summary>Adds a row at the end.</summary>
        public Row Add()
        {
            return Insert(Count);
        }

        /// <summary>Inserts a row at the index; the rows from there move down.</summary>
        public Row Insert(int index)
        {
            Row row = Create();
            Items.Insert(index, row);
            Grid.LayoutChanged();
            return row;
        }

        /// <summary>Inserts a node row of the outline level at the index.</summary>
        public Node InsertNode(int index, int level)
        {
            Row row = Insert(index);
            row.Node = new Node(row, level);
            return row.Node;
        }

        public void Remove(int index)
        {
            Remove(Items[index]);
            Grid.LayoutChanged();
        }

        internal void Sort(int start, System.Comparison<Row> comparison)
        {
            List<Row> rows = Items.GetRange(start, Items.Count - start);
            rows.Sort(comparison);
            Items.RemoveRange(start, Items.Count - start);
            Items.AddRange(rows);
            Grid.LayoutChanged();
        }
    }
}
