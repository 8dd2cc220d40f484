// Stand-in for DevExpress.XtraEditors.Controls.CheckedListBoxItemCollection (DevExpress): the items of a checked list.
using System.Collections;
using System.Collections.Generic;

namespace DevExpress.XtraEditors.Controls
{
    public class CheckedListBoxItemCollection : IEnumerable
    {
        private readonly System.Windows.Forms.CheckedListBox m_list;
        private readonly List<CheckedListBoxItem> m_items = new List<CheckedListBoxItem>();

        internal CheckedListBoxItemCollection(System.Windows.Forms.CheckedListBox list)
        {
            m_list = list;
        }

        public int Count
        {
            get { return m_items.Count; }
        }

        public CheckedListBoxItem this[int index]
        {
            get { return m_items[index]; }
        }

        /// <summary>Adds the value as an unchecked item; returns its index.</summary>
        public int Add(object value)
        {
            var item = value as CheckedListBoxItem ?? new CheckedListBoxItem(value);
            m_items.Add(item);
            return m_list.Items.Add(item);
        }

        public void Clear()
        {
            m_items.Clear();
            m_list.Items.Clear();
        }

        public IEnumerator GetEnumerator()
        {
            return m_items.GetEnumerator();
        }
    }
}
