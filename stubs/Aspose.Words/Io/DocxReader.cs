// Stand-in for Aspose.Words (not to be had): reads a WordprocessingML package (.docx, .docm,
// .dotx, .dotm) through DocumentFormat.OpenXml into the document tree: sections with page setup,
// headers and footers, paragraphs, runs, fields (complex and simple), bookmarks and tables.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using Aspose.Words.Fields;
using Aspose.Words.Tables;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using W = DocumentFormat.OpenXml.Wordprocessing;

namespace Aspose.Words.Io
{
    internal class DocxReader
    {
        private readonly Document m_doc;
        private readonly MainDocumentPart m_main;
        private readonly Dictionary<string, string> m_bookmarkNames = new Dictionary<string, string>();
        private readonly Stack<KeyValuePair<FieldStart, StringBuilder>> m_fields = new Stack<KeyValuePair<FieldStart, StringBuilder>>();

        private DocxReader(Document doc, MainDocumentPart main)
        {
            m_doc = doc;
            m_main = main;
        }

        /// <summary>
        /// Only the creation time is copied into the built-in properties, whereas Aspose.Words
        /// loads the other built-in and custom document properties as well.
        /// </summary>
        public static void Read(Document doc, Stream stream)
        {
            var ms = new MemoryStream();
            stream.CopyTo(ms);
            ms.Position = 0;
            using (var package = WordprocessingDocument.Open(ms, false))
            {
                doc.RemoveAllChildren();
                var reader = new DocxReader(doc, package.MainDocumentPart);
                reader.ReadBody(package.MainDocumentPart.Document.Body);
                if (package.PackageProperties.Created.HasValue)
                    doc.BuiltInDocumentProperties.CreatedTime = package.PackageProperties.Created.Value;
            }
        }

        private void ReadBody(W.Body body)
        {
            Section section = NewSection();
            foreach (OpenXmlElement element in Blocks(body))
            {
                if (element is W.SectionProperties)
                {
                    ApplySectionProperties(section, (W.SectionProperties)element);
                    continue;
                }
                Node node = Block(element);
                if (node != null)
                    section.Body.AppendChild(node);
                var paragraph = element as W.Paragraph;
                W.SectionProperties sectPr = paragraph == null || paragraph.ParagraphProperties == null ? null : paragraph.ParagraphProperties.GetFirstChild<W.SectionProperties>();
                if (sectPr != null)
                {
                    ApplySectionProperties(section, sectPr);
                    section = NewSection();
                }
            }
            foreach (Section s in m_doc.Sections)
                if (s.Body.LastChild == null || !(s.Body.LastChild is Paragraph))
                    s.Body.AppendChild(new Paragraph(m_doc));
        }

        private static IEnumerable<OpenXmlElement> Blocks(OpenXmlElement container)
        {
            foreach (OpenXmlElement child in container.ChildElements)
            {
                if (child is W.SdtBlock)
                {
                    var content = ((W.SdtBlock)child).SdtContentBlock;
                    if (content != null)
                        foreach (OpenXmlElement e in Blocks(content))
                            yield return e;
                }
                else
                    yield return child;
            }
        }

        private Section NewSection()
        {
            var section = new Section(m_doc);
            m_doc.AppendChild(section);
            section.AppendChild(new Body(m_doc));
            return section;
        }

