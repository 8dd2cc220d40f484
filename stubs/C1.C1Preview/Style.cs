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
        public Offsets Padding { get; set; } = new Offsets();
        public AlignVertEnum TextAlignVert { get; set; } = AlignVertEnum.Top;
        /// <summary>Rotation of the text in degrees, counter-clockwise.</summary>
        public float TextAngle { get; set; }
        public FlowAlignEnum FlowAlign { get; set; }
        public bool WordWrap { get; set; } = true;
        public Brush Brush { get; set; }
        public Offsets Spacing { get; set; } = new Offsets();
        public Unit TextIndent { get; set; }

        /// <summary>Whether the font is bold (sets the font's style).</summary>
        public bool FontBold
        {
            get { return Font != null && Font.Bold; }
            set { Font = new Font(Font ?? SystemFonts.DefaultFont, value ? (Font ?? SystemFonts.DefaultFont).Style | FontStyle.Bold : (Font ?? SystemFonts.DefaultFont).Style & ~FontStyle.Bold); }
        }

        /// <summary>The size of the font in points (sets the font's size).</summary>
        public float FontSize
        {
            get { return Font == null ? SystemFonts.DefaultFont.SizeInPoints : Font.SizeInPoints; }
            set { Font = new Font((Font ?? SystemFonts.DefaultFont).FontFamily, value, (Font ?? SystemFonts.DefaultFont).Style); }
        }
    }
}
