// Stand-in for Aspose.Words (not to be had): the root of a document tree.
namespace Aspose.Words
{
    public abstract class DocumentBase : CompositeNode
    {
        protected DocumentBase() : base(null)
        {
        }

        public override DocumentBase Document
        {
            get { return this; }
        }

        public INodeChangingCallback NodeChangingCallback { get; set; }

        /// <summary>A copy of the node for this document.</summary>
        public Node ImportNode(Node srcNode, bool isImportChildren)
        {
            Node clone = srcNode.Clone(isImportChildren);
            clone.SetOwner(this);
            return clone;
        }

        public Node ImportNode(Node srcNode, bool isImportChildren, ImportFormatMode importFormatMode)
        {
            return ImportNode(srcNode, isImportChildren);
        }
    }
}
