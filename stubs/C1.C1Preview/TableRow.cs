// Stand-in for C1.C1Preview.TableRow (ComponentOne C1Preview, not served): a row of a RenderTable.
namespace C1.C1Preview
{
    public class TableRow
    {
        public Unit Height { get; set; } = Unit.Auto;
    }
}
