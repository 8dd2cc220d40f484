/*
 * Runs personnel features against a live database inside the program's domain: the job that moves
 * duty roster periods from a draft status to a released one, person statuses, time sheet formulas
 * (overtime, debit time, night and rest bonuses, quarterly payment), exports, printed reports, the
 * year close and the month closing. Most tests call ProgramStart.InProgramDomain and log in or
 * start the program. They then delete leftover rows with fixed keys, insert their own rows, and
 * clear the basic cache so that reads see those rows. They remove the rows again at the end,
 * several of them in a finally block. LoginWithExportPerson and DeleteExportData own the shared
 * person, contract 930001 and department 930003, and NewContract and DeleteTimeSheetData own the
 * contract type and accounts 930001 and 930002. Two tests need no database and call static helpers
 * directly.
 */
using System;
using System.Globalization;
using System.Linq;
using Jalbeno.Core.InversionOfControl;
using Jalbeno.Core.Jobs;
using Jalbeno.Core.Settings;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Perso;
using Jalbeno.DataClasses.Personal;
using Jalbeno.Framework.Tools;
using Jalbeno.Perso.DutyRosterRelease;
using Jalbeno.Perso.Einsatzplan.Summen;
using Jalbeno.Perso.Jobs;
using Jalbeno.Perso.Rapport;
using Jalbeno.Tests.Start;
using Xunit;

namespace Jalbeno.Tests.Perso
{
    /// <summary>
    /// Part 029 (TS_Perso): the job "setdutyrosterperiodstatus" found by the job service, person
    /// statuses, and rules of the engine that need no database (overtime periods). Keys 930000-939999.
    /// </summary>
    [Collection(ProgramStart.Collection)]
    public class PersoTests
    {
        /// <summary>
        /// Department, Group and Draft share the value 930001 because they key different tables, so
        /// the equal numbers never meet in one column. Released is 930002 so that the two status
        /// rows inserted into DutyRosterPeriodStatus differ.
        /// </summary>
        private const int Department = 930001;
        private const int Group = 930001;
        private const int Draft = 930001;
        private const int Released = 930002;

        /// <summary>
        /// Seeds one draft period far wider than a week. It checks that the job acts only when its
        /// switch is among the arguments, that the switch produces one released row for the week of
        /// the day 14 days ago, and that a repeated run leaves the row count unchanged.
        /// </summary>
        [Fact]
        public void SetDutyRosterPeriodStatusJobReleasesTheWeekOfTheDepartmentsWithAReleaseModel()
        {
            ProgramStart.InProgramDomain(() =>
            {
                // The window from 60 days back to 60 days ahead contains the target week on both
                // sides, so the job has to deal with a period larger than the week it releases.
                TsDBA db = StartWithReleaseData(DateTime.Today.AddDays(-60), DateTime.Today.AddDays(60));

                IJobService jobs = Dependency.Resolve<IJobService>();
                // These are the program's standard arguments without the job switch, so the job
                // must not run: the single seeded period is still the only row afterwards.
                jobs.RunJobs(ProgramStart.Arguments);
                Assert.Equal(1, CountPeriods(db));

                // Concat and ToArray build a new array, so ProgramStart.Arguments itself keeps no
                // switch and the next call can append it again.
                jobs.RunJobs(ProgramStart.Arguments.Concat(new[] { "/setdutyrosterperiodstatus" }).ToArray());

                // The week (Monday to Sunday) of the day 14 days ago is released.
                DateTime monday = DateTime.Today.AddDays(-14).GetLastWeekday(DayOfWeek.Monday);
                // The count matches department, status and both bounds exactly, so a released row
                // with other bounds, or the week still in Draft, would give 0 here.
                var released = Convert.ToInt32(db.ExecuteScalar("SELECT COUNT(*) FROM DutyRosterPeriod WHERE DienstplanArtenID = @p0 AND StatusID = @p1 AND Von = @p2 AND Bis = @p3",
                    Department, Released, monday, monday.AddDays(6)));
                Assert.Equal(1, released);
                // Two rows in total means that one row holds exactly the released week and exactly
                // one other row remains for the department. How the rest of the draft range is
                // stored is not checked.
                Assert.Equal(2, CountPeriods(db));

                // The week is released now, so a second run finds no draft and adds nothing.
                jobs.RunJobs(ProgramStart.Arguments.Concat(new[] { "/setdutyrosterperiodstatus" }).ToArray());
                Assert.Equal(2, CountPeriods(db));

                // No finally wraps this cleanup, so a failed assertion leaves the rows behind.
                // StartWithReleaseData deletes them before its next inserts, which keeps the fixed
                // keys free.
                DeleteReleaseData(db);
            });
        }

        /// <summary>
        /// When the seeded draft period is exactly the target week, the job changes that row
        /// instead of adding one: the count stays 1 and the row's status becomes Released.
        /// </summary>
        [Fact]
        public void SetDutyRosterPeriodStatusJobSetsTheStatusOfTheWeeksOwnPeriod()
        {
            ProgramStart.InProgramDomain(() =>
            {
                // This is the same week computation as in the first test, matching the job setting
                // PassedNumberOfDays = 14 that StartWithReleaseData writes. The seeded period
                // therefore runs from that Monday to the Sunday six days later.
                DateTime monday = DateTime.Today.AddDays(-14).GetLastWeekday(DayOfWeek.Monday);
                TsDBA db = StartWithReleaseData(monday, monday.AddDays(6));

                Dependency.Resolve<IJobService>().RunJobs(ProgramStart.Arguments.Concat(new[] { "/setdutyrosterperiodstatus" }).ToArray());

                Assert.Equal(1, CountPeriods(db));
                // The department has only one period, so the scalar query returns that row's
                // StatusID, which the job has changed from Draft to Released.
                Assert.Equal(Released, db.ExecuteScalar("SELECT StatusID FROM DutyRosterPeriod WHERE DienstplanArtenID = @p0", Department));
                DeleteReleaseData(db);
            });
        }

        /// <summary>The program started with the job registered as PersoModule (part 030) registers it, a department with a release model (draft to released for the user's group), a draft period from start to end and the job's settings (14 days back).</summary>
        private static TsDBA StartWithReleaseData(DateTime start, DateTime end)
        {
            // The program starts with a message service that records messages. The release service
            // is then registered as a singleton, and the job under its type name, so that the job
            // service can resolve the job when the switch is given.
            ProgramStart.Start(new RecordingMessageService());
            Dependency.RegisterSingleton<IDutyRosterReleaseService, DutyRosterReleaseService>();
            Dependency.Register<IJob, SetDutyRosterPeriodStatusJob>(implementingTypeName: "SetDutyRosterPeriodStatusJob");
            TsDBA db = ts_evt.aktConnection;
            // Removing rows from an earlier failed run first lets the inserts below, all with
            // fixed keys, succeed.
            DeleteReleaseData(db);
            // The group is linked to the connection's user through UserGruppe, and the release
            // workflow below names the same group for the step from Draft to Released, so the user
            // running the job holds that step.
            db.ExecuteNonQuery("INSERT INTO ModuleGroup (GruppeID, Name, Modul, Publish, Aktiv) VALUES (@p0, 'Perso test', 0, FALSE, TRUE)", Group);
            db.ExecuteNonQuery("INSERT INTO UserGruppe (UserGruppeId, UserName, GruppeID, Berechtigungsbereich, OptionsFlag, Schreiben) VALUES (@p0, @p1, @p2, 5, 0, 2)", 930001, db.UserName, Group);
            // One statement inserts both statuses. Draft is flagged as a draft status and Released
            // is not.
            db.ExecuteNonQuery("INSERT INTO DutyRosterPeriodStatus (StatusID, Name, IsDraftStatus) VALUES (@p0, 'Draft', TRUE), (@p1, 'Released', FALSE)", Draft, Released);
            db.ExecuteNonQuery("INSERT INTO DutyRosterReleaseModel (ModelID, Name) VALUES (@p0, 'Perso test model')", 930001);
            db.ExecuteNonQuery("INSERT INTO DutyRosterReleaseWorkflow (WorkflowID, ModelID, GruppeID, FromStatusID, ToStatusID) VALUES (@p0, @p1, @p2, @p3, @p4)", 930001, 930001, Group, Draft, Released);
            // The department row points at release model 930001 through DutyRosterReleaseModelId.
            // The period below is keyed by this department.
            db.ExecuteNonQuery("INSERT INTO DienstplanArten (DienstplanArtenId, Name, ShortName, DutyRosterReleaseModelId) VALUES (@p0, 'Perso test department', 'PT', @p1)", Department, 930001);
            // The period starts in Draft, the status that RequiredCurrentStatusIds below names,
            // with the bounds given by the caller: a wide window in the first test and the exact
            // week in the second.
            db.ExecuteNonQuery("INSERT INTO DutyRosterPeriod (DienstplanArtenID, Von, Bis, StatusID) VALUES (@p0, @p1, @p2, @p3)", Department, start, end, Draft);
            // The setting enables the job, looks back 14 days, requires the current status Draft
            // and sets Released. RequiredCurrentStatusIds is a string, so the id is formatted with
            // the invariant culture, which does not depend on the thread's culture.
            Dependency.Resolve<ISettingsService>().SetGlobalSetting(new RunSetDutyRosterPeriodStatusJobSettings
            {
                Enabled = true,
                PassedNumberOfDays = 14,
                RequiredCurrentStatusIds = Draft.ToString(CultureInfo.InvariantCulture),
                NewStatusId = Released
            });
            // Clearing the basic cache after every insert makes later reads through it load the
            // new statuses, model, workflow, department and setting instead of anything cached
            // before.
            ts_evt.BasicCache.Clear();
            return db;
        }

