// Stand-in for Aspose.Words (not to be had): a live view of the Cell nodes below a node.
using Aspose.Words;

namespace Aspose.Words.Tables
{
    public class CellCollection : NodeCollection
    {
        internal CellCollection(CompositeNode container, bool deep) : base(container, NodeType.Cell, deep)
        {
        }

        public new Cell this[int index]
        {
            get { return (Cell)base[index]; }
        }
    }
}
