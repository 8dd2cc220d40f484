namespace Jalbeno.DataClasses.Personal
{
    /// <summary>The order a contract filter lists contracts in.</summary>
    public enum ContractOrder
    {
        /// <summary>By person, then by start.</summary>
        Person = 0,
        /// <summary>By start, then by person.</summary>
        BeginDate = 1
    }
}
