// Stand-in for C1.C1Preview.FlowAlignEnum (ComponentOne C1Preview, not served): where an object sits in the flow of the body.
namespace C1.C1Preview
{
    public enum FlowAlignEnum
    {
        Default = 0,
        LeftTop = 1
    }
}
