/*
 * Loads the parts of several productions at once, matched on ParentProductionId and ordered by
 * parent and then Sort, so each parent's parts come together and in order.
 */
using System.Collections.Generic;
using System.Linq;

namespace Jalbeno.DataClasses.Dispo
{
    /// <summary>The parts of some productions, ordered by Sort.</summary>
    public partial class ts_DataStueckeTeil_C : List<ts_DataStueckeTeil>
    {
        public ts_DataStueckeTeil_C(TsDBA connection, IEnumerable<ts_DataStueck> stk)
        {
            SqlWhere where = new SqlWhere().AddIn("t.ParentProductionId", stk.Select(s => s.SNr));
            AddRange(connection.Load(ts_DataStueckeTeil.SelectSql + where + " ORDER BY t.ParentProductionId, t.Sort", record => new ts_DataStueckeTeil(connection, record), where.Values));
        }
    }
}
