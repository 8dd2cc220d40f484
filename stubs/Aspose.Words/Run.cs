// Stand-in for Aspose.Words (not to be had): a piece of text of one font.
namespace Aspose.Words
{
    public class Run : Inline
    {
        public Run(DocumentBase doc) : this(doc, string.Empty)
        {
        }

        public Run(DocumentBase doc, string text) : base(doc)
        {
            Text = text;
        }

        public string Text { get; set; }

        public override NodeType NodeType
        {
            get { return NodeType.Run; }
        }

        public override string GetText()
        {
            return Text ?? string.Empty;
        }

        public override bool Accept(DocumentVisitor visitor)
        {
            return visitor.VisitRun(this) != VisitorAction.Stop;
        }
    }
}
