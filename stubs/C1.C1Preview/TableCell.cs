// Stand-in for C1.C1Preview.TableCell (ComponentOne C1Preview, not served): one cell of a
// RenderTable, holding a render object and spanning one or more rows and columns.
namespace C1.C1Preview
{
    public class TableCell
    {
        public Style Style { get; } = new Style();
        public Style CellStyle { get; } = new Style();
        public RenderObject RenderObject { get; set; }

        /// <summary>The cell's text; setting it puts a RenderText into the cell.</summary>
        public string Text
        {
            get { return RenderObject == null ? null : RenderObject.Text; }
            set { RenderObject = new RenderText(value); }
        }
        public int SpanRows { get; set; } = 1;
        public RenderTable Table { get; internal set; }
        public int Row { get; internal set; }
        public int Col { get; internal set; }
        public int SpanCols { get; set; } = 1;
    }
}
