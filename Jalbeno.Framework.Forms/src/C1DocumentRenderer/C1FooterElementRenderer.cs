/*
 * Turns a FooterElement's three lists of text items into a three-column C1 RenderTable and
 * installs it as the print document's page footer. The columns are left, centered and right.
 * Render puts item i of each list into row i, passes each text through ReplaceFields and copies
 * each item's font. Each call replaces any footer set before on the same document.
 */
namespace Jalbeno.Framework.Forms.C1DocumentRenderer {
    #region Using Directives

    using System;

    using Jalbeno.Framework.Document;

    using C1.C1Preview;
    #endregion

    public class C1FooterElementRenderer : IFooterElementRenderer {

        #region Fields (1) 

        /// <summary>
        /// Print document whose PageLayout.PageFooter is overwritten by every Render call.
        /// </summary>
        private C1PrintDocument m_doc;

        #endregion Fields 

        #region Constructors (1) 

        public C1FooterElementRenderer(C1PrintDocument doc) {
            this.m_doc = doc;
        }

        #endregion Constructors 

        #region Methods (1) 

        // Private Methods (1) 

        private string ReplaceFields(string input) {
            // [Page] and [Pages] are rewritten to the bracketed names [PageNo] and [PageCount].
            // [Date] is replaced at once with DateTime.Now in the general short "g" format, so
            // every page shows the same render-time value.
            string result = input.Replace("[Page]", "[PageNo]");
            result = result.Replace("[Pages]", "[PageCount]");
            result = result.Replace("[Date]", DateTime.Now.ToString("g"));
            return result;
        }

        #endregion Methods 

        #region IElementRenderer Members (1) 

        /// <summary>
        /// A null argument, or one that is not a FooterElement, throws ArgumentException before
        /// anything is built.
        /// </summary>
        public void Render(IElement element) {
            if (element == null || !(element is FooterElement)) {
                throw new ArgumentException("element ist null oder nicht vom Typ FooterElement");
            }
            TsDocument doc = element.Doc;
            FooterElement footerElement = element as FooterElement;
            // The row count is the length of the longest list. With Left 2, Middle 0 and Right 1
            // there are two rows, and row 1 fills only its left cell. Column 0 keeps the table's
            // default alignment.
            int rowCount = Math.Max(footerElement.Left.Count, footerElement.Middle.Count);
            rowCount = Math.Max(rowCount, footerElement.Right.Count);
            C1.C1Preview.RenderTable footerTable = new C1.C1Preview.RenderTable(rowCount, 3);
            footerTable.Cols[1].Style.TextAlignHorz = AlignHorzEnum.Center;
            footerTable.Cols[2].Style.TextAlignHorz = AlignHorzEnum.Right;
            for (int i = 0; i < rowCount; i++) {
                TableRow curRow = footerTable.Rows[i];
                if (footerElement.Left.Count > i) {
                    curRow[0].Text = ReplaceFields(footerElement.Left[i].Text);
                    curRow[0].CellStyle.Font = footerElement.Left[i].Format.Font;
                }
                if (footerElement.Middle.Count > i) {
                    curRow[1].Text = ReplaceFields(footerElement.Middle[i].Text);
                    curRow[1].CellStyle.Font = footerElement.Middle[i].Format.Font;
                }
                if (footerElement.Right.Count > i) {
                    curRow[2].Text = ReplaceFields(footerElement.Right[i].Text);
                    curRow[2].CellStyle.Font = footerElement.Right[i].Format.Font;
                }
            }

            // The 0.5 mm black line goes above the first row only when Seperator is set and there
            // is at least one row. With all lists empty, the empty table still becomes the footer.
            if (footerTable.Rows.Count > 0 && footerElement.Seperator) {
                LineDef myLine = new LineDef(new Unit(0.5, UnitTypeEnum.Millimeter), System.Drawing.Color.Black, System.Drawing.Drawing2D.DashStyle.Solid);
                footerTable.Rows[0].Style.Borders.Top = myLine;
            }
            m_doc.PageLayout.PageFooter = footerTable;
        }

        #endregion IElementRenderer Members 
    }
}
