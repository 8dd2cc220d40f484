using System;
using System.Linq;

namespace Jalbeno.DataClasses.Global
{
    /// <summary>A day of the calendar, with the sales tax rates in force on it (table SalesTax).</summary>
    public class ts_CalenderDay
    {
        private readonly TsDBA m_connection;

        internal ts_CalenderDay(TsDBA connection, DateTime date)
        {
            m_connection = connection;
            Date = date.Date;
        }

        public DateTime Date { get; private set; }

        /// <summary>The day in the budget calendar; null when the calendar holds none for it.</summary>
        public Dispo.ts_DataKalender Calendar
        {
            get { return Dispo.ts_DataKalender.LoadDay(m_connection, Date); }
        }

        /// <summary>The rate in percent of the sales tax kind on the day (the latest one valid from it or before); 0 when there is none.</summary>
        public double GetSalesTax(int salesTaxType)
        {
            return m_connection.Load("SELECT t.Rate FROM SalesTax t WHERE t.SalesTaxType = @p0 AND t.ValidFrom <= @p1 ORDER BY t.ValidFrom DESC",
                record => Convert.ToDouble(record.GetValue(0)), salesTaxType, Date).FirstOrDefault();
        }
    }
}
