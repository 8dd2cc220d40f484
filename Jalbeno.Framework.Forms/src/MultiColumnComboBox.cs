using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

namespace Jalbeno.Framework.Forms
{
    /// <summary>
    /// A combo box whose list shows several fields of each item side by side (ColumnNames, widths
    /// from ColumnWidths or ColumnWidthDefault) on alternating row colors. Typing can complete to
    /// the first matching item (AutoComplete) and open the list (AutoDropdown); with AllowNull,
    /// Delete empties the selection. The LinkedTextBox shows the field LinkedColumnIndex of the
    /// selected item.
    /// </summary>
    public class MultiColumnComboBox : ComboBox
    {
        private string m_columnNames = string.Empty;
        private string m_columnWidths = string.Empty;
        private bool m_completing;

        public MultiColumnComboBox()
        {
            DrawMode = DrawMode.OwnerDrawVariable;
            ColumnWidthDefault = 75;
            BackColorEven = Color.White;
            BackColorOdd = Color.White;
            NullString = string.Empty;
        }

        public bool AllowNull { get; set; }
        public bool AutoComplete { get; set; }
        public bool AutoDropdown { get; set; }
        public Color BackColorEven { get; set; }
        public Color BackColorOdd { get; set; }

        /// <summary>A field of the items holding the color of their row; empty for the even/odd colors.</summary>
        public string BackColorProperty { get; set; }

        [DefaultValue(75)]
        public int ColumnWidthDefault { get; set; }

        /// <summary>The last column takes the rest of the list's width.</summary>
        public bool ExtendLastColumn { get; set; }

        public int LinkedColumnIndex { get; set; }
        public TextBox LinkedTextBox { get; set; }

        /// <summary>With true, the completion while typing raises no SelectedIndexChanged.</summary>
        public bool NoAutoCompleteEvent { get; set; }

        /// <summary>The text shown for an item that is null.</summary>
        public string NullString { get; set; }

        /// <summary>The fields shown, comma-separated; empty: the display text alone.</summary>
        public string ColumnNames
        {
            get { return m_columnNames; }
            set { m_columnNames = value ?? string.Empty; UpdateDropDownWidth(); }
        }

        /// <summary>The widths of the columns, comma-separated; missing ones take ColumnWidthDefault.</summary>
        public string ColumnWidths
        {
            get { return m_columnWidths; }
            set { m_columnWidths = value ?? string.Empty; UpdateDropDownWidth(); }
        }

        private string[] Columns
        {
            get { return m_columnNames.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(c => c.Trim()).ToArray(); }
        }

        private int GetColumnWidth(int index)
        {
            string[] widths = m_columnWidths.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            int width;
            if (index < widths.Length && int.TryParse(widths[index].Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out width))
                return width;
            return ColumnWidthDefault;
        }

        private void UpdateDropDownWidth()
        {
            int count = Math.Max(1, Columns.Length);
            int width = Enumerable.Range(0, count).Sum(GetColumnWidth) + SystemInformation.VerticalScrollBarWidth;
            DropDownWidth = Math.Max(Width, width);
        }

        /// <summary>The text of a field of an item (the display text when no field is named).</summary>
        private string GetColumnText(object item, string column)
        {
            if (item == null)
                return NullString;
            if (string.IsNullOrEmpty(column))
                return GetItemText(item);
            PropertyDescriptor property = TypeDescriptor.GetProperties(item)[column];
            return property == null ? string.Empty : Convert.ToString(property.GetValue(item), CultureInfo.CurrentCulture);
        }

        /// <summary>
        /// As .NET's combo box: an object that is no item (such as the DBNull a binding sets for a null value)
        /// leaves the selection as it is; Mono's clears it.
        /// </summary>
        public new object SelectedItem
        {
            get { return base.SelectedItem; }
            set { if (value == null || Items.Contains(value)) base.SelectedItem = value; }
        }

        protected override void OnMeasureItem(MeasureItemEventArgs e)
        {
            base.OnMeasureItem(e);
            e.ItemHeight = Font.Height + 2;
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            base.OnDrawItem(e);
            if (e.Index < 0)
                return;
            object item = Items[e.Index];
            bool selected = (e.State & DrawItemState.Selected) != 0;
            Color back = e.Index % 2 == 0 ? BackColorEven : BackColorOdd;
            if (!string.IsNullOrEmpty(BackColorProperty) && item != null)
            {
                PropertyDescriptor property = TypeDescriptor.GetProperties(item)[BackColorProperty];
                if (property != null && property.GetValue(item) is Color)
                    back = (Color)property.GetValue(item);
            }
            using (var brush = new SolidBrush(selected ? SystemColors.Highlight : back))
                e.Graphics.FillRectangle(brush, e.Bounds);
            Color fore = selected ? SystemColors.HighlightText : ForeColor;

            // The edit part shows the display text; the list shows the columns.
            bool inEdit = (e.State & DrawItemState.ComboBoxEdit) != 0;
            string[] columns = inEdit || Columns.Length == 0 ? new[] { string.Empty } : Columns;
            int x = e.Bounds.X;
            for (int i = 0; i < columns.Length; i++)
            {
                bool last = i == columns.Length - 1;
                int width = inEdit || (last && ExtendLastColumn) ? e.Bounds.Right - x : GetColumnWidth(i);
                var cell = new Rectangle(x, e.Bounds.Y, width, e.Bounds.Height);
                TextRenderer.DrawText(e.Graphics, GetColumnText(item, columns[i]), Font, cell, fore,
                    TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix);
                if (!last)
                    e.Graphics.DrawLine(SystemPens.ControlLight, cell.Right - 1, cell.Top, cell.Right - 1, cell.Bottom);
                x += width;
            }
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            if (LinkedTextBox != null)
            {
                string[] columns = Columns;
                string column = LinkedColumnIndex < columns.Length ? columns[LinkedColumnIndex] : string.Empty;
                LinkedTextBox.Text = SelectedIndex < 0 ? string.Empty : GetColumnText(SelectedItem, column);
            }
            if (m_completing && NoAutoCompleteEvent)
                return;
            base.OnSelectedIndexChanged(e);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (AllowNull && e.KeyCode == Keys.Delete && DropDownStyle == ComboBoxStyle.DropDownList)
            {
                SelectedIndex = -1;
                e.Handled = true;
            }
            base.OnKeyDown(e);
        }

        /// <summary>Completes typed text to the first item it starts, the rest selected.</summary>
        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);
            if (e.Handled || char.IsControl(e.KeyChar) || DropDownStyle == ComboBoxStyle.DropDownList)
                return;
            if (AutoDropdown && !DroppedDown)
                DroppedDown = true;
            if (!AutoComplete)
                return;
            string typed = Text.Substring(0, SelectionStart) + e.KeyChar;
            int index = FindString(typed);
            if (index < 0)
                return;
            m_completing = true;
            SelectedIndex = index;
            m_completing = false;
            SelectionStart = typed.Length;
            SelectionLength = Text.Length - typed.Length;
            e.Handled = true;
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            UpdateDropDownWidth();
        }
    }
}
