// Stand-in for ComponentOne C1FlexGrid: the outline tree of the grid's node rows (the stand-in draws no tree).
namespace C1.Win.C1FlexGrid
{
    public class GridTree
    {
        /// <summary>The column the tree is shown in.</summary>
        public int Column { get; set; }

        public TreeStyleFlags Style { get; set; }
    }
}
