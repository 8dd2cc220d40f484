namespace Jalbeno.Framework.Enums
{
    /// <summary>Vertical alignment of a document element.</summary>
    public enum VAlign
    {
        Top = 0,
        Center,
        Bottom
    }
}
