/*
 * Represents one traveller of an order as an editable record. A loaded row keeps only the person
 * number and the order id; the person and order objects are fetched on first access. Setting
 * Traveler or Note marks the object dirty. Save takes the order id from an assigned order, then
 * inserts or updates the row and clears the dirty flag. Delete removes the stored row.
 */
using System;
using System.Data;
using System.Linq;
using Jalbeno.DataClasses.Personal;

namespace Jalbeno.DataClasses.Budget
{
    /// <summary>One row of the table OrderTraveler: a person travelling on a travel expense order, with a note.</summary>
    public class ts_DataOrderTraveler : ts_DataClass, IDataClass
    {
        /// <summary>
        /// The record constructor reads indexes 0 to 3 in this column order.
        /// </summary>
        internal const string SelectSql = "SELECT t.OrderTravelerId, t.OrderId, t.PersNr, t.Note, t.LastModified, t.UserModified FROM OrderTraveler t";

        private int? m_persNr;
        private ts_DataPersonal m_traveler;
        private string m_note;
        private ts_DataOrder m_order;

        /// <summary>
        /// A traveller made in code starts dirty, so IsDirty reports it as unsaved before any edit.
        /// </summary>
        internal ts_DataOrderTraveler(TsDBA connection) : base(connection)
        {
            IsDirty = true;
        }

        internal ts_DataOrderTraveler(TsDBA connection, IDataRecord record) : base(connection, record)
        {
            OrderTravelerId = Field<int>(record, 0);
            OrderId = Field<int>(record, 1);
            m_persNr = Field<int?>(record, 2);
            m_note = Field<string>(record, 3);
        }

        public override int Value
        {
            get { return OrderTravelerId; }
        }

        public int OrderTravelerId { get; private set; }

        public int OrderId { get; private set; }

        public ts_DataOrder Order
        {
            // Loads the order once by OrderId and caches it. When no row matches, the result is
            // null and the query runs again on the next read.
            get { return m_order ?? (m_order = new ts_DataOrder_C(Connection, OrderId).FirstOrDefault()); }
            set
            {
                m_order = value;
                // A null order sets OrderId to 0, which Save rejects as unsaved. Unlike Traveler
                // and Note, this setter leaves IsDirty unchanged.
                OrderId = value == null ? 0 : value.OrderId;
            }
        }

        /// <summary>The travelling person.</summary>
        public ts_DataPersonal Traveler
        {
            get
            {
                // Loads the person only when a number is set and nothing is cached. After a lookup
                // that finds nobody, the field stays null and the next read queries again.
                if (m_traveler == null && m_persNr != null)
                {
                    m_traveler = new ts_DataPersonal_C(Connection, m_persNr.Value).FirstOrDefault();
                }
                return m_traveler;
            }
            set
            {
                m_traveler = value;
                m_persNr = value == null ? (int?)null : value.PersNr;
                IsDirty = true;
            }
        }

        public string Note
        {
            get { return m_note; }
            set
            {
                m_note = value;
                IsDirty = true;
            }
        }

        public bool IsNew
        {
            // Zero is the id of a row not yet inserted; Save replaces it with the id returned by
            // the insert.
            get { return OrderTravelerId == 0; }
        }

        public bool IsDirty { get; private set; }

        /// <summary>Inserts a new row (of a saved order) or updates the existing one; false with the error message when the database refuses.</summary>
        public bool Save(out string message)
        {
            message = null;
            // An assigned order object takes precedence over the stored OrderId, so an order saved
            // after it was assigned passes its new id here.
            if (m_order != null)
            {
                OrderId = m_order.OrderId;
            }
            if (OrderId == 0)
            {
                message = "The order of the traveller is not saved.";
                return false;
            }
            try
            {
                // Both statements below store LastModified and UserModified as they stand after
                // this call.
                Touch();
                if (IsNew)
                {
                    // The insert and the SELECT MAX run as one command. Its scalar result becomes
                    // OrderTravelerId, so IsNew turns false.
                    OrderTravelerId = Convert.ToInt32(Connection.ExecuteScalar(
                        "INSERT INTO OrderTraveler (OrderId, PersNr, Note, LastModified, UserModified) VALUES (@p0, @p1, @p2, @p3, @p4); SELECT MAX(OrderTravelerId) FROM OrderTraveler",
                        OrderId, m_persNr, m_note, LastModified, UserModified.UserName));
                }
                else
                {
                    Connection.ExecuteNonQuery("UPDATE OrderTraveler SET OrderId = @p0, PersNr = @p1, Note = @p2, LastModified = @p3, UserModified = @p4 WHERE OrderTravelerId = @p5",
                        OrderId, m_persNr, m_note, LastModified, UserModified.UserName, OrderTravelerId);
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

        public bool Delete()
        {
            // A row never inserted has nothing to delete; the result is true in both cases.
            if (!IsNew)
            {
                Connection.ExecuteNonQuery("DELETE FROM OrderTraveler WHERE OrderTravelerId = @p0", OrderTravelerId);
            }
            return true;
        }

        /// <summary>Keeps the changed values; the traveller is reloaded to drop them.</summary>
        public void RejectChanges()
        {
        }
    }
}
