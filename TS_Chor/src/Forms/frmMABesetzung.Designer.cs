using System.Xml.Serialization;

namespace Jalbeno.Chor.Forms
{
    public partial class frmMABesetzung : Jalbeno.Core.Forms.Regions.ViewBase, Jalbeno.Core.Commands.IConfigurable<Jalbeno.Core.Commands.IViewConfiguration>
    {
        /// <summary>
        /// Key and section under which this view's display options are stored; renaming either
        /// loses previously saved settings.
        /// </summary>
        private static readonly Jalbeno.Core.Settings.SettingsInfo m_displaySettings = new Jalbeno.Core.Settings.SettingsInfo { Key = "CollectivDispositionSettings", Section = "Disposition" };

        #region Embedded Types
        
        /// <summary>
        /// The XmlEnum names are what gets serialized, so renaming a member keeps stored values
        /// readable only while these strings stay unchanged.
        /// </summary>
        [System.ComponentModel.TypeConverter(typeof(LocalizedEnumConverter))]
        [XmlRoot("ProductionOrWeeks")]
        public enum ProductionOrWeeks
        {
            [XmlEnum("Production")]
            Production = 0,
            [XmlEnum("Week")]
            Week = 1,
            [XmlEnum("FreePeriod")]
            FreePeriod = 2
        }

        
        /// <summary>
        /// Carries the grid cell and its cast entry to a context menu item's handler.
        /// </summary>
        private class CastDetailMenuItemData
        {
            public int Row { get; set; }
            public int Col { get; set; }
            public Jalbeno.DataClasses.Dispo.ts_DataBesetzungData Cast { get; set; }
        }

