// Stand-in for Aspose.Words (not to be had): the main text of a section.
namespace Aspose.Words
{
    public class Body : Story
    {
        public Body(DocumentBase doc) : base(doc)
        {
        }

        public override NodeType NodeType
        {
            get { return NodeType.Body; }
        }

        public override bool Accept(DocumentVisitor visitor)
        {
            return AcceptComposite(visitor, visitor.VisitBodyStart(this), () => visitor.VisitBodyEnd(this));
        }
    }
}