        /// <summary>
        /// Inserts three statuses for person 930001: a StatusArt 1 type from the 3rd to the 20th of
        /// March, a StatusArt 2 type from the 25th of March to the 2nd of April, and StatusArt 1
        /// again on the 1st and 2nd of May. It loads them with a filter for the 10th to the 31st of
        /// March.
        /// </summary>
        [Fact]
        public void PersonStatusesOfAPeriodCountTheirDaysAndKnowTheirKind()
        {
            ProgramStart.InProgramDomain(() =>
            {
                ProgramStart.Login();
                TsDBA db = ts_evt.aktConnection;
                // Leftover rows of an earlier failed run are deleted first: the person's statuses
                // before the status types they refer to.
                db.ExecuteNonQuery("DELETE FROM PersStatus WHERE PersNr = @p0", 930001);
                db.ExecuteNonQuery("DELETE FROM StatusTyp WHERE StatusID IN (@p0, @p1)", 930001, 930002);
                // The StatusArt values 1 and 2 are the ones the assertions below read back as
                // eStatusArt.Urlaub and eStatusArt.Krank.
                db.ExecuteNonQuery("INSERT INTO StatusTyp (StatusID, Name, StatusArt) VALUES (@p0, 'Urlaub', 1), (@p1, 'Krank', 2)", 930001, 930002);
                db.ExecuteNonQuery("INSERT INTO PersStatus (PersNr, StatusID, VonDatum, BisDatum) VALUES (@p0, @p1, @p2, @p3), (@p0, @p4, @p5, @p6), (@p0, @p1, @p7, @p8)",
                    930001, 930001, new DateTime(2031, 3, 3), new DateTime(2031, 3, 20), 930002, new DateTime(2031, 3, 25), new DateTime(2031, 4, 2),
                    new DateTime(2031, 5, 1), new DateTime(2031, 5, 2));

                // The filter restricts rows to the period, and the Where keeps only the test
                // person, because other persons in the database can have statuses in the same
                // period.
                var statuses = new ts_DataPersStatus_C(db, new PersStatusFilter { Period = new Zeitraum(new DateTime(2031, 3, 10), new DateTime(2031, 3, 31)) })
                    .Where(s => s.PersNr == 930001).ToList();

                // The March and the March-to-April rows overlap the filter period; the May row
                // lies wholly outside it.
                Assert.Equal(2, statuses.Count);
                // 18 is the 3rd to the 20th counted inclusively, the whole status. Clipped to the
                // filter's start on the 10th it would be 11, so Days is not limited by the filter.
                Assert.Equal(18, statuses[0].Days);
                Assert.Equal(eStatusArt.Urlaub, statuses[0].StatusTyp.StatusArt);
                Assert.Equal(eStatusArt.Krank, statuses[1].StatusTyp.StatusArt);
                // The end is likewise the stored end and not the filter's end on the 31st of
                // March.
                Assert.Equal(new DateTime(2031, 4, 2), statuses[1].End);

                // This cleanup runs only when every assertion passed; the deletes at the start of
                // the test cover a failed run.
                db.ExecuteNonQuery("DELETE FROM PersStatus WHERE PersNr = @p0", 930001);
                db.ExecuteNonQuery("DELETE FROM StatusTyp WHERE StatusID IN (@p0, @p1)", 930001, 930002);
            });
        }

        /// <summary>
        /// Three entries in June, 600/480, 300/480 and 600/480 worked and regular minutes, give
        /// daily differences of +120, −180 and +120. The test checks the month, day and week totals
        /// of the overtime formula.
        /// </summary>
        [Fact]
        public void TimeSheetOvertimeSumsTheWorkedMinusTheRegularMinutesPerDayWeekAndMonth()
        {
            ProgramStart.InProgramDomain(() =>
            {
                ProgramStart.Login();
                TsDBA db = ts_evt.aktConnection;
                DeleteTimeSheetData(db);
                // Account 930001 uses the Ueberstunden formula with WoAbrechnung FALSE. It is
                // inserted before NewContract, whose cache clear makes the GetDataByPK call below
                // load it.
                db.ExecuteNonQuery("INSERT INTO Zeitkonten (ZeitKtoNr, Name, Formula, WoAbrechnung) VALUES (@p0, 'Perso test overtime', @p1, FALSE)", 930001, (int)ts_DataZeitkonten.eFormula.Ueberstunden);
                var contract = NewContract(db);
                ts_DataZeitkonten account = ts_evt.BasicCache.GetDataByPK<ts_DataZeitkonten>(ts_BasicData.Zeitkonten, 930001);

                // June 2031 begins on a Sunday: the 2nd and 3rd lie in the second week of the month, the 9th in the third.
                var june = new Zeitraum(new DateTime(2031, 6, 1), new DateTime(2031, 6, 30));
                // One slot per day of June, index 0 for the 1st. Slots left null are days without
                // an entry.
                var days = new IDataDienstplanEintrag[30];
                // Index 1 is the 2nd of June: 600 worked minus 480 regular gives +120.
                days[1] = Entry(db, new DateTime(2031, 6, 2), 600, 480);
                days[2] = Entry(db, new DateTime(2031, 6, 3), 300, 480);
                days[8] = Entry(db, new DateTime(2031, 6, 9), 600, 480);

                // ComputeZulagen fills the totals read below. Nothing is computed until it is
                // called.
                var formula = new RapportFormelUeberstunden(account, june, new YearMonth(2031, 6), contract, days);
                formula.ComputeZulagen();

                // MoSoll 1440 = 3 × 480, the regular minutes of the three entries; MoIst 1500 =
                // 600 + 300 + 600 worked minutes.
                Assert.Equal(1440, formula.MoSoll);
                Assert.Equal(1500, formula.MoIst);
                // 60 = 1500 − 1440, which is also +120 − 180 + 120.
                Assert.Equal(60, formula.GetZulageSum());
                // Day results use the same zero-based index as the input array: index 1 gives 600
                // − 480 = 120 and index 2 gives 300 − 480 = −180.
                Assert.Equal(120, formula.GetZulageProTag()[1]);
                Assert.Equal(-180, formula.GetZulageProTag()[2]);
                // Week index 1 holds the 2nd and 3rd: 120 − 180 = −60. Week index 2 holds only the
                // 9th: +120.
                Assert.Equal(-60, formula.GetZulageProWoche()[1]);
                Assert.Equal(120, formula.GetZulageProWoche()[2]);
                // The accounting period reported is the June period passed to the constructor.
                Assert.Equal(june, formula.AccountingPeriod);

                DeleteTimeSheetData(db);
            });
        }

