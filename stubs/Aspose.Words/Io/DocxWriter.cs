// Stand-in for Aspose.Words (not to be had): writes the document tree as a WordprocessingML
// package through DocumentFormat.OpenXml (paragraphs, runs, fields, bookmarks, tables, images,
// headers, footers, page setup).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using Aspose.Words.Drawing;
using Aspose.Words.Fields;
using Aspose.Words.Tables;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using W = DocumentFormat.OpenXml.Wordprocessing;
using A = DocumentFormat.OpenXml.Drawing;
using DW = DocumentFormat.OpenXml.Drawing.Wordprocessing;
using PIC = DocumentFormat.OpenXml.Drawing.Pictures;

namespace Aspose.Words.Io
{
    internal class DocxWriter
    {
        private readonly OpenXmlPart m_part;
        private readonly MainDocumentPart m_main;
        private readonly Dictionary<string, int> m_bookmarkIds;
        private int m_fieldCodeDepth;
        private static int s_drawingId;

        private DocxWriter(MainDocumentPart main, OpenXmlPart part, Dictionary<string, int> bookmarkIds)
        {
            m_main = main;
            m_part = part;
            m_bookmarkIds = bookmarkIds;
        }

        /// <summary>
        /// No styles or settings part is written, and the creation time is the only document
        /// property saved, whereas Aspose.Words saves styles, settings and all built-in properties.
        /// </summary>
        public static void Write(Document doc, Stream stream, WordprocessingDocumentType type)
        {
            using (var ms = new MemoryStream())
            {
                using (var package = WordprocessingDocument.Create(ms, type))
                {
                    MainDocumentPart main = package.AddMainDocumentPart();
                    var body = new W.Body();
                    main.Document = new W.Document(body);
                    var ids = new Dictionary<string, int>();
                    var writer = new DocxWriter(main, main, ids);
                    var sections = doc.Sections.ToArray().Cast<Section>().ToList();
                    for (int i = 0; i < sections.Count; i++)
                    {
                        Section section = sections[i];
                        if (section.Body != null)
                            foreach (Node node in section.Body.m_children)
                                writer.AppendBlock(body, node);
                        W.SectionProperties sectPr = writer.SectionProperties(section, ids);
                        var last = body.LastChild as W.Paragraph;
                        if (i < sections.Count - 1 && last != null && last.ParagraphProperties != null && last.ParagraphProperties.GetFirstChild<W.SectionProperties>() == null)
                            last.ParagraphProperties.Append(sectPr);
                        else if (i < sections.Count - 1)
                            body.Append(new W.Paragraph(new W.ParagraphProperties(sectPr)));
                        else
                            body.Append(sectPr);
                    }
                    package.PackageProperties.Created = doc.BuiltInDocumentProperties.CreatedTime;
                    main.Document.Save();
                }
                ms.Position = 0;
                ms.CopyTo(stream);
            }
        }

        private W.SectionProperties SectionProperties(Section section, Dictionary<string, int> ids)
        {
            var sectPr = new W.SectionProperties();
            foreach (HeaderFooter hf in section.HeadersFooters)
            {
                var writer = new DocxWriter(m_main, null, ids);
                var blocks = new List<OpenXmlElement>();
                foreach (Node node in hf.m_children)
                    blocks.Add(writer.Block(node));
                if (!blocks.OfType<W.Paragraph>().Any())
                    blocks.Add(new W.Paragraph());
                W.HeaderFooterValues kind = hf.HeaderFooterType == HeaderFooterType.HeaderFirst || hf.HeaderFooterType == HeaderFooterType.FooterFirst
                    ? W.HeaderFooterValues.First
                    : hf.HeaderFooterType == HeaderFooterType.HeaderEven || hf.HeaderFooterType == HeaderFooterType.FooterEven ? W.HeaderFooterValues.Even : W.HeaderFooterValues.Default;
                if (hf.IsHeader)
                {
                    var part = m_main.AddNewPart<HeaderPart>();
                    part.Header = new W.Header(blocks.Where(b => b != null));
                    writer.FlushImages(part);
                    sectPr.Append(new W.HeaderReference { Type = kind, Id = m_main.GetIdOfPart(part) });
                }
                else
                {
                    var part = m_main.AddNewPart<FooterPart>();
                    part.Footer = new W.Footer(blocks.Where(b => b != null));
                    writer.FlushImages(part);
                    sectPr.Append(new W.FooterReference { Type = kind, Id = m_main.GetIdOfPart(part) });
                }
            }
            PageSetup ps = section.PageSetup;
            sectPr.Append(new W.SectionType { Val = ps.SectionStart == SectionStart.Continuous ? W.SectionMarkValues.Continuous : W.SectionMarkValues.NextPage });
            sectPr.Append(new W.PageSize
            {
                Width = (UInt32Value)(uint)Math.Round(ps.PageWidth * 20),
                Height = (UInt32Value)(uint)Math.Round(ps.PageHeight * 20),
                Orient = ps.Orientation == Orientation.Landscape ? W.PageOrientationValues.Landscape : W.PageOrientationValues.Portrait
            });
            // The gutter is always written as zero, while Aspose.Words writes the section's
            // PageSetup.Gutter.
            sectPr.Append(new W.PageMargin
            {
                Top = (int)Math.Round(ps.TopMargin * 20),
                Bottom = (int)Math.Round(ps.BottomMargin * 20),
                Left = (UInt32Value)(uint)Math.Round(ps.LeftMargin * 20),
                Right = (UInt32Value)(uint)Math.Round(ps.RightMargin * 20),
                Header = (UInt32Value)(uint)Math.Round(ps.HeaderDistance * 20),
                Footer = (UInt32Value)(uint)Math.Round(ps.FooterDistance * 20),
                Gutter = 0
            });
            if (ps.TextColumns.Count > 1)
                sectPr.Append(new W.Columns { ColumnCount = (Int16Value)(short)ps.TextColumns.Count });
            return sectPr;
        }

