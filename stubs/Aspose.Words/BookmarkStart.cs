// Stand-in for Aspose.Words (not to be had): the start of a bookmark.
namespace Aspose.Words
{
    public class BookmarkStart : Node
    {
        public BookmarkStart(DocumentBase doc, string name) : base(doc)
        {
            Name = name;
        }

        public string Name { get; set; }

        public override NodeType NodeType
        {
            get { return NodeType.BookmarkStart; }
        }

        public override bool Accept(DocumentVisitor visitor)
        {
            return visitor.VisitBookmarkStart(this) != VisitorAction.Stop;
        }
    }
}
