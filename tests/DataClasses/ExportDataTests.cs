/*
 * Checks which rows the export data classes select for a given filter: activities, productions,
 * the basic cast, the cast report and persons. Each test logs in, deletes its keys from the tables
 * it touches and inserts fresh rows. It then passes a filter object, or a raw condition, with the
 * connection to a collection constructor and compares the selected keys. Results are cut down to
 * the test range wherever other rows of the database could also match.
 */
using System;
using System.Linq;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Personal;
using Jalbeno.DataClasses.Plan;
using Jalbeno.Framework.Tools;
using Jalbeno.Tests.Start;
using Xunit;

namespace Jalbeno.Tests.DataClasses
{
    /// <summary>
    /// The filters of the export data classes against the database of db/create (login as
    /// <see cref="ProgramStart.Login"/> makes it). Each test writes its rows with keys 910000-919999
    /// and removes them first.
    /// </summary>
    public class ExportDataTests
    {
        /// <summary>
        /// The whole month, used as the period of most filters below.
        /// </summary>
        private static readonly Zeitraum May = new Zeitraum(new DateTime(2031, 5, 1), new DateTime(2031, 5, 31));

        [Fact]
        public void ActivityFilterSelectsMainActivitiesOfThePeriodAndBaseCategoryAndTheirSubActivities()
        {
            ProgramStart.Login();
            TsDBA db = ts_evt.aktConnection;
            TestRows.Delete(db, 910000, 919999, "Auff:AuffNr", "AuffTyp:AuffTNr");
            db.ExecuteNonQuery("INSERT INTO AuffTyp (AuffTNr, Name, CategoryID, BaseCategory) VALUES (910001, 'Vorstellung', 1, @p0), (910002, 'Probe', 0, @p1)",
                (long)ts_DataAuffTyp_C.ts_BaseCategorys.Vorstellung, (long)ts_DataAuffTyp_C.ts_BaseCategorys.Probe);
            const string insert = "INSERT INTO Auff (AuffNr, Datum, AuffTNr, Status, Gesperrt, ParentAuffNr) VALUES (@p0, @p1, @p2, @p3, @p4, @p5)";
            // 910001 is the only main activity that passes the filter below. 910002 is cancelled,
            // 910003 locked and 910004 after the period. 910005 has the Probe base category, and
            // 910006 has parent 910001, so it is a sub-activity.
            db.ExecuteNonQuery(insert, 910001, new DateTime(2031, 5, 2), 910001, 0, 0, null);
            db.ExecuteNonQuery(insert, 910002, new DateTime(2031, 5, 3), 910001, (int)ts_AuffStatus.Abgesagt, 0, null);
            db.ExecuteNonQuery(insert, 910003, new DateTime(2031, 5, 4), 910001, 0, 1, null);
            db.ExecuteNonQuery(insert, 910004, new DateTime(2031, 6, 1), 910001, 0, 0, null);
            db.ExecuteNonQuery(insert, 910005, new DateTime(2031, 5, 5), 910002, 0, 0, null);
            db.ExecuteNonQuery(insert, 910006, new DateTime(2031, 5, 2), 910001, 0, 0, 910001);

            ActivityFilter filter = new ActivityFilter(May)
            {
                BaseCategorys = ts_DataAuffTyp_C.ts_BaseCategorys.Vorstellung | ts_DataAuffTyp_C.ts_BaseCategorys.Veranstaltung,
                WithCanceled = false,
                WithLocked = false
            };
            ts_DataAuff_C activities = new ts_DataAuff_C(db, filter);
            Assert.Equal(new[] { 910001 }, activities.Select(a => a.AuffNr).Where(n => n >= 910000 && n <= 919999));

            // With sub-activities asked for and the first result given as parents, only 910006,
            // the child of 910001, comes back; the parent itself does not.
            filter.WithSubActivities = true;
            filter.ParentActivities = activities;
            Assert.Equal(new[] { 910006 }, new ts_DataAuff_C(db, filter).Select(a => a.AuffNr));

            // With only the period set, cancelled and locked activities and other base categories
            // are kept; 910004, outside the period, and the sub-activity 910006 are not.
            Assert.Equal(new[] { 910001, 910002, 910003, 910005 },
                new ts_DataAuff_C(db, new ActivityFilter(May)).Select(a => a.AuffNr).Where(n => n >= 910000 && n <= 919999).OrderBy(n => n));
        }

