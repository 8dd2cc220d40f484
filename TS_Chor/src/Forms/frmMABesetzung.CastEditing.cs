/*
 * Edits cast assignments, personnel statuses and contracts in a grid where each row's UserData is
 * a person contract, each column's UserData is an activity or period, and row 0 holds the column's
 * activity. Menu handlers read the current cell or fg.Selection and resolve the row and column
 * objects. They then change the data through m_manager.CastPerAuffManager or a dialog service.
 * Afterwards they redraw in a fixed order: UpdateSums, SetCell, SetSumInGrid, RefreshWorkAreaSum.
 * Handlers that change statuses or contracts call RefreshData instead. fg_MouseDown picks the
 * context menu that those handlers are attached to from the region that was right-clicked.
 */
namespace Jalbeno.Chor.Forms
{
	using System;
	using System.Collections.Generic;
	using System.Diagnostics;
	using System.Linq;
	using System.Windows.Forms;
	using C1.Win.C1FlexGrid;
	using Jalbeno.Chor.Properties;
	using Jalbeno.Core;
	using Jalbeno.Core.DataModel;
	using Jalbeno.Core.Commands;
	using Jalbeno.Core.Forms.Regions;
	using Jalbeno.Core.History;
	using Jalbeno.Core.InversionOfControl;
	using Jalbeno.Core.Interfaces;
	using Jalbeno.DataClasses;
	using Jalbeno.DataClasses.Dispo;
	using Jalbeno.DataClasses.Formulas;
	using Jalbeno.DataClasses.Perso;
	using Jalbeno.Framework;
	using Jalbeno.Framework.Extensions;
	using Jalbeno.Framework.Forms;
	using Jalbeno.Framework.Tools;
	using DataClasses.Personal;
	using Framework.Aspose;
	using Perso.Forms;
	
	public partial class frmMABesetzung : ViewBase, IConfigurable<IViewConfiguration>
	{
		#region Events
		
		private void OpenActivityCast(ts_DataAuff activity)
		{
			// The production contract filter flag is passed from the menu checkbox. The cast is
			// refreshed before the calculated columns and grid are rebuilt, so both read the
			// refreshed cast.
			m_viewSetting.OpenCast(activity, Department, tsmiEnableProductionContractFilter.Checked);
			
			using (new WaitCursor())
			{
				m_manager.CastPerAuffManager.RefreshCast();
				InitCalculatedColumns();
				FillGridData();
			}
		}
		
		/// <summary>
		/// Öffnet das Cast Dialog mit den Daten Besetzungsdialog mit den gegebenen Daten.
		/// </summary>
		private void OpenCastDetails()
		{
			// Row 0 is the header row that carries the activity, so it and any out-of-range row
			// are rejected before the row's UserData is read.
			if (fg.Row <= 0 || fg.Row >= fg.Rows.Count)
				return;

			ts_DataPersContractPerso person = fg.Rows[fg.Row].UserData as ts_DataPersContractPerso;

			if (person == null)
				return;

			// hole das entsprechende Activity (stueck/event)
			ts_DataAuff activity = fg.GetUserData(0, fg.Col) as ts_DataAuff;

			if (activity == null)
				return;

			// The casts are looked up by activity and the contract's person, not by the contract
			// itself.
			IList<ts_DataBesetzungData> casts = m_manager.CastPerAuffManager.GetCast(activity, person.Vertrag.Person);			

			OpenCastDetails(fg.Row, fg.Col, casts);
		}
		
		
		/// <summary>
		/// Öffnet das Cast Dialog mit den Daten Besetzungsdialog mit den gegebenen Daten.
		/// </summary>
		/// <param name="row">Zeilennummer</param>
		/// <param name="col">Spaltennummer</param>
		/// <param name="casts">Collections Casts</param>
		private void OpenCastDetails(int row, int col, IList<ts_DataBesetzungData> casts)
		{
			// Once the dialog call returns, the row's sums, the clicked cell, that row's total and
			// the work-area sums of the selection are redrawn.
			m_viewSetting.OpenCastDetails(casts, m_castViewService, Department);
			
			ts_DataPersContractPerso person = fg.Rows[row].UserData as ts_DataPersContractPerso;
			UpdateSums(person);
			
			ActivityOrPeriodCol periodCol = fg.Cols[col].UserData as ActivityOrPeriodCol;
			SetCell(row, col, periodCol, person);
			// Only the single edited row gets its total rewritten.
			SetSumInGrid(row, row);
			RefreshWorkAreaSum(fg.Selection);
		}

