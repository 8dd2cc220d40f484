/*
 * Shows, for one day, a grid with one row per contract of a department and, for each bonus type, a
 * group of four columns: value, cost unit, salary level and percentage. Each cell edit or deletion
 * is written straight through the bonus manager. Setting DepartmentManager, or setting Day to a
 * different date, calls LoadData, which fetches a ZulagenManager for the day and rebuilds the grid
 * via InitializeGrid. Grid state is kept in UserData: rows hold the duty roster entry, bonus
 * columns hold the bonus type, and bonus cells hold the bonus entry, which the edit and delete
 * handlers read back. ShowCols is read only while the grid is rebuilt, so it must be set before
 * the load it should affect.
 */
namespace Jalbeno.Perso.Einsatzplan
{
  using System;
  using System.Collections.Generic;
  using System.Diagnostics.CodeAnalysis;
  using System.Drawing;
  using System.Linq;
  using System.Windows.Forms;
  using Jalbeno.Core;
  using Jalbeno.DataClasses;
  using Jalbeno.DataClasses.Perso;
  using Jalbeno.DataClasses.Personal;
  using Jalbeno.DataClasses.Security;
  using Jalbeno.Framework;
  using Jalbeno.Framework.Extensions;
  using Jalbeno.Framework.Forms;
  using static Jalbeno.Framework.Tools.ts_DateTime;
  using Jalbeno.Perso.EinsatzPlan;
  using Jalbeno.Perso.Forms.EinsatzPlan;

  /// <summary>
  /// <para>
  /// Provides a user interface to manage bonus entries that are active at day <see
  /// cref="Day"/>.
  /// </para>
  /// </summary>
  public partial class DailyBonusView : UserControl, IDailyDepartmentView
  {
    /// <summary>
    /// Indexes of the six fixed columns that precede the bonus groups; InitializeGrid sets
    /// Cols.Fixed to 6 to match them.
    /// </summary>
    private const int ColName = 0;
    private const int ColShift1 = 1;
    private const int ColShift2 = 2;
    private const int ColShift3 = 3;
    private const int ColTime = 4;
    private const int ColNote = 5;
    /// <summary>
    /// Replaced on every LoadData; all grid building, editing and deleting go through the manager
    /// for the current day.
    /// </summary>
    private ZulagenManager m_zulagenManager;
    private DienstplanManager m_dutyRosterManager;
    private DateTime m_day;
    /// <summary>
    /// Flags for which of the five roster columns get a nonzero width; a column whose flag is
    /// missing is sized to 0.
    /// </summary>
    private ts_DataDienstplanArten.ts_CellPerShift m_showCols;

    /// <summary>
    /// Resolved from the dependency container on first use, so no lookup happens until a warning is
    /// actually shown.
    /// </summary>
    private readonly Lazy<Core.IMessageService> m_messageService;

    private System.ComponentModel.IContainer components;
    private C1.Win.C1FlexGrid.C1FlexGrid fgZulagen;
    private MultiColumnComboBox cboEditor;
    private MultiColumnComboBox cboSalaryLevel;

    /// <summary>
    /// <para>
    /// Initializes a new instance of the <see cref="DailyBonusView"/> class.
    /// </para>
    /// </summary>
    public DailyBonusView()
    {
      m_messageService = new Lazy<Core.IMessageService>(() => Core.InversionOfControl.Dependency.Resolve<Core.IMessageService>());

      InitializeComponent();
    }

    /// <summary>
    /// Every assignment reloads, even of the same manager, whereas Day reloads only when the date
    /// changes.
    /// </summary>
    public DienstplanManager DepartmentManager
    {
      get { return m_dutyRosterManager; }
      set
      {
        m_dutyRosterManager = value;

        LoadData();
      }
    }

    public DateTime Day
    {
      get { return m_day; }
      set
      {
        if (m_day != value)
        {
          m_day = value;

          LoadData();
        }
      }
    }

    public ts_DataDienstplanArten.ts_CellPerShift ShowCols
    {
      get { return m_showCols; }
      set { m_showCols = value; }
    }

    public string Caption
    {
      get { return Core.Properties.Resources.DailyBonusView_Caption; }
    }

    public int Sort
    {
      get { return 0; }
    }

    /// <summary>
    /// Nothing is pending here, because AfterEdit and DeleteSelectedData write each change through
    /// the bonus manager as it happens.
    /// </summary>
    public void Save()
    {
    }

