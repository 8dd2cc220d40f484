namespace Jalbeno.Framework.Forms.GridManager
{
    /// <summary>The editor the form opens for a layout cell; None: the cell is not edited.</summary>
    public enum CellEditorType
    {
        None,
        Default,
        Text,
        Numeric,
        Time,
        Shift,
        Remark
    }
}
