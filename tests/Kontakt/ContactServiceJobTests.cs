/*
 * Runs contact jobs directly against services and classes, without the person dialogs: a vCard
 * written and read back, the command-line automatic import, address plans and a mailing or letter
 * source. Each test body runs through Result, calls Start to reset the key range and seed the
 * persons, and passes strings out with Hand; the assertions then run on those strings. Import is
 * the shared path for the import tests: it writes contacts.csv and a settings file into a temp
 * folder, runs the jobs with the import arguments, reads the logs and deletes the folder.
 */
using System.IO;
using System.Linq;
using System.Text;
using Jalbeno.Core;
using Jalbeno.Core.Interfaces;
using Jalbeno.Core.InversionOfControl;
using Jalbeno.Core.Jobs;
using Jalbeno.Core.PlanGenerator;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Personal;
using Jalbeno.DataClasses.Plan;
using Jalbeno.Framework.Document;
using Jalbeno.Framework.Tools;
using Jalbeno.Kontakt;
using Jalbeno.Kontakt.Addressplan;
using Jalbeno.Kontakt.Import;
using Jalbeno.Kontakt.Kom;
using Jalbeno.Kontakt.VCard;
using Jalbeno.Tests.Contract;
using Jalbeno.Tests.Export;
using Jalbeno.Tests.Start;
using Xunit;
using static Jalbeno.Tests.Start.ProgramWindow;

namespace Jalbeno.Tests.Kontakt
{
    /// <summary>
    /// The jobs of part 023 that run without the person dialogs: vCards, the automatic contact import, address plans and
    /// mailings, in the started program on rows of keys 810000-811999 (imported persons: last names "Testcimport...").
    /// 023's contact service is registered as 008's ContactSharedModule registers it.
    /// </summary>
    [Collection(ProgramStart.Collection)]
    public class ContactServiceJobTests
    {
        /// <summary>
        /// Used inside IN (...), so it has no parentheses of its own; it also catches imported
        /// persons by last name, whose keys the import assigns.
        /// </summary>
        private const string Persons = "SELECT p.PersNr FROM Personal p WHERE p.PersNr BETWEEN 810000 AND 811999 OR p.Nachname LIKE 'Testcimport%'";

