/*
 * Exercises the contract service, the three exports, the export job, the export options view and
 * the extra-field control inside the started program. Every test calls Start, which starts the
 * program and reseeds a fixed set of person, contract, status, fee, document and template rows
 * through InsertContractData. Start then registers the implementations the tests resolve. Each
 * test acts through IContractService or the forms and passes what it observes to Hand, and Result
 * returns those values as strings for the assertions. Some tests add rows after Start, such as the
 * budget, and the export tests share Export, which writes a temporary file and reads it back.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Aspose.Words;
using Jalbeno.Contract;
using Jalbeno.Contract.Export;
using Jalbeno.Contract.Export.Csv;
using Jalbeno.Contract.Export.FixedFieldLength;
using Jalbeno.Contract.Forms;
using Jalbeno.Contract.Forms.Export;
using Jalbeno.Core;
using Jalbeno.Core.Configuration;
using Jalbeno.Core.Export;
using Jalbeno.Core.Forms;
using Jalbeno.Core.Forms.Export;
using Jalbeno.Core.Interfaces;
using Jalbeno.Core.InversionOfControl;
using Jalbeno.Core.Jobs;
using Jalbeno.Core.Mailing;
using Jalbeno.Core.Settings;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Personal;
using Jalbeno.DataClasses.Security;
using Jalbeno.Framework.Tools;
using Jalbeno.Tests.Aspose;
using Jalbeno.Tests.Start;
using Xunit;
using static Jalbeno.Tests.Start.ProgramWindow;

namespace Jalbeno.Tests.Contract
{
    /// <summary>
    /// The contract library (009) and its forms (010) in the started program, on the rows the tests put
    /// into the database of db/create (keys from 940000 on). The services, exports, job and view are
    /// registered as 008's modules register them.
    /// </summary>
    [Collection(ProgramStart.Collection)]
    public partial class ContractTests
    {
        /// <summary>Starts the program and registers the contract services, exports, view and job as 008's modules do.</summary>
        private static IContractService Start(RecordingMessageService messages = null)
        {
            // A fresh recorder is used when the caller passes none, so tests that ignore messages
            // still get one and cannot see messages of other tests.
            ProgramStart.Start(messages ?? new RecordingMessageService());
            DesignUtilities.InDesignMode = false;
            // Reseeding on every start gives each test the same rows whatever ran before it,
            // including rows a previous test deleted or changed.
            InsertContractData();
            // The exports are registered under their ids, which is how
            // ContractExportDefinition.ContractExportId and the job pick one of them.
            Dependency.Register<IContractExport, ArnoHrContractExport>(false, "ArnoHrContractExport");
            Dependency.Register<IContractExport, FixedFieldLengthContractExport>(false, "FixedFieldLengthContractExport");
            Dependency.Register<IContractExport, CsvContractExport>(false, "CsvContractExport");
            Dependency.RegisterSingleton<IContractExportManager, ContractExportManager>();
            Dependency.Register<IContractDataService, ContractDataService>(true);
            Dependency.Register<ITimeAccountEntryDataService, TimeAccountEntryDataService>(true);
            // The service is registered after everything it is resolved with, and it is resolved
            // only once all registrations are in place.
            Dependency.Register<IContractService, ContractService>(true);
            Dependency.Register<IOptionsPage, ContractExportView>(false, "ContractExportView");
            Dependency.Register<IJob, ContractExportJob>(false, "ContractExportJob");
            Dependency.RegisterSingleton<IContractNotificationService, ContractNotificationService>();
            return Dependency.Resolve<IContractService>();
        }

        /// <summary>Stands in for 023's ContractDataService (not in the build yet): new contracts and fees.</summary>
        private class ContractDataService : IContractDataService
        {
            /// <summary>
            /// Key 0 with GetNew gives an unsaved contract; its number is only assigned on saving,
            /// which is why a saved copy gets a number of its own.
            /// </summary>
            public ts_DataPersContract CreateNewContract()
            {
                return new ts_DataPersContract_C(ts_evt.aktConnection, 0).GetNew();
            }

            public ts_DataPersContractRolle CreateNewContractRolle(ts_DataPersContract contract)
            {
                // The role is linked both ways, as PersContract on the role and in the contract's
                // ContractRolle list, so it is reachable from either side.
                var role = new ts_DataPersContractRolle_C(ts_evt.aktConnection, 0).GetNew();
                role.PersContract = contract;
                contract.ContractRolle.Add(role);
                return role;
            }
        }

        /// <summary>
        /// Floria Rossi (940001) with a guest contract of 2033 (940001, status Checked) that has a period fee
        /// (salary level K3) and a fee for Tosca with a performance date, named in a contract document; a
        /// draft contract of hers (940003) and one of a group the user may not write (940002); the contract
        /// type with its status sequence Draft - Checked, its template and extra fields; Anna Admin (940002),
        /// the person of the test login.
        /// </summary>
        private static void InsertContractData()
        {
            TsDBA db = ts_evt.aktConnection;
            // This subquery selects every contract of the test persons and is reused by the
            // deletes below.
            const string contracts = "(SELECT c.ContractID FROM PersContract c WHERE c.PersNr BETWEEN 940000 AND 949999)";
            // Deletion runs from the innermost rows outwards: date confirmations, then contract
            // dates, then the per-contract tables, then the keyed tables. Each row is thus removed
            // before the rows it refers to.
            db.ExecuteNonQuery("DELETE FROM PersContractDateConfirmation WHERE ContractConfirmationId IN (SELECT f.ContractConfirmationId FROM PersContractConfirmation f WHERE f.ContractID IN " + contracts + ")");
            db.ExecuteNonQuery("DELETE FROM PersContractDate WHERE ContractRolleId IN (SELECT r.ContractRolleId FROM PersContractRolle r WHERE r.ContractID IN " + contracts + ")");
            foreach (string table in new[] { "PersContractConfirmation", "PersContractRolle", "PersContractPerso", "PersContractDetail", "ContractField", "DienstplanEintrag" })
                db.ExecuteNonQuery("DELETE FROM " + table + " WHERE ContractID IN " + contracts);
            // Time account months refer to the contract through VertragsNr rather than ContractID.
            db.ExecuteNonQuery("DELETE FROM Zeitkontenmonat WHERE VertragsNr IN " + contracts);
            TestRows.Delete(db, 940000, 949999, "PersContract:PersNr", "Personal:PersNr", "Anrede:AnredeID", "Address:AddressID", "KomTyp:KomTypID", "Kom:KomID", "PersDetails:PersNr", "BankAccount:BankAccountId",
                                                "ModuleGroup:GruppeID", "UserGruppe:UserGruppeId", "PersContractStatus:VertragsStatusNr", "PersContractValidationType:ValidationTypeId",
                                                "PersContractValidationStatus:ValidationStatusId", "PersContractType:VorlagenId", "Vorlagen:VorlagenId", "Stueck:SNr", "BesetzungStd:Rolleid", "Buehne:Nr",
                                                "SalaryLevel:SalaryLevelId", "SalaryLevelData:SalaryLevelDataId", "ContractFieldType:ContractFieldTypeId", "ContractTypeContractFieldType:Id",
                                                "CostCenter:CostCenterId", "CostType:CostTypeId", "CostUnit:CostUnitId", "BudgetPeriod:BudgetPeriodId", "Budget:BudgetId");
            // Export definitions, export settings and validation settings saved by earlier tests
            // are removed. This keeps the job lookup and the notification settings of every test
            // starting empty.
            db.ExecuteNonQuery("DELETE FROM Setting WHERE Section = 'ContractExportDefinition' OR (Section = 'Settings' AND KeyName = 'ContractExportSettings') OR (Section = 'Contract' AND KeyName = 'Validation')");

            db.ExecuteNonQuery("INSERT INTO Anrede (AnredeID, Name, Geschlechtid) VALUES (940001, 'Frau', 2)");
            db.ExecuteNonQuery("INSERT INTO Personal (PersNr, Vorname, Nachname, AnredeID, PersonnelNo) VALUES (940001, 'Floria', 'Rossi', 940001, 'P-940001')");
            // The second person's login name is the connection's user name, so the test login maps
            // to this person and to the e-mail row 940002 inserted below.
            db.ExecuteNonQuery("INSERT INTO Personal (PersNr, Vorname, Nachname, LoginName) VALUES (940002, 'Anna', 'Admin', @p0)", db.UserName);
            db.ExecuteNonQuery("INSERT INTO Address (AddressID, PersNr, Str, Plz, Ort, Land) VALUES (940001, 940001, 'Via Roma 1', '00100', 'Roma', 'IT')");
            db.ExecuteNonQuery("INSERT INTO KomTyp (KomTypID, Name, KTyp) VALUES (940001, 'E-Mail', @p0)", (int)ts_DataKomTyp.KomTyp.EMail);
            db.ExecuteNonQuery("INSERT INTO Kom (KomID, PersNr, KomTypID, Eintrag) VALUES (940001, 940001, 940001, 'floria@example.org'), (940002, 940002, 940001, 'anna@example.org')");
            db.ExecuteNonQuery("INSERT INTO PersDetails (PersNr, Geburtsdatum, Geburtsort, VersNr) VALUES (940001, @p0, 'Roma', '12 050480 R 123')", new DateTime(1980, 4, 5));
            db.ExecuteNonQuery("INSERT INTO ModuleGroup (GruppeID, Name, Modul, Publish, Aktiv) VALUES (940001, 'Opera contracts', 1, FALSE, TRUE), (940002, 'Ballet contracts', 1, FALSE, TRUE)");
            // The login gets write permission only for group 940001. Group 940002 has no
            // UserGruppe row, which the deletion test relies on to be refused.
            db.ExecuteNonQuery("INSERT INTO UserGruppe (UserGruppeId, UserName, GruppeID, Berechtigungsbereich, OptionsFlag) VALUES (940001, @p0, 940001, @p1, @p2)",
                db.UserName, (int)ts_DataUserGruppe.ts_Berechtigungsbereich.Vertrag, (long)ContractDataPermissions.Write);
            // The fourth status differs in StatusTyp; it is the one the budget validation sets.
            db.ExecuteNonQuery("INSERT INTO PersContractStatus (VertragsStatusNr, Name, StatusTyp) VALUES (940001, 'Draft', 0), (940002, 'Checked', 0), (940003, 'Exported', 0), (940004, 'Clarification', 1)");
            db.ExecuteNonQuery("INSERT INTO PersContractValidationType (ValidationTypeId, Name) VALUES (940001, 'Guests')");
            // The validation type orders Draft (Sort 1) before Checked (Sort 2). With no third
            // entry, Checked is the last step SetNextStatus can reach.
            db.ExecuteNonQuery("INSERT INTO PersContractValidationStatus (ValidationStatusId, ValidationTypeId, VertragsStatusNr, Sort) VALUES (940001, 940001, 940001, 1), (940002, 940001, 940002, 2)");
            // The contract type ties the validation sequence and template 940001 to every seeded
            // contract.
            db.ExecuteNonQuery("INSERT INTO PersContractType (VorlagenId, Name, VArt, Modul, ValidationTypeId, TemplateId) VALUES (940001, 'Guest contract', 1, 1, 940001, 940001)");
            // These two field types become the editors named editor_agreement and editor_signed in
            // the field control test, in the order given by Sort.
            db.ExecuteNonQuery("INSERT INTO ContractFieldType (ContractFieldTypeId, CategoryCode, CategoryName, DataType) VALUES (940001, 'agreement', 'Fee agreement', 0), (940002, 'signed', 'Signed', 4)");
            db.ExecuteNonQuery("INSERT INTO ContractTypeContractFieldType (Id, VorlagenId, ContractFieldTypeId, Sort) VALUES (940001, 940001, 940001, 1), (940002, 940001, 940002, 2)");
            db.ExecuteNonQuery("INSERT INTO Vorlagen (VorlagenId, Name, Description, ReportType, SubPath) VALUES (940001, 'Guest contract', 'Guest contract', 1, '')");
            db.ExecuteNonQuery("INSERT INTO Stueck (SNr, Originaltitel, Aktiv, WebPublish, TypID, CostUnit) VALUES (940001, 'Tosca', TRUE, FALSE, 0, 'KT-940001')");
            // RoleExport is the text the copy test and the merged document show for the role.
            db.ExecuteNonQuery("INSERT INTO BesetzungStd (Rolleid, Snr, RoleExport) VALUES (940001, 940001, 'Floria Tosca')");
            db.ExecuteNonQuery("INSERT INTO Buehne (Nr, Name) VALUES (940001, 'Grosses Haus')");
            db.ExecuteNonQuery("INSERT INTO SalaryLevel (SalaryLevelId, SalaryLevelName, SalaryLevelShortName) VALUES (940001, 'Soloists 3', 'K3')");
            // The Note of the salary level data shows up as the INDEX column of the first export.
            db.ExecuteNonQuery("INSERT INTO SalaryLevelData (SalaryLevelDataId, SalaryLevelId, ValidFrom, HourlyRate, Note) VALUES (940001, 940001, @p0, 25, 'index 2033')", new DateTime(2030, 1, 1));

            const string contractColumns = "INSERT INTO PersContract (ContractID, PersNr, VertragVon, VertragBis, VertragsStatusNr, VorlagenId, GruppeID, UserCreate) VALUES ";
            // Contracts 940001 (Checked) and 940003 (Draft) share person, period and group, so the
            // exports select one and leave the other.
            db.ExecuteNonQuery(contractColumns + "(940001, 940001, @p0, @p1, 940002, 940001, 940001, @p2), (940003, 940001, @p0, @p1, 940001, 940001, 940001, @p2)",
                new DateTime(2033, 1, 1), new DateTime(2033, 3, 31), db.UserName);
            // Contract 940002 lies in the group the login has no permission for.
            db.ExecuteNonQuery(contractColumns + "(940002, 940001, @p0, @p1, 940001, 940001, 940002, @p2)", new DateTime(2033, 5, 1), new DateTime(2033, 5, 31), db.UserName);
            // This is the period fee of 3000, with its billing kind set to Gage. The budget test
            // switches it to a monthly fee.
            db.ExecuteNonQuery("INSERT INTO PersContractRolle (ContractRolleId, ContractID, SalaryLevelId, VstAbrechnung, VstHonorar) VALUES (940001, 940001, 940001, @p0, 3000)",
                (int)ts_DataPersContractRolle.eVAbrechnung.Gage);
            // This is the performance fee of 1000 for the role in the production, with a count of
            // 5. Its one performance date is inserted next.
            db.ExecuteNonQuery("INSERT INTO PersContractRolle (ContractRolleId, ContractID, RolleId, ProductionId, VstHonorar, VstAnzahl) VALUES (940002, 940001, 940001, 940001, 1000, 5)");
            // The date ties the fee to a cast, a stage and an evening; the merged document lists
            // it and counts it once.
            db.ExecuteNonQuery("INSERT INTO PersContractDate (ContractDateId, ContractRolleId, RolleId, CastId, StageId, StartDate, EndDate) VALUES (940001, 940002, 940001, 940001, 940001, @p0, @p1)",
                new DateTime(2033, 2, 10, 19, 30, 0), new DateTime(2033, 2, 10, 22, 0, 0));
            // This is the contract document, whose date confirmation below names the performance
            // date so that CreateDocument can merge it.
            db.ExecuteNonQuery("INSERT INTO PersContractConfirmation (ContractConfirmationId, ContractID, DocumentType, DocumentDate, AddresseeId) VALUES (940001, 940001, 0, @p0, 940001)", new DateTime(2032, 11, 2));
            db.ExecuteNonQuery("INSERT INTO PersContractDateConfirmation (Id, ContractConfirmationId, ContractDateId) VALUES (940001, 940001, 940001)");
            // Clearing the cache makes the program read the reseeded rows instead of cached ones.
            ts_evt.BasicCache.Clear();
        }

        private static ts_DataPersContract Contract(int contractId)
        {
            // Each call loads a new object from the database, so assertions see what was saved and
            // not the state of an object held in memory.
            return new ts_DataPersContract_C(ts_evt.aktConnection, contractId).Single();
        }

        [Fact]
        public void ContractIsSavedWithItsFeeAndCopied()
        {
            string[] result = Result(() =>
            {
                IContractService service = Start();
                TsDBA db = ts_evt.aktConnection;
                ts_DataPersContract template = Contract(940003);
                // The new contract takes person, group, type and status from contract 940003 but
                // gets its own period and is not saved yet.
                ts_DataPersContract contract = service.CreateNewContract(template.Person, template.ModulGruppe, template.ContractType, template.VertragsStatus,
                    new DateTime(2033, 4, 1), new DateTime(2033, 6, 30), null, false, null);
                var fee = new ts_DataPersContractRolle_C(db, 0).GetNew();
                fee.RolleId = 940001;
                fee.VstHonorar = 800;
                fee.PersContract = contract;
                contract.ContractRolle.Add(fee);
                string message;
                bool saved = service.Save(contract, out message);

                ts_DataPersContract loaded = Contract(contract.VertragsNr);
                // The basics and the roles are copied in two steps, and the copy is saved as a
                // contract of its own, which is why its number differs from the original.
                ts_DataPersContract copy = service.CopyContractBasics(loaded);
                service.CopyContractRoles(loaded, copy);
                bool copySaved = service.Save(copy, out message);
                ts_DataPersContract loadedCopy = Contract(copy.VertragsNr);
                // The loaded objects are checked rather than the saved ones, so the values shown
                // come back from the database.
                Hand(saved, loaded.Period.ToString("yyyy-MM-dd"), loaded.ContractType.Name, loaded.ContractRolle.Single().Rolle + " " + loaded.ContractRolle.Single().VstHonorar,
                     copySaved, copy.VertragsNr == contract.VertragsNr, loadedCopy.PersonName + " " + loadedCopy.VertragsStatus.Name + " " + loadedCopy.Period.ToString("yyyy-MM-dd"),
                     loadedCopy.ContractRolle.Single().Rolle + " " + loadedCopy.ContractRolle.Single().VstHonorar, loadedCopy.UserCreate.UserName == db.UserName);
            });

            Assert.Equal(new[] { "True", "2033-04-01 - 2033-06-30", "Guest contract", "Floria Tosca 800", "True", "False", "Rossi, Floria Draft 2033-04-01 - 2033-06-30", "Floria Tosca 800", "True" }, result);
        }

        [Fact]
        public void ValidationReportsAnEndBeforeTheStart()
        {
            string[] result = Result(() =>
            {
                IContractService service = Start();
                ts_DataPersContract contract = Contract(940001);
                // A null result means the seeded contract passes validation without any message.
                bool validWithoutMessages = service.ValidateContract(contract) == null;
                // Moving the end before the start is the only change, so the single error must
                // come from that rule.
                contract.Bis = new DateTime(2032, 12, 31);
                var messages = service.ValidateContract(contract);
                Hand(validWithoutMessages, string.Join("|", messages.Select(m => m.Type + ": " + m.Text)));
            });

            Assert.Equal("True", result[0]);
            Assert.Equal("Error: The start of the contract lies after its end.", result[1]);
        }

        [Fact]
        public void ValidationOfABudgetRelevantContractOverTheBudgetSetsTheClarificationStatus()
        {
            string[] result = Result(() =>
            {
                IContractService service = Start();
                // The budget rows are added after Start because Start reseeds the contract rows
                // and clears the cache.
                InsertBudgetOfTheContract();

                ts_DataPersContract contract = Contract(940001);
                Action print;
                // The out action is the budget check's print, which is set when a budget check was
                // made.
                var messages = service.ValidateContract(contract, out print);
                // UserInformation messages are filtered out so that only the budget warning is
                // compared. The status is read from the same object that validation changed.
                Hand(string.Join("|", messages.Where(m => m.Type != Framework.MessageType.UserInformation).Select(m => m.Type + ": " + m.Text)), contract.VertragsStatus.Name, print != null);
            });

            // A monthly fee of 3000 over 3 months costs 9000. The budget of 6000 less 1000 blocked
            // leaves 5000, so the excess is 4000. The format's arguments are in the order {0}
            // cost, {1} status, {2} excess.
            Assert.Equal(new[] { "Warning: " + string.Format("The contract costs {0:N2} and exceeds the budget by {2:N2}; it is saved with the status '{1}'.", 9000, "Clarification", 4000), "Clarification", "True" }, result);
        }

        /// <summary>
        /// The login a licence holder of the contracts' group; a budget of 6000 (1000 blocked) for Tosca on the cost centre
        /// Soloists in 2033; contract 940001 budget relevant on it, with its period fee monthly (3 months of 3000).
        /// </summary>
        private static void InsertBudgetOfTheContract()
        {
            TsDBA db = ts_evt.aktConnection;
            // Licence holder is added to the write permission already granted, for the seeded
            // group only.
            db.ExecuteNonQuery("UPDATE UserGruppe SET OptionsFlag = @p0 WHERE UserGruppeId = 940001", (long)(ContractDataPermissions.Write | ContractDataPermissions.LicenceHolder));
            db.ExecuteNonQuery("INSERT INTO CostCenter (CostCenterId, Number, Description) VALUES (940001, '4711', 'Soloists')");
            db.ExecuteNonQuery("INSERT INTO CostType (CostTypeId, Name, CostTypeCategory) VALUES (940001, 'Guest fees', 1)");
            // The cost unit's number equals the production's CostUnit, which links the budget to
            // the production of the contract's fee.
            db.ExecuteNonQuery("INSERT INTO CostUnit (CostUnitId, Number, Description, ProductionId) VALUES (940001, 'KT-940001', 'Tosca', 940001)");
            db.ExecuteNonQuery("INSERT INTO BudgetPeriod (BudgetPeriodId, Name, Start, Ende) VALUES (940001, 'Budget 2033', @p0, @p1)", new DateTime(2033, 1, 1), new DateTime(2033, 12, 31));
            db.ExecuteNonQuery("INSERT INTO Budget (BudgetId, BudgetPeriodId, CostUnitId, CostCenterId, CostTypeId, BudgetValue, BlockedValue) VALUES (940001, 940001, 940001, 940001, 940001, 6000, 1000)");
            // Only budget-relevant contracts with a cost centre are checked against a budget.
            db.ExecuteNonQuery("UPDATE PersContract SET IsBudgetRelevant = TRUE, CostCenterId = 940001 WHERE ContractID = 940001");
            db.ExecuteNonQuery("UPDATE PersContractRolle SET VstAbrechnung = @p0 WHERE ContractRolleId = 940001", (int)ts_DataPersContractRolle.eVAbrechnung.MonthlyFee);
            ts_evt.BasicCache.Clear();
        }

        [Fact]
        public void PrintOfTheBudgetCheckShowsTheBudgetOfTheContractInThePreview()
        {
            string[] result = Result(() =>
            {
                Start();
                InsertBudgetOfTheContract();
                string shown = null;
                WithMainWindow(Dependency.Resolve<IShell>(), window =>
                {
                    // Saving the contract shows the budget check; its Print opens the budget in the preview.
                    WhenShown<frmTaskDialogLayout>(dialog =>
                    {
                        Find<Button>(dialog, b => b.Name == "btnPrint").PerformClick();
                        dialog.Close();
                    });
                    // Saving through the view service triggers validation, which shows the budget
                    // check whose print fills the preview.
                    Dependency.Resolve<IContractViewService>().SaveContract(Contract(940001));
                    var preview = Find<Jalbeno.Core.Forms.Views.TsDocumentPreviewView>(window);
                    // The preview's caption and every text object of every page are joined with
                    // "|", so the assertions can look for lines anywhere in it.
                    shown = preview.Caption + "|" + string.Join("|", preview.Document.Pages.SelectMany(p => p.Objects).Select(o => o.Text));
                });
                Hand(shown);
            });

            Assert.StartsWith("Contract budget|Budget Tosca - 4711 Soloists - Budget 2033|", result[0]);
            // The contract checked, apart from the budget's contracts, and the budget available besides it.
            Assert.Contains("\nRossi, Floria (01/01/2033 - 03/31/2033)\t" + 9000.ToString("N2") + "\nAvailable\t" + 5000.ToString("N2"), result[0]);
        }

        [Fact]
        public void DeletionAsksForTheDataOfTheContractAndIsRefusedWithoutPermission()
        {
            string[] result = Result(() =>
            {
                // Answering Yes to every question lets deletion proceed once permission allows it.
                var messages = new RecordingMessageService { Answer = MessageServiceResult.Yes };
                IContractService service = Start(messages);
                // Contract 940002 is in the group without permission, so it is refused before any
                // dialog appears.
                bool refused = !service.AskAndDeleteContract(Contract(940002));
                string refusal = string.Join("|", messages.Messages);
                // The messages are cleared so that the confirmation question of the second
                // deletion is recorded on its own.
                messages.Messages.Clear();

                string listed = null;
                // The dialog lists the kinds of dependent data. Checking all of them deletes fees,
                // dates and documents along with the contract.
                WhenShown<frmTaskDialogLayout>(dialog =>
                {
                    var list = Find<CheckedListBox>(dialog);
                    listed = string.Join(",", list.Items.Cast<object>());
                    for (int i = 0; i < list.Items.Count; i++)
                        list.SetItemChecked(i, true);
                    Find<Button>(dialog, b => b.Name == "btnOk").PerformClick();
                });
                bool deleted = service.AskAndDeleteContract(Contract(940001));
                TsDBA db = ts_evt.aktConnection;
                // The count of 1 is contract 940002, which is still present. The zeros show that
                // the fees, dates and documents of 940001 went with it.
                Hand(refused, refusal, listed, deleted, string.Join("|", messages.Messages),
                     db.ExecuteScalar("SELECT COUNT(*) FROM PersContract WHERE ContractID IN (940001, 940002)"),
                     db.ExecuteScalar("SELECT COUNT(*) FROM PersContractRolle WHERE ContractID = 940001"),
                     db.ExecuteScalar("SELECT COUNT(*) FROM PersContractDate WHERE ContractDateId = 940001"),
                     db.ExecuteScalar("SELECT COUNT(*) FROM PersContractConfirmation WHERE ContractID = 940001"));
            });

            Assert.Equal(new[] { "True", "You may not delete this contract.", "Roles and fees,Documents", "True", "Do you really want to delete the contract?", "1", "0", "0", "0" }, result);
        }

        [Fact]
        public void NextStatusIsSetAndMailedToTheCreatorOfTheContract()
        {
            using (var smtp = new LocalSmtpServer())
            {
                // The port goes through a file beside ResultFile, which the body reads back,
                // rather than through the captured server object.
                File.WriteAllText(ResultFile + ".port", smtp.Port.ToString(CultureInfo.InvariantCulture));
                string[] result = Result(() =>
                {
                    IContractService service = Start();
                    // The settings have to be stored before SetNextStatus, which sends the mail to
                    // the contract's creator.
                    Dependency.Resolve<ISettingsService>().SetGlobalSetting(new ContractValidationSettings
                    {
                        NotifyCreator = true,
                        NotifyCreatorSubject = "Contract checked",
                        NotifyCreatorBody = "The contract of Floria Rossi passed the next check.",
                        SenderAccount = new SendMailAccount { SenderAddress = "contracts@example.org", SmtpServer = "127.0.0.1", Port = int.Parse(File.ReadAllText(ResultFile + ".port")) }
                    });
                    ts_DataPersContract contract = Contract(940003);
                    // The first call moves Draft to Checked. The second returns false because
                    // Checked is the last status of the sequence.
                    bool changed = service.SetNextStatus(contract);
                    bool changedAgain = service.SetNextStatus(contract);
                    Hand(changed, changedAgain, Contract(940003).VertragsStatus.Name);
                });
                File.Delete(ResultFile + ".port");

                Assert.Equal(new[] { "True", "False", "Checked" }, result);
                // Single fails unless exactly one mail arrived. It goes to the creator's address,
                // which is the login's person, since UserCreate holds the login name.
                string mail = smtp.Mails.Single();
                Assert.Contains("Subject: Contract checked", mail);
                Assert.Contains("anna@example.org", mail);
                Assert.Contains("The contract of Floria Rossi passed the next check.", mail);
            }
        }

        [Fact]
        public void NextStatusIsNotReportedAsSetWhenItsNotificationCannotBeSent()
        {
            string[] result = Result(() =>
            {
                var messages = new RecordingMessageService();
                IContractService service = Start(messages);
                // Start deletes the validation settings, so the notification cannot be sent and
                // the status change is not saved either.
                bool changed = service.SetNextStatus(Contract(940003));
                Hand(changed, string.Join("|", messages.Messages), Contract(940003).VertragsStatus.Name);
            });

            Assert.Equal(new[] { "False", "The settings of the contract notifications are missing; the contract was not saved.", "Draft" }, result);
        }

        /// <summary>Exports the Checked contracts of 2033 with the export to a new file and gives the file's text and the contracts' statuses then.</summary>
        private static void Export(string exportId, object settings)
        {
            IContractService service = Start();
            // A unique name keeps parallel or repeated runs from reading each other's files.
            string file = Path.Combine(Path.GetTempPath(), "jalbeno-contracts-" + Guid.NewGuid().ToString("N") + ".txt");
            var definition = new ContractExportDefinition
            {
                Name = "test " + exportId,
                ContractExportId = exportId,
                ExportPath = file,
                StatusId = "940002",
                NewStatusId = 940003,
                PeriodStart = new DateTime(2033, 1, 1),
                PeriodEnd = new DateTime(2033, 12, 31),
                Settings = settings == null ? null : ts_Serialization.SerializeToXmlString(settings.GetType(), settings, System.Text.Encoding.UTF8)
            };
            var result = service.Export(definition);
            string text = File.ReadAllText(file, System.Text.Encoding.Default);
            File.Delete(file);
            Hand(result.Success, text, Contract(940001).VertragsStatus.Name + " " + Contract(940003).VertragsStatus.Name);
        }

        [Fact]
        public void ArnoHrExportWritesTheContractWithItsSalaryLevel()
        {
            string[] result = Result(() => Export("ArnoHrContractExport", null));

            Assert.Equal("True", result[0]);
            // Splitting on both line endings and dropping empty lines leaves the header and
            // exactly one contract line.
            string[] lines = result[1].Split(new[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries);
            Assert.Equal("ARNOHRID;PRODUCTIONEXPENSES;BUDGET;PRODUCTION;SERVICE;FUNCTION;CONTRACTTEMPLATEID;START;END;SCALE;HOURLYFEE;MONTHLYFEE;INDEX;CONTRACTID", lines[0]);
            Assert.Equal(2, lines.Length);
            Assert.StartsWith("P-940001;1;", lines[1]);
            // The period fee of 3000 appears as both HOURLYFEE and MONTHLYFEE, followed by the
            // salary level's short name, the note and the contract number.
            Assert.EndsWith(";KT-940001;;;;01/01/2033;31/03/2033;K3;" + 3000.ToString("N2") + ";" + 3000.ToString("N2") + ";index 2033;940001", lines[1]);
        }

        [Fact]
        public void CsvExportWritesTheConfiguredFieldsAndChangesTheStatusOfTheExportedContracts()
        {
            string[] result = Result(() =>
            {
                // Header texts come from the export fields, except for Born, which the
                // configuration overrides.
                var settings = new CsvFileConfiguration { CsvConfiguration = new CsvConfiguration { ValueSeparator = ";", WriteHeader = true } };
                settings.FieldConfigurations.Add(new FieldConfiguration { ExportFieldId = "personnelno" });
                settings.FieldConfigurations.Add(new FieldConfiguration { ExportFieldId = "personsname", Format = "R" });
                settings.FieldConfigurations.Add(new FieldConfiguration { ExportFieldId = "startdate", Format = "yyyy-MM-dd" });
                settings.FieldConfigurations.Add(new FieldConfiguration { ExportFieldId = "ContractStatus" });
                settings.FieldConfigurations.Add(new FieldConfiguration { ExportFieldId = "birthdate", Format = "dd.MM.yyyy", Header = "Born" });
                // The "yes;no" format picks the first text because the contract has an end.
                settings.FieldConfigurations.Add(new FieldConfiguration { ExportFieldId = "hasend", Format = "yes;no" });
                Export("CsvContractExport", settings);
            });

            Assert.Equal("True", result[0]);
            Assert.Equal("Personnel no.;Name;Start;Contract status;Born;Has an end\nP-940001;Rossi, Floria;2033-01-01;Checked;05.04.1980;yes\n", result[1].Replace("\r\n", "\n"));
            // Contract 940001 moved from Checked to Exported, and the Draft contract kept its
            // status.
            Assert.Equal("Exported Draft", result[2]);
        }

        [Fact]
        public void FixedFieldLengthExportWritesTheFieldsInTheirLengths()
        {
            string[] result = Result(() =>
            {
                // The personnel number (8 characters) is padded to 10 with spaces, and the
                // 13-character name is cut to its first 8. Salary level id 940001 is right-aligned
                // with zeros to 8, giving 00940001, and the fixed value is X.
                var settings = new FixedFieldLengthFileConfiguration { NewLineTerminator = "|\n" };
                settings.FieldConfigurations.Add(new FieldConfiguration { ExportFieldId = "personnelno", Length = 10 });
                settings.FieldConfigurations.Add(new FieldConfiguration { ExportFieldId = "personsname", Format = "R", Length = 8 });
                settings.FieldConfigurations.Add(new FieldConfiguration { ExportFieldId = "SalaryLevelId", Length = 8, AlignRight = true, PaddingChar = "0" });
                settings.FieldConfigurations.Add(new FieldConfiguration { ExportFieldId = "fixedvalue", Format = "X", Length = 1 });
                Export("FixedFieldLengthContractExport", settings);
            });

            Assert.Equal("True", result[0]);
            Assert.Equal("P-940001  Rossi, F00940001X|\n", result[1]);
        }

        [Fact]
        public void ContractExportJobRunsTheNamedDefinitionInConsoleMode()
        {
            string[] result = Result(() =>
            {
                Start();
                string file = Path.Combine(Path.GetTempPath(), "jalbeno-contracts-" + Guid.NewGuid().ToString("N") + ".csv");
                // The definition is stored as a global setting under its name, which the job's
                // argument names below.
                ts_DataSetting_C.SetGlobalSetting("ContractExportDefinition", "test job",
                    new ContractExportDefinition { Name = "test job", ContractExportId = "ArnoHrContractExport", ExportPath = file, StatusId = "940002", NewStatusId = 940003 });

                // The job runs with the program's own arguments plus the switch and the definition
                // name.
                Dependency.Resolve<IJobService>().RunJobs(ProgramStart.Arguments.Concat(new[] { "/contractexport", "test job" }).ToArray());

                // If the export wrote no file, the text stays empty and the first check fails
                // instead of throwing.
                string text = File.Exists(file) ? File.ReadAllText(file) : string.Empty;
                File.Delete(file);
                Hand(text.Contains("P-940001;"), Contract(940001).VertragsStatus.Name);
            });

            Assert.Equal(new[] { "True", "Exported" }, result);
        }

        [Fact]
        public void ContractDocumentIsMergedFromTheTemplateOfTheContractType()
        {
            string[] result = Result(() =>
            {
                IContractService service = Start();
                string template = TestFiles.TempFile("docx");
                var doc = new Document();
                var builder = new DocumentBuilder(doc);
                // Each field gets a label and its own paragraph, so the merged text reads as label
                // and value pairs.
                foreach (string field in new[] { "contract.person", "roles.fee", "performancedates", "performancecount" })
                {
                    if (field != "contract.person")
                        builder.Writeln(string.Empty);
                    builder.Write(field + ": ");
                    builder.InsertField("MERGEFIELD " + field + " \\* MERGEFORMAT", "«" + field + "»");
                }
                doc.Save(template);
                // Pointing the template row at the temporary file makes the contract type's
                // template the document just saved.
                ts_evt.aktConnection.ExecuteNonQuery("UPDATE Vorlagen SET SubPath = @p0 WHERE VorlagenId = 940001", template);

                ts_DataPersContractConfirmation confirmation = Contract(940001).ContractConfirmations.Single();
                string merged = TestFiles.TempFile("docx");
                service.CreateDocument(confirmation).Save(merged);
                Hand(TestFiles.DocxText(merged));
                File.Delete(template);
                File.Delete(merged);
            });

            // The fee is 1000. The date line shows the production title in capitals, the role and
            // the date, and the count is 1 for the single date.
            Assert.Equal("contract.person: Floria Rossi|roles.fee: " + 1000.ToString("#,###.00") + "|performancedates: TOSCA - Floria Tosca am " + new DateTime(2033, 2, 10).ToString("d") + "|performancecount: 1",
                         result[0]);
        }

        [Fact]
        public void PerformanceFeesOfAPeriodFeeInNoSingleSeasonAreMerged()
        {
            string[] result = Result(() =>
            {
                var messages = new RecordingMessageService();
                IContractService service = Start(messages);
                string template = TestFiles.TempFile("docx");
                var doc = new Document();
                new DocumentBuilder(doc).InsertField("MERGEFIELD performancefees \\* MERGEFORMAT", "«performancefees»");
                doc.Save(template);
                ts_evt.aktConnection.ExecuteNonQuery("UPDATE Vorlagen SET SubPath = @p0 WHERE VorlagenId = 940001", template);

                // CreateDocument can return null; then the recorded messages are handed back
                // instead of the document text.
                Document merged = service.CreateDocument(Contract(940001).ContractConfirmations.Single());
                string file = TestFiles.TempFile("docx");
                merged?.Save(file);
                Hand(merged == null ? string.Join("|", messages.Messages) : TestFiles.DocxText(file));
                File.Delete(template);
                File.Delete(file);
            });

            // The period fee of 3000 is merged with a currency sign, followed by the amount in
            // words.
            Assert.StartsWith("€" + 3000.ToString("#,##0.00") + " (i. W.: dreitausend EURO)", result[0]);
        }

        [Fact]
        public void ExportDefinitionsViewSavesANewDefinition()
        {
            string[] result = Result(() =>
            {
                var messages = new RecordingMessageService();
                Start(messages);
                // The view is resolved by the name it was registered under and loads the stored
                // definitions before the lookup is used.
                var view = (ContractExportView)Dependency.Resolve<IOptionsPage>("ContractExportView");
                view.LoadSettings();
                var lookUp = Find<DevExpress.XtraEditors.LookUpEdit>(view);
                var statusRefused = false;

                // The handlers are nested because the edit dialog only opens once the create
                // dialog is accepted.
                WhenShown<CreateExportProfileDialog>(create =>
                {
                    Find<TextBox>(create).Text = "test view";
                    var providers = Find<ListBox>(create);
                    providers.SelectedItem = providers.Items.Cast<IExportProvider>().Single(p => p.Id == "CsvContractExport");
                    WhenShown<EditExportProfileDialog>(edit =>
                    {
                        var general = (Control)edit.Pages.First().PageControl;
                        var path = Find<Jalbeno.Framework.Forms.FolderTextBox>(general);
                        path.Text = "/tmp/contracts.csv";
                        // WriteValue pushes the text into the bound definition at once, before OK
                        // reads it.
                        path.DataBindings["Text"].WriteValue();
                        var ok = Find<Button>(edit, b => b.Name == "btnOk");
                        // The first OK has no status chosen, so the dialog stays visible and the
                        // refusal is recorded.
                        ok.PerformClick();
                        statusRefused = edit.Visible;
                        var status = Find<DevExpress.XtraEditors.CheckedComboBoxEdit>(general);
                        // Statuses are given as comma-separated ids, and that same string ends up
                        // in StatusId.
                        status.EditValue = "940002, 940003";
                        status.DataBindings["EditValue"].WriteValue();
                        ok.PerformClick();
                    });
                    create.AcceptButton.PerformClick();
                });
                // Clicking the lookup's New button starts the create dialog, and from it the edit
                // dialog.
                lookUp.PerformClick(lookUp.Properties.Buttons.Cast<DevExpress.XtraEditors.Controls.EditorButton>().Single(b => Equals(b.Tag, ButtonKind.New)));

                // The definition is read back from the global setting under the name typed in the
                // create dialog.
                var saved = ts_DataSetting_C.GetGlobalSetting<ContractExportDefinition>("ContractExportDefinition", "test view");
                Hand(statusRefused, string.Join("|", messages.Messages), saved.ContractExportId, saved.ExportPath, saved.StatusId,
                     saved.Settings.Contains("<CsvFileConfiguration"));
            });

            Assert.Equal(new[] { "True", "Choose at least one status of the contracts to export.", "CsvContractExport", "/tmp/contracts.csv", "940002, 940003", "True" }, result);
        }

        [Fact]
        public void ContractFieldControlSavesTheExtraFieldsOfTheContractType()
        {
            string[] result = Result(() =>
            {
                Start();
                var control = new ContractFieldControl { Size = new System.Drawing.Size(300, 200) };
                control.SetContract(Contract(940001), true);
                ((DevExpress.XtraEditors.ButtonEdit)Find<Control>(control, c => c.Name == "editor_agreement")).EditValue = "5 % of the box office";
                ((DevExpress.XtraEditors.CheckEdit)Find<Control>(control, c => c.Name == "editor_signed")).Checked = true;
                // Save writes the values of both editors as contract fields of contract 940001.
                control.Save();

                // Ordering by category code puts the agreement before the signed flag, matching
                // the expected text.
                Hand(string.Join("|", Contract(940001).ContractFields.OrderBy(f => f.ContractFieldType.CategoryCode).Select(f => f.ContractFieldType.CategoryName + "=" + f.DataValue)));
            });

            Assert.Equal("Fee agreement=5 % of the box office|Signed=True", result[0]);
        }
    }
}
