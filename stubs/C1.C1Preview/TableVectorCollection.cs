// Stand-in for the row and column collections of a C1.C1Preview RenderTable (ComponentOne
// C1Preview, not served): reaching past the end grows the table, as a RenderTable does.
using System.Collections.Generic;

namespace C1.C1Preview
{
    public class TableVectorCollection<T> where T : new()
    {
        private readonly List<T> items = new List<T>();

        private readonly System.Action<T, int> initialize;

        public TableVectorCollection(int count)
        {
            Grow(count);
        }

        /// <summary>Each new item is handed to initialize with its index.</summary>
        internal TableVectorCollection(int count, System.Action<T, int> initialize)
        {
            this.initialize = initialize;
            Grow(count);
        }

        public int Count => items.Count;

        public T this[int index]
        {
            get
            {
                Grow(index + 1);
                return items[index];
            }
        }

        private void Grow(int count)
        {
            while (items.Count < count)
            {
                var item = new T();
                if (initialize != null)
                    initialize(item, items.Count);
                items.Add(item);
            }
        }
    }
}
