// Stand-in for ComponentOne C1Preview (not served): how a page is shown, printed and exported here:
// its header, the texts of its objects line by line (a table's cells in its columns) and its footer.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace C1.C1Preview
{
    internal static class PageText
    {
        /// <summary>A text of a page line in its font, its left edge and width in points from the line's start.</summary>
        public class Cell
        {
            public Cell(string text, Font font, float left, float width)
            {
                Text = text;
                Font = font;
                Left = left;
                Width = width;
            }

            public string Text { get; }
            public Font Font { get; }
            public float Left { get; }
            public float Width { get; }
        }

        /// <summary>The page's lines in a width of points: an object's text, or a line per table row; the tags [PageNo] and [PageCount] filled in.</summary>
        public static IEnumerable<List<Cell>> Lines(Page page, Font defaultFont, int pageCount, float width)
        {
            IEnumerable<RenderObject> objects = new[] { page.Header }.Concat(page.Objects).Concat(new[] { page.Footer }).Where(o => o != null);
            return objects.SelectMany(o => Lines(o, defaultFont, 0, width))
                .Select(line => line.Select(c => new Cell(c.Text.Replace("[PageNo]", page.PageNo.ToString()).Replace("[PageCount]", pageCount.ToString()), c.Font, c.Left, c.Width)).ToList());
        }

        /// <summary>The lines of an object from the left edge in the width: a table's rows (a table part's) with each cell's lines in its columns, beside each other.</summary>
        public static IEnumerable<List<Cell>> Lines(RenderObject obj, Font font, float left, float width)
        {
            font = obj.Style.Font ?? font;
            TablePart part = obj as TablePart;
            RenderArea area = obj as RenderArea;
            RenderTable table = part == null ? obj as RenderTable : part.Table;
            if (area != null)
                return area.Children.SelectMany(child => Lines(child, font, left, width));
            if (table == null)
                return new[] { new List<Cell> { new Cell((obj.Text ?? string.Empty).Replace("\r", string.Empty), font, left, width) } };
            float[] widths = Widths(table, width);
            var lines = new List<List<Cell>>();
            foreach (int r in part == null ? Enumerable.Range(0, table.Rows.Count) : part.Rows)
            {
                if (!table.Rows[r].Visible)
                    continue;
                var cells = new List<List<List<Cell>>>();
                float x = left;
                for (int c = 0; c < table.Cols.Count; x += widths[c], c++)
                {
                    if (widths[c] > 0 && table.Cells.Contains(r, c) && table.Cells[r, c].RenderObject != null)
                        cells.Add(Lines(table.Cells[r, c].RenderObject, table.Cells[r, c].Style.Font ?? table.Rows[r].Style.Font ?? font, x, widths.Skip(c).Take(table.Cells[r, c].SpanCols).Sum()).ToList());
                }
                for (int i = 0; i < cells.Select(l => l.Count).DefaultIfEmpty(1).Max(); i++)
                    lines.Add(cells.Where(l => i < l.Count).SelectMany(l => l[i]).DefaultIfEmpty(new Cell(string.Empty, font, left, width)).ToList());
            }
            return lines;
        }

        /// <summary>The widths of the table's columns in points: as set, none for hidden ones, the others sharing what is left (at least an
        /// even share of the width); all narrowed alike where they are wider than the width.</summary>
        private static float[] Widths(RenderTable table, float width)
        {
            float[] widths = Enumerable.Range(0, table.Cols.Count).Select(c => table.Cols[c].Visible ? table.Cols[c].Width.Points : 0).ToArray();
            float share = Math.Max((width - widths.Where(w => !float.IsNaN(w)).Sum()) / widths.Count(float.IsNaN), width / Enumerable.Range(0, table.Cols.Count).Count(c => table.Cols[c].Visible));
            widths = widths.Select(w => float.IsNaN(w) ? share : w).ToArray();
            float sum = widths.Sum();
            return sum > width ? widths.Select(w => w * width / sum).ToArray() : widths;
        }

        /// <summary>The text's lines in the width, as a text's width is measured: broken at '\n', before a word that would pass the width and
        /// within a word wider than the width, as the preview wraps a text.</summary>
        public static IEnumerable<string> Wrap(string text, double width, Func<string, double> measure)
        {
            foreach (string paragraph in text.Split('\n'))
            {
                string line = null;
                foreach (string word in paragraph.Split(' '))
                {
                    string next = line == null ? word : line + " " + word;
                    if (line != null && measure(next) > width)
                    {
                        yield return line;
                        next = word;
                    }
                    while (next.Length > 1 && measure(next) > width)
                    {
                        int fit = Enumerable.Range(1, next.Length - 1).Last(n => n == 1 || measure(next.Substring(0, n)) <= width);
                        yield return next.Substring(0, fit);
                        next = next.Substring(fit);
                    }
                    line = next;
                }
                yield return line;
            }
        }

        /// <summary>The height of the line in the graphics' units, of which a point holds the scale: its highest text wrapped in its width.</summary>
        public static float Height(Graphics g, List<Cell> line, float scale)
        {
            return line.Max(c => Math.Max(c.Font.GetHeight(g), g.MeasureString(c.Text, c.Font, new SizeF(c.Width * scale, 0)).Height));
        }

        /// <summary>Draws the page's lines from the top left of the bounds down, in units of which an inch holds the given count; texts wrap in their widths.</summary>
        public static void Draw(Graphics g, Page page, RectangleF bounds, float unitsPerInch, Font defaultFont, int pageCount)
        {
            float scale = unitsPerInch / 72;
            float y = bounds.Top;
            foreach (List<Cell> line in Lines(page, defaultFont, pageCount, bounds.Width / scale))
            {
                float height = Height(g, line, scale);
                foreach (Cell cell in line)
                {
                    g.DrawString(cell.Text, cell.Font, Brushes.Black, new RectangleF(bounds.Left + cell.Left * scale, y, cell.Width * scale, height + 1));
                }
                y += height;
            }
        }
    }
}
