/*
 * Tests the remote daily schedule service of the running program: they seed rows with keys 970000
 * to 979999, cast persons by match code, and edit and delete a rehearsal. The first test runs the
 * program on its own thread in the program domain and reaches it only through an IpcClient. The
 * two sides coordinate through temp files sharing one prefix: ".ready" once the main window is up,
 * ".end" to make the program exit, and ".messages" to hand the recorded messages back. The other
 * tests call the service directly inside the program domain and answer the person picker through a
 * handler.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Jalbeno.ComWrapper;
using Jalbeno.Core;
using Jalbeno.Core.Forms;
using Jalbeno.Core.Forms.Services;
using Jalbeno.Core.InversionOfControl;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Personal;
using Jalbeno.IpcServer;
using Jalbeno.Kontakt.Forms;
using Jalbeno.Tests.Start;
using Xunit;

namespace Jalbeno.Tests.Remote
{
    /// <summary>
    /// The IPC server (022) of the started program, called through 007's IpcClient from the tests' own
    /// application domain (one domain holds one IPC channel), on rows with keys from 970000 on.
    /// </summary>
    [Collection(ProgramStart.Collection)]
    public class IpcServerTests
    {
        /// <summary>
        /// The process id keeps two runs on one machine from seeing each other's files; the test
        /// appends ".ready", ".end" or ".messages".
        /// </summary>
        private static readonly string Signal = Path.Combine(Path.GetTempPath(), "jalbeno-ipc-test-" + System.Diagnostics.Process.GetCurrentProcess().Id);

        /// <summary>
        /// A production with a role whose basic cast is the person ROSSI, a rehearsal of it, a daily schedule
        /// owning the role's group and two persons of the match code VERDI; the session's caches are emptied (as a new login does) before and after the work.
        /// </summary>
        private static void WithData(Action work)
        {
            // Caches are cleared after the insert so the program reads the fresh rows. Clearing
            // again in finally keeps these rows out of later tests' caches even when work throws.
            InsertData(ts_evt.aktConnection);
            ts_evt.BasicCache.Clear();
            ts_evt.DataCache.Clear();
            try
            {
                work();
            }
            finally
            {
                ts_evt.BasicCache.Clear();
                ts_evt.DataCache.Clear();
            }
        }

        private static void InsertData(TsDBA db)
        {
            // Each pair names a table and its key column, and every row in the key range is
            // removed. This also removes Besetzung rows written by earlier runs, so each test
            // starts with no cast.
            TestRows.Delete(db, 970000, 979999, "Besetzung:AuffNr", "Auff:AuffNr", "AuffTyp:AuffTNr", "Spielzeit:SpzNr", "Stueck:SNr", "Buehne:Nr", "BesetzungStd:Rolleid", "BesetzungStdSoli:BesetzungStdSoliID", "Personal:PersNr", "ModuleGroup:GruppeID", "DailySchedule:DailyScheduleID");
            db.ExecuteNonQuery("INSERT INTO Spielzeit (SpzNr, Name, Start, Ende) VALUES (970001, '2035/36', @p0, @p1)", new DateTime(2035, 8, 1), new DateTime(2036, 7, 31));
            db.ExecuteNonQuery("INSERT INTO AuffTyp (AuffTNr, Name, BaseCategory) VALUES (970001, 'Probe', 2)");
            db.ExecuteNonQuery("INSERT INTO Buehne (Nr, Name) VALUES (970001, 'Probebuehne')");
            db.ExecuteNonQuery("INSERT INTO Stueck (SNr, Originaltitel) VALUES (970001, 'Carmen')");
            db.ExecuteNonQuery("INSERT INTO ModuleGroup (GruppeID, Name, Aktiv) VALUES (970001, 'IPC-Solisten', TRUE)");
            // The role's group 970001 is the group whose name the schedule lists in OwnerGroups
            // below.
            db.ExecuteNonQuery("INSERT INTO BesetzungStd (Rolleid, Snr, RoleExport, GruppeID) VALUES (970001, 970001, 'Carmen', 970001)");
            // Two persons share the VERDI match code, so a lookup by it is ambiguous and opens the
            // picker. ROSSI matches one person.
            db.ExecuteNonQuery("INSERT INTO Personal (PersNr, Vorname, Nachname, VornKurz, MatchCode) VALUES (970001, 'Floria', 'Rossi', 'F', 'ROSSI'), (970002, 'Giuseppe', 'Verdi', 'G', 'VERDI'), (970003, 'Margherita', 'Verdi', 'M', 'VERDI')");
            // The basic cast puts person 970001 at BesSort 1; the first test expects that person
            // in Besetzung at Pos 1 after casting.
            db.ExecuteNonQuery("INSERT INTO BesetzungStdSoli (BesetzungStdSoliID, RolleID, Snr, SpzNr, BesSort, PersNr1) VALUES (970001, 970001, 970001, 970001, 1, 970001)");
            // The rehearsal runs 10:00 to 13:00, which is where "10:00-13:00" in the expected
            // EditActivity text comes from.
            db.ExecuteNonQuery("INSERT INTO Auff (AuffNr, Datum, VonZeit, BisZeit, AuffTNr, Snr, ZrNr) VALUES (970001, @p0, @p1, @p2, 970001, 970001, 970001)",
                new DateTime(2036, 3, 10), new DateTime(2036, 3, 10, 10, 0, 0), new DateTime(2036, 3, 10, 13, 0, 0));
            db.ExecuteNonQuery("INSERT INTO DailySchedule (DailyScheduleID, Name, OwnerGroups) VALUES (970001, 'Tagesplan', 'IPC-Solisten')");
        }

        /// <summary>
        /// In the program's domain: starts the program with the data, shows the main window (which opens
        /// the server) and answers its activity dialog (note "Generalprobe", OK) until the test signals the end.
        /// </summary>
        private static void RunProgram()
        {
            // Every yes/no question the program asks while serving the client is answered Yes.
            var messages = new RecordingMessageService { Answer = MessageServiceResult.Yes };
            IShell shell = ProgramStart.Start(messages);
            WithData(() => Serve(shell));
            // The program domain shares no objects with the test domain, so the messages cross
            // over as a newline-joined file. That file is written only after Serve returns, which
            // the test waits for through Join.
            File.WriteAllText(Signal + ".messages", string.Join("\n", messages.Messages));
        }

        private static void Serve(IShell shell)
        {
            // The timer is created in the handler so that it belongs to the shown window's UI
            // thread and its ticks run there.
            shell.MainWindowShown += (sender, e) =>
            {
                var timer = new System.Windows.Forms.Timer { Interval = 100 };
                timer.Tick += (s, a) =>
                {
                    Form dialog = Application.OpenForms.OfType<ActivityDetailsDialog>().FirstOrDefault();
                    // The note check ensures that each dialog gets its note set and OK clicked
                    // only once, even if the dialog is still open on the next tick.
                    if (dialog != null && dialog.Controls["note"].Text != "Generalprobe")
                    {
                        dialog.Controls["note"].Text = "Generalprobe";
                        ((Button)dialog.Controls["ok"]).PerformClick();
                    }
                    // The end file is polled every 100 ms; the timer stops first so no tick runs
                    // while the application exits.
                    if (File.Exists(Signal + ".end"))
                    {
                        timer.Stop();
                        shell.ExitApplication();
                    }
                };
                timer.Start();
                // Ready is signalled only after the timer runs, so the dialog is already being
                // answered when the client connects.
                File.WriteAllText(Signal + ".ready", string.Empty);
            };
            shell.ShowMainWindow();
        }

        /// <summary>
        /// Opens a connection from the test's domain with the program's arguments, so every check
        /// reads the database rather than the program's caches.
        /// </summary>
        private static object Scalar(string sql)
        {
            return ProgramStart.Connect(ProgramStart.Arguments).ExecuteScalar(sql);
        }

        [Fact]
        public void ClientFindsAndCastsAPersonThenEditsAndDeletesTheActivity()
        {
            // Removes signal files left by an earlier run with the same process id.
            foreach (string file in Directory.GetFiles(Path.GetTempPath(), Path.GetFileName(Signal) + ".*"))
                File.Delete(file);
            Exception failure = null;
            // An exception from the program thread is caught into failure, because an exception
            // left unhandled on a thread would end the test process.
            var program = new Thread(() =>
            {
                try { ProgramStart.InProgramDomain(RunProgram); }
                catch (Exception exception) { failure = exception; }
            });
            program.Start();
            var client = new IpcClient();
            try
            {
                // The wait stops early if the thread has died; the next assertion then reports its
                // exception. It waits at most 120 seconds.
                Assert.True(SpinWait.SpinUntil(() => File.Exists(Signal + ".ready") || !program.IsAlive, 120000), "the program did not start");
                Assert.Null(failure);
                client.Connect();

                // The name comes back as surname, short first name and a trailing ", ", and
                // casting writes a Besetzung row at Pos 1.
                Assert.Equal("Rossi F., ", client.GetNameByMatchCode("ROSSI", 970001, "Probe", 970001));
                Assert.Equal(970001, Convert.ToInt32(Scalar("SELECT PersNr FROM Besetzung WHERE AuffNr = 970001 AND RolleId = 970001 AND Pos = 1")));
                // An unknown match code returns an empty string and raises the message checked at
                // the end.
                Assert.Equal(string.Empty, client.GetNameByMatchCode("NOBODY", 970001, "Probe", 970001));

                // Fields are tab separated: times, type, the note the timer typed, stage, then the
                // cast name with "|" and its PersNr.
                Assert.Equal("10:00-13:00\tProbe\tGeneralprobe\tProbebuehne\tRossi F.|970001", client.EditActivity(970001, 970001));
                Assert.Equal("Generalprobe", Scalar("SELECT Bemerkung FROM Auff WHERE AuffNr = 970001"));

                Assert.True(client.DeleteActivity(970001));
                Assert.Equal(0L, Convert.ToInt64(Scalar("SELECT COUNT(*) FROM Auff WHERE AuffNr = 970001")));
                // Deleting the activity also removes its cast rows.
                Assert.Equal(0L, Convert.ToInt64(Scalar("SELECT COUNT(*) FROM Besetzung WHERE AuffNr = 970001")));
            }
            finally
            {
                client.Disconnect();
                // The end file is written even when an assertion fails, so the program exits and
                // Join returns.
                File.WriteAllText(Signal + ".end", string.Empty);
                program.Join();
            }
            Assert.Null(failure);
            // The message is read only after Join, once the program has written the file.
            Assert.Contains("No person has this match code.", File.ReadAllText(Signal + ".messages"));
        }

        [Fact]
        public void MatchCodeOfTwoPersonsShowsBothInThePickerAndCastsTheOneChosen()
        {
            ProgramStart.InProgramDomain(() =>
            {
                ProgramStart.Start(new RecordingMessageService());
                WithData(() =>
                {
                    string shown = null;
                    // The handler is registered before the call that opens the picker, so it is
                    // ready when the picker appears.
                    ProgramWindow.WhenShown<PersonPickerDialog>(picker =>
                    {
                        var grid = ProgramWindow.Find<ctrlDataClassGrid>(picker);
                        shown = string.Join(",", grid.VisibleRows.Cast<ts_DataPersonal>().Where(p => p.PersNr >= 970000).Select(p => p.Fullname).OrderBy(n => n)); // other test classes leave other Verdis
                        grid.SelectRow(grid.VisibleRows.Cast<ts_DataPersonal>().Single(p => p.PersNr == 970003));
                        ProgramWindow.Find<Button>(picker, "btnOK").PerformClick();
                    });

                    // Only the chosen person 970003 is returned and cast, although both persons
                    // match.
                    Assert.Equal("Verdi M., ", Dependency.Resolve<RemoteDailyScheduleService>().GetNameByMatchCode("VERDI", 970001, "Probe", 970001));
                    Assert.Equal("Giuseppe Verdi,Margherita Verdi", shown);
                    Assert.Equal(970003, Convert.ToInt32(ts_evt.aktConnection.ExecuteScalar("SELECT PersNr FROM Besetzung WHERE AuffNr = 970001")));
                });
            });
        }

        [Fact]
        public void CastFromACellWithTimesKeepsThemAndIsNotRepeated()
        {
            ProgramStart.InProgramDomain(() =>
            {
                ProgramStart.Start(new RecordingMessageService());
                WithData(() =>
                {
                    var service = Dependency.Resolve<RemoteDailyScheduleService>();

                    // The cell text carries the times 10:30-12:00, which go into the cast row
                    // instead of the activity's 10:00-13:00. The second call, with a lowercase
                    // code, returns the same name, and the single-element comparison below shows
                    // it wrote no second row.
                    Assert.Equal("Rossi F., ", service.GetNameByMatchCode("ROSSI", 970001, "Rossi 10:30-12:00", 970001));
                    Assert.Equal("Rossi F., ", service.GetNameByMatchCode("rossi", 970001, "Rossi 10:30-12:00", 970001));

                    var parts = ts_evt.aktConnection.Load("SELECT VonZeit, BisZeit FROM Besetzung WHERE AuffNr = 970001", r => Tuple.Create(r.GetDateTime(0), r.GetDateTime(1)));
                    Assert.Equal(new[] { Tuple.Create(new DateTime(2036, 3, 10, 10, 30, 0), new DateTime(2036, 3, 10, 12, 0, 0)) }, parts);
                });
            });
        }
    }
}
