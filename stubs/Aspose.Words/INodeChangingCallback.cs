// Stand-in for Aspose.Words (not to be had): told when nodes are inserted or removed.
namespace Aspose.Words
{
    public interface INodeChangingCallback
    {
        void NodeInserting(NodeChangingArgs args);
        void NodeInserted(NodeChangingArgs args);
        void NodeRemoving(NodeChangingArgs args);
        void NodeRemoved(NodeChangingArgs args);
    }
}
