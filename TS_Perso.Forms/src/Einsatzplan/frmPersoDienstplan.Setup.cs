/*
 * Sets up and refreshes a duty roster view: it loads saved user and department settings into the
 * tool strip, grids and cell styles, then builds the data managers and fills the grids for the
 * current period. Init runs InitToolStrip first, which can pick the saved department. It then runs
 * LoadDivisionSettings, which sets DepartmentViewPeriod, and CurrentPeriod depends on that. Every
 * date, department or view-period change goes through ReloadData, which rebuilds m_dm, m_spm, m_qm
 * and m_cast via InitAllManager before loading and redrawing the grids. Closing the view saves the
 * user settings and offers to save changed department settings.
 */
#region

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using Jalbeno.Core;
using Jalbeno.Core.Commands;
using Jalbeno.Core.Events;
using Jalbeno.Core.Forms.Regions;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.DataClasses.Formulas;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Personal;
using Jalbeno.DataClasses.Perso;
using Jalbeno.DataClasses.Perso.DutyRosterRelease;
using Jalbeno.DataClasses.Security;
using Jalbeno.Framework.Extensions;
using Jalbeno.Framework.Forms;
using Jalbeno.Framework.Forms.GridManager;
using Jalbeno.Framework.Tools;
using Jalbeno.Perso;
using Jalbeno.Perso.DutyRosterRelease;
using Jalbeno.Perso.Forms.EinsatzPlan;
using Jalbeno.Perso.Forms.Properties;

#endregion

namespace Jalbeno.Perso.EinsatzPlan
{
    public partial class frmPersoDienstplan : ViewBase, IConfigurable<IViewConfiguration>
    {
        private void PeriodStatusOnEditValueChanged(object sender, EventArgs eventArgs)
        {
            // The lookup allows null input, so selectedStatus can be null; the empty prompt then
            // shows the draft status name set in InitToolStrip.
            var selectedStatus = cbotsPeriodStatus.LookUpEditControl.EditValue as ts_DataDutyRosterPeriodStatus;
            // The status is set for the Monday-to-Sunday CurrentWeek, not for CurrentPeriod, so a
            // longer view period still changes only one week.
            var result = m_dutyRosterReleaseService.SetPeriodStatus(Department, CurrentWeek, selectedStatus);
            if (result.Success)
            {
                if (string.IsNullOrEmpty(result.Message))
                {
                    m_messageService.ShowInformation(Resources.frmPersoDienstplan_PeriodStatusChanged);
                }
                else
                {
                    m_messageService.ShowInformation(string.Format(Resources.frmPersoDienstplan_PeriodStatusChangedWithIssues, result.Message));
                }
            }
            else
            {
                m_messageService.ShowError(string.Format(Resources.frmPersoDienstplan_PeriodStatusNotChanged, result.Message));
            }

            // Runs whether or not the change succeeded, so the view shows the stored status again
            // after a rejected change.
            RefreshData();
        }

        private void SaveDepartmentSettings()
        {
            // The division drop-down's Tag holds the department settings object being edited;
            // without one there is nothing to save.
            var settings = tsActionsDivision.Tag as ts_DataDienstplanArten;
            if (settings == null) return;
            // The user is asked only when something changed and the settings are not locked.
            if (!settings.IsDirty || settings.IsLocked) return;
            if (m_messageService.AskYesNoQuestion(
                string.Format(Resources.frmPersoDeinstplan_SaveLayoutQuestionFormat, Department.ShortName),
                Resources.frmPersoDeinstplan_SaveLayoutQuestionCaption) == MessageServiceResult.Yes)
            {
                if (settings.Save(out string error) == false)
                {
                    m_messageService.ShowWarning(error, Resources.frmPersoDeinstplan_SavingLayoutErrorCaption);
                    return;
                }
            }
            else
            {
                // Declining discards the in-memory edits, so the department object does not keep
                // layout changes that were never saved.
                settings.RejectChanges();
            }
        }

        #region Data

        private DutyRosterViewPeriod DepartmentViewPeriod { get; set; }

        /// <summary>
        /// Number of day columns in the current view period.
        /// </summary>
        private int Days => CurrentPeriod.NumDays;

        /// <summary>
        /// Period calculated based on the selected day and the selected period-type for the duty roster.
        /// </summary>
        private Zeitraum CurrentPeriod => DepartmentViewPeriod.CalculatePeriod(CurrentDate);

