// Stand-in for ComponentOne C1FlexGrid: Normal draws cells itself; OwnerDraw raises OwnerDrawCell first.
namespace C1.Win.C1FlexGrid
{
    public enum DrawModeEnum
    {
        Normal,
        OwnerDraw
    }
}
