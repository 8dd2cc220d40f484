/*
 * Renders a HeaderElement into the primary header of an Aspose Words document, writing one
 * paragraph per row with the left, middle and right texts separated by tabs. Tab stops for each
 * row are placed from the paper size, orientation and margins of the TsDocument carried by the
 * element. Each text is split at bracketed words: [Date], [Page] and [Pages] become CREATEDATE,
 * PAGE and NUMPAGES fields, and every other part is written in the element's own font.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.Linq;
using Aspose.Words;
using System.Text.RegularExpressions;
using Jalbeno.Framework.Document;
using Jalbeno.Framework.Tools;

namespace Jalbeno.Framework.Aspose.Word.TsDocumentRenderer
{
    using Document = global::Aspose.Words.Document;

    /// <summary>
    /// Klasse für die Header Renderung
    /// </summary>
    public class HeaderElementRenderer : IHeaderElementRenderer
    {
        #region Fields (1)

        /// <summary>
        /// Matches one bracketed run of word characters, such as "[Page]"; these matches are where
        /// CreateParagraphPart cuts the text.
        /// </summary>
        const string MatchPattern = @"(\[(?<key>\w+)\])";
        /// <summary>
        /// Word Document welche zum Vorlage dienen soll.
        /// </summary>
        private Document m_doc;

        #endregion Fields

        #region Constructors (1)

        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="doc">Word Document welche zum Vorlage dienen soll.</param>
        public HeaderElementRenderer(Document doc)
        {
            m_doc = doc;
        }

        #endregion Constructors

        #region Methods (8)

        /// <summary>
        /// Method die zum rendern schon verwendung finden.
        /// </summary>
        /// <param name="element"></param>
        public void Render(IElement element)
        {
            // Anything other than a non-null HeaderElement is rejected with an ArgumentException
            // before the document is touched.
            if (element == null || !(element is HeaderElement))
                throw new ArgumentException("element ist null oder nicht vom Typ FooterElement");

            var doc = element.Doc;
            var headerElement = element as HeaderElement;
            var builder = new DocumentBuilder(m_doc);
            // Moving to the document end first puts the builder in the last section, so the header
            // written here is the primary header of that section.
            builder.MoveToDocumentEnd();
            builder.MoveToHeaderFooter(HeaderFooterType.HeaderPrimary);
            // The row count is the longest of the three lists. With Left 3, Middle 1 and Right 2
            // items, three lines are written, and the shorter columns stay empty on the later
            // lines.
            int maxRows = Math.Max(headerElement.Right.Count, headerElement.Middle.Count);
            maxRows = Math.Max(maxRows, headerElement.Left.Count);

            // Header Tabs erstellen
            TabStop tabLeftSample;
            TabStop tabCenterSample;
            TabStop tabRightSample;
            CreateTabStopSamples(doc, out tabLeftSample, out tabCenterSample, out tabRightSample);
            for (int i = 0; i < maxRows; i++)
            {
                // The three stops are set on the current paragraph at the start of every row,
                // before any text is written.
                builder.ParagraphFormat.TabStops.Add(tabLeftSample);
                builder.ParagraphFormat.TabStops.Add(tabCenterSample);
                builder.ParagraphFormat.TabStops.Add(tabRightSample);

                if (headerElement.Left.Count > i)
                    CreateParagraphPart(headerElement.Left[i], builder);

                // The tab is written even when a column has no text on this row, so the later
                // columns still land on their center and right stops.
                builder.Write("\t");

                if (headerElement.Middle.Count > i)
                    CreateParagraphPart(headerElement.Middle[i], builder);

                builder.Write("\t");

                if (headerElement.Right.Count > i)
                    CreateParagraphPart(headerElement.Right[i], builder);

                // No paragraph break follows the last row, so the header does not end with an
                // empty paragraph.
                if (i < maxRows - 1)
                    builder.InsertParagraph();
            }
        }

        /// <summary>
        /// Erstellt TabStop Proben
        /// </summary>
        /// <param name="tsDoc">Tsdocument.</param>
        /// <param name="tabL">Larstabstop.</param>
        /// <param name="tabC">Cartstabstop.</param>
        /// <param name="tabR">RarstTapStop.</param>
        private void CreateTabStopSamples(TsDocument tsDoc, out TabStop tabL, out TabStop tabC, out TabStop tabR)
        {
            var paper = ts_Convert.GetPaperSizeByPaperKind(tsDoc.PaperKind);
            // In landscape the page height becomes the usable width; the paper sizes are in
            // hundredths of an inch.
            int width = tsDoc.Landscape ? paper.Height : paper.Width;
            double mmWidth = ts_Convert.HundredthsOfInchToMillimeters(width);
            // For a page 210 mm wide with 20 mm margins on each side, this gives 170 mm. The
            // center stop then sits at 85 mm and the right stop at 170 mm, both converted to
            // points despite the variable names.
            double innerWidth = mmWidth - tsDoc.PageMargins.Left - tsDoc.PageMargins.Right;

            // Tabll Z
            double tabStopLeftPos_Millimeters = 0;
            // Tabll M
            double tabStopCenterPos_Millimeters = ts_Convert.MillimetersToPoint(innerWidth / 2);
            // Tabll R
            double tabStopRightPos_Millimeters = ts_Convert.MillimetersToPoint(innerWidth);

            tabL = new TabStop(tabStopLeftPos_Millimeters, TabAlignment.Left, TabLeader.None);
            tabC = new TabStop(tabStopCenterPos_Millimeters, TabAlignment.Center, TabLeader.None);
            tabR = new TabStop(tabStopRightPos_Millimeters, TabAlignment.Right, TabLeader.None);
        }

        /// <summary>
        /// Erstellt einen ParagraphenPart anhand einer TextBox.
        /// </summary>
        /// <param name="te">Text Element</param>
        /// <param name="builder">Dokument</param>
        private void CreateParagraphPart(TextElement te, DocumentBuilder builder)
        {
            var placeholders = new[] { "[Date]", "[Page]", "[Pages]" };

            MatchCollection placeholderList = Regex.Matches(te.Text, MatchPattern, RegexOptions.IgnoreCase);
            var parts = new List<string>();
            int index = 0;
            foreach (Match item in placeholderList)
            {
                // Adds the text before the match and then the match itself. "Page [Page] of
                // [Pages]" splits into "Page ", "[Page]", " of " and "[Pages]"; a match at the
                // very start adds an empty leading part.
                parts.Add(te.Text.Substring(index, item.Index - index));
                parts.Add(te.Text.Substring(item.Index, item.Length));

                index = item.Index + item.Length;
            }

            // Any text after the last match is kept as a final part.
            if (index < te.Text.Length)
                parts.Add(te.Text.Substring(index));

            foreach (string s in parts)
            {
                // The comparison is case-sensitive, so "[page]" is written as plain text rather
                // than turned into a field.
                if (placeholders.Contains(s))
                    CreateField(builder, s);
                else
                {
                    // The element's font is applied only before each text part, so fields take
                    // whatever font the builder currently holds.
                    RendererFactory.FontToAsposeWordFont(builder.Font, te.Format);
                    builder.Write(s);
                }
            }
        }

        /// <summary>
        /// Erstellt ein Feld
        /// </summary>
        /// <param name="db">Aktuelles Dokument</param>
        /// <param name="s">Aktueller Platzhalter</param>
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

        #endregion Methods
    }
}
