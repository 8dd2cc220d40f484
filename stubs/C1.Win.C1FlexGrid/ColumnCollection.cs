// Stand-in for ComponentOne C1FlexGrid: the grid's columns.
namespace C1.Win.C1FlexGrid
{
    public partial class ColumnCollection : RowColCollection<Column>
    {
        internal ColumnCollection(C1FlexGridBase grid) : base(grid, 75)
        {
        }

        /// <summary>Null when no column has that name.</summary>
        public Column this[string name]
        {
            get { return Items.Find(c => c.Name == name); }
        }

        /// <summary>Adds a column at the end.</summary>
        public Column Add()
        {
            Count = Count + 1;
            return this[Count - 1];
        }

        public bool Contains(string name)
        {
            return this[name] != null;
        }

        internal override int SizeOf(Column item)
        {
            return item.WidthDisplay;
        }

        protected override Column Create()
        {
            return new Column { Grid = Grid, Collection = this };
        }

        /// <summary>The cells of a removed column are dropped from every row.</summary>
        public override void Remove(Column item)
        {
            base.Remove(item);
            foreach (Row row in Grid.Rows) row.Cells.Remove(item);
        }

        internal void Move(Column column, int indexNew)
        {
            Items.Remove(column);
            Items.Insert(System.Math.Max(0, System.Math.Min(indexNew, Items.Count)), column);
            Grid.LayoutChanged();
        }
    }
}
