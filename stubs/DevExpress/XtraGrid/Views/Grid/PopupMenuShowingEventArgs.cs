// Stand-in for DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventArgs (DevExpress): the context
// menu about to show; handlers may add items.
using System;
using DevExpress.Utils.Menu;

namespace DevExpress.XtraGrid.Views.Grid
{
    public class PopupMenuShowingEventArgs : EventArgs
    {
        public PopupMenuShowingEventArgs(GridMenuType menuType, DXSubMenuItem menu)
        {
            MenuType = menuType;
            Menu = menu;
        }

        public GridMenuType MenuType { get; private set; }

        public DXSubMenuItem Menu { get; private set; }
    }
}
