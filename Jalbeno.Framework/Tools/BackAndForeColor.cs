using System.Drawing;

namespace Jalbeno.Framework.Tools
{
    /// <summary>A pair of background and text color.</summary>
    public class BackAndForeColor
    {
        public BackAndForeColor(Color backColor, Color foreColor)
        {
            BackColor = backColor;
            ForeColor = foreColor;
        }

        public Color BackColor { get; set; }
        public Color ForeColor { get; set; }

        /// <summary>Neither color is set.</summary>
        public bool IsEmpty
        {
            get { return BackColor.IsEmpty && ForeColor.IsEmpty; }
        }
    }
}
