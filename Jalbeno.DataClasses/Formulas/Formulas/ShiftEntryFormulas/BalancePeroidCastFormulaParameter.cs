using Jalbeno.DataClasses.Formulas.Formulas.ShiftEntryFormulas;

namespace Jalbeno.DataClasses.Formulas
{
    /// <summary>The parameter of BalancePeroidCastFormula.</summary>
    public class BalancePeroidCastFormulaParameter
    {
        public PeriodType PeriodType { get; set; }

        /// <summary>Counts from the orchestra's start of the season.</summary>
        public bool UseOrchesterStart { get; set; }

        public CastCountType CountType { get; set; }

        /// <summary>The calendar week the first period starts in; 0 for the season start.</summary>
        public int FixStartPeriod { get; set; }
    }
}
