namespace Jalbeno.Framework.Enums
{
    /// <summary>Horizontal alignment of a document element; the code names some values twice.</summary>
    public enum HAlign
    {
        NotDefined = 0,
        Ererbt = NotDefined,
        Left,
        Center,
        Centered = Center,
        Right
    }
}
