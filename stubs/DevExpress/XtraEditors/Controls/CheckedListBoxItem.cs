// Stand-in for DevExpress.XtraEditors.Controls.CheckedListBoxItem (DevExpress): an entry of a checked
// list: its value, the text shown and whether it is checked.
using System.Windows.Forms;

namespace DevExpress.XtraEditors.Controls
{
    public class CheckedListBoxItem
    {
        public CheckedListBoxItem(object value)
            : this(value, null, CheckState.Unchecked)
        {
        }

        public CheckedListBoxItem(object value, bool isChecked)
            : this(value, null, isChecked ? CheckState.Checked : CheckState.Unchecked)
        {
        }

        public CheckedListBoxItem(object value, string description, CheckState checkState)
        {
            Value = value;
            Description = description;
            CheckState = checkState;
        }

        public object Value { get; set; }

        private string Description { get; set; }

        public CheckState CheckState { get; set; }

        public override string ToString()
        {
            return Description ?? System.Convert.ToString(Value);
        }
    }
}
