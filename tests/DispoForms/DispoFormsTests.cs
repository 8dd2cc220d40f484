using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Jalbeno.Core;
using Jalbeno.Core.Commands;
using Jalbeno.Core.Interfaces;
using Jalbeno.Core.InversionOfControl;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.DataClasses.Global;
using Jalbeno.Dispo.Forms.Productions;
using Jalbeno.Framework.Tools;
using Jalbeno.Tests.Start;
using Xunit;
using static Jalbeno.Tests.Export.ExportTests;
using static Jalbeno.Tests.Order.OrderTests;

namespace Jalbeno.Tests.DispoForms
{
    /// <summary>
    /// The views of TS_Dispo.Forms that part 008 registers, opened through their commands in the started program, on
    /// rows the tests put into the database of db/create (keys from 870000 to 879999).
    /// </summary>
    [Collection(ProgramStart.Collection)]
    public class DispoFormsTests
    {
        private const int Key = 870001;

        private static void DeleteTestRows(TsDBA db)
        {
            foreach (string tableKey in new[] { "TourBonus:TourID", "Zulagen:ZulageID", "Tour:TourID", "TourStatusGroup:GruppeID", "TourStatus:TourStatusID", "LogConfirmation:HistoryID", "ActivityHistory:HistoryID", "ProductionDepartmentInfo:Snr", "Auff:AuffNr", "AuffTyp:AuffTNr", "Buehne:Nr", "StueckeSpielzeit:StueckeSPZID", "Stueck:SNr", "Spielzeit:SpzNr",
                                                "DienstplanArten:DienstplanArtenId", "UserGruppe:UserGruppeID", "ModuleGroup:GruppeID" })
            {
                string[] parts = tableKey.Split(':');
                db.ExecuteNonQuery("DELETE FROM " + parts[0] + " WHERE " + parts[1] + " >= 870000 AND " + parts[1] + " < 880000");
            }
        }

        /// <summary>A season of this year, a production played in it and a department whose group the login may write in the Dispo.</summary>
        private static void InsertProduction(TsDBA db)
        {
            db.ExecuteNonQuery("INSERT INTO Spielzeit (SpzNr, Name, Start, Ende, IsRehearsalSeason) VALUES (@p0, 'Dispo forms season', @p1, @p2, FALSE)", Key, DateTime.Today.AddMonths(-6), DateTime.Today.AddMonths(6));
            db.ExecuteNonQuery("INSERT INTO Stueck (SNr, Originaltitel, Aktiv) VALUES (@p0, 'Dispo forms opera', TRUE)", Key);
            db.ExecuteNonQuery("INSERT INTO StueckeSpielzeit (StueckeSPZID, ProductionId, SeasonId) VALUES (@p0, @p0, @p0)", Key);
            db.ExecuteNonQuery("INSERT INTO ModuleGroup (GruppeID, Name, Modul, Publish, Aktiv) VALUES (@p0, 'Dispo forms group', 0, FALSE, TRUE)", Key);
            db.ExecuteNonQuery("INSERT INTO UserGruppe (UserGruppeId, UserName, GruppeID, Berechtigungsbereich, OptionsFlag, Schreiben) VALUES (@p0, @p1, @p0, @p2, 0, 2)",
                Key, db.UserName, (int)Jalbeno.DataClasses.Security.ts_DataUserGruppe.ts_Berechtigungsbereich.Dispo);
            db.ExecuteNonQuery("INSERT INTO DienstplanArten (DienstplanArtenId, Name, ShortName, GruppeID) VALUES (@p0, 'Dispo forms department', 'DF', @p0)", Key);
            ts_evt.BasicCache.Clear();
        }

        /// <summary>Runs the work once the main window shows, then closes the program; hands back what it gives (or its exception).</summary>
        private static void InMainWindow(IShell shell, Func<Form, IEnumerable<string>> work)
        {
            var results = new List<string>();
            shell.MainWindowShown += (sender, e) =>
            {
                try
                {
                    results.AddRange(work((Form)shell.MainWindow));
                }
                catch (Exception exception)
                {
                    results.Add(exception.ToString());
                }
                finally
                {
                    shell.ExitApplication();
                }
            };
            shell.ShowMainWindow();
            Hand(results.ToArray());
        }

