using Jalbeno.DataClasses.Global;

namespace Jalbeno.DataClasses.Plan
{
    /// <summary>All plans of the table Plan, by key (the address plan wizard's copy page offers them).</summary>
    public class ts_DataActivityPlan_C : ts_DataPlan_C
    {
        public ts_DataActivityPlan_C(TsDBA connection) : base(connection, "t.PlanID IS NOT NULL")
        {
        }
    }
}
