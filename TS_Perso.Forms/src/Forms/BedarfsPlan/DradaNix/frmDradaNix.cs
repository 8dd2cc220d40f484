/*
 * Plans staff per day or week in three Gantt charts that share one time axis: productions with
 * their activities at the top, persons with work shifts and cast entries in the middle, and tasks
 * in activity-bound, daily and unbound sections at the bottom, beside a notes grid. All data sits
 * in one BedarfsPlanManager. Date, department and filter changes call LoadData and then
 * RefreshAll, which rebinds every chart. The middle chart's date scaler leads, and the top and
 * bottom charts copy its span and grid width. Dragging a bottom task onto a person row creates
 * cast data, and shift or cast moves are checked, reverted or recorded for saving.
 */
using C1.Win.C1FlexGrid;
using PlexityHide.GTP;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Jalbeno.Core;
using Jalbeno.Core.Commands;
using Jalbeno.Core.Forms;
using Jalbeno.Core.Forms.Grid;
using Jalbeno.Core.Forms.Regions;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Perso;
using Jalbeno.Framework;
using Jalbeno.Framework.Infragistics.Forms;
using Jalbeno.Framework.Tools;
using Jalbeno.Perso.BedarfsPlan;
using Jalbeno.Perso.EinsatzPlan;
using Jalbeno.Perso.Forms.Properties;
using GridColumn = Jalbeno.Core.Forms.Grid.GridColumn;
using ts_DataAuffTyp = Jalbeno.DataClasses.Dispo.ts_DataAuffTyp;
using ts_DataAuffTyp_C = Jalbeno.DataClasses.Dispo.ts_DataAuffTyp_C;
using ts_DataDienstplanArten = Jalbeno.DataClasses.Perso.ts_DataDienstplanArten;
using ts_Category = Jalbeno.DataClasses.Dispo.ts_Category;
using ts_DataAuff = Jalbeno.DataClasses.Dispo.ts_DataAuff;
using ts_DataAuffTechAufgabe = Jalbeno.DataClasses.Dispo.ts_DataAuffTechAufgabe;
using ts_DataBesetzungData = Jalbeno.DataClasses.Dispo.ts_DataBesetzungData;
using ts_DataIntervalTask = Jalbeno.DataClasses.ts_DataIntervalTask;
using ts_DataPeriodNotes_C = Jalbeno.DataClasses.ts_DataPeriodNotes_C;
using ts_DataSpielzeit = Jalbeno.DataClasses.Dispo.ts_DataSpielzeit;
using ts_DataSpielzeit_C = Jalbeno.DataClasses.Dispo.ts_DataSpielzeit_C;
using ts_DataStueck = Jalbeno.DataClasses.Dispo.ts_DataStueck;

namespace Jalbeno.Perso.Forms.BedarfsPlan.DradaNix
{
	public partial class frmDradaNix : ViewBase
	{
		#region Konstanten

		private const string SaveArea = "Bedarfsplanung";
		private const string SavePrototypeFileName = "dradaNix";
		private readonly IActivityViewService m_activityViewService;

		#endregion
		#region Felder

		private readonly IMessageService m_messageService;
		private readonly ICommandService m_commandService;
        /// <summary>
        /// Owns all loaded data and the dirty state. It is created in the constructor before the
        /// design-mode check, so its ValidationError handler is attached even in the designer.
        /// </summary>
        private readonly BedarfsPlanManager m_manager;

		private readonly IColorService m_colorService;
		/// <summary>
		/// Holds only the top and bottom charts. They follow the middle chart's date scaler and
		/// grid width and are never the source of a sync.
		/// </summary>
		private List<Gantt> m_ganttsToSync;
		/// <summary>
		/// Layout per activity type, built once at construction. The middle chart looks types up
		/// with TryGetValue and gets no layout for a missing type, while the top chart indexes the
		/// dictionary directly.
		/// </summary>
		private Dictionary<ts_DataAuffTyp, TimeItemLayout> m_auffTypLayouts;
		private TimeItemLayout m_dailyTaskLayout;
		private TimeItemLayout m_unboundTaskLayout;
		private TimeItemLayout m_workShiftLayout;
		/// <summary>
		/// Item under the pointer at the last right-click, or null over empty area. The
		/// context-menu click handlers read it.
		/// </summary>
		private TimeItem m_tiForContextMenu;
		/// <summary>
		/// Item whose tooltip is pending or shown. toolTipTimer_Tick reads it once the hover delay
		/// has passed.
		/// </summary>
		private TimeItem m_tiForToolTip;
		/// <summary>
		/// The four section nodes of the bottom chart are created once by InitializeRootNodes and
		/// kept across refreshes. Their creation order fixes the display order of the sections.
		/// </summary>
		private GridNode m_rootNodeActivityBoundTasks;
		private GridNode m_rootNodeActivityBoundTasksWithOutABG;
		private GridNode m_rootNodeDayBoundTasks;
		private GridNode m_rootNodeUnboundTasks;
		/// <summary>
		/// Bottom-chart row under the last right-click. The Add menu item uses it to decide which
		/// kind of task to create.
		/// </summary>
		private GridNode m_activeNode;
		/// <summary>
		/// True while more than one calendar day is selected. In that mode all three charts are
		/// disabled.
		/// </summary>
		private bool m_showWeek;
		/// <summary>
		/// Loaded from the manager in the constructor, bound to the filter controls, and written
		/// back by CloseView.
		/// </summary>
		private readonly DradaNixSettings m_displaySettings;
		/// <summary>
		/// Start and stop captured by the BeforeMove event, so AfterMove can put an item back when
		/// a move is rejected.
		/// </summary>
		private DateTime m_startBeforeMove;
		private DateTime m_endBeforeMove;
		/// <summary>
		/// Scroll positions saved before the middle chart is rebuilt and restored on the next
		/// mouse-up in its item area. The value -1 means no restore is pending.
		/// </summary>
		private int m_scrollPos;
		private int m_scrollPosBottom;

		#endregion
		#region Konstruktor + Initialisierungen

		public frmDradaNix(IMessageService messageService, ICommandService commandService, IColorService colorService, IActivityViewService activityViewService)
		{
			InitializeComponent();

			// Seeds the calendar selection with today so MonthCalendarPeriod has a range before
			// the user picks one.
			calendarInfo.AlternateSelectedDateRanges.Clear();
			calendarInfo.AlternateSelectedDateRanges.Add(DateTime.Now);

			m_manager = new BedarfsPlanManager();
			m_manager.ValidationError += m_manager_ValidationError;

			// In the designer no services are supplied, so initialization stops here and the
			// service fields stay unset.
			if (DesignUtilities.InDesignMode)
			{
				return;
			}

			m_activityViewService = activityViewService;
			m_messageService = messageService;
			m_commandService = commandService;
			// Settings must exist before InitializeDisplaySettingsDatabinding binds controls to
			// them.
			m_displaySettings = m_manager.LoadSettings();
			m_colorService = colorService;
			InitializeDisplaySettingsDatabinding();
			// Limits the selectable calendar dates to the base date period.
			calendarInfo.MinDate = ts_DateTime.BaseDatePeriod.Start;
			calendarInfo.MaxDate = ts_DateTime.BaseDatePeriod.End;

			// Layouts are built before the charts are bound, because the bound-item handlers
			// assign them to each item.
			InitializeTimeItemLayouts();
			InitializeGantts();
			InitializeDataBindings();
			InitializeGroupBoxes();
			InitializeGrid();
		}



		private void InitializeGantts()
		{
			// Only top and bottom are listed. The middle chart is the source that the other two
			// follow.
			m_ganttsToSync = new List<Gantt> { ganttTop, ganttBottom };
			// The middle chart gets the common preparation from PersoFormsHelper, plus an edit
			// hook that shows tsCtrlTimeEditor below the edited cell.
			PersoFormsHelper.PrepareGantt(ganttMiddle);
			ganttMiddle.Grid.OnBeforeEditCell += Grid_OnBeforeEditCell;
			ganttMiddle.TimeItemArea.BackColor = Color.White;

			// Each chart's node scrollbar is moved into its own side panel and docked right, so
			// the three scrollbars sit outside the grids.
			ganttMiddle.Grid.ScrollbarNodes.Parent = pnlScrlMiddle;
			ganttMiddle.Grid.ScrollbarNodes.Dock = DockStyle.Right;

			ganttTop.Grid.ScrollbarNodes.Parent = pnlScrlTop;
			ganttTop.Grid.ScrollbarNodes.Dock = DockStyle.Right;

			ganttBottom.Grid.ScrollbarNodes.Parent = pnlScrlBottom;
			ganttBottom.Grid.ScrollbarNodes.Dock = DockStyle.Right;

			// Top and bottom charts cannot pan or rescale on their own.
			// ganttMiddle_OnDateScalerScaleChangeEvent copies the middle span into them.
			foreach (var g in m_ganttsToSync)
			{
				g.DateScaler.Enabled = false;
				g.DateScaler.BackwardPan.Visible = false;
				g.DateScaler.ForwardPan.Visible = false;
				g.TimeItemArea.BackColor = Color.White;
			}

			// The end is pushed to one millisecond before the next midnight so the last selected
			// day is fully shown. For example, a period ending on the 5th at 00:00 becomes
			// 23:59:59.999 on the 5th.
			ganttMiddle.DateScaler.TimeSpanSet(MonthCalendarPeriod.Start, MonthCalendarPeriod.End.AddHours(24).AddMilliseconds(-1d));
		}

		private void InitializeDataBindings()
		{
			// The department list is limited to the current user's departments, and seasons come
			// from the basic cache.
			cboDepartment.ColumnNames = "DienstplanBezLang";
			cboDepartment.ColumnWidths = "80";
			cboDepartment.ExtendLastColumn = true;
			cboDepartment.DataSource = ts_evt.BasicCache.DepartmentOfCurrentUser;

			cboSeason.ColumnNames = "DisplayValue";
			cboSeason.ColumnWidths = "80";
			cboSeason.ExtendLastColumn = true;
			cboSeason.DataSource = ts_evt.BasicCache.GetData_C<ts_DataSpielzeit_C>(ts_BasicData.STAMM_SPIELZEIT);
		}



