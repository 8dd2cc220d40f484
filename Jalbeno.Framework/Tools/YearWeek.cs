namespace Jalbeno.Framework.Tools
{
    /// <summary>A calendar week (KW, ISO 8601) of a year.</summary>
    public struct YearWeek
    {
        private readonly int m_year;
        private readonly int m_week;

        public YearWeek(int year, int week)
        {
            m_year = year;
            m_week = week;
        }

        /// <summary>The days of the week, Monday to Sunday.</summary>
        public Zeitraum Period
        {
            get
            {
                var monday = ts_DateTime.GetKWMonday(m_year, m_week);
                return new Zeitraum(monday, monday.AddDays(6));
            }
        }
    }
}
