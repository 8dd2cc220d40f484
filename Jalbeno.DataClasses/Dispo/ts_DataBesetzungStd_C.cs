using System.Collections.Generic;

namespace Jalbeno.DataClasses.Dispo
{
    /// <summary>The role with a number (none when there is no such row); used by the session cache.</summary>
    public partial class ts_DataBesetzungStd_C : List<ts_DataBesetzungStd>
    {
        public ts_DataBesetzungStd_C(TsDBA connection, int rolleId)
        {
            AddRange(connection.Load(ts_DataBesetzungStd.SelectSql + " WHERE t.Rolleid = @p0", record => new ts_DataBesetzungStd(connection, record), rolleId));
        }
    }
}