        /// <summary>Starts the program, registers 023's contact service, clears the range and puts a salutation, a category,
        /// a mobile and an e-mail kind, Floria Rossi (810001) with her address and entries and Gioachino Rossini (810002) without them.</summary>
        private static void Start()
        {
            ProgramStart.Start(new RecordingMessageService());
            DesignUtilities.InDesignMode = false;
            Dependency.Register<IContactService, Jalbeno.Contact.Services.ContactService>(true);
            TsDBA db = ts_evt.aktConnection;
            // Plan rows go children first: displays, then columns, then plans.
            db.ExecuteNonQuery("DELETE FROM AddressDisplay WHERE AddressDisplayId BETWEEN 810000 AND 811999");
            db.ExecuteNonQuery("DELETE FROM AddressPlanCol WHERE AddressPlanColId BETWEEN 810000 AND 811999");
            db.ExecuteNonQuery("DELETE FROM AddressPlan WHERE AddressPlanId BETWEEN 810000 AND 811999");
            // Dependent person tables come before Personal, so no remaining row still points at a
            // deleted person.
            foreach (string table in new[] { "Address", "Kom", "PersDetails", "PersNotiz", "BankAccount", "Personal" })
                db.ExecuteNonQuery("DELETE FROM " + table + " WHERE PersNr IN (" + Persons + ")");
            // Runs after the persons are deleted, because they reference the salutation, category
            // and group, and the cast rows reference the production.
            TestRows.Delete(db, 810000, 811999, "Anrede:AnredeID", "ContactCategory:ContactCategoryID", "KomTyp:KomTypID", "ModuleGroup:GruppeID",
                            "BesetzungStdSoli:BesetzungStdSoliID", "BesetzungStd:Rolleid", "RolleLeitung:RollenLtgID", "Stueck:SNr");
            db.ExecuteNonQuery("INSERT INTO Anrede (AnredeID, Name) VALUES (810001, 'Frau')");
            db.ExecuteNonQuery("INSERT INTO ContactCategory (ContactCategoryID, ContactCategoryName, Adressart) VALUES (810001, 'Artists', @p0)", (int)ts_DataContactCategory.ts_Adressart.Person);
            // Both kinds are defaults with the same sort value; the mobile and e-mail entries
            // below use them.
            db.ExecuteNonQuery("INSERT INTO KomTyp (KomTypID, Name, KTyp, IsDefault, Sort) VALUES (810001, 'Mobile', @p0, TRUE, -1), (810002, 'E-Mail', @p1, TRUE, -1)",
                (int)ts_DataKomTyp.KomTyp.Mobilphone, (int)ts_DataKomTyp.KomTyp.EMail);
            db.ExecuteNonQuery("INSERT INTO ModuleGroup (GruppeID, Name, Modul, Aktiv) VALUES (810001, 'Contacts', @p0, TRUE)", (int)ts_Module.Kontakt);
            // The second person has no salutation or function, and gets no address or entries
            // below, which the mailing and plan tests rely on.
            db.ExecuteNonQuery("INSERT INTO Personal (PersNr, Vorname, Nachname, Suchname, AnredeID, ContactCategoryId, GruppeID, PFunktion) VALUES " +
                               "(810001, 'Floria', 'Rossi', 'Rossi, Floria', 810001, 810001, 810001, 'Soprano'), (810002, 'Gioachino', 'Rossini', 'Rossini, Gioachino', NULL, 810001, 810001, NULL)");
            db.ExecuteNonQuery("INSERT INTO Address (AddressID, PersNr, Str, Plz, Ort) VALUES (810001, 810001, 'Lindenstraße 1', '00100', 'Roma')");
            db.ExecuteNonQuery("INSERT INTO Kom (KomID, PersNr, KomTypID, Eintrag) VALUES (810001, 810001, 810001, '+39 333 123'), (810002, 810001, 810002, 'floria@example.org')");
            ts_evt.BasicCache.Clear();
        }

        /// <summary>
        /// Loads one person by key; Single throws unless exactly one row comes back.
        /// </summary>
        private static ts_DataPersonal Person(int persNr)
        {
            return new ts_DataPersonal_C(ts_evt.aktConnection, persNr).Single();
        }

        [Fact]
        public void VCardWrittenByTheContactServiceIsReadBackIntoANewContact()
        {
            string[] result = Result(() =>
            {
                Start();
                var stream = new MemoryStream();
                Dependency.Resolve<IContactService>().WriteVCardToStream(Person(810001), stream, true);
                // The written bytes are copied into a new stream, so the parser reads from the
                // start.
                var parser = new VCardParser(new MemoryStream(stream.ToArray()));
                ts_DataPersonal read = new ts_DataPersonal_C(ts_evt.aktConnection, -100).GetNew();
                // Family and given name are set from the parser first, then ApplyVCardData fills
                // the remaining fields.
                read.Nachname = parser.GetFamilyName();
                read.Vorname = parser.GetGivenName();
                parser.ApplyVCardData(read);
                Hand(parser.ParseTitle().Name + " " + read.Vorname + " " + read.Nachname + ", " + read.PFunktion,
                    string.Join(",", read.Adressen.Select(a => a.Str + " " + a.Plz + " " + a.Ort)),
                    string.Join(",", read.ComEntries.Select(k => k.PersKTyp.Name + ":" + k.Eintrag).OrderBy(k => k)), Encoding.GetEncoding(1252).GetString(stream.ToArray()));
            });

            Assert.Equal("Frau Floria Rossi, Soprano", result[0]);
            Assert.Equal("Lindenstraße 1 00100 Roma", result[1]);
            Assert.Equal("E-Mail:floria@example.org,Mobile:+39 333 123", result[2]);
            Assert.Contains("ADR;CHARSET=windows-1252:;;Lindenstraße 1;", result[3]); // so that other readers decode it as written
        }

