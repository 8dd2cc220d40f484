using Jalbeno.DataClasses.Formulas.Formulas.ShiftEntryFormulas;

namespace Jalbeno.DataClasses.Formulas.Settings
{
    /// <summary>Settings of a time account that counts the scheduled casts of the year.</summary>
    public class CastShiftFormulaSettings
    {
        public CastCountType CountType { get; set; }
    }
}
