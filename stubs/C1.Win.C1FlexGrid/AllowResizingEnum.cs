// Stand-in for ComponentOne C1FlexGrid: which sizes the user may drag (kept; the stand-in does not resize by mouse).
namespace C1.Win.C1FlexGrid
{
    public enum AllowResizingEnum
    {
        None,
        Columns,
        Rows,
        Both
    }
}
