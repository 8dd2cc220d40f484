/*
 * Shows one day as a grid with one row per contract: the person's shifts, total working time, note
 * and remaining unassigned time, followed by one column per cost unit holding the minutes booked
 * to it. Setting DepartmentManager or Day, or closing the cost unit popup, calls LoadData.
 * LoadData first rebuilds the fixed columns and then fills the rows and the cost unit columns from
 * the loaded working times and from the units ticked in the popup. Editing a cost unit cell parses
 * the entry, creates or updates the record behind that cell, saves it at once and recomputes the
 * row's remaining time.
 */
#region Using Directives

using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;

using C1.Win.C1FlexGrid;

using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Personal;
using Jalbeno.DataClasses.Perso;
using Jalbeno.DataClasses.Security;

using Jalbeno.Framework.Forms;
using Jalbeno.Framework.Forms.Controls;

using Jalbeno.Framework.Tools;
using Jalbeno.Framework.Extensions;

using Jalbeno.Framework.Infragistics.Forms;

using Jalbeno.Perso.EinsatzPlan;
using Jalbeno.Perso.Forms.BedarfsPlan;
using Jalbeno.Perso.Forms.EinsatzPlan;
using Jalbeno.Perso.Forms.Properties;

using DevExpress.XtraEditors.Repository;
#endregion

namespace Jalbeno.Perso.Einsatzplan
{
	public class DailyCostUnitWorkingTimeView : UserControl, IDailyDepartmentView
	{
		#region Constructors

		/// <summary>
		/// The popup and its list are created before InitializeComponent, but the item is added to
		/// toolStrip1 only afterwards, because toolStrip1 and fg exist only once
		/// InitializeComponent has run.
		/// </summary>
		public DailyCostUnitWorkingTimeView()
		{
			m_costUnitList = new CostUnitList();
			m_tsPopUpCostUnit = new PopUpEditToolStripItem() { PopupControl = this.m_costUnitList };

			// Reloading on close lets newly ticked cost units appear as columns even when nothing
			// is booked to them yet.
			this.m_tsPopUpCostUnit.LookUpEditControl.Closed += LookUpEditControl_Closed;
			this.m_tsPopUpCostUnit.LookUpEditControl.Properties.PopupFormMinSize = new System.Drawing.Size(300, 500);
			this.m_tsPopUpCostUnit.LookUpEditControl.Text = Resources.frmCostUnitWorkingTime_AddCostUnitText;
			InitializeComponent();
			toolStrip1.Items.Add(m_tsPopUpCostUnit);
			InitializeGridStyles();
		}

		#endregion // Constructors

		#region Methods

		private void LookUpEditControl_Closed(object sender, DevExpress.XtraEditors.Controls.ClosedEventArgs e)
		{
			LoadData();
		}

		#endregion // Methods

		#region Properties

		#region Description
		/// <summary>
		/// Setting this reloads the grid at once; LoadData returns early while the manager is still
		/// null.
		/// </summary>
		public DienstplanManager DepartmentManager
		{
			get
			{
				return m_dienstplanManager;
			}
			set
			{
				m_dienstplanManager = value;
				LoadData();
			}
		}
		#endregion // Description

		public DateTime Day
		{
			get
			{
				return m_date;
			}
			set
			{
				m_date = value;
				LoadData();
			}
		}

		/// <summary>
		/// Nothing loads until a manager is set, or while the day lies outside
		/// ts_DateTime.BaseDatePeriod. InitializeGrid must run first because it resets the columns
		/// and m_colCostUnitIdDict, which InitializeGridRows and AddCol then fill.
		/// </summary>
		private void LoadData()
		{
			if (m_dienstplanManager == null || !ts_DateTime.BaseDatePeriod.ContainsDate(m_date))
				return;

			InitializeGrid();//first
			InitializeGridRows();
		}

		#region Description
		/// <summary>
		/// Read only when the columns are built, so a change shows after the next LoadData.
		/// </summary>
		public ts_DataDienstplanArten.ts_CellPerShift ShowCols
		{
			get
			{
				return m_showCols;
			}
			set
			{
				m_showCols = value;
			}
		}
		#endregion // Description

		#region Description
		public IList<ts_DataCostUnit> CostUnits
		{
			get
			{
				return null;
			}
			set
			{
			}

		}
		#endregion // Description

