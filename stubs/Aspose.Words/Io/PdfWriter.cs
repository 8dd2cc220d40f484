// Stand-in for Aspose.Words (not to be had): a plain PDF rendering of the document through
// PDFsharp: paragraphs (wrapped, aligned, tabs), tables (widths, shading, borders), images,
// page breaks, sections, page headers and footers with page numbers.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Aspose.Words.Drawing;
using Aspose.Words.Fields;
using Aspose.Words.Tables;
using PdfSharp.Drawing;
using PdfSharp.Pdf;

namespace Aspose.Words.Io
{
    internal class PdfWriter
    {
        private enum PieceKind { Text, Page, NumPages, Image, Tab, Break, PageBreak }

        private class Piece
        {
            public PieceKind Kind;
            public string Text;
            public Font Font;
            public byte[] Image;
            public double Width, Height;
        }

        private class Line
        {
            public readonly List<KeyValuePair<double, Piece>> Pieces = new List<KeyValuePair<double, Piece>>();
            public double Width, Height;
        }

        private class PageOps
        {
            public PageSetup Setup;
            public HeaderFooter Header, Footer;
            public double Bottom;
            public readonly List<Action<XGraphics, int, int>> Ops = new List<Action<XGraphics, int, int>>();
        }

        private Line m_firstLine;
        private readonly List<PageOps> m_pages = new List<PageOps>();
        private PageOps m_page;
        private double m_y;
        private XGraphics m_measure;

        public static void Write(Document doc, Stream stream)
        {
            PdfFontResolver.Install();
            new PdfWriter().Render(doc, stream);
        }

        private void Render(Document doc, Stream stream)
        {
            var pdf = new PdfDocument();
            // Streams stay uncompressed: PDFsharp's compressed streams come out with a wrong
            // checksum under Mono.
            pdf.Options.NoCompression = true;
            pdf.Options.CompressContentStreams = false;
            var measurePage = new PdfDocument().AddPage();
            using (m_measure = XGraphics.FromPdfPage(measurePage))
            {
                HeaderFooter header = null, footer = null;
                foreach (Section section in doc.Sections)
                {
                    // Only primary headers and footers are used here, whereas Aspose.Words also
                    // honours first-page and even-page headers and footers.
                    header = section.HeadersFooters[HeaderFooterType.HeaderPrimary] ?? header;
                    footer = section.HeadersFooters[HeaderFooterType.FooterPrimary] ?? footer;
                    // Even-page and odd-page section starts just begin a new page in this stub,
                    // whereas Aspose.Words adds a blank page when the page parity is wrong.
                    if (m_page == null || section.PageSetup.SectionStart != SectionStart.Continuous)
                        NewPage(section.PageSetup, header, footer);
                    foreach (Node node in section.Body.m_children)
                        Block(node);
                }
                if (m_page == null)
                    NewPage(new PageSetup(), null, null);
            }
            int count = m_pages.Count;
            for (int i = 0; i < count; i++)
            {
                PageOps ops = m_pages[i];
                PdfPage page = pdf.AddPage();
                page.Width = XUnit.FromPoint(ops.Setup.PageWidth);
                page.Height = XUnit.FromPoint(ops.Setup.PageHeight);
                using (XGraphics g = XGraphics.FromPdfPage(page))
                {
                    m_measure = g;
                    foreach (var op in ops.Ops)
                        op(g, i + 1, count);
                    if (ops.Header != null)
                        DrawStory(g, ops.Header, ops.Setup, ops.Setup.HeaderDistance, i + 1, count, false);
                    if (ops.Footer != null)
                        DrawStory(g, ops.Footer, ops.Setup, ops.Setup.PageHeight - ops.Setup.FooterDistance, i + 1, count, true);
                }
            }
            pdf.Save(stream, false);
        }

        private void NewPage(PageSetup setup, HeaderFooter header, HeaderFooter footer)
        {
            m_page = new PageOps { Setup = setup, Header = header, Footer = footer };
            m_pages.Add(m_page);
            // A header taller than the top margin pushes the text down, a footer pushes its end up.
            m_y = Math.Max(setup.TopMargin, header == null ? 0 : setup.HeaderDistance + StoryHeight(header, setup) + 6);
            m_page.Bottom = Math.Min(setup.PageHeight - setup.BottomMargin, footer == null ? double.MaxValue : setup.PageHeight - setup.FooterDistance - StoryHeight(footer, setup) - 6);
        }