        private void ApplySectionProperties(Section section, W.SectionProperties sectPr)
        {
            PageSetup ps = section.PageSetup;
            var size = sectPr.GetFirstChild<W.PageSize>();
            if (size != null)
            {
                if (size.Orient != null && size.Orient.Value == W.PageOrientationValues.Landscape)
                    ps.Orientation = Orientation.Landscape;
                if (size.Width != null) ps.PageWidth = size.Width.Value / 20.0;
                if (size.Height != null) ps.PageHeight = size.Height.Value / 20.0;
            }
            var margin = sectPr.GetFirstChild<W.PageMargin>();
            if (margin != null)
            {
                if (margin.Top != null) ps.TopMargin = margin.Top.Value / 20.0;
                if (margin.Bottom != null) ps.BottomMargin = margin.Bottom.Value / 20.0;
                if (margin.Left != null) ps.LeftMargin = margin.Left.Value / 20.0;
                if (margin.Right != null) ps.RightMargin = margin.Right.Value / 20.0;
                if (margin.Header != null) ps.HeaderDistance = margin.Header.Value / 20.0;
                if (margin.Footer != null) ps.FooterDistance = margin.Footer.Value / 20.0;
            }
            var columns = sectPr.GetFirstChild<W.Columns>();
            if (columns != null && columns.ColumnCount != null)
                ps.TextColumns.SetCount(columns.ColumnCount.Value);
            // Section types other than continuous keep the default start, while Aspose.Words also
            // maps even page, odd page and new column starts.
            var type = sectPr.GetFirstChild<W.SectionType>();
            if (type != null && type.Val != null && type.Val.Value == W.SectionMarkValues.Continuous)
                ps.SectionStart = SectionStart.Continuous;
            foreach (W.HeaderReference reference in sectPr.Elements<W.HeaderReference>())
            {
                var part = m_main.GetPartById(reference.Id) as HeaderPart;
                if (part != null)
                    section.AppendChild(Story(new HeaderFooter(m_doc, Kind(reference.Type, true)), part.Header));
            }
            foreach (W.FooterReference reference in sectPr.Elements<W.FooterReference>())
            {
                var part = m_main.GetPartById(reference.Id) as FooterPart;
                if (part != null)
                    section.AppendChild(Story(new HeaderFooter(m_doc, Kind(reference.Type, false)), part.Footer));
            }
        }

        private static HeaderFooterType Kind(EnumValue<W.HeaderFooterValues> type, bool header)
        {
            if (type != null && type.Value == W.HeaderFooterValues.First)
                return header ? HeaderFooterType.HeaderFirst : HeaderFooterType.FooterFirst;
            if (type != null && type.Value == W.HeaderFooterValues.Even)
                return header ? HeaderFooterType.HeaderEven : HeaderFooterType.FooterEven;
            return header ? HeaderFooterType.HeaderPrimary : HeaderFooterType.FooterPrimary;
        }

        private Story Story(Story story, OpenXmlElement container)
        {
            foreach (OpenXmlElement element in Blocks(container))
            {
                Node node = Block(element);
                if (node != null)
                    story.AppendChild(node);
            }
            if (!(story.LastChild is Paragraph))
                story.AppendChild(new Paragraph(m_doc));
            return story;
        }

        private Node Block(OpenXmlElement element)
        {
            if (element is W.Paragraph)
                return Paragraph((W.Paragraph)element);
            if (element is W.Table)
                return Table((W.Table)element);
            return null;
        }

        /// <summary>
        /// Paragraph and run styles are not read, so only direct formatting comes in, whereas
        /// Aspose.Words also keeps the style a paragraph or run refers to.
        /// </summary>
        private Paragraph Paragraph(W.Paragraph p)
        {
            var paragraph = new Paragraph(m_doc);
            var pPr = p.ParagraphProperties;
            if (pPr != null)
            {
                ParagraphFormat f = paragraph.ParagraphFormat;
                if (pPr.Justification != null && pPr.Justification.Val != null)
                {
                    var v = pPr.Justification.Val.Value;
                    f.Alignment = v == W.JustificationValues.Center ? ParagraphAlignment.Center
                        : v == W.JustificationValues.Right || v == W.JustificationValues.End ? ParagraphAlignment.Right
                        : v == W.JustificationValues.Both ? ParagraphAlignment.Justify : ParagraphAlignment.Left;
                }
                f.KeepWithNext = pPr.KeepNext != null;
                f.KeepTogether = pPr.KeepLines != null;
                if (pPr.Shading != null)
                    f.Shading.BackgroundPatternColor = Color(pPr.Shading.Fill);
                // Every tab stop comes in left-aligned with no leader, whatever the source says,
                // unlike Aspose.Words, which keeps each stop's alignment and leader.
                if (pPr.Tabs != null)
                    foreach (W.TabStop tab in pPr.Tabs.Elements<W.TabStop>())
                        if (tab.Position != null)
                            f.TabStops.Add(new TabStop(tab.Position.Value / 20.0, TabAlignment.Left, TabLeader.None));
                if (pPr.ParagraphMarkRunProperties != null)
                    ApplyRunProperties(paragraph.ParagraphBreakFont, pPr.ParagraphMarkRunProperties);
            }
            foreach (OpenXmlElement child in p.ChildElements)
                Inline(paragraph, child);
            return paragraph;
        }

