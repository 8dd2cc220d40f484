/*
 * Maps one TicketPrice row to a read-only object: the price of a seat group in a season. The
 * columns are read by position in SelectSql's order, and Value returns TicketPriceId.
 */
using System;
using System.Data;

namespace Jalbeno.DataClasses.Dispo.Ticketing
{
    /// <summary>One row of the table TicketPrice: the price of a seat group in a season.</summary>
    public class ts_DataTicketPrice : ts_DataClass
    {
        internal const string SelectSql = "SELECT t.TicketPriceId, t.SeatGroupId, t.SeasonId, t.PriceValue, t.IsInactive, t.LastModified, t.UserModified FROM TicketPrice t";

        internal ts_DataTicketPrice(TsDBA connection, IDataRecord record) : base(connection, record)
        {
            TicketPriceId = Field<int>(record, 0);
            SeatGroupId = Field<int>(record, 1);
            SeasonId = Field<int>(record, 2);
            // The price is read as a decimal, so amounts keep their exact decimal places.
            PriceValue = Field<decimal>(record, 3);
            IsInactive = Field<bool>(record, 4);
        }

        public override int Value
        {
            get { return TicketPriceId; }
        }

        public int TicketPriceId { get; private set; }

        public int SeatGroupId { get; private set; }

        public int SeasonId { get; private set; }

        public decimal PriceValue { get; private set; }

        internal bool IsInactive { get; private set; }
    }
}
