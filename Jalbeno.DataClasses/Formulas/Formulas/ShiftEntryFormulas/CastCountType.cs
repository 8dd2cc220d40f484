namespace Jalbeno.DataClasses.Formulas.Formulas.ShiftEntryFormulas
{
    /// <summary>Which casts a cast counting formula counts.</summary>
    public enum CastCountType
    {
        All = 0,
        Performances = 1,
        Rehearsals = 2,
        /// <summary>Rehearsals on a tour stage.</summary>
        TripToRehearsal = 3
    }
}
