// Stand-in for DevExpress.XtraLayout.BaseLayoutItem (DevExpress): an item of a layout control: its
// caption, height and, when the designer placed it, its location and size within its group.
using System.Drawing;
using DevExpress.XtraLayout.Utils;

namespace DevExpress.XtraLayout
{
    public abstract class BaseLayoutItem : System.ComponentModel.ISupportInitialize
    {
        private int m_height;
        private LayoutVisibility m_visibility;

        internal LayoutControl Owner { get; set; }

        public Padding Padding { get; set; }

        public string Text { get; set; }

        public string Name { get; set; }

        /// <summary>Where the designer placed the item in its group; null when the items lie in one column.</summary>
        public Point? Location { get; set; }

        public Size Size { get; set; }

        public Size MinSize { get; set; }

        public Size MaxSize { get; set; }

        public SizeConstraintsType SizeConstraintsType { get; set; }

        public bool TextVisible { get; set; } = true;

        public DevExpress.Utils.Locations TextLocation { get; set; }

        public LayoutVisibility Visibility
        {
            get { return m_visibility; }
            set
            {
                m_visibility = value;
                if (Owner != null)
                    Owner.PerformItemLayout();
            }
        }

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

        void System.ComponentModel.ISupportInitialize.BeginInit()
        {
        }

        void System.ComponentModel.ISupportInitialize.EndInit()
        {
        }

        /// <summary>Sets the owner of the item and of the items it holds.</summary>
        internal virtual void Attach(LayoutControl owner)
        {
            Owner = owner;
        }
    }
}