        private void Inline(Paragraph paragraph, OpenXmlElement element)
        {
            if (element is W.Run)
                Run(paragraph, (W.Run)element);
            else if (element is W.SimpleField)
            {
                var simple = (W.SimpleField)element;
                string code = simple.Instruction != null ? simple.Instruction.Value : string.Empty;
                FieldType type = Field.TypeFromCode(code);
                Font font = new Font();
                var firstRun = simple.Descendants<W.Run>().FirstOrDefault();
                if (firstRun != null && firstRun.RunProperties != null)
                    ApplyRunProperties(font, firstRun.RunProperties);
                var start = new FieldStart(m_doc, type);
                start.SetFont(font.Clone());
                paragraph.AppendChild(start);
                var codeRun = new Run(m_doc, code);
                codeRun.SetFont(font.Clone());
                paragraph.AppendChild(codeRun);
                paragraph.AppendChild(new FieldSeparator(m_doc, type));
                foreach (OpenXmlElement child in simple.ChildElements)
                    Inline(paragraph, child);
                paragraph.AppendChild(new FieldEnd(m_doc, type));
            }
            else if (element is W.BookmarkStart)
            {
                var bs = (W.BookmarkStart)element;
                string name = bs.Name != null ? bs.Name.Value : string.Empty;
                if (bs.Id != null)
                    m_bookmarkNames[bs.Id.Value] = name;
                paragraph.AppendChild(new BookmarkStart(m_doc, name));
            }
            else if (element is W.BookmarkEnd)
            {
                var be = (W.BookmarkEnd)element;
                string name;
                if (be.Id != null && m_bookmarkNames.TryGetValue(be.Id.Value, out name))
                    paragraph.AppendChild(new BookmarkEnd(m_doc, name));
            }
            else if (element is W.Hyperlink || element is W.SdtRun || element is W.InsertedRun || element is W.CustomXmlRun)
            {
                OpenXmlElement content = element is W.SdtRun ? ((W.SdtRun)element).SdtContentRun : element;
                if (content != null)
                    foreach (OpenXmlElement child in content.ChildElements)
                        Inline(paragraph, child);
            }
        }