        /// <summary>
        /// Week calculated based on the currently selected day. Per definition this is always a whole week, but the beginning of the week is always on a monday.
        /// </summary>
        private Zeitraum CurrentWeek
        {
            get
            {
                // AddDays(6) from the Monday gives the following Sunday, so the range is always
                // seven days.
                var monday = CurrentDate.GetLastWeekday(DayOfWeek.Monday);
                return new Zeitraum(monday, monday.AddDays(6));
            }
        }

        /// <summary>
        /// The selected day which is the base for the calculation of the <see cref="CurrentPeriod"/>.
        /// </summary>
        private DateTime CurrentDate
        {
            get => kwMonthPicker1.Value;
            set => kwMonthPicker1.Value = value;
        }

        /// <summary>
        /// Type of entries for the roster. In most cases this is a duty roster type. Other cases are possible.
        /// </summary>
        private ts_DataDienstplanEintragArt RosterType
        {
            get
            {
                // Falls back to GetArbeitsplan when no entry type has been chosen yet or the Tag
                // holds another kind of object.
                var tag = tsActionsGridType.Tag as ts_DataDienstplanEintragArt
                          ?? ts_DataDienstplanEintragArt_C.GetArbeitsplan();
                return tag;
            }
        }

        #endregion

        public override bool CloseView(bool force)
        {
            // User settings and department settings are saved before the base class closes the
            // view.
            SaveSettings();
            SaveDepartmentSettings();
            return base.CloseView(force);
        }

        private void Init()
        {
            // Stays true until setup ends; LoadDivisionSettings saves and restores the flag, so
            // its nested call does not clear it early.
            Initializing = true;
            m_performAutoScheduleTasks = ts_DataSetting_C.GetGlobalSetting("DutyRoster", "AutoScheduleTasks", true);

            InitToolStrip();
            InitChangeNoteContextMenu();

            bühnenToolStripMenuItem.Checked = true;
            arbeitsbereicheToolStripMenuItem.Checked = true;

            // Selects the first entry type by default; InitToolStrip adds them in ascending
            // DienstplanEintragArtId order, and the copied Tag is what RosterType reads.
            if (tsActionsGridType.DropDown.Items.Count > 0)
            {
                tsActionsGridType.ToolTipText = tsActionsGridType.DropDown.Items[0].Text;
                tsActionsGridType.Text = tsActionsGridType.DropDown.Items[0].Text;
                tsActionsGridType.Tag = tsActionsGridType.DropDown.Items[0].Tag;
            }

            // Both extra panels start collapsed; UpdateHeader opens the header panel later if
            // there is content to show.
            scGrids.Panel1Collapsed = true;
            scLowerGridsRoster.Panel2Collapsed = true;

            // Must follow InitToolStrip, which may have set Department from the saved user
            // setting.
            LoadDivisionSettings(Department);

            Initializing = false;
        }

        /// <summary>
        /// Initialize the menu items for adding special note texts to corresponding grid units.
        /// </summary>
        private void InitChangeNoteContextMenu()
        {
            var settings = m_settingsService.GetGlobalSetting<DutyRosterChangeNoteTemplatesSettings>();
            // With no templates the whole submenu is hidden, and no handlers are attached.
            if (settings?.ChangeNoteTemplates == null || settings.ChangeNoteTemplates.Length == 0)
            {
                tsmiInsertChangeNotes.Visible = false;
                return;
            }

            foreach (var noteText in settings.ChangeNoteTemplates)
            {
                var tsmi = new ToolStripMenuItem(noteText);
                tsmi.Click += InsertNoteMenuItemOnClick;
                tsmiInsertChangeNotes.DropDownItems.Add(tsmi);
            }
        }

