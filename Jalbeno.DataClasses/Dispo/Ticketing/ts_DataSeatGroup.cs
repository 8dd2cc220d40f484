/*
 * Maps one SeatGroup row to a read-only object, reading the columns by position in SelectSql's
 * order. Value returns SeatingGroupId as the row's key, and SeatingPlanId names the seating plan
 * the group belongs to.
 */
using System;
using System.Data;

namespace Jalbeno.DataClasses.Dispo.Ticketing
{
    /// <summary>One row of the table SeatGroup: a group of seats of a seating plan.</summary>
    public class ts_DataSeatGroup : ts_DataClass
    {
        /// <summary>
        /// The constructor reads indexes 0 to 4 in this column order.
        /// </summary>
        internal const string SelectSql = "SELECT t.SeatingGroupId, t.SeatingPlanId, t.Name, t.OrderNo, t.IsInactive, t.LastModified, t.UserModified FROM SeatGroup t";

        internal ts_DataSeatGroup(TsDBA connection, IDataRecord record) : base(connection, record)
        {
            SeatingGroupId = Field<int>(record, 0);
            SeatingPlanId = Field<int>(record, 1);
            Name = Field<string>(record, 2);
            OrderNo = Field<int>(record, 3);
            IsInactive = Field<bool>(record, 4);
        }

        public override int Value
        {
            get { return SeatingGroupId; }
        }

        public int SeatingGroupId { get; private set; }

        public int SeatingPlanId { get; private set; }

        public string Name { get; private set; }

        public int OrderNo { get; private set; }

        /// <summary>
        /// Only code within the assembly can read this flag.
        /// </summary>
        internal bool IsInactive { get; private set; }
    }
}
