// Stand-in for the grid lines of a C1.C1Preview table style (ComponentOne C1Preview, not served):
// the lines between and around a table's cells; All sets them all.
namespace C1.C1Preview
{
    public class GridLines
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
