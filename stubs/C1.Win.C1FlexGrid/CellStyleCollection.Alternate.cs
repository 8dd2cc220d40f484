// Stand-in for ComponentOne C1FlexGrid: the style of alternate rows.
namespace C1.Win.C1FlexGrid
{
    public partial class CellStyleCollection
    {
        /// <summary>The style of every other row (based on Normal); the stand-in draws all rows with their own styles.</summary>
        public CellStyle Alternate
        {
            get { return Contains("Alternate") ? m_styles["Alternate"] : Add("Alternate", Normal); }
        }
    }
}
