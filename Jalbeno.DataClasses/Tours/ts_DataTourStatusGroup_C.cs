/*
 * Builds a map from owner group to the statuses it may edit. The pairs for the given groups are
 * read in one query, and both ids are resolved against the loaded groups and statuses.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Jalbeno.DataClasses.Security;

namespace Jalbeno.DataClasses.Tours
{
    /// <summary>From the table TourStatusGroup: per given owner group, the statuses in which it may edit its tours.</summary>
    public class ts_DataTourStatusGroup_C : Dictionary<ts_DataGroup, List<ts_DataTourStatus>>
    {
        public ts_DataTourStatusGroup_C(TsDBA connection, IEnumerable<ts_DataGroup> ownerGroups)
        {
            // Distinct drops repeated group objects, but two different objects with the same
            // GruppeID still make ToDictionary throw.
            Dictionary<int, ts_DataGroup> groups = ownerGroups.Distinct().ToDictionary(g => g.GruppeID);
            Dictionary<int, ts_DataTourStatus> status = new ts_DataTourStatus_C(connection).ToDictionary(s => s.TourStatusID);
            SqlWhere where = new SqlWhere().AddIn("g.GruppeID", groups.Keys);
            var rows = connection.Load("SELECT g.GruppeID, g.TourStatusID FROM TourStatusGroup g" + where,
                record => Tuple.Create(Convert.ToInt32(record.GetValue(0)), Convert.ToInt32(record.GetValue(1))), where.Values);
            // Pairs with an unknown status id are dropped, and a group with no pairs gets no
            // entry, so look groups up with TryGetValue or ContainsKey.
            foreach (var group in rows.Where(r => status.ContainsKey(r.Item2)).GroupBy(r => r.Item1))
            {
                Add(groups[group.Key], group.Select(r => status[r.Item2]).OrderBy(s => s.Sort).ToList());
            }
        }
    }
}
