// Stand-in for Aspose.Words (not to be had): a header or footer of a section.
namespace Aspose.Words
{
    /// <summary>
    /// IsHeader is true for the primary, even and first header kinds and false for the footer
    /// kinds.
    /// </summary>
    public class HeaderFooter : Story
    {
        public HeaderFooter(DocumentBase doc, HeaderFooterType headerFooterType) : base(doc)
        {
            HeaderFooterType = headerFooterType;
        }

        public HeaderFooterType HeaderFooterType { get; private set; }

        public bool IsHeader
        {
            get { return HeaderFooterType == HeaderFooterType.HeaderPrimary || HeaderFooterType == HeaderFooterType.HeaderEven || HeaderFooterType == HeaderFooterType.HeaderFirst; }
        }

        public override NodeType NodeType
        {
            get { return NodeType.HeaderFooter; }
        }

        public override bool Accept(DocumentVisitor visitor)
        {
            return AcceptComposite(visitor, visitor.VisitHeaderFooterStart(this), () => visitor.VisitHeaderFooterEnd(this));
        }
    }
}
