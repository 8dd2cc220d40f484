/*
 * Builds a printable performance list for one department and period. GetDocument first calls
 * LoadData to build a DepartmentTimePlanManager, then BuildDocument turns it into a TsDocument.
 * The document has a header text and a table with a pair of columns per activity: a narrow mark
 * cell and a wider name cell. Rows are grouped by work area, with one row per contract.
 * FillContractRow marks each cell from the actual casting, or else from the production's basic
 * cast, and appends any absence notes. No state is kept between calls, because every call builds
 * new manager, lookup and document objects.
 */
#region

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Jalbeno.Chor;
using Jalbeno.Chor.Forms;
using Jalbeno.Core;
using Jalbeno.Core.Forms;
using Jalbeno.Core.Interfaces;
using Jalbeno.Core.InversionOfControl;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Perso;
using Jalbeno.DataClasses.Personal;
using Jalbeno.Framework;
using Jalbeno.Framework.Annotations;
using Jalbeno.Framework.Document;
using Jalbeno.Framework.Extensions;
using Jalbeno.Framework.Tools;
using DayColSet = Jalbeno.Chor.DayColSet;
using Zeitraum = Jalbeno.Framework.Tools.Zeitraum;
using Resources = Jalbeno.Core.Forms.Properties.Resources;

#endregion

namespace Jalbeno.Orchester.Forms
{
    [UsedImplicitly]
    public class PerformanceListReportBuilder
    {

        /// <summary>
        /// One basic-cast entry for a person and production; these entries are later grouped into a
        /// lookup keyed by person and production.
        /// </summary>
        private class PersonsBasicCastInformation
        {
            public ts_DataPersonal Person;
            public ts_DataStueck Production;
            /// <summary>
            /// Set when the entry's understudy position is greater than zero.
            /// </summary>
            public bool IsUnderstudy;
        }

        /// <summary>
        /// LoadData reads settings.Department.Gruppe, so settings.Department must not be null when
        /// this is called.
        /// </summary>
        public TsDocument GetDocument(Zeitraum period, PerformanceListReportSettings settings)
        {
            DepartmentTimePlanManager data = LoadData(period, settings);
            return BuildDocument(data, settings);
        }

        private TsDocument BuildDocument(DepartmentTimePlanManager data, PerformanceListReportSettings settings)
        {
            var document = new TsDocument
            {
                Landscape = settings.IsInLandscape
            };

            // Header Text
            string headerText = string.Format(Resources.PerformanceListReportBuilder_HeaderText,
                 data.Department.Name, data.Period.PrettyPrint(string.Empty));
            var text = new TextElement(document)
            {
                Text = headerText
            };
            document.Elements.Add(text);

            // A null ActivityTypes means no filtering. An empty list gives an empty set that
            // matches nothing, so the no-data text is shown.
            var activityTypeSet = settings.ActivityTypes == null ? null : settings.ActivityTypes.ToHashSet();

            // Flattens the columns of all days in their existing order and drops columns that have
            // no Activity.
            var activityCols = (from d in data.DayCols
                                from c in d.Cols
                                where c.Activity != null && (activityTypeSet == null || activityTypeSet.Contains(c.Activity.AuffTyp))
                                select c).ToList();
            // Each activity takes two table columns; for example, 3 activities give 6 columns,
            // paired as 0/1, 2/3 and 4/5.
            int colCount = activityCols.Count * 2;
            // With no matching activity the document holds only the header and the no-data text,
            // and no table is added.
            if (colCount == 0)
            {
                text = new TextElement(document)
                {
                    Text = Resources.PerformanceListReportBuilder_NoDataText
                };
                document.Elements.Add(text);
                return document;
            }

            // Loads basic-cast roles only for the productions in the chosen columns, the manager's
            // season, the department's group and the persons the cast manager knows, and only from
            // the first cast.
            var basicCastData = new ts_DataBesetzungStdSoli_C(
                    ts_evt.aktConnection,
                    new BasicCastFilter
                    {
                        Productions = activityCols.Select(ac => ac.Activity.Stueck),
                        Season = data.Season,
                        OwnerGroup = data.Department.Gruppe,
                        OnlyFirstCast = true,
                        Persons = data.CastPerAuffManager.Personen
                    });
            basicCastData.LoadRoles();

            // Value is true only if every entry of that person for that production is an
            // understudy entry; a single regular entry makes it false, which later prints "X"
            // instead of "E".
            Dictionary<Tuple<ts_DataPersonal, ts_DataStueck>, bool> personsBasicCastLookup =
                GetPersonsBasicCastInformation(basicCastData)
                    .GroupBy(i => Tuple.Create(i.Person, i.Production))
                    .ToDictionary(g => g.Key, g => g.All(i => i.IsUnderstudy));

            var table = new TableElement(document, colCount);
            table.Format.Border.SetForAll(TsBorder.TsBorderStyle.Single, Color.Black, 0.2);
            // Row 0 gets the date and row 1 gets the start time, type short name and production
            // title; both cells span the activity's two columns.
            var headerRows = table.AddNewRows(2);
            int col = 0;
            var activityLookup = new Dictionary<int, ts_DataAuff>();
            foreach (var activityCol in activityCols)
            {
                var activity = activityCol.Activity;
                activityLookup.Add(col, activity);
                // Setzt Breitenverhältnis der Spalten.
                table.Cols[col].ColWidth = 7;
                table.Cols[col + 1].ColWidth = 40;

                CellElement headerCell = headerRows[0].Cells[col];
                headerCell.Text = activity.Datum.ToString("ddd. dd.MM.");
                headerCell.ColSpan = 2;

                CellElement headerCell2 = headerRows[1].Cells[col];
                headerCell2.Text = activity.Start.ToString("HH:mm") + " " + activity.AuffTyp.ShortPrintName +
                                  " " + activity.Stueck.Titel;
                headerCell2.ColSpan = 2;
                col += 2;
            }

            // Work areas are ordered by their Sort value, then by Name.
            var contractsByWorkArea = from c in data.CastPerAuffManager.Contracts
                                      group c by c.Arbeitsbereich into g
                                      orderby g.Key.Sort, g.Key.Name
                                      select g;
            bool isFirstWorkArea = true;
            foreach (var contracts in contractsByWorkArea)
            {
                // Inserts an empty spacer row between work-area groups, but not before the first
                // one.
                if (!isFirstWorkArea)
                {
                    table.AddNewRow();
                }

                ts_DataArbeitsbereich workArea = contracts.Key;
                AddWorkAreaRows(data, table, colCount, workArea, contracts, activityCols, personsBasicCastLookup);
                isFirstWorkArea = false;
            }

            document.Elements.Add(table);
            return document;
        }