		private void EditStatus(object sender, EventArgs e)
		{
			// The menu item's Tag holds the status; a Tag of any other type throws an
			// InvalidCastException here.
			ts_DataPersStatus status = (ts_DataPersStatus)((ToolStripMenuItem)sender).Tag;

			// The view is reloaded only when the dialog reports true.
			if (m_persStatusViewService.OpenPersStatusDetailsDialog(status))
			{
				RefreshData();
			}
		}
		
		private void DeleteStatus(object sender, EventArgs e)
		{
			ts_DataPersStatus status = (ts_DataPersStatus)((ToolStripMenuItem)sender).Tag;

			// The status is deleted only on a Yes answer; it is formatted into the question text.
			if (m_messageService.AskYesNoQuestion(string.Format(Resources.frmMABesetzung_DeleteStatusConfirmation_Message, status)) == MessageServiceResult.Yes)
			{
				status.Delete();
				RefreshData();
			}
		}

		private void AddStatus(object sender, EventArgs e)
		{
			AddStatus((ts_DataStatusTyp)((ToolStripMenuItem)sender).Tag);
		}
		
		private void SetContract(object sender, EventArgs e)
		{
			// Contracts are written per cast, so the whole view is reloaded afterwards instead of
			// redrawing single cells.
			SetContract();
			RefreshData();
		}

		private void SetContract()
		{
			// Only the top row of the selection is used, while every selected column is processed.
			CellRange selection = fg.Selection;
			int row = selection.TopRow;

			ts_DataPersContractPerso vertrag = fg.Rows[row].UserData as ts_DataPersContractPerso;
			if (vertrag == null)
				return;
			
			for (int col = selection.LeftCol; col <= selection.RightCol; col++)
			{
				var periodCol = fg.Cols[col].UserData as ActivityOrPeriodCol;
				if (periodCol == null || periodCol.Activity == null)
					continue;

				var list = m_manager.CastPerAuffManager.GetCast(periodCol.Activity, vertrag.Vertrag.Person);
				if (list == null)
					continue;
				
				// The contract's assigned productions act as a filter. With no assignments, every
				// cast of the column gets the contract. Otherwise only casts whose standard cast
				// belongs to one of the productions get it. Example: assigned to A and B, a cast
				// for production C is left unchanged.
				var productionAssignments =
					vertrag.Vertrag.GetProductionAssignments()
						.Select(a => a.Production).ToHashSet();
				
				foreach (ts_DataBesetzungData c in list.Where(c => productionAssignments.Count == 0 || productionAssignments.Contains(c.BesetzungStd.Stueck)))
				{
					c.Contract = vertrag.Vertrag;
					// A cast that fails to save is reported to the user, and the loop still reaches
					// the remaining casts and columns.
					try { c.Save(); } catch(Exception ex) { m_messageService.ShowError(ex.Message); }
				}
			}
		}

		private void AddStatus(ts_DataStatusTyp statusType)
		{
			// Throws when no status type is given.
			Requires.NotNull(statusType, "statusType");

			CellRange selection = fg.Selection;
			int row = selection.TopRow;

			ts_DataPersContractPerso vertrag = fg.Rows[row].UserData as ts_DataPersContractPerso;
			// Only the first and last selected columns set the status period; the columns between
			// them are not read.
			ActivityOrPeriodCol firstCol = fg.Cols[selection.LeftCol].UserData as ActivityOrPeriodCol;
			ActivityOrPeriodCol lastCol = fg.Cols[selection.RightCol].UserData as ActivityOrPeriodCol;

			if ((firstCol == null) || (lastCol == null) || (vertrag == null))
				return;

			DateTime start = firstCol.Period.Start;
			DateTime end = lastCol.Period.End;

			ts_DataPersStatus status = m_manager.GetNewPersStatus();
			status.StatusTyp = statusType;

			// Without activity-based absences, the bounds are rounded to half days split at 14:00.
			// Start 09:30 becomes 00:00, and start 15:00 becomes 14:00 the same day. End 13:00 or
			// 14:00 becomes 14:00 the same day, and end 16:00 becomes 00:00 the next day. An end
			// exactly at midnight is kept; otherwise it would become 14:00 of that day and reach
			// 14 hours past the column.
			if (!DispoTools.AbsenceValuesByActivities)
			{
				start = start.Hour < 14 ? start.Date : start.Date.AddHours(14);
				end = end.Hour <= 14 ? end.Date.AddHours(14) : end.Date.AddDays(1);
				if ((lastCol.Period.End.Hour == 0) && (lastCol.Period.End.Minute == 0))
					end = lastCol.Period.End;
			}
			else
			{
				// With activity-based absences, a column's activity times are used when it has
				// one, otherwise its period bounds.
				start = firstCol.Activity == null ? firstCol.Period.Start : firstCol.Activity.Start;
				end = lastCol.Activity == null ? lastCol.Period.End : lastCol.Activity.End;
			}
			
			status.Period = new Zeitraum(start, end);
			status.Person = vertrag.Vertrag.Person;

			// The dialog's result is not checked, so the view reloads whether or not the status
			// was saved.
			m_persStatusViewService.OpenPersStatusDetailsDialog(status);
			RefreshData();
		}
		
