/*
 * Represents days of the budget calendar as editable records and loads them by range. LoadDays
 * returns one entry per calendar day, taking stored rows where they exist and creating unsaved
 * ones for the gaps, while LoadDay returns only a stored row. Both constructors are private, so
 * these two methods are the only way to get instances.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace Jalbeno.DataClasses.Dispo
{
    /// <summary>One row of the table Kalender: a day of the budget calendar with its code and the percentage points it adds to the expected utilisation.</summary>
    public class ts_DataKalender : ts_DataEditable
    {
        private static readonly string[] s_columns = { "Datum", "Code", "CapacityOffset" };
        internal const string SelectSql = "SELECT t.KalenderId, t.Datum, t.Code, t.CapacityOffset, t.LastModified, t.UserModified FROM Kalender t";

        private ts_DataKalender(TsDBA connection, DateTime date) : base(connection)
        {
            // The time of day is cut off so that the new day matches the date keys LoadDays
            // compares against.
            Date = date.Date;
        }

        private ts_DataKalender(TsDBA connection, IDataRecord record) : base(connection, record)
        {
            KalenderId = Field<int>(record, 0);
            Date = Field<DateTime>(record, 1);
            Code = Field<string>(record, 2);
            CapacityOffset = Field<double>(record, 3);
            MarkSaved();
        }

        protected override string Table { get { return "Kalender"; } }

        protected override string KeyColumn { get { return "KalenderId"; } }

        protected override string[] Columns { get { return s_columns; } }

        protected override int Key
        {
            get { return KalenderId; }
            set { KalenderId = value; }
        }

        protected override object[] GetValues()
        {
            return new object[] { Date, Code, CapacityOffset };
        }

        public int KalenderId { get; private set; }

        public DateTime Date { get; private set; }

        public string Code { get; set; }

        public double CapacityOffset { get; set; }

        /// <summary>Every day from start to end: the stored ones, the others new (stored when they are saved).</summary>
        internal static IList<ts_DataKalender> LoadDays(TsDBA connection, DateTime start, DateTime end)
        {
            // The query takes rows from start's midnight up to, but not including, DayAfter(end).
            // Grouping by the date part keeps the first row when several rows share a day.
            Dictionary<DateTime, ts_DataKalender> stored = connection.Load(SelectSql + " WHERE t.Datum >= @p0 AND t.Datum < @p1", record => new ts_DataKalender(connection, record), start.Date, DayAfter(end))
                                                                     .GroupBy(d => d.Date.Date).ToDictionary(g => g.Key, g => g.First());
            List<ts_DataKalender> days = new List<ts_DataKalender>();
            // The loop includes end.Date, and an end before start gives an empty list. Example:
            // start on day 1 at 18:00 and end on day 3, with only day 2 stored, gives day 1 new,
            // day 2 stored and day 3 new.
            for (DateTime day = start.Date; day <= end.Date; day = day.AddDays(1))
            {
                ts_DataKalender entry;
                days.Add(stored.TryGetValue(day, out entry) ? entry : new ts_DataKalender(connection, day));
            }
            return days;
        }

        /// <summary>The stored day; null when the calendar holds none for the date.</summary>
        internal static ts_DataKalender LoadDay(TsDBA connection, DateTime date)
        {
            // A half-open range from midnight to the next midnight also finds a row whose Datum
            // carries a time of day.
            return connection.Load(SelectSql + " WHERE t.Datum >= @p0 AND t.Datum < @p1", record => new ts_DataKalender(connection, record), date.Date, date.Date.AddDays(1)).FirstOrDefault();
        }
    }
}
