using System;

namespace Jalbeno.DataClasses.Security
{
    /// <summary>The permissions a group membership grants on the contracts of the group (ts_DataUserGruppe.OptionsFlag in the contracts area).</summary>
    [Flags]
    public enum ContractDataPermissions : long
    {
        None = 0,
        Read = 1,
        Write = 2,

        /// <summary>The member holds the budget licence of the group: budget relevant contracts are checked against the budget.</summary>
        LicenceHolder = 4,
        AccessRead = Read,
        CanEdit = Write,
        EditTrackingDate = 1 << 8,
        EditTrackingDeadline = 1 << 9,
        UpdateContractInformation = 1 << 10,
        ViewEditContractTracking = 1 << 11,
        ViewContractTrackingOnly = 1 << 12,
        OwnerCanAssignContractType = 1 << 21,
        OwnerCanReceive = 1 << 22,
        /// <summary>The member may enter the bonuses of casts per activity (part 006's bonus view).</summary>
        ProductionBonusEntry = 1 << 23
    }
}
