namespace Jalbeno.Framework
{
    /// <summary>How the events of an exported calendar show in the receiver's calendar.</summary>
    public enum BusyState
    {
        Busy = 0,
        Free = 1
    }
}
