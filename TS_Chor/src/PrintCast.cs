/*
 * Builds printable cast documents for a department: a time plan with formula columns and per-day
 * cells, a basic cast list per production role, and an activity cast list. Each builder walks the
 * manager's work-area contracts grouped by block number. Every block after the first starts on a
 * new page, and each block gets one table whose first column names the person and whose other
 * columns hold formula values, day entries or roles. Private helpers share the table setup
 * (default font, borders, column widths), the gray work-area header rows and the page setup. The
 * printing methods pass the finished document either to the resolved output service or to a PDF
 * exporter writing into a stream.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using Jalbeno.Chor.Forms;
using Jalbeno.Core;
using Jalbeno.Core.Documents;
using Jalbeno.Core.InversionOfControl;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.DataClasses.Formulas;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Perso;
using Jalbeno.DataClasses.Personal;
using Jalbeno.DataClasses.Plan;
using Jalbeno.Framework;
using Jalbeno.Framework.Annotations;
using Jalbeno.Framework.Aspose.Word.TsDocumentExporter;
using Jalbeno.Framework.Document;
using Jalbeno.Framework.Enums;
using Jalbeno.Framework.Extensions;
using Jalbeno.Framework.Forms.GridManager;
using static Jalbeno.Framework.Tools.ts_FileTools;
using Jalbeno.Perso;

// ReSharper disable PossibleMultipleEnumeration

namespace Jalbeno.Chor
{
    public static class PrintCast
    {
        #region consts+statics

        /// <summary>
        /// Text written into a role cell of the activity cast list whenever the person has any cast
        /// for that role; the cell stays empty otherwise.
        /// </summary>
        private const string CastCharacter = "X";

        /// <summary>
        /// Read once when the class is initialised and used as the table font and as the family for
        /// the 12pt bold page headers.
        /// </summary>
        private static readonly Font DefaultFont = ts_evt.DefaultFontTable;

        #endregion

        #region method

        /// <summary>
        /// Erstellt ein <see cref="TsDocument"/> mit den Daten aus dem
        /// <see cref="DepartmentTimePlanManager"/>.
        /// </summary>
        /// <returns>Das erstellte Dokument.</returns>
        [NotNull]
        public static TsDocument CreateDepartmentTimePlanDocument
            ([NotNull] DepartmentTimePlanManager manager)
        {
            Requires.NotNull(manager, nameof(manager));

            // Passing 0 columns keeps the page in portrait, because GetNewDocument switches to
            // landscape only above 20.
            var document = GetNewDocument(0);
            var first = true;
            
          
            // One page and one table per block number; the first flag suppresses the page break
            // before the first block so the document does not start with an empty page.
            foreach (var blockGroup in manager.CastPerAuffManager.WorkAreaContracts.GroupBy(n => n.Key.BlockNo))
            {
                if (!first)
                {
                    document.Elements.Add(new PageBreakElement(document));
                }
                first = false;
                document.Elements.Add(new TextElement(document, string.Format(Chor.Properties.Resources.PrintCast_Phrase_DepartmentTimePlanPageHeader, manager.Department, manager.Period))
                {
                    Format = new TsFormat
                    {
                        Font = new Font(DefaultFont.FontFamily, 12, FontStyle.Bold)
                    }
                });

                // The formula configuration is loaded per block, so every block table gets the
                // same formula columns, placed before the day columns.
                var columnsFormulaSet = new ts_DataFormulaConfiguration_C(ts_evt.aktConnection,manager.Department);
                var columnsFormulaCount = columnsFormulaSet.Count;
                
                var col = 1;
                var cols = manager.ColsCount();
                // Column layout: index 0 is the person, then one column per formula, then one per
                // day sub-column. GetTable creates only Rows[0], so the row added next becomes
                // Rows[1], which carries the day labels.
                var table = GetTable(document, cols + columnsFormulaCount+1);
                table.Rows.Add(new RowElement(document, table.Cols.Count, table));
               
                // Four cell formats cloned from the table format: left aligned for day cells,
                // italic for open-ended contracts, bold left aligned for day labels, and top
                // aligned for sub-column captions.
                var alignH= table.Format.Clone();
                alignH.HorizontalAlignment = HAlign.Left;
                var textItalic = table.Format.Clone();
                textItalic.Font = new Font(alignH.Font, FontStyle.Italic);
                var alignBoldH = table.Format.Clone();
                alignBoldH.HorizontalAlignment = HAlign.Left;
                alignBoldH.Font = new Font(table.Format.Font, FontStyle.Bold);
                var alignV = table.Format.Clone();
                alignV.VerticalAlignment = VAlign.Top;
                // Overrides the 35 set by GetTable for the name column in this layout only.
                table.Cols[0].ColWidth = 29;

                foreach (var elemnet in columnsFormulaSet)
                {
                    // Reset and Calculate must run before the rows are filled, because GetValue
                    // per contract reads the result of this calculation. Without Reset, results
                    // from an earlier block or call would carry over.
                    elemnet.Formula.Reset();
                    elemnet.Formula.Calculate(new CastCountingFormulaModel
                    {
                        Period = manager.Period,
                        ContractsWithCasts = manager.GetCastByContract(),
                        Department = manager.Department
                    },elemnet.FormulaParameter);

                    // Formula columns get a vertical code caption and a fixed narrow width of 5;
                    // col keeps counting across formulas into the day columns.
                    table.Rows[0].Cells[col].Text =elemnet.Code;
                    table.Rows[0].Cells[col].TextAngle = 90;
                    table.Cols[col].ColWidth = 5;
                    col++;
                }


                foreach (var col1 in manager.DayCols)
                {
                    var startCol = col;
                    foreach (var col2 in col1.Cols)
                    {
                        table.Rows[0].Cells[col].Text = col2.Caption;
                        table.Rows[0].Cells[col].Format = alignV;
                        table.Rows[0].Cells[col].TextAngle = 90;
                        // The day sub-columns share a total width of 140 split by the manager's
                        // column count; for example, 14 columns give 10 each.
                        table.Cols[col].ColWidth =140d/cols;
                        // Formats are reassigned rather than edited in place: the aligned format
                        // is shared by all captions, so it is cloned with the sub-column's font
                        // style before the colors are set on the copy.
                        table.Rows[0].Cells[col].Format = table.Rows[0].Cells[col].Format.Clone(col2.FontStyleAndColor.FontStyle);
                        table.Rows[0].Cells[col].Format.BackColor = col2.FontStyleAndColor.Colors.BackColor;
                        table.Rows[0].Cells[col].Format.ForeColor = col2.FontStyleAndColor.Colors.ForeColor;
                        col++;
                    }
                    // The day label goes into the first sub-column of the day and is spread over
                    // the day's sub-columns by the ColSpan below.
                    table.Rows[1].Cells[startCol].Format = alignBoldH;
                    // Two-line label: abbreviated weekday with a dot, a line break, then the short
                    // date in the current culture.
                    table.Rows[1].Cells[startCol].Text = col1.Day.ToString("ddd.\n") + col1.Day.ToString("d");
                    if(col1.BackColor != Color.Empty)
                    {
                        table.Rows[1].Cells[startCol].Format = table.Rows[1].Cells[startCol].Format.Clone(col1.BackColor);

                    }
                 
                    // A day with no sub-columns leaves col unchanged; Math.Max keeps the span at
                    // least 1 in that case.
                    table.Rows[1].Cells[startCol].ColSpan = Math.Max(col - startCol,1);
                }

                foreach (var workAreaGroup in blockGroup)
                {
                    AddWorkAreaRow(table, workAreaGroup);
                    // Contracts with PersSort below 1000 form group 1 (numbered permanent posts)
                    // and are printed before group 2, the rest. Enumeration order inside each
                    // group is kept.
                    foreach (var priorityGroups in workAreaGroup.GroupBy(n => n.PersSort < 1000 ? 1 : 2).OrderBy(n => n.Key))
                    {
                        // Reset per group, so gap filling only looks at sort numbers within the
                        // numbered posts.
                        int lastPersSort = 0;
                        foreach (var persContractPerso in priorityGroups)
                        {
                            // Fills holes in the numbering with placeholder rows when the
                            // department wants empty permanent posts shown. Example: lastPersSort
                            // 2 followed by PersSort 5 adds rows "3. N.N." and "4. N.N."; a first
                            // contract with PersSort 3 adds rows 1 and 2.
                            if (manager.Department.ShowEmptyPermanentPosts && persContractPerso.PersSort < 1000 && persContractPerso.PersSort > lastPersSort + 1)
                            {
                                for (int tmpSort = lastPersSort + 1; tmpSort < persContractPerso.PersSort; tmpSort++)
                                {
                                    var tmpRow = new RowElement(document, table.Cols.Count, table);
                                    table.Rows.Add(tmpRow);
                                    tmpRow.Cells[0].Text = tmpSort + ". N.N.";
                                }
                            }
                            // Also set for contracts that did not trigger gap filling, so the next
                            // gap is measured from this contract's number.
                            lastPersSort = persContractPerso.PersSort;
                            var row = new RowElement(document, table.Cols.Count, table);
                            table.Rows.Add(row);
                            // Open-ended contracts are marked by an italic name cell.
                            if (persContractPerso.Vertrag.ContractType.VArt == ts_DataPersContractType.ts_VArt.unbefristet)
                            {
                                row.Cells[0].Format = textItalic;
                            }

                            // Numbered posts show info code, post number and person. Example: info
                            // code "A", PersSort 3 and person "Name" give "A3. Name"; PersSort 0
                            // omits the number.
                            if (priorityGroups.Key == 1)
                            {
                                var infocode = persContractPerso.Vertrag.ContractType.InfoCode;
                                if (persContractPerso.PersSort > 0)
                                {
                                    infocode = infocode + persContractPerso.PersSort + ". ";
                                }
                                infocode = infocode + persContractPerso.Vertrag.PersonDisplayValue;
                                row.Cells[0].Text = infocode;
                            }
                            else
                            {
                                row.Cells[0].Text = persContractPerso.Vertrag.ContractType.InfoCode
                                    .AddWithSpace(persContractPerso.Vertrag.PersonDisplayValue);
                            }

                            // col was left after the last header column, so it is reset to the
                            // first formula column for each data row.
                            col = 1;

                            foreach (ts_DataFormulaConfiguration element in columnsFormulaSet)
                            {
                                // Reads the value computed by the Calculate call before the rows
                                // were built, for this row's contract.
                                row.Cells[col].Value = element.Formula.GetValue(persContractPerso.Vertrag);
                                col++;
                            }

                            // Walks the same DayCols and Cols order as the header, so each entry
                            // lands under its caption.
                            foreach (var col1 in manager.DayCols)
                            {
                                foreach (var col2 in col1.Cols)
                                {
                                    // The manager supplies both the text pieces and the cell style
                                    // for one sub-column and contract; the text may be null,
                                    // giving an empty cell.
                                    var textFunction = manager.CastTextFunction(col2, persContractPerso);
                                    if (textFunction.Text != null)
                                    {
                                        foreach (var formattedText in textFunction.Text)
                                        {
                                            // Each formatted piece becomes its own child element,
                                            // with IsLine set to false, so several pieces can
                                            // share one cell.
                                            var tmp = new TextElement(document, formattedText.Text)
                                            {
                                                IsLine = false
                                            };
                                         
                                            if (formattedText.Format != null)
                                            {
                                                // Adds the piece's font style to the element's
                                                // existing style with a bitwise OR instead of
                                                // replacing it; for example, bold plus italic gives
                                                // bold italic.
                                                var style = tmp.Format.Font.Style | formattedText.Format.Font.GetFontStyle();
                                                tmp.Format.Font = new Font(tmp.Format.Font, style);
                                            }
                                            row.Cells[col].ChildElements.Add(tmp);
                                        }
                                    }
                                    // Set for every day cell, then cloned with a background color
                                    // only when the style has one, so the shared alignH instance
                                    // is never changed.
                                    row.Cells[col].Format = alignH;
                                    var cellStyle = textFunction.CellStyle;
                                    if (cellStyle.BackColor != Color.Empty)
                                    {
                                        
                                        row.Cells[col].Format = row.Cells[col].Format.Clone(textFunction.CellStyle.BackColor);
                                    }
                                    col++;
                                }
                            }

                        }
                    }
                }
                // The table is added only after all its rows are built, so each block's header
                // text comes before its table.
                document.Elements.Add(table);
            }
            return document;
        }

        /// <summary>
        /// Druckt den DepartmentTimePlan als PDF Dokument.
        /// </summary>
        /// <param name="manager">The <see cref="DepartmentTimePlanManager"/>.</param>
        /// <param name="stream">The Stream.</param>
        [UsedImplicitly]
        public static void PrintDepartmentTimePlanAsPdf
            ([NotNull] DepartmentTimePlanManager manager, Stream stream)
        {
            Requires.NotNull(manager, nameof(manager));
            // Builds the same document as the time plan print, but writes it as PDF into the given
            // stream instead of going through the output service.
            var document = CreateDepartmentTimePlanDocument(manager);
            ITsDocumentExporter exporter = new TsDocumentToAsposeWordsPdfExporter();
            exporter.Save(document, stream);
        }

        /// <summary>
        /// Druckt den DepartmentTimePlan.
        /// </summary>
        /// <param name="manager">The <see cref="DepartmentTimePlanManager"/>.</param>
        /// <param name="format">The Format.</param>
        public static void PrintDepartmentTimePlan([NotNull] DepartmentTimePlanManager manager, FileFormat format)
        {
            Requires.NotNull(manager, nameof(manager));
            var document = CreateDepartmentTimePlanDocument(manager);
            // The caller chooses the file format; the save is handed to the resolved output
            // service.
            SaveAndShow(document, format);
        }

        /// <summary>
        /// Prints which person is cast in which role, with one column per role and a count row at
        /// the end of each block table. With a template, the template's path, file format and field
        /// converter are used and the built-in page headers are left out.
        /// </summary>
        public static void PrintBasicCastList(BasicCastPrintInformation information)
        {
            BasicCastPerPersonManager manager = information.Manager;
            ts_DataTemplate template = information.Template;

            var fileFormat = FileFormat.PDF;
            // Landscape only when the manager has more than 20 roles in total, even though each
            // block table may show fewer roles after filtering.
            var document = GetNewDocument(manager.Rols.Length);
            if (template != null)
            {
                document.TemplatePath = template.GetDokPath();
                fileFormat = template.FileFormat;
                document.FieldConverter = information.Converter;
            }
            var first = true;
            // Sorting by the work area's Sort before grouping fixes both the block order and the
            // order of work areas inside a block, because GroupBy keeps the order in which keys
            // and items first appear.
            foreach (var blockGroup in manager.WorkAreaContracts.OrderBy(n => n.Key.Sort).GroupBy(n => n.Key.BlockNo))
            {
                if (!first)
                {
                    document.Elements.Add(new PageBreakElement(document));
                }
                first = false;

                if (template == null)
                {
                    document.Elements.Add(new TextElement(document, string.Format(Chor.Properties.Resources.PrintCast_Phrase_BasicCastListPageHeader, manager.Department, manager.Season))
                    {
                        Format = new TsFormat
                        {
                            Font = new Font(DefaultFont.FontFamily, 12, FontStyle.Bold)
                        }
                    });
                    document.Elements.Add(new TextElement(document, manager.Production.ToString())
                    {
                        Format = new TsFormat
                        {
                            Font = new Font(DefaultFont.FontFamily, 12, FontStyle.Bold)
                        }
                    });
                }

                // Keeps only the roles relevant to this block: roles with no work-area group
                // always stay, and the others stay if their group is linked in the cache to one of
                // the block's work areas.
                var workareasOfBlock = new HashSet<ts_DataArbeitsbereich>(blockGroup.Select(n => n.Key));
                var workAreaGroupt = new HashSet<ts_DataABGruppe>(ts_evt.BasicCache.GetData_C<ts_DataABGruppe_AB_C>(ts_BasicData.ABGruppe_AB)
                    .Where(n => workareasOfBlock.Contains(n.AB))
                    .Select(n => n.WorkAreaGroup));
                var rols = manager.Rols.Where(n => n.ABGruppe == null || workAreaGroupt.Contains(n.ABGruppe)).ToArray();


                var table = GetTableAutoColWidth(document, rols.Length + 1);
                // One entry per role for the whole block; the count of each work area is added to
                // it after that work area's rows.
                var sums = new string[rols.Length];


                FormatCols(rols, table);
                foreach (var workAreaGroup in blockGroup)
                {
                    AddWorkAreaRow(table, workAreaGroup);
                    // Fresh counters per work area; only first casts are counted, for example
                    // UnderstudyPosition 0 counts and 1 does not.
                    var summ = new int[rols.Length];

                    foreach (var persContractPerso in workAreaGroup)
                    {
                        var row = new RowElement(document, table.Cols.Count, table);
                        table.Rows.Add(row);
                        if (information.WithNotes)
                        {
                            // The notes variant shows the display name; otherwise the person is
                            // formatted with the name format of the work area's roster kind.
                            row.Cells[0].Text = persContractPerso.Vertrag.PersonDisplayValue;
                        }
                        else
                        {
                            row.Cells[0].Text = string.Format(persContractPerso.Vertrag.ContractPerso.Arbeitsbereich.DienstplanArten.NameFormat,persContractPerso.Vertrag.Person);
                        }
                        for (var i = 0; i < rols.Length; i++)
                        {
                            var cast = manager.GetCast(rols[i], persContractPerso.Vertrag.Person);
                            if (cast != null)
                            {
                                if (cast.UnderstudyPosition == 0)
                                {
                                    summ[i]++;
                                }
                                // The cell shows the cast position counted from 1; with WithNotes,
                                // the cast's note is appended by AddWithBrackets.
                                row.Cells[i + 1].Text = CastCaption(cast.UnderstudyPosition).AddWithBrackets(information.WithNotes ? cast.Note : string.Empty);
                            }

                        }

                    }
                    for (var i = 0; i < rols.Length; i++)
                    {
                        // Passes this work area's count to Add with "/" as separator, in the order
                        // in which the work areas appear in the block.
                        sums[i] = sums[i].Add(summ[i].ToString(), "/");
                    }
                }
                // The count row's first cell is left empty; the row is appended after all work
                // areas of the block.
                var sumRow = new RowElement(document, table.Cols.Count, table);
                for (var i = 0; i < rols.Length; i++)
                {
                    sumRow.Cells[i + 1].Text = sums[i];
                }
                table.Rows.Add(sumRow);
                document.Elements.Add(table);
            }
            SaveAndShow(document,fileFormat);
        }

        /// <summary>
        /// Marks with CastCharacter every person who has a cast in a role of the activity. Rows of
        /// each work area are grouped by contract kind in descending order of the VArt value.
        /// </summary>
        public static void PrintActivityCastList(ActivityDepartmentCastPerRoleManager manager)
        {
            var document = GetNewDocument(manager.Rols.Length);
            var first = true;
            foreach (var blockGroup in manager.WorkAreaContracts.GroupBy(n => n.Key.BlockNo))
            {
                if (!first)
                {
                    document.Elements.Add(new PageBreakElement(document));
                }
                first = false;

                document.Elements.Add(new TextElement(document, string.Format(Chor.Properties.Resources.PrintCast_Phrase_ActivityCastListPageHeader, manager.Department))
                {
                    Format = new TsFormat
                    {
                        Font = new Font(DefaultFont.FontFamily, 12, FontStyle.Bold)
                    }
                });
                document.Elements.Add(new TextElement(document, manager.Activity.ToString())
                {
                    Format = new TsFormat
                    {
                        Font = new Font(DefaultFont.FontFamily, 12, FontStyle.Bold)
                    }
                });

                var workareasOfBlock = new HashSet<ts_DataArbeitsbereich>(blockGroup.Select(n => n.Key));
                var workAreaGroupt = new HashSet<ts_DataABGruppe>(ts_evt.BasicCache.GetData_C<ts_DataABGruppe_AB_C>(ts_BasicData.ABGruppe_AB)
                    .Where(n => workareasOfBlock.Contains(n.AB))
                    .Select(n => n.WorkAreaGroup));
                // Same role filter as in the basic cast list: roles without a work-area group plus
                // those linked to the block's work areas.
                var rols = manager.Rols.Where(n => n.ABGruppe == null || workAreaGroupt.Contains(n.ABGruppe)).ToArray();


                var table = GetTableAutoColWidth(document, rols.Length + 1);
                FormatCols(rols, table);
                foreach (var workAreaGroup in blockGroup)
                {
                    AddWorkAreaRow(table, workAreaGroup);

                    // Groups by contract kind and orders by the enum value descending, so higher
                    // VArt values come first; order inside a group is kept.
                    foreach (var group in workAreaGroup.GroupBy(gr=>gr.Vertrag.ContractType.VArt).OrderByDescending(gr => gr.Key))
                    {
                        foreach (var persContractPerso in group)
                        {
                            var row = new RowElement(document, table.Cols.Count, table);
                            table.Rows.Add(row);
                            row.Cells[0].Text = persContractPerso.Vertrag.PersonDisplayValue;
                            for (var i = 0; i < rols.Length; i++)
                            {
                                // Only whether a cast exists matters here; its position and note
                                // are not printed.
                                var cast = manager.GetCast(rols[i], persContractPerso.Vertrag.Person);
                                if (cast != null)
                                {
                                    row.Cells[i + 1].Text = CastCharacter;
                                }
                            }
                        }
                    }
                }
                document.Elements.Add(table);
            }
            SaveAndShow(document, FileFormat.PDF);
        }

        /// <summary>
        /// Creates a bordered table with one header row of height 35 and a name column of width 35.
        /// A default column width is set only when colwidth is positive, so the -1 default keeps
        /// the table's own default.
        /// </summary>
        private static TableElement GetTable(TsDocument document, int colsCout, int colwidth = -1)
        {
            // One first row: the callers write the column captions into Rows[0].
            var table = new TableElement(document, colsCout, 1)
            {
                Format = {Font = DefaultFont}
            };
            if (colwidth > 0)
            {
                table.DefaultColWidth = colwidth;
            }
            table.Cols[0].ColWidth = 35;
            table.Rows[0].RowHeight = 35;
            table.Format.Border.SetForAllDefault();
            return table;
        }

        private static TableElement GetTableAutoColWidth(TsDocument document, int colsCout)
        {
            // Caps the computed width at 14. Example: 7 columns give 150/7 = 21, capped to 14; 25
            // columns give 240/25 = 9.
            return GetTable(document, colsCout, GetColwith(colsCout)>14? 14 : GetColwith(colsCout));
        }

        /// <summary>
        /// Writes the role names as rotated, bold captions into the header row, starting at column
        /// 1 because column 0 holds the person names.
        /// </summary>
        private static void FormatCols(ts_DataBesetzungStd[] rols, TableElement table)
        {
            for (var i = 0; i < rols.Length; i++)
            {
                table.Rows[0].Cells[i + 1].Text = rols[i].Rolle;
                table.Rows[0].Cells[i + 1].TextAngle = 90;
                // The cell's format font is replaced by a bold copy of that same font, so size and
                // family stay.
                table.Rows[0].Cells[i + 1].Format.Font = new Font(table.Rows[0].Cells[i + 1].Format.Font, FontStyle.Bold);
            }
        }

        /// <summary>
        /// Adds a gray, bold row with the work area's name, spanning the whole table, as a section
        /// header before the work area's people.
        /// </summary>
        private static void AddWorkAreaRow(TableElement table, IGrouping<ts_DataArbeitsbereich, ts_DataPersContractPerso> workArea)
        {
            var headerone = new RowElement(table.Doc, table.Cols.Count, table);
            table.Rows.Add(headerone);
            // Count over the columns as IElement sequence, giving the number of columns so the
            // single cell covers the full width.
            headerone.Cells[0].ColSpan = table.Cols.Count<IElement>();
            headerone.Cells[0].Text = workArea.Key.Bezeichnung;
            headerone.Format.BackColor = Color.LightGray;
            headerone.Format.Font = new Font(headerone.Format.Font, FontStyle.Bold);
        }

        private static string CastCaption(int understudy)
        {
            // Positions count from 0 in the data and from 1 in print: position 0 gives "1" and
            // position 2 gives "3".
            return (understudy + 1).ToString();
        }

        /// <summary>
        /// Integer width per column: 150 shared for up to 20 columns, 240 shared for more (matching
        /// the wider landscape page), capped at 30. A count of 0 or less returns 20 to avoid
        /// dividing by zero. Example: 4 columns give 37, capped to 30; 21 columns give 11.
        /// </summary>
        private static int GetColwith(int cols)
        {
            var colwith = 20;
            if (cols > 0)
            { 
                colwith = (cols > 20 ? 240 : 150) / cols;
                if (colwith > 30)
                {
                    colwith = 30;
                }
            }
            return colwith;
        }

        [NotNull]
        private static TsDocument GetNewDocument(int cols)
        {
            // A4 with fixed margins; landscape above 20 columns, matching the threshold of
            // GetColwith.
            var document = new TsDocument
            {
                PageMargins = { Left = 14, Right = 8, Top = 10, Bottom = 10 },
                PaperKind = PaperKind.A4,
                Landscape = cols > 20
            };
            var documentBuilder = Dependency.Resolve<IDocumentBuilder>();
            // The footer comes from the resolved document builder, so every document built here
            // gets the same default footer.
            documentBuilder.SetFooterDefault(document);
            return document;
        }

        private static void SaveAndShow(TsDocument document, FileFormat fileFormat)
        {
            var outputService = Dependency.Resolve<IDocumentOutputService>();
            // Every print goes to the resolved output service under the fixed name "Chor" in the
            // given format.
            outputService.SaveDocument(fileFormat: fileFormat,
                                    name: "Chor",
                                    document: document);
        }
        #endregion
    }
}
