// Stand-in for Aspose.Words (not to be had): a form field (between the field start and separator).
namespace Aspose.Words.Fields
{
    public class FormField : Inline
    {
        public FormField(DocumentBase doc) : base(doc)
        {
        }

        public string Name { get; set; }
        public FieldType Type { get; set; }

        public override NodeType NodeType
        {
            get { return NodeType.FormField; }
        }

        /// <summary>The result of the form field's field.</summary>
        public string Result
        {
            get { return Field == null ? string.Empty : Field.Result; }
            set { if (Field != null) Field.Result = value; }
        }

        private Field Field
        {
            get
            {
                for (Node n = PreviousSibling; n != null; n = n.PreviousSibling)
                    if (n is FieldStart)
                        return ((FieldStart)n).GetField();
                return null;
            }
        }

        public override bool Accept(DocumentVisitor visitor)
        {
            return visitor.VisitFormField(this) != VisitorAction.Stop;
        }
    }
}
