/*
 * Builds a printable document for one department and period: a title and department header, then a
 * table of each person's assigned casts, optionally a table of open tasks and a table of period
 * notes. CreateFilter copies the settings control's filter into Filter. CreateDocument then
 * reloads the BedarfsPlanManager if the filter names another period or department, and calls
 * PrintTable. Person rows follow a fixed pattern: each entry is written into the table's last row
 * and a fresh empty row is appended after it. Each person therefore ends with one spare row, which
 * AddPersonToPrintTable removes. PrintTable and its helpers read Filter throughout, so
 * CreateFilter must run before them.
 */
using System;
using InversionOfControl = Jalbeno.Core.InversionOfControl;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Jalbeno.DataClasses.Perso;
using Jalbeno.Framework.Document;
using Jalbeno.Framework.Enums;
using Jalbeno.Framework.Forms;
using Jalbeno.Framework.Tools;
using Jalbeno.Framework.Extensions;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.DataClasses.Personal;
using Jalbeno.DataClasses;
using Jalbeno.Perso.EinsatzPlan;
using Jalbeno.Core.FieldConverter;
using Jalbeno.Perso.Forms.Properties;
using Jalbeno.Core;
using Global = Jalbeno.DataClasses.Global;

namespace Jalbeno.Perso.Forms.BedarfsPlan.DradaNix
{
    /// <summary>
    /// Report page that pairs a settings control with the document it builds from that control's
    /// filter and the manager's loaded data.
    /// </summary>
    public class DradaNixReport : TSDocumentReportBase
    {
        /// <summary>
        /// Settings control shown to the user; it also supplies the Filter in CreateFilter.
        /// </summary>
        private ctrlDradaNixPrint m_ctrl;
        /// <summary>
        /// Source of node items, casts and tasks; CreateDocument replaces it when the filter asks
        /// for a different period or department.
        /// </summary>
        private BedarfsPlanManager m_manager;

        /// <param name="manager">BedarfsPlanManager</param>
        /// <param name="department">Abteilung</param>
        public DradaNixReport(BedarfsPlanManager manager, ts_DataDienstplanArten department)
        {
            this.m_manager = manager;
            // FirstOrDefault gives null when no season overlaps the manager's period; that value
            // goes to the control as it is.
            var spz = manager.Period.GetOverlappingSeasons().FirstOrDefault();
            m_ctrl = new ctrlDradaNixPrint(spz, manager, this, department);
        }

        #region IReportPage Members

        /// <summary>
        /// Null until CreateFilter runs; while it is null, CreateDocument returns an empty
        /// document.
        /// </summary>
        private DradaNixPrintFilter Filter { get; set; }

        public override string Caption
        {
            get { return DradaNixReport_SR.Form_Caption; }
        }

        public override System.Windows.Forms.Control SettingsControl
        {
            get { return m_ctrl; }
        }

        /// <summary>
        /// Gibt an ob der Report direkt erstellt werden soll, 
        /// </summary>
        public override bool LoadReportWhenDisplayed
        {
            // True makes the report build as soon as the page is shown.
            get { return true; }
        }

        /// <summary>
        /// Erstellt Filter für die Datenbeschaffung
        /// </summary>
        /// <param name="msg"></param>
        /// <returns></returns>
        public override bool CreateFilter(out string msg)
        {
            // Takes the control's current filter; this step always succeeds and reports an empty
            // message.
            Filter = m_ctrl.Filter;
            msg = string.Empty;

            return true;
        }

        /// <summary>
        /// Erstellt Printdokument
        /// </summary>
        /// <returns></returns>
        protected override TsDocument CreateDocument()
        {
            // Without a filter there is nothing to select, so an empty document is returned
            // instead of dereferencing Filter below.
            if (Filter == null)
            {
                return new Jalbeno.Framework.Document.TsDocument();
            }
            // The departments are compared as ts_DataClass. The loaded data is reused only when
            // both the period and the department match what the manager already holds.
            if ((!Filter.Period.Equals(m_manager.Period)) ||
                ((ts_DataClass)Filter.Department != (ts_DataClass)m_manager.Department))
            {
                // A new manager is loaded for the filter's period and department; its Department
                // is then the one the header prints.
                m_manager = new BedarfsPlanManager();
                m_manager.LoadData(Filter.Period, Filter.Department);
            }

            // PrintTable returns null when the manager has no node items, and that null is passed
            // on.
            return this.PrintTable(Filter.Period);
        }

        #endregion

        #region Printfunctions

