// Stand-in for ComponentOne C1Preview (not served): how a page is shown, printed and exported here:
// its header, the texts of its objects line by line (table cells parted by tabs) and its footer.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace C1.C1Preview
{
    internal static class PageText
    {
        /// <summary>The page's lines, each with the font of the object it comes from; the tags [PageNo] and [PageCount] filled in.</summary>
        public static IEnumerable<KeyValuePair<string, Font>> Lines(Page page, Font defaultFont, int pageCount)
        {
            IEnumerable<RenderObject> objects = new[] { page.Header }.Concat(page.Objects).Concat(new[] { page.Footer }).Where(o => o != null);
            foreach (RenderObject obj in objects)
            {
                Font font = obj.Style.Font ?? defaultFont;
                foreach (string line in (obj.Text ?? string.Empty).Replace("[PageNo]", page.PageNo.ToString()).Replace("[PageCount]", pageCount.ToString()).Replace("\r", string.Empty).Split('\n'))
                {
                    yield return new KeyValuePair<string, Font>(line, font);
                }
            }
        }

        /// <summary>Draws the page's lines from the top left of the bounds down (tabs as columns).</summary>
        public static void Draw(Graphics g, Page page, RectangleF bounds, Font defaultFont, int pageCount)
        {
            float y = bounds.Top;
            foreach (KeyValuePair<string, Font> line in Lines(page, defaultFont, pageCount))
            {
                if (y > bounds.Bottom)
                {
                    break;
                }
                string[] cells = line.Key.Split('\t');
                float width = bounds.Width / Math.Max(cells.Length, 1);
                for (int i = 0; i < cells.Length; i++)
                {
                    g.DrawString(cells[i], line.Value, Brushes.Black, new RectangleF(bounds.Left + i * width, y, width, line.Value.GetHeight(g) + 1));
                }
                y += line.Value.GetHeight(g);
            }
        }
    }
}
