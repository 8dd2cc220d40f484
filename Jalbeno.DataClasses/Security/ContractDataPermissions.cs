using System;

namespace Jalbeno.DataClasses.Security
{
    /// <summary>The option flags (ts_DataUserGruppe.OptionsFlag) of a group in the contracts area.</summary>
    [Flags]
    public enum ContractDataPermissions
    {
        None = 0,
        OwnerCanAssignContractType = 1 << 21,
        OwnerCanReceive = 1 << 22
    }
}
