/*
 * Refreshes the duty-roster grid of the form: sum and formula cells on each contract row, per-day
 * attendance figures in the frozen rows, and which data cells are visible according to the toolbar
 * options. It also switches the grid's edit mode, keeps the horizontal scroll of roster, header,
 * totals and notes grids aligned, keeps column widths equal and decides whether a cell may be
 * edited. UpdateRosterGridView is the central refresh: it runs UpdateFrozenSumRows first, fills
 * row cells through UpdateGridSumCell and GetCellStyle, stores the layouts back into m_gmRoster
 * and ends with UpdateGridView. The scroll handlers share the m_isSynchronizing flag, so a handler
 * entered while another is aligning grids returns early. A new edit mode is only set after
 * EndRosterEdit has closed the current one.
 */
using System;
using System.Linq;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using Infragistics.Win.UltraWinExplorerBar;
using Jalbeno.Core;
using Jalbeno.Core.Commands;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Formulas;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Perso;
using Jalbeno.DataClasses.Personal;
using Jalbeno.DataClasses.Security;
using Jalbeno.Framework;
using Jalbeno.Framework.Annotations;
using Jalbeno.Framework.Forms.GridManager;
using Jalbeno.Framework.Tools;
using Jalbeno.Perso.Forms.EinsatzPlan;
using Jalbeno.Core.Forms;
using Jalbeno.Core.Forms.Regions;

