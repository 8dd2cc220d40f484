using System;
using Jalbeno.Framework.Tools;

namespace Jalbeno.Perso.Einsatzplan.Summen
{
    /// <summary>Which months of an overtime balance are read closed and which days are summed from the planning.</summary>
    public static class OvertimeHelper
    {
        /// <summary>
        /// Splits the overtime balance up to the end of the shown period: the closed months run from
        /// the start of the closing period to the department's last closed month (periodClosed; its
        /// start stays in year 1 when no month of the closing period is closed yet); the planned
        /// overtime is summed from the first day after them (after the closing period's start when
        /// none is closed) to the end of the shown period (periodFromPlanning; null when that leaves
        /// no day). fullWeek takes the months as whole weeks (the account's weekly accounting).
        /// Example: closing from January, closed until March, shown 1-30 June: closed January-March,
        /// planned 1 April-30 June.
        /// </summary>
        public static void GetCalculateCloseAndEntryPeriod(YearMonth departmentClosedUntil, PeriodMonth closePeriod, Zeitraum shownPeriod, bool fullWeek,
            out PeriodMonth periodClosed, out Zeitraum? periodFromPlanning)
        {
            DateTime planningStart;
            if (departmentClosedUntil.Year <= 1 || departmentClosedUntil < closePeriod.Start)
            {
                periodClosed = new PeriodMonth(new YearMonth(), new YearMonth());
                planningStart = closePeriod.Start.GetFirstDate(fullWeek);
            }
            else
            {
                periodClosed = new PeriodMonth(closePeriod.Start, departmentClosedUntil);
                planningStart = departmentClosedUntil.GetLastDate(fullWeek).Date.AddDays(1);
            }
            DateTime planningEnd = shownPeriod.End;
            periodFromPlanning = planningStart <= planningEnd ? new Zeitraum(planningStart, planningEnd) : (Zeitraum?)null;
        }
    }
}