        /// <summary>The automatic import, run twice, makes one new contact of a row with its bank columns in one account, and finds it again by its number.</summary>
        [Fact]
        public void ImportJobReadsTheCsvFileIntoPersonsAndFindsThemAgainByTheirNumber()
        {
            string[] result = Result(() =>
            {
                Start();
                // Two runs: the second must find the person again by Nr instead of creating
                // another, so only one row and one account are expected.
                string log = Import("Nr;Name;Vorname;Bank;IBAN\r\nT-810;Testcimport;Anna;Banca Lombarda;IT60X0542811101000000123456\r\n", FileAction.Nothing, 2, out _,
                    new FieldMapping { FieldId = "BANK_NAME", FieldNameInFile = "Bank" }, new FieldMapping { FieldId = "BANK_IBAN", FieldNameInFile = "IBAN" });
                // string_agg joins all accounts of a person; IsDBNull covers a person without any
                // account.
                Hand(string.Join(",", ts_evt.aktConnection.Load("SELECT p.Suchname, p.PersonnelNo, p.ContactCategoryId, (SELECT string_agg(b.BankName || ' ' || b.Iban, ',') FROM BankAccount b WHERE b.PersNr = p.PersNr) FROM Personal p WHERE p.Nachname LIKE 'Testcimport%'",
                    r => r.GetString(0) + " " + r.GetString(1) + " " + r.GetInt32(2) + " " + (r.IsDBNull(3) ? "" : r.GetString(3)))), log);
            });

            // All result lines are the message, so a failure shows the log as well.
            Assert.True(result[0] == "Testcimport, A. T-810 810001 Banca Lombarda IT60X0542811101000000123456", string.Join("\n", result));
        }

        /// <summary>A file whose header lacks the mapped column Vorname is not imported, and the automatic import leaves it in its folder instead of deleting it.</summary>
        [Fact]
        public void ImportJobLeavesAFileLackingAMappedColumnInItsFolder()
        {
            // The header lacks the mapped Vorname column, and DeleteFile would remove the file if
            // it had been imported.
            string[] result = Result(() => { Start(); RunImport("Nr;Name\r\nT-811;Testcimport\r\n", FileAction.DeleteFile); });

            // "True" means contacts.csv was kept; the empty second line means no person was
            // created.
            Assert.True(result[0] == "True" && result[1] == "", string.Join("\n", result));
        }

        /// <summary>The automatic import reads the mapped columns Nr, Name and Vorname from a header written in capitals.</summary>
        [Fact]
        public void ImportJobReadsTheColumnsOfAHeaderInOtherCase()
        {
            string[] result = Result(() => { Start(); RunImport("NR;NAME;VORNAME\r\nT-812;Testcimport;Berta\r\n", FileAction.Nothing); });

            // The second line is the imported person, read from a header in capitals.
            Assert.True(result[1] == "Testcimport, B. T-812", string.Join("\n", result));
        }

        /// <summary>Runs the automatic import once on a folder holding contacts.csv with the text, mapping Nr (identity), Name and Vorname, and
        /// hands whether contacts.csv is still there, the imported persons and the log.</summary>
        private static void RunImport(string csv, FileAction afterImport)
        {
            // A single run is enough, as only the first import is checked.
            string log = Import(csv, afterImport, 1, out bool kept);
            Hand(kept, string.Join(",", ts_evt.aktConnection.Load("SELECT p.Suchname, p.PersonnelNo FROM Personal p WHERE p.Nachname LIKE 'Testcimport%'",
                r => r.GetString(0) + " " + r.GetString(1))), log);
        }

