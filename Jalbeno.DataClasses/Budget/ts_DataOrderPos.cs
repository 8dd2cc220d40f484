using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.CompilerServices;
using Jalbeno.DataClasses.Global;

namespace Jalbeno.DataClasses.Budget
{
    /// <summary>
    /// One row of the table OrderPos: a position of an order: quantity at a net unit price less a discount
    /// in percent, taxed at its tax rate; XmlSettings holds the settings of the order type's positions
    /// (those of travel expenses).
    /// </summary>
    public class ts_DataOrderPos : ts_DataClass, IDataClass
    {
        internal const string SelectSql = "SELECT t.OrderPosId, t.OrderId, t.Sort, t.PositionType, t.Description, t.ReferenceNo, t.Quantity, t.NetPrice, t.DiscountPercent, t.TaxId, " +
                                          "t.XmlSettings, t.LastModified, t.UserModified FROM OrderPos t";

        /// <summary>The kinds of positions.</summary>
        public enum PositionTypes
        {
            /// <summary>A position of the order's goods or costs; only these get the order's discounts.</summary>
            Normal = 0,
            /// <summary>A heading line.</summary>
            Title = 1,
            /// <summary>A position that is not part of the offer.</summary>
            OutOfOffer = 2,
            Freight = 3,
            /// <summary>Customs, added after tax and not taxed.</summary>
            Customs = 4
        }

        private ts_DataOrder m_order;
        private int m_sort;
        private PositionTypes m_positionType;
        private string m_description;
        private string m_referenceNo;
        private double m_quantity;
        private double m_netPrice;
        private double m_discountPercent;
        private int? m_taxId;
        private string m_xmlSettings;

        internal ts_DataOrderPos(TsDBA connection) : base(connection)
        {
            IsDirty = true;
        }

        internal ts_DataOrderPos(TsDBA connection, IDataRecord record) : base(connection, record)
        {
            OrderPosId = Field<int>(record, 0);
            OrderId = Field<int>(record, 1);
            m_sort = Field<int>(record, 2);
            m_positionType = Field<PositionTypes>(record, 3);
            m_description = Field<string>(record, 4);
            m_referenceNo = Field<string>(record, 5);
            m_quantity = Field<double>(record, 6);
            m_netPrice = Field<double>(record, 7);
            m_discountPercent = Field<double>(record, 8);
            m_taxId = Field<int?>(record, 9);
            m_xmlSettings = Field<string>(record, 10);
        }

        public override int Value
        {
            get { return OrderPosId; }
        }

        public int OrderPosId { get; private set; }

        public int OrderId { get; private set; }

        /// <summary>The order of the position (loaded on first use when the position was loaded alone).</summary>
        public ts_DataOrder Order
        {
            get { return m_order ?? (m_order = new ts_DataOrder_C(Connection, OrderId).FirstOrDefault()); }
            set
            {
                m_order = value;
                if (value != null)
                {
                    OrderId = value.OrderId;
                }
            }
        }

        /// <summary>The number of the position within the order.</summary>
        public int Sort { get { return m_sort; } set { Set(ref m_sort, value); } }

        public PositionTypes PositionType { get { return m_positionType; } set { Set(ref m_positionType, value); } }

        public string Description { get { return m_description; } set { Set(ref m_description, value); } }

        public string ReferenceNo { get { return m_referenceNo; } set { Set(ref m_referenceNo, value); } }

        public double Quantity { get { return m_quantity; } set { Set(ref m_quantity, value); } }

        /// <summary>The net unit price before the discount.</summary>
        public double NetPrice { get { return m_netPrice; } set { Set(ref m_netPrice, value); } }

        public double DiscountPercent { get { return m_discountPercent; } set { Set(ref m_discountPercent, value); } }

        /// <summary>The tax rate; null for an untaxed position.</summary>
        public ts_DataTaxes Tax
        {
            get { return ts_evt.BasicCache.GetData_C<ts_DataTaxes_C>(ts_BasicData.Taxes).FirstOrDefault(t => t.TaxId == m_taxId); }
            set { Set(ref m_taxId, value == null ? (int?)null : value.TaxId); }
        }

