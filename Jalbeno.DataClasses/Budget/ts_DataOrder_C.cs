using System.Collections.Generic;
using System.Linq;
using Jalbeno.DataClasses.Personal;

namespace Jalbeno.DataClasses.Budget
{
    /// <summary>Orders: those an order filter selects (newest first), those of a cash fund, or one by its key.</summary>
    public class ts_DataOrder_C : List<ts_DataOrder>
    {
        private readonly TsDBA m_connection;

        public ts_DataOrder_C(TsDBA connection, OrderFilter filter)
        {
            m_connection = connection;
            SqlWhere where = filter.ToWhere();
            AddRange(connection.Load(ts_DataOrder.SelectSql + where + " ORDER BY t.OrderDate DESC, t.OrderId DESC", record => new ts_DataOrder(connection, record), where.Values));
        }

        /// <summary>The order with the key (none when there is no such row; a factory of new orders).</summary>
        public ts_DataOrder_C(TsDBA connection, int orderId)
        {
            m_connection = connection;
            AddRange(connection.Load(ts_DataOrder.SelectSql + " WHERE t.OrderId = @p0", record => new ts_DataOrder(connection, record), orderId));
        }

        /// <summary>The orders paid from the cash fund.</summary>
        public ts_DataOrder_C(TsDBA connection, ts_DataCashFund cashFund)
        {
            m_connection = connection;
            AddRange(connection.Load(ts_DataOrder.SelectSql + " WHERE t.CashFundId = @p0 ORDER BY t.OrderDate, t.OrderId", record => new ts_DataOrder(connection, record), cashFund.CashFundId));
        }

        /// <summary>A new order, added to the collection and written by its Save.</summary>
        public ts_DataOrder GetNew()
        {
            ts_DataOrder order = new ts_DataOrder(m_connection);
            Add(order);
            return order;
        }

        /// <summary>Loads the positions of all orders with one query.</summary>
        public void PreLoadPositions()
        {
            SqlWhere where = new SqlWhere().AddIn("t.OrderId", this.Select(o => o.OrderId));
            ILookup<int, ts_DataOrderPos> positions = m_connection.Load(ts_DataOrderPos.SelectSql + where + " ORDER BY t.Sort, t.OrderPosId",
                record => new ts_DataOrderPos(m_connection, record), where.Values).ToLookup(p => p.OrderId);
            foreach (ts_DataOrder order in this)
            {
                List<ts_DataOrderPos> list = positions[order.OrderId].ToList();
                list.ForEach(p => p.Order = order);
                order.SetPositions(list);
            }
        }

        /// <summary>Loads the budgets of all orders with one query.</summary>
        public void PreLoadBudgets()
        {
            SqlWhere where = new SqlWhere().AddIn("t.BudgetId", this.Where(o => o.BudgetId != null).Select(o => o.BudgetId.Value).Distinct());
            Dictionary<int, ts_DataBudget> budgets = m_connection.Load(ts_DataBudget.SelectSql + where, record => new ts_DataBudget(m_connection, record), where.Values).ToDictionary(b => b.BudgetId);
            foreach (ts_DataOrder order in this.Where(o => o.BudgetId != null && budgets.ContainsKey(o.BudgetId.Value)))
            {
                order.SetLoadedBudget(budgets[order.BudgetId.Value]);
            }
        }

        /// <summary>Loads the suppliers of all orders with one query.</summary>
        public void PreLoadSupplier()
        {
            List<int> ids = this.Select(o => o.SupplierId).Where(i => i != null).Select(i => i.Value).Distinct().ToList();
            if (ids.Count == 0)
            {
                return;
            }
            Dictionary<int, ts_DataPersonal> suppliers = new ts_DataPersonal_C(m_connection, new PersonFilter(string.Join(",", ids))).ToDictionary(p => p.PersNr);
            foreach (ts_DataOrder order in this.Where(o => o.SupplierId != null && suppliers.ContainsKey(o.SupplierId.Value)))
            {
                order.SetLoadedSupplier(suppliers[order.SupplierId.Value]);
            }
        }
    }
}
