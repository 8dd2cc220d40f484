/*
 * Builds a printable report of worked hours and wages for a chosen period and set of contracts, as
 * a C1 print document. GetDocument loads the work-plan roster entries through GetData and writes a
 * title. It then creates a four-column table (person, hours, hourly wage, wage) and hands it to
 * FillTableWithData. That method nests the entries by date and then work area, or by work area and
 * then date, and writes person rows, subtotal rows and a grand total. The filter properties must
 * be set before GetDocument, because GetData reads them when it builds its filter. The last built
 * document is kept so IsBusy can report its state and raise PropertyChanged.
 */
using Aspose.Words;
using C1.C1Preview;
using Jalbeno.Core;
using Jalbeno.Core.Interfaces;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Perso;
using Jalbeno.DataClasses.Personal;
using Jalbeno.Framework;
using Jalbeno.Framework.Annotations;
using Jalbeno.Framework.Extensions;
using Jalbeno.Framework.Tools;
using Jalbeno.Perso.Report;
using Jalbeno.Perso.Rapport;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Aspose.Words.Saving;
using System.Data.SqlClient;

namespace Jalbeno.Perso.Print
{
    /// <summary>
    /// The report's options are edited through SettingsControl, whose control is given this
    /// instance as its Data.
    /// </summary>
    public class WorkingHoursReport : IReport, INotifyPropertyChanged
    {



        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Datum gruppieren
        /// <para>1 = nach Arbeitsbereich</para>
        /// </summary>
        public int DataGroupingMethod { get; set; }

        /// <summary>
        /// Schicht-Filter
        /// </summary>
        public DienstplanFilter.WorkShiftsFilter WorkShiftFilter { get; set; }

        /// <summary>
        /// Nur Verträge mit Stunden
        /// </summary>
        public bool OnlyWithWorkingtime { get; set; }

        /// <summary>
        /// Zeitkonten zum Filtern
        /// </summary>
        public IList<ts_DataZeitkonten> TimeAccounts { get; set; }

        /// <summary>
        /// Wochentage anzeigen
        /// </summary>
        public IList<DayOfWeek> Weekdays { get; set; }

        /// <summary>
        /// Both accessors are empty, so subscribing stores no handler and this event is never
        /// raised.
        /// </summary>
        public event EventHandler SettingChanged
        {
            add
            {
            }
            remove
            {
            }
        }

        public string Name
        {
            get { return Properties.Resources.WorkingHoursReport_Caption; }
        }

        /// <summary>
        /// This is false until GetDocument has built a document. After that it is true while that
        /// document's BusyState is anything but Idle.
        /// </summary>
        public bool IsBusy
        {
            get
            {
                if (m_doc == null) return false;
                return m_doc.BusyState != BusyStateEnum.Idle;
            }
        }

        /// <summary>
        /// Year/season selection is offered here, while AllowOnlyYearSeasonSelection returns false,
        /// so it is not the only way to pick a period.
        /// </summary>
        public bool AllowYearSeasonSelection { get { return true; } }

        /// <summary>
        /// Each call builds a new document and replaces m_doc, so IsBusy then follows the newest
        /// one. The roster entries are loaded before any rendering begins.
        /// </summary>
        public C1PrintDocument GetDocument(ReportPeriod period, [NotNull]IList<ts_DataPersContract> contracts, string caption )
        {
            Requires.NotNull(contracts, "contracts");

            var helper = new C1Helper(System.Drawing.Printing.PaperKind.A4, false);
            m_doc = helper.Document;
            // Forwarding the document's busy changes as a change of IsBusy lets bound controls
            // refresh while the document is generated.
            m_doc.BusyStateChanged += (sender, e) => OnPropertyChanged("IsBusy");
            var list = GetData(period.Period, contracts);
            // The title joins Name, the period text and the caption with AddWithSpace. It is
            // followed by two line breaks and uses the document font at 12 pt bold.
            m_doc.Body.Children.Add(new RenderText(Name.AddWithSpace(period.ToString()).AddWithSpace(caption) + Environment.NewLine + Environment.NewLine, new System.Drawing.Font(m_doc.Style.Font.FontFamily, 12, System.Drawing.FontStyle.Bold)));
            // Row 0 is the header. FillTableWithData writes from index 1 on, and its row count
            // depends on the data, not on the five rows given here.
            var table = new RenderTable(5, 4) { ColumnSizingMode = TableSizingModeEnum.Fitted, };
            table.Style.Borders.All = new LineDef(new Unit(0.5, UnitTypeEnum.Point), System.Drawing.Color.Black);
            table.Style.GridLines.All = new LineDef(new Unit(0.5, UnitTypeEnum.Point), System.Drawing.Color.Black);
            table.StretchColumns = StretchTableEnum.None;
            table.Width = Unit.Auto;

            table.Rows[0].Style.FontBold = true;

            table.Cells[0, 0].Text = Jalbeno.Perso.Properties.Resources.WorkingHoursReport_PersonColumnCaption;
            table.Cells[0, 1].Text = Jalbeno.Perso.Properties.Resources.WorkingHoursReport_HoursColumnCaption;
            table.Cells[0, 2].Text = Jalbeno.Perso.Properties.Resources.WorkingHoursReport_HourlyWageColumnCaption;
            table.Cells[0, 3].Text = Jalbeno.Perso.Properties.Resources.WorkingHoursReport_WageColumnCaption;

            table.Cols[0].Width = "50mm";
            table.Cols[1].Width = "20mm";
            table.Cols[2].Width = "20mm";
            table.Cols[3].Width = "20mm";

            m_doc.Body.Children.Add(table);
            // An empty line follows the table in the body.
            m_doc.Body.Children.Add(new RenderText("\n"));
            this.FillTableWithData(list, table);

            helper.AddPageFooter();
            return m_doc;
        }

