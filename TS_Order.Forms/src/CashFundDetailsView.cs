/*
 * Edits one cash fund, taken as a CashFundModel from the view configuration, in three areas:
 * header fields, a grid of positions with totals beneath it, and the list of orders paid from the
 * fund. Configure must run before anything else, because it sets the model that LoadData and the
 * grid handlers read. Save copies the header controls back into the model, saves it, and reloads
 * everything through LoadData. The next-status button hands the selected position to the service.
 * LoadData also works out, on every reload, whether the fund may still be edited and enables or
 * disables all editing controls together.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Jalbeno.Core;
using Jalbeno.Core.Commands;
using Jalbeno.Core.Forms;
using Jalbeno.Core.Forms.Grid;
using Jalbeno.Core.Forms.Regions;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Budget;
using Jalbeno.DataClasses.Global;
using Jalbeno.Framework;
using Jalbeno.Framework.Forms.Extensions;
using Jalbeno.Order.Forms.Properties;

namespace Jalbeno.Order.Forms
{
    /// <summary>
    /// A cash fund (opened with "cashFund", its model): its data, its positions (deposits and bookings,
    /// each moved on to its next status), its totals and the orders paid from it. Its owner's groups
    /// with the cash fund right edit it while it is not closed.
    /// </summary>
    public class CashFundDetailsView : ViewBase, IConfigurable<IViewConfiguration>
    {
        private readonly ICashFundService m_cashFundService;
        private readonly IMessageService m_messageService;
        private readonly TextBox txtNumber = new TextBox { ReadOnly = true };
        private readonly TextBox txtDescription = new TextBox();
        private readonly TextBox txtOwner = new TextBox { ReadOnly = true };
        private readonly LookUpEdit cboCostCenter = new LookUpEdit();
        private readonly DateTimePicker dtpOpenedOn = new DateTimePicker { Format = DateTimePickerFormat.Short, ShowCheckBox = true };
        private readonly DateTimePicker dtpClosedOn = new DateTimePicker { Format = DateTimePickerFormat.Short, ShowCheckBox = true };
        private readonly CheckBox chkPermanent = new CheckBox();
        private readonly ToolStrip tsHeader = new ToolStrip { GripStyle = ToolStripGripStyle.Hidden };
        private readonly ToolStripButton btnSave = new ToolStripButton(ImageResources.Save) { DisplayStyle = ToolStripItemDisplayStyle.ImageAndText };
        private readonly ToolStripButton btnNextStatus = new ToolStripButton(">");
        private readonly ctrlDataClassGrid dcgPositions = new ctrlDataClassGrid { Dock = DockStyle.Fill };
        private readonly CashFundTotals cashFundTotals = new CashFundTotals { Dock = DockStyle.Bottom };
        private readonly OrderListPages orderListPages = new OrderListPages { Dock = DockStyle.Fill };
        /// <summary>
        /// This stays null until Configure runs, and the grid's add and edit handlers dereference
        /// it.
        /// </summary>
        private CashFundModel m_model;

        public CashFundDetailsView(ICashFundService cashFundService, IMessageService messageService)
        {
            m_cashFundService = cashFundService;
            m_messageService = messageService;
            InitializeComponent();
            // InitializeGrid calls the cash fund service and loads currency data, so it is skipped
            // in the designer, where only the layout from InitializeComponent is needed.
            if (DesignUtilities.InDesignMode)
            {
                return;
            }
            InitializeGrid();
        }

        public void Configure(IViewConfiguration configuration)
        {
            // The bag must hold a CashFundModel under "cashFund"; a value of another type fails
            // the cast.
            m_model = (CashFundModel)configuration.PropertyBag["cashFund"];
            // A CashFundId of 0 means the fund is not yet saved and gets the "new" caption; for
            // example, id 12 instead gets the caption formatted with its fund number.
            Caption = m_model.CashFundId == 0 ? Resources.CashFundDetailsView_Configure_NewCashFundCaption : string.Format(Resources.CashFundDetailsView_Configure_CashFundCaption, m_model.CashFundNumber);
            LoadData();
        }

        /// <summary>
        /// The header table has four columns and each field takes a label cell and a control cell,
        /// so the seven fields fill four rows, the last holding only "permanent". The controls are
        /// added in the order split, header, toolstrip because the last one added docks first: the
        /// toolstrip lands at the very top, the header beneath it, and the split fills the rest.
        /// </summary>
        private void InitializeComponent()
        {
            btnSave.Text = Jalbeno.Core.Forms.Properties.Resources.ctrlDataClassGrid_Save;
            btnNextStatus.ToolTipText = Resources.CashFundDetailsView_PositionCashFundStatusColumnCaption;
            tsHeader.Items.AddRange(new ToolStripItem[] { btnSave, btnNextStatus });
            btnSave.Click += (sender, e) => Save();
            btnNextStatus.Click += (sender, e) => SetPositionToNextStatus();

            TableLayoutPanel header = new TableLayoutPanel { Dock = DockStyle.Top, ColumnCount = 4, Height = 110, Padding = new Padding(4) };
            AddField(header, Resources.CashFundsManagementView_InitializeGrid_CashFundNumber_ColumnHeader, txtNumber);
            AddField(header, Resources.CashFundsManagementView_InitializeGrid_Person_ColumnHeader, txtOwner);
            AddField(header, Resources.CashFundsManagementView_InitializeGrid_CostCenter_ColumnHeader, cboCostCenter);
            AddField(header, Resources.CashFundsManagementView_InitializeGrid_Description_ColumnHeader, txtDescription);
            AddField(header, Resources.CashFundsManagementView_InitializeGrid_OpenedOn_ColumnHeader, dtpOpenedOn);
            AddField(header, Resources.CashFundsManagementView_InitializeGrid_ClosedOn_ColumnHeader, dtpClosedOn);
            AddField(header, Resources.CashFundsManagementView_InitializeGrid_Permanent_ColumnHeader, chkPermanent);

            SplitContainer split = new SplitContainer { Dock = DockStyle.Fill, Orientation = Orientation.Horizontal };
            split.Panel1.Controls.Add(dcgPositions);
            split.Panel1.Controls.Add(cashFundTotals);
            split.Panel2.Controls.Add(orderListPages);
            Controls.Add(split);
            Controls.Add(header);
            Controls.Add(tsHeader);
            Size = new Size(800, 600);
        }

        private static void AddField(TableLayoutPanel table, string caption, Control control)
        {
            control.Dock = DockStyle.Fill;
            table.Controls.Add(new Label { Text = caption, AutoSize = true, Anchor = AnchorStyles.Left });
            table.Controls.Add(control);
        }

        private void InitializeGrid()
        {
            // The cost centre list holds only the centres the service returns for writing.
            cboCostCenter.SetData("Description", m_cashFundService.GetCostCentersToWrite());
            dcgPositions.IsMenuVisible = true;
            // LoadData overwrites this value according to the writable state.
            dcgPositions.AllowAddNew = true;
            dcgPositions.Columns.Add(new GridColumn("CashFundPositionNumber", Resources.CashFundDetailsView_PostionNumberColumnCaption, typeof(string), 60));
            dcgPositions.Columns.Add(new GridColumn("PositionDate", Resources.CashFundDetailsView_PositionDateColumnCaption, typeof(DateTime), 80) { Format = "d" });
            dcgPositions.Columns.Add(new GridColumn("CashFundPositionReference", Resources.CashFundDetailsView_PositionReferenceColumnCaption, typeof(string), 100));
            dcgPositions.Columns.Add(new GridColumn("Description", Resources.CashFundDetailsView_PositionDescriptionColumnCaption, typeof(string), 200));
            dcgPositions.Columns.Add(new GridColumn("PositionValue", Resources.CashFundDetailsView_PositionValueColumnCaption, typeof(decimal), 80) { Format = "N2" });
            // The currency choices are the EUR-unit currencies, the same list from which new
            // positions take their default.
            dcgPositions.Columns.Add(new LookupGridColumn("Currency", Resources.CashFundDetailsView_PositionCurrencyColumnCaption, typeof(ts_DataCurrency), 60,
                new GridColumnLookupConfiguration { DisplayMember = "CurrencyName", DataSource = ts_DataCurrency_C.GetCurrenciesByUnit(CurrencyUnit.EUR) }));
            // Status is read-only in the grid; it changes only through the next-status button.
            dcgPositions.Columns.Add(new EnumGridColumn<CashFundStatus>("CashFundStatus", Resources.CashFundDetailsView_PositionCashFundStatusColumnCaption, 80) { AllowEditing = false });
            dcgPositions.AddingNew += (sender, e) =>
            {
                // A new position is a booking on the fund's cost centre, dated today, in the fund's
                // first status.
                ts_DataCashFundPosition position = m_cashFundService.CreateNewCashFundPosition();
                // Linking the position to the fund's data object is what places it in this fund.
                position.CashFund = m_model.CashFund;
                position.CashFundPositionType = CashFundPositionType.costcenter;
                position.PositionDate = DateTime.Today;
                // This is null if no EUR-unit currency exists.
                position.Currency = ts_DataCurrency_C.GetCurrenciesByUnit(CurrencyUnit.EUR).FirstOrDefault();
                // The status is set last and is derived from the position itself, which by then
                // carries its fund, type and date.
                position.CashFundStatus = m_cashFundService.GetFirstPositionStatus(position);
                e.NewObject = position;
            };
            // The model is handed to the totals again after each cell edit, so they reflect the
            // changed positions.
            dcgPositions.AfterEdit += (sender, e) => cashFundTotals.Model = m_model;
        }

        private void LoadData()
        {
            txtNumber.Text = m_model.CashFundNumber;
            txtDescription.Text = m_model.Description;
            // A fund without an owner shows an empty owner field.
            txtOwner.Text = m_model.UserOwner == null ? string.Empty : m_model.UserOwner.FullUserName;
            cboCostCenter.EditValue = m_model.CostCenter;
            SetDate(dtpOpenedOn, m_model.OpenedOn);
            SetDate(dtpClosedOn, m_model.ClosedOn);
            chkPermanent.Checked = m_model.IsPermanent;
            dcgPositions.DataSource = m_model.Positions;
            cashFundTotals.Model = m_model;
            orderListPages.LoadData(m_model.Orders, m_model);

            // Both conditions are required: a closed fund stays read-only even for a user with
            // write permission, and an open fund stays read-only without it.
            bool writable = m_model.NotClosed && m_cashFundService.HasWritePermissionOnCashFund(m_model);
            foreach (Control control in new Control[] { txtDescription, cboCostCenter, dtpOpenedOn, dtpClosedOn, chkPermanent })
            {
                control.Enabled = writable;
            }
            dcgPositions.AllowEditing = writable;
            // This overrides the true set in InitializeGrid.
            dcgPositions.AllowAddNew = writable;
            btnSave.Enabled = writable;
            btnNextStatus.Enabled = writable;
        }

        /// <summary>
        /// For a null date the picker is only unchecked and keeps its previous value, which Save
        /// ignores because it reads unchecked pickers as null.
        /// </summary>
        private static void SetDate(DateTimePicker picker, DateTime? date)
        {
            picker.Checked = date != null;
            if (date != null)
            {
                picker.Value = date.Value;
            }
        }

        private void Save()
        {
            // This commits a cell still being edited into its position before the model is saved,
            // so the last typed value is included.
            dcgPositions.FinishEditing();
            m_model.Description = txtDescription.Text;
            m_model.CostCenter = cboCostCenter.EditValue as ts_DataCostCenter;
            // An unchecked picker stores null, and .Date drops the time of day.
            m_model.OpenedOn = dtpOpenedOn.Checked ? dtpOpenedOn.Value.Date : (DateTime?)null;
            m_model.ClosedOn = dtpClosedOn.Checked ? dtpClosedOn.Value.Date : (DateTime?)null;
            m_model.IsPermanent = chkPermanent.Checked;
            string message;
            // A failed save only shows the message; the edited values remain in the model.
            if (!m_model.Save(out message))
            {
                m_messageService.ShowWarning(message);
            }
            // The reload runs whether or not the save succeeded, so the controls, totals and
            // writable state follow the model as it now stands.
            LoadData();
        }

        private void SetPositionToNextStatus()
        {
            // Without a current row, the button does nothing.
            ts_DataCashFundPosition position = dcgPositions.Current as ts_DataCashFundPosition;
            if (position == null)
            {
                return;
            }
            OperationResult result = m_cashFundService.SetPositionToNextStatus(position);
            // The message is shown whenever it is non-empty, regardless of the operation's
            // outcome.
            if (!string.IsNullOrEmpty(result.Message))
            {
                m_messageService.ShowWarning(result.Message);
            }
            // Rereading the grid makes the status column show what the service changed.
            dcgPositions.RereadDataFromDatasource();
        }
    }
}
