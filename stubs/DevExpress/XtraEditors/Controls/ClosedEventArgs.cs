// Stand-in for DevExpress.XtraEditors.Controls.ClosedEventArgs (DevExpress): a drop-down was closed.
using System;

namespace DevExpress.XtraEditors.Controls
{
    public class ClosedEventArgs : EventArgs
    {
    }
}