		// Fügt das leere Casting vom selektierten Bereich ein.
		private void tsmi_Add(object sender, EventArgs e)
		{
			var bes = ((ToolStripMenuItem)sender).Tag as ts_DataBesetzungStd;
			CellRange selection = fg.Selection;
			
			for (int col = selection.LeftCol; col <= selection.RightCol; col++)
			{
				ActivityOrPeriodCol pCol = fg.Cols[col].UserData as ActivityOrPeriodCol;
				
				if (pCol == null || pCol.Activity == null)
					continue;

				for (int row = selection.TopRow; row <= selection.BottomRow; row++)
				{
					ts_DataPersContractPerso ps = fg.Rows[row].UserData as ts_DataPersContractPerso;

					if (ps == null)
						continue;

					// A single selected cell is always cast. In a larger selection, a person gets
					// the cast only if the manager reports no leave during the activity's period.
					if (selection.IsSingleCell || m_manager.HasNoLeave(pCol.Activity.Period, ps.Vertrag.Person))
					{
						AddCast(pCol.Activity, ps, bes);
						UpdateSums(ps);
						SetCell(row, col, pCol, ps);
					}
				}
			}
			
			// Row totals are rewritten for every selected row, including rows whose cells were
			// skipped.
			SetSumInGrid(selection.TopRow, selection.BottomRow);
			RefreshWorkAreaSum(fg.Selection);
		}
		
		// Löscht das selektierte Casting
		private void tsmi_Delete(object sender, EventArgs e)
		{
			// Works on the current cell, not on the whole selection; the menu item's Tag holds the
			// cast to remove.
			ts_DataPersContractPerso person = fg.Rows[fg.Row].UserData as ts_DataPersContractPerso;
			ts_DataBesetzungData besetzungDatum = ((ToolStripMenuItem)sender).Tag as ts_DataBesetzungData;
			
			// hole das entsprechende Activity (stueck/event)
			ActivityOrPeriodCol aCol = fg.Cols[fg.Col].UserData as ActivityOrPeriodCol;
			if ((aCol != null) && (aCol.Activity != null) && (person != null))
			{
				m_manager.CastPerAuffManager.DeleteCast(aCol.Activity, person.Vertrag.Person, besetzungDatum);
				
				UpdateSums(person);
				SetCell(fg.Row, fg.Col, aCol, person);
			}
			
			// Row totals are rewritten from fg.TopRow to fg.BottomRow, not only for the edited
			// row.
			SetSumInGrid(fg.TopRow, fg.BottomRow);
			RefreshWorkAreaSum(fg.Selection);
		}
		
		/// <summary>
		/// Fügt Auff - Spielzeit - Besetzung hinzu
		/// </summary>
		private void AddCast(ts_DataAuff auff, ts_DataPersContractPerso contract, ts_DataBesetzungStd bes)
		{
			// A role is added only when the person has no cast for this activity with the same
			// role id, so adding it twice has no effect.
			var cast = m_manager.CastPerAuffManager.GetCast(auff, contract.Vertrag.Person);
			
			//prüfe doppelte Einträge
			if (cast == null || cast.FirstOrDefault(n => n.RolleId == bes.Rolleid) == null)
			{
				var newCast = m_manager.CastPerAuffManager.GetNew(auff, bes, contract);
				
				// The new cast is saved through the cast service first and then added to the
				// manager's list for this activity and person.
				m_castViewService.CastService.ChangeAndSaveCast(new CastChange(newCast));
				m_manager.CastPerAuffManager.AddCast(auff, contract.Vertrag.Person, newCast);
			}
		}
		
