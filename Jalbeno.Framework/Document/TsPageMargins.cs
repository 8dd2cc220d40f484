namespace Jalbeno.Framework.Document
{
    /// <summary>Margins of a page (millimeters) or of a table cell.</summary>
    public class TsPageMargins
    {
        public double Top { get; set; }
        public double Bottom { get; set; }
        public double Left { get; set; }
        public double Right { get; set; }
    }
}