        private void Run(Paragraph paragraph, W.Run r)
        {
            var font = new Font();
            if (r.RunProperties != null)
                ApplyRunProperties(font, r.RunProperties);
            var text = new StringBuilder();
            bool inCode = m_fields.Count > 0 && m_fields.Peek().Value != null;
            Action flush = () =>
            {
                if (text.Length == 0) return;
                var run = new Run(m_doc, text.ToString());
                run.SetFont(font.Clone());
                paragraph.AppendChild(run);
                if (m_fields.Count > 0 && m_fields.Peek().Value != null)
                    m_fields.Peek().Value.Append(text);
                text.Clear();
            };
            // Run children other than text, field code, tabs, breaks and field characters,
            // drawings among them, are dropped, while Aspose.Words loads pictures as Shape nodes.
            foreach (OpenXmlElement child in r.ChildElements)
            {
                if (child is W.Text)
                    text.Append(((W.Text)child).Text);
                else if (child is W.FieldCode)
                    text.Append(((W.FieldCode)child).Text);
                else if (child is W.TabChar)
                    text.Append('\t');
                else if (child is W.Break)
                {
                    var type = ((W.Break)child).Type;
                    text.Append(type != null && type.Value == W.BreakValues.Page ? ControlChar.PageBreak : type != null && type.Value == W.BreakValues.Column ? ControlChar.ColumnBreak : ControlChar.LineBreak);
                }
                else if (child is W.CarriageReturn)
                    text.Append(ControlChar.LineBreak);
                else if (child is W.FieldChar)
                {
                    flush();
                    var kind = ((W.FieldChar)child).FieldCharType.Value;
                    if (kind == W.FieldCharValues.Begin)
                    {
                        var start = new FieldStart(m_doc, FieldType.FieldNone);
                        start.SetFont(font.Clone());
                        paragraph.AppendChild(start);
                        m_fields.Push(new KeyValuePair<FieldStart, StringBuilder>(start, new StringBuilder()));
                    }
                    else if (kind == W.FieldCharValues.Separate && m_fields.Count > 0)
                    {
                        var top = m_fields.Pop();
                        top.Key.FieldType = Field.TypeFromCode(top.Value.ToString());
                        paragraph.AppendChild(new FieldSeparator(m_doc, top.Key.FieldType));
                        m_fields.Push(new KeyValuePair<FieldStart, StringBuilder>(top.Key, null));
                    }
                    else if (kind == W.FieldCharValues.End && m_fields.Count > 0)
                    {
                        var top = m_fields.Pop();
                        if (top.Value != null)
                            top.Key.FieldType = Field.TypeFromCode(top.Value.ToString());
                        paragraph.AppendChild(new FieldEnd(m_doc, top.Key.FieldType));
                    }
                }
            }
            flush();
        }

        /// <summary>
        /// Only font name, bold, italic, strike, caps, size, colour, underline and shading are
        /// read, whereas Aspose.Words also reads properties such as superscript, small caps and
        /// hidden.
        /// </summary>
        private static void ApplyRunProperties(Font font, OpenXmlElement rPr)
        {
            var fonts = rPr.GetFirstChild<W.RunFonts>();
            if (fonts != null && fonts.Ascii != null)
                font.Name = fonts.Ascii.Value;
            font.Bold = IsOn(rPr.GetFirstChild<W.Bold>());
            font.Italic = IsOn(rPr.GetFirstChild<W.Italic>());
            font.StrikeThrough = IsOn(rPr.GetFirstChild<W.Strike>());
            font.AllCaps = IsOn(rPr.GetFirstChild<W.Caps>());
            var size = rPr.GetFirstChild<W.FontSize>();
            double half;
            if (size != null && size.Val != null && double.TryParse(size.Val.Value, NumberStyles.Any, CultureInfo.InvariantCulture, out half))
                font.Size = half / 2;
            var color = rPr.GetFirstChild<W.Color>();
            if (color != null && color.Val != null)
                font.Color = Color(color.Val);
            // Every underline kind other than none and double becomes single, whereas Aspose.Words
            // keeps kinds such as dotted or wavy.
            var underline = rPr.GetFirstChild<W.Underline>();
            if (underline != null && underline.Val != null && underline.Val.Value != W.UnderlineValues.None)
                font.Underline = underline.Val.Value == W.UnderlineValues.Double ? Underline.Double : Underline.Single;
            var shading = rPr.GetFirstChild<W.Shading>();
            if (shading != null)
                font.Shading.BackgroundPatternColor = Color(shading.Fill);
        }

        private static bool IsOn(W.OnOffType onOff)
        {
            return onOff != null && (onOff.Val == null || onOff.Val.Value);
        }

