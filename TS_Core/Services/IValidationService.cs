using System.Collections.Generic;
using Jalbeno.DataClasses.Personal;
using Jalbeno.DataClasses.Security;
using Jalbeno.DataClasses.Tours;

namespace Jalbeno.Core.Services
{
    /// <summary>The statuses of the validation steps the logged-in user may edit.</summary>
    public interface IValidationService
    {
        /// <summary>Per owner group the user acts for in the disposition, the tour statuses it may edit.</summary>
        Dictionary<ts_DataGroup, List<ts_DataTourStatus>> GetTourStatusToEdit();

        /// <summary>Per contract type, the contract statuses the user's owner groups in the contracts area may edit.</summary>
        Dictionary<ts_DataPersContractType, List<ts_DataPersContractStatus>> GetContractTypesAndStatusToEdit();
    }
}
