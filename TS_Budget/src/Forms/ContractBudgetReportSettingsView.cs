/*
 * A settings panel for a contract budget report, with a production lookup, option checkboxes and
 * drop-down tree filters. The constructor sets up the lookup and creates the trees, and the Load
 * handler fills the contract type tree, then loads the global PrintContractSettings and binds the
 * checkboxes and three trees to it. Callers give it productions through LoadProductions, read the
 * chosen filters through the properties, build a caption with GetFilterCaption and store the
 * choices with SaveSetings, which needs Load to have run first.
 */
using System;
using System.Collections.Generic;

using System.Windows.Forms;
using Jalbeno.Budget.Properties;
using Jalbeno.Core.Controls.Filter;
using Jalbeno.Core.Forms.FilterControls;
using Jalbeno.Core.Settings;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Budget;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Personal;
using Jalbeno.Framework.Annotations;
using Jalbeno.Framework.Extensions;

namespace Jalbeno.Budget.Forms
{
    public partial class ContractBudgetReportSettingsView : UserControl
    {
        /// <summary>
        /// Resolved in LoadSettingsSetBindings and stays null until the control has loaded.
        /// </summary>
        private ISettingsService m_settingService;
        /// <summary>
        /// One object shared by all checkbox and tree bindings, and written back as a whole by
        /// SaveSetings.
        /// </summary>
        private PrintContractSettings m_settings;
        private ctrlPersContractTypeTreeView m_persContractTypeTree;
        private ctrlCastContractStatusTreeView m_contractDateTree;
        private CostCenterTreeView m_costCenterTree;
        private ctrlRoleTypeTreeView m_roleTypeTree;
        private ContractValidationStateTree m_contractStateTree;

