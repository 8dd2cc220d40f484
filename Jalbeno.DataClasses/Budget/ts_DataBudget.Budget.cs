using System;
using System.Collections.Generic;
using System.Linq;
using Jalbeno.DataClasses.Personal;
using Jalbeno.Framework.Tools;

namespace Jalbeno.DataClasses.Budget
{
    public partial class ts_DataBudget
    {
        /// <summary>The orders booked on the budget.</summary>
        public IList<ts_DataOrder> OrderList
        {
            get { return new ts_DataOrder_C(Connection, new OrderFilter { Budgets = new List<ts_DataBudget> { this } }); }
        }

        /// <summary>
        /// The budget relevant contracts charged to the budget: in its period, of its cost centre (or
        /// none), of the production of its cost unit and on its budget account, where it names them.
        /// </summary>
        public IList<ts_DataPersContract> ContractList
        {
            get
            {
                ContractFilter filter = new ContractFilter { Period = BudgetPeriod.Period, IsBudgetRelevant = true };
                if (CostCenter != null)
                    filter.CostCenterOrCostCenterNull = new[] { CostCenter };
                if (CostUnit != null && CostUnit.Production != null)
                    filter.Productions = new[] { CostUnit.Production };
                return new ts_DataPersContract_C(Connection, filter).Where(c => BudgetItem == null || Equals(c.BudgetItem, BudgetItem)).ToList();
            }
        }

        /// <summary>The part of the amount falling in the period, by days of the budget period.</summary>
        public double BudgtInPeriod(Zeitraum period)
        {
            Zeitraum own = BudgetPeriod.Period;
            DateTime start = own.Start > period.Start ? own.Start : period.Start;
            DateTime end = own.End < period.End ? own.End : period.End;
            if (end.Date < start.Date)
                return 0;
            return BudgetValue * ((end.Date - start.Date).TotalDays + 1) / ((own.End.Date - own.Start.Date).TotalDays + 1);
        }
    }
}
