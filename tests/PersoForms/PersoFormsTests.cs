/*
 * Drives the staff planning screens of the started program through their menus, tool bars, context
 * menus and dialogs, and checks what the grids, previews, mails and database rows show afterwards.
 * Each test runs inside ProgramStart.InProgramDomain. It starts the program, writes its own rows
 * with InsertRosterData, works in the main window through WithMainWindow, and asserts on values it
 * captured there after that call returns. The helpers are meant to be chained:
 * StartWithRosterData, then OpenRoster or OpenReports, then ApplyEarlyShift or RightClick before a
 * context menu item is clicked. Every test removes its rows again with DeleteRosterData, plus any
 * settings it wrote.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using Jalbeno.Core;
using Jalbeno.Core.Configuration;
using Jalbeno.Core.InversionOfControl;
using Jalbeno.CompositeExtensions.Regions;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Global;
using Jalbeno.Framework.Tools;
using Jalbeno.Perso.EinsatzPlan;
using Jalbeno.Tests.Start;
using Xunit;
using static Jalbeno.Tests.Start.ProgramWindow;

namespace Jalbeno.Tests.PersoForms
{
    /// <summary>
    /// The staff planning forms (030) in the started program: their menu entries, views and dialogs on rows the
    /// tests put into the database of db/create (keys 820000-829999).
    /// </summary>
    [Collection(ProgramStart.Collection)]
    public class PersoFormsTests
    {
        /// <summary>
        /// Default key for the test rows. The same number is used as the id in every table, so the
        /// department, work area, person, contract, tariff and shift type all point at each other
        /// through one value. Tests that need rows of their own pass another key in the same range
        /// (821001, 821011, 824731, 824761).
        /// </summary>
        private const int Key = 820001;

        /// <summary>A department of the user's group with a work area, a person with a contract there, a work plan and a duty on the day.</summary>
        internal static void InsertRosterData(DateTime day, int key = Key)
        {
            // Inserts go through the program's current connection, so the rows are visible to the
            // forms the tests open.
            TsDBA db = ts_evt.aktConnection;
            // Clears rows left behind by an earlier run in the whole range first, so the inserts
            // below do not clash on keys.
            DeleteRosterData(db);
            // Group key holds the department; the user is made a member of it with access area 5
            // and write level 2.
            db.ExecuteNonQuery("INSERT INTO ModuleGroup (GruppeID, Name, Modul, Publish, Aktiv) VALUES (@p0, 'Roster test', @p1, FALSE, TRUE)", key, (int)ts_Module.Perso);
            db.ExecuteNonQuery("INSERT INTO UserGruppe (UserGruppeId, UserName, GruppeID, Berechtigungsbereich, OptionsFlag, Schreiben) VALUES (@p0, @p1, @p0, 5, 0, 2)", key, db.UserName);
            // The roster view's policy asks for the shift area (4) in a staff planning group.
            db.ExecuteNonQuery("INSERT INTO ModuleGroup (GruppeID, Name, Modul, Publish, Aktiv) VALUES (@p0, 'Roster staff group', @p1, FALSE, TRUE)", key + 1, (int)ts_Module.Perso);
            // The second group uses key + 1, which is why that key counts as taken.
            // PersoFormsTests relies on this when it later assigns key + 1 as the owner group of
            // the person and contract.
            db.ExecuteNonQuery("INSERT INTO UserGruppe (UserGruppeId, UserName, GruppeID, Berechtigungsbereich, OptionsFlag, Schreiben) VALUES (@p0, @p1, @p0, 4, 0, 2)", key + 1, db.UserName);
            // Department with short name "RT", owned by group key. OpenRoster picks it from the
            // division drop-down by that short name.
            db.ExecuteNonQuery("INSERT INTO DienstplanArten (DienstplanArtenId, Name, ShortName, GruppeID) VALUES (@p0, 'Roster test department', 'RT', @p0)", key);
            // Work area "Stage crew" of the department; the contract's main work area below links
            // the person to it.
            db.ExecuteNonQuery("INSERT INTO AB (ABId, Name, DienstplanArtenId) VALUES (@p0, 'Stage crew', @p0)", key);
            db.ExecuteNonQuery("INSERT INTO ContactCategory (ContactCategoryID, ContactCategoryName) VALUES (@p0, 'Roster staff')", key);
            db.ExecuteNonQuery("INSERT INTO Personal (PersNr, Vorname, Nachname, Suchname, PersonnelNo, ContactCategoryId) VALUES (@p0, 'Paul', 'Roster', 'Roster, Paul', 'R-1', @p0)", key);
            db.ExecuteNonQuery("INSERT INTO PersoParameter (PersoParameterID, Name) VALUES (@p0, 'Roster test tariff')", key);
            // Regular working time of 2400 minutes, that is 40 hours, on a contract type tied to
            // the tariff parameters of the same key.
            db.ExecuteNonQuery("INSERT INTO PersContractType (VorlagenId, Name, Modul, PersoParameterID, RegulareWokingTimeMinutes) VALUES (@p0, 'Roster test contract', @p1, @p0, 2400)", key, (int)ts_Module.Perso);
            // The contract starts a year before the given day, so it is already running on that
            // day and in the weeks around it that the roster tests look at.
            db.ExecuteNonQuery("INSERT INTO PersContract (ContractID, PersNr, VertragVon, VorlagenId) VALUES (@p0, @p0, @p1, @p0)", key, day.AddYears(-1));
            db.ExecuteNonQuery("INSERT INTO PersContractPerso (ContractID, ABId, IsMainWorkArea) VALUES (@p0, @p0, TRUE)", key);
            // Shift type "Early" from 06:00 to 14:00, shown in the test department. Only the time
            // of day matters here, so the times are carried on 1 January 1900. ApplyEarlyShift
            // finds this type in the context menu by its name.
            db.ExecuteNonQuery("INSERT INTO AZTypen (AZTNr, Name, KurzBez, ShowInDienstplanArtenID, Von, Bis) VALUES (@p0, 'Early', 'E', @p0, @p1, @p2)",
                key, new DateTime(1900, 1, 1, 6, 0, 0), new DateTime(1900, 1, 1, 14, 0, 0));
            // Empties the program's basic cache, so lookups made after this point read the rows
            // just written instead of cached ones.
            ts_evt.BasicCache.Clear();
        }

        /// <summary>
        /// Removes every test row with a key from 820000 to 829999. That range covers all keys the
        /// tests pass in, including their key + 1 and key + 2 neighbours.
        /// </summary>
        internal static void DeleteRosterData(TsDBA db)
        {
            // Duties are deleted on their own and first, because they refer to the test contracts.
            // They are matched by contract and not by a key of their own.
            db.ExecuteNonQuery("DELETE FROM DienstplanEintrag WHERE ContractID BETWEEN 820000 AND 829999");
            // Each argument pairs a table with its key column. Rows that refer to others come
            // ahead of the rows they refer to: contract work areas before contracts,
            // communications before their types, user groups before module groups. Tables filled
            // only by single tests, such as seasons, reports, accounts and year closings, are
            // listed too, so one call cleans up after any test.
            TestRows.Delete(db, 820000, 829999, "PersContractPerso:ContractID", "PersContract:ContractID", "PersContractType:VorlagenId", "PersoParameter:PersoParameterID", "RapportSpalte:RapportSpalteID", "Rapport:RapportID", "Kom:KomID", "KomTyp:KomTypID", "Spielzeit:SpzNr", "Personal:PersNr", "ContactCategory:ContactCategoryID", "AB:ABId", "Jahresabschluss:DienstplanArtenID", "DutyRosterPeriod:DienstplanArtenID", "DienstplanArten:DienstplanArtenId", "AZTypen:AZTNr", "Zeitkonten:ZeitKtoNr", "YearCloseType:YearCloseTypeId", "UserGruppe:UserGruppeId", "ModuleGroup:GruppeID");
        }

        /// <summary>
        /// Menu entry found by its Name among the items that Items returns for the main menu strip.
        /// Single throws when the id is missing or occurs twice, so a renamed entry fails the test
        /// right here.
        /// </summary>
        internal static ToolStripItem MenuItem(Form window, string id)
        {
            // Matched on Name, which holds the entry's id, not on the translated text.
            return Items(window.MainMenuStrip.Items).Single(i => i.Name == id);
        }

        /// <summary>The program started (out of design mode) on the roster data of today.</summary>
        internal static IShell StartWithRosterData(int key = Key)
        {
            // Messages the program would show go to a recording service instead of blocking
            // dialogs.
            IShell shell = ProgramStart.Start(new RecordingMessageService());
            // Switched off after the start and before the data is written, so the forms opened
            // later behave as at run time.
            DesignUtilities.InDesignMode = false;
            // The data is built around today, so the roster's current week contains the contract
            // and the shift.
            InsertRosterData(DateTime.Today, key);
            return shell;
        }

        /// <summary>The view of type T that the main menu's entry opens in the main region.</summary>
        internal static T OpenView<T>(Form window, string id) where T : Control
        {
            // Clicking the entry opens the view. The view is then looked for among the direct
            // children of the control named as the main region, searched through the whole window.
            MenuItem(window, id).PerformClick();
            // Single on both levels makes the test fail if the region is missing or holds more
            // than one view of type T.
            return window.Controls.Find(RegionManager.MainRegion, true).Single().Controls.OfType<T>().Single();
        }

        /// <summary>The roster view from its menu on the test department (on this week if asked: the view keeps the week shown last), with its grid, the row of the test person and the column of the first day shown.</summary>
        internal static C1FlexGrid OpenRoster(Form window, out frmPersoDienstplan view, out int row, out int column, bool thisWeek = false)
        {
            // Opened through the main menu entry, as a user would open it.
            view = OpenView<frmPersoDienstplan>(window, "mainmenu.dispo.showdutyrosterview");
            // The view's action tool bar, searched by name through the view's nested controls.
            var actions = (ToolStrip)view.Controls.Find("tsActions", true).Single();
            ((ToolStripDropDownButton)actions.Items["tsActionsDivision"]).DropDownItems["RT"].PerformClick();
            // The view reopens on the week it showed last. Clicking "today" first makes sure the
            // columns contain the current week.
            if (thisWeek)
                actions.Items["tsActionToday"].PerformClick();
            // The roster grid; its first column heads each person's row.
            var grid = (C1FlexGrid)view.Controls.Find("fgRoster", true).Single();
            // The test person's row is the single non-fixed row whose first column contains
            // "Roster". That is the only person of the department when the roster opens, so Single
            // throws if rows are added or duplicated.
            row = Enumerable.Range(grid.Rows.Fixed, grid.Rows.Count - grid.Rows.Fixed).Single(r => Convert.ToString(grid[r, 0]).Contains("Roster"));
            // The first day column is the first column whose top header cell holds a non-empty
            // string. Columns before it (the name and sum columns) have no such text, and callers
            // parse this header as the day's date.
            column = Enumerable.Range(0, grid.Cols.Count).First(c => grid[0, c] is string && ((string)grid[0, c]).Length > 0);
            return grid;
        }

        /// <summary>The early shift applied from the grid's context menu on the cell.</summary>
        internal static void ApplyEarlyShift(C1FlexGrid grid, int row, int column)
        {
            // The selection tells the grid which cell the shift applies to; without it the menu
            // item would act on whatever cell was selected before.
            grid.Select(row, column);
            ((ToolStripMenuItem)grid.ContextMenuStrip.Items["cmApplyShift"]).DropDownItems.Cast<ToolStripItem>().Single(i => i.Text == "Early").PerformClick();
        }

        /// <summary>A right click on the grid's cell (the grid's context menu then works on it).</summary>
        internal static void RightClick(C1FlexGrid grid, int row, int column)
        {
            // Cell bounds in grid coordinates.
            Rectangle cell = grid.GetCellRect(row, column);
            // OnMouseDown is protected, so it is called through reflection. The point sits 2
            // pixels inside the cell's top left corner, so the grid hits that cell and not the
            // border or its neighbour.
            typeof(Control).GetMethod("OnMouseDown", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .Invoke(grid, new object[] { new MouseEventArgs(MouseButtons.Right, 1, cell.X + 2, cell.Y + 2, 0) });
        }

        /// <summary>
        /// The roster opened from the menu moves a week forward, stores an early shift set through
        /// the context menu, and mails the person that week's schedule as a calendar through a
        /// local SMTP server.
        /// </summary>
        [Fact]
        public void RosterViewFromTheMenuShowsTheStaffAndSavesAnAppliedShift()
        {
            // All work runs inside the program domain; the asserts after WithMainWindow run once
            // the window has been used and closed.
            ProgramStart.InProgramDomain(() =>
            {
                IShell shell = StartWithRosterData();
                TsDBA db = ts_evt.aktConnection;
                // The day shown first after the week forward; it is captured in the window
                // callback and checked against the database after it.
                DateTime day = DateTime.MinValue;
                // A local SMTP server; its port goes into the global mail account below, and Mails
                // gives back what it received.
                var smtp = new Jalbeno.Tests.Contract.LocalSmtpServer();
                // An e-mail communication type and the person's address, so that sending the
                // schedule has a recipient.
                db.ExecuteNonQuery("INSERT INTO KomTyp (KomTypID, Name, KTyp) VALUES (@p0, 'E-Mail', @p1)", Key, (int)Jalbeno.DataClasses.Personal.ts_DataKomTyp.KomTyp.EMail);
                db.ExecuteNonQuery("INSERT INTO Kom (KomID, PersNr, KomTypID, Eintrag) VALUES (@p0, @p0, @p0, 'paul@example.org')", Key);
                // The global mail account sends through the local server on its port. The cleanup
                // at the end deletes the roster section's mail settings again.
                Dependency.Resolve<Jalbeno.Core.Settings.ISettingsService>().SetGlobalSetting(new Jalbeno.Core.Mailing.SendMailAccount { SenderAddress = "roster@example.org", SmtpServer = "127.0.0.1", Port = smtp.Port });
                WithMainWindow(shell, window =>
                {
                    // Opened without "today", so it starts on whatever week the view kept.
                    var grid = OpenRoster(window, out var view, out int row, out int column);
                    var actions = (ToolStrip)view.Controls.Find("tsActions", true).Single();
                    // The department's person heads a row beside the sum columns; a week forward moves the days shown.
                    DateTime first = DateTime.Parse((string)grid[0, column]);
                    // Moves the shown days a week forward.
                    actions.Items["tsActionWeekForward"].PerformClick();
                    day = DateTime.Parse((string)grid[0, column]);
                    Assert.Equal(first.AddDays(7), day);

                    // The early shift from the context menu on an empty day, then the roster opened again.
                    ApplyEarlyShift(grid, row, column);
                    // Closing and reopening makes the grid read the duty back from storage instead
                    // of showing what was typed. Because the view keeps the week shown last, the
                    // same column is again the same day.
                    view.Close(true);
                    grid = OpenRoster(window, out view, out _, out _);
                    // The reopened cell shows the early shift's times, which proves the duty was
                    // stored and read back.
                    Assert.Contains("06:00-14:00", Convert.ToString(grid[row, column]));

                    // Send schedule of the week (from its Monday, the day after the first shown) in a season, through the global account: the person gets the week's shifts as a calendar.
                    ApplyEarlyShift(grid, row, Enumerable.Range(column, grid.Cols.Count - column).First(c => Convert.ToString(grid[0, c]) == day.AddDays(1).ToString("d")));
                    // Before any season covers the week the dialog still opens (and is cancelled).
                    bool shownWithoutSeason = false;
                    // The handler is registered before the mailing button is clicked, so it is in
                    // place when the dialog appears. Without a season covering the week, the
                    // dialog must still open; here it is cancelled.
                    WhenShown<Jalbeno.Perso.Forms.SendScheduleDialog>(dialog =>
                    {
                        // Flag set only if the dialog actually appeared; the assert after the
                        // click depends on it.
                        shownWithoutSeason = true;
                        ((Button)dialog.Controls.Find("btnCancel", true).Single()).PerformClick();
                    });
                    ((ToolStrip)view.Controls.Find("tsActions", true).Single()).Items["tsbtnMailing"].PerformClick();
                    // Proves the dialog was shown before any season existed.
                    Assert.True(shownWithoutSeason);
                    // A season from a month before to a month after the day covers the whole week.
                    // The cache is cleared next so the dialog sees it.
                    db.ExecuteNonQuery("INSERT INTO Spielzeit (SpzNr, Name, Start, Ende) VALUES (@p0, 'Roster season', @p1, @p2)", Key, day.AddMonths(-1), day.AddMonths(1));
                    // Without this the program could keep using the season list it cached before
                    // the insert.
                    ts_evt.BasicCache.Clear();
                    // The second round: OK in the dialog opens the mail form, whose "Send" button
                    // is clicked as soon as a form titled "Mail" is shown. That handler is
                    // registered before OK for the same reason as above.
                    WhenShown<Jalbeno.Perso.Forms.SendScheduleDialog>(dialog =>
                    {
                        // The predicate picks the form by its title, since the mail window is only
                        // known as a Form.
                        WhenShown<Form>(mail => mail.Controls.OfType<FlowLayoutPanel>().Single().Controls.OfType<Button>().Single(b => b.Text == "Send").PerformClick(), f => f.Text == "Mail");
                        ((Button)dialog.Controls.Find("btnOK", true).Single()).PerformClick();
                    });
                    ((ToolStrip)view.Controls.Find("tsActions", true).Single()).Items["tsbtnMailing"].PerformClick();
                });
                // The start time is stored as the full date and time, the day plus 6 hours.
                Assert.Equal(day.AddHours(6), db.ExecuteScalar("SELECT V1 FROM DienstplanEintrag WHERE ContractID = @p0 AND Datum = @p1", Key, day));
                // The end time is the day plus 14 hours; both values are the shift type's times
                // moved onto the day.
                Assert.Equal(day.AddHours(14), db.ExecuteScalar("SELECT B1 FROM DienstplanEintrag WHERE ContractID = @p0 AND Datum = @p1", Key, day));
                // Exactly one mail must have arrived; its raw text is split into lines for the
                // header and attachment checks.
                string[] lines = smtp.Mails.Single().Split('\n');
                // The server is disposed once its mail has been read, before asserts that could
                // throw.
                smtp.Dispose();
                // Lines are trimmed, since the raw mail ends lines with a carriage return before
                // each split newline.
                Assert.Contains("To: paul@example.org", lines.Select(l => l.Trim()));
                // The attachment's body is taken to start two lines below the line that names the
                // file "Dienste.ics".
                int ics = Array.FindIndex(lines, l => l.Contains("filename=Dienste.ics")) + 2;
                // The body's Base64 lines up to the first blank one are joined, decoded and read
                // as UTF-8. The calendar must hold an event starting at 06:00 on the day after the
                // first day shown, the day the second early shift was applied.
                Assert.Contains("DTSTART:" + day.AddDays(1).ToString("yyyyMMdd") + "T060000", System.Text.Encoding.UTF8.GetString(Convert.FromBase64String(string.Concat(lines.Skip(ics).TakeWhile(l => l.Trim().Length > 0)))));
                // Removes the mail settings in the roster section, so later tests do not send
                // through this test's server port.
                db.ExecuteNonQuery("DELETE FROM Setting WHERE Section = 'DutyRoster' AND KeyName IN ('SendMailAccount', 'MailParameter')");
                DeleteRosterData(db);
            });
        }
        /// <summary>
        /// The view menu's sum column dialog offers each sum once; a chosen sum shows the person's
        /// count of early shifts beside the name.
        /// </summary>
        [Fact]
        public void SumColumnsChosenThroughTheViewMenuShowTheirSums()
        {
            ProgramStart.InProgramDomain(() =>
            {
                IShell shell = StartWithRosterData();
                TsDBA db = ts_evt.aktConnection;
                // The department's permission is set to show sums, so the sum column option has
                // something to offer.
                db.ExecuteNonQuery("UPDATE DienstplanArten SET PrintPermission = @p1 WHERE DienstplanArtenId = @p0", Key, (int)Jalbeno.DataClasses.Perso.DienstplanArtenPermission.ShowSums);
                // The shift counts run over the department's open closing period of the overtime account.
                db.ExecuteNonQuery("INSERT INTO YearCloseType (YearCloseTypeId, Name) VALUES (@p0, 'Roster year')", Key);
                // The overtime account belongs to the year closing type, which ties it to the
                // closing period inserted next.
                db.ExecuteNonQuery("INSERT INTO Zeitkonten (ZeitKtoNr, Name, Formula, YearCloseTypeId) VALUES (@p0, 'Overtime', @p1, @p0)", Key, (int)Jalbeno.DataClasses.Perso.ts_DataZeitkonten.eFormula.Ueberstunden);
                // The period runs from January of last year to December of next year, so it
                // contains both this week and the week before, whatever today is.
                db.ExecuteNonQuery("INSERT INTO Jahresabschluss (DienstplanArtenID, YearCloseTypeId, VonJahr, VonMonat, BisJahr, BisMonat) VALUES (@p0, @p0, @p1, 1, @p2, 12)", Key, DateTime.Today.Year - 1, DateTime.Today.Year + 1);
                // A week before, a duty of the early shift's type with its times.
                db.ExecuteNonQuery("INSERT INTO DienstplanEintrag (ContractID, Datum, DienstplanEintragArtId, V1, B1, AZTNr1) VALUES (@p0, @p1, 0, @p2, @p3, @p0)", Key, DateTime.Today.AddDays(-7), DateTime.Today.AddDays(-7).AddHours(6), DateTime.Today.AddDays(-7).AddHours(14));
                // Clears the cache so the roster sees the new account, period and duty.
                ts_evt.BasicCache.Clear();
                List<string> offered = null;
                string shown = null;
                WithMainWindow(shell, window =>
                {
                    // Opened on this week, so the applied shift falls into the open period next to
                    // the older duty.
                    var grid = OpenRoster(window, out var view, out int row, out int column, true);
                    ApplyEarlyShift(grid, row, column);
                    // View > Sum columns: the early shifts checked, the list closed.
                    WhenShown<Form>(form =>
                    {
                        // Find is given the form, so the dialog's list of sums is looked up inside
                        // it.
                        var list = Find<CheckedListBox>(form);
                        // The offered sums as their display texts, for the uniqueness assert and
                        // to find "Early shifts" by index.
                        offered = list.Items.Cast<object>().Select(i => i.ToString()).ToList();
                        // IndexOf returns -1 when "Early shifts" is not offered, and
                        // SetItemChecked then throws, which fails the test here.
                        list.SetItemChecked(offered.IndexOf("Early shifts"), true);
                        // Closing the form is what applies the checked sums in this test; no OK
                        // button is clicked.
                        form.Close();
                    }, f => Find<Jalbeno.Perso.Forms.EinsatzPlan.ctrlSumCheckList>(f) != null);
                    // The sum columns option is found by name among the items that Items returns
                    // for the tool bar.
                    Items(((ToolStrip)view.Controls.Find("tsActions", true).Single()).Items).Single(i => i.Name == "tsActionOptionsSumCols").PerformClick();
                    // Walks the columns between the name column (0) and the first day. For each
                    // visible one it joins the caption in the last fixed row with the person's
                    // value. With only the early count chosen, one entry is expected.
                    shown = string.Join("|", Enumerable.Range(1, column - 1).Where(c => grid.Cols[c].Visible).Select(c => grid[grid.Rows.Fixed - 1, c] + " " + grid[row, c]));
                });
                // Each sum is offered once, by its description; the one chosen shows beside the person under its caption: the early shift applied and the typed one.
                Assert.Equal(offered.Distinct().Count(), offered.Count(o => o.Length > 0));
                // Caption "Early" and value 2.0: the shift applied this week plus the duty a week
                // before.
                Assert.Equal("Early 2.0", shown);
                DeleteRosterData(db);
            });
        }

        /// <summary>
        /// Choosing a qualification activity type in the layout settings stores it on the
        /// department, and the roster then shows the type's short name.
        /// </summary>
        [Fact]
        public void AQualificationActivityTypeChosenInTheLayoutSettingsIsStoredAndTheRosterShowsTheQualification()
        {
            ProgramStart.InProgramDomain(() =>
            {
                IShell shell = StartWithRosterData();
                TsDBA db = ts_evt.aktConnection;
                // Tables written by this test, each with its key column; they are cleared first in
                // case an earlier run left rows.
                string[] tables = { "BesRepertoire:Snr", "BesetzungStd:Rolleid", "RepArt:RepArtID", "Auff:AuffNr", "AuffTyp:AuffTNr", "Stueck:SNr", "Buehne:Nr" };
                // Deletes rows with exactly Key in each of these tables.
                TestRows.Delete(db, Key, Key, tables);
                // Today a performance of a production in which the person is qualified; the roster shows the day's notes and remarks.
                db.ExecuteNonQuery("UPDATE DienstplanArten SET Cell = @p1 WHERE DienstplanArtenId = @p0", Key, (int)(Jalbeno.DataClasses.Perso.eDPZeile.eins | Jalbeno.DataClasses.Perso.eDPZeile.TV | Jalbeno.DataClasses.Perso.eDPZeile.bem));
                // A stage, a performance type and a production, each keyed by Key, which the
                // performance refers to.
                db.ExecuteNonQuery("INSERT INTO Buehne (Nr, Name) VALUES (@p0, 'Layout stage')", Key);
                db.ExecuteNonQuery("INSERT INTO AuffTyp (AuffTNr, Name) VALUES (@p0, 'Layout show')", Key);
                db.ExecuteNonQuery("INSERT INTO Stueck (SNr, Originaltitel) VALUES (@p0, 'Layout opera')", Key);
                // A performance today at 19:00 of the production, with start and end given the
                // same time. The last two parameters share the value, so @p2 appears twice.
                db.ExecuteNonQuery("INSERT INTO Auff (AuffNr, Datum, VonZeit, BisZeit, AuffTNr, Snr, ZrNr, GruppeID) VALUES (@p0, @p1, @p2, @p2, @p0, @p0, @p0, @p0)", Key, DateTime.Today, DateTime.Today.AddHours(19));
                // A role in the production; the person's qualification below is tied to it.
                db.ExecuteNonQuery("INSERT INTO BesetzungStd (Rolleid, Snr) VALUES (@p0, @p0)", Key);
                // Activity type "Follow spot" with short name "FS", shown in the staff planning
                // module.
                db.ExecuteNonQuery("INSERT INTO RepArt (RepArtID, Name, Kuerzel, ShowInModul) VALUES (@p0, 'Follow spot', 'FS', @p1)", Key, (int)ts_Module.Perso);
                // The qualification links production, role, person and activity type through the
                // same key.
                db.ExecuteNonQuery("INSERT INTO BesRepertoire (Snr, RolleID, PersNr, RepArtID) VALUES (@p0, @p0, @p0, @p0)", Key);
                // Clears the cache so the roster and the layout dialog read the new rows.
                ts_evt.BasicCache.Clear();
                List<string> shown = null;
                // Starts true so the false assert only passes if the dialog really reported its
                // warning label as hidden.
                bool warning = true;
                WithMainWindow(shell, window =>
                {
                    // Opened on this week, so today's column and the performance are visible.
                    var grid = OpenRoster(window, out var view, out _, out _, true);
                    // Tool bar "Layout settings": the activity type checked in the qualifications' tree, OK.
                    WhenShown<Jalbeno.Perso.Forms.EinsatzPlan.LayoutSettingsDialog>(dialog =>
                    {
                        // Read before OK, since clicking OK closes the dialog.
                        warning = dialog.Controls.Find("lblWarning", true).Single().Visible;
                        // The activity type is checked by its node name, which is its key as text.
                        Find<Jalbeno.Core.Controls.Filter.ctrlActivityCategoriesTreeView>(dialog).ActiveNodeNames = new List<string> { Key.ToString() };
                        ((Button)dialog.Controls.Find("btnOk", true).Single()).PerformClick();
                    });
                    ((ToolStrip)view.Controls.Find("tsActions", true).Single()).Items["tsbtnLayoutSettings"].PerformClick();
                    // Today's column is the single column whose top header equals today's date in
                    // the short date format.
                    int today = Enumerable.Range(0, grid.Cols.Count).Single(c => Convert.ToString(grid[0, c]) == DateTime.Today.ToString("d"));
                    // Collects every cell of the five columns starting at today. This finds the
                    // short name whichever of today's sub-columns and rows shows it.
                    shown = Enumerable.Range(today, 5).SelectMany(c => Enumerable.Range(0, grid.Rows.Count).Select(r => Convert.ToString(grid[r, c]))).ToList();
                });
                // The qualification's short name appears in today's cells.
                Assert.Contains("FS", shown);
                // The department is not locked: no warning.
                Assert.False(warning);
                // The department stores its layout as an XML string. Read back, it must list
                // exactly the chosen activity type's key.
                Assert.Equal(new[] { Key.ToString() }, ts_Serialization.DeserializeFromXmlString<Jalbeno.DataClasses.Perso.DutyRosterLayoutSettings>(
                    (string)db.ExecuteScalar("SELECT LayoutSettings FROM DienstplanArten WHERE DienstplanArtenId = @p0", Key)).QualificationActivityCategories);
                // Removes the performance data before the shared roster rows it refers to.
                TestRows.Delete(db, Key, Key, tables);
                DeleteRosterData(db);
            });
        }

        /// <summary>
        /// Storing the layout with no qualification activity type checked works and stores no list.
        /// </summary>
        [Fact]
        public void LayoutSettingsWithEveryQualificationActivityTypeUncheckedAreStored()
        {
            ProgramStart.InProgramDomain(() =>
            {
                // A key of its own, separate from the default, so the layout stored here does not
                // meet the default department's layout from the other layout test.
                const int key = 824731;
                IShell shell = StartWithRosterData(key);
                TsDBA db = ts_evt.aktConnection;
                string failure = null;
                WithMainWindow(shell, window =>
                {
                    OpenRoster(window, out var view, out _, out _);
                    // Tool bar "Layout settings": every activity type unchecked in the qualifications' tree, OK.
                    WhenShown<Jalbeno.Perso.Forms.EinsatzPlan.LayoutSettingsDialog>(dialog =>
                    {
                        // No active nodes at all, the case of every type unchecked.
                        Find<Jalbeno.Core.Controls.Filter.ctrlActivityCategoriesTreeView>(dialog).ActiveNodeNames = null;
                        // Closed when OK fails, so that the test fails instead of waiting.
                        try
                        {
                            ((Button)dialog.Controls.Find("btnOk", true).Single()).PerformClick();
                        }
                        catch (Exception exception)
                        {
                            // The message is kept for the assert after the window closes.
                            failure = exception.Message;
                            // Closing the dialog releases the click that opened it, so the test
                            // goes on to the failing assert instead of waiting.
                            dialog.Close();
                        }
                    });
                    ((ToolStrip)view.Controls.Find("tsActions", true).Single()).Items["tsbtnLayoutSettings"].PerformClick();
                });
                // Null means OK went through without an exception.
                Assert.Null(failure);
                // With nothing checked, the stored list is null, not an empty list.
                Assert.Null(ts_Serialization.DeserializeFromXmlString<Jalbeno.DataClasses.Perso.DutyRosterLayoutSettings>(
                    (string)db.ExecuteScalar("SELECT LayoutSettings FROM DienstplanArten WHERE DienstplanArtenId = @p0", key)).QualificationActivityCategories);
                // Cleanup also removes the department that holds the layout just written.
                DeleteRosterData(db);
            });
        }

        /// <summary>
        /// The day header's context menu opens the day's working time per cost unit with the duty
        /// applied in the grid.
        /// </summary>
        [Fact]
        public void DailyWorkingTimePerCostUnitOpensFromTheRostersDayHeaderWithTheDaysDuty()
        {
            ProgramStart.InProgramDomain(() =>
            {
                IShell shell = StartWithRosterData();
                string rows = null;
                WithMainWindow(shell, window =>
                {
                    // Without "today"; the duty is applied to whatever day is shown first.
                    var grid = OpenRoster(window, out _, out int row, out int column);
                    ApplyEarlyShift(grid, row, column);

                    // A right click on the day's header, then "working time per cost unit": the day's dialog lists the duty.
                    RightClick(grid, 0, column);
                    // The dialog's grid is read through its first two columns, one "name;time"
                    // entry per row, before it is closed.
                    WhenShown<Jalbeno.Perso.Forms.EinsatzPlan.frmDailyDepartmentDataView>(dialog =>
                    {
                        var daily = (C1FlexGrid)dialog.Controls.Find("fg", true).Single();
                        rows = string.Join("|", Enumerable.Range(0, daily.Rows.Count).Select(r => Convert.ToString(daily[r, 0]) + ";" + Convert.ToString(daily[r, 1])));
                        dialog.Close();
                    });
                    // The context menu entry is clicked directly after the right click, without
                    // showing the menu.
                    grid.ContextMenuStrip.Items["cmCostUnitWorkingTime"].PerformClick();
                });
                // Checks the test person's name, the 06:00 start and the first digit of the end
                // time only.
                Assert.Contains("Paul Roster;06:00-1", rows);
                DeleteRosterData(ts_evt.aktConnection);
            });
        }
        /// <summary>
        /// The person calendar opens from the roster's context menu on its calendar tab; its shift
        /// year view lists the duty on its day.
        /// </summary>
        [Fact]
        public void PersonCalendarOpensFromTheRostersContextMenuOnItsCalendarTab()
        {
            ProgramStart.InProgramDomain(() =>
            {
                IShell shell = StartWithRosterData();
                // The program gives a person and a contract an owner group (here the staff planning group); the calendar's contract tree shows them.
                ts_evt.aktConnection.ExecuteNonQuery("UPDATE Personal SET GruppeID = @p0 WHERE PersNr = @p1", Key + 1, Key);
                ts_evt.aktConnection.ExecuteNonQuery("UPDATE PersContract SET GruppeID = @p0 WHERE ContractID = @p1", Key + 1, Key);
                string shown = null;
                DateTime day = DateTime.MinValue;
                WithMainWindow(shell, window =>
                {
                    // Opened on this week, with the early shift applied on its first day.
                    var grid = OpenRoster(window, out _, out int row, out int column, true);
                    ApplyEarlyShift(grid, row, column);
                    // The day is captured from the header, since the assert matches its short date
                    // text.
                    day = DateTime.Parse((string)grid[0, column]);

                    // A right click on the person's name, then "person calendar": the person's details open on the calendar tab.
                    RightClick(grid, row, 0);
                    // Opens the person's details in the main region.
                    grid.ContextMenuStrip.Items["cmRosterPersoCalendar"].PerformClick();
                    // The details view is the single one of its type in the main region.
                    var details = window.Controls.Find(RegionManager.MainRegion, true).Single().Controls.OfType<Jalbeno.Kontakt.Forms.frmPersDetail>().Single();
                    // The control on the tab that the details opened on; Single fails if that tab
                    // is not the calendar.
                    var calendar = ((TabControl)details.Controls.Find("tcPages", true).Single()).SelectedTab.Controls.OfType<Jalbeno.Kontakt.Forms.Controls.ctrlPersStatus>().Single();

                    // The details menu offers the shift year view; it lists the duty on its day.
                    var menu = (ToolStripDropDownItem)((ToolStrip)calendar.Controls.Find("tsActions", true).Single()).Items["tsddbDetails"];
                    // The menu entry for the shift year view is the one whose Tag is a shift year
                    // view control.
                    menu.DropDownItems.Cast<ToolStripItem>().Single(i => i.Tag is Jalbeno.Perso.Forms.EinsatzPlan.ctrlShiftYearView).PerformClick();
                    // The year view's grid is searched among the children of the calendar's direct
                    // child controls.
                    var year = (C1FlexGrid)calendar.Controls.OfType<Control>().SelectMany(c => c.Controls.OfType<Jalbeno.Perso.Forms.EinsatzPlan.ctrlShiftYearView>()).Single().Controls.Find("fg", true).Single();
                    // The details caption, then every year grid row that contains "06:00", each as
                    // its cells joined by semicolons.
                    shown = details.Caption + ";" + string.Join("|", Enumerable.Range(0, year.Rows.Count).Select(r => string.Join(";", Enumerable.Range(0, year.Cols.Count).Select(c => Convert.ToString(year[r, c])))).Where(t => t.Contains("06:00")));
                });
                // The caption names the test person by search name.
                Assert.StartsWith("Contact: Roster, Paul;", shown);
                // The matching row has the day's date directly followed by the shift's times.
                Assert.Contains(day.ToString("d") + ";06:00-14:00", shown);
                DeleteRosterData(ts_evt.aktConnection);
                // The calendar keeps its views as the user's settings: the next person calendar would open on the shift year view.
                ts_evt.aktConnection.ExecuteNonQuery("DELETE FROM Setting WHERE Section = @p0", "PersonCalender");
            });
        }

        /// <summary>
        /// A note typed while two days of the shift year view are selected is stored on both days'
        /// duties.
        /// </summary>
        [Fact]
        public void ANoteTypedIntoTwoSelectedDaysOfTheShiftYearViewIsStoredOnBoth()
        {
            ProgramStart.InProgramDomain(() =>
            {
                // A key of its own, so this test's duties and calendar settings do not meet other
                // tests' rows.
                const int key = 824761;
                IShell shell = StartWithRosterData(key);
                TsDBA db = ts_evt.aktConnection;
                // The same owner group set as in the calendar test, so the person and contract
                // show in the calendar.
                db.ExecuteNonQuery("UPDATE Personal SET GruppeID = @p0 WHERE PersNr = @p1", key + 1, key);
                db.ExecuteNonQuery("UPDATE PersContract SET GruppeID = @p0 WHERE ContractID = @p1", key + 1, key);
                // Early duties on two days in a row of the year shown.
                DateTime first = DateTime.Today.DayOfYear > 1 ? DateTime.Today.AddDays(-1) : DateTime.Today;
                // One early duty per day with the shift's times.
                foreach (DateTime day in new[] { first, first.AddDays(1) })
                    db.ExecuteNonQuery("INSERT INTO DienstplanEintrag (ContractID, Datum, DienstplanEintragArtId, V1, B1, AZTNr1) VALUES (@p0, @p1, 0, @p2, @p3, @p0)", key, day, day.AddHours(6), day.AddHours(14));
                WithMainWindow(shell, window =>
                {
                    // Opened on this week, which contains today's duty, so the person's row
                    // exists.
                    var grid = OpenRoster(window, out _, out int row, out _, true);
                    // The context menu is pointed at the person's name before the calendar entry
                    // is clicked.
                    RightClick(grid, row, 0);
                    grid.ContextMenuStrip.Items["cmRosterPersoCalendar"].PerformClick();
                    var details = window.Controls.Find(RegionManager.MainRegion, true).Single().Controls.OfType<Jalbeno.Kontakt.Forms.frmPersDetail>().Single();
                    var calendar = ((TabControl)details.Controls.Find("tcPages", true).Single()).SelectedTab.Controls.OfType<Jalbeno.Kontakt.Forms.Controls.ctrlPersStatus>().Single();
                    var menu = (ToolStripDropDownItem)((ToolStrip)calendar.Controls.Find("tsActions", true).Single()).Items["tsddbDetails"];
                    menu.DropDownItems.Cast<ToolStripItem>().Single(i => i.Tag is Jalbeno.Perso.Forms.EinsatzPlan.ctrlShiftYearView).PerformClick();
                    var year = (C1FlexGrid)calendar.Controls.OfType<Control>().SelectMany(c => c.Controls.OfType<Jalbeno.Perso.Forms.EinsatzPlan.ctrlShiftYearView>()).Single().Controls.Find("fg", true).Single();

                    // Both days selected in the note column (8) from the first, a note typed there.
                    int top = Enumerable.Range(1, year.Rows.Count - 1).Single(r => Convert.ToString(year[r, 3]) == first.ToString("d"));
                    // The second day's row; it is not assumed to follow the first one directly.
                    int bottom = Enumerable.Range(1, year.Rows.Count - 1).Single(r => Convert.ToString(year[r, 3]) == first.AddDays(1).ToString("d"));
                    // Column 8 of both rows is selected, so the edit is applied to the selection.
                    year.Select(top, 8, bottom, 8);
                    // Editing starts in the first selected cell; the text typed there is what gets
                    // copied.
                    year.StartEditing(top, 8);
                    // The editor's text is set directly instead of typing keys.
                    year.Editor.Text = "Rehearsal";
                    // Finishing the edit commits it; the count below shows it was written for both
                    // days.
                    year.FinishEditing();
                });
                // COUNT comes back as a long, so the expected value is 2L for Assert.Equal to
                // match.
                Assert.Equal(2L, db.ExecuteScalar("SELECT COUNT(*) FROM DienstplanEintrag WHERE ContractID = @p0 AND Bemerkung = 'Rehearsal'", key));
                DeleteRosterData(db);
                // Removes the calendar view settings this test stored.
                db.ExecuteNonQuery("DELETE FROM Setting WHERE Section = @p0", "PersonCalender");
            });
        }

        /// <summary>
        /// Moving a duty by half an hour through the "move duties" dialog stores the new times and
        /// shows them in the roster.
        /// </summary>
        [Fact]
        public void MoveDutiesFromTheRostersContextMenuStoresTheDutiesMovedAndTheRosterShowsThem()
        {
            ProgramStart.InProgramDomain(() =>
            {
                IShell shell = StartWithRosterData();
                DateTime day = DateTime.MinValue;
                string shown = null;
                WithMainWindow(shell, window =>
                {
                    // Opened on this week with the early shift applied to its first day.
                    var grid = OpenRoster(window, out _, out int row, out int column, true);
                    ApplyEarlyShift(grid, row, column);
                    day = DateTime.Parse((string)grid[0, column]);
                    // "Move duties" on the duty: its start and end moved by half an hour for the person listed checked.
                    RightClick(grid, row, column);
                    WhenShown<frmSchichtSchieber>(dialog =>
                    {
                        // Find locates the control by name; this picker holds the new start value.
                        var start = Find<DateTimePicker>(dialog, "dtpNewValue");
                        // Half an hour later than the value the dialog proposed.
                        start.Value = start.Value.AddMinutes(30);
                        // Only the test person is listed and checked by default.
                        Assert.Equal(new object[] { "Roster, Paul" }, Find<CheckedListBox>(dialog).CheckedItems.Cast<object>());
                        Find<Button>(dialog, "btnOk").PerformClick();
                    });
                    // Clicking the entry opens the dialog handled above.
                    grid.ContextMenuStrip.Items["cmRosterShifter"].PerformClick();
                    // Read after the dialog has closed, so the cell shows the moved duty.
                    shown = Convert.ToString(grid[row, column]);
                });
                // 06:00-14:00 moved by 30 minutes gives 06:30-14:30.
                Assert.Contains("06:30-14:30", shown);
                // Both start and end are stored 30 minutes later: 6.5 and 14.5 hours after
                // midnight of the day.
                Assert.Equal(day.AddHours(6.5), ts_evt.aktConnection.ExecuteScalar("SELECT V1 FROM DienstplanEintrag WHERE ContractID = @p0 AND Datum = @p1", Key, day));
                Assert.Equal(day.AddHours(14.5), ts_evt.aktConnection.ExecuteScalar("SELECT B1 FROM DienstplanEintrag WHERE ContractID = @p0 AND Datum = @p1", Key, day));
                DeleteRosterData(ts_evt.aktConnection);
            });
        }

        /// <summary>
        /// A person unchecked in the "move duties" dialog stays unchecked when the new time is
        /// changed, so the duty is not moved.
        /// </summary>
        [Fact]
        public void MoveDutiesKeepsAPersonUncheckedBeforeTheNewTimeIsChangedOutOfTheMove()
        {
            ProgramStart.InProgramDomain(() =>
            {
                // A key of its own, so the duty left unmoved is not mixed with the moved one of
                // the other test.
                const int key = 821001;
                IShell shell = StartWithRosterData(key);
                DateTime day = DateTime.MinValue;
                WithMainWindow(shell, window =>
                {
                    var grid = OpenRoster(window, out _, out int row, out int column, true);
                    ApplyEarlyShift(grid, row, column);
                    day = DateTime.Parse((string)grid[0, column]);
                    // "Move duties" on the duty: the person unchecked, then the new start set half an hour later, OK.
                    RightClick(grid, row, column);
                    WhenShown<frmSchichtSchieber>(dialog =>
                    {
                        // The person, the list's first and only entry, is unchecked before the
                        // time is changed.
                        Find<CheckedListBox>(dialog).SetItemChecked(0, false);
                        var start = Find<DateTimePicker>(dialog, "dtpNewValue");
                        // Changing the time must not check the person again.
                        start.Value = start.Value.AddMinutes(30);
                        Find<Button>(dialog, "btnOk").PerformClick();
                    });
                    grid.ContextMenuStrip.Items["cmRosterShifter"].PerformClick();
                });
                // The start is still 06:00, so the unchecked person's duty was not moved.
                Assert.Equal(day.AddHours(6), ts_evt.aktConnection.ExecuteScalar("SELECT V1 FROM DienstplanEintrag WHERE ContractID = @p0 AND Datum = @p1", key, day));
                DeleteRosterData(ts_evt.aktConnection);
            });
        }

        /// <summary>
        /// After a digit key cleared a shift cell, F2 on that cell edits it with the grid's own
        /// editor.
        /// </summary>
        [Fact]
        public void F2OnAShiftCellThatADigitKeyClearedTakesTheGridsOwnEditor()
        {
            ProgramStart.InProgramDomain(() =>
            {
                // A key of its own in the test range.
                IShell shell = StartWithRosterData(821011);
                bool ownEditor = false;
                WithMainWindow(shell, window =>
                {
                    // Opened on this week, with no duty in the cell.
                    var grid = OpenRoster(window, out _, out int row, out int column, true);
                    // A digit key on the first shift's cell clears it, then F2 on the empty cell.
                    grid.Select(row, column);
                    // OnKeyDown is protected, so the key presses go through reflection, as the
                    // mouse clicks do.
                    var keyDown = typeof(Control).GetMethod("OnKeyDown", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
                    // The digit key on the first shift cell.
                    keyDown.Invoke(grid, new object[] { new KeyEventArgs(Keys.D7) });
                    // F2 on the same cell, still selected.
                    keyDown.Invoke(grid, new object[] { new KeyEventArgs(Keys.F2) });
                    // No editor set on the column means the grid uses its own.
                    ownEditor = grid.Cols[column].Editor == null;
                });
                Assert.True(ownEditor);
                DeleteRosterData(ts_evt.aktConnection);
            });
        }

        /// <summary>
        /// The reports view shows a time sheet for each of three checked contracts, each person on
        /// pages of their own.
        /// </summary>
        [Fact]
        public void ReportsViewFromTheMenuShowsTheTimeSheetOfEachCheckedContractOnPagesOfItsOwn()
        {
            ProgramStart.InProgramDomain(() =>
            {
                IShell shell = StartWithRosterData();
                // The department's reports may be printed.
                ts_evt.aktConnection.ExecuteNonQuery("DELETE FROM Rapport WHERE RapportID = @p0", Key);
                ts_evt.aktConnection.ExecuteNonQuery("DELETE FROM Zeitkonten WHERE ZeitKtoNr = @p0", Key);
                // A working time account, which the time sheet reads.
                ts_evt.aktConnection.ExecuteNonQuery("INSERT INTO Zeitkonten (ZeitKtoNr, Name, Formula) VALUES (@p0, 'Working time', @p1)", Key, (int)Jalbeno.DataClasses.Perso.ts_DataZeitkonten.eFormula.WORK);
                ts_evt.aktConnection.ExecuteNonQuery("INSERT INTO Rapport (RapportID, Name) VALUES (@p0, 'Report test layout')", Key);
                // The report layout becomes the one of the contracts' tariff parameters, so the
                // department's reports include it.
                ts_evt.aktConnection.ExecuteNonQuery("UPDATE PersoParameter SET RapportID = @p0 WHERE PersoParameterID = @p0", Key);
                // Two more persons with contracts in the department.
                ts_evt.aktConnection.ExecuteNonQuery("INSERT INTO Personal (PersNr, Vorname, Nachname, Suchname) VALUES (@p0, 'Rita', 'Roster', 'Roster, Rita'), (@p1, 'Tom', 'Roster', 'Roster, Tom')", Key + 1, Key + 2);
                // @p2 and @p3 are shared by both rows: the start date and the contract type.
                ts_evt.aktConnection.ExecuteNonQuery("INSERT INTO PersContract (ContractID, PersNr, VertragVon, VorlagenId) VALUES (@p0, @p0, @p2, @p3), (@p1, @p1, @p2, @p3)", Key + 1, Key + 2, DateTime.Today.AddYears(-1), Key);
                // Both new contracts have the test work area as their main one.
                ts_evt.aktConnection.ExecuteNonQuery("INSERT INTO PersContractPerso (ContractID, ABId, IsMainWorkArea) VALUES (@p0, @p2, TRUE), (@p1, @p2, TRUE)", Key + 1, Key + 2, Key);
                WithMainWindow(shell, window =>
                {
                    // Opened with only the test person's contract checked and nothing generated
                    // yet.
                    var preview = OpenReports(window, out var refresh);
                    // No document before the selection is refreshed.
                    Assert.Null(preview.Document);
                    // The selection's contracts' tree has room below the reports and the period (it was a black strip).
                    Assert.InRange(Find<Jalbeno.Core.Controls.Filter.ctrlContractTreeView>(window).Height, 100, 600);
                    // The three contracts checked, the selection refreshed: the time sheets show the department and the persons, each person's on pages of its own.
                    Find<Jalbeno.Core.Controls.Filter.ctrlContractTreeView>(window).ActiveNodeNames = new List<string> { Key.ToString(), (Key + 1).ToString(), (Key + 2).ToString() };
                    // The refresh builds the document for the selection.
                    refresh.PerformClick();
                    var document = (C1.C1Preview.C1PrintDocument)preview.Document;
                    // The document body's texts in order, taken by the helper of the chorus
                    // reports tests.
                    var texts = Jalbeno.Tests.Chor.PersonsReportTests.Texts(document.Body).ToList();
                    // The title, the department and the first person at fixed places in the text
                    // order.
                    Assert.Equal(new[] { "Time sheet", "Roster test department", "Paul Roster" }, new[] { texts[0], texts[4], texts[5] });
                    string[] persons = { "Paul Roster", "Rita Roster", "Tom Roster" };
                    // Each page must contain exactly one of the three names, or Single throws.
                    // Mapped in page order and made distinct, the names must come out as the three
                    // persons in order, which means no person's pages are mixed with another's.
                    Assert.Equal(persons, document.Pages.Select(p => persons.Single(n => p.Objects.Any(o => o.Text.Contains(n)))).Distinct());
                    // The tool bar shows the page shown: the last after ">|".
                    preview.ToolBars.Navigation.GoLast.PerformClick();
                    // After "go to last", the page number box shows the page count.
                    Assert.Equal(document.Pages.Count.ToString(), preview.ToolBars.Navigation.PageNo.Text);
                });
                DeleteRosterData(ts_evt.aktConnection);
                // This report and account were inserted only in this test and are deleted here
                // too.
                ts_evt.aktConnection.ExecuteNonQuery("DELETE FROM Rapport WHERE RapportID = @p0", Key);
                ts_evt.aktConnection.ExecuteNonQuery("DELETE FROM Zeitkonten WHERE ZeitKtoNr = @p0", Key);
            });
        }

        /// <summary>The Perso reports view from its menu on the department (its reports may be shown), on the report of the name if given, with the test person's contract checked; its preview and the selection's refresh button.</summary>
        internal static C1.Win.C1Preview.C1PrintPreviewControl OpenReports(Form window, out ToolStripItem refresh, string report = null)
        {
            // Clears the cache first, since callers insert rows right before opening the view.
            ts_evt.BasicCache.Clear();
            // The department's reports may be shown; without this it would not offer them.
            ts_evt.aktConnection.ExecuteNonQuery("UPDATE DienstplanArten SET PrintPermission = @p1 WHERE DienstplanArtenId = @p0", Key, (int)Jalbeno.DataClasses.Perso.DienstplanArtenPermission.Show);
            // The contracts as a tree (Mono's ListBox fails binding the sorted list).
            Dependency.Resolve<Jalbeno.Core.Settings.ISettingsService>().SetUserSetting(new Jalbeno.Core.Settings.SettingsInfo { Section = "DepartmentPrintSettings", Key = "ContractSelection" },
                new tsCtrlSelectPersDepartment.DepartmentSelectionSettings { TreeListType = tsCtrlSelectPersDepartment.TreeList.Tree });
            // The reports view opened from the output menu.
            var view = OpenView<Jalbeno.Perso.Forms.EinsatzPlan.frmPrint>(window, "mainmenu.output.showpersoreportsview");
            // The tree of reports, whose nodes are found by name.
            var reports = (TreeView)view.Controls.Find("tvRapport", true).Single();
            // Without a name the view keeps the report it selects by itself.
            if (report != null)
                reports.SelectedNode = reports.Nodes.Find(report, true).Single();
            ((Jalbeno.Core.Controls.Filter.ctrlContractTreeView)view.Controls.Find("ctrlContractTreeView1", true).Single()).ActiveNodeNames = new List<string> { Key.ToString() };
            // The refresh button sits on the single tool bar of the selection control.
            refresh = view.Controls.Find("ctrlSelectPersDepartment1", true).Single().Controls.OfType<ToolStrip>().Single().Items["btnRefresh"];
            // The preview control; callers read its Document after refreshing.
            return (C1.Win.C1Preview.C1PrintPreviewControl)view.Controls.Find("c1PrintPreviewControl1", true).Single();
        }

        /// <summary>
        /// The absence accounts report lists the absences' accounts even when no selection is
        /// stored or the stored one is empty, and shows the account checked.
        /// </summary>
        [Fact]
        public void AbsenceAccountsReportWithoutStoredOrWithAnEmptySelectionListsTheAccountsAndShowsTheCheckedOne()
        {
            ProgramStart.InProgramDomain(() =>
            {
                IShell shell = StartWithRosterData();
                TsDBA db = ts_evt.aktConnection;
                // No stored selection for this report at the start.
                db.ExecuteNonQuery("DELETE FROM Setting WHERE Section = 'AbsencesAccountsReport'");
                // A holiday account, and at key + 1 a leave type that is an absence counted on it.
                db.ExecuteNonQuery("INSERT INTO Zeitkonten (ZeitKtoNr, Name, Formula) VALUES (@p0, 'Holiday', @p1)", Key, (int)Jalbeno.DataClasses.Perso.ts_DataZeitkonten.eFormula.Urlaub);
                db.ExecuteNonQuery("INSERT INTO AZTypen (AZTNr, Name, KurzBez, ZeitKtoNr, IsAbsend) VALUES (@p0, 'Leave', 'L', @p1, TRUE)", Key + 1, Key);
                string[] accounts = null;
                List<string> texts = null;
                WithMainWindow(shell, window =>
                {
                    // Output > Person reports > "Absence accounts": its settings list the absences' account; the account checked, the selection refreshed.
                    var preview = OpenReports(window, out var refresh, "Absence accounts");
                    // Left with nothing checked for another report and chosen again: it reads back the empty selection it stored.
                    var reports = (TreeView)window.Controls.Find("tvRapport", true).Single();
                    // Selecting another report stores this report's empty selection.
                    reports.SelectedNode = reports.Nodes.Find("Absences", true).Single();
                    // Selecting it again reads that empty selection back; the list must still
                    // offer the account.
                    reports.SelectedNode = reports.Nodes.Find("Absence accounts", true).Single();
                    var list = (CheckedListBox)window.Controls.Find("clbAccounts", true).Single();
                    accounts = list.Items.Cast<object>().Select(i => i.ToString()).ToArray();
                    // The first and only account is checked.
                    list.SetItemChecked(0, true);
                    // Builds the report for the test person with the checked account.
                    refresh.PerformClick();
                    texts = Jalbeno.Tests.Chor.PersonsReportTests.Texts(((C1.C1Preview.C1PrintDocument)preview.Document).Body).ToList();
                });
                // The only account offered is the holiday one.
                Assert.Equal(new[] { "Holiday" }, accounts);
                // The first text is the title with the person's name.
                Assert.StartsWith("Absence accounts of Paul Roster", texts[0]);
                Assert.Contains("Holiday", texts);
                // Removes the selection this test stored.
                db.ExecuteNonQuery("DELETE FROM Setting WHERE Section = 'AbsencesAccountsReport'");
                DeleteRosterData(db);
            });
        }

        /// <summary>
        /// Exporting a report whose free range ends a day before it starts does not throw.
        /// </summary>
        [Fact]
        public void ExportOfAReportWhoseFreeRangeEndsBeforeItStartsDoesNotFail()
        {
            ProgramStart.InProgramDomain(() =>
            {
                IShell shell = StartWithRosterData();
                WithMainWindow(shell, window =>
                {
                    // Output > Person reports > "Bonuses per cost unit" on a free range, the person checked; To set before From, then Export > Excel.
                    var preview = OpenReports(window, out _, "Bonuses per cost unit");
                    ((RadioButton)window.Controls.Find("rbFree", true).Single()).Checked = true;
                    ((Jalbeno.Core.Controls.Filter.ctrlContractTreeView)window.Controls.Find("ctrlContractTreeView1", true).Single()).ActiveNodeNames = new List<string> { Key.ToString() };
                    ((DateTimePicker)window.Controls.Find("dtpTo", true).Single()).Value = ((DateTimePicker)window.Controls.Find("dtpFrom", true).Single()).Value.AddDays(-1);
                    // The first item of the file tool bar's single drop-down, export to Excel.
                    // Passing means no exception was thrown.
                    preview.ToolBars.File.ToolStrip.Items.OfType<ToolStripDropDownButton>().Single().DropDownItems[0].PerformClick();
                });
                DeleteRosterData(ts_evt.aktConnection);
            });
        }

        /// <summary>
        /// The working time per month report shows the department, the person under it, and the
        /// department's sum.
        /// </summary>
        [Fact]
        public void WorkingTimePerMonthReportShowsTheCheckedPersonUnderTheDepartment()
        {
            ProgramStart.InProgramDomain(() =>
            {
                IShell shell = StartWithRosterData();
                TsDBA db = ts_evt.aktConnection;
                // The working time account this report reads.
                db.ExecuteNonQuery("INSERT INTO Zeitkonten (ZeitKtoNr, Name, Formula) VALUES (@p0, 'Working time', @p1)", Key, (int)Jalbeno.DataClasses.Perso.ts_DataZeitkonten.eFormula.WORK);
                List<string> texts = null;
                WithMainWindow(shell, window =>
                {
                    // Output > Person reports > "Working time per month" on the working time account the time sheet reads too; the selection refreshed.
                    var preview = OpenReports(window, out var refresh, "Working time per month");
                    // Builds the report for the checked contract.
                    refresh.PerformClick();
                    texts = Jalbeno.Tests.Chor.PersonsReportTests.Texts(((C1.C1Preview.C1PrintDocument)preview.Document).Body).ToList();
                });
                // The department, the person by search name and the sum row labelled with the
                // department's short name, at fixed places in the text order.
                Assert.Equal(new[] { "Roster test department", "Roster, Paul", "Sum RT" }, new[] { texts[2], texts[3], texts[5] });
                DeleteRosterData(db);
            });
        }

        [Fact]
        public void OptionsPageSavesTheRosterSettings()
        {
            ProgramStart.InProgramDomain(() =>
            {
                // No roster data is needed for this settings check.
                ProgramStart.Start(new RecordingMessageService());
                // True is the value returned when no setting is stored.
                bool before = ts_DataSetting_C.GetGlobalSetting("DutyRoster", "AutoScheduleTasks", true);
                // The options page resolved by its type's full name.
                var page = Dependency.Resolve<IOptionsPage>(typeof(Jalbeno.Perso.Forms.PersoSettingsPage).FullName);
                // Loading fills the check box from the stored value before it is flipped.
                page.LoadSettings();
                // The check box bound to the automatic schedule tasks setting.
                var check = (CheckBox)((Control)page.OptionsControl).Controls.Find("chkDienstplanAutoAufgaben", true).Single();
                // Set to the opposite, so the save must change the stored value.
                check.Checked = !before;
                // Saving writes the check box back.
                page.SaveSettings();
                // The stored value now has the opposite of its starting value.
                Assert.Equal(!before, ts_DataSetting_C.GetGlobalSetting("DutyRoster", "AutoScheduleTasks", true));
                // Restores the value from before the test.
                ts_DataSetting_C.SetGlobalSetting("DutyRoster", "AutoScheduleTasks", before);
            });
        }

        /// <summary>
        /// Loading and saving the options page when no application settings are stored keeps the
        /// change note templates.
        /// </summary>
        [Fact]
        public void OptionsPageSavedWithoutApplicationSettingsKeepsTheChangeNoteTemplates()
        {
            // Result returns the templates handed out of the lambda, and they are compared with
            // the one template stored.
            Assert.Equal(new[] { "Swapped on request" }, Result(() =>
            {
                // Started without roster data.
                ProgramStart.Start(new RecordingMessageService());
                var settings = Dependency.Resolve<Jalbeno.Core.Settings.ISettingsService>();
                // Change note templates are stored, the application settings are not.
                ts_DataSetting_C.DeleteSetting("theaPerso", "ApplicationSettings");
                // One stored change note template.
                settings.SetGlobalSetting(new Jalbeno.Perso.DutyRosterRelease.DutyRosterChangeNoteTemplatesSettings { ChangeNoteTemplates = new[] { "Swapped on request" } });
                var page = Dependency.Resolve<IOptionsPage>(typeof(Jalbeno.Perso.Forms.PersoSettingsPage).FullName);
                // Loading and saving the page must leave the template as it was.
                page.LoadSettings();
                page.SaveSettings();
                // A missing list is turned into an empty array, so the comparison fails with a
                // difference rather than a null.
                string[] templates = settings.GetGlobalSetting<Jalbeno.Perso.DutyRosterRelease.DutyRosterChangeNoteTemplatesSettings>().ChangeNoteTemplates ?? new string[0];
                // Both settings are deleted before the result is handed on, so the cleanup runs
                // before the comparison can fail.
                ts_DataSetting_C.DeleteSetting("theaPerso", "ApplicationSettings");
                ts_DataSetting_C.DeleteSetting("DutyRoster", "DutyRosterChangeNoteTemplates");
                // Passes the templates to Result.
                Hand(templates);
            }));
        }
    }
}
