/*
 * Drives the program's contract screens and services end to end. Every test runs inside
 * ProgramStart.InProgramDomain and PersonJobTests.Guarded, and each begins with Start. Start
 * registers the contract services and reseeds the rows keyed 813000-815999. Each test then adds
 * its own rows and clears ts_evt.BasicCache so lookups reread them. It works the forms through
 * their private fields (Field, Find) and clicks, and checks both what the views hold and what a
 * fresh read of the database returns. Modal dialogs are handled by a WhenShown handler set up
 * before the click that opens them. OpenWritableDocument and OpenDocumentsPage share the
 * Documents-page setup, and InsertRoleWithDates shares the role and date setup of the date tests.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Jalbeno.Contract;
using Jalbeno.Core;
using Jalbeno.Core.Commands;
using Jalbeno.Core.Interfaces;
using Jalbeno.Core.InversionOfControl;
using Jalbeno.Core.Settings;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Personal;
using Jalbeno.DataClasses.Security;
using Jalbeno.Framework.Forms;
using Jalbeno.Kontakt.Contracts;
using Jalbeno.Kontakt.Vertraege;
using Jalbeno.Tests.Start;
using Unity;
using Xunit;
using static Jalbeno.Tests.Start.ProgramWindow;

namespace Jalbeno.Tests.Kontakt
{
    /// <summary>
    /// The contracts of part 023 in the started program: a contract created in frmAddContract and saved in the editor,
    /// found by the contract search of the menu, which sets its next status and makes a Dispo guest contract through New
    /// contract, its documents in the contract tracking; the contract date commands. Services, views and commands as 008's
    /// ContactSharedModule, DispositionModule and ContractModule register them; keys 813000-815999.
    /// </summary>
    [Collection(ProgramStart.Collection)]
    public class ContractJobTests
    {
        /// <summary>
        /// SQL fragment appended to a key column, e.g. "PersNr" + Range gives "PersNr BETWEEN
        /// 813000 AND 815999"; the leading space separates it from the column name. Its bounds
        /// match those passed to TestRows.Delete, so the subquery cleanup and the final workflow
        /// delete cover the same keys.
        /// </summary>
        private const string Range = " BETWEEN 813000 AND 815999";

        /// <summary>Starts the program, registers 023's contract services and puts Floria Tosca (813001), a staff area
        /// (group 813001 with department and work area), a staff contract type with its status and a contract of hers into the database.</summary>
        private static IShell Start()
        {
            // Started with a RecordingMessageService; tests later resolve IMessageService and cast
            // it to that type to count the messages shown and to rely on its fixed answer to
            // questions.
            IShell shell = ProgramStart.Start(new RecordingMessageService());
            DesignUtilities.InDesignMode = false;
            // Contract data, contact, time account, export and view services used by the contract
            // forms; the export manager and the contract view service go in as singletons, so
            // every ShowContract call in one test reaches the same view service.
            Dependency.Register<IContractDataService, Jalbeno.Kontakt.Services.ContractDataService>(true);
            Dependency.Register<IContactService, Jalbeno.Contact.Services.ContactService>(true);
            Dependency.Register<IContactViewService, Jalbeno.Kontakt.Services.ContactViewService>(true);
            Dependency.Register<ITimeAccountEntryDataService, TimeAccountEntryDataService>(true);
            Dependency.RegisterSingleton<IContractExportManager, ContractExportManager>();
            Dependency.Register<IContractService, ContractService>(true);
            Dependency.RegisterSingleton<IContractViewService, Jalbeno.Kontakt.Services.ContractViewService>();

            TsDBA db = ts_evt.aktConnection;
            // Subquery of every contract ID of persons in the range; the deletes below use it so
            // that dependent rows go away by their contract even where their own keys lie outside
            // the range.
            const string contracts = "(SELECT c.ContractID FROM PersContract c WHERE c.PersNr" + Range + ")";
            // Dependent rows go first: tracking entries hang on confirmations and contract dates
            // on contract roles, so both are cleared while the confirmations and roles they point
            // to still exist.
            db.ExecuteNonQuery("DELETE FROM PersContractTracking WHERE ContractConfirmationId IN (SELECT f.ContractConfirmationId FROM PersContractConfirmation f WHERE f.ContractID IN " + contracts + ")");
            db.ExecuteNonQuery("DELETE FROM PersContractDate WHERE ContractRolleId IN (SELECT r.ContractRolleId FROM PersContractRolle r WHERE r.ContractID IN " + contracts + ")");
            // The four tables keyed by ContractID are emptied for the range's contracts before
            // PersContract itself is deleted in TestRows.Delete below.
            foreach (string table in new[] { "PersContractConfirmation", "PersContractRolle", "PersContractPerso", "PersContractDetail" })
                db.ExecuteNonQuery("DELETE FROM " + table + " WHERE ContractID IN " + contracts);
            // Each "Table:Column" pair names a table and the key column whose values 813000-815999
            // are removed; PersContract is listed first, and its rows carry the person, group,
            // status and type keys of tables listed after it.
            TestRows.Delete(db, 813000, 815999, "PersContract:PersNr", "Personal:PersNr", "ModuleGroup:GruppeID", "UserGruppe:UserGruppeID", "PersContractStatus:VertragsStatusNr",
                                                "PersContractType:VorlagenId", "DienstplanArten:DienstplanArtenId", "AB:ABId", "PersContractDateStatus:StatusId", "PersContractTrackingWorkflow:WorkflowID", "Spielzeit:SpzNr",
                                                "PersContractRolle:ContractRolleId", "Vorlagen:VorlagenId", "StueckeSpielzeit:StueckeSPZID", "Stueck:SNr", "BesetzungStd:Rolleid", "AuffTyp:AuffTNr", "Auff:AuffNr", "Besetzung:CastId",
                                                "PersContractValidationType:ValidationTypeId", "PersContractValidationStatus:ValidationStatusId", "Address:AddressID");
            db.ExecuteNonQuery("INSERT INTO Personal (PersNr, Vorname, Nachname, Suchname) VALUES (813001, 'Floria', 'Tosca', 'Tosca')");
            // Two module groups: 813001 (Staff) in the Personal module and 813002 in the Kontakt
            // module; @p0 and @p1 take the module numbers passed after the SQL.
            db.ExecuteNonQuery("INSERT INTO ModuleGroup (GruppeID, Name, Modul, Aktiv) VALUES (813001, 'Staff', @p0, TRUE), (813002, 'Contacts', @p1, TRUE)", (int)ts_Module.Personal, (int)ts_Module.Kontakt);
            // Five rights rows for the connected user. In Staff (813001): group Write on the table
            // area (@p1), contract-data Write on the contract area (@p2), and group Write on the
            // module area (@p3). In Kontakt (813002): contract-data Write on the contract area,
            // and UpdateContractInformation on the Vertraege area (@p6). Group rights go into
            // Schreiben and contract-data flags, as long, into OptionsFlag.
            db.ExecuteNonQuery("INSERT INTO UserGruppe (UserGruppeID, UserName, GruppeID, Berechtigungsbereich, Schreiben, OptionsFlag) VALUES " +
                               "(813001, @p0, 813001, @p1, @p4, 0), (813002, @p0, 813001, @p2, 0, @p5), (813003, @p0, 813001, @p3, @p4, 0), (813004, @p0, 813002, @p2, 0, @p5), (813005, @p0, 813002, @p6, 0, @p7)",
                db.UserName, (int)ts_DataUserGruppe.ts_Berechtigungsbereich.Tabelle, (int)ts_DataUserGruppe.ts_Berechtigungsbereich.Vertrag, (int)ts_DataUserGruppe.ts_Berechtigungsbereich.Module,
                (int)GroupRight.Write, (long)ContractDataPermissions.Write, (int)ts_DataUserGruppe.ts_Berechtigungsbereich.Vertraege, (long)ContractDataPermissions.UpdateContractInformation);
            // Work area chain: work plan type 813001 belongs to Staff and work area 813001
            // (Carpentry) to it; the editor test expects Carpentry as the saved contract's
            // ContractPerso.Arbeitsbereich.
            db.ExecuteNonQuery("INSERT INTO DienstplanArten (DienstplanArtenId, Name, GruppeID) VALUES (813001, 'Workshops', 813001)");
            db.ExecuteNonQuery("INSERT INTO AB (ABId, Name, DienstplanArtenId) VALUES (813001, 'Carpentry', 813001)");
            // Two statuses: the creation test expects a new contract to come out as Checked
            // (813002), and the editor tests switch between it and Signed (813001).
            db.ExecuteNonQuery("INSERT INTO PersContractStatus (VertragsStatusNr, Name) VALUES (813001, 'Signed'), (813002, 'Checked')");
            // Type 813001 is a standard contract of Personal, 813002 a guest (GA) contract of
            // Kontakt; the tracking test builds its guest contract on 813002.
            db.ExecuteNonQuery("INSERT INTO PersContractType (VorlagenId, Name, VArt, Modul) VALUES (813001, 'Standard contract', @p0, @p1), (813002, 'Guest contract', @p2, @p3)",
                (int)ts_DataPersContractType.ts_VArt.Standard, (int)ts_Module.Personal, (int)ts_DataPersContractType.ts_VArt.GA, (int)ts_Module.Kontakt);
            // The one contract present in every test: 813001 of person 813001, status Signed,
            // standard type, group Staff.
            db.ExecuteNonQuery("INSERT INTO PersContract (ContractID, PersNr, VertragVon, VertragBis, VertragsStatusNr, VorlagenId, GruppeID) VALUES (813001, 813001, @p0, @p1, 813001, 813001, 813001)",
                new DateTime(2033, 9, 1), new DateTime(2034, 7, 31));
            // Cleared after all inserts so that lookups loaded during the program start are read
            // again with the rows above.
            ts_evt.BasicCache.Clear();
            return shell;
        }

        [Fact]
        public void ContractIsCreatedAndSavedInTheEditor()
        {
            ProgramStart.InProgramDomain(() => PersonJobTests.Guarded(() =>
            {
                Start();
                ts_DataPersContract contract;
                // Shown modelessly so the test can set the controls itself and click OK; the using
                // disposes the dialog after its result has been read.
                using (var dialog = new frmAddContract())
                {
                    dialog.Show();
                    var area = Field<DevExpress.XtraEditors.LookUpEdit>(dialog, "cboArea");
                    // The area box's data source holds ExtendedObject wrappers, so the Personal
                    // module is found by WrappedObject and the wrapper itself becomes the
                    // EditValue.
                    area.EditValue = ((IEnumerable<ExtendedObject<ts_Module>>)area.Properties.DataSource).Single(a => a.WrappedObject == ts_Module.Personal);
                    var person = Field<DevExpress.XtraEditors.LookUpEdit>(dialog, "cboPerson");
                    // Single throws unless exactly one person with key 813001 is offered, so a
                    // missing or doubled person fails here.
                    person.EditValue = ((IEnumerable<ts_DataPersonal>)person.Properties.DataSource).Single(p => p.PersNr == 813001);
                    Field<NullableDatePicker>(dialog, "dtpVon").Value = new DateTime(2034, 9, 1);
                    Field<Button>(dialog, "btnOK").PerformClick();
                    contract = dialog.Vertrag;
                    // No status was set in the dialog, so Checked comes from the dialog or the
                    // services behind it, not from the test.
                    Assert.Equal("Checked", contract.VertragsStatus.Name);
                    Assert.Equal(DialogResult.OK, dialog.DialogResult);
                }

                // The editor is opened through PersonJobTests.Open with the contract handed over
                // under the key "contract".
                var editor = PersonJobTests.Open<ContractDetailsView>(new Dictionary<string, object> { { "contract", contract } });
                var status = Find<DevExpress.XtraEditors.LookUpEdit>(editor, "cboContractState");
                status.EditValue = ((IEnumerable<ts_DataPersContractStatus>)status.Properties.DataSource).Single(s => s.Name == "Signed");
                // After the save, a new ts_DataPersContract_C reads the contract back from the
                // database, so the checks see what was stored and not the editor's object.
                Field<ToolStripButton>(editor, "btnSaveContract").PerformClick();

                ts_DataPersContract saved = new ts_DataPersContract_C(ts_evt.aktConnection, contract.VertragsNr).Single();
                // string.Join turns a null link into an empty string, so a missing person, type,
                // status, group or work area shows up as a doubled space in the compared text
                // instead of throwing.
                Assert.Equal("Tosca Standard contract Signed Staff Carpentry",
                             string.Join(" ", saved.Person?.Suchname, saved.ContractType?.Name, saved.VertragsStatus?.Name, saved.ModulGruppe?.Name, saved.ContractPerso?.Arbeitsbereich?.Bezeichnung));
                // The start date chosen in frmAddContract survives the save in the editor.
                Assert.Equal(new DateTime(2034, 9, 1), saved.Von);
                // The Documents page lists the documents under worded column headers.
                var tabs = Find<TabControl>(editor);
                tabs.SelectedTab = tabs.TabPages.Cast<TabPage>().Single(t => t.Text == "Documents");
                // GetData(0, 2) reads row 0, the header row, at column 2 of the first flex grid
                // found on the Documents page.
                Assert.Equal("Document no.", Find<C1.Win.C1FlexGrid.C1FlexGrid>(tabs.SelectedTab).GetData(0, 2));
            }));
        }

        [Fact]
        public void UnchangedContractClosesWithoutAQuestionAndAChangeNotSavedIsPutBack()
        {
            ProgramStart.InProgramDomain(() => PersonJobTests.Guarded(() =>
            {
                Start();
                // Kept to count messages; the same service also answers the save question asked on
                // closing.
                var messages = (RecordingMessageService)Dependency.Resolve<IMessageService>();
                // Close(false) returns true when the editor closes; an untouched contract must
                // close without any message being recorded.
                Assert.True(PersonJobTests.Open<ContractDetailsView>(new Dictionary<string, object> { { "contract", new ts_DataPersContract_C(ts_evt.aktConnection, 813001).Single() } }).Close(false));
                Assert.Empty(messages.Messages);

                // A separate load, handed to the editor below, so the assertion can compare this
                // in-memory object with a fresh read.
                ts_DataPersContract contract = new ts_DataPersContract_C(ts_evt.aktConnection, 813001).Single();
                var editor = PersonJobTests.Open<ContractDetailsView>(new Dictionary<string, object> { { "contract", contract } });
                var status = Find<DevExpress.XtraEditors.LookUpEdit>(editor, "cboContractState");
                // Switching to Checked (813002) makes the editor dirty, so the close below asks
                // whether to save.
                status.EditValue = ((IEnumerable<ts_DataPersContractStatus>)status.Properties.DataSource).Single(s => s.VertragsStatusNr == 813002);
                // answered No (the recording message service's answer)
                Assert.True(editor.Close(false));
                // Exactly one message, the save question, was recorded.
                Assert.Single(messages.Messages);
                // Three values in one string: the editor's contract object is back to Signed, the
                // stored contract is still Signed, and no PersContractDetail row was written
                // (count 0).
                Assert.Equal("Signed Signed 0", contract.VertragsStatus.Name + " " + new ts_DataPersContract_C(ts_evt.aktConnection, 813001).Single().VertragsStatus.Name + " "
                    + ts_evt.aktConnection.ExecuteScalar("SELECT COUNT(*) FROM PersContractDetail WHERE ContractID = 813001"));
            }));
        }

        [Fact]
        public void ChangeOfThePersonOfAContractWithDocumentsNamesThemToAUserWhoMayChangeButNotDeleteThem()
        {
            ProgramStart.InProgramDomain(() => PersonJobTests.Guarded(() =>
            {
                Start();
                TsDBA db = ts_evt.aktConnection;
                // A document on contract 813001, so the change of person runs into the rule for
                // contracts with documents.
                db.ExecuteNonQuery("INSERT INTO PersContractConfirmation (ContractConfirmationId, ContractID, DocumentType, DocumentDate, Subject, CreateAt, UserCreate) VALUES (813001, 813001, 0, @p0, 'Contract', @p0, @p1)",
                    new DateTime(2033, 7, 1), db.UserName);
                // Opened before the right is revoked, so only the change of person runs without
                // DELETE.
                var editor = PersonJobTests.Open<ContractDetailsView>(new Dictionary<string, object> { { "contract", new ts_DataPersContract_C(db, 813001).Single() } });
                // Without DELETE on PersContractConfirmation, the session's user can change
                // documents but not delete them; the GRANT in finally restores the right even when
                // the click throws, so later tests keep it.
                db.ExecuteNonQuery("REVOKE DELETE ON PersContractConfirmation FROM CURRENT_USER");
                try
                {
                    Field<ToolStripItem>(editor, "tsbtnChangePerson").PerformClick();
                }
                finally
                {
                    db.ExecuteNonQuery("GRANT DELETE ON PersContractConfirmation TO CURRENT_USER");
                }
                // The single recorded message gives the documents as its last reason.
                Assert.EndsWith("- The contract has documents.", ((RecordingMessageService)Dependency.Resolve<IMessageService>()).Messages.Single());
            }));
        }

        [Fact]
        public void ContractDeletedElsewhereStaysShownOnRefresh()
        {
            ProgramStart.InProgramDomain(() => PersonJobTests.Guarded(() =>
            {
                Start();
                var editor = PersonJobTests.Open<ContractDetailsView>(new Dictionary<string, object> { { "contract", new ts_DataPersContract_C(ts_evt.aktConnection, 813001).Single() } });
                // Removed directly through the connection while the editor still holds the
                // contract.
                ts_evt.aktConnection.ExecuteNonQuery("DELETE FROM PersContract WHERE ContractID = 813001");
                // After the refresh finds no row, the editor keeps 813001 instead of dropping or
                // replacing it.
                Field<ToolStripButton>(editor, "btnRefresh").PerformClick();
                Assert.Equal(813001, editor.Contract.VertragsNr);
            }));
        }

        [Fact]
        public void TwoContractsShownOneAfterTheOtherShowEachItsOwn()
        {
            ProgramStart.InProgramDomain(() => PersonJobTests.Guarded(() =>
            {
                IShell shell = Start();
                // A second contract of the same person and type, keyed 813002.
                ts_evt.aktConnection.ExecuteNonQuery("INSERT INTO PersContract (ContractID, PersNr, VertragVon, VertragBis, VertragsStatusNr, VorlagenId, GruppeID) VALUES (813002, 813001, @p0, @p1, 813001, 813001, 813001)",
                    new DateTime(2034, 9, 1), new DateTime(2035, 7, 31));
                string shown = null;
                WithMainWindow(shell, window =>
                {
                    // Both contracts go through the one resolved view service, one call each.
                    foreach (int contract in new[] { 813001, 813002 })
                        Dependency.Resolve<IContractViewService>().ShowContract(new ts_DataPersContract_C(ts_evt.aktConnection, contract).Single());
                    // Controls.Find with true searches the whole control tree by name, and the
                    // contract numbers are sorted so the check doesn't depend on the order the
                    // views were added.
                    Control[] views = window.Controls.Find("ContractDetailsView", true);
                    // Two views holding 813001 and 813002 give "813001,813002"; one view reused
                    // for both contracts would give just "813002".
                    shown = string.Join(",", views.Select(v => ((ContractDetailsView)v).Contract.VertragsNr).OrderBy(n => n));
                    // Disposed inside the callback so no contract view stays in the main window
                    // for the tests run later.
                    foreach (Control view in views)
                        view.Dispose();
                });
                Assert.Equal("813001,813002", shown);
            }));
        }

        [Fact]
        public void OrchestraContractOpensWithItsInfoPage()
        {
            ProgramStart.InProgramDomain(() => PersonJobTests.Guarded(() =>
            {
                IShell shell = Start();
                TsDBA db = ts_evt.aktConnection;
                // An Orchestra group 813010 and a contract 813010 in it, so the editor chooses its
                // pages for the Orchestra module.
                db.ExecuteNonQuery("INSERT INTO ModuleGroup (GruppeID, Name, Modul, Aktiv) VALUES (813010, 'Orchestra', @p0, TRUE)", (int)ts_Module.Orchestra);
                db.ExecuteNonQuery("INSERT INTO PersContract (ContractID, PersNr, VertragVon, VertragBis, VertragsStatusNr, VorlagenId, GruppeID) VALUES (813010, 813001, @p0, @p1, 813001, 813001, 813010)",
                    new DateTime(2034, 9, 1), new DateTime(2035, 7, 31));
                // Cleared again because the new group has to be found through the cache.
                ts_evt.BasicCache.Clear();
                string pages = null, shown = null;
                WithMainWindow(shell, window =>
                {
                    Dependency.Resolve<IContractViewService>().ShowContract(new ts_DataPersContract_C(ts_evt.aktConnection, 813010).Single());
                    var view = Find<ContractDetailsView>(window);
                    var tabs = Field<TabControl>(view, "tabContract");
                    // Each tab's Tag holds its page object; joining the type names in tab order
                    // records the page set chosen for the group's module.
                    pages = string.Join(",", tabs.TabPages.Cast<TabPage>().Select(t => t.Tag.GetType().Name));
                    // The title of the tab selected on opening, which must be the Orchestra info
                    // page.
                    shown = tabs.SelectedTab.Text;
                    view.Dispose();
                });
                Assert.Equal("OrchestraInfoPage,ProductionPage,DocumentsPage,CollectiveMiscInfoPage,ctrlPersStatus", pages);
                Assert.Equal("Orchestra", shown);
            }));
        }

        [Fact]
        public void ContractDocumentOpensWithTheDatesHiddenAndWithTheTrackingHidden()
        {
            ProgramStart.InProgramDomain(() => PersonJobTests.Guarded(() =>
            {
                Start();
                TsDBA db = ts_evt.aktConnection;
                // Without a licence the dates are hidden; the user may set the tracking dates of the group Soloists (813010) only.
                db.ExecuteNonQuery("INSERT INTO ModuleGroup (GruppeID, Name, Modul, Aktiv) VALUES (813010, 'Soloists', @p0, TRUE)", (int)ts_Module.Personal);
                // Rights in Soloists only through the Gruppe area, with no write (Schreiben 0) and
                // EditTrackingDate in OptionsFlag.
                db.ExecuteNonQuery("INSERT INTO UserGruppe (UserGruppeID, UserName, GruppeID, Berechtigungsbereich, Schreiben, OptionsFlag) VALUES (813010, @p0, 813010, @p1, 0, @p2)",
                    db.UserName, (int)ts_DataUserGruppe.ts_Berechtigungsbereich.Gruppe, (long)ContractDataPermissions.EditTrackingDate);
                // Contract 813010 lies in Soloists, while 813001 stays in Staff.
                db.ExecuteNonQuery("INSERT INTO PersContract (ContractID, PersNr, VertragVon, VertragBis, VertragsStatusNr, VorlagenId, GruppeID) VALUES (813010, 813001, @p0, @p1, 813001, 813001, 813010)",
                    new DateTime(2034, 9, 1), new DateTime(2035, 7, 31));
                // One document per contract: 813001 on contract 813001 (Staff), 813002 on contract
                // 813010 (Soloists).
                db.ExecuteNonQuery("INSERT INTO PersContractConfirmation (ContractConfirmationId, ContractID, DocumentType, DocumentDate, Subject, CreateAt, UserCreate) VALUES (813001, 813001, 0, @p0, 'Contract', @p0, @p1), (813002, 813010, 0, @p0, 'Contract', @p0, @p1)",
                    new DateTime(2034, 7, 1), db.UserName);
                ts_evt.BasicCache.Clear();
                string shown = "";
                // The same steps run for each contract: open its Documents page, set the handler,
                // then click Edit document.
                foreach (int contract in new[] { 813001, 813010 })
                {
                    object page = OpenDocumentsPage(db, contract);
                    // Set before the click, so the handler runs while the dialog is up. It records
                    // the layout's row heights, clicks Cancel, and notes whether the dialog is
                    // still visible.
                    WhenShown<frmContractConfirmation>(dialog =>
                    {
                        // GetRowHeights gives the pixel height of each row of the layout; a height
                        // of 0 means the section in that row takes no space.
                        shown += string.Join(",", Field<TableLayoutPanel>(dialog, "tableLayoutPanel").GetRowHeights());
                        Field<Button>(dialog, "btnAbbrechen").PerformClick();
                        shown += dialog.Visible ? " open;" : " closed;";
                        // a refused Cancel would keep the dialog open
                        dialog.DialogResult = DialogResult.Cancel;
                    });
                    // Clicked after the handler is set, so the dialog opened by this click is the
                    // one the handler works on.
                    Field<ToolStripButton>(page, "btnEditDocument").PerformClick();
                }
                // For 813001 (Staff, no tracking right), two rows are 0 and the last fills 391
                // pixels. For 813010 (Soloists, tracking allowed), only the first row is 0 and the
                // other two share 195 and 196. Both dialogs closed on Cancel.
                Assert.Equal("0,0,391 closed;0,195,196 closed;", shown);
            }));
        }

        [Fact]
        public void AddresseeChosenFromTheMenuShowsInTheBoxAndOkStoresIt()
        {
            ProgramStart.InProgramDomain(() => PersonJobTests.Guarded(() =>
            {
                Start();
                TsDBA db = ts_evt.aktConnection;
                // Floria Tosca has two addresses.
                db.ExecuteNonQuery("INSERT INTO Address (AddressID, PersNr, Str, Plz, Ort, Sort) VALUES (813001, 813001, 'Via Giulia 1', '00186', 'Roma', 1), (813002, 813001, 'Piazza Navona 2', '00186', 'Roma', 2)");
                // null: the document starts with no addressee, so the box shows only what the menu
                // picks.
                object page = OpenWritableDocument(db, null);
                string shown = "";
                WhenShown<frmContractConfirmation>(dialog =>
                {
                    // Each address is picked in turn; the menu items carry their ts_DataAddress in
                    // Tag, so the item is matched by street.
                    foreach (string street in new[] { "Via Giulia 1", "Piazza Navona 2" })
                    {
                        Field<Button>(dialog, "btnAddressee").PerformClick();
                        Field<ContextMenuStrip>(dialog, "ctxAddressees").Items.Cast<ToolStripItem>().Single(i => ((ts_DataAddress)i.Tag).Str == street).PerformClick();
                        // The box text is read after each pick, giving one entry per address in
                        // order.
                        shown += Field<TextBox>(dialog, "txtEmpfaenger").Text + ";";
                    }
                    // OK stores the addressee chosen last.
                    Field<Button>(dialog, "btnOk").PerformClick();
                });
                Field<ToolStripButton>(page, "btnEditDocument").PerformClick();
                Assert.Equal("Floria Tosca, Via Giulia 1, 00186 Roma;Floria Tosca, Piazza Navona 2, 00186 Roma;", shown);
                // The stored AddresseeId is 813002, the second pick, so only the last choice is
                // kept.
                Assert.Equal(813002, db.ExecuteScalar("SELECT AddresseeId FROM PersContractConfirmation WHERE ContractConfirmationId = 813001"));
            }));
        }

        [Fact]
        public void ContractDocumentCancelledShowsTheStoredSubjectAgain()
        {
            ProgramStart.InProgramDomain(() => PersonJobTests.Guarded(() =>
            {
                Start();
                TsDBA db = ts_evt.aktConnection;
                // The document goes to Tosca's address.
                db.ExecuteNonQuery("INSERT INTO Address (AddressID, PersNr, Str, Plz, Ort) VALUES (813001, 813001, 'Via Giulia 1', '00186', 'Roma')");
                // The document gets the person's address 813001 as addressee.
                object page = OpenWritableDocument(db, 813001);
                string shown = null;
                WhenShown<frmContractConfirmation>(dialog =>
                {
                    // Typed into the subject box, then discarded by Cancel.
                    Field<TextBox>(dialog, "txtSubject").Text = "Typed";
                    Field<Button>(dialog, "btnAbbrechen").PerformClick();
                });
                Field<ToolStripButton>(page, "btnEditDocument").PerformClick();
                // Opened a second time, the subject box must show the stored Contract again, not
                // the text typed before Cancel.
                WhenShown<frmContractConfirmation>(dialog =>
                {
                    shown = Field<TextBox>(dialog, "txtSubject").Text;
                    // OK here saves without a change, so the stored subject stays as it was.
                    Field<Button>(dialog, "btnOk").PerformClick();
                });
                Field<ToolStripButton>(page, "btnEditDocument").PerformClick();
                // Both the reopened box and the stored row read Contract.
                Assert.Equal("Contract Contract", shown + " " + db.ExecuteScalar("SELECT Subject FROM PersContractConfirmation WHERE ContractConfirmationId = 813001"));
            }));
        }

        /// <summary>
        /// Gives the user write rights in the group Staff (813001), adds the document 813001 (subject "Contract") to the contract 813001
        /// and opens the contract's Documents page with the document selected; returns the page.
        /// </summary>
        private static object OpenWritableDocument(TsDBA db, int? addressee)
        {
            // Rights row 813010 gives write on group 813001 through the Gruppe area; a test using
            // this helper cannot insert another UserGruppe row with key 813010.
            db.ExecuteNonQuery("INSERT INTO UserGruppe (UserGruppeID, UserName, GruppeID, Berechtigungsbereich, Schreiben, OptionsFlag) VALUES (813010, @p0, 813001, @p1, @p2, 0)",
                db.UserName, (int)ts_DataUserGruppe.ts_Berechtigungsbereich.Gruppe, (int)GroupRight.Write);
            // addressee goes in as @p1 and may be null; @p0 is used for both the document date and
            // the creation time.
            db.ExecuteNonQuery("INSERT INTO PersContractConfirmation (ContractConfirmationId, ContractID, DocumentType, DocumentDate, AddresseeId, Subject, CreateAt, UserCreate) VALUES (813001, 813001, 0, @p0, @p1, 'Contract', @p0, @p2)",
                new DateTime(2034, 7, 1), addressee, db.UserName);
            // Cleared so the new rights row and document are read when the editor opens.
            ts_evt.BasicCache.Clear();
            return OpenDocumentsPage(db, 813001);
        }

        /// <summary>Opens the contract in its editor on the Documents page with the first document selected; returns the page.</summary>
        private static object OpenDocumentsPage(TsDBA db, int contract)
        {
            // The contract is loaded fresh from the database and handed to the editor under
            // "contract".
            var editor = PersonJobTests.Open<ContractDetailsView>(new Dictionary<string, object> { { "contract", new ts_DataPersContract_C(db, contract).Single() } });
            var tabs = Find<TabControl>(editor);
            // Single throws unless exactly one tab is titled Documents.
            tabs.SelectedTab = tabs.TabPages.Cast<TabPage>().Single(t => t.Text == "Documents");
            // Row 1 is the first row below the header, so the edit button acts on the first
            // document; every caller has one document on the contract it opens.
            Field<C1.Win.C1FlexGrid.C1FlexGrid>(tabs.SelectedTab.Tag, "fgConfirmations").Row = 1;
            // The tab's Tag is the page object, on which callers look up btnEditDocument.
            return tabs.SelectedTab.Tag;
        }

        [Fact]
        public void ContractSearchOfTheMenuListsTheContractsOfThePersonAndSetsTheNextStatus()
        {
            ProgramStart.InProgramDomain(() => PersonJobTests.Guarded(() =>
            {
                IShell shell = Start();
                TsDBA db = ts_evt.aktConnection;
                // A validation type with two steps: Sort 1 is Signed (813001), Sort 2 is Checked
                // (813002).
                db.ExecuteNonQuery("INSERT INTO PersContractValidationType (ValidationTypeId, Name) VALUES (813001, 'Staff')");
                db.ExecuteNonQuery("INSERT INTO PersContractValidationStatus (ValidationStatusId, ValidationTypeId, VertragsStatusNr, Sort) VALUES (813001, 813001, 813001, 1), (813002, 813001, 813002, 2)");
                // Giving the standard type this validation type lets the next-status button move
                // 813001 from Signed to Checked.
                db.ExecuteNonQuery("UPDATE PersContractType SET ValidationTypeId = 813001 WHERE VorlagenId = 813001");
                db.ExecuteNonQuery("UPDATE PersContract SET UserCreate = @p0 WHERE ContractID = 813001", db.UserName);
                ts_evt.BasicCache.Clear();
                // A status change is saved with the contract notifications' settings (here none).
                Dependency.Resolve<ISettingsService>().SetGlobalSetting(new ContractValidationSettings());
                WithMainWindow(shell, window =>
                {
                    // The search view is opened through its main menu item, found by name.
                    Items(window.MainMenuStrip.Items).Single(i => i.Name == "mainmenu.management.showsearchcontractsview").PerformClick();
                    var search = Find<frmVertragsSuche>(window);
                    var person = Field<DevExpress.XtraEditors.LookUpEdit>(search, "cboPersonen");
                    person.EditValue = ((IEnumerable<ts_DataPersonal>)person.Properties.DataSource).Single(p => p.PersNr == 813001);
                    // The From date lies before the start of contract 813001, so the search covers
                    // it.
                    Field<NullableDatePicker>(search, "dtpVon").Value = new DateTime(2033, 1, 1);
                    Field<Button>(search, "btnSuchen").PerformClick();

                    var list = Field<ctrlVertragsListe>(search, "ctrlVertragsListe");
                    // Exactly one hit, 813001, for person 813001.
                    Assert.Equal(new[] { 813001 }, list.Vertraege.Select(c => c.ContractData.VertragsNr));
                    // The user clicks the result's action bar where the view shows it.
                    var next = Field<ToolStripButton>(search, "tsbtnSetNextContractStatus");
                    // The button's bounds are mapped from its tool strip to the screen and back
                    // into the search form; the check fails if the action bar lies outside the
                    // form's client area.
                    Assert.True(search.ClientRectangle.Contains(search.RectangleToClient(next.Owner.RectangleToScreen(next.Bounds))));
                    // Selecting grid row 1, the first result, makes it the contract the
                    // next-status button acts on.
                    Field<FlexGridEx>(list, "fgVertraege").Select(1, 2);
                    next.PerformClick();
                });
                // The validation setting written above is removed after the window work so it
                // doesn't reach other tests.
                db.ExecuteNonQuery("DELETE FROM Setting WHERE Section = 'Contract' AND KeyName = 'Validation'");
                // A fresh read shows the stored status moved to the next step, Checked.
                Assert.Equal("Checked", new ts_DataPersContract_C(db, 813001).Single().VertragsStatus.Name);
            }));
        }

        [Fact]
        public void NewContractOfTheContractSearchMakesADispoGuestContractIndependentOfAProductionAndOpensItsPages()
        {
            ProgramStart.InProgramDomain(() => PersonJobTests.Guarded(() =>
            {
                IShell shell = Start();
                TsDBA db = ts_evt.aktConnection;
                // A Dispo group Soloists (813003) with write on the table area, which the dialog
                // offers as owner.
                db.ExecuteNonQuery("INSERT INTO ModuleGroup (GruppeID, Name, Modul, Aktiv) VALUES (813003, 'Soloists', @p0, TRUE)", (int)ts_Module.Dispo);
                db.ExecuteNonQuery("INSERT INTO UserGruppe (UserGruppeID, UserName, GruppeID, Berechtigungsbereich, Schreiben, OptionsFlag) VALUES (813006, @p0, 813003, @p1, @p2, 0)",
                    db.UserName, (int)ts_DataUserGruppe.ts_Berechtigungsbereich.Tabelle, (int)GroupRight.Write);
                // Contract type 813003, of kind Extra in the Dispo module; it shares its name with
                // 813002 but is a separate row.
                db.ExecuteNonQuery("INSERT INTO PersContractType (VorlagenId, Name, VArt, Modul) VALUES (813003, 'Guest contract', @p0, @p1)", (int)ts_DataPersContractType.ts_VArt.Extra, (int)ts_Module.Dispo);
                ts_evt.BasicCache.Clear();
                string outside = null, owner = null, pages = null;
                WithMainWindow(shell, window =>
                {
                    Items(window.MainMenuStrip.Items).Single(i => i.Name == "mainmenu.management.showsearchcontractsview").PerformClick();
                    // Set before the New contract click; the handler fills area, person, type,
                    // owner, date and the checkbox, takes its measurements, then clicks OK.
                    WhenShown<frmAddContract>(dialog =>
                    {
                        var area = Field<DevExpress.XtraEditors.LookUpEdit>(dialog, "cboArea");
                        // The area is set to Dispo before the person, type and owner boxes are
                        // filled.
                        area.EditValue = ((IEnumerable<ExtendedObject<ts_Module>>)area.Properties.DataSource).Single(a => a.WrappedObject == ts_Module.Dispo);
                        foreach (var choice in new[] { Tuple.Create("cboPerson", 813001), Tuple.Create("cboContractType", 813003), Tuple.Create("cboOwner", 813003) })
                        {
                            var box = Field<DevExpress.XtraEditors.LookUpEdit>(dialog, choice.Item1);
                            // The boxes hold different data classes, so they are read as
                            // ts_DataClass and matched on Value against the wanted key; Single
                            // throws if the key isn't offered.
                            box.EditValue = ((System.Collections.IEnumerable)box.Properties.DataSource).Cast<ts_DataClass>().Single(c => c.Value == choice.Item2);
                        }
                        Field<NullableDatePicker>(dialog, "dtpVon").Value = new DateTime(2034, 9, 1);
                        // Ticked, the contract is tied to no production, which the role count at
                        // the end checks.
                        Field<CheckBox>(dialog, "chkWerkunabhängig").Checked = true;
                        // Every shown editor and button lies inside its group and the dialog, which fits the main window's first size.
                        outside = dialog.Height <= 720 ? Find<Control>(dialog, c => c.Visible && !c.Parent.ClientRectangle.Contains(c.Bounds))?.Name : "dialog";
                        // The owner box's text, read before OK, must be the group's name.
                        owner = Field<DevExpress.XtraEditors.LookUpEdit>(dialog, "cboOwner").Text;
                        Field<Button>(dialog, "btnOK").PerformClick();
                        // A refused OK leaves the dialog open; closed, the test fails without a contract view instead of waiting.
                        dialog.Close();
                    });
                    // The search view opened by the menu item holds the New contract button that
                    // opens the dialog.
                    Field<ToolStripButton>(Find<frmVertragsSuche>(window), "btnNewContract").PerformClick();
                    var view = Find<ContractDetailsView>(window);
                    // The page types of the view opened for the new contract, in tab order.
                    pages = string.Join(",", Field<TabControl>(view, "tabContract").TabPages.Cast<TabPage>().Select(t => t.Tag.GetType().Name));
                    view.Dispose();
                });
                // Counts roles of person 813001's contracts of type 813003 with RolleId 0 and no
                // ProductionId; the result is a long.
                object roles = db.ExecuteScalar("SELECT COUNT(*) FROM PersContractRolle r JOIN PersContract c ON c.ContractID = r.ContractID WHERE c.PersNr = 813001 AND c.VorlagenId = 813003 AND r.RolleId = 0 AND r.ProductionId IS NULL");
                Assert.Null(outside);
                Assert.Equal("Soloists", owner);
                Assert.Equal("DispoInfoPage,DispoGuestContractMiscPagePage,DocumentsPage,ctrlPersStatus", pages);
                // The contract is saved with the placeholder role and without a production.
                Assert.Equal(1L, roles);
            }));
        }

        [Fact]
        public void DispoGuestContractIsSavedWithTheProductionChosen()
        {
            ProgramStart.InProgramDomain(() => PersonJobTests.Guarded(() =>
            {
                Start();
                TsDBA db = ts_evt.aktConnection;
                db.ExecuteNonQuery("INSERT INTO ModuleGroup (GruppeID, Name, Modul, Aktiv) VALUES (813003, 'Soloists', @p0, TRUE)", (int)ts_Module.Dispo);
                db.ExecuteNonQuery("INSERT INTO UserGruppe (UserGruppeID, UserName, GruppeID, Berechtigungsbereich, Schreiben, OptionsFlag) VALUES (813006, @p0, 813003, @p1, @p2, 0)",
                    db.UserName, (int)ts_DataUserGruppe.ts_Berechtigungsbereich.Tabelle, (int)GroupRight.Write);
                db.ExecuteNonQuery("INSERT INTO PersContractType (VorlagenId, Name, VArt, Modul) VALUES (813003, 'Guest contract', @p0, @p1)", (int)ts_DataPersContractType.ts_VArt.Extra, (int)ts_Module.Dispo);
                // Tosca is played in the season 2033/34; its role 813001 belongs to the Soloists.
                db.ExecuteNonQuery("INSERT INTO Spielzeit (SpzNr, Name, Start, Ende) VALUES (813001, '2033/34', @p0, @p1)", new DateTime(2033, 8, 1), new DateTime(2034, 7, 31));
                db.ExecuteNonQuery("INSERT INTO Stueck (SNr, Originaltitel, Aktiv) VALUES (813001, 'Tosca', TRUE)");
                // Production 813001 is played in season 813001, which holds the start date set
                // below.
                db.ExecuteNonQuery("INSERT INTO StueckeSpielzeit (StueckeSPZID, ProductionId, SeasonId) VALUES (813001, 813001, 813001)");
                // Role 813001 of piece 813001 belongs to group 813003, the owner picked below.
                db.ExecuteNonQuery("INSERT INTO BesetzungStd (Rolleid, Snr, GruppeID) VALUES (813001, 813001, 813003)");
                ts_evt.BasicCache.Clear();
                using (var dialog = new frmAddContract())
                {
                    dialog.Show();
                    // The start date comes first, so the productions of its season are offered.
                    Field<NullableDatePicker>(dialog, "dtpVon").Value = new DateTime(2033, 9, 1);
                    var area = Field<DevExpress.XtraEditors.LookUpEdit>(dialog, "cboArea");
                    area.EditValue = ((IEnumerable<ExtendedObject<ts_Module>>)area.Properties.DataSource).Single(a => a.WrappedObject == ts_Module.Dispo);
                    // The boxes are filled in this order; Single throws if a wanted key is missing
                    // from a box, e.g. when cboRole offers no role 813001 for the chosen
                    // production.
                    foreach (var choice in new[] { Tuple.Create("cboPerson", 813001), Tuple.Create("cboContractType", 813003), Tuple.Create("cboOwner", 813003), Tuple.Create("cboProduction", 813001), Tuple.Create("cboRole", 813001) })
                    {
                        var box = Field<DevExpress.XtraEditors.LookUpEdit>(dialog, choice.Item1);
                        box.EditValue = ((System.Collections.IEnumerable)box.Properties.DataSource).Cast<ts_DataClass>().Single(c => c.Value == choice.Item2);
                    }
                    // A refused OK would leave DialogResult other than OK, failing the next check.
                    Field<Button>(dialog, "btnOK").PerformClick();
                    Assert.Equal(DialogResult.OK, dialog.DialogResult);
                }
                // The stored role row 813001 carries ProductionId 813001, the production chosen in
                // the dialog.
                Assert.Equal(813001, db.ExecuteScalar("SELECT r.ProductionId FROM PersContractRolle r JOIN PersContract c ON c.ContractID = r.ContractID WHERE c.PersNr = 813001 AND c.VorlagenId = 813003 AND r.RolleId = 813001"));
            }));
        }

        [Fact]
        public void ContractTrackingShowsTheStepsOfAContractDocument()
        {
            ProgramStart.InProgramDomain(() => PersonJobTests.Guarded(() =>
            {
                Start();
                TsDBA db = ts_evt.aktConnection;
                db.ExecuteNonQuery("INSERT INTO Spielzeit (SpzNr, Name, Start, Ende) VALUES (813001, '2033/34', @p0, @p1)", new DateTime(2033, 8, 1), new DateTime(2034, 7, 31));
                // A guest contract 813002 (type 813002, group Kontakt 813002) whose document is
                // tracked.
                db.ExecuteNonQuery("INSERT INTO PersContract (ContractID, PersNr, VertragVon, VertragBis, VertragsStatusNr, VorlagenId, GruppeID) VALUES (813002, 813001, @p0, @p1, 813001, 813002, 813002)",
                    new DateTime(2033, 9, 1), new DateTime(2034, 6, 30));
                // Two tracking steps, Sent (Sort 1) and Returned (Sort 2).
                db.ExecuteNonQuery("INSERT INTO PersContractDateStatus (StatusId, Name, NameShort, Sort) VALUES (813001, 'Sent', 'S', 1), (813002, 'Returned', 'R', 2)");
                // Both steps are in the connected user's workflow for document type 0; the test
                // then finds them as grid column headers by name.
                db.ExecuteNonQuery("INSERT INTO PersContractTrackingWorkflow (WorkflowID, ByUser, DocumentType, StatusId) VALUES (813001, @p0, 0, 813001), (813002, @p0, 0, 813002)", db.UserName);
                db.ExecuteNonQuery("INSERT INTO PersContractConfirmation (ContractConfirmationId, ContractID, DocumentType, DocumentDate, Subject, CreateAt) VALUES (813001, 813002, 0, @p0, 'Guest contract Tosca', @p0)", new DateTime(2033, 7, 1));
                // Only Sent has a date, so the Returned cell stays empty and adds just a trailing
                // space to the compared text.
                db.ExecuteNonQuery("INSERT INTO PersContractTracking (TrackingId, ContractConfirmationId, StatusId, TrackingDate) VALUES (813001, 813001, 813001, @p0)", new DateTime(2033, 7, 2));
                // Mail type and entry 813001 are cleared here, since the cleanup in Start doesn't
                // list Kom or KomTyp.
                TestRows.Delete(db, 813001, 813001, "Kom:KomID", "KomTyp:KomTypID");
                db.ExecuteNonQuery("INSERT INTO KomTyp (KomTypID, Name, KTyp) VALUES (813001, 'Mail', @p0)", (int)ts_DataKomTyp.KomTyp.EMail);
                // An e-mail entry of person 813001, which the mail written from the person's cell
                // must contain.
                db.ExecuteNonQuery("INSERT INTO Kom (KomID, PersNr, KomTypID, Eintrag) VALUES (813001, 813001, 813001, 'floria@example.org')");
                ts_evt.BasicCache.Clear();

                // The tracking view is opened with no parameters and fills only when Load is
                // clicked.
                var view = PersonJobTests.Open<ContractTrackingView>(new Dictionary<string, object>());
                Field<Button>(view, "btnLoad").PerformClick();

                var grid = Field<C1.Win.C1FlexGrid.C1FlexGrid>(view, "fgTracking");
                // Finds the data row whose column 4 holds the document's subject; Single throws if
                // the row is missing or shown twice.
                int row = Enumerable.Range(1, grid.Rows.Count - 1).Single(r => (grid[r, 4] as string) == "Guest contract Tosca");
                // step reads this row's cell in the column whose header text equals the step name,
                // scanning only the non-fixed columns.
                Func<string, object> step = name => grid[row, Enumerable.Range(grid.Cols.Fixed, grid.Cols.Count - grid.Cols.Fixed).Single(c => (grid[0, c] as string) == name)];
                // Column 0 holds the person as last name, comma, first name, and column 1 the
                // contract type. The Sent cell holds a DateTime, formatted here, and the empty
                // Returned cell adds nothing.
                Assert.Equal("Tosca, Floria Guest contract 2033-07-02 ", grid[row, 0] + " " + grid[row, 1] + " " + ((DateTime)step("Sent")).ToString("yyyy-MM-dd") + " " + step("Returned"));
                // Notes and mail on the header row do nothing, notes on the person's cell neither; mail from there goes to the person.
                var mailer = (Jalbeno.Core.Services.ClientMailerService)Dependency.Resolve<IMailerService>();
                // A temp folder named after the process ID, removed first if present, so only
                // mails from this test end up in it.
                string mails = mailer.MailFolder, folder = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "jalbeno-tracking-" + System.Diagnostics.Process.GetCurrentProcess().Id);
                if (System.IO.Directory.Exists(folder))
                    System.IO.Directory.Delete(folder, true);
                // The mailer writes into the temp folder; finally restores the old folder even
                // when a click throws.
                mailer.MailFolder = folder;
                try
                {
                    // Row 0 is the header row: notes and mail are clicked there first and must
                    // write nothing.
                    grid.Row = 0;
                    Field<ToolStripMenuItem>(view, "btnShowNotes").PerformClick();
                    Field<ToolStripMenuItem>(view, "btnEmailToPerson").PerformClick();
                    // Then the person's cell in column 0 of the document's row, where only the
                    // mail click produces output.
                    grid.Select(row, 0);
                    Field<ToolStripMenuItem>(view, "btnShowNotes").PerformClick();
                    Field<ToolStripMenuItem>(view, "btnEmailToPerson").PerformClick();
                }
                finally
                {
                    mailer.MailFolder = mails;
                }
                // Exactly one .eml file is in the folder, from the click on the person's cell, and
                // it carries the person's mail address.
                Assert.Contains("floria@example.org", System.IO.File.ReadAllText(System.IO.Directory.GetFiles(folder, "*.eml").Single()));
                // The row's UserData is the confirmation; it still has the single tracking entry
                // inserted above.
                Assert.Single(((ts_DataPersContractConfirmation)grid.Rows[row].UserData).ContractTrackings);
                // The user's steps would make the start page's contract tracking displayable in the tests run later.
                db.ExecuteNonQuery("DELETE FROM PersContractTrackingWorkflow WHERE WorkflowID" + Range);
            }));
        }

        [Fact]
        public void MailMergeFillsALetterTemplateForEachPerson()
        {
            ProgramStart.InProgramDomain(() => PersonJobTests.Guarded(() =>
            {
                Start();
                // A second person, so the merge has to produce one letter per person.
                ts_evt.aktConnection.ExecuteNonQuery("INSERT INTO Personal (PersNr, Vorname, Nachname, Suchname) VALUES (813002, 'Mario', 'Cavaradossi', 'Cavaradossi')");
                string template = Jalbeno.Tests.Aspose.TestFiles.TempFile("docx"), letters = Jalbeno.Tests.Aspose.TestFiles.TempFile("docx");
                // A one-line template: "Dear ", MERGEFIELD fields for first and last name, and a
                // comma; the « » texts are the placeholders shown before merging.
                var builder = new global::Aspose.Words.DocumentBuilder(new global::Aspose.Words.Document());
                builder.Write("Dear ");
                builder.InsertField("MERGEFIELD person.firstname", "«person.firstname»");
                builder.Write(" ");
                builder.InsertField("MERGEFIELD person.lastname", "«person.lastname»");
                builder.Writeln(",");
                builder.Document.Save(template);

                Dependency.RegisterSingleton<Jalbeno.Kontakt.IMailMergeService, Jalbeno.Kontakt.MailMergeService>();
                // Loaded by key in the order 813001 then 813002, which is the order of the
                // expected letter lines.
                var persons = new[] { 813001, 813002 }.Select(n => new ts_DataPersonal_C(ts_evt.aktConnection, n).Single()).ToList();
                Dependency.Resolve<Jalbeno.Kontakt.IMailMergeService>().MailMerge(persons, template, letters);

                // The letters' text is split at '|' and empty parts dropped, leaving one line per
                // person with the names filled in.
                Assert.Equal(new[] { "Dear Floria Tosca,", "Dear Mario Cavaradossi," }, Jalbeno.Tests.Aspose.TestFiles.DocxText(letters).Split('|').Where(t => t.Length > 0));
                System.IO.File.Delete(template);
                System.IO.File.Delete(letters);
            }));
        }

        /// <summary>Tosca (813001) with its role (813001), rehearsals on 10 and 20 January 2034 and a premiere type without activities; the role of
        /// the contract 813001 in it with a date of the first rehearsal and a simple date "fee1".</summary>
        private static ts_DataPersContractRolle InsertRoleWithDates()
        {
            TsDBA db = ts_evt.aktConnection;
            db.ExecuteNonQuery("INSERT INTO Stueck (SNr, Originaltitel, Aktiv) VALUES (813001, 'Tosca', TRUE)");
            db.ExecuteNonQuery("INSERT INTO BesetzungStd (Rolleid, Snr) VALUES (813001, 813001)");
            // Two activity types: 813001 Rehearsal (BaseCategory 2) and 813002 Premiere
            // (BaseCategory 1); no activity row uses 813002.
            db.ExecuteNonQuery("INSERT INTO AuffTyp (AuffTNr, Name, BaseCategory) VALUES (813001, 'Rehearsal', 2), (813002, 'Premiere', 1)");
            // Activities 813001 and 813002 are both rehearsals of piece 813001, the first on the
            // earlier day; date, start and end share one timestamp each.
            db.ExecuteNonQuery("INSERT INTO Auff (AuffNr, Datum, VonZeit, BisZeit, AuffTNr, Snr) VALUES (813001, @p0, @p0, @p0, 813001, 813001), (813002, @p1, @p1, @p1, 813001, 813001)",
                new DateTime(2034, 1, 10, 10, 0, 0), new DateTime(2034, 1, 20, 10, 0, 0));
            // Contract role 813001 links contract 813001 to role 813001.
            db.ExecuteNonQuery("INSERT INTO PersContractRolle (ContractRolleId, ContractID, RolleId) VALUES (813001, 813001, 813001)");
            // The role already has a date for activity 813001, the first rehearsal, so the date
            // commands find it taken.
            db.ExecuteNonQuery("INSERT INTO PersContractDate (ContractRolleId, RolleId, ActivityId, StartDate) VALUES (813001, 813001, 813001, @p0)", new DateTime(2034, 1, 10, 10, 0, 0));
            // A simple date keyed only by LookupId fee1, with no activity or start.
            db.ExecuteNonQuery("INSERT INTO PersContractDate (ContractRolleId, RolleId, LookupId) VALUES (813001, 813001, 'fee1')");
            ts_evt.BasicCache.Clear();
            // Read after the cache clear, so the role's ContractDates include both dates above.
            return new ts_DataPersContract_C(db, 813001).Single().ContractRolle.Single();
        }

        [Fact]
        public void TemplateDatesCommandCreatesOnlyTickedDatesThatAreMatchedAndNotYetAdded()
        {
            ProgramStart.InProgramDomain(() => PersonJobTests.Guarded(() =>
            {
                Start();
                TsDBA db = ts_evt.aktConnection;
                // Three activity rules, the first and last rehearsal (type 813001) and the
                // premiere (type 813002), plus two simple dates, fee1 and fee2, of which fee2 is a
                // maturity.
                var parameter = new ContractTemplateParameter();
                parameter.SmartAddContractDatesData.Add(new Jalbeno.DataClasses.Plan.ContractTemplateParameter.ActivityTypeData { ActivityTypeId = 813001, FirstOrLast = ContractTemplateParameter.FirstOrLast.First, LookupId = "first" });
                parameter.SmartAddContractDatesData.Add(new Jalbeno.DataClasses.Plan.ContractTemplateParameter.ActivityTypeData { ActivityTypeId = 813001, FirstOrLast = ContractTemplateParameter.FirstOrLast.Last, LookupId = "last" });
                parameter.SmartAddContractDatesData.Add(new Jalbeno.DataClasses.Plan.ContractTemplateParameter.ActivityTypeData { ActivityTypeId = 813002, LookupId = "premiere" });
                parameter.SmartAddSimpleContractDatesData.Add(new Jalbeno.DataClasses.Plan.ContractTemplateParameter.SimpleDateData { LookupId = "fee1", Note = "First instalment" });
                parameter.SmartAddSimpleContractDatesData.Add(new Jalbeno.DataClasses.Plan.ContractTemplateParameter.SimpleDateData { LookupId = "fee2", Note = "Second instalment", IsMaturity = true, MaturityDescription = "Fee" });
                var xml = new System.IO.StringWriter();
                // Serialized to XML and stored in Vorlagen together with the type's
                // assembly-qualified name in ParameterType; contract 813001 then points at this
                // template.
                new System.Xml.Serialization.XmlSerializer(typeof(ContractTemplateParameter)).Serialize(xml, parameter);
                db.ExecuteNonQuery("INSERT INTO Vorlagen (VorlagenId, Name, ReportType, ParameterType, ParameterXml) VALUES (813001, 'Guest dates', 1, @p0, @p1)", typeof(ContractTemplateParameter).AssemblyQualifiedName, xml.ToString());
                db.ExecuteNonQuery("UPDATE PersContract SET TemplateId = 813001 WHERE ContractID = 813001");
                ts_DataPersContractRolle role = InsertRoleWithDates();
                // The handler ticks every row of both grids by setting IsMarked through
                // reflection, then clicks OK, so any filtering left is the command's own.
                WhenShown<MatchedTemplateDatesDialog>(dialog =>
                {
                    foreach (string grid in new[] { "dcgActivityDates", "dcgSimpleDates" })
                        foreach (object row in (System.Collections.IEnumerable)Field<Jalbeno.Core.Forms.ctrlDataClassGrid>(dialog, grid).DataSource)
                            row.GetType().GetProperty("IsMarked").SetValue(row, true);
                    Field<Button>(dialog, "btnOk").PerformClick();
                });
                Dependency.Register<ICreateContractDateCommand, CreateTemplateContractDatesCommand>(false, "CreateTemplateContractDatesCommand");
                // Registered and resolved under its name from the Unity container, then run for
                // the role returned by InsertRoleWithDates.
                CreateContractDateResult result = Dependency.Resolve<IUnityContainer>().Resolve<ICreateContractDateCommand>("CreateTemplateContractDatesCommand").Run(role);

                Assert.True(result.Success);
                // Of the five ticked entries, first maps to rehearsal 813001, which the role
                // already has, and last maps to 813002 and is created. Premiere has no activity,
                // fee1 already exists, and fee2 is new. Only last and fee2 result, fee2 with no
                // start, hence two spaces.
                Assert.Equal(new[] { "last 2034-01-20 ", "fee2  Second instalment True Fee" },
                             result.ContractDates.Select(d => d.LookupId + " " + d.Start?.ToString("yyyy-MM-dd") + " " + d.Note + (d.IsMaturityDate ? " True " + d.MaturityDescription : "")));
                // The role ends with 2 old plus 2 new = 4 dates.
                Assert.Equal(4, new ts_DataPersContract_C(db, 813001).Single().ContractRolle.Single().ContractDates.Count);
            }));
        }

        [Fact]
        public void ActivityDatesCommandOffersOnlyActivitiesWithoutADateOfTheRole()
        {
            ProgramStart.InProgramDomain(() => PersonJobTests.Guarded(() =>
            {
                Start();
                ts_DataPersContractRolle role = InsertRoleWithDates();
                WhenShown<SelectActivitiesDialog>(dialog =>
                {
                    var grid = Field<C1.Win.C1FlexGrid.C1FlexGrid>(Field<Jalbeno.Dispo.Forms.Activities.ctrlActivityGrid>(dialog, "ctrlActivityGrid"), "m_grid");
                    // Selects every data row and column of the activity grid, from the first
                    // non-fixed row to the last.
                    grid.Select(grid.Rows.Fixed, 0, grid.Rows.Count - 1, grid.Cols.Count - 1);
                    Field<Button>(dialog, "btnOk").PerformClick();
                });
                Dependency.Register<ICreateContractDateCommand, CreateActivityContractDateCommand>(false, "CreateActivityContractDateCommand");
                // Activity 813001 already has a date of the role, so only 813002 is created.
                CreateContractDateResult result = Dependency.Resolve<IUnityContainer>().Resolve<ICreateContractDateCommand>("CreateActivityContractDateCommand").Run(role);

                Assert.Equal(new int?[] { 813002 }, result.ContractDates.Select(d => d.ActivityId));
                // The role then holds the two dates from InsertRoleWithDates plus one new date.
                Assert.Equal(3, new ts_DataPersContract_C(ts_evt.aktConnection, 813001).Single().ContractRolle.Single().ContractDates.Count);
            }));
        }

        [Fact]
        public void RolesAndDatesPageShowsTheDateColumnsAndPostponeOfEachContractItShows()
        {
            ProgramStart.InProgramDomain(() => PersonJobTests.Guarded(() =>
            {
                Start();
                TsDBA db = ts_evt.aktConnection;
                // Contract 813002 of a Sonstige type 813004 in Personal, next to the standard
                // contract 813001.
                db.ExecuteNonQuery("INSERT INTO PersContractType (VorlagenId, Name, VArt, Modul) VALUES (813004, 'Other contract', @p0, @p1)", (int)ts_DataPersContractType.ts_VArt.Sonstige, (int)ts_Module.Personal);
                db.ExecuteNonQuery("INSERT INTO PersContract (ContractID, PersNr, VertragVon, VertragBis, VertragsStatusNr, VorlagenId, GruppeID) VALUES (813002, 813001, @p0, @p1, 813001, 813004, 813001)",
                    new DateTime(2034, 9, 1), new DateTime(2035, 7, 31));
                ts_evt.BasicCache.Clear();
                // The page type is found by name in the assembly of ContractDetailsPage and built
                // through the container.
                Type type = typeof(Jalbeno.Kontakt.Contracts.Pages.ContractDetailsPage).Assembly.GetType("Jalbeno.Kontakt.Vertraege.Pages.RolesAndDatesPage");
                var page = (Jalbeno.Kontakt.Contracts.Pages.ContractDetailsPage)Dependency.Resolve<IUnityContainer>().Resolve(type);
                string shown = "";
                // The page shows the other contract first, then the standard contract.
                foreach (int contract in new[] { 813002, 813001 })
                {
                    // One page instance gets one contract after the other, so each flag must
                    // follow the contract just set and not the one before.
                    page.Contract = new ts_DataPersContract_C(db, contract).Single();
                    var dates = Field<C1.Win.C1FlexGrid.C1FlexGrid>(page, "fgTermine");
                    // Three flags per contract: the ActivityType column, the #CATEGORY# column,
                    // and whether the postpone button is available.
                    shown += dates.Cols.Contains("ActivityType") + " " + dates.Cols.Contains("#CATEGORY#") + " " + Field<ToolStripItem>(page, "tsbtnContractDatePostpone").Available + ";";
                }
                // Other contract 813002: ActivityType column only, no postpone. Standard contract
                // 813001: #CATEGORY# column and postpone.
                Assert.Equal("True False False;False True True;", shown);
                page.Dispose();
            }));
        }

        [Fact]
        public void PostponedDateIsCanceledAndReplacedOnlyOnce()
        {
            ProgramStart.InProgramDomain(() => PersonJobTests.Guarded(() =>
            {
                Start();
                TsDBA db = ts_evt.aktConnection;
                InsertRoleWithDates();
                // Cast 813001 puts person 813001 in role 813001 on activity 813002, the later
                // rehearsal.
                db.ExecuteNonQuery("INSERT INTO Besetzung (CastId, AuffNr, RolleId, PersNr) VALUES (813001, 813002, 813001, 813001)");
                // A cast date of the role between the two rehearsals, the only row here with a
                // CastId.
                db.ExecuteNonQuery("INSERT INTO PersContractDate (ContractRolleId, RolleId, CastId, StartDate) VALUES (813001, 813001, 813001, @p0)", new DateTime(2034, 1, 15, 10, 0, 0));
                // IsCastDate selects the date just inserted; Single relies on it being the role's
                // only cast date.
                ts_DataPersContractDate date = new ts_DataPersContract_C(db, 813001).Single().ContractRolle.Single().ContractDates.Single(d => d.IsCastDate);

                // The first call cancels the date and creates a replacement at the cast's
                // activity; the second call on the same date returns null.
                ts_DataPersContractDate replacement = ContractDatesBL.PostponeContractDate(date, date.Cast);
                ts_DataPersContractDate second = ContractDatesBL.PostponeContractDate(date, date.Cast);

                // Read back by ContractDateId, so the cancel flag and the replacement link are the
                // stored values.
                ts_DataPersContractDate stored = new ts_DataPersContract_C(db, 813001).Single().ContractRolle.Single().ContractDates.Single(d => d.ContractDateId == date.ContractDateId);
                Assert.True(stored.IsCanceled);
                Assert.Equal((int?)replacement.ContractDateId, stored.ReplacementContractDateId);
                // The replacement starts at activity 813002, the rehearsal the cast belongs to.
                Assert.Equal((DateTime?)new DateTime(2034, 1, 20, 10, 0, 0), replacement.Start);
                Assert.Null(second);
            }));
        }
    }
}