		private void InitializeTimeItemLayouts()
		{
			// The first activity type in the daily-task category supplies the daily-task colour.
			// If there is no such type, plain blue is used.
			var dailyTask = ts_evt.BasicCache.GetData_C<ts_DataAuffTyp_C>(ts_BasicData.AUFF_TYP).Where(at => at.Category == ts_Category.Tagesaufgabe).FirstOrDefault();
			m_dailyTaskLayout = new TimeItemLayout
			{
				Color = dailyTask == null ? Color.Blue : Color.FromArgb(m_colorService.AlphaMediumTransparency, m_colorService.GetActivityBackColor(dailyTask)),
				SnapStartTime = new TimeSpan(0, DailyDispoChartHelper.SnapInMinutes, 0),
				SnapStopTime = new TimeSpan(0, DailyDispoChartHelper.SnapInMinutes, 0)
			};
			// Unbound tasks are drawn yellow and cannot be moved or resized in the chart. They are
			// changed through the edit dialog from the bottom context menu.
			m_unboundTaskLayout = new TimeItemLayout
			{
				Color = Color.FromArgb(m_colorService.AlphaMediumTransparency, Color.Yellow),
				SnapStartTime = new TimeSpan(0, DailyDispoChartHelper.SnapInMinutes, 0),
				SnapStopTime = new TimeSpan(0, DailyDispoChartHelper.SnapInMinutes, 0),
				AllowMove = false,
				AllowResizeWest = false,
				AllowResizeEast = false
			};
			m_workShiftLayout = new TimeItemLayout
			{
				Color = Color.Silver,
				SnapStartTime = new TimeSpan(0, DailyDispoChartHelper.SnapInMinutes, 0),
				SnapStopTime = new TimeSpan(0, DailyDispoChartHelper.SnapInMinutes, 0)
			};
			// Every activity type gets its layout from GanttTools, using the same medium alpha as
			// the other task colours.
			var data = new ts_DataAuffTyp_C(ts_evt.aktConnection, false);
			m_auffTypLayouts = GanttTools.GetTimeItemLayoutsForAuffTypes(data, m_colorService.AlphaMediumTransparency);
		}

		private void InitializeRootNodes()
		{
			// The BoldHeader cell layout is looked up by name and its font reset on each call,
			// since this runs on every RefreshAll.
			var cel = ganttBottom.GridProperties.CellLayouts.GetFromName("BoldHeader");
			cel.Font = new Font(DefaultFont, FontStyle.Bold);

			// The null checks make repeated calls harmless. Nodes are created once, and later
			// refreshes only change their data sources.
			if (m_rootNodeActivityBoundTasks == null)
			{
				m_rootNodeActivityBoundTasks = ganttBottom.GridProperties.RootNodes.AddNode();
				m_rootNodeActivityBoundTasks.GetCell(0).Content.Value = Resources.frmDradaNix_ActivityBoundTasksCaption;
				m_rootNodeActivityBoundTasks.SetCellLayoutOnAll(cel);
			}

			// This section has an empty caption and no bold layout. RefreshGanttBottom binds it
			// with a null group, for tasks that belong to no work group.
			if (m_rootNodeActivityBoundTasksWithOutABG == null)
			{
				m_rootNodeActivityBoundTasksWithOutABG = ganttBottom.GridProperties.RootNodes.AddNode();
				m_rootNodeActivityBoundTasksWithOutABG.GetCell(0).Content.Value = string.Empty;
			}

			if (m_rootNodeDayBoundTasks == null)
			{
				m_rootNodeDayBoundTasks = ganttBottom.GridProperties.RootNodes.AddNode();
				m_rootNodeDayBoundTasks.GetCell(0).Content.Value = Resources.frmDradaNix_DailyTasksCaption;
				m_rootNodeDayBoundTasks.SetCellLayoutOnAll(cel);
			}

			if (m_rootNodeUnboundTasks == null)
			{
				m_rootNodeUnboundTasks = ganttBottom.GridProperties.RootNodes.AddNode();
				m_rootNodeUnboundTasks.GetCell(0).Content.Value = Resources.frmDradaNix_UnboundTasksCaption;
				m_rootNodeUnboundTasks.SetCellLayoutOnAll(cel);
			}
		}

		private void InitializeGroupBoxes()
		{
			gbDepartment.SetGroupBoxJalbenoStyle();
			gbPeriod.SetGroupBoxJalbenoStyle();
			gbWorkShifts.SetGroupBoxJalbenoStyle();
			gbTaskTypes.SetGroupBoxJalbenoStyle();
			gbLeft.SetGroupBoxJalbenoStyle();
		}

		private void InitializeDisplaySettingsDatabinding()
		{
			// The filter controls write into m_displaySettings, which the Refresh methods read.
			// Some handlers call bsDisplaySettings.EndEdit first so the latest control values are
			// committed before they are read.
			bsDisplaySettings.DataSource = m_displaySettings;
			cboDepartment.DataBindings.Add("SelectedItem", bsDisplaySettings, "Department");
			chkShift1.DataBindings.Add("Checked", bsDisplaySettings, "ShowShift1");
			chkShift2.DataBindings.Add("Checked", bsDisplaySettings, "ShowShift2");
			chkShift3.DataBindings.Add("Checked", bsDisplaySettings, "ShowShift3");
			chkActivityBound.DataBindings.Add("Checked", bsDisplaySettings, "ShowActivitiyBoundTasks");
			chkDailyTasks.DataBindings.Add("Checked", bsDisplaySettings, "ShowDailyTasks");
			chkUnboundTasks.DataBindings.Add("Checked", bsDisplaySettings, "ShowUnboundTasks");
		}

		private void InitializeGrid()
		{
			dcgNotes.EnableCursor = true;
			dcgNotes.EnableSmartSave = true;
			dcgNotes.AllowAddNew = true;
			dcgNotes.AllowEditing = true;
            dcgNotes.Columns.Add(new GridColumn("Start", Resources.frmDradaNix_NotesStartColCaption, typeof(DateTime), 100));
            dcgNotes.Columns.Add(new GridColumn("End", Resources.frmDradaNix_NotesEndColCaption, typeof(DateTime), 100));
            // Unbound checkbox column. It shows checked when the note has no DepartmentId, and
            // SetDepartment writes the user's edit back.
            dcgNotes.Columns.Add(new UnboundGridColumn("##Department##", Resources.frmDradaNix_NotesDepColCaption, typeof(bool),
				a => !(a as ts_DataPeriodNotes).DepartmentId.HasValue,
				SetDepartment) { AllowEditing = true });
            dcgNotes.Columns.Add(new GridColumn("Note", Resources.frmDradaNix_NotesNoteColCaption, typeof(string)));
		}

		/// <summary>
		/// Checked clears DepartmentId, and unchecked assigns the department selected in
		/// cboDepartment. The new value arrives boxed and is cast directly, so it must be a bool.
		/// </summary>
		private void SetDepartment(object a, object b)
		{
			bool v = (bool) b;
			var datac = a as ts_DataPeriodNotes;
			if (v) {
				datac.DepartmentId = null;
			}
			else {
				datac.Department = CurrentDepartment;
			}
		}



		/// <summary>
		/// Whole days covered by the middle scaler: the start is cut to midnight and the end to
		/// midnight plus 23.99 hours, which is 23:59:24. For example, a scaler from Mon 06:00 to
		/// Tue 06:00 yields Mon 00:00 to Tue 23:59:24, so both days touched are included.
		/// </summary>
		private Zeitraum CurrentPeriod
		{
			get
			{
				var start = ganttMiddle.DateScaler.StartTime;
				var end = ganttMiddle.DateScaler.StopTime;
				return new Zeitraum(start.Date, end.Date.AddHours(23.99));
			}
		}

		/// <summary>
		/// Null when nothing is selected. RefreshNotes checks for that case.
		/// </summary>
		private ts_DataDienstplanArten CurrentDepartment
		{
			get { return cboDepartment.SelectedItem as ts_DataDienstplanArten; }
		}



		/// <summary>
		/// First range of the calendar selection as whole dates. With no selection it falls back to
		/// a period built from the current time.
		/// </summary>
		private Zeitraum MonthCalendarPeriod
		{
			get
			{
				if (calendarInfo.AlternateSelectedDateRanges.Count == 0)
				{
					return new Zeitraum(DateTime.Now);
				}
				var dr = calendarInfo.AlternateSelectedDateRanges[0];
				return new Zeitraum(dr.FirstDay.Date, dr.LastDay.Date);
			}
		}

		public override Image IconImage
		{
			get { return ImageResources.GanttWithClock; }
		}

		#endregion



		/// <summary>
		/// Walks the top chart's root nodes, scrolls each into view and adds the border height of
		/// its first cell to a running total.
		/// </summary>
		private void SetSplitter()
		{
			int totalSplitterDistance = 0;
			for (int i = 0; i < ganttTop.Grid.RootNodes.Count; i++)
			{
				GridNode gridNode = ganttTop.Grid.RootNodes[i];
				gridNode.MakeSureVisible();
				totalSplitterDistance += gridNode.GetCell(0).CellBorderRect.Height;
			}
		}

		#region Event-EventHandler

		/// <summary>
		/// The shared helper draws the grid lines, and the top and bottom charts do the same in
		/// their own handlers.
		/// </summary>
		private void ganttMiddle_OnTimeItemAreaPaintBackground(OffscreenDraw aOffscreenDraw, OffscreenDrawArgs e)
		{
			DailyDispoChartHelper.DrawHorizontalGridLines(ganttMiddle, e, aOffscreenDraw);
			DailyDispoChartHelper.DrawVerticalGridLines(ganttMiddle, e, aOffscreenDraw);
		}

		/// <summary>
		/// When the middle scaler changes, the other charts take over its grid width. They also
		/// take its time span, but only when their span differs, so a matching span is not set
		/// again.
		/// </summary>
		private void ganttMiddle_OnDateScalerScaleChangeEvent(object sender, EventArgs e)
		{
			foreach (Gantt gantt in m_ganttsToSync)
			{
				DailyDispoChartHelper.SyncGanttGridWidth(gantt, ganttMiddle);
				if (gantt.DateScaler.StartTime != ganttMiddle.DateScaler.StartTime || gantt.DateScaler.StopTime != ganttMiddle.DateScaler.StopTime)
				{
					gantt.DateScaler.TimeSpanSet(ganttMiddle.DateScaler.StartTime, ganttMiddle.DateScaler.StopTime);
				}
			}
		}



		/// <summary>
		/// Converts the edited cell's bottom-left corner from grid coordinates to screen
		/// coordinates and then to form coordinates. This places the time editor just under the
		/// cell whatever the scroll position.
		/// </summary>
		private void Grid_OnBeforeEditCell(Grid grid, BeforeEditEventArgs beforeEdit)
		{
			Point clientPoint = new Point(beforeEdit.Cell.CellBorderRect.Left, beforeEdit.Cell.CellBorderRect.Bottom);
			Point screenPoint = ganttMiddle.Grid.PointToScreen(clientPoint);
			Point locationWithoutScrolling = PointToClient(screenPoint);
			ShowCtrlTimeEditor(locationWithoutScrolling);
		}