namespace Jalbeno.Perso.EinsatzPlan
{
	/// <summary>
	/// Der Einsatzplan. Hier sind die Vertragspersonen mit den Tagen einer <see cref="Department"/> verknüpft.
	/// </summary>
	public partial class frmPersoDienstplan : ViewBase, IConfigurable<IViewConfiguration>
	{
		#region Update-Methoden
		/// <summary>
		/// Redraw of fgRoster is suspended for the whole refresh, and the finally block ends the
		/// update even if a step throws.
		/// </summary>
		private void UpdateRosterGridView()
		{
			try
			{
				fgRoster.BeginUpdate();
				UpdateFrozenSumRows();

				var layout = m_gmRoster.GetUnitLayout(GridUnitType.Row);
				// Every eSum value except none names a cell in the row-unit layout, and each gets
				// its visibility and, if shown, its sums.
				var enums = Jalbeno.Framework.Tools.ts_Tools.EnumToList<eSum>().Where(s => s.Key != eSum.none);
				foreach (var s in enums)
				{
					// A sum cell is visible only when its flag is set in the department's
					// SumColVisible4CurrentPermission.
					var visbile = Department.SumColVisible4CurrentPermission.IsFlaggedWith(s.Key);
					var cl = layout.GetCellLayout(s.Key.ToString());
					cl.Visible = visbile;
					if (visbile)
					{
						GridSelection visibleArea = m_gmRoster.GetGridCoordinates(GridUnitType.Row);
						// When no row units are in view, nothing is filled, but the visibility is
						// still stored below.
						if (!visibleArea.Equals(GridSelection.Empty))
						{
							foreach (var gu in m_gmRoster.GetGridUnit(visibleArea.StartColumn, visibleArea.StartRow, visibleArea.EndColumn, visibleArea.EndRow))
							{
								ts_DataPersContractPerso con;
								// A unit without data gets its contract from the UserData of the
								// unit in column 0 of the same row, and new UnitData is created so
								// the section flags and SetCellData have a target.
								if (gu.Data != null)
									con = (ts_DataPersContractPerso)gu.Data.RowData;
								else
								{
									con = (ts_DataPersContractPerso)m_gmRoster.GetGridUnit(0, gu.Coordinates.UnitStartRow).Data.UserData;
									gu.Data = new UnitData(GridUnitType.Row) { RowData = con };
								}
								// The duty-roster row for the contract supplies both the section
								// start/end flags and the sum values.
								var row = m_dm.GetDutyRosterRow(con.Vertrag);
								gu.Data.IsStartOfSection = row.IsStartOfSection;
								gu.Data.IsEndOfSection = row.IsEndOfSection;

								UpdateGridSumCell(row.GetSum(s.Key), s.Key.ToString(), gu);
							}
						}
					}
					// The layout is fetched again and this sum's visibility set once more before
					// it is stored.
					layout = m_gmRoster.GetUnitLayout(GridUnitType.Row);
					layout.GetCellLayout(s.Key.ToString()).Visible = visbile;
					m_gmRoster.SetUnitLayout(layout, GridUnitType.Row);
				}

				// Only formula configurations whose own module and whose formula's module are both
				// flagged for the duty roster get a cell.
				var forms = from c in Department.FormulaConfigurations
							where c.Modul.IsFlaggedWith(ts_Module.Dienstplan) && c.Formula.Modul.IsFlaggedWith(ts_Module.Dienstplan)
							select c;

				foreach (var fc in forms)
				{
					var cl = layout.GetCellLayout(fc.Name);
					// Without Read in the department's print permission the formula cell is hidden
					// and its values are not filled.
					if (!Department.PrintPermission.IsFlaggedWith(DienstplanArtenPermission.Read))
					{
						cl.Visible = false;
						continue;
					}
					cl.Visible = true;

					GridSelection visibleArea = m_gmRoster.GetGridCoordinates(GridUnitType.Row);
					if (!visibleArea.Equals(GridSelection.Empty))
					{
						foreach (var gu in m_gmRoster.GetGridUnit(visibleArea.StartColumn, visibleArea.StartRow, visibleArea.EndColumn, visibleArea.EndRow))
						{
							ts_DataPersContractPerso con;
							if (gu.Data != null)
								con = (ts_DataPersContractPerso)gu.Data.RowData;
							else
							{
								con = (ts_DataPersContractPerso)m_gmRoster.GetGridUnit(0, gu.Coordinates.UnitStartRow).Data.UserData;
								gu.Data = new UnitData(GridUnitType.Row) { RowData = con };
							}
							var row = m_dm.GetDutyRosterRow(con.Vertrag);
							gu.Data.IsStartOfSection = row.IsStartOfSection;
							gu.Data.IsEndOfSection = row.IsEndOfSection;

							UpdateGridSumCell(row.GetFormulaSum(fc), fc.Name, gu);
						}
					}
					layout = m_gmRoster.GetUnitLayout(GridUnitType.Row);
					layout.GetCellLayout(fc.Name).Visible = true;
					m_gmRoster.SetUnitLayout(layout, GridUnitType.Row);
				}
				// If there are no formula configurations, this stores the layout fetched in the
				// last sum iteration.
				m_gmRoster.SetUnitLayout(layout, GridUnitType.Row);

				// Angezeigte Arbeitszeiten + Bemerkung
				layout = m_gmRoster.GetUnitLayout(GridUnitType.Data);
				// Data-unit cells follow the checked state of the matching toolbar options.
				layout.GetCellLayout(CELL_FIRST_SHIFT).Visible = tsActionsOptionsViewFirst.Checked;
				layout.GetCellLayout(CELL_SECOND_SHIFT).Visible = tsActionsOptionsViewSecond.Checked;
				layout.GetCellLayout(CELL_THIRD_SHIFT).Visible = tsActionsOptionsViewThird.Checked;
				layout.GetCellLayout(CELL_DAILY).Visible = tsActionsOptionsViewDaily.Checked;
				layout.GetCellLayout(CELL_REMARK).Visible = tsActionsOptionsViewRem.Checked;

				// With separate shift notes, the remark cell of the second or third shift shows
				// only when both remarks and that shift are switched on.
				if (Department.DutyRosterLayoutSettings.SeperateShiftNotes)
				{
					layout.GetCellLayout(CELL_REMARK2).Visible = tsActionsOptionsViewRem.Checked && tsActionsOptionsViewSecond.Checked;
					layout.GetCellLayout(CELL_REMARK3).Visible = tsActionsOptionsViewRem.Checked && tsActionsOptionsViewThird.Checked;
				}

				// The qualification cell needs the qualification, daily and remark options all
				// checked.
				layout.GetCellLayout(CELL_QUALI).Visible = tsActionsOptionsViewQuali.Checked && tsActionsOptionsViewDaily.Checked && tsActionsOptionsViewRem.Checked;
				layout.GetCellLayout(CELL_DUTIES).Visible = tsActionOptionsViewDuties.Checked;
				m_gmRoster.SetUnitLayout(layout, GridUnitType.Data);

				m_gmRoster.ShowNotesSign = true;

				SetVisibilityOfShiftLeader();

				// Called last, after all three layouts (frozen, row, data) are stored.
				m_gmRoster.UpdateGridView();
			}
			finally { fgRoster.EndUpdate(); }

		}

