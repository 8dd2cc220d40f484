/*
 * Creates confirmation documents for a person's contract. CreateNewContractConfirmation gets a new
 * confirmation, links it to the contract and to an optional parent confirmation, picks its
 * addressee and derives its document number from a count of siblings. For contracts and additions
 * whose effective template has the weekly report type, AddDatesForPeriodContract attaches the
 * earliest rehearsal and the first and last public cast dates of each role. None of these methods
 * calls Save.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Personal;
using Jalbeno.Framework;
using Jalbeno.Framework.Annotations;
using Jalbeno.Framework.Extensions;
using Jalbeno.Contract;

namespace Jalbeno.Kontakt.Contracts
{
    public static class ContractConfirmationBL
    {
        public static ts_DataPersContractConfirmation CreateNewContractConfirmation(
            [NotNull] ts_DataPersContract contract, ts_DataPersContractConfirmation.ts_DocumentType docType,
            [CanBeNull] ts_DataPersContractConfirmation basedOn)
        {
            Requires.NotNull(contract, "contract");
            var ccCache = new ts_DataPersContractConfirmation_C(ts_evt.aktConnection, -1);
            ts_DataPersContractConfirmation newCc = ccCache.GetNew();
            // The confirmation is added before counting, so the count includes it: a parent with
            // one child already makes the new child count 2, and "2" is passed with the parent's
            // DocumentNo and "." to StringExtensions.Add.
            contract.ContractConfirmations.Add(newCc);
            newCc.Contract = contract;
            newCc.DocumentType = docType;
            newCc.Addressee = GetAddresseeOfNewConfirmation(contract);

            newCc.ParentContractConfirmation = basedOn;

            String confirmationNo;

            // Child confirmations are numbered from the parent's DocumentNo and its child count.
            // Top-level ones use ExernalContractNo and the number of confirmations without a
            // parent.
            if (basedOn != null)
            {
                basedOn.ChieldContractConfirmations.Add(newCc);
                confirmationNo = basedOn.DocumentNo;
                confirmationNo = Jalbeno.Framework.Extensions.StringExtensions.Add(confirmationNo, (basedOn.ChieldContractConfirmations.Count()).ToString(), ".");
            } else {
                confirmationNo = contract.ExernalContractNo;
                confirmationNo = Jalbeno.Framework.Extensions.StringExtensions.Add(confirmationNo, (contract.ContractConfirmations.Count(n => n.ParentContractConfirmation == null)).ToString(), ".");
            }
            newCc.DocumentNo = confirmationNo;

            if (docType == ts_DataPersContractConfirmation.ts_DocumentType.Contract || docType == ts_DataPersContractConfirmation.ts_DocumentType.Addition)
            {
                if (contract.TemplateEffective != null && contract.TemplateEffective.ReportType == Jalbeno.DataClasses.Plan.tsReportType.WEEK)
                {
                    AddDatesForPeriodContract(newCc);
                }
            }
            return newCc;
        }

        private static void AddDatesForPeriodContract([NotNull] ts_DataPersContractConfirmation confirmation)
        {
            Requires.NotNull(confirmation, "confirmation");
            // Only cast statuses of the confirmed type are used to filter the cast entries.
            List<ts_DataCastStatus> confirmedStates =
                ts_evt.BasicCache.GetData_C<ts_DataCastStatus_C>(ts_BasicData.vts_CastStatus)
                    .Where(
                        s =>
                        s.CastStatus == ts_DataCastStatus.CastStatusTyp.confirmed).ToList();
            var cdcCache = new ts_DataPersContractDateConfirmation_C(ts_evt.aktConnection, -1);
            // Contract roles without a Role are skipped.
            foreach (var rolle in confirmation.Contract.ContractRolle.Where(n => n.Role != null))
            {
                // Picks the person's cast entries for this role and period, including cover
                // entries but leaving out canceled activities and canceled casts.
                var roleCache = new ts_DataBesetzungData_C(ts_evt.aktConnection,
                    new CastFilter
                        {
                            Period = rolle.Period,
                            Role = rolle.Role,
                            Person = confirmation.Contract.Person,
                            CastStatus = confirmedStates,
                            WithCanceledActivities = false,
                            WithCover=true,
                            WithCanceledCast=false
                        });


                // Sorting by Start makes FirstOrDefault give the earliest match and LastOrDefault
                // the latest.
                var sortedData = roleCache.OrderBy(c => c.Start);

                //das erste Datum mit Probe Ausrufeart
                var rehearsal = sortedData.FirstOrDefault(c => c.AuffTyp.IsRehearsal);
                //das erste Datum mit Öffentlich Ausrufeart
                var firstPublicData = sortedData.FirstOrDefault(c => c.AuffTyp.IsPublic);
                //das letzte Datum mit Öffentlich Ausrufeart
                var lastPublicData = sortedData.LastOrDefault(c => c.AuffTyp.IsPublic);

                // When there is only one public date, the first and last public picks are the same
                // entry and that date is attached once.
                foreach (var data in new[] {rehearsal, firstPublicData, ReferenceEquals(lastPublicData, firstPublicData) ? null : lastPublicData})
                {
                    // A role without a rehearsal or without a public date gets fewer entries, so
                    // each role adds zero to three date confirmations.
                    if (data == null)
                        continue;

                    // An existing contract date with the same cast id is reused; otherwise a new
                    // one is created for the cast entry.
                    ts_DataPersContractDate contractDate = rolle.ContractDates.FirstOrDefault(cd => cd.CastId == data.BesID);
                    if (contractDate == null)
                    {
                        contractDate = ContractDatesBL.CreateNewContractDate(rolle, data);
                    }

                    ts_DataPersContractDateConfirmation cdc = cdcCache.GetNew();
                    cdc.ContractDate = contractDate;
                    // The cancellation flag is copied from the contract date.
                    cdc.IsCancellation = contractDate.IsCanceled;
                    cdc.ContractConfirmation = confirmation;
                    confirmation.ContractDateConfirmations.Add(cdc);
                }
            }
        }

        /// <summary>
        /// Uses the agency's primary address when the contract detail names an agency that has one.
        /// Otherwise it uses the person's primary address.
        /// </summary>
        private static ts_DataAddress GetAddresseeOfNewConfirmation(ts_DataPersContract contract)
        {
            if (contract.ContractDetail != null)
            {
                ts_DataPersonal agent = contract.ContractDetail.Agentur;
                if (agent != null && agent.PrimaerAdresse != null)
                {
                    return contract.ContractDetail.Agentur.PrimaerAdresse;
                }
            }
            return contract.Person.PrimaerAdresse;
        }
    }
}
