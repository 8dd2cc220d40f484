// Stand-in for Aspose.Words (not to be had): a paragraph style (only its font is used).
namespace Aspose.Words
{
    public class Style
    {
        private Font m_font = new Font();

        public string Name { get; set; }

        public Font Font
        {
            get { return m_font; }
        }

        internal Style Clone()
        {
            var clone = (Style)MemberwiseClone();
            clone.m_font = m_font.Clone();
            return clone;
        }
    }
}
