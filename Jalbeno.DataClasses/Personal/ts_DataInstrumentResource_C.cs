using System.Collections.Generic;

namespace Jalbeno.DataClasses.Personal
{
    /// <summary>The resources (the basic cache's kind Instruments), by name.</summary>
    public class ts_DataInstrumentResource_C : List<ts_DataInstrumentResource>
    {
        public ts_DataInstrumentResource_C(TsDBA connection)
        {
            AddRange(connection.Load(ts_DataInstrumentResource.SelectSql + " ORDER BY t.Name", record => new ts_DataInstrumentResource(connection, record)));
        }
    }
}