		/// <summary>
		/// Runs for each bound middle row. Rows with sub-nodes are group rows and get no layers.
		/// Person rows get layer 0 for work shifts and an added last layer for cast tasks, and
		/// later code relies on the task layer being last. The NodeItem becomes the row's
		/// UserReference for drops, moves and menus.
		/// </summary>
		private void ganttMiddle_OnEachListItemWhenDataBound_GridNode(object GTPComponent, EachListItemWhenDataBoundArgs e)
		{
			var gridNode = (GridNode)e.GTPObject;
            if (gridNode.SubNodes_DataSource != null)
            {
                return;
            }
			var gr = GanttRow.FromGridNode(gridNode);
			gr.IncreaseRow_SuggestedHeightPerItem = 15;
			gr.IncreaseRowHeightOnCollision = true;

			var ni = (NodeItem)e.CurrencyManagerListItem;
			DailyDispoChartHelper.CreateWorkShiftLayer(gr.Layers[0], ni, ganttMiddle);
			CreateTaskLayer(gr.Layers.AddLayer(), ni);
			// Collisions are checked within each layer but not between shifts and tasks, so a task
			// lying over a shift does not make the row taller.
			gr.CollisionDetectBetweenLayers = false;
			gr.CollisionDetect = true;
			gr.GridNode.UserReference = ni;
		}

		/// <summary>
		/// Chooses the layout by data type. Cast data gets its activity layout, resizable only for
		/// daily tasks, and work shifts share the silver layout. The source object is stored as
		/// UserReference for the later event handlers.
		/// </summary>
		private void ganttMiddle_OnEachListItemWhenDataBound_TimeItem(object GTPComponent, EachListItemWhenDataBoundArgs e)
		{
			var ti = e.GTPObject as TimeItem;
			if (ti == null)
			{
				return;
			}

			if (e.CurrencyManagerListItem is ts_DataBesetzungData)
			{
				var castData = (ts_DataBesetzungData) e.CurrencyManagerListItem;
				bool readOnly = castData.AuffTyp.Category != Jalbeno.DataClasses.Dispo.ts_Category.Tagesaufgabe;
				ti.TimeItemLayout = GetTimeItemLayoutByActivity(castData.Auff, readOnly);
			}
			else if (e.CurrencyManagerListItem is WorkShift)
			{
				ti.TimeItemLayout = m_workShiftLayout;
			}
			ti.UserReference = e.CurrencyManagerListItem;
		}

		private void TimeItemArea_DragOver(object sender, DragEventArgs e)
		{
			// Accepts only drags carrying a TimeItem, which the bottom chart's mouse-down starts.
			if (e.Data.GetDataPresent(typeof (TimeItem)))
			{
				e.Effect = DragDropEffects.All;
			}
		}

		private void TimeItemArea_DragDrop(object sender, DragEventArgs e)
		{
		    // DragEventArgs coordinates are screen coordinates. Only Y is converted, because only
		    // the person row under the drop point matters.
		    var ganttCoord = new Point(0, e.Y);
		    Point localCoord = ganttMiddle.TimeItemArea.PointToClient(ganttCoord);

            var gr = ganttMiddle.GanttRowFromY(localCoord.Y);
            if (!e.Data.GetDataPresent(typeof(TimeItem)) || gr == null)
            {
                return;
            }

            var timeItem = e.Data.GetData(typeof(TimeItem)) as TimeItem;

		    if (timeItem == null)
		    {
		        return;
		    }

            // The dragged item's UserReference is cast to ts_DataAuffTechAufgabe. Cast data is
            // created for the row's person, and that row's task layer is then rebound.
            m_manager.CreateCastDataForPerson((ts_DataAuffTechAufgabe) timeItem.UserReference, ((NodeItem) gr.GridNode.UserReference).Person);
            RefreshDataSourceForGanttRowTaskLayer(gr);
		}

        /// <summary>
        /// After a move has rebuilt the rows, the first mouse-up restores the saved scroll
        /// positions and resets them to -1 so they apply once. A right-click over a row then opens
        /// the middle context menu.
        /// </summary>
        private void ganttMiddle_OnTimeItemAreaMouseUp(object sender, MouseEventArgs e)
        {
            if (m_scrollPos != -1)
            {
                ganttMiddle.Grid.ScrollbarNodes.Value = m_scrollPos;
                m_scrollPos = -1;
            }
            if (m_scrollPosBottom != -1)
            {
                ganttBottom.Grid.ScrollbarNodes.Value = m_scrollPosBottom;
                m_scrollPosBottom = -1;
            }
            if (!CheckContextMenuShowable(e, ganttMiddle))
            {
                return;
            }
            cmsMiddle.Show(ganttMiddle.TimeItemArea, new Point(e.X, e.Y));
        }



        /// <summary>
        /// Validates a finished move. A shift must stay on its roster day; otherwise it goes back
        /// to the BeforeMove position, and an accepted shift is marked changed before the chart is
        /// rebuilt. Cast data of any category other than daily task always gets its old times back,
        /// so moving it only changes the person. Daily tasks keep their new times.
        /// </summary>
        private void ganttMiddle_OnTimeItem_AfterMove(Gantt aGantt, TimeItemEventArgs e)
		{
			var ti = e.TimeItem;
            if (ti.UserReference is WorkShift)
            {
                // The layout is cloned before the gold frame is set, so the shared shift layout of
                // other items stays unchanged.
                ti.TimeItemLayout = (TimeItemLayout)ti.TimeItemLayout.Clone();
                ti.TimeItemLayout.FrameColor = Color.Gold;
                var shift = (WorkShift)ti.UserReference;
                if (ti.Stop.Date < shift.DailyEntry.Datum.Date)
                {
                    ti.Stop = m_endBeforeMove;
                    ti.Start = m_startBeforeMove;
                    return;
                }
				// Rejects any start date other than the shift's date. For example, a shift dated
				// the 3rd that is moved to start on the 4th is reverted.
				if (ti.Start.Date > shift.DailyEntry.Datum.Date || ti.Start.Date < shift.DailyEntry.Datum.Date)
				{
					ti.Start = m_startBeforeMove;
					ti.Stop = m_endBeforeMove;
					return;
				}
                m_manager.AddToChangedShifts((WorkShift)ti.UserReference);
                // Scroll positions are saved because RefreshGanttMiddle rebinds every row. The
                // next mouse-up restores them.
                m_scrollPos = ganttMiddle.Grid.ScrollbarNodes.Value;
                m_scrollPosBottom = ganttBottom.Grid.ScrollbarNodes.Value;
                RefreshGanttMiddle();
                return;
            }

            var castData = (ts_DataBesetzungData)ti.UserReference;
            if (castData.AuffTyp.Category != Jalbeno.DataClasses.Dispo.ts_Category.Tagesaufgabe)
            {
                castData.StartWithOffset = m_startBeforeMove;
                castData.EndWithOffset = m_endBeforeMove;
            }
            // The row the item now sits in decides its person. The shift layer and the task layer
            // of that row are then rebuilt.
            var niA = ti.GanttRow.GridNode.UserReference as NodeItem;
            CheckTimeItemMovement(niA, castData.StartWithOffset, castData.EndWithOffset, castData);
            DailyDispoChartHelper.CreateWorkShiftLayer(ti.GanttRow.Layers[0], (NodeItem) ti.GanttRow.GridNode.UserReference, ganttMiddle);
            RefreshDataSourceForGanttRowTaskLayer(ti.GanttRow);
            m_scrollPos = ganttMiddle.Grid.ScrollbarNodes.Value;
            m_scrollPosBottom = ganttBottom.Grid.ScrollbarNodes.Value;
            RefreshGanttMiddle();
		}

		private void ganttMiddle_OnTimeItem_BeforeMove(Gantt aGantt, TimeItemEventArgs e)
		{
			// Remembers the times before the move so AfterMove can revert them.
			m_startBeforeMove = e.TimeItem.Start;
			m_endBeforeMove = e.TimeItem.Stop;
		}

		/// <summary>
		/// Trims the resize delta so the span stays under 24 hours: the helper reports the excess
		/// as diffNotUsed, which is subtracted from e.Diff. If snapping still moves the stop, it
		/// steps back one snap span at a time until the helper accepts. A shift whose stop would
		/// fall before its roster date gets a zero delta and is marked changed either way.
		/// </summary>
		private void ganttMiddle_OnTimeItem_StopValueResize(Gantt aGantt, TimeItemEventArgs e)
		{
			var ti = e.TimeItem;
			DateTime newStop = ti.Stop.Add(e.Diff);
			SnapDateTime(ref newStop, ti.TimeItemLayout.SnapStopTime);
			TimeSpan diffNotUsed;
			DailyDispoChartHelper.ValidateSpanSmaller24H(out diffNotUsed, ti.Start, newStop);
			e.Diff = e.Diff.Subtract(diffNotUsed);
			newStop = ti.Stop.Add(e.Diff);
			// SnapDateTime returns false when it had to move the value. Only then is the 24-hour
			// check repeated, backing off by whole snap spans.
			if (!SnapDateTime(ref newStop, ti.TimeItemLayout.SnapStopTime))
			{
				while (!DailyDispoChartHelper.ValidateSpanSmaller24H(out diffNotUsed, ti.Start, newStop))
				{
					newStop -= ti.TimeItemLayout.SnapStopTime;
				}
			}

			if (ti.UserReference is WorkShift)
			{
				var shift = (WorkShift)ti.UserReference;
				if (ti.Stop.Add(e.Diff).Date < shift.DailyEntry.Datum)
				{
					e.Diff = new TimeSpan(0);
				}
				m_manager.AddToChangedShifts(shift);
				return;
			}
			var ni = ti.GanttRow.GridNode.UserReference as NodeItem;
			var castData = ti.UserReference as ts_DataBesetzungData;
			CheckTimeItemMovement(ni, ti.Start, newStop, castData);
		}