        /// <summary>
        /// Adds a note to the selected grid units.
        /// </summary>
        private void InsertNoteMenuItemOnClick(object sender, EventArgs eventArgs)
        {
            // Col/Row is the selection anchor and ColSel/RowSel the opposite corner; the grid
            // manager resolves the rectangle between them into grid units.
            var selectedGroupColumn = fgRoster.Col;
            var selectedGroupRow = fgRoster.Row;

            var selectedColumn = fgRoster.ColSel;
            var selectedRow = fgRoster.RowSel;

            // Returns when the anchor column index is not greater than the number of fixed
            // columns.
            if (selectedGroupColumn <= fgRoster.Cols.Fixed) return;

            var noteText = ((ToolStripMenuItem) sender).Text;
            var selectedUnits = m_gmRoster.GetGridUnit(selectedGroupColumn, selectedGroupRow, selectedColumn, selectedRow);

            if (selectedUnits.Count > 0)
            {
                var updatedUnits = new List<GridUnit>(selectedUnits.Count);
                foreach (var unit in selectedUnits)
                {
                    // Only data units whose date column and contract are not locked by m_dm get
                    // the note; header units and locked days are skipped.
                    if ((unit.Data is null == false
                         && unit.Data.Type == GridUnitType.Data
                         && !m_dm.IsLocked((DateTime) unit.Data.ColumnData, ((ts_DataPersContractPerso) unit.Data.RowData).Vertrag)))
                    {
                        var dp = GetDienstplaneintrag(unit);

                        // Replaces any existing remark on the entry rather than appending to it.
                        dp.Anmerkung = noteText;
                        updatedUnits.Add(unit);
                    }
                }

                // Only the changed units become the current units, so validation and the cell
                // redraw cover just those.
                CurGridUnits = updatedUnits;
                ValidateGridUnits();
                UpdateRosterCellData(updatedUnits);
            }

            // Collapses the selection back to the anchor cell.
            fgRoster.Select(selectedGroupRow, selectedGroupColumn);
        }

        private void SaveSettings()
        {
            SaveSplitterSettings();
            ts_DataSetting_C.SetUserSetting(Name, kwMonthPicker1.Name, kwMonthPicker1.Value);
            ts_DataSetting_C.SetUserSetting(Name, nameof(Zoom), Zoom);

            if (Department != null)
            {
                // The department is stored by its Value, which InitToolStrip compares against on
                // the next start.
                ts_DataSetting_C.SetUserSetting(Name, tsActionsDivision.Name, Department.Value);
            }
        }

        private void SaveSplitterSettings()
        {
            // Positions are stored as a percentage of the form height, e.g. a distance of 300 on a
            // 600-pixel form is saved as 50.
            var settings = new RosterSplitterSettings
            {
                ActivitiesSplitterPosition = scGrids.SplitterDistance * 100d / Height,
                RequirementsSplitterPosition = scLowerGridsRoster.SplitterDistance * 100d / Height
            };

            ts_DataSetting_C.SetUserSetting("Roster", "SplitterSettings", settings);
        }

