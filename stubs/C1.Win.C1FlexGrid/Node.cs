// Stand-in for ComponentOne C1FlexGrid: a node row of the outline (a group heading or subtotal).
namespace C1.Win.C1FlexGrid
{
    public class Node
    {
        internal Node(Row row, int level)
        {
            Row = row;
            Level = level;
        }

        public Row Row { get; private set; }

        public int Level { get; private set; }
    }
}