        private double StoryHeight(HeaderFooter story, PageSetup setup)
        {
            double width = setup.PageWidth - setup.LeftMargin - setup.RightMargin;
            return story.Descendants().OfType<Paragraph>().Sum(p => Lines(p, width).Where(l => l != null).Sum(l => l.Height));
        }

        private double Left { get { return m_page.Setup.LeftMargin; } }
        private double TextWidth { get { return m_page.Setup.PageWidth - m_page.Setup.LeftMargin - m_page.Setup.RightMargin; } }
        private double Bottom { get { return m_page.Bottom; } }

        private void Block(Node node)
        {
            if (node is Paragraph)
            {
                var paragraph = (Paragraph)node;
                // Paragraph spacing, indents and line spacing are not applied here, unlike
                // Aspose.Words; each line is only 1.2 times its largest font size high.
                List<Line> lines = Lines(paragraph, TextWidth);
                m_firstLine = lines.FirstOrDefault();
                foreach (Line line in lines)
                {
                    if (line == null)
                    {
                        NewPage(m_page.Setup, m_page.Header, m_page.Footer);
                        continue;
                    }
                    if (m_y + line.Height > Bottom && m_y > m_page.Setup.TopMargin)
                        NewPage(m_page.Setup, m_page.Header, m_page.Footer);
                    AddLine(line, paragraph, Left, TextWidth, m_y);
                    m_y += line.Height;
                }
            }
            else if (node is Table)
                Table((Table)node);
        }

        private void AddLine(Line line, Paragraph paragraph, double x, double width, double y)
        {
            // Justified and all other alignments fall to the left in this stub, whereas
            // Aspose.Words stretches justified lines to the full width.
            double offset = paragraph.ParagraphFormat.Alignment == ParagraphAlignment.Center ? (width - line.Width) / 2
                : paragraph.ParagraphFormat.Alignment == ParagraphAlignment.Right ? width - line.Width : 0;
            var shading = paragraph.ParagraphFormat.Shading.BackgroundPatternColor;
            var ops = m_page.Ops;
            // Only the top border of a paragraph is drawn here, whereas Aspose.Words also draws
            // the bottom, left and right borders.
            Border top = paragraph.ParagraphFormat.Borders.Top;
            var previous = paragraph.PreviousSibling as Paragraph;
            if (top.LineStyle != LineStyle.None && line == m_firstLine && (previous == null || previous.ParagraphFormat.Borders.Top.LineStyle == LineStyle.None))
                ops.Add((g, p, n) => g.DrawLine(new XPen(top.Color.IsEmpty ? XColors.Black : XColor.FromArgb(top.Color.ToArgb()), Math.Max(0.25, top.LineWidth)), x, y, x + width, y));
            if (!shading.IsEmpty)
                ops.Add((g, p, n) => g.DrawRectangle(new XSolidBrush(XColor.FromArgb(shading.ToArgb())), x, y, width, line.Height));
            ops.Add((g, p, n) => DrawLine(g, line, x + Math.Max(0, offset), y, p, n));
        }

        private void DrawLine(XGraphics g, Line line, double x, double y, int page, int pages)
        {
            foreach (var placed in line.Pieces)
            {
                Piece piece = placed.Value;
                if (piece.Kind == PieceKind.Image)
                {
                    using (var ms = new MemoryStream(piece.Image))
                    using (XImage image = XImage.FromStream(ms))
                        g.DrawImage(image, x + placed.Key, y, piece.Width, piece.Height);
                    continue;
                }
                string text = piece.Kind == PieceKind.Page ? page.ToString() : piece.Kind == PieceKind.NumPages ? pages.ToString() : piece.Text;
                XFont font = XFontOf(piece.Font);
                var color = piece.Font.Color.IsEmpty ? XColors.Black : XColor.FromArgb(piece.Font.Color.ToArgb());
                g.DrawString(text, font, new XSolidBrush(color), x + placed.Key, y + line.Height * 0.8);
            }
        }

        private static XFont XFontOf(Font font)
        {
            // Only bold and italic reach the PDF font, so underline, strikethrough and highlight
            // are not drawn, unlike in Aspose.Words.
            var style = font.Bold && font.Italic ? XFontStyleEx.BoldItalic : font.Bold ? XFontStyleEx.Bold : font.Italic ? XFontStyleEx.Italic : XFontStyleEx.Regular;
            return new XFont(string.IsNullOrEmpty(font.Name) ? "Arial" : font.Name, font.Size > 0 ? font.Size : 10, style);
        }