    /// <summary>
    /// Returns null when the combo's data source is not an IList&lt;ts_DataCostUnit&gt;.
    /// </summary>
    public IList<ts_DataCostUnit> CostUnits
    {
      get { return cboEditor.DataSource as IList<ts_DataCostUnit>; }
      set { cboEditor.DataSource = value; }
    }

    public IList<ts_DataSalaryLevel> SalaryLevels
    {
      get { return cboSalaryLevel.DataSource as IList<ts_DataSalaryLevel>; }
      set { cboSalaryLevel.DataSource = value; }
    }

    [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
    [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "See inline comment.")]
    [SuppressMessage("Gendarme.Rules.Correctness", "EnsureLocalDisposalRule", Justification = "Is disposed by called method")]
    private void InitializeGrid()
    {
      fgZulagen.Styles.SelectedRowHeader.ForeColor = fgZulagen.Styles.Highlight.ForeColor;
      fgZulagen.Styles.SelectedRowHeader.BackColor = fgZulagen.Styles.Highlight.BackColor;
      fgZulagen.Styles.SelectedColumnHeader.ForeColor = fgZulagen.Styles.Highlight.ForeColor;
      fgZulagen.Styles.SelectedColumnHeader.BackColor = fgZulagen.Styles.Highlight.BackColor;

      // The grid is cleared first because this runs on every reload and Add appends to the
      // existing columns and rows.
      fgZulagen.Cols.Count = 0;
      fgZulagen.Rows.Count = 0;

      // Six fixed columns plus four per bonus type; with 3 bonus types the grid gets 6 + 12 = 18
      // columns.
      fgZulagen.Cols.Add(6 + (m_zulagenManager.Bonuses.Count * 4));
      // Two header rows (bonus name, then sub-captions) plus one row per contract.
      fgZulagen.Rows.Add(m_zulagenManager.Contracts.Length + 2);

      fgZulagen.Rows.Fixed = 2;
      fgZulagen.Cols.Fixed = 6;

      // Editing requires change rights on the department's data entry, a day after the
      // department's closed-until month, and more than read permission on the bonus entries.
      fgZulagen.AllowEditing = m_zulagenManager.Department.PermissionDataEntry == SQLRight.Change && m_zulagenManager.Department.MonthClosedUntil < m_zulagenManager.Date && ts_DataZulagenDienstplan_C.GetPermission() > SQLRight.Read;

      InitializeGridColumns();
      InitializeGridRows();

      // The selection, sorting and merging settings are assigned after the shared style, so these
      // are the values in effect.
      Tools.SetJalbenoStyle(fgZulagen);
      fgZulagen.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.Default;
      fgZulagen.AllowSorting = C1.Win.C1FlexGrid.AllowSortingEnum.None;
      fgZulagen.AllowMerging = C1.Win.C1FlexGrid.AllowMergingEnum.FixedOnly;
    }

    [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "See inline comment.")]
    private void InitializeGridRows()
    {
      for (int contractIndex = 0; contractIndex < m_zulagenManager.Contracts.Length; contractIndex++)
      {
        // Contract rows start below the two fixed header rows.
        int row = contractIndex + fgZulagen.Rows.Fixed;

        var contract = m_zulagenManager.Contracts[contractIndex];
        var dutyRosterEntry = m_zulagenManager.GetDienstplanEintrag(contract.Vertrag);

        fgZulagen.Rows[row][ColName] = contract.Vertrag.Person.ToString("I").Add(contract.Vertrag.ContractDescription, " (", ")");

        // A contract without a duty roster entry gets only its name; its row carries no UserData,
        // so BeforeEdit cancels edits in that row.
        if (dutyRosterEntry != null)
        {
          fgZulagen.Rows[row].UserData = dutyRosterEntry;

          fgZulagen[row, ColShift1] = dutyRosterEntry.SchichtToString(ts_Schicht.Schicht1);
          fgZulagen[row, ColShift2] = dutyRosterEntry.SchichtToString(ts_Schicht.Schicht2);
          fgZulagen[row, ColShift3] = dutyRosterEntry.SchichtToString(ts_Schicht.Schicht3);
          fgZulagen[row, ColTime] = dutyRosterEntry.TotalWorkingMinutes.ToHourString();
          fgZulagen[row, ColNote] = dutyRosterEntry.Bemerkung;

          for (int bonusIndex = 0; bonusIndex < m_zulagenManager.Bonuses.Count; bonusIndex++)
          {
            // The bonus at index 2, with 6 fixed and no frozen columns, starts at column 6 + 0 + 8
            // = 14 and spans columns 14 to 17.
            int firstBonusColumn = fgZulagen.Cols.Fixed + fgZulagen.Cols.Frozen + bonusIndex * 4;

            // Looked up with the flag false; when it returns null the four cells stay empty and
            // carry no entry.
            var bonusEntry = m_zulagenManager.GetZulage(contract.Vertrag, m_zulagenManager.Bonuses[bonusIndex], false);

            if (bonusEntry != null)
            {
              fgZulagen[row, firstBonusColumn + 0] = bonusEntry.Wert.ToString(System.Globalization.CultureInfo.CurrentCulture);
              // All four cells of the group share the same entry object, which the delete path
              // relies on to clear the whole group.
              fgZulagen.SetUserData(row, firstBonusColumn + 0, bonusEntry);

              fgZulagen[row, firstBonusColumn + 1] = bonusEntry.CostUnit;
              fgZulagen.SetUserData(row, firstBonusColumn + 1, bonusEntry);

              fgZulagen[row, firstBonusColumn + 2] = bonusEntry.BonusSalaryLevel;
              fgZulagen.SetUserData(row, firstBonusColumn + 2, bonusEntry);

              fgZulagen[row, firstBonusColumn + 3] = bonusEntry.Percentage;
              fgZulagen.SetUserData(row, firstBonusColumn + 3, bonusEntry);
            }
          }
        }
      }
    }

