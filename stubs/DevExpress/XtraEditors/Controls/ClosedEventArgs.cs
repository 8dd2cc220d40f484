// Stand-in for DevExpress.XtraEditors.Controls.ClosedEventArgs (DevExpress): how a drop-down was closed.
using System;

namespace DevExpress.XtraEditors.Controls
{
    public class ClosedEventArgs : EventArgs
    {
        public ClosedEventArgs(PopupCloseMode closeMode)
        {
            CloseMode = closeMode;
        }

        public PopupCloseMode CloseMode { get; private set; }
    }
}
