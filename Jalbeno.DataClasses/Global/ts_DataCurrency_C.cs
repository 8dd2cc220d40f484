using System.Collections.Generic;
using System.Linq;

namespace Jalbeno.DataClasses.Global
{
    /// <summary>All currencies and units, ordered by name.</summary>
    public class ts_DataCurrency_C : List<ts_DataCurrency>
    {
        public ts_DataCurrency_C(TsDBA connection)
        {
            AddRange(connection.Load(ts_DataCurrency.SelectSql + " ORDER BY t.CurrencyName", record => new ts_DataCurrency(connection, record)));
        }

        /// <summary>The currencies whose rates refer to the unit.</summary>
        public static List<ts_DataCurrency> GetCurrenciesByUnit(CurrencyUnit unit)
        {
            return ts_evt.BasicCache.GetData_C<ts_DataCurrency_C>(ts_BasicData.Currency).Where(c => c.CurrencyUnit == unit).ToList();
        }
    }
}
