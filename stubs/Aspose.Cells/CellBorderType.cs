// Stand-in for Aspose.Cells (not to be had).
namespace Aspose.Cells
{
    public enum CellBorderType
    {
        None,
        Thin,
        Medium,
        Dashed,
        Dotted,
        Thick,
        Double,
        Hair,
        MediumDashed,
        DashDot,
        MediumDashDot,
        DashDotDot,
        MediumDashDotDot,
        SlantedDashDot
    }
}
