namespace Jalbeno.DataClasses.Dispo
{
    /// <summary>Which of the (up to four) alternating basic casts plays a scene (ts_DataActivityScene).</summary>
    public enum ScheduledBasicCast
    {
        Cast1 = 1,
        Cast2 = 2,
        Cast3 = 3,
        Cast4 = 4
    }
}
