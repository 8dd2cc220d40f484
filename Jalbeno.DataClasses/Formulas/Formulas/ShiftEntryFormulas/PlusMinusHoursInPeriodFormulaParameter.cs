using Jalbeno.Framework.Tools;

namespace Jalbeno.DataClasses.Formulas.Formulas.ShiftEntryFormulas
{
    /// <summary>The settlement periods of plus/minus hours: PeriodCount months from StartMonth on, in whole weeks.</summary>
    public class PlusMinusHoursInPeriodFormulaParameter
    {
        public YearMonth StartMonth { get; set; }

        public int PeriodCount { get; set; }
    }
}
