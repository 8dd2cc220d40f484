// Stand-in for C1.C1Preview.TableCol (ComponentOne C1Preview, not served): a column of a
// RenderTable.
namespace C1.C1Preview
{
    public class TableCol
    {
        public Unit Width { get; set; } = Unit.Auto;
        public TableSizingModeEnum SizingMode { get; set; }
        public Style Style { get; } = new Style();
        public Style CellStyle { get; } = new Style();
        public bool Visible { get; set; } = true;
        public StretchColumnEnum Stretch { get; set; }
    }
}
