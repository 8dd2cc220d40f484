/*
 * Modal dialog that collects the budgeting data for an order: budget period, cost center, cost
 * type, optional cost unit, budget item, supplier and one concrete budget position. The form is
 * its own data object: a BindingSource holding the form ties each editor to one of its public
 * properties. Each editor's change handler reloads the lists that depend on it, in the chain cost
 * unit, then cost types, then budget items, then budgets. Budgets are queried only once period,
 * cost center, cost type and budget item are all chosen, and the first result is preselected. The
 * constructor fills every list and default before the form is added to the binding source, and the
 * Shown handler does the first budget-item and budget load. OK checks the required values one at a
 * time, and the Validating handler checks cost center and cost type again when the result is OK.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Linq.Expressions;
using System.Text;
using System.Windows.Forms;
using Jalbeno.Core;
using Jalbeno.Core.Forms;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Budget;
using Jalbeno.DataClasses.CostManagement;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Personal;
using Jalbeno.DataClasses.Security;
using Jalbeno.Dispo.Budget;
using Jalbeno.Framework.Extensions;
using Jalbeno.Framework.Forms;
using Jalbeno.Framework.Forms.Extensions;
using Jalbeno.Order.Forms.Editors;
using Jalbeno.Order.Forms.Properties;
using ts_evt = Jalbeno.DataClasses.Global.ts_evt;
using System.ComponentModel.DataAnnotations;

namespace Jalbeno.Order.Forms
{
    /// <summary>
    /// Its public properties are the binding targets for the editors. The load methods read the
    /// editors' EditValue directly, so they see a selection even before the binding has written it
    /// back.
    /// </summary>
    public class OrderBudgetDialog : Form
    {
        /// <summary>
        /// Kostenstelle (angewählt).
        /// </summary>
        private ts_DataCostCenter m_costCenter;
        /// <summary>
        /// Kosteneinheit (angewählt).
        /// </summary>
        private ts_DataCostUnit m_costUnit;
        /// <summary>
        /// Kostenart (angewählt).
        /// </summary>
        private ts_DataCostTypes m_costType;
        /// <summary>
        /// Budgetkonto (angewählt).
        /// </summary>
        private ts_DataBudgetItem m_budgetItem;
        /// <summary>
        /// Budget (angewählt).
        /// </summary>
        private BudgetPositionModel m_budgetModel;

        /// <summary>
        /// Set once in the constructor. It limits the cost units to those bookable on this date and
        /// chooses the default budget period.
        /// </summary>
        private readonly DateTime m_orderDate;
        /// <summary>
        /// Set in the constructor to the period that contains the order date. It stays null when no
        /// period covers that date.
        /// </summary>
        private ts_DataBudgetPeriod m_budgetPeriod;
        /// <summary>
        /// Bound to supplierLookupEdit. OK refuses while it is null.
        /// </summary>
        private ts_DataPersonal m_supplier;

        /// <summary>
        /// Owns bs and errorProviderEx, which are created with it in InitializeComponent, and is
        /// disposed in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel pnlHeader;
        private System.Windows.Forms.PictureBox pbIcon;
        private System.Windows.Forms.Label lblDescription;
        private System.Windows.Forms.Label lblCaption;
        private System.Windows.Forms.LabelWithDivider lblHeadDivider;
        private System.Windows.Forms.Panel pnlFooter;
        private System.Windows.Forms.LabelWithDivider lblFootDivider;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Label lblCostCenter;
        private System.Windows.Forms.Label lblCostUnit;
        private DevExpress.XtraEditors.LookUpEdit cboCostUnit;
        private DevExpress.XtraEditors.LookUpEdit cboCostCenter;
        private System.Windows.Forms.Label lblBudgetItem;
        private System.Windows.Forms.Label lblCostType;
        private DevExpress.XtraEditors.LookUpEdit cboBudgetItem;
        private DevExpress.XtraEditors.LookUpEdit cboCostType;
        private DevExpress.XtraEditors.LookUpEdit cboBudget;
        private System.Windows.Forms.Label lblBudget;
        /// <summary>
        /// After the constructor it holds the form itself as its only item, and every editor
        /// binding goes through it.
        /// </summary>
        private System.Windows.Forms.BindingSource bs;
        /// <summary>
        /// Wired to btnCancel_Click in InitializeComponent.
        /// </summary>
        private System.Windows.Forms.Button btnCancele;
        /// <summary>
        /// Shows the validation error next to the editor concerned. Most selection changes clear
        /// it.
        /// </summary>
        private Jalbeno.Framework.Forms.ErrorProviderEx errorProviderEx;
        /// <summary>
        /// Shows how many budgets the last query returned. It is hidden when there are none or when
        /// required selections are missing.
        /// </summary>
        private System.Windows.Forms.Label lblBudgetCount;
        private System.Windows.Forms.Label lblBudgetPeriod;
        private DevExpress.XtraEditors.LookUpEdit cboBudgetPeriod;
        private System.Windows.Forms.Label lblSupplier;
        private Jalbeno.Order.Forms.Editors.SupplierLookupEdit supplierLookupEdit;

        /// <summary>
        /// orderType is used only for the caption. orderDate drives the cost-unit list and the
        /// default budget period.
        /// </summary>
        public OrderBudgetDialog(DateTime orderDate, OrderType orderType)
        {
            // Must run before the design-mode check, because every control used below is created
            // here.
            InitializeComponent();

            //Wenn im Dialogdesignmode,
            if (DesignUtilities.InDesignMode)
            {
                //abbrechen
                return;
            }

            m_orderDate = orderDate;
            lblCaption.Text = string.Format(Resources.OrderBudgetDialog_CaptionWithOrderTypeFormat, orderType.ConvertToString());
            // The source is typed first so the bindings below can resolve property names; the form
            // itself is added only at the end, after all defaults are set.
            bs.DataSource = typeof(OrderBudgetDialog);

            // The true argument enables formatting on this binding.
            cboCostUnit.DataBindings.Add("EditValue", bs, "CostUnit", true).ParseDBNullAsNull();
            Binding bindCC = cboCostCenter.DataBindings.Add("EditValue", bs, "CostCenter").ParseDBNullAsNull();
            // Writes the selection back on every change instead of on validation, so CostCenter is
            // current as soon as an entry is picked.
            bindCC.DataSourceUpdateMode = DataSourceUpdateMode.OnPropertyChanged;
            cboCostType.DataBindings.Add("EditValue", bs, "CostType").ParseDBNullAsNull();
            cboBudgetItem.DataBindings.Add("EditValue", bs, "BudgetItem", true).ParseDBNullAsNull();
            cboBudget.DataBindings.Add("EditValue", bs, "BudgetModel").ParseDBNullAsNull();
            // The lambdas name the editor property and the data property in compiled code rather
            // than in strings.
            cboBudgetPeriod.Bind(cbo => cbo.EditValue, bs, (OrderBudgetDialog data) => data.BudgetPeriod).ParseDBNullAsNull();

            Binding b = supplierLookupEdit.Bind(cbo => cbo.Supplier, bs, (OrderBudgetDialog data) => data.Supplier).ParseDBNullAsNull();
            // Formatting is switched on after the binding is created, because this binding is made
            // through the expression helper and not through Add.
            b.FormattingEnabled = true;

            // Groups in which the current user has write rights for ordering; only cost centers
            // owned by one of these groups are offered.
            var cbos = from ug in ts_evt.Security.User.UserGroups
                       where ug.HasWriteRight && ug.Berechtigungsbereich == ts_DataUserGruppe.ts_Berechtigungsbereich.Bestellwesen
                       select ug.Gruppe;
            // A cost center is kept if any of its owner groups is among the user's groups. A
            // center with no owner groups never passes the Intersect test and is never offered.
            List<ts_DataCostCenter> cbost = ts_evt.BasicCache.GetData_C<ts_DataCostCenter_C>(ts_BasicData.Kostenstelle)
                .Where(cc => cc.OwnerGroups.Intersect(cbos).Any()).ToList();
            cboCostCenter.SetData("Description", cbost);
            // Adds a Number column to the cost-center drop-down.
            cboCostCenter.Properties.Columns.Add(new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Number"));
            // With exactly one allowed cost center it is selected for the user; with none the list
            // stays empty and OK is refused.
            if (cbost.Count == 1)
            {
                cboCostCenter.SelectFirstItem();
            }

            cboCostType.SetData("Name");
            // First cost-type list, built from whatever the cost-unit editor holds now. With no
            // unit, types that explicitly require one are left out.
            LoadCostTypeDataSource();

            cboBudget.Properties.Columns.Add(new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Compta"));
            // Two decimals with group separators. For example 1234.5 shows as 1,234.50 in an
            // English culture.
            cboBudget.Properties.Columns.Add(new DevExpress.XtraEditors.Controls.LookUpColumnInfo("AvailableBudget") { FormatString = "N2", FormatType = DevExpress.Utils.FormatType.Numeric, });
            // The closed editor shows the model's DescriptionAvailable text, while the drop-down
            // shows the Compta and AvailableBudget columns.
            cboBudget.Properties.DisplayMember = "DescriptionAvailable";

            cboCostUnit.Properties.Columns.Add(new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Description"));
            cboCostUnit.Properties.Columns.Add(new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Number"));
            cboCostUnit.Properties.ShowHeader = false;
            cboCostUnit.Properties.DisplayMember = "Description";
            // Cost unit is the only editor made nullable here, which matches its optional role in
            // the OK check.
            cboCostUnit.MakeNullableEditor();

            cboBudgetItem.Properties.Columns.Add(new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Description"));
            cboBudgetItem.Properties.Columns.Add(new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Number"));
            cboBudgetItem.Properties.ShowHeader = false;
            cboBudgetItem.Properties.DisplayMember = "Description";

            // Only cost units whose bookable period contains the order date are offered.
            cboCostUnit.Properties.DataSource =
                ts_evt.BasicCache.GetData_C<ts_DataCostUnit_C>(ts_BasicData.Kosteneinheit).Where(
                    n => n.BookablePeriod.ContainsDate(m_orderDate)).ToList();

            // All cached periods are offered, not only the default one.
            ts_DataBudgetPeriod_C budgetPeriods = ts_evt.BasicCache.GetData_C<ts_DataBudgetPeriod_C>(ts_BasicData.BudgetPeriod);
            cboBudgetPeriod.SetData("Name", budgetPeriods);

            // Defaults to the period containing the order date; if none does, the period stays
            // null and no budgets load until one is chosen.
            var budgetPeriod = budgetPeriods.FirstOrDefault(bp => bp.Period.ContainsDateTime(m_orderDate));
            // Assigned through the property before bs.Add, so the binding reads it when the form
            // is added.
            BudgetPeriod = budgetPeriod;

            // Adding the form as the single item pushes the values set above, such as the default
            // budget period, into the bound editors.
            bs.Clear();
            bs.Add(this);
        }

        /// <summary>
        /// Unlike the other properties it has no equality guard. The budget query reads the period
        /// editor, not this property.
        /// </summary>
        public ts_DataBudgetPeriod BudgetPeriod
        {
            get { return m_budgetPeriod; }
            set { m_budgetPeriod = value; }
        }

        /// <summary>
        /// Kostenstelle (angewählt).
        /// </summary>
        [Required]
        public ts_DataCostCenter CostCenter
        {
            get { return m_costCenter; }
            set
            {
                // Equals(object, object) handles null on either side, so assigning null over null
                // also returns early.
                if (Equals(value, m_costCenter))
                {
                    return;
                }
                m_costCenter = value;
            }
        }
        
        /// <summary>
        /// Kosteneinheit (angewählt).
        /// </summary>
        public ts_DataCostUnit CostUnit
        {
            get
            {
                // When the selected cost type explicitly says no cost unit is required, the getter
                // reports null even if a unit is still stored, so bound controls and the OK check
                // never see a stale unit. An unset flag or no cost type leaves the stored value
                // visible.
                if (CostType != null && CostType.IsCostUnitRequired != null && !CostType.IsCostUnitRequired.Value)
                {
                    return null;
                }
                return m_costUnit;
            } 
            set
            {
                if (Equals(value, m_costUnit))
                {
                    return;
                }
                // A stored unit survives a cost-type change. It is reported again by the getter
                // once a cost type without the explicit not-required flag is selected.
                m_costUnit = value;
            }
        }

        /// <summary>
        /// Kostenart (angewählt).
        /// </summary>
        [Required]
        public ts_DataCostTypes CostType
        {
            get { return m_costType; }
            set
            {
                if (Equals(value, m_costType))
                {
                    return;
                }
                m_costType = value;
            }
        }
        
        /// <summary>
        /// Budgetkonto (angewählt).
        /// </summary>
        public ts_DataBudgetItem BudgetItem
        {
            get { return m_budgetItem; }
            set
            {
                if (Equals(value, m_budgetItem))
                {
                    return;
                }
                m_budgetItem = value;
            }
        }

        /// <summary>
        /// Budget (angewählt).
        /// </summary>
        public BudgetPositionModel BudgetModel
        {
            get { return m_budgetModel; }
            set
            {
                if (Equals(value, m_budgetModel))
                {
                    return;
                }
                // Besides the binding, cboBudget_EditValueChanged assigns this directly.
                m_budgetModel = value;
            }
        }

        /// <summary>
        /// Required before OK is accepted.
        /// </summary>
        public ts_DataPersonal Supplier
        {
            get { return m_supplier; }
            set
            {
                if (Equals(value, m_supplier))
                {
                    return;
                }
                m_supplier = value;
            }
        }

        /// <summary>
        /// Sets the result before Close. The Validating handler only checks when the result is OK.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // The checks run in this order and stop at the first gap, so only one error is shown
            // at a time.
            if (BudgetModel == null)
            {
                // Example: with neither a budget nor a supplier chosen, only the budget error
                // appears. The supplier error shows on a later OK press, after a budget has been
                // picked.
                errorProviderEx.SetError(cboBudget, Resources.OrderBudgetDialog_BudgetRequiredError);
                return;
            }
            if (CostCenter == null)
            {
                errorProviderEx.SetError(cboCostCenter, Resources.OrderBudgetDialog_CostCenterRequiredError);
                return;
            }
            if (CostType == null)
            {
                errorProviderEx.SetError(cboCostType, Resources.OrderBudgetDialog_CostTypeRequiredError);
                return;
            }
            if (BudgetItem == null)
            {
                errorProviderEx.SetError(cboBudgetItem, Resources.OrderBudgetDialog_BurgetItemRequiredError);
                return;
            }
            if (Supplier == null)
            {
                errorProviderEx.SetError(supplierLookupEdit, Resources.OrderBudgetDialog_SupplierRequiredError);
                return;
            }
            // A cost unit is demanded only when the cost type explicitly requires one; CostType is
            // non-null here because of the check above.
            if (CostType.IsCostUnitRequired != null && CostType.IsCostUnitRequired.Value && CostUnit == null)
            {
                // The resource format receives the cost type object, so its ToString text appears
                // in the message.
                errorProviderEx.SetError(cboCostUnit, string.Format(Resources.OrderBudgetDialog_CostUnitRequiredError, CostType));
                return;
            }

            // Reached only when every check above has passed.
            DialogResult = DialogResult.OK;
            Close();
        }
        /// <summary>
        /// Also wired to Validated of several editors, so leaving an editor reloads lists again.
        /// Cost types are reloaded before budgets because the budget query reads the cost type
        /// editor.
        /// </summary>
        private void cbo_EditValueChanged(object sender, EventArgs e)
        {
            LoadCostTypeDataSource();
            LoadBudgetDataSource();
            // Runs after both reloads, so an error shown earlier disappears as soon as the user
            // changes a field.
            errorProviderEx.ClearErrors();
        }
        
        /// <summary>
        /// Budget items without a cost type fit every cost type; without a cost type no items are
        /// offered and the selection is cleared.
        /// </summary>
        private void LoadSetBudgetItemDataSource()
        {
            // Reads the editor rather than CostType, so it sees a selection the binding has not
            // yet written back.
            var costType = cboCostType.EditValue as ts_DataCostTypes;
            if (costType != null)
            {
                // Example: with cost type A selected, items tied to A and items with no cost type
                // are kept, and an item tied to B is dropped.
                var bis = ts_evt.BasicCache.GetData_C<ts_DataBudgetItem_C>(ts_BasicData.Sachkonto).Where(n => n.CostType == null || n.CostType == costType).ToList();
                cboBudgetItem.Properties.DataSource = bis;
                // A selected item that no longer fits the cost type is cleared, which reloads the
                // budgets.
                if (!bis.Contains(cboBudgetItem.EditValue))
                {
                    cboBudgetItem.EditValue = null;
                }
            }
            else
            {
                cboBudgetItem.Properties.DataSource = null;
                // Clearing the value raises cboBudgetItem_EditValueChanged, which calls
                // LoadBudgetDataSource and disables the budget list.
                cboBudgetItem.EditValue = null;
            }
        }

        private void LoadCostTypeDataSource()
        {
            // A null or unset editor counts as no unit chosen.
            var costUnit = cboCostUnit.EditValue as ts_DataCostUnit;

            // Only material cost types are offered, and a type with a cost-unit flag must match
            // whether a unit is currently chosen: with a unit picked, only types requiring one (or
            // with no flag) appear. Without a unit, only types not requiring one (or with no flag)
            // appear.
            var cts = ts_evt.BasicCache.GetData_C<ts_DataCostTypes_C>(ts_BasicData.KostenartenKategorien)
                .Where(ct => ct.CostTypeCategory == ts_DataCostTypes.CostTypeCategories.Material
                    && (ct.IsCostUnitRequired == null || ct.IsCostUnitRequired.Value == (costUnit != null)))
                .ToList();
            // The list is replaced before the check below, so the current value is tested against
            // the new list.
            cboCostType.Properties.DataSource = cts;
            // A cost type that no longer fits the new unit choice is dropped, which in turn raises
            // EditValueChanged on the cost type and reloads budget items and budgets.
            if (!cts.Contains(cboCostType.EditValue))
            {
                cboCostType.EditValue = null;
            }
        }

        private void LoadBudgetDataSource()
        {
            // Holds the selected budget period.
            var first = cboBudgetPeriod.EditValue as ts_DataBudgetPeriod;

            // Without a budget period no query is made and the budget drop-down keeps its previous
            // state.
            if (first == null)
            {
                return;
            }

            IEnumerable<BudgetPositionModel> models;
            var cos = cboCostCenter.EditValue as ts_DataCostCenter;
            var cot = cboCostType.EditValue as ts_DataCostTypes;
            // May be null. It is handed to the filter as it is.
            var clo = cboCostUnit.EditValue as ts_DataCostUnit;

            var budgetItem = cboBudgetItem.EditValue as ts_DataBudgetItem;

            // The cost unit is optional here; the other three must be set before budgets are
            // queried.
            if ( cos == null || cot == null || budgetItem == null)
            {
                // The list is disabled and its data source removed, but cboBudget.EditValue is not
                // changed in this branch.
                lblBudgetCount.Visible = false;
                cboBudget.Enabled = false;
                cboBudget.Properties.NullText = Resources.OrderBudgetDialog_BudgetDropdown_NullTextWhenRequiredDataIsMissing;
                cboBudget.Properties.DataSource = null;
                return;
            }

            // The filter is built around the budget period and takes all four selections,
            // including a possibly null cost unit.
            var filter = new BudgetFilter(first)
            {
                CostCenter = cos,
                CostType = cot,
                CostUnit = clo,
                BudgetItem = budgetItem,
                OrNotReqiredFieldsNull=true ,
            };

            // If the filter has no explicit cost-type set, the query is limited to material cost
            // types, matching the cost-type list offered above.
            if(filter .CostTypes == null )
            {
                filter .SetCostTypesByCostTypeCategory ( ts_DataCostTypes.CostTypeCategories .Material );
            }


            // Select is deferred, so each enumeration of models creates new BudgetPositionModel
            // objects until the ToList below.
            models =
                new ts_DataBudget_C(ts_evt.aktConnection, filter).Select(n => new BudgetPositionModel(n));

            // Exact budget-item matches win when there are any. Otherwise the broader result is
            // kept, which the filter can return because it lets non-required fields be null.
            if(models.Any(n=>n.BudgetItem==budgetItem))
            {
                models = from n in models
                         where n.BudgetItem == budgetItem
                         select n;
            }

            // Materialised once so the preload and the drop-down work on the same model instances.
            var bis = models.ToList();
            
            // Consumed material budget is loaded for the whole list in one go before the amounts
            // are shown in the AvailableBudget column.
            BudgetPositionModel.PreLoadConsumeMaterialdBudget(bis);

            // The count is taken from the list that was preloaded and is then bound, so the label
            // matches the drop-down.
            if (bis.Count > 0)
            {
                lblBudgetCount.Text = bis.Count.ToString();
                lblBudgetCount.Visible = true;
                cboBudget.Enabled = true;
                cboBudget.Properties.NullText = Resources.OrderBudgetDialog_BudgetDropdown_NullText;
                // Only the instances preloaded above are offered.
                cboBudget.Properties.DataSource = bis;
                // The first matching budget is preselected, which sets BudgetModel through
                // cboBudget_EditValueChanged.
                cboBudget.SelectFirstItem();
            }
            else
            {
                lblBudgetCount.Visible = false;
                cboBudget.Enabled = false;
                cboBudget.Properties.NullText = Resources.OrderBudgetDialog_BudgetDropdown_NullTextWhenNoBudgetAvailable;
                cboBudget.Properties.DataSource = null;
                // Clearing the value raises cboBudget_EditValueChanged, which sets BudgetModel to
                // null, so OK then asks for a budget.
                cboBudget.EditValue = null;
            }

        }

        /// <summary>
        /// Budget items depend on the cost type, so they are refreshed before budgets are queried.
        /// </summary>
        private void cboCostType_EditValueChanged(object sender, EventArgs e)
        {
            errorProviderEx.ClearErrors();
            LoadSetBudgetItemDataSource();
            // Budget items are loaded first. Clearing an unfitting item already triggers one
            // budget load, and this call loads again with the final state.
            LoadBudgetDataSource();
        }

        /// <summary>
        /// Runs after the bindings have filled the editors, so the first lists reflect the defaults
        /// from the constructor.
        /// </summary>
        private void OrderBudgetDialog_Shown(object sender, EventArgs e)
        {
            // Cost types were already loaded in the constructor, so only budget items and budgets
            // are loaded here.
            LoadSetBudgetItemDataSource();
            LoadBudgetDataSource();
        }

        /// <summary>
        /// Only checked when the dialog is closing with OK; a failing check turns the result into
        /// Cancel and keeps the form open.
        /// </summary>
        private void OrderBudgetDialog_Validating(object sender, CancelEventArgs e)
        {
            // Both checks run independently, so unlike btnOK_Click, both errors can be shown at
            // once.
            if (DialogResult == DialogResult.OK)
            {
                if (CostCenter == null)
                {
                    errorProviderEx.SetError(cboCostCenter, Resources.OrderBudgetDialog_NoCostCenterSelected);
                    e.Cancel = true;
                    // Resetting the result together with e.Cancel keeps a failed check from
                    // closing the dialog with OK.
                    DialogResult = DialogResult.Cancel;
                }
                if (CostType == null)
                {
                    errorProviderEx.SetError(cboCostType, Resources.OrderBudgetDialog_NoCostTypeSelected);
                    e.Cancel = true;
                    DialogResult = DialogResult.Cancel;
                }
            }
        }

        private void cboBudget_EditValueChanged(object sender, EventArgs e)
        {
            // Budget selection is copied by hand rather than waiting on the binding, so OK sees it
            // at once.
            BudgetModel = cboBudget .EditValue as BudgetPositionModel ;
        }

        private void cboBudgetItem_EditValueChanged(object sender, EventArgs e)
        {
            // A budget-item change affects only the budget list, so no other list is reloaded.
            LoadBudgetDataSource();
        }

        private void cboCostCenter_EditValueChanged(object sender, EventArgs e)
        {
            // The cost center filters neither cost types nor budget items, only budgets.
            LoadBudgetDataSource();
        }

        private void cboBudgetPeriod_EditValueChanged(object sender, EventArgs e)
        {
            // A null period leaves the budget list as it was, because LoadBudgetDataSource returns
            // early.
            LoadBudgetDataSource();
        }

        /// <summary>
        /// Disposes components, which holds the binding source and error provider, then lets the
        /// base class dispose the controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Creates the controls, applies the localized layout from resources and wires the
        /// handlers. Cost unit, cost type and budget item also call cbo_EditValueChanged on
        /// Validated. The cost center, budget period and budget editors each have one change
        /// handler, and supplierLookupEdit has none.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OrderBudgetDialog));
            this.pnlHeader = new System.Windows.Forms.Panel();
            this.lblHeadDivider = new System.Windows.Forms.LabelWithDivider();
            this.lblDescription = new System.Windows.Forms.Label();
            this.lblCaption = new System.Windows.Forms.Label();
            this.pbIcon = new System.Windows.Forms.PictureBox();
            this.pnlFooter = new System.Windows.Forms.Panel();
            this.btnCancele = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.lblFootDivider = new System.Windows.Forms.LabelWithDivider();
            this.lblCostCenter = new System.Windows.Forms.Label();
            this.lblCostUnit = new System.Windows.Forms.Label();
            this.cboCostUnit = new DevExpress.XtraEditors.LookUpEdit();
            this.cboCostCenter = new DevExpress.XtraEditors.LookUpEdit();
            this.lblBudgetItem = new System.Windows.Forms.Label();
            this.lblCostType = new System.Windows.Forms.Label();
            this.cboBudgetItem = new DevExpress.XtraEditors.LookUpEdit();
            this.cboCostType = new DevExpress.XtraEditors.LookUpEdit();
            this.cboBudget = new DevExpress.XtraEditors.LookUpEdit();
            this.lblBudget = new System.Windows.Forms.Label();
            this.bs = new System.Windows.Forms.BindingSource(this.components);
            this.errorProviderEx = new Jalbeno.Framework.Forms.ErrorProviderEx(this.components);
            this.lblBudgetCount = new System.Windows.Forms.Label();
            this.lblBudgetPeriod = new System.Windows.Forms.Label();
            this.cboBudgetPeriod = new DevExpress.XtraEditors.LookUpEdit();
            this.lblSupplier = new System.Windows.Forms.Label();
            this.supplierLookupEdit = new Jalbeno.Order.Forms.Editors.SupplierLookupEdit();
            this.pnlHeader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbIcon)).BeginInit();
            this.pnlFooter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboCostUnit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboCostCenter.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboBudgetItem.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboCostType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboBudget.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderEx)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboBudgetPeriod.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlHeader
            // 
            this.pnlHeader.BackColor = System.Drawing.Color.White;
            this.pnlHeader.Controls.Add(this.lblHeadDivider);
            this.pnlHeader.Controls.Add(this.lblDescription);
            this.pnlHeader.Controls.Add(this.lblCaption);
            this.pnlHeader.Controls.Add(this.pbIcon);
            resources.ApplyResources(this.pnlHeader, "pnlHeader");
            this.pnlHeader.Name = "pnlHeader";
            // 
            // lblHeadDivider
            // 
            resources.ApplyResources(this.lblHeadDivider, "lblHeadDivider");
            this.lblHeadDivider.Name = "lblHeadDivider";
            // 
            // lblDescription
            // 
            resources.ApplyResources(this.lblDescription, "lblDescription");
            this.lblDescription.Name = "lblDescription";
            // 
            // lblCaption
            // 
            resources.ApplyResources(this.lblCaption, "lblCaption");
            this.lblCaption.Name = "lblCaption";
            // 
            // pbIcon
            // 
            resources.ApplyResources(this.pbIcon, "pbIcon");
            this.pbIcon.Name = "pbIcon";
            this.pbIcon.TabStop = false;
            // 
            // pnlFooter
            // 
            this.pnlFooter.Controls.Add(this.btnCancele);
            this.pnlFooter.Controls.Add(this.btnOK);
            this.pnlFooter.Controls.Add(this.lblFootDivider);
            resources.ApplyResources(this.pnlFooter, "pnlFooter");
            this.pnlFooter.Name = "pnlFooter";
            // 
            // btnCancele
            // 
            resources.ApplyResources(this.btnCancele, "btnCancele");
            this.btnCancele.Name = "btnCancele";
            this.btnCancele.UseVisualStyleBackColor = true;
            this.btnCancele.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // lblFootDivider
            // 
            resources.ApplyResources(this.lblFootDivider, "lblFootDivider");
            this.lblFootDivider.Name = "lblFootDivider";
            // 
            // lblCostCenter
            // 
            resources.ApplyResources(this.lblCostCenter, "lblCostCenter");
            this.lblCostCenter.Name = "lblCostCenter";
            // 
            // lblCostUnit
            // 
            resources.ApplyResources(this.lblCostUnit, "lblCostUnit");
            this.lblCostUnit.Name = "lblCostUnit";
            // 
            // cboCostUnit
            // 
            resources.ApplyResources(this.cboCostUnit, "cboCostUnit");
            this.cboCostUnit.Name = "cboCostUnit";
            this.cboCostUnit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cboCostUnit.Properties.Buttons"))))});
            this.cboCostUnit.Properties.NullText = resources.GetString("cboCostUnit.Properties.NullText");
            this.cboCostUnit.EditValueChanged += new System.EventHandler(this.cbo_EditValueChanged);
            this.cboCostUnit.Validated += new System.EventHandler(this.cbo_EditValueChanged);
            // 
            // cboCostCenter
            // 
            resources.ApplyResources(this.cboCostCenter, "cboCostCenter");
            this.cboCostCenter.Name = "cboCostCenter";
            this.cboCostCenter.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cboCostCenter.Properties.Buttons"))))});
            this.cboCostCenter.Properties.NullText = resources.GetString("cboCostCenter.Properties.NullText");
            this.cboCostCenter.EditValueChanged += new System.EventHandler(this.cboCostCenter_EditValueChanged);
            // 
            // lblBudgetItem
            // 
            resources.ApplyResources(this.lblBudgetItem, "lblBudgetItem");
            this.lblBudgetItem.Name = "lblBudgetItem";
            // 
            // lblCostType
            // 
            resources.ApplyResources(this.lblCostType, "lblCostType");
            this.lblCostType.Name = "lblCostType";
            // 
            // cboBudgetItem
            // 
            resources.ApplyResources(this.cboBudgetItem, "cboBudgetItem");
            this.cboBudgetItem.Name = "cboBudgetItem";
            this.cboBudgetItem.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cboBudgetItem.Properties.Buttons"))))});
            this.cboBudgetItem.Properties.NullText = resources.GetString("cboBudgetItem.Properties.NullText");
            this.cboBudgetItem.EditValueChanged += new System.EventHandler(this.cboBudgetItem_EditValueChanged);
            this.cboBudgetItem.Validated += new System.EventHandler(this.cbo_EditValueChanged);
            // 
            // cboCostType
            // 
            resources.ApplyResources(this.cboCostType, "cboCostType");
            this.cboCostType.Name = "cboCostType";
            this.cboCostType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cboCostType.Properties.Buttons"))))});
            this.cboCostType.Properties.NullText = resources.GetString("cboCostType.Properties.NullText");
            this.cboCostType.EditValueChanged += new System.EventHandler(this.cboCostType_EditValueChanged);
            this.cboCostType.Validated += new System.EventHandler(this.cbo_EditValueChanged);
            // 
            // cboBudget
            // 
            resources.ApplyResources(this.cboBudget, "cboBudget");
            this.cboBudget.Name = "cboBudget";
            this.cboBudget.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cboBudget.Properties.Buttons"))))});
            this.cboBudget.EditValueChanged += new System.EventHandler(this.cboBudget_EditValueChanged);
            // 
            // lblBudget
            // 
            resources.ApplyResources(this.lblBudget, "lblBudget");
            this.lblBudget.Name = "lblBudget";
            // 
            // errorProviderEx
            // 
            this.errorProviderEx.ContainerControl = this;
            // 
            // lblBudgetCount
            // 
            resources.ApplyResources(this.lblBudgetCount, "lblBudgetCount");
            this.lblBudgetCount.Name = "lblBudgetCount";
            // 
            // lblBudgetPeriod
            // 
            resources.ApplyResources(this.lblBudgetPeriod, "lblBudgetPeriod");
            this.lblBudgetPeriod.Name = "lblBudgetPeriod";
            // 
            // cboBudgetPeriod
            // 
            resources.ApplyResources(this.cboBudgetPeriod, "cboBudgetPeriod");
            this.cboBudgetPeriod.Name = "cboBudgetPeriod";
            this.cboBudgetPeriod.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cboBudgetPeriod.Properties.Buttons"))))});
            this.cboBudgetPeriod.Properties.NullText = resources.GetString("cboBudgetPeriod.Properties.NullText");
            this.cboBudgetPeriod.EditValueChanged += new System.EventHandler(this.cboBudgetPeriod_EditValueChanged);
            // 
            // lblSupplier
            // 
            resources.ApplyResources(this.lblSupplier, "lblSupplier");
            this.lblSupplier.Name = "lblSupplier";
            // 
            // supplierLookupEdit
            // 
            resources.ApplyResources(this.supplierLookupEdit, "supplierLookupEdit");
            this.supplierLookupEdit.Name = "supplierLookupEdit";
            // 
            // OrderBudgetDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.supplierLookupEdit);
            this.Controls.Add(this.lblSupplier);
            this.Controls.Add(this.lblBudgetPeriod);
            this.Controls.Add(this.cboBudgetPeriod);
            this.Controls.Add(this.lblBudgetCount);
            this.Controls.Add(this.cboBudget);
            this.Controls.Add(this.lblBudget);
            this.Controls.Add(this.lblBudgetItem);
            this.Controls.Add(this.lblCostType);
            this.Controls.Add(this.cboBudgetItem);
            this.Controls.Add(this.cboCostType);
            this.Controls.Add(this.lblCostCenter);
            this.Controls.Add(this.lblCostUnit);
            this.Controls.Add(this.cboCostUnit);
            this.Controls.Add(this.cboCostCenter);
            this.Controls.Add(this.pnlFooter);
            this.Controls.Add(this.pnlHeader);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "OrderBudgetDialog";
            this.ShowIcon = false;
            this.Shown += new System.EventHandler(this.OrderBudgetDialog_Shown);
            this.Validating += new System.ComponentModel.CancelEventHandler(this.OrderBudgetDialog_Validating);
            this.pnlHeader.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbIcon)).EndInit();
            this.pnlFooter.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cboCostUnit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboCostCenter.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboBudgetItem.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboCostType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboBudget.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderEx)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboBudgetPeriod.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