        /// <summary>
        /// The productions view, opened through its command, lists the season's productions; the selected one is handed to
        /// the production pages, the Department page (006) among them, which the view saves.
        /// </summary>
        [Fact]
        public void ProductionsViewHandsTheSelectedProductionToItsDepartmentPage()
        {
            string[] result = Result(() =>
            {
                var messages = new RecordingMessageService();
                IShell shell = ProgramStart.Start(messages);
                DesignUtilities.InDesignMode = false;
                TsDBA db = ts_evt.aktConnection;
                DeleteTestRows(db);
                InsertProduction(db);
                InMainWindow(shell, window =>
                {
                    Dependency.Resolve<ICommandService>().ExecuteCommand("jalbeno.dispo.showproductionsview", null);
                    var view = Find<frmProductions>(window);
                    var season = (ComboBox)view.Controls.Find("cboSeason", true).Single();
                    season.SelectedItem = ((List<ts_DataSpielzeit>)season.DataSource).Single(s => s.SpzNr == Key);
                    var productions = (ListBox)view.Controls.Find("lstProductions", true).Single();
                    productions.SelectedItem = ((List<ts_DataStueck>)productions.DataSource).Single(p => p.SNr == Key);
                    var tabs = (TabControl)view.Controls.Find("tabPages", true).Single();
                    IProductionPage page = Field<List<IProductionPage>>(view, "m_pages").Single(p => p.Section == "Department");
                    ((Button)view.Controls.Find("btnSave", true).Single()).PerformClick();
                    return new[]
                    {
                        string.Join(",", ((List<ts_DataStueck>)productions.DataSource).Select(p => p.Originaltitel)),
                        tabs.TabPages.Cast<TabPage>().Any(t => t.Controls.Contains(page.ProductionControl)).ToString(),
                        page.CurrentProduction.Originaltitel,
                        string.Join("|", messages.Messages)
                    };
                });
                DeleteTestRows(db);
            });

            Assert.Equal(new[] { "Dispo forms opera", "True", "Dispo forms opera", "" }, result);
        }
    
        /// <summary>
        /// The department based information, opened through its command: the notes the Department page holds for the
        /// picked season, department and production are saved into ProductionDepartmentInfo (one row of the season, one for all).
        /// </summary>
        [Fact]
        public void DepartmentBasedInformationSavesTheDepartmentsNotesOnTheProduction()
        {
            string[] result = Result(() =>
            {
                var messages = new RecordingMessageService();
                IShell shell = ProgramStart.Start(messages);
                DesignUtilities.InDesignMode = false;
                TsDBA db = ts_evt.aktConnection;
                DeleteTestRows(db);
                InsertProduction(db);
                InMainWindow(shell, window =>
                {
                    Dependency.Resolve<ICommandService>().ExecuteCommand("jalbeno.dispo.showdepartmentbasedinformationview", null);
                    var view = Find<DepartmentBasedInformationPage>(window);
                    var season = (ComboBox)view.Controls.Find("cboSeason", true).Single();
                    season.SelectedItem = ((List<ts_DataSpielzeit>)season.DataSource).Single(s => s.SpzNr == Key);
                    var department = (ComboBox)view.Controls.Find("cboDepartment", true).Single();
                    department.SelectedItem = ((List<Jalbeno.DataClasses.Perso.ts_DataDienstplanArten>)department.DataSource).Single(d => d.DienstplanArtenID == Key);
                    var production = (ComboBox)view.Controls.Find("cboProduction", true).Single();
                    production.SelectedItem = ((List<ts_DataStueck>)production.DataSource).Single(p => p.SNr == Key);
                    view.Controls.Find("txtNote", true).Single().Text = "Season note";
                    view.Controls.Find("txtNoteSeasonless", true).Single().Text = "Lasting note";
                    ((Button)view.Controls.Find("btnSave", true).Single()).PerformClick();
                    List<string> rows = db.Load("SELECT SpzNr, Note FROM ProductionDepartmentInfo WHERE Snr = @p0 AND DienstplanArtenID = @p0 ORDER BY SpzNr", r => r[0] + ":" + r[1], Key);
                    return new[] { string.Join("|", rows), string.Join("|", messages.Messages) };
                });
                DeleteTestRows(db);
            });

            Assert.Equal(new[] { "870001:Season note|:Lasting note", "" }, result);
        }

        /// <summary>
        /// The history view, opened through its command, lists the changes others made and acknowledges the selected one
        /// for the user: it is confirmed in LogConfirmation and no longer listed (old entries are not shown).
        /// </summary>
        [Fact]
        public void HistoryViewAcknowledgesTheSelectedEntryForTheUser()
        {
            string[] result = Result(() =>
            {
                IShell shell = ProgramStart.Start(new RecordingMessageService());
                DesignUtilities.InDesignMode = false;
                TsDBA db = ts_evt.aktConnection;
                DeleteTestRows(db);
                db.ExecuteNonQuery("INSERT INTO ActivityHistory (HistoryID, AuffNr, Datum, Tab, ChangeType, Description, LastModified, UserModified) VALUES " +
                                   "(@p0, @p0, @p1, 0, @p2, 'Dispo forms moved', @p1, 'someone'), (@p0 + 1, @p0, @p1, 0, @p2, 'Dispo forms renamed', @p1, 'someone')",
                    Key, DateTime.Today, (int)Jalbeno.DataClasses.Dispo.History.ts_DataActivityHistory.ts_ChangeType.Changed);
                InMainWindow(shell, window =>
                {
                    Dependency.Resolve<ICommandService>().ExecuteCommand("jalbeno.dispo.showhistoryview", null);
                    var view = Find<Jalbeno.Dispo.Forms.History.HistoryView>(window);
                    var grid = (DataGridView)view.Controls.Find("dgvEntries", true).Single();
                    Func<string> listed = () => string.Join(",", grid.Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells["Description"].Value).Where(d => d.StartsWith("Dispo forms")));
                    string before = listed();
                    grid.ClearSelection();
                    grid.Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells["Description"].Value == "Dispo forms moved").Selected = true;
                    ((Button)view.Controls.Find("btnAcknowledgeSelected", true).Single()).PerformClick();
                    return new[] { before, listed(), string.Join(",", db.Load("SELECT HistoryID FROM LogConfirmation WHERE UserName = @p0 AND HistoryID >= @p1", r => r[0].ToString(), db.UserName, Key)) };
                });
                DeleteTestRows(db);
            });

