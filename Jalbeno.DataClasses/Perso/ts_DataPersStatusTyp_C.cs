using System.Collections.Generic;

namespace Jalbeno.DataClasses.Perso
{
    /// <summary>All kinds of person statuses (the basic data cache's).</summary>
    public class ts_DataPersStatusTyp_C : List<ts_DataPersStatusTyp>
    {
        public ts_DataPersStatusTyp_C(TsDBA connection)
        {
            AddRange(connection.Load(ts_DataPersStatusTyp.SelectSql + " ORDER BY t.Name", record => new ts_DataPersStatusTyp(connection, record)));
        }
    }
}
