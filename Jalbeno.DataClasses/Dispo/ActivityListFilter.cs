namespace Jalbeno.DataClasses.Dispo
{
    /// <summary>Which activities of a production a list shows.</summary>
    public enum ActivityListFilter
    {
        All = 0,
        Performances = 1,
        Rehearsals = 2,
        /// <summary>The activities from today on.</summary>
        Future = 3
    }
}