		#region Description
		public IList<ts_DataSalaryLevel> SalaryLevels
		{
			get
			{
				return null;
			}
			set
			{
			}
		}
		#endregion // Description

		#region Description
		public string Caption
		{
			get
			{
				return ctrlDailyTasks_SR.frmCostUnitWorkingTime_DialogText;
			}

		}

		#endregion // Description

		#region Description

		public int Sort
		{
			get
			{
				return 1;
			}
		}

		#endregion // Description
		#endregion // Properties

		#region Methods

		#region Description
		public void Save()
		{
		}
		#endregion // Description




		void InitializeGrid()
		{
			fg.Rows.Count = 1;
			fg.Rows.Fixed = 1;

			// Editing needs three things: write permission on the department, a day after
			// MonthClosedUntil, and write permission for cost unit working times. All three are
			// checked again on every load.
			fg.AllowEditing =
				//-> if allowed, column edit event is generated any time, no controlling possible		
				m_dienstplanManager.Department.PermissionDataEntry == SQLRight.Write &&
				m_dienstplanManager.Department.MonthClosedUntil < m_date &&
				ts_DataCostUnitWorkingTime_C.GetPermission() >= SQLRight.Write;


			Tools.SetJalbenoStyle(fg);

			// ReSharper disable PossibleNullReferenceException
			fg.Styles.SelectedRowHeader.ForeColor = fg.Styles.Highlight.ForeColor;
			fg.Styles.SelectedRowHeader.BackColor = fg.Styles.Highlight.BackColor;
			fg.Styles.SelectedColumnHeader.ForeColor = fg.Styles.Highlight.ForeColor;
			fg.Styles.SelectedColumnHeader.BackColor = fg.Styles.Highlight.BackColor;
			// ReSharper restore PossibleNullReferenceException
			fg.AllowSorting = AllowSortingEnum.SingleColumn;

			fg.SelectionMode = SelectionModeEnum.Default;

			InitializeGridColumns();
		}

		void InitializeGridRows()
		{
			// Loads the cost unit working times of this single day for the manager's contracts and
			// shift plan; they are kept in m_times so edits can create new records in the same
			// collection.
			var times = new ts_DataCostUnitWorkingTime_C(Jalbeno.DataClasses.Global.ts_evt.aktConnection,
			   new Zeitraum(m_date), m_dienstplanManager.Contracts.Array, m_dienstplanManager.ShiftDayPlan, null);
			m_times = times;

			// Combines the units that already have booked times with those ticked in the popup,
			// without duplicates. For example, booked {A,B} and ticked {B,C} gives {A,B,C}, which
			// then replaces the popup's value list together with its check states.
			var cul = times.Select(n => n.CostUnit)
			 .Union(m_costUnitList.ValueList
				.Where(n => n.Value) //is checked
				.Select(n => n.Key)) //get cu
			 .Distinct().ToList();

			m_costUnitList.ValueList = ts_DataCostUnit_C.LoadCostUnitColumnSettings(cul, new Zeitraum(m_date));


			// One row per contract plus the header row, so row i shows contract i-1.
			fg.Rows.Count = m_dienstplanManager.ContractsPerso.Array.Length + 1; //including header

			// Maps a shift day id to its grid row so each loaded time can find its cell. Only
			// saved shift days are entered, and TryAdd keeps the first row if an id repeats.
			IDictionary<int, int> shiftDayIdRowDict = new Dictionary<int, int>(m_dienstplanManager.ContractsPerso.Array.Length);
			for (int i = 1; i <= m_dienstplanManager.ContractsPerso.Array.Length; i++)
			{
				ts_DataPersContract vertrag = m_dienstplanManager.ContractsPerso.Array[i - 1].Vertrag;
				ts_DataDienstplanEintrag shiftDay = m_dienstplanManager.GetDienstplanEintrag(vertrag, m_date);

				// The row keeps its shift day, which may be null or new; edits and the
				// remaining-time calculation read it from here.
				fg.Rows[i].UserData = shiftDay;
				fg.Rows[i][0] = vertrag.Person.ToString("I").Add(vertrag.ContractDescription, " (", ")");

				if (shiftDay != null && !shiftDay.IsNew)
				{
					shiftDayIdRowDict.TryAdd(shiftDay.DienstplanID, i);

					fg[i, 1] = shiftDay.SchichtToString(ts_Schicht.Fruh);
					fg[i, 2] = shiftDay.SchichtToString(ts_Schicht.Spaet);
					fg[i, 3] = shiftDay.SchichtToString(ts_Schicht.Nacht);
					fg[i, 4] = shiftDay.TotalWorkingMinutes == 0 ? null : shiftDay.TotalWorkingMinutes.ToHourString();
					fg[i, 5] = shiftDay.Bemerkung;
				}
			}

			// Ticked units get a column even when no time is booked to them. A booked unit that is
			// not ticked gets its column in the next loop, through the TryGetValue miss.
			foreach (KeyValuePair<ts_DataCostUnit, bool> kvpr in m_costUnitList.ValueList.Where(n => n.Value))
			{
				AddCol(kvpr.Key);
			}

			fg.Rows[0].Style = m_gridColumnHeaderStyle;

			foreach (ts_DataCostUnitWorkingTime time in times)
			{
				int r;
				if (!m_colCostUnitIdDict.TryGetValue(time.CostUnitId, out r))
				{
					Column addCol = AddCol(time.CostUnit);
					r = addCol.Index;
				}

				// The cell text shows hours, while the cell's UserData keeps the record, so a
				// later edit updates that record instead of creating a second one.
				fg.SetData(shiftDayIdRowDict[time.ShiftDayId], r, time.Minutes.ToHourString());
				fg.SetUserData(shiftDayIdRowDict[time.ShiftDayId], r, time);
			}

			RecalcOpenTime();

			// The header row uses vertical text, so its height is fitted after all cost unit
			// captions exist.
			fg.AutoSizeRow(0);
		}


