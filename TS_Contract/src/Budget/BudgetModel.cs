/*
 * Holds one cost center and production's budget for a period, with contract costs sorted into
 * three lists. Each total is recomputed on every read by summing its list, so it always reflects
 * the lists' current contents.
 */
using System.Collections.Generic;
using System.Linq;
using Jalbeno.DataClasses.Budget;
using Jalbeno.DataClasses.Dispo;

namespace Jalbeno.Contract.Budget
{
    public class BudgetModel
    {
        public BudgetModel()
        {
            Items = new List<BudgetContract>();
            RequestedItems = new List<BudgetContract>();
            FictivItems = new List<BudgetContract>();
        }

        public BudgetContract NewContract { get; set; }

        public IList<BudgetContract> Items { get; private set; }

        public IList<BudgetContract> RequestedItems { get; private set; }

        public IList<BudgetContract> FictivItems { get; private set; }

        public ts_DataCostCenter CostCenter { get; set; }

        public ts_DataStueck Production { get; set; }

        public ts_DataBudgetPeriod BudgetPeriod { get; set; }

        public double Budget { get; set; }

        /// <summary>
        /// Only Items is subtracted; fictive and requested amounts and NewContract leave it
        /// unchanged. Example: Budget 10000 with Items of 4000 and 2500 gives 3500.
        /// </summary>
        public double AvailableBudget
        {
            get { return Budget - TotalItems; }
        }

        public double TotalItems
        {
            get { return Items.Sum(n => n.Value); }
        }

        public double TotalFictiveItems
        { 
            get { return FictivItems.Sum(n => n.Value); }
        }

        public double TotalRequestedItems
        { 
            get { return RequestedItems.Sum(n => n.Value); }
        }
    }
}
