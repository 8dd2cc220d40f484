/*
 * Builds a C1 print document that tabulates a time sum chosen by SumTyp per contract and per
 * month, grouped by the contract's DienstplanArten, with group subtotals and a grand total row.
 * GetDocument stores the period and contracts, then calls MakeBody. MakeBody picks the time
 * accounts through GetTimeAccount and loads monthly account entries filtered by GetTyp. Unless
 * OnlyFromTimeAccount is set, it also takes base values from WorkingTimeMonthReportData. The
 * SumTyp and OnlyFromTimeAccount setters keep the two settings consistent and raise
 * SettingChanged, and the document's busy state is passed on as a PropertyChanged notification for
 * IsBusy.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;
using C1.C1Preview;
using Common.Logging;
using Jalbeno.Core.Interfaces;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Perso;
using Jalbeno.DataClasses.Perso.Report;
using Jalbeno.DataClasses.Personal;
using Jalbeno.Framework.Extensions;
using Jalbeno.Framework.Tools;
using Jalbeno.Perso.Properties;
using Jalbeno.Perso.Rapport;
using Jalbeno.Perso.Report.Extensions;

namespace Jalbeno.Report {
    public class WorkingTimeReport : IReport, INotifyPropertyChanged {

        private C1Helper m_c1Helper;
        private C1PrintDocument m_doc;
        private ReportPeriod m_pm;
        private IList<ts_DataPersContract> m_contracts;
        private bool m_onlyFromTimeAccount;
        private WorkingTimeMonthReportData.SumType m_sumTyp;
        private CtrlTimePerMonthReportSettings m_settingsControl;

        public WorkingTimeReport() {}

        public bool OnlyFromTimeAccount {
            get { return m_onlyFromTimeAccount; }
            set {
                // The value is forced to false while SumTyp is Overtime or DienstzeitStunden, so
                // those sum types never read only from the accounts; SettingChanged is still
                // raised.
                if (SumTyp == WorkingTimeMonthReportData.SumType.Overtime
                    || SumTyp == WorkingTimeMonthReportData.SumType.DienstzeitStunden) {
                    value = false;
                }
                m_onlyFromTimeAccount = value;
                OnSettingChanged();
            }
        }

        public string Name {
            get { return Resources.WorkingTimeMonthReport_ReportName; }
        }

        public bool AllowYearSeasonSelection {
            get { return true; }
        }
        
        public bool IsBusy {
            get {
                if (m_doc == null) {
                    return false;
                }
                // Busy while the document's BusyState is anything other than Ready; before any
                // document has been built it reports false.
                return m_doc.BusyState != BusyStateEnum.Ready;
            }
        }

        public WorkingTimeMonthReportData.SumType SumTyp {
            get { return m_sumTyp; }
            set {
                m_sumTyp = value;

                if (value == WorkingTimeMonthReportData.SumType.Overtime
                    || value == WorkingTimeMonthReportData.SumType.DienstzeitStunden) {
                    // This goes through the property setter, so SettingChanged fires once from
                    // there and again below.
                    OnlyFromTimeAccount = false;
                }
                OnSettingChanged();
            }
        }

        public C1PrintDocument GetDocument(ReportPeriod period, IList<ts_DataPersContract> contracts, string descriptionOfSelection) {
            // A new helper is created on every call, and the document it exposes is the one this
            // call fills.
            m_c1Helper = new C1Helper(PaperKind.A4, true);

            // With no contracts a no-data report is returned, and the fields set by an earlier
            // call are left untouched.
            if (contracts.Count == 0) {
                return m_c1Helper.MakeNoDataReport(Name);
            }

            m_doc = m_c1Helper.Document;
            m_pm = period;
            m_contracts = contracts;
            // Busy-state changes of this document are passed on as a PropertyChanged for IsBusy.
            m_doc.BusyStateChanged += (sender, e) => OnPropertyChanged("IsBusy");

            return MakeBody();
        }

        private void OnSettingChanged() {
            if (SettingChanged != null) {
                SettingChanged(this, new EventArgs());
            }
        }

        /// <summary>
        /// Leave_Calculation maps to the leave account and Overtime_Calculation to the account with
        /// the Overtime formula; every other SumTyp falls through to the Workingtime formula
        /// account, so the result holds exactly one account.
        /// </summary>
        private IEnumerable<ts_DataZeitkonten> GetTimeAccount() {
            switch (SumTyp) {
                case WorkingTimeMonthReportData.SumType.Leave_Calculation:
                    return new[] {ts_DataZeitkonten_C.GetLeave()};
                case WorkingTimeMonthReportData.SumType.Overtime_Calculation:
                    return new[] {ts_evt.BasicCache.GetTimeAccountByformula(ts_DataZeitkonten.eFormula.Overtime)};
            }
            return new[] {ts_evt.BasicCache.GetTimeAccountByformula(ts_DataZeitkonten.eFormula.Workingtime)};
        }

        /// <summary>
        /// Monatsangabe, Ausgabe, Uebertrag and Berechnung are always loaded; Manuell is added only
        /// when OnlyFromTimeAccount is set, the only mode whose month cells sum Manuell entries.
        /// </summary>
        private IEnumerable<ts_DataZeitkontenMonat.eZmType> GetTyp() {
            IList<ts_DataZeitkontenMonat.eZmType> retVal = new List<ts_DataZeitkontenMonat.eZmType> {
                ts_DataZeitkontenMonat.eZmType.Monatsangabe,
                ts_DataZeitkontenMonat.eZmType.Ausgabe,
                ts_DataZeitkontenMonat.eZmType.Uebertrag,
                ts_DataZeitkontenMonat.eZmType.Berechnung
            };
            if( OnlyFromTimeAccount ) retVal.Add( ts_DataZeitkontenMonat.eZmType.Manuell );
            return retVal;
        }

        private C1PrintDocument MakeBody() {
            IList<ts_DataZeitkonten> timeAccount = GetTimeAccount().ToList();

            // When any chosen account has WoAbrechnung set, the billing period is taken from
            // GetPeriod(true) and that period is appended to the header.
            bool isTimeCarry = timeAccount.Any(n => n.WoAbrechnung);

            // Account-only values need a month-based period, so a free period yields a document
            // holding just an explanatory header, with no table and no footer.
            if (OnlyFromTimeAccount && !m_pm.IsPeriodMonth) {
                m_c1Helper.AddPageHeader("Die Einstellung 'Aus Zeitkonten' kann nur in der Zeitraums-Einstellung 'Monat'/'Jahr' ausgegeben werden, Zeitraum 'Frei' ist nicht möglich!");
                return m_doc;
            }

            Jalbeno.Framework.Tools.Zeitraum zrAbrechnung;
            IList<YearMonth> months;
            string headerText;

            // For a month period the billing range comes from GetPeriod(isTimeCarry); for a free
            // period the range itself is used and its months are derived from it.
            if (m_pm.IsPeriodMonth) {
                PeriodMonth pm = m_pm.PeriodMonth;
                zrAbrechnung = pm.GetPeriod(isTimeCarry);
                months = m_pm.PeriodMonth.GetMonthList();
                headerText = m_pm.PeriodMonth.ToString();
                if (isTimeCarry) {
                    headerText = headerText.AddWithBrackets(zrAbrechnung.ToString());
                }
            } else {
                zrAbrechnung = m_pm.Period;
                months = new PeriodMonth(zrAbrechnung).GetMonthList();
                headerText = zrAbrechnung.ToString();
            }

            m_c1Helper.AddPageHeader( SumTyp.ConvertToString() 
                + Resources.WorkingTimeMonthReport_PerMonthText 
                + (OnlyFromTimeAccount ? Resources.WorkingTimeMonthReport_FromTimeAccountText : Resources.WorkingTimeMonthReport_FromMonthValueText)
                + "                          " + headerText);

            // Set once any cell adds monthly account entries on top of its base value; it decides
            // whether the red-marking note is printed below the table.
            bool redMeensPrint = false;

            WorkingTimeMonthReportData data = new WorkingTimeMonthReportData(
                months,
                 zrAbrechnung,
                 m_contracts, 
                 SumTyp, 
                 isTimeCarry);

            // The carry-forward column and the account amounts in every cell are all summed from
            // this collection of monthly entries.
            ts_DataZeitkontenMonat_C hashMonth = new ts_DataZeitkontenMonat_C(
                ts_evt.aktConnection,
                m_pm.PeriodMonth, 
                m_contracts, 
                timeAccount, 
                GetTyp());
      
            Monatssummen monthSumMinamounts = null;
            // Base month values are only computed when not reading solely from the accounts; in
            // that mode every cell comes from hashMonth.
            if (!OnlyFromTimeAccount) {
                monthSumMinamounts = data.Getdata();
            }

            // Column 0 holds names, month i sits in column i+1 and the sum in column
            // months.Count+1; iColShift moves the month and sum columns one to the right.
            RenderTable rt = new RenderTable {Cols = {[0] = {Width = "4cm"}}};
            rt.Style.GridLines.All = LineDef.Default;

            int iRow = 0;
            rt.Rows[iRow].Style.BackColor = Color.FromArgb(245, 245, 245);

            // zeitdienst/zeitwert vortrag
            int iColShift = 0;
            // The carry-forward column appears only when some contract has an Uebertrag or Ausgabe
            // entry in the first listed month; with 12 months it makes 15 columns instead of 14.
            if (hashMonth.Any(n => n.YearMonth == months[0] && (n.ZmType == ts_DataZeitkontenMonat.eZmType.Uebertrag || n.ZmType == ts_DataZeitkontenMonat.eZmType.Ausgabe))) {
                iColShift = 1;
                rt.Cells[iRow, iColShift].Text = Resources.WorkingTimeMonthReport_CarriedForwardCaption;
                rt.Cells[iRow, iColShift].Style.TextAlignHorz = AlignHorzEnum.Center;
                rt.Cells[iRow, iColShift].Style.FontBold = true;
            }

            for (int i = 0; i < months.Count; i++) {
                rt.Cells[iRow, i + 1 + iColShift].Text = months[i].GetMonthShortName() + "." ;
                rt.Cells[iRow, i + 1 + iColShift].Style.TextAlignHorz = AlignHorzEnum.Center;
                rt.Cells[iRow, i + 1 + iColShift].Style.FontBold = true;
            }

            rt.Cells[iRow, months.Count + 1 + iColShift].Text = Resources.WorkingTimeMonthReport_SumColCaption;
            rt.Cells[iRow, months.Count + 1 + iColShift].Style.TextAlignHorz = AlignHorzEnum.Center;
            rt.Cells[iRow, months.Count + 1 + iColShift].Style.FontBold = true;

            // GroupBy keeps the groups in order of their first appearance in m_contracts.
            IEnumerable<IGrouping<ts_DataDienstplanArten, ts_DataPersContract>> groupOfArts = m_contracts.GroupBy(cd => cd.ContractPerso.Arbeitsbereich.DienstplanArten);
            
            // summe der gesamtzeit
            double monatsSummeSumme = 0;

            // Per-month totals across all groups, filled from each group's depMonat after that
            // group's rows are written.
            double[] sumMonat = new double[months.Count];

            foreach (IGrouping<ts_DataDienstplanArten, ts_DataPersContract> perDepartment in groupOfArts) {
                iRow++;
                rt.Cells[iRow, 0].Text = perDepartment.Key.Name;
                rt.Cells[iRow, 0].Style.FontBold = true;
                rt.Cells[iRow, 0].Style.FontSize = 10;
                // The group title row spans months.Count+2 columns starting at column 0.
                rt.Cells[iRow, 0].SpanCols = months.Count + 2;
                rt.Rows[iRow].Style.BackColor = Color.FromArgb(245, 245, 245);

                double depGesamtZeit = 0;
                double[] depMonat = new double[months.Count];

                foreach (ts_DataPersContract item in perDepartment) {
                    iRow++;

                    rt.Cells[iRow, 0].Text = item.PersonName;

                    double itemGesamtZeit = 0;

                    if (iColShift > 0) {
                        // The row total starts from this contract's carried amount in the first
                        // month, so the sum column includes the carry-forward.
                        itemGesamtZeit = hashMonth
                            .Where(n =>
                                n.YearMonth == months[0] &&
                                n.VertragsNr == item.VertragsNr &&
                                (n.ZmType == ts_DataZeitkontenMonat.eZmType.Uebertrag || n.ZmType == ts_DataZeitkontenMonat.eZmType.Ausgabe)
                            ).Sum(n => n.WertUnitByAccount);

                        rt.Cells[iRow, iColShift].Style.TextAlignHorz = AlignHorzEnum.Right;
                        rt.Cells[iRow, iColShift].Text = FormatVal(itemGesamtZeit, data.InMinutes);
                        depGesamtZeit += itemGesamtZeit;
                    }

                    for (int i = 0; i < months.Count; i++) {
                        double weitereSoll = 0;
                        double monatsWert;
                        if (OnlyFromTimeAccount) {
                            // In account-only mode the cell is the sum of this contract's
                            // Monatsangabe, Manuell and Berechnung entries for that month.
                            monatsWert = hashMonth
                                .Where(n =>
                                    n.YearMonth == months[i] &&
                                    n.VertragsNr == item.VertragsNr &&
                                    (n.ZmType == ts_DataZeitkontenMonat.eZmType.Monatsangabe || n.ZmType == ts_DataZeitkontenMonat.eZmType.Manuell || n.ZmType == ts_DataZeitkontenMonat.eZmType.Berechnung)
                                ).Sum(n => n.WertUnitByAccount);
                        } else {
                            if (hashMonth != null) {
                                // Otherwise the Monatsangabe and Berechnung entries are added to
                                // the base value as weitereSoll; for example, a base of 8.0 plus
                                // entries of 1.5 gives a cell of 9.5 drawn in tomato.
                                weitereSoll = hashMonth
                                    .Where(n =>
                                        n.YearMonth == months[i] &&
                                        n.VertragsNr == item.VertragsNr &&
                                        (n.ZmType == ts_DataZeitkontenMonat.eZmType.Monatsangabe || n.ZmType == ts_DataZeitkontenMonat.eZmType.Berechnung)
                                    ).Sum(n => n.WertUnitByAccount);
                            }

                            monatsWert = monthSumMinamounts.Get(item, months[i]);
                        }

                        double cellValue = monatsWert + weitereSoll;
                        itemGesamtZeit += cellValue;

                        // Zero cells stay empty.
                        if (cellValue != 0) {
                            depMonat[i] += cellValue;

                            rt.Cells[iRow, i + 1 + iColShift].Style.TextAlignHorz = AlignHorzEnum.Right;

                            rt.Cells[iRow, i + 1 + iColShift].Text = FormatVal(cellValue, data.InMinutes);

                            // Only cells with a non-zero account addition are coloured tomato.
                            if (weitereSoll != 0) {
                                rt.Cells[iRow, i + 1 + iColShift].Style.TextColor = Color.Tomato;
                                redMeensPrint = true;
                            }
                        }
                    }

                    rt.Cells[iRow, months.Count + 1 + iColShift].Style.TextAlignHorz = AlignHorzEnum.Right;
                    rt.Cells[iRow, months.Count + 1 + iColShift].Text = FormatVal(itemGesamtZeit, data.InMinutes);
                }

                iRow++;
                rt.Rows[iRow].Style.BackColor = Color.FromArgb(245, 245, 245);
                rt.Cells[iRow, 0].Text = Resources.WorkingTimeMonthReport_SumRowCaption + perDepartment.Key.ShortName;

                if (iColShift > 0) {
                    rt.Cells[iRow, iColShift].Style.TextAlignHorz = AlignHorzEnum.Right;
                    rt.Cells[iRow, iColShift].Text = FormatVal(depGesamtZeit, data.InMinutes);
                    monatsSummeSumme += depGesamtZeit;
                }

                // The group sum column is the group's carry total plus every month total; for
                // example, a carry of 10 and months of 5 and 7 give 22.
                double sum = depGesamtZeit;

                for (int i = 0; i < months.Count; i++) {
                    sumMonat[i] += depMonat[i];
                    sum += depMonat[i];
                    rt.Cells[iRow, i + 1 + iColShift].Style.TextAlignHorz = AlignHorzEnum.Right;
                    rt.Cells[iRow, i + 1 + iColShift].Text = FormatVal(depMonat[i], data.InMinutes); 
                }
                rt.Cells[iRow, months.Count + 1 + iColShift].Style.TextAlignHorz = AlignHorzEnum.Right;
                rt.Cells[iRow, months.Count + 1 + iColShift].Text = FormatVal(sum, data.InMinutes);
            }

            iRow++;
            rt.Cells[iRow, 0].Text = Resources.WorkingTimeMonthReport_TotalSumRowCaption;
            rt.Rows[iRow].Style.BackColor = Color.FromArgb(245, 245, 245);

            // The grand total is built the same way, as the carry grand total plus each month's
            // total.
            double monatsSummeMonat = 0;

            if (iColShift > 0) {
                rt.Cells[iRow, iColShift].Style.TextAlignHorz = AlignHorzEnum.Right;
                rt.Cells[iRow, iColShift].Text = FormatVal(monatsSummeSumme, data.InMinutes); 
                monatsSummeMonat += monatsSummeSumme;
            }


            for (int i = 0; i < months.Count; i++) {
                monatsSummeMonat += sumMonat[i];
                rt.Cells[iRow, i + 1 + iColShift].Style.TextAlignHorz = AlignHorzEnum.Right;
                rt.Cells[iRow, i + 1 + iColShift].Text = FormatVal(sumMonat[i], data.InMinutes);
            }

            rt.Cells[iRow, months.Count + 1 + iColShift].Style.TextAlignHorz = AlignHorzEnum.Right;
            rt.Cells[iRow, months.Count + 1 + iColShift].Text = FormatVal(monatsSummeMonat, data.InMinutes);

            m_doc.Body.Children.Add(rt);

            // The note explaining the red cells is added only when at least one cell was coloured.
            if (redMeensPrint) {
                m_doc.Body.Children.Add(new RenderText(m_doc, Resources.WorkingTimeMonthReport_RedMeensCorrection, rt.Style.Font, Color.Tomato));
            }
            m_c1Helper.AddPageFooter();

            return m_doc;
        }

        /// <summary>
        /// Minute-based values go through ToHourString; other values get thousands separators and
        /// two decimals, so 1234.5 becomes 1,234.50 in an en-US culture.
        /// </summary>
        private static string FormatVal(double value, bool isMinute) {
            return isMinute ? value.ToHourString() : value.ToString("#,0.00");
        }

        public void LoadSettings() { }

        public void SaveSettings() { }

        public UserControl SettingsControl {
            get {
                // Created once on first access and bound to this report through Data; later calls
                // return the same control.
                if (m_settingsControl == null) {
                    m_settingsControl = new CtrlTimePerMonthReportSettings {Data = this};
                }

                return m_settingsControl;
            }
        }

        private void OnPropertyChanged(string name) {
            // A null or empty name raises nothing.
            if (PropertyChanged != null && !string.IsNullOrEmpty(name)) {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }
        
        public bool AllowOnlyYearSeasonSelection {
            get { return false; }
        }
        
        /// <summary>
        /// Raised by the SumTyp and OnlyFromTimeAccount setters on every assignment, even when the
        /// value does not change.
        /// </summary>
        public event EventHandler SettingChanged;

        public event PropertyChangedEventHandler PropertyChanged;
    }
}
