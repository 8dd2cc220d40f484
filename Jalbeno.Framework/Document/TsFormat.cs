using System.Drawing;
using Jalbeno.Framework.Enums;

namespace Jalbeno.Framework.Document
{
    /// <summary>Font, colors, alignment and border of a document element.</summary>
    public class TsFormat
    {
        public TsFormat()
        {
            Font = new Font("Arial", 10);
            ForeColor = Color.Black;
            BackColor = Color.Empty;
            Border = new TsBorder();
            WordWrap = true;
        }

        public Font Font { get; set; }
        public Color ForeColor { get; set; }
        /// <summary>Color.Empty means no background.</summary>
        public Color BackColor { get; set; }
        /// <summary>Text is written in capitals.</summary>
        public bool Capitalized { get; set; }
        public HAlign HorizontalAlignment { get; set; }
        public VAlign VerticalAlignment { get; set; }
        public bool WordWrap { get; set; }
        public TsBorder Border { get; set; }

        /// <summary>Takes the back and fore colour (an empty colour leaves the format's colour as it is).</summary>
        public void SetColors(Jalbeno.Framework.BackAndForeColor colors)
        {
            if (!colors.BackColor.IsEmpty)
                BackColor = colors.BackColor;
            if (!colors.ForeColor.IsEmpty)
                ForeColor = colors.ForeColor;
        }

        public TsFormat Clone()
        {
            var clone = (TsFormat)MemberwiseClone();
            clone.Border = Border.Clone();
            return clone;
        }

        /// <summary>A copy whose font has another style.</summary>
        public TsFormat Clone(FontStyle fontStyle)
        {
            var clone = Clone();
            clone.Font = new Font(Font, fontStyle);
            return clone;
        }

        /// <summary>A copy with another background color.</summary>
        public TsFormat Clone(Color backColor)
        {
            var clone = Clone();
            clone.BackColor = backColor;
            return clone;
        }
    }
}
