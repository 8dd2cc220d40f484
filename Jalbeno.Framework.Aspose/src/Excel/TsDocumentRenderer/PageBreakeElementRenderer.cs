using Aspose.Cells;
using Jalbeno.Framework.Document;

namespace Jalbeno.Framework.Aspose.Excel.TsDocumentRenderer
{
    /// <summary>
    ///     PageBreaker ElementRenderer
    /// </summary>
    internal class PageBreakeElementRenderer : IPageBrakeElementRenderer
    {
        private readonly Workbook m_wBook;

        /// <summary>
        /// </summary>
        public PageBreakeElementRenderer(Workbook wBook)
        {
            m_wBook = wBook;
        }

        /// <summary>
        ///     Render Element to wBook
        /// </summary>
        /// <param name="element"></param>
        public void Render(IElement element)
        {
            // no PageBreaks in Excel
        }
    }
}