        private readonly List<KeyValuePair<string, byte[]>> m_pendingImages = new List<KeyValuePair<string, byte[]>>();

        private void FlushImages(OpenXmlPart part)
        {
            foreach (var image in m_pendingImages)
            {
                // Every image is stored as a PNG part whatever its bytes hold, whereas
                // Aspose.Words keeps the picture's own format.
                ImagePart imagePart = part is HeaderPart ? ((HeaderPart)part).AddImagePart(ImagePartType.Png, image.Key)
                    : part is FooterPart ? ((FooterPart)part).AddImagePart(ImagePartType.Png, image.Key)
                    : ((MainDocumentPart)part).AddImagePart(ImagePartType.Png, image.Key);
                using (var ms = new MemoryStream(image.Value))
                    imagePart.FeedData(ms);
            }
            m_pendingImages.Clear();
        }

        private void AppendBlock(OpenXmlCompositeElement container, Node node)
        {
            OpenXmlElement element = Block(node);
            if (element != null)
                container.Append(element);
            if (m_part != null)
                FlushImages(m_part);
        }

        private OpenXmlElement Block(Node node)
        {
            if (node is Paragraph)
                return Paragraph((Paragraph)node);
            if (node is Table)
                return Table((Table)node);
            return null;
        }

        private W.Paragraph Paragraph(Paragraph paragraph)
        {
            var p = new W.Paragraph();
            var pPr = new W.ParagraphProperties();
            ParagraphFormat f = paragraph.ParagraphFormat;
            if (f.KeepWithNext) pPr.Append(new W.KeepNext());
            if (f.KeepTogether) pPr.Append(new W.KeepLines());
            if (!f.Shading.BackgroundPatternColor.IsEmpty)
                pPr.Append(new W.Shading { Val = W.ShadingPatternValues.Clear, Color = "auto", Fill = Hex(f.Shading.BackgroundPatternColor) });
            // Only the top paragraph border is written, and always as a single line, while
            // Aspose.Words writes every side with its own line style.
            if (f.Borders.Top.LineStyle != LineStyle.None)
                pPr.Append(new W.ParagraphBorders(new W.TopBorder { Val = W.BorderValues.Single, Size = (UInt32Value)(uint)Math.Max(2, Math.Round(f.Borders.Top.LineWidth * 8)), Color = f.Borders.Top.Color.IsEmpty ? "auto" : Hex(f.Borders.Top.Color) }));
            if (f.TabStops.Count > 0)
            {
                var tabs = new W.Tabs();
                foreach (TabStop tab in f.TabStops)
                    tabs.Append(new W.TabStop { Val = TabValue(tab.Alignment), Leader = LeaderValue(tab.Leader), Position = (int)Math.Round(tab.Position * 20) });
                pPr.Append(tabs);
            }
            pPr.Append(new W.Justification { Val = JustificationValue(f.Alignment) });
            pPr.Append(new W.ParagraphMarkRunProperties(RunPropertiesOf(paragraph.ParagraphBreakFont).ChildElements.Select(c => c.CloneNode(true))));
            p.Append(pPr);
            foreach (Node node in paragraph.m_children)
                AppendInline(p, node);
            return p;
        }

