/*
 * Builds a printable summary of forward balances per employee contract, grouped by report.
 * GetDocument stores the selected period, derives its start month, fetches forward values for the
 * following month and hands them to CreateDocument. CreateDocument takes a new document from the
 * helper, adds a header table, then one table per report: contracts are sorted by report id and
 * search name, grouped by report, and given one value column for each of that report's columns
 * flagged ShowForward. IsBusy reads the busy state of whichever document the field currently
 * holds.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using C1.C1Preview;
using Jalbeno.Core.Interfaces;
using Jalbeno.DataClasses.Personal;
using Jalbeno.Framework.Tools;
using Jalbeno.DataClasses.Perso;
using UserControl = System.Windows.Forms.UserControl;

namespace Jalbeno.Perso.Print
{
    public class RapportTotalSumPrint : IReport, INotifyPropertyChanged
    {
        /// <summary>
        /// Column 0 holds the personnel number and column 1 the name; NumFixedCols (2) offsets
        /// every value column, so the first report column lands in column 2.
        /// </summary>
        private const int ColumnIdOfPersonId = 0;
        private const int ColumnIdOfPersonName = 1;
        private const int NumFixedCols = 2;

        #region Fields

        private C1PrintDocument m_c1PrintDocument;
        private Rapport.C1Helper m_c1Helper;
        /// <summary>
        /// Both fields are set in GetDocument and read by CreateReportHeader, so the header only
        /// shows the right period after GetDocument has run.
        /// </summary>
        private YearMonth m_yearMonth;
        private Zeitraum m_period;

        #endregion

        #region Constructor, Destructor

        public RapportTotalSumPrint()
        {
            m_c1PrintDocument = new C1PrintDocument();
            // A4 page with 25.4 mm margins on all four sides.
            m_c1PrintDocument.PageLayouts.Default.PageSettings = new C1PageSettings(false, System.Drawing.Printing.PaperKind.A4, false, @"25.4mm", "25.4mm", "25.4mm", "25.4mm");
            // Busy-state changes of this document are re-raised as a change of the IsBusy
            // property.
            m_c1PrintDocument.BusyStateChanged += (sender, e) => OnPropertyChanged("IsBusy");
        }

        #endregion

        #region Methods

        private C1.C1Preview.C1PrintDocument CreateDocument(System.Collections.Generic.IEnumerable<ts_DataPersContract> contracts, Rapport.RapportForwards data,
                                                            string descriptionOfSelection)
        {
            m_c1Helper = new Rapport.C1Helper();
            // The field now points to the helper's document, so the page settings and busy handler
            // set up in the constructor stay on the earlier object.
            m_c1PrintDocument = m_c1Helper.Document;
            m_c1PrintDocument.Style.Font = new Font("Arial Narrow", 8);

            CreateReportHeader(descriptionOfSelection);

            // Despite its name, the flag is false until the first group has been handled; every
            // later group gets a newline text before its table as a separator.
            bool firstPage = false;

            var sortedCountracts = from a in contracts
                                   orderby a.ContractType.PersoParameter.RapportID, a.Person.Suchname
                                   select a;

            var personsOfTheRapportGroup =
                from r in sortedCountracts
                group r by r.ContractType.PersoParameter.Rapport into t
                select t;

            foreach (var mitarbeiterOfRapport in personsOfTheRapportGroup)
            {
                if (firstPage)
                {
                    m_c1PrintDocument.Body.Children.Add(new RenderText("\n"));
                }
                else
                {
                    firstPage = true;
                }

                //Nur die Spalten die auch ausgegeben werden sollen.
                var checkedColumns = from n in mitarbeiterOfRapport.Key.RapportSpalte where n.ShowForward select n;

                var table = new RenderTable();
                table.ColumnSizingMode = TableSizingModeEnum.Auto;
                table.Style.Borders.All = new LineDef(new Unit(0.5, UnitTypeEnum.Point), Color.Black);
                table.Style.GridLines.All = new LineDef(new Unit(0.5, UnitTypeEnum.Point), Color.Black);

                table.Cols[ColumnIdOfPersonId].Width = "20mm";
                table.Cells[0, ColumnIdOfPersonId].Text = Properties.Resources.RapportTotalSumPrint_PersonalNo;

                table.Cols[ColumnIdOfPersonName].Width = "30mm";
                table.Cells[0, ColumnIdOfPersonName].Text = Properties.Resources.RapportTotalSumPrint_PersonalNameColCaption;

                //Abschlusstage text vertikal schreiben.
                table.Rows[0].Style.TextAngle = 90;
                // Rows 0 and 1 are the gray, vertically written header rows; row 1 receives no
                // text here, and employee rows begin below it.
                table.Rows[1].Style.TextAngle = 90;
                table.Rows[0].Style.BackColor = Color.LightGray;
                table.Rows[1].Style.BackColor = Color.LightGray;

                int colIndex = 0;
                // With fewer than six report columns (e.g. 4), each value column gets a fixed 15
                // mm width; with six or more, widths are left to automatic sizing.
                bool isMaxSixNum = checkedColumns.Count() < 6;
                foreach (var rapportSpalteEntity in checkedColumns)
                {
                    // The header shows the wage code and its description on two lines, and the
                    // wage type number on a third line when a wage type is linked.
                    table.Cells[0, NumFixedCols + colIndex].Text = string.Format("{0}\n{1}", rapportSpalteEntity.Lohnart, rapportSpalteEntity.LohnBez);
                    if (isMaxSixNum)
                    {
                        table.Cols[NumFixedCols + colIndex].Width = "15mm";
                    }
                    if (rapportSpalteEntity.WageType != null)
                    {
                        table.Cells[0, NumFixedCols + colIndex].Text +=  "\n" + rapportSpalteEntity.WageType.Number;
                    }
                    colIndex++;
                }
                if (isMaxSixNum)
                {
                    // This touches the cell one past the last value column (column 6 with four
                    // report columns), so the table gains a trailing empty column.
                    table.Cells[0, NumFixedCols + colIndex].Text = string.Empty;
                }

                //Schreiben die Mitarbeiter.
                int rowIndex = NumFixedCols;
                // Rows start at index NumFixedCols (2); for example the third contract of a group
                // is written to row 4.
                foreach (var c in mitarbeiterOfRapport)
                {
                    var row = table.Rows[rowIndex];
                    row[ColumnIdOfPersonId].Text = c.Person.PersonnelNo;
                    row[ColumnIdOfPersonName].Text = c.Person.ToString("C");

                    colIndex = 0;
                    //Schreiben die ts_DataForward von Mitarbeiter.
                    foreach (var ruleColumn in checkedColumns)
                    {
                        // Each cell holds the forward value of this contract for the time account
                        // behind the report column.
                        double value = data.GetForward(c, ruleColumn.Zeitkonto);
                        SetValueAndFormatCell(value, row[NumFixedCols + colIndex]);
                        colIndex++;
                    }
                    rowIndex++;
                }
                m_c1PrintDocument.Body.Children.Add(table);
            }
            m_c1Helper.AddPageFooter();
            return m_c1PrintDocument;
        }

        private void CreateReportHeader(string descriptionOfSelection)
        {
            var table = new RenderTable();

            //First Row
            table.Cols[0].Width = 2;
            table.Cols[2].Width = 1;
            table.Cells[0, 0].Text = (Name) + @": " + descriptionOfSelection;

            table.Cols[1].Width = 2;
            // Shows the year when it is positive, otherwise the period's start date; the cell in
            // row 1 below shows the month name or the end date the same way.
            table.Cells[0, 3].Text = m_yearMonth.Year > 0 ? m_yearMonth.Year.ToString() : m_period.Start.ToShortDateString();
            table.Cells[0, 3].Style.TextAlignHorz = AlignHorzEnum.Right;
            table.Rows[0].Style.FontSize = 12f;
            table.Rows[0].Style.FontBold = true;

            //Second Row
            table.Cells[1, 3].Text = m_yearMonth.Year > 0 ? m_yearMonth.GetMonthName() : m_period.End.ToShortDateString();
            table.Cells[1, 3].Style.TextAlignHorz = AlignHorzEnum.Right;
            table.Rows[1].Style.FontSize = 12f;
            table.Rows[1].Style.FontBold = true;

            m_c1PrintDocument.Body.Children.Add(table);
        }

        /// <summary>
        /// A zero value only sets alignment and wrapping and leaves the cell empty; a non-zero
        /// value makes its column visible and is written with one to two decimals, e.g. 2 gives
        /// "2.0" and 3.456 gives "3.46".
        /// </summary>
        private static void SetValueAndFormatCell(double value, TableCell cell)
        {
            cell.Style.TextAlignHorz = AlignHorzEnum.Right;
            cell.Style.WordWrap = true;
            if (value != 0)
            {
                cell.Table.Cols[cell.Col].Visible = true;
                cell.Text = value.ToString(@"0.0#");
                cell.Style.FontSize = 8;
            }
        }

        private void OnPropertyChanged(string name)
        {
            // Nothing is raised without subscribers or for an empty name.
            if (PropertyChanged != null && !string.IsNullOrEmpty(name))
            {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }
        #endregion

        #region Ireport interface members implementation

        public string Name
        {
            get { return Properties.Resources.RapportTotalSumPrint_ReportName; }
        }

        public bool AllowYearSeasonSelection
        {
            get { return false; }
        }

        public bool IsBusy
        {
            // Reports not busy when no document exists; otherwise busy for any state other than
            // Ready.
            get { return m_c1PrintDocument == null ? false : m_c1PrintDocument.BusyState != BusyStateEnum.Ready; }
        }

        public UserControl SettingsControl
        {
            // This report has no settings UI, so LoadSettings and SaveSettings do nothing.
            get { return null; }
        }

        public void LoadSettings()
        {
        }

        public void SaveSettings()
        {
        }

        public C1.C1Preview.C1PrintDocument GetDocument(Core.Interfaces.ReportPeriod period, System.Collections.Generic.IList<ts_DataPersContract> contracts, string descriptionOfSelection)
        {
            m_period = period.Period;
            // The month is taken from the period's start date, so the header always shows a year
            // rather than the start and end dates.
            m_yearMonth = new YearMonth(m_period.Start.Year, m_period.Start.Month);

            // Forwards are loaded once for all distinct reports of the contracts, for the month
            // after the start month.
            Rapport.RapportForwards forwardData = Rapport.RapportForwards.GetRepportForwards(contracts, (from n in contracts select n.ContractType.PersoParameter.Rapport).Distinct().ToList(),
                m_yearMonth.AddMonths(1), false);
            return CreateDocument(contracts, forwardData, descriptionOfSelection);
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Handlers passed to these accessors are discarded, so subscribers are never called.
        /// </summary>
        public event EventHandler SettingChanged
        {
            add { }
            remove { }
        }

        public bool AllowOnlyYearSeasonSelection { get { return false; } }

        #endregion
    }
}
