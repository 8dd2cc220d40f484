/*
 * Drives the program's person views end to end against a live database. Each test starts the
 * program in its own domain, seeds rows keyed 812000-812999, and opens a view. It then types and
 * clicks as a user would, and checks both the stored rows and what the controls show. Start first
 * removes earlier test rows and seeds the shared lookups, Open resolves a view and shows it in a
 * window, and Guarded turns any fault into an exception carrying its text and then disposes every
 * open form. Dialogs are answered by handlers registered with WhenShown before the click that
 * opens them. Results are read back with plain SQL, so the tests check the database rather than
 * the view's objects.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Jalbeno.Core;
using Jalbeno.Core.Commands;
using Jalbeno.Core.Forms;
using Jalbeno.Core.Interfaces;
using Jalbeno.Core.InversionOfControl;
using Jalbeno.Core.Services;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Personal;
using Jalbeno.DataClasses.Plan;
using Jalbeno.DataClasses.Security;
using Jalbeno.Kontakt.Forms;
using Jalbeno.Kontakt.Forms.Controls;
using Jalbeno.Tests.Start;
using Unity;
using Xunit;
using static Jalbeno.Tests.Start.ProgramWindow;

namespace Jalbeno.Tests.Kontakt
{
    /// <summary>
    /// The persons of part 023 in the started program: a person created through the persons view and edited in its
    /// details view. Services and person pages as 008's ContactSharedModule and
    /// ContactModule register them; keys 812000-812999, persons the program creates are named "Testerini".
    /// </summary>
    [Collection(ProgramStart.Collection)]
    public class PersonJobTests
    {
        /// <summary>
        /// Subquery of the persons a test may leave behind. Seeded persons fall in the key range,
        /// while persons the program creates get keys of its own and are caught by the last name
        /// instead. The OR lets one query cover both.
        /// </summary>
        private const string Persons = "(SELECT p.PersNr FROM Personal p WHERE p.PersNr BETWEEN 812000 AND 812999 OR p.Nachname = 'Testerini')";

        /// <summary>Starts the program with its products' modules and puts a person category, two salutations, a module group
        /// the user writes and Floria Rossi (812001) and Gioachino Rossini (812002) into the database.</summary>
        private static void Start()
        {
            // The recorder has Yes set as its answer and keeps the messages it is given. Later
            // tests cast the resolved IMessageService back to RecordingMessageService to read
            // those messages.
            ProgramStart.Start(new RecordingMessageService { Answer = MessageServiceResult.Yes });
            // Set before any view is created, so every view the tests open sees the flag as false.
            DesignUtilities.InDesignMode = false;

            // The program's current connection, so seeding and checks share the database the views
            // use.
            TsDBA db = ts_evt.aktConnection;
            // Child tables are listed before Personal. Each DELETE finds its rows through the
            // Persons subquery on Personal, so deleting Personal earlier would leave the later
            // tables' rows unmatched and in place.
            foreach (string table in new[] { "Address", "Kom", "PersDetails", "PersEmployee", "PersStatus", "PersZusatz", "PersNotiz", "PersAgentur", "BodyMeasurement", "BankAccount", "PersonalGruppe", "Personal" })
                db.ExecuteNonQuery("DELETE FROM " + table + " WHERE PersNr IN " + Persons);
            // Each argument pairs a table with its key column in Table:Column form. Rows of those
            // tables keyed in the test range are removed, covering the lookup and setting rows
            // that tests insert.
            TestRows.Delete(db, 812000, 812999, "ContactCategory:ContactCategoryID", "KomTyp:KomTypID", "StatusTyp:StatusID", "Zeitkonten:ZeitKtoNr", "Spielzeit:SpzNr", "UserGruppe:UserGruppeId", "ModuleGroup:GruppeID", "Anrede:AnredeID", "NotizTyp:NotizTypID", "Vorlagen:VorlagenId");
            // Two salutations, the second of which the tests find by its name "Frau".
            db.ExecuteNonQuery("INSERT INTO Anrede (AnredeID, Name, Geschlechtid) VALUES (812001, 'Herr', 1), (812002, 'Frau', 2)");
            // The person category the created person is given in the search dialog; @p0 is filled
            // from the parameter that follows.
            db.ExecuteNonQuery("INSERT INTO ContactCategory (ContactCategoryID, ContactCategoryName, Adressart, IsMain) VALUES (812001, 'Artists', @p0, TRUE)", (int)ts_DataContactCategory.ts_Adressart.Person);
            db.ExecuteNonQuery("INSERT INTO ModuleGroup (GruppeID, Name, Modul, Publish, Aktiv) VALUES (812001, 'Ensemble', @p0, TRUE, TRUE)", (int)ts_Module.Personal);
            // Gives the connection's own user write rights on module group 812001. Without this,
            // the seeded persons in that group could not be edited.
            db.ExecuteNonQuery("INSERT INTO UserGruppe (UserGruppeId, UserName, GruppeID, Berechtigungsbereich, Schreiben) VALUES (812001, @p0, 812001, @p1, @p2)",
                db.UserName, (int)ts_DataUserGruppe.ts_Berechtigungsbereich.Module, (int)GroupRight.Yes);
            // Both persons share category and group 812001. The stored search name follows the
            // "Last, First" form that the first test expects from the program itself.
            db.ExecuteNonQuery("INSERT INTO Personal (PersNr, Vorname, Nachname, Suchname, ContactCategoryId, GruppeID) VALUES " +
                               "(812001, 'Floria', 'Rossi', 'Rossi, Floria', 812001, 812001), (812002, 'Gioachino', 'Rossini', 'Rossini, Gioachino', 812001, 812001)");
            // Cleared after seeding so lookups cached by an earlier run are loaded again with the
            // new rows. Tests that insert further lookup rows clear it again.
            ts_evt.BasicCache.Clear();
        }

        /// <summary>Creates the view as its registration in 008 names it, configures it with the values and shows it in a window.</summary>
        internal static T Open<T>(Dictionary<string, object> values) where T : Control
        {
            // Resolving through the Unity container builds the view with the dependencies its
            // registration supplies, rather than calling a constructor directly.
            var view = Dependency.Resolve<IUnityContainer>().Resolve<T>();
            (view as IConfigurable<IViewConfiguration>)?.Configure(new Configuration { PropertyBag = values });
            // The window is never kept by the caller. It stays in Application.OpenForms until
            // Guarded disposes it.
            var window = new Form { Width = 1200, Height = 800 };
            // Filling the window gives the view its full size before Show creates the handles and
            // runs the view's load code.
            view.Dock = DockStyle.Fill;
            window.Controls.Add(view);
            window.Show();
            return view;
        }

        /// <summary>The persons view on Floria Rossi (812001), as stored.</summary>
        private static frmPersDetail OpenRossi(TsDBA db)
        {
            // The collection loads person 812001. Single throws unless exactly one row is found,
            // so a missing seed fails here.
            return Open<frmPersDetail>(new Dictionary<string, object> { { "person", new ts_DataPersonal_C(db, 812001).Single() } });
        }

        /// <summary>The persons view on the person, as stored, with its Details page shown.</summary>
        private static ctrl_PersDetail OpenDetailsPage(TsDBA db, int persNr)
        {
            // Same as OpenRossi but for any key, so one helper covers 812001 and 812002.
            var details = Open<frmPersDetail>(new Dictionary<string, object> { { "person", new ts_DataPersonal_C(db, persNr).Single() } });
            TabControl pages = Find<TabControl>(details, "tcPages");
            // The Details page is found by the ctrl_PersDetail it holds, not by its index or
            // title. Selecting it shows the page the way a user's click would.
            pages.SelectedTab = pages.TabPages.Cast<TabPage>().Single(p => p.Controls.OfType<ctrl_PersDetail>().Any());
            return Find<ctrl_PersDetail>(details);
        }

        /// <summary>
        /// Minimal IViewConfiguration that carries only the property bag. Id and SingleInstance
        /// keep their defaults.
        /// </summary>
        private class Configuration : IViewConfiguration
        {
            public string Id { get; set; }
            public bool SingleInstance { get; set; }
            public IDictionary<string, object> PropertyBag { get; set; }
        }

        /// <summary>Runs the job (in the program's domain); a fault comes back as its text; the job's windows are closed.</summary>
        internal static void Guarded(Action job)
        {
            try
            {
                // The job runs within the caller's domain. Guarded is itself called inside
                // ProgramStart.InProgramDomain.
                job();
            }
            catch (Exception exception)
            {
                // ToString includes the type, message, inner exceptions and stack. The full text
                // therefore reaches the test output even if the original exception cannot leave
                // the program's domain.
                throw new InvalidOperationException(exception.ToString());
            }
            finally
            {
                // ToList copies the collection first. Disposing a form removes it from
                // Application.OpenForms, which would otherwise change the collection during the
                // loop.
                foreach (Form window in Application.OpenForms.Cast<Form>().ToList())
                    window.Dispose();
            }
        }

        /// <summary>
        /// Creates a person through the search dialog of the persons view, then edits and saves it
        /// in a second view opened on the same object.
        /// </summary>
        [Fact]
        public void PersonCreatedInThePersonsViewIsEditedInItsDetailsView()
        {
            ProgramStart.InProgramDomain(() => Guarded(() =>
            {
                Start();
                // "showsearch" opens the view in its search mode, from which the new-person dialog
                // is reached.
                var persons = Open<frmPersDetail>(new Dictionary<string, object> { { "showsearch", true } });
                // The handler is registered before the click that shows the dialog, so it runs
                // when the dialog appears.
                WhenShown<frmPersNeuSuche>(dialog =>
                {
                    Find<TextBox>(dialog, "txt_Nachname").Text = "Testerini";
                    var category = Find<DevExpress.XtraEditors.LookUpEdit>(dialog, "luePersKat");
                    // The category is taken from the lookup's own data source by key. EditValue
                    // then holds the object the editor compares against.
                    category.EditValue = ((IEnumerable<ts_DataContactCategory>)category.Properties.DataSource).Single(c => c.ContactCategoryID == 812001);
                    Find<TextBox>(dialog, "txt_Vorname").Text = "Anna";
                    var salutation = Find<DevExpress.XtraEditors.LookUpEdit>(dialog, "cboGender");
                    // The salutation is chosen by its display text, and the following assert
                    // confirms the editor shows it.
                    salutation.EditValue = ((IEnumerable<ts_DataAnrede>)salutation.Properties.DataSource).First(a => salutation.Properties.GetDisplayText(a) == "Frau");
                    Assert.Equal("Frau", salutation.Text);
                    Find<Button>(dialog, "btn_aufnahme").PerformClick();
                });
                // PerformButtonClick clicks the button part of the split button, not its
                // drop-down. The item is searched in every ToolStrip named toolStrip1 below the
                // view.
                persons.Controls.Find("toolStrip1", true).OfType<ToolStrip>().SelectMany(s => s.Items.OfType<ToolStripSplitButton>()).First(i => i.Name == "tsAddItem").PerformButtonClick();
                ts_DataPersonal created = persons.Person;
                // The search name is derived from last name and first-name initial: "Testerini"
                // and "Anna" give "Testerini, A.".
                Assert.Equal("Testerini, A.", created.Suchname);

                // A second view is opened on the object the first one created, so the edit goes
                // through the details view's own save.
                var details = Open<frmPersDetail>(new Dictionary<string, object> { { "person", created } });
                Find<TextBox>(details, "txtPFunktion").Text = "Soprano";
                // ValidateChildren pushes the typed function into its binding before Save reads
                // the object.
                details.ValidateChildren();
                details.Save();
                // Loaded again from the database so the checks see stored values, not the object
                // in memory.
                ts_DataPersonal saved = new ts_DataPersonal_C(ts_evt.aktConnection, created.PersNr).Single();
                // Joining the five values checks in one assert that the salutation, category,
                // group and function were all stored. Ensemble is the only module group seeded.
                Assert.Equal("Testerini, A. Frau Artists Ensemble Soprano", string.Join(" ", saved.Suchname, saved.DataAnrede?.Name, saved.ContactCategory?.Name, saved.BesitzerGruppe?.Name, saved.PFunktion));
            }));
        }

        /// <summary>
        /// Person 812002 has no PersDetails row. The test checks that saving through the tab
        /// creates one with the table's default family status and that a second save updates it.
        /// </summary>
        [Fact]
        public void DetailsOfAPersonWithoutThemAreSavedInThePersonsViewWithTheTablesDefaults()
        {
            ProgramStart.InProgramDomain(() => Guarded(() =>
            {
                Start();
                // Person 812002 is loaded directly, since Start seeds no details for this person.
                ts_DataPersonal rossini = new ts_DataPersonal_C(ts_evt.aktConnection, 812002).Single();
                var details = Open<frmPersDetail>(new Dictionary<string, object> { { "person", rossini } });
                TabControl pages = Find<TabControl>(details, "tcPages");
                pages.SelectedTab = pages.TabPages.Cast<TabPage>().Single(p => p.Controls.OfType<ctrl_PersDetail>().Any());
                TextBox placeOfBirth = Find<TextBox>(details, "txtPlaceOfBirth");
                placeOfBirth.Text = "Pesaro";
                // WriteValue pushes the text into the bound object, as leaving the box would.
                placeOfBirth.DataBindings["Text"].WriteValue();
                // Leaving the tab saves the person with its details, the second time as the first.
                pages.SelectedIndex = 0;
                // Returning to the Details page makes the second edit go through the same save
                // path as the first.
                pages.SelectedTab = pages.TabPages.Cast<TabPage>().Single(p => p.Controls.OfType<ctrl_PersDetail>().Any());
                placeOfBirth.Text = "Pesaro, Marche";
                placeOfBirth.DataBindings["Text"].WriteValue();
                pages.SelectedIndex = 0;
                // Single proves the two saves left one row, not two. The trailing 0 is the family
                // status the table supplies when the program sets none.
                Assert.Equal("Pesaro, Marche 0", ts_evt.aktConnection.Load("SELECT d.Geburtsort, d.FamilyStatusId FROM PersDetails d WHERE d.PersNr = 812002", r => r.GetString(0) + " " + r.GetInt32(1)).Single());
            }));
        }

        /// <summary>Details page, a place of birth typed and Undo: the box shows the stored one, and one typed after that is stored by the page's Save;
        /// for Floria Rossi with stored details and Gioachino Rossini without.</summary>
        [Fact]
        public void PlaceOfBirthTypedAfterUndoOnTheDetailsPageIsStored()
        {
            // Checks Undo and then Save for a person with stored details (Lucca for 812001) and
            // one without (812002).
            ProgramStart.InProgramDomain(() => Guarded(() =>
            {
                Start();
                TsDBA db = ts_evt.aktConnection;
                // Only 812001 gets a details row. This is what makes the Undo result differ
                // between the two loop passes.
                db.ExecuteNonQuery("INSERT INTO PersDetails (PersNr, Geburtsort) VALUES (812001, 'Lucca')");
                foreach (int persNr in new[] { 812001, 812002 })
                {
                    ctrl_PersDetail page = OpenDetailsPage(db, persNr);
                    TextBox placeOfBirth = Find<TextBox>(page, "txtPlaceOfBirth");
                    placeOfBirth.Text = "Verona";
                    placeOfBirth.DataBindings["Text"].WriteValue();
                    // The page's Undo item is reached through its field, not through the tool
                    // strip.
                    Field<ToolStripItem>(page, "tsUndoItem").PerformClick();
                    // Undo shows the stored value: "Lucca" for 812001, and an empty box for
                    // 812002, which has no stored place of birth.
                    Assert.Equal(persNr == 812001 ? "Lucca" : "", placeOfBirth.Text);
                    placeOfBirth.Text = "Pesaro";
                    placeOfBirth.DataBindings["Text"].WriteValue();
                    Field<ToolStripItem>(page, "tsSaveItem").PerformClick();
                    // The query is parameterised by the loop's key, so each pass checks its own
                    // person's row.
                    Assert.Equal("Pesaro", db.Load("SELECT d.Geburtsort FROM PersDetails d WHERE d.PersNr = @p0", r => r.GetString(0), persNr).Single());
                }
            }));
        }

        /// <summary>Details page of Floria Rossi, New bank account with a bank name and an IBAN typed, and a management domain typed over her stored one:
        /// the page's Save stores both, and the reopened page lists the account by its bank name and shows the domain.</summary>
        [Fact]
        public void BankAccountAndManagementDomainTypedOnTheDetailsPageAreStored()
        {
            // Seeds an employee row with a domain, then types a new bank account and a new domain
            // on the Details page.
            ProgramStart.InProgramDomain(() => Guarded(() =>
            {
                Start();
                TsDBA db = ts_evt.aktConnection;
                // The fixed employee key lets the check below prove the stored row was updated,
                // not replaced.
                db.ExecuteNonQuery("INSERT INTO PersEmployee (PersEmployeeID, PersNr, ManagementDomainNo) VALUES (812301, 812001, 'MD-1')");
                ctrl_PersDetail page = OpenDetailsPage(db, 812001);
                // Adds the new account that the bank name and IBAN boxes then edit.
                Field<ToolStripItem>(page, "tsbBankNew").PerformClick();
                // Each pair is a box name and the text typed into it, pushed to the binding as
                // leaving the box would.
                foreach (string[] typed in new[] { new[] { "txtBankName", "Banca Lombarda" }, new[] { "txtIban", "IT60X0542811101000000123456" }, new[] { "txtManagementDomain", "MD-52" } })
                {
                    TextBox box = Find<TextBox>(page, typed[0]);
                    box.Text = typed[1];
                    box.DataBindings["Text"].WriteValue();
                }
                Field<ToolStripItem>(page, "tsSaveItem").PerformClick();
                // The cross join gives one row per bank account of person 812001. Single therefore
                // proves exactly one account was stored beside the updated employee row.
                Assert.Equal("Banca Lombarda IT60X0542811101000000123456 MD-52", db.Load("SELECT b.BankName, b.Iban, e.ManagementDomainNo FROM BankAccount b, PersEmployee e WHERE b.PersNr = 812001 AND e.PersEmployeeID = 812301",
                    r => r.GetString(0) + " " + r.GetString(1) + " " + r.GetString(2)).Single());

                // A fresh page reloads from the database, so the list and box show stored values.
                page = OpenDetailsPage(db, 812001);
                ListBox accounts = Find<ListBox>(page, "lstBank");
                // The accounts are joined by their displayed text. With the single stored account,
                // the list reads just its bank name.
                Assert.Equal("Banca Lombarda MD-52", string.Join(",", accounts.Items.Cast<object>().Select(accounts.GetItemText)) + " " + Find<TextBox>(page, "txtManagementDomain").Text);
            }));
        }

        /// <summary>
        /// Edits the phone cell of the contact page's communication grid, saves, and checks that a
        /// reopened view shows the stored number.
        /// </summary>
        [Fact]
        public void PhoneTypedOnTheContactPageIsStoredAndShownAgain()
        {
            ProgramStart.InProgramDomain(() => Guarded(() =>
            {
                Start();
                TsDBA db = ts_evt.aktConnection;
                // A default communication type of the phone kind. This gives person 812001 a phone
                // row in the grid without a stored Kom row.
                db.ExecuteNonQuery("INSERT INTO KomTyp (KomTypID, Name, KTyp, IsDefault, Sort) VALUES (812001, 'Phone', @p0, TRUE, -1)", (int)ts_DataKomTyp.KomTyp.Telephone);
                ts_evt.BasicCache.Clear();
                // Grid row of the phone entry: its data index plus the fixed header rows. With one
                // fixed row and the phone at index 0 this gives row 1. Single fails if the type
                // appears in more than one row.
                Func<ctrlDataClassGrid, int> phoneRow = kom => kom.Grid.Rows.Fixed + Enumerable.Range(0, kom.NumRows).Single(i => ((ts_DataKom)kom[i]).PersKTypID == 812001);
                // Column index looked up by column name, so the test does not rely on column
                // order.
                Func<ctrlDataClassGrid, string, int> column = (kom, name) => Enumerable.Range(0, kom.Grid.Cols.Count).Single(c => kom.Grid.Cols[c].Name == name);
                var details = OpenRossi(db);
                var grid = Find<ctrlDataClassGrid>(details, "gKom");
                foreach (string[] typed in new[] { new[] { "Text", "+39 06 4817003" }, new[] { "Description", "Box office" } })
                {
                    // Each loop pass opens the cell's editor, types into it and commits with
                    // FinishEditing(true), as a user would.
                    grid.Grid.StartEditing(phoneRow(grid), column(grid, typed[0]));
                    grid.Grid.Editor.Text = typed[1];
                    grid.Grid.FinishEditing(true);
                }
                details.Save();
                // The type is new to this test, so the query finds only the row this save stored.
                Assert.Equal("+39 06 4817003 Box office", db.Load("SELECT k.Eintrag, k.Bemerkung FROM Kom k WHERE k.KomTypID = 812001", r => r.GetString(0) + " " + r.GetString(1)).Single());

                grid = Find<ctrlDataClassGrid>(OpenRossi(db), "gKom");
                // The reopened view is searched again for its grid, and the phone row is found
                // again by type.
                Assert.Equal("+39 06 4817003", grid.Grid.GetData(phoneRow(grid), column(grid, "Text")));
            }));
        }

        /// <summary>Management > Mitarbeiter/Kontakte, Floria Rossi chosen, master data "Print": the dialog lists the person letters of the template path;
        /// Create writes the letter from the mail merge template (not of the bookmark kind) with her address where the save dialog says, and notes its subject.</summary>
        [Fact]
        public void PrintOfTheMasterDataWritesTheLetterWithTheAddressAndNotesItsSubject()
        {
            // Writes a letter from a mail merge template through the print dialog of the persons
            // view, and checks the dialog's list, the written file and the note it leaves.
            ProgramStart.InProgramDomain(() => Guarded(() =>
            {
                Start();
                TsDBA db = ts_evt.aktConnection;
                // The process id in the folder name keeps concurrent test runs apart. The letter
                // path is where the save dialog is told to write.
                string folder = Path.Combine(Path.GetTempPath(), "jalbeno-letter-" + System.Diagnostics.Process.GetCurrentProcess().Id), letter = Path.Combine(folder, "Rossi.docx");
                Directory.CreateDirectory(folder);
                // An old letter is removed so the check below reads only the file this run writes.
                File.Delete(letter);
                var template = new global::Aspose.Words.Document();
                // The template holds one merge field for the addressee, with its placeholder as
                // the shown text.
                new global::Aspose.Words.DocumentBuilder(template).InsertField("MERGEFIELD letter.addressee", "«letter.addressee»");
                template.Save(Path.Combine(folder, "letter.docx"));
                // The template path points at the temporary folder, and the template row below
                // names its file relative to it.
                ts_DataSetting_C.SetGlobalSetting("Global", "VorlagenPfad", folder);
                // The Person report type is what makes the template a person letter that the print
                // dialog lists.
                db.ExecuteNonQuery("INSERT INTO Vorlagen (VorlagenId, Name, SubPath, ReportType) VALUES (812001, 'Season letter', 'letter.docx', @p0)", (int)tsReportType.Person);
                db.ExecuteNonQuery("INSERT INTO Address (AddressID, PersNr, Str, Plz, Ort) VALUES (812001, 812001, 'Via Giulia 1', '00186', 'Roma')");
                string listed = null;
                // Runs the steps inside the program's main window, since this view is opened
                // through the main menu.
                WithMainWindow(Dependency.Resolve<IShell>(), window =>
                {
                    var persons = OpenRossi(window);
                    WhenShown<frmVorlagenAuswahl>(dialog =>
                    {
                        var templates = Find<ListBox>(dialog, "lstTemplates");
                        // Only test templates are joined, so templates from other data do not
                        // change the result. The address text's line breaks become "|".
                        listed = string.Join(",", templates.Items.Cast<ts_DataTemplate>().Where(t => t.VorlagenId >= 812000 && t.VorlagenId <= 812999)) + "|" + Find<TextBox>(dialog, "txtAdresse").Text.Replace(Environment.NewLine, "|");
                        templates.SelectedItem = templates.Items.Cast<ts_DataTemplate>().Single(t => t.VorlagenId == 812001);
                        Find<TextBox>(dialog, "txtBetreff").Text = "Season 2036";
                        // Arranges the path that the save dialog answers with before Create is
                        // clicked.
                        SaveAs(letter);
                        Find<Button>(dialog, "btnErstellen").PerformClick();
                    });
                    // The print button on the contact page opens the template dialog that the
                    // handler above fills in.
                    Field<ToolStripButton>(Find<ctrl_PersStamm>(persons), "tsPrintItem").PerformClick();
                });
                // A template lists by its name, and the dialog's address text has a line each for
                // the name, street and postal code with city.
                Assert.Equal("Season letter|Floria Rossi|Via Giulia 1|00186 Roma", listed);
                // The address's lines are line breaks in one paragraph.
                Assert.Equal("Floria RossiVia Giulia 100186 Roma", Jalbeno.Tests.Aspose.TestFiles.DocxText(letter));
                // One note row for the person, holding the subject typed in the dialog.
                Assert.Equal("4 Season 2036", db.Load("SELECT n.NotizTypID, n.Inhalt FROM PersNotiz n WHERE n.PersNr = 812001", r => r.GetInt32(0) + " " + r.GetString(1)).Single());
            }));
        }

        /// <summary>Management > Mitarbeiter/Kontakte, Floria Rossi chosen, a function typed on the contact page, Undo: the box shows the stored function,
        /// and after the box is left and the page saved, the database keeps it.</summary>
        [Fact]
        public void UndoOnTheContactPageShowsTheStoredFunctionWhichSaveKeeps()
        {
            // Types over a stored function, undoes, and checks that the box and the database both
            // keep the stored value.
            ProgramStart.InProgramDomain(() => Guarded(() =>
            {
                Start();
                TsDBA db = ts_evt.aktConnection;
                // Stores the function that the Undo should bring back.
                db.ExecuteNonQuery("UPDATE Personal SET PFunktion = 'Soprano' WHERE PersNr = 812001");
                string shown = null;
                WithMainWindow(Dependency.Resolve<IShell>(), window =>
                {
                    var persons = OpenRossi(window);
                    var page = Find<ctrl_PersStamm>(persons);
                    TextBox function = Find<TextBox>(page, "txtPFunktion");
                    function.Text = "Alto";
                    // Without pushing the value into the binding, Undo would have no changed
                    // object to revert.
                    function.DataBindings["Text"].WriteValue(); // as leaving the box does
                    Field<ToolStripButton>(page, "tsUndoItem").PerformClick();
                    // Read inside the window's run, since WithMainWindow closes it afterwards.
                    shown = function.Text;
                    // Writing the shown value back checks that saving after the Undo does not
                    // reintroduce the typed text.
                    function.DataBindings["Text"].WriteValue();
                    Field<ToolStripButton>(page, "tsSaveItem").PerformClick();
                });
                // Both parts must read Soprano: first the box after Undo, then the stored column
                // after Save.
                Assert.Equal("Soprano Soprano", shown + " " + db.Load("SELECT p.PFunktion FROM Personal p WHERE p.PersNr = 812001", r => r.GetString(0)).Single());
            }));
        }

        /// <summary>Management > Mitarbeiter/Kontakte, Floria Rossi chosen, on the contact page a new empty row added in the communication grid and one in the
        /// additional data grid, Undo: the grids show only the stored rows; Export vCard then writes the card, and with a new empty additional data row added again,
        /// a function typed and saved is stored without an error, the empty row left out.</summary>
        [Fact]
        public void UndoOnTheContactPageDropsNewEmptyRowsSoExportVCardAndSaveWork()
        {
            // Adds empty rows to two grids and undoes them. Export and Save must then work without
            // those rows, and a later empty row must be left out of the save.
            ProgramStart.InProgramDomain(() => Guarded(() =>
            {
                Start();
                TsDBA db = ts_evt.aktConnection;
                // Additional-data types use their own key range, which Start does not clear.
                TestRows.Delete(db, 812400, 812499, "PersZusatzTyp:PersZDTypID");
                // A mail type that is not a default one, so only the stored mail row shows for it.
                db.ExecuteNonQuery("INSERT INTO KomTyp (KomTypID, Name, KTyp) VALUES (812401, 'Mail', @p0)", (int)ts_DataKomTyp.KomTyp.EMail);
                db.ExecuteNonQuery("INSERT INTO Kom (KomID, PersNr, KomTypID, Eintrag) VALUES (812401, 812001, 812401, 'floria@example.org')");
                db.ExecuteNonQuery("INSERT INTO PersZusatzTyp (PersZDTypID, Bez) VALUES (812401, 'Voice')");
                db.ExecuteNonQuery("INSERT INTO PersZusatz (PersZusatzID, PersNr, PersZDTypID, ValueString) VALUES (812401, 812001, 812401, 'Soprano')");
                ts_evt.BasicCache.Clear();
                // The mailer is cast to its concrete type to redirect the folder it writes mails
                // to.
                var mailer = (ClientMailerService)Dependency.Resolve<IMailerService>();
                string mails = mailer.MailFolder, folder = Path.Combine(Path.GetTempPath(), "jalbeno-vcard-" + System.Diagnostics.Process.GetCurrentProcess().Id);
                if (Directory.Exists(folder))
                    Directory.Delete(folder, true);
                // Redirected so the exported card can be found, and restored in finally so tests
                // after this one use the original folder.
                mailer.MailFolder = folder;
                string shown = null;
                try
                {
                    WithMainWindow(Dependency.Resolve<IShell>(), window =>
                    {
                        var page = Find<ctrl_PersStamm>(OpenRossi(window));
                        var kom = Find<ctrlDataClassGrid>(page, "gKom");
                        var additional = Find<ctrlDataClassGrid>(Find<ctrl_PersZusatzDaten>(page), "ctrlDataClassGrid");
                        // New rows in both grids, which the Undo below must drop.
                        kom.AddNew();
                        additional.AddNew();
                        Field<ToolStripButton>(page, "tsUndoItem").PerformClick();
                        // Rows the page adds for default communication types are left aside.
                        shown = string.Join(",", kom.VisibleRows.Cast<ts_DataKom>().Where(k => !k.IsNew || k.PersKTyp == null).Select(k => k.Eintrag))
                                + " " + string.Join(",", additional.VisibleRows.Cast<ts_DataPersZusatz>().Select(z => z.ValueString));
                        // Export vCard writes a mail to the redirected folder. The checks after
                        // the window closes read that mail.
                        Field<ToolStripMenuItem>(page, "tsmiExportCard").PerformClick();
                        // An empty additional-data row is added again, this time to check that
                        // Save leaves it out.
                        additional.AddNew();
                        TextBox function = Find<TextBox>(page, "txtPFunktion");
                        function.Text = "Prima donna";
                        function.DataBindings["Text"].WriteValue(); // as leaving the box does
                        Field<ToolStripButton>(page, "tsSaveItem").PerformClick();
                    });
                }
                finally
                {
                    // Runs even if a step fails, so the mailer never keeps the temporary folder.
                    mailer.MailFolder = mails;
                }
                Assert.Equal("floria@example.org Soprano", shown);
                // The mail written holds the card as its attachment, in base64.
                string mail = File.ReadAllText(Directory.GetFiles(folder, "*.eml").Single());
                // Takes the text after the attachment's filename header up to the next '-', the
                // start of the MIME boundary. Convert.FromBase64String skips the line breaks in
                // it.
                string card = System.Text.Encoding.UTF8.GetString(Convert.FromBase64String(mail.Split(new[] { "filename=\"Floria Rossi.vcf\"" }, StringSplitOptions.None)[1].Split('-')[0]));
                Assert.Contains("EMAIL;TYPE=INTERNET:floria@example.org", card);
                // string_agg lists each person's Kom and PersZusatz keys. Only the seeded 812401
                // in both proves that no empty row was stored, while the function shows the save
                // went through.
                Assert.Equal("Prima donna 812401 812401", db.Load("SELECT p.PFunktion, (SELECT string_agg(k.KomID::text, ',') FROM Kom k WHERE k.PersNr = p.PersNr), (SELECT string_agg(z.PersZusatzID::text, ',') FROM PersZusatz z WHERE z.PersNr = p.PersNr) FROM Personal p WHERE p.PersNr = 812001",
                    r => r.GetString(0) + " " + r.GetString(1) + " " + r.GetString(2)).Single());
                // No database error on the save (other messages, as a question on Rossi's search name found among other tests' persons, are left aside).
                Assert.DoesNotContain(((RecordingMessageService)Dependency.Resolve<IMessageService>()).Messages, m => m.Contains("perszdtypid"));
            }));
        }

        /// <summary>Persons view, a remark typed alone on the contact page and Save: the remark is stored, for Floria Rossi with stored details and Gioachino Rossini without.</summary>
        [Fact]
        public void RemarkTypedAloneOnTheContactPageIsStored()
        {
            // Saves a remark typed alone on the contact page. Person 812001 has a details row and
            // 812002 has none.
            ProgramStart.InProgramDomain(() => Guarded(() =>
            {
                Start();
                TsDBA db = ts_evt.aktConnection;
                db.ExecuteNonQuery("INSERT INTO PersDetails (PersNr, Geburtsort) VALUES (812001, 'Lucca')");
                foreach (int persNr in new[] { 812001, 812002 })
                {
                    // A new view per person, opened directly with the loaded person rather than
                    // through the main menu.
                    var page = Find<ctrl_PersStamm>(Open<frmPersDetail>(new Dictionary<string, object> { { "person", new ts_DataPersonal_C(db, persNr).Single() } }));
                    TextBox remark = Find<TextBox>(page, "txtBem");
                    remark.Text = "Sings Tosca";
                    remark.DataBindings["Text"].WriteValue(); // as leaving the box does
                    Field<ToolStripButton>(page, "tsSaveItem").PerformClick();
                }
                // COALESCE turns a missing memo into empty text, so GetString does not fail on
                // null. ORDER BY fixes the order of the joined result.
                Assert.Equal("812001 Sings Tosca,812002 Sings Tosca", string.Join(",", db.Load("SELECT d.PersNr, COALESCE(d.Memo, '') FROM PersDetails d WHERE d.PersNr IN (812001, 812002) ORDER BY d.PersNr", r => r.GetInt32(0) + " " + r.GetString(1))));
            }));
        }

        /// <summary>Management > Mitarbeiter/Kontakte, Rossi searched and Floria Rossi (812001) chosen.</summary>
        private static frmPersDetail OpenRossi(Form window)
        {
            // The persons view is opened through the main menu command, as a user reaches it.
            var persons = Jalbeno.Tests.PersoForms.PersoFormsTests.OpenView<frmPersDetail>(window, "mainmenu.management.showpersonsview");
            Find<TextBox>(persons, "txtSearch").Text = "Rossi";
            // Setting the search text alone does not fill the list, so the address filter is
            // loaded explicitly.
            Find<ctrlAddressfilter>(persons).LoadData();
            var contacts = Find<ListBox>(persons, "lstContacts");
            // The search can list more than one match. Choosing by key selects 812001 even then,
            // and Single fails if that key is listed twice or not at all.
            contacts.SelectedItem = contacts.Items.Cast<ts_DataPersonal>().Single(p => p.PersNr == 812001);
            return persons;
        }

        /// <summary>
        /// Adds a status for two selected days through the calendar tab and checks the stored
        /// range.
        /// </summary>
        [Fact]
        public void AbsenceAddedInTheCalendarTabCoversTheChosenDays()
        {
            ProgramStart.InProgramDomain(() => Guarded(() =>
            {
                Start();
                TsDBA db = ts_evt.aktConnection;
                db.ExecuteNonQuery("INSERT INTO StatusTyp (StatusID, Name, Sort) VALUES (812001, 'Holiday', -100)");
                // The calendar opens in the view the user chose last (PersoFormsTests leaves its grid view); this test takes its month view.
                db.ExecuteNonQuery("DELETE FROM Setting WHERE Section = 'PersonCalender' AND KeyName = 'View'");
                // Full rights in the Perso area for the test's group, on top of the module right
                // Start grants.
                db.ExecuteNonQuery("INSERT INTO UserGruppe (UserGruppeId, UserName, GruppeID, Berechtigungsbereich, Schreiben) VALUES (812002, @p0, 812001, @p1, @p2)",
                    db.UserName, (int)ts_DataUserGruppe.ts_Berechtigungsbereich.Perso, (int)GroupRight.Full);
                // Cleared so the new status type and rights are read again.
                ts_evt.BasicCache.Clear();
                var details = OpenRossi(db);
                TabControl pages = Find<TabControl>(details, "tcPages");
                // The calendar tab is found by the ctrlPersStatus control it holds.
                pages.SelectedTab = pages.TabPages.Cast<TabPage>().Single(p => p.Controls.OfType<ctrlPersStatus>().Any());
                ctrlPersStatus calendar = pages.SelectedTab.Controls.OfType<ctrlPersStatus>().Single();
                // The calendar info is read through its field; its selected ranges decide the days
                // the new status covers.
                var days = Field<Infragistics.Win.UltraWinSchedule.UltraCalendarInfo>(calendar, "ultraCalendarInfo1");
                // Clearing first leaves only the range added next, instead of adding to a default
                // selection.
                days.SelectedDateRanges.Clear();
                days.SelectedDateRanges.Add(new DateTime(2036, 5, 4), new DateTime(2036, 5, 5));
                // The predicate accepts any modal form. Its AcceptButton is clicked, as pressing
                // Enter would confirm it.
                WhenShown<Form>(dialog => ((Button)dialog.AcceptButton).PerformClick(), f => f.Modal);
                Field<ToolStripItem>(calendar, "tsmiStatusNew").PerformClick();
                // One status row with the first and last selected day, formatted so the check does
                // not depend on culture.
                Assert.Equal("2036-05-04 2036-05-05", db.Load("SELECT s.VonDatum, s.BisDatum FROM PersStatus s WHERE s.PersNr = 812001",
                    r => r.GetDateTime(0).ToString("yyyy-MM-dd") + " " + r.GetDateTime(1).ToString("yyyy-MM-dd")).Single());
            }));
        }

        /// <summary>
        /// Only leave that is not canceled counts as taken in the season's absences.
        /// </summary>
        [Fact]
        public void CanceledLeaveIsNotCountedAsTakenInTheAbsencesOfTheSeason()
        {
            ProgramStart.InProgramDomain(() => Guarded(() =>
            {
                Start();
                TsDBA db = ts_evt.aktConnection;
                db.ExecuteNonQuery("INSERT INTO Spielzeit (SpzNr, Name, Start, Ende) VALUES (812001, '2036/37', @p0, @p1)", new DateTime(2036, 8, 1), new DateTime(2037, 7, 31));
                // A time account whose formula marks it as leave, linked to the status type below.
                db.ExecuteNonQuery("INSERT INTO Zeitkonten (ZeitKtoNr, Name, Formula) VALUES (812001, 'Holiday', @p0)", (int)Jalbeno.DataClasses.Perso.ts_DataZeitkonten.eFormula.Urlaub);
                db.ExecuteNonQuery("INSERT INTO StatusTyp (StatusID, Name, StatusArt, ZeitKtoNr) VALUES (812001, 'Holiday', @p0, 812001)", (int)Jalbeno.DataClasses.Perso.eStatusArt.Urlaub);
                // five days taken, three days canceled
                db.ExecuteNonQuery("INSERT INTO PersStatus (PersNr, StatusID, VonDatum, BisDatum, IsCanceled) VALUES (812001, 812001, @p0, @p1, FALSE), (812001, 812001, @p2, @p3, TRUE)",
                    new DateTime(2036, 9, 1), new DateTime(2036, 9, 5), new DateTime(2036, 10, 1), new DateTime(2036, 10, 3));
                ts_evt.BasicCache.Clear();
                // An empty bag is passed; the person and period are set directly afterwards,
                // before LoadData.
                var absences = Open<ctrl_Absent>(new Dictionary<string, object>());
                absences.Person = new ts_DataPersonal_C(db, 812001).Single();
                // The period spans the whole seeded season, so both leave rows fall inside it.
                absences.Period = new Jalbeno.Framework.Tools.Zeitraum(new DateTime(2036, 8, 1), new DateTime(2037, 7, 31));
                absences.LoadData();
                // Five non-canceled days count as taken; adding the three canceled ones would give
                // 8. No entitlement is seeded, so leave is 0 and left is 0 - 5 = -5.
                Assert.Equal("Leave: 0 days, taken: 5 days, left: -5 days", Field<ToolStripLabel>(absences, "m_txtVacationInfo").Text);
            }));
        }

        /// <summary>
        /// Changes the first name in the name dialog and checks the stored value and the persons
        /// view's name box.
        /// </summary>
        [Fact]
        public void FirstNameChangedInTheNameDialogIsStoredAndShownInThePersonsView()
        {
            ProgramStart.InProgramDomain(() => Guarded(() =>
            {
                Start();
                TsDBA db = ts_evt.aktConnection;
                // Gives 812001 the "Frau" salutation, so the dialog's salutation box has a value
                // to show.
                db.ExecuteNonQuery("UPDATE Personal SET AnredeID = 812002 WHERE PersNr = 812001");
                var details = OpenRossi(db);
                string shown = null;
                WhenShown<ContactNameDialog>(dialog =>
                {
                    TextBox firstName = Find<TextBox>(dialog, "txtFirstname");
                    // Captures the dialog's values before the edit, in the form "salutation first
                    // last".
                    shown = Find<DevExpress.XtraEditors.LookUpEdit>(dialog, "cboGender").Text + " " + firstName.Text + " " + Find<TextBox>(dialog, "txtName").Text;
                    firstName.Text = "Flora";
                    firstName.DataBindings["Text"].WriteValue(); // as leaving the field does
                    Find<Button>(dialog, "btnOK").PerformClick();
                });
                var link = Find<LinkLabel>(details, "lblName");
                // LinkLabel offers no public way to raise a click, so its protected OnLinkClicked
                // is invoked through reflection with the label's first link.
                typeof(LinkLabel).GetMethod("OnLinkClicked", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(link, new object[] { new LinkLabelLinkClickedEventArgs(link.Links[0]) });
                // The dialog's OK only changes the person in the view; the view's Save writes it
                // to the database.
                details.Save();
                Assert.Equal("Frau Floria Rossi", shown);
                Assert.Equal("Flora", db.Load("SELECT p.Vorname FROM Personal p WHERE p.PersNr = 812001", r => r.GetString(0)).Single());
                // The view's name box reflects the new first name after the dialog closes.
                Assert.Equal("Flora Rossi", Find<TextBox>(details, "txtName").Text);
            }));
        }

        /// <summary>
        /// Adds a note of a single note type, writes it in the note dialog, and checks the stored
        /// row and the grid's subject.
        /// </summary>
        [Fact]
        public void NoteWrittenOnTheNotesPageIsStoredAndListed()
        {
            ProgramStart.InProgramDomain(() => Guarded(() =>
            {
                Start();
                TsDBA db = ts_evt.aktConnection;
                // A note type named "Call", which the New button's drop-down lists.
                db.ExecuteNonQuery("INSERT INTO NotizTyp (NotizTypID, Name, IsSingel) VALUES (812001, 'Call', TRUE)");
                ts_evt.BasicCache.Clear();
                var details = OpenRossi(db);
                var notes = Find<ctrlNotes>(details, "ctrlNotes1");
                var grid = Field<ctrlDataClassGrid>(notes, "grid");
                // Picks the "Call" entry from the New button's drop-down by its text.
                Field<ToolStripSplitButton>(notes, "btnNew").DropDownItems.Cast<ToolStripItem>().Single(i => i.Text == "Call").PerformClick();
                // Selects the first row after the fixed header rows, so Open acts on that note.
                grid.Grid.Select(grid.Grid.Rows.Fixed, 0); // the user clicks the new note's row
                WhenShown<frmPersNotiz>(dialog =>
                {
                    foreach (string[] typed in new[] { new[] { "txtBetreff", "Contract" }, new[] { "txtText", "Sent for signing" } })
                    {
                        TextBox box = Find<TextBox>(dialog, typed[0]);
                        box.Text = typed[1];
                        box.DataBindings["Text"].WriteValue();
                    }
                    // Closing through the dialog's own close item is what saves the typed note.
                    Field<ToolStripItem>(dialog, "mnuClose").PerformClick();
                });
                // The Open button shows the dialog that the handler above fills in and closes.
                Field<ToolStripItem>(notes, "btnOpen").PerformClick();
                // Subject and text are joined with ": " so both are checked in one assert.
                Assert.Equal("812001 Contract: Sent for signing", db.Load("SELECT n.NotizTypID, n.Inhalt, n.Notizen FROM PersNotiz n WHERE n.PersNr = 812001", r => r.GetInt32(0) + " " + r.GetString(1) + ": " + r.GetString(2)).Single());
                // Back in the persons view, the note's row lists its subject.
                Assert.Equal("Contract", grid.Grid.GetData(grid.Grid.Rows.Fixed, Enumerable.Range(0, grid.Grid.Cols.Count).Single(c => grid.Grid.Cols[c].Name == "Inhalt")));
            }));
        }

        /// <summary>
        /// Opens a secondary-contact link from its grid, changes its function and checks both the
        /// stored row and the grid.
        /// </summary>
        [Fact]
        public void AssignmentOpenedFromTheSecondaryContactsIsChangedAndStored()
        {
            ProgramStart.InProgramDomain(() => Guarded(() =>
            {
                Start();
                TsDBA db = ts_evt.aktConnection;
                // Links 812002 to 812001 as a partner, giving the grid one row to open.
                db.ExecuteNonQuery("INSERT INTO PersAgentur (PersAgenturID, PersNr, ChildPersNr, Kontaktart) VALUES (812001, 812001, 812002, @p0)", (int)ts_DataPersAgentur.eKontaktart.Partner);
                var details = OpenRossi(db);
                var secondary = Find<ctrlSecondaryContact>(details, "ctrlSecondaryContact1");
                var grid = Field<C1.Win.C1FlexGrid.C1FlexGrid>(secondary, "fgKontake");
                // Row 1 is the link's row, the one the details command acts on.
                grid.Row = 1;
                WhenShown<frmPersZuordnungen>(dialog =>
                {
                    Find<TextBox>(dialog, "txtFunktion").Text = "Composer";
                    Field<ToolStripMenuItem>(dialog, "mnuClose").PerformClick();
                    // Disposing ensures the dialog is gone even if it refused to close, so the
                    // click below returns.
                    dialog.Dispose(); // a refused close would keep the dialog open
                });
                // The details command opens the link dialog for the grid's current row.
                Field<ToolStripMenuItem>(secondary, "cmdOpenDetailsToolbar").PerformClick();
                Assert.Equal("Composer", db.Load("SELECT a.Funktion FROM PersAgentur a WHERE a.PersAgenturID = 812001", r => r.GetString(0)).Single());
                Assert.Equal("Composer", grid[1, 4]);
            }));
        }

        /// <summary>
        /// Adds a measurement for a chosen day through the body measurements tab.
        /// </summary>
        [Fact]
        public void BodyMeasurementAddedWithNewMeasurementIsStoredAndListed()
        {
            ProgramStart.InProgramDomain(() => Guarded(() =>
            {
                Start();
                TsDBA db = ts_evt.aktConnection;
                db.ExecuteNonQuery("UPDATE Personal SET AnredeID = 812002 WHERE PersNr = 812001");
                // Grants the test's group the right for the adressFreigabe area, which is stored
                // with the Ja value here.
                db.ExecuteNonQuery("INSERT INTO UserGruppe (UserGruppeId, UserName, GruppeID, Berechtigungsbereich, Schreiben) VALUES (812003, @p0, 812001, @p1, @p2)",
                    db.UserName, (int)ts_DataUserGruppe.ts_Berechtigungsbereich.adressFreigabe, (int)GroupRight.Ja);
                ts_evt.BasicCache.Clear();
                var details = OpenRossi(db);
                TabControl pages = Find<TabControl>(details, "tcPages");
                // The tab is found by the ctrlBodyMeasurements control it holds.
                pages.SelectedTab = pages.TabPages.Cast<TabPage>().Single(p => p.Controls.OfType<ctrlBodyMeasurements>().Any());
                ctrlBodyMeasurements measurements = pages.SelectedTab.Controls.OfType<ctrlBodyMeasurements>().Single();
                WhenShown<frmAddMeasurement>(dialog =>
                {
                    // The day is set through the dialog's property, not typed into a control.
                    dialog.MeasurementDay = new DateTime(2036, 5, 4);
                    Find<Button>(dialog, "btnCreate").PerformClick();
                });
                Field<ToolStripItem>(measurements, "btnNew").PerformClick();
                Assert.Equal("2036-05-04", db.Load("SELECT m.MeasuredAt FROM BodyMeasurement m WHERE m.PersNr = 812001", r => r.GetDateTime(0).ToString("yyyy-MM-dd")).Single());
                // ToShortDateString uses the current culture, as the grid's caption does, so the
                // check works under any culture.
                Assert.Equal(new DateTime(2036, 5, 4).ToShortDateString(), Field<C1.Win.C1FlexGrid.C1FlexGrid>(measurements, "fgData").Cols[1].Caption);
            }));
        }

        /// <summary>
        /// A copy that the database cannot store returns null and produces one message.
        /// </summary>
        [Fact]
        public void BodyMeasurementWhoseCopyCannotBeStoredIsReportedAndNotCopied()
        {
            ProgramStart.InProgramDomain(() => Guarded(() =>
            {
                Start();
                // The manager is built directly on person 812001, without any view.
                var manager = new Jalbeno.Kontakt.BodyMeasurementManager(new ts_DataPersonal_C(ts_evt.aktConnection, 812001).Single());
                ts_DataBodyMeasurement last = manager.GetNewMeasurement();
                // longer than the 255 characters the table stores
                last.Note = new string('x', 300);
                Assert.Null(manager.CloneMeasurement(last, new DateTime(2036, 5, 4)));
                // The recorder passed to ProgramStart.Start in this test holds exactly one
                // message, the report of this failure.
                Assert.Single(((RecordingMessageService)Dependency.Resolve<IMessageService>()).Messages);
            }));
        }
    }
}