		/// <summary>
		/// Mirrors the stop resize for the start edge. Any excess over 24 hours is removed from the
		/// delta. If snapping moved the start, it steps forward one snap span until the span is
		/// accepted. A shift whose new start date is after its roster date gets a zero delta.
		/// </summary>
		private void ganttMiddle_OnTimeItem_StartValueResize(Gantt aGantt, TimeItemEventArgs e)
		{
			var ti = e.TimeItem;
			DateTime newStart = ti.Start.Add(e.Diff);
			SnapDateTime(ref newStart, ti.TimeItemLayout.SnapStartTime);
			TimeSpan diffNotUsed;
			DailyDispoChartHelper.ValidateSpanSmaller24H(out diffNotUsed, newStart, ti.Stop);
			e.Diff = e.Diff.Subtract(diffNotUsed);
			newStart = ti.Start.Add(e.Diff);
			if (!SnapDateTime(ref newStart, ti.TimeItemLayout.SnapStartTime))
			{
				while (!DailyDispoChartHelper.ValidateSpanSmaller24H(out diffNotUsed, newStart, ti.Stop))
				{
					newStart += ti.TimeItemLayout.SnapStartTime;
				}
			}

			if (ti.UserReference is WorkShift)
			{
				var shift = (WorkShift)ti.UserReference;
				if (ti.Start.Add(e.Diff).Date > shift.DailyEntry.Datum)
				{
					e.Diff = new TimeSpan(0);
				}
				m_manager.AddToChangedShifts(shift);
				return;
			}
			var ni = ti.GanttRow.GridNode.UserReference as NodeItem;
			var castData = ti.UserReference as ts_DataBesetzungData;
			CheckTimeItemMovement(ni, newStart, ti.Stop, castData);
		}

		/// <summary>
		/// Changed shifts get a single asterisk drawn outside the bar at its right edge, vertically
		/// centred, and other shifts are left untouched. Cast texts come from the helper, with
		/// wrapping turned off for the first text.
		/// </summary>
		private void ganttMiddle_OnTimeItem_DrawRectOverride(Gantt aGantt, TimeItemEventArgs e)
		{
			var ti = e.TimeItem;
            if (e.TimeItem.UserReference is WorkShift)
            {
                var niw = (WorkShift)e.TimeItem.UserReference;
                if (m_manager.IsWorkShiftChanged(niw))
                {
                    e.TimeItem.TimeItemTexts.Clear();
                    var tit = new TimeItemText();
                    tit.TimeItemTextLayout = new TimeItemTextLayout();
                    tit.TimeItemTextLayout.HorzAlign = StringAlignment.Far;
                    tit.TimeItemTextLayout.VertAlign = StringAlignment.Center;
                    tit.TimeItemTextLayout.Color = Color.Black;
                    tit.Text = "*";
                    tit.TimeItemTextLayout.OutsideText = true;
                    e.TimeItem.TimeItemTexts.Add(tit);
                }
                return;
            }

            DailyDispoChartHelper.SetTimeItemTextsGanttMiddle(ti);
			ti.TimeItemTexts[0].TimeItemTextLayout.NoWrap = true;
		}

		/// <summary>
		/// Restarts toolTipTimer on each hover, so the middle tooltip appears only after the
		/// pointer rests on an item for the timer interval. Leaving all items clears the tooltip at
		/// once.
		/// </summary>
		private void ganttMiddle_OnTimeItem_Hoover(Gantt aGantt, TimeItemEventArgs e)
		{
            toolTipTimer.Stop();
			if (e.TimeItem != null)
			{
				m_tiForToolTip = e.TimeItem;
                toolTipTimer.Start();
            }
			else
			{
				toolTip.ToolTipTitle = "";
				toolTip.SetToolTip(ganttMiddle.TimeItemArea, "");
			}
		}



		private void ganttBottom_OnTimeItemAreaPaintBackground(OffscreenDraw aOffscreenDraw, OffscreenDrawArgs e)
		{
			DailyDispoChartHelper.DrawHorizontalGridLines(ganttBottom, e, aOffscreenDraw);
			DailyDispoChartHelper.DrawVerticalGridLines(ganttBottom, e, aOffscreenDraw);
		}

		/// <summary>
		/// Builds tooltip texts at once for activity-bound and unbound tasks, and other cases keep
		/// empty texts. The tooltip is set again only when the hovered item or the text has
		/// changed, not on every mouse move over the same item.
		/// </summary>
		private void ganttBottom_OnTimeItem_Hoover(Gantt aGantt, TimeItemEventArgs e)
		{
			string header = string.Empty;
			string description = string.Empty;
            bool change = false;
			if (e.TimeItem != null)
			{
                change |= !e.TimeItem.Equals(m_tiForToolTip);
				m_tiForToolTip = e.TimeItem;
				object castData = e.TimeItem.UserReference;
				// Uses exact type comparison, so subclasses get no text. UserReference is
				// dereferenced directly, so every bottom item needs one.
				if (castData.GetType() == typeof (ts_DataAuffTechAufgabe))
				{
					var task = (ts_DataAuffTechAufgabe) castData;
					DailyDispoChartHelper.CreateToolTipTextForActivityBoundTask(out header, out description, task, m_manager);
				}
                else if (castData.GetType() == typeof(UnboundTask))
				{
                    var ut = castData as UnboundTask;
                    DailyDispoChartHelper.CreateToolTipUnboundTask(out header, out description, ut);
                }
			}
            change |= toolTip.GetToolTip(ganttBottom.TimeItemArea) != description;
            if (!change)
            {
                return;
            }

			toolTip.ToolTipTitle = header;
			toolTip.SetToolTip(ganttBottom.TimeItemArea, description);
		}

		private void ganttBottom_OnTimeItemAreaMouseUp(object sender, MouseEventArgs e)
		{
			if (e.Button != MouseButtons.Right)
			{
				return;
			}
			ShowContextMenu(e);
		}

		private void ShowContextMenu(MouseEventArgs e)
		{
			if (e.Button != MouseButtons.Right)
			{
				return;
			}
			PreparecontextMenu(e);
			cmsBottom.Show(ganttBottom.TimeItemArea, new Point(e.X, e.Y));
		}

		/// <summary>
		/// Hides every item, then shows them per target. Empty space in the daily or unbound
		/// section offers Add. An unbound task offers Add, Edit, Delete, Generate and Details.
		/// Other tasks offer Delete and Details, plus Add and Edit for daily tasks. The row and
		/// item are stored for the click handlers.
		/// </summary>
		private void PreparecontextMenu(MouseEventArgs e)
		{
			cmsiBottomDelete.Visible = false;
			cmsiBottomEdit.Visible = false;
			cmsiBottomAdd.Visible = false;
			cmsiBottomGenerateDailyTask.Visible = false;
            cmsiBottomDetails.Visible = false;

            // Outside any row the menu still opens, but with every item hidden.
            var gridNode = ganttBottom.GanttRowFromY(e.Y);
            if (gridNode == null)
            {
                return;
            }
			m_activeNode = gridNode.GridNode;
			m_tiForContextMenu = ganttBottom.TimeItemFromPoint(e.X, e.Y);
			if (m_tiForContextMenu == null)
			{
                if (gridNode.GridNode == m_rootNodeUnboundTasks || gridNode.GridNode == m_rootNodeDayBoundTasks)
                {
                    cmsiBottomAdd.Visible = true;
                }
				return;
			}
            cmsiBottomDetails.Visible = true;
            if (m_tiForContextMenu.UserReference is UnboundTask)
			{
				cmsiBottomAdd.Visible = true;
				cmsiBottomEdit.Visible = true;
                cmsiBottomDelete.Visible = true;
                cmsiBottomGenerateDailyTask.Visible = true;
				return;
			}
			cmsiBottomDelete.Visible = true;
			var task = m_tiForContextMenu.UserReference as ts_DataAuffTechAufgabe;
			if (task == null || task.Auff.AuffTyp.Category != ts_Category.Tagesaufgabe)
			{
				return;
			}
			cmsiBottomAdd.Visible = true;
			cmsiBottomEdit.Visible = true;
		}

		/// <summary>
		/// A left press on any task except an unbound one starts a drag carrying the TimeItem, and
		/// the middle chart's DragDrop turns it into cast data. DoDragDrop blocks until the drop,
		/// and MouseMoveCancel then ends the chart's own mouse tracking.
		/// </summary>
		private void ganttBottom_OnTimeItemAreaMouseDown(object sender, MouseEventArgs e)
		{
            if (e.Button == MouseButtons.Right)
            { 
                return;
            }
			TimeItem ti = ganttBottom.TimeItemFromPoint(e.X, e.Y);
			if (ti != null && !(ti.UserReference is UnboundTask))
			{
				ganttBottom.TimeItemArea.DoDragDrop(ti, DragDropEffects.All);
				ganttBottom.MouseMoveCancel();
			}
		}



		/// <summary>
		/// Each work-group node of the activity-bound section gets a layer holding that group's
		/// tasks.
		/// </summary>
		private void ganttBottom_OnEachListItemWhenDataBound_GridNode(object GTPComponent, EachListItemWhenDataBoundArgs e)
		{
			var gridNode = e.GTPObject as GridNode;
			GanttRow gr = Gantt.GanttRowFromGridNode(gridNode);
			var au = (ts_DataABGruppe)e.CurrencyManagerListItem;
			SetUpGridNodeButtom(gridNode, gr, au);
		}

		/// <summary>
		/// Binds layer 0 of the row to a group's tasks, mapping identity and offset-adjusted times.
		/// It does nothing when the layer is already bound or the node has no parent node, so
		/// repeated bound events leave existing data alone.
		/// </summary>
		private void SetUpGridNodeButtom(GridNode currentNode, GanttRow gr, ts_DataABGruppe au)
		{
			gr.IncreaseRow_SuggestedHeightPerItem = 15;
			gr.IncreaseRowHeightOnCollision = true;

            var layer = gr.Layers[0];
			if (layer.DataSource != null || m_manager == null || currentNode == null || currentNode.ParentNode == null)
            {
                return;
            }
            layer.NameInDS_Identity = "Value";
			layer.NameInDS_Start = "StartWithOffset";
			layer.NameInDS_Stop = "EndWithOffset";
			layer.DataSource = m_manager.GetTaskByAbGruppeAndProduction(au);
		}

		/// <summary>
		/// Items that already have texts were set up before and are skipped. Unbound tasks use the
		/// fixed yellow layout, and other tasks use their activity layout with resizing off.
		/// </summary>
		private void ganttBottom_OnEachListItemWhenDataBound_TimeItem(object GTPComponent, EachListItemWhenDataBoundArgs e)
		{
			var ti = (TimeItem)e.GTPObject;
			if (ti.TimeItemTexts.Count != 0)
			{
				return;
			}

			if (e.CurrencyManagerListItem is UnboundTask)
            {
                var unboundtask = (UnboundTask) e.CurrencyManagerListItem;
                ti.UserReference = unboundtask;
                ti.TimeItemLayout = m_unboundTaskLayout;
				return;
			}
            
			var task = (ts_DataAuffTechAufgabe)e.CurrencyManagerListItem;
            ti.UserReference = task;
            ti.TimeItemLayout = GetTimeItemLayoutByActivity(task.Auff, true);
		}

