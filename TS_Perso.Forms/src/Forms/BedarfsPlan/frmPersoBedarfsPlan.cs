/*
 * Provides a staff demand planning view built around countdowns, spread over four tabs: countdown
 * templates per production, applying countdowns to a production's rehearsals, templates bound to
 * an activity type, and daily task templates. Toolbar combos for season, production, countdown
 * type and activity type supply the filters for every tab. Changing tabs runs a renderer from
 * m_renderer, which builds that tab's grid once, shows only the toolbar items the tab uses and
 * sets m_dataLoader. LoadData then runs that loader. The countdown loaders reload only when their
 * stale flag is set, and OnProductionChanged sets all three flags. BeginInit and EndInit set
 * m_initializing, which keeps the combo handlers quiet while InitializeUI fills the lists, and
 * CloseView stores the season and saves pending edits.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Jalbeno.Core;
using Jalbeno.Core.Forms.Disposition;
using Jalbeno.Core.Forms.Regions;
using Jalbeno.Core.Interfaces;
using Jalbeno.Framework.Forms;
using Jalbeno.Framework.Tools;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Perso;
using Jalbeno.DataClasses.Perso.PersBedarf;
using Jalbeno.DataClasses.Security;
using Jalbeno.Perso.BedarfsPlan;
using Jalbeno.Perso.Forms.Properties;
using C1.Win.C1FlexGrid;
using Global = Jalbeno.DataClasses.Global;

namespace Jalbeno.Perso.Forms.BedarfsPlan
{
    public partial class frmPersoBedarfsPlan : ViewBase, ISupportInitialize
    {
       #region Fields

        /// <summary>
        /// Format-String
        /// </summary>
        private const string timeFormat = "HH:mm";

        /// <summary>
        /// Wraps cboSeason so it can sit inside tsMenu. The constructor creates it, and
        /// SetSeasonVisibility shows or hides it together with its label.
        /// </summary>
        private readonly ToolStripControlHost m_tscboSeason;
        /// <summary>
        /// Host for the production combo; SetProductionVisibility switches it together with
        /// lblProduktion and the season-filter checkbox host.
        /// </summary>
        private readonly ToolStripControlHost m_tscboProduction;

        /// <summary>
        /// Host for the countdown type combo, which filters all three countdown tabs and is hidden
        /// only on the daily task tab.
        /// </summary>
        private readonly ToolStripControlHost m_tscboCountDownArt;
        /// <summary>
        /// Assigned inside the Insert call in the constructor; only the activity-type template tab
        /// shows it.
        /// </summary>
        private readonly ToolStripControlHost m_tscboActivityTypes;


        /// <summary>
        /// Host for the checkbox that limits the production list to the selected season.
        /// </summary>
        private readonly ToolStripControlHost m_tschkProductionsBySeason;




        /// <summary>
        /// Grid row under the mouse when the activity context menu last opened on a data row; stays
        /// -1 until then.
        /// </summary>
        private int m_curJobsRow = -1;
        /// <summary>
        /// Row of fgPerformance that the countdown context menu was opened for. The delete and copy
        /// handlers index fgPerformance.Rows with it, so it must be set by ctxMenuCountdown_Opening
        /// before they run.
        /// </summary>
        private int m_curPerfRow = -1;



        /// <summary>
        /// True between BeginInit and EndInit. The season, production and countdown type handlers
        /// test it and do nothing while it is set; the calls do not nest, so the first EndInit
        /// clears it.
        /// </summary>
        private bool m_initializing;

        /// <summary>
        /// Parameterless signature shared by the four tab loaders.
        /// </summary>
        private delegate void DataLoader();
        /// <summary>
        /// Loader of the tab rendered last; null until the first DisplayTab call, which LoadData
        /// treats as nothing to do.
        /// </summary>
        private DataLoader m_dataLoader;
        /// <summary>
        /// Set once InitCdGrid ran on the template control, so a second display does not build its
        /// grid again.
        /// </summary>
        private bool m_vorlagenTabInitialized;
        /// <summary>
        /// Guards InitCdGrid2, which adds columns; running it twice would add the columns twice.
        /// </summary>
        private bool m_vorlagenTab2Initialized;
        /// <summary>
        /// Guards InitPerformanceGrid for the same reason: each call adds another set of columns.
        /// </summary>
        private bool m_einplanenTabInitialized;
        /// <summary>
        /// Guards InitDailyTaskGrid, which appends columns to fgDailyTask.
        /// </summary>
        private bool m_dailyTaskTemplatesInitialized;

        /// <summary>
        /// Stale flag for the production template tab. OnProductionChanged sets it and LoadCdData
        /// clears it after a reload.
        /// </summary>
        private bool m_reloadVorlagenData;
        /// <summary>
        /// Stale flag for the activity-type template tab; it is also set when the activity type
        /// changes.
        /// </summary>
        private bool m_reloadVorlagenData2;
        /// <summary>
        /// Stale flag for the applying tab; LoadEinplanenData rebuilds fgPerformance only while it
        /// is true.
        /// </summary>
        private bool m_reloadEinplanenData;


        /// <summary>
        /// Injected control that owns the production-bound template grid. The form docks its
        /// Control into pnl, listens to three of its events and asks it for the current countdown.
        /// </summary>
        private readonly ICountdownTemplatesControl m_ctrlCountdownTemplate;

        /// <summary>
        /// Parameterless signature of a tab's display routine.
        /// </summary>
        private delegate void TabRenderer();
        /// <summary>
        /// One renderer per tab page, indexed by the tab control's SelectedIndex.
        /// </summary>
        private readonly TabRenderer[] m_renderer;
        /// <summary>
        /// Used for error boxes and yes/no questions.
        /// </summary>
        private readonly IMessageService m_messageService;
        /// <summary>
        /// Deletes the task roles of an activity-type countdown before the countdown itself is
        /// deleted in fgCD2_KeyDown.
        /// </summary>
        private readonly IRoleManager m_roleManager;
        /// <summary>
        /// Answers the two permission questions that set the grids of the applying tab and the
        /// activity-type tab to writable.
        /// </summary>
        private readonly ICountDownManager m_countDownManager;
        /// <summary>
        /// Designer container; the binding sources and context menus are created with it, so
        /// Dispose releases them through it.
        /// </summary>
        private IContainer components;
        private MultiColumnComboBox cboSeason;
        private MultiColumnComboBox cboProduction;
        private ContextMenuStrip ctxMenuCountdown;
        private ToolStripMenuItem neueCountdownAktivitätToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem2;
        private ToolStripMenuItem countdownAktivitätLöschenToolStripMenuItem;
        private ContextMenuStrip ctxMenuActivities;
        private ToolStripMenuItem neueAufgabeDefinierenToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem1;
        private ToolStripMenuItem geplanteAufgabeLöschenToolStripMenuItem;
        private MultiColumnComboBox cboCountDownArt;
        private ToolStrip tsMenu;
        private ToolStripLabel lblSpielzeit;
        private ToolStripLabel lblProduktion;
        private ToolStripLabel lblCountdownart;
        private ToolStripButton btnCountdownEinplanen;
        /// <summary>
        /// Its AddingNew handler builds a technical task for the activity in fgPerformance's
        /// current row.
        /// </summary>
        private BindingSource bsJobs;
        /// <summary>
        /// Data source of fgCD2. LoadCdData2 replaces its DataSource, and its AddingNew handler
        /// creates activity-type templates.
        /// </summary>
        private BindingSource bsCD2;

        private SplitContainer splitContainer5;
        private C1.Win.C1FlexGrid.C1FlexGrid c1FlexGrid1;
        private SplitContainer splitContainer6;
        private C1.Win.C1FlexGrid.C1FlexGrid c1FlexGrid2;
        private C1.Win.C1FlexGrid.C1FlexGrid c1FlexGrid3;
        private TabPage tabPage5;
        private SplitContainer splitContainer7;
        private C1.Win.C1FlexGrid.C1FlexGrid fgCD2;
        private ToolStrip tsUnboundCountdownHeader;
        private ToolStripLabel toolStripLabel14;
        private TabPage tabPage2;
        private SplitContainer splitContainer3;
        private C1.Win.C1FlexGrid.C1FlexGrid fgPerformance;
        private ToolStrip tsPerformanceHeader;
        private ToolStripLabel toolStripLabel9;
        private TabPage tabPage1;
        private SplitContainer splitContainer1;
        private ToolStrip tsCountdownHeader;
        private ToolStripLabel toolStripLabel7;
        private TabControl tcDemand;
        /// <summary>
        /// Task pane of the applying tab; OnAuffChanged gives it the activity of the selected
        /// fgPerformance row, or null.
        /// </summary>
        private ctrlActivityTasks ctrlActivityTasks;

        private TabPage tpDailyBoundTasks;
        private C1.Win.C1FlexGrid.C1FlexGrid c1FlexGrid4;
        private SplitContainer splitContainer9;
        private C1.Win.C1FlexGrid.C1FlexGrid c1FlexGrid5;
        private C1.Win.C1FlexGrid.C1FlexGrid c1FlexGrid6;
        /// <summary>
        /// Binding source of fgDailyTask; LoadDailyTaskData refills it on every display of that
        /// tab.
        /// </summary>
        private BindingSource bsDailyTask;
        private Core.Forms.ctrlDataClassGrid fgDailyTask;
        private ToolStripButton tsbtnCopyCountdownTemplate;
        private Panel pnl;
        private CheckBox chkProductionsBySeason;
        /// <summary>
        /// Lookup editor whose EditValue is read as a ts_DataAuffTyp by the activity-type tab's
        /// loader and its AddingNew handler.
        /// </summary>
        private DevExpress.XtraEditors.LookUpEdit cboActivityTypes;
        private ToolStripLabel tslblActivityType;
        private ToolStripButton btnAddCountDownAll;
        /// <summary>
        /// Task pane for the production template tab; it follows the template control's current
        /// countdown.
        /// </summary>
        private CountDownTasksControl countDownTasksControl1;
        /// <summary>
        /// Task pane for the activity-type tab; fgCD2_AfterRowColChange feeds it the countdown in
        /// fgCD2's current row.
        /// </summary>
        private CountDownTasksControl countDownTasksUnbound;
        #endregion

        #region Constructor

        /// <summary>
        /// C'tor.
        /// </summary>
        /// <param name="messageService"></param>
        /// <param name="roleManager"></param>
        /// <param name="control"></param>
        /// <param name="countDownManager"></param>
        public frmPersoBedarfsPlan(IMessageService messageService, IRoleManager roleManager, ICountdownTemplatesControl control, ICountDownManager countDownManager)
        {
            // The dependencies are stored before the designer check, so they are set even in the
            // designer.
            m_messageService = messageService;
            m_roleManager = roleManager;
            m_ctrlCountdownTemplate = control;
            m_countDownManager = countDownManager;

            InitializeComponent();

            // Nicht im Designer anzeigen
            if (DesignUtilities.InDesignMode)
            {
                // In the designer the toolbar hosts, the event hookups and the renderer table are
                // left unset.
                return;
            }
            

            // The "new countdown activity" item and its separator are hidden, so this menu offers
            // only the delete item.
            neueCountdownAktivitätToolStripMenuItem.Available = false;
            toolStripMenuItem2.Available = false;

            // Docking the template control into pnl places it in the first tab, above the task
            // pane in the other split panel.
            m_ctrlCountdownTemplate.Control.Parent = this.pnl;
            m_ctrlCountdownTemplate.Control.Dock = DockStyle.Fill;
            // The task pane follows the template grid's current row and is cleared when the
            // template control deletes a countdown.
            m_ctrlCountdownTemplate.fg_AfterRowColChange += fgCD_AfterRowColChange;
            // New rows in the template control come from bsCD_AddingNew, which ties them to the
            // selected production and countdown type.
            m_ctrlCountdownTemplate.bs_AddingNew += bsCD_AddingNew;
            m_ctrlCountdownTemplate.CountDownDeleted += this.CtrlCountdownTemplateCountDownDeleted;

            // Each host gets a four pixel right margin, which separates it from the next toolbar
            // item.
            m_tscboSeason = new ToolStripControlHost(cboSeason) { Margin = new Padding(0, 0, 4, 0) };
            m_tscboProduction = new ToolStripControlHost(cboProduction) { Margin = new Padding(0, 0, 4, 0) };
            m_tschkProductionsBySeason = new ToolStripControlHost(chkProductionsBySeason) { Margin = new Padding(0, 0, 4, 0) };
            m_tscboCountDownArt = new ToolStripControlHost(cboCountDownArt) { Margin = new Padding(0, 0, 4, 0) };


            // Items are inserted from the highest index down, so each earlier index still points
            // at the original label. The result puts every control right after its label: season,
            // production, season checkbox, countdown type, activity type, then the buttons.
            tsMenu.Items.Insert(4, m_tscboActivityTypes = new ToolStripControlHost(this.cboActivityTypes) { Margin = new Padding(0, 0, 4, 0), });
            tsMenu.Items.Insert(3, m_tscboCountDownArt);

            // Trace with the designer order 0 lblSpielzeit, 1 lblProduktion, 2 lblCountdownart, 3
            // tslblActivityType, 4 first button. Insert(4) puts the activity type host after
            // tslblActivityType and Insert(3) puts the countdown type host after lblCountdownart.
            // The first Insert(2) places the checkbox after lblProduktion. The second Insert(2)
            // then pushes the checkbox one step right, so the production combo comes before it.
            // Insert(1) finally puts the season host after lblSpielzeit.
            tsMenu.Items.Insert(2, this.m_tschkProductionsBySeason);
            tsMenu.Items.Insert(2, this.m_tscboProduction);
            tsMenu.Items.Insert(1, this.m_tscboSeason);

            // The three header strips get a renderer without background, border or rounded edges,
            // so they draw only their label.
            tsCountdownHeader.Renderer = new CustomizableToolStripRenderer { RoundedEdges = false, ShowBackground = false, ShowBorder = false };
            tsPerformanceHeader.Renderer = new CustomizableToolStripRenderer { RoundedEdges = false, ShowBackground = false, ShowBorder = false };
            tsUnboundCountdownHeader.Renderer = new CustomizableToolStripRenderer { RoundedEdges = false, ShowBackground = false, ShowBorder = false };

            // Only rehearsal types that are not themselves countdown types are offered for
            // activity-bound templates.
            cboActivityTypes.Properties.DataSource = Global.ts_evt.BasicCache.GetData_C<ts_DataAuffTyp_C>(ts_BasicData.ActivityTypes).Where(at => at.IsRehearsal && !at.IsCountDownTyp).ToList();

            // The order must match the tab pages in tcDemand: templates per production, applying
            // countdowns, templates per activity type, daily tasks. DisplayTab picks the renderer
            // by the selected tab index.
            m_renderer = new[] { new TabRenderer(DisplayCdVorlagen), new TabRenderer(DisplayCdEinplanen), new TabRenderer(DisplayCdVorlagen2), new TabRenderer(DisplayDailyTaskTemplates) };
        }


        /// <summary>
        /// Clears the task pane so it no longer shows the countdown that was just deleted.
        /// </summary>
        void CtrlCountdownTemplateCountDownDeleted(object sender, EventArgs e)
        {
            this.countDownTasksControl1.CountDown = null;
        }

        /// <summary>
        /// Comes from the template control, which owns that grid and its binding.
        /// </summary>
        private ts_DataCountDown CurrentCountDown
        {
            get
            {
                return this.m_ctrlCountdownTemplate.CurrentCountDown;
            }
        }

        /// <summary>
        /// The countdown behind fgCD2's current row, taken from bsCD2.
        /// </summary>
        private ts_DataCountDown CurrentUnboundCountDown
        {
            get
            {
                // The lambda looks up the binding source item at the data index and casts it with
                // as, so an item of another type gives null.
                return fgCD2.GetDataObject<BindingSource, ts_DataCountDown>((bs, index) => bs[index] as ts_DataCountDown);
            }
        }

        #endregion


        #region Initialization

        /// <summary>
        /// Builds the tree grid for applying countdowns. Top-level rows are the production's
        /// rehearsals and child rows are their planned countdown activities. Editing depends on
        /// CurrentUserCanApplyCountDowns; the per-row rules are in fgPerformance_StartEdit.
        /// </summary>
        private void InitPerformanceGrid()
        {
            // Editing on this tab depends on the right to apply countdowns, not on the template
            // write right used by fgCD2.
            bool writable = m_countDownManager.CurrentUserCanApplyCountDowns();

            // LoadEinplanenData adds all rows in code, so the grid itself never adds or deletes
            // rows.
            fgPerformance.AllowAddNew = false;
            fgPerformance.AllowEditing = writable;
            fgPerformance.AllowDelete = false;

            // Columns are defined by hand and the rows are filled by name, so automatic columns
            // would get in the way.
            fgPerformance.AutoGenerateColumns = false;
            // Column 0 is the fixed row-header column. The added columns start at index 1, so
            // "Datum" carries the tree.
            fgPerformance.Cols[0].Width = 24;
            // The cursor marks the current row, which drives the task pane through
            // fgPerformance_SelChange.
            fgPerformance.ShowCursor = true;



            fgPerformance.Tree.Column = 1;
            fgPerformance.Tree.Style = TreeStyleFlags.Symbols | TreeStyleFlags.Lines;
            // Owner draw makes the grid call fgPerformance_OwnerDrawCell for every cell, where the
            // row styles are chosen.
            fgPerformance.DrawMode = DrawModeEnum.OwnerDraw;

            // Style s0 colours top-level rows and s1 colours child rows; see
            // fgPerformance_OwnerDrawCell.
            CellStyle s = fgPerformance.Styles.Add("s0");
            s.BackColor = Color.LightSteelBlue;
            s.ForeColor = Color.Black;
            s = fgPerformance.Styles.Add("s1");
            s.BackColor = Color.Lavender;
            s.ForeColor = Color.Black;


            // The date shows only on rehearsal rows; countdown rows leave it empty and carry only
            // times.
            Column col = fgPerformance.Cols.Add();
            col.Name = "Datum";
            col.Caption = Resources.frmPersoBedarfsPlan_DateCaption;
            col.AllowEditing = false;

            col = fgPerformance.Cols.Add();
            // Typed as DateTime with the HH:mm format, so the cell shows only the time, and
            // fgPerformance_AfterEdit parses the cell text back.
            col.Name = "VonZeit";
            col.Caption = Resources.frmPersoBedarfsPlan_StartTimeCaption;
            col.Width = 60;
            col.DataType = typeof(DateTime);
            col.Format = timeFormat;
            col.AllowEditing = true;

            col = fgPerformance.Cols.Add();
            col.Name = "BisZeit";
            col.Caption = Resources.frmPersoBedarfsPlan_EndTimeCaption;
            col.Width = 60;
            col.DataType = typeof(DateTime);
            col.Format = timeFormat;
            col.AllowEditing = true;

            // Holds the type number. On rehearsal rows that are performances it holds a plain text
            // instead, which the map cannot resolve.
            col = fgPerformance.Cols.Add();
            col.Name = "AuffTNr";
            col.Caption = "Typ";
            col.Width = 120;
            // Only countdown activity types can be chosen for child rows.
            col.DataMap = Global.ts_evt.BasicCache.GetData_C<ts_DataAuffTyp_C>(ts_BasicData.ActivityTypes).Where(d => d.IsCountDownTyp).ToDictionary(d => d.AuffTNr);
            col.AllowEditing = true;

            col = fgPerformance.Cols.Add();
            col.Name = "ZrNr";
            col.Caption = Resources.frmPersoBedarfsPlan_StageCaption;
            col.Width = 150;
            // The map is keyed by StageId, so a ZrNr value shows as the matching stage.
            col.DataMap = Global.ts_evt.BasicCache.GetData_C<ts_DataBuehne_C>(ts_BasicData.Stages).ToDictionary(i => i.StageId);
            col.AllowEditing = true;

            col = fgPerformance.Cols.Add();
            col.Name = "Bemerkung";
            col.Caption = Resources.frmPersoBedarfsPlan_DescriptionCaption;
            col.DataType = typeof(string);
            col.AllowEditing = true;

            col = fgPerformance.Cols.Add();
            col.Name = "BemerkungTechnik";
            col.Caption = Resources.frmPersoBedarfsPlan_DescriptionTechnicalCaption;
            col.DataType = typeof(string);
            col.AllowEditing = true;

            // Marks a rehearsal for planning. The value is never written to the activity; see
            // fgPerformance_AfterEdit.
            col = fgPerformance.Cols.Add();
            col.Name = "AddCountDown";
            col.Caption = Resources.frmPersoBedarfsPlan_AddCountDownCaption;
            col.DataType = typeof(bool);
            col.AllowEditing = true;

            col = fgPerformance.Cols.Add();
            // Hidden key of the activity; the copy menu item and bsJobs_AddingNew read it from the
            // row.
            col.Name = "AuffNr";
            col.DataType = typeof(int);
            col.AllowEditing = false;
            col.Visible = false;

            fgPerformance.ExtendLastCol = true;

            fgPerformance.Tree.Column = 1;
        }

        /// <summary>
        /// Grid for countdown templates bound to an activity type instead of a production. Column
        /// positions matter: the unbound value handlers address BeforeOffset, AfterOffset and
        /// #DurationMin as columns 2, 3 and 4, counting the fixed column 0.
        /// </summary>
        private void InitCdGrid2()
        {
            // One right controls adding, editing and deleting countdowns on the activity-type tab.
            bool writable = m_countDownManager.CurrentUserCanWriteCountDowns();

            fgCD2.AllowAddNew = writable;
            fgCD2.AllowEditing = writable;
            fgCD2.AllowDelete = writable;
            fgCD2.AutoGenerateColumns = false;
            fgCD2.Cols[0].Width = 24;
            fgCD2.ShowCursor = true;
            // Lets the grid show error information reported by the bound objects.
            fgCD2.ShowErrors = true;
            fgCD2.ExtendLastCol = true;
            // Needed so fgCD2_OwnerDrawCell can give all data cells the s0 style.
            fgCD2.DrawMode = DrawModeEnum.OwnerDraw;

            CellStyle s = fgCD2.Styles.Add("s0");
            s.BackColor = Color.Lavender;
            s.ForeColor = Color.Black;

            // Offers only activity types with a category above zero that are not countdown types
            // themselves.
            Column col = fgCD2.Cols.Add();
            col.Name = "AufftNr";
            col.Caption = Resources.frmPersoBedarfsPlan_ActivityCaption;
            col.DataMap = Global.ts_evt.BasicCache.GetData_C<ts_DataAuffTyp_C>(ts_BasicData.ActivityTypes).Where(d => d.CategoryID > 0 && !d.IsCountDownTyp).ToDictionary(d => d.AuffTNr);
            col.AllowEditing = true;

            col = fgCD2.Cols.Add();
            // BeforeOffset and AfterOffset are two views of the single signed value
            // BeginnOffsetMinutes.
            col.Name = "BeforeOffset";
            col.Caption = "vor Akt.-Begin";
            col.DataType = typeof(string);
            // The mask takes four digits as hours and minutes. The text goes to
            // fgCD2_SetUnboundValue, which turns it into minutes.
            col.EditMask = "00:00";
            col.AllowEditing = true;

            col = fgCD2.Cols.Add();
            col.Name = "AfterOffset";
            col.Caption = "nach Akt.-Ende";
            col.DataType = typeof(string);
            col.EditMask = "00:00";
            col.AllowEditing = true;

            col = fgCD2.Cols.Add();
            // Holds no field of its own: fgCD2_GetUnboundValue shows DurationMinutes here, and
            // fgCD2_SetUnboundValue writes edits back into it.
            col.Name = "#DurationMin";
            col.Caption = "Dauer";
            col.DataType = typeof(string);
            col.EditMask = "00:00";
            col.AllowEditing = true;

            col = fgCD2.Cols.Add();
            col.Name = "ZrNr";
            col.Caption = Resources.frmPersoBedarfsPlan_StageCaption;
            // Unlike the applying grid, this stage map is keyed by the stage's Value.
            col.DataMap = Global.ts_evt.BasicCache.GetData_C<ts_DataBuehne_C>(ts_BasicData.Stages).ToDictionary(stage => stage.Value);
            col.AllowEditing = true;

            col = fgCD2.Cols.Add();
            col.Name = "Bemerkung";
            col.Caption = Resources.frmPersoBedarfsPlan_DescriptionCaption;
            col.DataType = typeof(string);
            col.AllowEditing = true;

            col = fgCD2.Cols.Add();
            col.Name = "BemerkungTechnik";
            col.Caption = Resources.frmPersoBedarfsPlan_DescriptionTechnicalCaption;
            col.DataType = typeof(string);
            col.AllowEditing = true;

            // A bound flag on the template, edited straight from the grid and saved by
            // fg_AfterEdit.
            col = fgCD2.Cols.Add();
            col.Name = "AutoCreate";
            col.Caption = Resources.frmPersoBedarfsPlan_AutoCreateCaption;
            col.DataType = typeof(bool);
            col.AllowEditing = true;

            // Hidden key column of the template.
            col = fgCD2.Cols.Add();
            col.Name = "CountDownID";
            col.Caption = "CDID";
            col.DataType = typeof(int);
            col.AllowEditing = false;
            col.Visible = false;

            // Hidden store of the signed offset that columns 2 and 3 read and write; negative
            // means before the activity begins.
            col = fgCD2.Cols.Add();
            col.Name = "BeginnOffsetMinutes";
            col.Caption = Resources.frmPersoBedarfsPlan_StartOffsetCaption;
            col.DataType = typeof(int);
            col.AllowEditing = true;
            col.Visible = false;

            // Hidden duration in minutes. GetUnboundValue converts it with Convert.ToInt32, which
            // rounds to the nearest whole minute, with ties going to the even value: 90.5 shows as
            // 90 and 91.5 as 92.
            col = fgCD2.Cols.Add();
            col.Name = "DurationMinutes";
            col.DataType = typeof(float);
            col.Format = "F";
            col.Visible = false;
            col.Visible = false;

            // Hidden production number; templates on this tab are created without a production.
            col = fgCD2.Cols.Add();
            col.Name = "Stueck";
            col.Caption = Resources.frmPersoBedarfsPlan_ProductionNoCaption;
            col.DataType = typeof(int);
            col.AllowEditing = false;
            col.Visible = false;
        }

        private void InitDailyTaskGrid()
        {
            // Writing needs a user group with write access to Betriebsdaten in the Theater module.
            bool writable = Global.ts_evt.Security.User.UserGroups.Any(n => n.Schreiben == GroupRight.Schreiben && n.Berechtigungsbereich == ts_DataUserGruppe.ts_Berechtigungsbereich.Betriebsdaten && n.Gruppe.Modul == ts_Module.Theater);

            // One right controls adding, editing and deleting on the daily task grid.
            fgDailyTask.AllowAddNew = writable;
            fgDailyTask.AllowEditing = writable;
            fgDailyTask.AllowDelete = writable;
            // Overrides the designer setting, which is false.
            fgDailyTask.EnableSmartSave = true;

            // Task name and position are free text.
            fgDailyTask.Columns.Add(new Core.Forms.Grid.GridColumn("Rolle", Resources.frmPersoBedarfsPlan_TaskCaption, typeof(string)));
            fgDailyTask.Columns.Add(new Core.Forms.Grid.GridColumn("Pos", Resources.frmPersoBedarfsPlan_PosCaption, typeof(string)));
            // The work groups offered are those without a module or flagged for Theater.
            fgDailyTask.Columns.Add(new Core.Forms.Grid.LookupGridColumn("ABGruppe", Resources.frmPersoBedarfsPlan_WorkgroupCaption, typeof(ts_DataABGruppe), 100, new Core.Forms.Grid.GridColumnLookupConfiguration { DisplayMember = "Bezeichnung", DataSource = Global.ts_evt.BasicCache.GetData_C<ts_DataABGruppe_C>(ts_BasicData.ABGroups).Where(n => n.Module == ts_Module.Keine || n.Module.IsFlaggedWith(ts_Module.Theater)).ToList() }));
            // Count and both offsets are whole numbers; the offsets are entered as plain integers,
            // not in the hours and minutes mask used by fgCD2.
            fgDailyTask.Columns.Add(new Core.Forms.Grid.GridColumn("Anzahl", Resources.frmPersoBedarfsPlan_CountCaption, typeof(int)));
            fgDailyTask.Columns.Add(new Core.Forms.Grid.GridColumn("StartOffset", Resources.frmPersoBedarfsPlan_Daily_StartOffsetCaption, typeof(int)));
            fgDailyTask.Columns.Add(new Core.Forms.Grid.GridColumn("EndOffset", Resources.frmPersoBedarfsPlan_Daily_EndOffsetCaption, typeof(int)));
            // Both flags are edited as checkboxes.
            fgDailyTask.Columns.Add(new Core.Forms.Grid.GridColumn("Exklusiv", Resources.frmPersoBedarfsPlan_ExclusivCaption, typeof(bool)));
            fgDailyTask.Columns.Add(new Core.Forms.Grid.GridColumn("IsInactive", Resources.frmPersoBedarfsPlan_IsInactiveCaption, typeof(bool)));


            // LoadDailyTaskData later replaces the DataSource of this binding source, not the
            // grid's own DataSource.
            fgDailyTask.DataSource = bsDailyTask;
            fgDailyTask.DALObject = new ts_DataBesetzungStd_C(Global.ts_evt.aktConnection, -1);
        }

        /// <summary>
        /// Initialisiert die UserControls
        /// </summary>
        private void InitializeUI()
        {
            // Suppress event handling
            this.BeginInit();

            // Productions are identified by SNr and listed with title and staging side by side.
            cboProduction.ValueMember = "SNr";
            cboProduction.DisplayMember = "Titel";
            cboProduction.ColumnNames = "Titel,Inszenierung";
            cboProduction.ColumnWidths = "130,70";

            // Seasons with SpzNr 0 are left out of the list.
            var seasons = Global.ts_evt.BasicCache.GetData_C<ts_DataSpielzeit_C>(ts_BasicData.Seasons).Where(n => n.SpzNr != 0).ToArray();

            // Seasons are identified by SpzNr and list only their name.
            cboSeason.ValueMember = "SpzNr";
            cboSeason.DisplayMember = "SpzBez";
            cboSeason.ColumnNames = "SpzBez";
            cboSeason.DataSource = seasons;

            // With no season in the list nothing is selected and OnSeasonChanged is not called, so
            // the production combo stays empty.
            if (cboSeason.Items.Count > 0)
            {
                // The stored setting is the season's key, since CloseView writes Value; it is not
                // a list position. The first season is the default.
                int itemIndex = ts_DataSetting_C.GetUserSetting(Name, cboSeason.Name, seasons[0].Value);
                // The stored key is resolved to the season object through the cache, and that
                // object is made the selection.
                cboSeason.SelectedItem = Global.ts_evt.BasicCache.GetDataByPK<ts_DataSpielzeit>(ts_BasicData.Seasons, itemIndex);

                // Season change handlers are suppressed during init, so the production list is
                // filled by this explicit call.
                OnSeasonChanged();
            }


            // The display member is spelled Bezeichung and must match the property name of the
            // countdown type exactly.
            cboCountDownArt.DisplayMember = "Bezeichung";
            cboCountDownArt.ColumnNames = "Bezeichung";
            cboCountDownArt.DataSource = Global.ts_evt.BasicCache.GetData_C<ts_DataCountDownArt_C>(ts_BasicData.CountDownArts);
            // Selecting the first countdown type here triggers no reload because of the init flag;
            // loading happens in PersoBedarfsPlan_Load.
            if (cboCountDownArt.Items.Count > 0)
                cboCountDownArt.SelectedIndex = 0;


            // The keys must match those used in CloseView.
            countDownTasksControl1.LoadColumnSettings("ProductionBound");
            countDownTasksUnbound.LoadColumnSettings("Unbound");

            // Enable eventhandling
            this.EndInit();
        }

        /// <summary>
        /// Removes the current row from the binding source only when Delete reports success. A
        /// thrown error is shown and the row stays. Nothing happens without a current data row or
        /// with an unbound grid.
        /// </summary>
        private void DeleteSelectedData(C1.Win.C1FlexGrid.C1FlexGrid grid)
        {
            // GetDataIndex maps the grid's current row to a binding source position, and a
            // negative value means no data row is current.
            int currentIndex = grid.GetDataIndex();
            if (currentIndex >= 0)
            {
                BindingSource bs = grid.DataSource as BindingSource;
                if (bs != null)
                {
                    ts_DataClass item = bs[currentIndex] as ts_DataClass;
                    if (item != null)
                    {
                        try
                        {
                            // If Delete returns false, the row stays and no message is shown; only
                            // a thrown exception reaches the error box.
                            if (item.Delete())
                                bs.RemoveAt(currentIndex);
                        }
                        catch (Exception ex)
                        {
                            m_messageService.ShowError(Resources.DeleteDataError, ex);
                        }
                    }
                }
            }
        }
        #endregion

        #region Data Loading

        /// <summary>
        /// Runs the loader of the tab last shown by DisplayTab; does nothing before any tab was
        /// displayed.
        /// </summary>
        private void LoadData()
        {
            // The loader of the previously shown tab stays in place until DisplayTab replaces it,
            // so DisplayTab must run first.
            if (m_dataLoader != null)
                m_dataLoader();
        }


        /// <summary>
        /// An index outside the renderer table is ignored.
        /// </summary>
        private void DisplayTab(int tabIndex)
        {
            // The bounds check covers SelectedIndex -1 and any tab page without a renderer.
            if (tabIndex.InBoundsOf(m_renderer))
            {
                TabRenderer render = m_renderer[tabIndex];
                if (render != null)
                    render();
            }
        }

        #endregion

        #region User manipulation

        private void OnSeasonChanged()
        {
            // The as-cast gives null when nothing is selected, and the production list is then
            // rebuilt with a null season.
            ts_DataSpielzeit selectedSeason = cboSeason.SelectedItem as ts_DataSpielzeit;
            ReloadProductionCBDataSource(selectedSeason);
        }

        private void OnAuffChanged(ts_DataAuff auff)
        {
            // A null activity clears the task pane.
            ctrlActivityTasks.Activity = auff;
        }

        /// <summary>
        /// Reapplies the previously selected production after the refill. With the checkbox
        /// unchecked all productions are listed, not just the season's; jokers and empty
        /// productions are excluded either way. An empty result leaves the combo without a data
        /// source.
        /// </summary>
        private void ReloadProductionCBDataSource(ts_DataSpielzeit spielzeit)
        {
            // The selection is taken before DataSource is replaced, because the new list starts
            // without that selection.
            object selectedProduction = cboProduction.SelectedItem;

            // Both filters exclude jokers and empty productions; only the checked state decides
            // whether Season is set.
            var filter = chkProductionsBySeason.Checked ? new ProductionFilter { Season = spielzeit, WithJoker = false, WithEmpty = false } : new ProductionFilter { WithJoker = false, WithEmpty = false };

            ts_DataStueck_C productions = new ts_DataStueck_C(Global.ts_evt.aktConnection, filter);
            // The collection is loaded from the database with the filter when it is constructed.
            if (productions.Count > 0)
                cboProduction.DataSource = productions;
            else
                cboProduction.DataSource = null;

            // The old object is set again only if there was one; whether it matches an item of the
            // new list is up to the combo.
            if (selectedProduction != null)
                cboProduction.SelectedItem = selectedProduction;

        }

        /// <summary>
        /// All three countdown tabs are marked stale, but only the current tab's loader runs now;
        /// the others reload when next displayed. Daily tasks do not depend on the production and
        /// have no flag.
        /// </summary>
        private void OnProductionChanged()
        {
            // A chained assignment, so all three flags become true in one statement.
            m_reloadEinplanenData = m_reloadVorlagenData = m_reloadVorlagenData2 = true;

            LoadData();
        }

        #region Countdown UI

        // Show data Cd Einplanen
        private void DisplayCdEinplanen()
        {
            // The grid is built once on first display, and a load is forced.
            if (!m_einplanenTabInitialized)
            {
                InitPerformanceGrid();
                m_einplanenTabInitialized = true;
                m_reloadEinplanenData = true;
            }
            // On this tab the two planning buttons are shown and the copy template button is
            // hidden; every filter except the activity type is in use.
            btnAddCountDownAll.Visible = true;
            btnCountdownEinplanen.Visible = true;
            SetCopyCountDownTemplateVisibility(false);
            SetCountDownTypeVisibility(true);
            SetProductionVisibility(true);
            SetSeasonVisibility(true);
            SetActivityTypeVisibility(false);
            // The loader is only assigned here, so LoadData must run after DisplayTab.
            m_dataLoader = LoadEinplanenData;
        }

        // Show data Cd vorlagen
        private void DisplayCdVorlagen()
        {
            // The template control builds its grid itself; this form only asks for it once and
            // forces the first load.
            if (!m_vorlagenTabInitialized)
            {
                // Called only here, on the first display of the production template tab.
                m_ctrlCountdownTemplate.InitCdGrid();
                m_vorlagenTabInitialized = true;
                m_reloadVorlagenData = true;
            }
            btnCountdownEinplanen.Visible = false;
            btnAddCountDownAll.Visible = false;
            // Copying templates is offered on both template tabs.
            SetCopyCountDownTemplateVisibility(true);
            SetCountDownTypeVisibility(true);
            SetProductionVisibility(true);
            SetSeasonVisibility(true);
            SetActivityTypeVisibility(false);
            m_dataLoader = LoadCdData;
        }

        // Show data Cd vorlagen 2
        private void DisplayCdVorlagen2()
        {
            // The first display builds fgCD2's columns and forces a load.
            if (!m_vorlagenTab2Initialized)
            {
                InitCdGrid2();
                m_vorlagenTab2Initialized = true;
                m_reloadVorlagenData2 = true;
            }

            btnAddCountDownAll.Visible = false;
            btnCountdownEinplanen.Visible = false;
            SetCopyCountDownTemplateVisibility(true);
            SetCountDownTypeVisibility(true);
            // Templates here do not depend on a production or season, so those filters are hidden
            // and the activity type filter is shown instead.
            SetProductionVisibility(false);
            SetSeasonVisibility(false);
            SetActivityTypeVisibility(true);
            m_dataLoader = LoadCdData2;
        }

        /// <summary>
        /// Only the template tabs show the copy button.
        /// </summary>
        private void SetCopyCountDownTemplateVisibility(bool visible)
        {
            this.tsbtnCopyCountdownTemplate.Visible = visible;
        }

        /// <summary>
        /// The host and its label are switched together so neither is left alone on the toolbar.
        /// </summary>
        private void SetActivityTypeVisibility(bool visible)
        {
            m_tscboActivityTypes.Visible = visible;
            tslblActivityType.Visible = visible;
        }

        /// <summary>
        /// The countdown type is hidden only on the daily task tab.
        /// </summary>
        private void SetCountDownTypeVisibility(bool visible)
        {
            m_tscboCountDownArt.Visible = visible;
            lblCountdownart.Visible = visible;
        }

        /// <summary>
        /// The checkbox belongs to the production filter and is hidden with it.
        /// </summary>
        private void SetProductionVisibility(bool visible)
        {
            this.lblProduktion.Visible = visible;
            this.m_tscboProduction.Visible = visible;
            this.m_tschkProductionsBySeason.Visible = visible;
        }

        /// <summary>
        /// The season combo is used only by the production template tab and the applying tab.
        /// </summary>
        private void SetSeasonVisibility(bool visible)
        {
            this.lblSpielzeit.Visible = visible;
            this.m_tscboSeason.Visible = visible;
        }
        #endregion

        #region Daily Tasks UI

        // Show data Bindungsaufgaben
        private void DisplayDailyTaskTemplates()
        {
            // No reload flag is set here because LoadDailyTaskData reloads on every display.
            if (!m_dailyTaskTemplatesInitialized)
            {
                InitDailyTaskGrid();
                m_dailyTaskTemplatesInitialized = true;
            }


            // Daily tasks use none of the toolbar filters, so everything except the tab strip is
            // hidden.
            btnAddCountDownAll.Visible = false;
            btnCountdownEinplanen.Visible = false;
            SetCopyCountDownTemplateVisibility(false);
            SetCountDownTypeVisibility(false);
            SetProductionVisibility(false);
            SetSeasonVisibility(false);
            SetActivityTypeVisibility(false);
            m_dataLoader = LoadDailyTaskData;
        }

        #endregion

        #endregion

        #region IView Member

        /// <summary>
        /// The season key is saved for the next opening. Pending edits of both task panes and the
        /// template control are saved before closing.
        /// </summary>
        public override bool CloseView(bool force)
        {
            // Without a selected season no setting is written, so the value stored before stays.
            if (cboSeason.SelectedItem != null)
                ts_DataSetting_C.SetUserSetting(Name, cboSeason.Name, ((ts_DataSpielzeit)cboSeason.SelectedItem).Value);

            // The same keys are read by InitializeUI on the next opening.
            countDownTasksControl1.SaveColumnSettings("ProductionBound");
            // Each task pane saves its own pending edits.
            countDownTasksControl1.SaveData();
            countDownTasksUnbound.SaveColumnSettings("Unbound");
            countDownTasksUnbound.SaveData();
            // The template control saves its own pending edits before the base class closes the
            // view.
            m_ctrlCountdownTemplate.SaveData();
            // The base class decides whether the view actually closes, using force.
            return base.CloseView(force);
        }

        #endregion

        #region ISupportInitialize Member

        /// <summary>
        /// Called by InitializeUI before it fills the combos.
        /// </summary>
        public void BeginInit()
        {
            m_initializing = true;
        }

        /// <summary>
        /// After this the combo selection handlers react again.
        /// </summary>
        public void EndInit()
        {
            m_initializing = false;
        }

        #endregion

        #region Data Load Routines


        /// <summary>
        /// Reloads only when marked stale. New templates are allowed only once a production is
        /// selected, because bsCD_AddingNew binds them to it.
        /// </summary>
        private void LoadCdData()
        {
            // Loading only while the flag is set keeps tab switches from reloading data that has
            // not changed.
            if (m_reloadVorlagenData)
            {
                // Clearing comes first, so without a production the grid ends up empty.
                m_ctrlCountdownTemplate.Clear();
                m_ctrlCountdownTemplate.AllowNew = false;

                // Direct casts, so the combos must hold a production and a countdown type or
                // nothing at all.
                var production = (ts_DataStueck)cboProduction.SelectedItem;
                var ctyp = (ts_DataCountDownArt) cboCountDownArt.SelectedItem;

                if (production != null)
                {
                    // BedarfsManager.DataGroup is passed along as the group the templates belong
                    // to.
                    m_ctrlCountdownTemplate.Fill(production, ctyp, BedarfsManager.DataGroup);
                    m_ctrlCountdownTemplate.AllowNew = true;
                }

                // The flag is cleared even when no production was selected, so the next load waits
                // for the next change.
                m_reloadVorlagenData = false;
            }
        }

        /// <summary>
        /// Countdown Vorlagen 2
        /// </summary>
        private void LoadCdData2()
        {
            // New rows are allowed only with an activity type selected, because bsCD2_AddingNew
            // builds the template from it.
            if (m_reloadVorlagenData2)
            {
                // The data source is detached and adding is blocked before the reload.
                this.bsCD2.DataSource = null;
                bsCD2.AllowNew = false;

                var availableActivityType = cboActivityTypes.EditValue as ts_DataAuffTyp;
                var selectedCountdownType = cboCountDownArt.SelectedItem as ts_DataCountDownArt;
                // The countdowns are fetched for the selected activity type and countdown type,
                // either of which may be null.
                bsCD2.DataSource = BedarfsManager.GetCountDowns(availableActivityType, selectedCountdownType);

                // Adding stays blocked when no activity type is selected.
                bsCD2.AllowNew = availableActivityType != null;
                m_reloadVorlagenData2 = false;
            }
        }

        /// <summary>
        /// Has no stale flag and reloads every time the tab is displayed. The list holds role
        /// templates of the daily-task production in the Theater module; fgDailyTask_AddingNew
        /// binds new rows to that production so they match this filter.
        /// </summary>
        private void LoadDailyTaskData()
        {
            // Detaching first and blocking adding keeps the grid from working on the old list
            // while the new one is loaded.
            bsDailyTask.DataSource = null;
            bsDailyTask.AllowNew = false;

            // The filter holds one production, the daily-task production, and the Theater module.
            RoleFilter filter = new RoleFilter { Productions = new ts_DataStueck[] { ts_DataStueck_C.GetDailyTaskProduction() }, Modul = ts_Module.Theater };
            bsDailyTask.DataSource = new ts_DataBesetzungStd_C(Global.ts_evt.aktConnection, filter);
            // Adding is always allowed here; fgDailyTask_AddingNew fills in the production and
            // owner group.
            bsDailyTask.AllowNew = true;
        }

        private void LoadEinplanenData()
        {
            // Also forced true on the first display, so a freshly built grid is always filled.
            if (m_reloadEinplanenData)
            {
                // Keeps only the header row.
                fgPerformance.Rows.Count = 1;

                // Direct casts, so the combos must hold objects of these types or be empty.
                ts_DataStueck production = (ts_DataStueck)cboProduction.SelectedItem;
                ts_DataSpielzeit season = (ts_DataSpielzeit)cboSeason.SelectedItem;
                if (production != null && season != null)
                {
                    // Selects only this production's rehearsals within the season's period,
                    // excluding countdown activities themselves; their countdowns are then loaded
                    // onto each one as children.
                    ts_DataAuff_C auffCol = new ts_DataAuff_C(Global.ts_evt.aktConnection, new ActivityFilter(season.Period) { NoCountDowns = true, Production = production, BaseCategorys = ts_DataAuffTyp_C.ts_BaseCategorys.Rehearsals, IncludeParentChildProductions = false });
                    // Fills each loaded activity's Countdowns, which are used below as child rows.
                    auffCol.LoadCountdowns();
                    // Chained assignment: the grid and both planning buttons are enabled only when
                    // rehearsals were found. Without a production or season the grid is emptied
                    // and their enabled state is left as it was.
                    if (fgPerformance.Enabled = btnCountdownEinplanen.Enabled = btnAddCountDownAll.Enabled = (auffCol.Count > 0))
                    {
                        // Rehearsals are sorted by start so the tree reads in time order.
                        foreach (ts_DataAuff auff in auffCol.OrderBy(a => a.Start))
                        {
                            // Rows.Add appends at the end, and the countdown rows added next
                            // follow directly below their rehearsal.
                            Row row = fgPerformance.Rows.Add();
                            // The activity in UserData is what edits, menus and the task pane work
                            // on.
                            row.UserData = auff;
                            // AuffNr goes into the hidden column for the handlers that look the
                            // activity up by key.
                            row["AuffNr"] = auff.AuffNr;
                            row["VonZeit"] = auff.VonZeit;
                            row["BisZeit"] = auff.BisZeit;
                            row["Datum"] = auff.Datum;
                            row["ZrNr"] = auff.ZrNr;
                            // Only performances get a type text; other rehearsal rows leave the
                            // type cell empty.
                            if (auff.AuffTyp.Category == ts_Category.Performance)
                                row["AuffTNr"] = Resources.frmPersoBedarfsPlan_Performance;

                            // Marking the row as a node makes it a top-level tree entry at level
                            // 0.
                            row.IsNode = true;
                            // Rows that already have countdowns get no checkbox value, and
                            // fgPerformance_StartEdit keeps them from being ticked.
                            if (auff.Countdowns.Count == 0)
                                row["AddCountDown"] = false;
                            else
                            {
                                // One level below the rehearsal, which is 1 for a rehearsal at
                                // level 0.
                                int subLevel = row.Node.Level + 1;
                                foreach (ts_DataAuff cdAuff in auff.Countdowns.OrderBy(aa => aa.Start))
                                {
                                    Row subRow = fgPerformance.Rows.Add();
                                    // Each countdown row carries its own activity, so edits there
                                    // change the countdown activity.
                                    subRow.UserData = cdAuff;
                                    subRow["AuffNr"] = cdAuff.AuffNr;
                                    subRow["AuffTNr"] = cdAuff.AuffTNr;
                                    subRow["VonZeit"] = cdAuff.VonZeit;
                                    subRow["BisZeit"] = cdAuff.BisZeit;
                                    subRow["ZrNr"] = cdAuff.ZrNr;
                                    subRow["Bemerkung"] = cdAuff.Bemerkung;
                                    subRow["BemerkungTechnik"] = cdAuff.BemerkungTechnik;

                                    subRow.IsNode = true;
                                    // Children sit one level below their rehearsal. Rows are added
                                    // in start order, so children directly follow their parent.
                                    subRow.Node.Level = subLevel;
                                }
                            }
                        }
                    }

                }
                // Cleared whether or not rows were found, so an empty result is not loaded again
                // until something changes.
                m_reloadEinplanenData = false;

                // Refreshes the activity task pane for the rebuilt grid, or clears it when no data
                // row is selected.
                fgPerformance_SelChange(this.fgPerformance, EventArgs.Empty);
            }
        }
        #endregion

        #region Dialog Events

        /// <summary>
        /// FormLoad
        /// Initialisiert und laedt ggf. das aktuelle Theaterstück
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PersoBedarfsPlan_Load(object sender, EventArgs e)
        {
            // Order matters: the combos are filled first, then DisplayTab sets the loader and the
            // stale flags, then LoadData runs that loader.
            InitializeUI();
            // The initially selected tab, index 0 from the designer, decides which loader runs
            // first.
            DisplayTab(tcDemand.SelectedIndex);
            LoadData();
        }


        /// <summary>
        /// Season selected -> laden der Produktionen
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cboSeason_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Ignored while InitializeUI fills the lists.
            if (!m_initializing)
                OnSeasonChanged();
        }

        /// <summary>
        /// production changed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cboProduction_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Ignored during InitializeUI; the first load happens in PersoBedarfsPlan_Load after
            // the lists are filled.
            if (!m_initializing)
                OnProductionChanged();
        }


        /// <summary>
        /// A right click first moves the cursor to the clicked cell, so the current row and the
        /// task pane follow it. Header clicks leave the selection alone.
        /// </summary>
        private void fgCD_BeforeMouseDown(object sender, BeforeMouseDownEventArgs e)
        {

            // Wired to fgCD2 only; left clicks take the grid's default path.
            if (e.Button == MouseButtons.Right)
            {
                C1FlexGrid g = (C1FlexGrid)sender;
                // The hit test tells header cells apart from data cells at the mouse position.
                HitTestInfo hti = g.HitTest(e.X, e.Y);
                if (hti.Type != HitTestTypeEnum.RowHeader && hti.Type != HitTestTypeEnum.ColumnHeader)
                {
                    g.Col = hti.Column;
                    g.Row = hti.Row;
                }
            }

        }

        private void fgCD2_OwnerDrawCell(object sender, OwnerDrawCellEventArgs e)
        {
            // All data cells of fgCD2 use style s0; the header row and header column keep the
            // default.
            var mg = (C1FlexGrid)sender;
            // Row 0 and column 0 are the fixed header cells.
            if (e.Row > 0 && e.Col > 0)
                e.Style = mg.Styles["s0"];
        }

        /// <summary>
        /// Delete is always marked handled, so only this code decides whether a row goes.
        /// Performance countdowns cannot be deleted here. Confirmation is asked only when the
        /// countdown has tasks; its tasks are deleted before the countdown itself.
        /// </summary>
        private void fgCD2_KeyDown(object sender, KeyEventArgs e)
        {
            // Only the Delete key is handled; every other key passes through untouched.
            switch (e.KeyCode)
            {
                case Keys.Delete:
                    // Same lookup as CurrentUnboundCountDown; null when no countdown row is
                    // current.
                    ts_DataCountDown cd = fgCD2.GetDataObject<BindingSource, ts_DataCountDown>((bs, index) => bs[index] as ts_DataCountDown);
                    // With no countdown or a performance countdown nothing is deleted, yet the key
                    // is still marked handled below.
                    if (cd != null && !cd.IsPerformance)
                    {
                        // Yes is the default, so a countdown without tasks is deleted without a
                        // question.
                        MessageServiceResult result = MessageServiceResult.Yes;

                        if (cd.Aufgaben.Count > 0)
                            result = m_messageService.AskYesNoQuestion(Resources.frmPersoBedarfsPlan_DeleteCountDownActivity_Message, Resources.frmPersoBedarfsPlan_DeleteCountDownActivity_Caption);

                        if (result == MessageServiceResult.Yes)
                        {
                            // Each task role goes through the role manager before the countdown
                            // row is removed.
                            for (int i = 0; i < cd.Aufgaben.Count; i++)
                            {
                                m_roleManager.DeleteRole(cd.Aufgaben[i]);
                            }

                            // Deletes the countdown of fgCD2's current row, and removes it from
                            // bsCD2 when Delete succeeds.
                            DeleteSelectedData(fgCD2);
                        }
                    }
                    // Marking the key handled keeps the grid's own delete from removing the row as
                    // well.
                    e.Handled = true;
                    break;
            }
        }


        #region Countdown

        /// <summary>
        /// Only a change of row rebinds the task pane; moving between columns does not.
        /// </summary>
        private void fgCD_AfterRowColChange(object sender, RangeEventArgs e)
        {
            // r1 and r2 are the first and last rows of the range; if both are unchanged the move
            // stayed inside one row.
            if (e.NewRange.r1 != e.OldRange.r1 || e.NewRange.r2 != e.OldRange.r2)
            {
                // Rebinding the task pane loads the tasks of the new countdown, or clears the pane
                // when there is none.
                this.countDownTasksControl1.CountDown = CurrentCountDown;
            }
        }

        private void fgCD2_AfterRowColChange(object sender, RangeEventArgs e)
        {
            // Same row check as fgCD_AfterRowColChange, but for the activity-type grid and its
            // task pane.
            if (e.NewRange.r1 != e.OldRange.r1 || e.NewRange.r2 != e.OldRange.r2)
            {
                this.countDownTasksUnbound.CountDown = CurrentUnboundCountDown;
            }
        }



        #region Grid

        /// <summary>
        /// BeforeOffset (column 2) and AfterOffset (column 3) share the signed BeginnOffsetMinutes.
        /// A negative value means before the activity begins and shows only in column 2. A positive
        /// value means after the activity ends and shows only in column 3. Zero shows in neither.
        /// Example: -90 shows as 90 minutes in column 2, and column 3 stays empty. Column 4 shows
        /// DurationMinutes.
        /// </summary>
        private void fgCD2_GetUnboundValue(object sender, UnboundValueEventArgs e)
        {
            // The row of the requested cell gives access to its bound values by column name.
            var g = (C1FlexGrid)sender;
            Row row = g.Rows[e.Row];
            if (e.Col == 4)
            {
                // A null duration leaves the cell empty.
                if (row["DurationMinutes"] != null)
                    e.Value = Framework.Tools.ts_Convert.Minutes2HourMinutesString(Convert.ToInt32(row["DurationMinutes"]));
            }
            else if (e.Col == 2 || e.Col == 3)
            // setzen 'Beginn/Ende Offset'
            {
                // A null offset leaves both offset cells empty.
                if (row["BeginnOffsetMinutes"] == null) return;
                int minutes = (int)row["BeginnOffsetMinutes"];
                // Example: +45 shows nothing in column 2 and 45 minutes in column 3, formatted by
                // Minutes2HourMinutesString.
                if ((e.Col == 2 && minutes >= 0) || (e.Col == 3 && minutes <= 0))
                    e.Value = string.Empty;
                else
                {
                    // The sign is dropped for display, since the column already says whether the
                    // time is before or after.
                    if (minutes < 0)
                        minutes *= -1;
                    e.Value = Framework.Tools.ts_Convert.Minutes2HourMinutesString(minutes);
                }
            }
        }

        private void fgCD2_SetUnboundValue(object sender, UnboundValueEventArgs e)
        {
            var g = (C1FlexGrid)sender;
            Row row = g.Rows[e.Row];
            // The masked text is turned back into whole minutes by String2Minutes.
            if (e.Col == 4) row["DurationMinutes"] = Framework.Tools.ts_Convert.String2Minutes((string)e.Value);
            else if (e.Col == 2 || e.Col == 3)
            // setzen 'Beginn/Ende Offset'
            {
                // Input in column 2 is stored negated, so entering 90 minutes there gives -90;
                // input in column 3 is stored as entered. Since both columns share one value,
                // either entry replaces the other.
                int minutes = Framework.Tools.ts_Convert.String2Minutes((string)e.Value);
                // Column 2 means before the activity begins, which is stored as a negative number.
                if (e.Col == 2) // Beginn Offset gleich negieren
                    minutes *= -1;
                row["BeginnOffsetMinutes"] = minutes;
            }
        }

        #endregion

        /// <summary>
        /// Templates on this tab belong to the selected production and carry no activity type.
        /// </summary>
        private void bsCD_AddingNew(object sender, AddingNewEventArgs e)
        {
            // Direct casts of both combo selections; LoadCdData allows adding only once a
            // production is selected.
            ts_DataCountDownArt countDownArt = (ts_DataCountDownArt)cboCountDownArt.SelectedItem;
            // Vorlagen-CD
            ts_DataStueck production = (ts_DataStueck)cboProduction.SelectedItem;
            // A null activity type marks the template as production-bound.
            ts_DataAuffTyp activity = null;
            e.NewObject = BedarfsManager.CreateCountDown(production, countDownArt, activity);
        }

        /// <summary>
        /// Ticks only rehearsals that have no countdown yet. Nothing is planned until
        /// btnAddCountDown_Click.
        /// </summary>
        private void btnAddCountDownAll_Click(object sender, EventArgs e)
        {
            // A grid holding only the header row has nothing to tick.
            if (fgPerformance.Rows.Count <= 1)
                return;

            // Row 0 is the header, so the loop starts at 1.
            for (int i = 1; i < fgPerformance.Rows.Count; i++)
            {
                var row = fgPerformance.Rows[i];
                // Level 0 with no children means a rehearsal without a countdown; countdown rows
                // sit at level 1 and are skipped.
                if (row.Node.Level == 0 && row.Node.Children == 0)
                    row["AddCountDown"] = true;
            }
        }

        /// <summary>
        /// Plans the selected countdown type for every ticked rehearsal; Equals also copes with
        /// cells left null. The reload afterwards rebuilds the grid and clears all ticks.
        /// </summary>
        private void btnAddCountDown_Click(object sender, EventArgs e)
        {
            // Returns early when the grid holds only the header.
            if (fgPerformance.Rows.Count <= 1)
                return;

            // The wait cursor stays up until the using block ends, after the reload.
            using (new WaitCursor())
            {
                // The type currently chosen in the toolbar is the one planned for every ticked
                // row.
                ts_DataCountDownArt countDownArt = (ts_DataCountDownArt)cboCountDownArt.SelectedItem;

                for (int i = 1; i < fgPerformance.Rows.Count; i++)
                {
                    Row row = fgPerformance.Rows[i];
                    // Only top-level rows can carry the tick; countdown rows are never planned on.
                    if (row.Node.Level == 0 && Equals(row["AddCountDown"], true))
                    {
                        ts_DataAuff perfAuff = (ts_DataAuff)row.UserData;
                        // Plans the countdown of the chosen type for this rehearsal.
                        BedarfsManager.PlanCountDown(perfAuff, countDownArt);
                    }
                }
                // Marks all countdown tabs stale and reloads this one, so the new countdown rows
                // appear as children.
                OnProductionChanged();
            }
        }

        /// <summary>
        /// Rehearsal rows are read-only except the checkbox, which is also locked once countdowns
        /// exist. Countdown rows are editable except the checkbox.
        /// </summary>
        private void fgPerformance_StartEdit(object sender, RowColEventArgs e)
        {
            // The row's tree level decides whether it is a rehearsal or a countdown row.
            C1FlexGrid g = (C1FlexGrid)sender;

            // Level 0 rows are rehearsals.
            if (g.Rows[e.Row].Node.Level == 0)
            {
                switch (g.Cols[e.Col].Name)
                {
                    case "AddCountDown":
                        // A rehearsal that already has countdowns cannot be ticked again.
                        if (g.Rows[e.Row].Node.Children > 0)
                            e.Cancel = true;
                        break;
                    case "AuffNr":
                    case "VonZeit":
                    case "BisZeit":
                    case "AuffTNr":
                    case "ZrNr":
                    case "BemerkungTechnik":
                    // Everything else on a rehearsal row is read-only.
                    case "Bemerkung": e.Cancel = true;
                        break;
                }
            }
            else
            {
                // Countdown rows allow every editable column except the checkbox.
                switch (g.Cols[e.Col].Name)
                {
                    case "AddCountDown":
                        e.Cancel = true;
                        break;
                }
            }
        }

        /// <summary>
        /// Writes the edited cell to the activity, saves it, and reloads the grid whether or not
        /// the save succeeded. The checkbox is only a marker and is not saved.
        /// </summary>
        private void fgPerformance_AfterEdit(object sender, RowColEventArgs e)
        {
            // The edited cell is found by row and column index.
            C1FlexGrid g = (C1FlexGrid)sender;
            Row row = g.Rows[e.Row];
            Column col = g.Cols[e.Col];
            // Every data row carries its activity in UserData, which LoadEinplanenData sets.
            ts_DataAuff auff = (ts_DataAuff)row.UserData;

            switch (col.Name)
            {
                case "AuffTNr":
                    // Unboxes the key from the type map; the cell must hold an int.
                    auff.AuffTNr = (int)row[col.Name];
                    break;
                case "VonZeit":
                    // The cell value is turned into text and parsed again under the current
                    // culture.
                    auff.VonZeit = DateTime.Parse(row[col.Name].ToString());
                    break;
                case "BisZeit":
                    auff.BisZeit = DateTime.Parse(row[col.Name].ToString());
                    break;
                case "ZrNr":
                    auff.ZrNr = (int)row[col.Name];
                    break;
                case "Bemerkung":
                    // The edit goes to BemerkungOnly, not to Bemerkung, which the grid shows.
                    auff.BemerkungOnly = (string)row[col.Name];
                    break;
                case "BemerkungTechnik":
                    auff.BemerkungTechnik = (string)row[col.Name];
                    break;
                // Returns before the save and the reload, so the tick stays set until
                // btnAddCountDown_Click.
                case "AddCountDown": return;
            }
            String errorMessage;
            // Save reports failure through its return value and the out message, not by throwing.
            if (!auff.Save(out errorMessage))
                MessageBox.Show(errorMessage, Resources.Error);
            // Rebuilds the grid from the database, so a failed save shows the stored values again.
            OnProductionChanged();
        }

        /// <summary>
        /// The selection moves to the clicked row before the menu opens, because
        /// ctxMenuCountdown_Opening reads RowSel.
        /// </summary>
        private void fgPerformance_MouseUp(object sender, MouseEventArgs e)
        {
            // Only the right button opens the menu.
            if (e.Button == MouseButtons.Right)
            {
                C1FlexGrid g = (C1FlexGrid)sender;
                HitTestInfo hti = g.HitTest(e.X, e.Y);
                // Header clicks leave the selection where it was.
                if (hti.Type != HitTestTypeEnum.ColumnHeader && hti.Type != HitTestTypeEnum.RowHeader)
                {
                    g.Row = hti.Row;
                    g.Col = hti.Column;
                }
                // The menu also opens on header clicks; ctxMenuCountdown_Opening then sets what it
                // offers.
                ctxMenuCountdown.Show(fgPerformance, new Point(e.X, e.Y));
            }
        }

        /// <summary>
        /// Performance ausgewählt
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void fgPerformance_SelChange(object sender, EventArgs e)
        {
            // Row 0 is the header. With no data row selected the task pane is cleared.
            C1FlexGrid g = (C1FlexGrid)sender;
            // A negative row means no row is current; that also clears the task pane.
            if (g.Row > 0)
            {
                Row row = g.Rows[g.Row];
                OnAuffChanged((ts_DataAuff)row.UserData);
            }
            else
                OnAuffChanged(null);
        }

        #region Grid Events

        private void fgPerformance_OwnerDrawCell(object sender, OwnerDrawCellEventArgs e)
        {
            var g = (C1FlexGrid)sender;
            // Header cells are skipped.
            if (e.Row > 0 && e.Col > 0)
            {
                // Rows without a tree node keep the default style.
                if (g.Rows[e.Row].Node != null)
                {
                    // Level 0 is a rehearsal and gets s0; deeper rows are countdown activities and
                    // get s1.
                    if (g.Rows[e.Row].Node.Level == 0)
                        e.Style = g.Styles["s0"];
                    else
                        e.Style = g.Styles["s1"];
                }
            }
        }

        /// <summary>
        /// m_curJobsRow is only updated for data rows.
        /// </summary>
        private void ctxMenuActivities_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // SourceControl is the control the menu was opened on, and it must be a C1FlexGrid for
            // the cast to work.
            var ctx = (ContextMenuStrip)sender;
            var g = (C1FlexGrid)ctx.SourceControl;
            // DataIndex is -1 for rows that are not bound to data, which disables the menu.
            if (g.Rows[g.MouseRow].DataIndex > -1)
            {
                ctxMenuActivities.Enabled = true;
                m_curJobsRow = g.MouseRow;
            }
            else
                ctxMenuActivities.Enabled = false;
        }

        /// <summary>
        /// Items are 0 new, 1 separator, 2 delete. On a rehearsal row the delete item removes the
        /// whole countdown and is disabled when there is none; on a countdown row it removes that
        /// single activity. Tag tells the click handler which case applies, and m_curPerfRow gives
        /// it the row.
        /// </summary>
        private void ctxMenuCountdown_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // The menu is shown only from fgPerformance, so the source control is that grid.
            var ctx = (ContextMenuStrip)sender;
            var g = (C1FlexGrid)ctx.SourceControl;
            // Needs at least one data row and a selected row.
            if (g.Rows.Count > 1 && g.RowSel > -1)
            {
                // A selected row without an activity leaves the menu as it was last set up.
                if (g.Rows[g.RowSel].UserData != null)
                {
                    ctxMenuCountdown.Enabled = true;
                    if (g.Rows[g.RowSel].Node.Level == 0)
                    {
                        // Enabled for rehearsal rows, though the constructor hides this item.
                        ctx.Items[0].Enabled = true;
                        ctx.Items[2].Text = Resources.frmPersoBedarfsPlan_DeleteCountDown;
                        // A true Tag tells the click handler to delete all countdown activities of
                        // this rehearsal.
                        ctx.Items[2].Tag = true;
                        // Without countdowns there is nothing to delete, so the item is disabled.
                        if (g.Rows[g.RowSel].Node.Children == 0)
                            ctx.Items[2].Enabled = false;
                        else
                            ctx.Items[2].Enabled = true;
                    }
                    else
                    {
                        ctx.Items[0].Enabled = false;
                        ctx.Items[2].Enabled = true;
                        ctx.Items[2].Text = Resources.frmPersoBedarfsPlan_DeleteCountDownActivity;
                        // A false Tag tells the click handler to delete only this countdown
                        // activity.
                        ctx.Items[2].Tag = false;
                    }
                    if (g.RowSel == -1)
                    {
                        m_curPerfRow = -1;
                        e.Cancel = true;
                    }
                    // Remembers the row for the click handlers.
                    m_curPerfRow = g.RowSel;
                }
            }
            else
            {
                // Also disables the menu when the grid holds only the header row.
                ctxMenuCountdown.Enabled = false;
            }
        }

        private void neueCountdownAktivitätToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Works on the row stored when the menu opened.
            var g = fgPerformance;
            // Does nothing until the menu has been opened on a row.
            if (m_curPerfRow > -1)
            {
                // The activity is read again by its key before copying.
                var orgAuff = new ts_DataAuff_C(Global.ts_evt.aktConnection, (int)g.Rows[m_curPerfRow]["AuffNr"]).FirstOrDefault();
                try
                {
                    // If the activity is not found, orgAuff is null and the call throws inside the
                    // try, so the error is shown.
                    orgAuff.CopyActivity();
                }
                catch (Exception ex)
                {
                    m_messageService.ShowError(ex);
                }
            }
            // Reloads even when nothing was copied.
            OnProductionChanged();
        }

        /// <summary>
        /// Relies on the Tag and m_curPerfRow set in ctxMenuCountdown_Opening. Technical jobs are
        /// removed before the activity itself. The grid reloads even when the question was
        /// declined.
        /// </summary>
        private void countdownAktivitätLöschenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Item 2 is the delete entry whose Tag was set when the menu opened.
            var tsItem = ctxMenuCountdown.Items[2];
            // m_curPerfRow must point to an existing row of the current grid.
            Row row = fgPerformance.Rows[m_curPerfRow];
            // Unboxes the Tag, which only ctxMenuCountdown_Opening sets.
            if ((bool)tsItem.Tag)
            {
                // Asks before removing every countdown activity under the rehearsal.
                if (m_messageService.AskYesNoQuestion(Resources.frmPersoBedarfsPlan_DeleteCountdownQuestion, Resources.frmPersoBedarfsPlan_DeleteCountdownQuestionCaption) == MessageServiceResult.Yes)
                {
                    try
                    {
                        ((ts_DataAuff)row.UserData).DeletSubActivities();
                    }
                    catch (Exception ex)
                    {
                        m_messageService.ShowError(ex);
                    }

                }
            }
            else
            {
                // Asks before removing the single countdown activity.
                if (m_messageService.AskYesNoQuestion(Resources.frmPersoBedarfsPlan_DeleteCountdownActivityQuestion, Resources.frmPersoBedarfsPlan_DeleteCountdownActivityQuestionCaption) == MessageServiceResult.Yes)
                {
                    // Only countdown rows are deleted this way; a rehearsal row is left untouched.
                    if (row.Node.Level > 0)
                    {
                        try
                        {
                            ((ts_DataAuff)row.UserData).DeleteTechnicalJobs();
                            ((ts_DataAuff)row.UserData).Delete();
                        }
                        catch (Exception ex)
                        {
                            m_messageService.ShowError(ex);
                        }
                    }
                }
            }
            // Rebuilds the grid and marks the other countdown tabs stale.
            OnProductionChanged();
        }



        private void geplanteAufgabeLöschenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Greater than 0 excludes the initial -1 and the header row 0.
            if (m_curJobsRow > 0)
            {
                if (m_messageService.AskYesNoQuestion(Resources.frmPersoBedarfsPlan_DeleteTaskQuestion, Resources.frmPersoBedarfsPlan_DeleteTaskQuestionCaption) == MessageServiceResult.Yes)
                {
                    OnProductionChanged();

                }
            }
        }
        #endregion

        /// <summary>
        /// Saves the bound record after every cell edit. On failure the error is shown and the edit
        /// is cancelled.
        /// </summary>
        private void fg_AfterEdit(object sender, RowColEventArgs e)
        {
            // Wired to fgCD2's AfterEdit, so each cell edit saves that row's template straight
            // away.
            string errorMessage;
            // Works on any grid bound to a BindingSource.
            var g = (C1FlexGrid)sender;
            var bs = g.DataSource as BindingSource;
            if (bs != null)
                if (bs.Current is ts_DataClass && !((ts_DataClass)bs.Current).Save(out errorMessage))
                {
                    // The save's own message follows the general error text on a new line.
                    m_messageService.ShowError(Resources.frmPersoBedarfsPlan_ErrorWhileSaving + Environment.NewLine + errorMessage);
                    // Cancelling the edit on a failed save keeps the grid from carrying on with
                    // the failed value.
                    e.Cancel = true;
                }
        }

        /// <summary>
        /// The countdown type filters all countdown tabs, so every one of them is marked stale.
        /// </summary>
        private void cboCountDownArt_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Guarded like the other combos, so the first selection in InitializeUI does not start
            // a load.
            if (!m_initializing)
                OnProductionChanged();
        }

        /// <summary>
        /// A new technical task is attached to the activity in the current performance row.
        /// </summary>
        private void bsJobs_AddingNew(object sender, AddingNewEventArgs e)
        {
            // A new task from a collection constructed with -1 as its second argument.
            ts_DataAuffTechAufgabe newdata = new ts_DataAuffTechAufgabe_C(Global.ts_evt.aktConnection, -1).GetNew();
            // Needs a current data row in fgPerformance whose hidden AuffNr holds an int.
            newdata.AuffNr = (int)fgPerformance.Rows[fgPerformance.Row]["AuffNr"];
            e.NewObject = newdata;
        }

        private void tcDemand_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The renderer is chosen first, so LoadData runs the loader of the new tab.
            DisplayTab(this.tcDemand.SelectedIndex);
            LoadData();
        }

        /// <summary>
        /// Templates on this tab carry the selected activity type and no production.
        /// </summary>
        private void bsCD2_AddingNew(object sender, AddingNewEventArgs e)
        {
            // The activity type may be null only if adding is reached without one; LoadCdData2
            // allows adding only with one selected.
            var availableActivityType = cboActivityTypes.EditValue as ts_DataAuffTyp;
            var selectedCountdownType = cboCountDownArt.SelectedItem as ts_DataCountDownArt;
            // A null production makes the template activity-type bound.
            e.NewObject = BedarfsManager.CreateCountDown(null, selectedCountdownType, availableActivityType);
        }

        /// <summary>
        /// Binds new rows to the daily-task production and the owner group, matching the filter of
        /// LoadDailyTaskData.
        /// </summary>
        private void fgDailyTask_AddingNew(object sender, AddingNewEventArgs e)
        {
            // The grid supplies the new object; this handler only fills in its production and
            // owner group.
            ts_DataBesetzungStd newTask = (ts_DataBesetzungStd)e.NewObject;
            newTask.Stueck = ts_DataStueck_C.GetDailyTaskProduction();
            // Every new daily task gets the same owner group.
            newTask.OwnerGroup = ts_DataGroup.TheaPersoFirsWriteRole;
        }

        private void tsbtnCopyCountdownTemplate_Click(object sender, EventArgs e)
        {
            // All three selections are passed as they are and may be null.
            var production = (ts_DataStueck)cboProduction.SelectedItem;
            var season = (ts_DataSpielzeit)cboSeason.SelectedItem;
            var countdownType = (ts_DataCountDownArt)this.cboCountDownArt.SelectedItem;
            var dlg = new frmCopyCountdownTemplate(season, production, countdownType);
            // The dialog is modal, so the view waits until it closes.
            dlg.ShowDialog();
        }

        /// <summary>
        /// Rebuilds the production list with or without the season filter.
        /// </summary>
        private void chkProductionsBySeason_CheckedChanged(object sender, EventArgs e)
        {
            // The list is rebuilt only when a season is selected, even when the box is being
            // unchecked.
            var selectedSeason = cboSeason.SelectedItem as ts_DataSpielzeit;
            if (selectedSeason != null)
                ReloadProductionCBDataSource(selectedSeason);
        }


        /// <summary>
        /// Not guarded by the init flag. LoadData reloads now only if the activity-type tab is
        /// current; otherwise the flag waits for its next display.
        /// </summary>
        private void cboActivityTypes_EditValueChanged(object sender, EventArgs e)
        {
            // Activity type changes affect only the activity-type template tab.
            this.m_reloadVorlagenData2 = true;
            LoadData();
        }
        #endregion
        #endregion


        #region Visual Studio -------------------------------------------------

        /// <summary>
        /// Releases the designer components, including the binding sources and context menus,
        /// before the base class disposes itself.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only on explicit disposal, not when called from a finalizer.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the designer controls and wires most of the event handlers. The page order
        /// tabPage1, tabPage2, tabPage5, tpDailyBoundTasks is what the renderer table in the
        /// constructor depends on. The season, production, countdown type and activity type
        /// controls are added to the form itself, and the constructor then wraps them in toolbar
        /// hosts inside tsMenu. fgCD2 is bound to bsCD2 here, while fgPerformance gets no data
        /// source and is filled row by row.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmPersoBedarfsPlan));
            this.ctxMenuCountdown = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.neueCountdownAktivitätToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.countdownAktivitätLöschenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ctxMenuActivities = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.neueAufgabeDefinierenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.geplanteAufgabeLöschenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tsMenu = new System.Windows.Forms.ToolStrip();
            this.lblSpielzeit = new System.Windows.Forms.ToolStripLabel();
            this.lblProduktion = new System.Windows.Forms.ToolStripLabel();
            this.lblCountdownart = new System.Windows.Forms.ToolStripLabel();
            this.tslblActivityType = new System.Windows.Forms.ToolStripLabel();
            this.btnCountdownEinplanen = new System.Windows.Forms.ToolStripButton();
            this.btnAddCountDownAll = new System.Windows.Forms.ToolStripButton();
            this.tsbtnCopyCountdownTemplate = new System.Windows.Forms.ToolStripButton();
            this.splitContainer5 = new System.Windows.Forms.SplitContainer();
            this.c1FlexGrid1 = new C1.Win.C1FlexGrid.C1FlexGrid();
            this.splitContainer6 = new System.Windows.Forms.SplitContainer();
            this.c1FlexGrid2 = new C1.Win.C1FlexGrid.C1FlexGrid();
            this.c1FlexGrid3 = new C1.Win.C1FlexGrid.C1FlexGrid();
            this.tabPage5 = new System.Windows.Forms.TabPage();
            this.splitContainer7 = new System.Windows.Forms.SplitContainer();
            this.fgCD2 = new C1.Win.C1FlexGrid.C1FlexGrid();
            this.bsCD2 = new System.Windows.Forms.BindingSource(this.components);
            this.tsUnboundCountdownHeader = new System.Windows.Forms.ToolStrip();
            this.toolStripLabel14 = new System.Windows.Forms.ToolStripLabel();
            this.cboActivityTypes = new DevExpress.XtraEditors.LookUpEdit();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.splitContainer3 = new System.Windows.Forms.SplitContainer();
            this.fgPerformance = new C1.Win.C1FlexGrid.C1FlexGrid();
            this.tsPerformanceHeader = new System.Windows.Forms.ToolStrip();
            this.toolStripLabel9 = new System.Windows.Forms.ToolStripLabel();
            this.ctrlActivityTasks = new Jalbeno.Core.Forms.Disposition.ctrlActivityTasks();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.pnl = new System.Windows.Forms.Panel();
            this.tsCountdownHeader = new System.Windows.Forms.ToolStrip();
            this.toolStripLabel7 = new System.Windows.Forms.ToolStripLabel();
            this.tcDemand = new System.Windows.Forms.TabControl();
            this.tpDailyBoundTasks = new System.Windows.Forms.TabPage();
            this.fgDailyTask = new Jalbeno.Core.Forms.ctrlDataClassGrid();
            this.c1FlexGrid4 = new C1.Win.C1FlexGrid.C1FlexGrid();
            this.splitContainer9 = new System.Windows.Forms.SplitContainer();
            this.c1FlexGrid5 = new C1.Win.C1FlexGrid.C1FlexGrid();
            this.c1FlexGrid6 = new C1.Win.C1FlexGrid.C1FlexGrid();
            this.bsJobs = new System.Windows.Forms.BindingSource(this.components);
            this.bsDailyTask = new System.Windows.Forms.BindingSource(this.components);
            this.cboProduction = new Jalbeno.Framework.Forms.MultiColumnComboBox();
            this.cboSeason = new Jalbeno.Framework.Forms.MultiColumnComboBox();
            this.cboCountDownArt = new Jalbeno.Framework.Forms.MultiColumnComboBox();
            this.chkProductionsBySeason = new System.Windows.Forms.CheckBox();
            this.countDownTasksUnbound = new CountDownTasksControl();
            this.countDownTasksControl1 = new CountDownTasksControl();
            this.ctxMenuCountdown.SuspendLayout();
            this.ctxMenuActivities.SuspendLayout();
            this.tsMenu.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer5)).BeginInit();
            this.splitContainer5.Panel1.SuspendLayout();
            this.splitContainer5.Panel2.SuspendLayout();
            this.splitContainer5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1FlexGrid1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer6)).BeginInit();
            this.splitContainer6.Panel1.SuspendLayout();
            this.splitContainer6.Panel2.SuspendLayout();
            this.splitContainer6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1FlexGrid2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1FlexGrid3)).BeginInit();
            this.tabPage5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer7)).BeginInit();
            this.splitContainer7.Panel1.SuspendLayout();
            this.splitContainer7.Panel2.SuspendLayout();
            this.splitContainer7.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.fgCD2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsCD2)).BeginInit();
            this.tsUnboundCountdownHeader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboActivityTypes.Properties)).BeginInit();
            this.tabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer3)).BeginInit();
            this.splitContainer3.Panel1.SuspendLayout();
            this.splitContainer3.Panel2.SuspendLayout();
            this.splitContainer3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.fgPerformance)).BeginInit();
            this.tsPerformanceHeader.SuspendLayout();
            this.tabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.tsCountdownHeader.SuspendLayout();
            this.tcDemand.SuspendLayout();
            this.tpDailyBoundTasks.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.fgDailyTask)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1FlexGrid4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer9)).BeginInit();
            this.splitContainer9.Panel1.SuspendLayout();
            this.splitContainer9.Panel2.SuspendLayout();
            this.splitContainer9.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1FlexGrid5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1FlexGrid6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsJobs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsDailyTask)).BeginInit();
            this.SuspendLayout();
            // 
            // ctxMenuCountdown
            // 
            this.ctxMenuCountdown.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.neueCountdownAktivitätToolStripMenuItem,
            this.toolStripMenuItem2,
            this.countdownAktivitätLöschenToolStripMenuItem});
            resources.ApplyResources(this.ctxMenuCountdown, "ctxMenuCountdown");
            this.ctxMenuCountdown.Name = "ctxMenuCountdown";
            this.ctxMenuCountdown.Opening += new System.ComponentModel.CancelEventHandler(this.ctxMenuCountdown_Opening);
            // 
            // neueCountdownAktivitätToolStripMenuItem
            // 
            resources.ApplyResources(this.neueCountdownAktivitätToolStripMenuItem, "neueCountdownAktivitätToolStripMenuItem");
            this.neueCountdownAktivitätToolStripMenuItem.Name = "neueCountdownAktivitätToolStripMenuItem";
            this.neueCountdownAktivitätToolStripMenuItem.Click += new System.EventHandler(this.neueCountdownAktivitätToolStripMenuItem_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            resources.ApplyResources(this.toolStripMenuItem2, "toolStripMenuItem2");
            // 
            // countdownAktivitätLöschenToolStripMenuItem
            // 
            this.countdownAktivitätLöschenToolStripMenuItem.Name = "countdownAktivitätLöschenToolStripMenuItem";
            resources.ApplyResources(this.countdownAktivitätLöschenToolStripMenuItem, "countdownAktivitätLöschenToolStripMenuItem");
            this.countdownAktivitätLöschenToolStripMenuItem.Click += new System.EventHandler(this.countdownAktivitätLöschenToolStripMenuItem_Click);
            // 
            // ctxMenuActivities
            // 
            this.ctxMenuActivities.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.neueAufgabeDefinierenToolStripMenuItem,
            this.toolStripMenuItem1,
            this.geplanteAufgabeLöschenToolStripMenuItem});
            resources.ApplyResources(this.ctxMenuActivities, "ctxMenuActivities");
            this.ctxMenuActivities.Name = "ctxMenuActivities";
            this.ctxMenuActivities.Opening += new System.ComponentModel.CancelEventHandler(this.ctxMenuActivities_Opening);
            // 
            // neueAufgabeDefinierenToolStripMenuItem
            // 
            resources.ApplyResources(this.neueAufgabeDefinierenToolStripMenuItem, "neueAufgabeDefinierenToolStripMenuItem");
            this.neueAufgabeDefinierenToolStripMenuItem.Name = "neueAufgabeDefinierenToolStripMenuItem";
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            resources.ApplyResources(this.toolStripMenuItem1, "toolStripMenuItem1");
            // 
            // geplanteAufgabeLöschenToolStripMenuItem
            // 
            this.geplanteAufgabeLöschenToolStripMenuItem.Name = "geplanteAufgabeLöschenToolStripMenuItem";
            resources.ApplyResources(this.geplanteAufgabeLöschenToolStripMenuItem, "geplanteAufgabeLöschenToolStripMenuItem");
            this.geplanteAufgabeLöschenToolStripMenuItem.Click += new System.EventHandler(this.geplanteAufgabeLöschenToolStripMenuItem_Click);
            // 
            // tsMenu
            // 
            this.tsMenu.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tsMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lblSpielzeit,
            this.lblProduktion,
            this.lblCountdownart,
            this.tslblActivityType,
            this.btnCountdownEinplanen,
            this.btnAddCountDownAll,
            this.tsbtnCopyCountdownTemplate});
            resources.ApplyResources(this.tsMenu, "tsMenu");
            this.tsMenu.Name = "tsMenu";
            // 
            // lblSpielzeit
            // 
            this.lblSpielzeit.Name = "lblSpielzeit";
            resources.ApplyResources(this.lblSpielzeit, "lblSpielzeit");
            // 
            // lblProduktion
            // 
            this.lblProduktion.Name = "lblProduktion";
            resources.ApplyResources(this.lblProduktion, "lblProduktion");
            // 
            // lblCountdownart
            // 
            this.lblCountdownart.Name = "lblCountdownart";
            resources.ApplyResources(this.lblCountdownart, "lblCountdownart");
            // 
            // tslblActivityType
            // 
            this.tslblActivityType.Name = "tslblActivityType";
            resources.ApplyResources(this.tslblActivityType, "tslblActivityType");
            // 
            // btnCountdownEinplanen
            // 
            this.btnCountdownEinplanen.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.btnCountdownEinplanen, "btnCountdownEinplanen");
            this.btnCountdownEinplanen.Name = "btnCountdownEinplanen";
            this.btnCountdownEinplanen.Click += new System.EventHandler(this.btnAddCountDown_Click);
            // 
            // btnAddCountDownAll
            // 
            this.btnAddCountDownAll.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.btnAddCountDownAll, "btnAddCountDownAll");
            this.btnAddCountDownAll.Name = "btnAddCountDownAll";
            this.btnAddCountDownAll.Click += new System.EventHandler(this.btnAddCountDownAll_Click);
            // 
            // tsbtnCopyCountdownTemplate
            // 
            this.tsbtnCopyCountdownTemplate.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.tsbtnCopyCountdownTemplate, "tsbtnCopyCountdownTemplate");
            this.tsbtnCopyCountdownTemplate.Name = "tsbtnCopyCountdownTemplate";
            this.tsbtnCopyCountdownTemplate.Click += new System.EventHandler(this.tsbtnCopyCountdownTemplate_Click);
            // 
            // splitContainer5
            // 
            resources.ApplyResources(this.splitContainer5, "splitContainer5");
            this.splitContainer5.Name = "splitContainer5";
            // 
            // splitContainer5.Panel1
            // 
            this.splitContainer5.Panel1.Controls.Add(this.c1FlexGrid1);
            // 
            // splitContainer5.Panel2
            // 
            this.splitContainer5.Panel2.Controls.Add(this.splitContainer6);
            // 
            // c1FlexGrid1
            // 
            this.c1FlexGrid1.AllowAddNew = true;
            this.c1FlexGrid1.AllowDelete = true;
            this.c1FlexGrid1.AllowDragging = C1.Win.C1FlexGrid.AllowDraggingEnum.None;
            this.c1FlexGrid1.AutoGenerateColumns = false;
            resources.ApplyResources(this.c1FlexGrid1, "c1FlexGrid1");
            this.c1FlexGrid1.Name = "c1FlexGrid1";
            this.c1FlexGrid1.Rows.Count = 1;
            this.c1FlexGrid1.Rows.DefaultSize = 17;
            this.c1FlexGrid1.StyleInfo = resources.GetString("c1FlexGrid1.StyleInfo");
            // 
            // splitContainer6
            // 
            resources.ApplyResources(this.splitContainer6, "splitContainer6");
            this.splitContainer6.Name = "splitContainer6";
            // 
            // splitContainer6.Panel1
            // 
            this.splitContainer6.Panel1.Controls.Add(this.c1FlexGrid2);
            // 
            // splitContainer6.Panel2
            // 
            this.splitContainer6.Panel2.Controls.Add(this.c1FlexGrid3);
            // 
            // c1FlexGrid2
            // 
            this.c1FlexGrid2.AllowAddNew = true;
            this.c1FlexGrid2.AllowDelete = true;
            this.c1FlexGrid2.AllowDragging = C1.Win.C1FlexGrid.AllowDraggingEnum.None;
            this.c1FlexGrid2.AutoGenerateColumns = false;
            resources.ApplyResources(this.c1FlexGrid2, "c1FlexGrid2");
            this.c1FlexGrid2.Name = "c1FlexGrid2";
            this.c1FlexGrid2.Rows.Count = 1;
            this.c1FlexGrid2.Rows.DefaultSize = 17;
            this.c1FlexGrid2.ShowCursor = true;
            // 
            // c1FlexGrid3
            // 
            this.c1FlexGrid3.AllowAddNew = true;
            this.c1FlexGrid3.AllowDelete = true;
            this.c1FlexGrid3.AllowDragging = C1.Win.C1FlexGrid.AllowDraggingEnum.None;
            this.c1FlexGrid3.AutoGenerateColumns = false;
            resources.ApplyResources(this.c1FlexGrid3, "c1FlexGrid3");
            this.c1FlexGrid3.Name = "c1FlexGrid3";
            this.c1FlexGrid3.Rows.Count = 1;
            this.c1FlexGrid3.Rows.DefaultSize = 17;
            // 
            // tabPage5
            // 
            this.tabPage5.Controls.Add(this.splitContainer7);
            resources.ApplyResources(this.tabPage5, "tabPage5");
            this.tabPage5.Name = "tabPage5";
            this.tabPage5.UseVisualStyleBackColor = true;
            // 
            // splitContainer7
            // 
            resources.ApplyResources(this.splitContainer7, "splitContainer7");
            this.splitContainer7.Name = "splitContainer7";
            // 
            // splitContainer7.Panel1
            // 
            this.splitContainer7.Panel1.Controls.Add(this.fgCD2);
            this.splitContainer7.Panel1.Controls.Add(this.tsUnboundCountdownHeader);
            // 
            // splitContainer7.Panel2
            // 
            this.splitContainer7.Panel2.Controls.Add(this.countDownTasksUnbound);
            // 
            // fgCD2
            // 
            this.fgCD2.AllowAddNew = true;
            this.fgCD2.AllowDelete = true;
            this.fgCD2.AllowDragging = C1.Win.C1FlexGrid.AllowDraggingEnum.None;
            this.fgCD2.AutoGenerateColumns = false;
            resources.ApplyResources(this.fgCD2, "fgCD2");
            this.fgCD2.DataSource = this.bsCD2;
            this.fgCD2.Name = "fgCD2";
            this.fgCD2.Rows.Count = 1;
            this.fgCD2.Rows.DefaultSize = 17;
            this.fgCD2.StyleInfo = resources.GetString("fgCD2.StyleInfo");
            this.fgCD2.BeforeMouseDown += new C1.Win.C1FlexGrid.BeforeMouseDownEventHandler(this.fgCD_BeforeMouseDown);
            this.fgCD2.AfterRowColChange += new C1.Win.C1FlexGrid.RangeEventHandler(this.fgCD2_AfterRowColChange);
            this.fgCD2.AfterEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.fg_AfterEdit);
            this.fgCD2.GetUnboundValue += new C1.Win.C1FlexGrid.UnboundValueEventHandler(this.fgCD2_GetUnboundValue);
            this.fgCD2.SetUnboundValue += new C1.Win.C1FlexGrid.UnboundValueEventHandler(this.fgCD2_SetUnboundValue);
            this.fgCD2.OwnerDrawCell += new C1.Win.C1FlexGrid.OwnerDrawCellEventHandler(this.fgCD2_OwnerDrawCell);
            this.fgCD2.KeyDown += new System.Windows.Forms.KeyEventHandler(this.fgCD2_KeyDown);
            // 
            // bsCD2
            // 
            this.bsCD2.AddingNew += new System.ComponentModel.AddingNewEventHandler(this.bsCD2_AddingNew);
            // 
            // tsUnboundCountdownHeader
            // 
            this.tsUnboundCountdownHeader.BackColor = System.Drawing.Color.Transparent;
            this.tsUnboundCountdownHeader.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tsUnboundCountdownHeader.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLabel14});
            resources.ApplyResources(this.tsUnboundCountdownHeader, "tsUnboundCountdownHeader");
            this.tsUnboundCountdownHeader.Name = "tsUnboundCountdownHeader";
            this.tsUnboundCountdownHeader.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            // 
            // toolStripLabel14
            // 
            this.toolStripLabel14.Name = "toolStripLabel14";
            resources.ApplyResources(this.toolStripLabel14, "toolStripLabel14");
            // 
            // cboActivityTypes
            // 
            resources.ApplyResources(this.cboActivityTypes, "cboActivityTypes");
            this.cboActivityTypes.Name = "cboActivityTypes";
            this.cboActivityTypes.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.cboActivityTypes.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cboActivityTypes.Properties.Buttons"))))});
            this.cboActivityTypes.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo(resources.GetString("cboActivityTypes.Properties.Columns"), resources.GetString("cboActivityTypes.Properties.Columns1"))});
            this.cboActivityTypes.Properties.DisplayMember = "Name";
            this.cboActivityTypes.Properties.NullValuePrompt = resources.GetString("cboActivityTypes.Properties.NullValuePrompt");
            this.cboActivityTypes.Properties.ShowHeader = false;
            this.cboActivityTypes.EditValueChanged += new System.EventHandler(this.cboActivityTypes_EditValueChanged);
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.splitContainer3);
            resources.ApplyResources(this.tabPage2, "tabPage2");
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // splitContainer3
            // 
            resources.ApplyResources(this.splitContainer3, "splitContainer3");
            this.splitContainer3.Name = "splitContainer3";
            // 
            // splitContainer3.Panel1
            // 
            this.splitContainer3.Panel1.Controls.Add(this.fgPerformance);
            this.splitContainer3.Panel1.Controls.Add(this.tsPerformanceHeader);
            // 
            // splitContainer3.Panel2
            // 
            this.splitContainer3.Panel2.Controls.Add(this.ctrlActivityTasks);
            // 
            // fgPerformance
            // 
            this.fgPerformance.AllowDragging = C1.Win.C1FlexGrid.AllowDraggingEnum.None;
            this.fgPerformance.AutoGenerateColumns = false;
            resources.ApplyResources(this.fgPerformance, "fgPerformance");
            this.fgPerformance.Name = "fgPerformance";
            this.fgPerformance.Rows.Count = 1;
            this.fgPerformance.Rows.DefaultSize = 17;
            this.fgPerformance.SelChange += new System.EventHandler(this.fgPerformance_SelChange);
            this.fgPerformance.StartEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.fgPerformance_StartEdit);
            this.fgPerformance.AfterEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.fgPerformance_AfterEdit);
            this.fgPerformance.OwnerDrawCell += new C1.Win.C1FlexGrid.OwnerDrawCellEventHandler(this.fgPerformance_OwnerDrawCell);
            this.fgPerformance.MouseUp += new System.Windows.Forms.MouseEventHandler(this.fgPerformance_MouseUp);
            // 
            // tsPerformanceHeader
            // 
            this.tsPerformanceHeader.BackColor = System.Drawing.Color.Transparent;
            this.tsPerformanceHeader.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tsPerformanceHeader.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLabel9});
            resources.ApplyResources(this.tsPerformanceHeader, "tsPerformanceHeader");
            this.tsPerformanceHeader.Name = "tsPerformanceHeader";
            // 
            // toolStripLabel9
            // 
            this.toolStripLabel9.Name = "toolStripLabel9";
            resources.ApplyResources(this.toolStripLabel9, "toolStripLabel9");
            // 
            // ctrlActivityTasks
            // 
            this.ctrlActivityTasks.Activity = null;
            this.ctrlActivityTasks.ContentOrientation = System.Windows.Forms.Orientation.Vertical;
            resources.ApplyResources(this.ctrlActivityTasks, "ctrlActivityTasks");
            this.ctrlActivityTasks.Name = "ctrlActivityTasks";
            this.ctrlActivityTasks.SplitterDistance = 951;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.splitContainer1);
            resources.ApplyResources(this.tabPage1, "tabPage1");
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // splitContainer1
            // 
            resources.ApplyResources(this.splitContainer1, "splitContainer1");
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.pnl);
            this.splitContainer1.Panel1.Controls.Add(this.tsCountdownHeader);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.countDownTasksControl1);
            // 
            // pnl
            // 
            resources.ApplyResources(this.pnl, "pnl");
            this.pnl.Name = "pnl";
            // 
            // tsCountdownHeader
            // 
            this.tsCountdownHeader.BackColor = System.Drawing.Color.Transparent;
            this.tsCountdownHeader.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tsCountdownHeader.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLabel7});
            resources.ApplyResources(this.tsCountdownHeader, "tsCountdownHeader");
            this.tsCountdownHeader.Name = "tsCountdownHeader";
            this.tsCountdownHeader.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            // 
            // toolStripLabel7
            // 
            this.toolStripLabel7.Name = "toolStripLabel7";
            resources.ApplyResources(this.toolStripLabel7, "toolStripLabel7");
            // 
            // tcDemand
            // 
            this.tcDemand.Controls.Add(this.tabPage1);
            this.tcDemand.Controls.Add(this.tabPage2);
            this.tcDemand.Controls.Add(this.tabPage5);
            this.tcDemand.Controls.Add(this.tpDailyBoundTasks);
            resources.ApplyResources(this.tcDemand, "tcDemand");
            this.tcDemand.Name = "tcDemand";
            this.tcDemand.SelectedIndex = 0;
            this.tcDemand.SelectedIndexChanged += new System.EventHandler(this.tcDemand_SelectedIndexChanged);
            // 
            // tpDailyBoundTasks
            // 
            this.tpDailyBoundTasks.Controls.Add(this.fgDailyTask);
            resources.ApplyResources(this.tpDailyBoundTasks, "tpDailyBoundTasks");
            this.tpDailyBoundTasks.Name = "tpDailyBoundTasks";
            this.tpDailyBoundTasks.UseVisualStyleBackColor = true;
            // 
            // fgDailyTask
            // 
            this.fgDailyTask.AllowAddNew = true;
            this.fgDailyTask.AllowDelete = true;
            this.fgDailyTask.AllowFiltering = false;
            this.fgDailyTask.AllowResizing = C1.Win.C1FlexGrid.AllowResizingEnum.Columns;
            this.fgDailyTask.AllowSorting = true;
            resources.ApplyResources(this.fgDailyTask, "fgDailyTask");
            this.fgDailyTask.EnableCursor = false;
            this.fgDailyTask.EnableDefaultCancelDialog = false;
            this.fgDailyTask.EnableSmartSave = false;
            this.fgDailyTask.ExtendColumnNumber = -1;
            this.fgDailyTask.HighLightRowAlways = false;
            this.fgDailyTask.IsMenuVisible = false;
            this.fgDailyTask.Name = "fgDailyTask";
            this.fgDailyTask.PrintOptions = null;
            this.fgDailyTask.ShowButtons = C1.Win.C1FlexGrid.ShowButtonsEnum.Always;
            this.fgDailyTask.ShowDataContextMenueInEmptyAre = false;
            this.fgDailyTask.ShowPrintButton = false;
            this.fgDailyTask.AddingNew += new System.ComponentModel.AddingNewEventHandler(this.fgDailyTask_AddingNew);
            // 
            // c1FlexGrid4
            // 
            this.c1FlexGrid4.AllowAddNew = true;
            this.c1FlexGrid4.AllowDelete = true;
            this.c1FlexGrid4.AllowDragging = C1.Win.C1FlexGrid.AllowDraggingEnum.None;
            this.c1FlexGrid4.AutoGenerateColumns = false;
            resources.ApplyResources(this.c1FlexGrid4, "c1FlexGrid4");
            this.c1FlexGrid4.DataSource = this.bsCD2;
            this.c1FlexGrid4.Name = "c1FlexGrid4";
            this.c1FlexGrid4.Rows.Count = 1;
            this.c1FlexGrid4.Rows.DefaultSize = 17;
            this.c1FlexGrid4.StyleInfo = resources.GetString("c1FlexGrid4.StyleInfo");
            // 
            // splitContainer9
            // 
            resources.ApplyResources(this.splitContainer9, "splitContainer9");
            this.splitContainer9.Name = "splitContainer9";
            // 
            // splitContainer9.Panel1
            // 
            this.splitContainer9.Panel1.Controls.Add(this.c1FlexGrid5);
            // 
            // splitContainer9.Panel2
            // 
            this.splitContainer9.Panel2.Controls.Add(this.c1FlexGrid6);
            // 
            // c1FlexGrid5
            // 
            this.c1FlexGrid5.AllowAddNew = true;
            this.c1FlexGrid5.AllowDelete = true;
            this.c1FlexGrid5.AllowDragging = C1.Win.C1FlexGrid.AllowDraggingEnum.None;
            this.c1FlexGrid5.AutoGenerateColumns = false;
            resources.ApplyResources(this.c1FlexGrid5, "c1FlexGrid5");
            this.c1FlexGrid5.Name = "c1FlexGrid5";
            this.c1FlexGrid5.Rows.Count = 1;
            this.c1FlexGrid5.Rows.DefaultSize = 17;
            this.c1FlexGrid5.ShowCursor = true;
            // 
            // c1FlexGrid6
            // 
            this.c1FlexGrid6.AllowAddNew = true;
            this.c1FlexGrid6.AllowDelete = true;
            this.c1FlexGrid6.AllowDragging = C1.Win.C1FlexGrid.AllowDraggingEnum.None;
            this.c1FlexGrid6.AutoGenerateColumns = false;
            resources.ApplyResources(this.c1FlexGrid6, "c1FlexGrid6");
            this.c1FlexGrid6.Name = "c1FlexGrid6";
            this.c1FlexGrid6.Rows.Count = 1;
            this.c1FlexGrid6.Rows.DefaultSize = 17;
            // 
            // bsJobs
            // 
            this.bsJobs.AddingNew += new System.ComponentModel.AddingNewEventHandler(this.bsJobs_AddingNew);
            // 
            // cboProduction
            // 
            this.cboProduction.AllowNull = false;
            this.cboProduction.AutoComplete = true;
            this.cboProduction.AutoDropdown = false;
            this.cboProduction.BackColorEven = System.Drawing.Color.White;
            this.cboProduction.BackColorOdd = System.Drawing.Color.White;
            this.cboProduction.ColumnWidthDefault = 75;
            this.cboProduction.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.cboProduction.ExtendLastColumn = false;
            this.cboProduction.FormattingEnabled = true;
            this.cboProduction.LinkedColumnIndex = 0;
            this.cboProduction.LinkedTextBox = null;
            resources.ApplyResources(this.cboProduction, "cboProduction");
            this.cboProduction.Name = "cboProduction";
            this.cboProduction.NoAutoCompleteEvent = false;
            this.cboProduction.SelectedIndexChanged += new System.EventHandler(this.cboProduction_SelectedIndexChanged);
            // 
            // cboSeason
            // 
            this.cboSeason.AllowNull = false;
            this.cboSeason.AutoComplete = true;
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
            // cboCountDownArt
            // 
            this.cboCountDownArt.AllowNull = false;
            this.cboCountDownArt.AutoComplete = true;
            this.cboCountDownArt.AutoDropdown = false;
            this.cboCountDownArt.BackColorEven = System.Drawing.Color.White;
            this.cboCountDownArt.BackColorOdd = System.Drawing.Color.White;
            this.cboCountDownArt.ColumnWidthDefault = 75;
            this.cboCountDownArt.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.cboCountDownArt.ExtendLastColumn = false;
            this.cboCountDownArt.FormattingEnabled = true;
            this.cboCountDownArt.LinkedColumnIndex = 0;
            this.cboCountDownArt.LinkedTextBox = null;
            resources.ApplyResources(this.cboCountDownArt, "cboCountDownArt");
            this.cboCountDownArt.Name = "cboCountDownArt";
            this.cboCountDownArt.NoAutoCompleteEvent = false;
            this.cboCountDownArt.SelectedIndexChanged += new System.EventHandler(this.cboCountDownArt_SelectedIndexChanged);
            // 
            // chkProductionsBySeason
            // 
            resources.ApplyResources(this.chkProductionsBySeason, "chkProductionsBySeason");
            this.chkProductionsBySeason.Checked = true;
            this.chkProductionsBySeason.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkProductionsBySeason.Name = "chkProductionsBySeason";
            this.chkProductionsBySeason.UseVisualStyleBackColor = false;
            this.chkProductionsBySeason.CheckedChanged += new System.EventHandler(this.chkProductionsBySeason_CheckedChanged);
            // 
            // countDownTasksUnbound
            // 
            this.countDownTasksUnbound.CountDown = null;
            resources.ApplyResources(this.countDownTasksUnbound, "countDownTasksUnbound");
            this.countDownTasksUnbound.Name = "countDownTasksUnbound";
            // 
            // countDownTasksControl1
            // 
            this.countDownTasksControl1.CountDown = null;
            resources.ApplyResources(this.countDownTasksControl1, "countDownTasksControl1");
            this.countDownTasksControl1.Name = "countDownTasksControl1";
            // 
            // frmPersoBedarfsPlan
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cboActivityTypes);
            this.Controls.Add(this.cboSeason);
            this.Controls.Add(this.cboCountDownArt);
            this.Controls.Add(this.chkProductionsBySeason);
            this.Controls.Add(this.cboProduction);
            this.Controls.Add(this.tcDemand);
            this.Controls.Add(this.tsMenu);
            this.ForeColor = System.Drawing.SystemColors.ControlText;
            this.Name = "frmPersoBedarfsPlan";
            this.Load += new System.EventHandler(this.PersoBedarfsPlan_Load);
            this.ctxMenuCountdown.ResumeLayout(false);
            this.ctxMenuActivities.ResumeLayout(false);
            this.tsMenu.ResumeLayout(false);
            this.tsMenu.PerformLayout();
            this.splitContainer5.Panel1.ResumeLayout(false);
            this.splitContainer5.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer5)).EndInit();
            this.splitContainer5.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.c1FlexGrid1)).EndInit();
            this.splitContainer6.Panel1.ResumeLayout(false);
            this.splitContainer6.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer6)).EndInit();
            this.splitContainer6.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.c1FlexGrid2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1FlexGrid3)).EndInit();
            this.tabPage5.ResumeLayout(false);
            this.splitContainer7.Panel1.ResumeLayout(false);
            this.splitContainer7.Panel1.PerformLayout();
            this.splitContainer7.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer7)).EndInit();
            this.splitContainer7.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.fgCD2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsCD2)).EndInit();
            this.tsUnboundCountdownHeader.ResumeLayout(false);
            this.tsUnboundCountdownHeader.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboActivityTypes.Properties)).EndInit();
            this.tabPage2.ResumeLayout(false);
            this.splitContainer3.Panel1.ResumeLayout(false);
            this.splitContainer3.Panel1.PerformLayout();
            this.splitContainer3.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer3)).EndInit();
            this.splitContainer3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.fgPerformance)).EndInit();
            this.tsPerformanceHeader.ResumeLayout(false);
            this.tsPerformanceHeader.PerformLayout();
            this.tabPage1.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.tsCountdownHeader.ResumeLayout(false);
            this.tsCountdownHeader.PerformLayout();
            this.tcDemand.ResumeLayout(false);
            this.tpDailyBoundTasks.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.fgDailyTask)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1FlexGrid4)).EndInit();
            this.splitContainer9.Panel1.ResumeLayout(false);
            this.splitContainer9.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer9)).EndInit();
            this.splitContainer9.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.c1FlexGrid5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1FlexGrid6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsJobs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsDailyTask)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion


    }
}
