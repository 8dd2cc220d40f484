/*
 * Drives the chorus planner window through its menu entry, tool bar, grid and context menu, and
 * checks both what it shows and the casts it saves. InsertPlanData clears the key range and builds
 * two departments, a collective, two contracted members with a default cast, two performances on
 * one day that are cast with the collective, an illness status and a sum formula. It then clears
 * the basic cache and rebuilds security, so the window reads the new rows. Each test starts the
 * program, fills the data, acts inside the main window, and hands its findings as strings to a
 * single assertion.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using Jalbeno.Chor;
using Jalbeno.Chor.Forms;
using Jalbeno.Core;
using Jalbeno.Core.Forms;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Perso;
using Jalbeno.DataClasses.Personal;
using Jalbeno.DataClasses.Security;
using Jalbeno.Tests.Start;
using Xunit;
using static Jalbeno.Tests.Kontakt.PersonJobTests;
using static Jalbeno.Tests.Start.ProgramWindow;

namespace Jalbeno.Tests.Chor
{
    /// <summary>The collective cast and duty planner (006's frmMABesetzung) in the started chorus program; keys 853000-853999.</summary>
    [Collection(ProgramStart.Collection)]
    public class MABesetzungTests
    {
        /// <summary>
        /// The chorus department with its collective, the chorus members Aida Verdi and Otello Moor (both default cast of the
        /// role Chorus of Aida), a matinee and an evening performance of Aida on 5 March 2053 cast with the collective, Aida Verdi ill on 4 March and a sum of her duties;
        /// the orchestra department Staatsorchester, which has no sums.
        /// </summary>
        private static void InsertPlanData(TsDBA db)
        {
            // Each entry names a table and its key column for the range. Rows that refer to others
            // are listed before the rows they refer to.
            TestRows.Delete(db, 853000, 853999, "Besetzung:AuffNr", "Auff:AuffNr", "BesetzungStdSoli:BesetzungStdSoliID", "BesetzungStd:Rolleid", "RolleLeitung:RollenLtgID", "Stueck:SNr", "AuffTyp:AuffTNr", "Spielzeit:SpzNr",
                                                "Buehne:Nr", "PersContractPerso:ContractID", "PersContract:ContractID", "PersContractType:VorlagenId", "DepartmentCollective:DepartmentCollectiveID", "AB:ABId",
                                                "DienstplanArten:DienstplanArtenId", "UserGruppe:UserGruppeID", "ModuleGroup:GruppeID", "PersStatus:PersNr", "StatusTyp:StatusID", "FormulaConfiguration:FormulaConfigurationId", "Personal:PersNr", "CastStatus:CastStatusID");
            // Person 853002 is the collective; it has no contract, so it never gets a member row
            // in the grid.
            db.ExecuteNonQuery("INSERT INTO Personal (PersNr, Vorname, Nachname, Suchname) VALUES (853001, 'Aida', 'Verdi', 'Verdi, Aida'), (853002, '', 'Chorus', 'Chorus'), (853003, 'Otello', 'Moor', 'Moor, Otello')");
            db.ExecuteNonQuery("INSERT INTO ModuleGroup (GruppeID, Name, Modul, Publish, Aktiv) VALUES (853001, 'Chorus', @p0, TRUE, TRUE), (853002, 'Orchestra', @p1, TRUE, TRUE)", (int)ts_Module.Choir, (int)ts_Module.Orchestra);
            // Gives the database's own user write rights in the planning area for both department
            // groups.
            db.ExecuteNonQuery("INSERT INTO UserGruppe (UserGruppeID, UserName, GruppeID, Berechtigungsbereich, Schreiben) VALUES (853001, @p0, 853001, @p1, @p2), (853002, @p0, 853002, @p1, @p2)",
                db.UserName, (int)ts_DataUserGruppe.ts_Berechtigungsbereich.Dispo, (int)GroupRight.Write);
            db.ExecuteNonQuery("INSERT INTO DienstplanArten (DienstplanArtenId, Name, GruppeID) VALUES (853001, 'Chorus', 853001), (853002, 'Staatsorchester', 853002)");
            db.ExecuteNonQuery("INSERT INTO AB (ABId, Name, DienstplanArtenId) VALUES (853001, 'Sopranos', 853001)");
            db.ExecuteNonQuery("INSERT INTO DepartmentCollective (DepartmentCollectiveID, DienstplanArtenID, PersNr) VALUES (853001, 853001, 853002)");
            db.ExecuteNonQuery("INSERT INTO PersContractType (VorlagenId, Name, VArt, Modul) VALUES (853001, 'Permanent', @p0, @p1)", (int)ts_DataPersContractType.ts_VArt.Dauervertrag, (int)ts_Module.Choir);
            // Both members hold contracts whose validity spans the performance week.
            db.ExecuteNonQuery("INSERT INTO PersContract (ContractID, PersNr, VertragVon, VertragBis, VorlagenId, GruppeID) VALUES (853001, 853001, @p0, @p1, 853001, 853001), (853003, 853003, @p0, @p1, 853001, 853001)",
                new DateTime(2052, 8, 1), new DateTime(2054, 7, 31));
            db.ExecuteNonQuery("INSERT INTO PersContractPerso (ContractID, ABId, IsMainWorkArea) VALUES (853001, 853001, TRUE), (853003, 853001, TRUE)");
            db.ExecuteNonQuery("INSERT INTO Spielzeit (SpzNr, Name, Start, Ende, IsRehearsalSeason) VALUES (853001, '2052/53', @p0, @p1, FALSE)", new DateTime(2052, 8, 1), new DateTime(2053, 7, 31));
            db.ExecuteNonQuery("INSERT INTO AuffTyp (AuffTNr, Name, PrintName, CategoryID, BaseCategory) VALUES (853001, 'Vorstellung', 'V', 1, @p0)", (long)ts_DataAuffTyp_C.ts_BaseCategorys.Vorstellung);
            db.ExecuteNonQuery("INSERT INTO Buehne (Nr, Name, ShortName) VALUES (853001, 'Grosses Haus', 'GH')");
            db.ExecuteNonQuery("INSERT INTO Stueck (SNr, Originaltitel, Aktiv) VALUES (853001, 'Aida', TRUE)");
            db.ExecuteNonQuery("INSERT INTO RolleLeitung (RollenLtgID, Rolle) VALUES (853001, 'Chorus')");
            db.ExecuteNonQuery("INSERT INTO BesetzungStd (Rolleid, Snr, RoleExport, GruppeID, RolleLtgID) VALUES (853001, 853001, 'Chorus', 853001, 853001)");
            // Both members are default cast of role 853001 for this production and season; the
            // cast key and paste put them into this role.
            db.ExecuteNonQuery("INSERT INTO BesetzungStdSoli (BesetzungStdSoliID, RolleID, Snr, SpzNr, PersNr1, UnderstudyPosition) VALUES (853001, 853001, 853001, 853001, 853001, 0), (853003, 853001, 853001, 853001, 853003, 0)");
            // Performance 853001 runs in the evening (19:30 to 22:00) and 853002 at midday (11:00
            // to 13:00), both on the same date.
            db.ExecuteNonQuery("INSERT INTO Auff (AuffNr, Datum, VonZeit, BisZeit, AuffTNr, Snr, ZrNr) VALUES (853001, @p0, @p1, @p2, 853001, 853001, 853001), (853002, @p0, @p3, @p4, 853001, 853001, 853001)",
                new DateTime(2053, 3, 5), new DateTime(2053, 3, 5, 19, 30, 0), new DateTime(2053, 3, 5, 22, 0, 0), new DateTime(2053, 3, 5, 11, 0, 0), new DateTime(2053, 3, 5, 13, 0, 0));
            // Only the collective is cast at first. The member queries later exclude 853002, so
            // they see only what the planner adds.
            db.ExecuteNonQuery("INSERT INTO Besetzung (CastId, AuffNr, RolleId, PersNr, Pos) VALUES (853001, 853001, 853001, 853002, 1), (853002, 853002, 853001, 853002, 1)");
            db.ExecuteNonQuery("INSERT INTO StatusTyp (StatusID, Name, StatusArt, IsAbsent, StatusCode) VALUES (853001, 'Ill', @p0, TRUE, 'K')", (int)eStatusArt.Krank);
            // The illness covers the day before the performances and the performance day itself;
            // the grid shows its StatusCode "K".
            db.ExecuteNonQuery("INSERT INTO PersStatus (PersNr, StatusID, VonDatum, BisDatum) VALUES (853001, 853001, @p0, @p1)", new DateTime(2053, 3, 4), new DateTime(2053, 3, 5));
            // The sum column is headed by the name "Duties". Its module is the choir only, so the
            // orchestra department has no sum column.
            db.ExecuteNonQuery("INSERT INTO FormulaConfiguration (FormulaConfigurationId, Code, Name, FormulaType, Module) VALUES (853001, 'Duties', 'Duties', @p0, @p1)",
                typeof(Jalbeno.DataClasses.Formulas.BalancePeroidCastFormula).AssemblyQualifiedName, (int)ts_Module.Choir);
            // Clearing the cache and rebuilding security after the inserts makes the window load
            // the new departments and rights.
            ts_evt.BasicCache.Clear();
            ts_evt.Security = new ts_Security();
        }

        /// <summary>
        /// The planner opened from its menu entry: the cast key before a department is chosen does nothing; in the week of the
        /// performance with the chorus department chosen its grid fills the view below the tool bar (as its .resx lays it out)
        /// with the tool bar's captions and lists the members; the cast key on both members' cells of the performance casts them
        /// into their default role and saves the casts; "Copy cast" on these cells and "Paste cast" on theirs of the matinee casts them
        /// there too; Aida Verdi's cell of 4 March shows her illness and her sum column counts the two duties.
        /// </summary>
        [Fact]
        public void PlannerCastsTheCollectiveAndShowsAbsenceAndSums()
        {
            string[] result = Result(() => Guarded(() =>
            {
                IShell shell = ProgramStart.Start(new RecordingMessageService(), new[] { JalbenoProduct.Chor, JalbenoProduct.Artistic });
                // Cleared after the program starts and before any view opens.
                DesignUtilities.InDesignMode = false;
                TsDBA db = ts_evt.aktConnection;
                InsertPlanData(db);
                var results = new System.Collections.Generic.List<string>();
                WithMainWindow(shell, window =>
                {
                    Items(window.MainMenuStrip.Items).Single(i => i.Name == "mainmenu.dispo.showartisitccastview").PerformClick();
                    var view = Find<frmMABesetzung>(window, "frmMABesetzung");
                    var grid = Find<C1FlexGrid>(view, "fg");
                    var toolBar = Find<ToolStrip>(view, "tsActions");
                    // OnKeyDown is protected on Control, so reflection calls it directly on the
                    // grid. This needs no focused window or real key press.
                    Action castKey = () => typeof(Control).GetMethod("OnKeyDown", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(grid, new object[] { new KeyEventArgs(Keys.X) });
                    // Pressed before a department is chosen, this must neither throw nor cast
                    // anyone.
                    castKey();
                    Find<Jalbeno.Framework.Forms.KWMonthPicker>(view, "kwMonthPicker1").Value = new DateTime(2053, 3, 3);
                    ((ToolStripDropDownButton)toolBar.Items["tsActionsDivision"]).DropDownItems["Chorus"].PerformClick();
                    // Yields "True Fill True" when the grid is shown, docked to fill, and fills
                    // the client area below the tool bar.
                    results.Add(grid.Visible + " " + grid.Dock + " " + (grid.Top == toolBar.Bottom && grid.Bottom == view.ClientSize.Height && grid.Width == view.ClientSize.Width));
                    results.Add(string.Join(",", Items(toolBar.Items).Where(i => i.Name == "cmdFunctions" || i.Name == "btnCastByCollective" || i.Name == "tsbtnPrintExcel").Select(i => i.Text)));
                    // Only member rows carry a contract work area as UserData; the person numbers
                    // are sorted, so the expected text is "853001,853003".
                    results.Add(string.Join(",", Enumerable.Range(0, grid.Rows.Count).Select(r => grid.Rows[r].UserData as ts_DataPersContractPerso).Where(c => c != null).Select(c => c.Vertrag.PersNr).OrderBy(n => n)));
                    // Single throws if a person has no row or more than one.
                    Func<int, int> row = persNr => Enumerable.Range(0, grid.Rows.Count).Single(r => (grid.Rows[r].UserData as ts_DataPersContractPerso)?.Vertrag.PersNr == persNr);
                    // Picks the first column whose UserData is an ActivityOrPeriodCol that matches
                    // the predicate.
                    Func<Func<ActivityOrPeriodCol, bool>, int> col = match => Enumerable.Range(0, grid.Cols.Count).First(c => grid.Cols[c].UserData is ActivityOrPeriodCol && match((ActivityOrPeriodCol)grid.Cols[c].UserData));
                    Action<int> selectMembers = auffNr =>
                    {
                        int activityCol = col(c => c.Activity != null && c.Activity.AuffNr == auffNr);
                        // Min and Max order the two rows into a top-to-bottom range, so both
                        // members' cells are selected whatever their sort order.
                        grid.Select(Math.Min(row(853001), row(853003)), activityCol, Math.Max(row(853001), row(853003)), activityCol);
                    };
                    // Reads saved casts of the role straight from the database, leaving out the
                    // collective's row.
                    Func<int, string> members = auffNr => string.Join(",", db.Load("SELECT PersNr FROM Besetzung WHERE AuffNr = @p0 AND RolleId = 853001 AND PersNr <> 853002 ORDER BY PersNr", r => r.GetValue(0).ToString(), auffNr));
                    selectMembers(853001);
                    // Casts both selected members into their default role for the evening
                    // performance; the query then returns "853001,853003".
                    castKey();
                    results.Add(members(853001));
                    // The context menu is taken from the window's field, so its items can be
                    // clicked without opening the menu.
                    var castMenu = Items(Field<ContextMenuStrip>(view, "m_activityContextMenu").Items).ToList();
                    // The evening cells selected above are the copy source; the paste then targets
                    // the same members' cells of the midday performance.
                    castMenu.Single(i => i.Text == "Copy cast").PerformClick();
                    selectMembers(853002);
                    castMenu.Single(i => i.Text == "Paste cast").PerformClick();
                    results.Add(members(853002));
                    // The day column is found through the period's start date. Its cell settings
                    // hold text parts that are joined to "K".
                    var absence = (GridCellSettings)grid.GetUserData(row(853001), col(c => c.Period.Start.Date == new DateTime(2053, 3, 4)));
                    results.Add(string.Concat(absence.Text.Select(t => t.Text)));
                    // Header row 0 holds the formula's name. Empty headers are turned into "" so
                    // that ToString never runs on null.
                    int sumCol = Enumerable.Range(0, grid.Cols.Count).Single(c => (grid.GetData(0, c) ?? "").ToString() == "Duties");
                    // The member is cast in both performances, so the sum reads "2".
                    results.Add(grid.GetData(row(853001), sumCol).ToString());
                });
                Hand(results.ToArray());
            }));

            Assert.Equal(new[] { "True Fill True", "Functions,Cast by collective,Excel", "853001,853003", "853001,853003", "853001,853003", "K", "2" }, result);
        }

        /// <summary>
        /// Aida Verdi's confirmed cast in the evening performance, copied and pasted onto Otello Moor's empty cell of it in the planner: he is
        /// cast in his default role without her status, as only the copied person's own cells take the status flags.
        /// </summary>
        [Fact]
        public void PastingAnotherMembersCastOntoAnEmptyCellLeavesOutHerStatusFlags()
        {
            string[] result = Result(() => Guarded(() =>
            {
                IShell shell = ProgramStart.Start(new RecordingMessageService(), new[] { JalbenoProduct.Chor, JalbenoProduct.Artistic });
                DesignUtilities.InDesignMode = false;
                TsDBA db = ts_evt.aktConnection;
                InsertPlanData(db);
                // Adds a status so that the copied cast carries a flag distinct from no status.
                db.ExecuteNonQuery("INSERT INTO CastStatus (CastStatusID, Name, NameShort) VALUES (853001, 'Confirmed', 'C')");
                // The first member's evening cast, marked with status 853001; the collective's row
                // 853001 stays as well.
                db.ExecuteNonQuery("INSERT INTO Besetzung (CastId, AuffNr, RolleId, PersNr, Pos, CastStatusID) VALUES (853003, 853001, 853001, 853001, 1, 853001)");
                // Cleared again, so the cast status inserted after InsertPlanData is read.
                ts_evt.BasicCache.Clear();
                WithMainWindow(shell, window =>
                {
                    Items(window.MainMenuStrip.Items).Single(i => i.Name == "mainmenu.dispo.showartisitccastview").PerformClick();
                    var view = Find<frmMABesetzung>(window, "frmMABesetzung");
                    var grid = Find<C1FlexGrid>(view, "fg");
                    Find<Jalbeno.Framework.Forms.KWMonthPicker>(view, "kwMonthPicker1").Value = new DateTime(2053, 3, 3);
                    ((ToolStripDropDownButton)Find<ToolStrip>(view, "tsActions").Items["tsActionsDivision"]).DropDownItems["Chorus"].PerformClick();
                    // First, not Single, because the activity may own more than one column.
                    int evening = Enumerable.Range(0, grid.Cols.Count).First(c => (grid.Cols[c].UserData as ActivityOrPeriodCol)?.Activity?.AuffNr == 853001);
                    Func<int, int> row = persNr => Enumerable.Range(0, grid.Rows.Count).Single(r => (grid.Rows[r].UserData as ts_DataPersContractPerso)?.Vertrag.PersNr == persNr);
                    var castMenu = Items(Field<ContextMenuStrip>(view, "m_activityContextMenu").Items).ToList();
                    grid.Select(row(853001), evening);
                    castMenu.Single(i => i.Text == "Copy cast").PerformClick();
                    grid.Select(row(853003), evening);
                    castMenu.Single(i => i.Text == "Paste cast").PerformClick();
                });
                // Expected "853001 853001,853003 0": her row keeps status 853001, and the pasted
                // row for 853003 holds 0 in CastStatusID.
                Hand(string.Join(",", db.Load("SELECT PersNr, CastStatusID FROM Besetzung WHERE AuffNr = 853001 AND RolleId = 853001 AND PersNr <> 853002 ORDER BY PersNr", r => r.GetValue(0) + " " + r.GetValue(1))));
            }));

            Assert.Equal(new[] { "853001 853001,853003 0" }, result);
        }

        /// <summary>
        /// The planner in the week of the performances switches from the chorus, whose sum column stands before the days, to the
        /// orchestra, which has none, and back: each time the grid shows its department's sum columns and the seven days' headers.
        /// </summary>
        [Fact]
        public void PlannerSwitchesBetweenChorusWithSumsAndOrchestra()
        {
            string[] result = Result(() => Guarded(() =>
            {
                // The orchestra product is added, so the orchestra department is offered beside
                // the chorus.
                IShell shell = ProgramStart.Start(new RecordingMessageService(), new[] { JalbenoProduct.Chor, JalbenoProduct.Artistic, JalbenoProduct.Orchester });
                DesignUtilities.InDesignMode = false;
                InsertPlanData(ts_evt.aktConnection);
                var results = new System.Collections.Generic.List<string>();
                WithMainWindow(shell, window =>
                {
                    Items(window.MainMenuStrip.Items).Single(i => i.Name == "mainmenu.dispo.showartisitccastview").PerformClick();
                    var view = Find<frmMABesetzung>(window, "frmMABesetzung");
                    var grid = Find<C1FlexGrid>(view, "fg");
                    Find<Jalbeno.Framework.Forms.KWMonthPicker>(view, "kwMonthPicker1").Value = new DateTime(2053, 3, 3);
                    // Switching back to the chorus shows that columns left from the orchestra view
                    // are rebuilt, not carried over.
                    foreach (string department in new[] { "Chorus", "Staatsorchester", "Chorus" })
                    {
                        ((ToolStripDropDownButton)Find<ToolStrip>(view, "tsActions").Items["tsActionsDivision"]).DropDownItems[department].PerformClick();
                        // Counts the header cells that read "Duties" and the cells in row 1 whose
                        // UserData is a DateTime, one for each day of the week. For the chorus
                        // this gives "1 7".
                        results.Add(Enumerable.Range(0, grid.Cols.Count).Count(c => Equals(grid.GetData(0, c), "Duties")) + " " + Enumerable.Range(0, grid.Cols.Count).Count(c => grid.GetUserData(1, c) is DateTime));
                    }
                });
                Hand(results.ToArray());
            }));

            Assert.Equal(new[] { "1 7", "0 7", "1 7" }, result);
        }
    }
}
