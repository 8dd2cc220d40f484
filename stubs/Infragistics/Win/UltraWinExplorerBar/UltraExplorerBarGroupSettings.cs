// Stand-in for Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarGroupSettings
// (Infragistics): what the user may do with the groups of an explorer bar. AllowItemUncheck
// False keeps the checked item checked when it is clicked again.

namespace Infragistics.Win.UltraWinExplorerBar
{
    public class UltraExplorerBarGroupSettings
    {
        public DefaultableBoolean AllowDrag { get; set; }

        public DefaultableBoolean AllowEdit { get; set; }

        public DefaultableBoolean AllowItemDrop { get; set; }

        public DefaultableBoolean AllowItemUncheck { get; set; }
    }
}