        /// <summary>
        /// Planned entries of 480 and 300 minutes give the debit time. A worked entry of 600
        /// minutes on the same day as the 480 shows that the planned minutes, not the worked ones,
        /// are summed.
        /// </summary>
        [Fact]
        public void TimeSheetDebitTimeSumsThePlannedMinutesOfTheDaysWithAWorkedEntryToo()
        {
            ProgramStart.InProgramDomain(() =>
            {
                ProgramStart.Login();
                TsDBA db = ts_evt.aktConnection;
                DeleteTimeSheetData(db);
                db.ExecuteNonQuery("INSERT INTO Zeitkonten (ZeitKtoNr, Name, Formula, WoAbrechnung) VALUES (@p0, 'Perso test debit', @p1, FALSE)", 930001, (int)ts_DataZeitkonten.eFormula.SollZeit);
                var contract = NewContract(db);
                ts_DataZeitkonten account = ts_evt.BasicCache.GetDataByPK<ts_DataZeitkonten>(ts_BasicData.Zeitkonten, 930001);

                // Planned 480 and 300 minutes on the 2nd and 3rd of June; the 2nd also has a worked entry.
                var june = new Zeitraum(new DateTime(2031, 6, 1), new DateTime(2031, 6, 30));
                var worked = new IDataDienstplanEintrag[30];
                var planned = new IDataDienstplanEintrag[30];
                // The worked array gets its own entry on index 1 with 600 minutes, so a formula
                // reading worked minutes would give 600 instead of 480 there.
                worked[1] = Entry(db, new DateTime(2031, 6, 2), 600, 480);
                planned[1] = Entry(db, new DateTime(2031, 6, 2), 480, 480);
                planned[2] = Entry(db, new DateTime(2031, 6, 3), 300, 480);

                // The worked and the planned entries are passed as separate arrays. The remaining
                // arguments match those of the rest period test.
                var formula = new RapportFormelZulagenTaeglich(account, june, new YearMonth(2031, 6), june, contract, worked, planned, false, 0, null);
                formula.ComputeZulagen();

                // 480 comes from planned[1], not from the 600 of worked[1]; 300 comes from
                // planned[2], a day with no worked entry.
                Assert.Equal(480, formula.GetZulageProTag()[1]);
                Assert.Equal(300, formula.GetZulageProTag()[2]);
                // Both days fall into week index 1, so 480 + 300 = 780. The month sum is the same
                // because no other day has an entry.
                Assert.Equal(780, formula.GetZulageProWoche()[1]);
                Assert.Equal(780, formula.GetZulageSum());

                DeleteTimeSheetData(db);
            });
        }

        /// <summary>
        /// An account with a night range from 22:00 to 06:00 is applied to three single entries
        /// with GetTimeBonus: a shift over midnight, an early shift and a day without times.
        /// </summary>
        [Fact]
        public void NightBonusCountsTheMinutesOfAShiftOverMidnightInsideTheNightRange()
        {
            ProgramStart.InProgramDomain(() =>
            {
                ProgramStart.Login();
                TsDBA db = ts_evt.aktConnection;
                DeleteTimeSheetData(db);
                // The range crosses midnight: its end of 06:00 is smaller than its start of 22:00.
                // The XML string is stored with the type's full name, so the account carries both
                // the settings type and its data.
                string night = Jalbeno.Framework.Tools.ts_Serialization.SerializeToXmlString(new TimeRangeSettings { Start = new TimeSpan(22, 0, 0), End = new TimeSpan(6, 0, 0) });
                db.ExecuteNonQuery("INSERT INTO Zeitkonten (ZeitKtoNr, Name, Formula, WoAbrechnung, SettingsType, Settings) VALUES (@p0, 'Perso test night', @p1, FALSE, @p2, @p3)",
                    930002, (int)ts_DataZeitkonten.eFormula.ftTimeWithBonus, typeof(TimeRangeSettings).FullName, night);
                var contract = NewContract(db);
                ts_DataZeitkonten account = ts_evt.BasicCache.GetDataByPK<ts_DataZeitkonten>(ts_BasicData.Zeitkonten, 930002);

                // 20:00 to 02:00 of the next day: 22:00-02:00 lie in the night range.
                ts_DataDienstplanEintrag lateShift = new ts_DataDienstplanEintrag_C(db, -1).GetNew();
                lateShift.Datum = new DateTime(2031, 6, 2);
                lateShift.Vertrag = contract;
                lateShift.V1 = new DateTime(2031, 6, 2, 20, 0, 0);
                // B1 is set to 02:00 of the same day, before V1 at 20:00. The next assertion shows
                // that it reads back as 02:00 of the following day.
                lateShift.B1 = new DateTime(2031, 6, 2, 2, 0, 0);
                Assert.Equal(new DateTime(2031, 6, 3, 2, 0, 0), lateShift.B1);
                // 20:00 to 02:00 overlaps the night range from 22:00 to 02:00: 120 + 120 = 240
                // minutes. The two hours from 20:00 to 22:00 are outside.
                Assert.Equal(240, RapportFormelZulagenTaeglich.GetTimeBonus(lateShift, account));

                // 04:00 to 12:00: the night range of the day before reaches to 06:00.
                ts_DataDienstplanEintrag earlyShift = new ts_DataDienstplanEintrag_C(db, -1).GetNew();
                earlyShift.Datum = new DateTime(2031, 6, 3);
                earlyShift.Vertrag = contract;
                earlyShift.V1 = new DateTime(2031, 6, 3, 4, 0, 0);
                earlyShift.B1 = new DateTime(2031, 6, 3, 12, 0, 0);
                // 04:00 to 12:00 overlaps the range ending at 06:00 for 120 minutes; 06:00 to
                // 12:00 is outside.
                Assert.Equal(120, RapportFormelZulagenTaeglich.GetTimeBonus(earlyShift, account));

                // A day without work time gives no bonus.
                ts_DataDienstplanEintrag free = new ts_DataDienstplanEintrag_C(db, -1).GetNew();
                free.Datum = new DateTime(2031, 6, 4);
                // This entry has only its date set, with no contract and no times, and
                // GetTimeBonus gives 0 for it.
                Assert.Equal(0, RapportFormelZulagenTaeglich.GetTimeBonus(free, account));

                DeleteTimeSheetData(db);
            });
        }

        /// <summary>
        /// One rule requires at least 120 minutes between activities of type 930001. The test
        /// applies it to one day of three timed blocks and one day of three casts at the same
        /// hours, and expects 1 for each day.
        /// </summary>
        [Fact]
        public void RestPeriodBonusMeasuresEachRestFromTheShiftOrCastJustBeforeIt()
        {
            ProgramStart.InProgramDomain(() =>
            {
                ProgramStart.Login();
                TsDBA db = ts_evt.aktConnection;
                DeleteTimeSheetData(db);
                // The activity type 930001 is deleted and inserted again, so a row left by a
                // failed run cannot make the insert fail.
                db.ExecuteNonQuery("DELETE FROM AuffTyp WHERE AuffTNr = @p0", 930001);
                db.ExecuteNonQuery("INSERT INTO AuffTyp (AuffTNr, Name) VALUES (@p0, 'Perso test rehearsal')", 930001);
                var settings = new RestPeriodSettings();
                // Both type lists of the rule hold 930001, so the rule applies between any two
                // activities of that type.
                settings.RestPeriods.Add(new RestPeriod { RestPeriodMinutes = 120, ActivityTypeIds1 = new System.Collections.Generic.List<int> { 930001 }, ActivityTypeIds2 = new System.Collections.Generic.List<int> { 930001 } });
                db.ExecuteNonQuery("INSERT INTO Zeitkonten (ZeitKtoNr, Name, Formula, WoAbrechnung, SettingsType, Settings) VALUES (@p0, 'Perso test rest', @p1, FALSE, @p2, @p3)",
                    930001, (int)ts_DataZeitkonten.eFormula.RuhepauseVorErfasst, typeof(RestPeriodSettings).FullName, Jalbeno.Framework.Tools.ts_Serialization.SerializeToXmlString(settings));
                var contract = NewContract(db);
                ts_DataZeitkonten account = ts_evt.BasicCache.GetDataByPK<ts_DataZeitkonten>(ts_BasicData.Zeitkonten, 930001);
                // The finally removes the activity type and the accounts even when an assertion
                // fails.
                try
                {
                    // 08:00-10:00, 14:00-16:00 and 17:00-19:00: only the rest of 60 minutes before the third is under 120.
                    var june = new Zeitraum(new DateTime(2031, 6, 1), new DateTime(2031, 6, 30));
                    var worked = new IDataDienstplanEintrag[30];
                    ts_DataDienstplanEintrag shifts = new ts_DataDienstplanEintrag_C(db, -1).GetNew();
                    shifts.Datum = new DateTime(2031, 6, 2);
                    shifts.Vertrag = contract;
                    // The blocks 08:00–10:00, 14:00–16:00 and 17:00–19:00 leave rests of 240
                    // minutes (10:00 to 14:00) and 60 minutes (16:00 to 17:00). Only the 60 is
                    // below 120, which gives 1.
                    shifts.V1 = new DateTime(2031, 6, 2, 8, 0, 0);
                    shifts.B1 = new DateTime(2031, 6, 2, 10, 0, 0);
                    shifts.V2 = new DateTime(2031, 6, 2, 14, 0, 0);
                    shifts.B2 = new DateTime(2031, 6, 2, 16, 0, 0);
                    shifts.V3 = new DateTime(2031, 6, 2, 17, 0, 0);
                    shifts.B3 = new DateTime(2031, 6, 2, 19, 0, 0);
                    worked[1] = shifts;
                    // The same times as casts on the 3rd.
                    worked[2] = new Jalbeno.Core.DataModel.DutyRosterEntryForCast(null, new[] { 8, 14, 17 }.Select(hour =>
                    {
                        var activity = new Jalbeno.DataClasses.Dispo.ts_DataAuff_C(db, -1).GetNew(new DateTime(2031, 6, 3, hour, 0, 0), null);
                        activity.AuffTNr = 930001;
                        return new Jalbeno.Core.DataModel.CastShift(activity, null, new DateTime(2031, 6, 3, hour, 0, 0), new DateTime(2031, 6, 3, hour + 2, 0, 0));
                    }).ToArray());

                    // The planned array has no entries, so only the worked entries on index 1 and
                    // index 2 reach the rule.
                    var formula = new RapportFormelZulagenTaeglich(account, june, new YearMonth(2031, 6), june, contract, worked, new IDataDienstplanEintrag[30], false, 0, null);
                    formula.ComputeZulagen();

                    // Both days give 1: the rule counts the same single short rest whether the
                    // times come from the entry's blocks or from the casts.
                    Assert.Equal(1, formula.GetZulageProTag()[1]);
                    Assert.Equal(1, formula.GetZulageProTag()[2]);
                }
                finally
                {
                    db.ExecuteNonQuery("DELETE FROM AuffTyp WHERE AuffTNr = @p0", 930001);
                    DeleteTimeSheetData(db);
                }
            });
        }

