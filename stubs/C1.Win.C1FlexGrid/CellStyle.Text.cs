// Stand-in for ComponentOne C1FlexGrid: the text settings of a style.
namespace C1.Win.C1FlexGrid
{
    public partial class CellStyle
    {
        public DisplayEnum Display { get; set; }

        public int ImageSpacing { get; set; }

        /// <summary>Whether long texts break into several lines.</summary>
        public bool WordWrap { get; set; }
    }
}
