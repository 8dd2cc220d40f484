/*
 * Loads every tax row once at construction, in ascending order of SalesTaxValue, into the list
 * itself.
 */
using System.Collections.Generic;

namespace Jalbeno.DataClasses
{
    /// <summary>All tax rates, ordered by rate.</summary>
    public class ts_DataTaxes_C : List<ts_DataTaxes>
    {
        public ts_DataTaxes_C(TsDBA connection)
        {
            AddRange(connection.Load(ts_DataTaxes.SelectSql + " ORDER BY t.SalesTaxValue", record => new ts_DataTaxes(connection, record)));
        }
    }
}
