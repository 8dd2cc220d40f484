// Stand-in for the option enums of Infragistics.Win.UltraWinExplorerBar (Infragistics): item
// drag style, bar style and view style.

namespace Infragistics.Win.UltraWinExplorerBar
{
    public enum ItemDragStyle { Default, None, WithinGroup, Disabled, Inherit }

    public enum UltraExplorerBarStyle { Default, Toolbox, ExplorerBarAlternate }

    public enum UltraExplorerBarViewStyle { Default, Office2007, Outlook2003 }
}
