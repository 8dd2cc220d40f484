/*
 * Maps one SeatingPlan row to a read-only object, reading the columns by position in SelectSql's
 * order. Value returns SeatingPlanId as the row's key, and StageId names the stage the plan
 * belongs to. IsInactive is read as stored.
 */
using System;
using System.Data;

namespace Jalbeno.DataClasses.Dispo.Ticketing
{
    /// <summary>One row of the table SeatingPlan: a seating plan of a stage.</summary>
    public class ts_DataSeatingPlan : ts_DataClass
    {
        /// <summary>
        /// The constructor reads indexes 0 to 4 in this column order.
        /// </summary>
        internal const string SelectSql = "SELECT t.SeatingPlanId, t.StageId, t.Name, t.OrderNo, t.IsInactive, t.LastModified, t.UserModified FROM SeatingPlan t";

        internal ts_DataSeatingPlan(TsDBA connection, IDataRecord record) : base(connection, record)
        {
            SeatingPlanId = Field<int>(record, 0);
            StageId = Field<int>(record, 1);
            Name = Field<string>(record, 2);
            OrderNo = Field<int>(record, 3);
            IsInactive = Field<bool>(record, 4);
        }

        public override int Value
        {
            get { return SeatingPlanId; }
        }

        public int SeatingPlanId { get; private set; }

        public int StageId { get; private set; }

        public string Name { get; private set; }

        public int OrderNo { get; private set; }

        public bool IsInactive { get; private set; }
    }
}
