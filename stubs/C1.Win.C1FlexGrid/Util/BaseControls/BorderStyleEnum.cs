// Stand-in for ComponentOne C1FlexGrid: the border drawn around the grid control.
namespace C1.Win.C1FlexGrid.Util.BaseControls
{
    public enum BorderStyleEnum
    {
        None,
        FixedSingle,
        Fixed3D,
        Light3D,
        XpThemes
    }
}
