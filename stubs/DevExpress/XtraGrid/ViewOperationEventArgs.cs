// Stand-in for DevExpress.XtraGrid.ViewOperationEventArgs (DevExpress): the view that was
// registered.
using System;
using DevExpress.XtraGrid.Views.Base;

namespace DevExpress.XtraGrid
{
    public class ViewOperationEventArgs : EventArgs
    {
        public ViewOperationEventArgs(BaseView view)
        {
            View = view;
        }

        public BaseView View { get; private set; }
    }
}