        private static Color Color(StringValue hex)
        {
            int argb;
            if (hex == null || hex.Value == "auto" || !int.TryParse(hex.Value, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out argb))
                return System.Drawing.Color.Empty;
            return System.Drawing.Color.FromArgb(255, System.Drawing.Color.FromArgb(argb));
        }

        /// <summary>
        /// Table-level properties under w:tblPr, such as table borders and alignment, are skipped
        /// here, while Aspose.Words reads them.
        /// </summary>
        private Table Table(W.Table t)
        {
            var table = new Table(m_doc);
            foreach (W.TableRow tr in t.Elements<W.TableRow>())
            {
                var row = new Row(m_doc);
                var trPr = tr.TableRowProperties;
                if (trPr != null)
                {
                    var height = trPr.GetFirstChild<W.TableRowHeight>();
                    if (height != null && height.Val != null)
                    {
                        row.RowFormat.Height = height.Val.Value / 20.0;
                        row.RowFormat.HeightRule = height.HeightType != null && height.HeightType.Value == W.HeightRuleValues.Exact ? HeightRule.Exactly : HeightRule.AtLeast;
                    }
                    row.RowFormat.HeadingFormat = trPr.GetFirstChild<W.TableHeader>() != null;
                    row.RowFormat.AllowBreakAcrossPages = trPr.GetFirstChild<W.CantSplit>() == null;
                }
                foreach (W.TableCell tc in tr.Elements<W.TableCell>())
                {
                    var cell = new Cell(m_doc);
                    var tcPr = tc.TableCellProperties;
                    if (tcPr != null)
                    {
                        int width;
                        if (tcPr.TableCellWidth != null && tcPr.TableCellWidth.Width != null && int.TryParse(tcPr.TableCellWidth.Width.Value, out width))
                            cell.CellFormat.Width = width / 20.0;
                        if (tcPr.VerticalMerge != null)
                            cell.CellFormat.VerticalMerge = tcPr.VerticalMerge.Val != null && tcPr.VerticalMerge.Val.Value == W.MergedCellValues.Restart ? CellMerge.First : CellMerge.Previous;
                        if (tcPr.Shading != null)
                            cell.CellFormat.Shading.BackgroundPatternColor = Color(tcPr.Shading.Fill);
                        if (tcPr.TableCellBorders != null)
                        {
                            ReadBorder(tcPr.TableCellBorders.TopBorder, cell.CellFormat.Borders.Top);
                            ReadBorder(tcPr.TableCellBorders.BottomBorder, cell.CellFormat.Borders.Bottom);
                            ReadBorder(tcPr.TableCellBorders.LeftBorder, cell.CellFormat.Borders.Left);
                            ReadBorder(tcPr.TableCellBorders.RightBorder, cell.CellFormat.Borders.Right);
                        }
                    }
                    foreach (OpenXmlElement element in Blocks(tc))
                    {
                        Node node = Block(element);
                        if (node != null)
                            cell.AppendChild(node);
                    }
                    if (!(cell.LastChild is Paragraph))
                        cell.AppendChild(new Paragraph(m_doc));
                    row.AppendChild(cell);
                }
                table.AppendChild(row);
            }
            return table;
        }

        private static void ReadBorder(W.BorderType border, Border b)
        {
            if (border == null || border.Val == null)
                return;
            var v = border.Val.Value;
            // Border styles other than nil, none, double and dotted become single, while
            // Aspose.Words keeps styles such as dashed or thick.
            b.LineStyle = v == W.BorderValues.Nil || v == W.BorderValues.None ? LineStyle.None
                : v == W.BorderValues.Double ? LineStyle.Double : v == W.BorderValues.Dotted ? LineStyle.Dot : LineStyle.Single;
            if (border.Size != null)
                b.LineWidth = border.Size.Value / 8.0;
            if (border.Color != null)
                b.Color = Color(border.Color);
        }
    }
}
