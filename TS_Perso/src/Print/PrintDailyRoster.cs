/*
 * Builds a printable daily roster for one day and a set of departments, then either saves it as
 * PDF or RTF through the document output service or shows it in a C1 print preview. OutputTSDoc
 * builds the TsDocument on its first call through CreateTSDoc and reuses it afterwards, so OrderBy
 * must be set before the first output, and later changes to it have no effect. CreateTSDoc adds a
 * bold caption and then one of two layouts: for the start-time orders, a small two-column table
 * per shift display string; for WorkingCellPos, one wide table with a four-column block per
 * BlockNo. Both layouts get their shifts from LoadData, which drops shifts with an empty display
 * string.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Perso;
using Jalbeno.Core.Configuration;
using Jalbeno.Core.Documents;
using Jalbeno.Core.InversionOfControl;
using Jalbeno.Framework;
using Jalbeno.Framework.Aspose;
using Jalbeno.Framework.Document;
using Jalbeno.Framework.Extensions;
using Jalbeno.Framework.Forms;
using Jalbeno.Framework.Forms.C1DocumentRenderer;
using Jalbeno.Framework.Tools;
using Jalbeno.Perso.Properties;

namespace Jalbeno.Perso.Print
{
    public class PrintDailyRoster
    {
        /// <summary>
        /// StartTimeName and StartTimeWorkingCellPos both produce one table per shift display
        /// string and differ only in the order of people inside each table; WorkingCellPos places
        /// the blocks side by side in one table.
        /// </summary>
        public enum OrderTypes
        {
            StartTimeName, StartTimeWorkingCellPos, WorkingCellPos
        }

        private readonly DateTime m_day;
        private readonly IEnumerable<ts_DataDienstplanArten> m_departments;
        /// <summary>
        /// Null until the first OutputTSDoc call, then cached for every later call.
        /// </summary>
        private TsDocument m_doc;

        public PrintDailyRoster(DateTime day, IEnumerable<ts_DataDienstplanArten> departments)
        {
            m_day = day;
            m_departments = departments;
        }

        public OrderTypes OrderBy { get; set; }

        public void OutputTSDoc(ts_FileTools.FileFormat format)
        {

            AsposeTools.LoadLicense();
            if (m_doc == null)
            {
                CreateTSDoc();
            }


            // Any format other than PDF, RTF or C1 matches no case, so the document is built but
            // nothing is output.
            switch (format)
            {            
                case ts_FileTools.FileFormat.PDF:
                case ts_FileTools.FileFormat.RTF:
                    TsDocToAspose(m_doc, format);
                    break;
                
                case ts_FileTools.FileFormat.C1:
                    TSDocToC1(m_doc);
                    break;
            }
        }


        ///<summary>
        /// creates the tsDocument
        /// </summary>
        private void CreateTSDoc()
        {
            m_doc = new TsDocument();

            m_doc.PageMargins.Bottom = 5;
            m_doc.PageMargins.Top = 5;
            m_doc.PageMargins.Left = 15;
            m_doc.PageMargins.Right = 7;
            // te1 stays empty and is added after the caption as a spacer line.
            TextElement te1 = new TextElement(m_doc, string.Empty);
            TextElement te2 = new TextElement(m_doc, string.Empty);
            
            te2.Text = GetCation();
            te2.Format.Font = new Font(te2.Format.Font.FontFamily, 16f, FontStyle.Bold);
            m_doc.Elements.Add(te2);
            
            m_doc.Elements.Add(te1);
            
            switch (OrderBy)
            {
                case OrderTypes.StartTimeName:
                case OrderTypes.StartTimeWorkingCellPos:
                    IEnumerable<IGrouping<string, WorkShift>> resultGrouped = GroupDataByTime();
                    CreateTSDocTableTimeSort(resultGrouped);
                    break;
                case OrderTypes.WorkingCellPos:
                    IEnumerable<IGrouping<int, WorkShift>> resultBlockNo = GroupDataByBlockNo();
                    CreateTSDocTableMultiColumn(resultBlockNo);
                    break;
            }            
            
        }
      
        /// <summary>
        /// Each BlockNo group gets four columns (name, shift, remark, narrow spacer), and the
        /// trailing spacer is left out; for example, 3 blocks give 11 columns, with blocks starting
        /// at columns 0, 4 and 8.
        /// </summary>
        private void CreateTSDocTableMultiColumn(IEnumerable<IGrouping<int, WorkShift>> data)
        {
            TableElement te = new TableElement(m_doc, (data.Count()*4)-1);
            te.DefaultRowHeight = 5;
            SetColWidth(te);
            int maxRows = 0;

            foreach (IGrouping<int, WorkShift> result in data)
            {
                // One row is created for each shift of the largest group; extra rows for area
                // headings are appended during filling.
                if (result.Count() > maxRows)
                {
                    maxRows = result.Count();
                }               
            }

            for (int i = 0; i < maxRows; i++)
			{
                te.AddNewRow();
			}

            TsFormat fBody = new TsFormat();
            fBody.Border.SetForAllDefault();
            fBody.Font = ts_evt.DefaultFontTable;
            TsFormat fBodyBold = fBody.Clone();
            fBodyBold.Font = new Font(fBodyBold.Font, FontStyle.Bold);
            int colNr = 0;                      
            foreach (IGrouping<int, WorkShift> block in data)
            {
                int CurCol = colNr*4;                        
                int rowNr = 0;
                // Holds the current Arbeitsbereich name; a bold heading row is written whenever it
                // changes within a block.
                string lastDay = string.Empty;

                foreach (WorkShift result in block)
                {
                    // Arbeitsbereich to Bold
                    if (lastDay != result.DailyEntry.Vertrag.ContractPerso.Arbeitsbereich.Bezeichnung)
                    {
                        lastDay = result.DailyEntry.Vertrag.ContractPerso.Arbeitsbereich.Bezeichnung;
                        // The heading takes the current row, and AddNewRow appends a row at the
                        // end so the rows still needed below remain available.
                        CellElement cl0 = te.Rows[rowNr].Cells[CurCol];
                        te.AddNewRow();
                        rowNr++;
                        cl0.Text = lastDay;
                        cl0.ColSpan = 3;
                        cl0.Format = fBodyBold;
                        cl0.Format.BackColor = Color.LightGray;
                    }

                    //Person
                    CellElement cl1 = te.Rows[rowNr].Cells[CurCol];
                    cl1.Text = result.DailyEntry.Vertrag.PersonName;
                    cl1.Format = fBody;

                    //Schicht+Fcolor                
                    CellElement cl2 = te.Rows[rowNr].Cells[1 + CurCol];
                    cl2.Text = result.DisplayString;
                    TsFormat shiftFormat = fBody.Clone();
                    BackAndForeColor cc = WorkShift.GetDisplayColor(result.DailyEntry, result.Shift);
                    shiftFormat.BackColor = cc.BackColor;
                    shiftFormat.ForeColor = cc.ForeColor;
                    cl2.Format = shiftFormat;

                    //Bemerkung             
                    CellElement cl3 = te.Rows[rowNr].Cells[2 + CurCol];
                    cl3.Text = result.DailyEntry.Bemerkung;
                    cl3.Format = fBody;
                    rowNr++;
                }
                colNr++;
                // From here on maxRows records the rows actually used by the tallest block,
                // headings included.
                maxRows = Math.Max(rowNr, maxRows);

            }

            // Every heading in any block appended a row, so trailing rows that no block filled are
            // removed; for example, two blocks of 5 shifts with 2 areas each give 5 + 4 = 9 rows,
            // each block uses 7, and the last 2 rows are removed.
            while (te.Rows.Count > maxRows)
            {
                te.Rows.RemoveAt(maxRows);
            }
            m_doc.Elements.Add(te);
        }
        

        /// <summary>
        /// Each group becomes its own table: a header row spanning both columns with the display
        /// string, then one row per person.
        /// </summary>
        private void CreateTSDocTableTimeSort(IEnumerable<IGrouping<string, WorkShift>> data)
        {
            TsFormat fBody = new TsFormat {Font = new Font("Arial", 10, FontStyle.Regular)};
            fBody.Border.SetForAllDefault();
            TsFormat fBodyBold = fBody.Clone();
            fBodyBold.Font = new Font(fBodyBold.Font, FontStyle.Bold);
            fBodyBold.BackColor = Color.LightGray;

            // The same empty text element is added before every table as spacing.
            TextElement te0 = new TextElement(m_doc, string.Empty);

            foreach (IGrouping<string, WorkShift> grData in data )
            {
                m_doc.Elements.Add(te0);
                TableElement te = new TableElement(m_doc, 2){Format = fBody, DefaultRowHeight = 5};
                te.Cols[0].ColWidth = 70;
                te.Cols[1].ColWidth = 20;


                RowElement re1 = te.AddNewRow();
                re1.Format = fBodyBold;
                re1.Cells[0].ColSpan = 2;
                re1.Cells[0].Text = grData.Key;
                // The header cell gets a cloned format, so the colours set below do not change the
                // shared fBodyBold.
                re1.Cells[0].Format = fBodyBold.Clone();

                foreach (WorkShift result in grData)
                {
                    BackAndForeColor cc = WorkShift.GetDisplayColor(result.DailyEntry, result.Shift);
                    // These colours are overwritten for each shift, so the last shift in the group
                    // decides the header colour.
                    re1.Cells[0].Format.BackColor = cc.BackColor;
                    re1.Cells[0].Format.ForeColor = cc.ForeColor;

                    RowElement re2 = te.AddNewRow();
                    re2.Format = fBody;
                    re2.Cells[0].Text = result.DailyEntry.Vertrag.PersonName;                    
                }

                m_doc.Elements.Add(te);
            }

        }

        
        /// <summary>
        /// Widths repeat every four columns, matching the block layout: 20 for name, 17 for shift,
        /// 23 for remark and 1 for the spacer.
        /// </summary>
        private void SetColWidth(TableElement te)
        {
            for (int i = 0; i < te.Cols.Count; i+=4)
            {
                te.Cols[i].ColWidth = 20;    
            }

            for (int i = 1; i < te.Cols.Count; i+=4)
            {
                te.Cols[i].ColWidth = 17;    
            }

            for (int i = 2; i < te.Cols.Count; i+=4)
            {
                te.Cols[i].ColWidth = 23;    
            }

            for (int i = 3; i < te.Cols.Count; i+=4)
            {
                te.Cols[i].ColWidth = 1;    
            }
        }

        private static void TsDocToAspose(TsDocument doc, ts_FileTools.FileFormat format)
        {                      
            // The output service is resolved from the container on each call and receives the
            // format, the "perso" key, the default file name from resources and the document.
            IDocumentOutputService docSrv = Dependency.Resolve<IDocumentOutputService>();
            docSrv.SaveDocument(format, "perso", Resources.PrintDailyRoster_DailyScheduleDefaultFileName, doc);
        }

        private static void TSDocToC1(TsDocument doc)
        {
            // Renders the document into a fresh C1PrintDocument through a renderer factory, then
            // shows a modal preview; the method returns only after the dialog closes.
            C1.C1Preview.C1PrintDocument printDoc = new C1.C1Preview.C1PrintDocument();
            C1RendererFactory fact = new C1RendererFactory(printDoc);
            doc.RenderDocument(fact);

            frmPrintView preview = new frmPrintView();
            preview.Document = printDoc;
            preview.ShowDialog();
        }

        private string GetCation()
        {           
            // The caption is filled from a resource format string with the department names joined
            // by commas, the day, its calendar week and the year that belongs to that calendar
            // week.
            return string.Format(Resources.PrintDailyRoster_DocumentHeaderText, m_departments.JoinToString(",", aa => aa.Name), m_day, m_day.GetKWfromDate(), m_day.GetYearFromDateByKW());
        }

        /// <summary>
        /// GroupDatabyTime
        /// </summary>
        /// <returns>groupedData</returns>
        private IEnumerable<IGrouping<string, WorkShift>> GroupDataByTime()
        {
            IEnumerable<WorkShift> workShifts = LoadData();

            // StartTimeWorkingCellPos takes the default branch, which orders by area sort and
            // person sort instead of by name.
            switch (OrderBy)
            {
                case OrderTypes.StartTimeName:
                    return from ws in workShifts
                           orderby ws.DisplayString, ws.DailyEntry.Vertrag.PersonName
                           group ws by ws.DisplayString;
                default:
                    return from ws in workShifts
                           orderby ws.DisplayString, ws.DailyEntry.Vertrag.ContractPerso.Arbeitsbereich.Sort, ws.DailyEntry.Vertrag.ContractPerso.PersSort
                           group ws by ws.DisplayString;
            }
        }

        /// <summary>
        /// Helper Method, loads the work shifts of the day for the selected departments
        /// </summary>
        /// <returns>the work shifts with a display text</returns>
        private IEnumerable<WorkShift> LoadData()
        {

            // Entries are filtered to the single-day period, the work-plan entry type and the
            // chosen departments.
            ts_DataDienstplanEintrag_C dp = new ts_DataDienstplanEintrag_C(ts_evt.aktConnection, new DienstplanFilter(new Zeitraum(m_day, m_day ))
            {
                DienstplanEintragArt = ts_DataDienstplanEintragArt_C.GetArbeitsplan(),
                Departments = m_departments.ToArray()
            });

            // Contracts are loaded first because the grouping and output code reads Vertrag,
            // ContractPerso and PersonName from every entry.
            dp.LoadVertraege();

            //Count has to be ParentShifts + ParentShift.SubShifts
            List<WorkShift> resultShifts = new List<WorkShift>(dp.Count * 2);
            foreach (ts_DataDienstplanEintrag de in dp)
            {                
                resultShifts.AddRange(de.GetWorkShifts());
            }
           
            // The list is built once, but the Where filter and the groupings built on it are
            // deferred, so each Count() or foreach over the result re-runs the query on the same
            // list without reloading.
            return resultShifts.Where(ws => ws.DisplayString != string.Empty);                    
        }

        private IEnumerable<IGrouping<int, WorkShift>> GroupDataByBlockNo()
        {
            IEnumerable<WorkShift> workShifts = LoadData();

            // The groups come out in ascending BlockNo order, and within each block by area sort
            // and person sort, because ordering happens before grouping and LINQ grouping keeps
            // first-appearance order.
            return from ws in workShifts
                orderby ws.DailyEntry.Vertrag.ContractPerso.Arbeitsbereich.BlockNo, ws.DailyEntry.Vertrag.ContractPerso.Arbeitsbereich.Sort,
                       ws.DailyEntry.Vertrag.ContractPerso.PersSort
                group ws by ws.DailyEntry.Vertrag.ContractPerso.Arbeitsbereich.BlockNo;
        }
    }
}
