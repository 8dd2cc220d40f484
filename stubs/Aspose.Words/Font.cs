// Stand-in for Aspose.Words (not to be had): character formatting.
using System.Drawing;

namespace Aspose.Words
{
    public class Font
    {
        private Shading m_shading = new Shading();

        public Font()
        {
            Name = "Times New Roman";
            Size = 12;
            Color = Color.Empty;
            Scaling = 100;
        }

        /// <summary>
        /// Setting Name here changes only the ASCII name, while Aspose.Words also sets NameBi,
        /// NameFarEast and NameOther.
        /// </summary>
        public string Name { get; set; }
        public double Size { get; set; }
        public bool Bold { get; set; }
        public bool Italic { get; set; }
        public Underline Underline { get; set; }
        public bool StrikeThrough { get; set; }
        public bool DoubleStrikeThrough { get; set; }
        public bool AllCaps { get; set; }
        public bool SmallCaps { get; set; }
        public Color Color { get; set; }
        public Color HighlightColor { get; set; }
        public Color UnderlineColor { get; set; }
        public Shading Shading { get { return m_shading; } }
        public bool Bidi { get; set; }
        public bool BoldBi { get; set; }
        public bool ItalicBi { get; set; }
        public double SizeBi { get; set; }
        public bool ComplexScript { get; set; }
        public bool Emboss { get; set; }
        public bool Engrave { get; set; }
        public bool Hidden { get; set; }
        public bool Outline { get; set; }
        public bool Shadow { get; set; }
        public bool NoProofing { get; set; }
        public bool Subscript { get; set; }
        public bool Superscript { get; set; }
        public double Kerning { get; set; }
        public double Position { get; set; }
        public int Scaling { get; set; }
        public double Spacing { get; set; }
        public int LocaleId { get; set; }
        public int LocaleIdBi { get; set; }
        public int LocaleIdFarEast { get; set; }
        public string NameAscii { get { return Name; } set { Name = value; } }
        public string NameBi { get; set; }
        public string NameFarEast { get; set; }
        public string NameOther { get; set; }
        public Style Style { get; set; }
        public StyleIdentifier StyleIdentifier { get; set; }
        public string StyleName { get; set; }
        public TextEffect TextEffect { get; set; }

        internal Font Clone()
        {
            var clone = (Font)MemberwiseClone();
            clone.m_shading = m_shading.Clone();
            return clone;
        }
    }
}
