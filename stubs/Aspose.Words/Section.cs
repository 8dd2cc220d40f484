// Stand-in for Aspose.Words (not to be had): a section (page setup, body, headers and footers).
namespace Aspose.Words
{
    public class Section : CompositeNode
    {
        private PageSetup m_pageSetup = new PageSetup();

        public Section(DocumentBase doc) : base(doc)
        {
        }

        public override NodeType NodeType
        {
            get { return NodeType.Section; }
        }

        public Body Body
        {
            get { return (Body)GetChild(NodeType.Body, 0, false); }
        }

        public HeaderFooterCollection HeadersFooters
        {
            get { return new HeaderFooterCollection(this); }
        }

        public PageSetup PageSetup
        {
            get { return m_pageSetup; }
        }

        internal override void CloneFormatting()
        {
            m_pageSetup = m_pageSetup.Clone();
        }

        /// <summary>Empties the body.</summary>
        public void ClearContent()
        {
            // This removes every node of the body, unlike Aspose.Words, whose ClearContent leaves
            // one empty paragraph in the body.
            if (Body != null)
                Body.RemoveAllChildren();
        }

        /// <summary>Appends copies of the body content of another section.</summary>
        public void AppendContent(Section sourceSection)
        {
            foreach (Node node in sourceSection.Body.m_children)
                Body.AppendChild(Document.ImportNode(node, true));
        }

        public override bool Accept(DocumentVisitor visitor)
        {
            return AcceptComposite(visitor, visitor.VisitSectionStart(this), () => visitor.VisitSectionEnd(this));
        }
    }
}
