// Stand-in for Aspose (not to be had).
namespace Aspose.Words.MailMerging
{
    public enum MergeFieldImageDimensionUnit
    {
        Point,
        Percent
    }
}