        /// <summary>
        /// count is the index of the last written row, and every header, person or sum row
        /// increments it before writing. Example for grouping 0 with one date, one work area and
        /// two entries: row 1 is the date header, row 2 the work area header, rows 3–4 the entries,
        /// row 5 the work area sum, row 6 the date sum and row 7 the grand total.
        /// </summary>
        private void FillTableWithData(IList<ts_DataDienstplanEintrag> list, RenderTable table)
        {
            // The darker colour marks the outer group's header and sum rows and the lighter one
            // the inner group's, whichever grouping is chosen.
            var totalMinutesColorDay = System.Drawing.Color.DarkGray;
            var totalMinutesColorWorkArea = System.Drawing.Color.LightGray;
            var count = 0;
            var totalMinutes = 0;
            double totalWage = 0;
            if (this.DataGroupingMethod == 0)
            {
                // GroupBy yields groups in the order their first entry appears in the list, so the
                // date order follows the sorting requested in GetData.
                foreach (var day in list.GroupBy(n => n.Datum))
                {
                    count++;
                    table.Rows[count].Style.FontBold = true;
                    table.Rows[count].Style.FontSize = 12;
                    table.Rows[count].Style.TextAlignHorz = AlignHorzEnum.Center;
                    table.Rows[count].Style.BackColor = totalMinutesColorDay;

                    // The header text spans all four columns.
                    table.Cells[count, 0].SpanCols = 4;
                    table.Cells[count, 0].Text = day.Key.Date.ToShortDateString();

                    var totalMinutesPerDay = 0;
                    double totalWagePerDay = 0;
                    foreach (var workArea in day.GroupBy(n => n.Vertrag.ContractPerso.Arbeitsbereich))
                    {
                        count++;
                        table.Cells[count, 0].SpanCols = 4;
                        table.Rows[count].Style.FontBold = true;
                        table.Rows[count].Style.BackColor = totalMinutesColorWorkArea;
                        table.Cells[count, 0].Text = workArea.Key.Bezeichnung;

                        var totalMinutesPerWorkArea = 0;
                        double totalWagePerWorkArea = 0;

                        // Each roster entry becomes its own row, sorted by person name within the
                        // group, so a person with several entries in one group appears several
                        // times.
                        foreach (var person in workArea.OrderBy(v => v.Vertrag.PersonName))
                        {
                            count++;
                            double hWage = 0;
                            double wage = 0;
                            totalMinutesPerWorkArea += person.TotalWorkingMinutes;
                            hWage = GetHourlyRate(person);
                            // Wage is the hourly rate times the minutes converted by
                            // MinutesToHour. For example, if 450 minutes give 7.5 hours, a rate of
                            // 20 yields 150.
                            wage = hWage * person.TotalWorkingMinutes.MinutesToHour();
                            totalWagePerWorkArea += wage;
                            table.Cells[count, 0].Text = person.Vertrag.PersonName;
                            // "N2" always shows two decimals, while "N" below uses the current
                            // culture's default number of decimals.
                            table.Cells[count, 1].Text = person.TotalWorkingMinutes.MinutesToHour().ToString("N2");
                            table.Cells[count, 2].Text = hWage.ToString("N");
                            table.Cells[count, 3].Text = wage.ToString("N");

                        }
                        // Minutes are summed as integers and converted only for display. Wages are
                        // summed unrounded, so the printed row wages may not add up exactly to the
                        // printed subtotal.
                        count++;
                        table.Cells[count, 0].Text = string.Format(Jalbeno.Perso.Properties.Resources.WorkingHoursReport_SumFormat, workArea.Key.Bezeichnung);
                        table.Cells[count, 1].Text = totalMinutesPerWorkArea.MinutesToHour().ToString("N2");
                        table.Cells[count, 2].Text = " -";
                        table.Cells[count, 3].Text = totalWagePerWorkArea.ToString("N");
                        table.Rows[count].Style.BackColor = totalMinutesColorWorkArea;
                        table.Rows[count].Style.FontBold = true;

                        // Work area subtotals roll into the day total, which in turn rolls into
                        // the grand total.
                        totalMinutesPerDay += totalMinutesPerWorkArea;
                        totalWagePerDay += totalWagePerWorkArea;

                    }

                    count++;
                    table.Rows[count].Style.FontBold = true;
                    table.Cells[count, 0].Text = string.Format(Jalbeno.Perso.Properties.Resources.WorkingHoursReport_SumFormat, day.Key.Date.ToShortDateString());
                    table.Cells[count, 1].Text = totalMinutesPerDay.MinutesToHour().ToString("N2");
                    table.Cells[count, 2].Text = " -";
                    table.Cells[count, 3].Text = totalWagePerDay.ToString("N");
                    table.Rows[count].Style.BackColor = totalMinutesColorDay;
                    totalMinutes += totalMinutesPerDay;
                    totalWage += totalWagePerDay;
                }
            }

            // The same row pattern as above with the nesting swapped. Here the outer work area
            // rows take the darker colour.
            if (this.DataGroupingMethod == 1)
            {
                foreach (var workArea in list.GroupBy(n => n.Vertrag.ContractPerso.Arbeitsbereich))
                {
                    count++;

                    table.Rows[count].Style.FontBold = true;
                    table.Rows[count].Style.FontSize = 12;
                    table.Rows[count].Style.TextAlignHorz = AlignHorzEnum.Center;
                    table.Rows[count].Style.BackColor = totalMinutesColorDay;

                    table.Cells[count, 0].SpanCols = 4;
                    table.Cells[count, 0].Text = workArea.Key.Bezeichnung;

                    var totalMinutesPerWorkArea = 0;
                    double totalWagePerWorkArea = 0;
                    foreach (var day in workArea.GroupBy(n => n.Datum))
                    {
                        count++;
                        table.Cells[count, 0].SpanCols = 4;
                        table.Rows[count].Style.FontBold = true;
                        table.Rows[count].Style.BackColor = totalMinutesColorWorkArea;
                        table.Cells[count, 0].Text = day.Key.Date.ToShortDateString();

                        var totalMinutesPerDayDetail = 0;
                        double totalWagePerDayDetail = 0;

                        foreach (var person in day.OrderBy(v => v.Vertrag.PersonName))
                        {
                            count++;
                            double hWage = 0;
                            double wage = 0;
                            totalMinutesPerDayDetail += person.TotalWorkingMinutes;
                            hWage = GetHourlyRate(person);
                            wage = hWage * person.TotalWorkingMinutes.MinutesToHour();
                            totalWagePerDayDetail += wage;
                            table.Cells[count, 0].Text = person.Vertrag.PersonName;
                            table.Cells[count, 1].Text = person.TotalWorkingMinutes.MinutesToHour().ToString("N2");
                            table.Cells[count, 2].Text = hWage.ToString("N");
                            table.Cells[count, 3].Text = wage.ToString("N");

                        }
                        count++;
                        table.Cells[count, 0].Text = string.Format(Jalbeno.Perso.Properties.Resources.WorkingHoursReport_SumFormat, day.Key.Date.ToShortDateString());
                        table.Cells[count, 1].Text = totalMinutesPerDayDetail.MinutesToHour().ToString("N2");
                        table.Cells[count, 2].Text = " -";
                        table.Cells[count, 3].Text = totalWagePerDayDetail.ToString("N");
                        table.Rows[count].Style.BackColor = totalMinutesColorWorkArea;
                        table.Rows[count].Style.FontBold = true;

                        totalMinutesPerWorkArea += totalMinutesPerDayDetail;
                        totalWagePerWorkArea += totalWagePerDayDetail;

                    }

                    count++;
                    table.Cells[count, 0].Text = string.Format(Jalbeno.Perso.Properties.Resources.WorkingHoursReport_SumFormat, workArea.Key.Bezeichnung);
                    table.Cells[count, 1].Text = totalMinutesPerWorkArea.MinutesToHour().ToString("N2");
                    table.Cells[count, 2].Text = " -";
                    table.Cells[count, 3].Text = totalWagePerWorkArea.ToString("N");
                    table.Rows[count].Style.BackColor = totalMinutesColorDay;
                    totalMinutes += totalMinutesPerWorkArea;
                    totalWage += totalWagePerWorkArea;
                }
            }
            // The grand total row is always written, even for an empty list, in which case it
            // lands on row 1 with zero hours and wage.
            count++;
            table.Rows[count].Style.FontBold = true;
            table.Rows[count].Style.BackColor = System.Drawing.Color.LightSlateGray;
            table.Cells[count, 0].Text = Jalbeno.Perso.Properties.Resources.WorkingHoursReport_TotalSum;
            table.Cells[count, 1].Text = totalMinutes.MinutesToHour().ToString("N2");
            table.Cells[count, 2].Text = "- ";
            table.Cells[count, 3].Text = totalWage.ToString("N");
        }

