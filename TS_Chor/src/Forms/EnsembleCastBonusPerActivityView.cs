/*
 * Shows the bonus amounts of every cast entry of one selected activity in a grid and saves each
 * change at once: rows are contracts grouped by work area, and columns are bonuses. Configure must
 * run first, because loading reads m_configuration. OnViewLoaded then loads the settings, bonuses
 * and activities, builds the columns and sets the activity drop-down, whose value change runs
 * FillGrid to build the rows. Data rows hold a contract/casting tuple in UserData, bonus columns
 * hold a ts_DataZulagen and filled cells hold a ts_DataCastBonus. Edits, default filling, deletion
 * and notes all act through these UserData links and keep the grid in step with each cast's
 * CastBonus list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using DevExpress.XtraEditors.Controls;
using Jalbeno.Chor.Properties;
using Jalbeno.Core;
using Jalbeno.Core.Commands;
using Jalbeno.Core.Forms.Regions;
using Jalbeno.Core.Settings;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Perso;
using Jalbeno.DataClasses.Personal;
using Jalbeno.DataClasses.Security;
using Jalbeno.Framework;
using Jalbeno.Framework.Extensions;
using Jalbeno.Framework.Forms;
using Jalbeno.Framework.Forms.Controls;
using Jalbeno.Framework.Forms.GridManager;

namespace Jalbeno.Chor.Forms
{
    /// <summary>
    /// View that shows bonuses per activity and contract.
    /// </summary>
    public class EnsembleCastBonusPerActivityView : ViewBase, IConfigurable<IViewConfiguration>
    {
        /// <summary>
        /// Used as the settings section name, so the stored user settings of this view are kept
        /// apart from those of other views.
        /// </summary>
        private const string P = "EnsembleCastBonusPerActivityView";

        /// <summary>
        /// Items for displaying registered <see cref="EnsembleCastBonusPerActivityViewSettings"/> item.
        /// </summary>
        private static readonly SettingsInfo ViewSettings = new SettingsInfo { Section = P, Key = "ViewSettings" };

        /// <summary>
        /// Set only by Configure and read by every load step, so it is null until Configure has
        /// run.
        /// </summary>
        private EnsembleCastBonusPerActivityViewConfiguration m_configuration;
        /// <summary>
        /// Also the drop-down's data source, so the index of an activity here matches the lookup's
        /// ItemIndex that the next button checks against.
        /// </summary>
        private List<ts_DataAuff> m_activities;
        /// <summary>
        /// Gives the column order: bonus i sits in grid column i + 1, because column 0 is the fixed
        /// contract header.
        /// </summary>
        private List<ts_DataZulagen> m_bonuses;
        private readonly IMessageService m_messageService;
        private readonly ISettingsService m_settingsService;
        /// <summary>
        /// Starts as the list from DispoViewSettings and is replaced by the work-area dialog
        /// result; GetActivityCast receives it to restrict the rows.
        /// </summary>
        private List<ts_DataArbeitsbereich> m_workAreas;
        /// <summary>
        /// Loaded in OnViewLoaded before the bonuses, because ShowAllBonuses decides which bonus
        /// columns exist.
        /// </summary>
        private EnsembleCastBonusPerActivityViewSettings m_viewSettings;

        private IContainer components;
        private EnsembleCastBonusFlexGrid fgData;
        private ToolStrip tsHeaderBar;
        private ToolStripButton tsbtnPreviousActivity;
        private LookUpEditToolStripItem tscboActivities;
        private ToolStripButton tsbtnNextActivity;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripDropDownButton tsbtnFilter;
        private ToolStripMenuItem tsmiWorkAreaFilter;
        private ToolStripButton tsbtnRefresh;
        private ToolTip toolTip;
        private ContextMenuStrip cmsNotes;
        private ToolStripMenuItem tsmiAddNote;
        private ToolStripMenuItem tsmiEditNote;
        private ToolStripMenuItem tsmiDeleteNote;
        private ToolStripMenuItem tsmiShowAllBonuses;

        /// <summary>
        /// Created on first use, when the first new bonus record is needed in AfterEdit or default
        /// filling.
        /// </summary>
        private readonly Lazy<ts_DataCastBonus_C> m_lazyBonusDAL =
            new Lazy<ts_DataCastBonus_C>(() => new ts_DataCastBonus_C(ts_evt.aktConnection, -1));

        /// <summary>
        /// Instantiate <see cref="EnsembleCastBonusPerActivityView"/>.
        /// </summary>
        public EnsembleCastBonusPerActivityView(IMessageService messageService, ISettingsService settingsService)
        {
            m_messageService = messageService;
            m_settingsService = settingsService;
            InitializeComponent();

            // The lookup shows only the DisplayValue column and no header row.
            tscboActivities.LookUpEditControl.Properties.Columns.Add(
                new LookUpColumnInfo("DisplayValue"));
            tscboActivities.LookUpEditControl.Properties.ShowHeader = false;
            // Any change of the selected activity rebuilds the grid rows through FillGrid.
            tscboActivities.LookUpEditControl.Properties.EditValueChanged += Properties_EditValueChanged;

            tsbtnFilter.Image = ImageResources.Filter;
            tsbtnRefresh.Image = ImageResources.Refresh;
        }

        private void Properties_EditValueChanged(object sender, EventArgs e)
        {
            FillGrid();
        }

        private void FillGrid()
        {
            // Clearing happens before the null check, so having no selected activity leaves only
            // the header row.
            fgData.Rows.Count = 1; // delete all rows, keep header
            var activity = tscboActivities.LookUpEditControl.EditValue as ts_DataAuff;
            if (activity == null)
            {
                return;
            }

            // An activity with no cast in the chosen work areas returns here, and the grid stays
            // header-only without column sizing.
            var activityCast =
                m_configuration.Manager.CastPerAuffManager.GetActivityCast(activity, m_workAreas).ToList();
            if (activityCast.Count == 0)
            {
                return;
            }

            // Rows must come first, because FillBonusValues finds each row's casting data through
            // the row UserData that row filling sets.
            FillContractRows(activityCast);
            FillBonusValues();

            fgData.AutoSizeCols();
        }

        /// <summary>
        /// For each data row, puts every stored CastBonus into the column whose bonus matches it by
        /// ==. A stored bonus with no matching column, for example one not in the department list
        /// while ShowAllBonuses is off, is not shown.
        /// </summary>
        private void FillBonusValues()
        {
            // bonus values that were loaded from database
            for (int i = fgData.Rows.Fixed; i < fgData.Rows.Count; i++)
            {
                // Rows whose UserData is not a contract/casting tuple carry no bonus values and
                // are skipped.
                var tuple = fgData.Rows[i].UserData as Tuple<ts_DataPersContractPerso, ts_DataBesetzungData>;
                if (tuple == null)
                {
                    continue;
                }

                var bd = tuple.Item2;
                foreach (var bonus in bd.CastBonus)
                {
                    for (int j = fgData.Cols.Fixed; j < fgData.Cols.Count; j++)
                    {
                        // The direct cast relies on FillBonusColumns having put a ts_DataZulagen
                        // into every non-fixed column.
                        var bonusColumn = (ts_DataZulagen) fgData.Cols[j].UserData;
                        if (bonusColumn == bonus.Bonus)
                        {
                            // Both the number and the record are stored, because the edit, delete,
                            // note and drawing handlers recognise an existing bonus by the cell's
                            // UserData.
                            fgData.SetData(i, j, bonus.BonusValue);
                            fgData.SetUserData(i, j, bonus);
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Groups the cast tuples by the work area of their contract and picks the row label
        /// function for the grid helper.
        /// </summary>
        private void FillContractRows(List<Tuple<ts_DataPersContractPerso, ts_DataBesetzungData>> activityCast)
        {
            List<IGrouping<ts_DataArbeitsbereich, Tuple<ts_DataPersContractPerso, ts_DataBesetzungData>>> contractGroups =
                activityCast.GroupBy(ac => ac.Item1.Arbeitsbereich).ToList();

            Func<Tuple<ts_DataPersContractPerso, ts_DataBesetzungData>, string> groupMessageFunc;
            // A contract that appears in more than one tuple gets the role in its label, so its
            // rows can be told apart. Example: a contract cast in two roles gives a group of two
            // under GroupBy(Item1), Count() is 2, and both rows show " / " plus the role and
            // contract message. The ChorView module always uses this form.
            if (m_configuration.Manager.Department.Gruppe.Modul == ts_Module.ChorView ||
                activityCast.GroupBy(ac => ac.Item1).Any(g => g.Count() > 1))
            {
                groupMessageFunc =
                    tuple => " / " + tuple.Item2.Rolle.AddWithSpace(ContractMessage(tuple));
            }
            else
            {
                groupMessageFunc = ContractMessage;
            }

            DepartmentGridHelper.FillGridRows(fgData, contractGroups, tuple => tuple.Item1, groupMessageFunc, false);
        }

        private static string ContractMessage(Tuple<ts_DataPersContractPerso, ts_DataBesetzungData> tuple)
        {
            // Empty when the casting entry has a ContractID, otherwise the "no contract" resource
            // text marks the row.
            return tuple.Item2.ContractID.HasValue ? string.Empty : Resources.EnsembleCastBonusPerActivityView_FillContractRows_noContract;
        }

        /// <summary>
        /// The order matters: ShowAllBonuses is read by LoadBonuses, the bonus count sizes the grid
        /// columns, and the drop-down is set last because its value change fills rows into the
        /// finished grid.
        /// </summary>
        protected override void OnViewLoaded()
        {
            base.OnViewLoaded();

            LoadSettings();
            LoadBonuses();
            LoadActivities();
            InitializeGrid();

            InitializeActivityDropDown();
        }

        private void LoadSettings()
        {
            // Falls back to a new default settings object when no user setting is stored.
            m_viewSettings = m_settingsService.GetUserSetting<EnsembleCastBonusPerActivityViewSettings>(ViewSettings,
                new EnsembleCastBonusPerActivityViewSettings(), false);
        }

        private void SaveSettings()
        {
            m_settingsService.SetUserSetting(ViewSettings, m_viewSettings);
        }

        private void LoadActivities()
        {
            // Collects the activity of every day column: day columns with null Cols and columns
            // without an activity are skipped, and the order follows DayCols.
            m_activities = m_configuration
                .Manager.DayCols
                .Where(c => c.Cols != null)
                .SelectMany(c => c.Cols)
                .Where(c => c.Activity != null)
                .Select(c => c.Activity)
                .ToList();
        }

        private void LoadBonuses()
        {
            // With ShowAllBonuses, every cached bonus whose Module is UnknownModule or whose flags
            // include the department group's module is used. Otherwise only the bonuses registered
            // with the department are used.
            if (m_viewSettings.ShowAllBonuses)
            {
                // all available bonus
                m_bonuses = ts_evt.BasicCache.GetData_C<ts_DataZulagen_C>(ts_BasicData.Zulagen).Where(b =>
                    b.Module == ts_Module.UnknownModule ||
                    b.Module.HasFlag(m_configuration.Manager.Department.Gruppe.Modul)).ToList();
            }
            else
            {
                // bonus that was registered for booking purposes for this department.
                m_bonuses = m_configuration.Manager.Department.Bonuses.Select(db => db.Zulage).ToList();
            }
        }

        private void InitializeActivityDropDown()
        {
            tscboActivities.LookUpEditControl.Properties.DataSource = m_activities;
            // Selecting the configured activity raises EditValueChanged when the value changes,
            // which fills the grid.
            tscboActivities.LookUpEditControl.EditValue = m_configuration.SelectedActivity;
        }

        private void InitializeGrid()
        {
            // Both counts go to zero first, so a rebuild after toggling ShowAllBonuses drops old
            // columns, cell values and cell UserData.
            fgData.Cols.Count = 0;
            fgData.Rows.Count = 0;

            fgData.SetJalbenoStyle();
            // Range selections are possible, which the multi-cell edit, delete and '#' fill
            // handlers rely on. Sorting is off, so rows keep the grouped order in which they were
            // written.
            fgData.SelectionMode = SelectionModeEnum.Default;
            fgData.AllowSorting = AllowSortingEnum.None;
            fgData.AllowMerging = AllowMergingEnum.Custom;

            // Example: three bonuses give four columns, with column 0 for the contract and columns
            // 1 to 3 for the bonuses.
            fgData.Cols.Count = 1 + m_bonuses.Count; // Contract + Bonus Count
            fgData.Cols.Fixed = 1; // first column is contract header

            // Only the fixed header row remains; FillGrid later resets to this single row before
            // adding data rows.
            fgData.Rows.Count = 1; // one row the header
            fgData.Rows.Fixed = 1;

            FillBonusColumns();
        }

        private void FillBonusColumns()
        {
            for (var i = 0; i < m_bonuses.Count; i++)
            {
                // Offset by one for the fixed contract column.
                var colIndex = i + 1;
                var bonus = m_bonuses[i];

                var col = fgData.Cols[colIndex];
                col.Caption = bonus.Name;
                col.DataType = typeof (Double);
                // This UserData maps a column back to its bonus when loading, editing and default
                // filling.
                col.UserData = bonus;
            }
        }

        /// <summary>
        /// Configure view, fill it with reference to the <see cref="EnsembleCastBonusPerActivityViewConfiguration"/> as <paramref name="configuration"/>.
        /// </summary>
        public void Configure(IViewConfiguration configuration)
        {
            // The property bag must hold an EnsembleCastBonusPerActivityViewConfiguration under
            // "parameter", since the next lines read from it at once.
            configuration.PropertyBag.TryGetValue("parameter", out var viewConfiguration);
            m_configuration = (EnsembleCastBonusPerActivityViewConfiguration) viewConfiguration;
            // The settings' list is used as the starting filter, and the dialog result later
            // replaces this field.
            m_workAreas = m_configuration.DispoViewSettings.WorkAreas;

            // update filter item
            tsmiWorkAreaFilter.Text = m_configuration.CastViewSettings.WorkAreaName;
        }

        private void tsbtnPreviousActivity_Click(object sender, EventArgs e)
        {
            // Moves only when an earlier item exists, so the first activity stays selected.
            var index = tscboActivities.LookUpEditControl.ItemIndex;
            if (index > 0)
            {
                tscboActivities.LookUpEditControl.ItemIndex = index - 1;
            }
        }

        private void tsbtnNextActivity_Click(object sender, EventArgs e)
        {
            var index = tscboActivities.LookUpEditControl.ItemIndex;
            // Stops at the last activity. Example: with five activities, index 4 stays 4, and
            // index -1 with nothing selected moves to 0.
            if (index < m_activities.Count - 1)
            {
                tscboActivities.LookUpEditControl.ItemIndex = index + 1;
            }
        }

        private void fgData_OwnerDrawCell(object sender, OwnerDrawCellEventArgs e)
        {
            // The normal cell content is drawn first, so the note marker lies on top of it.
            e.DrawCell(DrawCellFlags.All);

            // Header row and contract column never carry bonus records.
            if (e.Row < fgData.Rows.Fixed || e.Col < fgData.Cols.Fixed) // ignore header
            {
                return;
            }

            // Only cells holding a saved bonus record with a non-empty note get the marker.
            if (!(fgData.GetUserData(e.Row, e.Col) is ts_DataCastBonus bonus)                      // bonus exists
                || string.IsNullOrEmpty(bonus.Note))                                               // note exists
            {
                return;
            }

            // The red marker sits at the cell's top right corner.
            e.Graphics.DrawNotesSign(Brushes.Red, new Point(e.Bounds.Right - 1, e.Bounds.Top), 4,
                GridManager.Corner.TopRight);
        }

        private void fgData_MouseEnterCell(object sender, RowColEventArgs e)
        {
            // Cleared on every cell change, so the note of the previous cell does not stay visible
            // over a cell without one.
            toolTip.RemoveAll();

            if (!(fgData.GetUserData(e.Row, e.Col) is ts_DataCastBonus bonus)                      // bonus exists
                || string.IsNullOrEmpty(bonus.Note))                                               // note exists
            {
                return;
            }

            // The tooltip is attached to the whole grid and shows the note of the cell just
            // entered.
            toolTip.Active = true;
            toolTip.SetToolTip(fgData, bonus.Note);
        }

        private void fgData_MouseLeaveCell(object sender, RowColEventArgs e)
        {
            toolTip.RemoveAll();
        }

        public override bool CloseView(bool force)
        {
            // A value still open in the editor is committed, and so passes through AfterEdit and
            // is saved before the view closes.
            fgData.FinishEditing();

            return base.CloseView(force);
        }

        private void tsmiAddNote_Click(object sender, EventArgs e)
        {
            // The Tag holds the bonus record that MouseDown stored for the right-clicked cell.
            if (!(tsmiAddNote.Tag is ts_DataCastBonus bonus))
            {
                return;
            }

            var note = InputBox.ShowInputBox(string.Empty, Resources.EnsembleCastBonusPerActivityView_EnterNotePrompt,
                Resources.EnsembleCastBonusPerActivityView_AddNoteCaption, out var canceled);

            // Cancelling leaves the note unchanged and nothing is saved.
            if (canceled)
            {
                return;
            }

            // The note is saved at once, and the repaint adds the marker. An empty entered note
            // counts as no note, so no marker is drawn.
            bonus.Note = note;
            SaveBonus(bonus);

            fgData.Invalidate();
        }

        private void tsmiEditNote_Click(object sender, EventArgs e)
        {
            if (!(tsmiEditNote.Tag is ts_DataCastBonus bonus))
            {
                return;
            }

            var note = InputBox.ShowInputBox(bonus.Note, Resources.EnsembleCastBonusPerActivityView_EnterNotePrompt,
                Resources.EnsembleCastBonusPerActivityView_EditNoteCaption, out var canceled);

            if (canceled)
            {
                return;
            }

            bonus.Note = note;
            SaveBonus(bonus);

            fgData.Invalidate();
        }

        private void tsmiDeleteNote_Click(object sender, EventArgs e)
        {
            if (!(tsmiDeleteNote.Tag is ts_DataCastBonus bonus))
            {
                return;
            }

            // A null note removes the marker, and the next right-click offers Add again.
            bonus.Note = null;
            SaveBonus(bonus);

            fgData.Invalidate();
        }

        /// <summary>
        /// Returns Save's result. On an exception, it calls RejectChanges on the record, shows the
        /// error and returns false; callers change the grid and the cast list only on true.
        /// </summary>
        private bool SaveBonus(ts_DataCastBonus castBonus)
        {
            try
            {
                return castBonus.Save();
            }
            catch (Exception exception)
            {
                castBonus.RejectChanges();
                m_messageService.ShowErrorWithDetails(Resources.EnsembleCastBonusPerActivityView_SaveBonusFailed,
                    exception);

                return false;
            }
        }

        private void fgData_MouseDown(object sender, MouseEventArgs e)
        {
            // Only the right button opens the note menu.
            if (e.Button != MouseButtons.Right)
            {
                return;
            }

            // Cells without a saved bonus record get no menu, so notes can only hang on existing
            // values.
            var castBonus = fgData.GetUserData(fgData.MouseRow, fgData.MouseCol) as ts_DataCastBonus;
            if (castBonus == null)
            {
                return;
            }

            // The menu is rebuilt on each click: Add for a bonus without a note, or Edit and
            // Delete for one with a note, each tagged with the clicked record.
            cmsNotes.Items.Clear();
            if (string.IsNullOrEmpty(castBonus.Note))
            {
                cmsNotes.Items.Add(tsmiAddNote);
                tsmiAddNote.Tag = castBonus;
            }
            else
            {
                cmsNotes.Items.Add(tsmiEditNote);
                tsmiEditNote.Tag = castBonus;
                cmsNotes.Items.Add(tsmiDeleteNote);
                tsmiDeleteNote.Tag = castBonus;
            }

            cmsNotes.Show(fgData, e.Location);
        }

        private void tsmiShowAllBonuses_Click(object sender, EventArgs e)
        {
            // A pending edit is committed against the current columns before they are rebuilt.
            // CheckOnClick has already toggled Checked, so its new state is stored and then drives
            // the bonus reload, the column rebuild and the row refill.
            fgData.FinishEditing();
            m_viewSettings.ShowAllBonuses = tsmiShowAllBonuses.Checked;
            SaveSettings();

            LoadBonuses();
            InitializeGrid();
            FillGrid();
        }

        private void fgData_BeforeEdit(object sender, RowColEventArgs e)
        {
            // Fixed and frozen rows and columns are not editable.
            if (e.Col < fgData.Cols.Fixed + fgData.Cols.Frozen || e.Row < fgData.Rows.Fixed + fgData.Rows.Frozen)
            {
                e.Cancel = true;
                return;
            }

            // Non-data rows and contracts whose module group the user may not write to are
            // blocked.
            if (!(fgData.Rows[e.Row].UserData is Tuple<ts_DataPersContractPerso, ts_DataBesetzungData> tuple)
                || !HasWritePermissionForBonus(tuple.Item1.Vertrag)) // no contract within row
            {
                e.Cancel = true;
            }
        }

        private void fgData_AfterEdit(object sender, RowColEventArgs e)
        {
            var selection = fgData.Selection;
            selection.Normalize();

            // read value from edited cell
            var value = Convert.ToDouble((fgData.GetData(e.Row, e.Col)));

            // save value in selected cells
            foreach (var colIndex in Enumerable.Range(selection.c1, selection.c2 - selection.c1 + 1))
            {
                foreach (var rowIndex in Enumerable.Range(selection.r1, selection.r2 - selection.r1 + 1))
                {
                    // Rows in the selection without a writable contract are skipped, even though
                    // the editing itself was allowed on the edited row.
                    if (!(fgData.Rows[rowIndex].UserData is Tuple<ts_DataPersContractPerso, ts_DataBesetzungData> tuple) ||
                        !HasWritePermissionForBonus(tuple.Item1.Vertrag))
                    {
                        continue;
                    }

                    var activityCast = tuple.Item2;
                    var bonusColumn = (ts_DataZulagen) fgData.Cols[colIndex].UserData;
                    var cellBonus = fgData.GetUserData(rowIndex, colIndex) as ts_DataCastBonus;
                    // Four cases: no record and 0 does nothing, no record and a value creates a
                    // record, a record and 0 deletes it, and a record and a value updates it.
                    if (cellBonus == null)
                    {
                        // no value existing

                        if (value == 0)
                        {
                            continue;
                        }

                        // The new record is filled in and saved first, and it goes into the cast
                        // list and the cell only after the save succeeds.
                        cellBonus = m_lazyBonusDAL.Value.GetNew();
                        cellBonus.Bonus = bonusColumn;
                        cellBonus.Cast = activityCast;
                        cellBonus.BonusValue = value;

                        // store user data in cell
                        if (SaveBonus(cellBonus))
                        {
                            activityCast.CastBonus.Add(cellBonus);
                            fgData.SetUserData(rowIndex, colIndex, cellBonus);
                            fgData.SetData(rowIndex, colIndex, value);
                        }
                    }
                    else
                    {
                        // value existing

                        if (value == 0)
                        {
                            // The cell and the cast list are cleared only when Delete reports
                            // success, so a failed delete keeps the value visible.
                            if (cellBonus.Delete())
                            {
                                fgData.SetData(rowIndex, colIndex, null); // delete cell value
                                fgData.SetUserData(rowIndex, colIndex, null); // delete user data
                                activityCast.CastBonus.Remove(cellBonus);
                            }
                        }
                        else
                        {
                            // store changed value
                            cellBonus.BonusValue = value;
                            // The displayed value is confirmed only after a successful save.
                            if (SaveBonus(cellBonus))
                            {
                                fgData.SetData(rowIndex, colIndex, value);
                            }
                        }
                    }
                }
            }

            fgData.Invalidate(selection);
        }

        private void fgData_KeyDown(object sender, KeyEventArgs e)
        {
            // Delete removes the saved bonuses in the current selection.
            if (e.KeyCode == Keys.Delete)
            {
                DeleteSelectedBonuses();
            }
        }

        private void DeleteSelectedBonuses()
        {
            var selection = fgData.Selection;
            selection.Normalize();

            foreach (var colIndex in Enumerable.Range(selection.c1, selection.c2 - selection.c1 + 1))
            {
                foreach (var rowIndex in Enumerable.Range(selection.r1, selection.r2 - selection.r1 + 1))
                {
                    // The same row and permission filter as editing applies; cells without a saved
                    // record are skipped.
                    if (!(fgData.Rows[rowIndex].UserData is Tuple<ts_DataPersContractPerso, ts_DataBesetzungData> tuple) ||
                        !HasWritePermissionForBonus(tuple.Item1.Vertrag))
                    {
                        continue;
                    }

                    var activityCast = tuple.Item2;
                    if (!(fgData.GetUserData(rowIndex, colIndex) is ts_DataCastBonus cellBonus))
                    {
                        continue;
                    }

                    // Grid and list change only when Delete returns true.
                    if (cellBonus.Delete())
                    {
                        fgData.SetData(rowIndex, colIndex, null); // delete cell value
                        fgData.SetUserData(rowIndex, colIndex, null); // delete user data
                        activityCast.CastBonus.Remove(cellBonus);
                    }
                }
            }

            fgData.Invalidate(selection);
        }

        private void fgData_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Handled stops the '#' character from being passed on to the grid; the key fills
            // default amounts instead.
            if (e.KeyChar == '#')
            {
                e.Handled = true;
                SetDefaultValuesForSelection();
            }
        }

        /// <summary>
        /// Like AfterEdit, but each cell gets its bonus column's default amount for the selected
        /// activity rather than one shared value. A default of 0 deletes an existing record.
        /// Example: a bonus with default 0 in a selected row with a saved value removes that value.
        /// </summary>
        private void SetDefaultValuesForSelection()
        {
            // Defaults depend on the activity, so nothing happens without a selection.
            var activity = tscboActivities.LookUpEditControl.EditValue as ts_DataAuff;
            if (activity == null)
            {
                return;
            }

            var selection = fgData.Selection;
            selection.Normalize();

            // save value in selected cells
            foreach (var colIndex in Enumerable.Range(selection.c1, selection.c2 - selection.c1 + 1))
            {
                foreach (var rowIndex in Enumerable.Range(selection.r1, selection.r2 - selection.r1 + 1))
                {
                    if (!(fgData.Rows[rowIndex].UserData is Tuple<ts_DataPersContractPerso, ts_DataBesetzungData> tuple) ||
                        !HasWritePermissionForBonus(tuple.Item1.Vertrag))
                    {
                        continue;
                    }

                    var activityCast = tuple.Item2;
                    var bonusColumn = (ts_DataZulagen) fgData.Cols[colIndex].UserData;
                    // The value is read per column, because each bonus has its own default.
                    var value = bonusColumn.GetDefaultAmountForActivity(activity);
                    var cellBonus = fgData.GetUserData(rowIndex, colIndex) as ts_DataCastBonus;
                    if (cellBonus == null)
                    {
                        // no value existing

                        if (value == 0)
                        {
                            continue;
                        }

                        cellBonus = m_lazyBonusDAL.Value.GetNew();
                        cellBonus.Bonus = bonusColumn;
                        cellBonus.Cast = activityCast;
                        cellBonus.BonusValue = value;

                        // store user data in cell
                        if (SaveBonus(cellBonus))
                        {
                            activityCast.CastBonus.Add(cellBonus);
                            fgData.SetUserData(rowIndex, colIndex, cellBonus);
                            fgData.SetData(rowIndex, colIndex, value);
                        }
                    }
                    else
                    {
                        // value existing

                        if (value == 0)
                        {
                            if (cellBonus.Delete())
                            {
                                fgData.SetData(rowIndex, colIndex, null); // delete cell value
                                fgData.SetUserData(rowIndex, colIndex, null); // delete user data
                                activityCast.CastBonus.Remove(cellBonus);
                            }
                        }
                        else
                        {
                            // store changed value
                            cellBonus.BonusValue = value;
                            if (SaveBonus(cellBonus))
                            {
                                fgData.SetData(rowIndex, colIndex, value);
                            }
                        }
                    }
                }
            }

            fgData.Invalidate(selection);
        }

        private void tsmiWorkAreaFilter_Click(object sender, EventArgs e)
        {
            // Commits a pending edit before the rows are rebuilt.
            fgData.FinishEditing();

            if (m_configuration.Manager.Department == null)
            {
                return;
            }

            var result =
                SelectWorkareasDialog.ShowWorkareasDialog(m_configuration.Manager.Department, m_workAreas,
                    m_configuration.CastViewSettings);

            // A failed or cancelled dialog keeps the current work-area filter.
            if (!result.Success || result.CanceledByUser)
            {
                return;
            }

            // Only the rows are rebuilt; the bonus columns stay as they are.
            m_workAreas = result.ReturnValue;
            FillGrid();
        }

        private void tsbtnRefresh_Click(object sender, EventArgs e)
        {
            // Rebuilds the rows for the current activity and filter, keeping the columns.
            FillGrid();
        }

        private bool HasWritePermissionForBonus(ts_DataPersContract contract)
        {
            // Write access needs at least one user group that is a module-group-basis permission
            // for the contract's ModulGruppe and is flagged with Write.
            return ts_evt.Security.User.UserGroups.Any(
                ug => ug.Berechtigungsbereich == ts_DataUserGruppe.ts_Berechtigungsbereich.ModulgruppenBasis &&
                      ug.Gruppe == contract.ModulGruppe &&
                      ((ContractDataPermissions) ug.OptionsFlag).IsFlaggedWith(ContractDataPermissions.Write));
        }

        protected override void Dispose(bool disposing)
        {
            // Releases the designer components container together with the view.
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the toolbar, filter menu, note context menu and grid, and wires their event
        /// handlers. The grid uses owner drawing so that fgData_OwnerDrawCell can add the note
        /// markers, and the note menu starts with all three items until MouseDown rebuilds it.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof (EnsembleCastBonusPerActivityView));
            this.tsHeaderBar = new System.Windows.Forms.ToolStrip();
            this.tsbtnPreviousActivity = new System.Windows.Forms.ToolStripButton();
            this.tscboActivities = new Jalbeno.Framework.Forms.Controls.LookUpEditToolStripItem();
            this.tsbtnNextActivity = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbtnFilter = new System.Windows.Forms.ToolStripDropDownButton();
            this.tsmiWorkAreaFilter = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiShowAllBonuses = new System.Windows.Forms.ToolStripMenuItem();
            this.tsbtnRefresh = new System.Windows.Forms.ToolStripButton();
            this.toolTip = new System.Windows.Forms.ToolTip();
            this.cmsNotes = new System.Windows.Forms.ContextMenuStrip();
            this.tsmiAddNote = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiEditNote = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiDeleteNote = new System.Windows.Forms.ToolStripMenuItem();
            this.fgData = new EnsembleCastBonusFlexGrid();
            this.tsHeaderBar.SuspendLayout();
            this.cmsNotes.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize) (this.fgData)).BeginInit();
            this.SuspendLayout();
            // 
            // tsHeaderBar
            // 
            this.tsHeaderBar.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tsHeaderBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[]
            {
                this.tsbtnPreviousActivity,
                this.tscboActivities,
                this.tsbtnNextActivity,
                this.toolStripSeparator1,
                this.tsbtnFilter,
                this.tsbtnRefresh
            });
            resources.ApplyResources(this.tsHeaderBar, "tsHeaderBar");
            this.tsHeaderBar.Name = "tsHeaderBar";
            // 
            // tsbtnPreviousActivity
            // 
            this.tsbtnPreviousActivity.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.tsbtnPreviousActivity, "tsbtnPreviousActivity");
            this.tsbtnPreviousActivity.Name = "tsbtnPreviousActivity";
            this.tsbtnPreviousActivity.Click += new System.EventHandler(this.tsbtnPreviousActivity_Click);
            // 
            // tscboActivities
            // 
            this.tscboActivities.Name = "tscboActivities";
            resources.ApplyResources(this.tscboActivities, "tscboActivities");
            // 
            // tsbtnNextActivity
            // 
            this.tsbtnNextActivity.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.tsbtnNextActivity, "tsbtnNextActivity");
            this.tsbtnNextActivity.Name = "tsbtnNextActivity";
            this.tsbtnNextActivity.Click += new System.EventHandler(this.tsbtnNextActivity_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // tsbtnFilter
            // 
            this.tsbtnFilter.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnFilter.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[]
            {
                this.tsmiWorkAreaFilter,
                this.tsmiShowAllBonuses
            });
            resources.ApplyResources(this.tsbtnFilter, "tsbtnFilter");
            this.tsbtnFilter.Name = "tsbtnFilter";
            // 
            // tsmiWorkAreaFilter
            // 
            this.tsmiWorkAreaFilter.Name = "tsmiWorkAreaFilter";
            resources.ApplyResources(this.tsmiWorkAreaFilter, "tsmiWorkAreaFilter");
            this.tsmiWorkAreaFilter.Click += new System.EventHandler(this.tsmiWorkAreaFilter_Click);
            // 
            // tsmiShowAllBonuses
            // 
            this.tsmiShowAllBonuses.CheckOnClick = true;
            this.tsmiShowAllBonuses.Name = "tsmiShowAllBonuses";
            resources.ApplyResources(this.tsmiShowAllBonuses, "tsmiShowAllBonuses");
            this.tsmiShowAllBonuses.Click += new System.EventHandler(this.tsmiShowAllBonuses_Click);
            // 
            // tsbtnRefresh
            // 
            this.tsbtnRefresh.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.tsbtnRefresh, "tsbtnRefresh");
            this.tsbtnRefresh.Name = "tsbtnRefresh";
            this.tsbtnRefresh.Click += new System.EventHandler(this.tsbtnRefresh_Click);
            // 
            // cmsNotes
            // 
            this.cmsNotes.Items.AddRange(new System.Windows.Forms.ToolStripItem[]
            {
                this.tsmiAddNote,
                this.tsmiEditNote,
                this.tsmiDeleteNote
            });
            this.cmsNotes.Name = "cmsNotes";
            resources.ApplyResources(this.cmsNotes, "cmsNotes");
            // 
            // tsmiAddNote
            // 
            this.tsmiAddNote.Name = "tsmiAddNote";
            resources.ApplyResources(this.tsmiAddNote, "tsmiAddNote");
            this.tsmiAddNote.Click += new System.EventHandler(this.tsmiAddNote_Click);
            // 
            // tsmiEditNote
            // 
            this.tsmiEditNote.Name = "tsmiEditNote";
            resources.ApplyResources(this.tsmiEditNote, "tsmiEditNote");
            this.tsmiEditNote.Click += new System.EventHandler(this.tsmiEditNote_Click);
            // 
            // tsmiDeleteNote
            // 
            this.tsmiDeleteNote.Name = "tsmiDeleteNote";
            resources.ApplyResources(this.tsmiDeleteNote, "tsmiDeleteNote");
            this.tsmiDeleteNote.Click += new System.EventHandler(this.tsmiDeleteNote_Click);
            // 
            // fgData
            // 
            this.fgData.AllowMerging = C1.Win.C1FlexGrid.AllowMergingEnum.Custom;
            resources.ApplyResources(this.fgData, "fgData");
            this.fgData.DrawMode = C1.Win.C1FlexGrid.DrawModeEnum.OwnerDraw;
            this.fgData.Name = "fgData";
            this.fgData.Rows.Count = 0;
            this.fgData.Rows.DefaultSize = 19;
            this.fgData.Rows.Fixed = 0;
            this.fgData.MouseEnterCell += new C1.Win.C1FlexGrid.RowColEventHandler(this.fgData_MouseEnterCell);
            this.fgData.MouseLeaveCell += new C1.Win.C1FlexGrid.RowColEventHandler(this.fgData_MouseLeaveCell);
            this.fgData.BeforeEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.fgData_BeforeEdit);
            this.fgData.AfterEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.fgData_AfterEdit);
            this.fgData.OwnerDrawCell += new C1.Win.C1FlexGrid.OwnerDrawCellEventHandler(this.fgData_OwnerDrawCell);
            this.fgData.KeyDown += new System.Windows.Forms.KeyEventHandler(this.fgData_KeyDown);
            this.fgData.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.fgData_KeyPress);
            this.fgData.MouseDown += new System.Windows.Forms.MouseEventHandler(this.fgData_MouseDown);
            // 
            // EnsembleCastBonusPerActivityView
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.fgData);
            this.Controls.Add(this.tsHeaderBar);
            this.Name = "EnsembleCastBonusPerActivityView";
            this.ViewName = "";
            this.tsHeaderBar.ResumeLayout(false);
            this.tsHeaderBar.PerformLayout();
            this.cmsNotes.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize) (this.fgData)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
