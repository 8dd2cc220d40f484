// Stand-in for Aspose.Words (not to be had).
namespace Aspose.Words.Tables
{
    public enum CellMerge
    {
        None,
        First,
        Previous
    }
}