        /// <summary>
        /// Shared styling for the tables: light gray header rows and solid black borders 0.5 wide.
        /// </summary>
        private static readonly Color HeaderColor = Color.LightGray;
        private static readonly double borderWidth = 0.5;
        private static readonly Color tableBorderColor = Color.Black;
        private static readonly TsBorder.TsBorderStyle tableBorderStyle = TsBorder.TsBorderStyle.Solid;

        /// <summary>
        /// Druckt Tabelle für Besetzungen
        /// </summary>
        /// <param name="period"></param>
        public TsDocument PrintTable(Zeitraum period)
        {
            // With no node items no document is built at all, and even the header is skipped.
            if (m_manager.NodeItems == null)
            {
                return null;
            }
            var doc = new Jalbeno.Framework.Document.TsDocument();

            AddDocumentHeader(period, doc);

            // The shift column is kept when shifts are printed or when a date-sorted report covers
            // more than one day. For example, with Sort = Date, a single day and PrintShifts off,
            // it is dropped and column 1 spans columns 1 and 2.
            var showShiftColumn = Filter.PrintShifts || (Filter.Sort == DradaNixReportSort.Date && period.Days.Count() > 1);
            // show assigned tasks
            if (Filter.TaskAssignmentFilter == TaskAssignment.Assigned || Filter.TaskAssignmentFilter == TaskAssignment.All)
            {
                // The Assigned and All filter values both produce the table of casts assigned to
                // persons.
                CreateAssignedTasksTable(period, doc, showShiftColumn, Filter.PrintShifts);
            }
            // The All and Unassigned filter values both produce the table of open tasks, so All
            // prints both tables.
            if (Filter.TaskAssignmentFilter == TaskAssignment.All || Filter.TaskAssignmentFilter == TaskAssignment.Unassigned)
            {
                // show invisble tasks
                CreateUnassignedTaskTable(doc, Filter.Department, period);
            }
            if (Filter.PrintNotes)
            {
                CreateNotesTable(doc, Filter.Department, period);
            }

            // The footer comes from the IDocumentBuilder resolved from the container and is set
            // after all body elements have been added.
            IDocumentBuilder docBuilder = InversionOfControl.Dependency.Resolve<IDocumentBuilder>();
            docBuilder.SetFooterDefault(doc);

            return doc;
        }

        /// <summary>
        /// A single-column layout: a gray header row spanning all four columns, then one spanning
        /// row per note of the department in the period.
        /// </summary>
        private void CreateNotesTable(TsDocument doc, ts_DataDienstplanArten department, Zeitraum period)
        {
            // The blank text element goes in ahead of the table and separates it from the element
            // before.
            var te = new TextElement(doc, " ");
            var table = CreateTable(doc);
            var row = table.AddNewRow();
            row.Cells[0].ColSpan = table.Cols.Count;
            row.Cells[0].Text = Resources.DradaNixReport_NotesCellText;
            row.Format.BackColor = HeaderColor;
            // Notes are read through the current global connection for this department and period,
            // with null as the second argument.
            foreach (var note in new ts_DataPeriodNotes_C(Global.ts_evt.aktConnection, department, null, period))
            {
                row = table.AddNewRow();
                row.Cells[0].ColSpan = table.Cols.Count;
                // The "d" format prints start and end as short dates, followed by the note text.
                row.Cells[0].Text = string.Format("{0:d} - {1:d} {2}", note.Start, note.End, note.Note);
            }

            // The spacer is added before the table, so it appears above it.
            doc.Elements.Add(te);
            doc.Elements.Add(table);
        }

        #region Assigned Tasks Table Functions

        #region first level - persons and Dates
        /// <summary>
        /// print table with tasks based on time, divided into persons
        /// </summary>
        /// <param name="period"></param>
        /// <param name="te"></param>
        private void CreateAssignedTasksTablePersonBased(Zeitraum period, TableElement te, bool showShiftColumn)
        {
            // first level
            foreach (var ni in m_manager.NodeItems)
            {
                // Each node item is one person; every person gets its own row group within the
                // same table.
                AddPersonToPrintTable(period, te, ni, showShiftColumn);
            }
        }

