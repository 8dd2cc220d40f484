// Stand-in for Aspose.Words (not to be had): a live view of the Table nodes below a node.
using Aspose.Words;

namespace Aspose.Words.Tables
{
    public class TableCollection : NodeCollection
    {
        internal TableCollection(CompositeNode container, bool deep) : base(container, NodeType.Table, deep)
        {
        }
    }
}