		/// <summary>
		/// Unbound and daily tasks only get helper texts. Other tasks get an opaque layout clone
		/// with a shadow coloured by GetTimeToGo: 0 gives light green, below 0 dark green, above 0
		/// red. For example, 30 shows red.
		/// </summary>
		private void ganttBottom_OnTimeItem_DrawRectOverride(Gantt aGantt, TimeItemEventArgs e)
		{
			var ti = e.TimeItem;
			object castData = ti.UserReference;
            if (castData is UnboundTask)
			{
				var task = (UnboundTask) castData;
				DailyDispoChartHelper.SetTimeItemTextsUnboundTask(task, ti);
				return;
			}

			var task2 = (ts_DataAuffTechAufgabe)castData;

			if (task2.Auff.AuffTyp.Category == ts_Category.Tagesaufgabe)
			{
				DailyDispoChartHelper.SetTimeItemTextsDayBoundTask(task2, ti, m_manager);
				return;
			}

			// Cloned so the colour and shadow stay on this item. Alpha 255 makes the bar fully
			// opaque over the medium-transparent base colour.
			ti.TimeItemLayout = (TimeItemLayout)ti.TimeItemLayout.Clone();
			double timeToGo = m_manager.GetTimeToGo(task2);
            ti.TimeItemLayout.Color = Color.FromArgb(255, ti.TimeItemLayout.Color);
			ti.TimeItemLayout.Shadow = true;
			if (timeToGo == 0)
			{
				ti.TimeItemLayout.ShadowColor = Color.LightGreen;
			}
			else if (timeToGo < 0)
			{
				ti.TimeItemLayout.ShadowColor = Color.DarkGreen;
			}
			else
			{
				ti.TimeItemLayout.ShadowColor = Color.Red;
			}
            ti.TimeItemLayout.ShadowFrameColor = ti.TimeItemLayout.ShadowColor;
			DailyDispoChartHelper.SetTimeItemTextsAcitivityBoundTask(task2, ti, m_manager);
		}



		private void ganttTop_OnTimeItemAreaMouseUp(object sender, MouseEventArgs e)
		{
			if (!CheckContextMenuShowable(e, ganttTop))
			{
				return;
			}
            // The top menu opens only over an item whose data is exactly ts_DataAuff.
            if (m_tiForContextMenu == null || m_tiForContextMenu.UserReference.GetType() != typeof(ts_DataAuff))
            {
                return;
            }
			cmsTop.Show(ganttTop.TimeItemArea, new Point(e.X, e.Y));
		}

		private void ganttTop_OnTimeItemAreaPaintBackground(OffscreenDraw aOffscreenDraw, OffscreenDrawArgs e)
		{
			DailyDispoChartHelper.DrawHorizontalGridLines(ganttTop, e, aOffscreenDraw);
			DailyDispoChartHelper.DrawVerticalGridLines(ganttTop, e, aOffscreenDraw);
		}

		private void ganttTop_OnEachListItemWhenDataBound_GridNode(object GTPComponent, EachListItemWhenDataBoundArgs e)
		{
            var gridNode = (GridNode)e.GTPObject;
			var gr = GanttRow.FromGridNode(gridNode);
			gr.IncreaseRow_SuggestedHeightPerItem = 15;
			gr.IncreaseRowHeightOnCollision = true;

			// Each production row gets a new layer with its activities, mapped by the Start, End
			// and value fields.
			var activities = m_manager.GetActivitiesByProduction((ts_DataStueck)e.CurrencyManagerListItem);
			var layer = gr.Layers.AddLayer();
			layer.NameInDS_Start = "Start";
			layer.NameInDS_Stop = "End";
			layer.NameInDS_Identity = "value";
			layer.DataSource = activities;
		}

		/// <summary>
		/// Top items are read-only: moving, resizing and row changes are all off. The conflict
		/// colour equals the fill colour, so overlaps are not highlighted. Activities with a
		/// nonzero AuffTNr get a clone of their type's layout, and others keep the layout the chart
		/// assigned.
		/// </summary>
		private void ganttTop_OnEachListItemWhenDataBound_TimeItem(object GTPComponent, EachListItemWhenDataBoundArgs e)
		{
            var ti = (TimeItem)e.GTPObject;
            if (!(e.CurrencyManagerListItem is ts_DataAuff))
            {
                return;
            }
            var auff =  e.CurrencyManagerListItem as ts_DataAuff;
            ti.UserReference = auff;
            if (auff.AuffTNr != 0)
            {
                ti.TimeItemLayout = (TimeItemLayout)m_auffTypLayouts[auff.AuffTyp].Clone();
            }

			ti.TimeItemLayout.AllowChangeRow = false;
            ti.TimeItemLayout.AllowMove = false;
            ti.TimeItemLayout.AllowResizeEast = false;
            ti.TimeItemLayout.AllowResizeWest = false;
            ti.TimeItemLayout.DrawDetailsEvenForVerySmallTimeItems = false;
            ti.TimeItemLayout.ConflictAreaColor = ti.TimeItemLayout.Color;
		}

		/// <summary>
		/// Texts are built only for activities. For anything else the helper receives empty
		/// strings.
		/// </summary>
		private void ganttTop_OnTimeItem_Hoover(Gantt aGantt, TimeItemEventArgs e)
		{
			string header = "";
			string description = "";
			if (e.TimeItem != null)
			{
                m_tiForToolTip = e.TimeItem;
				object castData = e.TimeItem.UserReference;
				if (castData.GetType() == typeof (ts_DataAuff))
				{
					var task = (ts_DataAuff) castData;
					DailyDispoChartHelper.CreateToolTipTextsForActivity(out header, out description, task);
				}
			}

			DailyDispoChartHelper.ShowToolTip(header, description, ganttTop, toolTip);
		}

		/// <summary>
		/// Texts are rebuilt on every draw, with the activity type at upper left and the stage at
		/// upper right. The right text gets as many trailing spaces as the left text has
		/// characters; for example, a 6-character left text adds 6 spaces.
		/// </summary>
		private void ganttTop_OnTimeItem_DrawRectOverride(Gantt aGantt, TimeItemEventArgs e)
		{
			var ti = e.TimeItem;
			ti.TimeItemTexts.Clear();
			object castData = ti.UserReference;
			if (castData is ts_DataAuff)
			{
				var auff = (ts_DataAuff) castData;
				ti.TimeItemTexts.Add(DailyDispoChartHelper.GetUpperLeftAuffTyp(auff));
				ti.TimeItemTexts.Add(DailyDispoChartHelper.GetUpperRightStageBez(auff));
				string empty2 = new string(' ', ti.TimeItemTexts[0].Text.Length);
				ti.TimeItemTexts[1].Text = (ti.TimeItemTexts[1].Text + empty2);
			}
		}



		/// <summary>
		/// Shared by the top and bottom charts. The sender is the date scaler control, whose
		/// parent's parent is the chart. The other synced chart and the middle chart take over that
		/// chart's grid width.
		/// </summary>
		private void ganttTopBottom_OnDateScalerScaleChangeEvent(object sender, EventArgs e)
		{
			var cSender = (Control) sender;
			cSender = cSender.Parent.Parent;
			var gantt = cSender as Gantt;
			foreach (Gantt gantt2 in m_ganttsToSync)
			{
				if (gantt2 != gantt)
				{
					DailyDispoChartHelper.SyncGanttGridWidth(gantt2, gantt);
				}
			}
			DailyDispoChartHelper.SyncGanttGridWidth(ganttMiddle, gantt);
		}



		private void dcgNotes_AddingNew(object sender, System.ComponentModel.AddingNewEventArgs e)
		{
            // A new note starts with the current department, the days shown in the middle chart
            // and a default text.
            ts_DataPeriodNotes newnote = new ts_DataPeriodNotes_C(ts_evt.aktConnection, -1).GetNew();
            newnote.Department = CurrentDepartment;
			newnote.Start = CurrentPeriod.Start;
			newnote.End = CurrentPeriod.End;
            newnote.Note = Resources.frmDradaNix_AddNoteNewItemText;
		    e.NewObject = newnote;
		}

		private void toolStripButton1_Click(object sender, EventArgs e)
		{
		    // Opens the interval task view through the command service, passing a newly loaded
		    // collection of interval tasks.
		    var cmdName = "jalbeno.perso.showintervaltaskview";
		    var parameters = new Dictionary<string, object> { { "tasks", new ts_DataIntervalTask_C(ts_evt.aktConnection, false) } };
            m_commandService.ExecuteCommand(cmdName, parameters);
		}



		private void calendarInfo_AfterAlternateSelectedDateRangeChange(object sender, EventArgs e)
		{
			UpdateDate();
		}



		/// <summary>
		/// A multi-day selection switches to week mode, showing the week of the first selected day
		/// with all charts disabled. A single day leaves week mode, but if changes are unsaved and
		/// the user cancels the prompt, the shown days are reselected and nothing reloads.
		/// Otherwise SetDate shows the day, loads data and refreshes.
		/// </summary>
		private void UpdateDate()
		{
			if (calendarInfo.AlternateSelectedDateRanges.Count == 0)
			{
				return;
			}
			var dr = calendarInfo.AlternateSelectedDateRanges[0];
			if (dr.Days.Count > 1)
			{
				m_showWeek = true;
                SetDate(dr.FirstDay.Date);
                RefreshAll();
			}
			else
			{
				m_showWeek = false;
                
				if (m_manager == null)
				{
					return;
				}
				if (m_manager.IsDirty && SaveAll() == MessageServiceResult.Cancel)
				{
					// Puts the calendar back to the days still shown in the charts, so the
					// calendar and the charts agree after the user stays on the current period.
					calendarInfo.AlternateSelectedDateRanges.Clear();
					foreach (DateTime time in CurrentPeriod.Days)
					{
						calendarInfo.AlternateSelectedDateRanges.Add(time);
					}
					return;
				}

				SetDate(dr.FirstDay.Date);
			}
			foreach (var g in m_ganttsToSync)
			{
				g.Enabled = !m_showWeek;
			}
			ganttMiddle.Enabled = !m_showWeek;
		}



