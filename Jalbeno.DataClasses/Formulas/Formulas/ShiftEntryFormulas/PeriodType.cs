namespace Jalbeno.DataClasses.Formulas.Formulas.ShiftEntryFormulas
{
    /// <summary>How a cast counting formula splits its period: not at all, in weeks or in months; ToDate counts up to today.</summary>
    public enum PeriodType
    {
        Whole = 0,
        Week = 1,
        Month = 2,
        ToDate = 3
    }
}
