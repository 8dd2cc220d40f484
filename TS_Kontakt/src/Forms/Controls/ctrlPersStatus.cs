/*
 * Shows one person's calendar in one of three views: a month view, a twelve-month year view, or a
 * pluggable detail grid. Users can create, edit, copy, paste and delete absences in it. Data comes
 * in through the Person setter, or through the Contract setter when the control is a contract
 * page. Both fill the shared contract tree and then call RefreshData, which dispatches on
 * CurrentView to the loader of the visible view. LoadData picks roster shifts or cast data plus
 * absences, and records the edit permission and contract list that the editing handlers read
 * later. The m_isInitilizing flag holds back reloads while several properties are set in a row.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinSchedule;
using Day = Infragistics.Win.UltraWinSchedule.Day;
using Jalbeno.Core;
using Jalbeno.Core.Documents;
using Jalbeno.Core.Forms;
using Jalbeno.Core.Forms.Interfaces;
using Jalbeno.Core.Forms.Printing;
using Jalbeno.Core.Forms.Regions;
using Jalbeno.Core.Interfaces;
using Jalbeno.Core.InversionOfControl;
using Jalbeno.Core.Services;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Perso;
using Jalbeno.DataClasses.Personal;
using Jalbeno.DataClasses.Security;
using Jalbeno.Framework;
using Jalbeno.Framework.Annotations;
using Jalbeno.Framework.Aspose.Word;
using Jalbeno.Framework.Forms;
using Jalbeno.Framework.Forms.Controls;
using Jalbeno.Framework.Forms.YearView;
using Jalbeno.Framework.Infragistics.Forms;
using Jalbeno.Framework.Interfaces;
using Jalbeno.Framework.Matrix;
using Jalbeno.Framework.Tools;
using Jalbeno.Kontakt.Properties;
using Jalbeno.Kontakt.Vertraege;

namespace Jalbeno.Kontakt.Forms.Controls {
    public partial class ctrlPersStatus
        : UserControl,
            IPersonTabControl,
            IPersonControl,
            IKeyEvents,
            IContractDetailsPage {
        /// <summary>
        /// The three display modes. CurrentView stores the mode's GetVal result under the "View"
        /// user setting and the constructor casts it back, so each member's numeric value is what
        /// gets persisted.
        /// </summary>
        enum ViewType {
            MonthView,
            YearView,
            DataGridView
        }

        /// <summary>
        /// Holds the contracts the user can check in the tsddContracts drop-down. RefreshContracts
        /// or the Contract setter fill it, and LoadData and the detail views read its Contracts
        /// list.
        /// </summary>
        private readonly PersonContractTree m_contractTree = new PersonContractTree();
        private ts_DataPersonal m_person;
        /// <summary>
        /// The absence collection from the most recent GetAbsentList call. AddNewStatus creates new
        /// absences from it, so it stays null until the cast/absence branch of LoadData has run.
        /// </summary>
        private ts_DataPersStatus_C m_statusDAL;
        private readonly IColorService m_colorService;
        private readonly IMessageService m_messageService;
        /// <summary>
        /// Together with m_copyEnd, this holds the target range recorded by
        /// ultraCalendarInfo1_BeforeAppointmentAdded. SaveCurrentChanges uses the pair and then
        /// resets it.
        /// </summary>
        private DateTime? m_copyStart;
        private DateTime? m_copyEnd;
        private readonly IAbsenteeismService m_absenteeismService;
        /// <summary>
        /// Set by LoadData. It gates the appointment dialog and the context menu.
        /// </summary>
        private bool m_allowEdit;
        /// <summary>
        /// The tool-strip host wrapping cboZoom, created in Init. CurrentView toggles its
        /// visibility, so Init must run before CurrentView is first set.
        /// </summary>
        private ToolStripItem m_tscboZoom;
        /// <summary>
        /// The record behind the last appointment whose properties changed in the month view. A
        /// non-null value makes the next mouse-up ask whether to save.
        /// </summary>
        private ts_DataClass m_lastModifiedItem;
        private readonly IList<IPersonAppointmentDetailView> m_detailViews;
        private IPersonAppointmentDetailView m_currentDetailView;
        private ViewType m_currentView;
        /// <summary>
        /// Perso contracts overlapping the last loaded period, or null when there were none.
        /// AddNewStatus checks it to decide between the shift dialog and a new absence.
        /// </summary>
        private List<ts_DataPersContract> m_persoContractsOfPeriod;
        /// <summary>
        /// Set only through the Contract setter. When non-null, LoadData always filters cast data
        /// by the checked tree contracts.
        /// </summary>
        private ts_DataPersContract m_contract;
        /// <summary>
        /// While true, RefreshData and periodPicker_PeriodChanged return at once. This lets several
        /// properties be set without a reload after each one.
        /// </summary>
        private bool m_isInitilizing;

        public ctrlPersStatus(
            IColorService colorService,
            IMessageService messageService,
            IAbsenteeismService absenteeismService) {
            // Leaves the constructor after building the controls when hosted in a designer, so no
            // services or cached data are touched there.
            InitializeComponent();

            if (DesignUtilities.InDesignMode) {
                return;
            }

            // Setting the checked states and CurrentView below raises handlers that call
            // RefreshData; this flag keeps them from loading anything.
            m_isInitilizing = true;

            // The services are assigned before Init because Init already reads m_colorService.
            m_colorService = colorService;
            m_messageService = messageService;
            m_absenteeismService = absenteeismService;

            // Only absences can be copied or deleted from the year view.
            ctrl_YearView1.CopyableTypes = new[] { typeof(ts_DataPersStatus) };
            ctrl_YearView1.DeletableTypes = new[] { typeof(ts_DataPersStatus) };

            Init();

            InitializeContextMenu();

            // Every registered detail view, ordered by Sort. CreateDetailMenue and AutoSelectView
            // pick from this list.
            IEnumerable<IPersonAppointmentDetailView> views = Dependency.ResolveAll<IPersonAppointmentDetailView>();
            m_detailViews = views.OrderBy(p => p.Sort).ToList();

            // Builds the period choices. Each season adds two entries: the calendar year in which
            // the season ends, captioned with that year, and the season's own period. That is why
            // the capacity is twice the season count.
            ts_DataSpielzeit_C allSeasons =
                ts_DataClass.BasicCache.GetData_C<ts_DataSpielzeit_C>(ts_BasicData.Season);
            IList<Zeitraum> periods = new List<Zeitraum>(allSeasons.Count*2);
            foreach (ts_DataSpielzeit season in allSeasons) {
                periods.Add(
                    new Zeitraum(
                        new DateTime(season.Ende.Year, 1, 1),
                        new DateTime(season.Ende.Year, 12, 31)) {
                            Caption = season.Ende.Year.ToString()
                        });
                periods.Add(season.Period);
            }

            periodPicker.Periods = periods;

            // Starts on the season containing today, or on the current calendar year if there is
            // none. For the fallback, January 1 of next year minus one day gives December 31 of
            // this year.
            ts_DataSpielzeit currentSeason = ts_DataSpielzeit_C.GetSeasonFromDate(DateTime.Today);
            if (currentSeason != null) {
                periodPicker.Value = currentSeason.Period;
            }
            else {
                periodPicker.Value = new Zeitraum(
                    new DateTime(DateTime.Today.Year, 1, 1),
                    new DateTime(DateTime.Today.Year + 1, 1, 1).AddDays(-1));
            }

            // Restores the user's saved toggles. Their CheckedChanged handlers fire here but do
            // not reload, because the flag is set and no person is loaded yet.
            tsmiOnlyPerformance.Checked = ts_DataSetting_C.GetUserSetting("PersonCalender", "OnlyPerformance", false);
            cmdCountAll.Checked = ts_DataSetting_C.GetUserSetting("PersonCalender", "CountAll", false);
            cmdShowBasicCastActivities.Checked = ts_DataSetting_C.GetUserSetting("PersonCalender", "ShowBasicCastActivities", false);
            cmdAutoZoom.Checked = ts_DataSetting_C.GetUserSetting("PersonCalender", "AutoZoom", false);
            // The saved week count is stored bare, so the localized week suffix is added back for
            // display.
            cboZoom.Text = ts_DataSetting_C.GetUserSetting("PersonCalender", "MonthViewWeeks", "5") + ctrlPersStatus_SR.Week;
            // Setting CurrentView applies visibility to all the controls and persists the view,
            // but its RefreshData call returns early during construction.
            CurrentView = (ViewType)ts_DataSetting_C.GetUserSetting(
                "PersonCalender",
                "View",
                ViewType.MonthView.GetVal());

            tsActions.SendToBack();

            tsddContracts.Tree = m_contractTree;

            // Checking or unchecking contracts in the tree reloads the current view.
            m_contractTree.TreeViewAfterCheck += ContractTreeOnTreeViewAfterCheck;

            m_isInitilizing = false;
        }

        /// <summary>
        /// Runs on every check change in the contract tree.
        /// </summary>
        private void ContractTreeOnTreeViewAfterCheck(object sender, EventArgs eventArgs) {
            RefreshData();
        }

        /// <summary>
        /// Handles a detail-view menu item. The view object travels in the item's Tag, and its type
        /// name is stored so AutoSelectView can pick it again later.
        /// </summary>
        private void tsmiView_Click(object sender, EventArgs e) {
            var mi = (ToolStripMenuItem)sender;

            var view = (IPersonAppointmentDetailView)mi.Tag;
            SelectDetailView(view);

            ts_DataSetting_C.SetUserSetting("PersonCalender", "DetailView", view.GetType().Name);
        }

        /// <summary>
        /// Removes the tool-strip and option items that the currently hosted detail view
        /// contributed. It reads the view from the panel, so it has to run before the panel's
        /// controls are cleared.
        /// </summary>
        private void ClearMenue() {
            if (plDetailViews.Controls.Count > 0) {
                var view = plDetailViews.Controls[0] as IPersonAppointmentDetailView;
                if (view != null) {
                    foreach (ToolStripItem menueItem in view.MenueItems) {
                        tsActions.Items.Remove(menueItem);
                    }
                    foreach (ToolStripItem optionItem in view.OptionItems) {
                        cmdOptions.DropDownItems.Remove(optionItem);
                    }
                }
            }
        }

        /// <summary>
        /// Switches to grid mode and hosts the given view in plDetailViews. It merges the view's
        /// menu and option items into the tool strip, then passes it the person, contracts and
        /// period before loading its data.
        /// </summary>
        private void SelectDetailView([NotNull] IPersonAppointmentDetailView view) {
            // This must come before m_currentDetailView is assigned, because the CurrentView
            // setter resets that field to null.
            CurrentView = ViewType.DataGridView;

            ((UserControl)view).Visible = true;

            ClearMenue();

            plDetailViews.Controls.Clear();
            var control = (Control)view;
            control.Dock = DockStyle.Fill;
            plDetailViews.BringToFront();
            plDetailViews.Controls.Add(control);

            cmdOptions.DropDownItems.AddRange(view.OptionItems);
            tsActions.Items.AddRange(view.MenueItems);

            m_currentDetailView = view;

            m_currentDetailView.Person = m_person;
            m_currentDetailView.Contracts = m_contractTree.Contracts;
            m_currentDetailView.Period = periodPicker.Value;
            m_currentDetailView.LoadData();
        }



        /// <summary>
        /// Only the copy and paste entries get images here.
        /// </summary>
        private void InitializeContextMenu() {
            tsmiCopy.Image = ImageResources.Copy;
            tsmiPaste.Image = ImageResources.Paste;
        }

        /// <summary>
        /// Resolved from the container on every access rather than cached.
        /// </summary>
        private static IAppointmentService AppointmentService {
            get {
                return Dependency.Resolve<IAppointmentService>();
            }
        }


        /// <summary>
        /// Switching the view always drops the detail view and its menu items. It persists the
        /// choice only when the view actually changes, then shows the controls for that view. For
        /// the two calendar views it reloads at once; grid mode instead loads through
        /// SelectDetailView or LoadGridView.
        /// </summary>
        private ViewType CurrentView {
            get {
                return m_currentView;
            }
            set {
                ClearMenue();
                m_currentDetailView = null;

                if (m_currentView != value) {
                    m_currentView = value;
                    ts_DataSetting_C.SetUserSetting(
                        "PersonCalender",
                        "View",
                        m_currentView.GetVal());
                }
                m_tscboZoom.Visible = (m_currentView == ViewType.MonthView);
                cmdAutoZoom.Visible = (m_currentView == ViewType.YearView);
                cmdShowBasicCastActivities.Visible = (m_currentView != ViewType.DataGridView);
                tsbTody.Visible = (m_currentView != ViewType.DataGridView);
                cmdMonthView.Checked = (m_currentView == ViewType.MonthView);
                cmdYearView.Checked = (m_currentView == ViewType.YearView);
                plDetailViews.Visible = (m_currentView == ViewType.DataGridView);
                ctrl_YearView1.Visible = (m_currentView == ViewType.YearView);
                ultraMonthViewSingle1.Visible = (m_currentView == ViewType.MonthView);
                tsmiOnlyPerformance.Visible = m_currentView != ViewType.DataGridView;
                cmdCountAll.Visible = m_currentView != ViewType.DataGridView;
                if (m_currentView != ViewType.DataGridView) {
                    RefreshData();
                }
            }
        }

        /// <summary>
        /// Null disables the whole control. A person fills the contract tree for the current
        /// period, marks the birthday in the month view, and lists every detail view
        /// (ts_Module.None applies no module filter), then reloads once at the end.
        /// </summary>
        public ts_DataPersonal Person {
            get {
                return m_person;
            }
            set {
                if (value != null) {
                    m_isInitilizing = true;

                    m_person = value;

                    RefreshContracts();

                    // Clears any birthday highlight left over from the previous person before the
                    // new one is applied.
                    ultraCalendarLook1.DaysOfYearLook.Reset();
                    if (m_person.Birthday != null) {
                        ultraCalendarLook1.DaysOfYearLook[m_person.Birthday.Value.Month, m_person.Birthday.Value.Day].Appearance =
                            ultraCalendarLook1.Appearances["birthday"];
                    }
                    CreateDetailMenue(ts_Module.None, false);

                    m_isInitilizing = false;

                    RefreshData();

                    Enabled = true;
                }
                else {
                    Enabled = false;
                }
            }
        }

        /// <summary>
        /// Parses the week count from the combo text without the localized suffix and clamps it to
        /// 2–53. It writes the normalized value back to the combo. For example, 60 weeks becomes
        /// 53, and text that does not parse yields 0, which becomes 2. Every read therefore also
        /// rewrites cboZoom.Text.
        /// </summary>
        private int VisibleWeeks {
            get {
                var visibleWeeks = 0;

                int.TryParse(cboZoom.Text.Replace(ctrlPersStatus_SR.Week, string.Empty), out visibleWeeks);

                if (visibleWeeks < 2) {
                    visibleWeeks = 2;
                }
                if (visibleWeeks > 53) {
                    visibleWeeks = 53;
                }

                cboZoom.Text = visibleWeeks + ctrlPersStatus_SR.Week;

                return visibleWeeks;
            }
        }

        /// <summary>
        /// One-time setup called from the constructor. It sets images, hosts periodPicker and
        /// cboZoom on the tool strip, selects today in the month view, and registers the "holiday"
        /// and "birthday" appearances that LoadMonthView and the Person setter look up by name.
        /// </summary>
        private void Init() {
            tsbtnPrint.Image = ImageResources.GenericPrint;
            tsbtnOutlook.Image = ImageResources.ExportToFile;
            cmdRefresh.Image = ImageResources.Refresh;

            // periodPicker goes at the front of the tool strip, and cboZoom goes into the options
            // drop-down.
            tsActions.Items.Insert(0, new ToolStripControlHost(periodPicker));

            m_tscboZoom = new ToolStripControlHost(cboZoom) { Name = "cboZoom" };
            cmdOptions.DropDownItems.Add(m_tscboZoom);

            SelectedDateRanges dateRanges = ultraCalendarInfo1.SelectedDateRanges;
            dateRanges.Clear();
            dateRanges.Add(DateTime.Today, 0);

            Infragistics.Win.Appearance holidayAppearance = ultraCalendarLook1.Appearances.Add("holiday");
            holidayAppearance.Image = ImageResources.FunSun;
            Infragistics.Win.Appearance birthdayAppearance = ultraCalendarLook1.Appearances.Add("birthday");
            birthdayAppearance.Image = ImageResources.Gift;
            ultraCalendarLook1.AlternateMonthDayAppearance.BackColor = m_colorService.GetSystemColor(
                SystemColorType.AlternateDay);
            ultraCalendarLook1.MonthDayAppearance.BackColor = Color.White;
            ultraCalendarLook1.DayOfWeekHeaderAppearance.FontData.Bold = DefaultableBoolean.True;

            ctrl_YearView1.ExemptionType = typeof(ts_DataPersStatus);
            ctrl_YearView1.CastType = typeof(ts_DataBesetzungData);

            // Stays disabled until the Person or Contract setter supplies data.
            Enabled = false;

            // The zoom choices: indices 0–8 give 2 to 10 weeks, and the last entry gives 20 weeks.
            var weekStatement = new string[10];
            for (var i = 0; i <= 8; i++) {
                weekStatement[i] = (i + 2) + ctrlPersStatus_SR.Week;
            }
            weekStatement[9] = "20" + ctrlPersStatus_SR.Week;

            cboZoom.Items.AddRange(weekStatement);
        }

        private void frmPersStatus_Load(object sender, EventArgs e) {
        }

        /// <summary>
        /// Central reload. It does nothing without a person or while initializing, and otherwise
        /// runs the loader for CurrentView.
        /// </summary>
        private void RefreshData() {
            if (m_person == null || m_isInitilizing) {
                return;
            }

            switch (CurrentView) {
                case ViewType.MonthView:
                    LoadMonthView();
                    break;
                case ViewType.YearView:
                    LoadYearView();
                    break;
                case ViewType.DataGridView:
                    LoadGridView();
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Rebuilds the month view for the picked period. It limits the calendar to that period,
        /// marks public holidays inside it, and wraps each loaded item in a TsAppointment.
        /// </summary>
        private void LoadMonthView() {
            Zeitraum period = periodPicker.Value;

            ultraCalendarInfo1.Appointments.Clear();
            ultraCalendarInfo1.MinDate = period.Start;
            ultraCalendarInfo1.MaxDate = period.End;

            foreach (KeyValuePair<DateTime, ts_DataFeiertag> holiday in ts_DataClass.BasicCache.Holidays
                .Where(a => period.ContainsDate(a.Key))) {
                var day = ultraCalendarLook1.GetDayLook(holiday.Key, true);
                day.Appearance = ultraCalendarLook1.Appearances["holiday"];
            }

            IEnumerable<IAppointment> appointments = LoadData(period);
            foreach (TsAppointment app in appointments.Select(
                item => new TsAppointment(item, "persstatus.note|stage.shortname"))) {
                // Edits made in the month view are tracked through this event so that the next
                // mouse-up can offer to save them.
                app.PropertiesChanged += appointment_PropertiesChanged;
                // Only absences can be moved or resized; shifts, casts and other items are locked.
                if (!(app.DataClass is ts_DataPersStatus)) {
                    app.Locked = true;
                }
                ultraCalendarInfo1.Appointments.Add(app);
            }

            ultraMonthViewSingle1.BringToFront();
        }

        /// <summary>
        /// Colour for the date header cells: the school-holiday colour is layered over the date's
        /// base colour. The data area uses only the base colour, via GetDayColorDataArea.
        /// </summary>
        private BackAndForeColor GetDayColorDate(DateTime date) {
            return new BackAndForeColor(
                m_colorService.GetSchoolHolidaysColor(
                    date,
                    m_colorService.GetColorForDate(date, Color.Empty)),
                Color.Empty);
        }

        private BackAndForeColor GetDayColorDataArea(DateTime date) {
            return new BackAndForeColor(m_colorService.GetColorForDate(date, Color.Empty), Color.Empty);
        }

        /// <summary>
        /// Builds the year matrix from the month containing the period start. The matrix covers
        /// that month plus the next eleven. The data range runs from the first day of the start
        /// month to the last day of the month twelve months later. For example, a period starting
        /// in August shows August to July but loads data through the following August.
        /// </summary>
        private void LoadYearView() {
            var start = new YearMonth(periodPicker.Value.Start);
            var period = new Zeitraum(start.FirstDay, start.AddMonths(12).LastDay);

            var matrix = new CalendarMatrix(new PeriodMonth(start, start.AddMonths(11)));
            matrix.MakeMatrix(LoadData(period), GetDayColorDate, GetDayColorDataArea);
            ctrl_YearView1.Calender = matrix;
            ctrl_YearView1.BringToFront();
        }

        /// <summary>
        /// With no detail view yet, AutoSelectView picks one and loads it through SelectDetailView.
        /// Otherwise the existing view gets the current period, person and contracts and reloads.
        /// </summary>
        private void LoadGridView() {
            if (m_currentDetailView == null) {
                AutoSelectView();
                if (m_currentDetailView == null) {
                    return;
                }
            }
            else {
                m_currentDetailView.Period = periodPicker.Value;
                m_currentDetailView.Person = m_person;
                m_currentDetailView.Contracts = m_contractTree.Contracts;
                m_currentDetailView.LoadData();
            }

            plDetailViews.BringToFront();
        }

        /// <summary>
        /// Returns the person's absences for the period, including cancelled ones. It returns an
        /// empty list when the user may not select absences and the contact is a person. Contacts
        /// at organization level or above get only public entries. The collection is kept in
        /// m_statusDAL for AddNewStatus.
        /// </summary>
        private IEnumerable<ts_DataPersStatus> GetAbsentList(Zeitraum period) {
            if (ts_DataPersStatus_C.GetPermission() == SQLRight.NonSelectable &&
                m_person.ContactCategory.Adressart == ts_DataContactCategory.ts_Adressart.Person) {
                return new List<ts_DataPersStatus>();
            }

            var filter = new PersStatusFilter {
                Period = period,
                Person = m_person,
                WithCanceled = true,
                OnlyPublic = (m_person.ContactCategory.Adressart >= ts_DataContactCategory.ts_Adressart.Organization)
            };
            m_statusDAL = new ts_DataPersStatus_C(ts_DataClass.aktConnection, filter);

            return m_statusDAL;
        }

        /// <summary>
        /// Loads the appointments for any period; it is also used for export and printing. As side
        /// effects it sets m_persoContractsOfPeriod, m_allowEdit, the time display, the count mode
        /// and which cast options are enabled. That state then drives the editing handlers until
        /// the next call.
        /// </summary>
        private IEnumerable<IAppointment> LoadData(Zeitraum period) {
            m_persoContractsOfPeriod =
                m_contractTree.Contracts.Where(
                    n =>
                    n.ModulGruppe.Modul == ts_Module.Perso && n.ContractPerso != null &&
                    n.Period.OverlapsWith(period)).ToList();

            // When the person has Perso contracts in the period, the calendar shows the shifts
            // from their work-plan roster entries instead of cast data and absences.
            if (m_persoContractsOfPeriod.Any()) {
                var dienstpläne = new ts_DataDienstplanEintrag_C(
                    ts_DataClass.aktConnection,
                    new DienstplanFilter(period) {
                        DienstplanEintragArt = ts_DataDienstplanEintragArt_C.GetArbeitsplan(),
                        Contracts = m_persoContractsOfPeriod
                    });

                IEnumerable<WorkShift> shifts = dienstpläne.SelectMany(n => n.GetWorkShifts());

                // Editing is allowed if any of those contracts either belongs to the current user
                // with permission, or has a work area whose roster types grant full data entry.
                m_allowEdit = m_persoContractsOfPeriod.Any(n => n.ContractPerso.IsCurrentUserAndHasPermission || (n.ContractPerso.Arbeitsbereich != null && n.ContractPerso.Arbeitsbereich.DienstplanArten.PermissionDataEntry == SQLRight.Full));
                ctrl_YearView1.AllowEdit = m_allowEdit;
                ultraMonthViewSingle1.AppointmentEndTimeVisible = true;
                ctrl_YearView1.Renderer.ShowTime = ShowTimes.Start | ShowTimes.End;

                // The cast-only options have no effect on shifts, so they are disabled in this
                // branch.
                cmdShowBasicCastActivities.Enabled = false;
                tsmiOnlyPerformance.Enabled = false;
                ctrl_YearView1.CountAppointments = cmdCountAll.Checked ? CountAppointments.All : CountAppointments.None;
                return shifts.OfType<IAppointment>();
            }
            else {
                // Clearing this makes AddNewStatus create an absence instead of opening the shift
                // dialog.
                m_persoContractsOfPeriod = null;
                // Without shift contracts, editing needs full rights on absences and full Perso
                // rights in the person's owner group.
                m_allowEdit = (ts_DataPersStatus_C.GetPermission() == SQLRight.Full)
                              &&
                              ts_DataClass.Security.User.RightInGroup(
                                  m_person.BesitzerGruppe,
                                  ts_DataUserGruppe.ts_Berechtigungsbereich.Perso) == GroupRight.Full;
                ctrl_YearView1.AllowEdit = m_allowEdit;
                ultraMonthViewSingle1.AppointmentEndTimeVisible = false;
                ctrl_YearView1.Renderer.ShowTime = ShowTimes.None;
                cmdShowBasicCastActivities.Enabled = true;
                tsmiOnlyPerformance.Enabled = true;
                var filter = new CastFilter {
                    Period = period,
                    Person = m_person,
                    WithCover = true,
                    BaseCategorys =
                        tsmiOnlyPerformance.Checked
                            ? ts_DataAuffTyp_C.ts_BaseCategorys.Performance
                            : ts_DataAuffTyp_C.ts_BaseCategorys.None
                };
                // Without a contract page, cast data is filtered by contract only when some but
                // not all tree entries are checked; otherwise it is filtered by person. On a
                // contract page, the checked tree contracts are always used.
                if (m_contract == null) {
                    if (m_contractTree.Contracts.Count > 0 && !m_contractTree.AllOrRootChecked()) {
                        filter.ContractsOrPerson = m_contractTree.Contracts;
                    }
                    else {
                        filter.Person = Person;
                    }
                }
                else {
                    filter.ContractsOrPerson = m_contractTree.Contracts;
                }

                IEnumerable<ts_DataBesetzungData> besetzungsdaten = new ts_DataBesetzungData_C(
                    ts_DataClass.aktConnection,
                    filter).OrderBy(c => c.Start);
                // Cast rows with the same activity number, title and period become one
                // PersonInActivity appointment, so several castings of one activity show as a
                // single entry.
                IEnumerable<IAppointment> all = besetzungsdaten.GroupBy(
                    n =>
                    new {
                        n.AuffNr,
                        n.Auff.Titel,
                        n.Period
                    }).Select(n => new PersonInActivity(n.ToList())).ToArray();

                // Union merges the absences, and optionally the possible cast dates, into the
                // result using set semantics, so equal items appear only once.
                all = all.Union(GetAbsentList(period).ToArray());
                if (cmdShowBasicCastActivities.Checked) {
                    all = all.Union(PossibleCastDates.GetPossibleCastDate(m_person, period).ToArray());
                }

                ctrl_YearView1.CountAppointments = cmdCountAll.Checked ? CountAppointments.All : CountAppointments.Casts;
                return all;
            }
        }

        /// <summary>
        /// Turns off in-place editing of appointment text in the month view.
        /// </summary>
        private void ultraMonthViewSingle1_BeforeAppointmentEdit(object sender,
                                                                 BeforeAppointmentEditEventArgs e) {
            e.Cancel = true;
        }

        /// <summary>
        /// Replaces the built-in appointment dialog. An appointment that is not a TsAppointment is
        /// a fresh selection, so it starts AddNewStatus for its days. An existing one opens its
        /// details dialog. The pending-change marker is cleared so the following mouse-up does not
        /// ask to save.
        /// </summary>
        private void ultraCalendarInfo1_BeforeDisplayAppointmentDialog(object sender,
                                                                       DisplayAppointmentDialogEventArgs e) {
            e.Cancel = true;
            if (!m_allowEdit) {
                return;
            }
            var app = e.Appointment as TsAppointment;
            if (app == null) {
                IEnumerable<TsAppointment> newPerson = AddNewStatus(new Zeitraum(
                                                                        e.Appointment.StartDateTime.Date,
                                                                        e.Appointment.EndDateTime.Date));
                if (newPerson != null) {
                    ultraCalendarInfo1.Appointments.AddRange(newPerson.ToArray());
                }
            }
            else {
                OpenDetails(app);
            }
            m_lastModifiedItem = null;
        }

        /// <summary>
        /// Runs after a drag or resize in the month view. If a change was recorded, the user
        /// chooses: Yes saves it, and anything else reloads the view to discard it.
        /// </summary>
        private void ultraMonthViewSingle1_MouseUp(object sender, MouseEventArgs e) {
            if (m_lastModifiedItem != null) {
                MessageServiceResult result = m_messageService.AskYesNoQuestion(
                    Resources.ctrlPersStatus_SaveChangesQuestion);
                if (result == MessageServiceResult.Yes) {
                    SaveCurrentChanges();
                }
                else {
                    RefreshData();
                }
                m_lastModifiedItem = null;
            }
        }

        /// <summary>
        /// Saves the changed record. If a copy target range was recorded, it then clones the record
        /// into that range and clears the range so it is used only once.
        /// </summary>
        private void SaveCurrentChanges() {
            m_lastModifiedItem.Save();

            if (m_copyStart != null && m_copyEnd != null) {
                CopyPersStatus(m_copyStart.Value, m_copyEnd.Value);
                m_copyStart = null;
                m_copyEnd = null;
            }
        }

        /// <summary>
        /// Only absences are copied; dates are cut to whole days.
        /// </summary>
        private void CopyPersStatus(DateTime startDate,
                                    DateTime endDate) {
            var newAbsenteeism = m_lastModifiedItem as ts_DataPersStatus;
            if (newAbsenteeism != null) {
                ts_DataPersStatus cloned = m_absenteeismService.CopyAbsenteeism(newAbsenteeism);

                cloned.VonDatum = startDate.Date;
                cloned.BisDatum = endDate.Date;
                cloned.Save();
            }
        }

        /// <summary>
        /// Deletes the record behind an appointment the calendar is removing. The IsDeleted check
        /// stops a second delete when DeleteAppointement has already deleted it before removing the
        /// appointment.
        /// </summary>
        private void ultraCalendarInfo1_BeforeAppointmentRemoved(object sender, CancelableAppointmentEventArgs e) {
            var app = e.Appointment as TsAppointment;
            if (app != null) {
                var deleteItem = app.DataClass as ts_DataClass;
                if (deleteItem != null && !deleteItem.IsDeleted) {
                    deleteItem.Delete();
                }
            }

            m_lastModifiedItem = null;
        }

        /// <summary>
        /// A cancelled drag leaves nothing to save.
        /// </summary>
        private void ultraMonthViewSingle1_ActivitiesDragComplete(object sender, ActivitiesDragCompleteEventArgs e) {
            if (e.Canceled) {
                m_lastModifiedItem = null;
            }
        }

        /// <summary>
        /// A plain appointment arriving here was not created by this control's loaders. Its range
        /// is recorded as the copy target for SaveCurrentChanges. For appointments that are not
        /// all-day, the end is moved back one day to the last covered day.
        /// </summary>
        private void ultraCalendarInfo1_BeforeAppointmentAdded(object sender, CancelableAppointmentEventArgs e) {
            if (!(e.Appointment is TsAppointment)) {
                m_copyStart = e.Appointment.StartDateTime;
                m_copyEnd = e.Appointment.EndDateTime;
                if (!e.Appointment.AllDayEvent) {
                    m_copyEnd = m_copyEnd.Value.AddDays(-1);
                }
            }
        }

        /// <summary>
        /// Replaces the calendar's own delete prompt with the application's Yes/No question. Any
        /// answer other than Yes cancels the delete.
        /// </summary>
        private void ultraMonthViewSingle1_BeforeActivitiesDeleted(object sender, BeforeActivitiesDeletedEventArgs e) {
            e.DisplayPromptMsg = false;
            MessageServiceResult result = m_messageService.AskYesNoQuestion(
                Resources.ctrlPersStatus_MonthViewDeleteQuestion);
            if (result != MessageServiceResult.Yes) {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Records the changed record for the mouse-up prompt. A missing or already deleted record
        /// clears the marker instead.
        /// </summary>
        private void appointment_PropertiesChanged(object sender, EventArgs e) {
            var appointment = sender as TsAppointment;
            if (appointment == null) {
                return;
            }

            var deend = appointment.DataClass as ts_DataClass;
            if (deend == null || deend.IsDeleted) {
                m_lastModifiedItem = null;
                return;
            }

            m_lastModifiedItem = deend;
        }


        /// <summary>
        /// Year-view copy: only absences go to the clipboard service.
        /// </summary>
        private void ctrl_YearView1_CopyAppointment(object sender, AppointmentEventArgs e) {
            var absent = e.Appointment as ts_DataPersStatus;
            if (absent != null) {
                m_absenteeismService.PutAbsenteeismToClipboard(absent);
            }
        }

        /// <summary>
        /// Year-view paste. It clones the clipboard absence onto the target period for the current
        /// person. The period end is exclusive, so one day is subtracted to get the last day. The
        /// clone is handed back for display and saved, with a warning if saving fails.
        /// </summary>
        private void ctrl_YearView1_PasteAppointment(object sender, GetNewEventArgs e) {
            ts_DataPersStatus oldAbsenteeism = m_absenteeismService.GetAbsenteeismFromClipboard();

            ts_DataPersStatus newAbsenteeism = m_absenteeismService.CopyAbsenteeism(oldAbsenteeism);

            newAbsenteeism.VonDatum = e.Period.Start.Date;
            newAbsenteeism.BisDatum = e.Period.End.Date.AddDays(-1);
            newAbsenteeism.Person = m_person;

            e.Appointment = new List<IAppointment> {newAbsenteeism};

            string error;
            if (!newAbsenteeism.Save(out error)) {
                m_messageService.ShowWarning(error);
            }
        }

        /// <summary>
        /// Enables paste once something has been copied. Only the first selected appointment is
        /// considered.
        /// </summary>
        private void tsmiCopy_Click(object sender, EventArgs e) {
            tsmiPaste.Enabled = true;
            var absent = (ultraCalendarInfo1.SelectedAppointments[0] as TsAppointment).DataClass as
                         ts_DataPersStatus;
            if (absent != null) {
                m_absenteeismService.PutAbsenteeismToClipboard(absent);
            }
        }

        /// <summary>
        /// Month-view paste. It clones the clipboard absence onto the first selected date range and
        /// adds it to the calendar, then saves it, showing a warning if saving fails.
        /// </summary>
        private void tsmiPaste_Click(object sender, EventArgs e) {
            ts_DataPersStatus oldAbsenteeism = m_absenteeismService.GetAbsenteeismFromClipboard();

            ts_DataPersStatus newAbsenteeism = m_absenteeismService.CopyAbsenteeism(oldAbsenteeism);

            newAbsenteeism.VonDatum = ultraCalendarInfo1.SelectedDateRanges[0].StartDate;
            newAbsenteeism.BisDatum = ultraCalendarInfo1.SelectedDateRanges[0].EndDate;
            newAbsenteeism.Person = Person;
            var clonedApp = new TsAppointment(newAbsenteeism, "N");
            if (clonedApp != null) {
                ultraCalendarInfo1.Appointments.Add(clonedApp);
            }
            string error;
            if (!newAbsenteeism.Save(out error)) {
                m_messageService.ShowWarning(error);
            }
        }

        /// <summary>
        /// Exports appointments for a season chosen in the dialog. An empty file name stops with an
        /// error message. The export reloads data for the chosen period through LoadData.
        /// </summary>
        private void btnOutlook_Click(object sender, EventArgs e) {
            IList<Zeitraum> choiceRanges =
                ts_DataClass.BasicCache.GetData_C<ts_DataSpielzeit_C>(ts_BasicData.Season).Select(
                    a => a.Period).ToList();
            var exportSettings = new ExportAppointmentSettingsDialog(choiceRanges);

            if (exportSettings.ShowDialog() == DialogResult.OK) {
                if (string.IsNullOrEmpty(exportSettings.FileName)) {
                    Dependency.Resolve<IMessageService>().ShowError(
                        Jalbeno.Kontakt.Properties.Resources.ctrlPersStatus_ExportToOutlookFailed_NoFileSelected);
                    return;
                }

                AppointmentService.OutputToOutlook(
                    LoadData(exportSettings.Period),
                    exportSettings.FileName,
                    exportSettings.BusyState,
                    null);
            }
        }

        private void tsmiPrint_Click(object sender, EventArgs e) {
            Print();
        }

        /// <summary>
        /// The view buttons' checked states mirror CurrentView, so they decide which printout is
        /// produced. Grid mode prints through the detail view.
        /// </summary>
        private void Print() {
            if (cmdYearView.Checked) {
                PrintYearView();
            }
            else if (cmdMonthView.Checked) {
                PrintMonthView();
            }
            else {
                m_currentDetailView.Print();
            }
        }

        /// <summary>
        /// Prints the month of the first selected date range, or the current month when nothing is
        /// selected. LoadData is passed as the data source so the dialog can load whatever range it
        /// prints.
        /// </summary>
        private void PrintMonthView() {
            YearMonth ym = DateTime.Now.GetYearMonth();
            if (ultraCalendarInfo1.SelectedDateRanges.Count > 0) {
                ym = ultraCalendarInfo1.SelectedDateRanges[0].FirstDay.Date.GetYearMonth();
            }

            AppointmentPrintMonthCalenderDialog.ShowMonthCalenderDialog(
                LoadData,
                ym,
                ym,
                Resources.ctrlPersStatus_PrintAppointmentCaption,
                string.Empty,
                Person.Fullname,
                AppointmentService);
        }

        /// <summary>
        /// Writes the year matrix currently shown to a Word calendar document. It does nothing
        /// before the year view has been loaded or without a person. The header names the person
        /// and the twelve months starting at the period's start month.
        /// </summary>
        private void PrintYearView() {
            if (ctrl_YearView1.Calender == null || m_person == null) {
                return;
            }
            IDocumentOutputService print = Dependency.Resolve<IDocumentOutputService>();

            print.SaveDocument(
                ts_FileTools.FileFormat.Doc,
                ctrlPersStatus_SR.Caption_Calender,
                ctrlPersStatus_SR.Caption_Calender,
                name => {
                    WordTools.CreateCalendarDocument(
                        name,
                        ctrl_YearView1.Calender,
                        typeof(ts_DataPersStatus),
                        string.Format(
                            ctrlPersStatus_SR.PrintPersonCalenderHeader,
                                m_person.ToString("T"),
                            new PeriodMonth(
                                new YearMonth(periodPicker.Value.Start), 12)),
                        ctrl_YearView1.Renderer.ShowTime,
                        ctrl_YearView1.Renderer.Format,
                        ctrl_YearView1.Renderer.UseHighlightText,
                        ctrl_YearView1.CountAppointments,
                        PaperKind.A4,
                        true);
                });
        }

        /// <summary>
        /// Creates entries for the given period, whose end is exclusive. With shift contracts it
        /// opens the shift absence dialog. Otherwise it builds a new absence and opens its details
        /// dialog. It returns null when rights are missing, nothing was loaded yet, or the user
        /// cancels.
        /// </summary>
        private IEnumerable<TsAppointment> AddNewStatus(Zeitraum period) {
            if (m_persoContractsOfPeriod != null && m_persoContractsOfPeriod.Any()) {
                IShiftDetailsViewService m_shiftDetailsViewService = Dependency.Resolve<IShiftDetailsViewService>();

                IList<ts_DataDienstplanEintrag> result = m_shiftDetailsViewService.OpenShiftAddAbsendDialog(
                    m_person,
                    new Zeitraum(period.Start, period.End.AddDays(-1)));
                if (result == null) {
                    return null;
                }

                IEnumerable<WorkShift> shifts = result.SelectMany(n => n.GetWorkShifts());

                return shifts.Select(item => new TsAppointment(item, "N")).ToList();
            }
            else {
                // New absences need full Perso rights in the person's owner group.
                if (ts_DataClass.Security.User.RightInGroup(
                    Person.BesitzerGruppe,
                    ts_DataUserGruppe.ts_Berechtigungsbereich.Perso) != GroupRight.Full) {
                    return null;
                }

                if (m_statusDAL == null) {
                    return null;
                }
                ts_DataPersStatus e = m_statusDAL.GetNew();

                e.Person = Person;

                // Default status type: for persons, the first by Sort that is not Maternteschutz;
                // for other contact categories, the first Maternteschutz type. The result is null
                // when no type matches.
                if (Person.ContactCategory.Adressart == ts_DataContactCategory.ts_Adressart.Person) {
                    e.StatusTyp =
                        ts_DataClass.BasicCache.GetData_C<ts_DataStatusTyp_C>(ts_BasicData.StatusTyp).Where(
                            n => n.StatusArt != eStatusArt.Maternteschutz).OrderBy(n => n.Sort)
                            .FirstOrDefault();
                }
                else {
                    e.StatusTyp =
                        ts_DataClass.BasicCache.GetData_C<ts_DataStatusTyp_C>(ts_BasicData.StatusTyp).Where(
                            n => n.StatusArt == eStatusArt.Maternteschutz).OrderBy(n => n.Sort)
                            .FirstOrDefault();
                }
                
                e.Start = period.Start;
                // The period ends on the day after the last one; the absence ends on its last day.
                e.End = period.End.AddDays(-1);
                
                var app = new TsAppointment(e, "N");
                // The new absence is returned only if the user confirms the details dialog.
                if (OpenDetails(app)) {
                    app.RefreshAppointment();
                    return new[] {app};
                }
            }
            return null;
        }

        /// <summary>
        /// Opens the editor that fits the record behind the appointment and returns whether the
        /// user confirmed. The appointment is refreshed only on confirmation. Roster entries and
        /// unknown types return false. The absence and cast branches also fall through to false
        /// when their view service is not registered.
        /// </summary>
        private bool OpenDetails(TsAppointment app) {
            Requires.NotNull(app, "app");

            bool result;
            IPersStatusViewService persStatusView;
            ICastViewService castView;
            if (app.DataClass is ts_DataPersStatus && Dependency.TryResolve(out persStatusView)) {
                result = persStatusView.OpenPersStatusDetailsDialog((ts_DataPersStatus)app.DataClass);
            }
            else if (app.DataClass is ts_DataDienstplanEintrag) {
                result = false;
            }
            else if (app.DataClass is PersonInActivity && Dependency.TryResolve(out castView)) {
                // Only the first casting of the grouped activity is opened.
                ts_DataBesetzungData cast = ((PersonInActivity)app.DataClass).CastedList[0];

                ts_DataDienstplanArten art = null;
                var contracts =
                    Person.Contracts.Where(c => c.Period.OverlapsWith(cast.Period)).ToList();
                // The roster type is passed only when exactly one of the person's contracts
                // overlaps the cast period; otherwise null is passed.
                if (contracts.Count == 1) {
                    art = contracts[0].ContractPerso == null || contracts[0].ContractPerso.Arbeitsbereich == null
                              ? null
                              : contracts[0].ContractPerso.Arbeitsbereich.DienstplanArten;
                }

                result = castView.OpenCastDetailsDialog(cast, art);
            }
            else if (app.DataClass is WorkShift) {
                var details = Dependency.Resolve<IShiftDetailsViewService>();
                result = details.OpenShiftDetailsView(((WorkShift)app.DataClass).DailyEntry);
            }
            else {
                result = false;
            }
            if (result) {
                app.RefreshAppointment();
            }
            return result;
        }

        /// <summary>
        /// Deletes only absences, after a confirmation that names the appointment's subject. The
        /// appointment is removed from the calendar only if the delete succeeded.
        /// </summary>
        private void DeleteAppointement(TsAppointment app) {
            if (app == null) {
                return;
            }

            if (!(app.DataClass is ts_DataPersStatus)) {
                return;
            }

            MessageServiceResult result = m_messageService.AskYesNoQuestion(
                string.Format(Resources.ctrlPersStatus_DeleteQuestion, app.DataClass.AppointmentSubject));
            if (result != MessageServiceResult.Yes) {
                return;
            }

            if (((ts_DataPersStatus)app.DataClass).Delete())
            {
                ultraCalendarInfo1.Appointments.Remove(app);
            }
        }

        /// <summary>
        /// Jumps to today. If today lies outside the picked period, the picker switches to the
        /// season that contains today. Without such a season it shows a message and stops. In the
        /// month view, today then becomes the active day.
        /// </summary>
        private void tsmiToday_Click(object sender, EventArgs e) {
            Zeitraum actualRange = periodPicker.Value;
            if (!actualRange.ContainsDate(DateTime.Today, false)) {
                ts_DataSpielzeit season = ts_DataSpielzeit_C.GetSeasonFromDate(DateTime.Today);
                if (season == null) {
                    m_messageService.ShowInformation(string.Format(ctrlPersStatus_SR.TodayNotInSeason, DateTime.Today));
                    return;
                }
                periodPicker.Value = season.Period;
            }

            if (CurrentView == ViewType.MonthView) {
                Day day = ultraCalendarInfo1.GetDay(DateTime.Today, true);
                ultraCalendarInfo1.ActiveDay = day;
            }
        }

        #region Context-Menu

        /// <summary>
        /// Suppresses the whole menu when editing is not allowed. Otherwise it enables edit and
        /// delete based on the selection. Copy needs the first selected record's type to be exactly
        /// ts_DataPersStatus, so subclasses are excluded.
        /// </summary>
        private void contex_Opening(object sender, CancelEventArgs e) {
            if (!m_allowEdit) {
                e.Cancel = true;
                return;
            }
            if (ultraCalendarInfo1.SelectedAppointments.Count > 0) {
                tsmicStatusDelete.Enabled = true;
                tsmicStatusEdit.Enabled = true;
                if (((TsAppointment)(ultraCalendarInfo1.SelectedAppointments[0])).DataClass.GetType() ==
                    typeof(ts_DataPersStatus)) {
                    tsmiCopy.Enabled = true;
                }
                else {
                    tsmiCopy.Enabled = false;
                }
            }
            else {
                tsmicStatusDelete.Enabled = false;
                tsmicStatusEdit.Enabled = false;
                tsmiCopy.Enabled = false;
            }
        }

        /// <summary>
        /// Acts on the first selected appointment only.
        /// </summary>
        private void tsmicStatusDelete_Click(object sender, EventArgs e) {
            if (ultraCalendarInfo1.SelectedAppointments.Count <= 0) {
                return;
            }
            var app = ultraCalendarInfo1.SelectedAppointments[0] as TsAppointment;
            DeleteAppointement(app);
        }

        private void tsmicStatusEdit_Click(object sender, EventArgs e) {
            if (ultraCalendarInfo1.SelectedAppointments.Count <= 0) {
                return;
            }
            var app = ultraCalendarInfo1.SelectedAppointments[0] as TsAppointment;
            OpenDetails(app);
        }

        /// <summary>
        /// The selection's end date is inclusive, so one day is added to give AddNewStatus the
        /// exclusive end it expects.
        /// </summary>
        private void tsmiStatusNew_Click(object sender, EventArgs e) {
            if (ultraCalendarInfo1.SelectedDateRanges.Count <= 0) {
                return;
            }

            IEnumerable<TsAppointment> newAbsent = AddNewStatus(
                new Zeitraum(
                    ultraCalendarInfo1.SelectedDateRanges[0].StartDate,
                    ultraCalendarInfo1.SelectedDateRanges[0].EndDate.AddDays(1)));
            if (newAbsent != null) {
                ultraCalendarInfo1.Appointments.AddRange(newAbsent.ToArray());
            }
        }

        #endregion

        /// <summary>
        /// Year-view appointments are wrapped in a TsAppointment so they share the month view's
        /// editing path.
        /// </summary>
        private void ctrl_YearView1_EditAppointment(object sender, AppointmentEventArgs e) {
            OpenDetails(new TsAppointment(e.Appointment, "N"));
        }

        private void ctrl_YearView1_DeleteAppointment(object sender, AppointmentEventArgs e) {
            // Wrapped the same way, so DeleteAppointement applies its absence-only rule and its
            // confirmation.
            DeleteAppointement(new TsAppointment(e.Appointment, "N"));
        }

        /// <summary>
        /// The year view receives the bare records rather than the TsAppointment wrappers.
        /// </summary>
        private void ctrl_YearView1_GetNewAppointment(object sender, GetNewEventArgs e) {
            IEnumerable<TsAppointment> newAbsent = AddNewStatus(e.Period);
            if (newAbsent != null) {
                e.Appointment = newAbsent.Select(n => n.DataClass).ToList();
            }
        }

        /// <summary>
        /// VisibleWeeks normalizes the combo text each time it is read; the clamped value is
        /// applied and stored.
        /// </summary>
        private void cboZoom_SelectedValueChanged(object sender, EventArgs e) {
            ultraMonthViewSingle1.VisibleWeeks = VisibleWeeks;
            ts_DataSetting_C.SetUserSetting(
                "PersonCalender",
                "MonthViewWeeks",
                VisibleWeeks.ToString());
        }

        /// <summary>
        /// Applies a typed week count when the user confirms with Enter or leaves with Tab.
        /// </summary>
        private void cboZoom_KeyDown(object sender, KeyEventArgs e) {
            if (e.KeyCode == Keys.Return || e.KeyCode == Keys.Enter || e.KeyCode == Keys.Tab) {
                ultraMonthViewSingle1.VisibleWeeks = VisibleWeeks;
            }
        }

        /// <summary>
        /// Keeps focus in the combo while its text, with the week suffix removed, is not a number.
        /// </summary>
        private void cboZoom_Validating(object sender, CancelEventArgs e) {
            int text;
            if (!int.TryParse(cboZoom.Text.Replace(ctrlPersStatus_SR.Week, string.Empty), out text)) {
                e.Cancel = true;
            }
            ts_DataSetting_C.SetUserSetting(
                "PersonCalender",
                "MonthViewWeeks",
                text.ToString());
        }

        private void cmdMonthView_Click(object sender, EventArgs e) {
            CurrentView = ViewType.MonthView;
        }

        private void cmdYearView_Click(object sender, EventArgs e) {
            CurrentView = ViewType.YearView;
        }

        #region IPersonTabContrl Members

        public string Caption {
            get {
                return ctrlPersStatus_SR.Caption_Calender;
            }
        }

        public UserControl PageControl {
            get {
                return this;
            }
        }

        #endregion

        #region IContractDetailsPage Members

        /// <summary>
        /// Puts the control in contract-page mode. It lists detail views for the contract's module,
        /// without the absence view, and takes the person from the contract. Periods are limited to
        /// the contract period and the seasons overlapping it, and the tree holds only this
        /// contract. It reloads once at the end.
        /// </summary>
        [CanBeNull]
        public ts_DataPersContract Contract {
            get {
                return m_contract;
            }
            set {
                m_isInitilizing = true;
                m_contract= value;
                CreateDetailMenue(m_contract.ContractType.Module, true);
                m_person = Contract.Person;
                Enabled = true;
                periodPicker.MaxPeriod = Contract.Period;
                IEnumerable<Zeitraum> periods =
                    ts_DataSpielzeit_C.GetOverlappingSeasons(Contract.Period).Select(n => n.Period);
                periodPicker.Periods = periods.ToList();
                m_contractTree.Filltree(new[] { m_contract }, m_contract.ModulGruppe.Modul);
                tsddContracts.DropDownTreeNewControl.ShowText();
                m_isInitilizing = false;
                RefreshData();
            }
        }

        /// <summary>
        /// Rebuilds the detail drop-down. ts_Module.None lists every view. Any other module lists
        /// the views preferred in that module, leaving out ctrl_Absent when excludeLeave is true.
        /// </summary>
        private void CreateDetailMenue(ts_Module modul, bool excludeLeave) {
            tsddbDetails.DropDownItems.Clear();
            foreach (
                IPersonAppointmentDetailView detailView in
                    m_detailViews.Where(
                        n =>
                        modul == ts_Module.None
                        || (n.PreferredInModul.IsFlaggedWith(modul) && (!excludeLeave || n.GetType() != typeof (ctrl_Absent)))))
            {
                tsddbDetails.DropDownItems.Add(
                    new ToolStripMenuItem(detailView.Caption, null, tsmiView_Click) { Tag = detailView });
            }
        }

        public bool IsContractEditable {
            set;
            get;
        }

        public void OnBeforeClosing(CancelEventArgs args) {
        }

        public void BeforeSaving() {
        }

        public void RequestRefresh() {
        }

        public int Sort {
            get {
                return 8;
            }
        }

        public bool HasReadPermission {
            get {
                return true;
            }
        }

        public void RejectChanges() {
        }

        /// <summary>
        /// Saves only through the active detail view; its failure message is shown as a warning.
        /// </summary>
        public void Save() {
            string msg;
            if (m_currentDetailView != null
                && !m_currentDetailView.Save(out msg)) {
                m_messageService.ShowWarning(msg);
            }
        }

        /// <summary>
        /// Gets or sets the parent person or contract container.
        /// </summary>
        public IPersonControl ParentContainer {
            get;
            set;
        }

        public Image Image {
            get {
                return ImageResources.ScheduleWithOnePerson;
            }
        }

        #endregion

        /// <summary>
        /// Contracts are refilled before the reload because LoadData reads the tree's contracts.
        /// </summary>
        private void periodPicker_PeriodChanged(object sender, PeriodChangedEventArgs e) {
            if (m_isInitilizing) {
                return;
            }
            RefreshContracts();
            RefreshData();
        }

        /// <summary>
        /// Fills the tree with the person's contracts that overlap the picked period, using the
        /// owner group's module.
        /// </summary>
        private void RefreshContracts() {
            if (m_person != null) {
                m_contractTree.Filltree(
                    m_person.Contracts.Where(
                        n => n.Period.OverlapsWith(periodPicker.Value)),
                    m_person.BesitzerGruppe.Modul);
                tsddContracts.DropDownTreeNewControl.ShowText();
            }
        }

        private void cmdRefresh_Click(object sender, EventArgs e) {
            RefreshData();
        }

        private void tsmiOnlyPerformance_CheckedChanged(object sender, EventArgs e) {
            RefreshData();
            ts_DataSetting_C.SetUserSetting("PersonCalender", "OnlyPerformance", tsmiOnlyPerformance.Checked);
        }

        /// <summary>
        /// Only F5 is handled; it reloads the current view.
        /// </summary>
        public void ProcessShortCutDown(ShortCutEventArgs e) {
            Keys key = e.KeyCode;
            switch (key) {
                case Keys.F5:
                    RefreshData();
                    e.Handled = true;
                    break;
            }
        }

        private void tsddbDetails_ButtonClick(object sender, EventArgs e) {
            AutoSelectView();
        }

        /// <summary>
        /// Picks a detail view from those preferred in the owner group's module. When several
        /// qualify, the saved choice wins if it is among them. Otherwise the first such view is
        /// used, and with no such view the first view overall.
        /// </summary>
        private void AutoSelectView() {
            List<IPersonAppointmentDetailView> viewsOfModule = m_detailViews.Where(
                n => n.PreferredInModul.HasFlag(m_person.BesitzerGruppe.Modul)).ToList();
            if (viewsOfModule.Any()) {
                if (viewsOfModule.Count() > 1) {
                    string pref = null;
                    pref = ts_DataSetting_C.GetUserSetting("PersonCalender", "DetailView", pref);
                    if (!String.IsNullOrEmpty(pref) && viewsOfModule.Any(n => n.GetType().Name == pref)) {
                        SelectDetailView(m_detailViews.First(n => n.GetType().Name == pref));
                        return;
                    }
                }

                SelectDetailView(viewsOfModule.First());
            }
            else {
                SelectDetailView(m_detailViews.First());
            }
        }

        /// <summary>
        /// Reloads before storing the setting, so the new checked state takes effect at once.
        /// </summary>
        private void cmdShowBasicCastActivities_Click(object sender, EventArgs e) {
            RefreshData();
            ts_DataSetting_C.SetUserSetting(
                "PersonCalender",
                "ShowBasicCastActivities",
                cmdShowBasicCastActivities.Checked);
        }

        /// <summary>
        /// Auto zoom maps directly to the year view's resize mode.
        /// </summary>
        private void cmdAutoZoom_CheckedChanged(object sender, EventArgs e) {
            ctrl_YearView1.ResizeMode = cmdAutoZoom.Checked;
        }

        private void cmdAutoZoom_Click(object sender, EventArgs e) {
            ts_DataSetting_C.SetUserSetting("PersonCalender", "AutoZoom", cmdAutoZoom.Checked);
        }

        /// <summary>
        /// Reloading applies the count mode, which LoadData derives from this checkbox. The Click
        /// handler stores the setting.
        /// </summary>
        private void cmdCountAll_CheckedChanged(object sender, EventArgs e) {
            RefreshData();
        }

        private void cmdCountAll_Click(object sender, EventArgs e) {
            ts_DataSetting_C.SetUserSetting("PersonCalender", "CountAll", cmdCountAll.Checked);
        }
    }
}
