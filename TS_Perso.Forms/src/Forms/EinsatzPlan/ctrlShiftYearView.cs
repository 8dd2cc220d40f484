/*
 * Shows one person's shift plan for a period as a grid with one row per day, and writes grid edits
 * back to the shift entries. LoadData checks the person and period, then RefreshGrid picks the
 * visible Perso contracts, builds a row for each day plus a calendar-week row after each Sunday,
 * creates the DienstplanManager, lays out fixed, bonus and cost-unit columns, and calls FillGrid
 * to place the entries in their date rows. Edits pass through fg_SetupEditor, which may create the
 * day's entry, and then Save, which copies the typed value over the selected rows and stores it.
 * Week rows also act as subtotal rows that CalcualteSum rewrites. Column visibility and hidden
 * bonus types are kept in user settings and applied on the next rebuild.
 */
using System.ComponentModel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using Jalbeno.Core;
using Jalbeno.Core.Forms.FilterControls;
using Jalbeno.Core.Forms.Printing;
using Jalbeno.Core.Interfaces;
using Jalbeno.Core.Settings;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Perso;
using Jalbeno.DataClasses.Personal;
using Jalbeno.Framework;
using Jalbeno.Framework.Forms;
using Jalbeno.Framework.Forms.Controls;
using Jalbeno.Framework.Tools;
using Jalbeno.Core.Forms;
using Jalbeno.Perso.EinsatzPlan;

namespace Jalbeno.Perso.Forms.EinsatzPlan
{
	public class ctrlShiftYearView : UserControl, IPersonAppointmentDetailView
	{
		#region constants

		/// <summary>
		/// Fixed column layout. The first four columns (month, day, weekday, date) are frozen.
		/// Col2Shift and Save also use the numbers 4 to 6 and 8 directly, so these values must stay
		/// in step with those methods.
		/// </summary>
		const int ColMonth = 0;
		const int ColDay = 1;
		const int ColWd = 2;
		const int ColDate = 3;
		const int ColShift1 = 4;
		const int ColShift2 = 5;
		const int ColShift3 = 6;
		const int ColTime = 7;
		const int ColNote = 8;
		const int ColAnnotation = 9;
		const int ColStatus = 10;

		/// <summary>
		/// Slots in m_options. The three column options are the same slots that
		/// InitializeGridColumns reads back as ToolStripMenuItem.
		/// </summary>
		const int OptionIndexShowNote = 0;
		const int OptionIndexShowAnnotation = 1;
		const int OptionIndexShowStatus = 2;
		const int OptionIndexColShift2 = 3;
		const int OptionIndexColShift3 = 4;
		const int OptionIndexShowBonus = 5;
		const int OptionIndexShowCostUnit = 6;

		/// <summary>
		/// Names of grid styles made in the constructor from the fixed style. RefreshGrid applies
		/// them to the weekday and day cells.
		/// </summary>
		const string StyleNameHoliday = "Holiday";
		const string StyleNameSunday = "Sunday";

		#endregion

		#region private instance members

		FlexGridEx fg; // A FlexGridEx instance is used because it provides a number of extensions to the base class FlexGrid.
		IContainer components = null; // Required designer variable.
		ContextMenuStrip ctx;
		ToolStripMenuItem tsmiNew;
		ToolStripMenuItem tsmiEdit;
		DevExpress.XtraEditors.LookUpEdit cboCostUnit;

		/// <summary>
		/// Person whose plan is shown. LoadData does nothing while it is null.
		/// </summary>
		ts_DataPersonal m_person;
		Zeitraum m_period;
		CellStyle m_gridColumnHeaderStyle;
		readonly IShiftDetailsViewService m_viewService;
		readonly IMessageService m_messageService;
		readonly IColorService m_colorService;
		readonly ISettingsService m_settingsService;
		/// <summary>
		/// One editor shared by all shift columns. fg_KeyDown attaches it when a digit key is
		/// pressed, and the constructor sets its AutoCompleteMinutes from the application settings.
		/// </summary>
		readonly PeriodMask m_periodMask;
		/// <summary>
		/// Recreated on each RefreshGrid for the first visible contract's plan type. It loads and
		/// saves entries and reports validation errors.
		/// </summary>
		DienstplanManager m_manager;
		/// <summary>
		/// Contracts of the current period that passed the RefreshGrid filter. An empty list leaves
		/// the grid with only its header row.
		/// </summary>
		IList<ts_DataPersContractPerso> m_persoContracts;
		/// <summary>
		/// Maps each bonus type to the index of its value column. The cost-unit column for that
		/// bonus always sits one column to the right.
		/// </summary>
		Dictionary<ts_DataZulagen, int> m_bonusInColDict;
		/// <summary>
		/// Cost-unit working times grouped by shift entry and then by cost unit.
		/// InitializeCostUnitGridColumns fills it and FillGrid reads it.
		/// </summary>
		Dictionary<ts_DataDienstplanEintrag, Dictionary<ts_DataCostUnit, List<ts_DataCostUnitWorkingTime>>> m_costUnitWorkingTimes;
		/// <summary>
		/// Maps each date in the period to its grid row. Week rows shift later dates down, so the
		/// row index is not simply the day offset plus one.
		/// </summary>
		IDictionary<DateTime, int> m_dateRowDict;
		/// <summary>
		/// Bonus types the user has hidden. It is loaded from m_colsettings as ZulageIDs and
		/// written back when the bonus filter popup closes.
		/// </summary>
		readonly IList<ts_DataZulagen> m_hiddenCols;
		/// <summary>
		/// Number of columns before the bonus columns. With the layout above it is 11, an odd
		/// number, so bonus value columns fall on odd indexes and their cost-unit columns on even
		/// ones. Save and fg_SetupEditor rely on that parity.
		/// </summary>
		int m_baseColCount;
		int m_bonusColCount;
		int m_costUnitcolCount;
		/// <summary>
		/// Index of the cost-unit sum column. It is -1 when cost-unit columns are off, and the code
		/// checks for that before writing or summing it.
		/// </summary>
		int m_costInitSumCol;

		#endregion

		#region designer

