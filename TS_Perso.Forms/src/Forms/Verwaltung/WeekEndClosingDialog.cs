/*
 * Lets a user close the duty-roster week for several departments at once or, in open mode, reopen
 * it. On Load the picked week and the closing status are set, and LoadDepartmentData builds one
 * DepartmentData row per eligible department. Each row is checked with CanClose or CanOpen,
 * depending on the mode checkbox, and only rows that pass can be selected. The grid's header cell
 * at (0,0) works as a check-all box kept in step with the rows through PropertyChanged, and
 * m_suspendCheckChangedEvent stops the two handlers from feeding each other. Both action buttons
 * go through RunAction, which runs DoClose or DoOpen for the selected departments and reloads the
 * grid. Configure must run before Load for its date to take effect.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using Jalbeno.Core;
using Jalbeno.Core.Commands;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Perso;
using Jalbeno.DataClasses.Perso.DutyRosterRelease;
using Jalbeno.DataClasses.Security;
using Jalbeno.Framework;
using Jalbeno.Framework.Annotations;
using Jalbeno.Framework.Extensions;
using Jalbeno.Framework.Forms.Extensions;
using Jalbeno.Framework.Tools;
using Jalbeno.Framework.Forms;
using Jalbeno.Perso.EinsatzPlan;
using CheckEnum = C1.Win.C1FlexGrid.CheckEnum;


namespace Jalbeno.Perso.Forms.Verwaltung
{
    public partial class WeekEndClosingDialog : Form, IConfigurable<IDialogConfiguration>
    {
        #region private fields

        private readonly IMessageService m_messageService;
        /// <summary>
        /// Re-entrancy guard shared by DataOnPropertyChanged and fgDepartments_CellChecked, so that
        /// setting every row from the header does not recompute the header once per row.
        /// </summary>
        private bool m_suspendCheckChangedEvent;
        /// <summary>
        /// Null means no preselection, so every selectable row starts selected; otherwise only
        /// selectable rows whose department is in this set start selected. It is read on every
        /// load, not just the first.
        /// </summary>
        private HashSet<ts_DataDienstplanArten> m_preSelectedDepartments;
        /// <summary>
        /// Left at default(DateTime) unless Configure supplies "date"; Load then replaces it with
        /// DateTime.Now.
        /// </summary>
        private DateTime m_preSelectedDate;
        /// <summary>
        /// Only periods with this status count as closed when the last closing per department is
        /// found; it is fetched in Load before the first grid load.
        /// </summary>
        private ts_DataDutyRosterPeriodStatus m_defaultClosingStatus;
        /// <summary>
        /// Replaced by each LoadDepartmentData call and bound to fgDepartments; the row order
        /// follows the user's departments from the cache.
        /// </summary>
        private List<DepartmentData> m_dataSource;
        private CellStyle m_disabledCellStyle;

        #endregion

        public WeekEndClosingDialog(IMessageService messageService)
        {
            m_messageService = messageService;
            InitializeComponent();

            // Inside the designer host only InitializeComponent runs; the grid setup and the mode
            // switch are skipped.
            if (DesignUtilities.InDesignMode) return;

            InitializeGrid();

            // Sets label and button visibility to match the initial state of chkEnableOpenModus
            // before any data is loaded.
            SwitchMode();
        }

        private void InitializeGrid()
        {
            // Style for the header cell (0,0), which LoadDepartmentData turns into a centered
            // check-all box.
            CellStyle FixedCentered = fgDepartments.Styles.Add("FixedCentered", fgDepartments.Styles.Fixed);
            FixedCentered.ImageAlign = ImageAlignEnum.CenterCenter;

            // Grey text for rows whose validation failed; LoadDepartmentData applies it together
            // with AllowEditing = false.
            m_disabledCellStyle = fgDepartments.Styles.Add("NormalDisabled", fgDepartments.Styles.Normal);
            m_disabledCellStyle.ForeColor = System.Drawing.Color.DarkGray;

            // The default row size is scaled for DPI, so at 200% scaling the 15 becomes roughly
            // 30.
            fgDepartments.Rows.DefaultSize = this.GetDpiAwareY(15);

            fgDepartments.Styles.EmptyArea.Border.Style = BorderStyleEnum.None;
            fgDepartments.BorderStyle = C1.Win.C1FlexGrid.Util.BaseControls.BorderStyleEnum.FixedSingle;
            fgDepartments.AllowAddNew = false;
            fgDepartments.AllowDelete = false;
            fgDepartments.AllowEditing = true;
            // One fixed row holds the column captions and the check-all box; the data rows come
            // from the DataSource set later.
            fgDepartments.Rows.Count = 1;
            fgDepartments.Rows.Fixed = 1;
            fgDepartments.Cols.Count = 4;

            // The column names match DepartmentData's property names. Column 0 is the only
            // editable column and shows the IsSelected checkbox.
            fgDepartments.Cols[0].DataType = typeof (bool);
            fgDepartments.Cols[0].Width = 20;
            fgDepartments.Cols[0].Name = "IsSelected";
            fgDepartments.Cols[0].AllowEditing = true;

            fgDepartments.Cols[1].DataType = typeof (string);
            fgDepartments.Cols[1].Name = "DepartmentName";
            fgDepartments.Cols[1].AllowEditing = false;
            fgDepartments.Cols[1].Caption = Properties.Resources.WeekEndClosingDialog_DepartmentColumnCaption;
            fgDepartments.Cols[1].Width = 85;

            fgDepartments.Cols[2].DataType = typeof (string);
            fgDepartments.Cols[2].Name = "LastClosedDate";
            fgDepartments.Cols[2].AllowEditing = false;
            fgDepartments.Cols[2].Caption = Properties.Resources.WeekEndClosingDialog_LastCloseDateColumnCaption;
            fgDepartments.Cols[2].Width = 90;

            fgDepartments.Cols[3].DataType = typeof (string);
            fgDepartments.Cols[3].Name = "Notes";
            fgDepartments.Cols[3].AllowEditing = false;
            fgDepartments.Cols[3].Caption = Properties.Resources.WeekEndClosingDialog_NotesColumnCaption;
        }

        /// <summary>
        /// Built from the picker's current value and a length of 7, and computed again on every
        /// read. RunAction copies it once so that the action and the close manager see the same
        /// week.
        /// </summary>
        public Zeitraum Period
        {
            get
            {
                DateTime date = kwMonthPicker1.Value;

                Zeitraum period = new Zeitraum(date, 7);

                return period;
            }
        }

        private void frmVarianten_Load(object sender, EventArgs e)
        {
            // A DateTime passed through Configure wins; otherwise the dialog opens on the current
            // week.
            if (m_preSelectedDate == default(DateTime))
            {
                m_preSelectedDate = DateTime.Now;
            }



            m_defaultClosingStatus = ts_DataDutyRosterPeriodStatus_C.GetCloseStatus();

            // The handler is detached while the value is set, because kwMonthPicker1_ValueChanged
            // reloads with keepSelection, which reads m_dataSource, and that is still null before
            // the first load.
            kwMonthPicker1.ValueChanged -= this.kwMonthPicker1_ValueChanged;
            kwMonthPicker1.Value = m_preSelectedDate;
            kwMonthPicker1.ValueChanged += this.kwMonthPicker1_ValueChanged;

            LoadDepartmentData();
        }

        /// <summary>
        /// With keepSelection the IDs of the selected rows are saved before the rebuild and
        /// reapplied afterwards. Without it the selection comes only from validation and
        /// m_preSelectedDepartments.
        /// </summary>
        private void LoadDepartmentData(bool keepSelection = false)
        {
            HashSet<int> selectedDepartmentIds = null;

            if (keepSelection)
            {
                // Departments are matched by DienstplanArtenID rather than by object, because the
                // rows are rebuilt from fresh data.
                selectedDepartmentIds = m_dataSource.Where(d => d.IsSelected).Select(d => d.Department.DienstplanArtenID).ToHashSet();
            }

            // Only departments the user may change and that have no DutyRosterReleaseModel are
            // offered.
            List<ts_DataDienstplanArten> relevantDepartments =
                ts_evt.BasicCache.DepartmentOfCurrentUser
                    .Where(n => n.PermissionDataEntry == SQLRight.Change && n.DutyRosterReleaseModel == null)
                    .ToList();

            // For each department, the greatest Zeitraum among its periods with the closing
            // status. Departments that have none are missing from the dictionary, so GetOrDefault
            // yields null and the row shows the "no closing" text.
            Dictionary<ts_DataDienstplanArten, Zeitraum?> lastStatusLookup =
                    new ts_DataDutyRosterPeriod_C(ts_evt.aktConnection, relevantDepartments)
                    .Where(p => p.Status == m_defaultClosingStatus)
                    .GroupBy(p => p.Department)
                    .ToDictionary(g => g.Key, g => g.Max(p => (Zeitraum?) p.Period));

            IEnumerable<DepartmentData> dataSource =
                relevantDepartments.Select(department => new { department, lastClosePeriod = lastStatusLookup.GetOrDefault(department)})
                .Select(a => CreateDepartmentData(a.department, a.lastClosePeriod));

            m_dataSource = dataSource.ToList();

            foreach (var data in m_dataSource)
            {
                // Subscribed after construction, so the IsSelected values set by the initializer
                // raise no header update.
                data.PropertyChanged += this.DataOnPropertyChanged;
            }

            fgDepartments.DataSource = m_dataSource;
            // Makes the header cell (0,0) a checkbox with no text. It starts Unchecked no matter
            // how many rows were preselected.
            fgDepartments.SetCellCheck(0, 0, CheckEnum.Unchecked);
            fgDepartments.SetData(0, 0, string.Empty, false);
            fgDepartments.SetCellStyle(0, 0, "FixedCentered");

            foreach(Row row in fgDepartments.Rows)
            {
                DepartmentData departmentData = row.DataSource as DepartmentData;
                if (departmentData == null) continue;

                // Rows that fail validation are read-only and grey, and their IsSelected setter
                // also ignores changes.
                row.AllowEditing = departmentData.IsSelectable;
                row.Style = departmentData.IsSelectable ? fgDepartments.Styles.Normal : m_disabledCellStyle;

                if (selectedDepartmentIds != null && selectedDepartmentIds.Contains(departmentData.Department.DienstplanArtenID))
                {
                    // Restoring a selection raises PropertyChanged, so the header state is
                    // recomputed here. Rows that are no longer selectable silently keep IsSelected
                    // false.
                    departmentData.IsSelected = true;
                }
            }
        }

        private DepartmentData CreateDepartmentData(ts_DataDienstplanArten department, Zeitraum? lastClosePeriod)
        {
            // In open mode CanOpen decides; otherwise CanClose does. The result's message becomes
            // the Notes column either way.
            OperationResult validationResult = IsInOpenMode ? CanOpen(lastClosePeriod, department) : CanClose(lastClosePeriod, department);

            // IsSelectable must be assigned before IsSelected in this initializer, because the
            // IsSelected setter does nothing while IsSelectable is false.
            return new DepartmentData()
                {
                    Department = department,
                    DepartmentName = department.ShortName,
                    LastClosedDate = GetKwOfLastClosing(lastClosePeriod),
                    Notes = validationResult.Message,
                    IsSelectable = validationResult.Success,
                    IsSelected = validationResult.Success && (m_preSelectedDepartments == null || m_preSelectedDepartments.Contains(department))
                };
        }

        private bool IsInOpenMode => chkEnableOpenModus.Checked;

        private void DataOnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs propertyChangedEventArgs)
        {
            // Only selection changes affect the header. The guard skips the update while
            // fgDepartments_CellChecked is setting every row.
            if (propertyChangedEventArgs.PropertyName != "IsSelected") return;
            if (m_suspendCheckChangedEvent) return;

            m_suspendCheckChangedEvent = true;

            UpdateCheckAllCheckState();

            m_suspendCheckChangedEvent = false;

        }

        private void UpdateCheckAllCheckState()
        {
            // Three rows with two selected gives TSGrayed. Rows that are not selectable can never
            // be selected, so with any such row present the header is only TSGrayed or Unchecked.
            // An empty list passes the first All and gives Checked.
            CheckEnum checkAllCheckState = CheckEnum.TSGrayed;

            if (m_dataSource.All(d => d.IsSelected))
            {
                checkAllCheckState = CheckEnum.Checked;
            }
            else if(m_dataSource.All(d => !d.IsSelected))
            {
                checkAllCheckState = CheckEnum.Unchecked;
            }

            fgDepartments.SetCellCheck(0, 0, checkAllCheckState);
        }

        private string GetKwOfLastClosing(Zeitraum? lastClosePeriod)
        {
            if(!lastClosePeriod.HasValue)
            {
                return Properties.Resources.WeekEndClosingDialog_NoCWOfAchiveDate;
            }

            return GetKwDisplayValue(lastClosePeriod.Value);
        }

        private static string GetKwDisplayValue(Zeitraum period)
        {
            // Formed from GetYearFromDateByKW of the period end, a slash, and GetKWfromDate of the
            // same date, so a period ending in week 5 shows as that year, "/", "5".
            return period.End.GetYearFromDateByKW() + "/" + period.End.GetKWfromDate();
        }

        private OperationResult CanClose(Zeitraum? lastClosePeriod, ts_DataDienstplanArten department)
        {
            // With no earlier closing, any week can be closed.
            if (lastClosePeriod.HasValue)
            {
                // Fails when the picked week starts on or before the end of the last closed
                // period, that is, when the week is already covered by a closing.
                if(Period.Start <= lastClosePeriod.Value.End)
                {
                    return OperationResult.Failed(Properties.Resources.WeekEndClosingDialog_AlreadyClosed);
                }
            }

            return new OperationResult(true, string.Format(Properties.Resources.WeekEndClosingDialog_CloseTo, GetKwDisplayValue(Period)));
        }

        private OperationResult CanOpen(Zeitraum? lastClosePeriod, ts_DataDienstplanArten department)
        {
            // The month-closing check comes first, so a week inside a closed month reports that
            // reason even if it was never week-closed.
            if (Period.End <= department.MonatsabschlussDatum)
            {
                return OperationResult.Failed(Properties.Resources.WeekEndClosingDialog_MonthAlreadyClosed);
            }

            // Reopening needs a closed period ending after the picked week's start; if there is
            // none, nothing is open to undo.
            if (lastClosePeriod == null || lastClosePeriod.Value.End <= Period.Start)
            {
                return OperationResult.Failed(Properties.Resources.WeekEndClosingDialog_AlreadyOpen);
            }

            return new OperationResult(true, string.Format(Properties.Resources.WeekEndClosingDialog_OpenUntil, GetKwDisplayValue(Period)));
        }

        private void btnAbschliessen_Click(object sender, EventArgs e)
        {
            RunAction(DoClose);
        }

        private bool DoClose(IList<ts_DataDienstplanArten> selectedDepartments, DienstplanEintragArt closeManager, Zeitraum period)
        {
            string failedMessage = string.Empty;

            #region Check

            foreach (ts_DataDienstplanArten department in selectedDepartments)
            {
                // Each department's Check result is appended with a newline separator; an empty
                // total means no warnings.
                failedMessage = failedMessage.Add(closeManager.Check(department, period), "\n");
            }

            if (!string.IsNullOrEmpty(failedMessage))
            {
                // With warnings the question lists them together with the department count;
                // answering anything but Yes returns false, so RunAction skips the reload.
                if (m_messageService.AskYesNoQuestion(string.Format(Properties.Resources.WeekEndClosingDialog_FailedMessage, failedMessage, selectedDepartments.Count), Properties.Resources.WeekEndClosingDialog_BeforeClosingCaption) != MessageServiceResult.Yes)
                {
                    return false;
                }
            }
            else
            {
                if (m_messageService.AskYesNoQuestion(string.Format(Properties.Resources.WeekEndClosingDialog_BeforeClosingQuestion, selectedDepartments.Count), Properties.Resources.WeekEndClosingDialog_BeforeClosingCaption) != MessageServiceResult.Yes)
                {
                    return false;
                }
            }

            #endregion Check

            #region Close

            try
            {
                // The first exception stops the loop and shows an error, but true is still
                // returned so the grid is reloaded to show the current state.
                foreach (ts_DataDienstplanArten department in selectedDepartments)
                {
                    closeManager.CopyAndClose(department, period);
                }

                m_messageService.ShowInformation(string.Format(Properties.Resources.WeekEndClosingDialog_AfterClosingMessageFormat, selectedDepartments.Count));
            }
            catch (Exception ex)
            {
                m_messageService.ShowErrorWithDetails(string.Format(Properties.Resources.WeekEndClosingDialog_CloseFailed, ex.Message), ex);
            }

            #endregion Close

            return true;
        }


        private void kwMonthPicker1_ValueChanged(object sender, EventArgs e)
        {
            // Covers changes from the picker, btnPrevious and btnNext; selections survive only for
            // rows that are still selectable in the new week.
            LoadDepartmentData(true);
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        public void Configure(IDialogConfiguration configuration)
        {
            object objValue;
            if (configuration.PropertyBag.TryGetValue("date", out objValue))
            {
                // The casts throw if the bag holds a value of another type under these keys.
                m_preSelectedDate = (DateTime)objValue;
            }

            if (configuration.PropertyBag.TryGetValue("departments", out objValue))
            {
                m_preSelectedDepartments = new HashSet<ts_DataDienstplanArten>((IEnumerable<ts_DataDienstplanArten>)objValue);
            }
        }

        private void WeekEndClosingDialog_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            // The help topic name comes from the form's Name property.
            Help.ShowHelp(this, "jalbeno.chm", this.Name + ".htm");
        }

        private void fgDepartments_CellChecked(object sender, RowColEventArgs e)
        {
            // Returns only when both row and column are non-zero, so a check anywhere in column 0
            // or anywhere in the header row goes on.
            if (e.Col != 0 && e.Row != 0) return;
            if (m_suspendCheckChangedEvent) return;

            CheckEnum checkState = fgDepartments.GetCellCheck(0, 0);

            // Any other header state, such as TSGrayed, leaves the rows unchanged.
            if (checkState != CheckEnum.Checked && checkState != CheckEnum.TSChecked &&
                checkState != CheckEnum.Unchecked && checkState != CheckEnum.TSUnchecked) return;

            bool isChecked = checkState == CheckEnum.TSChecked || checkState == CheckEnum.Checked;

            m_suspendCheckChangedEvent = true;

            foreach (var departmentData in m_dataSource)
            {
                // Rows that are not selectable ignore this through their setter, and the guard
                // keeps DataOnPropertyChanged from recomputing the header for each row.
                departmentData.IsSelected = isChecked;
            }

            // Set explicitly because the guard blocked the per-row updates; the header ends as
            // TSChecked or Unchecked even if some rows could not follow.
            fgDepartments.SetCellCheck(0, 0, isChecked ? CheckEnum.TSChecked : CheckEnum.Unchecked);

            m_suspendCheckChangedEvent = false;

            // Repaints the grid so the row checkboxes show the values just written to the bound
            // objects.
            fgDepartments.Invalidate();
        }

        private void chkEnableOpenModus_CheckedChanged(object sender, EventArgs e)
        {
            SwitchMode();

            // Validation differs between the modes, so all rows are rebuilt without keeping the
            // current selection.
            LoadDepartmentData();
        }

        private void SwitchMode()
        {
            label1.Visible = !chkEnableOpenModus.Checked;
            label2.Visible = chkEnableOpenModus.Checked;

            lblCaption.Visible = !chkEnableOpenModus.Checked;
            lblOpenModeCaption.Visible = chkEnableOpenModus.Checked;
            // The description label has no open-mode counterpart and is simply hidden.
            lblDescription.Visible = !chkEnableOpenModus.Checked;

            btnAbschliessen.Visible = !chkEnableOpenModus.Checked;
            btnOpen.Visible = chkEnableOpenModus.Checked;
        }

        private void btnPrevious_Click(object sender, EventArgs e)
        {
            // Changing Value raises ValueChanged, which reloads the grid for the new week.
            kwMonthPicker1.Value = kwMonthPicker1.Value.AddWeeks(-1);
        }

        private void btnNext_Click(object sender, EventArgs e)
        {
            kwMonthPicker1.Value = kwMonthPicker1.Value.AddWeeks(1);
        }

        private void btnOpen_Click(object sender, EventArgs e)
        {
            RunAction(DoOpen);
        }

        private void RunAction(Func<IList<ts_DataDienstplanArten>, DienstplanEintragArt, Zeitraum, bool> action)
        {
            // Only rows that passed validation can be selected, so every department gathered here
            // passed CanClose or CanOpen for the current mode.
            IList<ts_DataDienstplanArten> selectedDepartments = m_dataSource.Where(d => d.IsSelected).Select(d => d.Department).ToList();

            if (selectedDepartments.Count == 0) return;

            Zeitraum period = Period;
            // The close manager is tied to the end of the snapshotted week and receives the
            // Arbeitsplan and Sollplan entry kinds.
            DienstplanEintragArt closeManager = new DienstplanEintragArt(ts_evt.aktConnection, period.End, ts_DataDienstplanEintragArt_C.GetArbeitsplan(), ts_DataDienstplanEintragArt_C.GetSollplan());

            // A false result means the user declined, and the grid keeps its current rows and
            // selection.
            if(!action(selectedDepartments, closeManager, period)) return;

            // Reloaded without keepSelection, so the selection is rebuilt from the new validation
            // and m_preSelectedDepartments.
            LoadDepartmentData();
        }

        /// <summary>
        /// Unlike DoClose, no confirmation is asked. The first exception stops the loop, and true
        /// is always returned so the grid reloads.
        /// </summary>
        private bool DoOpen(IList<ts_DataDienstplanArten> selectedDepartments, DienstplanEintragArt closeManager, Zeitraum period)
        {
            try
            {
                foreach (ts_DataDienstplanArten department in selectedDepartments)
                {
                    closeManager.Open(department, period);
                }

                m_messageService.ShowInformation(string.Format(Properties.Resources.WeekEndClosingDialog_AfterOpeningMessageFormat, selectedDepartments.Count));
            }
            catch (Exception ex)
            {
                m_messageService.ShowErrorWithDetails(string.Format(Properties.Resources.WeekEndClosingDialog_OpenFailed, ex.Message), ex);
            }

            return true;
        }

        #region DepartmentData class

        /// <summary>
        /// One grid row: the department, the display texts from validation, and a selection flag
        /// that only selectable rows can change.
        /// </summary>
        private class DepartmentData : System.ComponentModel.INotifyPropertyChanged
        {
            private bool m_isSelected;

            public ts_DataDienstplanArten Department
            {
                get; set;
            }

            public string DepartmentName
            {
                get; set;
            }

            public string LastClosedDate
            {
                get; set;
            }

            public string Notes
            {
                get; set;
            }

            public bool IsSelected
            {
                get { return m_isSelected; }

                set
                {
                    // Writes to rows that are not selectable are dropped, which also keeps
                    // restores and check-all from selecting them.
                    if (!IsSelectable) return;
                    // No event is raised when the value is unchanged, which keeps the header logic
                    // from running for rows that are already in the requested state.
                    if (value.Equals(m_isSelected)) return;

                    m_isSelected = value;
                    OnPropertyChanged("IsSelected");
                }
            }

            public bool IsSelectable
            {
                get; set;
            }

            /// <summary>
            /// Occurs when a property value changes.
            /// </summary>
            public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

            /// <summary>
            /// Raises the <see cref="PropertyChanged"/> event.
            /// </summary>
            [NotifyPropertyChangedInvocator]
            protected virtual void OnPropertyChanged(string propertyName)
            {
                // The delegate is read into a local before the null check, so an unsubscription
                // between the check and the call cannot cause a null invocation.
                System.ComponentModel.PropertyChangedEventHandler handler = PropertyChanged;
                if (handler != null)
                {
                    handler(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
                }
            }
        }


        #endregion DepartmentData class

    }
}
