// Stand-in for DevExpress.XtraTreeList.Columns.TreeListColumnCollection (DevExpress): the columns
// of a tree list.
using System.Collections;
using System.Collections.Generic;

namespace DevExpress.XtraTreeList.Columns
{
    public class TreeListColumnCollection : IEnumerable<TreeListColumn>
    {
        private readonly List<TreeListColumn> m_columns = new List<TreeListColumn>();

        public TreeListColumn Add()
        {
            var column = new TreeListColumn();
            m_columns.Add(column);
            return column;
        }

        public IEnumerator<TreeListColumn> GetEnumerator()
        {
            return m_columns.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
