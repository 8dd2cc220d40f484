// Stand-in for Aspose.Words (not to be had): a bookmark; its text is the text between start and end
// (within one paragraph).
using System.Collections.Generic;
using System.Text;

namespace Aspose.Words
{
    /// <summary>
    /// Text joins the text of the leaf nodes between start and end. Setting it keeps the first Run
    /// there and removes the other leaves. With no end, Text is empty and setting it inserts a new
    /// Run after the start.
    /// </summary>
    public class Bookmark
    {
        internal Bookmark(BookmarkStart start, BookmarkEnd end)
        {
            BookmarkStart = start;
            BookmarkEnd = end;
        }

        private BookmarkStart BookmarkStart { get; set; }
        private BookmarkEnd BookmarkEnd { get; set; }

        public string Name
        {
            get { return BookmarkStart.Name; }
        }

        public string Text
        {
            get
            {
                var sb = new StringBuilder();
                foreach (Node n in Between())
                    sb.Append(n.GetText());
                return sb.ToString();
            }
            set
            {
                Run first = null;
                foreach (Node n in Between())
                {
                    if (first == null && n is Run)
                        first = (Run)n;
                    else
                        n.Remove();
                }
                if (first == null)
                {
                    first = new Run(BookmarkStart.Document);
                    BookmarkStart.ParentNode.InsertAfter(first, BookmarkStart);
                }
                first.Text = value;
            }
        }

        private List<Node> Between()
        {
            var nodes = new List<Node>();
            if (BookmarkEnd == null)
                return nodes;
            for (Node n = BookmarkStart.NextPreOrder(BookmarkStart.Document); n != null && n != BookmarkEnd; n = n.NextPreOrder(BookmarkStart.Document))
                if (!n.IsComposite)
                    nodes.Add(n);
            return nodes;
        }
    }
}
