/*
 * Collects order search criteria in a user control: a quick text search in the upper panel and a
 * collapsible detailed panel of lookups and text boxes below it. The Filter property turns all
 * editors into an OrderFilter and writes one back into them, and every path that applies criteria
 * (OK button, clear link, preset change, typed search text) ends in the StartSearch event, whose
 * listeners can read Filter. Named presets live in a per-user settings object fetched through
 * ISettingsService; the preset buttons edit its list in memory, and nothing is written back until
 * the host calls SaveSettings. The constructor must build the preset combo and bind every lookup
 * before the settings are loaded, since loading selects a preset that is written into those
 * editors.
 */
#region Usings
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Jalbeno.Core;
using Jalbeno.Core.Forms;
using Jalbeno.Core.Settings;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Budget;
using Jalbeno.DataClasses.CostManagement;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Personal;
using Jalbeno.DataClasses.Security;
using Jalbeno.Framework.Forms.Extensions;
using Jalbeno.Framework.Tools;
using Jalbeno.Core.InversionOfControl;
using Jalbeno.Order.Settings;
using Jalbeno.Framework.Forms;
#endregion

namespace Jalbeno.Order.Forms
{
    public partial class OrderManagementSearchCriteria : UserControl
    {
        #region Fields

        /// <summary>
        /// Resolved in the constructor; it stays null in design mode, as do the settings below.
        /// </summary>
        private readonly ISettingsService m_settingsService;
        /// <summary>
        /// Holds the preset list shown in cboSearchCriterias and the ShowAdvancedSearch flag bound
        /// to chkShowDetailedSearch; the preset button handlers change this object directly.
        /// </summary>
        private OrderManagementSearchCriteriaSettings m_settings;
        #endregion

        #region Ereignisse

        #region StartSearch
        /// <summary>
        /// Raised whenever the current criteria should be applied; the sender is this control, so
        /// handlers can read Filter from it.
        /// </summary>
        public event EventHandler StartSearch;

        private void OnStartSearch()
        {
            if (StartSearch != null)
                StartSearch(this, EventArgs.Empty);
        }
        #endregion
        #endregion

        #region Konstruktor
        public OrderManagementSearchCriteria()
        {
            InitializeComponent();

            // Starts compact with only the quick-search panel visible; the checkbox handler
            // expands it later.
            scAdvancedSearch.Panel2Collapsed = true;

            // Returns before any service or data access so the designer can host the control
            // without the application's data.
            if (DesignUtilities.InDesignMode)
                return;

            m_settingsService = Dependency.Resolve<ISettingsService>();

            InitializeSearchCriteriasCombo();
            InitializeDatabindings();
        }
        #endregion

        #region Initialization

        /// <summary>
        /// Adds Add, Remove and a glyph-style Edit button to the preset combo; the click handler
        /// tells them apart by the ButtonKind in each button's Tag, and it lists presets by
        /// FilterName.
        /// </summary>
        private void InitializeSearchCriteriasCombo()
        {
            cboSearchCriterias.MakeNullableFilter();
            cboSearchCriterias.Properties.Buttons.Add(EditorButtonTools.CreateNewButton(ButtonKind.Add));
            cboSearchCriterias.Properties.Buttons.Add(EditorButtonTools.CreateNewButton(ButtonKind.Remove));

            var saveQueue = EditorButtonTools.CreateNewButton(ButtonKind.Edit);
            saveQueue.Kind = DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph;

            cboSearchCriterias.Properties.Buttons.Add(saveQueue);

            cboSearchCriterias.ButtonClick += CBOSearchCriteriasOnButtonClick;

            cboSearchCriterias.Properties.DisplayMember = "FilterName";
            cboSearchCriterias.Properties.Columns.Add(new DevExpress.XtraEditors.Controls.LookUpColumnInfo("FilterName"));

            cboSearchCriterias.Properties.NullText = Properties.Resources.OrderManagementSearchCriteria_NoFilterSelected;
        }

        private void CBOSearchCriteriasOnButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs args)
        {
            // The dropdown button from the designer has no Tag set, so its clicks are ignored
            // here.
            if (args.Button.Tag == null)
                return;

            var kind = (ButtonKind) args.Button.Tag;
            switch (kind)
            {
                case ButtonKind.Remove:
                    {
                        // Remove deletes the selected preset; with nothing selected it does
                        // nothing, and resetting the selection then runs the change handler, which
                        // clears the fields and starts a search.
                        var removeFilter = cboSearchCriterias.EditValue as SerializableOrderFilter;
                        if (removeFilter == null)
                            return;

                        m_settings.OrderFilterList.Remove(removeFilter);

                        cboSearchCriterias.EditValue = null;

                        break;
                    }

                case ButtonKind.Add:
                    {
                        // Add asks for a name; an empty or cancelled input aborts, and a name
                        // already in the list is still added as a second entry.
                        var filterName = InputBox.ShowInputBox(
                            string.Empty,
                            Properties.Resources.OrderManagementSearchCriteria_AddSearchCriteriaDialogText,
                            Properties.Resources.OrderManagementSearchCriteria_AddSearchCriteriaDialogTitle
                            );

                        if (string.IsNullOrEmpty(filterName))
                            return;

                        // The new preset is a snapshot of the current Filter under the entered
                        // name; selecting it runs the change handler, which writes it back and
                        // starts a search.
                        var newFilter = SerializableOrderFilter.GeSerializableOrderFilter(Filter, filterName);
                        m_settings.OrderFilterList.Add(newFilter);

                        cboSearchCriterias.EditValue = newFilter;

                        break;
                    }

                case ButtonKind.Edit:
                    {
                        var editFilter = cboSearchCriterias.EditValue as SerializableOrderFilter;
                        if (editFilter == null)
                            return;

                        // The edited preset is replaced by a new object built from the current
                        // fields under the same name, and the combo is then set to the new object
                        // so later edits and removals act on the entry in the list.
                        m_settings.OrderFilterList.Remove(editFilter);
                        editFilter = SerializableOrderFilter.GeSerializableOrderFilter(Filter, editFilter.FilterName);
                        m_settings.OrderFilterList.Add(editFilter);
                        cboSearchCriterias.EditValue = editFilter;

                        break;
                    }
            }
        }

