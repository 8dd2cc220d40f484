// Stand-in for Aspose.Words (not to be had).
namespace Aspose.Words
{
    public enum TextOrientation
    {
        Horizontal,
        Downward,
        Upward,
        HorizontalRotatedFarEast,
        VerticalFarEast,
        VerticalRotatedFarEast
    }
}
