// Stand-in for DevExpress.XtraEditors.Controls.LookUpColumnInfoCollection (DevExpress): the columns
// of a lookup popup.
using System.Collections;
using System.Collections.Generic;

namespace DevExpress.XtraEditors.Controls
{
    public class LookUpColumnInfoCollection : IEnumerable
    {
        private readonly List<LookUpColumnInfo> m_items = new List<LookUpColumnInfo>();

        public int Count
        {
            get { return m_items.Count; }
        }

        public LookUpColumnInfo this[int index]
        {
            get { return m_items[index]; }
        }

        public void Add(LookUpColumnInfo column)
        {
            m_items.Add(column);
        }

        public void AddRange(LookUpColumnInfo[] columns)
        {
            m_items.AddRange(columns);
        }

        public void Clear()
        {
            m_items.Clear();
        }

        public IEnumerator GetEnumerator()
        {
            return m_items.GetEnumerator();
        }
    }
}
