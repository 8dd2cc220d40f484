// Stand-in for Aspose.Cells (not to be had).
namespace Aspose.Cells
{
    public enum TextAlignmentType
    {
        General,
        Left,
        Center,
        Right,
        Top,
        Bottom,
        Fill,
        Justify,
        Distributed
    }
}