            Assert.Equal(new[] { "Dispo forms renamed,Dispo forms moved", "Dispo forms renamed", "870001" }, result);
        }

        /// <summary>
        /// The tour management view, opened through its command, lists the tours of the user's owner group in the statuses
        /// the group edits; the button moves the selected tour to its next status, a double click opens its details.
        /// </summary>
        [Fact]
        public void TourManagementSetsTheNextStatusAndOpensTheTourDetails()
        {
            string[] result = Result(() =>
            {
                IShell shell = ProgramStart.Start(new RecordingMessageService());
                DesignUtilities.InDesignMode = false;
                TsDBA db = ts_evt.aktConnection;
                DeleteTestRows(db);
                db.ExecuteNonQuery("INSERT INTO ModuleGroup (GruppeID, Name, Modul, Publish, Aktiv) VALUES (@p0, 'Dispo forms tour group', 0, FALSE, TRUE)", Key);
                db.ExecuteNonQuery("INSERT INTO UserGruppe (UserGruppeId, UserName, GruppeID, Berechtigungsbereich, OptionsFlag, Schreiben) VALUES (@p0, @p1, @p0, @p2, 0, 2)",
                    Key, db.UserName, (int)Jalbeno.DataClasses.Security.ts_DataUserGruppe.ts_Berechtigungsbereich.Disposition);
                db.ExecuteNonQuery("INSERT INTO TourStatus (TourStatusID, Name, Sort) VALUES (@p0, 'Planned', 870001), (@p0 + 1, 'Approved', 870002)", Key);
                db.ExecuteNonQuery("INSERT INTO TourStatusGroup (TourStatusID, GruppeID) VALUES (@p0, @p0), (@p0 + 1, @p0)", Key);
                db.ExecuteNonQuery("INSERT INTO Tour (TourID, Title, StartDate, EndDate, TourStatusID, GruppeID) VALUES (@p0, 'Dispo forms tour', @p1, @p2, @p0, @p0)", Key, new DateTime(2032, 3, 1), new DateTime(2032, 3, 5));
                db.ExecuteNonQuery("INSERT INTO Zulagen (ZulageID, Name) VALUES (@p0, 'Dispo forms travel')", Key);
                db.ExecuteNonQuery("INSERT INTO TourBonus (TourID, ZulageID, DefaultValue) VALUES (@p0, @p0, 25)", Key);
                ts_evt.BasicCache.Clear();
                InMainWindow(shell, window =>
                {
                    Dependency.Resolve<ICommandService>().ExecuteCommand("jalbeno.dispo.showtourmanagementview", null);
                    var view = Find<Jalbeno.Dispo.Forms.Tours.TourManagementView>(window);
                    var grid = (DataGridView)view.Controls.Find("dgvTours", true).Single();
                    Func<DataGridViewRow> tourRow = () => grid.Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells["Title"].Value == "Dispo forms tour");
                    grid.CurrentCell = tourRow().Cells[0];
                    ((Button)view.Controls.Find("btnNextStatus", true).Single()).PerformClick();
                    string status = (string)tourRow().Cells["Status"].Value;
                    typeof(DataGridView).GetMethod("OnCellDoubleClick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                        .Invoke(grid, new object[] { new DataGridViewCellEventArgs(0, tourRow().Index) });
                    var details = Find<Jalbeno.Dispo.Forms.Tours.TourDetailsView>(window);
                    var bonuses = (DataGridView)details.Controls.Find("dgvBonuses", true).Single();
                    return new[]
                    {
                        status, db.ExecuteScalar("SELECT TourStatusID FROM Tour WHERE TourID = @p0", Key).ToString(),
                        details.Caption, details.Controls.Find("lblStatus", true).Single().Text,
                        string.Join(",", bonuses.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[0].Value + "=" + r.Cells[1].Value))
                    };
                });
                DeleteTestRows(db);
            });

            Assert.Equal(new[] { "Approved", "870002", "Dispo forms tour", "Status: Approved", "Dispo forms travel=25" }, result);
        }
}
}
