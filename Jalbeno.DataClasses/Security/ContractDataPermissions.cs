using System;

namespace Jalbeno.DataClasses.Security
{
    /// <summary>The permissions a group membership grants on the contracts of the group (ts_DataUserGruppe.OptionsFlag in the area Vertrag).</summary>
    [Flags]
    public enum ContractDataPermissions : long
    {
        None = 0,
        Read = 1,
        Write = 2,

        /// <summary>The member holds the budget licence of the group: budget relevant contracts are checked against the budget.</summary>
        LicenceHolder = 4
    }
}
