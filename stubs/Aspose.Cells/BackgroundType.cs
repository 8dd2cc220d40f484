// Stand-in for Aspose.Cells (not to be had).
namespace Aspose.Cells
{
    public enum BackgroundType
    {
        None,
        Solid,
        Gray50,
        Gray75,
        Gray25
    }
}
