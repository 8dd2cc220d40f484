/*
 * Loads every row of the type table in one query, ordered by Name; ts_DataStueck.Genre looks up
 * its genre in a cached list of this type.
 */
using System.Collections.Generic;

namespace Jalbeno.DataClasses.Dispo
{
    /// <summary>All types.</summary>
    [AttributeClasses.MasterDataTypeInfo(ResourceType = typeof(Properties.Resources), DisplayNameResourceName = "ts_DataTyp_C")]
    public class ts_DataTyp_C : List<ts_DataTyp>
    {
        public ts_DataTyp_C(TsDBA connection)
        {
            AddRange(connection.Load(ts_DataTyp.SelectSql + " ORDER BY t.Name", record => new ts_DataTyp(connection, record)));
        }
    }
}
