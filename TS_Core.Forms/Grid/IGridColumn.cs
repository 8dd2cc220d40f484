namespace Jalbeno.Core.Forms.Grid
{
    /// <summary>What the column settings of a grid read and set of a column.</summary>
    public interface IGridColumn
    {
        string Name { get; }

        string Caption { get; }

        bool Visible { get; set; }

        int Width { get; set; }
    }
}
