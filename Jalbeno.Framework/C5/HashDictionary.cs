using System.Collections.Generic;

namespace Jalbeno.Framework.C5
{
    /// <summary>The handler of a change of a collection.</summary>
    public delegate void CollectionChangedHandler<T>(object sender);

    /// <summary>The handler of items added to or removed from a collection.</summary>
    public delegate void ItemsAddedHandler<T>(object sender, ItemCountEventArgs<T> eventArgs);

    /// <summary>
    /// A dictionary that tells of its changes (the framework's copy of the C5 collection of that
    /// name): setting a key that is there removes the old pair and adds the new one.
    /// </summary>
    public class HashDictionary<TKey, TValue> : IEnumerable<KeyValuePair<TKey, TValue>>
    {
        private readonly Dictionary<TKey, TValue> m_items = new Dictionary<TKey, TValue>();

        public event CollectionChangedHandler<KeyValuePair<TKey, TValue>> CollectionChanged;

        public event ItemsAddedHandler<KeyValuePair<TKey, TValue>> ItemsAdded;

        public event ItemsAddedHandler<KeyValuePair<TKey, TValue>> ItemsRemoved;

        public int Count
        {
            get { return m_items.Count; }
        }

        public IEnumerable<TKey> Keys
        {
            get { return m_items.Keys; }
        }

        public TValue this[TKey key]
        {
            get { return m_items[key]; }
            set
            {
                TValue old;
                if (m_items.TryGetValue(key, out old))
                {
                    m_items[key] = value;
                    Raise(ItemsRemoved, new KeyValuePair<TKey, TValue>(key, old));
                }
                else
                {
                    m_items[key] = value;
                }
                Raise(ItemsAdded, new KeyValuePair<TKey, TValue>(key, value));
                OnCollectionChanged();
            }
        }

        public void Add(TKey key, TValue value)
        {
            m_items.Add(key, value);
            Raise(ItemsAdded, new KeyValuePair<TKey, TValue>(key, value));
            OnCollectionChanged();
        }

        public bool Remove(TKey key)
        {
            TValue old;
            if (!m_items.TryGetValue(key, out old))
                return false;
            m_items.Remove(key);
            Raise(ItemsRemoved, new KeyValuePair<TKey, TValue>(key, old));
            OnCollectionChanged();
            return true;
        }

        /// <summary>True when the dictionary holds the key; false for a null key, as in C5.</summary>
        public bool Contains(TKey key)
        {
            return key != null && m_items.ContainsKey(key);
        }

        /// <summary>Looks the key up; true with its value when it is there (false for a null key, as in C5).</summary>
        public bool Find(ref TKey key, out TValue value)
        {
            value = default(TValue);
            return key != null && m_items.TryGetValue(key, out value);
        }

        public IEnumerator<KeyValuePair<TKey, TValue>> GetEnumerator()
        {
            foreach (System.Collections.Generic.KeyValuePair<TKey, TValue> item in m_items)
                yield return new KeyValuePair<TKey, TValue>(item.Key, item.Value);
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        private void Raise(ItemsAddedHandler<KeyValuePair<TKey, TValue>> handler, KeyValuePair<TKey, TValue> item)
        {
            if (handler != null)
                handler(this, new ItemCountEventArgs<KeyValuePair<TKey, TValue>>(item, 1));
        }

        private void OnCollectionChanged()
        {
            if (CollectionChanged != null)
                CollectionChanged(this);
        }

        /// <summary>Sets the value of a key the dictionary holds; false when it holds none.</summary>
        public bool Update(TKey key, TValue value)
        {
            if (!Contains(key))
                return false;
            this[key] = value;
            return true;
        }
    }
}
