/*
 * Tests the dashboard providers and services against the shared test database, one scenario per
 * test. Connect logs in, clears the basic cache, wipes the test rows of the listed tables and
 * inserts two module groups, 980001 and 980002. Grant then gives the connection's own user rights
 * on those groups, and each test inserts the rows it needs. Each test runs the filters, services
 * and providers the dashboard pages use and asserts which keys come back. Where other rows of the
 * database could also match, the results are cut down to the test range first. Every test deletes
 * and re-creates the same keys, so two of them cannot run at the same time against one database.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Jalbeno.Core;
using Jalbeno.Core.Commands;
using Jalbeno.Core.History;
using Jalbeno.Core.Services;
using Jalbeno.Core.Settings;
using Jalbeno.Core.Wpf.Dashboard;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.DataClasses.Dispo.History;
using Jalbeno.DataClasses.Dispo.Layout;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Security;
using Jalbeno.DataClasses.Tours;
using Jalbeno.Dispo.History;
using Jalbeno.Dispo.Tours;
using Jalbeno.Dispo.Wpf.DashboardPages;
using Jalbeno.Framework.Tools;
using Jalbeno.Tests.Start;
using Xunit;

namespace Jalbeno.Tests.Dashboard
{
    /// <summary>
    /// The start page (011) and its Dispo providers (012): what the providers and their pages query, on
    /// rows with keys 980000-989999 in the database of db/create, for the login of the connection. The
    /// WPF pages themselves do not run under Mono; their queries are made here as the pages make them.
    /// </summary>
    public class DashboardTests
    {
        /// <summary>
        /// Each entry names a table and its key column, separated by a colon; the rows of the test
        /// range in these tables are deleted at the start of every test.
        /// </summary>
        private static readonly string[] Tables =
        {
            "UserGruppe:UserGruppeID", "ModuleGroup:GruppeID", "Auff:AuffNr", "AuffTyp:AuffTNr", "Stueck:SNr", "HDMVorlage:HDMVorlageID",
            "PersContractTrackingWorkflow:WorkflowID", "Tour:TourID", "TourStatus:TourStatusID", "TourStatusGroup:TourStatusID",
            "PersContractType:VorlagenId", "PersContractStatus:VertragsStatusNr", "PersContractStatusGroup:ContractTypeID",
            "ActivityHistory:HistoryID", "LogConfirmation:HistoryID"
        };

        private static TsDBA Connect()
        {
            ProgramStart.Login();
            TsDBA db = ts_evt.aktConnection;
            // Cleared so that lookups load the rows this test writes rather than data an earlier
            // test left in the cache.
            ts_evt.BasicCache.Clear();
            TestRows.Delete(db, 980000, 989999, Tables);
            // These two groups are the owner groups that Grant and the activity, tour and status
            // rows of the tests refer to.
            db.ExecuteNonQuery("INSERT INTO ModuleGroup (GruppeID, Name, Aktiv) VALUES (980001, 'Oper', TRUE), (980002, 'Ballett', TRUE)");
            return db;
        }

        /// <summary>A row of UserGruppe: the login acts for the group in the area.</summary>
        private static void Grant(TsDBA db, int id, int group, ts_DataUserGruppe.ts_Berechtigungsbereich area, GroupRight right = GroupRight.None, ContractDataPermissions flags = ContractDataPermissions.None)
        {
            // The row is written for db.UserName, the login of the connection, so services asking
            // about the current user find it; the area, right and flags are stored as their
            // integer values.
            db.ExecuteNonQuery("INSERT INTO UserGruppe (UserGruppeID, UserName, GruppeID, Berechtigungsbereich, Schreiben, OptionsFlag) VALUES (@p0, @p1, @p2, @p3, @p4, @p5)",
                id, db.UserName, group, (int)area, (int)right, (int)flags);
        }

        [Fact]
        public void ActivityPageListsTheActivitiesOfTheUsersGroupsFromTodayToTheDayAfterTomorrowWithTheirProductions()
        {
            TsDBA db = Connect();
            Grant(db, 980001, 980001, ts_DataUserGruppe.ts_Berechtigungsbereich.Aufträge);
            Grant(db, 980002, 980002, ts_DataUserGruppe.ts_Berechtigungsbereich.Disposition);
            db.ExecuteNonQuery("INSERT INTO Stueck (SNr, Originaltitel) VALUES (980001, 'Tosca')");
            const string insert = "INSERT INTO Auff (AuffNr, Datum, Snr, GruppeID) VALUES (@p0, @p1, 980001, @p2)";
            // Activity 980001 is two days ahead in group 980001. 980002 is three days ahead, past
            // the filter's end. 980003 is today but in group 980002, which the user holds only for
            // Disposition. So only 980001 is expected.
            db.ExecuteNonQuery(insert, 980001, DateTime.Today.AddDays(2), 980001);
            db.ExecuteNonQuery(insert, 980002, DateTime.Today.AddDays(3), 980001);
            db.ExecuteNonQuery(insert, 980003, DateTime.Today, 980002);

            // Only groups granted for Aufträge count as owner groups here, so 980002 is left out
            // although the user holds it for Disposition.
            var ownerGroups = new SecurityService().GetOwnerGroups(ts_DataUserGruppe.ts_Berechtigungsbereich.Aufträge).Select(ug => ug.Gruppe);
            var activities = new ts_DataAuff_C(db, new ActivityFilter(DateTime.Today, DateTime.Today.AddDays(2)) { OwnerGroups = ownerGroups });
            // Fills each activity's Stueck, which the next assertion reads for the production
            // title.
            activities.LoadStuecke(true);

            Assert.Equal(new[] { 980001 }, activities.Select(a => a.AuffNr));
            Assert.Equal("Tosca", activities[0].Stueck.Originaltitel);
        }

        [Fact]
        public void ReservationRequestsAreOfferedWithTheReservationsRightAndListTheComingReservationsOfTheUsersGroups()
        {
            TsDBA db = Connect();
            var provider = new ReservationRequestsDashboardViewProvider(new SecurityService(), null);
            Grant(db, 980001, 980001, ts_DataUserGruppe.ts_Berechtigungsbereich.Dispo);
            // A Dispo grant without GroupRight.Reservations does not make the view displayable.
            Assert.False(provider.IsViewDisplayable);
            Grant(db, 980002, 980002, ts_DataUserGruppe.ts_Berechtigungsbereich.Dispo, GroupRight.Reservations);
            // The same provider instance changes its answer after the second grant, so it reads
            // the grants each time the property is asked.
            Assert.True(provider.IsViewDisplayable);

            // Disposition on group 980001 makes it the only owner group for the reservation query
            // below.
            Grant(db, 980003, 980001, ts_DataUserGruppe.ts_Berechtigungsbereich.Disposition);
            db.ExecuteNonQuery("INSERT INTO AuffTyp (AuffTNr, Name, BaseCategory) VALUES (980001, 'Raum', @p0), (980002, 'Probe', @p1)",
                (long)ts_DataAuffTyp_C.ts_BaseCategorys.Reservation, (long)ts_DataAuffTyp_C.ts_BaseCategorys.Probe);
            const string insert = "INSERT INTO Auff (AuffNr, Datum, AuffTNr, GruppeID) VALUES (@p0, @p1, @p2, @p3)";
            // Only 980001 passes. 980002 has the Probe base category. 980003 belongs to group
            // 980002, which is not a Disposition owner group. 980004 was yesterday, before the
            // period starts.
            db.ExecuteNonQuery(insert, 980001, DateTime.Today.AddDays(30), 980001, 980001);
            db.ExecuteNonQuery(insert, 980002, DateTime.Today.AddDays(30), 980002, 980001);
            db.ExecuteNonQuery(insert, 980003, DateTime.Today.AddDays(30), 980001, 980002);
            db.ExecuteNonQuery(insert, 980004, DateTime.Today.AddDays(-1), 980001, 980001);
            // Layout 980001 is active and 980002 is inactive.
            db.ExecuteNonQuery("INSERT INTO HDMVorlage (HDMVorlageID, Name, Aktiv) VALUES (980001, 'Zeta', TRUE), (980002, 'Alpha', FALSE)");

            var groups = new SecurityService().GetOwnerGroups(ts_DataUserGruppe.ts_Berechtigungsbereich.Disposition).Select(ug => ug.Gruppe);
            var filter = new ActivityFilter { Period = new Zeitraum(DateTime.Today, ts_DateTime.BaseDatePeriod.End), OnlyRoomReservations = true, OwnerGroups = groups };
            Assert.Equal(new[] { 980001 }, new ts_DataAuff_C(db, filter).Select(a => a.AuffNr));

            // The settings editor offers every layout; the page looks the chosen one up in the cache.
            Assert.Equal(new[] { "Alpha", "Zeta" }, new ts_DataDispoLayout_C(db, false).Where(l => l.HDMVorlageID >= 980000).Select(l => l.Name));
            // Passing true keeps only active layouts, so 980002 drops out; with false both come
            // back, sorted by name rather than by key.
            Assert.Equal(new[] { "Zeta" }, new ts_DataDispoLayout_C(db, true).Where(l => l.HDMVorlageID >= 980000).Select(l => l.Name));
            // The layouts cached under GanttBaseTemplate include the inactive 980002, so the
            // page's lookup finds layouts that the active-only list leaves out.
            Assert.Contains(ts_evt.BasicCache.GetData_C<ts_DataDispoLayout_C>(ts_BasicData.GanttBaseTemplate), l => l.HDMVorlageID == 980002);
        }

        [Fact]
        public void ContractTrackingIsDisplayableForContractOwnersWithATrackingStepOfTheirOwn()
        {
            TsDBA db = Connect();
            var provider = new ContractTrackingDashboardViewProvider();
            // The user owns contracts of group 980001, with OwnerCanReceive set in OptionsFlag.
            Grant(db, 980001, 980001, ts_DataUserGruppe.ts_Berechtigungsbereich.Vertraege, flags: ContractDataPermissions.OwnerCanReceive);
            db.ExecuteNonQuery("INSERT INTO PersContractTrackingWorkflow (WorkflowID, ByUser) VALUES (980001, 'someone else')");
            // A workflow step of another user alone leaves the view hidden.
            Assert.False(provider.IsViewDisplayable);

            // Cleared before the user's own step is added, so that the next check reads the
            // workflows again instead of a cached result.
            ts_evt.BasicCache.Clear();
            db.ExecuteNonQuery("INSERT INTO PersContractTrackingWorkflow (WorkflowID, ByUser) VALUES (980002, @p0)", db.UserName);
            Assert.True(provider.IsViewDisplayable);

            db.ExecuteNonQuery("UPDATE UserGruppe SET OptionsFlag = 0 WHERE UserGruppeID = 980001");
            // With OptionsFlag cleared the view is hidden again although the user's own step
            // remains, so both the flag and a step of the user's own are required.
            Assert.False(provider.IsViewDisplayable);
            // Steps without a status are refused by the contract tracking view of the tests run later.
            db.ExecuteNonQuery("DELETE FROM PersContractTrackingWorkflow WHERE WorkflowID >= 980000 AND WorkflowID <= 989999");
        }

        [Fact]
        public void TourValidationListsTheToursInStatusesTheUsersGroupsMayEditAndMovesThemOn()
        {
            TsDBA db = Connect();
            var validation = new ValidationService(new SecurityService());
            var provider = new TourValidationDashboardViewProvider(validation);
            // Without a Disposition grant, no tour status can be edited, so there is nothing to
            // validate.
            Assert.False(provider.IsViewDisplayable);

            Grant(db, 980001, 980001, ts_DataUserGruppe.ts_Berechtigungsbereich.Disposition);
            db.ExecuteNonQuery("INSERT INTO TourStatus (TourStatusID, Name, Sort) VALUES (980001, 'Entwurf', 1), (980002, 'Geprueft', 2), (980003, 'Freigegeben', 3)");
            // Statuses 980001 and 980002 may be edited by group 980001, which the user holds;
            // 980003 belongs to group 980002, which the user holds for no area at this point.
            db.ExecuteNonQuery("INSERT INTO TourStatusGroup (TourStatusID, GruppeID) VALUES (980001, 980001), (980002, 980001), (980003, 980002)");
            const string insert = "INSERT INTO Tour (TourID, Title, StartDate, EndDate, TourStatusID, GruppeID) VALUES (@p0, @p1, @p2, @p2, @p3, @p4)";
            // Only tour 980001 is in a status the user's groups may edit; the other two are in
            // status 980003.
            db.ExecuteNonQuery(insert, 980001, "Japan", new DateTime(2031, 4, 1), 980001, 980001);
            db.ExecuteNonQuery(insert, 980002, "Wien", new DateTime(2031, 5, 1), 980003, 980001);
            db.ExecuteNonQuery(insert, 980003, "Paris", new DateTime(2031, 6, 1), 980003, 980002);
            Assert.True(provider.IsViewDisplayable);

            // Built anew on each call, so every assertion queries the database with the statuses
            // editable at that moment.
            Func<ts_DataTour_C> page = () => new ts_DataTour_C(db, new TourFilter { OwnerStatus = validation.GetTourStatusToEdit() });
            ts_DataTour japan = page().Single();
            Assert.Equal("Japan", japan.Title);
            var manager = new TourManager(new CommandService());
            // Moves the tour to the status with the next Sort, 980002, which group 980001 may
            // still edit, so the tour stays listed.
            manager.SetNextStatus(japan);
            Assert.Equal("Geprueft", page().Single().Status.Name);
            // The next status, 980003, belongs to group 980002, so the tour leaves the list.
            manager.SetNextStatus(japan);
            Assert.Empty(page());

            // The view is not shown by default while the user has no contract statuses to edit.
            // The rows below give group 980002, granted for Vertraege, status 980001 of contract
            // type 980001, and that turns IsVisibleByDefault true.
            Assert.False(provider.IsVisibleByDefault);
            Grant(db, 980002, 980002, ts_DataUserGruppe.ts_Berechtigungsbereich.Vertraege);
            db.ExecuteNonQuery("INSERT INTO PersContractType (VorlagenId, Name) VALUES (980001, 'Gast')");
            db.ExecuteNonQuery("INSERT INTO PersContractStatus (VertragsStatusNr, Name) VALUES (980001, 'Entwurf')");
            db.ExecuteNonQuery("INSERT INTO PersContractStatusGroup (ContractTypeID, ContractStatusID, GruppeID) VALUES (980001, 980001, 980002)");
            Assert.True(provider.IsVisibleByDefault);
        }

        [Fact]
        public void HistoryShowsTheRelevantChangesOfOthersUntilTheUserAcknowledgesThem()
        {
            TsDBA db = Connect();
            db.ExecuteNonQuery("INSERT INTO AuffTyp (AuffTNr, Name) VALUES (980001, 'Oper'), (980002, 'Probe')");
            // Every row points at activity 1; HistoryID is the key in the test range.
            const string insert = "INSERT INTO ActivityHistory (HistoryID, AuffNr, Datum, AuffTNr, ChangeType, Irrelevant, Description, LastModified, UserModified) VALUES (@p0, 1, @p1, @p2, @p3, @p4, @p5, @p6, @p7)";
            DateTime changed = DateTime.Today.AddDays(-1);
            // Row 980001 is another user's relevant change. 980002 is the user's own change, and
            // 980003 is marked irrelevant. 980004 is another user's deletion of type Probe, an
            // hour later. With the default configuration only 980004 and 980001 are shown, the
            // later change first.
            db.ExecuteNonQuery(insert, 980001, DateTime.Today, 980001, (int)ts_DataActivityHistory.ts_ChangeType.Changed, false, "Beginn", changed, "someone else");
            db.ExecuteNonQuery(insert, 980002, DateTime.Today, 980001, (int)ts_DataActivityHistory.ts_ChangeType.Changed, false, "eigene", changed, db.UserName);
            db.ExecuteNonQuery(insert, 980003, DateTime.Today, 980001, (int)ts_DataActivityHistory.ts_ChangeType.Changed, true, "belanglos", changed, "someone else");
            db.ExecuteNonQuery(insert, 980004, DateTime.Today, 980002, (int)ts_DataActivityHistory.ts_ChangeType.Deleted, false, "Probe weg", changed.AddHours(1), "someone else");

            // The default configuration of the provider, handed on as the history page does.
            var configuration = (HistoryDashboardViewSettings)new HistoryDashboardViewProvider(null, null).GetDefaultConfiguration();
            var settings = new HistoryViewSettings
            {
                ShowChanged = configuration.ShowChanged, ShowNew = configuration.ShowNew, ShowDeleted = configuration.ShowDeleted,
                ShowOld = configuration.ShowOld, ShowOwn = configuration.ShowOwn, ShowIrrelevant = configuration.ShowIrrelevant,
                ChangePeriodStart = DateTime.Today.AddDays(-7), ActivityTypes = configuration.ActivityTypes
            };
            var history = new HistoryService();
            // Cut to the test range, since other history rows of the database may match the same
            // settings.
            Func<IEnumerable<int>> shown = () => history.LoadHistoryEntries(settings).Select(e => e.HistoryID).Where(id => id >= 980000);
            Assert.Equal(new[] { 980004, 980001 }, shown());

            // Acknowledging takes an entry as loaded, and from then on the entry is hidden for
            // this user while ShowOld is off.
            history.AcknowledgeChangesForCurrentUser(history.LoadHistoryEntries(settings).Single(e => e.HistoryID == 980001));
            Assert.Equal(new[] { 980004 }, shown());
            // With ShowOld on, the acknowledged 980001 comes back, and limiting ActivityTypes to
            // Oper drops the deletion of type Probe.
            settings.ShowOld = true;
            settings.ActivityTypes = new List<string> { "Oper" };
            Assert.Equal(new[] { 980001 }, shown());
        }

        [Fact]
        public void DashboardViewServiceKeepsEachProvidersConfigurationForTheUser()
        {
            TsDBA db = Connect();
            // Removes the dashboard settings of every user, so the first load below finds nothing
            // stored.
            db.ExecuteNonQuery("DELETE FROM Setting WHERE Section = 'dashboard'");
            var service = new DashboardViewService(new SettingsService());
            var provider = new ReservationRequestsDashboardViewProvider(new SecurityService(), null);

            // With nothing stored, this provider still yields a settings object, with no layout
            // chosen.
            Assert.Null(((ReservationRequestDashboardViewSettings)service.LoadConfiguration(provider)).LayoutId);
            service.SaveConfiguration(provider, new ReservationRequestDashboardViewSettings { LayoutId = 980001 });
            Assert.Equal(980001, ((ReservationRequestDashboardViewSettings)service.LoadConfiguration(provider)).LayoutId);
            // The saved configuration takes exactly one Setting row in section dashboard for the
            // current user.
            Assert.Equal(1, Convert.ToInt32(db.ExecuteScalar("SELECT COUNT(*) FROM Setting WHERE Section = 'dashboard' AND UserName = @p0", db.UserName)));

            // Saving null removes the stored configuration, and the load yields the empty default
            // settings again.
            service.SaveConfiguration(provider, null);
            Assert.Null(((ReservationRequestDashboardViewSettings)service.LoadConfiguration(provider)).LayoutId);
            // The activity provider yields null when nothing is stored, where the reservation
            // provider yields a default object.
            Assert.Null(service.LoadConfiguration(new ActivityDashboardViewProvider()));
        }
    }
}
