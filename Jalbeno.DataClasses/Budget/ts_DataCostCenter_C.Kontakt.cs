namespace Jalbeno.DataClasses.Budget
{
    public partial class ts_DataCostCenter_C
    {
        /// <summary>A new cost center (not yet stored).</summary>
        public ts_DataCostCenter GetNew()
        {
            return new ts_DataCostCenter(Global.ts_evt.aktConnection);
        }
    }
}
