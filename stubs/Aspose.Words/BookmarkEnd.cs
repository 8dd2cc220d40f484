// Stand-in for Aspose.Words (not to be had): the end of a bookmark.
namespace Aspose.Words
{
    public class BookmarkEnd : Node
    {
        public BookmarkEnd(DocumentBase doc, string name) : base(doc)
        {
            Name = name;
        }

        public string Name { get; set; }

        public override NodeType NodeType
        {
            get { return NodeType.BookmarkEnd; }
        }

        public override bool Accept(DocumentVisitor visitor)
        {
            return visitor.VisitBookmarkEnd(this) != VisitorAction.Stop;
        }
    }
}
