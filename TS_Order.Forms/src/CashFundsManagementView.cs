/*
 * Lists cash funds in a grid filtered by period, cost center and owner user, and lets the user add
 * a fund with its first deposit, open a fund's details through a command and confirm deletions in
 * a check dialog. The constructor stores the injected services, fills the lookup editors and
 * defines the grid columns. The grid is filled on Load and refilled by OK, by clearing the filter
 * and after a successful add. Each row is a CashFundModel made by the service, which also builds
 * the models used for saving and opening.
 */
namespace Jalbeno.Order.Forms
{
    using global::System;
    using global::System.Collections;
    using global::System.ComponentModel;
    using global::System.Collections.Generic;
    using global::System.Drawing;
    using global::System.Linq;
    using global::System.Windows.Forms;
    using global::System.Xml;
    using Jalbeno.Core;
    using Jalbeno.Core.Commands;
    using Jalbeno.Core.Forms;
    using Jalbeno.Core.Forms.Grid;
    using Jalbeno.Core.Forms.Regions;
    using Jalbeno.DataClasses;
    using Jalbeno.DataClasses.Dispo;
    using Jalbeno.DataClasses.Global;
    using Jalbeno.Framework;
    using Jalbeno.Framework.Annotations;
    using Jalbeno.Framework.Forms;
    using Jalbeno.Framework.Forms.Extensions;
    using Jalbeno.Framework.Tools;
    using Jalbeno.Order.Forms.CashFunds;
    using S = global::Jalbeno.Order.Forms.Properties.Resources;



    public partial class CashFundsManagementView : ViewBase
    {
        private readonly ICashFundService m_cashFundsaService;
        private readonly ICommandService m_commandService;
        /// <summary>
        /// Resolved only when a warning actually has to be shown.
        /// </summary>
        private readonly Lazy<IMessageService> m_messageService;

        public CashFundsManagementView(
            ICashFundService cashFundsaService,
            ICommandService commandService,
            Lazy<IMessageService> messageService)
        {
            m_cashFundsaService = cashFundsaService;
            m_commandService = commandService;
            m_messageService = messageService;
            InitializeComponent();

            // In the designer, stop before the lookups and columns, which read the basic cache and
            // resource strings.
            if (DesignUtilities.InDesignMode)
            {
                return;
            }

            InitializeControls();
            InitializeGrid();
        }