		void RecalcOpenTime()
		{
			for (int row = 1; row < fg.Rows.Count; row++)
			{
				RecalcOpenTime(row);
			}
		}

		/// <summary>
		/// Cost unit columns are appended after ColLast. Dictionary.Add throws on a repeated
		/// CostUnitId, so each unit may be added only once per load; the distinct list and the
		/// TryGetValue check keep that rule.
		/// </summary>
		Column AddCol(ts_DataCostUnit costUnit)
		{
			Column addCol = fg.Cols.Add();
			addCol.UserData = costUnit;
			addCol.Caption = costUnit.Description;
			addCol.Width = 100;

			m_colCostUnitIdDict.Add(costUnit.CostUnitId, addCol.Index);

			return addCol;
		}

		/// <summary>
		/// The named style is created only once per grid; later calls keep the existing one.
		/// </summary>
		void InitializeGridStyles()
		{
			if (fg.Styles.Contains("ColHeaderStyle"))
				return;

			m_gridColumnHeaderStyle = fg.Styles.Add("ColHeaderStyle");
			m_gridColumnHeaderStyle.ForeColor = Color.Black;
			m_gridColumnHeaderStyle.BackColor = SystemColors.Control;
			m_gridColumnHeaderStyle.TextDirection = TextDirectionEnum.Up;
			m_gridColumnHeaderStyle.TextAlign = TextAlignEnum.LeftBottom;
			m_gridColumnHeaderStyle.Display = DisplayEnum.Overlay;
		}