		/// <summary>
		/// Aktualisiert eine Zelle der GridUnit mit dem Namen "name" mit der Summe "sum" unter Angabe der Farbe "sui.Color".
		/// </summary>
		private void UpdateGridSumCell(SumItem sui, string name, GridUnit gu)
		{
			// "#.0#" keeps one or two decimals and no leading zero: 7.5 gives "7.5", 0.25 gives
			// ".25", 0 gives ".0".
			CellData cd = new CellData
			{
				Value = sui.Sum.ToString("#.0#"),
				Style = GetCellStyle(fgRoster, "Frozen", sui.Color),
				ToolTip = sui.ToString()
			};
			// The changed unit has to be written back to the grid manager for the value to take
			// effect.
			gu.Data.SetCellData(name, cd);
			m_gmRoster.SetGridUnit(gu);
		}

		/// <summary>
		/// Erstellt für das gegebene Grid einen neue Style aus baseStyle mit der gegebenen Farbe.
		/// Rückgabe: Der Name des neuen Styles.
		/// </summary>
		private static string GetCellStyle(C1FlexGrid grid, string baseStyle, Color foreColor)
		{
			// An empty or transparent colour needs no own style, so the base style name is
			// returned unchanged.
			if (foreColor.ARGBEquals(Color.Empty) || foreColor.ARGBEquals(Color.Transparent))
			{
				return baseStyle;
			}
            // The style name encodes base style and ARGB value, e.g. red (ToArgb -65536) gives
            // "Frozen ForeColor:-65536"; an existing style of that name is reused, so each colour
            // is added to the grid once.
            var style = $"{baseStyle} ForeColor:{foreColor.ToArgb()}";
			if (!grid.Styles.Contains(style))
			{
				var cs = grid.Styles.Add(style, baseStyle);
				cs.ForeColor = foreColor;
			}

			return style;
		}

