// Stand-in for Aspose.Words (not to be had): the start of a field.
namespace Aspose.Words.Fields
{
    /// <summary>
    /// Its GetField hides the base one and wraps this start directly.
    /// </summary>
    public class FieldStart : FieldChar
    {
        public FieldStart(DocumentBase doc, FieldType fieldType) : base(doc, fieldType)
        {
        }

        public override NodeType NodeType
        {
            get { return NodeType.FieldStart; }
        }

        public new Field GetField()
        {
            return new Field(this);
        }

        public override string GetText()
        {
            return ControlChar.FieldStartChar.ToString();
        }

        public override bool Accept(DocumentVisitor visitor)
        {
            return visitor.VisitFieldStart(this) != VisitorAction.Stop;
        }
    }
}
