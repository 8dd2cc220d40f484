using System.Collections.Generic;

namespace Jalbeno.DataClasses.Personal
{
    /// <summary>The foreign currencies.</summary>
    public class ts_DataCurrency_C : List<ts_DataCurrency>
    {
        public ts_DataCurrency_C(TsDBA connection)
        {
            AddRange(connection.Load(ts_DataCurrency.SelectSql + " ORDER BY t.CurrencyName", record => new ts_DataCurrency(connection, record)));
        }
    }
}