		/// <summary>
		/// Fills the frozen rows per day: the functions-sums cell gets the day's totals, and every
		/// other cell name is read as the key of a work area and gets that area's attendance
		/// counts.
		/// </summary>
		private void UpdateFrozenSumRows()
		{
			UnitLayout layout = m_gmRoster.GetUnitLayout(GridUnitType.FrozenRow);
			foreach (var cellname in layout.GetCellNames())
			{
				CellLayout cl = layout.GetCellLayout(cellname);
				if (!cl.Name.Equals(CELL_FUNCTIONS_SUMS))
				{
					// All work-area cells share one switch, the morning flag of DienstProTag.
					bool visible = Department.DienstProTag.IsFlaggedWith(ts_DataDienstplanArten.ts_DienstSumme.morning);
					cl.Visible = visible;

					if (visible)
					{
						GridSelection ga = m_gmRoster.GetGridCoordinates(GridUnitType.FrozenRow);
						var sa = m_dm.GetSchichtanwesenheiten();
						foreach (GridUnit gu in m_gmRoster.GetGridUnit(ga.StartColumn, ga.StartRow, ga.EndColumn, ga.EndRow))
						{
							if (gu.Data == null) gu.Data = new UnitData(GridUnitType.FrozenRow);
							// The cell name is converted to an int, so every cell name other than
							// the functions-sums cell must be numeric.
							var ar = ts_evt.BasicCache.GetDataByPK<ts_DataArbeitsbereich>(ts_BasicData.ts_Arbeitsbereich, Convert.ToInt32(cellname));
							// The day of a unit is the DateTime stored as UserData of the column
							// unit at row 0 of its data column.
							var dat = (DateTime)m_gmRoster.GetGridUnit(gu.Coordinates.DataColumn, 0, GridUnitType.Column).Data.UserData;
							var s = sa.GetSchichtanwesenheit(ar, dat);
							var cd = gu.Data.GetCellData(cellname);
							// A day without attendance data shows zeros; otherwise the early, day,
							// late and night counts are joined, e.g. 2, 3, 1, 0 gives "2 / 3 / 1 /
							// 0".
							if (s == null)
							{
								cd.Value = "0 / 0 / 0 / 0";
							}
							else
							{
								cd.Value = s.NumFrueh + " / " + s.NumTag + " / " + s.NumSpaet + " / " + s.NumNacht;
							}
							gu.Data.SetCellData(cellname, cd);
							m_gmRoster.SetGridUnit(gu);
						}
					}
				}
				else
				{
					bool visible = Department.DienstProTag.IsFlaggedWith(ts_DataDienstplanArten.ts_DienstSumme.functions);
					cl.Visible = visible;

					if (visible)
					{
						GridSelection ga = m_gmRoster.GetGridCoordinates(GridUnitType.FrozenRow);
						var sa = m_dm.GetSchichtanwesenheiten();
						foreach (GridUnit gu in m_gmRoster.GetGridUnit(ga.StartColumn, ga.StartRow, ga.EndColumn, ga.EndRow))
						{
							if (gu.Data == null) gu.Data = new UnitData(GridUnitType.FrozenRow);
							var dat = (DateTime)m_gmRoster.GetGridUnit(gu.Coordinates.DataColumn, 0, GridUnitType.Column).Data.UserData;
							var cd = gu.Data.GetCellData(CELL_FUNCTIONS_SUMS);
							cd.Value = sa.GetSummeFrueh(dat) + " / " + sa.GetSummeTag(dat) + " / " + sa.GetSummeSpaet(dat) + " / " + sa.GetSummeNacht(dat);
							gu.Data.SetCellData(CELL_FUNCTIONS_SUMS, cd);
							m_gmRoster.SetGridUnit(gu);
						}
					}
				}
			}
			// The layout is stored after the loop so the visibility set on each cell takes effect.
			m_gmRoster.SetUnitLayout(layout, GridUnitType.FrozenRow);
		}
		#endregion

		#region Dienstplaneinträge editieren
		/// <summary>
		/// Returns at once for the current mode; otherwise the running edit is ended without cancel
		/// before the new mode's cursor, control or highlight is applied.
		/// </summary>
		private void SetRosterEditMode(GridEditMode mode)
		{
			if (CurGridEditMode == mode) return;
			EndRosterEdit(false);
			CurGridEditMode = mode;
			switch (CurGridEditMode)
			{
				case GridEditMode.Control:
					m_rosterEditCtrl.Visible = true;
					break;
				case GridEditMode.AzTypes:
					fgRoster.Cursor = Cursors.Cross;
					break;
				case GridEditMode.BackColor:
					fgRoster.Cursor = CursorTool.CreateCursor(Jalbeno.Core.ImageResources.paintcan, 2, 14);
					break;
				case GridEditMode.AutoX:
				case GridEditMode.AutoY:
					// The active explorer-bar item is tinted; EndRosterEdit clears the two
					// auto-schedule items by name.
					ebTimes.ActiveItem.Settings.AppearancesSmall.Appearance.BackColor = Color.LightPink;
					fgRoster.HighLight = HighLightEnum.Always;
					break;
				case GridEditMode.Manual:
				case GridEditMode.None:
				// ReSharper disable once RedundantCaseLabel
				default:
					break;
			}
		}