        /// <summary>
        /// print table with tasks based on date, divided into single days
        /// </summary>
        /// <param name="period"></param>
        /// <param name="te"></param>
        private void CreateAssignedTasksTableDateBased(Zeitraum period, TableElement te, bool showShiftColumn)
        {
            RowElement rowHeader;

            // For each day: a gray date row across all columns, then every person restricted to
            // that day, then the configured number of thin spacer rows.
            foreach (var date in period.Days)
            {
                rowHeader = te.AddNewRow();
                rowHeader.Cells[0].Text = date.ToShortDateString();
                // ColSpan is set to the cell count, which is 4 for tables from CreateTable, so the
                // date spans the whole row.
                rowHeader.Cells[0].ColSpan = rowHeader.Cells.Count;
                rowHeader.Format.BackColor = HeaderColor;

                // Because the period passed here is a single day, GetDateString yields an empty
                // prefix and the date is not repeated in each person row.
                CreateAssignedTasksTablePersonBased(new Zeitraum(date), te, showShiftColumn);

                // When EmptyRowCountPerDay is zero or negative, no spacer rows are added.
                for (var i = 0; i < Filter.EmptyRowCountPerDay; i++)
                {
                    rowHeader = te.AddNewRow();
                    rowHeader.Cells[0].ColSpan = rowHeader.Cells.Count;
                    rowHeader.RowHeight = 5;
                }
            }
        }
        #endregion

        #region print
        /// <summary>
        /// create table with assigned tasks to persons
        /// </summary>
        /// <param name="period"></param>
        /// <returns></returns>
        private void CreateAssignedTasksTable(Zeitraum period, TsDocument doc, bool showShiftColumn, bool showShifts)
        {
            // The spacer goes into the document before the table, which is added last once it is
            // filled.
            var te = new TextElement(doc, " ");
            doc.Elements.Add(te);

            var table = CreateTable(doc);
            CreateAssignedTableHeader(table, showShiftColumn, showShifts);

            // Sort values other than Date and Person leave the table with only its header row.
            switch (Filter.Sort)
            {
                case DradaNixReportSort.Date:
                    CreateAssignedTasksTableDateBased(period, table, showShiftColumn);
                    break;
                case DradaNixReportSort.Person:
                    CreateAssignedTasksTablePersonBased(period, table, showShiftColumn);
                    break;
            }

            doc.Elements.Add(table);
        }

        /// <summary>
        /// Without a shift column, the time header spans columns 1 and 2. With a shift column but
        /// shifts not printed, column 1 is headed as Date, as in a multi-day report sorted by date.
        /// </summary>
        private static void CreateAssignedTableHeader(TableElement te, bool showShiftColumn, bool showShifts)
        {
            var row = te.AddNewRow();
            row.Cells[0].Text = DradaNixReport_SR.Column_Header_Employee;
            row.Cells[1].Text = DradaNixReport_SR.Column_Header_Time;
            if (!showShiftColumn)
            {
                row.Cells[1].ColSpan = 2;
            }
            else
            {
                if (!showShifts)
                {
                    row.Cells[1].Text = DradaNixReport_SR.Column_Header_Date;
                }
            }
            row.Cells[2].Text = DradaNixReport_SR.Column_Header_Tasks;
            row.Format.BackColor = HeaderColor;
            // Marks the first row as the table's header row.
            te.HeaderRowCount = 1;
        }
        #endregion

