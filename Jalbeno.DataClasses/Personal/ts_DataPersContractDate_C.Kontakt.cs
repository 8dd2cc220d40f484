/*
 * Extends the contract date list with a constructor that loads every date of one contract through
 * its fees, and with a batch step that gives each date its fee from one query.
 */
using System.Collections.Generic;
using System.Linq;

namespace Jalbeno.DataClasses.Personal
{
    public partial class ts_DataPersContractDate_C
    {
        /// <summary>The dates of all fees of the contract, by start.</summary>
        public ts_DataPersContractDate_C(TsDBA connection, ts_DataPersContract contract)
        {
            m_connection = connection;
            // The subquery turns the contract number into its fee ids; dates sort by StartDate
            // across all fees.
            AddRange(connection.Load(ts_DataPersContractDate.SelectSql + " WHERE t.ContractRolleId IN (SELECT r.ContractRolleId FROM PersContractRolle r WHERE r.ContractID = @p0) ORDER BY t.StartDate",
                r => new ts_DataPersContractDate(connection, r), contract.VertragsNr));
        }

        /// <summary>Gives each date its fee, loading the fees with one query.</summary>
        public void LoadContractRoles()
        {
            if (Count == 0)
                return;
            // Distinct puts each fee id in the IN list once, even when many dates share a fee.
            SqlWhere where = new SqlWhere().AddIn("t.ContractRolleId", this.Select(d => (object)d.ContractRolleIdValue).Distinct());
            Dictionary<int, ts_DataPersContractRolle> roles = m_connection.Load(ts_DataPersContractRolle.SelectSql + where, r => new ts_DataPersContractRolle(m_connection, r), where.Values)
                                                                          .ToDictionary(r => r.ContractRolleId);
            foreach (ts_DataPersContractDate date in this)
            {
                ts_DataPersContractRolle role;
                // A date whose fee was not found keeps its current ContractRole.
                if (roles.TryGetValue(date.ContractRolleIdValue, out role))
                    date.ContractRole = role;
            }
        }
    }
}
