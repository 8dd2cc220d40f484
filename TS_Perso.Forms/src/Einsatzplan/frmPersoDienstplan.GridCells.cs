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
		private void m_dm_EintragSaved(object sender, DienstplanEventArgs e)
		{
			// Auto-planning of duties runs only in the roster's (Dienstplan) module, with auto-scheduling enabled,
			// and only when the last save changed nothing but shift times. Any other save leaves
			// the assigned duties as they are.
			bool flag = this.Department.Gruppe.Modul != ts_Module.Dienstplan || !this.m_performAutoScheduleTasks || !e.Eintrag.OnlyShiftTimesHaveChangedOnLastSave;
			if (!flag)
			{
				DienstAufgabenPlaner dienstAufgabenPlaner = new DienstAufgabenPlaner(e.Eintrag);
				dienstAufgabenPlaner.LoadData();
				// Matching must run before orphan removal, so duties that still fit a shift are
				// kept rather than dropped and re-added.
				dienstAufgabenPlaner.PlanBestMatchingDuties();
				dienstAufgabenPlaner.RemoveOrphanedDuties();
				bool flag3 = this.tsActionOptionsViewDuties.Checked;
				if (flag3)
				{
					this.m_cast.Refresh(e.Eintrag.Vertrag.Person, this.m_spm.GetActivitiesOfDay(e.Eintrag.Datum), e.Eintrag.Datum);
				}
			}
		}

		private void InitTotalsGrid()
		{
			bool flag = !this.m_gmTotals.ClearLayout();
			if (!flag)
			{
				UnitLayout unitLayout = new UnitLayout(1, 1)
				{
					CellCaptions = true
				};
				unitLayout.AddCellLayout("FixedRowsDate", string.Empty, CellEditorType.None, 1, 1, 0, 20, CellType.Memo);
				this.m_gmTotals.SetUnitLayout(unitLayout, GridUnitType.FixedRows);
				// The totals fixed column takes the width of a roster cell unit so both grids line
				// up; it falls back to 0 when the roster layout has not been set yet, so
				// InitRosterGrid is expected to run first.
				unitLayout = this.m_gmRoster.GetUnitLayout(GridUnitType.Cells);
				int num = 0;
				bool flag2 = unitLayout != null;
				if (flag2)
				{
					num = unitLayout.GetUnitWidth();
				}
				unitLayout = new UnitLayout(1, 1)
				{
					CellCaptions = true
				};
				unitLayout.AddCellLayout("FixedColsTotal", string.Empty, CellEditorType.None, 1, 1, num, -1, CellType.Fixed);
				this.m_gmTotals.SetUnitLayout(unitLayout, GridUnitType.FixedCols);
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

		private void InitRosterGrid()
		{
			bool flag = !this.m_gmRoster.ClearLayout();
			if (!flag)
			{
				bool flag2 = !this.Department.ShowShiftsInRows;
				UnitLayout unitLayout;
				if (flag2)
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
					// The duties cell spans two units of the five-by-two grid.
					unitLayout.AddCellLayout("CellDuties", Resources.frmPersoDeinstplan_DutiesCaption, CellEditorType.None, 1, 2, 150, 0, CellType.Normal);
					bool seperateShiftNotes = this.Department.DutyRosterLayoutSettings.SeperateShiftNotes;
					if (seperateShiftNotes)
					{
						unitLayout.AddCellLayout("CellRemark", Resources.frmPersoDeinstplan_DescriptionCaption, CellEditorType.Text, 1, 1, 0, 0, CellType.Memo);
						unitLayout.AddCellLayout("CellRemark2", Resources.frmPersoDeinstplan_DescriptionCaption, CellEditorType.Text, 1, 1, 0, 0, CellType.Memo);
						unitLayout.AddCellLayout("CellRemark3", Resources.frmPersoDeinstplan_DescriptionCaption, CellEditorType.Text, 1, 1, 0, 0, CellType.Memo);
					}
					else
					{
						// With a single remark, one memo cell spans three units instead of three
						// separate cells.
						unitLayout.AddCellLayout("CellRemark", Resources.frmPersoDeinstplan_DescriptionCaption, CellEditorType.Text, 3, 1, 0, 0, CellType.Memo);
					}
					unitLayout.AddCellLayout("CellQualification", Resources.frmPersoDeinstplan_QualificationCaption, CellEditorType.None, 1, 1, 0, 0, CellType.Fixed);
				}
				else
				{
					// The rows layout always creates CellRemark2 and CellRemark3.
					// SetDienstplanEintrag2GridUnit fills those cells only when SeperateShiftNotes
					// is set, so the flag is forced on here, which also changes the department
					// setting itself.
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

		private void SetCtrlGridPosition(C1FlexGrid grid, int colSel, int rowSel)
		{
			// -1 means no selection; the editor is then left where it is.
			bool flag = rowSel == -1 || colSel == -1;
			if (!flag)
			{
				Control rosterEditCtrl = this.m_rosterEditCtrl;
				// The height is reset on every call because the clamping below may have shrunk it
				// last time.
				rosterEditCtrl.Height = 148;
				Rectangle rectangle = new Rectangle(grid.Cols[grid.Cols.Fixed].Left, grid.Rows[grid.Rows.Fixed].Top, grid.ScrollableRectangle.Right, grid.ScrollableRectangle.Bottom);
				// Cell positions are shifted by the scroll offset. A column width of -1 (auto
				// size) is replaced by 80 pixels so the placement maths has a real width.
				Rectangle rectangle2 = new Rectangle(grid.Cols[colSel].Left + grid.ScrollPosition.X, grid.Rows[rowSel].Top + grid.ScrollPosition.Y, (grid.Cols[colSel].Width == -1) ? 80 : grid.Cols[colSel].Width, grid.Rows[rowSel].Bottom - grid.Rows[rowSel].Top);
				int num;
				// If the editor would run past the right edge of the scrollable area, it is
				// right-aligned to that area. If the cell starts left of the first scrollable
				// column, the editor snaps to that column. Otherwise it starts at the cell's left
				// edge.
				bool flag2 = rectangle2.Left + rosterEditCtrl.Width > rectangle.Right;
				if (flag2)
				{
					num = rectangle.Width - rosterEditCtrl.Width;
				}
				else
				{
					bool flag3 = rectangle2.Left < rectangle.Left;
					if (flag3)
					{
						num = rectangle.Left;
					}
					else
					{
						num = rectangle2.Left;
					}
				}
				int num2;
				// The editor opens below the cell and flips above it when it would overflow the
				// bottom. When the cell is above the scrollable area, it is pinned to that area's
				// top instead.
				bool flag4 = rectangle2.Bottom + rosterEditCtrl.Height > rectangle.Bottom;
				if (flag4)
				{
					num2 = rectangle2.Top - rosterEditCtrl.Height;
				}
				else
				{
					bool flag5 = rectangle2.Top < rectangle.Top;
					if (flag5)
					{
						num2 = rectangle.Top;
					}
					else
					{
						num2 = rectangle2.Bottom;
					}
				}
				// After flipping above, the top can be negative. The height then shrinks by the
				// overshoot: with top -20 and height 148, the height becomes 128 at top 0.
				// Otherwise the height is cut so the editor ends at the grid's bottom.
				bool flag6 = num2 < 0;
				if (flag6)
				{
					rosterEditCtrl.Height += num2;
					num2 = 0;
				}
				else
				{
					bool flag7 = num2 + rosterEditCtrl.Height > grid.Height;
					if (flag7)
					{
						rosterEditCtrl.Height = grid.Height - num2;
					}
				}
				rosterEditCtrl.Left = num;
				rosterEditCtrl.Top = num2;
			}
		}

		private void UpdateRosterCellData(IEnumerable<GridUnit> units)
		{
			foreach (GridUnit gridUnit in units)
			{
				// Units without data (empty cells) are skipped; the single-unit overload reads
				// Data without a null check.
				bool flag = gridUnit.Data != null;
				if (flag)
				{
					this.UpdateRosterCellData(gridUnit);
				}
			}
		}

		private void UpdateRosterCellData(GridUnit unit)
		{
			GridUnit gridUnit = unit;
			// A unit without a row has no contract and is not refreshed.
			bool flag = gridUnit.Data.RowData != null;
			if (flag)
			{
				// RowData is expected to be a ts_DataPersContractPerso and ColumnData a DateTime;
				// other types throw here.
				ts_DataPersContract vertrag = ((ts_DataPersContractPerso)gridUnit.Data.RowData).Vertrag;
				DateTime date = (DateTime)gridUnit.Data.ColumnData;
				IDutyRosterRow dutyRosterRow = this.m_dm.GetDutyRosterRow(vertrag);
				int dataRow = gridUnit.Coordinates.DataRow;
				// Sum and formula cells are refreshed only when the department may show sums. Only
				// sums flagged as visible are written, and eSum.None is never shown.
				bool flag3 = this.Department.PrintPermission.IsFlaggedWith(DienstplanArtenPermission.ShowSums);
				if (flag3)
				{
					IList<KeyValuePair<eSum, string>> list = ts_Tools.EnumToList<eSum>(new eSum[0]);
					foreach (KeyValuePair<eSum, string> keyValuePair in list)
					{
						bool flag4 = keyValuePair.Key != eSum.None && this.Department.SumColVisible.IsFlaggedWith(keyValuePair.Key);
						if (flag4)
						{
							GridUnit gridUnit2 = this.m_gmRoster.GetGridUnit(0, dataRow, GridUnitType.SumCols);
							gridUnit2.Data.IsStartOfSection = dutyRosterRow.IsStartOfSection;
							gridUnit2.Data.IsEndOfSection = dutyRosterRow.IsEndOfSection;
							this.UpdateGridSumCell(dutyRosterRow.GetSum(keyValuePair.Key), keyValuePair.Key.ToString(), gridUnit2);
						}
					}
					// Formula values are loaded per contract before the formula sums of this row
					// are read.
					this.m_dm.LoadShiftFormulas(this.Department.FormulaConfigurations, vertrag);
					foreach (ts_DataFormulaConfiguration ts_DataFormulaConfiguration in this.Department.FormulaConfigurations)
					{
						GridUnit gridUnit3 = this.m_gmRoster.GetGridUnit(0, dataRow, GridUnitType.SumCols);
						gridUnit3.Data.IsStartOfSection = dutyRosterRow.IsStartOfSection;
						gridUnit3.Data.IsEndOfSection = dutyRosterRow.IsEndOfSection;
						this.UpdateGridSumCell(dutyRosterRow.GetFormulaSum(ts_DataFormulaConfiguration), ts_DataFormulaConfiguration.Name, gridUnit3);
					}
				}
				ts_DataDienstplanEintrag ts_DataDienstplanEintrag = gridUnit.Data.UserData as ts_DataDienstplanEintrag;
				this.SetDienstplanEintrag2GridUnit(gridUnit.Data, ts_DataDienstplanEintrag, date, vertrag);
				this.m_gmRoster.SetGridUnit(gridUnit);
				// The frozen sum rows are recomputed after each unit so they match the cell just
				// written.
				this.UpdateFrozenSumRows();
			}
		}

		private CellData GetDutiesCellData(DateTime date, ts_DataPersContract contract, out int castMinutes)
		{
			CellData result = default(CellData);
			castMinutes = 0;
			bool flag = contract != null;
			if (flag)
			{
				// A default date means no day is bound, so the cast is not looked up.
				bool flag2 = date != default(DateTime);
				if (flag2)
				{
					IList<ts_DataBesetzungData> cast = this.m_cast.GetCast(contract.Person, date);
					bool flag3 = cast != null;
					if (flag3)
					{
						bool flag4 = this.Department.Gruppe.Modul != ts_Module.Dienstplan;
						if (flag4)
						{
							// Minutes are summed as a side effect inside the join selector, so the
							// total is only right if JoinToString calls the selector exactly once
							// per entry.
							int minutest = 0;
							result.Value = cast.JoinToString("/", delegate(ts_DataBesetzungData n)
							{
								minutest += (int)n.Period.GetTimeSpan().TotalMinutes;
								return n.Auff.AuffTyp.ShortName;
							});
							castMinutes = minutest;
						}
						else
						{
							result.Value = cast.JoinToString("\n", (ts_DataBesetzungData n) => n.Auff.VonZeit.ToShortTimeString().AddWithSpace(n.Auff.Buehne.ShortName.AddWithSpace(n.Rolle)));
						}
					}
				}
			}
			return result;
		}

		private void SetDienstplanEintrag2GridUnit([NotNull] UnitData ud, [CanBeNull] ts_DataDienstplanEintrag dpe, DateTime date, [NotNull] ts_DataPersContract contract)
		{
			// The daily total starts at 0, so a day with no entry or no cast shows zero hours.
			int num = 0;
			Image image = null;
			bool flag = this.Department.Gruppe.Modul == ts_Module.Dienstplan;
			if (flag)
			{
				bool flag2 = dpe != null;
				if (flag2)
				{
					CellData cellData = this.CreateCellData(dpe, ts_Schicht.Early);
					CellData cellData2 = this.CreateCellData(dpe, ts_Schicht.Day);
					CellData cellData3 = this.CreateCellData(dpe, ts_Schicht.Late);
					ud.SetCellData("CellFirstShift", cellData);
					ud.SetCellData("CellSecondShift", cellData2);
					ud.SetCellData("CellThirdShift", cellData3);
					CellData cellData4 = new CellData
					{
						Value = dpe.Bemerkung
					};
					ud.SetCellData("CellRemark", cellData4);
					bool seperateShiftNotes = this.Department.DutyRosterLayoutSettings.SeperateShiftNotes;
					if (seperateShiftNotes)
					{
						CellData cellData5 = new CellData
						{
							Value = dpe.ShiftNote2
						};
						ud.SetCellData("CellRemark2", cellData5);
						CellData cellData6 = new CellData
						{
							Value = dpe.ShiftNote3
						};
						ud.SetCellData("CellRemark3", cellData6);
					}
					image = DutyRosterTools.GetTimeImage(dpe);
					// In the roster's module, working time comes from the entry, and cast minutes are added only
					// while duties are shown.
					num = dpe.TotalWorkingMinutes;
				}
				bool flag3 = this.tsActionOptionsViewDuties.Checked;
				if (flag3)
				{
					int num2;
					ud.SetCellData("CellDuties", this.GetDutiesCellData(date, contract, out num2));
					num += num2;
				}
			}
			else
			{
				IList<ts_DataBesetzungData> cast = this.m_cast.GetCast(contract.Person, date);
				bool flag4 = cast != null;
				if (flag4)
				{
					int num3 = 1;
					int num4 = 0;
					// Only the first three cast entries, in list order, are taken, and then sorted
					// by start among themselves. A later entry with an earlier start is neither
					// shown nor counted in the daily minutes. Entry one goes to CellFirstShift,
					// two to CellSecondShift, three to CellThirdShift.
					using (IEnumerator<ts_DataBesetzungData> enumerator = cast.Take(3).OrderBy((ts_DataBesetzungData n) => n.Start).GetEnumerator())
					{
						while (enumerator.MoveNext())
						{
							ts_DataBesetzungData ts_DataBesetzungData = enumerator.Current;
							num4 += (int)ts_DataBesetzungData.Period.GetTimeSpan().TotalMinutes;
							CellData cellData7 = new CellData
							{
								Value = ts_DataBesetzungData.Times(ts_TimeFormat.FVT).AddWithSpace(ts_DataBesetzungData.Auff.AuffTyp.ShortName).AddWithSpace(ts_DataBesetzungData.Auff.ProductionCode).AddWithBrackets(ts_DataBesetzungData.Auff.Buehne.ShortName)
							};
							switch (num3)
							{
							case 1:
								ud.SetCellData("CellFirstShift", cellData7);
								break;
							case 2:
								ud.SetCellData("CellSecondShift", cellData7);
								break;
							case 3:
								ud.SetCellData("CellThirdShift", cellData7);
								break;
							}
							num3++;
						}
					}
					num += num4;
				}
			}
			CellData cellData8 = new CellData
			{
				Value = num.ToHourString(),
				Image = image
			};
			ud.SetCellData("CellDailyWork", cellData8);
		}

		private CellData CreateCellData(ts_DataDienstplanEintrag dpe, ts_Schicht shift)
		{
			// Colours and font come from the style manager for each shift, so the three shift
			// cells of one entry can differ.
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

		private void LoadTotalsData()
		{
			try
			{
				this.fgTotals.BeginUpdate();
				// Totals are built only when the requirement plan is shown and the form is not
				// initializing. EndUpdate sits in finally, so the grid is released even when
				// loading throws.
				bool flag = !this.tsmiBedarfsplan.Checked || this.m_initializing;
				if (!flag)
				{
					DateTime start = this.CurrentPeriod.Start;
					int days = this.Days;
					AuffuehrungsanforderungenManager auffuehrungsanforderungenManager = this.m_spm.GetAuffuehrungsanforderungenManager();
					ts_DataABGruppe[] arbeitsbereichsgruppen = auffuehrungsanforderungenManager.Arbeitsbereichsgruppen;
					// The layout is sized to days × work-area groups before any unit data is set;
					// indices i and j below must stay inside it.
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
							// Group names are set only on the first day, since the fixed column is
							// shared by all days.
							bool flag2 = i == 0;
							if (flag2)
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
							// Column i of the requirements matrix is expected to hold one entry
							// per group, in the same order as Arbeitsbereichsgruppen.
							Auffuehrungsanforderung dataByIndex = columnByIndex.GetDataByIndex(j);
							unitData = new UnitData(GridUnitType.Cells)
							{
								UserData = dataByIndex
							};
							// Shown as required/actual for each of the three shifts, e.g. "3/2".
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
					bool flag3 = this.tsmiBedarfsplan.Checked;
					if (flag3)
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
		/// Red when fewer are assigned than required, yellow when exactly met, green when over. For
		/// example, 3 required and 2 actual gives red; 2 and 2 gives yellow; 2 and 3 gives green.
		/// </summary>
		private static string GetTotalsCellStyle(int quota, int actual)
		{
			bool flag = quota > actual;
			string result;
			if (flag)
			{
				result = "CELL_STYLE_RED";
			}
			else
			{
				bool flag2 = quota == actual;
				if (flag2)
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
