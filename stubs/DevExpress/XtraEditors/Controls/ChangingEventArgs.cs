// Stand-in for DevExpress.XtraEditors.Controls.ChangingEventArgs (DevExpress): the old and new value of
// an editor before the change; Cancel keeps the old value.
using System.ComponentModel;

namespace DevExpress.XtraEditors.Controls
{
    public class ChangingEventArgs : CancelEventArgs
    {
        public ChangingEventArgs(object oldValue, object newValue)
        {
            OldValue = oldValue;
            NewValue = newValue;
        }

        public object OldValue { get; private set; }

        public object NewValue { get; private set; }
    }
}