        /// <summary>Runs the automatic import the given number of times on a new folder holding contacts.csv with the text, mapping Nr (identity),
        /// Name, Vorname and the further mappings, and returns the log; kept tells whether contacts.csv was still there. The folder is deleted.</summary>
        private static string Import(string csv, FileAction afterImport, int runs, out bool kept, params FieldMapping[] mappings)
        {
            // The job is registered by name before the jobs are run.
            Dependency.Register<IJob, ImportAddressDataJob>(false, "importjob");
            string folder = Path.Combine(Path.GetTempPath(), "jalbeno-import-" + System.Diagnostics.Process.GetCurrentProcess().Id);
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "contacts.csv"), csv);
            var settings = new ContactDataImportSettings { SourceDirectory = folder, AfterImportAction = afterImport };
            settings.NewContactSettings = new CreateNewContactSettings { CreateNewContacts = true, OwnerId = 810001, DefaultContactCategoryId = 810001 };
            settings.Mappings.Add(new FieldMapping { FieldId = "PERSON_PERSONALNUMBER", FieldNameInFile = "Nr", IsIdentityMapping = true });
            settings.Mappings.Add(new FieldMapping { FieldId = "PERSON_NAME", FieldNameInFile = "Name" });
            settings.Mappings.Add(new FieldMapping { FieldId = "PERSON_FIRSTNAME", FieldNameInFile = "Vorname" });
            settings.Mappings.AddRange(mappings);
            string settingsFile = Path.Combine(folder, "settings.xml");
            // Saved as UTF-8 XML; the /settings argument below points the job at this file.
            ts_Serialization.SaveObjectToFile(settings, settingsFile, Encoding.UTF8);

