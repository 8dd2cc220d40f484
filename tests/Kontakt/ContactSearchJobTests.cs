/*
 * Drives the contact search with its export, category filter, output fields and mailing, the
 * automatic and manual CSV imports and the vCard import inside the started program. Each test runs
 * in the program domain under PersonJobTests.Guarded and first calls Start. Start resets the rows
 * in the test key range, seeds categories, a module group and two persons, and returns an empty
 * temporary folder. Views are opened by command or through PersonJobTests.Open. Every modal dialog
 * is answered by a WhenShown handler that is queued before the click that opens it. Results are
 * checked in the database, in form texts or, for the mailing, in what a local SMTP server
 * received.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Jalbeno.Contact.Forms.Import;
using Jalbeno.Core;
using Jalbeno.Core.Commands;
using Jalbeno.Core.Forms;
using Jalbeno.Core.Interfaces;
using Jalbeno.Core.InversionOfControl;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Personal;
using Jalbeno.DataClasses.Security;
using Jalbeno.Kontakt.Forms;
using Jalbeno.Kontakt.Import;
using Jalbeno.Tests.Start;
using Xunit;
using static Jalbeno.Tests.Start.ProgramWindow;

namespace Jalbeno.Tests.Kontakt
{
    /// <summary>
    /// The contact search of part 023 with its export and filters, the import settings' import now and the vCard import
    /// through its dialogs, in the started program; keys 817000-819999, persons the program creates are named "Tsixteen...".
    /// Services as 008's ContactSharedModule registers them; the views are opened as in <see cref="PersonJobTests"/>.
    /// </summary>
    [Collection(ProgramStart.Collection)]
    public class ContactSearchJobTests
    {
        /// <summary>
        /// Selects test persons by key range or by last-name prefix. Persons the program creates
        /// during an import get keys of its own choosing, and the name prefix catches those too.
        /// </summary>
        private const string Persons = "(SELECT p.PersNr FROM Personal p WHERE p.PersNr BETWEEN 817000 AND 819999 OR p.Nachname LIKE 'Tsixteen%')";

        /// <summary>Starts the program, registers 023's services and puts two categories, a module group the user writes,
        /// Floria Rossi (817001, Artists) and Gioachino Rossini (817002, Composers) into the database.</summary>
        private static string Start()
        {
            // The message service answers Yes to every question, so confirmations raised by the
            // views do not block the test.
            ProgramStart.Start(new RecordingMessageService { Answer = MessageServiceResult.Yes });
            DesignUtilities.InDesignMode = false;
            Dependency.RegisterSingleton<Jalbeno.Kontakt.IMailMergeService, Jalbeno.Kontakt.MailMergeService>();
            Dependency.Register<IContactService, Jalbeno.Contact.Services.ContactService>(true);
            Dependency.Register<IContactViewService, Jalbeno.Kontakt.Services.ContactViewService>(true);

            TsDBA db = ts_evt.aktConnection;
            // Personal comes last, after every table whose rows carry a PersNr of the same
            // persons, so that no such row is left pointing at a deleted person.
            foreach (string table in new[] { "Address", "Kom", "PersDetails", "PersZusatz", "PersNotiz", "PersonalGruppe", "Personal" })
                db.ExecuteNonQuery("DELETE FROM " + table + " WHERE PersNr IN " + Persons);
            // Each "Table:KeyColumn" pair names a table whose rows with keys from 817000 to 819999
            // are removed before the fresh rows are inserted.
            TestRows.Delete(db, 817000, 819999, "ContactCategory:ContactCategoryID", "KomTyp:KomTypID", "UserGruppe:UserGruppeId", "ModuleGroup:GruppeID");
            // Both categories are person categories; only the first is marked as the main one.
            db.ExecuteNonQuery("INSERT INTO ContactCategory (ContactCategoryID, ContactCategoryName, Adressart, IsMain) VALUES (817001, 'Soloists', @p0, TRUE), (817002, 'Composers', @p0, FALSE)", (int)ts_DataContactCategory.ts_Adressart.Person);
            db.ExecuteNonQuery("INSERT INTO ModuleGroup (GruppeID, Name, Modul, Publish, Aktiv) VALUES (817001, 'Ensemble', @p0, TRUE, TRUE)", (int)ts_Module.Personal);
            // Both persons are put into this module group, so the write right granted here to the
            // connected user covers them.
            db.ExecuteNonQuery("INSERT INTO UserGruppe (UserGruppeId, UserName, GruppeID, Berechtigungsbereich, Schreiben) VALUES (817001, @p0, 817001, @p1, @p2)",
                db.UserName, (int)ts_DataUserGruppe.ts_Berechtigungsbereich.Module, (int)GroupRight.Yes);
            db.ExecuteNonQuery("INSERT INTO Personal (PersNr, Vorname, Nachname, Suchname, ContactCategoryId, GruppeID) VALUES " +
                               "(817001, 'Floria', 'Rossi', 'Rossi, Floria', 817001, 817001), (817002, 'Gioachino', 'Rossini', 'Rossini, Gioachino', 817002, 817001)");
            // The cache is cleared so that lookups read the rows just inserted instead of values
            // cached by earlier tests.
            ts_evt.BasicCache.Clear();
            // The folder is named per process and recreated empty, so files left by an earlier run
            // cannot be read by the export or import checks.
            string folder = Path.Combine(Path.GetTempPath(), "jalbeno-h16-" + System.Diagnostics.Process.GetCurrentProcess().Id);
            if (Directory.Exists(folder))
                Directory.Delete(folder, true);
            Directory.CreateDirectory(folder);
            return folder;
        }

        /// <summary>Opens the contact search (unless it is given), enters the last name (and the category) and presses Return.</summary>
        private static frmPersSuche Search(string lastName, string category = null, frmPersSuche search = null)
        {
            // Passing an open search reuses it, so a second call narrows or repeats the search in
            // the same view.
            search = search ?? PersonJobTests.Open<frmPersSuche>(new Dictionary<string, object>());
            // Only test categories (ID 817000 or above) are considered, so a same-named category
            // in other data is never picked. Single fails unless exactly one matches.
            if (category != null)
                Find<ComboBox>(search, "cbo_PersKat").SelectedValue = new ts_DataContactCategory_C(ts_evt.aktConnection).Single(c => c.ContactCategoryName == category && c.ContactCategoryID >= 817000).ContactCategoryID;
            TextBox name = Find<TextBox>(search, "txtNachname");
            name.Text = lastName;
            // Return is sent through TextBox's protected OnKeyDown, the path a real key press
            // takes, which starts the search.
            typeof(TextBox).GetMethod("OnKeyDown", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(name, new object[] { new KeyEventArgs(Keys.Return) });
            return search;
        }

        private static string Found(frmPersSuche search)
        {
            var grid = Find<ctrlDataClassGrid>(search, "dg");
            // Only rows in the test key range count, so other persons in the database do not
            // change the result. Search names hold a comma themselves, so two hits read like "A,
            // B,C, D".
            return string.Join(",", grid.VisibleRows.Cast<ts_DataPersonal>().Where(p => p.PersNr >= 817000 && p.PersNr <= 819999).Select(p => p.Suchname));
        }

        [Fact]
        public void ContactSearchResultIsExportedToACsvFile()
        {
            ProgramStart.InProgramDomain(() => PersonJobTests.Guarded(() =>
            {
                string file = Path.Combine(Start(), "contacts.csv");
                frmPersSuche search = Search("Rossi*");
                Assert.Equal("Rossi, Floria,Rossini, Gioachino", Found(search));
                // The export dialog opens modally from the menu click below, so its handler must
                // be queued first. The handler picks the second radio option, enters the target
                // path and starts the export.
                WhenShown<frmKontaktExport>(export =>
                {
                    Find<RadioButton>(export, "radioButton2").Checked = true;
                    Find<TextBox>(export, "txt_TabName").Text = file;
                    Find<Button>(export, "btn_StartExport").PerformClick();
                    export.Close();
                });
                Field<ToolStripMenuItem>(search, "exportierenToolStripMenuItem").PerformClick();
                // Every file in the folder is read, not just the typed path, and joined with "|",
                // so the check holds whatever name the export gives its file. The content is also
                // the failure message.
                string content = string.Join("|", Directory.GetFiles(Path.GetDirectoryName(file)).Select(File.ReadAllText));
                Assert.True(content.Contains("Rossi;Floria") && content.Contains("Rossini;Gioachino"), content);
            }));
        }

        [Fact]
        public void ContactSearchIsNarrowedByTheCategory()
        {
            ProgramStart.InProgramDomain(() => PersonJobTests.Guarded(() =>
            {
                Start();
                // With the second category chosen, only the person in that category remains.
                frmPersSuche search = Search("Rossi*", "Composers");
                Assert.Equal("Rossini, Gioachino", Found(search));
                // Remove filters empties the category, also one chosen after the first one of the box.
                Field<ToolStripMenuItem>(Search("Rossi*", "Soloists", search), "filterEntfernenToolStripMenuItem").PerformClick();
                Assert.Equal("Rossi, Floria,Rossini, Gioachino", Found(Search("Rossi*", search: search)));
            }));
        }

        /// <summary>A country typed that is not in the list of the country box is taken as the box's country.</summary>
        [Fact]
        public void CountryTypedThatIsNotInTheListIsKeptInTheCountryBox()
        {
            ProgramStart.InProgramDomain(() => PersonJobTests.Guarded(() =>
            {
                Start();
                frmPersSuche search = PersonJobTests.Open<frmPersSuche>(new Dictionary<string, object>());
                var country = Find<DevExpress.XtraEditors.LookUpEdit>(search, "cbo_Land");
                country.Text = "Atlantis";
                // The typed text is kept both as the shown text and as EditValue, although the
                // lookup's list does not contain it.
                Assert.Equal("Atlantis Atlantis", country.Text + " " + country.EditValue);
            }));
        }

        [Fact]
        public void ColumnAddedInTheOutputFieldsIsListedByTheNextSearch()
        {
            ProgramStart.InProgramDomain(() => PersonJobTests.Guarded(() =>
            {
                Start();
                frmPersSuche search = Search("Rossi*");
                // The output-fields dialog moves the hidden Search name column into the shown list
                // and confirms with the button captioned OK. It is queued before the menu click
                // that opens it.
                WhenShown<Jalbeno.Framework.Forms.frmDoubleListSettings<Jalbeno.Core.Forms.Grid.IGridColumn>>(dialog =>
                {
                    ListBox hidden = Find<ListBox>(dialog, "lstSource");
                    hidden.SelectedIndex = hidden.FindStringExact("Search name");
                    Find<Button>(dialog, "btnAdd").PerformClick();
                    Find<Button>(dialog, b => b.Text == "OK").PerformClick();
                });
                Field<ToolStripMenuItem>(search, "ausgabefelderToolStripMenuItem").PerformClick();
                // A new search is needed for the grid to list the added column; its rows are read
                // past the fixed header rows.
                var grid = Find<ctrlDataClassGrid>(Search("Rossi*", search: search), "dg").Grid;
                Assert.Equal("Search name", grid.Cols["Suchname"].Caption);
                Assert.Contains("Rossini, Gioachino", Enumerable.Range(grid.Rows.Fixed, grid.Rows.Count - grid.Rows.Fixed).Select(r => grid[r, "Suchname"]));
            }));
        }

        [Fact]
        public void ImportNowReadsTheCsvFileOfTheSavedSettingsIntoAPerson()
        {
            ProgramStart.InProgramDomain(() => PersonJobTests.Guarded(() =>
            {
                string folder = Start(), file = Path.Combine(folder, "contacts.csv");
                // One header line and one record, separated by semicolons. The column names in the
                // header are what the mappings below refer to.
                File.WriteAllText(file, "Nr;Name;Vorname;Ort\r\nT-817;Tsixteen;Lucia;Milano\r\n");
                // DeleteFile as the after-import action is why the last assertion expects the CSV
                // to be gone.
                var settings = new ContactDataImportSettings { SourceDirectory = folder, AfterImportAction = FileAction.DeleteFile };
                // New persons are created with the test group as owner and the first test
                // category, whose name the assertion checks.
                settings.NewContactSettings = new CreateNewContactSettings { CreateNewContacts = true, OwnerId = 817001, DefaultContactCategoryId = 817001 };
                foreach (string[] mapping in new[] { new[] { "PERSON_PERSONALNUMBER", "Nr" }, new[] { "PERSON_NAME", "Name" }, new[] { "PERSON_FIRSTNAME", "Vorname" }, new[] { "ADDRESS_CITY", "Ort" } })
                    settings.Mappings.Add(new FieldMapping { FieldId = mapping[0], FieldNameInFile = mapping[1], IsIdentityMapping = mapping[1] == "Nr" });

                // The settings are saved first, because the dialog opened by the command below
                // loads the saved settings rather than this object.
                ImportUtility.SaveAutoImportSettings(settings);
                // Tools > automatic import opens the settings dialog with the saved settings; its import now runs them and shows the log.
                WhenShown<ContactImportConfigurationDialog>(dialog =>
                {
                    // The import log opens from inside the settings dialog, so its handler is
                    // queued within the outer handler before import now is clicked.
                    WhenShown<ImportResultDialog>(log => log.Close());
                    Field<ToolStripButton>(dialog, "tsbtnImportData").PerformClick();
                    dialog.Close();
                });
                Dependency.Resolve<ICommandService>().ExecuteCommand("jalbeno.contact.showautomaticpersonsimportdialog", null);
                // Single asserts that the import created exactly one person with the test last
                // name.
                ts_DataPersonal person = new ts_DataPersonal_C(ts_evt.aktConnection, ts_evt.aktConnection.Load("SELECT PersNr FROM Personal WHERE Nachname = 'Tsixteen'", r => r.GetInt32(0)).Single()).Single();
                // The search name is built from last name and first initial, and the city comes
                // from the first address.
                Assert.Equal("Tsixteen, L. T-817 Soloists Milano", string.Join(" ", person.Suchname, person.PersonnelNo, person.ContactCategory.Name, person.Adressen.FirstOrDefault()?.Ort));
                Assert.False(File.Exists(file));
            }));
        }

        [Fact]
        public void PersonsImportViewReadsTheChosenCsvFileIntoTheCategory()
        {
            ProgramStart.InProgramDomain(() => PersonJobTests.Guarded(() =>
            {
                string file = Path.Combine(Start(), "persons.csv");
                File.WriteAllText(file, "Nr;Name;Vorname\r\nT-818501;Tsixteen;Cio-Cio\r\n");
                var view = PersonJobTests.Open<frmImport>(new Dictionary<string, object>());
                // The file dialog opens on btnFile, so the choice is queued before the click.
                ChooseInFileDialog(file);
                Find<Button>(view, "btnFile").PerformClick();
                var grid = Find<DataGridView>(view, "dgvMappings");
                foreach (string[] mapping in new[] { new[] { "PERSON_PERSONALNUMBER", "Nr" }, new[] { "PERSON_NAME", "Name" }, new[] { "PERSON_FIRSTNAME", "Vorname" } })
                    grid.Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells["Column"].Value == mapping[1]).Cells["Field"].Value = mapping[0];
                // The second test category is chosen so the imported person can be told apart from
                // the automatic import's default category.
                Find<ComboBox>(view, "cboContactCategory").SelectedValue = 817002;
                // The button lies in the view, which is captioned as its menu entry.
                Assert.Equal("Mitarbeiter-/Kontaktdaten importieren True", view.Caption + " " + view.ClientRectangle.Contains(Find<Button>(view, "btnImport").Bounds));
                Find<Button>(view, "btnImport").PerformClick();
                ts_DataPersonal person = new ts_DataPersonal_C(ts_evt.aktConnection, ts_evt.aktConnection.Load("SELECT PersNr FROM Personal WHERE Nachname = 'Tsixteen'", r => r.GetInt32(0)).Single()).Single();
                Assert.Equal("Cio-Cio T-818501 Composers", string.Join(" ", person.Vorname, person.PersonnelNo, person.ContactCategory.Name));
                // The view shows the importer's log with its result.
                Assert.Contains("1 records imported.", Find<TextBox>(view, "txtLog").Text);
            }));
        }

        /// <summary>Chooses the file in the next file dialog (Mono's DialogForm, a type not to name, so matched by its name): its file name box is the
        /// editable combo box. The folder is opened first, as Mono's dialog refuses a file while the folder it started in (its last one) is missing.</summary>
        private static void ChooseInFileDialog(string file)
        {
            WhenShown<Form>(dialog =>
            {
                foreach (string name in new[] { Path.GetDirectoryName(file), file })
                {
                    // The file dialog's name box is the only combo box in DropDown style. The
                    // folder is typed first and then the file, and each is accepted through the
                    // dialog's accept button.
                    Find<ComboBox>(dialog, c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = name;
                    ((Button)dialog.AcceptButton).PerformClick();
                }
            }, f => f.GetType().Name == "DialogForm");
        }

        [Fact]
        public void VCardImportedThroughTheFileDialogCreatesAPerson()
        {
            ProgramStart.InProgramDomain(() => PersonJobTests.Guarded(() =>
            {
                string file = Path.Combine(Start(), "lucia.vcf");
                // The card is written in code page 1252, so the sharp s in the street is stored as
                // a single byte. The final assertion expects the street back unchanged.
                File.WriteAllText(file, "BEGIN:VCARD\r\nVERSION:3.0\r\nN:Tsixteen;Lucia;;;\r\nFN:Lucia Tsixteen\r\nTITLE:Mezzo\r\nADR;TYPE=HOME:;;Lindenstraße 2;Milano;;20100;\r\nEND:VCARD\r\n", Encoding.GetEncoding(1252));
                ChooseInFileDialog(file);
                // Before saving, the add form asks for a category. EditValue takes the category
                // object itself, picked from the lookup's data source.
                WhenShown<frmPersNeuSuche>(add =>
                {
                    var category = Find<DevExpress.XtraEditors.LookUpEdit>(add, "luePersKat");
                    category.EditValue = ((IEnumerable<ts_DataContactCategory>)category.Properties.DataSource).Single(c => c.ContactCategoryID == 817001);
                    Find<Button>(add, "btn_aufnahme").PerformClick();
                });
                // The service first shows the queued file dialog, then the add form, and returns
                // the person it created.
                ts_DataPersonal person = Dependency.Resolve<IContactViewService>().ImportContactFromVCard();
                // The person is reloaded from the database, so the search name and first name are
                // checked as stored. Title and addresses are read from the returned object.
                ts_DataPersonal saved = new ts_DataPersonal_C(ts_evt.aktConnection, person.PersNr).Single();
                Assert.Equal("Tsixteen, L. Lucia Mezzo Lindenstraße 2 20100 Milano", string.Join(" ", saved.Suchname, saved.Vorname, person.PFunktion, string.Join(",", person.Adressen.Select(a => a.Str + " " + a.Plz + " " + a.Ort))));
            }));
        }

        /// <summary>The mailing's Config opens the mailing settings with the stored sender; one changed there and confirmed is stored and becomes the mailing's global sender.</summary>
        [Fact]
        public void SenderChangedInTheMailingSettingsOfConfigIsStoredAndShownByTheMailing()
        {
            ProgramStart.InProgramDomain(() => PersonJobTests.Guarded(() =>
            {
                Start();
                // Earlier mailing settings are removed so that the sender inserted next is the
                // only one stored.
                ts_evt.aktConnection.ExecuteNonQuery("DELETE FROM Setting WHERE Section = 'MailingConfig'");
                // A global sender that is no mail address would keep the mailing (and the main window) from closing.
                ts_evt.aktConnection.ExecuteNonQuery("INSERT INTO Setting (Section, KeyName, SettingValue) VALUES ('MailingConfig', 'from', 'box@example.org')");
                // The search and the mailing open inside the main window, so both are found as
                // children of the window.
                WithMainWindow(Dependency.Resolve<IShell>(), window =>
                {
                    Dependency.Resolve<ICommandService>().ExecuteCommand("jalbeno.contact.showsearchpersonsview", null);
                    Field<ToolStripMenuItem>(Search("Rossi*", search: Find<frmPersSuche>(window)), "mailingToolStripMenuItem").PerformClick();
                    frmMailing mailing = Find<frmMailing>(window);
                    string shown = null;
                    // The handler records the sender the settings dialog shows before it is
                    // changed, then confirms a new one. The mailing's global sender box must show
                    // the new value right after the dialog closes.
                    WhenShown<frmMailingConfig>(config =>
                    {
                        shown = Find<TextBox>(config, "txtFrom").Text;
                        Find<TextBox>(config, "txtFrom").Text = "office@example.org";
                        Find<Button>(config, "cmdOK").PerformClick();
                    });
                    Find<Button>(mailing, "cmdConfig").PerformClick();
                    Assert.Equal("box@example.org office@example.org", shown + " " + Find<TextBox>(mailing, "txtMailGlobal").Text);
                });
                // After the window has closed, a new MailConnection reads the stored sender, which
                // proves the change was saved and not only shown.
                Assert.Equal("office@example.org", new Jalbeno.Kontakt.Kom.MailConnection().FromGlobal);
            }));
        }

        [Fact]
        public void MailingOfTheContactSearchSendsEachFoundPersonAMailOverTheConfiguredServer()
        {
            using (var smtp = new Jalbeno.Tests.Contract.LocalSmtpServer())
            {
                // The port goes through a file next to ResultFile, and the body passed to Result
                // reads it from there instead of using smtp directly.
                File.WriteAllText(ResultFile + ".port", smtp.Port.ToString());
                string[] result = Result(() =>
                {
                    Start();
                    TsDBA db = ts_evt.aktConnection;
                    // The mail type is the default one with sort -1, and both persons get an
                    // address of that type.
                    db.ExecuteNonQuery("INSERT INTO KomTyp (KomTypID, Name, KTyp, IsDefault, Sort) VALUES (817001, 'E-Mail', @p0, TRUE, -1)", (int)ts_DataKomTyp.KomTyp.EMail);
                    db.ExecuteNonQuery("INSERT INTO Kom (KomID, PersNr, KomTypID, Eintrag) VALUES (817001, 817001, 817001, 'floria@example.org'), (817002, 817002, 817001, 'gioachino@example.org')");
                    // Moving the second person into the first category lets the category-filtered
                    // search find both persons.
                    db.ExecuteNonQuery("UPDATE Personal SET ContactCategoryId = 817001 WHERE PersNr = 817002");
                    db.ExecuteNonQuery("DELETE FROM Setting WHERE Section = 'MailingConfig'");
                    // The SMTP server setting points at the local server as host:port, and a valid
                    // sender is stored with it.
                    db.ExecuteNonQuery("INSERT INTO Setting (Section, KeyName, SettingValue) VALUES ('MailingConfig', 'smtpserver', @p0), ('MailingConfig', 'from', 'office@example.org')",
                        "127.0.0.1:" + File.ReadAllText(ResultFile + ".port"));
                    string sent = null, messages = null;
                    WithMainWindow(Dependency.Resolve<IShell>(), window =>
                    {
                        Dependency.Resolve<ICommandService>().ExecuteCommand("jalbeno.contact.showsearchpersonsview", null);
                        Field<ToolStripMenuItem>(Search("Rossi*", "Soloists", Find<frmPersSuche>(window)), "mailingToolStripMenuItem").PerformClick();

                        frmMailing mailing = Find<frmMailing>(window);
                        Find<TextBox>(mailing, "txtBetreff").Text = "Season";
                        // [firstname] is replaced per person, which the checks on the received
                        // mails verify for each recipient.
                        Find<TextBox>(mailing, "txtBody").Text = "Dear [firstname], the season begins.";
                        Find<CheckBox>(mailing, "chkMail").Checked = true;
                        TabControl tabs = Find<TabControl>(mailing, "tab");
                        tabs.SelectedTab = tabs.TabPages["tabPage1"];
                        Find<Button>(mailing, "cmdOK").PerformClick();
                        // Reads the sent and remaining counts and the OK button's text after
                        // sending. Together with the recorded messages, these are the two strings
                        // that Hand passes back as the result.
                        sent = string.Join(" ", new[] { "txtgesendeteMail", "txtgesendeteRest", "cmdOK" }.Select(n => Find<Control>(mailing, n).Text));
                        messages = string.Join(",", ((RecordingMessageService)Dependency.Resolve<IMessageService>()).Messages);
                    });
                    Hand(sent, messages);
                });
                File.Delete(ResultFile + ".port");

                // "2 0 Done" means two mails sent and none left, with the button showing Done. The
                // empty second line means no message was shown.
                Assert.Equal(new[] { "2 0 Done", "" }, result);
                Assert.Equal(2, smtp.Mails.Count);
                Assert.Contains(smtp.Mails, m => m.Contains("floria@example.org") && m.Contains("Dear Floria, the season begins."));
                Assert.Contains(smtp.Mails, m => m.Contains("gioachino@example.org") && m.Contains("Dear Gioachino, the season begins."));
            }
        }
    }
}
