using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace Jalbeno.Core.Forms.Grid
{
    /// <summary>A binding list of the items that can be sorted by a property.</summary>
    public class SortableBindingList<T> : BindingList<T>
    {
        public SortableBindingList(IEnumerable<T> items) : base(items.ToList())
        {
        }

        protected override bool SupportsSortingCore
        {
            get { return true; }
        }

        protected override void ApplySortCore(PropertyDescriptor property, ListSortDirection direction)
        {
            List<T> sorted = (direction == ListSortDirection.Ascending ? Items.OrderBy(i => property.GetValue(i)) : Items.OrderByDescending(i => property.GetValue(i))).ToList();
            Items.Clear();
            sorted.ForEach(Items.Add);
            ResetBindings();
        }
    }
}
