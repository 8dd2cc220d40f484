using C1.Win.C1FlexGrid;
using PlexityHide.GTP;
using System.Collections.Generic;
using System.Drawing;
using Jalbeno.Core.Forms;
using Jalbeno.Framework.Forms;
using Jalbeno.Perso.EinsatzPlan;
using DayOfWeek = Infragistics.Win.UltraWinSchedule.DayOfWeek;
namespace Jalbeno.Perso.Forms.BedarfsPlan.DradaNix
{
    partial class frmDradaNix
    {
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Windows Form-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung. 
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmDradaNix));
            PlexityHide.GTP.CellLayout cellLayout1 = new PlexityHide.GTP.CellLayout();
            PlexityHide.GTP.LineOption lineOption1 = new PlexityHide.GTP.LineOption();
            PlexityHide.GTP.LineOption lineOption2 = new PlexityHide.GTP.LineOption();
            PlexityHide.GTP.LineOption lineOption3 = new PlexityHide.GTP.LineOption();
            PlexityHide.GTP.LineOption lineOption4 = new PlexityHide.GTP.LineOption();
            PlexityHide.GTP.GridColumn gridColumn1 = new PlexityHide.GTP.GridColumn();
            PlexityHide.GTP.TimeItemLayout timeItemLayout1 = new PlexityHide.GTP.TimeItemLayout();
            PlexityHide.GTP.TimeItemLayout timeItemLayout2 = new PlexityHide.GTP.TimeItemLayout();
            PlexityHide.GTP.TimeItemLayout timeItemLayout3 = new PlexityHide.GTP.TimeItemLayout();
            PlexityHide.GTP.TimeItemLayout timeItemLayout4 = new PlexityHide.GTP.TimeItemLayout();
            PlexityHide.GTP.TimeItemLayout timeItemLayout5 = new PlexityHide.GTP.TimeItemLayout();
            PlexityHide.GTP.TimeItemLayout timeItemLayout6 = new PlexityHide.GTP.TimeItemLayout();
            PlexityHide.GTP.TimeItemTextLayout timeItemTextLayout1 = new PlexityHide.GTP.TimeItemTextLayout();
            PlexityHide.GTP.TimeItemTextLayout timeItemTextLayout2 = new PlexityHide.GTP.TimeItemTextLayout();
            PlexityHide.GTP.CellLayout cellLayout2 = new PlexityHide.GTP.CellLayout();
            PlexityHide.GTP.LineOption lineOption5 = new PlexityHide.GTP.LineOption();
            PlexityHide.GTP.LineOption lineOption6 = new PlexityHide.GTP.LineOption();
            PlexityHide.GTP.LineOption lineOption7 = new PlexityHide.GTP.LineOption();
            PlexityHide.GTP.LineOption lineOption8 = new PlexityHide.GTP.LineOption();
            PlexityHide.GTP.GridColumn gridColumn2 = new PlexityHide.GTP.GridColumn();
            PlexityHide.GTP.GridColumn gridColumn3 = new PlexityHide.GTP.GridColumn();
            PlexityHide.GTP.GridColumn gridColumn4 = new PlexityHide.GTP.GridColumn();
            PlexityHide.GTP.GridColumn gridColumn5 = new PlexityHide.GTP.GridColumn();
            PlexityHide.GTP.TimeItemLayout timeItemLayout7 = new PlexityHide.GTP.TimeItemLayout();
            PlexityHide.GTP.TimeItemLayout timeItemLayout8 = new PlexityHide.GTP.TimeItemLayout();
            PlexityHide.GTP.TimeItemLayout timeItemLayout9 = new PlexityHide.GTP.TimeItemLayout();
            PlexityHide.GTP.TimeItemLayout timeItemLayout10 = new PlexityHide.GTP.TimeItemLayout();
            PlexityHide.GTP.TimeItemTextLayout timeItemTextLayout3 = new PlexityHide.GTP.TimeItemTextLayout();
            PlexityHide.GTP.TimeItemTextLayout timeItemTextLayout4 = new PlexityHide.GTP.TimeItemTextLayout();
            PlexityHide.GTP.TimeItemTextLayout timeItemTextLayout5 = new PlexityHide.GTP.TimeItemTextLayout();
            PlexityHide.GTP.CellLayout cellLayout3 = new PlexityHide.GTP.CellLayout();
            PlexityHide.GTP.LineOption lineOption9 = new PlexityHide.GTP.LineOption();
            PlexityHide.GTP.LineOption lineOption10 = new PlexityHide.GTP.LineOption();
            PlexityHide.GTP.LineOption lineOption11 = new PlexityHide.GTP.LineOption();
            PlexityHide.GTP.LineOption lineOption12 = new PlexityHide.GTP.LineOption();
            PlexityHide.GTP.GridColumn gridColumn6 = new PlexityHide.GTP.GridColumn();
            PlexityHide.GTP.TimeItemLayout timeItemLayout11 = new PlexityHide.GTP.TimeItemLayout();
            Infragistics.Win.Appearance appearance = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinSchedule.DayOfWeek dayOfWeek1 = new Infragistics.Win.UltraWinSchedule.DayOfWeek(System.DayOfWeek.Sunday);
            Infragistics.Win.UltraWinSchedule.DayOfWeek dayOfWeek2 = new Infragistics.Win.UltraWinSchedule.DayOfWeek(System.DayOfWeek.Monday);
            Infragistics.Win.UltraWinSchedule.DayOfWeek dayOfWeek3 = new Infragistics.Win.UltraWinSchedule.DayOfWeek(System.DayOfWeek.Tuesday);
            Infragistics.Win.UltraWinSchedule.DayOfWeek dayOfWeek4 = new Infragistics.Win.UltraWinSchedule.DayOfWeek(System.DayOfWeek.Wednesday);
            Infragistics.Win.UltraWinSchedule.DayOfWeek dayOfWeek5 = new Infragistics.Win.UltraWinSchedule.DayOfWeek(System.DayOfWeek.Thursday);
            Infragistics.Win.UltraWinSchedule.DayOfWeek dayOfWeek6 = new Infragistics.Win.UltraWinSchedule.DayOfWeek(System.DayOfWeek.Friday);
            Infragistics.Win.UltraWinSchedule.DayOfWeek dayOfWeek7 = new Infragistics.Win.UltraWinSchedule.DayOfWeek(System.DayOfWeek.Saturday);
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            this.scFull = new System.Windows.Forms.SplitContainer();
            this.scTop = new System.Windows.Forms.SplitContainer();
            this.ganttTop = new PlexityHide.GTP.Gantt(this.components);
            this.pnlScrlTop = new System.Windows.Forms.Panel();
            this.ganttMiddle = new PlexityHide.GTP.Gantt(this.components);
            this.pnlScrlMiddle = new System.Windows.Forms.Panel();
            this.scBottom = new System.Windows.Forms.SplitContainer();
            this.ganttBottom = new PlexityHide.GTP.Gantt(this.components);
            this.cmsBottomNodeItems = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.cmsiBottomAddDailyTask = new System.Windows.Forms.ToolStripMenuItem();
            this.cmsiBottomAddUnboundTask = new System.Windows.Forms.ToolStripMenuItem();
            this.pnlScrlBottom = new System.Windows.Forms.Panel();
            this.dcgNotes = new Jalbeno.Core.Forms.ctrlDataClassGrid();
            this.gbLeft = new Infragistics.Win.Misc.UltraExpandableGroupBox();
            this.gbpnlLeft = new Infragistics.Win.Misc.UltraExpandableGroupBoxPanel();
            this.pnlTop = new System.Windows.Forms.Panel();
            this.gbTaskTypes = new Infragistics.Win.Misc.UltraExpandableGroupBox();
            this.ultraExpandableGroupBoxPanel5 = new Infragistics.Win.Misc.UltraExpandableGroupBoxPanel();
            this.panel8 = new System.Windows.Forms.Panel();
            this.chkActivityBound = new System.Windows.Forms.CheckBox();
            this.chkUnboundTasks = new System.Windows.Forms.CheckBox();
            this.chkDailyTasks = new System.Windows.Forms.CheckBox();
            this.panel7 = new System.Windows.Forms.Panel();
            this.gbWorkShifts = new Infragistics.Win.Misc.UltraExpandableGroupBox();
            this.ultraExpandableGroupBoxPanel4 = new Infragistics.Win.Misc.UltraExpandableGroupBoxPanel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.chkShift1 = new System.Windows.Forms.CheckBox();
            this.chkShift3 = new System.Windows.Forms.CheckBox();
            this.chkShift2 = new System.Windows.Forms.CheckBox();
            this.panel6 = new System.Windows.Forms.Panel();
            this.gbDepartment = new Infragistics.Win.Misc.UltraExpandableGroupBox();
            this.ultraExpandableGroupBoxPanel3 = new Infragistics.Win.Misc.UltraExpandableGroupBoxPanel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.cboDepartment = new Jalbeno.Framework.Forms.MultiColumnComboBox();
            this.panel4 = new System.Windows.Forms.Panel();
            this.gbPeriod = new Infragistics.Win.Misc.UltraExpandableGroupBox();
            this.ultraExpandableGroupBoxPanel2 = new Infragistics.Win.Misc.UltraExpandableGroupBoxPanel();
            this.panel5 = new System.Windows.Forms.Panel();
            this.monthCalendar = new Infragistics.Win.UltraWinSchedule.UltraMonthViewMulti();
            this.calendarInfo = new Infragistics.Win.UltraWinSchedule.UltraCalendarInfo(this.components);
            this.calendarLook = new Infragistics.Win.UltraWinSchedule.UltraCalendarLook(this.components);
            this.cboSeason = new Jalbeno.Framework.Forms.MultiColumnComboBox();
            this.tsMenu = new System.Windows.Forms.ToolStrip();
            this.tsmiSave = new System.Windows.Forms.ToolStripButton();
            this.tsmiRefresh = new System.Windows.Forms.ToolStripButton();
            this.tsmiPrint = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbtnWorkGroups = new System.Windows.Forms.ToolStripButton();
            this.tsbtnStages = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbtnShowRoster = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbtnExportToFile = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbtnIntervalTasks = new System.Windows.Forms.ToolStripButton();
            this.cmsMiddle = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.cmsiMiddleDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.cmsiMiddleEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.cmsiMiddleSplit = new System.Windows.Forms.ToolStripMenuItem();
            this.cmssMiddle = new System.Windows.Forms.ToolStripSeparator();
            this.cmsiMiddleEditShift = new System.Windows.Forms.ToolStripMenuItem();
            this.cmsBottom = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.cmsiBottomDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.cmsiBottomEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.cmsiBottomAdd = new System.Windows.Forms.ToolStripMenuItem();
            this.cmsiBottomGenerateDailyTask = new System.Windows.Forms.ToolStripMenuItem();
            this.cmsiBottomDetails = new System.Windows.Forms.ToolStripMenuItem();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.toolTipTimer = new System.Windows.Forms.Timer(this.components);
            this.cmsTop = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.cmsiTopEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.tsCtrlTimeEditor = new Jalbeno.Perso.EinsatzPlan.tsCtrlTimeEditor();
            this.ultraExpandableGroupBoxPanel1 = new Infragistics.Win.Misc.UltraExpandableGroupBoxPanel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.ultraMonthViewMulti2 = new Infragistics.Win.UltraWinSchedule.UltraMonthViewMulti();
            this.multiColumnComboBox1 = new Jalbeno.Framework.Forms.MultiColumnComboBox();
            this.bsDisplaySettings = new System.Windows.Forms.BindingSource(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.scFull)).BeginInit();
            this.scFull.Panel1.SuspendLayout();
            this.scFull.Panel2.SuspendLayout();
            this.scFull.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.scTop)).BeginInit();
            this.scTop.Panel1.SuspendLayout();
            this.scTop.Panel2.SuspendLayout();
            this.scTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.scBottom)).BeginInit();
            this.scBottom.Panel1.SuspendLayout();
            this.scBottom.Panel2.SuspendLayout();
            this.scBottom.SuspendLayout();
            this.cmsBottomNodeItems.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dcgNotes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbLeft)).BeginInit();
            this.gbLeft.SuspendLayout();
            this.gbpnlLeft.SuspendLayout();
            this.pnlTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gbTaskTypes)).BeginInit();
            this.gbTaskTypes.SuspendLayout();
            this.ultraExpandableGroupBoxPanel5.SuspendLayout();
            this.panel8.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gbWorkShifts)).BeginInit();
            this.gbWorkShifts.SuspendLayout();
            this.ultraExpandableGroupBoxPanel4.SuspendLayout();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gbDepartment)).BeginInit();
            this.gbDepartment.SuspendLayout();
            this.ultraExpandableGroupBoxPanel3.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gbPeriod)).BeginInit();
            this.gbPeriod.SuspendLayout();
            this.ultraExpandableGroupBoxPanel2.SuspendLayout();
            this.panel5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.monthCalendar)).BeginInit();
            this.tsMenu.SuspendLayout();
            this.cmsMiddle.SuspendLayout();
            this.cmsBottom.SuspendLayout();
            this.cmsTop.SuspendLayout();
            this.ultraExpandableGroupBoxPanel1.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraMonthViewMulti2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsDisplaySettings)).BeginInit();
            this.SuspendLayout();
            // 
            // scFull
            // 
            resources.ApplyResources(this.scFull, "scFull");
            this.scFull.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.scFull.Name = "scFull";
            // 
            // scFull.Panel1
            // 
            this.scFull.Panel1.Controls.Add(this.scTop);
            // 
            // scFull.Panel2
            // 
            this.scFull.Panel2.BackColor = System.Drawing.SystemColors.WindowFrame;
            this.scFull.Panel2.Controls.Add(this.scBottom);
            resources.ApplyResources(this.scFull.Panel2, "scFull.Panel2");
            // 
            // scTop
            // 
            resources.ApplyResources(this.scTop, "scTop");
            this.scTop.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.scTop.Name = "scTop";
            // 
            // scTop.Panel1
            // 
            this.scTop.Panel1.BackColor = System.Drawing.SystemColors.WindowFrame;
            this.scTop.Panel1.Controls.Add(this.ganttTop);
            this.scTop.Panel1.Controls.Add(this.pnlScrlTop);
            resources.ApplyResources(this.scTop.Panel1, "scTop.Panel1");
            // 
            // scTop.Panel2
            // 
            this.scTop.Panel2.BackColor = System.Drawing.SystemColors.WindowFrame;
            this.scTop.Panel2.Controls.Add(this.ganttMiddle);
            this.scTop.Panel2.Controls.Add(this.pnlScrlMiddle);
            resources.ApplyResources(this.scTop.Panel2, "scTop.Panel2");
            // 
            // ganttTop
            // 
            this.ganttTop.AutoScrollGridEnable = true;
            this.ganttTop.AutoScrollTimeEnable = true;
            this.ganttTop.BackColor = System.Drawing.SystemColors.Control;
            this.ganttTop.CollisionDetectionSyncron = true;
            this.ganttTop.ContextMenuStripTimeItemArea = null;
            this.ganttTop.DateScalerHeight = 5;
            this.ganttTop.DateScalerProperties.ContextMenuStrip = null;
            this.ganttTop.DateScalerProperties.FishEyeColor = System.Drawing.Color.AliceBlue;
            this.ganttTop.DateScalerProperties.FishEyeenabled = false;
            this.ganttTop.DateScalerProperties.FishEyeMagnification = PlexityHide.GTP.FishEyeMagnification.X1;
            this.ganttTop.DateScalerProperties.LowerBound = new System.DateTime(2009, 1, 1, 0, 0, 0, 0);
            this.ganttTop.DateScalerProperties.MarkerTextColor = System.Drawing.Color.Black;
            this.ganttTop.DateScalerProperties.ResizeType = PlexityHide.GTP.ResizingType.Auto;
            this.ganttTop.DateScalerProperties.ScaleMarkerColor = System.Drawing.Color.Black;
            this.ganttTop.DateScalerProperties.ShowWeekNumbers = false;
            this.ganttTop.DateScalerProperties.SpanTextColor = System.Drawing.Color.Transparent;
            this.ganttTop.DateScalerProperties.StartOfWeek = System.DayOfWeek.Monday;
            this.ganttTop.DateScalerProperties.StartTime = new System.DateTime(2009, 1, 1, 0, 0, 0, 0);
            this.ganttTop.DateScalerProperties.StopTime = new System.DateTime(2009, 12, 31, 0, 0, 0, 0);
            this.ganttTop.DateScalerProperties.UpperBound = new System.DateTime(2009, 12, 31, 0, 0, 0, 0);
            this.ganttTop.DateScalerProperties.UseDayNumbersNotWeeks = true;
            resources.ApplyResources(this.ganttTop, "ganttTop");
            this.ganttTop.DrawPyjamas = false;
            this.ganttTop.FocusedTimeItem = null;
            this.ganttTop.GridProperties.AutoCreateColumnsFromDataset = false;
            this.ganttTop.GridProperties.BackColor = System.Drawing.SystemColors.Control;
            this.ganttTop.GridProperties.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.ganttTop.GridProperties.BottomColor = System.Drawing.Color.White;
            cellLayout1.BackgroundColor = System.Drawing.Color.White;
            cellLayout1.BackgroundUse = false;
            cellLayout1.DeSelectedColor = System.Drawing.SystemColors.Highlight;
            cellLayout1.EndEllipsis = false;
            cellLayout1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            cellLayout1.FontColor = System.Drawing.SystemColors.ControlText;
            cellLayout1.FontColorSelected = System.Drawing.SystemColors.HighlightText;
            cellLayout1.HeaderBackgroundColor = System.Drawing.SystemColors.ControlDark;
            cellLayout1.HeaderBackgroundGradiantColor = System.Drawing.SystemColors.ControlLight;
            cellLayout1.HorzAlign = System.Drawing.StringAlignment.Near;
            cellLayout1.ImageIndex_Select = -1;
            cellLayout1.ImageIndex_UnSelect = -1;
            lineOption1.Color = System.Drawing.Color.LightGray;
            lineOption1.Use = true;
            lineOption1.Width = 1;
            cellLayout1.LineBottom = lineOption1;
            lineOption2.Color = System.Drawing.Color.LightGray;
            lineOption2.Use = false;
            lineOption2.Width = 1;
            cellLayout1.LineLeft = lineOption2;
            lineOption3.Color = System.Drawing.Color.LightGray;
            lineOption3.Use = true;
            lineOption3.Width = 1;
            cellLayout1.LineRight = lineOption3;
            lineOption4.Color = System.Drawing.Color.LightGray;
            lineOption4.Use = false;
            lineOption4.Width = 1;
            cellLayout1.LineTop = lineOption4;
            cellLayout1.MinHeight = 19;
            cellLayout1.Name = "Default";
            cellLayout1.Padding = new System.Drawing.Rectangle(0, 0, 0, 0);
            cellLayout1.SelectedColor = System.Drawing.SystemColors.Highlight;
            cellLayout1.Spacing = new System.Drawing.Rectangle(0, 0, 0, 0);
            cellLayout1.VertAlign = System.Drawing.StringAlignment.Near;
            this.ganttTop.GridProperties.CellLayouts.Add(cellLayout1);
            gridColumn1.AllowMove = false;
            gridColumn1.AllowResize = false;
            gridColumn1.ColumnDerivedFromDS = false;
            gridColumn1.CurrentSortState = PlexityHide.GTP.GridColumn.SortState.None_Undefined;
            gridColumn1.DataSourceColumn = "Titel";
            gridColumn1.DataSourceColumnType = null;
            gridColumn1.Hide = false;
            gridColumn1.LayoutName = "Default";
            gridColumn1.ReadOnly = true;
            gridColumn1.SortEnable = true;
            gridColumn1.Title = "New Column";
            gridColumn1.Tree = false;
            gridColumn1.Type = PlexityHide.GTP.CellType.Text_Default_Editable;
            gridColumn1.Width = 115;
            gridColumn1.WrapHeaderText = false;
            this.ganttTop.GridProperties.Columns.Add(gridColumn1);
            this.ganttTop.GridProperties.ContextMenuStrip = null;
            this.ganttTop.GridProperties.DrawPyjamas = false;
            this.ganttTop.GridProperties.HasHeader = false;
            this.ganttTop.GridProperties.ImageList = null;
            this.ganttTop.GridProperties.PyjamasColor = System.Drawing.SystemColors.ControlLight;
            this.ganttTop.GridProperties.PyjamasGradientColor = System.Drawing.SystemColors.ControlLightLight;
            this.ganttTop.GridProperties.RootNodes_DataMember = null;
            this.ganttTop.GridProperties.RootNodes_DataSource = null;
            this.ganttTop.GridWidth = 320;
            this.ganttTop.ImageList = null;
            this.ganttTop.Name = "ganttTop";
            this.ganttTop.PyjamasColor = System.Drawing.Color.AliceBlue;
            this.ganttTop.PyjamasGradientColor = System.Drawing.Color.AliceBlue;
            this.ganttTop.ScheduleMode = false;
            timeItemLayout1.AllowChangeRow = false;
            timeItemLayout1.AllowLinkReAssignStart = false;
            timeItemLayout1.AllowLinkReAssignTarget = false;
            timeItemLayout1.AllowLinkSelectionStart = false;
            timeItemLayout1.AllowLinkSelectionTarget = false;
            timeItemLayout1.AllowMove = false;
            timeItemLayout1.AllowResizeEast = false;
            timeItemLayout1.AllowResizeWest = false;
            timeItemLayout1.BlockedTimeCalculatedStop = false;
            timeItemLayout1.BlockedTimeCalendar = null;
            timeItemLayout1.BlockedTimeShow = true;
            timeItemLayout1.BottomInset = 0;
            timeItemLayout1.BrushKind = PlexityHide.GTP.BrushKind.Solid;
            timeItemLayout1.Color = System.Drawing.Color.LimeGreen;
            timeItemLayout1.ConflictAreaColor = System.Drawing.Color.Red;
            timeItemLayout1.ConflictAreaDrawStyle = PlexityHide.GTP.ConflictAreaDrawStyle.Hatch;
            timeItemLayout1.ConflictAreaHatchStyle = System.Drawing.Drawing2D.HatchStyle.LightDownwardDiagonal;
            timeItemLayout1.DrawDetailsEvenForVerySmallTimeItems = true;
            timeItemLayout1.ExtraAddOnDraw = false;
            timeItemLayout1.FixedSize = 16;
            timeItemLayout1.FixedSizeUse = false;
            timeItemLayout1.FrameColor = System.Drawing.Color.Black;
            timeItemLayout1.GradientColor = System.Drawing.Color.White;
            timeItemLayout1.HatchStyle = System.Drawing.Drawing2D.HatchStyle.Horizontal;
            timeItemLayout1.ImageIndex = 0;
            timeItemLayout1.Name = "Rehearsal";
            timeItemLayout1.SelectHandles = System.Drawing.Color.Empty;
            timeItemLayout1.Shadow = false;
            timeItemLayout1.ShadowColor = System.Drawing.Color.Gray;
            timeItemLayout1.ShadowFrameColor = System.Drawing.Color.Black;
            timeItemLayout1.SnapStartTime = System.TimeSpan.Parse("00:00:00");
            timeItemLayout1.SnapStopTime = System.TimeSpan.Parse("00:00:00");
            timeItemLayout1.TimeItemStyle = PlexityHide.GTP.TimeItemStyle.Default;
            timeItemLayout1.TopInset = 0;
            timeItemLayout2.AllowChangeRow = false;
            timeItemLayout2.AllowLinkReAssignStart = false;
            timeItemLayout2.AllowLinkReAssignTarget = false;
            timeItemLayout2.AllowLinkSelectionStart = false;
            timeItemLayout2.AllowLinkSelectionTarget = false;
            timeItemLayout2.AllowMove = false;
            timeItemLayout2.AllowResizeEast = false;
            timeItemLayout2.AllowResizeWest = false;
            timeItemLayout2.BlockedTimeCalculatedStop = false;
            timeItemLayout2.BlockedTimeCalendar = null;
            timeItemLayout2.BlockedTimeShow = true;
            timeItemLayout2.BottomInset = 0;
            timeItemLayout2.BrushKind = PlexityHide.GTP.BrushKind.Solid;
            timeItemLayout2.Color = System.Drawing.Color.RoyalBlue;
            timeItemLayout2.ConflictAreaColor = System.Drawing.Color.Red;
            timeItemLayout2.ConflictAreaDrawStyle = PlexityHide.GTP.ConflictAreaDrawStyle.Hatch;
            timeItemLayout2.ConflictAreaHatchStyle = System.Drawing.Drawing2D.HatchStyle.LightDownwardDiagonal;
            timeItemLayout2.DrawDetailsEvenForVerySmallTimeItems = true;
            timeItemLayout2.ExtraAddOnDraw = false;
            timeItemLayout2.FixedSize = 16;
            timeItemLayout2.FixedSizeUse = false;
            timeItemLayout2.FrameColor = System.Drawing.Color.Black;
            timeItemLayout2.GradientColor = System.Drawing.Color.White;
            timeItemLayout2.HatchStyle = System.Drawing.Drawing2D.HatchStyle.Horizontal;
            timeItemLayout2.ImageIndex = 0;
            timeItemLayout2.Name = "Performance";
            timeItemLayout2.SelectHandles = System.Drawing.Color.Empty;
            timeItemLayout2.Shadow = false;
            timeItemLayout2.ShadowColor = System.Drawing.Color.Gray;
            timeItemLayout2.ShadowFrameColor = System.Drawing.Color.Black;
            timeItemLayout2.SnapStartTime = System.TimeSpan.Parse("00:00:00");
            timeItemLayout2.SnapStopTime = System.TimeSpan.Parse("00:00:00");
            timeItemLayout2.TimeItemStyle = PlexityHide.GTP.TimeItemStyle.Default;
            timeItemLayout2.TopInset = 0;
            timeItemLayout3.AllowChangeRow = false;
            timeItemLayout3.AllowLinkReAssignStart = false;
            timeItemLayout3.AllowLinkReAssignTarget = false;
            timeItemLayout3.AllowLinkSelectionStart = false;
            timeItemLayout3.AllowLinkSelectionTarget = false;
            timeItemLayout3.AllowMove = false;
            timeItemLayout3.AllowResizeEast = false;
            timeItemLayout3.AllowResizeWest = false;
            timeItemLayout3.BlockedTimeCalculatedStop = false;
            timeItemLayout3.BlockedTimeCalendar = null;
            timeItemLayout3.BlockedTimeShow = true;
            timeItemLayout3.BottomInset = 0;
            timeItemLayout3.BrushKind = PlexityHide.GTP.BrushKind.Solid;
            timeItemLayout3.Color = System.Drawing.Color.Red;
            timeItemLayout3.ConflictAreaColor = System.Drawing.Color.Gray;
            timeItemLayout3.ConflictAreaDrawStyle = PlexityHide.GTP.ConflictAreaDrawStyle.Hatch;
            timeItemLayout3.ConflictAreaHatchStyle = System.Drawing.Drawing2D.HatchStyle.LightDownwardDiagonal;
            timeItemLayout3.DrawDetailsEvenForVerySmallTimeItems = true;
            timeItemLayout3.ExtraAddOnDraw = false;
            timeItemLayout3.FixedSize = 16;
            timeItemLayout3.FixedSizeUse = false;
            timeItemLayout3.FrameColor = System.Drawing.Color.Black;
            timeItemLayout3.GradientColor = System.Drawing.Color.White;
            timeItemLayout3.HatchStyle = System.Drawing.Drawing2D.HatchStyle.Horizontal;
            timeItemLayout3.ImageIndex = 0;
            timeItemLayout3.Name = "Premiere";
            timeItemLayout3.SelectHandles = System.Drawing.Color.Empty;
            timeItemLayout3.Shadow = false;
            timeItemLayout3.ShadowColor = System.Drawing.Color.Gray;
            timeItemLayout3.ShadowFrameColor = System.Drawing.Color.Black;
            timeItemLayout3.SnapStartTime = System.TimeSpan.Parse("00:00:00");
            timeItemLayout3.SnapStopTime = System.TimeSpan.Parse("00:00:00");
            timeItemLayout3.TimeItemStyle = PlexityHide.GTP.TimeItemStyle.Default;
            timeItemLayout3.TopInset = 0;
            timeItemLayout4.AllowChangeRow = false;
            timeItemLayout4.AllowLinkReAssignStart = false;
            timeItemLayout4.AllowLinkReAssignTarget = false;
            timeItemLayout4.AllowLinkSelectionStart = false;
            timeItemLayout4.AllowLinkSelectionTarget = false;
            timeItemLayout4.AllowMove = false;
            timeItemLayout4.AllowResizeEast = false;
            timeItemLayout4.AllowResizeWest = false;
            timeItemLayout4.BlockedTimeCalculatedStop = false;
            timeItemLayout4.BlockedTimeCalendar = null;
            timeItemLayout4.BlockedTimeShow = true;
            timeItemLayout4.BottomInset = 0;
            timeItemLayout4.BrushKind = PlexityHide.GTP.BrushKind.Solid;
            timeItemLayout4.Color = System.Drawing.Color.SkyBlue;
            timeItemLayout4.ConflictAreaColor = System.Drawing.Color.Transparent;
            timeItemLayout4.ConflictAreaDrawStyle = PlexityHide.GTP.ConflictAreaDrawStyle.Rectangle;
            timeItemLayout4.ConflictAreaHatchStyle = System.Drawing.Drawing2D.HatchStyle.Horizontal;
            timeItemLayout4.DrawDetailsEvenForVerySmallTimeItems = true;
            timeItemLayout4.ExtraAddOnDraw = false;
            timeItemLayout4.FixedSize = 16;
            timeItemLayout4.FixedSizeUse = false;
            timeItemLayout4.FrameColor = System.Drawing.Color.Black;
            timeItemLayout4.GradientColor = System.Drawing.Color.White;
            timeItemLayout4.HatchStyle = System.Drawing.Drawing2D.HatchStyle.Horizontal;
            timeItemLayout4.ImageIndex = 0;
            timeItemLayout4.Name = "Back";
            timeItemLayout4.SelectHandles = System.Drawing.Color.Empty;
            timeItemLayout4.Shadow = false;
            timeItemLayout4.ShadowColor = System.Drawing.Color.Gray;
            timeItemLayout4.ShadowFrameColor = System.Drawing.Color.Black;
            timeItemLayout4.SnapStartTime = System.TimeSpan.Parse("00:00:00");
            timeItemLayout4.SnapStopTime = System.TimeSpan.Parse("00:00:00");
            timeItemLayout4.TimeItemStyle = PlexityHide.GTP.TimeItemStyle.Default;
            timeItemLayout4.TopInset = 0;
            timeItemLayout5.AllowChangeRow = false;
            timeItemLayout5.AllowLinkReAssignStart = false;
            timeItemLayout5.AllowLinkReAssignTarget = false;
            timeItemLayout5.AllowLinkSelectionStart = false;
            timeItemLayout5.AllowLinkSelectionTarget = false;
            timeItemLayout5.AllowMove = false;
            timeItemLayout5.AllowResizeEast = false;
            timeItemLayout5.AllowResizeWest = false;
            timeItemLayout5.BlockedTimeCalculatedStop = false;
            timeItemLayout5.BlockedTimeCalendar = null;
            timeItemLayout5.BlockedTimeShow = true;
            timeItemLayout5.BottomInset = 0;
            timeItemLayout5.BrushKind = PlexityHide.GTP.BrushKind.Solid;
            timeItemLayout5.Color = System.Drawing.Color.Red;
            timeItemLayout5.ConflictAreaColor = System.Drawing.Color.Red;
            timeItemLayout5.ConflictAreaDrawStyle = PlexityHide.GTP.ConflictAreaDrawStyle.Hatch;
            timeItemLayout5.ConflictAreaHatchStyle = System.Drawing.Drawing2D.HatchStyle.LightDownwardDiagonal;
            timeItemLayout5.DrawDetailsEvenForVerySmallTimeItems = true;
            timeItemLayout5.ExtraAddOnDraw = false;
            timeItemLayout5.FixedSize = 16;
            timeItemLayout5.FixedSizeUse = false;
            timeItemLayout5.FrameColor = System.Drawing.Color.Black;
            timeItemLayout5.GradientColor = System.Drawing.Color.White;
            timeItemLayout5.HatchStyle = System.Drawing.Drawing2D.HatchStyle.Horizontal;
            timeItemLayout5.ImageIndex = 0;
            timeItemLayout5.Name = "Bauprobe";
            timeItemLayout5.SelectHandles = System.Drawing.Color.Empty;
            timeItemLayout5.Shadow = false;
            timeItemLayout5.ShadowColor = System.Drawing.Color.Gray;
            timeItemLayout5.ShadowFrameColor = System.Drawing.Color.Black;
            timeItemLayout5.SnapStartTime = System.TimeSpan.Parse("00:00:00");
            timeItemLayout5.SnapStopTime = System.TimeSpan.Parse("00:00:00");
            timeItemLayout5.TimeItemStyle = PlexityHide.GTP.TimeItemStyle.Star5;
            timeItemLayout5.TopInset = 0;
            timeItemLayout6.AllowChangeRow = false;
            timeItemLayout6.AllowLinkReAssignStart = false;
            timeItemLayout6.AllowLinkReAssignTarget = false;
            timeItemLayout6.AllowLinkSelectionStart = false;
            timeItemLayout6.AllowLinkSelectionTarget = false;
            timeItemLayout6.AllowMove = false;
            timeItemLayout6.AllowResizeEast = false;
            timeItemLayout6.AllowResizeWest = false;
            timeItemLayout6.BlockedTimeCalculatedStop = false;
            timeItemLayout6.BlockedTimeCalendar = null;
            timeItemLayout6.BlockedTimeShow = true;
            timeItemLayout6.BottomInset = 0;
            timeItemLayout6.BrushKind = PlexityHide.GTP.BrushKind.Solid;
            timeItemLayout6.Color = System.Drawing.Color.SpringGreen;
            timeItemLayout6.ConflictAreaColor = System.Drawing.Color.Red;
            timeItemLayout6.ConflictAreaDrawStyle = PlexityHide.GTP.ConflictAreaDrawStyle.Hatch;
            timeItemLayout6.ConflictAreaHatchStyle = System.Drawing.Drawing2D.HatchStyle.LightDownwardDiagonal;
            timeItemLayout6.DrawDetailsEvenForVerySmallTimeItems = true;
            timeItemLayout6.ExtraAddOnDraw = false;
            timeItemLayout6.FixedSize = 16;
            timeItemLayout6.FixedSizeUse = false;
            timeItemLayout6.FrameColor = System.Drawing.Color.Black;
            timeItemLayout6.GradientColor = System.Drawing.Color.White;
            timeItemLayout6.HatchStyle = System.Drawing.Drawing2D.HatchStyle.Horizontal;
            timeItemLayout6.ImageIndex = 0;
            timeItemLayout6.Name = "TE";
            timeItemLayout6.SelectHandles = System.Drawing.Color.Empty;
            timeItemLayout6.Shadow = false;
            timeItemLayout6.ShadowColor = System.Drawing.Color.Gray;
            timeItemLayout6.ShadowFrameColor = System.Drawing.Color.Black;
            timeItemLayout6.SnapStartTime = System.TimeSpan.Parse("00:00:00");
            timeItemLayout6.SnapStopTime = System.TimeSpan.Parse("00:00:00");
            timeItemLayout6.TimeItemStyle = PlexityHide.GTP.TimeItemStyle.Default;
            timeItemLayout6.TopInset = 0;
            this.ganttTop.TimeItemLayouts.Add(timeItemLayout1);
            this.ganttTop.TimeItemLayouts.Add(timeItemLayout2);
            this.ganttTop.TimeItemLayouts.Add(timeItemLayout3);
            this.ganttTop.TimeItemLayouts.Add(timeItemLayout4);
            this.ganttTop.TimeItemLayouts.Add(timeItemLayout5);
            this.ganttTop.TimeItemLayouts.Add(timeItemLayout6);
            timeItemTextLayout1.Color = System.Drawing.Color.Black;
            timeItemTextLayout1.EndEllipsis = false;
            timeItemTextLayout1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            timeItemTextLayout1.HorzAlign = System.Drawing.StringAlignment.Near;
            timeItemTextLayout1.ImageIndex = 0;
            timeItemTextLayout1.Name = "UpperLeftStage";
            timeItemTextLayout1.NoWrap = false;
            timeItemTextLayout1.OutsideText = false;
            timeItemTextLayout1.Padding = new System.Drawing.Rectangle(0, 0, 0, 0);
            timeItemTextLayout1.SkipDrawIfNoFit = false;
            timeItemTextLayout1.VertAlign = System.Drawing.StringAlignment.Near;
            timeItemTextLayout2.Color = System.Drawing.Color.Black;
            timeItemTextLayout2.EndEllipsis = false;
            timeItemTextLayout2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            timeItemTextLayout2.HorzAlign = System.Drawing.StringAlignment.Far;
            timeItemTextLayout2.ImageIndex = 0;
            timeItemTextLayout2.Name = "UpperRight";
            timeItemTextLayout2.NoWrap = false;
            timeItemTextLayout2.OutsideText = false;
            timeItemTextLayout2.Padding = new System.Drawing.Rectangle(0, 0, 0, 0);
            timeItemTextLayout2.SkipDrawIfNoFit = false;
            timeItemTextLayout2.VertAlign = System.Drawing.StringAlignment.Near;
            this.ganttTop.TimeItemTextLayouts.Add(timeItemTextLayout1);
            this.ganttTop.TimeItemTextLayouts.Add(timeItemTextLayout2);
            this.ganttTop.TimeMoveMarkerDate = false;
            this.ganttTop.TimeMoveMarkerRow = false;
            this.ganttTop.TodayLine = false;
            this.ganttTop.TodayLineColor = System.Drawing.Color.Red;
            this.ganttTop.TurnOffAllCollisionDetect = false;
            this.ganttTop.VerticalDayStripes = false;
            this.ganttTop.VerticalDayStripes_Days = new bool[] {
        true,
        false,
        false,
        false,
        false,
        false,
        true};
            this.ganttTop.VerticalDayStripesColor = System.Drawing.Color.LightGray;
            this.ganttTop.VerticalDayStripesHighestResolution = PlexityHide.GTP.NonLinearTime.TimeResolution.Day;
            this.ganttTop.VerticalDayStripesLowestResolution = PlexityHide.GTP.NonLinearTime.TimeResolution.Day;
            this.ganttTop.VerticalLines = true;
            this.ganttTop.VerticalLinesColor = System.Drawing.Color.Black;
            this.ganttTop.OnTimeItem_Hoover += new PlexityHide.GTP.TimeItemEvent(this.ganttTop_OnTimeItem_Hoover);
            this.ganttTop.OnEachListItemWhenDataBound_GridNode += new PlexityHide.GTP.EachListItemWhenDataBoundHandler(this.ganttTop_OnEachListItemWhenDataBound_GridNode);
            this.ganttTop.OnEachListItemWhenDataBound_TimeItem += new PlexityHide.GTP.EachListItemWhenDataBoundHandler(this.ganttTop_OnEachListItemWhenDataBound_TimeItem);
            this.ganttTop.OnTimeItem_DrawRectOverride += new PlexityHide.GTP.TimeItemEvent(this.ganttTop_OnTimeItem_DrawRectOverride);
            this.ganttTop.OnDateScalerScaleChangeEvent += new System.EventHandler(this.ganttTopBottom_OnDateScalerScaleChangeEvent);
            this.ganttTop.OnTimeItemAreaPaintBackground += new PlexityHide.GTP.OffscreenDrawEvent(this.ganttTop_OnTimeItemAreaPaintBackground);
            this.ganttTop.OnTimeItemAreaMouseUp += new System.Windows.Forms.MouseEventHandler(this.ganttTop_OnTimeItemAreaMouseUp);
            // 
            // pnlScrlTop
            // 
            this.pnlScrlTop.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.pnlScrlTop, "pnlScrlTop");
            this.pnlScrlTop.Name = "pnlScrlTop";
            // 
            // ganttMiddle
            // 
            this.ganttMiddle.AutoScrollGridEnable = true;
            this.ganttMiddle.AutoScrollTimeEnable = true;
            this.ganttMiddle.BackColor = System.Drawing.SystemColors.Control;
            this.ganttMiddle.CollisionDetectionSyncron = false;
            this.ganttMiddle.ContextMenuStripTimeItemArea = null;
            this.ganttMiddle.DateScalerHeight = 46;
            this.ganttMiddle.DateScalerProperties.ContextMenuStrip = null;
            this.ganttMiddle.DateScalerProperties.FishEyeColor = System.Drawing.Color.AliceBlue;
            this.ganttMiddle.DateScalerProperties.FishEyeenabled = false;
            this.ganttMiddle.DateScalerProperties.FishEyeMagnification = PlexityHide.GTP.FishEyeMagnification.X1;
            this.ganttMiddle.DateScalerProperties.LowerBound = new System.DateTime(2009, 1, 1, 0, 0, 0, 0);
            this.ganttMiddle.DateScalerProperties.MarkerTextColor = System.Drawing.Color.Black;
            this.ganttMiddle.DateScalerProperties.ResizeType = PlexityHide.GTP.ResizingType.Auto;
            this.ganttMiddle.DateScalerProperties.ScaleMarkerColor = System.Drawing.Color.Black;
            this.ganttMiddle.DateScalerProperties.ShowWeekNumbers = false;
            this.ganttMiddle.DateScalerProperties.SpanTextColor = System.Drawing.Color.SlateGray;
            this.ganttMiddle.DateScalerProperties.StartOfWeek = System.DayOfWeek.Monday;
            this.ganttMiddle.DateScalerProperties.StartTime = new System.DateTime(2009, 1, 1, 0, 0, 0, 0);
            this.ganttMiddle.DateScalerProperties.StopTime = new System.DateTime(2009, 12, 31, 0, 0, 0, 0);
            this.ganttMiddle.DateScalerProperties.UpperBound = new System.DateTime(2009, 12, 31, 0, 0, 0, 0);
            this.ganttMiddle.DateScalerProperties.UseDayNumbersNotWeeks = true;
            resources.ApplyResources(this.ganttMiddle, "ganttMiddle");
            this.ganttMiddle.DrawPyjamas = false;
            this.ganttMiddle.FocusedTimeItem = null;
            this.ganttMiddle.GridProperties.AutoCreateColumnsFromDataset = false;
            this.ganttMiddle.GridProperties.BackColor = System.Drawing.SystemColors.Control;
            this.ganttMiddle.GridProperties.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.ganttMiddle.GridProperties.BottomColor = System.Drawing.Color.White;
            cellLayout2.BackgroundColor = System.Drawing.Color.White;
            cellLayout2.BackgroundUse = false;
            cellLayout2.DeSelectedColor = System.Drawing.SystemColors.Highlight;
            cellLayout2.EndEllipsis = false;
            cellLayout2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            cellLayout2.FontColor = System.Drawing.SystemColors.ControlText;
            cellLayout2.FontColorSelected = System.Drawing.SystemColors.HighlightText;
            cellLayout2.HeaderBackgroundColor = System.Drawing.SystemColors.ControlDark;
            cellLayout2.HeaderBackgroundGradiantColor = System.Drawing.SystemColors.ControlLight;
            cellLayout2.HorzAlign = System.Drawing.StringAlignment.Near;
            cellLayout2.ImageIndex_Select = -1;
            cellLayout2.ImageIndex_UnSelect = -1;
            lineOption5.Color = System.Drawing.Color.LightGray;
            lineOption5.Use = true;
            lineOption5.Width = 1;
            cellLayout2.LineBottom = lineOption5;
            lineOption6.Color = System.Drawing.Color.LightGray;
            lineOption6.Use = false;
            lineOption6.Width = 1;
            cellLayout2.LineLeft = lineOption6;
            lineOption7.Color = System.Drawing.Color.LightGray;
            lineOption7.Use = true;
            lineOption7.Width = 1;
            cellLayout2.LineRight = lineOption7;
            lineOption8.Color = System.Drawing.Color.LightGray;
            lineOption8.Use = false;
            lineOption8.Width = 1;
            cellLayout2.LineTop = lineOption8;
            cellLayout2.MinHeight = 19;
            cellLayout2.Name = "Default";
            cellLayout2.Padding = new System.Drawing.Rectangle(0, 0, 0, 0);
            cellLayout2.SelectedColor = System.Drawing.SystemColors.Highlight;
            cellLayout2.Spacing = new System.Drawing.Rectangle(0, 0, 0, 0);
            cellLayout2.VertAlign = System.Drawing.StringAlignment.Near;
            this.ganttMiddle.GridProperties.CellLayouts.Add(cellLayout2);
            gridColumn2.AllowMove = false;
            gridColumn2.AllowResize = false;
            gridColumn2.ColumnDerivedFromDS = false;
            gridColumn2.CurrentSortState = PlexityHide.GTP.GridColumn.SortState.None_Undefined;
            gridColumn2.DataSourceColumn = "Name";
            gridColumn2.DataSourceColumnType = null;
            gridColumn2.Hide = false;
            gridColumn2.LayoutName = "Default";
            gridColumn2.ReadOnly = true;
            gridColumn2.SortEnable = true;
            gridColumn2.Title = "";
            gridColumn2.Tree = false;
            gridColumn2.Type = PlexityHide.GTP.CellType.Text_Default_Editable;
            gridColumn2.Width = 110;
            gridColumn2.WrapHeaderText = false;
            gridColumn3.AllowMove = true;
            gridColumn3.AllowResize = true;
            gridColumn3.ColumnDerivedFromDS = false;
            gridColumn3.CurrentSortState = PlexityHide.GTP.GridColumn.SortState.None_Undefined;
            gridColumn3.DataSourceColumn = "Shift1";
            gridColumn3.DataSourceColumnType = null;
            gridColumn3.Hide = false;
            gridColumn3.LayoutName = "Default";
            gridColumn3.ReadOnly = true;
            gridColumn3.SortEnable = false;
            gridColumn3.Title = "Schicht 1";
            gridColumn3.Tree = false;
            gridColumn3.Type = PlexityHide.GTP.CellType.Boolean_Default_Checkbox;
            gridColumn3.Width = 65;
            gridColumn3.WrapHeaderText = false;
            gridColumn4.AllowMove = true;
            gridColumn4.AllowResize = true;
            gridColumn4.ColumnDerivedFromDS = false;
            gridColumn4.CurrentSortState = PlexityHide.GTP.GridColumn.SortState.None_Undefined;
            gridColumn4.DataSourceColumn = "Shift2";
            gridColumn4.DataSourceColumnType = null;
            gridColumn4.Hide = false;
            gridColumn4.LayoutName = "Default";
            gridColumn4.ReadOnly = true;
            gridColumn4.SortEnable = false;
            gridColumn4.Title = "Schicht 2";
            gridColumn4.Tree = false;
            gridColumn4.Type = PlexityHide.GTP.CellType.Boolean_Default_Checkbox;
            gridColumn4.Width = 65;
            gridColumn4.WrapHeaderText = false;
            gridColumn5.AllowMove = true;
            gridColumn5.AllowResize = true;
            gridColumn5.ColumnDerivedFromDS = false;
            gridColumn5.CurrentSortState = PlexityHide.GTP.GridColumn.SortState.None_Undefined;
            gridColumn5.DataSourceColumn = "Shift3";
            gridColumn5.DataSourceColumnType = null;
            gridColumn5.Hide = false;
            gridColumn5.LayoutName = "Default";
            gridColumn5.ReadOnly = true;
            gridColumn5.SortEnable = false;
            gridColumn5.Title = "Schicht 3";
            gridColumn5.Tree = false;
            gridColumn5.Type = PlexityHide.GTP.CellType.Boolean_Default_Checkbox;
            gridColumn5.Width = 65;
            gridColumn5.WrapHeaderText = false;
            this.ganttMiddle.GridProperties.Columns.Add(gridColumn2);
            this.ganttMiddle.GridProperties.Columns.Add(gridColumn3);
            this.ganttMiddle.GridProperties.Columns.Add(gridColumn4);
            this.ganttMiddle.GridProperties.Columns.Add(gridColumn5);
            this.ganttMiddle.GridProperties.ContextMenuStrip = null;
            this.ganttMiddle.GridProperties.DrawPyjamas = false;
            this.ganttMiddle.GridProperties.HasHeader = true;
            this.ganttMiddle.GridProperties.ImageList = null;
            this.ganttMiddle.GridProperties.PyjamasColor = System.Drawing.SystemColors.ControlLight;
            this.ganttMiddle.GridProperties.PyjamasGradientColor = System.Drawing.SystemColors.ControlLightLight;
            this.ganttMiddle.GridProperties.RootNodes_DataMember = null;
            this.ganttMiddle.GridProperties.RootNodes_DataSource = null;
            this.ganttMiddle.GridWidth = 320;
            this.ganttMiddle.ImageList = null;
            this.ganttMiddle.Name = "ganttMiddle";
            this.ganttMiddle.PyjamasColor = System.Drawing.Color.AliceBlue;
            this.ganttMiddle.PyjamasGradientColor = System.Drawing.Color.AliceBlue;
            this.ganttMiddle.ScheduleMode = false;
            timeItemLayout7.AllowChangeRow = true;
            timeItemLayout7.AllowLinkReAssignStart = true;
            timeItemLayout7.AllowLinkReAssignTarget = true;
            timeItemLayout7.AllowLinkSelectionStart = true;
            timeItemLayout7.AllowLinkSelectionTarget = true;
            timeItemLayout7.AllowMove = true;
            timeItemLayout7.AllowResizeEast = true;
            timeItemLayout7.AllowResizeWest = true;
            timeItemLayout7.BlockedTimeCalculatedStop = false;
            timeItemLayout7.BlockedTimeCalendar = null;
            timeItemLayout7.BlockedTimeShow = true;
            timeItemLayout7.BottomInset = 0;
            timeItemLayout7.BrushKind = PlexityHide.GTP.BrushKind.Solid;
            timeItemLayout7.Color = System.Drawing.Color.Red;
            timeItemLayout7.ConflictAreaColor = System.Drawing.Color.White;
            timeItemLayout7.ConflictAreaDrawStyle = PlexityHide.GTP.ConflictAreaDrawStyle.Hatch;
            timeItemLayout7.ConflictAreaHatchStyle = System.Drawing.Drawing2D.HatchStyle.Percent70;
            timeItemLayout7.DrawDetailsEvenForVerySmallTimeItems = true;
            timeItemLayout7.ExtraAddOnDraw = false;
            timeItemLayout7.FixedSize = 16;
            timeItemLayout7.FixedSizeUse = false;
            timeItemLayout7.FrameColor = System.Drawing.Color.Black;
            timeItemLayout7.GradientColor = System.Drawing.Color.White;
            timeItemLayout7.HatchStyle = System.Drawing.Drawing2D.HatchStyle.Horizontal;
            timeItemLayout7.ImageIndex = 0;
            timeItemLayout7.Name = "tiActivityBound";
            timeItemLayout7.SelectHandles = System.Drawing.Color.Empty;
            timeItemLayout7.Shadow = false;
            timeItemLayout7.ShadowColor = System.Drawing.Color.Gray;
            timeItemLayout7.ShadowFrameColor = System.Drawing.Color.Black;
            timeItemLayout7.SnapStartTime = System.TimeSpan.Parse("00:15:00");
            timeItemLayout7.SnapStopTime = System.TimeSpan.Parse("00:15:00");
            timeItemLayout7.TimeItemStyle = PlexityHide.GTP.TimeItemStyle.Default;
            timeItemLayout7.TopInset = 0;
            timeItemLayout8.AllowChangeRow = true;
            timeItemLayout8.AllowLinkReAssignStart = true;
            timeItemLayout8.AllowLinkReAssignTarget = true;
            timeItemLayout8.AllowLinkSelectionStart = true;
            timeItemLayout8.AllowLinkSelectionTarget = true;
            timeItemLayout8.AllowMove = true;
            timeItemLayout8.AllowResizeEast = true;
            timeItemLayout8.AllowResizeWest = true;
            timeItemLayout8.BlockedTimeCalculatedStop = false;
            timeItemLayout8.BlockedTimeCalendar = null;
            timeItemLayout8.BlockedTimeShow = true;
            timeItemLayout8.BottomInset = 0;
            timeItemLayout8.BrushKind = PlexityHide.GTP.BrushKind.Solid;
            timeItemLayout8.Color = System.Drawing.Color.Lime;
            timeItemLayout8.ConflictAreaColor = System.Drawing.Color.Red;
            timeItemLayout8.ConflictAreaDrawStyle = PlexityHide.GTP.ConflictAreaDrawStyle.Hatch;
            timeItemLayout8.ConflictAreaHatchStyle = System.Drawing.Drawing2D.HatchStyle.Percent70;
            timeItemLayout8.DrawDetailsEvenForVerySmallTimeItems = true;
            timeItemLayout8.ExtraAddOnDraw = false;
            timeItemLayout8.FixedSize = 14;
            timeItemLayout8.FixedSizeUse = false;
            timeItemLayout8.FrameColor = System.Drawing.Color.Black;
            timeItemLayout8.GradientColor = System.Drawing.Color.White;
            timeItemLayout8.HatchStyle = System.Drawing.Drawing2D.HatchStyle.Horizontal;
            timeItemLayout8.ImageIndex = 0;
            timeItemLayout8.Name = "tiDayBound";
            timeItemLayout8.SelectHandles = System.Drawing.Color.Empty;
            timeItemLayout8.Shadow = false;
            timeItemLayout8.ShadowColor = System.Drawing.Color.Gray;
            timeItemLayout8.ShadowFrameColor = System.Drawing.Color.Black;
            timeItemLayout8.SnapStartTime = System.TimeSpan.Parse("00:15:00");
            timeItemLayout8.SnapStopTime = System.TimeSpan.Parse("00:15:00");
            timeItemLayout8.TimeItemStyle = PlexityHide.GTP.TimeItemStyle.Default;
            timeItemLayout8.TopInset = 0;
            timeItemLayout9.AllowChangeRow = true;
            timeItemLayout9.AllowLinkReAssignStart = true;
            timeItemLayout9.AllowLinkReAssignTarget = true;
            timeItemLayout9.AllowLinkSelectionStart = true;
            timeItemLayout9.AllowLinkSelectionTarget = true;
            timeItemLayout9.AllowMove = true;
            timeItemLayout9.AllowResizeEast = true;
            timeItemLayout9.AllowResizeWest = true;
            timeItemLayout9.BlockedTimeCalculatedStop = false;
            timeItemLayout9.BlockedTimeCalendar = null;
            timeItemLayout9.BlockedTimeShow = true;
            timeItemLayout9.BottomInset = 0;
            timeItemLayout9.BrushKind = PlexityHide.GTP.BrushKind.Solid;
            timeItemLayout9.Color = System.Drawing.Color.Yellow;
            timeItemLayout9.ConflictAreaColor = System.Drawing.Color.Red;
            timeItemLayout9.ConflictAreaDrawStyle = PlexityHide.GTP.ConflictAreaDrawStyle.Hatch;
            timeItemLayout9.ConflictAreaHatchStyle = System.Drawing.Drawing2D.HatchStyle.Percent70;
            timeItemLayout9.DrawDetailsEvenForVerySmallTimeItems = true;
            timeItemLayout9.ExtraAddOnDraw = false;
            timeItemLayout9.FixedSize = 14;
            timeItemLayout9.FixedSizeUse = false;
            timeItemLayout9.FrameColor = System.Drawing.Color.Black;
            timeItemLayout9.GradientColor = System.Drawing.Color.White;
            timeItemLayout9.HatchStyle = System.Drawing.Drawing2D.HatchStyle.Horizontal;
            timeItemLayout9.ImageIndex = 0;
            timeItemLayout9.Name = "tiNoBound";
            timeItemLayout9.SelectHandles = System.Drawing.Color.Empty;
            timeItemLayout9.Shadow = false;
            timeItemLayout9.ShadowColor = System.Drawing.Color.Gray;
            timeItemLayout9.ShadowFrameColor = System.Drawing.Color.Black;
            timeItemLayout9.SnapStartTime = System.TimeSpan.Parse("00:15:00");
            timeItemLayout9.SnapStopTime = System.TimeSpan.Parse("00:15:00");
            timeItemLayout9.TimeItemStyle = PlexityHide.GTP.TimeItemStyle.Default;
            timeItemLayout9.TopInset = 0;
            timeItemLayout10.AllowChangeRow = false;
            timeItemLayout10.AllowLinkReAssignStart = true;
            timeItemLayout10.AllowLinkReAssignTarget = true;
            timeItemLayout10.AllowLinkSelectionStart = true;
            timeItemLayout10.AllowLinkSelectionTarget = true;
            timeItemLayout10.AllowMove = true;
            timeItemLayout10.AllowResizeEast = true;
            timeItemLayout10.AllowResizeWest = true;
            timeItemLayout10.BlockedTimeCalculatedStop = false;
            timeItemLayout10.BlockedTimeCalendar = null;
            timeItemLayout10.BlockedTimeShow = true;
            timeItemLayout10.BottomInset = 0;
            timeItemLayout10.BrushKind = PlexityHide.GTP.BrushKind.Solid;
            timeItemLayout10.Color = System.Drawing.Color.Silver;
            timeItemLayout10.ConflictAreaColor = System.Drawing.Color.Red;
            timeItemLayout10.ConflictAreaDrawStyle = PlexityHide.GTP.ConflictAreaDrawStyle.Hatch;
            timeItemLayout10.ConflictAreaHatchStyle = System.Drawing.Drawing2D.HatchStyle.LightDownwardDiagonal;
            timeItemLayout10.DrawDetailsEvenForVerySmallTimeItems = true;
            timeItemLayout10.ExtraAddOnDraw = false;
            timeItemLayout10.FixedSize = 14;
            timeItemLayout10.FixedSizeUse = false;
            timeItemLayout10.FrameColor = System.Drawing.Color.Black;
            timeItemLayout10.GradientColor = System.Drawing.Color.White;
            timeItemLayout10.HatchStyle = System.Drawing.Drawing2D.HatchStyle.Horizontal;
            timeItemLayout10.ImageIndex = 0;
            timeItemLayout10.Name = "tiWorkShift";
            timeItemLayout10.SelectHandles = System.Drawing.Color.Empty;
            timeItemLayout10.Shadow = false;
            timeItemLayout10.ShadowColor = System.Drawing.Color.Gray;
            timeItemLayout10.ShadowFrameColor = System.Drawing.Color.Black;
            timeItemLayout10.SnapStartTime = System.TimeSpan.Parse("00:15:00");
            timeItemLayout10.SnapStopTime = System.TimeSpan.Parse("00:15:00");
            timeItemLayout10.TimeItemStyle = PlexityHide.GTP.TimeItemStyle.Default;
            timeItemLayout10.TopInset = 0;
            this.ganttMiddle.TimeItemLayouts.Add(timeItemLayout7);
            this.ganttMiddle.TimeItemLayouts.Add(timeItemLayout8);
            this.ganttMiddle.TimeItemLayouts.Add(timeItemLayout9);
            this.ganttMiddle.TimeItemLayouts.Add(timeItemLayout10);
            timeItemTextLayout3.Color = System.Drawing.Color.Black;
            timeItemTextLayout3.EndEllipsis = false;
            timeItemTextLayout3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            timeItemTextLayout3.HorzAlign = System.Drawing.StringAlignment.Near;
            timeItemTextLayout3.ImageIndex = 0;
            timeItemTextLayout3.Name = "UpperLeft";
            timeItemTextLayout3.NoWrap = false;
            timeItemTextLayout3.OutsideText = false;
            timeItemTextLayout3.Padding = new System.Drawing.Rectangle(0, 0, 0, 0);
            timeItemTextLayout3.SkipDrawIfNoFit = false;
            timeItemTextLayout3.VertAlign = System.Drawing.StringAlignment.Near;
            timeItemTextLayout4.Color = System.Drawing.Color.Black;
            timeItemTextLayout4.EndEllipsis = false;
            timeItemTextLayout4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            timeItemTextLayout4.HorzAlign = System.Drawing.StringAlignment.Far;
            timeItemTextLayout4.ImageIndex = 0;
            timeItemTextLayout4.Name = "UpperRight";
            timeItemTextLayout4.NoWrap = false;
            timeItemTextLayout4.OutsideText = false;
            timeItemTextLayout4.Padding = new System.Drawing.Rectangle(0, 0, 0, 0);
            timeItemTextLayout4.SkipDrawIfNoFit = false;
            timeItemTextLayout4.VertAlign = System.Drawing.StringAlignment.Near;
            timeItemTextLayout5.Color = System.Drawing.Color.Black;
            timeItemTextLayout5.EndEllipsis = false;
            timeItemTextLayout5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            timeItemTextLayout5.HorzAlign = System.Drawing.StringAlignment.Center;
            timeItemTextLayout5.ImageIndex = 0;
            timeItemTextLayout5.Name = "MiddleCenter";
            timeItemTextLayout5.NoWrap = false;
            timeItemTextLayout5.OutsideText = false;
            timeItemTextLayout5.Padding = new System.Drawing.Rectangle(0, 0, 0, 0);
            timeItemTextLayout5.SkipDrawIfNoFit = false;
            timeItemTextLayout5.VertAlign = System.Drawing.StringAlignment.Center;
            this.ganttMiddle.TimeItemTextLayouts.Add(timeItemTextLayout3);
            this.ganttMiddle.TimeItemTextLayouts.Add(timeItemTextLayout4);
            this.ganttMiddle.TimeItemTextLayouts.Add(timeItemTextLayout5);
            this.ganttMiddle.TimeMoveMarkerDate = true;
            this.ganttMiddle.TimeMoveMarkerRow = true;
            this.ganttMiddle.TodayLine = false;
            this.ganttMiddle.TodayLineColor = System.Drawing.Color.Red;
            this.ganttMiddle.TurnOffAllCollisionDetect = false;
            this.ganttMiddle.VerticalDayStripes = true;
            this.ganttMiddle.VerticalDayStripes_Days = new bool[] {
        false,
        false,
        false,
        false,
        false,
        false,
        false};
            this.ganttMiddle.VerticalDayStripesColor = System.Drawing.Color.LightGray;
            this.ganttMiddle.VerticalDayStripesHighestResolution = PlexityHide.GTP.NonLinearTime.TimeResolution.Hour;
            this.ganttMiddle.VerticalDayStripesLowestResolution = PlexityHide.GTP.NonLinearTime.TimeResolution.Hour;
            this.ganttMiddle.VerticalLines = true;
            this.ganttMiddle.VerticalLinesColor = System.Drawing.Color.Brown;
            this.ganttMiddle.OnTimeItem_BeforeMove += new PlexityHide.GTP.TimeItemEvent(this.ganttMiddle_OnTimeItem_BeforeMove);
            this.ganttMiddle.OnTimeItem_AfterMove += new PlexityHide.GTP.TimeItemEvent(this.ganttMiddle_OnTimeItem_AfterMove);
            this.ganttMiddle.OnTimeItem_Hoover += new PlexityHide.GTP.TimeItemEvent(this.ganttMiddle_OnTimeItem_Hoover);
            this.ganttMiddle.OnTimeItem_StartValueResize += new PlexityHide.GTP.TimeItemEvent(this.ganttMiddle_OnTimeItem_StartValueResize);
            this.ganttMiddle.OnTimeItem_StopValueResize += new PlexityHide.GTP.TimeItemEvent(this.ganttMiddle_OnTimeItem_StopValueResize);
            this.ganttMiddle.OnEachListItemWhenDataBound_GridNode += new PlexityHide.GTP.EachListItemWhenDataBoundHandler(this.ganttMiddle_OnEachListItemWhenDataBound_GridNode);
            this.ganttMiddle.OnEachListItemWhenDataBound_TimeItem += new PlexityHide.GTP.EachListItemWhenDataBoundHandler(this.ganttMiddle_OnEachListItemWhenDataBound_TimeItem);
            this.ganttMiddle.OnTimeItem_DrawRectOverride += new PlexityHide.GTP.TimeItemEvent(this.ganttMiddle_OnTimeItem_DrawRectOverride);
            this.ganttMiddle.OnDateScalerScaleChangeEvent += new System.EventHandler(this.ganttMiddle_OnDateScalerScaleChangeEvent);
            this.ganttMiddle.OnTimeItemAreaPaintBackground += new PlexityHide.GTP.OffscreenDrawEvent(this.ganttMiddle_OnTimeItemAreaPaintBackground);
            this.ganttMiddle.OnTimeItemAreaMouseUp += new System.Windows.Forms.MouseEventHandler(this.ganttMiddle_OnTimeItemAreaMouseUp);
            // 
            // pnlScrlMiddle
            // 
            this.pnlScrlMiddle.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.pnlScrlMiddle, "pnlScrlMiddle");
            this.pnlScrlMiddle.Name = "pnlScrlMiddle";
            // 
            // scBottom
            // 
            this.scBottom.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.scBottom, "scBottom");
            this.scBottom.Name = "scBottom";
            // 
            // scBottom.Panel1
            // 
            this.scBottom.Panel1.Controls.Add(this.ganttBottom);
            this.scBottom.Panel1.Controls.Add(this.pnlScrlBottom);
            // 
            // scBottom.Panel2
            // 
            this.scBottom.Panel2.Controls.Add(this.dcgNotes);
            // 
            // ganttBottom
            // 
            this.ganttBottom.AutoScrollGridEnable = true;
            this.ganttBottom.AutoScrollTimeEnable = true;
            this.ganttBottom.BackColor = System.Drawing.SystemColors.Control;
            this.ganttBottom.CollisionDetectionSyncron = false;
            this.ganttBottom.ContextMenuStripTimeItemArea = null;
            this.ganttBottom.DateScalerHeight = 5;
            this.ganttBottom.DateScalerProperties.ContextMenuStrip = null;
            this.ganttBottom.DateScalerProperties.FishEyeColor = System.Drawing.Color.AliceBlue;
            this.ganttBottom.DateScalerProperties.FishEyeenabled = false;
            this.ganttBottom.DateScalerProperties.FishEyeMagnification = PlexityHide.GTP.FishEyeMagnification.X1;
            this.ganttBottom.DateScalerProperties.LowerBound = new System.DateTime(2009, 1, 1, 0, 0, 0, 0);
            this.ganttBottom.DateScalerProperties.MarkerTextColor = System.Drawing.Color.Black;
            this.ganttBottom.DateScalerProperties.ResizeType = PlexityHide.GTP.ResizingType.Auto;
            this.ganttBottom.DateScalerProperties.ScaleMarkerColor = System.Drawing.Color.Black;
            this.ganttBottom.DateScalerProperties.ShowWeekNumbers = false;
            this.ganttBottom.DateScalerProperties.SpanTextColor = System.Drawing.Color.Transparent;
            this.ganttBottom.DateScalerProperties.StartOfWeek = System.DayOfWeek.Monday;
            this.ganttBottom.DateScalerProperties.StartTime = new System.DateTime(2009, 1, 1, 0, 0, 0, 0);
            this.ganttBottom.DateScalerProperties.StopTime = new System.DateTime(2009, 12, 31, 0, 0, 0, 0);
            this.ganttBottom.DateScalerProperties.UpperBound = new System.DateTime(2009, 12, 31, 0, 0, 0, 0);
            this.ganttBottom.DateScalerProperties.UseDayNumbersNotWeeks = true;
            resources.ApplyResources(this.ganttBottom, "ganttBottom");
            this.ganttBottom.DrawPyjamas = false;
            this.ganttBottom.FocusedTimeItem = null;
            this.ganttBottom.GridProperties.AutoCreateColumnsFromDataset = false;
            this.ganttBottom.GridProperties.BackColor = System.Drawing.SystemColors.Control;
            this.ganttBottom.GridProperties.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.ganttBottom.GridProperties.BottomColor = System.Drawing.Color.White;
            cellLayout3.BackgroundColor = System.Drawing.Color.White;
            cellLayout3.BackgroundUse = false;
            cellLayout3.DeSelectedColor = System.Drawing.SystemColors.Highlight;
            cellLayout3.EndEllipsis = false;
            cellLayout3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            cellLayout3.FontColor = System.Drawing.SystemColors.ControlText;
            cellLayout3.FontColorSelected = System.Drawing.SystemColors.HighlightText;
            cellLayout3.HeaderBackgroundColor = System.Drawing.SystemColors.ControlDark;
            cellLayout3.HeaderBackgroundGradiantColor = System.Drawing.SystemColors.ControlLight;
            cellLayout3.HorzAlign = System.Drawing.StringAlignment.Near;
            cellLayout3.ImageIndex_Select = -1;
            cellLayout3.ImageIndex_UnSelect = -1;
            lineOption9.Color = System.Drawing.Color.LightGray;
            lineOption9.Use = true;
            lineOption9.Width = 1;
            cellLayout3.LineBottom = lineOption9;
            lineOption10.Color = System.Drawing.Color.LightGray;
            lineOption10.Use = false;
            lineOption10.Width = 1;
            cellLayout3.LineLeft = lineOption10;
            lineOption11.Color = System.Drawing.Color.LightGray;
            lineOption11.Use = true;
            lineOption11.Width = 1;
            cellLayout3.LineRight = lineOption11;
            lineOption12.Color = System.Drawing.Color.LightGray;
            lineOption12.Use = false;
            lineOption12.Width = 1;
            cellLayout3.LineTop = lineOption12;
            cellLayout3.MinHeight = 19;
            cellLayout3.Name = "Default";
            cellLayout3.Padding = new System.Drawing.Rectangle(0, 0, 0, 0);
            cellLayout3.SelectedColor = System.Drawing.SystemColors.Highlight;
            cellLayout3.Spacing = new System.Drawing.Rectangle(0, 0, 0, 0);
            cellLayout3.VertAlign = System.Drawing.StringAlignment.Near;
            this.ganttBottom.GridProperties.CellLayouts.Add(cellLayout3);
            gridColumn6.AllowMove = false;
            gridColumn6.AllowResize = false;
            gridColumn6.ColumnDerivedFromDS = false;
            gridColumn6.CurrentSortState = PlexityHide.GTP.GridColumn.SortState.None_Undefined;
            gridColumn6.DataSourceColumn = "Bezeichnung";
            gridColumn6.DataSourceColumnType = null;
            gridColumn6.Hide = false;
            gridColumn6.LayoutName = "Default";
            gridColumn6.ReadOnly = true;
            gridColumn6.SortEnable = true;
            gridColumn6.Title = "New Column";
            gridColumn6.Tree = false;
            gridColumn6.Type = PlexityHide.GTP.CellType.Text_Default_Editable;
            gridColumn6.Width = 180;
            gridColumn6.WrapHeaderText = false;
            this.ganttBottom.GridProperties.Columns.Add(gridColumn6);
            this.ganttBottom.GridProperties.ContextMenuStrip = this.cmsBottomNodeItems;
            this.ganttBottom.GridProperties.DrawPyjamas = false;
            this.ganttBottom.GridProperties.HasHeader = false;
            this.ganttBottom.GridProperties.ImageList = null;
            this.ganttBottom.GridProperties.PyjamasColor = System.Drawing.SystemColors.ControlLight;
            this.ganttBottom.GridProperties.PyjamasGradientColor = System.Drawing.SystemColors.ControlLightLight;
            this.ganttBottom.GridProperties.RootNodes_DataMember = null;
            this.ganttBottom.GridProperties.RootNodes_DataSource = null;
            this.ganttBottom.GridWidth = 320;
            this.ganttBottom.ImageList = null;
            this.ganttBottom.Name = "ganttBottom";
            this.ganttBottom.PyjamasColor = System.Drawing.Color.AliceBlue;
            this.ganttBottom.PyjamasGradientColor = System.Drawing.Color.AliceBlue;
            this.ganttBottom.ScheduleMode = false;
            timeItemLayout11.AllowChangeRow = false;
            timeItemLayout11.AllowLinkReAssignStart = true;
            timeItemLayout11.AllowLinkReAssignTarget = true;
            timeItemLayout11.AllowLinkSelectionStart = true;
            timeItemLayout11.AllowLinkSelectionTarget = true;
            timeItemLayout11.AllowMove = false;
            timeItemLayout11.AllowResizeEast = false;
            timeItemLayout11.AllowResizeWest = false;
            timeItemLayout11.BlockedTimeCalculatedStop = false;
            timeItemLayout11.BlockedTimeCalendar = null;
            timeItemLayout11.BlockedTimeShow = true;
            timeItemLayout11.BottomInset = 0;
            timeItemLayout11.BrushKind = PlexityHide.GTP.BrushKind.Solid;
            timeItemLayout11.Color = System.Drawing.Color.Lime;
            timeItemLayout11.ConflictAreaColor = System.Drawing.Color.Red;
            timeItemLayout11.ConflictAreaDrawStyle = PlexityHide.GTP.ConflictAreaDrawStyle.Hatch;
            timeItemLayout11.ConflictAreaHatchStyle = System.Drawing.Drawing2D.HatchStyle.LightDownwardDiagonal;
            timeItemLayout11.DrawDetailsEvenForVerySmallTimeItems = true;
            timeItemLayout11.ExtraAddOnDraw = false;
            timeItemLayout11.FixedSize = 16;
            timeItemLayout11.FixedSizeUse = false;
            timeItemLayout11.FrameColor = System.Drawing.Color.Black;
            timeItemLayout11.GradientColor = System.Drawing.Color.White;
            timeItemLayout11.HatchStyle = System.Drawing.Drawing2D.HatchStyle.Horizontal;
            timeItemLayout11.ImageIndex = 0;
            timeItemLayout11.Name = "DailyTask";
            timeItemLayout11.SelectHandles = System.Drawing.Color.Empty;
            timeItemLayout11.Shadow = false;
            timeItemLayout11.ShadowColor = System.Drawing.Color.Gray;
            timeItemLayout11.ShadowFrameColor = System.Drawing.Color.Black;
            timeItemLayout11.SnapStartTime = System.TimeSpan.Parse("00:00:00");
            timeItemLayout11.SnapStopTime = System.TimeSpan.Parse("00:00:00");
            timeItemLayout11.TimeItemStyle = PlexityHide.GTP.TimeItemStyle.Default;
            timeItemLayout11.TopInset = 0;
            this.ganttBottom.TimeItemLayouts.Add(timeItemLayout11);
            this.ganttBottom.TimeMoveMarkerDate = false;
            this.ganttBottom.TimeMoveMarkerRow = false;
            this.ganttBottom.TodayLine = false;
            this.ganttBottom.TodayLineColor = System.Drawing.Color.Red;
            this.ganttBottom.TurnOffAllCollisionDetect = false;
            this.ganttBottom.VerticalDayStripes = false;
            this.ganttBottom.VerticalDayStripes_Days = new bool[] {
        true,
        false,
        false,
        false,
        false,
        false,
        true};
            this.ganttBottom.VerticalDayStripesColor = System.Drawing.Color.LightGray;
            this.ganttBottom.VerticalDayStripesHighestResolution = PlexityHide.GTP.NonLinearTime.TimeResolution.Day;
            this.ganttBottom.VerticalDayStripesLowestResolution = PlexityHide.GTP.NonLinearTime.TimeResolution.Day;
            this.ganttBottom.VerticalLines = true;
            this.ganttBottom.VerticalLinesColor = System.Drawing.Color.Black;
            this.ganttBottom.OnTimeItem_Hoover += new PlexityHide.GTP.TimeItemEvent(this.ganttBottom_OnTimeItem_Hoover);
            this.ganttBottom.OnEachListItemWhenDataBound_GridNode += new PlexityHide.GTP.EachListItemWhenDataBoundHandler(this.ganttBottom_OnEachListItemWhenDataBound_GridNode);
            this.ganttBottom.OnEachListItemWhenDataBound_TimeItem += new PlexityHide.GTP.EachListItemWhenDataBoundHandler(this.ganttBottom_OnEachListItemWhenDataBound_TimeItem);
            this.ganttBottom.OnTimeItem_DrawRectOverride += new PlexityHide.GTP.TimeItemEvent(this.ganttBottom_OnTimeItem_DrawRectOverride);
            this.ganttBottom.OnDateScalerScaleChangeEvent += new System.EventHandler(this.ganttTopBottom_OnDateScalerScaleChangeEvent);
            this.ganttBottom.OnTimeItemAreaPaintBackground += new PlexityHide.GTP.OffscreenDrawEvent(this.ganttBottom_OnTimeItemAreaPaintBackground);
            this.ganttBottom.OnTimeItemAreaMouseDown += new System.Windows.Forms.MouseEventHandler(this.ganttBottom_OnTimeItemAreaMouseDown);
            this.ganttBottom.OnTimeItemAreaMouseUp += new System.Windows.Forms.MouseEventHandler(this.ganttBottom_OnTimeItemAreaMouseUp);
            // 
            // cmsBottomNodeItems
            // 
            this.cmsBottomNodeItems.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cmsiBottomAddDailyTask,
            this.cmsiBottomAddUnboundTask});
            this.cmsBottomNodeItems.Name = "cmsTaskNodeItems";
            resources.ApplyResources(this.cmsBottomNodeItems, "cmsBottomNodeItems");
            // 
            // cmsiBottomAddDailyTask
            // 
            this.cmsiBottomAddDailyTask.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.cmsiBottomAddDailyTask.Name = "cmsiBottomAddDailyTask";
            resources.ApplyResources(this.cmsiBottomAddDailyTask, "cmsiBottomAddDailyTask");
            this.cmsiBottomAddDailyTask.Click += new System.EventHandler(this.cmsiBottomAddDailyTask_Click);
            // 
            // cmsiBottomAddUnboundTask
            // 
            this.cmsiBottomAddUnboundTask.Name = "cmsiBottomAddUnboundTask";
            resources.ApplyResources(this.cmsiBottomAddUnboundTask, "cmsiBottomAddUnboundTask");
            this.cmsiBottomAddUnboundTask.Click += new System.EventHandler(this.cmsiBottomAddUnboundTask_Click);
            // 
            // pnlScrlBottom
            // 
            this.pnlScrlBottom.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.pnlScrlBottom, "pnlScrlBottom");
            this.pnlScrlBottom.Name = "pnlScrlBottom";
            // 
            // dcgNotes
            // 
            this.dcgNotes.AllowDelete = true;
            this.dcgNotes.AllowResizing = C1.Win.C1FlexGrid.AllowResizingEnum.Columns;
            resources.ApplyResources(this.dcgNotes, "dcgNotes");
            this.dcgNotes.EnableCursor = false;
            this.dcgNotes.EnableDefaultCancelDialog = false;
            this.dcgNotes.EnableSmartSave = false;
            this.dcgNotes.IsMenuVisible = false;
            this.dcgNotes.Name = "dcgNotes";
            this.dcgNotes.ShowButtons = C1.Win.C1FlexGrid.ShowButtonsEnum.Always;
            this.dcgNotes.AddingNew += new System.ComponentModel.AddingNewEventHandler(this.dcgNotes_AddingNew);
            // 
            // gbLeft
            // 
            this.gbLeft.CaptionAlignment = Infragistics.Win.Misc.GroupBoxCaptionAlignment.Center;
            appearance.BackColor = System.Drawing.SystemColors.Control;
            this.gbLeft.ContentAreaAppearance = appearance;
            this.gbLeft.Controls.Add(this.gbpnlLeft);
            resources.ApplyResources(this.gbLeft, "gbLeft");
            this.gbLeft.ExpandedSize = new System.Drawing.Size(204, 747);
            appearance4.Cursor = System.Windows.Forms.Cursors.Hand;
            appearance4.FontData.Name = resources.GetString("resource.Name");
            appearance4.FontData.SizeInPoints = ((float)(resources.GetObject("resource.SizeInPoints")));
            resources.ApplyResources(appearance4, "appearance4");
            this.gbLeft.HeaderAppearance = appearance4;
            this.gbLeft.HeaderClickAction = Infragistics.Win.Misc.GroupBoxHeaderClickAction.Toggle;
            this.gbLeft.HeaderPosition = Infragistics.Win.Misc.GroupBoxHeaderPosition.RightInsideBorder;
            this.gbLeft.Name = "gbLeft";
            this.gbLeft.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
            this.gbLeft.VerticalTextOrientation = Infragistics.Win.Misc.GroupBoxVerticalTextOrientation.Down;
            this.gbLeft.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2003;
            // 
            // gbpnlLeft
            // 
            this.gbpnlLeft.Controls.Add(this.pnlTop);
            resources.ApplyResources(this.gbpnlLeft, "gbpnlLeft");
            this.gbpnlLeft.Name = "gbpnlLeft";
            // 
            // pnlTop
            // 
            this.pnlTop.Controls.Add(this.gbTaskTypes);
            this.pnlTop.Controls.Add(this.panel7);
            this.pnlTop.Controls.Add(this.gbWorkShifts);
            this.pnlTop.Controls.Add(this.panel6);
            this.pnlTop.Controls.Add(this.gbDepartment);
            this.pnlTop.Controls.Add(this.panel4);
            this.pnlTop.Controls.Add(this.gbPeriod);
            resources.ApplyResources(this.pnlTop, "pnlTop");
            this.pnlTop.Name = "pnlTop";
            // 
            // gbTaskTypes
            // 
            this.gbTaskTypes.ContentPadding.Bottom = 6;
            this.gbTaskTypes.ContentPadding.Left = 6;
            this.gbTaskTypes.ContentPadding.Right = 6;
            this.gbTaskTypes.ContentPadding.Top = 6;
            this.gbTaskTypes.Controls.Add(this.ultraExpandableGroupBoxPanel5);
            resources.ApplyResources(this.gbTaskTypes, "gbTaskTypes");
            this.gbTaskTypes.ExpandedSize = new System.Drawing.Size(237, 208);
            this.gbTaskTypes.Name = "gbTaskTypes";
            // 
            // ultraExpandableGroupBoxPanel5
            // 
            this.ultraExpandableGroupBoxPanel5.Controls.Add(this.panel8);
            resources.ApplyResources(this.ultraExpandableGroupBoxPanel5, "ultraExpandableGroupBoxPanel5");
            this.ultraExpandableGroupBoxPanel5.Name = "ultraExpandableGroupBoxPanel5";
            // 
            // panel8
            // 
            this.panel8.BackColor = System.Drawing.Color.Transparent;
            this.panel8.Controls.Add(this.chkActivityBound);
            this.panel8.Controls.Add(this.chkUnboundTasks);
            this.panel8.Controls.Add(this.chkDailyTasks);
            resources.ApplyResources(this.panel8, "panel8");
            this.panel8.Name = "panel8";
            // 
            // chkActivityBound
            // 
            this.chkActivityBound.Checked = true;
            this.chkActivityBound.CheckState = System.Windows.Forms.CheckState.Checked;
            resources.ApplyResources(this.chkActivityBound, "chkActivityBound");
            this.chkActivityBound.Name = "chkActivityBound";
            this.chkActivityBound.UseVisualStyleBackColor = true;
            // 
            // chkUnboundTasks
            // 
            resources.ApplyResources(this.chkUnboundTasks, "chkUnboundTasks");
            this.chkUnboundTasks.Checked = true;
            this.chkUnboundTasks.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkUnboundTasks.Name = "chkUnboundTasks";
            this.chkUnboundTasks.UseVisualStyleBackColor = true;
            // 
            // chkDailyTasks
            // 
            resources.ApplyResources(this.chkDailyTasks, "chkDailyTasks");
            this.chkDailyTasks.Checked = true;
            this.chkDailyTasks.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkDailyTasks.Name = "chkDailyTasks";
            this.chkDailyTasks.UseVisualStyleBackColor = true;
            // 
            // panel7
            // 
            this.panel7.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.panel7, "panel7");
            this.panel7.Name = "panel7";
            // 
            // gbWorkShifts
            // 
            this.gbWorkShifts.ContentPadding.Bottom = 6;
            this.gbWorkShifts.ContentPadding.Left = 6;
            this.gbWorkShifts.ContentPadding.Right = 6;
            this.gbWorkShifts.ContentPadding.Top = 6;
            this.gbWorkShifts.Controls.Add(this.ultraExpandableGroupBoxPanel4);
            resources.ApplyResources(this.gbWorkShifts, "gbWorkShifts");
            this.gbWorkShifts.ExpandedSize = new System.Drawing.Size(237, 208);
            this.gbWorkShifts.Name = "gbWorkShifts";
            // 
            // ultraExpandableGroupBoxPanel4
            // 
            this.ultraExpandableGroupBoxPanel4.Controls.Add(this.panel3);
            resources.ApplyResources(this.ultraExpandableGroupBoxPanel4, "ultraExpandableGroupBoxPanel4");
            this.ultraExpandableGroupBoxPanel4.Name = "ultraExpandableGroupBoxPanel4";
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.Color.Transparent;
            this.panel3.Controls.Add(this.chkShift1);
            this.panel3.Controls.Add(this.chkShift3);
            this.panel3.Controls.Add(this.chkShift2);
            resources.ApplyResources(this.panel3, "panel3");
            this.panel3.Name = "panel3";
            // 
            // chkShift1
            // 
            resources.ApplyResources(this.chkShift1, "chkShift1");
            this.chkShift1.Checked = true;
            this.chkShift1.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkShift1.Name = "chkShift1";
            this.chkShift1.UseVisualStyleBackColor = true;
            this.chkShift1.CheckedChanged += new System.EventHandler(this.chkShift1_CheckedChanged);
            // 
            // chkShift3
            // 
            resources.ApplyResources(this.chkShift3, "chkShift3");
            this.chkShift3.Checked = true;
            this.chkShift3.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkShift3.Name = "chkShift3";
            this.chkShift3.UseVisualStyleBackColor = true;
            this.chkShift3.CheckedChanged += new System.EventHandler(this.chkShift3_CheckedChanged);
            // 
            // chkShift2
            // 
            resources.ApplyResources(this.chkShift2, "chkShift2");
            this.chkShift2.Checked = true;
            this.chkShift2.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkShift2.Name = "chkShift2";
            this.chkShift2.UseVisualStyleBackColor = true;
            this.chkShift2.CheckedChanged += new System.EventHandler(this.chkShift2_CheckedChanged);
            // 
            // panel6
            // 
            this.panel6.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.panel6, "panel6");
            this.panel6.Name = "panel6";
            // 
            // gbDepartment
            // 
            this.gbDepartment.ContentPadding.Bottom = 6;
            this.gbDepartment.ContentPadding.Left = 6;
            this.gbDepartment.ContentPadding.Right = 6;
            this.gbDepartment.ContentPadding.Top = 6;
            this.gbDepartment.Controls.Add(this.ultraExpandableGroupBoxPanel3);
            resources.ApplyResources(this.gbDepartment, "gbDepartment");
            this.gbDepartment.ExpandedSize = new System.Drawing.Size(237, 208);
            this.gbDepartment.Name = "gbDepartment";
            // 
            // ultraExpandableGroupBoxPanel3
            // 
            this.ultraExpandableGroupBoxPanel3.Controls.Add(this.panel2);
            resources.ApplyResources(this.ultraExpandableGroupBoxPanel3, "ultraExpandableGroupBoxPanel3");
            this.ultraExpandableGroupBoxPanel3.Name = "ultraExpandableGroupBoxPanel3";
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.Transparent;
            this.panel2.Controls.Add(this.cboDepartment);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            // 
            // cboDepartment
            // 
            this.cboDepartment.AllowNull = true;
            this.cboDepartment.AutoComplete = false;
            this.cboDepartment.AutoDropdown = false;
            this.cboDepartment.BackColorEven = System.Drawing.Color.White;
            this.cboDepartment.BackColorOdd = System.Drawing.Color.White;
            this.cboDepartment.ColumnWidthDefault = 75;
            this.cboDepartment.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.cboDepartment.ExtendLastColumn = false;
            this.cboDepartment.FormattingEnabled = true;
            this.cboDepartment.LinkedColumnIndex = 0;
            this.cboDepartment.LinkedTextBox = null;
            resources.ApplyResources(this.cboDepartment, "cboDepartment");
            this.cboDepartment.Name = "cboDepartment";
            this.cboDepartment.NoAutoCompleteEvent = false;
            this.cboDepartment.SelectedIndexChanged += new System.EventHandler(this.cboDepartment_SelectedIndexChanged);
            // 
            // panel4
            // 
            this.panel4.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.panel4, "panel4");
            this.panel4.Name = "panel4";
            // 
            // gbPeriod
            // 
            this.gbPeriod.ContentPadding.Bottom = 6;
            this.gbPeriod.ContentPadding.Left = 6;
            this.gbPeriod.ContentPadding.Right = 6;
            this.gbPeriod.ContentPadding.Top = 6;
            this.gbPeriod.Controls.Add(this.ultraExpandableGroupBoxPanel2);
            resources.ApplyResources(this.gbPeriod, "gbPeriod");
            this.gbPeriod.ExpandedSize = new System.Drawing.Size(237, 208);
            this.gbPeriod.Name = "gbPeriod";
            // 
            // ultraExpandableGroupBoxPanel2
            // 
            this.ultraExpandableGroupBoxPanel2.Controls.Add(this.panel5);
            resources.ApplyResources(this.ultraExpandableGroupBoxPanel2, "ultraExpandableGroupBoxPanel2");
            this.ultraExpandableGroupBoxPanel2.Name = "ultraExpandableGroupBoxPanel2";
            // 
            // panel5
            // 
            this.panel5.BackColor = System.Drawing.Color.Transparent;
            this.panel5.Controls.Add(this.monthCalendar);
            this.panel5.Controls.Add(this.cboSeason);
            resources.ApplyResources(this.panel5, "panel5");
            this.panel5.Name = "panel5";
            // 
            // monthCalendar
            // 
            this.monthCalendar.BackColor = System.Drawing.SystemColors.Window;
            this.monthCalendar.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.monthCalendar.CalendarInfo = this.calendarInfo;
            this.monthCalendar.CalendarLook = this.calendarLook;
            resources.ApplyResources(this.monthCalendar, "monthCalendar");
            this.monthCalendar.Name = "monthCalendar";
            this.monthCalendar.UseAlternateMonthAppearances = true;
            this.monthCalendar.UseAlternateSelectedDateRanges = true;
            this.monthCalendar.WeekNumbersVisible = true;
            // 
            // calendarInfo
            // 
            this.calendarInfo.AllowAllDayEvents = false;
            dayOfWeek1.IsWorkDay = true;
            dayOfWeek1.WorkDayEndTime = new System.DateTime(2001, 12, 31, 23, 0, 0, 0);
            dayOfWeek2.WorkDayEndTime = new System.DateTime(2001, 12, 31, 23, 0, 0, 0);
            dayOfWeek3.WorkDayEndTime = new System.DateTime(2001, 12, 31, 23, 0, 0, 0);
            dayOfWeek4.WorkDayEndTime = new System.DateTime(2001, 12, 31, 23, 0, 0, 0);
            dayOfWeek5.WorkDayEndTime = new System.DateTime(2001, 12, 31, 23, 0, 0, 0);
            dayOfWeek6.WorkDayEndTime = new System.DateTime(2001, 12, 31, 23, 0, 0, 0);
            dayOfWeek7.IsWorkDay = true;
            dayOfWeek7.WorkDayEndTime = new System.DateTime(2001, 12, 31, 23, 0, 0, 0);
            this.calendarInfo.DaysOfWeek.Add(dayOfWeek1);
            this.calendarInfo.DaysOfWeek.Add(dayOfWeek2);
            this.calendarInfo.DaysOfWeek.Add(dayOfWeek3);
            this.calendarInfo.DaysOfWeek.Add(dayOfWeek4);
            this.calendarInfo.DaysOfWeek.Add(dayOfWeek5);
            this.calendarInfo.DaysOfWeek.Add(dayOfWeek6);
            this.calendarInfo.DaysOfWeek.Add(dayOfWeek7);
            this.calendarInfo.LogicalDayOffset = System.TimeSpan.Parse("05:00:00");
            this.calendarInfo.MaxSelectedDays = 50;
            this.calendarInfo.AfterAlternateSelectedDateRangeChange += new System.EventHandler(this.calendarInfo_AfterAlternateSelectedDateRangeChange);
            // 
            // calendarLook
            // 
            appearance5.BackColor = System.Drawing.SystemColors.Window;
            this.calendarLook.MonthAppearance = appearance5;
            appearance6.BackColor = System.Drawing.SystemColors.Control;
            appearance6.BackColor2 = System.Drawing.SystemColors.ControlLightLight;
            appearance6.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            this.calendarLook.MonthHeaderAppearance = appearance6;
            this.calendarLook.ViewStyle = Infragistics.Win.UltraWinSchedule.ViewStyle.MonthGrid;
            // 
            // cboSeason
            // 
            this.cboSeason.AllowNull = true;
            this.cboSeason.AutoComplete = false;
            this.cboSeason.AutoDropdown = false;
            this.cboSeason.BackColorEven = System.Drawing.Color.White;
            this.cboSeason.BackColorOdd = System.Drawing.Color.White;
            this.cboSeason.ColumnWidthDefault = 75;
            this.cboSeason.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.cboSeason.ExtendLastColumn = false;
            this.cboSeason.FormattingEnabled = true;
            this.cboSeason.LinkedColumnIndex = 0;
            this.cboSeason.LinkedTextBox = null;
            resources.ApplyResources(this.cboSeason, "cboSeason");
            this.cboSeason.Name = "cboSeason";
            this.cboSeason.NoAutoCompleteEvent = false;
            this.cboSeason.SelectedIndexChanged += new System.EventHandler(this.cboSeason_SelectedIndexChanged);
            // 
            // tsMenu
            // 
            this.tsMenu.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tsMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiSave,
            this.tsmiRefresh,
            this.tsmiPrint,
            this.toolStripSeparator1,
            this.tsbtnWorkGroups,
            this.tsbtnStages,
            this.toolStripSeparator2,
            this.tsbtnShowRoster,
            this.toolStripSeparator3,
            this.tsbtnExportToFile,
            this.toolStripSeparator4,
            this.tsbtnIntervalTasks});
            this.tsMenu.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
            resources.ApplyResources(this.tsMenu, "tsMenu");
            this.tsMenu.Name = "tsMenu";
            this.tsMenu.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            // 
            // tsmiSave
            // 
            this.tsmiSave.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.tsmiSave, "tsmiSave");
            this.tsmiSave.Name = "tsmiSave";
            this.tsmiSave.Click += new System.EventHandler(this.tsmiSave_Click);
            // 
            // tsmiRefresh
            // 
            this.tsmiRefresh.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.tsmiRefresh, "tsmiRefresh");
            this.tsmiRefresh.Name = "tsmiRefresh";
            this.tsmiRefresh.Click += new System.EventHandler(this.tsmiRefresh_Click);
            // 
            // tsmiPrint
            // 
            this.tsmiPrint.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.tsmiPrint, "tsmiPrint");
            this.tsmiPrint.Name = "tsmiPrint";
            this.tsmiPrint.Click += new System.EventHandler(this.tsmiPrint_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // tsbtnWorkGroups
            // 
            this.tsbtnWorkGroups.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.tsbtnWorkGroups, "tsbtnWorkGroups");
            this.tsbtnWorkGroups.Name = "tsbtnWorkGroups";
            this.tsbtnWorkGroups.Click += new System.EventHandler(this.tsbtnWorkGroups_Click);
            // 
            // tsbtnStages
            // 
            this.tsbtnStages.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.tsbtnStages, "tsbtnStages");
            this.tsbtnStages.Name = "tsbtnStages";
            this.tsbtnStages.Click += new System.EventHandler(this.tsbtnStages_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            // 
            // tsbtnShowRoster
            // 
            this.tsbtnShowRoster.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.tsbtnShowRoster, "tsbtnShowRoster");
            this.tsbtnShowRoster.Name = "tsbtnShowRoster";
            this.tsbtnShowRoster.Click += new System.EventHandler(this.tsbtnShowRoster_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            resources.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");
            // 
            // tsbtnExportToFile
            // 
            this.tsbtnExportToFile.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.tsbtnExportToFile, "tsbtnExportToFile");
            this.tsbtnExportToFile.Name = "tsbtnExportToFile";
            this.tsbtnExportToFile.Click += new System.EventHandler(this.tsbtnExportToFile_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            resources.ApplyResources(this.toolStripSeparator4, "toolStripSeparator4");
            // 
            // tsbtnIntervalTasks
            // 
            this.tsbtnIntervalTasks.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.tsbtnIntervalTasks, "tsbtnIntervalTasks");
            this.tsbtnIntervalTasks.Name = "tsbtnIntervalTasks";
            this.tsbtnIntervalTasks.Click += new System.EventHandler(this.toolStripButton1_Click);
            // 
            // cmsMiddle
            // 
            this.cmsMiddle.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cmsiMiddleDelete,
            this.cmsiMiddleEdit,
            this.cmsiMiddleSplit,
            this.cmssMiddle,
            this.cmsiMiddleEditShift});
            this.cmsMiddle.Name = "cmsCastTimeItems";
            resources.ApplyResources(this.cmsMiddle, "cmsMiddle");
            this.cmsMiddle.Opening += new System.ComponentModel.CancelEventHandler(this.cmsMiddle_Opening);
            // 
            // cmsiMiddleDelete
            // 
            this.cmsiMiddleDelete.Name = "cmsiMiddleDelete";
            resources.ApplyResources(this.cmsiMiddleDelete, "cmsiMiddleDelete");
            this.cmsiMiddleDelete.Click += new System.EventHandler(this.cmsiMiddleDelete_Click);
            // 
            // cmsiMiddleEdit
            // 
            this.cmsiMiddleEdit.Name = "cmsiMiddleEdit";
            resources.ApplyResources(this.cmsiMiddleEdit, "cmsiMiddleEdit");
            this.cmsiMiddleEdit.Click += new System.EventHandler(this.cmsiMiddleEdit_Click);
            // 
            // cmsiMiddleSplit
            // 
            this.cmsiMiddleSplit.Name = "cmsiMiddleSplit";
            resources.ApplyResources(this.cmsiMiddleSplit, "cmsiMiddleSplit");
            this.cmsiMiddleSplit.Click += new System.EventHandler(this.cmsiMiddleSplit_Click);
            // 
            // cmssMiddle
            // 
            this.cmssMiddle.Name = "cmssMiddle";
            resources.ApplyResources(this.cmssMiddle, "cmssMiddle");
            // 
            // cmsiMiddleEditShift
            // 
            this.cmsiMiddleEditShift.Name = "cmsiMiddleEditShift";
            resources.ApplyResources(this.cmsiMiddleEditShift, "cmsiMiddleEditShift");
            this.cmsiMiddleEditShift.Click += new System.EventHandler(this.cmsiMiddleEditShift_Click);
            // 
            // cmsBottom
            // 
            this.cmsBottom.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cmsiBottomDelete,
            this.cmsiBottomEdit,
            this.cmsiBottomAdd,
            this.cmsiBottomGenerateDailyTask,
            this.cmsiBottomDetails});
            this.cmsBottom.Name = "cmsDailyTaskItems";
            resources.ApplyResources(this.cmsBottom, "cmsBottom");
            // 
            // cmsiBottomDelete
            // 
            this.cmsiBottomDelete.Name = "cmsiBottomDelete";
            resources.ApplyResources(this.cmsiBottomDelete, "cmsiBottomDelete");
            this.cmsiBottomDelete.Click += new System.EventHandler(this.cmsiBottomDelete_Click);
            // 
            // cmsiBottomEdit
            // 
            this.cmsiBottomEdit.Name = "cmsiBottomEdit";
            resources.ApplyResources(this.cmsiBottomEdit, "cmsiBottomEdit");
            this.cmsiBottomEdit.Click += new System.EventHandler(this.cmsiBottomEdit_Click);
            // 
            // cmsiBottomAdd
            // 
            this.cmsiBottomAdd.Name = "cmsiBottomAdd";
            resources.ApplyResources(this.cmsiBottomAdd, "cmsiBottomAdd");
            this.cmsiBottomAdd.Click += new System.EventHandler(this.cmsiBottomAdd_Click);
            // 
            // cmsiBottomGenerateDailyTask
            // 
            this.cmsiBottomGenerateDailyTask.Name = "cmsiBottomGenerateDailyTask";
            resources.ApplyResources(this.cmsiBottomGenerateDailyTask, "cmsiBottomGenerateDailyTask");
            this.cmsiBottomGenerateDailyTask.Click += new System.EventHandler(this.cmsiBottomGenerateDailyTask_Click);
            // 
            // cmsiBottomDetails
            // 
            this.cmsiBottomDetails.Name = "cmsiBottomDetails";
            resources.ApplyResources(this.cmsiBottomDetails, "cmsiBottomDetails");
            this.cmsiBottomDetails.Click += new System.EventHandler(this.tsmiDetails_Click);
            // 
            // toolTip
            // 
            this.toolTip.IsBalloon = true;
            // 
            // toolTipTimer
            // 
            this.toolTipTimer.Interval = 500;
            this.toolTipTimer.Tick += new System.EventHandler(this.toolTipTimer_Tick);
            // 
            // cmsTop
            // 
            this.cmsTop.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cmsiTopEdit});
            this.cmsTop.Name = "cmsActivities";
            resources.ApplyResources(this.cmsTop, "cmsTop");
            // 
            // cmsiTopEdit
            // 
            this.cmsiTopEdit.Name = "cmsiTopEdit";
            resources.ApplyResources(this.cmsiTopEdit, "cmsiTopEdit");
            this.cmsiTopEdit.Click += new System.EventHandler(this.cmsiTopEdit_Click);
            // 
            // tsCtrlTimeEditor
            // 
            resources.ApplyResources(this.tsCtrlTimeEditor, "tsCtrlTimeEditor");
            this.tsCtrlTimeEditor.Name = "tsCtrlTimeEditor";
            // 
            // ultraExpandableGroupBoxPanel1
            // 
            this.ultraExpandableGroupBoxPanel1.Controls.Add(this.panel1);
            resources.ApplyResources(this.ultraExpandableGroupBoxPanel1, "ultraExpandableGroupBoxPanel1");
            this.ultraExpandableGroupBoxPanel1.Name = "ultraExpandableGroupBoxPanel1";
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.Transparent;
            this.panel1.Controls.Add(this.ultraMonthViewMulti2);
            this.panel1.Controls.Add(this.multiColumnComboBox1);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // ultraMonthViewMulti2
            // 
            this.ultraMonthViewMulti2.BackColor = System.Drawing.SystemColors.Window;
            this.ultraMonthViewMulti2.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            resources.ApplyResources(this.ultraMonthViewMulti2, "ultraMonthViewMulti2");
            this.ultraMonthViewMulti2.Name = "ultraMonthViewMulti2";
            this.ultraMonthViewMulti2.UseAlternateMonthAppearances = true;
            this.ultraMonthViewMulti2.UseAlternateSelectedDateRanges = true;
            this.ultraMonthViewMulti2.WeekNumbersVisible = true;
            // 
            // multiColumnComboBox1
            // 
            this.multiColumnComboBox1.AllowNull = true;
            this.multiColumnComboBox1.AutoComplete = false;
            this.multiColumnComboBox1.AutoDropdown = false;
            this.multiColumnComboBox1.BackColorEven = System.Drawing.Color.White;
            this.multiColumnComboBox1.BackColorOdd = System.Drawing.Color.White;
            this.multiColumnComboBox1.ColumnWidthDefault = 75;
            this.multiColumnComboBox1.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.multiColumnComboBox1.ExtendLastColumn = false;
            this.multiColumnComboBox1.FormattingEnabled = true;
            this.multiColumnComboBox1.LinkedColumnIndex = 0;
            this.multiColumnComboBox1.LinkedTextBox = null;
            resources.ApplyResources(this.multiColumnComboBox1, "multiColumnComboBox1");
            this.multiColumnComboBox1.Name = "multiColumnComboBox1";
            this.multiColumnComboBox1.NoAutoCompleteEvent = false;
            // 
            // frmDradaNix
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.scFull);
            this.Controls.Add(this.tsCtrlTimeEditor);
            this.Controls.Add(this.tsMenu);
            this.Controls.Add(this.gbLeft);
            this.Name = "frmDradaNix";
            this.Load += new System.EventHandler(this.frmDailyDispoChartPlan_Load);
            this.scFull.Panel1.ResumeLayout(false);
            this.scFull.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.scFull)).EndInit();
            this.scFull.ResumeLayout(false);
            this.scTop.Panel1.ResumeLayout(false);
            this.scTop.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.scTop)).EndInit();
            this.scTop.ResumeLayout(false);
            this.scBottom.Panel1.ResumeLayout(false);
            this.scBottom.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.scBottom)).EndInit();
            this.scBottom.ResumeLayout(false);
            this.cmsBottomNodeItems.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dcgNotes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbLeft)).EndInit();
            this.gbLeft.ResumeLayout(false);
            this.gbpnlLeft.ResumeLayout(false);
            this.pnlTop.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gbTaskTypes)).EndInit();
            this.gbTaskTypes.ResumeLayout(false);
            this.ultraExpandableGroupBoxPanel5.ResumeLayout(false);
            this.panel8.ResumeLayout(false);
            this.panel8.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gbWorkShifts)).EndInit();
            this.gbWorkShifts.ResumeLayout(false);
            this.ultraExpandableGroupBoxPanel4.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gbDepartment)).EndInit();
            this.gbDepartment.ResumeLayout(false);
            this.ultraExpandableGroupBoxPanel3.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gbPeriod)).EndInit();
            this.gbPeriod.ResumeLayout(false);
            this.ultraExpandableGroupBoxPanel2.ResumeLayout(false);
            this.panel5.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.monthCalendar)).EndInit();
            this.tsMenu.ResumeLayout(false);
            this.tsMenu.PerformLayout();
            this.cmsMiddle.ResumeLayout(false);
            this.cmsBottom.ResumeLayout(false);
            this.cmsTop.ResumeLayout(false);
            this.ultraExpandableGroupBoxPanel1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraMonthViewMulti2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsDisplaySettings)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Infragistics.Win.Misc.UltraExpandableGroupBox gbLeft;
        private Infragistics.Win.Misc.UltraExpandableGroupBoxPanel gbpnlLeft;
        private PlexityHide.GTP.Gantt ganttMiddle;
        private System.Windows.Forms.ToolStrip tsMenu;
        private System.Windows.Forms.ToolStripButton tsmiSave;
        private System.Windows.Forms.ContextMenuStrip cmsMiddle;
        private Jalbeno.Perso.EinsatzPlan.tsCtrlTimeEditor tsCtrlTimeEditor;
        private PlexityHide.GTP.Gantt ganttBottom;
        private System.Windows.Forms.ToolStripMenuItem cmsiMiddleDelete;
        private System.Windows.Forms.ContextMenuStrip cmsBottomNodeItems;
        private System.Windows.Forms.ToolStripMenuItem cmsiBottomAddDailyTask;
        private System.Windows.Forms.SplitContainer scFull;
        private System.Windows.Forms.SplitContainer scTop;
        private PlexityHide.GTP.Gantt ganttTop;
        private System.Windows.Forms.ContextMenuStrip cmsBottom;
        private System.Windows.Forms.ToolStripMenuItem cmsiBottomDelete;
        private System.Windows.Forms.ToolStripMenuItem cmsiBottomEdit;
        private System.Windows.Forms.ToolStripMenuItem cmsiBottomAdd;
        private System.Windows.Forms.ToolStripMenuItem cmsiBottomDetails;
        private System.Windows.Forms.ToolStripMenuItem cmsiMiddleEdit;
        private System.Windows.Forms.ToolStripMenuItem cmsiBottomAddUnboundTask;
        private System.Windows.Forms.ToolStripMenuItem cmsiBottomGenerateDailyTask;
        private System.Windows.Forms.Panel pnlTop;
        private System.Windows.Forms.CheckBox chkShift2;
        private System.Windows.Forms.CheckBox chkShift3;
        private System.Windows.Forms.CheckBox chkShift1;
        private Jalbeno.Framework.Forms.MultiColumnComboBox cboDepartment;
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.ToolStripMenuItem cmsiMiddleSplit;
        private System.Windows.Forms.Timer toolTipTimer;
        private System.Windows.Forms.Panel pnlScrlTop;
        private System.Windows.Forms.Panel pnlScrlMiddle;
        private System.Windows.Forms.Panel pnlScrlBottom;
        private System.Windows.Forms.ToolStripButton tsmiPrint;
        private System.Windows.Forms.ContextMenuStrip cmsTop;
        private System.Windows.Forms.ToolStripMenuItem cmsiTopEdit;
        private System.Windows.Forms.ToolStripButton tsmiRefresh;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton tsbtnWorkGroups;
        private System.Windows.Forms.ToolStripButton tsbtnStages;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton tsbtnShowRoster;
        private System.Windows.Forms.ToolStripSeparator cmssMiddle;
        private System.Windows.Forms.ToolStripMenuItem cmsiMiddleEditShift;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private Infragistics.Win.Misc.UltraExpandableGroupBox gbWorkShifts;
        private Infragistics.Win.Misc.UltraExpandableGroupBoxPanel ultraExpandableGroupBoxPanel4;
        private System.Windows.Forms.Panel panel3;
        private Infragistics.Win.Misc.UltraExpandableGroupBox gbDepartment;
        private Infragistics.Win.Misc.UltraExpandableGroupBoxPanel ultraExpandableGroupBoxPanel3;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel4;
        private Infragistics.Win.Misc.UltraExpandableGroupBox gbPeriod;
        private Infragistics.Win.Misc.UltraExpandableGroupBoxPanel ultraExpandableGroupBoxPanel2;
        private System.Windows.Forms.Panel panel5;
        private Infragistics.Win.UltraWinSchedule.UltraMonthViewMulti monthCalendar;
        private Jalbeno.Framework.Forms.MultiColumnComboBox cboSeason;
        private Infragistics.Win.Misc.UltraExpandableGroupBoxPanel ultraExpandableGroupBoxPanel1;
        private System.Windows.Forms.Panel panel1;
        private Infragistics.Win.UltraWinSchedule.UltraMonthViewMulti ultraMonthViewMulti2;
        private Jalbeno.Framework.Forms.MultiColumnComboBox multiColumnComboBox1;
        private System.Windows.Forms.Panel panel6;
        private Infragistics.Win.UltraWinSchedule.UltraCalendarInfo calendarInfo;
        private Infragistics.Win.UltraWinSchedule.UltraCalendarLook calendarLook;
        private System.Windows.Forms.ToolStripButton tsbtnExportToFile;
        private Infragistics.Win.Misc.UltraExpandableGroupBox gbTaskTypes;
        private Infragistics.Win.Misc.UltraExpandableGroupBoxPanel ultraExpandableGroupBoxPanel5;
        private System.Windows.Forms.Panel panel8;
        private System.Windows.Forms.CheckBox chkActivityBound;
        private System.Windows.Forms.CheckBox chkUnboundTasks;
        private System.Windows.Forms.CheckBox chkDailyTasks;
        private System.Windows.Forms.Panel panel7;
        private System.Windows.Forms.BindingSource bsDisplaySettings;
        private System.Windows.Forms.SplitContainer scBottom;
        private Jalbeno.Core.Forms.ctrlDataClassGrid dcgNotes;
        private System.Windows.Forms.ToolStripButton tsbtnIntervalTasks;
    }
}
