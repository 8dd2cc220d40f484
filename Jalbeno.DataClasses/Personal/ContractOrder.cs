namespace Jalbeno.DataClasses.Personal
{
    /// <summary>The order a contract filter lists contracts in.</summary>
    public enum ContractOrder
    {
        /// <summary>By person, then by start.</summary>
        Default = 0,
        Person = Default,
        /// <summary>The latest start first (contracts without start last).</summary>
        Newest = 1,
        /// <summary>By start, then by person.</summary>
        BeginDate = 2
    }
}
