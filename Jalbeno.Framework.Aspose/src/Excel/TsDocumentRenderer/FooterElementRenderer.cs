/*
 * Writes a FooterElement's left, middle and right text lists into the footer of the workbook's
 * first worksheet. Each list is joined into one multi-line section, and the [Date], [Page] and
 * [Pages] placeholders become Excel header/footer codes. RendererFactory creates at most one
 * instance per factory and passes it that factory's workbook.
 */
using System;
using System.Text;
using Aspose.Cells;
using Jalbeno.Framework.Document;

namespace Jalbeno.Framework.Aspose.Excel.TsDocumentRenderer
{
    internal class FooterElementRenderer:IFooterElementRenderer
    {
        private Workbook m_wBook;

        public FooterElementRenderer(Workbook wBook)
        {
            m_wBook = wBook;
        }

        public void Render(IElement element)
        {
            // Null or any other element type throws ArgumentException before the sheet is touched.
            if (element == null || !(element is FooterElement))
            {
                throw new ArgumentException("element ist null oder nicht vom Typ FooterElement");
            }
            FooterElement headerElem = element as FooterElement;

            // Only the first worksheet receives the footer; any further sheets keep the footers
            // they already have.
            Worksheet sheet = m_wBook.Worksheets[0];

            StringBuilder linksNachLinks = new StringBuilder();
            foreach (TextElement textElement in headerElem.Left)
            {
                // Every text ends with "\n", including the last one, e.g. ["A", "B"] gives
                // "A\nB\n"; an empty list gives an empty section.
                linksNachLinks.Append(ReplaceFooterFields(textElement.Text) + "\n");
            }
            // Section index 0 is the left part, 1 the centre and 2 the right.
            sheet.PageSetup.SetFooter(0, linksNachLinks.ToString() );
            StringBuilder linksNachMitte = new StringBuilder();
            foreach (TextElement textElement in headerElem.Middle)
            {
                linksNachMitte.Append(ReplaceFooterFields(textElement.Text) + "\n");
            }
            sheet.PageSetup.SetFooter(1, linksNachMitte.ToString() );
            StringBuilder linksNachRechts = new StringBuilder();
            foreach (TextElement textElement in headerElem.Right)
            {
                linksNachRechts.Append(ReplaceFooterFields(textElement.Text) + "\n");
            }
            sheet.PageSetup.SetFooter(2, linksNachRechts.ToString());
        }
        private string ReplaceFooterFields(string source)
        {
            // &D &T insert date and time, &P the page number and &N the page count; "[Page]" does
            // not match inside "[Pages]", so the order of the replacements does not matter.
            string result = source.Replace("[Date]", "&D &T");
            result = result.Replace("[Page]", "&P");
            result = result.Replace("[Pages]", "&N");
            return result;
        }
    }
}
