// Stand-in for DevExpress.XtraLayout.BaseLayoutItem (DevExpress): an item of a layout control's
// column of items; it takes its Height (the control's height with its padding, or the rest).
using DevExpress.XtraLayout.Utils;

namespace DevExpress.XtraLayout
{
    public abstract class BaseLayoutItem
    {
        private int m_height;

        internal LayoutControl Owner { get; set; }

        public Padding Padding { get; set; }

        public string Text { get; set; }

        /// <summary>The height of the item; 0 until set or taken from its control.</summary>
        public virtual int Height
        {
            get { return m_height; }
            set
            {
                m_height = value;
                if (Owner != null)
                    Owner.PerformItemLayout();
            }
        }
    }
}