        private void AppendInline(OpenXmlCompositeElement p, Node node)
        {
            if (node is FieldStart)
            {
                m_fieldCodeDepth++;
                p.Append(new W.Run(RunPropertiesOf(((Inline)node).Font), new W.FieldChar { FieldCharType = W.FieldCharValues.Begin }));
            }
            else if (node is FieldSeparator)
            {
                m_fieldCodeDepth = Math.Max(0, m_fieldCodeDepth - 1);
                p.Append(new W.Run(RunPropertiesOf(((Inline)node).Font), new W.FieldChar { FieldCharType = W.FieldCharValues.Separate }));
            }
            else if (node is FieldEnd)
            {
                if (!(node.PreviousSibling is FieldSeparator) && m_fieldCodeDepth > 0 && !HasSeparator((FieldEnd)node))
                    m_fieldCodeDepth--;
                p.Append(new W.Run(RunPropertiesOf(((Inline)node).Font), new W.FieldChar { FieldCharType = W.FieldCharValues.End }));
            }
            else if (node is Run)
            {
                var run = (Run)node;
                if (m_fieldCodeDepth > 0)
                    p.Append(new W.Run(RunPropertiesOf(run.Font), new W.FieldCode(run.Text) { Space = SpaceProcessingModeValues.Preserve }));
                else
                    p.Append(TextRun(run.Text, run.Font));
            }
            else if (node is BookmarkStart)
            {
                string name = ((BookmarkStart)node).Name;
                int id = m_bookmarkIds.Count + 1;
                m_bookmarkIds["#" + id] = id;
                m_bookmarkIds[name] = id;
                p.Append(new W.BookmarkStart { Name = name, Id = id.ToString() });
            }
            else if (node is BookmarkEnd)
            {
                int id;
                if (m_bookmarkIds.TryGetValue(((BookmarkEnd)node).Name, out id))
                {
                    m_bookmarkIds.Remove(((BookmarkEnd)node).Name);
                    p.Append(new W.BookmarkEnd { Id = id.ToString() });
                }
            }
            else if (node is Shape)
            {
                var shape = (Shape)node;
                if (shape.ImageData.HasImage)
                    p.Append(ImageRun(shape));
                else
                {
                    // A shape without an image is flattened into the text of its paragraphs,
                    // joined by line breaks, instead of being saved as a shape or text box as
                    // Aspose.Words does.
                    bool first = true;
                    foreach (Paragraph inner in shape.m_children.OfType<Paragraph>())
                    {
                        if (!first)
                            p.Append(new W.Run(new W.Break()));
                        first = false;
                        foreach (Node n in inner.m_children)
                            AppendInline(p, n);
                    }
                }
            }
        }

        private static bool HasSeparator(FieldEnd end)
        {
            Field field = end.GetField();
            return field != null && field.Separator != null;
        }

        private static W.Run TextRun(string text, Font font)
        {
            var run = new W.Run(RunPropertiesOf(font));
            var sb = new StringBuilder();
            Action flush = () =>
            {
                if (sb.Length > 0)
                    run.Append(new W.Text(sb.ToString()) { Space = SpaceProcessingModeValues.Preserve });
                sb.Clear();
            };
            string t = (text ?? string.Empty).Replace("\r\n", "\n");
            foreach (char c in t)
            {
                switch (c)
                {
                    case '\t': flush(); run.Append(new W.TabChar()); break;
                    case '\v':
                    case '\n':
                    case '\r': flush(); run.Append(new W.Break()); break;
                    case '\f': flush(); run.Append(new W.Break { Type = W.BreakValues.Page }); break;
                    case '\x000e': flush(); run.Append(new W.Break { Type = W.BreakValues.Column }); break;
                    case ControlChar.CellChar: break;
                    default: sb.Append(c); break;
                }
            }
            flush();
            return run;
        }

        /// <summary>
        /// Only name, bold, italic, caps, strike, colour, size, underline and shading are written,
        /// so Font properties such as superscript, small caps or hidden are not saved, unlike
        /// Aspose.Words.
        /// </summary>
        private static W.RunProperties RunPropertiesOf(Font font)
        {
            var rPr = new W.RunProperties();
            if (!string.IsNullOrEmpty(font.Name))
                rPr.Append(new W.RunFonts { Ascii = font.Name, HighAnsi = font.Name, ComplexScript = font.Name });
            if (font.Bold) rPr.Append(new W.Bold());
            if (font.Italic) rPr.Append(new W.Italic());
            if (font.AllCaps) rPr.Append(new W.Caps());
            if (font.StrikeThrough) rPr.Append(new W.Strike());
            if (!font.Color.IsEmpty) rPr.Append(new W.Color { Val = Hex(font.Color) });
            if (font.Size > 0) rPr.Append(new W.FontSize { Val = ((int)Math.Round(font.Size * 2)).ToString() });
            // Every underline kind but double is saved as single, where Aspose.Words keeps dotted,
            // wavy and the rest.
            if (font.Underline != Underline.None) rPr.Append(new W.Underline { Val = font.Underline == Underline.Double ? W.UnderlineValues.Double : W.UnderlineValues.Single });
            if (!font.Shading.BackgroundPatternColor.IsEmpty)
                rPr.Append(new W.Shading { Val = W.ShadingPatternValues.Clear, Color = "auto", Fill = Hex(font.Shading.BackgroundPatternColor) });
            return rPr;
        }

