using System.Collections.Generic;
using System.Linq;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Personal;
using Jalbeno.Framework.Tools;

namespace Jalbeno.Kontakt.Vertraege
{
    public static class ContractsBL
    {
        /// <summary>
        /// Retrieves the cast information for the given contract role.
        /// </summary>
        /// <param name="contractRole">The contract role.</param>
        /// <returns></returns>
        public static ts_DataBesetzungData_C GetCast(ts_DataPersContractRolle contractRole)
        {
            // Cast lookup is keyed by the role's period, the contract's person and the role, and
            // includes cover entries.
            return new ts_DataBesetzungData_C(ts_evt.aktConnection, new CastFilter
            {
                Period = contractRole.Period,
                Person = contractRole.PersContract.Person,
                Role = contractRole.Role,
                WithCover = true
            });
        }

        /// <summary>
        /// Returns all fees overlapping with the time period of the given fee
        /// within the same <see cref="ts_DataPersContract"/>.
        /// </summary>
        /// <param name="fee">The fee to consider.</param>
        /// <returns>A list of <see cref="ts_DataPersContractRolle"/> objects.</returns>
        public static IList<ts_DataPersContractRolle> GetOverlappingFees(ts_DataPersContractRolle fee)
        {
            var period = fee.Period;

            // Only period fees are matched, and any role may overlap; the given fee itself is
            // excluded by VRID, so an empty list means no other overlapping fee.
            return fee.PersContract.ContractRolle
                .Where(cr => cr.IsPeriodFee &&
                             period.OverlapsWith(cr.Period, PeriodComparisonType.StrictlyInside) &&
                             cr.VRID != fee.VRID)
                .ToList();
        }

        /// <summary>
        /// Returns all roles overlapping with the time period of the given role
        /// within the same <see cref="ts_DataPersContract"/>.
        /// </summary>
        /// <param name="role">The role to consider.</param>
        /// <returns>A list of <see cref="ts_DataPersContractRolle"/> objects.</returns>
        public static IList<ts_DataPersContractRolle> GetOverlappingRoles(ts_DataPersContractRolle role)
        {
            var period = role.Period;
            var roleId = role.RolleId;

            // Unlike fees, role entries must also share the same role id to count as overlapping;
            // the entry itself is excluded by VRID.
            return role.PersContract.ContractRolle
                .Where(cr => cr.IsRoleFee &&
                             period.OverlapsWith(cr.Period, PeriodComparisonType.StrictlyInside) &&
                             cr.RolleId == roleId &&
                             cr.VRID != role.VRID)
                .ToList();
        }
    }
}
