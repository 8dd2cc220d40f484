// Stand-in for ComponentOne C1FlexGrid: the cell at a point of the grid.
namespace C1.Win.C1FlexGrid
{
    public struct HitTestInfo
    {
        public HitTestInfo(int row, int col, HitTestTypeEnum type)
        {
            Row = row;
            Column = col;
            Type = type;
        }

        internal HitTestInfo(HitTestTypeEnum type, int row, int column) : this(row, column, type)
        {
        }

        public int Row { get; private set; }
        public int Column { get; private set; }
        public HitTestTypeEnum Type { get; private set; }
    }
}
