namespace Jalbeno
{
    /// <summary>Whether IsFlaggedWith asks for any or for all of the given flags.</summary>
    public enum FlagType
    {
        Any,
        All
    }
}
