using System.Collections.Generic;

namespace Jalbeno.DataClasses.Perso
{
    /// <summary>The time accounts, by name.</summary>
    public class ts_DataZeitkonten_C : List<ts_DataZeitkonten>
    {
        public ts_DataZeitkonten_C(TsDBA connection)
        {
            AddRange(connection.Load(ts_DataZeitkonten.SelectSql + " ORDER BY t.Name", r => new ts_DataZeitkonten(connection, r)));
        }
    }
}
