// Stand-in for C1.C1Preview.Style (ComponentOne C1Preview, not served): how a render object or a
// piece of text is drawn.
using System.Drawing;

namespace C1.C1Preview
{
    public class Style
    {
        public Font Font { get; set; }
        public Color TextColor { get; set; } = Color.Black;
        public Color BackColor { get; set; } = Color.Empty;
        public AlignHorzEnum TextAlignHorz { get; set; } = AlignHorzEnum.Left;
        public Borders Borders { get; } = new Borders();
        public GridLines GridLines { get; } = new GridLines();
        public Spacing Padding { get; } = new Spacing();
    }
}
