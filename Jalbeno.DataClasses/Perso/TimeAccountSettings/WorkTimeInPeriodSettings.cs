using Jalbeno.DataClasses.Formulas.Formulas.ShiftEntryFormulas;
using Jalbeno.Framework.Tools;

namespace Jalbeno.DataClasses.TimeAccountSettings
{
    /// <summary>
    /// Settings of a bonus account for the work inside a daily time window: the minutes above
    /// BonusFromMinutes are paid for entries from the MinCount-th to the MaxCount-th (0: no limit) that
    /// have more than CountFromMinutes in the window, counted in blocks of MonthCount months from StartMonth.
    /// </summary>
    public class WorkTimeInPeriodSettings : WorkTimeInPeriodFormulaParameter
    {
        public YearMonth StartMonth { get; set; }

        public int MonthCount { get; set; }

        public int CountFromMinutes { get; set; }

        public int BonusFromMinutes { get; set; }

        public int MinCount { get; set; }

        public int MaxCount { get; set; }
    }
}
