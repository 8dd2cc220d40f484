/*
 * Adds to the contract list a constructor over given contracts, the staff planning filter
 * conditions, and batch loaders for persons and work area places. AddPersoConditions only appends
 * conditions to the SqlWhere. The loaders each run one query for all contracts and return an empty
 * list, without querying, when there are none.
 */
using System.Collections.Generic;
using System.Linq;
using Jalbeno.DataClasses.Perso;

namespace Jalbeno.DataClasses.Personal
{
    public partial class ts_DataPersContract_C
    {
        internal ts_DataPersContract_C(IEnumerable<ts_DataPersContract> contracts)
        {
            // Takes the shared current connection, since no connection is passed in.
            m_connection = Global.ts_evt.aktConnection;
            AddRange(contracts);
        }

        private static void AddPersoConditions(SqlWhere where, ContractFilter filter)
        {
            // The single department and the department list are merged into one IN list.
            List<int> departments = new List<int>();
            if (filter.Department != null)
                departments.Add(filter.Department.DienstplanArtenID);
            if (filter.Departments != null)
                departments.AddRange(filter.Departments.Select(d => d.DienstplanArtenID));
            // The main work area restriction applies to both the department and the work area
            // condition.
            string main = filter.OnlyMainDepartment ? " AND cp.IsMainWorkArea = TRUE" : string.Empty;
            if (filter.Department != null || filter.Departments != null)
            {
                where.AddRaw("t.ContractID IN (SELECT cp.ContractID FROM PersContractPerso cp JOIN AB ab ON ab.ABId = cp.ABId WHERE ab.DienstplanArtenId IN " + where.In(departments) + main + ")");
            }
            if (filter.Workareas != null)
            {
                where.AddRaw("t.ContractID IN (SELECT cp.ContractID FROM PersContractPerso cp WHERE cp.ABId IN " + where.In(filter.Workareas.Select(w => w.ArbeitsbereichId)) + main + ")");
            }
            if (filter.Persons != null)
            {
                where.AddIn("t.PersNr", filter.Persons.Select(p => p.PersNr));
            }
            // ts_Module.Null counts as no module, like null.
            if (filter.Modul != null && filter.Modul != ts_Module.Null)
            {
                where.Add("t.GruppeID IN (SELECT g.GruppeID FROM ModuleGroup g WHERE g.Modul = {0})", (int)filter.Modul.Value);
            }
        }

        /// <summary>Loads the persons of the contracts in one query (withDetails is kept for the callers; the persons load with their rows).</summary>
        public IList<ts_DataPersonal> LoadPersonen(bool withDetails = false)
        {
            if (Count == 0)
                return new List<ts_DataPersonal>();
            // Contracts with person number 0 are left out, and each number is queried once.
            List<int> ids = this.Select(c => c.PersNr).Where(p => p != 0).Distinct().ToList();
            if (ids.Count == 0)
                return new List<ts_DataPersonal>();
            var persons = new ts_DataPersonal_C(this[0].Connection, new PersonFilter(string.Join(",", ids))).ToList();
            // The persons are added to the shared data cache but not set on the contracts.
            Global.ts_evt.DataCache.AddRangeDataClass(persons);
            return persons;
        }

        /// <summary>Loads the work area places of the contracts in one query; the result are all places (a contract may have several), each knowing its contract.</summary>
        public IList<ts_DataPersContractPerso> LoadPersoContract(bool withDetails = false)
        {
            if (Count == 0)
                return new List<ts_DataPersContractPerso>();
            // Places are queried for the distinct contract ids, on the first contract's
            // connection.
            var places = new ts_DataPersContractPerso_C(this[0].Connection, this.Select(c => c.ContractID).Distinct());
            ILookup<int, ts_DataPersContractPerso> byContract = places.ToLookup(p => p.ContractID);
            foreach (ts_DataPersContract contract in this)
            {
                // Each contract gets its group from the lookup, empty when it has no places.
                contract.SetContractsPerso(byContract[contract.ContractID]);
            }
            return places;
        }
}
}
