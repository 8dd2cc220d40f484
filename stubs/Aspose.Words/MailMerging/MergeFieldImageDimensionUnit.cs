// Stand-in for Aspose.Words (not to be had).
namespace Aspose.Words.MailMerging
{
    public enum MergeFieldImageDimensionUnit
    {
        Point,
        Percent
    }
}
