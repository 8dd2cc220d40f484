// Stand-in for DevExpress.XtraGrid.Columns.GridColumnCollection (DevExpress): the columns of a
// grid view.
using System.Collections;
using System.Collections.Generic;

namespace DevExpress.XtraGrid.Columns
{
    public class GridColumnCollection : IEnumerable<GridColumn>
    {
        private readonly List<GridColumn> m_columns = new List<GridColumn>();

        public int Count
        {
            get { return m_columns.Count; }
        }

        /// <summary>
        /// This method is internal in this stub; DevExpress gives callers public Add, AddField and
        /// AddVisible.
        /// </summary>
        internal void Add(GridColumn column)
        {
            m_columns.Add(column);
        }

        public void Clear()
        {
            m_columns.Clear();
        }

        public IEnumerator<GridColumn> GetEnumerator()
        {
            return m_columns.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
