using System.Collections.Generic;

namespace Jalbeno.DataClasses.Budget
{
    /// <summary>The travellers of an order; or one by its key (a factory of new travellers).</summary>
    public class ts_DataOrderTraveler_C : List<ts_DataOrderTraveler>
    {
        private readonly TsDBA m_connection;

        public ts_DataOrderTraveler_C(TsDBA connection, ts_DataOrder order)
        {
            m_connection = connection;
            if (!order.IsNew)
            {
                AddRange(connection.Load(ts_DataOrderTraveler.SelectSql + " WHERE t.OrderId = @p0 ORDER BY t.OrderTravelerId", record => new ts_DataOrderTraveler(connection, record) { Order = order }, order.OrderId));
            }
        }

        public ts_DataOrderTraveler_C(TsDBA connection, int orderTravelerId)
        {
            m_connection = connection;
            AddRange(connection.Load(ts_DataOrderTraveler.SelectSql + " WHERE t.OrderTravelerId = @p0", record => new ts_DataOrderTraveler(connection, record), orderTravelerId));
        }

        /// <summary>A new traveller, added to the collection and written by its Save.</summary>
        public ts_DataOrderTraveler GetNew()
        {
            ts_DataOrderTraveler traveler = new ts_DataOrderTraveler(m_connection);
            Add(traveler);
            return traveler;
        }
    }
}
