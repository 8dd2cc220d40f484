/*
 * Maps rows of the order change log to read-only objects and appends new entries. The constructor
 * reads fields by their position in SelectSql. Add writes a row stamped with the current time and
 * the connection's user name.
 */
using System;
using System.Data;
using Jalbeno.DataClasses.Security;

namespace Jalbeno.DataClasses.Budget
{
    /// <summary>One row of the table OrderHistory: a recorded change of an order (or of one of its positions), by whom and when.</summary>
    public class ts_DataOrderHistory : ts_DataClass
    {
        /// <summary>
        /// The constructor reads indexes 0 to 6 by position, so a column inserted before UserCreate
        /// shifts every later index it reads.
        /// </summary>
        internal const string SelectSql = "SELECT t.OrderHistoryId, t.OrderId, t.OrderPositionId, t.ChangeType, t.ChangeInformation, t.CreateAt, t.UserCreate, t.LastModified, t.UserModified FROM OrderHistory t";

        internal ts_DataOrderHistory(TsDBA connection, IDataRecord record) : base(connection, record)
        {
            OrderHistoryId = Field<int>(record, 0);
            OrderId = Field<int?>(record, 1);
            OrderPositionId = Field<int?>(record, 2);
            ChangeType = Field<OrderHistoryChangeType>(record, 3);
            ChangeInformation = Field<string>(record, 4);
            CreateAt = Field<DateTime>(record, 5);
            // An empty or null user name yields a null UserCreate rather than a user object
            // without a name.
            string user = Field<string>(record, 6);
            UserCreate = string.IsNullOrEmpty(user) ? null : new ts_DataUser(user);
        }

        public override int Value
        {
            get { return OrderHistoryId; }
        }

        public int OrderHistoryId { get; private set; }

        public int? OrderId { get; private set; }

        public int? OrderPositionId { get; private set; }

        public OrderHistoryChangeType ChangeType { get; private set; }

        public string ChangeInformation { get; private set; }

        public DateTime CreateAt { get; private set; }

        public ts_DataUser UserCreate { get; private set; }

        /// <summary>Records a change of the order (or of its position) by the session's user now.</summary>
        public static void Add(TsDBA connection, int? orderId, int? orderPositionId, OrderHistoryChangeType changeType, string changeInformation)
        {
            DateTime now = DateTime.Now;
            // The six arguments map to @p0 to @p5 in order. @p4 and @p5 are each used twice, so
            // CreateAt and LastModified get the same instant, and UserCreate and UserModified get
            // the same user name.
            connection.ExecuteNonQuery("INSERT INTO OrderHistory (OrderId, OrderPositionId, ChangeType, ChangeInformation, CreateAt, UserCreate, LastModified, UserModified) " +
                                       "VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p4, @p5)", orderId, orderPositionId, changeType, changeInformation, now, connection.UserName);
        }
    }
}
