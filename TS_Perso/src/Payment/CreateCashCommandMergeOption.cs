namespace Jalbeno.Dispo.Payment
{
    /// <summary>Which payment order a new position joins.</summary>
    public enum CreateCashCommandMergeOption
    {
        /// <summary>Always a new order.</summary>
        None = 0,

        /// <summary>The order of the same person, billing period and cost center.</summary>
        PayTypeDateCostCenter = 1
    }
}
