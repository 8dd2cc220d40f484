namespace Jalbeno.DataClasses.Personal
{
    /// <summary>The kind of costs a maturity date (a contract date on which a payment is due) is for; the number its template entry gives.</summary>
    public enum MaturityCostType
    {
        /// <summary>The fee as the contract gives it.</summary>
        Original = 0
    }
}
