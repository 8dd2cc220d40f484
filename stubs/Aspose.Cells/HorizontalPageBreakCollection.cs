// Stand-in for Aspose.Cells (not to be had): the manual page breaks between rows of a sheet.
using ClosedXML.Excel;

namespace Aspose.Cells
{
    public class HorizontalPageBreakCollection
    {
        private readonly IXLWorksheet m_sheet;

        internal HorizontalPageBreakCollection(IXLWorksheet sheet)
        {
            m_sheet = sheet;
        }

        public void Clear()
        {
            m_sheet.PageSetup.RowBreaks.Clear();
        }
    }
}
