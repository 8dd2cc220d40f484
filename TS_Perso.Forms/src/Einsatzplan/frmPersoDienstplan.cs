/*
 * A duty roster view that hosts two flex grids, the roster and the totals, each wrapped in a
 * GridManager, and a toolbar whose selected department is stored in the Tag of tsActionsDivision.
 * The constructor stores the injected services, sets toolbar images and puts the month picker into
 * the toolbar. It also derives the mouse hover row and column styles from the grid's highlight
 * colours. Column widths come from the department's base widths scaled by the percentage typed in
 * the zoom combo box. Changing Department first closes any pending edits and saves settings for
 * the old department, then refreshes the toolbar tooltip, lock image and closing permissions for
 * the new one. UpdatePeriodStatusDropDown fills the period status lookup while its change handler
 * is detached.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using Common.Logging;
using Infragistics.Win.UltraWinExplorerBar;
using Jalbeno.Core;
using Jalbeno.Core.Commands;
using Jalbeno.Core.Forms;
using Jalbeno.Core.Forms.Regions;
using Jalbeno.Core.Settings;
using Jalbeno.DataClasses.Perso;
using Jalbeno.DataClasses.Perso.DutyRosterRelease;
using Jalbeno.DataClasses.Security;
using Jalbeno.Framework.Forms;
using Jalbeno.Framework.Forms.Controls;
using Jalbeno.Framework.Forms.GridManager;
using Jalbeno.Framework.Tools;
using Jalbeno.Perso.DutyRosterRelease;
using Jalbeno.Perso.Forms.EinsatzPlan;
using Jalbeno.Perso.Forms.Properties;

namespace Jalbeno.Perso.EinsatzPlan
{
    public partial class frmPersoDienstplan : ViewBase, IConfigurable<IViewConfiguration>
    {
        #region CONSTANTS

        private const int STD_CELL_ROW_HEIGHT = 0;
        /// <summary>
        /// Base widths at 100% zoom; WorkTimeColWidth and SumColWidth scale them, so SUM_COL_WIDTH
        /// 40 at 150% becomes 40 * 150 / 100 = 60 pixels.
        /// </summary>
        private const int CELL_DAILY_WORK_WIDTH = 33;
        private const int SUM_COL_WIDTH = 40;
        
        private const string CELL_TOTAL_FIRST = "CellTotal_first";
        private const string CELL_TOTAL_SECOND = "CellTotal_second";
        private const string CELL_TOTAL_THIRD = "CellTotal_third";
        private const string CELL_FIRST_SHIFT = "CellFirstShift";
        private const string CELL_SECOND_SHIFT = "CellSecondShift";
        private const string CELL_THIRD_SHIFT = "CellThirdShift";
        private const string CELL_DAILY = "CellDailyWork";
        private const string CELL_QUALI = "CellQualification";
        private const string CELL_REMARK = "CellRemark";
        private const string CELL_REMARK2 = "CellRemark2";
        private const string CELL_REMARK3 = "CellRemark3";
        private const string CELL_DUTIES = "CellDuties";

        private const string FIXED_ROWS_DATE = "FixedRowsDate";
        private const string FIXED_ROWS_DAYWEEK = "FixedRowsDayweek";
        private const string FIXED_COLS_CONTRACT = "FixedColsContract";
        private const string FIXED_COLS_TOTAL = "FixedColsTotal";

        private const string CELL_FUNCTIONS_SUMS = "FunctionsSums";

        #endregion

        #region FIELDS

        #region Private Fields

        /// <summary>
        /// Services injected through the constructor and assigned exactly once there.
        /// </summary>
        private readonly ICommandService m_commandService;
        private readonly ILog m_log;
        private readonly IMessageService m_messageService;
        private readonly ISettingsService m_settingsService;
        private readonly IDutyRosterReleaseService m_dutyRosterReleaseService;

        /// <summary>
        /// Both settings keys are built in the constructor under the "DutyRoster" section; one is
        /// "SendMailAccount", the other "MailParameter".
        /// </summary>
        private readonly SettingsInfo m_mailingSettingsInfo;
        private readonly SettingsInfo m_mailParameterSettingsInfo;

        private DienstAufgabenPlaner m_dap;

        /// <summary>
        /// Created in the constructor with AutoCompleteMinutes taken from the user's
        /// PersoApplicationSettings, or from a default instance when none are stored.
        /// </summary>
        private readonly PeriodMask m_periodMask;
        private bool m_hotTrackMousePosition;
        /// <summary>
        /// Hover styles registered on fgRoster as "MouseRowStyle" and "MouseColumnStyle", copied
        /// from the selected header styles and darkened by 30%.
        /// </summary>
        private readonly CellStyle m_mouseRowStyle;
        private readonly CellStyle m_mouseColumnStyle;
        private GridEditMode m_curGridEditMode;

        private readonly IColorService m_colorService;

        private bool m_initializing;
        private DienstplanManager m_dm;
        private SpielplanManager m_spm;
        private QualifikationsplanManager m_qm;
        private CastPerDayManager m_cast;
        private ZyklusManager m_zm;
        private tsCtrlTimeEditor m_rosterEditCtrl;
        /// <summary>
        /// Wrappers around fgRoster and fgTotals; they are created in the constructor after
        /// InitializeComponent, because the grids must exist first.
        /// </summary>
        private readonly GridManager m_gmRoster;
        private readonly GridManager m_gmTotals;
        private CellEditorType m_curRosterCellEditor;
        private List<GridUnit> m_copiedUnits;
        private int m_rightClickCol;
        private int m_rightClickRow;
        private GridUnit m_rightClickRosterGridUnit;
        private bool m_performAutoScheduleTasks;
        private CopyRosterDataClipboardData m_copiedShiftInformation;
        private bool m_isSynchronizing;
        private ts_DataDutyRosterPeriodStatus m_draftStatus;
        private IDutyRosterStyleManager m_dutyRosterStyleManager;
        private ts_DataDienstplanEintragArt m_compareWith;

        /// <summary>
        /// Starts as true.
        /// </summary>
        private bool m_allowKeys = true;

        #endregion

        #region Controls

        private IContainer components;
        private ToolStrip tsActions;
        private SplitContainer scToolbar;
        private SplitContainer scGrids;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem tsActionsOptionsView;
        private ToolStripMenuItem tsActionsOptionsViewFirst;
        private ToolStripMenuItem tsActionsOptionsViewSecond;
        private ToolStripMenuItem tsActionsOptionsViewThird;
        private ToolStripMenuItem tsActionsOptionsViewDaily;
        private ToolStripMenuItem tsActionsOptionsViewQuali;
        private ToolStripMenuItem tsActionsOptionsViewRem;
        private ImageList imgLst;
        private ToolStripMenuItem tsActionOptionsSumCols;
        private SplitContainer scLowerGridsRoster;
        private C1FlexGrid fgRoster;
        private ToolStripMenuItem tsActionOptionsAttendance;
        private C1FlexGrid fgTotals;
        private ToolStripMenuItem tsActionOptionsAttendanceByFunction;
        private ToolStripMenuItem tsActionOptionsAttendanceSums;
        private ContextMenuStrip cmRoster;
        private ToolStripMenuItem cmRosterDetails;
        private ToolStripMenuItem cmRosterBonus;
        private ToolTip tt;
        private ToolStripMenuItem cmRosterShifter;
        private ToolStripSeparator cmRosterSeparator;
        private ToolStripMenuItem cmRosterCopy;
        private ToolStripMenuItem cmRosterInsert;
        private ToolStripMenuItem cmRosterDelete;
        private ToolStripSeparator cmRosterSeparator2;
        private ToolStripMenuItem cmRosterColor;
        private ToolStripMenuItem cmRosterPersoDetails;
        private ToolStripSeparator cmRosterSeparator3;
        private ToolStripMenuItem cmRosterApplyDuty;
        private ToolStripMenuItem toolStripMenuItem4;
        private ToolStripMenuItem cmRosterRemoveDuty;
        private ToolStripMenuItem toolStripMenuItem5;
        private ToolStripMenuItem tsActionOptionsViewDuties;
        private ToolStripMenuItem tsmiSpielplan;
        private ToolStripMenuItem tsmiBedarfsplan;
        private ToolStripDropDownButton tsActionsDivision;
        private ToolStripDropDownButton tsActionsGridType;
        private ToolStripSeparator toolStripSeparator3;
        private KWMonthPicker kwMonthPicker1;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripDropDownButton tsActionsFilter;
        private ToolStripMenuItem arbeitsbereicheToolStripMenuItem;
        private ToolStripMenuItem bühnenToolStripMenuItem;
        private ToolStripMenuItem cmRostDutyForArbeitsbereich;
        private UltraExplorerBar ebTimes;
        private ToolStripButton tsActionWeekBack;
        private ToolStripButton tsActionWeekForward;
        private ToolStripMenuItem tsmiWorkinTimeModel;
        private ToolStripMenuItem cmApplyShift;
        private ToolStripSeparator toolStripSeparator5;
        private SplitContainer scHeaderArea;
        private ctrlDailyNotesGrid ctrlDailyNotesGrid1;
        private ToolStripMenuItem tsmiRecalculateWorkingTime;
        private ToolStripComboBox tsmiZoom;
        private ToolStripMenuItem tsmiShiftLeader;
        private ToolStripMenuItem tsmiWorker;
        private ToolStripMenuItem tsmiWorkerAndShiftLeader;
        private ToolStripMenuItem cmOpenContract;
        private ToolStripSeparator toolStripSeparator6;
        private ToolStripDropDownButton tsddbClose;
        private ToolStripMenuItem tsmiWeekClosing;
        private ToolStripMenuItem tsmiMonthClosing;
        private ToolStripSeparator toolStripSeparator7;
        private ToolStripMenuItem chkShowNotVisibleAcitvities;
        private ToolStripSeparator toolStripSeparator8;
        private ToolStripMenuItem tsHighlightWarnings;
        private ToolStripDropDownButton cmdView;
        private ToolStripDropDownButton cmdPrint;
        private ToolStripMenuItem cmdPrintRoster;
        private ToolStripMenuItem cmdPrintDay;
        private ToolStripButton tsbtnRefresh;
        private ToolStripMenuItem cmCostUnitWorkingTime;
        private ToolStripMenuItem cmdPrintApplicationForOvertime;
        private ToolStripMenuItem cmdMailShift;
        private ToolStripMenuItem cmRosterPersoCalendar;
        private ToolStripMenuItem tsmiViewPeriodOption;
        private ToolStripMenuItem tsmiViewCustomPeriod;
        private ToolStripButton tsbtnMailing;
        private ToolStripMenuItem cmdForeColor;
        private RosterHeaderControl rosterHeaderControl;
        private ToolStripMenuItem cmdCopySection;
        private ToolStripMenuItem tsmiDayNotes;
        private ToolStripButton tsbtnExport;
        private ContextMenuStrip cmsShiftsColor;
        private ToolStripMenuItem tsmiBackgroundColor;
        private ToolStripMenuItem tsmiForegroundColor;
        private ContextMenuStrip cmsEditShifts;
        private ToolStripMenuItem tsmiEditShifts;
        private ToolStripButton tsActionToday;
        private ToolStripButton tsbtnLayoutSettings;
        private ToolStripMenuItem tsmiPrintChanges;
        private LookUpEditToolStripItem cbotsPeriodStatus;
        private ToolStripButton tsbtnCompare;
        private ToolStripMenuItem tsmiInsertChangeNotes;

        #endregion

        #endregion

        #region PROPERTIES

        public override Image IconImage
        {
            get { return ImageResources.Clock; }
        }

        private bool CurRosterValuesChanged { get; set; }

        private GridEditMode CurGridEditMode
        {
            get { return m_curGridEditMode; }
            set { m_curGridEditMode = value; }
        }

        private CellEditorType CurRosterCellEditor
        {
            get { return m_curRosterCellEditor; }
            set { m_curRosterCellEditor = value; }
        }

        private List<GridUnit> CurGridUnits { get; set; }

        private bool Initializing
        {
            get { return m_initializing; }
            set { m_initializing = value; }
        }

        /// <summary>
        /// At 100% zoom the department's ColWidth is returned unchanged. Any other zoom adds 3
        /// pixels before scaling with integer division, so ColWidth 30 at 150% gives (30 + 3) * 150
        /// / 100 = 49. At 100% the formula alone would give 33, and the special case keeps 30.
        /// </summary>
        private int ShiftColWidth
        {
            get
            {
                int zoom = Zoom;
                if (zoom == 100)
                {
                    return Department.ColWidth;
                }
                return (Department.ColWidth + 3) * Zoom / 100;
            }
        }

        /// <summary>
        /// Multiplying before dividing keeps integer precision, so ColWidthName 120 at 75% gives
        /// 120 * 75 / 100 = 90.
        /// </summary>
        private int NameColWidth
        {
            get { return Department.ColWidthName * Zoom / 100; }
        }

        private int WorkTimeColWidth
        {
            get { return CELL_DAILY_WORK_WIDTH * Zoom / 100; }
        }

        private int SumColWidth
        {
            get { return SUM_COL_WIDTH * Zoom / 100; }
        }

        /// <summary>
        /// Reads the zoom combo text with every "%" removed, so "125%" gives 125. A failed parse
        /// leaves zoom at 0, and text such as "abc", an empty box, "0" or a negative number all
        /// fall back to 100.
        /// </summary>
        private int Zoom
        {
            get
            {
                int zoom;
                int.TryParse(tsmiZoom.Text.Replace("%", string.Empty), out zoom);
                if (zoom <= 0)
                {
                    zoom = 100;
                }
                return zoom;
            }
        }

        /// <summary>
        /// The department lives only in the Tag of tsActionsDivision; the "as" cast returns null
        /// while no department of this type is set.
        /// </summary>
        private ts_DataDienstplanArten Department
        {
            get { return tsActionsDivision.Tag as ts_DataDienstplanArten; }
            set
            {
                // Runs only when a department was already set, and before Tag is overwritten.
                // Pending roster edits end, grid units are validated, the daily notes editor
                // finishes and settings are saved while the old department is still current. The
                // first assignment skips all of this.
                if (tsActionsDivision.Tag != null)
                {
                    EndRosterEdit(false);
                    ValidateGridUnits();
                    ctrlDailyNotesGrid1.FinishEditing(false);
                    SaveDepartmentSettings();
                }

                // Loads the new department's periods without a date range, keeps those with the
                // close status and takes the one with the latest Period. It is null when nothing
                // is closed, and the tooltip's last field is then empty.
                var closeStatus = ts_DataDutyRosterPeriodStatus_C.GetCloseStatus();
                var connection = Jalbeno.DataClasses.Global.ts_evt.aktConnection;
                var lastClosedPeriod = new ts_DataDutyRosterPeriod_C(connection, new[] { value }, default(Zeitraum?))
                    .Where(s => s.Status == closeStatus)
                    .OrderByDescending(s => s.Period)
                    .FirstOrDefault();

                // The tooltip shows name, MAYearMonth, MonthClosedUntil and the end of the last
                // closed period, in the order given to the resource format string.
                tsActionsDivision.Tag = value;
                tsActionsDivision.ToolTipText = string.Format(Resources.frmPersoDeinstplan_DepartmentTooltipFormat,
                    value.Name,
                    value.MAYearMonth,
                    value.MonthClosedUntil.ToShortDateString(),
                    lastClosedPeriod != null ? lastClosedPeriod.End.ToShortDateString() : string.Empty);
                // A lock image marks departments whose PermissionDataEntry is anything other than
                // ReadWrite; with full data entry rights the image is cleared.
                tsActionsDivision.Image = value.PermissionDataEntry != SQLRight.ReadWrite ? ImageResources.Lock : null;
                tsActionsDivision.Text = value.ShortName;

                // Month closing needs both the permission returned for "ZeitkontenMonat" to rank
                // above Write and the MonthClosing flag in the department's PrintPermission. If
                // either is missing, the menu item is disabled.
                bool monthClosingAllowed = ts_Security.GetPermission("ZeitkontenMonat", SQLRight.Delete) > SQLRight.Write &&
                                           value.PrintPermission.IsFlaggedWith(DienstplanArtenPermission.MonthClosing);
                tsmiMonthClosing.Enabled = monthClosingAllowed;
                // Week closing is offered only for departments without a DutyRosterReleaseModel
                // and with ReadWrite data entry rights.
                tsmiWeekClosing.Enabled = value.DutyRosterReleaseModel == null && value.PermissionDataEntry == SQLRight.ReadWrite;
            }
        }

        #endregion

        #region CONSTRUCTORS

        /// <summary>
        /// Stores the services, builds the designer controls and then adjusts them. The order
        /// matters because every control and style used below exists only after
        /// InitializeComponent.
        /// </summary>
        public frmPersoDienstplan(
            ICommandService commandService,
            ILog log,
            IMessageService messageService,
            IColorService colorService,
            ISettingsService settingsService,
            IDutyRosterReleaseService dutyRosterReleaseService)
        {
            m_commandService = commandService;
            m_log = log;
            m_messageService = messageService;
            m_colorService = colorService;
            m_settingsService = settingsService;
            m_dutyRosterReleaseService = dutyRosterReleaseService;

            InitializeComponent();

            #region Init Action Buttons

            cmRoster.Show();
            cmRoster.Close();

            // Menu and toolbar items get their images from ImageResources in code.
            cmRosterPersoDetails.Image = ImageResources.PersonsRegister;
            cmOpenContract.Image = ImageResources.Contract;
            cmRosterColor.Image = ImageResources.backcolor;
            cmdForeColor.Image = ImageResources.forecolor;
            tsbtnRefresh.Image = ImageResources.Refresh;
            cmdMailShift.Image = ImageResources.NewMessage;
            tsActionToday.Image = ImageResources.GotoToday;
            tsbtnLayoutSettings.Image = ImageResources.gears;
            tsActionsFilter.Image = ImageResources.Filter;

            #endregion

            // Wraps the month picker in a ToolStripControlHost and inserts it at index 1, so it
            // appears directly after the first toolbar item.
            tsActions.Items.Insert(1, new ToolStripControlHost(kwMonthPicker1));

            m_gmRoster = new GridManager(fgRoster);
            m_gmTotals = new GridManager(fgTotals);
            
            cmdPrint.Image = ImageResources.GenericPrint;
            tsbtnMailing.Image = ImageResources.NewMessage;
            tsbtnExport.Image = ImageResources.ExportToFile;
            tsbtnCompare.Image = ImageResources.Compare;

            m_mailingSettingsInfo = new SettingsInfo() { Key = "SendMailAccount", Section = "DutyRoster" };
            m_mailParameterSettingsInfo = new SettingsInfo() { Key = "MailParameter", Section = "DutyRoster" };

            // GetUserSetting may return null when no user settings are stored, so a new default
            // PersoApplicationSettings takes its place.
            var personnelDisponentSettings = settingsService.GetUserSetting<PersoApplicationSettings>(false) ?? new PersoApplicationSettings();

            m_periodMask = new PeriodMask
            {
                AutoCompleteMinutes = personnelDisponentSettings.AutoCompleteMinutes
            };

            // Selected row and column headers take the grid's Highlight colours. The hover styles
            // below are cloned from these headers, so this step must come first.
            fgRoster.Styles.SelectedRowHeader.ForeColor = fgRoster.Styles.Highlight.ForeColor;
            fgRoster.Styles.SelectedRowHeader.BackColor = fgRoster.Styles.Highlight.BackColor;
            fgRoster.Styles.SelectedColumnHeader.ForeColor = fgRoster.Styles.Highlight.ForeColor;
            fgRoster.Styles.SelectedColumnHeader.BackColor = fgRoster.Styles.Highlight.BackColor;

            // Each hover style is added under a fixed name, cloned from a selected header style
            // and darkened by a factor of 0.3, so hovered lines stand out from selected ones.
            m_mouseColumnStyle = fgRoster.Styles.Add("MouseColumnStyle", fgRoster.Styles.SelectedColumnHeader);
            m_mouseColumnStyle.BackColor = ControlPaint.Dark(m_mouseColumnStyle.BackColor, 0.3f);

            m_mouseRowStyle = fgRoster.Styles.Add("MouseRowStyle", fgRoster.Styles.SelectedRowHeader);
            m_mouseRowStyle.BackColor = ControlPaint.Dark(m_mouseRowStyle.BackColor, 0.3f);
        }

        #endregion

        #region METHODS

        #region Private Methods

        /// <summary>
        /// The status lookup is visible only when a department with a DutyRosterReleaseModel is
        /// set. Its list is filled from the statuses the release service offers the current user,
        /// for the status of the period at CurrentDate.
        /// </summary>
        private void UpdatePeriodStatusDropDown()
        {
            cbotsPeriodStatus.Visible = Department != null && Department.DutyRosterReleaseModel != null;

            var currentStatus = m_dm.GetDutyRosterPeriodStatus(CurrentDate);
            IEnumerable<ts_DataDutyRosterPeriodStatus> availableStatus = m_dutyRosterReleaseService.GetAvailableStatusForCurrentUser(Department, currentStatus);

            // The current status is appended so that it can still be shown, even when the user may
            // not choose it. Distinct below drops the duplicate when the service already returned
            // it.
            if (currentStatus != null)
            {
                availableStatus = availableStatus.Concat(new[] { currentStatus });
            }

            // The change handler is detached while the data source and value are set in code, so
            // PeriodStatusOnEditValueChanged does not fire for this refresh. It is attached again
            // afterwards so that user choices are handled.
            cbotsPeriodStatus.LookUpEditControl.EditValueChanged -= PeriodStatusOnEditValueChanged;
            // Sorted by name; ToList fixes the list, so the lookup does not re-enumerate the
            // service query.
            cbotsPeriodStatus.LookUpEditControl.Properties.DataSource = availableStatus
                .Distinct()
                .OrderBy(p => p.Name)
                .ToList();
            cbotsPeriodStatus.LookUpEditControl.EditValue = currentStatus;
            cbotsPeriodStatus.LookUpEditControl.EditValueChanged += PeriodStatusOnEditValueChanged;
        }

        #endregion Private Methods

        #endregion
    }
}
