/*
 * Drives the persons report of the started chorus program from start to end. It inserts one person
 * with her chorus group and rights, a department with a work area, two time accounts, a report
 * with one column, a contract and one duty roster entry. It then opens the report view from the
 * Output menu, sets the period and the department, and clicks Show. DeleteData removes every row
 * in the key range before the inserts and again in a finally block, so a rerun starts clean. Texts
 * flattens the rendered preview into strings, which are compared against one expected array after
 * the UI work.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Jalbeno.Core;
using Jalbeno.Core.Forms;
using Jalbeno.Core.Forms.Plan;
using Jalbeno.Core.Forms.Views;
using Jalbeno.Core.InversionOfControl;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Perso;
using Jalbeno.DataClasses.Personal;
using Jalbeno.DataClasses.Security;
using Jalbeno.Framework.Tools;
using Jalbeno.Tests.Start;
using Xunit;
using static Jalbeno.Tests.Kontakt.PersonJobTests;
using static Jalbeno.Tests.Start.ProgramWindow;

namespace Jalbeno.Tests.Chor
{
    /// <summary>The persons reports (Output, registered by ChorModule) in the started chorus program; keys 854000-854999.</summary>
    [Collection(ProgramStart.Collection)]
    public class PersonsReportTests
    {
        /// <summary>
        /// Removes the test rows whose key lies in the range, table by table in the listed order:
        /// duty roster entries and contract parts come first and the person comes last.
        /// </summary>
        private static void DeleteData(TsDBA db)
        {
            TestRows.Delete(db, 854000, 854999, "DienstplanEintrag:ContractID", "PersContractPerso:ContractID", "PersContract:ContractID", "PersContractType:VorlagenId", "PersoParameter:PersoParameterID", "RapportSpalte:RapportSpalteID",
                                                "Rapport:RapportID", "Zeitkonten:ZeitKtoNr", "AB:ABId", "DienstplanArten:DienstplanArtenId", "UserGruppe:UserGruppeID", "ModuleGroup:GruppeID", "Personal:PersNr");
        }

        /// <summary>
        /// The view opened from its menu entry offers the time sheet; with March 2053 and the chorus department chosen it lists
        /// the chorus member's contract, and "Show" puts her time sheet (her name, her two hours worked over the regular ones
        /// on 5 March) into the preview.
        /// </summary>
        [Fact]
        public void PersonsReportShowsTheTimeSheetOfAChorusMember()
        {
            // Guarded runs inside Result, and the strings given to Hand at the end are what the
            // assert compares.
            string[] result = Result(() => Guarded(() =>
            {
                IShell shell = ProgramStart.Start(new RecordingMessageService(), new[] { JalbenoProduct.Chor, JalbenoProduct.Artistic });
                // This is registered after the start and before the menu click builds the report,
                // so the report gets NoFormulaInformation as its formula information repository.
                Dependency.Register<Jalbeno.DataClasses.Perso.Report.IFormulaInformationRepository, Jalbeno.Tests.Perso.PersoTests.NoFormulaInformation>();
                TsDBA db = ts_evt.aktConnection;
                // Clears rows left by an earlier run before the same keys are inserted again.
                DeleteData(db);
                db.ExecuteNonQuery("INSERT INTO Personal (PersNr, Vorname, Nachname, Suchname) VALUES (854001, 'Clara', 'Coro', 'Coro, Clara')");
                db.ExecuteNonQuery("INSERT INTO ModuleGroup (GruppeID, Name, Modul, Publish, Aktiv) VALUES (854001, 'Choir', @p0, TRUE, TRUE)", (int)ts_Module.Choir);
                db.ExecuteNonQuery("INSERT INTO UserGruppe (UserGruppeID, UserName, GruppeID, Berechtigungsbereich, Schreiben) VALUES (854001, @p0, 854001, @p1, @p2)",
                    db.UserName, (int)ts_DataUserGruppe.ts_Berechtigungsbereich.Dispo, (int)GroupRight.Write);
                db.ExecuteNonQuery("INSERT INTO DienstplanArten (DienstplanArtenId, Name, ShortName, GruppeID) VALUES (854001, 'Choir', 'CH', 854001)");
                db.ExecuteNonQuery("INSERT INTO AB (ABId, Name, DienstplanArtenId) VALUES (854001, 'Sopranos', 854001)");
                // Two time accounts are created, but only 854001, the overtime account, becomes a
                // column of the report below.
                db.ExecuteNonQuery("INSERT INTO Zeitkonten (ZeitKtoNr, Name, Formula, WoAbrechnung) VALUES (854001, 'Chorus overtime', @p0, FALSE), (854002, 'Chorus working time', @p1, FALSE)",
                    (int)ts_DataZeitkonten.eFormula.Ueberstunden, (int)ts_DataZeitkonten.eFormula.WORK);
                db.ExecuteNonQuery("INSERT INTO Rapport (RapportID, Name) VALUES (854001, 'Chorus sheet')");
                // The report's single column reads account 854001 with factor 1, so the sheet
                // shows the overtime hours unscaled.
                db.ExecuteNonQuery("INSERT INTO RapportSpalte (RapportSpalteID, RapportID, Sort, ZeitkontoNr, Faktor) VALUES (854001, 854001, 1, 854001, 1)");
                db.ExecuteNonQuery("INSERT INTO PersoParameter (PersoParameterID, Name, RapportID) VALUES (854001, 'Chorus', 854001)");
                db.ExecuteNonQuery("INSERT INTO PersContractType (VorlagenId, Name, VArt, Modul, RegulareWokingTimeMinutes, PersoParameterID) VALUES (854001, 'Permanent', @p0, @p1, 2400, 854001)",
                    (int)ts_DataPersContractType.ts_VArt.Dauervertrag, (int)ts_Module.Choir);
                // The contract spans the whole reported month, so it is offered for that period.
                db.ExecuteNonQuery("INSERT INTO PersContract (ContractID, PersNr, VertragVon, VertragBis, VorlagenId, GruppeID) VALUES (854001, 854001, @p0, @p1, 854001, 854001)", new DateTime(2052, 8, 1), new DateTime(2054, 7, 31));
                db.ExecuteNonQuery("INSERT INTO PersContractPerso (ContractID, ABId, IsMainWorkArea) VALUES (854001, 854001, TRUE)");
                // 600 total minutes against 480 regular minutes leaves 120 minutes over, that is
                // 2.0 hours, the value expected in the cell after the 05.03. cell.
                db.ExecuteNonQuery("INSERT INTO DienstplanEintrag (ContractID, Datum, DienstplanEintragArtId, TotalWorkingMinutes, RegularWorkingTimeMinutes) VALUES (854001, @p0, 0, 600, 480)", new DateTime(2053, 3, 5));
                // The cache and the security are reset after the inserts so that the new
                // department and rights are seen; the department lookup below needs 854001 to be
                // there.
                ts_evt.BasicCache.Clear();
                ts_evt.Security = new ts_Security();
                var results = new System.Collections.Generic.List<string>();
                try
                {
                    WithMainWindow(shell, window =>
                    {
                        ((ToolStripMenuItem)window.MainMenuStrip.Items["mainmenu.output"]).DropDownItems["mainmenu.output.showpersonsreportsview"].PerformClick();
                        // The menu click opens a preview view; the one whose report is a
                        // PersonsReport is picked.
                        var view = Find<TsDocumentPreviewView>(window, v => v.Report is PersonsReport);
                        var report = (PersonsReport)view.Report;
                        // First result: the type names of the reports the view offers.
                        results.Add(string.Join(",", report.Reports.Select(r => r.GetType().Name)));
                        report.Period = new Zeitraum(new DateTime(2053, 3, 1), new DateTime(2053, 3, 31));
                        // Single throws unless exactly one department of the current user has the
                        // inserted id, which depends on the UserGruppe and DienstplanArten rows
                        // above.
                        report.Department = ts_evt.BasicCache.DepartmentOfCurrentUser.Single(d => d.DienstplanArtenID == 854001);
                        // Second result: the contract numbers checked once the period and the
                        // department are set.
                        results.Add(string.Join(",", report.CheckedContracts.Select(c => c.VertragsNr)));
                        Find<Button>(view, b => b.Text == "Show").PerformClick();
                        var texts = Texts(view.Document.Body).ToList();
                        // texts[0] is the sheet's title. The hour value is read from the text
                        // after the date; if the date were missing, IndexOf would give -1 and the
                        // title would be read instead.
                        results.Add((view.Document == report.PrintDocument) + " " + texts[0] + " " + texts.Contains("Clara Coro") + " " + texts[texts.IndexOf("05.03.") + 1]);
                    });
                }
                finally
                {
                    // Runs even when the window work throws, so the rows never outlive the test.
                    DeleteData(db);
                }
                Hand(results.ToArray());
            }));

            // The hours are formatted here with N1 in the current culture to match the rendered
            // cell.
            Assert.Equal(new[] { "RapportPrint", "854001", "True Time sheet True " + 2.0.ToString("N1") }, result);
        }

        /// <summary>The texts of a render object: its own, its table cells' and its children's.</summary>
        internal static System.Collections.Generic.IEnumerable<string> Texts(C1.C1Preview.RenderObject renderObject)
        {
            // Tables are tested before areas. A table's cells are walked row by row and column by
            // column, skipping empty cells. Areas recurse into their children, and anything else
            // gives its own Text, which may be null.
            var table = renderObject as C1.C1Preview.RenderTable;
            var area = renderObject as C1.C1Preview.RenderArea;
            if (table != null)
                return Enumerable.Range(0, table.Rows.Count).SelectMany(r => Enumerable.Range(0, table.Cols.Count).Where(c => table.Cells.Contains(r, c) && table.Cells[r, c].RenderObject != null)
                    .SelectMany(c => Texts(table.Cells[r, c].RenderObject)));
            if (area != null)
                return area.Children.SelectMany(Texts);
            return new[] { renderObject.Text };
        }
    }
}
