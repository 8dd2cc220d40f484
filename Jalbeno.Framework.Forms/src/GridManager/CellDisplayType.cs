namespace Jalbeno.Framework.Forms.GridManager
{
    /// <summary>How a layout cell shows its value; Decimal values are rounded to two places.</summary>
    public enum CellDisplayType
    {
        Text,
        Decimal,
        Multiline,
        TextAndImage
    }
}
