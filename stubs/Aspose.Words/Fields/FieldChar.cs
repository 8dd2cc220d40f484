// Stand-in for Aspose.Words (not to be had): a field start, separator or end mark.
namespace Aspose.Words.Fields
{
    public abstract class FieldChar : Inline
    {
        protected FieldChar(DocumentBase doc, FieldType fieldType) : base(doc)
        {
            FieldType = fieldType;
        }

        public FieldType FieldType { get; internal set; }

        /// <summary>The field this mark belongs to (the nearest open field start before it).</summary>
        public Field GetField()
        {
            int depth = 0;
            for (Node n = this; n != null; n = Previous(n))
            {
                if (n is FieldEnd && n != this) depth++;
                else if (n is FieldStart)
                {
                    if (depth == 0) return new Field((FieldStart)n);
                    depth--;
                }
            }
            return null;
        }

        private static Node Previous(Node node)
        {
            if (node.PreviousSibling != null)
            {
                Node n = node.PreviousSibling;
                while (n is CompositeNode && ((CompositeNode)n).LastChild != null)
                    n = ((CompositeNode)n).LastChild;
                return n;
            }
            return node.ParentNode;
        }
    }
}