		 /// <summary>
		 /// Setting the count to zero first drops every old cost unit column. ColName through
		 /// ColRest are then recreated as fixed columns, so only columns added by AddCol can be
		 /// edited. Hidden columns get width 0 rather than being removed, which keeps the column
		 /// indices constant.
		 /// </summary>
		 void InitializeGridColumns()
		{
			m_colCostUnitIdDict = new Dictionary<int, int>();

			fg.Cols.Count = 0;
			fg.Cols.Count = ColLast + 1;
			fg.Cols.Fixed = fg.Cols.Count;

			fg.Cols[ColName].Caption = Resources.frmZulagen_NameCaption;
			fg.Cols[ColShift1].Caption = ts_DataDienstplanArten.ts_CellPerShift.Morgens.ConvertToString();
			fg.Cols[ColShift2].Caption = ts_DataDienstplanArten.ts_CellPerShift.Nachmittags.ConvertToString();
			fg.Cols[ColShift3].Caption = ts_DataDienstplanArten.ts_CellPerShift.Nachtarbeit.ConvertToString();
			fg.Cols[ColTime].Caption = ts_DataDienstplanArten.ts_CellPerShift.Arbeitszeit.ConvertToString();
			fg.Cols[ColNote].Caption = ts_DataDienstplanArten.ts_CellPerShift.Bemerkung.ConvertToString();
			fg.Cols[ColRest].Caption = Resources.frmCostUnitWorkingTime_ColumnRemaining_Caption;
			fg.Cols[ColRest].Width = 30;

			fg.Cols[ColName].Width = 100;
			fg.Cols[ColShift1].Width = m_showCols.HasFlag(ts_DataDienstplanArten.ts_CellPerShift.Morgens) ? 65 : 0;
			fg.Cols[ColShift2].Width = m_showCols.HasFlag(ts_DataDienstplanArten.ts_CellPerShift.Nachmittags) ? 65 : 0;
			fg.Cols[ColShift3].Width = m_showCols.HasFlag(ts_DataDienstplanArten.ts_CellPerShift.Nachtarbeit) ? 65 : 0;
			fg.Cols[ColTime].Width = m_showCols.HasFlag(ts_DataDienstplanArten.ts_CellPerShift.Arbeitszeit) ? 30 : 0;
			fg.Cols[ColNote].Width = m_showCols.HasFlag(ts_DataDienstplanArten.ts_CellPerShift.Bemerkung) ? 90 : 0;
		}

		/// <summary>
		/// Collects the records in the row's cost unit columns, skipping the column whose index
		/// equals exeptRow. ts_DataCostUnitWorkingTime.GetRecalcOpenMinutes then computes the
		/// remaining minutes against the row's shift day.
		/// </summary>
		int GetRecalcOpenMinutes(int row, int exeptRow = -1)
		{
			var costUnitWorkingTimes = new List<ts_DataCostUnitWorkingTime>();
			for (int i = ColLast + 1; i < fg.Cols.Count; i++)
			{
				if (i == exeptRow)
					continue;
				var ts = fg.GetUserData(row, i) as ts_DataCostUnitWorkingTime;
				if (ts != null)
				{
					costUnitWorkingTimes.Add(ts);
				}
			}
			return ts_DataCostUnitWorkingTime.GetRecalcOpenMinutes(fg.Rows[row].UserData as ts_DataDienstplanEintrag, costUnitWorkingTimes);
		}

		void RecalcOpenTime(int row)
		{
			int min = GetRecalcOpenMinutes(row);
			// Zero remaining minutes leaves the cell blank.
			fg.SetData(row, ColRest, min == 0 ? null : min.ToHourString());
		}

