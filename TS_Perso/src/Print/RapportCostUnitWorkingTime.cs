/*
 * Builds a printable cross-table of minutes worked, grouped by two dimensions the caller chooses,
 * one for rows and one for columns. GetDocument hands the contracts, period and selection text to
 * CreateDocument. When either dimension is Person, CreateDocument first drops contracts the
 * current user may not analyse. It then loads the working-time records, pivots them with key
 * functions from GetRowColFunction, and lays them out as a bordered table with row, column and
 * grand totals. RowType, ColType and CostUnit are read only while a document is being built.
 * IsBusy follows the most recently built document, and its changes are announced through
 * PropertyChanged.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using C1.C1Preview;
using C1.C1Report;
using Jalbeno.Core.Interfaces;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Perso;
using Jalbeno.DataClasses.Personal;
using Jalbeno.DataClasses.Security;
using Jalbeno.Framework;
using Jalbeno.Framework.Annotations;
using Jalbeno.Framework.Extensions;
using Jalbeno.Framework.Logging;
using Jalbeno.Framework.Matrix;
using Jalbeno.Framework.Tools;
using Jalbeno.Perso.Rapport;
using Jalbeno.Report;

namespace Jalbeno.Perso.Print
{
    /// <summary>
    /// Report whose layout comes from RowType and ColType and whose data is restricted by CostUnit;
    /// the settings control receives this instance as its Data.
    /// </summary>
    public class RapportCostUnitWorkingTime : IReport, INotifyPropertyChanged
    {
        /// <summary>
        /// Replaced on every CreateDocument call; IsBusy reads whichever document was built last.
        /// </summary>
        private C1PrintDocument m_c1PrintDocument;
        private C1Helper m_c1Helper;
        /// <summary>
        /// Created on first access of SettingsControl and reused afterwards.
        /// </summary>
        private Jalbeno.Report.ctrlCostUnitWorkingTimReportSettings m_settingsControl;

        public RapportCostUnitWorkingTime()
        {
        }

        public RowsCols RowType { get; set; }

        public RowsCols ColType { get; set; }

        /// <summary>
        /// Only period.Period is used, and descriptionOfSelection becomes the header text of the
        /// document.
        /// </summary>
        public C1PrintDocument GetDocument(ReportPeriod period, IList<Jalbeno.DataClasses.Personal.ts_DataPersContract> contracts, string descriptionOfSelection)
        {
            return CreateDocument(contracts, period.Period, descriptionOfSelection);
        }

        private C1PrintDocument CreateDocument([NotNull] IEnumerable<ts_DataPersContract> contracts, Zeitraum period, string header)
        {
            Requires.NotNull(contracts, nameof(contracts));
            IList<Jalbeno.DataClasses.Personal.ts_DataPersContract> contractsToUse;
            // Permission filtering applies only when persons are one of the dimensions; otherwise
            // every contract passed in is kept.
            if (RowType == RowsCols.Person || ColType == RowsCols.Person)
            {
                // Collects the groups of the current user's groups in the Dienstplan permission
                // area that carry the showAnalysis flag.
                var groupsWithAnalysisRight = ts_evt.Security.User.UserGroups.Where(n => n.Berechtigungsbereich == ts_DataUserGruppe.ts_Berechtigungsbereich.Dienstplan &&
                    n.OptionsFlag.IsFlaggedWith(DienstplanArtenPermission.showAnalysis)).Select(n => n.Gruppe);
                // Departments from the basic cache whose group is one of those analysis groups,
                // put in a hash set for the per-contract lookups below.
                var departmentWithAnalysisRightHash = new HashSet<ts_DataDienstplanArten>(ts_evt.BasicCache.GetData_C<ts_DataDienstplanArten_C>(ts_BasicData.DienstplanArten).Where(n => groupsWithAnalysisRight.Contains(n.Gruppe)));
                // A contract is kept only if the department of its work area is in that set.
                contractsToUse = contracts.Where(n => departmentWithAnalysisRightHash.Contains(n.ContractPerso.Arbeitsbereich.DienstplanArten)).ToList();
                // Notes the number of removed contracts in the header, e.g. 10 passed in and 7
                // kept adds a line reporting 3.
                if (contractsToUse.Count != contracts.Count())
                {
                    header = header.AddLine(
                        string.Format(Properties.Resources.RapportCostUnitWorkingTime_RemoveContractsWithoutPermission,
                            contracts.Count() - contractsToUse.Count()));
                }
            }
            else
            {
                contractsToUse = contracts.ToList();
            }

            // Loads the records for the period, the filtered contracts, the work-plan entry kinds
            // from GetArbeitsplan and the selected CostUnit.
            var data = new ts_DataCostUnitWorkingTime_C(ts_evt.aktConnection, period, contractsToUse, ts_DataDienstplanEintragArt_C.GetArbeitsplan(), CostUnit).ToList();
            Func<ts_DataCostUnitWorkingTime, string> rowFuncMat = GetRowColFunction(RowType);
            Func<ts_DataCostUnitWorkingTime, string> colFuncMat = GetRowColFunction(ColType);
            // The aggregator adds each record's Minutes to the running cell value, so every cell
            // holds the total minutes for its row key and column key; ToHourString converts them
            // only for display.
            var dt = data.Matrixplan(rowFuncMat, colFuncMat, (ts_DataCostUnitWorkingTime d, int inp) => d.Minutes + inp);
            int colSize;
            // Width budget in millimetres: 243 when there are more than 8 data columns, otherwise
            // 156, shared by the data columns plus the sum column with integer division, e.g. 12
            // columns give 243 / 13 = 18.
            if (dt.NumColumns > 8)
            {
                colSize = 243 / (dt.NumColumns + 1);
            }
            else
            {
                colSize = 156 / (dt.NumColumns + 1);
            }

            // Caps the width, e.g. 4 columns give 156 / 5 = 31, cut down to 20.
            if (colSize > 20)
            {
                colSize = 20;
            }

            // The second argument uses the same more-than-8-columns test that chose the wider
            // width budget.
            m_c1Helper = new C1Helper(PaperKind.A4, (dt.NumColumns > 8));
            m_c1PrintDocument = m_c1Helper.Document;
            // Forwards busy-state changes so bindings on IsBusy are refreshed.
            m_c1PrintDocument.BusyStateChanged += (sender, e) => OnPropertyChanged("IsBusy");
            m_c1PrintDocument.Style.Font = ts_evt.DefaultFontTable;
            m_c1PrintDocument.Body.Children.Add(new RenderText(string.Format(Properties.Resources.RapportCostUnitWorkingTime_Header, RowType.ConvertToString() + "\\" + ColType.ConvertToString(), period, header)));
            m_c1PrintDocument.Body.Children.Add(new RenderText("\n"));
            // One extra row for the header and one for the totals, and likewise one extra column
            // for the labels and one for the totals.
            var table = new RenderTable(dt.NumRows + 2, dt.NumColumns + 2);
            table.ColumnSizingMode = TableSizingModeEnum.Spread;
            table.Style.Borders.All = new LineDef(new Unit(0.5, UnitTypeEnum.Point), Color.Black);
            table.StretchColumns = StretchTableEnum.None;
            table.Width = Unit.Auto;
            table.Style.GridLines.All = new LineDef(new Unit(0.5, UnitTypeEnum.Point), Color.Black);

            // Add headers
            table.Cells[0, 0].Text = RowType.ConvertToString() + "\\" + ColType.ConvertToString();
            // The label column has a fixed 30 mm width, and the sum column gets the computed
            // width.
            table.Cols[0].Width = new Unit("30mm");
            table.Cols[table.Cols.Count - 1].Width = new Unit(colSize + "mm");
            table.Cells[0, table.Cols.Count - 1].Text = Properties.Resources.RapportCostUnitWorkingTime_SumText;
            table.Cells[table.Rows.Count - 1, 0].Text = Properties.Resources.RapportCostUnitWorkingTime_SumText;
            table.Rows[0].Style.BackColor = Color.LightGray;
            table.Rows[table.Rows.Count - 1].Style.FontBold = true;

            table.Cols[0].Style.BackColor = Color.LightGray;
            table.Cols[table.Cols.Count - 1].Style.FontBold = true;
            int col = 0;
            // Data columns start at index 1 after the label column; each one gets its header text,
            // its width and its column total in the last row.
            foreach (var cols in dt.ColumnKeys)
            {
                col++;
                table.Cells[0, col].Text = cols;
                table.Cols[col].Width = new Unit(colSize + "mm");
                table.Cells[table.Rows.Count - 1, col].Text = dt.GetColumnData(cols).Sum().ToHourString();
                table.Cells[table.Rows.Count - 1, col].Style.TextAlignHorz = AlignHorzEnum.Right;
            }

            // Writes the row labels into column 0, starting below the header row.
            int row = 0;
            foreach (var rows in dt.RowKeys)
            {
                row++;
                table.Cells[row, 0].Text = rows;
            }

            // Cells are filled in the order GetRowData returns them, so values land under the
            // column headers only if that order matches ColumnKeys.
            row = 0;
            int sumRow = 0;
            foreach (var rows in dt.RowKeys)
            {
                row++;
                col = 0;
                var rowData = dt.GetRowData(rows);
                foreach (var i in rowData)
                {
                    col++;
                    table.Cells[row, col].Text = i.ToHourString();
                    table.Cells[row, col].Style.TextAlignHorz = AlignHorzEnum.Right;
                }

                var sum = rowData.Sum();
                // The sum of all row totals becomes the grand total in the bottom-right cell.
                sumRow += sum;
                table.Cells[row, table.Cols.Count - 1].Text = sum.ToHourString();
                table.Cells[row, table.Cols.Count - 1].Style.TextAlignHorz = AlignHorzEnum.Right;
            }

            table.Cells[table.Rows.Count - 1, table.Cols.Count - 1].Text = sumRow.ToHourString();
            table.Cells[table.Rows.Count - 1, table.Cols.Count - 1].Style.TextAlignHorz = AlignHorzEnum.Right;

            m_c1PrintDocument.Body.Children.Add(table);
            m_c1Helper.AddPageFooter();
            return m_c1PrintDocument;
        }

        public ts_DataCostUnit CostUnit { get; set; }

        /// <summary>
        /// Maps a dimension to the key function that groups records. A missing cost unit or
        /// production gives an empty string, so those records share one blank label. Any value not
        /// handled here throws ArgumentOutOfRangeException.
        /// </summary>
        public static Func<ts_DataCostUnitWorkingTime, string> GetRowColFunction(RowsCols type)
        {
            Func<ts_DataCostUnitWorkingTime, string> rowFunc;
            switch (type)
            {
                case RowsCols.Department:
                    rowFunc = n => n.ShiftDay.Vertrag.ContractPerso.Arbeitsbereich.DienstplanArten.ShortName;
                    break;

                case RowsCols.WorkArea:
                    rowFunc = n => n.ShiftDay.Vertrag.ContractPerso.Arbeitsbereich.Bezeichnung;
                    break;

                case RowsCols.Week:
                    // Key from a localized format filled with the year and calendar week of the
                    // shift day.
                    rowFunc = n => string.Format(Properties.Resources.RapportCostUnitWorkingTime_CalendarWeekFormat, n.ShiftDay.Datum.GetYearAndKWFromDate());
                    break;

                case RowsCols.Month:
                    // The key starts with the year and the month number, followed by the
                    // abbreviated month name.
                    rowFunc = n => n.ShiftDay.Datum.ToString("yyyy MM (MMM.)");
                    break;

                case RowsCols.MainGenre:
                    rowFunc = n => n.CostUnit == null || n.CostUnit.Production == null ? string.Empty : n.CostUnit.Production.Genre.MainGenre.Name;
                    break;

                case RowsCols.Genre:
                    rowFunc = n => n.CostUnit == null || n.CostUnit.Production == null ? string.Empty : n.CostUnit.Production.Genre.Name;
                    break;

                case RowsCols.Production:
                    rowFunc = n => n.CostUnit == null || n.CostUnit.Production == null ? string.Empty : n.CostUnit.Production.Titel;
                    break;
                case RowsCols.CostUnitName:
                    rowFunc = n => n.CostUnit == null ? string.Empty : n.CostUnit.Description;
                    break;

                case RowsCols.CostUnitNo:
                    rowFunc = n => n.CostUnit == null ? string.Empty : n.CostUnit.Number;
                    break;

                case RowsCols.Person:
                    rowFunc = n => n.ShiftDay.Vertrag.Person.Suchname;
                    break;

                case RowsCols.Date:
                    rowFunc = n => n.ShiftDay.Datum.ToString("d") + ", " + n.ShiftDay.Datum.ToString("ddd.");
                    break;

                case RowsCols.GuestEmployee:
                    // Contracts of type Einsatzpersonal are labelled as temporary personnel, and
                    // all other contract types as regular personnel.
                    rowFunc = n => n.ShiftDay.Vertrag.ContractType.VArt == ts_DataPersContractType.ts_VArt.Einsatzpersonal
                        ? Properties.Resources.temporaryPersonnel
                        : Properties.Resources.Personnel;
                    break;

                case RowsCols.DateCostUnitName:
                    // Combined keys put the short date before the cost unit text, so each date and
                    // cost unit pair gets its own row or column.
                    rowFunc = n => n.ShiftDay.Datum.ToString("d") + " " + (n.CostUnit == null ? string.Empty : n.CostUnit.Description);
                    break;

                case RowsCols.DateCostUnitNo:
                    rowFunc = n => n.ShiftDay.Datum.ToString("d") + " " + (n.CostUnit == null ? string.Empty : n.CostUnit.Number);
                    break;

                case RowsCols.DateProduction:
                    rowFunc = n => n.ShiftDay.Datum.ToString("d") + " " + (n.CostUnit == null || n.CostUnit.Production == null ? string.Empty : n.CostUnit.Production.Titel);
                    break;

                default:
                    throw new ArgumentOutOfRangeException();
            }
            return rowFunc;
        }

        public string Name => Properties.Resources.RapportCostUnitWorkingTime_Name;
        public bool AllowYearSeasonSelection => true;

        /// <summary>
        /// False until a document has been built; after that, true whenever the document reports
        /// any busy state other than None.
        /// </summary>
        public bool IsBusy
        {
            get
            {
                if (m_c1PrintDocument == null)
                {
                    return false;
                }

                return m_c1PrintDocument.BusyState != BusyStateEnum.None;
            }
        }

        /// <summary>
        /// The control is created once with this report as its Data, and the same instance is
        /// returned afterwards.
        /// </summary>
        public System.Windows.Forms.UserControl SettingsControl => m_settingsControl ?? (m_settingsControl = new ctrlCostUnitWorkingTimReportSettings { Data = this });
        
        /// <summary>
        /// The report keeps no persisted settings, so loading and saving do nothing.
        /// </summary>
        public void LoadSettings()
        {
            // Do nothing
        }

        public void SaveSettings()
        {
            // Do nothing
        }

        public bool AllowOnlyYearSeasonSelection => false;


        public event PropertyChangedEventHandler PropertyChanged;


        /// <summary>
        /// Raised only when there are subscribers and a non-empty property name.
        /// </summary>
        private void OnPropertyChanged(string name)
        {
            var handler = PropertyChanged;
            if (handler != null)
            {
                if (!string.IsNullOrEmpty(name))
                {
                    handler(this, new PropertyChangedEventArgs(name));
                }
            }
        }
        /// <summary>
        /// Handlers added here are discarded and the event is never raised.
        /// </summary>
        public event EventHandler SettingChanged
        {
            add { }
            remove { }
        }
    }
}
