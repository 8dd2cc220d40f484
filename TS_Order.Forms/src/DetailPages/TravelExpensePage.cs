/*
 * Detail page that edits the travel expense part of an order: a note bound through a
 * BindingSource, a grid of cost lines wrapped in TravelExpenseOrderPositionModel, a sum grid and a
 * grid of travelers. Setting OrderModel points all of these at the same order and reloads them.
 * Selection changes in the position grid refresh the sums, and a change in the sum grid makes the
 * position grid reread its rows. Save first ends pending edits, then writes the unwrapped
 * positions back to the order's OrderPositions list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using Jalbeno.Core;
using Jalbeno.Core.Forms;
using Jalbeno.Core.Forms.Grid;
using Jalbeno.Core.Interfaces;
using Jalbeno.Core.Settings;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Budget;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Personal;
using Jalbeno.Framework;
using Jalbeno.Order.Forms.Properties;
using Jalbeno.Order.Settings;

namespace Jalbeno.Order.Forms.DetailPages
{
	public partial class TravelExpensePage : UserControl, IOrderDetailPage
	{
		readonly IOrderService m_orderService;
		readonly ISettingsService m_settingsService;
		readonly Lazy<IContactViewService> m_contactViewService;
		OrderModel m_orderModel;
		/// <summary>
		/// Created on the first new traveler row and reused afterwards as the factory for
		/// ts_DataOrderTraveler objects.
		/// </summary>
		ts_DataOrderTraveler_C m_orderTravelerDal;

		public TravelExpensePage(IOrderService orderService, ISettingsService settingsService, Lazy<IContactViewService> contactViewService)
		{
			InitializeComponent();
			m_orderService = orderService;
			m_settingsService = settingsService;
			m_contactViewService = contactViewService;
			// In the designer no services are available, so the bindings and grid columns are left
			// unconfigured.
			if (DesignUtilities.InDesignMode)
			{
				return;
			}
			InitializeDataBindings();
			InitializeGrid();
			InitializeTravelersGrid();
		}

		void InitializeTravelersGrid()
		{
			// The lookup list is fetched from GetTravelers when needed, not from a fixed data
			// source.
			dcgTravelers.Columns.Add(new LookupGridColumn("Traveler", Resources.TravelExpensePage_TravelersGrid_TravelerColumnCaption, typeof(ts_DataPersonal), 120, new GridColumnLookupConfiguration { ColumnNames = "Searchname, Firstname", AllowNull = false, DynamicDataSource = GetTravelers }));
			dcgTravelers.Columns.Add(new GridColumn("Note", Resources.TravelExpensePage_TravelersGrid_NoteColumnCaption, typeof(string)));
			dcgTravelers.AllowAddNew = true;
			dcgTravelers.AllowEditing = true;
			dcgTravelers.ExtendLastColumn = true;
			dcgTravelers.EnableSmartSave = false;
			// New rows get their object from DCGTravelersOnAddingNew rather than from a default
			// constructor.
			dcgTravelers.AddingNew += DCGTravelersOnAddingNew;
			tsbtnNewContact.Image = ImageResources.AddSoloist;
		}

		void DCGTravelersOnAddingNew(object sender, AddingNewEventArgs addingNewEventArgs)
		{
			if (m_orderTravelerDal == null)
			{
				m_orderTravelerDal = new ts_DataOrderTraveler_C(Global.ts_evt.aktConnection, -1);
			}
			ts_DataOrderTraveler person = m_orderTravelerDal.GetNew();
			// m_orderModel must be set before a row is added, since each new traveler is linked to
			// the current order here.
			person.Order = m_orderModel.Order;
			addingNewEventArgs.NewObject = person;
		}

		object GetTravelers(object arg)
		{
			// Builds a fresh list of every address kind, limited to active persons; the argument
			// is not used.
			return new ts_DataPersonal_C(Global.ts_evt.aktConnection, new PersonFilter
			{
				Adressart = ts_DataContactCategory.ts_Adressart.Alle,
				ActiveInactiveFilter = FilterActiveInactivePersons.NurAktive
			});
		}

		void InitializeDataBindings()
		{
			txtNote.DataBindings.Add("Text", bs, "Note");
		}

		void InitializeGrid()
		{
			// Falls back to a new OrderSettings when none is stored, so orderSettings is never
			// null below.
			var orderSettings = m_settingsService.GetGlobalSetting<OrderSettings>() ?? new OrderSettings();
			fgPositions.AllowAddNew = true;
			fgPositions.EnableCursor = true;
			fgPositions.Columns.Add(new EnumGridColumn<TravelExpensePositionType>("PositionType", Resources.TravelExpensePage_InitializeGrid_PositionType_ColumnCaption, 60));
			fgPositions.Columns.Add(new GridColumn("Date", Resources.TravelExpensePage_InitializeGrid_Date_ColumnCaption, typeof(DateTime)) { Width = 60, Format = "d" });
			fgPositions.Columns.Add(new GridColumn("Start", Resources.TravelExpensePage_InitializeGrid_Start_ColumnCaption, typeof(DateTime)) { Width = 40, Format = "t" });
			fgPositions.Columns.Add(new GridColumn("End", Resources.TravelExpensePage_InitializeGrid_End_ColumnCaption, typeof(DateTime)) { Width = 40, Format = "t" });
			fgPositions.Columns.Add(new GridColumn("Quantity", Resources.TravelExpensePage_InitializeGrid_Quantity_ColumnCaption, typeof(double)) { Width = 30, Format = "N2" });
			fgPositions.Columns.Add(new GridColumn("NetPrice", Resources.TravelExpensePage_InitializeGrid_Price_ColumnCaption, typeof(double)) { Width = 30, Format = "N2" });
			fgPositions.Columns.Add(new GridColumn("NetPriceTotal", Resources.TravelExpensePage_InitializeGrid_TotalNetPrice_ColumnCaption, typeof(double)) { Width = 30, Format = "N2" });
			fgPositions.Columns.Add(new LookupGridColumn("Tax", Resources.TravelExpensePage_InitializeGrid_Tax_ColumnCaption, typeof(ts_DataTaxes), 40, new GridColumnLookupConfiguration { ColumnNames = "Name", ColumnWidths = "30", DataSource = Global.ts_evt.BasicCache.GetData_C<ts_DataTaxes_C>(Global.ts_BasicData.Type_Tax) }));
			fgPositions.Columns.Add(new GridColumn("Price", Resources.TravelExpensePage_InitializeGrid_Total_ColumnCaption, typeof(double)) { Width = 50, Format = "N2" });
			fgPositions.Columns.Add(new GridColumn("TrainNumber", Resources.TravelExpensePage_InitializeGrid_TrainNumber_ColumnCaption, typeof(string)) { Width = 65 });
			fgPositions.Columns.Add(new GridColumn("ReservationNumber", Resources.TravelExpensePage_InitializeGrid_ReservationNumber_ColumnCaption, typeof(string)) { Width = 120 });
			fgPositions.Columns.Add(new LookupGridColumn("TransportMode", Resources.TravelExpensePage_InitializeGrid_TransportMode_ColumnCaption, typeof(string), 70, new GridColumnLookupConfiguration { ColumnWidths = "30", DataSource = orderSettings.TransportModes }));
			fgPositions.ExtendColumnNumber = 6;
			fgPositions.AddingNew += fgPositions_AddingNew;
		}

		void fgPositions_AddingNew(object sender, AddingNewEventArgs e)
		{
			// New cost lines are always created as normal positions of the current order.
			var pos = m_orderService.GetNewPos(OrderModel.Order, ts_DataOrderPos.PositionTypes.Normal);
			pos.Order = OrderModel.Order;
			// The grid holds view models, not raw positions; Save unwraps them again through
			// Position.
			e.NewObject = new TravelExpenseOrderPositionModel(pos, m_orderService);
		}

		public OrderModel OrderModel
		{
			get { return m_orderModel; }
			set
			{
				// The model is stored and handed to the supplier selector before LoadData, which
				// reads it. A null value leaves the grids showing their previous data because
				// LoadData returns early.
				m_orderModel = value;
				supplierSelector1.OrderModel = value;
				LoadData();
			}
		}

		void LoadData()
		{
			if (m_orderModel == null) return;
			bs.DataSource = m_orderModel;
			// The positions are wrapped in new view models on each load; this list is what Save
			// later reads back from fgPositions.DataSource.
			var viewModels = m_orderModel.OrderPositions.Select(op => new TravelExpenseOrderPositionModel(op, m_orderService)).ToList();
			fgPositions.DataSource = viewModels;
			positionSumGrid1.FillCalculation(false, m_orderModel);
			dcgTravelers.DataSource = m_orderModel.Travelers;
		}

		#region ISaveableContent Members

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public OperationResult CanSave
		{
			get
			{
				// Always succeeds; the page does no validation of its own.
				return OperationResult.Succeeded();
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool IsDirty
		{
			get
			{
				// Reads only the order's own dirty flag, so OrderModel must be set before this is
				// queried.
				return OrderModel.Order.IsDirty;
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public OperationResult Save()
		{
			// Shared edits are committed first, then the position grid, so the list copied next
			// holds the latest cell values.
			FinishEditing();
			fgPositions.FinishEditing(false);
			// Replaces the order's position list as a whole, so rows deleted in the grid drop out
			// and rows added there are taken over.
			m_orderModel.Order.OrderPositions = (fgPositions.DataSource as List<TravelExpenseOrderPositionModel>).Select(tp => tp.Position).ToList();
			bs.EndEdit();
			return OperationResult.Succeeded();
		}

		#endregion

		#region IOrderDetailTab members

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public void SetEnabled(bool writableData)
		{
			// Toggles editing for the supplier selector, note, position grid and sum grid
			// together.
			supplierSelector1.SetEnabled(writableData);
			txtNote.Enabled = writableData;
			fgPositions.AllowEditing = writableData;
			positionSumGrid1.SetEnabled(writableData);
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public void FinishEditing()
		{
			supplierSelector1.FinishEditing();
			dcgTravelers.FinishEditing(false);
			bs.EndEdit();
		}
		#endregion

		void positionSumGrid1_CalculationPositionsChanged(object sender, EventArgs e)
		{
			// A change in the sum grid can alter position values, so the position grid rereads
			// them from its data source.
			fgPositions.RereadDataFromDatasource();
		}

		void fgPositions_SelectedDataChanged(object sender, EventArgs e)
		{
			// Ignored until an order is assigned, since the sums are computed from OrderModel.
			if (m_orderModel == null)
			{
				return;
			}
			positionSumGrid1.FillCalculation(false, OrderModel);
		}

		void tsbtnNewContact_Click(object sender, EventArgs e)
		{
			// The contact service is resolved on the first click. A null result means no contact
			// was created, and nothing changes.
			AddContactResult addContactResult = m_contactViewService.Value.AddContact(new AddContactParameter());
			if (addContactResult == null)
			{
				return;
			}
			// Without a current traveler row, AddNew creates one through DCGTravelersOnAddingNew
			// and Current is read again; otherwise the new contact replaces the traveler of the
			// current row.
			ts_DataOrderTraveler traveler = dcgTravelers.Current as ts_DataOrderTraveler;
			if (traveler == null)
			{
				dcgTravelers.AddNew();
			}
			traveler = (dcgTravelers.Current as ts_DataOrderTraveler);
			// Still null if no row could be added, in which case the new contact is not assigned.
			if (traveler == null)
			{
				return;
			}
			traveler.Traveler = addContactResult.Person;
		}
	}
}
