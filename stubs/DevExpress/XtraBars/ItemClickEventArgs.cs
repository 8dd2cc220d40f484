// Stand-in for DevExpress.XtraBars.ItemClickEventArgs (DevExpress): the clicked bar item.
using System;

namespace DevExpress.XtraBars
{
    public class ItemClickEventArgs : EventArgs
    {
        public ItemClickEventArgs(BarItem item)
        {
            Item = item;
        }

        public BarItem Item { get; private set; }
    }
}
