/*
 * Builds the page header from a HeaderElement the way the footer renderer builds the footer: a
 * three-column C1 RenderTable whose row i holds item i of the Left, Middle and Right lists. The
 * columns are aligned left, center and right, and each item's font is copied. No separator line is
 * added. The finished table replaces the document's PageLayout.PageHeader on each call.
 */
namespace Jalbeno.Framework.Forms.C1DocumentRenderer {
    #region Using Directives

    using System;

    using Jalbeno.Framework.Document;

    using C1.C1Preview;
    #endregion
    public class C1HeaderElementRenderer : IFooterElementRenderer {

        #region Fields (1) 

        private C1PrintDocument m_doc;

        #endregion Fields 

        #region Constructors (1) 

        public C1HeaderElementRenderer(C1PrintDocument doc) {
            this.m_doc = doc;
        }

        #endregion Constructors 

        #region Methods (1) 

        // Private Methods (1) 

        private string ReplaceFields(string input) {
            // The page fields become [PageNo] and [PageCount] tags in the text. [Date] is resolved
            // immediately in "g" format, so it does not change from page to page.
            string result = input.Replace("[Page]", "[PageNo]");
            result = result.Replace("[Pages]", "[PageCount]");
            result = result.Replace("[Date]", DateTime.Now.ToString("g"));
            return result;
        }

        #endregion Methods 

        #region IElementRenderer Members (1) 

        /// <summary>
        /// Throws ArgumentException for null or for any element that is not a HeaderElement.
        /// </summary>
        public void Render(IElement element) {
            if (element == null || !(element is HeaderElement)) {
                throw new ArgumentException("element ist null oder nicht vom Typ HeaderElement");
            }
            TsDocument doc = element.Doc;
            HeaderElement headerElement = element as HeaderElement;
            // The row count is the length of the longest of the three lists. Shorter lists leave
            // their trailing cells empty, and all lists empty yields a header table with no rows.
            int rowCount = Math.Max(headerElement.Left.Count, headerElement.Middle.Count);
            rowCount = Math.Max(rowCount, headerElement.Right.Count);
            C1.C1Preview.RenderTable footerTable = new C1.C1Preview.RenderTable(rowCount, 3);
            footerTable.Cols[1].Style.TextAlignHorz = AlignHorzEnum.Center;
            footerTable.Cols[2].Style.TextAlignHorz = AlignHorzEnum.Right;
            for (int i = 0; i < rowCount; i++) {
                TableRow curRow = footerTable.Rows[i];
                if (headerElement.Left.Count > i) {
                    curRow[0].Text = ReplaceFields(headerElement.Left[i].Text);
                    curRow[0].CellStyle.Font = headerElement.Left[i].Format.Font;
                }
                if (headerElement.Middle.Count > i) {
                    curRow[1].Text = ReplaceFields(headerElement.Middle[i].Text);
                    curRow[1].CellStyle.Font = headerElement.Middle[i].Format.Font;
                }
                if (headerElement.Right.Count > i) {
                    curRow[2].Text = ReplaceFields(headerElement.Right[i].Text);
                    curRow[2].CellStyle.Font = headerElement.Right[i].Format.Font;
                }
            }
            m_doc.PageLayout.PageHeader = footerTable;
            
        }

        #endregion IElementRenderer Members 
    }
}