        /// <summary>
        /// Three month balances of contract 930001 on account 930003 are exported for June only.
        /// The file must hold a header and one data line.
        /// </summary>
        [Fact]
        public void TimeAccountExportWritesTheMonthlyBalancesOfTheDepartmentsContractsToACsvFile()
        {
            ProgramStart.InProgramDomain(() =>
            {
                // LoginWithExportPerson supplies the person, contract 930001 from 2031 and its
                // main work area in department 930003. The export selects contracts through that
                // department.
                TsDBA db = LoginWithExportPerson();
                db.ExecuteNonQuery("INSERT INTO Zeitkonten (ZeitKtoNr, Name, Formula, WoAbrechnung) VALUES (@p0, 'Perso overtime', @p1, FALSE)", 930003, (int)ts_DataZeitkonten.eFormula.Ueberstunden);
                // The month balances are June type 0 with 12.5, June type 1 with 0, and July type
                // 0 with 3. Only the first is expected in the file.
                db.ExecuteNonQuery("INSERT INTO Zeitkontenmonat (VertragsNr, ZeitKtoNr, JahrMonat, ZmType, Wert) VALUES (@p0, @p1, 203106, 0, 12.5), (@p0, @p1, 203106, 1, 0), (@p0, @p1, 203107, 0, 3)", 930001, 930003);
                ts_evt.BasicCache.Clear();

                // A folder with a fresh GUID name keeps the file apart from other runs, so the
                // result can be required to contain exactly one file. The finally deletes it
                // recursively.
                string folder = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "perso-export-" + Guid.NewGuid().ToString("N"));
                System.IO.Directory.CreateDirectory(folder);
                try
                {
                    // The file name is asserted to start with the profile name followed by an
                    // underscore and the department name.
                    var profile = new ts_DataWageDataExportProfile_C(db, true).GetNew();
                    profile.Name = "Perso test";
                    var department = ts_evt.BasicCache.GetDataByPK<ts_DataDienstplanArten>(ts_BasicData.DienstplanArten, 930003);
                    var configuration = new Jalbeno.Perso.Export.ExportWageDataConfiguration
                    {
                        ExportProfile = profile,
                        ExportedDepartments = new[] { department },
                        ExportPath = folder,
                        ExportedPeriod = new PeriodMonth(new YearMonth(2031, 6), new YearMonth(2031, 6))
                    };

                    // Single fails if the provider writes no file or more than one.
                    var result = new Jalbeno.Perso.Export.Provider.TimeAccount.TimeAccountExportProvider().ExportData(configuration);

                    string file = result.ExportedFiles.Single();
                    Assert.StartsWith("Perso test_Perso export", System.IO.Path.GetFileName(file));
                    string[] lines = System.IO.File.ReadAllLines(file);
                    // The header's first columns are separated by semicolons, like the data line.
                    Assert.StartsWith("Year;Month;YearMonth;Hours;Account", lines[0]);
                    // The zero balance and the month outside the period are left out.
                    Assert.Equal(2, lines.Length);
                    // 12.5 is formatted with N2 under the current culture, the same way the export
                    // writes it, so the assertion holds whatever decimal separator the machine
                    // uses.
                    Assert.StartsWith("2031;6;203106;" + 12.5.ToString("N2") + ";Perso overtime;", lines[1]);
                    // The line ends with the department's short name PX, the person's search name
                    // and the personnel number.
                    Assert.Contains(";PX;Perso, Anna;P-930001", lines[1]);
                }
                finally
                {
                    System.IO.Directory.Delete(folder, true);
                    DeleteExportData(db);
                }
            });
        }

        /// <summary>
        /// A planned and a worked entry on one day differ by 60 minutes, and the test checks that
        /// the printed report shows this difference in its texts and its single table.
        /// </summary>
        [Fact]
        public void PlanActualReportIsAPrintDocumentWithTheDifferencesOfPlannedAndWorkedShifts()
        {
            ProgramStart.InProgramDomain(() =>
            {
                TsDBA db = LoginWithExportPerson();
                // Planned 08:00-16:00 (480 minutes), worked 08:00-17:00 (540 minutes).
                db.ExecuteNonQuery("INSERT INTO DienstplanEintrag (ContractID, Datum, DienstplanEintragArtId, V1, B1, TotalWorkingMinutes) VALUES (@p0, @p1, 1, @p2, @p3, 480), (@p0, @p1, 0, @p2, @p4, 540)",
                    930001, new DateTime(2031, 6, 2), new DateTime(2031, 6, 2, 8, 0, 0), new DateTime(2031, 6, 2, 16, 0, 0), new DateTime(2031, 6, 2, 17, 0, 0));
                ts_evt.BasicCache.Clear();
                try
                {
                    // As in each report test here, the contract collection is filled through
                    // LoadPersoContract before the report receives it.
                    var contracts = new ts_DataPersContract_C(db, 930001);
                    contracts.LoadPersoContract();
                    var report = new Jalbeno.Perso.Report.PlanActualReport { GroupByContract = true };

                    // The report covers the first week of June, which contains the 2nd.
                    C1.C1Preview.C1PrintDocument document = report.GetDocument(new Jalbeno.Core.Interfaces.ReportPeriod(new Zeitraum(new DateTime(2031, 6, 1), new DateTime(2031, 6, 7))), contracts, "test");

                    // Only the top-level text elements of the body are collected, in document
                    // order, so Last gives the final text.
                    var texts = document.Body.Children.OfType<C1.C1Preview.RenderText>().Select(t => t.Text).ToList();
                    // A text that names the department ends with 60 minutes in hour format, and so
                    // does the last text of the document.
                    Assert.Contains(texts, t => t.Contains("Perso export") && t.EndsWith(60.ToHourString()));
                    Assert.EndsWith(60.ToHourString(), texts.Last());
                    var table = document.Body.Children.OfType<C1.C1Preview.RenderTable>().Single();
                    // Row 2, column 4 of the single table holds the 60-minute difference of the
                    // entry.
                    Assert.Equal(60.ToHourString(), table.Cells[2, 4].Text);
                    // Generate lays the document out; at least one page shows that the content
                    // renders.
                    document.Generate();
                    Assert.True(document.Pages.Count >= 1);
                }
                finally
                {
                    db.ExecuteNonQuery("DELETE FROM DienstplanEintrag WHERE ContractID = @p0", 930001);
                    DeleteExportData(db);
                }
            });
        }

