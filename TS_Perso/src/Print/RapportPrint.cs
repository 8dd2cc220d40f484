/*
 * Builds a printable C1 document of work reports, one section per RapportMatrix, for a chosen
 * period and set of contracts. GetDocument first creates the HolidayBalanceService and a
 * RapportManager for the period. CreateDocument then reads m_holidayBalanceService, so that order
 * of calls is required. For each matrix it writes a title table and a grid with one row per day.
 * The grid has day and date columns, up to 20 shift columns and one column per account, plus
 * weekly summary rows, a total row and, for month reports, carried-forward and account rows. After
 * the grid it adds converter-evaluated text, a signature table and footer objects placed at
 * absolute positions. The same C1PrintDocument instance is cleared and refilled on every call, and
 * its busy state is surfaced as IsBusy through PropertyChanged.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using C1.C1Preview;
using Jalbeno.Core.DataModel;
using Jalbeno.Core.FieldConverter.Converter.Rapport;
using Jalbeno.Core.Interfaces;
using Jalbeno.Core.InversionOfControl;
using Jalbeno.Core.Settings;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Perso;
using Jalbeno.DataClasses.Personal;
using Jalbeno.Framework;
using Jalbeno.Framework.Annotations;
using Jalbeno.Framework.Extensions;
using Jalbeno.Framework.Tools;
using Jalbeno.Perso.Properties;
using Jalbeno.Perso.Rapport;
using Jalbeno.Perso.EinsatzPlan;

namespace Jalbeno.Perso.Print
{
    /// <summary>
    /// Implements IReport so a report host can list it, ask for a document and watch IsBusy through
    /// INotifyPropertyChanged.
    /// </summary>
    public class RapportPrint : IReport, INotifyPropertyChanged
    {
        private const int ColWd = 0;
        /// <summary>
        /// Index of the date column; shift columns start right after it, so shiftCol below is
        /// maxShiftColCount + ColDate + 1.
        /// </summary>
        private const int ColDate = 1;

        /// <summary>
        /// Created once and reused: CreateDocument clears it and refills it on every call, so every
        /// returned document is this same object.
        /// </summary>
        private readonly C1PrintDocument m_c1PrintDocument;
        /// <summary>
        /// Set by GetDocument for the current contracts and period start; the shift-cell code reads
        /// it when holiday balance info is enabled.
        /// </summary>
        private HolidayBalanceService m_holidayBalanceService;
        /// <summary>
        /// Lazy cache for AllowYearSeasonSelection; null until the global setting is first read.
        /// </summary>
        private bool? m_allowYearSeasonSelection;

        public RapportPrint()
        {
            // The A4 page with 25.4 mm margins is only the starting layout; CreateDocument
            // replaces PageLayout for each matrix via GetPageLayout.
            m_c1PrintDocument = new C1PrintDocument();
            m_c1PrintDocument.PageLayouts.Default.PageSettings = new C1PageSettings(false, System.Drawing.Printing.PaperKind.A4,
                                                                                    false, "25.4mm", "25.4mm", "25.4mm", "25.4mm");
            // Forwards the document's busy-state changes as a PropertyChanged for "IsBusy", so
            // bound UI re-reads that property.
            m_c1PrintDocument.BusyStateChanged += (sender, e) => OnPropertyChanged("IsBusy");

        }

        /// <summary>
        /// Builds one RapportMatrix per contract and report unit through RapportManager.
        /// descriptionOfSelection is not read here.
        /// </summary>
        public C1PrintDocument GetDocument(ReportPeriod period, IList<ts_DataPersContract> contracts, string descriptionOfSelection)
        {
            // Must be assigned before CreateDocument, because the last shift column of each day
            // row asks this service for holiday or balance text.
            m_holidayBalanceService = new HolidayBalanceService(contracts, period.Period.Start);
            var manager = new RapportManager(period, contracts);
            return CreateDocument(manager.Rapporte);
        }

        /// <summary>
        /// Portrait or landscape A4 with fixed narrow margins (9 mm top and bottom, 12 mm left, 10
        /// mm right); the Q format of a contract maps to landscape.
        /// </summary>
        private static PageLayout GetPageLayout(bool landscape)
        {
            return new PageLayout
            {
                PageSettings = new C1PageSettings
                {
                    Landscape = landscape,
                    TopMargin = new Unit("9mm"),
                    BottomMargin = new Unit("9mm"),
                    LeftMargin = new Unit("12mm"),
                    RightMargin = new Unit("10mm"),
                    PaperKind = System.Drawing.Printing.PaperKind.A4
                }
            };
        }

        /// <summary>
        /// Lays out every matrix in list order into m_c1PrintDocument and returns it. Matrices that
        /// are null or have no contract are skipped.
        /// </summary>
        private C1PrintDocument CreateDocument(IList<RapportMatrix> ex)
        {
            // Clearing first matters because the document object is shared across calls; without
            // it earlier reports would stay in the body.
            m_c1PrintDocument.Clear();
            m_c1PrintDocument.Style.Font = new Font("Arial Narrow", 8);

            for (int i = 0; i < ex.Count; i++)
            {
                RapportMatrix rapportMatrix = ex[i];
                if (rapportMatrix == null || rapportMatrix.Contract == null)
                {
                    continue;
                }
                YearMonth yearMonth = rapportMatrix.YearMonth;
                // Adds a page break before every matrix after index 0, so each report starts on a
                // new page.
                if (i > 0)
                {
                    var ren = new RenderText { BreakAfter = BreakEnum.Page };
                    m_c1PrintDocument.Body.Children.Add(ren);
                }

                // A month counts as closed when it is at or before the roster type's MAYearMonth.
                // A Year of 0 marks a free period with no month, and such a period is never shown
                // as closed.
                bool closedPeriod = false;
                if (yearMonth.Year > 0)
                {
                    closedPeriod = yearMonth <= ex[i].Contract.ContractPerso.Arbeitsbereich.DienstplanArten.MAYearMonth;
                }

                // Only created when the contract's report settings ask for free-day labels; a null
                // labeler switches that labelling off further down.
                DayOffLabeler dayOffLabeler = null;
                if (rapportMatrix.Contract.ContractType.PersoParameter.Rapport.FreieTage)
                {
                    dayOffLabeler = new DayOffLabeler(rapportMatrix);
                }

                var maxShiftColCount = GetMaxShiftColumnCount(rapportMatrix);
                // Caps the shift columns at 20 whatever the format rule returns, to bound the
                // table width.
                if (maxShiftColCount > 20)
                {
                    maxShiftColCount = 20;
                }
                // Example: 3 shift columns give shiftCol = 5 (day 0, date 1, shifts 2–4), so
                // account column j is printed at grid column 5 + j.
                int shiftCol = maxShiftColCount + ColDate + 1;
                int numberCol = -1;

                // Finds the first account with a MANUAL formula and remembers its grid column; day
                // rows later prefix that cell with the manual-time or no-break note. It stays -1
                // when there is none.
                for (int j = 0; j < rapportMatrix.Spalten.Length; j++)
                {
                    if (rapportMatrix.Spalten[j].Zeitkonto.Formula == ts_DataZeitkonten.eFormula.MANUAL)
                    {
                        numberCol = j + shiftCol;
                        break;
                    }
                }

                var colCount = rapportMatrix.Spalten.Length;

                // Q format drives several layout choices below: landscape page, unrotated headers,
                // fixed short rows, and, for month reports, dropping days outside the month.
                bool qFormat = rapportMatrix.Contract.ContractType.PersoParameter.Rapport.QFormat;
                m_c1PrintDocument.PageLayout = GetPageLayout(qFormat);

                // Four-column title table: accounting caption, salutation, personnel-number
                // caption and year or start date on row 0, with the matching values on row 1, both
                // in bold 12 pt.
                var table = new RenderTable();
                table.Cols[0].Width = 2;
                table.Cells[0, 0].Text = Resources.RapportPrint_AccountingColCaption;
                table.Cols[1].Width = 2;
                table.Cells[0, 1].Text = rapportMatrix.Contract.Person.Anrede;
                table.Cols[2].Width = 1;
                table.Cells[0, 2].Text = Resources.RapportPrint_PersonalNoColCaption;
                table.Cells[0, 2].Style.TextAlignHorz = AlignHorzEnum.Left;
                
                // A month report shows the year here; a free period (Year 0) shows the visible
                // start date, and row 1 then shows the end date.
                table.Cells[0, 3].Text = yearMonth.Year > 0 ? yearMonth.Year.ToString() : ex[i].VisiblePeriod.Start.ToShortDateString();
                table.Cells[0, 3].Style.TextAlignHorz = AlignHorzEnum.Right;
                table.Rows[0].Style.FontSize = 12;
                table.Rows[0].Style.FontBold = true;

                table.Cells[1, 0].Text = rapportMatrix.Contract.ContractPerso.Arbeitsbereich.DienstplanArten.Name;
                table.Cells[1, 1].Text = string.Format("{0} {1}", rapportMatrix.Contract.Person.Vorname,
                                                       rapportMatrix.Contract.Person.Nachname);
                table.Cells[1, 2].Text = rapportMatrix.Contract.Person.PersonnelNo;
                if (yearMonth.Year > 0)
                {
                    // The closed or not-closed text is joined with the month name through
                    // AddWithSpace.
                    table.Cells[1, 3].Text = (closedPeriod ? Resources.RapportPrint_ClosedText : Resources.RapportPrint_NotClosedText).AddWithSpace(yearMonth.GetMonthName());
                }
                else
                {
                    table.Cells[1, 3].Text = ex[i].VisiblePeriod.End.ToShortDateString();
                }                
                table.Cells[1, 3].Style.TextAlignHorz = AlignHorzEnum.Right;
                table.Rows[1].Style.FontSize = 12;
                table.Rows[1].Style.FontBold = true;

                // Small reports (fewer than 6 accounts and at most 5 shift columns) get fixed 15
                // mm account columns plus one extra empty trailing column, so the title span below
                // grows by one.
                var useCompactLayout = colCount < 6 && maxShiftColCount <= 5;
                var rt = new RenderTable();
                int row = 0;

                rt.Style.WordWrap = false;
                rt.Style.Borders.All = LineDef.Default;
                rt.Style.GridLines.All = new LineDef(new Unit(0.1, UnitTypeEnum.Pixel), Color.Black);

                rt.CellStyle.Padding.All = (Unit) "0.5mm";
                
                // Row 0 of the grid is a single cell spanning every column that holds the title
                // table.
                rt.Cells[row, 0].SpanCols = shiftCol + colCount + (useCompactLayout ? 1 : 0);
                rt.Cells[row, 0].RenderObject = table;
                row++;

                if (qFormat)
                {
                    rt.CellStyle.Padding.Bottom = 0;
                    rt.CellStyle.Padding.Top = 0;
                }
                else
                {
                    // Outside Q format the column-header row is turned 90 degrees so the long
                    // account captions fit narrow columns.
                    rt.Rows[row].Style.TextAngle = 90;
                }
                rt.Cols[0].Width = 0.2;
                rt.Cells[row, 0].Text = Resources.RapportPrint_DayColCaption;
                rt.Cols[1].Width = 0.3;
                rt.Cells[row, 1].Text = Resources.RapportPrint_DateColCaption;
                // Shift headers are numbered from 1; the last one is wider (0.65 against 0.55) and
                // uses its own caption, because that column also holds remarks and balance info.
                for (int j = 0; j < maxShiftColCount; j++)
                {
                    if (j == maxShiftColCount - 1)
                    {
                        rt.Cols[2 + j].Width = 0.65;
                        rt.Cells[row, 2 + j].Text = string.Format(Resources.RapportPrint_LastShiftHeaderText, j + 1);
                        continue;
                    }
                    rt.Cols[2 + j].Width = 0.55;
                    rt.Cells[row, 2 + j].Text = string.Format(Resources.RapportPrint_ShiftHeaderText, j + 1);
                }
                // Marks the caption row as a table header so it repeats on every page the grid
                // spans.
                rt.RowGroups[0, row].Header = TableHeaderEnum.OnEachPage;
                for (int j = 0; j < colCount; j++)
                {
                    rt.Cells[row, shiftCol + j].Text = rapportMatrix.GetCaption(j, false);
                    if (useCompactLayout)
                    {
                        rt.Cols[shiftCol + j].Width = "15mm";
                    }
                    // An account column is hidden when its factored sum, including other-account
                    // sums, is 0 and the column is flagged NoPrintIfEmpty.
                    if (rapportMatrix.GetZulageFaktorWithDiffAccountSum(j) == 0
                        && rapportMatrix.Spalten[j].NoPrintIfEmpty)
                    {
                        rt.Cols[shiftCol + j].Visible = false;
                    }

                    var fontSize = rt.Cells[row, shiftCol + j].Style.FontSize;
                    // Shrinks header captions by 3 pt for more than 16 accounts, and by 0.7 pt per
                    // shift column above 3, up to 3 pt. Example: 6 shift columns take off 2.1 pt.
                    fontSize -= colCount > 16 ? 3 : 0;
                    fontSize -= Math.Min(maxShiftColCount > 3 ? (maxShiftColCount - 3) * 0.7f : 0, 3);
                    rt.Cells[row, shiftCol + j].Style.FontSize = fontSize;
                }
                if (useCompactLayout)
                {
                    rt.Cells[row, shiftCol + colCount].Text = string.Empty;
                }
                // Walks only the matrix indexes of the visible period; GetIndexByDate maps its
                // first and last date to row indexes.
                var firstIndex = rapportMatrix.GetIndexByDate(rapportMatrix.VisiblePeriod.Start);
                var lastIndex = rapportMatrix.GetIndexByDate(rapportMatrix.VisiblePeriod.End);
                for (int r = firstIndex; r <= lastIndex; r++)
                {
                    KeyValuePair<DateTime, IDataDienstplanEintrag> rapportData = rapportMatrix[r];
                    var date = rapportData.Key;
                    // In Q format a month report drops days outside the month's Zeitraum. The
                    // continue also skips the weekly summary check for those days.
                    if (yearMonth.Year != 0)
                    {
                        if (qFormat)
                        {
                            if (!yearMonth.GetZeitraum().ContainsDate(date))
                            {
                                continue;
                            }
                        }
                    }
                    // A day row is only written for dates inside the visible period. The Sunday or
                    // last-day summary check below runs in either case.
                    if (rapportMatrix.VisiblePeriod.ContainsDate(date))
                    {
                        row++;
                        // Holidays are shaded grey in the day and date cells only.
                        if (rapportMatrix.IsHoliday(date))
                        {
                            rt.Cells[row, 0].Style.BackColor = Color.LightGray;
                            rt.Cells[row, 1].Style.BackColor = Color.LightGray;
                        }
                        rt.Cells[row, 0].Text = date.ToString("ddd");
                        rt.Cells[row, 1].Text = date.ToString("dd.MM.");
                        if (qFormat)
                        {
                            rt.Rows[row].Height = 0.14;
                        }

                        IDataDienstplanEintrag value = rapportData.Value;
                        if (value != null)
                        {
                            var multiShift = value as DutyRosterEntryForCast;

                            // The label shift is only looked up when free-day labelling is on;
                            // otherwise indexOfLabelShift stays null and no label is added.
                            var dayOfLabelShift =
                                dayOffLabeler == null ? null : DienstplaneintragSchichten.GetDayOfLabelShift(value);

                            // Converts the label's shift number to a column index and pulls it
                            // back into range. Example: label shift 5 with 3 columns gives index
                            // 2, the last column.
                            var indexOfLabelShift = dayOfLabelShift == null
                                                        ? null
                                                        : (int?)(Math.Min((int)dayOfLabelShift.Value, maxShiftColCount) - 1);

                            for (int j = 0; j < maxShiftColCount; j++)
                            {
                                var text = string.Empty;
                                // Cast entries list their shifts directly: each period fills one
                                // column, public activities print bold, and shifts beyond the
                                // column count are not shown.
                                if (multiShift != null)
                                {
                                    var casshifts = multiShift.CastShifts;
                                    if (j < casshifts.Length)
                                    {
                                        text = casshifts[j].Period.ToString(ts_TimeFormat.Short);
                                        if (casshifts[j].Activity.AuffTyp.IsPublic)
                                        {
                                            rt.Cells[row, 2 + j].Style.FontBold = true;
                                        }
                                    }
                                }
                                else
                                {
                                    // Other entries fill a column with the shift period when one
                                    // exists; otherwise they show the work-time type name, plus
                                    // the free-day label on the label column for free entries.
                                    var period = value.GetPeriodOfShift(j);
                                    if (period != null)
                                    {
                                        text = period.Value.ToString(ts_TimeFormat.Short);
                                    }
                                    else
                                    {
                                        var iArbeitszeittypen = value.GetAzTyp(j);
                                        if (iArbeitszeittypen != null)
                                        {
                                            text = iArbeitszeittypen.Name;
                                            if (indexOfLabelShift == j && value.IsFree && dayOffLabeler != null)
                                            {
                                                text = text.AddWithSpace(dayOffLabeler.GetLabel(value));
                                            }
                                        }
                                    }
                                    // Only for non-cast entries, the last shift column also gets
                                    // balance info (if enabled) and the remark. A trailing "*"
                                    // marks an entry with more shifts than there are columns.
                                    if (j == maxShiftColCount - 1)
                                    {
                                        if (rapportMatrix.Contract.ContractType.PersoParameter.Rapport.ShowHoildayBalanceInfo)
                                        {
                                            text = text.AddWithSpace(m_holidayBalanceService.GetHolidayOrBalanceInfo(value));
                                        }
                                        text = text.AddWithSpace(value.Bemerkung);
                                        rt.Cells[row, 2 + j].Style.WordWrap = false;
                                        if (maxShiftColCount < value.GetNumberOfShifts())
                                        {
                                            text = text + "*";
                                        }
                                    }
                                }
                                rt.Cells[row, 2 + j].Text = text;
                            }
                        }
                        for (int j = 0; j < colCount; j++)
                        {
                            // Account cells for days outside that account's accounting period are
                            // hatched grey, but the value is still written.
                            if (!rapportMatrix.GetAccountingPeriod(j).ContainsDate(date))
                            {
                                rt.Cells[row, shiftCol + j].Style.Brush = new HatchBrush(HatchStyle.LightUpwardDiagonal, Color.Gray, Color.White);
                            }
                            var hourValue = rapportMatrix.GetZulage(r, j);
                            // Minute-based accounts are converted with Single2Hour so every column
                            // prints in hours.
                            if (rapportMatrix.Spalten[j].Zeitkonto.IsMinute)
                            {
                                hourValue = ts_Convert.Single2Hour(hourValue);
                            }
                            SetValueAndFormatCell(hourValue, rt.Cells[row, shiftCol + j], colCount, maxShiftColCount);
                        }
                        // The note is prepended to the value already set in the manual account
                        // cell, so this must run after SetValueAndFormatCell above.
                        if (numberCol > -1 && value != null)
                        {
                            rt.Cells[row, numberCol].Text = (value.AzBerechnen
                                ? (value.NoPause ? Resources.RapportPrint_WithoutBreakText : string.Empty)
                                : Resources.RapportPrint_ManuelWorkTimeText).AddWithSpace(rt.Cells[row, numberCol].Text);
                        }
                    }

                    // A summary row follows every Sunday and the matrix's last day (DaysCount == r
                    // + 1), so a partial last week also gets its totals.
                    if (date.DayOfWeek == DayOfWeek.Sunday || rapportMatrix.DaysCount == r + 1)
                    {
                        row++;
                        // Offset back to Monday: Sunday gives 6, other days (int)DayOfWeek - 1.
                        // Example: a report ending on a Wednesday (3) sums target minutes over
                        // r-2..r.
                        var difToSunday = date.DayOfWeek == DayOfWeek.Sunday ? 6 : ((int)date.DayOfWeek) - 1;

                        rt.Rows[row].Style.BackColor = Color.LightGray;
                        rt.Cells[row, 0].SpanCols = 5;
                        // The caption cell spans five columns and shows the calendar week and that
                        // week's regular target hours; account cells show the week totals via
                        // GetWeekIndexByDate.
                        rt.Cells[row, 0].Text = string.Format(Resources.RapportPrint_CWDebitInformationText,
                                                              date.GetKWfromDate(),
                                                              rapportMatrix.RegulareWorkingTimeMinutes4(r - difToSunday, r).
                                                                  MinutesToHour());
                        var wi = rapportMatrix.GetWeekIndexByDate(date);
                        for (int j = 0; j < colCount; j++)
                        {
                            SetValueAndFormatCell(rapportMatrix.GetZulageWocheInHour(wi, j), rt.Cells[row, shiftCol + j], colCount, maxShiftColCount);
                        }
                    }
                }

                // Total row: month name if there is one, then total target hours. Outside Q format
                // it also shows how many days have no planning.
                row++;
                rt.Rows[row].Style.BackColor = Color.LightGray;
                rt.Cells[row, 0].SpanCols = 5;
                if (yearMonth.Year > 0)
                {
                    rt.Cells[row, 0].Text = Resources.RapportPrint_SumText + (rapportMatrix.HasNumberCol ? Resources.RapportPrint_CountText : " ") +
                                            yearMonth.GetMonthName();
                }
                rt.Cells[row, 0].Text += string.Format(Resources.RapportPrint_DebitInformationText,
                                                       rapportMatrix.TotalRegulareWorkingTimeMinutes.MinutesToHour());
                if (rapportMatrix.NoPlanigDays > 0 && !qFormat)
                {
                    rt.Cells[row, 0].Text += Resources.RapportPrint_NotPlanedDaysText + rapportMatrix.NoPlanigDays;
                }
                for (int j = 0; j < colCount; j++)
                {
                    SetValueAndFormatCell(rapportMatrix.GetZulageSumInHour(j), rt.Cells[row, shiftCol + j], colCount, maxShiftColCount);
                    // Columns that count days rather than hours are marked with a "# " prefix on
                    // their total.
                    if (rapportMatrix.Spalten[j].NumberOfDays)
                    {
                        rt.Cells[row, shiftCol + j].Text = "# " + rt.Cells[row, shiftCol + j].Text;
                    }
                }

                // The wage-type row is only added when at least one column has a wage type, and it
                // fills only those columns.
                if (rapportMatrix.Spalten.Any(n => n.WageType != null))
                {
                    row++;
                    rt.Cells[row, 0].Text = Resources.RapportPrint_WageTypeCaption;
                    rt.Cells[row, 0].SpanCols = 5;
                    
                    for (int j = 0; j < colCount; j++)
                    {
                        if (rapportMatrix.Spalten[j].WageType != null)
                        {
                            SetValueAndFormatCell(rapportMatrix.Spalten[j].WageType.Number,
                                rt.Cells[row, shiftCol + j], colCount, maxShiftColCount);
                        }
                    }                    
                }

                // Month reports get six more rows addressed as row..row+5: carried forward,
                // factor, credit, correction, pay-out and account balance. row is not advanced
                // past them because nothing follows in the grid.
                if (yearMonth.Year > 0)
                {
                    row++;
                    rt.Cells[row, 0].Text = Resources.RapportPrint_CarriedForwardCaption;
                    rt.Cells[row, 0].SpanCols = 5;


                    rt.Cells[row + 1, 0].SpanCols = 5;
                    rt.Cells[row + 1, 0].Text = Resources.RapportPrint_FactorCaption;


                    rt.Rows[row + 2].Style.BackColor = Color.LightGray;
                    rt.Cells[row + 2, 0].SpanCols = 5;
                    rt.Cells[row + 2, 0].Text = Resources.RapportPrint_CreditCaption;

                    rt.Cells[row + 3, 0].SpanCols = 5;
                    rt.Cells[row + 3, 0].Text = Resources.RapportPrint_CorrectionCaption;

                    rt.Cells[row + 4, 0].SpanCols = 5;
                    rt.Cells[row + 4, 0].Text = Resources.RapportPrint_PayOutCaption;

                    rt.Rows[row + 5].Style.BackColor = Color.LightGray;
                    rt.Cells[row + 5, 0].SpanCols = 5;
                    rt.Cells[row + 5, 0].Text = Resources.RapportPrint_AccountCaption;

                    // The factor row is hidden without factor columns. The credit row is hidden
                    // only when there are neither factor nor different-account columns.
                    if (!rapportMatrix.HasFaktorCol)
                    {
                        rt.Rows[row + 1].Visible = false;
                    }
                    if (!rapportMatrix.HasFaktorCol && !rapportMatrix.HasDiffrentAccountCol)
                    {
                        rt.Rows[row + 2].Visible = false;
                    }

                    for (int j = 0; j < colCount; j++)
                    {
                        SetValueAndFormatCell(rapportMatrix.GetForward(j), rt.Cells[row, shiftCol + j], colCount, maxShiftColCount);

                        if (rapportMatrix.HasFaktorCol)
                        {
                            SetValueAndFormatCell(rapportMatrix.Spalten[j].Faktor,
                                                  rt.Cells[row + 1, shiftCol + j], colCount, maxShiftColCount);
                        }
                        if (rapportMatrix.HasFaktorCol || rapportMatrix.HasDiffrentAccountCol)
                        {
                            SetValueAndFormatCell(rapportMatrix.GetZulageFaktorWithdiffAccountSumInHour(j), rt.Cells[row + 2, shiftCol + j], colCount, maxShiftColCount);
                        }

                        // Correction is the value of the first EDIT-type month entry of the
                        // column's account. It stays 0 for ARBZ_KRANKUNG accounts or when GetKonto
                        // returns null.
                        var correction = 0d;
                        var lisErsatzKonto =
                            rapportMatrix.GetKonto(j);
                        if (lisErsatzKonto != null
                            && rapportMatrix.Spalten[j].Zeitkonto.Formula != ts_DataZeitkonten.eFormula.ARBZ_KRANKUNG
                            )
                        {
                            var iZeitkontenMonat = lisErsatzKonto.FirstOrDefault(a => a.ZmType == ts_DataZeitkontenMonat.eZmType.EDIT);
                            if (iZeitkontenMonat != null)
                            {
                                correction = iZeitkontenMonat.Wert;
                            }
                        }

                        SetValueAndFormatCell(correction, rt.Cells[row + 3, shiftCol + j], colCount, maxShiftColCount);

                        // Pay-out combines the negated before-factor amount with the after-factor
                        // amount. Example: before 4 and after 2 print -2.
                        var forward = -1 * rapportMatrix.GetPayOutBeforeFactorValue(j);
                        var afterFactor = rapportMatrix.GetPayOutAfterFactorValue(j);
                        var payOutValue = forward + afterFactor;
                        SetValueAndFormatCell(payOutValue, rt.Cells[row + 4, shiftCol + j], colCount, maxShiftColCount);

                        var mysum = rapportMatrix.GetZulageFaktorWithdiffAccountSumInHour(j);
                        // When the column books into itself (InAccountID 0 or equal to its own
                        // number), the balance is credit + correction + after-factor pay-out +
                        // carried forward, e.g. 20 + (-2) + (-5) + 10 = 23. Otherwise the target
                        // account's name is printed.
                        if (rapportMatrix.Spalten[j].InAccountID == 0
                            || rapportMatrix.Spalten[j].InAccountID == rapportMatrix.Spalten[j].ZeitkontoNr)
                        {
                            var sumUhr = mysum +
                                         correction + afterFactor + rapportMatrix.GetForward(j);
                            SetValueAndFormatCell(sumUhr, rt.Cells[row + 5, shiftCol + j], colCount, maxShiftColCount);
                        }
                        else
                        {
                            SetValueAndFormatCell(rapportMatrix.Spalten[j].InAccount.Name, rt.Cells[row + 5, shiftCol + j], colCount, maxShiftColCount);
                        }
                    }
                }

                m_c1PrintDocument.Body.Children.Add(rt);


                // Deferred query handed to the converter: loads working time per cost unit for
                // this contract and visible period, keeps positive minutes, and sums them per cost
                // unit in key order.
                Func<IDictionary<ts_DataCostUnit, int>> costUnitSumsFunc = () =>
                {
                    var dt = new ts_DataCostUnitWorkingTime_C(ts_evt.aktConnection, ex[i].VisiblePeriod, new List<ts_DataPersContract>() { rapportMatrix.Contract },
                ts_DataDienstplanEintragArt_C.GetArbeitsplan(), null);

                    return dt.Where(n => n.Minutes > 0)
                        .GroupBy(e => e.CostUnit)
                        .OrderBy(a => a.Key)
                        .ToDictionary(w => w.Key, v => v.Sum(w => w.Minutes));
                };

                var model = new RapportConverterModel { Contract = rapportMatrix.Contract, CostUnitSumsFunc = costUnitSumsFunc };
                var rapportInfoConverter = new RapportInfomationConverter(model);
                // The converter is advanced once before its first EvaluateString call for the
                // after-table text.
                rapportInfoConverter.MoveNext();

                CreateAfterTableText(rapportMatrix, rapportInfoConverter);

                var rtt = new RenderText("\n\n");
                m_c1PrintDocument.Body.Children.Add(rtt);

                // Two 30 mm signature slots split by a 2 mm gap: the person's surname and the
                // supervisor caption, each centred over a thin top rule.
                var signatureTable = new RenderTable { Width = "62mm" };
                signatureTable.Cols[0].Width = "30mm";
                signatureTable.Cols[1].Width = "2mm";
                signatureTable.Cols[2].Width = "30mm";

                signatureTable.Cells[0, 0].Text = rapportMatrix.Contract.Person.Nachname;
                signatureTable.Cells[0, 2].Text = Resources.RapportPrint_SupervisorCaption;
                signatureTable.Cells[0, 0].Style.TextAlignHorz = AlignHorzEnum.Center;
                signatureTable.Cells[0, 2].Style.TextAlignHorz = AlignHorzEnum.Center;
                signatureTable.Cells[0, 0].Style.GridLines.Top = new LineDef(new Unit(0.5, UnitTypeEnum.Pixel), Color.Black);
                signatureTable.Cells[0, 2].Style.GridLines.Top = new LineDef(new Unit(0.5, UnitTypeEnum.Pixel), Color.Black);
                m_c1PrintDocument.Body.Children.Add(signatureTable);

                // Rewound and advanced again so the footer text is evaluated from the same
                // starting position as the after-table text.
                rapportInfoConverter.Reset();
                rapportInfoConverter.MoveNext();
                CreateFooterText(rapportInfoConverter, rapportMatrix);
            }
            return m_c1PrintDocument;
        }

        /// <summary>
        /// Returns false for overtime accounts of the WP work-period kind. Otherwise it returns
        /// true when d lies outside the month's Zeitraum for the account's WoAbrechnung.
        /// </summary>
        private static bool IsInAccountingPeriod(ts_DataZeitkonten timeAccount, ts_DataPersContract contract, DateTime d, YearMonth yearMonth)
        {
            if (IsWorkTimePeriodOvertimeAccount(timeAccount, contract))
            {
                return false;
            }
            return !yearMonth.GetZeitraum(timeAccount.WoAbrechnung).ContainsDate(d);
        }

        /// <summary>
        /// Without a defined cycle every date counts as outside. Otherwise the date is moved
        /// forward by the cycle week count minus its cycle offset, e.g. 4 weeks and offset 1 add 3
        /// days, and that date is tested against period.
        /// </summary>
        private static bool IsNotInWorkTimePeriod(Zeitraum period, ts_DataPersContract contract, DateTime date)
        {
            if (!contract.ContractPerso.IsZyklusDefined)
            {
                return true;
            }

            var weekCount = contract.ContractPerso.Zyklus.ZyklusWochen.Count;
            var temp = WorkingTimeModelTools.GetZyklusOffset(date, weekCount, contract.ContractPerso.ZyklusWo);
            var temp2 = weekCount - temp;
            var temp3 = date.AddDays(temp2);
            return !period.ContainsDate(temp3);
        }

        /// <summary>
        /// Only when the contract parameter's GarantiestundenE is WP do accounts with an Ard
        /// formula or any Priority count; with any other setting the result is false.
        /// </summary>
        private static bool IsWorkTimePeriodOvertimeAccount(ts_DataZeitkonten timeaccount, ts_DataPersContract contract)
        {
            if (contract.ContractType.PersoParameter.GarantiestundenE == ts_DataPersoParameter.ts_UeberStdZu.WP)
            {
                return timeaccount.Formula == ts_DataZeitkonten.eFormula.Ard || timeaccount.Priority.HasValue;
            }
            return false;
        }
        
        /// <summary>
        /// Asks ShiftColumnCountRules for a rule matching the configured min and max shift columns.
        /// With no rule it uses 3; otherwise the rule derives the count from the visible period's
        /// entries.
        /// </summary>
        private static int GetMaxShiftColumnCount(RapportMatrix rapportMatrix)
        {
            var setting = rapportMatrix.Contract.ContractType.PersoParameter.Rapport.FormatSettings;
            var shiftColumnCountRule = ShiftColumnCountRules.GetRule(setting.MinShiftColumnCount, setting.MaxShiftColumnCount);

            if (shiftColumnCountRule == null)
            {
                //Default
                return 3;
            }

            var visiblePeriodDuties = GetDutiesOfVisiblePeriod(rapportMatrix);
            return shiftColumnCountRule.GetShiftCount(visiblePeriodDuties);
        }

        /// <summary>
        /// Lazy iterator over the entries of the visible period in index order. Each value is
        /// passed through unfiltered, so the rule sees days without entries too.
        /// </summary>
        private static IEnumerable<IDataDienstplanEintrag> GetDutiesOfVisiblePeriod(RapportMatrix rapportMatrix)
        {
            var startIndex = rapportMatrix.GetIndexByDate(rapportMatrix.VisiblePeriod.Start);
            var lastIndex = rapportMatrix.GetIndexByDate(rapportMatrix.VisiblePeriod.End);
            for (var row = startIndex; row <= lastIndex; row++)
            {
                var rapportData = rapportMatrix[row];
                yield return rapportData.Value;
            }
        }

        /// <summary>
        /// Evaluates the configured after-table template with the converter and appends it below
        /// the grid in its configured font.
        /// </summary>
        private void CreateAfterTableText(RapportMatrix rapportMatrix, RapportInfomationConverter rapportInfoConverter)
        {
            var text = rapportInfoConverter.EvaluateString(rapportMatrix.Contract.ContractType.PersoParameter.Rapport.FormatSettings.AfterTableText);
            var afterTableText = new RenderText(text);
            m_c1PrintDocument.Body.Children.Add(afterTableText);
            afterTableText.Style.Font = rapportMatrix.Contract.ContractType.PersoParameter.Rapport.FormatSettings.
                AfterTableTextFont.GetFont();
        }        

        /// <summary>
        /// Positions the footer from the bottom of the current page layout: the state/time line
        /// comes first, and its Y is reused for the rule and the configured footer text.
        /// </summary>
        private void CreateFooterText([NotNull] RapportInfomationConverter rapportInfoConverter, [NotNull] RapportMatrix rapportMatrix)
        {
            Requires.NotNull(rapportInfoConverter, "rapportInfoConverter");
            Requires.NotNull(rapportMatrix, "rapportMatrix");

            if (m_c1PrintDocument == null)
            {
                return;
            }

            var rapport = rapportMatrix.Contract.ContractType.PersoParameter.Rapport;
            // Page height and width are used as millimetre values for the placement below.
            var pageHeight = m_c1PrintDocument.PageLayout.PageSettings.Height.Value;
            var pageWidth = m_c1PrintDocument.PageLayout.PageSettings.Width.Value;
            var footerTextXAndYOffset = new Unit(10, UnitTypeEnum.Mm);
            var y = new Unit(pageHeight, UnitTypeEnum.Mm);
            y = CreateFooterStateText(rapport, footerTextXAndYOffset, y);
            CreateFooterLine(pageWidth, footerTextXAndYOffset, y);
            CreateDynamicFooterText(rapportInfoConverter, y, footerTextXAndYOffset, rapport);
        }

        /// <summary>
        /// Writes "state" plus the current local date and time, right-aligned. Its Y is the page
        /// bottom minus the text height measured with a temporary control's Graphics, and that Y is
        /// returned.
        /// </summary>
        private Unit CreateFooterStateText(ts_DataRapport rapport, Unit x, Unit y)
        {
            var footerTextFont = rapport.FormatSettings.FooterTextFont.GetFont();
            var text = Resources.RapportPrint_State + DateTime.Now.ToString("g");
            var state = new RenderText(text);
            m_c1PrintDocument.Body.Children.Add(state);
            state.X = x;
            SizeF size;
            using (var control = new Control())
            using (Graphics graphic = control.CreateGraphics())
            {
                size = graphic.MeasureString(text, footerTextFont);
            }
            state.Y = new Unit(y.Value - size.Height, UnitTypeEnum.Mm);
            state.Style.TextAlignHorz = AlignHorzEnum.Right;
            state.Style.Font = footerTextFont;
            state.ZOrder = 10001;
            return state.Y;
        }

        private void CreateDynamicFooterText(RapportInfomationConverter rapportInfoConverter, Unit y, Unit x, ts_DataRapport rapport)
        {
            // The footer template is evaluated at run time by the converter and placed at the same
            // Y as the state text.
            var runTimeInformationText = rapportInfoConverter.EvaluateString(rapport.FormatSettings.FooterText);
            var myFooterText = new RenderText(runTimeInformationText);
            m_c1PrintDocument.Body.Children.Add(myFooterText);
            myFooterText.Y = y;
            myFooterText.X = x;
            myFooterText.ZOrder = Int32.MaxValue;
            myFooterText.Style.Font = rapport.FormatSettings.FooterTextFont.GetFont();
        }

        private void CreateFooterLine(double pageWidth, Unit x, Unit y)
        {
            var footerLine = new RenderRectangle();
            m_c1PrintDocument.Body.Children.Add(footerLine);
            footerLine.X = x;
            footerLine.Y = y;
            footerLine.Height = new Unit(0.2, UnitTypeEnum.Mm);
            // Subtracting 20 mm keeps the rule 10 mm in from both sides, matching the 10 mm X
            // offset.
            footerLine.Width = new Unit(pageWidth - 20, UnitTypeEnum.Mm);
            footerLine.ZOrder = 1000;
            footerLine.Style.BackColor = Color.Black;
        }

        /// <summary>
        /// Right-aligns every cell it touches even when value is empty, and in that case leaves the
        /// text and font as they are.
        /// </summary>
        private static void SetValueAndFormatCell(string value, TableCell cell, int cols, int shiftColumnCount)
        {
            cell.Style.TextAlignHorz = AlignHorzEnum.Right;
            cell.Style.WordWrap = true;
            if (string.IsNullOrEmpty(value))
            {
                return;
            }
            
            cell.Text = value;
            // Starts at 8 pt, takes 1 pt off for more than 16 accounts and 1 pt for texts over 6
            // characters, then 0.7 pt per shift column above 3, up to 3 pt. Example: 18 accounts,
            // "123.50", 5 shifts give 8 - 1 - 0 - 1.4 = 5.6 pt.
            var fontSize = 8f;
            fontSize -= cols > 16 ? 1 : 0;
            fontSize -= cell.Text.Length > 6 ? 1 : 0;
            
            fontSize -= Math.Min(shiftColumnCount > 3 ? (shiftColumnCount - 3) * 0.7f : 0, 3);

            cell.Style.FontSize = fontSize;
        }

        private static void SetValueAndFormatCell(double value, TableCell cell, int cols, int shiftColumnCount)
        {
            // Zero prints as an empty cell. Other values keep one to two decimals, e.g. 7 → "7.0",
            // 7.256 → "7.26", with the separator taken from the current culture.
            SetValueAndFormatCell(value == 0 ? string.Empty : value.ToString("0.0#"), cell, cols, shiftColumnCount);
        }

        #region Implementation of IReport

        public string Name
        {
            get { return Resources.RapportPrint_ReportName; }
        }

        /// <summary>
        /// Read from the global "Perso" setting "ShowFreeReportPeriodSelection" on first access and
        /// cached for the lifetime of this instance.
        /// </summary>
        public bool AllowYearSeasonSelection
        {
            get
            {
                if (!m_allowYearSeasonSelection.HasValue)
                {
                    m_allowYearSeasonSelection =
                        Dependency.Resolve<ISettingsService>().GetGlobalSetting<bool>(new SettingsInfo()
                            {
                                Section = "Perso",
                                Key = "ShowFreeReportPeriodSelection"
                            });

                }
                return m_allowYearSeasonSelection.Value;
            }
        }

        public bool IsBusy
        {
            // True for any busy state other than Ready; changes are announced through the
            // BusyStateChanged hook set in the constructor.
            get { return m_c1PrintDocument.BusyState != BusyStateEnum.Ready; }
        }

        /// <summary>
        /// This report has no settings UI, and LoadSettings and SaveSettings below have nothing to
        /// persist.
        /// </summary>
        public UserControl SettingsControl
        {
            get { return null; }
        }

        public void LoadSettings()
        {
        }

        public void SaveSettings()
        {
        }

        public bool AllowOnlyYearSeasonSelection
        {
            get { return false; }
        }
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises nothing for a null or empty property name, or when there are no subscribers.
        /// </summary>
        private void OnPropertyChanged(string name)
        {
            if (PropertyChanged != null && !string.IsNullOrEmpty(name))
            {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }

        /// <summary>
        /// Doesnt make anything.
        /// </summary>
        public event EventHandler SettingChanged
        {
            // Handlers are neither stored nor removed, so subscribing has no effect.
            add { }
            remove { }
        }

        #endregion
    }
}
