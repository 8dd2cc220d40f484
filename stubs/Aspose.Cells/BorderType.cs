// Stand-in for Aspose.Cells (not to be had).
namespace Aspose.Cells
{
    public enum BorderType
    {
        TopBorder,
        BottomBorder,
        LeftBorder,
        RightBorder,
        DiagonalDown,
        DiagonalUp
    }
}
