/*
 * Edits a PerformanceCostsIncomeRapportSettings object through data-bound editors and adds filter
 * data to it when it is read back. The constructor fills the two enum lookups, binds each editor
 * to a settings property and builds the cost-center tree for the drop-down. Assigning Settings
 * puts the object into the binding source and refreshes which checkboxes are enabled. Reading
 * Settings copies the activity filter, the cost centers and a header into that same object, so the
 * setter must run first because the field starts null.
 */
using System;
using System.Windows.Forms;
using Jalbeno.Core.Forms.FilterControls;
using Jalbeno.DataClasses;
using Jalbeno.Framework;
using Jalbeno.Framework.Extensions;
using Jalbeno.Framework.Forms.Extensions;

namespace Jalbeno.Budget.Forms
{
    public partial class PerformanceCostsIncomeRapportSettingControl : UserControl
    {
        private PerformanceCostsIncomeRapportSettings m_settings;

        /// <summary>
        /// The drop-down and the Settings getter both use this tree; the getter reads the chosen
        /// cost centers and note captions from it.
        /// </summary>
        readonly CostCenterTreeView m_costCenterTree;

        public PerformanceCostsIncomeRapportSettingControl()
        {
            InitializeComponent();

            // In the designer only the layout is built, and enum filling, bindings and tree
            // loading are skipped.
            if (Core.DesignUtilities.InDesignMode)
            {
                return;
            }

            activityFilterControl1.VisibleFilter =
                Dispo.Forms.Activities.ActivityFilterControl.VisibleActivityFilter.Season |
                Dispo.Forms.Activities.ActivityFilterControl.VisibleActivityFilter.Production;

            cboReportType.SetEnum<PerformanceCostsIncomeRapport.ReportType>();
            cboBudgetGroupBy.SetEnum<BudgetGroupBy>();
            cboBudgetGroupBy.EditValueChanged += cboBudgetGroupBy_EditValueChanged;

            //Bindings
            bindingSource.DataSource = typeof(PerformanceCostsIncomeRapportSettings);
            // The binding source was given the settings type rather than an instance, so these
            // bindings can be created now; the Settings setter supplies the instance later.
            cboReportType.DataBindings.Add("EditValue", bindingSource, "RenderReportType");
            chkOnlySum.DataBindings.Add("Checked", bindingSource, "OnlySum");
            chkInclVAt.DataBindings.Add("Checked", bindingSource, "InclVAt");
            chkWithGuestNn.DataBindings.Add("Checked", bindingSource, "WithGuestNn");
            chkWithProductionLumpSums.DataBindings.Add("Checked", bindingSource, "WithProductionLumpSums");
            chkShowBudget.DataBindings.Add("Checked", bindingSource, "ShowBudget");
            cboBudgetGroupBy.DataBindings.Add("EditValue", bindingSource, "BudgetGroupBy");

            //Kostenbereiche
            m_costCenterTree = new CostCenterTreeView();
            m_costCenterTree.FillTree(ts_Module.Dispo);
            m_costCenterTree.AddMiscNote();
            ddtCostCenter.Tree = m_costCenterTree;
        }

        private void cboBudgetGroupBy_EditValueChanged(object sender, EventArgs e)
        {
            SetGuiRules();
        }

        private void SetGuiRules()
        {
            // The two production groupings enable the lump-sum and show-budget checkboxes, and any
            // other grouping disables both.
            var selectedProductionValues = ((BudgetGroupBy)cboBudgetGroupBy.EditValue).EqualsAny(BudgetGroupBy.ProductionSortByTitel,
                       BudgetGroupBy.ProductionSortByFirstPerformance);
            chkWithProductionLumpSums.Enabled = selectedProductionValues;
            chkShowBudget.Enabled = selectedProductionValues;
        }

        [System.ComponentModel.Browsable(false)]
        public PerformanceCostsIncomeRapportSettings Settings
        {
            get { 
                m_settings.Filter = activityFilterControl1.ActivityFilter;
                m_settings.CostCenters = m_costCenterTree.CostCenters;
                // The header is the activity filter caption followed by the captions of the active
                // cost-center notes.
                m_settings.Header = activityFilterControl1.CaptionString().AddLine(m_costCenterTree.ActiveNoteCaptions);
                m_settings.PositionsWithoutCostCenters = m_costCenterTree.WithoutCostCenter;
                return m_settings; 
            }
            set
            {
                m_settings = value; 
                // Clearing first keeps a single item in the binding source, so the editors always
                // show the object that was just assigned.
                bindingSource.Clear(); 
                bindingSource.Add(m_settings);
                SetGuiRules();
            }
        }
    }
}
