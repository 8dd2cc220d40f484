/*
 * Maps one Orders row to an editable object and writes it back. The record constructor reads
 * columns by their position in SelectSql. Every editable property goes through Set, which records
 * the property name and raises PropertyChanged; IsDirty reads that record. Currency, cost center,
 * approval status and similar data are looked up in ts_evt.BasicCache on each read, while
 * supplier, budget and cash fund are queried once and kept. Positions and travellers load on first
 * read. Save writes the order row first, then deletes child rows missing from the lists, saves the
 * rest, and only then clears the changed names.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Data;
using System.Linq;
using System.Runtime.CompilerServices;
using Jalbeno.DataClasses.CostManagement;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Personal;
using Jalbeno.DataClasses.Security;

namespace Jalbeno.DataClasses.Budget
{
    /// <summary>
    /// One row of the table Orders: an order (material, travel expense or cash fund order) to a supplier,
    /// booked on a budget, cost centre, cost type and cost unit, with its approval, delivery and payment
    /// status; its positions and travellers load on first use and are written with the order.
    /// </summary>
    public class ts_DataOrder : ts_DataClass, IDataClass, INotifyPropertyChanged
    {
        /// <summary>
        /// Indices 0 to 31 in the record constructor follow this column order; LastModified and
        /// UserModified at the end are not read there.
        /// </summary>
        internal const string SelectSql = "SELECT t.OrderId, t.OrderType, t.OrderNumber, t.OrderDate, t.DelivaryUntilDate, t.DeliveryAddress, t.Note, t.InternalNote, t.PublicNote, " +
                                          "t.CallOfTender, t.QuoteNo, t.QuoteDate, t.DeliveryStatus, t.PaymentStatus, t.OrderApprovalStatusId, t.CurrencyId, t.CurrencyRate, " +
                                          "t.ConditionsOfPayment, t.SupplierId, t.DiscountPercent, t.CashDiscountPercent, t.AccountancyPrintCount, t.InvoiceFollows, t.IsCanceled, " +
                                          "t.BudgetId, t.BudgetItemId, t.CostCenterId, t.CostUnitId, t.CostTypeId, t.CashFundId, t.CreateAt, t.UserCreate, t.LastModified, t.UserModified FROM Orders t";

        private const string Columns = "OrderType, OrderNumber, OrderDate, DelivaryUntilDate, DeliveryAddress, Note, InternalNote, PublicNote, CallOfTender, QuoteNo, QuoteDate, " +
                                       "DeliveryStatus, PaymentStatus, OrderApprovalStatusId, CurrencyId, CurrencyRate, ConditionsOfPayment, SupplierId, DiscountPercent, " +
                                       "CashDiscountPercent, AccountancyPrintCount, InvoiceFollows, IsCanceled, BudgetId, BudgetItemId, CostCenterId, CostUnitId, CostTypeId, " +
                                       "CashFundId, CreateAt, UserCreate, LastModified, UserModified";

        /// <summary>
        /// Filled by Set and emptied only by a successful Save; a name stays even when its value is
        /// later set back.
        /// </summary>
        private readonly HashSet<string> m_changedProperties = new HashSet<string>();
        private OrderType m_orderType;
        private string m_orderNumber;
        private DateTime m_orderDate;
        private DateTime? m_delivaryUntilDate;
        private string m_deliveryAddress;
        private string m_note;
        private string m_internalNote;
        private string m_publicNote;
        private string m_callOfTender;
        private string m_quoteNo;
        private DateTime? m_quoteDate;
        private DeliveryStatus m_deliveryStatus;
        private PaymentStatus m_paymentStatus;
        private int? m_orderApprovalStatusId;
        private int? m_currencyId;
        private double m_currencyRate;
        private string m_conditionsOfPayment;
        private int? m_supplierId;
        private double m_discountPercent;
        private double m_cashDiscountPercent;
        private int m_accountancyPrintCount;
        private bool m_invoiceFollows;
        private bool m_isCanceled;
        private int? m_budgetId;
        private int? m_budgetItemId;
        private int? m_costCenterId;
        private int? m_costUnitId;
        private int? m_costTypeId;
        private int? m_cashFundId;
        /// <summary>
        /// Loaded on the first read of Supplier, or handed in by SetLoadedSupplier or by the
        /// setter.
        /// </summary>
        private ts_DataPersonal m_supplier;
        private ts_DataBudget m_budget;
        private ts_DataCashFund m_cashFund;
        /// <summary>
        /// Null until the first read for a loaded order, which keeps Save from touching child rows
        /// that were never loaded.
        /// </summary>
        private IList<ts_DataOrderPos> m_orderPositions;
        private IList<ts_DataOrderTraveler> m_travelers;
        /// <summary>
        /// Ids of the positions as last loaded or saved; Save deletes those that are no longer in
        /// the list.
        /// </summary>
        private List<int> m_savedPositionIds = new List<int>();
        private List<int> m_savedTravelerIds = new List<int>();

        /// <summary>
        /// A new order starts with OrderId 0, today's date, rate 1 and empty child lists, so it
        /// passes Validate, and Save writes any children added before the first save.
        /// </summary>
        internal ts_DataOrder(TsDBA connection) : base(connection)
        {
            m_orderDate = DateTime.Today;
            m_currencyRate = 1;
            m_orderPositions = new List<ts_DataOrderPos>();
            m_travelers = new List<ts_DataOrderTraveler>();
        }

        /// <summary>
        /// A loaded order leaves m_orderPositions and m_travelers null, so they load on first read.
        /// </summary>
        internal ts_DataOrder(TsDBA connection, IDataRecord record) : base(connection, record)
        {
            OrderId = Field<int>(record, 0);
            m_orderType = Field<OrderType>(record, 1);
            m_orderNumber = Field<string>(record, 2);
            m_orderDate = Field<DateTime>(record, 3);
            m_delivaryUntilDate = Field<DateTime?>(record, 4);
            m_deliveryAddress = Field<string>(record, 5);
            m_note = Field<string>(record, 6);
            m_internalNote = Field<string>(record, 7);
            m_publicNote = Field<string>(record, 8);
            m_callOfTender = Field<string>(record, 9);
            m_quoteNo = Field<string>(record, 10);
            m_quoteDate = Field<DateTime?>(record, 11);
            m_deliveryStatus = Field<DeliveryStatus>(record, 12);
            m_paymentStatus = Field<PaymentStatus>(record, 13);
            m_orderApprovalStatusId = Field<int?>(record, 14);
            m_currencyId = Field<int?>(record, 15);
            m_currencyRate = Field<double>(record, 16);
            m_conditionsOfPayment = Field<string>(record, 17);
            m_supplierId = Field<int?>(record, 18);
            m_discountPercent = Field<double>(record, 19);
            m_cashDiscountPercent = Field<double>(record, 20);
            m_accountancyPrintCount = Field<int>(record, 21);
            m_invoiceFollows = Field<bool>(record, 22);
            m_isCanceled = Field<bool>(record, 23);
            m_budgetId = Field<int?>(record, 24);
            m_budgetItemId = Field<int?>(record, 25);
            m_costCenterId = Field<int?>(record, 26);
            m_costUnitId = Field<int?>(record, 27);
            m_costTypeId = Field<int?>(record, 28);
            m_cashFundId = Field<int?>(record, 29);
            CreateAt = Field<DateTime?>(record, 30);
            string userCreate = Field<string>(record, 31);
            // A null or empty user name leaves UserCreate null, so PersonCreate is null too.
            UserCreate = string.IsNullOrEmpty(userCreate) ? null : new ts_DataUser(userCreate);
        }

        public override int Value
        {
            get { return OrderId; }
        }

        public int OrderId { get; private set; }

        /// <summary>
        /// Each setter goes through Set, so assigning the current value marks nothing and raises no
        /// event.
        /// </summary>
        public OrderType OrderType { get { return m_orderType; } set { Set(ref m_orderType, value); } }

        public string OrderNumber { get { return m_orderNumber; } set { Set(ref m_orderNumber, value); } }

        public DateTime OrderDate { get { return m_orderDate; } set { Set(ref m_orderDate, value); } }

        public DateTime? DelivaryUntilDate { get { return m_delivaryUntilDate; } set { Set(ref m_delivaryUntilDate, value); } }

        public string DeliveryAddress { get { return m_deliveryAddress; } set { Set(ref m_deliveryAddress, value); } }

        public string Note { get { return m_note; } set { Set(ref m_note, value); } }

        public string InternalNote { get { return m_internalNote; } set { Set(ref m_internalNote, value); } }

        public string PublicNote { get { return m_publicNote; } set { Set(ref m_publicNote, value); } }

        public string CallOfTender { get { return m_callOfTender; } set { Set(ref m_callOfTender, value); } }

        public string QuoteNo { get { return m_quoteNo; } set { Set(ref m_quoteNo, value); } }

        public DateTime? QuoteDate { get { return m_quoteDate; } set { Set(ref m_quoteDate, value); } }

        public DeliveryStatus DeliveryStatus { get { return m_deliveryStatus; } set { Set(ref m_deliveryStatus, value); } }

        public PaymentStatus PaymentStatus { get { return m_paymentStatus; } set { Set(ref m_paymentStatus, value); } }

        public int? OrderApprovalStatusId { get { return m_orderApprovalStatusId; } set { Set(ref m_orderApprovalStatusId, value); } }

        public ts_DataOrderApprovalStatus OrderApprovalStatus
        {
            get { return ts_evt.BasicCache.GetData_C<ts_DataOrderApprovalStatus_C>(ts_BasicData.OrderApprovalStatus).FirstOrDefault(s => s.OrderApprovalStatusId == m_orderApprovalStatusId); }
            // Assigning through OrderApprovalStatusId records that name, not OrderApprovalStatus,
            // in ChangedProperties; null clears the id.
            set { OrderApprovalStatusId = value == null ? (int?)null : value.OrderApprovalStatusId; }
        }

        public int? CurrencyId { get { return m_currencyId; } set { Set(ref m_currencyId, value); } }

        public ts_DataCurrency Currency
        {
            // Null when the id is null or is not in the cached currency list.
            get { return ts_evt.BasicCache.GetData_C<ts_DataCurrency_C>(ts_BasicData.Currency).FirstOrDefault(c => c.CurrencyId == m_currencyId); }
            set { CurrencyId = value == null ? (int?)null : value.CurrencyId; }
        }

        public double CurrencyRate { get { return m_currencyRate; } set { Set(ref m_currencyRate, value); } }

        public string ConditionsOfPayment { get { return m_conditionsOfPayment; } set { Set(ref m_conditionsOfPayment, value); } }

        /// <summary>
        /// Reads the supplier from the database once per order through ts_DataPersonal_C and keeps
        /// it; the setter stores the object and its PersNr, and the change is recorded as Supplier.
        /// </summary>
        public ts_DataPersonal Supplier
        {
            get
            {
                if (m_supplier == null && m_supplierId != null)
                {
                    m_supplier = new ts_DataPersonal_C(Connection, m_supplierId.Value).FirstOrDefault();
                }
                return m_supplier;
            }
            set
            {
                m_supplier = value;
                Set(ref m_supplierId, value == null ? (int?)null : value.PersNr);
            }
        }

        public double DiscountPercent { get { return m_discountPercent; } set { Set(ref m_discountPercent, value); } }

        public double CashDiscountPercent { get { return m_cashDiscountPercent; } set { Set(ref m_cashDiscountPercent, value); } }

        /// <summary>How often the order was printed for the accountancy.</summary>
        public int AccountancyPrintCount { get { return m_accountancyPrintCount; } set { Set(ref m_accountancyPrintCount, value); } }

        public bool InvoiceFollows { get { return m_invoiceFollows; } set { Set(ref m_invoiceFollows, value); } }

        public bool IsCanceled { get { return m_isCanceled; } set { Set(ref m_isCanceled, value); } }

        /// <summary>
        /// Works like Supplier: queried by id once and kept, and the setter records the change
        /// under Budget.
        /// </summary>
        public ts_DataBudget Budget
        {
            get
            {
                if (m_budget == null && m_budgetId != null)
                {
                    m_budget = new ts_DataBudget_C(Connection, m_budgetId.Value).FirstOrDefault();
                }
                return m_budget;
            }
            set
            {
                m_budget = value;
                Set(ref m_budgetId, value == null ? (int?)null : value.BudgetId);
            }
        }

        /// <summary>
        /// Read-only; the id changes through the Budget setter.
        /// </summary>
        public int? BudgetId
        {
            get { return m_budgetId; }
        }

        public ts_DataBudgetItem BudgetItem
        {
            get { return ts_evt.BasicCache.GetData_C<ts_DataBudgetItem_C>(ts_BasicData.BudgetItem).FirstOrDefault(b => b.BudgetItemId == m_budgetItemId); }
            set { Set(ref m_budgetItemId, value == null ? (int?)null : value.BudgetItemId); }
        }

        /// <summary>
        /// Validate below does not check this attribute, which applies only where DataAnnotations
        /// validation runs; the setter records the change under CostCenterId.
        /// </summary>
        [Required]
        public ts_DataCostCenter CostCenter
        {
            get { return ts_evt.BasicCache.GetData_C<ts_DataCostCenter_C>(ts_BasicData.CostCenter).FirstOrDefault(c => c.CostCenterId == m_costCenterId); }
            set { CostCenterId = value == null ? (int?)null : value.CostCenterId; }
        }

        public int? CostCenterId { get { return m_costCenterId; } set { Set(ref m_costCenterId, value); } }

        public ts_DataCostUnit CostUnit
        {
            get { return ts_evt.BasicCache.GetData_C<ts_DataCostUnit_C>(ts_BasicData.CostUnit).FirstOrDefault(c => c.CostUnitId == m_costUnitId); }
            // The setter writes the id directly, so the name recorded is CostUnit.
            set { Set(ref m_costUnitId, value == null ? (int?)null : value.CostUnitId); }
        }

        [Required]
        public ts_DataCostTypes CostType
        {
            get { return ts_evt.BasicCache.GetData_C<ts_DataCostTypes_C>(ts_BasicData.CostType).FirstOrDefault(c => c.CostTypeId == m_costTypeId); }
            set { Set(ref m_costTypeId, value == null ? (int?)null : value.CostTypeId); }
        }

        /// <summary>The cash fund an order of it is paid from; null for other orders.</summary>
        public int? CashFundId
        {
            get { return m_cashFundId; }
            set
            {
                // A kept fund that no longer matches the id is dropped, so CashFund loads the new
                // one; for example, with fund 5 kept, setting 7 or null clears it.
                if (m_cashFund != null && m_cashFund.CashFundId != value)
                {
                    m_cashFund = null;
                }
                Set(ref m_cashFundId, value);
            }
        }

        /// <summary>
        /// No setter; the fund is chosen through CashFundId and read from the database once per id.
        /// </summary>
        public ts_DataCashFund CashFund
        {
            get
            {
                if (m_cashFund == null && m_cashFundId != null)
                {
                    m_cashFund = new ts_DataCashFund_C(Connection, m_cashFundId.Value).FirstOrDefault();
                }
                return m_cashFund;
            }
        }

        /// <summary>
        /// Set by the record constructor, or by the first Save of a new order.
        /// </summary>
        public DateTime? CreateAt { get; private set; }

        /// <summary>The user who created the order.</summary>
        public ts_DataUser UserCreate { get; private set; }

        /// <summary>The person of the user who created the order.</summary>
        public ts_DataPersonal PersonCreate
        {
            get { return UserCreate == null ? null : UserCreate.PersObject; }
        }

        /// <summary>The person of the user who changed the order last.</summary>
        public ts_DataPersonal PersonModified
        {
            get { return UserModified == null ? null : UserModified.PersObject; }
        }

        /// <summary>"Created {date} {user}".</summary>
        public string CreateInfo
        {
            // Format g gives the culture's short date and time; the result is an empty string
            // while CreateAt is null, as for an order not yet saved.
            get { return CreateAt == null ? string.Empty : string.Format("{0:g} {1}", CreateAt.Value, UserCreate); }
        }

        /// <summary>"{date} {user}" of the last change.</summary>
        public string ModifiedInfo
        {
            get { return LastModifiedValue == null ? string.Empty : string.Format("{0:g} {1}", LastModified, UserModified); }
        }

        /// <summary>The positions, ordered by Sort (deleted positions are dropped).</summary>
        public IList<ts_DataOrderPos> OrderPositions
        {
            // Loads on the first read and records the loaded ids. Every read also removes
            // positions flagged IsDeleted, and Save then deletes their rows because their ids are
            // missing from the list.
            get
            {
                if (m_orderPositions == null)
                {
                    m_orderPositions = new ts_DataOrderPos_C(Connection, this);
                    m_savedPositionIds = m_orderPositions.Select(p => p.OrderPosId).ToList();
                }
                // ToList copies the flagged positions first, since removing items from the list
                // while enumerating it would throw.
                foreach (ts_DataOrderPos deleted in m_orderPositions.Where(p => p.IsDeleted).ToList())
                {
                    m_orderPositions.Remove(deleted);
                }
                return m_orderPositions;
            }
            // Replaces the list without resetting the saved ids, so the ids known before still
            // decide which rows Save deletes.
            set { m_orderPositions = value; }
        }

        public IList<ts_DataOrderTraveler> Travelers
        {
            get
            {
                // Travellers have no IsDeleted handling; removing one from this list is what makes
                // Save delete its row.
                if (m_travelers == null)
                {
                    m_travelers = new ts_DataOrderTraveler_C(Connection, this);
                    m_savedTravelerIds = m_travelers.Select(p => p.OrderTravelerId).ToList();
                }
                return m_travelers;
            }
        }

        /// <summary>The names of the properties changed since the order was loaded or saved.</summary>
        public ICollection<string> ChangedProperties
        {
            get { return m_changedProperties; }
        }

        public bool IsNew
        {
            // OrderId stays 0 until Save inserts the row and reads back its id.
            get { return OrderId == 0; }
        }

        public bool IsDirty
        {
            // Only property changes count; adding or removing positions or travellers leaves
            // IsDirty false.
            get { return m_changedProperties.Count > 0; }
        }

        public int? SupplierId
        {
            get { return m_supplierId; }
        }

        /// <summary>
        /// Stores the budget without a query and without going through Set, so nothing is marked as
        /// changed.
        /// </summary>
        internal void SetLoadedBudget(ts_DataBudget budget)
        {
            m_budget = budget;
        }

        internal void SetLoadedSupplier(ts_DataPersonal supplier)
        {
            m_supplier = supplier;
        }

        /// <summary>
        /// Treats the given positions as the stored state: their ids become the baseline for
        /// deletions at the next Save.
        /// </summary>
        internal void SetPositions(IList<ts_DataOrderPos> positions)
        {
            m_orderPositions = positions;
            m_savedPositionIds = positions.Select(p => p.OrderPosId).ToList();
        }

        /// <summary>An order needs an order date and a positive currency rate.</summary>
        public bool Validate(out string message)
        {
            message = string.Empty;
            // Checks stop at the first failure: an order with a date and rate 0 gets only the
            // currency message.
            if (OrderDate == default(DateTime))
            {
                message = "The order has no order date.";
            }
            else if (CurrencyRate <= 0)
            {
                message = "The currency rate must be greater than 0.";
            }
            // True exactly when no message was set.
            return message.Length == 0;
        }

        public void Save()
        {
            string message;
            // Whether saving worked, and the error text, are discarded; callers who need them use
            // the overload.
            Save(out message);
        }

        /// <summary>
        /// Inserts a new row or updates the existing one, then writes the positions and travellers (those
        /// removed from their lists are deleted); false with the error message when the database refuses.
        /// </summary>
        public bool Save(out string message)
        {
            message = null;
            try
            {
                // Touch runs before the values are gathered, so anything it changes is part of the
                // row written.
                Touch();
                if (IsNew)
                {
                    // A new order takes its creation stamp from the modification stamp, so both go
                    // into the same insert.
                    CreateAt = LastModified;
                    UserCreate = UserModified;
                }
                // Same order as Columns; the extra last entry, OrderId, is @p33 in the UPDATE's
                // WHERE clause.
                object[] values =
                {
                    m_orderType, m_orderNumber, m_orderDate, m_delivaryUntilDate, m_deliveryAddress, m_note, m_internalNote, m_publicNote, m_callOfTender, m_quoteNo,
                    m_quoteDate, m_deliveryStatus, m_paymentStatus, m_orderApprovalStatusId, m_currencyId, m_currencyRate, m_conditionsOfPayment, m_supplierId,
                    m_discountPercent, m_cashDiscountPercent, m_accountancyPrintCount, m_invoiceFollows, m_isCanceled, m_budgetId, m_budgetItemId, m_costCenterId,
                    m_costUnitId, m_costTypeId, m_cashFundId, CreateAt, UserCreate == null ? null : UserCreate.UserName, LastModified, UserModified.UserName, OrderId
                };
                // Split and trimmed so that each name can be paired with its @p index.
                string[] columns = Columns.Split(',').Select(c => c.Trim()).ToArray();
                if (IsNew)
                {
                    // The insert uses only the first 33 values, and the id is then read back with
                    // SELECT MAX(OrderId) in the same command.
                    OrderId = Convert.ToInt32(Connection.ExecuteScalar(
                        "INSERT INTO Orders (" + Columns + ") VALUES (" + string.Join(", ", columns.Select((c, i) => "@p" + i)) + "); SELECT MAX(OrderId) FROM Orders",
                        values.Take(columns.Length).ToArray()));
                }
                else
                {
                    // Example: the first pair is OrderType = @p0 and the last is UserModified =
                    // @p32.
                    Connection.ExecuteNonQuery(
                        "UPDATE Orders SET " + string.Join(", ", columns.Select((c, i) => c + " = @p" + i)) + " WHERE OrderId = @p" + columns.Length, values);
                }
                // Positions that were never loaded are neither saved nor deleted.
                if (m_orderPositions != null)
                {
                    // Reading through the getter first drops positions flagged IsDeleted, so their
                    // ids count as removed below.
                    IList<ts_DataOrderPos> positions = OrderPositions;
                    // Example: with saved ids 4, 5 and 6 and only positions 4 and 6 left in the
                    // list, only row 5 is deleted.
                    foreach (int removed in m_savedPositionIds.Except(positions.Select(p => p.OrderPosId)))
                    {
                        Connection.ExecuteNonQuery("DELETE FROM OrderPos WHERE OrderPosId = @p0", removed);
                    }
                    foreach (ts_DataOrderPos position in positions)
                    {
                        // Each position is pointed at this order before saving, which matters for
                        // an order inserted just above.
                        position.Order = this;
                        // The first failing position ends Save with its message; the order row and
                        // the positions saved before it stay written, and the changed names are
                        // kept.
                        if (!position.Save(out message))
                        {
                            return false;
                        }
                    }
                    // The baseline is refreshed only after every position has saved.
                    m_savedPositionIds = positions.Select(p => p.OrderPosId).ToList();
                }
                if (m_travelers != null)
                {
                    // Same removal rule as for positions, matched by OrderTravelerId.
                    foreach (int removed in m_savedTravelerIds.Except(m_travelers.Select(p => p.OrderTravelerId)))
                    {
                        Connection.ExecuteNonQuery("DELETE FROM OrderTraveler WHERE OrderTravelerId = @p0", removed);
                    }
                    foreach (ts_DataOrderTraveler traveler in m_travelers)
                    {
                        traveler.Order = this;
                        if (!traveler.Save(out message))
                        {
                            return false;
                        }
                    }
                    m_savedTravelerIds = m_travelers.Select(p => p.OrderTravelerId).ToList();
                }
                // Cleared only after the order and all loaded children were written.
                m_changedProperties.Clear();
                return true;
            }
            catch (System.Data.Common.DbException ex)
            {
                // Only database exceptions become a message; any other exception leaves Save.
                message = ex.Message;
                return false;
            }
        }

        /// <summary>Deletes the order with its positions, travellers and attachment links.</summary>
        public bool Delete()
        {
            // Child rows go first and the order row last; a new order touches nothing, and the
            // result is always true.
            if (!IsNew)
            {
                Connection.ExecuteNonQuery("DELETE FROM OrderPos WHERE OrderId = @p0", OrderId);
                Connection.ExecuteNonQuery("DELETE FROM OrderTraveler WHERE OrderId = @p0", OrderId);
                Connection.ExecuteNonQuery("DELETE FROM OrderAttachment WHERE OrderId = @p0", OrderId);
                Connection.ExecuteNonQuery("DELETE FROM Orders WHERE OrderId = @p0", OrderId);
            }
            return true;
        }

        /// <summary>Keeps the changed values; the order is reloaded to drop them.</summary>
        public void RejectChanges()
        {
        }

        public override string ToString()
        {
            // Null for an order that has no number yet.
            return OrderNumber;
        }

        /// <summary>Raised with the name of a property whose value changed.</summary>
        public event PropertyChangedEventHandler PropertyChanged;

        private void Set<T>(ref T field, T value, [CallerMemberName] string propertyName = null)
        {
            // Uses the default equality of T, so strings compare by value and nullable values by
            // their content.
            if (!EqualityComparer<T>.Default.Equals(field, value))
            {
                field = value;
                // The name comes from CallerMemberName, that is, the property whose setter called
                // Set.
                m_changedProperties.Add(propertyName);
                // The handler is copied first so that it cannot become null between the check and
                // the call.
                PropertyChangedEventHandler handler = PropertyChanged;
                if (handler != null)
                {
                    handler(this, new PropertyChangedEventArgs(propertyName));
                }
            }
        }
    }
}
