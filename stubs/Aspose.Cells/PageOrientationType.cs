// Stand-in for Aspose.Cells (not to be had).
namespace Aspose.Cells
{
    public enum PageOrientationType
    {
        Portrait,
        Landscape
    }
}