        [Fact]
        public void ProductionFilterSelectsActiveProductionsOfTheSeasonsWithoutTheRehearsalSeason()
        {
            ProgramStart.Login();
            TsDBA db = ts_evt.aktConnection;
            TestRows.Delete(db, 910000, 919999, "Stueck:SNr", "Spielzeit:SpzNr", "StueckeSpielzeit:StueckeSPZID");
            // Both seasons span the same dates and overlap the month; 910002 is flagged as a
            // rehearsal season.
            db.ExecuteNonQuery("INSERT INTO Spielzeit (SpzNr, Name, Start, Ende, IsRehearsalSeason) VALUES (910001, '2030/31', @p0, @p1, FALSE), (910002, 'Proben', @p0, @p1, TRUE)",
                new DateTime(2030, 8, 1), new DateTime(2031, 7, 31));
            db.ExecuteNonQuery("INSERT INTO Stueck (SNr, Originaltitel, Aktiv) VALUES (910001, 'Tosca', TRUE), (910002, 'Aida', TRUE), (910003, 'Lulu', FALSE)");
            // Production 910001 is in the regular season, 910002 in the rehearsal season, and the
            // inactive 910003 in the regular season.
            db.ExecuteNonQuery("INSERT INTO StueckeSpielzeit (StueckeSPZID, ProductionId, SeasonId) VALUES (910001, 910001, 910001), (910002, 910002, 910002), (910003, 910003, 910001)");

            ts_DataSpielzeit[] seasons = ts_DataSpielzeit_C.GetOverlappingSeasons(May).Where(s => s.SpzNr >= 910000 && s.SpzNr <= 919999).ToArray();
            Assert.Equal(new[] { 910001, 910002 }, seasons.Select(s => s.SpzNr).OrderBy(n => n));

            // NoRehearsalSeason drops 910002, inactive productions stay out unless WithInactive is
            // set, and the results come sorted by title rather than by key.
            Assert.Equal(new[] { "Tosca" }, new ts_DataStueck_C(db, new ProductionFilter { Seasons = seasons, NoRehearsalSeason = true }).Select(p => p.Originaltitel));
            Assert.Equal(new[] { "Lulu", "Tosca" },
                new ts_DataStueck_C(db, new ProductionFilter { Seasons = seasons, NoRehearsalSeason = true, WithInactive = true }).Select(p => p.Originaltitel));
            Assert.Equal(new[] { "Aida", "Tosca" }, new ts_DataStueck_C(db, new ProductionFilter { Seasons = seasons }).Select(p => p.Originaltitel));
        }

        [Fact]
        public void BasicCastOfASeasonHoldsPublishedRolesAndSeasonlessEntriesUnlessCastsAreKeptPerSeason()
        {
            ProgramStart.Login();
            TsDBA db = ts_evt.aktConnection;
            TestRows.Delete(db, 910000, 919999, "BesetzungStd:Rolleid", "BesetzungStdSoli:BesetzungStdSoliID", "Spielzeit:SpzNr", "Stueck:SNr", "StueckeSpielzeit:StueckeSPZID");
            // Two seasons, one after the other; only 910011 overlaps the period used below.
            db.ExecuteNonQuery("INSERT INTO Spielzeit (SpzNr, Name, Start, Ende) VALUES (910011, '2031/32', @p0, @p1), (910012, '2032/33', @p2, @p3)",
                new DateTime(2031, 8, 1), new DateTime(2032, 7, 31), new DateTime(2032, 8, 1), new DateTime(2033, 7, 31));
            db.ExecuteNonQuery("INSERT INTO Stueck (SNr, Originaltitel) VALUES (910021, 'Carmen')");
            db.ExecuteNonQuery("INSERT INTO StueckeSpielzeit (StueckeSPZID, ProductionId, SeasonId) VALUES (910021, 910021, 910011)");
            // Role 910021 is published and role 910022 is not.
            db.ExecuteNonQuery("INSERT INTO BesetzungStd (Rolleid, Snr, RoleExport, Publish) VALUES (910021, 910021, 'Carmen', TRUE), (910022, 910021, 'Souffleuse', FALSE)");
            // Entries 910021 and 910023 belong to role 910021 in seasons 910011 and 910012. Entry
            // 910022 belongs to the same role with season 0. Entry 910024 belongs to the
            // unpublished role 910022.
            db.ExecuteNonQuery("INSERT INTO BesetzungStdSoli (BesetzungStdSoliID, RolleID, Snr, SpzNr, BesSort) VALUES " +
                               "(910021, 910021, 910021, 910011, 1), (910022, 910021, 910021, 0, 2), (910023, 910021, 910021, 910012, 3), (910024, 910022, 910021, 910011, 4)");
            ts_DataSpielzeit season = ts_DataSpielzeit_C.GetOverlappingSeasons(new Zeitraum(new DateTime(2031, 9, 1), new DateTime(2031, 9, 30))).Single(s => s.SpzNr >= 910000 && s.SpzNr <= 919999);
            ts_DataStueck carmen = new ts_DataStueck_C(db, new ProductionFilter { Seasons = new[] { season } }).Single();

            ts_DataBesetzungStdSoli_C basicCast = new ts_DataBesetzungStdSoli_C(db, new BasicCastFilter { Seasons = new[] { season }, Productions = new[] { carmen }, OnlyPublished = true });
            // OnlyPublished drops 910024, and 910023 belongs to another season; the entry with
            // season 0 is kept alongside 910021.
            Assert.Equal(new[] { 910021, 910022 }, basicCast.Select(b => b.Value));

            // With casts kept per season, only the entry of the season itself counts as the
            // season's basic cast, and the season 0 entry no longer does.
            ts_DataSetting_C.SetGlobalSetting("Dispo", "BesetzungNachSPZ", true);
            Assert.Equal(new[] { 910021 }, basicCast.Where(b => b.IsBasicCastOfProductionInSeason(910021, season)).Select(b => b.Value));
            // Switched back, because the global setting stays stored for the tests that run after
            // this one.
            ts_DataSetting_C.SetGlobalSetting("Dispo", "BesetzungNachSPZ", false);
            Assert.True(basicCast.All(b => b.IsBasicCastOfProductionInSeason(910021, season)));
        }

