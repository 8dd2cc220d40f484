// Stand-in for Infragistics.Win.FontData (Infragistics): the font settings of an appearance,
// applied over the font of the control that draws it.
using System;
using System.Drawing;

namespace Infragistics.Win
{
    public class FontData
    {
        private string m_name;
        private float m_sizeInPoints;
        private DefaultableBoolean m_bold;

        internal event EventHandler Changed;

        public string Name
        {
            get { return m_name; }
            set { m_name = value; OnChanged(); }
        }

        public float SizeInPoints
        {
            get { return m_sizeInPoints; }
            set { m_sizeInPoints = value; OnChanged(); }
        }

        public DefaultableBoolean Bold
        {
            get { return m_bold; }
            set { m_bold = value; OnChanged(); }
        }

        /// <summary>The base font with the name, size and weight set here; unset values keep the base's.</summary>
        internal Font Apply(Font baseFont)
        {
            if (string.IsNullOrEmpty(m_name) && m_sizeInPoints <= 0 && m_bold == DefaultableBoolean.Default)
                return baseFont;
            FontStyle style = baseFont.Style;
            if (m_bold == DefaultableBoolean.True)
                style |= FontStyle.Bold;
            else if (m_bold == DefaultableBoolean.False)
                style &= ~FontStyle.Bold;
            return new Font(string.IsNullOrEmpty(m_name) ? baseFont.FontFamily.Name : m_name,
                m_sizeInPoints > 0 ? m_sizeInPoints : baseFont.SizeInPoints, style, GraphicsUnit.Point);
        }

        private void OnChanged()
        {
            if (Changed != null)
                Changed(this, EventArgs.Empty);
        }
    }
}
