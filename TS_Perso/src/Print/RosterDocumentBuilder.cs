/*
 * Builds a printable duty-roster document from a stored configuration: for each of a configured
 * number of consecutive periods (a week or a calendar month) it adds a heading, then a table with
 * a date row, optional activity rows per stage, daily note rows, per-person shift rows with sum
 * columns, and an optional three-part text footer table. CreateDocument drives the period loop and
 * writes each new period into the shared BuildParameters, which every static helper reads for
 * layout, column counts and dates. All table helpers rely on the same column arithmetic: one name
 * column, NumColumnsPerDay columns per day, then the enabled sum columns in a fixed order.
 * Configure has to run before a document is created, because CreateDocument reads the stored
 * configuration directly, and persons met while building are published afterwards through
 * PersonsInRoster.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Globalization;
using System.IO;
using System.Linq;
using Kent.Boogaart.KBCsv;
using Jalbeno.Core;
using Jalbeno.Core.Commands;
using Jalbeno.Core.FieldConverter;
using Jalbeno.Core.FieldConverter.Converter;
using Jalbeno.Core.InversionOfControl;
using Jalbeno.Core.Services;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Perso;
using Jalbeno.DataClasses.Personal;
using tf = Jalbeno.Framework;
using tfd = Jalbeno.Framework.Document;
using Jalbeno.Perso.EinsatzPlan;
using Jalbeno.Perso.Properties;
using Jalbeno.Framework;
using Jalbeno.Framework.Annotations;
using Jalbeno.Framework.Enums;
using Jalbeno.Framework.Forms;
using Jalbeno.Framework.Tools;
using Jalbeno.Framework.Aspose;
using Jalbeno.Framework.Extensions;

namespace Jalbeno.Perso.Print
{
    /// <summary>
    /// Report that turns a RosterDocumentBuilderConfiguration into a TsDocument; the configuration
    /// arrives through Configure and is held until the base class or CreateRosterDocument asks for
    /// the document.
    /// </summary>
    public class RosterDocumentBuilder : TSDocumentReportBase, IConfigurable<RosterDocumentBuilderConfiguration>
    {
        /// <summary>
        /// Background of the department section row that heads each department's first work cell
        /// when several departments are printed as one table.
        /// </summary>
        private readonly static Color SectionHeaderBackgroundColor = Color.Gray;
        public override bool LoadReportWhenDisplayed {
            get {
                return true;
            }
        }
        /// <summary>
        /// Returns null when no department is configured or no layout can be found, so callers must
        /// handle a missing document; otherwise every period is appended to one document and the
        /// persons found are published at the end.
        /// </summary>
        private Framework.Document.TsDocument CreateDocument(RosterDocumentBuilderConfiguration configuration)
        {
            // Checked before the layout lookup because GetBuildParameters reads Departments[0] as
            // the reference department and would fail on an empty list.
            if (configuration.Departments == null || configuration.Departments.Count == 0) return null;

            var layout = this.GetLayout(configuration);
            if (layout == null) return null;

            var buildParameters = GetBuildParameters(configuration, layout);

            // A set so a person who appears in several periods, departments or work cells is
            // reported only once in PersonsInRoster.
            var persons = new HashSet<ts_DataPersonal>();

            var currentRowerPeriodStart = configuration.StartDay;

            // The document, its margins, template and page footer are created once; every period
            // below appends to this same instance.
            var document = InitializeDocument(buildParameters);

            for (int i = 0; i < configuration.NumberOfPeriodsToIssue; i++) {
                // Page breaks go only between periods, so the first period starts on the first
                // page without an empty page before it.
                if (i > 0) {
                    document.Elements.Add(new tf.Document.PageBreakElement(document));
                }

                // For month layouts the length is the number of days in the month of the current
                // start date (a start in a 31-day month gives 31 days); weekly layouts always use
                // 7 days.
                var lengtheRosterPeriod = buildParameters.IsMonthPeriod ? DateTime.DaysInMonth(currentRowerPeriodStart.Year, currentRowerPeriodStart.Month) : 7;
                var currentPeriod = new Zeitraum(currentRowerPeriodStart, lengtheRosterPeriod);

                // Period is shared, mutable state: every helper reads it for its day loop and
                // GetNumCols, so it must be set before the content for this period is appended.
                buildParameters.Period = currentPeriod;

                AppendDutyRosterDocumentContent(document, buildParameters, persons);

                // The next period begins the day after the current period's End, so consecutive
                // periods follow each other without a gap or overlap.
                currentRowerPeriodStart = currentPeriod.End.AddDays(1);
            }

            // Replaced on each successful build; when CreateDocument returns null early the
            // previous collection stays in place.
            PersonsInRoster = new ReadOnlyCollection<ts_DataPersonal>(persons.ToList());

            return document;
        }

        /// <summary>
        /// Falls back to the work-plan entry type when the configuration names none, and uses the
        /// first configured department as the reference for shared settings such as notes, filters
        /// and shift-note separation.
        /// </summary>
        private static BuildParameters GetBuildParameters([NotNull]RosterDocumentBuilderConfiguration configuration, [NotNull]ts_DataDPLayout layout)
        {
            var departmentEntryType = configuration.EintragArt ?? ts_DataDienstplanEintragArt_C.GetArbeitsplan();
            var referenceDepartment = configuration.Departments[0];
            return new BuildParameters(layout, departmentEntryType, referenceDepartment) { Configuration = configuration };
        }


        /// <summary>
        /// Builds the content of one period in one of two modes: a single combined table for all
        /// departments, or one heading and one table per department; in both modes the order is
        /// heading, table columns, date row, activities, notes, roster rows, footer.
        /// </summary>
        private static void AppendDutyRosterDocumentContent(Framework.Document.TsDocument document, BuildParameters buildParameters, HashSet<ts_DataPersonal> persons)
        {

            // Schedule data is loaded once per period for all configured departments, using the
            // reference department's header settings, and then shared by every table of this
            // period.
            var schedulesManager = LoadScheduleData(buildParameters);
            var configuration = buildParameters.Configuration;

            // Combined mode is used when departments should be printed as one or when the layout
            // prints no duties; it produces one heading listing all departments and one table.
            if (configuration.PrintMultipleDepartmentsAsOne || buildParameters.Layout.DoNotIssueDuties) {
                AppendDepartmentHeader(configuration.Departments, document, buildParameters);
                var table = InitializeTable(document, buildParameters);
                AppendTableHeader(table, buildParameters);

                if (buildParameters.Layout.PrintActivities) {
                    AppendActivitiesSection(schedulesManager, table, buildParameters);
                }
                AppendNotes(table, buildParameters);

                // HeaderRowCount has to be set after the date, activity and note rows are added
                // and before any roster row: with the full header every row added so far repeats
                // on each page, otherwise only the date row does.
                if (configuration.PrintFullHeaderOnEachPage) {
                    table.HeaderRowCount = table.Rows.Count;
                } else {
                    table.HeaderRowCount = 1;
                }

                // With DoNotIssueDuties the table keeps only its date, activity and note rows and
                // no person rows are added.
                if (!buildParameters.Layout.DoNotIssueDuties) {
                    foreach (var dep in configuration.Departments) {
                        // The table is passed by reference because AppendRosterData may start a
                        // new table after a work-cell page break; the footer below is then
                        // attached to the last table in use.
                        AppendRosterData(dep, buildParameters, persons, ref table, schedulesManager);
                    }
                }

                AppendFooter(buildParameters.Layout, table);
            } else {
                // Separate mode repeats the whole header sequence for each department, so every
                // department gets its own heading, table and footer.
                foreach (var dep in configuration.Departments) {
                    AppendDepartmentHeader(new[] { dep }, document, buildParameters);
                    var table = InitializeTable(document, buildParameters);
                    AppendTableHeader(table, buildParameters);

                    if (buildParameters.Layout.PrintActivities) {
                        AppendActivitiesSection(schedulesManager, table, buildParameters);
                    }
                    AppendNotes(table, buildParameters);
                    if (configuration.PrintFullHeaderOnEachPage) {
                        table.HeaderRowCount = table.Rows.Count;
                    } else {
                        table.HeaderRowCount = 1;
                    }
                    AppendRosterData(dep, buildParameters, persons, ref table, schedulesManager);

                    AppendFooter(buildParameters.Layout, table);
                }
            }

            // The preferred printer is only set when the layout names one; otherwise the document
            // keeps its default printer settings.
            if (!string.IsNullOrEmpty(buildParameters.Layout.Printer)) {
                document.PreferredPrinterSettings = new PrinterSettings { PrinterName = buildParameters.Layout.Printer };
            }
        }

        /// <summary>
        /// Creates the schedule manager for the reference department and loads the activities of
        /// the current period for all configured departments, leaving out canceled activities and
        /// limiting genres to the reference department's header genres.
        /// </summary>
        private static SpielplanManager LoadScheduleData([NotNull]BuildParameters buildParameters) {
            var referenceDepartment = buildParameters.ReferenceDepartment;
            var schedulesManager = new SpielplanManager(referenceDepartment) {
                ShowNotVisibleActivities = false,
                UseStageFilter = true
            };
            var configuration = buildParameters.Configuration;
            var activityFilter = new ActivityFilter(buildParameters.Period) {
                WithCanceled = false,
                Departments = configuration.Departments,
                Genre = referenceDepartment.DutyRosterHeaderSettings.GetGenres().Cast<ts_DataTyp>()
            };
            // Filter precedence: a layer given in the configuration wins, then the department's
            // own layer filter, and only when neither applies are activities filtered by the
            // department's activity types instead of a layer.
            if (configuration.LayerFilter.HasValue) {
                activityFilter.Layer = configuration.LayerFilter.Value;
            } else if (referenceDepartment.DutyRosterHeaderSettings.FilterByLayer) {
                activityFilter.Layer = referenceDepartment.DutyRosterHeaderSettings.Layer;
            } else {
                activityFilter.Categories = referenceDepartment.DutyRosterHeaderSettings.GetActivityTypes();
            }
            schedulesManager.LoadSpielplan(activityFilter);
            return schedulesManager;
        }

        /// <summary>
        /// Layout precedence: the layout set in the configuration, then the print layout of the
        /// first department, then the first layout in the basic-data cache; if the cache holds none
        /// the result is null and CreateDocument returns null.
        /// </summary>
        private ts_DataDPLayout GetLayout(RosterDocumentBuilderConfiguration configuration)
        {
            if (configuration.Layout != null) return configuration.Layout;

            var departmentWithLayout = configuration.Departments.FirstOrDefault();
            if (departmentWithLayout != null && departmentWithLayout.DPPrintLayout != null) return departmentWithLayout.DPPrintLayout;

            return ts_evt.BasicCache.GetData_C<ts_DataDPLayout_C>(ts_BasicData.DPPrintLayout).FirstOrDefault();
        }

        /// <summary>
        /// Entry point used by the report base class; it builds from whatever configuration
        /// Configure last stored.
        /// </summary>
        protected override Jalbeno.Framework.Document.TsDocument CreateDocument() {
            return CreateDocument(m_configuration);
        }

        /// <summary>
        /// Public entry that builds the document outside the base-class flow, with the same rules
        /// and the same null result when no department or layout is available.
        /// </summary>
        public Jalbeno.Framework.Document.TsDocument CreateRosterDocument()
        {
            return CreateDocument();
        }

        /// <summary>
        /// Adds one row per note category that has notes in the current period, with the category
        /// name in column 0 and one cell per day; nothing is added when the notes manager has no
        /// data at all.
        /// </summary>
        private static void AppendNotes(Framework.Document.TableElement table, BuildParameters buildParameters)
        {
            var notesManager = new DailyNotesPlanManager(buildParameters.Period, buildParameters.ReferenceDepartment, true);
            if (!notesManager.HasData()) return;

            var layout = buildParameters.Layout;
            // Remembered so the rows added here can be counted afterwards for the row span of the
            // sum columns.
            var oldRowsCount = table.Rows.Count;

            foreach (var category in notesManager.Categories)
            {
                // Categories without any note in the period get no row, so empty categories take
                // no space in the table.
                if (!notesManager.HasNotesForCategory(category)) {
                    continue; 
                }
                var row = table.AddNewRow();
                row.RowHeight = -1;
                row.Format.Border.SetForAll(layout.TableLayoutSettings.CellBorderStyle, Color.Black, layout.TableLayoutSettings.CellBorderWidth);

                row.Cells[0].Text = category.Name;
                // The category's own height replaces the -1 set when the row was created.
                row.RowHeight = category.RowHigh;

                // Day cells start after the name column and each spans the day's columns; with 3
                // columns per day the cells sit at 1, 4, 7 and so on.
                int currentCol = 1;
                row.Cells[0].Format.Font = layout.FontName;
                foreach (var day in notesManager.Period.Days) {
                    var note = notesManager.GetNote(day, category, false);
                    
                    var cell = row.Cells[currentCol];
                    cell.IsTextWrapped = true;
                    cell.ColSpan = buildParameters.NumColumnsPerDay;
                    
                    // Days without a note still get the notes font so an empty cell is formatted
                    // like the filled ones.
                    if (note != null) {
                        SetNoteContentAndFormatting(note, cell, buildParameters.Layout.FontNotes);
                    } else {
                        cell.Format.Font = layout.FontNotes;
                    }
                    
                    currentCol += buildParameters.NumColumnsPerDay;
                }
            }

            // With more than one notes row, each cell of the first notes row from the first sum
            // column onward spans all notes rows; for example 22 day and name columns plus 2 sum
            // columns and 3 notes rows give cells 22 and 23 a row span of 3.
            var addedRows = table.Rows.Count - oldRowsCount;
            if (addedRows > 1) {
                var numColumnsWithoutDate = buildParameters.GetNumCols() - buildParameters.NumSumColumns;
                var firstNotesRow = table.Rows[oldRowsCount];
                for (int i = numColumnsWithoutDate; i < firstNotesRow.Cells.Count; i++) {
                    firstNotesRow.Cells[i].RowSpan = addedRows;
                }
            }
        }

        private static void SetNoteContentAndFormatting([NotNull]ts_DataDayNote note, [NotNull]tfd.CellElement cell, [NotNull]Font baseFont)
        {
            cell.Text = note.Note;
            // Keeps the family and size of the layout's notes font and only takes the style (bold,
            // italic and so on) from the note's own format.
            cell.Format.Font = new Font(baseFont, note.Format.Font.GetFontStyle());

            // Colors are copied only when the note sets them, so unset colors leave the cell's
            // default colors in place.
            if (note.Format.ForeColor != null) cell.Format.ForeColor = (Color)note.Format.ForeColor;
            if (note.Format.BackColor != null) cell.Format.BackColor = (Color)note.Format.BackColor;
        }

        /// <summary>
        /// Lazily yields the time span and print name of each shift type that has exactly one
        /// working time; shift types for which IsSingleArbeitszeit is false are skipped.
        /// </summary>
        private static IEnumerable<Tuple<Zeitraum, string>> GetSingleShiftEnumerator(IEnumerable<ts_DataAZTypen> shifts)
        {
            foreach (var shift in shifts) {
                DateTime? startTime;
                DateTime? endTime;
                if (shift.IsSingleArbeitszeit(out startTime, out endTime)) {
                    yield return Tuple.Create(new Zeitraum(startTime, endTime), shift.PrintName);
                }
            }
        }

        /// <summary>
        /// Adds the person rows of one department to the table, either as a flat list or grouped by
        /// work cell with optional captions, attendance figures and page breaks; the table
        /// reference may be replaced by a new table when a work cell starts on a new page.
        /// </summary>
        private static void AppendRosterData(ts_DataDienstplanArten department, BuildParameters buildParameters, HashSet<ts_DataPersonal> persons, ref tfd.TableElement table, SpielplanManager schedulesManager)
        {
            var document = table.Doc;

            HolidayBalanceService holidayBalanceService = null;
            var layout = buildParameters.Layout;
            var period = schedulesManager.Period;
            // The holiday balance service is only created when the layout prints holiday balance
            // dates, and SetDpEintrag only uses it under the same flag.
            if (layout.PrintHolidayBalanceDates) {
                holidayBalanceService = new HolidayBalanceService(department, period);
            }

            var manager = new DienstplanManager(department) { UseArbeitsbreichsfilter = true };
            // For month layouts the plan data is loaded from seven days before the date
            // GetLastSundayInMonth returns for the period start; weekly layouts start at the
            // period start itself.
            var planPeriodStart = layout.MonthPeriod ? period.Start.GetLastSundayInMonth().AddDays(-7) : period.Start;
            manager.LoadData(period, buildParameters.DepartmentEntryType, planPeriodStart, buildParameters.SumsToLoad, layout.SumColumns);
            // Evaluated once into a list, filtered by the team-leader setting and ordered by the
            // contract sort key.
            var contracts = GetContracts(buildParameters.Configuration.ShowOnlyTeamLeader, manager).ToList();


            // Tasks are loaded once for every distinct person with a contract in the manager,
            // ordered by start, and filtered per person later in SetDpEintrag.
            var tasks = new ts_DataBesetzungData_C(ts_evt.aktConnection, new CastFilter()
            {
                Persons = manager.Contracts.Array.Select(a => a.Person).Distinct(),
                Period = period
            }).OrderBy(c => c.Start).ToList();

            // Only shift types with a print name whose time account formula counts working hours
            // can name a time span in the roster.
            var singleShifts = GetSingleShiftEnumerator(manager.ShiftTypens.Where(
                        s => s.PrintName != string.Empty && s.TimeAccount.Formula == ts_DataZeitkonten.eFormula.WorkingHours));
            // Duplicates are removed by time span alone, keeping the first shift name seen for a
            // span; without this ToDictionary would throw when two shift types share the same
            // times.
            var namedShifts = singleShifts.Distinct(new DynamicEqualityComparer<Tuple<Zeitraum, string>>(
                                                    (a, b) => Equals(a.Item1, b.Item1)))
                                          .ToDictionary(s => s.Item1, s => s.Item2);

            Jalbeno.Perso.EinsatzPlan.Schichtanwesenheitsplan attendances = null;
            // Attendance sums are computed only when the layout prints them; otherwise the
            // callbacks below show "N/A".
            if (layout.PrintAttendanceSum) {
                attendances = manager.GetSchichtanwesenheiten();
            }

            // When every work cell has Sort -1, and also when the department has no work cells,
            // contracts are printed in sort order without work-cell captions, groups or page
            // breaks.
            if (department.Arbeitsbereiche.All(c => c.Sort == -1)) {
                foreach (var contract in contracts) {
                    persons.Add(contract.Vertrag.Person);
                    AddRosterDataForContract(contract.Vertrag, holidayBalanceService, manager, buildParameters, table, tasks, namedShifts);
                }
                return;
            }

            // Contracts are grouped by their work cell and the groups are printed ordered by the
            // work cell's Sort value, then by name.
            var workCells = contracts.GroupBy(c => c.Arbeitsbereich);
            bool isFirstWorkCell = true;
            foreach (var workCell in workCells.OrderBy(g => g.Key.Sort).ThenBy(g => g.Key.Name)) {
                // A work cell marked for a page break gets a fresh table on a new page; the
                // previous table only gets a footer here when it is not the first work cell and
                // the layout repeats the footer.
                if (workCell.Key.PageBreakBefore) {
                    if (!isFirstWorkCell && buildParameters.Layout.PrintTableFooterRepeatedly) {
                        AppendFooter(buildParameters.Layout, table);
                    }
                    document.Elements.Add(new tf.Document.PageBreakElement(document));
                    table = InitializeTable(document, buildParameters);

                    // Without the full-header option the new table after a page break has no date,
                    // activity or note rows.
                    if (buildParameters.Configuration.PrintFullHeaderOnEachPage) {
                        AppendTableHeader(table, buildParameters);
                        if (layout.PrintActivities) {
                            AppendActivitiesSection(schedulesManager, table, buildParameters);
                        }
                        AppendNotes(table, buildParameters);
                        table.HeaderRowCount = table.Rows.Count;
                    }
                }

                // Start index of the rows this work cell adds, used for the keep-together row
                // group below.
                var rowCountBeforeAdding = table.Rows.Count;

                // In combined mode the department's section row is added once, before its first
                // work cell, showing per day the early, day, late and night attendance sums
                // separated by slashes.
                if (isFirstWorkCell && buildParameters.Configuration.PrintMultipleDepartmentsAsOne) {
                    var departmentName = department.Name;
                    Func<DateTime, string> getAttendance = date => {
                        if (attendances == null) return "N/A";
                        return string.Format("{0} / {1} / {2} / {3}", attendances.GetSummeFrueh(date), attendances.GetSummeTag(date),
                                             attendances.GetSummeSpaet(date), attendances.GetSummeNacht(date));
                    };
                    AppendAttendanceHeader(departmentName, getAttendance, SectionHeaderBackgroundColor, table, buildParameters, period);
                }
                if (layout.PrintWorkCellCaption) {

                    // In combined mode the callback stays null, so the work-cell caption becomes a
                    // single full-width text row and the per-day figures appear only in the
                    // department row.
                    Func<DateTime, string> getAttendance = null;
                    if (!buildParameters.Configuration.PrintMultipleDepartmentsAsOne) {
                        getAttendance = date => {
                            if (attendances == null) return "N/A";
                            var att = attendances.GetSchichtanwesenheit(workCell.Key, date);
                            // A work cell with no attendance entry for the day shows four zeros
                            // rather than an empty cell.
                            if (att == null) return "0 / 0 / 0 / 0";
                            return string.Format("{0} / {1} / {2} / {3}", att.NumFrueh, att.NumTag, att.NumSpaet, att.NumNacht);
                        };
                    }
                    AppendAttendanceHeader(workCell.Key.Bezeichnung, getAttendance, Color.LightGray, table, buildParameters, period);

                }

                foreach (var contract in workCell) {
                    persons.Add(contract.Vertrag.Person);
                    AddRosterDataForContract(contract.Vertrag, holidayBalanceService, manager, buildParameters, table, tasks, namedShifts);
                }

                var rowCountAfterAdding = table.Rows.Count;
                // Keeping work cells together puts the caption rows and all person rows of the
                // work cell into one row group that cannot be split across pages; otherwise
                // AddRosterDataForContract groups each person's rows on its own.
                if (layout.KeepWorkcellsTogether) {
                    var toGroupCount = rowCountAfterAdding - rowCountBeforeAdding;
                    table.RowGroups.Add(new tfd.TableElement.RowGroup {
                        CanSplit = false,
                        Length = toGroupCount,
                        StartIndex = rowCountBeforeAdding
                    });
                }

                isFirstWorkCell = false;
            }
        }

        /// <summary>
        /// A null setting returns all contracts, true only team leaders and false everyone except
        /// team leaders; the result is ordered by sort key and evaluated lazily.
        /// </summary>
        private static IEnumerable<ts_DataPersContractPerso> GetContracts(bool? showOnlyTeamLeader, DienstplanManager dutyRosterManager)
        {
            IEnumerable<ts_DataPersContractPerso> contracts;
            if (showOnlyTeamLeader.HasValue) {
                if (showOnlyTeamLeader.Value) {
                    contracts = dutyRosterManager.ContractsPerso.Array.Where(c => c.Vertrag.Person.ContactCategory.Adressart == ts_DataContactCategory.ts_Adressart.TeamLeader);
                } else {
                    contracts = dutyRosterManager.ContractsPerso.Array.Where(c => c.Vertrag.Person.ContactCategory.Adressart != ts_DataContactCategory.ts_Adressart.TeamLeader);
                }
            } else {
                contracts = dutyRosterManager.ContractsPerso.Array;
            }
            contracts = contracts.OrderBy(c => c.SortKey);
            return contracts;
        }

        /// <summary>
        /// Adds the rows of one person: ShiftRows rows for the shifts plus an optional notes row,
        /// then the name cell, the day cells and the sum cells, all spanning the person's rows.
        /// </summary>
        private static void AddRosterDataForContract(ts_DataPersContract contract,
                                                     HolidayBalanceService holidayBalanceService,
                                                     DienstplanManager dutyRosterManager,
                                                     BuildParameters buildParameters, tfd.TableElement table,
                                                     IList<ts_DataBesetzungData> tasks,
                                                     IDictionary<Zeitraum, string> namedShifts)
        {
            var layout = buildParameters.Layout;
            var dpRow = dutyRosterManager.GetDutyRosterRow(contract);

            DayOffLabeler dayOffLabeler = null;

            if (layout.PrintNumberOfFreeDay) {
                dayOffLabeler = new DayOffLabeler(dpRow);
            }

            // Every shift row gets the cell border of the layout and the fixed first-row height,
            // or -1 when Rowheight0 is zero or negative.
            var firstRow = new tfd.RowElement[layout.ShiftRows];
            for (int i = 0; i < layout.ShiftRows; i++) {
                firstRow[i] = table.AddNewRow();
                firstRow[i].Format.Border.SetForAll(layout.TableLayoutSettings.CellBorderStyle, Color.Black, layout.TableLayoutSettings.CellBorderWidth);
                firstRow[i].RowHeight = layout.Rowheight0 > 0 ? layout.Rowheight0 : -1;
            }

            tfd.RowElement secondRow = null;
            var rowspan = layout.ShiftRows;
            // A second row for notes is only added for two-line layouts where notes are not placed
            // in a separate column, and only if a fixed height is set for it or at least one entry
            // of the person has a note; with no notes and no fixed height the person keeps
            // ShiftRows rows.
            if (layout.Zeilen == 2) {
                if (layout.ShiftRows <= 1 || !buildParameters.SeparateShiftNotes) {
                    var hasNoteInAtLeastOneZeit = dpRow.Any(e => e != null && !string.IsNullOrEmpty(e.Bemerkung));
                    var rowheightOneZeit = layout.Rowheight1 > 0 ? layout.Rowheight1 : -1;
                    if (rowheightOneZeit != -1 || hasNoteInAtLeastOneZeit) {
                        rowspan++;
                        secondRow = table.AddNewRow();
                        secondRow.Format.Border.SetForAll(layout.TableLayoutSettings.CellBorderStyle, Color.Black, layout.TableLayoutSettings.CellBorderWidth);
                        // The border between the shift row and the notes row uses the horizontal
                        // day border of the layout instead of the normal cell border.
                        firstRow[0].Format.Border.Bottom = new tfd.TsBorderLine
                        {
                            BorderStyle = layout.TableLayoutSettings.HorizontalDayBorderStyle,
                            Color = Color.Black,
                            Width = layout.TableLayoutSettings.HorizontalDayBorderWidth
                        };
                        secondRow.Format.Border.Top = new tfd.TsBorderLine
                        {
                            BorderStyle = layout.TableLayoutSettings.HorizontalDayBorderStyle,
                            Color = Color.Black,
                            Width = layout.TableLayoutSettings.HorizontalDayBorderWidth
                        };
                        secondRow.RowHeight = rowheightOneZeit;
                    }
                }
            }

            var col = 0;

            // Column 0 holds the person's name in the layout's name format and spans all shift
            // rows plus the notes row.
            firstRow[0].Cells[col].Text = contract.Person.ToString(layout.NameFormat.ToString());


            firstRow[0].Cells[col].RowSpan = rowspan;
            firstRow[0].Cells[col].Format.Font = layout.FontName;
            col++;


            // dpRow is indexed by day offset inside the period, and each day advances the column
            // by NumColumnsPerDay so the entry lines up with its date header.
            for (int i = 0; i < dutyRosterManager.Period.NumDays; i++) {
                SetDpEintrag(firstRow, secondRow, col, dpRow[i], holidayBalanceService, dayOffLabeler, buildParameters, tasks, namedShifts);
                col = col + buildParameters.NumColumnsPerDay;
            }
            // Sum cells follow the same order and the same width conditions as InitializeTable,
            // AppendTableHeader and AppendAttendanceHeader; changing the order in one place needs
            // the same change in all four.
            if (layout.ColumnWidthWeekSum > 0) {
                SetSumCell(firstRow, col++, rowspan, dpRow.GetSum(eSum.Week).Sum, buildParameters);
            }
            if (layout.ColumnWidthSoll > 0) {
                SetSumCell(firstRow, col++, rowspan, contract.ContractType.WoSollAz, buildParameters);

            }
            if (layout.ColumnWidthWeekPlusMinus > 0) {
                // Weekly difference is the week sum minus the contract's weekly target, for
                // example 42.5 - 40 = 2.5.
                SetSumCell(firstRow, col++, rowspan, dpRow.GetSum(eSum.Week).Sum - contract.ContractType.WoSollAz, buildParameters);
            }
            if (layout.ColumnWidthPlusMinus > 0) {
                SetSumCell(firstRow, col++, rowspan, dpRow.GetSum(eSum.SaldoAzU).Sum, buildParameters);
            }
            if (layout.ColumnWidthHoliday > 0) {
                SetSumCell(firstRow, col++, rowspan, dpRow.GetSum(eSum.Holiday).Sum, buildParameters);
            }
            if (layout.ColumnWidthVacation > 0) {
                SetSumCell(firstRow, col++, rowspan, dpRow.GetSum(eSum.Vacation).Sum, buildParameters);
            }
            {
                foreach (var sumFormula in layout.SumColumns) {
                    SetSumCell(firstRow, col++, rowspan, dpRow.GetFormulaSum(sumFormula).Sum, buildParameters);
                }
            }

            // Without keep-together work cells, a person with more than one row gets an
            // unsplittable row group so name, shifts and notes stay on one page.
            if (!layout.KeepWorkcellsTogether && rowspan > 1) {
                table.RowGroups.Add(new tfd.TableElement.RowGroup {
                    CanSplit = false,
                    Length = rowspan,
                    StartIndex = firstRow[0].Index
                });
            }
        }

        /// <summary>
        /// Writes a numeric sum into the first row of the person only; the cell spans all the
        /// person's rows and is right aligned in the sum font.
        /// </summary>
        private static void SetSumCell(tfd.RowElement[] row, int colIndex, int rowSpan, double sum, BuildParameters buildParameters)
        {
            var cell = row[0].Cells[colIndex];
            cell.Value = sum;
            cell.FormatString = NumberFormat;
            cell.RowSpan = rowSpan;
            cell.Format.Font = buildParameters.Layout.FontSumme;
            cell.Format.HorizontalAlignment = HAlign.Right;
        }

        /// <summary>
        /// At least one and at most two decimals: 8 prints as "8.0", 7.5 as "7.5" and 7.256 as
        /// "7.26".
        /// </summary>
        private const string NumberFormat = "0.0#";

        /// <summary>
        /// Fills the cells of one day for one person: first the inner borders of multi-column or
        /// multi-row day layouts, then the shift texts and notes, optional holiday information and
        /// finally the working-time column.
        /// </summary>
        private static void SetDpEintrag(tfd.RowElement[] row, tfd.RowElement notesRow, int col, ts_DataDienstplanEintrag az, HolidayBalanceService holidayBalanceService,
                                         DayOffLabeler dayOfLabeler, BuildParameters buildParameters, IList<ts_DataBesetzungData> tasks, IDictionary<Zeitraum, string> namedShifts)
        {
            var layout = buildParameters.Layout;

            // With several shift columns the day's columns look like one block with thin inner
            // lines: the first column loses its right border, middle columns get inner lines on
            // both sides and the last gets an inner left line.
            if (layout.ShiftCols > 1) {
                var innerBorder = new tfd.TsBorderLine {BorderStyle = layout.TableLayoutSettings.VerticalDayBorderStyle, Width = layout.TableLayoutSettings.VerticalDayBorderWidth};
                row[0].Cells[col].Format.Border.Right.BorderStyle = tfd.TsBorder.TsBorderStyle.None;
                if (notesRow != null) notesRow.Cells[col].Format.Border.Right.BorderStyle = tfd.TsBorder.TsBorderStyle.None;
                for (int sc = 1; sc < layout.ShiftCols - 1; sc++) {
                    row[0].Cells[col + sc].Format.Border.Right = innerBorder;
                    row[0].Cells[col + sc].Format.Border.Left = innerBorder;
                    if (notesRow != null) {
                        notesRow.Cells[col + sc].Format.Border.Right = innerBorder;
                        notesRow.Cells[col + sc].Format.Border.Left = innerBorder;
                    }
                }
                row[0].Cells[col + layout.ShiftCols - 1].Format.Border.Left = innerBorder;
                if (notesRow != null) {
                    notesRow.Cells[col + layout.ShiftCols - 1].Format.Border.Left = innerBorder;
                    // When shift notes are not kept apart, the note spans all shift columns of the
                    // day in the notes row.
                    if (!buildParameters.SeparateShiftNotes) {
                        notesRow.Cells[col].ColSpan = layout.ShiftCols;
                    }
                }
            }

            // With stacked shift rows, inner horizontal lines separate the rows of the day cell; a
            // separate notes column beside it gets the same lines so both columns match.
            if (layout.ShiftRows > 1) {
                var innerBorder = new tfd.TsBorderLine {BorderStyle = layout.TableLayoutSettings.HorizontalDayBorderStyle, Width = layout.TableLayoutSettings.HorizontalDayBorderWidth};
                row[0].Cells[col].Format.Border.Bottom.BorderStyle = tfd.TsBorder.TsBorderStyle.None;
                for (int sr = 0; sr < layout.ShiftRows; sr++) {
                    if (sr < layout.ShiftRows - 1) {
                        row[sr].Cells[col].Format.Border.Bottom = innerBorder;
                        if (buildParameters.IsNoteInSeparateColumn) {
                            row[sr].Cells[col + 1].Format.Border.Bottom = innerBorder;
                        }
                    }
                    if (sr > 0) {
                        row[sr].Cells[col].Format.Border.Top = innerBorder;
                        if (buildParameters.IsNoteInSeparateColumn) {
                            row[sr].Cells[col + 1].Format.Border.Top = innerBorder;
                        }
                    }
                    row[sr].Cells[col].Format.Border.Right = innerBorder;
                }
            }

            if (az != null) {
                var contract = az.Vertrag;
                var departmentEntry = contract.ContractPerso.Arbeitsbereich.DienstplanArten;
                // Only the tasks of this person are passed on, matched by personnel number.
                var shifts = new DienstplaneintragSchichten(az, departmentEntry, layout, tasks.Where(t => t.PersNr == az.Vertrag.PersNr).ToList(), namedShifts, dayOfLabeler);
                // An entry without working time and with a single shift type is shown merged
                // across all shift columns and centered; it takes shift 1 when that shift is
                // filled and shift 2 otherwise.
                if (layout.ShiftCols > 1 && !az.HasArbeitszeit() && az.HasSingleAzTyp() && !departmentEntry.SeperateShiftNotes) {
                    var shiftCol = !az.IstLeer(ts_Schicht.Schicht1) ? 1 : 2;
                    var shift = shifts.GetSchicht(shiftCol);
                    SetShift(row[0].Cells[col], shift, buildParameters);
                    row[0].Cells[col].ColSpan = layout.ShiftCols;
                    row[0].Cells[col].Format.HorizontalAlignment = HAlign.Center;

                    if (notesRow != null) {
                        notesRow.Cells[col].Text = shift.Note;
                        notesRow.Cells[col].Format.Font = layout.FontNotes;
                        // A notes color is only applied when it is neither empty nor white, so
                        // notes never become invisible on a white background.
                        if (layout.NotesFontColor.ARGBEquals(Color.Empty) == false && layout.NotesFontColor.ARGBEquals(Color.White) == false)
                            notesRow.Cells[col].Format.ForeColor = layout.NotesFontColor;
                    }
                } else {
                    // In a single shift row, shift n goes into column col + n - 1, with its note
                    // in the matching notes-row cell.
                    if (layout.ShiftRows == 1) {
                        for (int sc = 0; sc < layout.ShiftCols; sc++) {
                            var shift = shifts.GetSchicht(sc + 1);
                            SetShift(row[0].Cells[col + sc], shift, buildParameters);
                            if (notesRow != null) {
                                notesRow.Cells[col + sc].Text = shift.Note;
                                notesRow.Cells[col + sc].Format.Font = layout.FontNotes;
                                if (layout.NotesFontColor.ARGBEquals(Color.Empty) == false && layout.NotesFontColor.ARGBEquals(Color.White) == false)
                                    notesRow.Cells[col + sc].Format.ForeColor = layout.NotesFontColor;
                            }
                        }
                    } else {
                        // With stacked rows, shift n goes into row n - 1; its note goes into the
                        // column to its right when notes have their own column, otherwise only the
                        // first shift's note goes into the notes row.
                        for (int sr = 0; sr < layout.ShiftRows; sr++) {
                            var shift = shifts.GetSchicht(sr + 1);
                            SetShift(row[sr].Cells[col], shift, buildParameters);
                            if (buildParameters.IsNoteInSeparateColumn) {
                                row[sr].Cells[col + 1].Text = shift.Note;
                                row[sr].Cells[col + 1].Format.Font = layout.FontNotes;
                                if (layout.NotesFontColor.ARGBEquals(Color.Empty) == false && layout.NotesFontColor.ARGBEquals(Color.White) == false)
                                    row[sr].Cells[col + 1].Format.ForeColor = layout.NotesFontColor;
                            } else if (sr == 0 && notesRow != null) {
                                notesRow.Cells[col].Text = shift.Note;
                                notesRow.Cells[col].Format.Font = layout.FontNotes;
                                if (layout.NotesFontColor.ARGBEquals(Color.Empty) == false && layout.NotesFontColor.ARGBEquals(Color.White) == false)
                                    notesRow.Cells[col].Format.ForeColor = layout.NotesFontColor;
                            }
                        }
                    }
                }

                // The holiday or balance text is appended to the first shift cell after a space,
                // and the font is recalculated because the longer text may need the smaller month
                // font.
                if (layout.PrintHolidayBalanceDates) {
                    var info = holidayBalanceService.GetHolidayOrBalanceInfo(az);
                    if (!string.IsNullOrEmpty(info)) {
                        row[0].Cells[col].Text = row[0].Cells[col].Text.Add(holidayBalanceService.GetHolidayOrBalanceInfo(az), " ");
                        row[0].Cells[col].Format.Font = SetFontSizeByTextLen(row[0].Cells[col].Text, buildParameters);
                    }
                }
            }

            // The working-time column is the last column of the day; it shows the entry's working
            // minutes converted to hours in the number format, stays empty for days without an
            // entry, and spans the shift rows but not the notes row.
            if (layout.ColumnWidthAz > 0) {
                int c = col + buildParameters.NumColumnsPerDay - 1;
                row[0].Cells[c].Format.Font = layout.FontAZ;
                row[0].Cells[c].Format.HorizontalAlignment = HAlign.Right;
                row[0].Cells[c].FormatString = NumberFormat;
                row[0].Cells[c].Value = az != null ? az.TotalWorkingMinutes.MinutesToHour() : (double?)null;
                // The vertical day borders around the working-time column are drawn on every shift
                // row so the column is framed along its whole height.
                for (int sr = 0; sr < layout.ShiftRows; sr++) {
                    row[sr].Cells[c].Format.Border.Left = new tfd.TsBorderLine {BorderStyle = layout.TableLayoutSettings.VerticalDayBorderStyle, Width = layout.TableLayoutSettings.VerticalDayBorderWidth, Color = Color.Black};
                    row[sr].Cells[c - 1].Format.Border.Right = new tfd.TsBorderLine {BorderStyle = layout.TableLayoutSettings.VerticalDayBorderStyle, Width = layout.TableLayoutSettings.VerticalDayBorderWidth, Color = Color.Black};
                }
                row[0].Cells[c].RowSpan = layout.ShiftRows;
            }
        }

        /// <summary>
        /// Color precedence: when printing without colors the original colors are kept; otherwise
        /// department-specific activity colors win, then activity type colors if enabled, then
        /// production title colors if enabled, and the original colors when none of these is set.
        /// </summary>
        private static BackAndForeColor GetActivityColors(BackAndForeColor original, [NotNull]ts_DataAuff activity,
                                                          [CanBeNull]ts_DataAuffDienstplanArten departmentActivityInformation,
                                                          ts_DataDPLayout printLayout)
        {
            if (printLayout.PrintWithoutColors) {
                return original;
            }
            if (departmentActivityInformation != null) {
                BackAndForeColor departmentColors = departmentActivityInformation.Colors;
                if (!departmentColors.IsEmpty) {
                    return departmentActivityInformation.Colors;
                }
            }
            if (printLayout.PrintActivitiesColored) {
                var activityColors = activity.AuffTyp.Colors;
                if (!activityColors.IsEmpty) {
                    return activity.AuffTyp.Colors;
                }
            }
            if (printLayout.PrintActivitiesByProductionColor) {
                if (!activity.ColorsTitle.IsEmpty) {
                    return activity.ColorsTitle;
                }
            }
            return original;
        }

        /// <summary>
        /// Formats one activity cell: regular font for activities with a category number above zero
        /// and bold otherwise, colors from GetActivityColors over a white and black base, and the
        /// activity text.
        /// </summary>
        private static void SetAuff(tfd.CellElement cell, ts_DataAuff activity, SpielplanManager scheduleManager, BuildParameters buildParameters)
        {
            var department = scheduleManager.Abteilung;
            var layout = buildParameters.Layout;

            var departmentActivityInformation = activity.DepartmentDetails.FirstOrDefault(n => n.DepartmentId == scheduleManager.Abteilung.DienstplanArtenID);

            if (activity.KatNr > 0) {
                cell.Format.Font = layout.FontOfActivities;
            } else {
                cell.Format.Font  = new Font(layout.FontOfActivities, FontStyle.Bold);
            }

            BackAndForeColor baseColors = new BackAndForeColor(Color.White, Color.Black);
            var colorsToUse = GetActivityColors(baseColors, activity, departmentActivityInformation, layout);

            cell.Format.SetColors(colorsToUse);

            string spezialNotes = null;
            if (departmentActivityInformation != null) {
                spezialNotes = departmentActivityInformation.Note;
            }
            // In periods longer than a week several activities share one cell, so each text is
            // appended on a new line and the text is rotated 90 degrees to fit the narrow day
            // column; weekly periods replace the text.
            if (buildParameters.Period.NumDays > 7) {
                cell.Text = cell.Text.Add(GetAuffText(activity, spezialNotes, buildParameters, department), "\n");
                cell.TextAngle = 90;
            } else {
                cell.Text = GetAuffText(activity, spezialNotes, buildParameters, department);
            }
            cell.IsTextWrapped = true;
        }

        /// <summary>
        /// Builds the activity text: times in the layout's format, the short type name and
        /// department note separated by spaces, the stage name in brackets for guest stages when
        /// the department groups them, the layout separator, title and technical remark, and
        /// optionally the required qualifications.
        /// </summary>
        private static string GetAuffText(ts_DataAuff activities, string spezialNotes, BuildParameters buildParameters, ts_DataDienstplanArten department)
        {
            var printLayout = buildParameters.Layout;
            string text = activities.Times(printLayout.TimeFormat);
            text = text.AddWithSpace(activities.AuffTyp.ShortPrintName);
            text = text.AddWithSpace(spezialNotes);


            if (department.GroupGuestPerformingStages && activities.Buehne.GastspielE != ts_DataBuehne.ts_Gastspiel.No) {
                text = text.AddWithBrackets(activities.Buehne.Name);
            }
            text += printLayout.SeparatorSplit;
            text = (text + activities.Titel).AddWithSpace(activities.BemerkungTechnik);

            if (printLayout.ShowDemandInHeader) {
                // Demands and department details are only loaded when the layout shows demand in
                // the header, since they are needed only for the qualifications text.
                ts_DataAuffTechAufgabe_C demands = new ts_DataAuffTechAufgabe_C(ts_evt.aktConnection, activities);
                var departmentDetails = activities.GetOrAddDepartmendDetails(department, false);

                text = text.Add(RosterHeaderConverter.GetQualifications
                    (new RosterHeaderConverterData(activities, department,
                                                   departmentDetails, demands),
                                new FieldConverterParameters { Format = "[Qualifications]" }), "\\n");
            }
            return text;
        }

        /// <summary>
        /// In periods longer than a week, texts longer than 6 characters get half the size of the
        /// layout's times font, for example 8 points become 4 points for an 11-character time span;
        /// otherwise the layout font is returned unchanged.
        /// </summary>
        private static Font SetFontSizeByTextLen(string text, BuildParameters buildParameters)
        {
            var layout = buildParameters.Layout;
            if (buildParameters.Period.NumDays > 7 && text.Length > 6) {
                return new Font(layout.FontZeiten.FontFamily, layout.FontZeiten.Size / 2f, layout.FontZeiten.Style);
            }
            return layout.FontZeiten;

        }

        /// <summary>
        /// Applies a shift's text, font size from its text length, a non-regular font style,
        /// alignment and, unless printing without colors, its background and text colors.
        /// </summary>
        private static void SetShift(tfd.CellElement cell, Shift shift, BuildParameters buildParameters)
        {

            cell.Format.Font = SetFontSizeByTextLen(shift.Text, buildParameters);
            if (shift.FontStyle != FontStyle.Regular) {
                cell.Format.Font = new Font(cell.Format.Font, shift.FontStyle);
            }
            cell.IsTextWrapped = true;

            if (!buildParameters.Layout.PrintWithoutColors) {
                cell.Format.BackColor = shift.BackColor;
                cell.Format.ForeColor = shift.ForeColor;
            }

            cell.Format.HorizontalAlignment = shift.Alignment;
            cell.Text = shift.Text;
        }

        /// <summary>
        /// Adds a caption row: without attendance printing or without a callback it is a single
        /// cell spanning the whole table; otherwise it has a caption cell, one attendance cell per
        /// day and empty sum cells, with borders set so the row reads as one band.
        /// </summary>
        private static void AppendAttendanceHeader(string text, Func<DateTime, string> getAttendanceCallBack, Color backgroundColor,
                                                   tfd.TableElement table, BuildParameters buildParameters, Zeitraum period)
        {
            var layout = buildParameters.Layout;

            var rowAs = table.AddNewRow();
            rowAs.RowHeight = -1;
            if (!layout.PrintAttendanceSum || getAttendanceCallBack == null) {
                var cellAs = rowAs.Cells[0];
                cellAs.Text = text;
                cellAs.ColSpan = table.Cols.Count;
                cellAs.Format.Border.SetForAllDefault();
                cellAs.Format.Font = layout.FontSectionHeaders;
                cellAs.Format.BackColor = backgroundColor;
                return;
            }

            int col = 0;
            rowAs.Cells[col].Text = text;
            rowAs.Cells[col].Format.Border.Left.BorderStyle = tfd.TsBorder.TsBorderStyle.Single;
            rowAs.Cells[col].Format.Border.Left.Color = Color.Black;
            rowAs.Cells[col].Format.Border.Right.BorderStyle = tfd.TsBorder.TsBorderStyle.None;
            rowAs.Cells[col].Format.Border.Top.BorderStyle = tfd.TsBorder.TsBorderStyle.Single;
            rowAs.Cells[col].Format.Border.Bottom.BorderStyle = tfd.TsBorder.TsBorderStyle.Single;
            rowAs.Cells[col].Format.Font = layout.FontSectionHeaders;
            rowAs.Cells[col].Format.BackColor = backgroundColor;
            col++;
            foreach (var day in period.Days) {
                rowAs.Cells[col].ColSpan = buildParameters.NumColumnsPerDay;
                rowAs.Cells[col].Text = getAttendanceCallBack(day);
                rowAs.Cells[col].Format.HorizontalAlignment = HAlign.Center;
                rowAs.Cells[col].Format.Font = layout.FontSectionHeaders;
                rowAs.Cells[col].Format.BackColor = backgroundColor;
                // A day cell only gets a right border when its last spanned column is the table's
                // last column, which happens when no sum columns are shown.
                if (col + buildParameters.NumColumnsPerDay - 1 == table.Cols.Count - 1) {
                    rowAs.Cells[col].Format.Border.Right.BorderStyle = tfd.TsBorder.TsBorderStyle.Single;
                    rowAs.Cells[col].Format.Border.Right.Color = Color.Black;
                } else {
                    rowAs.Cells[col].Format.Border.Right.BorderStyle = tfd.TsBorder.TsBorderStyle.None;
                }
                rowAs.Cells[col].Format.Border.Left.BorderStyle = tfd.TsBorder.TsBorderStyle.None;
                rowAs.Cells[col].Format.Border.Top.BorderStyle = tfd.TsBorder.TsBorderStyle.Single;
                rowAs.Cells[col].Format.Border.Bottom.BorderStyle = tfd.TsBorder.TsBorderStyle.Single;
                col = col + buildParameters.NumColumnsPerDay;
            }

            {
                // Lists the sum column widths in the same order as InitializeTable; the number of
                // positive widths gives how many empty sum cells to add, for example a week-sum
                // width of 30 and two formulas with a generic width of 25 give 3 cells.
                List<int> widthAndCount = new List<int> {
                    layout.ColumnWidthWeekSum, layout.ColumnWidthSoll, layout.ColumnWidthWeekPlusMinus, layout.ColumnWidthPlusMinus,
                    layout.ColumnWidthHoliday, layout.ColumnWidthVacation
                };
                for (int i = 0; i < layout.SumColumns.Count; i++) {
                    widthAndCount.Add(layout.ColumnWidthGenericSum);
                }
                for (int i = 0; i < widthAndCount.Count(w => w > 0); i++) {
                    if (col == table.Cols.Count - 1) {
                        rowAs.Cells[col].Format.Border.Right.BorderStyle = tfd.TsBorder.TsBorderStyle.Single;
                        rowAs.Cells[col].Format.Border.Right.Color = Color.Black;
                    } else {
                        rowAs.Cells[col].Format.Border.Right.BorderStyle = tfd.TsBorder.TsBorderStyle.None;
                    }
                    rowAs.Cells[col].Format.Border.Left.BorderStyle = tfd.TsBorder.TsBorderStyle.None;
                    rowAs.Cells[col].Format.Border.Top.BorderStyle = tfd.TsBorder.TsBorderStyle.Single;
                    rowAs.Cells[col].Format.Border.Bottom.BorderStyle = tfd.TsBorder.TsBorderStyle.Single;
                    rowAs.Cells[col].Format.BackColor = backgroundColor;
                    col++;
                }
            }
        }

        /// <summary>
        /// Adds one block of rows per visible stage with the stage caption in column 0 and the
        /// activities under their days; weekly periods use one row per schedule line, longer
        /// periods put all lines into a single row.
        /// </summary>
        private static void AppendActivitiesSection(SpielplanManager spManager, tfd.TableElement table, BuildParameters buildParameters)
        {

            var layout = buildParameters.Layout;
            var buehnen = spManager.SichtbareBuehnen;
            //für Planperioden, die größer sind als eine Woche.
            var isMonthPeriod = spManager.Period.NumDays > 7;

            foreach (var buehnenSpielplan in buehnen) {
                var buehnenSpielplanZeile = spManager.GetSpielplanZeile(buehnenSpielplan);

                int rowsToCreate = isMonthPeriod ? 1 : buehnenSpielplanZeile.NumZeilen;

                var tRows = table.AddNewRows(rowsToCreate);
                for (int i = 0; i < buehnenSpielplanZeile.NumZeilen; i++) {
                    // In longer periods every schedule line writes into the same row, and SetAuff
                    // appends each activity on a new line in the same cell.
                    var tRow = isMonthPeriod ? tRows[0] : tRows[i];
                    tRow.RowHeight = layout.ActivityScheduleRowHeight;
                    tRow.Format.Border.SetForAll(layout.TableLayoutSettings.CellBorderStyle, Color.Black, layout.TableLayoutSettings.CellBorderWidth);
                    if (i == 0) {
                        // The stage caption spans all rows of the stage and takes the colors of
                        // the stage's first entry unless printing without colors.
                        tRow.Cells[0].RowSpan = rowsToCreate;
                        tRow.Cells[0].Text = buehnenSpielplan.Caption;
                        if (layout.PrintWithoutColors == false) {
                            tRow.Cells[0].Format.SetColors(buehnenSpielplan[0].Colors);
                        }
                        tRow.Cells[0].Format.Font = layout.FontName;
                    }
                    for (int j = 0; j < buehnenSpielplanZeile.NumTage; j++) {
                        var auff = buehnenSpielplanZeile.GetAuffuehrung(i, j);
                        // Day j starts after the name column at 1 + NumColumnsPerDay * j; with 3
                        // columns per day, day 2 starts at column 7.
                        var columnIndex = 1 + buildParameters.NumColumnsPerDay * j;

                        tRow.Cells[columnIndex].ColSpan = buildParameters.NumColumnsPerDay;

                        if (auff != null) {
                            SetAuff(tRow.Cells[columnIndex], auff, spManager, buildParameters);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Creates a table with GetNumCols columns, adds it to the document and sets the column
        /// widths in the order all other helpers rely on: name, per day the shift, note and
        /// working-time columns, then the sum columns.
        /// </summary>
        private static tfd.TableElement InitializeTable(Framework.Document.TsDocument document, BuildParameters buildParameters)
        {
            int numCols = buildParameters.GetNumCols();

            var table = new tfd.TableElement(document, numCols);
            document.Elements.Add(table);
            var layout = buildParameters.Layout;
            table.Format.Border.SetForAll(layout.TableLayoutSettings.TableBorderStyle, Color.Black, layout.TableLayoutSettings.TableBorderWidth);
            var c = 0;
            table.Cols[c++].ColWidth = layout.ColumnWidthName;

            for (int day = 0; day < buildParameters.Period.NumDays; day++) {
                for (int i = 0; i < layout.ShiftCols; i++) {
                    table.Cols[c++].ColWidth = layout.ColumnWidthZeiten;
                }
                // The separate note column always exists in this mode and the index always
                // advances; a width is only set when the layout gives a positive one.
                if (buildParameters.IsNoteInSeparateColumn) {
                    if (layout.ColumnWidthNote > 0) {
                        table.Cols[c].ColWidth = layout.ColumnWidthNote;
                    }
                    c++;
                }
                // The working-time column only exists when its width is positive, matching the
                // count in BuildParameters.
                if (layout.ColumnWidthAz > 0) {
                    table.Cols[c++].ColWidth = layout.ColumnWidthAz;
                }
            }

            if (layout.ColumnWidthWeekSum > 0) {
                table.Cols[c++].ColWidth = layout.ColumnWidthWeekSum;
            }
            if (layout.ColumnWidthSoll > 0) {
                table.Cols[c++].ColWidth = layout.ColumnWidthSoll;
            }
            if (layout.ColumnWidthWeekPlusMinus > 0) {
                table.Cols[c++].ColWidth = layout.ColumnWidthWeekPlusMinus;
            }
            if (layout.ColumnWidthPlusMinus > 0) {
                table.Cols[c++].ColWidth = layout.ColumnWidthPlusMinus;
            }
            if (layout.ColumnWidthHoliday > 0) {
                table.Cols[c++].ColWidth = layout.ColumnWidthHoliday;
            }
            if (layout.ColumnWidthVacation > 0) {
                table.Cols[c++].ColWidth = layout.ColumnWidthVacation;
            }
            // Each sum formula of the layout always gets its own column with the generic sum
            // width.
            for (int i = 0; i < layout.SumColumns.Count; i++) {
                table.Cols[c++].ColWidth = layout.ColumnWidthGenericSum;
            }
            return table;
        }

        /// <summary>
        /// Adds the date row: column 0 stays empty, each day gets a centered date spanning its
        /// columns, and each enabled sum column gets its caption in the sum font.
        /// </summary>
        private static void AppendTableHeader(tfd.TableElement table, BuildParameters parameters)
        {
            var layout = parameters.Layout;
            var headerRow = table.AddNewRow();
            headerRow.Format.Border.SetForAllDefault();
            headerRow.RowHeight = layout.DateHeaderRowHeight;
            int col = 1;
            foreach (var day in parameters.Period.Days) {
                var cell = headerRow.Cells[col];
                // HeaderDateFormat is a composite format string whose placeholder receives the
                // day's date.
                cell.Text = string.Format(layout.HeaderDateFormat, day);
                cell.Format.HorizontalAlignment = HAlign.Center;
                cell.ColSpan = parameters.NumColumnsPerDay;
                cell.Format.Font = layout.FontDatum;
                cell.IsTextWrapped = true;
                // Holidays, and in month layouts also Sundays, get the holiday text color unless
                // that color is empty or transparent or the layout prints without colors.
                if (ts_evt.BasicCache.IsHoliday(day) || (day.DayOfWeek == DayOfWeek.Sunday && layout.MonthPeriod)) {
                    if (layout.HolidayForeColor.ARGBEquals(Color.Empty) == false
                        && layout.HolidayForeColor.ARGBEquals(Color.Transparent) == false
                        && !layout.PrintWithoutColors) {
                        cell.Format.ForeColor = layout.HolidayForeColor;
                    }
                }
                col = col + parameters.NumColumnsPerDay;
            }

            if (layout.ColumnWidthWeekSum > 0) {
                headerRow.Cells[col].Text = Resources.RosterDocumentBuilder_AppendTableHeader_sumColCaption;
                headerRow.Cells[col].Format.HorizontalAlignment = HAlign.Center;
                headerRow.Cells[col].Format.Font = layout.FontSumme;
                col++;
            }
            if (layout.ColumnWidthSoll > 0) {
                headerRow.Cells[col].Text = Resources.RosterDocumentBuilder_AppendTableHeader_debitColCaption;
                headerRow.Cells[col].Format.HorizontalAlignment = HAlign.Center;
                headerRow.Cells[col].Format.Font = layout.FontSumme;
                col++;
            }
            if (layout.ColumnWidthWeekPlusMinus > 0) {
                headerRow.Cells[col].Text = Resources.RosterDocumentBuilder_AppendTableHeader_WeekPlusMinusColCaption;
                headerRow.Cells[col].Format.HorizontalAlignment = HAlign.Center;
                headerRow.Cells[col].Format.Font = layout.FontSumme;
                col++;
            }
            if (layout.ColumnWidthPlusMinus > 0) {
                headerRow.Cells[col].Text = Resources.RosterDocumentBuilder_AppendTableHeader_PlusMinusColCaption;
                headerRow.Cells[col].Format.Font = layout.FontSumme;
                headerRow.Cells[col].Format.HorizontalAlignment = HAlign.Center;
                col++;
            }
            if (layout.ColumnWidthHoliday > 0) {
                headerRow.Cells[col].Text = Resources.RosterDocumentBuilder_AppendTableHeader_BankHolidayColCaption;
                headerRow.Cells[col].Format.HorizontalAlignment = HAlign.Center;
                headerRow.Cells[col].Format.Font = layout.FontSumme;
                col++;
            }
            if (layout.ColumnWidthVacation > 0) {
                headerRow.Cells[col].Text = Resources.RosterDocumentBuilder_AppendTableHeader_vacationColCaption;
                headerRow.Cells[col].Format.HorizontalAlignment = HAlign.Center;
                headerRow.Cells[col].Format.Font = layout.FontSumme;
                col++;
            }

            // Formula sum columns are headed by the formula code, and their width is set again to
            // the generic sum width.
            foreach (var sumFormula in layout.SumColumns) {
                headerRow.Cells[col].Text = sumFormula.Code;
                headerRow.Cells[col].Format.HorizontalAlignment = HAlign.Center;
                headerRow.Cells[col].Format.Font = layout.FontSumme;
                table.Cols[col].ColWidth = layout.ColumnWidthGenericSum;
                col++;
            }
        }

        /// <summary>
        /// Adds the heading of a department or a group of departments: the layout's header text is
        /// evaluated against a model holding the departments, the period and the calendar week and
        /// year of the period start.
        /// </summary>
        private static void AppendDepartmentHeader(IEnumerable<ts_DataDienstplanArten> departments, Framework.Document.TsDocument document, BuildParameters buildParameters)
        {

            var period = buildParameters.Period;

            var headerAsHeader = buildParameters.Configuration.HeaderAsHeader;

            var model = new RosterModel {
                Departments = departments,
                CalendarWeek = period.Start.GetKWfromDate(),
                Period = period,
                Year = period.Start.GetYearFromDateByKW()
            };
            var converter = new RosterModelConverter(model);
            // The converter is moved to its first item before evaluating, so the header text is
            // evaluated against the model.
            converter.MoveNext();

            var text = converter.EvaluateString(buildParameters.Layout.HeaderText);

            var head = new tfd.TextElement(document) {
                Format = { Font = buildParameters.Layout.FontOfHeaderText },
                Text = text
            };

            // As a page header the heading is attached to a page break when the document already
            // has content, so each period or department starts a new page with its own header; the
            // very first heading is added as a header element without a break.
            if (headerAsHeader) {
                var headerElement = new tfd.HeaderElement(document) {
                    Left = { head }
                };
                if (document.Elements.Any()) {
                    document.Elements.Add(new tfd.PageBreakElement(document, header: headerElement));
                } else {
                    document.Elements.Add(headerElement);
                }
            } else {
                document.Elements.Add(head);
            }    
        }

        /// <summary>
        /// Creates an empty document with the layout's template, margins, paper size, orientation
        /// and optional default page footer.
        /// </summary>
        private static tf.Document.TsDocument InitializeDocument(BuildParameters buildParameters)
        {
            var layout = buildParameters.Layout;
            var document = new tf.Document.TsDocument();
            if (layout.Template != null) {
                try {
                    document.TemplatePath = layout.Template.GetDokPath();
                    document.FieldConverter = new EmptyConverter();
                } catch (Jalbeno.DataClasses.Plan.tsDataVorlagenException exc) {
                    Dependency.Resolve<IMessageService>().ShowErrorWithDetails(Resources.RosterDocumentBuilder_TemplateNotFoundError, exc);
                }
            }
            var margins = document.PageMargins;
            margins.Bottom = layout.MarginBottom;
            margins.Top = layout.MarginTop;
            margins.Right = layout.MarginRight;
            margins.Left = layout.MarginLeft;
            document.PaperKind = layout.Format;
            // QFormat selects landscape orientation.
            document.Landscape = layout.QFormat;

            if (layout.PrintPageFooter) {
                var documentBuilder = Dependency.Resolve<IDocumentBuilder>();
                documentBuilder.SetFooterDefault(document);
            }
            return document;
        }

        /// <summary>
        /// Adds a one-row table after the given table with left, centered and right footer texts,
        /// each spanning about a third of the columns; nothing is added when all three texts are
        /// empty.
        /// </summary>
        private static void AppendFooter(ts_DataDPLayout layout, tfd.TableElement table) {
            if (layout.TextL == String.Empty && layout.TextM == String.Empty && layout.TextR == String.Empty) {
                return;
            }

            var document = table.Doc;
            var footerTable = new tfd.TableElement(document, table.Cols.Count);

            int footerTableSize = table.Width;
            // A new group of columns starts once the accumulated width reaches a third of the
            // table width; for a width of 300 and column widths 60, 50, 40, 40, 60, 50, columns
            // 0-1, 2-4 and 5 form the three groups.
            double sizeForEveryCol = (double) footerTableSize / 3;

            // Per group, index 0 holds the first column and index 1 the number of columns, used
            // for the footer cell's position and span.
            int[,] colCountArray = new int[3,2];
            int currentArrayPoint = 0;
            double accumulate = 0;

            for (int i = 0; i < footerTable.Cols.Count; i++) {
                if (accumulate >= sizeForEveryCol) {
                    accumulate = 0;
                    currentArrayPoint++;
                    colCountArray[currentArrayPoint, 0] = i;
                }
                footerTable.Cols[i].ColWidth = table.Cols[i].ColWidth;
                accumulate = accumulate + table.Cols[i].ColWidth;
                colCountArray[currentArrayPoint, 1]++;
            }

            var row = footerTable.AddNewRow();
            var cell = row.Cells[colCountArray[0, 0]];
            cell.Format.HorizontalAlignment = HAlign.Left;
            cell.Format.Font = new Font(layout.FontFamilyName, 11, FontStyle.Bold);
            // [date] and [Time] in the footer texts are replaced with the current short date and
            // short time when the footer is built.
            cell.Text = layout.TextL.Replace("[date]", DateTime.Now.ToShortDateString()).Replace("[Time]", DateTime.Now.ToShortTimeString());
            cell.ColSpan = colCountArray[0, 1];

            cell = row.Cells[colCountArray[1, 0]];
            cell.Format.HorizontalAlignment = HAlign.Center;
            cell.Format.Font = new Font(layout.FontFamilyName, 11, FontStyle.Bold);
            cell.Text = layout.TextM.Replace("[date]", DateTime.Now.ToShortDateString()).Replace("[Time]", DateTime.Now.ToShortTimeString());
            cell.ColSpan = colCountArray[1, 1];

            cell = row.Cells[colCountArray[2, 0]];
            cell.Format.HorizontalAlignment = HAlign.Right;
            cell.Format.Font = new Font(layout.FontFamilyName, 11, FontStyle.Bold);
            cell.Text = layout.TextR.Replace("[date]", DateTime.Now.ToShortDateString()).Replace("[Time]", DateTime.Now.ToShortTimeString());
            cell.ColSpan = colCountArray[2, 1];

            document.Elements.Add(footerTable);
        }

        public override string Caption {
            get {
                return Resources.RosterDocumentBuilder_Caption;
            }
        }

        /// <summary>
        /// Distinct persons of the last successful build; it stays null until a document has been
        /// built.
        /// </summary>
        public IList<ts_DataPersonal> PersonsInRoster { get; private set; }

        /// <summary>
        /// Stores the configuration for the next document build; nothing is built here.
        /// </summary>
        public void Configure(RosterDocumentBuilderConfiguration configuration)
        {
            m_configuration = configuration;
        }
        
        /// <summary>
        /// Values shared by all build helpers: the layout, entry type and reference department,
        /// plus column counts and flags computed once from them in the constructor, and the mutable
        /// Period and Configuration set by the caller.
        /// </summary>
        private class BuildParameters
        {
            [NotNull]
            private readonly ts_DataDPLayout m_layout;
            [NotNull]
            private readonly ts_DataDienstplanEintragArt m_departmentEntryType;
            [NotNull]
            private readonly ts_DataDienstplanArten m_referenceDepartment;
            private readonly bool m_separateShiftNotes;
            private readonly int m_numColumnsPerDay;
            private readonly bool m_isNoteInSeparateColumn;
            private readonly int m_numSumColumns;
            private readonly eSum m_sumsToLoad;
            private readonly bool m_isMonthPeriod;

            /// <exception cref="ArgumentNullException">One of the parameters is null.</exception>
            public BuildParameters([NotNull]ts_DataDPLayout layout, [NotNull]ts_DataDienstplanEintragArt departmentEntryType, [NotNull]ts_DataDienstplanArten referenceDepartment)
            {
                Requires.NotNull(departmentEntryType, "departmentEntryType");
                Requires.NotNull(layout, "layout");
                Requires.NotNull(referenceDepartment, "referenceDepartment");
                m_layout = layout;
                m_departmentEntryType = departmentEntryType;
                m_referenceDepartment = referenceDepartment;
                // Taken from the reference department's settings, so this flag is the same for all
                // departments printed in one document.
                m_separateShiftNotes = referenceDepartment.DutyRosterLayoutSettings.SeperateShiftNotes;
                // A separate note column per day is only used for two-line layouts with separated
                // shift notes and more than one stacked shift row.
                m_isNoteInSeparateColumn = layout.Zeilen == 2 && m_separateShiftNotes && layout.ShiftRows > 1;
                // Columns per day are the shift columns plus one working-time column when its
                // width is positive, plus one note column when notes are separated; for example 2
                // shift columns with both extras give 4.
                m_numColumnsPerDay = layout.ShiftCols + (layout.ColumnWidthAz > 0 ? 1 : 0) + (m_isNoteInSeparateColumn ? 1 : 0);
                m_numSumColumns = layout.GetTotalSumColumnsCount();
                m_sumsToLoad = layout.GetSumsToLoad();
                // Taken from the layout, not from the length of the actual period.
                m_isMonthPeriod = layout.MonthPeriod;
            }

            /// <summary>
            /// A freely choosable department for selecting general information which can be different from issued departments
            /// in <see cref="Configuration"/>. 
            /// </summary>
            public ts_DataDienstplanArten ReferenceDepartment
            {
                get { return m_referenceDepartment; }
            }

            /// <summary>
            /// If true, only print shifts and no time slips (BuT, PA, ...) in the shift rows. Otherwise print both time slips and shifts
            /// in the shift rows. 
            /// </summary>
            public bool SeparateShiftNotes
            {
                get { return m_separateShiftNotes; }
            }

            public ts_DataDPLayout Layout
            {
                get { return m_layout; }
            }

            /// <summary>
            /// Regardless of the actually issued period this is true when the configeration is set to issue a whole month.
            /// </summary>
            public bool IsMonthPeriod
            {
                get { return m_isMonthPeriod; }
            }

            public bool IsNoteInSeparateColumn
            {
                get { return m_isNoteInSeparateColumn; }
            }

            public ts_DataDienstplanEintragArt DepartmentEntryType
            {
                get { return m_departmentEntryType; }
            }

            public int NumSumColumns
            {
                get { return m_numSumColumns; }
            }
            public int NumColumnsPerDay
            {
                get { return m_numColumnsPerDay; }
            }

            /// <summary>
            /// Reads the current Period, so the count follows the period length; 7 days with 4
            /// columns per day and 3 sum columns give 1 + 3 + 28 = 32 columns.
            /// </summary>
            public int GetNumCols()
            {
                return 1 + m_numSumColumns + Period.NumDays * m_numColumnsPerDay;
            }

            public eSum SumsToLoad
            {
                get { return m_sumsToLoad; }
            }

            /// <summary>
            /// This show the actual selected period. if <see cref="IsMonthPeriod"/> is true, this will be a whole month.
            /// </summary>
            public Zeitraum Period { get; set; }
            public RosterDocumentBuilderConfiguration Configuration { get; set; }
        }

        /// <summary>
        /// Set by Configure and read by the parameterless CreateDocument.
        /// </summary>
        private RosterDocumentBuilderConfiguration m_configuration;
    }
}
