// Stand-in for Aspose.Words (not to be had): paragraph formatting.
namespace Aspose.Words
{
    public class ParagraphFormat
    {
        private TabStopCollection m_tabStops = new TabStopCollection();
        private Shading m_shading = new Shading();
        /// <summary>
        /// Each format owns a private Style here; Aspose.Words shares styles from the document's
        /// Styles, so edits there reach every paragraph using them.
        /// </summary>
        private Style m_style = new Style { Name = "Normal" };
        private BorderCollection m_borders = new BorderCollection();

        public ParagraphAlignment Alignment { get; set; }
        public bool KeepTogether { get; set; }
        public bool KeepWithNext { get; set; }

        public TabStopCollection TabStops
        {
            get { return m_tabStops; }
        }

        public BorderCollection Borders
        {
            get { return m_borders; }
        }

        public Shading Shading
        {
            get { return m_shading; }
        }

        public Style Style
        {
            get { return m_style; }
            set { m_style = value; }
        }

        internal ParagraphFormat Clone()
        {
            var clone = (ParagraphFormat)MemberwiseClone();
            clone.m_tabStops = m_tabStops.Clone();
            clone.m_shading = m_shading.Clone();
            clone.m_style = m_style.Clone();
            clone.m_borders = m_borders.Clone();
            return clone;
        }
    }
}
