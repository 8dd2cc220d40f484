// Stand-in for Aspose.Words (not to be had): the bookmarks of a range.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Aspose.Words
{
    /// <summary>
    /// Pairs each start with the first end that has the same name; a start without one gets a null
    /// end.
    /// </summary>
    public class BookmarkCollection : IEnumerable
    {
        private readonly List<Bookmark> m_bookmarks;

        internal BookmarkCollection(CompositeNode container)
        {
            var ends = container.Descendants().OfType<BookmarkEnd>().ToList();
            m_bookmarks = container.Descendants().OfType<BookmarkStart>()
                .Select(s => new Bookmark(s, ends.FirstOrDefault(e => e.Name == s.Name))).ToList();
        }

        public IEnumerator GetEnumerator()
        {
            return m_bookmarks.GetEnumerator();
        }
    }
}
