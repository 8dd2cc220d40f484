/*
 * Builds the duty roster view: a shifts toolbar, a grid with one row per staff contract and one
 * column per day of the current period, sum and formula columns, and a work-area sum row.
 * LoadRosterData sets the sum layouts first, then lays out the grid, then calls CreateRosterCols
 * for the date headers, then fills contract rows and day cells. Day cells get note, warning and
 * tooltip callbacks, so their text is built only when the grid asks for it. UpdateTotalsGridView
 * copies widths from the roster grid manager onto the totals grid so both line up, which means the
 * roster layout must be set before it runs.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win.UltraWinExplorerBar;
using Jalbeno.Core;
using Jalbeno.Core.Commands;
using Jalbeno.Core.Forms;
using Jalbeno.Core.Forms.Regions;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Perso;
using Jalbeno.DataClasses.Personal;
using Jalbeno.DataClasses.Security;
using Jalbeno.Framework;
using Jalbeno.Framework.Extensions;
using Jalbeno.Framework.Forms;
using Jalbeno.Framework.Forms.GridManager;
using Jalbeno.Framework.Tools;
using Jalbeno.Perso.Einsatzplan.Summen;
using Jalbeno.Perso.Forms.Properties;

namespace Jalbeno.Perso.EinsatzPlan
{
	public partial class frmPersoDienstplan : ViewBase, IConfigurable<IViewConfiguration>
	{
		/// <summary>
		/// Builds the note text for one roster cell from a ts_DataDienstplanEintrag, joining the
		/// parts through Add with a CRLF separator; for any other object it returns null. Shift 2
		/// and 3 details and the remark are added only when the department's cell mode does not
		/// flag them.
		/// </summary>
		private string GetNoteCallback (object data)
		{
			var e = data as ts_DataDienstplanEintrag;
			if ( e != null )
			{
				var note = string.Empty;
				if ( !Department.Cell.IsFlaggedWith (ts_DataDienstplanArten.ts_CellPerShift.t_Shift2) )
				{
					//2.Schicht darf nur angezeigt werden, wenn auch 2.Schicht vorhanden
					if ( !e.IstLeer (ts_Schicht.t_Shift2) )
					{
						note = note.Add (Resources.frmPersoDeinstplan_SecondShift + e.GetWorkShift (ts_Schicht.t_Shift2), "\r\n");
					}
				}
				if ( !Department.Cell.IsFlaggedWith (ts_DataDienstplanArten.ts_CellPerShift.t_Shift3) )
				{
					//3.Schicht darf nur angezeigt werden, wenn auch 3.Schicht vorhanden
					if ( !e.IstLeer (ts_Schicht.t_Shift3) )
					{
						note = note.Add (Resources.frmPersoDeinstplan_ThirdShift + e.GetWorkShift (ts_Schicht.t_Shift3), "\r\n");
					}
				}
				if ( !Department.Cell.IsFlaggedWith (ts_DataDienstplanArten.ts_CellPerShift.t_Memo) && !string.IsNullOrEmpty (e.Bemerkung) )
				{
					note = note.Add (e.Bemerkung, "\r\n");
				}
				// These flags feed the shift-note rules below: ShiftNote2 is left out only when
				// both t_Memo and t_Shift2 are set, and ShiftNote3 only when both t_Memo and
				// t_Shift3 are set.
				var hasSingleCellRoster = Department.Cell.IsFlaggedWith (ts_DataDienstplanArten.ts_CellPerShift.t_Memo);
				var has1ShiftDevidedCellRoster = Department.Cell.IsFlaggedWith (ts_DataDienstplanArten.ts_CellPerShift.t_Shift2);
				var has1Of2ShiftDevidedCellRoster = Department.Cell.IsFlaggedWith (ts_DataDienstplanArten.ts_CellPerShift.t_Shift3);

				//Anmerkung2, wenn: nicht singleCell oder nicht 2ShiftDevidedCell
				if ( !hasSingleCellRoster || !has1ShiftDevidedCellRoster )
				{
					if ( !string.IsNullOrEmpty (e.ShiftNote2) )
					{
						note = note.Add (e.ShiftNote2, "\r\n");
					}
				}

				//Anmerkung3, wenn: nicht singleCell oder nicht 3ShiftDevidedCell
				if ( !hasSingleCellRoster || !has1Of2ShiftDevidedCellRoster )
				{
					if ( !string.IsNullOrEmpty (e.ShiftNote3) )
					{
						note = note.Add (e.ShiftNote3, "\r\n");
					}
				}

				// Anmerkung is passed to Add unconditionally, as the last part of the note.
				note = note.Add (e.Anmerkung, "\r\n");

				return note;
			}
			return null;
		}

		/// <summary>
		/// Rebuilds the shift picker and the apply-shift context menu from m_dm.ShiftTypens; it
		/// does nothing until a data manager exists.
		/// </summary>
		private void LoadShiftsToolbar ()
		{
			if ( m_dm == null )
			{
				return;
			}
			//shifts - get
			var perso = m_dm.Contracts.Any (c => c.ContractPerso != null && c.ContractPerso.IsCurrentUserAndHasPermission);
			// The panel is hidden when no contract belongs to the current user with permission and
			// the department's data-entry right is anything but ReadOnly.
			if ( !perso && m_dm.Department.PermissionDataEntry != SQLRight.ReadOnly )
			{
				scToolbar.Panel2Collapsed = true;
				return;
			}
			scToolbar.Panel2Collapsed = false;

			//load
			var grpShifts = ebTimes.Groups["grpSchichten"];
			// Shift items and menu entries are cleared before reloading, so repeated calls do not
			// stack duplicates; the pointer item is reselected as the active tool.
			grpShifts.Items.Clear ();
			cmApplyShift.DropDownItems.Clear ();
			var defaultItem = ebTimes.GetItemByKey ("itmMauszeiger");
			ebTimes.ActiveItem = defaultItem;
			ebTimes.CheckedItem = defaultItem;

			var grp = ebTimes.Groups["grpFunktionen"];
			var items = grp.Items.OfType<UltraExplorerBarItem> ();
			// The functions group is not cleared, so the edit-shifts item is added only if no item
			// with that key exists yet.
			if ( items.All (i => i.Key != "itmEditShifts") )
			{
				grp.Items.Add (new UltraExplorerBarItem
								{
									Text = Resources.frmPersoDienstplan_EditShiftsButtonText,
									Key = "itmEditShifts"
								});
			}

			foreach ( var shift in m_dm.ShiftTypens )
			{
				// A shift with AZTNr 0 gets no entry of its own; it is stored on the delete item's
				// Tag instead, and if several have 0, the last one wins.
				if ( shift.AZTNr == 0 )
				{
					//eintrag löschen
					var cmd = ebTimes.GetItemByKey ("itmLöschen");
					cmd.Tag = shift;
					continue;
				}

				//context-menu
				var cmi = cmApplyShift.DropDownItems.Add (shift.Name);
				cmi.Tag = shift;
				cmi.Click += cmApplayShift_Click;

				//view
				var ebi = new UltraExplorerBarItem { Text = ( shift.Name ).AddWithBrackets (shift.KurzBez), Tag = shift };
				// Both colours are assigned as soon as either one is non-empty.
				if ( ( !shift.BackColorDisplay.IsEmptyColor () ) || ( !shift.ForeColorDisplay.IsEmptyColor () ) )
				{
					ebi.Settings.AppearancesSmall.Appearance.BackColor = shift.BackColorDisplay;
					ebi.Settings.AppearancesSmall.Appearance.ForeColor = shift.ForeColorDisplay;
				}
				grpShifts.Items.Add (ebi);
			}
		}

		/// <summary>
		/// BeginUpdate and EndUpdate are paired in try/finally so grid redrawing resumes even if
		/// loading throws.
		/// </summary>
		private void LoadRosterData ()
		{
			try
			{
				fgRoster.BeginUpdate ();

				//root-data for roster

				var nameFormat = Department.NameFormat;
				var days = Days;
				// Every eSum value except t_Null becomes a sum column, followed by one column per
				// department formula, all of the same width and read-only.
				var sums = Enum.GetValues(typeof(eSum)).Cast<eSum>().Where(s => s != eSum.t_Null).ToList();
				var formulas = Department.FormulaConfigurations.ToList ();

				//cols
				var unitLayoutCols = new UnitLayout (sums.Count () + formulas.Count (), 1);

				foreach ( var sum in sums )
				{
					unitLayoutCols.AddCellLayout (sum.ToString (), DienstplanSum.GetShortSumDescription (sum), CellEditorType.Default, 1, 1, SumColWidth,
													0, CellType.Protected, CellDisplayType.Multiline);
				}

				foreach ( var formula in formulas )
				{
					unitLayoutCols.AddCellLayout (formula.Name, formula.Code, CellEditorType.Default, 1, 1, SumColWidth, 0, CellType.Protected,
													CellDisplayType.Multiline);
				}

				m_gmRoster.SetUnitLayout (unitLayoutCols, GridUnitType.SumColumn);

				//rows
				var unitLayoutRows = new UnitLayout (1, m_dm.Department.Arbeitsbereiche.Count + 1);
				for ( var i = 0; i < m_dm.Department.Arbeitsbereiche.Count; i++ )
				{
					unitLayoutRows.AddCellLayout (m_dm.Department.Arbeitsbereiche[i].ArbeitsbereichId.ToString(), m_dm.Department.Arbeitsbereiche[i].Bezeichnung, CellEditorType.Default, 1, 1, 0,
												0, CellType.FixedColumn);
				}
				unitLayoutRows.AddCellLayout (CELL_FUNCTIONS_SUMS, Resources.frmPersoDeinstplan_SumFunctionsCaption, CellEditorType.Default, 1, 1, 0,
											0, CellType.FixedColumn);

				m_gmRoster.SetUnitLayout (unitLayoutRows, GridUnitType.SumRow);

				// Sizes the grid to one column per day and one row per contract; for example, 7
				// days and 3 contracts give 21 day cells filled below.
				m_gmRoster.ApplyGridLayout (days, m_dm.ContractsPerso.Array.Length);
				// Both menu items start disabled and are enabled only if some contract's person
				// has the shift-hospitality contact kind.
				tsmiShiftLeader.Enabled = false;
				tsmiWorker.Enabled = false;

				CreateRosterCols ();

				//contract perso daten
				var editable = m_dm.Department.PermissionDataEntry != SQLRight.ReadOnly;
				for ( var i = 0; i < m_dm.ContractsPerso.Array.Length; i++ )
				{
					var contractPerso = m_dm.ContractsPerso.Array[i];
					var row = m_dm.GetDutyRosterRow (m_dm.ContractsPerso.Array[i].Vertrag);
					var unitData = new UnitData (GridUnitType.Row) { UserData = contractPerso, IsStartOfSection = row.IsStartOfSection, IsEndOfSection = row.IsEndOfSection };
					var tmpCell = new CellData ();
					var person = contractPerso.Vertrag.Person;
					var birthday = person.Birthday;
					// In memo cell mode the contract description goes on its own line in
					// parentheses; otherwise it follows the name after a space.
					var cw = Department.Cell.IsFlaggedWith (ts_DataDienstplanArten.ts_CellPerShift.t_Memo) ? "\n(" : " (";
					tmpCell.Value = string.Format (nameFormat, person, contractPerso.Vertrag).Add (contractPerso.Vertrag.ContractDescription, cw, ")");

					// A lock image marks contracts the current user may not edit, shown only when
					// the department allows data entry at all.
					if ( editable && !contractPerso.IsCurrentUserAndHasPermission )
					{
						tmpCell.Image = ImageResources.Lock_8x8;
						tmpCell.IsImageRightAlignent = true;
					}
					if ( person.ContactCategory.Adressart == ts_DataContactCategory.ts_Adressart.t_ShiftHospitality )
					{
						tsmiShiftLeader.Enabled = true;
						tsmiWorker.Enabled = true;
					}
					tmpCell.Tag = contractPerso;
					tmpCell.ToolTipCallback = o => DienstplanManager.GetToolTip ((ts_DataPersContractPerso) o, CurrentPeriod.Start);
					unitData.SetCellData (FIXED_COLS_CONTRACT, tmpCell);

					m_gmRoster.SetUnitData (unitData, 0, i);
					for ( var d = 0; d < days; d++ )
					{
						//termine
						var date = CurrentPeriod.Start.AddDays (d);
						// Days outside the contract's matching range are drawn dark grey.
						var unitDataDay = new UnitData (GridUnitType.Cell) { IsStartOfSection = row.IsStartOfSection, IsEndOfSection = row.IsEndOfSection, ColumnData = date, RowData = contractPerso, IsDarkGray = !m_dm.IsMatchingContract (row.Vertrag, date) };
						// Only month and day are compared, so a birthday on 29 February shows only
						// in leap years.
						if ( birthday != null && date.Month == birthday.Value.Month && date.Day == birthday.Value.Day )
						{
							unitDataDay.Notes2 = string.Format (Resources.frmPersoDeinstplan_BirthdayInformationFormat, person.Fullname, birthday);
						}

						// Notes and warnings are supplied as callbacks rather than stored values,
						// so the grid gets fresh text each time it asks.
						unitDataDay.NotesCallback = GetNoteCallback;
						unitDataDay.WarningsCallback = GetWarningsCallback;
						var entry = row[date];
						unitDataDay.UserData = entry;
						//Special Layout
						SetDienstplanEintrag2GridUnit (unitDataDay, entry, date, contractPerso.Vertrag);

						var auffTypes = m_dm.Department.DutyRosterLayoutSettings.QualificationActivityCategories.GetAuffTypesByNames (false);

						// The qualification cell lists what the person is qualified for among the
						// productions that GetStuecke returns for this date and the configured
						// activity categories.
						unitDataDay.SetCellData (CELL_QUALI, GetQualification (person, m_spm.GetStuecke (date, auffTypes)));
						m_gmRoster.SetUnitData (unitDataDay, d, i);
					}
				}
			}
			finally
			{
				fgRoster.EndUpdate ();
			}
		}

		/// <summary>
		/// Fills the two header cells of each day column at row 0: the date, and the weekday with
		/// holiday and week markings.
		/// </summary>
		private void CreateRosterCols ()
		{
			//alle columns einmal hinzufügen
			for ( var d = 0; d < Days; d++ )
			{
				var date = CurrentPeriod.Start.AddDays (d);
				var holiday = ts_evt.BasicCache.GetHoliday (date);
				var unitData = new UnitData ( GridUnitType.Column ) { UserData = date };
				var cellData = new CellData { Value = date.ToShortDateString () };
				// A locked day gets a lock image; a day in CurrentWeek gets the active-week style.
				if ( m_dm.IsLockedDay (date) )
				{
					cellData.Image = ImageResources.Lock_8x8;
				}
				if ( CurrentWeek.ContainsDate (date, false) )
				{
					cellData.Style = "ActiveWeekStyle";
				}
				unitData.SetCellData (FIXED_ROWS_DATE, cellData);

				//wochentag und kalender-woche
				var weekdayCell = new CellData ();
				switch ( date.DayOfWeek )
				{
					// Only Mondays show an abbreviated weekday plus the calendar week, marking the
					// start of each week.
					case DayOfWeek.Monday:
						weekdayCell.Value = date.ToString ("ddd") + Resources.frmPersoDienstplan_CreateRosterCols_CW + date.GetKWfromDate ();
						weekdayCell.Style = ( holiday != null ? "HolidayMondayStyle" : "MondayStyle" );
						break;
					case DayOfWeek.Sunday:
						weekdayCell.Value = date.ToString ("dddd");
						weekdayCell.Style = ( holiday != null ? "HolidayStyle" : "SundayStyle" );
						break;
					default:
						weekdayCell.Value = date.ToString ("dddd");
						if ( holiday != null )
						{
							weekdayCell.Style = "HolidayStyle";
						}
						break;
				}
				if ( holiday != null )
				{
					weekdayCell.Value = weekdayCell.Value + "          " + holiday.Bezeichnung;
				}
				if ( date.Date == DateTime.Today )
				{
					// Assigned last, so today's style replaces any holiday or weekday style.
					weekdayCell.Style = "TodayStyle";
				}

				unitData.SetCellData ( FIXED_ROWS_DAYWEEK, weekdayCell );
				m_gmRoster.SetUnitData ( unitData, d, 0 );
			}
		}

		private IList<string> GetWarningsCallback (object arg)
		{
			var e = arg as ts_DataDienstplanEintrag;
			// Returns an empty list rather than null when there is no manager or the object is not
			// a roster entry.
			if ( m_dm == null || e == null )
			{
				return new List<string>();
			}
			// Warnings müssen aktualisiert werden. Daher Warnings direkt vom Manager holen.
			return m_dm.GetWarnings(e);
		}

		/// <summary>
		/// Returns an empty CellData when GetQuali yields null or no items; otherwise the cell
		/// joins the repertoire short codes with '|' (for codes A and B, "A|B") and takes its
		/// colour from the last item.
		/// </summary>
		private CellData GetQualification (ts_DataPersonal person, IList<ts_DataStueck> produktions)
		{
			var qCell = new CellData ();
			var list = m_qm.GetQuali (person, produktions);
			if ( list != null && list.Count > 0 )
			{
				qCell.Tag = list;
				qCell.Value = list.JoinToString ("|", v => v.RepArt.Kuerzel);
				qCell.BackColor = list[list.Count - 1].RepArt.BackColor;
				qCell.ToolTipCallback = o =>
										{
											// The tooltip receives the list stored in Tag; it
											// writes one line per item with the repertoire name,
											// the production title in brackets and the memo on a
											// new line, plus the role and group when present.
											var nList = o as List<ts_DataBesRepertoire>;
											if ( nList != null )
											{
												return nList.JoinToString ("\n", b =>
																					{
																						var line = b.RepArt.Name.AddWithBrackets (b.Stueck.Titel).Add (b.Memo, "\n");
																						var task = b.BesetzungStd.Rolle;
																						if ( b.BesetzungStd.ABGruppe != null )
																						{
																							task = task.AddWithBrackets (b.BesetzungStd.ABGruppe.Name);
																						}
																						if ( task != string.Empty )
																						{
																							line += Resources.frmPersoDeinstplan_TaskFormat + task;
																						}
																						return line;
																					});
											}
											return string.Empty;
										};
			}

			return qCell;
		}

		/// <summary>
		/// Syncs the attendance menu check marks with the department's per-day duty flags.
		/// </summary>
		private void UpdateAttendanceRows ()
		{
			tsActionOptionsAttendanceSums.Checked = Department.DienstProTag.IsFlaggedWith (ts_DataDienstplanArten.ts_DienstSumme.t_Summe);
			tsActionOptionsAttendanceByFunction.Checked = Department.DienstProTag.IsFlaggedWith (ts_DataDienstplanArten.ts_DienstSumme.t_DienstProTag);
		}

		private void UpdateSumCols (ts_DataDienstplanArten dpa)
		{
			// The sum-columns option is enabled only when the roster type's print permission
			// includes ShowSums.
			var canPrintSums = dpa.PrintPermission.IsFlaggedWith (Jalbeno.DataClasses.Perso.DienstplanArtenPermission.ShowSums);
			tsActionOptionsSumCols.Enabled = canPrintSums;
		}

		/// <summary>
		/// Aligns the totals grid under the roster: the date header row is hidden, and the totals
		/// row width is set to the roster's fixed-row width plus its sum-column width, so day cells
		/// start at the same offset.
		/// </summary>
		private void UpdateTotalsGridView ()
		{
			try
			{
				fgTotals.BeginUpdate ();
				var unitLayout = m_gmTotals.GetUnitLayout (GridUnitType.Column);
				unitLayout.GetCellLayout (FIXED_ROWS_DATE).Visible = false;
				m_gmTotals.SetUnitLayout (unitLayout, GridUnitType.Column);

				var c = m_gmRoster.GetUnitLayout (GridUnitType.Row).GetUnitWidth () + m_gmRoster.GetUnitLayout (GridUnitType.SumColumn).GetUnitWidth ();
				var ul1 = m_gmTotals.GetUnitLayout (GridUnitType.Row);
				ul1.SetUnitWidth (c);
				m_gmTotals.SetUnitLayout (ul1, GridUnitType.Row);
				// Day cells in the totals grid get the same width as in the roster so columns
				// match.
				var ul = m_gmRoster.GetUnitLayout (GridUnitType.Cell);
				var width = ul.GetUnitWidth ();
				ul = m_gmTotals.GetUnitLayout (GridUnitType.Cell);
				ul.SetUnitWidth (width);
				m_gmTotals.SetUnitLayout (ul, GridUnitType.Cell);
				// The totals view is redrawn only while the requirements plan option is checked;
				// otherwise only the layout is updated.
				if ( tsmiBedarfsplan.Checked )
				{
					m_gmTotals.UpdateGridView ();
				}
			}
			finally
			{
				fgTotals.EndUpdate ();
			}
		}
	}
}
