/*
 * Shows a department's staffing grid and lets the user pick the time span by production, by week
 * or by a free period. The constructor stores the injected services and builds the toolbar. It
 * fills the period-mode menu, maps each mode to its selector items and adds the grid cell styles.
 * On load the form restores the saved week, layout options and department. It attaches the grid
 * mouse handlers and shows the controls for the saved mode. Only after that does it mark itself
 * loaded and call RefreshData. Later changes to the production, season, period or display style
 * each lead to a new RefreshData.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Reflection;
using System.Reflection.Emit;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using Jalbeno.Chor.Properties;
using Jalbeno.Core;
using Jalbeno.Core.Commands;
using Jalbeno.Core.Forms;
using Jalbeno.Core.Forms.Regions;
using Jalbeno.Core.Interfaces;
using Jalbeno.Core.InversionOfControl;
using Jalbeno.Core.Regions;
using Jalbeno.Core.Settings;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Perso;
using Jalbeno.DataClasses.Personal;
using Jalbeno.DataClasses.Security;
using Jalbeno.Framework;
using Jalbeno.Framework.Annotations;
using Jalbeno.Framework.Extensions;
using Jalbeno.Framework.Forms;
using Jalbeno.Framework.Forms.Controls;
using Jalbeno.Framework.Tools;
using Jalbeno.Dispo;
using Jalbeno.Perso.EinsatzPlan;
using Jalbeno.DataClasses.Formulas;

namespace Jalbeno.Chor.Forms
{
    public partial class frmMABesetzung : ViewBase, IConfigurable<IViewConfiguration>
    {
        private const string StylePerformance = "Performance";
        private const string StyleSum = "Sum";
        private const string StyleSumOver = "SumOver";
        private const string StyleSumOK = "SumOK";
        private const string StyleSumUnder = "SumUnder";
        private const string StyleNoContract = "NoContract";
        private const string StyleHoliday = "Holiday";
        private const string StyleSunday = "Sunday";
        private const string StyleDate = "Date";
        private const int DateRow = 1;
        /// <summary>
        /// Toolbar items that belong to each period-selection mode, filled in the constructor; the
        /// seasons lookup appears in both the Production and the FreePeriod entries.
        /// </summary>
        private readonly Dictionary<ProductionOrWeeks, ToolStripItem[]> m_selectorControls;

        private DepartmentTimePlanManager m_manager;
        private readonly IMessageService m_messageService;
        private readonly IActivityService m_activityService;
        private IEnsembleCastViewSettings m_viewSetting;
        private readonly IColorService m_colorService;
        private readonly IPersStatusViewService m_persStatusViewService;
        private readonly ICastViewService m_castViewService;
        private DienstplanManager m_dienstplanManager;
        private ActivityContextMenu m_activityContextMenu;
        private readonly CellStyle m_activityStyle;
        private readonly Dictionary<string, CellStyle> m_cachedStyles = new Dictionary<string, CellStyle>();
        private ToolStripMenuItemEx m_tsmiDetails;
        private ToolStripMenuItemEx m_openBonus;
        private ts_DataFormulaConfiguration_C m_formulas;
        private readonly IActivityViewService m_activityViewService;
        private readonly ISettingsService m_settingsService;
        private CollectivDispositionSettings m_collectivDispositionSettings;
        private readonly IViewService m_viewService;
        private int colorCounter;
        private CollectiveDispoViewSettings m_settings;
        /// <summary>
        /// False while frmMABesetzung_Load runs its setup steps and set to true just before the
        /// first RefreshData of that handler.
        /// </summary>
        private bool m_loaded;
        /// <summary>
        /// Starts in week mode, so Period uses the week picker until the mode is changed.
        /// </summary>
        private ProductionOrWeeks m_productionOrWeeksValue = ProductionOrWeeks.Week;
        private ToolStripMenuItemEx m_notShownActivitiesItem;
        /// <summary>
        /// Icon returned by IconImage.
        /// </summary>
        private Image m_image = ImageResources.ScheduleWith3Person;
        private ToolStripMenuItemEx m_tsmiOpenActivityBonus;
        private IProductionDepartmentInformationService m_productionDepartmentInformationService;
        private readonly CellStyle m_productionNoteStyle;

        private IContainer components;
        private ToolStrip tsActions;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripDropDownButton tsActionsDivision;
        private ToolStripSeparator toolStripSeparator2;
        private KWMonthPicker kwMonthPicker1;
        private C1FlexGrid fg;
        private ContextMenuStrip ctmsCast;
        private ToolStripDropDownButton cmdView;
        private ToolStripMenuItem tsmiShowCastNotes;
        private ToolStripButton tsbtnRefresh;
        private ToolStripButton btnGotoLastWeek;
        private ToolStripButton btnGotoNextWeek;
        private ToolStripDropDownButton cmdPrint;
        private ToolStripMenuItem tsmiPrint;
        private ToolStripMenuItem tsmiPrintStatistic;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripButton tsbtnOpenActivityCast;
        private ToolStripSeparator tssDetails;
        private ContextMenuStrip ctmFixedCol;
        private ToolStripMenuItem tsmiOpenContract;
        private ToolStripMenuItem tsmiOpenPerson;
        private ToolStripMenuItem tsmiNewContract;
        private ToolStripButton tsbtnOpenCastDetails;
        private ToolStripSeparator tssCastDetails;
        private LookUpEditToolStripItem tscboProductions;
        private ToolStripDropDownButton tsbtnProductionOrWeek;
        private LookUpEditToolStripItem tscboSeasons;
        private ToolStripMenuItem tsmiDisplayStyle;
        private ToolStripMenuItem tsmiDisplayBonuses;
        private ToolStripDropDownButton cmdFunctions;
        private ToolStripMenuItem btnCastByCollective;
        private ExtendedPeriodPickerVerticalToolStripItem ppPeriod;
        private ToolStripDropDownButton tsbtnFilter;
        private ToolStripMenuItem tsbtnWorkAreaFilter;
        private ToolStripMenuItem tsbtnPrintWord;
        private ToolStripMenuItem tsbtnPrintExcel;
        private ToolStripMenuItem tsbtnPrintPdf;
        private ToolStripMenuItem tsmiPrintCastOverviewReport;
        private ToolStripMenuItem tsmiEnableProductionContractFilter;
        private System.Windows.Forms.ToolTip toolTip1;
        private ToolStripMenuItem tsmiShowCastStatus;
        private ToolStripMenuItem tsmiEnableProductionRoleFilter;
        private ContextMenuStrip ctmsWorkArea;
        private ToolStripMenuItem tsmiNewContractForWorkArea;
        private ToolStripMenuItem tsmiShowRoleNotes;

        public frmMABesetzung(IMessageService messageService,
                              IColorService colorService,
                              IPersStatusViewService persStatusViewService,
                              ICastViewService castViewService,
                              IActivityService activityService,
                              IActivityViewService activityViewService,
                              ISettingsService settingsService,
                              IViewService viewService,
                              IProductionDepartmentInformationService productionDepartmentInformationService)
        {
            // Runs before the design-mode check, so the designer still gets the child controls
            // while all service fields stay unset there.
            InitializeComponent();

            if (DesignUtilities.InDesignMode) return;

            m_productionDepartmentInformationService = productionDepartmentInformationService;
            m_activityViewService = activityViewService;
            m_settingsService = settingsService;
            m_viewService = viewService;
            m_colorService = colorService;
            m_persStatusViewService = persStatusViewService;
            m_messageService = messageService;
            m_castViewService = castViewService;
            m_activityService = activityService;
            cmdPrint.Image = ImageResources.GenericPrint;
            tsbtnRefresh.Image = ImageResources.Refresh;
            tsmiOpenPerson.Image = ImageResources.PersonsRegister;
            tsmiOpenContract.Image = ImageResources.Contract;
            tsbtnFilter.Image = ImageResources.Filter;

            tsbtnWorkAreaFilter.Visible = false;

            // The week picker is hosted inside the toolbar at position 2, and the host is then
            // registered as part of the Week selector group.
            var kw = new ToolStripControlHost(kwMonthPicker1);
            tsActions.Items.Insert(2, kw);
            // Season entries are hidden in the free-period picker, and every period change goes
            // through PeriodChanged.
            ppPeriod.Picker.Manager.ShowSeasonItems = false;
            ppPeriod.Picker.Manager.PeriodChanged += PeriodChanged;

            var productionOrWeeks = Framework.Tools.ts_Tools.EnumToList<ProductionOrWeeks>();
            m_selectorControls = new Dictionary<ProductionOrWeeks, ToolStripItem[]>();

            // Adds one menu entry per ProductionOrWeeks value; the entry's Tag holds the enum key
            // and its Text holds the display value from EnumToList.
            foreach (var para in productionOrWeeks)
            {
                var item = new ToolStripMenuItem(para.Value) { Tag = para.Key };
                item.Click += tsbtnPeriodSelectionStyle_Click;
                tsbtnProductionOrWeek.DropDownItems.Add(item);

            }

            // tscboSeasons is listed for both Production and FreePeriod, so the same control
            // belongs to two modes.
            m_selectorControls.Add(ProductionOrWeeks.Production, new ToolStripItem[] { tscboProductions, tscboSeasons });
            m_selectorControls.Add(ProductionOrWeeks.Week, new ToolStripItem[] { btnGotoLastWeek, btnGotoNextWeek, kw });
            m_selectorControls.Add(ProductionOrWeeks.FreePeriod, new ToolStripItem[] { tscboSeasons, ppPeriod });

            // The activity header style is based on the fixed-cell style, with text rotated
            // upward, left-centred, and the image placed at the top right.
            m_activityStyle = fg.Styles.Add(StylePerformance, fg.Styles.Fixed);
            m_activityStyle.TextAlign = TextAlignEnum.LeftCenter;
            m_activityStyle.ImageAlign = ImageAlignEnum.RightTop;
            m_activityStyle.TextDirection = TextDirectionEnum.Up;

            // Production notes use a fixed-based style with word wrap so long notes span several
            // lines.
            m_productionNoteStyle = fg.Styles.Add("ProductionNote", fg.Styles.Fixed);
            m_productionNoteStyle.WordWrap = true;
            // The role filter entry starts hidden, and its original caption is kept in Tag.
            tsmiEnableProductionRoleFilter.Visible = false;
            tsmiEnableProductionRoleFilter.Tag = tsmiEnableProductionRoleFilter.Text;
        }

        /// <summary>
        /// Rebuilds the submenu on every hover. It takes the current grid column's
        /// ActivityOrPeriodCol and finds the first day column of the manager whose day lies in that
        /// column's period. It collects that day's activity numbers, using -100 for columns without
        /// an activity, and loads the activities of the period that are not in this list. For
        /// example, columns with activities 12 and 15 plus one empty column give the ids 12, 15 and
        /// -100.
        /// </summary>
        private void m_notShownActivitiesItem_MouseEnter(object sender, EventArgs e)
        {
            var cast_col = fg.Cols[fg.Col];
            var period = (cast_col).UserData as ActivityOrPeriodCol;
            var auffList = new ts_DataAuff_C(ts_evt.aktConnection, new ActivityFilter(period.Period) { ExcludeActivityIds = m_manager.DayCols.FirstOrDefault(dc => period.Period.Days.Any(d => d == dc.Day)).Cols.Select(c => c.Activity == null ? -100 : c.Activity.AuffNr).JoinIdString(-1) });
            // Old entries are cleared first, so repeated hovers do not stack duplicate items.
            m_notShownActivitiesItem.DropDownItems.Clear();
            foreach (ts_DataAuff auff in auffList)
            {
                var item = new ToolStripMenuItemEx(auff.ToString());
                item.Tag = auff;
                item.Click += ItemOnClick;
                m_notShownActivitiesItem.DropDownItems.Add(item);
            }
        }

        /// <summary>
        /// Opens the details of the activity that the hover handler stored in the clicked item's
        /// Tag.
        /// </summary>
        private void ItemOnClick(object sender, EventArgs eventArgs)
        {
            var item = sender as ToolStripItem;
            var activity = item.Tag as ts_DataAuff;
            m_activityViewService.ShowActivityDetails(activity);
        }

        /// <summary>
        /// Null when no grid column is selected (Col below zero) or when row 0 of the selected
        /// column does not hold a ts_DataAuff.
        /// </summary>
        [CanBeNull]
        private ts_DataAuff CurrentActivity
        {
            get
            {
                if (fg.Col < 0) return null;
                return fg.GetUserData(0, fg.Col) as ts_DataAuff;
            }
        }

        /// <summary>
        /// Builds the defaults for a new activity from the selected column. A column carrying an
        /// ActivityOrPeriodCol gives its period's start date, and IsMorning is true for a start
        /// hour before 15: a start at 14:30 is morning, one at 15:00 is not. Any other column falls
        /// back to the start of the form's current Period.
        /// </summary>
        private NewActivityInformation GetNewActivityInformation()
        {
            NewActivityInformation info;
            var cast_col = fg.Cols[fg.Col];
            if (cast_col != null)
            {
                var period = (cast_col).UserData as ActivityOrPeriodCol;
                if (period != null)
                {
                    info = new NewActivityInformation(period.Period.Start.Date) { IsMorning = period.Period.Start.Hour < 15 };
                }
                else
                {
                    info = new NewActivityInformation(Period.Start);
                }
            }
            else
            {
                info = new NewActivityInformation(Period.Start);
            }

            return info;
        }

        /// <summary>
        /// Ignores changes that leave the picker without a period, so RefreshData only runs with a
        /// usable span.
        /// </summary>
        void PeriodChanged(object sender, EventArgs eventArgs)
        {
            if (ppPeriod.Picker.Manager.Period != null) RefreshData();
        }

        /// <summary>
        /// In free-period mode with a picked period, that period is returned. Every other case,
        /// including free-period mode with nothing picked, gives a seven-day span from the week
        /// picker value. A value d yields d through d plus six days.
        /// </summary>
        private Zeitraum Period
        {
            get
            {
                if (m_productionOrWeeksValue == ProductionOrWeeks.FreePeriod)
                {
                    if (ppPeriod.Picker.Manager.Period != null) return ppPeriod.Picker.Manager.Period.Value;
                }
                return new Zeitraum(kwMonthPicker1.Value, kwMonthPicker1.Value.AddDays(6));
            }
        }

        /// <summary>
        /// Read-only when no department is selected, or when the user's right for cast planning in
        /// the department's group converts to an integer below 1.
        /// </summary>
        private bool IsCastReadonly
        {
            get
            {
                return Department == null
                           ? true
                           : (int)ts_evt.Security.User.RightInGroup(Department.Gruppe, ts_DataUserGruppe.ts_Berechtigungsbereich.ts_PlanBesetzung) < 1;
            }
        }

        public override Image IconImage
        {
            get { return m_image; }
        }

        /// <summary>
        /// Falls back to style X while the display-style menu has no Tag yet.
        /// </summary>
        private EnsembleCastDisplayStyle DisplayStyle
        {
            get { return tsmiDisplayStyle.Tag == null ? EnsembleCastDisplayStyle.X : (EnsembleCastDisplayStyle)tsmiDisplayStyle.Tag; }
        }

        private ts_DataStueck Production { get; set; }

        /// <summary>
        /// The order matters: the week date and layout settings are restored before departments are
        /// loaded, so that SetDepartment runs with the lookups already configured. RefreshData only
        /// runs once m_loaded is true.
        /// </summary>
        private void frmMABesetzung_Load(object sender, EventArgs e)
        {
            m_loaded = false;

            // Restores the last week shown by this form, defaulting to today's date.
            kwMonthPicker1.Value = ts_DataSetting_C.GetUserSetting<DateTime>(Name, kwMonthPicker1.Name, DateTime.Now.Date);
            LoadLayoutSettings();
            LoadDepartments();

            // Multicast handlers run in subscription order, so the shared selection handler sees
            // each mouse-down before fg_MouseDown.
            fg.MouseDown += C1FlexGridExtensions.MouseDownSelection;
            fg.MouseDown += fg_MouseDown;

            // Shows the selector controls of the mode stored in m_settings, or week mode when no
            // settings are loaded.
            ShowControls(m_settings == null ? ProductionOrWeeks.Week : m_settings.Selector);

            m_loaded = true;
            RefreshData();
        }

        /// <summary>
        /// Settings are stored per department, keyed by its DienstplanArtenID formatted with N0.
        /// Without a department nothing is loaded. Without stored settings, week mode is used.
        /// </summary>
        private void LoadSettings()
        {
            if (Department == null) return;
            m_settings = m_settingsService.GetUserSetting<CollectiveDispoViewSettings>(new SettingsInfo { Key = Department.DienstplanArtenID.ToString("N0"), Section = "CollectiveDispoViewSettings" });
            if (m_settings == null)
            {
                m_settings = new CollectiveDispoViewSettings { Selector = ProductionOrWeeks.Week };
            }
        }

        /// <summary>
        /// Configures the production lookup to show title and Inszenierung columns, and fills the
        /// season lookup from the basic cache. Both lookups get change handlers. It then restores
        /// the filter check marks and the display options.
        /// </summary>
        private void LoadLayoutSettings()
        {
            var i = tscboProductions.LookUpEditControl;
            i.Properties.DisplayMember = "Title";
            i.Properties.ShowHeader = false;
            i.Properties.Columns.Add(new LookUpColumnInfo("Title") { Width = 140 });
            i.Properties.Columns.Add(new LookUpColumnInfo("Inszenierung") { Width = 80 });
            i.EditValueChanged +=Production_EditValueChanged;

            var spielzeiten = ts_evt.BasicCache.GetData_C<ts_DataSpielzeit_C>(ts_BasicData.Spielzeiten);
            var j = tscboSeasons.LookUpEditControl;
            j.Properties.DisplayMember = "Name";
            j.Properties.ShowHeader = false;
            j.Properties.Columns.Add(new LookUpColumnInfo("Name"));
            j.Properties.DataSource = spielzeiten;
            j.EditValueChanged +=Season_EditValueChanged;
            tsmiEnableProductionContractFilter.Checked = ts_DataSetting_C.GetUserSetting<bool>(Name, tsmiEnableProductionContractFilter.Name, false);
            tsmiEnableProductionRoleFilter.Checked = ts_DataSetting_C.GetUserSetting<bool>(Name, tsmiEnableProductionRoleFilter.Name, false);

            // Combined display settings are preferred. When none exist, they are assembled from
            // the individual older settings, with role notes defaulting to shown and cast status
            // to hidden.
            m_collectivDispositionSettings = m_settingsService.GetUserSetting<CollectivDispositionSettings>(m_displaySettings);
            if (m_collectivDispositionSettings == null)
            {
                m_collectivDispositionSettings = new CollectivDispositionSettings
                    {
                        DisplayBonus = m_settingsService.GetUserSetting<bool>(new SettingsInfo { Key = "DisplayBonuses", Section = "Disposition" }),
                        DisplayCastNotes = ts_DataSetting_C.GetUserSetting<bool>(Name, tsmiShowCastNotes.Name, false),
                        DisplayCastStatus = false,
                        DisplayRoleNotes = ts_DataSetting_C.GetUserSetting<bool>(Name, tsmiShowRoleNotes.Name, true),
                        EnsembleCastDisplayStyle = ts_DataSetting_C.GetUserSetting<EnsembleCastDisplayStyle>(Name, tsmiDisplayStyle.Name, EnsembleCastDisplayStyle.X)
                    };
            }
            tsmiDisplayBonuses.Checked = m_collectivDispositionSettings.DisplayBonus;
            tsmiShowCastNotes.Checked = m_collectivDispositionSettings.DisplayCastNotes;
            tsmiShowRoleNotes.Checked = m_collectivDispositionSettings.DisplayRoleNotes;
            tsmiShowCastStatus.Checked = m_collectivDispositionSettings.DisplayCastStatus;

            // Builds one entry per display style. The entry matching the stored style is checked
            // and copies its text and value into the parent menu, which is what DisplayStyle later
            // reads.
            var styles = Framework.Tools.ts_Tools.EnumToList<EnsembleCastDisplayStyle>();
            foreach (var style in styles)
            {
                var item = new ToolStripMenuItem(style.Value) { Tag = style.Key };
                if (style.Key == m_collectivDispositionSettings.EnsembleCastDisplayStyle)
                {
                    tsmiDisplayStyle.Text = m_collectivDispositionSettings.EnsembleCastDisplayStyle.ConvertToString();
                    tsmiDisplayStyle.Tag = m_collectivDispositionSettings.EnsembleCastDisplayStyle;
                    item.CheckState = CheckState.Checked;
                }

                item.Click += tsmiDisplayStyle_Click;
                tsmiDisplayStyle.DropDownItems.Add(item);
            }
        }

        /// <summary>
        /// Selecting a style moves its Tag and Text to the parent menu, then updates the check
        /// marks before reloading the grid in the new style.
        /// </summary>
        private void tsmiDisplayStyle_Click(object sender, EventArgs e)
        {
            var item = sender as ToolStripMenuItem;
            if (item == null) return;

            tsmiDisplayStyle.Tag = item.Tag;
            tsmiDisplayStyle.Text = item.Text;
            RefreshDisplayStyleMenu();
            RefreshData();
        }

        /// <summary>
        /// Checks exactly the entries whose Tag equals the parent's Tag. Equals compares the boxed
        /// enum values by value, where == on the object references would not.
        /// </summary>
        private void RefreshDisplayStyleMenu()
        {
            foreach (ToolStripMenuItem t in tsmiDisplayStyle.DropDownItems)
            {
                t.Checked = Equals(t.Tag, tsmiDisplayStyle.Tag);
            }
        }

        /// <summary>
        /// Production becomes null when the lookup holds no ts_DataStueck; the grid is reloaded
        /// either way.
        /// </summary>
        private void Production_EditValueChanged(object sender, EventArgs e)
        {
            Production = tscboProductions.LookUpEditControl.EditValue as ts_DataStueck;
            RefreshData();
        }

        /// <summary>
        /// A new season reloads its productions and sets the free-period picker's main period to
        /// the season.
        /// </summary>
        private void Season_EditValueChanged(object sender, EventArgs e)
        {
            LoadProductions();
            LoadPeriod();
        }

        /// <summary>
        /// Without a selected season, the picker's main period is left unchanged.
        /// </summary>
        private void LoadPeriod()
        {
            var spielzeit = tscboSeasons.LookUpEditControl.EditValue as ts_DataSpielzeit;

            if (spielzeit != null)
            {
                ppPeriod.Picker.Manager.MainPeriod = spielzeit.Period;
            }
        }

        /// <summary>
        /// Adds a menu entry for each department of the current user whose module has a registered
        /// IEnsembleCastViewSettings. The entry's Tag holds the department. The entry whose id
        /// matches the saved id, default 0, is passed to SetDepartment. If no id matches, no
        /// department is selected here.
        /// </summary>
        private void LoadDepartments()
        {
            var val = ts_DataSetting_C.GetUserSetting<int>(Name, tsActionsDivision.Name, 0);

            // Settings objects are keyed by their module, so each registered module can be looked
            // up directly while filtering departments.
            var cvsList = Dependency.ResolveAll<IEnsembleCastViewSettings>().ToDictionary(c => c.Modul);

            foreach (var scheduleDescription in ts_evt.BasicCache.DepartmentOfCurrentUser.Where<ts_DataDienstplanArten>(dp => cvsList.ContainsKey(dp.Module)))
            {
                var department = tsActionsDivision.DropDown.Items.Add(scheduleDescription.Name);
                department.Name = scheduleDescription.Name;
                department.Tag = scheduleDescription;
                if (scheduleDescription.DienstplanArtenID == val)
                {
                    SetDepartment(department);
                }
            }
        }
    }
}