        private void LoadDivisionSettings(ts_DataDienstplanArten department)
        {
            // Keeps the caller's flag so it can be restored at the end; Init calls this with the
            // flag already true.
            var initializing = Initializing;
            Initializing = true;


            if (department == null) return;

            tsActionsOptionsViewFirst.Checked = true;
            // department.Cell is a bit set; each view option is checked when its eDPZeile bit is
            // present in it.
            tsActionsOptionsViewSecond.Checked =
                ((byte) department.Cell & (byte) eDPZeile.zwei) == (byte) eDPZeile.zwei;
            tsActionsOptionsViewThird.Checked = ((byte) department.Cell & (byte) eDPZeile.drei) ==
                                                (byte) eDPZeile.drei;
            tsActionsOptionsViewRem.Checked =
                ((byte) department.Cell & (byte) eDPZeile.bem) == (byte) eDPZeile.bem;
            tsActionsOptionsViewDaily.Checked =
                ((byte) department.Cell & (byte) eDPZeile.TV) == (byte) eDPZeile.TV;
            tsActionsOptionsViewQuali.Checked = true;
            tsActionOptionsViewDuties.Checked =
                ((byte) department.Cell & (byte) eDPZeile.TTaskSchichten) == (byte) eDPZeile.TTaskSchichten;
            // At most one team-mode item ends up checked, the one matching department.TeamMode.
            tsmiShiftLeader.Checked = department.TeamMode == ts_DataDienstplanArten.ts_ShiftMode.Schichtleiter;
            tsmiWorker.Checked = department.TeamMode == ts_DataDienstplanArten.ts_ShiftMode.Mitarbeiter;
            tsmiWorkerAndShiftLeader.Checked =
                department.TeamMode == ts_DataDienstplanArten.ts_ShiftMode.SchichtleiterUndMitarbeiter;

            // Must run before ReloadData, because it sets DepartmentViewPeriod, from which
            // CurrentPeriod and Days are calculated.
            InitializeViewPeriodItems(department);


            // The roster font scales from 8.25 pt by the zoom percentage, e.g. Zoom 120 gives 9.9
            // pt; the header and daily notes grids use the same font so their rows line up.
            fgRoster.Font = new Font(Font.FontFamily, 8.25f * Zoom / 100f);
            rosterHeaderControl.Grid.Font = fgRoster.Font;
            ctrlDailyNotesGrid1.Grid.Font = fgRoster.Font;

            // The time editor is a hidden child of the roster grid, and its time step comes from
            // the department's Teilung.
            m_rosterEditCtrl = new tsCtrlTimeEditor
            {
                Parent = fgRoster,
                Visible = false
            };
            m_rosterEditCtrl.Closing += ctrl_Closing;
            m_rosterEditCtrl.TimeChanged += ctrl_TimeChanged;
            m_rosterEditCtrl.SetTimeStep(department.Teilung);

            InitRosterGrid();
            InitTotalsGrid();

            tsmiBedarfsplan.Checked = department.VisibleAreas.IsFlaggedWith(VisibleAreas.Bedarfsplanung);
            tsmiSpielplan.Checked = department.VisibleAreas.IsFlaggedWith(VisibleAreas.Spielplanung);
            tsmiDayNotes.Checked = department.VisibleAreas.IsFlaggedWith(VisibleAreas.DaysNotes);

            fgRoster.Styles.Normal.ImageSpacing = 0;
            // Named styles for day types and shifts, using system colours and the department's
            // shift colours.
            m_gmRoster.SetCellStyle("SundayStyle", null, m_colorService.GetSystemColor(SystemColorType.SonntagRahmen), Color.Black);
            m_gmRoster.SetCellStyle("MondayStyle", new Font(fgRoster.Font, FontStyle.Bold), fgRoster.Styles.Fixed.BackColor, Color.Black);
            m_gmRoster.SetCellStyle("ActiveWeekStyle", new Font(fgRoster.Font, FontStyle.Bold), Color.LightBlue, Color.Black);
            m_gmRoster.SetCellStyle("HolidayStyle", null, m_colorService.GetSystemColor(SystemColorType.Feiertag), Color.Black);
            m_gmRoster.SetCellStyle("TodayStyle", null, m_colorService.GetSystemColor(SystemColorType.HeuteRahmen), Color.Black);
            m_gmRoster.SetCellStyle("HolidayMondayStyle", new Font(this.Font, FontStyle.Bold), m_colorService.GetSystemColor(SystemColorType.Feiertag), Color.Black);

            m_gmRoster.SetCellStyle(
                "EarlyStyle",
                null,
                department.BackColorMorningShift,
                department.ForeColorMorning);

            m_gmRoster.SetCellStyle(
                "MiddleStyle",
                null,
                department.BackColorMiddayShift,
                department.ForeColorMiddayShift);

            m_gmRoster.SetCellStyle(
                "LateStyle",
                null,
                department.BackColorEveningShift,
                department.ForeColorEveningShift);

            m_gmRoster.SetCellStyle(
                "NightStyle",
                null,
                department.NightShiftBackgroundColor,
                department.NightShiftForegroundColor);

            fgRoster.Styles.Frozen.BackColor = Color.AliceBlue;

            // The totals grid uses the roster font size minus 0.75 pt, never less than 1, e.g. 9.9
            // pt becomes 9.15 pt.
            var fontSize = fgRoster.Font.Size;
            fontSize -= 0.75f;
            if (fontSize < 1)
            {
                fontSize = 1;
            }

            fgTotals.Font = new Font(fgTotals.Font.FontFamily, (fontSize), FontStyle.Regular, GraphicsUnit.Point);

            m_gmTotals.SetCellStyle("CELL_STYLE_STD", fgTotals.Font, Color.White, Color.Black);
            m_gmTotals.SetCellStyle("CELL_STYLE_GREEN", fgTotals.Font, Color.LightGreen, Color.Black);
            m_gmTotals.SetCellStyle("CELL_STYLE_YELLOW", fgTotals.Font, Color.LightYellow, Color.Black);
            m_gmTotals.SetCellStyle("CELL_STYLE_RED", fgTotals.Font, Color.Tomato, Color.Black);

            Initializing = initializing;
        }

