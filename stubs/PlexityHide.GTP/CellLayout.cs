// Stand-in for PlexityHide.GTP (not served): how the cells of a grid node are drawn.
using System.Drawing;

namespace PlexityHide.GTP
{
    public class CellLayout
    {
        public CellLayout()
        {
            Name = "Default";
            Font = SystemFonts.DefaultFont;
            FontColor = SystemColors.ControlText;
            FontColorSelected = SystemColors.HighlightText;
            BackgroundColor = Color.White;
            SelectedColor = SystemColors.Highlight;
            HeaderBackgroundColor = SystemColors.ControlDark;
            HeaderBackgroundGradiantColor = SystemColors.ControlLight;
            MinHeight = 18;
            LineTop = LineLeft = LineRight = LineBottom = new LineOption();
        }

        public string Name { get; set; }
        public Font Font { get; set; }
        public Color FontColor { get; set; }
        public Color FontColorSelected { get; set; }
        public Color BackgroundColor { get; set; }
        public bool BackgroundUse { get; set; }
        public Color SelectedColor { get; set; }
        public Color DeSelectedColor { get; set; }
        public Color HeaderBackgroundColor { get; set; }
        public Color HeaderBackgroundGradiantColor { get; set; }
        public StringAlignment HorzAlign { get; set; }
        public StringAlignment VertAlign { get; set; }
        public bool EndEllipsis { get; set; }
        public int ImageIndex_Select { get; set; }
        public int ImageIndex_UnSelect { get; set; }
        public LineOption LineTop { get; set; }
        public LineOption LineLeft { get; set; }
        public LineOption LineRight { get; set; }
        public LineOption LineBottom { get; set; }
        public int MinHeight { get; set; }
        public Rectangle Padding { get; set; }
        public Rectangle Spacing { get; set; }
    }
}
