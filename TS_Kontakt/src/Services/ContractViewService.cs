/*
 * Opens the contract dialogs and views of the contact module and turns what the user confirms into
 * contracts, role contracts, saves or deletions. Most dialog methods build a form, preset its
 * fields from the arguments, show it modally and return the form's result only when it closes with
 * OK. The view methods instead resolve the command service and run a named command with a
 * dictionary of arguments. Saving first validates through the injected contract service; any
 * messages are shown in a task dialog whose apply and reject handlers save the contract or roll it
 * back. The shift-entry check finds roster entries outside a contract's dates and offers to
 * force-delete them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Jalbeno.Core.Interfaces;
using Jalbeno.Core.DataModel;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Perso;
using Jalbeno.DataClasses.Personal;
using Jalbeno.Framework;
using Jalbeno.Framework.Forms;
using Jalbeno.Framework.Tools;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.Contract;
using Jalbeno.Core.Forms;
using Jalbeno.Core.Commands;
using Jalbeno.Core.InversionOfControl;
using Jalbeno.Framework.Annotations;
using Jalbeno.Kontakt.Contracts;
using Jalbeno.Kontakt.Vertraege;
using Jalbeno.Kontakt.Properties;
using Jalbeno.Framework.Extensions;

namespace Jalbeno.Kontakt.Services
{
    public class ContractViewService : IContractViewService
    {
        #region Class members

        /// <summary>
        /// Injected contract service that validates and saves contracts, both directly in
        /// SaveContract and from the validation dialog's apply handler.
        /// </summary>
        private readonly IContractService m_contractService;

        #endregion

        /// <summary>
        /// Constructor
        /// </summary>
        public ContractViewService(IContractService contractService)
        {
            m_contractService = contractService;
        }

        #region IContractView implementation

        /// <summary>
        /// Shows perso contract
        /// </summary>
        /// <param name="contract">Contract</param>
        public ts_DataPersContract AddContract(Zeitraum period, ts_DataPersonal person = null, ts_DataArbeitsbereich perfReh = null, int persSort = 0, bool casting = false)
        {
            // The using block disposes the dialog when it ends, after Vertrag has been read from
            // it.
            using (var dialog = new frmAddContract { PreSelectedPeriod = period })
            {
                if (perfReh != null)
                    dialog.PreselectedWorkArea = perfReh;
                if (person != null)
                    dialog.PreSelectedPerson = person;
                // Cancelling the dialog, or confirming it without a contract, returns null and
                // skips the sort update.
                if (dialog.ShowDialog() != DialogResult.OK || dialog.Vertrag == null)
                    return null;
                ts_DataPersContractPerso workArea = dialog.Vertrag.ContractPerso;
                // A persSort of 0 leaves the sort order alone. It is written and saved only when
                // it differs, e.g. persSort 3 with a stored PersSort of 1 is set to 3 and saved.
                if (workArea != null && persSort != 0 && workArea.PersSort != persSort)
                {
                    workArea.PersSort = persSort;
                    string message;
                    workArea.Save(out message);
                }
                return dialog.Vertrag;
            }
        }

        public void ShowContract(ts_DataPersContract contract)
        {
            // A null contract does nothing, so no command is run.
            if (contract == null)
            {
                return;
            }

            Dictionary<string, object> args = new Dictionary<string, object>
            {
                {"contract", contract}
            };

            // The argument key "contract" has to match what the command reads from its argument
            // dictionary.
            Dependency.Resolve<ICommandService>().ExecuteCommand("jalbeno.contract.showcontractviewcommand", args);
        }

        ///<summary>
        /// Shows contract confirmation form
        /// </summary>
        /// <param name="contractConfirmation">Contract confirmation</param>
        public void ShowContractConfirmation(ts_DataPersContractConfirmation contractConfirmation)
        {
            // The form is shown modally and its dialog result is not used.
            frmContractConfirmation frm = new frmContractConfirmation(contractConfirmation);
            frm.ShowDialog();
        }

        ///<summary>
        /// Shows add Role form
        /// </summary>
        /// <param name="contract">Contract of role</param>
        /// <param name="period">Period of role</param>
        /// <param name="role">shift</param>
        /// <returns>Contract role</returns>
        public ts_DataPersContractRolle ShowAddRole(ts_DataPersContract contract, Zeitraum period, ts_DataBesetzungStd role)
        {
            frmContractRole frm = new frmContractRole(contract, period) {PreSelectedRole = role};
            // The new role contract is returned only when the form closes with OK, otherwise null.
            return frm.ShowDialog() == DialogResult.OK
                ? frm.RoleContract
                : null;
        }

        ///<summary>
        /// Shows add Contract form
        /// </summary>
        /// <param name="module">Module</param>
        /// <param name="period">Period</param>
        /// <param name="role">Role</param>
        /// <returns>Peson contract</returns>
        public ts_DataPersContract AddContract(ts_Module module, Zeitraum period, ts_DataBesetzungStd role)
        {
            // Same dialog as the overload below, with no preselected person.
            return AddContract(module, period, role, null);
        }

        ///<summary>
        /// Shows add Contract form
        /// </summary>
        /// <param name="module">Module</param>
        /// <param name="period">Period</param>
        /// <param name="role">Role</param>
        /// <param name="person">Person</param>
        /// <returns>Peson contract</returns>
        public ts_DataPersContract AddContract(ts_Module module, Zeitraum period, ts_DataBesetzungStd role,
                                                        ts_DataPersonal person)
        {
            ts_DataPersContract result = null;

            // role.Stueck is read here, so a null role throws before the form is shown.
            frmAddContract frm = new frmAddContract
                                 {
                                     PreSelectedBereich = module,
                                     PreSelectedPeriod = period,
                                     PreSelectedRolle = role,
                                     PreSelectedStueck = role.Stueck,
                                     PreSelectedPerson = person
                                 };

            // On OK, Vertrag is returned as it is, even if it is null. Any other dialog result
            // leaves result null.
            if (frm.ShowDialog() == DialogResult.OK)
            {
                result = frm.Vertrag;
            }

            return result;
        }

        ///<summary>
        /// Shows add Contract form
        /// </summary>
        /// <param name="period">Period</param>
        /// <param name="person">Person</param>
        /// <param name="workArea">Arbeitsbereich</param>
        /// <param name="orderNumber">Order number</param>
        /// <param name="guestOrEnsemble">True, if guest. False if Ensemble. Otherwise null.</param>
        /// <returns>Peson contract</returns>
        public ts_DataPersContract AddContract(Zeitraum period, [CanBeNull] ts_DataPersonal person, [CanBeNull] ts_DataArbeitsbereich workArea, int orderNumber, bool? guestOrEnsemble)
        {
            ts_DataPersContract result = null;

            // A null guestOrEnsemble leaves the guest/ensemble choice unset in the form.
            frmAddContract frm = new frmAddContract
                                 {
                                     PreSelectedPeriod = period,
                                     PreSelectedPerson = person,
                                     PreselectedWorkArea = workArea,
                                     PreGuestContract = guestOrEnsemble,
                                     PreSelectedOrderNumber = orderNumber,
                                 };

            if (frm.ShowDialog() == DialogResult.OK)
            {
                result = frm.Vertrag;
            }

            return result;
        }

        ///<summary>
        /// Deletes contract
        ///</summary>
        ///<param name="contract">Contract</param>
        public void DeleteContract(ts_DataPersContract contract)
        {
            contract.Delete();
        }

        ///<summary>
        /// Deletes role contract
        ///</summary>
        ///<param name="roleContract">Contract</param>
        public void DeleteRoleContract(ts_DataPersContractRolle roleContract)
        {
            roleContract.Delete();
        }

        /// <summary>
        /// Gets the shift entry checks for entries outside the contract period
        /// </summary>
        /// <param name="contract">Contract</param>
        /// <returns>Empty list if there are no checks to do, otherwise the check list</returns>
        public IList<ICheckObjects> GetShiftEntryChecksAfterContractEnd(ts_DataPersContract contract)
        {
            List<ts_DataDienstplanEintrag> shiftEntrys = new List<ts_DataDienstplanEintrag>();

            // For an end date (Bis), entries are loaded from the day after it to the end of
            // BaseDatePeriod. For example, Bis = 31 March gives 1 April up to that end.
            if (contract.Bis != null)
            {
                shiftEntrys.AddRange(
                    new ts_DataDienstplanEintrag_C(ts_evt.aktConnection, new DienstplanFilter(new Zeitraum(contract.Bis.Value.AddDays(1), ts_DateTime.BaseDatePeriod.End))
                                                                             {
                                                                                 Contract = contract
                                                                             })
                    );
            }
            // For a start date (Von), entries are loaded from the start of BaseDatePeriod to the
            // day before Von. If both dates are null the list stays empty and no checks are
            // returned.
            if (contract.Von != null)
            {
                shiftEntrys.AddRange(
                    new ts_DataDienstplanEintrag_C(ts_evt.aktConnection, new DienstplanFilter(new Zeitraum(ts_DateTime.BaseDatePeriod.Start, contract.Von.Value.AddDays(-1)))
                                                                             {
                                                                                 Contract = contract
                                                                             })
                    );
            }

            IList<ICheckObjects> result = new List<ICheckObjects>();

            // Grouping on IsLocked produces at most two groups, locked and not locked. GroupBy
            // creates no empty group, so the result holds zero, one or two check objects.
            var shifEntryChecks = shiftEntrys.GroupBy(se => se.IsLocked);

            foreach (var shifEntryCheck in shifEntryChecks)
            {
                string checkObjectDescription;
                if (shifEntryCheck.Key)
                {
                    checkObjectDescription = Resources.ContractViewService_GetShiftEntryChecks_CheckObjectDesc_Locked;
                }
                else
                {
                    checkObjectDescription = Resources.ContractViewService_GetShiftEntryChecks_CheckObjectDesc_NotLocked;
                }
                // Each check carries one warning formatted with the number of entries in its
                // group. For example, four locked entries give a locked check whose message shows
                // 4.
                CheckObject<IGrouping<bool, ts_DataDienstplanEintrag>> chk =
                    new CheckObject<IGrouping<bool, ts_DataDienstplanEintrag>>(
                        shifEntryCheck, checkObjectDescription)
                        {
                            Messages = new List<Framework.Message>
                                       {
                                           new Framework.Message(
                                               MessageType.Warning,
                                               string.Format(Resources.ContractViewService_GetShiftEntryChecks_Message, shifEntryCheck.Count())
                                               ),
                                       }
                        };
                // Applying a check force-deletes only the entries of that group.
                chk.PerformApply += chk_PerformApply;
                result.Add(chk);
            }

            return result;
        }

        /// <summary>
        /// Displays contract search view
        /// </summary>
        /// <param name="information">Search filter</param>
        public void ShowContractSearch(ContractSearchFilterInformation information)
        {
            Dictionary<string, object> parameters = new Dictionary<string, object>
                                                    {
                                                        { "information", information }
                                                    };

            // The filter is passed under the key "information", which the search view command
            // reads.
            Dependency.Resolve<ICommandService>().ExecuteCommand("jalbeno.contact.showsearchcontractsview", parameters);
        }

        /// <summary>
        /// Handles check apply command
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Event args</param>
        private bool chk_PerformApply(object sender, PerformActionEventArgs<IGrouping<bool, ts_DataDienstplanEintrag>> e)
        {
            bool delOk = true;
            // The &= operator always evaluates ForcedDelete, so every entry is attempted even
            // after a failure. The result is true only if all deletions succeed, and also for an
            // empty group.
            e.Data.ForEach(dpe => delOk &= dpe.ForcedDelete());
            return delOk;
        }

        /// <summary>
        /// Saves the contract
        /// </summary>
        /// <param name="contract">Contract</param>
        /// <returns>True, if contract was saved.</returns>
        public bool SaveContract(ts_DataPersContract contract)
        {
            Action action;
            // Besides the messages, validation may return an action, which the dialog runs when
            // its print event is raised.
            var messages = m_contractService.ValidateContract(contract, out action);

            string sErrMeldung;
            // Null messages mean nothing to report, so the contract is saved at once and the save
            // result is returned.
            if (messages == null)
            {
                return m_contractService.Save(contract, out sErrMeldung);
            }

            // The contract's own display value labels the check object in the dialog.
            var contractCo = new CheckObject<ts_DataPersContract>(contract, contract.DisplayValue, true, messages);
               
            bool result = ShowValidationDialog(new[] { contractCo }, action);

            // The dialog closing with OK is not enough: the contract must also have been saved,
            // which is seen from it being neither dirty nor new. If it was not, false is returned.
            if (contractCo.Data.IsDirty || contractCo.Data.IsNew)
            {
                return false;
            }

            return result;
        }

        /// <summary>
        /// Apply and reject handlers are attached only to check objects that have messages. The
        /// method returns whether the task dialog closed with OK.
        /// </summary>
        private bool ShowValidationDialog(IList<CheckObject<ts_DataPersContract>> contractCheckObjects, Action action)
        {
            foreach (CheckObject<ts_DataPersContract> co in contractCheckObjects)
            {
                if (co.Messages != null)
                {
                    co.PerformApply += co_PerformApply;
                    co.PerformReject += co_PerformReject;
                }
            }

            ctrlCheckObjects view = new ctrlCheckObjects(contractCheckObjects.Cast<ICheckObjects>().ToList())
            {
                Caption = Resources.ContractViewService_ShowValidationDialog_Caption,
                Description = Resources.ContractViewService_ShowValidationDialog_Infotext
            };

            if (action != null)
            {
                // The action is called with no arguments each time the view raises PrintEvent.
                view.PrintEvent += (sender, args) => action();
            }

            frmTaskDialogLayout frm = new frmTaskDialogLayout(view);

            return frm.ShowDialog() == DialogResult.OK;
        }

        private bool co_PerformReject(object sender, PerformActionEventArgs<ts_DataPersContract> e)
        {
            // Rolls the contract back to its unsaved state and always reports success.
            e.Data.RejectChanges();
            return true;
        }

        private bool co_PerformApply(object sender, PerformActionEventArgs<ts_DataPersContract> e)
        {
            string sErrMeldung;
            // The handler's result is the save result. The error text is not passed on.
            return m_contractService.Save(e.Data, out sErrMeldung);
        }

        #endregion
    }
}
