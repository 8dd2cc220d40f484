namespace Jalbeno.Core.Interfaces
{
    /// <summary>How appointments exported for Outlook show the time: free, tentative, busy or out of office.</summary>
    public enum OutlookBusyState
    {
        Free = 0,
        Tentative = 1,
        Busy = 2,
        OutOfOffice = 3
    }
}
