/*
 * Builds a printable cross-tab of allowance values for a set of contracts over a period. Allowance
 * entries are loaded, keyed into rows and columns by the selectors that GetRowColFunction returns
 * for RowType and ColType, summed into a matrix, and laid out as a C1 RenderTable with row, column
 * and grand totals. GetDocument records the period and calls CreateDocument, which replaces the
 * document in m_c1PrintDocument and re-subscribes its busy event, so IsBusy and PropertyChanged
 * always follow the current document. CreateDocument2 lists each person's nonzero allowances
 * grouped by cost unit and allowance, then totals across people; MergeWorkbook and MergeWordDoc
 * fill Excel or Word templates from matrices through RapportConverter.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;
using C1.C1Preview;
using Jalbeno.Core.Interfaces;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Perso;
using Jalbeno.Framework;
using Jalbeno.Framework.Converter.Interfaces;
using Jalbeno.Framework.C5;
using Jalbeno.Framework.Extensions;
using Jalbeno.Framework.Matrix;
using Jalbeno.Framework.Tools;
using Jalbeno.Perso.Rapport;
using Jalbeno.Perso.Properties;
using Jalbeno.Report;
using Aspose.Cells;
using Font = System.Drawing.Font;
using Aspose.Words;
using Aspose.Words.MailMerging;
using Jalbeno.Framework.Annotations;
using Jalbeno.Framework.Aspose;
using Jalbeno.Framework.Aspose.Excel;
using Jalbeno.Framework.Aspose.Word;
using Jalbeno.DataClasses.Personal;
using Jalbeno.DataClasses.Plan;


namespace Jalbeno.Perso.Print
{
    /// <summary>
    /// Implementiert den Rapport der Zulagen pro Kostenträger
    /// </summary>
    public class RapportExtraPayPerCostUnit : IReport2, IReport, INotifyPropertyChanged
    {
        #region members

        private const int ColumnIdOfPersonId = 0;

        private const int ColumnIdOfPersonName = 1;

        private const int ColumnIdOfAz = 2;

        /// <summary>
        /// Counts the three fixed column positions declared just above, indices 0 to 2.
        /// </summary>
        private const int NumFixedCols = 3;

        private C1PrintDocument m_c1PrintDocument;
        private C1Helper m_c1Helper;
        /// <summary>
        /// Set by GetDocument and CreateDocument2 before any document is built from it.
        /// </summary>
        private Zeitraum m_period;

        /// <summary>
        /// Replaced on each template merge and wraps the matrices handed to that merge.
        /// </summary>
        private RapportConverter m_rapportConverter;

        private ctrlExtraPayPerCostUnitReportSettings m_settingsControl;

        #endregion

        /// <summary>
        /// Starts with an empty A4 document with 25.4 mm on every margin, so IsBusy has a document
        /// to query before any report is built.
        /// </summary>
        public RapportExtraPayPerCostUnit()
        {
            m_c1PrintDocument = new C1PrintDocument();
            m_c1PrintDocument.PageLayouts.Default.PageSettings =  new C1PageSettings(false, PaperKind.A4, false, "25.4mm", "25.4mm", "25.4mm", "25.4mm");
            // Forwards the document's busy changes as a PropertyChanged for IsBusy; CreateDocument
            // repeats this on each document it creates.
            m_c1PrintDocument.BusyStateChanged += (sender, e) => OnPropertyChanged("IsBusy");
        }

        /// <summary>
        /// Selects the row key function passed to GetRowColFunction in CreateDocument; ColType does
        /// the same for columns.
        /// </summary>
        public RowsCols RowType { get; set; }

        public RowsCols ColType { get; set; }

     

        /// <summary>
        /// Returns the function that turns one allowance entry into its row or column key, so
        /// entries with equal strings share a cell. A RowsCols value with no case throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public static Func<ts_DataZulagenDienstplan, string> GetRowColFunction(RowsCols type)
        {
            Func<ts_DataZulagenDienstplan, string> item;
            switch (type)
            {
                case RowsCols.Department:
                    // Uses the short name of the duty roster type attached to the contract's work
                    // area.
                    item = (n => n.DienstplanEintrag.Vertrag.ContractPerso.Arbeitsbereich.DienstplanArten.ShortName);
                    break;
                case RowsCols.WorkArea:
                    item = (n => n.DienstplanEintrag.Vertrag.ContractPerso.Arbeitsbereich.Bezeichnung);
                    break;
                case RowsCols.Week:
                    // Appends ". KW" to the year-and-week text from GetYearAndKWFromDate, so
                    // entries from the same calendar week share a key.
                    item = (n => n.DienstplanEintrag.Datum.GetYearAndKWFromDate() + ". KW");
                    break;
                case RowsCols.Month:
                    // The year and month digits come before the abbreviated month name, which
                    // keeps month keys unique across years.
                    item = (n => n.DienstplanEintrag.Datum.ToString("yyyy MM (MMM.)"));
                    break;
                case RowsCols.MainGenre:
                    // An entry without a cost unit, or with a cost unit that has no production,
                    // yields the empty string and so groups under an empty key; the two cases
                    // below do the same.
                    item = (n => n.CostUnit == null || n.CostUnit.Production == null ? string.Empty : n.CostUnit.Production.Genre.MainGenre.Name);
                    break;
                case RowsCols.Genre:
                    item = (n => n.CostUnit == null || n.CostUnit.Production == null ? string.Empty : n.CostUnit.Production.Genre.Name);
                    break;
                case RowsCols.Production:
                    item = (n => n.CostUnit == null || n.CostUnit.Production == null ? string.Empty : n.CostUnit.Production.Titel);
                    break;
                case RowsCols.CostUnitName:
                    // Entries without a cost unit all land in one empty-key group.
                    item = (n => n.CostUnit != null ? n.CostUnit.Description : string.Empty);
                    break;
                case RowsCols.CostUnitNo:
                    item = (n => n.CostUnit != null ? n.CostUnit.Number : string.Empty);
                    break;
                case RowsCols.Date:
                    // Short date plus abbreviated day name; both follow the current culture, so
                    // key text changes with it.
                    item = (n => n.DienstplanEintrag.Datum.ToString("d") + ", " + n.DienstplanEintrag.Datum.ToString("ddd."));
                    break;
                case RowsCols.Person:
                    item = (n => n.DienstplanEintrag.Vertrag.Person.Suchname);
                    break;
                case RowsCols.GuestEmployee:
                    // Temp contracts get the temps label and every other contract type gets the
                    // employee label, giving at most two keys.
                    item = (n => n.DienstplanEintrag.Vertrag.ContractType.VArt == ts_DataPersContractType.ts_VArt.Temp ? Resources.RapportExtraPayPerCostUnit_GetRowColFunction_TempsText : Resources.RapportExtraPayPerCostUnit_GetRowColFunction_EmployeeText);
                    break;
                case RowsCols.DateCostUnitName:
                    // Combines short date and cost unit description into one key, so each day and
                    // cost unit pair gets its own row or column; a missing cost unit leaves the
                    // date followed by a space.
                    item = (n => n.DienstplanEintrag.Datum.ToString("d") + " " + (n.CostUnit != null ? n.CostUnit.Description : string.Empty));
                    break;
                case RowsCols.DateCostUnitNo:
                    item = (n => n.DienstplanEintrag.Datum.ToString("d") + " " + (n.CostUnit != null ? n.CostUnit.Number : string.Empty));
                    break;
                case RowsCols.DateProduction:
                    item = (n => n.DienstplanEintrag.Datum.ToString("d") + " " + (n.CostUnit == null || n.CostUnit.Production == null ? string.Empty : n.CostUnit.Production.Titel));
                    break;
                case RowsCols.Bonus:
                    item = (n => n.Zulage.Name);
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }
            return item;
        }

        /// <summary>
        /// Erzeugt den angepassten Rapport
        /// </summary>
        /// <param name="period">Bereich der bearbeitet wird</param>
        /// <returns>Ein fertiges <see cref="C1PrintDocument"/></returns> 
        public C1PrintDocument GetDocument(ReportPeriod period, IList<ts_DataPersContract> contracts ,string descriptionOfSelection)
        {
            // The period is stored in m_period before the build; descriptionOfSelection ends up as
            // the header argument of the title text.
            m_period = period.Period;
            return CreateDocument(contracts, m_period, descriptionOfSelection);
        }

        private static bool CheckFormat(ts_DataTemplate temp, ts_FileTools.FileFormat checkFormat)
        {
            // A template matches only when its file format equals the requested one exactly.
            return temp.FileFormat == checkFormat;
        }

        /// <summary>
        /// Fills the first Excel template of report type XlsxTimes from the given matrices and
        /// saves it at outputPath plus a dot plus extension.
        /// </summary>
        private void MergeWorkbook(IList<RapportMatrix> matrixes, string outputPath, string extension)
        {

            // Only the first matching template in the current connection's list is used; later
            // matches are ignored.
            var template =
                new ts_DataTemplate_C(ts_evt.aktConnection, tsReportType.XlsxTimes)
                    .FirstOrDefault(temp => CheckFormat(temp, ts_FileTools.FileFormat.Excel));

            if (template == null)
            {
                // Without a template the merge stops here with a message that combines two
                // resource texts on separate lines.
                throw new ApplicationException(Resources.RapportExtraPayPerCostUnit_NoTemplateForRapportSet +
                                               Environment.NewLine +
                                               Resources.RapportExtraPayPerCostUnit_SetTemplateInMasterdata);
            }
            m_rapportConverter = new RapportConverter(matrixes);


            ExcelFieldMerger fieldMerger = new ExcelFieldMerger(m_rapportConverter, template.GetDokPath());
            // The merger reads the template at the path from GetDokPath and pulls field values
            // from m_rapportConverter.
            Workbook wb = fieldMerger.MergeFile();
            wb.Save(outputPath + "." + extension);
        }

        /// <summary>
        /// Word counterpart of MergeWorkbook, driven by a mail merge instead of a field merger.
        /// </summary>
        private void MergeWordDoc(IList<RapportMatrix> matrixes, string outputPath, string extension)
        {
            // The Aspose license is loaded before any Aspose.Words document is created.
            AsposeTools.LoadLicense();
            var template =
                new ts_DataTemplate_C(ts_evt.aktConnection, tsReportType.XlsxTimes)
                    .FirstOrDefault(temp => CheckFormat(temp, ts_FileTools.FileFormat.Word));

            if (template == null)
            {
                throw new ApplicationException(Resources.RapportExtraPayPerCostUnit_NoTemplateForRapportSet +
                                               Environment.NewLine +
                                               Resources.RapportExtraPayPerCostUnit_SetTemplateInMasterdata);
            }

            m_rapportConverter = new RapportConverter(matrixes);
            Document document;
            try
            {
                // A tsDataVorlagenException while opening the template is rethrown as
                // ApplicationException with the same message and the original kept as inner
                // exception.
                document = new Document(template.GetDokPath());
            }
            catch (tsDataVorlagenException e)
            {
                throw new ApplicationException(e.Message, e);
            }
            // The converter is exposed to the mail merge as a data source named "Rapport".
            IMailMergeDataSource source = new FieldConverterDataSource(m_rapportConverter, "Rapport");
            WordTools.ExecuteMailMerge(document, source, null);
            // The save format is chosen from the extension through WordTools.GetFormatByExtension,
            // so the extension sets both file name and format.
            document.Save(outputPath + "." + extension, WordTools.GetFormatByExtension(extension));
        }

        #region document creating 

        /// <summary>
        /// Builds the cross-tab document: loads entries, builds the matrix, sizes the columns,
        /// writes headers, cells and totals, and adds the page footer.
        /// </summary>
        private C1PrintDocument CreateDocument([NotNull]IEnumerable<ts_DataPersContract> contracts, Zeitraum period, string header)
        {
            // A null contracts argument throws here before any data is loaded.
            Requires.NotNull(contracts, "contracts");
            var zulagenDienstplan = new ts_DataZulagenDienstplan_C(ts_evt.aktConnection, period, contracts);
            // Loads the duty roster entries of the work-plan type for the same period and
            // contracts.
            var einträge = new ts_DataDienstplanEintrag_C(ts_evt.aktConnection,
                new DienstplanFilter(period) { DienstplanEintragArt = ts_DataDienstplanEintragArt_C.GetArbeitsplan(), Contracts = contracts });

            // Contracts and roster entries go into the shared DataCache before the matrix is
            // built; the key selectors then read DienstplanEintrag and its Vertrag for every
            // entry.
            ts_evt.DataCache.AddRangeDataClass(contracts);
            ts_evt.DataCache.AddRangeDataClass(einträge);

            var rowColFunction = GetRowColFunction(RowType);
            var colRowFunction = GetRowColFunction(ColType);
            // Each entry is folded into its cell through the accumulator: its value is added to the
            // running cell value. Column keys come from ColType and row keys from RowType.
            var matrix = zulagenDienstplan.Matrixplan(rowColFunction, colRowFunction,
                (ts_DataZulagenDienstplan d, double inp) => d.Wert + inp);

            // Integer width per data column in millimetres. With 10 columns: 243 / 11 = 22, capped
            // to 20. With 12 columns: 243 / 13 = 18. With 4 columns: 156 / 5 = 31, capped to 20.
            int columnSize;
            if (matrix.NumColumns > 8)
            {
                columnSize = 243 / (matrix.NumColumns + 1);
            }
            else
            {
                columnSize = 156 / (matrix.NumColumns + 1);
            }
            if (columnSize > 20)
            {
                columnSize = 20;
            }


            // The same more-than-eight-columns test that picks the divisor above is passed to
            // C1Helper, which supplies the document that replaces m_c1PrintDocument.
            m_c1Helper = new C1Helper(PaperKind.A4, (matrix.NumColumns > 8));
            m_c1PrintDocument = m_c1Helper.Document;

            // The new document needs its own subscription, or IsBusy changes would stop being
            // reported.
            m_c1PrintDocument.BusyStateChanged += (sender, e) => OnPropertyChanged("IsBusy");

            m_c1PrintDocument.Style.Font = ts_evt.DefaultFontTable;


            // Die Überschrift anzeigen
            m_c1PrintDocument.Body.Children.Add(
                new RenderText(
                    String.Format(Resources.RapportExtraPayPerCostUnit_Header,
                        RowType.ConvertToString() + "/" + ColType.ConvertToString(), period, header)));
            m_c1PrintDocument.Body.Children.Add(new RenderText("\n"));

            // Two extra rows and columns: row 0 and column 0 hold the keys, and the last row and
            // last column hold the sums. Data cells sit at rows 1 to NumRows and columns 1 to
            // NumColumns.
            var table = new RenderTable(matrix.NumRows + 2, matrix.NumColumns + 2)
            {
                ColumnSizingMode = TableSizingModeEnum.Flexible
            };
            table.Style.Borders.@All = new LineDef(new Unit(0.5, UnitTypeEnum.Millimeter), Color.Black);
            table.StretchColumns = StretchTableEnum.None;
            table.Width = Unit.Auto;

            table.Style.GridLines.@All = new LineDef(new Unit(0.5, UnitTypeEnum.Millimeter), Color.Black);

            table.Cells[0, 0].Text = RowType.ConvertToString() + "/" + ColType.ConvertToString();
            table.Cols[0].Width = "30mm";
            // The sum column gets the same computed width as the data columns; only the key column
            // is fixed at 30 mm.
            table.Cols[table.Cols.Count - 1].Width = string.Format("{0}mm", columnSize);
            table.Cells[0, table.Cols.Count - 1].Text = Resources.RapportExtraPayPerCostUnit_SumText;
            table.Cells[table.Rows.Count - 1, 0].Text = Resources.RapportExtraPayPerCostUnit_SumText;


            table.Rows[0].Style.BackColor = Color.LightGray;
            table.Rows[table.Rows.Count - 1].Style.FontBold = true;

            table.Cols[0].Style.BackColor = Color.LightGray;
            table.Cols[table.Cols.Count - 1].Style.FontBold = true;


            int colCount = 0;
            // Column headers and column sums are written together. The format "0.0#;-0.0#;#" has a
            // section for positive, negative and zero values: 3.456 shows as "3.46", -2 as "-2.0",
            // and 0 as an empty cell.
            foreach (string colKey in matrix.ColumnKeys)
            {
                colCount++;
                table.Cells[0, colCount].Text = colKey;

                table.Cols[colCount].Width = string.Format("{0}mm", columnSize);

                table.Cells[table.Rows.Count - 1, colCount].Text =
                    matrix.GetColumnData(colKey).Sum().ToString("0.0#;-0.0#;#");
                table.Cells[table.Rows.Count - 1, colCount].Style.TextAlignHorz = AlignHorzEnum.Right;
            }
            int rowCount = 0;
            // Row keys go into column 0 in the order RowKeys yields them; the next loop walks
            // RowKeys again, so both loops must see the same order.
            foreach (string rowKey in matrix.RowKeys)
            {
                rowCount++;
                table.Cells[rowCount, 0].Text = rowKey;
            }
            rowCount = 0;
            double zellenSum = 0;
            foreach (string rowKey in matrix.RowKeys)
            {
                rowCount++;
                colCount = 0;
                // Values are placed by position, so GetRowData must return one value per column in
                // ColumnKeys order, or cells would sit under the wrong header.
                double[] rowData = matrix.GetRowData(rowKey);
                foreach (double val in rowData)
                {
                    colCount++;
                    table.Cells[rowCount, colCount].Text = val.ToString("0.0#;-0.0#;#");
                    table.Cells[rowCount, colCount].Style.TextAlignHorz = AlignHorzEnum.Right;

                }
                double zeilenSum = rowData.Sum();
                // The grand total is built from row sums; it equals the sum of the column totals
                // written above.
                zellenSum += zeilenSum;
                table.Cells[rowCount, table.Cols.Count - 1].Text = zeilenSum.ToString("0.0#;-0.0#;#");
                table.Cells[rowCount, table.Cols.Count - 1].Style.TextAlignHorz = AlignHorzEnum.Right;
            }
            table.Cells[table.Rows.Count - 1, table.Cols.Count - 1].Text = zellenSum.ToString("0.0#;-0.0#;#");
            table.Cells[table.Rows.Count - 1, table.Cols.Count - 1].Style.TextAlignHorz = AlignHorzEnum.Right;
            m_c1PrintDocument.Body.Children.Add(table);

            // The footer is added once the table is in place, then the finished document is
            // returned.
            m_c1Helper.AddPageFooter();
            return m_c1PrintDocument;
        }

        /// <summary>
        /// Alternative layout: one table per person listing each nonzero allowance by cost unit and
        /// allowance, then a summary of totals per cost unit and allowance across all persons.
        /// </summary>
        private C1PrintDocument CreateDocument2(IEnumerable<ts_DataPersContract> contracts, Zeitraum period, string header)
        {
            m_period = period;
            m_c1Helper = new C1Helper();
            m_c1PrintDocument = m_c1Helper.Document;
            m_c1PrintDocument.Style.Font = new Font("Arial", 8f);

            var zulagenDienstplan = new ts_DataZulagenDienstplan_C(ts_evt.aktConnection, period, contracts);
            var einträge = new ts_DataDienstplanEintrag_C(ts_evt.aktConnection,
                new DienstplanFilter(period) { DienstplanEintragArt = ts_DataDienstplanEintragArt_C.GetArbeitsplan(), Contracts = contracts });

            ts_evt.DataCache.AddRangeDataClass(contracts);
            ts_evt.DataCache.AddRangeDataClass(einträge);

            // Entries with value 0 are dropped, and people are ordered by personnel number, then
            // by search name.
            var personGrouping =
                zulagenDienstplan.Where(n => n.Wert != 0)
                    .GroupBy(n => n.DienstplanEintrag.Vertrag.Person).OrderBy(n => n.Key.PersonnelNo).ThenBy(n => n.Key.Suchname);

            // Running totals keyed by the pair of cost unit text and allowance; the same pair from
            // different people adds into one entry.
            var sums = new Dictionary<Tuple<string, ts_DataZulagen>, float>();

            var debitText = new RenderText(Resources.RapportExtraPayPerCostUnit_DebitText + header + " " + period + "\n");
            debitText.Style.Font = new Font(m_c1PrintDocument.Style.Font, FontStyle.Bold);
            m_c1PrintDocument.Body.Children.Add(debitText);
            foreach (var person in personGrouping)
            {
                var pText = new RenderText(person.Key.ToString("T") + "\n");
                pText.Style.Font = new Font(m_c1PrintDocument.Style.Font, FontStyle.Bold);
                m_c1PrintDocument.Body.Children.Add(pText);
                // Starts with one header row; the loops below write to higher row indices as they
                // advance rowCount.
                var table = new RenderTable(1, 3);
                table.ColumnSizingMode = TableSizingModeEnum.Flexible;
                table.Style.Borders.@All = new LineDef(new Unit(0.5, UnitTypeEnum.Millimeter), Color.Black);
                table.StretchColumns = StretchTableEnum.None;
                table.Width = Unit.Auto;
                table.Style.GridLines.@All = new LineDef(new Unit(0.5, UnitTypeEnum.Millimeter), Color.Black);

                table.Cols[0].Width = "10mm";
                table.Cells[0,0].Text = Resources.RapportExtraPayPerCostUnit_DayText;
                table.Cols[1].Width = "80mm";
                table.Cells[0, 1].Text = Resources.RapportExtraPayPerCostUnit_DateText;
                table.Cols[2].Width = "15mm";
                table.Cols[2].Style.TextAlignHorz = AlignHorzEnum.Right;
                table.Cells[0, 2].Text = Resources.RapportExtraPayPerCostUnit_ValueText;
                int rowCount = 1;
                table.Rows[0].Style.BackColor = Color.LightGray;
                // Groups by the pair of cost unit description (or the no-cost-unit text) and
                // allowance. Tuple equality compares both parts, so two cost units with the same
                // description fall into one group.
                foreach (var items in person.GroupBy(n => new Tuple<string,ts_DataZulagen>(n.CostUnit == null ? Resources.RapportExtraPayPerCostUnit_NoCostUnitText : n.CostUnit.Description, n.Zulage)))
                {
                    rowCount++;
                    table.Rows[rowCount].Style.Font = new Font(m_c1PrintDocument.Style.Font, FontStyle.Bold);
                    table.Cells[rowCount, 0].Text = items.Key.Item2.LongName.Add(items.Key.Item1, " / ");
                    // The group heading spans all three columns.
                    table.Cells[rowCount, 0].SpanCols = 3;
                    float sum = 0;
                    foreach (var dienstplanZulagen in items)
                    {
                        rowCount++;
                        table.Cells[rowCount, 0].Text = dienstplanZulagen.DienstplanEintrag.Datum.ToString("ddd.");
                        table.Cells[rowCount, 1].Text = dienstplanZulagen.DienstplanEintrag.Datum.ToShortDateString();
                        table.Cells[rowCount, 2].Text = dienstplanZulagen.Wert.ToString("0.0#");
                        // Each value is cast to float before being added, so the group sum is held
                        // in single precision.
                        sum += (float)dienstplanZulagen.Wert;
                    }
                    rowCount++;
                    table.Rows[rowCount].Style.Font = new Font(m_c1PrintDocument.Style.Font, FontStyle.Bold);
                    table.Cells[rowCount, 0].Text = Resources.RapportExtraPayPerCostUnit_SumText + items.Key.Item2.LongName.Add(items.Key.Item1, " / ") + Environment.NewLine;
                    table.Cells[rowCount, 0].SpanCols = 2;
                    table.Cells[rowCount, 2].Text = sum.ToString("0.0#");
                    float val;
                    // TryGetValue leaves val at 0 when the pair is new, so the first person's sum
                    // starts the total and later ones add to it.
                    sums.TryGetValue(items.Key, out val);
                    val += sum;
                    sums.AddOrSet(items.Key, val);
                }
                m_c1PrintDocument.Body.Children.Add(table);
                m_c1PrintDocument.Body.Children.Add(new RenderText("\n"));
            }
            m_c1PrintDocument.Body.Children.Add(new RenderText("\n" + Resources.RapportExtraPayPerCostUnit_SumPerCostUnitOrBonusText));

            var summaryTable = new RenderTable(1, 2);
            summaryTable.Width = Unit.Auto;
            summaryTable.Style.Borders.@All = new LineDef(new Unit(0.5, UnitTypeEnum.Millimeter), Color.Black);
            summaryTable.Style.GridLines.@All = new LineDef(new Unit(0.5, UnitTypeEnum.Millimeter), Color.Black);
            summaryTable.Cols[0].Width = "90mm";
            summaryTable.Cells[0,0].Text = Resources.RapportExtraPayPerCostUnit_CostUnitOrBonusText;
            summaryTable.Cols[1].Width = "15mm";
            summaryTable.Cells[0,1].Text = Resources.RapportExtraPayPerCostUnit_SuText;
            summaryTable.Cols[2].Style.TextAlignHorz = AlignHorzEnum.Right;
            int summaryRow = 1;
            // Summary rows are ordered by cost unit text; each shows that text, the allowance's
            // long name and the total across all people.
            foreach (var sum in sums.OrderBy(n => n.Key.Item1))
            {
                summaryRow++;
                summaryTable.Cells[summaryRow,0].Text = sum.Key.Item1 + " " + sum.Key.Item2.LongName;
                summaryTable.Cells[summaryRow,1].Text = sum.Value.ToString("0.0#");
            }
            m_c1PrintDocument.Body.Children.Add(summaryTable);

            m_c1Helper.AddPageFooter();
            return m_c1PrintDocument;
        }
        #endregion

        #region IReport Members

        public string Name
        {
            get { return Resources.RapportExtraPayPerCostUnit_ReportName; }
        }

        public bool AllowYearSeasonSelection
        {
            get { return true; }
        }

        public bool IsBusy
        {
            // Reports not busy when no document exists; otherwise busy for any BusyState other
            // than None.
            get { return m_c1PrintDocument == null ? false : m_c1PrintDocument.BusyState != BusyStateEnum.None; }
        }

        public UserControl SettingsControl
        {
            get
            {
                // The control is created once and reused; it receives this report as its Data.
                if (m_settingsControl == null)
                {
                    m_settingsControl = new ctrlExtraPayPerCostUnitReportSettings();
                    m_settingsControl.Data = this;
                }
                return m_settingsControl;
            }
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

        /// <summary>
        /// Returns false for every format and period without writing anything to outputPath.
        /// </summary>
        public bool Export(ts_FileTools.FileFormat format, ReportPeriod period, IList<ts_DataPersContract> contracts, string outputPath, string extension)
        {
            return false;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

        private void OnPropertyChanged(string name)
        {
            // Raises nothing when there are no subscribers or the property name is null or empty.
            if (PropertyChanged != null && !string.IsNullOrEmpty(name))
            {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }

        #region IReport2 Members

        /// <summary>
        /// The add and remove accessors discard their handlers, so this event never reaches a
        /// subscriber.
        /// </summary>
        public event EventHandler SettingChanged
        {
            add { }
            remove { }
        }
        #endregion
    }
}