		/// <summary>
		/// Undoes the visuals of the current mode, then always falls back to None; only a cancel
		/// discards the changed-values flag.
		/// </summary>
		private void EndRosterEdit(bool cancel)
		{
			switch (CurGridEditMode)
			{
				case GridEditMode.Manual:
					// In manual mode the grid's own editor is finished, passing the cancel flag.
					fgRoster.FinishEditing(cancel);
					break;
				case GridEditMode.Control:
					m_rosterEditCtrl.Canceled = cancel;
					m_rosterEditCtrl.Visible = false;
					break;
				case GridEditMode.AzTypes:
                case GridEditMode.BackColor:
					fgRoster.Cursor = Cursors.Default;
					break;
				case GridEditMode.AutoX:
				case GridEditMode.AutoY:
					fgRoster.HighLight = HighLightEnum.WithFocus;
					ebTimes.Groups[0].Items["itmAutoScheduleX"].Settings.AppearancesSmall.Appearance.BackColor = Color.Empty;
					ebTimes.Groups[0].Items["itmAutoScheduleY"].Settings.AppearancesSmall.Appearance.BackColor = Color.Empty;
					break;
				case GridEditMode.None:
					// ReSharper disable once RedundantEmptySwitchSection
					break;
			}

			CurGridEditMode = GridEditMode.None;

			if(cancel)
			{
				CurRosterValuesChanged = false;
			}
		}
			#endregion

		protected override void OnViewLoaded()
		{
			LoadSplitterSettings();
		}

		/// <summary>
		/// Each day takes five grid columns after the fixed and frozen ones; with 1 fixed, 2 frozen
		/// and a week starting 7 days after the period start, the result is 3 + 35 = 38.
		/// </summary>
		private int GetColumnIndexOfPlanningWeekStart()
		{
			int col = fgRoster.Cols.Fixed + fgRoster.Cols.Frozen;
			int days = CurrentWeek.Start.Subtract(CurrentPeriod.Start).Days;
			col += 5 * days;
			return col;
		}

		/// <summary>
		/// The scroll handlers are attached before Init, and data and shift toolbar are loaded only
		/// when the division drop-down carries a Tag.
		/// </summary>
		private void frmPersoDienstplan_Load(object sender, EventArgs e)
		{
			ctrlDailyNotesGrid1.Grid.AfterScroll += NotesGrid_AfterScroll;
			rosterHeaderControl.Grid.AfterScroll += fgRosterHeader_AfterScroll;

			Init();
			
			if (tsActionsDivision.Tag != null)
			{
                ReloadData();
                LoadShiftsToolbar();
            }
		}

		/// <summary>
		/// The notes grid is the master here; the flag keeps the handlers of the grids it moves
		/// from aligning back.
		/// </summary>
		private void NotesGrid_AfterScroll(object sender, RangeEventArgs e)
		{
			if (m_isSynchronizing) return;
			m_isSynchronizing = true;
			SynchronizeScrollPosition(ctrlDailyNotesGrid1.Grid, fgRoster);
			SynchronizeScrollPosition(ctrlDailyNotesGrid1.Grid, fgTotals);
			SynchronizeScrollPosition(ctrlDailyNotesGrid1.Grid, rosterHeaderControl.Grid);
			ctrlDailyNotesGrid1.Grid.EndUpdate();
			m_isSynchronizing = false;
		}

		#region Ereignishandler

		/// <summary>
		/// The clicked item's Tag holds the division; it becomes the Department before
		/// DivisionChanged runs.
		/// </summary>
		private void tsActionsDivision_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
		{
			var where = (ts_DataDienstplanArten)e.ClickedItem.Tag;
			this.Department = where;
			DivisionChanged(where);
		}

		/// <summary>
		/// The chosen grid type is kept in the button's Tag; if reloading fails the form is closed.
		/// </summary>
		private void tsActionsGridType_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
		{
			tsActionsGridType.Tag = e.ClickedItem.Tag;
			tsActionsGridType.ToolTipText = e.ClickedItem.Text;
			tsActionsGridType.Text = e.ClickedItem.Text;

			if (!ReloadData()) Close(false);
		}


