using System.Collections.Generic;

namespace Jalbeno.DataClasses
{
    /// <summary>The attachments of an order, ordered by Sort (a factory of new attachments).</summary>
    public class ts_DataOrderAttachment_C : List<ts_DataOrderAttachment>
    {
        private readonly TsDBA m_connection;

        public ts_DataOrderAttachment_C(TsDBA connection, int orderId)
        {
            m_connection = connection;
            AddRange(connection.Load(ts_DataOrderAttachment.SelectSql + " WHERE t.OrderId = @p0 ORDER BY t.Sort", record => new ts_DataOrderAttachment(connection, record), orderId));
        }

        /// <summary>A new attachment, added to the collection and written by its Save.</summary>
        public ts_DataOrderAttachment GetNew()
        {
            ts_DataOrderAttachment attachment = new ts_DataOrderAttachment(m_connection);
            Add(attachment);
            return attachment;
        }
    }
}
