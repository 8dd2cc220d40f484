using System.Windows.Forms;
namespace Jalbeno.Perso.EinsatzPlan
{
	/// <summary>
	/// Zusammfassende Beschreibung für frmPersoDienstplan.
	/// </summary>
	public partial class frmPersoDienstplan : Jalbeno.Core.Forms.Regions.ViewBase, Jalbeno.Core.Commands.IConfigurable<Jalbeno.Core.Commands.IViewConfiguration>
	{
        # region Vom Windows Form-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmPersoDienstplan));
            Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarGroup ultraExplorerBarGroup1 = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarGroup();
            Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem ultraExplorerBarItem1 = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem();
            Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem ultraExplorerBarItem2 = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem();
            Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem ultraExplorerBarItem3 = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem();
            Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem ultraExplorerBarItem4 = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem();
            Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem ultraExplorerBarItem5 = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem();
            Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem ultraExplorerBarItem6 = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem();
            Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarGroup ultraExplorerBarGroup2 = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarGroup();
            tsActions = new System.Windows.Forms.ToolStrip();
            tsActionWeekBack = new System.Windows.Forms.ToolStripButton();
            tsActionWeekForward = new System.Windows.Forms.ToolStripButton();
            tsActionToday = new System.Windows.Forms.ToolStripButton();
            toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            tsActionsDivision = new System.Windows.Forms.ToolStripDropDownButton();
            toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            tsActionsFilter = new System.Windows.Forms.ToolStripDropDownButton();
            arbeitsbereicheToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            bühnenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            tsmiShiftLeader = new System.Windows.Forms.ToolStripMenuItem();
            tsmiWorker = new System.Windows.Forms.ToolStripMenuItem();
            tsmiWorkerAndShiftLeader = new System.Windows.Forms.ToolStripMenuItem();
            chkShowNotVisibleAcitvities = new System.Windows.Forms.ToolStripMenuItem();
            tsActionsGridType = new System.Windows.Forms.ToolStripDropDownButton();
            tsbtnCompare = new System.Windows.Forms.ToolStripButton();
            toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            cmdView = new System.Windows.Forms.ToolStripDropDownButton();
            tsmiSpielplan = new System.Windows.Forms.ToolStripMenuItem();
            tsmiDayNotes = new System.Windows.Forms.ToolStripMenuItem();
            tsmiBedarfsplan = new System.Windows.Forms.ToolStripMenuItem();
            tsActionsOptionsView = new System.Windows.Forms.ToolStripMenuItem();
            tsActionsOptionsViewFirst = new System.Windows.Forms.ToolStripMenuItem();
            tsActionsOptionsViewSecond = new System.Windows.Forms.ToolStripMenuItem();
            tsActionsOptionsViewThird = new System.Windows.Forms.ToolStripMenuItem();
            tsActionsOptionsViewDaily = new System.Windows.Forms.ToolStripMenuItem();
            tsActionsOptionsViewQuali = new System.Windows.Forms.ToolStripMenuItem();
            tsActionsOptionsViewRem = new System.Windows.Forms.ToolStripMenuItem();
            tsActionOptionsViewDuties = new System.Windows.Forms.ToolStripMenuItem();
            toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            tsHighlightWarnings = new System.Windows.Forms.ToolStripMenuItem();
            tsActionOptionsSumCols = new System.Windows.Forms.ToolStripMenuItem();
            tsActionOptionsAttendance = new System.Windows.Forms.ToolStripMenuItem();
            tsActionOptionsAttendanceByFunction = new System.Windows.Forms.ToolStripMenuItem();
            tsActionOptionsAttendanceSums = new System.Windows.Forms.ToolStripMenuItem();
            tsmiViewPeriodOption = new System.Windows.Forms.ToolStripMenuItem();
            tsmiViewCustomPeriod = new System.Windows.Forms.ToolStripMenuItem();
            tsmiZoom = new System.Windows.Forms.ToolStripComboBox();
            toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            cmdPrint = new System.Windows.Forms.ToolStripDropDownButton();
            cmdPrintRoster = new System.Windows.Forms.ToolStripMenuItem();
            cmdPrintDay = new System.Windows.Forms.ToolStripMenuItem();
            cmdPrintApplicationForOvertime = new System.Windows.Forms.ToolStripMenuItem();
            tsmiPrintChanges = new System.Windows.Forms.ToolStripMenuItem();
            tsbtnRefresh = new System.Windows.Forms.ToolStripButton();
            toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            tsddbClose = new System.Windows.Forms.ToolStripDropDownButton();
            tsmiWeekClosing = new System.Windows.Forms.ToolStripMenuItem();
            tsmiMonthClosing = new System.Windows.Forms.ToolStripMenuItem();
            tsbtnMailing = new System.Windows.Forms.ToolStripButton();
            tsbtnExport = new System.Windows.Forms.ToolStripButton();
            tsbtnLayoutSettings = new System.Windows.Forms.ToolStripButton();
            cbotsPeriodStatus = new Jalbeno.Framework.Forms.Controls.LookUpEditToolStripItem();
            scToolbar = new System.Windows.Forms.SplitContainer();
            scGrids = new System.Windows.Forms.SplitContainer();
            scHeaderArea = new System.Windows.Forms.SplitContainer();
            kwMonthPicker1 = new Jalbeno.Framework.Forms.KWMonthPicker();
            rosterHeaderControl = new Jalbeno.Perso.Forms.EinsatzPlan.RosterHeaderControl();
            ctrlDailyNotesGrid1 = new Jalbeno.Core.Forms.ctrlDailyNotesGrid();
            scLowerGridsRoster = new System.Windows.Forms.SplitContainer();
            fgRoster = new C1.Win.C1FlexGrid.C1FlexGrid();
            cmRoster = new System.Windows.Forms.ContextMenuStrip(this.components);
            cmApplyShift = new System.Windows.Forms.ToolStripMenuItem();
            tsmiInsertChangeNotes = new System.Windows.Forms.ToolStripMenuItem();
            toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            cmRosterDetails = new System.Windows.Forms.ToolStripMenuItem();
            cmRosterBonus = new System.Windows.Forms.ToolStripMenuItem();
            cmCostUnitWorkingTime = new System.Windows.Forms.ToolStripMenuItem();
            cmRosterShifter = new System.Windows.Forms.ToolStripMenuItem();
            tsmiWorkinTimeModel = new System.Windows.Forms.ToolStripMenuItem();
            tsmiRecalculateWorkingTime = new System.Windows.Forms.ToolStripMenuItem();
            cmRosterSeparator = new System.Windows.Forms.ToolStripSeparator();
            cmRosterCopy = new System.Windows.Forms.ToolStripMenuItem();
            cmdCopySection = new System.Windows.Forms.ToolStripMenuItem();
            cmRosterInsert = new System.Windows.Forms.ToolStripMenuItem();
            cmRosterDelete = new System.Windows.Forms.ToolStripMenuItem();
            cmRosterSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            cmRosterColor = new System.Windows.Forms.ToolStripMenuItem();
            cmdForeColor = new System.Windows.Forms.ToolStripMenuItem();
            cmdMailShift = new System.Windows.Forms.ToolStripMenuItem();
            cmOpenContract = new System.Windows.Forms.ToolStripMenuItem();
            cmRosterPersoCalendar = new System.Windows.Forms.ToolStripMenuItem();
            cmRosterPersoDetails = new System.Windows.Forms.ToolStripMenuItem();
            cmRosterSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            cmRosterApplyDuty = new System.Windows.Forms.ToolStripMenuItem();
            toolStripMenuItem4 = new System.Windows.Forms.ToolStripMenuItem();
            cmRosterRemoveDuty = new System.Windows.Forms.ToolStripMenuItem();
            toolStripMenuItem5 = new System.Windows.Forms.ToolStripMenuItem();
            cmRostDutyForArbeitsbereich = new System.Windows.Forms.ToolStripMenuItem();
            fgTotals = new C1.Win.C1FlexGrid.C1FlexGrid();
            ebTimes = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBar();
            cmsShiftsColor = new System.Windows.Forms.ContextMenuStrip(this.components);
            tsmiBackgroundColor = new System.Windows.Forms.ToolStripMenuItem();
            tsmiForegroundColor = new System.Windows.Forms.ToolStripMenuItem();
            imgLst = new System.Windows.Forms.ImageList(this.components);
            tt = new ToolTip(this.components);
            cmsEditShifts = new System.Windows.Forms.ContextMenuStrip(this.components);
            tsmiEditShifts = new System.Windows.Forms.ToolStripMenuItem();
            tsActions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(scToolbar)).BeginInit();
            scToolbar.Panel1.SuspendLayout();
            scToolbar.Panel2.SuspendLayout();
            scToolbar.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(scGrids)).BeginInit();
            scGrids.Panel1.SuspendLayout();
            scGrids.Panel2.SuspendLayout();
            scGrids.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(scHeaderArea)).BeginInit();
            scHeaderArea.Panel1.SuspendLayout();
            scHeaderArea.Panel2.SuspendLayout();
            scHeaderArea.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(scLowerGridsRoster)).BeginInit();
            scLowerGridsRoster.Panel1.SuspendLayout();
            scLowerGridsRoster.Panel2.SuspendLayout();
            scLowerGridsRoster.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(fgRoster)).BeginInit();
            cmRoster.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(fgTotals)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(ebTimes)).BeginInit();
            cmsShiftsColor.SuspendLayout();
            cmsEditShifts.SuspendLayout();
            SuspendLayout();
            // 
            // tsActions
            // 
            tsActions.AllowItemReorder = true;
            resources.ApplyResources(tsActions, "tsActions");
            tsActions.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            tsActions.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { tsActionWeekBack, tsActionWeekForward, tsActionToday, toolStripSeparator1, tsActionsDivision, toolStripSeparator7, tsActionsFilter, tsActionsGridType, tsbtnCompare, toolStripSeparator4, cmdView, tsmiZoom, toolStripSeparator3, cmdPrint, tsbtnRefresh, toolStripSeparator6, tsddbClose, tsbtnMailing, tsbtnExport, tsbtnLayoutSettings, cbotsPeriodStatus });
            tsActions.Name = "tsActions";
            // 
            // tsActionWeekBack
            // 
            tsActionWeekBack.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(tsActionWeekBack, "tsActionWeekBack");
            tsActionWeekBack.Name = "tsActionWeekBack";
            tsActionWeekBack.Click += tsActionWeekBack_Click;
            // 
            // tsActionWeekForward
            // 
            tsActionWeekForward.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(tsActionWeekForward, "tsActionWeekForward");
            tsActionWeekForward.Name = "tsActionWeekForward";
            tsActionWeekForward.Click += tsActionWeekForward_Click;
            resources.ApplyResources(tsActionToday, "tsActionToday");
            tsActionToday.Name = "tsActionToday";
            tsActionToday.Click += tsActionToday_Click;
            // 
            // toolStripSeparator1
            // 
            toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(toolStripSeparator1, "toolStripSeparator1");
            // 
            // tsActionsDivision
            // 
            resources.ApplyResources(tsActionsDivision, "tsActionsDivision");
            tsActionsDivision.Name = "tsActionsDivision";
            tsActionsDivision.DropDownItemClicked += tsActionsDivision_DropDownItemClicked;
            // 
            // toolStripSeparator7
            // 
            toolStripSeparator7.Name = "toolStripSeparator7";
            resources.ApplyResources(toolStripSeparator7, "toolStripSeparator7");
            // 
            // tsActionsFilter
            // 
            tsActionsFilter.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { arbeitsbereicheToolStripMenuItem, bühnenToolStripMenuItem, tsmiShiftLeader, tsmiWorker, tsmiWorkerAndShiftLeader, chkShowNotVisibleAcitvities });
            resources.ApplyResources(tsActionsFilter, "tsActionsFilter");
            tsActionsFilter.Name = "tsActionsFilter";
            // 
            // arbeitsbereicheToolStripMenuItem
            // 
            arbeitsbereicheToolStripMenuItem.Name = "arbeitsbereicheToolStripMenuItem";
            resources.ApplyResources(arbeitsbereicheToolStripMenuItem, "arbeitsbereicheToolStripMenuItem");
            arbeitsbereicheToolStripMenuItem.Click += arbeitsbereicheToolStripMenuItem_Click;
            arbeitsbereicheToolStripMenuItem.MouseDown += arbeitsbereicheToolStripMenuItem_MouseDown;
            // 
            // bühnenToolStripMenuItem
            // 
            bühnenToolStripMenuItem.Name = "bühnenToolStripMenuItem";
            resources.ApplyResources(bühnenToolStripMenuItem, "bühnenToolStripMenuItem");
            bühnenToolStripMenuItem.Click += bühnenToolStripMenuItem_Click;
            bühnenToolStripMenuItem.MouseDown += arbeitsbereicheToolStripMenuItem_MouseDown;
            // 
            // tsmiShiftLeader
            // 
            tsmiShiftLeader.Name = "tsmiShiftLeader";
            resources.ApplyResources(tsmiShiftLeader, "tsmiShiftLeader");
            tsmiShiftLeader.Click += tsmiShiftLeader_Click;
            // 
            // tsmiWorker
            // 
            tsmiWorker.Checked = true;
            tsmiWorker.CheckState = System.Windows.Forms.CheckState.Checked;
            tsmiWorker.Name = "tsmiWorker";
            resources.ApplyResources(tsmiWorker, "tsmiWorker");
            tsmiWorker.Click += tsmiWorker_Click;
            // 
            // tsmiWorkerAndShiftLeader
            // 
            tsmiWorkerAndShiftLeader.Name = "tsmiWorkerAndShiftLeader";
            resources.ApplyResources(tsmiWorkerAndShiftLeader, "tsmiWorkerAndShiftLeader");
            tsmiWorkerAndShiftLeader.Click += tsmiWorkerAndShiftLeader_Click;
            // 
            // chkShowNotVisibleAcitvities
            // 
            chkShowNotVisibleAcitvities.CheckOnClick = true;
            chkShowNotVisibleAcitvities.Name = "chkShowNotVisibleAcitvities";
            resources.ApplyResources(chkShowNotVisibleAcitvities, "chkShowNotVisibleAcitvities");
            chkShowNotVisibleAcitvities.Click += chkShowNotVisibleAcitvities_Click;
            // 
            // tsActionsGridType
            // 
            resources.ApplyResources(tsActionsGridType, "tsActionsGridType");
            tsActionsGridType.Name = "tsActionsGridType";
            tsActionsGridType.DropDownItemClicked += tsActionsGridType_DropDownItemClicked;
            // 
            // tsbtnCompare
            // 
            tsbtnCompare.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(tsbtnCompare, "tsbtnCompare");
            tsbtnCompare.Name = "tsbtnCompare";
            tsbtnCompare.Click += tsbtnCompare_Click;
            // 
            // toolStripSeparator4
            // 
            toolStripSeparator4.Name = "toolStripSeparator4";
            resources.ApplyResources(toolStripSeparator4, "toolStripSeparator4");
            // 
            // cmdView
            // 
            cmdView.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            cmdView.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            tsmiSpielplan,
            tsmiDayNotes,
            tsmiBedarfsplan,
            tsActionsOptionsView,
            tsActionOptionsSumCols,
            tsActionOptionsAttendance,
            tsmiViewPeriodOption});
            resources.ApplyResources(cmdView, "cmdView");
            cmdView.Name = "cmdView";
            // 
            // tsmiSpielplan
            // 
            tsmiSpielplan.CheckOnClick = true;
            tsmiSpielplan.Name = "tsmiSpielplan";
            resources.ApplyResources(tsmiSpielplan, "tsmiSpielplan");
            tsmiSpielplan.CheckedChanged += tsmiSpielplan_CheckedChanged;
            // 
            // tsmiDayNotes
            // 
            tsmiDayNotes.CheckOnClick = true;
            tsmiDayNotes.Name = "tsmiDayNotes";
            resources.ApplyResources(tsmiDayNotes, "tsmiDayNotes");
            tsmiDayNotes.CheckedChanged += tsmiDayNotes_CheckedChanged;
            // 
            // tsmiBedarfsplan
            // 
            tsmiBedarfsplan.CheckOnClick = true;
            tsmiBedarfsplan.Name = "tsmiBedarfsplan";
            resources.ApplyResources(tsmiBedarfsplan, "tsmiBedarfsplan");
            tsmiBedarfsplan.CheckedChanged += tsmiBedarfsplan_CheckedChanged;
            // 
            // tsActionsOptionsView
            // 
            tsActionsOptionsView.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { tsActionsOptionsViewFirst, tsActionsOptionsViewSecond, tsActionsOptionsViewThird, tsActionsOptionsViewDaily, tsActionsOptionsViewQuali, tsActionsOptionsViewRem, tsActionOptionsViewDuties, toolStripSeparator8, tsHighlightWarnings });
            tsActionsOptionsView.Name = "tsActionsOptionsView";
            resources.ApplyResources(tsActionsOptionsView, "tsActionsOptionsView");
            // 
            // tsActionsOptionsViewFirst
            // 
            tsActionsOptionsViewFirst.CheckOnClick = true;
            tsActionsOptionsViewFirst.Name = "tsActionsOptionsViewFirst";
            resources.ApplyResources(tsActionsOptionsViewFirst, "tsActionsOptionsViewFirst");
            tsActionsOptionsViewFirst.CheckedChanged += tsActionsOptionsView_CheckedChanged;
            // 
            // tsActionsOptionsViewSecond
            // 
            tsActionsOptionsViewSecond.CheckOnClick = true;
            tsActionsOptionsViewSecond.Name = "tsActionsOptionsViewSecond";
            resources.ApplyResources(tsActionsOptionsViewSecond, "tsActionsOptionsViewSecond");
            tsActionsOptionsViewSecond.CheckedChanged += tsActionsOptionsView_CheckedChanged;
            // 
            // tsActionsOptionsViewThird
            // 
            tsActionsOptionsViewThird.CheckOnClick = true;
            tsActionsOptionsViewThird.Name = "tsActionsOptionsViewThird";
            resources.ApplyResources(tsActionsOptionsViewThird, "tsActionsOptionsViewThird");
            tsActionsOptionsViewThird.CheckedChanged += tsActionsOptionsView_CheckedChanged;
            // 
            // tsActionsOptionsViewDaily
            // 
            tsActionsOptionsViewDaily.CheckOnClick = true;
            tsActionsOptionsViewDaily.Name = "tsActionsOptionsViewDaily";
            resources.ApplyResources(tsActionsOptionsViewDaily, "tsActionsOptionsViewDaily");
            tsActionsOptionsViewDaily.CheckedChanged += tsActionsOptionsView_CheckedChanged;
            // 
            // tsActionsOptionsViewQuali
            // 
            tsActionsOptionsViewQuali.CheckOnClick = true;
            tsActionsOptionsViewQuali.Name = "tsActionsOptionsViewQuali";
            resources.ApplyResources(tsActionsOptionsViewQuali, "tsActionsOptionsViewQuali");
            tsActionsOptionsViewQuali.CheckedChanged += tsActionsOptionsView_CheckedChanged;
            // 
            // tsActionsOptionsViewRem
            // 
            tsActionsOptionsViewRem.CheckOnClick = true;
            tsActionsOptionsViewRem.Name = "tsActionsOptionsViewRem";
            resources.ApplyResources(tsActionsOptionsViewRem, "tsActionsOptionsViewRem");
            tsActionsOptionsViewRem.CheckedChanged += tsActionsOptionsView_CheckedChanged;
            // 
            // tsActionOptionsViewDuties
            // 
            tsActionOptionsViewDuties.CheckOnClick = true;
            tsActionOptionsViewDuties.Name = "tsActionOptionsViewDuties";
            resources.ApplyResources(tsActionOptionsViewDuties, "tsActionOptionsViewDuties");
            tsActionOptionsViewDuties.CheckedChanged += tsActionsOptionsView_CheckedChanged;
            // 
            // toolStripSeparator8
            // 
            toolStripSeparator8.Name = "toolStripSeparator8";
            resources.ApplyResources(toolStripSeparator8, "toolStripSeparator8");
            // 
            // tsHighlightWarnings
            // 
            tsHighlightWarnings.CheckOnClick = true;
            tsHighlightWarnings.Name = "tsHighlightWarnings";
            resources.ApplyResources(tsHighlightWarnings, "tsHighlightWarnings");
            tsHighlightWarnings.CheckedChanged += tsHighlightWarnings_CheckedChanged;
            // 
            // tsActionOptionsSumCols
            // 
            tsActionOptionsSumCols.Name = "tsActionOptionsSumCols";
            resources.ApplyResources(tsActionOptionsSumCols, "tsActionOptionsSumCols");
            tsActionOptionsSumCols.Click += tsActionOptionsSumCols_Click;
            // 
            // tsActionOptionsAttendance
            // 
            tsActionOptionsAttendance.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { tsActionOptionsAttendanceByFunction, tsActionOptionsAttendanceSums });
            tsActionOptionsAttendance.Name = "tsActionOptionsAttendance";
            resources.ApplyResources(tsActionOptionsAttendance, "tsActionOptionsAttendance");
            // 
            // tsActionOptionsAttendanceByFunction
            // 
            tsActionOptionsAttendanceByFunction.CheckOnClick = true;
            tsActionOptionsAttendanceByFunction.Name = "tsActionOptionsAttendanceByFunction";
            resources.ApplyResources(tsActionOptionsAttendanceByFunction, "tsActionOptionsAttendanceByFunction");
            tsActionOptionsAttendanceByFunction.Click += tsActionOptionsAttendanceByFunction_Click;
            // 
            // tsActionOptionsAttendanceSums
            // 
            tsActionOptionsAttendanceSums.CheckOnClick = true;
            tsActionOptionsAttendanceSums.Name = "tsActionOptionsAttendanceSums";
            resources.ApplyResources(tsActionOptionsAttendanceSums, "tsActionOptionsAttendanceSums");
            tsActionOptionsAttendanceSums.Click += tsActionOptionsAttendanceSums_Click;
            // 
            // tsmiViewPeriodOption
            // 
            tsmiViewPeriodOption.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { tsmiViewCustomPeriod });
            tsmiViewPeriodOption.Name = "tsmiViewPeriodOption";
            resources.ApplyResources(tsmiViewPeriodOption, "tsmiViewPeriodOption");
            // 
            // tsmiViewCustomPeriod
            // 
            tsmiViewCustomPeriod.Name = "tsmiViewCustomPeriod";
            resources.ApplyResources(tsmiViewCustomPeriod, "tsmiViewCustomPeriod");
            // 
            // tsmiZoom
            // 
            tsmiZoom.Items.AddRange(new object[] { resources.GetString("tsmiZoom.Items"), resources.GetString("tsmiZoom.Items1"), resources.GetString("tsmiZoom.Items2"), resources.GetString("tsmiZoom.Items3"), resources.GetString("tsmiZoom.Items4"), resources.GetString("tsmiZoom.Items5"), resources.GetString("tsmiZoom.Items6"), resources.GetString("tsmiZoom.Items7"), resources.GetString("tsmiZoom.Items8"), resources.GetString("tsmiZoom.Items9") });
            tsmiZoom.Name = "tsmiZoom";
            resources.ApplyResources(tsmiZoom, "tsmiZoom");
            tsmiZoom.SelectedIndexChanged += tsmiZoom_SelectedIndexChanged;
            tsmiZoom.KeyDown += tsmiZoom_KeyDown;
            tsmiZoom.Validating += tsmiZoom_Validating;
            // 
            // toolStripSeparator3
            // 
            toolStripSeparator3.Name = "toolStripSeparator3";
            resources.ApplyResources(toolStripSeparator3, "toolStripSeparator3");
            // 
            // cmdPrint
            // 
            cmdPrint.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            cmdPrint.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { cmdPrintRoster, cmdPrintDay, cmdPrintApplicationForOvertime, tsmiPrintChanges });
            resources.ApplyResources(cmdPrint, "cmdPrint");
            cmdPrint.Name = "cmdPrint";
            // 
            // cmdPrintRoster
            // 
            cmdPrintRoster.Name = "cmdPrintRoster";
            resources.ApplyResources(cmdPrintRoster, "cmdPrintRoster");
            cmdPrintRoster.Click += cmdPrintRoster_Click;
            // 
            // cmdPrintDay
            // 
            cmdPrintDay.Name = "cmdPrintDay";
            resources.ApplyResources(cmdPrintDay, "cmdPrintDay");
            cmdPrintDay.Click += cmdPrintDay_Click;
            // 
            // cmdPrintApplicationForOvertime
            // 
            cmdPrintApplicationForOvertime.Name = "cmdPrintApplicationForOvertime";
            resources.ApplyResources(cmdPrintApplicationForOvertime, "cmdPrintApplicationForOvertime");
            cmdPrintApplicationForOvertime.Click += cmdPrintApplicationForOvertime_Click;
            // 
            // tsmiPrintChanges
            // 
            tsmiPrintChanges.Name = "tsmiPrintChanges";
            resources.ApplyResources(tsmiPrintChanges, "tsmiPrintChanges");
            tsmiPrintChanges.Click += tsmiPrintChanges_Click;
            // 
            // tsbtnRefresh
            // 
            tsbtnRefresh.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(tsbtnRefresh, "tsbtnRefresh");
            tsbtnRefresh.Name = "tsbtnRefresh";
            tsbtnRefresh.Click += tsbtnRefresh_Click;
            // 
            // toolStripSeparator6
            // 
            toolStripSeparator6.Name = "toolStripSeparator6";
            resources.ApplyResources(toolStripSeparator6, "toolStripSeparator6");
            // 
            // tsddbClose
            // 
            tsddbClose.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            tsddbClose.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { tsmiWeekClosing, tsmiMonthClosing });
            resources.ApplyResources(tsddbClose, "tsddbClose");
            tsddbClose.Name = "tsddbClose";
            // 
            // tsmiWeekClosing
            // 
            tsmiWeekClosing.Name = "tsmiWeekClosing";
            resources.ApplyResources(tsmiWeekClosing, "tsmiWeekClosing");
            tsmiWeekClosing.Click += tsmiWeekClosing_Click;
            // 
            // tsmiMonthClosing
            // 
            tsmiMonthClosing.Name = "tsmiMonthClosing";
            resources.ApplyResources(tsmiMonthClosing, "tsmiMonthClosing");
            tsmiMonthClosing.Click += tsmiMonthClosing_Click;
            // 
            // tsbtnMailing
            // 
            tsbtnMailing.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(tsbtnMailing, "tsbtnMailing");
            tsbtnMailing.Name = "tsbtnMailing";
            tsbtnMailing.Click += tsbtnMailing_Click;
            // 
            // tsbtnExport
            // 
            tsbtnExport.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(tsbtnExport, "tsbtnExport");
            tsbtnExport.Name = "tsbtnExport";
            tsbtnExport.Click += tsbtnExport_Click;
            // 
            // tsbtnLayoutSettings
            // 
            tsbtnLayoutSettings.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(tsbtnLayoutSettings, "tsbtnLayoutSettings");
            tsbtnLayoutSettings.Name = "tsbtnLayoutSettings";
            tsbtnLayoutSettings.Click += tsbtnLayoutSettings_Click;
            // 
            // cbotsPeriodStatus
            // 
            cbotsPeriodStatus.Name = "cbotsPeriodStatus";
            resources.ApplyResources(cbotsPeriodStatus, "cbotsPeriodStatus");
            // 
            // scToolbar
            // 
            resources.ApplyResources(scToolbar, "scToolbar");
            scToolbar.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            scToolbar.Name = "scToolbar";
            // 
            // scToolbar.Panel1
            // 
            scToolbar.Panel1.Controls.Add(scGrids);
            // 
            // scToolbar.Panel2
            // 
            scToolbar.Panel2.Controls.Add(ebTimes);
            // 
            // scGrids
            // 
            scGrids.BackColor = System.Drawing.SystemColors.Control;
            scGrids.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(scGrids, "scGrids");
            scGrids.Name = "scGrids";
            // 
            // scGrids.Panel1
            // 
            scGrids.Panel1.Controls.Add(scHeaderArea);
            // 
            // scGrids.Panel2
            // 
            scGrids.Panel2.Controls.Add(scLowerGridsRoster);
            // 
            // scHeaderArea
            // 
            scHeaderArea.BackColor = System.Drawing.SystemColors.Control;
            scHeaderArea.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(scHeaderArea, "scHeaderArea");
            scHeaderArea.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            scHeaderArea.ForeColor = System.Drawing.SystemColors.ControlText;
            scHeaderArea.Name = "scHeaderArea";
            // 
            // scHeaderArea.Panel1
            // 
            scHeaderArea.Panel1.Controls.Add(kwMonthPicker1);
            scHeaderArea.Panel1.Controls.Add(rosterHeaderControl);
            // 
            // scHeaderArea.Panel2
            // 
            scHeaderArea.Panel2.Controls.Add(ctrlDailyNotesGrid1);
            // 
            // kwMonthPicker1
            // 
            kwMonthPicker1.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(kwMonthPicker1, "kwMonthPicker1");
            kwMonthPicker1.Name = "kwMonthPicker1";
            kwMonthPicker1.TimeUnit = Jalbeno.Framework.Forms.KWMonthPicker.eTimeUnit.Month;
            kwMonthPicker1.ValueChanged += kwMonthPicker1_ValueChanged;
            // 
            // rosterHeaderControl
            // 
            resources.ApplyResources(rosterHeaderControl, "rosterHeaderControl");
            rosterHeaderControl.Name = "rosterHeaderControl";
            rosterHeaderControl.ActivityChanged += rosterHeaderControl_ActivityChanged;
            rosterHeaderControl.ColorCopied += rosterHeaderControl_ColorCopied;
            // 
            // ctrlDailyNotesGrid1
            // 
            resources.ApplyResources(ctrlDailyNotesGrid1, "ctrlDailyNotesGrid1");
            ctrlDailyNotesGrid1.Name = "ctrlDailyNotesGrid1";
            // 
            // scLowerGridsRoster
            // 
            scLowerGridsRoster.BackColor = System.Drawing.SystemColors.Control;
            scLowerGridsRoster.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(scLowerGridsRoster, "scLowerGridsRoster");
            scLowerGridsRoster.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            scLowerGridsRoster.Name = "scLowerGridsRoster";
            // 
            // scLowerGridsRoster.Panel1
            // 
            scLowerGridsRoster.Panel1.Controls.Add(fgRoster);
            // 
            // scLowerGridsRoster.Panel2
            // 
            scLowerGridsRoster.Panel2.Controls.Add(fgTotals);
            // 
            // fgRoster
            // 
            fgRoster.AllowResizing = C1.Win.C1FlexGrid.AllowResizingEnum.None;
            fgRoster.AllowSorting = C1.Win.C1FlexGrid.AllowSortingEnum.None;
            fgRoster.BorderStyle = C1.Win.C1FlexGrid.Util.BaseControls.BorderStyleEnum.None;
            resources.ApplyResources(fgRoster, "fgRoster");
            fgRoster.ContextMenuStrip = cmRoster;
            fgRoster.DrawMode = C1.Win.C1FlexGrid.DrawModeEnum.OwnerDraw;
            fgRoster.FocusRect = C1.Win.C1FlexGrid.FocusRectEnum.Solid;
            fgRoster.HighLight = C1.Win.C1FlexGrid.HighLightEnum.Always;
            fgRoster.Name = "fgRoster";
            fgRoster.Rows.Count = 0;
            fgRoster.Rows.DefaultSize = 17;
            fgRoster.Rows.Fixed = 0;
            fgRoster.ScrollOptions = C1.Win.C1FlexGrid.ScrollFlags.DelayedScroll;
            fgRoster.AfterResizeColumn += fgRoster_AfterResizeColumn;
            fgRoster.MouseEnterCell += fgRoster_MouseEnterCell;
            fgRoster.MouseLeaveCell += fgRoster_MouseLeaveCell;
            fgRoster.AfterScroll += fgRoster_AfterScroll;
            fgRoster.BeforeRowColChange += fgRoster_BeforeRowColChange;
            fgRoster.RowColChange += fgRoster_RowColChange;
            fgRoster.SelChange += fgRoster_SelChange;
            fgRoster.BeforeEdit += fgRoster_BeforeEdit;
            fgRoster.AfterEdit += fgRoster_AfterEdit;
            fgRoster.Enter += fgRoster_Enter;
            fgRoster.KeyDown += fgRoster_KeyDown;
            fgRoster.Leave += fgRoster_Leave;
            fgRoster.MouseClick += fgRoster_MouseClick;
            fgRoster.MouseDoubleClick += fgRoster_MouseDoubleClick;
            fgRoster.MouseDown += fgRoster_MouseDown;
            // 
            // cmRoster
            // 
            cmRoster.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { cmApplyShift, tsmiInsertChangeNotes, toolStripSeparator5, cmRosterDetails, cmRosterBonus, cmCostUnitWorkingTime, cmRosterShifter, tsmiWorkinTimeModel, tsmiRecalculateWorkingTime, cmRosterSeparator, cmRosterCopy, cmdCopySection, cmRosterInsert, cmRosterDelete, cmRosterSeparator2, cmRosterColor, cmdForeColor, cmdMailShift, cmOpenContract, cmRosterPersoCalendar, cmRosterPersoDetails, cmRosterSeparator3, cmRosterApplyDuty, cmRosterRemoveDuty, cmRostDutyForArbeitsbereich });
            cmRoster.Name = "cmRoster";
            resources.ApplyResources(cmRoster, "cmRoster");
            cmRoster.Opening += cmRoster_Opening;
            // 
            // cmApplyShift
            // 
            cmApplyShift.Name = "cmApplyShift";
            resources.ApplyResources(cmApplyShift, "cmApplyShift");
            // 
            // tsmiInsertChangeNotes
            // 
            tsmiInsertChangeNotes.Name = "tsmiInsertChangeNotes";
            resources.ApplyResources(tsmiInsertChangeNotes, "tsmiInsertChangeNotes");
            // 
            // toolStripSeparator5
            // 
            toolStripSeparator5.Name = "toolStripSeparator5";
            resources.ApplyResources(toolStripSeparator5, "toolStripSeparator5");
            // 
            // cmRosterDetails
            // 
            cmRosterDetails.Name = "cmRosterDetails";
            resources.ApplyResources(cmRosterDetails, "cmRosterDetails");
            cmRosterDetails.Click += cmRosterDetails_Click;
            // 
            // cmRosterBonus
            // 
            cmRosterBonus.Name = "cmRosterBonus";
            resources.ApplyResources(cmRosterBonus, "cmRosterBonus");
            cmRosterBonus.Click += cmRosterBonus_Click;
            // 
            // cmCostUnitWorkingTime
            // 
            cmCostUnitWorkingTime.Name = "cmCostUnitWorkingTime";
            resources.ApplyResources(cmCostUnitWorkingTime, "cmCostUnitWorkingTime");
            cmCostUnitWorkingTime.Click += cmCostUnitWorkingTime_Click;
            // 
            // cmRosterShifter
            // 
            cmRosterShifter.Name = "cmRosterShifter";
            resources.ApplyResources(cmRosterShifter, "cmRosterShifter");
            cmRosterShifter.Click += cmRosterShifter_Click;
            // 
            // tsmiWorkinTimeModel
            // 
            tsmiWorkinTimeModel.Name = "tsmiWorkinTimeModel";
            resources.ApplyResources(tsmiWorkinTimeModel, "tsmiWorkinTimeModel");
            tsmiWorkinTimeModel.Click += tsmiWorkinTimeModel_Click;
            // 
            // tsmiRecalculateWorkingTime
            // 
            tsmiRecalculateWorkingTime.Name = "tsmiRecalculateWorkingTime";
            resources.ApplyResources(tsmiRecalculateWorkingTime, "tsmiRecalculateWorkingTime");
            tsmiRecalculateWorkingTime.Click += tsmiRecalculateWorkingTime_Click;
            // 
            // cmRosterSeparator
            // 
            cmRosterSeparator.Name = "cmRosterSeparator";
            resources.ApplyResources(cmRosterSeparator, "cmRosterSeparator");
            // 
            // cmRosterCopy
            // 
            resources.ApplyResources(cmRosterCopy, "cmRosterCopy");
            cmRosterCopy.Name = "cmRosterCopy";
            cmRosterCopy.Click += cmRosterCopy_Click;
            // 
            // cmdCopySection
            // 
            cmdCopySection.Name = "cmdCopySection";
            resources.ApplyResources(cmdCopySection, "cmdCopySection");
            cmdCopySection.Click += cmdCopySection_Click;
            // 
            // cmRosterInsert
            // 
            cmRosterInsert.Name = "cmRosterInsert";
            resources.ApplyResources(cmRosterInsert, "cmRosterInsert");
            cmRosterInsert.Click += cmRosterInsert_Click;
            // 
            // cmRosterDelete
            // 
            cmRosterDelete.Name = "cmRosterDelete";
            resources.ApplyResources(cmRosterDelete, "cmRosterDelete");
            cmRosterDelete.Click += cmRosterDelete_Click;
            // 
            // cmRosterSeparator2
            // 
            cmRosterSeparator2.Name = "cmRosterSeparator2";
            resources.ApplyResources(cmRosterSeparator2, "cmRosterSeparator2");
            // 
            // cmRosterColor
            // 
            cmRosterColor.Name = "cmRosterColor";
            resources.ApplyResources(cmRosterColor, "cmRosterColor");
            cmRosterColor.Click += cmRosterColor_Click;
            // 
            // cmdForeColor
            // 
            cmdForeColor.Name = "cmdForeColor";
            resources.ApplyResources(cmdForeColor, "cmdForeColor");
            cmdForeColor.Click += cmdForeColor_Click;
            // 
            // cmdMailShift
            // 
            cmdMailShift.Name = "cmdMailShift";
            resources.ApplyResources(cmdMailShift, "cmdMailShift");
            cmdMailShift.Click += cmdMailShift_Click;
            // 
            // cmOpenContract
            // 
            cmOpenContract.Name = "cmOpenContract";
            resources.ApplyResources(cmOpenContract, "cmOpenContract");
            cmOpenContract.Click += cmOpenContract_Click;
            // 
            // cmRosterPersoCalendar
            // 
            cmRosterPersoCalendar.Name = "cmRosterPersoCalendar";
            resources.ApplyResources(cmRosterPersoCalendar, "cmRosterPersoCalendar");
            cmRosterPersoCalendar.Click += cmRosterPersoCalendar_Click;
            // 
            // cmRosterPersoDetails
            // 
            cmRosterPersoDetails.Name = "cmRosterPersoDetails";
            resources.ApplyResources(cmRosterPersoDetails, "cmRosterPersoDetails");
            cmRosterPersoDetails.Click += cmRosterPersoDetails_Click;
            // 
            // cmRosterSeparator3
            // 
            cmRosterSeparator3.Name = "cmRosterSeparator3";
            resources.ApplyResources(cmRosterSeparator3, "cmRosterSeparator3");
            // 
            // cmRosterApplyDuty
            // 
            cmRosterApplyDuty.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { toolStripMenuItem4 });
            cmRosterApplyDuty.Name = "cmRosterApplyDuty";
            resources.ApplyResources(cmRosterApplyDuty, "cmRosterApplyDuty");
            cmRosterApplyDuty.DropDownOpening += cmRosterApplyDuty_DropDownOpening;
            // 
            // toolStripMenuItem4
            // 
            toolStripMenuItem4.Name = "toolStripMenuItem4";
            resources.ApplyResources(toolStripMenuItem4, "toolStripMenuItem4");
            // 
            // cmRosterRemoveDuty
            // 
            cmRosterRemoveDuty.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { toolStripMenuItem5 });
            cmRosterRemoveDuty.Name = "cmRosterRemoveDuty";
            resources.ApplyResources(cmRosterRemoveDuty, "cmRosterRemoveDuty");
            cmRosterRemoveDuty.DropDownOpening += cmRosterRemoveDuty_DropDownOpening;
            // 
            // toolStripMenuItem5
            // 
            toolStripMenuItem5.Name = "toolStripMenuItem5";
            resources.ApplyResources(toolStripMenuItem5, "toolStripMenuItem5");
            // 
            // cmRostDutyForArbeitsbereich
            // 
            cmRostDutyForArbeitsbereich.Name = "cmRostDutyForArbeitsbereich";
            resources.ApplyResources(cmRostDutyForArbeitsbereich, "cmRostDutyForArbeitsbereich");
            cmRostDutyForArbeitsbereich.DropDownOpening += cmRostDutyForArbeitsbereich_DropDownOpening;
            // 
            // fgTotals
            // 
            fgTotals.AllowResizing = C1.Win.C1FlexGrid.AllowResizingEnum.None;
            fgTotals.AllowSorting = C1.Win.C1FlexGrid.AllowSortingEnum.None;
            fgTotals.AutoGenerateColumns = false;
            fgTotals.BorderStyle = C1.Win.C1FlexGrid.Util.BaseControls.BorderStyleEnum.None;
            resources.ApplyResources(fgTotals, "fgTotals");
            fgTotals.DrawMode = C1.Win.C1FlexGrid.DrawModeEnum.OwnerDraw;
            fgTotals.FocusRect = C1.Win.C1FlexGrid.FocusRectEnum.Solid;
            fgTotals.HighLight = C1.Win.C1FlexGrid.HighLightEnum.Always;
            fgTotals.Name = "fgTotals";
            fgTotals.Rows.Count = 0;
            fgTotals.Rows.DefaultSize = 17;
            fgTotals.Rows.Fixed = 0;
            fgTotals.ScrollBars = ScrollBars.Vertical;
            fgTotals.ScrollOptions = C1.Win.C1FlexGrid.ScrollFlags.DelayedScroll;
            fgTotals.BeforeScroll += fgTotals_BeforeScroll;
            fgTotals.AfterScroll += fgTotals_AfterScroll;
            fgTotals.BeforeEdit += fgTotals_BeforeEdit;
            // 
            // ebTimes
            // 
            resources.ApplyResources(ebTimes, "ebTimes");
            ultraExplorerBarItem1.Key = "itmMauszeiger";
            ultraExplorerBarItem1.Settings.UseDefaultImage = Infragistics.Win.DefaultableBoolean.False;
            resources.ApplyResources(ultraExplorerBarItem1, "ultraExplorerBarItem1");
            ultraExplorerBarItem2.Key = "itmLöschen";
            resources.ApplyResources(ultraExplorerBarItem2, "ultraExplorerBarItem2");
            ultraExplorerBarItem3.Key = "itmVariableSchicht";
            resources.ApplyResources(ultraExplorerBarItem3, "ultraExplorerBarItem3");
            ultraExplorerBarItem4.Key = "itmAutoScheduleX";
            resources.ApplyResources(ultraExplorerBarItem4, "ultraExplorerBarItem4");
            ultraExplorerBarItem5.Key = "itmAutoScheduleY";
            resources.ApplyResources(ultraExplorerBarItem5, "ultraExplorerBarItem5");
            ultraExplorerBarItem6.Checked = true;
            ultraExplorerBarItem6.Key = "itemBackColor";
            resources.ApplyResources(ultraExplorerBarItem6, "ultraExplorerBarItem6");
            ultraExplorerBarGroup1.Items.AddRange(new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem[] { ultraExplorerBarItem1, ultraExplorerBarItem2, ultraExplorerBarItem3, ultraExplorerBarItem4, ultraExplorerBarItem5, ultraExplorerBarItem6 });
            ultraExplorerBarGroup1.Key = "grpFunktionen";
            resources.ApplyResources(ultraExplorerBarGroup1, "ultraExplorerBarGroup1");
            ultraExplorerBarGroup2.Key = "grpSchichten";
            resources.ApplyResources(ultraExplorerBarGroup2, "ultraExplorerBarGroup2");
            ebTimes.Groups.AddRange(new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarGroup[] { ultraExplorerBarGroup1, ultraExplorerBarGroup2 });
            ebTimes.GroupSettings.AllowDrag = Infragistics.Win.DefaultableBoolean.False;
            ebTimes.GroupSettings.AllowEdit = Infragistics.Win.DefaultableBoolean.False;
            ebTimes.GroupSettings.AllowItemDrop = Infragistics.Win.DefaultableBoolean.False;
            ebTimes.GroupSettings.AllowItemUncheck = Infragistics.Win.DefaultableBoolean.False;
            ebTimes.ItemSettings.AllowDragCopy = Infragistics.Win.UltraWinExplorerBar.ItemDragStyle.None;
            ebTimes.ItemSettings.AllowDragMove = Infragistics.Win.UltraWinExplorerBar.ItemDragStyle.WithinGroup;
            ebTimes.ItemSettings.AllowEdit = Infragistics.Win.DefaultableBoolean.False;
            ebTimes.ItemSettings.Height = 18;
            ebTimes.ItemSettings.ReserveImageSpace = Infragistics.Win.DefaultableBoolean.True;
            ebTimes.ItemSettings.UseDefaultImage = Infragistics.Win.DefaultableBoolean.False;
            ebTimes.Name = "ebTimes";
            ebTimes.NavigationAllowGroupReorder = false;
            ebTimes.ShowDefaultContextMenu = false;
            ebTimes.Style = Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarStyle.Toolbox;
            ebTimes.ViewStyle = Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarViewStyle.Office2007;
            ebTimes.MouseClick += ebTimes_MouseClick;
            // 
            // cmsShiftsColor
            // 
            cmsShiftsColor.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { tsmiBackgroundColor, tsmiForegroundColor });
            cmsShiftsColor.Name = "cmsColors";
            resources.ApplyResources(cmsShiftsColor, "cmsShiftsColor");
            // 
            // tsmiBackgroundColor
            // 
            tsmiBackgroundColor.Name = "tsmiBackgroundColor";
            resources.ApplyResources(tsmiBackgroundColor, "tsmiBackgroundColor");
            tsmiBackgroundColor.Click += tsmiBackgroundColor_Click;
            // 
            // tsmiForegroundColor
            // 
            tsmiForegroundColor.Name = "tsmiForegroundColor";
            resources.ApplyResources(tsmiForegroundColor, "tsmiForegroundColor");
            tsmiForegroundColor.Click += tsmiForegroundColor_Click;
            // 
            // imgLst
            // 
            imgLst.ImageStream = (System.Windows.Forms.ImageListStreamer)resources.GetObject("imgLst.ImageStream");
            imgLst.TransparentColor = System.Drawing.Color.Transparent;
            imgLst.Images.SetKeyName(0, "default");
            imgLst.Images.SetKeyName(1, "edit");
            imgLst.Images.SetKeyName(2, "delete");
            imgLst.Images.SetKeyName(3, "lock");
            imgLst.Images.SetKeyName(4, "copy");
            imgLst.Images.SetKeyName(5, "paste");
            imgLst.Images.SetKeyName(6, "delete");
            // 
            // tt
            // 
            tt.IsBalloon = true;
            tt.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Info;
            // 
            // cmsEditShifts
            // 
            cmsEditShifts.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { tsmiEditShifts });
            cmsEditShifts.Name = "cmsEditShifts";
            resources.ApplyResources(cmsEditShifts, "cmsEditShifts");
            // 
            // tsmiEditShifts
            // 
            tsmiEditShifts.Name = "tsmiEditShifts";
            resources.ApplyResources(tsmiEditShifts, "tsmiEditShifts");
            tsmiEditShifts.Click += tsmiEditShifts_Click;
            // 
            // frmPersoDienstplan
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(scToolbar);
            Controls.Add(tsActions);
            DoubleBuffered = true;
            Name = "frmPersoDienstplan";
            Load += frmPersoDienstplan_Load;
            HelpRequested += frmPersoDienstplan_HelpRequested;
            tsActions.ResumeLayout(false);
            tsActions.PerformLayout();
            scToolbar.Panel1.ResumeLayout(false);
            scToolbar.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)scToolbar).EndInit();
            scToolbar.ResumeLayout(false);
            scGrids.Panel1.ResumeLayout(false);
            scGrids.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)scGrids).EndInit();
            scGrids.ResumeLayout(false);
            scHeaderArea.Panel1.ResumeLayout(false);
            scHeaderArea.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)scHeaderArea).EndInit();
            scHeaderArea.ResumeLayout(false);
            scLowerGridsRoster.Panel1.ResumeLayout(false);
            scLowerGridsRoster.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)scLowerGridsRoster).EndInit();
            scLowerGridsRoster.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)fgRoster).EndInit();
            cmRoster.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)fgTotals).EndInit();
            ((System.ComponentModel.ISupportInitialize)ebTimes).EndInit();
            cmsShiftsColor.ResumeLayout(false);
            cmsEditShifts.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();
        }

        # endregion
    }
}
