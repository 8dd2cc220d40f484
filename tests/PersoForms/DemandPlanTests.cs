using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using Jalbeno.Core;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Perso.PersBedarf;
using Jalbeno.Framework.Forms;
using Jalbeno.Tests.Start;
using Xunit;
using static Jalbeno.Tests.PersoForms.PersoFormsTests;
using static Jalbeno.Tests.Start.ProgramWindow;

namespace Jalbeno.Tests.PersoForms
{
    /// <summary>The demand planner (count-downs of productions, 030) in the started program (keys 838000-838999).</summary>
    [Collection(ProgramStart.Collection)]
    public class DemandPlanTests
    {
        private const int Key = 838001;

        /// <summary>
        /// The planner opened from its menu lists a production's count-down steps with their start before the activity,
        /// and a step deleted with the Delete key goes from the database with its staff demand.
        /// </summary>
        [Fact]
        public void ThePlannerListsAProductionsCountDownAndDeletesAStepWithItsDemand()
        {
            ProgramStart.InProgramDomain(() =>
            {
                IShell shell = StartWithProduction("Countdown");
                TsDBA db = ts_evt.aktConnection;
                db.ExecuteNonQuery("INSERT INTO AuffTyp (AuffTNr, Name, IsCountDownTyp) VALUES (@p0, 'Set-up', TRUE)", Key);
                db.ExecuteNonQuery("INSERT INTO CountDownArt (CountDownArtID, Bezeichung) VALUES (@p0, 'Countdown test')", Key);
                db.ExecuteNonQuery("INSERT INTO CountDown (CountDownID, Snr, AuffTNr, CountDownArtID, DurationMinutes, BeginnOffsetMinutes) VALUES (@p0, @p0, @p0, @p0, 60, -90)", Key);
                db.ExecuteNonQuery("INSERT INTO BesetzungStd (Rolleid, Snr, CountDownID, Anzahl) VALUES (@p0, @p0, @p0, 2)", Key);
                ts_evt.BasicCache.Clear();
                WithMainWindow(shell, window =>
                {
                    var view = OpenPlanner(window);
                    var kind = (MultiColumnComboBox)view.Controls.Find("cboCountDownArt", true).Single();
                    kind.SelectedItem = kind.Items.Cast<ts_DataCountDownArt>().Single(k => k.CountDownArtID == Key);
                    var templates = view.Controls.Find("pnl", true).Single().Controls.OfType<Jalbeno.Perso.BedarfsPlan.ctrlCountdownTemplate>().Single();
                    var grid = templates.Controls.OfType<C1FlexGrid>().Single();
                    // The header row, the step's row and the new row.
                    Assert.Equal(3, grid.Rows.Count);
                    Assert.Equal("1:30", grid[1, "BeforeOffset"]);
                    grid.Row = 1;
                    typeof(Control).GetMethod("OnKeyDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(grid, new object[] { new KeyEventArgs(Keys.Delete) });
                });
                Assert.Equal(0L, db.ExecuteScalar("SELECT COUNT(*) FROM CountDown WHERE CountDownID = @p0", Key));
                Assert.Equal(0L, db.ExecuteScalar("SELECT COUNT(*) FROM BesetzungStd WHERE Rolleid = @p0", Key));
                DeleteData(db);
            });
        }

        /// <summary>
        /// The planner's page of unbound countdowns lists the countdowns of the kind chosen with their activity types and stages by name,
        /// their offsets before or after the activity and their durations as hours and minutes.
        /// </summary>
        [Fact]
        public void TheUnboundCountdownsPageListsTheCountdownsWithOffsetsAndDurations()
        {
            ProgramStart.InProgramDomain(() =>
            {
                IShell shell = StartWithProduction("Unbound");
                TsDBA db = ts_evt.aktConnection;
                db.ExecuteNonQuery("INSERT INTO AuffTyp (AuffTNr, Name, CategoryID) VALUES (@p0, 'Set-up', 2)", Key);
                db.ExecuteNonQuery("INSERT INTO Buehne (Nr, Name) VALUES (@p0, 'Studio stage')", Key);
                db.ExecuteNonQuery("INSERT INTO CountDownArt (CountDownArtID, Bezeichung) VALUES (@p0, 'Unbound test')", Key);
                db.ExecuteNonQuery("INSERT INTO CountDown (CountDownID, Snr, AuffTNr, CountDownArtID, DurationMinutes, BeginnOffsetMinutes, ZrNr) VALUES (@p0, 0, @p0, @p0, 75, -90, @p0), (@p1, 0, @p0, @p0, 120, 30, @p0)", Key, Key + 1);
                ts_evt.BasicCache.Clear();
                WithMainWindow(shell, window =>
                {
                    var grid = OpenUnboundCountdowns(window, null, out _);
                    Assert.Equal(new object[] { "Set-up", "1:30", "", "1:15", "Studio stage", "Set-up", "", "0:30", "2:00", "Studio stage" },
                        new[] { 1, 2 }.SelectMany(r => new[] { Shown(grid, r, "AufftNr"), grid[r, "BeforeOffset"], grid[r, "AfterOffset"], grid[r, "#DurationMin"], Shown(grid, r, "ZrNr") }));
                });
                DeleteData(ts_evt.aktConnection);
            });
        }

        /// <summary>
        /// On the page of unbound countdowns of an activity type, a countdown entered in the new row (activity type from the column's list,
        /// offset, duration) is stored and listed again on reopening the planner; an activity type changed there is stored.
        /// </summary>
        [Fact]
        public void TheUnboundCountdownsPageStoresACountdownEnteredInTheNewRowAndAChangedActivityType()
        {
            ProgramStart.InProgramDomain(() =>
            {
                IShell shell = StartWithProduction("Entered");
                TsDBA db = ts_evt.aktConnection;
                db.ExecuteNonQuery("INSERT INTO AuffTyp (AuffTNr, Name, BaseCategory) VALUES (@p0, 'Stage rehearsal', 2)", Key);
                db.ExecuteNonQuery("INSERT INTO AuffTyp (AuffTNr, Name, CategoryID) VALUES (@p0, 'Sound check', 2), (@p1, 'Lighting', 2)", Key + 1, Key + 2);
                db.ExecuteNonQuery("INSERT INTO CountDownArt (CountDownArtID, Bezeichung) VALUES (@p0, 'Entered test')", Key);
                ts_evt.BasicCache.Clear();
                WithMainWindow(shell, window =>
                {
                    var grid = OpenUnboundCountdowns(window, Key, out var view);
                    Assert.Equal(2, grid.Rows.Count);
                    Edit(grid, 1, "AufftNr", "Sound check");
                    Edit(grid, 1, "BeforeOffset", "0100");
                    Edit(grid, 1, "#DurationMin", "0045");
                    view.Close(true);
                    grid = OpenUnboundCountdowns(window, Key, out view);
                    Assert.Equal(new object[] { "Sound check", "1:00", "0:45" }, new[] { Shown(grid, 1, "AufftNr"), grid[1, "BeforeOffset"], grid[1, "#DurationMin"] });
                    Edit(grid, 1, "AufftNr", "Lighting");
                });
                Assert.Equal(Key + 2, db.ExecuteScalar("SELECT AuffTNr FROM CountDown WHERE CountDownArtID = @p0 AND ForAuffTNr = @p0 AND BeginnOffsetMinutes = -60 AND DurationMinutes = 45", Key));
                DeleteData(db);
            });
        }

        /// <summary>On the page of unbound countdowns, the activity type chosen in the tool bar's box is shown there by its name.</summary>
        [Fact]
        public void TheUnboundCountdownsPageShowsTheChosenActivityTypeInItsBox()
        {
            ProgramStart.InProgramDomain(() =>
            {
                IShell shell = StartWithProduction("Chosen");
                TsDBA db = ts_evt.aktConnection;
                db.ExecuteNonQuery("INSERT INTO AuffTyp (AuffTNr, Name, BaseCategory) VALUES (@p0, 'Dress rehearsal', 2)", 838700);
                db.ExecuteNonQuery("INSERT INTO CountDownArt (CountDownArtID, Bezeichung) VALUES (@p0, 'Chosen test')", Key);
                ts_evt.BasicCache.Clear();
                WithMainWindow(shell, window =>
                {
                    OpenUnboundCountdowns(window, 838700, out var view);
                    Assert.Equal("Dress rehearsal", view.Controls.Find("cboActivityTypes", true).Single().Text);
                });
                DeleteData(ts_evt.aktConnection);
            });
        }

        /// <summary>
        /// On the page of unbound countdowns, digits typed into a time cell fill its mask "00:00": 0045 in Dauer shows 0:45
        /// and stores 45 minutes, 0130 in "vor Akt.-Begin" stores 90 minutes before the activity.
        /// </summary>
        [Fact]
        public void TheUnboundCountdownsPageReadsDigitsTypedIntoATimeCellThroughItsMask()
        {
            ProgramStart.InProgramDomain(() =>
            {
                IShell shell = StartWithProduction("Masked");
                TsDBA db = ts_evt.aktConnection;
                db.ExecuteNonQuery("INSERT INTO AuffTyp (AuffTNr, Name, CategoryID) VALUES (@p0, 'Set-up', 2)", 838800);
                db.ExecuteNonQuery("INSERT INTO CountDownArt (CountDownArtID, Bezeichung) VALUES (@p0, 'Masked test')", Key);
                db.ExecuteNonQuery("INSERT INTO CountDown (CountDownID, Snr, AuffTNr, CountDownArtID, DurationMinutes, BeginnOffsetMinutes) VALUES (@p0, 0, @p0, @p1, 60, 30)", 838800, Key);
                ts_evt.BasicCache.Clear();
                WithMainWindow(shell, window =>
                {
                    var grid = OpenUnboundCountdowns(window, null, out _);
                    Edit(grid, 1, "#DurationMin", "0045");
                    Assert.Equal("0:45", grid[1, "#DurationMin"]);
                    Edit(grid, 1, "BeforeOffset", "0130");
                });
                Assert.Equal(1L, db.ExecuteScalar("SELECT COUNT(*) FROM CountDown WHERE CountDownID = @p0 AND DurationMinutes = 45 AND BeginnOffsetMinutes = -90", 838800));
                DeleteData(db);
            });
        }

        /// <summary>The planner's Performances tab opens on a production without performances, showing its grid with the header row alone.</summary>
        [Fact]
        public void ThePerformancesTabOpensOnAProductionWithoutPerformances()
        {
            ProgramStart.InProgramDomain(() =>
            {
                IShell shell = StartWithProduction("Unplayed");
                ts_evt.BasicCache.Clear();
                WithMainWindow(shell, window =>
                {
                    var view = OpenPlanner(window);
                    var tabs = (TabControl)view.Controls.Find("tcDemand", true).Single();
                    tabs.SelectedTab = tabs.TabPages.Cast<TabPage>().Single(t => t.Text == "Performances");
                    var grid = (C1FlexGrid)view.Controls.Find("fgPerformance", true).Single();
                    Assert.Equal(1, grid.Rows.Count);
                    // The date column (the tree) follows the fixed column, with no empty columns between.
                    Assert.Equal("Datum", grid.Cols[1].Name);
                });
                DeleteData(ts_evt.aktConnection);
            });
        }

        /// <summary>
        /// The department demand opened from its menu shows the season's production against the department's work group and
        /// the checked activity type; a value entered in the cell is stored with the department's group as owner.
        /// </summary>
        [Fact]
        public void TheDepartmentDemandFromItsMenuStoresAnEnteredValue()
        {
            const int department = 827001;
            ProgramStart.InProgramDomain(() =>
            {
                IShell shell = ProgramStart.Start(new RecordingMessageService());
                DesignUtilities.InDesignMode = false;
                TsDBA db = ts_evt.aktConnection;
                DeleteData(db);
                InsertRosterData(DateTime.Today, department);
                db.ExecuteNonQuery("INSERT INTO UserGruppe (UserGruppeId, UserName, GruppeID, Berechtigungsbereich, OptionsFlag, Schreiben) VALUES (@p0, @p1, @p2, @p3, 0, 2)",
                    department + 2, db.UserName, department, (int)Jalbeno.DataClasses.Security.ts_DataUserGruppe.ts_Berechtigungsbereich.Disposition);
                db.ExecuteNonQuery("INSERT INTO Spielzeit (SpzNr, Name, Start, Ende) VALUES (@p0, 'Demand season', @p1, @p2)", Key, DateTime.Today.AddMonths(-6), DateTime.Today.AddMonths(6));
                db.ExecuteNonQuery("INSERT INTO Stueck (SNr, Originaltitel) VALUES (@p0, 'Demand opera')", Key);
                db.ExecuteNonQuery("INSERT INTO StueckeSpielzeit (StueckeSPZID, ProductionId, SeasonId) VALUES (@p0, @p0, @p0)", Key);
                db.ExecuteNonQuery("INSERT INTO AuffTyp (AuffTNr, Name) VALUES (@p0, 'Demand performance')", Key);
                db.ExecuteNonQuery("INSERT INTO ABGruppe (ABGruppeID, Name) VALUES (@p0, 'Demand crew')", Key);
                db.ExecuteNonQuery("UPDATE AB SET ABGruppeID = @p0 WHERE ABId = @p1", Key, department);
                ts_evt.BasicCache.Clear();
                WithMainWindow(shell, window =>
                {
                    var view = OpenByDivision<Jalbeno.Perso.Forms.BedarfsPlan.frmPersoAbtBedarf>(window, "mainmenu.managment.requirements.showpersonalrequirementsview", department);
                    var types = (CheckedListBox)view.Controls.Find("clbActivityTypes", true).Single();
                    types.SetItemChecked(types.Items.Cast<ts_DataAuffTyp>().ToList().FindIndex(t => t.AuffTNr == Key), true);
                    var grid = (C1FlexGrid)view.Controls.Find("flxMatrix", true).Single();
                    Assert.Equal(2, grid.Rows.Count);
                    Assert.Equal("Demand opera", grid[1, 0]);
                    Assert.Equal("Demand crew Demand performance", grid.Cols[1].Caption);
                    Assert.Equal(0, grid[1, 1]);
                    grid.StartEditing(1, 1);
                    grid.Controls.OfType<TextBox>().Single().Text = "3";
                    grid.FinishEditing(true);
                });
                Assert.Equal(3, db.ExecuteScalar("SELECT Anzahl FROM BesetzungStd WHERE Snr = @p0 AND ABGruppeID = @p0", Key));
                Assert.Equal(department, db.ExecuteScalar("SELECT GruppeID FROM BesetzungStd WHERE Snr = @p0 AND ABGruppeID = @p0", Key));
                DeleteData(db);
                DeleteRosterData(db);
            });
        }

        /// <summary>
        /// Staff qualifications opened from its menu lists the season's production with no genre checked; an ability given to
        /// the department's person for the production's work group is stored and shown in its cell again on reopening the view.
        /// </summary>
        [Fact]
        public void StaffQualificationsShowAGivenAbilityAgainOnReopening()
        {
            const int department = 827003;
            ProgramStart.InProgramDomain(() =>
            {
                IShell shell = StartWithProduction("Qualified");
                TsDBA db = ts_evt.aktConnection;
                InsertRosterData(DateTime.Today, department);
                db.ExecuteNonQuery("INSERT INTO ABGruppe (ABGruppeID, Name) VALUES (@p0, 'Riggers')", Key);
                db.ExecuteNonQuery("UPDATE AB SET ABGruppeID = @p0 WHERE ABId = @p1", Key, department);
                db.ExecuteNonQuery("INSERT INTO RepArt (RepArtID, Name, Kuerzel, ShowInModul) VALUES (@p0, 'Rigging', 'RG', @p1)", Key, (int)ts_Module.Perso);
                ts_evt.BasicCache.Clear();
                WithMainWindow(shell, window =>
                {
                    var view = OpenByDivision<Jalbeno.Perso.Forms.BedarfsPlan.frmPersoQuali>(window, "mainmenu.managment.requirements.showpersonalqualificationsview", department);
                    var grid = (C1FlexGrid)view.Controls.Find("flxMatrix", true).Single();
                    Assert.Equal("Qualified opera", grid.Rows[1].Caption);
                    var abilities = (ListBox)view.Controls.Find("lbAbilities", true).Single();
                    abilities.SelectedItem = abilities.Items.OfType<ts_DataRepArt>().Single(a => a.RepArtID == Key);
                    grid.Select(1, 1);
                    typeof(Control).GetMethod("OnMouseClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(grid, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 2, 2, 0) });
                    var context = (ContextMenuStrip)view.GetType().GetField("context", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(view);
                    context.Items.Cast<ToolStripItem>().Single(i => i.Text.EndsWith("Riggers")).PerformClick();
                    view.Close(true);
                    view = OpenView<Jalbeno.Perso.Forms.BedarfsPlan.frmPersoQuali>(window, "mainmenu.managment.requirements.showpersonalqualificationsview");
                    Assert.Equal("RG", ((C1FlexGrid)view.Controls.Find("flxMatrix", true).Single())[1, 1]);
                });
                DeleteData(db);
                DeleteRosterData(db);
            });
        }

        /// <summary>The started program, the database holding the test season with its production ("title opera").</summary>
        private static IShell StartWithProduction(string title)
        {
            IShell shell = ProgramStart.Start(new RecordingMessageService { Answer = MessageServiceResult.Yes });
            DesignUtilities.InDesignMode = false;
            TsDBA db = ts_evt.aktConnection;
            DeleteData(db);
            db.ExecuteNonQuery("INSERT INTO Spielzeit (SpzNr, Name, Start, Ende) VALUES (@p0, @p1, @p2, @p3)", Key, title + " season", DateTime.Today.AddMonths(-6), DateTime.Today.AddMonths(6));
            db.ExecuteNonQuery("INSERT INTO Stueck (SNr, Originaltitel) VALUES (@p0, @p1)", Key, title + " opera");
            db.ExecuteNonQuery("INSERT INTO StueckeSpielzeit (StueckeSPZID, ProductionId, SeasonId) VALUES (@p0, @p0, @p0)", Key);
            return shell;
        }

        /// <summary>The demand planner opened from its menu on the test season and its production.</summary>
        private static Control OpenPlanner(Form window)
        {
            var view = OpenView<Jalbeno.Perso.Forms.BedarfsPlan.frmPersoBedarfsPlan>(window, "mainmenu.managment.requirements.showcountdownsmanagementview");
            var season = (MultiColumnComboBox)view.Controls.Find("cboSeason", true).Single();
            season.SelectedItem = season.Items.Cast<ts_DataSpielzeit>().Single(p => p.SpzNr == Key);
            var production = (MultiColumnComboBox)view.Controls.Find("cboProduction", true).Single();
            production.SelectedItem = production.Items.Cast<ts_DataStueck>().Single(p => p.SNr == Key);
            return view;
        }

        /// <summary>The grid of the planner's page of unbound countdowns of the test kind, for the activity type with the key (null: of all types).</summary>
        private static C1FlexGrid OpenUnboundCountdowns(Form window, int? activityType, out Jalbeno.Core.Forms.Regions.ViewBase view)
        {
            view = (Jalbeno.Core.Forms.Regions.ViewBase)OpenPlanner(window);
            var kind = (MultiColumnComboBox)view.Controls.Find("cboCountDownArt", true).Single();
            kind.SelectedItem = kind.Items.Cast<ts_DataCountDownArt>().Single(k => k.CountDownArtID == Key);
            var tabs = (TabControl)view.Controls.Find("tcDemand", true).Single();
            tabs.SelectedTab = tabs.TabPages.Cast<TabPage>().Single(t => t.Text == "Unbound countdowns");
            if (activityType != null)
            {
                var types = (DevExpress.XtraEditors.LookUpEdit)view.Controls.Find("cboActivityTypes", true).Single();
                types.EditValue = ((System.Collections.IEnumerable)types.Properties.DataSource).Cast<ts_DataAuffTyp>().Single(t => t.AuffTNr == activityType);
            }
            return (C1FlexGrid)view.Controls.Find("fgCD2", true).Single();
        }

        /// <summary>The text the grid shows in the cell of the named column.</summary>
        private static string Shown(C1FlexGrid grid, int row, string column)
        {
            return grid.GetDataDisplay(row, grid.Cols[column].Index);
        }

        /// <summary>Enters the text in the cell of the named column as the user does (a list's entry is chosen by its text).</summary>
        private static void Edit(C1FlexGrid grid, int row, string column, string text)
        {
            grid.Select(row, grid.Cols[column].Index);
            grid.StartEditing(row, grid.Cols[column].Index);
            var list = grid.Editor as ComboBox;
            if (list != null)
                list.SelectedIndex = list.FindStringExact(text);
            else
                grid.Editor.Text = text;
            grid.FinishEditing(true);
        }

        /// <summary>A view of the departments' demand opened from its menu on the test season and the department's division.</summary>
        private static T OpenByDivision<T>(Form window, string id, int department) where T : Control
        {
            var view = OpenView<T>(window, id);
            var season = (ComboBox)view.Controls.Find("cboSeason", true).Single();
            season.SelectedItem = season.Items.Cast<ts_DataSpielzeit>().Single(p => p.SpzNr == Key);
            var division = (ComboBox)view.Controls.Find("cboDivision", true).Single();
            division.SelectedItem = division.Items.Cast<Jalbeno.DataClasses.Perso.ts_DataDienstplanArten>().Single(d => d.DienstplanArtenID == department);
            return view;
        }

        private static void DeleteData(TsDBA db)
        {
            TestRows.Delete(db, 838000, 838999, "BesRepertoire:Snr", "RepArt:RepArtID", "BesetzungStd:Snr", "CountDown:Snr", "CountDown:CountDownID", "CountDown:CountDownArtID", "Buehne:Nr", "ABGruppe:ABGruppeID", "CountDownArt:CountDownArtID", "AuffTyp:AuffTNr", "StueckeSpielzeit:StueckeSPZID", "Stueck:SNr", "Spielzeit:SpzNr");
        }
    }
}
