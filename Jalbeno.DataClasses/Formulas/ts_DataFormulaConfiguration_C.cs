using System.Collections.Generic;

namespace Jalbeno.DataClasses.Formulas
{
    /// <summary>All formula configurations, ordered by code.</summary>
    public class ts_DataFormulaConfiguration_C : List<ts_DataFormulaConfiguration>
    {
        public ts_DataFormulaConfiguration_C(TsDBA connection)
        {
            AddRange(connection.Load(ts_DataFormulaConfiguration.SelectSql + " ORDER BY t.Code", record => new ts_DataFormulaConfiguration(connection, record)));
        }
    }
}
