/*
 * Builds the department-specific activity context menu and copies cast entries between cells
 * through the clipboard. Setting Department resets cached state, reloads settings and formulas,
 * and fills the context menu with open-cast, bonus, hidden-activity, first/second cast, copy and
 * paste items before refreshing. Copy stores the cast entries under the selection of fg in the
 * clipboard. Paste turns each clipboard item back into an activity, a person and their current
 * cast, then writes it into the target cells in either single-cell or multi-cell mode and
 * recalculates sums. RefreshData refills while keeping scroll position and selection, and
 * DienstplanManager is created lazily and reloaded when the period changes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;
using C1.Win.C1FlexGrid;
using Jalbeno.Chor.Properties;
using Jalbeno.Core;
using Jalbeno.Core.Forms;
using Jalbeno.Core.Forms.Regions;
using Jalbeno.Core.Commands;
using Jalbeno.Core.Interfaces;
using Jalbeno.Core.Regions;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.DataClasses.Formulas;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Personal;
using Jalbeno.DataClasses.Perso;
using Jalbeno.DataClasses.Security;
using Jalbeno.Framework;
using Jalbeno.Framework.Annotations;
using Jalbeno.Framework.Forms;
using Jalbeno.Framework.Forms.Controls;
using Jalbeno.Framework.Tools;
using Jalbeno.Perso.EinsatzPlan;
using Jalbeno.Perso.Einsatzplan;
using Jalbeno.Perso.Forms.EinsatzPlan;
using Application = System.Windows.Forms.Application;

namespace Jalbeno.Chor.Forms
{
    public partial class frmMABesetzung : ViewBase, IConfigurable<IViewConfiguration>
    {
        /// <summary>
        /// The current department lives only in tsActionsDivision.Tag, so the getter returns null
        /// whenever the Tag holds nothing or another type. The setter rebuilds all
        /// department-dependent state.
        /// </summary>
        [CanBeNull]
        private ts_DataDienstplanArten Department
        {
            get
            {
                return tsActionsDivision.Tag as ts_DataDienstplanArten;
            }
            set
            {
                // The Tag is stored before the null check, so assigning null clears the department
                // but leaves the caption, tooltip, formulas and context menu from the previous
                // department in place.
                tsActionsDivision.Tag = value;
                if (value == null)
                {
                    return;
                }

                // Read once here so the first-cast, second-cast, copy and paste items all get the
                // same enabled state.
                bool isCastReadonly = IsCastReadonly;

                tsActionsDivision.ToolTipText = value.Name;
                tsActionsDivision.Text = value.ShortName;
                // Clearing the cached manager makes the DienstplanManager getter build a new one
                // for the new department on its next access.
                m_dienstplanManager = null;
                // These two calls run before any m_viewSetting flag is read below, and those flags
                // decide which cast items are added.
                LoadSettings();
                RefreshViewsettings();

                m_formulas = new ts_DataFormulaConfiguration_C(ts_evt.aktConnection, value);

                // The current activity and the department are passed as delegates, so the menu
                // reads them each time it is used rather than once at construction.
                m_activityContextMenu =
                    new ActivityContextMenu(() => CurrentActivity, () => Department,
                        GetNewActivityInformation, m_activityService, m_activityViewService, value.Gruppe.Modul);
                m_activityContextMenu.ActivityChanged += (sender, args) => RefreshData();
                // Added activities go to m_activityContextMenu_ActivityChanged, which checks for
                // department collectives, while changed and deleted activities only trigger a
                // refresh.
                m_activityContextMenu.ActivityAdded += m_activityContextMenu_ActivityChanged;
                m_activityContextMenu.ActivityDeleted += (sender, args) => RefreshData();
                if (m_viewSetting.ShowOpenCast)
                {
                    // Inside GroupId 100 the items get SortId 0 (open cast), 5 (daily bonus), 10
                    // (activity bonus) and 15 (hidden activities). Copy and paste use GroupId 110.
                    m_tsmiDetails = new ToolStripMenuItemEx(@"#OPEN CAST#")
                        {
                            GroupId = 100,
                            SortId = 0,
                            ShowOnlyWithActivity = true
                        };
                    m_tsmiDetails.Click += tsmiDetails_Click;
                    m_activityContextMenu.AddNewItem(m_tsmiDetails);
                }

                // Bonuses are enabled only if at least one of the user's groups is for this
                // department's Gruppe, has the read/write permission area, and has
                // ProductionBonusEntry set in OptionsFlag. A read-only group for the same Gruppe
                // does not count.
                tsmiDisplayBonuses.Enabled =
                    ts_evt.Security.User.UserGroups.Any(
                        n =>
                        n.Gruppe == value.Gruppe &&
                        n.Berechtigungsbereich == ts_DataUserGruppe.ts_Berechtigungsbereich.BereichLesenSchreiben &&
                        ((ContractDataPermissions)n.OptionsFlag).IsFlaggedWith(ContractDataPermissions.ProductionBonusEntry));

                // Unchecking stops a checked state left over from a previous department with bonus
                // rights from staying active while the item is disabled.
                if (!tsmiDisplayBonuses.Enabled)
                {
                    tsmiDisplayBonuses.Checked = false;
                }

                m_openBonus = new ToolStripMenuItemEx(@"#OPEN Daily BONUS#")
                {
                    GroupId = 100,
                    SortId = 5,
                };
                m_openBonus.Click += OpenBonus_Click;
                m_activityContextMenu.AddNewItem(m_openBonus);

                m_tsmiOpenActivityBonus = new ToolStripMenuItemEx(@"#OPEN Activity BONUS#")
                {
                    GroupId = 100,
                    SortId = 10,
                    ShowOnlyWithActivity = true
                };
                m_tsmiOpenActivityBonus.Click += OpenActivityBonusOnClick;
                m_activityContextMenu.AddNewItem(m_tsmiOpenActivityBonus);

                m_notShownActivitiesItem = new ToolStripMenuItemEx(Resources.frmMABesetzung_HiddenActivitiesContexMenuCaption)
                {
                    GroupId = 100,
                    SortId = 15
                };
                // This item reacts to MouseEnter instead of Click.
                m_notShownActivitiesItem.MouseEnter += m_notShownActivitiesItem_MouseEnter;
                m_activityContextMenu.AddNewItem(m_notShownActivitiesItem);

                // The first and second cast items are added only when their view flags are set,
                // and both are disabled when the cast is read-only.
                if (m_viewSetting.ShowFirstCast || m_viewSetting.ShowSecondCast)
                {
                    if (m_viewSetting.ShowFirstCast)
                    {
                        ToolStripMenuItemEx firstMenuItem = CreateFirstMenuItem();
                        firstMenuItem.Enabled = !isCastReadonly;
                        m_activityContextMenu.AddNewItem(firstMenuItem);

                    }

                    if (m_viewSetting.ShowSecondCast)
                    {
                        ToolStripMenuItemEx secondMenuItem = CreateSecondMenuItem();
                        secondMenuItem.Enabled = !isCastReadonly;
                        m_activityContextMenu.AddNewItem(secondMenuItem);

                    }
                }

                ToolStripMenuItemEx copyCastMenuItem = new ToolStripMenuItemEx(Resources.frmMABesetzung_CopyCastMenuItemCaption)
                {
                    GroupId = 110,
                    SortId = 0,
                    Enabled = !isCastReadonly
                };
                copyCastMenuItem.Click += CopyCastMenuItemOnClick;
                m_activityContextMenu.AddNewItem(copyCastMenuItem);

                
                
                ToolStripMenuItemEx pasteCastMenuItem = new ToolStripMenuItemEx(Resources.frmMABesetzungPasteCastMenuItemCaption)
                {
                    GroupId = 110,
                    SortId = 5,
                    Enabled = !isCastReadonly
                };
                pasteCastMenuItem.Click += PasteCastMenuItemOnClick;
                m_activityContextMenu.AddNewItem(pasteCastMenuItem);

                // Called only after every AddNewItem, so all items added above are in place when
                // the menu is created.
                m_activityContextMenu.CreateContextMenu();
                // RefreshData returns at once while m_loaded is false, so a department set during
                // loading does not fill anything yet.
                RefreshData();
            }
        }

        private void PasteCastMenuItemOnClick(object sender, EventArgs eventArgs)
        {
            // The current selection of fg is the paste target.
            PasteCastFromClipboard(fg.Selection);
            
        }

        /// <summary>
        /// Does nothing when the target range is invalid or when the clipboard holds no
        /// CopyCastClipboardData.
        /// </summary>
        private void PasteCastFromClipboard(CellRange targetCellRange)
        {
            if (!targetCellRange.IsValid)
            {
                return;
            }

            CopyCastClipboardData clipboardData = ClipboardHelper.GetData<CopyCastClipboardData>();
            if (clipboardData == null)
            {
                return;
            }

            CopyCast(clipboardData, targetCellRange);
            
        }

        /// <summary>
        /// IsSingleCell records the shape of the copied selection, not of the target, and it
        /// chooses how the entries are spread over the target.
        /// </summary>
        private void CopyCast(CopyCastClipboardData clipboardData, CellRange targetCellRange)
        {
            List<CopyCastData> copyCastData = GetCopyCastData(clipboardData);
            if (clipboardData.IsSingleCell)
            {
                CopySingleCellCast(copyCastData, targetCellRange);
            }
            else
            {
                CopyMultiCellCast(copyCastData, targetCellRange);
            }

              
        }

        /// <summary>
        /// Multi-cell paste keeps each copied entry with its own person. For each activity column
        /// in the target it scans every row below the fixed and frozen rows, not only the selected
        /// rows, and writes only where the row's contract belongs to data.Person. For example,
        /// cells copied from persons A and B and pasted over columns 5 to 7 land in A's and B's
        /// rows in those columns.
        /// </summary>
        private void CopyMultiCellCast(List<CopyCastData> copyCastData, CellRange targetCellRange)
        {
            foreach (CopyCastData data in copyCastData)
            {
                for (int c = targetCellRange.LeftCol; c <= targetCellRange.RightCol; c++)
                {
                    ActivityOrPeriodCol col = fg.Cols[c].UserData as ActivityOrPeriodCol;
                    if (col == null || col.Activity == null)
                    {
                        continue;
                    }

                    // The row loop starts after the fixed and frozen rows, which carry no
                    // contracts to paste into.
                    for (int r = fg.Rows.Fixed + fg.Rows.Frozen; r < fg.Rows.Count; r++)
                    {
                        ts_DataPersContractPerso contract = fg.Rows[r].UserData as ts_DataPersContractPerso;

                        if (contract == null || contract.Vertrag.Person != data.Person)
                        {
                            continue;

                        }

                        // AddCast and m_viewSetting.Cast work on one cell, so a range covering
                        // just cell (r, c) is built.
                        CellRange cr = new CellRange { c1 = c, c2 = c, r1 = r, r2 = r };
                        // A null result means this person has no cast on this activity yet, and
                        // AddCast takes its creating branch.
                        IList<ts_DataBesetzungData> existingCast = m_manager.CastPerAuffManager.GetCast(col.Activity, contract.Vertrag.Person);

                        AddCast(cr, col.Activity, contract, data, existingCast);

                        // The row sums are updated before SetCell redraws the cell, so the redrawn
                        // cell matches the new totals.
                        UpdateSums(contract);
                        SetCell(r, c, col, contract);
                    }
                }
                // Totals and the work-area sum are recalculated after every copied entry, not once
                // after the whole paste.
                SetSumInGrid(targetCellRange.TopRow, targetCellRange.BottomRow);
                RefreshWorkAreaSum(fg.Selection);
            }
        }

        /// <summary>
        /// Single-cell paste fills each contract row inside the target rectangle whatever its
        /// person. For example, one copied cell pasted over rows 10 to 12 of an activity column is
        /// applied to all three contracts. Columns without an activity are skipped.
        /// </summary>
        private void CopySingleCellCast(List<CopyCastData> copyCastData, CellRange targetCellRange)
        {
            foreach (CopyCastData data in copyCastData)
            {
                for (int c = targetCellRange.LeftCol; c <= targetCellRange.RightCol; c++)
                {
                    ActivityOrPeriodCol col = fg.Cols[c].UserData as ActivityOrPeriodCol;
                    if (col == null || col.Activity == null)
                    {
                        continue;
                    }

                    for (int r = targetCellRange.TopRow; r <= targetCellRange.BottomRow; r++)
                    {
                        ts_DataPersContractPerso contract = fg.Rows[r].UserData as ts_DataPersContractPerso;

                        if (contract == null)
                        {
                            continue;

                        }

                        CellRange cr = new CellRange { c1 = c, c2 = c, r1 = r, r2 = r };
                        IList<ts_DataBesetzungData> existingCast = m_manager.CastPerAuffManager.GetCast(col.Activity, contract.Vertrag.Person);

                        AddCast(cr, col.Activity, contract, data, existingCast);

                        UpdateSums(contract);
                        SetCell(r, c, col, contract);
                    }
                }
                SetSumInGrid(targetCellRange.TopRow, targetCellRange.BottomRow);
                RefreshWorkAreaSum(fg.Selection);
            }
        }

        /// <summary>
        /// Creates one new entry per source record with the same BesetzungStd for the target
        /// contract. It copies flags, offsets, status, lock, note, colour and creditable value,
        /// saves it, and then registers it in CastPerAuffManager.
        /// </summary>
        private void AddCastCopy(ts_DataAuff activity, ts_DataPersContractPerso contract, CopyCastData data)
        {
            foreach (ts_DataBesetzungData cast in data.Cast)
            {
                ts_DataBesetzungData copy = m_manager.CastPerAuffManager.GetNew(activity, cast.BesetzungStd, contract, null);

                copy.IsCanceled = cast.IsCanceled;
                copy.IsCover = cast.IsCover;
                copy.IsReplacement = cast.IsReplacement;
                copy.EndOffsetMinutes = cast.EndOffsetMinutes;
                copy.StartOffsetMinutes = cast.StartOffsetMinutes;
                copy.CastStatus = cast.CastStatus;
                copy.Gesperrt = cast.Gesperrt;
                copy.Note = cast.Note;
                copy.CastBackColor = cast.CastBackColor;
                copy.CreditableValue = cast.CreditableValue;
                copy.Save();

                m_manager.CastPerAuffManager.AddCast(activity, contract.Vertrag.Person, copy);
            }
        }

        /// <summary>
        /// There are four cases. With no existing cast, the same Stueck and the same person, an
        /// exact copy is made. With no existing cast otherwise, a default cast is created and then
        /// styled. With existing cast, the same Stueck and the same person, entries are matched by
        /// BesetzungStd. With existing cast and the same person, the cast is re-created and
        /// overwritten. In every other case only note and colour change.
        /// </summary>
        private void AddCast(CellRange cr, ts_DataAuff activity, ts_DataPersContractPerso contract, CopyCastData data, IList<ts_DataBesetzungData> existingCast)
        {
            if (existingCast == null)
            {
                // Same Stueck and same person means an exact duplicate is possible, including
                // start and end offsets.
                if (data.Activity.Stueck == activity.Stueck && data.Person == contract.Vertrag.Person)
                {
                    AddCastCopy(activity, contract, data);
                    return;
                }

                // For a different production or person, m_viewSetting.Cast fills the cell first,
                // and the entries it leaves are then adjusted from the first source record.
                m_viewSetting.Cast(cr, fg, m_manager, 0, null, false);
                // FirstOrDefault gives null when the copied cell had no cast entries, and the loop
                // below is then skipped.
                ts_DataBesetzungData sourceCast = data.Cast == null ? null : data.Cast.FirstOrDefault();
                IList<ts_DataBesetzungData> newCast = m_manager.CastPerAuffManager.GetCast(activity, contract.Vertrag.Person);
                if (newCast != null && sourceCast != null)
                {
                    foreach (ts_DataBesetzungData c in newCast)
                    {
                        c.Note = sourceCast.Note;
                        c.CastBackColor = sourceCast.CastBackColor;

                        // Status, cover, replacement, cancel, lock and creditable value carry over
                        // only when the person matches. Offsets are never copied in this branch.
                        if (data.Person == contract.Vertrag.Person)
                        {
                            c.IsCanceled = sourceCast.IsCanceled;
                            c.IsCover = sourceCast.IsCover;
                            c.IsReplacement = sourceCast.IsReplacement;
                            c.CastStatus = sourceCast.CastStatus;
                            c.Gesperrt = sourceCast.Gesperrt;
                            c.CreditableValue = sourceCast.CreditableValue;
                        }
                        c.Save();
                    }
                }
                
                return;
            }

            // Existing entries with the same BesetzungStd as a source record are overwritten in
            // place. For example, source records at 2 and 3 hours against an existing entry at 3
            // hours update only the 3-hour entry and add nothing.
            if (data.Activity.Stueck == activity.Stueck && data.Person == contract.Vertrag.Person)
            {
                bool copied = false;
                foreach (ts_DataBesetzungData sourceCast in data.Cast)
                {
                    ts_DataBesetzungData c = existingCast.FirstOrDefault(n => n.BesetzungStd == sourceCast.BesetzungStd);
                    if (c != null)
                    {
                        copied = true;
                        c.Note = sourceCast.Note;
                        c.CastBackColor = sourceCast.CastBackColor;
                        c.IsCanceled = sourceCast.IsCanceled;
                        c.IsCover = sourceCast.IsCover;
                        c.IsReplacement = sourceCast.IsReplacement;
                        c.EndOffsetMinutes = sourceCast.EndOffsetMinutes;
                        c.StartOffsetMinutes = sourceCast.StartOffsetMinutes;
                        c.CastStatus = sourceCast.CastStatus;
                        c.Gesperrt = sourceCast.Gesperrt;
                        c.CreditableValue = sourceCast.CreditableValue;
                        c.Save();
                    }
                }

                // New copies are appended only when no existing entry matched any source
                // BesetzungStd, so existing cast is not duplicated.
                if (copied)
                {
                    return;
                }

                AddCastCopy(activity, contract, data);
                return;
            }

            // Same person but a different Stueck: the cell is cast again through
            // m_viewSetting.Cast, and all resulting entries take the first source record's values
            // except its offsets.
            if (data.Person == contract.Vertrag.Person)
            {
                m_viewSetting.Cast(cr, fg, m_manager, 0, null, false);
                ts_DataBesetzungData sourceCast = data.Cast.FirstOrDefault();
                IList<ts_DataBesetzungData> newCast = m_manager.CastPerAuffManager.GetCast(activity, contract.Vertrag.Person);
                if (newCast != null)
                {
                    foreach (ts_DataBesetzungData c in newCast)
                    {
                        c.Note = sourceCast.Note;
                        c.CastBackColor = sourceCast.CastBackColor;
                        c.IsCanceled = sourceCast.IsCanceled;
                        c.IsCover = sourceCast.IsCover;
                        c.IsReplacement = sourceCast.IsReplacement;

                        c.CastStatus = sourceCast.CastStatus;
                        c.Gesperrt = sourceCast.Gesperrt;
                        c.CreditableValue = sourceCast.CreditableValue;
                        c.Save();
                    }

                }
                
                return;
            }

            // A different person with existing cast keeps their entries and flags, and only note
            // and colour are taken from the first copied record.
            ts_DataBesetzungData first = data.Cast.FirstOrDefault();
            foreach (ts_DataBesetzungData c in existingCast)
            {
                c.Note = first.Note;
                c.CastBackColor = first.CastBackColor;
                c.Save();
            }


        }

        /// <summary>
        /// Only ActivityId and PersonId from each clipboard item are used here. The cast values are
        /// read from CastPerAuffManager at paste time, so edits made between copy and paste are
        /// carried along. Items whose activity or person can no longer be found are dropped.
        /// </summary>
        private List<CopyCastData> GetCopyCastData(CopyCastClipboardData clipboardData)
        {
            List<CopyCastData> result = new List<CopyCastData>();
            foreach (CopyCastClipboardData.CastData castData in clipboardData.Data)
            {
                ts_DataAuff activity = m_manager.CastPerAuffManager.GetActivity(castData.ActivityId);
                ts_DataPersonal person = m_manager.CastPerAuffManager.GetPerson(castData.PersonId);
                if (activity == null || person == null)
                {
                    continue;
                }

                IList<ts_DataBesetzungData> cast = m_manager.CastPerAuffManager.GetCast(activity, person);
                // Cast holds all entries of this person on this activity. A copied cell with two
                // entries therefore yields two items, each holding both entries.
                result.Add(new CopyCastData { Person = person, Activity = activity, Cast = cast });
            }
            return result;
        }

        /// <summary>
        /// Yields lazily, column by column and then row by row, every cast entry in the range. Rows
        /// without a contract, columns without an activity and cells without cast contribute
        /// nothing.
        /// </summary>
        private IEnumerable<ts_DataBesetzungData> GetCastInCellRange(CellRange cr)
        {
            for (int c = cr.c1; c <= cr.c2; c++)
            {
                for (int r = cr.r1; r <= cr.r2; r++)
                {
                    ts_DataPersContractPerso contract = fg.Rows[r].UserData as ts_DataPersContractPerso;
                    if (contract == null)
                    {
                        continue;
                    }

                    ActivityOrPeriodCol col = fg.Cols[c].UserData as ActivityOrPeriodCol;
                    if (col == null || col.Activity == null)
                    {
                        continue;
                    }

                    IList<ts_DataBesetzungData> cast = m_manager.CastPerAuffManager.GetCast(col.Activity, contract.Vertrag.Person);
                    if (cast == null)
                    {
                        continue;
                    }

                    foreach (ts_DataBesetzungData data in cast)
                    {
                        yield return data;
                    }
                }
            }
        }

        
        private void CopyCastMenuItemOnClick(object sender, EventArgs eventArgs)
        {
            CopyCastToClipboard(fg.Selection);
            
        }

        /// <summary>
        /// An invalid selection leaves the clipboard unchanged. A valid selection without any cast
        /// still replaces the clipboard, with an empty item list.
        /// </summary>
        private void CopyCastToClipboard(CellRange sourceCellRange)
        {
            if (!sourceCellRange.IsValid)
            {
                return;
            }

            // Each cast entry in the range becomes one clipboard item, so a cell with several
            // entries adds several items.
            CopyCastClipboardData.CastData[] data = GetCastInCellRange(sourceCellRange).Select(c => new CopyCastClipboardData.CastData(c)).ToArray();

            CopyCastClipboardData clipboardData = new CopyCastClipboardData
                                                  {
                                                        IsSingleCell = sourceCellRange.IsSingleCell,
                                                        Data = data
                                                  };

            ClipboardHelper.SetData(clipboardData);
        }

        /// <summary>
        /// SelectedActivity is the ts_DataAuff in the menu item's Tag, or null if the Tag holds
        /// anything else. The view is opened by its type name through m_viewService.
        /// </summary>
        private void OpenActivityBonusOnClick(object sender, EventArgs eventArgs)
        {
            EnsembleCastBonusPerActivityViewConfiguration configuration = new EnsembleCastBonusPerActivityViewConfiguration
                                                                              {
                                                                                  CastViewSettings = m_viewSetting,
                                                                                  DispoViewSettings = m_settings,
                                                                                  Manager = m_manager,
                                                                                  SelectedActivity = m_tsmiOpenActivityBonus.Tag as ts_DataAuff
                                                                              };
            m_viewService.ShowView("Jalbeno.Artistic.EnsembleCastBonusPerActivityView", configuration, false);
        }

        /// <summary>
        /// No prompt is shown when any PersNr in the activity's cast matches a PersonId of the
        /// department's collectives. Otherwise the user is asked, and Yes opens the activity
        /// details for this department.
        /// </summary>
        private void m_activityContextMenu_ActivityChanged(object sender, ActivityEventHandlerArgs args)
        {
            if (args.Activity == null)
            {
                return;
            }

            if (
                args.Activity.Cast.Select(n => n.PersNr).Intersect(
                    Department.DepartmentCollectives.Select(n => n.PersonId)).Any())
            {
                return;
            }

            MessageServiceResult result = m_messageService.AskYesNoQuestion(string.Format(Resources.frmMABesetzung_ActivityNotCastedWithCollectiveText, args.Activity.AuffTyp.Name, Department), Resources.frmMABesetzung_ActivityNotCastedWithCollectiveDialogTitle);
            if (result == MessageServiceResult.Yes)
            {
                m_activityViewService.ShowActivityDetails(args.Activity, Department, false, null);
            }
        }

        /// <summary>
        /// Keeps the top row, left column and selection across a refill. Nothing happens until the
        /// form is loaded.
        /// </summary>
        private void RefreshData()
        {
            if (!m_loaded)
            {
                return;
            }
            ts_DataDienstplanArten tmpDepartment = Department;


            int topRow = fg.TopRow;

            int leftCol = fg.LeftCol;
            CellRange sel = fg.Selection;

            // The grid is refilled only when a department is set and Period differs from
            // ts_DateTime.BaseDatePeriod. UpdateProductionNoteCell runs in any case.
            if (Department != null &&
                Period != ts_DateTime.BaseDatePeriod)
            {
                FillGrid(tmpDepartment, Period, (tscboSeasons.LookUpEditControl.EditValue as ts_DataSpielzeit));
            }

            UpdateProductionNoteCell();

            // Any exception while restoring the selection or scroll position is swallowed, so the
            // refresh itself still finishes.
            try
            {
                fg.Select(sel);
                fg.TopRow = topRow;
                fg.LeftCol = leftCol;
            }
            catch
            {
            }
        }

        private void kwMonthPicker1_ValueChanged(object sender, EventArgs e)
        {
            RefreshData();
        }

        /// <summary>
        /// Loads productions only once a season is chosen, using the season's own period. With a
        /// department set, the list is narrowed to productions cast with persons of its
        /// collectives.
        /// </summary>
        private void LoadProductions()
        {
            ts_DataSpielzeit selectedSeason = (tscboSeasons.LookUpEditControl.EditValue as ts_DataSpielzeit);
            if (selectedSeason != null)
            {
                var filter = new ProductionFilter
                    {
                        Season = selectedSeason,
                        Period = selectedSeason.Period
                    };

                if (Department != null)
                {
                    filter.CastedPersons = Department.DepartmentCollectives.Select(n => n.Person);
                }
                ts_DataStueck_C productions = new ts_DataStueck_C(ts_evt.aktConnection,
                                                                  filter);
                tscboProductions.LookUpEditControl.Properties.DataSource = productions;
            }
        }

        /// <summary>
        /// Created on first use for the current Department, and reloaded whenever its Period
        /// differs from m_manager.Period. The Department setter sets the field to null, so the next
        /// access starts over.
        /// </summary>
        private DienstplanManager DienstplanManager
        {
            get
            {
                if (m_dienstplanManager == null)
                {
                    m_dienstplanManager = new DienstplanManager(Department);
                }

                if (m_dienstplanManager.Period != m_manager.Period)
                {
                    m_dienstplanManager.LoadData(m_manager.Period, ts_DataDienstplanEintragArt_C.GetArbeitsplan(),
                                                 m_manager.Period.Start,
                                                 eSum.Both, null);
                }
                return m_dienstplanManager;
            }
        }

        /// <summary>
        /// Opens the daily department data dialog modally for the given day, using the shared
        /// DienstplanManager with no per-shift cells and the DailyBonusView type name.
        /// </summary>
        private void OpenBonusDialog(DateTime day)
        {
            frmDailyDepartmentDataView frm = new frmDailyDepartmentDataView(DienstplanManager, day,
                                                                            ts_DataDienstplanArten.ts_CellPerShift.None,
                                                                            GetProductions, typeof (DailyBonusView).FullName);
            frm.ShowDialog();

        }
       

    }
}