        private W.Table Table(Table table)
        {
            var t = new W.Table();
            // The table's preferred width is always written as auto, whereas Aspose.Words writes
            // the table's own preferred width.
            var tblPr = new W.TableProperties(new W.TableWidth { Type = W.TableWidthUnitValues.Auto, Width = "0" });
            if (!table.AllowAutoFit)
                tblPr.Append(new W.TableLayout { Type = W.TableLayoutValues.Fixed });
            t.Append(tblPr);
            List<Row> rows = table.m_children.OfType<Row>().ToList();
            Row widest = rows.OrderByDescending(r => r.m_children.Count).FirstOrDefault();
            var grid = new W.TableGrid();
            if (widest != null)
                foreach (Cell cell in widest.m_children.OfType<Cell>())
                    grid.Append(new W.GridColumn { Width = ((int)Math.Round((cell.CellFormat.Width > 0 ? cell.CellFormat.Width : 72) * 20)).ToString() });
            t.Append(grid);
            foreach (Row row in rows)
            {
                var tr = new W.TableRow();
                var trPr = new W.TableRowProperties();
                if (row.RowFormat.HeightRule != HeightRule.Auto && row.RowFormat.Height > 0)
                    trPr.Append(new W.TableRowHeight { Val = (UInt32Value)(uint)Math.Round(row.RowFormat.Height * 20), HeightType = row.RowFormat.HeightRule == HeightRule.Exactly ? W.HeightRuleValues.Exact : W.HeightRuleValues.AtLeast });
                if (!row.RowFormat.AllowBreakAcrossPages)
                    trPr.Append(new W.CantSplit());
                if (row.RowFormat.HeadingFormat)
                    trPr.Append(new W.TableHeader());
                tr.Append(trPr);
                foreach (Cell cell in row.m_children.OfType<Cell>())
                    tr.Append(TableCell(cell));
                t.Append(tr);
            }
            return t;
        }

        private W.TableCell TableCell(Cell cell)
        {
            var tc = new W.TableCell();
            CellFormat f = cell.CellFormat;
            var tcPr = new W.TableCellProperties();
            if (f.Width > 0)
                tcPr.Append(new W.TableCellWidth { Type = W.TableWidthUnitValues.Dxa, Width = ((int)Math.Round(f.Width * 20)).ToString() });
            if (f.VerticalMerge != CellMerge.None)
                tcPr.Append(new W.VerticalMerge { Val = f.VerticalMerge == CellMerge.First ? W.MergedCellValues.Restart : W.MergedCellValues.Continue });
            var borders = new W.TableCellBorders();
            AddBorder(borders, new W.TopBorder(), f.Borders.Top);
            AddBorder(borders, new W.LeftBorder(), f.Borders.Left);
            AddBorder(borders, new W.BottomBorder(), f.Borders.Bottom);
            AddBorder(borders, new W.RightBorder(), f.Borders.Right);
            tcPr.Append(borders);
            if (!f.Shading.BackgroundPatternColor.IsEmpty)
                tcPr.Append(new W.Shading { Val = W.ShadingPatternValues.Clear, Color = "auto", Fill = Hex(f.Shading.BackgroundPatternColor) });
            if (!f.WrapText) tcPr.Append(new W.NoWrap());
            tcPr.Append(new W.TableCellMargin(
                new W.TopMargin { Type = W.TableWidthUnitValues.Dxa, Width = ((int)(f.TopPadding * 20)).ToString() },
                new W.LeftMargin { Type = W.TableWidthUnitValues.Dxa, Width = ((int)(f.LeftPadding * 20)).ToString() },
                new W.BottomMargin { Type = W.TableWidthUnitValues.Dxa, Width = ((int)(f.BottomPadding * 20)).ToString() },
                new W.RightMargin { Type = W.TableWidthUnitValues.Dxa, Width = ((int)(f.RightPadding * 20)).ToString() }));
            if (f.Orientation == TextOrientation.Upward)
                tcPr.Append(new W.TextDirection { Val = W.TextDirectionValues.BottomToTopLeftToRight });
            else if (f.Orientation == TextOrientation.Downward)
                tcPr.Append(new W.TextDirection { Val = W.TextDirectionValues.TopToBottomRightToLeft });
            tcPr.Append(new W.TableCellVerticalAlignment
            {
                Val = f.VerticalAlignment == CellVerticalAlignment.Center ? W.TableVerticalAlignmentValues.Center
                    : f.VerticalAlignment == CellVerticalAlignment.Bottom ? W.TableVerticalAlignmentValues.Bottom : W.TableVerticalAlignmentValues.Top
            });
            tc.Append(tcPr);
            foreach (Node node in cell.m_children)
            {
                OpenXmlElement block = Block(node);
                if (block != null)
                    tc.Append(block);
            }
            if (!(tc.LastChild is W.Paragraph))
                tc.Append(new W.Paragraph());
            return tc;
        }

