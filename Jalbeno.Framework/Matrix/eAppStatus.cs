namespace Jalbeno.Framework.Matrix
{
    /// <summary>State of an appointment.</summary>
    public enum eAppStatus
    {
        Planned,
        Tentative,
        Unconfirmed,
        Free
    }
}
