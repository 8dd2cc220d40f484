/*
 * Drives the budget part of the started program through its real windows, menus and print
 * previews, on rows written straight into the database under keys 840000 to 849999. Each test
 * starts the program, writes its rows, clears the cache, then works in the main window. It
 * collects strings in a list, and Result returns them for the assertions after the window work
 * ends. Windows that the code opens and waits on are handled by WhenShown callbacks, which are
 * registered before the click that opens them. Some tests add their own rows, and some of them
 * delete those rows again at the end.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Jalbeno.Core;
using Jalbeno.Core.Commands;
using Jalbeno.Core.InversionOfControl;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.DataClasses.Global;
using Jalbeno.Tests.Start;
using Xunit;
using static Jalbeno.Tests.Start.ProgramWindow;

namespace Jalbeno.Tests.Budget
{
    /// <summary>
    /// The budget (005) in the started program, on rows the tests put into the database of db/create
    /// (keys from 840000 on): a performance of season 2041/42 on a stage of 500 seats in price category
    /// 840001, with an orchestra cost of 1200 and an actual income of 5000.
    /// </summary>
    [Collection(ProgramStart.Collection)]
    public class BudgetTests
    {
        /// <summary>
        /// Shared test data. It clears the key range in every table it fills, then inserts one
        /// season, one stage, one price category, one performance with its actual income and
        /// orchestra cost, and one guest contract cast in that performance. Later tests derive
        /// their expected numbers from these rows: 500 seats, 5000 income, 1200 orchestra cost, 800
        /// guest fee with 10 % charges.
        /// </summary>
        internal static void InsertBudgetData()
        {
            TsDBA db = ts_evt.aktConnection;
            // Each entry is "table:key column", and every row in the range is deleted. Rows that
            // refer to other rows come before the rows they refer to, for example costs before
            // performances and contracts before persons.
            TestRows.Delete(db, 840000, 849999, "ActivityCost:AuffNr", "AuffDetails:AuffNr", "Abo_Auff:AuffNr", "Auff:AuffNr", "StueckeSpielzeit:ProductionId", "Stueck:SNr", "Typ:TypID", "AuffTyp:AuffTNr",
                                                "Buehne:Nr", "Preise:PreisNr", "CostType:CostTypeId", "AboSpz:AboNr", "Spielzeit:SpzNr", "UserGruppe:GruppeID", "ModuleGroup:GruppeID", "Besetzung:CastId", "PersContractRolle:ContractID", "PersContract:ContractID", "PersContractType:VorlagenId",
                                                "PersContractStatus:VertragsStatusNr", "BesetzungStd:Rolleid", "RolleLeitung:RollenLtgID", "Personal:PersNr");
            // The login may write in the areas Dispo (performance details) and Budget (costs).
            db.ExecuteNonQuery("INSERT INTO ModuleGroup (GruppeID, Name, Modul, Publish, Aktiv) VALUES (840001, 'Budget', 1, FALSE, TRUE)");
            // Two permission rows for the current login, both in the same group; @p0 is the login
            // name.
            db.ExecuteNonQuery("INSERT INTO UserGruppe (UserGruppeID, UserName, GruppeID, Berechtigungsbereich, Schreiben) VALUES (840001, @p0, 840001, 2101, 2), (840002, @p0, 840001, 502, 2)", db.UserName);
            // The season spans the whole budget period the tests filter on, so the performance
            // falls inside it.
            db.ExecuteNonQuery("INSERT INTO Spielzeit (SpzNr, Name, Start, Ende) VALUES (840001, '2041/42', @p0, @p1)", new DateTime(2041, 8, 1), new DateTime(2042, 7, 31));
            db.ExecuteNonQuery("INSERT INTO Buehne (Nr, Name, Plaeze) VALUES (840001, 'Grosses Haus', 500)");
            db.ExecuteNonQuery("INSERT INTO AuffTyp (AuffTNr, Name, CategoryID, BaseCategory, IsPublic) VALUES (840001, 'Vorstellung', 1, 1, TRUE)");
            db.ExecuteNonQuery("INSERT INTO Typ (TypID, Name) VALUES (840001, 'Oper')");
            db.ExecuteNonQuery("INSERT INTO Stueck (SNr, Originaltitel, Aktiv, TypID) VALUES (840001, 'Tosca', TRUE, 840001)");
            db.ExecuteNonQuery("INSERT INTO StueckeSpielzeit (StueckeSPZID, ProductionId, SeasonId) VALUES (840001, 840001, 840001)");
            // Till80 starts at 40; the settings dialog test changes it to 42.5 and reads it back.
            db.ExecuteNonQuery("INSERT INTO Preise (PreisNr, Name, ShortName, Till80, IncomeMax) VALUES (840001, 'Kategorie A', 'A', 40, 20000)");
            db.ExecuteNonQuery("INSERT INTO CostType (CostTypeId, Name, ProPerformance, CostOrIncome) VALUES (840001, 'Orchester', 1, 0)");
            // The performance refers to the play, its type, the price category and key 840001 for
            // ZrNr. Its start and end times fall on its own day.
            db.ExecuteNonQuery("INSERT INTO Auff (AuffNr, Datum, VonZeit, BisZeit, AuffTNr, Snr, ZrNr, PreisNr) VALUES (840001, @p0, @p1, @p2, 840001, 840001, 840001, 840001)",
                new DateTime(2041, 10, 10), new DateTime(2041, 10, 10, 19, 30, 0), new DateTime(2041, 10, 10, 22, 0, 0));
            // The actual income the budget list shows for the performance.
            db.ExecuteNonQuery("INSERT INTO AuffDetails (AuffNr, IncomeActual) VALUES (840001, 5000)");
            // The only cost row. The list's total costs show this 1200, while the cost report adds
            // the guest fee and charges to reach 2080.
            db.ExecuteNonQuery("INSERT INTO ActivityCost (ActivityCostId, AuffNr, CostTypeId, CostValue) VALUES (840001, 840001, 840001, 1200)");
            // A guest (Floria Rossi) paid 800 per performance, with 10 % social charges, cast in the performance.
            db.ExecuteNonQuery("INSERT INTO RolleLeitung (RollenLtgID, Rolle, Leitungsgruppe) VALUES (840001, 'Solisten', 1)");
            db.ExecuteNonQuery("INSERT INTO BesetzungStd (Rolleid, Snr, RoleExport, RolleLtgID, GruppeID) VALUES (840001, 840001, 'Floria Tosca', 840001, 840001)");
            db.ExecuteNonQuery("INSERT INTO Personal (PersNr, Vorname, Nachname, Suchname) VALUES (840001, 'Floria', 'Rossi', 'Rossi')");
            // Abgaben 10 on this contract type gives the 80 of charges on the 800 fee in the cost
            // report.
            db.ExecuteNonQuery("INSERT INTO PersContractType (VorlagenId, Name, VArt, Modul, Abgaben) VALUES (840001, 'Gast', 1, 1, 10)");
            db.ExecuteNonQuery("INSERT INTO PersContractStatus (VertragsStatusNr, Name, StatusTyp) VALUES (840001, 'Fix', 2)");
            db.ExecuteNonQuery("INSERT INTO PersContract (ContractID, PersNr, VertragVon, VertragBis, VertragsStatusNr, VorlagenId) VALUES (840001, 840001, @p0, @p1, 840001, 840001)", new DateTime(2041, 8, 1), new DateTime(2042, 7, 31));
            // Pays 800 per performance for the role; this is the fee the contract print totals.
            db.ExecuteNonQuery("INSERT INTO PersContractRolle (ContractID, RolleId, VstAbrechnung, VstHonorar) VALUES (840001, 840001, 0, 800)");
            // Casts the person in the role for the performance, which links the contract's fee to
            // this performance's costs.
            db.ExecuteNonQuery("INSERT INTO Besetzung (CastId, AuffNr, RolleId, PersNr, Pos) VALUES (840001, 840001, 840001, 840001, 1)");
            // The rows went in by SQL, past the program's cached data, so the cache is cleared to
            // make the program read them.
            ts_evt.BasicCache.Clear();
        }

        /// <summary>Runs the work in the main window of the started program on the rows the insert puts in; hands the results the work adds.</summary>
        private static void WithBudgetRows(Action insert, Action<Form, List<string>> work)
        {
            // The program starts before the insert runs, because the inserts go through the
            // connection the started program holds.
            IShell shell = ProgramStart.Start(new RecordingMessageService());
            DesignUtilities.InDesignMode = false; // as Program.Main sets it
            insert();
            var results = new List<string>();
            // The work gets the main window and the shared list. Hand passes the list on as an
            // array once the window work is done.
            WithMainWindow(shell, window => work(window, results));
            Hand(results.ToArray());
        }

        /// <summary>The texts of the document's tables, a line per row (cells joined by "|").</summary>
        private static string TableText(Jalbeno.Framework.Document.TsDocument document)
        {
            // Keeps only table elements and their row and cell elements, so other elements and
            // other row or cell types add no text.
            return string.Join("\n", document.Elements.OfType<Jalbeno.Framework.Document.TableElement>().SelectMany(t => t.Rows.OfType<Jalbeno.Framework.Document.RowElement>())
                .Select(r => string.Join("|", r.Cells.OfType<Jalbeno.Framework.Document.CellElement>().Select(c => c.Text))));
        }

        [Fact]
        public void BudgetListShowsThePerformancesWithIncomeAndCostsAndSavesAndPrintsAnEditedSeatCount()
        {
            // Asserts on three results: the list row, the saved seat count, and whether the print
            // changed.
            string[] result = Result(() => WithBudgetRows(InsertBudgetData, (window, results) =>
            {
                var view = OpenBudgetList(window);
                var grid = Field<Jalbeno.Core.Forms.ctrlDataClassGrid>(view, "dg");
                var rows = ((System.Collections.IEnumerable)grid.DataSource).Cast<Jalbeno.Budget.PerformancesBg>().ToList();
                // Each performance becomes "number seats income costs"; only the seeded
                // performance is expected, so the line must be exactly "840001 500 5000 1200".
                results.Add(string.Join(",", rows.Select(p => p.Activity.AuffNr + " " + p.Places + " " + p.IncomeActual + " " + p.TotalCosts)));

                // The user types a seat count into the cell of the seats; the print shows it whole, so its last digit changes the pages.
                EditCell(grid, "Places", "346");
                // The first print with 346 seats. After the edit to 345, a different print proves
                // it reflects the edited value.
                string printed = PrintedPages(view);
                EditCell(grid, "Places", "345");
                // Reads the performance back from the database, so the check covers the saved
                // value and not just the grid cell.
                results.Add(new ts_DataAuff_C(ts_evt.aktConnection, 840001).Single().EffectivPlaces.ToString());
                results.Add((PrintedPages(view) != printed).ToString());
            }));

            Assert.Equal("840001 500 5000 1200", result[0]);
            Assert.Equal("345", result[1]);
            Assert.Equal("True", result[2]);
        }

        /// <summary>
        /// The list opened from its menu and closed stores the period and the open-only flag chosen in its filter; opened again, its filter
        /// shows them and it lists the period's performances, the cancelled one (840002) only with open-only left unticked.
        /// </summary>
        [Fact]
        public void BudgetListClosedStoresItsFilterAndShowsItsPeriodOnReopening()
        {
            string[] result = Result(() => WithBudgetRows(InsertBudgetData, (window, results) =>
            {
                // Removes any stored filter first, so the first opening does not start from a
                // filter left by an earlier run.
                ts_evt.aktConnection.ExecuteNonQuery("DELETE FROM Setting WHERE Section = 'BudgetGrid' AND KeyName = 'Filter'");
                // A second performance in the period with status 2, which the filter's checkbox
                // hides when ticked.
                ts_evt.aktConnection.ExecuteNonQuery("INSERT INTO Auff (AuffNr, Datum, AuffTNr, Snr, ZrNr, Status) VALUES (840002, @p0, 840001, 840001, 840001, 2)", new DateTime(2041, 11, 10));
                ToolStripItem entry = Items(window.MainMenuStrip.Items).Single(i => i.Name == "mainmenu.budget.list");
                // The first pass leaves the checkbox unticked and the second ticks it. Each pass
                // closes the list, checks the stored setting, and reopens the list to check what
                // it restores.
                foreach (bool openOnly in new[] { false, true })
                {
                    entry.PerformClick();
                    var view = Find<Jalbeno.Budget.Forms.frmBudgetPerformances>(window);
                    Find<Jalbeno.Framework.Forms.Controls.PeriodPicker>(view).Value = new Jalbeno.Framework.Tools.Zeitraum(new DateTime(2041, 8, 1), new DateTime(2042, 7, 31));
                    Find<CheckBox>(view).Checked = openOnly;
                    // Closing the list is what stores the filter, so the setting is read only
                    // after this.
                    view.Close(true);
                    results.Add(ts_DataSetting_C.GetUserSetting<ActivityFilter>("BudgetGrid", "Filter").Period.Start.ToString("yyyy-MM-dd"));
                    entry.PerformClick();
                    view = Find<Jalbeno.Budget.Forms.frmBudgetPerformances>(window);
                    var period = Find<Jalbeno.Framework.Forms.Controls.PeriodPicker>(view).Value;
                    // Only keys in the test range count, so performances from other data in the
                    // same period do not change the result.
                    var rows = ((System.Collections.IEnumerable)Field<Jalbeno.Core.Forms.ctrlDataClassGrid>(view, "dg").DataSource).Cast<Jalbeno.Budget.PerformancesBg>().Select(p => p.Activity.AuffNr).Where(n => n >= 840000 && n <= 849999);
                    results.Add(period.Start.ToString("yyyy-MM-dd") + " " + period.End.ToString("yyyy-MM-dd") + " " + Find<CheckBox>(view).Checked + " " + string.Join(",", rows));
                    view.Close(true);
                }
                // Removes the stored filter and the extra performance again, so later tests see
                // only the shared rows.
                ts_evt.aktConnection.ExecuteNonQuery("DELETE FROM Setting WHERE Section = 'BudgetGrid' AND KeyName = 'Filter'");
                ts_evt.aktConnection.ExecuteNonQuery("DELETE FROM Auff WHERE AuffNr = 840002");
            }));

            // Both passes store the period's start. The unticked pass lists both performances, and
            // the ticked pass lists only 840001.
            Assert.Equal(new[] { "2041-08-01", "2041-08-01 2042-07-31 False 840001,840002", "2041-08-01", "2041-08-01 2042-07-31 True 840001" }, result);
        }

        /// <summary>The pages of the list's print (its tool bar button, the dialog's preview) as the text of their pictures.</summary>
        private static string PrintedPages(Jalbeno.Budget.Forms.frmBudgetPerformances view)
        {
            // Stays null if the preview never appears, which then fails the comparison of two
            // prints.
            string pages = null;
            // The handlers are registered before the print button is clicked, so they are in place
            // when the dialog and then its preview appear during that click.
            WhenShown<Jalbeno.Core.Forms.Printing.frmGridPrintDialog>(dialog =>
            {
                WhenShown<Form>(preview =>
                {
                    // Each page is a picture box in the preview's flow panel. Its image is turned
                    // into bytes and then Base64, so two prints compare as plain strings.
                    pages = string.Join(",", Find<FlowLayoutPanel>(preview).Controls.OfType<PictureBox>().Select(p => Convert.ToBase64String((byte[])new System.Drawing.ImageConverter().ConvertTo(p.Image, typeof(byte[])))));
                    preview.Close();
                }, f => f.GetType() == typeof(Form));
                // Accepting the dialog opens the preview, which the inner handler reads and
                // closes.
                dialog.AcceptButton.PerformClick();
            });
            Field<ToolStripButton>(view, "tsmiPrint").PerformClick();
            return pages;
        }

        /// <summary>Opens the budget list of the test season (as the user chooses it in its filter).</summary>
        private static Jalbeno.Budget.Forms.frmBudgetPerformances OpenBudgetList(Form window)
        {
            // Opens the list by its command. The list first shows its filter, where the test
            // season's period is set and confirmed with OK.
            Dependency.Resolve<ICommandService>().Execute("jalbeno.budget.listview", new Dictionary<string, string>());
            var view = Find<Jalbeno.Budget.Forms.frmBudgetPerformances>(window);
            Find<Jalbeno.Dispo.Forms.Activities.ActivityFilterControl>(view).ActivityFilter = new ActivityFilter(new DateTime(2041, 8, 1), new DateTime(2042, 7, 31));
            Field<Button>(view, "btnOK").PerformClick();
            return view;
        }

        /// <summary>Types the text into the cell of the column (by name) in the first row of the grid.</summary>
        private static void EditCell(Jalbeno.Core.Forms.ctrlDataClassGrid grid, string column, string text)
        {
            var flex = Find<Jalbeno.Framework.Forms.FlexGridEx>(grid);
            // Rows.Fixed is the index of the first data row after the header rows. Single throws
            // unless exactly one column has the given name.
            flex.StartEditing(flex.Rows.Fixed, Enumerable.Range(0, flex.Cols.Count).Single(c => flex.Cols[c].Name == column));
            flex.Editor.Text = text;
            // Passing true keeps the typed text, so the edit reaches the bound data.
            flex.FinishEditing(true);
        }

        [Fact]
        public void SettingsDialogOfTheListSavesTheIncomeOfAPriceCategory()
        {
            string[] result = Result(() => WithBudgetRows(InsertBudgetData, (window, results) =>
            {
                var view = OpenBudgetList(window);
                WhenShown<Jalbeno.Budget.Forms.BudgetSettings.frmBudgetSettings>(dialog =>
                {
                    // Any exception is added to the results instead of escaping the callback.
                    // Since exactly one result is expected, an exception fails the assertion and
                    // its text appears in the failure message.
                    try
                    {
                        var tree = Field<TreeView>(dialog, "treeView1");
                        // Selecting the tree node brings up the price group page, whose grid is
                        // then edited.
                        tree.SelectedNode = Field<TreeNode>(dialog, "m_treeNodePriceGroups");
                        var page = Field<Jalbeno.Budget.Forms.BudgetSettings.ctrlBugetSettingsPriceGroups>(dialog, "m_bugetSettingsPriceGroups");
                        var grid = Field<Jalbeno.Core.Forms.ctrlDataClassGrid>(page, "ctrlDataClassGrid1");
                        var prices = ((System.Collections.IEnumerable)grid.DataSource).Cast<ts_DataPreise>().ToList();
                        // Selects the seeded price category, so flex.Row below is that category's
                        // row.
                        grid.SelectRow(prices.Single(p => p.PreisNr == 840001));
                        var flex = Find<Jalbeno.Framework.Forms.FlexGridEx>(grid);
                        flex.StartEditing(flex.Row, Enumerable.Range(0, flex.Cols.Count).Single(c => flex.Cols[c].Name == "Till80"));
                        flex.Editor.Text = "42.5";
                        flex.FinishEditing(true);
                    }
                    catch (Exception exception)
                    {
                        results.Add(exception.ToString());
                    }
                    // The dialog is always closed, even after an exception, so the settings click
                    // can return.
                    dialog.Close();
                });
                Field<Button>(view, "btnSettings").PerformClick();
                // Read with the invariant culture, so the saved 42.5 compares as "42.5" whatever
                // the machine's culture is.
                results.Add(Convert.ToString(ts_evt.aktConnection.ExecuteScalar("SELECT Till80 FROM Preise WHERE PreisNr = 840001"), System.Globalization.CultureInfo.InvariantCulture));
            }));

            Assert.Equal(new[] { "42.5" }, result);
        }

        /// <summary>The subscription prices page of the settings dialog shows the average price of the season's subscription with two decimals and saves a typed one.</summary>
        [Fact]
        public void SettingsDialogShowsAndSavesTheAveragePriceOfASubscription()
        {
            string[] result = Result(() => WithBudgetRows(InsertBudgetData, (window, results) =>
            {
                // A subscription of 120 seats at an average price of 30 in the test season.
                ts_evt.aktConnection.ExecuteNonQuery("INSERT INTO AboSpz (AboNr, SpzNr, Bez, Places, AvaragePrice) VALUES (840001, 840001, 'Premieren', 120, 30)");
                var view = OpenBudgetList(window);
                WhenShown<Jalbeno.Budget.Forms.BudgetSettings.frmBudgetSettings>(dialog =>
                {
                    try
                    {
                        var seasons = Field<Jalbeno.Framework.Forms.MultiColumnComboBox>(dialog, "multiColumnComboBox");
                        // The season must be chosen first, because the subscription page lists
                        // that season's subscriptions.
                        seasons.SelectedItem = ((System.Collections.IEnumerable)seasons.DataSource).Cast<ts_DataSpielzeit>().Single(s => s.SpzNr == 840001);
                        Field<TreeView>(dialog, "treeView1").SelectedNode = Field<TreeNode>(dialog, "m_treeNodeSubPrices");
                        var grid = Field<Jalbeno.Core.Forms.ctrlDataClassGrid>(Field<Jalbeno.Budget.Forms.BudgetSettings.ctrlBugetSettingsSubPrices>(dialog, "m_bugetSettingsSubPrices"), "ctrlDataClassGrid");
                        var flex = Find<Jalbeno.Framework.Forms.FlexGridEx>(grid);
                        // The display text of the first data row: 30 shown with two decimals in
                        // the current culture, as the assertion builds it with N2.
                        results.Add(flex.GetDataDisplay(flex.Rows.Fixed, flex.Cols["AvaragePrice"].Index));
                        // The value is typed in the current culture's format, the way a user would
                        // type it.
                        EditCell(grid, "AvaragePrice", 42.5.ToString());
                    }
                    catch (Exception exception)
                    {
                        results.Add(exception.ToString());
                    }
                    dialog.Close();
                });
                Field<Button>(view, "btnSettings").PerformClick();
                // Read back with the invariant culture, so the typed value compares as "42.5".
                results.Add(Convert.ToString(ts_evt.aktConnection.ExecuteScalar("SELECT AvaragePrice FROM AboSpz WHERE AboNr = 840001"), System.Globalization.CultureInfo.InvariantCulture));
            }));

            // The first result is the displayed price and the second the saved one. An exception
            // caught in the dialog adds a third result and fails the comparison.
            Assert.Equal(new[] { 30.0.ToString("N2"), "42.5" }, result);
        }

        /// <summary>
        /// The contract fee print (Output > Budget) in its preview on the season; the cost/income/profit report chosen in the
        /// same preview's report box renders the costs and income of the performance.
        /// </summary>
        [Fact]
        public void ContractFeesOfTheOutputMenuShowTheFeesOfTheSeasonInThePreview()
        {
            string[] result = Result(() => WithBudgetRows(InsertBudgetData, (window, results) =>
            {
                var output = (ToolStripMenuItem)window.MainMenuStrip.Items["mainmenu.output"];
                var budget = (ToolStripMenuItem)output.DropDownItems["mainmenu.output.budget"];
                budget.DropDownItems["mainmenu.output.budget.printdispocontracts"].PerformClick();
                var view = Find<Jalbeno.Core.Forms.Views.TsDocumentPreviewView>(window);
                // The preview's report selection holds the period and the chosen report; its
                // single button renders the report into the preview.
                var selection = (Jalbeno.Core.Forms.TSDocumentArtisticReportSelection)view.Report;
                selection.Period = new Jalbeno.Framework.Tools.Zeitraum(new DateTime(2041, 8, 1), new DateTime(2042, 7, 31));
                view.Controls.OfType<Button>().Single().PerformClick();
                C1.C1Preview.C1PrintDocument document = view.Document;
                // The caption, the page count, and whether any page object shows the guest's name,
                // in last-name-first order. A missing document is reported as text, so it fails
                // the assertion with a readable message.
                results.Add(view.Caption + " " + (document == null ? "no document" : document.Pages.Count + " " + document.Pages.SelectMany(p => p.Objects).Any(o => (o.Text ?? string.Empty).Contains("Rossi, Floria"))));
                // The same selection's own document, as table text, for the contract fee report.
                results.Add(TableText(selection.GetDocument()));
                // Switches the same preview to the cost, income and profit report and renders it
                // again.
                selection.Select(typeof(Jalbeno.Budget.PerformanceCostsIncomeRapport));
                view.Controls.OfType<Button>().Single().PerformClick();
                results.Add(TableText(selection.GetDocument()));
            }));

            Assert.Equal("Print contract 1 True", result[0]);
            // The guest's fee for the performance, in the contract's table and the totals.
            Assert.Contains("Rossi, Floria|Rossi, Floria\nTosca (Floria Tosca)|Tosca (Floria Tosca)\n", result[1]);
            // The final sum of the contract print is the guest's single fee of 800, formatted as
            // currency.
            Assert.EndsWith("Final sum|" + 800.0.ToString("C"), result[1]);
            // The costs of the performance: guest fee 800, its social charges 80, the orchestra 1200, in all 2080.
            string costs = string.Join("|", new[] { 800.0, 0, 0, 80, 0, 0, 1200, 0, 2080 }.Select(v => v.ToString("N2")));
            // The performance row shows title and type, stage, price category short name, and then
            // the nine cost columns. The last column is 800 + 80 + 1200 = 2080.
            Assert.Contains("|Tosca (Vorstellung)|Grosses Haus|A|" + costs, result[2]);
            // With one performance, the total row repeats that performance's nine values.
            Assert.EndsWith("Total: 1 performances|" + costs, result[2]);
        }

        /// <summary>The cost report (Output > Budget > Costs, income and profit) over 50 performances of a month flows over the pages it needs, the sums on its last.</summary>
        [Fact]
        public void CostReportOverManyPerformancesFlowsOverPagesWithItsSumsOnTheLast()
        {
            string[] result = Result(() => WithBudgetRows(() =>
            {
                InsertBudgetData();
                // Adds performances 840002 to 840050, 50 in all with the seeded one. Day 1 + i %
                // 30 runs from 3 to 30 for i from 2 to 29, then wraps to 1 for i = 30 and reaches
                // 21 for i = 50, so several performances share a day.
                for (int i = 2; i <= 50; i++)
                    ts_evt.aktConnection.ExecuteNonQuery("INSERT INTO Auff (AuffNr, Datum, VonZeit, BisZeit, AuffTNr, Snr, ZrNr, PreisNr) VALUES (@p0, @p1, @p1, @p1, 840001, 840001, 840001, 840001)",
                        840000 + i, new DateTime(2041, 10, 1 + i % 30, 19, 30, 0));
            }, (window, results) =>
            {
                var output = (ToolStripMenuItem)window.MainMenuStrip.Items["mainmenu.output"];
                var budget = (ToolStripMenuItem)output.DropDownItems["mainmenu.output.budget"];
                budget.DropDownItems["mainmenu.output.budget.showbudgetcostincomeview"].PerformClick();
                var view = Find<Jalbeno.Core.Forms.Views.TsDocumentPreviewView>(window);
                ((Jalbeno.Core.Forms.TSDocumentArtisticReportSelection)view.Report).Period = new Jalbeno.Framework.Tools.Zeitraum(new DateTime(2041, 8, 1), new DateTime(2042, 7, 31));
                view.Controls.OfType<Button>().Single().PerformClick();
                var pages = view.Document.Pages;
                // GetTempFileName creates an empty file; the export writes the PDF over it.
                string pdf = System.IO.Path.GetTempFileName();
                view.Document.Export(pdf, C1.C1Preview.Export.ExportProviders.PdfExportProvider, C1.C1Preview.OutputRange.All, false);
                // Three page counts from three sources: the document, the preview's "n / n" label,
                // and the PDF opened in import mode.
                results.Add(pages.Count + " " + Find<C1.Win.C1Preview.C1PrintPreviewControl>(view).ToolBars.Navigation.LblOfPages.Text + " " + PdfSharp.Pdf.IO.PdfReader.Open(pdf, PdfSharp.Pdf.IO.PdfDocumentOpenMode.Import).PageCount);
                System.IO.File.Delete(pdf);
                // Counts the lines naming the performance across all pages, so a row repeated or
                // lost at a page break changes the count from 50.
                results.Add(pages.Sum(p => p.Objects.Sum(o => o.Text.Split('\n').Count(l => l.Contains("Tosca (Vorstellung)")))).ToString());
                results.Add(string.Join("\n", pages.Last().Objects.Select(o => o.Text)));
            }));

            // As many pages (more than one) in the document, the preview's page count and the PDF.
            string count = result[0].Split(' ')[0];
            Assert.NotEqual("1", count);
            // The document, the preview label and the PDF must agree on the same count.
            Assert.Equal(count + " / " + count + " " + count, result[0]);
            Assert.Equal("50", result[1]);
            Assert.Contains(": 50 performances", result[2]);
            Assert.Contains("Total: 50 performances", result[2]);
        }

        [Fact]
        public void BudgetAdministrationOpensFromTheManagementMenuWithTheBudgetsOfTheCurrentPeriod()
        {
            string[] result = Result(() => WithBudgetRows(() =>
            {
                TsDBA db = ts_evt.aktConnection;
                // Clears budgets in the range before their periods, since the budgets refer to a
                // period.
                db.ExecuteNonQuery("DELETE FROM Budget WHERE BudgetId >= 840000 AND BudgetId < 850000");
                // Its period is the only current one (another test's period of today, left in a database used before, goes too).
                db.ExecuteNonQuery("DELETE FROM BudgetPeriod WHERE BudgetPeriodId >= 840000 AND BudgetPeriodId < 850000 OR Start <= @p0 AND Ende >= @p0", DateTime.Today);
                // A period from a month ago to a month ahead, so it is current on any day the test
                // runs.
                db.ExecuteNonQuery("INSERT INTO BudgetPeriod (BudgetPeriodId, Name, Start, Ende) VALUES (840001, 'Laufend', @p0, @p1)", DateTime.Today.AddMonths(-1), DateTime.Today.AddMonths(1));
                // Budget 2500 with 500 blocked, so the list's unblocked value is 2500 - 500 =
                // 2000.
                db.ExecuteNonQuery("INSERT INTO Budget (BudgetId, BudgetPeriodId, Compta, Description, BudgetValue, BlockedValue) VALUES (840001, 840001, 'B-840', 'Ausstattung', 2500, 500)");
                // A staff budget and a budget relevant contract in its period.
                TestRows.Delete(db, 840002, 840002, "PersContract:ContractID", "CostType:CostTypeId", "Personal:PersNr");
                db.ExecuteNonQuery("INSERT INTO CostType (CostTypeId, Name, CostTypeCategory) VALUES (840002, 'Gagen', 1)");
                db.ExecuteNonQuery("INSERT INTO Budget (BudgetId, BudgetPeriodId, Compta, BudgetValue, CostTypeId) VALUES (840002, 840001, 'B-841', 900, 840002)");
                db.ExecuteNonQuery("INSERT INTO Personal (PersNr, Vorname, Nachname, Suchname) VALUES (840002, 'Mario', 'Cavaradossi', 'Cavaradossi')");
                // A budget-relevant contract for today, inside the current period, so the staff
                // budget's contract list shows it.
                db.ExecuteNonQuery("INSERT INTO PersContract (ContractID, PersNr, VertragVon, VertragBis, IsBudgetRelevant) VALUES (840002, 840002, @p0, @p0, TRUE)", DateTime.Today);
                ts_evt.BasicCache.Clear();
            }, (window, results) =>
            {
                var management = (ToolStripMenuItem)window.MainMenuStrip.Items["mainmenu.management"];
                ToolStripItem entry = management.DropDownItems["mainmenu.management.ShowBudgetManagementView"];
                results.Add(entry.Text);
                entry.PerformClick();
                var view = Find<Jalbeno.Budget.Forms.BudgetManagementView>(window);
                // The texts of the budget type box and the period box, which show the default type
                // and the one current period.
                results.Add(Field<DevExpress.XtraEditors.LookUpEdit>(view, "cboBudgetType").Text + " " + Field<DevExpress.XtraEditors.CheckedComboBoxEdit>(view, "cboBudgetPeriod").Text);
                var page = Find<Jalbeno.Dispo.Forms.BudgetListPage>(view);
                results.Add(string.Join(",", page.BudgetList.Where(b => b.BudgetId == 840001).Select(b => b.Compta + " " + b.UnblockedBudgetValue)));

                // The staff budget chosen with the orders and contracts shown: its contract is in the list's grid, which no other control of the list covers.
                var grid = Find<DataGridView>(page);
                // Only the staff budget's row is selected, so the orders and contracts shown are
                // those of that budget alone.
                grid.ClearSelection();
                grid.Rows.Cast<DataGridViewRow>().Single(r => ((Jalbeno.DataClasses.Budget.ts_DataBudget)r.DataBoundItem).BudgetId == 840002).Selected = true;
                Field<ToolStripButton>(view, "m_chkShowOrders").PerformClick();
                var list = Field<Jalbeno.Kontakt.Vertraege.ctrlVertragsListe>(view, "ctrlVertragsListe1");
                var contracts = Field<Jalbeno.Framework.Forms.FlexGridEx>(list, "fgVertraege");
                // The first data row of the contract grid shows the person. The count includes the
                // grid itself, so 1 means no other visible child of the list overlaps it.
                results.Add(contracts.GetDataDisplay(1, contracts.Cols["Person"].Index) + " " + list.Controls.Cast<Control>().Count(c => c.Visible && c.Bounds.IntersectsWith(contracts.Bounds)));
            }));

            Assert.Equal(new[] { "Budget administration", "Budgeted by order positions Laufend", "B-840 2000", "Cavaradossi, Mario 1" }, result);
        }

        [Fact]
        public void SeatsForFreeSaleAreThoseLeftBySubscriptionsTimesTheUtilisationOfTheCapacityOffsets()
        {
            string[] result = Result(() =>
            {
                // No main window is used: the performance list is computed directly after the
                // program starts.
                ProgramStart.Start(new RecordingMessageService());
                InsertBudgetData();
                TsDBA db = ts_evt.aktConnection;
                // Price category A lowers the utilisation by 15 points; a subscription of 120 seats at 30 takes the performance.
                db.ExecuteNonQuery("UPDATE Preise SET CapacityOffset = -15 WHERE PreisNr = 840001");
                db.ExecuteNonQuery("INSERT INTO AboSpz (AboNr, SpzNr, Bez, Places, AvaragePrice) VALUES (840001, 840001, 'Premieren', 120, 30)");
                // Links the subscription to the performance, so its 120 seats come off the seats
                // for free sale.
                db.ExecuteNonQuery("INSERT INTO Abo_Auff (AboAuffID, AboNr, AuffNr) VALUES (840001, 840001, 840001)");
                // Single throws unless exactly one performance of the test season is listed.
                var performance = Jalbeno.Budget.PerformancesBg.GetPerformanceBGList(new ActivityFilter(new DateTime(2041, 8, 1), new DateTime(2042, 7, 31)), false, false, null, false).Single();
                // Frequency and income use the invariant culture, so they compare as "0.85" and
                // "3600".
                Hand(performance.Frequency.ToString(System.Globalization.CultureInfo.InvariantCulture), performance.SubscriptionPlaces.ToString(), performance.FreeSalePlaces.ToString(),
                     performance.Visitors.ToString(), performance.SubscriptionIncome.ToString(System.Globalization.CultureInfo.InvariantCulture));
            });

            // (500 - 120) seats at 85 % utilisation: 323 for free sale.
            Assert.Equal(new[] { "0.85", "120", "323", "443", "3600" }, result);
        }
    }
}
