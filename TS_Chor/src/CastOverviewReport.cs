/*
 * Builds a cast overview document for one activity and one department once the user picks a Pdf or
 * Word template. FillDocument loads the department's contracts for the activity period, groups
 * them by work area, and writes one table per area. Cast entries and status entries are looked up
 * per personnel number for each row. Each table's header shows the area name and a staffed/needed
 * sum. CreateDocument must run first, because it stores the manager that SetWorkAreaSum reads. A
 * page break goes before a table whose block number differs from the previous table's.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Jalbeno.Core;
using Jalbeno.Core.Documents;
using Jalbeno.Core.FieldConverter;
using Jalbeno.Core.Forms.Views;
using Jalbeno.Core.InversionOfControl;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Perso;
using Jalbeno.DataClasses.Personal;
using Jalbeno.DataClasses.Plan;
using Jalbeno.Framework.Annotations;
using Jalbeno.Framework.Document;
using Jalbeno.Framework.Extensions;
using Jalbeno.Framework.Tools;

namespace Jalbeno.Chor
{
    [UsedImplicitly]
    public class CastOverviewReport
    {
        #region Fields

        private readonly IColorService m_colorService;
        /// <summary>
        /// Null until CreateDocument assigns it; SetWorkAreaSum dereferences it when building each
        /// header.
        /// </summary>
        private DepartmentTimePlanManager m_manager;

        #endregion //Fields

        #region Constructors

        public CastOverviewReport(IColorService colorService)
        {
            m_colorService = colorService;
        }
        #endregion //Constructors
        #region Public Methods and Operators

        /// <summary>
        /// Stores the manager before filling, since header sums need it. The ActivityConverter
        /// resolves template fields against the activity, and the output service saves in the
        /// chosen template format.
        /// </summary>
        public void CreateDocument([NotNull] ts_DataAuff activity, [NotNull] ts_DataDienstplanArten departmment,
                                   [NotNull] DepartmentTimePlanManager manager)
        {
            m_manager = manager;
            TemplateDialogResult result = SelectTemplateDialog.ShowTemplateSelector(tsReportType.CastOverview,
                                                                                    ts_Module.Perso,
                                                                                    ts_FileTools.FileFormat.Pdf,
                                                                                    ts_FileTools.FileFormat.Word);
            // No template selected means the method ends without building or saving anything.
            if (result.Template == null)
            {
                return;
            }

            var doc = new TsDocument
                          {
                              FieldConverter = new ActivityConverter(activity),
                              TemplatePath = result.Template.GetDokPath(),
                              OneLinePerTextElement = false
                          };
            FillDocument(doc, activity, departmment);
            IDocumentOutputService service = Dependency.Resolve<IDocumentOutputService>();
            service.SaveDocument(result.Template.FileFormat, string.Empty, doc, false, null);
        }
        #endregion //MethodsPublic Methods and Operators
        #region Methods
        /// <summary>
        /// Contracts and persons come from the department and the activity period. Cast entries are
        /// restricted to those persons and the activity. Statuses use the same persons but a period
        /// built from the activity date alone.
        /// </summary>
        void FillDocument(TsDocument doc, ts_DataAuff activity, ts_DataDienstplanArten department)
        {
            var cc = new ts_DataPersContract_C(ts_evt.aktConnection,
                                               new ContractFilter
                                                   {Department = department, Period = activity.Period});

            ts_DataPersonal_C persons = cc.LoadPersonen();

            IList<ts_DataPersContractPerso> contracts = cc.LoadPersoContract();

            // journalistisches Sorting in den WorkAreas:
            var byArea = from c in contracts
                         group c by c.Arbeitsbereich
                         into sorted
                         orderby sorted.Key.Sort
                         select sorted;

            // Null for the first work area, so no page break precedes the first table.
            int? lastBlockNo = null;
            doc.Elements.Add(new TextElement(doc));

            var dc =
                new ts_DataBesetzungData_C(ts_evt.aktConnection,
                                           new CastFilter { Activity = activity, Persons = persons });

            // Grouping by PersNr makes the keys unique, so ToDictionary cannot fail on duplicates;
            // each value holds all cast entries of one person.
            var fromSql = (from n in dc
                           group n by n.PersNr
                           into sorted
                           select sorted).ToDictionary(n => n.Key);


            var sc =
                new ts_DataPersStatus_C(ts_evt.aktConnection,
                                        new PersStatusFilter
                                            {
                                                Period = new Zeitraum(activity.Datum),
                                                Persons = persons
                                            });

            // Keyed by PersNr like the cast dictionary, so AddRow receives all status entries of
            // one person.
            var stat = (from n in sc
                        group n by n.PersNr
                        into sorted
                        select sorted).ToDictionary(n => n.Key);

            foreach (var contractGroup in byArea)
            {
                // Breaks only on a change from the previous area. Example: block numbers 1, 1, 2
                // put the first two tables on one page and the third on a new page.
                if (lastBlockNo.HasValue && lastBlockNo.Value != contractGroup.Key.BlockNo)
                {
                    doc.Elements.Add(new PageBreakElement(doc));
                }

                // Loop below reorders by the contract's own SortKey; OrderBy is stable, so
                // Vertrag.SortKey remains the tiebreaker for equal keys.
                List<ts_DataPersContractPerso> sort = contractGroup.OrderBy(c => c.Vertrag.SortKey).ToList();

                // Three columns match the cells AddRow fills; the first row becomes the header in
                // CreateHeader.
                var table = new TableElement(doc, 3, 1);
                // Keeps the table's font family, only setting size 8.
                table.Format.Font = new System.Drawing.Font(table.Format.Font.FontFamily, 8f);
                SetupCols(table);
                CreateHeader(table, contractGroup, activity);
                // currentPos counts every data row including N.N. rows; currentPersSortNr holds
                // the PersSort of the previous contract.
                int currentPos = 0;
                int currentPersSortNr = 0;
                foreach (ts_DataPersContractPerso contract in sort.OrderBy(n => n.SortKey))
                {
                    // Fills gaps in post numbers below 1000 when the department asks for empty
                    // permanent posts. Example: previous PersSort 3 and this one 6 add rows
                    // numbered 4 and 5 with "N.N." and advance currentPos by 2.
                    if (department.ShowEmptyPermanentPosts && contract.PersSort < 1000 && contract.PersSort > (currentPersSortNr + 1))
                    {
                        for (int i = currentPersSortNr + 1; i < contract.PersSort; i++)
                        {
                            RowElement newRow = table.AddNewRow();
                            newRow.Cells[0].Text = i.ToString();
                            newRow.Cells[2].Text = "N.N.";

                            currentPos++;
                        }
                    }
                    
                    currentPersSortNr = contract.PersSort;
                    // Incremented before AddRow, so the first numbered row shows 1.
                    currentPos++;
                    AddRow(table,
                           contract,
                           fromSql.GetOrDefault(contract.Vertrag.PersNr),
                           stat.GetOrDefault(contract.Vertrag.PersNr),
                           currentPos);
                }
                doc.Elements.Add(table);
                lastBlockNo = contractGroup.Key.BlockNo;
            }
        }

        /// <summary>
        /// Widths fit the cells AddRow fills: contract code with position, cast mark, then name
        /// with notes.
        /// </summary>
        private static void SetupCols(TableElement table)
        {
            table.Cols[0].ColWidth = 7;
            table.Cols[1].ColWidth = 3;
            table.Cols[2].ColWidth = 34;
        }

        /// <summary>
        /// Column 1 marks a cast person with "X", or "o" when the role's qualification category
        /// differs from the work area's. Column 2 holds the name, a tab, then role notes and
        /// absence text. Either lookup argument may be null when the person has no entries.
        /// </summary>
        private static void AddRow(TableElement table, ts_DataPersContractPerso contract,
                                   IEnumerable<ts_DataBesetzungData> cast, IEnumerable<ts_DataPersStatus> absentList, int currentPos)
        {
            RowElement row = table.AddNewRow();

            string roleNote = string.Empty;

            // Status names joined with "/", or empty when the person has no status entries.
            var absenceList = absentList != null ? absentList.JoinToString("/", a => a.StatusBez) : string.Empty;

            // Post numbers below 1000 append the running position; a code "A" at position 5 gives
            // "A5", while higher PersSort values show only the code.
            row.Cells[0].Text = contract.Vertrag.ContractType.InfoCode + (contract.PersSort < 1000 ? currentPos.ToString("N0") : string.Empty);

            if (cast != null)
            {
                var castCol = cast.ToList();
                // Only the first cast entry decides the mark and qualification check; notes below
                // are gathered from all entries.
                if (castCol.Any())
                {
                    if (castCol[0].BesetzungStd != null && castCol[0].BesetzungStd.RolleLtgD.Qualification != null)
                    {
                        if (contract.Arbeitsbereich.QualificationCategoryId != castCol[0].BesetzungStd.RolleLtgD.Qualification.QualificationCategoryId)
                        {
                            // A role outside the area's qualification category is noted by
                            // appending the qualification name to the absence text.
                            absenceList = absenceList.Add(castCol[0].BesetzungStd.RolleLtgD.Qualification.Name, "/");
                            row.Cells[1].Text = "o";
                        }
                        else
                        {
                            row.Cells[1].Text = "X";
                        }
                    }
                    else
                    {
                        // A cast entry without standard cast or qualification counts as a normal
                        // cast.
                        row.Cells[1].Text = "X";
                    }

                    roleNote = castCol.JoinToString("/", c => c.Note, JoinToStringOptions.RemoveEmpty);
                }
            }

            // Tab stop near the 34-wide column's end pushes notes and absences after the name.
            row.Cells[2].Tabstops.Add(new Tabstop(33));

            row.Cells[2].Text = contract.Vertrag.PersonDisplayValue + "\t" + roleNote.Add(absenceList,"/");
        }

        /// <summary>
        /// Header cell spans all columns; the tab stop at 43, just under the total width of 44,
        /// pushes the sum to the right edge. Background is the dark grey system color.
        /// </summary>
        private void CreateHeader(TableElement table, IGrouping<ts_DataArbeitsbereich, ts_DataPersContractPerso> contractGroup, ts_DataAuff activity)
        {
            CellElement headerCell = table.Rows[0].Cells[0];
            headerCell.ColSpan = table.Cols.Count;
            headerCell.Tabstops.Add(new Tabstop(43));
            
            var elem1 = new TextElement(table.Doc, contractGroup.Key.Name + "\t");

            var elements = new[] { elem1, SetWorkAreaSum(table.Doc, activity, contractGroup.Key) };
            
            headerCell.ChildElements.AddRange(elements);

            headerCell.Format.BackColor = m_colorService.GetSystemColor(SystemColorType.Darkgrey);
        }

        /// <summary>
        /// Returns an empty text element when no needs dictionary is loaded. Otherwise count comes
        /// from the cast manager and needed from the dictionary keyed by activity Snr and work area
        /// id; a missing key leaves needed at 0.
        /// </summary>
        private TextElement SetWorkAreaSum(TsDocument doc, ts_DataAuff activity,ts_DataArbeitsbereich workArea)
        {
            var textElement = new TextElement(doc);
            if (m_manager.WorkAreaNeedsDict != null)
            {
                int count = m_manager.CastPerAuffManager.GetActivityWorkAreaSum(activity, workArea);

                int needed;
                m_manager.WorkAreaNeedsDict.TryGetValue(new Tuple<int, int>(activity.Snr, workArea.ArbeitsbereichId),
                                                        out needed);

                // Example: count 5 and needed 6 give "5  (6)"; with needed 0 only the count is
                // shown.
                textElement.Text = needed > 0? string.Format("{1}  ({0})", needed,count): count.ToString("N0");

                // Black only when count is positive and equals needed; every other case, including
                // zero count or no recorded need, is red.
                if (count > 0 && needed > 0 && needed < count)
                {
                    textElement.Format.ForeColor = System.Drawing.Color.Red;
                }
                else if (count > 0 && needed > 0 && needed > count)
                {
                    textElement.Format.ForeColor = System.Drawing.Color.Red;
                }
                else if (count > 0 && needed == count)
                {
                    textElement.Format.ForeColor = System.Drawing.Color.Black;
                }
                else
                {
                    textElement.Format.ForeColor = System.Drawing.Color.Red;
                }
            }
            return textElement;
        }
        #endregion //Methods
    }
}