        /// <summary>
        /// Adds one separator row naming the work area, then one row per contract, sorted by
        /// PersSort and then by last name.
        /// </summary>
        private static void AddWorkAreaRows(DepartmentTimePlanManager data, TableElement tableElement, int colCount, ts_DataArbeitsbereich workArea, IEnumerable<ts_DataPersContractPerso> contracts, List<ActivityOrPeriodCol> activityCols, Dictionary<Tuple<ts_DataPersonal, ts_DataStueck>, bool> personsBasicCastLookup)
        {
            // Add workarea seperator row
            RowElement workAreaRow = tableElement.AddNewRow();
            
            // Only the odd name columns get the work-area name; with colCount 6, col takes the
            // values 0, 2 and 4, which fills cells 1, 3 and 5.
            for (int col = 0; col < colCount; col += 2)
            {
                workAreaRow.Cells[col + 1].Text = workArea.Name;
            }
            
            contracts = contracts.OrderBy(c => c.PersSort).ThenBy(c => c.Vertrag.Person.Nachname);
            // Add row per contract
            foreach (var contract in contracts)
            {
                RowElement contractRow = tableElement.AddNewRow();
                FillContractRow(data, activityCols, contract, personsBasicCastLookup, contractRow);
            }
        }

        /// <summary>
        /// Walks the activities in the same order as the header, so col stays aligned with the
        /// header pairs: even cells get the mark and odd cells get the name.
        /// </summary>
        private static void FillContractRow(DepartmentTimePlanManager data, IEnumerable<ActivityOrPeriodCol> activityCols, ts_DataPersContractPerso contract, Dictionary<Tuple<ts_DataPersonal, ts_DataStueck>, bool> personsBasicCastLookup, RowElement contractRow)
        {
            int col = 0;
            foreach (var activityCol in activityCols)
            {
                TextElement item = null;
                // A null result means the person has no cast entry for this activity, and the
                // basic-cast fallback below is used instead.
                var cast = data.CastPerAuffManager.GetCast(activityCol.Activity, contract.Vertrag.Person);
                if (cast != null)
                {
                    item = new TextElement(contractRow.Doc)
                    {
                        Text = "X",
                        IsLine = false
                    };

                    // If all entries are canceled, the X is struck out. If all entries are cover
                    // or canceled and at least one is cover, the X is italic. If any entry is
                    // neither cover nor canceled, a plain X is shown.
                    if (cast.All(c => c.IsCover || c.IsCanceled))
                    {
                        if(cast.All(c => c.IsCanceled))
                        {
                            item.Format.Font = new Font(item.Format.Font, FontStyle.Strikeout);
                        }
                        else if (cast.Any(c => c.IsCover))
                        {
                            item.Format.Font = new Font(item.Format.Font, FontStyle.Italic);
                        }
                    }
                }
                else 
                {
                    // Kommt der Schauspieler in den BasicCast?
                    Tuple<ts_DataPersonal, ts_DataStueck> key = Tuple.Create(contract.Vertrag.Person, activityCol.Activity.Stueck);
                    bool isUnderstudy;
                    // No entry in the lookup leaves the mark cell empty; otherwise "E" marks an
                    // understudy-only basic cast and "X" marks a regular one.
                    if(personsBasicCastLookup.TryGetValue(key, out isUnderstudy))
                    {
                        item = new TextElement(contractRow.Doc)
                        {
                            Text = isUnderstudy ? "E" : "X",
                            IsLine = false
                        };
                    }

                }

                if (item != null)
                {
                    contractRow.Cells[col].ChildElements.Add(item);
                }

                // Abwesenheit
                GridCellSettings dispNotes = new GridCellSettings();
                // Fills dispNotes with the absence information for this column and contract; it is
                // passed by ref so the method can write into it.
                data.GetAbsentEntry(activityCol, contract, ref dispNotes);
                // The person's name goes into every activity's name cell, whether or not the
                // person is cast.
                item = new TextElement(contractRow.Doc)
                {
                    Text = contract.Vertrag.Person.ToString("NS"),
                    IsLine = false
                };
                contractRow.Cells[col + 1].ChildElements.Add(item);
                // Absence fragments are written after the name, inside parentheses, each as its
                // own text element so it can keep its own font style.
                if (dispNotes.Text != null && dispNotes.Text.Count > 0)
                {
                    contractRow.Cells[col + 1].ChildElements.Add(new TextElement(contractRow.Doc, "(")
                    {
                        IsLine = false
                    });
                    foreach (FormattedText formatedText in dispNotes.Text)
                    {
                        item = new TextElement(contractRow.Doc, formatedText.Text)
                        {
                            IsLine = false
                        };
                        if (formatedText.Format != null)
                        {
                            // ORs the fragment's style into the current style, so bold or italic
                            // are added without removing the existing style.
                            var fontStyle = item.Format.Font.Style | formatedText.Format.Font.GetFontStyle();
                            item.Format.Font = new Font(item.Format.Font, fontStyle);
                        }

                        contractRow.Cells[col + 1].ChildElements.Add(item);
                    }

                    contractRow.Cells[col + 1].ChildElements.Add(new TextElement(contractRow.Doc, ")")
                    {
                        IsLine = false
                    });
                }
                col += 2;
            }
        }

