/*
 * Runs two queries, one for all work groups keyed by ABGruppeID and one for all work areas, then
 * pairs each area with its group.
 */
using System.Collections.Generic;
using System.Linq;

namespace Jalbeno.DataClasses.Perso
{
    /// <summary>Every work area that belongs to a work group, with its group (the basic data cache's).</summary>
    public class ts_DataABGruppe_AB_C : List<ts_DataABGruppe_AB>
    {
        public ts_DataABGruppe_AB_C(TsDBA connection)
        {
            Dictionary<int, ts_DataABGruppe> groups = connection.Load(ts_DataABGruppe.SelectSql, record => new ts_DataABGruppe(connection, record)).ToDictionary(g => g.ABGruppeID);
            foreach (ts_DataArbeitsbereich workArea in connection.Load(ts_DataArbeitsbereich.SelectSql, record => new ts_DataArbeitsbereich(connection, record)))
            {
                ts_DataABGruppe group;
                // Areas without a group ID, or whose ID names no loaded group, are skipped and
                // don't cause an error.
                if (workArea.ABGruppeID != null && groups.TryGetValue(workArea.ABGruppeID.Value, out group))
                    Add(new ts_DataABGruppe_AB(workArea, group));
            }
        }
    }
}