        /// <summary>
        /// Fills every lookup from the basic cache or a data factory and makes each one nullable,
        /// so no selection means no restriction by that field; cost units are not loaded here but
        /// on first entry into their combo.
        /// </summary>
        private void InitializeDatabindings()
        {
            cboPeriods.SetData("Name", ts_evt.BasicCache.GetData_C<ts_DataBudgetPeriod_C>(ts_BasicData.B_BudgetPeriod));
            cboPeriods.MakeNullableFilter();

            // Overrides the designer, which turned month items off.
            extendedPeriodPicker1.ShowMonthItems = true;
            extendedPeriodPicker1.ShowYearItems = true;

            cboCostCenter.SetData("Description", ts_evt.BasicCache.GetData_C<ts_DataCostCenter_C>(ts_BasicData.B_CostCenter));
            cboCostCenter.Properties.Columns.Add(new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Number"));
            cboCostCenter.MakeNullableFilter();

            // Only cost types in the A_KOSTENART category are offered.
            cboCostType.SetData("Name", ts_evt.BasicCache.GetData_C<ts_DataCostTypes_C>(ts_BasicData.B_CostType).Where(n => n.CostTypeCategory == ts_DataCostTypes.CostTypeCategories.A_KOSTENART).ToList());
            cboCostType.MakeNullableFilter();

            cboCostUnit.Properties.Columns.Add(new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Description"));
            cboCostUnit.Properties.Columns.Add(new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Number"));
            cboCostUnit.Properties.ShowHeader = false;
            cboCostUnit.Properties.DisplayMember = "Description";
            cboCostUnit.MakeNullableFilter();

            cboSupplier.SetData(
                "Suchname",
                () => new ts_DataPersonal_C(ts_evt.aktConnection, new PersonFilter
                {
                    Adressarts = new[] {ts_DataContactCategory.ts_Adressart.B_Lieferanten}
                }));

            cboSupplier.Properties.Columns.Add(new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Vorname"));

            cboSupplier.MakeNullableFilter();

            // Inactive users and groups are left out; the list then shows FullUserName in its
            // single column.
            cboCreator.SetData("UserName", () => ts_evt.BasicCache.GetData_C<ts_DataUser_C>(ts_BasicData.B_Users).Where(n => !n.IsInactive && !n.IsGroup).ToList());
            cboCreator.MakeNullableFilter();
            cboCreator.Properties.DisplayMember = "FullUserName";
            cboCreator.Properties.Columns.Clear();
            cboCreator.Properties.Columns.Add(new DevExpress.XtraEditors.Controls.LookUpColumnInfo("FullUserName"));

            cboBudgetType.SetEnum<BudgetType>();
            cboBudgetType.MakeNullableFilter();

            cboValidationStatus.SetData("Name",
                                        () =>
                                        ts_evt.BasicCache.GetData_C<ts_DataOrderApprovalStatus_C>(ts_BasicData.B_OrderApprovalStatus));

            cboValidationStatus.MakeNullableFilter();

            cboTraveler.SetData("Suchname", () => new ts_DataPersonal_C(ts_evt.aktConnection,
                                                                        new PersonFilter()
                                                                            {
                                                                                ActiveInactiveFilter =
                                                                                    FilterActiveInactivePersons.Active,
                                                                                Adressart = ts_DataContactCategory.ts_Adressart.U_Mitarbeiter
                                                                            }
                                                                            ));

            // Widens the first column to 120 pixels and adds a second column of the same width.
            cboTraveler.Properties.Columns[0].Width = 120;
            cboTraveler.Properties.Columns.Add(new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Vorname", 120));

            cboTraveler.MakeNullableFilter();

            cboDeliveryStatus.SetEnum<DeliveryStatus>();
            cboDeliveryStatus.MakeNullableFilter();
            // Status combos start with no selection, so their NullText is shown.
            cboDeliveryStatus.EditValue = null;

            cboPaymentStatus.SetEnum<PaymentStatus>();
            cboPaymentStatus.MakeNullableFilter();
            cboPaymentStatus.EditValue = null;

            // Runs after all editors are bound, because selecting the saved preset writes values
            // into them.
            LoadSettings();

            // The binding needs m_settings, so it can only be added once LoadSettings has run.
            chkShowDetailedSearch.DataBindings.Add("Checked", m_settings, "ShowAdvancedSearch");
        }

        /// <summary>
        /// Fetches the user's settings, passing a fresh object to the service, and reselects the
        /// last preset by name; if no entry matches, FirstOrDefault yields null and no preset is
        /// selected.
        /// </summary>
        private void LoadSettings()
        {
            m_settings = m_settingsService.GetUserSetting(new OrderManagementSearchCriteriaSettings());

            cboSearchCriterias.Properties.DataSource = m_settings.OrderFilterList;
            cboSearchCriterias.EditValue = m_settings.OrderFilterList.FirstOrDefault(f => f.FilterName == m_settings.OrderFilterName);
        }

        /// <summary>
        /// Stores the selected preset's name, or null when none is selected, and writes the whole
        /// settings object, including any presets added, edited or removed since loading.
        /// </summary>
        public void SaveSettings()
        {
            var editFilter = cboSearchCriterias.EditValue as SerializableOrderFilter;
            m_settings.OrderFilterName = editFilter == null ? null : editFilter.FilterName;

            m_settingsService.SetUserSetting(m_settings);
        }
        #endregion


        #region Private Methods
        /// <summary>
        /// Expanding sizes the control so btnOk is the last visible control: for Panel1 height 40,
        /// btnOk at Y 200 with height 23, bottom margin 3 and splitter width 4, the height becomes
        /// 270. It then selects the budget period containing today, or the first period if none
        /// does.
        /// </summary>
        private void chkShowDetailedSearch_CheckedChanged(object sender, EventArgs e)
        {
            if (chkShowDetailedSearch.Checked)
            {
                scAdvancedSearch.Panel2Collapsed = false;

                Control lastControl = btnOk;
                Size = new Size(Size.Width,
                    scAdvancedSearch.Panel1.Size.Height +
                    lastControl.Location.Y + lastControl.Height +
                    lastControl.Margin.Bottom + scAdvancedSearch.SplitterWidth);

                var activeBudgetPeriod = ts_evt.BasicCache.GetData_C<ts_DataBudgetPeriod_C>(ts_BasicData.B_BudgetPeriod)
                    .FirstOrDefault(p => p.Period.ContainsDate(DateTime.Today));
                if (activeBudgetPeriod == null)
                {
                    cboPeriods.SelectFirstItem();
                }
                else
                    cboPeriods.EditValue = activeBudgetPeriod;
            }
            else
            {
                // Collapsing shrinks to just below the checkbox and clears every field, so hidden
                // criteria cannot keep restricting the quick search.
                scAdvancedSearch.Panel2Collapsed = true;

                Control lastControl = chkShowDetailedSearch;
                Size = new Size(Size.Width, lastControl.Location.Y + lastControl.Height + lastControl.Margin.Bottom);

                cboPeriods.EditValue = null;

                ClearFilter();
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            OnStartSearch();
        }

        /// <summary>
        /// Each get builds a new OrderFilter from the editors; casts are direct, so each EditValue
        /// must be null or of the cast type. The budget period combo enters only through the
        /// picker's Period.
        /// </summary>
        public OrderFilter Filter
        {
            get
            {
                IList<ts_DataCostCenter> seletedCostCenters = null;
                // A chosen cost center is widened to ChildAndSelfCostCenter, so its sub-centers
                // are searched as well.
                if (cboCostCenter.EditValue != null)
                    seletedCostCenters = ((ts_DataCostCenter) cboCostCenter.EditValue).ChildAndSelfCostCenter;

                return new OrderFilter
                           {
                               Supplier = (ts_DataPersonal) cboSupplier.EditValue,
                               Creator = (ts_DataUser) cboCreator.EditValue,
                               CostCenters = seletedCostCenters,
                               Period = extendedPeriodPicker1.Period,
                               CostTypes = cboCostType.EditValue == null? null:new[] {(ts_DataCostTypes) cboCostType.EditValue},
                               CostUnit = (ts_DataCostUnit) cboCostUnit.EditValue,
                               Subject = txtSubject.Text,
                               OrderNo = txtOrderNo.Text,
                               SearchText = txtSearchText.Text,
                               TextSearchInPositions = chkSearchInPositions.Checked,
                               OrderApprovalStatus =
                                   cboValidationStatus.EditValue == null
                                       ? null
                                       : new[] {(ts_DataOrderApprovalStatus) cboValidationStatus.EditValue},
                               Traveler = cboTraveler.EditValue as ts_DataPersonal,
                               CashFundNumber = txtCashFundNumber.Text,
                               DeliveryStatus = (DeliveryStatus?) cboDeliveryStatus.EditValue,
                               PaymentStatus = (PaymentStatus?) cboPaymentStatus.EditValue,
                               OnlyAccountancyPrinted = CheckState2NullableBool(chkOnlyAccountancyPrinted.CheckState)
                           };
            }

            // A null value leaves the editors untouched; list fields are reduced to their first
            // element, since each combo holds one item, and a missing period becomes
            // BaseDatePeriod. Setting txtSearchText raises its TextChanged handler, which may
            // start the timer or a search.
            set
            {
                if (value == null)
                    return;

                cboCostCenter.EditValue = (value.CostCenters == null)
                                              ? null
                                              : value.CostCenters.FirstOrDefault();
                cboSupplier.EditValue = value.Supplier;
                cboCreator.EditValue = value.Creator;
                extendedPeriodPicker1.Period = value.Period.HasValue? value.Period.Value:ts_DateTime.BaseDatePeriod;
                cboCostType.EditValue = (value.CostTypes == null) ? null : value.CostTypes.FirstOrDefault();
                cboCostUnit.EditValue = value.CostUnit;
                cboValidationStatus.EditValue = (value.OrderApprovalStatus == null)
                                                    ? null
                                                    : value.OrderApprovalStatus.FirstOrDefault();
                txtSubject.Text = value.Subject;
                txtOrderNo.Text = value.OrderNo;
                txtSearchText.Text = value.SearchText;
                chkSearchInPositions.Checked = value.TextSearchInPositions;
                cboTraveler.EditValue = value.Traveler;
                txtCashFundNumber.Text = value.CashFundNumber;
                cboDeliveryStatus.EditValue = value.DeliveryStatus;
                cboPaymentStatus.EditValue = value.PaymentStatus;
                chkOnlyAccountancyPrinted.CheckState = NullableBool2CheckState(value.OnlyAccountancyPrinted);
            }
        }

        /// <summary>
        /// Maps Checked to true, Unchecked to false and Indeterminate to null; the designer starts
        /// the box Indeterminate, so a new filter carries null here.
        /// </summary>
        private bool? CheckState2NullableBool(CheckState check)
        {
            if (check == CheckState.Checked) {return true;}
            if (check == CheckState.Unchecked) {return false;}
            return null;
        }

        /// <summary>
        /// Inverse of CheckState2NullableBool, so reading and writing Filter keeps all three
        /// states.
        /// </summary>
        private CheckState NullableBool2CheckState(bool? flag)
        {
            if (!flag.HasValue) { return CheckState.Indeterminate; }
            if (flag.Value) {return CheckState.Checked;}
            return CheckState.Unchecked;
        }

        /// <summary>
        /// Stopping first makes the 500 ms timer fire once per pause in typing.
        /// </summary>
        private void searchTimer_Tick(object sender, EventArgs e)
        {
            searchTimer.Stop();
            OnStartSearch();
        }

        /// <summary>
        /// Debounces typing: every change restarts the timer when at least three characters are
        /// present, so "abc" searches 500 ms after the last keystroke, while "ab" searches not at
        /// all. Emptying the box searches at once, without waiting.
        /// </summary>
        private void txtSearchText_TextChanged(object sender, EventArgs e)
        {
            searchTimer.Stop();
            if (txtSearchText.Text.Length >= 3)
                searchTimer.Start();

            if (txtSearchText.Text.Length == 0)
                OnStartSearch();
        }

        /// <summary>
        /// Clears all fields and applies the empty criteria immediately.
        /// </summary>
        private void lblClearFilter_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            ClearFilter();
            OnStartSearch();
        }

        /// <summary>
        /// Resets each editor to its empty state, with budget type set to OrderPositionBudgeted
        /// rather than null; chkOnlyAccountancyPrinted keeps its state. Raises no search itself,
        /// except through txtSearchText's handler when that box held text.
        /// </summary>
        private void ClearFilter()
        {
            cboCostUnit.EditValue = null;
            cboCostCenter.EditValue = null;
            cboCostType.EditValue = null;
            cboBudgetType.EditValue = BudgetType.OrderPositionBudgeted;
            cboCreator.EditValue = null;
            cboSupplier.EditValue = null;
            txtSubject.Text = String.Empty;
            txtOrderNo.Text = String.Empty;
            cboValidationStatus.EditValue = null;
            cboTraveler.EditValue = null;
            txtSearchText.Text = String.Empty;
            cboPeriods.EditValue = null;
            extendedPeriodPicker1.Period = ts_DateTime.BaseDatePeriod;
            cboDeliveryStatus.EditValue = null;
            cboPaymentStatus.EditValue = null;
            chkSearchInPositions.Checked = false;
            txtCashFundNumber.Text = String.Empty;
        }

        /// <summary>
        /// Drops the loaded cost units so the next entry into cboCostUnit reloads them for the new
        /// period.
        /// </summary>
        private void extendedSeasonPeriodPicker1_PeriodChanged(object sender, EventArgs e)
        {
            cboCostUnit.Properties.DataSource = null;
        }

        /// <summary>
        /// Loads cost units lazily and only once per period: those whose BookablePeriod overlaps
        /// the picker's current period.
        /// </summary>
        private void cboCostUnit_Enter(object sender, EventArgs e)
        {
            if (cboCostUnit.Properties.DataSource != null)
                return;

            var comparedPeriod = extendedPeriodPicker1.Period;

            cboCostUnit.Properties.DataSource = ts_evt.BasicCache.GetData_C<ts_DataCostUnit_C>(ts_BasicData.B_CostCenter_Period).Where(n => n.BookablePeriod.OverlapsWith(comparedPeriod)).ToList();
        }

        /// <summary>
        /// A chosen budget period becomes the picker's MainPeriod; clearing the choice resets both
        /// MainPeriod and Period to BaseDatePeriod.
        /// </summary>
        private void cboPeriods_EditValueChanged(object sender, EventArgs e)
        {
            var period = cboPeriods.EditValue as ts_DataBudgetPeriod;

            extendedPeriodPicker1.MainPeriod = period == null ? ts_DateTime.BaseDatePeriod : period.Period;
            if (period == null)
                extendedPeriodPicker1.Period = ts_DateTime.BaseDatePeriod;
        }

        /// <summary>
        /// Selecting a preset writes its filter into the editors and starts a search; with no
        /// preset selected, the fields are cleared first.
        /// </summary>
        private void cboSearchCriterias_EditValueChanged(object sender, EventArgs e)
        {
            var filter = cboSearchCriterias.EditValue as SerializableOrderFilter;
            if (filter == null)
                ClearFilter();

            Filter = SerializableOrderFilter.GetOrderFilter(filter);
            OnStartSearch();
        }
        #endregion
    }
}
