namespace Jalbeno.DataClasses.Dispo
{
    /// <summary>The planning state of an activity (ts_DataAuff.Status, stored as StatusID).</summary>
    public enum ts_AuffStatus
    {
        Geplant = 0,
        Fixiert = 1,
        Abgesagt = 2
    }
}
