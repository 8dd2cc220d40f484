namespace Jalbeno.Dispo.Cast
{
    /// <summary>Under which name a cast position's fee is shown.</summary>
    public enum DisplayedNameType
    {
        /// <summary>The person cast, paid by the fee of a contract.</summary>
        Named = 0,
        /// <summary>A guest not yet named: the position has no person and the performance no cast.</summary>
        Nn = 1,
        /// <summary>Every cast no contract pays for: the unnamed guests and guests cast without a fee for the role.</summary>
        AllNNCasts = 2
    }
}