        /// <summary>
        /// Soli entries without Person1 are skipped; each remaining entry gives one record with its
        /// production taken from BesetzungStd.
        /// </summary>
        private IEnumerable<PersonsBasicCastInformation> GetPersonsBasicCastInformation(IEnumerable<ts_DataBesetzungStdSoli> basicCastSoliData)
        {
            return from besetzungStdSoli in basicCastSoliData
                   where besetzungStdSoli.Person1 != null
                   select new PersonsBasicCastInformation()
                   {
                       Person = besetzungStdSoli.Person1,
                       Production = besetzungStdSoli.BesetzungStd.Stueck,
                       IsUnderstudy = besetzungStdSoli.UnderstudyPosition > 0
                   };
        }

        private DepartmentTimePlanManager LoadData(Zeitraum period, PerformanceListReportSettings settings)
        {
            IEnsembleCastViewSettings castSettings;
            // Modul ORCH uses the orchestra cast view settings; every other module falls back to
            // the choir settings.
            if( settings.Department.Gruppe.Modul != ts_Module.ORCH)
            {
                castSettings = Dependency.Resolve<ChorCastViewSettings>();
            } else
            {
                castSettings = Dependency.Resolve<OrchestraCastViewSettings>();
            }
            
            // Among the notes, only role notes are shown, and ensemble casts are displayed by
            // name.
            var dispSettings = new CollectivDispositionSettings
            {
                DisplayBonus = false,
                DisplayCastNotes = false,
                DisplayRoleNotes = true,
                DisplayCastStatus = false,
                EnsembleCastDisplayStyle = EnsembleCastDisplayStyle.Name
            };


            // Passes in the department, the chosen cast view settings, the resolved cast service,
            // the period, the display settings and the selected work areas; loading happens here,
            // before BuildDocument reads the result.
            var data = new DepartmentTimePlanManager(settings.Department,
                                                     castSettings,
                                                     Dependency.Resolve<ICastService>(), period,
                                                     null,
                                                     dispSettings,
                                                     settings.WorkAreas, false, false);
            return data;
        }
    }
}
