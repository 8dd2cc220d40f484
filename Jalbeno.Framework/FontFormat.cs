using System.Drawing;

namespace Jalbeno.Framework
{
    /// <summary>A font with optional colors (null: unchanged).</summary>
    public class FontFormat
    {
        public FontInfo Font { get; set; }
        public Color? BackColor { get; set; }
        public Color? ForeColor { get; set; }
    }
}
