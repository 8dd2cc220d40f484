// Stand-in for DevExpress.XtraEditors.Controls.CheckedListBoxItemCollection (DevExpress): the entries of
// a checked list or checked combo box.
using System;
using System.Collections.Generic;

namespace DevExpress.XtraEditors.Controls
{
    public class CheckedListBoxItemCollection : List<CheckedListBoxItem>
    {
        internal event EventHandler Changed;

        public CheckedListBoxItem Add(object value, bool isChecked)
        {
            var item = new CheckedListBoxItem(value, isChecked);
            Add(item);
            OnChanged();
            return item;
        }

        public new void AddRange(IEnumerable<CheckedListBoxItem> items)
        {
            base.AddRange(items);
            OnChanged();
        }

        internal void OnChanged()
        {
            if (Changed != null) Changed(this, EventArgs.Empty);
        }
    }
}