		/// <summary>
		/// Hier wird sichergestellt, dass die im Kopf angezeigten Wochentage mit den am Dienstplan angezeigten Tagen übereinstimmen.
		/// </summary>
		private void fgRosterHeader_AfterScroll(object sender, RangeEventArgs e)
		{
			// Header scrolling is ignored unless the roster area is visible.
			if (!Department.VisibleAreas.IsFlaggedWith(VisibleAreas.Roster)) return;

			if (m_isSynchronizing) return;
			m_isSynchronizing = true;
			SynchronizeScrollPosition(rosterHeaderControl.Grid, fgRoster);
			SynchronizeScrollPosition(rosterHeaderControl.Grid, fgTotals);
			SynchronizeScrollPosition(rosterHeaderControl.Grid, ctrlDailyNotesGrid1.Grid);
			rosterHeaderControl.Grid.EndUpdate();
			m_isSynchronizing = false;
		}

		/// <summary>
		/// Header and totals are aligned once depending on the visible areas before the flag is
		/// set, then all three grids again with the flag set.
		/// </summary>
		private void fgRoster_AfterScroll(object sender, RangeEventArgs e)
		{
			if (m_isSynchronizing) return;
			if (Department.VisibleAreas.IsFlaggedWith(VisibleAreas.Roster))
			{
				SynchronizeScrollPosition(fgRoster, rosterHeaderControl.Grid);
			}

			if (Department.VisibleAreas.IsFlaggedWith(VisibleAreas.Total))
			{
				SynchronizeScrollPosition(fgRoster, fgTotals);
			}

			m_isSynchronizing = true;
			SynchronizeScrollPosition(fgRoster, rosterHeaderControl.Grid);
			SynchronizeScrollPosition(fgRoster, fgTotals);
			SynchronizeScrollPosition(fgRoster, ctrlDailyNotesGrid1.Grid);

			// In control mode the edit control is moved to the current selection so it stays over
			// its cell after scrolling.
			if (CurGridEditMode == GridEditMode.Control)
			{
				C1FlexGrid g = (C1FlexGrid)sender;
				int col = g.ColSel;
				int row = g.RowSel;
				SetCtrlGridPosition(g, col, row);
			}

			m_isSynchronizing = false;
		}

		/// <summary>
		/// Only the horizontal position is copied; the slave keeps its vertical scroll, and a
		/// hidden master changes nothing.
		/// </summary>
		private void SynchronizeScrollPosition(C1FlexGrid master, C1FlexGrid slave)
		{
			if (!master.Visible) return;
			slave.ScrollPosition = new Point(master.ScrollPosition.X, slave.ScrollPosition.Y);
		}

		/// <summary>
		/// A resized day column sets the width of every non-fixed, non-frozen column, so all day
		/// columns stay equal.
		/// </summary>
		private void fgRoster_AfterResizeColumn(object sender, RowColEventArgs e)
		{
			var width = fgRoster.Cols[e.Col].Width;
			try
			{
				fgRoster.BeginUpdate();
				for (int i = fgRoster.Cols.Fixed + fgRoster.Cols.Frozen; i < fgRoster.Cols.Count; i++)
				{
					if (i != e.Col)
						fgRoster.Cols[i].Width = width;
				}
			}
			finally
			{
				fgRoster.EndUpdate();
			}
		}