		// Löscht alle Besetzungen
		private void DeleteAll(object sender, EventArgs e)
		{
			var selection = fg.Selection;
			
			// A first pass builds one history note for all deletions. It is marked as a
			// performance if any selected activity is a performance. Its date is that of the
			// rightmost activity column, or the base date when no column has one.
			bool isPerformance = false;
			var date = ts_DateTime.BaseDatePeriod.Start;
			
			for (int col = selection.LeftCol; col <= selection.RightCol; col++)
			{
				// hole das entsprechende Activity (stueck/event)
				var auff = fg.GetUserData(0, col) as ts_DataAuff;
				if (auff != null)
				{
					if (auff.AuffTyp.IsPerformance)
						isPerformance = true;
					
					date = auff.Datum;
				}
			}
			
			var historyCastNote = Dependency.Resolve<IHistoryService>().GetHistoryCastNote(isPerformance ? Perf_Reh.Performance : Perf_Reh.Rehearsal, date);
			
			for (int col = selection.LeftCol; col <= selection.RightCol; col++)
			{
				// hole das entsprechende Activity (stueck/event)
				var auff = fg.GetUserData(0, col) as ts_DataAuff;
				
				if (auff == null)
					continue;
				
				for (int row = selection.TopRow; row <= selection.BottomRow; row++)
				{
					ts_DataPersContractPerso ps = fg.Rows[row].UserData as ts_DataPersContractPerso;
					
					if (ps == null)
						continue;
					
					// Deleted cells are cleared directly rather than rebuilt through SetCell.
					m_manager.CastPerAuffManager.DeleteAll(auff, ps.Vertrag.Person, historyCastNote);
					
					UpdateSums(ps);
					
					fg.SetData(row, col, null);
					fg.SetUserData(row, col, null);
					fg.SetCellStyle(row, col, fg.Styles.Normal);
				}
			}
			
			SetSumInGrid(selection.TopRow, selection.BottomRow);
			RefreshWorkAreaSum(fg.Selection);
		}
		
		/// <summary>
		/// Person rows are grouped by work area. A work-area sum is rewritten only when the area
		/// changes from one person row to the next. Example: rows in areas A, A, B, A give three
		/// writes: A, B and A again.
		/// </summary>
		private void RefreshWorkAreaSum(CellRange cr)
		{
			for (int col = cr.LeftCol; col <= cr.RightCol; col++)
			{
				// hole das entsprechende Activity (stueck/event)
				ts_DataAuff auff = fg.GetUserData(0, col) as ts_DataAuff;

				if (auff == null)
					continue;
				
				ts_DataArbeitsbereich oldArea = null;

				for (int row = cr.TopRow; row <= cr.BottomRow; row++)
				{
					ts_DataPersContractPerso ps = fg.Rows[row].UserData as ts_DataPersContractPerso;
					if (ps == null)
						continue;
					
					if (oldArea != ps.Arbeitsbereich)
					{
						oldArea = ps.Arbeitsbereich;
						// The sum is written into the work area's node row in the given column.
						var n = GetRowFromWorkArea(oldArea);
						SetWorkAreaSum(n.Index, col, auff, oldArea);
					}
				}
			}
		}
		
		private void CastDefault(object sender, EventArgs e)
		{
			// The Tag holds 0 for cast or 1 for understudy; the default cast uses no shift count
			// and the basic cast only.
			int castOrUnderstudy = (int)((ToolStripMenuItem)sender).Tag;

			Cast(castOrUnderstudy, null, true);
		}

		/// <param name="castOrUnderstudy">0 = Cast, 1 = Understudy</param>
		private void Cast(int castOrUnderstudy, double? shiftCount = null, bool basicCastOnly = false)
		{
			CellRange selection = fg.Selection;
			// The view setting performs the casting. The loops then redraw every selected cell,
			// including period columns without an activity.
			m_viewSetting.Cast(selection, fg, m_manager, castOrUnderstudy, shiftCount, basicCastOnly);

			for (int col = selection.LeftCol; col <= selection.RightCol; col++)
			{
				ActivityOrPeriodCol periodCol = fg.Cols[col].UserData as ActivityOrPeriodCol;
				if (periodCol == null)
					continue;

				for (int row = selection.TopRow; row <= selection.BottomRow; row++)
				{
					ts_DataPersContractPerso person = fg.Rows[row].UserData as ts_DataPersContractPerso;
					if (person == null)
						continue;
					
					UpdateSums(person);
					SetCell(row, col, periodCol, person);
				}
			}

			SetSumInGrid(selection.TopRow, selection.BottomRow);
			RefreshWorkAreaSum(fg.Selection);
		}
		