        /// <summary>
        /// Two entries each carry 1.5 units of one bonus. With the person in the rows and the bonus
        /// in the columns, every value cell of the table must show 3.0.
        /// </summary>
        [Fact]
        public void ExtraPayPerCostUnitReportSumsTheFractionsOfTheBonusValues()
        {
            ProgramStart.InProgramDomain(() =>
            {
                TsDBA db = LoginWithExportPerson();
                db.ExecuteNonQuery("DELETE FROM ZulagenDienstplan WHERE ZulageID = @p0", 930001);
                db.ExecuteNonQuery("DELETE FROM Zulagen WHERE ZulageID = @p0", 930001);
                db.ExecuteNonQuery("INSERT INTO Zulagen (ZulageID, Name) VALUES (@p0, 'Perso test bonus')", 930001);
                // One and a half units of the bonus on each of two days of the work plan.
                db.ExecuteNonQuery("INSERT INTO DienstplanEintrag (ContractID, Datum, DienstplanEintragArtId) VALUES (@p0, @p1, 0), (@p0, @p2, 0)", 930001, new DateTime(2031, 6, 2), new DateTime(2031, 6, 3));
                // The INSERT … SELECT writes one bonus row with 1.5 for each entry of the
                // contract, so two rows: 1.5 + 1.5 = 3.0.
                db.ExecuteNonQuery("INSERT INTO ZulagenDienstplan (DienstplanID, ZulageID, Wert) SELECT DienstplanEintragId, @p1, 1.5 FROM DienstplanEintrag WHERE ContractID = @p0", 930001, 930001);
                ts_evt.BasicCache.Clear();
                try
                {
                    var contracts = new ts_DataPersContract_C(db, 930001);
                    contracts.LoadPersoContract();
                    // Choosing Person for the rows and Bonus for the columns puts the search name
                    // in the first column and the bonus name in the header row.
                    var report = new Jalbeno.Perso.Print.RapportExtraPayPerCostUnit { RowType = Jalbeno.Perso.Print.RowsCols.Person, ColType = Jalbeno.Perso.Print.RowsCols.Bonus };

                    C1.C1Preview.C1PrintDocument document = report.GetDocument(new Jalbeno.Core.Interfaces.ReportPeriod(new Zeitraum(new DateTime(2031, 6, 1), new DateTime(2031, 6, 7))), contracts, "test");

                    // The person in the row and the bonus in the column, as chosen; the cell, the row sum, the column sum and the total.
                    var table = document.Body.Children.OfType<C1.C1Preview.RenderTable>().Single();
                    Assert.Equal(new[] { "Perso, Anna", "Perso test bonus" }, new[] { table.Cells[1, 0].Text, table.Cells[0, 1].Text });
                    // With one person and one bonus, the cell, its row sum, its column sum and the
                    // total are all 3.0, formatted as "0.0#" under the current culture.
                    Assert.Equal(Enumerable.Repeat(3.0.ToString("0.0#"), 4), new[] { table.Cells[1, 1].Text, table.Cells[1, 2].Text, table.Cells[2, 1].Text, table.Cells[2, 2].Text });
                }
                finally
                {
                    db.ExecuteNonQuery("DELETE FROM ZulagenDienstplan WHERE ZulageID = @p0", 930001);
                    db.ExecuteNonQuery("DELETE FROM Zulagen WHERE ZulageID = @p0", 930001);
                    db.ExecuteNonQuery("DELETE FROM DienstplanEintrag WHERE ContractID = @p0", 930001);
                    DeleteExportData(db);
                }
            });
        }

        /// <summary>
        /// One entry with a timed first shift and a second shift of a work time type is exported to
        /// a fixed-width text file. The file is compared line by line.
        /// </summary>
        [Fact]
        public void TelvalixDutyExportWritesAnAbsenceShiftAfterATimedShiftWithoutTheTimedShiftsBreak()
        {
            ProgramStart.InProgramDomain(() =>
            {
                TsDBA db = LoginWithExportPerson();
                // The export takes the personnel number as a number.
                db.ExecuteNonQuery("UPDATE Personal SET PersonnelNo = '930001' WHERE PersNr = @p0", 930001);
                // The account 930003 is removed by DeleteExportData. The work time type 934101,
                // with short name TR, points to it.
                db.ExecuteNonQuery("INSERT INTO Zeitkonten (ZeitKtoNr, Name, Formula, WoAbrechnung) VALUES (@p0, 'Perso training', @p1, FALSE)", 930003, (int)ts_DataZeitkonten.eFormula.Ueberstunden);
                db.ExecuteNonQuery("DELETE FROM AZTypen WHERE AZTNr = @p0", 934101);
                db.ExecuteNonQuery("INSERT INTO AZTypen (AZTNr, Name, KurzBez, ZeitKtoNr) VALUES (@p0, 'Perso training', 'TR', @p1)", 934101, 930003);
                // 08:00-16:30 with 480 minutes of work (a break of 30), and a training of 120 minutes as the second shift.
                db.ExecuteNonQuery("INSERT INTO DienstplanEintrag (ContractID, Datum, DienstplanEintragArtId, V1, B1, Minutes, AZTNr2, WorkingMinutesShift2) VALUES (@p0, @p1, 0, @p2, @p3, 480, @p4, 120)",
                    930001, new DateTime(2031, 6, 2), new DateTime(2031, 6, 2, 8, 0, 0), new DateTime(2031, 6, 2, 16, 30, 0), 934101);
                ts_evt.BasicCache.Clear();
                // GetTempFileName creates an empty file that the exporter writes into; the finally
                // deletes it.
                string file = System.IO.Path.GetTempFileName();
                try
                {
                    var department = ts_evt.BasicCache.GetDataByPK<ts_DataDienstplanArten>(ts_BasicData.DienstplanArten, 930003);
                    new Jalbeno.Perso.Export.Telvalix.DienstExporter(new[] { department }, new YearMonth(2031, 6)).ExportToFile(file);

                    // The training starts at 07:00 (no target shift) and has no break.
                    Assert.Equal(new[]
                    {
                        "0093000120310602480     08:0016:3008:0108:3130      DPL     ",
                        "0093000120310602120     07:0009:00                  TR      "
                    }, System.IO.File.ReadAllLines(file));
                }
                finally
                {
                    System.IO.File.Delete(file);
                    db.ExecuteNonQuery("DELETE FROM DienstplanEintrag WHERE ContractID = @p0", 930001);
                    db.ExecuteNonQuery("DELETE FROM AZTypen WHERE AZTNr = @p0", 934101);
                    DeleteExportData(db);
                }
            });
        }

