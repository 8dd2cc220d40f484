/*
 * Loads the season rows of the given roles in one query and attaches to each row the role object
 * it belongs to.
 */
using System.Collections.Generic;
using System.Linq;

namespace Jalbeno.DataClasses.Dispo
{
    /// <summary>The rows of the roles in a season.</summary>
    public class ts_DataRole_Season_C : List<ts_DataRole_Season>
    {
        public ts_DataRole_Season_C(TsDBA connection, IEnumerable<ts_DataBesetzungStd> roles, ts_DataSpielzeit season)
        {
            Dictionary<int, ts_DataBesetzungStd> byId = roles.ToDictionary(r => r.Rolleid);
            // No roles means no query, which also avoids an empty IN list.
            if (byId.Count == 0)
                return;
            List<object> values = new List<object> { season.SpzNr };
            values.AddRange(byId.Keys.Cast<object>());
            // Example: roles 12 and 40 give IN (@p1, @p2) with values [SpzNr, 12, 40]. Each
            // record's record[1] is cast to int and must be one of those ids.
            AddRange(connection.Load(ts_DataRole_Season.SelectSql + " WHERE t.SpzNr = @p0 AND t.Rolleid IN (" + string.Join(", ", byId.Keys.Select((id, i) => "@p" + (i + 1))) + ")",
                record => new ts_DataRole_Season(connection, record, byId[(int)record[1]]), values.ToArray()));
        }
    }
}
