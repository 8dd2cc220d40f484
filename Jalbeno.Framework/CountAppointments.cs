namespace Jalbeno.Framework
{
    /// <summary>What a calendar counts per month: nothing, all appointments, or the casts (appointments shown as text, not as bars).</summary>
    public enum CountAppointments
    {
        None,
        All,
        Casts
    }
}
