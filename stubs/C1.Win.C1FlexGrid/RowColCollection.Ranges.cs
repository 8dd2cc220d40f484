// Stand-in for ComponentOne C1FlexGrid: adding, inserting and removing rows or columns.
namespace C1.Win.C1FlexGrid
{
    public abstract partial class RowColCollection<T>
    {
        /// <summary>Appends one row or column and returns it.</summary>
        public T Add()
        {
            T item = Create();
            Items.Add(item);
            Grid.LayoutChanged();
            return item;
        }

        /// <summary>Appends count rows or columns; returns the last.</summary>
        public T Add(int count)
        {
            T item = null;
            for (int i = 0; i < count; i++)
            {
                Items.Add(item = Create());
            }
            Grid.LayoutChanged();
            return item;
        }

        public void InsertRange(int index, int count)
        {
            for (int i = 0; i < count; i++)
            {
                Items.Insert(index, Create());
            }
            Grid.KeepCursorOnItsRow(this, index, count);
            Grid.LayoutChanged();
        }

        public void RemoveRange(int index, int count)
        {
            for (int i = 0; i < count && index < Items.Count; i++)
            {
                Remove(Items[index]);
            }
            Grid.KeepCursorInRows();
            Grid.LayoutChanged();
        }
    }
}
