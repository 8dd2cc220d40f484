/*
 * A settings panel that edits one RapportCostUnitWorkingTime object through a single
 * BindingSource: the row and column lookups write RowType and ColType, and the cost unit lookup
 * writes CostUnit. The constructor builds the editors and then wires them to the binding, and the
 * Data setter swaps which object sits in that binding. The row and column choices are limited by
 * the current user's group permissions, and both lookups share that same list.
 */
using System.ComponentModel;
using System.Linq;
using Jalbeno.DataClasses;
using System.Windows.Forms;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Perso;
using Jalbeno.DataClasses.Security;
using Jalbeno.Framework.Tools;
using Jalbeno.Perso.Print;
using EditorButtonTools = Jalbeno.Core.Forms.EditorButtonTools;

namespace Jalbeno.Report
{
    /// <summary>
    /// Controll zur Einstellung der spezifischen Parameter des Arbeitszeitberichts nach Kostenstelle
    /// </summary>
    public partial class ctrlCostUnitWorkingTimReportSettings : UserControl
    {
        private RapportCostUnitWorkingTime m_report;
        private BindingSource m_binding;

        public ctrlCostUnitWorkingTimReportSettings()
        {
            InitializeComponent();
            // This must run after InitializeComponent, because it configures cboRow, cboCol and
            // cboCostUnit, which only exist once the designer code has created them.
            InitializeBinding();
        }

        /// <summary>
        /// Das RapportCostUnitWorkingTime Objekt, mit dem die Parameter gefüllt werden sollen.
        /// </summary>
        public RapportCostUnitWorkingTime Data
        {
            get
            {
                return m_report;
            }
            set
            {
                // Assigning the same object again returns early, so the binding is not cleared and
                // refilled for no change.
                if (m_report == value) return;

                // Clearing first keeps at most one item in the binding source, so the editors
                // always show the current object; a null value leaves the binding empty.
                if (m_report != null) m_binding.Clear();

                m_report = value;

                // The added object becomes the binding's current item, and the three editors show
                // and write back its RowType, ColType and CostUnit.
                if (m_report != null) m_binding.Add(m_report);
            }
        }

        /// <summary>
        /// Initialisiere die darzustellenden Einstellungen
        /// </summary>
        private void InitializeBinding()
        {
            // Binde Klasse an Formulareinstellungen:
            m_binding = new BindingSource { DataSource = typeof(RapportCostUnitWorkingTime) };

            // Zeile
            cboRow.Properties.Columns.Add(new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Value"));
            cboRow.Properties.DisplayMember = "Value";
            // The list shows each entry's Value but stores its Key, so RowType receives the Key of
            // the chosen entry.
            cboRow.Properties.ValueMember = "Key";
            cboRow.Properties.ShowHeader = false;

            var allElements = ts_Tools.EnumToList<RowsCols>();

            // Wenn man keinen Lohnarten einsehen darf, dann darf man die nicht rein setzen
            if (!ts_evt.Security.User.UserGroups.Any(n=>n.Berechtigungsbereich == ts_DataUserGruppe.ts_Berechtigungsbereich.Lohnarten && ((DienstplanArtenPermission)n.OptionsFlag).IsFlaggedWith(DienstplanArtenPermission.UserGroupEinsehen)))
            {
                // This runs when no user group has area Lohnarten together with the
                // UserGroupEinsehen flag; in that case Person and Bonus are removed from the
                // choices.
                allElements = allElements.Where(n => n.Key != RowsCols.Person && n.Key != RowsCols.Bonus).ToList();
            }

            cboRow.Properties.DataSource = allElements;

            // OnPropertyChanged writes to the report object as soon as EditValue changes, rather
            // than when the editor is validated.
            cboRow.DataBindings.Add("EditValue", m_binding, "RowType", true, DataSourceUpdateMode.OnPropertyChanged);

            // Spalte
            cboCol.Properties.Columns.Add(new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Value"));
            cboCol.Properties.DisplayMember = "Value";
            cboCol.Properties.ValueMember = "Key";
            cboCol.Properties.ShowHeader = false;
            // The filtered list is reused here, so the permission restriction applies to columns
            // as well as rows.
            cboCol.Properties.DataSource = allElements;
            cboCol.DataBindings.Add("EditValue", m_binding, "ColType", true, DataSourceUpdateMode.OnPropertyChanged);
          
            // Kostenstelle
            cboCostUnit.Properties.Columns.Add(new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Number"));
            cboCostUnit.Properties.Columns.Add(new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Description"));
            cboCostUnit.Properties.DisplayMember = "Description";
            // No ValueMember is set, so the selected cost unit item itself is the value passed to
            // CostUnit, and NullText is shown while nothing is chosen.
            cboCostUnit.Properties.NullText = Core.Forms.Properties.Resources.ctrlCostUnitWorkingTimReportSettings_CostUnit_NullText;
            cboCostUnit.Properties.ShowHeader = false;
            // The cost unit list is loaded once, when the control is built, and is not reloaded
            // when Data changes.
            cboCostUnit.Properties.DataSource = new ts_DataCostUnit_C(ts_evt.aktConnection, false);
            cboCostUnit.DataBindings.Add("EditValue", m_binding, "CostUnit", true, DataSourceUpdateMode.OnPropertyChanged);
            EditorButtonTools.MakeNullableFilter(cboCostUnit);
        }
    }
}
