/*
 * Checks, against a freshly filled database, that the production page resolved from the container
 * by name shows a department's ensemble member in the role's column of its grid. The test clears
 * its key range, inserts a season, a production, a department with a work area, a person under an
 * ensemble contract and a default cast, then clears the basic cache. It then drives the page in
 * the order the production window uses, reads the grid's column caption and row cells, deletes its
 * data again and compares the collected strings.
 */
using System;
using System.Linq;
using C1.Win.C1FlexGrid;
using Jalbeno.Core;
using Jalbeno.Core.Interfaces;
using Jalbeno.Core.InversionOfControl;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Perso;
using Jalbeno.DataClasses.Personal;
using Jalbeno.Tests.Start;
using Xunit;
using static Jalbeno.Tests.Start.ProgramWindow;

namespace Jalbeno.Tests.Chor
{
    /// <summary>The production's Department tab (006) in the started program (keys 839000-839999).</summary>
    [Collection(ProgramStart.Collection)]
    public class DepartmentTabTests
    {
        /// <summary>
        /// Every inserted row uses this key. It lies inside the range that DeleteData clears, so a
        /// rerun starts without leftovers.
        /// </summary>
        private const int Key = 839001;

        /// <summary>The tab, as the production window takes it from the container, shows the department's ensemble member cast in the production's role.</summary>
        [Fact]
        public void TheDepartmentTabShowsTheCastOfAProduction()
        {
            string[] result = Result(() =>
            {
                ProgramStart.Start(new RecordingMessageService());
                TsDBA db = ts_evt.aktConnection;
                // Removes rows an earlier, failed run may have left, since the inserts below reuse
                // the same keys.
                DeleteData(db);
                db.ExecuteNonQuery("INSERT INTO Spielzeit (SpzNr, Name, Start, Ende) VALUES (@p0, 'Chorus season', @p1, @p2)", Key, DateTime.Today.AddMonths(-6), DateTime.Today.AddMonths(6));
                db.ExecuteNonQuery("INSERT INTO Stueck (SNr, Originaltitel) VALUES (@p0, 'Chorus opera')", Key);
                // One value fills all three columns, which ties the production to the season
                // inserted just before it.
                db.ExecuteNonQuery("INSERT INTO StueckeSpielzeit (StueckeSPZID, ProductionId, SeasonId) VALUES (@p0, @p0, @p0)", Key);
                db.ExecuteNonQuery("INSERT INTO ModuleGroup (GruppeID, Name, Modul, Publish, Aktiv) VALUES (@p0, 'Chorus group', @p1, FALSE, TRUE)", Key, (int)ts_Module.Chor);
                db.ExecuteNonQuery("INSERT INTO DienstplanArten (DienstplanArtenId, Name, ShortName, GruppeID) VALUES (@p0, 'Chorus', 'CH', @p0)", Key);
                db.ExecuteNonQuery("INSERT INTO AB (ABId, Name, DienstplanArtenId) VALUES (@p0, 'Sopranos', @p0)", Key);
                db.ExecuteNonQuery("INSERT INTO Personal (PersNr, Vorname, Nachname, Suchname) VALUES (@p0, 'Anna', 'Chorus', 'Chorus, Anna')", Key);
                db.ExecuteNonQuery("INSERT INTO PersContractType (VorlagenId, Name, VArt, Modul) VALUES (@p0, 'Chorus ensemble', @p1, @p2)", Key, (int)ts_DataPersContractType.ts_VArt.Ensemble, (int)ts_Module.Chor);
                db.ExecuteNonQuery("INSERT INTO PersContract (ContractID, PersNr, VertragVon, VorlagenId) VALUES (@p0, @p0, @p1, @p0)", Key, DateTime.Today.AddYears(-1));
                db.ExecuteNonQuery("INSERT INTO PersContractPerso (ContractID, ABId, IsMainWorkArea) VALUES (@p0, @p0, TRUE)", Key);
                db.ExecuteNonQuery("INSERT INTO BesetzungStd (Rolleid, Snr, RoleExport, GruppeID) VALUES (@p0, @p0, 'Chorus I', @p0)", Key);
                // This default cast puts person Key into role Key for this production and season;
                // it is the value the grid shows as 1.
                db.ExecuteNonQuery("INSERT INTO BesetzungStdSoli (BesetzungStdSoliID, RolleID, Snr, SpzNr, PersNr1) VALUES (@p0, @p0, @p0, @p0, @p0)", Key);
                // The department lookup below reads from this cache. Without clearing it, the new
                // department could be missing and Single would throw.
                ts_evt.BasicCache.Clear();

                var page = Dependency.Resolve<IProductionPage>("Jalbeno.Chor.Forms.DepartmentInfoProductionPage");
                // The production window adds the page's control, then hands it the production.
                var control = page.ProductionControl;
                // Single fails the test if the filter yields no production with this number, or
                // more than one.
                page.CurrentProduction = new ts_DataStueck_C(db, new ProductionFilter()).Single(p => p.SNr == Key);
                var page2 = (Jalbeno.Chor.Forms.DepartmentInfoProductionPage)page;
                // CurrentDepartment is reached through the concrete page type. It is set before
                // RefreshData, which fills the grid for the production and department.
                page2.CurrentDepartment = ts_evt.BasicCache.GetData_C<ts_DataDienstplanArten_C>(ts_BasicData.Departments).Single(d => d.DienstplanArtenID == Key);
                page.RefreshData();
                var grid = (C1FlexGrid)control.Controls.Find("fg", true).Single();
                // The person's row (below the work area's) holds her cast (first position) in the role's column.
                Hand(grid.Cols[1].Caption, string.Join("|", Enumerable.Range(grid.Rows.Fixed, grid.Rows.Count - grid.Rows.Fixed).Select(r => grid.Rows[r].Caption + "=" + grid[r, 1])));
                // This cleanup runs only when every step above succeeds; otherwise the DeleteData
                // at the start of the next run removes the rows.
                DeleteData(db);
            });

            Assert.Equal(new[] { "Chorus I", "Sopranos=|Chorus, Anna=1" }, result);
        }

        private static void DeleteData(TsDBA db)
        {
            TestRows.Delete(db, 839000, 839999, "BesetzungStdSoli:BesetzungStdSoliID", "BesetzungStd:Rolleid", "PersContractPerso:ContractID", "PersContract:ContractID", "PersContractType:VorlagenId", "Personal:PersNr", "AB:ABId", "DienstplanArten:DienstplanArtenId", "ModuleGroup:GruppeID", "StueckeSpielzeit:StueckeSPZID", "Stueck:SNr", "Spielzeit:SpzNr");
        }
    }
}
