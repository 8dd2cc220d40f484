// Stand-in for DevExpress.XtraGrid.Views.Grid.GridView (DevExpress): the table view of a grid
// control: columns made from the bound DataView, their captions, display formats and in-place
// editors (lookups), best fit, hit test and the focused cell's text. The stand-in shows no
// detail (child) views and does not group rows.
using System;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace DevExpress.XtraGrid.Views.Grid
{
    public class GridView : BaseView
    {
        private string m_viewCaption;

        public GridView()
        {
            Columns = new GridColumnCollection();
            OptionsBehavior = new GridOptionsBehavior();
            OptionsDetail = new GridOptionsDetail();
            OptionsFilter = new GridOptionsFilter();
            OptionsFind = new ColumnViewOptionsFind(OnOptionsChanged);
            OptionsView = new GridOptionsView(OnOptionsChanged);
        }

        public event PopupMenuShowingEventHandler PopupMenuShowing;

        public event MasterRowGetRelationNameEventHandler MasterRowGetRelationDisplayCaption;

        public event RowCellCustomDrawEventHandler CustomDrawCell;

        public GridColumnCollection Columns { get; private set; }

        public GridOptionsBehavior OptionsBehavior { get; private set; }

        public GridOptionsDetail OptionsDetail { get; private set; }

        public GridOptionsFilter OptionsFilter { get; private set; }

        public ColumnViewOptionsFind OptionsFind { get; private set; }

        public GridOptionsView OptionsView { get; private set; }

        /// <summary>The DataView the view shows, or null.</summary>
        public object DataSource { get; private set; }

        public string ViewCaption
        {
            get { return m_viewCaption; }
            set { m_viewCaption = value; OnOptionsChanged(); }
        }

        private DataView DataView
        {
            get { return (DataView)DataSource; }
        }

        /// <summary>Binds the view; without columns it makes one per field of the data.</summary>
        internal void SetDataSource(DataView dataView)
        {
            DataSource = dataView;
            if (dataView == null || Columns.Count > 0)
                return;

            foreach (DataColumn column in dataView.Table.Columns)
                Columns.Add(new GridColumn(this, column.ColumnName, column.DataType, Columns.Count));
        }

        /// <summary>Sizes every column to its caption and the texts of the first BestFitMaxRowCount rows.</summary>
        public void BestFitColumns()
        {
            if (DataView == null)
                return;

            Font font = GridControl != null ? GridControl.Font : Control.DefaultFont;
            int rowCount = OptionsView.BestFitMaxRowCount < 0 ? DataView.Count : Math.Min(DataView.Count, OptionsView.BestFitMaxRowCount);

            foreach (GridColumn column in Columns)
            {
                int width = TextRenderer.MeasureText(column.Caption ?? string.Empty, font).Width;
                for (int i = 0; i < rowCount; i++)
                    width = Math.Max(width, TextRenderer.MeasureText(GetDisplayText(column, DataView[i][column.FieldName]), font).Width);
                column.GridViewColumn.Width = width + 16;
            }
        }

        /// <summary>Opens every row group; the stand-in does not group rows, so all rows already show.</summary>
        public void ExpandAllGroups()
        {
        }

        /// <summary>The row of a row handle; the stand-in's row handles are DataView indexes.</summary>
        public object GetRow(int rowHandle)
        {
            return DataView[rowHandle];
        }

        public int GetRelationCount(int rowHandle)
        {
            return DataView.Table.ChildRelations.Count;
        }

        public bool IsMasterRowEmptyEx(int rowHandle, int relationIndex)
        {
            return DataView[rowHandle].Row.GetChildRows(DataView.Table.ChildRelations[relationIndex]).Length == 0;
        }

        public bool IsMasterRowEmpty(int rowHandle)
        {
            return GetRelationCount(rowHandle) == 0 || IsMasterRowEmptyEx(rowHandle, 0);
        }

        /// <summary>The text the focused cell shows; empty when no cell is focused.</summary>
        public string GetFocusedDisplayText()
        {
            DataGridViewCell cell = GridControl == null ? null : GridControl.Grid.CurrentCell;
            if (cell == null || DataView == null)
                return string.Empty;

            var column = (GridColumn)cell.OwningColumn.Tag;
            return GetDisplayText(column, DataView[GridControl.GetRowHandle(cell.RowIndex)][column.FieldName]);
        }

        public GridHitInfo CalcHitInfo(Point point)
        {
            DataGridView.HitTestInfo hit = GridControl.Grid.HitTest(point.X, point.Y);
            GridColumn column = hit.ColumnIndex < 0 ? null : (GridColumn)GridControl.Grid.Columns[hit.ColumnIndex].Tag;

            if (hit.Type == DataGridViewHitTestType.Cell)
                return new GridHitInfo(this, GridHitTest.RowCell, column, GridControl.GetRowHandle(hit.RowIndex));
            if (hit.Type == DataGridViewHitTestType.ColumnHeader)
                return new GridHitInfo(this, GridHitTest.Column, column, -1);
            return new GridHitInfo(this, GridHitTest.None, null, -1);
        }

        /// <summary>
        /// The text of a value: through the column's editor, else formatted with its display
        /// format string.
        /// </summary>
        internal string GetDisplayText(GridColumn column, object value)
        {
            if (column.ColumnEdit != null)
                return column.ColumnEdit.GetDisplayText(value);
            if (value == null || value == DBNull.Value)
                return string.Empty;

            var formattable = value as IFormattable;
            if (formattable != null && !string.IsNullOrEmpty(column.DisplayFormat.FormatString))
                return formattable.ToString(column.DisplayFormat.FormatString, CultureInfo.CurrentCulture);
            return Convert.ToString(value, CultureInfo.CurrentCulture);
        }

        internal void OnPopupMenuShowing(PopupMenuShowingEventArgs e)
        {
            if (PopupMenuShowing != null)
                PopupMenuShowing(this, e);
        }

        private void OnOptionsChanged()
        {
            if (GridControl != null)
                GridControl.UpdateView();
        }
    }
}
