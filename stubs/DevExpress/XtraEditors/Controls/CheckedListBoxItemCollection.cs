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
            base.Add(item);
            OnChanged();
            return item;
        }

        /// <summary>Adds the value (an item, or a value an unchecked item is made for); returns its index.</summary>
        public int Add(object value)
        {
            base.Add(value as CheckedListBoxItem ?? new CheckedListBoxItem(value));
            OnChanged();
            return Count - 1;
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
