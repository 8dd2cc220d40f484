using System.Collections.Generic;
using Jalbeno.DataClasses.Personal;

namespace Jalbeno.Core.Interfaces
{
    /// <summary>What the logged-in user may do. Its members come with the parts that call them.</summary>
    public interface IUserService
    {
        /// <summary>Whether the user may change (and delete) the contract.</summary>
        bool IsContractEditable(ts_DataPersContract contract);

        /// <summary>The statuses the user may give contracts of the type.</summary>
        IList<ts_DataPersContractStatus> GetWriteableContractStatus(ts_DataPersContractType contractType);
    }
}
