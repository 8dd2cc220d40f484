// Stand-in for DevExpress.XtraEditors.Popup.PopupLookUpEditForm (DevExpress): the list shown in a
// lookup's drop-down; a click or Enter takes the row, Escape cancels.
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors.Popup
{
    /// <summary>
    /// This stub is a ListView placed inside the drop-down, while the DevExpress class is the popup
    /// form itself.
    /// </summary>
    public class PopupLookUpEditForm : ListView
    {
        private readonly LookUpEditBase m_owner;

        internal PopupLookUpEditForm(LookUpEditBase owner, LookUpColumnInfo[] columns)
        {
            m_owner = owner;
            var properties = owner.Properties;
            View = View.Details;
            FullRowSelect = true;
            MultiSelect = false;
            HideSelection = false;
            HeaderStyle = properties.ShowHeader ? ColumnHeaderStyle.Nonclickable : ColumnHeaderStyle.None;
            Font = owner.Font;
            int width = properties.PopupWidth > 0 ? properties.PopupWidth : owner.Width;
            int columnWidth = (width - SystemInformation.VerticalScrollBarWidth - 6) / columns.Length;
            foreach (var column in columns)
                Columns.Add(column.Caption ?? column.FieldName, System.Math.Max(40, columnWidth));
            int current = properties.GetIndexByKeyValue(owner.EditValue);
            for (int i = 0; i < properties.RowCount; i++)
            {
                var item = new ListViewItem(properties.GetDisplayText(properties.GetDataSourceValue(columns[0].FieldName, i)));
                for (int c = 1; c < columns.Length; c++)
                    item.SubItems.Add(properties.GetDisplayText(properties.GetDataSourceValue(columns[c].FieldName, i)));
                Items.Add(item);
            }
            if (current >= 0)
            {
                Items[current].Selected = true;
                Items[current].Focused = true;
            }
            int rowHeight = TextRenderer.MeasureText("Ag", Font).Height + 6;
            int rows = System.Math.Max(1, System.Math.Min(properties.DropDownRows, System.Math.Max(1, properties.RowCount)));
            Size = new System.Drawing.Size(width, rowHeight * rows + (properties.ShowHeader ? rowHeight : 0) + 6);
        }

        public bool HasCurrentRow
        {
            get { return SelectedIndices.Count > 0; }
        }

        /// <summary>The key value of the highlighted row, null when none is.</summary>
        public object CurrentValue
        {
            get { return HasCurrentRow ? m_owner.Properties.GetKeyValue(SelectedIndices[0]) : null; }
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            if (HasCurrentRow) m_owner.ClosePopup(PopupCloseMode.Normal);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.KeyCode == Keys.Enter) m_owner.ClosePopup(PopupCloseMode.Normal);
            else if (e.KeyCode == Keys.Escape) m_owner.ClosePopup(PopupCloseMode.Cancel);
        }
    }
}
