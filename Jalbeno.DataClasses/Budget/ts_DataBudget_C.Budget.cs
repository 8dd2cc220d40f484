namespace Jalbeno.DataClasses.Budget
{
    public partial class ts_DataBudget_C
    {
        /// <summary>The cost units of the amounts are the cached ones (ts_DataBudget.CostUnit): loading them reads the cache once.</summary>
        public void LoadCostunits(bool withProductions)
        {
            foreach (ts_DataBudget budget in this)
            {
                if (budget.CostUnit != null && withProductions)
                    budget.CostUnit.Production.ToString();
            }
        }
    }
}
