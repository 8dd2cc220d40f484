// Stand-in for DevExpress.XtraEditors.Controls.CheckedListBoxItem (DevExpress): an item of a checked list: its value and check state.
using System.Windows.Forms;

namespace DevExpress.XtraEditors.Controls
{
    public class CheckedListBoxItem
    {
        public CheckedListBoxItem(object value)
        {
            Value = value;
        }

        public object Value { get; set; }

        public CheckState CheckState { get; set; }

        public override string ToString()
        {
            return Value == null ? string.Empty : Value.ToString();
        }
    }
}
