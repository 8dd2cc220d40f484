/*
 * Keeps its sort state in three fields that BindingList reports through its sort properties.
 * ApplySortCore reorders the underlying Items in place and then raises a single Reset
 * notification, so a bound grid redraws the whole list.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace Jalbeno.Core
{
    /// <summary>A binding list that a bound grid can sort by a property.</summary>
    public class SortableBindingList<T> : BindingList<T>
    {
        private bool m_isSorted;
        private PropertyDescriptor m_sortProperty;
        private ListSortDirection m_sortDirection;

        /// <summary>
        /// ToList gives the base list its own new list, so sorting never reorders the caller's
        /// collection.
        /// </summary>
        public SortableBindingList(IEnumerable<T> items)
            : base(items.ToList())
        {
        }

        protected override bool SupportsSortingCore
        {
            get { return true; }
        }

        protected override bool IsSortedCore
        {
            get { return m_isSorted; }
        }

        protected override PropertyDescriptor SortPropertyCore
        {
            get { return m_sortProperty; }
        }

        protected override ListSortDirection SortDirectionCore
        {
            get { return m_sortDirection; }
        }

        protected override void ApplySortCore(PropertyDescriptor property, ListSortDirection direction)
        {
            // OrderBy is deferred, so ToList materialises the order before Items is cleared;
            // without it the clear would empty the source being sorted. OrderBy is stable, so
            // items with equal values keep their current relative order.
            List<T> sorted = direction == ListSortDirection.Ascending
                ? Items.OrderBy(i => property.GetValue(i)).ToList()
                : Items.OrderByDescending(i => property.GetValue(i)).ToList();
            Items.Clear();
            foreach (T item in sorted)
            {
                Items.Add(item);
            }
            m_isSorted = true;
            m_sortProperty = property;
            m_sortDirection = direction;
            // Changing Items directly raises no per-item events; the one Reset with index -1 tells
            // bound controls to rebind everything.
            OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, -1));
        }

        protected override void RemoveSortCore()
        {
            // Only the flag is cleared. The items stay in their sorted order, and the last
            // property and direction stay stored.
            m_isSorted = false;
        }
    }
}
