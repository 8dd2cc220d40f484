// Stand-in for DevExpress.XtraLayout.LayoutControlGroup (DevExpress): the items of a layout control, top to bottom.
using System.Collections.Generic;

namespace DevExpress.XtraLayout
{
    public class LayoutControlGroup
    {
        private readonly LayoutControl m_owner;
        private readonly List<BaseLayoutItem> m_items = new List<BaseLayoutItem>();

        internal LayoutControlGroup(LayoutControl owner)
        {
            m_owner = owner;
        }

        public bool GroupBordersVisible { get; set; }

        internal IList<BaseLayoutItem> Items
        {
            get { return m_items; }
        }

        /// <summary>Adds a new control item below the others.</summary>
        public LayoutControlItem AddItem()
        {
            var item = new LayoutControlItem();
            Add(item);
            return item;
        }

        public void Add(BaseLayoutItem item)
        {
            item.Owner = m_owner;
            m_items.Add(item);
            m_owner.PerformItemLayout();
        }
    }
}
