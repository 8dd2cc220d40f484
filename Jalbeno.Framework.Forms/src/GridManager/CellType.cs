namespace Jalbeno.Framework.Forms.GridManager
{
    /// <summary>How a layout cell behaves: plain data, header, protected from editing or memo text.</summary>
    public enum CellType
    {
        Normal,
        Fixed,
        FixedColumn,
        Protected,
        Memo
    }
}
