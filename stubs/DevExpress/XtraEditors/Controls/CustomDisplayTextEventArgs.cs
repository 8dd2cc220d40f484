// Stand-in for DevExpress.XtraEditors.Controls.CustomDisplayTextEventArgs (DevExpress): the value of
// an editor and the text to show for it.
using System;

namespace DevExpress.XtraEditors.Controls
{
    public class CustomDisplayTextEventArgs : EventArgs
    {
        public CustomDisplayTextEventArgs(object value, string displayText)
        {
            Value = value;
            DisplayText = displayText;
        }

        public object Value { get; private set; }

        public string DisplayText { get; set; }
    }
}