		/// <summary>
		/// Runs once the hover delay has passed. Cast data gets daily-task or cast texts depending
		/// on its category, and work shifts get shift texts. The timer stops only after new text is
		/// applied; while the text is unchanged it keeps ticking and rechecking.
		/// </summary>
		private void toolTipTimer_Tick(object sender, EventArgs e)
		{
			string header = string.Empty;
			string description = string.Empty;
            bool change = false;
			object castData = m_tiForToolTip.UserReference;
            
            if (castData != null)
            {
                if (castData.GetType() == typeof(ts_DataBesetzungData))
                {
                    var task = (ts_DataBesetzungData)castData;
                    if (task.AuffTyp.Category == ts_Category.Tagesaufgabe)
                    {
                        DailyDispoChartHelper.CreateToolTipTextsForDailyTask(out header, out description, task);
                    }
                    else
                    {
                        DailyDispoChartHelper.CreateToolTipTextsForCastData(out header, out description, task);
                    }
                }
                else if (castData.GetType() == typeof(WorkShift))
                {
                    var workShift = (WorkShift)castData;
                    DailyDispoChartHelper.CreateToolTipTextsForWorkShift(out header, out description, workShift);
                }
            }
            change |= toolTip.GetToolTip(ganttMiddle.TimeItemArea) != description;
            if (!change)
            {
                return;
            }

            toolTip.ToolTipTitle = header;
            toolTip.SetToolTip(ganttMiddle.TimeItemArea, description);

            toolTipTimer.Stop();
        }

		private void tsmiPrint_Click(object sender, EventArgs e)
		{
			// Prints all three charts together under the helper's header.
			var header = DailyDispoChartHelper.GetHeader();
			GanttTools.PrintGantts(new List<Gantt> {ganttTop, ganttMiddle, ganttBottom}, header);

		}

		private void tsbtnExportToFile_Click(object sender, EventArgs e)
		{
            // UpdateDate may prompt to save and reload, and EndEdit commits pending control edits.
            // This way the report uses the manager's current data and the selected department.
            UpdateDate();
			bsDisplaySettings.EndEdit();
			var report = new DradaNixReport(m_manager, m_displaySettings.Department);
		    var cmdName = "jalbeno.core.showtsdocumentpreview";
		    var paras = new Dictionary<string, object> { { "report", report } };
            m_commandService.ExecuteCommand(cmdName, paras);
		}

		private void tsmiRefresh_Click(object sender, EventArgs e)
		{
			// Commits control edits and offers to save pending changes, where Cancel aborts the
			// refresh. It then reloads the shown period and department.
			bsDisplaySettings.EndEdit();
			if (SaveAll() == MessageServiceResult.Cancel)
			{
				return;
			}
			m_manager.LoadData(CurrentPeriod, CurrentDepartment);
			RefreshAll();
		}

		private void tsmiSave_Click(object sender, EventArgs e)
		{
			// Saves without asking, then reloads so the charts show the stored state. A failed
			// save only shows a warning, and the reload still runs.
			Save();
			m_manager.LoadData(CurrentPeriod, CurrentDepartment);
			RefreshAll();
		}

		private void tsbtnShowRoster_Click(object sender, EventArgs e)
		{
            // Opens the duty roster for the current department, starting at the first shown day.
            string cmdName = "jalbeno.perso.showdutyrosterview";
            Dictionary<string, object> paras = new Dictionary<string, object> 
            { { "department", CurrentDepartment }, 
              { "date", CurrentPeriod.Start } };
            m_commandService.ExecuteCommand(cmdName, paras);
        }

		private void tsbtnWorkGroups_Click(object sender, EventArgs e)
		{
			// The configuration result sets the button's checked state. After the save prompt,
			// data is reloaded so the new group visibility applies.
			tsbtnWorkGroups.Checked = m_manager.ConfigureABGroupVisibility();
			if (SaveAll() == MessageServiceResult.Cancel)
			{
				return;
			}
			m_manager.LoadData(CurrentPeriod, CurrentDepartment);
			RefreshAll();
			SetSplitter();
		}

		private void tsbtnStages_Click(object sender, EventArgs e)
		{
			// Same flow as the work-group button, but for stage visibility.
			tsbtnStages.Checked = m_manager.ConfigureStageVisibility();
			if (SaveAll() == MessageServiceResult.Cancel)
			{
				return;
			}
			m_manager.LoadData(CurrentPeriod, CurrentDepartment);
			RefreshAll();
		}



		private void SetDate(DateTime date)
		{
			// Moves the date back to the Monday of its week, since ((int)DayOfWeek + 6) % 7 counts
			// days since Monday: Wednesday (3) gives 2 and Sunday (0) gives 6. The scaler then
			// spans seven days from that Monday.
			if (m_showWeek)
            {
			    var cal = new PlexityHide.GTP.Calendar();
				DateTime dt = date;
				dt = dt.AddDays(-(((int)date.DayOfWeek + 6) % 7));
				SetDateScaler(new Zeitraum(dt, dt.AddDays(7)));
				return;
			}
			SetDateScaler(date);
		}

		private void SetDateScaler(DateTime date)
		{
			// Spans 24 hours starting DisplayOffSet hours after the date's midnight. For example,
			// an offset of h gives date+h up to the next day+h.
			var zeit = new Zeitraum(date.Date.AddHours(DailyDispoChartHelper.DisplayOffSet), date.Date.AddHours(24).AddHours(DailyDispoChartHelper.DisplayOffSet));
			SetDateScaler(zeit);
		}

		private void SetDateScaler(Zeitraum period)
		{
			// Bounds are set on every chart before the middle span is set. CurrentPeriod, which
			// LoadData receives, is read from the span set just before the load.
			ganttMiddle.DateScaler.LowerBound = period.Start;
			ganttMiddle.DateScaler.UpperBound = period.End;

			foreach (var item in m_ganttsToSync)
			{
				item.DateScaler.LowerBound = period.Start;
				item.DateScaler.UpperBound = period.End;
			}
			ganttMiddle.DateScaler.TimeSpanSet(period.Start, period.End);
			m_manager.LoadData(CurrentPeriod, CurrentDepartment);
			RefreshAll();
		}



		private void chkShift1_CheckedChanged(object sender, EventArgs e)
		{
			// Columns 1 to 3 of the middle grid are the Shift1 to Shift3 checkbox columns. The top
			// grid width follows to keep the time areas aligned; with 65-pixel columns, hiding one
			// shrinks it from 320 to 255 pixels.
			ganttMiddle.Grid.Columns[1].Hide = !chkShift1.Checked;
			if (ganttMiddle.Grid.Columns[1].Hide)
			{
				ganttTop.GridWidth = ganttTop.GridWidth - ganttMiddle.Grid.Columns[1].Width;
				return;
			}
			ganttTop.GridWidth = ganttTop.GridWidth + ganttMiddle.Grid.Columns[1].Width;
		}

		private void chkShift2_CheckedChanged(object sender, EventArgs e)
		{
			ganttMiddle.Grid.Columns[2].Hide = !chkShift2.Checked;
			if (ganttMiddle.Grid.Columns[2].Hide)
			{
				ganttTop.GridWidth = ganttTop.GridWidth - ganttMiddle.Grid.Columns[2].Width;
				return;
			}
			ganttTop.GridWidth = ganttTop.GridWidth + ganttMiddle.Grid.Columns[2].Width;
		}

		private void chkShift3_CheckedChanged(object sender, EventArgs e)
		{
	        ganttMiddle.Grid.Columns[3].Hide = !chkShift3.Checked;
			if (ganttMiddle.Grid.Columns[3].Hide)
			{
				ganttTop.GridWidth = ganttTop.GridWidth - ganttMiddle.Grid.Columns[3].Width;
				return;
			}
			ganttTop.GridWidth = ganttTop.GridWidth + ganttMiddle.Grid.Columns[3].Width;
		}



		public override bool CloseView(bool force)
		{
			// Display settings are persisted on every close attempt. Without changes the base
			// class decides whether to close. Otherwise Yes saves and closes, Cancel keeps the
			// view open, and any other answer closes without saving.
			m_manager.SaveSettings(m_displaySettings);
			if (!m_manager.IsDirty)
			{
				return base.CloseView(force);
			}
			MessageServiceResult result = m_messageService.AskYesNoQuestion(Resources.frmDradaNix_SaveQuestion);
			if (result == MessageServiceResult.Yes)
			{
				this.Save();
			}
			else if (result == MessageServiceResult.Cancel)
			{
				return false;
			}
			return true;
		}

		private void frmDailyDispoChartPlan_Load(object sender, EventArgs e)
		{
            // Shows today and loads data, enables dropping on the middle chart and sets the
            // toolbar images. The season combo is preset to the first season overlapping the
            // loaded period. UpdateDate then applies the calendar selection seeded in the
            // constructor.
            SetDate(DateTime.Now);
			m_manager.LoadData(CurrentPeriod, CurrentDepartment);
			ganttMiddle.TimeItemArea.AllowDrop = true;
			ganttMiddle.TimeItemArea.DragOver += TimeItemArea_DragOver;
			ganttMiddle.TimeItemArea.DragDrop += TimeItemArea_DragDrop;
			tsmiSave.Image = ImageResources.Save;
			tsmiPrint.Image = ImageResources.GenericPrint;
			tsmiRefresh.Image = ImageResources.Refresh;
			tsbtnShowRoster.Image = ImageResources.Roster;
			tsbtnExportToFile.Image = ImageResources.ExportToFile;
		    tsbtnIntervalTasks.Image = ImageResources.CalendarInterval;
            ts_DataSpielzeit current = ts_DataSpielzeit_C.GetOverlappingSeasons(m_manager.Period).FirstOrDefault();
            cboSeason.SelectedItem = current;
			UpdateDate();
		}

		private void cboDepartment_SelectedIndexChanged(object sender, EventArgs e)
		{
            // A department change reloads the shown period for that department without a save
            // prompt.
            m_manager.LoadData(CurrentPeriod, CurrentDepartment);
			RefreshAll();
		}

		private void m_manager_ValidationError(object sender, ValidationErrorEventArgs e)
		{
			// Any validation error from the manager rebuilds all charts from the manager's data.
			RefreshAll();
		}

		private void cboSeason_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Moves the calendar view to today's month if the season contains today, otherwise to
			// the season's first month. The date selection itself is not changed.
			ts_DataSpielzeit season = (ts_DataSpielzeit)cboSeason.SelectedItem;
			if (season == null)
			{
				return;
			}
			if (season.Period.ContainsDate(DateTime.Today, false))
			{
				monthCalendar.FirstMonth = monthCalendar.CalendarInfo.GetMonth(DateTime.Today);
				return;
			}
			monthCalendar.FirstMonth = monthCalendar.CalendarInfo.GetMonth(season.Start);
		}

		private void cmsiTopEdit_Click(object sender, EventArgs e)
        {
            // Opens details for the right-clicked top activity. The top menu opens only for
            // ts_DataAuff items, so the cast holds.
            var activity = (ts_DataAuff)m_tiForContextMenu.UserReference;
			m_activityViewService.ShowActivityDetails(activity, CurrentDepartment, false, null);
		}

