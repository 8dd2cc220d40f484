// Stand-in for Aspose.Cells (not to be had): the print setup of a sheet (margins in
// centimeters) on ClosedXML's page setup.
using System;
using System.Linq;
using ClosedXML.Excel;

namespace Aspose.Cells
{
    public class PageSetup
    {
        private readonly IXLWorksheet m_sheet;
        private string m_printArea;

        internal PageSetup(IXLWorksheet sheet)
        {
            m_sheet = sheet;
        }

        private IXLPageSetup Xl
        {
            get { return m_sheet.PageSetup; }
        }

        public double TopMargin { get { return Xl.Margins.Top * 2.54; } set { Xl.Margins.Top = value / 2.54; } }
        public double BottomMargin { get { return Xl.Margins.Bottom * 2.54; } set { Xl.Margins.Bottom = value / 2.54; } }
        public double LeftMargin { get { return Xl.Margins.Left * 2.54; } set { Xl.Margins.Left = value / 2.54; } }
        public double RightMargin { get { return Xl.Margins.Right * 2.54; } set { Xl.Margins.Right = value / 2.54; } }

        public PageOrientationType Orientation
        {
            get { return Xl.PageOrientation == XLPageOrientation.Landscape ? PageOrientationType.Landscape : PageOrientationType.Portrait; }
            set { Xl.PageOrientation = value == PageOrientationType.Landscape ? XLPageOrientation.Landscape : XLPageOrientation.Portrait; }
        }

        public PaperSizeType PaperSize
        {
            get
            {
                switch (Xl.PaperSize)
                {
                    case XLPaperSize.A3Paper: return PaperSizeType.PaperA3;
                    case XLPaperSize.A5Paper: return PaperSizeType.PaperA5;
                    case XLPaperSize.LetterPaper: return PaperSizeType.PaperLetter;
                    case XLPaperSize.LegalPaper: return PaperSizeType.PaperLegal;
                    // Unlike Aspose.Cells, which knows many more paper sizes, any size other than
                    // these five reads as A4 and is set as A4.
                    default: return PaperSizeType.PaperA4;
                }
            }
            set
            {
                switch (value)
                {
                    case PaperSizeType.PaperA3: Xl.PaperSize = XLPaperSize.A3Paper; break;
                    case PaperSizeType.PaperA5: Xl.PaperSize = XLPaperSize.A5Paper; break;
                    case PaperSizeType.PaperLetter: Xl.PaperSize = XLPaperSize.LetterPaper; break;
                    case PaperSizeType.PaperLegal: Xl.PaperSize = XLPaperSize.LegalPaper; break;
                    default: Xl.PaperSize = XLPaperSize.A4Paper; break;
                }
            }
        }

        /// <summary>0 (left), 1 (centre) or 2 (right) part of the header; Excel codes like &amp;P stay as they are.</summary>
        public void SetHeader(int section, string headerScript)
        {
            SetText(Part(Xl.Header, section), headerScript);
        }

        public void SetFooter(int section, string footerScript)
        {
            SetText(Part(Xl.Footer, section), footerScript);
        }

        private static IXLHFItem Part(IXLHeaderFooter headerFooter, int section)
        {
            return section == 0 ? headerFooter.Left : section == 1 ? headerFooter.Center : headerFooter.Right;
        }

        private static void SetText(IXLHFItem item, string text)
        {
            item.Clear();
            if (!string.IsNullOrEmpty(text))
                item.AddText(text);
        }

        /// <summary>Columns repeated on each page, e.g. "A:B".</summary>
        public string PrintTitleColumns
        {
            // Unlike Aspose.Cells, where PrintTitleColumns and PrintTitleRows can also be read
            // back, both properties here are write-only.
            set
            {
                string[] parts = value.Split(':');
                int row, first, last;
                CellsHelper.CellNameToIndex(parts[0] + "1", out row, out first);
                CellsHelper.CellNameToIndex(parts[parts.Length - 1] + "1", out row, out last);
                Xl.SetColumnsToRepeatAtLeft(first + 1, last + 1);
            }
        }

        /// <summary>Rows repeated on each page, e.g. "3:4".</summary>
        public string PrintTitleRows
        {
            set
            {
                string[] parts = value.Split(':');
                Xl.SetRowsToRepeatAtTop(int.Parse(parts[0]), int.Parse(parts[parts.Length - 1]));
            }
        }

        /// <summary>Print areas, comma-separated (e.g. "A1:C10,A12:C20").</summary>
        public string PrintArea
        {
            get { return m_printArea; }
            set
            {
                m_printArea = value;
                Xl.PrintAreas.Clear();
                if (!string.IsNullOrEmpty(value))
                    foreach (string area in value.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                        Xl.PrintAreas.Add(area.Trim());
            }
        }

        public int FitToPagesWide { get { return Xl.PagesWide; } set { Xl.PagesWide = value; } }
        public int FitToPagesTall { get { return Xl.PagesTall; } set { Xl.PagesTall = value; } }
        public int Zoom { get { return Xl.Scale; } set { Xl.Scale = value; } }
    }
}