        [Fact]
        public void CastReportHoldsTheCastOfTheActivitiesWithTheirDateAndAlternativePositionsOnlyWhenAsked()
        {
            ProgramStart.Login();
            TsDBA db = ts_evt.aktConnection;
            TestRows.Delete(db, 910000, 919999, "Auff:AuffNr", "Besetzung:CastId", "BesetzungStd:Rolleid", "Personal:PersNr", "AbPersP:PNr", "Stueck:SNr");
            // Cleared so that data cached under these keys before the rows were re-created is not
            // reused.
            ts_evt.DataCache.Clear();
            db.ExecuteNonQuery("INSERT INTO Auff (AuffNr, Datum, Snr) VALUES (910011, @p0, 910001)", new DateTime(2031, 5, 9));
            db.ExecuteNonQuery("INSERT INTO BesetzungStd (Rolleid, Snr, RoleExport, Publish) VALUES (910001, 910001, 'Tosca', TRUE)");
            db.ExecuteNonQuery("INSERT INTO Personal (PersNr, Vorname, Nachname) VALUES (910001, 'Floria', 'Rossi'), (910002, 'Anna', 'Bianchi')");
            // Two cast rows for the same role and activity: position 1, and position 2 marked as
            // cover.
            db.ExecuteNonQuery("INSERT INTO Besetzung (CastId, AuffNr, RolleId, PersNr, Pos, Publish, IsCover) VALUES (910001, 910011, 910001, 910001, 1, TRUE, FALSE), (910002, 910011, 910001, 910002, 2, TRUE, TRUE)");

            // The condition the flex export builds for activities (BuildActivitySqlFilter).
            ts_DataAuff_C activities = new ts_DataAuff_C(db, May, "katNr<=0 AND (Gesperrt=0 OR Gesperrt IS NULL) AND (KeinDruck=0 OR KeinDruck IS NULL) AND AuffNr = 910011");
            // With both arguments false a single entry comes back, the person in position 1,
            // carrying the activity's date and the role's export name.
            ts_DataBesetzung cast = Assert.Single(activities.GetBesetzungRapport(false, false));
            Assert.Equal(new DateTime(2031, 5, 9), cast.Datum);
            Assert.Equal("Rossi, Floria", cast.Person.ToString("R"));
            Assert.Equal("Tosca", cast.Rolle);

            // After LoadBesetzungRapport, the overload without arguments returns both positions,
            // in position order.
            activities.LoadBesetzungRapport();
            Assert.Equal(new[] { "Rossi", "Bianchi" }, activities.GetBesetzungRapport().Select(c => c.Person.Nachname));

            // Only productions that publish their cast, when asked.
            db.ExecuteNonQuery("INSERT INTO Stueck (SNr, Originaltitel, PublishCast) VALUES (910001, 'Tosca', FALSE)");
            // With both arguments true and the production not publishing its cast, nothing comes
            // back.
            Assert.Empty(activities.GetBesetzungRapport(true, true));
            db.ExecuteNonQuery("UPDATE Stueck SET PublishCast = TRUE WHERE SNr = 910001");
            // A new collection reads the production with PublishCast now set, and both positions
            // come back.
            Assert.Equal(2, new ts_DataAuff_C(db, May, "AuffNr = 910011").GetBesetzungRapport(true, true).Count);

            // The persons of the flex export: those published on the web (AbPersP.InWeb) or named.
            db.ExecuteNonQuery("INSERT INTO AbPersP (PNr, InWeb) VALUES (910002, 1)");
            // Selects persons flagged with InWeb in AbPersP, plus those in the IN list, which
            // names no test person, so only 910002 is expected among the test keys.
            PersonFilter persons = new PersonFilter { Where = "PersNr IN (SELECT Pnr FROM AbPersP WHERE InWeb <> 0) OR PersNr IN (-1)" };
            Assert.Equal(new[] { 910002 }, new ts_DataPersonal_C(db, persons).Select(p => p.PersNr).Where(n => n >= 910000 && n <= 919999));
        }
    }
}
