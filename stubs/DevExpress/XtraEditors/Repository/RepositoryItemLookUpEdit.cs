// Stand-in for DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit (DevExpress): a lookup
// editor that shows, for a key value, the DisplayMember of the data source row whose
// ValueMember equals it.
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.Windows.Forms;

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemLookUpEdit : RepositoryItem
    {
        private object m_dataSource;
        private IList m_list;

        public object DataSource
        {
            get { return m_dataSource; }
            set
            {
                m_dataSource = value;
                // A table gets a view of its own, so filters on its default view hide no rows here.
                var table = value as DataTable;
                m_list = table != null ? new DataView(table) : ListBindingHelper.GetList(value) as IList;
            }
        }

        public string ValueMember { get; set; }

        public string DisplayMember { get; set; }

        /// <summary>
        /// The first row whose ValueMember equals the key (also when the two differ only in type,
        /// as int 1 and "1" do); null when none does.
        /// </summary>
        public object GetDataSourceRowByKeyValue(object keyValue)
        {
            if (m_list == null || keyValue == null)
                return null;

            foreach (object row in m_list)
            {
                object value = GetMemberValue(row, ValueMember);
                if (Equals(value, keyValue) || string.Equals(Convert.ToString(value, CultureInfo.InvariantCulture), Convert.ToString(keyValue, CultureInfo.InvariantCulture)))
                    return row;
            }

            return null;
        }

        protected override string GetDisplayTextCore(object editValue)
        {
            object row = GetDataSourceRowByKeyValue(editValue);
            if (row == null || string.IsNullOrEmpty(DisplayMember))
                return base.GetDisplayTextCore(editValue);
            return base.GetDisplayTextCore(GetMemberValue(row, DisplayMember));
        }

        private static object GetMemberValue(object row, string member)
        {
            PropertyDescriptor property = TypeDescriptor.GetProperties(row)[member];
            return property == null ? null : property.GetValue(row);
        }
    }
}
