using System;
using System.Collections.Generic;
using System.Linq;

namespace Jalbeno.DataClasses.Perso
{
    /// <summary>The public holidays.</summary>
    public class ts_DataFeiertag_C : List<ts_DataFeiertag>
    {
        public ts_DataFeiertag_C(TsDBA connection)
        {
            AddRange(connection.Load(ts_DataFeiertag.SelectSql + " ORDER BY t.Datum", record => new ts_DataFeiertag(connection, record)));
        }
    }
}
