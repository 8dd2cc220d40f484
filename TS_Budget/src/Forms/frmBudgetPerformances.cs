/*
 * Shows the performances chosen by an activity filter in an editable grid of budget figures:
 * seats, visitor counts, income scenarios and one value column per cost type. The constructor
 * builds the controls, defines the grid columns with permission-based editability, restores the
 * saved filter or falls back to a season period, then loads rows. LoadData fills the grid from
 * PerformancesBg.GetPerformanceBGList, and the refresh button reruns it. Cost cells are unbound
 * and go through GetCost and SetCost, which save cost records at once. Closing the view stores the
 * column layout and the filter, which are read back on the next construction.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Jalbeno.Core;
using Jalbeno.Core.Forms;
using Jalbeno.Core.Forms.Grid;
using Jalbeno.Core.Forms.Regions;
using Jalbeno.Core.Settings;
using Jalbeno.Core.SUPA;
using Jalbeno.Dispo.Forms.Activities;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.DataClasses.Dispo.Ticketing;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Security;
using Jalbeno.Framework;
using Jalbeno.Framework.Forms;
using Jalbeno.Framework.Tools;
using Jalbeno.Budget.Forms.BudgetSettings;
using Jalbeno.Budget.Properties;
using CoreFormsResources = Jalbeno.Core.Forms.Properties.Resources;

// ReSharper disable once CheckNamespace
namespace Jalbeno.Budget.Forms
{
	[ViewInfo(Name = "Budget Spielplan", Id = "Jalbeno.Budget.frmBudgetPerformances")]
	public class frmBudgetPerformances : ViewBase
	{
		/// <summary>
		/// Standard numeric format with two decimals, shared by the money and cost columns.
		/// </summary>
		private const string N2 = "N2";
		/// <summary>
		/// Custom percent format that multiplies by 100, so a stored ratio of 0.125 shows as
		/// "12.50%".
		/// </summary>
		private const string Proz = "0.00%";
		private readonly IActivityViewService m_activityViewService;
		private readonly IMessageService m_messageService;
		private readonly IColorService m_colorService;
		private readonly ISettingsService m_settingsService;
		private IContainer components;
		private ctrlDataClassGrid dg;
		private ToolStrip toolStrip;
		private ToolStripButton tsmiPrint;
		private SplitContainer splitContainer1;
		private ActivityFilterControl activityFilterControl1;
		private Button btnOK;
		private Panel pnlButton;
		private Button btnSettings;
		/// <summary>
		/// Order matters: controls must exist before anything touches them, and the settings
		/// service must be assigned before InitializeDataGrid reads the saved column layout.
		/// </summary>
		public frmBudgetPerformances(IActivityViewService activityViewService, IMessageService messageService, IColorService colorService, ISettingsService settingsService)
		{
			InitializeComponent();
			// In the designer the constructor stops here, leaving every service field null.
			if (DesignUtilities.InDesignMode) return;
			tsmiPrint.Image = ImageResources.GenericPrint;
			btnOK.Image= ImageResources.Refresh;
			m_colorService = colorService;
			m_settingsService = settingsService;
			// Overrides several grid flags the designer set, because InitializeComponent already
			// ran.
			InitializeDataGrid();
			m_messageService = messageService;
			m_activityViewService = activityViewService;
			// Null when nothing was saved yet, in which case the control keeps its own default
			// filter.
			var filter = m_settingsService.GetUserSetting<ActivityFilter>(BudgetFilterSettingsInfo);
		    if (filter!=null)
		    {
		        activityFilterControl1.ActivityFilter = filter;
		    }
		    // An empty period or the base period counts as no real choice, so a season period is
		    // used instead.
		    if (activityFilterControl1.ActivityFilter.Period.IsEmpty || activityFilterControl1.ActivityFilter.Period== ts_DateTime.BaseDatePeriod)
		    {
		        //Current/Best fitting Period
		        var ss = ts_DataSpielzeit_C.GetCurrentOrBesetFittingSeason();
		        // If no season is found, nothing is loaded and the grid stays empty until the
		        // refresh button is pressed.
		        if (ss!=null)
		        {
                    activityFilterControl1.ActivityFilter.Period = ss.Period;
                    LoadData();
                }
                
            }
            else
		    {
		        LoadData();
		    }
		    // Limits which parts of the filter control the user can see for this view.
		    activityFilterControl1.VisibleFilter = ActivityFilterControl.VisibleActivityFilter.PeriodsBoxPublic | ActivityFilterControl.VisibleActivityFilter.OpenAuffOnly;
            // Subscribed last, so a view whose constructor stopped early for the designer never
            // saves settings.
            ViewClosing += OnViewClosing;
		}
        /// <summary>
        /// Both settings share the "BudgetGrid" section and differ only by key; changing a key
        /// orphans the stored value.
        /// </summary>
        private static readonly SettingsInfo BudgetGridColumnSettingsInfo = new SettingsInfo { Section = "BudgetGrid", Key = "ColumnSettings" };
        private static readonly SettingsInfo BudgetFilterSettingsInfo = new SettingsInfo { Section = "BudgetGrid", Key = "Filter" };
        /// <summary>
        /// Saves the grid layout and the current filter on every close; the close itself is never
        /// cancelled here.
        /// </summary>
        private void OnViewClosing(object sender, CancelEventArgs cancelEventArgs)
		{
			var colSettings = dg.GetColumnSettings();
			m_settingsService.SetUserSetting(BudgetGridColumnSettingsInfo, colSettings);
		    m_settingsService.SetUserSetting(BudgetFilterSettingsInfo,activityFilterControl1.ActivityFilter);
		}
	    public override string Text => Resources.frmBudgetPerformances_Text;
	    private void InitializeDataGrid()
		{
			// Budget columns are writable only when both detail and cost permissions are above
			// Read; one missing right makes them all read-only.
			var write = ts_DataAuffDetails_C.GetPermission() > ts_enumRight.Read && ts_DataCostActivity_C.GetPermission()>ts_enumRight.Read;
			dg.AllowDelete = false;
			dg.AllowAddNew = false;
			dg.EnableSmartSave = true;
			dg.EnableCursor = true;
            dg.ExtendLastColumn = false;
            dg.AllowSorting = true;
            dg.AllowFiltering = true;
				// The day column shows the start date formatted as a short weekday name.
				dg.Columns.Add(new GridColumn("Date", Resources.frmBudgetPerformances_ColumnDay_Caption, typeof(DateTime), 30) { AllowEditing = false, Format="ddd.", FontStyleAndColor =  SetDayStyle});
				dg.Columns.Add(new GridColumn("Start", Resources.frmBudgetPerformances_ColumnDateTime_Caption, typeof(DateTime), 70) { AllowEditing = false, Format = "d", FontStyleAndColor = SetDateStyle });
				// Computed from the row's activity on each draw; the null setter leaves it without
				// a write path.
				dg.Columns.Add(new UnboundGridColumn("Times", CoreFormsResources.frmBudgetPerformances_ColumnTime_Caption, typeof(string), o => ((PerformancesBg)o).Activity.Times(), null) { Width = 78});
				dg.Columns.Add(new GridColumn("GenreName", Resources.frmBudgetPerformances_ColumnGenre_Caption, typeof(string), 70) { AllowEditing = false, FontStyleAndColor = SetGenreStyle });
				dg.Columns.Add(new GridColumn("EventName", Resources.frmBudgetPerformances_ColumnType_Caption, typeof(string), 40) { AllowEditing = false, FontStyleAndColor = SetActivityTypeStyle });
				dg.Columns.Add(new GridColumn("ProductionName", Resources.frmBudgetPerformances_ColumnProduction_Caption, typeof(string), 150) { AllowEditing = false, FontStyleAndColor = SetTitleStyle });
				dg.Columns.Add(new GridColumn("CostUnitNo", Resources.frmBudgetPerformances_ColumnCostUnit_Caption, typeof(string), 100) { AllowEditing = false});
				dg.Columns.Add(new GridColumn("StageName", Resources.frmBudgetPerformances_ColumnStage_Caption, typeof(string), 80) { AllowEditing = false});
			// Unlike most checks here this one is inclusive, so plain Read permission already
			// enables the button that opens the subscription dialog.
			var colSubscriptionName = new GridColumn("SubsctiptionNames", Resources.frmBudgetPerformances_ColumnSubscription_Caption, typeof(string), 150);
			if (ts_DataAbo_Auff_C.GetPermission() >= ts_enumRight.Read)
			{
				colSubscriptionName.AllowEditing = true;
				colSubscriptionName.ButtonAction = OpenSubscriptionDialog;
			}
			dg.Columns.Add(colSubscriptionName);
			dg.Columns.Add(new GridColumn("Places", Resources.frmBudgetPerformances_ColumnSeats_Caption, typeof(int?), 50) { AllowEditing = write, Format = "N0", FontStyleAndColor = SetPlacesStyle });
			dg.Columns.Add(new GridColumn("VisitorsQuota", Resources.frmBudgetPerformances_ColumnVisitorsQuota_Caption, typeof(int?), 50) { AllowEditing = write, Format= "N0" });
			dg.Columns.Add(new GridColumn("VisitorsActual", Resources.frmBudgetPerformances_ColumnVisitorsActual_Caption, typeof(int?), 50) { AllowEditing = write, Format = "N0" });
			// Each row gets its own list of seating plans, built by SeatingPlanSource from the
			// activity's stage.
			dg.Columns.Add(new LookupGridColumn("SpecialSeatingPlan", CoreFormsResources.frmBudgetPerformances_ColumnSeatinPlan_Caption, typeof(ts_DataSeatingPlan), 50, new GridColumnLookupConfiguration
			{
				AllowNull = true,
				AutoComplete = true,
				ColumnNames = "Name",
				ColumnWidths = "100",
				DynamicDataSource = SeatingPlanSource,
				DisplayMember = "Name"
			}) { FontStyleAndColor = SetSeatingPlanFont });
            // The price list is taken once while the grid is built: inactive prices and price
            // number 0 are excluded, and the rest is sorted by short name.
            dg.Columns.Add(new LookupGridColumn("PriceGroup", Resources.frmBudgetPerformances_ColumnPriceGroup_Caption, typeof(ts_DataPreise), 50, new GridColumnLookupConfiguration
            {
                AllowNull = true,
                AutoComplete = true,
                ColumnNames = "ShortName,Name",
                ColumnWidths = "50;100",
                DataSource = ts_evt.BasicCache.GetData_C<ts_DataPreise_C>(ts_BasicData.ts_DataPreise).Where(n=>!n.IsInactive && n.PreisNr!=0).OrderBy(n=>n.ShortName).ToList(),
                DisplayMember = "ShortName"
            }) {AllowEditing = ts_Security.IsMemberInDatabaseRole("Vorverkauf ändern") || ts_DataAuff_C.GetPermission() > SQLRight.Read,
                FontStyleAndColor = SetPriceGroupFont});
            // The sale state column exists only when status entries are cached; with an empty list
            // the grid has no such column at all.
            var vkStatusList = ts_evt.BasicCache.GetData_C<ts_DataVKStatus_C>(ts_BasicData.ts_DataVKStatus).OrderBy(n=>n.ShortName).ToList();
			if (vkStatusList.Any())
			{
				dg.Columns.Add(new LookupGridColumn("SaleState", Resources.frmBudgetPerformances_ColumnSaleState_Caption, typeof(ts_DataVKStatus), 50, new GridColumnLookupConfiguration
				{
					AllowNull = true,
					AutoComplete = true,
					ColumnNames = "ShortName,Name",
					ColumnWidths = "50;100",
					DataSource = vkStatusList,
					DisplayMember = "ShortName"
				}) { AllowEditing = ts_Security.IsMemberInDatabaseRole("Vorverkauf ändern") || ts_DataAuff_C.GetPermission() > SQLRight.Read});
			}
			// Editable income values use the same combined write permission as seats and visitors.
			dg.Columns.Add(new GridColumn("IncomeActualIsTemporary", Resources.frmBudgetPerformances_ColumnIncomeActualIsTemporary_Caption, typeof(bool), 40) { AllowEditing = write});
			dg.Columns.Add(new GridColumn("IncomeActual", Resources.frmBudgetPerformances_ColumnIncomeActual_Caption, typeof(double?), 80) { AllowEditing = write, Format = N2, NoteText = NoteText  });
			dg.Columns.Add(new GridColumn("IncomeMax", Resources.frmBudgetPerformances_ColumnIncomeMax_Caption, typeof(double?), 80) { AllowEditing = write, Format = N2, FontStyleAndColor = FontStyleAndColor});
			// The actual-to-max ratio and the middle-case values are read-only, while the worst
			// and best percent columns follow the write permission.
			dg.Columns.Add(new GridColumn("IncomeActualMaxProz", Resources.frmBudgetPerformances_ColumnIncomeActualMaxPercant_Caption, typeof(double), 50) { AllowEditing = false , Format = Proz});
			dg.Columns.Add(new GridColumn("IncomeWorstCase", Resources.frmBudgetPerformances_ColumnIncomeWorstCase_Caption, typeof(double?), 80) { AllowEditing = write, Format = N2 });
			dg.Columns.Add(new GridColumn("IncomeWorstCaseProz", Resources.frmBudgetPerformances_IncomeWorstCasePercent_Caption, typeof(double), 50) { AllowEditing = write, Format = Proz });
			dg.Columns.Add(new GridColumn("IncomeMiddleCase", Resources.frmBudgetPerformances_ColumnIncomeMiddleCase_Caption, typeof(double), 80) { AllowEditing = false , Format = N2 });
			dg.Columns.Add(new GridColumn("IncomeMiddleCaseProz", Resources.frmBudgetPerformances_ColumnIncomeMiddleCasePercent_Caption, typeof(double), 50) { AllowEditing = false , Format = Proz});
			dg.Columns.Add(new GridColumn("IncomeBestCase", Resources.frmBudgetPerformances_ColumnIncomeBestCase_Caption, typeof(double?), 80) { AllowEditing = write , Format = N2 });
			dg.Columns.Add(new GridColumn("IncomeBestCaseProz", Resources.frmBudgetPerformances_ColumnIncomeBestCasePercent_Caption, typeof(double), 50) { AllowEditing = write , Format = Proz});
			dg.Columns.Add(new GridColumn("BudgetNote", Resources.frmBudgetPerformances_ColumnNote_Caption, typeof(string), 50) { AllowEditing = write, Format = "N0" });
			// Every cost type whose ProPerformance is not No becomes an extra column, named "cost"
			// plus its value.
			var costs = ts_evt.BasicCache.GetData_C<DataClasses.CostManagement.ts_DataCostTypes_C>(ts_BasicData.ts_DataCostType).Where(aa => aa.ProPerformance != CostsPer.No);
			foreach (var cost in costs)
			{
				// The cost type object is passed as column data, so GetCost and SetCost know which
				// cost a cell belongs to.
				dg.Columns.Add(new UnboundGridColumn("cost" + cost.Value, cost.Name, typeof(float?), GetCost, SetCost, cost) { AllowEditing = ts_DataCostActivity_C.GetPermission() > ts_enumRight.Read, Format = N2});
			}
            // Applied after every column, including the cost columns, has been added, so a saved
            // layout can reach them too.
            var colSettings = m_settingsService.GetUserSetting<List<FlexGridColumnSettings>>(BudgetGridColumnSettingsInfo);
            dg.ApplyColumnSettings(colSettings);
        }
		/// <summary>
		/// Supplies the note text on IncomeActual cells from the row's field history for that
		/// property.
		/// </summary>
		private string NoteText(object o)
		{
			var bg = (PerformancesBg)o;
			return bg.GetFieldHistoryText("IncomeActual");
		}
	    /// <summary>
	    /// Evaluated per row: only plans whose StageId equals the activity's ZrNr are offered.
	    /// </summary>
	    private object SeatingPlanSource(object o)
	    {
	        var activity = ((PerformancesBg)o).Activity;
	        return ts_evt.BasicCache.GetData_C<ts_DataSeatingPlan_C>(ts_BasicData.ts_DataSeatingPlan)
	            .Where(n => n.StageId == activity.ZrNr).ToList();
        }
		/// <summary>
		/// Greys the IncomeMax text when the activity has no details record or no IncomeMax value
		/// stored.
		/// </summary>
		private FontStyleAndColor? FontStyleAndColor(object o)
		{
			var act = ((PerformancesBg)o).Activity;
			return new FontStyleAndColor
			{
				Colors = new BackAndForeColor(Color.Empty, act.AuffDetails != null && act.AuffDetails.IncomeMax != null ? Color.Empty : Color.DimGray)
			};
		}
		/// <summary>
		/// Greys the seating plan text unless a special plan id is stored in the activity details.
		/// </summary>
		private FontStyleAndColor? SetSeatingPlanFont(object o)
		{
			var act = ((PerformancesBg)o).Activity;
			return new FontStyleAndColor
			{
				Colors = new BackAndForeColor(Color.Empty, act.AuffDetails != null && act.AuffDetails.SpecialSeatingPlanId != null ? Color.Empty : Color.DimGray)
			};
		}
		/// <summary>
		/// Greys the price group text while the activity has no PreisNr of its own.
		/// </summary>
		private FontStyleAndColor? SetPriceGroupFont(object o)
		{
			var act = ((PerformancesBg)o).Activity;
			return new FontStyleAndColor
			{
				Colors = new BackAndForeColor(Color.Empty, act.PreisNr != null ? Color.Empty : Color.DimGray)
			};
		}

		/// <summary>
		/// Greys the seat count unless the activity carries SpecialPlaces.
		/// </summary>
		private FontStyleAndColor? SetPlacesStyle(object o)
		{
			var act = ((PerformancesBg)o).Activity;
			return new FontStyleAndColor
			{
				Colors = new BackAndForeColor(Color.Empty, act.SpecialPlaces != null ? Color.Empty : Color.DimGray)
			};
		}
		/// <summary>
		/// Title colours from the activity, with the font style derived from its appointment
		/// status.
		/// </summary>
		private FontStyleAndColor? SetTitleStyle(object o)
		{
			var act = ((PerformancesBg)o).Activity;
			return new FontStyleAndColor
			{
				Colors = act.ColorsTitle,
				FontStyle = AppointmentService.GetFontStyleFromStatus(act.AppStatus)
			};
		}
		/// <summary>
		/// Uses the genre colours of the activity's Stueck; no null check is made along that chain.
		/// </summary>
		private FontStyleAndColor? SetGenreStyle(object o)
		{
			var act = ((PerformancesBg)o).Activity;
			return new FontStyleAndColor
			{
				Colors = act.Stueck.Genre.Colors
			};
		}
		/// <summary>
		/// Styled exactly like the production title column.
		/// </summary>
		private FontStyleAndColor? SetActivityTypeStyle(object o)
		{
			var act = ((PerformancesBg)o).Activity;
			return new FontStyleAndColor
			{
				Colors = act.ColorsTitle,
				FontStyle = AppointmentService.GetFontStyleFromStatus(act.AppStatus)
			};
		}
		/// <summary>
		/// Background comes from the colour service for the date, Color.Empty when it has none.
		/// </summary>
		private FontStyleAndColor? SetDateStyle(object o)
		{
			var d = ((PerformancesBg)o).Activity.Datum;
			return new FontStyleAndColor
			{
				Colors = new BackAndForeColor(m_colorService.GetColorForDate(d, Color.Empty), Color.Empty)
			};
		}
		/// <summary>
		/// School holiday colour wins; otherwise the same date colour as the date column is used.
		/// </summary>
		private FontStyleAndColor? SetDayStyle(object o)
		{
			var d = ((PerformancesBg)o).Activity.Datum;
			return new FontStyleAndColor
			{
                Colors = new BackAndForeColor(m_colorService.GetSchoolHolidaysColor(d, m_colorService.GetColorForDate(d, Color.Empty)), Color.Empty)
            };
		}
		/// <summary>
		/// Lookup order: the activity's own cost record, then for production activities the
		/// Stueck's cost of the same type, otherwise 0. Example: no activity record and a
		/// production cost of 120 shows 120.
		/// </summary>
		private static object GetCost(object data, object colData)
		{
			var performancesBg = (PerformancesBg)data;
			var cost = (ts_DataCostType) colData;
			var actCost = performancesBg.CostIncomeList.FirstOrDefault(aa => aa.Cost == cost);
			if (actCost != null) return actCost.CostValue;
			// Only production activities fall back to the Stueck's costs; other categories go
			// straight to 0.
			if (performancesBg.Activity.AuffTyp.Category == ts_Category.Production)
			{
				var prodCost = performancesBg.Activity.Stueck.Costs.FirstOrDefault(aa => aa.Cost == cost);
				if (prodCost != null) return prodCost.CostValue;
			}
			return 0f;
		}
		/// <summary>
		/// Writes straight to the database rather than waiting for the grid's save. A parsable
		/// value updates or creates the activity record; null or unparsable input deletes it, so
		/// GetCost falls back again.
		/// </summary>
		private static void SetCost(object data, object value, object colData)
		{
			var performancesBg = (PerformancesBg)data;
			var cost = (ts_DataCostType)colData;
			float v;
			var actCost = performancesBg.CostIncomeList.FirstOrDefault(aa => aa.Cost == cost);

			// value.ToString() is parsed with the current culture, so "12,5" and "12.5" read
			// differently by locale.
			if (value != null && float.TryParse(value.ToString(), out v))
			{
			    if (actCost == null)
			    {
			        // A new record is tied to the activity number and cost type and added to the
			        // row's list before saving.
			        actCost = new ts_DataCostActivity_C(ts_evt.aktConnection).GetNew();
			        actCost.ActivityId = performancesBg.Activity.AuffNr;
			        actCost.Cost = cost;
			        performancesBg.CostIncomeList.Add(actCost);
			    }
			    actCost.CostValue = v;
				string msg;
				// A failed save surfaces as an exception carrying the save message.
				if (!actCost.Save(out msg)) throw new Exception(msg);
			}
			else
			{
				// The record leaves the list only when Delete reports success.
				if (actCost != null && actCost.Delete())
					performancesBg.CostIncomeList.Remove(actCost);
			}

		}
        /// <summary>
        /// Opens the subscription dialog for the activity behind the clicked row.
        /// </summary>
        private void OpenSubscriptionDialog(object data)
        {
            var p = (PerformancesBg)data;
            m_activityViewService.ShowActivitySubscriptionDialog(p.Activity);
        }
		private void tsmiPrint_Click(object sender, EventArgs e)
		{
			// Nothing to print before the first load.
			if (dg.DataSource==null) return;
			// The print title includes the filter's caption so the output shows which selection it
			// covers.
			dg.Print(string.Format(Resources.frmBudgetPerformances_PrintDialogCaption, activityFilterControl1.CaptionString()), string.Empty, Resources.frmBudgetPerformances_PrintFileName);
		}
        private void btnOK_Click(object sender, EventArgs e)
        {
            LoadData();
        }

        /// <summary>
        /// Replaces the data source on every call, so rows and edits held by the previous list are
        /// dropped.
        /// </summary>
        private void LoadData()
        {
            dg.DataSource = new SortableBindingList<PerformancesBg>(PerformancesBg.GetPerformanceBGList(activityFilterControl1.ActivityFilter, false, false, null, false));
        }

	    /// <summary>
	    /// Shows the budget settings modally; the grid is not reloaded after it closes.
	    /// </summary>
	    private void btnSettings_Click(object sender, EventArgs e)
	    {
	        frmBudgetSettings f=new frmBudgetSettings();
	        f.ShowDialog();
	    }

		/// <summary>
		/// Releases designer components before the base view cleans up.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer layout; several grid flags set here are overridden later in InitializeDataGrid.
		/// </summary>
		private void InitializeComponent()
		{
			var resources = new ComponentResourceManager(typeof(frmBudgetPerformances));
			dg = new ctrlDataClassGrid();
			toolStrip = new ToolStrip();
			tsmiPrint = new ToolStripButton();
			splitContainer1 = new SplitContainer();
			btnOK = new Button();
			pnlButton = new Panel();
			activityFilterControl1 = new ActivityFilterControl();
			btnSettings = new Button();
			((ISupportInitialize)dg).BeginInit();
			toolStrip.SuspendLayout();
			((ISupportInitialize)splitContainer1).BeginInit();
			splitContainer1.Panel1.SuspendLayout();
			splitContainer1.Panel2.SuspendLayout();
			splitContainer1.SuspendLayout();
			pnlButton.SuspendLayout();
			SuspendLayout();
			// 
			// dg
			// 
			dg.AllowDelete = true;
			dg.AllowResizing = C1.Win.C1FlexGrid.AllowResizingEnum.Columns;
			resources.ApplyResources(dg, "dg");
			dg.EnableCursor = false;
			dg.EnableDefaultCancelDialog = false;
			dg.EnableSmartSave = false;
			dg.IsMenuVisible = false;
			dg.Name = "dg";
			dg.ShowButtons = C1.Win.C1FlexGrid.ShowButtonsEnum.WithFocus;
			// 
			// toolStrip
			// 
			toolStrip.Items.AddRange(new ToolStripItem[] { tsmiPrint });
			resources.ApplyResources(toolStrip, "toolStrip");
			toolStrip.Name = "toolStrip";
			// 
			// tsmiPrint
			// 
			tsmiPrint.DisplayStyle = ToolStripItemDisplayStyle.Image;
			resources.ApplyResources(tsmiPrint, "tsmiPrint");
			tsmiPrint.Name = "tsmiPrint";
			tsmiPrint.Click += tsmiPrint_Click;
			// 
			// splitContainer1
			// 
			resources.ApplyResources(splitContainer1, "splitContainer1");
			splitContainer1.FixedPanel = FixedPanel.Panel1;
			splitContainer1.Name = "splitContainer1";
			splitContainer1.Panel1.Controls.Add(activityFilterControl1);
			splitContainer1.Panel1.Controls.Add(pnlButton);
			splitContainer1.Panel2.Controls.Add(dg);
			// 
			// btnOK
			// 
			resources.ApplyResources(btnOK, "btnOK");
			btnOK.Name = "btnOK";
			btnOK.UseVisualStyleBackColor = true;
			btnOK.Click += btnOK_Click;
			// 
			// pnlButton
			// 
			pnlButton.Controls.Add(btnSettings);
			pnlButton.Controls.Add(btnOK);
			resources.ApplyResources(pnlButton, "pnlButton");
			pnlButton.Name = "pnlButton";
			// 
			// activityFilterControl1
			// 
			activityFilterControl1.Clazz = null;
			resources.ApplyResources(activityFilterControl1, "activityFilterControl1");
			activityFilterControl1.MaximumSize = new Size(360, 0);
			activityFilterControl1.Name = "activityFilterControl1";
			activityFilterControl1.OnlyPublic = true;
			// 
			// btnSettings
			// 
			resources.ApplyResources(btnSettings, "btnSettings");
			btnSettings.Name = "btnSettings";
			btnSettings.UseVisualStyleBackColor = true;
			btnSettings.Click += btnSettings_Click;
			// 
			// frmBudgetPerformances
			// 
			resources.ApplyResources(this, "$this");
			AutoScaleMode = AutoScaleMode.Font;
			Controls.Add(splitContainer1);
			Controls.Add(toolStrip);
			Name = "frmBudgetPerformances";
			((ISupportInitialize)dg).EndInit();
			toolStrip.ResumeLayout(false);
			toolStrip.PerformLayout();
			splitContainer1.Panel1.ResumeLayout(false);
			splitContainer1.Panel2.ResumeLayout(false);
			((ISupportInitialize)splitContainer1).EndInit();
			splitContainer1.ResumeLayout(false);
			pnlButton.ResumeLayout(false);
			ResumeLayout(false);
			PerformLayout();
		}
	}
}
