// Stand-in for Aspose.Words (not to be had): a background color.
using System.Drawing;

namespace Aspose.Words
{
    public class Shading
    {
        public Color BackgroundPatternColor { get; set; }

        public void ClearFormatting()
        {
            BackgroundPatternColor = Color.Empty;
        }

        internal Shading Clone()
        {
            return (Shading)MemberwiseClone();
        }
    }
}
