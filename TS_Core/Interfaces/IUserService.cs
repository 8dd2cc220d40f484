using System.Collections.Generic;
using Jalbeno.DataClasses.Personal;

namespace Jalbeno.Core.Interfaces
{
    /// <summary>What the logged-in user may do.</summary>
    public interface IUserService
    {
        /// <summary>Whether the user may change (and delete) the contract.</summary>
        bool IsContractEditable(ts_DataPersContract contract);

        /// <summary>The statuses the user may give contracts of the type.</summary>
        IList<ts_DataPersContractStatus> GetWriteableContractStatus(ts_DataPersContractType contractType);

        /// <summary>Whether the user may change the status of the contract.</summary>
        bool IsContractStatusEditable(ts_DataPersContract contract);

        /// <summary>The contract types that have a status sequence, with the statuses the user may give their contracts.</summary>
        Dictionary<ts_DataPersContractType, List<ts_DataPersContractStatus>> GetContractTypesAndStatusToEdit();
    }
}
