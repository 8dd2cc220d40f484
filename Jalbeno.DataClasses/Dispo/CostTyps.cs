namespace Jalbeno.DataClasses.Dispo
{
    /// <summary>The kinds of costs of a production.</summary>
    public enum CostTyps
    {
        Sonstige = 0,
        Gage = 1,

        /// <summary>Costs of a role's fee (part 023).</summary>
        RollenBztg = 2
    }
}
