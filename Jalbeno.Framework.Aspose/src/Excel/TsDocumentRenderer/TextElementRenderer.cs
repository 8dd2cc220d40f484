/*
 * Writes a text element into column A of the active row in the first worksheet, applies its
 * format, and then moves the active cell down one row so the next renderer continues below.
 */
using System;
using Aspose.Cells;
using Jalbeno.Framework.Document;

namespace Jalbeno.Framework.Aspose.Excel.TsDocumentRenderer
{
    /// <summary>
    ///     BodyElementRenderer
    /// </summary>
    internal class TextElementRenderer : ITextElementRenderer
    {
        private readonly Workbook m_wBook;

        /// <summary>
        /// </summary>
        public TextElementRenderer(Workbook wBook)
        {
            m_wBook = wBook;
        }

        /// <summary>
        ///     Render Element to wBook
        /// </summary>
        /// <param name="element"></param>
        public void Render(IElement element)
        {
            if (!(element is TextElement))
            {
                // Any element that is not a TextElement is rejected with an ArgumentException.
                throw new ArgumentException("element ist nicht vom Typ TextElement");
            }
            var tableElement = element as TextElement;

            Worksheet workSheet = m_wBook.Worksheets[0];
            int startLine, startColumn;
            CellsHelper.CellNameToIndex(workSheet.ActiveCell, out startLine, out startColumn);

            // insert Value
            Cell xlsCell = workSheet.Cells[startLine, 0];
            RendererFactory.PutValue(element, xlsCell);
            
            Style style = xlsCell.GetStyle();
            // The final true marks the format as applying to a cell without child elements.
            RendererFactory.SetStyle(tableElement.Format, ref style, tableElement.Doc, true);
            xlsCell.SetStyle(style);

            // Only the row advances; the column of the active cell is kept unchanged.
            workSheet.ActiveCell = CellsHelper.CellIndexToName(startLine + 1, startColumn);
        }
    }
}