    [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
    [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "See inline comment.")]
    [SuppressMessage("Gendarme.Rules.Correctness", "EnsureLocalDisposalRule", Justification = "Is disposed by called method")]
    private void InitializeGridColumns()
    {
      fgZulagen[0, ColName] = Perso.Forms.Properties.Resources.frmZulagen_NameCaption;
      fgZulagen[0, ColShift1] = ts_DataDienstplanArten.ts_CellPerShift.ShiftPresenceTimeRegistration.ConvertToString();
      fgZulagen[0, ColShift2] = ts_DataDienstplanArten.ts_CellPerShift.ShiftRealisedTime.ConvertToString();
      fgZulagen[0, ColShift3] = ts_DataDienstplanArten.ts_CellPerShift.ShiftTime.ConvertToString();
      fgZulagen[0, ColTime] = ts_DataDienstplanArten.ts_CellPerShift.RealisedTime.ConvertToString();
      fgZulagen.AutoSizeCol(ColTime);
      fgZulagen[0, ColNote] = ts_DataDienstplanArten.ts_CellPerShift.Message.ConvertToString();

      fgZulagen.Cols[ColName].Width = 100;
      // Hidden roster columns get width 0 rather than Visible = false; AfterEdit's visibility
      // check therefore does not skip them.
      fgZulagen.Cols[ColShift1].Width = m_showCols.HasFlag(ts_DataDienstplanArten.ts_CellPerShift.ShiftPresenceTimeRegistration) ? 65 : 0;
      fgZulagen.Cols[ColShift2].Width = m_showCols.HasFlag(ts_DataDienstplanArten.ts_CellPerShift.ShiftRealisedTime) ? 65 : 0;
      fgZulagen.Cols[ColShift3].Width = m_showCols.HasFlag(ts_DataDienstplanArten.ts_CellPerShift.ShiftTime) ? 65 : 0;
      fgZulagen.Cols[ColTime].Width = m_showCols.HasFlag(ts_DataDienstplanArten.ts_CellPerShift.RealisedTime) ? 30 : 0;
      fgZulagen.Cols[ColNote].Width = m_showCols.HasFlag(ts_DataDienstplanArten.ts_CellPerShift.Message) ? 90 : 0;

      using (var graphics = fgZulagen.CreateGraphics())
      {
        for (int bonusIndex = 0; bonusIndex < m_zulagenManager.Bonuses.Count; bonusIndex++)
        {
          // Despite its name, this holds the first column index of the bonus group, computed the
          // same way as in InitializeGridRows.
          int row = fgZulagen.Cols.Fixed + fgZulagen.Cols.Frozen + bonusIndex * 4;

          var bonus = m_zulagenManager.Bonuses[bonusIndex];
          // The merged header spans the whole group, so the value column's width is the measured
          // name width minus the widths of the sibling columns that stay visible.
          int width = Convert.ToInt32(graphics.MeasureString(bonus.Name, fgZulagen.Styles.Fixed.Font).Width);

          if (bonus.IsCostUnitAsignable && bonus.IsSalaryLevelAssignable)
          {
            // For example, a name measuring 250 pixels with cost unit, salary level and percentage
            // all assignable leaves 250 - 180 - 30 = 40 for the value column. A 100-pixel name
            // goes negative and is raised to 30 below.
            width -= 90 + 90;
          }
          else if (bonus.IsCostUnitAsignable)
          {
            width -= 90;
          }
          else if (bonus.IsSalaryLevelAssignable)
          {
            width -= 90;
          }

          if (bonus.IsPercentageAssignable)
          {
            width -= 30;
          }

          fgZulagen[0, row] = bonus.Name;
          fgZulagen[1, row] = Perso.Forms.Properties.Resources.DailyBonusView_ValueColumnCaption;
          fgZulagen.Cols[row].DataType = typeof(float?);
          fgZulagen.Cols[row].Width = Math.Max(30, width);
          // The column carries the bonus type, so BeforeEdit and AfterEdit can find it for cells
          // that have no bonus entry yet.
          fgZulagen.Cols[row].UserData = bonus;

          var cell = fgZulagen.GetCellRange(0, row);
          cell.UserData = bonus;

          fgZulagen[1, row + 1] = Perso.Forms.Properties.Resources.frmZulagen_CostUnitCaption;
          fgZulagen.Cols[row + 1].DataType = typeof(ts_DataCostUnit);
          fgZulagen.Cols[row + 1].Format = "D";
          // The cost-unit cells are edited with the cost-unit combo, whose list comes from
          // CostUnits.
          fgZulagen.Cols[row + 1].Editor = cboEditor;
          fgZulagen.Cols[row + 1].Width = 90;
          fgZulagen.Cols[row + 1].UserData = bonus;

          cell = fgZulagen.GetCellRange(0, row + 1);
          cell.UserData = bonus;

          fgZulagen.AutoSizeCol(row + 1);

          // The column is still created when the bonus does not allow a cost unit, so the
          // four-column offset arithmetic stays intact; it is only hidden.
          if (!bonus.IsCostUnitAsignable)
          {
            fgZulagen.Cols[row + 1].Visible = false;
          }

          fgZulagen[1, row + 2] = Perso.Forms.Properties.Resources.DailyBonusView_SalaryLevelColumnCaption;
          fgZulagen.Cols[row + 2].DataType = typeof(ts_DataSalaryLevel);
          fgZulagen.Cols[row + 2].Editor = cboSalaryLevel;
          fgZulagen.Cols[row + 2].Width = 90;
          fgZulagen.Cols[row + 2].UserData = bonus;
          fgZulagen.AutoSizeCol(row + 2);

          if (!bonus.IsSalaryLevelAssignable)
          {
            fgZulagen.Cols[row + 2].Visible = false;
          }

          fgZulagen[1, row + 3] = Perso.Forms.Properties.Resources.DailyBonusView_PercentageColumnCaption;
          fgZulagen.Cols[row + 3].DataType = typeof(double?);
          fgZulagen.Cols[row + 3].Format = "#.#";
          fgZulagen.Cols[row + 3].Width = 30;
          fgZulagen.Cols[row + 3].UserData = bonus;
          fgZulagen.AutoSizeCol(row + 3);

          if (!bonus.IsPercentageAssignable)
          {
            fgZulagen.Cols[row + 3].Visible = false;
          }

          // Row 0 of the four columns is merged into one header cell that shows the bonus name.
          var mergeCellRange = fgZulagen.GetCellRange(0, row, 0, row + 3);
          fgZulagen.MergedRanges.Add(mergeCellRange);
        }
      }
    }

