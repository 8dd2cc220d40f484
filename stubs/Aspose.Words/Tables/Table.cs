// Stand-in for Aspose.Words (not to be had): a table of rows of cells.
using Aspose.Words;

namespace Aspose.Words.Tables
{
    public class Table : CompositeNode
    {
        public Table(DocumentBase doc) : base(doc)
        {
            AllowAutoFit = true;
        }

        public override NodeType NodeType
        {
            get { return NodeType.Table; }
        }

        public RowCollection Rows
        {
            get { return new RowCollection(this, false); }
        }

        public bool AllowAutoFit { get; set; }

        public void AutoFit(AutoFitBehavior behavior)
        {
            // Only FixedColumnWidths has an effect here, unlike Aspose.Words, which also resizes
            // the columns for the other behaviors.
            if (behavior == AutoFitBehavior.FixedColumnWidths)
                AllowAutoFit = false;
        }

        public override bool Accept(DocumentVisitor visitor)
        {
            return AcceptComposite(visitor, visitor.VisitTableStart(this), () => visitor.VisitTableEnd(this));
        }
    }
}
