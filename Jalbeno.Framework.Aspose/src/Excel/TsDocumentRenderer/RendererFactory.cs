/*
 * Adapts one Aspose.Cells workbook to the document's rendering interface: the exporter constructs
 * it with the workbook it loaded, merged or created and hands it to the document's RenderDocument,
 * which asks GetRenderer for element renderers and can call PageSetup. Renderers are created
 * lazily and cached per factory, and all of them write into the same workbook. The public static
 * helpers turn TsFormat fonts, colours, borders, alignments and element text into Aspose styles,
 * cell values and text boxes. They read the static workbook field, so constructing any factory
 * switches every helper to that factory's workbook and resets the colour index.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Jalbeno.Framework.Enums;
using Jalbeno.Framework.Extensions;
using Aspose.Cells;
using Aspose.Cells.Drawing;
using Jalbeno.Framework.Document;
using Jalbeno.Framework.Tools;

namespace Jalbeno.Framework.Aspose.Excel.TsDocumentRenderer
{
    partial class RendererFactory : IRendererFactory
    {
        /// <summary>
        /// Dasselbe Objekt, welches auch nach dem rendern zurückgegeben wird.
        /// </summary>
        private static Workbook m_wBook;
        /// <summary>
        /// Index in der Farbpalette der Arbeitsmappe, beginnend bei der letzten Farbe.
        /// </summary>
        private static int m_colorIndex;

        /// <summary>
        /// Both fields are static, so this replaces the workbook and colour index for all helpers;
        /// the index starts at the palette's last entry, e.g. 55 for a 56-entry palette.
        /// </summary>
        public RendererFactory(Workbook wBook)
        {
            m_wBook = wBook;
            m_colorIndex = m_wBook.Colors.Length-1; // von den benutzerdefinierten Farben die letzte
        }

        #region IRendererFactory Member

        /// <summary>
        /// Instance fields, so each factory keeps at most one renderer per kind, created on first
        /// request and reused afterwards.
        /// </summary>
        private TableElementRenderer m_tableRenderer;
        private TextElementRenderer m_textRenderer;
        private FooterElementRenderer m_footerRenderer;
        private PageBreakeElementRenderer m_pageBreakeElementRenderer;
        private HeaderElementRenderer m_headerRenderer;
        /// <summary>
        /// Retourniert die entsprechende Render- Einheit auf Basis des angeforderten Typs.
        /// </summary>
        /// <param name="rendererType">Der angeforderte Typ</param>
        /// <returns>Die Render- Einheit</returns>
        public IElementRenderer GetRenderer(Type rendererType)
        {
            // Matches the exact interface type with Equals, so requesting a concrete renderer
            // class or any other type falls through to the NotImplementedException at the end.
            if (rendererType.Equals(typeof (ITableElementRenderer)))
            {
                if (m_tableRenderer == null)
                {
                    m_tableRenderer = new TableElementRenderer(m_wBook);
                }
                return m_tableRenderer;
            }
            if (rendererType.Equals(typeof(ITextElementRenderer)))
            {
                if (m_textRenderer == null)
                {
                    m_textRenderer = new TextElementRenderer(m_wBook);
                }
                return m_textRenderer;
            }
            if (rendererType.Equals(typeof(IFooterElementRenderer)))
            {
                if (m_footerRenderer == null)
                {
                    m_footerRenderer = new FooterElementRenderer(m_wBook);
                }
                return m_footerRenderer;
            }
            if (rendererType.Equals(typeof (IPageBrakeElementRenderer)))
            {
                if (m_pageBreakeElementRenderer == null)
                {
                    m_pageBreakeElementRenderer = new PageBreakeElementRenderer(m_wBook);
                }
                return m_pageBreakeElementRenderer;
            }
            if (rendererType.Equals(typeof (IHeaderElementRenderer)))
            {
                if (m_headerRenderer == null)
                {
                    m_headerRenderer = new HeaderElementRenderer(m_wBook);
                }
                return m_headerRenderer;
            }
            throw new NotImplementedException("Für diesen Typ ist kein Renderer verfügbar.");
        }

        /// <summary>
        /// Applies the document's margins, orientation and paper size to every worksheet, including
        /// any that came from the template.
        /// </summary>
        public void PageSetup(TsDocument doc)
        {
            foreach (Worksheet wsheet in m_wBook.Worksheets)
            {
                // Margins are divided by 10 for Aspose's centimetre-based margins, e.g. 25 becomes
                // 2.5.
                wsheet.PageSetup.TopMargin = doc.PageMargins.Top/10d;
                wsheet.PageSetup.BottomMargin = doc.PageMargins.Bottom/10d;
                wsheet.PageSetup.LeftMargin = doc.PageMargins.Left/10d;
                wsheet.PageSetup.RightMargin = doc.PageMargins.Right / 10d;
                // Orientation is only set for landscape documents; otherwise each sheet keeps its
                // existing orientation.
                if (doc.Landscape)
                {
                    wsheet.PageSetup.Orientation = PageOrientationType.Landscape;
                }
                // A4 is the fallback when no enum entry matches the document's paper kind.
                PaperSizeType papSize = PaperSizeType.PaperA4;
                foreach (var pS in Tools.ts_Tools.EnumToList<PaperSizeType>())
                {
                    // Compares each entry's text from its sixth character on, e.g. "PaperA4" gives
                    // "A4", with the document's paper kind as a string; if several entries match,
                    // the last one wins.
                    if (pS.Value.Substring(5) == doc.PaperKind.ConvertToString())
                    {
                        papSize = pS.Key;
                    }
                }
                wsheet.PageSetup.PaperSize = papSize;
            }
        }

        /// <summary>
        /// The style is passed by ref because it can be replaced as a whole, not only modified.
        /// </summary>
        public static void SetStyle(TsFormat format, ref global::Aspose.Cells.Style s, TsDocument doc, bool withFont)
        {
            // With template fonts the incoming style is discarded and replaced by the style of the
            // first cell of the first worksheet, which then serves as the base for the settings
            // below.
            if (doc.UseTemplateFont)
            {
                s = m_wBook.Worksheets[0].Cells[0].GetStyle();
            }
            // With withFont false the font, including any template font, stays untouched and only
            // background settings are applied.
            if (withFont) {
                SetFont(format, s.Font);

                if (format.Font.Underline)
                    s.Font.Underline = FontUnderlineType.Single;
                else
                    s.Font.Underline = FontUnderlineType.None;
            }
            
            CheckAndAddColor(format.BackColor);
            // The pattern becomes Solid on every call, but the foreground colour only changes for
            // a back colour that is neither Empty nor Transparent; those keep the style's existing
            // colour.
            s.Pattern = BackgroundType.Solid;

            if (!format.BackColor.ARGBEquals(Color.Empty) &&!format.BackColor.ARGBEquals(Color.Transparent))
                s.ForegroundColor = format.BackColor;
        }

        /// <summary>
        /// Copies colour, size, weight, italic, strikeout and name onto an Aspose font; it serves
        /// for cell styles and for each formatted run of cells and text boxes.
        /// </summary>
        public static void SetFont(TsFormat format, global::Aspose.Cells.Font font)
        {
            font.Color = format.ForeColor;
            font.DoubleSize = format.Font.Size;
            font.IsBold = format.Font.Bold;
            font.IsItalic = format.Font.Italic;
            font.IsStrikeout = format.Font.Strikeout;
            font.Name = format.Font.Name;
            // Size takes SizeInPoints truncated to an integer, e.g. 10.5 points becomes 10; it is
            // assigned after DoubleSize, which took Font.Size.
            font.Size = (int)format.Font.SizeInPoints;
        }

        /// <summary>
        /// Sets both line style and colour; a Nil or zero-width line yields no border type but
        /// still carries its colour.
        /// </summary>
        public static void TSBorderToBorder(TsBorderLine line, global::Aspose.Cells.Border b)
        {
            b.LineStyle = CreateCellBorderTypeFromStyleAndWidth(line);
            CheckAndAddColor(line.Color);
            b.Color = line.Color;
        }

        /// <summary>
        /// Konvertiert die Ausrittung der horizontalen Zellausrichtung aus dem TS-Format nach Excel.
        /// </summary>
        /// <param name="align">Die gewünschte horizontale Ausrichtung</param>
        /// <returns>Die passende Ausrichtung in Aspose</returns>
        public static TextAlignmentType ConvertHorizontalAlignment(HAlign align)
        {
            // Any value other than Center or Right maps to Left.
            switch (align)
            {
                case HAlign.Center:
                    return TextAlignmentType.Center;
                case HAlign.Right:
                    return TextAlignmentType.Right;
                default:
                    return TextAlignmentType.Left;
            }
        }
        /// <summary>
        /// Konvertiert die Ausrittung der vertikalen Zellausrichtung aus dem TS-Format nach Excel.
        /// </summary>
        /// <param name="valign">Die gewünschte vertikale Ausrichtung</param>
        /// <returns>Die passende Ausrichtung in Aspose.Cells</returns>
        public static TextAlignmentType ConvertVerticalAlignment(VAlign valign)
        {
            // Any value other than Center or Top maps to Bottom.
            switch (valign)
            {
                case VAlign.Center:
                    return TextAlignmentType.Center;
                case VAlign.Top:
                    return TextAlignmentType.Top;
                default:
                    return (TextAlignmentType.Bottom);
            }
        }

        /// <summary>
        /// Ermittelt den Rahmentyp auf Basis des Rahmenstil, wie im Worddokument angegeben, und der Breite.
        /// </summary>
        /// <param name="lineStyle">Die Rahmenlinie</param>
        /// <returns>Der Rahmentyp in Excel</returns>
        public static CellBorderType CreateCellBorderTypeFromStyleAndWidth(TsBorderLine lineStyle)
        {
            double width = lineStyle.Width;
            TsBorder.TsBorderStyle bStyle = lineStyle.BorderStyle;
            // Nil style or zero width gives no border regardless of the rest; styles not listed
            // below also end as None.
            if (bStyle == TsBorder.TsBorderStyle.Nil || width == 0)
                return CellBorderType.None;
            // Dot maps to Double, and Underscore further down maps to Dotted.
            if (bStyle == TsBorder.TsBorderStyle.Dot)
            {
                return CellBorderType.Double;
            }
            if (bStyle == TsBorder.TsBorderStyle.Line)
            {
                // Width thresholds for solid lines: above 2 is Thick, 1 up to and including 2 is
                // Medium, below 1 is Thin, e.g. 2 gives Medium and 0.5 gives Thin.
                if (width > 2)
                {
                    return CellBorderType.Thick;
                }
                if (width >= 1)
                {
                    return CellBorderType.Medium;
                }
                return CellBorderType.Thin;
            }
            if (bStyle == TsBorder.TsBorderStyle.Underscore)
            {
                return CellBorderType.Dotted;
            }
            return CellBorderType.None;
        }

        /// <summary>
        /// Setzt den Wert aus einem <see cref="Element"/> auf eine Spalte.
        /// </summary>
        /// <param name="ele">Das Element dessen Wert gesetzt werden soll.</param>
        /// <param name="c">Die zu setzende Zelle</param>
        public static void PutValue(IElement ele, global::Aspose.Cells.Cell c)
        {

            // Writes an element into one cell, either as formatted runs built from its TextElement
            // children, with text boxes for sized children, or as plain text; null text becomes
            // empty and is only used when there are no children.
            string text = ele.Text ?? string.Empty;
            // With children, the element's own Text is ignored and the cell content is built from
            // the children alone.
            if (ele.ChildElements.Count > 0)
            {
                //Der Fall der zusammengesetzten Elemente, die unterschiedliche Formatierung brauchen.
                List<Tuple<string, TsFormat>> excelConformStrings = new List<Tuple<string, TsFormat>>();
                bool firstLine = true;
                foreach (var child in ele.ChildElements)
                {
                    var textElement = child as TextElement;
                    // Children that are not TextElements are skipped and do not clear firstLine.
                    if (textElement==null)
                        continue;
                    //Fall 1: TextElement hat Ausmaße -> TextBox hinzufügen
                    if (textElement.Size.Width != 0 && textElement.Size.Height != 0)
                    {   
                        //Column in Inch umrechnen
                        c.Worksheet.Cells.SetColumnWidthInch(c.Column, Tools.ts_Convert.MillimetersToInch((ele as CellElement).Width));

                        // A child with both width and height becomes a text box anchored at this
                        // cell; ele must then be a CellElement, because its Width sets the column
                        // width first. The child's position and size are divided by 10 into
                        // centimetres for the box.
                        int textBoxIndex = c.Worksheet.TextBoxes.Add(c.Row, c.Column, textElement.Size.Height, textElement.Size.Width);
                        global::Aspose.Cells.Drawing.TextBox textBox = c.Worksheet.TextBoxes[textBoxIndex];
                        textBox.TopCM = (textElement.Position.Y) / 10d;
                        textBox.LeftCM = (textElement.Position.X) / 10d;
                        textBox.WidthCM = textElement.Size.Width / 10d;
                        textBox.HeightCM = textElement.Size.Height / 10d;
                        // Only the first TextElement child gets Top 1 and a height 2 smaller;
                        // every box gets Left 1 and a width 2 smaller. These assignments come
                        // after TopCM and LeftCM and override the offsets just set.
                        if (firstLine)
                        {
                            textBox.Top = 1;
                            textBox.Height = textBox.Height - 2;
                        }
                        textBox.Left = 1;
                        textBox.Width = textBox.Width - 2;
                        // An Empty back colour hides the box fill; any other colour, Transparent
                        // included, is used as the fill colour.
                        if (textElement.Format.BackColor.ARGBEquals(Color.Empty))
                        {
                            textBox.FillFormat.IsVisible = false;
                        }
                        else
                        {
                            textBox.FillFormat.ForeColor = textElement.Format.BackColor;
                        }
                        
                        textBox.Font.Color = textElement.Format.ForeColor;

                        textBox.LineFormat.IsVisible = false;
                        textBox.TextHorizontalAlignment = ConvertHorizontalAlignment(textElement.Format.HorizontalAlignment);
                        textBox.TextFrame.TopMarginPt = 0;
                        textBox.TextFrame.RightMarginPt = 0;
                        textBox.TextFrame.LeftMarginPt = 0;
                        textBox.TextFrame.BottomMarginPt = 0;

                        // The box's runs come from the grandchildren with the sized child as their
                        // parent, so line breaks between them follow the same
                        // OneLinePerTextElement rule as the cell runs.
                        var excelInnerConformStrings = new List<Tuple<string, TsFormat>>();
                        foreach (var grandchild in textElement.ChildElements)
                        {
                            excelInnerConformStrings.Add(CreateString(textElement,grandchild,c));
                        }
                        SetTextToTextBox(textBox, excelInnerConformStrings);
                    }
                    //Fall 2: TextElement hat keine Ausmaße -> normal in die Zelle einfügen.
                    else
                    {
                        // Unsized children become runs of the cell text, with the outer element as
                        // their parent.
                        excelConformStrings.Add(CreateString(ele, child, c));
                    }
                    firstLine = false;
                }
                // Called even when every child became a text box, in which case the cell value is
                // an empty string.
                SetTextToCell(c, excelConformStrings);
            }
            else
            {
                // Normalises breaks: the platform newline and the two-character sequence
                // backslash-n both become "\n", and a literal backslash-t becomes five spaces.
                text = text.Replace(Environment.NewLine, "\n"); 
                text = text.Replace("\\n", "\n");
                text = text.Replace("\\t", "     ");
                if (ele.Format.Capitalized)
                {
                    text = text.ToUpper();
                }
                // Multi-line text turns on wrapping so the breaks show in the cell.
                if (text.Contains("\n"))
                {
                    global::Aspose.Cells.Style style = c.GetStyle();
                    style.IsTextWrapped = true;
                    c.SetStyle(style);
                }
                c.PutValue( text);
            }
        }

        /// <summary>
        /// Puts the concatenated run texts as the cell value, then formats each run through its
        /// character range.
        /// </summary>
        private static void SetTextToCell(global::Aspose.Cells.Cell c, List<Tuple<string, TsFormat>> excelConformStrings)
        {
            string value = excelConformStrings.JoinToString(string.Empty, a => a.Item1);
            c.PutValue(value);
            // starter walks the runs, e.g. "ab" then "cde" format characters 0–1 and 2–4; empty
            // runs add no characters and are skipped, so no zero-length range is formatted.
            int starter = 0;
            foreach (var excelConformString in excelConformStrings)
            {
                if (!string.IsNullOrEmpty(excelConformString.Item1))
                {
                    var ch =
                        c.Characters(starter, excelConformString.Item1.Length);
                    global::Aspose.Cells.Font f = ch.Font;
                    SetFont(excelConformString.Item2, f);
                    starter += excelConformString.Item1.Length;

                }
            }
        }

        /// <summary>
        /// Same run logic as SetTextToCell, applied to a text box's text instead of a cell value.
        /// </summary>
        private static void SetTextToTextBox(global::Aspose.Cells.Drawing.TextBox c, List<Tuple<string, TsFormat>> excelConformStrings)
        {
            string value = excelConformStrings.JoinToString(string.Empty, a => a.Item1);
            c.Text = value;
            int starter = 0;
            foreach (var excelConformString in excelConformStrings)
            {
                if (!string.IsNullOrEmpty(excelConformString.Item1))
                {
                    var ch = c.Characters(starter, excelConformString.Item1.Length);
                    global::Aspose.Cells.Font f = ch.Font;
                    SetFont(excelConformString.Item2, f);
                    starter += excelConformString.Item1.Length;
                }
            }
        }

        private static Tuple<string, TsFormat> CreateString(IElement parentElement, IElement childElement,  global::Aspose.Cells.Cell c)
        {
            // Builds one run of text plus the child's format. When the document wants one line per
            // text element, a child marked IsLine that is not the parent's first child gets a
            // leading "\n" and the cell is wrapped; the cast to TextElement is only evaluated when
            // that document flag is set.
            string text = string.Empty;
            //Das Textelement fragt in diesem Falle, ob es ein Zeilenumbruch will.
            if (parentElement.Doc.OneLinePerTextElement && (childElement as TextElement).IsLine && parentElement.ChildElements[0]!=childElement)
            {
                text += "\n";
                global::Aspose.Cells.Style style = c.GetStyle();
                style.IsTextWrapped = true;
                c.SetStyle(style);
            }
            text += childElement.Text;
            // Same normalisation as the plain-text branch of PutValue, then upper-casing by the
            // child's own format.
            text = text.Replace(Environment.NewLine, "\n"); 
            text = text.Replace("\\n", "\n");
            text = text.Replace("\\t", "     ");
            if (childElement.Format.Capitalized)
            {
                text = text.ToUpper();
            }
            // Wrapping is set on the cell even when the run ends up in a text box.
            if (text.Contains("\n"))
            {
                global::Aspose.Cells.Style style = c.GetStyle();
                style.IsTextWrapped = true;
                c.SetStyle(style);
            }
            return new Tuple<string, TsFormat>(text, childElement.Format);
        }

        /// <summary>
        /// Template use is reported as unsupported, so template-related steps are not offered for
        /// this factory.
        /// </summary>
        public bool SupportTemplates => false;

        /// <summary>
        /// Accepts every template name without checking it.
        /// </summary>
        public bool IsTemplateExtensionCorrect(string templateFileName)
        {
            return true;
        }

        /// <summary>
        /// Always throws; SupportsRemoveEmptyParagraphs reports false so callers can check before
        /// calling.
        /// </summary>
        public void RemoveEmptyParagraphs()
        {
            throw new NotSupportedException();
        }

        public bool SupportsRemoveEmptyParagraphs => false;

        #endregion
    }
}
