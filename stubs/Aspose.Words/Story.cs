// Stand-in for Aspose.Words (not to be had): a text flow of paragraphs and tables.
namespace Aspose.Words
{
    public abstract class Story : CompositeNode
    {
        protected Story(DocumentBase doc) : base(doc)
        {
        }

        public Paragraph FirstParagraph
        {
            get { return (Paragraph)GetChild(NodeType.Paragraph, 0, false); }
        }

        public Paragraph LastParagraph
        {
            get { return (Paragraph)GetChild(NodeType.Paragraph, -1, false); }
        }

        public ParagraphCollection Paragraphs
        {
            get { return new ParagraphCollection(this, false); }
        }

    }
}