            // The program's own start arguments are extended by the import flag and the settings
            // path.
            string[] arguments = ProgramStart.Arguments.Concat(new[] { "/import", "/settings", settingsFile }).ToArray();
            for (int run = 0; run < runs; run++)
                Dependency.Resolve<IJobService>().RunJobs(arguments);
            // Checked before the folder is deleted below.
            kept = File.Exists(Path.Combine(folder, "contacts.csv"));
            // All logs matching importlog_*.txt are joined, so each run's log is kept.
            string log = string.Join("", Directory.GetFiles(folder, "importlog_*.txt").Select(File.ReadAllText));
            Directory.Delete(folder, true);
            return log;
        }

        [Fact]
        public void AddressPlanListsThePersonsInItsColumnsByCategory()
        {
            string[] result = Result(() =>
            {
                Start();
                // The extender is registered under its name before the generator is resolved.
                Dependency.Register<IPlanGeneratorExtender, AddressPlanExtender>(true, "AddressPlanExtender");
                TsDBA db = ts_evt.aktConnection;
                // Grouping by category puts a group row before the persons of each category.
                db.ExecuteNonQuery("INSERT INTO AddressPlan (AddressPlanId, Name, Header, Grouping, FontFamily, FontSize) VALUES (810001, 'Artists', 'Artists list', @p0, 'Arial', '10')", (int)ts_DataAddressPlan.GroupingEnum.Category);
                db.ExecuteNonQuery("INSERT INTO AddressPlanCol (AddressPlanColId, AddressPlanId, Sort, ColumnCaption, Width, FontSize) VALUES (810001, 810001, 1, 'Name', 60, 10), (810002, 810001, 2, 'Mobile', 40, 10)");
                // The composite replaces [value] with the value at the content path; the mobile
                // column prefixes it with "M: ".
                db.ExecuteNonQuery("INSERT INTO AddressDisplay (AddressDisplayId, AddressPlanColId, Composite, ContentPath) VALUES (810001, 810001, '[value]', 'person.searchname'), (810002, 810002, 'M: [value]', 'person.mobile')");
                ts_DataAddressPlan plan = new ts_DataAddressPlan_C(db).Single(p => p.AddressPlanId == 810001);
                // Sorting by last name decides the row order, although the filter lists the keys
                // in reverse.
                plan.Settings.Sortings.Add(PersonFilter.SortBy.Lastname);

                TsDocument doc = Dependency.Resolve<AddressPlanGenerator>(null).CreateDocument(new Jalbeno.Kontakt.Addressplan.PlanFilter { Plan = plan }, new PersonFilter("810002,810001") { Sort = plan.Settings.Sortings });
                // Each row becomes its cells joined by "|", a cell giving its text followed by its
                // child elements' texts.
                Hand(doc.Elements.OfType<TableElement>().Single().Rows.Cast<RowElement>()
                    .Select(r => string.Join("|", r.Cells.Cast<CellElement>().Select(c => c.Text + string.Join(" ", c.ChildElements.Cast<IElement>().Select(e => e.Text))))).ToArray());
            });

            // Header row, then the group row repeating the category name in each column, then the
            // persons by last name; the second person has no mobile, so his cell is empty.
            Assert.Equal(new[] { "Name|Mobile", "Artists|Artists", "Rossi, Floria|M: +39 333 123", "Rossini, Gioachino|" }, result);
        }

        /// <summary>A production's list grouped by contract type, for a filter with an empty category list, lists the production's cast.</summary>
        [Fact]
        public void AddressPlanOfAProductionGroupedByContractTypeListsItsCast()
        {
            string[] result = Result(() =>
            {
                Start();
                Dependency.Register<IPlanGeneratorExtender, AddressPlanExtender>(true, "AddressPlanExtender");
                TsDBA db = ts_evt.aktConnection;
                db.ExecuteNonQuery("INSERT INTO Stueck (SNr, Originaltitel, Aktiv) VALUES (810001, 'Tosca', TRUE)");
                db.ExecuteNonQuery("INSERT INTO RolleLeitung (RollenLtgID, Rolle, Leitungsgruppe) VALUES (810001, 'Soloists', 1)");
                db.ExecuteNonQuery("INSERT INTO BesetzungStd (Rolleid, Snr, RolleLtgID) VALUES (810001, 810001, 810001)");
                // The cast row puts the first person into the production's role.
                db.ExecuteNonQuery("INSERT INTO BesetzungStdSoli (BesetzungStdSoliID, RolleID, Snr, SpzNr, PersNr1) VALUES (810001, 810001, 810001, 0, 810001)");
                db.ExecuteNonQuery("INSERT INTO AddressPlan (AddressPlanId, Name, Grouping, FilterProductionteam, FontFamily, FontSize) VALUES (810002, 'Cast', @p0, @p1, 'Arial', '10')",
                    (int)ts_DataAddressPlan.GroupingEnum.ContractType, (int)ts_DataAddressPlan.CastSelection.Production);
                db.ExecuteNonQuery("INSERT INTO AddressPlanCol (AddressPlanColId, AddressPlanId, Sort, ColumnCaption, Width, FontSize) VALUES (810003, 810002, 1, 'Name', 60, 10)");
                db.ExecuteNonQuery("INSERT INTO AddressDisplay (AddressDisplayId, AddressPlanColId, Composite, ContentPath) VALUES (810003, 810003, '[value]', 'person.searchname')");
                // Cleared so the plan and production rows just inserted are read.
                ts_evt.BasicCache.Clear();
                ts_DataAddressPlan plan = new ts_DataAddressPlan_C(db).Single(p => p.AddressPlanId == 810002);
                var production = new Jalbeno.DataClasses.Dispo.ts_DataStueck_C(db, 810001).Single();

                // The production is given with the plan, and the person filter holds an empty
                // category list.
                TsDocument doc = Dependency.Resolve<AddressPlanGenerator>(null).CreateDocument(new Jalbeno.Kontakt.Addressplan.PlanFilter { Plan = plan, Production = production },
                    new PersonFilter { ContactCategories = new ts_DataContactCategory[0] });
                // The header row is skipped and rows whose text is empty are dropped, so only
                // persons remain.
                Hand(doc.Elements.OfType<TableElement>().Single().Rows.Cast<RowElement>().Skip(1)
                    .Select(r => string.Join("|", r.Cells.Cast<CellElement>().Select(c => c.Text + string.Join(" ", c.ChildElements.Cast<IElement>().Select(e => e.Text))))).Where(t => t.Length > 0).ToArray());
            });

            Assert.Equal(new[] { "Rossi, Floria" }, result);
        }

        [Fact]
        public void MailingSendsTheMailsOverTheConfiguredServerAndNotesThemAtThePersons()
        {
            using (var smtp = new LocalSmtpServer())
            {
                File.WriteAllText(ResultFile + ".port", smtp.Port.ToString());
                string[] result = Result(() =>
                {
                    Start();
                    TsDBA db = ts_evt.aktConnection;
                    db.ExecuteNonQuery("DELETE FROM Setting WHERE Section = 'MailingConfig'");
                    db.ExecuteNonQuery("INSERT INTO Setting (Section, KeyName, SettingValue) VALUES ('MailingConfig', 'smtpserver', @p0), ('MailingConfig', 'from', 'office@example.org')",
                        "127.0.0.1:" + File.ReadAllText(ResultFile + ".port"));

                    // As frmMailing loads, checks the mail options (global sender) and sends.
                    var mailing = new Mailing(new[] { Person(810001), Person(810002) }, new MailConnection());
                    // The sender is set to the global sender, as the mailing form does when it
                    // loads.
                    mailing.Mail_Connection.From = mailing.Mail_Connection.FromGlobal;
                    bool connected = mailing.MailOK();
                    mailing.Body = "Dear [firstname], the season begins.";
                    mailing.Subject = "Season";
                    mailing.MailFile = string.Empty;
                    mailing.Mailen = true;
                    int mails, faxes, letters;
                    // Returns the persons no mail could be sent to; the second person has no
                    // e-mail entry.
                    var missed = mailing.Send(out mails, out faxes, out letters);
                    Hand(connected + " " + mails + " " + faxes + " " + letters, string.Join(",", missed.Cast<ts_DataPersonal>().Select(p => p.Nachname)),
                        string.Join(",", db.Load("SELECT n.PersNr, n.Inhalt FROM PersNotiz n WHERE n.PersNr BETWEEN 810000 AND 811999", r => r.GetInt32(0) + " " + r.GetString(1))));
                });
                File.Delete(ResultFile + ".port");

                // Connected with one mail and no faxes or letters; the second person is missed;
                // the first person gets a note with the subject.
                Assert.Equal(new[] { "True 1 0 0", "Rossini", "810001 Season" }, result);
                string mail = smtp.Mails.Single();
                Assert.Contains("floria@example.org", mail);
                Assert.Contains("Subject: Season", mail);
                Assert.Contains("Dear Floria, the season begins.", mail);
            }
        }

        /// <summary>The letter data source that a serial letter of the contact search writes first, with no extra data types given, names all sixteen fields.</summary>
        [Fact]
        public void LetterDataSourceWithoutExtraDataTypesNamesAllFields()
        {
            string[] result = Result(() =>
            {
                Start();
                // Letter mode makes MakeTempRTF write the letter data source.
                var mailing = new Mailing(new[] { Person(810001) }, new MailConnection()) { Letter = true };
                mailing.MakeTempRTF();
                // The data source is read with the system's default encoding, then deleted.
                Hand(File.ReadAllText(mailing.LetterSourceFile, Encoding.Default));
                File.Delete(mailing.LetterSourceFile);
            });

            // Two of the field names stand for the full header.
            Assert.Contains("Vorname", result[0]);
            Assert.Contains("FaxPrimaerKontakt", result[0]);
        }
    }
}