    private void UpdateFormText()
    {
      // The date is formatted with the current culture's day name.
      Text = string.Format(Perso.Forms.Properties.Resources.frmZulagen_FormTextFormat, m_zulagenManager.Department, m_zulagenManager.Date.ToString("dddd, dd.MM.yyyy"));
    }

    private void flexGrid_BeforeEdit(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
    {
      // Fixed and frozen columns hold roster data and are never editable.
      if (e.Col < fgZulagen.Cols.Fixed + fgZulagen.Cols.Frozen)
      {
        e.Cancel = true;

        return;
      }

      ts_DataDienstplanEintrag entry;
      ts_DataZulagen zulage;

      var cellRange = fgZulagen.GetCellRange(e.Row, e.Col);

      var bonusEntry = cellRange.UserData as ts_DataZulagenDienstplan;

      // An existing entry supplies both the roster entry and the bonus type. Otherwise the row and
      // column UserData must both be present, which rules out rows without a roster entry and
      // columns outside the bonus groups.
      if (bonusEntry != null)
      {
        entry = bonusEntry.DienstplanEintrag;
        zulage = bonusEntry.Zulage;
      }
      else
      {
        entry = fgZulagen.Rows[e.Row].UserData as ts_DataDienstplanEintrag;
        zulage = fgZulagen.Cols[e.Col].UserData as ts_DataZulagen;

        if (entry == null || zulage == null)
        {
          e.Cancel = true;

          return;
        }
      }

      // A presence bonus needs working time on the roster entry. Only single-cell edits are
      // blocked; a multi-cell edit goes ahead, and AfterEdit clears the affected cells entry by
      // entry.
      if (zulage.IsPresenceBonus && !entry.HasArbeitszeit())
      {
        if (fgZulagen.Selection.IsSingleCell)
        {
          e.Cancel = true;
        }
      }
    }

    [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "See inline comment.")]
    private void flexGrid_AfterEdit(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
    {
      // One typed value is applied to every cell of the selection that sits at the same position
      // within its bonus group as the edited cell.
      var selection = fgZulagen.Selection;

      int firstCol = Math.Min(selection.LeftCol, selection.RightCol);
      int lastCol = Math.Max(selection.LeftCol, selection.RightCol);
      int firstRow = Math.Min(selection.TopRow, selection.BottomRow);
      int lastRow = Math.Max(selection.TopRow, selection.BottomRow);
      float value = 0;
      ts_DataCostUnit costUnit = null;
      double? percentage = null;
      ts_DataSalaryLevel salaryLevel = null;

      // The position is 1-based within the group, counted modulo 4. With 6 fixed and no frozen
      // columns, column 6 gives 1 (value), 7 gives 2 (cost unit), 8 gives 3 (salary level) and 9
      // gives 4, that is 0 modulo 4 (percentage).
      var column = e.Col - fgZulagen.Cols.Fixed - fgZulagen.Cols.Frozen + 1;

      if (column % 4 == 0)
      {
        string strPercentage = Convert.ToString(fgZulagen[e.Row, e.Col], System.Globalization.CultureInfo.CurrentCulture);

        // An empty cell yields null; otherwise the text is parsed with the current culture.
        percentage = !string.IsNullOrEmpty(strPercentage) ? Convert.ToDouble(strPercentage) : (double?)null;
      }
      else if (column % 4 == 3)
      {
        salaryLevel = fgZulagen[e.Row, e.Col] as ts_DataSalaryLevel;
      }
      else if (column % 4 == 2)
      {
        costUnit = fgZulagen[e.Row, e.Col] as ts_DataCostUnit;
      }
      else
      {
        // Convert.ToSingle turns a cleared cell (null) into 0, which the value branch below treats
        // as removing the bonus amount.
        value = Convert.ToSingle(fgZulagen[e.Row, e.Col]);
      }

      for (int actCol = firstCol; actCol <= lastCol; actCol++)
      {
        // Hidden group columns, such as a cost unit the bonus does not allow, are skipped even
        // when they lie inside the selection.
        if (fgZulagen.Cols[actCol].Visible)
        {
          for (int row = firstRow; row <= lastRow; row++)
          {
            var cellRange = fgZulagen.GetCellRange(row, actCol);

            var bonusEntry = cellRange.UserData as ts_DataZulagenDienstplan;

            if (bonusEntry == null)
            {
              var dutyRosterEntry = fgZulagen.Rows[row].UserData as ts_DataDienstplanEintrag;
              var zulage = fgZulagen.Cols[actCol].UserData as ts_DataZulagen;

              if (dutyRosterEntry == null || zulage == null)
              {
                continue;
              }

              // Requested with the flag true for cells that had no entry; if none comes back the
              // cell is skipped. Otherwise the entry is cached on this cell only, not on its three
              // siblings.
              bonusEntry = m_zulagenManager.GetZulage(dutyRosterEntry.Vertrag, zulage, true);

              if (bonusEntry == null)
              {
                continue;
              }

              cellRange.UserData = bonusEntry;
            }

            int col = actCol - fgZulagen.Cols.Fixed - fgZulagen.Cols.Frozen + 1;

            // Cells at a different group position than the edited one are skipped by the final
            // else, so a selection spanning several columns only changes matching columns.
            if (column % 4 == 0 && col % 4 == 0)
            {
              // Presence bonuses on roster entries without working time are reset instead of
              // taking the new value; the other three branches follow the same rule.
              if (bonusEntry.Zulage.IsPresenceBonus && !bonusEntry.DienstplanEintrag.HasArbeitszeit())
              {
                bonusEntry.Percentage = null;
                cellRange.Data = null;
              }
              else
              {
                bonusEntry.Percentage = percentage;
                cellRange.Data = percentage;
              }
            }
            else if (column % 4 == 3 && col % 4 == 3)
            {
              if (bonusEntry.Zulage.IsPresenceBonus && !bonusEntry.DienstplanEintrag.HasArbeitszeit())
              {
                bonusEntry.BonusSalaryLevel = null;
                cellRange.Data = null;
              }
              else
              {
                bonusEntry.BonusSalaryLevel = salaryLevel;
                cellRange.Data = salaryLevel;
              }
            }
            else if (column % 4 == 2 && col % 4 == 2)
            {
              if (bonusEntry.Zulage.IsPresenceBonus && !bonusEntry.DienstplanEintrag.HasArbeitszeit())
              {
                bonusEntry.CostUnit = null;
                cellRange.Data = null;
              }
              else
              {
                bonusEntry.CostUnit = costUnit;
                cellRange.Data = bonusEntry.CostUnit;
              }
            }
            else if (column % 4 == 1 && col % 4 == 1)
            {
              if (bonusEntry.Zulage.IsPresenceBonus && !bonusEntry.DienstplanEintrag.HasArbeitszeit())
              {
                bonusEntry.Wert = 0;
              }
              else
              {
                bonusEntry.Wert = value;
              }

              cellRange.Data = bonusEntry.Wert;

              // A zero value also drops the cost unit and blanks the cost-unit cell, which always
              // sits one column to the right of the value column.
              if (bonusEntry.Wert == 0)
              {
                bonusEntry.CostUnit = null;
                cellRange = fgZulagen.GetCellRange(row, actCol + 1);
                cellRange.Data = null;
              }
            }
            else
            {
              continue;
            }

            // A roster entry not yet stored is saved before its bonus entry. If that save fails, a
            // warning is shown and the remaining cells are left unprocessed, while cells already
            // handled stay saved.
            if (bonusEntry.DienstplanEintrag.IsNew)
            {
              string errMessage;

              if (!bonusEntry.DienstplanEintrag.Save(out errMessage))
              {
                m_messageService.Value.ShowWarning(errMessage);

                return;
              }

              bonusEntry.DienstplanEintrag = bonusEntry.DienstplanEintrag;
            }

            // Every changed cell is written immediately, one save per cell.
            m_zulagenManager.SaveZulage(bonusEntry);
          }
        }
      }
    }

    /// <summary>
    /// Enter commits the combo edit and Escape cancels it; the grid's DelayedCommit option
    /// otherwise keeps the edit open.
    /// </summary>
    private void cboEditor_KeyDown(object sender, KeyEventArgs e)
    {
      switch (e.KeyCode)
      {
        case Keys.Enter:
          {
            fgZulagen.FinishEditing();

            break;
          }

        case Keys.Escape:
          {
            fgZulagen.FinishEditing(true);

            break;
          }

        default:
          {
            break;
          }
      }
    }

    private void cboSalaryLevel_KeyDown(object sender, KeyEventArgs e)
    {
      switch (e.KeyCode)
      {
        case Keys.Enter:
          {
            fgZulagen.FinishEditing();

            break;
          }

        case Keys.Escape:
          {
            fgZulagen.FinishEditing(true);

            break;
          }

        default:
          {
            break;
          }
      }
    }

    private void LoadData()
    {
      // Nothing is loaded until a roster manager is set and the day lies within BaseDatePeriod.
      if (m_dutyRosterManager == null || !BaseDatePeriod.ContainsDate(m_day, false))
      {
        return;
      }

      // Ends any open cell edit before the grid and manager are replaced, so the edit cannot apply
      // to the rebuilt layout.
      fgZulagen.FinishEditing();

      m_zulagenManager = m_dutyRosterManager.GetZulagenManager(m_day);

      // Shows a warning whenever the manager reports contracts it could not allocate, then
      // continues loading.
      if (m_zulagenManager.NonAllocated != string.Empty)
      {
        m_messageService.Value.ShowWarning(string.Format(Perso.Forms.Properties.Resources.frmZulagen_NotAllocatedMessage, m_zulagenManager.NonAllocated));
      }

      // Batching the rebuild between BeginUpdate and EndUpdate avoids redrawing the grid for every
      // cell set.
      fgZulagen.BeginUpdate();
      InitializeGrid();
      fgZulagen.EndUpdate();

      UpdateFormText();
    }

    private void fgZulagen_KeyDown(object sender, KeyEventArgs e)
    {
      if (e.KeyCode == Keys.Delete)
      {
        DeleteSelectedData();
      }
    }

    private void DeleteSelectedData()
    {
      var bonusEntriesToDelete = GetBonusEntriesToDelete(fgZulagen.Selection);

      if (bonusEntriesToDelete.Count == 0)
      {
        return;
      }

      // The set is trimmed to the entries that were actually deleted, so CleanUpGrid blanks only
      // their cells and failed entries stay visible.
      bool deletionPerformed = TryDeleteBonusEntries(bonusEntriesToDelete);
      CleanUpGrid(bonusEntriesToDelete);

      if (!deletionPerformed)
      {
        m_messageService.Value.ShowWarning(Forms.Properties.Resources.DailyBonusView_DeleteSelectedData_PartiallyFailedMessage);
      }
    }

    private void CleanUpGrid(HashSet<ts_DataZulagenDienstplan> bonusEntries)
    {
      // The whole data area is scanned, not just the selection, because one entry is shared by all
      // four cells of its group and some may lie outside the selection.
      for (int col = fgZulagen.Cols.Fixed + fgZulagen.Cols.Frozen; col < fgZulagen.Cols.Count; col++)
      {
        for (int row = fgZulagen.Rows.Fixed + fgZulagen.Rows.Frozen; row < fgZulagen.Rows.Count; row++)
        {
          var cellRange = fgZulagen.GetCellRange(row, col);
          var bonus = cellRange.UserData as ts_DataZulagenDienstplan;

          if (bonus != null && bonusEntries.Contains(bonus))
          {
            cellRange.UserData = null;
            cellRange.Data = null;
          }
        }
      }
    }

    [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "See inline comment.")]
    private bool TryDeleteBonusEntries(HashSet<ts_DataZulagenDienstplan> bonusEntriesToDelete)
    {
      bool success = true;
      // The loop runs over a copy, because removing failed entries from a HashSet while
      // enumerating it would throw.
      var bulkDelete = bonusEntriesToDelete.ToArray();

      foreach (var bonus in bulkDelete)
      {
        try
        {
          if (!m_zulagenManager.DeleteBonusEntry(bonus))
          {
            bonusEntriesToDelete.Remove(bonus);

            success = false;
          }
        }
        catch
        {
          bonusEntriesToDelete.Remove(bonus);

          success = false;
        }
      }

      return success;
    }

