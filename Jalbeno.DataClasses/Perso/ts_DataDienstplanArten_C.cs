using System;
using System.Collections.Generic;
using System.Linq;

namespace Jalbeno.DataClasses.Perso
{
    /// <summary>The departments of the duty roster.</summary>
    public class ts_DataDienstplanArten_C : List<ts_DataDienstplanArten>
    {
        public ts_DataDienstplanArten_C(TsDBA connection)
        {
            AddRange(connection.Load(ts_DataDienstplanArten.SelectSql + " ORDER BY t.Name", record => new ts_DataDienstplanArten(connection, record)));
        }

        public ts_DataDienstplanArten_C(TsDBA connection, int primaryKey)
        {
            AddRange(connection.Load(ts_DataDienstplanArten.SelectSql + " WHERE t.DienstplanArtenId = @p0", record => new ts_DataDienstplanArten(connection, record), primaryKey));
        }
    }
}
