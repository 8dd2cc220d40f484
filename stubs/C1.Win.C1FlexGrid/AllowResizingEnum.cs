// Stand-in for ComponentOne C1FlexGrid: what the user may resize (the stand-in never resizes by mouse).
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
