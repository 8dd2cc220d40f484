/*
 * Adds filtered loading, permission checks and tracking to the document collection. The filter
 * constructor loads the documents of the given contracts with one query and hands each one the
 * contract object from the filter. Only when a tracking filter or a date is set does it load all
 * tracking entries with a second query and keep the documents that Matches accepts. Matches
 * compares each document's tracking entries with the cached workflow steps for its document type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Security;

namespace Jalbeno.DataClasses.Personal
{
    public partial class ts_DataPersContractConfirmation_C
    {
        /// <summary>The documents the filter selects, in the order of their contracts and dates.</summary>
        public ts_DataPersContractConfirmation_C(TsDBA connection, PersContractConfirmationFilter filter)
            : this(connection)
        {
            // Null contracts count as none. Without contracts the list stays empty and no query
            // runs.
            List<ts_DataPersContract> contracts = (filter.Contracts ?? Enumerable.Empty<ts_DataPersContract>()).ToList();
            if (contracts.Count == 0)
                return;
            SqlWhere where = new SqlWhere().AddIn("t.ContractID", contracts.Select(c => (object)c.VertragsNr));
            // Null Documenttypes means every type. Each enum value is cast to int to compare with
            // the stored column.
            if (filter.Documenttypes != null)
                where.AddIn("t.DocumentType", filter.Documenttypes.Select(d => (object)(int)d));
            // Grouping by number keeps the first contract when the filter holds the same number
            // twice, so ToDictionary does not throw on duplicates.
            Dictionary<int, ts_DataPersContract> byNumber = contracts.GroupBy(c => c.VertragsNr).ToDictionary(g => g.Key, g => g.First());
            List<ts_DataPersContractConfirmation> documents = connection.Load(ts_DataPersContractConfirmation.SelectSql + where + " ORDER BY t.ContractID, t.DocumentDate, t.ContractConfirmationId",
                r => new ts_DataPersContractConfirmation(connection, r), where.Values);
            // The query only returns documents of these contract numbers, so every ContractIdValue
            // is a key in byNumber and no contract is loaded again.
            documents.ForEach(d => d.Contract = byNumber[d.ContractIdValue]);
            // With the All filter and no date, tracking is not loaded and every document is kept.
            if (filter.Filter != PersContractConfirmationFilter.TrackingFilter.All || filter.LastStatusOlderDate != null)
            {
                LoadTracking(documents);
                documents = documents.Where(d => Matches(d, filter)).ToList();
            }
            AddRange(documents);
        }

        /// <summary>The right of the user on contract documents: Full when the user may also delete them.</summary>
        public static GroupRight GetPermission()
        {
            return ts_Security.GetGroupRight("PersContractConfirmation");
        }

        /// <summary>The right of the user on the documents of the contract: none when the user may not change the contract's documents, else the right on the table.</summary>
        public static SQLRight GetPermission(ts_DataPersContract contract)
        {
            // The table right is the starting point. It is returned unchanged when there is no
            // contract, the contract has no module group, or no security context exists.
            SQLRight right = ts_Security.GetPermission("PersContractConfirmation");
            if (contract == null || contract.ModulGruppe == null || ts_evt.Security == null)
                return right;
            List<ts_DataUserGruppe> groups = ts_evt.Security.User.UserGroups.Where(g => g.Berechtigungsbereich == ts_DataUserGruppe.ts_Berechtigungsbereich.ContractTabAccessPermissions).ToList();
            // A user in no group of the ContractTabAccessPermissions kind keeps the table right.
            // Otherwise one of those groups must be the contract's module group. For example, a
            // user in such groups 4 and 7 gets None for a contract of group 5 and keeps the right
            // for group 7.
            return groups.Count == 0 || groups.Any(g => g.GruppeID == contract.ModulGruppe.GruppeID) ? right : SQLRight.None;
        }

        /// <summary>Loads the tracking entries of all documents with one query.</summary>
        public void LoadTracking()
        {
            // The collection is itself the list of documents, so it can be passed directly.
            LoadTracking(this);
        }

        private static void LoadTracking(List<ts_DataPersContractConfirmation> documents)
        {
            if (documents.Count == 0)
                return;
            // The query runs on ts_evt.aktConnection, not on the connection the documents were
            // loaded with.
            TsDBA connection = ts_evt.aktConnection;
            SqlWhere where = new SqlWhere().AddIn("t.ContractConfirmationId", documents.Select(d => (object)d.ContractConfirmationId));
            // All entries come from one IN query, ordered by TrackingId and grouped by document. A
            // document without entries gets an empty sequence from the lookup, so every document
            // ends up with a list, possibly an empty one.
            ILookup<int, ts_DataPersContractTracking> trackings = connection.Load(ts_DataPersContractTracking.SelectSql + where + " ORDER BY t.TrackingId",
                r => new ts_DataPersContractTracking(connection, r), where.Values).ToLookup(t => t.ContractConfirmationId);
            foreach (ts_DataPersContractConfirmation document in documents)
            {
                document.ContractTrackings = trackings[document.ContractConfirmationId].ToList();
                // The back reference lets each tracking entry reach its document without another
                // query.
                document.ContractTrackings.ForEach(t => t.ContractConfirmation = document);
            }
        }

        private static bool Matches(ts_DataPersContractConfirmation document, PersContractConfirmationFilter filter)
        {
            // The workflow steps come from the basic-data cache, limited to the steps defined for
            // this document's type.
            List<ts_DataPersContractTrackingWorkflow> steps = ts_evt.BasicCache.GetData_C<ts_DataPersContractTrackingWorkflow_C>(ts_BasicData.ContractTrackingWorkflow)
                                                                    .Where(w => w.DocumentType == document.DocumentType).ToList();
            // A step is open while no tracking entry with a date carries the step's status.
            // Entries without a date do not close a step.
            Func<ts_DataPersContractTrackingWorkflow, bool> open = w => !document.ContractTrackings.Any(t => t.TrackingDate != null && Equals(t.ContractTrackingStatus, w.ContractTrackingStatus));
            if (filter.LastStatusOlderDate != null)
            {
                ts_DataPersContractTracking last = document.LastTrackingItem;
                // A document with no tracking is excluded, and so is one whose last entry is not
                // older than the filter date, compared by day only. For a filter date on the 10th,
                // a last entry on the 9th passes and one on the 10th is excluded.
                if (last == null || last.TrackingDate.Value.Date >= filter.LastStatusOlderDate.Value.Date)
                    return false;
            }
            switch (filter.Filter)
            {
                case PersContractConfirmationFilter.TrackingFilter.AbTo:
                    // A document matches while at least one of its workflow steps is open.
                    return steps.Any(open);
                case PersContractConfirmationFilter.TrackingFilter.AbToDataGroup:
                    // The current user counts alongside the groups the user belongs to, so a step
                    // assigned to either one matches.
                    List<ts_DataUser> users = ts_evt.Security.User.MemberOfGroups.Concat(new[] { ts_evt.Security.User }).ToList();
                    return steps.Where(open).Any(w => users.Contains(w.ByUser));
                case PersContractConfirmationFilter.TrackingFilter.AbNoTracking:
                    return document.ContractTrackings.Count == 0;
                case PersContractConfirmationFilter.TrackingFilter.AbTrackingInProgress:
                    // A document matches once tracking has started but some step is still open.
                    return document.ContractTrackings.Count > 0 && steps.Any(open);
                default:
                    // All, and any value without a case here, keeps the document.
                    return true;
            }
        }
    }
}
