using System.Collections.Generic;

namespace Jalbeno.DataClasses.Budget
{
    /// <summary>The positions of an order, ordered by Sort; or one position by its key (a factory of new positions).</summary>
    public class ts_DataOrderPos_C : List<ts_DataOrderPos>
    {
        private readonly TsDBA m_connection;

        public ts_DataOrderPos_C(TsDBA connection, ts_DataOrder order)
        {
            m_connection = connection;
            if (!order.IsNew)
            {
                AddRange(connection.Load(ts_DataOrderPos.SelectSql + " WHERE t.OrderId = @p0 ORDER BY t.Sort, t.OrderPosId", record => new ts_DataOrderPos(connection, record) { Order = order }, order.OrderId));
            }
        }

        public ts_DataOrderPos_C(TsDBA connection, int orderPosId)
        {
            m_connection = connection;
            AddRange(connection.Load(ts_DataOrderPos.SelectSql + " WHERE t.OrderPosId = @p0", record => new ts_DataOrderPos(connection, record), orderPosId));
        }

        /// <summary>A new position, added to the collection and written by its Save.</summary>
        public ts_DataOrderPos GetNew()
        {
            ts_DataOrderPos position = new ts_DataOrderPos(m_connection);
            Add(position);
            return position;
        }
    }
}
