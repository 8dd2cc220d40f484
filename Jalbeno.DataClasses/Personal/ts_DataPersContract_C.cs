/*
 * Loads contract rows into a list, either those matching a ContractFilter or the single one with a
 * given key. The filter constructor turns each filter setting that is set into a condition on the
 * contract alias t. The values go into the SqlWhere as parameters, and some conditions use
 * subqueries on Personal, PersContractRolle and BesetzungStd. It then picks one of three sort
 * orders and passes the SQL and where.Values to connection.Load. The stored connection is handed
 * on to every new row from GetNew.
 */
using System.Collections.Generic;
using System.Linq;

namespace Jalbeno.DataClasses.Personal
{
    /// <summary>The contracts a contract filter selects, or the one with a key.</summary>
    public partial class ts_DataPersContract_C : List<ts_DataPersContract>
    {
        /// <summary>
        /// The connection the rows were loaded with, kept so that GetNew builds rows on the same
        /// connection.
        /// </summary>
        private readonly TsDBA m_connection;

        public ts_DataPersContract_C(TsDBA connection, ContractFilter filter)
        {
            m_connection = connection;
            SqlWhere where = new SqlWhere();
            // A contract matches a period when it starts no later than the period end and ends no
            // earlier than the period's start date. A null bound counts as open, so a contract
            // from 15 March with no end matches a March period.
            if (filter.Period != null)
            {
                where.Add("t.VertragVon IS NULL OR t.VertragVon <= {0}", filter.Period.Value.End);
                where.Add("t.VertragBis IS NULL OR t.VertragBis >= {0}", filter.Period.Value.Start.Date);
            }
            // Only the Person choice adds a condition, keeping contracts of persons whose
            // IsCompany is false. Any other value adds none.
            if (filter.CompanyOrPerson == PersonFilter.CompanyPerson.Person)
            {
                where.Add("t.PersNr IN (SELECT p.PersNr FROM Personal p WHERE p.IsCompany = {0})", false);
            }
            // With OnlyActive, contracts of persons whose IsInactive is true are left out.
            if (filter.ActiveInactiveFilter == FilterActiveInactivePersons.OnlyActive)
            {
                where.Add("t.PersNr IN (SELECT p.PersNr FROM Personal p WHERE p.IsInactive = {0})", false);
            }
            if (filter.IsBudgetRelevant != null)
            {
                where.Add("t.IsBudgetRelevant = {0}", filter.IsBudgetRelevant.Value);
            }
            // A contract matches when one of its roles is in a listed production, either through
            // ProductionId or through a BesetzungStd row of that role whose Snr is listed. The
            // same id list is inserted in both places.
            if (filter.Productions != null)
            {
                List<int> productions = filter.Productions.Select(p => p.SNr).ToList();
                where.AddRaw("t.ContractID IN (SELECT r.ContractID FROM PersContractRolle r LEFT JOIN BesetzungStd b ON b.Rolleid = r.RolleId WHERE r.ProductionId IN "
                             + where.In(productions) + " OR b.Snr IN " + where.In(productions) + ")");
            }
            // Contracts without a cost center always pass this condition, alongside those in one
            // of the given cost centers.
            if (filter.CostCenterOrCostCenterNull != null)
            {
                where.AddRaw("t.CostCenterId IS NULL OR t.CostCenterId IN " + where.In(filter.CostCenterOrCostCenterNull.Select(c => c.CostCenterId)));
            }
            if (filter.ContractStatus != null)
            {
                where.AddIn("t.VertragsStatusNr", filter.ContractStatus.Select(s => s.VertragsStatusNr));
            }
            AddPersoConditions(where, filter);
            AddContactConditions(filter, where);
            // Newest gives dated contracts first, latest start first, with ties broken by higher
            // ContractID, and undated ones last. BeginDate sorts by start, then person, and
            // anything else sorts by person, then start.
            string order = filter.ContractOrder == ContractOrder.Newest ? " ORDER BY CASE WHEN t.VertragVon IS NULL THEN 1 ELSE 0 END, t.VertragVon DESC, t.ContractID DESC"
                : filter.ContractOrder == ContractOrder.BeginDate ? " ORDER BY t.VertragVon, t.PersNr" : " ORDER BY t.PersNr, t.VertragVon";
            AddRange(connection.Load(ts_DataPersContract.SelectSql + where + order, record => new ts_DataPersContract(connection, record), where.Values));
            // This runs only after AddRange, so the list already holds every loaded contract.
            if (filter.PreloadContractPerso)
                LoadPersoContract();
        }

        /// <summary>The contract with the key (none for a key that no contract has).</summary>
        public ts_DataPersContract_C(TsDBA connection, int contractId)
        {
            m_connection = connection;
            // The key goes in as parameter @p0, so the list has at most one contract.
            AddRange(connection.Load(ts_DataPersContract.SelectSql + " WHERE t.ContractID = @p0", record => new ts_DataPersContract(connection, record), contractId));
        }

        /// <summary>A new, unsaved contract.</summary>
        public ts_DataPersContract GetNew()
        {
            // The row uses the stored connection and is not added to this list.
            return new ts_DataPersContract(m_connection);
        }
    }
}
