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
    /// give contracts the statuses of their type's status sequence (all statuses for a type without one),
    /// and change the status of a contract they may write whose status is one of those.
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

        public bool IsContractStatusEditable(ts_DataPersContract contract)
        {
            return IsContractEditable(contract)
                   && (contract.VertragsStatus == null || GetWriteableContractStatus(contract.ContractType).Contains(contract.VertragsStatus));
        }

        public Dictionary<ts_DataPersContractType, List<ts_DataPersContractStatus>> GetContractTypesAndStatusToEdit()
        {
            return ts_evt.BasicCache.GetData_C<ts_DataPersContractType_C>(ts_BasicData.ContractType)
                         .Where(t => t.PersContractValidationType != null)
                         .ToDictionary(t => t, t => GetWriteableContractStatus(t).ToList());
        }

        private static IEnumerable<ts_DataGroup> GetContractGroups(ContractDataPermissions permission)
        {
            return ts_evt.Security.User.UserGroups
                         .Where(ug => ug.Berechtigungsbereich == ts_DataUserGruppe.ts_Berechtigungsbereich.Vertrag && ((ContractDataPermissions)ug.OptionsFlag).IsFlaggedWith(permission))
                         .Select(ug => ug.Gruppe);
        }
    }
}
