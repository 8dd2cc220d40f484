// Stand-in for Infragistics.Win.UltraWinExplorerBar.ItemEventArgs (Infragistics): names the
// item an explorer bar event is about.
using System;

namespace Infragistics.Win.UltraWinExplorerBar
{
    public class ItemEventArgs : EventArgs
    {
        public ItemEventArgs(UltraExplorerBarItem item)
        {
            Item = item;
        }

        public UltraExplorerBarItem Item { get; private set; }
    }
}
