using System;
using System.Collections.Generic;
using System.Linq;
using Jalbeno.DataClasses.Budget;
using Jalbeno.DataClasses.Global;
using Jalbeno.Order;

namespace Jalbeno.Dispo.Budget
{
    /// <summary>
    /// A budget with what its orders consumed: the amount still available is the planned amount less
    /// the total prices of the orders booked on it. Formatted with "compta", "availablebudget" or both
    /// ("compta|availablebudget").
    /// </summary>
    public class BudgetPositionModel : IFormattable
    {
        private decimal? m_consumed;

        public BudgetPositionModel(ts_DataBudget budget)
        {
            Budget = budget;
        }

        public ts_DataBudget Budget { get; private set; }

        /// <summary>The orders booked on the budget when a list gave them; the consumed amount is then theirs.</summary>
        public List<ts_DataOrder> OrderList { get; set; }

        public ts_DataBudgetItem BudgetItem
        {
            get { return Budget.BudgetItem; }
        }

        public string Compta
        {
            get { return Budget.Compta; }
        }

        /// <summary>The total prices of the orders booked on the budget (cancelled ones left out).</summary>
        public decimal ConsumedBudget
        {
            get
            {
                if (OrderList != null)
                {
                    return Consumed(OrderList);
                }
                if (m_consumed == null)
                {
                    PreLoadConsumeMaterialdBudget(new[] { this });
                }
                return m_consumed.Value;
            }
        }

        public decimal AvailableBudget
        {
            get { return (decimal)Budget.BudgetValue - ConsumedBudget; }
        }

        public string DescriptionAvailable
        {
            get { return ToString("compta|availablebudget", null); }
        }

        /// <summary>Loads what the orders consumed of all the budgets with one query.</summary>
        public static void PreLoadConsumeMaterialdBudget(IEnumerable<BudgetPositionModel> models)
        {
            List<BudgetPositionModel> list = models.ToList();
            if (list.Count == 0)
            {
                return;
            }
            ts_DataOrder_C orders = new ts_DataOrder_C(ts_evt.aktConnection, new OrderFilter { Budgets = list.Select(m => m.Budget).ToList() });
            orders.PreLoadPositions();
            ILookup<int?, ts_DataOrder> byBudget = orders.ToLookup(o => o.BudgetId);
            foreach (BudgetPositionModel model in list)
            {
                model.m_consumed = Consumed(byBudget[model.Budget.BudgetId]);
            }
        }

        private static decimal Consumed(IEnumerable<ts_DataOrder> orders)
        {
            return orders.Where(o => !o.IsCanceled).Sum(o => (decimal)new OrderPriceCalculator(o).EndPrice);
        }

        public string ToString(string format, IFormatProvider formatProvider)
        {
            if (string.IsNullOrEmpty(format))
            {
                return ToString();
            }
            return string.Join(" | ", format.Split('|').Select(part =>
                string.Equals(part.Trim(), "availablebudget", StringComparison.OrdinalIgnoreCase) ? AvailableBudget.ToString("N2", formatProvider) : Compta));
        }

        public override string ToString()
        {
            return Budget.ToString();
        }

        /// <summary>Models are equal when they are of the same budget.</summary>
        public override bool Equals(object obj)
        {
            BudgetPositionModel other = obj as BudgetPositionModel;
            return other != null && Equals(other.Budget, Budget);
        }

        public override int GetHashCode()
        {
            return Budget.GetHashCode();
        }
    }
}
