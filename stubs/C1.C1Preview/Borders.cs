// Stand-in for the border set of a C1.C1Preview style (ComponentOne C1Preview, not served): one
// line per side; All sets all four.
namespace C1.C1Preview
{
    public class Borders
    {
        public LineDef Left { get; set; } = LineDef.Empty;
        public LineDef Right { get; set; } = LineDef.Empty;
        public LineDef Top { get; set; } = LineDef.Empty;
        public LineDef Bottom { get; set; } = LineDef.Empty;

        public LineDef All
        {
            set { Left = Right = Top = Bottom = value; }
        }
    }
}
