using System;
using System.Collections.Generic;
using Jalbeno.Contract.Export;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Budget;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.DataClasses.Perso;
using Jalbeno.DataClasses.Personal;
using Jalbeno.DataClasses.Plan;
using Jalbeno.DataClasses.Security;
using Jalbeno.Framework.Annotations;
using Jalbeno.Core;
using Jalbeno.Framework;
using System.IO;
using Aspose.Words;

namespace Jalbeno.Contract
{
    /// <summary>
    /// Central service for creating, copying, checking, saving, exporting and printing contracts
    /// and for managing their attachments.
    /// </summary>
    public interface IContractService
    {
        /// <summary>
        /// Save the changes to the passed contract.
        /// </summary>
        /// <param name="contract">The changed contract to save. Dispo/Overview contracts will be changed as well.</param>
        /// <param name="message">A message informing about the operation result</param>
        /// <returns>True on success, false on error</returns>
        bool Save(ts_DataPersContract contract, out string message);

        /// <summary>
        /// Ask the user (if a user interaction service is available) before deleting a contract.
        /// </summary>
        /// <param name="contract">The contract to delete</param>
        /// <returns>True if the user agreed to delete the contract, false if he wants to keep it</returns>
        bool AskAndDeleteContract([NotNull]ts_DataPersContract contract);

        /// <summary>
        /// Builds an unsaved contract from the given values. Cost centre, production and template
        /// may be null, and either date may stay open.
        /// </summary>
        ts_DataPersContract GetNewPersoContract(
            [NotNull] ts_DataGroup besitzer,
            [NotNull] ts_DataPersonal person,
            [NotNull] ts_DataPersContractType vertragsTyp,
            [NotNull] ts_DataPersContractStatus vertragsStatus,
            DateTime? von,
            DateTime? bis,
            [NotNull] ts_DataArbeitsbereich arbeitsbereich,
            int orderNumber,
            [CanBeNull] ts_DataCostCenter costCenter,
            [CanBeNull] ts_DataStueck production,
            bool isBudegtRelevant,
            ts_DataPersContractRolle.eVAbrechnung? payUnit,
                        [CanBeNull] ts_DataTemplate template);

        /// <summary>
        /// Creates the perso part of a contract for a work area at the given order position.
        /// </summary>
        ts_DataPersContractPerso GetNewPersoContract([NotNull]ts_DataArbeitsbereich workarea, int orderNumber = 0);

        /// <summary>
        /// Like the method above, but for a contract tied to a role; work area is optional here.
        /// </summary>
        ts_DataPersContract CreateDispoContract(
            [NotNull] ts_DataGroup owner,
            [NotNull] ts_DataPersonal person,
            [NotNull] ts_DataPersContractType contractType,
            [NotNull] ts_DataPersContractStatus contractState,
            [CanBeNull] DateTime? start, [CanBeNull] DateTime? end,
            ts_DataBesetzungStd role,
            [CanBeNull] ts_DataCostCenter costCenter,
            [CanBeNull] ts_DataArbeitsbereich workarea,
            int orderNumber,
            [CanBeNull] ts_DataStueck budgetProduction,
            bool isBudegtRelevant,
            ts_DataPersContractRolle.eVAbrechnung? payUnit,
            [CanBeNull] ts_DataTemplate template
            );


        /// <summary>
        /// Copies the main contract data into a new contract. The parts below are copied separately
        /// and always need both the original and the new contract.
        /// </summary>
        [NotNull]
        ts_DataPersContract CopyContractBasics([NotNull]ts_DataPersContract originalContract);

        [NotNull]
        ts_DataPersContractDetail CopyContractDetail([NotNull]ts_DataPersContract originalContract, [NotNull]ts_DataPersContract newContract);

        /// <summary>
        /// Null when the original has no perso part to copy.
        /// </summary>
        [CanBeNull]
        ts_DataPersContractPerso CopyContractPerso([NotNull]ts_DataPersContract originalContract, [NotNull]ts_DataPersContract newContract);

        [NotNull]
        IEnumerable<ts_DataPersContractRolle> CopyContractRoles([NotNull]ts_DataPersContract originalContract, [NotNull]ts_DataPersContract newContract);

        /// <summary>
        /// Copies the time account debit values from the original contract onto the new one.
        /// </summary>
        [NotNull]
        IEnumerable<ts_DataZeitkontenMonat> CopyTimeAccountDebitValues([NotNull] ts_DataPersContract originalContract, [NotNull] ts_DataPersContract newContract);
        
