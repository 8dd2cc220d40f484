// Stand-in for DevExpress.XtraEditors.Repository.RepositoryItemLookUpEditBase (DevExpress): the data
// of a lookup editor: the rows of DataSource, the field that is the value (ValueMember) and the
// one that is shown (DisplayMember); without a ValueMember the row itself is the value.
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.Windows.Forms;

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemLookUpEditBase : RepositoryItemButtonEdit
    {
        private object m_dataSource;
        private IList m_list;
        private string m_displayMember;

        public RepositoryItemLookUpEditBase()
        {
            DropDownRows = 7;
            ShowHeader = true;
        }

        public object DataSource
        {
            get { return m_dataSource; }
            set
            {
                m_dataSource = value;
                // A table gets a view of its own, so filters on its default view hide no rows here.
                var table = value as DataTable;
                m_list = table != null ? new DataView(table) : ListBindingHelper.GetList(value) as IList;
                OnPropertiesChanged();
            }
        }

        public string ValueMember { get; set; }

        public string DisplayMember
        {
            get { return m_displayMember; }
            set { m_displayMember = value; OnPropertiesChanged(); }
        }

        public bool ShowHeader { get; set; }
        public bool ShowFooter { get; set; }
        public int DropDownRows { get; set; }
        public int PopupWidth { get; set; }

        internal int RowCount
        {
            get { return m_list == null ? 0 : m_list.Count; }
        }

        /// <summary>The field of the row at rowIndex; null for an index outside the rows.</summary>
        public object GetDataSourceValue(string fieldName, int rowIndex)
        {
            if (m_list == null || rowIndex < 0 || rowIndex >= m_list.Count) return null;
            return GetMemberValue(m_list[rowIndex], fieldName);
        }

        /// <summary>The value of the row at rowIndex; null for an index outside the rows.</summary>
        public object GetKeyValue(int rowIndex)
        {
            if (m_list == null || rowIndex < 0 || rowIndex >= m_list.Count) return null;
            return GetMemberValue(m_list[rowIndex], ValueMember);
        }

        /// <summary>
        /// Index of the first row whose value equals the key (also when two simple values differ only in
        /// type, as int 1 and "1" do); -1 when none does.
        /// </summary>
        public int GetIndexByKeyValue(object keyValue)
        {
            if (m_list == null || keyValue == null) return -1;
            for (int i = 0; i < m_list.Count; i++)
            {
                object value = GetKeyValue(i);
                if (Equals(value, keyValue) || value is IConvertible && keyValue is IConvertible && string.Equals(Convert.ToString(value, CultureInfo.InvariantCulture), Convert.ToString(keyValue, CultureInfo.InvariantCulture)))
                    return i;
            }
            return -1;
        }

        public object GetDataSourceRowByKeyValue(object keyValue)
        {
            int index = GetIndexByKeyValue(keyValue);
            return index < 0 ? null : m_list[index];
        }

        internal int GetIndexByDisplayText(string text)
        {
            for (int i = 0; i < RowCount; i++)
            {
                if (string.Equals(GetDisplayText(GetKeyValue(i)), text, StringComparison.CurrentCultureIgnoreCase)) return i;
            }
            return -1;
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
            if (string.IsNullOrEmpty(member)) return row;
            PropertyDescriptor property = TypeDescriptor.GetProperties(row)[member];
            return property == null ? null : property.GetValue(row);
        }
    }
}
