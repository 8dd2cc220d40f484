using System;

namespace Jalbeno.DataClasses.Personal
{
    /// <summary>What has changed on a contract since it was read or saved.</summary>
    [Flags]
    public enum ContractChanges
    {
        None = 0,
        Status = 1
    }
}
