// Stand-in for Aspose.Cells (not to be had): a defined name and the ranges it refers to.
using System.Linq;
using ClosedXML.Excel;

namespace Aspose.Cells
{
    public class Name
    {
        private readonly Workbook m_workbook;
        private readonly IXLDefinedName m_name;

        internal Name(Workbook workbook, IXLDefinedName name)
        {
            m_workbook = workbook;
            m_name = name;
        }

        public string Text
        {
            get { return m_name.Name; }
        }

        /// <summary>The ranges of the name, or null when it refers to none.</summary>
        public Range[] GetRanges()
        {
            var ranges = m_name.Ranges.Select(r => new Range(m_workbook.Worksheets[r.Worksheet.Name], r.RangeAddress.FirstAddress.RowNumber - 1, r.RangeAddress.FirstAddress.ColumnNumber - 1,
                r.RowCount(), r.ColumnCount())).ToArray();
            return ranges.Length == 0 ? null : ranges;
        }
    }
}
