// Stand-in for Aspose.Words (not to be had): page size, margins and columns of a section (points).
namespace Aspose.Words
{
    public class PageSetup
    {
        private Orientation m_orientation;
        private PaperSize m_paperSize = PaperSize.A4;

        public PageSetup()
        {
            PageWidth = 595.3;
            PageHeight = 841.9;
            TopMargin = 72;
            BottomMargin = 72;
            LeftMargin = 72;
            RightMargin = 72;
            HeaderDistance = 35.4;
            FooterDistance = 35.4;
            TextColumns = new TextColumnCollection();
            SectionStart = SectionStart.NewPage;
        }

        public double PageWidth { get; set; }
        public double PageHeight { get; set; }
        public double TopMargin { get; set; }
        public double BottomMargin { get; set; }
        public double LeftMargin { get; set; }
        public double RightMargin { get; set; }
        public double HeaderDistance { get; set; }
        public double FooterDistance { get; set; }
        public TextColumnCollection TextColumns { get; private set; }
        public SectionStart SectionStart { get; set; }

        /// <summary>Changing the orientation swaps page width and height.</summary>
        public Orientation Orientation
        {
            get { return m_orientation; }
            set
            {
                if (value != m_orientation)
                {
                    double w = PageWidth;
                    PageWidth = PageHeight;
                    PageHeight = w;
                }
                m_orientation = value;
            }
        }

        public PaperSize PaperSize
        {
            get { return m_paperSize; }
            set
            {
                m_paperSize = value;
                double w, h;
                switch (value)
                {
                    case PaperSize.A3: w = 841.9; h = 1190.55; break;
                    case PaperSize.A5: w = 419.55; h = 595.3; break;
                    case PaperSize.Letter: w = 612; h = 792; break;
                    case PaperSize.Legal: w = 612; h = 1008; break;
                    // Any paper size not listed above gets A4 dimensions here, unlike
                    // Aspose.Words, which gives each standard paper size its own width and height.
                    default: w = 595.3; h = 841.9; break;
                }
                bool landscape = m_orientation == Orientation.Landscape;
                PageWidth = landscape ? h : w;
                PageHeight = landscape ? w : h;
            }
        }

        internal PageSetup Clone()
        {
            var clone = (PageSetup)MemberwiseClone();
            clone.TextColumns = new TextColumnCollection();
            clone.TextColumns.SetCount(TextColumns.Count);
            return clone;
        }
    }
}
