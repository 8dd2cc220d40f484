// Stand-in for Infragistics.Win.UltraWinExplorerBar.ItemEventArgs (Infragistics): the arguments of
// an explorer bar item event.
using System;

namespace Infragistics.Win.UltraWinExplorerBar
{
    public class ItemEventArgs : EventArgs
    {
    }
}
