namespace Jalbeno.Framework.Matrix
{
    /// <summary>Which appointments of a month are counted: none, all, or the highlighted (casts).</summary>
    public enum CountAppointments
    {
        None,
        All,
        Casts
    }
}
