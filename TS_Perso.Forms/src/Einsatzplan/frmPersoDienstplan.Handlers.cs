/*
 * Handles the duty roster view's toolbar, menus and grids. Most handlers change a setting of the
 * Department (team mode, visible areas, attendance rows, zoom) and then redraw. ReloadData serves
 * changes to the roster's layout or contents; LoadTotalsData with UpdateTotalsGridView serves
 * changes to the totals only. Edits to roster cells collect their grid units in CurGridUnits, set
 * CurRosterValuesChanged and end in ValidateGridUnits, which saves the entries through m_dm and
 * refreshes the cells. Leaving the grid or moving to another cell saves pending edits the same
 * way. Hot tracking keeps the header cells' own styles in m_hotTrackStyles so they can be put
 * back.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using Jalbeno.Core;
using Jalbeno.Core.Forms;
using Jalbeno.Core.Interfaces;
using Jalbeno.Core.InversionOfControl;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Perso;
using Jalbeno.DataClasses.Personal;
using Jalbeno.Framework;
using Jalbeno.Framework.Forms.GridManager;
using Jalbeno.Framework.Tools;
using Jalbeno.Perso.Forms.EinsatzPlan;
using Jalbeno.Perso.Forms.Properties;

namespace Jalbeno.Perso.EinsatzPlan
{
    /// <summary>
    /// The handlers the designer of the duty roster view wires (navigation, filters, view options, zoom, the
    /// roster's mouse, context menu and totals grid) and the members they share.
    /// </summary>
    partial class frmPersoDienstplan
    {
        /// <summary>
        /// Keyed by row and column. Holds a header cell's style from before it was marked, so each
        /// cell's style is stored once and restored once.
        /// </summary>
        private readonly Dictionary<Tuple<int, int>, CellStyle> m_hotTrackStyles = new Dictionary<Tuple<int, int>, CellStyle>();

        /// <summary>The width of one day in the roster.</summary>
        private int DataWidth
        {
            // The schedule header's day columns are set to this width, so its days line up with
            // the roster's days.
            get { return m_gmRoster.GetUnitLayout(GridUnitType.Data).GetUnitWidth(); }
        }

        #region Navigation, filters and view options

        private void tsActionWeekBack_Click(object sender, EventArgs e)
        {
            CurrentDate = CurrentDate.AddDays(-7);
        }

        private void tsActionWeekForward_Click(object sender, EventArgs e)
        {
            CurrentDate = CurrentDate.AddDays(7);
        }

        private void kwMonthPicker1_ValueChanged(object sender, EventArgs e)
        {
            // Nothing reloads while the view is initializing or has no department, so setting the
            // picker during set-up loads no data.
            if (!Initializing && Department != null)
                CurrentDateChanged();
        }

        private void arbeitsbereicheToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The item is toggled by hand, then the roster is reloaded with its new check state;
            // the stage item works the same way.
            arbeitsbereicheToolStripMenuItem.Checked = !arbeitsbereicheToolStripMenuItem.Checked;
            ReloadData();
        }

        private void bühnenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            bühnenToolStripMenuItem.Checked = !bühnenToolStripMenuItem.Checked;
            ReloadData();
        }

        /// <summary>A right click on a filter opens its settings: the visible work areas or the visible stages.</summary>
        private void arbeitsbereicheToolStripMenuItem_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Right || Department == null)
                return;
            // The dialog is chosen by the sender, so this one handler serves both filter items.
            Form dialog = sender == bühnenToolStripMenuItem
                ? (Form)new frmBuehnenSichtbarkeit(Department, true)
                : new frmArbeitsbereicheSichtbarkeit(Department);
            if (dialog.ShowDialog(this) == DialogResult.OK)
                ReloadData();
        }

        private void tsmiShiftLeader_Click(object sender, EventArgs e)
        {
            SetTeamMode(ts_DataDienstplanArten.ts_ShiftMode.Schichtleiter);
        }

        private void tsmiWorker_Click(object sender, EventArgs e)
        {
            SetTeamMode(ts_DataDienstplanArten.ts_ShiftMode.Mitarbeiter);
        }

        private void tsmiWorkerAndShiftLeader_Click(object sender, EventArgs e)
        {
            SetTeamMode(ts_DataDienstplanArten.ts_ShiftMode.SchichtleiterUndMitarbeiter);
        }

        private void SetTeamMode(ts_DataDienstplanArten.ts_ShiftMode mode)
        {
            // The mode is stored on the department, and the three menu items are checked so that
            // exactly one of them shows it. BeginUpdate and EndUpdate keep the grid from redrawing
            // for every row whose visibility changes.
            Department.TeamMode = mode;
            tsmiShiftLeader.Checked = mode == ts_DataDienstplanArten.ts_ShiftMode.Schichtleiter;
            tsmiWorker.Checked = mode == ts_DataDienstplanArten.ts_ShiftMode.Mitarbeiter;
            tsmiWorkerAndShiftLeader.Checked = mode == ts_DataDienstplanArten.ts_ShiftMode.SchichtleiterUndMitarbeiter;
            fgRoster.BeginUpdate();
            SetVisibilityOfShiftLeader();
            fgRoster.EndUpdate();
        }

        /// <summary>
        /// Shows the rows of the team mode: shift leaders (persons of the shift hospitality address type) only,
        /// the other workers only, or both.
        /// </summary>
        private void SetVisibilityOfShiftLeader()
        {
            // Nothing is done before m_dm exists or while the team mode items are disabled.
            if (m_dm == null || !tsmiShiftLeader.Enabled)
                return;
            var contracts = m_dm.ContractsPerso.Array;
            // Row i of the roster is taken to belong to contract i of ContractsPerso, so both must
            // keep the same order.
            for (int i = 0; i < contracts.Length; i++)
            {
                bool leader = contracts[i].Vertrag.Person.ContactCategory.Adressart == ts_DataContactCategory.ts_Adressart.t_ShiftHospitality;
                // Example: in the worker mode a shift leader's row is hidden and every other row
                // is shown; the combined mode, and any other value, shows all rows.
                switch (Department.TeamMode)
                {
                    case ts_DataDienstplanArten.ts_ShiftMode.Schichtleiter:
                        m_gmRoster.SetRowVisibility(i, leader);
                        break;
                    case ts_DataDienstplanArten.ts_ShiftMode.Mitarbeiter:
                        m_gmRoster.SetRowVisibility(i, !leader);
                        break;
                    default:
                        m_gmRoster.SetRowVisibility(i, true);
                        break;
                }
            }
        }

        private void tsmiSpielplan_CheckedChanged(object sender, EventArgs e)
        {
            if (Department == null)
                return;
            // VisibleAreas is a set of flags: only the schedule bit is set or cleared, and the
            // other areas stay as they were.
            if (tsmiSpielplan.Checked)
                Department.VisibleAreas |= VisibleAreas.Spielplanung;
            else
                Department.VisibleAreas &= ~VisibleAreas.Spielplanung;
            UpdateHeader();
        }

        private void tsmiBedarfsplan_CheckedChanged(object sender, EventArgs e)
        {
            if (Department == null)
                return;
            if (tsmiBedarfsplan.Checked)
                Department.VisibleAreas |= VisibleAreas.Bedarfsplanung;
            else
                Department.VisibleAreas &= ~VisibleAreas.Bedarfsplanung;
            // The flag is stored even during initialization; the totals are reloaded only once
            // m_dm exists.
            if (Initializing || m_dm == null)
                return;
            LoadTotalsData();
            UpdateTotalsGridView();
        }

        private void tsActionOptionsAttendanceByFunction_Click(object sender, EventArgs e)
        {
            SetAttendanceRows();
        }

        private void tsActionOptionsAttendanceSums_Click(object sender, EventArgs e)
        {
            SetAttendanceRows();
        }

        /// <summary>The totals show the attendance per function and/or its sums as the two options are checked.</summary>
        private void SetAttendanceRows()
        {
            // Example: both options checked give t_Summe | t_DienstProTag; neither checked gives
            // None.
            var rows = ts_DataDienstplanArten.ts_DienstSumme.None;
            if (tsActionOptionsAttendanceSums.Checked)
                rows |= ts_DataDienstplanArten.ts_DienstSumme.t_Summe;
            if (tsActionOptionsAttendanceByFunction.Checked)
                rows |= ts_DataDienstplanArten.ts_DienstSumme.t_DienstProTag;
            // The choice is stored on the department before the totals are loaded.
            Department.DienstProTag = rows;
            LoadTotalsData();
            UpdateTotalsGridView();
        }

        /// <summary>After the sum columns were chosen the roster is loaded with them.</summary>
        private void UpdateSumCol()
        {
            UpdateSumCols(Department);
            ReloadData();
        }

        #endregion

        #region Zoom

        private void tsmiZoom_SelectedIndexChanged(object sender, EventArgs e)
        {
            ApplyZoom();
        }

        private void tsmiZoom_KeyDown(object sender, KeyEventArgs e)
        {
            // Only Return applies the zoom; SuppressKeyPress keeps that key from reaching the box
            // as input.
            if (e.KeyCode != Keys.Return)
                return;
            ApplyZoom();
            e.SuppressKeyPress = true;
        }

        private void tsmiZoom_Validating(object sender, CancelEventArgs e)
        {
            // Applying on Validating also takes a typed value that was never confirmed with
            // Return.
            ApplyZoom();
        }

        /// <summary>Keeps the zoom (in percent, e.g. "150%") for the user and draws the roster in it.</summary>
        private void ApplyZoom()
        {
            // The box is rewritten to show the current Zoom as a percentage, and the value is
            // stored per user under the form's name.
            tsmiZoom.Text = Zoom + "%";
            ts_DataSetting_C.SetUserSetting(Name, nameof(Zoom), Zoom);
            if (!Initializing && Department != null)
                ReloadData();
        }

        #endregion

        #region Header area

        /// <summary>Shows the schedule of the period above the roster when it is wanted, its days under the roster's days.</summary>
        private void ShowOrHideScheduleHeader()
        {
            // Collapsing the panel hides the header without loading the schedule.
            if (!tsmiSpielplan.Checked)
            {
                scHeaderArea.Panel1Collapsed = true;
                return;
            }
            scHeaderArea.Panel1Collapsed = false;
            // The header's column widths follow the roster's row header and day width, so each
            // schedule day lies above its roster day.
            rosterHeaderControl.LoadData(m_spm, Department);
            rosterHeaderControl.SetHeaderColumnWidth(RowHeaderWidth);
            rosterHeaderControl.SetDataColumnWidth(DataWidth);
            // Brings the newly loaded header to the roster's scroll position.
            m_isSynchronizing = true;
            SynchronizeScrollPosition(fgRoster, rosterHeaderControl.Grid);
            m_isSynchronizing = false;
        }

        private void LoadSplitterSettings()
        {
            // Nothing changes when the user has no stored splitter settings.
            var settings = ts_DataSetting_C.GetUserSetting<RosterSplitterSettings>("Roster", "SplitterSettings");
            if (settings == null)
                return;
            SetSplitterDistance(scGrids, settings.ActivitiesSplitterPosition);
            SetSplitterDistance(scLowerGridsRoster, settings.RequirementsSplitterPosition);
        }

        /// <summary>The splitter at the percentage of the view's height the user left it at.</summary>
        private void SetSplitterDistance(SplitContainer container, double percent)
        {
            // The percentage is of the whole view's height, not of the container's. Example: 30
            // with a height of 800 places the splitter at 240, set only when that lies strictly
            // between the two panels' minimum sizes.
            int distance = (int)(percent * Height / 100d);
            if (distance > container.Panel1MinSize && distance < container.Height - container.Panel2MinSize)
                container.SplitterDistance = distance;
        }

        #endregion

        #region Roster grid

        /// <summary>Saves the entries of the current grid units; entries with warnings go to the check dialog.</summary>
        private void ValidateGridUnits()
        {
            // The flag is cleared first, so a call that finds nothing to save still ends the
            // pending change.
            CurRosterValuesChanged = false;
            if (m_dm == null || CurGridUnits == null)
                return;
            // Units without data, and data without a duty roster entry, are skipped; if no entry
            // is left, nothing is saved.
            var units = CurGridUnits.Where(gu => gu != null && gu.Data != null).ToList();
            var entries = units.Select(gu => gu.Data.UserData as ts_DataDienstplanEintrag).Where(entry => entry != null).ToList();
            if (entries.Count == 0)
                return;
            m_dm.Save(entries);
            // The cells are refreshed after saving, so they show what was stored.
            UpdateRosterCellData(units);
        }

        private void m_dm_ValidationError(object sender, ValidationErrorEventArgs e)
        {
            // Shows the entries of e.List in a modal check dialog, then redraws the current units.
            var view = new ctrlCheckObjects(e.List)
            {
                Caption = Resources.WorkSchedule_WorkTimeVerification_Caption,
                Description = Resources.WorkSchedule_WorkTimeVerification_Description
            };
            new frmTaskDialogLayout(view).ShowDialog();
            if (CurGridUnits != null)
                UpdateRosterCellData(CurGridUnits.Where(gu => gu != null && gu.Data != null).ToList());
        }

        private void fgRoster_BeforeRowColChange(object sender, RangeEventArgs e)
        {
            // Pending edits are saved before the current cell moves on.
            if (CurRosterValuesChanged)
                ValidateGridUnits();
        }

        private void fgRoster_Enter(object sender, EventArgs e)
        {
            // Hot tracking runs only while the roster has the focus.
            m_hotTrackMousePosition = true;
        }

        private void fgRoster_Leave(object sender, EventArgs e)
        {
            m_hotTrackMousePosition = false;
            // Row and column -1 with no old cell restore every stored style and mark nothing.
            SetHotTrackHeaderStyles(-1, -1, null, null, false);
            if (CurRosterValuesChanged)
                ValidateGridUnits();
        }

        private void fgRoster_MouseEnterCell(object sender, RowColEventArgs e)
        {
            if (m_hotTrackMousePosition)
                SetHotTrackHeaderStyles(e.Row, e.Col, null, null, false);
        }

        private void fgRoster_MouseLeaveCell(object sender, RowColEventArgs e)
        {
            // Leaving a cell restores only the stored header cells in its row or its column.
            if (m_hotTrackMousePosition)
                SetHotTrackHeaderStyles(-1, -1, e.Row, e.Col, false);
        }

        /// <summary>
        /// Marks the header cells of the row and column under the mouse (or of the selected cell) and gives the
        /// header cells of the row and column left (oldRow, oldCol; all of them when selected is true) their own
        /// styles again.
        /// </summary>
        private void SetHotTrackHeaderStyles(int row, int col, int? oldRow, int? oldCol, bool selected)
        {
            // The keys are copied with ToList because entries are removed while looping. A stored
            // cell is restored when selected is true, when no old cell is given, or when it shares
            // oldRow or oldCol. A cell beyond the grid's current size is dropped without being
            // restored.
            foreach (var cell in m_hotTrackStyles.Keys.ToList())
            {
                if (!selected && !(oldRow == null && oldCol == null) && cell.Item1 != oldRow && cell.Item2 != oldCol)
                    continue;
                if (cell.Item1 < fgRoster.Rows.Count && cell.Item2 < fgRoster.Cols.Count)
                    fgRoster.SetCellStyle(cell.Item1, cell.Item2, m_hotTrackStyles[cell]);
                m_hotTrackStyles.Remove(cell);
            }
            // Only a data cell marks anything: the fixed columns of its row get m_mouseRowStyle
            // and the fixed rows of its column get m_mouseColumnStyle. Example: with one fixed row
            // and two fixed columns, cell (5, 8) marks (5, 0), (5, 1) and (0, 8).
            if (row < fgRoster.Rows.Fixed || col < fgRoster.Cols.Fixed || row >= fgRoster.Rows.Count || col >= fgRoster.Cols.Count)
                return;
            for (int c = 0; c < fgRoster.Cols.Fixed; c++)
                SetHotTrackStyle(row, c, m_mouseRowStyle);
            for (int r = 0; r < fgRoster.Rows.Fixed; r++)
                SetHotTrackStyle(r, col, m_mouseColumnStyle);
        }

        private void SetHotTrackStyle(int row, int col, CellStyle style)
        {
            var cell = Tuple.Create(row, col);
            // Only the first style seen is kept, so marking a cell twice never stores the mark as
            // the cell's own style.
            if (!m_hotTrackStyles.ContainsKey(cell))
                m_hotTrackStyles[cell] = fgRoster.GetCellStyle(row, col);
            fgRoster.SetCellStyle(row, col, style);
        }

        /// <summary>Remembers the cell of a right click (selecting it when it lies outside the selection) for the context menu.</summary>
        private void fgRoster_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Right)
                return;
            var hit = fgRoster.HitTest(e.X, e.Y);
            m_rightClickRow = hit.Row;
            m_rightClickCol = hit.Column;
            // A negative hit row or column gives no unit, which makes cmRoster_Opening cancel the
            // menu.
            m_rightClickRosterGridUnit = hit.Row < 0 || hit.Column < 0 ? null : m_gmRoster.GetGridUnit(hit.Column, hit.Row);
            // A right click inside the selection keeps it, so the menu's commands act on every
            // selected cell.
            if (hit.Row >= fgRoster.Rows.Fixed && hit.Column >= fgRoster.Cols.Fixed && !fgRoster.Selection.Contains(hit.Row, hit.Column))
                fgRoster.Select(hit.Row, hit.Column);
        }

        /// <summary>In the colour mode a click paints the selected shifts, in the shift type mode it applies the chosen type.</summary>
        private void fgRoster_MouseClick(object sender, MouseEventArgs e)
        {
            // Nothing happens without an active item in ebTimes; in any other edit mode the click
            // is left to the grid.
            if (e.Button != MouseButtons.Left || ebTimes.ActiveItem == null)
                return;
            var rng = fgRoster.Selection;
            switch (CurGridEditMode)
            {
                case GridEditMode.BackColor:
                    // Both colours come from the active item's small appearance.
                    var appearance = ebTimes.ActiveItem.Settings.AppearancesSmall.Appearance;
                    SetShiftColors(rng.c1, rng.r1, rng.c2, rng.r2, appearance.BackColor, appearance.ForeColor);
                    break;
                case GridEditMode.AzTypes:
                    ApplyShift((ts_DataAZTypen)ebTimes.ActiveItem.Tag, ebTimes.ActiveItem.Key);
                    break;
            }
        }

        private void fgRoster_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Details open only outside an edit mode and only on data cells, so a double click
            // while painting or applying types opens no dialog.
            if (e.Button != MouseButtons.Left || CurGridEditMode != GridEditMode.None)
                return;
            var hit = fgRoster.HitTest(e.X, e.Y);
            if (hit.Row < fgRoster.Rows.Fixed || hit.Column < fgRoster.Cols.Fixed)
                return;
            ShowShiftDetails(GetGridUnit(hit.Row, hit.Column));
        }

        /// <summary>Opens the details of the unit's entry; the roster shows what was saved there.</summary>
        private void ShowShiftDetails(GridUnit unit)
        {
            if (unit == null || unit.Data == null || unit.Data.Type != GridUnitType.Data)
                return;
            ts_DataDienstplanEintrag entry = GetDienstplaneintrag(unit);
            // The cell is redrawn only when the call returns true.
            if (Dependency.Resolve<IShiftDetailsViewService>().OpenShiftDetailsView(entry, m_dm))
                UpdateRosterCellData(unit);
        }

        /// <summary>
        /// Applies the shift type to the shifts of the selected cells (null: deletes them, as the type with
        /// number 0 does) and saves the entries.
        /// </summary>
        private void ApplyShift(ts_DataAZTypen azt, string key)
        {
            if (azt == null)
                azt = ts_evt.BasicCache.GetDataByPK<ts_DataAZTypen>(ts_BasicData.DataAZTypen, 0);
            var units = GetSelectedDataUnits();
            foreach (GridUnit unit in units)
            {
                // The cell's layout decides which shift the type goes to. CurRosterValuesChanged
                // is set when any entry changed.
                if (DutyRosterTools.ApplyShift(GetDienstplaneintrag(unit), azt, GetShiftByCellLayout(GetCellLayout(unit))))
                    CurRosterValuesChanged = true;
            }
            // CurGridUnits must hold the selection before ValidateGridUnits runs, because that
            // method saves exactly those units.
            CurGridUnits = units;
            ValidateGridUnits();
            UpdateRosterCellData(units);
        }

        private void cmApplayShift_Click(object sender, EventArgs e)
        {
            var item = (ToolStripItem)sender;
            ApplyShift((ts_DataAZTypen)item.Tag, item.Text);
        }

        /// <summary>Empties the note of the kind (first, second or third shift's note) in the selected cells.</summary>
        private void DeleteNotes(string layoutName)
        {
            var units = GetSelectedDataUnits();
            foreach (GridUnit unit in units)
            {
                ts_DataDienstplanEintrag entry = GetDienstplaneintrag(unit);
                // Any layout name other than CELL_REMARK2 and CELL_REMARK3 empties Bemerkung.
                if (layoutName == CELL_REMARK2)
                    entry.ShiftNote2 = string.Empty;
                else if (layoutName == CELL_REMARK3)
                    entry.ShiftNote3 = string.Empty;
                else
                    entry.Bemerkung = string.Empty;
            }
            // An empty selection leaves the flag false, and ValidateGridUnits then saves nothing.
            CurRosterValuesChanged = units.Count > 0;
            CurGridUnits = units;
            ValidateGridUnits();
        }

        /// <summary>Gives the shifts in the range the colours that are given (null keeps a colour) and saves them.</summary>
        private void SetShiftColors(int c1, int r1, int c2, int r2, Color? backColor, Color? foreColor)
        {
            var units = GetDataUnits(c1, r1, c2, r2);
            foreach (GridUnit unit in units)
            {
                ts_DataDienstplanEintrag entry = GetDienstplaneintrag(unit);
                ts_Schicht? shift = GetShiftByCellLayout(GetCellLayout(unit));
                // A cell laid out for one shift colours only that shift; a cell with no shift
                // layout colours all three.
                foreach (ts_Schicht s in shift.HasValue ? new[] { shift.Value } : new[] { ts_Schicht.Schicht1, ts_Schicht.Schicht2, ts_Schicht.Schicht3 })
                {
                    switch (s)
                    {
                        case ts_Schicht.Schicht1:
                            if (backColor.HasValue) entry.BackColor1 = backColor.Value;
                            if (foreColor.HasValue) entry.ForeColor1 = foreColor.Value;
                            break;
                        case ts_Schicht.Schicht2:
                            if (backColor.HasValue) entry.BackColor2 = backColor.Value;
                            if (foreColor.HasValue) entry.ForeColor2 = foreColor.Value;
                            break;
                        default:
                            if (backColor.HasValue) entry.BackColor3 = backColor.Value;
                            if (foreColor.HasValue) entry.ForeColor3 = foreColor.Value;
                            break;
                    }
                }
            }
            CurRosterValuesChanged = units.Count > 0;
            CurGridUnits = units;
            ValidateGridUnits();
        }

        private List<GridUnit> GetSelectedDataUnits()
        {
            var rng = fgRoster.Selection;
            return GetDataUnits(rng.c1, rng.r1, rng.c2, rng.r2);
        }

        /// <summary>The units of the range that hold entries of days not locked.</summary>
        private List<GridUnit> GetDataUnits(int c1, int r1, int c2, int r2)
        {
            var units = new List<GridUnit>();
            // The range may be given in either order, because Min and Max walk it from its top
            // left. A unit returned for several cells is added only once.
            for (int r = Math.Min(r1, r2); r <= Math.Max(r1, r2); r++)
                for (int c = Math.Min(c1, c2); c <= Math.Max(c1, c2); c++)
                {
                    GridUnit unit = GetGridUnit(r, c);
                    if (unit != null && unit.Data != null && unit.Data.Type == GridUnitType.Data && !units.Contains(unit))
                        units.Add(unit);
                }
            return units;
        }

        private IEnumerable<ts_DataStueck> GetProductions(DateTime day)
        {
            // Handed to the bonus dialog as its source of a day's productions.
            return m_spm.GetStuecke(day, null);
        }

        private void PrintDaily()
        {
            if (Department == null)
                return;
            new frmPrintDayDialog(Department, CurrentDate).ShowDialog(this);
        }

        #endregion

        #region Context menu

        private void cmRoster_Opening(object sender, CancelEventArgs e)
        {
            GridUnit unit = m_rightClickRosterGridUnit;
            // The menu does not open without m_dm, or on a cell with no unit or no unit data.
            if (m_dm == null || unit == null || unit.Data == null)
            {
                e.Cancel = true;
                return;
            }
            // The entry commands show on data cells and are enabled only when the department's
            // entry permission is not ReadOnly. The contract commands show on a cell whose
            // UserData is a contract, and the working time by cost unit shows on a cell whose
            // UserData is a date.
            bool entry = unit.Data.Type == GridUnitType.Data;
            bool contract = unit.Data.UserData is ts_DataPersContractPerso;
            bool day = unit.Data.UserData is DateTime;
            bool editable = entry && Department.PermissionDataEntry != Jalbeno.DataClasses.Security.SQLRight.ReadOnly;
            foreach (ToolStripItem item in new ToolStripItem[] { cmApplyShift, cmRosterDetails, cmRosterBonus, cmRosterShifter, cmRosterCopy, cmdCopySection, cmRosterInsert, cmRosterDelete, cmRosterColor, cmdForeColor, cmdMailShift, cmRosterApplyDuty, cmRosterRemoveDuty, cmRostDutyForArbeitsbereich })
                item.Visible = entry;
            cmApplyShift.Enabled = cmRosterInsert.Enabled = cmRosterDelete.Enabled = cmRosterColor.Enabled = cmdForeColor.Enabled = editable;
            cmRosterApplyDuty.Enabled = cmRosterRemoveDuty.Enabled = cmRostDutyForArbeitsbereich.Enabled = editable;
            cmOpenContract.Visible = cmRosterPersoCalendar.Visible = cmRosterPersoDetails.Visible = contract;
            cmCostUnitWorkingTime.Visible = day;
        }

        private void cmRosterDetails_Click(object sender, EventArgs e)
        {
            ShowShiftDetails(m_rightClickRosterGridUnit);
        }

        /// <summary>The bonuses of the department on the day of the cell.</summary>
        private void cmRosterBonus_Click(object sender, EventArgs e)
        {
            // ColumnData is tried first, then UserData; a cell that carries no DateTime in either
            // opens nothing.
            object day = m_rightClickRosterGridUnit.Data.ColumnData ?? m_rightClickRosterGridUnit.Data.UserData;
            if (!(day is DateTime))
                return;
            var dlg = new frmDailyDepartmentDataView(m_dm, (DateTime)day, Department.Cell | ts_DataDienstplanArten.ts_CellPerShift.ShiftDays, GetProductions, typeof(Jalbeno.Perso.Einsatzplan.DailyBonusView).FullName);
            dlg.ShowDialog();
            // The roster is refreshed whatever the dialog returns.
            RefreshData();
        }

        /// <summary>Moves the shifts that start (and end) as the shift of the cell does.</summary>
        private void cmRosterShifter_Click(object sender, EventArgs e)
        {
            ts_DataDienstplanEintrag entry = GetDienstplaneintrag(m_rightClickRosterGridUnit);
            // A cell without a shift layout uses the first shift; an entry with no period for that
            // shift opens nothing.
            ts_Schicht shift = GetShiftByCellLayout(GetCellLayout(m_rightClickRosterGridUnit)) ?? ts_Schicht.Schicht1;
            Zeitraum? period = entry.GetPeriodOfShift(shift);
            if (period == null)
                return;
            if (new frmSchichtSchieber(m_dm, period.Value.Start, period.Value.End).ShowDialog(this) == DialogResult.OK)
                ReloadData();
        }

        /// <summary>Plans the cycles (working time models) of the contracts of the selected rows in the period.</summary>
        private void tsmiWorkinTimeModel_Click(object sender, EventArgs e)
        {
            var rng = fgRoster.Selection;
            var contracts = GetDataUnits(rng.c1, rng.r1, rng.c2, rng.r2)
                .Select(unit => ((ts_DataPersContractPerso)unit.Data.RowData).Vertrag).Distinct().ToArray();
            m_zm = new ZyklusManager(CurrentPeriod, Department, contracts.Length > 0 ? contracts : m_dm.Contracts.ToArray());
            if (new frmZyklusplaner(m_zm).ShowDialog(this) == DialogResult.OK)
                ReloadData();
        }

        private void tsmiRecalculateWorkingTime_Click(object sender, EventArgs e)
        {
            var dlg = new frmRecalculateWorkingTime { SelectedPeriod = CurrentPeriod, SelectedDepartment = Department };
            if (dlg.ShowDialog(this) == DialogResult.OK)
                ReloadData();
        }

        private void cmRosterCopy_Click(object sender, EventArgs e)
        {
            // The menu items reuse the roster's key handling by sending it keys: Ctrl+C copies,
            // Ctrl+Alt+C copies a section, Ctrl+V inserts and Delete deletes.
            fgRoster_KeyDown(fgRoster, new KeyEventArgs(Keys.C | Keys.Control));
        }

        private void cmdCopySection_Click(object sender, EventArgs e)
        {
            fgRoster_KeyDown(fgRoster, new KeyEventArgs(Keys.C | Keys.Control | Keys.Alt));
        }

        private void cmRosterInsert_Click(object sender, EventArgs e)
        {
            fgRoster_KeyDown(fgRoster, new KeyEventArgs(Keys.V | Keys.Control));
        }

        private void cmRosterDelete_Click(object sender, EventArgs e)
        {
            fgRoster_KeyDown(fgRoster, new KeyEventArgs(Keys.Delete));
        }

        private void cmRosterPersoCalendar_Click(object sender, EventArgs e)
        {
            var contract = (ts_DataPersContractPerso)m_rightClickRosterGridUnit.Data.UserData;
            // Opens the person details on the tab ctrlPersStatus through the command service.
            m_commandService.ExecuteCommand("jalbeno.contact.showpersondetailsview",
                new Dictionary<string, object> { { "person", contract.Vertrag.Person }, { "TabPage", "ctrlPersStatus" } });
        }

        private void cmRosterPersoDetails_Click(object sender, EventArgs e)
        {
            var contract = (ts_DataPersContractPerso)m_rightClickRosterGridUnit.Data.UserData;
            Dependency.Resolve<IContactViewService>().OpenContactDetailsView(contract.Vertrag.Person);
        }

        /// <summary>The duties of the day's performances the person of the cell can take on.</summary>
        private void cmRosterApplyDuty_DropDownOpening(object sender, EventArgs e)
        {
            FillDutyItems(cmRosterApplyDuty, planner => planner.GetAvailableDuties(), (planner, duty) => planner.PlanDuty(duty));
        }

        /// <summary>The duties planned for the cell's person that can be taken away.</summary>
        private void cmRosterRemoveDuty_DropDownOpening(object sender, EventArgs e)
        {
            FillDutyItems(cmRosterRemoveDuty, planner => planner.GetRemovableDuties(), (planner, duty) => planner.RemoveDuty(duty));
        }

        /// <summary>The duties of the work area: planned best matching at once, or all removed.</summary>
        private void cmRostDutyForArbeitsbereich_DropDownOpening(object sender, EventArgs e)
        {
            cmRostDutyForArbeitsbereich.DropDownItems.Clear();
            cmRostDutyForArbeitsbereich.DropDownItems.Add(cmRosterApplyDuty.Text, null, (s, a) => ChangeDuties(planner => planner.PlanBestMatchingDuties()));
            cmRostDutyForArbeitsbereich.DropDownItems.Add(cmRosterRemoveDuty.Text, null, (s, a) => ChangeDuties(planner => planner.RemoveAllDuties()));
        }

        private void FillDutyItems(ToolStripMenuItem menu, Func<DienstAufgabenPlaner, List<PerformanceDuty>> duties, Action<DienstAufgabenPlaner, PerformanceDuty> change)
        {
            menu.DropDownItems.Clear();
            // Each time the submenu opens, a new planner is built for the clicked cell's entry and
            // kept in m_dap, so the chosen item acts on the planner that listed it.
            m_dap = new DienstAufgabenPlaner(GetDienstplaneintrag(m_rightClickRosterGridUnit));
            m_dap.LoadData();
            foreach (PerformanceDuty duty in duties(m_dap))
            {
                // d is captured for each item, so every handler gets its own duty.
                PerformanceDuty d = duty;
                // Each item reads as the performance's start in the short time format, followed by
                // the duty's description.
                menu.DropDownItems.Add(d.Performance.VonZeit.ToString("t") + " " + d.Duty.Beschreibung, null, (s, a) => ChangeDuties(planner => change(planner, d)));
            }
        }

        private void ChangeDuties(Action<DienstAufgabenPlaner> change)
        {
            // m_dap is null when the work area items call this, and after a previous change; the
            // planner is then built here for the clicked cell.
            if (m_dap == null)
            {
                m_dap = new DienstAufgabenPlaner(GetDienstplaneintrag(m_rightClickRosterGridUnit));
                m_dap.LoadData();
            }
            change(m_dap);
            // The planner is dropped after one change, so the next menu builds a fresh one; the
            // clicked cell is then redrawn.
            m_dap = null;
            UpdateRosterCellData(m_rightClickRosterGridUnit);
        }

        #endregion

        #region Totals grid

        private void fgTotals_BeforeScroll(object sender, RangeEventArgs e)
        {
            // An open cell editor of the roster is ended before the totals scroll.
            if (CurGridEditMode == GridEditMode.Control)
                EndRosterEdit(false);
        }

        private void fgTotals_AfterScroll(object sender, RangeEventArgs e)
        {
            // The flag stops the scroll events raised by the synchronisation itself from
            // synchronising back.
            if (m_isSynchronizing)
                return;
            m_isSynchronizing = true;
            SynchronizeScrollPosition(fgTotals, fgRoster);
            // The schedule header follows only while it is shown; the roster and the daily notes
            // grid always follow.
            if (!scHeaderArea.Panel1Collapsed)
                SynchronizeScrollPosition(fgTotals, rosterHeaderControl.Grid);
            SynchronizeScrollPosition(fgTotals, ctrlDailyNotesGrid1.Grid);
            m_isSynchronizing = false;
        }

        /// <summary>The totals are computed: nothing is typed into them.</summary>
        private void fgTotals_BeforeEdit(object sender, RowColEventArgs e)
        {
            e.Cancel = true;
        }

        #endregion
    }
}
