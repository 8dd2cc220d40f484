// Stand-in for the content padding of Infragistics.Win.Misc.UltraExpandableGroupBox
// (Infragistics): the space between the border and the content panel, side by side.
using System;

namespace Infragistics.Win.Misc
{
    public class ContentPadding
    {
        private int m_left;
        private int m_top;
        private int m_right;
        private int m_bottom;

        internal event EventHandler Changed;

        public int Left
        {
            get { return m_left; }
            set { m_left = value; OnChanged(); }
        }

        public int Top
        {
            get { return m_top; }
            set { m_top = value; OnChanged(); }
        }

        public int Right
        {
            get { return m_right; }
            set { m_right = value; OnChanged(); }
        }

        public int Bottom
        {
            get { return m_bottom; }
            set { m_bottom = value; OnChanged(); }
        }

        private void OnChanged()
        {
            if (Changed != null)
                Changed(this, EventArgs.Empty);
        }
    }
}
