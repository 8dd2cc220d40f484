// Stand-in for ComponentOne C1FlexGrid: the outline tree: the column whose text is indented by the
// level of the node rows.
namespace C1.Win.C1FlexGrid
{
    public class GridTree
    {
        public GridTree()
        {
            Column = -1;
            Indent = 12;
        }

        public int Column { get; set; }
        public TreeStyleFlags Style { get; set; }
        public int Indent { get; set; }
    }
}
