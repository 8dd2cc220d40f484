// Stand-in for C1.C1Preview.C1PageSettings (ComponentOne C1Preview, not served): paper kind,
// orientation and margins of a document's pages.
using System.Drawing.Printing;

namespace C1.C1Preview
{
    public class C1PageSettings
    {
        public C1PageSettings()
        {
        }

        /// <summary>A paper and its margins (as lengths, e.g. "25.4mm"); the first flag is ignored, as the stand-in has no printer.</summary>
        public C1PageSettings(bool usePrinterPaperSize, PaperKind paperKind, bool landscape, Unit leftMargin, Unit topMargin, Unit rightMargin, Unit bottomMargin)
        {
            PaperKind = paperKind;
            Landscape = landscape;
            LeftMargin = leftMargin;
            TopMargin = topMargin;
            RightMargin = rightMargin;
            BottomMargin = bottomMargin;
        }

        public PaperKind PaperKind { get; set; } = PaperKind.A4;
        public bool Landscape { get; set; }
        public Unit LeftMargin { get; set; } = new Unit(1, UnitTypeEnum.Inch);
        public Unit RightMargin { get; set; } = new Unit(1, UnitTypeEnum.Inch);
        public Unit TopMargin { get; set; } = new Unit(1, UnitTypeEnum.Inch);
        public Unit BottomMargin { get; set; } = new Unit(1, UnitTypeEnum.Inch);

        /// <summary>Width of the page as it lies (turned for landscape), in twips.</summary>
        public Unit Width => new Unit(ToTwips(Landscape ? PaperMm().Height : PaperMm().Width), UnitTypeEnum.Twips);

        /// <summary>Height of the page as it lies (turned for landscape), in twips.</summary>
        public Unit Height => new Unit(ToTwips(Landscape ? PaperMm().Width : PaperMm().Height), UnitTypeEnum.Twips);

        /// <summary>The page's area within its margins, in units of which an inch holds the given count, from the page's top left.</summary>
        internal System.Drawing.RectangleF Bounds(float unitsPerInch)
        {
            float scale = unitsPerInch / 72;
            return new System.Drawing.RectangleF(LeftMargin.Points * scale, TopMargin.Points * scale, (Width.Points - LeftMargin.Points - RightMargin.Points) * scale,
                (Height.Points - TopMargin.Points - BottomMargin.Points) * scale);
        }

        private static double ToTwips(double mm)
        {
            return System.Math.Round(mm / 25.4 * 1440);
        }

        private System.Drawing.SizeF PaperMm()
        {
            switch (PaperKind)
            {
                case PaperKind.A3: return new System.Drawing.SizeF(297, 420);
                case PaperKind.A5: return new System.Drawing.SizeF(148, 210);
                case PaperKind.Letter: return new System.Drawing.SizeF(215.9f, 279.4f);
                case PaperKind.Legal: return new System.Drawing.SizeF(215.9f, 355.6f);
                default: return new System.Drawing.SizeF(210, 297);
            }
        }
    }
}