        private void cmsiBottomGenerateDailyTask_Click(object sender, EventArgs e)
        {
            UnboundTask task = (UnboundTask)m_tiForContextMenu.UserReference;
            // The bottom chart refreshes only when the dialog was confirmed.
            var worked = GenerateDailyTask(task);

            if (worked)
            {
                RefreshGanttBottom();
            }
        }

        private bool GenerateDailyTask(UnboundTask unboundTask)
        {
            // Prefills the dialog from the unbound task and locks group choice. On OK the new
            // activity gets the unbound task as parent and joins its interval task if there is
            // one. The unbound duration then shrinks by minutes times workers; for example, 09:00
            // to 11:00 with 3 workers subtracts 360. The method returns false only on cancel.
            var frm = new frmAddNewTask { TaskType = TaskType.DailyTask, Day = CurrentPeriod.Start, TaskText = unboundTask.Task.Beschreibung, TaskTemplate = unboundTask.Task.BesetzungStd, Lengh = unboundTask.Task.IntendedDuration, AllowChooseABGruppe = false, Department = CurrentDepartment };
            if (frm.ShowDialog() != DialogResult.OK)
            {
                return false;
            }
        
            frm.Task.Auff.ParentActivityId = unboundTask.Task.AuffNr;
            if (unboundTask.IntervalTask != null)
            {
                var intervalTask = unboundTask.IntervalTask;
                intervalTask.Tasks.Add(frm.Task);
            }
            
            // The int cast applies to TotalMinutes before the multiplication, so for example 90.5
            // minutes counts as 90.
            unboundTask.Task.IntendedDuration = unboundTask.Task.IntendedDuration - (int)(frm.Task.Auff.End - frm.Task.Auff.Start).TotalMinutes * frm.Task.ArbeiterAnzahl;
            string error;
            // Each object is saved on its own, and each failure shows its own warning. Later saves
            // still run after a failure.
            if (!unboundTask.Task.Save(out error))
            {
                m_messageService.ShowWarning(error);
            }

            if (unboundTask.IntervalTask != null && !unboundTask.IntervalTask.Save(out error))
            {
                m_messageService.ShowWarning(error);
            }

            if (!frm.Task.Auff.Save(out error))
            {
                m_messageService.ShowWarning(error);
            }

            if (!frm.Task.Save(out error))
            {
                m_messageService.ShowWarning(error);
            }

            return true;
        }

        private void cmsiBottomDelete_Click(object sender, EventArgs e)
        {
            // Resolves the task behind either an unbound item or a task item, asks for
            // confirmation and deletes it. A task with a parent activity gives its length back to
            // the parent's IntendedDuration; for example, a 120-minute task adds 120. Daily tasks
            // also delete their activity.
            ts_DataAuffTechAufgabe task = null;
            if (m_tiForContextMenu.UserReference is UnboundTask)
            {
                task = ((UnboundTask)m_tiForContextMenu.UserReference).Task;
            }
            else if (m_tiForContextMenu.UserReference is ts_DataAuffTechAufgabe)
            {
                task = (ts_DataAuffTechAufgabe)m_tiForContextMenu.UserReference;
            }
            // Execution stops here when the item holds neither type.
            Assumes.NotNull(task);
            MessageServiceResult result = m_messageService.AskYesNoQuestion(string.Format(Resources.frmDradaNix_DeleteQuestion, task.Beschreibung));
            if (result != MessageServiceResult.Yes)
            {
                return;
            }
            if (!(m_tiForContextMenu.UserReference is UnboundTask) && task.Auff.ParentActivityId != null)
            {
                var parenttask = m_manager.GetTaskByZuAuffId((int)task.Auff.ParentActivityId);
                if (parenttask != null)
                {
                    parenttask.IntendedDuration += (int)(task.EndWithOffset - task.StartWithOffset).TotalMinutes;
                }
            }
            if (task.Auff.AuffTyp.Category == ts_Category.Tagesaufgabe)
            {
                task.Auff.Delete();
            }
            task.Delete();
            RefreshGanttBottom();
        }

        private void cmsiBottomEdit_Click(object sender, EventArgs e)
        {
            // Edits a daily task, or the task wrapped by an unbound item, in frmEditTask. TaskType
            // tells the dialog which kind it is.
            var frm = new frmEditTask();
            var task = m_tiForContextMenu.UserReference as ts_DataAuffTechAufgabe;
            frm.TaskType = TaskType.DailyTask;
            if (task == null)
            {
                task = ((UnboundTask)m_tiForContextMenu.UserReference).Task;
                frm.TaskType = TaskType.UnboundTask;
            }
            frm.Task = task;
            if (frm.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            RefreshGanttBottom();
        }

        private void cmsiBottomAdd_Click(object sender, EventArgs e)
        {
            // Creates a task that matches the section row that was right-clicked. Clicks on other
            // rows trigger neither branch.
            if (m_activeNode == m_rootNodeDayBoundTasks)
            {
                CreateNewDailyTask();
            }
            if (m_activeNode == m_rootNodeUnboundTasks)
            {
                CreateUnboundTask();
            }
        }

        private void cmsiBottomAddDailyTask_Click(object sender, EventArgs e)
        {
            // These two come from the bottom grid's node menu and create their task type directly.
            CreateNewDailyTask();
        }

        private void cmsiBottomAddUnboundTask_Click(object sender, EventArgs e)
        {
            CreateUnboundTask();
        }



		private void tsmiDetails_Click(object sender, EventArgs e)
		{
			// Shows details for the right-clicked bottom task. The charts are rebuilt only when
			// the dialog reports a change.
			var task = m_tiForContextMenu.UserReference as ts_DataAuffTechAufgabe;
			var frmDetail = new frmTaskDetails(task, m_manager);
			frmDetail.ShowDialog();
			if (frmDetail.HasChanged)
			{
				RefreshAll();
			}
		}

		private void cmsiMiddleEdit_Click(object sender, EventArgs e)
		{
            // Edits the roster entry behind the right-clicked shift. This item is visible only for
            // shifts.
            var ws = m_tiForContextMenu.UserReference as WorkShift;
            DailyDispoChartHelper.EditShift(ws.DailyEntry, m_manager);
		}

		private void cmsiMiddleEditShift_Click(object sender, EventArgs e)
		{
			// For cast items, edits the shift covering the click point. Otherwise, or when no
			// shift is found, it edits the roster entry of the row under the menu.
			if (m_tiForContextMenu != null)
			{
				WorkShift ws = GetWorkShiftByTimeItem(m_tiForContextMenu);
				if (ws != null)
				{
					DailyDispoChartHelper.EditShift(ws.DailyEntry, m_manager);
					return;
				}
			}
			ts_DataDienstplanEintrag re = GetRosterEntryByTimeItem();
			DailyDispoChartHelper.EditShift(re, m_manager);
		}

		private void cmsiMiddleDelete_Click(object sender, EventArgs e)
		{
			// Deletes a shift or a cast entry through the manager. Only for cast entries is the
			// row's task layer rebound immediately.
			object castData = m_tiForContextMenu.UserReference;
			if (castData is WorkShift)
			{
				var shift = (WorkShift) castData;
				m_manager.DeleteWorkShift(shift);
			}
            if (castData is ts_DataBesetzungData)
			{
                var data = castData as ts_DataBesetzungData;
                m_manager.DeleteCast(data);
                RefreshDataSourceForGanttRowTaskLayer(m_tiForContextMenu.GanttRow);
            }
		}

		private void cmsiMiddleSplit_Click(object sender, EventArgs e)
		{
			// Splits a cast entry in two. frmScaler opens 10 pixels inside the item's lower-right
			// corner with the item's length in minutes, and the chosen left and right minutes go
			// to SplitCastData. The row's last layer, the task layer, is rebuilt before both
			// charts refresh.
			if (m_tiForContextMenu == null)
			{
				return;
			}

            if (m_tiForContextMenu.UserReference is ts_DataBesetzungData)
			{
                var task = (ts_DataBesetzungData)m_tiForContextMenu.UserReference;
                var frm = new frmScaler();
                frm.Minutes = (int)m_tiForContextMenu.Length.TotalMinutes;
                var coord = new Point(m_tiForContextMenu.DrawRect().Right - 10, m_tiForContextMenu.DrawRect().Bottom - 10);
                var coord2 = ganttMiddle.TimeItemArea.PointToScreen(coord);
                frm.Location = coord2;
                if (frm.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }

                m_manager.SplitCastData(task, frm.LeftMinutes, frm.RightMinutes);
                CreateTaskLayer(m_tiForContextMenu.GanttRow.Layers[m_tiForContextMenu.GanttRow.Layers.Count - 1], m_tiForContextMenu.GanttRow.GridNode.UserReference as NodeItem);
                RefreshGanttBottom();
				RefreshGanttMiddle();
                ganttMiddle.Refresh();
			}
		}

        private void cmsMiddle_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Cast items offer Split and Delete, plus Edit shift when a shift covers the click
            // point. Shifts offer Edit and Delete. Empty rows offer only Edit shift.
            bool isCast = false;
            bool isShift = false;
            if (m_tiForContextMenu != null)
            {
                isCast = m_tiForContextMenu.UserReference is ts_DataBesetzungData;
                isShift = m_tiForContextMenu.UserReference is WorkShift;
            }
            if (isCast)
            {
                var shift = GetWorkShiftByTimeItem(m_tiForContextMenu);
                cmsiMiddleEditShift.Visible = shift != null;
                cmssMiddle.Visible = shift != null;
            }
            else
            {
                cmsiMiddleEditShift.Visible = !isShift;
                cmssMiddle.Visible = false;
            }
            
            cmsiMiddleSplit.Visible = isCast;
            cmsiMiddleEdit.Visible = isShift;
            cmsiMiddleDelete.Visible = isShift || isCast;
        }



		private void RefreshAll()
		{
			// Root nodes must exist before RefreshGantt binds the bottom sections. Notes then
			// follow the new period and department.
			InitializeRootNodes();
            RefreshGantt();
			RefreshNotes();
			SetSplitter();
		}

		private void RefreshNotes()
		{
			// Without a selected department the notes grid keeps its previous data source.
			if (CurrentDepartment != null)
			{
				dcgNotes.DataSource = new ts_DataPeriodNotes_C(ts_evt.aktConnection, CurrentDepartment, null, CurrentPeriod);
			}
		}

		private void RefreshGantt()
		{
			RefreshGanttBottom();
			RefreshGanttTop();
			RefreshGanttMiddle();
		}

