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
using static Jalbeno.Tests.Start.ProgramWindow;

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
            TestRows.Delete(db, 870000, 879999, "ZulagenDienstplan:ZulageID", "DienstplanEintrag:ContractID", "TourContract:TourID", "PersContractPerso:ContractID", "PersContract:ContractID", "PersContractType:VorlagenId",
                                                "PersoParameter:PersoParameterID", "Personal:PersNr", "ContactCategory:ContactCategoryID", "AB:ABId", "TourBonus:TourID", "Zulagen:ZulageID", "Tour:TourID", "TourStatusGroup:GruppeID", "TourStatus:TourStatusID", "LogConfirmation:HistoryID", "ActivityHistory:HistoryID", "ProductionDepartmentInfo:Snr", "CountDown:Snr", "CountDownArt:CountDownArtID", "Auff:AuffNr", "AuffTyp:AuffTNr", "Buehne:Nr", "StueckeSpielzeit:StueckeSPZID", "Stueck:SNr", "Spielzeit:SpzNr",
                                                "DienstplanArten:DienstplanArtenId", "UserGruppe:UserGruppeID", "ModuleGroup:GruppeID");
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

        /// <summary>Runs the work in the main window of the started program on the rows the insert puts in (the test rows are deleted before and after).</summary>
        private static void WithTestRows(Action<TsDBA> insert, Action<Form, TsDBA, RecordingMessageService> work)
        {
            var messages = new RecordingMessageService();
            IShell shell = ProgramStart.Start(messages);
            DesignUtilities.InDesignMode = false;
            TsDBA db = ts_evt.aktConnection;
            DeleteTestRows(db);
            insert(db);
            WithMainWindow(shell, window => work(window, db, messages));
            DeleteTestRows(db);
        }

        /// <summary>The view the command opens in the main window, with the season of the test picked.</summary>
        private static T OpenOnTheSeason<T>(Form window, string command) where T : Control
        {
            Dependency.Resolve<ICommandService>().ExecuteCommand(command, null);
            var view = Find<T>(window);
            var season = (ComboBox)view.Controls.Find("cboSeason", true).Single();
            season.SelectedItem = ((List<ts_DataSpielzeit>)season.DataSource).Single(s => s.SpzNr == Key);
            return view;
        }

        /// <summary>
        /// The productions view, opened through its command, lists the season's productions; the selected one, the season and
        /// the department picked are handed to the production pages, the Department page (006) among them: its cast grid is
        /// enabled and the view saves the department's note on the production.
        /// </summary>
        [Fact]
        public void ProductionsViewHandsTheSelectedProductionToItsDepartmentPage()
        {
            string[] result = Result(() => WithTestRows(InsertProduction, (window, db, messages) =>
            {
                var view = OpenOnTheSeason<frmProductions>(window, "jalbeno.dispo.showproductionsview");
                var productions = (ListBox)view.Controls.Find("lstProductions", true).Single();
                productions.SelectedItem = ((List<ts_DataStueck>)productions.DataSource).Single(p => p.SNr == Key);
                var tabs = (TabControl)view.Controls.Find("tabPages", true).Single();
                IProductionPage page = Field<List<IProductionPage>>(view, "m_pages").Single(p => p.Section == "Department");
                var department = (ComboBox)view.Controls.Find("cboDepartment", true).Single();
                department.SelectedItem = ((List<Jalbeno.DataClasses.Perso.ts_DataDienstplanArten>)department.DataSource).Single(d => d.DienstplanArtenID == Key);
                view.Controls.Find("txtNote", true).Single().Text = "Season note";
                ((Button)view.Controls.Find("btnSave", true).Single()).PerformClick();
                Hand(string.Join(",", ((List<ts_DataStueck>)productions.DataSource).Select(p => p.Originaltitel)),
                    tabs.TabPages.Cast<TabPage>().Any(t => t.Controls.Contains(page.ProductionControl)).ToString(),
                    page.CurrentProduction.Originaltitel,
                    view.Controls.Find("fg", true).Single().Parent.Enabled.ToString(),
                    string.Join("|", db.Load("SELECT Note FROM ProductionDepartmentInfo WHERE Snr = @p0 AND DienstplanArtenID = @p0 AND SpzNr = @p0", r => r[0].ToString(), Key)),
                    string.Join("|", messages.Messages));
            }));

            Assert.Equal(new[] { "Dispo forms opera", "True", "Dispo forms opera", "True", "Season note", "" }, result);
        }
    
        /// <summary>
        /// The department based information, opened through its command: the notes the Department page holds for the
        /// picked season, department and production are saved into ProductionDepartmentInfo (one row of the season, one for all).
        /// </summary>
        [Fact]
        public void DepartmentBasedInformationSavesTheDepartmentsNotesOnTheProduction()
        {
            string[] result = Result(() => WithTestRows(InsertProduction, (window, db, messages) =>
            {
                var view = OpenOnTheSeason<DepartmentBasedInformationPage>(window, "jalbeno.dispo.showdepartmentbasedinformationview");
                var department = (ComboBox)view.Controls.Find("cboDepartment", true).Single();
                department.SelectedItem = ((List<Jalbeno.DataClasses.Perso.ts_DataDienstplanArten>)department.DataSource).Single(d => d.DienstplanArtenID == Key);
                var production = (ComboBox)view.Controls.Find("cboProduction", true).Single();
                production.SelectedItem = ((List<ts_DataStueck>)production.DataSource).Single(p => p.SNr == Key);
                view.Controls.Find("txtNote", true).Single().Text = "Season note";
                view.Controls.Find("txtNoteSeasonless", true).Single().Text = "Lasting note";
                ((Button)view.Controls.Find("btnSave", true).Single()).PerformClick();
                List<string> rows = db.Load("SELECT SpzNr, Note FROM ProductionDepartmentInfo WHERE Snr = @p0 AND DienstplanArtenID = @p0 ORDER BY SpzNr", r => r[0] + ":" + r[1], Key);
                Hand(string.Join("|", rows), string.Join("|", messages.Messages));
            }));

            Assert.Equal(new[] { "870001:Season note|:Lasting note", "" }, result);
        }

        /// <summary>
        /// The history view, opened through its command, lists the changes others made and acknowledges the selected one
        /// for the user: it is confirmed in LogConfirmation and no longer listed (old entries are not shown).
        /// </summary>
        [Fact]
        public void HistoryViewAcknowledgesTheSelectedEntryForTheUser()
        {
            string[] result = Result(() => WithTestRows(db =>
            {
                db.ExecuteNonQuery("INSERT INTO ActivityHistory (HistoryID, AuffNr, Datum, Tab, ChangeType, Description, LastModified, UserModified) VALUES " +
                                   "(@p0, @p0, @p1, 0, @p2, 'Dispo forms moved', @p1, 'someone'), (@p0 + 1, @p0, @p1, 0, @p2, 'Dispo forms renamed', @p1, 'someone')",
                    Key, DateTime.Today, (int)Jalbeno.DataClasses.Dispo.History.ts_DataActivityHistory.ts_ChangeType.Changed);
            }, (window, db, messages) =>
            {
                Dependency.Resolve<ICommandService>().ExecuteCommand("jalbeno.dispo.showhistoryview", null);
                var view = Find<Jalbeno.Dispo.Forms.History.HistoryView>(window);
                var grid = (DataGridView)view.Controls.Find("dgvEntries", true).Single();
                Func<string> listed = () => string.Join(",", grid.Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells["Description"].Value).Where(d => d.StartsWith("Dispo forms")));
                string before = listed();
                grid.ClearSelection();
                grid.Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells["Description"].Value == "Dispo forms moved").Selected = true;
                ((Button)view.Controls.Find("btnAcknowledgeSelected", true).Single()).PerformClick();
                Hand(before, listed(), string.Join(",", db.Load("SELECT HistoryID FROM LogConfirmation WHERE UserName = @p0 AND HistoryID >= @p1", r => r[0].ToString(), db.UserName, Key)));
            }));

            Assert.Equal(new[] { "Dispo forms renamed,Dispo forms moved", "Dispo forms renamed", "870001" }, result);
        }

        /// <summary>
        /// The tour management view, opened through its command, lists the tours of the user's owner group in the statuses
        /// the group edits; the button moves the selected tour to its next status, a double click opens its details, whose
        /// button writes the tour's bonuses into its member's duty roster (on days without duties too).
        /// </summary>
        [Fact]
        public void TourManagementSetsTheNextStatusAndOpensTheTourDetails()
        {
            string[] result = Result(() => WithTestRows(db =>
            {
                db.ExecuteNonQuery("INSERT INTO ModuleGroup (GruppeID, Name, Modul, Publish, Aktiv) VALUES (@p0, 'Dispo forms tour group', 0, FALSE, TRUE)", Key);
                db.ExecuteNonQuery("INSERT INTO UserGruppe (UserGruppeId, UserName, GruppeID, Berechtigungsbereich, OptionsFlag, Schreiben) VALUES (@p0, @p1, @p0, @p2, 0, 2)",
                    Key, db.UserName, (int)Jalbeno.DataClasses.Security.ts_DataUserGruppe.ts_Berechtigungsbereich.Disposition);
                db.ExecuteNonQuery("INSERT INTO TourStatus (TourStatusID, Name, Sort) VALUES (@p0, 'Planned', 870001), (@p0 + 1, 'Approved', 870002)", Key);
                db.ExecuteNonQuery("INSERT INTO TourStatusGroup (TourStatusID, GruppeID) VALUES (@p0, @p0), (@p0 + 1, @p0)", Key);
                db.ExecuteNonQuery("INSERT INTO Tour (TourID, Title, StartDate, EndDate, TourStatusID, GruppeID) VALUES (@p0, 'Dispo forms tour', @p1, @p2, @p0, @p0)", Key, new DateTime(2032, 3, 1), new DateTime(2032, 3, 5));
                db.ExecuteNonQuery("INSERT INTO Zulagen (ZulageID, Name) VALUES (@p0, 'Dispo forms travel')", Key);
                db.ExecuteNonQuery("INSERT INTO TourBonus (TourID, ZulageID, DefaultValue) VALUES (@p0, @p0, 25)", Key);
                // A member of the tour: a staff contract of a type with staff parameters in a work area of a department.
                db.ExecuteNonQuery("INSERT INTO DienstplanArten (DienstplanArtenId, Name, GruppeID) VALUES (@p0, 'Dispo forms department', @p0); INSERT INTO AB (ABId, Name, DienstplanArtenId) VALUES (@p0, 'Dispo forms area', @p0)", Key);
                db.ExecuteNonQuery("INSERT INTO ContactCategory (ContactCategoryID, ContactCategoryName, Adressart, IsMain) VALUES (@p0, 'Dispo forms staff', 0, TRUE); INSERT INTO Personal (PersNr, Vorname, Nachname, Suchname, ContactCategoryId) VALUES (@p0, 'Tina', 'Tour', 'Tour, Tina', @p0)", Key);
                db.ExecuteNonQuery("INSERT INTO PersoParameter (PersoParameterID, Name) VALUES (@p0, 'Dispo forms tariff'); INSERT INTO PersContractType (VorlagenId, Name, PersoParameterID) VALUES (@p0, 'Dispo forms staff', @p0)", Key);
                db.ExecuteNonQuery("INSERT INTO PersContract (ContractID, PersNr, VertragVon, VorlagenId, GruppeID) VALUES (@p0, @p0, @p1, @p0, @p0); INSERT INTO PersContractPerso (ContractID, ABId, IsMainWorkArea) VALUES (@p0, @p0, TRUE)", Key, new DateTime(2032, 1, 1));
                db.ExecuteNonQuery("INSERT INTO TourContract (TourID, ContractID) VALUES (@p0, @p0)", Key);
                ts_evt.BasicCache.Clear();
            }, (window, db, messages) =>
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
                // The bonus's default value is written into the member's roster for each day of the tour.
                ((Button)details.Controls.Find("btnCreateBonuses", true).Single()).PerformClick();
                Hand(status, db.ExecuteScalar("SELECT TourStatusID FROM Tour WHERE TourID = @p0", Key).ToString(),
                    details.Caption, details.Controls.Find("lblStatus", true).Single().Text,
                    string.Join(",", bonuses.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[0].Value + "=" + r.Cells[1].Value)),
                    string.Join(",", db.Load("SELECT e.Datum, z.Wert FROM ZulagenDienstplan z JOIN DienstplanEintrag e ON e.DienstplanEintragId = z.DienstplanID WHERE z.ZulageID = @p0 ORDER BY e.Datum",
                        r => r.GetDateTime(0).Day + "=" + r.GetValue(1), Key)));
            }));

            Assert.Equal(new[] { "Approved", "870002", "Dispo forms tour", "Status: Approved", "Dispo forms travel=25", "1=25,2=25,3=25,4=25,5=25" }, result);
        }

        /// <summary>A performance of the production on Wednesday 12 May 2032, 19:30 to 22:00, on its own stage.</summary>
        private static void InsertActivity(TsDBA db)
        {
            DateTime day = new DateTime(2032, 5, 12);
            db.ExecuteNonQuery("INSERT INTO AuffTyp (AuffTNr, Name) VALUES (@p0, 'Dispo forms performance'), (@p0 + 1, 'Dispo forms admission')", Key);
            db.ExecuteNonQuery("INSERT INTO Buehne (Nr, Name) VALUES (@p0, 'Dispo forms stage')", Key);
            db.ExecuteNonQuery("INSERT INTO Auff (AuffNr, Datum, VonZeit, BisZeit, AuffTNr, Snr, ZrNr) VALUES (@p0, @p1, @p2, @p3, @p0, @p0, @p0)", Key, day, day.AddHours(19.5), day.AddHours(22));
            ts_evt.BasicCache.Clear();
        }

        /// <summary>
        /// The reservation requests page shows an activity in the Dispo calendar: the view opens on the week of its day with
        /// the activity selected; a double click opens its details, and the changed activity is saved and shown anew.
        /// </summary>
        [Fact]
        public void DispoCalendarShowsTheActivitysWeekAndOpensTheActivity()
        {
            string[] result = Result(() => WithTestRows(db => { InsertProduction(db); InsertActivity(db); }, (window, db, messages) =>
            {
                ts_DataAuff activity = new ts_DataAuff_C(db, Key).Single();
                Dependency.Resolve<IActivityViewService>().ShowActivityInCalendarView(activity, null);
                var view = Find<Jalbeno.Dispo.Forms.Activities.frmDispo>(window);
                Application.DoEvents(); // the view selects the activity once it is shown
                var grid = (DataGridView)view.Controls.Find("dgvActivities", true).Single();
                Func<string> selected = () => string.Join("|", grid.CurrentRow.Cells.Cast<DataGridViewCell>().Select(c => c.Value));
                string shown = ((DateTimePicker)view.Controls.Find("dtpFrom", true).Single()).Value.ToString("yyyy-MM-dd") + ":" + selected();
                WhenShown<Jalbeno.Core.Forms.Services.ActivityDetailsDialog>(dialog =>
                {
                    var start = (DateTimePicker)dialog.Controls.Find("start", true).Single();
                    start.Value = start.Value.AddHours(-1);
                    ((Button)dialog.Controls.Find("ok", true).Single()).PerformClick();
                });
                typeof(DataGridView).GetMethod("OnCellDoubleClick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                    .Invoke(grid, new object[] { new DataGridViewCellEventArgs(0, grid.CurrentRow.Index) });
                string row = string.Join("|", grid.Rows.Cast<DataGridViewRow>().Where(r => (string)r.Cells["Title"].Value == "Dispo forms opera").Select(r => r.Cells["Time"].Value));
                Hand(shown, row, Convert.ToDateTime(db.ExecuteScalar("SELECT VonZeit FROM Auff WHERE AuffNr = @p0", Key)).ToString("HH:mm"));
            }));

            string time = new DateTime(2032, 5, 12, 19, 30, 0).ToShortTimeString();
            Assert.Equal(new[]
            {
                "2032-05-10:" + time + " - " + new DateTime(2032, 5, 12, 22, 0, 0).ToShortTimeString() + "|Dispo forms performance|Dispo forms opera|Dispo forms stage",
                new DateTime(2032, 5, 12, 18, 30, 0).ToShortTimeString() + " - " + new DateTime(2032, 5, 12, 22, 0, 0).ToShortTimeString(), "18:30"
            }, result);
        }

        /// <summary>
        /// The countdown schedule, opened through its command, lists the production's activity followed by its countdown
        /// step of the chosen type: an admission an hour before the performance, for half an hour, on the activity's stage.
        /// </summary>
        [Fact]
        public void CountdownScheduleListsTheStepsOfEachActivityAtTheirOffsets()
        {
            string[] result = Result(() => WithTestRows(db =>
            {
                InsertProduction(db);
                db.ExecuteNonQuery("UPDATE Spielzeit SET Start = @p1, Ende = @p2 WHERE SpzNr = @p0", Key, new DateTime(2031, 8, 1), new DateTime(2032, 7, 31));
                InsertActivity(db);
                db.ExecuteNonQuery("INSERT INTO CountDownArt (CountDownArtID, Bezeichung) VALUES (@p0, 'Dispo forms countdown')", Key);
                db.ExecuteNonQuery("INSERT INTO CountDown (Snr, AuffTNr, CountDownArtID, DurationMinutes, BeginnOffsetMinutes, Bemerkung) VALUES (@p0, @p0 + 1, @p0, 30, -60, 'Doors')", Key);
                ts_evt.BasicCache.Clear();
            }, (window, db, messages) =>
            {
                var view = OpenOnTheSeason<Jalbeno.Dispo.Forms.CountdownScheduleView>(window, "Jalbeno.Dispo.Forms.CountdownScheduleCommand");
                var production = (ComboBox)view.Controls.Find("cboProduction", true).Single();
                production.SelectedItem = ((List<ts_DataStueck>)production.DataSource).Single(p => p.SNr == Key);
                var type = (ComboBox)view.Controls.Find("cboCountDownType", true).Single();
                type.SelectedItem = ((List<Jalbeno.DataClasses.Perso.PersBedarf.ts_DataCountDownArt>)type.DataSource).Single(t => t.CountDownArtID == Key);
                var grid = (DataGridView)view.Controls.Find("dgvSchedule", true).Single();
                Hand(grid.Rows.Cast<DataGridViewRow>().Select(r => string.Join("|", r.Cells.Cast<DataGridViewCell>().Skip(1).Select(c => c.Value))).ToArray());
            }));

            Assert.Equal(new[]
            {
                new DateTime(2032, 5, 12, 22, 0, 0).ToString("g") + "|Dispo forms performance|Dispo forms stage|Dispo forms opera",
                new DateTime(2032, 5, 12, 19, 0, 0).ToString("g") + "|Dispo forms admission|Dispo forms stage|Doors"
            }, result);
        }
}
}