        #endregion

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMABesetzung));
            this.tsActions = new System.Windows.Forms.ToolStrip();
            this.tsbtnProductionOrWeek = new System.Windows.Forms.ToolStripDropDownButton();
            this.btnGotoLastWeek = new System.Windows.Forms.ToolStripButton();
            this.btnGotoNextWeek = new System.Windows.Forms.ToolStripButton();
            this.tscboSeasons = new Jalbeno.Framework.Forms.Controls.LookUpEditToolStripItem();
            this.tscboProductions = new Jalbeno.Framework.Forms.Controls.LookUpEditToolStripItem();
            this.ppPeriod = new Jalbeno.Core.Forms.ExtendedPeriodPickerVerticalToolStripItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.tsActionsDivision = new System.Windows.Forms.ToolStripDropDownButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbtnOpenActivityCast = new System.Windows.Forms.ToolStripButton();
            this.tssDetails = new System.Windows.Forms.ToolStripSeparator();
            this.tsbtnOpenCastDetails = new System.Windows.Forms.ToolStripButton();
            this.tssCastDetails = new System.Windows.Forms.ToolStripSeparator();
            this.cmdFunctions = new System.Windows.Forms.ToolStripDropDownButton();
            this.btnCastByCollective = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.cmdPrint = new System.Windows.Forms.ToolStripDropDownButton();
            this.tsmiPrint = new System.Windows.Forms.ToolStripMenuItem();
            this.tsbtnPrintWord = new System.Windows.Forms.ToolStripMenuItem();
            this.tsbtnPrintExcel = new System.Windows.Forms.ToolStripMenuItem();
            this.tsbtnPrintPdf = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiPrintStatistic = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiPrintCastOverviewReport = new System.Windows.Forms.ToolStripMenuItem();
            this.tsbtnRefresh = new System.Windows.Forms.ToolStripButton();
            this.cmdView = new System.Windows.Forms.ToolStripDropDownButton();
            this.tsmiShowCastNotes = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiDisplayStyle = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiDisplayBonuses = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiShowCastStatus = new System.Windows.Forms.ToolStripMenuItem();
            this.tsbtnFilter = new System.Windows.Forms.ToolStripDropDownButton();
            this.tsbtnWorkAreaFilter = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiEnableProductionContractFilter = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiEnableProductionRoleFilter = new System.Windows.Forms.ToolStripMenuItem();
            this.fg = new C1.Win.C1FlexGrid.C1FlexGrid();
            this.ctmsCast = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.kwMonthPicker1 = new Jalbeno.Framework.Forms.KWMonthPicker();
            this.ctmFixedCol = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmiOpenContract = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiOpenPerson = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiNewContract = new System.Windows.Forms.ToolStripMenuItem();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.ctmsWorkArea = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmiNewContractForWorkArea = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiShowRoleNotes = new System.Windows.Forms.ToolStripMenuItem();
            this.tsActions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.fg)).BeginInit();
            this.ctmFixedCol.SuspendLayout();
            this.ctmsWorkArea.SuspendLayout();
            this.SuspendLayout();
            // 
            // tsActions
            // 
            this.tsActions.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tsActions.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbtnProductionOrWeek,
            this.btnGotoLastWeek,
            this.btnGotoNextWeek,
            this.tscboSeasons,
            this.tscboProductions,
            this.ppPeriod,
            this.toolStripSeparator3,
            this.tsActionsDivision,
            this.toolStripSeparator2,
            this.tsbtnOpenActivityCast,
            this.tssDetails,
            this.tsbtnOpenCastDetails,
            this.tssCastDetails,
            this.cmdFunctions,
            this.toolStripSeparator1,
            this.cmdPrint,
            this.tsbtnRefresh,
            this.cmdView,
            this.tsbtnFilter});
            resources.ApplyResources(this.tsActions, "tsActions");
            this.tsActions.Name = "tsActions";
            // 
            // tsbtnProductionOrWeek
            // 
            this.tsbtnProductionOrWeek.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.tsbtnProductionOrWeek, "tsbtnProductionOrWeek");
            this.tsbtnProductionOrWeek.Name = "tsbtnProductionOrWeek";
            // 
            // btnGotoLastWeek
            // 
            this.btnGotoLastWeek.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.btnGotoLastWeek, "btnGotoLastWeek");
            this.btnGotoLastWeek.Name = "btnGotoLastWeek";
            this.btnGotoLastWeek.Click += new System.EventHandler(this.btnGotoLastWeek_Click);
            // 
            // btnGotoNextWeek
            // 
            this.btnGotoNextWeek.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.btnGotoNextWeek, "btnGotoNextWeek");
            this.btnGotoNextWeek.Name = "btnGotoNextWeek";
            this.btnGotoNextWeek.Click += new System.EventHandler(this.btnGotoNextWeek_Click);
            // 
            // tscboSeasons
            // 
            this.tscboSeasons.Margin = new System.Windows.Forms.Padding(3, 1, 0, 2);
            this.tscboSeasons.Name = "tscboSeasons";
            resources.ApplyResources(this.tscboSeasons, "tscboSeasons");
            // 
            // tscboProductions
            // 
            this.tscboProductions.Margin = new System.Windows.Forms.Padding(3, 1, 0, 2);
            this.tscboProductions.Name = "tscboProductions";
            resources.ApplyResources(this.tscboProductions, "tscboProductions");
            // 
            // ppPeriod
            // 
            this.ppPeriod.Margin = new System.Windows.Forms.Padding(3);
            this.ppPeriod.Name = "ppPeriod";
            resources.ApplyResources(this.ppPeriod, "ppPeriod");
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            resources.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");
            // 
            // tsActionsDivision
            // 
            resources.ApplyResources(this.tsActionsDivision, "tsActionsDivision");
            this.tsActionsDivision.Name = "tsActionsDivision";
            this.tsActionsDivision.DropDownItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.tsActionsDivision_DropDownItemClicked);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            // 
            // tsbtnOpenActivityCast
            // 
            this.tsbtnOpenActivityCast.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.tsbtnOpenActivityCast, "tsbtnOpenActivityCast");
            this.tsbtnOpenActivityCast.Name = "tsbtnOpenActivityCast";
            this.tsbtnOpenActivityCast.Click += new System.EventHandler(this.tsmiDetails_Click);
            // 
            // tssDetails
            // 
            this.tssDetails.Name = "tssDetails";
            resources.ApplyResources(this.tssDetails, "tssDetails");
            // 
            // tsbtnOpenCastDetails
            // 
            this.tsbtnOpenCastDetails.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.tsbtnOpenCastDetails, "tsbtnOpenCastDetails");
            this.tsbtnOpenCastDetails.Name = "tsbtnOpenCastDetails";
            this.tsbtnOpenCastDetails.Click += new System.EventHandler(this.tsbtnOpenCastDetails_Click);
            // 
            // tssCastDetails
            // 
            this.tssCastDetails.Name = "tssCastDetails";
            resources.ApplyResources(this.tssCastDetails, "tssCastDetails");
            // 
            // cmdFunctions
            // 
            this.cmdFunctions.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.cmdFunctions.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnCastByCollective});
            resources.ApplyResources(this.cmdFunctions, "cmdFunctions");
            this.cmdFunctions.Name = "cmdFunctions";
            // 
            // btnCastByCollective
            // 
            this.btnCastByCollective.Name = "btnCastByCollective";
            resources.ApplyResources(this.btnCastByCollective, "btnCastByCollective");
            this.btnCastByCollective.Click += new System.EventHandler(this.btnCastByCollective_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // cmdPrint
            // 
            this.cmdPrint.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.cmdPrint.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiPrint,
            this.tsmiPrintStatistic,
            this.tsmiPrintCastOverviewReport});
            resources.ApplyResources(this.cmdPrint, "cmdPrint");
            this.cmdPrint.Name = "cmdPrint";
            // 
            // tsmiPrint
            // 
            this.tsmiPrint.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbtnPrintWord,
            this.tsbtnPrintExcel,
            this.tsbtnPrintPdf});
            this.tsmiPrint.Name = "tsmiPrint";
            resources.ApplyResources(this.tsmiPrint, "tsmiPrint");
            // 
            // tsbtnPrintWord
            // 
            this.tsbtnPrintWord.Name = "tsbtnPrintWord";
            resources.ApplyResources(this.tsbtnPrintWord, "tsbtnPrintWord");
            this.tsbtnPrintWord.Click += new System.EventHandler(this.tsbtnPrintWord_Click);
            // 
            // tsbtnPrintExcel
            // 
            this.tsbtnPrintExcel.Name = "tsbtnPrintExcel";
            resources.ApplyResources(this.tsbtnPrintExcel, "tsbtnPrintExcel");
            this.tsbtnPrintExcel.Click += new System.EventHandler(this.tsbtnPrintExcel_Click);
            // 
            // tsbtnPrintPdf
            // 
            this.tsbtnPrintPdf.Name = "tsbtnPrintPdf";
            resources.ApplyResources(this.tsbtnPrintPdf, "tsbtnPrintPdf");
            this.tsbtnPrintPdf.Click += new System.EventHandler(this.tsbtnPrintPdf_Click);
            // 
            // tsmiPrintStatistic
            // 
            this.tsmiPrintStatistic.Name = "tsmiPrintStatistic";
            resources.ApplyResources(this.tsmiPrintStatistic, "tsmiPrintStatistic");
            this.tsmiPrintStatistic.Click += new System.EventHandler(this.tsmiPrintStatistic_Click);
            // 
            // tsmiPrintCastOverviewReport
            // 
            this.tsmiPrintCastOverviewReport.Name = "tsmiPrintCastOverviewReport";
            resources.ApplyResources(this.tsmiPrintCastOverviewReport, "tsmiPrintCastOverviewReport");
            this.tsmiPrintCastOverviewReport.Click += new System.EventHandler(this.tsmiPrintCastOverviewReport_Click);
            // 
            // tsbtnRefresh
            // 
            this.tsbtnRefresh.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.tsbtnRefresh, "tsbtnRefresh");
            this.tsbtnRefresh.Name = "tsbtnRefresh";
            this.tsbtnRefresh.Click += new System.EventHandler(this.tsbtnRefresh_Click);
            // 
            // cmdView
            // 
            this.cmdView.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.cmdView.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiShowCastNotes,
            this.tsmiShowRoleNotes,
            this.tsmiDisplayStyle,
            this.tsmiDisplayBonuses,
            this.tsmiShowCastStatus});
            resources.ApplyResources(this.cmdView, "cmdView");
            this.cmdView.Name = "cmdView";
            // 
            // tsmiShowCastNotes
            // 
            this.tsmiShowCastNotes.CheckOnClick = true;
            this.tsmiShowCastNotes.Name = "tsmiShowCastNotes";
            resources.ApplyResources(this.tsmiShowCastNotes, "tsmiShowCastNotes");
            this.tsmiShowCastNotes.Click += new System.EventHandler(this.tsmiShowCastNotes_Click);
            // 
            // tsmiDisplayStyle
            // 
            this.tsmiDisplayStyle.Name = "tsmiDisplayStyle";
            resources.ApplyResources(this.tsmiDisplayStyle, "tsmiDisplayStyle");
            // 
            // tsmiDisplayBonuses
            // 
            this.tsmiDisplayBonuses.CheckOnClick = true;
            this.tsmiDisplayBonuses.Name = "tsmiDisplayBonuses";
            resources.ApplyResources(this.tsmiDisplayBonuses, "tsmiDisplayBonuses");
            this.tsmiDisplayBonuses.Click += new System.EventHandler(this.tsmiDisplayBonuses_Click);
            // 
            // tsmiShowCastStatus
            // 
            this.tsmiShowCastStatus.CheckOnClick = true;
            this.tsmiShowCastStatus.Name = "tsmiShowCastStatus";
            resources.ApplyResources(this.tsmiShowCastStatus, "tsmiShowCastStatus");
            this.tsmiShowCastStatus.Click += new System.EventHandler(this.tsmiShowCastStatus_Click);
            // 
            // tsbtnFilter
            // 
            this.tsbtnFilter.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnFilter.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbtnWorkAreaFilter,
            this.tsmiEnableProductionContractFilter,
            this.tsmiEnableProductionRoleFilter});
            resources.ApplyResources(this.tsbtnFilter, "tsbtnFilter");
            this.tsbtnFilter.Name = "tsbtnFilter";
            // 
            // tsbtnWorkAreaFilter
            // 
            this.tsbtnWorkAreaFilter.Name = "tsbtnWorkAreaFilter";
            resources.ApplyResources(this.tsbtnWorkAreaFilter, "tsbtnWorkAreaFilter");
            this.tsbtnWorkAreaFilter.Click += new System.EventHandler(this.instrumenteToolStripMenuItem_Click);
            // 
            // tsmiEnableProductionContractFilter
            // 
            this.tsmiEnableProductionContractFilter.CheckOnClick = true;
            this.tsmiEnableProductionContractFilter.Name = "tsmiEnableProductionContractFilter";
            resources.ApplyResources(this.tsmiEnableProductionContractFilter, "tsmiEnableProductionContractFilter");
            this.tsmiEnableProductionContractFilter.Click += new System.EventHandler(this.tsmiEnableProductionContractFilter_Click);
            // 
            // tsmiEnableProductionRoleFilter
            // 
            this.tsmiEnableProductionRoleFilter.CheckOnClick = true;
            this.tsmiEnableProductionRoleFilter.Name = "tsmiEnableProductionRoleFilter";
            resources.ApplyResources(this.tsmiEnableProductionRoleFilter, "tsmiEnableProductionRoleFilter");
            this.tsmiEnableProductionRoleFilter.Click += new System.EventHandler(this.tsmiEnableProductionRoleFilter_Click);
            // 
            // fg
            // 
            this.fg.AllowDragging = C1.Win.C1FlexGrid.AllowDraggingEnum.None;
            this.fg.AllowResizing = C1.Win.C1FlexGrid.AllowResizingEnum.None;
            this.fg.AllowSorting = C1.Win.C1FlexGrid.AllowSortingEnum.None;
            resources.ApplyResources(this.fg, "fg");
            this.fg.ContextMenuStrip = this.ctmsCast;
            this.fg.DrawMode = C1.Win.C1FlexGrid.DrawModeEnum.OwnerDraw;
            this.fg.Name = "fg";
            this.fg.Rows.Count = 0;
            this.fg.Rows.DefaultSize = 17;
            this.fg.Rows.Fixed = 0;
            this.fg.ScrollOptions = C1.Win.C1FlexGrid.ScrollFlags.AlwaysVisible;
            this.fg.ShowSortPosition = C1.Win.C1FlexGrid.ShowSortPositionEnum.None;
            this.fg.StyleInfo = resources.GetString("fg.StyleInfo");
            this.fg.MouseEnterCell += new C1.Win.C1FlexGrid.RowColEventHandler(this.fg_MouseEnterCell);
            this.fg.AfterRowColChange += new C1.Win.C1FlexGrid.RangeEventHandler(this.fg_AfterRowColChange);
            this.fg.OwnerDrawCell += new C1.Win.C1FlexGrid.OwnerDrawCellEventHandler(this.fg_OwnerDrawCell);
            this.fg.KeyDown += new System.Windows.Forms.KeyEventHandler(this.fg_KeyDown);
            this.fg.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.fg_MouseDoubleClick);
            this.fg.MouseDown += new System.Windows.Forms.MouseEventHandler(this.fg_MouseDown);
            // 
            // ctmsCast
            // 
            this.ctmsCast.Name = "ctmsCast";
            resources.ApplyResources(this.ctmsCast, "ctmsCast");
            // 
            // kwMonthPicker1
            // 
            this.kwMonthPicker1.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.kwMonthPicker1, "kwMonthPicker1");
            this.kwMonthPicker1.Name = "kwMonthPicker1";
            this.kwMonthPicker1.TimeUnit = Jalbeno.Framework.Forms.KWMonthPicker.eTimeUnit.Week;
            this.kwMonthPicker1.ValueChanged += new System.EventHandler(this.kwMonthPicker1_ValueChanged);
            // 
            // ctmFixedCol
            // 
            this.ctmFixedCol.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiOpenContract,
            this.tsmiOpenPerson,
            this.tsmiNewContract});
            this.ctmFixedCol.Name = "ctmsCast";
            resources.ApplyResources(this.ctmFixedCol, "ctmFixedCol");
            // 
            // tsmiOpenContract
            // 
            this.tsmiOpenContract.Name = "tsmiOpenContract";
            resources.ApplyResources(this.tsmiOpenContract, "tsmiOpenContract");
            this.tsmiOpenContract.Click += new System.EventHandler(this.tsmiOpenContract_Click);
            // 
            // tsmiOpenPerson
            // 
            this.tsmiOpenPerson.Name = "tsmiOpenPerson";
            resources.ApplyResources(this.tsmiOpenPerson, "tsmiOpenPerson");
            this.tsmiOpenPerson.Click += new System.EventHandler(this.tsmiOpenPerson_Click);
            // 
            // tsmiNewContract
            // 
            this.tsmiNewContract.Name = "tsmiNewContract";
            resources.ApplyResources(this.tsmiNewContract, "tsmiNewContract");
            this.tsmiNewContract.Click += new System.EventHandler(this.tsmiNewContract_Click);
            // 
            // ctmsWorkArea
            // 
            this.ctmsWorkArea.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiNewContractForWorkArea});
            this.ctmsWorkArea.Name = "ctmsWorkArea";
            resources.ApplyResources(this.ctmsWorkArea, "ctmsWorkArea");
            this.ctmsWorkArea.Click += new System.EventHandler(this.tsmiNewContract_Click);
            // 
            // tsmiNewContractForWorkArea
            // 
            this.tsmiNewContractForWorkArea.Name = "tsmiNewContractForWorkArea";
            resources.ApplyResources(this.tsmiNewContractForWorkArea, "tsmiNewContractForWorkArea");
            // 
            // tsmiShowRoleNotes
            // 
            this.tsmiShowRoleNotes.CheckOnClick = true;
            this.tsmiShowRoleNotes.Name = "tsmiShowRoleNotes";
            resources.ApplyResources(this.tsmiShowRoleNotes, "tsmiShowRoleNotes");
            this.tsmiShowRoleNotes.Click += new System.EventHandler(this.tsmiShowRoleNotes_Click);
            // 
            // frmMABesetzung
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.fg);
            this.Controls.Add(this.tsActions);
            this.Controls.Add(this.kwMonthPicker1);
            this.Name = "frmMABesetzung";
            this.Load += new System.EventHandler(this.frmMABesetzung_Load);
            this.tsActions.ResumeLayout(false);
            this.tsActions.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.fg)).EndInit();
            this.ctmFixedCol.ResumeLayout(false);
            this.ctmsWorkArea.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
