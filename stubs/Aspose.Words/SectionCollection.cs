// Stand-in for Aspose.Words (not to be had): a live view of the Section nodes below a node.
namespace Aspose.Words
{
    public class SectionCollection : NodeCollection
    {
        internal SectionCollection(CompositeNode container, bool deep) : base(container, NodeType.Section, deep)
        {
        }

        public new Section this[int index]
        {
            get { return (Section)base[index]; }
        }
    }
}