        #region private helper functions
        /// <summary>
        /// add person with tasks to table
        /// </summary>
        /// <param name="period"></param>
        /// <param name="te"></param>
        /// <param name="ni"></param>
        /// <param name="showShiftColumn"></param>
        private void AddPersonToPrintTable(Zeitraum period, TableElement te, NodeItem ni, bool showShiftColumn)
        {
            // This row gets the person's name and also receives the first entry from AddRow. Every
            // AddRow call fills the last row and appends a new one, so one unused row is left at
            // the end.
            var currentRow = te.AddNewRow();
            var cellFirstColumn = currentRow.Cells[0];//set name
            cellFirstColumn.Text = ni.Person.Suchname;
            // The group starts at the name row, and its Length grows by one with each row AddRow
            // writes. CanSplit false asks that the person's rows stay together.
            var rg = new TableElement.RowGroup();
            rg.StartIndex = currentRow.Index;
            rg.CanSplit = false;

            // shed filtered work shifts into period && order work shifts
            var shifts = ni.WorkShifts.Where(w => period.ContainsDate(w.DailyEntry.Datum, false))
                .OrderBy(w => w.Start);

            // get casts of person within the days of the period
            var casts = GetTasksToPrint(period, ni.Person);

            // shed all casts that are in no shift
            var tasksNotInShifts = casts.Where(delegate(ts_DataBesetzungData c)
            {
                // A cast counts as outside every shift when IsCastInWorkShift is false for each
                // shift. With no shifts, the seed true keeps every cast. The query is lazy and is
                // re-evaluated for each day.
                return shifts.Aggregate(true, delegate(bool a, WorkShift ws) { return a && !(this.IsCastInWorkShift(c, ws)); });
            });
            // Without shift printing, a day produces one row holding all of that day's casts. With
            // shift printing, it produces one row per shift of that day plus one row for the casts
            // outside any shift.
            foreach (var day in period.Days)
            {
                // create rows for each day
                if (!Filter.PrintShifts)
                {
                    // process all casts and print without shift specifications
                    AddRowForDay(period, te, casts.OrderBy(t => t.StartWithOffset), rg, shifts, day);
                }
                else
                { 
                    // process tasks in work shifts
                    AddRowsForShift(period, te, rg, shifts, casts, day);
                    // process tasks not in work shifts
                    AddRowsNotInShift(period, te, rg, tasksNotInShifts, day);
                }
            }

            // Without a shift column, the task cell's content is appended to cell 1, which then
            // spans columns 1 and 2. This is done once for every row written for the person.
            if (!showShiftColumn) // print without shift column
            {
                // Only the rows written for this person, from StartIndex through rg.Length rows,
                // are merged. Text and child elements are moved into cell 1, and the trailing
                // spare row is not touched.
                for (var i = rg.StartIndex; i < rg.StartIndex + rg.Length; i++)
                {
                    var row = te.Rows[i];
                    // get shift and task string
                    row.Cells[1].Text = row.Cells[1].Text + row.Cells[2].Text;
                    row.Cells[1].ChildElements.AddRange(row.Cells[2].ChildElements);
                    row.Cells[1].ColSpan = 2;
                }
            }

            // delete overhead row creation
            te.Rows.Remove(te.Rows[te.Rows.Count - 1]);
            // set grouping
            if (rg.Length > 0)
            {
                // If AddRow wrote nothing, the removed trailing row was the name row itself, so
                // the person disappears and no group is added. Otherwise, for example after 3
                // written rows, the name cell spans those 3 rows.
                te.RowGroups.Add(rg);
                cellFirstColumn.RowSpan = rg.Length;
            }
        }

        /// <summary>
        /// add ungrouped tasks to table
        /// </summary>
        /// <param name="period"></param>
        /// <param name="te"></param>
        /// <param name="rg"></param>
        /// <param name="tasksNotInShifts"></param>
        /// <param name="day"></param>
        private void AddRowsNotInShift(Zeitraum period, TableElement te, TableElement.RowGroup rg, IEnumerable<ts_DataBesetzungData> tasksNotInShifts, DateTime day)
        {
            // Keeps only the out-of-shift casts dated on this day.
            var nsDay = tasksNotInShifts.Where(c => c.Datum.Date == day.Date);

            // A row is written only when there are such casts. Its shift text and default
            // workgroup are empty, so without GroupCountdowns the non-TimeJob casts show only
            // their time range.
            if (nsDay.Count() > 0)
                AddRow(string.Empty, 
                    GetTaskOutputText(null,nsDay, null), 
                    te, period, day, rg, String.Empty);
        }

        /// <summary>
        /// add rows to table for wokr shifts of person
        /// </summary>
        /// <param name="period"></param>
        /// <param name="te"></param>
        /// <param name="rg"></param>
        /// <param name="shifts">work shifts in period of person</param>
        /// <param name="tasks">tasks of person in davy of actual loop</param>
        /// <param name="day">day</param>
        private void AddRowsForShift(Zeitraum period, TableElement te, TableElement.RowGroup rg, IOrderedEnumerable<WorkShift> shifts, IEnumerable<ts_DataBesetzungData> tasks, DateTime day)
        {
            // The shifts are already ordered by start, so the rows for one day follow shift start
            // order.
            var todaysShifts = shifts.Where(s => s.DailyEntry.Datum.Date == day.Date);
            foreach (var shift in todaysShifts)
            {
                // Each shift gets the casts that fall inside it, ordered by start and formatted
                // with the shift contract's standard workgroup as the default.
                var outputTask = GetTasksToOutput(tasks, shift);
                var workgroup = DienstplanManager.GetWorkgroupString(tasks, shift.DailyEntry, Filter.Workgroups.Where(wg => wg.Value).Select(wg =>wg.Key)); 
                // Column 1 shows the date prefix (multi-day periods only) followed by the shift's
                // display string.
                AddRow(shift.DisplayString, outputTask, te, period, shift.DailyEntry.Datum, rg, workgroup);
            }
        }