        /// <summary>
        /// Initializes the duty roster columns in terms of their type of grouping them into periods.
        /// </summary>
        private void InitializeViewPeriodItems(ts_DataDienstplanArten department)
        {
            // The department's stored byte is converted to a view period; Union adds it to the
            // known periods when it is not one of them and drops it when it is, and the list is
            // then sorted.
            DepartmentViewPeriod = department.DPSpalten.ConvertByteToDutyRosterViewPeriod();
            var viewPeriods = DutyRosterViewPeriod.KnownPeriods.Union(new[] {DepartmentViewPeriod}).OrderBy(p => p);

            // Clearing first keeps repeated department changes from piling up items; this also
            // removes the custom-period item, which is added back at the end.
            tsmiViewPeriodOption.DropDownItems.Clear();

            foreach (var period in viewPeriods)
            {
                var item = new ToolStripMenuItem
                {
                    Text = period.Caption,
                    Tag = period,
                    Checked = period == DepartmentViewPeriod
                };
                item.Click += OnViewPeriodItemClick;
                tsmiViewPeriodOption.DropDownItems.Add(item);
            }

            tsmiViewPeriodOption.DropDownItems.Add(new ToolStripSeparator());
            tsmiViewPeriodOption.DropDownItems.Add(tsmiViewCustomPeriod);
            tsmiViewCustomPeriod.Enabled = false;
        }

        private void OnViewPeriodItemClick(object sender, EventArgs e)
        {
            var menuItem = (ToolStripMenuItem) sender;
            // Clicking the already checked period does nothing.
            if (menuItem.Checked) return;
            DepartmentViewPeriod = (DutyRosterViewPeriod) menuItem.Tag;

            // Only items tagged with a period are touched; the separator and the custom-period
            // item keep their state.
            tsmiViewPeriodOption.DropDownItems.OfType<ToolStripMenuItem>()
                .Where(i => i.Tag is DutyRosterViewPeriod)
                .ForEach(i => i.Checked = Equals(i.Tag, DepartmentViewPeriod));

            if (!ReloadData())
                Close(false);

            // The chosen period is written back into the department as its byte form.
            Department.DPSpalten = DepartmentViewPeriod.ConvertDutyRosterViewPeriodToByte();
            UpdateRosterGridView();
            UpdateHeader();
        }

        private void UpdateHeader()
        {
            // The header panel stays collapsed when neither schedule nor day notes is wanted, or
            // when m_spm has not been created yet by a first ReloadData.
            if ((tsmiDayNotes.Checked == false
                 && tsmiSpielplan.Checked == false)
                || m_spm is null)
            {
                scGrids.Panel1Collapsed = true;
                return;
            }

            scGrids.Panel1Collapsed = false;

            ShowOrHideScheduleHeader();

            ShowOrHideDayNotes();
        }

        // controll the header size
        private int RowHeaderWidth
        {
            get
            {
                // The roster's row header is two unit columns wide; the sum is used to align the
                // daily notes grid with it.
                var unitLayout1 = m_gmRoster.GetUnitLayout(GridUnitType.FirstColumn);
                var unitWidth1 = unitLayout1.GetUnitWidth();
                UnitLayout unitLayout = m_gmRoster.GetUnitLayout(GridUnitType.SecondColumn);
                var unitWidth2 = unitLayout.GetUnitWidth();

                return unitWidth1 + unitWidth2;
            }
        }

