// Stand-in for Aspose.Words (not to be had): row formatting (height in points).
using Aspose.Words;

namespace Aspose.Words.Tables
{
    public class RowFormat
    {
        public RowFormat()
        {
            AllowAutoFit = true;
            AllowBreakAcrossPages = true;
            HeightRule = HeightRule.Auto;
        }

        public double Height { get; set; }
        public HeightRule HeightRule { get; set; }
        public bool AllowAutoFit { get; set; }
        public bool AllowBreakAcrossPages { get; set; }
        /// <summary>The row repeats at the top of each page.</summary>
        public bool HeadingFormat { get; set; }

        internal RowFormat Clone()
        {
            return (RowFormat)MemberwiseClone();
        }
    }
}
