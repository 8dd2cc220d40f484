/*
 * Adds to the contract list the contact filter conditions and batch loaders for the loaded
 * contracts' persons, fees with dates, and documents. AddContactConditions only appends to the
 * given SqlWhere, one condition per filter part that is set, passing values as parameters through
 * where.In or where.Add. The fee and document loaders each run one query for all contracts, group
 * the rows by contract id and hand every contract its group, empty when it has no rows.
 */
using System.Collections.Generic;
using System.Linq;
using Jalbeno.DataClasses.Global;

namespace Jalbeno.DataClasses.Personal
{
    public partial class ts_DataPersContract_C
    {
        /// <summary>The conditions of the filter on types, numbers, roles, date statuses, categories, owner groups, sex, cancellation and birthdays.</summary>
        private static void AddContactConditions(ContractFilter filter, SqlWhere where)
        {
            if (filter.ContractTypes != null)
                where.AddIn("t.VorlagenId", filter.ContractTypes.Select(c => (object)c.VorlagenId));
            if (filter.ContractTypeTypes != null)
            {
                List<int> kinds = filter.ContractTypeTypes.Select(k => (int)k).ToList();
                // Kinds from FIX upward are ORed into one bit mask, so a type also matches when
                // its VArt shares any of those bits; with only lower kinds the mask stays 0 and
                // only the exact IN test is added.
                int flags = kinds.Where(k => k >= (int)ts_DataPersContractType.ts_VArt.FIX).Aggregate(0, (a, k) => a | k);
                where.AddRaw("t.VorlagenId IN (SELECT v.VorlagenId FROM PersContractType v WHERE v.VArt IN " + where.In(kinds.Cast<object>())
                    + (flags == 0 ? string.Empty : " OR (v.VArt & " + where.In(new object[] { flags }).Trim('(', ')') + ") <> 0") + ")");
            }
            if (filter.ContractTypeStatus != null && filter.ContractTypeStatus.Count > 0)
            {
                // Each listed type matches only in its listed statuses, while types missing from
                // the map pass with any status; the parts are joined with OR.
                List<string> conditions = filter.ContractTypeStatus.Select(p => "(t.VorlagenId = " + where.In(new object[] { p.Key.VorlagenId }).Trim('(', ')')
                    + " AND t.VertragsStatusNr IN " + where.In(p.Value.Select(s => (object)s.VertragsStatusNr)) + ")").ToList();
                conditions.Add("t.VorlagenId NOT IN " + where.In(filter.ContractTypeStatus.Keys.Select(k => (object)k.VorlagenId)));
                where.AddRaw(string.Join(" OR ", conditions));
            }
            if (!string.IsNullOrEmpty(filter.ContractNumber))
            {
                int number;
                // A numeric entry matches either the contract number or the external number, other
                // text only the external one: "123" searches both, "A-12" only ExternalContractNo.
                if (int.TryParse(filter.ContractNumber, out number))
                    where.Add("t.ContractID = {0} OR t.ExternalContractNo = {1}", number, filter.ContractNumber);
                else
                    where.Add("t.ExternalContractNo = {0}", filter.ContractNumber);
            }
            if (filter.Roles != null)
                where.AddRaw("t.ContractID IN (SELECT r.ContractID FROM PersContractRolle r WHERE r.RolleId IN " + where.In(filter.Roles.Select(r => (object)r.Rolleid)) + ")");
            // Matches contracts that have at least one date, under any of their fees, in the
            // chosen status.
            if (filter.ContractDateStatus != null)
                where.Add("t.ContractID IN (SELECT r.ContractID FROM PersContractRolle r JOIN PersContractDate d ON d.ContractRolleId = r.ContractRolleId WHERE d.StatusId = {0})", filter.ContractDateStatus.StatusId);
            if (filter.ContactCategories != null)
                where.AddRaw("t.PersNr IN (SELECT p.PersNr FROM Personal p WHERE p.ContactCategoryId IN " + where.In(filter.ContactCategories.Select(c => (object)c.ContactCategoryID)) + ")");
            if (filter.OwnerGroups != null)
                where.AddRaw("t.GruppeID IN " + where.In(filter.OwnerGroups.Select(g => (object)g.GruppeID)));
            // Both adds no condition; otherwise the person's GeschlechtMW must equal M or W.
            if (filter.Sex != PersonFilter.Sex.Both)
                where.Add("t.PersNr IN (SELECT p.PersNr FROM Personal p WHERE p.GeschlechtMW = {0})", filter.Sex == PersonFilter.Sex.M ? "M" : "W");
            if (!filter.WithCanceled)
                where.Add("t.IsCanceled = {0}", false);
            // Both sides become month*100+day, so 15 March gives 315 and 2 November gives 1102,
            // and BETWEEN compares those numbers without the year.
            if (filter.FilterWithBirthDay && filter.Period != null)
            {
                // The birthday (month and day) falls into the period of the filter.
                string birthday = "(EXTRACT(MONTH FROM d.Geburtsdatum) * 100 + EXTRACT(DAY FROM d.Geburtsdatum))";
                where.Add("t.PersNr IN (SELECT d.PersNr FROM PersDetails d WHERE d.Geburtsdatum IS NOT NULL AND " + birthday + " BETWEEN {0} AND {1})",
                    filter.Period.Value.Start.Month * 100 + filter.Period.Value.Start.Day, filter.Period.Value.End.Month * 100 + filter.Period.Value.End.Day);
            }
        }

