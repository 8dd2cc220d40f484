// Stand-in for Aspose.Words (not to be had): a live view of the Paragraph nodes below a node.
namespace Aspose.Words
{
    public class ParagraphCollection : NodeCollection
    {
        internal ParagraphCollection(CompositeNode container, bool deep) : base(container, NodeType.Paragraph, deep)
        {
        }

        public new Paragraph this[int index]
        {
            get { return (Paragraph)base[index]; }
        }
    }
}
