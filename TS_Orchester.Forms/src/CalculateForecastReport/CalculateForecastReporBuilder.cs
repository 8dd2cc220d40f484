/*
 * Builds a forecast report for one department and period: a table of productions against work
 * areas showing how many people each production needs per shift, and how far that exceeds the
 * permanent contracts of each area. GetDocument runs LoadData, which combines activities, staffing
 * requirements and contracts into a DataMatrix. It then runs BuildDocument, which lays that matrix
 * out as a TsDocument. Matrix rows are work areas with their rounded contract head count, and
 * columns are productions with their shift count. Totals multiply each cell by the production's
 * shift count, and the extra figures count only the part of a cell above the area's contracts.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Text;
using System.Linq;

using Jalbeno.DataClasses.Perso;
using Jalbeno.Framework.Document;
using Jalbeno.Framework.Matrix;
using Jalbeno.Framework.Tools;
using Jalbeno.Core.Forms.Properties;
using Jalbeno.Core.InversionOfControl;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Personal;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.Framework.Annotations;

namespace Jalbeno.Orchester.Forms.CalculateForecastReport
{
    /// <summary>
    /// Objektzum Aufbau von Prognose Berechnungen
    /// </summary>
    [UsedImplicitly]
    public class CalculateForecastReporBuilder
    {
        public TsDocument GetDocument(Zeitraum period,CalculateForecastReportSettings settings)
        {
            // Each call queries the data afresh and passes the same period and settings to both
            // steps, since the class keeps no state between reports.
            return BuildDocument(LoadData(period,settings),period,settings);
        }
     
  
      /// <summary>
      /// Produces a header paragraph followed either by one table or, when there are no work areas,
      /// by a notice.
      /// </summary>
      private TsDocument BuildDocument(DataMatrix data,Zeitraum period,CalculateForecastReportSettings settings)
        {
        
            var doc = new TsDocument();
            var header = String.Format(Resources.CalculateForecastReporBuilder_Header,
                                       settings.Department.Name,
                                       period.PrettyPrint());
            var headerParagraph = new TextElement(doc) { Text = header };
            doc.Elements.Add(headerParagraph);
            
            var count = data.WorkAreas.Count;
            // Work areas come only from permanent contracts, so with none there would be no data
            // columns; the method returns with just the header and the notice, even if productions
            // exist.
            if (count == 0)
            {
                var noDataParagraph = new TextElement(doc) { Text = Properties.Resources.CalculateForecastReporBuilder_NoDataText };
                doc.Elements.Add(noDataParagraph);
                return doc;
            }
            // Column layout is: 0 for the production title, 1 for the shift count, one column per
            // work area from index 2, then sum and guest at the end. For example, 3 work areas
            // give 7 columns, with the areas at 2 to 4, the sum at 5 and the guest column at 6.
            var table = new TableElement(doc, count + 4){Format = { Font = ts_evt.DefaultFontTable}};
            table.Format.Border.SetForAll(TsBorder.TsBorderStyle.Single,System.Drawing.Color.Black,0.2);
            // Cells with a surplus over contracts reuse the table format in brown, while the bold
            // clone is shared by the header, total rows and label columns.
            var noteFormat = table.Format.Clone();
            noteFormat.ForeColor = System.Drawing.Color.Brown;
            var boldFormat = table.Format.Clone(System.Drawing.FontStyle.Bold);
            
            table.Cols[0].ColWidth = 30;
            table.Cols[1].ColWidth = 7;
            var headerRow = table.AddNewRow();
            headerRow.MinRowHeight = 20;
            // The second row holds the contract head count per work area, the baseline against
            // which every extra figure is measured.
            var contractRow = table.AddNewRow();
            var columnStart = 2;
            headerRow.Cells[0].Text = Resources.CalculateForecastReporBuilder_columnHeader_Production;
            headerRow.Cells[1].Text = Resources.CalculateForecastReporBuilder_columnHeader_Duty;
            headerRow.Cells[1].TextAngle = 90;

            // The last two columns are addressed through Cols.Count, so they stay at the end
            // whatever the number of work areas.
            headerRow.Cells[table.Cols.Count - 2].Text = Resources.CalculateForecastReporBuilder_columnHeader_Sum;
            table.Cols[table.Cols.Count - 2].ColWidth = 11;
            headerRow.Cells[table.Cols.Count - 1].Text = Resources.CalculateForecastReporBuilder_columnHeader_Guest;
            headerRow.Cells[table.Cols.Count - 1].TextAngle = 90;
            table.Cols[table.Cols.Count - 1].ColWidth = 11;
            headerRow.Cells[table.Cols.Count - 2].TextAngle = 90;
            
            headerRow.Format = boldFormat;
            contractRow.Format = boldFormat;
            
            contractRow.Cells[0].Text = Properties.Resources.CalculateForecastReporBuilder_ContractsText;

            // columnStart walks from 2 in the order of data.WorkAreas, and the later loops restart
            // at 2 and rely on that same order to stay under these headers.
            foreach (var workArea in data.WorkAreas)
            {
                table.Cols[columnStart].ColWidth = 8;
                headerRow.Cells[columnStart].TextAngle = 90;
                headerRow.Cells[columnStart].Text = workArea.WorkArea.Name;
                contractRow.Cells[columnStart].Value = workArea.ContractsCount;
               
                
                columnStart++;
            }
            
           
            
            foreach (var production in data.Productions)
            {
                // There is one row per production, in the title order fixed by LoadData.
                var dataRow = table.AddNewRow();
                dataRow.Cells[0].Text = production.Production.Titel;
                // Column 1 shows the shift count, and the work area cells show the per-shift
                // requirement; the sum and guest columns show requirements multiplied by that
                // shift count.
                dataRow.Cells[1].Value = production.CountActivities;
                dataRow.Cells[table.Cols.Count - 2].Value = data.GetProductionSum(production).ToString("N0");
                dataRow.Cells[table.Cols.Count - 1].Value = data.GetProductionExtraSum(production).ToString("N0");

                columnStart = 2;
                foreach (var workArea in data.WorkAreas)
                {
                 
                    dataRow.Cells[columnStart].Value = data.GetValue(workArea, production);
                    // A requirement above the area's contract count gets a note with the surplus
                    // and the brown format, so 5 required against 2 contracts notes 3.
                    var extra = data.GetExtra(workArea, production);
                    if (extra > 0)
                    {
                        dataRow.Cells[columnStart].CommentText = string.Format(Resources.CalculateForecastReporBuilder_CellNote_Guest,extra);
                        dataRow.Cells[columnStart].Format = noteFormat;
                    }
                    columnStart++;
                }
            }
            // Three total rows follow: required person-shifts per work area, the part above
            // contracts, and the difference between the two.
            columnStart = 2;
            var sumRow = table.AddNewRow();
            sumRow.Format = boldFormat;
            var extraRow = table.AddNewRow();
            extraRow.Format = boldFormat;
            var dutiesRow = table.AddNewRow();
            dutiesRow.Format = boldFormat;
            // rowSum and tempSum collect the grand totals over all work areas and are also written
            // into the first-column labels.
            double rowSum = 0;
            double tempSum = 0;
            foreach (var workArea in data.WorkAreas)
            {
                var sum = data.GetWorkAreaSum(workArea);
                var extra = data.GetWorkAreaExtraSum(workArea);
                rowSum += sum;
                tempSum += extra;
                sumRow.Cells[columnStart].Value = sum.ToString("N0");
                extraRow.Cells[columnStart].Value = extra.ToString("N0");
                // The duties row shows what contracted staff cover, so a sum of 20 with an extra
                // of 6 shows 14.
                dutiesRow.Cells[columnStart].Value = (sum - extra).ToString("N0");
                columnStart++;
            }
            sumRow.Cells[table.Cols.Count - 2].Value = rowSum.ToString("N0");
            // The extra grand total goes into the guest column, while the sum and duties grand
            // totals go into the sum column on their own rows.
            extraRow.Cells[table.Cols.Count - 1].Value = tempSum.ToString("N0");
            dutiesRow.Cells[table.Cols.Count - 2].Value = (rowSum - tempSum).ToString("N0");
            sumRow.Cells[0].Text = string.Format(Properties.Resources.CalculateForecastReporBuilder_SumText, rowSum.ToString("N0"));
            extraRow.Cells[0].Text = string.Format(Properties.Resources.CalculateForecastReporBuilder_TempText, tempSum.ToString("N0"));
            dutiesRow.Cells[0].Text = Properties.Resources.CalculateForecastReporBuilder_DutiesText;
            table.Cols[0].Format = boldFormat;
            table.Cols[1].Format = boldFormat;
            table.Cols[table.Cols.Count - 2].Format = boldFormat;
            doc.Elements.Add(table);
            return doc;
        }

        /// <summary>
        /// Gathers the period's activities for the department's persons, the staffing requirements
        /// of the productions found, and the department's permanent contracts, then fills a
        /// DataMatrix with required counts.
        /// </summary>
        private DataMatrix LoadData(Zeitraum period,CalculateForecastReportSettings settings)
        {
      
            var activityService = Dependency.Resolve<IActivityDepartmentInformationService>();
           // The activity filter gets the period and the persons of the department's collectives.
           var dataauff = new ts_DataAuff_C(ts_evt.aktConnection,new ActivityFilter(period)
            {
                Persons = settings.Department.DepartmentCollectives.Select(n=>n.Person)
            });

            
            
            
             // Activities are grouped by production, and CountActivities adds up the shift count
             // the service reports for each activity in this department. Sorting by title fixes
             // the report's row order.
             var productions = dataauff.GroupBy(n => n.Stueck).Select(n => new Productions
                                                                               {
                                                                                   Production= n.Key,
                                                                                   CountActivities = n.Sum(n3 => activityService.GetShiftCount(n3, settings.Department)) 
                                                                               }).OrderBy(n => n.Production.Titel).ToList();
            
            // Staffing entries are loaded for the productions found above and the department's
            // group, then indexed by production number for the lookup below.
            var staffingEntries = new ts_DataBesetzungStd_C(ts_evt.aktConnection, productions.Select(n => n.Production),settings.Department.Gruppe).ToList();
            var staffingByProduction = staffingEntries.GroupBy(n => n.Snr).ToDictionary(n => n.Key, n2 => n2.ToList());
            var contractFilter = new ContractFilter
                                 {
                                     Department = settings.Department,
                                     Period = new Zeitraum(period.Start, period.Start),
                                     OnlyMainDepartment = true,
                                     ContractTypeTypes = new[] { ts_DataPersContractType.ts_VArt.Dauervertrag }
                                 };
            var contracts = new ts_DataPersContract_C(ts_evt.aktConnection, contractFilter);
            contracts.LoadPersonen();
            contracts.LoadPersoContract();
            // Each area's count is its summed work percentage divided by 100 and rounded, so 100 +
            // 50 + 80 gives 2.3 and therefore 2. Math.Round rounds a half to even, so 250 gives 2.
            // Sorting by Sort fixes the column order.
            var workAreas = contracts.GroupBy(n => n.ContractPerso.Arbeitsbereich).Select(n => new WorkAreaContracts
                                                                                          {
                                                                                              WorkArea = n.Key,
                                                                                              ContractsCount = (int)Math.Round(n.Sum(n2 => n2.ContractType.WorkPercent) / 100f)
                                                                                          }).OrderBy(n => n.WorkArea.Sort).ToList();
            // Work areas become the matrix rows and productions its columns.
            var matrix = new DataMatrix(workAreas, productions);
            
            foreach (var production in productions)
            {
                List<ts_DataBesetzungStd> memberships;
                // Productions without staffing entries are skipped, so no cell is set for them and
                // their RequiredCast stays null.
                if (!staffingByProduction.TryGetValue(production.Production.SNr,out memberships))
                    continue;
                // Only entries whose role has a qualification count, and their Anzahl values are
                // summed per qualification category, the key shared with work areas.
                var qualCategories = memberships.Where(n => n.RolleLtgD.Qualification != null).GroupBy(n => n.RolleLtgD.Qualification.QualificationCategory).ToDictionary(n => n.Key, n2 => n2.Sum(n => n.Anzahl));
                production.RequiredCast = new Dictionary<ts_DataArbeitsbereich, int>(workAreas.Count());
                foreach (var workArea in workAreas)
                {
                    int count;
                    // TryGetValue leaves count at 0 when no entry has the area's category, so each
                    // work area still gets a value for this production.
                    qualCategories.TryGetValue(workArea.WorkArea.QualificationCategory,out count);
                    production.RequiredCast.Add(workArea.WorkArea, count);
                    matrix.SetValue(workArea, production, count);
                }
                 
            }
            
            return matrix;
                
        }
       
        /// <summary>
        /// Represents one matrix row: a work area and its contracted head count.
        /// </summary>
        private class WorkAreaContracts
        {
            public ts_DataArbeitsbereich WorkArea;
            public int ContractsCount;
        }

        /// <summary>
        /// Represents one matrix column: a production and its shift count for the department in the
        /// period.
        /// </summary>
        private class Productions
        {
            public ts_DataStueck Production;
            public double CountActivities;
            /// <summary>
            /// Holds the same per-area counts that LoadData writes into the matrix; BuildDocument
            /// reads the matrix, not this dictionary.
            /// </summary>
            public IDictionary<ts_DataArbeitsbereich, Int32> RequiredCast;
        }

        /// <summary>
        /// Wraps a Matrixplan keyed by work area and production that holds the required count per
        /// shift, and derives row and column totals from it.
        /// </summary>
        private class DataMatrix
        {
            private readonly Matrixplan<WorkAreaContracts, Productions, int> m_data;
            public DataMatrix(ICollection<WorkAreaContracts> workareas,ICollection<Productions> production)
            {
                m_data = new Matrixplan<WorkAreaContracts,Productions, int> (workareas,production);
            }

            public ICollection<WorkAreaContracts> WorkAreas { get { return m_data.RowKeys; } }
            public ICollection<Productions> Productions { get { return m_data.ColumnKeys; } }
            /// <summary>
            /// Setzte den Wert (soll) für einen bestimmten Bereich bzw. eine Produktion
            /// </summary>
            public void SetValue(WorkAreaContracts workarea, Productions production, Int32 val)
            {
                m_data.SetData(workarea,production,val);
            }
            /// <summary>
            /// Berechnet die Summe der Produktion
            /// </summary>
            public Double GetProductionSum(Productions production)
            {
               

                // Each work area's requirement is multiplied by the production's shift count, so
                // requirements 3 and 2 with 4 shifts give 20.
                double sum = 0;
                foreach (var workArea in WorkAreas)
                {
                    sum+=GetValue(workArea,production) * production.CountActivities;
                }
               return sum;
            }
            /// <summary>
            /// Berechnet die Summe der Bereiche
            /// </summary>
            public Double GetWorkAreaSum(WorkAreaContracts wa)
            {

                // Sums the same product over all productions for one work area, which feeds the
                // sum row.
                double sum = 0;
                foreach (var prod in Productions)
                {
                    sum += GetValue(wa, prod) * prod.CountActivities;
                }
                return sum;
            }
            /// <summary>
            /// Berechnet die Summe der Produktion wobei nuf die Fremd dienste eingerechnet werden
            /// </summary>
            public Double GetProductionExtraSum(Productions production)
            {


                // Adds only each area's surplus over its contracts, again weighted by the shift
                // count.
                double sum = 0;
                foreach (var workArea in WorkAreas)
                {
                    sum += GetExtra(workArea, production) * production.CountActivities;
                }
                return sum;
            }
            /// <summary>
            /// Berechnet die Summe der Bereiche wobei nur die Fremd dienste eingerechnet werden
            /// </summary>
            public Double GetWorkAreaExtraSum(WorkAreaContracts wa)
            {

                // Sums one area's surplus over all productions, weighted by shift count, and feeds
                // the extra and duties rows.
                double sum = 0;
                foreach (var prod in Productions)
                {
                    sum += GetExtra(wa, prod) * prod.CountActivities;
                }
                return sum;
            }
            /// <summary>
            /// Erfragt den Wert zweier Gruppen
            /// </summary>
            public Int32 GetValue(WorkAreaContracts workarea, Productions production)
            {
               return m_data.GetData(workarea,production);
            }
            /// <summary>
            /// Erfragt den Wert zweier Gruppen wobei aber nach den Fremd dienste gefragt wird
            /// </summary>
            public Int32 GetExtra(WorkAreaContracts workarea, Productions production)
            {
                // Returns the surplus of the requirement over the area's contract count, never
                // below zero: 5 required with 2 contracts gives 3, and 2 with 2 gives 0.
                int val = m_data.GetData(workarea, production);
                if (workarea.ContractsCount < val)
                    return val-workarea.ContractsCount;
                return 0;
            }
        }
    }

}
