// Stand-in for ComponentOne C1FlexGrid: the grid's rows.
namespace C1.Win.C1FlexGrid
{
    public class RowCollection : RowColCollection<Row>
    {
        internal RowCollection(C1FlexGrid grid) : base(grid, 17)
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
    }
}
