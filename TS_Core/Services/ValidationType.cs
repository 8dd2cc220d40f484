using System.Collections.Generic;
using Jalbeno.DataClasses.Budget;
using Jalbeno.DataClasses.Security;

namespace Jalbeno.Core.Services
{
    /// <summary>
    /// A kind of validated objects: its statuses in their order, the cost centre whose owner groups
    /// validate them and the permission area their rights are given in.
    /// </summary>
    public abstract class ValidationType
    {
        protected ValidationType(ts_DataCostCenter costCenter)
        {
            CostCenter = costCenter;
        }

        public ts_DataCostCenter CostCenter { get; private set; }

        public abstract ts_DataUserGruppe.ts_Berechtigungsbereich PermissionArea { get; }

        /// <summary>The statuses, in ascending Sort.</summary>
        public abstract IEnumerable<ValidationStatus> Status { get; }
    }
}
