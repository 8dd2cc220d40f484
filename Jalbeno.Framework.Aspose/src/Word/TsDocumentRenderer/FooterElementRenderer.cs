/*
 * Writes a footer element into the primary footer of an Aspose.Words document as rows of three
 * tab-separated columns: left, center and right. Tab stops are computed from the paper size,
 * orientation and side margins. Each text item is split into plain text and the [Date], [Page] and
 * [Pages] placeholders, which become CREATEDATE, PAGE and NUMPAGES fields.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Text.RegularExpressions;
using Aspose.Words;
using Jalbeno.Framework.Document;
using Jalbeno.Framework.Enums;
using Jalbeno.Framework.Tools;

namespace Jalbeno.Framework.Aspose.Word.TsDocumentRenderer
{
    internal class FooterElementRenderer : IFooterElementRenderer
    {
        private const string MatchPattern = @"(\[(?<key>\w+)\])";
        private global::Aspose.Words.Document m_doc;
        public FooterElementRenderer(global::Aspose.Words.Document doc)
        {
           m_doc = doc;
        }

       
        public void Render(IElement element)
        {
            // Null and any element that is not a FooterElement are rejected with an
            // ArgumentException.
            if (element == null || !(element is FooterElement))
                throw new ArgumentException("element ist null oder nicht vom Typ FooterElement");
            
            var tsdoc = element.Doc;
            var footer = element as FooterElement;


            var builder = new DocumentBuilder(m_doc);
            builder.MoveToHeaderFooter(HeaderFooterType.FooterPrimary);

            // Differenz zwischen Maximaler Anzahl der Elemente (rechts, links, mitte) und kleinste Anzahl holen.
            int maxRowCount = Math.Max(footer.Right.Count, footer.Middle.Count);
            maxRowCount = Math.Max(maxRowCount, footer.Left.Count);             //maximale Anzahl ermitteln;


            #region -- - Tabstop-Stop anlegen

            TabStop tabL;
            TabStop tabC;
            TabStop tabR;
            CreateTabStopSamples(tsdoc, out tabL, out tabC, out tabR);

            #endregion

            // One paragraph is written per row, up to the longest column. A column with fewer
            // items leaves that slot empty but still gets its tab, so the next column stays
            // aligned. With 2 left, 0 middle and 1 right items there are two rows, and the second
            // holds only left text.
            for (var i = 0; i < maxRowCount; i++)
            {
                // The three stops are added to the builder's paragraph format before each row is
                // written.
                builder.ParagraphFormat.TabStops.Add(tabL);
                builder.ParagraphFormat.TabStops.Add(tabC);
                builder.ParagraphFormat.TabStops.Add(tabR);
                // The top border, if Seperator is set, is applied while the first row is being
                // written.
                if (i == 0 && footer.Seperator)
                {
                    builder.ParagraphFormat.Borders.Top.Color = Color.Black;
                    builder.ParagraphFormat.Borders.Top.LineWidth = Tools.ts_Convert.MillimetersToPoint(0.5);
                    builder.ParagraphFormat.Borders.Top.LineStyle = LineStyle.Single;
                }

               
                if (footer.Left.Count > i)
                {                
                    // The footer's format replaces each item's own format before the item is
                    // rendered.
                    footer.Left[i].Format = footer.Format;
                    CreateParagraphPart(footer.Left[i], builder);
                }
                builder.Write("\t");

                if (footer.Middle.Count > i)
                {
                    footer.Middle[i].Format = footer.Format;
                    CreateParagraphPart(footer.Middle[i], builder);
                }
                builder.Write("\t");

                if (footer.Right.Count > i)
                {
                    footer.Right[i].Format = footer.Format;
                    CreateParagraphPart(footer.Right[i], builder);
                }

                // No paragraph is inserted after the last row, so the footer ends with that row.
                if (i < (maxRowCount - 1))
                    builder.InsertParagraph();
            }      
        }

        #region Tabstop Anlegebeispiele
        private void CreateTabStopSamples(TsDocument tsDoc, out TabStop tabL, out TabStop tabC, out TabStop tabR)
        {
            // The paper size is in hundredths of an inch, and in landscape its height serves as
            // the page width. The usable width is the page width minus the left and right margins,
            // and the stops sit at 0, at half and at the full usable width: 170 usable gives 0, 85
            // and 170 before conversion to points.
            var p = ts_Convert.GetPaperSizeByPaperKind(tsDoc.PaperKind);
            var zpWidth = tsDoc.Landscape ? p.Height : p.Width;
            double tsDocWidth = ts_Convert.HundredthsOfInchToMillimeters(zpWidth);  
            double doubleNffWidth = tsDocWidth - tsDoc.PageMargins.Left - tsDoc.PageMargins.Right;
            double posLeft = 0;
            double posCenter = ts_Convert.MillimetersToPoint(doubleNffWidth/2);
            double posRight = ts_Convert.MillimetersToPoint(doubleNffWidth);

            //A TabStop is defined by its position, horizontal alignment and a leader type.
            tabL = new TabStop(posLeft, TabAlignment.Left, TabLeader.None);
            tabC = new TabStop(posCenter, TabAlignment.Center, TabLeader.None);
            tabR = new TabStop(posRight, TabAlignment.Right, TabLeader.None);
        }
        #endregion      

        private void CreateParagraphPart(TextElement te, DocumentBuilder builder)
        {
            var placeholders = new [] { "[Date]", "[Page]", "[Pages]" };

            //model for text "Page [Page] of [Pages]"
            MatchCollection matches = Regex.Matches(te.Text, MatchPattern, RegexOptions.IgnoreCase);
            var strings = new List<string>();

            // Cuts the text into literal and bracket tokens in order: Page [Page] of [Pages] gives
            // 'Page ', '[Page]', ' of ' and '[Pages]'. A token at the very start yields an empty
            // literal first, and text after the last token is added at the end.
            int lastIndex = 0;
            foreach (Match match in matches)
            {
                strings.Add(te.Text.Substring(lastIndex, (match.Index - lastIndex)));
                strings.Add(te.Text.Substring(match.Index, match.Length));

                lastIndex = match.Index + match.Length;
            }
            if (lastIndex < te.Text.Length)
                strings.Add(te.Text.Substring(lastIndex));

            foreach (string s in strings)
            {
                // The regex ignores case but this comparison does not, so [page] or any other
                // bracketed word is written as plain text.
                if (Array.Exists(placeholders, p => p == s))
                {
                    CreateField(builder, s);
                }
                else
                {
                    // The element's font is applied before each literal, while fields are inserted
                    // with whatever font the builder currently holds.
                    RendererFactory.FontToAsposeWordFont(builder.Font, te.Format, null);
                    builder.Write(s);
                }
            }                
        }

        /// <summary>
        /// Maps each placeholder to its field code without switches. Any other string inserts
        /// nothing.
        /// </summary>
        private void CreateField(DocumentBuilder db, string s)
        {
            switch (s)
            {
                case "[Date]":
                    db.InsertField("CREATEDATE", string.Empty);
                    break;
                case "[Page]":
                    db.InsertField("PAGE", string.Empty);
                    break;
                case "[Pages]":
                    db.InsertField("NUMPAGES", string.Empty);
                    break;
                default:
                    break;
           }
        }
               
    }
}
