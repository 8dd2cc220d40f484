/*
 * Builds the role, status and contract conditions of a CastFilter, with ContractCondition giving
 * the SQL text for one contract. Also loads the bonuses of all loaded entries in one query.
 */
using System.Collections.Generic;
using System.Linq;
using Jalbeno.DataClasses.Personal;

namespace Jalbeno.DataClasses.Dispo
{
    public partial class ts_DataBesetzungData_C
    {
        /// <summary>The conditions of the role, contract and status settings of the filter (those on cancellations and covers are in AddPersoConditions).</summary>
        private static void AddContractConditions(CastFilter filter, SqlWhere where)
        {
            if (filter.Role != null)
                where.Add("t.RolleId = {0}", filter.Role.Rolleid);
            if (filter.CastStatus != null)
                where.AddIn("t.CastStatusID", filter.CastStatus.Select(s => (object)s.CastStatusID));
            // The IS NOT NULL is needed because NOT IN against a subquery that contains NULL
            // matches no row.
            if (filter.HasNoContractDate)
                where.AddRaw("t.CastId NOT IN (SELECT d.CastId FROM PersContractDate d WHERE d.CastId IS NOT NULL)");
            if (filter.Contract != null)
            {
                where.AddRaw(ContractCondition(filter.Contract, where));
                // The entry must also have one of the contract's roles; roles without a RolleId
                // are left out.
                List<int?> roles = filter.Contract.ContractRolle.Where(r => r.RolleId != null).Select(r => r.RolleId).ToList();
                where.AddRaw("t.RolleId IN " + where.In(roles.Cast<object>()));
            }
            if (filter.ContractsOrPerson != null)
            {
                List<string> conditions = filter.ContractsOrPerson.Select(c => "(" + ContractCondition(c, where) + ")").ToList();
                where.AddRaw(conditions.Count == 0 ? "1 = 0" : string.Join(" OR ", conditions));
            }
        }

        /// <summary>"The person of the contract, in an activity of its period".</summary>
        private static string ContractCondition(ts_DataPersContract contract, SqlWhere where)
        {
            // In is called with a single value and stripped of its parentheses, which gives one
            // value to compare with =, >= or <.
            string condition = "t.PersNr = " + where.In(new object[] { contract.PersNr }).Trim('(', ')');
            if (contract.Von != null)
                condition += " AND t.AuffNr IN (SELECT a.AuffNr FROM Auff a WHERE a.Datum >= " + where.In(new object[] { contract.Von.Value.Date }).Trim('(', ')') + ")";
            // The upper bound is exclusive against DayAfter(Bis), while the lower bound includes
            // Von's date from its start.
            if (contract.Bis != null)
                condition += " AND t.AuffNr IN (SELECT a.AuffNr FROM Auff a WHERE a.Datum < " + where.In(new object[] { ts_DataClass.DayAfter(contract.Bis.Value) }).Trim('(', ')') + ")";
            return condition;
        }

        /// <summary>Loads the bonuses of all entries with one query.</summary>
        public void LoadBonuses()
        {
            SqlWhere where = new SqlWhere().AddIn("t.CastId", this.Select(c => (object)c.CastId));
            // Grouping by CastId lets each entry pick its own bonuses. An entry with none gets an
            // empty list, because a lookup returns an empty sequence for a missing key.
            ILookup<int, Perso.ts_DataCastBonus> bonuses = m_connection.Load(Perso.ts_DataCastBonus.SelectSql + where, r => new Perso.ts_DataCastBonus(m_connection, r), where.Values).ToLookup(b => b.CastId);
            foreach (ts_DataBesetzungData cast in this)
                cast.CastBonus = bonuses[cast.CastId].ToList();
        }
    }
}
