// Stand-in for PlexityHide.GTP (not served): a border line of a grid cell.
using System.Drawing;

namespace PlexityHide.GTP
{
    public class LineOption
    {
        public LineOption()
        {
            Color = Color.LightGray;
            Width = 1;
        }

        public bool Use { get; set; }

        public int Width { get; set; }

        public Color Color { get; set; }
    }
}
