// Stand-in for DevExpress.XtraLayout.LayoutControlGroup (DevExpress): a group of layout items (the root
// of a layout control, a page of a tabbed group).
using System.Collections.Generic;

namespace DevExpress.XtraLayout
{
    public class LayoutControlGroup : BaseLayoutItem
    {
        public LayoutControlGroup()
        {
            Items = new LayoutItemCollection(this);
            OptionsItemText = new OptionsItemText();
        }

        internal LayoutControlGroup(LayoutControl owner) : this()
        {
            Owner = owner;
        }

        public bool GroupBordersVisible { get; set; }

        public DevExpress.Utils.DefaultBoolean EnableIndentsWithoutBorders { get; set; }

        public OptionsItemText OptionsItemText { get; private set; }

        public LayoutItemCollection Items { get; private set; }

        /// <summary>Adds a new control item below the others.</summary>
        public LayoutControlItem AddItem()
        {
            var item = new LayoutControlItem();
            Add(item);
            return item;
        }

        public void Add(BaseLayoutItem item)
        {
            Items.Add(item);
            item.Attach(Owner);
            if (Owner != null)
                Owner.PerformItemLayout();
        }

        internal override void Attach(LayoutControl owner)
        {
            base.Attach(owner);
            foreach (BaseLayoutItem item in Items)
                item.Attach(owner);
        }
    }
}
