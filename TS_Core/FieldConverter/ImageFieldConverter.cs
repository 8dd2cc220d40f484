/*
 * Walks a list of items record by record and asks the getter for the image of a named field of the
 * current item.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Jalbeno.Framework.Converter.Interfaces;

namespace Jalbeno.Core.FieldConverter
{
    /// <summary>The images of image fields of rows, record by record, as the getter gives them.</summary>
    public class ImageFieldConverter<T> : IImageFieldConverter
    {
        private readonly IList<T> m_items;
        private readonly IImageGetter<T> m_getter;
        /// <summary>
        /// The value -1 means before the first record, so MoveNext must be called before GetImage
        /// returns anything.
        /// </summary>
        private int m_index = -1;

        public ImageFieldConverter(IEnumerable<T> items, IImageGetter<T> getter)
        {
            // The items are enumerated once, here.
            m_items = items.ToList();
            m_getter = getter;
        }

        public Stream GetImage(string fieldName)
        {
            // Before the first MoveNext, or after the last record, the result is null.
            return m_index < 0 || m_index >= m_items.Count ? null : m_getter.GetImage(m_items[m_index], fieldName);
        }

        public bool MoveNext()
        {
            return ++m_index < m_items.Count;
        }
    }
}
