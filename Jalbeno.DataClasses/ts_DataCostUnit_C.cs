using System.Collections.Generic;

namespace Jalbeno.DataClasses
{
    /// <summary>All cost units, ordered by number.</summary>
    [AttributeClasses.MasterDataTypeInfo(ResourceType = typeof(Properties.Resources), DisplayNameResourceName = "ts_DataCostUnit_C")]
    public partial class ts_DataCostUnit_C : List<ts_DataCostUnit>
    {
        public ts_DataCostUnit_C(TsDBA connection)
        {
            AddRange(connection.Load(ts_DataCostUnit.SelectSql + " ORDER BY t.Number", record => new ts_DataCostUnit(connection, record)));
        }

        /// <summary>All cost units (withTracking is kept for the callers; the rows are read only).</summary>
        public ts_DataCostUnit_C(TsDBA connection, bool withTracking)
            : this(connection)
        {
        }
    }
}
