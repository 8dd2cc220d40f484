using System.Collections.Generic;
using System.Linq;
using Jalbeno.Core.Interfaces;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Personal;
using Jalbeno.DataClasses.Security;

namespace Jalbeno.Core.Services
{
    /// <summary>
    /// The IUserService registered by the program start, from the user's group memberships: the user
    /// may write the contracts of the groups in which a membership of the area Vertrag grants Write, and
    /// give contracts the statuses of their type's status sequence (all statuses for a type without one).
    /// </summary>
    public class UserService : IUserService
    {
        public bool IsContractEditable(ts_DataPersContract contract)
        {
            return GetContractGroups(ContractDataPermissions.Write).Any(g => g == contract.ModulGruppe);
        }

        public IList<ts_DataPersContractStatus> GetWriteableContractStatus(ts_DataPersContractType contractType)
        {
            if (!GetContractGroups(ContractDataPermissions.Write).Any())
                return new List<ts_DataPersContractStatus>();
            var statuses = ts_evt.BasicCache.GetData_C<ts_DataPersContractStatus_C>(ts_BasicData.StatusProj);
            if (contractType == null || contractType.PersContractValidationType == null)
                return statuses.ToList();
            return contractType.PersContractValidationType.PersContractValidationStatus.Select(s => s.PersContractStatus).Where(s => s != null).ToList();
        }

        private static IEnumerable<ts_DataGroup> GetContractGroups(ContractDataPermissions permission)
        {
            return ts_evt.Security.User.UserGroups
                         .Where(ug => ug.Berechtigungsbereich == ts_DataUserGruppe.ts_Berechtigungsbereich.Vertrag && ((ContractDataPermissions)ug.OptionsFlag).IsFlaggedWith(permission))
                         .Select(ug => ug.Gruppe);
        }
    }
}