        /// <summary>
        /// Creates a contract without work area, role or order number; cost centre and template may
        /// be null.
        /// </summary>
        [NotNull]
        ts_DataPersContract CreateNewContract([NotNull]ts_DataPersonal person,
            [NotNull] ts_DataGroup owner,
            [NotNull]ts_DataPersContractType contractType,
            [NotNull]ts_DataPersContractStatus contractStatus,
            DateTime? von, DateTime? bis,
            [CanBeNull] ts_DataCostCenter costCenter,
            bool isBudegtRelevant,
            [CanBeNull] ts_DataTemplate template);

        /// <summary>
        /// Gets the attachment of a specific AP.
        /// </summary>
        /// <param name="document">The AP to get the attachment for.</param>
        /// <returns>The attachment.</returns>
        /// <exception cref="DataAccessException">The database could not be accessed</exception>
        [NotNull]
        IEnumerable<ContractAttachment> GetContractAttachment([NotNull]ts_DataPersContractConfirmation document);

        /// <summary>
        /// Check if the contract has any attachments.
        /// </summary>
        /// <param name="contract">The contract to check.</param>
        /// <returns>True if the contract has any attachments, false otherwise.</returns>
        bool HasAttachments([NotNull]ts_DataPersContract contract);

        /// <summary>
        /// Adds a new attachment to the given AP.
        /// </summary>
        /// <param name="fileName">The filename (no path) of the new attachment.</param>
        /// <param name="stream">The stream with the raw document.</param>
        /// <param name="document">The AP the attachment belongs to.</param>
        /// <returns>The new attachment.</returns>
        ContractAttachment AddAttachment([NotNull]string fileName, Stream stream, [NotNull]ts_DataPersContractConfirmation document);

        /// <summary>
        /// Gets the Stream of the document for a attachment.
        /// </summary>
        /// <param name="contractAttachment">Attachment describing which document to get</param>
        /// <returns>The stream for the attachment, if any error occured the stream will bew null and the OperationResult will indicate, which error occured.</returns>
        OperationResult<Stream> GetAttachmentStream(ContractAttachment contractAttachment);

        /// <summary>
        /// Update the properties of a Attachment.
        /// </summary>
        /// <param name="attachment">The attachment to update.</param>
        OperationResult UpdateAttachment([NotNull] AttachmentClient.AttachmentInfo attachment);

        /// <summary>
        /// Delete the attachments matching the given block.
        /// </summary>
        /// <param name="attachment">Block to search for all attachments to remove.</param>
        OperationResult DeleteAttachments(ContractAttachment attachment);

        /// <summary>
        /// Check if the attachment service is availabel
        /// </summary>
        bool IsAttachmentServiceAvailable();

        /// <summary>
        /// Lists the data that refers to the contract, grouped by check, so it can be removed
        /// together with it.
        /// </summary>
        IEnumerable<CheckObject<IEnumerable<IDataClass>>> GetContractReferencesToDelete(ts_DataPersContract contract);

        /// <summary>
        /// The print action is returned so the caller can run it after looking at the messages.
        /// </summary>
        IList<Message> ValidateContract(ts_DataPersContract contract, out System.Action print);

        IList<Message> ValidateContract(ts_DataPersContract contract);

        /// <summary>
        /// Moves the contract to its next status; false when that did not happen.
        /// </summary>
        bool SetNextStatus(ts_DataPersContract contract);

        /// <summary>
        /// When preventStatusChange is true, the export leaves contract status unchanged.
        /// </summary>
        OperationResult Export(ContractExportDefinition definition, bool preventStatusChange = false);
        void PrintBudget([NotNull] ts_DataPersContract contract);
        void PrintBudgetOverview([NotNull]ts_DataBudgetPeriod budgetPeriod);
        /// <summary>
        /// The payment unit depends on both the module and the kind of contract type.
        /// </summary>
        ts_DataPersContractRolle.eVAbrechnung GetPaymentUnitType(ts_Module module, ts_DataPersContractType.ts_VArt contractTypeType);
        ts_DataPersContractRolle.ePAbrechnung GetRehearsalPaymentUnitType(ts_Module module, ts_DataPersContractType.ts_VArt contractTypeType);
        /// <summary>
        /// Builds the Aspose.Words document for a confirmation; PrintDocument below prints it
        /// directly.
        /// </summary>
        Document CreateDocument(ts_DataPersContractConfirmation confirmation);
        void PrintDocument([NotNull] ts_DataPersContractConfirmation confirmation);
    }
}
