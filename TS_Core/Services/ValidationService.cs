using System.Collections.Generic;
using System.Linq;
using Jalbeno.Core.Commands;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Personal;
using Jalbeno.DataClasses.Security;
using Jalbeno.DataClasses.Tours;

namespace Jalbeno.Core.Services
{
    /// <summary>The validation steps of tours (TourStatusGroup) and contracts (PersContractStatusGroup) for the owner groups of the user.</summary>
    public class ValidationService : IValidationService
    {
        private readonly ISecurityService m_securityService;

        public ValidationService(ISecurityService securityService)
        {
            m_securityService = securityService;
        }

        public Dictionary<ts_DataGroup, List<ts_DataTourStatus>> GetTourStatusToEdit()
        {
            return new ts_DataTourStatusGroup_C(ts_evt.aktConnection, OwnerGroups(ts_DataUserGruppe.ts_Berechtigungsbereich.Disposition));
        }

        public Dictionary<ts_DataPersContractType, List<ts_DataPersContractStatus>> GetContractTypesAndStatusToEdit()
        {
            return new ts_DataPersContractStatusGroup_C(ts_evt.aktConnection, OwnerGroups(ts_DataUserGruppe.ts_Berechtigungsbereich.Vertraege));
        }

        private IEnumerable<ts_DataGroup> OwnerGroups(ts_DataUserGruppe.ts_Berechtigungsbereich area)
        {
            return m_securityService.GetOwnerGroups(area).Where(ug => ug.Gruppe != null).Select(ug => ug.Gruppe);
        }
    }
}
