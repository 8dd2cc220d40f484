/*
 * Compares two list view items by the text of one column, using the current culture, so it can
 * serve as a list view's item sorter.
 */
using System;
using System.Collections;
using System.Windows.Forms;

namespace Jalbeno.Framework.Forms
{
    /// <summary>Sorts list view items by the text of a column.</summary>
    public class ListViewItemTextComparer : IComparer
    {
        private readonly int m_column;

        public ListViewItemTextComparer(int column)
        {
            m_column = column;
        }

        public int Compare(object x, object y)
        {
            return string.Compare(Text(x), Text(y), StringComparison.CurrentCulture);
        }

        private string Text(object item)
        {
            var listItem = (ListViewItem)item;
            // An item without that column sorts as empty text; an object that is not a
            // ListViewItem makes the cast throw.
            return m_column < listItem.SubItems.Count ? listItem.SubItems[m_column].Text : string.Empty;
        }
    }
}