        /// <summary>
        /// add rows to table for day of person
        /// </summary>
        /// <param name="period"></param>
        /// <param name="te"></param>
        /// <param name="casts">all casts of person within period</param>
        /// <param name="rg"></param>
        /// <param name="shifts">shifts of person within period</param>
        /// <param name="day">day from day loop</param>
        private void AddRowForDay(Zeitraum period, TableElement te, IEnumerable<ts_DataBesetzungData> casts, TableElement.RowGroup rg, IOrderedEnumerable<WorkShift> shifts, DateTime day)
        {
            // The default workgroup is the standard group from the contract of the person's first
            // shift in the whole period; it is null when the person has no shifts.
            ts_DataABGruppe defWorkGroup = null;
            if (shifts.Count() > 0)
            {
                defWorkGroup = shifts.First().DailyEntry.Vertrag.ContractPerso.StdABGruppe;
            }
            // All of the person's casts dated on this day go into one row, with no shift text.
            AddRow(string.Empty,
                GetTaskOutputText(day, casts.Where(a => a.Datum.Date == day.Date), defWorkGroup),
                te, period, day, rg, String.Empty);
        }

        /// <summary>
        /// Erstellt Zeile in Druck
        /// </summary>
        /// <param name="shiftColumnText"></param>
        /// <param name="tasksText"></param>
        /// <param name="te"></param>
        /// <param name="period"></param>
        /// <param name="date"></param>
        /// <param name="rg"></param>
        private void AddRow(string shiftColumnText, string tasksText, TableElement te, Zeitraum period, DateTime date, TableElement.RowGroup rg, string infoText)
        {
            // When empty rows are suppressed, nothing is written and rg.Length does not grow, so
            // the pending empty row stays in place for the next entry.
            if (Filter.PrintWithoutEmptyRows && string.IsNullOrEmpty(tasksText))
            {
                return;
            }
            // Writes into the pending last row and then appends a new pending row. This is why
            // exactly one spare row remains after the last entry.
            var currentRow = te.Rows[te.Rows.Count - 1];
            // In multi-day periods the short date and a space come before the shift text; in
            // single-day periods the prefix is empty.
            string dateString = GetDateString(period, date);
            string shiftString = dateString + shiftColumnText;
            currentRow.Cells[1].Text = shiftString;
            currentRow.Cells[2].Text = tasksText;
            te.AddNewRow();
            rg.Length += 1;
        }

        /// <summary>
        /// gets all casts of person divided into days within specific period
        /// </summary>
        /// <param name="period"></param>
        /// <param name="person"></param>
        private IEnumerable<ts_DataBesetzungData> GetTasksToPrint (Zeitraum period, ts_DataPersonal person)
        {
            // Each day's casts are combined with Union, so a cast returned for several days
            // appears only once.
            IEnumerable<ts_DataBesetzungData> casts = Enumerable.Empty<ts_DataBesetzungData>();
            foreach (var day in period.Days)
            {                
                casts = casts.Union(m_manager.GetCastByPersonAndDate(person, day));
            }

            // filter casts
            if(Filter.ActivityTypes != null && Filter.ActivityTypes.Count > 0)
                casts = casts.Where(a => a.AuffTyp.Category == ts_Category.TimeJob || Filter.ActivityTypes.Contains(a.AuffTyp));
                
            // The filters apply in turn. With a non-empty ActivityTypes list, TimeJob casts always
            // pass and others must be in the list. With PrintActivityTasks off, only TimeJob casts
            // remain. With PrintDailyTasks off, TimeJob casts remain only if their Auff is a time
            // span.
            if(!Filter.PrintActivityTasks)
                casts = casts.Where(a => a.Auff.AuffTyp.Category == ts_Category.TimeJob);

            // The condition reduces to: keep non-TimeJob casts, and keep TimeJob casts whose Auff
            // is a time span.
            if (!Filter.PrintDailyTasks)
                casts = casts.Where(a => a.Auff.AuffTyp.Category != ts_Category.TimeJob || (a.Auff.AuffTyp.Category == ts_Category.TimeJob && a.Auff.IsTimeSpan));

            return casts;
        }
        #endregion

        #region helpers
        /// <summary>
        /// gehört eine Besetzung in den definierten Zeitraum einer Schicht?
        /// </summary>
        /// <param name="cast"></param>
        /// <param name="ws"></param>
        /// <returns></returns>
        private bool IsCastInWorkShift(ts_DataBesetzungData cast, WorkShift ws)
        {
            // The shift needs a Period, Start and End, and the cast must be dated on the shift's
            // day. The cast then belongs to the shift if its period lies completely within the
            // shift, or if its offset start falls strictly between shift start and end. For a
            // shift from 08:00 to 16:00, a cast from 15:00 to 18:00 qualifies by its start, but a
            // cast from 07:00 to 09:00 does not.
            return (ws.Period != null) && ws.Start != null && ws.End != null && 
                (cast.Datum.Date.Equals(ws.DailyEntry.Datum.Date) && 
                (ws.Period.Value.ContainsPeriod(cast.Period, PeriodComparisonType.CompleteBetween) ||
                (ws.Start.Value < cast.StartWithOffset && ws.End.Value > cast.StartWithOffset)));
        }

