// Stand-in for PlexityHide.GTP (not served): where and how a text of a time item is drawn.
using System.Drawing;

namespace PlexityHide.GTP
{
    public class TimeItemTextLayout
    {
        public TimeItemTextLayout()
        {
            Font = SystemFonts.DefaultFont;
            Color = Color.Black;
        }

        public string Name { get; set; }
        public Font Font { get; set; }
        public Color Color { get; set; }
        public StringAlignment HorzAlign { get; set; }
        public StringAlignment VertAlign { get; set; }
        public bool NoWrap { get; set; }
        public bool EndEllipsis { get; set; }
        public bool OutsideText { get; set; }
        public bool SkipDrawIfNoFit { get; set; }
        public int ImageIndex { get; set; }
        public Rectangle Padding { get; set; }
    }
}
