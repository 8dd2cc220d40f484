/*
 * Handles keyboard input, copy and paste, and the end of cell edits for the duty roster grid
 * fgRoster. Keys arrive through fgRoster_KeyDown and ProcessShortCutDown. Ctrl+C stores a block of
 * grid units in m_copiedUnits, and Ctrl+Alt+C stores one cell's shift or note in
 * m_copiedShiftInformation and clears m_copiedUnits. Ctrl+V takes the block path while
 * m_copiedUnits is set and the single-cell path otherwise. Finished edits are written into the
 * roster entry (ts_DataDienstplanEintrag) of the grid unit; CurGridUnits names the touched units
 * for ValidateGridUnits, and UpdateRosterCellData redraws them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

using C1.Win.C1FlexGrid;

using DevExpress.XtraEditors;
using Microsoft.Practices.Prism;

using Jalbeno.Core;
using Jalbeno.Core.Commands;
using Jalbeno.Core.Forms.Regions;
using Jalbeno.Core.Settings;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Perso;
using Jalbeno.DataClasses.Personal;
using Jalbeno.Framework;
using Jalbeno.Framework.Forms.Controls;
using Jalbeno.Framework.Forms.GridManager;
using Jalbeno.Framework.Tools;
using Jalbeno.Perso;
using Jalbeno.Perso.Forms.Properties;

using Infragistics.Win;
using Infragistics.Win.UltraWinExplorerBar;
using Infragistics.Win.UltraWinSchedule;
using Jalbeno.DataClasses;
using Jalbeno.Framework.Forms;

namespace Jalbeno.Perso.EinsatzPlan
{
	public partial class frmPersoDienstplan : ViewBase, IConfigurable<IViewConfiguration>
	{
		#region Eventhandler
		/// <summary>
		/// Applies the times from the time editor to the shift that matches the edited cell, then
		/// validates and redraws just that unit; the grid position is read before EndRosterEdit and
		/// used after it.
		/// </summary>
		private void ctrl_Closing(ts_RosterEditorClosingEventArgs e)
		{
			DateTime begin = e.Begin;
			DateTime end = e.End;
			var col = fgRoster.Col;
			var row = fgRoster.Row;

			EndRosterEdit(false);

			GridUnit gridUnit = m_gmRoster.GetGridUnit(col, row);
			var relativCellLayout = gridUnit.Layout.GetCellLayout(gridUnit.Coordinates.RelativeColumn, gridUnit.Coordinates.RelativeRow);

			ts_DataDienstplanEintrag dE = GetDienstplaneintrag(gridUnit);
			// GetShiftByCellLayout gives null for cells that are not shift cells, so ApplyTimes
			// then receives no shift.
			CurRosterValuesChanged = DutyRosterTools.ApplyTimes(dE, new Zeitraum(begin, end), GetShiftByCellLayout(relativCellLayout));

			CurGridUnits = new List<GridUnit> { gridUnit };
			ValidateGridUnits();

			UpdateRosterCellData(gridUnit);
		}

		private void ctrl_TimeChanged(ts_RosterEditorTimeChangedEventArgs e)
			{
			switch (e.Type)
			{
				case ChangedTime.Begin:
					break;
				case ChangedTime.End:
					break;
			}
		}

		private void fgRoster_KeyDown(object sender, KeyEventArgs e)
		{
			// While m_allowKeys is false, every key is left to the grid's default handling.
			if (!m_allowKeys)
			{
				return;
			}

			var c1FlexGrid = (C1.Win.C1FlexGrid.C1FlexGrid)sender;

			GridUnit gridUnit;
			CellLayout layout;

			var col = c1FlexGrid.Col;
			var row = c1FlexGrid.Row;
			var col2 = c1FlexGrid.ColSel;
			var row2 = c1FlexGrid.RowSel;

			// A negative column means the grid has no current cell.
			if (col < 0)
			{
				return;
			}

			switch (e.KeyCode)
			{
				case Keys.Return:
					EndRosterEdit(false);
					gridUnit = m_gmRoster.GetGridUnit(col, row);
					CurGridUnits = new List<GridUnit>{ gridUnit };
					break;
				case Keys.Escape:
					EndRosterEdit(true);
					break;
				case Keys.C:
					// Ctrl+C copies the rectangle from the current cell (Col, Row) to the
					// selection end (ColSel, RowSel) as grid units.
					if (e.Modifiers == Keys.Control)
					{
						CopyUnits(col, row, col2, row2);
						e.SuppressKeyPress = true;
					}
					// Ctrl+Alt+C copies only the shift or note of the current cell.
					if (e.Modifiers == (Keys.Alt | Keys.Control))
					{
						CopySelectedCellText();
					}
					break;
				case Keys.V:
					// Pasting is allowed only outside the fixed and frozen header area; with 1
					// fixed and 2 frozen columns, col must be at least 3.
					if (e.Modifiers == Keys.Control && col >= c1FlexGrid.Cols.Fixed + c1FlexGrid.Cols.Frozen && row >= c1FlexGrid.Rows.Fixed + c1FlexGrid.Rows.Frozen ) 
					{
						Paste(col, row);
						e.SuppressKeyPress = true;
					}
					break;
				case Keys.Delete:
					gridUnit = m_gmRoster.GetGridUnit(col, row);
					layout = gridUnit.Layout.GetCellLayout(gridUnit.Coordinates.RelativeColumn, gridUnit.Coordinates.RelativeRow);
					// Delete clears the note on remark cells; on any other cell it applies the
					// work time type with primary key 0 and empty text.
					if (layout.Name == CELL_REMARK || layout.Name == CELL_REMARK2 || layout.Name == CELL_REMARK3)
					{
						DeleteNotes(layout.Name);
					} else
					{
						ApplyShift(ts_evt.BasicCache.GetDataByPK<ts_DataAZTypen>(ts_BasicData.DataAZTypen, 0), string.Empty);
					}
					break;
				case Keys.Left:
					gridUnit = m_gmRoster.GetGridUnit(col, row);
					layout = gridUnit.Layout.GetCellLayout(gridUnit.Coordinates.RelativeColumn, gridUnit.Coordinates.RelativeRow);
					// From the first shift cell, Left jumps back into the previous unit by 3, 4 or
					// 5 columns, depending on how many shift cells are visible.
					if (layout.Name == CELL_FIRST_SHIFT)
					{
						var i = 0;
						if (gridUnit.Layout.GetCellLayout(CELL_THIRD_SHIFT).Visible) i = 3;
						else if (gridUnit.Layout.GetCellLayout(CELL_SECOND_SHIFT).Visible) i = 4;
						else i = 5;
						// The jump happens only if the target stays right of the fixed and frozen
						// columns: with 3 fixed plus frozen columns and the third shift visible,
						// col 10 moves to 7, while col 6 (target 3) stays put.
						if (c1FlexGrid.Cols.Fixed + c1FlexGrid.Cols.Frozen < col - i)
						{
							c1FlexGrid.Select(row, col - i);
						}
						// Handled stops the grid's own one-column move.
						e.Handled = true;
					} else if (layout.Name == CELL_REMARK)
					{
						if (Department.DutyRosterLayoutSettings.SeperateShiftNotes)
						{
							var i = 0;
							if (gridUnit.Layout.GetCellLayout(CELL_THIRD_SHIFT).Visible) i = 3;
							else if (gridUnit.Layout.GetCellLayout(CELL_SECOND_SHIFT).Visible) i = 4;
							else i = 5;
							c1FlexGrid.Select(row, col - i);
						}
						else
						{
							c1FlexGrid.Select(row, col - 5);	
						}
						e.Handled = true;
					}
					break;
				case Keys.Right:
					gridUnit = m_gmRoster.GetGridUnit(col, row);
					layout = gridUnit.Layout.GetCellLayout(gridUnit.Coordinates.RelativeColumn, gridUnit.Coordinates.RelativeRow);
					// Right leaves the unit only from its last visible cell: a shift cell with no
					// further visible shift, the third shift, the single remark cell when notes
					// are not kept per shift, or the third remark.
					if (((layout.Name == CELL_FIRST_SHIFT && !gridUnit.Layout.GetCellLayout(CELL_SECOND_SHIFT).Visible) ||
						(layout.Name == CELL_SECOND_SHIFT && !gridUnit.Layout.GetCellLayout(CELL_THIRD_SHIFT).Visible) ||
						layout.Name == CELL_THIRD_SHIFT ||
						(layout.Name == CELL_REMARK && !Department.DutyRosterLayoutSettings.SeperateShiftNotes) ||
						layout.Name == CELL_REMARK3) &&
						gridUnit.Coordinates.UnitStartColumn + gridUnit.Layout.Columns < c1FlexGrid.Cols.Count)
					{
						c1FlexGrid.Select(row, gridUnit.Coordinates.UnitStartColumn + gridUnit.Layout.Columns);
						e.Handled = true;
					}
					break;
				case Keys.F2:
					var data = c1FlexGrid.GetData(c1FlexGrid.Row, c1FlexGrid.Col);
					// An empty cell falls back to the unit's roster entry, whose text decides
					// which editor to use.
					if (data == null)
					{
						gridUnit = m_gmRoster.GetGridUnit(col, row);
						data = GetDienstplaneintrag(gridUnit);
					}
					// If the cell text starts with a digit it is treated as a time period and
					// edited through the period mask. Otherwise the default editor is used. An
					// empty string also uses the default editor.
					if (char.IsDigit(data.ToString().FirstOrDefault()))
					{
						// The period mask is cleared before it is attached, so no earlier input
						// remains in it.
						m_periodMask.Clear();
						c1FlexGrid.Cols[c1FlexGrid.Col].Editor = m_periodMask;
						SetRosterEditMode(GridEditMode.Manual);
					}
					else
					{
						c1FlexGrid.Cols[c1FlexGrid.Col].Editor = null;
					}
					break;
				case Keys.Up:
				case Keys.Down:
					break;
				default:
					// Any other key on a cell that is not a remark cell: a digit starts a fresh
					// time entry in the period mask, and other keys use the default editor.
					gridUnit = m_gmRoster.GetGridUnit(col, row);
					layout = gridUnit.Layout.GetCellLayout(gridUnit.Coordinates.RelativeColumn, gridUnit.Coordinates.RelativeRow);
					if (layout.Name != CELL_REMARK && layout.Name != CELL_REMARK2 && layout.Name != CELL_REMARK3 &&
						(e.KeyCode >= Keys.NumPad0 && e.KeyCode <= Keys.NumPad9 ||
						e.KeyCode >= Keys.D0 && e.KeyCode <= Keys.D9))
					{
						// The cell text is blanked first so the typed digit starts a new value
						// instead of extending the old one.
						c1FlexGrid.SetData(c1FlexGrid.Row, c1FlexGrid.Col, string.Empty);
						m_periodMask.Clear();
						c1FlexGrid.Cols[c1FlexGrid.Col].Editor = m_periodMask;
						SetRosterEditMode(GridEditMode.Manual);
					}
					else
					{
						c1FlexGrid.Cols[c1FlexGrid.Col].Editor = null;
					}
					break;
			}
		}

		/// <summary>
		/// m_copiedUnits is null after Ctrl+Alt+C and before any Ctrl+C, so those cases paste the
		/// single stored cell.
		/// </summary>
		private void Paste(int c, int r)
		{
			if (m_copiedUnits == null)
			{
				PasteSelectedCellText(r, c);
			} else
			{
				PasteUnits(c, r);
			}
		}

		private void PasteSelectedCellText(int row, int col)
		{
			var flexGrid = fgRoster;
			if (flexGrid == null)
			{
				return;
			}

			// Does nothing while no single cell has been copied, because SetCellData returns on
			// null data.
			SetCellData(m_copiedShiftInformation, row, col);
		}

		/// <summary>
		/// Writes a copied shift or note into the target cell's entry and saves it; locked days
		/// (GetGridUnit null), cells without an editor and units without a contract or date are
		/// skipped.
		/// </summary>
		private void SetCellData(CopyRosterDataClipboardData data, int row, int col)
		{
			if (data == null) return;
			var gridUnit = GetGridUnit(row, col);
			if (gridUnit == null)
			{
				return;
			}
			var entry = GetOrAddEntry(gridUnit);
			var layoutCell = GetCellLayout(gridUnit);
			if (entry == null || layoutCell == null || layoutCell.CellEditorType == CellEditorType.None)
			{
				return;
			}

			// The third shift has no absent shift field (see SetShiftFromClipboard), so a shift
			// with an absent shift is not pasted there.
			if (data.Shift != null && data.Shift.AbsentShift != null && layoutCell.Name == CELL_THIRD_SHIFT)
			{
				return;
			}

			// Only matching kinds are written: a copied shift into a shift cell, a copied note
			// into a remark cell; with no match the entry is still saved and redrawn.
			if (layoutCell.CellEditorType == CellEditorType.Shift && data.Shift != null)
			{
				SetShiftFromClipboard(entry, layoutCell, data);
			}

			if (layoutCell.CellEditorType == CellEditorType.Remark && data.Note != null)
			{
				SetCopiedNote(entry, layoutCell, data);
			}

			entry.Save();
			UpdateRosterCellData(gridUnit);
		}

		private void SetCopiedNote(ts_DataDienstplanEintrag entry, CellLayout layout, CopyRosterDataClipboardData data)
		{
			if (layout.Name == CELL_REMARK)
			{
				entry.Bemerkung = data.Note;
			}
			if (layout.Name == CELL_REMARK2)
			{
				entry.ShiftNote2 = data.Note;
			}
			if (layout.Name == CELL_REMARK3)
			{
				entry.ShiftNote3 = data.Note;
			}
		}

		/// <summary>
		/// Returns the unit's entry, creating it through m_dm when missing and caching it in
		/// UserData so later calls reuse it.
		/// </summary>
		private ts_DataDienstplanEintrag GetOrAddEntry(GridUnit gu)
		{
			var de = gu.Data.UserData as ts_DataDienstplanEintrag;
			if (de != null)
			{
				return de;
			}

			var pcp = gu.Data.RowData as ts_DataPersContractPerso;
			// A column value that is not a DateTime becomes the BaseDatePeriod start, which, like
			// a missing contract, yields null.
			var date = gu.Data.ColumnData is DateTime ? (DateTime)gu.Data.ColumnData : ts_DateTime.BaseDatePeriod.Start;

			if (pcp == null || date == ts_DateTime.BaseDatePeriod.Start)
			{
				return null;
			}
			de = m_dm.GetDienstplanEintrag(pcp.Vertrag, date, true);
			gu.Data.UserData = de;
			return de;
		}

		/// <summary>
		/// Copies period, colors and absent shift into the slot the cell layout names; the third
		/// slot takes period and colors only.
		/// </summary>
		private void SetShiftFromClipboard(ts_DataDienstplanEintrag entry, CellLayout layout, CopyRosterDataClipboardData data)
		{
			if (layout.Name == CELL_FIRST_SHIFT)
			{
				entry.SetPeriodOfShift(ts_Schicht.T1, data.Shift.Period);
				entry.BackColor1 = data.Shift.Colors.BackColor;
				entry.ForeColor1 = data.Shift.Colors.ForeColor;
				entry.Azt1 = data.Shift.AbsentShift;
			}
			if (layout.Name == CELL_SECOND_SHIFT)
			{
				entry.SetPeriodOfShift(ts_Schicht.T2, data.Shift.Period);
				entry.BackColor2 = data.Shift.Colors.BackColor;
				entry.ForeColor2 = data.Shift.Colors.ForeColor;
				entry.Azt2 = data.Shift.AbsentShift;
			}
			if (layout.Name == CELL_THIRD_SHIFT)
			{
				entry.SetPeriodOfShift(ts_Schicht.T3, data.Shift.Period);
				entry.BackColor3 = data.Shift.Colors.BackColor;
				entry.ForeColor3 = data.Shift.Colors.ForeColor;
			}
		}

		private void CopySelectedCellText()
		{
			var flexGrid = fgRoster;
			if (flexGrid == null) return;

			// Clearing m_copiedUnits makes the next Ctrl+V take the single-cell path.
			m_copiedUnits = null;
			m_copiedShiftInformation = GetCopyData(flexGrid.Row, flexGrid.Col);
		}

		/// <summary>
		/// Uses GetEntry, not GetOrAddEntry, so copying a cell without an entry yields null, and a
		/// later paste does nothing.
		/// </summary>
		private CopyRosterDataClipboardData GetCopyData(int row, int col)
		{
			var gridUnit = GetGridUnit(row, col);
			if (gridUnit == null) return null;
			var entry = GetEntry(gridUnit);
			var layoutCell = GetCellLayout(gridUnit);
			if (entry == null || layoutCell == null) return null;

			// A cell that is neither a shift nor a remark cell gives data whose Shift and Note are
			// both null.
			var data = new CopyRosterDataClipboardData();
			if (layoutCell.Name == CELL_FIRST_SHIFT) data.Shift = entry.GetWorkShift(ts_Schicht.T1);
			if (layoutCell.Name == CELL_SECOND_SHIFT) data.Shift = entry.GetWorkShift(ts_Schicht.T2);
			if (layoutCell.Name == CELL_THIRD_SHIFT) data.Shift = entry.GetWorkShift(ts_Schicht.T3);
			if (layoutCell.Name == CELL_REMARK) data.Note = entry.Bemerkung;
			if (layoutCell.Name == CELL_REMARK2) data.Note = entry.ShiftNote2;
			if (layoutCell.Name == CELL_REMARK3) data.Note = entry.ShiftNote3;

			return data;
		}

		private static ts_DataDienstplanEintrag GetEntry(GridUnit gu)
		{
			return gu.Data.UserData as ts_DataDienstplanEintrag;
		}

		private static CellLayout GetCellLayout(GridUnit gu)
		{
			return gu.Layout.GetCellLayout(gu.Coordinates.RelativeColumn, gu.Coordinates.RelativeRow);
		}

		/// <summary>
		/// Takes (row, col) while m_gmRoster.GetGridUnit takes (col, row); for a locked day it also
		/// resets CurRosterCellEditor and returns null.
		/// </summary>
		private GridUnit GetGridUnit(int row, int col)
		{
			var gridUnit = m_gmRoster.GetGridUnit(col, row);
			// Units with data are taken to carry a DateTime column value and a contract row value,
			// as the casts require.
			if (gridUnit.Data != null && m_dm.IsLocked((DateTime)gridUnit.Data.ColumnData, ((ts_DataPersContractPerso)gridUnit.Data.RowData).Vertrag))
			{
				CurRosterCellEditor = CellEditorType.None;
				return null;
			}
			return gridUnit;
		}

		protected override void ProcessShortCutDown(ShortCutEventArgs e)
			{
			if (!m_allowKeys)
			{
				return;
			}

			switch (e.KeyCode)
			{
				case Keys.Escape:
					EndRosterEdit(true);
					e.Handled = true;
					break;

				case Keys.Return:
					// Return ends the edit here only in Control edit mode; in other modes the grid
					// handles it.
					if (CurGridEditMode == GridEditMode.Control)
					{
						EndRosterEdit(false);
						e.Handled = true;
					}
					break;

				case Keys.F5:
					RefreshData();
					e.Handled = true;
					break;

				case Keys.P|Keys.Control:
					ShowPrintRosterDialog();
					e.Handled = true;
					break;

				case Keys.D|Keys.Control:
					PrintDaily();
					e.Handled = true;
					break;

				case Keys.R|Keys.Control:
					m_commandService.ExecuteCommand("jalbeno.perso.showrapportview", null);
					e.Handled = true;
					break;
			}

			// Keys not handled above are offered to the roster header control.
			if (!e.Handled)
			{
				if (rosterHeaderControl.ProcessShortCutDown(e))
				{
					e.Handled = true;
				}
			}
		}

		private void RefreshData()
		{
			using (new WaitCursor())
			{
				// The running edit is ended and pending changes are validated before ReloadData
				// runs.
				EndRosterEdit(false);

				if (CurRosterValuesChanged)
				{
					ValidateGridUnits();
				}

				ReloadData();
			}
		}

		/// <summary>
		/// Pastes copied units relative to the target cell: a block keeps its shape, while a single
		/// unit fills the whole current selection.
		/// </summary>
		private void PasteUnits(int col,int row)
		{

			if (m_copiedUnits == null) return;
			GridUnit startUnit = m_gmRoster.GetGridUnit(col, row);

			if (m_copiedUnits.Count > 0)
			{
				// A new list is needed because CopyEntry appends to CurGridUnits; it is replaced
				// by gridUnitsToCopyTo afterwards.
				CurGridUnits = new List<GridUnit>();

				var gridUnitsToCopyTo = new List<GridUnit>();
				// The offset maps the first copied unit onto the target: copied from data column
				// 2, row 1 to target 5, 3 gives a delta of 3 and 2, so a unit at 4, 1 lands at 7,
				// 3.
				int deltaColumn = startUnit.Coordinates.DataColumn - m_copiedUnits[0].Coordinates.DataColumn;
				int deltaRow = startUnit.Coordinates.DataRow - m_copiedUnits[0].Coordinates.DataRow;

				if(m_copiedUnits.Count > 1)
				{
					
					foreach (var gmUnit in m_copiedUnits)
					{
						int columnOffset = gmUnit.Coordinates.DataColumn;
						int rowOffset = gmUnit.Coordinates.DataRow;

						// Units shifted past the last day or the last contract are dropped; the
						// column limit NumTage is inclusive, the row limit is not.
						if (deltaColumn + columnOffset <= m_dm.NumTage
							&& deltaRow + rowOffset < m_dm.ContractsPerso.Array.Length)
						{
							startUnit = m_gmRoster.GetGridUnit(deltaColumn + columnOffset, deltaRow + rowOffset, GridUnitType.EntryOf_No_Remark);
							gridUnitsToCopyTo.Add(startUnit);
							CopyEntry(startUnit, gmUnit);
						}
					}
				} else {
					// A warning is asked only when the selection spans more than one column and
					// more than one row.
					if (fgRoster.Selection.LeftCol - fgRoster.Selection.RightCol != 0
						&& fgRoster.Selection.TopRow - fgRoster.Selection.BottomRow != 0)
					{
						var dialogResult = m_messageService.AskYesNoWarning(Resources.DutyRoster_PasteDataToMultipleContractsAndDaysWarning);
						if (dialogResult != MessageServiceResult.Yes)
						{
							return;
						}
					}

					var gridUnitToCopyFrom = m_gmRoster.GetGridUnit(
						fgRoster.Selection.LeftCol, fgRoster.Selection.TopRow,
						fgRoster.Selection.RightCol, fgRoster.Selection.BottomRow);

					// Only the days of contracts take the copy, not the header and sum units the selection crosses.
					foreach (var gridPerTag in gridUnitToCopyFrom.Where(u => u.Data != null && u.Data.Type == GridUnitType.Data))
					{
						gridUnitsToCopyTo.Add(gridPerTag);
						CopyEntry(gridPerTag, m_copiedUnits[0]);
					}	
				}
				CurGridUnits = gridUnitsToCopyTo;
				ValidateGridUnits();
				UpdateRosterCellData(gridUnitsToCopyTo);
			}
		}

		/// <summary>
		/// A missing source entry or a locked target day clears the target's entry; otherwise the
		/// source entry's data is applied to the target's entry, creating it if needed.
		/// </summary>
		private void CopyEntry(GridUnit gu, GridUnit from)
		{
			var fromDienstabend = (ts_DataDienstplanEintrag)from.Data.UserData;
			var pcp = (ts_DataPersContractPerso)gu.Data.RowData;
			var date = (DateTime)gu.Data.ColumnData;

			if (fromDienstabend == null || m_dm.IsLocked(date, pcp.Vertrag))
			{
				gu.Data.UserData = null;
			} else {
				var dEintrag = GetDienstplaneintrag(gu);
				dEintrag.ApplyDataFrom(fromDienstabend);
			}

			// The unit is recorded for validation and written back to the grid manager.
			CurGridUnits.Add(gu);

			m_gmRoster.SetGridUnit(gu);
		}

		private void CopyUnits(int startCol, int startRow, int endCol, int endRow)
		{
			// m_copiedShiftInformation is left as it is, but Paste prefers these units while they
			// are set.
			m_copiedUnits = m_gmRoster.GetGridUnit(startCol, startRow, endCol, endRow);
		}

		/// <summary>
		/// Maps shift cell layouts to T1, T2 or T3; remark and other cells give null.
		/// </summary>
		private static ts_Schicht? GetShiftByCellLayout(CellLayout cellLayout)
		{
			switch (cellLayout.Name)
			{
				case CELL_FIRST_SHIFT:
					return ts_Schicht.T1;
				case CELL_SECOND_SHIFT:
					return ts_Schicht.T2;
				case CELL_THIRD_SHIFT:
					return ts_Schicht.T3;
			}
			return null;
		}

		private void fgRoster_AfterEdit(object sender, RowColEventArgs e)
		{
			var c1FlexGrid = (C1.Win.C1FlexGrid.C1FlexGrid)sender;
			var col = c1FlexGrid.Col;
			var row = c1FlexGrid.Row;

			// In Control edit mode the edit stays open; otherwise it is ended before and after the
			// value is applied.
			if (CurGridEditMode != GridEditMode.Control)
			{
				EndRosterEdit(false);
			}

			var gridUnit = m_gmRoster.GetGridUnit(col, row);
			var layoutCell = gridUnit.Layout.GetCellLayout(gridUnit.Coordinates.RelativeColumn, gridUnit.Coordinates.RelativeRow);

			// Units without data, such as header units, keep the typed text but change no entry.
			if (gridUnit.Data == null)
			{
				return;
			}

			var dEintrag = GetDienstplaneintrag(gridUnit);
			var eingabeString = c1FlexGrid[row, col].ToString();

			// Remark cells store the text directly, and the changed flag is set only when it
			// differs from the stored note.
			if (CELL_REMARK == layoutCell.Name)
			{
				CurRosterValuesChanged = dEintrag.Bemerkung != eingabeString;
				dEintrag.Bemerkung = eingabeString;
			}
			else if (CELL_REMARK2 == layoutCell.Name)
			{
				CurRosterValuesChanged = dEintrag.ShiftNote2 != eingabeString;
				dEintrag.ShiftNote2 = eingabeString;
			}
			else if (CELL_REMARK3 == layoutCell.Name)
			{
				CurRosterValuesChanged = dEintrag.ShiftNote3 != eingabeString;
				dEintrag.ShiftNote3 = eingabeString;
			}
			else if(eingabeString != string.Empty)
			{
				CurRosterValuesChanged = m_dm.ApplyString(dEintrag, GetShiftByCellLayout(layoutCell), eingabeString);
			}

			CurGridUnits = new List<GridUnit> {gridUnit};
			UpdateRosterCellData(gridUnit);

			if (CurGridEditMode != GridEditMode.Control)
			{
				EndRosterEdit(false);
			}
		}
		#endregion
	}
}
