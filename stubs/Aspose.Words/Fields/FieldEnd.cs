// Stand-in for Aspose.Words (not to be had): the end mark of a field.
namespace Aspose.Words.Fields
{
    public class FieldEnd : FieldChar
    {
        public FieldEnd(DocumentBase doc, FieldType fieldType) : base(doc, fieldType)
        {
        }

        public override NodeType NodeType
        {
            get { return NodeType.FieldEnd; }
        }

        public override string GetText()
        {
            return ControlChar.FieldEndChar.ToString();
        }

        public override bool Accept(DocumentVisitor visitor)
        {
            return visitor.VisitFieldEnd(this) != VisitorAction.Stop;
        }
    }
}