        private void InitToolStrip()
        {
            // Only the zoom label is set here; the default is 100%.
            tsmiZoom.Text = ts_DataSetting_C.GetUserSetting(Name, nameof(Zoom), 100) + "%";
            int value = 0;
            // value stays 0 when a department is already set.
            if (Department == null)
            {
                value = ts_DataSetting_C.GetUserSetting(Name, tsActionsDivision.Name, 0);
                kwMonthPicker1.Value = ts_DataSetting_C.GetUserSetting(Name, kwMonthPicker1.Name, System.DateTime.Today);
            }

            var data = ts_evt.BasicCache.DepartmentOfCurrentUser;
            foreach (var division in data)
            {
                var item = tsActionsDivision.DropDown.Items.Add(division.ShortName);
                item.Name = division.ShortName;
                // Departments without update access are shown with a lock image.
                item.Image = division.PermissionDataEntry == SQLRight.rights_UpdAccess
                    ? null
                    : Core.ImageResources.Lock;
                item.Tag = division;

                if (value == division.Value)
                {
                    Department = division;
                }
            }

            var types = ts_evt.BasicCache.GetData_C<ts_DataDienstplanEintragArt_C>(ts_BasicData.eEntrytypes)
                .OrderBy(d => d.DienstplanEintragArtId);
            foreach (var type in types)
            {
                var name = type.Bezeichnung;
                // Every entry type except the one with id 0 gets a lock image.
                var img = type.DienstplanEintragArtId == 0 ? null : Core.ImageResources.Lock;
                var item = tsActionsGridType.DropDown.Items.Add(name, img);
                item.Tag = type;
            }

            tsHighlightWarnings.Checked = ts_DataSetting_C.GetUserSetting("DutyRoster",
                "HighlightDutiesWithWarnings", true);

            cbotsPeriodStatus.LookUpEditControl.Properties.Columns.Add(new LookUpColumnInfo("Name"));
            cbotsPeriodStatus.LookUpEditControl.Properties.DisplayMember = nameof(ts_DataDutyRosterPeriodStatus.Name);
            cbotsPeriodStatus.LookUpEditControl.Properties.AllowNullInput = DefaultBoolean.True;
            // The draft status, or an empty string when there is none, is shown as the prompt for
            // a null value.
            m_draftStatus = ts_evt.BasicCache.GetData_C<ts_DataDutyRosterPeriodStatus_C>(ts_BasicData.eDutyRosterPeriodStatus)
                .FirstOrDefault(s => s.IsDraftStatus);
            cbotsPeriodStatus.LookUpEditControl.Properties.NullValuePrompt = m_draftStatus == null ? string.Empty : m_draftStatus.Name;
            cbotsPeriodStatus.LookUpEditControl.Properties.NullValuePromptShowForEmptyValue = true;
            cbotsPeriodStatus.LookUpEditControl.Properties.ShowHeader = false;
            // The change handler is attached only after the lookup is fully configured.
            cbotsPeriodStatus.LookUpEditControl.EditValueChanged += PeriodStatusOnEditValueChanged;
        }

        private bool ReloadData()
        {
            // A running cell edit is ended first, and pending changes are validated, so they are
            // not lost when the managers are replaced.
            if (CurGridEditMode == GridEditMode.Control
                || CurGridEditMode == GridEditMode.Manual)
                EndRosterEdit(false);

            if (CurRosterValuesChanged)
                ValidateGridUnits();

            ctrlDailyNotesGrid1.FinishEditing(false);
            // Clears the selected units, which refer to the grid contents about to be replaced.
            CurGridUnits = new List<GridUnit>(0);

            // Managers are rebuilt for the current department, period and entry type before any
            // grid is loaded from them.
            InitAllManager();

            using (var notifier = new ProgressNotifier("frmPersoDienstplan", 8))
            {
                notifier.SetProgress(1);
                UpdateSumCols(Department);
                LoadRosterData();

                notifier.SetProgress(2);
                notifier.SetProgress(3);
                LoadTotalsData();

                notifier.SetProgress(4);
                notifier.SetProgress(5);
                UpdateAttendanceRows();

                notifier.SetProgress(6);
                UpdateRosterGridView();

                notifier.SetProgress(7);
                UpdateHeader();

                notifier.SetProgress(8);
                UpdateTotalsGridView();

                UpdatePeriodStatusDropDown();
            }

            // After loading, the roster scrolls horizontally to the column where the planning week
            // starts.
            fgRoster.LeftCol = GetColumnIndexOfPlanningWeekStart();
            return true;
        }

        private void ShowOrHideDayNotes()
        {
            if (tsmiDayNotes.Checked == false)
            {
                scHeaderArea.Panel2Collapsed = true;
                return;
            }
            else
            {
                // The notes are loaded first because whether the panel is shown depends on
                // HasData.
                ctrlDailyNotesGrid1.LoadData(CurrentPeriod, Department);

                if (!ctrlDailyNotesGrid1.HasData)
                {
                    scHeaderArea.Panel2Collapsed = true;
                    return;
                }
                else
                {
                    scHeaderArea.Panel2Collapsed = false;
                    if (!scHeaderArea.Panel1Collapsed)
                    {
                        // Leaves the notes grid its preferred height at the bottom, e.g. height
                        // 400, splitter 4 and preferred height 100 give a distance of 294; a
                        // result of zero or less is not applied.
                        var splitterDistance =
                            scHeaderArea.Height - scHeaderArea.SplitterWidth - ctrlDailyNotesGrid1.PreferedHeight - 2;
                        if (splitterDistance > 0)
                        {
                            scHeaderArea.SplitterDistance = splitterDistance;
                        }
                    }
                }
            }

            ctrlDailyNotesGrid1.SetHeaderColumnWidth(RowHeaderWidth);
            ctrlDailyNotesGrid1.SetDataColumnWidth(DataWidth);

            // m_isSynchronizing is true only for the duration of this scroll sync.
            m_isSynchronizing = true;
            SynchronizeScrollPosition(fgRoster, ctrlDailyNotesGrid1.Grid);
            m_isSynchronizing = false;
        }

