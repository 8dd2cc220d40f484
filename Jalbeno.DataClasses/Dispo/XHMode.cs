namespace Jalbeno.DataClasses.Dispo
{
    /// <summary>What a logged change did to an activity (the kinds of ts_DataActivityHistory.ts_ChangeType).</summary>
    public enum XHMode
    {
        Neu = 1,
        Edit = 2,
        Delete = 3
    }
}
