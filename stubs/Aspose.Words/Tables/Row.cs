// Stand-in for Aspose.Words (not to be had): a table row.
using Aspose.Words;

namespace Aspose.Words.Tables
{
    /// <summary>
    /// A row node whose Cells getter builds a new non-deep CellCollection on each call. Unlike
    /// Aspose.Words, it has no FirstCell, LastCell, IsFirstRow or IsLastRow.
    /// </summary>
    public class Row : CompositeNode
    {
        private RowFormat m_rowFormat = new RowFormat();

        public Row(DocumentBase doc) : base(doc)
        {
        }

        public override NodeType NodeType
        {
            get { return NodeType.Row; }
        }

        public CellCollection Cells
        {
            get { return new CellCollection(this, false); }
        }

        public Table ParentTable
        {
            get { return ParentNode as Table; }
        }

        public RowFormat RowFormat
        {
            get { return m_rowFormat; }
        }

        internal void SetFormat(RowFormat format)
        {
            m_rowFormat = format;
        }

        internal override void CloneFormatting()
        {
            m_rowFormat = m_rowFormat.Clone();
        }

        public override string GetText()
        {
            return base.GetText() + ControlChar.CellChar;
        }

        public override bool Accept(DocumentVisitor visitor)
        {
            return AcceptComposite(visitor, visitor.VisitRowStart(this), () => visitor.VisitRowEnd(this));
        }
    }
}
