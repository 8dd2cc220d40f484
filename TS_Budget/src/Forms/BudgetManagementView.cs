/*
 * Filters budgets by period, cost center, cost type, cost unit, budget type and active state, and
 * shows the matching budgets in the budget list page. It can also show the orders and contracts
 * behind the selected budget rows. The constructor fills the filter editors from the basic cache,
 * checks each period that contains today, adds a toggle button to the page header and loads once.
 * LoadData runs again from the OK button and after the filters are cleared. The cost unit list is
 * built when its editor is entered and is dropped whenever the period selection changes. On
 * closing, the budget page is saved and any failure is shown as a warning.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using Jalbeno.Core;
using Jalbeno.Core.Forms;
using Jalbeno.Core.Forms.Regions;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Budget;
using Jalbeno.DataClasses.CostManagement;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Personal;
using Jalbeno.Dispo.Budget;
using Jalbeno.Framework.Forms.Extensions;
using Jalbeno.Framework.Tools;
using Jalbeno.Kontakt.Vertraege;
using Jalbeno.Order;

namespace Jalbeno.Budget.Forms
{
    public partial class BudgetManagementView : ViewBase
    {
        /// <summary>
        /// Checkable header button that expands or collapses the lower order and contract area.
        /// </summary>
        private readonly ToolStripButton m_chkShowOrders;
        private readonly IMessageService m_messageService;

        public BudgetManagementView( IMessageService messageService )
        {
            InitializeComponent();
            if (DesignUtilities.InDesignMode)
            return;

            // The detail area starts hidden, matching the unchecked toggle, so SetOrderDetails
            // does nothing until the user turns it on.
            spBudgetListOrderList.Panel2Collapsed = true;
            m_messageService = messageService;
            cboBudgetPeriod.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
            // Every period whose range contains today is pre-checked, so the LoadData call at the
            // end of the constructor has a selection to load. If today lies in no period, nothing
            // loads until one is checked.
            cboBudgetPeriod.Properties.Items.AddRange(ts_evt.BasicCache.GetData_C<ts_DataBudgetPeriod_C>(ts_BasicData.Budgetperioden).Select( n => new CheckedListBoxItem(n, n.Name, ( n.Period.ContainsDate(DateTime.Today) ? CheckState.Checked : CheckState.Unchecked ))).ToArray());
            cboCostCenter.SetData("Description", ts_evt.BasicCache.GetData_C<ts_DataCostCenter_C>(ts_BasicData.Kostenstellen));
            cboCostCenter.Properties.Columns.Add(new LookUpColumnInfo("Number"));
            cboCostCenter.MakeNullableFilter();
            cboCostType.SetData("Name", ts_evt.BasicCache.GetData_C<ts_DataCostTypes_C>(ts_BasicData.Kostenarten));
            cboCostType.MakeNullableFilter();
            cboCostUnit.Properties.Columns.Add(new LookUpColumnInfo("Description"));
            cboCostUnit.Properties.Columns.Add(new LookUpColumnInfo("Number"));
            cboCostUnit.Properties.ShowHeader = false;
            cboCostUnit.Properties.DisplayMember = "Description";
            cboCostUnit.MakeNullableFilter();
            cboBudgetType.SetEnum<BudgetType>(); 
            m_chkShowOrders = new ToolStripButton(ImageResources.Add)
                                  {
                                      CheckOnClick = true,
                                      Image = ImageResources.Order,
                                      DisplayStyle = ToolStripItemDisplayStyle.Image
                                  };
            m_chkShowOrders.CheckedChanged += ChkShowOrdersOnCheckedChanged;
            budgetPage1.HeaderStrip.Items.Add(m_chkShowOrders);
            LoadData();
        }

        private void ChkShowOrdersOnCheckedChanged( object sender, EventArgs eventArgs )
        {
            // The panel state is set before SetOrderDetails because that method skips all work
            // while the panel is collapsed. Checking the toggle therefore loads details for the
            // current row at once.
            spBudgetListOrderList.Panel2Collapsed = !m_chkShowOrders.Checked;
            SetOrderDetails();
        }

        private IList<ts_DataBudgetPeriod> GetCheckedPeriods()
        {
            // Reads the check state of each item, not EditValue, and casts each value back to the
            // period object stored in the constructor.
            return cboBudgetPeriod.Properties.Items.OfType<CheckedListBoxItem>().Where(i => i.CheckState == CheckState.Checked)
                .Select(i => ((ts_DataBudgetPeriod)i.Value)).ToList();
        }

        private void btnOk_Click( object sender, EventArgs e )
        {
            LoadData();
        }

        private void LoadData()
        {
            IList<ts_DataCostCenter> regelungsKreise = null;
            // A chosen cost center widens to itself and its child centers. With none chosen,
            // CostCenters stays null.
            if ( cboCostCenter.EditValue != null )
                regelungsKreise = ((ts_DataCostCenter)cboCostCenter.EditValue).ChildAndSelfCostCenter;
            var periods = GetCheckedPeriods();
            // With no period checked the method returns early, and the page keeps the budget list
            // it already had.
            if (periods.Count == 0)
                return;

            // The first checked period in item order becomes the page's default period.
            budgetPage1.DefaultBudgetPeriod = periods.First();
            // Empty cost type and cost unit editors pass null into the filter.
            ts_DataBudget_C daten =
                new ts_DataBudget_C(ts_evt.aktConnection, new BudgetFilter(periods)
                                                              {
                                                                  CostCenters = regelungsKreise,
                                                                  OnlyActive = !chkWithInactive.Checked,
                                                                  BudgetTypeFilter = (BudgetType)cboBudgetType.EditValue,
                                                                  CostType = (ts_DataCostTypes)cboCostType.EditValue,
                                                                  CostUnit = (ts_DataCostUnit)cboCostUnit.EditValue
                                                              });

            daten.LoadCostunits(true);

            budgetPage1.BudgetList = daten;
        }

        private void cboCostUnit_Enter( object sender, EventArgs e )
        {
            // A null DataSource means the list was never built, or the period selection changed
            // since it was last built.
            if (cboCostUnit.Properties.DataSource == null)
            {
                var periode = GetCheckedPeriods();
                if (periode.Count == 0)
                    return;

                // The checked periods are merged into one span from the earliest start to the
                // latest end. For example, Jan–Jun and Jul–Dec give Jan–Dec, and a cost unit is
                // listed if its bookable period overlaps that span.
                var period = new Zeitraum( periode.Min( n => n.Period.Start ), periode.Max( n => n.Period.End ) );
                cboCostUnit.Properties.DataSource =
                    ts_evt.BasicCache.GetData_C<ts_DataCostUnit_C>(ts_BasicData.Kostentraeger).Where(
                        n => n.BookablePeriod.OverlapsWith( period )).ToList();
            }
        }

        private void lblClearFilter_LinkClicked( object sender, LinkLabelLinkClickedEventArgs e )
        {
            cboCostUnit.EditValue = null;
            cboCostCenter.EditValue = null;
            cboCostType.EditValue = null;
            // Budget type resets to Nicht_verknüpft instead of null, and unchecking the box
            // restores the active-only filter.
            cboBudgetType.EditValue = BudgetType.Nicht_verknüpft;
            chkWithInactive.Checked = false;
            LoadData();
        }

        private void cboBudgetPeriod_EditValueChanged( object sender, EventArgs e )
        {
            // Clearing the list forces cboCostUnit_Enter to rebuild it for the new periods. The
            // selected cost unit value itself is left as it is.
            cboCostUnit.Properties.DataSource = null;
        }

        private void BudgetManagementView_ViewClosing( object sender, CancelEventArgs e )
        {
            string fehler;

            // A failed save only shows the message; the close is not cancelled.
            if ( !budgetPage1.Save(out fehler) )
                m_messageService.ShowWarning( fehler );
        }

        private void budgetPage1_SelectedBudgetRowChanged( object sender, EventArgs e )
        {
            SetOrderDetails();
        }

        private void SetOrderDetails()
        {
            // Nothing happens while the detail panel is hidden or no row is current.
            // CurrentBudgetPosition holds every selected position.
            if (!spBudgetListOrderList.Panel2Collapsed && budgetPage1.CurrentBudgetPosition != null)
            {
                var budgetPositions = budgetPage1.CurrentBudgetPosition;
                var showOrderDetails = false;
                var showContractDetails = false;

                // If any selected position has a DispoActivities cost type, the orders of all
                // selected positions are loaded together.
                if (budgetPositions.Any(n => n.CostType.CostTypeCategory == ts_DataCostTypes.CostTypeCategories.DispoActivities))
                {
                    orderListPage1.LoadData(budgetPositions.SelectMany( n => n.OrderList ).ToList());
                    showOrderDetails = true;
                }
                if (budgetPositions.Any(n => n.CostType.CostTypeCategory == ts_DataCostTypes.CostTypeCategories.Manpower))
                {
                    // Contracts from all selected positions are merged, then sorted by the
                    // person's Suchname and then by Von.
                    IList<IContractInformation> contracts =
                        budgetPositions.SelectMany(n => n.ContractList).Cast<IContractInformation>().OrderBy(
                            n => n.Person.Suchname).ThenBy(n => n.Von).ToList();

                    ctrlVertragsListe1.Vertraege = contracts;
                    ctrlVertragsListe1.ShowPrint = true;
                    ctrlVertragsListe1.LoadData();
                    showContractDetails = true;
                }

                // If neither category matched, PanelVisibility keeps its earlier value.
                if (showOrderDetails && showContractDetails)
                {
                    splitContainerControl1.PanelVisibility = SplitPanelVisibility.Both;
                }
                else if (showOrderDetails)
                {
                    splitContainerControl1.PanelVisibility = SplitPanelVisibility.Panel1;
                }
                else if (showContractDetails)
                {
                    splitContainerControl1.PanelVisibility = SplitPanelVisibility.Panel2;
                }
            }
        }
    }
}
