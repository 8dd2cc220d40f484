// Stand-in for ComponentOne C1FlexGrid: the grid control (all of it is in C1FlexGridBase).
namespace C1.Win.C1FlexGrid
{
    public class C1FlexGrid : C1FlexGridBase
    {
    }
}
