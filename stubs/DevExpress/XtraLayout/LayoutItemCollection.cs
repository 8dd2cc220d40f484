// Stand-in for DevExpress.XtraLayout (DevExpress): the items of a group or the pages of a tabbed group.
using System.Collections.Generic;

namespace DevExpress.XtraLayout
{
    public class LayoutItemCollection : List<BaseLayoutItem>
    {
        private readonly BaseLayoutItem m_parent;

        internal LayoutItemCollection(BaseLayoutItem parent)
        {
            m_parent = parent;
        }

        public new void Add(BaseLayoutItem item)
        {
            base.Add(item);
            if (m_parent.Owner != null)
            {
                item.Attach(m_parent.Owner);
                m_parent.Owner.PerformItemLayout();
            }
        }

        public new void AddRange(IEnumerable<BaseLayoutItem> items)
        {
            foreach (BaseLayoutItem item in items)
            {
                Add(item);
            }
        }
    }
}
