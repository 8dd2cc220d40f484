/*
 * Maps one SeatingPlan_PriceCategory row, which links a seating plan to a price category, to a
 * read-only object. The key and both ids are read by position in SelectSql's column order, and
 * Value returns the row key.
 */
using System;
using System.Data;

namespace Jalbeno.DataClasses.Dispo.Ticketing
{
    /// <summary>One row of the table SeatingPlan_PriceCategory: a price category offered in a seating plan.</summary>
    public class ts_DataSeatingPlan_PriceCategory : ts_DataClass
    {
        /// <summary>
        /// The constructor reads indexes 0 to 2 in this column order.
        /// </summary>
        internal const string SelectSql = "SELECT t.SeatingPlanPriceCategoryId, t.SeatingPlanId, t.PriceCategoryId, t.LastModified, t.UserModified FROM SeatingPlan_PriceCategory t";

        internal ts_DataSeatingPlan_PriceCategory(TsDBA connection, IDataRecord record) : base(connection, record)
        {
            SeatingPlanPriceCategoryId = Field<int>(record, 0);
            SeatingPlanId = Field<int>(record, 1);
            PriceCategoryId = Field<int>(record, 2);
        }

        public override int Value
        {
            get { return SeatingPlanPriceCategoryId; }
        }

        public int SeatingPlanPriceCategoryId { get; private set; }

        public int SeatingPlanId { get; private set; }

        public int PriceCategoryId { get; private set; }
    }
}