        /// <summary>
        /// Two contracts a day apart are counted as one employment since 2020. The year close for
        /// 2031 therefore books the 10-year entitlement of 3 days.
        /// </summary>
        [Fact]
        public void YearCloseCountsTheAnniversaryYearsFromTheFirstOfContractsThatFollowEachOther()
        {
            ProgramStart.InProgramDomain(() =>
            {
                ProgramStart.Login();
                TsDBA db = ts_evt.aktConnection;
                DeleteAnniversaryData(db);
                // MaxDays 30 is the largest gap between contracts that still counts as one
                // employment.
                string settings = Jalbeno.Framework.Tools.ts_Serialization.SerializeToXmlString(new Jalbeno.DataClasses.Formulas.Settings.JubileeCalculationModelSettings { MaxDays = 30 });
                // The module group 934301 belongs to the Perso module; both contracts below name
                // it in GruppeID.
                db.ExecuteNonQuery("INSERT INTO ModuleGroup (GruppeID, Name, Modul, Publish, Aktiv) VALUES (@p0, 'Perso anniversary', @p1, FALSE, TRUE)", 934301, (int)ts_Module.Perso);
                db.ExecuteNonQuery("INSERT INTO DienstplanArten (DienstplanArtenId, Name, ShortName) VALUES (@p0, 'Perso anniversary', 'PA')", 934301);
                db.ExecuteNonQuery("INSERT INTO AB (ABId, Name, DienstplanArtenId) VALUES (@p0, 'Perso anniversary area', @p0)", 934301);
                db.ExecuteNonQuery("INSERT INTO Personal (PersNr, Vorname, Nachname, Suchname, PersonnelNo) VALUES (@p0, 'Bea', 'Perso', 'Perso, Bea', 'P-934301')", 934301);
                // From 5 years of employment on 1 day, from 10 years on 3 days; contracts at most 30 days apart count as one employment.
                db.ExecuteNonQuery("INSERT INTO UrlaubsberechnungsModell (ModellID, Name, SettingsType, Settings) VALUES (@p0, 'Perso anniversary', @p1, @p2)",
                    934301, typeof(Jalbeno.DataClasses.Formulas.Settings.JubileeCalculationModelSettings).FullName, settings);
                // Two steps: 5 years give 1 day and 10 years give 3. Eleven years reach the
                // 10-year step.
                db.ExecuteNonQuery("INSERT INTO UrlaubsberechnungsModellItem (ItemID, ModellID, Jahr, Tage) VALUES (@p0, @p0, 5, 1), (@p1, @p0, 10, 3)", 934301, 934302);
                db.ExecuteNonQuery("INSERT INTO PersContractType (VorlagenId, Name, JubileeModellID) VALUES (@p0, 'Perso anniversary contract', @p0)", 934301);
                // A contract from 2020 to 2024 and the next one, from 2025 to 2031, in the department.
                db.ExecuteNonQuery("INSERT INTO PersContract (ContractID, PersNr, VertragVon, VertragBis, VorlagenId, GruppeID) VALUES (@p0, @p2, @p3, @p4, @p2, @p2), (@p1, @p2, @p5, @p6, @p2, @p2)",
                    934301, 934302, 934301, new DateTime(2020, 1, 1), new DateTime(2024, 12, 31), new DateTime(2025, 1, 1), new DateTime(2031, 12, 31));
                // Only the second contract gets a main work area in the department, and the booked
                // value is read for that contract.
                db.ExecuteNonQuery("INSERT INTO PersContractPerso (ContractID, ABId, IsMainWorkArea) VALUES (@p0, @p1, TRUE)", 934302, 934301);
                db.ExecuteNonQuery("INSERT INTO YearCloseType (YearCloseTypeId, Name) VALUES (@p0, 'Perso anniversary year')", 934301);
                // The account is tied to year close type 934301, which the year close row below
                // uses as well.
                db.ExecuteNonQuery("INSERT INTO Zeitkonten (ZeitKtoNr, Name, Formula, WoAbrechnung, YearCloseTypeId) VALUES (@p0, 'Perso anniversary', 3013, FALSE, @p0)", 934301);
                // The year close row covers January to December 2031 for the department.
                db.ExecuteNonQuery("INSERT INTO Jahresabschluss (DienstplanArtenID, YearCloseTypeId, VonJahr, VonMonat, BisJahr, BisMonat) VALUES (@p0, @p0, 2031, 1, 2031, 12)", 934301);
                ts_evt.BasicCache.Clear();
                try
                {
                    var department = ts_evt.BasicCache.GetDataByPK<ts_DataDienstplanArten>(ts_BasicData.DienstplanArten, 934301);

                    // The year closes of the department are loaded and the entitlements computed;
                    // the result is written to Zeitkontenmonat.
                    Jalbeno.Perso.Management.YearClose.CalculateEntitlements(new ts_DataJahresabschluss_C(db, department));

                    // Employed since 2020: 11 years at the start of 2031.
                    Assert.Equal(3.0, Convert.ToDouble(db.ExecuteScalar("SELECT Wert FROM Zeitkontenmonat WHERE VertragsNr = @p0 AND ZeitKtoNr = @p1", 934302, 934301)));
                }
                finally
                {
                    DeleteAnniversaryData(db);
                }
            });
        }

        private static void DeleteAnniversaryData(TsDBA db)
        {
            // Both keys are passed with table and column pairs, listed from the rows that refer to
            // others (month values, contracts) to the department and module group they name.
            TestRows.Delete(db, 934301, 934302, "Zeitkontenmonat:VertragsNr", "Jahresabschluss:DienstplanArtenID", "Zeitkonten:ZeitKtoNr", "YearCloseType:YearCloseTypeId",
                "PersContractPerso:ContractID", "PersContract:ContractID", "PersContractType:VorlagenId", "UrlaubsberechnungsModellItem:ItemID", "UrlaubsberechnungsModell:ModellID",
                "Personal:PersNr", "AB:ABId", "DienstplanArten:DienstplanArtenId", "ModuleGroup:GruppeID");
            ts_evt.BasicCache.Clear();
        }

        /// <summary>
        /// Four entries with worked and regular minutes give a June time sheet total of 60 minutes.
        /// Closing June books this as 1.0 on the account and records June as the department's
        /// closed month.
        /// </summary>
        [Fact]
        public void MonthlyTimeSheetSumsThePlannedDutiesAndTheMonthClosingBooksTheSum()
        {
            ProgramStart.InProgramDomain(() =>
            {
                // The program is started with a recording message service rather than through
                // Login, and NoFormulaInformation is registered so that the time sheet gets null
                // for every formula's information and settings.
                ProgramStart.Start(new RecordingMessageService());
                Dependency.Register<Jalbeno.DataClasses.Perso.Report.IFormulaInformationRepository, NoFormulaInformation>();
                TsDBA db = ts_evt.aktConnection;
                // This repeats the person, contract and department rows of LoginWithExportPerson,
                // adding the contract type and the department's print permission.
                DeleteExportData(db);
                db.ExecuteNonQuery("INSERT INTO Personal (PersNr, Vorname, Nachname, Suchname, PersonnelNo) VALUES (@p0, 'Anna', 'Perso', 'Perso, Anna', 'P-930001')", 930001);
                // The contract type leads to PersoParameter 930001, which names sheet 930001,
                // whose single column 930001 reads account 930001 with factor 1.
                db.ExecuteNonQuery("INSERT INTO PersContractType (VorlagenId, Name, RegulareWokingTimeMinutes, PersoParameterID) VALUES (@p0, 'Perso test contract', 2400, @p0)", 930001);
                db.ExecuteNonQuery("INSERT INTO PersoParameter (PersoParameterID, Name, RapportID) VALUES (@p0, 'Perso test', @p0)", 930001);
                db.ExecuteNonQuery("INSERT INTO Rapport (RapportID, Name) VALUES (@p0, 'Perso test sheet')", 930001);
                db.ExecuteNonQuery("DELETE FROM DienstplanEintragArt WHERE DienstplanEintragArtId = @p0", 930001);
                db.ExecuteNonQuery("INSERT INTO DienstplanEintragArt (DienstplanEintragArtId, Name, IsArbeitsplan) VALUES (@p0, 'Perso test work plan', TRUE)", 930001);
                db.ExecuteNonQuery("INSERT INTO RapportSpalte (RapportSpalteID, RapportID, Sort, ZeitkontoNr, Faktor) VALUES (@p0, @p0, 1, @p0, 1)", 930001);
                db.ExecuteNonQuery("INSERT INTO Zeitkonten (ZeitKtoNr, Name, Formula, WoAbrechnung) VALUES (@p0, 'Perso overtime', @p1, FALSE)", 930001, (int)ts_DataZeitkonten.eFormula.Ueberstunden);
                db.ExecuteNonQuery("INSERT INTO PersContract (ContractID, PersNr, VertragVon, VorlagenId) VALUES (@p0, @p0, @p1, @p0)", 930001, new DateTime(2031, 1, 1));
                // The department's PrintPermission is EntitlementClose.
                db.ExecuteNonQuery("INSERT INTO DienstplanArten (DienstplanArtenId, Name, ShortName, PrintPermission) VALUES (@p0, 'Perso export', 'PX', @p1)", 930003, (int)DienstplanArtenPermission.EntitlementClose);
                db.ExecuteNonQuery("INSERT INTO AB (ABId, Name, DienstplanArtenId) VALUES (@p0, 'Perso export area', @p1)", 930001, 930003);
                db.ExecuteNonQuery("INSERT INTO PersContractPerso (ContractID, ABId, IsMainWorkArea) VALUES (@p0, @p1, TRUE)", 930001, 930001);
                // Worked minus regular minutes: +120, -180 and +120 in June; a day of July is left out.
                db.ExecuteNonQuery("INSERT INTO DienstplanEintrag (ContractID, Datum, DienstplanEintragArtId, TotalWorkingMinutes, RegularWorkingTimeMinutes) VALUES " +
                    "(@p0, @p1, 0, 600, 480), (@p0, @p2, 0, 300, 480), (@p0, @p3, 0, 600, 480), (@p0, @p4, 0, 900, 480)",
                    930001, new DateTime(2031, 6, 2), new DateTime(2031, 6, 3), new DateTime(2031, 6, 9), new DateTime(2031, 7, 1));
                ts_evt.BasicCache.Clear();
                try
                {
                    var contracts = new ts_DataPersContract_C(db, 930001);
                    contracts.LoadPersoContract();
                    var june = new YearMonth(2031, 6);
                    // The period is June to June. Single requires the manager to build exactly one
                    // sheet for the one contract.
                    var manager = new RapportManager(new Jalbeno.Core.Interfaces.ReportPeriod(new PeriodMonth(june, june)), contracts);

                    RapportMatrix sheet = manager.Rapporte.Single();
                    // Column 0 is the only column: +120 − 180 + 120 = 60 minutes. The July 420
                    // does not count.
                    Assert.Equal(60, sheet.GetZulageSum(0));

                    var department = ts_evt.BasicCache.GetDataByPK<ts_DataDienstplanArten>(ts_BasicData.DienstplanArten, 930003);
                    // The closing books the sheet for the department and the month.
                    new MonatsabschlussManager(manager, june).DoAbschluss(new[] { department }, false, null);

                    var booked = new ts_DataZeitkontenMonat_C(db, contracts, new PeriodMonth(june, june)).Where(m => m.ZeitKtoNr == 930001).ToList();
                    Assert.Single(booked);
                    Assert.Equal(203106, booked[0].JahrMonat);
                    // The 60 minutes of the sheet are booked as 1.0, compared to six decimal
                    // places.
                    Assert.Equal(1.0, booked[0].Wert, 6);
                    // After the closing the department's MAJahrMonat is June 2031 in its
                    // year-month form 203106.
                    Assert.Equal(203106, Convert.ToInt32(db.ExecuteScalar("SELECT MAJahrMonat FROM DienstplanArten WHERE DienstplanArtenId = @p0", 930003)));
                }
                finally
                {
                    // These rows are the ones this test adds to the shared export data;
                    // DeleteExportData then removes the shared rows.
                    TestRows.Delete(db, 930001, 930001, "DienstplanEintrag:ContractID", "DienstplanEintragArt:DienstplanEintragArtId", "RapportSpalte:RapportSpalteID", "Rapport:RapportID",
                        "PersoParameter:PersoParameterID", "Zeitkonten:ZeitKtoNr", "PersContractType:VorlagenId");
                    DeleteExportData(db);
                }
            });
        }

