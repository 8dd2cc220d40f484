// Stand-in for Aspose.Words (not to be had): a table cell holding paragraphs.
using Aspose.Words;

namespace Aspose.Words.Tables
{
    public class Cell : Story
    {
        private CellFormat m_cellFormat = new CellFormat();

        public Cell(DocumentBase doc) : base(doc)
        {
        }

        public override NodeType NodeType
        {
            get { return NodeType.Cell; }
        }

        public Row ParentRow
        {
            get { return ParentNode as Row; }
        }

        public CellFormat CellFormat
        {
            get { return m_cellFormat; }
        }

        internal void SetFormat(CellFormat format)
        {
            m_cellFormat = format;
        }

        internal override void CloneFormatting()
        {
            m_cellFormat = m_cellFormat.Clone();
        }

        public override string GetText()
        {
            string text = base.GetText();
            if (text.EndsWith(ControlChar.Cr))
                text = text.Substring(0, text.Length - 1);
            return text + ControlChar.CellChar;
        }

        public override bool Accept(DocumentVisitor visitor)
        {
            return AcceptComposite(visitor, visitor.VisitCellStart(this), () => visitor.VisitCellEnd(this));
        }
    }
}