    private HashSet<ts_DataZulagenDienstplan> GetBonusEntriesToDelete(C1.Win.C1FlexGrid.CellRange selection)
    {
      // The selection can be made in either direction, so its corners are normalised before
      // looping.
      int firstCol = Math.Min(selection.LeftCol, selection.RightCol);
      int lastCol = Math.Max(selection.LeftCol, selection.RightCol);
      int firstRow = Math.Min(selection.TopRow, selection.BottomRow);
      int lastRow = Math.Max(selection.TopRow, selection.BottomRow);

      // Reference equality makes the four cells that share one entry object yield a single
      // deletion.
      var bonusEntries = new HashSet<ts_DataZulagenDienstplan>(new DynamicEqualityComparer<ts_DataZulagenDienstplan>((x, y) => ReferenceEquals(x, y)));

      for (int actCol = firstCol; actCol <= lastCol; actCol++)
      {
        // Header rows and roster columns are excluded, so selecting a name column never deletes
        // anything.
        if (actCol >= fgZulagen.Cols.Fixed + fgZulagen.Cols.Frozen)
        {
          for (int row = firstRow; row <= lastRow; row++)
          {
            if (row >= fgZulagen.Rows.Fixed + fgZulagen.Rows.Frozen)
            {
              var cellRange = fgZulagen.GetCellRange(row, actCol);
              var bonusEntry = cellRange.UserData as ts_DataZulagenDienstplan;

              if (bonusEntry != null)
              {
                bonusEntries.Add(bonusEntry);
              }
            }
          }
        }
      }

      return bonusEntries;
    }

