// Stand-in for C1.C1Preview.BusyStateEnum (ComponentOne C1Preview, not served): what the document is doing.
namespace C1.C1Preview
{
    public enum BusyStateEnum
    {
        None = 0,
        Ready = None,
        Idle = None,
        Generating = 1
    }
}