		void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ctrlShiftYearView));
			this.ctx = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.tsmiNew = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiEdit = new System.Windows.Forms.ToolStripMenuItem();
			this.fg = new FlexGridEx(this.components);
			this.cboCostUnit = new DevExpress.XtraEditors.LookUpEdit();
			this.ctx.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.fg)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cboCostUnit.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// ctx
			// 
			this.ctx.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.tsmiNew,
				this.tsmiEdit});
			this.ctx.Name = "ctx";
			resources.ApplyResources(this.ctx, "ctx");
			this.ctx.Opening += new System.ComponentModel.CancelEventHandler(this.ctx_Opening);
			// 
			// tsmiNew
			// 
			this.tsmiNew.Name = "tsmiNew";
			resources.ApplyResources(this.tsmiNew, "tsmiNew");
			this.tsmiNew.Click += new System.EventHandler(this.tsmiNew_Click);
			// 
			// tsmiEdit
			// 
			this.tsmiEdit.Name = "tsmiEdit";
			resources.ApplyResources(this.tsmiEdit, "tsmiEdit");
			this.tsmiEdit.Click += new System.EventHandler(this.tsmiEdit_Click);
			// 
			// fg
			// 
			resources.ApplyResources(this.fg, "fg");
			this.fg.ContextMenuStrip = this.ctx;
			this.fg.DrawMode = DrawModeEnum.OwnerDraw;
			this.fg.Name = "fg";
			this.fg.ParentGrid = null;
			this.fg.Rows.Count = 0;
			this.fg.Rows.DefaultSize = 17;
			this.fg.Rows.Fixed = 0;
			this.fg.SelectionMode = SelectionModeEnum.CellRange;
			this.fg.UpdateAllSelected = false;
			this.fg.UseExtendedMultiSelection = false;
			this.fg.AfterEdit += new RowColEventHandler(this.fg_AfterEdit);
			this.fg.SetupEditor += new RowColEventHandler(this.fg_SetupEditor);
			this.fg.ValidateEdit += new ValidateEditEventHandler(this.fg_ValidateEdit);
			this.fg.OwnerDrawCell += new OwnerDrawCellEventHandler(this.fg_OwnerDrawCell);
			this.fg.KeyDown += new System.Windows.Forms.KeyEventHandler(this.fg_KeyDown);
			// 
			// cboCostUnit
			// 
			resources.ApplyResources(this.cboCostUnit, "cboCostUnit");
			this.cboCostUnit.Name = "cboCostUnit";
			this.cboCostUnit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cboCostUnit.Properties.Buttons"))))});
			// 
			// ctrlShiftYearView
			// 
			this.Controls.Add(this.cboCostUnit);
			this.Controls.Add(this.fg);
			this.Name = "ctrlShiftYearView";
			resources.ApplyResources(this, "$this");
			this.ctx.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.fg)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cboCostUnit.Properties)).EndInit();
			this.ResumeLayout(false);
		}

		#endregion

		#region ctor

		/// <summary>
		/// Builds the option menu items, reading their checked state from the "PersonCalender" user
		/// settings. Column options keep their column index in Tag for btnShowCol_Click. The
		/// cost-unit and bonus options have no Tag and use their own handlers. The popup menu items
		/// are enabled only while their option is checked.
		/// </summary>
		public ctrlShiftYearView(IShiftDetailsViewService viewService, IColorService colorService, IMessageService messageService, ISettingsService settingsService)
		{
			// This call is required by the Windows Form Designer.
			InitializeComponent();

			m_viewService = viewService;
			m_colorService = colorService;
			m_messageService = messageService;
			m_settingsService = settingsService;
			m_periodMask = new PeriodMask();
			m_costUnitList = new CostUnitList();
			m_bonusTypesFilter = new ctrlBonusTypesFilter();
			m_options[OptionIndexColShift2] = new ToolStripMenuItem()
				{
					CheckOnClick = true,
					Name = "btnShowColShift2",
					Tag = ColShift2,
					Text = ts_DataDienstplanArten.ts_CellPerShift.ts_PeriodAnteMeridiem.ConvertToString(),
					Checked = ts_DataSetting_C.GetUserSetting("PersonCalender", "btnShowColShift2", true)
				};
			m_options[OptionIndexColShift2].Click += btnShowCol_Click;

			m_options[OptionIndexColShift3] = new ToolStripMenuItem()
				{
					CheckOnClick = true,
					Name = "btnShowColShift3",
					Tag = ColShift3,
					Text = ts_DataDienstplanArten.ts_CellPerShift.ts_PeriodPostMeridiem.ConvertToString(),
					Checked = ts_DataSetting_C.GetUserSetting("PersonCalender", "btnShowColShift3", false)
				};
			m_options[OptionIndexColShift3].Click += btnShowCol_Click;

			m_options[OptionIndexShowNote] = new ToolStripMenuItem()
				{
					CheckOnClick = true,
					Name = "btnShowNote",
					Tag = ColNote,
					Text = ts_DataDienstplanArten.ts_CellPerShift.ts_Remark.ConvertToString(),
					Checked = ts_DataSetting_C.GetUserSetting("PersonCalender", "btnShowNote", true)
				};
			m_options[OptionIndexShowNote].Click += btnShowCol_Click;

			m_options[OptionIndexShowAnnotation] = new ToolStripMenuItem()
				{
					CheckOnClick = true,
					Name = "btnShowAnnotation",
					Tag = ColAnnotation,
					Text = Jalbeno.Perso.Forms.Properties.Resources.ctrlShiftYearView_ColumnsNote_Caption,
					Checked = ts_DataSetting_C.GetUserSetting("PersonCalender", "btnShowAnnotation", false)
				};
			m_options[OptionIndexShowAnnotation].Click += btnShowCol_Click;

			m_options[OptionIndexShowStatus] = new ToolStripMenuItem()
				{
					CheckOnClick = true,
					Name = "btnShowStatus",
					Tag = ColStatus,
					Text = Jalbeno.Perso.Forms.Properties.Resources.ctrlShiftYearView_ColumnsStatus_Caption,
					Checked = ts_DataSetting_C.GetUserSetting("PersonCalender", "btnShowStatus", false)
				};
			m_options[OptionIndexShowStatus].Click += btnShowCol_Click;

			m_options[OptionIndexShowCostUnit] = new ToolStripMenuItem()
			{
				CheckOnClick = true,
				Name = "btnShowCostUnit",
				Text = Jalbeno.Perso.Forms.Properties.Resources.ctrlShiftYearView_ShowCostUnits,
				Checked = ts_DataSetting_C.GetUserSetting("PersonCalender", "ShowCostUnit", true)
			};
			m_options[OptionIndexShowCostUnit].Click += btnShowCostUnit_Click;

			m_options[OptionIndexShowBonus] = new ToolStripMenuItem()
			{
				CheckOnClick = true,
				Name = "btnShowBonus",
				Text = Jalbeno.Perso.Forms.Properties.Resources.ctrlShiftYearView_ShowBonus,
				Checked = ts_DataSetting_C.GetUserSetting("PersonCalender", "ShowBonus", true)
			};
			m_options[OptionIndexShowBonus].Click += btnShowBonust_Click;

			// Popup that picks which cost units get columns. Closing it reloads the grid so the
			// choice takes effect.
			var toolStripMenuItemCostUnit = new PopUpEditToolStripItem
				{
					PopupControl = m_costUnitList
				};
			toolStripMenuItemCostUnit.LookUpEditControl.Closed += LookUpEditControl_Closed;
			toolStripMenuItemCostUnit.LookUpEditControl.Properties.PopupFormMinSize = new System.Drawing.Size(300,
			                                                                                                  500);
			toolStripMenuItemCostUnit.LookUpEditControl.Text = Jalbeno.Perso.Forms.Properties.Resources.ctrlShiftYearView_AddCostunit;
			m_menueOptions[0] = toolStripMenuItemCostUnit;
			m_menueOptions[0].Enabled = ShowCostUnitCol;

			// Popup that picks which bonus types get columns. LookUpEditControlBonus_Closed syncs
			// its choice into m_hiddenCols.
			var toolStripMenuItemBonus = new PopUpEditToolStripItem
				{
					PopupControl = m_bonusTypesFilter
				};
			toolStripMenuItemBonus.LookUpEditControl.Closed += LookUpEditControlBonus_Closed;
			toolStripMenuItemBonus.LookUpEditControl.Properties.PopupFormMinSize = new System.Drawing.Size(300,
			                                                                                               500);
			toolStripMenuItemBonus.LookUpEditControl.Text = Jalbeno.Core.Forms.Properties.Resources.ctrlShiftYearView_AddBonus;
			m_menueOptions[1] = toolStripMenuItemBonus;
			m_menueOptions[1].Enabled = ShowBonusCol;

			var settings = m_settingsService.GetUserSetting<PersoApplicationSettings>(false) ?? new PersoApplicationSettings();
			m_periodMask.AutoCompleteMinutes = settings.AutoCompleteMinutes;

			InitializeGridStyles();

			cboCostUnit.Properties.NullText = string.Empty;
			cboCostUnit.Properties.DisplayMember = "Description";
			cboCostUnit.Properties.Columns.Add(new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Description"));

			// Turns the stored ZulageID list into cached bonus objects. If nothing is stored, the
			// default is an empty list, so no bonus column starts hidden.
			m_hiddenCols = ts_evt.BasicCache.GetDataForPks<ts_DataZulagen>(ts_BasicData.ts_DataZulagen, m_settingsService.GetUserSetting<List<int>>(m_colsettings, new List<int>()));

			// Both styles are based on the fixed-cell style. Only the background colour changes,
			// taken from the colour service.
			var sundayStyle = fg.Styles.Add(StyleNameSunday, fg.Styles.Fixed);
			sundayStyle.BackColor = m_colorService.GetSystemColor(SystemColorType.Normal);
			var holidayStyle = fg.Styles.Add(StyleNameHoliday, fg.Styles.Fixed);
			holidayStyle.BackColor = m_colorService.GetSystemColor(SystemColorType.Alert);
		}

		#endregion

		ts_DataCostUnitWorkingTime_C m_costUnitWorkungTimeDAL;

		/// <summary>
		/// Creates the data-access object on first use, with -1 as its second argument, and reuses
		/// it for every later new cost-unit working time.
		/// </summary>
		ts_DataCostUnitWorkingTime GetNewCostUnitWorkingTime()
		{
			if (m_costUnitWorkungTimeDAL == null)
			{
				m_costUnitWorkungTimeDAL = new ts_DataCostUnitWorkingTime_C(ts_evt.aktConnection, -1);
			}
			return m_costUnitWorkungTimeDAL.GetNew();
		}

		/// <summary>
		/// Syncs m_hiddenCols with the filter values. A checked type that is hidden gets removed;
		/// an unchecked type that is not hidden gets added. Types already in the right state are
		/// left alone. The IDs are then saved and the grid reloaded.
		/// </summary>
		private void LookUpEditControlBonus_Closed(object sender, DevExpress.XtraEditors.Controls.ClosedEventArgs e)
		{
			foreach (var pair in m_bonusTypesFilter.ValueList)
			{
				var bonus = m_hiddenCols.FirstOrDefault(n => n == pair.Key);
				if (pair.Value && bonus != null)
				{
					m_hiddenCols.Remove(pair.Key);
				}
				else if (!pair.Value && bonus == null)
				{
					m_hiddenCols.Add(pair.Key);
				}
			}

			m_settingsService.SetUserSetting(m_colsettings, m_hiddenCols.Select(n => n.ZulageID).ToList());

			LoadData();
		}

		private void LookUpEditControl_Closed(object sender, DevExpress.XtraEditors.Controls.ClosedEventArgs e)
		{
			LoadData();
		}

		/// <summary>
		/// Saves the option, enables or disables the cost-unit popup to match, and rebuilds the
		/// grid. The columns are only added or dropped during InitializeGridColumns.
		/// </summary>
		private void btnShowCostUnit_Click(object sender, EventArgs e)
		{
			ts_DataSetting_C.SetUserSetting("PersonCalender", "ShowCostUnit", ((ToolStripMenuItem)m_options[OptionIndexShowCostUnit]).Checked);
			m_menueOptions[0].Enabled = ShowCostUnitCol;
			LoadData();
		}

		/// <summary>
		/// Same pattern as the cost-unit option, for the bonus columns and the bonus popup.
		/// </summary>
		private void btnShowBonust_Click(object sender, EventArgs e)
		{
			ts_DataSetting_C.SetUserSetting("PersonCalender", "ShowBonus", ((ToolStripMenuItem)m_options[OptionIndexShowBonus]).Checked);
			m_menueOptions[1].Enabled = ShowBonusCol;
			LoadData();
		}

		/// <summary>
		/// Shows or hides columns
		/// </summary>
		void btnShowCol_Click(object sender, EventArgs e)
		{
			var menuItem = ((ToolStripMenuItem)sender);
			if (fg.Cols.Count < 1)
			{
				return;
			}
			ts_DataSetting_C.SetUserSetting("PersonCalender", menuItem.Name, menuItem.Checked);
			fg.Cols[(int)menuItem.Tag].Visible = menuItem.Checked;
		}

		bool ShowCostUnitCol
		{
			get{
				return ((ToolStripMenuItem)m_options[OptionIndexShowCostUnit]).Checked;
			}
		}

		bool ShowBonusCol
		{
			get {
				return ((ToolStripMenuItem)m_options[OptionIndexShowBonus]).Checked;
			}
		}

		#region IPersonAppointmentDetailView Members

		private readonly SettingsInfo m_colsettings = new SettingsInfo()
		{
			Section = "ctrlShiftYearView",
			Key = "HiddenBonusColIds"
		};

		private readonly ToolStripItem[] m_options = new ToolStripItem[7];

		private readonly ToolStripItem[] m_menueOptions = new ToolStripItem[2];

		public ts_DataPersonal Person
		{
			get { return m_person; }
			set { m_person = value; }
		}

		public IList<ts_DataPersContract> Contracts { get; set; }

		/// <summary>
		/// Entry stored on the cursor row. It is null when the cursor is outside the grid rows, and
		/// also on week rows and days that have no entry yet.
		/// </summary>
		public ts_DataDienstplanEintrag CurrentShiftEntry
		{
			get
			{
				if (fg.Row < fg.Rows.Fixed || fg.Row >= fg.Rows.Count)
				{
					return null;
				}
				return fg.Rows[fg.Row].UserData as ts_DataDienstplanEintrag;
			}
		}

		public Zeitraum Period
		{
			get { return m_period; }
			set { m_period = value; }
		}

		/// <summary>
		/// Interface members Caption, Sort and PreferredInModul return fixed values.
		/// </summary>
		public string Caption
		{
			get { return Jalbeno.Perso.Forms.Properties.Resources.ctrlShiftYearView_Caption; }
		}

		public int Sort
		{
			get { return 0; }
		}

		public ts_Module PreferredInModul
		{
			get { return ts_Module.Perso; }
		}

		/// <summary>
		/// Rebuilds only when a person is set and the period does not start before the base period.
		/// Otherwise the grid keeps its earlier content.
		/// </summary>
		public void LoadData()
		{
			if (m_person == null || Period.Start < ts_DateTime.BaseDatePeriod.Start)
			{
				return;
			}
			RefreshGrid();
		}

		/// <summary>
		/// Rebuilds the whole grid. The steps must stay in this order: contracts first, then rows,
		/// manager and columns, then FillGrid, which needs m_dateRowDict and the column maps.
		/// </summary>
		void RefreshGrid()
		{
            // The Contracts property, when set, takes the place of the person's own contracts. A
            // contract is kept only if it is a Perso contract with perso data, overlaps the
            // period, and either its plan type belongs to the current user's departments or it
            // grants the current user permission.
            m_persoContracts = (Contracts ?? m_person.Contracts).Where(n => 
				{
					if (n.ContractType.Module == ts_Module.Perso && n.ContractPerso != null)
					{
						if (n.Period.OverlapsWith(m_period))
						{
						return ts_evt.BasicCache.DepartmentOfCurrentUser.Contains(n.ContractPerso.Arbeitsbereich.DienstplanArten) ||
						       n.ContractPerso.IsCurrentUserAndHasPermission; 
					}
					}
					return false;
				}).Select(n => n.ContractPerso).ToList();

			fg.Clear();
			fg.AllowMergingFixed = AllowMergingEnum.Custom;
			fg.AllowMerging = AllowMergingEnum.Custom;
			fg.MergedRanges.Clear();
			fg.AllowSorting = AllowSortingEnum.None;
			fg.Rows.Count = 1;

			if (m_persoContracts.Count == 0)
			{
				return;
			}
			// Example: a period running Monday to Sunday over 14 days has two Sundays, so the grid
			// needs 14 + 1 + 2 rows, assuming GetOverlapWeeks returns 2 there.
			fg.Rows.Count = m_period.NumDays + 1 + m_period.GetOverlapWeeks(); // Add 1 for header row, calendar weeks between days. The first calendar week is already included within days.
			m_dateRowDict = new Dictionary<DateTime, int>(m_period.NumDays);

			fg.Rows.Fixed = 1;
			fg.Rows[0].Height = 100;

			// Config columns
			fg.Cols.Count = ColStatus + 1;
			fg.Cols.Fixed = 4;
			// Month names in column 0 are drawn vertically, because each one is merged over the
			// rows of its month.
			var vertical = fg.Styles.Add("n");
			vertical.TextDirection = TextDirectionEnum.Up;
			fg.Cols[0].Style = vertical;

			// The manager is built from the first contract's plan type, even if several contracts
			// are visible.
			m_manager = new DienstplanManager(m_persoContracts.First().Arbeitsbereich.DienstplanArten);
			m_manager.ValidationError += m_dm_ValidationError;
			m_manager.LoadData(m_period, ts_DataDienstplanEintragArt_C.GetArbeitsplan(), m_period.End.GetLastWeekday(DayOfWeek.Monday), eSum.Range, null, m_persoContracts);
			
			InitializeGridColumns();

			var startOfMonth = m_period.Start;
			int rowCount = 0;
			int startRow = 1;
			// Walks the days in order. rowCount also moves forward for each week row, which keeps
			// m_dateRowDict aligned with the extra rows.
			for (int i = 0; i < m_period.NumDays; i++)
			{	
				rowCount++;
				var aktDate = startOfMonth.AddDays(i);
				var contract = m_persoContracts.FirstOrDefault(n => n.Vertrag.Period.ContainsDate(aktDate));

				m_dateRowDict.Add(aktDate, rowCount);
				// Days not covered by any visible contract stay in the grid but are hidden. A lock
				// image marks covered days that the manager reports as locked.
				if (contract == null)
				{
					fg.Rows[rowCount].Visible = false;
				}
				else{
					fg.SetCellImage(rowCount, ColWd, m_manager.IsLocked(aktDate, contract.Vertrag) ? ImageResources.Lock_8x8 : null);
				}
				// The date kept as user data in the day column marks a row as a day row. Setup,
				// saving, CalcualteSum and tsmiNew_Click all test for it.
				fg.SetUserData(rowCount, ColDay, aktDate);
				fg.SetData(rowCount, ColMonth, aktDate.ToString("MMMM yyyy"));
				fg.SetData(rowCount, ColWd, aktDate.ToString("ddd."));
				fg.SetData(rowCount, ColDay, aktDate.ToString("d."));
				fg.SetData(rowCount, ColDate, aktDate.ToString("d"));

				// Holidays take priority over Sundays, so a holiday on a Sunday gets the holiday
				// style.
				if (ts_evt.BasicCache.IsHoliday(aktDate))
				{
					fg.SetCellStyle(rowCount, ColWd, StyleNameHoliday);
					fg.SetCellStyle(rowCount, ColDay, StyleNameHoliday);
				}
				else if (aktDate.DayOfWeek == DayOfWeek.Sunday)
				{
					fg.SetCellStyle(rowCount, ColWd, StyleNameSunday);
					fg.SetCellStyle(rowCount, ColDay, StyleNameSunday);
				}

				// After each Sunday a calendar week row follows
				if (aktDate.DayOfWeek == DayOfWeek.Sunday)
				{
					rowCount++;
					// A week row takes the visibility of the Sunday above it, so weeks with no
					// contract disappear fully. Its missing day user data makes CalcualteSum write
					// weekly subtotals into it.
					fg.Rows[rowCount].Visible = fg.Rows[rowCount - 1].Visible;
					fg.MergedRanges.Add(fg.GetCellRange(rowCount, ColDay, rowCount, ColShift2)); // Calendar weeks are merged across the day and shift columns.
					fg[rowCount, ColDay] = Jalbeno.Perso.Forms.Properties.Resources.ctrlShiftYearView_CalenderWeek + aktDate.GetYearAndKWFromDate();
					fg.Rows[rowCount].Style = fg.Styles.Fixed;
				}

				// On the last day of a month the month cell is merged from startRow down to
				// rowCount. If that day is a Sunday, rowCount already points past the new week
				// row, so the week row joins this month.
				if (DateTime.DaysInMonth(aktDate.Year, aktDate.Month) == aktDate.Day)
				{
					fg.MergedRanges.Add(fg.GetCellRange(startRow, ColMonth, rowCount, ColMonth));
					startRow = rowCount + 1;
				}
			}

			FillGrid(m_manager.GetEintraege());

			// Scrolls to the first day of the current month if it lies in the period, and
			// otherwise to today if today lies in the period.
			var firstDayInMonth = DateTime.Today.GetFirstDayInMonth();

			int initialScrollRow;
			if (m_dateRowDict.TryGetValue(firstDayInMonth, out initialScrollRow))
			{
				fg.TopRow = initialScrollRow;
				return;
			}

			if (m_dateRowDict.TryGetValue(DateTime.Today, out initialScrollRow))
			{
				fg.TopRow = initialScrollRow;
			}
		}

		/// <summary>
		/// Saves only the entry at the cursor. With no entry, or a locked one, it reports success
		/// with an empty message.
		/// </summary>
		public bool Save(out string message)
		{
			if (CurrentShiftEntry == null || CurrentShiftEntry.IsLocked)
			{
				message = string.Empty;
				return true;
			}
			return CurrentShiftEntry.Save(out message);
		}

		/// <summary>
		/// For printing, the day, weekday and month columns are narrowed to zero and the plain date
		/// column is shown at 60. Widths are restored after the modal dialog closes, and the date
		/// column goes back to zero width.
		/// </summary>
		public void Print()
		{
			var dColWidth = fg.Cols[ColDay].Width;
			var wdColWidth = fg.Cols[ColWd].Width;
			var mColWidth = fg.Cols[ColMonth].Width;
			fg.Cols[ColDay].Width = 0;
			fg.Cols[ColWd].Width = 0;
			fg.Cols[ColMonth].Width = 0;
			fg.Cols[ColDate].Width = 60;

			var dialog = new frmGridPrintDialog(fg,
			                                    new GridPrintOptions
				                                    {
					                                    FileName = System.IO.Path.Combine(ts_FileTools.GetDocumentsStorage(),
					                                                                      ts_FileTools.GetSafeFileName(string.Empty))
				                                    });

			dialog.ShowDialog();
			fg.Cols[ColDate].Width = 0;
			fg.Cols[ColDay].Width = dColWidth;
			fg.Cols[ColWd].Width = wdColWidth;
			fg.Cols[ColMonth].Width = mColWidth;
		}

		#endregion

		#region methods

		/// <summary>
		/// Sets captions, widths and visibility of the base columns from the option items. It then
		/// records m_baseColCount before bonus and cost-unit columns are appended. m_costInitSumCol
		/// is reset to -1 so a grid without cost units never uses an old index.
		/// </summary>
		void InitializeGridColumns()
		{
			fg.Cols[ColWd].Caption = Jalbeno.Perso.Forms.Properties.Resources.ctrlShiftYearView_DayOfWeekCaption;
			fg.Cols[ColDay].Caption = Jalbeno.Perso.Forms.Properties.Resources.ctrlShiftYearView_DayCaption;
			fg.Cols[ColMonth].Caption = Jalbeno.Perso.Forms.Properties.Resources.ctrlShiftYearView_MonthCaption;
			fg.Cols[ColDate].Caption = Jalbeno.Perso.Forms.Properties.Resources.ctrlShiftYearView_DateCaption;
			fg.Cols[ColShift1].Caption = ts_DataDienstplanArten.ts_CellPerShift.ts_PeriodAnte.ConvertToString();
			fg.Cols[ColShift2].Caption = ts_DataDienstplanArten.ts_CellPerShift.ts_PeriodAnteMeridiem.ConvertToString();
			fg.Cols[ColShift3].Caption = ts_DataDienstplanArten.ts_CellPerShift.ts_PeriodPostMeridiem.ConvertToString();
			fg.Cols[ColShift1].Editor = new PeriodMask();
			fg.Cols[ColShift2].Editor = new PeriodMask();
			fg.Cols[ColShift3].Editor = new PeriodMask();
			fg.Cols[ColTime].Caption = ts_DataDienstplanArten.ts_CellPerShift.ts_PeriodSum.ConvertToString();
			fg.Cols[ColNote].Caption = ts_DataDienstplanArten.ts_CellPerShift.ts_Remark.ConvertToString();
			fg.Cols[ColAnnotation].Caption = Jalbeno.Perso.Forms.Properties.Resources.ctrlShiftYearView_ColumnsNote_Caption;
			fg.Cols[ColStatus].Caption = Jalbeno.Perso.Forms.Properties.Resources.ctrlShiftYearView_ColumnsStatus_Caption;
			fg.Cols[ColDate].Width = 0; // Wird nur zum Drucken verwendet!
			fg.Cols[ColMonth].Width = 28;
			fg.Cols[ColWd].Width = 35;
			fg.Cols[ColDay].Width = 28;
			fg.Cols[ColShift1].Width = 70;
			fg.Cols[ColShift2].Width = 70;
			fg.Cols[ColShift3].Width = 70;
			fg.Cols[ColTime].Width = 35;
			fg.Cols[ColNote].Width = 80;
			fg.Cols[ColShift2].Visible = ((ToolStripMenuItem)m_options[OptionIndexColShift2]).Checked;
			fg.Cols[ColShift3].Visible = ((ToolStripMenuItem)m_options[OptionIndexColShift3]).Checked;
			fg.Cols[ColNote].Visible = ((ToolStripMenuItem)m_options[OptionIndexShowNote]).Checked;
			fg.Cols[ColStatus].Visible = ((ToolStripMenuItem)m_options[OptionIndexShowStatus]).Checked;
			fg.Cols[ColAnnotation].Visible = ((ToolStripMenuItem)m_options[OptionIndexShowAnnotation]).Checked;

			// set header styles
			fg.SetCellStyle(0, ColMonth, m_gridColumnHeaderStyle);
			fg.SetCellStyle(0, ColDate, m_gridColumnHeaderStyle);
			fg.SetCellStyle(0, ColWd, m_gridColumnHeaderStyle);
			fg.SetCellStyle(0, ColDay, m_gridColumnHeaderStyle);
			fg.SetCellStyle(0, ColShift1, m_gridColumnHeaderStyle);
			fg.SetCellStyle(0, ColShift2, m_gridColumnHeaderStyle);
			fg.SetCellStyle(0, ColShift3, m_gridColumnHeaderStyle);
			fg.SetCellStyle(0, ColTime, m_gridColumnHeaderStyle);
			fg.SetCellStyle(0, ColNote, m_gridColumnHeaderStyle); 
			fg.SetCellStyle(0, ColAnnotation, m_gridColumnHeaderStyle); 
			fg.SetCellStyle(0, ColStatus, m_gridColumnHeaderStyle);

			m_costInitSumCol = -1;
			m_baseColCount = fg.Cols.Count;
 
			if (ShowBonusCol)
			{
				InitializeBonusGridColumns();
			}
			else {
				m_bonusColCount = 0;
			}

			if (ShowCostUnitCol) {
				InitializeCostUnitGridColumns();
			}
		}

		/// <summary>
		/// Adds two columns for each bonus type the manager knows: a numeric value column and a
		/// cost-unit lookup column. Both hold the bonus type as user data. Visibility comes from
		/// the filter dictionary, where every type defaults to shown unless it is listed in
		/// m_hiddenCols. This dictionary is also handed to the popup.
		/// </summary>
		void InitializeBonusGridColumns()
		{
			var colIndex = m_baseColCount;
			var bonusList = m_manager.Zulagen.ToList();
			var colSettingsList = bonusList.ToDictionary(n => n, b => true);
			foreach (var col in m_hiddenCols)
			{
				if (colSettingsList.ContainsKey(col))
				{
					colSettingsList[col] = false;
				}
			}
			m_bonusTypesFilter.ValueList = colSettingsList;
			
			fg.Cols.Count = fg.Cols.Count + (bonusList.Count * 2);
			
			m_bonusInColDict = new Dictionary<ts_DataZulagen, int>(bonusList.Count);
			for (int i = 0; i < bonusList.Count; i++)
			{
				int aktColIndex = colIndex + i * 2;
				m_bonusInColDict.Add(bonusList[i], aktColIndex);
				fg.Cols[aktColIndex].Caption = bonusList[i].Name;
				fg.Cols[aktColIndex].DataType = typeof(Single);
				fg.Cols[aktColIndex].Width = 30;
				fg.Cols[aktColIndex].Visible = colSettingsList[bonusList[i]];
				fg.SetCellStyle(0, aktColIndex, m_gridColumnHeaderStyle);
				fg.Cols[aktColIndex].UserData = bonusList[i];

				fg.Cols[aktColIndex + 1].Caption = Jalbeno.Perso.Forms.Properties.Resources.ctrlShiftYearView_CostUnitCaption;
				fg.Cols[aktColIndex + 1].DataType = typeof(ts_DataCostUnit);
				fg.Cols[aktColIndex + 1].Format = "D";
				fg.Cols[aktColIndex + 1].Editor = cboCostUnit;
				fg.Cols[aktColIndex + 1].Width = 90;
				fg.Cols[aktColIndex + 1].UserData = bonusList[i];
				// A cost-unit column is hidden when its bonus type cannot take a cost unit. It is
				// still created, so the value-plus-one pairing is kept.
				if (!bonusList[i].IsCostUnitAsignable) {
					fg.Cols[aktColIndex + 1].Visible = false;
				}
			}
			// Always twice the number of bonus types.
			m_bonusColCount = fg.Cols.Count - m_baseColCount;
		}

		/// <summary>
		/// Appends one column per cost unit, followed by one sum column. A cost unit gets a column
		/// if it appears in an existing working time for the period, or if it is checked in the
		/// popup.
		/// </summary>
		void InitializeCostUnitGridColumns()
		{
			var workingTimes = new ts_DataCostUnitWorkingTime_C(ts_evt.aktConnection, m_period, m_persoContracts.Select(n => n.Vertrag), ts_DataDienstplanEintragArt_C.GetArbeitsplan());

			/* Sicherstellen, dass alle Kostenstellen aus vorhanden Zeiten, welche in der Kostenstellen 
			 * einstellungen eingetragen sind dargestellt werden.*/
			var CostUnitList = (from n in workingTimes select n.CostUnit).Union(from n in m_costUnitList.ValueList where n.Value select n.Key).Distinct().ToList();

			// The popup's value list is replaced with the stored column settings for this unit
			// list. The columns below are still built from CostUnitList.
			m_costUnitList.ValueList = ts_DataCostUnit_C.LoadCostUnitColumnSettings(CostUnitList, m_period);
			
			m_costUnitWorkingTimes = (from n in workingTimes
			                          group n by n.ShiftDay
			                          into a select a).ToDictionary(a => a.Key, a => a.ToList().GroupBy(b=>b.CostUnit).ToList().ToDictionary(b=>b.Key, b=>b.ToList()));
			
			// Cuts the column count back to the base and bonus columns before growing it again.
			// Example: with 11 base columns, 3 bonus types and 2 cost units, this gives 11 + 6 + 2
			// + 1 = 20 columns, and the sum column is index 19.
			fg.Cols.Count = m_baseColCount + m_bonusColCount;
			var colIndex = m_baseColCount + m_bonusColCount;
			m_costUnitcolCount = CostUnitList.Count;
			fg.Cols.Count = fg.Cols.Count + m_costUnitcolCount + 1;
			foreach (var cu in CostUnitList)
			{
				fg.Cols[colIndex].Caption = cu.Description;
				fg.Cols[colIndex].Width = 30;
				fg.Cols[colIndex].UserData = cu;
				fg.SetCellStyle(0, colIndex , m_gridColumnHeaderStyle);
				colIndex++;
			}

			m_costInitSumCol = colIndex;

			fg.Cols[m_costInitSumCol].Caption = Jalbeno.Perso.Forms.Properties.Resources.ctrlShiftYearView_Sum;
			fg.Cols[m_costInitSumCol].Width = 30;
			fg.SetCellStyle(0, m_costInitSumCol, m_gridColumnHeaderStyle);
		}

		/// <summary>
		/// Writes entries into their date rows. Entries outside the period are skipped. It is also
		/// used after single edits, and each call recomputes every column sum over the whole grid.
		/// </summary>
		void FillGrid(IEnumerable<ts_DataDienstplanEintrag> dpe)
		{
			Dictionary<int, List<ts_DataZulagenDienstplan>> zulagen = null;
			if (ShowBonusCol)
			{
				// Bonus assignments for all given entries are fetched in one query, limited to the
				// bonus types that have columns, and grouped by entry ID.
				var zulagenDal = new ts_DataZulagenDienstplan_C(ts_evt.aktConnection, dpe, m_bonusInColDict.Select(n => n.Key));
				zulagen = zulagenDal.GroupBy(n => n.DienstplanID).ToDictionary(n => n.Key, n => n.ToList());
			}

			foreach (var de in dpe.Where(n => m_period.ContainsDate(n.Datum)).OrderBy(a => a.Datum))
			{
				int row = m_dateRowDict[de.Datum];
				fg.Rows[row].UserData = de;

				List<ts_DataZulagenDienstplan> zulag;
				if (zulagen != null && zulagen.TryGetValue(de.DienstplanID, out zulag))
				{
					foreach (var dbep in zulag)
					{
						// The value goes into the bonus column and the cost unit into the next
						// one. Both cells share the same assignment object, so Save can find it
						// from either column.
						var col = m_bonusInColDict[dbep.Zulage];
						fg.SetData(row, col, dbep.Wert.ToString());
						fg.SetData(row, col + 1, dbep.CostUnit);
						fg.SetUserData(row, col, dbep);
						fg.SetUserData(row, col + 1, dbep);
					}
				}

				if (ShowCostUnitCol)
				{
					Dictionary<ts_DataCostUnit, List<ts_DataCostUnitWorkingTime>> worktimes;
					if (m_costUnitWorkingTimes.TryGetValue(de, out worktimes))
					{
						// Covers only the cost-unit columns. The upper bound of Cols.Count - 1
						// leaves out the sum column. Only the first working time per cost unit is
						// shown.
						for (var i = m_bonusColCount + m_baseColCount; i < fg.Cols.Count - 1; i++)
						{
							var cu = fg.Cols[i].UserData as ts_DataCostUnit;
							List<ts_DataCostUnitWorkingTime> worktimesPerCostunit;
							if (worktimes.TryGetValue(cu, out worktimesPerCostunit))
							{
								var worktime = worktimesPerCostunit.First();
								fg.SetUserData(row, i, worktime);
								fg.SetData(row, i, worktime.Minutes.ToHourString());
							}
						}
					}
					fg[row, m_costInitSumCol] = GetRecalcOpenMinutes(row).ToHourString();
				}

				fg[row, ColShift1] = de.SchichtToString(ts_Schicht.ts_SchichtI);
				fg[row, ColShift2] = de.SchichtToString(ts_Schicht.ts_SchichtII);
				fg[row, ColShift3] = de.SchichtToString(ts_Schicht.ts_SchichtIII);
				// The font-and-colour user data placed on shift cells is what fg_OwnerDrawCell
				// checks for custom drawing.
				fg.SetUserData(row, ColShift1, WorkShift.GetFontStyleAndDisplayColor(de, ts_Schicht.ts_SchichtI));
				fg.SetUserData(row, ColShift2, WorkShift.GetFontStyleAndDisplayColor(de, ts_Schicht.ts_SchichtII));
				fg.SetUserData(row, ColShift3, WorkShift.GetFontStyleAndDisplayColor(de, ts_Schicht.ts_SchichtIII));
				fg[row, ColTime] = de.TotalWorkingMinutes.ToHourString();
				fg.SetCellImage(row, ColTime, DutyRosterTools.GetTimeImage(de));
				fg[row, ColNote] = de.Bemerkung;
				fg[row, ColAnnotation] = de.Anmerkung;
				var planStatus = ScheduleStatus.GetScheduleStatus(de);
				if (planStatus != null)
				{
					fg[row, ColStatus] = planStatus.DisplayName;
				}
			}

			CalcualteSum(ColTime);
			// Subtotals every column that carries user data, except bonus cost-unit columns
			// (marked by their DataType). That covers bonus value columns and cost-unit columns.
			foreach (Column col in fg.Cols)
			{
				if (col.UserData != null && col.DataType != typeof(ts_DataCostUnit))
				{
					CalcualteSum(col.Index);
				}
			}

			if (m_costInitSumCol > -1)
			{
				CalcualteSum(m_costInitSumCol);
			}
		}

		/// <summary>
		/// Header style shared by all header cells: text drawn upward from the bottom left on the
		/// control background colour.
		/// </summary>
		void InitializeGridStyles()
		{
			m_gridColumnHeaderStyle = fg.Styles.Add("ColHeaderStyle"); 
			m_gridColumnHeaderStyle.ForeColor = System.Drawing.Color.Black;
			m_gridColumnHeaderStyle.BackColor = System.Drawing.SystemColors.Control;
			m_gridColumnHeaderStyle.TextDirection = TextDirectionEnum.Up;
			m_gridColumnHeaderStyle.TextAlign = TextAlignEnum.LeftBottom;
			m_gridColumnHeaderStyle.Display = DisplayEnum.Overlay;
		}

		#endregion

		private void ctx_Opening(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Editing needs one target entry, so the edit item is enabled only for a single-cell
			// selection.
			tsmiEdit.Enabled = fg.Selection.IsSingleCell;
		}

		/// <summary>
		/// Takes the date range from the first and last selected rows. If either end is the header
		/// row or a week row, which has no date, nothing happens. Entries returned by the dialog
		/// are merged into the grid.
		/// </summary>
		private void tsmiNew_Click(object sender, EventArgs e)
		{
			if (fg.Selection.r1 < 1 || fg.Selection.r2 < 1)
			{
				return;
			}
			// Datumsbereich ermitteln
			var startDate = fg.GetUserData(fg.Selection.r1, ColDay) as DateTime?;
			var endDate = fg.GetUserData(fg.Selection.r2, ColDay) as DateTime?;
			if (startDate == null || endDate == null)
			{
				return;
			}

			// Dialog anzeigen
			var addded = m_viewService.OpenShiftAddAbsendDialog(m_person, new Zeitraum(startDate.Value, endDate.Value));
			if (addded != null)
			{
				FillGrid(addded);
			}
		}

		/// <summary>
		/// Edits the entry of the first selected row and refreshes that row only when the details
		/// view returns true.
		/// </summary>
		private void tsmiEdit_Click(object sender, EventArgs e)
		{
			var dpe = fg.Rows[fg.Selection.r1].UserData as ts_DataDienstplanEintrag;
			if (dpe != null && m_viewService.OpenShiftDetailsView(dpe, null))
			{
				FillGrid(new[] { dpe });
			}
		}

		private readonly CostUnitList m_costUnitList;
		readonly ctrlBonusTypesFilter m_bonusTypesFilter;

		#region FlegGrid methods

		/// <summary>
		/// Draws cells with specialized styles
		/// </summary>
		private void fg_OwnerDrawCell(object sender, OwnerDrawCellEventArgs e)
		{
			// The grid draws nothing by itself for any cell. Cells carrying FontStyleAndColor get
			// their own background and text, with only the border left to the grid. Every other
			// cell is drawn fully by the grid.
			e.Handled = true;

			if (e.Style != null && e.Style.Name == "Highlight")
			{
				//Draws the background color and border
				e.DrawCell(DrawCellFlags.All);
			}

			var fontStyleAndColor = fg.GetUserData(e.Row, e.Col);
			if (fontStyleAndColor is FontStyleAndColor)
			{
				var fs = (FontStyleAndColor)fontStyleAndColor;

				var colors = fs.Colors;
				var digitsFont = fg.Font;
				if (fs.FontStyle != System.Drawing.FontStyle.Regular)
				{
					// A new font is made only for non-regular styles. Otherwise the grid font is
					// used as is.
					digitsFont = new System.Drawing.Font(fg.Font, fs.FontStyle);
				}

				// Draws the background color                
				e.Graphics.FillRectangle(new System.Drawing.SolidBrush(colors.BackColor), e.Bounds);

				// Draws the text with the correct color
				e.Graphics.DrawString(e.Text, digitsFont,
					new System.Drawing.SolidBrush(colors.ForeColor),
					new System.Drawing.RectangleF(e.Bounds.X + 2, e.Bounds.Y + 2, e.Bounds.Width - 2,
												  e.Bounds.Height - 4));

				// draws the sheet border and outside cell border
				e.DrawCell(DrawCellFlags.Border);
			}
			else {
				e.DrawCell(DrawCellFlags.All);
			}
		}

		/// <summary>
		/// Every finished edit goes through Save, which works on the whole selected row range.
		/// </summary>
		private void fg_AfterEdit(object sender, RowColEventArgs e)
		{
			Save();
		}

		/// <summary>
		/// Collects the cost-unit working times stored in the row, from the first bonus column
		/// onward, leaving out the column given as the second argument. It passes them with the
		/// row's entry to ts_DataCostUnitWorkingTime.GetRecalcOpenMinutes. The result fills the sum
		/// column and the "#" and "+" shortcuts.
		/// </summary>
		int GetRecalcOpenMinutes(int row, int exeptRow = -1)
		{
			var openMinutesList = new List<ts_DataCostUnitWorkingTime>();
			
			for (var i = m_baseColCount; i <= fg.Cols.Count - 1; i++)
			{
				if (i != exeptRow) {
					var ctw = fg.GetUserData(row, i) as ts_DataCostUnitWorkingTime;
					if (ctw != null) {
						openMinutesList.Add(ctw);
					}
				}
			}
			return ts_DataCostUnitWorkingTime.GetRecalcOpenMinutes(fg.Rows[row].UserData as ts_DataDienstplanEintrag, openMinutesList);
		}

		/// <summary>
		/// Saves value to ShiftEntry
		/// </summary>
		void Save()
		{
			// Row and RowSel can point either way, so the range is normalised. The value typed
			// into the edited row is then copied to every day row in the selection.
			int min = Math.Min(fg.Row, fg.RowSel);
			int max = Math.Max(fg.Row, fg.RowSel);
			int col = fg.Col;
		
			string value = string.Empty;
			if (fg[fg.Row, col] != null)
			{
				value = fg[fg.Row, col].ToString();
			}

			for (int row = min; row <= max; row++)
			{
				if (fg.GetUserData(row, ColDay) != null && fg.Rows[row].UserData is ts_DataDienstplanEintrag)
				{
					fg.SetData(row, col, value); // Neuen Wert dem gerade editierten zuweisen.

					var dpe = (ts_DataDienstplanEintrag)fg.Rows[row].UserData;
					// Columns 4 to 6 are the shift columns. The text is parsed by the manager into
					// the matching shift. Those rows are then redrawn through FillGrid, because
					// the shown text, colours and total time may change.
					if (col >= 4 && col <= 6)
					{
						m_manager.ApplyString(dpe, Col2Shift(fg.Col), value);
					}
					if (col == 8) //Bemerkung
					{
						dpe.Bemerkung = value;
					}

					// Änderungen speichern
					m_manager.Save(dpe);

					// Wurde im grid angezeigt
					if (col >= 4 && col <= 6)
					{
						FillGrid(new[] { dpe });
					}

					// Base columns were fully handled above. Only columns from m_baseColCount - 1
					// onward reach the bonus and cost-unit handling.
					if (col < m_baseColCount - 1)
					{
						continue;
					}

					var zulg = fg.Cols[col].UserData as ts_DataZulagen;
					if (zulg != null)
					{
						// A new assignment is created when the cell has none, and is linked to the
						// bonus type and the entry.
						var zulgMgr = new ZulagenManager(m_manager, (DateTime)fg.GetUserData(row, ColDay));
						var zulgDp = fg.GetUserData(row, col) as ts_DataZulagenDienstplan;
						if (zulgDp == null)
						{
							zulgDp = zulgMgr.GetNew();
							zulgDp.Zulage = zulg;
							zulgDp.DienstplanEintrag = dpe;
						}
						// Odd columns hold the bonus value: an empty text means 0 and anything
						// else is converted to a single. Even columns hold the cost unit, taken
						// from the lookup editor instead of the cell text. Both cells of the pair
						// get the same assignment.
						if (col % 2 != 0) {
							zulgDp.Wert = string.IsNullOrEmpty(value) ? 0f : Convert.ToSingle(value);
							fg.SetUserData(row, col, zulgDp);
							fg.SetUserData(row, col + 1, zulgDp); //Save befor changing display value
						}
						else
						{
							fg.SetData(row, col, cboCostUnit.EditValue);
							zulgDp.CostUnit = cboCostUnit.EditValue as ts_DataCostUnit;
							fg.SetUserData(row, col, zulgDp); //Save befor changing display value
							fg.SetUserData(row, col - 1, zulgDp);
						}
						zulgMgr.SaveZulage(zulgDp);
						return;
					}
					else {
						var cu = fg.Cols[col].UserData as ts_DataCostUnit;
						if (cu != null) {
							double hours;
							// Text that fails the cost-unit check clears the cell, and that row is
							// skipped.
							if (!ts_DataCostUnitWorkingTime.IsValidCostUnitString(value, out hours)) {
								fg.SetData(row, col, null);
								continue;
							}


							var cuw = fg.GetUserData(row, col) as ts_DataCostUnitWorkingTime;
							if (cuw == null) {
								cuw = GetNewCostUnitWorkingTime();
								cuw.CostUnit = cu;
								cuw.ShiftDay = dpe;
								fg.SetUserData(row, col, cuw);
							}

							// "#" sets the minutes to the recalculated value without this column.
							// "+" does the same only for a new record. Any other input is hours,
							// for example "1.5" gives 90 minutes.
							if (value == "#") {
								cuw.Minutes = GetRecalcOpenMinutes(row, col);
							}
							else if (value == "+") {
								if (cuw.IsNew) {
									cuw.Minutes = GetRecalcOpenMinutes(row, col);
								}
							}
							else
							{
								cuw.Minutes = Convert.ToInt32(hours*60);
							}

							string dummy = null;
							// Only a positive value that saves without error is kept and shown.
							// Otherwise any save message is shown as a warning, the cell and its
							// user data are cleared, and the record is deleted.
							if (cuw.Minutes > 0 && cuw.Save(out dummy))
							{
								fg.SetData(row, col, cuw.Minutes.MinutesToHour());
							}
							else
							{
								if (!string.IsNullOrEmpty(dummy))
								{
									m_messageService.ShowWarning(dummy);
								}

								fg.SetData(row, col, null);
								fg.SetUserData(row, col, null);
								cuw.Delete();
							}
						}
						if (m_costInitSumCol > -1)
						{
							fg[row, m_costInitSumCol] = (GetRecalcOpenMinutes(row)).ToHourString();
						}
					}
				}
			}
			// Subtotals are recomputed only for the edited column when it is the time column or
			// has column user data. The cost-unit sum column is recomputed whenever it exists.
			if (col == ColTime || fg.Cols[col].UserData != null)
			{
				CalcualteSum(col);
			}

			if (m_costInitSumCol > -1)
			{
				CalcualteSum(m_costInitSumCol);
			}
		}

		/// <summary>
		/// Shows the manager's validation list in a modal task dialog.
		/// </summary>
		void m_dm_ValidationError(object sender, ValidationErrorEventArgs e)
		{
			var view = new ctrlCheckObjects(e.List)
			{
				Caption = Jalbeno.Perso.Forms.Properties.Resources.WorkSchedule_WorkTimeVerification_Caption,
				Description = string.Format(Jalbeno.Perso.Forms.Properties.Resources.WorkSchedule_WorkTimeVerification_Description)
			};

			var dlg = new frmTaskDialogLayout(view);
			dlg.ShowDialog();
		}

		/// <summary>
		/// Maps shift column indexes 4 to 6 to shift numbers. Any other index throws, so callers
		/// check the column range first.
		/// </summary>
		static ts_Schicht Col2Shift(int col)
		{
			switch (col)
			{
				case 4:
					return ts_Schicht.ts_SchichtI;
				case 5:
					return ts_Schicht.ts_SchichtII;
				case 6:
					return ts_Schicht.ts_SchichtIII;
				default:
					throw new ArgumentException();
			}
		}

		/// <summary>
		/// Applies only to shift columns. A digit key switches the column to the shared period mask
		/// editor, and any other key removes the column editor. Delete clears that shift on the
		/// current unlocked entry, saves it and redraws the row.
		/// </summary>
		private void fg_KeyDown(object sender, KeyEventArgs e)
		{
			if (fg.Col != ColShift1 && fg.Col != ColShift2 && fg.Col != ColShift3)
			{
				return;
			}
			if ((e.KeyCode >= Keys.NumPad0 && e.KeyCode <= Keys.NumPad9) || (e.KeyCode >= Keys.D0 && e.KeyCode <= Keys.D9))
			{
				fg.Cols[fg.Col].Editor = m_periodMask;

			}
			else
			{
				fg.Cols[fg.Col].Editor = null;
			}

			if (e.KeyCode == Keys.Delete && CurrentShiftEntry != null && !CurrentShiftEntry.IsLocked)
			{
				ts_Schicht? schicht = null;
				if (fg.Col == ColShift1)
				{
					schicht = ts_Schicht.ts_SchichtI;
				}
				if (fg.Col == ColShift2)
				{
					schicht = ts_Schicht.ts_SchichtII;
				}
				if (fg.Col == ColShift3)
				{
					schicht = ts_Schicht.ts_SchichtIII;
				}
				if (schicht != null)
				{
					CurrentShiftEntry.DeleteShift((ts_Schicht)schicht);
					CurrentShiftEntry.Save();

					FillGrid(new[] { CurrentShiftEntry });
				}
			}
		}

		/// <summary>
		/// Adds up the parsable values of a column from the top down. On each row without a date,
		/// meaning each week row, it writes the running total formatted as "0.0#" and starts again
		/// from zero. Example: 1.5 and 2 in one week give "3.5" in the following week row. Days
		/// after the last Sunday are not written anywhere.
		/// </summary>
		void CalcualteSum(int col)
		{
			double sum = 0;
			for (int i = 1; i < fg.Rows.Count; i++)
			{
				if (fg.GetUserData(i, ColDay) == null)
				{
					fg.SetData(i, col, sum.ToString("0.0#"));
					sum = 0;
				}
				else {
					double val;
					if (fg[i, col] != null && double.TryParse(fg[i, col].ToString(), out val))
					{
						sum = sum + val;
					}
				}
			}
		}

		private void fg_SetupEditor(object sender, RowColEventArgs e)
		{
			// Editing is refused on the month and time columns, the header row and week rows.
			if (e.Col == ColMonth || e.Col == ColTime || e.Row == 0 || fg.GetUserData(e.Row, ColDay) == null)
			{
				e.Cancel = true;
				fg.FinishEditing(true);
				return;
			}

			var dpe = fg.Rows[e.Row].UserData as ts_DataDienstplanEintrag;
			var date = (DateTime)fg.GetUserData(e.Row, ColDay);

			if (dpe == null)
			{
				// A day with no entry can only be edited when exactly one visible contract covers
				// it and that day is not locked. The entry is then fetched or created through the
				// manager and stored on the row, so later saves can find it.
				var contracts = m_persoContracts.Where(n => n.Vertrag.Period.ContainsDate(date)).ToList();

				if (contracts.Count == 0)
				{
					m_messageService.ShowWarning(string.Format(Jalbeno.Perso.Forms.Properties.Resources.ctrlShiftYearView_NoContractWarning, date));
					e.Cancel = true;
					fg.FinishEditing(true);
					return;
				}

				if (contracts.Count > 1)
				{
					m_messageService.ShowWarning(string.Format(Jalbeno.Perso.Forms.Properties.Resources.ctrlShiftYearView_MultipleContractsWarning, date));
					e.Cancel = true;
					fg.FinishEditing(true);
					return;
				}

				if (m_manager.IsLocked(date, contracts.First().Vertrag) == true)
				{
					e.Cancel = true;
					fg.FinishEditing(true);
					return;
				}
				dpe = m_manager.GetDienstplanEintrag(contracts.First().Vertrag, date, true);
				if (dpe == null)
				{
					e.Cancel = true;
					fg.FinishEditing(true);
					return;
				}

				fg.Rows[e.Row].UserData = dpe;
			}

			if (dpe.IsLocked)
			{
				e.Cancel = true;
				fg.FinishEditing(true);
				return;
			}
			var zulg = fg.Cols[fg.Col].UserData as ts_DataZulagen;
			// A presence bonus can only be entered on an entry that has working time.
			if (zulg != null && zulg.IsPresenceBonus && !dpe.HasArbeitszeit())
			{
				e.Cancel = true;
				fg.FinishEditing(true);
				return;
			}

			// For a bonus cost-unit column, the lookup list is loaded from the activities on that
			// date. It holds their distinct non-null cost units, sorted by description.
			if (fg.Cols[e.Col].UserData is ts_DataZulagen && e.Col % 2 == 0)
			{
				cboCostUnit.Properties.DataSource = new ts_DataAuff_C(ts_evt.aktConnection, new ActivityFilter(date, date)).Select(n => n.CostUnit).Where(n => n != null).Distinct().OrderBy(n => n.Description).ToList();
			}
		}

		private void fg_ValidateEdit(object sender, C1.Win.C1FlexGrid.ValidateEditEventArgs e)
		{
			// Bonus cost-unit columns are also saved during validation, because Save reads the
			// lookup editor's current value for them.
			if (fg.Cols[e.Col].UserData is ts_DataZulagen && e.Col % 2 == 0)
			{
				Save();
			}
		}
		#endregion

		/// <summary>
		/// Option and popup items are exposed to the host, which presumably shows them in its own
		/// menus.
		/// </summary>
		public ToolStripItem[] OptionItems
		{
			get { return m_options; }
		}

		public ToolStripItem[] MenueItems
		{
			get { return m_menueOptions; }
		}

		/// <summary>
		/// Rebuilds the whole grid, reading contracts and entries again.
		/// </summary>
		private void cboContract_EditValueChanged(object sender, EventArgs e)
		{
			RefreshGrid();
		}
	}
}
