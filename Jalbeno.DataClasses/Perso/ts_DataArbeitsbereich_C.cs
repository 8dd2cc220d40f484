using System.Collections.Generic;

namespace Jalbeno.DataClasses.Perso
{
    /// <summary>The work areas, ordered by department and their order in the roster, or the one with a key.</summary>
    public partial class ts_DataArbeitsbereich_C : List<ts_DataArbeitsbereich>
    {
        public ts_DataArbeitsbereich_C(TsDBA connection)
        {
            AddRange(connection.Load(ts_DataArbeitsbereich.SelectSql + " ORDER BY t.DienstplanArtenId, t.Sort, t.Name", record => new ts_DataArbeitsbereich(connection, record)));
        }

        public ts_DataArbeitsbereich_C(TsDBA connection, int arbeitsbereichId)
        {
            AddRange(connection.Load(ts_DataArbeitsbereich.SelectSql + " WHERE t.ABId = @p0", record => new ts_DataArbeitsbereich(connection, record), arbeitsbereichId));
        }
    }
}