        private static void AddBorder(W.TableCellBorders borders, W.BorderType border, Border b)
        {
            border.Val = b.LineStyle == LineStyle.None ? W.BorderValues.Nil
                : b.LineStyle == LineStyle.Double ? W.BorderValues.Double
                : b.LineStyle == LineStyle.Dot ? W.BorderValues.Dotted : W.BorderValues.Single;
            if (b.LineStyle != LineStyle.None)
            {
                border.Size = (UInt32Value)(uint)Math.Max(2, Math.Round(b.LineWidth * 8));
                border.Color = b.Color.IsEmpty ? "auto" : Hex(b.Color);
            }
            borders.Append(border);
        }

        private W.Run ImageRun(Shape shape)
        {
            string relId = "rImg" + (++s_drawingId);
            m_pendingImages.Add(new KeyValuePair<string, byte[]>(relId, shape.ImageData.ImageBytes));
            long cx = (long)(shape.Width * 12700), cy = (long)(shape.Height * 12700);
            uint id = (uint)s_drawingId;
            var inline = new DW.Inline(
                new DW.Extent { Cx = cx, Cy = cy },
                new DW.DocProperties { Id = id, Name = "Picture " + id },
                new DW.NonVisualGraphicFrameDrawingProperties(new A.GraphicFrameLocks { NoChangeAspect = true }),
                new A.Graphic(new A.GraphicData(
                    new PIC.Picture(
                        new PIC.NonVisualPictureProperties(new PIC.NonVisualDrawingProperties { Id = id, Name = "image" + id + ".png" }, new PIC.NonVisualPictureDrawingProperties()),
                        new PIC.BlipFill(new A.Blip { Embed = relId }, new A.Stretch(new A.FillRectangle())),
                        new PIC.ShapeProperties(new A.Transform2D(new A.Offset { X = 0, Y = 0 }, new A.Extents { Cx = cx, Cy = cy }), new A.PresetGeometry(new A.AdjustValueList()) { Preset = A.ShapeTypeValues.Rectangle })))
                { Uri = "http://schemas.openxmlformats.org/drawingml/2006/picture" }))
            { DistanceFromTop = 0U, DistanceFromBottom = 0U, DistanceFromLeft = 0U, DistanceFromRight = 0U };
            return new W.Run(new W.Drawing(inline));
        }

        private static string Hex(Color color)
        {
            return string.Format("{0:X2}{1:X2}{2:X2}", color.R, color.G, color.B);
        }

        private static W.JustificationValues JustificationValue(ParagraphAlignment alignment)
        {
            switch (alignment)
            {
                case ParagraphAlignment.Center: return W.JustificationValues.Center;
                case ParagraphAlignment.Right: return W.JustificationValues.Right;
                case ParagraphAlignment.Justify: return W.JustificationValues.Both;
                default: return W.JustificationValues.Left;
            }
        }

        private static W.TabStopValues TabValue(TabAlignment alignment)
        {
            switch (alignment)
            {
                case TabAlignment.Center: return W.TabStopValues.Center;
                case TabAlignment.Right: return W.TabStopValues.Right;
                case TabAlignment.Decimal: return W.TabStopValues.Decimal;
                default: return W.TabStopValues.Left;
            }
        }

        private static W.TabStopLeaderCharValues LeaderValue(TabLeader leader)
        {
            switch (leader)
            {
                case TabLeader.Dots: return W.TabStopLeaderCharValues.Dot;
                case TabLeader.Dashes: return W.TabStopLeaderCharValues.Hyphen;
                case TabLeader.Line: return W.TabStopLeaderCharValues.Underscore;
                default: return W.TabStopLeaderCharValues.None;
            }
        }
    }
}
