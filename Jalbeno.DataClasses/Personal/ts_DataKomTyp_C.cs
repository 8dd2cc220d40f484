using System.Collections.Generic;

namespace Jalbeno.DataClasses.Personal
{
    /// <summary>The types of communication entries, in their order.</summary>
    public class ts_DataKomTyp_C : List<ts_DataKomTyp>
    {
        public ts_DataKomTyp_C(TsDBA connection)
        {
            AddRange(connection.Load(ts_DataKomTyp.SelectSql + " ORDER BY t.Sort, t.Name", record => new ts_DataKomTyp(connection, record)));
        }
    }
}
