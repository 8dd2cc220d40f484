// Stand-in for Aspose.Cells (not to be had): a font of a style or of a run of characters.
using System;
using System.Drawing;

namespace Aspose.Cells
{
    public class Font
    {
        private Color m_color = Color.Black;
        private double m_size = 11;
        private bool m_bold, m_italic, m_strikeout;
        private string m_name = "Calibri";
        private FontUnderlineType m_underline;
        internal Action<Font> Changed;

        public Color Color { get { return m_color; } set { m_color = value; OnChanged(); } }
        public double DoubleSize { get { return m_size; } set { m_size = value; OnChanged(); } }
        public int Size { get { return (int)m_size; } set { m_size = value; OnChanged(); } }
        public bool IsBold { get { return m_bold; } set { m_bold = value; OnChanged(); } }
        public bool IsItalic { get { return m_italic; } set { m_italic = value; OnChanged(); } }
        public bool IsStrikeout { get { return m_strikeout; } set { m_strikeout = value; OnChanged(); } }
        public string Name { get { return m_name; } set { m_name = value; OnChanged(); } }
        public FontUnderlineType Underline { get { return m_underline; } set { m_underline = value; OnChanged(); } }

        private void OnChanged()
        {
            if (Changed != null)
                Changed(this);
        }

        internal void CopyFrom(Font other)
        {
            m_color = other.m_color;
            m_size = other.m_size;
            m_bold = other.m_bold;
            m_italic = other.m_italic;
            m_strikeout = other.m_strikeout;
            m_name = other.m_name;
            m_underline = other.m_underline;
            OnChanged();
        }
    }
}
