namespace Jalbeno.Framework.Forms.GridManager
{
    /// <summary>The order in which UnitLayout.AddCellLayout fills a unit: row by row (Hor) or column by column (Ver).</summary>
    public enum DataOrderType
    {
        Hor,
        Ver
    }
}