		private void RefreshGanttTop()
		{
			// Top rows are the productions, and their activities are bound per row in the GridNode
			// bound event.
			ganttTop.GridProperties.RootNodes_DataSource = m_manager.GetProductions();
		}

		private void RefreshGanttMiddle()
		{
			// Binding the node items of the shown period raises the GridNode and TimeItem events
			// that build each row's layers.
			ganttMiddle.GridProperties.RootNodes_DataSource = m_manager.GetNodeItems(CurrentPeriod);
		}

        private void RefreshGanttBottom()
		{
			// Rebinds the three sections, then the section for tasks without a work group, which
			// passes a null group on to the manager.
			RefreshActivityBoundItems();
			RefreshDayBoundItems();
			RefreshUnboundItems();
			GanttRow gr = Gantt.GanttRowFromGridNode(m_rootNodeActivityBoundTasksWithOutABG);
			SetUpGridNodeButtom(m_rootNodeActivityBoundTasksWithOutABG, gr, null);
		}

		private void RefreshActivityBoundItems()
		{
			// When shown, the work groups become expanded sub-nodes of the section. When hidden,
			// the sub-nodes are unbound and the header is hidden.
			if (m_displaySettings.ShowActivitiyBoundTasks)
			{
				m_rootNodeActivityBoundTasks.SubNodes_DataSource = m_manager.GetGroups();
				m_rootNodeActivityBoundTasks.Expanded = true;
				m_rootNodeActivityBoundTasks.Visible = true;
				return;
			}
			m_rootNodeActivityBoundTasks.SubNodes_DataSource = null;
			m_rootNodeActivityBoundTasks.Visible = false;
		}

		private void RefreshDayBoundItems()
		{
			// Binds the section row's own layer to the department's daily tasks using
			// offset-adjusted times. When hidden, the layer items are cleared as well as unbound.
			m_manager.ReloadTasks(CurrentPeriod);
			GanttRow gr = GanttRow.FromGridNode(m_rootNodeDayBoundTasks);
			gr.CollisionDetect_UseConflictAreas = false;
			gr.IncreaseRowHeightOnCollision = true;
			var layer = gr.Layers[0];
			layer.NameInDS_Identity = "Value";
			layer.NameInDS_Start = "StartWithOffset";
			layer.NameInDS_Stop = "EndWithOffset";
			if (m_displaySettings.ShowDailyTasks)
			{
                m_manager.ReloadTasks(CurrentPeriod);
                var abgruppe = new ts_DataABGruppe_C(ts_evt.aktConnection, CurrentDepartment);
				layer.DataSource = m_manager.GetTaskByABGroupsAndProduction(abgruppe, true);
				m_rootNodeDayBoundTasks.Visible = true;
				return;
			}
			layer.Clear();
			layer.DataSource = null;
			m_rootNodeDayBoundTasks.Visible = false;
		}

        private void RefreshUnboundItems()
        {
            // Same pattern as the daily section, but with plain Start and End fields and the
            // unbound tasks of the period.
            m_manager.ReloadTasks(CurrentPeriod);
			GanttRow gr = GanttRow.FromGridNode(m_rootNodeUnboundTasks);
			gr.CollisionDetect_UseConflictAreas = false;
			gr.IncreaseRowHeightOnCollision = true;
			var layer = gr.Layers[0];
			layer.NameInDS_Identity = "Value";
			layer.NameInDS_Start = "Start";
			layer.NameInDS_Stop = "End";
			if (m_displaySettings.ShowUnboundTasks)
			{
				 var abgruppe = new ts_DataABGruppe_C(ts_evt.aktConnection, CurrentDepartment);
				 layer.DataSource = m_manager.GetUnboundTasks(CurrentPeriod, abgruppe);
				 m_rootNodeUnboundTasks.Visible = true;
				return;
			}
			layer.Clear();
			layer.DataSource = null;
			m_rootNodeUnboundTasks.Visible = false;
        }

        private void CheckTimeItemMovement(NodeItem ni, DateTime start, DateTime end, ts_DataBesetzungData castData)
		{
            // Assigns the cast entry to the person of the row it now sits in, which is how a row
            // change in the middle chart reassigns a task. The helper then checks that person's
            // times, and the bottom chart is refreshed.
            if (castData.Person != ni.Person)
            {
                castData.Person = ni.Person;
            }
            var personShifts = ni.WorkShifts;
            var newPersonShifts = m_manager.GetShiftsByPersonAndDate(ni.Person, start.Date);
            DailyDispoChartHelper.CheckTimeItemMovement(ni, start, end, m_manager);
            RefreshGanttBottom();
		}

		private bool CheckContextMenuShowable(MouseEventArgs e, Gantt g)
		{
			// Returns true only for a right-click over a row. The item under the pointer is stored
			// even when it is null, so the menus can tell an item from empty space.
			if (e.Button != MouseButtons.Right)
			{
				return false;
			}
			m_tiForContextMenu = g.TimeItemFromPoint(e.X, e.Y);
			GanttRow gr = g.GanttRowFromY(e.Y);
			return gr != null;
		}

		private void RefreshDataSourceForGanttRowTaskLayer(GanttRow gr)
		{
			// Rebinds the row's last layer, the task layer added in the GridNode bound handler, to
			// the cast entries of the row's person.
			RefreshGanttBottom();
			Layer layer = gr.Layers[gr.Layers.Count - 1];
			var ni = (NodeItem) gr.GridNode.UserReference;
			var item = m_manager.GetCastByPerson(ni.Person);
			layer.DataSource = item;
		}



		private void ShowCtrlTimeEditor(Point p)
		{
			// Moves the time editor to a point in form coordinates and shows it.
			tsCtrlTimeEditor.Location = p;
			tsCtrlTimeEditor.Visible = true;
		}



		private void CreateTaskLayer(Layer l, NodeItem nodeItem)
		{
			// Collects the person's cast entries for each shown day, skipping days that return
			// null. Setting DataSource to null before assigning forces the layer to rebind.
			List<ts_DataBesetzungData> dataSource = new List<ts_DataBesetzungData>();
			foreach (DateTime item in CurrentPeriod.Days)
			{
				var auffs = m_manager.GetCastByPersonAndDate(nodeItem.Person, item);
				if (auffs != null)
				{
					dataSource.AddRange(auffs);
				}
			}
			l.NameInDS_Start = "StartWithOffset";
			l.NameInDS_Stop = "EndWithOffset";
			l.DataSource = null;
			l.DataSource = dataSource;
		}

		private void CreateUnboundTask()
		{
            // The charts refresh only when the dialog is confirmed.
            var frm = new frmAddNewTask { TaskType = TaskType.UnboundTask, Department = CurrentDepartment };
            if (frm.ShowDialog() == DialogResult.OK)
            {
               RefreshGantt();
            }

		}

		private void CreateNewDailyTask()
		{
            // A new daily task defaults to the first shown day.
            var frm = new frmAddNewTask { TaskType = TaskType.DailyTask, Day = CurrentPeriod.Days.First(), Department = CurrentDepartment };
            if (frm.ShowDialog() == DialogResult.OK)
            {
			    RefreshGantt();
            }
		}

		private TimeItemLayout GetTimeItemLayoutByActivity(ts_DataAuff act, bool readOnly)
		{
		    // Daily tasks share m_dailyTaskLayout, other activities use their type's layout, and
		    // unknown types get null. The result is always a clone, so these flags never touch a
		    // shared layout. Items may change rows and move, but resizing needs readOnly false.
		    TimeItemLayout layout;
            if (act.AuffTyp.Category == ts_Category.Tagesaufgabe)
			{
				layout = m_dailyTaskLayout;
            }
            else if (!m_auffTypLayouts.TryGetValue(act.AuffTyp, out layout))
            {
                return null;
            }

		    var clone = (TimeItemLayout)layout.Clone();
            clone.AllowChangeRow = true;
            clone.AllowMove = true;
            clone.AllowResizeEast = !readOnly;
            clone.AllowResizeWest = !readOnly;

			return clone;
		}

		private bool SnapDateTime(ref DateTime dt, TimeSpan snapSpan)
		{
			// Snaps dt in place through the middle scaler. It returns true when dt was already on
			// the grid and false when it was moved; for example, with a 15-minute span, 10:00
			// returns true unchanged.
			DateTime snapped = ganttMiddle.DateScaler.SnapTime(dt, snapSpan);
			if (!snapped.Equals(dt))
			{
				dt = snapped;
				return false;
			}
			return true;
		}

		private WorkShift GetWorkShiftByTimeItem(TimeItem ti)
		{
			// Looks up the shift of the cast entry's person at the time under the context menu's
			// top-left corner. That point is converted from screen to scaler coordinates and then
			// to a time.
			var castData = ti.UserReference as ts_DataBesetzungData;
			DateTime time = ganttMiddle.DateScaler.PixelToTime(ganttMiddle.DateScaler.PointToClient(new Point(cmsMiddle.Left, cmsMiddle.Top)).X);
			return m_manager.GetShiftByPersonAndDateTime(castData.Person, time);
		}

		private ts_DataDienstplanEintrag GetRosterEntryByTimeItem()
		{
			// Uses the row under the context menu's position. If its node item has no roster entry
			// yet, one is requested for the first shown day and added to the node's values before
			// Value is read.
			Point point = ganttMiddle.DateScaler.PointToClient(new Point(cmsMiddle.Left, cmsMiddle.Top));
			NodeItem ni = (NodeItem)ganttMiddle.GanttRowFromPoint(point).GridNode.UserReference;
			if (ni.Value == null)
			{
				ts_DataDienstplanEintrag roster = m_manager.RosterManager.GetDienstplanEintrag(ni.Contract, CurrentPeriod.Start, true);
				if (roster != null)
				{
					ni.Values.Add(roster);
				}
			}
			return ni.Value;
		}

		private MessageServiceResult SaveAll()
		{
			// Returns Yes without asking when nothing is dirty, so callers simply proceed.
			// Otherwise it asks Yes/No/Cancel, saves on Yes, and hands the answer back so callers
			// can stop on Cancel.
			if (!m_manager.IsDirty)
			{
				return MessageServiceResult.Yes;
			}
			MessageServiceResult answer = m_messageService.AskYesNoCancelWarning(Resources.frmDradaNix_SaveQuestion);
			if (answer == MessageServiceResult.Yes)
			{
				this.Save();
			}
			return answer;
		}

		private void Save()
		{
			string error;
			// Saves all manager changes. A failure only shows the error text.
			if (!m_manager.SaveAll(out error))
			{
				m_messageService.ShowWarning(error);
			}
		}

		#endregion
	}
}