    [SuppressMessage("Microsoft.Usage", "CA1816:CallGCSuppressFinalizeCorrectly", Justification = "See 'Dispose(bool)'.")]
    protected override void Dispose(bool disposing)
    {
      // Only managed components are released, and only when called from Dispose rather than from
      // the finalizer.
      if (disposing)
      {
        if (components != null)
        {
          components.Dispose();
        }
      }

      base.Dispose(disposing);
    }

    /// <summary>
    /// Builds the grid and the two combo editors, enables delayed commit on the grid, and wires the
    /// handlers that the grid columns and combos depend on.
    /// </summary>
    private void InitializeComponent()
    {
      var resources = new System.ComponentModel.ComponentResourceManager(typeof(DailyBonusView));
      fgZulagen = new C1.Win.C1FlexGrid.C1FlexGrid();
      cboSalaryLevel = new MultiColumnComboBox();
      cboEditor = new MultiColumnComboBox();
      ((System.ComponentModel.ISupportInitialize)fgZulagen).BeginInit();
      SuspendLayout();

      fgZulagen.AutoGenerateColumns = false;
      resources.ApplyResources(fgZulagen, "fgZulagen");
      fgZulagen.EditOptions = C1.Win.C1FlexGrid.EditFlags.DelayedCommit;
      fgZulagen.Name = "fgZulagen";
      fgZulagen.Rows.Count = 0;
      fgZulagen.Rows.DefaultSize = 17;
      fgZulagen.Rows.Fixed = 0;
      fgZulagen.BeforeEdit += flexGrid_BeforeEdit;
      fgZulagen.AfterEdit += flexGrid_AfterEdit;
      fgZulagen.KeyDown += fgZulagen_KeyDown;

      cboSalaryLevel.AllowNull = true;
      cboSalaryLevel.AutoComplete = false;
      cboSalaryLevel.AutoDropdown = false;
      cboSalaryLevel.BackColorEven = Color.White;
      cboSalaryLevel.BackColorOdd = Color.White;
      cboSalaryLevel.ColumnNames = "SalaryLevelShortName;SalaryLevelName;DataInfo";
      cboSalaryLevel.ColumnWidths = "80, 120, 120";
      cboSalaryLevel.ColumnWidthDefault = 75;
      cboSalaryLevel.DisplayMember = "SalaryLevelShortName";
      cboSalaryLevel.DrawMode = DrawMode.OwnerDrawVariable;
      cboSalaryLevel.DropDownWidth = 220;
      cboSalaryLevel.ExtendLastColumn = false;
      cboSalaryLevel.FormattingEnabled = true;
      cboSalaryLevel.LinkedColumnIndex = 0;
      cboSalaryLevel.LinkedTextBox = null;
      resources.ApplyResources(cboSalaryLevel, "cboSalaryLevel");
      cboSalaryLevel.Name = "cboSalaryLevel";
      cboSalaryLevel.NoAutoCompleteEvent = false;
      cboSalaryLevel.DropDown += cboSalaryLevel_DropDown;
      cboSalaryLevel.KeyDown += cboSalaryLevel_KeyDown;

      cboEditor.AllowNull = true;
      cboEditor.AutoComplete = false;
      cboEditor.AutoDropdown = false;
      cboEditor.BackColorEven = Color.White;
      cboEditor.BackColorOdd = Color.White;
      cboEditor.ColumnNames = "Description;Number";
      cboEditor.ColumnWidthDefault = 75;
      cboEditor.DisplayMember = "Description";
      cboEditor.DrawMode = DrawMode.OwnerDrawVariable;
      cboEditor.DropDownWidth = 220;
      cboEditor.ExtendLastColumn = false;
      cboEditor.FormattingEnabled = true;
      cboEditor.LinkedColumnIndex = 0;
      cboEditor.LinkedTextBox = null;
      resources.ApplyResources(cboEditor, "cboEditor");
      cboEditor.Name = "cboEditor";
      cboEditor.NoAutoCompleteEvent = false;
      cboEditor.DropDown += cboEditor_DropDown;
      cboEditor.KeyDown += cboEditor_KeyDown;

      Controls.Add(cboSalaryLevel);
      Controls.Add(cboEditor);
      Controls.Add(fgZulagen);
      Name = "DailyBonusView";
      resources.ApplyResources(this, "$this");
      ((System.ComponentModel.ISupportInitialize)fgZulagen).EndInit();
      ResumeLayout(false);
    }
  }
}
