/*
 * Builds and fills the C1FlexGrid that shows, for each contract row, the cast entries per activity
 * or period column, along with per-contract formula totals and per-work-area counts. FillGrid
 * copies the menu toggles into the shared display settings and creates a
 * DepartmentTimePlanManager, either for the production's season period or for a chosen period. It
 * then runs InitCalculatedColumns, InitGrid, InitColumns, InitRows and FillGridData in that order,
 * and the later steps read the row and column UserData that the earlier steps attach. Cell styles
 * derived from a font and color pair are cached in m_cachedStyles, keyed by both inputs.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using Infralution.Localization;
using Jalbeno.Chor.Properties;
using Jalbeno.Core;
using Jalbeno.Core.InversionOfControl;
using Jalbeno.Core.Interfaces;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.DataClasses.Formulas;
using Jalbeno.DataClasses.Perso;
using Jalbeno.DataClasses.Personal;
using Jalbeno.Framework;
using Jalbeno.Framework.Annotations;
using Jalbeno.Framework.Forms;
using Jalbeno.Framework.Tools;
using Jalbeno.Perso;

namespace Jalbeno.Chor.Forms {

    public partial class frmMABesetzung : Jalbeno.Core.Forms.Regions.ViewBase, Jalbeno.Core.Commands.IConfigurable<Jalbeno.Core.Commands.IViewConfiguration>
    {
        /// <summary>
        /// Registers the named styles used later and shrinks the grid to one fixed header row, one
        /// frozen row and one fixed name column. InitColumns and InitRows rely on these Fixed and
        /// Frozen counts, so this must run before them.
        /// </summary>
        private void InitGrid()
        {
            // The focused cell gets the selection colors, and alternate rows get the normal
            // background, so rows are not striped.
            this.fg.Styles.Focus.BackColor = fg.Styles.Highlight.BackColor;
            this.fg.Styles.Focus.ForeColor = fg.Styles.Highlight.ForeColor;
            this.fg.Styles.Alternate.BackColor = fg.Styles.Normal.BackColor;
            this.fg.Styles.Frozen.BackColor = Color.AliceBlue;

            // Sum styles derive from Frozen, so they share the frozen background, and they stack
            // their content without horizontal borders.
            CellStyle styleSum = this.fg.Styles.Add(StyleSum, this.fg.Styles.Frozen);
            styleSum.Display = DisplayEnum.Stack;
            styleSum.Border.Direction = BorderDirEnum.Horizontal;
            styleSum.Border.Style = BorderStyleEnum.None;

            // The over and under variants use the same red tone, so only the matching state
            // (green) stands out.
            CellStyle styleSumOver = this.fg.Styles.Add(StyleSumOver, StyleSum);
            styleSumOver.ForeColor = Color.Tomato;

            CellStyle styleSumOK = this.fg.Styles.Add(StyleSumOK, StyleSum);
            styleSumOK.ForeColor = Color.Green;

            CellStyle styleSumUnder = this.fg.Styles.Add(StyleSumUnder, StyleSum);
            styleSumUnder.ForeColor = Color.Tomato;

            var dateStyle = this.fg.Styles.Add(StyleDate, this.fg.Styles.Fixed);
            dateStyle.TextAlign = TextAlignEnum.CenterCenter;
            dateStyle.Font = new Font(this.fg.Font, FontStyle.Bold);

            CellStyle holidayStyle = this.fg.Styles.Add(StyleHoliday, dateStyle);
            holidayStyle.BackColor = m_colorService.GetSystemColor(Jalbeno.Core.SystemColorType.Holiday);
            holidayStyle.Font = new Font(this.fg.Font, FontStyle.Bold);

            CellStyle sundayStyle = this.fg.Styles.Add(StyleSunday, dateStyle);
            sundayStyle.BackColor = m_colorService.GetSystemColor(Jalbeno.Core.SystemColorType.Sunday);
            sundayStyle.Font = new Font(this.fg.Font, FontStyle.Bold);

            this.fg.Styles.Normal.TextAlign = TextAlignEnum.CenterCenter;

            CellStyle workGroupStyle = this.fg.Styles.Add(StyleNoContract, this.fg.Styles.Normal);
            workGroupStyle.BackColor = this.fg.Styles.Fixed.BackColor;
            // Fixed is left-aligned only after dateStyle was derived with explicit centering, so
            // date headers stay centered.
            this.fg.Styles.Fixed.TextAlign = TextAlignEnum.LeftCenter;

            fg.AllowMerging = AllowMergingEnum.Custom;
            fg.AllowEditing = false;
            fg.MergedRanges.Clear();
            // Row 0 is the header and frozen row 1 holds the sum caption, so data rows start at
            // index Fixed + Frozen = 2.
            fg.Rows.Count = 2;
            fg.Rows.Fixed = 1;
            fg.Rows.Frozen = 1;
            fg.Cols.Count = 1;
            fg.Cols.Fixed = 1;
        }

        /// <summary>
        /// Returns one style per base style and font/color pair. The key joins both hash codes; for
        /// example, hashes 123 and 456 give "123_456". A repeated pair reuses the style already
        /// registered in the grid instead of adding a new one for each cell.
        /// </summary>
        private CellStyle GetCachedStyle(C1FlexGrid grid, CellStyle originalStyle, Jalbeno.DataClasses.Perso.FontStyleAndColor fontStyleAndColor)
        {
            var styleID = originalStyle.GetHashCode() + "_" + fontStyleAndColor.GetHashCode();

            CellStyle cachedStyle;
            if (m_cachedStyles.TryGetValue(styleID, out cachedStyle))
            {
                return cachedStyle;
            }

            cachedStyle = grid.Styles.Add(styleID, originalStyle);

            // Keeps the base font's family and size and applies only the requested FontStyle.
            cachedStyle.Font = new Font(cachedStyle.Font, fontStyleAndColor.FontStyle);

            // When the base is the Highlight style, colors are left alone so selected cells keep
            // their selection colors; only the font style changes.
            if (originalStyle.Name != grid.Styles.Highlight.Name)
            {
                if (!fontStyleAndColor.Colors.IsForeColorEmpty)
                {
                    cachedStyle.ForeColor = fontStyleAndColor.Colors.ForeColor;
                }

                if (!fontStyleAndColor.Colors.IsBackColorEmpty)
                {
                    cachedStyle.BackColor = fontStyleAndColor.Colors.BackColor;
                }
            }


            // The style is stored only after it is registered in the grid, so later lookups return
            // that same grid style.
            m_cachedStyles.Add(styleID, cachedStyle);

            return cachedStyle;
        }


        /// <summary>
        /// Rebuilds the whole grid. In production mode it returns without touching the grid when
        /// season or Production is null, which leaves the previous content. In that mode the
        /// manager gets season.Period and not the period argument. In week mode it gets period, no
        /// production, and the role filter is always off.
        /// </summary>
        private void FillGrid(ts_DataDienstplanArten department, Zeitraum period, ts_DataSpielzeit season)
        {
            using (new WaitCursor())
            {
                // These settings are copied before the manager is built because the manager is
                // handed this same settings object.
                this.m_collectivDispositionSettings.DisplayBonus = this.tsmiDisplayBonuses.Checked; 
                this.m_collectivDispositionSettings.DisplayCastNotes = this.tsmiShowCastNotes.Checked;
                this.m_collectivDispositionSettings.DisplayRoleNotes = this.tsmiShowRoleNotes.Checked;
                this.m_collectivDispositionSettings.DisplayCastStatus = this.tsmiShowCastStatus.Checked;
                this.m_collectivDispositionSettings.EnsembleCastDisplayStyle = DisplayStyle;

                if (this.m_productionOrWeeksValue == ProductionOrWeeks.Production)
                {
                    if (season == null || Production == null)
                    {
                        return;
                    }

                    // The role filter applies only when the view setting offers it and its menu
                    // item is checked.
                    var applyProductionRoleFilter = m_viewSetting.IsProductionRoleFilterAvailable && tsmiEnableProductionRoleFilter.Checked;
                    m_manager = new DepartmentTimePlanManager(department, m_viewSetting, m_castViewService.CastService,
                        season.Period, Production, m_collectivDispositionSettings,
                        this.m_settings.WorkAreas,
                        this.tsmiEnableProductionContractFilter.Checked,
                        applyProductionRoleFilter);
                }
                else
                {
                    this.m_manager = new DepartmentTimePlanManager(department, m_viewSetting, m_castViewService.CastService,
                    period, null, m_collectivDispositionSettings, 
                    this.m_settings.WorkAreas,
                    this.tsmiEnableProductionContractFilter.Checked ,
                    false);
                }
                // Formulas are calculated against the new manager before any columns exist.
                // FillGridData comes last because it reads the UserData set by InitColumns and
                // InitRows.
                InitCalculatedColumns();
                InitGrid();
                InitColumns();
                InitRows();
                FillGridData();
            }
        }

        /// <summary>
        /// True only when the bonus menu item is both enabled and checked, whereas FillGrid passes
        /// Checked alone to DisplayBonus.
        /// </summary>
        private bool DisplayPaymentCodes
        {
            get { return tsmiDisplayBonuses.Enabled && tsmiDisplayBonuses.Checked; }
        }

        /// <summary>
        /// Builds one counting model from the manager's period, its contract-to-cast mapping and
        /// its department. It then resets and recalculates every configured formula, so that
        /// GetValue and GetFormat in SetSumInGrid read fresh results.
        /// </summary>
        private void InitCalculatedColumns()
        {
            var castCounter = new CastCountingFormulaModel
                              {
                                  Period = m_manager.Period,
                                  ContractsWithCasts = m_manager.GetCastByContract(),
                                  Department = m_manager.Department
                              };


            foreach (ts_DataFormulaConfiguration calculatedField in m_formulas)
            {
                calculatedField.Formula.Reset();
                calculatedField.Formula.Calculate(castCounter, calculatedField.FormulaParameter);
            }
        }


        private void FillGridData()
        {
            // Cell contents are written first, then the formula totals for contract rows.
            InitData();
            SetSumInGrid();
        }


        /// <summary>
        /// Walks every day column (it starts after the fixed name column and the frozen formula
        /// columns) and every data row. Contract rows go to SetCell with the column's
        /// ActivityOrPeriodCol, which may be null. Work-area rows get a count only under activity
        /// columns, and any other row is left untouched.
        /// </summary>
        private void InitData()
        {
            for (int col = fg.Cols.Fixed + fg.Cols.Frozen; col < fg.Cols.Count; col++)
            {
                var column = fg.Cols[col].UserData as ActivityOrPeriodCol;
                for (int row = fg.Rows.Fixed + fg.Rows.Frozen; row < fg.Rows.Count; row++)
                {
                    var contract = fg.Rows[row].UserData as ts_DataPersContractPerso;

                    if (contract != null)
                    {
                        SetCell(row, col, column, contract);
                    }

                    else if(column != null && column.Activity != null)
                    {
                        var arbeitsbereich = fg.Rows[row].UserData as ts_DataArbeitsbereich;
                        if (arbeitsbereich != null)
                        {
                            SetWorkAreaSum(row, col, column.Activity, arbeitsbereich);
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Writes the assigned count for the activity and work area, adding the need in brackets
        /// when one exists. For example, 3 assigned with 4 needed shows "3 (4)". Nothing is written
        /// at all when the manager has no needs dictionary.
        /// </summary>
        private void SetWorkAreaSum(int row, int col, ts_DataAuff auff, ts_DataArbeitsbereich workArea)
        {
            if (m_manager.WorkAreaNeedsDict == null)
            {
                return;
            }

            int workAreaSum = this.m_manager.CastPerAuffManager.GetActivityWorkAreaSum(auff, workArea);

            int needsValue;
            var key = new Tuple<int, int>(auff.Snr, workArea.ArbeitsbereichId);
            // A missing key leaves needsValue at 0, which shows the bare count and selects the
            // plain sum style.
            m_manager.WorkAreaNeedsDict.TryGetValue(key, out needsValue);

            if (needsValue > 0)
            {
                this.fg.SetData(row, col, string.Format("{1} ({0})", needsValue, workAreaSum));
            }
            else
            {
                this.fg.SetData(row, col, workAreaSum.ToString());
            }

            // Worked cases: need 2 with 3 assigned gives StyleSumUnder, and need 4 with 3 assigned
            // gives StyleSumOver.
            if (workAreaSum > 0 && needsValue > 0 && needsValue < workAreaSum)
            {
                this.fg.SetCellStyle(row, col, this.fg.Styles[StyleSumUnder]);
                return;
            }

            // Because this test uses >= 0, a cell with 0 assigned and a positive need is still
            // colored as over.
            if (workAreaSum >= 0 && needsValue > 0 && needsValue > workAreaSum)
            {
                this.fg.SetCellStyle(row, col, this.fg.Styles[StyleSumOver]);
                return;
            }

            // Equal positive values give StyleSumOK. A need of 0 with 0 assigned fails every test
            // and gets plain StyleSum.
            if (workAreaSum > 0 && needsValue == workAreaSum)
            {
                this.fg.SetCellStyle(row, col, this.fg.Styles[StyleSumOK]);
                return;
            }

            this.fg.SetCellStyle(row, col, this.fg.Styles[StyleSum]);
        }

        /// <summary>
        /// Scans the data rows in order and returns the first row whose UserData equals workArea,
        /// or null when no row matches.
        /// </summary>
        private Row GetRowFromWorkArea(ts_DataArbeitsbereich workArea)
        {
            for (int row = fg.Rows.Fixed + fg.Rows.Frozen; row < fg.Rows.Count; row++)
            {
                var arbeitsbereich = fg.Rows[row].UserData as ts_DataArbeitsbereich;
                if (arbeitsbereich != null && arbeitsbereich == workArea)
                {
                    return fg.Rows[row];
                }
            }

            return null;
        }


        /// <summary>
        /// Both bounds are inclusive. For each contract row, it writes the formula values into the
        /// columns starting at Cols.Fixed, in m_formulas order, which matches the order in which
        /// InitColumns created those columns.
        /// </summary>
        private void SetSumInGrid(int rowStart, int rowEnd)
        {
            for (int rowIndex = rowStart; rowIndex <= rowEnd; rowIndex++)
            {
                var contract = fg.Rows[rowIndex].UserData as ts_DataPersContractPerso;

                if (contract != null)
                {
                    int colIndex = fg.Cols.Fixed;
                    foreach (ts_DataFormulaConfiguration calculatedField in m_formulas)
                    {

                        double sumValue = Convert.ToDouble(calculatedField.Formula.GetValue(contract.Vertrag));

                        fg.SetData(rowIndex, colIndex, sumValue);

                        fg.Cols[colIndex].Style = fg.Styles.Frozen;
                        // Each cell gets a new style named from colorCounter, and the increment
                        // makes the next name differ.
                        var style = this.fg.Styles.Add(colorCounter.ToString(), this.fg.Styles.Frozen);
                        colorCounter++;

                        var color = calculatedField.Formula.GetFormat(contract.Vertrag, calculatedField.FormulaParameter);
                        // The cell style is set only when the formula returns a format color;
                        // otherwise the cell keeps the column's Frozen style.
                        if (!color.ARGBEquals(Color.Empty))
                        {
                            style.ForeColor = color;
                            fg.SetCellStyle(rowIndex, colIndex, style);
                        }

                        colIndex++;
                    }
                }
            }
        }

        private void SetSumInGrid()
        {
            // Covers every data row, from the first row after the frozen sum row to the last row.
            SetSumInGrid(fg.Rows.Fixed + fg.Rows.Frozen, fg.Rows.Count - 1);
        }

        private void InitRows()
        {
            var personalManager = m_manager.CastPerAuffManager;

            // The tall header row leaves room for the upward-rotated formula codes and activity
            // captions.
            fg.Rows[0].Height = 120;
            // Rows come from the work-area contracts. Whether empty permanent posts get rows is
            // decided by the department setting.
            DepartmentGridHelper.FillGridRows(fg, personalManager.WorkAreaContracts, m_manager.Department.ShowEmptyPermanentPosts);
        }


        /// <summary>
        /// Truncates the grid to the fixed column, then adds one column per formula with its code
        /// rotated upward. It merges row 1 across those columns under the sum caption and freezes
        /// them. After that it appends the manager's day columns. For example, with 3 formulas,
        /// columns 1 to 3 are frozen and the day columns start at 4.
        /// </summary>
        private void InitColumns()
        {
            fg.Cols.DefaultSize = 30;
            fg.Cols[0].Width = 150;
            // Drops the columns left over from a previous fill.
            fg.Cols.Count = fg.Cols.Fixed;

            if (m_formulas.Count > 0)
            {
                foreach (ts_DataFormulaConfiguration field in m_formulas)
                {
                    var column = fg.Cols.Add();
                    column.UserData = field;
                    fg.SetData(0, column.Index, field.Code);
                    var style = fg.Styles.Add("TextDirectionUpFixed", fg.Styles.Fixed);
                    style.TextDirection = TextDirectionEnum.Up;
                    fg.SetCellStyle(0, column.Index, style);
                }

                fg.SetData(1, 1, Resources.frmMABesetzung_CellSumValue);
                fg.SetCellStyle(1, 1, fg.Styles.Fixed);

                fg.Rows[1].AllowMerging = true;
                // Formula columns start at index 1 after the single fixed column. With 3 formulas,
                // the merged range is cells (1,1) to (1,3).
                fg.MergedRanges.Add(fg.GetCellRange(1, 1, 1,m_formulas.Count));

                fg.Cols.Frozen = m_formulas.Count;
            }

            this.fg.Cols.Add(m_manager.ColsCount());

            {
                // The first day column comes right after the fixed and frozen columns.
                var colIndex = fg.Cols.Fixed + fg.Cols.Frozen;
                {
                    var dateStyle = fg.Styles.Add("left", fg.Styles.Fixed);
                    dateStyle.TextAlign = TextAlignEnum.CenterCenter;


                    foreach (var colSet in m_manager.DayCols)
                    {
                        // Remembers the day's first column, so that once its columns are set the
                        // date header can be written there and merged up to colIndex - 1.
                        var colIndex2 = colIndex;
                        foreach (var col in colSet.Cols)
                        {
                            SetCol(colIndex, col);
                            colIndex++;
                        }

                        if (colSet.Cols.Count > 0)
                        {
                            // titelzeile mit datum initialisieren
                            if (colSet.Cols.Count == 1)
                            {
                                fg.SetData(DateRow, colIndex2, colSet.Day.ToString("ddd. dd.MM.yy "));
                            }
                            else
                            {
                                fg.SetData(DateRow, colIndex2, colSet.Day.ToString("ddd. ") + colSet.Day.ToString("d"));
                            }
                            fg.SetUserData(DateRow, colIndex2, colSet.Day);
                            // The header background comes from the color service for that date,
                            // with black bold text on top of the centered style.
                            SetCellStyle(DateRow, colIndex2, new FontStyleAndColor()
                                {
                                    FontStyle = FontStyle.Bold,
                                    Colors = new BackAndForeColor(m_colorService.GetColorForDate(colSet.Day, Color.Empty, false,false), Color.Black)
                                }, dateStyle);
                            // Merges the date header across all columns of the day; with one
                            // column, the range is a single cell.
                            fg.MergedRanges.Add(fg.GetCellRange(DateRow, colIndex2, DateRow, colIndex - 1));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Sets the column width by mode (80 for production, 60 for weeks) and styles the header
        /// cell. It stores the ActivityOrPeriodCol as the column's UserData, which InitData reads
        /// later to decide what each cell shows.
        /// </summary>
        private void SetCol(int col, ActivityOrPeriodCol activityOrPeriodCol)
        {
            Requires.NotNull(activityOrPeriodCol, "activityOrPeriodCol");


            var column = fg.Cols[col];

            //abhaengig vom Modus die Spaltenbreite setzen
            if (this.m_productionOrWeeksValue == ProductionOrWeeks.Production)
            {
                column.Width = 80;
            }
            else
            {
                column.Width = 60;
            }

            if (activityOrPeriodCol.Activity != null)
            {
                // Activity headers use the column's own font and colors on top of m_activityStyle;
                // other columns get m_activityStyle unchanged.
                SetCellStyle(0, col, activityOrPeriodCol.FontStyleAndColor, m_activityStyle);

                // Each unconfirmed log entry sets the header icon for its mode, and each call
                // overwrites the previous one, so the last matching entry decides the icon.
                foreach (ts_DataXHDelAufführg xhdel in activityOrPeriodCol.Activity.AuffLogUnComfirmd)
                {
                    switch (xhdel.XhMode)
                    {
                        case XHMode.Delete:
                            {
                                fg.SetCellImage(0, col, ImageResources.Delete);
                                break;
                            }
                        case XHMode.Edit:
                            {
                                fg.SetCellImage(0, col, ImageResources.Edit);
                                break;
                            }
                        case XHMode.Neu:
                            {
                                fg.SetCellImage(0, col, ImageResources.Add);
                                break;
                            }
                    }
                }
                // The activity itself is stored on the header cell in addition to the column's
                // UserData.
                fg.SetUserData(0, column.Index, activityOrPeriodCol.Activity);
            }
            else
            {
                fg.SetCellStyle(0, col, m_activityStyle);
            }

            column.Caption = activityOrPeriodCol.Caption;
            column.UserData = activityOrPeriodCol;
        }

        private void SetCellStyle(int row, int col, Jalbeno.DataClasses.Perso.FontStyleAndColor style, [CanBeNullAttribute] CellStyle baseStyle = null)
        {
            // A null baseStyle falls back to Normal, and the final style comes from the shared
            // cache.
            fg.SetCellStyle(row, col, GetCachedStyle(fg, baseStyle ?? fg.Styles.Normal, style));
        }

        private void tsActionsDivision_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // After the department changes, production mode reloads the production list.
            SetDepartment(e.ClickedItem);

            if (this.m_productionOrWeeksValue == ProductionOrWeeks.Production)
            {
                LoadProductions();
            }
        }

        private void SetDepartment(ToolStripItem itm)
        {
            this.Department = itm.Tag as ts_DataDienstplanArten;
        }


        private void RefreshViewsettings()
        {
            // Takes the first registered view setting whose module matches the department group's
            // module. First throws when no setting matches, and the department must already be
            // set.
            this.m_viewSetting = Dependency.ResolveAll<IEnsembleCastViewSettings>().First(n => n.Modul == this.Department.Gruppe.Modul);
            this.tsbtnOpenActivityCast.Visible = m_viewSetting.ShowOpenCast;
            this.tssDetails.Visible = m_viewSetting.ShowOpenCastDetails;
            this.tsbtnOpenCastDetails.Visible = m_viewSetting.ShowOpenCastDetails;
            this.tssCastDetails.Visible = m_viewSetting.ShowOpenCastDetails;

            this.Caption = m_viewSetting.Caption;
            this.m_image = m_viewSetting.Image;
            this.tsbtnWorkAreaFilter.Visible = true;
            this.tsbtnWorkAreaFilter.Text =  m_viewSetting.WorkAreaName;
            this.tsmiShowCastStatus.Visible = m_viewSetting.ShowCastStatusMenu;
            // The item's Tag holds a format string, and the work-area name fills its placeholder.
            this.tsmiEnableProductionRoleFilter.Text = string.Format((string)this.tsmiEnableProductionRoleFilter.Tag, m_viewSetting.WorkAreaName);
            // The role-filter item is shown only in production mode and when the view setting
            // offers the filter.
            this.tsmiEnableProductionRoleFilter.Visible = (this.m_productionOrWeeksValue == ProductionOrWeeks.Production)  && m_viewSetting.IsProductionRoleFilterAvailable;
        }

        private void InitializeActivityContext()
        {
        }
    }
}
