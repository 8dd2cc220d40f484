/*
 * Integration tests that start the program, write a fixed set of plan rows straight into its
 * database through SQL, and then run export profiles against them. Each test calls InsertPlanData
 * first and then usually CreateProfile, so every export reads the same activity, production, role
 * and cast. Most tests run the profile through ExportTask or the job service, read the files from
 * the profile's resolved export path, and delete that folder afterwards. The work happens inside a
 * Result lambda that passes its strings to Hand, and the assertions afterwards expect result[i] to
 * be the i-th string handed out. All rows use keys from 920000 upward and profile names starting
 * with "test ", so each run can remove what earlier runs left behind.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Jalbeno.Core;
using Jalbeno.Core.InversionOfControl;
using Jalbeno.Core.Jobs;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Plan;
using Jalbeno.Export;
using Jalbeno.Tests.Start;
using Jalbeno.Framework.Tools;
using Xunit;
using static Jalbeno.Tests.Start.ProgramWindow;

namespace Jalbeno.Tests.Export
{
    /// <summary>
    /// The export module (014) and its providers (015, 016) in the started program: profiles made and
    /// run against the rows the tests put into the database of db/create (keys 920000-929999).
    /// </summary>
    [Collection(ProgramStart.Collection)]
    public class ExportTests
    {
        /// <summary>
        /// Both the export period and the cast period of every profile made by CreateProfile are
        /// set to this range. The activity inserted on the ninth lies inside it, so it and its cast
        /// are exported.
        /// </summary>
        private static readonly Zeitraum May = new Zeitraum(new DateTime(2032, 5, 1), new DateTime(2032, 5, 31));

        /// <summary>A season, a stage, a production with a role, an activity of it in May 2032 and its cast.</summary>
        internal static void InsertPlanData()
        {
            // TestRows.Delete takes "Table:KeyColumn" pairs and removes the rows whose keys lie in
            // the 920000-929999 range. Every table written below is listed, so re-running the
            // method does not hit duplicate keys.
            TsDBA db = ts_evt.aktConnection;
            TestRows.Delete(db, 920000, 929999, "Auff:AuffNr", "AuffTyp:AuffTNr", "Typ:TypID", "Spielzeit:SpzNr", "Stueck:SNr", "StueckeSpielzeit:StueckeSPZID", "Buehne:Nr", "BesetzungStd:Rolleid", "Personal:PersNr", "Besetzung:CastId", "Pressetext:AuffNr", "AuffDetails:AuffNr", "RolleLeitung:RollenLtgID", "ModuleGroup:GruppeID", "Anrede:AnredeID", "PlanExport:PlanExportID");
            // Profiles saved by CreateProfile get their keys from GetNew, not from the test range,
            // so they are removed by their "test " name prefix instead.
            db.ExecuteNonQuery("DELETE FROM PlanExport WHERE Bezeichnung LIKE 'test %'");
            db.ExecuteNonQuery("INSERT INTO Spielzeit (SpzNr, Name, Start, Ende, IsRehearsalSeason) VALUES (920001, '2031/32', @p0, @p1, FALSE)", new DateTime(2031, 8, 1), new DateTime(2032, 7, 31));
            // BaseCategory is a flag set: the two categories are OR-ed together and stored as a
            // long.
            db.ExecuteNonQuery("INSERT INTO AuffTyp (AuffTNr, Name, CategoryID, BaseCategory) VALUES (920001, 'Vorstellung', 1, @p0)",
                (long)(ts_DataAuffTyp_C.ts_BaseCategorys.Vorstellung | ts_DataAuffTyp_C.ts_BaseCategorys.OwnProduction));
            db.ExecuteNonQuery("INSERT INTO Buehne (Nr, Name) VALUES (920001, 'Grosses Haus')");
            db.ExecuteNonQuery("INSERT INTO Typ (TypID, Name) VALUES (920001, 'Oper')");
            // TypID 920001 points at the Typ row inserted just above, so that row must exist
            // before the production refers to it.
            db.ExecuteNonQuery("INSERT INTO Stueck (SNr, Originaltitel, Aktiv, WebPublish, TypID) VALUES (920001, 'Tosca', TRUE, TRUE, 920001)");
            // Links production 920001 to season 920001, whose span covers the activity's date.
            db.ExecuteNonQuery("INSERT INTO StueckeSpielzeit (StueckeSPZID, ProductionId, SeasonId) VALUES (920001, 920001, 920001)");
            db.ExecuteNonQuery("INSERT INTO RolleLeitung (RollenLtgID, Rolle) VALUES (920001, 'Solisten')");
            db.ExecuteNonQuery("INSERT INTO ModuleGroup (GruppeID, Name, Modul, Publish, Aktiv) VALUES (920001, 'Oper', @p0, TRUE, TRUE)", (int)ts_Module.Production);
            // The role belongs to production 920001 and refers to the RolleLeitung and ModuleGroup
            // rows above. Its RoleExport text is the role name the exports can write.
            db.ExecuteNonQuery("INSERT INTO BesetzungStd (Rolleid, Snr, RoleExport, Publish, RolleLtgID, GruppeID) VALUES (920001, 920001, 'Floria Tosca', TRUE, 920001, 920001)");
            db.ExecuteNonQuery("INSERT INTO Anrede (AnredeID, Name) VALUES (920001, 'Frau')");
            db.ExecuteNonQuery("INSERT INTO Personal (PersNr, Vorname, Nachname, AnredeID) VALUES (920001, 'Floria', 'Rossi', 920001)");
            // The activity of production 920001 runs from 19:30 to 22:00 on the ninth. ZrNr 920001
            // is matched by Buehne 920001, the same way the stage filter test pairs ZrNr 920002
            // with its 'Studio' row.
            db.ExecuteNonQuery("INSERT INTO Auff (AuffNr, Datum, VonZeit, BisZeit, AuffTNr, Snr, ZrNr) VALUES (920001, @p0, @p1, @p2, 920001, 920001, 920001)",
                new DateTime(2032, 5, 9), new DateTime(2032, 5, 9, 19, 30, 0), new DateTime(2032, 5, 9, 22, 0, 0));
            db.ExecuteNonQuery("INSERT INTO Pressetext (AuffNr, Originaltitel, Komponist) VALUES (920001, 'Tosca', 'Puccini')");
            // StartWeb lies well before the export period, and PublishWeb is TRUE, so the activity
            // is marked for publishing.
            db.ExecuteNonQuery("INSERT INTO AuffDetails (AuffNr, StartWeb, PublishWeb) VALUES (920001, @p0, TRUE)", new DateTime(2020, 1, 1));
            // The cast row ties activity, role and person together at position 1. This is the row
            // that casts.csv and the PersonId checks look for.
            db.ExecuteNonQuery("INSERT INTO Besetzung (CastId, AuffNr, RolleId, PersNr, Pos, Publish) VALUES (920001, 920001, 920001, 920001, 1, TRUE)");
            // The rows were written through plain SQL, so the cache is cleared to make later
            // lookups read them fresh.
            ts_evt.BasicCache.Clear();
        }

        /// <summary>A saved profile of the provider that writes into a new folder.</summary>
        internal static ts_DataPlanExport CreateProfile(string name, string providerId)
        {
            // GetNew gives an unsaved profile. Save at the end writes it to the database, which
            // the tests that reload a profile by name depend on.
            IExportManager manager = Dependency.Resolve<IExportManager>();
            ts_DataPlanExport profile = manager.GetNew();
            profile.Bezeichnung = name;
            profile.ExportClass = providerId;
            profile.Bereich = "Spielplan";
            // A fresh 32-hex-digit GUID in the folder name gives each profile its own folder under
            // the temp path, so the files of one run never mix with those of another.
            profile.ExportPfad = Path.Combine(Path.GetTempPath(), "jalbeno-export-" + Guid.NewGuid().ToString("N"));
            profile.ExportPeriod = May;
            profile.ExportCastData = true;
            profile.CastExportPeriod = May;
            profile.Save();
            return profile;
        }

        /// <summary>
        /// Checks that the Export menu has its five entries in order and that its first entry opens
        /// the dialog listing the saved profiles.
        /// </summary>
        [Fact]
        public void ExportMenuOfTheMainWindowOpensTheExportDialog()
        {
            string[] result = Result(() =>
            {
                IShell shell = ProgramStart.Start(new RecordingMessageService());
                // This is set before the profile and window code runs, so the forms behave as in
                // the running program.
                DesignUtilities.InDesignMode = false; // as Program.Main sets it
                InsertPlanData();
                CreateProfile("test menu", "Jalbeno - CSV v1.9");
                string entries = null, profiles = null;
                bool dialogShown = false;
                WithMainWindow(shell, window =>
                {
                    ToolStripMenuItem menu = (ToolStripMenuItem)window.MainMenuStrip.Items["mainmenu.export"];
                    entries = menu.Text + ":" + string.Join(",", menu.DropDownItems.Cast<ToolStripItem>().Select(i => i.Name));
                    // The handler is registered before the click below, because the click itself
                    // opens the dialog. Closing it from the handler lets PerformClick return.
                    WhenShown<Jalbeno.Export.Forms.DispoExportDialog>(dialog =>
                    {
                        dialogShown = true;
                        var list = (ComboBox)dialog.Controls["cboExport"];
                        // GetItemText gives the text each profile shows in the combo box, which is
                        // what result[2] is split on.
                        profiles = string.Join(",", list.Items.Cast<object>().Select(list.GetItemText));
                        dialog.Close();
                    });
                    menu.DropDownItems["mainmenu.export.showexportdispodatadialog"].PerformClick();
                });
                Hand(entries, dialogShown.ToString(), profiles);
            });

            // The expected string is the menu text, a colon, then the item names in menu order,
            // separator included. Adding, removing or reordering an entry breaks this equality.
            Assert.Equal("Export:mainmenu.export.showexportdispodatadialog,mainmenu.export.showexportwagedatadialog,mainmenu.export.runexportviewerseparator,mainmenu.export.runexportviewer,mainmenu.export.showorderexportdialog", result[0]);
            Assert.Equal("True", result[1]);
            Assert.Contains("test menu", result[2].Split(','));
        }

        /// <summary>
        /// Runs the CSV 1.9 provider through ExportTask and checks that the activity, production
        /// and cast files, plus a metaData.xml that names every table, are written.
        /// </summary>
        [Fact]
        public void CsvProfileRunWritesTheActivitiesProductionsAndCastsOfTheDatabase()
        {
            string[] files = Result(() =>
            {
                ProgramStart.Start(new RecordingMessageService());
                InsertPlanData();
                // The provider is looked up by its Id, and csv.Id is passed on as the profile's
                // ExportClass.
                IActivityExport csv = Dependency.Resolve<IExportManager>().GetActivityExport("Jalbeno - CSV v1.9");
                ts_DataPlanExport profile = CreateProfile("test csv", csv.Id);

                new ExportTask(profile).Run();

                // GetResolvedExportPath is read again rather than using ExportPfad, because the
                // files land wherever the profile resolves its path to.
                string folder = profile.GetResolvedExportPath();
                Hand(File.ReadAllText(Path.Combine(folder, "activities.csv")), File.ReadAllText(Path.Combine(folder, "productions.csv")),
                     File.ReadAllText(Path.Combine(folder, "casts.csv")), File.Exists(Path.Combine(folder, "metaData.xml")).ToString(),
                     File.ReadAllText(Path.Combine(folder, "metaData.xml")));
                Directory.Delete(folder, true);
            });

            // The activity row carries the keys of the inserted rows, then the date as yyyy-MM-dd
            // and the start and end as HH:mm.
            Assert.Contains("\"920001\",\"920001\",\"920001\",\"920001\",\"2032-05-09\",\"19:30\",\"22:00\"", files[0]);
            Assert.Contains("\"920001\",\"Tosca\"", files[1]);
            Assert.Contains("\"920001\"", files[2]);
            Assert.Equal("True", files[3]);
            // The tables are named in metaData.xml, each of them (the ExportViewer lists them by these names).
            Assert.Contains("Culture=\"en\" Value=\"Productions\"", files[4]);
            // The query selects the Name of every CsvFile element that lacks LocalizedNames. An
            // empty result means each file has them, and on failure xUnit lists the names that do
            // not.
            Assert.Empty(System.Xml.Linq.XDocument.Parse(files[4]).Root.Elements("CsvFile").Where(f => f.Element("LocalizedNames") == null).Select(f => (string)f.Attribute("Name")));
        }

        /// <summary>
        /// Runs the same CSV export under cultures whose default date and time formats differ, and
        /// expects the invariant yyyy-MM-dd and HH:mm text every time.
        /// </summary>
        [Fact]
        public void CsvActivityDateAndTimesKeepTheirFormatUnderAThaiOrFinnishCulture()
        {
            string[] files = Result(() =>
            {
                ProgramStart.Start(new RecordingMessageService());
                InsertPlanData();
                var culture = System.Threading.Thread.CurrentThread.CurrentCulture;
                Hand(new[] { "th-TH", "fi-FI" }.Select(name =>
                {
                    ts_DataPlanExport profile = CreateProfile("test csv " + name, "Jalbeno - CSV v1.9");
                    // Only the export itself runs under the changed culture. The finally block
                    // restores the old one even if Run throws, so later code on this thread does
                    // not inherit th-TH or fi-FI.
                    System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo(name);
                    try
                    {
                        new ExportTask(profile).Run();
                    }
                    finally
                    {
                        System.Threading.Thread.CurrentThread.CurrentCulture = culture;
                    }
                    // The file is read after the culture is restored. Only how it was written
                    // depends on the culture.
                    string text = File.ReadAllText(Path.Combine(profile.GetResolvedExportPath(), "activities.csv"));
                    Directory.Delete(profile.GetResolvedExportPath(), true);
                    return text;
                }).ToArray());
            });

            // Buddhist years (2575) under th-TH, "19.30" under fi-FI.
            Assert.Contains("\"920001\",\"920001\",\"920001\",\"920001\",\"2032-05-09\",\"19:30\",\"22:00\"", files[0]);
            // files[1] is the fi-FI run, where the default time would use a dot, so "19:30" shows
            // the separator is fixed.
            Assert.Contains("\"920001\",\"920001\",\"920001\",\"920001\",\"2032-05-09\",\"19:30\",\"22:00\"", files[1]);
        }

        /// <summary>
        /// The XML 9.0 provider writes a file named after the profile and ".xml", holding the
        /// production with its activity and cast.
        /// </summary>
        [Fact]
        public void XmlProfileRunWritesTheProductionWithItsActivityAndCast()
        {
            string xml = Result(() =>
            {
                ProgramStart.Start(new RecordingMessageService());
                InsertPlanData();
                ts_DataPlanExport profile = CreateProfile("test xml", "Jalbeno XML v9.0");

                new ExportTask(profile).Run();

                string file = Path.Combine(profile.GetResolvedExportPath(), "test xml.xml");
                Hand(File.ReadAllText(file));
                Directory.Delete(profile.GetResolvedExportPath(), true);
            })[0];

            Assert.Contains("<Production ProductionId=\"920001\" Title=\"Tosca\"", xml);
            Assert.Contains("ActivityId=\"920001\"", xml);
            Assert.Contains("PersonId=\"920001\"", xml);
        }

        /// <summary>
        /// With four alternates on the default cast and the fourth one locked, version 2.0 must
        /// list the free ones and leave out the locked one.
        /// </summary>
        [Fact]
        public void XmlVersion2LeavesOutTheLockedFourthAlternateOfTheDefaultCast()
        {
            string xml = Result(() =>
            {
                ProgramStart.Start(new RecordingMessageService());
                InsertPlanData();
                TsDBA db = ts_evt.aktConnection;
                // Removes leftovers of an earlier run from the two extra tables before inserting
                // into them. The same call at the end of the lambda removes this test's rows
                // again.
                TestRows.Delete(db, 920000, 929999, "BesetzungStdSoli:BesetzungStdSoliID", "StueckeTeil:ProductionPartId");
                // A production part whose parent and child are both production 920001.
                db.ExecuteNonQuery("INSERT INTO StueckeTeil (ProductionPartId, ParentProductionId, ChildProductionId) VALUES (920001, 920001, 920001)");
                db.ExecuteNonQuery("INSERT INTO Personal (PersNr, Vorname, Nachname) VALUES (920002, 'Anna', 'Bianchi'), (920003, 'Carla', 'Verdi'), (920004, 'Dora', 'Neri')");
                // Alternates 1 to 3 are free, the fourth is locked.
                db.ExecuteNonQuery("INSERT INTO BesetzungStdSoli (BesetzungStdSoliID, RolleID, Snr, SpzNr, PersNr1, PersNr2, PersNr3, PersNr4, IsPerson4Locked) VALUES (920001, 920001, 920001, 920001, 920001, 920002, 920003, 920004, TRUE)");
                ts_DataPlanExport profile = CreateProfile("test xml2", "Jalbeno XML v2.0");

                new ExportTask(profile).Run();

                string file = Path.Combine(profile.GetResolvedExportPath(), "test xml2.xml");
                Hand(File.ReadAllText(file));
                Directory.Delete(profile.GetResolvedExportPath(), true);
                TestRows.Delete(db, 920000, 929999, "BesetzungStdSoli:BesetzungStdSoliID", "StueckeTeil:ProductionPartId");
            })[0];

            // Only the text from the first DefaultCastList element on is searched, so person
            // 920003 appearing elsewhere in the file cannot satisfy the check.
            string defaultCast = xml.Substring(xml.IndexOf("<DefaultCastList", StringComparison.Ordinal));
            Assert.Contains("PersonId=\"920003\"", defaultCast);
            Assert.DoesNotContain("PersonId=\"920004\"", defaultCast);
        }

        /// <summary>
        /// Turns the activity into a guest performance with a remark and no press text, then checks
        /// that each XML version from 6.0 to 9.0 writes the remark as the title once.
        /// </summary>
        [Fact]
        public void XmlVersions6To9WriteTheTitleOfAGuestActivityWithoutPressTextOnce()
        {
            string[] titles = Result(() =>
            {
                ProgramStart.Start(new RecordingMessageService());
                InsertPlanData();
                TsDBA db = ts_evt.aktConnection;
                // Changes the production's Type to 1. Together with the remark and the deleted
                // press text below, this sets up the case the test name describes.
                db.ExecuteNonQuery("UPDATE Stueck SET Type = 1 WHERE SNr = 920001");
                // version 7 exports only the activity types of its base categories, VP among them
                db.ExecuteNonQuery("UPDATE AuffTyp SET BaseCategory = @p0 WHERE AuffTNr = 920001",
                    (long)(ts_DataAuffTyp_C.ts_BaseCategorys.Vorstellung | ts_DataAuffTyp_C.ts_BaseCategorys.OwnProduction | ts_DataAuffTyp_C.ts_BaseCategorys.VP));
                db.ExecuteNonQuery("UPDATE Auff SET Bemerkung = 'Gastspiel Wien' WHERE AuffNr = 920001");
                // Without a Pressetext row, the title has to come from somewhere other than the
                // press text.
                db.ExecuteNonQuery("DELETE FROM Pressetext WHERE AuffNr = 920001");
                // The updates bypass the cache, so it is cleared again before any export reads
                // these rows.
                ts_evt.BasicCache.Clear();
                Hand(new[] { "6.0", "7.0", "8.0", "9.0" }.Select(version =>
                {
                    ts_DataPlanExport profile = CreateProfile("test guest " + version, "Jalbeno XML v" + version);
                    // version 9 exports activities without a press text only when told so
                    ExtendedFilterSettingsHelper.SetSettings(profile, new ExtendedFilterSettings { EvaluateActivityNotInPress = false });
                    profile.Save();
                    new ExportTask(profile).Run();
                    var activity = System.Xml.Linq.XDocument.Load(Path.Combine(profile.GetResolvedExportPath(), "test guest " + version + ".xml"))
                        .Descendants("Activity").First(a => (string)a.Attribute("ActivityId") == "920001");
                    Directory.Delete(profile.GetResolvedExportPath(), true);
                    // The Title values are joined with "|", so a title written twice would show as
                    // "6.0:Gastspiel Wien|Gastspiel Wien" and fail the equality below.
                    return version + ":" + string.Join("|", activity.Elements("Title").Select(t => t.Value));
                }).ToArray());
            });

            Assert.Equal(new[] { "6.0:Gastspiel Wien", "7.0:Gastspiel Wien", "8.0:Gastspiel Wien", "9.0:Gastspiel Wien" }, titles);
        }

        /// <summary>
        /// A local FTP server receives the zipped export. The test checks the zip's name in the
        /// export folder and that the uploaded archive holds activities.csv.
        /// </summary>
        [Fact]
        public void ZippedExportIsUploadedByFtp()
        {
            using (var server = new LocalFtpServer("jalbeno", "secret"))
            {
                // The port goes to a file beside ResultFile. The lambda reads it back from that
                // file rather than from the server object, and the file is deleted once Result
                // returns.
                File.WriteAllText(ResultFile + ".port", server.Port.ToString());
                string[] result = Result(() =>
                {
                    ProgramStart.Start(new RecordingMessageService());
                    InsertPlanData();
                    ts_DataPlanExport profile = CreateProfile("test zip", "Jalbeno - CSV v1.9");
                    profile.ZipSettings.ZipFiles = true;
                    profile.ZipSettings.ZipName = "plan.zip";
                    profile.FtpSettings.UploadFile = true;
                    profile.FtpSettings.FtpServer = "127.0.0.1:" + File.ReadAllText(ResultFile + ".port");
                    profile.FtpSettings.FtpDirectory = "in";
                    profile.FtpSettings.FtpUser = "jalbeno";
                    // The password is stored on the profile in the form ts_Crypto.Encrypt
                    // produces.
                    profile.FtpSettings.FtpPassword = ts_Crypto.Encrypt("secret");
                    profile.Save();

                    // The profile is reloaded from the database by name, so the zip and FTP
                    // settings are used as they were saved, not as they sit on the object in
                    // memory.
                    new ExportTask(ts_DataPlanExport_C_ByName("test zip")).Run();

                    // Only .zip files are listed, so result[0] is exactly "plan.zip" when a single
                    // archive with the configured name was written.
                    Hand(string.Join(",", Directory.GetFiles(profile.GetResolvedExportPath()).Select(Path.GetFileName).Where(f => f.EndsWith(".zip"))));
                    Directory.Delete(profile.GetResolvedExportPath(), true);
                });

                File.Delete(ResultFile + ".port");
                Assert.Equal("plan.zip", result[0]);
                byte[] zip;
                // The received files are read while holding the lock on server.Files. Single
                // requires exactly one upload whose name ends with plan.zip.
                lock (server.Files) zip = server.Files.Single(f => f.Key.EndsWith("plan.zip")).Value;
                // The uploaded bytes are opened as a zip from memory, so the check covers what the
                // server received, not the local file.
                using (var archive = new ICSharpCode.SharpZipLib.Zip.ZipFile(new MemoryStream(zip)))
                    Assert.NotNull(archive.GetEntry("activities.csv"));
            }
        }

        /// <summary>The profile as the database holds it.</summary>
        internal static ts_DataPlanExport ts_DataPlanExport_C_ByName(string name)
        {
            // Single throws if no profile or more than one profile has this name. The name-based
            // delete in InsertPlanData keeps "test " names from piling up across runs.
            return new ts_DataPlanExport_C(ts_evt.aktConnection, name).Single();
        }

        /// <summary>
        /// Starts the job service with the program's own arguments plus "/export" and a profile
        /// name, then checks that the named profile wrote its activities file.
        /// </summary>
        [Fact]
        public void ExportJobRunsTheNamedProfileInConsoleMode()
        {
            string[] result = Result(() =>
            {
                ProgramStart.Start(new RecordingMessageService());
                InsertPlanData();
                ts_DataPlanExport profile = CreateProfile("test job", "Jalbeno - CSV v1.9");

                Dependency.Resolve<IJobService>().RunJobs(ProgramStart.Arguments.Concat(new[] { "/export", "test job" }).ToArray());

                Hand(File.Exists(Path.Combine(profile.GetResolvedExportPath(), "activities.csv")).ToString());
                Directory.Delete(profile.GetResolvedExportPath(), true);
            });

            Assert.Equal("True", result[0]);
        }

        /// <summary>
        /// result[0] is the GARLATOR file and result[1] the Eventim file, in the order of the id
        /// array. Each provider writes "test &lt;id&gt;.xml".
        /// </summary>
        [Fact]
        public void GarlatorAndEventimProvidersWriteTheActivityOfTheProduction()
        {
            string[] result = Result(() =>
            {
                ProgramStart.Start(new RecordingMessageService());
                InsertPlanData();
                var texts = new[] { "GARLATOR v1.0", "Eventim v1.0" }.Select(id =>
                {
                    ts_DataPlanExport profile = CreateProfile("test " + id, id);
                    new ExportTask(profile).Run();
                    string text = File.ReadAllText(Path.Combine(profile.GetResolvedExportPath(), "test " + id + ".xml"));
                    Directory.Delete(profile.GetResolvedExportPath(), true);
                    return text;
                }).ToArray();
                Hand(texts);
            });

            Assert.Contains("<production name=\"Tosca\" id=\"920001\">", result[0]);
            Assert.Contains("<date date=\"2032-05-09\" time=\"19:30\" id=\"920001\">", result[0]);
            // Eventim spells the title attribute "Titel", and its activity key is only looked for
            // after the Performances element begins.
            Assert.Contains("<Production ProductionId=\"920001\" Titel=\"Tosca\">", result[1]);
            Assert.Contains("920001", result[1].Substring(result[1].IndexOf("<Performances", StringComparison.Ordinal)));
        }

        /// <summary>
        /// For each of the three formats, a Plan row with one column for AuffNr is attached to the
        /// profile, and the flex provider is called directly through DoExport.
        /// </summary>
        [Fact]
        public void FlexExportWritesThePlannedColumnsAsCsvHtmlAndRtf()
        {
            string[] result = Result(() =>
            {
                ProgramStart.Start(new RecordingMessageService());
                InsertPlanData();
                TsDBA db = ts_evt.aktConnection;
                Hand(new[] { 2, 5, 1 }.Select(format =>
                {
                    ts_DataPlanExport profile = CreateProfile("test flex " + format, "Jalbeno flex v1.0");
                    profile.ExportFormat = format;
                    profile.Save();
                    // The plan belongs to this profile through its PlanExportID. Its Bemerkung
                    // holds the full name of the data class whose rows fill the plan.
                    db.ExecuteNonQuery("INSERT INTO Plan (PlanExportID, Bezeichnung, Bemerkung) VALUES (@p0, 'Termine', 'Jalbeno.DataClasses.Dispo.ts_DataAuff')", profile.PlanExportID);
                    // The column is added by looking up the PlanID of the plan just inserted for
                    // this profile.
                    db.ExecuteNonQuery("INSERT INTO PlanSpalte (PlanID, Ueberschrift) SELECT PlanID, 'AuffNr' FROM Plan WHERE PlanExportID = @p0", profile.PlanExportID);

                    string[] files = Dependency.Resolve<IExportManager>().GetActivityExport(profile.ExportClass).DoExport(profile).ExportedFiles;
                    // Builds the text from the exported file names joined with "|", a colon, and
                    // then the contents of all files, so the key can be found in any of them.
                    string text = string.Join("|", files.Select(Path.GetFileName)) + ":" + string.Concat(files.Select(File.ReadAllText));
                    // The column rows are deleted before their Plan row, since the column rows are
                    // found by that plan's PlanID.
                    db.ExecuteNonQuery("DELETE FROM PlanSpalte WHERE PlanID IN (SELECT PlanID FROM Plan WHERE PlanExportID = @p0)", profile.PlanExportID);
                    db.ExecuteNonQuery("DELETE FROM Plan WHERE PlanExportID = @p0", profile.PlanExportID);
                    Directory.Delete(profile.GetResolvedExportPath(), true);
                    return text;
                }).ToArray());
            });

            Assert.Contains("920001", result[0]);
            Assert.Contains("920001", result[1]);
            Assert.Contains("920001", result[2]);
        }

        /// <summary>
        /// Adds a second stage with two activities on it and narrows both the stage list and the
        /// cast period. Only those activities, and only the cast inside the cast period, should be
        /// exported.
        /// </summary>
        [Fact]
        public void StageFilterAndCastPeriodOfTheProfileNarrowTheCsvExport()
        {
            string[] result = Result(() =>
            {
                ProgramStart.Start(new RecordingMessageService());
                InsertPlanData();
                TsDBA db = ts_evt.aktConnection;
                db.ExecuteNonQuery("INSERT INTO Buehne (Nr, Name) VALUES (920002, 'Studio')");
                // Activity 920002 is on the twentieth and 920003 on the tenth, both on stage
                // 920002. The cast period set below starts on the fifteenth, so only 920002's cast
                // falls inside it.
                db.ExecuteNonQuery("INSERT INTO Auff (AuffNr, Datum, AuffTNr, Snr, ZrNr) VALUES (920002, @p0, 920001, 920001, 920002), (920003, @p1, 920001, 920001, 920002)",
                    new DateTime(2032, 5, 20), new DateTime(2032, 5, 10));
                db.ExecuteNonQuery("INSERT INTO Pressetext (AuffNr, Originaltitel) VALUES (920002, 'Tosca'), (920003, 'Tosca')");
                db.ExecuteNonQuery("INSERT INTO Besetzung (CastId, AuffNr, RolleId, PersNr, Pos, Publish) VALUES (920002, 920002, 920001, 920001, 1, TRUE), (920003, 920003, 920001, 920001, 1, TRUE)");
                ts_DataPlanExport profile = CreateProfile("test filter", "Jalbeno - CSV v1.9");
                profile.CastExportPeriod = new Zeitraum(new DateTime(2032, 5, 15), new DateTime(2032, 5, 31));
                profile.Save();
                // Stages are given as key strings. The profile is saved again after the helper so
                // the filter is stored along with the changed cast period.
                ExtendedFilterSettingsHelper.SetSettings(profile, new ExtendedFilterSettings { UseStagesFilter = true, Stages = new System.Collections.Generic.List<string> { "920002" } });
                profile.Save();

                // The reloaded profile has to carry both the stage filter and the cast period, or
                // activity 920001 on the first stage would show up.
                new ExportTask(ts_DataPlanExport_C_ByName("test filter")).Run();

                string folder = profile.GetResolvedExportPath();
                Hand(File.ReadAllText(Path.Combine(folder, "activities.csv")), File.ReadAllText(Path.Combine(folder, "casts.csv")), File.ReadAllText(Path.Combine(folder, "stages.csv")));
                Directory.Delete(folder, true);
            });

            // Only the activities on the chosen stage, and of their casts only the one in the cast period.
            Assert.DoesNotContain("\"920001\",\"920001\",\"920001\"", result[0]);
            Assert.Contains("\"920002\",\"920001\",\"920002\"", result[0]);
            Assert.Contains("\"920003\",\"920001\",\"920002\"", result[0]);
            // Activity 920003's cast lies before the cast period, so no row with its key may
            // appear in casts.csv.
            Assert.Contains("\"920002\",\"920001\",\"920001\"", result[1]);
            Assert.DoesNotContain("\"920003\"", result[1]);
            Assert.Contains("\"920002\",\"Studio\"", result[2]);
            // stages.csv follows the stage filter too: it lists Studio but not the first stage.
            Assert.DoesNotContain("Grosses Haus", result[2]);
        }

        /// <summary>
        /// Opens the edit dialog for a CSV profile. It checks the tab pages, that no field of any
        /// page lies outside the page, and that FTP and zip values entered in the dialog are saved.
        /// </summary>
        [Fact]
        public void EditDialogShowsEveryFieldOfItsPagesAndSavesWhatIsFilledIn()
        {
            string[] result = Result(() =>
            {
                ProgramStart.Start(new RecordingMessageService());
                InsertPlanData();
                ts_DataPlanExport profile = CreateProfile("test edit", "Jalbeno - CSV v1.9");
                DesignUtilities.InDesignMode = false; // as Program.Main sets it
                using (var dialog = new Jalbeno.Export.Forms.frmEditExport(profile))
                {
                    dialog.Show();
                    var tabs = (TabControl)dialog.Controls.Find("tcExportSettings", true).Single();
                    var outside = new System.Collections.Generic.List<string>();
                    foreach (TabPage page in tabs.TabPages)
                    {
                        // Each page is selected, and the pending messages are processed, so its
                        // controls are laid out before their positions are read.
                        tabs.SelectedTab = page;
                        Application.DoEvents();
                        // Every field of the page lies inside the page at the dialog's own size.
                        Func<Control, System.Collections.Generic.IEnumerable<Control>> fields = null;
                        // The delegate is declared as null first so the lambda can call itself.
                        // Labels, check boxes, text and combo boxes, tree views and childless
                        // controls count as fields, and any other container is searched further.
                        fields = c => c.Controls.Cast<Control>().SelectMany(f => f is Label || f is CheckBox || f is TextBox || f is ComboBox || f is TreeView || f.Controls.Count == 0 ? new[] { f } : fields(f));
                        // Each field's own rectangle is mapped to screen and back into page
                        // coordinates. If it is not fully inside the page's client area,
                        // "Page.FieldName" is recorded, and result[2] must stay empty.
                        outside.AddRange(fields(page).Where(f => !page.ClientRectangle.Contains(page.RectangleToClient(f.RectangleToScreen(f.ClientRectangle)))).Select(f => page.Text + "." + f.Name));
                    }
                    string pages = string.Join(",", tabs.TabPages.Cast<TabPage>().Select(t => t.Text));
                    ((CheckBox)dialog.Controls.Find("chkFtpUpload", true).Single()).Checked = true;
                    Control server = dialog.Controls.Find("txtFtpServer", true).Single();
                    server.Text = "ftp.example.org";
                    // WriteValue pushes the control's value into the bound profile. The zip fields
                    // below get the same call, so OK saves what was typed.
                    server.DataBindings["Text"].WriteValue(); // as leaving the field does
                    var zip = (CheckBox)dialog.Controls.Find("chkZipFiles", true).Single();
                    zip.Checked = true;
                    zip.DataBindings["Checked"].WriteValue();
                    Control zipName = dialog.Controls.Find("txtZipFileName", true).Single();
                    zipName.Text = "plan.zip";
                    zipName.DataBindings["Text"].WriteValue();
                    ((Button)dialog.Controls["btnOk"]).PerformClick();
                    // The saved state is read from the database, so the assertions see what OK
                    // stored, not what sits in the dialog's object.
                    ts_DataPlanExport saved = ts_DataPlanExport_C_ByName("test edit");
                    Hand(dialog.Text, pages, string.Join(",", outside),
                         saved.FtpSettings.UploadFile + " " + saved.FtpSettings.FtpServer + " " + (saved.FtpSettings.UseProxy == ts_DataPlanExport.ProxyUsage.Never),
                         saved.ZipSettings.ZipFiles + " " + saved.ZipSettings.ZipName);
                }
            });

            // The dialog title shows the provider's display name, which carries an extra version
            // digit compared with the stored ExportClass.
            Assert.Equal("Export 'test edit' (Jalbeno - CSV v1.9.3)", result[0]);
            Assert.Equal("General,Filter,FTP", result[1]);
            Assert.Equal(string.Empty, result[2]);
            Assert.Equal("True ftp.example.org True", result[3]); // "no proxy" uploads straight to the server
            Assert.Equal("True plan.zip", result[4]);
        }

        /// <summary>
        /// Clicks "new export" on the export dialog. A timer drives the create dialog and then the
        /// edit form, and the test checks that the new profile stores the chosen provider's Id and
        /// becomes the selected profile.
        /// </summary>
        [Fact]
        public void NewProfileIsMadeForTheProviderChosenByName()
        {
            string[] result = Result(() =>
            {
                ProgramStart.Start(new RecordingMessageService());
                DesignUtilities.InDesignMode = false; // as Program.Main sets it
                InsertPlanData();
                string providers = null;
                var timer = new Timer { Interval = 100 };
                // Runs every 100 ms. It fills in and accepts the create dialog while that dialog
                // is open, and once the edit form appears it stops the timer and closes the form,
                // letting the new-export click return.
                timer.Tick += (s, a) =>
                {
                    Form create = Application.OpenForms.OfType<Jalbeno.Core.Forms.Export.CreateExportProfileDialog>().FirstOrDefault();
                    if (create != null)
                    {
                        ListBox list = create.Controls.OfType<ListBox>().Single();
                        providers = string.Join(",", list.Items.Cast<object>().Select(list.GetItemText));
                        create.Controls.OfType<TextBox>().Single().Text = "test new";
                        // The list shows display names such as "v1.9.3". The saved ExportClass is
                        // expected to be the Id "Jalbeno - CSV v1.9".
                        list.SelectedIndex = list.FindStringExact("Jalbeno - CSV v1.9.3");
                        if (list.SelectedIndex < 0)
                            create.Close();
                        ((Button)create.AcceptButton).PerformClick();
                        return;
                    }
                    Form edit = Application.OpenForms.OfType<Jalbeno.Export.Forms.frmEditExport>().FirstOrDefault();
                    if (edit != null)
                    {
                        timer.Stop();
                        edit.Close();
                    }
                };
                timer.Start();
                using (var dialog = Dependency.Resolve<Jalbeno.Export.Forms.DispoExportDialog>())
                {
                    dialog.Show();
                    ((Button)dialog.Controls["cmdNewExport"]).PerformClick();
                    // After the click returns, the profile "test new" must exist in the database
                    // and be the combo box's current text.
                    Hand(providers, ts_DataPlanExport_C_ByName("test new").ExportClass, dialog.Controls["cboExport"].Text);
                }
            });

            Assert.Contains("Jalbeno - CSV v1.9.3", result[0].Split(','));
            Assert.Equal("Jalbeno - CSV v1.9", result[1]);
            Assert.Equal("test new", result[2]);
        }

        /// <summary>
        /// Every registered activity export except the flex one is run through DoExport. Each must
        /// produce at least one existing file without throwing.
        /// </summary>
        [Fact]
        public void EveryCsvAndXmlFormatWritesItsFiles()
        {
            string[] result = Result(() =>
            {
                ProgramStart.Start(new RecordingMessageService());
                InsertPlanData();
                var failures = new System.Collections.Generic.List<string>();
                // The flex provider is left out here. Its own test gives it Plan and PlanSpalte
                // rows first.
                foreach (IActivityExport export in Dependency.Resolve<IExportManager>().GetRegisteredActivityExports().Where(e => e.Name != "Jalbeno flex"))
                {
                    ts_DataPlanExport profile = CreateProfile("test " + export.Id, export.Id);
                    try
                    {
                        // Any counts: it is enough that one of the reported files really exists.
                        if (!export.DoExport(profile).ExportedFiles.Any(File.Exists))
                            failures.Add(export.Id + ": no file");
                    }
                    catch (Exception exception)
                    {
                        // Failures are collected instead of asserted at once, so a single run
                        // names every failing provider along with its full exception text.
                        failures.Add(export.Id + ": " + exception);
                    }
                    // A provider that failed early may not have created its folder, so the delete
                    // only runs when the folder exists.
                    if (Directory.Exists(profile.GetResolvedExportPath()))
                        Directory.Delete(profile.GetResolvedExportPath(), true);
                }
                Hand(string.Join("\n", failures));
            });

            Assert.Equal(string.Empty, result[0]);
        }

        /// <summary>
        /// With logging of failed exports turned on, running the job for a profile that does not
        /// exist must log an error that names the job and the export argument.
        /// </summary>
        [Fact]
        public void ExportJobWritesItsFailureToTheLogWhenTheOptionsAskForIt()
        {
            string[] result = Result(() =>
            {
                ProgramStart.Start(new RecordingMessageService());
                var settings = Dependency.Resolve<Jalbeno.Core.Settings.ISettingsService>();
                settings.SetGlobalSetting(new ExportNotificationSettings { WriteToLogEnabled = true, WriteToLogCondition = ExportNotifyCondition.ExportFailed });
                var log = new Common.Logging.Simple.CapturingLoggerFactoryAdapter();
                // Log events go to a capturing adapter for the job run. Afterwards the settings
                // are reset and a no-op adapter is set, so later tests do not inherit either.
                Common.Logging.LogManager.Adapter = log;

                // No profile with this name is ever created, so the export job fails.
                Dependency.Resolve<IJobService>().RunJobs(ProgramStart.Arguments.Concat(new[] { "/export", "test missing profile" }).ToArray());

                settings.SetGlobalSetting(new ExportNotificationSettings());
                Common.Logging.LogManager.Adapter = new Common.Logging.Simple.NoOpLoggerFactoryAdapter();
                Hand(string.Join("\n", log.LoggerEvents.Select(e => e.Level + " " + e.RenderedMessage)));
            });

            Assert.Contains("Error Job 'Run Export' failed!", result[0]);
            Assert.Contains("export: test missing profile", result[0]);
        }

        /// <summary>
        /// Starts the export viewer from the menu while the current folder is the temp folder, then
        /// checks that the started process is the viewer from the program folder.
        /// </summary>
        [Fact]
        public void RunExportViewerStartsTheViewerOfTheProgramFolderFromAnyCurrentFolder()
        {
            string[] result = Result(() =>
            {
                IShell shell = ProgramStart.Start(new RecordingMessageService());
                string viewer = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ExportViewer.exe");
                string folder = Environment.CurrentDirectory;
                // IDs of the processes running before the click, so only processes started
                // afterwards are checked.
                var before = new System.Collections.Generic.HashSet<int>(System.Diagnostics.Process.GetProcesses().Select(p => p.Id));
                string started = null;
                WithMainWindow(shell, window =>
                {
                    try
                    {
                        // The current folder is moved away from the program folder so a viewer
                        // found through the current folder would not match. The finally block
                        // restores the folder even if the click throws.
                        Environment.CurrentDirectory = Path.GetTempPath();
                        var menu = (ToolStripMenuItem)window.MainMenuStrip.Items["mainmenu.export"];
                        menu.DropDownItems["mainmenu.export.runexportviewer"].PerformClick();
                        // The new process whose command line names the viewer of the program folder.
                        for (int i = 0; i < 100 && started == null; i++)
                        {
                            // Polls up to 100 times at 100 ms, about ten seconds in all, and stops
                            // as soon as the viewer is found.
                            System.Threading.Thread.Sleep(100);
                            foreach (var process in System.Diagnostics.Process.GetProcesses().Where(p => !before.Contains(p.Id)))
                            {
                                // Reads the command line from /proc/<id>/cmdline. Processes
                                // without that file give null and are skipped.
                                string commandLine = File.Exists("/proc/" + process.Id + "/cmdline") ? File.ReadAllText("/proc/" + process.Id + "/cmdline") : null;
                                if (commandLine != null && commandLine.Contains(viewer))
                                {
                                    started = viewer;
                                    // The matching viewer process is killed once found, so it does
                                    // not outlive the test.
                                    process.Kill();
                                }
                            }
                        }
                    }
                    finally
                    {
                        Environment.CurrentDirectory = folder;
                    }
                });
                Hand(started, viewer);
            });

            // started stays null unless a new process named the full viewer path, so equality with
            // that path shows the viewer of the program folder was started.
            Assert.Equal(result[1], result[0]);
        }
    }
}
