using System.Collections.Generic;

namespace Jalbeno.DataClasses.Dispo
{
    /// <summary>The cast replacements of an activity (of one role when a role is given).</summary>
    public class ts_DataHistoryCast_C : List<ts_DataHistoryCast>
    {
        public ts_DataHistoryCast_C(TsDBA connection, ts_DataAuff activity, ts_DataBesetzungStd role)
        {
            SqlWhere where = new SqlWhere().Add("t.AuffNr = {0}", activity.AuffNr);
            if (role != null)
                where.Add("t.RolleId = {0}", role.Rolleid);
            AddRange(connection.Load(ts_DataHistoryCast.SelectSql + where + " ORDER BY t.Datum", record => new ts_DataHistoryCast(connection, record), where.Values));
        }
    }
}
