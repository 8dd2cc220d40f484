using System.Data;
using Jalbeno.DataClasses.CostManagement;

namespace Jalbeno.DataClasses.Dispo
{
    /// <summary>A cost type (a row of the table CostType) under the name the productions' costs give it; the cached cost types are of this class.</summary>
    public class ts_DataCostType : ts_DataCostTypes
    {
        internal ts_DataCostType(TsDBA connection, IDataRecord record) : base(connection, record)
        {
        }
    }
}
