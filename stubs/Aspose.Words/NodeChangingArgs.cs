// Stand-in for Aspose.Words (not to be had): the node that changed.
namespace Aspose.Words
{
    public class NodeChangingArgs
    {
        internal NodeChangingArgs(Node node)
        {
            Node = node;
        }

        public Node Node { get; private set; }
    }
}
