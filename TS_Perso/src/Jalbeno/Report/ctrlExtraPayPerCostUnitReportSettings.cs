/*
 * A settings panel that edits one RapportExtraPayPerCostUnit object through a BindingSource, with
 * row and column lookups bound to its RowType and ColType. The constructor creates the editors and
 * then binds them, and the Data setter replaces the single bound object. Both lookups offer every
 * RowsCols entry, with no permission filter.
 */
using System.Windows.Forms;
using Jalbeno.DataClasses;
using Jalbeno.Framework.Tools;
using Jalbeno.Perso.Print;

namespace Jalbeno.Report
{
    public partial class ctrlExtraPayPerCostUnitReportSettings : UserControl
    {
        private RapportExtraPayPerCostUnit m_report;
        private BindingSource m_binding;

        public ctrlExtraPayPerCostUnitReportSettings()
        {
            InitializeComponent();
            // This runs after InitializeComponent because it configures editors created there.
            InitializeBinding();
        }

        /// <summary>
        /// Das RapportExtraPayPerCostUnit Objekt, mit dem die Parameter gefüllt werden sollen.
        /// </summary>
        public RapportExtraPayPerCostUnit Data
        {
            get
            {
                return m_report;
            }
            set
            {
                // Reassigning the same object is a no-op, so the current binding is left as it is.
                if (m_report == value) return;

                // The old object is removed before the new one is added, so the binding holds at
                // most one item; null leaves it empty.
                if (m_report != null) m_binding.Clear();

                m_report = value;

                if (m_report != null) m_binding.Add(m_report);
            }
        }

        /// <summary>
        /// Initialisiere die darzustellenden Einstellungen
        /// </summary>
        private void InitializeBinding()
        {
            // Binde Klasse an Formulareinstellungen:
            m_binding = new BindingSource { DataSource = typeof(RapportExtraPayPerCostUnit) };

            // Zeile
            cboRow.Properties.Columns.Add(new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Value"));
            cboRow.Properties.DisplayMember = "Value";
            // The entry's Value is displayed and its Key is what RowType receives.
            cboRow.Properties.ValueMember = "Key";
            cboRow.Properties.ShowHeader = false;
            cboRow.Properties.DataSource = ts_Tools.EnumToList<RowsCols>();
            // Changes reach the report object immediately on each EditValue change.
            cboRow.DataBindings.Add("EditValue", m_binding, "RowType", true, DataSourceUpdateMode.OnPropertyChanged);

            // Spalte
            cboCol.Properties.Columns.Add(new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Value"));
            cboCol.Properties.DisplayMember = "Value";
            cboCol.Properties.ValueMember = "Key";
            cboCol.Properties.ShowHeader = false;
            // Each lookup gets its own list from EnumToList, not a shared instance.
            cboCol.Properties.DataSource = ts_Tools.EnumToList<RowsCols>();
            cboCol.DataBindings.Add("EditValue", m_binding, "ColType", true, DataSourceUpdateMode.OnPropertyChanged);
        }
    }
}
