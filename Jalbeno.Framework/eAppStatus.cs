namespace Jalbeno.Framework
{
    /// <summary>How firm an appointment is.</summary>
    public enum eAppStatus
    {
        Fixed,
        Planned,
        Tentative,
        Unconfirmed,
        Free
    }
}