        private static string Caps(Piece piece)
        {
            return piece.Font.AllCaps ? piece.Text.ToUpperInvariant() : piece.Text;
        }

        /// <summary>The pieces of a paragraph: text outside field codes, page fields, images, tabs, breaks.</summary>
        private static List<Piece> Pieces(Paragraph paragraph)
        {
            var pieces = new List<Piece>();
            var codes = new Stack<System.Text.StringBuilder>();
            foreach (Node node in paragraph.m_children)
            {
                if (node is FieldStart) { codes.Push(new System.Text.StringBuilder()); continue; }
                if (node is FieldSeparator || node is FieldEnd)
                {
                    if (codes.Count > 0 && codes.Peek() != null)
                    {
                        string code = codes.Pop().ToString().Trim().ToUpperInvariant();
                        codes.Push(null);
                        if (code == "PAGE" || code == "NUMPAGES")
                            pieces.Add(new Piece { Kind = code == "PAGE" ? PieceKind.Page : PieceKind.NumPages, Text = "0", Font = ((Inline)node).Font });
                    }
                    if (node is FieldEnd && codes.Count > 0)
                        codes.Pop();
                    continue;
                }
                bool inCode = codes.Count > 0 && codes.Peek() != null;
                bool inPageResult = codes.Count > 0 && codes.Peek() == null && pieces.Count > 0 && (pieces[pieces.Count - 1].Kind == PieceKind.Page || pieces[pieces.Count - 1].Kind == PieceKind.NumPages);
                if (node is Run)
                {
                    var run = (Run)node;
                    if (inCode) { codes.Peek().Append(run.Text); continue; }
                    if (inPageResult) continue;
                    var sb = new System.Text.StringBuilder();
                    foreach (char c in (run.Text ?? string.Empty).Replace("\r\n", "\n"))
                    {
                        PieceKind? kind = c == '\t' ? PieceKind.Tab : c == '\v' || c == '\n' || c == '\r' || c == '\x000e' ? PieceKind.Break : c == '\f' ? PieceKind.PageBreak : (PieceKind?)null;
                        if (kind == null) { if (c >= ' ') sb.Append(c); continue; }
                        if (sb.Length > 0) pieces.Add(new Piece { Kind = PieceKind.Text, Text = sb.ToString(), Font = run.Font });
                        sb.Clear();
                        pieces.Add(new Piece { Kind = kind.Value, Font = run.Font, Text = string.Empty });
                    }
                    if (sb.Length > 0) pieces.Add(new Piece { Kind = PieceKind.Text, Text = sb.ToString(), Font = run.Font });
                }
                else if (node is Shape && ((Shape)node).ImageData.HasImage && !inCode)
                {
                    var shape = (Shape)node;
                    // Every image is placed inline at its own size, whatever its wrapping or
                    // position, unlike Aspose.Words, which places floating shapes at their set
                    // position.
                    pieces.Add(new Piece { Kind = PieceKind.Image, Image = shape.ImageData.ImageBytes, Width = shape.Width, Height = shape.Height, Font = paragraph.ParagraphBreakFont });
                }
            }
            return pieces;
        }

        /// <summary>Wrapped lines of the paragraph; null stands for a page break.</summary>
        private List<Line> Lines(Paragraph paragraph, double width)
        {
            var lines = new List<Line>();
            var line = new Line();
            double minHeight = (paragraph.ParagraphBreakFont.Size > 0 ? paragraph.ParagraphBreakFont.Size : 10) * 1.2;
            Action close = () =>
            {
                if (line.Height == 0) line.Height = minHeight;
                lines.Add(line);
                line = new Line();
            };
            var tabs = paragraph.ParagraphFormat.TabStops.Cast<TabStop>().ToList();
            double lastStop = 0;
            foreach (Piece piece in Pieces(paragraph))
            {
                switch (piece.Kind)
                {
                    case PieceKind.Break: close(); lastStop = 0; continue;
                    case PieceKind.PageBreak: close(); lines.Add(null); continue;
                    case PieceKind.Tab:
                        TabStop stop = tabs.FirstOrDefault(t => t.Position > Math.Max(line.Width, lastStop) + 0.5);
                        lastStop = stop != null ? stop.Position : lastStop;
                        // Text after a centre or right stop is written on and moved into place by
                        // AlignTabs, so it does not wrap.
                        if (stop != null && stop.Alignment != TabAlignment.Left)
                            line.Pieces.Add(new KeyValuePair<double, Piece>(-1 - (int)stop.Alignment, new Piece { Kind = PieceKind.Tab, Width = stop.Position }));
                        else
                            line.Width = stop != null ? stop.Position : (Math.Floor(line.Width / 36) + 1) * 36;
                        continue;
                    case PieceKind.Image:
                        if (line.Width + piece.Width > width && line.Pieces.Count > 0) close();
                        line.Pieces.Add(new KeyValuePair<double, Piece>(line.Width, piece));
                        line.Width += piece.Width;
                        line.Height = Math.Max(line.Height, piece.Height);
                        continue;
                }
                XFont font = XFontOf(piece.Font);
                double height = font.Size * 1.2;
                string text = piece.Kind == PieceKind.Text ? Caps(piece) : piece.Text;
                foreach (string word in Words(text))
                {
                    double w = m_measure.MeasureString(word, font).Width;
                    if (line.Width + w > width && line.Width > 0 && word.Trim().Length > 0)
                        close();
                    line.Pieces.Add(new KeyValuePair<double, Piece>(line.Width, new Piece { Kind = piece.Kind, Text = word, Font = piece.Font }));
                    line.Width += w;
                    line.Height = Math.Max(line.Height, height);
                }
            }
            close();
            foreach (Line l in lines.Where(l => l != null))
                AlignTabs(l);
            return lines;
        }

