// Stand-in for Infragistics.Win.AppearanceBase (Infragistics): colours, gradient, border, font,
// image and cursor of a part of a control; tells its owner when one of them changes and fills
// a rectangle with them.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Infragistics.Win
{
    public abstract class AppearanceBase
    {
        private Color m_backColor;
        private Color m_backColor2;
        private Color m_backColorDisabled;
        private GradientStyle m_backGradientStyle;
        private Color m_borderColor;
        private Color m_foreColor;
        private Cursor m_cursor;
        private Image m_image;

        protected AppearanceBase()
        {
            FontData = new FontData();
            FontData.Changed += (sender, e) => OnChanged();
        }

        internal event EventHandler Changed;

        public Color BackColor
        {
            get { return m_backColor; }
            set { m_backColor = value; OnChanged(); }
        }

        public Color BackColor2
        {
            get { return m_backColor2; }
            set { m_backColor2 = value; OnChanged(); }
        }

        public Color BackColorDisabled
        {
            get { return m_backColorDisabled; }
            set { m_backColorDisabled = value; OnChanged(); }
        }

        public GradientStyle BackGradientStyle
        {
            get { return m_backGradientStyle; }
            set { m_backGradientStyle = value; OnChanged(); }
        }

        public Color BorderColor
        {
            get { return m_borderColor; }
            set { m_borderColor = value; OnChanged(); }
        }

        public Color ForeColor
        {
            get { return m_foreColor; }
            set { m_foreColor = value; OnChanged(); }
        }

        public Cursor Cursor
        {
            get { return m_cursor; }
            set { m_cursor = value; OnChanged(); }
        }

        public Image Image
        {
            get { return m_image; }
            set { m_image = value; OnChanged(); }
        }

        public FontData FontData { get; private set; }

        /// <summary>Fills the rectangle with the back colour (or its gradient) and draws the border; false when nothing is set to fill.</summary>
        internal bool Fill(Graphics g, Rectangle bounds, bool enabled)
        {
            if (bounds.Width <= 0 || bounds.Height <= 0)
                return false;
            bool filled = false;
            Color back = !enabled && !m_backColorDisabled.IsEmpty ? m_backColorDisabled : m_backColor;
            if (!back.IsEmpty)
            {
                if (enabled && m_backGradientStyle != GradientStyle.None && !m_backColor2.IsEmpty)
                {
                    // Every style but Vertical becomes a horizontal linear gradient in this stub,
                    // while Infragistics draws styles such as Circular or ForwardDiagonal in their
                    // own shapes.
                    var mode = m_backGradientStyle == GradientStyle.Vertical ? LinearGradientMode.Vertical : LinearGradientMode.Horizontal;
                    using (var brush = new LinearGradientBrush(bounds, back, m_backColor2, mode))
                        g.FillRectangle(brush, bounds);
                }
                else
                {
                    using (var brush = new SolidBrush(back))
                        g.FillRectangle(brush, bounds);
                }
                filled = true;
            }
            if (!m_borderColor.IsEmpty)
            {
                using (var pen = new Pen(m_borderColor))
                    g.DrawRectangle(pen, bounds.X, bounds.Y, bounds.Width - 1, bounds.Height - 1);
            }
            return filled;
        }

        private void OnChanged()
        {
            if (Changed != null)
                Changed(this, EventArgs.Empty);
        }
    }
}