		private void tsActionsOptionsView_CheckedChanged(object sender, EventArgs e)
		{
			if (Initializing) return;
			var item = (ToolStripMenuItem)sender;
			// The first-shift item keeps this default; every other item name selects its own cell
			// flag.
			ts_DataDienstplanArten.ts_CellPerShift perShiftData = ts_DataDienstplanArten.ts_CellPerShift.SchichteinsMaxAZZeit;
			switch (item.Name)
			{
				case "tsActionsOptionsViewFirst":
					break;
				case "tsActionsOptionsViewSecond":
					perShiftData = ts_DataDienstplanArten.ts_CellPerShift.SchichtzweiMaxAZZeit;
					break;
				case "tsActionsOptionsViewThird":
					perShiftData = ts_DataDienstplanArten.ts_CellPerShift.SchichtdreiMaxAZZeit;
					break;
				case "tsActionsOptionsViewDaily":
					perShiftData = ts_DataDienstplanArten.ts_CellPerShift.AZZeit;
					break;
				case "tsActionsOptionsViewRem":
					perShiftData = ts_DataDienstplanArten.ts_CellPerShift.Bemerkung;
					break;
				case "tsActionsOptionsViewQuali":
					perShiftData = ts_DataDienstplanArten.ts_CellPerShift.Tagesqualifikation;
					break;
				case "tsActionOptionsViewDuties":
					perShiftData = ts_DataDienstplanArten.ts_CellPerShift.Einsatzbereiche;
					// Checking the duties option reloads the data before the grid is refreshed.
					if (item.Checked) ReloadData();
					break;
			}
			// The XOR runs only when the flag's state differs from the item's Checked, so
			// afterwards Cell has the flag set exactly when the item is checked.
			if (item.Checked == false && (Department.Cell & perShiftData) == perShiftData)
				Department.Cell ^= perShiftData;
			else if (item.Checked == true && (Department.Cell & perShiftData) != perShiftData)
				Department.Cell ^= perShiftData;

			if (perShiftData == ts_DataDienstplanArten.ts_CellPerShift.SchichtzweiMaxAZZeit || perShiftData == ts_DataDienstplanArten.ts_CellPerShift.SchichtdreiMaxAZZeit)
				UpdateHeader();

			UpdateRosterGridView();
			UpdateHeader();

			UpdateTotalsGridView();
		}

		private void fgRoster_BeforeEdit(object sender, RowColEventArgs e)
		{
			C1FlexGrid g = (C1FlexGrid)sender;
			// With 2 frozen columns, columns 0 to 2 are refused, as is any row above the frozen
			// row count.
			if (g.Cols.Frozen > e.Col -1 || g.Rows.Frozen > e.Row)
			{
				e.Cancel = true;
				return;
			}

			GridUnit gu = m_gmRoster.GetGridUnit(e.Col, e.Row);

			if(gu.Data == null || gu.Data.ColumnData == null || gu.Data.RowData == null)
			{
				e.Cancel = true;
				return;
			}

			ts_DataPersContractPerso cs = (ts_DataPersContractPerso)gu.Data.RowData;
			DateTime d = (DateTime)gu.Data.ColumnData;

			// Locked days of the contract are refused and no cell editor is kept.
			if(gu.Data != null && m_dm.IsLocked(d,cs.Vertrag))
			{
				CurRosterCellEditor = CellEditorType.None;
				e.Cancel = true;
				return;
			}

			CellEditorType cet = gu.Layout.GetCellLayout(gu.Coordinates.RelativeColumn, gu.Coordinates.RelativeRow).CellEditorType;
			switch (cet)
			{
				case CellEditorType.None:
					e.Cancel = true;
					break;
				case CellEditorType.Numeric:
					// Wechsel zwischen verschiedenen Grids im gleichen Ausschnittsbereich
					// ist sonst nicht möglich
					if (g.ColSel == -1) return;
					break;
			}

			CurRosterCellEditor = cet;

			// In control mode the editor type is still recorded, but the grid's built-in editor is
			// cancelled.
			if (CurGridEditMode == GridEditMode.Control)
				e.Cancel = true;
		}

		/// <summary>
		/// The entry is cached in the unit's UserData; on the first call it is fetched from m_dm
		/// for the row's contract and the column's date.
		/// </summary>
		[NotNull]
		private ts_DataDienstplanEintrag GetDienstplaneintrag([NotNull]GridUnit gu)
		{
			var entry = (ts_DataDienstplanEintrag)gu.Data.UserData;
			if (entry == null)
			{
				entry = m_dm.GetDienstplanEintrag(((ts_DataPersContractPerso)gu.Data.RowData).Vertrag, (DateTime)gu.Data.ColumnData, true);
				gu.Data.UserData = entry;
			}
			return entry;
		}
		#endregion
	}
}