        /// <summary>
        /// create printing of tasks in one row
        /// </summary>
        /// <param name="casts"></param>
        /// <param name="ws"></param>
        private string GetTasksToOutput(IEnumerable<ts_DataBesetzungData> casts, WorkShift ws)
        {
            // Filtering happens lazily, and the casts are ordered by their offset start.
            var tasks = casts.Where(c => IsCastInWorkShift(c, ws)).OrderBy(c => c.StartWithOffset);
            // The standard workgroup of the shift's contract is the default; casts in that group
            // show no workgroup suffix.
            return GetTaskOutputText(ws.DailyEntry.Datum, tasks, ws.DailyEntry.Vertrag.ContractPerso.StdABGruppe);
        }

        /// <summary>
        /// returns output string for casts
        /// </summary>
        /// <param name="outputDate"></param>
        /// <param name="tasks"></param>
        /// <param name="defWorkGroup"></param>
        /// <returns></returns>
        private string GetTaskOutputText(DateTime? outputDate, IEnumerable<ts_DataBesetzungData> tasks, ts_DataABGruppe defWorkGroup)
        {
            string taskOutputText = String.Empty;

            // In grouped mode, each TimeJob cast gets its own line. All other casts are grouped by
            // Auff.Stueck, with one line per group: time range, title, checked workgroups in
            // parentheses, and technical remarks joined by " | ".
            if (Filter.GroupCountdowns)
            {
                // For TimeJob casts GetTaskOutputString ignores the workgroup, so null is passed.
                taskOutputText = tasks.Where(a => a.Auff.AuffTyp.Category == ts_Category.TimeJob).JoinToString(Environment.NewLine, delegate(ts_DataBesetzungData a)
                {
                    return GetTaskOutputString(a, outputDate, null);
                });
                var countdowns = tasks.Where(a => a.Auff.AuffTyp.Category != ts_Category.TimeJob).GroupBy(re => re.Auff.Stueck);
                string countdownText = string.Empty;
                foreach (var countdown in countdowns)
                {
                    string wgs = string.Empty;
                    foreach (var cast in countdown)
                    {
                        // Each cast in the group adds its workgroup string, joined with ", ".
                        wgs = wgs.Add(GetWorkgroupString(cast, defWorkGroup), ", ");
                    }
                    if (wgs != string.Empty) 
                        wgs = "(" + wgs + ")";

                    string technicalText = countdown.JoinToString(" | ", delegate(ts_DataBesetzungData re)
                    {
                        return re.Auff.BemerkungTechnik;
                    }, JoinToStringOptions.Trim);

                    if (!String.IsNullOrEmpty(technicalText))
                        technicalText = "/ " + technicalText;

                    // The range runs from the Start of the cast with the earliest offset start to
                    // the End of the cast with the latest offset end.
                    string text = countdown.OrderBy(a => a.StartWithOffset).First().Start.ToShortTimeString() + " - " + countdown.OrderBy(a => a.EndWithOffset).Last().End.ToShortTimeString() + " " +
                        countdown.Key.Titel + " " + wgs + technicalText;

                    countdownText = countdownText.Add(text, Environment.NewLine);
                }
                // TimeJob lines come first, then the grouped lines, separated by a new line.
                return taskOutputText.Add(countdownText, Environment.NewLine);
            }
            else
            {
                // In ungrouped mode every cast gets its own line, formatted with the default
                // workgroup.
                taskOutputText = tasks.JoinToString(Environment.NewLine, delegate(ts_DataBesetzungData re)
                {
                    return GetTaskOutputString(re, outputDate, defWorkGroup);
                });
            }
            return taskOutputText;
        }

