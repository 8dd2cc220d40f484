// Stand-in for DevExpress.XtraTreeList.Columns.TreeListColumn (DevExpress): a column of a tree list.
namespace DevExpress.XtraTreeList.Columns
{
    public class TreeListColumn
    {
        public string Caption { get; set; }

        public bool Visible { get; set; }
    }
}
