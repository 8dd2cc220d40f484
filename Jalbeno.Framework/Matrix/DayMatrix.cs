using Jalbeno.Framework.Tools;

namespace Jalbeno.Framework.Matrix
{
    /// <summary>The days of a calendar: one column per month, one row per day of the month (0 = the 1st).</summary>
    public class DayMatrix
    {
        private readonly YearMonth[] m_columns;
        private readonly CalendarDay[,] m_days;

        public DayMatrix(PeriodMonth months)
        {
            m_columns = new YearMonth[months.MonthCount];
            m_days = new CalendarDay[31, m_columns.Length];
            for (int j = 0; j < m_columns.Length; j++)
            {
                m_columns[j] = months.Start.AddMonths(j);
                int days = m_columns[j].LastDay.Day;
                for (int i = 0; i < days; i++)
                    m_days[i, j] = new CalendarDay(m_columns[j].FirstDay.AddDays(i));
            }
        }

        public int NumColumns
        {
            get { return m_columns.Length; }
        }

        public YearMonth GetColumnKeyByIndex(int column)
        {
            return m_columns[column];
        }

        /// <summary>The day at the row (day of month - 1) and column; null past the month's end or outside the matrix.</summary>
        public CalendarDay GetDataByIndex(int row, int column)
        {
            if (row < 0 || column < 0 || row >= 31 || column >= m_columns.Length)
                return null;
            return m_days[row, column];
        }
    }
}
