/*
 * Wraps an order for the order views: nearly every property reads and writes the wrapped order
 * directly, so the model keeps no copies of the order's values and always shows its current state.
 * The constructor forwards every PropertyChanged of the order under the same property name. The
 * only state of its own is the budget model, built on first use, whose setter writes the budget
 * back into the order and raises its own change. Prices are computed on each read by a new
 * OrderPriceCalculator.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using Jalbeno.Core;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Budget;
using Jalbeno.DataClasses.CostManagement;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Personal;
using Jalbeno.Dispo.Budget;

namespace Jalbeno.Order
{
    /// <summary>
    /// An order as the order views show and edit it: the order's data, its budget as a budget model, and
    /// its sums; changes of the order are raised as PropertyChanged with the order's property names.
    /// </summary>
    public class OrderModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Never replaced, so every edit made through this model lands on this order.
        /// </summary>
        private readonly ts_DataOrder m_order;
        private readonly IOrderService m_orderService;
        /// <summary>
        /// Built on first read from the order's budget and then kept; after that only the
        /// BudgetModel setter replaces it.
        /// </summary>
        private BudgetPositionModel m_budgetModel;

        public OrderModel(ts_DataOrder order, IOrderService orderService)
        {
            m_order = order;
            m_orderService = orderService;
            // The order holds this handler and, through it, this model, so the model lives at
            // least as long as the order.
            m_order.PropertyChanged += (sender, e) => OnPropertyChanged(e.PropertyName);
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public ts_DataOrder Order
        {
            get { return m_order; }
        }

        public int OrderId
        {
            get { return m_order.OrderId; }
        }

        public string OrderNumber
        {
            get { return m_order.OrderNumber; }
            set { m_order.OrderNumber = value; }
        }

        public OrderType OrderType
        {
            get { return m_order.OrderType; }
        }

        public DateTime OrderDate
        {
            get { return m_order.OrderDate; }
            set { m_order.OrderDate = value; }
        }

        public string Note
        {
            get { return m_order.Note; }
            set { m_order.Note = value; }
        }

        public string InternalNote
        {
            get { return m_order.InternalNote; }
            set { m_order.InternalNote = value; }
        }

        public string PublicNote
        {
            get { return m_order.PublicNote; }
            set { m_order.PublicNote = value; }
        }

        public string CallOfTender
        {
            get { return m_order.CallOfTender; }
            set { m_order.CallOfTender = value; }
        }

        public string QuoteNo
        {
            get { return m_order.QuoteNo; }
            set { m_order.QuoteNo = value; }
        }

        public DateTime? QuoteDate
        {
            get { return m_order.QuoteDate; }
            set { m_order.QuoteDate = value; }
        }

        public string DeliveryAddress
        {
            get { return m_order.DeliveryAddress; }
            set { m_order.DeliveryAddress = value; }
        }

        public DateTime? DelivaryUntilDate
        {
            get { return m_order.DelivaryUntilDate; }
            set { m_order.DelivaryUntilDate = value; }
        }

        public string ConditionsOfPayment
        {
            get { return m_order.ConditionsOfPayment; }
            set { m_order.ConditionsOfPayment = value; }
        }

        public ts_DataCurrency Currency
        {
            get { return m_order.Currency; }
            set { m_order.Currency = value; }
        }

        public double CurrencyRate
        {
            get { return m_order.CurrencyRate; }
            set { m_order.CurrencyRate = value; }
        }

        public DeliveryStatus DeliveryStatus
        {
            get { return m_order.DeliveryStatus; }
            set { m_order.DeliveryStatus = value; }
        }

        public PaymentStatus PaymentStatus
        {
            get { return m_order.PaymentStatus; }
            set { m_order.PaymentStatus = value; }
        }

        public ts_DataOrderApprovalStatus OrderApprovalStatus
        {
            get { return m_order.OrderApprovalStatus; }
            set { m_order.OrderApprovalStatus = value; }
        }

        public bool InvoiceFollows
        {
            get { return m_order.InvoiceFollows; }
            set { m_order.InvoiceFollows = value; }
        }

        public bool IsCanceled
        {
            get { return m_order.IsCanceled; }
        }

        /// <summary>Whether the order is cancelled, as the detail view's check box edits it.</summary>
        public bool IsConsistent
        {
            get { return m_order.IsCanceled; }
            set { m_order.IsCanceled = value; }
        }

        public double DiscountPercent
        {
            get { return m_order.DiscountPercent; }
            set { m_order.DiscountPercent = value; }
        }

        public double CashDiscountPercent
        {
            get { return m_order.CashDiscountPercent; }
            set { m_order.CashDiscountPercent = value; }
        }

        public int AccountancyPrintCount
        {
            get { return m_order.AccountancyPrintCount; }
        }

        public ts_DataPersonal Supplier
        {
            get { return m_order.Supplier; }
            set { m_order.Supplier = value; }
        }

        public ts_DataCostCenter CostCenter
        {
            get { return m_order.CostCenter; }
            set { m_order.CostCenter = value; }
        }

        public ts_DataCostUnit CostUnit
        {
            get { return m_order.CostUnit; }
            set { m_order.CostUnit = value; }
        }

        public ts_DataCostTypes CostType
        {
            get { return m_order.CostType; }
            set { m_order.CostType = value; }
        }

        public ts_DataBudgetItem BudgetItem
        {
            get { return m_order.BudgetItem; }
            set { m_order.BudgetItem = value; }
        }

        /// <summary>The budget of the order as a budget model; null without budget.</summary>
        public BudgetPositionModel BudgetModel
        {
            get
            {
                // Without a budget nothing is cached, so a later read tries again and builds the
                // model once the order has a budget.
                if (m_budgetModel == null && m_order.Budget != null)
                {
                    m_budgetModel = new BudgetPositionModel(m_order.Budget);
                }
                return m_budgetModel;
            }
            set
            {
                m_budgetModel = value;
                // Setting null clears the order's budget as well.
                m_order.Budget = value == null ? null : value.Budget;
                // Views bound to BudgetModel learn of the replacement through this event.
                OnPropertyChanged("BudgetModel");
            }
        }

        /// <summary>Where the order is booked: cost centre, cost type, cost unit and budget account.</summary>
        public string Accounting
        {
            // Null parts are skipped and the rest are joined by their string form. For example,
            // with only a cost centre and a budget item set, the text is those two separated by "
            // / "; with none set, it is empty.
            get { return string.Join(" / ", new object[] { CostCenter, CostType, CostUnit, BudgetItem }.Where(o => o != null)); }
        }

        public IList<ts_DataOrderPos> OrderPositions
        {
            get { return m_order.OrderPositions; }
            set { m_order.OrderPositions = value; }
        }

        public IList<ts_DataOrderTraveler> Travelers
        {
            get { return m_order.Travelers; }
        }

        /// <summary>The net sum of the taxed positions after discounts.</summary>
        public double NetPrice
        {
            // Each read builds a new calculator from the order's current positions, so the sum is
            // never stale but costs a full calculation.
            get { return new OrderPriceCalculator(m_order).TaxPositionList.Sum(t => t.SumNetPrice); }
        }

        public double EndPrice
        {
            get { return new OrderPriceCalculator(m_order).EndPrice; }
        }

        /// <summary>The total price with the order's currency, e.g. "109.72 USD".</summary>
        public string EndPriceWithCurrency
        {
            // N2 formats by the current culture, e.g. 1234.5 gives "1,234.50" in en-US; without a
            // currency, Trim removes the trailing space and only the number remains.
            get { return (EndPrice.ToString("N2") + " " + (Currency == null ? string.Empty : Currency.CurrencyName)).Trim(); }
        }

        /// <summary>The total price converted at the order's currency rate.</summary>
        public double EndPriceInLocalCurrency
        {
            // For example, an end price of 100 at a rate of 1.1 gives 110, and a rate of 0 gives
            // 0.
            get { return EndPrice * CurrencyRate; }
        }

        /// <summary>The user who created the order.</summary>
        public string Creator
        {
            // Empty when the order has no creating user.
            get { return m_order.UserCreate == null ? string.Empty : m_order.UserCreate.FullUserName; }
        }

        public override string ToString()
        {
            // Order number and supplier name; either may be missing, and Trim removes the space
            // left over, e.g. only the number remains.
            return string.Format(CultureInfo.CurrentCulture, "{0} {1}", OrderNumber, Supplier == null ? string.Empty : Supplier.Fullname).Trim();
        }

        protected virtual void OnPropertyChanged(string propertyName)
        {
            // Copying the handler first means a subscriber that leaves between the check and the
            // call cannot cause a call on null.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
