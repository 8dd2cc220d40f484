// Stand-in for Aspose.Cells (not to be had).
namespace Aspose.Cells
{
    public enum PaperSizeType
    {
        PaperLetter,
        PaperLegal,
        PaperA3,
        PaperA4,
        PaperA5,
        PaperB4,
        PaperB5,
        PaperExecutive,
        PaperTabloid
    }
}
