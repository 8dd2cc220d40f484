/*
 * Builds, in three queries, a map from contract type to the statuses the given owner groups may
 * edit. It loads all types and all statuses keyed by id, then the distinct type and status pairs
 * for the groups, and groups those pairs under the matching type object.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Jalbeno.DataClasses.Security;

namespace Jalbeno.DataClasses.Personal
{
    /// <summary>
    /// From the table PersContractStatusGroup: per contract type, the statuses in which one of the given
    /// owner groups may edit contracts of that type.
    /// </summary>
    public class ts_DataPersContractStatusGroup_C : Dictionary<ts_DataPersContractType, List<ts_DataPersContractStatus>>
    {
        public ts_DataPersContractStatusGroup_C(TsDBA connection, IEnumerable<ts_DataGroup> ownerGroups)
        {
            Dictionary<int, ts_DataPersContractType> types = connection.Load(ts_DataPersContractType.SelectSql, record => new ts_DataPersContractType(connection, record)).ToDictionary(t => t.VorlagenId);
            Dictionary<int, ts_DataPersContractStatus> status = connection.Load(ts_DataPersContractStatus.SelectSql, record => new ts_DataPersContractStatus(connection, record)).ToDictionary(s => s.VertragsStatusNr);
            SqlWhere where = new SqlWhere().AddIn("g.GruppeID", ownerGroups.Select(g => g.GruppeID));
            // DISTINCT collapses pairs that several groups share, so each status appears once per
            // type, and the ORDER BY leaves each list in ascending status id.
            var rows = connection.Load("SELECT DISTINCT g.ContractTypeID, g.ContractStatusID FROM PersContractStatusGroup g" + where + " ORDER BY g.ContractTypeID, g.ContractStatusID",
                record => Tuple.Create(Convert.ToInt32(record.GetValue(0)), Convert.ToInt32(record.GetValue(1))), where.Values);
            // Pairs whose type or status id is not among the loaded rows are skipped, so the
            // dictionary lookups below cannot fail.
            foreach (var row in rows.Where(r => types.ContainsKey(r.Item1) && status.ContainsKey(r.Item2)))
            {
                List<ts_DataPersContractStatus> list;
                if (!TryGetValue(types[row.Item1], out list))
                {
                    list = new List<ts_DataPersContractStatus>();
                    Add(types[row.Item1], list);
                }
                list.Add(status[row.Item2]);
            }
        }
    }
}