        public string XmlSettings { get { return m_xmlSettings; } set { Set(ref m_xmlSettings, value); } }

        /// <summary>Quantity times net unit price.</summary>
        public double NetPriceTotal
        {
            get { return Quantity * NetPrice; }
        }

        /// <summary>The discount on the net total.</summary>
        public double DiscountValue
        {
            get { return NetPriceTotal * DiscountPercent / 100.0; }
        }

        /// <summary>The net unit price less the discount.</summary>
        public double DiscountUnitNetPrice
        {
            get { return NetPrice - NetPrice * DiscountPercent / 100.0; }
        }

        /// <summary>The net total less the discount.</summary>
        public double DiscountTotalNetPrice
        {
            get { return NetPriceTotal - DiscountValue; }
        }

        /// <summary>The tax on the discounted net total.</summary>
        public double TaxValue
        {
            get { return Tax == null ? 0 : DiscountTotalNetPrice * Tax.SalesTaxValue / 100.0; }
        }

        /// <summary>The gross total: the discounted net total with its tax.</summary>
        public double Price
        {
            get { return DiscountTotalNetPrice + TaxValue; }
        }

        /// <summary>The gross total (<see cref="Price"/>).</summary>
        public double? EndPrice
        {
            get { return Price; }
        }

        public bool IsNew
        {
            get { return OrderPosId == 0; }
        }

        public bool IsDirty { get; private set; }

        public void Save()
        {
            string message;
            Save(out message);
        }

        /// <summary>Inserts a new row (of a saved order) or updates the existing one; false with the error message when the database refuses.</summary>
        public bool Save(out string message)
        {
            message = null;
            if (m_order != null)
            {
                OrderId = m_order.OrderId;
            }
            if (OrderId == 0)
            {
                message = "The order of the position is not saved.";
                return false;
            }
            try
            {
                Touch();
                object[] values = { OrderId, m_sort, m_positionType, m_description, m_referenceNo, m_quantity, m_netPrice, m_discountPercent, m_taxId, m_xmlSettings, LastModified, UserModified.UserName, OrderPosId };
                if (IsNew)
                {
                    OrderPosId = Convert.ToInt32(Connection.ExecuteScalar(
                        "INSERT INTO OrderPos (OrderId, Sort, PositionType, Description, ReferenceNo, Quantity, NetPrice, DiscountPercent, TaxId, XmlSettings, LastModified, UserModified) " +
                        "VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8, @p9, @p10, @p11); SELECT MAX(OrderPosId) FROM OrderPos", values.Take(12).ToArray()));
                }
                else
                {
                    Connection.ExecuteNonQuery(
                        "UPDATE OrderPos SET OrderId = @p0, Sort = @p1, PositionType = @p2, Description = @p3, ReferenceNo = @p4, Quantity = @p5, NetPrice = @p6, " +
                        "DiscountPercent = @p7, TaxId = @p8, XmlSettings = @p9, LastModified = @p10, UserModified = @p11 WHERE OrderPosId = @p12", values);
                }
                IsDirty = false;
                return true;
            }
            catch (System.Data.Common.DbException ex)
            {
                message = ex.Message;
                return false;
            }
        }

        /// <summary>Whether the position was deleted; its order drops it from its positions when they are next read.</summary>
        internal bool IsDeleted { get; private set; }

        /// <summary>Deletes the row; the order's positions drop the position when next read.</summary>
        public bool Delete()
        {
            if (!IsNew)
            {
                Connection.ExecuteNonQuery("DELETE FROM OrderPos WHERE OrderPosId = @p0", OrderPosId);
            }
            IsDeleted = true;
            return true;
        }

        /// <summary>Keeps the changed values; the position is reloaded to drop them.</summary>
        public void RejectChanges()
        {
        }

        private void Set<T>(ref T field, T value, [CallerMemberName] string propertyName = null)
        {
            if (!EqualityComparer<T>.Default.Equals(field, value))
            {
                field = value;
                IsDirty = true;
            }
        }
    }
}
