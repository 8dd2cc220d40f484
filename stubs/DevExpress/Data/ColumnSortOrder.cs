// Stand-in for DevExpress.Data.ColumnSortOrder (DevExpress): the sort order of a column; part 019
// imports its namespace DevExpress.Data.
namespace DevExpress.Data
{
    public enum ColumnSortOrder
    {
        None,
        Ascending,
        Descending
    }
}
