// Stand-in for Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItemSettings
// (Infragistics): the settings of items, given by the bar for all items, by a group for its
// items and by an item for itself; Height is the row height of an item.

namespace Infragistics.Win.UltraWinExplorerBar
{
    public class UltraExplorerBarItemSettings
    {
        public UltraExplorerBarItemSettings()
        {
            AppearancesSmall = new AppearancesSmall();
        }

        public ItemDragStyle AllowDragCopy { get; set; }

        public ItemDragStyle AllowDragMove { get; set; }

        public DefaultableBoolean AllowEdit { get; set; }

        public int Height { get; set; }

        public DefaultableBoolean ReserveImageSpace { get; set; }

        public DefaultableBoolean UseDefaultImage { get; set; }

        public AppearancesSmall AppearancesSmall { get; private set; }
    }
}
