// Stand-in for ComponentOne C1FlexGrid: what the row and column collections have in common.
using System.Collections;
using System.Collections.Generic;

namespace C1.Win.C1FlexGrid
{
    /// <summary>The row or column collection without its item type.</summary>
    public abstract class RowColCollection : IEnumerable
    {
        public abstract int Count { get; set; }

        public abstract int Fixed { get; set; }

        public abstract IEnumerator GetEnumerator();
    }

    public abstract partial class RowColCollection<T> : RowColCollection where T : RowCol
    {
        protected readonly List<T> Items = new List<T>();
        protected readonly C1FlexGridBase Grid;
        private int m_fixed;
        private int m_defaultSize;

        internal RowColCollection(C1FlexGridBase grid, int defaultSize)
        {
            Grid = grid;
            m_defaultSize = defaultSize;
        }

        public override int Count
        {
            get { return Items.Count; }
            set
            {
                while (Items.Count > value) Remove(Items[Items.Count - 1]);
                while (Items.Count < value) Items.Add(Create());
                // A grid keeps no more frozen rows or columns than it has beyond its fixed ones.
                Frozen = System.Math.Max(0, System.Math.Min(Frozen, Items.Count - m_fixed));
                Grid.KeepCursorInRows();
                Grid.LayoutChanged();
            }
        }

        /// <summary>Number of leading header rows or columns that do not scroll.</summary>
        public override int Fixed
        {
            get { return m_fixed; }
            set
            {
                m_fixed = value;
                if (Count < value) Count = value;
                Grid.LayoutChanged();
            }
        }

        /// <summary>Number of rows or columns after the fixed ones that the user cannot move; they are kept, not drawn apart.</summary>
        public int Frozen { get; set; }

        public int DefaultSize
        {
            get { return m_defaultSize; }
            set { m_defaultSize = value; Grid.LayoutChanged(); }
        }

        public T this[int index]
        {
            get { return Items[index]; }
        }

        /// <summary>Inserts a new row or column at the index.</summary>
        public T Insert(int index)
        {
            T item = Create();
            index = System.Math.Max(0, System.Math.Min(index, Items.Count));
            Items.Insert(index, item);
            Grid.KeepCursorOnItsRow(this, index, 1);
            Grid.LayoutChanged();
            return item;
        }

        /// <summary>Puts the items from the index on in the given order.</summary>
        internal void Reorder(int start, List<T> items)
        {
            Items.RemoveRange(start, items.Count);
            Items.InsertRange(start, items);
            Grid.LayoutChanged();
        }

        internal int IndexOf(T item)
        {
            return Items.IndexOf(item);
        }

        /// <summary>Sum of the displayed sizes of the items before index.</summary>
        internal int GetStart(int index)
        {
            int start = 0;
            for (int i = 0; i < index; i++) start += SizeOf(Items[i]);
            return start;
        }

        internal int TotalSize
        {
            get { return GetStart(Items.Count); }
        }

        internal abstract int SizeOf(T item);

        protected abstract T Create();

        /// <summary>Removes the row or column.</summary>
        public virtual void Remove(T item)
        {
            int index = Items.IndexOf(item);
            if (Items.Remove(item)) Grid.KeepCursorOnItsRow(this, index, -1);
            Grid.LayoutChanged();
        }

        public override IEnumerator GetEnumerator()
        {
            return Items.GetEnumerator();
        }
    }
}
