/*
 * Loads every cast status row into the list at construction, with no filter and no ORDER BY.
 */
using System.Collections.Generic;

namespace Jalbeno.DataClasses.Dispo
{
    /// <summary>All cast states.</summary>
    public class ts_DataCastStatus_C : List<ts_DataCastStatus>
    {
        public ts_DataCastStatus_C(TsDBA connection)
        {
            AddRange(connection.Load(ts_DataCastStatus.SelectSql, record => new ts_DataCastStatus(connection, record)));
        }
    }
}