		/// <summary>
		/// The typed value is applied to each selected row, from firstRow to lastRow, within the
		/// columns firstCol to lastCol.
		/// </summary>
		void flexGrid_AfterEdit(object sender, RowColEventArgs e)
		{
			C1.Win.C1FlexGrid.CellRange selection = fg.Selection;
			int firstCol = Math.Min(selection.LeftCol, selection.RightCol);
			int lastCol = firstCol;

			int firstRow = Math.Min(selection.TopRow, selection.BottomRow);
			int lastRow = Math.Max(selection.TopRow, selection.BottomRow);

			string val = (string)fg[e.Row, e.Col];
			// The cell is cleared before validation, so rejected input leaves it blank; the record
			// behind the cell stays unchanged and is not saved.
			fg[e.Row, e.Col] = null;

			double minutes;

			if (!ts_DataCostUnitWorkingTime.IsValidCostUnitString(val, out minutes))
			{
				return;
			}

			for (int col = firstCol; col <= lastCol; col++)
			{
				for (int row = firstRow; row <= lastRow; row++)
				{
					var cuwt = fg.GetUserData(row, col) as ts_DataCostUnitWorkingTime;
					var cu = fg.Cols[col].UserData as ts_DataCostUnit;
					var sd = fg.Rows[row].UserData as ts_DataDienstplanEintrag;

					// Fixed columns have no cost unit in UserData, and rows without a shift day or
					// without working time get nothing.
					if (cu == null || sd == null || !sd.HasArbeitszeit())
						continue;

					// A new record from m_times is linked to the column's unit and the row's shift
					// day and stored in the cell.
					if (cuwt == null)
					{
						cuwt = m_times.GetNew();
						cuwt.CostUnit = cu;
						cuwt.ShiftDay = sd;
						fg.SetUserData(row, col, cuwt);
					}

					// "#" sets the minutes to whatever the other units leave open. "+" does the
					// same only for a new record, leaving existing entries alone. Any other valid
					// input is hours, for example 1.5 becomes 90 minutes.
					if (val == "#")// fill up empty minute
					{
						cuwt.Minutes = this.GetRecalcOpenMinutes(row, col);
					}
					else if (val == "+") //fill up empty minute if new
					{
						if (cuwt.IsNew)
						{
							cuwt.Minutes = this.GetRecalcOpenMinutes(row, col);
						}
					}
					else
					{
						cuwt.Minutes = Convert.ToInt32(minutes * 60);
					}

					fg.SetData(row, col, cuwt.Minutes.ToHourString());
					// Each record is saved as soon as it is set, and the row's remaining time is
					// recomputed right after.
					cuwt.Save();

					RecalcOpenTime(row);
				}
			}
		}

		  
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DailyCostUnitWorkingTimeView));
			this.fg = new C1.Win.C1FlexGrid.C1FlexGrid();
			this.lblhelp = new System.Windows.Forms.Label();
			this.toolStrip1 = new System.Windows.Forms.ToolStrip();
			((System.ComponentModel.ISupportInitialize)(this.fg)).BeginInit();
			this.SuspendLayout();
			// 
			// fg
			// 
			resources.ApplyResources(this.fg, "fg");
			this.fg.AutoGenerateColumns = false;
			this.fg.BackColor = System.Drawing.Color.Transparent;
			this.fg.EditOptions = ((C1.Win.C1FlexGrid.EditFlags)((C1.Win.C1FlexGrid.EditFlags.DeleteKeyAction | C1.Win.C1FlexGrid.EditFlags.ThickCursor)));
			this.fg.Name = "fg";
			this.fg.Rows.Count = 0;
			this.fg.Rows.DefaultSize = 17;
			this.fg.Rows.Fixed = 0;
			this.fg.StyleInfo = resources.GetString("fg.StyleInfo");
			this.fg.AfterEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.flexGrid_AfterEdit);
			// 
			// lblhelp
			// 
			resources.ApplyResources(this.lblhelp, "lblhelp");
			this.lblhelp.BackColor = System.Drawing.Color.Transparent;
			this.lblhelp.Name = "lblhelp";
			// 
			// toolStrip1
			// 
			resources.ApplyResources(this.toolStrip1, "toolStrip1");
			this.toolStrip1.Name = "toolStrip1";
			// 
			// DailyCostUnitWorkingTimeView
			// 
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.lblhelp);
			this.Controls.Add(this.fg);
			this.Controls.Add(this.toolStrip1);
			this.Name = "DailyCostUnitWorkingTimeView";
			((System.ComponentModel.ISupportInitialize)(this.fg)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion // Methods

		#region Member

		/// <summary>
		/// Fixed column indices; cost unit columns start at ColLast + 1.
		/// </summary>
		const int ColName = 0;
		const int ColShift1 = 1;
		const int ColShift2 = 2;
		const int ColShift3 = 3;
		const int ColTime = 4;
		const int ColNote = 5;
		const int ColRest = 6;
		const int ColLast = ColRest;

		CellStyle m_gridColumnHeaderStyle;

		DienstplanManager m_dienstplanManager;

		DateTime m_date;

		ts_DataCostUnitWorkingTime_C m_times;

		/// <summary>
		/// Flags choosing which shift, time and note columns get a nonzero width.
		/// </summary>
		ts_DataDienstplanArten.ts_CellPerShift m_showCols;

		/// <summary>
		/// Maps CostUnitId to grid column index; it is recreated in InitializeGridColumns on every
		/// load.
		/// </summary>
		IDictionary<int, int> m_colCostUnitIdDict;
		readonly CostUnitList m_costUnitList;
		readonly PopUpEditToolStripItem m_tsPopUpCostUnit;

		private System.ComponentModel.IContainer components;
		private C1.Win.C1FlexGrid.C1FlexGrid fg;
		private System.Windows.Forms.Label lblhelp;
		private System.Windows.Forms.ToolStrip toolStrip1;
		#endregion // Member
	}
}