        /// <summary>Moves the text after a centre or right tab stop so it is centred or ends there.</summary>
        private void AlignTabs(Line line)
        {
            for (int i = 0; i < line.Pieces.Count; i++)
            {
                if (line.Pieces[i].Key >= 0 || line.Pieces[i].Value.Kind != PieceKind.Tab)
                    continue;
                bool center = line.Pieces[i].Key == -1 - (int)TabAlignment.Center;
                double stop = line.Pieces[i].Value.Width;
                int end = i + 1;
                while (end < line.Pieces.Count && !(line.Pieces[end].Key < 0)) end++;
                if (end == i + 1) continue;
                double start = line.Pieces[i + 1].Key;
                double last = end < line.Pieces.Count ? line.Pieces[end - 1].Key : line.Width;
                double segment = (end < line.Pieces.Count ? SegmentEnd(line, end) : line.Width) - start;
                double shift = Math.Max(0, (center ? stop - segment / 2 : stop - segment) - start);
                for (int k = i + 1; k < end; k++)
                    line.Pieces[k] = new KeyValuePair<double, Piece>(line.Pieces[k].Key + shift, line.Pieces[k].Value);
            }
            bool moved = line.Pieces.Any(p => p.Key < 0);
            line.Pieces.RemoveAll(p => p.Key < 0);
            if (moved && line.Pieces.Count > 0)
                line.Width = SegmentEnd(line, line.Pieces.Count);
        }

        private double SegmentEnd(Line line, int tabIndex)
        {
            var previous = line.Pieces[tabIndex - 1];
            return previous.Key + (previous.Value.Kind == PieceKind.Image ? previous.Value.Width : m_measure.MeasureString(previous.Value.Text, XFontOf(previous.Value.Font)).Width);
        }

        private static IEnumerable<string> Words(string text)
        {
            int start = 0;
            for (int i = 0; i < text.Length; i++)
                if (text[i] == ' ')
                {
                    yield return text.Substring(start, i - start + 1);
                    start = i + 1;
                }
            if (start < text.Length)
                yield return text.Substring(start);
        }

