namespace Jalbeno.Framework.Document
{
    /// <summary>Alignment of text at a tab stop.</summary>
    public enum TabstopAlignment
    {
        Left = 0,
        Center,
        Right,
        Decimal
    }
}
