// Stand-in for DevExpress.XtraEditors.Controls.ChangingEventArgs (DevExpress): the new value of
// an editor before the change; Cancel keeps the old value.
using System.ComponentModel;

namespace DevExpress.XtraEditors.Controls
{
    public class ChangingEventArgs : CancelEventArgs
    {
        public ChangingEventArgs(object newValue)
        {
            NewValue = newValue;
        }

        public object NewValue { get; private set; }
    }
}