        private void Table(Table table)
        {
            foreach (Row row in table.m_children.OfType<Row>())
            {
                var cells = row.m_children.OfType<Cell>().ToList();
                if (cells.Count == 0) continue;
                double fallback = TextWidth / cells.Count;
                // Horizontally merged cells are laid out as separate cells here, and a vertically
                // merged cell does not span its rows, unlike in Aspose.Words.
                var widths = cells.Select(c => c.CellFormat.Width > 0 ? c.CellFormat.Width : fallback).ToList();
                var contents = new List<List<KeyValuePair<Paragraph, Line>>>();
                double height = 0;
                for (int i = 0; i < cells.Count; i++)
                {
                    CellFormat f = cells[i].CellFormat;
                    var content = new List<KeyValuePair<Paragraph, Line>>();
                    if (f.VerticalMerge != CellMerge.Previous)
                        foreach (Paragraph p in cells[i].Descendants().OfType<Paragraph>())
                            foreach (Line l in Lines(p, Math.Max(1, widths[i] - f.LeftPadding - f.RightPadding)).Where(l => l != null))
                                content.Add(new KeyValuePair<Paragraph, Line>(p, l));
                    contents.Add(content);
                    height = Math.Max(height, content.Sum(c => c.Value.Height) + f.TopPadding + f.BottomPadding);
                }
                if (row.RowFormat.HeightRule == HeightRule.Exactly && row.RowFormat.Height > 0)
                    height = row.RowFormat.Height;
                else if (row.RowFormat.Height > height)
                    height = row.RowFormat.Height;
                // A row taller than the page is never split across pages here, whereas
                // Aspose.Words breaks rows that allow it.
                if (m_y + height > Bottom && m_y > m_page.Setup.TopMargin)
                    NewPage(m_page.Setup, m_page.Header, m_page.Footer);
                double x = Left;
                for (int i = 0; i < cells.Count; i++)
                {
                    CellFormat f = cells[i].CellFormat;
                    double cx = x, cy = m_y, cw = widths[i], ch = height;
                    var shading = f.Shading.BackgroundPatternColor;
                    if (!shading.IsEmpty)
                        m_page.Ops.Add((g, p, n) => g.DrawRectangle(new XSolidBrush(XColor.FromArgb(shading.ToArgb())), cx, cy, cw, ch));
                    double used = contents[i].Sum(c => c.Value.Height);
                    double ty = cy + f.TopPadding + (f.VerticalAlignment == CellVerticalAlignment.Center ? (ch - f.TopPadding - f.BottomPadding - used) / 2
                        : f.VerticalAlignment == CellVerticalAlignment.Bottom ? ch - f.TopPadding - f.BottomPadding - used : 0);
                    foreach (var content in contents[i])
                    {
                        AddLine(content.Value, content.Key, cx + f.LeftPadding, cw - f.LeftPadding - f.RightPadding, ty);
                        ty += content.Value.Height;
                    }
                    AddBorder(f.Borders.Top, cx, cy, cx + cw, cy, f.VerticalMerge == CellMerge.Previous);
                    AddBorder(f.Borders.Bottom, cx, cy + ch, cx + cw, cy + ch, false);
                    AddBorder(f.Borders.Left, cx, cy, cx, cy + ch, false);
                    AddBorder(f.Borders.Right, cx + cw, cy, cx + cw, cy + ch, false);
                    x += cw;
                }
                m_y += height;
            }
        }

        private void AddBorder(Border border, double x1, double y1, double x2, double y2, bool skip)
        {
            if (skip || border.LineStyle == LineStyle.None)
                return;
            var pen = new XPen(border.Color.IsEmpty ? XColors.Black : XColor.FromArgb(border.Color.ToArgb()), Math.Max(0.25, border.LineWidth));
            // Other line styles, such as double or dashed, are drawn as one solid line in this
            // stub, unlike in Aspose.Words.
            if (border.LineStyle == LineStyle.Dot)
                pen.DashStyle = XDashStyle.Dot;
            m_page.Ops.Add((g, p, n) => g.DrawLine(pen, x1, y1, x2, y2));
        }

        private void DrawStory(XGraphics g, HeaderFooter story, PageSetup setup, double y, int page, int pages, bool fromBottom)
        {
            double width = setup.PageWidth - setup.LeftMargin - setup.RightMargin;
            var lines = new List<KeyValuePair<Paragraph, Line>>();
            foreach (Paragraph p in story.Descendants().OfType<Paragraph>())
                foreach (Line l in Lines(p, width).Where(l => l != null))
                    lines.Add(new KeyValuePair<Paragraph, Line>(p, l));
            if (fromBottom)
                y -= lines.Sum(l => l.Value.Height);
            Paragraph previous = null;
            foreach (var entry in lines)
            {
                Line line = entry.Value;
                Border top = entry.Key.ParagraphFormat.Borders.Top;
                if (top.LineStyle != LineStyle.None && entry.Key != previous && previous == null)
                    g.DrawLine(new XPen(top.Color.IsEmpty ? XColors.Black : XColor.FromArgb(top.Color.ToArgb()), Math.Max(0.25, top.LineWidth)), setup.LeftMargin, y, setup.LeftMargin + width, y);
                previous = entry.Key;
                double offset = entry.Key.ParagraphFormat.Alignment == ParagraphAlignment.Center ? (width - line.Width) / 2
                    : entry.Key.ParagraphFormat.Alignment == ParagraphAlignment.Right ? width - line.Width : 0;
                DrawLine(g, line, setup.LeftMargin + Math.Max(0, offset), y, page, pages);
                y += line.Height;
            }
        }
    }
}
