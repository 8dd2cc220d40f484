/*
 * Builds a printable plan-versus-actual report for a set of contracts over a period, comparing
 * planned and actual duty-roster entries day by day. GetDocument loads all entries for the
 * contracts and period into m_dataDict and groups the contracts by the DienstplanArten object of
 * their work area. For each group it writes either one table per contract with a row per day, or
 * one table per day with a row per contract, as GroupByContract decides. Both layouts call
 * WriteRow for each row, which returns actual minus planned minutes; these differences are summed
 * per table, per group and overall. GetDocument sets m_doc, m_period and m_dataDict, and the
 * writer methods rely on them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using C1.C1Preview;
using Jalbeno.Core.Interfaces;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Perso;
using Jalbeno.DataClasses.Personal;
using Jalbeno.Framework;
using Jalbeno.Framework.Annotations;
using Jalbeno.Framework.Extensions;
using Jalbeno.Framework.Tools;
using Jalbeno.Perso.Rapport;
using Jalbeno.Report;

namespace Jalbeno.Perso.Report
{

    public class PlanActualReport : IReport, INotifyPropertyChanged
    {

        #region Fields

        /// <summary>
        /// Recreated on each GetDocument call; its Document becomes m_doc.
        /// </summary>
        private C1Helper m_c1Helper;
        private C1PrintDocument m_doc;
        /// <summary>
        /// Keyed by contract number, exact entry date and entry kind; WriteRow reads kind 1 as
        /// planned and kind 0 as actual.
        /// </summary>
        private Dictionary<Tuple<int, DateTime, int>, ts_DataDienstplanEintrag> m_dataDict;
        private Zeitraum m_period;

        #endregion

        #region Properties

        /// <summary>
        /// Chooses the layout in GetDocument: true writes one table per contract, false one table
        /// per day.
        /// </summary>
        public bool GroupByContract { get; set; }

        public event EventHandler SettingChanged;

        public string Name
        {
            get { return Properties.Resources.PlanActualReport_Name; }
        }

        #endregion

        #region Public Methods

        /// <summary>Produces the document.</summary>
        /// <param name="period">Period.</param>
        /// <returns>[C1PrintDocument].</returns>
        public C1PrintDocument GetDocument(ReportPeriod period, [NotNull] IList<ts_DataPersContract> contracts, string caption)
        {
            Requires.NotNull(contracts, "contracts");

            // A new helper and document are made on every call. With no contracts, the no-data
            // report is returned before m_period and m_dataDict are set.
            m_c1Helper = new C1Helper(PaperKind.A4, false);

            if (contracts.Count == 0)
            {
                return m_c1Helper.MakeNoDataReport(Name);
            }

            m_period = period.Period;
            m_doc = m_c1Helper.Document;

            m_doc.PageLayout.Columns.Add();
            m_doc.Body.Children.Add(new RenderText(Name + " " + m_period + " " + caption + Environment.NewLine + Environment.NewLine, new Font(m_doc.Style.Font.FontFamily, 12, FontStyle.Bold)));
            // Relays the document's busy-state changes as a PropertyChanged notification for
            // IsBusy.
            m_doc.BusyStateChanged += (sender, e) => OnPropertyChanged("IsBusy");

            // Loads the entries for the period and the given contracts in one query. ToDictionary
            // throws if two entries share the same contract number, date and kind.
            var entries = new ts_DataDienstplanEintrag_C(ts_evt.aktConnection, new DienstplanFilter(m_period) { Contracts = contracts });
            var dataDict =
                entries.ToDictionary(
                    n => Tuple.Create(n.VertragsNr, n.Datum, n.DienstplanEintragArtId));
            m_dataDict = dataDict;

            var sumTotal = 0;
            // The group key's Name heads each group, and the group's difference total closes it,
            // followed by a page break.
            foreach (var department in contracts.GroupBy(n => n.ContractPerso.Arbeitsbereich.DienstplanArten))
            {
                m_doc.Body.Children.Add(new RenderText(department.Key.Name, new Font(m_doc.Style.Font.FontFamily, 10, FontStyle.Bold)));

                var sumDept = 0;
                // Each writer starts from 0 and returns that value plus every difference it wrote.
                if (GroupByContract)
                {
                    sumDept = WriteDepartmentByContract(department, sumDept);
                }
                else
                {
                    sumDept = WriteDepartmentByDate(department, sumDept);
                }

                sumTotal += sumDept;
                m_doc.Body.Children.Add(new RenderText(Properties.Resources.PlanActualReport_SumDiff + department.Key.Name.AddWithSpace(sumDept.ToHourString())) { BreakAfter = BreakEnum.Page });
            }

            // The grand total is the sum of every group's difference in minutes, formatted by
            // ToHourString.
            m_doc.Body.Children.Add(new RenderText(Properties.Resources.PlanActualReport_TotalSumDiff + sumTotal.ToHourString()));
            m_c1Helper.AddPageFooter();

            return m_doc;
        }

        /// <summary>
        /// Writes the person's name and then one table for each contract. Returns departmentSum
        /// increased by each contract's total difference.
        /// </summary>
        private int WriteDepartmentByContract([NotNull] IEnumerable<ts_DataPersContract> department, int departmentSum)
        {
            Requires.NotNull(department, "department");

            foreach (var contract in department)
            {
                m_doc.Body.Children.Add(new RenderText(contract.PersonName));

                var days = m_period.NumDays;
                // Row 0 is the header, rows 1 to days hold one day each, and row days + 1 holds
                // the sum. A 7-day period uses rows 0 to 8, with the sum in row 8. Columns are
                // weekday, date, planned shifts, actual shifts and difference.
                var table = new RenderTable(days + 2, 4);
                table.ColumnSizingMode = TableSizingModeEnum.ByWidth;
                table.Style.Borders.All = new LineDef(new Unit(0.5, UnitTypeEnum.Point), Color.Black);
                table.StretchColumns = StretchTableEnum.None;
                table.Width = Unit.Auto;
                table.Style.GridLines.All = new LineDef(new Unit(0.5, UnitTypeEnum.Point), Color.Black);

                table.Cols[0].Width = "8mm";
                table.Cols[1].Width = "22mm";
                table.Cols[2].Width = "32mm";
                table.Cols[3].Width = "32mm";
                table.Cols[4].Width = "10mm";
                table.Cols[4].Style.TextAlignHorz = AlignHorzEnum.Center;

                table.Cells[0, 0].Text = "";
                table.Cells[0, 1].Text = Properties.Resources.PlanActualReport_ColumnDateCaption;
                table.Cells[0, 2].Text = Properties.Resources.PlanActualReport_ColumnPlanCaption;
                table.Cells[0, 3].Text = Properties.Resources.PlanActualReport_ColumnActualCaption;
                table.Cells[0, 4].Text = "+/-";

                var diff = 0;
                for (var i = 0; i < days; i++)
                {
                    var r = i + 1;
                    // Day i is Start plus i days. This exact DateTime is the date part of the
                    // lookup key in WriteRow, so entries match only if their Datum equals it.
                    var date = m_period.Start.AddDays(i);
                    table.Cells[r, 0].Text = date.Date.ToString("ddd.");
                    table.Cells[r, 1].Text = date.Date.ToString("d");
                    diff += WriteRow(contract, table, r, date);
                }

                // The sum label spans columns 0 to 3, so the total lands in the difference column.
                table.Cells[days + 1, 0].SpanCols = 4;
                table.Cells[days + 1, 0].Text = Properties.Resources.PlanActualReport_Sum + contract.PersonName;
                table.Cells[days + 1, 4].Text = diff.ToHourString();

                // A nonzero contract total is shown in red.
                if (diff != 0)
                {
                    table.Cells[days + 1, 4].Style.TextColor = Color.Red;
                }

                m_doc.Body.Children.Add(table);
                m_doc.Body.Children.Add(new RenderText(Environment.NewLine));
                departmentSum += diff;
            }

            return departmentSum;
        }

        /// <summary>
        /// Writes one table for each day of the period, each listing every contract of the group.
        /// Returns departmentSum increased by each day's total.
        /// </summary>
        private int WriteDepartmentByDate([NotNull] IEnumerable<ts_DataPersContract> departments, int departmentSum)
        {
            Requires.NotNull(departments, "departments");

            // Materialised once because the contracts are enumerated again for every day.
            var persons = departments.ToList();
            var days = m_period.NumDays;

            for (var i = 0; i < days; i++)
            {
                var date = m_period.Start.AddDays(i);
                m_doc.Body.Children.Add(new RenderText(date.ToString("ddd").AddWithSpace(date.ToString("d"))));

                // The table holds a header row, one row per contract and then the sum row. After
                // the loop, the sum row's index r equals the contract count plus 1.
                var table = new RenderTable(persons.Count() + 2, 4);
                table.ColumnSizingMode = TableSizingModeEnum.ByWidth;
                table.Style.Borders.All = new LineDef(new Unit(0.5, UnitTypeEnum.Point), Color.Black);
                table.StretchColumns = StretchTableEnum.None;
                table.Width = Unit.Auto;
                table.Style.GridLines.All = new LineDef(new Unit(0.5, UnitTypeEnum.Point), Color.Black);

                table.Cols[0].Width = "22mm";
                table.Cols[1].Width = "22mm";
                table.Cols[2].Width = "32mm";
                table.Cols[3].Width = "32mm";
                table.Cols[4].Width = "10mm";
                table.Cols[4].Style.TextAlignHorz = AlignHorzEnum.Center;

                // The person column spans columns 0 and 1, both in the header and in each contract
                // row.
                table.Cells[0, 0].SpanCols = 2;
                table.Cells[0, 0].Text = Properties.Resources.PlanActualReport_ColumnPersonCaption;
                table.Cells[0, 2].Text = Properties.Resources.PlanActualReport_ColumnPlanCaption;
                table.Cells[0, 3].Text = Properties.Resources.PlanActualReport_ColumnActualCaption;
                table.Cells[0, 4].Text = "+/-";

                var r = 1;
                var diff = 0;
                foreach (var contract in persons)
                {
                    table.Cells[r, 0].SpanCols = 2;
                    table.Cells[r, 0].Text = contract.PersonName;
                    diff += WriteRow(contract, table, r, date);
                    r++;
                }

                table.Cells[r, 0].SpanCols = 4;
                table.Cells[r, 0].Text = Properties.Resources.PlanActualReport_Sum + date.ToString("ddd").AddWithSpace(date.ToString("d"));
                table.Cells[r, 4].Text = diff.ToHourString();

                if (diff != 0)
                {
                    table.Cells[r, 4].Style.TextColor = Color.Red;
                }

                departmentSum += diff;
                m_doc.Body.Children.Add(table);
                m_doc.Body.Children.Add(new RenderText(Environment.NewLine));
            }

            return departmentSum;
        }

        /// <summary>
        /// Fills the planned, actual and difference cells of one row for one contract and day, and
        /// returns actual minus planned minutes. A missing entry leaves its cell empty and counts
        /// as 0 minutes. For example, 480 planned and 450 actual minutes give -30.
        /// </summary>
        private int WriteRow([NotNull] ts_DataPersContract contract, [NotNull] RenderTable table, int row, DateTime date)
        {
            ts_DataDienstplanEintrag entry;
            var sumPlanned = 0;
            var sumActual = 0;

            if (m_dataDict.TryGetValue(Tuple.Create(contract.VertragsNr, date, 1), out entry))
            {
                table.Cells[row, 2].Text = entry.GetWorkShifts().JoinToString(Environment.NewLine, n => n.DisplayString);
                sumPlanned = entry.TotalWorkingMinutes;
            }

            ts_DataDienstplanEintrag actualEntry;
            if (m_dataDict.TryGetValue(Tuple.Create(contract.VertragsNr, date, 0), out actualEntry))
            {
                table.Cells[row, 3].Text = actualEntry.GetWorkShifts().JoinToString(Environment.NewLine, n => n.DisplayString);
                sumActual = actualEntry.TotalWorkingMinutes;
            }

            // The planned and actual cells turn red when their shift texts differ, including when
            // only one of the two entries exists.
            if (table.Cells[row, 2].Text != table.Cells[row, 3].Text)
            {
                table.Cells[row, 2].Style.TextColor = Color.Red;
                table.Cells[row, 3].Style.TextColor = Color.Red;
            }


            table.Cells[row, 4].Text = (sumActual - sumPlanned).ToHourString();
            // Any nonzero difference is shown in red; zero stays in the default colour.
            if (sumActual - sumPlanned != 0)
            {
                table.Cells[row, 4].Style.TextColor = Color.Red;
            }

            return sumActual - sumPlanned;
        }

        public bool IsBusy
        {
            get { return false; }
        }

        private PlanActualReportSettings m_settingsControl;
        /// <summary>
        /// Created on first access and cached with this report as its Data, so later reads return
        /// the same control.
        /// </summary>
        public System.Windows.Forms.UserControl SettingsControl
        {
            get { return m_settingsControl ?? (m_settingsControl = new PlanActualReportSettings { Data = this }); }
        }
        public void LoadSettings()
        {
        }

        public void SaveSettings()
        {
        }

        public bool AllowYearSeasonSelection => true;

        public bool AllowOnlyYearSeasonSelection => false;

        #endregion

        #region Other Members

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>Called when a property is changed.</summary>
        /// <param name="name">Name of Property.</param>
        private void OnPropertyChanged(string name)
        {
            // Notifications with a null or empty name are dropped.
            if (PropertyChanged != null && !string.IsNullOrEmpty(name))
            {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }
        #endregion

    }

}
