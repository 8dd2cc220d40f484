using System.Data;

namespace Jalbeno.DataClasses.Plan
{
    /// <summary>The base of plans built from activities; the settings pages of plans ask whether they show for one.</summary>
    public abstract class ts_DataActivityBasedPlanBase : ts_DataPlan
    {
        internal ts_DataActivityBasedPlanBase(TsDBA connection) : base(connection)
        {
        }

        internal ts_DataActivityBasedPlanBase(TsDBA connection, IDataRecord record) : base(connection, record)
        {
        }
    }
}
