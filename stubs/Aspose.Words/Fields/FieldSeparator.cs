// Stand-in for Aspose.Words (not to be had): the separator mark of a field.
namespace Aspose.Words.Fields
{
    public class FieldSeparator : FieldChar
    {
        public FieldSeparator(DocumentBase doc, FieldType fieldType) : base(doc, fieldType)
        {
        }

        public override NodeType NodeType
        {
            get { return NodeType.FieldSeparator; }
        }

        public override string GetText()
        {
            return ControlChar.FieldSeparatorChar.ToString();
        }

        public override bool Accept(DocumentVisitor visitor)
        {
            return visitor.VisitFieldSeparator(this) != VisitorAction.Stop;
        }
    }
}
