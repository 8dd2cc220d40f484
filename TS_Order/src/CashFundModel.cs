/*
 * Wraps a ts_DataCashFund record as a bindable model: most setters write straight through to the
 * record, then raise PropertyChanged and mark the model dirty. Saving and deleting are handed to
 * the injected ICashFundService, which receives this model itself. Computed properties compare the
 * total value of the fund's positions with the total price of its orders' positions. Members that
 * read the record need the two-argument constructor, since the one-argument one leaves it null.
 */
namespace Jalbeno.Order
{
    using Jalbeno.DataClasses;
    using Jalbeno.DataClasses.Budget;
    using Jalbeno.DataClasses.Security;
    using Jalbeno.Framework;
    using Jalbeno.Framework.Annotations;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;

    public class CashFundModel : IDataClass, INotifyPropertyChanged
    {
        #region Readonly & Static Fields

        private readonly ts_DataCashFund m_cashFund;
        private ICashFundService m_cashFundService;

        #endregion Readonly & Static Fields

        #region Constructors and Destructors

        /// <summary>
        /// Leaves m_cashFund null, so any property that reads the record would fail until one is
        /// supplied.
        /// </summary>
        public CashFundModel(ICashFundService cashFundService)
        {
            this.m_cashFundService = cashFundService;
        }

        public CashFundModel(ts_DataCashFund cashFund, ICashFundService cashFundService)
        {
            this.m_cashFund = cashFund;
            this.m_cashFundService = cashFundService;
        }

        #endregion Constructors and Destructors

        #region Public Events

        public event EventHandler Saved;

        #endregion Public Events

        #region Public Properties

        public string CashFundNumber
        {
            get { return this.m_cashFund.CashFundNumber; }
        }

        public string Description
        {
            get { return this.m_cashFund.Description; }
            set
            {
                this.m_cashFund.Description = value;
                this.OnPropertyChanged("Description");
            }
        }

        public DateTime? OpenedOn
        {
            get { return this.m_cashFund.OpenedOn; }
            set
            {
                this.m_cashFund.OpenedOn = value;
                this.OnPropertyChanged("OpenedOn");
            }
        }
        public DateTime? ClosedOn
        {
            get { return this.m_cashFund.ClosedOn; }
            set
            {
                this.m_cashFund.ClosedOn = value;
                this.OnPropertyChanged("ClosedOn");
            }
        }
        public ts_DataUser UserOwner
        {
            get { return this.m_cashFund.OwnerUser; }
            set
            {
                this.m_cashFund.OwnerUser = value;
                this.OnPropertyChanged("UserOwner");
            }
        }

        public ts_DataCostCenter CostCenter
        {
            get { return this.m_cashFund.CostCenter; }
            set
            {
                this.m_cashFund.CostCenter = value;
                this.OnPropertyChanged("CostCenter");
            }
        }

        public IList<ts_DataCashFundPosition> Positions
        {
            get { return this.m_cashFund.CashFundPositions; }
            set
            {
                this.m_cashFund.CashFundPositions = value;
                this.OnPropertyChanged("Positions");
            }
        }

        public IList<ts_DataOrder> Orders
        {
            get { return this.m_cashFund.Orders; }
            set
            {
                this.m_cashFund.Orders = value;
                this.OnPropertyChanged("Orders");
            }
        }

        /// <summary>
        /// Raises Saved after every service call, whether or not the result reports success; the
        /// caller learns the outcome from the return value and message.
        /// </summary>
        public bool Save(out string message)
        {
            var result = this.Save();
            message = result.Message;
            OnSaved();
            return result.Success;
        }

        public bool IsNew { get { return false; } }
        public bool IsDirty { get; private set; }
        public bool Delete()
        {
            // Passes the model rather than the raw record, so the service decides what deletion
            // means.
            return m_cashFundService.DeleteCashFund(this);
        }

        public void RejectChanges()
        {
        }

        public int CashFundId
        {
            get { return m_cashFund.CashFundId; }
        }

        public ts_DataCashFund CashFund
        {
            get { return m_cashFund; }
        }

        public bool NotClosed
        {
            get { return !Closed; }
        }

        /// <summary>
        /// True as soon as any position has type ToOrder. For example, positions of types [other,
        /// ToOrder] give Closed true and NotClosed false. An empty list gives false.
        /// </summary>
        public bool Closed
        {
            get { return m_cashFund.CashFundPositions.Any(cfp => cfp.CashFundPositionType == CashFundPositionType.ToOrder); }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion Public Properties

        #region Protected Methods

        /// <summary>
        /// Sets IsDirty before notifying, so listeners already see the dirty state. Every setter
        /// that calls this marks the model dirty, even when the value is unchanged.
        /// </summary>
        [NotifyPropertyChangedInvocator]
        protected virtual void OnPropertyChanged([LocalizationRequiredAttribute(false)] string propertyName)
        {
            IsDirty = true;
            var handler = PropertyChanged;
            if (handler != null) {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        protected virtual void OnSaved()
        {
            var handler = Saved;
            if (handler != null) handler(this, EventArgs.Empty);
        }

        #endregion Protected Methods

        #region Methods

        private OperationResult Save()
        {
            return m_cashFundService.SaveCashFund(this);
        }

        /// <summary>
        /// Sums PositionValue across all positions. An empty list yields 0.
        /// </summary>
        public decimal PositionSum
        {
            get
            {
               return Positions.Sum(p => p.PositionValue);
            }
        }

        /// <summary>
        /// Sums the Price of every order position, then adds those sums across all orders, as a
        /// double. Orders with no positions add 0.
        /// </summary>
        public double OrderSum
        {
            get
            {
               return Orders.Sum(o=> o.OrderPositions.Sum(op=>op.Price));
            }
        }

        /// <summary>
        /// Converts the double order total to decimal before subtracting. For example, positions
        /// worth 100.00 and orders whose prices total 30.5 + 20 = 50.5 give 49.5.
        /// </summary>
        public decimal PositionsORdersDiff
        {
            get
            {
                return PositionSum - (decimal) OrderSum;
            }
        }

        /// <summary>
        /// Unlike the other setters, this one does not raise PropertyChanged or set IsDirty, so
        /// bound views and the dirty flag do not see the change.
        /// </summary>
        public bool IsPermanent
        {
            get { return CashFund.IsPermanent; }
            set
            {
                CashFund.IsPermanent = value;
            }
        }
        #endregion
    }
}
