namespace Jalbeno.DataClasses.Dispo
{
    /// <summary>What an amount of a cost type is planned for in the budget.</summary>
    public enum CostsPer
    {
        /// <summary>Not planned per performance.</summary>
        No = 0,

        /// <summary>Once per performance.</summary>
        Production = 1,

        /// <summary>Per visitor of a performance.</summary>
        Show = 2,

        /// <summary>Per month (not per performance).</summary>
        Month = 3
    }
}