        private void InitializeControls()
        {
            // The designer leaves month items off; only the runtime picker offers them.
            extendedPeriodPicker.ShowMonthItems = true;

            cboPeriods.SetData("Name", ts_evt.BasicCache.GetData_C<ts_DataSpielzeit_C>(ts_BasicData.Season));
            ts_DataSpielzeit SELECTED_SPIELZEIT = ts_DataSpielzeit_C.GetSeasonFromDate(DateTime.Today);
            // Setting EditValue raises cboPeriods_EditValueChanged, which InitializeComponent has
            // already wired, so the period picker starts on the season containing today.
            cboPeriods.EditValue = SELECTED_SPIELZEIT;

            cboCostCenter.SetData("Description", ts_evt.BasicCache.GetData_C<Jalbeno.DataClasses.Budget.ts_DataCostCenter_C>(ts_BasicData.CostCenter));
            // Adds a Number column so the dropdown shows each cost center's number next to its
            // description.
            cboCostCenter.Properties.Columns.Add(new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Number"));
            EditorButtonTools.MakeNullableFilter(cboCostCenter);

            cboUser.SetData("PersObject", ts_evt.BasicCache.GetData_C<DataClasses.Security.ts_DataUser_C>(ts_BasicData.User));
            cboUser.Properties.Columns.Add(new DevExpress.XtraEditors.Controls.LookUpColumnInfo("PersObject"));
            EditorButtonTools.MakeNullableFilter(cboUser);
        }

        [LocalizationRequired]
        private void InitializeGrid()
        {
            // Cells cannot be edited here; changes go through the details view, while whole rows
            // can still be deleted because the designer sets AllowDelete.
            dcgCashFunds.AllowEditing = false;
            dcgCashFunds.IsMenuVisible = true;

            //Buttons
            dcgCashFunds.Columns.Add(
                new LinkGridColumn(
                    "#Open#",
                    S.CashFundsManagementView_InitializeGrid_Open_ColumnHeader,
                    typeof(string),
                    50,
                    OpenCashFundClick,
                    S.CashFundsManagementView_InitializeGrid_Open_Text));

            // Column keys use CashFundModel member names; PositionSum, OrderSum and
            // PositionsORdersDiff are the same members bound in CashFundTotals.
            dcgCashFunds.Columns.Add(
                new GridColumn(
                    "CashFundNumber", S.CashFundsManagementView_InitializeGrid_CashFundNumber_ColumnHeader, typeof(string)));
            dcgCashFunds.Columns.Add(
                new GridColumn(
                    "CostCenter", S.CashFundsManagementView_InitializeGrid_CostCenter_ColumnHeader, typeof(Jalbeno.DataClasses.Budget.ts_DataCostCenter)));
            dcgCashFunds.Columns.Add(
                new GridColumn(
                    "UserOwner", S.CashFundsManagementView_InitializeGrid_Person_ColumnHeader, typeof(DataClasses.Security.ts_DataUser)));
            dcgCashFunds.Columns.Add(
                new GridColumn(
                    "OpenedOn", S.CashFundsManagementView_InitializeGrid_OpenedOn_ColumnHeader, typeof(DateTime)));
            dcgCashFunds.Columns.Add(
                new GridColumn(
                    "ClosedOn", S.CashFundsManagementView_InitializeGrid_ClosedOn_ColumnHeader, typeof(DateTime)));
            dcgCashFunds.Columns.Add(
                new GridColumn(
                    "PositionSum", S.CashFundsManagementView_InitializeGrid_PositionSum_ColumnHeader, typeof(decimal), 80)
                {
                    Format = "N2"
                });
            dcgCashFunds.Columns.Add(
                new GridColumn(
                    "OrderSum", S.CashFundsManagementView_InitializeGrid_OrderSum_ColumnHeader, typeof(double), 80)
                {
                    Format = "N2"
                });
            dcgCashFunds.Columns.Add(
                new GridColumn(
                    "PositionsORdersDiff", S.CashFundsManagementView_InitializeGrid_PositionsOrdersSum_ColumnHeader, typeof(decimal), 80)
                {
                    Format = "N2"
                });
            dcgCashFunds.Columns.Add(
                new GridColumn(
                    "IsPermanent", S.CashFundsManagementView_InitializeGrid_Permanent_ColumnHeader, typeof(bool)));
            dcgCashFunds.Columns.Add(
                new GridColumn(
                    "Description", S.CashFundsManagementView_InitializeGrid_Description_ColumnHeader, typeof(string)));

            // Standard-Funktionalität rausnehmen 
            dcgCashFunds.HeaderStrip.Items.RemoveAt(0);

            // Neu-Button hinzufügen
            ToolStripButton aAddButton = new ToolStripButton(S.CashFundsManagementView_Add_ButtonText, ImageResources.Add);
            // This button replaces the first header strip item removed above, so new funds are
            // created through addItem_Click and its dialog.
            aAddButton.Click += addItem_Click;
            dcgCashFunds.HeaderStrip.Items.Insert(0, aAddButton);

            // Runs before the grid removes the selected row; setting Cancel keeps the row.
            dcgCashFunds.BeforeSelectedDataDelete += dcgCashFunds_BeforeSelectedDataDelete;

        }


        /// <summary>
        /// Asks the service which dependent objects concern the selected fund. If the list is
        /// empty, deletion goes ahead with no dialog; otherwise a task dialog lists the objects.
        /// </summary>
        void dcgCashFunds_BeforeSelectedDataDelete(object sender, CancelEventArgs e)
        {
            // The cast relies on the grid's data source being the CashFundModel list set by
            // LoadData.
            var AListCheckObjectsInfo = m_cashFundsaService.CheckDeleteCashFund((CashFundModel)dcgCashFunds.SelectedData);
            if (AListCheckObjectsInfo.Count > 0)
            {
                ctrlCheckObjects crlCheckObjects = new ctrlCheckObjects(AListCheckObjectsInfo);
                crlCheckObjects.Caption = S.CashFundsManagementView_DeleteCheckCaption;
                crlCheckObjects.Description = S.CashFundsManagementView_DeleteCheckDescription;
                frmTaskDialogLayout AFrmCheckObjects = new frmTaskDialogLayout(crlCheckObjects);
                if (AFrmCheckObjects.ShowDialog() != DialogResult.OK)
                {
                    e.Cancel = true;
                }
                else
                {
                    // Even after OK, every listed item must be checked; e.g. with three items and
                    // two checked, the delete is canceled.
                    if (AListCheckObjectsInfo.Any(p_Co => p_Co.Checked == false))
                    {
                        e.Cancel = true;
                    }
                }
            }
        }

        /// <summary>
        /// The dialog starts with the new fund's cost center. If it is cancelled, the fund is
        /// dropped unsaved. On OK the fund gets the current user, note, cost center and permanence
        /// plus one Einlage position dated today, then it is saved through a model.
        /// </summary>
        private void addItem_Click(object sender, EventArgs e)
        {
            AddCashFundDialog dlgAddCashFund = new AddCashFundDialog(m_cashFundsaService);
            ts_DataCashFund cashFund = m_cashFundsaService.CreateNewCashFund();
            dlgAddCashFund.CostCenter = cashFund.CostCenter;
            if (dlgAddCashFund.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            cashFund.OwnerUser = ts_evt.Security.User;
            cashFund.Note = dlgAddCashFund.Note;
            cashFund.CostCenter = dlgAddCashFund.CostCenter;
            cashFund.IsPermanent = dlgAddCashFund.IsPermanent;
            ts_DataCashFundPosition cfPosition = m_cashFundsaService.CreateNewCashFundPosition();
            cfPosition.CashFund = cashFund;
            cfPosition.CashFundPositionReference = dlgAddCashFund.Reference;
            cfPosition.PositionValue = dlgAddCashFund.Amount;
            cfPosition.CashFundPositionType = CashFundPositionType.Einlage;
            // Called after CashFund, reference, value and type are set, so the position it
            // receives already carries them.
            cfPosition.CashFundStatus = m_cashFundsaService.GetFirstPositionStatus(cfPosition);
            cfPosition.PositionDate = DateTime.Today;
            cfPosition.Currency = dlgAddCashFund.Currency;
            // The rate is the currency's default and is not entered in the dialog.
            cfPosition.CurrencyRate = dlgAddCashFund.Currency.DefaultCurrencyRate;
            cashFund.CashFundPositions.Add(cfPosition);

            // On failure the warning ends the method, so nothing is opened and the grid is not
            // reloaded.
            OperationResult result = m_cashFundsaService.SaveCashFund(m_cashFundsaService.GetCashFundModel(cashFund));
            if (!result.Success)
            {
                m_messageService.Value.ShowWarning(result.Message);
                return;
            }
            // Passes the fund, not the saved model, so OpenCashFund asks the service for a fresh
            // model.
            OpenCashFund(cashFund);
            LoadData();
        }

        /// <summary>
        /// Callback of the link column; an argument that is not a CashFundModel, including null, is
        /// ignored.
        /// </summary>
        void OpenCashFundClick(Object o)
        {
            CashFundModel CashFoundModel = o as CashFundModel;
            if (CashFoundModel == null) { return; }
            OpenCashFund(CashFoundModel.CashFund);
        }

        private void OpenCashFund(ts_DataCashFund cashFund)
        {
            CashFundModel cashFundModel = m_cashFundsaService.GetCashFundModel(cashFund);
            OpenCashFund(cashFundModel);
        }

        /// <summary>
        /// Subscribes to Saved before running the details command, which receives the model under
        /// the key "cashFund".
        /// </summary>
        private void OpenCashFund(CashFundModel cashFundModel)
        {
            cashFundModel.Saved += cashFundModel_Saved;
            m_commandService.ExecuteCommand("jalbeno.order.CashFundDetailsView",
                                            new Dictionary<string, object>
                                                {
                                                    {"cashFund", cashFundModel}
                                                });
        }

        /// <summary>
        /// Saving in the details view changes nothing here; the grid refreshes only where LoadData
        /// is called.
        /// </summary>
        void cashFundModel_Saved(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Resets cost center, the inactive check box and the order number, then reloads; the user
        /// and period selections are kept.
        /// </summary>
        private void lblClearFilter_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            cboCostCenter.EditValue = null;
            chkWithInactive.Checked = false;
            txtOrderNo.Text = string.Empty;
            LoadData();
        }

        /// <summary>
        /// Builds a filter from the picker's period, the selected owner user and the cost centers,
        /// turns each loaded fund into a model and replaces the grid's data source with that list.
        /// </summary>
        private void LoadData()
        {
            // Kostenstellen
            IList<Jalbeno.DataClasses.Budget.ts_DataCostCenter> sCostCenters = null;
            // A selected cost center widens to itself and its children; with none selected,
            // CostCenters stays null.
            if (cboCostCenter.EditValue != null) { sCostCenters = ((Jalbeno.DataClasses.Budget.ts_DataCostCenter)cboCostCenter.EditValue).ChildAndSelfCostCenter; }
            var filter = new CashFundFilter
            {
                Period = extendedPeriodPicker.Period,
                UserOwner = cboUser.EditValue as DataClasses.Security.ts_DataUser,
                CostCenters = sCostCenters,
            };
            var cashFundModels = m_cashFundsaService.LoadCashFunds(filter).Select(cf => m_cashFundsaService.GetCashFundModel(cf)).ToList();
            dcgCashFunds.DataSource = cashFundModels;
        }
        private void btnOk_Click(object sender, EventArgs e)
        {
            LoadData();
        }

        private void cboPeriods_EditValueChanged(object sender, EventArgs e)
        {
            var information = cboPeriods.EditValue as ts_DataSpielzeit;
            // With no season selected, the picker falls back to BaseDatePeriod.
            var period = information != null ? information.Period : ts_DateTime.BaseDatePeriod;
            // Sets both the main and the current period to the season; LoadData reads only Period.
            extendedPeriodPicker.MainPeriod = period;
            extendedPeriodPicker.Period = period;
        }

        private void CashFundsManagementView_Load(object sender, EventArgs e)
        {
            // The first load runs here, after the constructor has filled the lookups and the
            // season preselection has set the period.
            this.LoadData();
        }
    }
}
