// Stand-in for ComponentOne C1FlexGrid: how the cursor cell is outlined.
namespace C1.Win.C1FlexGrid
{
    public enum FocusRectEnum
    {
        None,
        Light,
        Heavy,
        Solid
    }
}
