/*
 * Builds a printable absenteeism table and offers helpers that a duty grid uses before range
 * actions. PrintIt lays out one name column, then one column per selected sum, one per selected
 * formula, then one per day. CreateHeaderRows writes month, week and day header rows, using the
 * merge-width helpers for the spans. Each department then adds a grey title row and one row per
 * contract through CreateValueRows. Cell formats for absent shifts and sums are cached in two
 * dictionaries that live as long as the manager, so they are reused across PrintIt calls.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Jalbeno.Core;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.DataClasses.Formulas;
using Jalbeno.DataClasses.Perso;
using Jalbeno.DataClasses.Personal;
using Jalbeno.DataClasses.Security;
using Jalbeno.Framework;
using Jalbeno.Framework.Document;
using Jalbeno.Framework.Extensions;
using Jalbeno.Framework.Tools;
using Jalbeno.Perso.EinsatzPlan.Summe;
using Jalbeno.Perso.Properties;

namespace Jalbeno.Perso.EinsatzPlan
{
    public class AbsenteeismManager
    {
        private const string AbsenteeismSection = "AbsenteeismSection";
        private const string AbsenteeismSumsKey = "AbsenteeismSums";
        private readonly IMessageService m_messageService;
        private readonly IColorService m_colorService;

        /// <summary>
        /// Absent-shift formats, keyed by display back color as ARGB plus font style; filled only
        /// by GetCellFormat(WorkShift, ...).
        /// </summary>
        private readonly Dictionary<string, TsFormat> m_entryFormats;
        /// <summary>
        /// Sum formats, keyed by sum color alone; the fallback and font seen when a color first
        /// appears decide the format for that color.
        /// </summary>
        private readonly Dictionary<Color, TsFormat> m_sumFormats;

        public AbsenteeismManager(IMessageService messageService, IColorService colorService)
        {
            m_messageService = messageService;
            m_colorService = colorService;

            m_entryFormats = new Dictionary<string, TsFormat>();
            m_sumFormats = new Dictionary<Color, TsFormat>();
        }

       /// <summary>
       /// ORs the flags together. An empty sequence gives NoSum.
       /// </summary>
       public eSum GetSumsToShowFlag(IEnumerable<eSum> sums)
       {
           return sums.Aggregate(eSum.NoSum, (sum, current) => sum | current);
       }

        /// <summary>
        /// Runs the big-range question first and the locked-range question only after a Yes; any
        /// other answer returns false. Through ref, the caller may see firstColIndex moved past the
        /// closed days, and that move stays even when the second answer is No.
        /// </summary>
        public bool CheckRangeBeforeAction(ref int firstColIndex, int lastColIndex, int firstRowIndex, int lastRowIndex, ts_DataDienstplanArten department, DateTime startDate)
        {
            if (AksBeforeBigRangeAction(firstColIndex, lastColIndex, firstRowIndex, lastRowIndex) != MessageServiceResult.Yes)
            {
                return false;
            }

            if (AksBeforeLockedRangeAction(ref firstColIndex, department, startDate) != MessageServiceResult.Yes)
            {
                return false;
            }

            return true;
        }

        private MessageServiceResult AksBeforeBigRangeAction(int firstColIndex, int lastColIndex, int firstRowIndex, int lastRowIndex)
        {
            MessageServiceResult messageServiceResult = MessageServiceResult.Yes;
            // Asks only when the range spans more than one column and more than one row; a single
            // row or column of any length passes without a question.
            if (lastColIndex - firstColIndex > 0 && lastRowIndex - firstRowIndex > 0)
            {
                messageServiceResult = m_messageService.AskYesNoWarning(Resources.AbsenteeismManager_RigRangeQuestion);
            }
            return messageServiceResult;
        }

        private MessageServiceResult AksBeforeLockedRangeAction(ref int firstColIndex, ts_DataDienstplanArten department, DateTime startDate)
        {
            MessageServiceResult messageServiceResult = MessageServiceResult.Yes;
            // Column 0 is startDate. Example: startDate = 1 Mar, firstColIndex = 2 (3 Mar), closed
            // until 5 Mar gives 2 days.
            TimeSpan difference = department.MonthClosedUntil - startDate.AddDays(firstColIndex);
            // Zero or more days means the first column lies on or before the closed date.
            if (difference.Days >= 0)
            {
                // Moves the start to the day after the closed date: 2 + 2 + 1 = 5, which is 6 Mar.
                // The move happens before the question is asked.
                firstColIndex = firstColIndex + difference.Days + 1;
                messageServiceResult = m_messageService.AskYesNoWarning(Resources.AbsenteeismManager_LockedRangeQuestion);
            }
            return messageServiceResult;
        }

        /// <summary>
        /// Returns the column span for the month header cell that starts at d. Only the first of a
        /// month, or the start of the period, opens a month cell; every other day returns -1 and
        /// gets no span. d is a whole day, as Zeitraum.Days yields it.
        /// </summary>
        public int GetMergeWidthMonth(DateTime d, Zeitraum totalPeriod)
        {
            if (d.Day == 1 || d == totalPeriod.Start)
            {
                DateTime lastDayInMonth = d.GetLastDayInMonth();
                if (lastDayInMonth > totalPeriod.End)
                {
                    // Here the month runs past the period end, and the span runs from d to the
                    // end, with the end counted in. Example: d = 1 Mar, end = 10 Mar gives 10.
                    return (totalPeriod.End - d).Days + 1;
                }
                // Otherwise the span is last day minus d plus one, so d itself counts. Example:
                // d = 1 Mar gives the whole month, 31; for a period that starts mid-month,
                // d = 10 Mar gives 31 - 10 + 1 = 22.
                return (lastDayInMonth - d).Days + 1;
            }
            return -1;
        }

        /// <summary>
        /// Returns the span of the week header cell at d, with the week start taken from
        /// ts_DateTime.GetFirstDayOfWeek. Other days inside a week return -1 and are covered by
        /// that span.
        /// </summary>
        public int GetMergeWidthWeek(DateTime d, Zeitraum totalPeriod)
        {
            DateTime startdate = ts_DateTime.GetFirstDayOfWeek(d);
            if (d == startdate)
            {
                // At a week start, 7 is returned when d plus 7 is still on or before End;
                // otherwise the remainder is counted with End included. Example: Monday 3 Mar with
                // End = 5 Mar gives 3, and with End = 9 Mar gives 7 through the second return.
                if (d.AddDays(7) <= totalPeriod.End)
                {
                    return 7;
                }
                return (totalPeriod.End - d).Days + 1;
            }
            // Reached only when d is not a week start, so only a period that starts mid-week gets
            // a short first span.
            if (totalPeriod.Start == d)
            {
                // Relies on DayOfWeek with Sunday = 0. Example: a Wednesday start (3) gives 7 - 2
                // = 5. A Sunday start gives 1.
                return 7 - (((int)d.DayOfWeek + 6) % 7);
            }
            return -1;
        }

        /// <summary>
        /// departments must not be empty: First() needs an element, and the first department's
        /// permission decides whether sums and formulas are printed for all departments.
        /// </summary>
        public TsDocument PrintIt(Zeitraum preSelectPeriod, IList<ts_DataDienstplanArten> departments, IEnumerable<IFormulaSelection> formulaSelections, AbsenteeismPrintSettings printSettings)
        {
            TsDocument tsDoc = CreateDocument(printSettings);

            // Materialised once; its order and count fix the day columns and the cells that
            // FillDays addresses.
            List<DateTime> daylist = preSelectPeriod.Days.ToList();

            eSum eSum = eSum.NoSum;
            IList<eSum> sums = new List<eSum>();
            IList<IFormulaConfiguration> formulas = new List<IFormulaConfiguration>();

            // Without the Print flag, sums and formulas stay empty and eSum stays NoSum, so the
            // table holds only name and day columns.
            if (departments.First().PrintPermission.IsFlaggedWith(DienstplanArtenPermission.Print))
            {
                // Only checked selections are kept, in their given order, which sets the order of
                // the sum columns.
                sums = formulaSelections.OfType<FormulaSelectionSum>().Where(s => s.Checked).Select(s => s.Sum).ToList();

                // The combined flag goes to LoadData so that each department computes these sums.
                eSum = sums.Aggregate(eSum.NoSum, (totalSum, currentSum) => totalSum | currentSum);

                formulas = formulaSelections.OfType<FormulaSelectionFormula>().Where(s => s.Checked).Select(s => s.Formula).ToList();
            }

            // Columns = days + sums + formulas + 1 name column. Example: 31 days, 2 sums and 1
            // formula give 35.
            TableElement table = CreateTable(tsDoc, daylist.Count, sums.Count + formulas.Count, printSettings);
            // The header rows must be added first so that they become the three rows counted by
            // HeaderRowCount.
            CreateHeaderRows(preSelectPeriod, sums, formulas, table, printSettings);

            foreach (ts_DataDienstplanArten department in departments)
            {
                DienstplanManager dm = new DienstplanManager(department);
                // Each department gets its own DienstplanManager, loaded for the whole period with
                // the work-plan entry type and the next Monday from the period start.
                dm.LoadData(preSelectPeriod, ts_DataDienstplanEintragArt_C.GetArbeitsplan(), preSelectPeriod.Start.GetNextWeekday(DayOfWeek.Monday), eSum, formulas);

                // A separate font is built only when the department settings differ from the
                // default; otherwise the cell keeps the table font.
                Font departmentFont = null;
                if (!IsDefaultFont(printSettings.DepartmentsFont))
                {
                    departmentFont = printSettings.DefaultFont.CreateInfo(printSettings.DepartmentsFont).GetFont();
                }

                RowElement row = table.AddNewRow();
                row.Cells[0].Text = department.Name;
                row.Cells[0].ColSpan = table.Cols.Count;
                // The format is cloned before the font and grey back color are set, so these
                // changes go to this cell's own copy.
                row.Cells[0].Format = row.Cells[0].Format.Clone();
                if (departmentFont != null)
                {
                    row.Cells[0].Format.Font = departmentFont;
                }
                row.Cells[0].Format.BackColor = Color.LightGray;

                CreateValueRows(sums, formulas, dm, daylist, table, printSettings);
            }

            tsDoc.Elements.Add(table);

            return tsDoc;
        }

        /// <summary>
        /// Treats a FontInfo as default when it is null, or when family and size are empty and all
        /// five style flags are Undefined. Any set field makes the callers derive a font from
        /// DefaultFont.
        /// </summary>
        private bool IsDefaultFont(FontInfo fontInfo)
        {
            if (fontInfo == null)
            {
                return true;
            }

            if (!string.IsNullOrEmpty(fontInfo.FontFamily))
            {
                return false;
            }

            if (!string.IsNullOrEmpty(fontInfo.Size))
            {
                return false;
            }

            if (fontInfo.Bold != Framework.Enums.DefaultBoolean.Undefined)
            {
                return false;
            }

            if (fontInfo.Capitalized != Framework.Enums.DefaultBoolean.Undefined)
            {
                return false;
            }

            if (fontInfo.Italic != Framework.Enums.DefaultBoolean.Undefined)
            {
                return false;
            }

            if (fontInfo.Strikeout != Framework.Enums.DefaultBoolean.Undefined)
            {
                return false;
            }

            if (fontInfo.Underline != Framework.Enums.DefaultBoolean.Undefined)
            {
                return false;
            }

            return true;
        }

        private void CreateValueRows(IList<eSum> sums, IList<IFormulaConfiguration> formulas, DienstplanManager dm, List<DateTime> daylist, TableElement table, AbsenteeismPrintSettings printSettings)
        {
            Font fontPersons = null;
            if (!IsDefaultFont(printSettings.PersonsFont))
            {
                fontPersons = printSettings.DefaultFont.CreateInfo(printSettings.PersonsFont).GetFont();
            }

            // A positive width fixes the name column; zero or less switches it to auto width. The
            // same rule is used for the sum and date columns.
            if (printSettings.PersonsColumnWidth > 0)
            {
                table.Cols[0].ColWidth = printSettings.PersonsColumnWidth;
            }
            else
            {
                table.Cols[0].ColAutoWidth = true;
            }

            // -1 means no area has been seen yet, so the first contract never gets the red line.
            int areaId = -1;
            // Rows follow the order of ContractsPerso.Array. A red top border marks each row whose
            // ArbeitsbereichId differs from the row above, so the grouping depends on that order.
            foreach (ts_DataPersContractPerso contract in dm.ContractsPerso.Array)
            {
                RowElement rel = table.AddNewRow();
                IDutyRosterRow rosterRow = dm.GetDutyRosterRow(contract.Vertrag);

                rel.Cells[0].Text = contract.Vertrag.PersonName;
                rel.Cells[0].Format = rel.Cells[0].Format.Clone();
                if (fontPersons != null)
                {
                    rel.Cells[0].Format.Font = fontPersons;
                }
                rel.Cells[0].Format.BackColor = Color.LightGray;

                // Cell layout: sums at 1..n, formulas at n+1..n+m, days after them.
                FillSums(sums, rel, rosterRow, printSettings);
                FillFormulaSums(sums.Count, formulas, rel, rosterRow, printSettings);
                FillDays(sums.Count + formulas.Count, dm, daylist, contract.Vertrag, rel, printSettings);
                if (areaId != contract.ArbeitsbereichId)
                {
                    if (areaId != -1)
                    {
                        // The whole row is marked, name cell included, each cell on a cloned
                        // format.
                        foreach (CellElement cell in rel.Cells)
                        {
                            cell.Format = cell.Format.Clone();
                            cell.Format.Border.Top.Color = Color.Red;
                        }
                    }
                    areaId = contract.ArbeitsbereichId;
                }
            }
        }

        /// <summary>
        /// sumCount is the number of sums plus formulas. Days without an entry leave their cell
        /// empty.
        /// </summary>
        private void FillDays(int sumCount, DienstplanManager dm, List<DateTime> daylist, ts_DataPersContract contract, RowElement row, AbsenteeismPrintSettings printSettings)
        {
            Font fontDay = null;
            if (!IsDefaultFont(printSettings.DutiesFont))
            {
                fontDay = printSettings.DefaultFont.CreateInfo(printSettings.DutiesFont).GetFont();
            }
            for (int iDay = 0; iDay < daylist.Count; iDay++)
            {
                ts_DataDienstplanEintrag entry = dm.GetDienstplanEintrag(contract, daylist[iDay]);

                if (entry != null)
                {
                    // Example: 2 sums and 1 formula put day 0 into cell 4, after the name cell and
                    // three value cells.
                    CellElement cell = row.Cells[iDay + sumCount + 1];
                    cell.Text = GetCellValue(entry);

                    if (fontDay != null)
                    {
                        cell.Format = cell.Format.Clone();
                        cell.Format.Font = fontDay;
                    }

                    if (entry.HasArbeitszeitTypen())
                    {
                        IList<WorkShift> workShifts = entry.GetWorkShifts();
                        // The cell keeps its format if no shift has an AbsentShift, since
                        // GetCellValue allows shifts without one.
                        WorkShift workShift = workShifts.FirstOrDefault(ws => ws.AbsentShift != null);

                        if (workShift != null)
                        {
                            cell.Format = GetCellFormat(workShift, cell.Format);
                        }
                    }
                }
            }
        }

        private void FillSums(IList<eSum> sums, RowElement row, IDutyRosterRow rosterRow, AbsenteeismPrintSettings printSettings)
        {
            Font fontSumValue = null;
            if (!IsDefaultFont(printSettings.SumValuesFont))
            {
                fontSumValue = printSettings.DefaultFont.CreateInfo(printSettings.SumValuesFont).GetFont();
            }

            // The loop starts at 1 because cell 0 holds the person's name.
            for (int i = 1; i <= sums.Count; i++)
            {
                eSum sum = sums[i - 1];
                CellElement cell = row.Cells[i];

                SumItem item = rosterRow.GetSum(sum);
                cell.Value = item.Sum;
                // "N2" shows the value with two decimal places.
                cell.FormatString = "N2";
                cell.Format = GetCellFormat(item, cell.Format, fontSumValue);
            }
        }


        /// <summary>
        /// offset is the number of sums, so formula cells start right after the sum cells.
        /// </summary>
        private void FillFormulaSums(int offset, IList<IFormulaConfiguration> formulas, RowElement row, IDutyRosterRow rosterRow, AbsenteeismPrintSettings printSettings)
        {
            Font fontSumValue = null;
            if (!IsDefaultFont(printSettings.SumValuesFont))
            {
                fontSumValue = printSettings.DefaultFont.CreateInfo(printSettings.SumValuesFont).GetFont();
            }

            for (int i = 1; i <= formulas.Count; i++)
            {
                IFormulaConfiguration formula = formulas[i - 1];
                CellElement cell = row.Cells[offset + i];

                SumItem item = rosterRow.GetFormulaSum(formula);
                cell.Value = item.Sum;
                cell.FormatString = "N2";
                cell.Format = GetCellFormat(item, cell.Format, fontSumValue);
            }
        }


        private TsFormat GetCellFormat(WorkShift shift, TsFormat fallBack)
        {
            TsFormat format = fallBack;

            ts_DataAZTypen absentShift = shift.AbsentShift;
            // The key uses BackColorDisplay, but the stored format gets BackColorPrint from the
            // first shift that creates the key.
            string idString = string.Concat(absentShift.BackColorDisplay.ToArgb(), "_", ((int)shift.FontStyle).ToString("D"));

            if (!m_entryFormats.TryGetValue(idString, out format))
            {
                format = fallBack.Clone();
                format.BackColor = absentShift.BackColorPrint;
                m_entryFormats.Add(idString, format);
            }

            if (shift.FontStyle != FontStyle.Regular)
            {
                // The font is set on the format returned from the cache, so later hits with the
                // same key return that instance with this font.
                format.Font = new Font(format.Font, shift.FontStyle);
            }

            return format;
        }

        private TsFormat GetCellFormat(SumItem sumItem, TsFormat fallBack, Font font)
        {
            TsFormat format;

            if (!m_sumFormats.TryGetValue(sumItem.Color, out format))
            {
                format = fallBack.Clone();
                if (font != null)
                {
                    format.Font = font;
                }
                format.ForeColor = sumItem.Color;
                m_sumFormats.Add(sumItem.Color, format);
            }

            return format;
        }

        private void CreateHeaderRows(Zeitraum preSelectPeriod, IList<eSum> sums, IList<IFormulaConfiguration> formulas, TableElement table, AbsenteeismPrintSettings printSettings)
        {
            // Default borders are set on the table before any rows are added.
            table.Format.Border.SetForAllDefault();

            RowElement rowMonth = table.AddNewRow();
            rowMonth.Format = rowMonth.Format.Clone();
            rowMonth.Format.BackColor = Color.LightGray;

            RowElement weekRow = table.AddNewRow();
            weekRow.Format = weekRow.Format.Clone();
            weekRow.Format.BackColor = Color.LightGray;

            RowElement dayRow = table.AddNewRow();
            dayRow.Format = dayRow.Format.Clone();
            dayRow.Format.BackColor = Color.LightGray;

            Font sumFont = null;
            if (!IsDefaultFont(printSettings.SumsFont))
            {
                sumFont = printSettings.DefaultFont.CreateInfo(printSettings.SumsFont).GetFont();
            }

            // Titles of sums and formulas go only into the third header row, the one that holds
            // the day numbers.
            int col = 1;
            foreach (eSum sum in sums)
            {
                dayRow.Cells[col].Text = sum.ConvertToString();
                if (sumFont != null)
                {
                    dayRow.Cells[col].Format.Font = sumFont;
                }
                if (printSettings.SumsColumnWidth > 0)
                {
                    table.Cols[col].ColWidth = printSettings.SumsColumnWidth;
                }
                else
                {
                    table.Cols[col].ColAutoWidth = true;
                }
                col++;
            }

            foreach (IFormulaConfiguration formula in formulas)
            {
                dayRow.Cells[col].Text = formula.Code;
                if (sumFont != null)
                {
                    dayRow.Cells[col].Format.Font = sumFont;
                }
                if (printSettings.SumsColumnWidth > 0)
                {
                    table.Cols[col].ColWidth = printSettings.SumsColumnWidth;
                }
                else
                {
                    table.Cols[col].ColAutoWidth = true;
                }
                col++;
            }

            Font dateFont = null;
            if (!IsDefaultFont(printSettings.DatesFont))
            {
                dateFont = printSettings.DefaultFont.CreateInfo(printSettings.DatesFont).GetFont();
            }

            // The first day column comes after the name column and all value columns.
            int index = sums.Count + formulas.Count + 1;

            foreach (DateTime d in preSelectPeriod.Days)
            {
                CellElement monthCell = rowMonth.Cells[index];
                CellElement weekCell = weekRow.Cells[index];
                CellElement dayCell = dayRow.Cells[index];

                // "Y" is the year-month pattern. Every cell gets the text, but only cells for
                // which GetMergeWidthMonth returns a span get a ColSpan over the cells that
                // follow.
                monthCell.Text = d.ToString("Y");
                int mergeWidthMonth = GetMergeWidthMonth(d, preSelectPeriod);
                int mergeWidthWeek = GetMergeWidthWeek(d, preSelectPeriod);
                if (mergeWidthMonth != -1)
                {
                    monthCell.ColSpan = mergeWidthMonth;
                }

                weekCell.Text = d.GetKWfromDate().ToString();
                if (mergeWidthWeek != -1)
                {
                    weekCell.ColSpan = mergeWidthWeek;
                }

                dayCell.Text = d.Day.ToString();

                if (printSettings.DatesColumnWidth > 0)
                {
                    table.Cols[index].ColWidth = printSettings.DatesColumnWidth;
                }
                else
                {
                    table.Cols[index].ColAutoWidth = true;
                }
                // The day cell's back color comes from the color service for that date, based on
                // the row's grey.
                dayCell.Format = dayCell.Format.Clone(m_colorService.GetColorForDate(d, dayCell.Format.BackColor, false, false));

                if (dateFont != null)
                {
                    monthCell.Format.Font = dateFont;
                    weekCell.Format.Font = dateFont;
                    dayCell.Format.Font = dateFont;
                }

                index++;
            }

            // The three header rows and the name column repeat as print titles and stay frozen.
            table.HeaderRowCount = 3;
            table.HeaderColumnCount = 1;
            table.UseHeaderAsPrintTitle = true;
            table.FreezeHeaderPanes = true;
        }

        /// <summary>
        /// Absent shifts show their KurzBez and shifts without an absent type show "*", joined by
        /// "|". An entry with working time but no types shows "*". Any other entry gives an empty
        /// string.
        /// </summary>
        private string GetCellValue(ts_DataDienstplanEintrag entry)
        {
            string value = string.Empty;
            if (entry.HasArbeitszeitTypen())
            {
                IList<WorkShift> workShifts = entry.GetWorkShifts();
                value = workShifts.JoinToString("|", ws => ws.AbsentShift == null ? "*" : ws.AbsentShift.KurzBez);
            }
            else if (entry.HasArbeitszeit())
            {
                value = "*";
            }
            return value;
        }

        private TableElement CreateTable(TsDocument tsDoc, int days, int sums, AbsenteeismPrintSettings printSettings)
        {
            // Here sums holds the count of sums plus formulas, so the column count matches the
            // layout in PrintIt.
            return new TableElement(tsDoc, days + sums + 1) { Format = { Font = printSettings.DefaultFont.GetFont() } };
        }

        private TsDocument CreateDocument(AbsenteeismPrintSettings printSettings)
        {
            // Orientation, paper kind and margins are taken from the page settings.
            return new TsDocument { Landscape = printSettings.PageSettings.LandScape, PaperKind = printSettings.PageSettings.PaperKind, PageMargins = { Bottom = printSettings.PageSettings.Bottom, Top = printSettings.PageSettings.Top, Left = printSettings.PageSettings.Left, Right = printSettings.PageSettings.Right } };
        }
    }
}