        /// <summary>What the formula information repository of part 008 answers for accounts without column settings.</summary>
        public class NoFormulaInformation : Jalbeno.DataClasses.Perso.Report.IFormulaInformationRepository
        {
            /// <summary>
            /// Both members return null whatever they receive, so the time sheet runs with no
            /// formula information and no deserialized column settings.
            /// </summary>
            public Jalbeno.DataClasses.Perso.Report.IFormulaInformation GetInformation(ts_DataZeitkonten.eFormula formula)
            {
                return null;
            }

            public object DeserializeSettings(string xml, ts_DataZeitkonten.eFormula formula, bool createDefault)
            {
                return null;
            }
        }

        /// <summary>Logged in, with Anna Perso, her contract from 2031 and its main work area in the department "Perso export" (PX).</summary>
        private static TsDBA LoginWithExportPerson()
        {
            // Login comes first so that aktConnection is the logged-in connection. Leftover export
            // rows are deleted before the fixed keys are inserted again.
            ProgramStart.Login();
            TsDBA db = ts_evt.aktConnection;
            DeleteExportData(db);
            db.ExecuteNonQuery("INSERT INTO Personal (PersNr, Vorname, Nachname, Suchname, PersonnelNo) VALUES (@p0, 'Anna', 'Perso', 'Perso, Anna', 'P-930001')", 930001);
            // The contract starts on the 1st of January 2031 and has no end, so it covers every
            // month the tests use.
            db.ExecuteNonQuery("INSERT INTO PersContract (ContractID, PersNr, VertragVon) VALUES (@p0, @p0, @p1)", 930001, new DateTime(2031, 1, 1));
            db.ExecuteNonQuery("INSERT INTO DienstplanArten (DienstplanArtenId, Name, ShortName) VALUES (@p0, 'Perso export', 'PX')", 930003);
            db.ExecuteNonQuery("INSERT INTO AB (ABId, Name, DienstplanArtenId) VALUES (@p0, 'Perso export area', @p1)", 930001, 930003);
            // The main work area ties contract 930001 to department 930003, through which the
            // exports, reports and closing tests select it.
            db.ExecuteNonQuery("INSERT INTO PersContractPerso (ContractID, ABId, IsMainWorkArea) VALUES (@p0, @p1, TRUE)", 930001, 930001);
            return db;
        }

        private static void DeleteExportData(TsDBA db)
        {
            // The month values and account 930003 go first, then the work area link, the area, the
            // department, the contract and the person. Both caches are cleared so no cached copy
            // of the deleted rows stays.
            db.ExecuteNonQuery("DELETE FROM Zeitkontenmonat WHERE VertragsNr = @p0", 930001);
            db.ExecuteNonQuery("DELETE FROM Zeitkonten WHERE ZeitKtoNr = @p0", 930003);
            db.ExecuteNonQuery("DELETE FROM PersContractPerso WHERE ContractID = @p0", 930001);
            db.ExecuteNonQuery("DELETE FROM AB WHERE ABId = @p0", 930001);
            db.ExecuteNonQuery("DELETE FROM DienstplanArten WHERE DienstplanArtenId = @p0", 930003);
            db.ExecuteNonQuery("DELETE FROM PersContract WHERE ContractID = @p0", 930001);
            db.ExecuteNonQuery("DELETE FROM Personal WHERE PersNr = @p0", 930001);
            ts_evt.BasicCache.Clear();
            ts_evt.DataCache.Clear();
        }

        private static ts_DataDienstplanEintrag Entry(TsDBA db, DateTime day, int worked, int regular)
        {
            // The entry is created through GetNew and kept in memory. WorkingMinutes and
            // TotalWorkingMinutes both get the worked minutes.
            ts_DataDienstplanEintrag entry = new ts_DataDienstplanEintrag_C(db, -1).GetNew();
            entry.Datum = day;
            entry.WorkingMinutes = worked;
            entry.TotalWorkingMinutes = worked;
            entry.RegularWorkingTimeMinutes = regular;
            return entry;
        }

        /// <summary>A new contract of the test contract type (2400 regular minutes a week), inserted with it.</summary>
        private static ts_DataPersContract NewContract(TsDBA db)
        {
            // Contract type 930001 must not exist yet, so callers run DeleteTimeSheetData first.
            // Clearing the cache after the insert makes the type list include it, and Single fails
            // if it is missing or present twice.
            db.ExecuteNonQuery("INSERT INTO PersContractType (VorlagenId, Name, RegulareWokingTimeMinutes) VALUES (@p0, 'Perso test contract', 2400)", 930001);
            ts_evt.BasicCache.Clear();
            var contract = new ts_DataPersContract_C(db, 0).GetNew();
            contract.ContractType = ts_evt.BasicCache.GetData_C<ts_DataPersContractType_C>(ts_BasicData.ContractType).Single(t => t.VorlagenId == 930001);
            return contract;
        }

        private static void DeleteTimeSheetData(TsDBA db)
        {
            // This removes accounts 930001 and 930002 and the contract type that NewContract
            // inserts. Each time sheet test calls it before it starts and when it ends.
            db.ExecuteNonQuery("DELETE FROM Zeitkonten WHERE ZeitKtoNr IN (@p0, @p1)", 930001, 930002);
            db.ExecuteNonQuery("DELETE FROM PersContractType WHERE VorlagenId = @p0", 930001);
            ts_evt.BasicCache.Clear();
        }

