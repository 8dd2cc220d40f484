// Stand-in for Aspose.Words (not to be had): how a visit goes on.
namespace Aspose.Words
{
    public enum VisitorAction
    {
        Continue,
        SkipThisNode,
        Stop
    }
}
