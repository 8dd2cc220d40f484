// Stand-in for Aspose.Words (not to be had): a width or height of a merged image.
namespace Aspose.Words.MailMerging
{
    public class MergeFieldImageDimension
    {
        public MergeFieldImageDimension(double value, MergeFieldImageDimensionUnit unit)
        {
            Value = value;
            Unit = unit;
        }

        public double Value { get; set; }
        public MergeFieldImageDimensionUnit Unit { get; set; }
    }
}
