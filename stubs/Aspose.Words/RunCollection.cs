// Stand-in for Aspose.Words (not to be had): a live view of the Run nodes below a node.
namespace Aspose.Words
{
    public class RunCollection : NodeCollection
    {
        internal RunCollection(CompositeNode container, bool deep) : base(container, NodeType.Run, deep)
        {
        }
    }
}
