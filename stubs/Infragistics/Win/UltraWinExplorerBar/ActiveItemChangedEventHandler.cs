// Stand-in for Infragistics.Win.UltraWinExplorerBar.ActiveItemChangedEventHandler (Infragistics).

namespace Infragistics.Win.UltraWinExplorerBar
{
    public delegate void ActiveItemChangedEventHandler(object sender, ItemEventArgs e);
}