        /// <summary>
        /// The rate is taken from the first role-history fee entry whose period contains the
        /// entry's date. It adds the fee when billing is Honorar and the fee is non-zero. It also
        /// adds the hourly rate of the first salary level data valid on that date. Example: a fee
        /// of 5 plus a salary level rate of 18 gives 23. With no matching fee entry it returns 0.
        /// </summary>
        private double GetHourlyRate(Jalbeno.DataClasses.Perso.ts_DataDienstplanEintrag vertrag)
        {
            double rate;
            rate = 0;
            var feeRole = vertrag.Vertrag.GetFeeEntrys(ts_DataPersContractRolle.FeeEntryType.RollenHistory).Where(n => n.Period.ContainsDate(vertrag.Datum)).FirstOrDefault();
            if (feeRole != null)
            {
                if (feeRole.VstAbrechnung == ts_DataPersContractRolle.eVAbrechnung.Honorar && feeRole.VstHonorar != 0)
                {
                    rate += feeRole.VstHonorar;
                }
                if (feeRole.SalaryLevel != null)
                {
                    var salaryLevelData = feeRole.SalaryLevel.SalaryLevelData.FirstOrDefault(n => n.ValidPeriod.ContainsDate(vertrag.Datum)); 

                    if (salaryLevelData != null)
                    {
                        rate += salaryLevelData.HourlyRate;//we dont calculate the Baufeiertag
                    }
                }
            }

            return rate;
        }