        public ContractBudgetReportSettingsView()
            : base()
        {
            InitializeComponent();
            // The lookup shows one Title column with no header, and the NullText hint appears
            // while nothing is selected.
            cboProduction.Properties.DisplayMember = "Title";
            cboProduction.Properties.Columns.Add(new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Title"));
            cboProduction.Properties.ShowHeader = false;
            cboProduction.Properties.NullText = Properties.Resources.PrintDispoContractsDialog_ProductionsHintText;
            InitializeDropDownTrees();
        }


        /// <summary>
        /// Each tree is created and attached to its drop-down here. Only the cost center and
        /// contract state trees are filled here; the contract type tree is filled in the Load
        /// handler.
        /// </summary>
        private void InitializeDropDownTrees()
        {
            m_persContractTypeTree = new ctrlPersContractTypeTreeView();
            ddtPersContractTypes.Tree = m_persContractTypeTree;

            m_contractDateTree = new ctrlCastContractStatusTreeView();
            ddtContractDateStatus.Tree = m_contractDateTree;

            m_roleTypeTree = new ctrlRoleTypeTreeView();
            ddtRoleTypes.Tree = m_roleTypeTree;

            // Kostenstellen
            m_costCenterTree = new CostCenterTreeView();
            // The cost center entries come from the basic data cache under
            // ts_BasicData.CostCenter.
            m_costCenterTree.FillTree(ts_evt.BasicCache.GetData_C<ts_DataCostCenter_C>(ts_BasicData.CostCenter));
            ddCostCenter.Tree = m_costCenterTree;

            m_contractStateTree = new ContractValidationStateTree();
            m_contractStateTree.FillTree();
            ddContractStatus.Tree = m_contractStateTree;
        }

        #region Properties

        public IEnumerable<ts_DataStueck> Productions
        {
            get
            {
                // Gives null when nothing is picked, otherwise a one-element array. Because of the
                // as cast, an edit value of another type gives an array that holds null.
                return cboProduction.EditValue == null ? null : new[] { cboProduction.EditValue as ts_DataStueck };
            }
        }

        /// <summary>
        /// Gets the settings für the reportSettings.
        /// </summary>
        public PrintContractSettings Settings
        {
            // Null until the Load handler has run LoadSettingsSetBindings.
            get { return m_settings; }
        }

        /// <summary>
        /// Vertragstypen
        /// </summary>
        public IEnumerable<ts_DataPersContractType> ContractTypes
        {
            get { return m_persContractTypeTree.ContractTypes; }
        }

        /// <summary>
        /// GetFilterCaption treats null here as no filter on contract state and leaves it out of
        /// the caption.
        /// </summary>
        [CanBeNull]
        public IEnumerable<ts_DataPersContractStatus> StatusTyps
        {
            get { return m_contractStateTree.State; }
        }

        [CanBeNull]
        public IList<ts_DataCostCenter> CostCenters
        {
            get { return m_costCenterTree.CostCenters; }
        }

        /// <summary>
        /// LeitungsTeam
        /// </summary>
        public IEnumerable<ts_DataRolleLeitung> RoleTypes
        {
            get { return m_roleTypeTree.LeadingRoles; }
        }

        /// <summary>
        /// Besetzungsstatus
        /// </summary>
        public IList<ts_DataPersContractDateStatus> CastContractDateStatus
        {
            get { return m_contractDateTree.CastContractStatus; }
        }

        /// <summary>
        /// BesetzungsStatus
        /// </summary>
        public IList<ts_DataCastStatus> CastStatus
        {
            get { return m_contractDateTree.CastStatus; }
        }
        #endregion 


        /// <summary>
        /// Starts with the selected production titles joined by ", ", or an empty string, then adds
        /// one caption line for each tree whose selection is not null. The order is role types,
        /// contract date, cost centers, contract types, contract state. For example, production "A"
        /// plus a cost center selection gives "A" with the cost center captions on an added line.
        /// </summary>
        public string GetFilterCaption()
        {
            var caption = Productions != null ? Productions.JoinToString(", ", productionn => productionn.Title) : string.Empty;
            if (m_roleTypeTree.LeadingRoles != null)
            {
                caption = caption.AddLine(m_roleTypeTree.ActiveNoteCaptions);
            }
            // The contract date tree holds two lists, and either one being set is enough to add
            // its captions.
            if (m_contractDateTree.CastContractStatus != null || m_contractDateTree.CastStatus != null)
            {
                caption = caption.AddLine(m_contractDateTree.ActiveNoteCaptions);
            }
            if (m_costCenterTree.CostCenters != null)
            {
                caption = caption.AddLine(m_costCenterTree.ActiveNoteCaptions);
            }
            if (m_persContractTypeTree.ContractTypes != null)
            {
                caption = caption.AddLine(m_persContractTypeTree.ActiveNoteCaptions);
            }
            if (m_contractStateTree.State != null)
            {
                caption = caption.AddLine(m_contractStateTree.ActiveNoteCaptions);
            }
            return caption;
        }

        private void LoadSettingsSetBindings()
        {
            m_settingService = Core.InversionOfControl.Dependency.Resolve<ISettingsService>();
            // If no global setting is stored, a new default object is used, so m_settings is never
            // null after this.
            m_settings = m_settingService.GetGlobalSetting<PrintContractSettings>() ?? new PrintContractSettings();

            // OnPropertyChanged writes each change to m_settings at once. Binding
            // chkCalculatedGuestFee also sets its Checked state from the stored value, so its
            // CheckedChanged handler can disable the filter drop-downs on load.
            chkWithAgency.DataBindings.Add("Checked", m_settings, "WithAgency", true, DataSourceUpdateMode.OnPropertyChanged);
            chkWithChages.DataBindings.Add("Checked", m_settings, "WithChages", true, DataSourceUpdateMode.OnPropertyChanged);
            chkWithAgencySalesTaxe.DataBindings.Add("Checked", m_settings, "WithAgencySalesTax", true, DataSourceUpdateMode.OnPropertyChanged);
            chkWithFeeSalesTaxe.DataBindings.Add("Checked", m_settings, "WithFeeSalesTax", true, DataSourceUpdateMode.OnPropertyChanged);
            chkWithSocialCost.DataBindings.Add("Checked", m_settings, "WithSocialCost", true, DataSourceUpdateMode.OnPropertyChanged);
            chkWithMonthlyFee.DataBindings.Add("Checked", m_settings, "WithMonthlyFee", true, DataSourceUpdateMode.OnPropertyChanged);
            chkUseDateMaturity.DataBindings.Add("Checked", m_settings, "UseDateMaturity", true, DataSourceUpdateMode.OnPropertyChanged);
            chkCalculatedGuestFee.DataBindings.Add("Checked", m_settings, "WithCalculatedGuestFee", true, DataSourceUpdateMode.OnPropertyChanged);

            // The trees keep their selection as node names in m_settings. The contract type tree
            // is filled before this in the Load handler.
            m_roleTypeTree.DataBindings.Add("ActiveNodeNames", m_settings, "RoleTypeNames", true, DataSourceUpdateMode.OnPropertyChanged);
            m_persContractTypeTree.DataBindings.Add("ActiveNodeNames", m_settings, "ContractTypeNames", true, DataSourceUpdateMode.OnPropertyChanged);
            m_contractDateTree.DataBindings.Add("ActiveNodeNames", m_settings, "CastContractStatusNames", true, DataSourceUpdateMode.OnPropertyChanged);
        }

        public void SaveSetings()
        {
            // Throws if called before Load, because m_settingService is still null then.
            m_settingService.SetGlobalSetting(m_settings);
        }

        /// <summary>
        /// Lädt Produktionen (Stücke).
        /// </summary>
        /// <param name="season">Die Spielzeit aus der Produktionen geladen werden sollen.</param>
        public void LoadProductions(ts_DataSpielzeit season)
        {
            // Each call replaces the data source with a new collection from the current
            // connection, filtered to the given season.
            cboProduction.Properties.DataSource = new ts_DataStueck_C(ts_evt.aktConnection, new ProductionFilter { Season = season });
        }

        private void ContractBudgetReportSettingsView_Load(object sender, EventArgs e)
        {
            // Agency sales tax can only be changed while the agency option is checked.
            chkWithAgencySalesTaxe.DataBindings.Add("Enabled", chkWithAgency, "Checked");

            // Shows the ensemble node and hides the no-contract node before the tree is filled
            // with the Personal module contract types.
            m_persContractTypeTree.NodeEnsembleVisible = true; 
            m_persContractTypeTree.NodeNoContractVisible = false;
            m_persContractTypeTree.FillContractTypes(ts_Module.Personal);

            LoadSettingsSetBindings();
        }

        private void chkCalculatedGuestFee_CheckedChanged(object sender, EventArgs e)
        {
            // A checked guest fee option disables the contract status, contract type and contract
            // date filters. Their selections are not cleared, so the properties still return them.
            ddContractStatus.Enabled = !chkCalculatedGuestFee.Checked;
            ddtPersContractTypes.Enabled = !chkCalculatedGuestFee.Checked;
            ddtContractDateStatus.Enabled = !chkCalculatedGuestFee.Checked;
        }

    }
}
