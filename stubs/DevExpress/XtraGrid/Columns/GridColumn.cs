// Stand-in for DevExpress.XtraGrid.Columns.GridColumn (DevExpress): a column of a grid view, bound
// to a field of its data; shown as a Windows Forms DataGridView column.
using System;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraGrid.Columns
{
    public class GridColumn
    {
        private string m_caption;
        private string m_toolTip;

        internal GridColumn(GridView view, string fieldName, Type columnType, int absoluteIndex)
        {
            View = view;
            FieldName = fieldName;
            ColumnType = columnType;
            AbsoluteIndex = absoluteIndex;
            m_caption = fieldName;
            DisplayFormat = new FormatInfo();
            GridViewColumn = new DataGridViewTextBoxColumn { HeaderText = fieldName, Tag = this, SortMode = DataGridViewColumnSortMode.Programmatic };
        }

        internal DataGridViewColumn GridViewColumn { get; private set; }

        public GridView View { get; private set; }

        public string FieldName { get; private set; }

        public Type ColumnType { get; private set; }

        public int AbsoluteIndex { get; private set; }

        /// <summary>
        /// This stub has no setter and never gives -1 for a hidden column; in DevExpress, setting
        /// VisibleIndex shows, moves or hides the column.
        /// </summary>
        public int VisibleIndex
        {
            get { return GridViewColumn.DisplayIndex; }
        }

        public string Caption
        {
            get { return m_caption; }
            set { m_caption = value; GridViewColumn.HeaderText = value; }
        }

        public string ToolTip
        {
            get { return m_toolTip; }
            set { m_toolTip = value; GridViewColumn.ToolTipText = value; }
        }

        public RepositoryItem ColumnEdit { get; set; }

        public FormatInfo DisplayFormat { get; private set; }
    }
}
