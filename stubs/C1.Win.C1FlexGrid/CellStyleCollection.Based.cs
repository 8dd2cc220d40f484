// Stand-in for ComponentOne C1FlexGrid: styles based on another by its name, the style of alternate rows.
namespace C1.Win.C1FlexGrid
{
    public partial class CellStyleCollection
    {
        /// <summary>Adds a style based on the named one (Normal when there is none of that name).</summary>
        public CellStyle Add(string name, string basedOn)
        {
            return Add(name, Contains(basedOn) ? m_styles[basedOn] : Normal);
        }

        /// <summary>The style of every other row (based on Normal); the stand-in draws all rows with their own styles.</summary>
        public CellStyle Alternate
        {
            get { return Contains("Alternate") ? m_styles["Alternate"] : Add("Alternate", Normal); }
        }
    }
}
