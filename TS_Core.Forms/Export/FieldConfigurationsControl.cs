/*
 * Binds a grid to a list of column settings so that edits and new rows go straight into that list.
 * The field column is a combo box whose items are the factory's fields sorted by display name.
 * Each item stores the field's ExportFieldId and shows its DisplayName. The other columns bind by
 * property name to the members of the settings.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Jalbeno.Core.Export;

namespace Jalbeno.Core.Forms.Export
{
    /// <summary>
    /// Edits the columns of a configurable export (<see cref="FieldConfiguration"/>): a grid row per
    /// column with its field (of the export's field factory), header, format, culture, length and
    /// alignment. The changes go into the edited list at once.
    /// </summary>
    public class FieldConfigurationsControl : UserControl
    {
        /// <summary>
        /// AutoGenerateColumns is off, so only the six columns added below appear, each bound
        /// through its DataPropertyName.
        /// </summary>
        private readonly DataGridView m_grid = new DataGridView { Name = "grdFields", Dock = DockStyle.Fill, AutoGenerateColumns = false };
        private readonly BindingSource m_binding = new BindingSource();
        private List<FieldConfiguration> m_configurations;

        public FieldConfigurationsControl(IExportFieldFactory fieldFactory)
        {
            // The field list is read once here; fields the factory offers later do not appear in
            // the combo.
            m_grid.Columns.Add(new DataGridViewComboBoxColumn
            {
                Name = "ExportFieldId", DataPropertyName = "ExportFieldId", HeaderText = "Field", Width = 200,
                DataSource = fieldFactory.AvailableFields.OrderBy(f => f.DisplayName).Select(f => new KeyValuePair<string, string>(f.ExportFieldId, f.DisplayName)).ToList(),
                ValueMember = "Key", DisplayMember = "Value"
            });
            m_grid.Columns.Add(new DataGridViewTextBoxColumn { Name = "Header", DataPropertyName = "Header", HeaderText = "Header" });
            m_grid.Columns.Add(new DataGridViewTextBoxColumn { Name = "Format", DataPropertyName = "Format", HeaderText = "Format" });
            m_grid.Columns.Add(new DataGridViewTextBoxColumn { Name = "CultureName", DataPropertyName = "CultureName", HeaderText = "Culture" });
            m_grid.Columns.Add(new DataGridViewTextBoxColumn { Name = "Length", DataPropertyName = "Length", HeaderText = "Length", Width = 50 });
            m_grid.Columns.Add(new DataGridViewCheckBoxColumn { Name = "AlignRight", DataPropertyName = "AlignRight", HeaderText = "Right", Width = 40 });
            m_grid.DataSource = m_binding;
            Controls.Add(m_grid);
        }

        /// <summary>The columns the control edits.</summary>
        public List<FieldConfiguration> FieldConfigurations
        {
            get { return m_configurations; }
            set
            {
                m_configurations = value;
                // BindingList wraps the given list rather than copying it, so grid edits and rows
                // added through the grid's new row (AllowNew) change FieldConfigurations directly.
                // A null value empties the grid.
                m_binding.DataSource = value == null ? null : new System.ComponentModel.BindingList<FieldConfiguration>(value) { AllowNew = true };
            }
        }
    }
}