        private void DisableForm()
        {
            fgRoster.AllowEditing = false;
            rosterHeaderControl.Grid.AllowEditing = false;
            fgTotals.AllowEditing = false;

            fgRoster.Enabled = false;
            rosterHeaderControl.Grid.Enabled = false;
            fgTotals.Enabled = false;
            ebTimes.Enabled = false;

            // Besides disabling the grids and the times box, keyboard handling is switched off
            // through m_allowKeys.
            m_allowKeys = false;
        }

        private void CurrentDateChanged()
        {
            if (!ReloadData())
                Close(false);
        }

        private void DivisionChanged(ts_DataDienstplanArten division)
        {
            // Settings come first so DepartmentViewPeriod and the grid setup match the new
            // department before data is reloaded.
            LoadDivisionSettings(division);
            if (!ReloadData())
                Close(false);

            LoadShiftsToolbar();
        }

        private void InitAllManager()
        {
            if (Department == null)
                throw new Exception("No Department");

            // Without a comparison target the default style manager is used; otherwise a second
            // DienstplanManager is loaded for m_compareWith with eSum.None and used for styling.
            if (m_compareWith == null)
            {
                m_dutyRosterStyleManager = new DefaultDutyRosterStyleManager();
            }
            else
            {
                var comparer = new DienstplanManager(Department, m_log)
                {
                    UseArbeitsbreichsfilter = arbeitsbereicheToolStripMenuItem.Checked
                };
                comparer.LoadData(CurrentPeriod, m_compareWith, CurrentDate, eSum.None);
                m_dutyRosterStyleManager = new ComparerDutyRosterStyleManager(comparer);
            }

            // EintragSaved is attached before LoadData, ValidationError only after it.
            m_dm = new DienstplanManager(Department, m_log)
            {
                UseArbeitsbreichsfilter = arbeitsbereicheToolStripMenuItem.Checked
            };
            m_dm.EintragSaved += m_dm_EintragSaved;
            m_dm.LoadData(CurrentPeriod, RosterType, CurrentDate,
                Department.SumColVisible4CurrentPermission, Department.FormulaConfigurations4CurrentPermission);
            m_dm.ValidationError += m_dm_ValidationError;

            m_spm = new SpielplanManager(Department)
            {
                UseStageFilter = bühnenToolStripMenuItem.Checked,
                ShowNotVisibleActivities = chkShowNotVisibleAcitvities.Checked
            };

            // The activity filter includes cancelled activities and takes genres, activity types
            // and layer from the department's header settings.
            var filter = new ActivityFilter(CurrentPeriod)
            {
                WithCanceled = true,
                Department = Department,
                Genre = Department.DutyRosterHeaderSettings.GetGenres(),
                Categories = Department.DutyRosterHeaderSettings.GetActivityTypes(),
                Layer = Department.DutyRosterHeaderSettings.GetLayer()
            };
            m_spm.LoadSpielplan(filter);

            // Built from the persons and pieces loaded by m_dm and m_spm, so it must follow both
            // loads.
            m_qm = new QualifikationsplanManager(m_dm.Personen, m_spm.Stuecke);
            m_qm.LoadQualifikationen();

            // m_cast is created only when the duties view is on or the department's module is not
            // mdlSupervisor_e; otherwise the field keeps its previous value.
            if (tsActionOptionsViewDuties.Checked
                || Department.Gruppe.Modul != ts_Module.mdlSupervisor_e)
            {
                m_cast = new CastPerDayManager(CurrentPeriod, m_spm.Activities, m_dm.Personen);
            }
        }
    }
}
