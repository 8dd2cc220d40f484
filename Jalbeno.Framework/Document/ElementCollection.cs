/*
 * Keeps a list of elements in which an added or assigned element without a parent gets the
 * collection's owner as its parent. The generic subclass only changes the indexer's type.
 */
using System.Collections.ObjectModel;

namespace Jalbeno.Framework.Document
{
    /// <summary>List of elements; an added element gets the owner as its parent.</summary>
    public class ElementCollection : Collection<IElement>
    {
        private readonly IElement m_owner;

        public ElementCollection(IElement owner)
        {
            m_owner = owner;
        }

        /// <summary>
        /// Items go through Add one by one, in order, so each of them gets its parent set.
        /// </summary>
        public void AddRange(System.Collections.Generic.IEnumerable<IElement> items)
        {
            foreach (IElement item in items)
                Add(item);
        }

        protected override void InsertItem(int index, IElement item)
        {
            // Only a missing parent is filled in, so an element that already has a parent keeps
            // it; its ParentElement must be cleared first to reparent it.
            if (item != null && m_owner != null && item.ParentElement == null)
                item.ParentElement = m_owner;
            base.InsertItem(index, item);
        }

        /// <summary>
        /// Assignment by index follows the same rule as insertion; the element it replaces keeps
        /// its ParentElement.
        /// </summary>
        protected override void SetItem(int index, IElement item)
        {
            if (item != null && m_owner != null && item.ParentElement == null)
                item.ParentElement = m_owner;
            base.SetItem(index, item);
        }
    }

    /// <summary>Element list whose indexer gives the element type.</summary>
    public class ElementCollection<T> : ElementCollection where T : IElement
    {
        public ElementCollection(IElement owner) : base(owner)
        {
        }

        /// <summary>
        /// Hides the base indexer; reading throws InvalidCastException if a non-T element was added
        /// through the base methods.
        /// </summary>
        public new T this[int index]
        {
            get { return (T)base[index]; }
            set { base[index] = value; }
        }
    }
}
