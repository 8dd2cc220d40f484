/*
 * Builds fixed, read-only layouts for the planner's Gantt time items and prints Gantt charts.
 * Printing first snapshots each visible chart into a bitmap. It then opens a print preview whose
 * page handler stacks the header and the snapshots on one page, shrinking them to fit. The bitmaps
 * are released only after the preview closes.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;
using Jalbeno.DataClasses.Dispo;
using PlexityHide.GTP;

namespace Jalbeno.Perso.Forms.BedarfsPlan.DradaNix
{
    /// <summary>Layouts of the planner's time items and printing of its Gantt charts.</summary>
    public static class GanttTools
    {
        /// <summary>A time item layout per activity type in its colour (at the transparency given), fixed in place.</summary>
        public static Dictionary<ts_DataAuffTyp, TimeItemLayout> GetTimeItemLayoutsForAuffTypes(IEnumerable<ts_DataAuffTyp> types, int alpha)
        {
            // Duplicate types, as the type compares them, make ToDictionary throw.
            return types.ToDictionary(type => type, type =>
            {
                Color color = type.Colors.BackColor.IsEmpty ? Color.LightGray : type.Colors.BackColor;
                // Only the fill takes the given alpha; the frame keeps the full colour.
                return new TimeItemLayout
                {
                    Name = type.Name,
                    Color = Color.FromArgb(alpha, color),
                    FrameColor = color,
                    AllowMove = false,
                    AllowChangeRow = false,
                    AllowResizeEast = false,
                    AllowResizeWest = false
                };
            });
        }

        /// <summary>A text layout of time items aligned vertically and horizontally as given.</summary>
        public static TimeItemTextLayout GetTimeItemTextLayoutByAlignment(StringAlignment vertical, StringAlignment horizontal)
        {
            return new TimeItemTextLayout { VertAlign = vertical, HorzAlign = horizontal, NoWrap = true, EndEllipsis = true };
        }

        /// <summary>Prints the header image and under it the charts one below the other, scaled to the page's width.</summary>
        public static void PrintGantts(IList<Gantt> gantts, Image header)
        {
            // Charts of zero width or height are skipped, since a bitmap needs positive
            // dimensions.
            var images = gantts.Where(g => g.Width > 0 && g.Height > 0).Select(g =>
            {
                var image = new Bitmap(g.Width, g.Height);
                g.DrawToBitmap(image, new Rectangle(Point.Empty, g.Size));
                return image;
            }).ToList();
            using (var document = new PrintDocument())
            using (var dialog = new PrintPreviewDialog { Document = document })
            {
                // The handler never sets HasMorePages, so everything is printed on a single page.
                document.PrintPage += (sender, e) =>
                {
                    Rectangle bounds = e.MarginBounds;
                    float headerScale = System.Math.Min(1f, bounds.Width / (float)header.Width);
                    e.Graphics.DrawImage(header, bounds.Left, bounds.Top, header.Width * headerScale, header.Height * headerScale);
                    float y = bounds.Top + header.Height * headerScale;
                    // With no charts, a width of 1 keeps Max from running on an empty list.
                    int width = images.Count == 0 ? 1 : images.Max(i => i.Width);
                    float scale = System.Math.Min(1f, bounds.Width / (float)width);
                    float height = images.Sum(i => i.Height) * scale;
                    // If the stack would run past the bottom margin, the scale shrinks further.
                    // Example: a margin width of 700 and a widest chart of 1400 give a scale of
                    // 0.5, so charts 2000 high become 1000. With y at 150 and the bottom at 1000,
                    // the scale becomes 0.5 × 850/1000 = 0.425.
                    if (y + height > bounds.Bottom)
                        scale *= (bounds.Bottom - y) / height;
                    foreach (Bitmap image in images)
                    {
                        e.Graphics.DrawImage(image, bounds.Left, y, image.Width * scale, image.Height * scale);
                        y += image.Height * scale;
                    }
                };
                dialog.ShowDialog();
            }
            // The bitmaps are disposed only here because the preview renders its pages from them
            // while it is open.
            images.ForEach(i => i.Dispose());
        }
    }
}