        /// <summary>Loads the persons of the contracts with one query (with their addresses and communication when asked for) and gives them to the contracts.</summary>
        public ts_DataPersonal_C LoadPersonen()
        {
            // Each person number goes in once, as a comma-separated list in the filter.
            ts_DataPersonal_C persons = new ts_DataPersonal_C(m_connection, new PersonFilter(string.Join(",", this.Select(c => c.PersNr).Distinct())));
            Dictionary<int, ts_DataPersonal> byNumber = persons.ToDictionary(p => p.PersNr);
            foreach (ts_DataPersContract contract in this)
            {
                ts_DataPersonal person;
                if (byNumber.TryGetValue(contract.PersNr, out person))
                    contract.Person = person;
            }
            return persons;
        }

        /// <summary>Loads the fees of all contracts with one query (withDates: their dates along).</summary>
        public void LoadRolleContract(bool withDates)
        {
            if (Count == 0)
                return;
            SqlWhere where = new SqlWhere().AddIn("t.ContractID", this.Select(c => (object)c.VertragsNr));
            // Fees are sorted by DifferingStart and then id; the lookup keeps that order within
            // each contract's list.
            List<ts_DataPersContractRolle> roles = m_connection.Load(ts_DataPersContractRolle.SelectSql + where + " ORDER BY t.DifferingStart, t.ContractRolleId",
                r => new ts_DataPersContractRolle(m_connection, r), where.Values);
            ILookup<int, ts_DataPersContractRolle> byContract = roles.ToLookup(r => r.ContractIdValue);
            // The lookup gives an empty sequence for a contract without fees, so every contract
            // gets a list.
            foreach (ts_DataPersContract contract in this)
                contract.SetContractRolle(byContract[contract.VertragsNr].ToList());
            // Dates are queried only when asked for and when at least one fee was found.
            if (withDates && roles.Count > 0)
            {
                SqlWhere dateWhere = new SqlWhere().AddIn("t.ContractRolleId", roles.Select(r => (object)r.ContractRolleId));
                ILookup<int, ts_DataPersContractDate> dates = m_connection.Load(ts_DataPersContractDate.SelectSql + dateWhere + " ORDER BY t.StartDate",
                    r => new ts_DataPersContractDate(m_connection, r), dateWhere.Values).ToLookup(d => d.ContractRolleIdValue);
                foreach (ts_DataPersContractRolle role in roles)
                    role.SetContractDates(dates[role.ContractRolleId].ToList());
            }
        }

        /// <summary>Loads the documents of all contracts with one query (withAttachments: their attachment entries along).</summary>
        public void LoadContractConfirmations(bool withAttachments)
        {
            if (Count == 0)
                return;
            SqlWhere where = new SqlWhere().AddIn("t.ContractID", this.Select(c => (object)c.VertragsNr));
            ILookup<int, ts_DataPersContractConfirmation> documents = m_connection.Load(ts_DataPersContractConfirmation.SelectSql + where + " ORDER BY t.DocumentDate DESC, t.ContractConfirmationId DESC",
                r => new ts_DataPersContractConfirmation(m_connection, r), where.Values).ToLookup(d => d.ContractIdValue);
            foreach (ts_DataPersContract contract in this)
            {
                List<ts_DataPersContractConfirmation> list = documents[contract.VertragsNr].ToList();
                // Each document is linked back to its contract before the list is handed over.
                list.ForEach(d => d.Contract = contract);
                contract.SetContractConfirmations(list);
                if (withAttachments)
                    list.ForEach(d => d.ContractDocumentAttachments.Count());
            }
        }
    }
}