        [Fact]
        public void OvertimeIsReadClosedUpToTheLastClosedMonthAndPlannedAfterIt()
        {
            PeriodMonth closed;
            Zeitraum? planned;
            var shown = new Zeitraum(new DateTime(2031, 6, 1), new DateTime(2031, 6, 30));

            // The last closed month is March and the closing period starts in January. So closed
            // runs from January to March, and planned runs from the 1st of April to the end of the
            // shown June.
            OvertimeHelper.GetCalculateCloseAndEntryPeriod(new YearMonth(2031, 3), new PeriodMonth(new YearMonth(2031, 1), new YearMonth(2031, 1)), shown, false, out closed, out planned);
            Assert.Equal(new YearMonth(2031, 1), closed.Start);
            Assert.Equal(new YearMonth(2031, 3), closed.End);
            Assert.Equal(new Zeitraum(new DateTime(2031, 4, 1), new DateTime(2031, 6, 30)), planned.Value);

            // Nothing closed yet: all of it is planned, from the start of the closing period.
            OvertimeHelper.GetCalculateCloseAndEntryPeriod(new YearMonth(), new PeriodMonth(new YearMonth(2031, 1), new YearMonth(2031, 1)), shown, false, out closed, out planned);
            Assert.True(closed.Start.Year <= 1);
            Assert.Equal(new DateTime(2031, 1, 1), planned.Value.Start);

            // Closed beyond the shown period: nothing left to plan.
            OvertimeHelper.GetCalculateCloseAndEntryPeriod(new YearMonth(2031, 7), new PeriodMonth(new YearMonth(2031, 1), new YearMonth(2031, 1)), shown, false, out closed, out planned);
            Assert.Null(planned);
        }

        [Fact]
        public void WageExportWritesANegativeAmountInTheAmountOrHoursField()
        {
            // With NumHours 0 the field writes the amount, sign included.
            var deduction = new Jalbeno.Perso.Export.GARLATOR.GarlatorLohnartDaten { Amount = -80.5, NumHours = 0 };

            string value = new Jalbeno.Perso.Export.Provider.ConfigurableWageDataExport.ExportFields.AmountOrNumHoursField().GetValue(deduction, "0.00", CultureInfo.InvariantCulture);

            // −80.5 formatted with "0.00" and the invariant culture gives "-80.50".
            Assert.Equal("-80.50", value);
        }

        /// <summary>
        /// A salary level with an hourly rate of 12 and a daily rate of 80 is assigned to the
        /// contract. One entry of 450 minutes must be paid at 7.5 × 12 = 90 in the working hours
        /// report.
        /// </summary>
        [Fact]
        public void WorkingHoursReportPaysTheWorkedHoursAtTheHourlyRateOfTheSalaryLevel()
        {
            ProgramStart.InProgramDomain(() =>
            {
                TsDBA db = LoginWithExportPerson();
                // DeleteWageData runs before the inserts as well, so rows of a failed run cannot
                // collide with the fixed keys.
                DeleteWageData(db);
                var day = new DateTime(2031, 6, 2);
                db.ExecuteNonQuery("INSERT INTO SalaryLevel (SalaryLevelId, SalaryLevelName) VALUES (@p0, 'Perso test level')", 930001);
                // The rates are valid from January to December 2031, which covers the day of the
                // entry.
                db.ExecuteNonQuery("INSERT INTO SalaryLevelData (SalaryLevelDataId, SalaryLevelId, ValidFrom, ValidTo, HourlyRate, DailyRate) VALUES (@p0, @p0, @p1, @p2, 12, 80)",
                    930001, new DateTime(2031, 1, 1), new DateTime(2031, 12, 31));
                // PersContractRolle links contract 930001 to salary level 930001.
                db.ExecuteNonQuery("INSERT INTO PersContractRolle (ContractID, SalaryLevelId) VALUES (@p0, @p0)", 930001);
                // 09:00 to 16:30 is 450 minutes, the TotalWorkingMinutes given.
                db.ExecuteNonQuery("INSERT INTO DienstplanEintrag (ContractID, Datum, DienstplanEintragArtId, V1, B1, TotalWorkingMinutes) VALUES (@p0, @p1, 0, @p2, @p3, 450)",
                    930001, day, day.AddHours(9), day.AddHours(16.5));
                ts_evt.BasicCache.Clear();
                try
                {
                    var contracts = new ts_DataPersContract_C(db, 930001);
                    contracts.LoadPersoContract();

                    // The report period is the single day of the entry.
                    C1.C1Preview.C1PrintDocument document = new Jalbeno.Perso.Print.WorkingHoursReport().GetDocument(new Jalbeno.Core.Interfaces.ReportPeriod(new Zeitraum(day, day)), contracts, "test");

                    // Rows: 1 the day, 2 the work area, 3 the entry. 7.5 hours at 12 give 90; the daily rate of 80 is no part of the hourly rate.
                    var table = document.Body.Children.OfType<C1.C1Preview.RenderTable>().Single();
                    // Row 3 is the entry row; column 2 holds the hourly rate, formatted with "N"
                    // under the current culture.
                    Assert.Equal(12.0.ToString("N"), table.Cells[3, 2].Text);
                    // Column 3 holds 450 / 60 = 7.5 hours × 12 = 90.
                    Assert.Equal(90.0.ToString("N"), table.Cells[3, 3].Text);
                }
                finally
                {
                    DeleteWageData(db);
                    DeleteExportData(db);
                }
            });
        }

        /// <summary>Deletes the salary level, the role and the entries of the working hours report test, not the export person of LoginWithExportPerson.</summary>
        private static void DeleteWageData(TsDBA db)
        {
            // The entries, the role, the rate data and the salary level are deleted in that order,
            // the referring rows first.
            TestRows.Delete(db, 930001, 930001, "DienstplanEintrag:ContractID", "PersContractRolle:ContractID", "SalaryLevelData:SalaryLevelDataId", "SalaryLevel:SalaryLevelId");
        }

        [Fact]
        public void QuarterlyMonthPaidAccountWithoutAQuarterlyAccountSumsToZeroInTheLastMonthOfTheQuarter()
        {
            ProgramStart.InProgramDomain(() =>
            {
                ProgramStart.Login();
                TsDBA db = ts_evt.aktConnection;
                DeleteTimeSheetData(db);
                db.ExecuteNonQuery("INSERT INTO Zeitkonten (ZeitKtoNr, Name, Formula, WoAbrechnung) VALUES (@p0, 'Perso test quarter paid', @p1, FALSE)", 930001, (int)ts_DataZeitkonten.eFormula.QuarterlyMonthPaid);
                var contract = NewContract(db);
                ts_DataZeitkonten account = ts_evt.BasicCache.GetDataByPK<ts_DataZeitkonten>(ts_BasicData.Zeitkonten, 930001);
                try
                {
                    // June closes the quarter; 500 minutes were paid out in April and May.
                    var forwards = new QuertalyForwards { QuartalWorkingMinutes = 30000, MonthlyPaidOutMinutes = 500 };
                    // The day array has no entries. The last argument is a list that contains only
                    // this account.
                    var formula = new RapportFormelMonthly(account, new Zeitraum(new DateTime(2031, 6, 1), new DateTime(2031, 6, 30)), new YearMonth(2031, 6), contract,
                        new IDataDienstplanEintrag[30], forwards, new[] { account });
                    formula.ComputeZulagen();

                    Assert.Equal(0, formula.GetZulageSum());
                }
                finally
                {
                    DeleteTimeSheetData(db);
                }
            });
        }

        /// <summary>
        /// This counts every period of the department, whatever its status or bounds.
        /// </summary>
        private static int CountPeriods(TsDBA db)
        {
            return Convert.ToInt32(db.ExecuteScalar("SELECT COUNT(*) FROM DutyRosterPeriod WHERE DienstplanArtenID = @p0", Department));
        }

        private static void DeleteReleaseData(TsDBA db)
        {
            // The periods are deleted before their department, the workflow before its model, and
            // the user link before its group. The job setting is removed by its section name so
            // that it does not reach other tests.
            db.ExecuteNonQuery("DELETE FROM DutyRosterPeriod WHERE DienstplanArtenID = @p0", Department);
            db.ExecuteNonQuery("DELETE FROM DienstplanArten WHERE DienstplanArtenId = @p0", Department);
            db.ExecuteNonQuery("DELETE FROM DutyRosterReleaseWorkflow WHERE WorkflowID = @p0", 930001);
            db.ExecuteNonQuery("DELETE FROM DutyRosterReleaseModel WHERE ModelID = @p0", 930001);
            db.ExecuteNonQuery("DELETE FROM DutyRosterPeriodStatus WHERE StatusID IN (@p0, @p1)", Draft, Released);
            db.ExecuteNonQuery("DELETE FROM UserGruppe WHERE UserGruppeId = @p0", 930001);
            db.ExecuteNonQuery("DELETE FROM ModuleGroup WHERE GruppeID = @p0", Group);
            db.ExecuteNonQuery("DELETE FROM Setting WHERE Section = 'RunSetDutyRosterPeriodStatusJobSettings'");
            ts_evt.BasicCache.Clear();
        }
    }
}
