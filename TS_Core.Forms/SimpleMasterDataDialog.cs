using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Global;

namespace Jalbeno.Core.Forms
{
    /// <summary>The kind of master data a <see cref="SimpleMasterDataDialog"/> edits: its collection class, module and filter.</summary>
    public class DataTypeNodeInfo
    {
        public ts_Module ModuleFilter { get; set; }

        /// <summary>The collection class of the rows (built with the connection).</summary>
        public Type DataType { get; set; }

        public string SqlDataFilter { get; set; }
    }

    /// <summary>The rows of master data that belong to one master row: the property that holds its key, and the key.</summary>
    public class DataFilter
    {
        public string ColumnName { get; set; }

        public string PropertyName { get; set; }

        public int ID { get; set; }

        public Type DetailType { get; set; }

        public Type MasterType { get; set; }
    }

    /// <summary>
    /// Edits master data rows in a grid of their properties: the rows of the collection DataType.DataType whose
    /// property DataFilter.PropertyName holds DataFilter.ID; each changed row is saved (its Save) on OK.
    /// </summary>
    public class SimpleMasterDataDialog : Form
    {
        private readonly DataGridView m_grid = new DataGridView { Dock = DockStyle.Fill, AutoGenerateColumns = true, AllowUserToAddRows = false };
        private IList m_rows;

        public SimpleMasterDataDialog()
        {
            ClientSize = new Size(640, 400);
            StartPosition = FormStartPosition.CenterParent;
            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK };
            var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 34 };
            buttons.Controls.AddRange(new Control[] { cancel, ok });
            Controls.Add(m_grid);
            Controls.Add(buttons);
            AcceptButton = ok;
            CancelButton = cancel;
            HiddenColumns = new string[0];
            ok.Click += (s, e) => SaveRows();
        }

        public DataTypeNodeInfo DataType { get; set; }

        public DataFilter DataFilter { get; set; }

        /// <summary>The properties not shown.</summary>
        public string[] HiddenColumns { get; set; }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            IEnumerable rows = (IEnumerable)Activator.CreateInstance(DataType.DataType, ts_evt.aktConnection);
            m_rows = rows.Cast<object>().Where(Matches).ToList();
            m_grid.DataSource = new BindingSource { DataSource = m_rows };
            foreach (DataGridViewColumn column in m_grid.Columns)
            {
                PropertyInfo property = DataFilter == null || DataFilter.DetailType == null ? null : DataFilter.DetailType.GetProperty(column.DataPropertyName);
                column.Visible = !HiddenColumns.Contains(column.DataPropertyName) && (DataFilter == null || column.DataPropertyName != DataFilter.PropertyName);
                column.ReadOnly = property == null || !property.CanWrite || property.GetSetMethod() == null;
            }
        }

        private bool Matches(object row)
        {
            if (DataFilter == null || string.IsNullOrEmpty(DataFilter.PropertyName))
                return true;
            PropertyDescriptor property = TypeDescriptor.GetProperties(row).Find(DataFilter.PropertyName, true);
            return property != null && Equals(Convert.ToInt32(property.GetValue(row) ?? 0), DataFilter.ID);
        }

        private void SaveRows()
        {
            m_grid.EndEdit();
            foreach (object row in m_rows)
            {
                MethodInfo save = row.GetType().GetMethod("Save", Type.EmptyTypes);
                PropertyInfo dirty = row.GetType().GetProperty("IsDirty");
                if (save != null && (dirty == null || (bool)dirty.GetValue(row, null)))
                    save.Invoke(row, null);
            }
        }
    }
}