		// Berechnung der Stunden
		private void UpdateSums(ts_DataPersContractPerso ps)
		{
			// The model covers this contract's casts within the manager's period and department.
			// Each configured formula computes its values from it; the grid itself is not touched
			// here.
			var m = new CastCountingFormulaModel {
														Period = m_manager.Period,
														ContractsWithCasts = m_manager.CastPerAuffManager.GetCastByContract(ps.Vertrag),
														Department = m_manager.Department
													 };
			foreach(ts_DataFormulaConfiguration c in m_formulas)
			{
				c.Formula.Calculate(m, c.FormulaParameter);
			}
		}

		private void SetCell(int row, int col, ActivityOrPeriodCol periodCol, ts_DataPersContractPerso contract)
		{
			// The computed cell settings are kept as the cell's UserData and their style is
			// applied to the cell.
			GridCellSettings cellSettings = m_manager.CastTextFunction(periodCol, contract);

			fg.SetUserData(row, col, cellSettings);
			FlexGridTools.SetStyle(fg, cellSettings.CellStyle, row, col);
		}

		void fg_MouseDown(object sender, MouseEventArgs e)
		{
			int col = fg.MouseCol;
			int row = fg.MouseRow;

			// Only right clicks go on; any other button leaves the current context menu as it was.
			if (e.Button != MouseButtons.Right)
				return;
			
			//Personen
			if ( col >= fg.Cols.Fixed + fg.Cols.Frozen && row < fg.Rows.Fixed + fg.Rows.Frozen)
			{
				fg.Col = col;
				// The details entry is shown only when the view setting allows opening casts, and
				// is hidden when no current activity exists.
				if (m_viewSetting.ShowOpenCast)
				{
					if (CurrentActivity == null)
						m_tsmiDetails.Visible = false;
					else
					{
						m_tsmiDetails.Visible = true;
						m_tsmiDetails.Text = string.Format(Resources.frmMABesetzung_OpenCastMenuItem_Caption, CurrentActivity.Start.ToString("dd.MM. hh:mm").AddWithSpace(CurrentActivity.AuffTyp.ShortName).AddWithSpace(CurrentActivity.Titel));
						m_tsmiDetails.Tag = CurrentActivity;
					}
				}
				
				var periodCol = fg.Cols[col].UserData as ActivityOrPeriodCol;
				
				if (periodCol != null)
				{
					m_openBonus.Text = string.Format(Resources.frmMABesetzung_OpenBonusWindowForDay_Caption, periodCol.Period.Start.Date);
					
					m_openBonus.Tag = periodCol.Period.Start.Date;
					m_openBonus.Visible = true;
					
					// The activity bonus entry is updated only for columns with an activity;
					// otherwise it keeps its previous text and Tag.
					if (periodCol.Activity != null)
					{
						m_tsmiOpenActivityBonus.Text = string.Format(Resources.frmMABesetzung_OpenBonusWindowForActivity_Caption, periodCol.Activity);
						
						m_tsmiOpenActivityBonus.Tag = periodCol.Activity;
					}
				}
				
				fg.ContextMenuStrip = m_activityContextMenu;
				return;
			}

			//Arbeitsbereiche
			if (((col >= 0) && (col < fg.Cols.Fixed)) && ((row >= fg.Rows.Fixed + fg.Rows.Frozen) && (fg.Rows[row].IsNode && (fg.Rows[row].Node.Level == 0))))
			{
				fg.ContextMenuStrip = ctmsWorkArea;
				return;
			}

			//Fixed
			if (col >= 0 && col < fg.Cols.Fixed )
			{
				if (row >= fg.Rows.Fixed + fg.Rows.Frozen)
				{
					if (!fg.Rows[row].IsNode || (fg.Rows[row].Node.Level > 0))
					{
						fg.ContextMenuStrip = ctmFixedCol;
						return;
					}
				}
			}

			// Cast
			if (col >= fg.Cols.Fixed + fg.Cols.Frozen && row >= fg.Rows.Fixed + fg.Rows.Frozen)
			{
				if (!fg.Rows[row].IsNode || (fg.Rows[row].Node.Level > 0))
				{
					fg.ContextMenuStrip = ctmsCast;
					ShowContextMenue(fg.Col, fg.Row);
					return;
				}
			}

			// Any other region shows no menu.
			fg.ContextMenuStrip = null;
		}
		#endregion
	}
}
