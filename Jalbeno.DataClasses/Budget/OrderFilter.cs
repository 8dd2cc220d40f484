/*
 * Turns the criteria that are set into SQL conditions on the order table alias t, all collected in
 * one SqlWhere by ToWhere; criteria left null or empty add nothing. References compare by id,
 * lists go to AddIn with their ids, and texts become lower-cased LIKE patterns wrapped in %.
 * Several criteria use subqueries on related tables. The filter only holds values and runs no
 * query itself.
 */
using System.Collections.Generic;
using System.Linq;
using Jalbeno.DataClasses.CostManagement;
using Jalbeno.DataClasses.Personal;
using Jalbeno.DataClasses.Security;
using Jalbeno.Framework.Tools;

namespace Jalbeno.DataClasses.Budget
{
    /// <summary>
    /// Selects orders for ts_DataOrder_C: each criterion set narrows the orders (texts match in part,
    /// ignoring case; the period is the order date; a list matches any of its entries).
    /// </summary>
    public class OrderFilter
    {
        public ts_DataPersonal Supplier { get; set; }

        public ts_DataUser Creator { get; set; }

        public IList<ts_DataCostCenter> CostCenters { get; set; }

        public Zeitraum? Period { get; set; }

        public IList<ts_DataCostTypes> CostTypes { get; set; }

        public ts_DataCostUnit CostUnit { get; set; }

        /// <summary>Part of the order's note (its subject).</summary>
        public string Subject { get; set; }

        public string OrderNo { get; set; }

        /// <summary>Part of the order number, the notes or (with TextSearchInPositions) a position's text.</summary>
        public string SearchText { get; set; }

        public bool TextSearchInPositions { get; set; }

        public IList<ts_DataOrderApprovalStatus> OrderApprovalStatus { get; set; }

        public ts_DataPersonal Traveler { get; set; }

        public string CashFundNumber { get; set; }

        public DeliveryStatus? DeliveryStatus { get; set; }

        public PaymentStatus? PaymentStatus { get; set; }

        /// <summary>The budgets of which the orders are booked on one.</summary>
        public IList<ts_DataBudget> Budgets { get; set; }

        /// <summary>True: only orders printed for the accountancy; false: only those not printed; null: all.</summary>
        public bool? OnlyAccountancyPrinted { get; set; }

        /// <summary>
        /// Conditions are added in the order the properties are listed; each value goes to SqlWhere
        /// as the argument for a {0} or {1} placeholder instead of being written into the SQL text.
        /// </summary>
        internal SqlWhere ToWhere()
        {
            SqlWhere where = new SqlWhere();
            if (Supplier != null)
            {
                where.Add("t.SupplierId = {0}", Supplier.PersNr);
            }
            if (Creator != null)
            {
                where.Add("t.UserCreate = {0}", Creator.UserName);
            }
            if (CostCenters != null)
            {
                where.AddIn("t.CostCenterId", CostCenters.Select(c => c.CostCenterId));
            }
            // The end is compared as less than the day after it, so orders at any time on the last
            // day count; a period equal to ts_DateTime.BaseDatePeriod adds no condition, just like
            // a null one.
            if (Period != null && !Period.Value.Equals(ts_DateTime.BaseDatePeriod))
            {
                where.Add("t.OrderDate >= {0} AND t.OrderDate < {1}", Period.Value.Start.Date, ts_DataClass.DayAfter(Period.Value.End));
            }
            if (CostTypes != null)
            {
                where.AddIn("t.CostTypeId", CostTypes.Select(c => c.CostTypeId));
            }
            if (CostUnit != null)
            {
                where.Add("t.CostUnitId = {0}", CostUnit.CostUnitId);
            }
            AddLike(where, "t.Note", Subject);
            AddLike(where, "t.OrderNumber", OrderNo);
            if (!string.IsNullOrEmpty(SearchText))
            {
                // One pattern fills every {0}, so the same text is searched in the number and in
                // all three note columns, and also in position descriptions when
                // TextSearchInPositions is set; TextSearchInPositions on its own adds nothing.
                string pattern = "%" + SearchText.ToLowerInvariant() + "%";
                where.Add("LOWER(t.OrderNumber) LIKE {0} OR LOWER(t.Note) LIKE {0} OR LOWER(t.InternalNote) LIKE {0} OR LOWER(t.PublicNote) LIKE {0}" +
                          (TextSearchInPositions ? " OR t.OrderId IN (SELECT p.OrderId FROM OrderPos p WHERE LOWER(p.Description) LIKE {0})" : string.Empty), pattern);
            }
            if (OrderApprovalStatus != null)
            {
                where.AddIn("t.OrderApprovalStatusId", OrderApprovalStatus.Where(s => s != null).Select(s => s.OrderApprovalStatusId));
            }
            if (Traveler != null)
            {
                where.Add("t.OrderId IN (SELECT r.OrderId FROM OrderTraveler r WHERE r.PersNr = {0})", Traveler.PersNr);
            }
            if (!string.IsNullOrEmpty(CashFundNumber))
            {
                where.Add("t.CashFundId IN (SELECT f.CashFundId FROM CashFund f WHERE LOWER(f.CashFundNumber) LIKE {0})", "%" + CashFundNumber.ToLowerInvariant() + "%");
            }
            if (DeliveryStatus != null)
            {
                where.Add("t.DeliveryStatus = {0}", DeliveryStatus.Value);
            }
            if (PaymentStatus != null)
            {
                where.Add("t.PaymentStatus = {0}", PaymentStatus.Value);
            }
            if (Budgets != null)
            {
                where.AddIn("t.BudgetId", Budgets.Select(b => b.BudgetId));
            }
            if (OnlyAccountancyPrinted != null)
            {
                where.AddRaw(OnlyAccountancyPrinted.Value ? "t.AccountancyPrintCount > 0" : "t.AccountancyPrintCount = 0");
            }
            return where;
        }

        /// <summary>
        /// Example: column t.Note with text Abc adds LOWER(t.Note) LIKE with the argument %abc%;
        /// null or empty text adds no condition.
        /// </summary>
        private static void AddLike(SqlWhere where, string column, string text)
        {
            if (!string.IsNullOrEmpty(text))
            {
                where.Add("LOWER(" + column + ") LIKE {0}", "%" + text.ToLowerInvariant() + "%");
            }
        }
    }
}
