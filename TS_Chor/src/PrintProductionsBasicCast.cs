/*
 * Builds a landscape A4 PDF report for one season and department. It lists, per person and
 * production, whether the person is cast or an understudy, and adds per-person totals for
 * productions, performance shifts and rehearsals. PrintBasicCastList drives the flow: it loads
 * data through ProductionsBasicCastPersonManager, starts a document with GetNewDocument, and for
 * each block of work areas adds headings and a table from GetTable. FormatCols fills that table's
 * header rows, AddWorkAreaRow adds one grey row per work area, and one row follows per contract.
 * Every summary column index is the production count plus a Col constant, so all these steps must
 * use the same production list.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using Jalbeno.Core;
using Jalbeno.Core.Documents;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Perso;
using Jalbeno.DataClasses.Personal;
using Jalbeno.Framework.Document;
using Jalbeno.Framework.Enums;
using Jalbeno.Framework.Extensions;
using Jalbeno.Framework.Tools;
using Jalbeno.Chor.Properties;

namespace Jalbeno.Chor
{
    public static class PrintProductionsBasicCast
    {
        private static readonly Font DefaultFont = ts_evt.DefaultFontTable;

        /// <summary>
        /// Offsets added to the production count N. Column 0 holds names and columns 1..N hold one
        /// production each. Summaries sit at N+2..N+4, N+6..N+9, N+11..N+13 and N+15, with N+1,
        /// N+5, N+10 and N+14 left empty as separators. Example with N=3: the cast count lands in
        /// column 5 and the grand total in column 18.
        /// </summary>
        private const int ColProdCast = 2;
        private const int ColProdUnderstudy = 3;
        private const int ColProdNo = 4;
        private const int ColPerfCast = 6;
        private const int ColPerfUnderstudy = 7;
        private const int ColPerfUnderstudyPerc = 8;
        private const int ColPerfTotal = 9;
        private const int ColRehCast = 11;
        private const int ColRehUnderstud = 12;
        private const int ColRehTotal = 13;
        private const int ColTotal = 15;

        /// <summary>
        /// countUnderstudyPercentage sets how much of a first understudy's performances counts
        /// toward shifts; the default 50 counts half.
        /// </summary>
        public static void PrintBasicCastList(ts_DataSpielzeit season, ts_DataDienstplanArten department,
                                              int countUnderstudyPercentage = 50)
        {
            // The manager's Productions list fixes the column order for the headers, the work area
            // rows and the person rows alike.
            var productionData = new ProductionsBasicCastPersonManager(season, department);
            TsDocument doc = GetNewDocument();
            int productionCount = productionData.Productions.Count;
            bool first = true;
            // WorkAreaContracts yields one grouping of contracts per work area. Sorting by the
            // area's Sort before grouping by BlockNo keeps the areas inside each block in Sort
            // order. Each block gets its own page with headings and a separate table.
            foreach (var workArea in productionData.WorkAreaContracts.OrderBy(n => n.Key.Sort).GroupBy(n => n.Key.BlockNo))
            {
                // A page break goes only between blocks, so the first block starts on the first
                // page.
                if (!first)
                {
                    doc.Elements.Add(new PageBreakElement(doc));
                }
                first = false;
                doc.Elements.Add(new TextElement(doc,
                                                 string.Format(Resources.PrintProductionsBasicCast_Phrase_BasicCastListHeader,
                                                                                         productionData.Department))
                {
                    Format = new TsFormat()
                    {
                        Font = new Font(DefaultFont.FontFamily, 12, FontStyle.Bold)
                    }
                });
                doc.Elements.Add(new TextElement(doc, productionData.Season.ToString())
                {
                    Format = new TsFormat()
                    {
                        Font = new Font(DefaultFont.FontFamily, 12, FontStyle.Bold)
                    }
                });
                // GetTable adds one more column, so index N + ColTotal, the grand total, exists.
                TableElement table = GetTable(doc, productionData.Productions.Count + ColTotal);
                // This must run before any rows are added, because it writes into the three rows
                // GetTable created.
                FormatCols(productionData.Productions, table, countUnderstudyPercentage);

                foreach (var source in workArea)
                {

                    //AddWorkAreaString
                    RowElement wArea = AddWorkAreaRow(table, source);
                    //PrintRehCount
                    int iCol, sumRehCount;
                    iCol = sumRehCount = 0;
                    foreach (var production in productionData.Productions)
                    {
                        ++iCol;
                        // Counts this production's rehearsals that concern the work area; the sum
                        // over all productions goes into the area row's rehearsal total.
                        var eventRehCount = production.RehersalCountByWorkArea(source.Key);
                        sumRehCount += eventRehCount;
                        // A cell is filled only where the area's count differs from the
                        // production's full count in row 2. If an area attends 8 of 10 rehearsals,
                        // the cell shows 8. If it attends all 10, the cell stays blank but 10 is
                        // still added to the sum.
                        if (eventRehCount != production.Rehearsals.Count)
                        {
                            wArea.Cells[iCol].Value = production.RehersalCountByWorkArea(source.Key);
                        }
                    }
                    wArea.Cells[productionCount + ColRehTotal].Value = sumRehCount;

                    // Persons within a work area are listed by their contract's PersSort.
                    foreach (var persCon in source.OrderBy(n => n.ContractPerso.PersSort))
                    {
                        RowElement person = new RowElement(doc, table.Cols.Count, table);
                        table.Rows.Add(person);
                        person.Cells[0].Text = persCon.Person.Nachname;

                        int cast, understudy, performanseShift, understudyPerf, performanseUnderstudyShift;
                        performanseShift = understudyPerf = performanseUnderstudyShift = 0;
                        int rehCast, rehUnderstud;
                        rehCast = rehUnderstud = 0;
                        cast = understudy = 0;
                        int prodCounter = 0;
                        foreach (var production in productionData.Productions)
                        {
                            ++prodCounter;
                            // A null result means the person has no entry in this production. The
                            // cell then stays empty and none of the counters change.
                            var productionCast = productionData.GetCastList(production, persCon);
                            if (productionCast != null)
                            {
                                int curRehCount = production.RehersalCountByWorkArea(source.Key);
                                // A person may hold several entries in one production, and the
                                // lowest UnderstudyPosition decides, with 0 meaning cast. A
                                // non-null list must hold at least one entry, since Min throws on
                                // an empty sequence.
                                var minUnderstudyPosition = productionCast.Min(n => n.UnderstudyPosition);
                                // A cast member's cell shows 1. This production then counts once
                                // toward cast and adds its work area rehearsals and all its
                                // performances to the cast totals.
                                if (minUnderstudyPosition == 0)
                                {
                                    person.Cells[prodCounter].Value = 1;
                                    ++cast;
                                    rehCast += curRehCount;
                                    performanseShift += production.Performanses.Count();
                                }
                                else
                                {
                                    // Understudies show position plus one, so a first understudy
                                    // shows 2 and a second shows 3. Only position 1 feeds the
                                    // understudy totals. Deeper positions show in the cell but
                                    // land in the not-used count: with 5 productions, cast in 2,
                                    // first understudy in 1 and second understudy in 1, the result
                                    // is cast 2, understudy 1, not used 2.
                                    person.Cells[prodCounter].Value = minUnderstudyPosition + 1;
                                    if (minUnderstudyPosition == 1)
                                    {
                                        ++understudy;
                                        rehUnderstud += curRehCount;
                                        understudyPerf += production.Performanses.Count();
                                    }
                                }
                            }
                        }
                        //Cast
                        person.Cells[productionCount + ColProdCast].Value = cast;
                        //Understudy
                        person.Cells[productionCount + ColProdUnderstudy].Value = understudy;
                        //Unused
                        person.Cells[productionCount + ColProdNo].Value = productionData.Productions.Count - cast - understudy;
                        //Shifts
                        person.Cells[productionCount + ColPerfCast].Value = performanseShift;
                        person.Cells[productionCount + ColPerfUnderstudy].Value = understudyPerf;
                        // Integer arithmetic truncates: 7 understudy performances at 50 percent
                        // give 3. Multiplying before dividing keeps small values from dropping to
                        // 0.
                        performanseUnderstudyShift = understudyPerf * countUnderstudyPercentage / 100;
                        person.Cells[productionCount + ColPerfUnderstudyPerc].Value = performanseUnderstudyShift;
                        person.Cells[productionCount + ColPerfTotal].Value = performanseShift + performanseUnderstudyShift;
                        //Rehearsals
                        person.Cells[productionCount + ColRehCast].Value = rehCast;
                        person.Cells[productionCount + ColRehUnderstud].Value = rehUnderstud;
                        // Cast and understudy rehearsals are summed without weighting; only
                        // performances use the percentage.
                        person.Cells[productionCount + ColRehTotal].Value = rehCast + rehUnderstud;
                        //Total
                        person.Cells[productionCount + ColTotal].Value = performanseShift + performanseUnderstudyShift + rehCast + rehUnderstud;
                    }
                }
                // The table is added to the document only after all of the block's rows are
                // filled.
                doc.Elements.Add(table);

            }
            // All blocks go into one document, which is saved once at the end.
            SaveAndShow(doc);
        }

        /// <summary>
        /// layout of Colums
        /// </summary>
        /// <param name="productions"></param>
        /// <param name="table"></param>
        /// <param name="countUnderstudyPercentage"></param>
        private static void FormatCols(IList<ProductionWithActivityDemands> productions, TableElement table, int countUnderstudyPercentage)
        {
            // Production columns start at 1 because column 0 carries the row captions.
            int i = 1;
            //Counters
            table.Rows[1].Cells[0].Text = Resources.PrintProductionsBasicCast_CountOfPerformancesColumn_Caption;
            // Row 1 holds performance counts and row 2 rehearsal counts; their captions come from
            // two different resource sets.
            table.Rows[2].Cells[0].Text = Core.Forms.Properties.Resources.PrintProductionsBasicCast_CountOfRehearsalsColumn_Caption;
            //PerfCount : RehCount
            int perfCount, rehCount;
            perfCount = rehCount = 0;

            foreach (var prod in productions)
            {
                // Production titles are rotated 90 degrees to fit the narrow default columns under
                // the 35 high header row.
                table.Rows[0].Cells[i].Text = prod.Production.Titel;
                table.Rows[0].Cells[i].TextAngle = 90;
                table.Rows[1].Cells[i].Value = prod.Performanses.Count;
                table.Rows[2].Cells[i].Value = prod.Rehearsals.Count;
                perfCount += prod.Performanses.Count;
                rehCount += prod.Rehearsals.Count;
                ++i;
            }

            // productionNumber must equal the productionCount used in PrintBasicCastList, or
            // headers and values shift apart.
            int productionNumber = productions.Count();
            //Total
            table.Rows[1].Cells[productionNumber + ColPerfTotal].Value = perfCount;
            // Both sums go into row 1, under the performance total and rehearsal total columns.
            table.Rows[1].Cells[productionNumber + ColRehTotal].Value = rehCount;
            //Layout
            table.Rows[0].Cells[productionNumber + ColProdCast].Text =
                Resources.PrintProductionsBasicCast_ColProdCast_Caption;
            table.Rows[0].Cells[productionNumber + ColProdUnderstudy].Text = Resources.PrintProductionsBasicCast_ColProdUnderstudy_Header;
            table.Rows[0].Cells[productionNumber + ColProdNo].Text =
                Resources.PrintProductionsBasicCast_ColProdNo_Caption;
            table.Rows[0].Cells[productionNumber + ColPerfCast].Text = Resources.PrintProductionsBasicCast_ColPerfCast_Caption;
            table.Rows[0].Cells[productionNumber + ColPerfUnderstudy].Text = Resources.PrintProductionsBasicCast_ColPerfUnderstudy_Caption;
            // The weighted column reuses the understudy performance caption, with the percentage
            // in brackets, such as 50%.
            table.Rows[0].Cells[productionNumber + ColPerfUnderstudyPerc].Text =
                Resources.PrintProductionsBasicCast_ColPerfUnderstudy_Caption.AddWithBrackets(countUnderstudyPercentage + "%");
            table.Rows[0].Cells[productionNumber + ColPerfTotal].Text = Resources.PrintProductionsBasicCast_ColPerfTotal_Caption;
            table.Rows[0].Cells[productionNumber + ColRehCast].Text = Core.Forms.Properties.Resources.PrintProductionsBasicCast_ColRehearsalCaption;
            table.Rows[0].Cells[productionNumber + ColRehUnderstud].Text =
                Core.Forms.Properties.Resources.PrintProductionsBasicCast_ColUnderstudyRehearsal_Caption;
            table.Rows[0].Cells[productionNumber + ColRehTotal].Text =
                Core.Forms.Properties.Resources.PrintProductionsBasicCast_ColRehersalTotal_Caption;
            table.Rows[0].Cells[productionNumber + ColTotal].Text = Core.Forms.Properties.Resources.PrintProductionsBasicCast_ColShifts_Caption;
            // All summary captions are rotated like the production titles.
            table.Rows[0].Cells[productionNumber + ColProdCast].TextAngle = 90;
            table.Rows[0].Cells[productionNumber + ColProdUnderstudy].TextAngle = 90;
            table.Rows[0].Cells[productionNumber + ColProdNo].TextAngle = 90;
            table.Rows[0].Cells[productionNumber + ColPerfCast].TextAngle = 90;
            table.Rows[0].Cells[productionNumber + ColPerfUnderstudy].TextAngle = 90;
            table.Rows[0].Cells[productionNumber + ColPerfTotal].TextAngle = 90;
            table.Rows[0].Cells[productionNumber + ColPerfUnderstudyPerc].TextAngle = 90;
            table.Rows[0].Cells[productionNumber + ColRehCast].TextAngle = 90;
            table.Rows[0].Cells[productionNumber + ColRehUnderstud].TextAngle = 90;
            table.Rows[0].Cells[productionNumber + ColRehTotal].TextAngle = 90;
            table.Rows[0].Cells[productionNumber + ColTotal].TextAngle = 90;



            // These summary columns are widened to 8; the others keep the default width of 5 set
            // in GetTable.
            table.Cols[productionNumber + ColPerfCast].ColWidth = 8;
            table.Cols[productionNumber + ColPerfUnderstudy].ColWidth = 8;
            table.Cols[productionNumber + ColPerfTotal].ColWidth = 8;
            table.Cols[productionNumber + ColRehCast].ColWidth = 8;
            table.Cols[productionNumber + ColRehUnderstud].ColWidth = 8;
            table.Cols[productionNumber + ColRehTotal].ColWidth = 8;
            table.Cols[productionNumber + ColTotal].ColWidth = 8;

            // Borders are set again after the cells are filled, and the header row is aligned to
            // the bottom so rotated captions sit on the data.
            table.Format.Border.SetForAllDefault();
            table.Rows[0].Format.VerticalAlignment = VAlign.Bottom;
        }

        #region GetDocument Private functions

        private static TableElement GetTable(TsDocument document, int colsCout)
        {
            // The table starts with three rows: the header, performance counts and rehearsal
            // counts. Work area and person rows are appended below them later.
            TableElement output = new TableElement(document, colsCout + 1, 3) { Format = { Font = DefaultFont }, DefaultColWidth = 5 };
            output.Cols[0].ColWidth = 30;
            output.Rows[0].RowHeight = 35;
            output.Format.Border.SetForAllDefault();
            return output;
        }

        private static TsDocument GetNewDocument()
        {
            TsDocument doc = new TsDocument();
            doc.PageMargins.Left = 15;
            doc.PageMargins.Right = 10;
            doc.PageMargins.Top = 10;
            doc.PageMargins.Bottom = 10;

            // Landscape A4 gives room for one column per production plus sixteen fixed columns.
            doc.PaperKind = PaperKind.A4;
            doc.Landscape = true;
            // The builder comes from the dependency container and adds its default footer to the
            // document.
            IDocumentBuilder dBuilder = Core.InversionOfControl.Dependency.Resolve<IDocumentBuilder>();
            dBuilder.SetFooterDefault(doc);
            return doc;
        }

        private static RowElement AddWorkAreaRow(TableElement table, IGrouping<ts_DataArbeitsbereich, ts_DataPersContract> workArea)
        {
            // The row gets as many cells as the table has columns, so summary indices match the
            // person rows.
            RowElement row = new RowElement(table.Doc, table.Cols.Count, table);
            table.Rows.Add(row);
            row.Cells[0].Text = workArea.Key.Name;
            // Only the name cell is bold, while the grey background covers the whole row,
            // including any rehearsal counts.
            row.Format.BackColor = Color.LightGray;
            row.Cells[0].Format.Font = new Font(row.Format.Font, FontStyle.Bold);
            return row;
        }


        private static void SaveAndShow(TsDocument document)
        {
            var outputService = Core.InversionOfControl.Dependency.Resolve<IDocumentOutputService>();
            // The document is saved as PDF through the resolved output service, with "Chor" passed
            // along.
            outputService.SaveDocument(ts_FileTools.FileFormat.PDF, "Chor", document);
        }
        #endregion
    }
}
