// Stand-in for Aspose.Words (not to be had): a paragraph of runs, fields, bookmarks and shapes.
namespace Aspose.Words
{
    public class Paragraph : CompositeNode
    {
        private ParagraphFormat m_paragraphFormat = new ParagraphFormat();
        private Font m_paragraphBreakFont = new Font();

        public Paragraph(DocumentBase doc) : base(doc)
        {
        }

        public override NodeType NodeType
        {
            get { return NodeType.Paragraph; }
        }

        public ParagraphFormat ParagraphFormat
        {
            get { return m_paragraphFormat; }
        }

        /// <summary>Font of the paragraph mark.</summary>
        public Font ParagraphBreakFont
        {
            get { return m_paragraphBreakFont; }
        }

        public RunCollection Runs
        {
            get { return new RunCollection(this, false); }
        }

        internal override void CloneFormatting()
        {
            m_paragraphFormat = m_paragraphFormat.Clone();
            m_paragraphBreakFont = m_paragraphBreakFont.Clone();
        }

        internal void SetFormat(ParagraphFormat format)
        {
            m_paragraphFormat = format;
        }

        public override string GetText()
        {
            return base.GetText() + ControlChar.Cr;
        }

        public override bool Accept(DocumentVisitor visitor)
        {
            return AcceptComposite(visitor, visitor.VisitParagraphStart(this), () => visitor.VisitParagraphEnd(this));
        }
    }
}
