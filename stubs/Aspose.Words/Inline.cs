// Stand-in for Aspose.Words (not to be had): a node inside a paragraph with its own font.
namespace Aspose.Words
{
    public abstract class Inline : Node
    {
        private Font m_font = new Font();

        protected Inline(DocumentBase doc) : base(doc)
        {
        }

        public Font Font
        {
            get { return m_font; }
        }

        public Paragraph ParentParagraph
        {
            get { return (Paragraph)GetAncestor(NodeType.Paragraph); }
        }

        internal override void CloneFormatting()
        {
            m_font = m_font.Clone();
        }

        internal void SetFont(Font font)
        {
            m_font = font;
        }
    }
}