        /// <summary>
        /// Builds "start - end role task / technical (workgroup)" from the offset times. Parts that
        /// stay empty leave extra spaces in the format.
        /// </summary>
        private string GetTaskOutputString(ts_DataBesetzungData cast, DateTime? outputDate, ts_DataABGruppe defWorkGroup)
        {
            // String: Task Start - Task Ende	Aufgabenbeschreibung/ Rolle/ Tätigkeit / Technische Bemerkung (AB_Gruppe)
            string output;
            string role = String.Empty;
            string task = String.Empty;
            string technicalText = String.Empty;
            string wg = String.Empty;

            output = cast.StartWithOffset.ToShortTimeString() + " - " + cast.EndWithOffset.ToShortTimeString(); // Task Start - Task Ende

            // TimeJob casts show role and task description. Other casts get workgroup, remark,
            // type short name and title only when a default workgroup is given; otherwise only
            // their time range is printed.
            if (cast.Auff.AuffTyp.Category == ts_Category.TimeJob)
            {
                // Zeitprobleme
                role = cast.Rolle; //Aufgabenbeschreibung
                technicalText = cast.Task.Beschreibung; //Technische Bemerkung
            }
            else if (defWorkGroup != null)
            {
                wg = GetWorkgroupString(cast, defWorkGroup); //AB_Gruppe
                technicalText = cast.Auff.BemerkungTechnik; //Technische Bemerkung
                task = cast.Auff.AuffTyp.ShortName; // tätigkeit
                role = cast.Auff.Titel; //Aufgabenbeschreibung
            }
            if (!String.IsNullOrEmpty(wg))
                wg = "(" + wg + ")";
            if (!String.IsNullOrEmpty(technicalText))
                technicalText = "/ " + technicalText;
            return string.Format("{0} {1} {2} {3} {4}", output, role, task, technicalText, wg);
        }

        /// <summary>
        /// get Task's workgroup as string
        /// </summary>
        /// <param name="taskIncome"></param>
        /// <param name="defWorkGroup"></param>
        /// <returns></returns>
        public string GetWorkgroupString(ts_DataBesetzungData taskIncome, ts_DataABGruppe defWorkGroup)
        {
            // Returns the workgroup's short name only when the filter has that workgroup checked
            // and it differs from the default. TryGetValue leaves the flag false for workgroups
            // the filter does not know.
            var wgIsChecked = false;
            if (taskIncome.Task.ABGruppe != null)
            {
                Filter.Workgroups.TryGetValue(taskIncome.Task.ABGruppe, out wgIsChecked);
            }
            // A null ABGruppe keeps the flag false, so it returns empty before ShortName is read.
            // The comparison is made as ts_DataClass.
            if (!wgIsChecked || (ts_DataClass)taskIncome.Task.ABGruppe == (ts_DataClass)defWorkGroup)
            {
                return string.Empty;
            }
            return taskIncome.Task.ABGruppe.ShortName;
        }
        #endregion

        #region document
        /// <summary>
        /// writes document header
        /// </summary>
        /// <param name="period"></param>
        /// <param name="doc"></param>
        private void AddDocumentHeader(Zeitraum period, TsDocument doc)
        {
            // This initial element is replaced in both branches below.
            TextElement te = new TextElement(doc);
            if (string.IsNullOrEmpty(Filter.HeaderFormat))
            {
                // With no custom header format, the period is inserted into the default header
                // resource.
                te = new TextElement(doc, string.Format(DradaNixReport_SR.Report_Header, period));
            }
            else
            {
                // MoveNext is called once on the converter before the custom header format is
                // evaluated against the period.
                var pc = new PeriodConverter(period);
                pc.MoveNext();
                te = new TextElement(doc, (pc.EvaluateString(Filter.HeaderFormat)));
            }
            // The title is 16 point bold; the department line below it is 12 point bold, in the
            // same font families.
            te.Format.Font = new Font(te.Format.Font.FontFamily, 16, FontStyle.Bold);
            // The department name comes from m_manager, which may be the manager reloaded in
            // CreateDocument.
            TextElement dep = new TextElement(doc, string.Format(DradaNixReport_SR.Report_Department_Header, m_manager.Department.Name));
            dep.Format.Font = new Font(dep.Format.Font.FontFamily, 12, FontStyle.Bold);
            doc.Elements.Add(te);
            doc.Elements.Add(dep);
        }
        #endregion
        #endregion

        #region Unssigned Task Table Functions
        /// <summary>
        /// Open-task table: spacer, then header, then one row per task. The first column is
        /// right-aligned because it holds hour figures.
        /// </summary>
        private void CreateUnassignedTaskTable(TsDocument doc, ts_DataDienstplanArten department, Zeitraum period)
        {
            var te = new TextElement(doc, " ");
            doc.Elements.Add(te);
            var table = CreateTable(doc);
            table.Cols[0].Format.HorizontalAlignment = HAlign.Right;
            CreateUnassignedTaskTableHeader(table);
            var tasks = GetUnassignedTasks(department, period);
            foreach (var t in tasks)
            {
                CreateUnassignedTaskRow(table, t);
            }
            doc.Elements.Add(table);
        }

