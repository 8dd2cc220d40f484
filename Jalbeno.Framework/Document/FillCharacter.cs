namespace Jalbeno.Framework.Document
{
    /// <summary>Leader characters of a tab stop.</summary>
    public enum FillCharacter
    {
        Space = 0,
        Dot,
        Underline,
        LongDash
    }
}
