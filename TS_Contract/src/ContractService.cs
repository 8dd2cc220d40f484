/*
 * Creates, copies, validates, saves, deletes and exports person contracts and manages the document
 * attachments of their confirmations. New contracts come from a contract collection that is
 * created on first use, while copies start from the contract data service. The Copy methods are
 * independent: each fills one part of a caller-supplied new contract. Deleting first gathers the
 * dependent roles, time-account entries, confirmations and roster entries into check objects and
 * shows them for confirmation. It then deletes those records before the contract itself.
 * Validation builds a budget model, can move the contract to the in_Klaerung status when the
 * budget is exceeded, and hands back an action that prints that budget.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Jalbeno.AttachmentClient;
using Jalbeno.Contract.Budget;
using Jalbeno.Contract.DocumentBuilder;
using Jalbeno.Contract.Export;
using Jalbeno.Contract.Reports;
using Jalbeno.Core;
using Jalbeno.Core.Commands;
using Jalbeno.Core.Export;
using Jalbeno.Core.Forms;
using Jalbeno.Core.InversionOfControl;
using Jalbeno.Core.Interfaces;
using Jalbeno.Core.License;
using Jalbeno.Core.Settings;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Budget;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Perso;
using Jalbeno.DataClasses.Personal;
using Jalbeno.DataClasses.Plan;
using Jalbeno.DataClasses.Security;
using Jalbeno.Framework;
using Jalbeno.Framework.Annotations;
using Jalbeno.Framework.Forms;
using Jalbeno.Framework.Tools;
using Message = Jalbeno.Framework.Message;

namespace Jalbeno.Contract
{
    /// <summary>
    ///   Represents the implementation of the <see cref="IContractService" /> interface.
    /// </summary>
    [UsedImplicitly]
    public class ContractService : IContractService
    {
        /// <summary>
        /// Every attachment operation in this class is delegated to this service, including
        /// storing, fetching, updating, deleting and the availability check.
        /// </summary>
        private readonly IAttachmentToolsService m_attachmentToolsService;
        private readonly IContractDataService m_contractDataService;
        /// <summary>
        /// Only read in CreateDispoContract, where the licensed products of the user decide whether
        /// template dates are added.
        /// </summary>
        private readonly Lazy<LicenseManager> m_licenseManager;
        /// <summary>
        /// Used for the edit permission check before deleting and for the writable statuses checked
        /// when advancing a status; the lazy wrapper delays creating the service until one of those
        /// calls.
        /// </summary>
        private readonly Lazy<IUserService> m_userService;
        private readonly ISettingsService m_settingsService;
        private readonly IContractExportManager m_contractExportManager; 
        private readonly IMessageService m_messageService;
        private readonly ITimeAccountEntryDataService m_timeAccountEntryDataService;
        /// <summary>
        /// Backing field for ContractDal; stays null until the property is first read.
        /// </summary>
        private ts_DataPersContract_C m_contractDal;
        /// <summary>
        /// Backing field for ContractNotificationService; stays null for as long as no
        /// implementation can be resolved.
        /// </summary>
        private IContractNotificationService m_contractNotificationService;


        /// <summary>
        ///   Initializes a new instance of the <see cref="ContractService" /> class.
        /// </summary>
        /// <param name="messageService"> The message service. </param>
        /// <param name="contractDataService"> The contract data service. </param>
        /// <param name="timeAccountEntryDataService"> The time account entry data service. </param>
        /// <param name="attachmentToolsService"> The attachment tools service. </param>
        /// <param name="licenseManager"> The license manager. </param>
        /// <param name="userService"> The user service. </param>
        /// <param name="settingsService"> The settings service. </param>
        /// <param name="contractExportManager"> The export manager. </param>
        public ContractService(IMessageService messageService,
            IContractDataService contractDataService, ITimeAccountEntryDataService timeAccountEntryDataService,
            IAttachmentToolsService attachmentToolsService, Lazy<LicenseManager> licenseManager, 
            Lazy<IUserService> userService, ISettingsService settingsService, IContractExportManager contractExportManager)
        {
            // The constructor only stores its dependencies; the lazy license manager and user
            // service are not evaluated here, so they are created on their first use.
            m_messageService = messageService;
            m_contractDataService = contractDataService;
            m_timeAccountEntryDataService = timeAccountEntryDataService;
            m_attachmentToolsService = attachmentToolsService;
            m_licenseManager = licenseManager;
            m_userService = userService;
            m_settingsService = settingsService;
            m_contractExportManager = contractExportManager;
        }

        #region properties

        /// <summary>
        ///   Gets the contract Dal.
        /// </summary>
        private ts_DataPersContract_C ContractDal
        {
            // Created once, bound to the connection that ts_evt.aktConnection holds at that first
            // access, and reused for every later CreateNewContract call.
            get { return m_contractDal ?? (m_contractDal = new ts_DataPersContract_C(ts_evt.aktConnection, -100)); }
        }

        [CanBeNull]
        private IContractNotificationService ContractNotificationService
        {
            get
            {
                // Resolution is retried on every read while the field is still null, so an
                // implementation registered later is still found; once one is found it is cached.
                if (m_contractNotificationService == null)
                    Dependency.TryResolve(out m_contractNotificationService);

                return m_contractNotificationService;
            }
        }

        #endregion

        #region contract attachments

        /// <summary>
        ///   Determines whether the specified contract has attachments.
        /// </summary>
        /// <param name="contract"> The item. </param>
        /// <returns> True, if the contract has attachments, else false. </returns>
        public bool HasAttachments(ts_DataPersContract contract)
        {
            // True as soon as any confirmation has at least one attachment link; a contract
            // without confirmations yields false.
            Requires.NotNull(contract, "contract");

            return contract.ContractConfirmations.Any(c => c.ContractDocumentAttachments.Any());
        }

        /// <summary>
        ///   Adds the attachment to the given <paramref name="confirmation" />.
        /// </summary>
        /// <param name="fileName"> The filename of the attachment to add. </param>
        /// <param name="stream"> The attachment. </param>
        /// <param name="confirmation"> The contract to add the attachment to. </param>
        /// <returns> Details of the new attachment. </returns>
        public ContractAttachment AddAttachment(string fileName, Stream stream, ts_DataPersContractConfirmation confirmation)
        {
            int attachmentId;
            // Stores the stream under the "ContractConfirmation" category; the out parameter
            // receives the new attachment id, or -1 when the user cancelled.
            var result = m_attachmentToolsService.AddAttachment("ContractConfirmation", stream, fileName, out attachmentId);

            // On failure the error is shown and null returned before any link record is written.
            if (!result.Success)
            {
                m_messageService.ShowError(result.Message);
                return null;
            }

            //If user cancelled saving attachment
            if (attachmentId == -1)
                return null;
           
            // Creates the link record that ties the stored attachment id to the confirmation.
            var contractAttachmentFactory = new ts_DataContractDocumentAttachment_C(ts_evt.aktConnection, -100);
            var contractDocumentAttachmentInformation = contractAttachmentFactory.GetNew();

            contractDocumentAttachmentInformation.AttachmentId = attachmentId;
            // A new confirmation is saved first so that it has a ContractConfirmationId; that id
            // is copied into the link record below, before the link record is saved.
            if (confirmation.IsNew)
                confirmation.Save();
            confirmation.ContractDocumentAttachments.Add(contractDocumentAttachmentInformation);
            contractDocumentAttachmentInformation.ContractConfirmationId = confirmation.ContractConfirmationId;
            contractDocumentAttachmentInformation.Save();
            
            //If stream = null only Infos has been added but no attachment
            if (stream == Stream.Null)
            {
                // For Stream.Null no attachment details are fetched; the returned object pairs the
                // saved link record with an empty AttachmentInfo.
                var newContractAttachment = new ContractAttachment
                {
                    Attachment = new AttachmentInfo(),
                    ContractDocumentAttachmentInformations = contractDocumentAttachmentInformation
                };
         
                return newContractAttachment;
            }

            // Queries the details of just the new attachment id to build the returned object.
            var attachmentAllInfoResult = m_attachmentToolsService.GetAttachments(new[] {attachmentId});
            if (!attachmentAllInfoResult.Success)
            {
                m_messageService.ShowError(attachmentAllInfoResult.Message);
                return null;
            }

            // FirstOrDefault leaves Attachment null if the service returns no details for the id.
            var attachment = attachmentAllInfoResult.ReturnValue.FirstOrDefault();
            var attachmentToReturn = new ContractAttachment
            {
                Attachment = attachment,
                ContractDocumentAttachmentInformations = contractDocumentAttachmentInformation
            };

            return attachmentToReturn;
        }

        #endregion

        #region CopyRegion

        /// <summary>
        ///   Asks the user if he really wants to delete the given <paramref name="contract" />, and deletes if the answer was yes.
        /// </summary>
        /// <param name="contract"> The item to delete. </param>
        /// <returns> True, if the <paramref name="contract" /> has been deleted, else false. </returns>
        public bool AskAndDeleteContract(ts_DataPersContract contract)
        {
            // The permission check comes first, so a user who cannot edit the contract sees only
            // the warning, with no dialog and no question.
            if (!m_userService.Value.IsContractEditable(contract))
            {
                m_messageService.ShowWarning(Properties.Resources.ContractService_AskAndDeleteContract_NoDeletePermission);
                return false;
            }

            // Materialized once, so the same reference groups are shown in the dialog and later
            // deleted.
            var referencedElements = GetContractReferencesToDelete(contract).ToList();

            if (referencedElements.Count > 0)
            {
                // The dialog lists every reference group and is set with
                // SetOKEnabledOnlyIfEveryChecked; it is only shown when at least one group exists.
                var ctrlCheckObjects = new ctrlCheckObjects(referencedElements.Cast<ICheckObjects>().ToList())
                {
                    Caption = Properties.Resources.ContractService_AskAndDeleteContract_Caption,
                    Text = Properties.Resources.ContractService_AskAndDeleteContract_Text,
                    OKTextFormat = Properties.Resources.ContractService_AskAndDeleteContract_OKText,
                    Description = string.Empty,
                    SetOKEnabledOnlyIfEveryChecked = true
                };

                // Any dialog result other than OK cancels the deletion before the yes/no question.
                if (new frmTaskDialogLayout(ctrlCheckObjects).ShowDialog() != DialogResult.OK)
                    return false;
            }

            // The final yes/no question is always asked, whether or not the reference dialog was
            // shown.
            var result = m_messageService.AskYesNoQuestion(Properties.Resources.ContactViewService_DeleteContractConfirmation_Message);

            if (result != MessageServiceResult.Yes)
                return false;
          
            try
            {
                // Dependent records are deleted before the contract; ToList gives each loop a
                // fixed snapshot even if a delete changes the source collection.
                foreach (var checkObjects in referencedElements)
                {
                    foreach (var element in checkObjects.Data.ToList())
                        element.Delete();
                }

                // The contract's Delete result decides the return value; false shows the failure
                // warning and falls through to return false.
                if (contract.Delete())
                    return true;

                m_messageService.ShowWarning(Properties.Resources.ContactViewService_DeleteContractFailed_Message);
            }
            catch (Exception exception)
            {
                // The exception text is appended to the resource message, and the method then
                // returns false.
                m_messageService.ShowError(Properties.Resources.ContactViewService_UnknownErrorWhenDeletingContract_Message + exception);
            }

            return false;
        }

        /// <summary>
        ///   Copies contract basics.
        /// </summary>
        /// <param name="originalContract"> The original contract. </param>
        /// <returns> </returns>
        public ts_DataPersContract CopyContractBasics(ts_DataPersContract originalContract)
        {
            Requires.NotNull(originalContract, "originalContract");

            // The copy starts from the data service's new contract, not from ContractDal, and gets
            // only these header fields; detail, perso, roles and time-account values are copied by
            // the separate Copy methods.
            var newContract = m_contractDataService.CreateNewContract();

            newContract.BJBAufgabeNr = originalContract.BJBAufgabeNr;
            newContract.BJBAusgabe = originalContract.BJBAusgabe;
            newContract.BJBFunction = originalContract.BJBFunction;
            newContract.BJBGenPos = originalContract.BJBGenPos;
            newContract.BJBSort = originalContract.BJBSort;
            newContract.Bis = originalContract.Bis;
            newContract.ContractDescription = originalContract.ContractDescription;
            newContract.ContractType = originalContract.ContractType;
            newContract.ExernalContractNo = originalContract.ExernalContractNo;
            newContract.ModulGruppe = originalContract.ModulGruppe;
            newContract.Person = originalContract.Person;
            newContract.Urlaub = originalContract.Urlaub;
            newContract.VertragsStatus = originalContract.VertragsStatus;
            newContract.Von = originalContract.Von;
            newContract.VorlagenID = originalContract.VorlagenID;
            newContract.CurrencyRate = originalContract.CurrencyRate;
            newContract.ForeignCurrency = originalContract.ForeignCurrency;
            newContract.IsBudgetRelevant = originalContract.IsBudgetRelevant;
            newContract.CostCenter = originalContract.CostCenter;
            newContract.Template = originalContract.Template;

            return newContract;
        }

        /// <summary>
        ///   Copies the contract detail of the original contract and assigns it to the new contract.
        /// </summary>
        /// <param name="originalContract"> The original contract. </param>
        /// <param name="newContract"> The new contract. </param>
        public ts_DataPersContractDetail CopyContractDetail(ts_DataPersContract originalContract, ts_DataPersContract newContract)
        {
            // The detail is created on the new contract first so the assignments below have a
            // target; the original contract must already have a ContractDetail.
            newContract.CreateContractDetail();

            newContract.ContractDetail.AgentBetrag = originalContract.ContractDetail.AgentBetrag;
            newContract.ContractDetail.AgentGast = originalContract.ContractDetail.AgentGast;
            newContract.ContractDetail.AgentProz = originalContract.ContractDetail.AgentProz;
            newContract.ContractDetail.Agentur = originalContract.ContractDetail.Agentur;
            newContract.ContractDetail.AuslaenderSteuer = originalContract.ContractDetail.AuslaenderSteuer;
            newContract.ContractDetail.Auszahlung = originalContract.ContractDetail.Auszahlung;
            newContract.ContractDetail.Gagenverhandlung = originalContract.ContractDetail.Gagenverhandlung;
            newContract.ContractDetail.HasPriority = originalContract.ContractDetail.HasPriority;
            newContract.ContractDetail.HonorarUeberspiel = originalContract.ContractDetail.HonorarUeberspiel;
            newContract.ContractDetail.Memo1 = originalContract.ContractDetail.Memo1;
            newContract.ContractDetail.Memo2 = originalContract.ContractDetail.Memo2;
            newContract.ContractDetail.Memo3 = originalContract.ContractDetail.Memo3;
            newContract.ContractDetail.Memo4 = originalContract.ContractDetail.Memo4;
            newContract.ContractDetail.Memo5 = originalContract.ContractDetail.Memo5;
            newContract.ContractDetail.Memo6 = originalContract.ContractDetail.Memo6;
            newContract.ContractDetail.Optionen = originalContract.ContractDetail.Optionen;
            newContract.ContractDetail.ReiseKostenProVst = originalContract.ContractDetail.ReiseKostenProVst;
            newContract.ContractDetail.UnterkunftProVst = originalContract.ContractDetail.UnterkunftProVst;
            newContract.ContractDetail.Zuwendungen = originalContract.ContractDetail.Zuwendungen;
            
            return newContract.ContractDetail;
        }

        /// <summary>
        ///   Copies contract perso.
        /// </summary>
        /// <param name="originalContract"> The original contract. </param>
        /// <param name="newContract"> The new contract. </param>
        public ts_DataPersContractPerso CopyContractPerso(ts_DataPersContract originalContract, ts_DataPersContract newContract)
        {
            Requires.NotNull(originalContract, "originalContract");
            Requires.NotNull(newContract, "newContract");

            // Returns null without changes when the original has no perso part.
            if (!originalContract.HasContractPerso)
                return null;

            // The new perso entry takes the original's work area and PersSort and, through
            // GetNewPersoContract, is marked as the main work area.
            newContract.ContractsPerso.Add(GetNewPersoContract(originalContract.ContractPerso.Arbeitsbereich, originalContract.ContractPerso.PersSort));

            // Takes the first ContractsPerso entry, which is the one just added when the new
            // contract had no entries before; its Vertrag is pointed at the new contract.
            var contractPerso = newContract.ContractsPerso.First();
            contractPerso.Vertrag = newContract;

            newContract.ContractPerso.CopyShiftFromContract = originalContract.ContractPerso.CopyShiftFromContract;
            newContract.ContractPerso.CopyShiftToContracts = originalContract.ContractPerso.CopyShiftToContracts;
            newContract.ContractPerso.HandicappedLeaveDays = originalContract.ContractPerso.HandicappedLeaveDays;
            newContract.ContractPerso.MaxStunden = originalContract.ContractPerso.MaxStunden;
            newContract.ContractPerso.SpecialLeaveDays = originalContract.ContractPerso.SpecialLeaveDays;
            newContract.ContractPerso.StdABGruppe = originalContract.ContractPerso.StdABGruppe;
            newContract.ContractPerso.Zyklus = originalContract.ContractPerso.Zyklus;
            newContract.ContractPerso.ZyklusWo = originalContract.ContractPerso.ZyklusWo;
            
            return newContract.ContractPerso;
        }

        /// <summary>
        ///   Copies contract roles.
        /// </summary>
        /// <param name="originalContract"> The original contract. </param>
        /// <param name="newContract"> The new contract. </param>
        /// <returns> </returns>
        public IEnumerable<ts_DataPersContractRolle> CopyContractRoles(ts_DataPersContract originalContract, ts_DataPersContract newContract)
        {
            Requires.NotNull(originalContract, "originalContract");
            Requires.NotNull(newContract, "newContract");

            // An original without roles gives an empty sequence and creates no role records.
            if (originalContract.ContractRolle.Count == 0)
                return Enumerable.Empty<ts_DataPersContractRolle>();

            var copiedRoles = new List<ts_DataPersContractRolle>(originalContract.ContractRolle.Count);

            foreach (var contractRole in originalContract.ContractRolle)
            {
                // Each role is created for the new contract by the data service and then filled
                // from the original. For example, two original roles give two new roles in the
                // same order.
                var role = m_contractDataService.CreateNewContractRolle(newContract);
                CopyContractRole(role, contractRole);
                copiedRoles.Add(role);
            }

            return copiedRoles;
        }

        /// <summary>
        ///   Copies the time account debit values.
        /// </summary>
        /// <param name="originalContract"> The original contract. </param>
        /// <param name="newContract"> The new contract. </param>
        public IEnumerable<ts_DataZeitkontenMonat> CopyTimeAccountDebitValues(ts_DataPersContract originalContract, ts_DataPersContract newContract)
        {
            Requires.NotNull(originalContract, "originalContract");
            Requires.NotNull(newContract, "newContract");

            // Only the entries returned as year debit entries for the original contract are
            // copied; the copies are created for the new contract.
            var timeAccountDebitPostings = m_timeAccountEntryDataService.GetTimeAccountEntriesYearDebit(originalContract);

            // No debit entries yields an empty sequence and creates no entries.
            if (timeAccountDebitPostings.Count == 0)
                return Enumerable.Empty<ts_DataZeitkontenMonat>();

            var copiedTimeAccountMonthValues = new List<ts_DataZeitkontenMonat>(timeAccountDebitPostings.Count);

            foreach (var timeAccountMonthValue in timeAccountDebitPostings)
            {
                var newTimeAccountMonthValue = m_timeAccountEntryDataService.CreateNewTimeAccountEntry(newContract);
                CopyTimeAccountValue(newTimeAccountMonthValue, timeAccountMonthValue);
                copiedTimeAccountMonthValues.Add(newTimeAccountMonthValue);
            }

            return copiedTimeAccountMonthValues;
        }

        #endregion

        /// <summary>
        ///   Creates a dispo contract.
        /// </summary>
        /// <param name="owner"> The owner. </param>
        /// <param name="person"> The person. </param>
        /// <param name="contractType"> Type of the contract. </param>
        /// <param name="contractState"> State of the contract. </param>
        /// <param name="start"> The start. </param>
        /// <param name="end"> The end. </param>
        /// <param name="role"> The role. </param>
        /// <param name="costCenter"> The cost center. </param>
        /// <param name="workarea"> The workarea. </param>
        /// <param name="orderNumber"> The order number. </param>
        /// <param name="budgetProduction"> The budget production. </param>
        /// <param name="isBudegtRelevant"> If this contract should be considered for the budget calculation. </param>
        /// <param name="payUnit"> The pay unit of the role. </param>
        /// <param name="template"> The template. </param>
        /// <returns> </returns>
        public ts_DataPersContract CreateDispoContract(ts_DataGroup owner, ts_DataPersonal person, ts_DataPersContractType contractType,
            ts_DataPersContractStatus contractState, DateTime? start, DateTime? end, ts_DataBesetzungStd role,
            ts_DataCostCenter costCenter, ts_DataArbeitsbereich workarea, int orderNumber, ts_DataStueck budgetProduction, bool isBudegtRelevant, 
            ts_DataPersContractRolle.eVAbrechnung? payUnit, ts_DataTemplate template)
        {
            // Owner, person, type, state and role are required; cost center, work area,
            // production, pay unit and template may be null.
            Requires.NotNull(owner, "owner");
            Requires.NotNull(person, "person");
            Requires.NotNull(contractType, "contractType");
            Requires.NotNull(contractState, "contractState");
            Requires.NotNull(role, "role");

            // The contract header is built by CreateNewContract, which also applies the cost
            // center, budget flag and template.
            var contract = CreateNewContract(person, owner, contractType, contractState, start, end, costCenter, isBudegtRelevant, template);

            // The first role record carries the role id and, when given, the budget production.
            var contractRole = new ts_DataPersContractRolle_C(ts_evt.aktConnection, -1).GetNew();

            contractRole.RolleId = role.Rolleid;
            contractRole.PersContract = contract;
            if (budgetProduction != null)
                contractRole.Production = budgetProduction;

            contract.ContractRolle.Add(contractRole);

            if (workarea != null)
            {
                // Without a work area the contract gets neither a perso entry nor a salary-level
                // role.
                contract.ContractsPerso.Add(GetNewPersoContract(workarea, orderNumber));

                if (workarea.DefaultSalaryLevel != null)
                {
                    // A second role record holds the work area's default salary level, so the
                    // contract then has two role entries; the pay unit is set on it only when one
                    // is given.
                    var salaryLevel = new ts_DataPersContractRolle_C(ts_evt.aktConnection, -1).GetNew();
                    salaryLevel.SalaryLevel = workarea.DefaultSalaryLevel;
                    salaryLevel.PersContract = contract;
                    if (payUnit != null)
                        salaryLevel.VstAbrechnung = payUnit.Value;

                    contract.ContractRolle.Add(salaryLevel);
                }
            }

            // Template dates are added only with the JalbenoPerso licence and date permission
            // above read-only list, and only for guest or standard contracts.
            if (m_licenseManager.Value.GetUserLicensedProducts().Any(n => n == JalbenoProduct.JalbenoPerso) &&
                ts_DataPersContractDate_C.GetPermission() > eContractDatePermission.ReadonlyList)
            {
                if (contract.ContractType.VArt == ts_DataPersContractType.ts_VArt.Gastspiel ||
                    contract.ContractType.VArt == ts_DataPersContractType.ts_VArt.Standard)
                {
                    // Template dates go only on the first role record, not on the salary-level
                    // record.
                    ContractDatesBL.AddTemplateDates(contractRole);   
                }
            }
            
            return contract;
        }

        /// <summary>
        ///   Gets the pay unit type.
        /// </summary>
        /// <param name="module"> The module. </param>
        /// <param name="contractTypeType"> Type of the contract type. </param>
        /// <returns> </returns>
        public ts_DataPersContractRolle.eVAbrechnung GetPaymentUnitType(ts_Module module, ts_DataPersContractType.ts_VArt contractTypeType)
        {
            // Maps the contract type to the performance pay unit. For example, Standard in tsDispo
            // gives NurProduktionen, Standard in any other module gives ProduktionenOderProben,
            // and Premieren gives Pauschal in every module.
            switch (contractTypeType)
            {
                case ts_DataPersContractType.ts_VArt.Standard:
                    if (module == ts_Module.tsDispo)
                        return ts_DataPersContractRolle.eVAbrechnung.NurProduktionen;
                    return ts_DataPersContractRolle.eVAbrechnung.ProduktionenOderProben;
                case ts_DataPersContractType.ts_VArt.Gastspiel:
                    return ts_DataPersContractRolle.eVAbrechnung.NurGastspiel;
                case ts_DataPersContractType.ts_VArt.Premieren:
                    return ts_DataPersContractRolle.eVAbrechnung.Pauschal;
                default:
                    // Any contract type other than the three handled cases throws.
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        ///   Gets the type of the payment unit for rehearsals.
        /// </summary>
        /// <param name="module"> The module. </param>
        /// <param name="contractTypeType"> Type of the contract type. </param>
        /// <returns> </returns>
        public ts_DataPersContractRolle.ePAbrechnung GetRehearsalPaymentUnitType(ts_Module module, ts_DataPersContractType.ts_VArt contractTypeType)
        {
            // Maps the contract type to the rehearsal pay unit. For example, Standard in tsDispo
            // gives Einzelproben, in tsPlan gives Tage, and in any other module gives Standard.
            switch (contractTypeType)
            {
                case ts_DataPersContractType.ts_VArt.Standard:
                    if (module == ts_Module.tsDispo)
                        return ts_DataPersContractRolle.ePAbrechnung.Einzelproben;
                    if (module == ts_Module.tsPlan)
                        return ts_DataPersContractRolle.ePAbrechnung.Tage;
                    return ts_DataPersContractRolle.ePAbrechnung.Standard;
                case ts_DataPersContractType.ts_VArt.Gastspiel:
                    return ts_DataPersContractRolle.ePAbrechnung.Gastspiel;
                case ts_DataPersContractType.ts_VArt.Premieren:
                    return ts_DataPersContractRolle.ePAbrechnung.Pauschal;
                default:
                    // Any contract type other than the three handled cases throws.
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        ///   Creates a new ts_DataPersContract with the given parameters where a ContractPerso is set.
        /// </summary>
        /// <param name="besitzer"> The besitzer. </param>
        /// <param name="person"> The person. </param>
        /// <param name="vertragsTyp"> The vertrags typ. </param>
        /// <param name="vertragsStatus"> The vertrags status. </param>
        /// <param name="von"> The von. Can be null. </param>
        /// <param name="bis"> The bis. Can be null. </param>
        /// <param name="arbeitsbereich"> The arbeitsbereich. </param>
        /// <param name="orderNumber"> The order number of the ContractPerso. </param>
        /// <param name="costCenter"> The cost center. </param>
        /// <param name="production"> The production. </param>
        /// <param name="isBudegtRelevant"> if this contract should be considered for the budget calculation. </param>
        /// <param name="payUnit"> The pay unit of the role of the contract. </param>
        /// <param name="template"> The template. </param>
        public ts_DataPersContract GetNewPersoContract(ts_DataGroup besitzer, ts_DataPersonal person, ts_DataPersContractType vertragsTyp,
            ts_DataPersContractStatus vertragsStatus, DateTime? von, DateTime? bis, ts_DataArbeitsbereich arbeitsbereich,
            int orderNumber, ts_DataCostCenter costCenter, ts_DataStueck production, bool isBudegtRelevant, ts_DataPersContractRolle.eVAbrechnung? payUnit, 
            ts_DataTemplate template)
        {
            // Unlike CreateDispoContract, the work area is required here because a perso entry is
            // always added.
            Requires.NotNull(besitzer, "besitzer");
            Requires.NotNull(person, "person");
            Requires.NotNull(vertragsTyp, "vertragsTyp");
            Requires.NotNull(vertragsStatus, "vertragsStatus");
            Requires.NotNull(arbeitsbereich, "arbeitsbereich");

            var contract = CreateNewContract(person, besitzer, vertragsTyp, vertragsStatus, von, bis, costCenter, isBudegtRelevant, template);

            // The perso entry is built by the two-argument overload, so it is the main work area
            // with the given order number.
            contract.ContractsPerso.Add(GetNewPersoContract(arbeitsbereich, orderNumber));

            // A production gives one extra role record that carries the production but no role id.
            if (production != null)
            {
                var role = new ts_DataPersContractRolle_C(ts_evt.aktConnection, -1).GetNew();
                role.Production = production;
                role.PersContract = contract;

                contract.ContractRolle.Add(role);
            }

            // The default salary level of the work area adds one more role record. For example,
            // with both a production and a salary level the contract ends up with two role
            // entries.
            if (arbeitsbereich.DefaultSalaryLevel != null)
            {
                var salaryLevel = new ts_DataPersContractRolle_C(ts_evt.aktConnection, -1).GetNew();
                salaryLevel.SalaryLevel = arbeitsbereich.DefaultSalaryLevel;
                salaryLevel.PersContract = contract;
                if (payUnit != null)
                    salaryLevel.VstAbrechnung = payUnit.Value;

                contract.ContractRolle.Add(salaryLevel);
            }

            // The contract is returned unsaved; the caller decides when to save it.
            return contract;
        }

        /// <summary>
        ///   Creates a new ts_DataPersContract with the given parameters.
        /// </summary>
        /// <returns> </returns>
        public ts_DataPersContract CreateNewContract(ts_DataPersonal person, ts_DataGroup owner, ts_DataPersContractType contractType,
            ts_DataPersContractStatus contractStatus, DateTime? von, DateTime? bis, ts_DataCostCenter costCenter, 
            bool isBudegtRelevant, ts_DataTemplate template)
        {
            Requires.NotNull(person, "person");
            Requires.NotNull(owner, "owner");
            Requires.NotNull(contractType, "contractType");
            Requires.NotNull(contractStatus, "contractStatus");

            // The new record comes from the cached ContractDal collection and is not saved here.
            var contract = ContractDal.GetNew();

            contract.ModulGruppe = owner;
            contract.Person = person;
            contract.ContractType = contractType;
            contract.VertragsStatus = contractStatus;
            contract.Von = von;
            contract.Bis = bis;
            contract.CostCenter = costCenter;
            contract.IsBudgetRelevant = isBudegtRelevant;
            contract.Template = template;

            return contract;
        }

        /// <summary>
        /// Deletes the attachment.
        /// </summary>
        /// <param name="attachment">The attachment.</param>
        /// <returns></returns>
        public OperationResult DeleteAttachments(ContractAttachment attachment)
        {
            // The link record is deleted first; if that fails, the stored attachment is left in
            // place and the failure resource message is returned.
            var attachmentToDeleteInformationDeleted = attachment.ContractDocumentAttachmentInformations.Delete();
           
            if (!attachmentToDeleteInformationDeleted)
            {
                var OpResult= new OperationResult(false, Properties.Resources.ContractService_DeleteAttachmentsFailedMessage);
                return OpResult;
            }

            // Only after the link record is gone is the stored attachment itself deleted.
            var opResultForAttachment = m_attachmentToolsService.DeleteAttachment(attachment.Attachment);

            if (opResultForAttachment.Success)
            {
                // A success is reported as a fresh result with an empty message; a failure result
                // from the service is returned unchanged.
                var operationResult = new OperationResult(true, string.Empty);
                return operationResult;
            }

            return opResultForAttachment;
        }

        /// <summary>
        /// Gets the attachment stream.
        /// </summary>
        /// <param name="contractAttachment">The contract attachment.</param>
        /// <returns></returns>
        public OperationResult<Stream> GetAttachmentStream(ContractAttachment contractAttachment)
        {
            // Pure delegation: the stream and its success state come straight from the attachment
            // service for the stored attachment info.
            return m_attachmentToolsService.GetAttachmentStream(contractAttachment.Attachment);
        }

        /// <summary>
        /// Gets the data of the attachment.
        /// </summary>
        /// <param name="document"> The document. </param>
        /// <returns></returns>
        public IEnumerable<ContractAttachment> GetContractAttachment(ts_DataPersContractConfirmation document)
        {
            // Fetches the details of all linked attachment ids in one call.
            var attachmentInfosResult =
                m_attachmentToolsService.GetAttachments(
                    document.ContractDocumentAttachments.Select(cd => cd.AttachmentId).ToArray());

            if (!attachmentInfosResult.Success)
            {
                // On failure the error is shown and an empty sequence returned.
                m_messageService.ShowError(attachmentInfosResult.Message);
                return Enumerable.Empty<ContractAttachment>();
            }

            // The details are keyed by Id so that each link record can look up its attachment by
            // AttachmentId.
            var attachmentInfos = attachmentInfosResult.ReturnValue.ToDictionary(ai => ai.Id, 
                ai => ai);

            // The projection is deferred, so the ContractAttachment objects are built when the
            // caller enumerates, and anew on each enumeration.
            return document.ContractDocumentAttachments.Select(cd => new ContractAttachment
            {
                Attachment = attachmentInfos[cd.AttachmentId],
                ContractDocumentAttachmentInformations = cd
            });
        }

        /// <summary>
        ///   Gets the contract references to delete.
        /// </summary>
        /// <param name="contract"> The contract. </param>
        public IEnumerable<CheckObject<IEnumerable<IDataClass>>> GetContractReferencesToDelete(ts_DataPersContract contract)
        {
            // A group is added only when it has records, in the order roles, time-account entries,
            // confirmations, roster entries; an empty list means the contract can be deleted
            // without the dialog.
            var checkObjectsList = new List<CheckObject<IEnumerable<IDataClass>>>();

            var roles = contract.ContractRolle;
            if (roles.Count > 0)
            {
                checkObjectsList.Add(GetRolesCheck(roles));
            }

            // Loads the time-account entries of the contract from the current connection.
            var timeAccountEntries = new ts_DataZeitkontenMonat_C(ts_evt.aktConnection, contract);
            if (timeAccountEntries.Count > 0)
            {
                checkObjectsList.Add(GetTimeAccountEntriesCheck(timeAccountEntries));
            }

            var contractConfirmation = contract.ContractConfirmations;
            if (contractConfirmation.Count > 0)
            {
                checkObjectsList.Add(GetDocumentsCheck(contractConfirmation));
            }

            // Loads the roster entries of the contract within ts_DateTime.BaseDatePeriod.
            var rosterEntries = new ts_DataDienstplanEintrag_C(ts_evt.aktConnection, 
                new DienstplanFilter(ts_DateTime.BaseDatePeriod) { Contract = contract });
            if (rosterEntries.Count > 0)
            {
                var checkObject = GetRosterEntriesCheck(rosterEntries);
                // The roster check returns null when every entry is empty, and then no roster
                // group is added.
                if (checkObject != null)
                {
                    checkObjectsList.Add(checkObject);
                }
            }

            return checkObjectsList;
        }

        /// <summary>
        /// Determines whether [is attachment service available].
        /// </summary>
        /// <returns>
        ///   <c>true</c> if [is attachment service available]; otherwise, <c>false</c>.
        /// </returns>
        public bool IsAttachmentServiceAvailable()
        {
            // Pure delegation to the attachment service.
            return m_attachmentToolsService.IsAttachmentServiceAvailable();
        }

        /// <summary>
        /// When a notification service is available and the contract's changes include a status
        /// change, the notification is sent first. If it fails, its message is returned and the
        /// contract is not saved. Otherwise the result and message come from the contract's own
        /// Save.
        /// </summary>
        public bool Save(ts_DataPersContract contract, out string message)
        {
            if (ContractNotificationService != null &&
                contract.ContractChanges.IsFlaggedWith(ContractChanges.Status))
            {
                OperationResult result = ContractNotificationService.SendNotification(contract);

                if (!result.Success)
                {
                    message = result.Message;
                    return false;
                }
            }

            return contract.Save(out message);
        }

        /// <summary>
        /// Updates the attachment.
        /// </summary>
        /// <param name="attachment">The attachment.</param>
        public OperationResult UpdateAttachment(AttachmentInfo attachment)
        {
            // Pure delegation to the attachment service.
            return m_attachmentToolsService.UpdateAttachment(attachment);
        }

        /// <summary>
        /// Validates a contract.
        /// </summary>
        /// <param name="contract"></param>
        /// <returns> Null if the Contract is valid, else a list of validation warnings. </returns>
        [CanBeNull]
        public IList<Message> ValidateContract(ts_DataPersContract contract)
        {
            // Calls the full overload and discards the print action.
            Action print;
            return ValidateContract(contract, out print);
        }

        /// <summary>
        /// Validates a contract.
        /// </summary>
        /// <param name="contract"></param>
        /// <param name="print">Action to print</param>
        /// <returns> Null if the Contract is valid, else a list of validation warnings. </returns>
        [CanBeNull]
        public IList<Message> ValidateContract(ts_DataPersContract contract, out Action print)
        {
            // The print action stays null unless the budget branch runs.
            print = null;
            var messages = new List<Message>();

            // start date convenient with end date
            if (contract.Von.HasValue && contract.Bis.HasValue && contract.Von.Value > contract.Bis.Value)
                messages.Add(new Message(MessageType.Error, Properties.Resources.ContractService_ValidateContract_StartTimeGreaterThanEndTime));

            // budget warning
            // message to user
            // user can save anyway
            if (contract.IsBudgetRelevant && contract.VertragsStatus.StatusTyp != ts_DataPersContractStatus.ContractStatusTyp.in_Klaerung &&
                    ts_evt.Security.User.UserGroups.Any(
                        ug =>
                            ug.Berechtigungsbereich == ts_DataUserGruppe.ts_Berechtigungsbereich.Vertrag &&
                            ug.Gruppe == contract.ModulGruppe && 
                            ((ContractDataPermissions) ug.OptionsFlag).IsFlaggedWith(ContractDataPermissions.LicenceHolder)))
            {
                // This branch runs only for budget-relevant contracts not in in_Klaerung status,
                // when the user is in a Vertrag group whose Gruppe equals the contract's
                // ModulGruppe and whose OptionsFlag includes LicenceHolder. Building the model
                // throws ApplicationException when the start date, season, end date, production or
                // cost center is missing, and that exception leaves ValidateContract.
                var budgetModel = GetBudgetModelFromContract(contract, true);
                double availableBudget = budgetModel.AvailableBudget;
                // The first information message lists production title, cost center, budget
                // period, budget, total items and budget minus total items.
                string info = string.Format(Properties.Resources.ContractService_ValidateContract_BudgetInfo, 
                    budgetModel.Production.Title, contract.CostCenter,
                    budgetModel.BudgetPeriod, budgetModel.Budget, budgetModel.TotalItems, budgetModel.Budget - budgetModel.TotalItems);

                messages.Add(new Message(MessageType.UserInformation, info));

                // The cost of this contract is calculated within the budget period's Period.
                double value = ContractCosts.CalculateContract(contract, budgetModel.BudgetPeriod.Period);

                // A negative remainder means the budget is exceeded. For example, available 1000
                // and cost 1200 give -200, shown to the user as 200 through the multiplication by
                // -1.
                if (availableBudget - value < 0)
                {
                    // A contract in Dispo status only gets an information message about the
                    // excess.
                    if (contract.VertragsStatus.StatusTyp == ts_DataPersContractStatus.ContractStatusTyp.Dispo)
                    {
                        messages.Add(new Message(MessageType.UserInformation,
                            string.Format(Properties.Resources.ContractService_ValidateContract_CalculationContractBudgetExceeded, value,
                            (availableBudget - value) * -1)));
                    }
                    else
                    {
                        // Other statuses look up the in_Klaerung status. If none exists, the
                        // message is an error; otherwise it is a warning and the contract's status
                        // is switched to that status in memory, without saving.
                        ts_DataPersContractStatus stateToShift = ts_DataPersContractStatus_C.GetStatusByType(ts_DataPersContractStatus.ContractStatusTyp.in_Klaerung);
                        if (stateToShift == null)
                        {
                            messages.Add(new Message(MessageType.Error,
                                string.Format(Properties.Resources.ContractService_ValidateContract_BudgetExceeded, value, 
                                (availableBudget - value) * -1)));
                        }
                        else
                        {
                            messages.Add(new Message(MessageType.Warning,
                                string.Format(Properties.Resources.ContractService_ValidateContract_BudgetExceededSaveAsRequest, value, stateToShift.Name,
                                (availableBudget - value) * -1)));
                            contract.VertragsStatus = stateToShift;
                        }
                    }
                }
                else
                {
                    // Within budget, the remaining amount is shown. For example, available 1000
                    // and cost 300 show 700.
                    messages.Add(new Message(MessageType.UserInformation,
                        string.Format(Properties.Resources.ContractService_ValidateContract_BudgetInfocurrentContract, value,
                        availableBudget-value)));
                }

                // Adds the totals of requested and Dispo contracts, each appended only when that
                // status exists, both with the same format resource.
                ts_DataPersContractStatus stateRequested = ts_DataPersContractStatus_C.GetStatusByType(ts_DataPersContractStatus.ContractStatusTyp.in_Klaerung);
                ts_DataPersContractStatus stateFictive = ts_DataPersContractStatus_C.GetStatusByType(ts_DataPersContractStatus.ContractStatusTyp.Dispo);
                string other = string.Empty;
                if (stateRequested != null)
                    other += string.Format(Properties.Resources.ContractService_ValidateContract_ContractsWithState, 
                        stateRequested.Name, budgetModel.TotalRequestedItems);

                if (stateFictive != null)
                    other += string.Format(Properties.Resources.ContractService_ValidateContract_ContractsWithState, 
                        stateFictive.Name, budgetModel.TotalFictiveItems);

                if (other != string.Empty)
                {
                    messages.Add(new Message(MessageType.UserInformation, other));
                }

                // The closure captures the model already computed, so printing later does not
                // reload the budget.
                print = () => PrintBudget(budgetModel);
            }

            // Null, not an empty list, signals a valid contract.
            if (messages.Count == 0)
                return null;

            return messages;
        }

        /// <summary>
        /// The checks run in this order and the first one that fails throws: start date, budget
        /// period for the start date, end date, production, cost center.
        /// </summary>
        private BudgetModel GetBudgetModelFromContract(ts_DataPersContract contract, bool validateNewContract)
        {
            if (contract.Von == null)
                throw new ApplicationException(Properties.Resources.ContractService_ValidateContract_BudgetContract_NoStartDate);

            // The budget period is the one that contains the contract's start date.
            ts_DataBudgetPeriod season = ts_DataBudgetPeriod_C.GetBudgetPeriodDate(contract.Von.Value);

            if (season == null)
                throw new ApplicationException(string.Format(Properties.Resources.ContractService_ValidateContract_BudgetContract_NoSeason, contract.Von.Value));

            if (contract.Bis == null)
                throw new ApplicationException(Properties.Resources.ContractService_ValidateContract_BudgetContract_EndDate);

            var production = GetProductionFromContract(contract);

            if (production == null)
                throw new ApplicationException(Properties.Resources.ContractService_ValidateContract_BudgetContract_NoProduction);

            if (contract.CostCenter == null)
                throw new ApplicationException(Properties.Resources.ContractService_ValidateContract_BudgetContract_NoCostCenter);

            // With validateNewContract true the contract itself is passed to LoadBudget; otherwise
            // null is passed.
            var model = ContractCosts.LoadBudget(season, production, contract.CostCenter, validateNewContract ? contract : null);
            return model;
        }

        public Aspose.Words.Document CreateDocument(ts_DataPersContractConfirmation confirmation)
        {
            // Document creation is delegated to PrintContractDocumentsBL.
            return PrintContractDocumentsBL.CreateDocument(confirmation);
        }

        public void PrintDocument(ts_DataPersContractConfirmation confirmation)
        {
            // Printing is delegated to PrintContractDocumentsBL.
            PrintContractDocumentsBL.PrintDocument(confirmation);
        }

        #region helper methods

        /// <summary>
        /// Copies a <see cref="ts_DataPersContractRolle"/>.
        /// </summary>
        /// <param name="newContractRolle">The new contract role.</param>
        /// <param name="contractRolle">The contract role to copy.</param>
        private static void CopyContractRole(ts_DataPersContractRolle newContractRolle, ts_DataPersContractRolle contractRolle)
        {
            // Copies the fee, rehearsal and performance settings plus Production, Role and
            // SalaryLevel; the owning contract is not copied, because the target is created for
            // its contract by CreateNewContractRolle.
            Requires.NotNull(newContractRolle, "newContractRolle");
            Requires.NotNull(contractRolle, "contractRolle");

            newContractRolle.DifferingEnd = contractRolle.DifferingEnd;
            newContractRolle.BonusFee = contractRolle.BonusFee;
            newContractRolle.CoverFee = contractRolle.CoverFee;
            newContractRolle.DayFee = contractRolle.DayFee;
            newContractRolle.ProbenAbrechnung = contractRolle.ProbenAbrechnung;
            newContractRolle.ProbenAnzahlBezahlt = contractRolle.ProbenAnzahlBezahlt;
            newContractRolle.ProbenAnzahlUnbezahlt = contractRolle.ProbenAnzahlUnbezahlt;
            newContractRolle.RehearsalsCompensatedByPerformance = contractRolle.RehearsalsCompensatedByPerformance;
            newContractRolle.ProbenHonorar = contractRolle.ProbenHonorar;
            newContractRolle.Production = contractRolle.Production;
            newContractRolle.Role = contractRolle.Role;
            newContractRolle.SalaryLevel = contractRolle.SalaryLevel;
            newContractRolle.TravelExpensesFlat = contractRolle.TravelExpensesFlat;
            newContractRolle.OvernightExpensesFlat = contractRolle.OvernightExpensesFlat;
            newContractRolle.DifferingStart = contractRolle.DifferingStart;
            newContractRolle.VstAbrechnung = contractRolle.VstAbrechnung;
            newContractRolle.VstAnzahl = contractRolle.VstAnzahl;
            newContractRolle.VstAnzahlVortrag = contractRolle.VstAnzahlVortrag;
            newContractRolle.VstHonorar = contractRolle.VstHonorar;
            newContractRolle.FeeComment = contractRolle.FeeComment;
            newContractRolle.RehearsalFeeComment = contractRolle.RehearsalFeeComment;
        }

        /// <summary>
        /// Copies the time account value.
        /// </summary>
        /// <param name="newTimeAccountValue">The new time account value.</param>
        /// <param name="timeAccountValue">The time account value to copy from.</param>
        private static void CopyTimeAccountValue([NotNull] ts_DataZeitkontenMonat newTimeAccountValue, 
            [NotNull] ts_DataZeitkontenMonat timeAccountValue)
        {
            // Copies the value fields and the time account; the contract is not copied, because
            // the target is created for the new contract by CreateNewTimeAccountEntry.
            Requires.NotNull(newTimeAccountValue, "newTimeAccountValue");
            Requires.NotNull(timeAccountValue, "timeAccountValue");

            newTimeAccountValue.Note = timeAccountValue.Note;
            newTimeAccountValue.FromDifferentTimeAccount = timeAccountValue.FromDifferentTimeAccount;
            newTimeAccountValue.IsManualEntry = timeAccountValue.IsManualEntry;
            newTimeAccountValue.YearMonth = timeAccountValue.YearMonth;
            newTimeAccountValue.Sort = timeAccountValue.Sort;
            newTimeAccountValue.Wert = timeAccountValue.Wert;
            newTimeAccountValue.TimeAccount = timeAccountValue.TimeAccount;
            newTimeAccountValue.ZmType = timeAccountValue.ZmType;
        }

        /// <summary>
        /// Generates a new ts_DataPersContractPerso.
        /// </summary>
        /// <param name="workarea"> The workarea. </param>
        /// <param name="orderNumber"> The order number. </param>
        public ts_DataPersContractPerso GetNewPersoContract([NotNull] ts_DataArbeitsbereich workarea, int orderNumber)
        {
            // The entry is always marked as the main work area and is not attached to any
            // contract; the caller adds it to ContractsPerso.
            var contractPerso = new ts_DataPersContractPerso_C(ts_evt.aktConnection, -1).GetNew();
            contractPerso.IsMainWorkArea = true;
            contractPerso.Arbeitsbereich = workarea;
            contractPerso.PersSort = orderNumber;
            return contractPerso;
        }

        /// <summary>
        /// Gets the roles check.
        /// </summary>
        /// <param name="contractRoles"> The contract roles. </param>
        private static CheckObject<IEnumerable<IDataClass>> GetRolesCheck(IList<ts_DataPersContractRolle> contractRoles)
        {
            // Roles with no ContractDates go into rolesWithDates and produce the information
            // message; roles that have dates go into rolesWithoutDates and produce the error
            // message. For example, three roles of which one has dates give both messages.
            var rolesWithDates = contractRoles.Where(cr => cr.ContractDates.Count == 0).ToList();
            var rolesWithoutDates = contractRoles.Except(rolesWithDates).ToList();

            // The check object covers all roles of the contract, whatever their dates.
            var result = new CheckObject<IEnumerable<IDataClass>>(contractRoles,
                Properties.Resources.ContractService_GetRolesCheck_Text, true);
            var checkMessages = new List<Message>();

            if (rolesWithDates.Count > 0)
            {
                checkMessages.Add(new Message(MessageType.UserInformation,
                    Properties.Resources.ContractService_GetRolesCheck_WithDatesMessage));
            }
            if (rolesWithoutDates.Count > 0)
            {
                checkMessages.Add(new Message(MessageType.Error,
                    Properties.Resources.ContractService_GetRolesCheck_WithoutDatesMessage));
            }

            result.Messages = checkMessages;

            return result;
        }

        /// <summary>
        /// Gets the documents check.
        /// </summary>
        /// <param name="documents"> The documents. </param>
        private CheckObject<IEnumerable<IDataClass>> GetDocumentsCheck(IList<ts_DataPersContractConfirmation> documents)
        {
            // A confirmations group always carries one error message formatted with the number of
            // confirmations, for example 2 for two documents.
            return new CheckObject<IEnumerable<IDataClass>>(documents,
                Properties.Resources.ContractService_GetDocumentsCheck_Text, false,
                new List<Message>
                {
                    new Message(MessageType.Error,
                        string.Format(Properties.Resources.ContractService_GetDocumentsCheck_Message, documents.Count))
                });
        }

        /// <summary>
        /// Gets the production from this contract.
        /// </summary>
        [CanBeNull]
        private ts_DataStueck GetProductionFromContract(ts_DataPersContract contract)
        {
            // The first role with a production wins; otherwise the piece (Stueck) of the first
            // role's Role is used; with neither, null is returned. For example, roles [no
            // production, production P] give P.
            var role = contract.ContractRolle.FirstOrDefault(n => n.Production != null);

            if (role != null)
                return role.Production;

            role = contract.ContractRolle.FirstOrDefault(n => n.Role != null);

            if (role != null)
                return role.Role.Stueck;

            return null;
        }

        /// <summary>
        /// Gets the roster entries check.
        /// </summary>
        /// <param name="rosterEntries"> The roster entries. </param>
        [CanBeNull]
        private CheckObject<IEnumerable<IDataClass>> GetRosterEntriesCheck(ts_DataDienstplanEintrag_C rosterEntries)
        {
            // Empty entries are ignored for the checks, yet the check object below holds all
            // entries, including empty ones.
            var rosterEntriesFiltered = rosterEntries.Where(e => !e.IsEmpty).ToList();
            if (rosterEntriesFiltered.Any())
            {
                var result = new CheckObject<IEnumerable<IDataClass>>(rosterEntries,
                    Properties.Resources.ContractService_GetRosterEntriesCheck_CheckObject_Text, true);
                var checkMessages = new List<Message>();
                // The closing date comes from the first non-empty entry's contract perso work
                // area, so that contract needs a ContractPerso with a work area.
                var department = rosterEntriesFiltered.First().Vertrag.ContractPerso.Arbeitsbereich.DienstplanArten;
                // An Arbeitsplan entry dated on or before MonthClosedUntil adds an error message.
                if (rosterEntriesFiltered.Any(n => n.DienstplaneintragArt == ts_DataDienstplanEintragArt_C.GetArbeitsplan() &&
                    n.Datum <= department.MonthClosedUntil))
                {
                    checkMessages.Add(new Message(MessageType.Error,
                        Properties.Resources.ContractService_GetRosterEntriesCheck_Message));
                }

                // Counts entries after the closed month. For example, five non-empty entries with
                // three dated after MonthClosedUntil give a warning with 3.
                int cntCanDelete = rosterEntriesFiltered.Count(n => n.Datum > department.MonthClosedUntil);

                if (cntCanDelete > 0)
                {
                    checkMessages.Add(new Message(MessageType.Warning,
                        string.Format(Core.Forms.Properties.Resources.ContractService_GetRosterEntriesCheck_CanDelete, cntCanDelete)));
                }

                result.Messages = checkMessages;

                return result;
            }

            return null;
        }

        /// <summary>
        /// Gets the time account entries check.
        /// </summary>
        /// <param name="timeAccountEntries"> The time account entries. </param>
        private CheckObject<IEnumerable<IDataClass>> GetTimeAccountEntriesCheck(IList<ts_DataZeitkontenMonat> timeAccountEntries)
        {
            var result = new CheckObject<IEnumerable<IDataClass>>(timeAccountEntries,
                    Properties.Resources.ContractService_GetTimeAccountEntriesCheck_Text, true);
            // The caller only calls this with at least one entry, so First finds the entry whose
            // contract supplies the closing month MAYearMonth.
            var department = timeAccountEntries.First().Contract.ContractPerso.Arbeitsbereich.DienstplanArten;

            // A non-zero value in a month up to MAYearMonth gives an error; zero values in closed
            // months do not. Otherwise an information message reports the entry count.
            if (timeAccountEntries.Any(n => n.Wert != 0 && n.YearMonth <= department.MAYearMonth))
            {
                result.Messages.Add(new Message(MessageType.Error,
                        Properties.Resources.ContractService_GetTimeAccountEntriesCheck_Message));
            }
            else
            {
                result.Messages.Add(new Message(MessageType.UserInformation,
                        String.Format(Core.Forms.Properties.Resources.ContractService_GetTimeAccountEntriesCheck_Message_CanDelete,
                            timeAccountEntries.Count)));
            }

            return result;
        }

        public void PrintBudget(ts_DataPersContract contract)
        {
            Requires.NotNull(contract, "contract");

            // Passes false, so LoadBudget receives null instead of the contract; the checks in
            // GetBudgetModelFromContract can still throw.
            PrintBudget(GetBudgetModelFromContract(contract, false));
        }

        public void PrintBudgetOverview(ts_DataBudgetPeriod budgetPeriod)
        {
            Requires.NotNull(budgetPeriod, "budgetPeriod");

            // Loads one budget model per combination of the productions in seasons overlapping the
            // period and the cost centers in the basic cache, then prints them as one overview.
            IList<BudgetModel> model = ContractCosts.LoadBudget(budgetPeriod,
                new ts_DataStueck_C(ts_evt.aktConnection, new ProductionFilter { Seasons = ts_DataSpielzeit_C.GetOverlappingSeasons(budgetPeriod.Period) }),
                ts_evt.BasicCache.GetData_C<ts_DataCostCenter_C>(ts_BasicData.CostCenter));

            PrintBudgetOverview(model);
        }

        private void PrintBudget(BudgetModel model)
        {
            // The report is passed under the "report" key to the document preview command; the
            // command service is resolved on every call.
            var report = new ContractBudgetReport(model);
            var parameter = new Dictionary<string, object> { { "report", report } };
            ICommandService commandService = Dependency.Resolve<ICommandService>();
            commandService.ExecuteCommand("jalbeno.core.showtsdocumentpreview", parameter);
        }

        private void PrintBudgetOverview(IList<BudgetModel> model)
        {
            // Same preview path as PrintBudget, with the overview report for all models.
            var report = new ContractBudgetOverviewReport(model);
            var parameter = new Dictionary<string, object> { { "report", report } };
            ICommandService commandService = Dependency.Resolve<ICommandService>();
            commandService.ExecuteCommand("jalbeno.core.showtsdocumentpreview", parameter);
        }

        #endregion

        /// <summary>
        /// Sets the next possible contract status.
        /// </summary>
        /// <param name="contract">The contract.</param>
        /// <returns>true, if status has changed; else false</returns>
        public bool SetNextStatus(ts_DataPersContract contract)
        {
            // A contract type without a validation type cannot advance, so false is returned.
            ts_DataPersContractValidationType validationType = contract.ContractType.PersContractValidationType;
            if (validationType == null)
            {
                return false;
            }

            IList<ts_DataPersContractValidationStatus> validationStatus = validationType.PersContractValidationStatus;
            // The current step is the entry whose status id matches the contract's status number;
            // a status outside the validation list gives false.
            ts_DataPersContractValidationStatus currentValidationStatus = validationStatus.FirstOrDefault(vs => vs.PersContractStatusId == contract.VertragsStatusNr);

            if (currentValidationStatus == null)
            {
                return false;
            }
            
            // Takes the first entry in list order with a larger Sort. For example, entries with
            // Sort 1, 2, 3 and current 1 give the entry with Sort 2 when the list is ordered
            // ascending.
            ts_DataPersContractValidationStatus nextValidationStatus = validationStatus.FirstOrDefault(vs => vs.Sort > currentValidationStatus.Sort);
            // The next status must also be among the statuses this user may write for the contract
            // type; otherwise nothing changes.
            if (nextValidationStatus == null ||
                !m_userService.Value.GetWriteableContractStatus(contract.ContractType).Contains(nextValidationStatus.PersContractStatus))
            {
                return false;
            }
            
            // The status is set before saving, so Save can see the status change when it decides
            // whether to notify.
            contract.VertragsStatus = nextValidationStatus.PersContractStatus;
            string message;
            // A failed save is reported to the user and false is returned.
            if (!Save(contract, out message))
            {
                m_messageService.ShowError(message);
                return false;
            }
            return true;
        }

        public OperationResult Export(ContractExportDefinition definition, bool preventStatusChange)
        {
            // The export provider is chosen by the definition's ContractExportId.
            IContractExport provider = m_contractExportManager.GetProvider(definition.ContractExportId);

            // Materialized so that the contracts exported are the same objects whose status is
            // changed afterwards.
            var contracts = GetContracts(definition).ToList();
            var result = provider.Export(contracts, definition);

            // A failed export is returned as is, and no status is changed.
            if (!result.Success)
            {
                return result;
            }

            // Statuses change only when the caller does not prevent it and the definition asks for
            // it.
            if (!preventStatusChange && definition.ChangeStatusAfterExport)
            {
                string messages = string.Empty;
                bool mustSaveResult = true;
                foreach (var contractToSave in contracts)
                {
                    // Each contract gets the new status and is saved with its own Save, so this
                    // class's notification step is not used.
                    contractToSave.VertragsStatusNr = definition.NewStatusId;
                    string message;
                    // The &= keeps the loop going after a failure, so every contract is tried. For
                    // example, three contracts with the second failing give false with all
                    // messages joined without a separator.
                    mustSaveResult &= contractToSave.Save(out message);
                    messages += message;
                }
                return new OperationResult(mustSaveResult, messages);
            }

            return result;
        }

        private IEnumerable<ts_DataPersContract> GetContracts(ContractExportDefinition definition)
        {
            var filter = new ContractFilter();

            // A period is set only when at least one bound is given; the Zeitraum gets both bounds
            // as they are, one of them possibly null.
            if (definition.PeriodStart != null || definition.PeriodEnd != null)
            {
                filter.Period = new Zeitraum(definition.PeriodStart, definition.PeriodEnd);
            }

            if (!string.IsNullOrEmpty(definition.StatusId))
            {
                // The status filter comes from the basic cache by key and is set only for a
                // non-empty StatusId.
                filter.ContractStatus = ts_evt.BasicCache.GetDataByPK<ts_DataPersContractStatus>(ts_BasicData.StatusProj, definition.StatusId);
            }

            return new ts_DataPersContract_C(ts_evt.aktConnection, filter);
        }
    }
}