        private void CreateUnassignedTaskRow(TableElement te, ts_DataAuffTechAufgabe task)
        {
            var row = te.AddNewRow();
            
            // Time-span tasks show their intended duration with two decimals, the start and end
            // dates, and the description.
            if (task.Auff.IsTimeSpan)
            {
                row.Cells[0].Text = task.IntendedDuration.MinutesToHour().ToString("N2");
                row.Cells[1].Text = task.Auff.Start.ToShortDateString() + " - " + task.Auff.End.ToShortDateString();
                row.Cells[2].Text = task.Beschreibung;
                return;
            }
            // Other tasks show the manager's remaining time with two decimals, and the range from
            // full start date-time to end time only.
            row.Cells[0].Text = m_manager.GetTimeToGo(task).ToString("N2");
            row.Cells[1].Text = task.StartWithOffset.ToString("g") + " - " + task.EndWithOffset.ToShortTimeString();
            // TimeJob tasks show their description.
            if (task.Auff.AuffTyp.Category == ts_Category.TimeJob)
            {
                row.Cells[2].Text = task.Beschreibung;
                return;
            }
            // Other tasks show the standard cast's role. When that is empty, title, type short
            // name and workgroup short name are used instead.
            var role = task.BesetzungStd.Rolle;
            if (string.IsNullOrEmpty(role))
            {
                role = task.Auff.Titel + " " + task.Auff.AuffTyp.ShortName + " " + task.ABGruppe.ShortName;
            }
            row.Cells[2].Text = role;
        }

        /// <summary>
        /// gets tasks in period, without assignments to persons, sorted by ab_gruppe filter
        /// </summary>
        /// <param name="department"></param>
        /// <param name="period"></param>
        /// <returns></returns>
        private IEnumerable<ts_DataAuffTechAufgabe> GetUnassignedTasks(ts_DataDienstplanArten department, Zeitraum period)
        {
            // Loads every workgroup of the department through the current global connection.
            ts_DataABGruppe_C wgc = new ts_DataABGruppe_C(Global.ts_evt.aktConnection, department);

            // Non-production and production tasks are kept only while the manager reports
            // remaining time above zero. Unbound tasks of the period are added without that check.
            var tasks = m_manager.GetTaskByABGroupsAndProduction(wgc, false).Where(t => m_manager.GetTimeToGo(t) > 0.0);
            var prodtasks = m_manager.GetTaskByABGroupsAndProduction(wgc, true).Where(t => m_manager.GetTimeToGo(t) > 0.0);
            var unbound = m_manager.GetUnboundTasks(period, wgc).Select(t => t.Task);

            // Union drops duplicates across the three sources, and ToList evaluates the result
            // once.
            tasks = tasks.Union(unbound).ToList();
            tasks = tasks.Union(prodtasks).ToList();
            
            return tasks;            
        }

        /// <summary>
        /// One gray header row spans all columns; the border setup repeats what CreateTable already
        /// applied.
        /// </summary>
        private static void CreateUnassignedTaskTableHeader(TableElement te)
        {
            var row = te.AddNewRow();
            row.Cells[0].Text = DradaNixReport_SR.UnassignedTaskTableHeader;
            row.Cells[0].ColSpan = te.Cols.Count;
            row.Format.BackColor = HeaderColor;
            te.Format.Border.SetForAll(tableBorderStyle, tableBorderColor, borderWidth);
            te.HeaderRowCount = 1;                                      
        }
        #endregion

        #region document
        /// <summary>
        /// erstellt Tabelle
        /// </summary>
        /// <param name="doc"></param>
        /// <returns></returns>
        private static TableElement CreateTable(TsDocument doc)
        {
            // Every table has four columns with widths 40, 40, 90 and 20. The code here writes
            // text only into columns 0 to 2, and column 3 is covered only by spans.
            var te = new TableElement(doc, 4);
            te.Format.Border.SetForAll(tableBorderStyle, tableBorderColor, borderWidth);
            te.Cols[0].ColWidth = 40;
            te.Cols[1].ColWidth = 40;
            te.Cols[2].ColWidth = 90;
            te.Cols[3].ColWidth = 20;
            te.DefaultRowHeight = -1;
            return te;
        }
        #endregion

        #region helper
        private static string GetDateString(Zeitraum period, DateTime date)
        {
            // Days is counted on each call; any period longer than one day gets the short date
            // plus a trailing space as prefix.
            if (period.Days.Count() > 1)
            {
                return string.Format("{0} ", date.ToShortDateString());
            }
            else
            {
                return string.Empty;
            }
        }
        #endregion

        #endregion
    }
}
