/*
 * Lays out and fills the cell grids of the duty roster form. The roster grid has one row per
 * contract and one column per date, and the totals grid shows quota against actual staffing per
 * work-area group and day. The Init methods build unit layouts through the grid managers
 * m_gmRoster and m_gmTotals. InitTotalsGrid reads the roster's cell unit width, so it depends on
 * InitRosterGrid having run first. UpdateRosterCellData fills sums, formula sums and the day cells
 * through SetDienstplanEintrag2GridUnit. That method takes shift values from the roster entry in
 * the roster's module and from the person's cast entries in any other module.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Common.Logging;
using C1.Win.C1FlexGrid;
using Infragistics.Win;
using Jalbeno.Core.Commands;
using Jalbeno.Core.Forms.Regions;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.DataClasses.Perso;
using Jalbeno.DataClasses.Perso.Anforderung;
using Jalbeno.DataClasses.Personal;
using Jalbeno.DataClasses.Security;
using Jalbeno.DataClasses.Formulas;
using Jalbeno.Framework;
using Jalbeno.Framework.Annotations;
using Jalbeno.Framework.Extensions;
using Jalbeno.Framework.Forms.GridManager;
using Jalbeno.Framework.Tools;
using Jalbeno.Perso;
using Jalbeno.Perso.EinsatzPlan;
using Jalbeno.Perso.Forms.Properties;
using Jalbeno.Framework.Matrix;
namespace Jalbeno.Perso.EinsatzPlan
{
	public partial class frmPersoDienstplan : ViewBase, IConfigurable<IViewConfiguration>
	{
		/// <summary>
		/// Handles a saved roster entry. Because the duties column is built from m_cast, a
		/// successful re-plan has to be followed by a cast refresh before the grid shows the new
		/// duties.
		/// </summary>
		private void m_dm_EintragSaved(object sender, DienstplanEventArgs e)
		{
			// Auto-planning of duties runs only in the roster's (Dienstplan) module, with auto-scheduling enabled,
			// and only when the last save changed nothing but shift times. Any other save leaves
			// the assigned duties as they are.
			if (this.Department.Gruppe.Modul == ts_Module.Dienstplan && this.m_performAutoScheduleTasks && e.Eintrag.OnlyShiftTimesHaveChangedOnLastSave)
			{
				// The planner works on the saved entry alone. Its calls run in a fixed order:
				// LoadData first, then PlanBestMatchingDuties, then RemoveOrphanedDuties.
				DienstAufgabenPlaner dienstAufgabenPlaner = new DienstAufgabenPlaner(e.Eintrag);
				dienstAufgabenPlaner.LoadData();
				dienstAufgabenPlaner.PlanBestMatchingDuties();
				dienstAufgabenPlaner.RemoveOrphanedDuties();
				if (this.tsActionOptionsViewDuties.Checked)
				{
					// Only the cast of the saved person and day is reloaded. The refresh is
					// skipped when duties are hidden, because SetDienstplanEintrag2GridUnit fills
					// CellDuties only while this option is checked.
					this.m_cast.Refresh(e.Eintrag.Vertrag.Person, this.m_spm.GetActivitiesOfDay(e.Eintrag.Datum), e.Eintrag.Datum);
				}
			}
		}

		/// <summary>
		/// Builds the three unit layouts only when ClearLayout returns true. Otherwise the existing
		/// totals layout stays as it is.
		/// </summary>
		private void InitTotalsGrid()
		{
			if (this.m_gmTotals.ClearLayout())
			{
				UnitLayout unitLayout = new UnitLayout(1, 1)
				{
					CellCaptions = true
				};
				unitLayout.AddCellLayout("FixedRowsDate", string.Empty, CellEditorType.None, 1, 1, 0, 20, CellType.Memo);
				this.m_gmTotals.SetUnitLayout(unitLayout, GridUnitType.FixedRows);
				// The totals' fixed column gets the width of one roster cell unit. If the roster
				// has no cell layout yet, the width stays 0.
				unitLayout = this.m_gmRoster.GetUnitLayout(GridUnitType.Cells);
				int cellUnitWidth = 0;
				if (unitLayout != null)
				{
					cellUnitWidth = unitLayout.GetUnitWidth();
				}
				unitLayout = new UnitLayout(1, 1)
				{
					CellCaptions = true
				};
				unitLayout.AddCellLayout("FixedColsTotal", string.Empty, CellEditorType.None, 1, 1, cellUnitWidth, -1, CellType.Fixed);
				this.m_gmTotals.SetUnitLayout(unitLayout, GridUnitType.FixedCols);
				// Three stacked cells per group and day. LoadTotalsData fills them with the early,
				// day and evening quota/actual pairs in that order.
				unitLayout = new UnitLayout(3, 1)
				{
					CellCaptions = false,
					DataOrder = DataOrderType.Ver
				};
				unitLayout.AddCellLayout("CellTotal_first", Resources.frmPersoDeinstplan_TotalCaption, CellEditorType.None, 1, 1, -1, -1, CellType.Normal);
				unitLayout.AddCellLayout("CellTotal_second", Resources.frmPersoDeinstplan_TotalCaption, CellEditorType.None, 1, 1, -1, -1, CellType.Normal);
				unitLayout.AddCellLayout("CellTotal_third", Resources.frmPersoDeinstplan_TotalCaption, CellEditorType.None, 1, 1, -1, -1, CellType.Normal);
				this.m_gmTotals.SetUnitLayout(unitLayout, GridUnitType.Cells);
			}
		}

		/// <summary>
		/// Rebuilds the roster layout only when ClearLayout succeeds. In both branches the span
		/// products of the cells fill the unit exactly. A 5x2 unit holds 1+1+1+1+2+3+1 = 10 slots,
		/// or 1+1+1+1+2+1+1+1+1 = 10 with separate notes, and a 3x3 unit holds 1+1+1+1+1+1+1+2 = 9.
		/// </summary>
		private void InitRosterGrid()
		{
			if (this.m_gmRoster.ClearLayout())
			{
				UnitLayout unitLayout;
				if (!this.Department.ShowShiftsInRows)
				{
					unitLayout = new UnitLayout(5, 2)
					{
						CellCaptions = false,
						DataOrder = DataOrderType.Hor
					};
					unitLayout.AddCellLayout("CellFirstShift", Resources.frmPersoDeinstplan_FirstShiftCaption, CellEditorType.Time, 1, 1, this.ShiftColWidth, 30, CellType.Normal);
					unitLayout.AddCellLayout("CellSecondShift", Resources.frmPersoDeinstplan_SecondShiftCaption, CellEditorType.Time, 1, 1, this.ShiftColWidth, 0, CellType.Normal);
					unitLayout.AddCellLayout("CellThirdShift", Resources.frmPersoDeinstplan_ThridShiftCaption, CellEditorType.Time, 1, 1, this.ShiftColWidth, 0, CellType.Normal);
					unitLayout.AddCellLayout("CellDailyWork", Resources.frmPersoDeinstplan_DailyWorkingTimeCaption, CellEditorType.None, 1, 1, this.WorkTimeColWidth, 0, CellType.Normal, CellDisplayType.TextAndImage);
					unitLayout.AddCellLayout("CellDuties", Resources.frmPersoDeinstplan_DutiesCaption, CellEditorType.None, 1, 2, 150, 0, CellType.Normal);
					if (this.Department.DutyRosterLayoutSettings.SeperateShiftNotes)
					{
						unitLayout.AddCellLayout("CellRemark", Resources.frmPersoDeinstplan_DescriptionCaption, CellEditorType.Text, 1, 1, 0, 0, CellType.Memo);
						unitLayout.AddCellLayout("CellRemark2", Resources.frmPersoDeinstplan_DescriptionCaption, CellEditorType.Text, 1, 1, 0, 0, CellType.Memo);
						unitLayout.AddCellLayout("CellRemark3", Resources.frmPersoDeinstplan_DescriptionCaption, CellEditorType.Text, 1, 1, 0, 0, CellType.Memo);
					}
					else
					{
						unitLayout.AddCellLayout("CellRemark", Resources.frmPersoDeinstplan_DescriptionCaption, CellEditorType.Text, 3, 1, 0, 0, CellType.Memo);
					}
					unitLayout.AddCellLayout("CellQualification", Resources.frmPersoDeinstplan_QualificationCaption, CellEditorType.None, 1, 1, 0, 0, CellType.Fixed);
				}
				else
				{
					// This layout defines CellRemark2 and CellRemark3, so the flag is forced on.
					// Without it, SetDienstplanEintrag2GridUnit would never fill those two cells.
					this.Department.DutyRosterLayoutSettings.SeperateShiftNotes = true;
					unitLayout = new UnitLayout(3, 3)
					{
						CellCaptions = false,
						DataOrder = DataOrderType.Hor
					};
					unitLayout.AddCellLayout("CellFirstShift", Resources.frmPersoDeinstplan_FirstShiftCaption, CellEditorType.Time, 1, 1, this.ShiftColWidth, 30, CellType.Normal);
					unitLayout.AddCellLayout("CellRemark", Resources.frmPersoDeinstplan_DescriptionCaption, CellEditorType.Text, 1, 1, this.ShiftColWidth / 2, 0, CellType.Normal);
					unitLayout.AddCellLayout("CellDailyWork", Resources.frmPersoDeinstplan_DailyWorkingTimeCaption, CellEditorType.None, 1, 1, this.WorkTimeColWidth, 0, CellType.Normal, CellDisplayType.TextAndImage);
					unitLayout.AddCellLayout("CellSecondShift", Resources.frmPersoDeinstplan_SecondShiftCaption, CellEditorType.Time, 1, 1, this.ShiftColWidth, 0, CellType.Memo);
					unitLayout.AddCellLayout("CellRemark2", Resources.frmPersoDeinstplan_DescriptionCaption, CellEditorType.Text, 1, 1, this.ShiftColWidth / 2, 0, CellType.Normal);
					unitLayout.AddCellLayout("CellDuties", Resources.frmPersoDeinstplan_DutiesCaption, CellEditorType.None, 1, 1, 0, 0, CellType.Normal);
					unitLayout.AddCellLayout("CellThirdShift", Resources.frmPersoDeinstplan_ThridShiftCaption, CellEditorType.Time, 1, 1, this.ShiftColWidth, 0, CellType.Memo);
					unitLayout.AddCellLayout("CellRemark3", Resources.frmPersoDeinstplan_DescriptionCaption, CellEditorType.Text, 2, 1, this.ShiftColWidth / 2, 0, CellType.Normal);
				}
				this.m_gmRoster.SetUnitLayout(unitLayout, GridUnitType.Cells);
				unitLayout = new UnitLayout(1, 2)
				{
					CellCaptions = true
				};
				// Two header cells per date column, the date and the weekday, above a single name
				// column per contract row.
				unitLayout.AddCellLayout("FixedRowsDate", string.Empty, CellEditorType.None, 1, 1, 0, 0, CellType.Fixed);
				unitLayout.AddCellLayout("FixedRowsDayweek", string.Empty, CellEditorType.None, 1, 1, 0, 0, CellType.Fixed);
				this.m_gmRoster.SetUnitLayout(unitLayout, GridUnitType.FixedRows);
				unitLayout = new UnitLayout(1, 1)
				{
					CellCaptions = true
				};
				unitLayout.AddCellLayout("FixedColsContract", string.Empty, CellEditorType.None, 1, 1, this.NameColWidth, 0, CellType.Fixed);
				this.m_gmRoster.SetUnitLayout(unitLayout, GridUnitType.FixedCols);
				this.fgRoster.Styles.Editor.BackColor = Color.White;
				this.fgRoster.Styles.Editor.ForeColor = Color.Black;
			}
		}

		/// <summary>
		/// Moves the edit control next to the selected cell. A row or column of -1 means nothing is
		/// selected, and the control is left where it is.
		/// </summary>
		private void SetCtrlGridPosition(C1FlexGrid grid, int colSel, int rowSel)
		{
			if (rowSel != -1 && colSel != -1)
			{
				Control rosterEditCtrl = this.m_rosterEditCtrl;
				// The height is reset on every call, so a shrink from an earlier, cramped position
				// does not carry over.
				rosterEditCtrl.Height = 148;
				Rectangle scrollArea = new Rectangle(grid.Cols[grid.Cols.Fixed].Left, grid.Rows[grid.Rows.Fixed].Top, grid.ScrollableRectangle.Right, grid.ScrollableRectangle.Bottom);
				// Cell bounds are shifted by the scroll position. A column width of -1 stands for
				// an automatic width, for which 80 pixels is assumed.
				Rectangle cellBounds = new Rectangle(grid.Cols[colSel].Left + grid.ScrollPosition.X, grid.Rows[rowSel].Top + grid.ScrollPosition.Y, (grid.Cols[colSel].Width == -1) ? 80 : grid.Cols[colSel].Width, grid.Rows[rowSel].Bottom - grid.Rows[rowSel].Top);
				int left;
				// Horizontally the control starts at the cell. It is moved left when it would
				// overflow on the right, and clamped to the scrollable area when the cell is
				// scrolled partly out of view.
				if (cellBounds.Left + rosterEditCtrl.Width > scrollArea.Right)
				{
					left = scrollArea.Width - rosterEditCtrl.Width;
				}
				else
				{
					if (cellBounds.Left < scrollArea.Left)
					{
						left = scrollArea.Left;
					}
					else
					{
						left = cellBounds.Left;
					}
				}
				int top;
				// Vertically the control goes below the cell, or above it when it would overflow
				// the bottom.
				if (cellBounds.Bottom + rosterEditCtrl.Height > scrollArea.Bottom)
				{
					top = cellBounds.Top - rosterEditCtrl.Height;
				}
				else
				{
					if (cellBounds.Top < scrollArea.Top)
					{
						top = scrollArea.Top;
					}
					else
					{
						top = cellBounds.Bottom;
					}
				}
				// Placing the control above can give a negative top. For example, a cell at top
				// 100 with the 148-pixel control gives top -48, so the height shrinks to 100 and
				// top becomes 0.
				if (top < 0)
				{
					rosterEditCtrl.Height += top;
					top = 0;
				}
				else
				{
					if (top + rosterEditCtrl.Height > grid.Height)
					{
						// Clips the control so it ends at the grid's lower edge.
						rosterEditCtrl.Height = grid.Height - top;
					}
				}
				rosterEditCtrl.Left = left;
				rosterEditCtrl.Top = top;
			}
		}

		/// <summary>
		/// Units without Data are skipped, because the single-unit overload reads Data without a
		/// null check.
		/// </summary>
		private void UpdateRosterCellData(IEnumerable<GridUnit> units)
		{
			foreach (GridUnit gridUnit in units)
			{
				if (gridUnit.Data != null)
				{
					this.UpdateRosterCellData(gridUnit);
				}
			}
		}

		/// <summary>
		/// Needs RowData to be a ts_DataPersContractPerso and ColumnData to be a DateTime. The
		/// casts throw on anything else, and a unit without row data is left untouched.
		/// </summary>
		private void UpdateRosterCellData(GridUnit unit)
		{
			GridUnit gridUnit = unit;
			if (gridUnit.Data.RowData != null)
			{
				ts_DataPersContract vertrag = ((ts_DataPersContractPerso)gridUnit.Data.RowData).Vertrag;
				DateTime date = (DateTime)gridUnit.Data.ColumnData;
				IDutyRosterRow dutyRosterRow = this.m_dm.GetDutyRosterRow(vertrag);
				int dataRow = gridUnit.Coordinates.DataRow;
				if (this.Department.PrintPermission.IsFlaggedWith(DienstplanArtenPermission.ShowSums))
				{
					// Lists every eSum value. Each one that is flagged as a visible sum column and
					// is not None writes a cell named after the enum value.
					IList<KeyValuePair<eSum, string>> sums = ts_Tools.EnumToList<eSum>(new eSum[0]);
					foreach (KeyValuePair<eSum, string> sumEntry in sums)
					{
						if (sumEntry.Key != eSum.None && this.Department.SumColVisible.IsFlaggedWith(sumEntry.Key))
						{
							// Every sum uses the sum unit at column 0 of this data row. The sums
							// differ only in the cell name they write, and the section flags come
							// from the roster row.
							GridUnit sumUnit = this.m_gmRoster.GetGridUnit(0, dataRow, GridUnitType.SumCols);
							sumUnit.Data.IsStartOfSection = dutyRosterRow.IsStartOfSection;
							sumUnit.Data.IsEndOfSection = dutyRosterRow.IsEndOfSection;
							this.UpdateGridSumCell(dutyRosterRow.GetSum(sumEntry.Key), sumEntry.Key.ToString(), sumUnit);
						}
					}
					// Formula sums for the contract are loaded before GetFormulaSum reads them.
					// Each formula writes a cell named after its configuration into the same sum
					// unit.
					this.m_dm.LoadShiftFormulas(this.Department.FormulaConfigurations, vertrag);
					foreach (ts_DataFormulaConfiguration formulaConfiguration in this.Department.FormulaConfigurations)
					{
						GridUnit formulaUnit = this.m_gmRoster.GetGridUnit(0, dataRow, GridUnitType.SumCols);
						formulaUnit.Data.IsStartOfSection = dutyRosterRow.IsStartOfSection;
						formulaUnit.Data.IsEndOfSection = dutyRosterRow.IsEndOfSection;
						this.UpdateGridSumCell(dutyRosterRow.GetFormulaSum(formulaConfiguration), formulaConfiguration.Name, formulaUnit);
					}
				}
				// A null entry is passed on as it is. SetDienstplanEintrag2GridUnit then fills
				// only the duties and daily work cells.
				ts_DataDienstplanEintrag entry = gridUnit.Data.UserData as ts_DataDienstplanEintrag;
				this.SetDienstplanEintrag2GridUnit(gridUnit.Data, entry, date, vertrag);
				this.m_gmRoster.SetGridUnit(gridUnit);
				// Frozen sum rows are recomputed once per updated unit, after the unit has been
				// written back.
				this.UpdateFrozenSumRows();
			}
		}

		/// <summary>
		/// Returns an empty cell and 0 minutes when the contract is null, the date is the default
		/// value, or there is no cast list.
		/// </summary>
		private CellData GetDutiesCellData(DateTime date, ts_DataPersContract contract, out int castMinutes)
		{
			CellData result = default(CellData);
			castMinutes = 0;
			if (contract != null)
			{
				if (date != default(DateTime))
				{
					IList<ts_DataBesetzungData> cast = this.m_cast.GetCast(contract.Person, date);
					if (cast != null)
					{
						if (this.Department.Gruppe.Modul != ts_Module.Dienstplan)
						{
							int minutest = 0;
							// Outside the roster's module the delegate both sums the minutes and
							// returns the short type name. For example, entries of 90 and 120
							// minutes give two names joined by "/" and 210 minutes.
							result.Value = cast.JoinToString("/", delegate(ts_DataBesetzungData n)
							{
								minutest += (int)n.Period.GetTimeSpan().TotalMinutes;
								return n.Auff.AuffTyp.ShortName;
							});
							castMinutes = minutest;
						}
						else
						{
							// In the roster's module each cast entry gets its own line with start
							// time, stage short name and role, and castMinutes stays 0.
							result.Value = cast.JoinToString("\n", (ts_DataBesetzungData n) => n.Auff.VonZeit.ToShortTimeString().AddWithSpace(n.Auff.Buehne.ShortName.AddWithSpace(n.Rolle)));
						}
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Fills a unit's cells for one contract and date. Shift, remark and image cells are set
		/// only when their data exists, but CellDailyWork is always set, with 0 minutes when
		/// nothing contributes.
		/// </summary>
		private void SetDienstplanEintrag2GridUnit([NotNull] UnitData ud, [CanBeNull] ts_DataDienstplanEintrag dpe, DateTime date, [NotNull] ts_DataPersContract contract)
		{
			int dailyMinutes = 0;
			Image image = null;
			if (this.Department.Gruppe.Modul == ts_Module.Dienstplan)
			{
				if (dpe != null)
				{
					CellData firstShiftCell = this.CreateCellData(dpe, ts_Schicht.Early);
					CellData secondShiftCell = this.CreateCellData(dpe, ts_Schicht.Day);
					CellData thirdShiftCell = this.CreateCellData(dpe, ts_Schicht.Late);
					ud.SetCellData("CellFirstShift", firstShiftCell);
					ud.SetCellData("CellSecondShift", secondShiftCell);
					ud.SetCellData("CellThirdShift", thirdShiftCell);
					CellData remarkCell = new CellData
					{
						Value = dpe.Bemerkung
					};
					ud.SetCellData("CellRemark", remarkCell);
					if (this.Department.DutyRosterLayoutSettings.SeperateShiftNotes)
					{
						CellData remark2Cell = new CellData
						{
							Value = dpe.ShiftNote2
						};
						ud.SetCellData("CellRemark2", remark2Cell);
						CellData remark3Cell = new CellData
						{
							Value = dpe.ShiftNote3
						};
						ud.SetCellData("CellRemark3", remark3Cell);
					}
					image = DutyRosterTools.GetTimeImage(dpe);
					// In the roster's module, working time comes from the entry, and cast minutes are added only
					// while duties are shown.
					dailyMinutes = dpe.TotalWorkingMinutes;
				}
				if (this.tsActionOptionsViewDuties.Checked)
				{
					int dutiesCastMinutes;
					ud.SetCellData("CellDuties", this.GetDutiesCellData(date, contract, out dutiesCastMinutes));
					dailyMinutes += dutiesCastMinutes;
				}
			}
			else
			{
				// Outside the roster's module the three shift cells show cast entries instead of
				// shifts.
				IList<ts_DataBesetzungData> cast = this.m_cast.GetCast(contract.Person, date);
				if (cast != null)
				{
					int position = 1;
					int castMinutes = 0;
					// Take runs before OrderBy. The first three entries of the list are kept and
					// then sorted by start time. For example, entries at 19:00, 10:00, 14:00 and
					// 08:00 fill the cells with 10:00, 14:00 and 19:00, and the 08:00 entry is
					// left out of both the cells and the minutes.
					using (IEnumerator<ts_DataBesetzungData> enumerator = cast.Take(3).OrderBy((ts_DataBesetzungData n) => n.Start).GetEnumerator())
					{
						while (enumerator.MoveNext())
						{
							ts_DataBesetzungData castEntry = enumerator.Current;
							castMinutes += (int)castEntry.Period.GetTimeSpan().TotalMinutes;
							CellData castCell = new CellData
							{
								Value = castEntry.Times(ts_TimeFormat.FVT).AddWithSpace(castEntry.Auff.AuffTyp.ShortName).AddWithSpace(castEntry.Auff.ProductionCode).AddWithBrackets(castEntry.Auff.Buehne.ShortName)
							};
							// The position selects the target cell. Fewer than three entries leave
							// the remaining shift cells unset.
							switch (position)
							{
							case 1:
								ud.SetCellData("CellFirstShift", castCell);
								break;
							case 2:
								ud.SetCellData("CellSecondShift", castCell);
								break;
							case 3:
								ud.SetCellData("CellThirdShift", castCell);
								break;
							}
							position++;
						}
					}
					dailyMinutes += castMinutes;
				}
			}
			// The time image exists only for a roster entry in the roster's module. Otherwise the
			// cell shows the hours alone.
			CellData dailyWorkCell = new CellData
			{
				Value = dailyMinutes.ToHourString(),
				Image = image
			};
			ud.SetCellData("CellDailyWork", dailyWorkCell);
		}

		/// <summary>
		/// Builds one shift cell. Text, style, colors and font style all come from the style
		/// manager for the same entry and shift.
		/// </summary>
		private CellData CreateCellData(ts_DataDienstplanEintrag dpe, ts_Schicht shift)
		{
			BackAndForeColor displayColor = this.m_dutyRosterStyleManager.GetDisplayColor(dpe, shift);
			FontStyle fontStyle = this.m_dutyRosterStyleManager.GetFontStyle(dpe, shift);
			CellData result = new CellData
			{
				Value = dpe.SchichtToString(shift),
				Style = this.m_dutyRosterStyleManager.GetShiftStyle(this.Department, dpe, shift),
				ForeColor = displayColor.ForeColor,
				BackColor = displayColor.BackColor,
				FontStyle = fontStyle
			};
			return result;
		}

		/// <summary>
		/// Fills the totals grid only when the demand plan option is checked and the form is not
		/// initializing. EndUpdate sits in finally, so grid updates resume even when loading
		/// throws.
		/// </summary>
		private void LoadTotalsData()
		{
			try
			{
				this.fgTotals.BeginUpdate();
				if (this.tsmiBedarfsplan.Checked && !this.m_initializing)
				{
					DateTime start = this.CurrentPeriod.Start;
					int days = this.Days;
					AuffuehrungsanforderungenManager auffuehrungsanforderungenManager = this.m_spm.GetAuffuehrungsanforderungenManager();
					ts_DataABGruppe[] arbeitsbereichsgruppen = auffuehrungsanforderungenManager.Arbeitsbereichsgruppen;
					// The grid is sized as days by work-area groups. Each day i writes its date
					// header at (i, 0), and the group captions are written only during the first
					// day's pass, at (0, j).
					this.m_gmTotals.ApplyGridLayout(days, arbeitsbereichsgruppen.Length);
					for (int i = 0; i < days; i++)
					{
						DateTime dt = start.AddDays(i);
						UnitData unitData = new UnitData(GridUnitType.FixedRows)
						{
							UserData = dt
						};
						CellData cellData = new CellData
						{
							Value = dt.ToShortDateString()
						};
						unitData.SetCellData("FixedRowsDate", cellData);
						this.m_gmTotals.SetUnitData(unitData, i, 0);
						MatrixplanColumn<ts_DataABGruppe, DateTime, Auffuehrungsanforderung> columnByIndex = auffuehrungsanforderungenManager.GetColumnByIndex(i);
						for (int j = 0; j < arbeitsbereichsgruppen.Length; j++)
						{
							if (i == 0)
							{
								unitData = new UnitData(GridUnitType.FixedCols)
								{
									UserData = arbeitsbereichsgruppen[j]
								};
								cellData = new CellData
								{
									Value = arbeitsbereichsgruppen[j].Name
								};
								unitData.SetCellData("FixedColsTotal", cellData);
								this.m_gmTotals.SetUnitData(unitData, i, j);
							}
							// Each demand cell shows quota/actual per shift. For example,
							// SollFrueh 3 and IstFrueh 2 give "3/2" with the red style.
							Auffuehrungsanforderung dataByIndex = columnByIndex.GetDataByIndex(j);
							unitData = new UnitData(GridUnitType.Cells)
							{
								UserData = dataByIndex
							};
							cellData = new CellData
							{
								Value = dataByIndex.SollFrueh + "/" + dataByIndex.IstFrueh,
								Style = frmPersoDienstplan.GetTotalsCellStyle(dataByIndex.SollFrueh, dataByIndex.IstFrueh)
							};
							unitData.SetCellData("CellTotal_first", cellData);
							cellData = new CellData
							{
								Value = dataByIndex.SollTag + "/" + dataByIndex.IstTag,
								Style = frmPersoDienstplan.GetTotalsCellStyle(dataByIndex.SollTag, dataByIndex.IstTag)
							};
							unitData.SetCellData("CellTotal_second", cellData);
							cellData = new CellData
							{
								Value = dataByIndex.SollAbend + "/" + dataByIndex.IstAbend,
								Style = frmPersoDienstplan.GetTotalsCellStyle(dataByIndex.SollAbend, dataByIndex.IstAbend)
							};
							unitData.SetCellData("CellTotal_third", cellData);
							this.m_gmTotals.SetUnitData(unitData, i, j);
						}
					}
					if (this.tsmiBedarfsplan.Checked)
					{
						this.m_gmTotals.UpdateGridView();
					}
				}
			}
			finally
			{
				this.fgTotals.EndUpdate();
			}
		}

		/// <summary>
		/// Picks the totals cell style. A quota above the actual count gives red, an equal count
		/// gives yellow (2/2), and an actual count above the quota gives green (2/3).
		/// </summary>
		private static string GetTotalsCellStyle(int quota, int actual)
		{
			string result;
			if (quota > actual)
			{
				result = "CELL_STYLE_RED";
			}
			else
			{
				if (quota == actual)
				{
					result = "CELL_STYLE_YELLOW";
				}
				else
				{
					result = "CELL_STYLE_GREEN";
				}
			}
			return result;
		}
	}
}