        /// <summary>
        /// The roster entries are loaded by constructing the collection with the current connection
        /// and a filter built from this report's properties. The filter excludes empty entries,
        /// limits the entry kind to the work plan and requests SortNameBereichDatum ordering.
        /// </summary>
        private IList<ts_DataDienstplanEintrag> GetData(Zeitraum period, IList<ts_DataPersContract> contracts)
        {
            var list = new ts_DataDienstplanEintrag_C(ts_evt.aktConnection, new DienstplanFilter(period)
            {
                Contracts = contracts,
                TimeAccounts = TimeAccounts,
                FilterWorkShiftsFilter = WorkShiftFilter,
                NoEmpty = true,
                OnlyWithWorkingtime = OnlyWithWorkingtime,
                Weekdays = Weekdays,
                DienstplanEintragArt = ts_DataDienstplanEintragArt_C.GetArbeitsplan(),
                Sortby = DienstplanFilter.Sort.SortNameBereichDatum, 
            });
            return list;
        }

        /// <summary>
        /// Nothing is raised when no handler is attached or the name is null or empty.
        /// </summary>
        private void OnPropertyChanged(string name)
        {
            if (PropertyChanged != null && !string.IsNullOrEmpty(name))
            {
                PropertyChanged(this, new PropertyChangedEventArgs(name));

            }
        }

        /// <summary>
        /// This control is created on first access of SettingsControl and reused afterwards.
        /// </summary>
        private ctrlWorkingHoursReport m_settingsControl;
        /// <summary>
        /// This holds the document from the last GetDocument call. It stays null until then, which
        /// IsBusy checks.
        /// </summary>
        private C1PrintDocument m_doc;

        /// <summary>
        /// The control is created once, given this report as Data, and the same instance is
        /// returned on every later access.
        /// </summary>
        public UserControl SettingsControl
        {
            get { return m_settingsControl ?? (m_settingsControl = new ctrlWorkingHoursReport() { Data = this }); }
        }

        /// <summary>
        /// Nothing is loaded; the options live only in this instance's properties.
        /// </summary>
        public void LoadSettings()
        {
        }

        /// <summary>
        /// Nothing is saved, so option values are lost with the instance.
        /// </summary>
        public void SaveSettings()
        {
        }

        public bool AllowOnlyYearSeasonSelection
        {
            get { return false; }
        }
    }
}
