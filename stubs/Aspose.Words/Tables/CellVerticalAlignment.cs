// Stand-in for Aspose.Words (not to be had).
namespace Aspose.Words.Tables
{
    public enum CellVerticalAlignment
    {
        Top,
        Center,
        Bottom
    }
}
