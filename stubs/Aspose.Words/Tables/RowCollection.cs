// Stand-in for Aspose.Words (not to be had): a live view of the Row nodes below a node.
using Aspose.Words;

namespace Aspose.Words.Tables
{
    public class RowCollection : NodeCollection
    {
        internal RowCollection(CompositeNode container, bool deep) : base(container, NodeType.Row, deep)
        {
        }

        public new Row this[int index]
        {
            get { return (Row)base[index]; }
        }
    }
}
