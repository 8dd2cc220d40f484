/*
 * Writes a HeaderElement's left, middle and right text lists into the header of every worksheet in
 * the workbook. Each list becomes one multi-line section, with the [Date], [Page] and [Pages]
 * placeholders turned into Excel header/footer codes. The three texts are built once and then set
 * on each sheet in the same way, so all sheets end up with identical headers.
 */
using System;
using System.Text;
using Aspose.Cells;
using Jalbeno.Framework.Document;

namespace Jalbeno.Framework.Aspose.Excel.TsDocumentRenderer
{
    /// <summary>
    /// Rendereinheit, die ein wie im Worddokument vorgegebene Formatierung für den Header in den Seiteneinstellungen
    ///  berücksichtigt.
    /// </summary>
    public class HeaderElementRenderer:IHeaderElementRenderer
    {
        private Workbook m_wb;

        public HeaderElementRenderer(Workbook wb)
        {
            m_wb = wb;
        }

        #region IElementRenderer Member

        public void Render(IElement element)
        {
            // Null or any other element type throws ArgumentException before any sheet is changed.
            if (element == null || !(element is HeaderElement))
            {
                throw new ArgumentException("element ist null oder nicht vom Typ HeaderElement");
            }
            HeaderElement headerElem = element as HeaderElement;
            StringBuilder linksNachLinks = new StringBuilder();
            StringBuilder linksNachMitte = new StringBuilder(); 
            StringBuilder linksNachRechts = new StringBuilder();
            // Each text gets a trailing "\n", e.g. ["A", "B"] becomes "A\nB\n"; an empty list
            // leaves that section empty.
            foreach (TextElement textElement in headerElem.Left)
            {
                linksNachLinks.Append(ReplaceFooterFields(textElement.Text) + "\n");
            }
            foreach (TextElement textElement in headerElem.Middle)
            {
                linksNachMitte.Append(ReplaceFooterFields(textElement.Text) + "\n");
            }
            foreach (TextElement textElement in headerElem.Right)
            {
                linksNachRechts.Append(ReplaceFooterFields(textElement.Text) + "\n");
            }
            // Every worksheet, including sheets taken over from a template, gets the same
            // sections: 0 left, 1 centre, 2 right.
            foreach (Worksheet sheet in m_wb.Worksheets)
            {
                sheet.PageSetup.SetHeader(0, linksNachLinks.ToString());
                sheet.PageSetup.SetHeader(1, linksNachMitte.ToString());
                sheet.PageSetup.SetHeader(2, linksNachRechts.ToString());
            }
        }

        #endregion

        private string ReplaceFooterFields(string source)
        {
            // Same placeholder mapping as the footer renderer: date and time, page number, page
            // count.
            string result = source.Replace("[Date]", "&D &T");
            result = result.Replace("[Page]", "&P");
            result = result.Replace("[Pages]", "&N");
            return result;
        }
    }
}
