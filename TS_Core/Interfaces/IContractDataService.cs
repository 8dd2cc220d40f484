using Jalbeno.DataClasses.Personal;

namespace Jalbeno.Core.Interfaces
{
    /// <summary>Makes new contracts and contract fees. Its members come with the parts that call them.</summary>
    public interface IContractDataService
    {
        ts_DataPersContract CreateNewContract();

        /// <summary>A new fee of the contract, added to its fees.</summary>
        ts_DataPersContractRolle CreateNewContractRolle(ts_DataPersContract contract);
    }
}
